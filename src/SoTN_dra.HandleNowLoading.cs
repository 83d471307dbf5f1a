using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra {
#if false // Left out of the build (see README): needs DemoInit, itself left out
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HandleNowLoading(CpuContext c, IMemory m) {
        // Throws InvalidCastException if the memory passed in is another IMemory implementation.
        PSMemory mem = (PSMemory)m;

        c.V0      = 2147942400u;
        c.V0      = mem.ReadU32(c.V0 + 12384u);
        // Reserves 32 bytes and saves RA and S0 to S2, which every path ending at L_Exit restores.
        // S1 keeps the loading-object address for the whole call.
        c.SP      = c.SP - 32u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1      = 2148728832u;
        c.S1      = c.S1 + 25620u;
        mem.WriteU32(c.SP + 28u, c.RA);
        mem.WriteU32(c.SP + 24u, c.S2);
        c.V0      = c.V0 - 3u;
        // This is an unsigned compare after subtracting 3, so states 0 to 2 wrap to huge values.
        // Only states 3 to 15 animate here; state 2, for example, gives 0xFFFFFFFF and fails.
        c.V0      = (c.V0 < 13u) ? 1u : 0u;
        mem.WriteU32(c.SP + 16u, c.S0);
        if (c.V0 != 0u) {
            c.A0      = c.S1;
            c.A1      = 64u;
            c.A2      = 112u;
            c.A3      = 0u;
            c.RA      = 0x800E639Cu;
            AnimateNowLoading(c, m);
        }

        c.V1      = 2147942400u;
        c.V1      = mem.ReadU32(c.V1 + 12384u);
        // States 17 and above have no table entry. The frame ends with registers restored and the
        // state unchanged.
        c.V0      = (c.V1 < 17u) ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0      = c.V1 << 2;
            goto L_Exit;
        }
        // Each state from 0 to 16 picks a 4-byte code address from a table in memory; state 5, for
        // example, reads offset 20.
        c.V0      = c.V1 << 2;
        c.At      = 2148401152u;
        c.At      = c.At + c.V0;
        c.V0      = mem.ReadU32(c.At - 18528u);
        uint jtbl = c.V0;
        // These comparisons search the known targets. A table value outside this set is called
        // through the dispatcher and ends the call there.
        if (jtbl <= 0x800E6954u) {
            if (jtbl <= 0x800E685Cu) {
                if (jtbl <= 0x800E6408u) {
                    if (jtbl == 0x800E63CCu) goto L_800E63CC;
                    if (jtbl == 0x800E6408u) goto L_800E6408;
                } else {
                    if (jtbl == 0x800E673Cu) goto L_800E673C;
                    if (jtbl == 0x800E685Cu) goto L_800E685C;
                }
            } else if (jtbl <= 0x800E6908u) {
                if (jtbl == 0x800E68C8u) goto L_800E68C8;
                if (jtbl == 0x800E6908u) goto L_800E6908;
            } else {
                if (jtbl == 0x800E6924u) goto L_800E6924;
                if (jtbl == 0x800E6954u) goto L_800E6954;
            }
        } else if (jtbl <= 0x800E6B24u) {
            if (jtbl <= 0x800E69B0u) {
                if (jtbl == 0x800E6980u) goto L_800E6980;
                if (jtbl == 0x800E69B0u) goto L_800E69B0;
            } else {
                if (jtbl == 0x800E6A24u) goto L_800E6A24;
                if (jtbl == 0x800E6B24u) goto L_800E6B24;
            }
        } else if (jtbl <= 0x800E6D50u) {
            if (jtbl == 0x800E6CC4u) goto L_800E6CC4;
            if (jtbl == 0x800E6D50u) goto L_800E6D50;
        } else {
            if (jtbl == 0x800E6DF8u) goto L_800E6DF8;
            if (jtbl == 0x800E6E88u) goto L_800E6E88;
            if (jtbl == 0x800E6EECu) goto L_800E6EEC;
        }
        Dispatcher.Call(c, m, c.V0);
        return;

L_800E63CC:
        c.V0      = 0xFFFFFFFFu;
        c.At      = 2147745792u;
        mem.WriteU32(c.At - 14544u, 0u);
        c.At      = 2148073472u;
        mem.WriteU32(c.At + 31012u, c.V0);
        c.RA      = 0x800E63E8u;
        ClearBackbuffer(c, m);
        c.RA      = 0x800E63F0u;
        SetStageDisplayBuffer_dra(c, m);
        c.V0      = 2147942400u;
        c.V0      = mem.ReadU32(c.V0 + 12384u);
        c.At      = 2147745792u;
        mem.WriteU32(c.At - 13916u, 0u);
        // The first state completes in one frame and advances the state by one.
        c.V0      = c.V0 + 1u;
        goto L_StoreState;

L_800E6408:
        c.S0      = 2148073472u;
        c.S0      = c.S0 + 29846u;
        c.V0      = mem.ReadU16(c.S0 + 0u);
        c.V0      = c.V0 & 8192u;
        if (c.V0 != 0u) {
            c.A0      = 1672u;
            c.RA      = 0x800E642Cu;
            PlaySfx(c, m);
            c.V0      = 2148139008u;
            c.V0      = mem.ReadU32(c.V0 - 30796u);
            c.V0      = c.V0 + 1u;
            c.At      = 2148139008u;
            mem.WriteU32(c.At - 30796u, c.V0);
        }
        c.V0      = mem.ReadU16(c.S0 + 0u);
        c.V0      = c.V0 & 16384u;
        if (c.V0 != 0u) {
            c.A0      = 1672u;
            c.RA      = 0x800E6460u;
            PlaySfx(c, m);
            c.V0      = 2148139008u;
            c.V0      = mem.ReadU32(c.V0 - 30796u);
            c.V0      = c.V0 + 8u;
            c.At      = 2148139008u;
            mem.WriteU32(c.At - 30796u, c.V0);
        }
        c.V0      = mem.ReadU16(c.S0 + 0u);
        c.V0      = c.V0 & 32768u;
        if (c.V0 != 0u) {
            c.A0      = 1672u;
            c.RA      = 0x800E6494u;
            PlaySfx(c, m);
            c.V0      = 2148139008u;
            c.V0      = mem.ReadU32(c.V0 - 30796u);
            c.V0      = c.V0 - 1u;
            c.At      = 2148139008u;
            mem.WriteU32(c.At - 30796u, c.V0);
        }
        c.V0      = mem.ReadU16(c.S0 + 0u);
        c.V0      = c.V0 & 4096u;
        if (c.V0 != 0u) {
            c.A0      = 1672u;
            c.RA      = 0x800E64C8u;
            PlaySfx(c, m);
            c.V0      = 2148139008u;
            c.V0      = mem.ReadU32(c.V0 - 30796u);
            c.V0      = c.V0 - 8u;
            c.At      = 2148139008u;
            mem.WriteU32(c.At - 30796u, c.V0);
        }
        c.V1      = 2148139008u;
        c.V1      = mem.ReadU32(c.V1 - 30796u);
        // Wraps the row index into 0..62 with a single correction. One correction is enough when
        // the index entered this frame in range, since all directions together move it by at most
        // 9: 60+8=68 becomes 5, and 3-8=-5 becomes 58.
        c.V0      = unchecked((int)c.V1 < 63) ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V0      = c.V1 - 63u;
        } else {
            c.V0      = c.V1 - 63u;
            c.At      = 2148139008u;
            mem.WriteU32(c.At - 30796u, c.V0);
        }
        c.V0      = 2148139008u;
        c.V0      = mem.ReadU32(c.V0 - 30796u);
        if (unchecked((int)c.V0 >= 0)) {
            c.V0      = c.V0 + 63u;
        } else {
            c.V0      = c.V0 + 63u;
            c.At      = 2148139008u;
            mem.WriteU32(c.At - 30796u, c.V0);
        }
        c.A1      = 2148139008u;
        c.A1      = mem.ReadU32(c.A1 - 30796u);
        c.At      = 2148139008u;
        c.At      = c.At + c.A1;
        // There is one stage byte per menu row. The chosen byte becomes the stage id that the
        // later states load by and hand on.
        c.A2      = mem.ReadU8(c.At + 368u);
        c.A0      = 2148401152u;
        c.A0      = c.A0 - 18656u;
        c.At      = 2148073472u;
        mem.WriteU32(c.At + 29856u, c.A2);
        c.RA      = 0x800E6548u;
        // A1 still holds the row index read above, so the index is what the first format string
        // prints.
        SoTN_main.FntPrint(c, m);
        c.V1      = 2148073472u;
        c.V1      = mem.ReadU32(c.V1 + 29856u);
        c.V0      = 255u;
        // Ids 255, 254, 66, 67 and 68 print fixed labels. Any other id prints a string from its
        // stage table entry.
        if (c.V1 == c.V0) {
            c.V0      = 254u;
            c.A0      = 2148401152u;
            c.A0      = c.A0 - 18640u;
            c.RA      = 0x800E656Cu;
            SoTN_main.FntPrint(c, m);
            goto L_PrintDone;
        }
        c.V0      = 254u;
        if (c.V1 == c.V0) {
            c.V0      = 66u;
            c.A0      = 2148401152u;
            c.A0      = c.A0 - 18620u;
            c.RA      = 0x800E658Cu;
            SoTN_main.FntPrint(c, m);
            goto L_PrintDone;
        }
        c.V0      = 66u;
        if (c.V1 == c.V0) {
            c.V0      = 67u;
            c.A0      = 2148401152u;
            c.A0      = c.A0 - 18612u;
            c.RA      = 0x800E65ACu;
            SoTN_main.FntPrint(c, m);
            goto L_PrintDone;
        }
        c.V0      = 67u;
        if (c.V1 == c.V0) {
            c.V0      = 68u;
            c.A0      = 2148401152u;
            c.A0      = c.A0 - 18600u;
            c.RA      = 0x800E65CCu;
            SoTN_main.FntPrint(c, m);
            goto L_PrintDone;
        }
        c.V0      = 68u;
        if (c.V1 == c.V0) {
            c.V0      = c.V1 << 1;
            c.A0      = 2148401152u;
            c.A0      = c.A0 - 18588u;
            c.RA      = 0x800E65ECu;
            SoTN_main.FntPrint(c, m);
            goto L_PrintDone;
        }
        // The stage table stride is 44 bytes: ((id*3)*4 - id)*4 = id*44, so id 3 starts 132 bytes
        // in. The word at offset 15456 is the string pointer passed to FntPrint.
        c.V0      = c.V1 << 1;
        c.V0      = c.V0 + c.V1;
        c.V0      = c.V0 << 2;
        c.V0      = c.V0 - c.V1;
        c.V0      = c.V0 << 2;
        c.At      = 2148139008u;
        c.At      = c.At + c.V0;
        c.A1      = mem.ReadU32(c.At + 15456u);
        c.A0      = 2148401152u;
        c.A0      = c.A0 - 18576u;
        c.RA      = 0x800E6620u;
        SoTN_main.FntPrint(c, m);

