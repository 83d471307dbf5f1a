/*
 * Four per-entity update routines. Each takes an entity address in A0, keeps it in a callee-saved
 * register, and branches on the halfword step at +44; the first routine also branches on a substep
 * at +46. Step 0 calls BO2_InitializeEntity with a table address and fills in starting fields. In
 * three of the four routines, control then falls straight into the step-1 update in the same call.
 * The update paths call func_801AAE3C and then adjust the words at +8 and +12 and other fields.
 * Each routine saves RA and the registers it uses in a stack frame and restores them at its single
 * exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

public static partial class SoTN_bo2 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A3818(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;
    // The 24-byte frame holds S0 at +16 and RA at +20, and both are restored at L6 before the
    // return.
    c.SP -= 24u;
    mem.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    mem.WriteU32(c.SP + 20u, c.RA);
    // The step at +44 chooses the path. Step 0 initializes and falls through into the step-1 code,
    // step 1 goes straight there, step 2 jumps to L0, step 3 jumps to L4, and any larger value
    // returns without doing anything.
    c.A0 = mem.ReadU16(c.S0 + 44u);
    c.A1 = 1u;
    if (c.A0 == c.A1) {
        c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
    } else {
        c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
        if (c.V0 != 0u) {
            if (c.A0 != 0u) {
                goto L6;
            }
        } else {
            c.V0 = 2u;
            if (c.A0 == c.V0) {
                c.V0 = 3u;
                goto L0;
            }
            c.V0 = 3u;
            if (c.A0 != c.V0) {
                goto L6;
            }
            goto L4;
        }
        // This runs only for step 0. Control then continues into the check below, so a freshly
        // initialized entity gets its step-1 setup in the same call.
        c.A0 = 2149056512u;
        c.A0 += 1340u;
        c.RA = 2149202044u;
        BO2_InitializeEntity(c, m);
        mem.WriteU16(c.S0 + 86u, (ushort)0);
    }
    // The halfword 150 bytes before this entity must equal 23. If it does not, the entity is
    // passed to the routine at 2149231240 and the function returns.
    c.V1 = mem.ReadU16(c.S0 - 150u);
    c.V0 = 23u;
    if (c.V1 == c.V0) {
        c.V0 = 1u;
    } else {
        c.V0 = 1u;
        c.A0 = c.S0;
        c.RA = 2149202072u;
        Dispatcher.Call(c, m, 2149231240u);
        goto L6;
    }
    // The two words at -188 and -184 are copied to +0 and +4, and the halfword at -168 is copied
    // to +20. The signed halfword at -102 then indexes a byte table, and that byte times 4 selects
    // a 4-byte record at the constant base plus 2404. For example, a table byte of 5 picks the
    // record at base plus 2424.
    c.A2 = (uint)(short)mem.ReadU16(c.S0 - 102u);
    c.V1 = mem.ReadU16(c.S0 - 168u);
    c.A0 = mem.ReadU32(c.S0 - 188u);
    c.A1 = mem.ReadU32(c.S0 - 184u);
    mem.WriteU16(c.S0 + 60u, (ushort)c.V0);
    mem.WriteU16(c.S0 + 20u, (ushort)c.V1);
    mem.WriteU32(c.S0 + 0u, c.A0);
    mem.WriteU32(c.S0 + 4u, c.A1);
    c.At = 2149056512u;
    c.At += c.A2;
    c.V0 = mem.ReadU8(c.At + 2560u);
    c.V1 = 2149056512u;
    c.V1 += 2404u;
    c.V0 <<= 2;
    c.V1 = c.V0 + c.V1;
    c.V0 = mem.ReadU8(c.V1 + 0u);
    c.V1 += 1u;
    // Shifting left 24 and then arithmetic right 24 sign-extends the byte, so 0xF8 is stored as
    // -8.
    c.V0 <<= 24;
    c.V0 = (uint)((int)c.V0 >> 24);
    mem.WriteU16(c.S0 + 16u, (ushort)c.V0);
    c.V0 = mem.ReadU8(c.V1 + 0u);
    c.V1 += 1u;
    c.V0 <<= 24;
    c.V0 = (uint)((int)c.V0 >> 24);
    mem.WriteU16(c.S0 + 18u, (ushort)c.V0);
    c.V0 = mem.ReadU8(c.V1 + 0u);
    mem.WriteU8(c.S0 + 70u, (byte)c.V0);
    c.V0 = mem.ReadU8(c.V1 + 1u);
    // A nonzero byte at +144 sends A0=2 to func_801AB6C8. A zero byte returns right after the
    // copies.
    c.V1 = mem.ReadU8(c.S0 + 144u);
    if (c.V1 == 0u) {
        mem.WriteU8(c.S0 + 71u, (byte)c.V0);
        goto L6;
    }
    mem.WriteU8(c.S0 + 71u, (byte)c.V0);
    c.A0 = 2u;
    goto L5;
L0:
    c.V1 = mem.ReadU16(c.S0 + 46u);
    if (c.V1 == c.A1) {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    } else {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0u) {
            if (c.V1 == 0u) {
                c.V0 = 66u;
                goto L1;
            }
            c.V0 = 66u;
            goto L6;
        }
        if (c.V1 != c.A0) {
            goto L6;
        }
        goto L3;
L1:
        c.V1 = mem.ReadU16(c.S0 - 168u);
        mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
        c.V0 = 4u;
        mem.WriteU8(c.S0 + 25u, (byte)c.V0);
        mem.WriteU16(c.S0 + 20u, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S0 + 20u);
        // The word at +12 becomes -524288. The word at +8 becomes 16384 when +20 is nonzero and
        // -16384 when it is zero.
        c.V0 = 4294443008u;
        mem.WriteU16(c.S0 + 60u, (ushort)0);
        if (c.V1 == 0u) {
            mem.WriteU32(c.S0 + 12u, c.V0);
        } else {
            mem.WriteU32(c.S0 + 12u, c.V0);
            c.V0 = 16384u;
            goto L2;
        }
        c.V0 = 4294950912u;
L2:
        mem.WriteU32(c.S0 + 8u, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 46u);
        // This advances the substep from 0 to 1.
        c.V0 += 1u;
        mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
    }
    c.RA = 2149202356u;
    func_801AAE3C(c, m);
    c.V0 = mem.ReadU16(c.S0 + 30u);
    c.V1 = 2147745792u;
    // Only the low 4 bits of this global word are kept, so sound 1573 plays only when they are
    // zero, once per 16 consecutive values of the word. The word at +12 gains 4096 on both
    // branches.
    c.V1 = mem.ReadU32(c.V1 + unchecked((uint)-13928));
    c.V0 += 256u;
    mem.WriteU16(c.S0 + 30u, (ushort)c.V0);
    c.V0 = mem.ReadU32(c.S0 + 12u);
    c.V1 &= 15u;
    c.V0 += 4096u;
    if (c.V1 != 0u) {
        mem.WriteU32(c.S0 + 12u, c.V0);
    } else {
        mem.WriteU32(c.S0 + 12u, c.V0);
        c.A0 = 1573u;
        c.RA = 2149202404u;
        BO2_PlaySfxPositional(c, m);
    }
    // The halfword at +6 overlaps the word at +4. Once it drops below -64 as a signed value, the
    // substep advances to 2.
    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 6u);
    c.V0 = (uint)((int)c.V0 < -64 ? 1 : 0);
    if (c.V0 == 0u) {
        goto L6;
    }
    c.V0 = mem.ReadU16(c.S0 + 46u);
    c.V0 += 1u;
    mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
    goto L6;
L3:
    c.V0 = mem.ReadU8(c.S0 + 144u);
    if (c.V0 != 0u) {
        c.A0 = 3u;
        goto L6;
    }
    c.A0 = 3u;
    goto L5;
L4:
    c.V0 = mem.ReadU16(c.S0 + 46u);
    if (c.V0 != 0u) {
        if (c.V0 != c.A1) {
            goto L6;
        }
    } else {
        c.V0 = 262144u;
        mem.WriteU32(c.S0 + 12u, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 46u);
        c.V1 = mem.ReadU16(c.S0 - 186u);
        mem.WriteU32(c.S0 + 8u, 0u);
        c.V0 += 1u;
        mem.WriteU16(c.S0 + 2u, (ushort)c.V1);
        mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
    }
    c.RA = 2149202540u;
    func_801AAE3C(c, m);
    c.V0 = mem.ReadU16(c.S0 + 30u);
    // This is the signed difference between the halfwords at -182 and +6. For example, 100 and 80
    // give 20, which is below 32. In that case the byte 44 bytes before the entity is set to 1,
    // +86 and +25 are cleared, and func_801AB6C8 gets A0=1.
    c.V1 = (uint)(short)mem.ReadU16(c.S0 - 182u);
    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 6u);
    c.V0 += 256u;
    c.V1 -= c.A0;
    mem.WriteU16(c.S0 + 30u, (ushort)c.V0);
    c.V0 = mem.ReadU32(c.S0 + 12u);
    c.V1 = (uint)((int)c.V1 < 32 ? 1 : 0);
    c.V0 += 16384u;
    if (c.V1 == 0u) {
        mem.WriteU32(c.S0 + 12u, c.V0);
        goto L6;
    }
    mem.WriteU32(c.S0 + 12u, c.V0);
    c.A0 = 1u;
    c.V0 = 1u;
    mem.WriteU8(c.S0 + unchecked((uint)-44), (byte)c.V0);
    mem.WriteU16(c.S0 + 86u, (ushort)0);
    mem.WriteU8(c.S0 + 25u, (byte)0);
L5:
    c.RA = 2149202612u;
    func_801AB6C8(c, m);
L6:
    c.RA = mem.ReadU32(c.SP + 20u);
    c.S0 = mem.ReadU32(c.SP + 16u);
    c.SP += 24u;
    return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_EntityMinotaurFireball(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;
    c.SP -= 32u;
    mem.WriteU32(c.SP + 24u, c.S2);
    c.S2 = c.A0;
    mem.WriteU32(c.SP + 28u, c.RA);
    mem.WriteU32(c.SP + 20u, c.S1);
    mem.WriteU32(c.SP + 16u, c.S0);
    // Step 0 initializes and falls into the step-1 update, step 1 only updates, and any other step
    // returns.
    c.V1 = mem.ReadU16(c.S2 + 44u);
    if (c.V1 == 0u) {
        c.V0 = 1u;
    } else {
        c.V0 = 1u;
        if (c.V1 != c.V0) {
            goto L1;
        }
        goto L0;
    }
    c.A0 = 2149056512u;
    c.A0 += 1352u;
    c.RA = 2149202704u;
    BO2_InitializeEntity(c, m);
    // The value at +48 selects an 8-byte record at the constant base plus 2652. The first word
    // stays in S0 as a magnitude and the second stays in S1 as the angle for rcos and rsin; both
    // sit in callee-saved registers, so they survive those calls.
    c.V0 = mem.ReadU16(c.S2 + 48u);
    c.V0 <<= 3;
    c.At = 2149056512u;
    c.At += c.V0;
    c.S1 = mem.ReadU32(c.At + 2656u);
    c.At = 2149056512u;
    c.At += c.V0;
    c.S0 = mem.ReadU32(c.At + 2652u);
    c.A0 = c.S1;
    c.RA = 2149202748u;
    SoTN_main.rcos(c, m);
    // The magnitude is negated once, so +8 = -mag*cos>>12 and +12 = -mag*sin>>12. For example, mag
    // 8192 and cos 2048 give -4096. Only the low 32 bits of each product are shifted.
    c.S0 = 0u - c.S0;
    {
        var __result = ((long)(int)c.S0 * (long)(int)c.V0);
        c.LO = (uint)__result;
        c.HI = (uint)(__result >> 32);
    }
    c.A0 = c.S1;
    c.V0 = c.LO;
    c.V0 = (uint)((int)c.V0 >> 12);
    mem.WriteU32(c.S2 + 8u, c.V0);
    c.RA = 2149202776u;
    SoTN_main.rsin(c, m);
    {
        var __result = ((long)(int)c.S0 * (long)(int)c.V0);
        c.LO = (uint)__result;
        c.HI = (uint)(__result >> 32);
    }
    c.V1 = mem.ReadU16(c.S2 + 20u);
    c.V0 = c.LO;
    c.V0 = (uint)((int)c.V0 >> 12);
    // A nonzero +20 flips the sign of +8 only.
    if (c.V1 == 0u) {
        mem.WriteU32(c.S2 + 12u, c.V0);
    } else {
        mem.WriteU32(c.S2 + 12u, c.V0);
        c.V0 = mem.ReadU32(c.S2 + 8u);
        c.V0 = 0u - c.V0;
        mem.WriteU32(c.S2 + 8u, c.V0);
    }
L0:
    c.RA = 2149202824u;
    func_801AAE3C(c, m);
    c.V0 = mem.ReadU32(c.S2 + 12u);
    // Every update adds 8192 to +12 after func_801AAE3C, including the update made in the
    // initializing call.
    c.V0 += 8192u;
    mem.WriteU32(c.S2 + 12u, c.V0);
L1:
    c.RA = mem.ReadU32(c.SP + 28u);
    c.S2 = mem.ReadU32(c.SP + 24u);
    c.S1 = mem.ReadU32(c.SP + 20u);
    c.S0 = mem.ReadU32(c.SP + 16u);
    c.SP += 32u;
    return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A3BB4(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;
    c.SP -= 32u;
    mem.WriteU32(c.SP + 20u, c.S1);
    c.S1 = c.A0;
    mem.WriteU32(c.SP + 24u, c.RA);
    mem.WriteU32(c.SP + 16u, c.S0);
    // Step 0 initializes and returns without updating, step 1 updates, and any other step returns.
    c.V1 = mem.ReadU16(c.S1 + 44u);
    if (c.V1 == 0u) {
        c.V0 = 1u;
    } else {
        c.V0 = 1u;
        if (c.V1 != c.V0) {
            goto L1;
        }
        goto L0;
    }
    c.A0 = 2149056512u;
    c.A0 += 1364u;
    c.RA = 2149202936u;
    BO2_InitializeEntity(c, m);
    // When +20 is nonzero, the halfword at +30 is negated before +20 is cleared, so the flag is
    // used up here.
    c.V1 = mem.ReadU16(c.S1 + 20u);
    c.V0 = 33131u;
    if (c.V1 == 0u) {
        mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
    } else {
        mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 30u);
        c.V0 = 0u - c.V0;
        mem.WriteU16(c.S1 + 30u, (ushort)c.V0);
    }
    mem.WriteU16(c.S1 + 20u, (ushort)0);
    c.RA = 2149202976u;
    Random_bo2(c, m);
    // The angle is +30 plus 128 minus the Random_bo2 result, truncated to 16 bits and
    // sign-extended in S0 so it survives rsin. Then +8 = rsin<<5 and +12 = -(rcos<<5).
    c.V1 = mem.ReadU16(c.S1 + 30u);
    c.V1 += 128u;
    c.V1 -= c.V0;
    c.S0 = c.V1 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    mem.WriteU16(c.S1 + 30u, (ushort)c.V1);
    c.RA = 2149203012u;
    SoTN_main.rsin(c, m);
    c.A0 = c.S0;
    c.V0 <<= 5;
    mem.WriteU32(c.S1 + 8u, c.V0);
    c.RA = 2149203028u;
    SoTN_main.rcos(c, m);
    c.V0 <<= 5;
    c.V0 = 0u - c.V0;
    mem.WriteU32(c.S1 + 12u, c.V0);
    c.V0 = 48u;
    mem.WriteU8(c.S1 + 24u, (byte)c.V0);
    c.V0 = 15u;
    mem.WriteU8(c.S1 + 25u, (byte)c.V0);
    c.V0 = 64u;
    mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
    c.V0 = 128u;
    mem.WriteU16(c.S1 + 28u, (ushort)c.V0);
    c.V0 = 128u;
    mem.WriteU8(c.S1 + 108u, (byte)c.V0);
    goto L1;
L0:
    c.RA = 2149203092u;
    func_801AAE3C(c, m);
    c.A0 = 2149056512u;
    c.A0 += 2100u;
    c.A1 = c.S1;
    // Each update grows +26 by 16 and +28 by 14. It also lowers the byte at +108 by one, because
    // adding 255 wraps modulo 256, so 128 becomes 127.
    c.V0 = mem.ReadU16(c.S1 + 26u);
    c.V1 = mem.ReadU8(c.S1 + 108u);
    c.V0 += 16u;
    mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
    c.V0 = mem.ReadU16(c.S1 + 28u);
    c.V1 += 255u;
    mem.WriteU8(c.S1 + 108u, (byte)c.V1);
    c.V0 += 14u;
    mem.WriteU16(c.S1 + 28u, (ushort)c.V0);
    c.RA = 2149203144u;
    // The routine at 2149231544 is called with base plus 2100 and the entity. If it returns zero,
    // the entity is passed to the routine at 2149231240.
    Dispatcher.Call(c, m, 2149231544u);
    if (c.V0 == 0u) {
        c.A0 = c.S1;
        c.RA = 2149203160u;
        Dispatcher.Call(c, m, 2149231240u);
    }
L1:
    c.RA = mem.ReadU32(c.SP + 24u);
    c.S1 = mem.ReadU32(c.SP + 20u);
    c.S0 = mem.ReadU32(c.SP + 16u);
    c.SP += 32u;
    return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A3CF0(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;
    c.SP -= 24u;
    mem.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    mem.WriteU32(c.SP + 20u, c.RA);
    // Step 0 initializes and falls into the update, step 1 only updates, and any other step
    // returns.
    c.V1 = mem.ReadU16(c.S0 + 44u);
    if (c.V1 == 0u) {
        c.V0 = 1u;
    } else {
        c.V0 = 1u;
        if (c.V1 != c.V0) {
            goto L1;
        }
        goto L0;
    }
    c.A0 = 2149056512u;
    c.A0 += 1232u;
    c.RA = 2149203248u;
    BO2_InitializeEntity(c, m);
    c.V1 = mem.ReadU16(c.S0 + 48u);
    c.V0 = 4294934532u;
    mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
    c.V0 = 92u;
    mem.WriteU16(c.S0 + 90u, (ushort)c.V0);
    c.V0 = 542u;
    mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
    c.V0 = 48u;
    mem.WriteU8(c.S0 + 24u, (byte)c.V0);
    c.V0 = 11u;
    mem.WriteU8(c.S0 + 25u, (byte)c.V0);
    c.V0 = 384u;
    mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
    c.V0 = 160u;
    mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
    // The word at +12 starts at -196608.
    c.V0 = 4294770688u;
    mem.WriteU32(c.S0 + 12u, c.V0);
    // The byte at +108 starts at (-128 - 2*param) mod 256, where param is the halfword at +48.
    // Param 0 gives 128 and param 10 gives 108, and the start is always even.
    c.V0 = 4294967168u;
    c.V1 <<= 1;
    c.V0 -= c.V1;
    mem.WriteU8(c.S0 + 108u, (byte)c.V0);
    c.RA = 2149203336u;
    // The low bit of the Random_bo2 result is stored in +20.
    Random_bo2(c, m);
    c.V0 &= 1u;
    mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
L0:
    c.RA = 2149203352u;
    func_801AAE3C(c, m);
    c.V0 = mem.ReadU32(c.S0 + 12u);
    c.V1 = mem.ReadU16(c.S0 + 26u);
    c.V0 -= 4096u;
    mem.WriteU32(c.S0 + 12u, c.V0);
    // Adding 254 lowers +108 by 2 modulo 256. Because the start is even, it reaches exactly 0;
    // from 128 that takes 64 updates, counting the one made during initialization.
    c.V0 = mem.ReadU8(c.S0 + 108u);
    c.V1 += 8u;
    mem.WriteU16(c.S0 + 26u, (ushort)c.V1);
    c.V0 += 254u;
    mem.WriteU8(c.S0 + 108u, (byte)c.V0);
    c.V0 = mem.ReadU16(c.S0 + 28u);
    c.V1 = mem.ReadU8(c.S0 + 108u);
    c.V0 -= 4u;
    // When +108 reaches 0, the entity goes straight to the routine at 2149231240. Otherwise it
    // goes there only when the routine at 2149231544, called with base plus 2148 and the entity,
    // returns 0.
    if (c.V1 == 0u) {
        mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
    } else {
        mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
        c.A0 = 2149056512u;
        c.A0 += 2148u;
        c.A1 = c.S0;
        c.RA = 2149203424u;
        Dispatcher.Call(c, m, 2149231544u);
        if (c.V0 != 0u) {
            goto L1;
        }
    }
    c.A0 = c.S0;
    c.RA = 2149203440u;
    Dispatcher.Call(c, m, 2149231240u);
L1:
    c.RA = mem.ReadU32(c.SP + 20u);
    c.S0 = mem.ReadU32(c.SP + 16u);
    c.SP += 24u;
    return;
    }

}
