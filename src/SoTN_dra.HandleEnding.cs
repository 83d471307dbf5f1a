using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_dra
    {
#if false // Left out of the build (see README): needs LoadFileSim, itself left out
        /// <summary>
        /// Runs one step of the ending per call, chosen by the step word at 2147942400 + 12384.
        /// Steps 0 to 10 and 256 are handled, and any other value returns with nothing changed. A
        /// step that fails a file load, or that finds the word at 2147942400 - 15440 nonzero, keeps
        /// its value and is retried on the next call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void HandleEnding(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 + 12384u);
            c.A1 = 5u;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            // Step 5 bypasses the compare tree and reaches the code after it, which sets step 6.
            if (c.V1 == c.A1)
            {
                // S0 is stored on both sides of the branch so that every path has saved it before
                // the shared epilogue restores it.
                a.WriteU32(c.SP + 16u, c.S0);
            }
            else
            {
                a.WriteU32(c.SP + 16u, c.S0);
                c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 2u;
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)(c.V1 < 3u ? 1 : 0);
                        goto L_800EA454;
                    }
                    c.V0 = (uint)(c.V1 < 3u ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        if (c.V1 == 0u)
                        {
                            c.V0 = 1u;
                            goto L_800EA418;
                        }
                        c.V0 = 1u;
                        if (c.V1 != c.V0)
                        {
                            goto L_800EA5F0;
                        }
                        goto L_800EA42C;
                    }
                    c.V0 = 3u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 4u;
                        goto L_800EA480;
                    }
                    c.V0 = 4u;
                    if (c.V1 != c.V0)
                    {
                        goto L_800EA5F0;
                    }
                    goto L_800EA568;
                }
                c.A0 = 8u;
                if (c.V1 == c.A0)
                {
                    c.V0 = (uint)(c.V1 < 9u ? 1 : 0);
                    goto L_800EA508;
                }
                c.V0 = (uint)(c.V1 < 9u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 6u;
                }
                else
                {
                    c.V0 = 6u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 7u;
                        goto L_800EA4D8;
                    }
                    c.V0 = 7u;
                    if (c.V1 != c.V0)
                    {
                        goto L_800EA5F0;
                    }
                    goto L_800EA4FC;
                }
                c.V0 = 10u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
                    goto L_800EA53C;
                }
                c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
                // Only 9 can reach here, since 8 and 10 were matched above. It shares step 4's
                // indirect call.
                if (c.V0 != 0u)
                {
                    c.V0 = 256u;
                    goto L_800EA568;
                }
                c.V0 = 256u;
                // Step 256 carries 75 into its handler, which stores it where step 0 stores 69.
                if (c.V1 == c.V0)
                {
                    c.V0 = 75u;
                    goto L_800EA5B4;
                }
                c.V0 = 75u;
                // Any value above 10 other than 256 returns with the step unchanged.
                goto L_800EA5F0;
            L_800EA418:
                c.A0 = 0u;
                c.RA = 2148431700u;
                DestroyEntitiesFromIndex_dra(c, m);
                c.A0 = 0u;
                c.RA = 2148431708u;
                func_800EA538(c, m);
                c.RA = 2148431716u;
                ResetPendingGfxLoad(c, m);
                c.RA = 2148431724u;
                DestroyAllPrimitives(c, m);
                c.RA = 2148431732u;
                func_800EDAE4(c, m);
                c.RA = 2148431740u;
                HideAllBackgroundLayers(c, m);
                c.RA = 2148431748u;
                DRA_InitClutIndices(c, m);
                c.RA = 2148431756u;
                ClearBackbuffer(c, m);
                c.RA = 2148431764u;
                SetStageDisplayBuffer_dra(c, m);
                c.V1 = 2148073472u;
                c.V1 = a.ReadU32(c.V1 + 30892u);
                c.V0 = 69u;
                c.At = 2148073472u;
                a.WriteU32(c.At + 29856u, c.V0);
                // When the word at 2148073472 + 30892 is zero, the step advances at once.
                // Otherwise the step waits until the word at 2147942400 - 15440 clears, then
                // stores 1 and 31 before advancing.
                if (c.V1 == 0u)
                {
                    goto L_800EA4F0;
                }
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 - 15440u);
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                    goto L_800EA5F0;
                }
                c.V0 = 1u;
                c.At = 2147942400u;
                a.WriteU32(c.At - 15464u, c.V0);
                c.V0 = 31u;
                c.At = 2147942400u;
                a.WriteU32(c.At - 17668u, c.V0);
                goto L_800EA4F0;
            L_800EA42C:
                c.V0 = 2148073472u;
                c.V0 = a.ReadU32(c.V0 + 30892u);
                if (c.V0 == 0u)
                {
                    c.A0 = 14u;
                }
                else
                {
                    c.A0 = 14u;
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 - 15440u);
                    if (c.V0 != 0u)
                    {
                        goto L_800EA5F0;
                    }
                    // S0 points at a set of rectangles, and the calls below use the ones at S0, S0
                    // - 8, S0 - 40 and S0 - 56.
                    c.S0 = 2148204544u;
                    c.S0 = c.S0 - 12832u;
                    c.A0 = c.S0;
                    c.A1 = 2149056512u;
                    c.RA = 2148431900u;
                    SoTN_main.LoadImage(c, m);
                    c.A0 = c.S0 - 8u;
                    c.A1 = 2149056512u;
                    c.A1 = c.A1 | 8192u;
                    c.RA = 2148431916u;
                    SoTN_main.LoadImage(c, m);
                    c.S1 = c.S0 - 40u;
                    c.A0 = c.S1;
                    c.A1 = 2149122048u;
                    c.A1 = c.A1 | 8192u;
                    c.RA = 2148431936u;
                    SoTN_main.LoadImage(c, m);
                    // The rectangle just uploaded is read back into the buffer at 2147942400 +
                    // 3020. The next read-back lands 16384 bytes below that buffer.
                    c.A0 = c.S1;
                    c.S1 = 2147942400u;
                    c.S1 = c.S1 + 3020u;
                    c.A1 = c.S1;
                    c.RA = 2148431956u;
                    SoTN_main.StoreImage(c, m);
                    c.S0 = c.S0 - 56u;
                    c.A0 = c.S0;
                    c.A1 = 2149122048u;
                    c.A1 = c.A1 | 16384u;
                    c.RA = 2148431976u;
                    SoTN_main.LoadImage(c, m);
                    c.A0 = c.S0;
                    c.A1 = c.S1 - 16384u;
                    c.RA = 2148431988u;
                    SoTN_main.StoreImage(c, m);
                    goto L_800EA4D0;
                }
                // Files 14, 15, 16, 17 and 4 are loaded in that order with A1 = 0. A negative
                // result from any of them exits with the step unchanged, so the next call starts
                // again from file 14.
                c.A1 = 0u;
                c.RA = 2148432004u;
                LoadFileSim(c, m);
                if ((int)c.V0 < 0)
                {
                    c.A0 = 15u;
                    goto L_800EA5F0;
                }
                c.A0 = 15u;
                c.A1 = 0u;
                c.RA = 2148432020u;
                LoadFileSim(c, m);
                if ((int)c.V0 < 0)
                {
                    c.A0 = 16u;
                    goto L_800EA5F0;
                }
                c.A0 = 16u;
                c.A1 = 0u;
                c.RA = 2148432036u;
                LoadFileSim(c, m);
                if ((int)c.V0 < 0)
                {
                    c.A0 = 17u;
                    goto L_800EA5F0;
                }
                c.A0 = 17u;
                c.A1 = 0u;
                c.RA = 2148432052u;
                LoadFileSim(c, m);
                if ((int)c.V0 < 0)
                {
                    c.A0 = 4u;
                    goto L_800EA5F0;
                }
                c.A0 = 4u;
                c.A1 = 0u;
                c.RA = 2148432068u;
                LoadFileSim(c, m);
                if ((int)c.V0 < 0)
                {
                    goto L_800EA5F0;
                }
            L_800EA4D0:
                c.A0 = 2147942400u;
                c.A0 = c.A0 - 13364u;
                c.A1 = 512u;
                c.A2 = 240u;
                c.RA = 2148432096u;
                SoTN_main.LoadClut(c, m);
                goto L_800EA4F0;
            L_800EA454:
                c.V0 = 2148073472u;
                c.V0 = a.ReadU32(c.V0 + 30892u);
                if (c.V0 == 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    c.At = 2147942400u;
                    a.WriteU32(c.At - 15464u, c.V0);
                    c.V0 = 256u;
                    c.At = 2147942400u;
                    a.WriteU32(c.At - 17668u, c.V0);
                }
                c.V0 = 3u;
                c.At = 2147942400u;
                a.WriteU32(c.At + 12384u, c.V0);
                goto L_800EA5F0;
            L_800EA480:
                c.V0 = 2148073472u;
                c.V0 = a.ReadU32(c.V0 + 30892u);
                if (c.V0 == 0u)
                {
                    c.A0 = 0u;
                }
                else
                {
                    c.A0 = 0u;
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 - 15440u);
                    if (c.V0 != 0u)
                    {
                        goto L_800EA5F0;
                    }
                    goto L_800EA4E4;
                }
                c.A1 = 1u;
                c.RA = 2148432220u;
                LoadFileSim(c, m);
                if ((int)c.V0 < 0)
                {
                    goto L_800EA5F0;
                }
            L_800EA4E4:
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12384u);
                c.At = 2147745792u;
                a.WriteU32(c.At - 13916u, 0u);
                c.V0 = c.V0 + 1u;
                goto L_800EA5E4;
            }
            // Only step 5 reaches here. It moves to step 6 and clears the word at 2148073472 +
            // 30968.
            c.V0 = 6u;
            c.At = 2147942400u;
            a.WriteU32(c.At + 12384u, c.V0);
            c.At = 2148073472u;
            a.WriteU32(c.At + 30968u, 0u);
            goto L_800EA5F0;
        L_800EA4D8:
            c.V0 = 2148073472u;
            c.V0 = a.ReadU32(c.V0 + 30892u);
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.At = 2147942400u;
                a.WriteU32(c.At - 15464u, c.V0);
                c.V0 = 19u;
                c.At = 2147942400u;
                a.WriteU32(c.At - 17668u, c.V0);
            }
            c.V1 = 2148073472u;
            c.V1 = a.ReadU32(c.V1 + 30900u);
            c.V0 = 7u;
            c.At = 2147942400u;
            a.WriteU32(c.At + 12384u, c.V0);
            c.V0 = 3u;
            if (c.V1 == c.V0 || c.V1 == c.A1)
            {
                goto L_800EA5F0;
            }
            c.At = 2147942400u;
            a.WriteU32(c.At + 12384u, c.A0);
            goto L_800EA5F0;
        L_800EA4FC:
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14416u);
            c.RA = 2148432396u;
            Dispatcher.Call(c, m, c.V0);
            goto L_800EA5F0;
        L_800EA508:
            c.V0 = 2148073472u;
            c.V0 = a.ReadU32(c.V0 + 30892u);
            if (c.V0 == 0u)
            {
                c.A0 = 4u;
            }
            else
            {
                c.A0 = 4u;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 - 15440u);
                if (c.V0 != 0u)
                {
                    goto L_800EA5F0;
                }
                goto L_800EA4F0;
            }
            c.A1 = 0u;
            c.RA = 2148432460u;
            LoadFileSim(c, m);
            if ((int)c.V0 < 0)
            {
                goto L_800EA5F0;
            }
        L_800EA4F0:
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12384u);
            c.V0 = c.V0 + 1u;
        L_800EA5E4:
            c.At = 2147942400u;
            a.WriteU32(c.At + 12384u, c.V0);
            goto L_800EA5F0;
        L_800EA568:
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14436u);
            c.RA = 2148432520u;
            Dispatcher.Call(c, m, c.V0);
            goto L_800EA5F0;
        L_800EA53C:
            c.A0 = 18u;
            c.RA = 2148432536u;
            PlaySfx(c, m);
            c.A0 = 11u;
            c.RA = 2148432544u;
            PlaySfx(c, m);
            c.RA = 2148432552u;
            MuteSound(c, m);
            c.A0 = 0u;
            c.RA = 2148432560u;
            SetGameState_dra(c, m);
            goto L_800EA5F0;
        L_800EA5B4:
            c.At = 2148073472u;
            a.WriteU32(c.At + 29856u, c.V0);
            c.V0 = 3u;
            c.At = 2147745792u;
            a.WriteU32(c.At - 14544u, c.V0);
            c.RA = 2148432596u;
            func_800E4970(c, m);
        L_800EA5F0:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