L_PrintDone:
        c.V0      = 2148073472u;
        c.V0      = mem.ReadU16(c.V0 + 29844u);
        c.V0      = c.V0 & 2048u;
        // The menu stays in this state until bit 0x800 of the word at +29844 is set. This is a
        // different word from the one that moves the row.
        if (c.V0 == 0u) goto L_Exit;
        c.A0      = 1597u;
        c.RA      = 0x800E6640u;
        PlaySfx(c, m);
        c.V1      = 2148073472u;
        c.V1      = mem.ReadU32(c.V1 + 29856u);
        c.V0      = 255u;
        // Ids 255 and 254 leave through game states 8 and 9 without loading any file.
        if (c.V1 == c.V0) {
            c.V0      = 254u;
            c.A0      = 8u;
            goto L_SetGameState;
        }
        c.V0      = 254u;
        c.A0      = 9u;
        if (c.V1 == c.V0) goto L_SetGameState;
        c.A3      = 2148073472u;
        c.A3      = c.A3 + 31632u;
        c.V0      = 2148139008u;
        c.V0      = mem.ReadU32(c.V0 - 30640u);
        c.A2      = 2148401152u;
        c.A2      = c.A2 - 18556u;
        c.V1      = mem.ReadU32(c.A2 + 0u);
        c.A0      = mem.ReadU32(c.A2 + 4u);
        // Copies 9 bytes as two words and one byte. The byte write drops the sign extension again.
        c.A1      = unchecked((uint)(sbyte)mem.ReadU8(c.A2 + 8u));
        mem.WriteU32(c.A3 + 0u, c.V1);
        mem.WriteU32(c.A3 + 4u, c.A0);
        mem.WriteU8(c.A3 + 8u, (byte)c.A1);
        c.At      = 2148073472u;
        mem.WriteU32(c.At + 30996u, 0u);
        // When this word is zero, the held-button options below are skipped and the flags at
        // -13920 and -16928 are left untouched.
        if (c.V0 == 0u) goto L_Advance;
        c.V0      = 2148073472u;
        c.V0      = mem.ReadU16(c.V0 + 29848u);
        c.V0      = c.V0 & 4096u;
        // Holding bit 0x1000 copies the second 9-byte block and sets both flags to 1; otherwise
        // both flags are cleared. The flag at -13920 later chooses which file sets are loaded.
        if (c.V0 != 0u) {
            c.A1      = 2148401152u;
            c.A1      = c.A1 - 18544u;
            c.V0      = mem.ReadU32(c.A1 + 0u);
            c.V1      = mem.ReadU32(c.A1 + 4u);
            c.A0      = unchecked((uint)(sbyte)mem.ReadU8(c.A1 + 8u));
            mem.WriteU32(c.A3 + 0u, c.V0);
            mem.WriteU32(c.A3 + 4u, c.V1);
            mem.WriteU8(c.A3 + 8u, (byte)c.A0);
            c.V0      = 1u;
            c.At      = 2147745792u;
            mem.WriteU32(c.At - 13920u, c.V0);
            c.At      = 2147745792u;
            mem.WriteU32(c.At - 16928u, c.V0);
        } else {
            c.At      = 2147745792u;
            mem.WriteU32(c.At - 13920u, 0u);
            c.At      = 2147745792u;
            mem.WriteU32(c.At - 16928u, 0u);
        }
        c.V1      = 2148073472u;
        c.V1      = mem.ReadU16(c.V1 + 29848u);
        c.V0      = c.V1 & 32u;
        c.A0      = 1u;
        // Bit 0x20 calls DemoInit with 1, otherwise bit 0x40 calls it with 0. With neither bit set
        // it is not called.
        if (c.V0 == 0u) {
            c.V0      = c.V1 & 64u;
            c.A0      = 0u;
            if (c.V0 == 0u) goto L_Advance;
        }
        c.RA      = 0x800E6734u;
        DemoInit(c, m);
        goto L_Advance;

