/*
 * Runs a per-entity state machine and sets up shared cutscene state, passing everything through
 * CpuContext registers and emulated memory. func_8019D330 takes an entity pointer in A0 and reads
 * a state halfword at +44. It sends the entity through an address table to one of five handlers;
 * states 1 to 4 update the words at +8 and +12 and then call RCEN_AnimateEntity, destroying the
 * entity when that returns zero. RCEN_SetCutsceneScript stores a script pointer, resets counters
 * through RCEN_CutsceneUnk1, and walks a linked chain of records whose addresses it saves in a
 * table. RCEN_CutsceneUnk4 later indexes that table with the halfword that RCEN_CutsceneUnk1
 * zeroes. Each public RCEN method first lets PreHook.Run veto the call and then runs its _Impl
 * body.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled.Translation;

namespace Recompiled;

public static partial class SoTN_rcen
{
    /// <summary>
    /// Entity update. A0 is the entity base and stays in S1 for the whole call. S0, S1 and RA are
    /// saved in a 32-byte frame and restored at L_8019D6B0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_8019D330(CpuContext c, IMemory m)
    {
        var mem = (PSMemory) m;
        c.SP = (c.SP - 32u);
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 16u, c.S0);
        // State is the halfword at +44. The unsigned compare sends any state of 5 or more straight
        // to the epilogue with no other effect.
        c.V1 = mem.ReadU16(c.S1 + 44u);
        c.V0 = ((c.V1 < 5u) ? 1u : 0u);
        if (c.V0 == 0u)
        {
            c.V0 = (c.V1 << 2);
        }
        else
        {
        c.V0 = (c.V1 << 2);
        // Jump-table lookup. The word at 0x801A0000 - 24456 + state*4 is a code address, so state
        // 2 reads offset 8. Known addresses map to the labels below. Any other address is run
        // through the dispatcher, and the method returns right after it.
        c.At = 0x801A0000u;
        c.At += c.V0;
        c.V0 = mem.ReadU32(c.At - 24456u);
        switch (c.V0)
        {
            case 0x8019D370u: goto L_8019D370;
            case 0x8019D424u: goto L_8019D424;
            case 0x8019D440u: goto L_8019D440;
            case 0x8019D4DCu: goto L_8019D4DC;
            case 0x8019D604u: goto L_8019D604;
            default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
        }
        // State 0 is one-time setup from a template chosen by the low nibble of +48. It first
        // calls 0x801A4594 with A0 = 0x80180510.
        L_8019D370:
        c.A0 = 0x80180000u;
        c.A0 += 1296u;
        c.RA = 0x8019D380u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A4594u);
        c.A0 = mem.ReadU16(c.S1 + 48u);
        c.V0 = 0x80180000u;
        c.V0 += 2332u;
        c.A0 &= 15u;
        // (i*2+i)*4 computes index*12 and selects a 12-byte entry in the table at 0x8018091C.
        // Nibble 3 gives offset 36.
        c.V1 = (c.A0 << 1);
        c.V1 += c.A0;
        c.V1 = (c.V1 << 2);
        c.V1 += c.V0;
        // Entry fields are copied as follows: halfword +4 plus 736 to +22, byte +6 to +24,
        // halfwords +0 and +2 to +84 and +90, and word +8 to +128. States 1 to 4 read +128 back as
        // the A0 argument of RCEN_AnimateEntity.
        c.V0 = mem.ReadU16(c.V1 + 4u);
        c.V0 += 736u;
        mem.WriteU16(c.S1 + 22u, (ushort) (c.V0 & 0xFFFF));
        c.V0 = mem.ReadU8(c.V1 + 6u);
        mem.WriteU8(c.S1 + 24u, (byte) c.V0);
        c.V0 = mem.ReadU16(c.V1);
        mem.WriteU16(c.S1 + 84u, (ushort) (c.V0 & 0xFFFF));
        c.V0 = mem.ReadU16(c.V1 + 2u);
        mem.WriteU16(c.S1 + 90u, (ushort) (c.V0 & 0xFFFF));
        c.V0 = mem.ReadU32(c.V1 + 8u);
        c.V1 = mem.ReadU16(c.S1 + 48u);
        // The next state is the nibble plus one, so nibble 0 moves to state 1 and nibble 3 to
        // state 4. Nibbles of 4 and above give states of 5 or more, which later only run the
        // epilogue.
        c.A0 += 1;
        mem.WriteU16(c.S1 + 44u, (ushort) (c.A0 & 0xFFFF));
        mem.WriteU32(c.S1 + 128u, c.V0);
        // The high byte of +48 is copied to +36 only when it is nonzero; otherwise +36 is left
        // untouched.
        c.V0 = (c.V1 & 0xFF00);
        if (c.V0 == 0u)
        {
            c.V0 = (c.V0 >> 8);
        }
        else
        {
        c.V0 = (c.V0 >> 8);
        mem.WriteU16(c.S1 + 36u, (ushort) (c.V0 & 0xFFFF));
        }
        // If any of bits 4 to 7 of +48 are set, +22 and +24 are overridden with 33183 and 16, and
        // +20 is set to 1. State 0 never animates in either case.
        c.V0 = mem.ReadU16(c.S1 + 48u);
        c.V0 &= 240;
        if (c.V0 == 0u)
        {
        c.V0 = 33183;
        goto L_8019D6B0;
        }
        c.V0 = 33183;
        mem.WriteU16(c.S1 + 22u, (ushort) (c.V0 & 0xFFFF));
        c.V0 = 16u;
        mem.WriteU8(c.S1 + 24u, (byte) c.V0);
        c.V0 = 1u;
        mem.WriteU16(c.S1 + 20u, (ushort) (c.V0 & 0xFFFF));
        goto L_8019D6B0;
        // State 1 calls func_801A3C38 each frame. It then forces the word at +12 to 0xFFFF0000
        // (-65536 as signed) before animating.
        L_8019D424:
        c.RA = 0x8019D42Cu;
        func_801A3C38(c, m);
        c.A1 = c.S1;
        c.A0 = mem.ReadU32(c.S1 + 128u);
        c.V0 = 4294901760u;
        mem.WriteU32(c.S1 + 12u, (uint) c.V0);
        goto L_8019D698;
        // State 2 uses the counter at +46 to mark first entry. The counter is zero only once and
        // is then incremented, so the setup block runs a single time.
        L_8019D440:
        c.V0 = mem.ReadU16(c.S1 + 46u);
        if (c.V0 == 0u)
        {
        // The angle at +30 is the first 0x801A046C result minus 128. +20 holds the low bit of a
        // second call, and when that bit is set the angle is negated before use.
        c.RA = 0x8019D458u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A046Cu);
        c.V0 = (c.V0 - 128u);
        mem.WriteU16(c.S1 + 30u, (ushort) (c.V0 & 0xFFFF));
        c.V0 = 4u;
        mem.WriteU8(c.S1 + 25u, (byte) c.V0);
        c.RA = 0x8019D46Cu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A046Cu);
        c.V0 &= 1;
        mem.WriteU16(c.S1 + 20u, (ushort) (c.V0 & 0xFFFF));
        c.V0 = mem.ReadU16(c.S1 + 20u);
        c.S0 = mem.ReadU16(c.S1 + 30u);
        if (c.V0 != 0u)
        {
        c.S0 = (0u - c.S0);
        }
        // Shifting left 16 and then arithmetically right 16 sign-extends the low halfword, so
        // 0xFF80 becomes -128 as the rsin/rcos argument.
        c.S0 = (c.S0 << 16);
        c.S0 = (uint)(((int) c.S0 >> 16) & 0xFFFFFFFF);
        c.A0 = c.S0;
        c.RA = 0x8019D498u;
        SoTN_main.rsin(c, m);
        c.A0 = c.S0;
        // +8 gets rsin(angle)*16 and +12 gets -rcos(angle)*16.
        c.V0 = ((c.V0 << 4) & 0xFFFFFFFF);
        mem.WriteU32(c.S1 + 8u, (uint) c.V0);
        c.RA = 0x8019D4A8u;
        SoTN_main.rcos(c, m);
        c.V0 = ((c.V0 << 4) & 0xFFFFFFFF);
        c.V1 = mem.ReadU16(c.S1 + 46u);
        c.V0 = (0u - c.V0);
        mem.WriteU32(c.S1 + 12u, (uint) c.V0);
        c.V1 += 1;
        mem.WriteU16(c.S1 + 46u, (ushort) (c.V1 & 0xFFFF));
        }
        // Every frame, the first included, +12 is then overwritten with 0xFFFF0000, so only the
        // sine term written to +8 remains.
        c.RA = 0x8019D4C8u;
        func_801A3C38(c, m);
        c.A1 = c.S1;
        c.A0 = mem.ReadU32(c.S1 + 128u);
        c.V0 = 4294901760u;
        mem.WriteU32(c.S1 + 12u, (uint) c.V0);
        goto L_8019D698;
        // State 3 first-entry setup stores 12 at +25 and 128 in the byte at +108. It draws a flip
        // bit into +20 and stores the unnegated angle rand() & 0xFFF (0 to 4095) at +30.
        L_8019D4DC:
        c.V0 = mem.ReadU16(c.S1 + 46u);
        if (c.V0 != 0u)
        {
        c.V0 = 12u;
        }
        else
        {
        c.V0 = 12u;
        mem.WriteU8(c.S1 + 25u, (byte) c.V0);
        c.V0 = 128u;
        mem.WriteU8(c.S1 + 108u, (byte) c.V0);
        c.RA = 0x8019D4FCu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A046Cu);
        c.V0 &= 1;
        mem.WriteU16(c.S1 + 20u, (ushort) (c.V0 & 0xFFFF));
        c.RA = 0x8019D508u;
        SoTN_main.rand(c, m);
        c.V1 = (c.V0 & 0xFFF);
        c.V0 = mem.ReadU16(c.S1 + 20u);
        c.S0 = c.V1;
        if (c.V0 == 0u)
        {
        mem.WriteU16(c.S1 + 30u, (ushort) (c.V1 & 0xFFFF));
        }
        else
        {
        mem.WriteU16(c.S1 + 30u, (ushort) (c.V1 & 0xFFFF));
        c.S0 = (0u - c.V1);
        }
        c.S0 = (c.S0 << 16);
        c.S0 = (uint)(((int) c.S0 >> 16) & 0xFFFFFFFF);
        c.A0 = c.S0;
        c.RA = 0x8019D530u;
        SoTN_main.rsin(c, m);
        c.A0 = c.S0;
        // (v*4+v)*8 multiplies by 40, so rsin of the signed angle times 40 goes to +8, and rcos
        // times -40 goes to +12.
        c.V1 = (c.V0 << 2);
        c.V1 += c.V0;
        c.V1 = (c.V1 << 3);
        mem.WriteU32(c.S1 + 8u, (uint) c.V1);
        c.RA = 0x8019D548u;
        SoTN_main.rcos(c, m);
        c.V1 = (c.V0 << 2);
        c.V1 += c.V0;
        c.V1 = (c.V1 << 3);
        c.V1 = (0u - c.V1);
        mem.WriteU32(c.S1 + 12u, (uint) c.V1);
        c.RA = 0x8019D560u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A046Cu);
        // The magnitude at +140 is another 0x801A046C result times 16, plus 4096.
        c.V0 = ((c.V0 << 4) & 0xFFFFFFFF);
        c.V1 = mem.ReadU16(c.S1 + 46u);
        c.V0 = (c.V0 + 4096u);
        mem.WriteU32(c.S1 + 140u, (uint) c.V0);
        c.V1 += 1;
        mem.WriteU16(c.S1 + 46u, (ushort) (c.V1 & 0xFFFF));
        }
        // Each frame the stored angle is re-signed from +20 exactly as at setup. Adding 255 to the
        // byte at +108 wraps to a decrement by one, so 128 becomes 127.
        c.RA = 0x8019D580u;
        func_801A3C38(c, m);
        c.S0 = mem.ReadU16(c.S1 + 30u);
        c.V0 = mem.ReadU8(c.S1 + 108u);
        c.V1 = mem.ReadU16(c.S1 + 20u);
        c.V0 += 255;
        if (c.V1 == 0u)
        {
        mem.WriteU8(c.S1 + 108u, (byte) c.V0);
        }
        else
        {
        mem.WriteU8(c.S1 + 108u, (byte) c.V0);
        c.S0 = (0u - c.S0);
        }
        c.S0 = (c.S0 << 16);
        c.S0 = (uint)(((int) c.S0 >> 16) & 0xFFFFFFFF);
        c.A0 = c.S0;
        c.RA = 0x8019D5ACu;
        SoTN_main.rsin(c, m);
        c.V1 = mem.ReadU32(c.S1 + 140u);
        // This is the signed 64-bit product of rsin and the +140 magnitude. Only the low word is
        // kept, shifted arithmetically right by 12 and added to +8. With rsin 2048 and magnitude
        // 4096 the step is 2048.
        long hilo = (long)(int)(c.V0 & 0xFFFFFFFF) * (long)(int)(c.V1 & 0xFFFFFFFF);
        c.LO = (uint)hilo;
        c.HI = (uint)(hilo >> 32);
        c.A0 = c.S0;
        c.V1 = mem.ReadU32(c.S1 + 8u);
        c.V0 = c.LO;
        c.V0 = (uint)(((int) c.V0 >> 12) & 0xFFFFFFFF);
        c.V0 += c.V1;
        mem.WriteU32(c.S1 + 8u, (uint) c.V0);
        c.RA = 0x8019D5D4u;
        SoTN_main.rcos(c, m);
        // The same scheme with the magnitude negated adds -(magnitude*rcos)>>12 to +12. A0 and A1
        // are then loaded for RCEN_AnimateEntity.
        c.V1 = mem.ReadU32(c.S1 + 140u);
        c.V1 = (0u - c.V1);
        hilo = (long)(int)(c.V1 & 0xFFFFFFFF) * (long)(int)(c.V0 & 0xFFFFFFFF);
        c.LO = (uint)hilo;
        c.HI = (uint)(hilo >> 32);
        c.A1 = c.S1;
        c.A0 = mem.ReadU32(c.S1 + 128u);
        c.V1 = mem.ReadU32(c.S1 + 12u);
        c.V0 = c.LO;
        c.V0 = (uint)(((int) c.V0 >> 12) & 0xFFFFFFFF);
        c.V0 += c.V1;
        mem.WriteU32(c.S1 + 12u, (uint) c.V0);
        goto L_8019D698;
        // State 4 first entry stores 8 at +25, 128 at +108 and the flip bit at +20.
        L_8019D604:
        c.V0 = mem.ReadU16(c.S1 + 46u);
        if (c.V0 != 0u)
        {
        c.V0 = 8u;
        }
        else
        {
        c.V0 = 8u;
        mem.WriteU8(c.S1 + 25u, (byte) c.V0);
        c.V0 = 128u;
        mem.WriteU8(c.S1 + 108u, (byte) c.V0);
        c.RA = 0x8019D624u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A046Cu);
        c.V0 &= 1;
        mem.WriteU16(c.S1 + 20u, (ushort) (c.V0 & 0xFFFF));
        c.RA = 0x8019D630u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A046Cu);
        // +12 starts at 0xFFFD8000 (-163840). +8 is the next 0x801A046C result times 512 minus
        // 65536, so a result of 100 gives -14336.
        c.A0 = (4294770688u | 32768u);
        c.V0 = ((c.V0 << 9) & 0xFFFFFFFF);
        c.V1 = 4294901760u;
        c.V0 = (c.V0 + c.V1);
        mem.WriteU32(c.S1 + 8u, (uint) c.V0);
        mem.WriteU32(c.S1 + 12u, (uint) c.A0);
        c.RA = 0x8019D650u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A046Cu);
        // +144 holds -(r*16) - 4096 for a third result r; for example, r = 10 gives -4256.
        c.V0 = ((c.V0 << 4) & 0xFFFFFFFF);
        c.V0 = (0u - c.V0);
        c.V1 = mem.ReadU16(c.S1 + 46u);
        c.V0 -= 4096;
        mem.WriteU32(c.S1 + 144u, (uint) c.V0);
        c.V1 += 1;
        mem.WriteU16(c.S1 + 46u, (ushort) (c.V1 & 0xFFFF));
        }
        // Each frame, +144 is added to +12, and the byte at +108 drops by one with byte
        // wraparound.
        c.RA = 0x8019D674u;
        func_801A3C38(c, m);
        c.A1 = c.S1;
        c.A0 = mem.ReadU32(c.S1 + 128u);
        c.V0 = mem.ReadU32(c.S1 + 12u);
        c.A2 = mem.ReadU32(c.S1 + 144u);
        c.V1 = mem.ReadU8(c.S1 + 108u);
        c.V0 = (uint)(c.V0 + c.A2);
        c.V1 += 255;
        mem.WriteU32(c.S1 + 12u, (uint) c.V0);
        mem.WriteU8(c.S1 + 108u, (byte) c.V1);
        // This is the shared tail for states 1 to 4. RCEN_AnimateEntity gets the word from +128 in
        // A0 and the entity in A1. A zero return destroys the entity, passing it in A0.
        L_8019D698:
        c.RA = 0x8019D6A0u;
        RCEN_AnimateEntity(c, m);
        if (c.V0 == 0u)
        {
        c.A0 = c.S1;
        c.RA = 0x8019D6B0u;
        DestroyEntity_rcen(c, m);
        }
        }
        L_8019D6B0:
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = (c.SP + 32u);
    }
    /// <summary>
    /// Runs the pre-hook registered for this script function and skips the body when the hook
    /// returns false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void RCEN_CutsceneUnk1(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(ScriptFunctions_rcen.RCEN_CutsceneUnk1, c, m)) { return; }
        RCEN_CutsceneUnk1_Impl(c, m);
    }
    /// <summary>
    /// Resets shared fields below 0x801B0000. The halfwords at -11540 and -11542 become 2, the
    /// halfwords at -11538 and -11534 and the byte at -11530 become 0, and the byte at -11529
    /// becomes 8.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void RCEN_CutsceneUnk1_Impl(CpuContext c, IMemory m)
    {
        var mem = (PSMemory) m;
        c.V0 = 2u;
        c.At = 0x801B0000u;
        mem.WriteU16(c.At - 11540u, (ushort) (c.V0 & 0xFFFF));
        c.At = 0x801B0000u;
        mem.WriteU16(c.At - 11542u, (ushort) (c.V0 & 0xFFFF));
        c.V0 = 0x801B0000u;
        c.V0 = mem.ReadU16(c.V0 - 11544u);
        c.V1 = 8u;
        c.At = 0x801B0000u;
        mem.WriteU16(c.At - 11538u, (ushort) 0);
        c.At = 0x801B0000u;
        mem.WriteU16(c.At - 11534u, (ushort) 0);
        c.At = 0x801B0000u;
        mem.WriteU8(c.At - 11530u, (byte) 0);
        c.At = 0x801B0000u;
        mem.WriteU8(c.At - 11529u, (byte) c.V1);
        // The halfword at -11546 is set to the one at -11544 plus 20, truncated to 16 bits.
        c.V0 += 20;
        c.At = 0x801B0000u;
        mem.WriteU16(c.At - 11546u, (ushort) (c.V0 & 0xFFFF));
        return;
    }
    /// <summary>
    /// Wrapper with the same pre-hook veto as RCEN_CutsceneUnk1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void RCEN_SetCutsceneScript(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(ScriptFunctions_rcen.RCEN_SetCutsceneScript, c, m)) { return; }
        RCEN_SetCutsceneScript_Impl(c, m);
    }
    /// <summary>
    /// A0 is the script pointer and is kept in S1. Returns V0 = 1 after setup, or 0 when the call
    /// through the pointer at 0x80040000 - 14408 yields -1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void RCEN_SetCutsceneScript_Impl(CpuContext c, IMemory m)
    {
        var mem = (PSMemory) m;
        c.SP = (c.SP - 32u);
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        c.A0 = 6u;
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        c.A1 = 7u;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.RA = 0x8019D744u;
        // That call gets A0 = 6 and A1 = 7. Its result is sign-extended from 16 bits and stored at
        // 0x801B0000 - 11496; a -1 result is replaced there by 0.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.S0 = 0x801B0000u;
        c.S0 -= 11496;
        c.V0 = ((c.V0 << 16) & 0xFFFFFFFF);
        c.V0 = (uint)(((int) c.V0 >> 16) & 0xFFFFFFFF);
        c.V1 = 4294967295u;
        if (c.V0 != c.V1)
        {
        mem.WriteU32(c.S0, (uint) c.V0);
        }
        else
        {
        mem.WriteU32(c.S0, (uint) c.V0);
        mem.WriteU32(c.S0, 0u);
        c.V0 = 0u;
        goto L_8019D8B4;
        }
        // On success the script pointer goes to -11552 and the halfword at -11492 is cleared. The
        // words at -11500 and -11504 are set to -1 before RCEN_CutsceneUnk1 resets the remaining
        // fields.
        c.At = 0x801B0000u;
        mem.WriteU32(c.At - 11552u, (uint) (c.S1 & 0xFFFFFFFF));
        c.At = 0x801B0000u;
        mem.WriteU16(c.At - 11492u, (ushort) 0);
        c.At = 0x801B0000u;
        mem.WriteU32(c.At - 11500u, (uint) c.V1);
        c.At = 0x801B0000u;
        mem.WriteU32(c.At - 11504u, (uint) c.V1);
        c.RA = 0x8019D794u;
        RCEN_CutsceneUnk1(c, m);
        // ((n*3)*4+n)*4 equals 52n, so the stored index selects a 52-byte entry in the array at
        // 0x80086FEC. Index 3 gives offset 156.
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = (c.V1 << 1);
        c.V0 += c.V1;
        c.V0 = (c.V0 << 2);
        c.V0 += c.V1;
        c.V0 = (c.V0 << 2);
        c.V1 = 0x80080000u;
        c.V1 += 28652u;
        c.V0 = (c.V0 + c.V1);
        // Follows the first-word link from that entry and saves six consecutive records at -11528
        // through -11508, in steps of 4, for RCEN_CutsceneUnk4 to index. Each visited record gets
        // 8 in its halfword at +50.
        c.At = 0x801B0000u;
        mem.WriteU32(c.At - 11528u, (uint) (c.V0 & 0xFFFFFFFF));
        c.V1 = mem.ReadU32(c.V0);
        c.A2 = 8u;
        mem.WriteU16(c.V0 + 50u, (ushort) (c.A2 & 0xFFFF));
        c.At = 0x801B0000u;
        mem.WriteU32(c.At - 11524u, (uint) (c.V1 & 0xFFFFFFFF));
        c.V0 = mem.ReadU32(c.V1);
        mem.WriteU16(c.V1 + 50u, (ushort) (c.A2 & 0xFFFF));
        c.At = 0x801B0000u;
        mem.WriteU32(c.At - 11520u, (uint) (c.V0 & 0xFFFFFFFF));
        c.V1 = mem.ReadU32(c.V0);
        mem.WriteU16(c.V0 + 50u, (ushort) (c.A2 & 0xFFFF));
        c.At = 0x801B0000u;
        mem.WriteU32(c.At - 11516u, (uint) (c.V1 & 0xFFFFFFFF));
        c.A0 = mem.ReadU32(c.V1);
        mem.WriteU16(c.V1 + 50u, (ushort) (c.A2 & 0xFFFF));
        c.At = 0x801B0000u;
        mem.WriteU32(c.At - 11512u, (uint) (c.A0 & 0xFFFFFFFF));
        c.A1 = mem.ReadU32(c.A0);
        c.V0 = 1u;
        mem.WriteU16(c.A0 + 50u, (ushort) (c.A2 & 0xFFFF));
        c.At = 0x801B0000u;
        mem.WriteU32(c.At - 11508u, (uint) (c.A1 & 0xFFFFFFFF));
        c.V1 = mem.ReadU32(c.A1);
        c.A0 = 4u;
        // The sixth record gets byte 4 at +7. The seventh gets byte 3 at +7 and four groups spaced
        // 12 bytes apart, each with byte +4 at 255 and bytes +5 and +6 at 0. It also gets
        // halfwords 4 at +8/+32, 248 at +20/+44 and 509 at +38.
        mem.WriteU8(c.A1 + 7u, (byte) c.A0);
        c.A0 = 3u;
        mem.WriteU16(c.A1 + 50u, (ushort) (c.A2 & 0xFFFF));
        c.A1 = 255u;
        mem.WriteU8(c.V1 + 7u, (byte) c.A0);
        c.A0 = 4u;
        mem.WriteU8(c.V1 + 40u, (byte) c.A1);
        mem.WriteU8(c.V1 + 28u, (byte) c.A1);
        mem.WriteU8(c.V1 + 16u, (byte) c.A1);
        mem.WriteU8(c.V1 + 4u, (byte) c.A1);
        mem.WriteU8(c.V1 + 41u, (byte) 0);
        mem.WriteU8(c.V1 + 29u, (byte) 0);
        mem.WriteU8(c.V1 + 17u, (byte) 0);
        mem.WriteU8(c.V1 + 5u, (byte) 0);
        mem.WriteU8(c.V1 + 42u, (byte) 0);
        mem.WriteU8(c.V1 + 30u, (byte) 0);
        mem.WriteU8(c.V1 + 18u, (byte) 0);
        mem.WriteU8(c.V1 + 6u, (byte) 0);
        mem.WriteU16(c.V1 + 32u, (ushort) (c.A0 & 0xFFFF));
        mem.WriteU16(c.V1 + 8u, (ushort) (c.A0 & 0xFFFF));
        c.A0 = 248u;
        mem.WriteU16(c.V1 + 44u, (ushort) (c.A0 & 0xFFFF));
        mem.WriteU16(c.V1 + 20u, (ushort) (c.A0 & 0xFFFF));
        c.A0 = 509u;
        mem.WriteU16(c.V1 + 38u, (ushort) (c.A0 & 0xFFFF));
        mem.WriteU16(c.V1 + 50u, (ushort) (c.A2 & 0xFFFF));
        // The eighth record, linked from the seventh, gets 1 at +7, halfwords 3 and 47 at +8 and
        // +10, byte 74 at +13, 255 in bytes +4 to +6 and 508 at +38. V0 still holds 1 as the
        // result.
        c.V1 = mem.ReadU32(c.V1);
        c.A0 = 1u;
        mem.WriteU8(c.V1 + 7u, (byte) c.A0);
        c.A0 = 3u;
        mem.WriteU16(c.V1 + 8u, (ushort) (c.A0 & 0xFFFF));
        c.A0 = 47u;
        mem.WriteU16(c.V1 + 10u, (ushort) (c.A0 & 0xFFFF));
        c.A0 = 74u;
        mem.WriteU8(c.V1 + 13u, (byte) c.A0);
        c.A0 = 508u;
        mem.WriteU8(c.V1 + 6u, (byte) c.A1);
        mem.WriteU8(c.V1 + 5u, (byte) c.A1);
        mem.WriteU8(c.V1 + 4u, (byte) c.A1);
        mem.WriteU16(c.V1 + 38u, (ushort) (c.A0 & 0xFFFF));
        mem.WriteU16(c.V1 + 50u, (ushort) (c.A2 & 0xFFFF));
        // Both the success path and the -1 path leave through here, restoring RA, S1 and S0.
        L_8019D8B4:
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = (c.SP + 32u);
    }
    /// <summary>
    /// Wrapper with the pre-hook veto.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void RCEN_CutsceneUnk3(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(ScriptFunctions_rcen.RCEN_CutsceneUnk3, c, m)) { return; }
        RCEN_CutsceneUnk3_Impl(c, m);
    }
    /// <summary>
    /// Builds a rectangle on the stack and calls ClearImage on it with A1 to A3 zero. The halfwords
    /// are x 0 at +16, y 384 + 12n at +18, w 64 at +20 and h 12 at +22, where n is the
    /// sign-extended low halfword of A0. For n = 2 the clear starts at y 408.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void RCEN_CutsceneUnk3_Impl(CpuContext c, IMemory m)
    {
        var mem = (PSMemory) m;
        c.SP = (c.SP - 32u);
        c.A0 = (c.A0 << 16);
        c.A0 = (uint)(((int) c.A0 >> 16) & 0xFFFFFFFF);
        c.V0 = (c.A0 << 1);
        c.V0 += c.A0;
        c.V0 = (c.V0 << 2);
        c.V0 += 384u;
        mem.WriteU16(c.SP + 18u, (ushort) (c.V0 & 0xFFFF));
        c.V0 = 64u;
        mem.WriteU16(c.SP + 20u, (ushort) (c.V0 & 0xFFFF));
        c.V0 = 12u;
        c.A0 = (c.SP + 16u);
        c.A1 = 0u;
        c.A2 = 0u;
        c.A3 = 0u;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU16(c.SP + 16u, (ushort) 0);
        mem.WriteU16(c.SP + 22u, (ushort) (c.V0 & 0xFFFF));
        c.RA = 0x8019D92Cu;
        SoTN_main.ClearImage(c, m);
        c.RA = mem.ReadU32(c.SP + 24u);
        c.SP = (c.SP + 32u);
    }
    /// <summary>
    /// Wrapper with the pre-hook veto.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void RCEN_CutsceneUnk4(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(ScriptFunctions_rcen.RCEN_CutsceneUnk4, c, m)) { return; }
        RCEN_CutsceneUnk4_Impl(c, m);
    }
    /// <summary>
    /// Takes the signed halfword at 0x801B0000 - 11538, which RCEN_CutsceneUnk1 zeroes, as row
    /// index n. It clears that row with RCEN_CutsceneUnk3, then configures the n-th record saved by
    /// RCEN_SetCutsceneScript.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void RCEN_CutsceneUnk4_Impl(CpuContext c, IMemory m)
    {
        var mem = (PSMemory) m;
        c.SP = (c.SP - 24u);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = 0x801B0000u;
        c.S0 -= 11538;
        mem.WriteU32(c.SP + 20u, c.RA);
        c.A0 = (uint)((short) mem.ReadU16(c.S0));
        c.RA = 0x8019D95Cu;
        RCEN_CutsceneUnk3(c, m);
        c.V0 = (uint)((short) mem.ReadU16(c.S0));
        c.V0 = (c.V0 << 2);
        // S0 + 4n + 10 equals -11528 + 4n, the record table, so n = 0 picks the first chain record
        // and n = 1 the second.
        c.V0 = (c.S0 + c.V0);
        c.V1 = mem.ReadU32(c.V0 + 10u);
        c.V0 = 16u;
        mem.WriteU16(c.V1 + 26u, (ushort) (c.V0 & 0xFFFF));
        // Copies shared values into the record: the halfword at -11532 goes to +14, the one at
        // -11546 (set by RCEN_CutsceneUnk1) to +10, and the one at -11548 plus 4 to +8.
        c.V0 = 0x801B0000u;
        c.V0 = mem.ReadU16(c.V0 - 11532u);
        mem.WriteU16(c.V1 + 14u, (ushort) (c.V0 & 0xFFFF));
        c.V0 = 0x801B0000u;
        c.V0 = mem.ReadU16(c.V0 - 11546u);
        mem.WriteU8(c.V1 + 12u, (byte) 0);
        mem.WriteU16(c.V1 + 10u, (ushort) (c.V0 & 0xFFFF));
        c.V0 = 0x801B0000u;
        c.V0 = mem.ReadU16(c.V0 - 11548u);
        c.V0 += 4;
        mem.WriteU16(c.V1 + 8u, (ushort) (c.V0 & 0xFFFF));
        // n is reread from memory after the call. Byte +13 gets 12n - 128 truncated to a byte, so
        // n = 1 stores 140, using the same 12-per-row step as the y value in RCEN_CutsceneUnk3.
        c.A0 = (uint)((short) mem.ReadU16(c.S0));
        c.V0 = 192u;
        mem.WriteU8(c.V1 + 24u, (byte) c.V0);
        c.V0 = 12u;
        mem.WriteU8(c.V1 + 25u, (byte) c.V0);
        c.V0 = 511u;
        mem.WriteU16(c.V1 + 38u, (ushort) (c.V0 & 0xFFFF));
        mem.WriteU16(c.V1 + 50u, (ushort) 0);
        c.V0 = (c.A0 << 1);
        c.V0 += c.A0;
        c.V0 = (c.V0 << 2);
        c.V0 -= 128;
        mem.WriteU8(c.V1 + 13u, (byte) c.V0);
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = (c.SP + 24u);
    }
    /// <summary>
    /// Wrapper: the pre-hook for this script function can veto the call; otherwise the _Impl body
    /// runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void RCEN_DrawCutsceneActorName(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(ScriptFunctions_rcen.RCEN_DrawCutsceneActorName, c, m)) { return; }
        RCEN_DrawCutsceneActorName_Impl(c, m);
    }
}
