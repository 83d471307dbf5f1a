/*
 * Builds and runs a cutscene's text display and timed script on emulated memory, keeping shared
 * state in a block at 0x801D0000. A script setup step requests a chain of 52-byte drawing
 * elements, records their addresses and resets the layout fields. Per-row and per-name steps then
 * clear frame-buffer bands and aim elements at them. A separate end step arms a cursor and counter
 * that the runner advances on each call, executing every command that is due. Each method without
 * the _Impl suffix runs its pre-hook first and only then its _Impl body; arguments and results
 * travel in CpuContext registers.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System;
using System.Runtime.CompilerServices;

#pragma warning disable
namespace Recompiled
{
    public static partial class SoTN_lib
    {
        /// <summary>
        /// Every wrapper follows this shape: PreHook.Run gets the matching ScriptFunctions_lib
        /// delegate with the context and memory, and a false result skips the _Impl body, leaving
        /// registers and memory as the hook left them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CutsceneUnk1_lib(CpuContext c, IMemory m)
        {
            // Run pre-hooks
            if (!PreHook.Run((Func<CpuContext, IMemory, bool>)Recompiled.Translation.ScriptFunctions_lib.CutsceneUnk1_lib, c, m)) return;

            // Implementation
            CutsceneUnk1_lib_Impl(c, m);
        }

        /// <summary>
        /// Resets the layout fields of the shared block: +0x51E4 and +0x51E2 become 66, the
        /// halfwords +0x51E6 and +0x51EA and the byte +0x51EE become 0, and the byte +0x51EF
        /// becomes 8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CutsceneUnk1_lib_Impl(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if m is not a PSMemory, so every body here
            // needs that memory type.
            var mem = (PSMemory)m;
            c.V0 = 66u;
            c.At = 0x801D0000u;
            mem.WriteU16(c.At + 0x51E4u, (ushort)c.V0);
            c.At = 0x801D0000u;
            mem.WriteU16(c.At + 0x51E2u, (ushort)c.V0);
            c.V0 = 0x801D0000u;
            // Read before the stores that follow; +0x51DE ends up as this value plus 20 (100 gives
            // 120) and later feeds the halfword at element offset 10 in CutsceneUnk4.
            c.V0 = mem.ReadU16(c.V0 + 0x51E0u);
            c.V1 = 8u;
            c.At = 0x801D0000u;
            // +0x51E6 is the signed row index CutsceneUnk4 reads, so after this call it targets
            // row 0.
            mem.WriteU16(c.At + 0x51E6u, (ushort)0);
            c.At = 0x801D0000u;
            mem.WriteU16(c.At + 0x51EAu, (ushort)0);
            c.At = 0x801D0000u;
            mem.WriteU8(c.At + 0x51EEu, (byte)0);
            c.At = 0x801D0000u;
            mem.WriteU8(c.At + 0x51EFu, (byte)c.V1);
            c.V0 = c.V0 + 20u;
            c.At = 0x801D0000u;
            mem.WriteU16(c.At + 0x51DEu, (ushort)c.V0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetCutsceneScript_lib(CpuContext c, IMemory m)
        {
            // Run pre-hooks
            if (!PreHook.Run((Func<CpuContext, IMemory, bool>)Recompiled.Translation.ScriptFunctions_lib.SetCutsceneScript_lib, c, m)) return;

            // Implementation
            SetCutsceneScript_lib_Impl(c, m);
        }

        /// <summary>
        /// Takes a pointer in A0 and requests elements from the routine whose address is stored at
        /// 0x8003C7B8, with A0 = 6 and A1 = 7. On success it records the chain and the pointer in
        /// the shared block and returns 1 in V0; when the request yields -1 it returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetCutsceneScript_lib_Impl(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // The 32-byte frame saves S1, RA and S0 so the indirect call and CutsceneUnk1 may
            // clobber them; both branches restore them at the end.
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 20u, c.S1);
            // S1 keeps the caller's pointer across the call because A0 is reused as an argument.
            c.S1 = c.A0;
            c.A0 = 6u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3848u);
            c.A1 = 7u;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.RA = 0x801B9668u;
            Dispatcher.Call(c, m, c.V0);
            c.S0 = 0x801D0000u;
            c.S0 = c.S0 + 0x5210u;
            // The result is sign-extended from 16 bits, so 0xFFFF becomes uint.MaxValue, which is
            // the failure case tested next.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = uint.MaxValue;
            if (c.V0 != c.V1)
            {
                // +0x5210 keeps the element index and +0x51D8 the caller's pointer, +0x5214 is
                // cleared, and +0x520C and +0x5208 get -1, the value V1 still holds from the
                // comparison.
                mem.WriteU32(c.S0, c.V0);
                c.At = 0x801D0000u;
                mem.WriteU32(c.At + 0x51D8u, c.S1);
                c.At = 0x801D0000u;
                mem.WriteU16(c.At + 0x5214u, (ushort)0);
                c.At = 0x801D0000u;
                mem.WriteU32(c.At + 0x520Cu, c.V1);
                c.At = 0x801D0000u;
                mem.WriteU32(c.At + 0x5208u, c.V1);
                c.RA = 0x801B96B8u;
                // V1 is reloaded from +0x5210 afterwards because CutsceneUnk1 overwrites V0 and
                // V1; S0 and S1 survive it.
                CutsceneUnk1_lib(c, m);
                c.V1 = mem.ReadU32(c.S0);
                // Turns index i into an address: ((3i << 2) + i) << 2 = 52i, added to 0x80086FEC,
                // so index 2 gives 0x80087054.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6FECu;
                c.V0 = c.V0 + c.V1;
                c.At = 0x801D0000u;
                // The chain is walked through the next pointer at element offset 0. Successive
                // element addresses go into the six words +0x51F0 to +0x5204, and each element's
                // halfword at offset 50 is set to 8.
                mem.WriteU32(c.At + 0x51F0u, c.V0);
                c.V1 = mem.ReadU32(c.V0);
                c.A2 = 8u;
                mem.WriteU16(c.V0 + 50u, (ushort)c.A2);
                c.At = 0x801D0000u;
                mem.WriteU32(c.At + 0x51F4u, c.V1);
                c.V0 = mem.ReadU32(c.V1);
                mem.WriteU16(c.V1 + 50u, (ushort)c.A2);
                c.At = 0x801D0000u;
                mem.WriteU32(c.At + 0x51F8u, c.V0);
                c.V1 = mem.ReadU32(c.V0);
                mem.WriteU16(c.V0 + 50u, (ushort)c.A2);
                c.At = 0x801D0000u;
                mem.WriteU32(c.At + 0x51FCu, c.V1);
                c.A0 = mem.ReadU32(c.V1);
                mem.WriteU16(c.V1 + 50u, (ushort)c.A2);
                c.At = 0x801D0000u;
                mem.WriteU32(c.At + 0x5200u, c.A0);
                c.A1 = mem.ReadU32(c.A0);
                c.V0 = 1u;
                mem.WriteU16(c.A0 + 50u, (ushort)c.A2);
                c.At = 0x801D0000u;
                mem.WriteU32(c.At + 0x5204u, c.A1);
                // The element at +0x5204 gets byte 7 = 4. Its unrecorded successor gets byte 7 =
                // 3, the byte groups at 4, 16, 28 and 40 get 255, 0, 0, halfwords 8 and 32 get 4,
                // halfwords 20 and 44 get 248, and halfword 38 gets 509.
                c.V1 = mem.ReadU32(c.A1);
                c.A0 = 4u;
                mem.WriteU8(c.A1 + 7u, (byte)c.A0);
                c.A0 = 3u;
                mem.WriteU16(c.A1 + 50u, (ushort)c.A2);
                c.A1 = 255u;
                mem.WriteU8(c.V1 + 7u, (byte)c.A0);
                c.A0 = 4u;
                mem.WriteU8(c.V1 + 40u, (byte)c.A1);
                mem.WriteU8(c.V1 + 28u, (byte)c.A1);
                mem.WriteU8(c.V1 + 16u, (byte)c.A1);
                mem.WriteU8(c.V1 + 4u, (byte)c.A1);
                mem.WriteU8(c.V1 + 41u, (byte)0);
                mem.WriteU8(c.V1 + 29u, (byte)0);
                mem.WriteU8(c.V1 + 17u, (byte)0);
                mem.WriteU8(c.V1 + 5u, (byte)0);
                mem.WriteU8(c.V1 + 42u, (byte)0);
                mem.WriteU8(c.V1 + 30u, (byte)0);
                mem.WriteU8(c.V1 + 18u, (byte)0);
                mem.WriteU8(c.V1 + 6u, (byte)0);
                mem.WriteU16(c.V1 + 32u, (ushort)c.A0);
                mem.WriteU16(c.V1 + 8u, (ushort)c.A0);
                c.A0 = 248u;
                mem.WriteU16(c.V1 + 44u, (ushort)c.A0);
                mem.WriteU16(c.V1 + 20u, (ushort)c.A0);
                c.A0 = 509u;
                mem.WriteU16(c.V1 + 38u, (ushort)c.A0);
                mem.WriteU16(c.V1 + 50u, (ushort)c.A2);
                // The next element after that gets byte 7 = 1, halfword 8 = 3, halfword 10 = 47,
                // byte 13 = 74, bytes 4 to 6 = 255 and halfword 38 = 508.
                c.V1 = mem.ReadU32(c.V1);
                c.A0 = 1u;
                mem.WriteU8(c.V1 + 7u, (byte)c.A0);
                c.A0 = 3u;
                mem.WriteU16(c.V1 + 8u, (ushort)c.A0);
                c.A0 = 47u;
                mem.WriteU16(c.V1 + 10u, (ushort)c.A0);
                c.A0 = 74u;
                mem.WriteU8(c.V1 + 13u, (byte)c.A0);
                c.A0 = 508u;
                mem.WriteU8(c.V1 + 6u, (byte)c.A1);
                mem.WriteU8(c.V1 + 5u, (byte)c.A1);
                mem.WriteU8(c.V1 + 4u, (byte)c.A1);
                mem.WriteU16(c.V1 + 38u, (ushort)c.A0);
                mem.WriteU16(c.V1 + 50u, (ushort)c.A2);
            }
            else
            {
                // On failure the index word at +0x5210 ends up 0 and V0 returns 0; no other shared
                // field is touched.
                mem.WriteU32(c.S0, c.V0);
                mem.WriteU32(c.S0, 0u);
                c.V0 = 0u;
            }
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CutsceneUnk3_lib(CpuContext c, IMemory m)
        {
            // Run pre-hooks
            if (!PreHook.Run((Func<CpuContext, IMemory, bool>)Recompiled.Translation.ScriptFunctions_lib.CutsceneUnk3_lib, c, m)) return;

            // Implementation
            CutsceneUnk3_lib_Impl(c, m);
        }

        /// <summary>
        /// Clears one band with ClearImage using a RECT of halfwords x, y, w, h built at SP+16,
        /// with colour arguments A1 to A3 all 0. The band is x = 64, y = 384 + 12n, w = 64, h = 12,
        /// where n is A0 sign-extended from 16 bits, so n = 2 starts the band at y = 408.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CutsceneUnk3_lib_Impl(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            c.V1 = 64u;
            // Sign extension lets a negative n move the band above 384; n = -1 gives y = 372.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 384u;
            mem.WriteU16(c.SP + 18u, (ushort)c.V0);
            c.V0 = 12u;
            c.A0 = c.SP + 16u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU16(c.SP + 16u, (ushort)c.V1);
            mem.WriteU16(c.SP + 20u, (ushort)c.V1);
            mem.WriteU16(c.SP + 22u, (ushort)c.V0);
            c.RA = 0x801B9850u;
            SoTN_main.ClearImage(c, m);
            c.RA = mem.ReadU32(c.SP + 24u);
            c.SP = c.SP + 32u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CutsceneUnk4_lib(CpuContext c, IMemory m)
        {
            // Run pre-hooks
            if (!PreHook.Run((Func<CpuContext, IMemory, bool>)Recompiled.Translation.ScriptFunctions_lib.CutsceneUnk4_lib, c, m)) return;

            // Implementation
            CutsceneUnk4_lib_Impl(c, m);
        }

        /// <summary>
        /// Prepares the row chosen by the signed index at +0x51E6. It clears that row's band
        /// through CutsceneUnk3, then configures the element whose address SetCutsceneScript stored
        /// at +0x51F0 + 4·index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CutsceneUnk4_lib_Impl(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = 0x801D0000u;
            c.S0 = c.S0 + 0x51E6u;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.A0 = (uint)(short)mem.ReadU16(c.S0);
            c.RA = 0x801B9880u;
            CutsceneUnk3_lib(c, m);
            // The index is reread after the call; S0 + 4·index + 10 equals +0x51F0 + 4·index, so
            // index 0 picks the first recorded element.
            c.V0 = (uint)(short)mem.ReadU16(c.S0);
            c.V0 = c.V0 << 2;
            c.V0 = c.S0 + c.V0;
            c.V1 = mem.ReadU32(c.V0 + 10u);
            c.V0 = 17u;
            // Halfword 26 = 17, halfword 14 = the halfword at +0x51EC, halfword 10 = +0x51DE, and
            // halfword 8 = +0x51DC plus 4. Byte 12 = 0, bytes 24 and 25 = 192 and 12, halfword 38
            // = 511 and halfword 50 = 0.
            mem.WriteU16(c.V1 + 26u, (ushort)c.V0);
            c.V0 = 0x801D0000u;
            c.V0 = mem.ReadU16(c.V0 + 0x51ECu);
            mem.WriteU16(c.V1 + 14u, (ushort)c.V0);
            c.V0 = 0x801D0000u;
            c.V0 = mem.ReadU16(c.V0 + 0x51DEu);
            mem.WriteU8(c.V1 + 12u, (byte)0);
            mem.WriteU16(c.V1 + 10u, (ushort)c.V0);
            c.V0 = 0x801D0000u;
            c.V0 = mem.ReadU16(c.V0 + 0x51DCu);
            c.V0 = c.V0 + 4u;
            mem.WriteU16(c.V1 + 8u, (ushort)c.V0);
            c.A0 = (uint)(short)mem.ReadU16(c.S0);
            c.V0 = 192u;
            mem.WriteU8(c.V1 + 24u, (byte)c.V0);
            c.V0 = 12u;
            mem.WriteU8(c.V1 + 25u, (byte)c.V0);
            c.V0 = 511u;
            mem.WriteU16(c.V1 + 38u, (ushort)c.V0);
            mem.WriteU16(c.V1 + 50u, (ushort)0);
            // Byte 13 is 12·index - 128 truncated to 8 bits, which equals the cleared band's y
            // (384 + 12·index) modulo 256; index 2 gives 152 both ways.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - 128u;
            mem.WriteU8(c.V1 + 13u, (byte)c.V0);
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawCutsceneActorName_lib(CpuContext c, IMemory m)
        {
            // Run pre-hooks
            if (!PreHook.Run((Func<CpuContext, IMemory, bool>)Recompiled.Translation.ScriptFunctions_lib.DrawCutsceneActorName_lib, c, m)) return;

            // Implementation
            DrawCutsceneActorName_lib_Impl(c, m);
        }

        /// <summary>
        /// Draws the name picked by the low 16 bits of A0 for the entity in A1. It finds a byte
        /// string through the pointer table at 0x80181A60, counts its glyphs and requests that many
        /// elements, then lays one glyph per element in a row. If the request fails, the A1 entity
        /// is destroyed instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawCutsceneActorName_lib_Impl(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 20u, c.S1);
            // S1 holds the entity and S0 the name id across the indirect call.
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            // Table entries are 4 bytes, so id 3 reads the pointer at 0x80181A6C.
            c.V0 = c.S0 & 0xFFFFu;
            c.V0 = c.V0 << 2;
            c.A1 = 0u;
            mem.WriteU32(c.SP + 24u, c.RA);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.A2 = mem.ReadU32(c.At + 0x1A60u);
            c.V0 = 255u;
            // The first pass counts glyphs. A byte other than 0 and 255 counts once, a 255
            // followed by a nonzero byte counts once for the pair, zero bytes are skipped, and the
            // pair 255, 0 ends the scan.
            while (true)
            {
                // Interrupts are polled once per iteration, as in every loop in this file.
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.A2);
                if (c.V1 != c.V0)
                {
                    c.A2 = c.A2 + 1u;
                }
                else
                {
                    c.A2 = c.A2 + 1u;
                    c.V1 = mem.ReadU8(c.A2);
                    if (c.V1 == 0u)
                    {
                        c.A2 = c.A2 + 1u;
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                if (c.V1 != 0u)
                {
                    c.A1 = c.A1 + 1u;
                }
            }
            c.A0 = 6u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3848u);
            // The count goes in A1, truncated to 16 bits, with A0 = 6, the same request shape as
            // in SetCutsceneScript.
            c.A1 = c.A1 & 0xFFFFu;
            c.RA = 0x801B9994u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A1 != c.V0)
            {
                // Uses the same 52-byte stride from 0x80086FEC as SetCutsceneScript, and stores
                // the index at +0x520C.
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6FECu;
                c.A0 = c.V0 + c.V1;
                c.V1 = 0x801D0000u;
                c.V1 = c.V1 + 0x520Cu;
                c.V0 = c.S0 & 0xFFFFu;
                c.V0 = c.V0 << 2;
                mem.WriteU32(c.V1, c.A1);
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.A2 = mem.ReadU32(c.At + 0x1A60u);
                // A computed address of 0 skips the layout; otherwise filling continues until an
                // element's next pointer at offset 0 is 0.
                if (c.A0 == 0u)
                {
                    c.A3 = 56u;
                }
                else
                {
                    c.A3 = 56u;
                    // Every glyph element gets byte 7 = 6, halfword 26 = 30, halfword 14 = 406,
                    // bytes 24 and 25 = 8, halfword 38 = 511 and halfword 50 = 8. T0 points at
                    // +0x51E0, whose value plus 6 becomes halfword 10.
                    c.T4 = 6u;
                    c.T3 = 30u;
                    c.T2 = 406u;
                    c.T1 = 511u;
                    c.A1 = 8u;
                    c.T0 = c.V1 - 44u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V1 = mem.ReadU8(c.A2);
                        // A zero byte moves x on by 4 without using an element; continue jumps to
                        // the loop test with the same element, which the next glyph then fills.
                        if (c.V1 != 0u)
                        {
                            c.A2 = c.A2 + 1u;
                        }
                        else
                        {
                            c.A2 = c.A2 + 1u;
                            c.A3 = c.A3 + 4u;
                            continue;
                        }
                        // Glyph byte b gives byte 12 = (b & 15)·8 and byte 13 = (b & 240)/2, so
                        // 0x23 gives 24 and 16.
                        c.V0 = c.V1 & 15u;
                        c.V0 = c.V0 << 3;
                        mem.WriteU8(c.A0 + 12u, (byte)c.V0);
                        c.V0 = c.V1 & 240u;
                        c.V0 = c.V0 >> 1;
                        mem.WriteU8(c.A0 + 7u, (byte)c.T4);
                        mem.WriteU16(c.A0 + 26u, (ushort)c.T3);
                        mem.WriteU16(c.A0 + 14u, (ushort)c.T2);
                        mem.WriteU8(c.A0 + 13u, (byte)c.V0);
                        mem.WriteU8(c.A0 + 25u, (byte)c.A1);
                        mem.WriteU8(c.A0 + 24u, (byte)c.A1);
                        mem.WriteU16(c.A0 + 38u, (ushort)c.T1);
                        mem.WriteU16(c.A0 + 50u, (ushort)c.A1);
                        // x starts at 56 and grows by 8 per glyph, so glyph, zero byte, glyph
                        // places the glyphs at 56 and 68.
                        mem.WriteU16(c.A0 + 8u, (ushort)c.A3);
                        c.V0 = mem.ReadU16(c.T0);
                        c.A3 = c.A3 + 8u;
                        c.V0 = c.V0 + 6u;
                        mem.WriteU16(c.A0 + 10u, (ushort)c.V0);
                        c.A0 = mem.ReadU32(c.A0);
                    } while (c.A0 != 0u);
                }
            }
            else
            {
                c.V0 = c.A1 << 1;
                c.A0 = c.S1;
                c.RA = 0x801B99B0u;
                // With no elements available the name is not drawn, and the entity passed in A1 is
                // destroyed.
                DestroyEntity_lib(c, m);
            }
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetCutsceneEnd_lib(CpuContext c, IMemory m)
        {
            // Run pre-hooks
            if (!PreHook.Run((Func<CpuContext, IMemory, bool>)Recompiled.Translation.ScriptFunctions_lib.SetCutsceneEnd_lib, c, m)) return;

            // Implementation
            SetCutsceneEnd_lib_Impl(c, m);
        }

        /// <summary>
        /// Arms the runner: the cursor word +0x5218 becomes A0 plus 0x100000, the counter +0x5216
        /// is reset to 0, and +0x5214 is set to 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetCutsceneEnd_lib_Impl(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x100000u;
            c.A0 = c.A0 + c.V0;
            c.V0 = 1u;
            c.At = 0x801D0000u;
            mem.WriteU32(c.At + 0x5218u, c.A0);
            c.At = 0x801D0000u;
            mem.WriteU16(c.At + 0x5216u, (ushort)0);
            c.At = 0x801D0000u;
            mem.WriteU16(c.At + 0x5214u, (ushort)c.V0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CutsceneRun_lib(CpuContext c, IMemory m)
        {
            // Run pre-hooks
            if (!PreHook.Run((Func<CpuContext, IMemory, bool>)Recompiled.Translation.ScriptFunctions_lib.CutsceneRun_lib, c, m)) return;

            // Implementation
            CutsceneRun_lib_Impl(c, m);
        }

        /// <summary>
        /// Adds one to the counter at +0x5216 and runs each script command whose frame stamp is at
        /// or below it. A command starts with a big-endian 16-bit frame, then an opcode byte and an
        /// operand byte. The first command still in the future stops the loop, and the cursor is
        /// left on it for the next call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CutsceneRun_lib_Impl(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            c.A0 = 0x801D0000u;
            c.A0 = c.A0 + 0x5216u;
            mem.WriteU32(c.SP + 28u, c.RA);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 20u, c.S1);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.V0 = mem.ReadU16(c.A0);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.A0, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.A0);
            // Once the counter reaches 65535, +0x5214 is cleared and no commands run.
            c.V0 = 65534u;
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            // S1 addresses the cursor word right after the counter, so S1 - 2 reads the counter
            // back.
            c.S1 = c.A0 + 2u;
            if (c.V0 != 0u)
            {
                c.At = 0x801D0000u;
                mem.WriteU16(c.At + 0x5214u, (ushort)0);
            }
            else
            {
                c.S2 = 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A1 = mem.ReadU32(c.S1);
                    c.V1 = mem.ReadU16(c.S1 - 2u);
                    c.V0 = c.A1 + 1u;
                    mem.WriteU32(c.S1, c.V0);
                    c.A0 = mem.ReadU8(c.A1);
                    c.A2 = c.A1 + 2u;
                    mem.WriteU32(c.S1, c.A2);
                    c.V0 = mem.ReadU8(c.A1 + 1u);
                    c.A0 = c.A0 << 8;
                    c.V0 = c.V0 | c.A0;
                    // Frame bytes 0x00, 0x0C give 12; with the counter at 10 the command is not
                    // due, so the cursor is put back on its first byte and the loop ends.
                    c.V1 = (uint)(c.V1 < c.V0 ? 1 : 0);
                    if (c.V1 != 0u)
                    {
                        c.V0 = c.A1 + 3u;
                        Interrupts.Poll(c, m);
                        mem.WriteU32(c.S1, c.A1);
                        break;
                    }
                    c.V0 = c.A1 + 3u;
                    mem.WriteU32(c.S1, c.V0);
                    c.V1 = mem.ReadU8(c.A1 + 2u);

                    // Opcode 1 destroys the entity whose index is the operand byte, using a
                    // 188-byte stride from 0x800762D8: ((3v << 4) - v) << 2 = 188v, so index 3
                    // gives 0x8007650C.
                    if (c.V1 == c.S2)
                    {
                        c.V0 = c.A1 + 4u;
                        mem.WriteU32(c.S1, c.V0);
                        c.V0 = mem.ReadU8(c.A1 + 3u);
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 << 2;
                        c.V0 = 0x80070000u;
                        c.V0 = c.V0 + 0x62D8u;
                        c.A0 = c.A0 + c.V0;
                        c.RA = 0x801B9CD8u;
                        DestroyEntity_lib(c, m);
                    }
                    else if (c.V1 == 0u)
                    {
                        c.V0 = c.A1 + 4u;
                        mem.WriteU32(c.S1, c.V0);
                        c.V1 = mem.ReadU8(c.A1 + 3u);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80070000u;
                        c.V1 = c.V1 + 0x62D8u;
                        c.S0 = c.V0 + c.V1;
                        c.A0 = c.S0;
                        c.RA = 0x801B9BDCu;
                        DestroyEntity_lib(c, m);
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = c.V1 + 1u;
                        mem.WriteU32(c.S1, c.V0);
                        c.V0 = mem.ReadU8(c.V1);
                        mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 38u);
                        c.V0 = c.V0 << 2;
                        c.At = 0x80180000u;
                        c.At = c.At + c.V0;
                        c.V0 = mem.ReadU32(c.At + 0x6C4u);
                        mem.WriteU32(c.S0 + 40u, c.V0);
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = c.V1 + 1u;
                        mem.WriteU32(c.S1, c.V0);
                        c.V0 = mem.ReadU8(c.V1);
                        c.V0 = c.V0 << 4;
                        mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = c.V1 + 1u;
                        mem.WriteU32(c.S1, c.V0);
                        c.V0 = mem.ReadU8(c.V1);
                        c.V1 = mem.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = c.V1 + 1u;
                        mem.WriteU32(c.S1, c.V0);
                        c.V0 = mem.ReadU8(c.V1);
                        c.V0 = c.V0 << 4;
                        mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = c.V1 + 1u;
                        mem.WriteU32(c.S1, c.V0);
                        c.V0 = mem.ReadU8(c.V1);
                        c.V1 = mem.ReadU16(c.S0 + 6u);
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    }
                    else if (c.V1 == 2u)
                    {
                        // Opcode 2 waits on a flag. The word at +0x5218 is the cursor, now just
                        // past the opcode, so this reads the operand and tests that bit of the
                        // flag word +0x5284; operand 5 tests 0x20.
                        c.V0 = 0x801D0000u;
                        c.V0 = mem.ReadU32(c.V0 + 0x5218u);
                        c.V1 = 0x801D0000u;
                        c.V1 = mem.ReadU32(c.V1 + 0x5284u);
                        c.V0 = mem.ReadU8(c.V0);
                        c.V0 = c.V1 >> ((int)c.V0 & 31);
                        c.V0 = c.V0 & 1u;
                        // While the bit is clear, the cursor is set to the opcode byte at A1 + 2
                        // and the loop ends, so no later command runs this call.
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.A1 + 4u;
                            Interrupts.Poll(c, m);
                            mem.WriteU32(c.S1, c.A2);
                            break;
                        }
                        // When the bit is set, it is cleared and the cursor moves past the
                        // operand, so each set of the flag releases one wait.
                        c.V0 = c.A1 + 4u;
                        mem.WriteU32(c.S1, c.V0);
                        c.V0 = mem.ReadU8(c.A1 + 3u);
                        c.V0 = c.S2 << ((int)c.V0 & 31);
                        c.V0 = ~c.V0;
                        c.V0 = c.V0 & c.V1;
                        c.At = 0x801D0000u;
                        mem.WriteU32(c.At + 0x5284u, c.V0);
                    }
                    else if (c.V1 == 3u)
                    {
                        c.V0 = c.A1 + 4u;
                        mem.WriteU32(c.S1, c.V0);
                        c.V0 = mem.ReadU8(c.A1 + 3u);
                        c.V1 = 0x801D0000u;
                        c.V1 = mem.ReadU32(c.V1 + 0x5284u);
                        c.V0 = c.S2 << ((int)c.V0 & 31);
                        c.V0 = c.V0 | c.V1;
                        c.At = 0x801D0000u;
                        mem.WriteU32(c.At + 0x5284u, c.V0);
                    }
                    else
                    {
                        // Any other opcode consumes no operand, leaving the cursor just past the
                        // opcode byte.
                        c.V0 = c.A1 + 4u;
                    }
                }
            }
            // Restores RA, S2, S1 and S0 and releases the 32-byte frame on every exit path.
            c.RA = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Runs the CutsceneSkip_lib pre-hook and, when it returns true, CutsceneSkip_lib_Impl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CutsceneSkip_lib(CpuContext c, IMemory m)
        {
            // Run pre-hooks
            if (!PreHook.Run((Func<CpuContext, IMemory, bool>)Recompiled.Translation.ScriptFunctions_lib.CutsceneSkip_lib, c, m)) return;

            // Implementation
            CutsceneSkip_lib_Impl(c, m);
        }
    }
}
#pragma warning restore