L_800E673C:
        c.V0      = 2147942400u;
        c.V0      = mem.ReadU32(c.V0 - 15440u);
        c.At      = 2148073472u;
        mem.WriteU32(c.At + 30916u, 0u);
        // +30916 is cleared first. While -15440 is nonzero the state is held and retried next
        // frame.
        if (c.V0 != 0u) goto L_Exit;
        c.V0      = 2148073472u;
        c.V0      = mem.ReadU32(c.V0 + 30892u);
        // A nonzero word at +30892 selects the request path used by the later states. Instead of
        // calling LoadFileSim, a state writes a code to -17668 and 1 to -15464, and a following
        // state waits until -15440 reads zero.
        if (c.V0 != 0u) {
            c.V0      = 1u;
            c.At      = 2147942400u;
            mem.WriteU32(c.At - 15464u, c.V0);
            c.V0      = 2u;
            c.At      = 2147942400u;
            mem.WriteU32(c.At - 17668u, c.V0);
            c.A0      = c.S1;
            goto L_StartLoadingAnim;
        }
        c.V0      = 1u;
        c.V0      = 2148073472u;
        c.V0      = mem.ReadU32(c.V0 + 29856u);
        c.S0      = 31u;
        c.A0      = 5u;
        // Stage 31 or the menu flag loads 5, 32770 and 32771, and stage 31 also loads 32772 and
        // 32773. Otherwise the files are 4, 32768 and 32769.
        if (c.V0 != c.S0) {
            c.V0      = 2147745792u;
            c.V0      = mem.ReadU32(c.V0 - 13920u);
            if (c.V0 == 0u) goto L_LoadAlt;
        }
        c.A1      = 0u;
        c.RA      = 0x800E67B4u;
        LoadFileSim(c, m);
        c.A0      = 32770u;
        // A negative LoadFileSim result leaves the state unchanged. The next frame reruns this
        // state from its first load and repeats loads that already succeeded.
        if (unchecked((int)c.V0 < 0)) goto L_Exit;
        c.A1      = 2u;
        c.RA      = 0x800E67C4u;
        LoadFileSim(c, m);
        c.A0      = 32771u;
        if (unchecked((int)c.V0 < 0)) goto L_Exit;
        c.A1      = 3u;
        c.RA      = 0x800E67D4u;
        LoadFileSim(c, m);
        if (unchecked((int)c.V0 < 0)) goto L_Exit;
        c.V0      = 2148073472u;
        c.V0      = mem.ReadU32(c.V0 + 29856u);
        c.A0      = c.S1;
        if (c.V0 != c.S0) goto L_StartLoadingAnim;
        c.A0      = 32772u;
        c.A1      = 2u;
        c.RA      = 0x800E67FCu;
        LoadFileSim(c, m);
        c.A0      = 32773u;
        if (unchecked((int)c.V0 < 0)) goto L_Exit;
        goto L_LoadPart3;

