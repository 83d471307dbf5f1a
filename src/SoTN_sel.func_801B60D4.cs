using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled.Translation;

namespace Recompiled
{
    public static partial class SoTN_sel
    {
#if false // Left out of the build (see README): needs func_801B60D4_Impl, which nothing defines
        /// <summary>
        /// A script hook runs first; if it returns false the recompiled body is skipped entirely,
        /// so a hook can fully replace this routine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801B60D4(CpuContext c, IMemory m) { if (!PreHook.Run(ScriptFunctions_sel.func_801B60D4, c, m)) return; func_801B60D4_Impl(c, m);        }
#endif
#if false // Left out of the build (see README): needs func_801B4C68, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801B60D4_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 13916u);
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            // Steps of 9 and above take the exit without running anything or advancing, so the
            // machine parks there.
            c.V0 = (uint)(c.V1 < 9u ? 1 : 0);
            // The S0 save appears on both paths so the shared exit always restores a value that
            // was actually saved.
            if (c.V0 == 0u) { a.WriteU32(c.SP + 16u, c.S0); goto L0; }
            a.WriteU32(c.SP + 16u, c.S0);
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 31920u);
            uint _switch_target = c.V0;
            // Jump-table entries are matched against the known case addresses; any other entry
            // falls through to the dispatcher instead of a local label.
            if (_switch_target <= 2149278308u) { if (_switch_target <= 2149278040u) { if (_switch_target == 2149277968u) { goto L1; } if (_switch_target == 2149278040u) { goto L2; } } else { if (_switch_target == 2149278148u) { goto L3; } if (_switch_target == 2149278308u) { goto L4; } } } else { if (_switch_target <= 2149278560u) { if (_switch_target == 2149278520u) { goto L5; } if (_switch_target == 2149278560u) { goto L6; } } else { if (_switch_target == 2149278584u) { goto L7; } if (_switch_target == 2149278620u) { goto L8; } if (_switch_target == 2149278688u) { goto L10; } } }
            Dispatcher.Call(c, m, c.V0);
            return;
        L1:
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15440u);
            // While this word is nonzero the step is not advanced, so the state is retried on the
            // next call.
            if (c.V0 != 0u) { c.V0 = 1u; goto L0; }
            c.V0 = 1u;
            c.V1 = 2148073472u;
            c.V1 = a.ReadU32(c.V1 + 30900u);
            c.At = 2147745792u;
            a.WriteU32(c.At - 14552u, c.V0);
            if (c.V1 != 0u) { c.V0 = 3u; goto L11; }
            // On the fall-through path the 3 is overwritten, giving 2 when the word at +30900 is
            // zero and 3 otherwise.
            c.V0 = 3u;
            c.V0 = 2u;
        L11:
            c.At = 2147745792u;
            a.WriteU32(c.At - 16128u, c.V0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13916u);
            c.V0 = c.V0 + 1u;
            goto L9;
        L2:
            c.RA = 2149278048u;
            func_801B9C80(c, m);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14552u);
            if (c.V0 != 0u) { goto L12; }
            c.At = 2147745792u;
            a.WriteU32(c.At - 16128u, 0u);
            c.RA = 2149278084u;
            SEL_ClearBackbuffer(c, m);
        L12:
            c.V0 = 2148073472u;
            c.V0 = a.ReadU32(c.V0 + 30900u);
            // With the word at +30900 zero, the counter is reset to 256 rather than incremented.
            if (c.V0 == 0u) { goto L13; }
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12384u);
            c.V0 = c.V0 + 1u;
            goto L14;
        L13:
            c.V0 = 256u;
        L14:
            c.At = 2147942400u;
            a.WriteU32(c.At + 12384u, c.V0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13916u);
            c.V0 = c.V0 + 1u;
            goto L9;
        L3:
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 13272u;
            c.S1 = 0u;
        // Nine entities of 188 bytes from +13272, indices 0 to 8.
        L15:
            Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 2149278168u;
            Dispatcher.Call(c, m, 2149272368u);
            c.S1 = c.S1 + 1u;
            c.V0 = (uint)((int)c.S1 < 9 ? 1 : 0);
            if (c.V0 != 0u) { c.S0 = c.S0 + 188u; goto L15; }
            c.S0 = c.S0 + 188u;
            c.S0 = 2147745792u;
            c.S0 = c.S0 - 14380u;
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 30900u);
            c.V1 = a.ReadU32(c.S0);
            c.At = 2149384192u;
            a.WriteU32(c.At + 27428u, 0u);
            c.At = 2149318656u;
            a.WriteU32(c.At - 12240u, 0u);
            // The low half of the word at +30900 minus one is stored, so 0 wraps to 0xFFFF.
            c.V0 = c.V0 - 1u;
            c.At = 2147942400u;
            a.WriteU16(c.At + 14824u, (ushort)c.V0);
            c.A0 = 22u;
            // Each call reloads the pointer from the table rather than reusing the previous value.
            c.RA = 2149278240u;
            Dispatcher.Call(c, m, c.V1);
            c.V0 = a.ReadU32(c.S0);
            c.A0 = 0u;
            c.RA = 2149278256u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.S0);
            c.A0 = 32773u;
            c.RA = 2149278272u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14376u);
            c.A0 = 32768u;
            c.RA = 2149278292u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13916u);
            c.V0 = c.V0 + 1u;
            goto L9;
        L4:
            c.S1 = 3u;
            c.RA = 2149278316u;
            func_801B5A7C(c, m);
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 14024u;
            c.A0 = c.S0;
            c.RA = 2149278332u;
            SEL_EntityCutscene(c, m);
            c.RA = 2149278340u;
            func_801B4C68(c, m);
            c.RA = 2149278348u;
            Dispatcher.Call(c, m, 2149274012u);
            c.RA = 2149278356u;
            func_801B4D78(c, m);
            c.RA = 2149278364u;
            func_801B4DE0(c, m);
            c.A1 = 65535u;
            c.A0 = c.S0 - 186u;
        L16:
            Interrupts.Poll(c, m);
            c.V1 = 2149384192u;
            c.V1 = a.ReadU32(c.V1 + 27428u);
            // Adding 0xFFFF to a negative value before the arithmetic shift rounds toward zero:
            // -98304 gives -1, where a bare shift would give -2.
            if ((int)c.V1 >= 0) { goto L17; }
            c.S1 = c.S1 + 1u;
            c.V1 = c.V1 + c.A1;
            goto L18;
        L17:
            c.S1 = c.S1 + 1u;
        L18:
            c.V0 = a.ReadU16(c.A0 + 128u);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 + c.V0;
            // Field +2 becomes field +130 plus the integer part of the shared fixed-point offset.
            a.WriteU16(c.A0, (ushort)c.V1);
            c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
            if (c.V0 == 0u) { goto L19; }
            c.A0 = c.A0 + 188u;
            goto L16;
        L19:
            c.A0 = c.A0 + 188u;
            c.V0 = 2149318656u;
            c.V0 = a.ReadU32(c.V0 - 12240u);
            // Without the flag cleared in the earlier state the step stays here and only the five
            // entity positions are refreshed.
            if (c.V0 == 0u) { c.S1 = 0u; goto L0; }
            c.S1 = 0u;
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 13272u;
        L20:
            Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 2149278460u;
            Dispatcher.Call(c, m, 2149272368u);
            c.S1 = c.S1 + 1u;
            c.V0 = (uint)((int)c.S1 < 9 ? 1 : 0);
            if (c.V0 != 0u) { c.S0 = c.S0 + 188u; goto L20; }
            c.S0 = c.S0 + 188u;
            c.S1 = 0u;
        // S0 continues from the end of the first loop, so the two loops together cover entities 0
        // to 17.
        L21:
            Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 2149278488u;
            Dispatcher.Call(c, m, 2149272368u);
            c.S1 = c.S1 + 1u;
            c.V0 = (uint)((int)c.S1 < 9 ? 1 : 0);
            if (c.V0 != 0u) { c.S0 = c.S0 + 188u; goto L21; }
            c.S0 = c.S0 + 188u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13916u);
            c.V0 = c.V0 + 1u;
            goto L9;
        L5:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9612u;
            // All three colour arguments are zero, so the area is filled with 0.
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            c.RA = 2149278544u;
            SoTN_main.ClearImage(c, m);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13916u);
            c.V0 = c.V0 + 1u;
            goto L9;
        L6:
            c.RA = 2149278568u;
            SetTitleDisplayBuffer256(c, m);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13916u);
            c.V0 = c.V0 + 1u;
            goto L9;
        L7:
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14380u);
            c.A0 = 0u;
            c.RA = 2149278604u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13916u);
            c.V0 = c.V0 + 1u;
            goto L9;
        L8:
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 14024u;
            c.RA = 2149278636u;
            func_801B79D4(c, m);
            // A zero result keeps this state for the next call.
            if (c.V0 == 0u) { c.V1 = 1u; goto L0; }
            c.V1 = 1u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13916u);
            c.At = 2147942400u;
            a.WriteU16(c.At + 13504u, (ushort)0);
            c.At = 2149318656u;
            // The last state counts only while this word is zero, so setting it here holds that
            // counter until something clears it.
            a.WriteU32(c.At - 15388u, c.V1);
            c.V0 = c.V0 + 1u;
        // Common tail: every completed state stores step + 1.
        L9:
            c.At = 2147745792u;
            a.WriteU32(c.At - 13916u, c.V0);
            goto L0;
        // This state never writes the step, so it repeats on every call.
        L10:
            c.RA = 2149278696u;
            func_801B4FFC(c, m);
            c.V0 = 2149318656u;
            c.V0 = a.ReadU32(c.V0 - 15388u);
            if (c.V0 != 0u) { goto L0; }
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12384u);
            c.V0 = c.V0 + 1u;
            c.At = 2147942400u;
            a.WriteU32(c.At + 12384u, c.V0);
        L0:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
