/*
 * Updates game entities one call at a time; each routine takes an entity's base address in A0,
 * works on a MIPS-style register context and a stack in memory, and saves and restores its
 * callee-saved registers around the body. Three routines are state machines keyed by the step
 * number at +44. They move the entity from the sine and cosine of a heading, change the 32-bit
 * value at +12 over time, and spawn or destroy entities. They share the flag word at 0x801A1F1C
 * and the signed offsets at 0x80073092 and 0x8007308E. func_80194464 turns a target angle into a
 * per-call increment at +166, RBO1_polarPlacePartsWithAngvel adds that increment to +156 for each
 * listed record, and func_80194304 then places the record at a polar offset from the entity
 * referenced at +160.
 */
#pragma warning disable 164, 219
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo1
{
    // func_80193C2C @ 0x80193C2C
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80193C2C(CpuContext c, IMemory m)
    {
        var memory = (PSMemory) m;
        // Reserves 32 bytes of stack and saves S0-S2 and RA, which the epilogue restores from the
        // same slots; from here on S1 holds the entity base.
        c.SP = unchecked(c.SP - 32u);
        memory.WriteU32((c.SP + 20u), c.S1);
        c.S1 = c.A0;
        memory.WriteU32((c.SP + 28u), c.RA);
        memory.WriteU32((c.SP + 24u), c.S2);
        memory.WriteU32((c.SP + 16u), c.S0);
        // The step at +44 selects the phase: 0 initialises and falls into 1, 1 aims and falls into
        // 2, 2 steers, and 3 rises. Any value above 3 fails every test and reaches the epilogue
        // with no effect.
        c.V1 = memory.ReadU16((c.S1 + 44u));
        c.V0 = 1u;
        if (c.V1 == c.V0) { goto L_80193CC8; }
        c.V0 = (int) c.V1 < (int) 2u ? 1u : 0u;
        if (c.V0 != 0u) { goto L_80193C84; }
        c.V0 = 2u;
        // Step 2 jumps straight to the steering code, so the re-aim in step 1 only runs when the
        // countdown has sent the step back to 1.
        if (c.V1 == c.V0) { c.V0 = 3u; goto L_80193D88; }
        c.V0 = 3u;
        if (c.V1 == c.V0) { goto L_80193E70; }
    L_80193C84:
        if (c.V1 != 0u) { goto L_80193E94; }
        // Initialisation uses the table at 0x801804C4.
        c.A0 = 0x80180000u;
        c.A0 = unchecked(c.A0 + 0x4C4u);
        c.RA = 0x80193C98u;
        RBO1_InitializeEntity(c, m);
        c.RA = 0x80193CA0u;
        // Four results from the routine at 0x80195144 seed the entity: the first, shifted left by
        // 4, becomes the starting heading at +130 (a result of 5 gives 80). The lowest bits of the
        // next two go to +80 and +82, and the fourth result is discarded.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x80195144u);
        c.V0 = unchecked(c.V0 << 4);
        memory.WriteU16((c.S1 + 130u), (ushort) ((uint) c.V0));
        c.RA = 0x80193CACu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x80195144u);
        c.V0 = unchecked(c.V0 & 1u);
        memory.WriteU16((c.S1 + 80u), (ushort) ((uint) c.V0));
        c.RA = 0x80193CB8u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x80195144u);
        c.V0 = unchecked(c.V0 & 1u);
        memory.WriteU16((c.S1 + 82u), (ushort) ((uint) c.V0));
        c.RA = 0x80193CC4u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x80195144u);
        c.V0 = 0x92u;
        memory.WriteU16((c.S1 + 36u), (ushort) ((uint) c.V0));
    L_80193CC8:
        c.A0 = memory.ReadU32((c.S1 + 160u));
        c.V0 = memory.ReadU32((c.A0 + 52u));
        c.V0 = c.V0 & 0x100u;
        if (c.V0 == 0u) { goto L_80193D3C; }
        c.V0 = memory.ReadU32((c.A0 + 160u));
        c.A0 = c.V0;
        memory.WriteU32((c.S1 + 160u), c.V0);
    L_80193D3C:
        c.V1 = (uint) (short) memory.ReadU16((c.A0 + 2u));
        c.V0 = (uint) (short) memory.ReadU16((c.A0 + 6u));
        c.A0 = (uint) (short) memory.ReadU16((c.S1 + 6u));
        c.A1 = (uint) (short) memory.ReadU16((c.S1 + 2u));
        c.A0 = unchecked(c.V0 - c.A0);
        c.A1 = unchecked(c.V1 - c.A1);
        c.RA = 0x80193D14u;
        SoTN_main.ratan2(c, m);
        memory.WriteU16((c.S1 + 30u), (ushort) ((uint) c.V0));
        c.RA = 0x80193D1Cu;
        // The low five bits plus 16 give a countdown of 16 to 47 calls at +128. The step is then
        // incremented, and this same call continues into the steering code.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x80195144u);
        c.V0 = unchecked(c.V0 & 0x1fu);
        c.V1 = memory.ReadU16((c.S1 + 44u));
        c.V0 = unchecked(c.V0 + 0x10u);
        memory.WriteU16((c.S1 + 128u), (ushort) ((uint) c.V0));
        c.V1 = unchecked(c.V1 + 1u);
        memory.WriteU16((c.S1 + 44u), (ushort) ((uint) c.V1));
    L_80193D88:
        c.A0 = 0x80180000u;
        c.A0 = unchecked(c.A0 + 0x870u);
        c.A1 = c.S1;
        c.RA = 0x80193D44u;
        // Animation uses the table at 0x80180870.
        RBO1_AnimateEntity(c, m);
        c.RA = 0x80193D4Cu;
        func_80198910(c, m);
        // GetNormalizedAngle gets the current heading +130 in A1, the target +30 in A2 and 0x18 in
        // A0; its result replaces +130 below.
        c.A1 = (uint) (short) memory.ReadU16((c.S1 + 130u));
        c.A2 = (uint) (short) memory.ReadU16((c.S1 + 30u));
        c.A0 = 0x18u;
        c.RA = 0x80193D5Cu;
        RBO1_GetNormalizedAngle(c, m);
        // The shift pair sign-extends the low 16 bits so rcos and rsin receive a signed angle,
        // while S2 keeps the unextended value to store back.
        c.S0 = unchecked(c.V0 << 16);
        c.S0 = (uint) (((int) c.S0) >> 16);
        c.A0 = c.S0;
        c.S2 = c.V0;
        c.RA = 0x80193D70u;
        SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        // The sequence v*2+v then <<3 multiplies the cosine by 24; a result of 4096 gives 98304
        // (0x18000), stored as the 32-bit value at +8. The sine below is scaled the same way into
        // +12.
        c.V1 = unchecked(c.V0 << 1);
        c.V1 = unchecked(c.V1 + c.V0);
        c.V1 = unchecked(c.V1 << 3);
        memory.WriteU32((c.S1 + 8u), (uint) ((uint) c.V1));
        c.RA = 0x80193D88u;
        SoTN_main.rsin(c, m);
        c.V1 = unchecked(c.V0 << 1);
        c.V1 = unchecked(c.V1 + c.V0);
        c.V0 = memory.ReadU16((c.S1 + 128u));
        c.V1 = unchecked(c.V1 << 3);
        memory.WriteU32((c.S1 + 12u), (uint) ((uint) c.V1));
        memory.WriteU16((c.S1 + 130u), (ushort) ((uint) c.S2));
        // Only the low 16 bits of the countdown are tested. When they reach zero the step drops
        // back to 1, so the next call picks a fresh target angle and countdown.
        c.V0 = unchecked(c.V0 - 1u);
        memory.WriteU16((c.S1 + 128u), (ushort) ((uint) c.V0));
        c.V0 = unchecked(c.V0 << 16);
        if (c.V0 != 0u) { goto L_80193E4C; }
        c.V0 = memory.ReadU16((c.S1 + 44u));
        c.V0 = unchecked(c.V0 - 1u);
        memory.WriteU16((c.S1 + 44u), (ushort) ((uint) c.V0));
    L_80193E4C:
        c.V0 = 0x801A0000u;
        c.V0 = memory.ReadU32((c.V0 + 0x1F1Cu));
        c.V0 = c.V0 & 2u;
        if (c.V0 == 0u) { c.V0 = 3u; goto L_80193E94; }
        c.V0 = 3u;
        memory.WriteU16((c.S1 + 44u), (ushort) ((uint) c.V0));
        goto L_80193E94;
    L_80193E70:
        c.RA = 0x80193DECu;
        func_80198910(c, m);
        // 0xFFFE0000|0x8000 gives 0xFFFE8000 (-98304), written to +12 on both paths. Once the
        // signed coordinate at +6 is negative, the entity is also destroyed.
        c.V0 = 0xFFFE0000u;
        c.V1 = (uint) (short) memory.ReadU16((c.S1 + 6u));
        c.V0 = unchecked(c.V0 | 0x8000u);
        if ((int) c.V1 >= 0) { goto L_80193ECC; }
        memory.WriteU32((c.S1 + 12u), (uint) ((uint) c.V0));
        c.A0 = c.S1;
        c.RA = 0x80193E08u;
        DestroyEntity_rbo1(c, m);
        goto L_80193E94;
    L_80193ECC:
        memory.WriteU32((c.S1 + 12u), (uint) ((uint) c.V0));
    L_80193E94:
        c.RA = memory.ReadU32((c.SP + 28u));
        c.S2 = memory.ReadU32((c.SP + 24u));
        c.S1 = memory.ReadU32((c.SP + 20u));
        c.S0 = memory.ReadU32((c.SP + 16u));
        c.SP = unchecked(c.SP + 32u);
    }

    // func_80193E24 @ 0x80193E24
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80193E24(CpuContext c, IMemory m)
    {
        var memory = (PSMemory) m;
        // When bit 2 of the word at 0x801A1F1C is set, flag 0x100 is added to this entity's +52
        // word. The flag is tested next whether it was set here or earlier.
        c.V0 = 0x801A0000u;
        c.V0 = memory.ReadU32((c.V0 + 0x1F1Cu));
        c.SP = unchecked(c.SP - 72u);
        memory.WriteU32((c.SP + 60u), c.S1);
        c.S1 = c.A0;
        memory.WriteU32((c.SP + 68u), c.RA);
        memory.WriteU32((c.SP + 64u), c.S2);
        c.V0 = c.V0 & 2u;
        memory.WriteU32((c.SP + 56u), c.S0);
        if (c.V0 == 0u) { goto L_80193E88; }
        c.V0 = memory.ReadU32((c.S1 + 52u));
        c.V0 = c.V0 | 0x100u;
        memory.WriteU32((c.S1 + 52u), c.V0);
    L_80193E88:
        c.A0 = memory.ReadU32((c.S1 + 52u));
        c.V0 = c.A0 & 0x100u;
        if (c.V0 == 0u) { c.V0 = 1u; goto L_80193EA0u; }
        // While flag 0x100 is set, each call resets the entity: +44 and +48 are cleared, byte +25
        // is cleared and +40 is set to 0x8019A7F0. No step code runs.
        c.V0 = 0x801A0000u;
        c.V0 = unchecked(c.V0 - 0x5810u);
        memory.WriteU16((c.S1 + 44u), (ushort) ((uint) 0u));
        memory.WriteU8((c.S1 + 25u), (byte) 0u);
        memory.WriteU32((c.S1 + 40u), (uint) ((uint) c.V0));
        memory.WriteU16((c.S1 + 48u), (ushort) ((uint) 0u));
        goto L_80193E9C;
    L_80193EA0u:
        c.V1 = memory.ReadU16((c.S1 + 44u));
        if (c.V1 == c.V0) { goto L_80193ED0u; }
        c.V0 = (int) c.V1 < (int) 2u ? 1u : 0u;
        if (c.V0 != 0u) { goto L_80193EB8u; }
        c.V0 = 2u;
        if (c.V1 == c.V0) { c.V0 = 3u; goto L_80193F60u; }
        c.V0 = 3u;
        if (c.V1 == c.V0) { goto L_80193F84u; }
    L_80193EB8u:
        if (c.V1 != 0u) { goto L_80193E9C; }
        // Initialises from 0x801804B8, then sets +86 to 10, byte +25 to 4 and +36 to 0x90, and
        // falls into step 1.
        c.A0 = 0x80180000u;
        c.A0 = unchecked(c.A0 + 0x4B8u);
        c.RA = 0x80193EE0u;
        RBO1_InitializeEntity(c, m);
        c.V0 = 0xAu;
        memory.WriteU16((c.S1 + 86u), (ushort) ((uint) c.V0));
        c.V0 = 4u;
        memory.WriteU8((c.S1 + 25u), (byte) ((uint) c.V0));
        c.V0 = 0x90u;
        memory.WriteU16((c.S1 + 36u), (ushort) ((uint) c.V0));
    L_80193ED0u:
        c.A0 = memory.ReadU32((c.S1 + 160u));
        c.V0 = memory.ReadU32((c.A0 + 52u));
        c.V0 = c.V0 & 0x100u;
        if (c.V0 == 0u) { goto L_80193EF4; }
        c.V0 = 2u;
        memory.WriteU16((c.S1 + 44u), (ushort) ((uint) c.V0));
    L_80193EF4:
        c.V0 = memory.ReadU16((c.S1 + 46u));
        if (c.V0 != 0u) { goto L_80193F28u; }
        // The roles are swapped compared with func_80193C2C: here +130 is the target and +30 the
        // current heading.
        c.V1 = (uint) (short) memory.ReadU16((c.A0 + 2u));
        c.V0 = (uint) (short) memory.ReadU16((c.A0 + 6u));
        c.A0 = (uint) (short) memory.ReadU16((c.S1 + 6u));
        c.A1 = (uint) (short) memory.ReadU16((c.S1 + 2u));
        c.A0 = unchecked(c.V0 - c.A0);
        c.A1 = unchecked(c.V1 - c.A1);
        c.RA = 0x80193F44u;
        SoTN_main.ratan2(c, m);
        memory.WriteU16((c.S1 + 130u), (ushort) ((uint) c.V0));
        c.RA = 0x80193F4Cu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x80195144u);
        c.V0 = unchecked(c.V0 & 0xFu);
        c.V1 = memory.ReadU16((c.S1 + 46u));
        c.V0 = unchecked(c.V0 + 0x4u);
        memory.WriteU16((c.S1 + 128u), (ushort) ((uint) c.V0));
        c.V1 = unchecked(c.V1 + 1u);
        memory.WriteU16((c.S1 + 46u), (ushort) ((uint) c.V1));
    L_80193F28u:
        c.A0 = 0x80180000u;
        c.A0 = unchecked(c.A0 + 0x878u);
        c.A1 = c.S1;
        c.RA = 0x80193F74u;
        RBO1_AnimateEntity(c, m);
        c.RA = 0x80193F7Cu;
        func_80198910(c, m);
        // GetNormalizedAngle gets the heading +30 in A1, the target +130 in A2 and 0x20 in A0; its
        // result replaces +30.
        c.A1 = (uint) (short) memory.ReadU16((c.S1 + 30u));
        c.A2 = (uint) (short) memory.ReadU16((c.S1 + 130u));
        c.A0 = 0x20u;
        c.RA = 0x80193F8Cu;
        RBO1_GetNormalizedAngle(c, m);
        c.S0 = unchecked(c.V0 << 16);
        c.S0 = (uint) (((int) c.S0) >> 16);
        c.A0 = c.S0;
        c.S2 = c.V0;
        c.RA = 0x80193FA0u;
        SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        // Speed here is the cosine and sine times 4, so 4096 gives 16384 (0x4000).
        c.V0 = unchecked(c.V0 << 2);
        memory.WriteU32((c.S1 + 8u), (uint) ((uint) c.V0));
        c.RA = 0x80193FB0u;
        SoTN_main.rsin(c, m);
        c.V1 = memory.ReadU16((c.S1 + 128u));
        c.V0 = unchecked(c.V0 << 2);
        memory.WriteU32((c.S1 + 12u), (uint) ((uint) c.V0));
        memory.WriteU16((c.S1 + 30u), (ushort) ((uint) c.S2));
        // When the low 16 bits of the countdown reach zero, +46 is cleared so the next call
        // re-aims. The step only changes to 2 when the low seven bits of the 0x80195144 result are
        // all zero.
        c.V1 = unchecked(c.V1 - 1u);
        memory.WriteU16((c.S1 + 128u), (ushort) ((uint) c.V1));
        c.V1 = unchecked(c.V1 << 16);
        if (c.V1 != 0u) { goto L_80193E9C; }
        memory.WriteU16((c.S1 + 46u), (ushort) ((uint) 0u));
        c.RA = 0x80193FDCu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x80195144u);
        c.V0 = c.V0 & 0x7fu;
        if (c.V0 != 0u) { c.V0 = 2u; goto L_80193E9C; }
        c.V0 = 2u;
        memory.WriteU16((c.S1 + 44u), (ushort) ((uint) c.V0));
        goto L_80193E9C;
    L_80193F60u:
        c.V0 = 0x40000000u;
        c.V0 = unchecked(c.A0 | c.V0);
        memory.WriteU32((c.S1 + 52u), (uint) ((uint) c.V0));
        c.RA = 0x80194000u;
        func_80198910(c, m);
        c.V0 = memory.ReadU32((c.S1 + 12u));
        c.A0 = 0x80070000u;
        c.A0 = unchecked(c.A0 + 0x3092u);
        c.V0 = unchecked(c.V0 + 0x800u);
        memory.WriteU32((c.S1 + 12u), (uint) ((uint) c.V0));
        // Step 2 continues while the signed +6 plus the signed value at 0x80073092, plus 1, stays
        // below 449. Once that sum reaches 449, +8 and +12 are zeroed and +6 is set to 447 minus
        // the offset; an offset of 32, for example, gives 415.
        c.V0 = (uint) (short) memory.ReadU16((c.S1 + 6u));
        c.V1 = (uint) (short) memory.ReadU16((c.A0 + 0u));
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = unchecked(c.V0 + 1u);
        c.V0 = (int) c.V0 < (int) 0x1C1u ? 1u : 0u;
        if (c.V0 != 0u) { c.V0 = 0x1BFu; goto L_80193E9C; }
        c.V0 = 0x1BFu;
        memory.WriteU8((c.S1 + 25u), (byte) 0u);
        memory.WriteU32((c.S1 + 8u), (uint) ((uint) 0u));
        memory.WriteU32((c.S1 + 12u), (uint) ((uint) 0u));
        c.V1 = memory.ReadU16((c.A0 + 0u));
        c.V0 = unchecked(c.V0 - c.V1);
        memory.WriteU16((c.S1 + 6u), (ushort) ((uint) c.V0));
        c.RA = 0x80194054u;
        // The low bit of the RBO1_GetSideToPlayer result goes to +20 and picks the direction used
        // in step 3, and the step advances to 3.
        RBO1_GetSideToPlayer(c, m);
        c.V1 = memory.ReadU16((c.S1 + 44u));
        c.V0 = c.V0 & 1u;
        memory.WriteU16((c.S1 + 20u), (ushort) ((uint) c.V0));
        c.V1 = unchecked(c.V1 + 1u);
        memory.WriteU16((c.S1 + 44u), (ushort) ((uint) c.V1));
        goto L_80193E9C;
    L_80193F84u:
        c.A0 = 0x80180000u;
        c.A0 = unchecked(c.A0 + 0x878u);
        c.A1 = c.S1;
        c.RA = 0x8019407Cu;
        RBO1_AnimateEntity(c, m);
        c.RA = 0x80194084u;
        func_80198910(c, m);
        // When +20 is zero, +8 is set to 0x4000; otherwise it is set to 0xFFFFC000 (-16384).
        c.V0 = memory.ReadU16((c.S1 + 20u));
        if (c.V0 != 0u) { goto L_80193FD0u; }
        c.V0 = 0x4000u;
        goto L_80193FD4u;
    L_80193FD0u:
        c.V0 = 0xFFFFC000u;
    L_80193FD4u:
        memory.WriteU32((c.S1 + 8u), (uint) ((uint) c.V0));
        // The signed +2 plus the signed value at 0x8007308E must stay below 977 while +8 is
        // positive, and at or above 192 otherwise. Leaving that range sets V1 to 0 and destroys
        // the entity. A sum of exactly 0 does the same, because only V1 being zero is tested.
        c.V0 = (uint) (short) memory.ReadU16((c.S1 + 2u));
        c.V1 = 0x80070000u;
        c.V1 = (uint) (short) memory.ReadU16((c.V1 + 0x308Eu));
        c.A0 = memory.ReadU32((c.S1 + 8u));
        if ((int) c.A0 <= 0) { goto L_80194004u; }
        c.V1 = unchecked(c.V0 + c.V1);
        c.V0 = (int) c.V1 < (int) 0x3D1u ? 1u : 0u;
        if (c.V0 != 0u) { goto L_80194048u; }
        c.V1 = 0u;
        goto L_80194048u;
    L_80194004u:
        c.V1 = unchecked(c.V0 + c.V1);
        c.V0 = (int) c.V1 < (int) 0xC0u ? 1u : 0u;
        if (c.V0 == 0u) { goto L_80194048u; }
        c.V1 = 0u;
    L_80194048u:
        if (c.V1 != 0u) { goto L_80193E9C; }
        c.A0 = c.S1;
        c.RA = 0x801940ECu;
        DestroyEntity_rbo1(c, m);
    L_80193E9C:
        c.RA = memory.ReadU32((c.SP + 68u));
        c.S2 = memory.ReadU32((c.SP + 64u));
        c.S1 = memory.ReadU32((c.SP + 60u));
        c.S0 = memory.ReadU32((c.SP + 56u));
        c.SP = unchecked(c.SP + 72u);
    }

    // func_80194108 @ 0x80194108
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80194108(CpuContext c, IMemory m)
    {
        var memory = (PSMemory) m;
        // Reserves 40 bytes and saves S0-S3 and RA, which are restored at the end.
        c.SP = unchecked(c.SP - 40u);
        memory.WriteU32((c.SP + 20u), c.S1);
        c.S1 = c.A0;
        memory.WriteU32((c.SP + 32u), c.RA);
        memory.WriteU32((c.SP + 28u), c.S3);
        memory.WriteU32((c.SP + 24u), c.S2);
        memory.WriteU32((c.SP + 16u), c.S0);
        // Only steps 0 and 1 act: 0 initialises and falls into 1, and every other value returns at
        // once.
        c.V1 = memory.ReadU16((c.S1 + 44u));
        c.V0 = 1u;
        if (c.V1 == 0u) { goto L_80194134u; }
        if (c.V1 != c.V0) { goto L_80194398u; }
        goto L_80194194u;
    L_80194134u:
        c.A0 = 0x80180000u;
        c.A0 = unchecked(c.A0 + 0x4D0u);
        c.RA = 0x80194154u;
        RBO1_InitializeEntity(c, m);
        c.V1 = memory.ReadU16((c.S1 + 48u));
        c.V0 = 4u;
        memory.WriteU8((c.S1 + 25u), (byte) ((uint) c.V0));
        memory.WriteU16((c.S1 + 86u), (ushort) ((uint) c.V1));
        c.RA = 0x80194168u;
        // The low two bits plus 2 give a spin of 2 to 5 at +166, which is added to +30 on each
        // call. Sound 0x7C7 is then played for this entity.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x80195144u);
        c.A0 = 0x7C7u;
        c.V0 = unchecked(c.V0 & 3u);
        c.V0 = unchecked(c.V0 + 0x2u);
        memory.WriteU16((c.S1 + 166u), (ushort) ((uint) c.V0));
        c.RA = 0x8019417Cu;
        RBO1_PlaySfxPositional(c, m);
    L_80194194u:
        c.RA = 0x80194184u;
        func_80198910(c, m);
        // +12 rises by 0x1000 on each call.
        c.V0 = memory.ReadU32((c.S1 + 12u));
        c.A0 = memory.ReadU16((c.S1 + 166u));
        c.V1 = (uint) (short) memory.ReadU16((c.S1 + 86u));
        c.V0 = unchecked(c.V0 + 0x1000u);
        memory.WriteU32((c.S1 + 12u), (uint) ((uint) c.V0));
        c.V0 = memory.ReadU16((c.S1 + 30u));
        c.V1 = unchecked(c.V1 << 2);
        c.V0 = unchecked(c.V0 + c.A0);
        memory.WriteU16((c.S1 + 30u), (ushort) ((uint) c.V0));
        // The signed +86 times 4 indexes the pointer table at 0x801915F0. S3 holds the chosen
        // record, and S2 is the sum of that record's signed 16-bit fields at +6 and +10.
        c.At = 0x80190000u;
        c.At = unchecked(c.At + c.V1);
        c.S3 = memory.ReadU32((c.At + 0x15F0u));
        // A child is spawned only when the low three bits of the word at 0x8003C998 are zero. S2
        // gets the same sum on either path.
        c.V0 = 0x80040000u;
        c.V0 = memory.ReadU32((c.V0 - 0x3668u));
        c.S2 = (uint) (short) memory.ReadU16((c.S3 + 6u));
        c.V1 = (uint) (short) memory.ReadU16((c.S3 + 10u));
        c.V0 = c.V0 & 7u;
        if (c.V0 == 0u) { goto L_801942D8u; }
        c.S2 = unchecked(c.S2 + c.V1);
        goto L_80194358u;
    L_801942D8u:
        c.S2 = unchecked(c.S2 + c.V1);
        // AllocEntity is given the bounds 0x8007C0D8 and 0x8007E9F8; a zero result skips the
        // child.
        c.A0 = 0x80080000u;
        c.A0 = unchecked(c.A0 - 0x3F28u);
        c.A1 = unchecked(c.A0 + 0x2920u);
        c.RA = 0x801941E0u;
        RBO1_AllocEntity(c, m);
        c.S0 = c.V0;
        c.A0 = 0x1Du;
        if (c.S0 == 0u) { goto L_80194358u; }
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801941F8u;
        RBO1_CreateEntityFromEntity(c, m);
        // The child's +6 is increased by record +6 plus half of record +10, rounded toward zero.
        // The sign bit is added before the arithmetic shift, so -5 halves to -2, not -3.
        c.V0 = memory.ReadU16((c.S3 + 10u));
        c.V1 = memory.ReadU16((c.S0 + 6u));
        c.V0 = unchecked(c.V0 << 16);
        c.A0 = (uint) (((int) c.V0) >> 16);
        c.V0 = unchecked(c.V0 >> 31);
        c.A0 = unchecked(c.A0 + c.V0);
        c.V0 = memory.ReadU16((c.S3 + 6u));
        c.A0 = (uint) (((int) c.A0) >> 1);
        c.V0 = unchecked(c.V0 + c.A0);
        c.V1 = unchecked(c.V1 + c.V0);
        memory.WriteU16((c.S0 + 6u), (ushort) ((uint) c.V1));
        c.RA = 0x80194228u;
        // The low four bits move the child's +2 by -8 to +7. The child's +48 becomes 1 and its +36
        // is one more than this entity's.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x80195144u);
        c.A0 = 0x1u;
        c.V1 = memory.ReadU16((c.S0 + 2u));
        c.V0 = c.V0 & 0xFu;
        memory.WriteU16((c.S0 + 48u), (ushort) ((uint) c.A0));
        c.V1 = unchecked(c.V1 - 8u);
        c.V1 = unchecked(c.V1 + c.V0);
        memory.WriteU16((c.S0 + 2u), (ushort) ((uint) c.V1));
        c.V0 = memory.ReadU16((c.S1 + 36u));
        c.V0 = unchecked(c.V0 + 1u);
        memory.WriteU16((c.S0 + 36u), (ushort) ((uint) c.V0));
    L_80194358u:
        c.V0 = (uint) (short) memory.ReadU16((c.S1 + 6u));
        c.V1 = 0x80070000u;
        c.V1 = (uint) (short) memory.ReadU16((c.V1 + 0x3092u));
        c.V0 = unchecked(c.V0 + c.V1);
        c.S2 = unchecked(c.S2 + c.V0);
        c.V0 = (int) c.S2 < (int) 0x1C1u ? 1u : 0u;
        if (c.V0 != 0u) { goto L_80194398u; }
        // A kind-2 child is created with +48 set to 3 and its +6 shifted by record +6 plus half of
        // record +10. If allocation fails, the child is skipped, but func_80194714 and the destroy
        // still run.
        c.A0 = 0x80080000u;
        c.A0 = unchecked(c.A0 - 0x3F28u);
        c.A1 = unchecked(c.A0 + 0x2920u);
        c.RA = 0x80194288u;
        RBO1_AllocEntity(c, m);
        c.S0 = c.V0;
        c.A0 = 0x2u;
        if (c.S0 == 0u) { goto L_8019440Cu; }
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801942A0u;
        RBO1_CreateEntityFromEntity(c, m);
        c.V0 = memory.ReadU16((c.S3 + 10u));
        c.A0 = memory.ReadU16((c.S3 + 6u));
        c.V1 = 0x3u;
        memory.WriteU16((c.S0 + 48u), (ushort) ((uint) c.V1));
        c.V0 = unchecked(c.V0 << 16);
        c.V1 = (uint) (((int) c.V0) >> 16);
        c.V0 = unchecked(c.V0 >> 31);
        c.V1 = unchecked(c.V1 + c.V0);
        c.V1 = (uint) (((int) c.V1) >> 1);
        c.V0 = memory.ReadU16((c.S0 + 6u));
        c.A0 = unchecked(c.A0 + c.V1);
        c.V0 = unchecked(c.V0 + c.A0);
        memory.WriteU16((c.S0 + 6u), (ushort) ((uint) c.V0));
    L_8019440Cu:
        c.RA = 0x801942DCu;
        func_80194714(c, m);
        c.A0 = c.S1;
        c.RA = 0x801942E4u;
        DestroyEntity_rbo1(c, m);
    L_80194398u:
        c.RA = memory.ReadU32((c.SP + 32u));
        c.S3 = memory.ReadU32((c.SP + 28u));
        c.S2 = memory.ReadU32((c.SP + 24u));
        c.S1 = memory.ReadU32((c.SP + 20u));
        c.S0 = memory.ReadU32((c.SP + 16u));
        c.SP = unchecked(c.SP + 40u);
    }

    // func_80194304 @ 0x80194304
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80194304(CpuContext c, IMemory m)
    {
        var memory = (PSMemory) m;
        c.SP = unchecked(c.SP - 32u);
        memory.WriteU32((c.SP + 20u), c.S1);
        c.S1 = c.A0;
        memory.WriteU32((c.SP + 24u), c.RA);
        memory.WriteU32((c.SP + 16u), c.S0);
        // The angle is +156 plus +172. It is negated when the u16 at +20 of the record pointed to
        // by the word at 0x8006C3B8 is nonzero, and then sign-extended to 16 bits.
        c.S0 = memory.ReadU16((c.S1 + 156u));
        c.V0 = memory.ReadU16((c.S1 + 172u));
        c.V1 = 0x80070000u;
        c.V1 = memory.ReadU32((c.V1 - 0x3C48u));
        c.A0 = unchecked(c.S0 + c.V0);
        c.V0 = memory.ReadU16((c.V1 + 20u));
        c.S0 = c.A0;
        if (c.V0 == 0u) { goto L_80194360u; }
        c.S0 = unchecked(0u - c.A0);
    L_80194360u:
        c.V1 = memory.ReadU32((c.S1 + 160u));
        c.S0 = unchecked(c.S0 << 16);
        c.V0 = memory.ReadU32((c.V1 + 0u));
        c.S0 = (uint) (((int) c.S0) >> 16);
        memory.WriteU32((c.S1 + 0u), (uint) ((uint) c.V0));
        c.V0 = memory.ReadU32((c.V1 + 4u));
        c.A0 = c.S0;
        memory.WriteU32((c.S1 + 4u), (uint) ((uint) c.V0));
        c.RA = 0x80194364u;
        // The result is x minus sin*r*16 and y plus cos*r*16, where r is the signed radius at +158
        // and only LO of each product is used. A sine of 4096 with radius 10 gives 655360
        // (0xA0000), whose upper 16 bits are 10.
        SoTN_main.rsin(c, m);
        c.V1 = (uint) (short) memory.ReadU16((c.S1 + 158u));
        c.LO = unchecked((uint) c.V1 * (uint) c.V0);
        c.HI = (uint) (((ulong) ((long) unchecked((int) c.V1) * (long) unchecked((int) c.V0))) >> 32);
        c.A0 = c.S0;
        c.V1 = memory.ReadU32((c.S1 + 0u));
        c.V0 = c.LO;
        c.V0 = unchecked(c.V0 << 4);
        c.V1 = unchecked(c.V1 - c.V0);
        memory.WriteU32((c.S1 + 0u), (uint) ((uint) c.V1));
        c.RA = 0x8019438Cu;
        SoTN_main.rcos(c, m);
        c.V1 = (uint) (short) memory.ReadU16((c.S1 + 158u));
        c.LO = unchecked((uint) c.V1 * (uint) c.V0);
        c.HI = (uint) (((ulong) ((long) unchecked((int) c.V1) * (long) unchecked((int) c.V0))) >> 32);
        // Bit 0 of byte +168 is set on every call.
        c.V0 = memory.ReadU8((c.S1 + 168u));
        c.V1 = memory.ReadU32((c.S1 + 4u));
        c.V0 = c.V0 | 1u;
        memory.WriteU8((c.S1 + 168u), (byte) ((uint) c.V0));
        c.V0 = c.LO;
        c.V0 = unchecked(c.V0 << 4);
        c.V0 = unchecked(c.V0 + c.V1);
        memory.WriteU32((c.S1 + 4u), (uint) ((uint) c.V0));
        c.RA = memory.ReadU32((c.SP + 24u));
        c.S1 = memory.ReadU32((c.SP + 20u));
        c.S0 = memory.ReadU32((c.SP + 16u));
        c.SP = unchecked(c.SP + 32u);
    }

    // RBO1_polarPlacePartsWithAngvel
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO1_polarPlacePartsWithAngvel(CpuContext c, IMemory m)
    {
        var memory = (PSMemory) m;
        c.SP = unchecked(c.SP - 48u);
        memory.WriteU32((c.SP + 32u), c.S0);
        c.S0 = c.A0;
        memory.WriteU32((c.SP + 40u), c.RA);
        memory.WriteU32((c.SP + 36u), c.S1);
        // A0 points to a list of signed 16-bit indices ending in 0, and entries equal to 0xFF are
        // stepped over. A list whose first entry is 0 returns at once.
        c.V0 = (uint) (short) memory.ReadU16((c.S0 + 0u));
        c.V1 = memory.ReadU16((c.S0 + 0u));
        c.S1 = 0xFFu;
        if (c.V0 == 0u) { goto L_80194518u; }
        c.V0 = unchecked(c.V1 << 16);
    L_801944C8u:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = (uint) (((int) c.V0) >> 16);
        c.S0 = unchecked(c.S0 + 0x2u);
        if (c.V0 == c.S1) { goto L_801944F8u; }
        // (v*3<<4 - v)<<2 equals v*188, the record stride from the base read at 0x8006C3B8; index
        // 2, for example, addresses base + 376.
        c.A0 = unchecked(c.V0 << 1);
        c.A0 = unchecked(c.A0 + c.V0);
        c.A0 = unchecked(c.A0 << 4);
        c.A0 = unchecked(c.A0 - c.V0);
        c.V0 = 0x80070000u;
        c.V0 = memory.ReadU32((c.V0 - 0x3C48u));
        c.A0 = unchecked(c.A0 << 2);
        c.A0 = unchecked(c.A0 + c.V0);
        // +156 advances by the increment at +166 (which func_80194464 writes), and func_80194304
        // then recomputes this record's position from the new angle.
        c.V0 = memory.ReadU16((c.A0 + 156u));
        c.V1 = memory.ReadU16((c.A0 + 166u));
        c.V0 = unchecked(c.V0 + c.V1);
        memory.WriteU16((c.A0 + 156u), (ushort) ((uint) c.V0));
        c.RA = 0x8019443Cu;
        func_80194304(c, m);
    L_801944F8u:
        c.V0 = (uint) (short) memory.ReadU16((c.S0 + 0u));
        c.V1 = memory.ReadU16((c.S0 + 0u));
        if (c.V0 == 0u) { goto L_80194518u; }
        c.V0 = unchecked(c.V1 << 16);
        goto L_801944C8u;
    L_80194518u:
        c.V0 = unchecked(c.V1 << 16);
        c.RA = memory.ReadU32((c.SP + 40u));
        c.S1 = memory.ReadU32((c.SP + 36u));
        c.S0 = memory.ReadU32((c.SP + 32u));
        c.SP = unchecked(c.SP + 48u);
    }

    // func_80194464 @ 0x80194464
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80194464(CpuContext c, IMemory m)
    {
        var memory = (PSMemory) m;
        // A0 is the entity, A1 a target angle and A2 a step count. The difference from the angle
        // at +156 is wrapped into -2048..2048 on a 4096 circle; for example, current 3840 and
        // target 256 give -3584, plus 4096 = 512.
        c.V0 = memory.ReadU16((c.A0 + 156u));
        c.T0 = unchecked(c.A1 - c.V0);
        c.V0 = unchecked(c.T0 << 16);
        c.V0 = (uint) (((int) c.V0) >> 16);
        c.V0 = (int) c.V0 < (int) 0x801u ? 1u : 0u;
        if (c.V0 != 0u) { goto L_80194490u; }
        c.A3 = unchecked(c.T0 - 0x1000u);
        goto L_8019449Cu;
    L_80194490u:
        c.A3 = c.T0;
    L_8019449Cu:
        c.V0 = unchecked(c.A3 << 16);
        c.V0 = (uint) (((int) c.V0) >> 16);
        c.V0 = ((int) c.V0) < -2048 ? 1u : 0u;
        // The divisor is A2 sign-extended to 16 bits; 512 divided by 8, for example, gives 64 per
        // call.
        c.V1 = unchecked(c.A2 << 16);
        if (c.V0 == 0u) { goto L_801944B8u; }
        c.A3 = unchecked(c.A3 + 0x1000u);
    L_801944B8u:
        c.V0 = unchecked(c.A3 << 16);
        c.V0 = (uint) (((int) c.V0) >> 16);
        c.V1 = (uint) (((int) c.V1) >> 16);
        // Signed division truncates toward zero. A divisor of zero, or -2^31 divided by -1, calls
        // Bios.Break.
        if (c.V1 != 0u)
        {
            if (c.V0 == 0x80000000u && c.V1 == 0xFFFFFFFFu) { c.LO = 0x80000000u; c.HI = 0u; }
            else { c.LO = (uint) ((int) c.V0 / (int) c.V1); c.HI = (uint) ((int) c.V0 % (int) c.V1); }
        }
        if (c.V1 != 0u) { goto L_801944E8u; }
        Bios.Break(c, m);
    L_801944E8u:
        c.At = 0xFFFFFFFFu;
        if (c.V1 != c.At) { c.At = 0x80000000u; goto L_80194510u; }
        c.At = 0x80000000u;
        if (c.V0 != c.At) { goto L_80194510u; }
        Bios.Break(c, m);
    L_80194510u:
        c.V0 = c.LO;
        // The target is stored at +164 and the per-call increment at +166, which
        // RBO1_polarPlacePartsWithAngvel adds to +156.
        memory.WriteU16((c.A0 + 164u), (ushort) ((uint) c.A1));
        memory.WriteU16((c.A0 + 166u), (ushort) ((uint) c.V0));
    }
}