L_LoadAlt:
        c.A0      = 4u;
        c.A1      = 0u;
        c.RA      = 0x800E6818u;
        LoadFileSim(c, m);
        c.A0      = 32768u;
        if (unchecked((int)c.V0 < 0)) goto L_Exit;
        c.A1      = 2u;
        c.RA      = 0x800E6828u;
        LoadFileSim(c, m);
        c.A0      = 32769u;
        if (unchecked((int)c.V0 < 0)) goto L_Exit;

L_LoadPart3:
        c.A1      = 3u;
        c.RA      = 0x800E6838u;
        LoadFileSim(c, m);
        c.A0      = c.S1;
        if (unchecked((int)c.V0 < 0)) goto L_Exit;

L_StartLoadingAnim:
        c.A1      = 64u;
        c.A2      = 112u;
        c.A3      = 0u;
        // The first word of the loading object is zeroed before the animation restarts.
        mem.WriteU32(c.A0 + 0u, 0u);
        c.RA      = 0x800E6854u;
        AnimateNowLoading(c, m);
        goto L_Advance;

L_800E685C:
        c.V0      = 2148073472u;
        c.V0      = mem.ReadU32(c.V0 + 30892u);
        if (c.V0 == 0u) {
            c.V0      = 31u;
            goto L_LoadBase;
        }
        c.V0      = 31u;

L_WaitCd:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0      = 2147942400u;
        c.V0      = mem.ReadU32(c.V0 - 15440u);
        if (c.V0 != 0u) goto L_Exit;
        goto L_Advance;

L_LoadBase:
        c.V1      = 2148073472u;
        c.V1      = mem.ReadU32(c.V1 + 29856u);
        c.A0      = 13u;
        // This is the same choice as in the first load state: stage 31 or the flag loads file 13,
        // otherwise file 1.
        if (c.V1 != c.V0) {
            c.V0      = 2147745792u;
            c.V0      = mem.ReadU32(c.V0 - 13920u);
            if (c.V0 == 0u) goto L_LoadBaseDefault;
        }
        c.A1      = 0u;
        goto L_LoadThenAdvance;

L_LoadBaseDefault:
        c.A0      = 1u;
        c.A1      = 0u;
        goto L_LoadThenAdvance;