#endif
        [MethodImpl(MethodImplOptions.NoInlining)] public static void CutsceneUnk1_sel(CpuContext c, IMemory m) { if (!PreHook.Run(ScriptFunctions_sel.CutsceneUnk1_sel, c, m)) return; CutsceneUnk1_sel_Impl(c, m);        }
        [MethodImpl(MethodImplOptions.NoInlining)] public static void CutsceneUnk1_sel_Impl(CpuContext c, IMemory m)
        {
            // Both leading fields become 2, the line index and related fields are zeroed, and the
            // byte at -15509 becomes 8.
            PSMemory a = (PSMemory)m;
            c.V0 = 2u;
            c.At = 2149318656u;
            a.WriteU16(c.At - 15520u, (ushort)c.V0);
            c.At = 2149318656u;
            a.WriteU16(c.At - 15522u, (ushort)c.V0);
            c.V0 = 2149318656u;
            c.V0 = a.ReadU16(c.V0 - 15524u);
            c.V1 = 8u;
            c.At = 2149318656u;
            a.WriteU16(c.At - 15518u, (ushort)0);
            c.At = 2149318656u;
            a.WriteU16(c.At - 15514u, (ushort)0);
            c.At = 2149318656u;
            a.WriteU8(c.At - 15510u, (byte)0);
            c.At = 2149318656u;
            a.WriteU8(c.At - 15509u, (byte)(c.V1 & 0xFF));
            // The value at -15524 plus 20, for example 100 gives 120.
            c.V0 = c.V0 + 20u;
            c.At = 2149318656u;
            a.WriteU16(c.At - 15526u, (ushort)c.V0);
        }
        [MethodImpl(MethodImplOptions.NoInlining)] public static void SetCutsceneScript_sel(CpuContext c, IMemory m) { if (!PreHook.Run(ScriptFunctions_sel.SetCutsceneScript_sel, c, m)) return; SetCutsceneScript_sel_Impl(c, m);        }
        /// <summary>
        /// A0 is the script pointer. Returns 1 after setting up the records, or 0 when the call
        /// returns -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void SetCutsceneScript_sel_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            c.A0 = 6u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 7u;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.RA = 2149278888u;
            Dispatcher.Call(c, m, c.V0);
            c.S0 = 2149318656u;
            c.S0 = c.S0 - 15476u;
            c.V0 = c.V0 << 16;
            // Only the low 16 bits are compared, so 0x0001FFFF also counts as -1.
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 4294967295u;
            if (c.V0 == c.V1) { goto L0; }
            a.WriteU32(c.S0, c.V0);
            goto L1;
        L0:
            a.WriteU32(c.S0, c.V0);
            // On failure the slot written first is left at zero, not -1.
            a.WriteU32(c.S0, 0u);
            c.V0 = 0u;
            goto L2;
        L1:
            c.At = 2149318656u;
            a.WriteU32(c.At - 15532u, c.S1);
            c.At = 2149318656u;
            a.WriteU16(c.At - 15472u, (ushort)0);
            c.At = 2149318656u;
            // V1 still holds 0xFFFFFFFF from the comparison.
            a.WriteU32(c.At - 15480u, c.V1);
            c.At = 2149318656u;
            a.WriteU32(c.At - 15484u, c.V1);
            c.RA = 2149278968u;
            CutsceneUnk1_sel(c, m);
            c.V1 = a.ReadU32(c.S0);
            // Index times 52: 3x, then 12x, then 13x, then 52x; index 2 gives offset 104 into the
            // record table.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.V0 = c.V0 + c.V1;
            c.At = 2149318656u;
            a.WriteU32(c.At - 15508u, c.V0);
            // Each record's first word links to the next; eight linked records get field +50 set
            // to 8, and the first six are saved at -15508 through -15488.
            c.V1 = a.ReadU32(c.V0);
            c.A2 = 8u;
            a.WriteU16(c.V0 + 50u, (ushort)c.A2);
            c.At = 2149318656u;
            a.WriteU32(c.At - 15504u, c.V1);
            c.V0 = a.ReadU32(c.V1);
            a.WriteU16(c.V1 + 50u, (ushort)c.A2);
            c.At = 2149318656u;
            a.WriteU32(c.At - 15500u, c.V0);
            c.V1 = a.ReadU32(c.V0);
            a.WriteU16(c.V0 + 50u, (ushort)c.A2);
            c.At = 2149318656u;
            a.WriteU32(c.At - 15496u, c.V1);
            c.A0 = a.ReadU32(c.V1);
            a.WriteU16(c.V1 + 50u, (ushort)c.A2);
            c.At = 2149318656u;
            a.WriteU32(c.At - 15492u, c.A0);
            c.A1 = a.ReadU32(c.A0);
            c.V0 = 1u;
            a.WriteU16(c.A0 + 50u, (ushort)c.A2);
            c.At = 2149318656u;
            a.WriteU32(c.At - 15488u, c.A1);
            c.V1 = a.ReadU32(c.A1);
            c.A0 = 4u;
            a.WriteU8(c.A1 + 7u, (byte)c.A0);
            c.A0 = 3u;
            a.WriteU16(c.A1 + 50u, (ushort)c.A2);
            a.WriteU8(c.V1 + 7u, (byte)c.A0);
            c.A0 = 127u;
            a.WriteU8(c.V1 + 18u, (byte)c.A0);
            a.WriteU8(c.V1 + 6u, (byte)c.A0);
            c.A0 = 4u;
            a.WriteU8(c.V1 + 42u, (byte)0);
            a.WriteU8(c.V1 + 30u, (byte)0);
            a.WriteU8(c.V1 + 41u, (byte)0);
            a.WriteU8(c.V1 + 29u, (byte)0);
            a.WriteU8(c.V1 + 17u, (byte)0);
            a.WriteU8(c.V1 + 5u, (byte)0);
            a.WriteU8(c.V1 + 40u, (byte)0);
            a.WriteU8(c.V1 + 28u, (byte)0);
            a.WriteU8(c.V1 + 16u, (byte)0);
            a.WriteU8(c.V1 + 4u, (byte)0);
            a.WriteU16(c.V1 + 32u, (ushort)c.A0);
            a.WriteU16(c.V1 + 8u, (ushort)c.A0);
            c.A0 = 248u;
            a.WriteU16(c.V1 + 44u, (ushort)c.A0);
            a.WriteU16(c.V1 + 20u, (ushort)c.A0);
            c.A0 = 509u;
            a.WriteU16(c.V1 + 38u, (ushort)c.A0);
            a.WriteU16(c.V1 + 50u, (ushort)c.A2);
            c.V1 = a.ReadU32(c.V1);
            c.A0 = 1u;
            a.WriteU8(c.V1 + 7u, (byte)c.A0);
            c.A0 = 16u;
            a.WriteU8(c.V1 + 6u, (byte)c.A0);
            a.WriteU8(c.V1 + 5u, (byte)c.A0);
            a.WriteU8(c.V1 + 4u, (byte)c.A0);
            c.A0 = 3u;
            a.WriteU16(c.V1 + 8u, (ushort)c.A0);
            c.A0 = 47u;
            a.WriteU16(c.V1 + 10u, (ushort)c.A0);
            c.A0 = 74u;
            a.WriteU8(c.V1 + 13u, (byte)c.A0);
            c.A0 = 508u;
            a.WriteU16(c.V1 + 38u, (ushort)c.A0);
            a.WriteU16(c.V1 + 50u, (ushort)c.A2);
        L2:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        [MethodImpl(MethodImplOptions.NoInlining)] public static void CutsceneUnk3_sel(CpuContext c, IMemory m) { if (!PreHook.Run(ScriptFunctions_sel.CutsceneUnk3_sel, c, m)) return; CutsceneUnk3_sel_Impl(c, m);        }
        /// <summary>
        /// The area cleared is 64 wide and 12 high at y = index * 12 + 384, for example index 2
        /// gives y = 408.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void CutsceneUnk3_sel_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 384u;
            a.WriteU16(c.SP + 18u, (ushort)c.V0);
            c.V0 = 64u;
            a.WriteU16(c.SP + 20u, (ushort)c.V0);
            c.V0 = 12u;
            c.A0 = c.SP + 16u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU16(c.SP + 16u, (ushort)0);
            a.WriteU16(c.SP + 22u, (ushort)c.V0);
            c.RA = 2149279380u;
            SoTN_main.ClearImage(c, m);
            c.RA = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 32u;
        }
        [MethodImpl(MethodImplOptions.NoInlining)] public static void CutsceneUnk4_sel(CpuContext c, IMemory m) { if (!PreHook.Run(ScriptFunctions_sel.CutsceneUnk4_sel, c, m)) return; CutsceneUnk4_sel_Impl(c, m);        }
        [MethodImpl(MethodImplOptions.NoInlining)] public static void CutsceneUnk4_sel_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = 2149318656u;
            c.S0 = c.S0 - 15518u;
            a.WriteU32(c.SP + 20u, c.RA);
            // The current line index, read signed.
            c.A0 = (uint)(short)a.ReadU16(c.S0);
            c.RA = 2149279428u;
            CutsceneUnk3_sel(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S0);
            c.V0 = c.V0 << 2;
            // S0 + 10 is -15508, so indices 0 to 5 select the six record pointers saved by
            // SetCutsceneScript_sel; index 6 would hit the -1 stored at -15484.
            c.V0 = c.S0 + c.V0;
            c.V1 = a.ReadU32(c.V0 + 10u);
            c.V0 = 16u;
            a.WriteU16(c.V1 + 26u, (ushort)c.V0);
            c.V0 = 2149318656u;
            c.V0 = a.ReadU16(c.V0 - 15512u);
            a.WriteU16(c.V1 + 14u, (ushort)c.V0);
            c.V0 = 2149318656u;
            c.V0 = a.ReadU16(c.V0 - 15526u);
            a.WriteU8(c.V1 + 12u, (byte)0);
            a.WriteU16(c.V1 + 10u, (ushort)c.V0);
            c.V0 = 2149318656u;
            c.V0 = a.ReadU16(c.V0 - 15528u);
            c.V0 = c.V0 + 4u;
            a.WriteU16(c.V1 + 8u, (ushort)c.V0);
            c.A0 = (uint)(short)a.ReadU16(c.S0);
            c.V0 = 192u;
            a.WriteU8(c.V1 + 24u, (byte)c.V0);
            c.V0 = 12u;
            a.WriteU8(c.V1 + 25u, (byte)c.V0);
            c.V0 = 511u;
            a.WriteU16(c.V1 + 38u, (ushort)c.V0);
            // Clears the 8 written to field +50 during setup.
            a.WriteU16(c.V1 + 50u, (ushort)0);
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            // The stored byte equals the low byte of the strip's y in CutsceneUnk3_sel: index 1
            // gives -116, byte 0x8C, the same as 396 & 0xFF.
            c.V0 = c.V0 - 128u;
            a.WriteU8(c.V1 + 13u, (byte)c.V0);
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        [MethodImpl(MethodImplOptions.NoInlining)] public static void DrawCutsceneActorName_sel(CpuContext c, IMemory m) { if (!PreHook.Run(ScriptFunctions_sel.DrawCutsceneActorName_sel, c, m)) return; DrawCutsceneActorName_sel_Impl(c, m);        }
    }
}
