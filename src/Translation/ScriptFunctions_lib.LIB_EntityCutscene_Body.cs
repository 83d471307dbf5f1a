/*
 * Runs one frame of a cutscene entity whose state is the halfword at entity+44. The entity pointer
 * arrives in A0 and stays in S2. A jump table picks the handler for states 0 to 7. Most handlers
 * either set a new state and end the frame, or enter a command loop at L4 that reads bytes through
 * the script pointer at 2149384192+20952. In that loop, bytes below 25 are looked up in a second
 * jump table as commands, and larger bytes are text drawn through DialogueGlyphs.Draw, with
 * SoTN_main.MoveImage as the fallback. Globals at offsets from 2149384192 hold the script pointer,
 * a wait counter, a column counter, a 32-bit flag word and a word at +20948; while that word is
 * nonzero, most waiting commands fall through within the same frame. Apart from the unmatched-jump
 * fallbacks, each path ends at L48, which restores the registers saved in a 72-byte stack frame.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation;

public static partial class ScriptFunctions_lib
{
    /// <summary>
    /// The script-aware copy of SoTN_lib.LIB_EntityCutscene_Impl: the same steps, reading the
    /// script through ScriptMemory, with each glyph tried through DialogueGlyphs.Draw first.
    /// </summary>
    private static void LIB_EntityCutscene_Body(CpuContext c, IMemory m)
    {
            // Every read and write in this body goes through pm, a ScriptMemory wrapper built over
            // m. The helper calls below still receive m directly, while DialogueGlyphs.Draw is
            // handed pm.
            var pm = new ScriptMemory(m, "lib", 0x801D51D8u, true);
            // The prologue reserves a 72-byte frame. Slots 48 to 68 hold the saved S0 to S4 and
            // RA, slots 16, 20 and 24 carry extra arguments for LoadTPage, and slots 32 to 38 hold
            // the glyph rectangle. The layout must stay in step with L27, L32 and the epilogue at
            // L48.
            c.SP = c.SP - 72u;
            pm.WriteU32(c.SP + 56u, c.S2);
            // S2 keeps the entity pointer for the whole call. The state (+44), the sub-state (+46)
            // and the words at +52 and +100 are all read relative to it.
            c.S2 = unchecked(c.A0);
            pm.WriteU32(c.SP + 68u, c.RA);
            pm.WriteU32(c.SP + 64u, c.S4);
            pm.WriteU32(c.SP + 60u, c.S3);
            pm.WriteU32(c.SP + 52u, c.S1);
            pm.WriteU32(c.SP + 48u, c.S0);
            // The pre-step runs only for a nonzero state; state 0 goes straight to the jump table.
            c.V0 = pm.ReadU16(c.S2 + 44u);
            if (c.V0 != unchecked(0u))
            {
                // The helper at 2149293428 runs with the entity in A0 only when all of these hold:
                // the +21128 word is nonzero, the +20948 word is zero, and either the word at
                // 2147745792-16928 is nonzero or bit 3 (value 8) of the word at 2147745792-13564
                // is set. L46 sets that bit before the entity is destroyed.
                c.V0 = 2149384192u;
                c.V0 = pm.ReadU32(c.V0 + 21128u);
                if (c.V0 != unchecked(0u))
                {
                    c.V0 = 2149384192u;
                    c.V0 = pm.ReadU32(c.V0 + 20948u);
                    if (c.V0 == unchecked(0u))
                    {
                        c.V0 = 2147745792u;
                        c.V0 = pm.ReadU32(c.V0 - 16928u);
                        if (c.V0 == unchecked(0u))
                        {
                            c.V0 = 2147745792u;
                            c.V0 = pm.ReadU32(c.V0 - 13564u);
                            c.V0 = c.V0 & unchecked(8u);
                            if (c.V0 == unchecked(0u))
                            {
                                goto L0;
                            }
                        }
                        c.A0 = c.S2;
                        c.RA = 2149294052u;
                        Dispatcher.Call(c, m, unchecked(2149293428u));
                    }
                }
                L0:;
                // The state is read again because the call above may have changed it.
                // CutsceneRun_lib then runs only while the state is still nonzero and the +21012
                // halfword is nonzero; command L26 clears that halfword.
                c.V0 = pm.ReadU16(c.S2 + 44u);
                if (c.V0 != unchecked(0u))
                {
                    c.V0 = 2149384192u;
                    c.V0 = pm.ReadU16(c.V0 + 21012u);
                    if (c.V0 != unchecked(0u))
                    {
                        c.RA = 2149294096u;
                        SoTN_lib.CutsceneRun_lib(c, m);
                    }
                }
            }
            // States 0 to 7 index a table of 4-byte targets at 2149253120-10368. For example,
            // state 3 reads the entry at 2149253120+12-10368. States 8 and above set only V0 and
            // go straight to the epilogue.
            c.V1 = pm.ReadU16(c.S2 + 44u);
            c.V0 = (uint)((c.V1 < 8u) ? 1 : 0);
            if (c.V0 == unchecked(0u))
            {
                c.V0 = c.V1 * 4u;
            }
            else
            {
                c.V0 = c.V1 * 4u;
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = pm.ReadU32(c.At - 10368u);
                // The nested comparisons form a binary search over the known target values, and
                // each exact match jumps to its label. A value that matches none of them goes to
                // the generic call below.
                var swcMatch = c.V0;
                if (swcMatch <= 2149295540u)
                {
                    if (swcMatch <= 2149294688u)
                    {
                        if (swcMatch <= 2149294412u)
                        {
                            if (swcMatch <= 2149294292u)
                            {
                                if (swcMatch == 2149294140u) { goto L1; }
                                if (swcMatch == 2149294292u) { goto L3; }
                            }
                            else
                            {
                                if (swcMatch == 2149294312u) { goto L4; }
                                if (swcMatch == 2149294412u) { goto L5; }
                            }
                        }
                        else if (swcMatch <= 2149294596u)
                        {
                            if (swcMatch == 2149294424u) { goto L6; }
                            if (swcMatch == 2149294596u) { goto L7; }
                        }
                        else
                        {
                            if (swcMatch == 2149294640u) { goto L8; }
                            if (swcMatch == 2149294688u) { goto L9; }
                        }
                    }
                    else if (swcMatch <= 2149295332u)
                    {
                        if (swcMatch <= 2149295064u)
                        {
                            if (swcMatch == 2149294752u) { goto L10; }
                            if (swcMatch == 2149295064u) { goto L12; }
                        }
                        else
                        {
                            if (swcMatch == 2149295184u) { goto L13; }
                            if (swcMatch == 2149295332u) { goto L14; }
                        }
                    }
                    else if (swcMatch <= 2149295412u)
                    {
                        if (swcMatch == 2149295372u) { goto L15; }
                        if (swcMatch == 2149295412u) { goto L17; }
                    }
                    else
                    {
                        if (swcMatch == 2149295468u) { goto L18; }
                        if (swcMatch == 2149295540u) { goto L20; }
                    }
                }
                else if (swcMatch <= 2149296232u)
                {
                    if (swcMatch <= 2149295912u)
                    {
                        if (swcMatch <= 2149295740u)
                        {
                            if (swcMatch == 2149295632u) { goto L21; }
                            if (swcMatch == 2149295740u) { goto L22; }
                        }
                        else
                        {
                            if (swcMatch == 2149295836u) { goto L24; }
                            if (swcMatch == 2149295912u) { goto L25; }
                        }
                    }
                    else if (swcMatch <= 2149295980u)
                    {
                        if (swcMatch == 2149295964u) { goto L26; }
                        if (swcMatch == 2149295980u) { goto L27; }
                    }
                    else
                    {
                        if (swcMatch == 2149296172u) { goto L28; }
                        if (swcMatch == 2149296232u) { goto L29; }
                    }
                }
                else if (swcMatch <= 2149296636u)
                {
                    if (swcMatch <= 2149296324u)
                    {
                        if (swcMatch == 2149296264u) { goto L30; }
                        if (swcMatch == 2149296324u) { goto L31; }
                    }
                    else
                    {
                        if (swcMatch == 2149296584u) { goto L33; }
                        if (swcMatch == 2149296636u) { goto L34; }
                    }
                }
                else if (swcMatch <= 2149296980u)
                {
                    if (swcMatch == 2149296872u) { goto L35; }
                    if (swcMatch == 2149296980u) { goto L36; }
                }
                else
                {
                    if (swcMatch == 2149297724u) { goto L42; }
                    if (swcMatch == 2149297940u) { goto L46; }
                    if (swcMatch == 2149297980u) { goto L48; }
                }
                // A table entry outside the known set is run through Dispatcher.Call by its
                // address, and this method returns right after that call.
                Dispatcher.Call(c, m, c.V0);
                return;
                // L1 sets the byte at 2149056512+16224 to 1 or 0, following whether the byte at
                // 2147745792-16802 is nonzero. It then calls SetCutsceneScript_lib with A0 =
                // 2149056512+16232.
                L1:;
                c.V0 = 2147745792u;
                c.V0 = pm.ReadU8(c.V0 - 16802u);
                if (c.V0 == unchecked(0u))
                {
                    c.V0 = unchecked(1u);
                }
                else
                {
                    c.V0 = unchecked(1u);
                    c.At = 2149056512u;
                    pm.WriteU8(c.At + 16224u, unchecked((byte)c.V0));
                    goto L2;
                }
                c.At = 2149056512u;
                pm.WriteU8(c.At + 16224u, (byte)0);
                L2:;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 16232u;
                c.RA = 2149294200u;
                SoTN_lib.SetCutsceneScript_lib(c, m);
                // Only the low byte of the result is tested. When it is zero, the state is left as
                // it is and the frame ends, so this same step runs again on the next frame.
                c.V0 = c.V0 & unchecked(255u);
                if (c.V0 == unchecked(0u))
                {
                    c.A0 = 8388608u;
                    goto L48;
                }
                // On a nonzero result, bits 8388608 and 8192 are OR-ed into the entity word at
                // +52. The flag word +21124 and the words +21128 and +20948 are cleared, and the
                // word at 2147745792-14588 becomes 1; L46 sets it back to 0. The state then
                // advances by one, and the +21008 word is copied to entity+100.
                c.A0 = 8388608u;
                c.A0 = c.A0 | 8192u;
                c.V0 = pm.ReadU32(c.S2 + 52u);
                c.V1 = unchecked(1u);
                c.At = 2149384192u;
                pm.WriteU32(c.At + 21124u, unchecked(0u));
                c.At = 2149384192u;
                pm.WriteU32(c.At + 21128u, unchecked(0u));
                c.At = 2149384192u;
                pm.WriteU32(c.At + 20948u, unchecked(0u));
                c.At = 2147745792u;
                pm.WriteU32(c.At - 14588u, unchecked(c.V1));
                c.V0 = c.V0 | c.A0;
                pm.WriteU32(c.S2 + 52u, unchecked(c.V0));
                c.V0 = pm.ReadU16(c.S2 + 44u);
                c.V1 = 2149384192u;
                c.V1 = pm.ReadU32(c.V1 + 21008u);
                c.V0 = c.V0 + unchecked(1u);
                pm.WriteU16(c.S2 + 44u, unchecked((ushort)c.V0));
                pm.WriteU32(c.S2 + 100u, unchecked(c.V1));
                goto L48;
                // L3 caches the addresses of the shared globals in saved registers: S4 = +20974
                // (the wait byte), S1 = +20952 (the script pointer), S0 = +20962 (the column
                // halfword) and S3 = +20956. The command loop addresses its data through these
                // registers.
                L3:;
                c.S4 = 2149384192u;
                c.S4 = c.S4 + 20974u;
                c.S1 = c.S4 - 22u;
                c.S0 = c.S4 - 12u;
                c.S3 = c.S4 - 18u;
                // L4 is the top of the command loop. While the wait byte at S4 is nonzero and
                // +20948 is zero, L44 counts it down and the frame ends. When +20948 is nonzero,
                // the wait is ignored and the next byte is read at once.
                L4:;
                Interrupts.Poll(c, m);
                c.V0 = pm.ReadU8(c.S4 + 0u);
                if (c.V0 != unchecked(0u))
                {
                    c.V0 = 2149384192u;
                    c.V0 = pm.ReadU32(c.V0 + 20948u);
                    if (c.V0 == unchecked(0u))
                    {
                        goto L44;
                    }
                }
                // The script pointer is post-incremented, so afterwards it sits just past the
                // command byte. Handlers that must repeat a command on the next frame (L19, L45)
                // step it back by one.
                c.V0 = pm.ReadU32(c.S1 + 0u);
                c.V1 = c.V0 + 1u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V1));
                c.A2 = pm.ReadU8(c.V0);
                c.V1 = c.A2 & unchecked(65535u);
                // Bytes 0 to 24 are commands looked up in the table at 2149253120-10336, which
                // begins 32 bytes after the state table, right past its eight entries. For
                // example, byte 6 reads 2149253120+24-10336. Bytes 25 and above go to L32 as text.
                c.V0 = (uint)((c.V1 < 25u) ? 1 : 0);
                if (c.V0 == unchecked(0u))
                {
                    c.V0 = c.V1 * 4u;
                    goto L32;
                }
                c.V0 = c.V1 * 4u;
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = pm.ReadU32(c.At - 10336u);
                swcMatch = c.V0;
                // This is the same binary search as the state dispatch, here over the command
                // targets. The targets include L4, which simply reads the next byte, and L48,
                // which ends the frame.
                if (swcMatch <= 2149295412u)
                {
                    if (swcMatch <= 2149294688u)
                    {
                        if (swcMatch <= 2149294424u)
                        {
                            if (swcMatch == 2149294312u) { goto L4; }
                            if (swcMatch == 2149294412u) { goto L5; }
                            if (swcMatch == 2149294424u) { goto L6; }
                        }
                        else
                        {
                            if (swcMatch == 2149294596u) { goto L7; }
                            if (swcMatch == 2149294640u) { goto L8; }
                            if (swcMatch == 2149294688u) { goto L9; }
                        }
                    }
                    else if (swcMatch <= 2149295184u)
                    {
                        if (swcMatch == 2149294752u) { goto L10; }
                        if (swcMatch == 2149295064u) { goto L12; }
                        if (swcMatch == 2149295184u) { goto L13; }
                    }
                    else
                    {
                        if (swcMatch == 2149295332u) { goto L14; }
                        if (swcMatch == 2149295372u) { goto L15; }
                        if (swcMatch == 2149295412u) { goto L17; }
                    }
                }
                else if (swcMatch <= 2149295912u)
                {
                    if (swcMatch <= 2149295632u)
                    {
                        if (swcMatch == 2149295468u) { goto L18; }
                        if (swcMatch == 2149295540u) { goto L20; }
                        if (swcMatch == 2149295632u) { goto L21; }
                    }
                    else
                    {
                        if (swcMatch == 2149295740u) { goto L22; }
                        if (swcMatch == 2149295836u) { goto L24; }
                        if (swcMatch == 2149295912u) { goto L25; }
                    }
                }
                else if (swcMatch <= 2149296172u)
                {
                    if (swcMatch == 2149295964u) { goto L26; }
                    if (swcMatch == 2149295980u) { goto L27; }
                    if (swcMatch == 2149296172u) { goto L28; }
                }
                else if (swcMatch <= 2149296264u)
                {
                    if (swcMatch == 2149296232u) { goto L29; }
                    if (swcMatch == 2149296264u) { goto L30; }
                }
                else
                {
                    if (swcMatch == 2149296324u) { goto L31; }
                    if (swcMatch == 2149297980u) { goto L48; }
                }
                // A command entry outside the known set is run through Dispatcher.Call by address,
                // and the method returns right after that call.
                Dispatcher.Call(c, m, c.V0);
                return;
                // L5 sets the state to 7 and ends the frame.
                L5:;
                c.V0 = unchecked(7u);
                pm.WriteU16(c.S2 + 44u, unchecked((ushort)c.V0));
                goto L48;
                // L6 continues the loop untouched when +20948 is nonzero. Otherwise it resets the
                // column +20962 from +20964, and adds 12 to the +20958 halfword unless bit 0 of
                // +20970 is set.
                L6:;
                c.V0 = 2149384192u;
                c.V0 = pm.ReadU32(c.V0 + 20948u);
                if (c.V0 != unchecked(0u))
                {
                    goto L4;
                }
                c.V0 = pm.ReadU16(c.S0 + 8u);
                c.V1 = pm.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 & unchecked(1u);
                if (c.V0 != unchecked(0u))
                {
                    pm.WriteU16(c.S0, unchecked((ushort)c.V1));
                }
                else
                {
                    pm.WriteU16(c.S0, unchecked((ushort)c.V1));
                    c.V0 = pm.ReadU16(c.S0 + unchecked((uint)(int)-4));
                    c.V0 = c.V0 + unchecked(12u);
                    pm.WriteU16(c.S0 + unchecked((uint)(int)-4), unchecked((ushort)c.V0));
                }
                // The counter at +20966 is incremented and compared as a signed 16-bit value, and
                // at 5 or more it is stored as 0. It therefore cycles through 0 to 4; for example,
                // 4 becomes 5 and is stored as 0.
                c.V0 = pm.ReadU16(c.S0 + 4u);
                c.V0 = c.V0 + unchecked(1u);
                pm.WriteU16(c.S0 + 4u, unchecked((ushort)c.V0));
                c.V0 = c.V0 << 16;
                c.V0 = unchecked((uint)((int)c.V0 >> 16));
                c.V0 = unchecked((uint)((((int)c.V0) < 5) ? 1 : 0));
                if (c.V0 == unchecked(0u))
                {
                    pm.WriteU16(c.S0 + 4u, unchecked((ushort)0u));
                }
                // After CutsceneUnk4_lib, if bit 0 of +20970 is still clear and the counter is
                // below 4, the loop continues in the same frame without setting the bit. Otherwise
                // the bit ends up set, +20968 and the sub-state are zeroed, and the state advances
                // by one.
                c.RA = 2149294528u;
                SoTN_lib.CutsceneUnk4_lib(c, m);
                c.V1 = pm.ReadU16(c.S0 + 8u);
                c.V0 = c.V1 & unchecked(1u);
                if (c.V0 == unchecked(0u))
                {
                    c.V0 = unchecked((uint)(short)(pm.ReadU16(c.S0 + 4u)));
                    c.V0 = unchecked((uint)((((int)c.V0) < 4) ? 1 : 0));
                    if (c.V0 != unchecked(0u))
                    {
                        c.V0 = c.V1 | unchecked(1u);
                        goto L4;
                    }
                    c.V0 = c.V1 | unchecked(1u);
                    pm.WriteU16(c.S0 + 8u, unchecked((ushort)c.V0));
                }
                pm.WriteU16(c.S0 + 6u, unchecked((ushort)0u));
                c.V0 = pm.ReadU16(c.S2 + 44u);
                pm.WriteU16(c.S2 + 46u, unchecked((ushort)0u));
                c.V0 = c.V0 + unchecked(1u);
                pm.WriteU16(c.S2 + 44u, unchecked((ushort)c.V0));
                goto L48;
                // L7 copies the next script byte into +20975, the byte just after the wait byte.
                // L32 reloads the wait byte from it after each glyph, so this value sets the wait
                // used between text bytes.
                L7:;
                c.V0 = 2149384192u;
                c.V0 = pm.ReadU32(c.V0 + 20952u);
                c.V1 = c.V0 + 1u;
                c.At = 2149384192u;
                pm.WriteU32(c.At + 20952u, unchecked(c.V1));
                c.V0 = pm.ReadU8(c.V0);
                c.At = 2149384192u;
                pm.WriteU8(c.At + 20975u, unchecked((byte)c.V0));
                goto L4;
                // L8 reads the next script byte into the wait byte; S4-22 is the script pointer.
                // With +20948 zero the frame ends and the countdown starts on the next frame.
                // Otherwise the loop continues and L4 ignores the wait.
                L8:;
                c.V1 = pm.ReadU32(c.S4 + unchecked((uint)(int)-22));
                c.V0 = c.V1 + 1u;
                pm.WriteU32(c.S4 + unchecked((uint)(int)-22), unchecked(c.V0));
                c.V0 = pm.ReadU8(c.V1);
                c.V1 = 2149384192u;
                c.V1 = pm.ReadU32(c.V1 + 20948u);
                if (c.V1 != unchecked(0u))
                {
                    pm.WriteU8(c.S4, unchecked((byte)c.V0));
                    goto L4;
                }
                pm.WriteU8(c.S4, unchecked((byte)c.V0));
                goto L48;
                // Unless +20948 is nonzero, L9 writes 8 into the +50 halfword of five nodes. The
                // list starts at the pointer in +20976 and is followed through each node's +0
                // link.
                L9:;
                c.V0 = 2149384192u;
                c.V0 = pm.ReadU32(c.V0 + 20948u);
                if (c.V0 != unchecked(0u))
                {
                    c.V1 = unchecked(8u);
                    goto L4;
                }
                c.V1 = unchecked(8u);
                c.S1 = 2149384192u;
                c.S1 = pm.ReadU32(c.S1 + 20976u);
                c.S0 = 0u;
                c.S0 = c.S0 + 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // The S0 < 5 test is taken before the write and the link step, so the pass
                    // that ends the loop still writes its node. With S0 running 1 to 5, exactly
                    // five nodes are written.
                    c.V0 = unchecked((uint)((((int)c.S0) < 5) ? 1 : 0));
                    pm.WriteU16(c.S1 + 50u, unchecked((ushort)c.V1));
                    c.S1 = pm.ReadU32(c.S1 + 0u);
                    if (c.V0 == unchecked(0u))
                    {
                        break;
                    }
                    c.S0 = c.S0 + 1u;
                }
                c.S0 = c.S0 + 1u;
                goto L48;
                // L10 skips its two argument bytes through L16 when +20948 is nonzero. Otherwise
                // it reads an index byte into S0 and a flag byte into T2, and loads S1 from the
                // pointer at +20996 (S1+44 with S1 = +20952).
                L10:;
                c.V0 = 2149384192u;
                c.V0 = pm.ReadU32(c.V0 + 20948u);
                if (c.V0 != unchecked(0u))
                {
                    goto L16;
                }
                c.V1 = pm.ReadU32(c.S1 + 0u);
                c.V0 = c.V1 + 1u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                c.S0 = pm.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                c.T2 = pm.ReadU8(c.V1 + 1u);
                c.S1 = pm.ReadU32(c.S1 + 44u);
                // Bit 0 of the flag byte picks one byte from each of the two-byte tables at
                // 2149056512+6588 and +6592. The index byte picks a halfword from +6596 at
                // index*2; for example, index 3 reads +6602.
                c.V0 = c.T2 & unchecked(1u);
                c.V1 = c.S0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A0 = pm.ReadU8(c.At + 6588u);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A1 = pm.ReadU8(c.At + 6592u);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V1 = pm.ReadU16(c.At + 6596u);
                c.V0 = unchecked(145u);
                pm.WriteU16(c.S1 + 26u, unchecked((ushort)c.V0));
                // Bit 7 (value 128) of the flag byte swaps the two values written below. With it
                // clear, A0 goes to +36/+12 and A0+47 to +48/+24; with it set, the order is
                // reversed.
                c.V0 = c.T2 & unchecked(128u);
                if (c.V0 == unchecked(0u))
                {
                    pm.WriteU16(c.S1 + 14u, unchecked((ushort)c.V1));
                }
                else
                {
                    pm.WriteU16(c.S1 + 14u, unchecked((ushort)c.V1));
                    c.V1 = unchecked(c.A0);
                    c.V0 = c.V1 + 47u;
                    goto L11;
                }
                c.V0 = unchecked(c.A0);
                c.V1 = c.V0 + 47u;
                L11:;
                pm.WriteU8(c.S1 + 36u, unchecked((byte)c.V0));
                pm.WriteU8(c.S1 + 12u, unchecked((byte)c.V0));
                pm.WriteU8(c.S1 + 48u, unchecked((byte)c.V1));
                pm.WriteU8(c.S1 + 24u, unchecked((byte)c.V1));
                // The second table byte goes to +25/+13, and that byte plus 72 goes to +49/+37.
                // For example, 16 writes 16 and 88.
                c.V0 = unchecked(c.A1);
                c.V1 = c.V0 + 72u;
                pm.WriteU8(c.S1 + 25u, unchecked((byte)c.V0));
                pm.WriteU8(c.S1 + 13u, unchecked((byte)c.V0));
                pm.WriteU8(c.S1 + 49u, unchecked((byte)c.V1));
                pm.WriteU8(c.S1 + 37u, unchecked((byte)c.V1));
                // The four halfwords +8/+20/+32/+44 take the +20956 value minus 30. The four
                // halfwords +10/+22/+34/+46 take the +20960 value plus 36. For example, 100 and 50
                // give 70 and 86.
                c.V0 = pm.ReadU16(c.S3 + 0u);
                c.V0 = c.V0 - 30u;
                pm.WriteU16(c.S1 + 44u, unchecked((ushort)c.V0));
                pm.WriteU16(c.S1 + 32u, unchecked((ushort)c.V0));
                pm.WriteU16(c.S1 + 20u, unchecked((ushort)c.V0));
                pm.WriteU16(c.S1 + 8u, unchecked((ushort)c.V0));
                c.V0 = pm.ReadU16(c.S3 + 4u);
                c.V0 = c.V0 + 36u;
                pm.WriteU16(c.S1 + 46u, unchecked((ushort)c.V0));
                pm.WriteU16(c.S1 + 34u, unchecked((ushort)c.V0));
                pm.WriteU16(c.S1 + 22u, unchecked((ushort)c.V0));
                pm.WriteU16(c.S1 + 10u, unchecked((ushort)c.V0));
                // +20972 receives the halfword at 2149056512+6604 + index*2.
                c.V0 = c.S0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = pm.ReadU16(c.At + 6604u);
                pm.WriteU16(c.S3 + 16u, unchecked((ushort)c.V0));
                c.RA = 2149295012u;
                SoTN_lib.CutsceneUnk1_lib(c, m);
                c.RA = 2149295020u;
                SoTN_lib.CutsceneUnk4_lib(c, m);
                // The node's +38 is set to 510 and +50 to 0. DrawCutsceneActorName_lib then gets
                // the index byte (masked to 16 bits) in A0 and the entity in A1. Finally +20968
                // becomes 6 and the state is set to 3.
                c.A0 = c.S0 & unchecked(65535u);
                c.A1 = unchecked(c.S2);
                c.V0 = unchecked(510u);
                pm.WriteU16(c.S1 + 38u, unchecked((ushort)c.V0));
                pm.WriteU16(c.S1 + 50u, unchecked((ushort)0u));
                c.RA = 2149295044u;
                SoTN_lib.DrawCutsceneActorName_lib(c, m);
                c.V0 = unchecked(6u);
                pm.WriteU16(c.S3 + 12u, unchecked((ushort)c.V0));
                c.V0 = unchecked(3u);
                pm.WriteU16(c.S2 + 44u, unchecked((ushort)c.V0));
                goto L48;
                // L12 first does the same five-node +50 = 8 pass as L9. It then calls the function
                // stored at 2147745792-14412 with A0 = the +21004 word, stores -1 (uint.MaxValue)
                // in +21004, sets +20968 to 6 and sets the state to 4.
                L12:;
                c.V0 = 2149384192u;
                c.V0 = pm.ReadU32(c.V0 + 20948u);
                if (c.V0 != unchecked(0u))
                {
                    c.V1 = unchecked(8u);
                    goto L4;
                }
                c.V1 = unchecked(8u);
                c.S1 = 2149384192u;
                c.S1 = pm.ReadU32(c.S1 + 20976u);
                c.S0 = 0u;
                c.S0 = c.S0 + 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = unchecked((uint)((((int)c.S0) < 5) ? 1 : 0));
                    pm.WriteU16(c.S1 + 50u, unchecked((ushort)c.V1));
                    c.S1 = pm.ReadU32(c.S1 + 0u);
                    if (c.V0 == unchecked(0u))
                    {
                        break;
                    }
                    c.S0 = c.S0 + 1u;
                }
                c.S0 = c.S0 + 1u;
                c.S0 = 2149384192u;
                c.S0 = c.S0 + 21004u;
                c.A0 = pm.ReadU32(c.S0 + 0u);
                c.V0 = 2147745792u;
                c.V0 = pm.ReadU32(c.V0 - 14412u);
                c.RA = 2149295152u;
                Dispatcher.Call(c, m, unchecked(c.V0));
                c.V0 = uint.MaxValue;
                pm.WriteU32(c.S0 + 0u, unchecked(c.V0));
                c.V0 = unchecked(6u);
                c.At = 2149384192u;
                pm.WriteU16(c.At + 20968u, unchecked((ushort)c.V0));
                c.V0 = unchecked(4u);
                pm.WriteU16(c.S2 + 44u, unchecked((ushort)c.V0));
                goto L48;
                // L13 skips two bytes through L16 when +20948 is nonzero. Otherwise the two bytes
                // are stored as halfwords in +20956 and +20960; S3+40 is +20996. The node after
                // the +20996 head gets the second byte at +22/+10, and that byte plus 72 at
                // +46/+34.
                L13:;
                c.V0 = 2149384192u;
                c.V0 = pm.ReadU32(c.V0 + 20948u);
                if (c.V0 != unchecked(0u))
                {
                    goto L16;
                }
                c.V1 = pm.ReadU32(c.S3 + unchecked((uint)(int)-4));
                c.S1 = pm.ReadU32(c.S3 + 40u);
                c.V0 = c.V1 + 1u;
                pm.WriteU32(c.S3 + unchecked((uint)(int)-4), unchecked(c.V0));
                c.A0 = pm.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                pm.WriteU32(c.S3 + unchecked((uint)(int)-4), unchecked(c.V0));
                pm.WriteU16(c.S3 + 0u, unchecked((ushort)c.A0));
                c.V0 = pm.ReadU8(c.V1 + 1u);
                pm.WriteU16(c.S3 + 4u, unchecked((ushort)c.V0));
                c.S1 = pm.ReadU32(c.S1 + 0u);
                pm.WriteU16(c.S1 + 22u, unchecked((ushort)c.V0));
                pm.WriteU16(c.S1 + 10u, unchecked((ushort)c.V0));
                c.V0 = pm.ReadU16(c.S3 + 4u);
                c.V0 = c.V0 + 72u;
                pm.WriteU16(c.S1 + 46u, unchecked((ushort)c.V0));
                pm.WriteU16(c.S1 + 34u, unchecked((ushort)c.V0));
                // The node after that gets the second byte minus 1 at +10 and the value 246 in
                // byte +12. Then +20968 becomes 24, the state becomes 5 and the sub-state becomes
                // 0.
                c.V0 = pm.ReadU16(c.S3 + 4u);
                c.S1 = pm.ReadU32(c.S1 + 0u);
                c.V0 = c.V0 - 1u;
                pm.WriteU16(c.S1 + 10u, unchecked((ushort)c.V0));
                c.V0 = unchecked(246u);
                pm.WriteU8(c.S1 + 12u, unchecked((byte)c.V0));
                c.V0 = unchecked(24u);
                pm.WriteU16(c.S3 + 12u, unchecked((ushort)c.V0));
                c.V0 = unchecked(5u);
                pm.WriteU16(c.S2 + 44u, unchecked((ushort)c.V0));
                pm.WriteU16(c.S2 + 46u, unchecked((ushort)0u));
                goto L48;
                // Unless +20948 is nonzero, L14 sets +20968 to 24 and the state to 6, then ends
                // the frame.
                L14:;
                c.V0 = 2149384192u;
                c.V0 = pm.ReadU32(c.V0 + 20948u);
                if (c.V0 != unchecked(0u))
                {
                    c.V0 = unchecked(24u);
                    goto L4;
                }
                c.V0 = unchecked(24u);
                c.At = 2149384192u;
                pm.WriteU16(c.At + 20968u, unchecked((ushort)c.V0));
                c.V0 = unchecked(6u);
                pm.WriteU16(c.S2 + 44u, unchecked((ushort)c.V0));
                goto L48;
                // L15 runs L28's two-byte call when +20948 is zero; otherwise it falls into L16.
                L15:;
                c.V0 = 2149384192u;
                c.V0 = pm.ReadU32(c.V0 + 20948u);
                if (c.V0 == unchecked(0u))
                {
                    goto L28;
                }
                // L16 skips two argument bytes and keeps reading, so a bypassed command from L10,
                // L13 or L15 still leaves the pointer on the next command.
                L16:;
                c.V0 = pm.ReadU32(c.S1 + 0u);
                c.V0 = c.V0 + 2u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                goto L4;
                // Unless +20948 is nonzero, L17 calls the function stored at 2147745792-14344. A
                // nonzero result continues the script, and a zero result goes to L19 so the same
                // command is read again on the next frame.
                L17:;
                c.V0 = 2149384192u;
                c.V0 = pm.ReadU32(c.V0 + 20948u);
                if (c.V0 != unchecked(0u))
                {
                    goto L4;
                }
                c.V0 = 2147745792u;
                c.V0 = pm.ReadU32(c.V0 - 14344u);
                c.RA = 2149295452u;
                Dispatcher.Call(c, m, unchecked(c.V0));
                if (c.V0 != unchecked(0u))
                {
                    goto L4;
                }
                goto L19;
                // L18 makes the same call, but waits through L19 only while the result equals 1;
                // any other value continues the script.
                L18:;
                c.V0 = 2149384192u;
                c.V0 = pm.ReadU32(c.V0 + 20948u);
                if (c.V0 != unchecked(0u))
                {
                    goto L4;
                }
                c.V0 = 2147745792u;
                c.V0 = pm.ReadU32(c.V0 - 14344u);
                c.RA = 2149295508u;
                Dispatcher.Call(c, m, unchecked(c.V0));
                c.V1 = unchecked(1u);
                if (c.V0 != c.V1)
                {
                    goto L4;
                }
                // L19 steps the script pointer back onto the command byte and ends the frame, so
                // the same command runs again next frame.
                L19:;
                c.V0 = pm.ReadU32(c.S1 + 0u);
                c.V0 = c.V0 - 1u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                goto L48;
                // L20 reads four bytes and packs them 4 bits apart into A0 for SetCutsceneEnd_lib:
                // A0 = ((b0<<4 | b1)<<4 | b2)<<4 | b3. For example, bytes 1, 2, 3, 4 give 4660. A
                // byte above 15 overlaps the bits of the byte before it.
                L20:;
                c.V1 = pm.ReadU32(c.S1 + 0u);
                c.V0 = c.V1 + 1u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                c.T1 = pm.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                c.A1 = pm.ReadU8(c.V1 + 1u);
                c.V0 = c.V1 + 3u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                c.A0 = pm.ReadU8(c.V1 + 2u);
                c.V0 = c.V1 + 4u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A1;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.A0 = pm.ReadU8(c.V1 + 3u);
                c.T1 = c.T1 << 4;
                c.A0 = c.T1 | c.A0;
                c.RA = 2149295624u;
                SoTN_lib.SetCutsceneEnd_lib(c, m);
                goto L4;
                // L21 packs four bytes as in L20, adds 1048576 to get an address, and reads a
                // selector byte there. The new read position is ptr+4 + selector*4, so the
                // selector picks one of the four-byte entries that follow the command; for
                // example, selector 2 starts 8 bytes past them. L23 then jumps through that entry.
                L21:;
                c.V1 = pm.ReadU32(c.S1 + 0u);
                c.V0 = c.V1 + 1u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                c.T1 = pm.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                c.A0 = pm.ReadU8(c.V1 + 1u);
                c.V0 = c.V1 + 3u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                c.V0 = pm.ReadU8(c.V1 + 2u);
                c.A1 = c.V1 + 4u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.A1));
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = pm.ReadU8(c.V1 + 3u);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.At = 1048576u;
                c.At = unchecked(c.T1 + c.At);
                c.V1 = pm.ReadU8(c.At + 0u);
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.A1;
                goto L23;
                // L22 jumps to the address encoded in the next four bytes. L21 enters at L23 with
                // the entry it chose.
                L22:;
                c.V1 = pm.ReadU32(c.S1 + 0u);
                // L23 reads the first three bytes through V1 and the fourth through the script
                // pointer it just stored (V1+3). The packed value plus 1048576 becomes the new
                // script pointer; for example, bytes 1, 2, 3, 4 give 4660 + 1048576 = 1053236.
                L23:;
                c.V0 = c.V1 + 1u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                c.T1 = pm.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                c.A0 = pm.ReadU8(c.V1 + 1u);
                c.V0 = c.V1 + 3u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                c.V0 = pm.ReadU8(c.V1 + 2u);
                c.V1 = 2149384192u;
                c.V1 = pm.ReadU32(c.V1 + 20952u);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = pm.ReadU8(c.V1 + 0u);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = 1048576u;
                c.V0 = unchecked(c.T1 + c.V0);
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                goto L4;
                // L24 tests bit (b & 31) of the flag word +21124, where b is the byte at the
                // script pointer, not yet consumed. A clear bit goes to L45, which rewinds onto
                // the command so it waits. A set bit is cleared and b is consumed; for example, b
                // = 35 tests and clears bit 3.
                L24:;
                c.V0 = 2149384192u;
                c.V0 = pm.ReadU32(c.V0 + 20952u);
                c.A0 = 2149384192u;
                c.A0 = pm.ReadU32(c.A0 + 21124u);
                c.V1 = pm.ReadU8(c.V0 + 0u);
                c.V0 = c.A0 >> ((int)(c.V1 & 31));
                c.V0 = c.V0 & unchecked(1u);
                if (c.V0 == unchecked(0u))
                {
                    c.V0 = unchecked(1u);
                    goto L45;
                }
                c.V0 = unchecked(1u);
                c.V0 = c.V0 << ((int)(c.V1 & 31));
                c.V0 = unchecked(~(0u | c.V0));
                c.V1 = pm.ReadU32(c.S1 + 0u);
                c.V0 = c.V0 & c.A0;
                c.At = 2149384192u;
                pm.WriteU32(c.At + 21124u, unchecked(c.V0));
                c.V1 = c.V1 + 1u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V1));
                goto L4;
                // L25 sets bit (b & 31) of +21124 for the next script byte b and continues. L30
                // clears one bit, and L29 clears the whole word.
                L25:;
                c.V1 = pm.ReadU32(c.S1 + 0u);
                c.A0 = 2149384192u;
                c.A0 = pm.ReadU32(c.A0 + 21124u);
                c.V0 = c.V1 + 1u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                c.V1 = pm.ReadU8(c.V1 + 0u);
                c.V0 = unchecked(1u);
                c.V0 = c.V0 << ((int)(c.V1 & 31));
                c.V0 = c.V0 | c.A0;
                c.At = 2149384192u;
                pm.WriteU32(c.At + 21124u, unchecked(c.V0));
                goto L4;
                // L26 clears the +21012 halfword, which turns off the CutsceneRun_lib call made in
                // the pre-step of later frames.
                L26:;
                c.At = 2149384192u;
                pm.WriteU16(c.At + 21012u, unchecked((ushort)0u));
                goto L4;
                // L27 skips its five argument bytes when +20948 is nonzero. Otherwise the first
                // four bytes, packed as in L20 plus 1048576, become A0.
                L27:;
                c.V0 = 2149384192u;
                c.V0 = pm.ReadU32(c.V0 + 20948u);
                if (c.V0 == unchecked(0u))
                {
                    c.A1 = unchecked(1u);
                }
                else
                {
                    c.A1 = unchecked(1u);
                    c.V0 = pm.ReadU32(c.S1 + 0u);
                    c.V0 = c.V0 + 5u;
                    pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                    goto L4;
                }
                c.V1 = pm.ReadU32(c.S1 + 0u);
                c.A2 = 0u;
                c.V0 = c.V1 + 1u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                c.T1 = pm.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                c.T0 = pm.ReadU8(c.V1 + 1u);
                c.V0 = c.V1 + 3u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                c.A3 = pm.ReadU8(c.V1 + 2u);
                c.V0 = c.V1 + 4u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                c.A0 = pm.ReadU8(c.V1 + 3u);
                c.V0 = c.V1 + 5u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                c.T2 = pm.ReadU8(c.V1 + 4u);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.T0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A3;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.A0 = 1048576u;
                c.A0 = unchecked(c.T1 + c.A0);
                // The fifth byte indexes the halfword table at 2149056512+6600 (byte*2) to give
                // A3, with A1 = 1 and A2 = 0.
                c.V0 = c.T2 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A3 = pm.ReadU16(c.At + 6600u);
                // The stack slots 16, 20 and 24 of this frame carry 256, 48 and 72 as further
                // arguments to LoadTPage.
                c.V0 = unchecked(256u);
                pm.WriteU32(c.SP + 16u, unchecked(c.V0));
                c.V0 = unchecked(48u);
                pm.WriteU32(c.SP + 20u, unchecked(c.V0));
                c.V0 = unchecked(72u);
                pm.WriteU32(c.SP + 24u, unchecked(c.V0));
                c.RA = 2149296164u;
                SoTN_main.LoadTPage(c, m);
                goto L4;
                // L28 reads two bytes and passes A0 = b1 | (b0 << 4) to the function stored at
                // 2147745792-14372. For example, 3 and 5 give 53; as in L20, a second byte above
                // 15 overlaps the first one's bits.
                L28:;
                c.V1 = pm.ReadU32(c.S1 + 0u);
                c.V0 = c.V1 + 1u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                c.A2 = pm.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                c.A0 = pm.ReadU8(c.V1 + 1u);
                c.V0 = 2147745792u;
                c.V0 = pm.ReadU32(c.V0 - 14372u);
                c.A1 = unchecked(c.A2) << 4;
                c.A0 = c.A0 | c.A1;
                c.RA = 2149296224u;
                Dispatcher.Call(c, m, unchecked(c.V0));
                goto L4;
                // L29 clears the flag word +21124 and the words +20948 and +21128, then continues.
                L29:;
                c.At = 2149384192u;
                pm.WriteU32(c.At + 21124u, unchecked(0u));
                c.At = 2149384192u;
                pm.WriteU32(c.At + 20948u, unchecked(0u));
                c.At = 2149384192u;
                pm.WriteU32(c.At + 21128u, unchecked(0u));
                goto L4;
                // L30 clears bit (b & 31) of +21124 for the next byte b; for example, b = 2 ANDs
                // the word with the complement of 4.
                L30:;
                c.V1 = pm.ReadU32(c.S1 + 0u);
                c.V0 = c.V1 + 1u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                c.V1 = pm.ReadU8(c.V1 + 0u);
                c.V0 = unchecked(1u);
                c.V0 = c.V0 << ((int)(c.V1 & 31));
                c.V1 = 2149384192u;
                c.V1 = pm.ReadU32(c.V1 + 21124u);
                c.V0 = unchecked(~(0u | c.V0));
                c.V0 = c.V0 & c.V1;
                c.At = 2149384192u;
                pm.WriteU32(c.At + 21124u, unchecked(c.V0));
                goto L4;
                // Like L24, L31 waits while bit (b & 31) of +21124 is clear, rewinding through
                // L45. When the bit is set, it consumes b and leaves the bit set.
                L31:;
                c.V0 = 2149384192u;
                c.V0 = pm.ReadU32(c.V0 + 20952u);
                c.V1 = pm.ReadU8(c.V0 + 0u);
                c.V0 = 2149384192u;
                c.V0 = pm.ReadU32(c.V0 + 21124u);
                c.V0 = c.V0 >> ((int)(c.V1 & 31));
                c.V0 = c.V0 & unchecked(1u);
                if (c.V0 == unchecked(0u))
                {
                    goto L45;
                }
                c.V0 = pm.ReadU32(c.S1 + 0u);
                c.V0 = c.V0 + 1u;
                pm.WriteU32(c.S1 + 0u, unchecked(c.V0));
                goto L4;
                // L32 handles a text byte. When +20948 is nonzero, the glyph is skipped and the
                // loop continues. Otherwise the wait byte is reloaded from +20975 (S1+23), so the
                // wait set by L7 applies before the next byte is read.
                L32:;
                c.V0 = 2149384192u;
                c.V0 = pm.ReadU32(c.V0 + 20948u);
                if (c.V0 != unchecked(0u))
                {
                    goto L4;
                }
                c.V0 = pm.ReadU8(c.S1 + 23u);
                pm.WriteU8(c.S1 + 22u, unchecked((byte)c.V0));
                c.V0 = unchecked(32u);
                // Byte 32 draws nothing: the column +20962 advances by 2 and the frame ends.
                if (c.V1 != c.V0)
                {
                    c.A0 = c.SP + 32u;
                }
                else
                {
                    c.A0 = c.SP + 32u;
                    c.V1 = 2149384192u;
                    c.V1 = c.V1 + 20962u;
                    c.V0 = pm.ReadU16(c.V1 + 0u);
                    c.V0 = c.V0 + 2u;
                    pm.WriteU16(c.V1 + 0u, unchecked((ushort)c.V0));
                    goto L48;
                }
                // The source rectangle is built at SP+32: x = (b & 15)*2 + 896, y = (b & 240)/2 +
                // 240, width 2 and height 8. For example, b = 53 gives x 906 and y 264.
                c.V0 = c.A2 & unchecked(15u);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + 896u;
                pm.WriteU16(c.SP + 32u, unchecked((ushort)c.V0));
                c.V0 = c.A2 & unchecked(240u);
                c.V0 = c.V0 >> 1;
                c.A1 = 2149384192u;
                c.A1 = unchecked((uint)(short)(pm.ReadU16(c.A1 + 20962u)));
                c.V1 = 2149384192u;
                c.V1 = unchecked((uint)(short)(pm.ReadU16(c.V1 + 20966u)));
                c.V0 = c.V0 + 240u;
                pm.WriteU16(c.SP + 34u, unchecked((ushort)c.V0));
                c.V0 = unchecked(2u);
                pm.WriteU16(c.SP + 36u, unchecked((ushort)c.V0));
                c.V0 = unchecked(8u);
                pm.WriteU16(c.SP + 38u, unchecked((ushort)c.V0));
                // A2 = counter*12 + 384, where the counter is the signed +20966 value, built as
                // (v*3)<<2 and sign-extended from 16 bits; counter 2 gives 408. A1 holds the
                // signed +20962 column, and A0 points at the rectangle.
                c.A2 = c.V1 << 1;
                c.A2 = c.A2 + c.V1;
                c.A2 = c.A2 << 2;
                c.A2 = c.A2 + 384u;
                c.A2 = c.A2 << 16;
                c.A2 = unchecked((uint)((int)c.A2 >> 16));
                c.RA = 2149296552u;
                // DialogueGlyphs.Draw is tried first with these registers and the script memory.
                // SoTN_main.MoveImage runs only when it returns false, and the column advances by
                // 2 either way.
                if (!DialogueGlyphs.Draw(c, pm)) { SoTN_main.MoveImage(c, m); }
                c.V0 = 2149384192u;
                c.V0 = pm.ReadU16(c.V0 + 20962u);
                c.V0 = c.V0 + 2u;
                c.At = 2149384192u;
                pm.WriteU16(c.At + 20962u, unchecked((ushort)c.V0));
                goto L48;
                // L33 calls ScaleCutsceneAvatar_lib with A0 = 2. While the signed +20968 value is
                // 6 or more, the state is stepped back by one, so the next frame runs the previous
                // state's handler. Below 6 the state is left alone.
                L33:;
                c.A0 = unchecked(2u);
                c.RA = 2149296592u;
                SoTN_lib.ScaleCutsceneAvatar_lib(c, m);
                c.V0 = 2149384192u;
                c.V0 = unchecked((uint)(short)(pm.ReadU16(c.V0 + 20968u)));
                c.V0 = unchecked((uint)((((int)c.V0) < 6) ? 1 : 0));
                if (c.V0 != unchecked(0u))
                {
                    goto L48;
                }
                c.V0 = pm.ReadU16(c.S2 + 44u);
                c.V0 = c.V0 - 1u;
                pm.WriteU16(c.S2 + 44u, unchecked((ushort)c.V0));
                goto L48;
                // L34 moves the corner halfwords of the first node at +20996 apart: +32/+8 drop by
                // 4, +44/+20 rise by 4, +22/+10 drop by 6 and +46/+34 rise by 6.
                L34:;
                c.S1 = 2149384192u;
                c.S1 = pm.ReadU32(c.S1 + 20996u);
                c.V0 = pm.ReadU16(c.S1 + 32u);
                c.A0 = pm.ReadU16(c.S1 + 44u);
                c.V1 = pm.ReadU16(c.S1 + 22u);
                c.A1 = pm.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 - 4u;
                c.A0 = c.A0 + 4u;
                c.V1 = c.V1 - 6u;
                c.A1 = c.A1 + 6u;
                pm.WriteU16(c.S1 + 32u, unchecked((ushort)c.V0));
                pm.WriteU16(c.S1 + 8u, unchecked((ushort)c.V0));
                pm.WriteU16(c.S1 + 44u, unchecked((ushort)c.A0));
                pm.WriteU16(c.S1 + 20u, unchecked((ushort)c.A0));
                pm.WriteU16(c.S1 + 22u, unchecked((ushort)c.V1));
                pm.WriteU16(c.S1 + 10u, unchecked((ushort)c.V1));
                pm.WriteU16(c.S1 + 46u, unchecked((ushort)c.A1));
                pm.WriteU16(c.S1 + 34u, unchecked((ushort)c.A1));
                // When the new signed +20 value is not below the +20956 value minus 2, +44 and +20
                // are set to the +20956 value minus 3. For example, with +20956 = 100, any +20 of
                // 98 or more becomes 97.
                c.V1 = 2149384192u;
                c.V1 = unchecked((uint)(short)(pm.ReadU16(c.V1 + 20956u)));
                c.V0 = unchecked((uint)(short)(pm.ReadU16(c.S1 + 20u)));
                c.A0 = c.V1;
                c.V1 = c.V1 - 2u;
                c.V0 = unchecked((uint)((((int)c.V0) < ((int)c.V1)) ? 1 : 0));
                if (c.V0 != unchecked(0u))
                {
                    c.V0 = c.A0 - 3u;
                }
                else
                {
                    c.V0 = c.A0 - 3u;
                    pm.WriteU16(c.S1 + 44u, unchecked((ushort)c.V0));
                    pm.WriteU16(c.S1 + 20u, unchecked((ushort)c.V0));
                }
                // +20968 counts frames for this step. When its low 16 bits reach 0, the state
                // becomes 1 and the +50 halfword is cleared along the list found from +21004.
                c.V0 = 2149384192u;
                c.V0 = pm.ReadU16(c.V0 + 20968u);
                c.V0 = c.V0 - 1u;
                c.At = 2149384192u;
                pm.WriteU16(c.At + 20968u, unchecked((ushort)c.V0));
                c.V0 = c.V0 << 16;
                if (c.V0 != unchecked(0u))
                {
                    c.V0 = unchecked(1u);
                    goto L48;
                }
                c.V0 = unchecked(1u);
                pm.WriteU16(c.S2 + 44u, unchecked((ushort)c.V0));
                // The list head is 2148007936 + 28652 + index*52, with index*52 built as ((i*3)<<2
                // + i)<<2; for example, index 2 gives an offset of 104. L36 uses the same
                // computation with +21000.
                c.V1 = 2149384192u;
                c.V1 = pm.ReadU32(c.V1 + 21004u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = unchecked(c.V1 + 28652u);
                c.S1 = unchecked(c.V0 + c.V1);
                if (c.S1 == unchecked(0u))
                {
                    goto L48;
                }
                // +50 is cleared on the head and on each node reached through the +0 link, until a
                // null link ends the walk.
                pm.WriteU16(c.S1 + 50u, unchecked((ushort)0u));
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.S1 = pm.ReadU32(c.S1 + 0u);
                    if (c.S1 == unchecked(0u))
                    {
                        goto L48;
                    }
                    pm.WriteU16(c.S1 + 50u, unchecked((ushort)0u));
                }
                // L35 reverses L34's step on the +20996 node, with no clamp: +32/+8 rise by 4,
                // +44/+20 drop by 4, +22/+10 rise by 6 and +46/+34 drop by 6. +20968 is
                // decremented, and L41 sets the state to 1 once its low 16 bits are zero.
                L35:;
                c.S1 = 2149384192u;
                c.S1 = pm.ReadU32(c.S1 + 20996u);
                c.V0 = pm.ReadU16(c.S1 + 32u);
                c.A0 = pm.ReadU16(c.S1 + 44u);
                c.V1 = pm.ReadU16(c.S1 + 22u);
                c.A1 = pm.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 4u;
                c.A0 = c.A0 - 4u;
                c.V1 = c.V1 + 6u;
                c.A1 = c.A1 - 6u;
                pm.WriteU16(c.S1 + 32u, unchecked((ushort)c.V0));
                pm.WriteU16(c.S1 + 8u, unchecked((ushort)c.V0));
                pm.WriteU16(c.S1 + 44u, unchecked((ushort)c.A0));
                pm.WriteU16(c.S1 + 20u, unchecked((ushort)c.A0));
                pm.WriteU16(c.S1 + 22u, unchecked((ushort)c.V1));
                pm.WriteU16(c.S1 + 10u, unchecked((ushort)c.V1));
                pm.WriteU16(c.S1 + 46u, unchecked((ushort)c.A1));
                pm.WriteU16(c.S1 + 34u, unchecked((ushort)c.A1));
                c.V0 = 2149384192u;
                c.V0 = pm.ReadU16(c.V0 + 20968u);
                c.V0 = c.V0 - 1u;
                c.At = 2149384192u;
                pm.WriteU16(c.At + 20968u, unchecked((ushort)c.V0));
                c.V0 = c.V0 << 16;
                goto L41;
                // L36 branches on the entity's +46 sub-state. Sub-state 0 runs L37, sub-state 1
                // moves a node list until it settles, and sub-state 2 fades two nodes in L39; each
                // finished step of 0 or 1 increments the sub-state at L38.
                L36:;
                c.V1 = pm.ReadU16(c.S2 + 46u);
                c.A2 = unchecked(1u);
                if (c.V1 == c.A2)
                {
                    c.V0 = unchecked((uint)((((int)c.V1) < 2) ? 1 : 0));
                }
                else
                {
                    c.V0 = unchecked((uint)((((int)c.V1) < 2) ? 1 : 0));
                    if (c.V0 != unchecked(0u))
                    {
                        if (c.V1 == unchecked(0u))
                        {
                            c.A0 = unchecked(2u);
                            goto L37;
                        }
                        c.A0 = unchecked(2u);
                        goto L48;
                    }
                    // Sub-state 2 goes to L39, and any value above 2 ends the frame unchanged.
                    c.V0 = unchecked(2u);
                    if (c.V1 != c.V0)
                    {
                        goto L48;
                    }
                    goto L39;
                    L37:;
                    // L37 sets +21128 to 1 and calls the function stored at 2147745792-14408 with
                    // A0 = 2 and A1 = 72. The result is taken as a signed 16-bit value; -1
                    // destroys the entity through L47 without touching the sub-state.
                    c.V0 = 2147745792u;
                    c.V0 = pm.ReadU32(c.V0 - 14408u);
                    c.At = 2149384192u;
                    pm.WriteU32(c.At + 21128u, unchecked(c.A2));
                    c.A1 = unchecked(72u);
                    c.RA = 2149297064u;
                    Dispatcher.Call(c, m, unchecked(c.V0));
                    c.V0 = c.V0 << 16;
                    c.V1 = unchecked((uint)((int)c.V0 >> 16));
                    c.V0 = uint.MaxValue;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = c.V1 << 1;
                    }
                    else
                    {
                        c.V0 = c.V1 << 1;
                        c.A0 = unchecked(c.S2);
                        goto L47;
                    }
                    // Otherwise the index is stored in +21000, and the list at 2148007936 + 28652
                    // + index*52 is laid out node by node. T1 = +21000 - 40 = +20960; its halfword
                    // plus the node number gives each node's +22/+10.
                    c.A2 = 2149384192u;
                    c.A2 = c.A2 + 21000u;
                    pm.WriteU32(c.A2 + 0u, unchecked(c.V1));
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = unchecked(c.V1 + 28652u);
                    c.S1 = unchecked(c.V0 + c.V1);
                    if (c.S1 == unchecked(0u))
                    {
                        c.A0 = unchecked(0u);
                        goto L38;
                    }
                    c.A0 = unchecked(0u);
                    c.A1 = unchecked(127u);
                    c.V1 = unchecked(247u);
                    c.T1 = c.A2 - 40u;
                    c.T0 = unchecked(510u);
                    c.A3 = 2149056512u;
                    c.A3 = c.A3 + 6608u;
                    c.A2 = unchecked(3952u);
                    // For node n, where A0 counts from 0, the loop writes: bytes +16/+4 = 127;
                    // bytes +17/+5/+18/+6 = 0; +20/+8 = 247; +38 = 510; +50 = 0; +44 = 3952. +32
                    // takes the halfword at 2149056512+6608 + n*2, since A0<<16>>15 is the signed
                    // n times 2. The loop stops on a null +0 link.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        pm.WriteU8(c.S1 + 16u, unchecked((byte)c.A1));
                        pm.WriteU8(c.S1 + 4u, unchecked((byte)c.A1));
                        pm.WriteU8(c.S1 + 17u, (byte)0);
                        pm.WriteU8(c.S1 + 5u, (byte)0);
                        pm.WriteU8(c.S1 + 18u, (byte)0);
                        pm.WriteU8(c.S1 + 6u, (byte)0);
                        pm.WriteU16(c.S1 + 20u, unchecked((ushort)c.V1));
                        pm.WriteU16(c.S1 + 8u, unchecked((ushort)c.V1));
                        c.V0 = pm.ReadU16(c.T1 + 0u);
                        pm.WriteU16(c.S1 + 38u, unchecked((ushort)c.T0));
                        pm.WriteU16(c.S1 + 50u, unchecked((ushort)0u));
                        c.V0 = unchecked(c.A0 + c.V0);
                        pm.WriteU16(c.S1 + 22u, unchecked((ushort)c.V0));
                        pm.WriteU16(c.S1 + 10u, unchecked((ushort)c.V0));
                        c.V0 = c.A0 << 16;
                        c.V0 = unchecked((uint)((int)c.V0 >> 15));
                        c.V0 = c.V0 + c.A3;
                        c.V0 = pm.ReadU16(c.V0 + 0u);
                        pm.WriteU16(c.S1 + 44u, unchecked((ushort)c.A2));
                        pm.WriteU16(c.S1 + 32u, unchecked((ushort)c.V0));
                        c.S1 = pm.ReadU32(c.S1 + 0u);
                        if (c.S1 == unchecked(0u))
                        {
                            break;
                        }
                        c.A0 = c.A0 + 1u;
                    }
                    c.A0 = c.A0 + 1u;
                    goto L38;
                }
                // In sub-state 1, for each node of the +21000 list, +44 drops by +32 and then +32
                // grows by 2. Then +8 is set to +44 divided by 16.
                c.V0 = 2149384192u;
                c.V0 = pm.ReadU32(c.V0 + 21000u);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = unchecked(c.V0 + 28652u);
                c.S1 = unchecked(c.V1 + c.V0);
                if (c.S1 == unchecked(0u))
                {
                    c.A0 = unchecked(0u);
                }
                else
                {
                    c.A0 = unchecked(0u);
                    c.A1 = unchecked(4u);
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = pm.ReadU16(c.S1 + 44u);
                        c.V1 = pm.ReadU16(c.S1 + 32u);
                        c.V0 = unchecked(c.V0 - c.V1);
                        pm.WriteU16(c.S1 + 44u, unchecked((ushort)c.V0));
                        c.V0 = pm.ReadU16(c.S1 + 32u);
                        // This is a signed divide by 16 rounding toward zero: a negative value
                        // gets 15 added before the arithmetic shift, so -20 gives -1 rather than
                        // -2. For example, +44 = 400 and +32 = 10 give +44 = 390, +32 = 12 and +8
                        // = 24.
                        c.V1 = unchecked((uint)(short)(pm.ReadU16(c.S1 + 44u)));
                        c.V0 = c.V0 + 2u;
                        if (((int)(c.V1)) >= 0)
                        {
                            pm.WriteU16(c.S1 + 32u, unchecked((ushort)c.V0));
                        }
                        else
                        {
                            pm.WriteU16(c.S1 + 32u, unchecked((ushort)c.V0));
                            c.V1 = unchecked(c.V1 + 15u);
                        }
                        c.V0 = unchecked((uint)((int)c.V1 >> 4));
                        pm.WriteU16(c.S1 + 8u, unchecked((ushort)c.V0));
                        // A result below 5 is replaced by 4. Any node still at 5 or more sets A0,
                        // which keeps the sub-state at 1 for another frame.
                        c.V0 = unchecked((uint)((((int)c.V0) < 5) ? 1 : 0));
                        if (c.V0 != unchecked(0u))
                        {
                            pm.WriteU16(c.S1 + 8u, unchecked((ushort)c.A1));
                        }
                        else
                        {
                            c.A0 = unchecked(1u);
                        }
                        c.S1 = pm.ReadU32(c.S1 + 0u);
                    }
                    while (c.S1 != unchecked(0u));
                }
                // Once no node sets A0, the function stored at 2147745792-14412 gets the +21000
                // index, and +21000 is set to -1. The two nodes after the +20996 head get +50
                // values 1041 and 1105, and L38 advances the sub-state.
                c.V0 = c.A0 << 16;
                if (c.V0 != unchecked(0u))
                {
                    goto L48;
                }
                c.S0 = 2149384192u;
                c.S0 = c.S0 + 21000u;
                c.A0 = pm.ReadU32(c.S0 + 0u);
                c.V0 = 2147745792u;
                c.V0 = pm.ReadU32(c.V0 - 14412u);
                c.RA = 2149297464u;
                Dispatcher.Call(c, m, unchecked(c.V0));
                c.S1 = 2149384192u;
                c.S1 = pm.ReadU32(c.S1 + 20996u);
                c.V0 = uint.MaxValue;
                pm.WriteU32(c.S0 + 0u, unchecked(c.V0));
                c.S1 = pm.ReadU32(c.S1 + 0u);
                c.V0 = unchecked(1041u);
                pm.WriteU16(c.S1 + 50u, unchecked((ushort)c.V0));
                c.S1 = pm.ReadU32(c.S1 + 0u);
                c.V0 = unchecked(1105u);
                pm.WriteU16(c.S1 + 50u, unchecked((ushort)c.V0));
                L38:;
                c.V0 = pm.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S2 + 46u, unchecked((ushort)c.V0));
                goto L48;
                // In L39 (sub-state 2), the node after the +20996 head fades its +4/+16/+28/+40
                // bytes: while +4 is 16 or more, all four take +40 minus 16, and once +4 is below
                // 16 they are zeroed. Its +6/+18 bytes rise by 8 while +6 is below 127, then are
                // held at 127. A0 becomes 1 whenever a value still changed.
                L39:;
                c.S1 = 2149384192u;
                c.S1 = pm.ReadU32(c.S1 + 20996u);
                c.S1 = pm.ReadU32(c.S1 + 0u);
                c.V0 = pm.ReadU8(c.S1 + 4u);
                c.V0 = unchecked((uint)((((int)c.V0) < 16) ? 1 : 0));
                if (c.V0 == unchecked(0u))
                {
                    c.A0 = unchecked(0u);
                }
                else
                {
                    c.A0 = unchecked(0u);
                    pm.WriteU8(c.S1 + 40u, (byte)0);
                    pm.WriteU8(c.S1 + 28u, (byte)0);
                    pm.WriteU8(c.S1 + 16u, (byte)0);
                    pm.WriteU8(c.S1 + 4u, (byte)0);
                    goto L40;
                }
                c.V0 = pm.ReadU8(c.S1 + 40u);
                c.A0 = unchecked(1u);
                c.V0 = unchecked(c.V0 - 16u);
                pm.WriteU8(c.S1 + 40u, unchecked((byte)c.V0));
                pm.WriteU8(c.S1 + 28u, unchecked((byte)c.V0));
                pm.WriteU8(c.S1 + 16u, unchecked((byte)c.V0));
                pm.WriteU8(c.S1 + 4u, unchecked((byte)c.V0));
                L40:;
                c.V0 = pm.ReadU8(c.S1 + 6u);
                c.V0 = unchecked((uint)((((int)c.V0) < 127) ? 1 : 0));
                if (c.V0 == unchecked(0u))
                {
                    c.V0 = unchecked(127u);
                }
                else
                {
                    c.V0 = unchecked(127u);
                    c.V0 = pm.ReadU8(c.S1 + 18u);
                    c.A0 = unchecked(1u);
                    c.V0 = c.V0 + 8u;
                }
                pm.WriteU8(c.S1 + 18u, unchecked((byte)c.V0));
                pm.WriteU8(c.S1 + 6u, unchecked((byte)c.V0));
                // The following node's +4/+5/+6 bytes take its +6 value minus 15 while +4 is 16 or
                // more, and 16 once +4 is below 16; for example, +6 = 100 gives 85.
                c.S1 = pm.ReadU32(c.S1 + 0u);
                c.V0 = pm.ReadU8(c.S1 + 4u);
                c.V0 = unchecked((uint)((((int)c.V0) < 16) ? 1 : 0));
                if (c.V0 != unchecked(0u))
                {
                    c.V0 = unchecked(16u);
                }
                else
                {
                    c.V0 = unchecked(16u);
                    c.V0 = pm.ReadU8(c.S1 + 6u);
                    c.A0 = unchecked(1u);
                    c.V0 = unchecked(c.V0 - 15u);
                }
                pm.WriteU8(c.S1 + 6u, unchecked((byte)c.V0));
                pm.WriteU8(c.S1 + 5u, unchecked((byte)c.V0));
                pm.WriteU8(c.S1 + 4u, unchecked((byte)c.V0));
                c.V0 = c.A0 << 16;
                // At L41, a zero V0 (nothing changed in L39, or +20968 reached zero in L35) sets
                // the state to 1; otherwise the frame just ends.
                L41:;
                if (c.V0 != unchecked(0u))
                {
                    c.V0 = unchecked(1u);
                    goto L48;
                }
                c.V0 = unchecked(1u);
                pm.WriteU16(c.S2 + 44u, unchecked((ushort)c.V0));
                goto L48;
                // L42 decrements +20968. While the signed value is 12 or more, byte +12 of the
                // second node after the +20996 head is lowered each frame: by 20 on even counts
                // and by 21 on odd counts, so 246 becomes 226 or 225.
                L42:;
                c.S1 = 2149384192u;
                c.S1 = pm.ReadU32(c.S1 + 20996u);
                c.V0 = 2149384192u;
                c.V0 = pm.ReadU16(c.V0 + 20968u);
                c.S1 = pm.ReadU32(c.S1 + 0u);
                c.V0 = unchecked(c.V0 - 1u);
                c.At = 2149384192u;
                pm.WriteU16(c.At + 20968u, unchecked((ushort)c.V0));
                c.V0 = c.V0 << 16;
                c.V1 = unchecked((uint)((int)c.V0 >> 16));
                c.V0 = unchecked((uint)((((int)c.V1) < 12) ? 1 : 0));
                if (c.V0 == unchecked(0u))
                {
                    c.S1 = pm.ReadU32(c.S1 + 0u);
                    c.V1 = pm.ReadU8(c.S1 + 12u);
                    c.V0 = c.V1 + 236u;
                    pm.WriteU8(c.S1 + 12u, unchecked((byte)c.V0));
                    c.V0 = 2149384192u;
                    c.V0 = pm.ReadU16(c.V0 + 20968u);
                    c.V0 = c.V0 & unchecked(1u);
                    if (c.V0 == unchecked(0u))
                    {
                        c.V0 = c.V1 - 21u;
                        goto L48;
                    }
                    c.V0 = c.V1 - 21u;
                    pm.WriteU8(c.S1 + 12u, unchecked((byte)c.V0));
                    goto L48;
                }
                // Below 12, a count of 0 sets the state to 1 and writes 8 into +50 of the first
                // node after the head and of the node after it. A count of 1 to 11 lowers the
                // first node's +46/+34 by 6 and writes 8 only into the following node's +50.
                if (c.V1 != unchecked(0u))
                {
                    c.V0 = unchecked(1u);
                }
                else
                {
                    c.V0 = unchecked(1u);
                    pm.WriteU16(c.S2 + 44u, unchecked((ushort)c.V0));
                    c.V0 = unchecked(8u);
                    pm.WriteU16(c.S1 + 50u, unchecked((ushort)c.V0));
                    goto L43;
                }
                c.V0 = pm.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 - 6u;
                pm.WriteU16(c.S1 + 46u, unchecked((ushort)c.V0));
                pm.WriteU16(c.S1 + 34u, unchecked((ushort)c.V0));
                L43:;
                c.S1 = pm.ReadU32(c.S1 + 0u);
                c.V0 = unchecked(8u);
                pm.WriteU16(c.S1 + 50u, unchecked((ushort)c.V0));
                goto L48;
                // L44 is one frame of waiting: the wait byte drops by one and the frame ends
                // without reading a command.
                L44:;
                c.V0 = pm.ReadU8(c.S4 + 0u);
                c.V0 = c.V0 - 1u;
                pm.WriteU8(c.S4 + 0u, unchecked((byte)c.V0));
                goto L48;
                // L45 steps the script pointer back onto the command byte, so L24 or L31 runs
                // again on the next frame.
                L45:;
                c.V1 = 2149384192u;
                c.V1 = c.V1 + 20952u;
                c.V0 = pm.ReadU32(c.V1 + 0u);
                c.V0 = c.V0 - 1u;
                pm.WriteU32(c.V1 + 0u, unchecked(c.V0));
                goto L48;
                // L46 sets bit 3 (value 8) of the word at 2147745792-13564, which the pre-step
                // tests. It clears the word at 2147745792-14588 that L1 set to 1, then falls into
                // L47.
                L46:;
                c.V1 = 2147745792u;
                c.V1 = c.V1 - 13564u;
                c.V0 = pm.ReadU32(c.V1 + 0u);
                c.A0 = unchecked(c.S2);
                c.At = 2147745792u;
                pm.WriteU32(c.At - 14588u, unchecked(0u));
                c.V0 = c.V0 | unchecked(8u);
                pm.WriteU32(c.V1 + 0u, unchecked(c.V0));
                // L47 calls DestroyEntity_lib with the entity in A0, and the method then leaves
                // through the epilogue.
                L47:;
                c.RA = 2149297980u;
                SoTN_lib.DestroyEntity_lib(c, m);
            }
            // The epilogue restores RA and S0 to S4 from the slots the prologue filled and
            // releases the 72-byte frame, so the caller's saved registers come back on every path
            // that reaches it.
            L48:;
            c.RA = pm.ReadU32(c.SP + 68u);
            c.S4 = pm.ReadU32(c.SP + 64u);
            c.S3 = pm.ReadU32(c.SP + 60u);
            c.S2 = pm.ReadU32(c.SP + 56u);
            c.S1 = pm.ReadU32(c.SP + 52u);
            c.S0 = pm.ReadU32(c.SP + 48u);
            c.SP = c.SP + 72u;
        }
}