L_800E68C8:
        c.V0      = 2148073472u;
        c.V0      = mem.ReadU32(c.V0 + 30892u);
        if (c.V0 == 0u) {
            c.V0      = 1u;
            goto L_Advance;
        }
        c.V0      = 1u;
        c.V1      = 2148073472u;
        c.V1      = mem.ReadU32(c.V1 + 29856u);
        c.At      = 2147942400u;
        mem.WriteU32(c.At - 15464u, c.V0);
        c.V0      = 3u;
        c.At      = 2147942400u;
        mem.WriteU32(c.At - 17668u, c.V0);
        c.At      = 2148073472u;
        mem.WriteU32(c.At + 31000u, c.V1);
        goto L_Advance;

L_800E6908:
        c.V0      = 2148073472u;
        c.V0      = mem.ReadU32(c.V0 + 30892u);
        c.A0      = 0u;
        if (c.V0 != 0u) goto L_WaitCd;
        c.A1      = 5u;
        goto L_LoadThenAdvance;

L_800E6924:
        c.V0      = 2148073472u;
        c.V0      = mem.ReadU32(c.V0 + 30892u);
        if (c.V0 == 0u) {
            c.V0      = 1u;
            goto L_Advance;
        }
        c.V0      = 1u;
        c.At      = 2147942400u;
        mem.WriteU32(c.At - 15464u, c.V0);
        c.V0      = 13u;
        c.At      = 2147942400u;
        mem.WriteU32(c.At - 17668u, c.V0);
        goto L_Advance;

L_800E6954:
        c.V0      = 2148073472u;
        c.V0      = mem.ReadU32(c.V0 + 30892u);
        c.A0      = 0u;
        if (c.V0 != 0u) goto L_WaitCd;
        c.A1      = 2u;
        c.RA      = 0x800E6970u;
        LoadFileSim(c, m);
        c.A0      = 0u;
        if (unchecked((int)c.V0 < 0)) goto L_Exit;
        c.A1      = 3u;
        goto L_LoadThenAdvance;

L_800E6980:
        c.V0      = 2148073472u;
        c.V0      = mem.ReadU32(c.V0 + 30892u);
        if (c.V0 == 0u) {
            c.V0      = 1u;
            goto L_Advance;
        }
        c.V0      = 1u;
        c.At      = 2147942400u;
        mem.WriteU32(c.At - 15464u, c.V0);
        c.V0      = 256u;
        c.At      = 2147942400u;
        mem.WriteU32(c.At - 17668u, c.V0);
        goto L_Advance;

L_800E69B0:
        c.V0      = 2148073472u;
        c.V0      = mem.ReadU32(c.V0 + 30892u);
        c.A0      = 0u;
        if (c.V0 != 0u) goto L_WaitCd;
        c.A1      = 1u;
        c.RA      = 0x800E69CCu;
        LoadFileSim(c, m);
        if (unchecked((int)c.V0 < 0)) goto L_Exit;
        c.V1      = 2148073472u;
        c.V1      = mem.ReadU32(c.V1 + 29856u);
        c.V0      = c.V1 << 1;
        c.V0      = c.V0 + c.V1;
        c.V0      = c.V0 << 2;
        c.V0      = c.V0 - c.V1;
        c.V0      = c.V0 << 2;
        c.At      = 2148139008u;
        c.At      = c.At + c.V0;
        // Reads the signed byte at offset 15465 of the stage entry. A negative value skips the
        // extra load.
        c.A0      = unchecked((uint)(sbyte)mem.ReadU8(c.At + 15465u));
        c.A1      = 4u;
        if (unchecked((int)c.A0 < 0)) goto L_Advance;

L_LoadThenAdvance:
        c.RA      = 0x800E6A14u;
        LoadFileSim(c, m);
        if (unchecked((int)c.V0 >= 0)) goto L_Advance;
        goto L_Exit;

L_800E6A24:
        c.V0      = 2148073472u;
        c.V0      = mem.ReadU32(c.V0 + 30996u);
        if (c.V0 == 0u) {
            c.A0      = 0u;
            c.RA      = 0x800E6A40u;
            // Runs only when +30996 is zero. The stage-select confirm clears that word before
            // advancing.
            InitStatsAndGear(c, m);
        }
        c.A0      = 2147745792u;
        c.A0      = c.A0 - 14068u;
        c.V1      = 2148073472u;
        c.V1      = mem.ReadU32(c.V1 + 29856u);
        c.V0      = 0xFFFFFFFFu;
        mem.WriteU32(c.A0 + 0u, c.V0);
        c.At      = 2147745792u;
        mem.WriteU32(c.At - 14064u, c.V0);
        c.V0      = 31u;
        c.At      = 2147942400u;
        mem.WriteU32(c.At - 13372u, 0u);
        c.At      = 2147942400u;
        mem.WriteU32(c.At + 12388u, 0u);
        // Stage 31 or the menu flag jumps straight to state 16 and skips the weapon states. Both
        // slots then keep the -1 written above.
        if (c.V1 != c.V0) {
            c.V0      = 2147745792u;
            c.V0      = mem.ReadU32(c.V0 - 13920u);
            if (c.V0 == 0u) {
                c.V0      = 16u;
                goto L_SelectWeapons;
            }
        }
        c.V0      = 16u;
        c.At      = 2147942400u;
        mem.WriteU32(c.At + 12384u, c.V0);
        goto L_Exit;

