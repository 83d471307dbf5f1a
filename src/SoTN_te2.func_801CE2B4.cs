/*
 * Runs one step of a staged sequence on the record whose address sits in a fixed global word,
 * choosing the step from the halfword at record+46. Step 0 gets an index from a routine reached
 * through another global word. It then fills a chain of linked members starting at base+index*52,
 * positioning them from the record's halfwords +2 and +6, and keeps several members at +124, +128,
 * +136, +140, +144 and +156. Steps 1 to 3 then change those kept members on each call, using a
 * counter at +132 and phase bytes +148 to +155, and each step advances +46 when its end test
 * passes. Members are reached through the word at offset 0 of each one, and every path except an
 * unmatched jump target leaves through the shared code at L_801CF0E4.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te2
{

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801CE2B4(CpuContext c, IMemory m)
{
    // The cast throws InvalidCastException when m is any other IMemory, so callers must pass a
    // PSMemory.
    PSMemory mem = (PSMemory)m;

    // V0 becomes the record pointer held at 0x80070000 - 15764. The method reloads this same
    // global word after most calls and branches instead of keeping the pointer in a register.
    c.V0 = 2147942400u;
    c.V0 = mem.ReadU32((c.V0 - 15764u));
    // Reserves 56 bytes of stack and saves RA and S0 at SP+52 and SP+48, the slots that L_801CF0E4
    // reads back.
    c.SP = (c.SP - 56u);
    mem.WriteU32((c.SP + 52u), c.RA);
    mem.WriteU32((c.SP + 48u), c.S0);
    c.V1 = mem.ReadU16((c.V0 + 46u));
    // The unsigned compare sends any step value of 5 or more straight to the exit, so such a call
    // changes nothing.
    c.V0 = (c.V1 < 5u) ? 1u : 0u;
    if (c.V0 == 0u)
    {
        c.V0 = (c.V1 << 2);
        goto L_801CF0E4;
    }
    // Each step owns one 4-byte entry in a table at 0x801C0F60. Step 2, for example, reads its
    // entry from 0x801C0F60 + 8.
    c.V0 = (c.V1 << 2);
    c.At = 2149318656u;
    c.At += c.V0;
    c.V0 = mem.ReadU32((c.At + 3936u));
    
    // Only the five addresses below are handled in place. Any other table value is handed to
    // Dispatcher.Call, and this method returns at once after it.
    uint jumptarget = c.V0;
    if (jumptarget <= 0x801CE930u) {
        if (jumptarget == 0x801CE2F4u) goto L_801CE2F4;
        if (jumptarget == 0x801CE930u) goto L_801CE930;
    } else {
        if (jumptarget == 0x801CE9ECu) goto L_801CE9EC;
        if (jumptarget == 0x801CEFD4u) goto L_801CEFD4;
        if (jumptarget == 0x801CF0E4u) goto L_801CF0E4;
    }
    Dispatcher.Call(c, m, c.V0);
    return;

// Step 0 clears halfword +60. It then calls the routine whose address is in the global word
// 0x80040000 - 14668, with A0 = 4, A1 = 20 and RA pointing just past the call.
L_801CE2F4:
    c.V0 = 2147942400u;
    c.V0 = mem.ReadU32((c.V0 - 15764u));
    c.A0 = 4u;
    mem.WriteU16((c.V0 + 60u), 0);
    c.V0 = 2147745792u;
    c.V0 = mem.ReadU32((c.V0 - 14668u));
    c.A1 = 20u;
    c.RA = 0x801CE318u;
    Dispatcher.Call(c, m, c.V0);
    // Only the low 16 bits of the result count, sign-extended. The value 0xFFFF becomes -1, and
    // the record is then passed to TE2_DestroyEntity and the method exits without advancing the
    // step.
    c.V0 = c.V0 << 16;
    c.A1 = (uint)((int)c.V0 >> 16);
    c.V0 = 4294967295u;
    if (c.A1 != c.V0) goto skip_1;
    c.V0 = (c.A1 << 1);
    c.A0 = 2147942400u;
    c.A0 = mem.ReadU32((c.A0 - 15764u));
    c.RA = 0x801CE33Cu;
    TE2_DestroyEntity(c, m);
    goto L_801CF0E4;
skip_1:
    c.V0 = (c.A1 << 1);
    c.V0 += c.A1;
    c.V0 = (c.V0 << 2);
    c.V0 += c.A1;
    c.V0 = (c.V0 << 2);
    c.V1 = 2148007936u;
    c.V1 += 27292u;
    c.S0 = (c.V0 + c.V1);
    // Loop constants: T2 = 64 for the byte pairs chosen by the +20 test, and A2 = 128 for the
    // twelve bytes at +4..+6, +16..+18, +28..+30 and +40..+42. T1 = -7, T0 = -72 and A3 = -75 each
    // rise by 2 per pass.
    c.T2 = 64u;
    c.A2 = 128u;
    c.T1 = 4294967289u;
    c.T0 = 4294967224u;
    c.A0 = 2147942400u;
    c.A0 = mem.ReadU32((c.A0 - 15764u));
    c.A3 = 4294967221u;
    c.V0 = mem.ReadU32((c.A0 + 52u));
    c.V1 = 8388608u;
    // The index is kept at +100 and the first chain member at +124, which step 2 reloads on every
    // call. Word +52 then gains bit 23 (0x800000) with its other bits kept.
    mem.WriteU32((c.A0 + 100u), c.A1);
    mem.WriteU32((c.A0 + 124u), c.S0);
    c.V0 = (c.V0 | c.V1);
    mem.WriteU32((c.A0 + 52u), c.V0);

// Fills eight consecutive members. T1 is raised by 2 each pass and the loop repeats while the new
// T1 is below 9, so it runs with T1 = -7, -5, ..., 7 and stops after the eighth pass.
// Interrupts.Poll runs at the start of each pass, as in every loop here.
loop_L_801CE62C:
    Interrupts.Poll(c, m);
    c.V1 = 2147942400u;
    c.V1 = mem.ReadU32((c.V1 - 15764u));
    c.V0 = 18u;
    mem.WriteU16((c.S0 + 26u), (ushort)c.V0);
    c.V0 = 356u;
    mem.WriteU16((c.S0 + 14u), (ushort)c.V0);
    c.V0 = mem.ReadU16((c.V1 + 20u));
    // When the record's halfword +20 is nonzero, the 64 goes into bytes +12 and +36 and zero into
    // +24 and +48. When it is zero the two pairs swap.
    if (c.V0 == 0u) goto else_1;
    mem.WriteU8((c.S0 + 12u), (byte)c.T2);
    mem.WriteU8((c.S0 + 24u), 0);
    mem.WriteU8((c.S0 + 36u), (byte)c.T2);
    mem.WriteU8((c.S0 + 48u), 0);
    goto endif_1;
else_1:
    mem.WriteU8((c.S0 + 12u), 0);
    mem.WriteU8((c.S0 + 24u), (byte)c.T2);
    mem.WriteU8((c.S0 + 36u), 0);
    mem.WriteU8((c.S0 + 48u), (byte)c.T2);
endif_1:
    mem.WriteU8((c.S0 + 13u), (byte)c.A3);
    mem.WriteU8((c.S0 + 25u), (byte)c.A3);
    mem.WriteU8((c.S0 + 37u), (byte)c.T0);
    mem.WriteU8((c.S0 + 49u), (byte)c.T0);
    mem.WriteU8((c.S0 + 6u), (byte)c.A2);
    mem.WriteU8((c.S0 + 5u), (byte)c.A2);
    mem.WriteU8((c.S0 + 4u), (byte)c.A2);
    mem.WriteU8((c.S0 + 18u), (byte)c.A2);
    mem.WriteU8((c.S0 + 17u), (byte)c.A2);
    mem.WriteU8((c.S0 + 16u), (byte)c.A2);
    mem.WriteU8((c.S0 + 30u), (byte)c.A2);
    mem.WriteU8((c.S0 + 29u), (byte)c.A2);
    mem.WriteU8((c.S0 + 28u), (byte)c.A2);
    mem.WriteU8((c.S0 + 42u), (byte)c.A2);
    mem.WriteU8((c.S0 + 41u), (byte)c.A2);
    mem.WriteU8((c.S0 + 40u), (byte)c.A2);
    c.V1 = 2147942400u;
    c.V1 = mem.ReadU32((c.V1 - 15764u));
    c.V0 = mem.ReadU16((c.V1 + 20u));
    // The left x at +8 is the record's +2 minus 48 when +20 is nonzero and minus 16 when it is
    // zero. Offsets +20 and +44 get x + 64 and +32 gets x, so every member spans 64 units across.
    if (c.V0 == 0u) goto else_2;
    c.V0 = mem.ReadU16((c.V1 + 2u));
    c.V0 -= 48u;
    goto endif_2;
else_2:
    c.V0 = mem.ReadU16((c.V1 + 2u));
    c.V0 -= 16u;
endif_2:
    mem.WriteU16((c.S0 + 8u), (ushort)c.V0);
    c.V0 = mem.ReadU16((c.S0 + 8u));
    c.A0 = 2147942400u;
    c.A0 = mem.ReadU32((c.A0 - 15764u));
    c.V0 += 64u;
    mem.WriteU16((c.S0 + 20u), (ushort)c.V0);
    c.V0 = mem.ReadU16((c.S0 + 8u));
    c.V1 = mem.ReadU16((c.S0 + 20u));
    c.T0 += 2u;
    mem.WriteU16((c.S0 + 32u), (ushort)c.V0);
    mem.WriteU16((c.S0 + 44u), (ushort)c.V1);
    // The y at +10 and +22 is record+6 plus the pre-increment T1 minus 3, so the eight members sit
    // at offsets -10, -8, ..., 4. Offsets +34 and +46 get that y plus 4. For record+6 = 100, the
    // first member gets y 90 and 94.
    c.V0 = mem.ReadU16((c.A0 + 6u));
    c.V0 += c.T1;
    c.V0 -= 3u;
    mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
    c.V1 = mem.ReadU16((c.S0 + 10u));
    c.T1 += 2u;
    mem.WriteU16((c.S0 + 22u), (ushort)c.V0);
    c.V1 += 4u;
    mem.WriteU16((c.S0 + 34u), (ushort)c.V1);
    mem.WriteU16((c.S0 + 46u), (ushort)c.V1);
    // Each of the eight members gets +38 = record+36 + 2 and +50 = 2.
    c.V1 = mem.ReadU16((c.A0 + 36u));
    c.V0 = 2u;
    mem.WriteU16((c.S0 + 50u), (ushort)c.V0);
    c.V0 = ((int)c.T1 < 9) ? 1u : 0u;
    c.V1 += 2u;
    mem.WriteU16((c.S0 + 38u), (ushort)c.V1);
    // V1 keeps the member just filled before S0 follows its +0 word to the next one. After the
    // last pass V1 is the eighth member, which is stored at record+128 below.
    c.V1 = c.S0;
    c.S0 = mem.ReadU32((c.S0 + 0u));
    if (c.V0 == 0) goto after_4;
    c.A3 += 2u;
    goto loop_L_801CE62C;
after_4:
    c.A3 += 2u;
    // The ninth member is filled without the +20 flip: bytes +24/+48 = 64 and +12/+36 = 0, and
    // bytes 238 and 239 go into +13/+25 and +37/+49. Its y is record+6 + 8, +50 = 10 and +38 =
    // record+36 + 3. It is kept at record+136 for the phase byte +149.
    c.V0 = 18u;
    mem.WriteU32((c.A0 + 128u), c.V1);
    mem.WriteU16((c.S0 + 26u), (ushort)c.V0);
    c.V0 = 64u;
    mem.WriteU8((c.S0 + 24u), (byte)c.V0);
    mem.WriteU8((c.S0 + 48u), (byte)c.V0);
    c.V0 = 238u;
    mem.WriteU8((c.S0 + 13u), (byte)c.V0);
    mem.WriteU8((c.S0 + 25u), (byte)c.V0);
    c.V0 = 239u;
    mem.WriteU8((c.S0 + 37u), (byte)c.V0);
    mem.WriteU8((c.S0 + 49u), (byte)c.V0);
    c.V0 = 128u;
    mem.WriteU8((c.S0 + 12u), 0);
    mem.WriteU8((c.S0 + 36u), 0);
    mem.WriteU8((c.S0 + 6u), (byte)c.V0);
    mem.WriteU8((c.S0 + 5u), (byte)c.V0);
    mem.WriteU8((c.S0 + 4u), (byte)c.V0);
    mem.WriteU8((c.S0 + 18u), (byte)c.V0);
    mem.WriteU8((c.S0 + 17u), (byte)c.V0);
    mem.WriteU8((c.S0 + 16u), (byte)c.V0);
    mem.WriteU8((c.S0 + 30u), (byte)c.V0);
    mem.WriteU8((c.S0 + 29u), (byte)c.V0);
    mem.WriteU8((c.S0 + 28u), (byte)c.V0);
    mem.WriteU8((c.S0 + 42u), (byte)c.V0);
    mem.WriteU8((c.S0 + 41u), (byte)c.V0);
    mem.WriteU8((c.S0 + 40u), (byte)c.V0);
    c.V1 = 2147942400u;
    c.V1 = mem.ReadU32((c.V1 - 15764u));
    c.V0 = 356u;
    mem.WriteU16((c.S0 + 14u), (ushort)c.V0);
    c.V0 = mem.ReadU16((c.V1 + 20u));
    if (c.V0 == 0u) goto else_5;
    c.V0 = mem.ReadU16((c.V1 + 2u));
    c.V0 -= 48u;
    goto endif_5;
else_5:
    c.V0 = mem.ReadU16((c.V1 + 2u));
    c.V0 -= 16u;
endif_5:
    mem.WriteU16((c.S0 + 8u), (ushort)c.V0);
    c.V0 = mem.ReadU16((c.S0 + 8u));
    c.A0 = 2147942400u;
    c.A0 = mem.ReadU32((c.A0 - 15764u));
    c.V0 += 64u;
    mem.WriteU16((c.S0 + 20u), (ushort)c.V0);
    c.V0 = mem.ReadU16((c.S0 + 8u));
    c.V1 = mem.ReadU16((c.S0 + 20u));
    mem.WriteU16((c.S0 + 32u), (ushort)c.V0);
    mem.WriteU16((c.S0 + 44u), (ushort)c.V1);
    c.V0 = mem.ReadU16((c.A0 + 6u));
    c.V0 += 8u;
    mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
    c.V1 = mem.ReadU16((c.S0 + 10u));
    mem.WriteU16((c.S0 + 22u), (ushort)c.V0);
    mem.WriteU16((c.S0 + 34u), (ushort)c.V1);
    mem.WriteU16((c.S0 + 46u), (ushort)c.V1);
    c.V0 = mem.ReadU16((c.A0 + 36u));
    c.V1 = 10u;
    mem.WriteU16((c.S0 + 50u), (ushort)c.V1);
    c.V1 = 64u;
    c.V0 += 3u;
    mem.WriteU16((c.S0 + 38u), (ushort)c.V0);
    mem.WriteU32((c.A0 + 136u), c.S0);
    c.S0 = mem.ReadU32((c.S0 + 0u));
    // The tenth member matches the ninth except for bytes 127, 200, 201 and 64, and +38 =
    // record+36 + 2. It is kept at record+140, which the phase byte +150 drives.
    c.V0 = 18u;
    mem.WriteU16((c.S0 + 26u), (ushort)c.V0);
    c.V0 = 356u;
    mem.WriteU16((c.S0 + 14u), (ushort)c.V0);
    c.V0 = 127u;
    mem.WriteU8((c.S0 + 24u), (byte)c.V0);
    mem.WriteU8((c.S0 + 48u), (byte)c.V0);
    c.V0 = 200u;
    mem.WriteU8((c.S0 + 13u), (byte)c.V0);
    mem.WriteU8((c.S0 + 25u), (byte)c.V0);
    c.V0 = 201u;
    mem.WriteU8((c.S0 + 37u), (byte)c.V0);
    mem.WriteU8((c.S0 + 49u), (byte)c.V0);
    c.V0 = 128u;
    mem.WriteU8((c.S0 + 12u), (byte)c.V1);
    mem.WriteU8((c.S0 + 36u), (byte)c.V1);
    mem.WriteU8((c.S0 + 6u), (byte)c.V0);
    mem.WriteU8((c.S0 + 5u), (byte)c.V0);
    mem.WriteU8((c.S0 + 4u), (byte)c.V0);
    mem.WriteU8((c.S0 + 18u), (byte)c.V0);
    mem.WriteU8((c.S0 + 17u), (byte)c.V0);
    mem.WriteU8((c.S0 + 16u), (byte)c.V0);
    mem.WriteU8((c.S0 + 30u), (byte)c.V0);
    mem.WriteU8((c.S0 + 29u), (byte)c.V0);
    mem.WriteU8((c.S0 + 28u), (byte)c.V0);
    mem.WriteU8((c.S0 + 42u), (byte)c.V0);
    mem.WriteU8((c.S0 + 41u), (byte)c.V0);
    mem.WriteU8((c.S0 + 40u), (byte)c.V0);
    c.V1 = 2147942400u;
    c.V1 = mem.ReadU32((c.V1 - 15764u));
    c.V0 = mem.ReadU16((c.V1 + 20u));
    if (c.V0 == 0u) goto else_6;
    c.V0 = mem.ReadU16((c.V1 + 2u));
    c.V0 -= 48u;
    goto endif_6;
else_6:
    c.V0 = mem.ReadU16((c.V1 + 2u));
    c.V0 -= 16u;
endif_6:
    mem.WriteU16((c.S0 + 8u), (ushort)c.V0);
    c.V0 = mem.ReadU16((c.S0 + 8u));
    c.A0 = 2147942400u;
    c.A0 = mem.ReadU32((c.A0 - 15764u));
    c.V0 += 64u;
    mem.WriteU16((c.S0 + 20u), (ushort)c.V0);
    c.V0 = mem.ReadU16((c.S0 + 8u));
    c.V1 = mem.ReadU16((c.S0 + 20u));
    mem.WriteU16((c.S0 + 32u), (ushort)c.V0);
    mem.WriteU16((c.S0 + 44u), (ushort)c.V1);
    c.V0 = mem.ReadU16((c.A0 + 6u));
    c.V0 += 8u;
    mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
    c.V1 = mem.ReadU16((c.S0 + 10u));
    mem.WriteU16((c.S0 + 22u), (ushort)c.V0);
    mem.WriteU16((c.S0 + 34u), (ushort)c.V1);
    mem.WriteU16((c.S0 + 46u), (ushort)c.V1);
    c.V0 = mem.ReadU16((c.A0 + 36u));
    c.V1 = 10u;
    mem.WriteU16((c.S0 + 50u), (ushort)c.V1);
    c.V0 += 2u;
    mem.WriteU16((c.S0 + 38u), (ushort)c.V0);
    mem.WriteU32((c.A0 + 140u), c.S0);
    c.S0 = mem.ReadU32((c.S0 + 0u));
    // The eleventh member goes through TE2_UnkPolyFunc2 with A0 = S0 before its fields are set.
    // The code afterwards keeps using S0 as that same member.
    c.A0 = c.S0;
    c.RA = 0x801CE6F0u;
    TE2_UnkPolyFunc2(c, m);
    c.V0 = 18u;
    c.V1 = 92u;
    mem.WriteU16((c.S0 + 26u), (ushort)c.V0);
    c.V0 = 100u;
    mem.WriteU8((c.S0 + 24u), (byte)c.V0);
    mem.WriteU8((c.S0 + 48u), (byte)c.V0);
    c.V0 = 192u;
    mem.WriteU8((c.S0 + 13u), (byte)c.V0);
    mem.WriteU8((c.S0 + 25u), (byte)c.V0);
    c.V0 = 200u;
    mem.WriteU8((c.S0 + 12u), (byte)c.V1);
    mem.WriteU8((c.S0 + 36u), (byte)c.V1);
    mem.WriteU8((c.S0 + 37u), (byte)c.V0);
    mem.WriteU8((c.S0 + 49u), (byte)c.V0);
    c.V1 = 2147942400u;
    c.V1 = mem.ReadU32((c.V1 - 15764u));
    c.V0 = 356u;
    mem.WriteU16((c.S0 + 14u), (ushort)c.V0);
    c.V0 = mem.ReadU16((c.V1 + 20u));
    // The record linked from this member's +0 word gets x = record+2 - 18 when +20 is nonzero, or
    // + 18 when it is zero. It also gets y = record+6 - 40, words +12 and +16 cleared, halfwords
    // +28 and +30 set to 8, and byte +42 = 128.
    if (c.V0 == 0u) goto else_8;
    c.V0 = mem.ReadU16((c.V1 + 2u));
    c.V1 = mem.ReadU32((c.S0 + 0u));
    c.V0 -= 18u;
    goto endif_8;
else_8:
    c.V0 = mem.ReadU16((c.V1 + 2u));
    c.V1 = mem.ReadU32((c.S0 + 0u));
    c.V0 += 18u;
endif_8:
    mem.WriteU16((c.V1 + 20u), (ushort)c.V0);
    c.V0 = 2147942400u;
    c.V0 = mem.ReadU32((c.V0 - 15764u));
    c.V0 = mem.ReadU16((c.V0 + 6u));
    c.V1 = mem.ReadU32((c.S0 + 0u));
    c.V0 -= 40u;
    mem.WriteU16((c.V1 + 10u), (ushort)c.V0);
    c.V0 = mem.ReadU32((c.S0 + 0u));
    mem.WriteU32((c.V0 + 12u), 0u);
    c.V0 = mem.ReadU32((c.S0 + 0u));
    mem.WriteU32((c.V0 + 16u), 0u);
    c.V0 = mem.ReadU32((c.S0 + 0u));
    c.V1 = 8u;
    mem.WriteU16((c.V0 + 28u), (ushort)c.V1);
    c.V0 = mem.ReadU32((c.S0 + 0u));
    mem.WriteU16((c.V0 + 30u), (ushort)c.V1);
    c.V1 = mem.ReadU32((c.S0 + 0u));
    c.V0 = 128u;
    mem.WriteU8((c.V1 + 42u), (byte)c.V0);
    c.A0 = 2147942400u;
    c.A0 = mem.ReadU32((c.A0 - 15764u));
    c.V0 = mem.ReadU16((c.A0 + 36u));
    c.V1 = 10u;
    mem.WriteU16((c.S0 + 50u), (ushort)c.V1);
    c.V0 += 2u;
    mem.WriteU16((c.S0 + 38u), (ushort)c.V0);
    // The eleventh member is kept at record+144. S0 then follows +0 twice, passing over the
    // twelfth member that was just set up through the eleventh's +0 word, so the thirteenth is
    // filled next.
    mem.WriteU32((c.A0 + 144u), c.S0);
    c.S0 = mem.ReadU32((c.S0 + 0u));
    c.S0 = mem.ReadU32((c.S0 + 0u));
    c.A0 = c.S0;
    c.RA = 0x801CE7F8u;
    // The thirteenth member is prepared the same way, with 60 as the flipped byte. Its linked
    // record gets y = record+6 + 2, +28 = 2 and +30 = 1.
    TE2_UnkPolyFunc2(c, m);
    c.V1 = 2147942400u;
    c.V1 = mem.ReadU32((c.V1 - 15764u));
    c.V0 = 18u;
    mem.WriteU16((c.S0 + 26u), (ushort)c.V0);
    c.V0 = 356u;
    mem.WriteU16((c.S0 + 14u), (ushort)c.V0);
    c.V0 = mem.ReadU16((c.V1 + 20u));
    if (c.V0 == 0u) goto else_9;
    c.V0 = 60u;
    mem.WriteU8((c.S0 + 12u), (byte)c.V0);
    mem.WriteU8((c.S0 + 24u), 0);
    mem.WriteU8((c.S0 + 36u), (byte)c.V0);
    mem.WriteU8((c.S0 + 48u), 0);
    goto endif_9;
else_9:
    c.V0 = 60u;
    mem.WriteU8((c.S0 + 12u), 0);
    mem.WriteU8((c.S0 + 24u), (byte)c.V0);
    mem.WriteU8((c.S0 + 36u), 0);
    mem.WriteU8((c.S0 + 48u), (byte)c.V0);
endif_9:
    c.V0 = 208u;
    mem.WriteU8((c.S0 + 13u), (byte)c.V0);
    mem.WriteU8((c.S0 + 25u), (byte)c.V0);
    c.V0 = 221u;
    mem.WriteU8((c.S0 + 37u), (byte)c.V0);
    mem.WriteU8((c.S0 + 49u), (byte)c.V0);
    c.V1 = 2147942400u;
    c.V1 = mem.ReadU32((c.V1 - 15764u));
    c.V0 = mem.ReadU16((c.V1 + 20u));
    if (c.V0 == 0u) goto else_11;
    c.V0 = mem.ReadU16((c.V1 + 2u));
    c.V1 = mem.ReadU32((c.S0 + 0u));
    c.V0 -= 18u;
    goto endif_11;
else_11:
    c.V0 = mem.ReadU16((c.V1 + 2u));
    c.V1 = mem.ReadU32((c.S0 + 0u));
    c.V0 += 18u;
endif_11:
    mem.WriteU16((c.V1 + 20u), (ushort)c.V0);
    c.V0 = 2147942400u;
    c.V0 = mem.ReadU32((c.V0 - 15764u));
    c.V0 = mem.ReadU16((c.V0 + 6u));
    c.V1 = mem.ReadU32((c.S0 + 0u));
    c.V0 += 2u;
    mem.WriteU16((c.V1 + 10u), (ushort)c.V0);
    c.V0 = mem.ReadU32((c.S0 + 0u));
    mem.WriteU32((c.V0 + 12u), 0u);
    c.V0 = mem.ReadU32((c.S0 + 0u));
    mem.WriteU32((c.V0 + 16u), 0u);
    c.V1 = mem.ReadU32((c.S0 + 0u));
    c.V0 = 2u;
    mem.WriteU16((c.V1 + 28u), (ushort)c.V0);
    c.V1 = mem.ReadU32((c.S0 + 0u));
    c.V0 = 1u;
    mem.WriteU16((c.V1 + 30u), (ushort)c.V0);
    c.V1 = mem.ReadU32((c.S0 + 0u));
    c.V0 = 128u;
    mem.WriteU8((c.V1 + 42u), (byte)c.V0);
    c.A0 = 2147942400u;
    c.A0 = mem.ReadU32((c.A0 - 15764u));
    c.V0 = mem.ReadU16((c.A0 + 36u));
    c.V1 = 10u;
    mem.WriteU16((c.S0 + 50u), (ushort)c.V1);
    c.V0 += 2u;
    mem.WriteU16((c.S0 + 38u), (ushort)c.V0);
    // The thirteenth member is kept at record+156. Counter +132 = 16 sets the wait for step 1, +86
    // is cleared, and the step halfword goes from 0 to 1.
    c.V1 = mem.ReadU16((c.A0 + 46u));
    c.V0 = 16u;
    mem.WriteU32((c.A0 + 156u), c.S0);
    mem.WriteU16((c.A0 + 132u), (ushort)c.V0);
    mem.WriteU16((c.A0 + 86u), 0);
    c.V1 += 1u;
    mem.WriteU16((c.A0 + 46u), (ushort)c.V1);
    goto L_801CF0E4;

// Step 1 counts +132 down by one per call and tests only its low 16 bits. Starting from 16 it
// reaches zero on the sixteenth call, and until then nothing else changes.
L_801CE930:
    c.V1 = 2147942400u;
    c.V1 = mem.ReadU32((c.V1 - 15764u));
    c.V0 = mem.ReadU16((c.V1 + 132u));
    c.V0 -= 1u;
    mem.WriteU16((c.V1 + 132u), (ushort)c.V0);
    c.V0 = c.V0 << 16;
    if (c.V0 != 0) goto L_801CF0E4;
    // Readies step 2: +148..+152 become 0, +153 and +154 become the countdowns 36 and 48, and +155
    // becomes 0. The step then advances to 2.
    mem.WriteU8((c.V1 + 148u), 0);
    c.V0 = 2147942400u;
    c.V0 = mem.ReadU32((c.V0 - 15764u));
    mem.WriteU8((c.V0 + 149u), 0);
    c.V0 = 2147942400u;
    c.V0 = mem.ReadU32((c.V0 - 15764u));
    mem.WriteU8((c.V0 + 150u), 0);
    c.V0 = 2147942400u;
    c.V0 = mem.ReadU32((c.V0 - 15764u));
    mem.WriteU8((c.V0 + 151u), 0);
    c.V0 = 2147942400u;
    c.V0 = mem.ReadU32((c.V0 - 15764u));
    mem.WriteU8((c.V0 + 152u), 0);
    c.V1 = 2147942400u;
    c.V1 = mem.ReadU32((c.V1 - 15764u));
    c.V0 = 36u;
    mem.WriteU8((c.V1 + 153u), (byte)c.V0);
    c.V1 = 2147942400u;
    c.V1 = mem.ReadU32((c.V1 - 15764u));
    c.V0 = 48u;
    mem.WriteU8((c.V1 + 154u), (byte)c.V0);
    c.V0 = 2147942400u;
    c.V0 = mem.ReadU32((c.V0 - 15764u));
    mem.WriteU8((c.V0 + 155u), 0);
    c.V1 = 2147942400u;
    c.V1 = mem.ReadU32((c.V1 - 15764u));
    c.V0 = mem.ReadU16((c.V1 + 46u));
    c.V0 += 1u;
    mem.WriteU16((c.V1 + 46u), (ushort)c.V0);
    goto L_801CF0E4;

// Step 2 raises +132 on every call, then runs three independent parts in order. These are the
// sub-phase +148 on the first eight members, the phase +149 on the ninth, and the phase +150 on
// the tenth, eleventh and thirteenth. A +148 value other than 0 or 1 skips straight to the +149
// part.
L_801CE9EC:
    c.V1 = 2147942400u;
    c.V1 = mem.ReadU32((c.V1 - 15764u));
    c.V0 = mem.ReadU16((c.V1 + 132u));
    c.A0 = mem.ReadU8((c.V1 + 148u));
    c.V0 += 1u;
    if (c.A0 == 0u) goto case_0_12;
    mem.WriteU16((c.V1 + 132u), (ushort)c.V0);
    c.V0 = 1u;
    if (c.A0 != c.V0) goto switch_19;
    goto case_1_12;
// Sub-phase 0 first calls the routine at 0x801CE194. The first member's top edge (+10, +22) then
// moves up 3, and on odd counts its top corners +8 and +20 move 1 toward each other.
case_0_12:
    mem.WriteU16((c.V1 + 132u), (ushort)c.V0);
    c.RA = 0x801CEA28u;
    Dispatcher.Call(c, m, 0x801CE194u);
    c.A0 = 2147942400u;
    c.A0 = mem.ReadU32((c.A0 - 15764u));
    c.S0 = mem.ReadU32((c.A0 + 124u));
    c.V0 = mem.ReadU16((c.S0 + 10u));
    c.V1 = mem.ReadU16((c.S0 + 22u));
    c.V0 -= 3u;
    c.V1 -= 3u;
    mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
    mem.WriteU16((c.S0 + 22u), (ushort)c.V1);
    c.V0 = mem.ReadU16((c.A0 + 132u));
    c.V0 &= 1u;
    if (c.V0 == 0u) goto skip_13;
    c.V0 = mem.ReadU16((c.S0 + 8u));
    c.V1 = mem.ReadU16((c.S0 + 20u));
    c.V0 += 1u;
    c.V1 -= 1u;
    mem.WriteU16((c.S0 + 8u), (ushort)c.V0);
    mem.WriteU16((c.S0 + 20u), (ushort)c.V1);
skip_13:
    c.V0 = (uint)(short)mem.ReadU16((c.S0 + 20u));
    c.V1 = (uint)(short)mem.ReadU16((c.S0 + 8u));
    c.V0 -= c.V1;
    c.V0 = ((int)c.V0 < 32) ? 1u : 0u;
    if (c.V0 != 0u) goto else_14;
    c.A0 = 12u;
    goto endif_14;
else_14:
    c.A0 = 12u;
    c.V0 = 2147942400u;
    c.V0 = mem.ReadU32((c.V0 - 15764u));
    c.V1 = mem.ReadU8((c.V0 + 148u));
    mem.WriteU16((c.V0 + 132u), (ushort)c.A0);
    c.V1 += 1u;
    mem.WriteU8((c.V0 + 148u), (byte)c.V1);
endif_14:
    c.S0 = mem.ReadU32((c.S0 + 0u));
    c.A0 = 0u;
    c.A0 += 1u;
loop_L_801CE894:
    Interrupts.Poll(c, m);
    c.V0 = mem.ReadU16((c.S0 + 32u));
    c.V1 = mem.ReadU16((c.S0 + 44u));
    c.V0 += 2u;
    c.V1 -= 2u;
    mem.WriteU16((c.S0 + 32u), (ushort)c.V0);
    c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
    mem.WriteU16((c.S0 + 44u), (ushort)c.V1);
    c.S0 = mem.ReadU32((c.S0 + 0u));
    if (c.V0 == 0) goto after_15;
    c.A0 += 1u;
    goto loop_L_801CE894;
after_15:
    c.A0 += 1u;
    c.A0 -= 1u;
    goto switch_19;

// Sub-phase 1 moves the first member's top edge down 6 per call, and members two to seven narrow
// their lower corners by 1 on each side. On odd counts the eighth member, taken from +128, moves
// +32 right 1 and +44 left 2. Nothing here changes +148.
case_1_12:
    c.RA = 0x801CEAFCu;
    Dispatcher.Call(c, m, 0x801CE194u);
    c.V0 = 2147942400u;
    c.V0 = mem.ReadU32((c.V0 - 15764u));
    c.S0 = mem.ReadU32((c.V0 + 124u));
    c.A0 = 0u;
    c.V0 = mem.ReadU16((c.S0 + 10u));
    c.V1 = mem.ReadU16((c.S0 + 22u));
    c.V0 += 6u;
    c.V1 += 6u;
    mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
    mem.WriteU16((c.S0 + 22u), (ushort)c.V1);
    c.S0 = mem.ReadU32((c.S0 + 0u));
    c.A0 += 1u;
loop_L_801CE850:
    Interrupts.Poll(c, m);
    c.V0 = mem.ReadU16((c.S0 + 32u));
    c.V1 = mem.ReadU16((c.S0 + 44u));
    c.V0 += 1u;
    c.V1 -= 1u;
    mem.WriteU16((c.S0 + 32u), (ushort)c.V0);
    c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
    mem.WriteU16((c.S0 + 44u), (ushort)c.V1);
    c.S0 = mem.ReadU32((c.S0 + 0u));
    if (c.V0 == 0) goto after_16;
    c.A0 += 1u;
    goto loop_L_801CE850;
after_16:
    c.A0 += 1u;
    c.V1 = 2147942400u;
    c.V1 = mem.ReadU32((c.V1 - 15764u));
    c.V0 = mem.ReadU16((c.V1 + 132u));
    c.V0 &= 1u;
    if (c.V0 == 0) goto else_17;
    c.A0 -= 1u;
    c.S0 = mem.ReadU32((c.V1 + 128u));
    c.V0 = mem.ReadU16((c.S0 + 32u));
    c.V1 = mem.ReadU16((c.S0 + 44u));
    c.V0 += 1u;
    c.V1 -= 2u;
    mem.WriteU16((c.S0 + 32u), (ushort)c.V0);
    mem.WriteU16((c.S0 + 44u), (ushort)c.V1);
    goto endif_17;
else_17:
    c.A0 -= 1u;
endif_17:
    c.V0 = 2147942400u;
    c.V0 = mem.ReadU32((c.V0 - 15764u));
    c.S0 = mem.ReadU32((c.V0 + 124u));
    c.V0 = (uint)(short)mem.ReadU16((c.V0 + 6u));
    c.V1 = (uint)(short)mem.ReadU16((c.S0 + 10u));
    c.V0 += 8u;
    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
    if (c.V0 == 0u) goto switch_19;
    c.A0 = 0u;
loop_L_801CE8C0:
    Interrupts.Poll(c, m);
    c.V0 = mem.ReadU16((c.S0 + 50u));
    c.A0 += 1u;
    c.V0 |= 8u;
    mem.WriteU16((c.S0 + 50u), (ushort)c.V0);
    c.V0 = ((int)c.A0 < 8) ? 1u : 0u;
    c.S0 = mem.ReadU32((c.S0 + 0u));
    if (c.V0 != 0) goto loop_L_801CE8C0;

// Phase +149 drives the ninth member (record+136). Value 0 waits on countdown +153, 1 moves it up
// while raising byte +37, and 2 moves it down while lowering +37. Any other value, such as the 8
// written when phase 2 ends, leaves it alone.
switch_19:
    c.A1 = 2147942400u;
    c.A1 = mem.ReadU32((c.A1 - 15764u));
    c.V1 = mem.ReadU8((c.A1 + 149u));
    c.V0 = 1u;
    if (c.V1 == c.V0) goto case_1_19;
    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
    if (c.V0 != 0) goto case_0_19;
    c.V0 = 2u;
    if (c.V1 != c.V0) goto case_other_19;
    c.V1 = 1431633920u;
    goto case_2_19;
case_other_19:
    c.V1 = 1431633920u;
    goto switch_22;
case_0_19:
    if (c.V1 != 0) goto switch_22;
    c.V0 = mem.ReadU8((c.A1 + 153u));
    c.V0 -= 1u;
    mem.WriteU8((c.A1 + 153u), (byte)c.V0);
    c.V0 &= 255u;
    if (c.V0 != 0) goto switch_22;
    c.V1 = 2147942400u;
    c.V1 = mem.ReadU32((c.V1 - 15764u));
    c.S0 = mem.ReadU32((c.V1 + 136u));
    c.V0 = mem.ReadU16((c.S0 + 50u));
    c.V0 &= 65527u;
    mem.WriteU16((c.S0 + 50u), (ushort)c.V0);
    c.V0 = 15u;
    mem.WriteU8((c.V1 + 153u), (byte)c.V0);
    c.V1 = 2147942400u;
    c.V1 = mem.ReadU32((c.V1 - 15764u));
    c.V0 = mem.ReadU8((c.V1 + 149u));
    c.V0 += 1u;
    goto endif_19;
// Phase 1: bytes +37 and +49 go up 1 per call, so the 239 set in step 0 becomes 254 after 15
// calls. The top edge rises 2 per call, and when count & 3 is 0 the top corners spread 1 apart.
// +149 advances when +153 runs out again.
case_1_19:
    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
    c.S0 = mem.ReadU32((c.A1 + 136u));
    c.V0 = mem.ReadU8((c.S0 + 37u));
    c.V0 += 1u;
    mem.WriteU8((c.S0 + 37u), (byte)c.V0);
    mem.WriteU8((c.S0 + 49u), (byte)c.V0);
    c.V0 = mem.ReadU16((c.S0 + 10u));
    c.V1 = 2147942400u;
    c.V1 = mem.ReadU32((c.V1 - 15764u));
    c.V0 -= 2u;
    mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
    mem.WriteU16((c.S0 + 22u), (ushort)c.V0);
    c.V0 = mem.ReadU16((c.V1 + 132u));
    c.V0 &= 3u;
    if (c.V0 != 0) goto skip_20;
    c.V0 = mem.ReadU16((c.S0 + 8u));
    c.V1 = mem.ReadU16((c.S0 + 20u));
    c.V0 -= 1u;
    c.V1 += 1u;
    mem.WriteU16((c.S0 + 8u), (ushort)c.V0);
    mem.WriteU16((c.S0 + 20u), (ushort)c.V1);
skip_20:
    c.V1 = 2147942400u;
    c.V1 = mem.ReadU32((c.V1 - 15764u));
    c.V0 = mem.ReadU8((c.V1 + 153u));
    c.V0 -= 1u;
    mem.WriteU8((c.V1 + 153u), (byte)c.V0);
    c.V0 &= 255u;
    if (c.V0 != 0) goto switch_22;
    c.V1 = 2147942400u;
    c.V1 = mem.ReadU32((c.V1 - 15764u));
    c.V0 = mem.ReadU8((c.V1 + 149u));
    c.V0 += 1u;
    goto endif_19;
// Finds count mod 3 with a signed multiply by 0x55555556: the high word is the quotient, and
// adding 1 for negative counts rounds it toward zero. Count - 3*quotient is the remainder. For
// count 9 the quotient is 3 and the remainder 0, so +37 and +49 drop by 1; count 7 gives quotient
// 2 and remainder 1, so they stay.
case_2_19:
    c.V0 = mem.ReadU16((c.A1 + 132u));
    c.V1 |= 21846u;
    c.V0 = (c.V0 << 16);
    c.A0 = (uint)((int)c.V0 >> 16);
    {
        long lo_hi = (long)((int)c.A0) * (long)((int)c.V1);
        c.LO = unchecked((uint)lo_hi);
        c.HI = unchecked((uint)(lo_hi >> 32));
    }
    c.S0 = mem.ReadU32((c.A1 + 136u));
    c.V0 = (uint)((int)c.V0 >> 31);
    c.V1 = c.HI;
    c.V1 -= c.V0;
    c.V0 = (c.V1 << 1);
    c.V0 += c.V1;
    c.A0 -= c.V0;
    c.A0 = (c.A0 << 16);
    if (c.A0 != 0u) goto skip_21;
    c.V0 = mem.ReadU8((c.S0 + 37u));
    c.V0 -= 1u;
    mem.WriteU8((c.S0 + 37u), (byte)c.V0);
    mem.WriteU8((c.S0 + 49u), (byte)c.V0);
// The top edge moves down 1 per call. Once +10 passes the member's own +34 (signed), bit 3 of +50
// is set and +149 becomes 8, ending this part.
skip_21:
    c.V0 = mem.ReadU16((c.S0 + 10u));
    c.V1 = (uint)(short)mem.ReadU16((c.S0 + 34u));
    c.V0 += 1u;
    mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
    c.A0 = (uint)(short)mem.ReadU16((c.S0 + 10u));
    c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
    if (c.V1 != 0u) goto passed_21;
    mem.WriteU16((c.S0 + 22u), (ushort)c.V0);
    goto switch_22;
passed_21:
    mem.WriteU16((c.S0 + 22u), (ushort)c.V0);
    c.V0 = mem.ReadU16((c.S0 + 50u));
    c.V1 = 2147942400u;
    c.V1 = mem.ReadU32((c.V1 - 15764u));
    c.V0 |= 8u;
    mem.WriteU16((c.S0 + 50u), (ushort)c.V0);
    c.V0 = 8u;
endif_19:
    mem.WriteU8((c.V1 + 149u), (byte)c.V0);

// Phase +150 drives the tenth member (record+140) and, on completing phase 1, the eleventh and
// thirteenth. Values other than 0, 1 and 2 go straight to the exit.
switch_22:
    c.A1 = 2147942400u;
    c.A1 = mem.ReadU32((c.A1 - 15764u));
    c.V1 = mem.ReadU8((c.A1 + 150u));
    c.V0 = 1u;
    if (c.V1 == c.V0) goto case_1_22;
    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
    if (c.V0 != 0) goto case_0_22;
    c.V0 = 2u;
    if (c.V1 != c.V0) goto L_801CF0E4;
    goto case_2_22;
// Phase 0 waits on countdown +154, set to 48 in step 1. It then clears bit 3 of the tenth member's
// +50 and moves to phase 1.
case_0_22:
    if (c.V1 != 0) goto L_801CF0E4;
    c.V0 = mem.ReadU8((c.A1 + 154u));
    c.V0 -= 1u;
    mem.WriteU8((c.A1 + 154u), (byte)c.V0);
    c.V0 &= 255u;
    if (c.V0 != 0) goto L_801CF0E4;
    c.V0 = 2147942400u;
    c.V0 = mem.ReadU32((c.V0 - 15764u));
    c.S0 = mem.ReadU32((c.V0 + 140u));
    c.V1 = mem.ReadU16((c.S0 + 50u));
    c.V1 &= 65527u;
    mem.WriteU16((c.S0 + 50u), (ushort)c.V1);
    c.V1 = mem.ReadU8((c.V0 + 150u));
    c.V1 += 1u;
    mem.WriteU8((c.V0 + 150u), (byte)c.V1);
    goto L_801CF0E4;

// Phase 1: bytes +37/+49 gain 4 and the top edge rises 4 per call. The byte is reread after the
// store, so it wraps at 256. From 201 it reaches 249 on the 12th call; that call clears bit 3 of
// +50 on the eleventh and thirteenth members, stores 0xFFFF0000 in word +16 of the eleventh's
// linked record, and moves +150 to 2.
case_1_22:
    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
    c.S0 = mem.ReadU32((c.A1 + 140u));
    c.V0 = mem.ReadU8((c.S0 + 37u));
    c.V0 += 4u;
    mem.WriteU8((c.S0 + 37u), (byte)c.V0);
    mem.WriteU8((c.S0 + 49u), (byte)c.V0);
    c.V0 = mem.ReadU16((c.S0 + 10u));
    c.V1 = mem.ReadU8((c.S0 + 37u));
    c.V0 -= 4u;
    c.V1 = (c.V1 < 249u) ? 1u : 0u;
    mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
    if (c.V1 != 0u) goto skip_28;
    mem.WriteU16((c.S0 + 22u), (ushort)c.V0);
    c.A0 = 2147942400u;
    c.A0 = mem.ReadU32((c.A0 - 15764u));
    c.S0 = mem.ReadU32((c.A0 + 144u));
    c.V0 = mem.ReadU16((c.S0 + 50u));
    c.V1 = mem.ReadU32((c.S0 + 0u));
    c.V0 &= 65527u;
    mem.WriteU16((c.S0 + 50u), (ushort)c.V0);
    c.V0 = 4294901760u;
    mem.WriteU32((c.V1 + 16u), c.V0);
    c.S0 = mem.ReadU32((c.A0 + 156u));
    c.V0 = mem.ReadU16((c.S0 + 50u));
    c.V0 &= 65527u;
    mem.WriteU16((c.S0 + 50u), (ushort)c.V0);
    c.V0 = mem.ReadU8((c.A0 + 150u));
    c.V0 += 1u;
    mem.WriteU8((c.A0 + 150u), (byte)c.V0);
    goto L_801CF0E4;
skip_28:
    mem.WriteU16((c.S0 + 22u), (ushort)c.V0);
    goto L_801CF0E4;

// Phase 2 moves the tenth member's top edge down 1 per call. When +10 equals its own +46 exactly,
// +132 restarts at 1, +155 is cleared, bit 3 of +50 is set and the step becomes 3.
case_2_22:
    c.S0 = mem.ReadU32((c.A1 + 140u));
    c.V0 = mem.ReadU16((c.S0 + 10u));
    c.V1 = (uint)(short)mem.ReadU16((c.S0 + 46u));
    c.V0 += 1u;
    mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
    c.A0 = (uint)(short)mem.ReadU16((c.S0 + 10u));
    if (c.A0 == c.V1) goto reached_29;
    mem.WriteU16((c.S0 + 22u), (ushort)c.V0);
    goto endif_29;
reached_29:
    mem.WriteU16((c.S0 + 22u), (ushort)c.V0);
    c.V0 = 1u;
    mem.WriteU16((c.A1 + 132u), (ushort)c.V0);
    mem.WriteU8((c.A1 + 155u), 0);
    c.V0 = mem.ReadU16((c.S0 + 50u));
    c.V1 = 2147942400u;
    c.V1 = mem.ReadU32((c.V1 - 15764u));
    c.V0 |= 8u;
    mem.WriteU16((c.S0 + 50u), (ushort)c.V0);
    c.V0 = mem.ReadU16((c.V1 + 46u));
    c.V0 += 1u;
    mem.WriteU16((c.V1 + 46u), (ushort)c.V0);
// Every phase-2 call, finishing or not, runs TE2_UnkPrimHelper on the eleventh and thirteenth
// members, and the eleventh's linked word +16 grows by 4096. The thirteenth's linked +30 and +28
// grow by 1 and 2 only while below 13 and 60, so from 1 and 2 they stop at 13 and 60.
endif_29:
    c.V0 = 2147942400u;
    c.V0 = mem.ReadU32((c.V0 - 15764u));
    c.S0 = mem.ReadU32((c.V0 + 144u));
    c.A0 = c.S0;
    c.RA = 0x801CEF58u;
    TE2_UnkPrimHelper(c, m);
    c.V1 = mem.ReadU32((c.S0 + 0u));
    c.V0 = mem.ReadU32((c.V1 + 16u));
    c.V0 += 4096u;
    mem.WriteU32((c.V1 + 16u), c.V0);
    c.V0 = 2147942400u;
    c.V0 = mem.ReadU32((c.V0 - 15764u));
    c.S0 = mem.ReadU32((c.V0 + 156u));
    c.A0 = c.S0;
    c.RA = 0x801CEF88u;
    TE2_UnkPrimHelper(c, m);
    c.A0 = mem.ReadU32((c.S0 + 0u));
    c.V0 = (uint)(short)mem.ReadU16((c.A0 + 30u));
    c.V1 = c.V0;
    c.V0 = ((int)c.V0 < 13) ? 1u : 0u;
    if (c.V0 == 0u) goto else_30;
    c.V0 = (c.V1 + 1u);
    mem.WriteU16((c.A0 + 30u), (ushort)c.V0);
    goto endif_30;
else_30:
    c.V0 = (c.V1 + 1u);
endif_30:
    c.V1 = mem.ReadU32((c.S0 + 0u));
    c.V0 = (uint)(short)mem.ReadU16((c.V1 + 28u));
    c.A1 = c.V0;
    c.V0 = ((int)c.V0 < 60) ? 1u : 0u;
    if (c.V0 == 0u) goto else_31;
    c.V0 = (c.A1 + 2u);
    mem.WriteU16((c.V1 + 28u), (ushort)c.V0);
    goto L_801CF0E4;
else_31:
    c.V0 = (c.A1 + 2u);
    goto L_801CF0E4;

// Step 3 raises +132, updates the thirteenth member through TE2_UnkPrimHelper, and toggles bit 0
// of byte +155 whenever count & 3 is 0. It keeps the linked +30 growing to 13, and +28 growing by
// 1 only while below 60.
L_801CEFD4:
    c.V1 = 2147942400u;
    c.V1 = mem.ReadU32((c.V1 - 15764u));
    c.V0 = mem.ReadU16((c.V1 + 132u));
    c.S0 = mem.ReadU32((c.V1 + 156u));
    c.V0 += 1u;
    c.A0 = c.S0;
    mem.WriteU16((c.V1 + 132u), (ushort)c.V0);
    c.RA = 0x801CEFF8u;
    TE2_UnkPrimHelper(c, m);
    c.V1 = 2147942400u;
    c.V1 = mem.ReadU32((c.V1 - 15764u));
    c.V0 = mem.ReadU16((c.V1 + 132u));
    c.V0 &= 3u;
    if (c.V0 != 0u) goto skip_32;
    c.V0 = mem.ReadU8((c.V1 + 155u));
    c.V0 ^= 1u;
    mem.WriteU8((c.V1 + 155u), (byte)c.V0);
skip_32:
    c.A0 = mem.ReadU32((c.S0 + 0u));
    c.V0 = (uint)(short)mem.ReadU16((c.A0 + 30u));
    c.V1 = c.V0;
    c.V0 = ((int)c.V0 < 13) ? 1u : 0u;
    if (c.V0 == 0u) goto else_33;
    c.V0 = (c.V1 + 1u);
    mem.WriteU16((c.A0 + 30u), (ushort)c.V0);
    goto endif_33;
else_33:
    c.V0 = (c.V1 + 1u);
endif_33:
    c.V1 = mem.ReadU32((c.S0 + 0u));
    c.V0 = (uint)(short)mem.ReadU16((c.V1 + 28u));
    c.A1 = c.V0;
    c.V0 = ((int)c.V0 < 60) ? 1u : 0u;
    if (c.V0 == 0u) goto else_34;
    c.V0 = (c.A1 + 1u);
    mem.WriteU16((c.V1 + 28u), (ushort)c.V0);
    goto endif_34;
else_34:
    c.V0 = (c.A1 + 1u);
endif_34:
    c.V0 = 2147942400u;
    c.V0 = mem.ReadU32((c.V0 - 15764u));
    c.S0 = mem.ReadU32((c.V0 + 144u));
    c.A0 = c.S0;
    c.RA = 0x801CF088u;
    TE2_UnkPrimHelper(c, m);
    c.V1 = mem.ReadU32((c.S0 + 0u));
    c.V0 = mem.ReadU32((c.V1 + 16u));
    c.V0 += 4096u;
    mem.WriteU32((c.V1 + 16u), c.V0);
    c.A0 = 2147942400u;
    c.A0 = mem.ReadU32((c.A0 - 15764u));
    c.V1 = mem.ReadU32((c.S0 + 0u));
    c.V0 = (uint)(short)mem.ReadU16((c.A0 + 6u));
    c.V1 = (uint)(short)mem.ReadU16((c.V1 + 10u));
    c.V0 += 6u;
    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
    if (c.V0 == 0u) goto L_801CF0E4;
    c.V0 = mem.ReadU16((c.S0 + 50u));
    c.V0 |= 8u;
    mem.WriteU16((c.S0 + 50u), (ushort)c.V0);
    c.V0 = mem.ReadU16((c.A0 + 46u));
    c.V0 += 1u;
    mem.WriteU16((c.A0 + 46u), (ushort)c.V0);

L_801CF0E4:
    c.RA = mem.ReadU32((c.SP + 52u));
    c.S0 = mem.ReadU32((c.SP + 48u));
    c.SP = c.SP + 56u;
    return;
}

}