#endif

#if false // Left out of the build (see README): needs HandlePlay, itself left out
        /// <summary>
        /// The state at 2147745792 - 14540 indexes a 100-entry table at 2148401152 - 18392 at 4
        /// bytes each, so state 3 reads offset 12. States of 100 and above call nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateGame(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 14540u);
            c.SP = c.SP - 24u;
            c.V0 = (uint)(c.V1 < 100u ? 1 : 0);
            if (c.V0 == 0u)
            {
                a.WriteU32(c.SP + 16u, c.RA);
            }
            else
            {
                a.WriteU32(c.SP + 16u, c.RA);
                c.V0 = c.V1 << 2;
                c.At = 2148401152u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At - 18392u);
                // Table entries are compared against known handler addresses. An entry that
                // matches none of them goes to Dispatcher.Call.
                uint _sw = c.V0;
                if (_sw <= 2148432736u)
                {
                    if (_sw <= 2148432688u)
                    {
                        if (_sw == 2148432672u)
                        {
                            goto L_80120A50;
                        }
                        if (_sw == 2148432688u)
                        {
                            goto L_80120A60;
                        }
                    }
                    else
                    {
                        if (_sw == 2148432704u)
                        {
                            goto L_80120A70;
                        }
                        if (_sw == 2148432720u)
                        {
                            goto L_80120A80;
                        }
                        if (_sw == 2148432736u)
                        {
                            goto L_80120A94;
                        }
                    }
                }
                else if (_sw <= 2148432768u)
                {
                    if (_sw == 2148432752u)
                    {
                        goto L_80120A9C;
                    }
                    if (_sw == 2148432768u)
                    {
                        goto L_80120AA4;
                    }
                }
                else
                {
                    if (_sw == 2148432784u)
                    {
                        goto L_80120AB0;
                    }
                    if (_sw == 2148432800u)
                    {
                        goto L_80120AB4;
                    }
                    // This entry equals the return address after HandleEnding, so a state using it
                    // goes straight to the epilogue and calls no handler.
                    if (_sw == 2148432808u)
                    {
                        goto L_80120AC0;
                    }
                }
                Dispatcher.Call(c, m, c.V0);
                return;
            L_80120A50:
                c.RA = 2148432680u;
                HandleTitle(c, m);
                goto L_80120AC0;
            L_80120A60:
                c.RA = 2148432696u;
                HandlePlay(c, m);
                goto L_80120AC0;
            L_80120A70:
                c.RA = 2148432712u;
                HandleGameOver(c, m);
                goto L_80120AC0;
            L_80120A80:
                c.RA = 2148432728u;
                HandleNowLoading(c, m);
                goto L_80120AC0;
            L_80120A94:
                c.RA = 2148432744u;
                HandleVideoPlayback(c, m);
                goto L_80120AC0;
            L_80120A9C:
                c.RA = 2148432760u;
                nullsub_9(c, m);
                goto L_80120AC0;
            L_80120AA4:
                c.RA = 2148432776u;
                HandlePrologueEnd(c, m);
                goto L_80120AC0;
            L_80120AB0:
                c.RA = 2148432792u;
                MainMenuHandler(c, m);
                goto L_80120AC0;
            L_80120AB4:
                c.RA = 2148432808u;
                HandleEnding(c, m);
            }
        L_80120AC0:
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
#endif

        /// <summary>
        /// Runs once per vertical blank. The stored value is (count &gt;&gt; 2) &amp; 31, so it
        /// steps once every 4 blanks and wraps every 128. A count of 133 gives 33 &amp; 31 = 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void VSyncHandler(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 2148139008u;
            c.V0 = a.ReadU32(c.V0 + 1268u);
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = c.V0 + 1u;
            c.At = 2148139008u;
            a.WriteU32(c.At + 1268u, c.V0);
            c.V0 = c.V0 >> 2;
            c.V0 = c.V0 & 31u;
            c.At = 2148139008u;
            a.WriteU32(c.At + 1272u, c.V0);
            c.RA = 2148432876u;
            nullsub_10(c, m);
            c.V0 = 2148139008u;
            c.V0 = a.ReadU32(c.V0 + 1264u);
            // A nonzero word at 2148139008 + 1264 skips all colour-table work for this blank and
            // leaves that word unchanged.
            if (c.V0 == 0u)
            {
                c.V1 = 2148139008u;
                c.V1 = a.ReadU32(c.V1 + 1260u);
                // Phases 0 to 4 index a jump table at 2148401152 - 17040. Phase 5 and above only
                // fall through to the final store.
                c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 << 2;
                }
                else
                {
                    c.V0 = c.V1 << 2;
                    c.At = 2148401152u;
                    c.At = c.At + c.V0;
                    c.V0 = a.ReadU32(c.At - 17040u);
                    uint _sw = c.V0;
                    if (_sw <= 2148432988u)
                    {
                        if (_sw == 2148432944u)
                        {
                            goto L_8012080C;
                        }
                        if (_sw == 2148432988u)
                        {
                            goto L_80120884;
                        }
                    }
                    else
                    {
                        if (_sw == 2148433024u)
                        {
                            goto L_801208AC;
                        }
                        if (_sw == 2148433136u)
                        {
                            goto L_80120910;
                        }
                    }
                    Dispatcher.Call(c, m, c.V0);
                    return;
                L_8012080C:
                    c.V1 = 2148139008u;
                    c.V1 = a.ReadU32(c.V1 + 1276u);
                    c.A1 = 2148728832u;
                    c.A1 = c.A1 + 25696u;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.A1;
                    c.V0 = a.ReadU16(c.V1);
                    c.A0 = 2147942400u;
                    c.A0 = a.ReadU32(c.A0 - 15492u);
                    c.V0 = c.V0 | 65280u;
                    goto L_801208D0;
                L_80120884:
                    c.V0 = 2148139008u;
                    c.V0 = a.ReadU32(c.V0 + 1260u);
                    c.At = 2148139008u;
                    a.WriteU32(c.At + 1276u, 0u);
                    c.V0 = c.V0 + 1u;
                    c.At = 2148139008u;
                    a.WriteU32(c.At + 1260u, c.V0);
                    goto L_80120910;
                L_801208AC:
                    c.V1 = 2148139008u;
                    c.V1 = a.ReadU32(c.V1 + 1276u);
                    c.A1 = 2148728832u;
                    c.A1 = c.A1 + 25696u;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.A1;
                    c.V0 = a.ReadU16(c.V1);
                    c.A0 = 2147942400u;
                    c.A0 = a.ReadU32(c.A0 - 15492u);
                    c.V0 = c.V0 | 255u;
                L_801208D0:
                    a.WriteU16(c.V1, (ushort)c.V0);
                    // The signed halfword at offset 96 of the object pointed to by 2147942400 -
                    // 15492 picks the rectangle at +1280 or +1288. A1 still holds the table base,
                    // so the whole table is uploaded on every blank that reaches here.
                    c.V0 = (uint)(short)a.ReadU16(c.A0 + 96u);
                    c.A0 = 2148139008u;
                    c.A0 = c.A0 + 1280u;
                    if (c.V0 == 0u)
                    {
                        c.A0 = 2148139008u;
                        c.A0 = c.A0 + 1288u;
                    }
                    c.RA = 2148433104u;
                    SoTN_main.LoadImage(c, m);
                    c.V1 = 2148139008u;
                    c.V1 = a.ReadU32(c.V1 + 1276u);
                    // The index stops advancing at 1024. Once it gets there, the same entry is
                    // rewritten on every blank until a phase change resets it to zero.
                    c.V0 = (uint)(c.V1 < 1024u ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.V1 + 1u;
                    }
                    else
                    {
                        c.V0 = c.V1 + 1u;
                        c.At = 2148139008u;
                        a.WriteU32(c.At + 1276u, c.V0);
                    }
                }
            L_80120910:
                c.At = 2148139008u;
                a.WriteU32(c.At + 1264u, 0u);
            }
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Zeroes 4096 contiguous bytes from 2148728832 + 25696. Each pass clears one halfword in
        /// each 2048-byte half, 1024 passes in all, which covers the 1024 four-byte entries
        /// VSyncHandler indexes. It then sets the phase at 2148139008 + 1260 to 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_800E7D08(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.A1 = 0u;
            c.A0 = 2148728832u;
            c.A0 = c.A0 + 27744u;
            c.V1 = 2148728832u;
            c.V1 = c.V1 + 25696u;
            while (true)
            {
                // Polled on each pass so pending interrupts are serviced during the 1024-pass
                // loop.
                Interrupts.Poll(c, m);
                a.WriteU16(c.V1, (ushort)(0u));
                a.WriteU16(c.A0, (ushort)(0u));
                c.A0 = c.A0 + 2u;
                c.A1 = c.A1 + 1u;
                c.V0 = (uint)((int)c.A1 < 1024 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V1 = c.V1 + 2u;
            }
            c.V1 = c.V1 + 2u;
            c.V0 = 1u;
            c.At = 2148139008u;
            a.WriteU32(c.At + 1260u, c.V0);
        }
        /// <summary>
        /// Uploads 32 tiles of 32 × 128 from consecutive blocks at A0. X comes from the halfword
        /// table at 2148204544 - 13992. Y alternates in pairs: tiles 0 and 1 go to A1, tiles 2 and
        /// 3 to A1 + 128, tiles 4 and 5 to A1 again, and so on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LoadStageTileset(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 48u;
            a.WriteU32(c.SP + 36u, c.S3);
            c.S3 = c.A1;
            a.WriteU32(c.SP + 24u, c.S0);
            c.S0 = 0u;
            a.WriteU32(c.SP + 40u, c.S4);
            c.S4 = c.S3 + 128u;
            a.WriteU32(c.SP + 32u, c.S2);
            c.S2 = 2148204544u;
            c.S2 = c.S2 - 13992u;
            a.WriteU32(c.SP + 28u, c.S1);
            c.S1 = c.A0;
            // The rectangle at SP + 16 holds x, y, w and h as halfwords. Width 32 and height 128
            // are set once here, while x and y are rewritten on each pass.
            c.V0 = 32u;
            a.WriteU16(c.SP + 20u, (ushort)c.V0);
            c.V0 = 128u;
            a.WriteU32(c.SP + 44u, c.RA);
            a.WriteU16(c.SP + 22u, (ushort)c.V0);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.S2);
                a.WriteU16(c.SP + 16u, (ushort)c.V0);
                c.V0 = c.S0 & 2u;
                if (c.V0 != 0u)
                {
                    // Only the low 16 bits are stored, so A1 + 128 wraps past 65535.
                    a.WriteU16(c.SP + 18u, (ushort)c.S4);
                }
                else
                {
                    a.WriteU16(c.SP + 18u, (ushort)c.S3);
                }
                c.A0 = c.SP + 16u;
                c.A1 = c.S1;
                c.RA = 2148433344u;
                SoTN_main.LoadImage(c, m);
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = 1u;
                    c.RA = 2148433352u;
                    SoTN_main.DrawSync(c, m);
                } while (c.V0 != 0u);
                c.S2 = c.S2 + 2u;
                c.S0 = c.S0 + 1u;
                c.V0 = (uint)((int)c.S0 < 32 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                // The source advances by one tile: 32 × 128 × 2 bytes = 8192.
                c.S1 = c.S1 + 8192u;
            }
            c.S1 = c.S1 + 8192u;
            c.RA = a.ReadU32(c.SP + 44u);
            c.S4 = a.ReadU32(c.SP + 40u);
            c.S3 = a.ReadU32(c.SP + 36u);
            c.S2 = a.ReadU32(c.SP + 32u);
            c.S1 = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 48u;
        }
#if false // Left out of the build (see README): needs LoadFileSimToMem_Impl, itself left out
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LoadFileSimToMem(CpuContext c, IMemory m)
         {
             // The text patches run after the load so that they act on the data it just wrote.
             LoadFileSimToMem_Impl(c, m);
             Recompiled.Translation.TextPatches.AfterSimLoad(c, m);
         }
#endif
    }
}