L_SelectWeapons:
        c.V0      = 2148073472u;
        c.V0      = mem.ReadU32(c.V0 + 30892u);
        if (c.V0 == 0u) {
            c.V0      = 1u;
            goto L_Advance;
        }
        c.V0      = 1u;
        c.V1      = 2148073472u;
        c.V1      = mem.ReadU32(c.V1 + 31744u);
        c.At      = 2147942400u;
        mem.WriteU32(c.At - 15464u, c.V0);
        c.V0      = 17u;
        c.At      = 2147942400u;
        mem.WriteU32(c.At - 17668u, c.V0);
        // Item entries are 52 bytes: ((n*3)*4 + n)*4 = n*52, so n 2 starts 104 bytes in. A byte of
        // 255 at 19219 falls back to 1. When +31756 equals 25, the byte at 30451 replaces it.
        c.V0      = c.V1 << 1;
        c.V0      = c.V0 + c.V1;
        c.V0      = c.V0 << 2;
        c.V0      = c.V0 + c.V1;
        c.V0      = c.V0 << 2;
        c.At      = 2148139008u;
        c.At      = c.At + c.V0;
        c.S0      = mem.ReadU8(c.At + 19219u);
        c.V0      = 255u;
        if (c.S0 == c.V0) c.S0 = 1u;
        c.V1      = 2148073472u;
        c.V1      = mem.ReadU32(c.V1 + 31756u);
        c.V0      = 25u;
        if (c.V1 == c.V0) {
            c.S0      = 2148139008u;
            c.S0      = mem.ReadU8(c.S0 + 30451u);
        }
        mem.WriteU32(c.A0 + 0u, c.S0);
        goto L_Advance;

L_800E6B24:
        c.V0      = 2148073472u;
        c.V0      = mem.ReadU32(c.V0 + 30892u);
        c.S2      = 255u;
        if (c.V0 != 0u) {
            c.V0      = 2147942400u;
            c.V0      = mem.ReadU32(c.V0 - 15440u);
            if (c.V0 != 0u) goto L_Exit;
            c.V1      = 2147745792u;
            c.V1      = mem.ReadU32(c.V1 - 14068u);
            c.A1      = 2149056512u;
            c.A1      = mem.ReadU32(c.A1 - 24548u);
            c.V0      = c.V1 << 1;
            c.V0      = c.V0 + c.V1;
            c.V0      = c.V0 << 2;
            c.V0      = c.V0 + c.V1;
            c.V0      = c.V0 << 2;
            // On the request path the file has already arrived, so only the handler at
            // 0x80180000-24548 is called, with byte 19220 of the slot's entry.
            goto L_CallWeaponLoader;
        }
        c.V1      = 2148073472u;
        c.V1      = mem.ReadU32(c.V1 + 31744u);
        c.V0      = c.V1 << 1;
        c.V0      = c.V0 + c.V1;
        c.V0      = c.V0 << 2;
        c.V0      = c.V0 + c.V1;
        c.V0      = c.V0 << 2;
        c.At      = 2148139008u;
        c.At      = c.At + c.V0;
        c.S0      = mem.ReadU8(c.At + 19219u);
        c.S1      = 25u;
        if (c.S0 == c.S2) c.S0 = 1u;
        c.V0      = 2148073472u;
        c.V0      = mem.ReadU32(c.V0 + 31756u);
        c.A0      = c.S0;
        // The +31756 == 25 override applies to both hands.
        if (c.V0 == c.S1) {
            c.S0      = 2148139008u;
            c.S0      = mem.ReadU8(c.S0 + 30451u);
            c.A0      = c.S0;
        }
        c.A1      = 7u;
        c.RA      = 0x800E6BDCu;
        LoadFileSim(c, m);
        if (unchecked((int)c.V0 < 0)) {
            c.V0      = c.S0 << 1;
            goto L_Exit;
        }
        c.V0      = c.S0 << 1;
        c.V0      = c.V0 + c.S0;
        c.V0      = c.V0 << 2;
        c.V0      = c.V0 + c.S0;
        c.A1      = 2149056512u;
        c.A1      = mem.ReadU32(c.A1 - 24548u);
        c.V0      = c.V0 << 2;
        c.At      = 2147745792u;
        // The slot is recorded only after its file loaded. On failure the state exits first and
        // the slot keeps its earlier value.
        mem.WriteU32(c.At - 14068u, c.S0);
        c.At      = 2148139008u;
        c.At      = c.At + c.V0;
        c.A0      = mem.ReadU8(c.At + 19220u);
        c.RA      = 0x800E6C18u;
        // The handler address is read from memory each time and called with the entry's byte
        // 19220.
        Dispatcher.Call(c, m, c.A1);
        c.V1      = 2148073472u;
        c.V1      = mem.ReadU32(c.V1 + 31748u);
        c.V0      = c.V1 << 1;
        c.V0      = c.V0 + c.V1;
        c.V0      = c.V0 << 2;
        c.V0      = c.V0 + c.V1;
        c.V0      = c.V0 << 2;
        c.At      = 2148139008u;
        c.At      = c.At + c.V0;
        c.S0      = mem.ReadU8(c.At + 19219u);
        if (c.S0 == c.S2) c.S0 = 1u;
        c.V0      = 2148073472u;
        c.V0      = mem.ReadU32(c.V0 + 31756u);
        c.A0      = c.S0;
        if (c.V0 == c.S1) {
            c.S0      = 2148139008u;
            c.S0      = mem.ReadU8(c.S0 + 30451u);
            c.A0      = c.S0;
        }
        c.A1      = 8u;
        c.RA      = 0x800E6C80u;
        LoadFileSim(c, m);
        if (unchecked((int)c.V0 < 0)) {
            c.V0      = c.S0 << 1;
            goto L_Exit;
        }
        c.V0      = c.S0 << 1;
        c.V0      = c.V0 + c.S0;
        c.V0      = c.V0 << 2;
        c.V0      = c.V0 + c.S0;
        c.A1      = 2149056512u;
        c.A1      = mem.ReadU32(c.A1 - 12260u);
        c.V0      = c.V0 << 2;
        c.At      = 2147745792u;
        mem.WriteU32(c.At - 14064u, c.S0);

