using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_dra {
#if false // Left out of the build (see README): needs MuteCd, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RunMainEngine(CpuContext c, IMemory m) {
            // The cast throws unless m is a PSMemory.
            PSMemory psm = (PSMemory)m;
            // The frame is 56 bytes. RA and S0..S4 are saved at SP+32..52 and restored at L_Exit.
            // Each call below first loads RA with the return address that call would leave.
            c.SP = c.SP - 56U;
            // The step word at -13916 selects the work: 0 init, 1 gameplay, 2 menu, 3 room
            // transition, 5, 10, 20 map, 112 pause. Any other value does nothing, and the compares
            // are unsigned.
            c.V1 = 2147745792U;
            c.V1 = psm.ReadU32(c.V1 - 13916U);
            c.V0 = 3U;
            psm.WriteU32(c.SP + 52U, c.RA);
            psm.WriteU32(c.SP + 48U, c.S4);
            psm.WriteU32(c.SP + 44U, c.S3);
            psm.WriteU32(c.SP + 40U, c.S2);
            psm.WriteU32(c.SP + 36U, c.S1);
            long HILO;
            uint addr;
            if (c.V1 == c.V0) {
                psm.WriteU32(c.SP + 32U, c.S0);
            } else {
                psm.WriteU32(c.SP + 32U, c.S0);
                c.V0 = c.V1 < 4U ? 1U : 0U;
                if (c.V0 == 0U) {
                    c.V0 = 1U;
                } else {
                    c.V0 = 1U;
                    if (c.V1 == c.V0) {
                        c.V0 = c.V1 < 2U ? 1U : 0U;
                        goto L_Gameplay;
                    }
                    c.V0 = c.V1 < 2U ? 1U : 0U;
                    if (c.V0 != 0U) {
                        goto L_InitStage;
                    }
                    goto L_MenuHandle;
                }
                c.V0 = 10U;
                if (c.V1 == c.V0) {
                    c.V0 = c.V1 < 11U ? 1U : 0U;
                    goto L_State10;
                }
                c.V0 = c.V1 < 11U ? 1U : 0U;
                if (c.V0 == 0U) {
                    c.V0 = 5U;
                } else {
                    c.V0 = 5U;
                    if (c.V1 != c.V0) {
                        goto L_Exit;
                    }
                    goto L_State5;
                }
                c.V0 = 20U;
                if (c.V1 == c.V0) {
                    c.V0 = 112U;
                    goto L_MapScreen;
                }
                c.V0 = 112U;
                if (c.V1 != c.V0) {
                    goto L_Exit;
                }
                goto L_Paused;
                L_InitStage:
                c.V0 = 2147942400U;
                // While the word at -15440 is nonzero, nothing is initialised and the step stays
                // 0, so this retries every frame.
                c.V0 = psm.ReadU32(c.V0 - 15440U);
                if (c.V0 != 0U) {
                    c.V0 = 1U;
                    goto L_Exit;
                }
                c.V0 = 1U;
                c.At = 2147942400U;
                // Clears the latch at -17664 that limits MuteCd to one call per mute. A stale 1
                // here would suppress the next mute.
                psm.WriteU32(c.At - 17664U, 0U);
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30152U, 0U);
                c.At = 2147745792U;
                // Setting -14152 to 1 enables the menu and map checks, which test this word before
                // acting.
                psm.WriteU32(c.At - 14152U, c.V0);
                c.RA = 2148477520U;
                func_800F16D0(c, m);
                c.At = 2148073472U;
                psm.WriteU32(c.At + 29856U, c.V0);
                c.A0 = 0U;
                c.RA = 2148477536U;
                DestroyEntitiesFromIndex_dra(c, m);
                c.RA = 2148477544U;
                DestroyAllPrimitives(c, m);
                c.RA = 2148477552U;
                func_800EDAE4(c, m);
                c.RA = 2148477560U;
                DRA_InitClutIndices(c, m);
                c.RA = 2148477568U;
                DrawHud(c, m);
                c.A0 = 0U;
                c.RA = 2148477576U;
                func_800F2404(c, m);
                // Id 31, or a nonzero word at -13920, selects the player handler from the table at
                // 2148794368 instead of AluInit. The same pair of tests picks the handlers in
                // gameplay and in the menu entry. The argument is 1 only for id 31.
                c.V1 = 2148073472U;
                c.V1 = psm.ReadU32(c.V1 + 29856U);
                c.A0 = 31U;
                if (c.V1 != c.A0) {
                    c.V0 = 2147745792U;
                    c.V0 = psm.ReadU32(c.V0 - 13920U);
                    if (c.V0 == 0U) {
                        goto L_AluInit;
                    }
                }
                c.V0 = 2148794368U;
                c.V0 = psm.ReadU32(c.V0 - 16380U);
                if (c.V1 == c.A0) {
                    c.A0 = 1U;
                    c.RA = 2148477640U;
                    Dispatcher.Call(c, m, c.V0);
                } else {
                    c.A0 = 0U;
                    c.RA = 2148477656U;
                    Dispatcher.Call(c, m, c.V0);
                }
                goto L_AfterPlayerInit;
                L_AluInit:
                c.RA = 2148477672U;
                AluInit(c, m);
                L_AfterPlayerInit:
                c.V1 = 2148073472U;
                // Id 64 also calls the handler stored at -14416.
                c.V1 = psm.ReadU32(c.V1 + 29856U);
                c.V0 = 64U;
                if (c.V1 == c.V0) {
                    c.V0 = 2147745792U;
                    c.V0 = psm.ReadU32(c.V0 - 14416U);
                    c.RA = 2148477712U;
                    Dispatcher.Call(c, m, c.V0);
                }
                c.At = 2147942400U;
                psm.WriteU32(c.At - 15460U, 0U);
                c.At = 2147942400U;
                psm.WriteU32(c.At - 15456U, 0U);
                c.RA = 2148477736U;
                func_800F14CC(c, m);
                c.V0 = 2148728832U;
                c.V0 = psm.ReadU32(c.V0 + 30140U);
                c.A0 = psm.ReadU8(c.V0);
                c.RA = 2148477760U;
                LoadRoomLayer(c, m);
                c.S0 = 2147745792U;
                c.S0 = c.S0 - 14584U;
                c.V0 = psm.ReadU16(c.S0 + 0U);
                c.V0 = c.V0 & 32U;
                if (c.V0 != 0U) {
                    c.A0 = 3U;
                    c.RA = 2148477796U;
                    LoadGfxAsync(c, m);
                }
                c.V0 = psm.ReadU16(c.S0 + 0U);
                c.V0 = c.V0 & 64U;
                if (c.V0 != 0U) {
                    c.A0 = 4U;
                    c.RA = 2148477824U;
                    LoadGfxAsync(c, m);
                }
                // Index = id * 44, built as ((id * 3) * 4 - id) * 4. Worked: id 5 reads the word
                // at 2148139008 + 15448 + 220. The result is the cue kept at +30992; the
                // transition load repeats the same lookup.
                c.V1 = 2148073472U;
                c.V1 = psm.ReadU32(c.V1 + 29856U);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148139008U;
                c.At = c.At + c.V0;
                c.V0 = psm.ReadU32(c.At + 15448U);
                c.At = 2148073472U;
                psm.WriteU32(c.At + 30992U, c.V0);
                // For id 65, the cue becomes 810 only when the word at -14544 is 0. When that word
                // is nonzero, the table value stays and nothing is played.
                c.V0 = 65U;
                if (c.V1 == c.V0) {
                    c.V0 = 2147745792U;
                    c.V0 = psm.ReadU32(c.V0 - 14544U);
                    if (c.V0 != 0U) {
                        c.V0 = 810U;
                        goto L_AfterBgm;
                    }
                    c.V0 = 810U;
                    c.At = 2148073472U;
                    psm.WriteU32(c.At + 30992U, c.V0);
                }
                // At stage start, the cue plays only when -14544 is 0 and bit 0x20 of the halfword
                // at -14584 is clear.
                c.V0 = 2147745792U;
                c.V0 = psm.ReadU32(c.V0 - 14544U);
                if (c.V0 == 0U) {
                    c.V0 = psm.ReadU16(c.S0 + 0U);
                    c.V0 = c.V0 & 32U;
                    if (c.V0 == 0U) {
                        c.A0 = 2148073472U;
                        c.A0 = psm.ReadU32(c.A0 + 30992U);
                        c.RA = 2148477972U;
                        PlaySfx(c, m);
                    }
                }
                L_AfterBgm:
                c.At = 2148073472U;
                psm.WriteU32(c.At + 31016U, 0U);
                c.A0 = 2U;
                c.RA = 2148477988U;
                func_800EA538(c, m);
                // A nonzero room byte 1 is passed as byte + 32767 with bit 0x4000 set. Worked: 3
                // gives 49154. The pointer is reloaded after the call because V0 is not kept
                // across it; on the zero path V0 still holds the pointer.
                c.V0 = 2148728832U;
                c.V0 = psm.ReadU32(c.V0 + 30140U);
                c.A0 = psm.ReadU8(c.V0 + 1U);
                if (c.A0 == 0U) {
                    c.A0 = c.A0 + 32767U;
                } else {
                    c.A0 = c.A0 + 32767U;
                    c.A0 = c.A0 | 16384U;
                    c.RA = 2148478024U;
                    func_800EA5E4(c, m);
                    c.V0 = 2148728832U;
                    c.V0 = psm.ReadU32(c.V0 + 30140U);
                }
                // A nonzero byte 2 becomes byte + 32767 for LoadGfxAsync and is kept at +30980;
                // zero stores 0. Worked: 2 gives 32769.
                c.A0 = psm.ReadU8(c.V0 + 2U);
                if (c.A0 != 0U) {
                    c.A0 = c.A0 + 32767U;
                    c.RA = 2148478060U;
                    LoadGfxAsync(c, m);
                    c.V0 = 2148728832U;
                    c.V0 = psm.ReadU32(c.V0 + 30140U);
                    c.V0 = psm.ReadU8(c.V0 + 2U);
                    c.V0 = c.V0 + 32767U;
                    c.At = 2148073472U;
                    psm.WriteU32(c.At + 30980U, c.V0);
                } else {
                    c.At = 2148073472U;
                    psm.WriteU32(c.At + 30980U, 0U);
                }
                // The sign-extended halfwords at 13274/13278 are kept whole in +29680/+29684, then
                // cut to their low 8 bits in place. Worked: 419 stays 419 in +29680 and becomes
                // 163 at 13274.
                c.V0 = 2147942400U;
                c.V0 = c.V0 + 13274U;
                c.V1 = unchecked((uint)(short)psm.ReadU16(c.V0 + 0U));
                c.A0 = 2147942400U;
                c.A0 = unchecked((uint)(short)psm.ReadU16(c.A0 + 13278U));
                c.At = 2148073472U;
                psm.WriteU32(c.At + 29680U, c.V1);
                c.V1 = c.V1 & 255U;
                c.At = 2148073472U;
                psm.WriteU32(c.At + 29684U, c.A0);
                c.A0 = c.A0 & 255U;
                psm.WriteU16(c.V0 + 0U, (ushort)c.V1);
                // The flag at 13292 is 1 when the kept low byte is 128 or more, and 0 below that.
                // Worked: 163 gives 1.
                c.V1 = (uint)((int)c.V1 < 128 ? 1 : 0);
                c.At = 2147942400U;
                psm.WriteU16(c.At + 13278U, (ushort)c.A0);
                if (c.V1 == 0U) {
                    c.V0 = 1U;
                } else {
                    c.V0 = 1U;
                    c.At = 2147942400U;
                    psm.WriteU16(c.At + 13292U, (ushort)0U);
                    goto L_AfterFlag;
                }
                c.At = 2147942400U;
                psm.WriteU16(c.At + 13292U, (ushort)c.V0);
                L_AfterFlag:
                c.A3 = 2148073472U;
                c.A3 = c.A3 + 31004U;
                c.A0 = 2148728832U;
                c.A0 = psm.ReadU32(c.A0 + 30140U);
                c.A1 = 2147942400U;
                c.A1 = psm.ReadU32(c.A1 + 12464U);
                c.V0 = psm.ReadU8(c.A0 - 4U);
                c.A2 = 2147942400U;
                c.A2 = psm.ReadU32(c.A2 + 12468U);
                c.V0 = c.V0 - c.A1;
                c.V0 = c.V0 << 8;
                c.At = 2147942400U;
                psm.WriteU32(c.At + 12480U, c.V0);
                c.V0 = psm.ReadU8(c.A0 - 3U);
                c.V1 = 2148073472U;
                c.V1 = psm.ReadU32(c.V1 + 29680U);
                c.V0 = c.V0 - c.A2;
                c.V0 = c.V0 << 8;
                c.At = 2147942400U;
                psm.WriteU32(c.At + 12484U, c.V0);
                c.V0 = psm.ReadU8(c.A0 - 2U);
                // +31004/+31008 get the block coordinates: full value >> 8 (arithmetic) plus the
                // base word. The offsets at 12430/12434 are (block - base) << 8. Worked: 419 with
                // base 1 gives block 2 and offset 256, and 163 + 256 = 419.
                c.V1 = (uint)((int)c.V1 >> 8);
                c.V0 = c.V0 - c.A1;
                c.V0 = c.V0 + 1U;
                c.V0 = c.V0 << 8;
                c.At = 2147942400U;
                psm.WriteU32(c.At + 12488U, c.V0);
                c.A0 = psm.ReadU8(c.A0 - 1U);
                c.V0 = 2148073472U;
                c.V0 = psm.ReadU32(c.V0 + 29684U);
                c.V1 = c.V1 + c.A1;
                psm.WriteU32(c.A3 + 0U, c.V1);
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.V0 + c.A2;
                c.A0 = c.A0 - c.A2;
                c.A0 = c.A0 + 1U;
                c.A1 = c.A0 << 8;
                c.At = 2148073472U;
                psm.WriteU32(c.At + 31008U, c.V0);
                c.V1 = psm.ReadU16(c.A3 + 0U);
                c.V0 = 2147942400U;
                c.V0 = psm.ReadU16(c.V0 + 12464U);
                c.A0 = 2147942400U;
                c.A0 = psm.ReadU16(c.A0 + 12468U);
                c.At = 2147942400U;
                psm.WriteU32(c.At + 12492U, c.A1);
                c.V1 = c.V1 - c.V0;
                c.V0 = 2148073472U;
                c.V0 = psm.ReadU16(c.V0 + 31008U);
                c.V1 = c.V1 << 8;
                c.At = 2147942400U;
                psm.WriteU16(c.At + 12430U, (ushort)c.V1);
                c.V1 = 2147745792U;
                c.V1 = psm.ReadU32(c.V1 - 14544U);
                c.V0 = c.V0 - c.A0;
                c.V0 = c.V0 << 8;
                c.At = 2147942400U;
                psm.WriteU16(c.At + 12434U, (ushort)c.V0);
                // When -14544 is 2, the far edge at 12492 is pulled in by 256, the flag at 13292
                // is forced to 1, and the word at 12476 drops by 1.
                c.V0 = 2U;
                if (c.V1 != c.V0) {
                    c.V0 = c.A1 - 256U;
                } else {
                    c.V0 = c.A1 - 256U;
                    c.At = 2147942400U;
                    psm.WriteU32(c.At + 12492U, c.V0);
                    c.V0 = 2147942400U;
                    c.V0 = psm.ReadU32(c.V0 + 12476U);
                    c.V1 = 1U;
                    c.At = 2147942400U;
                    psm.WriteU16(c.At + 13292U, (ushort)c.V1);
                    c.V0 = c.V0 - 1U;
                    c.At = 2147942400U;
                    psm.WriteU32(c.At + 12476U, c.V0);
                }
                // When -15500 is 44, the second-axis bounds are replaced by 763 and 1019, and the
                // id becomes 11. Only code after this point sees 11.
                c.V1 = 2147942400U;
                c.V1 = psm.ReadU32(c.V1 - 15500U);
                c.V0 = 44U;
                if (c.V1 != c.V0) {
                    c.A0 = 6U;
                } else {
                    c.A0 = 6U;
                    c.V0 = 763U;
                    c.At = 2147942400U;
                    psm.WriteU32(c.At + 12484U, c.V0);
                    c.V0 = 1019U;
                    c.At = 2147942400U;
                    psm.WriteU32(c.At + 12492U, c.V0);
                    c.V0 = 11U;
                    c.At = 2148073472U;
                    psm.WriteU32(c.At + 29856U, c.V0);
                }
                c.V0 = 2148073472U;
                c.V0 = psm.ReadU32(c.V0 + 31896U);
                if (c.V0 != c.A0) {
                    c.V0 = 1U;
                } else {
                    c.V0 = 1U;
                    c.At = 2147942400U;
                    psm.WriteU16(c.At + 13292U, (ushort)c.V0);
                }
                // (v - 4) < 2 unsigned holds only for 4 and 5, because smaller values wrap high.
                // Worked: 3 gives 0xFFFFFFFF. Together with the test for 6, this selects 4, 5 and
                // 6.
                c.V1 = 2148073472U;
                c.V1 = psm.ReadU32(c.V1 + 31896U);
                c.V0 = c.V1 - 4U;
                c.V0 = c.V0 < 2U ? 1U : 0U;
                if (c.V0 != 0U) {
                    c.A1 = 255U;
                } else {
                    c.A1 = 255U;
                    if (c.V1 != c.A0) {
                        goto L_AfterColor;
                    }
                }
                c.A0 = 2U;
                c.A2 = 255U;
                c.A3 = 255U;
                c.RA = 2148478620U;
                func_800EA5AC(c, m);
                L_AfterColor:
                c.A0 = 0U;
                c.RA = 2148478628U;
                func_800F0CD8(c, m);
                c.A0 = 0U;
                c.RA = 2148478636U;
                func_800F0CD8(c, m);
                // Seeds the previous-offset words 12404/12412 from the current offsets. This makes
                // the first gameplay frame compute a zero scroll delta at +30984/+30988.
                c.V0 = 2147942400U;
                c.V0 = unchecked((uint)(short)psm.ReadU16(c.V0 + 12430U));
                c.V1 = 2147942400U;
                c.V1 = unchecked((uint)(short)psm.ReadU16(c.V1 + 12434U));
                c.A0 = 2148728832U;
                c.A0 = psm.ReadU32(c.A0 + 30140U);
                c.At = 2147942400U;
                psm.WriteU32(c.At + 12404U, c.V0);
                c.At = 2147942400U;
                psm.WriteU32(c.At + 12412U, c.V1);
                c.A0 = psm.ReadU8(c.A0 + 3U);
                c.V0 = 2147745792U;
                c.V0 = psm.ReadU32(c.V0 - 14464U);
                c.RA = 2148478700U;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 2147745792U;
                c.V0 = psm.ReadU32(c.V0 - 14476U);
                c.RA = 2148478720U;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 2147745792U;
                c.V0 = psm.ReadU32(c.V0 - 14476U);
                c.RA = 2148478740U;
                Dispatcher.Call(c, m, c.V0);
                c.RA = 2148478748U;
                func_800F0940(c, m);
                c.RA = 2148478756U;
                InitFade(c, m);
                c.V1 = 2148073472U;
                c.V1 = psm.ReadU32(c.V1 + 31896U);
                c.V0 = c.V1 - 4U;
                c.V0 = c.V0 < 2U ? 1U : 0U;
                if (c.V0 != 0U) {
                    c.V0 = 6U;
                } else {
                    c.V0 = 6U;
                    if (c.V1 != c.V0) {
                        c.A0 = 4U;
                        c.RA = 2148478800U;
                        SetFadeMode(c, m);
                        c.A0 = 2U;
                        c.RA = 2148478808U;
                        SetFadeMode(c, m);
                    }
                }
                // +31896 is cleared only after every test above has read it.
                c.V1 = 2147745792U;
                c.V1 = psm.ReadU32(c.V1 - 14544U);
                c.V0 = 1U;
                c.At = 2148073472U;
                psm.WriteU32(c.At + 31896U, 0U);
                if (c.V1 != c.V0) {
                    c.A0 = 0U;
                } else {
                    c.A0 = 0U;
                    c.A0 = 2U;
                }
                c.RA = 2148478848U;
                InitializeServant(c, m);
                // -14544 is reset only when it is 3; other values stay set after
                // InitializeServant.
                c.V1 = 2147745792U;
                c.V1 = psm.ReadU32(c.V1 - 14544U);
                c.V0 = 3U;
                if (c.V1 == c.V0) {
                    c.At = 2147745792U;
                    psm.WriteU32(c.At - 14544U, 0U);
                }
                c.RA = 2148478884U;
                func_800F24F4(c, m);
                // AllocPrimitives(4, 16) returns an index, kept at +29688; zero skips the setup.
                // Address = index * 52 + base, built as ((i * 3 * 4) + i) * 4. Worked: index 3
                // gives offset 156.
                c.A0 = 4U;
                c.A1 = 16U;
                c.RA = 2148478896U;
                AllocPrimitives(c, m);
                c.V1 = c.V0;
                c.At = 2148073472U;
                psm.WriteU32(c.At + 29688U, c.V1);
                if (c.V1 == 0U) {
                    c.V0 = c.V1 << 1;
                } else {
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936U;
                    c.V1 = c.V1 + 28652U;
                    c.V0 = c.V0 + c.V1;
                    if (c.V0 == 0U) {
                        c.A1 = 26U;
                    } else {
                        c.A1 = 26U;
                        c.A0 = 288U;
                        c.V1 = 8U;
                        // Follows the chain through the word at +0 of each primitive and sets
                        // fields +26, +14 and +50 on every one. It stops after the primitive whose
                        // next word is 0.
                        do {
                            Interrupts.Poll(c, m);
                            psm.WriteU16(c.V0 + 26U, (ushort)c.A1);
                            psm.WriteU16(c.V0 + 14U, (ushort)c.A0);
                            psm.WriteU16(c.V0 + 50U, (ushort)c.V1);
                            c.V0 = psm.ReadU32(c.V0 + 0U);
                        } while (c.V0 != 0U);
                    }
                }
                c.RA = 2148478996U;
                RefreshCapePalette(c, m);
                // Step 0 advances to 1, so the next frame runs L_Gameplay.
                c.V0 = 2147745792U;
                c.V0 = psm.ReadU32(c.V0 - 13916U);
                c.V0 = c.V0 + 1U;
                goto L_StoreGameStep;
                L_Gameplay:
                c.V0 = 2147745792U;
                // The word at -14140 counts gameplay frames, one per pass.
                c.V0 = psm.ReadU32(c.V0 - 14140U);
                c.V0 = c.V0 + 1U;
                c.At = 2147745792U;
                psm.WriteU32(c.At - 14140U, c.V0);
                c.RA = 2148479044U;
                func_800F2014(c, m);
                // Scroll delta = current offset minus the previous one at 12404/12412. It is
                // stored to +30984/+30988 before the previous values are replaced.
                c.A1 = 2147942400U;
                c.A1 = unchecked((uint)(short)psm.ReadU16(c.A1 + 12430U));
                c.V0 = 2147942400U;
                c.V0 = psm.ReadU32(c.V0 + 12404U);
                c.V1 = 2147942400U;
                c.V1 = unchecked((uint)(short)psm.ReadU16(c.V1 + 12434U));
                c.A0 = 2147745792U;
                c.A0 = psm.ReadU32(c.A0 - 14472U);
                c.V0 = c.A1 - c.V0;
                c.At = 2148073472U;
                psm.WriteU32(c.At + 30984U, c.V0);
                c.V0 = 2147942400U;
                c.V0 = psm.ReadU32(c.V0 + 12412U);
                c.At = 2147942400U;
                psm.WriteU32(c.At + 12404U, c.A1);
                c.At = 2147942400U;
                psm.WriteU32(c.At + 12412U, c.V1);
                c.V0 = c.V1 - c.V0;
                c.At = 2148073472U;
                psm.WriteU32(c.At + 30988U, c.V0);
                c.RA = 2148479132U;
                Dispatcher.Call(c, m, c.A0);
                // Snapshots the position halfwords before the player update so the displacement
                // can be computed afterwards. +29832/+29836 are cleared here and subtracted later
                // in L_ScrollRoom.
                c.V1 = 2147942400U;
                c.V1 = unchecked((uint)(short)psm.ReadU16(c.V1 + 13278U));
                c.V0 = 2147942400U;
                c.V0 = unchecked((uint)(short)psm.ReadU16(c.V0 + 13274U));
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30112U, c.V1);
                c.At = 2147942400U;
                psm.WriteU16(c.At + 12190U, (ushort)c.V1);
                c.V1 = 2148073472U;
                c.V1 = psm.ReadU32(c.V1 + 29856U);
                c.At = 2148073472U;
                psm.WriteU32(c.At + 29832U, 0U);
                c.At = 2148073472U;
                psm.WriteU32(c.At + 29836U, 0U);
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30108U, c.V0);
                c.At = 2147942400U;
                psm.WriteU16(c.At + 12188U, (ushort)c.V0);
                c.V0 = 31U;
                if (c.V1 != c.V0) {
                    c.V0 = 2147745792U;
                    c.V0 = psm.ReadU32(c.V0 - 13920U);
                    if (c.V0 == 0U) {
                        goto L_UpdateAlucard;
                    }
                }
                c.V0 = 2148794368U;
                c.V0 = psm.ReadU32(c.V0 - 16384U);
                c.RA = 2148479256U;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 2148794368U;
                c.V0 = psm.ReadU32(c.V0 - 16376U);
                c.RA = 2148479276U;
                Dispatcher.Call(c, m, c.V0);
                goto L_AfterPlayerUpdate;
                L_UpdateAlucard:
                c.RA = 2148479292U;
                EntityAlucard(c, m);
                c.RA = 2148479300U;
                UpdatePlayerEntities(c, m);
                L_AfterPlayerUpdate:
                c.V0 = 2147745792U;
                c.V0 = psm.ReadU32(c.V0 - 14468U);
                c.RA = 2148479320U;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 2147745792U;
                c.V0 = psm.ReadU32(c.V0 - 14476U);
                c.RA = 2148479340U;
                Dispatcher.Call(c, m, c.V0);
                // When -14540 is 9, the rest of the frame is skipped. +31896 is cleared only if it
                // is 6.
                c.V1 = 2147745792U;
                c.V1 = psm.ReadU32(c.V1 - 14540U);
                c.V0 = 9U;
                if (c.V1 != c.V0) {
                    c.V0 = 6U;
                } else {
                    c.V0 = 6U;
                    c.V1 = 2148073472U;
                    c.V1 = psm.ReadU32(c.V1 + 31896U);
                    if (c.V1 != c.V0) {
                        goto L_Exit;
                    }
                    c.At = 2148073472U;
                    psm.WriteU32(c.At + 31896U, 0U);
                    goto L_Exit;
                }
                c.RA = 2148479404U;
                func_800F2860(c, m);
                c.V1 = 2148073472U;
                // A value of 3 at +30996 hands off to ApplySaveData_dra. It sets +31896 to
                // 0x08000000, sets -14544 to 2 and stores 4 at 12384, ending the frame.
                c.V1 = psm.ReadU32(c.V1 + 30996U);
                c.V0 = 3U;
                if (c.V1 != c.V0) {
                    c.A0 = 2149449728U;
                } else {
                    c.A0 = 2149449728U;
                    c.V0 = 134217728U;
                    c.At = 2148073472U;
                    psm.WriteU32(c.At + 30996U, 0U);
                    c.At = 2148073472U;
                    psm.WriteU32(c.At + 31896U, c.V0);
                    c.A0 = c.A0 | 40960U;
                    c.RA = 2148479452U;
                    ApplySaveData_dra(c, m);
                    c.V0 = 2U;
                    c.At = 2147745792U;
                    psm.WriteU32(c.At - 14544U, c.V0);
                    c.V0 = 4U;
                    goto L_StoreSaveState;
                }
                // A negative +31896 (bit 31 set) plays cue 7 and stores the save through
                // StoreSaveData_dra with zero arguments. It also ends the frame with 4 at 12384.
                c.V1 = 2148073472U;
                c.V1 = psm.ReadU32(c.V1 + 31896U);
                if ((int)c.V1 >= 0) {
                    c.V0 = c.V1 - 4U;
                    goto L_CheckTransition;
                }
                c.V0 = c.V1 - 4U;
                c.A0 = 7U;
                c.RA = 2148479500U;
                PlaySfx(c, m);
                c.A0 = 2149449728U;
                c.A0 = c.A0 | 40960U;
                c.A1 = 0U;
                c.A2 = 0U;
                c.RA = 2148479520U;
                StoreSaveData_dra(c, m);
                c.V0 = 4U;
                L_StoreSaveState:
                c.At = 2147942400U;
                psm.WriteU32(c.At + 12384U, c.V0);
                goto L_Exit;
                // Values 4, 5 and 6 at +31896 play cue 7 and call func_800EA5AC(65535, 255, 255,
                // 255) before the matching branch below.
                L_CheckTransition:
                c.V0 = c.V0 < 2U ? 1U : 0U;
                if (c.V0 != 0U) {
                    c.V0 = 6U;
                } else {
                    c.V0 = 6U;
                    if (c.V1 != c.V0) {
                        goto L_CheckWarp;
                    }
                }
                c.A0 = 7U;
                c.RA = 2148479568U;
                PlaySfx(c, m);
                c.A0 = 65535U;
                c.A1 = 255U;
                c.A2 = 255U;
                c.A3 = 255U;
                c.RA = 2148479588U;
                func_800EA5AC(c, m);
                // Values 4, 5 and 6 map to 37, 38 and 39 at -15500; 6 also sets the id to 34
                // before func_800F223C. From here S3 holds 4, and L_SetNextStage stores it to
                // 12384 on every path that reaches it.
                L_CheckWarp:
                c.V1 = 2148073472U;
                c.V1 = psm.ReadU32(c.V1 + 31896U);
                c.S3 = 4U;
                if (c.V1 != c.S3) {
                    c.S0 = 5U;
                } else {
                    c.S0 = 5U;
                    c.RA = 2148479616U;
                    func_800F223C(c, m);
                    c.V0 = 37U;
                    goto L_SetNextStage;
                }
                if (c.V1 != c.S0) {
                    c.V0 = 6U;
                } else {
                    c.V0 = 6U;
                    c.RA = 2148479640U;
                    func_800F223C(c, m);
                    c.V0 = 38U;
                    goto L_SetNextStage;
                }
                if (c.V1 != c.V0) {
                    c.V0 = 34U;
                } else {
                    c.V0 = 34U;
                    c.At = 2148073472U;
                    psm.WriteU32(c.At + 29856U, c.V0);
                    c.RA = 2148479672U;
                    func_800F223C(c, m);
                    c.V0 = 39U;
                    goto L_SetNextStage;
                }
                // Value 1 adds 256 to the halfword at 13274 before the displacement is taken.
                c.V0 = 1U;
                if (c.V1 == c.V0) {
                    c.V1 = 2147942400U;
                    c.V1 = c.V1 + 13274U;
                    c.V0 = psm.ReadU16(c.V1 + 0U);
                    c.V0 = c.V0 + 256U;
                    psm.WriteU16(c.V1 + 0U, (ushort)c.V0);
                }
                c.S2 = 2147942400U;
                c.S2 = c.S2 + 13274U;
                c.S1 = 2147942400U;
                c.S1 = c.S1 + 12430U;
                c.V0 = unchecked((uint)(short)psm.ReadU16(c.S2 + 0U));
                c.V1 = 2148728832U;
                c.V1 = psm.ReadU32(c.V1 + 30108U);
                c.A1 = 2147942400U;
                c.A1 = unchecked((uint)(short)psm.ReadU16(c.A1 + 13278U));
                c.A0 = 2148728832U;
                c.A0 = psm.ReadU32(c.A0 + 30112U);
                c.A2 = unchecked((uint)(short)psm.ReadU16(c.S1 + 0U));
                c.A3 = unchecked((uint)(short)psm.ReadU16(c.S1 + 4U));
                // Displacement = snapshot minus new value. Worked: a move from 100 to 103 gives
                // -3, and subtracting that from +29680 adds 3 there.
                c.V1 = c.V1 - c.V0;
                c.A0 = c.A0 - c.A1;
                c.V0 = 2148073472U;
                c.V0 = psm.ReadU32(c.V0 + 29680U);
                c.A1 = 2147942400U;
                c.A1 = psm.ReadU32(c.A1 + 13276U);
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30116U, c.V1);
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30120U, c.A0);
                c.V0 = c.V0 - c.V1;
                c.At = 2148073472U;
                psm.WriteU32(c.At + 29680U, c.V0);
                c.V0 = 2148073472U;
                c.V0 = psm.ReadU32(c.V0 + 29684U);
                // From here on, +30108/+30112 no longer hold the halfword snapshots taken at frame
                // start. They hold the full 32-bit words at 13272/13276, which L_ScrollRoom
                // subtracts. Code placed between must not expect halfword values there.
                c.V1 = psm.ReadU32(c.S2 - 2U);
                c.V0 = c.V0 - c.A0;
                c.A0 = 2148073472U;
                c.A0 = psm.ReadU32(c.A0 + 29728U);
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30124U, c.A2);
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30128U, c.A3);
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30112U, c.A1);
                c.At = 2148073472U;
                psm.WriteU32(c.At + 29684U, c.V0);
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30108U, c.V1);
                // A nonzero +29728 switches to step 5 after func_8010E0D0 and cue 14; S0 still
                // holds 5 at this point. Scrolling and primitive updates are skipped this frame.
                if (c.A0 == 0U) {
                    c.S4 = c.S2 - 2U;
                } else {
                    c.S4 = c.S2 - 2U;
                    c.RA = 2148479900U;
                    func_8010E0D0(c, m);
                    c.A0 = 14U;
                    c.RA = 2148479908U;
                    PlaySfx(c, m);
                    c.At = 2147745792U;
                    psm.WriteU32(c.At - 13916U, c.S0);
                    goto L_Exit;
                }
                // Meaning of the func_800F0CD8(1) result: 0 scrolls in place; 1, or a negative
                // value, goes to the room-exit check; 2 or more stores value - 2 at -15500.
                // Worked: 5 gives 3.
                c.A0 = 1U;
                c.RA = 2148479932U;
                func_800F0CD8(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0U) {
                    goto L_ScrollRoom;
                }
                c.RA = 2148479952U;
                HideMap(c, m);
                c.V0 = (uint)((int)c.S0 < 2 ? 1 : 0);
                if (c.V0 != 0U) {
                    c.V0 = 255U;
                    goto L_CheckRoomExit;
                }
                c.V0 = 255U;
                c.V0 = c.S0 - 2U;
                L_SetNextStage:
                c.At = 2147942400U;
                psm.WriteU32(c.At - 15500U, c.V0);
                c.At = 2147942400U;
                psm.WriteU32(c.At + 12384U, c.S3);
                goto L_Exit;
                // If room byte 1 is 255, byte 0 becomes the -15500 value and 4 is stored at 12384.
                // Otherwise step 3 starts with sub-step 0.
                L_CheckRoomExit:
                c.A0 = 2148728832U;
                c.A0 = psm.ReadU32(c.A0 + 30140U);
                c.V1 = psm.ReadU8(c.A0 + 1U);
                if (c.V1 != c.V0) {
                    c.V0 = 3U;
                } else {
                    c.V0 = 3U;
                    c.V0 = psm.ReadU8(c.A0 + 0U);
                    c.At = 2147942400U;
                    psm.WriteU32(c.At + 12384U, c.S3);
                    c.At = 2147942400U;
                    psm.WriteU32(c.At - 15500U, c.V0);
                    goto L_Exit;
                }
                c.At = 2147745792U;
                psm.WriteU32(c.At - 13916U, c.V0);
                c.At = 2148073472U;
                psm.WriteU32(c.At + 30968U, 0U);
                goto L_Exit;
                // Scroll step = offset before the player update (+30124/+30128) minus the new
                // offset. Displacement = full-word snapshot minus current word, less
                // +29832/+29836.
                L_ScrollRoom:
                c.A0 = unchecked((uint)(short)psm.ReadU16(c.S1 + 0U));
                c.V0 = 2148728832U;
                c.V0 = psm.ReadU32(c.V0 + 30124U);
                c.A1 = unchecked((uint)(short)psm.ReadU16(c.S1 + 4U));
                c.V1 = 2148728832U;
                c.V1 = psm.ReadU32(c.V1 + 30128U);
                c.V0 = c.V0 - c.A0;
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30132U, c.V0);
                c.V0 = 2148728832U;
                c.V0 = psm.ReadU32(c.V0 + 30108U);
                c.A0 = psm.ReadU32(c.S2 - 2U);
                c.V1 = c.V1 - c.A1;
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30136U, c.V1);
                c.V1 = 2148728832U;
                c.V1 = psm.ReadU32(c.V1 + 30112U);
                c.A1 = 2147942400U;
                c.A1 = psm.ReadU32(c.A1 + 13276U);
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 - c.A1;
                c.A0 = 2148073472U;
                c.A0 = psm.ReadU32(c.A0 + 29832U);
                c.A1 = 2148073472U;
                c.A1 = psm.ReadU32(c.A1 + 29836U);
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30116U, c.V0);
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30120U, c.V1);
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 - c.A1;
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30116U, c.V0);
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30120U, c.V1);
                c.RA = 2148480220U;
                func_800F0940(c, m);
                c.A2 = c.S4;
                c.T2 = 134217728U;
                c.T1 = 2148728832U;
                c.T1 = c.T1 + 30132U;
                c.T0 = 2148728832U;
                c.T0 = c.T0 + 30136U;
                c.A0 = c.S2 + 2U;
                c.A3 = 2148728832U;
                c.A3 = psm.ReadU32(c.A3 + 30132U);
                c.A1 = 2148728832U;
                c.A1 = psm.ReadU32(c.A1 + 30136U);
                // Walks 256 records 188 bytes apart, starting at 13272. A2 tracks the word at
                // record +0 and A0 the word at record +4. S0 is 0 on entry, because this path is
                // taken only when func_800F0CD8 returned 0.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V1 = psm.ReadU16(c.A0 + 100U);
                    // A nonzero halfword at record +104 (A0+100) moves the record by that factor
                    // times the scroll step, shifted left 8, and skips both flag tests below.
                    // Worked: factor 2 with step -1 adds -512 to the word at record +0.
                    if (c.V1 == 0U) {
                        HILO = (long)unchecked((int)c.V1) * (long)unchecked((int)c.A3);
                        c.LO = (uint)HILO;
                        c.HI = (uint)(HILO >> 32);
                    } else {
                        HILO = (long)unchecked((int)c.V1) * (long)unchecked((int)c.A3);
                        c.LO = (uint)HILO;
                        c.HI = (uint)(HILO >> 32);
                        c.V0 = c.LO;
                        HILO = (long)unchecked((int)c.V1) * (long)unchecked((int)c.A1);
                        c.LO = (uint)HILO;
                        c.HI = (uint)(HILO >> 32);
                        c.V1 = psm.ReadU32(c.A2 + 0U);
                        c.V0 = c.V0 << 8;
                        c.V0 = c.V0 + c.V1;
                        psm.WriteU32(c.A2 + 0U, c.V0);
                        c.V1 = psm.ReadU32(c.A0 + 0U);
                        c.V0 = c.LO;
                        c.V0 = c.V0 << 8;
                        c.V0 = c.V0 + c.V1;
                        goto L_StoreEntityY;
                    }
                    // Flag 0x08000000 in the record word at +52 adds the scroll step to the upper
                    // halfwords only. Flag 0x40000 is tested independently, so a record carrying
                    // both gets both adjustments.
                    c.V0 = psm.ReadU32(c.A0 + 48U);
                    c.V0 = c.V0 & c.T2;
                    if (c.V0 != 0U) {
                        c.V0 = psm.ReadU16(c.A0 - 2U);
                        c.V1 = psm.ReadU16(c.T1 + 0U);
                        c.V0 = c.V0 + c.V1;
                        psm.WriteU16(c.A0 - 2U, (ushort)c.V0);
                        c.V0 = psm.ReadU16(c.A0 + 2U);
                        c.V1 = psm.ReadU16(c.T0 + 0U);
                        c.V0 = c.V0 + c.V1;
                        psm.WriteU16(c.A0 + 2U, (ushort)c.V0);
                    }
                    c.V0 = psm.ReadU32(c.A0 + 48U);
                    c.V1 = 262144U;
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 == 0U) {
                        goto L_NextEntity;
                    }
                    c.V0 = psm.ReadU32(c.A2 + 0U);
                    c.V1 = 2148728832U;
                    c.V1 = psm.ReadU32(c.V1 + 30116U);
                    c.V0 = c.V0 - c.V1;
                    psm.WriteU32(c.A2 + 0U, c.V0);
                    c.V0 = psm.ReadU32(c.A0 + 0U);
                    c.V1 = 2148728832U;
                    c.V1 = psm.ReadU32(c.V1 + 30120U);
                    c.V0 = c.V0 - c.V1;
                    L_StoreEntityY:
                    psm.WriteU32(c.A0 + 0U, c.V0);
                    L_NextEntity:
                    c.S0 = c.S0 + 1U;
                    c.A0 = c.A0 + 188U;
                    c.V0 = (uint)((int)c.S0 < 256 ? 1 : 0);
                    if (c.V0 == 0U) {
                        break;
                    }
                    c.A2 = c.A2 + 188U;
                }
                c.A2 = c.A2 + 188U;
                // Both scroll steps are shifted left 16 before the call.
                c.S0 = 0U;
                c.A0 = 2148728832U;
                c.A0 = psm.ReadU32(c.A0 + 30132U);
                c.A1 = 2148728832U;
                c.A1 = psm.ReadU32(c.A1 + 30136U);
                c.A0 = c.A0 << 16;
                c.A1 = c.A1 << 16;
                c.RA = 2148480512U;
                func_80121F14_dra(c, m);
                c.T0 = 2148728832U;
                c.T0 = c.T0 + 30132U;
                c.A3 = 2148728832U;
                c.A3 = c.A3 + 30136U;
                c.A2 = 2148728832U;
                c.A2 = c.A2 + 30116U;
                c.A1 = 2148728832U;
                c.A1 = c.A1 + 30120U;
                // The displacement words are 16.16. Replacing each with its own upper halfword,
                // sign-extended, gives a whole-unit step rounded toward minus infinity. Worked:
                // 0x00030000 gives 3, and 0xFFFE8000 gives -2.
                c.V0 = 2148728832U;
                c.V0 = unchecked((uint)(short)psm.ReadU16(c.V0 + 30118U));
                c.V1 = 2148728832U;
                c.V1 = unchecked((uint)(short)psm.ReadU16(c.V1 + 30122U));
                // A0 points 10 bytes into each 52-byte primitive (28662 = 28652 + 10, the base
                // AllocPrimitives indices are scaled from). So A0-3 is byte +7, A0-2 is +8, and
                // A0+40 is the flag halfword at +50 that the allocation loop sets to 8.
                c.A0 = 2148007936U;
                c.A0 = c.A0 + 28662U;
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30116U, c.V0);
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30120U, c.V1);
                while (true) {
                    Interrupts.Poll(c, m);
                    // Runs over 1024 primitives. Flag bit 2 adds the scroll step through the table
                    // at -15012. Otherwise bit 512 subtracts the whole-unit displacement through
                    // the table at -14980. When bit 2 is set, the bit-512 test is skipped.
                    c.V1 = psm.ReadU16(c.A0 + 40U);
                    c.V0 = c.V1 & 2U;
                    if (c.V0 == 0U) {
                        c.V0 = c.V1 & 512U;
                    } else {
                        c.V0 = c.V1 & 512U;
                        c.V0 = psm.ReadU8(c.A0 - 3U);
                        c.V1 = c.V0 & 15U;
                        c.V0 = c.V1 < 8U ? 1U : 0U;
                        if (c.V0 == 0U) {
                            c.V0 = c.V1 << 2;
                            goto L_NextPrim;
                        }
                        c.V0 = c.V1 << 2;
                        // Entry = table base + type * 4. Worked: type nibble 3 reads the word at
                        // 2148401152 - 15012 + 12. Only types 0 to 7 reach a table; 8 to 15 are
                        // skipped.
                        c.At = 2148401152U;
                        c.At = c.At + c.V0;
                        c.V0 = psm.ReadU32(c.At - 15012U);
                        addr = c.V0;
                        // The table word is a code address, not an index. Each compare maps one
                        // address to the label that handles it. The add and subtract labels fall
                        // through from four vertex pairs down to one, so the entry picked by a
                        // primitive's type decides how many pairs move. Any address not listed
                        // goes to Dispatcher.Call, and the method returns at once without passing
                        // L_Exit.
                        if (addr <= 2148482076U) {
                            if (addr <= 2148480864U) {
                                if (addr <= 2148480692U) {
                                    if (addr == 2148480652U) {
                                        goto L_PrimAdd4;
                                    }
                                    if (addr == 2148480692U) {
                                        goto L_PrimAdd3;
                                    }
                                } else {
                                    if (addr == 2148480732U) {
                                        goto L_PrimAdd2;
                                    }
                                    if (addr == 2148480772U) {
                                        goto L_PrimAdd1;
                                    }
                                    if (addr == 2148480864U) {
                                        goto L_PrimSub4;
                                    }
                                }
                            } else if (addr <= 2148480944U) {
                                if (addr == 2148480904U) {
                                    goto L_PrimSub3;
                                }
                                if (addr == 2148480944U) {
                                    goto L_PrimSub2;
                                }
                            } else {
                                if (addr == 2148480984U) {
                                    goto L_PrimSub1;
                                }
                                if (addr == 2148481024U) {
                                    goto L_NextPrim;
                                }
                                if (addr == 2148482076U) {
                                    goto L_TransitionFade;
                                }
                            }
                        } else if (addr <= 2148483832U) {
                            if (addr <= 2148482160U) {
                                if (addr == 2148482136U) {
                                    goto L_TransitionWaitFade;
                                }
                                if (addr == 2148482160U) {
                                    goto L_TransitionLoadRoom;
                                }
                            } else {
                                if (addr == 2148483752U) {
                                    goto L_RoomPrimSub4;
                                }
                                if (addr == 2148483792U) {
                                    goto L_RoomPrimSub3;
                                }
                                if (addr == 2148483832U) {
                                    goto L_RoomPrimSub2;
                                }
                            }
                        } else if (addr <= 2148483912U) {
                            if (addr == 2148483872U) {
                                goto L_RoomPrimSub1;
                            }
                            if (addr == 2148483912U) {
                                goto L_RoomPrimNext;
                            }
                        } else {
                            if (addr == 2148484356U) {
                                goto L_TransitionWaitCd;
                            }
                            if (addr == 2148484380U) {
                                goto L_TransitionNext;
                            }
                            if (addr == 2148484412U) {
                                goto L_TransitionDone;
                            }
                        }
                        Dispatcher.Call(c, m, c.V0);
                        return;
                        // Fall-through order matters. Add4 moves the pair at +44/+46, then
                        // +32/+34, +20/+22 and +8/+10, so each entry point updates that many
                        // pairs; reordering the labels changes which vertices move.
                        L_PrimAdd4:
                        c.V0 = psm.ReadU16(c.A0 + 34U);
                        c.V1 = psm.ReadU16(c.T0 + 0U);
                        c.V0 = c.V0 + c.V1;
                        psm.WriteU16(c.A0 + 34U, (ushort)c.V0);
                        c.V0 = psm.ReadU16(c.A0 + 36U);
                        c.V1 = psm.ReadU16(c.A3 + 0U);
                        c.V0 = c.V0 + c.V1;
                        psm.WriteU16(c.A0 + 36U, (ushort)c.V0);
                        L_PrimAdd3:
                        c.V0 = psm.ReadU16(c.A0 + 22U);
                        c.V1 = psm.ReadU16(c.T0 + 0U);
                        c.V0 = c.V0 + c.V1;
                        psm.WriteU16(c.A0 + 22U, (ushort)c.V0);
                        c.V0 = psm.ReadU16(c.A0 + 24U);
                        c.V1 = psm.ReadU16(c.A3 + 0U);
                        c.V0 = c.V0 + c.V1;
                        psm.WriteU16(c.A0 + 24U, (ushort)c.V0);
                        L_PrimAdd2:
                        c.V0 = psm.ReadU16(c.A0 + 10U);
                        c.V1 = psm.ReadU16(c.T0 + 0U);
                        c.V0 = c.V0 + c.V1;
                        psm.WriteU16(c.A0 + 10U, (ushort)c.V0);
                        c.V0 = psm.ReadU16(c.A0 + 12U);
                        c.V1 = psm.ReadU16(c.A3 + 0U);
                        c.V0 = c.V0 + c.V1;
                        psm.WriteU16(c.A0 + 12U, (ushort)c.V0);
                        L_PrimAdd1:
                        c.V0 = psm.ReadU16(c.A0 - 2U);
                        c.V1 = psm.ReadU16(c.T0 + 0U);
                        c.V0 = c.V0 + c.V1;
                        psm.WriteU16(c.A0 - 2U, (ushort)c.V0);
                        c.V0 = psm.ReadU16(c.A0 + 0U);
                        c.V1 = psm.ReadU16(c.A3 + 0U);
                        c.V0 = c.V0 + c.V1;
                        goto L_StorePrimY;
                    }
                    if (c.V0 == 0U) {
                        goto L_NextPrim;
                    }
                    c.V0 = psm.ReadU8(c.A0 - 3U);
                    c.V1 = c.V0 & 15U;
                    c.V0 = c.V1 < 8U ? 1U : 0U;
                    if (c.V0 == 0U) {
                        c.V0 = c.V1 << 2;
                        goto L_NextPrim;
                    }
                    c.V0 = c.V1 << 2;
                    c.At = 2148401152U;
                    c.At = c.At + c.V0;
                    c.V0 = psm.ReadU32(c.At - 14980U);
                    addr = c.V0;
                    if (addr <= 2148482160U) {
                        if (addr <= 2148480984U) {
                            if (addr <= 2148480904U) {
                                if (addr == 2148480864U) {
                                    goto L_PrimSub4;
                                }
                                if (addr == 2148480904U) {
                                    goto L_PrimSub3;
                                }
                            } else {
                                if (addr == 2148480944U) {
                                    goto L_PrimSub2;
                                }
                                if (addr == 2148480984U) {
                                    goto L_PrimSub1;
                                }
                            }
                        } else if (addr <= 2148482076U) {
                            if (addr == 2148481024U) {
                                goto L_NextPrim;
                            }
                            if (addr == 2148482076U) {
                                goto L_TransitionFade;
                            }
                        } else {
                            if (addr == 2148482136U) {
                                goto L_TransitionWaitFade;
                            }
                            if (addr == 2148482160U) {
                                goto L_TransitionLoadRoom;
                            }
                        }
                    } else if (addr <= 2148483872U) {
                        if (addr <= 2148483792U) {
                            if (addr == 2148483752U) {
                                goto L_RoomPrimSub4;
                            }
                            if (addr == 2148483792U) {
                                goto L_RoomPrimSub3;
                            }
                        } else {
                            if (addr == 2148483832U) {
                                goto L_RoomPrimSub2;
                            }
                            if (addr == 2148483872U) {
                                goto L_RoomPrimSub1;
                            }
                        }
                    } else if (addr <= 2148484356U) {
                        if (addr == 2148483912U) {
                            goto L_RoomPrimNext;
                        }
                        if (addr == 2148484356U) {
                            goto L_TransitionWaitCd;
                        }
                    } else {
                        if (addr == 2148484380U) {
                            goto L_TransitionNext;
                        }
                        if (addr == 2148484412U) {
                            goto L_TransitionDone;
                        }
                    }
                    Dispatcher.Call(c, m, c.V0);
                    return;
                    L_PrimSub4:
                    c.V0 = psm.ReadU16(c.A0 + 34U);
                    c.V1 = psm.ReadU16(c.A2 + 0U);
                    c.V0 = c.V0 - c.V1;
                    psm.WriteU16(c.A0 + 34U, (ushort)c.V0);
                    c.V0 = psm.ReadU16(c.A0 + 36U);
                    c.V1 = psm.ReadU16(c.A1 + 0U);
                    c.V0 = c.V0 - c.V1;
                    psm.WriteU16(c.A0 + 36U, (ushort)c.V0);
                    L_PrimSub3:
                    c.V0 = psm.ReadU16(c.A0 + 22U);
                    c.V1 = psm.ReadU16(c.A2 + 0U);
                    c.V0 = c.V0 - c.V1;
                    psm.WriteU16(c.A0 + 22U, (ushort)c.V0);
                    c.V0 = psm.ReadU16(c.A0 + 24U);
                    c.V1 = psm.ReadU16(c.A1 + 0U);
                    c.V0 = c.V0 - c.V1;
                    psm.WriteU16(c.A0 + 24U, (ushort)c.V0);
                    L_PrimSub2:
                    c.V0 = psm.ReadU16(c.A0 + 10U);
                    c.V1 = psm.ReadU16(c.A2 + 0U);
                    c.V0 = c.V0 - c.V1;
                    psm.WriteU16(c.A0 + 10U, (ushort)c.V0);
                    c.V0 = psm.ReadU16(c.A0 + 12U);
                    c.V1 = psm.ReadU16(c.A1 + 0U);
                    c.V0 = c.V0 - c.V1;
                    psm.WriteU16(c.A0 + 12U, (ushort)c.V0);
                    L_PrimSub1:
                    c.V0 = psm.ReadU16(c.A0 - 2U);
                    c.V1 = psm.ReadU16(c.A2 + 0U);
                    c.V0 = c.V0 - c.V1;
                    psm.WriteU16(c.A0 - 2U, (ushort)c.V0);
                    c.V0 = psm.ReadU16(c.A0 + 0U);
                    c.V1 = psm.ReadU16(c.A1 + 0U);
                    c.V0 = c.V0 - c.V1;
                    L_StorePrimY:
                    psm.WriteU16(c.A0 + 0U, (ushort)c.V0);
                    L_NextPrim:
                    c.S0 = c.S0 + 1U;
                    c.V0 = (uint)((int)c.S0 < 1024 ? 1 : 0);
                    if (c.V0 == 0U) {
                        break;
                    }
                    c.A0 = c.A0 + 52U;
                }
                c.A0 = c.A0 + 52U;
                c.RA = 2148481048U;
                func_80102D70(c, m);
                c.A0 = 0U;
                c.RA = 2148481056U;
                UpdateFade(c, m);
                c.RA = 2148481064U;
                DrawHudSubweapon(c, m);
                c.RA = 2148481072U;
                func_800E414C(c, m);
                c.V0 = 2148728832U;
                c.V0 = psm.ReadU32(c.V0 + 30104U);
                if (c.V0 != 0U) {
                    c.RA = 2148481100U;
                    func_80105428(c, m);
                }
                // Bit 0x80000 of the word at 12076 switches to step 10 with sub-step 0 but does
                // not end the frame. The menu and map checks below still run and can rewrite the
                // step.
                c.V0 = 2147942400U;
                c.V0 = psm.ReadU32(c.V0 + 12076U);
                c.V1 = 524288U;
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0U) {
                    c.V0 = 10U;
                } else {
                    c.V0 = 10U;
                    c.At = 2147745792U;
                    psm.WriteU32(c.At - 13916U, c.V0);
                    c.At = 2148073472U;
                    psm.WriteU32(c.At + 30968U, 0U);
                }
                // The latch at -17664 makes MuteCd run once while +29692 is nonzero. On release, a
                // nonzero +29696 drops any pending cue. Otherwise a pending cue plays after
                // UnMuteCd, unless bits 0x60 of the halfword at -14584 are set.
                c.V0 = 2148073472U;
                c.V0 = psm.ReadU32(c.V0 + 29692U);
                if (c.V0 != 0U) {
                    c.V0 = 2147942400U;
                    c.V0 = psm.ReadU32(c.V0 - 17664U);
                    if (c.V0 != 0U) {
                        c.V0 = 1U;
                    } else {
                        c.V0 = 1U;
                        c.At = 2147942400U;
                        psm.WriteU32(c.At - 17664U, c.V0);
                        c.RA = 2148481196U;
                        MuteCd(c, m);
                    }
                } else {
                    c.V0 = 2147942400U;
                    c.V0 = psm.ReadU32(c.V0 - 17664U);
                    if (c.V0 != 0U) {
                        c.V0 = 2148073472U;
                        c.V0 = psm.ReadU32(c.V0 + 29696U);
                        if (c.V0 != 0U) {
                            c.At = 2148073472U;
                            psm.WriteU32(c.At + 31016U, 0U);
                        } else {
                            c.V0 = 2148073472U;
                            c.V0 = psm.ReadU32(c.V0 + 31016U);
                            if (c.V0 != 0U) {
                                goto L_ResumeBgm;
                            }
                        }
                        c.At = 2147942400U;
                        psm.WriteU32(c.At - 17664U, 0U);
                        c.RA = 2148481296U;
                        UnMuteCd(c, m);
                        goto L_CheckMenuInput;
                        L_ResumeBgm:
                        c.RA = 2148481312U;
                        UnMuteCd(c, m);
                        c.V0 = 2147745792U;
                        c.V0 = psm.ReadU16(c.V0 - 14584U);
                        c.V0 = c.V0 & 96U;
                        if (c.V0 == 0U) {
                            c.A0 = 2148073472U;
                            c.A0 = psm.ReadU32(c.A0 + 30992U);
                            c.RA = 2148481352U;
                            PlaySfx(c, m);
                            c.V0 = 2148073472U;
                            c.V0 = psm.ReadU32(c.V0 + 30992U);
                            // The pending mark is cleared only when the played cue is nonzero.
                            if (c.V0 != 0U) {
                                c.At = 2148073472U;
                                psm.WriteU32(c.At + 31016U, 0U);
                            }
                        }
                        c.At = 2147942400U;
                        psm.WriteU32(c.At - 17664U, 0U);
                    }
                }
                // Bit 0x40000 of the word at 12076 blocks both menu and map for this frame.
                L_CheckMenuInput:
                c.V0 = 2147942400U;
                c.V0 = psm.ReadU32(c.V0 + 12076U);
                c.V1 = 262144U;
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0U) {
                    goto L_Exit;
                }
                // Bit 0x800 of the halfword at +29844 opens the menu and bit 0x100 opens the map.
                // Both also need -14152 set.
                c.V0 = 2148073472U;
                c.V0 = psm.ReadU16(c.V0 + 29844U);
                c.V0 = c.V0 & 2048U;
                if (c.V0 == 0U) {
                    goto L_CheckMapInput;
                }
                c.V0 = 2147745792U;
                c.V0 = psm.ReadU32(c.V0 - 14152U);
                if (c.V0 == 0U) {
                    goto L_CheckMapInput;
                }
                c.S0 = 31U;
                c.RA = 2148481464U;
                HideMap(c, m);
                c.V0 = 2148073472U;
                c.V0 = psm.ReadU32(c.V0 + 29856U);
                if (c.V0 != c.S0) {
                    c.V0 = 2147745792U;
                    c.V0 = psm.ReadU32(c.V0 - 13920U);
                    if (c.V0 == 0U) {
                        goto L_EnterMenu;
                    }
                }
                // With id 31 or -13920 set, the menu goes through func_8010183C(0), and a zero
                // result leaves the step unchanged. A nonzero result moves to step 112 and, for id
                // 31 only, mutes CD audio; L_Paused undoes that mute.
                c.A0 = 0U;
                c.RA = 2148481512U;
                func_8010183C(c, m);
                if (c.V0 == 0U) {
                    c.V0 = 1U;
                    goto L_Exit;
                }
                c.V0 = 1U;
                c.At = 2148073472U;
                psm.WriteU32(c.At + 29860U, c.V0);
                c.V0 = 112U;
                c.At = 2147745792U;
                psm.WriteU32(c.At - 13916U, c.V0);
                c.A0 = 167U;
                c.RA = 2148481548U;
                PlaySfx(c, m);
                c.A0 = 163U;
                c.RA = 2148481556U;
                PlaySfx(c, m);
                c.A0 = 14U;
                c.RA = 2148481564U;
                PlaySfx(c, m);
                c.V0 = 2148073472U;
                c.V0 = psm.ReadU32(c.V0 + 29856U);
                if (c.V0 != c.S0) {
                    goto L_Exit;
                }
                c.RA = 2148481592U;
                MuteCd(c, m);
                goto L_Exit;
                // The normal menu path plays the same three cues, sets fade mode 1, clears the
                // sub-step and advances the step by one.
                L_EnterMenu:
                c.A0 = 167U;
                c.RA = 2148481608U;
                PlaySfx(c, m);
                c.A0 = 163U;
                c.RA = 2148481616U;
                PlaySfx(c, m);
                c.A0 = 14U;
                c.RA = 2148481624U;
                PlaySfx(c, m);
                c.A0 = 1U;
                c.RA = 2148481632U;
                SetFadeMode(c, m);
                c.V0 = 2147745792U;
                c.V0 = psm.ReadU32(c.V0 - 13916U);
                c.At = 2148073472U;
                psm.WriteU32(c.At + 30968U, 0U);
                c.V0 = c.V0 + 1U;
                L_StoreGameStep:
                c.At = 2147745792U;
                psm.WriteU32(c.At - 13916U, c.V0);
                goto L_Exit;
                // The map is refused for id 31.
                L_CheckMapInput:
                c.V0 = 2148073472U;
                c.V0 = psm.ReadU16(c.V0 + 29844U);
                c.V0 = c.V0 & 256U;
                if (c.V0 == 0U) {
                    c.V0 = 31U;
                    goto L_Exit;
                }
                c.V0 = 31U;
                c.V1 = 2148073472U;
                c.V1 = psm.ReadU32(c.V1 + 29856U);
                if (c.V1 == c.V0) {
                    goto L_Exit;
                }
                c.V0 = 2147745792U;
                c.V0 = psm.ReadU32(c.V0 - 14152U);
                if (c.V0 == 0U) {
                    goto L_Exit;
                }
                c.A0 = 6U;
                c.RA = 2148481740U;
                SetFadeMode(c, m);
                c.V0 = 1U;
                c.At = 2148073472U;
                psm.WriteU32(c.At + 29860U, c.V0);
                c.V0 = 20U;
                c.At = 2147745792U;
                psm.WriteU32(c.At - 13916U, c.V0);
                goto L_Exit;
                // Leaving pause needs bit 0x800 and a nonzero func_8010183C(1). It then restores
                // step 1, clears +29860, and unmutes only for id 31, matching the mute on entry.
                L_Paused:
                c.RA = 2148481780U;
                DrawHudSubweapon(c, m);
                c.V0 = 2148073472U;
                c.V0 = psm.ReadU16(c.V0 + 29844U);
                c.V0 = c.V0 & 2048U;
                if (c.V0 == 0U) {
                    c.A0 = 1U;
                    goto L_UpdateFade;
                }
                c.A0 = 1U;
                c.A0 = 1U;
                c.RA = 2148481812U;
                func_8010183C(c, m);
                if (c.V0 == 0U) {
                    c.V0 = 1U;
                } else {
                    c.V0 = 1U;
                    c.At = 2148073472U;
                    psm.WriteU32(c.At + 29860U, 0U);
                    c.At = 2147745792U;
                    psm.WriteU32(c.At - 13916U, c.V0);
                    c.A0 = 15U;
                    c.RA = 2148481844U;
                    PlaySfx(c, m);
                    c.A0 = 164U;
                    c.RA = 2148481852U;
                    PlaySfx(c, m);
                    c.A0 = 168U;
                    c.RA = 2148481860U;
                    PlaySfx(c, m);
                    c.V1 = 2148073472U;
                    c.V1 = psm.ReadU32(c.V1 + 29856U);
                    c.V0 = 31U;
                    if (c.V1 != c.V0) {
                        c.A0 = 1U;
                        goto L_UpdateFade;
                    }
                    c.A0 = 1U;
                    c.RA = 2148481888U;
                    UnMuteCd(c, m);
                }
                c.A0 = 1U;
                goto L_UpdateFade;
                L_MenuHandle:
                c.RA = 2148481904U;
                MenuHandle(c, m);
                c.A0 = 1U;
                goto L_UpdateFade;
                // Mask 2304 is 0x800 | 0x100, so either opening bit closes the map. The step
                // returns to 1, but the rest of this frame's map work still runs.
                L_MapScreen:
                c.V0 = 2148794368U;
                c.V0 = psm.ReadU32(c.V0 - 20784U);
                if (c.V0 != 0U) {
                    c.RA = 2148481940U;
                    DrawMapCursor(c, m);
                }
                c.V0 = 2148073472U;
                c.V0 = psm.ReadU16(c.V0 + 29844U);
                c.V0 = c.V0 & 2304U;
                if (c.V0 != 0U) {
                    c.A0 = 7U;
                    c.RA = 2148481972U;
                    SetFadeMode(c, m);
                    c.V0 = 1U;
                    c.At = 2148073472U;
                    psm.WriteU32(c.At + 29860U, 0U);
                    c.At = 2147745792U;
                    psm.WriteU32(c.At - 13916U, c.V0);
                }
                c.V0 = 2147745792U;
                c.V0 = psm.ReadU32(c.V0 - 14436U);
                c.RA = 2148482012U;
                Dispatcher.Call(c, m, c.V0);
                c.RA = 2148482020U;
                func_80102D70(c, m);
                c.A0 = 1U;
                goto L_UpdateFade;
            }
            // Step 3 lands here. The sub-step at +30968 picks a table entry only when it is below
            // 6. The unsigned compare also sends negative values straight to the fade update.
            c.V1 = 2148073472U;
            c.V1 = psm.ReadU32(c.V1 + 30968U);
            c.V0 = c.V1 < 6U ? 1U : 0U;
            if (c.V0 == 0U) {
                c.V0 = c.V1 << 2;
                goto L_TransitionUpdateFade;
            }
            c.V0 = c.V1 << 2;
            c.At = 2148401152U;
            c.At = c.At + c.V0;
            c.V0 = psm.ReadU32(c.At - 14948U);
            addr = c.V0;
            if (addr <= 2148483792U) {
                if (addr <= 2148482136U) {
                    if (addr == 2148482076U) {
                        goto L_TransitionFade;
                    }
                    if (addr == 2148482136U) {
                        goto L_TransitionWaitFade;
                    }
                } else {
                    if (addr == 2148482160U) {
                        goto L_TransitionLoadRoom;
                    }
                    if (addr == 2148483752U) {
                        goto L_RoomPrimSub4;
                    }
                    if (addr == 2148483792U) {
                        goto L_RoomPrimSub3;
                    }
                }
            } else if (addr <= 2148483912U) {
                if (addr == 2148483832U) {
                    goto L_RoomPrimSub2;
                }
                if (addr == 2148483872U) {
                    goto L_RoomPrimSub1;
                }
                if (addr == 2148483912U) {
                    goto L_RoomPrimNext;
                }
            } else {
                if (addr == 2148484356U) {
                    goto L_TransitionWaitCd;
                }
                if (addr == 2148484380U) {
                    goto L_TransitionNext;
                }
                if (addr == 2148484412U) {
                    goto L_TransitionDone;
                }
            }
            // Unknown table addresses go to Dispatcher.Call and return without L_Exit.
            Dispatcher.Call(c, m, c.V0);
            return;
            // When +31896 is 2, the fade call is replaced by func_800EA5AC(255, 255, 255, 255) and
            // the sub-step jumps straight to 3. Otherwise SetFadeMode(1) runs and the sub-step
            // advances by one.
            L_TransitionFade:
            c.V1 = 2148073472U;
            c.V1 = psm.ReadU32(c.V1 + 31896U);
            c.V0 = 2U;
            if (c.V1 != c.V0) {
                c.A0 = 1U;
                goto L_TransitionSetFade;
            }
            c.A0 = 1U;
            c.A0 = 255U;
            c.A1 = 255U;
            c.A2 = 255U;
            c.A3 = 255U;
            c.RA = 2148482116U;
            func_800EA5AC(c, m);
            c.V0 = 3U;
            c.At = 2148073472U;
            psm.WriteU32(c.At + 30968U, c.V0);
            goto L_TransitionUpdateFade;
            L_TransitionWaitFade:
            c.RA = 2148482144U;
            func_801025F4(c, m);
            if (c.V0 != 0U) {
                goto L_TransitionNext;
            }
            goto L_TransitionUpdateFade;
            // A nonzero word at -15440 leaves the sub-step unchanged, so the load is retried on
            // later frames. L_InitStage and step 10 wait on the same word.
            L_TransitionLoadRoom:
            c.V0 = 2147942400U;
            c.V0 = psm.ReadU32(c.V0 - 15440U);
            if (c.V0 == 0U) {
                c.V0 = 2U;
            } else {
                c.V0 = 2U;
                c.V1 = 2148073472U;
                c.V1 = psm.ReadU32(c.V1 + 31896U);
                if (c.V1 != c.V0) {
                    c.A0 = 255U;
                    goto L_TransitionUpdateFade;
                }
                c.A0 = 255U;
                c.A1 = 255U;
                c.A2 = 255U;
                c.A3 = 255U;
                c.RA = 2148482216U;
                func_800EA5AC(c, m);
                goto L_TransitionUpdateFade;
            }
            // A nonzero +31016 marks a pending cue. While +29692 is 1, the cue is only recorded at
            // +30992 and stays pending; the unmute path at L_ResumeBgm plays it later. Otherwise
            // PlaySfx(10) is sent. While func_80131F68 returns nonzero, the sub-step is kept and
            // PlaySfx(10) repeats next frame.
            c.V0 = 2148073472U;
            c.V0 = psm.ReadU32(c.V0 + 31016U);
            if (c.V0 != 0U) {
                c.V1 = 2148073472U;
                c.V1 = psm.ReadU32(c.V1 + 29856U);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148139008U;
                c.At = c.At + c.V0;
                c.V0 = psm.ReadU32(c.At + 15448U);
                c.V1 = 2148073472U;
                c.V1 = psm.ReadU32(c.V1 + 29692U);
                c.At = 2148073472U;
                psm.WriteU32(c.At + 30992U, c.V0);
                c.V0 = 1U;
                if (c.V1 != c.V0) {
                    c.A0 = 10U;
                    c.RA = 2148482324U;
                    PlaySfx(c, m);
                    c.RA = 2148482332U;
                    func_80131F68(c, m);
                    if (c.V0 != 0U) {
                        goto L_TransitionUpdateFade;
                    }
                    c.A0 = 2148073472U;
                    c.A0 = psm.ReadU32(c.A0 + 30992U);
                    c.RA = 2148482356U;
                    PlaySfx(c, m);
                    c.At = 2148073472U;
                    psm.WriteU32(c.At + 31016U, 0U);
                }
            }
            // +30104 triggers func_8010427C once and is then cleared.
            c.V0 = 2148728832U;
            c.V0 = psm.ReadU32(c.V0 + 30104U);
            if (c.V0 != 0U) {
                c.RA = 2148482392U;
                func_8010427C(c, m);
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30104U, 0U);
            }
            // Room byte 0 indexes 8-byte entries at the word -14444. If bit 0x80 of byte 11 at
            // that entry's target is set, a new room record is chosen: (byte & 127) * 8 + word
            // -14460 + 4. Worked: 0x85 gives index 5, offset 40, plus 4. The +4 is why bounds are
            // read at pointer -4..-1 and ids at 0..3.
            c.V0 = 2148728832U;
            c.V0 = psm.ReadU32(c.V0 + 30140U);
            c.V0 = psm.ReadU8(c.V0 + 0U);
            c.V1 = 2147745792U;
            c.V1 = psm.ReadU32(c.V1 - 14444U);
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.V1;
            c.A0 = psm.ReadU32(c.V0 + 0U);
            c.V1 = psm.ReadU8(c.A0 + 11U);
            c.V0 = c.V1 & 128U;
            if (c.V0 == 0U) {
                c.V0 = c.V1 & 127U;
            } else {
                c.V0 = c.V1 & 127U;
                c.V1 = 2147745792U;
                c.V1 = psm.ReadU32(c.V1 - 14460U);
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 4U;
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30140U, c.V0);
                c.V0 = psm.ReadU16(c.A0 + 12U);
                c.At = 2148073472U;
                psm.WriteU32(c.At + 31004U, c.V0);
                c.V0 = psm.ReadU16(c.A0 + 14U);
                goto L_StoreRoomY;
            }
            // Without bit 0x80, the block coordinates come from the kept full positions: (+29680
            // >> 8) + word 12464. Worked: 419 >> 8 = 1, plus 1 gives 2.
            c.V0 = 2148073472U;
            c.V0 = psm.ReadU32(c.V0 + 29680U);
            c.V1 = 2147942400U;
            c.V1 = psm.ReadU32(c.V1 + 12464U);
            c.V0 = unchecked((uint)((int)c.V0 >> 8));
            c.V0 = c.V0 + c.V1;
            c.At = 2148073472U;
            psm.WriteU32(c.At + 31004U, c.V0);
            c.V0 = 2148073472U;
            c.V0 = psm.ReadU32(c.V0 + 29684U);
            c.V1 = 2147942400U;
            c.V1 = psm.ReadU32(c.V1 + 12468U);
            c.V0 = unchecked((uint)((int)c.V0 >> 8));
            c.V0 = c.V0 + c.V1;
            L_StoreRoomY:
            c.At = 2148073472U;
            psm.WriteU32(c.At + 31008U, c.V0);
            // Words 13272 and 13276 are read before the halfwords at 13274/13278 are rewritten.
            // This lets +30108/+30112 keep the full pre-load words that the entity shift further
            // down subtracts.
            c.A0 = 2147942400U;
            c.A0 = psm.ReadU32(c.A0 + 13272U);
            c.V0 = 2148728832U;
            c.V0 = psm.ReadU16(c.V0 + 30144U);
            c.V1 = 2147942400U;
            c.V1 = psm.ReadU16(c.V1 + 12430U);
            c.A1 = 2147942400U;
            c.A1 = psm.ReadU32(c.A1 + 13276U);
            c.V0 = c.V0 + c.V1;
            c.At = 2147942400U;
            psm.WriteU16(c.At + 13274U, (ushort)c.V0);
            c.V0 = 2148728832U;
            c.V0 = psm.ReadU16(c.V0 + 30148U);
            c.At = 2148728832U;
            psm.WriteU32(c.At + 30108U, c.A0);
            c.A0 = 2147942400U;
            c.A0 = psm.ReadU16(c.A0 + 12434U);
            c.V1 = 2147745792U;
            c.V1 = psm.ReadU16(c.V1 - 14584U);
            c.At = 2148728832U;
            psm.WriteU32(c.At + 30112U, c.A1);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 & 96U;
            c.At = 2147942400U;
            psm.WriteU16(c.At + 13278U, (ushort)c.V0);
            if (c.V1 != 0U) {
                c.A0 = 1U;
                c.RA = 2148482692U;
                LoadGfxAsync(c, m);
            }
            c.A0 = 2U;
            c.RA = 2148482700U;
            func_800EA538(c, m);
            c.V0 = 2148728832U;
            c.V0 = psm.ReadU32(c.V0 + 30140U);
            c.A0 = psm.ReadU8(c.V0 + 1U);
            if (c.A0 == 0U) {
                c.A0 = c.A0 + 32767U;
            } else {
                c.A0 = c.A0 + 32767U;
                c.A0 = c.A0 | 16384U;
                c.RA = 2148482736U;
                func_800EA5E4(c, m);
                c.V0 = 2148728832U;
                c.V0 = psm.ReadU32(c.V0 + 30140U);
            }
            c.A0 = psm.ReadU8(c.V0 + 2U);
            if (c.A0 != 0U) {
                c.A0 = c.A0 + 32767U;
                c.RA = 2148482772U;
                LoadGfxAsync(c, m);
                c.V0 = 2148728832U;
                c.V0 = psm.ReadU32(c.V0 + 30140U);
                c.V0 = psm.ReadU8(c.V0 + 2U);
                c.V0 = c.V0 + 32767U;
                c.At = 2148073472U;
                psm.WriteU32(c.At + 30980U, c.V0);
            } else {
                c.At = 2148073472U;
                psm.WriteU32(c.At + 30980U, 0U);
            }
            // func_800F2404 takes 1 here and 0 at stage start.
            c.A0 = 1U;
            c.RA = 2148482828U;
            func_800F2404(c, m);
            // Only the low byte of each position halfword survives (ReadU8 of a little-endian
            // halfword). Worked: 531 (0x213) becomes 19 (0x13). The full value is rebuilt below
            // from the 256-step block offset.
            c.S1 = 2147942400U;
            c.S1 = c.S1 + 13278U;
            c.V0 = psm.ReadU8(c.S1 + 0U);
            c.V1 = psm.ReadU8(c.S1 + -4U);
            c.A0 = 2148728832U;
            c.A0 = psm.ReadU32(c.A0 + 30140U);
            psm.WriteU16(c.S1 + 0U, (ushort)c.V0);
            psm.WriteU16(c.S1 + -4U, (ushort)c.V1);
            c.A0 = psm.ReadU8(c.A0 + 0U);
            c.RA = 2148482872U;
            LoadRoomLayer(c, m);
            c.S0 = 2147745792U;
            c.S0 = c.S0 - 14584U;
            c.V0 = psm.ReadU16(c.S0 + 0U);
            c.V0 = c.V0 & 32U;
            if (c.V0 != 0U) {
                c.A0 = 3U;
                c.RA = 2148482908U;
                LoadGfxAsync(c, m);
            }
            c.V0 = psm.ReadU16(c.S0 + 0U);
            c.V0 = c.V0 & 64U;
            if (c.V0 != 0U) {
                c.A0 = 4U;
                c.RA = 2148482936U;
                LoadGfxAsync(c, m);
            }
            c.A1 = 2148728832U;
            c.A1 = psm.ReadU32(c.A1 + 30140U);
            c.V1 = 2147942400U;
            c.V1 = psm.ReadU32(c.V1 + 12464U);
            c.V0 = psm.ReadU8(c.A1 + -4U);
            c.A3 = 2147942400U;
            c.A3 = psm.ReadU32(c.A3 + 12468U);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 8;
            c.At = 2147942400U;
            psm.WriteU32(c.At + 12480U, c.V0);
            c.V0 = psm.ReadU8(c.A1 + -3U);
            c.A0 = 2148073472U;
            c.A0 = psm.ReadU16(c.A0 + 31004U);
            c.V0 = c.V0 - c.A3;
            c.V0 = c.V0 << 8;
            c.At = 2147942400U;
            psm.WriteU32(c.At + 12484U, c.V0);
            c.V0 = psm.ReadU8(c.A1 + -2U);
            c.A2 = 2147942400U;
            c.A2 = psm.ReadU16(c.A2 + 12468U);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 + 1U;
            c.V1 = 2147942400U;
            c.V1 = psm.ReadU16(c.V1 + 12464U);
            c.V0 = c.V0 << 8;
            c.At = 2147942400U;
            psm.WriteU32(c.At + 12488U, c.V0);
            c.A1 = psm.ReadU8(c.A1 + -1U);
            c.A0 = c.A0 - c.V1;
            c.V0 = c.A0 << 8;
            // (d << 24) >> 16 keeps only the low byte of the block difference, sign-extends it and
            // scales it by 256. Worked: d = 2 gives 512, and d = 0xFF gives -256.
            c.A0 = c.A0 << 24;
            c.A0 = unchecked((uint)((int)c.A0 >> 16));
            c.A1 = c.A1 - c.A3;
            c.A1 = c.A1 + 1U;
            c.V1 = 2148073472U;
            c.V1 = psm.ReadU16(c.V1 + 31008U);
            c.A1 = c.A1 << 8;
            c.At = 2147942400U;
            psm.WriteU16(c.At + 12430U, (ushort)c.V0);
            c.V1 = c.V1 - c.A2;
            c.V0 = c.V1 << 8;
            c.At = 2147942400U;
            psm.WriteU16(c.At + 12434U, (ushort)c.V0);
            c.V0 = unchecked((uint)(short)psm.ReadU16(c.S1 + -4U));
            c.V1 = c.V1 << 24;
            c.V0 = c.V0 + c.A0;
            c.At = 2148073472U;
            psm.WriteU32(c.At + 29680U, c.V0);
            c.V0 = unchecked((uint)(short)psm.ReadU16(c.S1 + 0U));
            c.V1 = unchecked((uint)((int)c.V1 >> 16));
            c.At = 2147942400U;
            psm.WriteU32(c.At + 12492U, c.A1);
            c.V0 = c.V0 + c.V1;
            c.At = 2148073472U;
            psm.WriteU32(c.At + 29684U, c.V0);
            c.RA = 2148483168U;
            func_8011A9D8(c, m);
            c.S2 = 2148073472U;
            c.S2 = c.S2 + 29704U;
            c.V0 = psm.ReadU16(c.S2 + 0U);
            c.At = 2147942400U;
            psm.WriteU16(c.At + 13308U, (ushort)c.V0);
            c.A0 = 0U;
            c.RA = 2148483196U;
            func_800F0CD8(c, m);
            c.RA = 2148483204U;
            func_8010BFFC(c, m);
            // +29680/+29684 are rebuilt as position halfword plus block offset after
            // func_8011A9D8, func_800F0CD8 and func_8010BFFC. This replaces the values stored
            // above.
            c.V0 = unchecked((uint)(short)psm.ReadU16(c.S1 + -4U));
            c.A1 = 2147942400U;
            c.A1 = unchecked((uint)(short)psm.ReadU16(c.A1 + 12430U));
            c.V1 = unchecked((uint)(short)psm.ReadU16(c.S1 + 0U));
            c.A2 = 2147942400U;
            c.A2 = unchecked((uint)(short)psm.ReadU16(c.A2 + 12434U));
            c.V0 = c.V0 + c.A1;
            c.V1 = c.V1 + c.A2;
            c.At = 2148073472U;
            psm.WriteU32(c.At + 29680U, c.V0);
            c.At = 2148073472U;
            psm.WriteU32(c.At + 29684U, c.V1);
            c.A0 = 0U;
            c.RA = 2148483260U;
            func_800F0CD8(c, m);
            // For id 43, the teardown from entity 64, the clearing of +29736..+29764 and the room
            // handlers run before the entity shift and the primitive loop. For any other id, the
            // same sequence runs after them, further down.
            c.V1 = 2148073472U;
            c.V1 = psm.ReadU32(c.V1 + 29856U);
            c.V0 = 43U;
            if (c.V1 != c.V0) {
                c.S0 = 0U;
            } else {
                c.S0 = 0U;
                c.A0 = 64U;
                c.RA = 2148483288U;
                DestroyEntitiesFromIndex_dra(c, m);
                // Clears eight words, from +29764 down to +29736. S0 counts from 7 to 0, and the
                // loop exits once it goes negative.
                c.S0 = 7U;
                c.V0 = c.S2 + 60U;
                while (true) {
                    Interrupts.Poll(c, m);
                    psm.WriteU32(c.V0 + 0U, 0U);
                    c.S0 = c.S0 - 1U;
                    if ((int)c.S0 < 0) {
                        break;
                    }
                    c.V0 = c.V0 - 4U;
                }
                c.V0 = c.V0 - 4U;
                c.V0 = 2147942400U;
                c.V0 = unchecked((uint)(short)psm.ReadU16(c.V0 + 12430U));
                c.V1 = 2147942400U;
                c.V1 = unchecked((uint)(short)psm.ReadU16(c.V1 + 12434U));
                c.A0 = 2148728832U;
                c.A0 = psm.ReadU32(c.A0 + 30140U);
                c.At = 2147942400U;
                psm.WriteU32(c.At + 12404U, c.V0);
                c.At = 2147942400U;
                psm.WriteU32(c.At + 12412U, c.V1);
                c.A0 = psm.ReadU8(c.A0 + 3U);
                c.V0 = 2147745792U;
                c.V0 = psm.ReadU32(c.V0 - 14464U);
                // S0 is loaded with 7 before the calls and reused as the loop counter after them.
                // This relies on S0 surviving the calls, as saved registers do.
                c.S0 = 7U;
                c.RA = 2148483376U;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 2147745792U;
                c.V0 = psm.ReadU32(c.V0 - 14476U);
                c.RA = 2148483396U;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0U;
                c.RA = 2148483404U;
                func_800F0CD8(c, m);
                c.A0 = 0U;
                c.RA = 2148483412U;
                func_800F0CD8(c, m);
                c.A0 = 64U;
                c.RA = 2148483420U;
                DestroyEntitiesFromIndex_dra(c, m);
                c.V0 = 2148073472U;
                c.V0 = c.V0 + 29764U;
                while (true) {
                    Interrupts.Poll(c, m);
                    psm.WriteU32(c.V0 + 0U, 0U);
                    c.S0 = c.S0 - 1U;
                    if ((int)c.S0 < 0) {
                        break;
                    }
                    c.V0 = c.V0 - 4U;
                }
                c.V0 = c.V0 - 4U;
                c.S0 = 0U;
            }
            c.V0 = 2147942400U;
            c.V0 = c.V0 + 13272U;
            c.A2 = c.V0;
            c.A3 = 131072U;
            c.V1 = 2148728832U;
            c.V1 = psm.ReadU32(c.V1 + 30108U);
            c.V0 = psm.ReadU32(c.A2 + 0U);
            c.A0 = 2147942400U;
            c.A0 = psm.ReadU32(c.A0 + 13276U);
            c.V1 = c.V1 - c.V0;
            c.V0 = 2148728832U;
            c.V0 = psm.ReadU32(c.V0 + 30112U);
            c.A1 = c.A2 + 4U;
            c.At = 2148728832U;
            psm.WriteU32(c.At + 30116U, c.V1);
            c.V0 = c.V0 - c.A0;
            c.A0 = c.V0;
            c.At = 2148728832U;
            psm.WriteU32(c.At + 30120U, c.A0);
            // Each record flagged 0x20000 (A3) gets the same change the words at 13272/13276 just
            // had. Worked: old 0x01400000 and new 0x00400000 subtract 0x01000000.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = psm.ReadU32(c.A1 + 48U);
                c.V0 = c.V0 & c.A3;
                if (c.V0 == 0U) {
                    c.S0 = c.S0 + 1U;
                } else {
                    c.S0 = c.S0 + 1U;
                    c.V0 = psm.ReadU32(c.A2 + 0U);
                    c.V0 = c.V0 - c.V1;
                    psm.WriteU32(c.A2 + 0U, c.V0);
                    c.V0 = psm.ReadU32(c.A1 + 0U);
                    c.V0 = c.V0 - c.A0;
                    psm.WriteU32(c.A1 + 0U, c.V0);
                }
                c.A1 = c.A1 + 188U;
                c.V0 = (uint)((int)c.S0 < 256 ? 1 : 0);
                if (c.V0 == 0U) {
                    break;
                }
                c.A2 = c.A2 + 188U;
            }
            c.A2 = c.A2 + 188U;
            c.S0 = 0U;
            c.A0 = 2148728832U;
            c.A0 = psm.ReadU32(c.A0 + 30116U);
            c.A1 = 2148728832U;
            c.A1 = psm.ReadU32(c.A1 + 30120U);
            // The negated 32-bit displacement is passed as is. The scroll path instead shifts its
            // step left 16 before the same call.
            c.A0 = 0U - c.A0;
            c.A1 = 0U - c.A1;
            c.RA = 2148483624U;
            func_80121F14_dra(c, m);
            c.A3 = 2148401152U;
            c.A3 = c.A3 - 14924U;
            c.A2 = 2148728832U;
            c.A2 = c.A2 + 30116U;
            c.A1 = 2148728832U;
            c.A1 = c.A1 + 30120U;
            c.V0 = 2148728832U;
            c.V0 = unchecked((uint)(short)psm.ReadU16(c.V0 + 30118U));
            c.V1 = 2148728832U;
            c.V1 = unchecked((uint)(short)psm.ReadU16(c.V1 + 30122U));
            c.A0 = 2148007936U;
            c.A0 = c.A0 + 28662U;
            c.At = 2148728832U;
            psm.WriteU32(c.At + 30116U, c.V0);
            c.At = 2148728832U;
            psm.WriteU32(c.At + 30120U, c.V1);
            // Only primitives with flag bit 256 are shifted, by the whole-unit displacement,
            // through the table at -14924.
            L_RoomPrimLoop:
            Interrupts.Poll(c, m);
            c.V0 = psm.ReadU16(c.A0 + 40U);
            c.V0 = c.V0 & 256U;
            if (c.V0 == 0U) {
                goto L_RoomPrimNext;
            }
            c.V0 = psm.ReadU8(c.A0 - 3U);
            c.V1 = c.V0 & 15U;
            c.V0 = c.V1 < 8U ? 1U : 0U;
            if (c.V0 == 0U) {
                c.V0 = c.V1 << 2;
                goto L_RoomPrimNext;
            }
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.A3;
            c.V0 = psm.ReadU32(c.V0 + 0U);
            addr = c.V0;
            if (addr <= 2148483792U) {
                if (addr == 2148483752U) {
                    goto L_RoomPrimSub4;
                }
                if (addr == 2148483792U) {
                    goto L_RoomPrimSub3;
                }
            } else {
                if (addr == 2148483832U) {
                    goto L_RoomPrimSub2;
                }
                if (addr == 2148483872U) {
                    goto L_RoomPrimSub1;
                }
                if (addr == 2148483912U) {
                    goto L_RoomPrimNext;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L_RoomPrimSub4:
            c.V0 = psm.ReadU16(c.A0 + 34U);
            c.V1 = psm.ReadU16(c.A2 + 0U);
            c.V0 = c.V0 - c.V1;
            psm.WriteU16(c.A0 + 34U, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.A0 + 36U);
            c.V1 = psm.ReadU16(c.A1 + 0U);
            c.V0 = c.V0 - c.V1;
            psm.WriteU16(c.A0 + 36U, (ushort)c.V0);
            L_RoomPrimSub3:
            c.V0 = psm.ReadU16(c.A0 + 22U);
            c.V1 = psm.ReadU16(c.A2 + 0U);
            c.V0 = c.V0 - c.V1;
            psm.WriteU16(c.A0 + 22U, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.A0 + 24U);
            c.V1 = psm.ReadU16(c.A1 + 0U);
            c.V0 = c.V0 - c.V1;
            psm.WriteU16(c.A0 + 24U, (ushort)c.V0);
            L_RoomPrimSub2:
            c.V0 = psm.ReadU16(c.A0 + 10U);
            c.V1 = psm.ReadU16(c.A2 + 0U);
            c.V0 = c.V0 - c.V1;
            psm.WriteU16(c.A0 + 10U, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.A0 + 12U);
            c.V1 = psm.ReadU16(c.A1 + 0U);
            c.V0 = c.V0 - c.V1;
            psm.WriteU16(c.A0 + 12U, (ushort)c.V0);
            L_RoomPrimSub1:
            c.V0 = psm.ReadU16(c.A0 - 2U);
            c.V1 = psm.ReadU16(c.A2 + 0U);
            c.V0 = c.V0 - c.V1;
            psm.WriteU16(c.A0 - 2U, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.A0 + 0U);
            c.V1 = psm.ReadU16(c.A1 + 0U);
            c.V0 = c.V0 - c.V1;
            psm.WriteU16(c.A0 + 0U, (ushort)c.V0);
            L_RoomPrimNext:
            c.S0 = c.S0 + 1U;
            c.V0 = (uint)((int)c.S0 < 1024 ? 1 : 0);
            if (c.V0 != 0U) {
                c.A0 = c.A0 + 52U;
                goto L_RoomPrimLoop;
            }
            c.A0 = c.A0 + 52U;
            c.V1 = 2148073472U;
            c.V1 = psm.ReadU32(c.V1 + 29856U);
            c.V0 = 43U;
            if (c.V1 != c.V0) {
                c.A0 = 64U;
                c.RA = 2148483956U;
                DestroyEntitiesFromIndex_dra(c, m);
                c.S0 = 7U;
                c.V0 = 2148073472U;
                c.V0 = c.V0 + 29764U;
                while (true) {
                    Interrupts.Poll(c, m);
                    psm.WriteU32(c.V0 + 0U, 0U);
                    c.S0 = c.S0 - 1U;
                    if ((int)c.S0 < 0) {
                        break;
                    }
                    c.V0 = c.V0 - 4U;
                }
                c.V0 = c.V0 - 4U;
                c.V0 = 2147942400U;
                c.V0 = unchecked((uint)(short)psm.ReadU16(c.V0 + 12430U));
                c.V1 = 2147942400U;
                c.V1 = unchecked((uint)(short)psm.ReadU16(c.V1 + 12434U));
                c.A0 = 2148728832U;
                c.A0 = psm.ReadU32(c.A0 + 30140U);
                c.At = 2147942400U;
                psm.WriteU32(c.At + 12404U, c.V0);
                c.At = 2147942400U;
                psm.WriteU32(c.At + 12412U, c.V1);
                c.A0 = psm.ReadU8(c.A0 + 3U);
                c.V0 = 2147745792U;
                c.V0 = psm.ReadU32(c.V0 - 14464U);
                c.S0 = 7U;
                c.RA = 2148484048U;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 2147745792U;
                c.V0 = psm.ReadU32(c.V0 - 14476U);
                c.RA = 2148484068U;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0U;
                c.RA = 2148484076U;
                func_800F0CD8(c, m);
                c.A0 = 0U;
                c.RA = 2148484084U;
                func_800F0CD8(c, m);
                c.A0 = 64U;
                c.RA = 2148484092U;
                DestroyEntitiesFromIndex_dra(c, m);
                c.V0 = 2148073472U;
                c.V0 = c.V0 + 29764U;
                while (true) {
                    Interrupts.Poll(c, m);
                    psm.WriteU32(c.V0 + 0U, 0U);
                    c.S0 = c.S0 - 1U;
                    if ((int)c.S0 < 0) {
                        break;
                    }
                    c.V0 = c.V0 - 4U;
                }
                c.V0 = c.V0 - 4U;
            }
            // The previous-offset words are reseeded so the first gameplay frame after the load
            // sees no scroll delta.
            c.V1 = 2147942400U;
            c.V1 = unchecked((uint)(short)psm.ReadU16(c.V1 + 12434U));
            c.V0 = 2147942400U;
            c.V0 = unchecked((uint)(short)psm.ReadU16(c.V0 + 12430U));
            c.At = 2147942400U;
            psm.WriteU32(c.At + 12412U, c.V1);
            c.V1 = 2148073472U;
            c.V1 = psm.ReadU32(c.V1 + 31896U);
            c.At = 2147942400U;
            psm.WriteU32(c.At + 12404U, c.V0);
            // A +31896 value of 2 becomes 3, which later sets step 1 directly; any other value is
            // cleared.
            c.V0 = 2U;
            if (c.V1 != c.V0) {
                c.V0 = 3U;
            } else {
                c.V0 = 3U;
                c.At = 2148073472U;
                psm.WriteU32(c.At + 31896U, c.V0);
                c.A0 = 64U;
                c.A1 = 255U;
                c.A2 = 255U;
                c.A3 = 255U;
                c.RA = 2148484196U;
                func_800EA5AC(c, m);
                goto L_AfterRoomInit;
            }
            c.At = 2148073472U;
            psm.WriteU32(c.At + 31896U, 0U);
            L_AfterRoomInit:
            c.V0 = 2148728832U;
            c.V0 = psm.ReadU32(c.V0 + 30140U);
            c.A0 = psm.ReadU8(c.V0 + 3U);
            c.V0 = 2147745792U;
            c.V0 = psm.ReadU32(c.V0 - 14464U);
            c.RA = 2148484248U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2147745792U;
            c.V0 = psm.ReadU32(c.V0 - 14476U);
            c.RA = 2148484268U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2147745792U;
            c.V0 = psm.ReadU32(c.V0 - 14476U);
            c.RA = 2148484288U;
            Dispatcher.Call(c, m, c.V0);
            c.RA = 2148484296U;
            func_800F0940(c, m);
            c.RA = 2148484304U;
            func_800E414C(c, m);
            c.RA = 2148484312U;
            func_800F24F4(c, m);
            // With +31896 at 3 the step returns to 1 at once, though the sub-step is still
            // advanced below.
            c.V1 = 2148073472U;
            c.V1 = psm.ReadU32(c.V1 + 31896U);
            c.V0 = 3U;
            if (c.V1 != c.V0) {
                c.V0 = 1U;
            } else {
                c.V0 = 1U;
                c.At = 2147745792U;
                psm.WriteU32(c.At - 13916U, c.V0);
            }
            c.RA = 2148484348U;
            func_8011A9D8(c, m);
            goto L_TransitionNext;
            // A nonzero func_800EB720 keeps the sub-step; zero runs SetFadeMode(2) and advances.
            L_TransitionWaitCd:
            c.RA = 2148484364U;
            func_800EB720(c, m);
            if (c.V0 != 0U) {
                c.A0 = 2U;
                goto L_TransitionUpdateFade;
            }
            c.A0 = 2U;
            L_TransitionSetFade:
            c.RA = 2148484380U;
            SetFadeMode(c, m);
            L_TransitionNext:
            c.V0 = 2148073472U;
            c.V0 = psm.ReadU32(c.V0 + 30968U);
            c.V0 = c.V0 + 1U;
            c.At = 2148073472U;
            psm.WriteU32(c.At + 30968U, c.V0);
            goto L_TransitionUpdateFade;
            // Returns to gameplay once func_801025F4 reports nonzero.
            L_TransitionDone:
            c.RA = 2148484420U;
            func_801025F4(c, m);
            if (c.V0 == 0U) {
                c.V0 = 1U;
            } else {
                c.V0 = 1U;
                c.At = 2147745792U;
                psm.WriteU32(c.At - 13916U, c.V0);
            }
            // UpdateFade(1) runs here and again at L_UpdateFade, so it is called twice in every
            // step-3 frame that ends through this label.
            L_TransitionUpdateFade:
            c.A0 = 1U;
            c.RA = 2148484444U;
            UpdateFade(c, m);
            c.A0 = 1U;
            goto L_UpdateFade;
            // Step 5 runs while +29728 is nonzero. When it is zero, this calls func_8010E168(1,
            // 48), plays cue 15 and returns to step 1.
            L_State5:
            c.S0 = 2148073472U;
            c.S0 = c.S0 + 29728U;
            c.A0 = psm.ReadU32(c.S0 + 0U);
            if (c.A0 == 0U) {
                c.V0 = 31U;
            } else {
                // Tests id 31 first and only then -13920, unlike gameplay. With -13920 set, only
                // the -14436 handler and func_80102D70 run. A +29728 value of 4095 runs
                // EntityAlucard and func_8011A870, and clears +29728 when bit 0x4000 of +29848 is
                // set. A value of 255 skips func_8010DF70 and UpdatePlayerEntities.
                c.V0 = 31U;
                c.V1 = 2148073472U;
                c.V1 = psm.ReadU32(c.V1 + 29856U);
                if (c.V1 != c.V0) {
                    c.V0 = 2147745792U;
                    c.V0 = psm.ReadU32(c.V0 - 13920U);
                    if (c.V0 != 0U) {
                        c.V0 = 4095U;
                    } else {
                        c.V0 = 4095U;
                        if (c.A0 != c.V0) {
                            c.V0 = 255U;
                        } else {
                            c.V0 = 255U;
                            c.RA = 2148484532U;
                            EntityAlucard(c, m);
                            c.RA = 2148484540U;
                            func_8011A870(c, m);
                            c.V0 = 2147745792U;
                            c.V0 = psm.ReadU32(c.V0 - 14436U);
                            c.RA = 2148484560U;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = 2148073472U;
                            c.V0 = psm.ReadU16(c.V0 + 29848U);
                            c.V0 = c.V0 & 16384U;
                            if (c.V0 == 0U) {
                                goto L_State5DrawHud;
                            }
                            psm.WriteU32(c.S0 + 0U, 0U);
                            goto L_State5DrawHud;
                        }
                        if (c.A0 != c.V0) {
                            c.RA = 2148484608U;
                            func_8010DF70(c, m);
                            c.RA = 2148484616U;
                            UpdatePlayerEntities(c, m);
                        }
                    }
                    c.V0 = 2147745792U;
                    c.V0 = psm.ReadU32(c.V0 - 14436U);
                    c.RA = 2148484636U;
                    Dispatcher.Call(c, m, c.V0);
                    c.RA = 2148484644U;
                    func_80102D70(c, m);
                    goto L_State5DrawHud;
                }
                // For id 31, the alternate handlers run with the same snapshot-and-displacement
                // bookkeeping as gameplay, updating +29680/+29684.
                c.S0 = 2147942400U;
                c.S0 = c.S0 + 13274U;
                c.V0 = unchecked((uint)(short)psm.ReadU16(c.S0 + 0U));
                c.A0 = 2148794368U;
                c.A0 = psm.ReadU32(c.A0 - 16384U);
                c.V1 = 2147942400U;
                c.V1 = unchecked((uint)(short)psm.ReadU16(c.V1 + 13278U));
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30108U, c.V0);
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30112U, c.V1);
                c.RA = 2148484704U;
                Dispatcher.Call(c, m, c.A0);
                c.A0 = 2148794368U;
                c.A0 = psm.ReadU32(c.A0 - 16376U);
                c.RA = 2148484724U;
                Dispatcher.Call(c, m, c.A0);
                c.V0 = unchecked((uint)(short)psm.ReadU16(c.S0 + 0U));
                c.A0 = 2148728832U;
                c.A0 = psm.ReadU32(c.A0 + 30108U);
                c.V1 = 2147942400U;
                c.V1 = unchecked((uint)(short)psm.ReadU16(c.V1 + 13278U));
                c.A1 = 2148728832U;
                c.A1 = psm.ReadU32(c.A1 + 30112U);
                c.A0 = c.A0 - c.V0;
                c.A1 = c.A1 - c.V1;
                c.V0 = 2148073472U;
                c.V0 = psm.ReadU32(c.V0 + 29680U);
                c.V1 = 2148073472U;
                c.V1 = psm.ReadU32(c.V1 + 29684U);
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30116U, c.A0);
                c.At = 2148728832U;
                psm.WriteU32(c.At + 30120U, c.A1);
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 - c.A1;
                c.At = 2148073472U;
                psm.WriteU32(c.At + 29680U, c.V0);
                c.At = 2148073472U;
                psm.WriteU32(c.At + 29684U, c.V1);
                goto L_State5DrawHud;
            }
            c.A0 = 1U;
            c.A1 = 48U;
            c.RA = 2148484836U;
            func_8010E168(c, m);
            c.V0 = 1U;
            c.At = 2147745792U;
            psm.WriteU32(c.At - 13916U, c.V0);
            c.A0 = 15U;
            c.RA = 2148484856U;
            PlaySfx(c, m);
            L_State5DrawHud:
            c.RA = 2148484864U;
            DrawHudSubweapon(c, m);
            goto L_Exit;
            // In step 10, sub-step 0 waits on -15440, then plays cue 129, clears the kept cue and
            // calls SetGameState_dra(3). For id 31 it also clears the image, sets the buffer
            // colour to 255, tears down entities and primitives, and returns without UpdateFade.
            // Sub-step 1 advances when func_801025F4 is nonzero; sub-step 2 calls
            // SetGameState_dra(3) and SetGPUBuffRGBZero.
            L_State10:
            c.V1 = 2148073472U;
            c.V1 = psm.ReadU32(c.V1 + 30968U);
            c.V0 = 1U;
            if (c.V1 != c.V0) {
                if (c.V1 == 0U) {
                    c.V0 = 2U;
                } else {
                    c.V0 = 2U;
                    if (c.V1 == c.V0) {
                        c.A0 = 0U;
                        goto L_State10Reset;
                    }
                    c.A0 = 0U;
                    goto L_UpdateFade;
                }
                c.V0 = 2147942400U;
                c.V0 = psm.ReadU32(c.V0 - 15440U);
                if (c.V0 != 0U) {
                    c.A0 = 0U;
                    goto L_UpdateFade;
                }
                c.A0 = 0U;
                c.A0 = 129U;
                c.RA = 2148484944U;
                PlaySfx(c, m);
                c.V1 = 2148073472U;
                c.V1 = psm.ReadU32(c.V1 + 29856U);
                c.V0 = 31U;
                c.At = 2148073472U;
                psm.WriteU32(c.At + 30992U, 0U);
                if (c.V1 == c.V0) {
                    c.A0 = 3U;
                    c.RA = 2148484980U;
                    SetGameState_dra(c, m);
                    c.A0 = 2148204544U;
                    c.A0 = c.A0 - 12896U;
                    c.A1 = 255U;
                    c.A2 = 255U;
                    c.A3 = 255U;
                    c.RA = 2148485004U;
                    SoTN_main.ClearImage(c, m);
                    c.A0 = 255U;
                    c.RA = 2148485012U;
                    SetGPUBuffRGB(c, m);
                    c.A0 = 0U;
                    c.RA = 2148485020U;
                    DestroyEntitiesFromIndex_dra(c, m);
                    c.RA = 2148485028U;
                    DestroyAllPrimitives(c, m);
                    c.RA = 2148485036U;
                    func_800EDAE4(c, m);
                    goto L_Exit;
                }
                c.A0 = 3U;
                c.RA = 2148485052U;
                SetGameState_dra(c, m);
                c.RA = 2148485060U;
                func_800E5498(c, m);
                goto L_Exit;
            }
            c.RA = 2148485076U;
            func_801025F4(c, m);
            if (c.V0 == 0U) {
                c.A0 = 0U;
                goto L_UpdateFade;
            }
            c.A0 = 0U;
            c.V0 = 2148073472U;
            c.V0 = psm.ReadU32(c.V0 + 30968U);
            c.V0 = c.V0 + 1U;
            c.At = 2148073472U;
            psm.WriteU32(c.At + 30968U, c.V0);
            goto L_UpdateFade;
            L_State10Reset:
            c.A0 = 3U;
            c.RA = 2148485124U;
            SetGameState_dra(c, m);
            c.RA = 2148485132U;
            SetGPUBuffRGBZero(c, m);
            c.A0 = 0U;
            L_UpdateFade:
            c.RA = 2148485144U;
            UpdateFade(c, m);
            // Every path that ends normally passes here to restore S0..S4, RA and SP.
            L_Exit:
            c.RA = psm.ReadU32(c.SP + 52U);
            c.S4 = psm.ReadU32(c.SP + 48U);
            c.S3 = psm.ReadU32(c.SP + 44U);
            c.S2 = psm.ReadU32(c.SP + 40U);
            c.S1 = psm.ReadU32(c.SP + 36U);
            c.S0 = psm.ReadU32(c.SP + 32U);
            c.SP = c.SP + 56U;
        }
#endif
    }
}
