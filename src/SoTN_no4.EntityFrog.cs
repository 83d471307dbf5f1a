/*
 * Runs one update of a frog-like entity whose address arrives in A0, choosing its behavior from a
 * step halfword at offset 44 and, inside step 4, a substep halfword at offset 46, both looked up
 * in jump tables held in memory. Before any of that, bit 0x100 of the word at offset 52 selects a
 * removal path that plays a sound, tries to spawn a child entity and destroys the frog. A second
 * group of labels works on the entity held in S1, spawning children through the slot routine at
 * 0x801ce278 and CreateEntityFromEntity_no4, and finishes with a call to 0x801ceabc. All state
 * passes through the shared CpuContext and entity memory, and saved values are written to the
 * stack on entry and read back on exit.
 */
namespace Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

public static partial class SoTN_no4 {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityFrog(CpuContext c, IMemory m) {
    // The explicit cast throws InvalidCastException if the IMemory passed in is not a PSMemory.
    PSMemory ps = (PSMemory)m;
    // Reserves 0x28 bytes of stack and stores S0, S1 and RA at SP+24, +28 and +32; l801d8590_L1
    // reads the same slots back, so these offsets must stay in step with that exit.
    c.SP = c.SP - 0x28u;
    ps.WriteU32(c.SP + 24, c.S0);
    // S0 keeps the entity address for the whole step path, because A0 is overwritten with
    // arguments before every call.
    c.S0 = c.A0;
    ps.WriteU32(c.SP + 32, c.RA);
    ps.WriteU32(c.SP + 28, c.S1);
    // When bit 0x100 of this word is clear, control moves to the step dispatch.
    c.V0 = ps.ReadU32(c.S0 + 52);
    c.V0 = c.V0 & 256;
    if (c.V0 == 0u) goto l801d821c_L1;
    c.A0 = 0x71b;
    c.RA = 0x801d81e4;
    PlaySfxPositional_no4(c, m);
    // A0 becomes 0x8007D858 and A1 is 6016 bytes higher, at 0x8007EFD8. Both are passed to
    // 0x801ce278, and its V0 result is used as the target of CreateEntityFromEntity_no4.
    c.A0 = 0x80080000;
    c.A0 = c.A0 - 10152;
    c.A1 = c.A0 + 6016;
    c.RA = 0x801d81f4;
    Dispatcher.Call(c, m, 0x801ce278);
    c.S1 = c.V0;
    // A0 is set before the branch so that the spawn call receives 2 with source S0 and target S1;
    // a zero slot skips straight to destruction.
    c.A0 = 2;
    if (c.S1 == 0u) goto l801d8210_L1;
    c.A1 = c.S0;
    c.A2 = c.S1;
    c.RA = 0x801d820c;
    CreateEntityFromEntity_no4(c, m);
    ps.WriteU16(c.S1 + 48, (ushort)(0));
l801d8210_L1:
    c.A0 = c.S0;
    c.RA = 0x801d8218;
    DestroyEntity_no4(c, m);
    goto l801d8590_L1;

l801d821c_L1:
    c.V1 = ps.ReadU16(c.S0 + 44);
    c.V0 = (c.V1 < 5) ? 1u : 0u;
    if (c.V0 == 0u) goto l801d8238_L1;
    c.V0 = c.V1 << 2;
    c.At = 0x801c0000;
    c.At = c.At + c.V0;
    c.V0 = ps.ReadU32(c.At + 3136);
    switch (c.V0) {
        case 0x801d824c: goto l801d824c_L0;
        case 0x801d828c: goto l801d828c_L0;
        case 0x801d82cc: goto l801d82cc_L0;
        case 0x801d836c: goto l801d836c_L0;
        case 0x801d8438: goto l801d8438_L0;
        // A table entry that matches no label is called through the dispatcher, and the method
        // then returns at once without passing through the shared exit block.
        default: Dispatcher.Call(c, m, c.V0); return;
    }

// Steps of 5 and above do nothing here except fall into the common exit.
l801d8238_L1:
    c.V0 = c.V1 << 2;
    goto l801d8590_L1;

l801d824c_L0:
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 3088;
    c.RA = 0x801d825c;
    InitializeEntity_no4(c, m);
    c.V0 = 0x10;
    ps.WriteU16(c.S0 + 86, (ushort)(c.V0));
    c.V0 = 1;
    ps.WriteU16(c.S0 + 16, (ushort)(c.V0));
    ps.WriteU16(c.S0 + 18, (ushort)(c.V0));
    c.V0 = 8;
    ps.WriteU8(c.S0 + 70, (byte)(c.V0));
    c.V0 = 7;
    ps.WriteU8(c.S0 + 71, (byte)(c.V0));
    c.V0 = 0x80;
    // Halfword 128 starts at 0x80, and step 2 counts it down before its proximity check can run.
    ps.WriteU16(c.S0 + 128, (ushort)(c.V0));
    goto l801d8590_L1;

l801d828c_L0:
    c.RA = 0x801d8294;
    GetSideToPlayer_no4(c, m);
    c.V0 = c.V0 & 1;
    c.V0 = c.V0 ^ 1;
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 9928;
    ps.WriteU16(c.S0 + 20, (ushort)(c.V0));
    c.RA = 0x801d82ac;
    UnkCollisionFunc3_no4(c, m);
    c.V0 = c.V0 & 1;
    if (c.V0 == 0u) goto l801d8590_L1;
    c.V0 = ps.ReadU16(c.S0 + 44);
    c.V0 = c.V0 + 1;
    ps.WriteU16(c.S0 + 44, (ushort)(c.V0));
    goto l801d8590_L1;

l801d82cc_L0:
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 9864;
    c.A1 = c.S0;
    c.RA = 0x801d82dc;
    AnimateEntity_no4(c, m);
    if (c.V0 != 0u) goto l801d8304_L1;
    c.RA = 0x801d82ec;
    GetSideToPlayer_no4(c, m);
    c.V0 = c.V0 & 1;
    c.V0 = c.V0 ^ 1;
    ps.WriteU16(c.S0 + 20, (ushort)(c.V0));
    c.A0 = 0x71b;
    c.RA = 0x801d8300;
    PlaySfxPositional_no4(c, m);
l801d8304_L1:
    c.V0 = (uint)(short)ps.ReadU16(c.S0 + 128);
    c.V1 = c.V0;
    if (c.V0 == 0u) goto l801d831c_L1;
    c.V0 = c.V1 - 1;
    ps.WriteU16(c.S0 + 128, (ushort)(c.V0));
    goto l801d8354_L1;

l801d831c_L1:
    c.RA = 0x801d8324;
    // The step becomes 4 only when the signed X distance is below 64 and bit 0 of the side result
    // differs from offset 20.
    GetDistanceToPlayerX_no4(c, m);
    c.V0 = ((int)c.V0 < 64) ? 1u : 0u;
    if (c.V0 == 0u) goto l801d8354_L1;
    c.RA = 0x801d8338;
    GetSideToPlayer_no4(c, m);
    c.V1 = ps.ReadU16(c.S0 + 20);
    c.V0 = c.V0 & 1;
    if (c.V0 == c.V1) goto l801d8354_L1;
    c.A0 = 4;
    c.RA = 0x801d8350;
    SetStep_no4(c, m);
l801d8354_L1:
    c.RA = 0x801d835c;
    // This random check runs on every pass, even one that already called SetStep_no4(4). When the
    // low seven bits of the random value are zero, A0 stays 3 for l801d8584_L1.
    Random_no4(c, m);
    c.V0 = c.V0 & 127;
    c.A0 = 3;
    if (c.V0 != 0u) goto l801d8590_L1;
    goto l801d8584_L1;

l801d836c_L0:
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 9876;
    c.A1 = c.S0;
    c.RA = 0x801d837c;
    AnimateEntity_no4(c, m);
    if (c.V0 != 0u) goto l801d8388_L1;
    c.V0 = 0x80;
    ps.WriteU16(c.S0 + 128, (ushort)(c.V0));
    c.A0 = 2;
    c.RA = 0x801d8390;
    SetStep_no4(c, m);
    goto l801d8394_L1;

l801d8388_L1:
    c.V0 = 0x80;
l801d8394_L1:
    c.V1 = ps.ReadU32(c.S0 + 80);
    c.V0 = 9;
    if (c.V1 != c.V0) goto l801d83ac_L1;
    c.A0 = 0x674;
    c.RA = 0x801d83a8;
    PlaySfxPositional_no4(c, m);
l801d83ac_L1:
    c.V1 = (uint)(short)ps.ReadU16(c.S0 + 86);
    c.V0 = 24;
    if (c.V1 == c.V0) goto l801d83c0_L1;
    c.V0 = ((int)c.V1 < 25) ? 1u : 0u;
    if (c.V0 == 0u) goto l801d83dc_L1;
    c.V0 = 23;
    if (c.V1 == c.V0) goto l801d83f4_L1;
    c.V0 = 1;
    goto l801d8418_L1;

l801d83dc_L1:
    c.V0 = 25;
    if (c.V1 == c.V0) goto l801d8404_L1;
    c.V0 = 1;
    goto l801d8418_L1;

l801d83c0_L1:
    c.V0 = 0xFFFFFFEB;
    ps.WriteU16(c.S0 + 16, (ushort)(c.V0));
    c.V0 = 27;
    goto l801d8408_L1;

l801d83f4_L1:
    c.V0 = 0xFFFFFFF1;
    ps.WriteU16(c.S0 + 16, (ushort)(c.V0));
    c.V0 = 20;
    goto l801d8408_L1;

l801d8404_L1:
    c.V0 = 0xFFFFFFE0;
    ps.WriteU16(c.S0 + 16, (ushort)(c.V0));
    c.V0 = 32;
// The three special values share this tail, which clears offset 18 and sets byte 71 to 4.
l801d8408_L1:
    ps.WriteU8(c.S0 + 70, (byte)(c.V0));
    c.V0 = 4;
    ps.WriteU16(c.S0 + 18, (ushort)(0));
    ps.WriteU8(c.S0 + 71, (byte)(c.V0));
    goto l801d8590_L1;

l801d8418_L1:
    ps.WriteU16(c.S0 + 16, (ushort)(c.V0));
    ps.WriteU16(c.S0 + 18, (ushort)(c.V0));
    c.V0 = 8;
    ps.WriteU8(c.S0 + 70, (byte)(c.V0));
    c.V0 = 7;
    ps.WriteU8(c.S0 + 71, (byte)(c.V0));
    goto l801d8590_L1;

l801d8438_L0:
    c.V1 = ps.ReadU16(c.S0 + 46);
    c.V0 = (c.V1 < 5) ? 1u : 0u;
    if (c.V0 == 0u) goto l801d8238_L1;
    c.V0 = c.V1 << 2;
    c.At = 0x801c0000;
    c.At = c.At + c.V0;
    c.V0 = ps.ReadU32(c.At + 3160);
    switch (c.V0) {
        case 0x801d8464: goto l801d8464_L0;
        case 0x801d84a0: goto l801d84a0_L0;
        case 0x801d84cc: goto l801d84cc_L0;
        case 0x801d84fc: goto l801d84fc_L0;
        case 0x801d8538: goto l801d8538_L0;
        case 0x801d86cc: goto l801d86cc_L0;
        case 0x801d8714: goto l801d8714_L0;
        case 0x801d896c: goto l801d896c_L0;
        case 0x801d89a4: goto l801d89a4_L0;
        case 0x801d8ba8: goto l801d8ba8_L0;
        default: Dispatcher.Call(c, m, c.V0); return;
    }

l801d8464_L0:
    c.RA = 0x801d846c;
    Random_no4(c, m);
    c.A0 = c.V0 & 3;
    c.V0 = c.A0 << 1;
    ps.WriteU8(c.S0 + 132, (byte)(0));
    c.At = 0x80180000;
    c.At = c.At + c.V0;
    c.V1 = ps.ReadU8(c.At + 9976);
    ps.WriteU16(c.S0 + 46, (ushort)(c.V1));
    c.At = 0x80180000;
    c.At = c.At + c.V0;
    c.V0 = ps.ReadU8(c.At + 9977);
    ps.WriteU8(c.S0 + 133, (byte)(c.V0));
    goto l801d8590_L1;

l801d84a0_L0:
    c.A0 = 0;
    c.RA = 0x801d84a8;
    FrogJump(c, m);
    if (c.V0 == 0u) goto l801d84bc_L1;
    c.V0 = ps.ReadU8(c.S0 + 133);
    ps.WriteU8(c.S0 + 132, (byte)(0));
    c.V0 = c.V0 + 1;
    ps.WriteU8(c.S0 + 133, (byte)(c.V0));
l801d84bc_L1:
    c.V0 = ps.ReadU8(c.S0 + 133);
    c.V0 = (c.V0 < 9) ? 1u : 0u;
    goto l801d8574_L1;

l801d84cc_L0:
    c.A0 = ps.ReadU8(c.S0 + 133);
    c.RA = 0x801d84d8;
    FrogJump(c, m);
    if (c.V0 == 0u) goto l801d84ec_L1;
    c.V0 = ps.ReadU8(c.S0 + 133);
    ps.WriteU8(c.S0 + 132, (byte)(0));
    c.V0 = c.V0 + 1;
    ps.WriteU8(c.S0 + 133, (byte)(c.V0));
l801d84ec_L1:
    c.V0 = ps.ReadU8(c.S0 + 133);
    c.V0 = (c.V0 < 4) ? 1u : 0u;
    goto l801d8574_L1;

l801d84fc_L0:
    c.A0 = ps.ReadU8(c.S0 + 133);
    c.RA = 0x801d8508;
    FrogJump(c, m);
    if (c.V0 == 0u) goto l801d851c_L1;
    c.V0 = ps.ReadU8(c.S0 + 133);
    ps.WriteU8(c.S0 + 132, (byte)(0));
    c.V0 = c.V0 - 1;
    ps.WriteU8(c.S0 + 133, (byte)(c.V0));
l801d851c_L1:
    c.V0 = ps.ReadU8(c.S0 + 133);
    c.A0 = 2;
    if (c.V0 != 0u) goto l801d8590_L1;
    goto l801d8584_L1;

l801d8538_L0:
    c.V0 = ps.ReadU8(c.S0 + 133);
    c.V0 = (c.V0 < 2) ? 1u : 0u;
    c.A0 = 3;
    if (c.V0 == 0u) goto l801d854c_L1;
    c.A0 = 1;
l801d854c_L1:
    c.RA = 0x801d8558;
    FrogJump(c, m);
    if (c.V0 == 0u) goto l801d8590_L1;
    c.V0 = ps.ReadU8(c.S0 + 133);
    c.V0 = c.V0 + 1;
    ps.WriteU8(c.S0 + 133, (byte)(c.V0));
    c.V0 = ps.ReadU8(c.S0 + 133);
    ps.WriteU8(c.S0 + 132, (byte)(0));
    c.V0 = (c.V0 < 3) ? 1u : 0u;
l801d8574_L1:
    c.A0 = 2;
    if (c.V0 != 0u) goto l801d8590_L1;
l801d8584_L1:
    c.RA = 0x801d858c;
    SetStep_no4(c, m);
l801d8590_L1:
    c.RA = ps.ReadU32(c.SP + 32);
    c.S1 = ps.ReadU32(c.SP + 28);
    c.S0 = ps.ReadU32(c.SP + 24);
    c.SP = c.SP + 0x28;
    return;

l801d86cc_L0:
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 3100;
    c.RA = 0x801d86dc;
    InitializeEntity_no4(c, m);
    c.V0 = 1;
    ps.WriteU16(c.S1 + 86, (ushort)(c.V0));
    c.V0 = ps.ReadU16(c.S1 + 22);
    c.V1 = ps.ReadU16(c.S1 + 48);
    c.V0 = c.V0 + 5;
    c.V1 = c.V1 & 1;
    ps.WriteU16(c.S1 + 22, (ushort)(c.V0));
    if (c.V1 != 0u) goto l801d8704_L1;
    c.V0 = 1;
    ps.WriteU8(c.S1 + 134, (byte)(c.V0));
l801d8704_L1:
    c.RA = 0x801d870c;
    Random_no4(c, m);
    c.V0 = c.V0 & 7;
    ps.WriteU8(c.S1 + 132, (byte)(c.V0));
l801d8714_L0:
    c.V1 = ps.ReadU16(c.S1 + 46);
    c.V0 = 1;
    if (c.V1 == c.V0) goto l801d8728_L1;
    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
    if (c.V0 == 0u) goto l801d8730_L1;
    if (c.V1 != 0u) goto l801d8c50_L1;
    goto l801d8740_L1;

l801d8728_L1:
    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
    goto l801d8780_L1;

l801d8730_L1:
    c.V0 = 2;
    if (c.V1 != c.V0) goto l801d8c50_L1;
    goto l801d88f0_L1;

l801d8740_L1:
    c.A0 = ps.ReadU16(c.S1 + 46);
    c.V1 = ps.ReadU8(c.S1 + 132);
    c.V0 = ps.ReadU8(c.S1 + 132);
    c.A0 = c.A0 + 1;
    c.V1 = c.V1 << 1;
    c.V0 = c.V0 + 1;
    c.At = 0x80180000;
    c.At = c.At + c.V1;
    c.V1 = ps.ReadU16(c.At + 10200);
    c.V0 = c.V0 & 7;
    ps.WriteU8(c.S1 + 132, (byte)(c.V0));
    ps.WriteU16(c.S1 + 46, (ushort)(c.A0));
    ps.WriteU16(c.S1 + 128, (ushort)(c.V1));
l801d8780_L1:
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 9984;
    c.A1 = c.S1;
    c.RA = 0x801d8794;
    AnimateEntity_no4(c, m);
    // When the low four bits of the word at 52 are zero, halfword 130 grows by 16 and is negated
    // once it reaches 2689; for example, 2688 becomes 2704 and then -2704. Halfword 22 then
    // becomes the base at +3106, plus 5, plus |130| >> 8 (10 for 2704).
    c.V0 = ps.ReadU32(c.S1 + 52);
    c.V0 = c.V0 & 15;
    if (c.V0 != 0u) goto l801d87f8_L1;
    c.V0 = ps.ReadU16(c.S1 + 130);
    c.V1 = c.V0 + 16;
    c.V0 = c.V1 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = ((int)c.V0 < 2689) ? 1u : 0u;
    ps.WriteU16(c.S1 + 130, (ushort)(c.V1));
    if (c.V0 != 0u) goto l801d87cc_L1;
    c.V0 = 0 - c.V1;
    ps.WriteU16(c.S1 + 130, (ushort)(c.V0));
l801d87cc_L1:
    c.V0 = (uint)(short)ps.ReadU16(c.S1 + 130);
    if ((int)c.V0 >= 0) goto l801d87dc_L1;
    c.V0 = 0 - c.V0;
l801d87dc_L1:
    c.S0 = (uint)((int)c.V0 >> 8);
    c.V0 = 0x80180000;
    c.V0 = ps.ReadU16(c.V0 + 3106);
    c.V1 = c.S0 + 5;
    c.V0 = c.V0 + c.V1;
    ps.WriteU16(c.S1 + 22, (ushort)(c.V0));
l801d87f8_L1:
    c.V0 = ps.ReadU16(c.S1 + 128);
    c.V0 = c.V0 & 15;
    if (c.V0 != 0u) goto l801d88c0_L1;
    c.S2 = 0;
    c.S3 = 0x80080000;
    c.S3 = c.S3 - 22184;
    c.A0 = c.S3;
l801d8818_L1:
    Interrupts.Poll(c, m);
    c.A1 = c.S3 + 6016;
    c.RA = 0x801d8828;
    Dispatcher.Call(c, m, 0x801ce278);
    c.S0 = c.V0;
    c.A0 = 65;
    if (c.S0 == 0u) goto l801d88ac_L1;
    c.A1 = c.S1;
    c.A2 = c.S0;
    c.RA = 0x801d8840;
    CreateEntityFromEntity_no4(c, m);
    // The child gets the parent's halfword 36 plus 1. Offset 2 moves +18 when the parent's offset
    // 20 is nonzero and -18 when it is zero, then by a random -4 to +3. Offset 6 drops by 4 to 11,
    // and offset 48 is cleared.
    c.V0 = ps.ReadU16(c.S1 + 36);
    c.V0 = c.V0 + 1;
    ps.WriteU16(c.S0 + 36, (ushort)(c.V0));
    c.V0 = ps.ReadU16(c.S1 + 20);
    if (c.V0 == 0u) goto l801d8868_L1;
    c.V0 = ps.ReadU16(c.S0 + 2);
    c.V0 = c.V0 + 18;
    goto l801d8870_L1;

l801d8868_L1:
    c.V0 = ps.ReadU16(c.S0 + 2);
    c.V0 = c.V0 - 18;
l801d8870_L1:
    ps.WriteU16(c.S0 + 2, (ushort)(c.V0));
    c.V0 = ps.ReadU16(c.S0 + 6);
    c.V0 = c.V0 - 4;
    ps.WriteU16(c.S0 + 6, (ushort)(c.V0));
    c.RA = 0x801d8890;
    Random_no4(c, m);
    c.V1 = ps.ReadU16(c.S0 + 6);
    c.V0 = c.V0 & 7;
    c.V1 = c.V1 - c.V0;
    ps.WriteU16(c.S0 + 6, (ushort)(c.V1));
    c.RA = 0x801d88a4;
    Random_no4(c, m);
    c.V1 = ps.ReadU16(c.S0 + 2);
    c.V0 = c.V0 & 7;
    ps.WriteU16(c.S0 + 48, (ushort)(0));
    c.V1 = c.V1 - 4;
    c.V1 = c.V1 + c.V0;
    ps.WriteU16(c.S0 + 2, (ushort)(c.V1));
l801d88ac_L1:
    c.S2 = c.S2 + 1;
    c.V0 = ((int)c.S2 < 5) ? 1u : 0u;
    c.A0 = c.S3;
    if (c.V0 != 0u) goto l801d8818_L1;
l801d88c0_L1:
    c.V0 = (uint)(short)ps.ReadU16(c.S1 + 128);
    c.V1 = c.V0;
    if (c.V0 != 0u) goto l801d88e0_L1;
    c.V0 = ps.ReadU16(c.S1 + 46);
    c.V0 = c.V0 + 1;
    ps.WriteU16(c.S1 + 46, (ushort)(c.V0));
    goto l801d8c50_L1;

l801d88e0_L1:
    c.V0 = c.V1 - 1;
    ps.WriteU16(c.S1 + 128, (ushort)(c.V0));
    goto l801d8c50_L1;

l801d88f0_L1:
    c.V0 = 0x80180000;
    c.V0 = ps.ReadU16(c.V0 + 3106);
    ps.WriteU16(c.S1 + 22, (ushort)(c.V0));
    c.RA = 0x801d890c;
    GetSideToPlayer_no4(c, m);
    c.V0 = c.V0 & 1;
    c.S0 = c.V0 ^ 1;
    c.RA = 0x801d8918;
    GetDistanceToPlayerX_no4(c, m);
    c.V0 = ((int)c.V0 < 72) ? 1u : 0u;
    if (c.V0 == 0u) goto l801d8930_L1;
    c.V0 = 1;
    ps.WriteU8(c.S1 + 133, (byte)(c.V0));
    goto l801d8934_L1;

l801d8930_L1:
    c.V0 = 1;
    ps.WriteU8(c.S1 + 133, (byte)(0));
l801d8934_L1:
    c.A0 = 4;
    c.RA = 0x801d8938;
    SetStep_no4(c, m);
    c.V0 = ps.ReadU16(c.S1 + 20);
    if (c.V0 == c.S0) goto l801d8c50_L1;
    c.V0 = ps.ReadU16(c.S1 + 48);
    c.V0 = c.V0 & 256;
    if (c.V0 != 0u) goto l801d8c50_L1;
    c.A0 = 3;
    c.RA = 0x801d8964;
    SetStep_no4(c, m);
    goto l801d8c50_L1;

l801d896c_L0:
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 10084;
    c.A1 = c.S1;
    c.RA = 0x801d897c;
    AnimateEntity_no4(c, m);
    c.A0 = 2;
    if (c.V0 != 0u) goto l801d8c50_L1;
    c.V0 = ps.ReadU16(c.S1 + 20);
    c.V1 = 2;
    ps.WriteU16(c.S1 + 86, (ushort)(c.V1));
    c.V0 = c.V0 ^ 1;
    ps.WriteU16(c.S1 + 20, (ushort)(c.V0));
    c.RA = 0x801d899c;
    SetStep_no4(c, m);
    goto l801d8c50_L1;

l801d89a4_L0:
    c.V0 = ps.ReadU32(c.S1 + 52);
    c.V0 = c.V0 & 15;
    if (c.V0 != 0u) goto l801d89f0_L1;
    c.V0 = 0x80040000;
    c.V0 = ps.ReadU32(c.V0 - 13928);
    c.V0 = c.V0 & 2;
    if (c.V0 == 0u) goto l801d89d8_L1;
    c.V0 = 0x80180000;
    c.V0 = ps.ReadU16(c.V0 + 3106);
    ps.WriteU16(c.S1 + 22, (ushort)(c.V0));
    goto l801d89f0_L1;

l801d89d8_L1:
    c.V0 = 0x80180000;
    c.V0 = ps.ReadU16(c.V0 + 3106);
    c.V0 = c.V0 + 2;
    ps.WriteU16(c.S1 + 22, (ushort)(c.V0));
l801d89f0_L1:
    c.V1 = ps.ReadU16(c.S1 + 46);
    c.V0 = 1;
    if (c.V1 == c.V0) goto l801d8a54_L1;
    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
    if (c.V0 == 0u) goto l801d8a10_L1;
    if (c.V1 != 0u) goto l801d8c50_L1;
    goto l801d8a2c_L1;

l801d8a10_L1:
    c.V0 = 2;
    if (c.V1 != c.V0) goto l801d8c50_L1;
    goto l801d8b80_L1;

l801d8a2c_L1:
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 9992;
    c.A1 = c.S1;
    c.RA = 0x801d8a40;
    AnimateEntity_no4(c, m);
    if (c.V0 != 0u) goto l801d8c50_L1;
    c.A0 = 1;
    c.RA = 0x801d8a50;
    SetSubStep_no4(c, m);
    goto l801d8c50_L1;

l801d8a54_L1:
    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
    // After sound 0x62c, the first spawn uses kind 64, or 67 when byte 133 is nonzero. It stores
    // S1 in the child's word at 156, copies offset 20, shifts offset 2 by 14 and raises offset 6
    // by 1.
    c.A0 = 0x62c;
    c.RA = 0x801d8a60;
    PlaySfxPositional_no4(c, m);
    c.A0 = 0x80080000;
    c.A0 = c.A0 - 22184;
    c.A1 = c.A0 + 6016;
    c.RA = 0x801d8a70;
    Dispatcher.Call(c, m, 0x801ce278);
    c.S0 = c.V0;
    if (c.S0 == 0u) goto l801d8af8_L1;
    c.V0 = ps.ReadU8(c.S1 + 133);
    c.A0 = 64;
    if (c.V0 == 0u) goto l801d8a8c_L1;
    c.A0 = 67;
l801d8a8c_L1:
    c.A1 = c.S1;
    c.A2 = c.S0;
    c.RA = 0x801d8a9c;
    CreateEntityFromEntity_no4(c, m);
    ps.WriteU32(c.S0 + 156, c.S1);
    c.V0 = ps.ReadU16(c.S1 + 20);
    ps.WriteU16(c.S0 + 20, (ushort)(c.V0));
    c.V0 = ps.ReadU16(c.S1 + 36);
    c.V0 = c.V0 + 1;
    ps.WriteU16(c.S0 + 36, (ushort)(c.V0));
    c.V0 = ps.ReadU16(c.S1 + 20);
    if (c.V0 == 0u) goto l801d8ad8_L1;
    c.V0 = ps.ReadU16(c.S0 + 2);
    c.V0 = c.V0 + 14;
    goto l801d8ae0_L1;

l801d8ad8_L1:
    c.V0 = ps.ReadU16(c.S0 + 2);
    c.V0 = c.V0 - 14;
l801d8ae0_L1:
    ps.WriteU16(c.S0 + 2, (ushort)(c.V0));
    c.V0 = ps.ReadU16(c.S0 + 6);
    c.V0 = c.V0 + 1;
    ps.WriteU16(c.S0 + 6, (ushort)(c.V0));
l801d8af8_L1:
    c.A0 = 0x80080000;
    c.A0 = c.A0 - 22184;
    c.A1 = c.A0 + 6016;
    c.RA = 0x801d8b08;
    Dispatcher.Call(c, m, 0x801ce278);
    c.S0 = c.V0;
    c.A0 = 65;
    if (c.S0 == 0u) goto l801d8b70_L1;
    c.A1 = c.S1;
    c.A2 = c.S0;
    c.RA = 0x801d8b20;
    CreateEntityFromEntity_no4(c, m);
    c.V0 = ps.ReadU16(c.S1 + 36);
    c.V0 = c.V0 + 1;
    ps.WriteU16(c.S0 + 36, (ushort)(c.V0));
    c.V0 = ps.ReadU16(c.S1 + 20);
    if (c.V0 == 0u) goto l801d8b48_L1;
    c.V0 = ps.ReadU16(c.S0 + 2);
    c.V0 = c.V0 + 18;
    goto l801d8b50_L1;

l801d8b48_L1:
    c.V0 = ps.ReadU16(c.S0 + 2);
    c.V0 = c.V0 - 18;
l801d8b50_L1:
    ps.WriteU16(c.S0 + 2, (ushort)(c.V0));
    c.V0 = ps.ReadU16(c.S0 + 6);
    c.V1 = 1;
    ps.WriteU16(c.S0 + 48, (ushort)(c.V1));
    c.V0 = c.V0 - 4;
    ps.WriteU16(c.S0 + 6, (ushort)(c.V0));
l801d8b70_L1:
    c.V0 = ps.ReadU16(c.S1 + 46);
    c.V0 = c.V0 + 1;
    ps.WriteU16(c.S1 + 46, (ushort)(c.V0));
l801d8b80_L1:
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 10060;
    c.A1 = c.S1;
    c.RA = 0x801d8b90;
    AnimateEntity_no4(c, m);
    if (c.V0 != 0u) goto l801d8c50_L1;
    c.A0 = 2;
    c.RA = 0x801d8ba0;
    SetStep_no4(c, m);
    goto l801d8c50_L1;

l801d8ba8_L0:
    c.V0 = 1;
    ps.WriteU8(c.S1 + 134, (byte)(c.V0));
    c.S2 = 0;
    c.S3 = 0x80080000;
    c.S3 = c.S3 - 10152;
    c.S4 = 0xFFFC;
    c.A0 = c.S3;
l801d8bc0_L1:
    Interrupts.Poll(c, m);
    c.A1 = c.S3 + 6016;
    c.RA = 0x801d8bcc;
    Dispatcher.Call(c, m, 0x801ce278);
    c.S0 = c.V0;
    c.A0 = 66;
    if (c.S0 == 0u) goto l801d8c04_L1;
    c.A1 = c.S1;
    c.A2 = c.S0;
    c.RA = 0x801d8be4;
    CreateEntityFromEntity_no4(c, m);
    ps.WriteU16(c.S0 + 48, (ushort)(c.S2));
    c.V0 = ps.ReadU16(c.S1 + 20);
    ps.WriteU16(c.S0 + 20, (ushort)(c.V0));
    c.V0 = ps.ReadU16(c.S1 + 36);
    c.V1 = c.S2 + c.S4;
    c.V0 = c.V0 - c.V1;
    ps.WriteU16(c.S0 + 36, (ushort)(c.V0));
l801d8c04_L1:
    c.S2 = c.S2 + 1;
    c.V0 = ((int)c.S2 < 3) ? 1u : 0u;
    c.A0 = c.S3;
    if (c.V0 != 0u) goto l801d8bc0_L1;
    // A0 still holds S3 from the last loop pass, so this final kind-2 spawn, marked with 48 = 2,
    // uses the same pair of addresses.
    c.A1 = c.A0 + 6016;
    c.RA = 0x801d8c1c;
    Dispatcher.Call(c, m, 0x801ce278);
    c.S0 = c.V0;
    c.A0 = 2;
    if (c.S0 == 0u) goto l801d8c38_L1;
    c.A1 = c.S1;
    c.A2 = c.S0;
    c.RA = 0x801d8c34;
    CreateEntityFromEntity_no4(c, m);
    c.V0 = 2;
    ps.WriteU16(c.S0 + 48, (ushort)(c.V0));
l801d8c38_L1:
    c.A0 = 0x655;
    c.RA = 0x801d8c44;
    PlaySfxPositional_no4(c, m);
    // After sound 0x655 the entity in S1 is destroyed, and the shared tail is skipped.
    c.A0 = c.S1;
    c.RA = 0x801d8c4c;
    DestroyEntity_no4(c, m);
    goto l801d8d24_L1;

l801d8c50_L1:
    c.V0 = ps.ReadU8(c.S1 + 134);
    if (c.V0 != 0u) goto l801d8cb8_L1;
    c.V0 = ps.ReadU32(c.S1 - 136);
    c.V0 = c.V0 & 256;
    if (c.V0 != 0u) goto l801d8c7c_L1;
    c.V0 = 62;
    c.V1 = ps.ReadU16(c.S1 - 150);
    if (c.V1 == c.V0) goto l801d8cb8_L1;
l801d8c7c_L1:
    c.V0 = ps.ReadU16(c.S1 + 6);
    c.V1 = (uint)(short)ps.ReadU16(c.S1 - 370);
    c.V0 = c.V0 + 1;
    ps.WriteU16(c.S1 + 6, (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
    if (c.V0 != 0u) goto l801d8cb8_L1;
    c.V0 = 1;
    ps.WriteU8(c.S1 + 134, (byte)(c.V0));
l801d8cb8_L1:
    c.V0 = (uint)(short)ps.ReadU16(c.S1 + 86);
    c.At = 0x80180000;
    c.At = c.At + c.V0;
    c.V0 = ps.ReadU8(c.At + 10180);
    c.V1 = 0x80180000;
    c.V1 = c.V1 + 10164;
    c.V0 = c.V0 << 2;
    c.V1 = c.V0 + c.V1;
    c.V0 = ps.ReadU8(c.V1);
    c.V1 = c.V1 + 1;
    c.V0 = c.V0 << 24;
    c.V0 = (uint)((int)c.V0 >> 24);
    ps.WriteU16(c.S1 + 16, (ushort)(c.V0));
    c.V0 = ps.ReadU8(c.V1);
    c.V1 = c.V1 + 1;
    c.V0 = c.V0 << 24;
    c.V0 = (uint)((int)c.V0 >> 24);
    ps.WriteU16(c.S1 + 18, (ushort)(c.V0));
    c.V0 = ps.ReadU8(c.V1);
    c.A0 = c.S1;
    ps.WriteU8(c.A0 + 70, (byte)(c.V0));
    c.A1 = ps.ReadU8(c.A0 + 70);
    c.V0 = ps.ReadU8(c.V1 + 1);
    // 0x801ceabc receives S1, byte 70 minus 4, byte 71 and the constant 4.
    c.A3 = 4;
    ps.WriteU8(c.A0 + 71, (byte)(c.V0));
    c.A2 = ps.ReadU8(c.A0 + 71);
    c.A1 = c.A1 - 4;
    c.RA = 0x801d8d20;
    Dispatcher.Call(c, m, 0x801ceabc);
l801d8d24_L1:
    c.RA = ps.ReadU32(c.SP + 44);
    c.S4 = ps.ReadU32(c.SP + 40);
    c.S3 = ps.ReadU32(c.SP + 36);
    c.S2 = ps.ReadU32(c.SP + 32);
    c.S1 = ps.ReadU32(c.SP + 28);
    c.S0 = ps.ReadU32(c.SP + 24);
    c.SP = c.SP + 0x30;
    return;
}
}