L_CallWeaponLoader:
        c.At      = 2148139008u;
        c.At      = c.At + c.V0;
        c.A0      = mem.ReadU8(c.At + 19220u);
        c.RA      = 0x800E6CBCu;
        Dispatcher.Call(c, m, c.A1);
        goto L_Advance;

L_800E6CC4:
        c.V0      = 2148073472u;
        c.V0      = mem.ReadU32(c.V0 + 30892u);
        if (c.V0 == 0u) {
            c.V0      = 1u;
            goto L_Advance;
        }
        c.V0      = 1u;
        c.V1      = 2148073472u;
        c.V1      = mem.ReadU32(c.V1 + 31748u);
        c.At      = 2147942400u;
        mem.WriteU32(c.At - 15464u, c.V0);
        c.V0      = 18u;
        c.At      = 2147942400u;
        mem.WriteU32(c.At - 17668u, c.V0);
        c.V0      = c.V1 << 1;
        c.V0      = c.V0 + c.V1;
        c.V0      = c.V0 << 2;
        c.V0      = c.V0 + c.V1;
        c.V0      = c.V0 << 2;
        c.At      = 2148139008u;
        c.At      = c.At + c.V0;
        c.S0      = mem.ReadU8(c.At + 19219u);
        c.V0      = 255u;
        if (c.S0 == c.V0) c.S0 = 1u;
        c.V1      = 2148073472u;
        c.V1      = mem.ReadU32(c.V1 + 31756u);
        c.V0      = 25u;
        if (c.V1 == c.V0) {
            c.S0      = 2148139008u;
            c.S0      = mem.ReadU8(c.S0 + 30451u);
        }
        c.At      = 2147745792u;
        mem.WriteU32(c.At - 14064u, c.S0);
        goto L_Advance;

L_800E6D50:
        c.V0      = 2148073472u;
        c.V0      = mem.ReadU32(c.V0 + 30892u);
        if (c.V0 != 0u) {
            c.V0      = 2147942400u;
            c.V0      = mem.ReadU32(c.V0 - 15440u);
            if (c.V0 != 0u) goto L_Exit;
            c.V1      = 2147745792u;
            c.V1      = mem.ReadU32(c.V1 - 14064u);
            c.A1      = 2149056512u;
            c.A1      = mem.ReadU32(c.A1 - 12260u);
            c.V0      = c.V1 << 1;
            c.V0      = c.V0 + c.V1;
            c.V0      = c.V0 << 2;
            c.V0      = c.V0 + c.V1;
            c.V0      = c.V0 << 2;
            c.At      = 2148139008u;
            c.At      = c.At + c.V0;
            c.A0      = mem.ReadU8(c.At + 19220u);
            c.RA      = 0x800E6DB0u;
            Dispatcher.Call(c, m, c.A1);
        } else {
            c.A0      = 2147745792u;
            c.A0      = mem.ReadU32(c.A0 - 14068u);
            c.A1      = 9u;
            c.RA      = 0x800E6DC8u;
            LoadFileSim(c, m);
            if (unchecked((int)c.V0 < 0)) goto L_Exit;
            c.A0      = 2147745792u;
            c.A0      = mem.ReadU32(c.A0 - 14064u);
            c.A1      = 10u;
            c.RA      = 0x800E6DE0u;
            LoadFileSim(c, m);
            if (unchecked((int)c.V0 < 0)) goto L_Exit;
        }
        c.RA      = 0x800E6DF0u;
        // Runs on both paths once the two second-stage weapon loads or the handler call are done.
        CheckWeaponCombo(c, m);
        goto L_Advance;

L_800E6DF8:
        c.RA      = 0x800E6E00u;
        func_800E6300(c, m);
        c.V1      = c.V0;
        c.At      = 2147942400u;
        mem.WriteU32(c.At - 13372u, c.V1);
        // A zero result skips the next state by adding 2 to the state.
        if (c.V1 == 0u) {
            c.V0      = 2147942400u;
            c.V0      = mem.ReadU32(c.V0 + 12384u);
            c.V0      = c.V0 + 2u;
            c.At      = 2147942400u;
            mem.WriteU32(c.At + 12384u, c.V0);
            goto L_Exit;
        }
        c.V0      = 2148073472u;
        c.V0      = mem.ReadU32(c.V0 + 30892u);
        if (c.V0 == 0u) {
            c.V0      = 1u;
            goto L_Advance;
        }
        c.V0      = 1u;
        c.At      = 2147942400u;
        mem.WriteU32(c.At - 15464u, c.V0);
        c.V0      = 27u;
        c.At      = 2147942400u;
        mem.WriteU32(c.At - 17668u, c.V0);
        // Request 27 carries the result minus one in +31000, so a result of 3 sends 2.
        c.V0      = c.V1 - 1u;
        c.At      = 2148073472u;
        mem.WriteU32(c.At + 31000u, c.V0);

L_Advance:
        c.V0      = 2147942400u;
        c.V0      = mem.ReadU32(c.V0 + 12384u);
        c.V0      = c.V0 + 1u;

L_StoreState:
        c.At      = 2147942400u;
        mem.WriteU32(c.At + 12384u, c.V0);
        goto L_Exit;

L_800E6E88:
        c.V0      = 2148073472u;
        c.V0      = mem.ReadU32(c.V0 + 30892u);
        if (c.V0 != 0u) {
            c.V0      = 2147942400u;
            c.V0      = mem.ReadU32(c.V0 - 15440u);
            if (c.V0 != 0u) goto L_Exit;
        } else {
            c.RA      = 0x800E6EC0u;
            func_800E6250(c, m);
        }
        c.V0      = 2147942400u;
        c.V0      = mem.ReadU32(c.V0 + 12384u);
        c.V1      = 2147942400u;
        c.V1      = mem.ReadU32(c.V1 - 13372u);
        c.V0      = c.V0 + 1u;
        c.At      = 2147942400u;
        // Publishes the result kept at -13372 to +12388 as the state advances.
        mem.WriteU32(c.At + 12388u, c.V1);
        c.At      = 2147942400u;
        mem.WriteU32(c.At + 12384u, c.V0);
        goto L_Exit;

L_800E6EEC:
        c.A0      = c.S1;
        c.A1      = 64u;
        c.A2      = 112u;
        c.A3      = 1u;
        c.RA      = 0x800E6F00u;
        AnimateNowLoading(c, m);
        c.V1      = 2148073472u;
        c.V1      = mem.ReadU32(c.V1 + 29856u);
        // Ids below 53 clear bit 0x20 before indexing, so 33 reads the same entry as 1 and 40
        // reads entry 8. Ids of 53 and up index directly.
        c.V0      = unchecked((int)c.V1 < 53) ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0      = c.V1 << 1;
            c.V0      = c.V0 + c.V1;
            c.V0      = c.V0 << 2;
            c.V0      = c.V0 - c.V1;
            c.V0      = c.V0 << 2;
            c.At      = 2148139008u;
            c.At      = c.At + c.V0;
            c.V0      = mem.ReadU8(c.At + 15464u);
            goto L_StoreStage;
        }
        c.V0      = c.V1 & 223u;
        c.V1      = c.V0 << 1;
        c.V1      = c.V1 + c.V0;
        c.V1      = c.V1 << 2;
        c.V1      = c.V1 - c.V0;
        c.V1      = c.V1 << 2;
        c.At      = 2148139008u;
        c.At      = c.At + c.V1;
        c.V0      = mem.ReadU8(c.At + 15464u);

L_StoreStage:
        c.At      = 2147942400u;
        mem.WriteU32(c.At - 15500u, c.V0);
        c.V1      = 2148073472u;
        c.V1      = mem.ReadU32(c.V1 + 29856u);
        c.V0      = 65u;
        c.A0      = 2u;
        // Stage 65 with the menu flag set replaces the stored value with 17 and sets the byte at
        // -16864.
        if (c.V1 == c.V0) {
            c.V0      = 2147745792u;
            c.V0      = mem.ReadU32(c.V0 - 13920u);
            if (c.V0 != 0u) {
                c.V0      = 17u;
                c.At      = 2147942400u;
                mem.WriteU32(c.At - 15500u, c.V0);
                c.V0      = 1u;
                c.At      = 2147745792u;
                mem.WriteU8(c.At - 16864u, (byte)c.V0);
            }
        }
        c.V0      = 1u;
        c.At      = 2148073472u;
        mem.WriteU32(c.At + 30916u, c.V0);

L_SetGameState:
        c.RA      = 0x800E6FB8u;
        SetGameState_dra(c, m);

L_Exit:
        c.RA      = mem.ReadU32(c.SP + 28u);
        c.S2      = mem.ReadU32(c.SP + 24u);
        c.S1      = mem.ReadU32(c.SP + 20u);
        c.S0      = mem.ReadU32(c.SP + 16u);
        c.SP      = c.SP + 32u;
    }
#endif
}
