/*
 * Advances a dialogue-script object by one step on each call, and also holds several handler
 * bodies that work on a second object in S0. The object pointer arrives in A0 and stays in S2. Its
 * u16 at +44 is a state number that selects a target address from a table at 2149187584 + 8084; a
 * tree of comparisons maps each known address to a label, and an unknown one goes to
 * Dispatcher.Call. One target (L2/L3) runs a bytecode interpreter that reads through the script
 * pointer at 2149253120 + 26688 and loops until an opcode ends the call or a character is drawn.
 * The script opcodes and the bodies from L52 on share the bit word at 2149253120 + 26860: opcodes
 * set, clear and wait on its bits, and the bodies test fixed bits of it. Each exit restores
 * registers and SP for the stack frame its path uses: L51 for the script path, L65 and L74 for the
 * 32- and 24-byte frames of the later bodies.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System;

namespace Recompiled.Translation
{
    public static partial class ScriptFunctions_bo2
    {
        private static void func_801A5DCC_Body(CpuContext c, IMemory m)
        {
            // Every read and write below goes through this wrapper over m. In these comments,
            // offsets written as +N are from the base 2149253120 unless another base is named.
            var scriptMemory = new ScriptMemory(m, "bo2", 0x801B6840U, true);
            // Reserves a 72-byte stack frame. The saved registers sit at SP+48 to SP+68, and SP+16
            // to SP+38 holds call arguments and the rectangle built at L31. The L51 epilogue
            // releases the frame by adding 72 back.
            c.SP = c.SP - 72U;
            // S2 is saved first because the next line overwrites it with the object pointer, which
            // every state handler reads through S2.
            scriptMemory.WriteU32((nuint)(c.SP + 56U), c.S2);
            // From here on, S2 holds the object pointer. The handlers read its u16 state at +44,
            // its sub-step at +46 and the mode u16 at +48 through it.
            c.S2 = c.A0;
            // A1 receives the current value of the script pointer at +26688, the second argument
            // to FntPrint. The first argument in A0 is the address 2149187584 + 8068, built on the
            // next lines.
            c.A1 = 2149253120U;
            c.A1 = scriptMemory.ReadU32((nuint)(c.A1 + 26688U));
            c.A0 = 2149187584U;
            c.A0 = c.A0 + 8068U;
            // RA and the other callee-saved registers are stored before any call, so L51 can
            // restore them whichever handler path runs.
            scriptMemory.WriteU32((nuint)(c.SP + 68U), c.RA);
            scriptMemory.WriteU32((nuint)(c.SP + 64U), c.S4);
            scriptMemory.WriteU32((nuint)(c.SP + 60U), c.S3);
            scriptMemory.WriteU32((nuint)(c.SP + 52U), c.S1);
            scriptMemory.WriteU32((nuint)(c.SP + 48U), c.S0);
            // Before each call, RA is loaded with the return address of that call site, so called
            // code that reads or saves RA sees that value.
            c.RA = 2149211648U;
            SoTN_main.FntPrint(c, m);
            // A nonzero state enables the skip check and the L0 call. State 0 goes straight to the
            // table dispatch at the u16 reread further down.
            c.V0 = scriptMemory.ReadU16((nuint)(c.S2 + 44U));
            if (c.V0 != 0U)
            {
                c.V0 = 2149253120U;
                // The skip check needs the word at +26864 to be nonzero and the word at +26684 to
                // be zero. If either fails, control drops to L0 without calling BO2_CutsceneSkip.
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26864U));
                if (c.V0 != 0U)
                {
                    c.V0 = 2149253120U;
                    c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26684U));
                    if (c.V0 == 0U)
                    {
                        c.V0 = 2147745792U;
                        // A nonzero word at 2147745792 - 16928 calls BO2_CutsceneSkip at once. A
                        // zero word makes the call depend on one bit of the word at 2147745792 -
                        // 13564.
                        c.V0 = scriptMemory.ReadU32((nuint)(c.V0 - 16928U));
                        if (c.V0 == 0U)
                        {
                            // S2+48 selects which bit is tested: 16384 when it is nonzero, 16 when
                            // it is zero. L46 and L49 later OR those same bits into that word for
                            // the matching mode.
                            c.V0 = scriptMemory.ReadU16((nuint)(c.S2 + 48U));
                            if (c.V0 != 0U)
                            {
                                c.V0 = 2147745792U;
                                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 - 13564U));
                                c.V0 = c.V0 & 16384U;
                            }

                            else
                            {
                                c.V0 = 2147745792U;
                                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 - 13564U));
                                c.V0 = c.V0 & 16U;
                            }

                            // A clear bit means no skip on this call, but L0 still runs.
                            if (c.V0 == 0U)
                            {
                                goto L0;
                            }
                        }

                        // BO2_CutsceneSkip receives the object pointer in A0.
                        c.A0 = c.S2;
                        c.RA = 2149211788U;
                        // The overlay routines called here hand over to this class's hooks while its scripts are enabled, as they are in this body, so the hooks are called directly.
                        BO2_CutsceneSkip(c, m);
                    }
                }

                // The state is read again after the possible skip call instead of reusing the
                // earlier value. L0 calls 2149210428 only while the state and the u16 at +26748
                // are both nonzero. Script opcode L25 clears that u16, which stops these calls.
                L0:
                c.V0 = scriptMemory.ReadU16((nuint)(c.S2 + 44U));
                if (c.V0 != 0U)
                {
                    c.V0 = 2149253120U;
                    c.V0 = scriptMemory.ReadU16((nuint)(c.V0 + 26748U));
                    if (c.V0 != 0U)
                    {
                        c.RA = 2149211832U;
                        Dispatcher.Call(c, m, 2149210428U);
                    }
                }
            }

            // States 0 to 7 index the table of target addresses. States 8 and above only compute
            // V0 and fall through to the L51 epilogue, with nothing else done on that call.
            c.V1 = scriptMemory.ReadU16((nuint)(c.S2 + 44U));
            c.V0 = c.V1 < 8U ? 1U : 0U;
            if (c.V0 == 0U)
            {
                c.V0 = c.V1 << 2;
            }

            else
            {
                // Each table entry is a 4-byte address, so the state is multiplied by 4. State 3,
                // for example, reads the word at 2149187584 + 8084 + 12.
                c.V0 = c.V1 << 2;
                c.At = 2149187584U;
                uint tableBase = c.At;
                uint tableOffset = c.V0;
                c.At = (uint)(tableBase + tableOffset);
                c.V0 = scriptMemory.ReadU32((nuint)(c.At + 8084U));
                uint switchValue1 = c.V0;
                // The nested comparisons are a binary search over the known target addresses, and
                // each leaf jumps to the label holding that code. The leaves test exact equality,
                // so an address that falls inside a range but matches no leaf drops out to
                // Dispatcher.Call below.
                if (switchValue1 <= 2149214088U)
                {
                    if (switchValue1 <= 2149213196U)
                    {
                        if (switchValue1 <= 2149212460U)
                        {
                            if (switchValue1 <= 2149212176U)
                            {
                                if (switchValue1 == 2149211876U)
                                {
                                    goto L1;
                                }

                                if (switchValue1 == 2149212156U)
                                {
                                    goto L2;
                                }

                                if (switchValue1 == 2149212176U)
                                {
                                    goto L3;
                                }
                            }

                            else
                            {
                                if (switchValue1 == 2149212276U)
                                {
                                    goto L4;
                                }

                                if (switchValue1 == 2149212288U)
                                {
                                    goto L5;
                                }

                                if (switchValue1 == 2149212460U)
                                {
                                    goto L6;
                                }
                            }
                        }

                        else if (switchValue1 <= 2149212616U)
                        {
                            if (switchValue1 == 2149212504U)
                            {
                                goto L7;
                            }

                            if (switchValue1 == 2149212552U)
                            {
                                goto L8;
                            }

                            if (switchValue1 == 2149212616U)
                            {
                                goto L9;
                            }
                        }

                        else
                        {
                            if (switchValue1 == 2149212928U)
                            {
                                goto L11;
                            }

                            if (switchValue1 == 2149213048U)
                            {
                                goto L12;
                            }

                            if (switchValue1 == 2149213196U)
                            {
                                goto L13;
                            }
                        }
                    }

                    else if (switchValue1 <= 2149213596U)
                    {
                        if (switchValue1 <= 2149213332U)
                        {
                            if (switchValue1 == 2149213236U)
                            {
                                goto L14;
                            }

                            if (switchValue1 == 2149213276U)
                            {
                                goto L16;
                            }

                            if (switchValue1 == 2149213332U)
                            {
                                goto L17;
                            }
                        }

                        else
                        {
                            if (switchValue1 == 2149213404U)
                            {
                                goto L19;
                            }

                            if (switchValue1 == 2149213496U)
                            {
                                goto L20;
                            }

                            if (switchValue1 == 2149213596U)
                            {
                                goto L21;
                            }
                        }
                    }

                    else if (switchValue1 <= 2149213820U)
                    {
                        if (switchValue1 == 2149213692U)
                        {
                            goto L23;
                        }

                        if (switchValue1 == 2149213768U)
                        {
                            goto L24;
                        }

                        if (switchValue1 == 2149213820U)
                        {
                            goto L25;
                        }
                    }

                    else
                    {
                        if (switchValue1 == 2149213836U)
                        {
                            goto L26;
                        }

                        if (switchValue1 == 2149214028U)
                        {
                            goto L27;
                        }

                        if (switchValue1 == 2149214088U)
                        {
                            goto L28;
                        }
                    }
                }

                else if (switchValue1 <= 2149216376U)
                {
                    if (switchValue1 <= 2149214840U)
                    {
                        if (switchValue1 <= 2149214440U)
                        {
                            if (switchValue1 == 2149214120U)
                            {
                                goto L29;
                            }

                            if (switchValue1 == 2149214180U)
                            {
                                goto L30;
                            }

                            if (switchValue1 == 2149214440U)
                            {
                                goto L32;
                            }
                        }

                        else
                        {
                            if (switchValue1 == 2149214492U)
                            {
                                goto L33;
                            }

                            if (switchValue1 == 2149214688U)
                            {
                                goto L34;
                            }

                            if (switchValue1 == 2149214840U)
                            {
                                goto L35;
                            }
                        }
                    }

                    else if (switchValue1 <= 2149215956U)
                    {
                        if (switchValue1 == 2149215592U)
                        {
                            goto L44;
                        }

                        if (switchValue1 == 2149215760U)
                        {
                            goto L46;
                        }

                        if (switchValue1 == 2149215956U)
                        {
                            goto L51;
                        }
                    }

                    else
                    {
                        if (switchValue1 == 2149216092U)
                        {
                            goto L52;
                        }

                        if (switchValue1 == 2149216116U)
                        {
                            goto L53;
                        }

                        if (switchValue1 == 2149216376U)
                        {
                            goto L55;
                        }
                    }
                }

                else if (switchValue1 <= 2149217192U)
                {
                    if (switchValue1 <= 2149216716U)
                    {
                        if (switchValue1 == 2149216488U)
                        {
                            goto L57;
                        }

                        if (switchValue1 == 2149216612U)
                        {
                            goto L58;
                        }

                        if (switchValue1 == 2149216716U)
                        {
                            goto L59;
                        }
                    }

                    else
                    {
                        if (switchValue1 == 2149216816U)
                        {
                            goto L60;
                        }

                        if (switchValue1 == 2149216932U)
                        {
                            goto L61;
                        }

                        if (switchValue1 == 2149217192U)
                        {
                            goto L66;
                        }
                    }
                }

                else if (switchValue1 <= 2149217392U)
                {
                    if (switchValue1 == 2149217256U)
                    {
                        goto L67;
                    }

                    if (switchValue1 == 2149217296U)
                    {
                        goto L68;
                    }

                    if (switchValue1 == 2149217392U)
                    {
                        goto L69;
                    }
                }

                else if (switchValue1 <= 2149217488U)
                {
                    if (switchValue1 == 2149217432U)
                    {
                        goto L70;
                    }

                    if (switchValue1 == 2149217488U)
                    {
                        goto L71;
                    }
                }

                else
                {
                    if (switchValue1 == 2149217548U)
                    {
                        goto L72;
                    }

                    if (switchValue1 == 2149217636U)
                    {
                        goto L73;
                    }
                }

                // A target with no label here is run through Dispatcher.Call, and this body
                // returns straight after it.
                Dispatcher.Call(c, m, c.V0);
                return;
                // L1 starts a script. It goes to L37 instead if any of these is nonzero: the byte
                // at 2147745792 - 16736, the word at 2147745792 - 13920, the word at 2148073472 +
                // 30996, and, when S2+48 is zero, the word at 2149056512 + 2936. L46 sets that
                // byte and L49 sets that word, so a run that finished through them blocks a new
                // start in the same mode while the value stays set.
                L1:
                c.V0 = scriptMemory.ReadU16((nuint)(c.S2 + 48U));
                if (c.V0 != 0U)
                {
                    c.V0 = 2147745792U;
                    c.V0 = scriptMemory.ReadU8((nuint)(c.V0 - 16736U));
                    if (c.V0 != 0U)
                    {
                        goto L37;
                    }

                    c.V0 = 2147745792U;
                    c.V0 = scriptMemory.ReadU32((nuint)(c.V0 - 13920U));
                    if (c.V0 != 0U)
                    {
                        goto L37;
                    }

                    c.V0 = 2148073472U;
                    c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 30996U));
                    if (c.V0 != 0U)
                    {
                        goto L37;
                    }

                    // The two branches give A0 different start addresses: 2149056512 + 7621 when
                    // S2+48 is nonzero, and 2149056512 + 7372 when it is zero.
                    c.A0 = 2149056512U;
                    c.A0 = c.A0 + 7621U;
                }

                else
                {
                    c.V0 = 2147745792U;
                    c.V0 = scriptMemory.ReadU8((nuint)(c.V0 - 16736U));
                    if (c.V0 != 0U)
                    {
                        goto L37;
                    }

                    c.V0 = 2149056512U;
                    c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 2936U));
                    if (c.V0 != 0U)
                    {
                        goto L37;
                    }

                    c.V0 = 2147745792U;
                    c.V0 = scriptMemory.ReadU32((nuint)(c.V0 - 13920U));
                    if (c.V0 != 0U)
                    {
                        goto L37;
                    }

                    c.V0 = 2148073472U;
                    c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 30996U));
                    if (c.V0 != 0U)
                    {
                        goto L37;
                    }

                    c.A0 = 2149056512U;
                    c.A0 = c.A0 + 7372U;
                }

                c.RA = 2149212064U;
                // BO2_SetCutsceneScript takes that address in A0, and only the low byte of its V0
                // result is tested. A zero byte ends the call with the state unchanged, so the
                // next call dispatches L1 again and retries.
                SoTN_bo2.BO2_SetCutsceneScript(c, m);
                c.S0 = c.V0 & 255U;
                if (c.S0 == 0U)
                {
                    c.A0 = 8388608U;
                    goto L51;
                }

                // 8388608 | 8192 is 8396800. Both of these bits are ORed into the object's word at
                // S2+52 below.
                c.A0 = 8388608U;
                c.A0 = c.A0 | 8192U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.S2 + 52U));
                c.V1 = 1U;
                // Starting a script clears the flag word at +26860 and the words at +26864 and
                // +26684, so no bits or mode carry over from an earlier run. It also stores 1 at
                // 2147745792 - 14588, which L50 clears when the run is finished.
                c.At = 2149253120U;
                scriptMemory.WriteU32((nuint)(c.At + 26860U), (uint)0U);
                c.At = 2149253120U;
                scriptMemory.WriteU32((nuint)(c.At + 26864U), (uint)0U);
                c.At = 2149253120U;
                scriptMemory.WriteU32((nuint)(c.At + 26684U), (uint)0U);
                c.At = 2147745792U;
                scriptMemory.WriteU32((nuint)(c.At - 14588U), c.V1);
                uint flagsValue = c.V0;
                uint flagsMask = c.A0;
                c.V0 = (uint)(flagsValue | flagsMask);
                scriptMemory.WriteU32((nuint)(c.S2 + 52U), c.V0);
                // The state advances by one, so the next call dispatches the next table entry.
                // S2+100 receives the word at +26744.
                c.V0 = scriptMemory.ReadU16((nuint)(c.S2 + 44U));
                c.V1 = 2149253120U;
                c.V1 = scriptMemory.ReadU32((nuint)(c.V1 + 26744U));
                c.V0 = (uint)(c.V0 + 1U);
                scriptMemory.WriteU16((nuint)(c.S2 + 44U), (ushort)c.V0);
                scriptMemory.WriteU32((nuint)(c.S2 + 100U), c.V1);
                goto L51;
                // L2 derives the interpreter registers from one base, S4 = +26710, which addresses
                // the byte delay counter. From it: S1 = S4 - 22 = +26688 (the script pointer), S0
                // = S4 - 12 = +26698 and S3 = S4 - 18 = +26692. Opcodes that return to L3 leave
                // these registers alone. Opcodes that reuse S0 or S1 end through L51 afterwards,
                // which restores them.
                L2:
                c.S4 = 2149253120U;
                c.S4 = c.S4 + 26710U;
                c.S1 = (uint)(c.S4 - 22U);
                c.S0 = (uint)(c.S4 - 12U);
                c.S3 = (uint)(c.S4 - 18U);
                // L3 runs once per opcode. While the delay byte at S4 is nonzero and the word at
                // +26684 is zero, no opcode runs: L47 decrements the counter and the call ends. A
                // count of 3 therefore holds the script for three calls, and the opcode runs on
                // the fourth.
                L3:
                Interrupts.Poll(c, m);
                c.V0 = scriptMemory.ReadU8((nuint)c.S4);
                if (c.V0 != 0U)
                {
                    c.V0 = 2149253120U;
                    c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26684U));
                    if (c.V0 == 0U)
                    {
                        goto L47;
                    }
                }

                // The pointer is advanced and written back before the opcode byte is read.
                // Handlers therefore find their operands at the stored pointer, and L18 and L48
                // can step back onto the opcode by subtracting one.
                c.V0 = scriptMemory.ReadU32((nuint)c.S1);
                c.V1 = c.V0 + 1U;
                scriptMemory.WriteU32((nuint)c.S1, c.V1);
                c.A2 = scriptMemory.ReadU8((nuint)c.V0);
                c.V1 = c.A2 & 65535U;
                // Bytes below 25 are opcodes dispatched through the table at 2149187584 + 8116;
                // opcode 5, for example, reads the word at 2149187584 + 8136. Bytes of 25 and
                // above are characters handled at L31, which still finds the byte in A2 and V1.
                c.V0 = c.V1 < 25U ? 1U : 0U;
                if (c.V0 == 0U)
                {
                    c.V0 = c.V1 << 2;
                    goto L31;
                }

                c.V0 = c.V1 << 2;
                c.At = 2149187584U;
                uint opTableBase = c.At;
                uint opTableOffset = c.V0;
                c.At = (uint)(opTableBase + opTableOffset);
                c.V0 = scriptMemory.ReadU32((nuint)(c.At + 8116U));
                switchValue1 = c.V0;
                // This is the same binary search as the state dispatch, over the opcode handlers'
                // addresses. Some targets are shared: an opcode whose entry points at L3 just
                // fetches the next opcode.
                if (switchValue1 <= 2149213836U)
                {
                    if (switchValue1 <= 2149213196U)
                    {
                        if (switchValue1 <= 2149212504U)
                        {
                            if (switchValue1 <= 2149212276U)
                            {
                                if (switchValue1 == 2149212176U)
                                {
                                    goto L3;
                                }

                                if (switchValue1 == 2149212276U)
                                {
                                    goto L4;
                                }
                            }

                            else
                            {
                                if (switchValue1 == 2149212288U)
                                {
                                    goto L5;
                                }

                                if (switchValue1 == 2149212460U)
                                {
                                    goto L6;
                                }

                                if (switchValue1 == 2149212504U)
                                {
                                    goto L7;
                                }
                            }
                        }

                        else if (switchValue1 <= 2149212616U)
                        {
                            if (switchValue1 == 2149212552U)
                            {
                                goto L8;
                            }

                            if (switchValue1 == 2149212616U)
                            {
                                goto L9;
                            }
                        }

                        else
                        {
                            if (switchValue1 == 2149212928U)
                            {
                                goto L11;
                            }

                            if (switchValue1 == 2149213048U)
                            {
                                goto L12;
                            }

                            if (switchValue1 == 2149213196U)
                            {
                                goto L13;
                            }
                        }
                    }

                    else if (switchValue1 <= 2149213496U)
                    {
                        if (switchValue1 <= 2149213276U)
                        {
                            if (switchValue1 == 2149213236U)
                            {
                                goto L14;
                            }

                            if (switchValue1 == 2149213276U)
                            {
                                goto L16;
                            }
                        }

                        else
                        {
                            if (switchValue1 == 2149213332U)
                            {
                                goto L17;
                            }

                            if (switchValue1 == 2149213404U)
                            {
                                goto L19;
                            }

                            if (switchValue1 == 2149213496U)
                            {
                                goto L20;
                            }
                        }
                    }

                    else if (switchValue1 <= 2149213692U)
                    {
                        if (switchValue1 == 2149213596U)
                        {
                            goto L21;
                        }

                        if (switchValue1 == 2149213692U)
                        {
                            goto L23;
                        }
                    }

                    else
                    {
                        if (switchValue1 == 2149213768U)
                        {
                            goto L24;
                        }

                        if (switchValue1 == 2149213820U)
                        {
                            goto L25;
                        }

                        if (switchValue1 == 2149213836U)
                        {
                            goto L26;
                        }
                    }
                }

                else if (switchValue1 <= 2149216612U)
                {
                    if (switchValue1 <= 2149215956U)
                    {
                        if (switchValue1 <= 2149214088U)
                        {
                            if (switchValue1 == 2149214028U)
                            {
                                goto L27;
                            }

                            if (switchValue1 == 2149214088U)
                            {
                                goto L28;
                            }
                        }

                        else
                        {
                            if (switchValue1 == 2149214120U)
                            {
                                goto L29;
                            }

                            if (switchValue1 == 2149214180U)
                            {
                                goto L30;
                            }

                            if (switchValue1 == 2149215956U)
                            {
                                goto L51;
                            }
                        }
                    }

                    else if (switchValue1 <= 2149216116U)
                    {
                        if (switchValue1 == 2149216092U)
                        {
                            goto L52;
                        }

                        if (switchValue1 == 2149216116U)
                        {
                            goto L53;
                        }
                    }

                    else
                    {
                        if (switchValue1 == 2149216376U)
                        {
                            goto L55;
                        }

                        if (switchValue1 == 2149216488U)
                        {
                            goto L57;
                        }

                        if (switchValue1 == 2149216612U)
                        {
                            goto L58;
                        }
                    }
                }

                else if (switchValue1 <= 2149217256U)
                {
                    if (switchValue1 <= 2149216816U)
                    {
                        if (switchValue1 == 2149216716U)
                        {
                            goto L59;
                        }

                        if (switchValue1 == 2149216816U)
                        {
                            goto L60;
                        }
                    }

                    else
                    {
                        if (switchValue1 == 2149216932U)
                        {
                            goto L61;
                        }

                        if (switchValue1 == 2149217192U)
                        {
                            goto L66;
                        }

                        if (switchValue1 == 2149217256U)
                        {
                            goto L67;
                        }
                    }
                }

                else if (switchValue1 <= 2149217432U)
                {
                    if (switchValue1 == 2149217296U)
                    {
                        goto L68;
                    }

                    if (switchValue1 == 2149217392U)
                    {
                        goto L69;
                    }

                    if (switchValue1 == 2149217432U)
                    {
                        goto L70;
                    }
                }

                else
                {
                    if (switchValue1 == 2149217488U)
                    {
                        goto L71;
                    }

                    if (switchValue1 == 2149217548U)
                    {
                        goto L72;
                    }

                    if (switchValue1 == 2149217636U)
                    {
                        goto L73;
                    }
                }

                // An opcode whose handler has no label here is run through Dispatcher.Call, and
                // this body returns straight after it.
                Dispatcher.Call(c, m, c.V0);
                return;
                // Sets the state to 7 and ends the call, so the next call dispatches table entry
                // 7.
                L4:
                c.V0 = 7U;
                scriptMemory.WriteU16((nuint)(c.S2 + 44U), (ushort)c.V0);
                goto L51;
                // L5 ends a text line. When +26684 is nonzero it does nothing and interpretation
                // continues. Otherwise the x position at +26698 (S0) is reset from +26700 (S0 +
                // 2). When bit 0 of +26706 (S0 + 8) is clear, the u16 at +26694 (S0 - 4) also
                // grows by 12.
                L5:
                c.V0 = 2149253120U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26684U));
                if (c.V0 != 0U)
                {
                    goto L3;
                }

                c.V0 = scriptMemory.ReadU16((nuint)(c.S0 + 8U));
                c.V1 = scriptMemory.ReadU16((nuint)(c.S0 + 2U));
                c.V0 = c.V0 & 1U;
                if (c.V0 != 0U)
                {
                    scriptMemory.WriteU16((nuint)c.S0, (ushort)c.V1);
                }

                else
                {
                    scriptMemory.WriteU16((nuint)c.S0, (ushort)c.V1);
                    c.V0 = scriptMemory.ReadU16((nuint)(c.S0 - 4U));
                    c.V0 = (uint)(c.V0 + 12U);
                    scriptMemory.WriteU16((nuint)(c.S0 - 4U), (ushort)c.V0);
                }

                // The line counter at +26702 is incremented and reset to 0 once it reaches 5, so 4
                // becomes 5 and is stored as 0. The value is sign-extended from 16 bits before the
                // compare.
                c.V0 = scriptMemory.ReadU16((nuint)(c.S0 + 4U));
                c.V0 = (uint)(c.V0 + 1U);
                scriptMemory.WriteU16((nuint)(c.S0 + 4U), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 5 ? 1U : 0U;
                if (c.V0 == 0U)
                {
                    scriptMemory.WriteU16((nuint)(c.S0 + 4U), 0);
                }

                c.RA = 2149212392U;
                SoTN_bo2.BO2_CutsceneUnk4(c, m);
                // While bit 0 of +26706 is clear, a counter below 4 returns to L3 and keeps
                // interpreting in this call. When the counter reaches 4, the bit is set and the
                // handler falls through. Once the bit is set, every line break falls through.
                c.V1 = scriptMemory.ReadU16((nuint)(c.S0 + 8U));
                c.V0 = c.V1 & 1U;
                if (c.V0 == 0U)
                {
                    c.V0 = (uint)(short)scriptMemory.ReadU16((nuint)(c.S0 + 4U));
                    c.V0 = (int)c.V0 < 4 ? 1U : 0U;
                    if (c.V0 != 0U)
                    {
                        c.V0 = c.V1 | 1U;
                        goto L3;
                    }

                    c.V0 = c.V1 | 1U;
                    scriptMemory.WriteU16((nuint)(c.S0 + 8U), (ushort)c.V0);
                }

                // Falling through zeroes +26704 and S2+46, advances the state by one and ends the
                // call.
                scriptMemory.WriteU16((nuint)(c.S0 + 6U), 0);
                c.V0 = scriptMemory.ReadU16((nuint)(c.S2 + 44U));
                scriptMemory.WriteU16((nuint)(c.S2 + 46U), 0);
                c.V0 = (uint)(c.V0 + 1U);
                scriptMemory.WriteU16((nuint)(c.S2 + 44U), (ushort)c.V0);
                goto L51;
                // Reads one operand byte into +26711. L31 copies that byte into the delay counter
                // at +26710 after each character, so an operand of 2 holds the script for two
                // calls after every character.
                L6:
                c.V0 = 2149253120U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26688U));
                c.V1 = (uint)(c.V0 + 1U);
                c.At = 2149253120U;
                scriptMemory.WriteU32((nuint)(c.At + 26688U), c.V1);
                c.V0 = scriptMemory.ReadU8((nuint)c.V0);
                c.At = 2149253120U;
                scriptMemory.WriteU8((nuint)(c.At + 26711U), (byte)c.V0);
                goto L3;
                // Reads one operand byte straight into the delay counter at S4. With +26684
                // nonzero, interpretation continues, and L3 ignores the counter in that mode.
                // Otherwise the call ends, and L3 holds the next opcode for that many calls.
                L7:
                c.V1 = scriptMemory.ReadU32((nuint)(c.S4 - 22U));
                c.V0 = (uint)(c.V1 + 1U);
                scriptMemory.WriteU32((nuint)(c.S4 - 22U), c.V0);
                c.V0 = scriptMemory.ReadU8((nuint)c.V1);
                c.V1 = 2149253120U;
                c.V1 = scriptMemory.ReadU32((nuint)(c.V1 + 26684U));
                if (c.V1 != 0U)
                {
                    scriptMemory.WriteU8((nuint)c.S4, (byte)c.V0);
                    goto L3;
                }

                scriptMemory.WriteU8((nuint)c.S4, (byte)c.V0);
                goto L51;
                // When +26684 is nonzero this only continues. Otherwise it walks the list whose
                // head is the word at +26712, storing 8 at each node's u16 +50 and following the
                // next pointer at offset 0, then ends the call.
                L8:
                c.V0 = 2149253120U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26684U));
                if (c.V0 != 0U)
                {
                    c.V1 = 8U;
                    goto L3;
                }

                c.V1 = 8U;
                c.S1 = 2149253120U;
                c.S1 = scriptMemory.ReadU32((nuint)(c.S1 + 26712U));
                c.S0 = 0U;
                c.S0 = (uint)(c.S0 + 1U);
                // S0 runs from 1 to 5, and the count is checked after each write and pointer step.
                // Exactly five nodes are written: 1, 2, 3 and 4 loop back, and 5 breaks.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (int)c.S0 < 5 ? 1U : 0U;
                    scriptMemory.WriteU16((nuint)(c.S1 + 50U), (ushort)c.V1);
                    c.S1 = scriptMemory.ReadU32((nuint)c.S1);
                    if (c.V0 == 0U)
                    {
                        break;
                    }

                    c.S0 = (uint)(c.S0 + 1U);
                }

                c.S0 = (uint)(c.S0 + 1U);
                goto L51;
                // L9 sets up the node at +26732 for the actor whose index is the first operand
                // byte (S0). The second operand byte (T2) is a flag byte: bit 0 selects entries of
                // the byte tables at 2149056512 + 2940 and + 2944, and bit 7 swaps the paired
                // values below. With +26684 nonzero, the two bytes are skipped at L15.
                L9:
                c.V0 = 2149253120U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26684U));
                if (c.V0 != 0U)
                {
                    goto L15;
                }

                c.V1 = scriptMemory.ReadU32((nuint)c.S1);
                c.V0 = (uint)(c.V1 + 1U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                c.S0 = scriptMemory.ReadU8((nuint)c.V1);
                c.V0 = (uint)(c.V1 + 2U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                c.T2 = scriptMemory.ReadU8((nuint)(c.V1 + 1U));
                // The pointer was written after each operand byte, so +26688 already sits past
                // both bytes. S1 then switches from the script pointer to the node at +26732. That
                // works because L9 ends through L51 and never returns to L3.
                c.S1 = scriptMemory.ReadU32((nuint)(c.S1 + 44U));
                c.V0 = c.T2 & 1U;
                c.V1 = c.S0 << 1;
                // A0 and A1 are bytes read at 2149056512 + 2940 and + 2944, indexed by T2 & 1. V1
                // is a u16 at 2149056512 + 2948, indexed by S0 * 2, so S0 = 3 reads + 2954. The
                // node's u16 +26 gets 144, and +14 gets V1 on both branches.
                c.At = 2149056512U;
                uint uTableBase = c.At;
                uint uTableIndex = c.V0;
                c.At = (uint)(uTableBase + uTableIndex);
                c.A0 = scriptMemory.ReadU8((nuint)(c.At + 2940U));
                c.At = 2149056512U;
                uint vTableBase = c.At;
                uint vTableIndex = c.V0;
                c.At = (uint)(vTableBase + vTableIndex);
                c.A1 = scriptMemory.ReadU8((nuint)(c.At + 2944U));
                c.At = 2149056512U;
                uint clutTableBase = c.At;
                uint clutTableIndex = c.V1;
                c.At = (uint)(clutTableBase + clutTableIndex);
                c.V1 = scriptMemory.ReadU16((nuint)(c.At + 2948U));
                c.V0 = 144U;
                scriptMemory.WriteU16((nuint)(c.S1 + 26U), (ushort)c.V0);
                // Bit 7 of T2 decides which pair of bytes gets A0 and which gets A0 + 47. When the
                // bit is clear, +12/+36 get A0 and +24/+48 get A0 + 47; when it is set, the pairs
                // are reversed. With A0 = 10 and bit 7 set, +12/+36 hold 57 and +24/+48 hold 10.
                c.V0 = c.T2 & 128U;
                if (c.V0 == 0U)
                {
                    scriptMemory.WriteU16((nuint)(c.S1 + 14U), (ushort)c.V1);
                }

                else
                {
                    scriptMemory.WriteU16((nuint)(c.S1 + 14U), (ushort)c.V1);
                    c.V1 = c.A0;
                    c.V0 = (uint)(c.V1 + 47U);
                    goto L10;
                }

                c.V0 = c.A0;
                c.V1 = (uint)(c.V0 + 47U);
                L10:
                scriptMemory.WriteU8((nuint)(c.S1 + 36U), (byte)c.V0);
                scriptMemory.WriteU8((nuint)(c.S1 + 12U), (byte)c.V0);
                scriptMemory.WriteU8((nuint)(c.S1 + 48U), (byte)c.V1);
                scriptMemory.WriteU8((nuint)(c.S1 + 24U), (byte)c.V1);
                // A1 goes to +13/+25 and A1 + 72 to +37/+49, with no swap for these pairs.
                c.V0 = c.A1;
                c.V1 = (uint)(c.V0 + 72U);
                scriptMemory.WriteU8((nuint)(c.S1 + 25U), (byte)c.V0);
                scriptMemory.WriteU8((nuint)(c.S1 + 13U), (byte)c.V0);
                scriptMemory.WriteU8((nuint)(c.S1 + 49U), (byte)c.V1);
                scriptMemory.WriteU8((nuint)(c.S1 + 37U), (byte)c.V1);
                // The u16s +8/+20/+32/+44 get the u16 at +26692 minus 30, and +10/+22/+34/+46 get
                // the u16 at +26696 plus 36. With +26692 = 100, all four of the first group hold
                // 70.
                c.V0 = scriptMemory.ReadU16((nuint)c.S3);
                c.V0 = (uint)(c.V0 - 30U);
                scriptMemory.WriteU16((nuint)(c.S1 + 44U), (ushort)c.V0);
                scriptMemory.WriteU16((nuint)(c.S1 + 32U), (ushort)c.V0);
                scriptMemory.WriteU16((nuint)(c.S1 + 20U), (ushort)c.V0);
                scriptMemory.WriteU16((nuint)(c.S1 + 8U), (ushort)c.V0);
                c.V0 = scriptMemory.ReadU16((nuint)(c.S3 + 4U));
                c.V0 = (uint)(c.V0 + 36U);
                scriptMemory.WriteU16((nuint)(c.S1 + 46U), (ushort)c.V0);
                scriptMemory.WriteU16((nuint)(c.S1 + 34U), (ushort)c.V0);
                scriptMemory.WriteU16((nuint)(c.S1 + 22U), (ushort)c.V0);
                scriptMemory.WriteU16((nuint)(c.S1 + 10U), (ushort)c.V0);
                // The u16 at 2149056512 + 2956, indexed by S0 * 2, is stored at +26708 (S3 + 16)
                // before BO2_CutsceneUnk1 and BO2_CutsceneUnk4 are called.
                c.V0 = c.S0 << 1;
                c.At = 2149056512U;
                uint nameTableBase = c.At;
                uint nameTableIndex = c.V0;
                c.At = (uint)(nameTableBase + nameTableIndex);
                c.V0 = scriptMemory.ReadU16((nuint)(c.At + 2956U));
                scriptMemory.WriteU16((nuint)(c.S3 + 16U), (ushort)c.V0);
                c.RA = 2149212876U;
                SoTN_bo2.BO2_CutsceneUnk1(c, m);
                c.RA = 2149212884U;
                SoTN_bo2.BO2_CutsceneUnk4(c, m);
                // The node's +38 is set to 510 and +50 to 0. BO2_DrawCutsceneActorName then gets
                // the index (low 16 bits of S0) in A0 and the object pointer in A1.
                c.A0 = c.S0 & 65535U;
                c.A1 = c.S2;
                c.V0 = 510U;
                scriptMemory.WriteU16((nuint)(c.S1 + 38U), (ushort)c.V0);
                scriptMemory.WriteU16((nuint)(c.S1 + 50U), 0);
                c.RA = 2149212908U;
                BO2_DrawCutsceneActorName(c, m);
                // +26704 (S3 + 12) gets 6, a counter that L33, L34 and L44 decrement. The state
                // becomes 3.
                c.V0 = 6U;
                scriptMemory.WriteU16((nuint)(c.S3 + 12U), (ushort)c.V0);
                c.V0 = 3U;
                scriptMemory.WriteU16((nuint)(c.S2 + 44U), (ushort)c.V0);
                goto L51;
                // L11 starts with the same five-node walk as L8. It then passes the index held in
                // the word at +26740 to the routine whose address is in the word at 2147745792 -
                // 14412, and stores 4294967295 (-1 as a signed int) there. Finally +26704 is set
                // to 6 and the state to 4.
                L11:
                c.V0 = 2149253120U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26684U));
                if (c.V0 != 0U)
                {
                    c.V1 = 8U;
                    goto L3;
                }

                c.V1 = 8U;
                c.S1 = 2149253120U;
                c.S1 = scriptMemory.ReadU32((nuint)(c.S1 + 26712U));
                c.S0 = 0U;
                c.S0 = (uint)(c.S0 + 1U);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (int)c.S0 < 5 ? 1U : 0U;
                    scriptMemory.WriteU16((nuint)(c.S1 + 50U), (ushort)c.V1);
                    c.S1 = scriptMemory.ReadU32((nuint)c.S1);
                    if (c.V0 == 0U)
                    {
                        break;
                    }

                    c.S0 = (uint)(c.S0 + 1U);
                }

                c.S0 = (uint)(c.S0 + 1U);
                // S0 now holds the address +26740, so the same register serves the read before the
                // call and the write after it.
                c.S0 = 2149253120U;
                c.S0 = (uint)(c.S0 + 26740U);
                c.A0 = scriptMemory.ReadU32((nuint)c.S0);
                c.V0 = 2147745792U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 - 14412U));
                c.RA = 2149213016U;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 4294967295U;
                scriptMemory.WriteU32((nuint)c.S0, (uint)4294967295U);
                c.V0 = 6U;
                c.At = 2149253120U;
                scriptMemory.WriteU16((nuint)(c.At + 26704U), (ushort)c.V0);
                c.V0 = 4U;
                scriptMemory.WriteU16((nuint)(c.S2 + 44U), (ushort)c.V0);
                goto L51;
                // L12 reads two operand bytes through the script pointer (S3 - 4 = +26688) into
                // the u16s at +26692 and +26696, the values L9 offsets by -30 and +36. The second
                // byte is also written into the list that starts at the word at +26732 (S3 + 40).
                // The next node's +10/+22 get it and +34/+46 get it plus 72. The node after that
                // gets it minus 1 at +10 and 246 in byte +12.
                L12:
                c.V0 = 2149253120U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26684U));
                if (c.V0 != 0U)
                {
                    goto L15;
                }

                c.V1 = scriptMemory.ReadU32((nuint)(c.S3 - 4U));
                c.S1 = scriptMemory.ReadU32((nuint)(c.S3 + 40U));
                c.V0 = (uint)(c.V1 + 1U);
                scriptMemory.WriteU32((nuint)(c.S3 - 4U), c.V0);
                c.A0 = scriptMemory.ReadU8((nuint)c.V1);
                c.V0 = (uint)(c.V1 + 2U);
                scriptMemory.WriteU32((nuint)(c.S3 - 4U), c.V0);
                scriptMemory.WriteU16((nuint)c.S3, (ushort)c.A0);
                c.V0 = scriptMemory.ReadU8((nuint)(c.V1 + 1U));
                scriptMemory.WriteU16((nuint)(c.S3 + 4U), (ushort)c.V0);
                c.S1 = scriptMemory.ReadU32((nuint)c.S1);
                scriptMemory.WriteU16((nuint)(c.S1 + 22U), (ushort)c.V0);
                scriptMemory.WriteU16((nuint)(c.S1 + 10U), (ushort)c.V0);
                c.V0 = scriptMemory.ReadU16((nuint)(c.S3 + 4U));
                c.V0 = (uint)(c.V0 + 72U);
                scriptMemory.WriteU16((nuint)(c.S1 + 46U), (ushort)c.V0);
                scriptMemory.WriteU16((nuint)(c.S1 + 34U), (ushort)c.V0);
                c.V0 = scriptMemory.ReadU16((nuint)(c.S3 + 4U));
                c.S1 = scriptMemory.ReadU32((nuint)c.S1);
                c.V0 = (uint)(c.V0 - 1U);
                scriptMemory.WriteU16((nuint)(c.S1 + 10U), (ushort)c.V0);
                c.V0 = 246U;
                scriptMemory.WriteU8((nuint)(c.S1 + 12U), (byte)c.V0);
                // +26704 becomes 24, the state becomes 5, and the sub-counter at S2+46 is reset to
                // 0.
                c.V0 = 24U;
                scriptMemory.WriteU16((nuint)(c.S3 + 12U), (ushort)c.V0);
                c.V0 = 5U;
                scriptMemory.WriteU16((nuint)(c.S2 + 44U), (ushort)c.V0);
                scriptMemory.WriteU16((nuint)(c.S2 + 46U), 0);
                goto L51;
                // With +26684 nonzero, interpretation continues. Otherwise +26704 is set to 24 and
                // the state to 6, and the call ends.
                L13:
                c.V0 = 2149253120U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26684U));
                if (c.V0 != 0U)
                {
                    c.V0 = 24U;
                    goto L3;
                }

                c.V0 = 24U;
                c.At = 2149253120U;
                scriptMemory.WriteU16((nuint)(c.At + 26704U), (ushort)c.V0);
                c.V0 = 6U;
                scriptMemory.WriteU16((nuint)(c.S2 + 44U), (ushort)c.V0);
                goto L51;
                // With +26684 zero, this opcode runs L27's two-byte operand. With it nonzero, L15
                // skips the same two bytes, so the pointer stays aligned with the script either
                // way.
                L14:
                c.V0 = 2149253120U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26684U));
                if (c.V0 == 0U)
                {
                    goto L27;
                }

                // Shared skip for two-byte operands: the script pointer moves past them and
                // interpretation continues.
                L15:
                c.V0 = scriptMemory.ReadU32((nuint)c.S1);
                c.V0 = (uint)(c.V0 + 2U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                goto L3;
                // L16 waits on the routine whose address is in the word at 2147745792 - 14344. A
                // nonzero result continues the script; a zero result goes to L18.
                L16:
                c.V0 = 2149253120U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26684U));
                if (c.V0 != 0U)
                {
                    goto L3;
                }

                c.V0 = 2147745792U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 - 14344U));
                c.RA = 2149213316U;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0U)
                {
                    goto L3;
                }

                goto L18;
                // Like L16, except only a result of exactly 1 continues; 0, 2 or any other value
                // waits.
                L17:
                c.V0 = 2149253120U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26684U));
                if (c.V0 != 0U)
                {
                    goto L3;
                }

                c.V0 = 2147745792U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 - 14344U));
                c.RA = 2149213372U;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 1U;
                if (c.V0 != c.V1)
                {
                    goto L3;
                }

                // Moves the script pointer back one byte onto the opcode just read and ends the
                // call, so the next call runs the same waiting opcode again.
                L18:
                c.V0 = scriptMemory.ReadU32((nuint)c.S1);
                c.V0 = (uint)(c.V0 - 1U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                goto L51;
                // Reads four operand bytes and combines them with 4-bit shifts: ((b0 << 4 | b1) <<
                // 4 | b2) << 4 | b3. Bytes 1, 2, 3, 4 give 4660, which goes in A0 to a call of
                // 2149210384.
                L19:
                c.V1 = scriptMemory.ReadU32((nuint)c.S1);
                c.V0 = (uint)(c.V1 + 1U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                c.T1 = scriptMemory.ReadU8((nuint)c.V1);
                c.V0 = (uint)(c.V1 + 2U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                c.A1 = scriptMemory.ReadU8((nuint)(c.V1 + 1U));
                c.V0 = (uint)(c.V1 + 3U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                c.A0 = scriptMemory.ReadU8((nuint)(c.V1 + 2U));
                c.V0 = (uint)(c.V1 + 4U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                c.T1 = c.T1 << 4;
                uint callHigh1 = c.T1;
                uint callNibble1 = c.A1;
                c.T1 = (uint)(callHigh1 | callNibble1);
                c.T1 = c.T1 << 4;
                uint callHigh2 = c.T1;
                uint callNibble2 = c.A0;
                c.T1 = (uint)(callHigh2 | callNibble2);
                c.A0 = scriptMemory.ReadU8((nuint)(c.V1 + 3U));
                c.T1 = c.T1 << 4;
                uint callHigh3 = c.T1;
                uint callNibble3 = c.A0;
                c.A0 = (uint)(callHigh3 | callNibble3);
                c.RA = 2149213488U;
                Dispatcher.Call(c, m, 2149210384U);
                goto L3;
                // L20 jumps through a table. It decodes a 4-byte operand as in L19 into an address
                // and reads the u16 there. That u16 times 4, plus the address just past the
                // operand, gives the place of a 4-byte entry, which L22 decodes as the jump
                // target. With a u16 of 2 and the operand ending at P, the entry is read at P + 8.
                L20:
                c.V1 = scriptMemory.ReadU32((nuint)c.S1);
                c.V0 = (uint)(c.V1 + 1U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                c.T1 = scriptMemory.ReadU8((nuint)c.V1);
                c.V0 = (uint)(c.V1 + 2U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                c.A0 = scriptMemory.ReadU8((nuint)(c.V1 + 1U));
                c.V0 = (uint)(c.V1 + 3U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                c.V0 = scriptMemory.ReadU8((nuint)(c.V1 + 2U));
                c.A1 = (uint)(c.V1 + 4U);
                scriptMemory.WriteU32((nuint)c.S1, c.A1);
                c.T1 = c.T1 << 4;
                uint jumpHigh1 = c.T1;
                uint jumpNibble1 = c.A0;
                c.T1 = (uint)(jumpHigh1 | jumpNibble1);
                c.T1 = c.T1 << 4;
                uint jumpHigh2 = c.T1;
                uint jumpNibble2 = c.V0;
                c.T1 = (uint)(jumpHigh2 | jumpNibble2);
                c.V0 = scriptMemory.ReadU8((nuint)(c.V1 + 3U));
                c.T1 = c.T1 << 4;
                uint jumpHigh3 = c.T1;
                uint jumpNibble3 = c.V0;
                c.T1 = (uint)(jumpHigh3 | jumpNibble3);
                c.V1 = scriptMemory.ReadU16((nuint)(c.T1 + 0U));
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.A1;
                goto L22;
                // L21 is a direct jump: L22 decodes the 4-byte operand at the current script
                // pointer.
                L21:
                c.V1 = scriptMemory.ReadU32((nuint)c.S1);
                // L22 reads three bytes of the entry, storing each advanced position into the
                // script pointer. It then reads the fourth byte through the script pointer itself,
                // which now points at it. The four bytes combine as in L19, 1048576 is added, and
                // the sum becomes the new script pointer: bytes 1, 2, 3, 4 give 4660 + 1048576 =
                // 1053236.
                L22:
                c.V0 = (uint)(c.V1 + 1U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                c.T1 = scriptMemory.ReadU8((nuint)c.V1);
                c.V0 = (uint)(c.V1 + 2U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                c.A0 = scriptMemory.ReadU8((nuint)(c.V1 + 1U));
                c.V0 = (uint)(c.V1 + 3U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                c.V0 = scriptMemory.ReadU8((nuint)(c.V1 + 2U));
                c.V1 = 2149253120U;
                c.V1 = scriptMemory.ReadU32((nuint)(c.V1 + 26688U));
                c.T1 = c.T1 << 4;
                uint pointerHigh1 = c.T1;
                uint pointerNibble1 = c.A0;
                c.T1 = (uint)(pointerHigh1 | pointerNibble1);
                c.T1 = c.T1 << 4;
                uint pointerHigh2 = c.T1;
                uint pointerNibble2 = c.V0;
                c.T1 = (uint)(pointerHigh2 | pointerNibble2);
                c.V0 = scriptMemory.ReadU8((nuint)(c.V1 + 0U));
                c.T1 = c.T1 << 4;
                uint pointerHigh3 = c.T1;
                uint pointerNibble3 = c.V0;
                c.T1 = (uint)(pointerHigh3 | pointerNibble3);
                c.V0 = 1048576U;
                uint pointerValue = c.T1;
                uint pointerBase = c.V0;
                c.V0 = (uint)(pointerValue + pointerBase);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                goto L3;
                // L23 waits for a flag bit and consumes it. The operand byte, taken modulo 32 by
                // the shift, names a bit of the word at +26860, and it is read without advancing
                // the pointer. If the bit is clear, L48 steps back onto the opcode and the call
                // ends, so the test repeats on the next call. With operand 3 and flags 8, the bit
                // is set and the flags become 0.
                L23:
                c.V0 = 2149253120U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26688U));
                c.A0 = 2149253120U;
                c.A0 = scriptMemory.ReadU32((nuint)(c.A0 + 26860U));
                c.V1 = scriptMemory.ReadU8((nuint)(c.V0 + 0U));
                uint testShift = c.V1;
                uint testFlags = c.A0;
                c.V0 = testFlags >> (int)((int)testShift & 31);
                c.V0 = c.V0 & 1U;
                if (c.V0 == 0U)
                {
                    c.V0 = 1U;
                    goto L48;
                }

                // ~(0 | 1 << n) is a mask with only bit n clear, so ANDing it with the flags
                // clears just that bit. The pointer then moves past the operand and interpretation
                // continues.
                c.V0 = 1U;
                uint clearShift = c.V1;
                uint clearBit = c.V0;
                c.V0 = (uint)(clearBit << (int)((int)clearShift & 31));
                uint clearZero = 0U;
                uint clearMask = c.V0;
                c.V0 = (uint)~(clearZero | clearMask);
                c.V1 = scriptMemory.ReadU32((nuint)c.S1);
                uint clearInverted = c.V0;
                uint clearFlags = c.A0;
                c.V0 = (uint)(clearInverted & clearFlags);
                c.At = 2149253120U;
                scriptMemory.WriteU32((nuint)(c.At + 26860U), c.V0);
                c.V1 = (uint)(c.V1 + 1U);
                scriptMemory.WriteU32((nuint)c.S1, c.V1);
                goto L3;
                // Sets the flag bit named by the operand byte (modulo 32) and continues; operand 5
                // with flags 0 gives 32. L23 and L30 wait on these bits, and the bodies from L52
                // on test fixed bits of the same word.
                L24:
                c.V1 = scriptMemory.ReadU32((nuint)c.S1);
                c.A0 = 2149253120U;
                c.A0 = scriptMemory.ReadU32((nuint)(c.A0 + 26860U));
                c.V0 = (uint)(c.V1 + 1U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                c.V1 = scriptMemory.ReadU8((nuint)(c.V1 + 0U));
                c.V0 = 1U;
                uint setShift = c.V1;
                uint setBit = c.V0;
                c.V0 = (uint)(setBit << (int)((int)setShift & 31));
                uint setMask = c.V0;
                uint setFlags = c.A0;
                c.V0 = (uint)(setMask | setFlags);
                c.At = 2149253120U;
                scriptMemory.WriteU32((nuint)(c.At + 26860U), c.V0);
                goto L3;
                // Clears the u16 at +26748, which stops the call to 2149210428 at L0 on later
                // calls while it stays 0.
                L25:
                c.At = 2149253120U;
                scriptMemory.WriteU16((nuint)(c.At + 26748U), 0);
                goto L3;
                // L26 consumes a five-byte operand; with +26684 nonzero, the pointer jumps past
                // all five and nothing is loaded. Otherwise the first four bytes combine as in
                // L19, and 1048576 is added to form A0. The fifth byte indexes u16s at 2149056512
                // + 2952 for A3. A1 is 1 and A2 is 0, and SP+16, SP+20 and SP+24 carry 256, 48 and
                // 72 as the further arguments to LoadTPage.
                L26:
                c.V0 = 2149253120U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26684U));
                if (c.V0 == 0U)
                {
                    c.A1 = 1U;
                }

                else
                {
                    c.A1 = 1U;
                    c.V0 = scriptMemory.ReadU32((nuint)c.S1);
                    c.V0 = (uint)(c.V0 + 5U);
                    scriptMemory.WriteU32((nuint)c.S1, c.V0);
                    goto L3;
                }

                c.V1 = scriptMemory.ReadU32((nuint)c.S1);
                c.A2 = 0U;
                c.V0 = (uint)(c.V1 + 1U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                c.T1 = scriptMemory.ReadU8((nuint)(c.V1 + 0U));
                c.V0 = (uint)(c.V1 + 2U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                c.T0 = scriptMemory.ReadU8((nuint)(c.V1 + 1U));
                c.V0 = (uint)(c.V1 + 3U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                c.A3 = scriptMemory.ReadU8((nuint)(c.V1 + 2U));
                c.V0 = (uint)(c.V1 + 4U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                c.A0 = scriptMemory.ReadU8((nuint)(c.V1 + 3U));
                c.V0 = (uint)(c.V1 + 5U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                c.T2 = scriptMemory.ReadU8((nuint)(c.V1 + 4U));
                c.T1 = c.T1 << 4;
                uint imageHigh1 = c.T1;
                uint imageNibble1 = c.T0;
                c.T1 = (uint)(imageHigh1 | imageNibble1);
                c.T1 = c.T1 << 4;
                uint imageHigh2 = c.T1;
                uint imageNibble2 = c.A3;
                c.T1 = (uint)(imageHigh2 | imageNibble2);
                c.T1 = c.T1 << 4;
                uint imageHigh3 = c.T1;
                uint imageNibble3 = c.A0;
                c.T1 = (uint)(imageHigh3 | imageNibble3);
                c.A0 = 1048576U;
                uint imageValue = c.T1;
                uint imageBase = c.A0;
                c.A0 = (uint)(imageValue + imageBase);
                c.V0 = c.T2 << 1;
                c.At = 2149056512U;
                uint tpageTableBase = c.At;
                uint tpageTableIndex = c.V0;
                c.At = (uint)(tpageTableBase + tpageTableIndex);
                c.A3 = scriptMemory.ReadU16((nuint)c.At + 2952U);
                c.V0 = 256U;
                scriptMemory.WriteU32((nuint)(c.SP + 16U), c.V0);
                c.V0 = 48U;
                scriptMemory.WriteU32((nuint)(c.SP + 20U), c.V0);
                c.V0 = 72U;
                scriptMemory.WriteU32((nuint)(c.SP + 24U), c.V0);
                c.RA = 2149214020U;
                SoTN_main.LoadTPage(c, m);
                goto L3;
                // Reads two operand bytes a and b and passes b | (a << 4) in A0 to the routine
                // whose address is in the word at 2147745792 - 14372; bytes 1 and 2 give 18. L14
                // also lands here when +26684 is zero.
                L27:
                c.V1 = scriptMemory.ReadU32((nuint)c.S1);
                c.V0 = (uint)(c.V1 + 1U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                c.A2 = scriptMemory.ReadU8((nuint)(c.V1 + 0U));
                c.V0 = (uint)(c.V1 + 2U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                c.A0 = scriptMemory.ReadU8((nuint)(c.V1 + 1U));
                c.V0 = 2147745792U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 - 14372U));
                c.A1 = c.A2 << 4;
                uint paletteLow = c.A0;
                uint paletteHigh = c.A1;
                c.A0 = (uint)(paletteLow | paletteHigh);
                c.RA = 2149214080U;
                Dispatcher.Call(c, m, c.V0);
                goto L3;
                // Clears the flag word at +26860 and the words at +26684 and +26864, the same
                // reset L1 does at script start, then continues.
                L28:
                c.At = 2149253120U;
                scriptMemory.WriteU32((nuint)(c.At + 26860U), (uint)0U);
                c.At = 2149253120U;
                scriptMemory.WriteU32((nuint)(c.At + 26684U), (uint)0U);
                c.At = 2149253120U;
                scriptMemory.WriteU32((nuint)(c.At + 26864U), (uint)0U);
                goto L3;
                // Clears the flag bit named by the operand byte (modulo 32) and continues; operand
                // 0 with flags 5 leaves 4.
                L29:
                c.V1 = scriptMemory.ReadU32((nuint)c.S1);
                c.V0 = (uint)(c.V1 + 1U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                c.V1 = scriptMemory.ReadU8((nuint)(c.V1 + 0U));
                c.V0 = 1U;
                uint resetShift = c.V1;
                uint resetBit = c.V0;
                c.V0 = (uint)(resetBit << (int)((int)resetShift & 31));
                c.V1 = 2149253120U;
                c.V1 = scriptMemory.ReadU32((nuint)(c.V1 + 26860U));
                uint resetZero = 0U;
                uint resetMask = c.V0;
                c.V0 = (uint)~(resetZero | resetMask);
                uint resetInverted = c.V0;
                uint resetFlags = c.V1;
                c.V0 = (uint)(resetInverted & resetFlags);
                c.At = 2149253120U;
                scriptMemory.WriteU32((nuint)(c.At + 26860U), c.V0);
                goto L3;
                // Like L23, but the bit is only tested. If it is clear, L48 steps back so the test
                // repeats next call. If it is set, the pointer moves past the operand and the bit
                // stays set.
                L30:
                c.V0 = 2149253120U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26688U));
                c.V1 = scriptMemory.ReadU8((nuint)(c.V0 + 0U));
                c.V0 = 2149253120U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26860U));
                uint checkShift = c.V1;
                uint checkFlags = c.V0;
                c.V0 = checkFlags >> (int)((int)checkShift & 31);
                c.V0 = c.V0 & 1U;
                if (c.V0 == 0U)
                {
                    goto L48;
                }

                c.V0 = scriptMemory.ReadU32((nuint)c.S1);
                c.V0 = (uint)(c.V0 + 1U);
                scriptMemory.WriteU32((nuint)c.S1, c.V0);
                goto L3;
                // L31 draws one character: the byte of 25 or above that is still in A2/V1. With
                // +26684 nonzero, it continues without drawing. Otherwise the per-character delay
                // at +26711 is copied into the counter at +26710 (S1 + 23 and S1 + 22, since S1 is
                // +26688), so L3 holds the next opcode that many calls.
                L31:
                c.V0 = 2149253120U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26684U));
                if (c.V0 != 0U)
                {
                    goto L3;
                }

                c.V0 = scriptMemory.ReadU8((nuint)(c.S1 + 23U));
                scriptMemory.WriteU8((nuint)(c.S1 + 22U), (byte)c.V0);
                c.V0 = 32U;
                // Character 32 draws nothing: it only moves the x position at +26698 on by 2 and
                // ends the call.
                if (c.V1 != c.V0)
                {
                    c.A0 = (uint)(c.SP + 32U);
                }

                else
                {
                    c.A0 = (uint)(c.SP + 32U);
                    c.V1 = 2149253120U;
                    c.V1 = (uint)(c.V1 + 26698U);
                    c.V0 = scriptMemory.ReadU16((nuint)(c.V1 + 0U));
                    c.V0 = (uint)(c.V0 + 2U);
                    scriptMemory.WriteU16((nuint)c.V1, (ushort)c.V0);
                    goto L51;
                }

                // The source rectangle at SP+32 is 2 wide and 8 high, at x = (A2 & 15) * 2 + 896
                // and y = (A2 & 240) / 2 + 240. Character 65 gives x = 898, y = 272.
                c.V0 = c.A2 & 15U;
                c.V0 = c.V0 << 1;
                c.V0 = (uint)(c.V0 + 896U);
                scriptMemory.WriteU16((nuint)(c.SP + 32U), (ushort)c.V0);
                c.V0 = c.A2 & 240U;
                c.V0 = c.V0 >> 1;
                c.A1 = 2149253120U;
                c.A1 = (uint)(short)scriptMemory.ReadU16((nuint)(c.A1 + 26698U));
                c.V1 = 2149253120U;
                c.V1 = (uint)(short)scriptMemory.ReadU16((nuint)(c.V1 + 26702U));
                c.V0 = (uint)(c.V0 + 240U);
                scriptMemory.WriteU16((nuint)(c.SP + 34U), (ushort)c.V0);
                c.V0 = 2U;
                scriptMemory.WriteU16((nuint)(c.SP + 36U), (ushort)c.V0);
                c.V0 = 8U;
                scriptMemory.WriteU16((nuint)(c.SP + 38U), (ushort)c.V0);
                c.A2 = c.V1 << 1;
                uint rowDouble = c.A2;
                uint rowValue = c.V1;
                c.A2 = (uint)(rowDouble + rowValue);
                c.A2 = c.A2 << 2;
                c.A2 = (uint)(c.A2 + 384U);
                c.A2 = c.A2 << 16;
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 2149214408U;
                // DialogueGlyphs.Draw gets the first chance to draw the character. MoveImage runs
                // with A0 = the rectangle, A1 = x and A2 = y only when Draw returns false.
                if (!DialogueGlyphs.Draw(c, scriptMemory))
                {
                    SoTN_main.MoveImage(c, m);
                }

                // Each drawn character moves x on by 2 and ends the call, so at most one character
                // is drawn per call.
                c.V0 = 2149253120U;
                c.V0 = scriptMemory.ReadU16((nuint)(c.V0 + 26698U));
                c.V0 = (uint)(c.V0 + 2U);
                c.At = 2149253120U;
                scriptMemory.WriteU16((nuint)(c.At + 26698U), (ushort)c.V0);
                goto L51;
                // Calls BO2_ScaleCutsceneAvatar with A0 = 2. If the signed u16 at +26704, read
                // after the call, is 6 or more, the state is stepped back by one; otherwise it is
                // left as it is.
                L32:
                c.A0 = 2U;
                c.RA = 2149214448U;
                BO2_ScaleCutsceneAvatar(c, m);
                c.V0 = 2149253120U;
                c.V0 = (uint)(short)scriptMemory.ReadU16((nuint)(c.V0 + 26704U));
                c.V0 = (int)c.V0 < 6 ? 1U : 0U;
                if (c.V0 != 0U)
                {
                    goto L51;
                }

                c.V0 = scriptMemory.ReadU16((nuint)(c.S2 + 44U));
                c.V0 = (uint)(c.V0 - 1U);
                scriptMemory.WriteU16((nuint)(c.S2 + 44U), (ushort)c.V0);
                goto L51;
                // L33 grows the node at the word at +26732 by one step per call. +8/+32 drop by 4
                // and +20/+44 rise by 4; +10/+22 drop by 6 and +34/+46 rise by 6. Each pair is
                // kept equal. With a count of 6 at +26704, each group moves 24 and 36 in total
                // over six calls.
                L33:
                c.S1 = 2149253120U;
                c.S1 = scriptMemory.ReadU32((nuint)(c.S1 + 26732U));
                c.V0 = scriptMemory.ReadU16((nuint)(c.S1 + 32U));
                c.A0 = scriptMemory.ReadU16((nuint)(c.S1 + 44U));
                c.V1 = scriptMemory.ReadU16((nuint)(c.S1 + 22U));
                c.A1 = scriptMemory.ReadU16((nuint)(c.S1 + 46U));
                c.V0 = (uint)(c.V0 - 4U);
                c.A0 = (uint)(c.A0 + 4U);
                c.V1 = (uint)(c.V1 - 6U);
                c.A1 = (uint)(c.A1 + 6U);
                scriptMemory.WriteU16((nuint)(c.S1 + 32U), (ushort)c.V0);
                scriptMemory.WriteU16((nuint)(c.S1 + 8U), (ushort)c.V0);
                scriptMemory.WriteU16((nuint)(c.S1 + 44U), (ushort)c.A0);
                scriptMemory.WriteU16((nuint)(c.S1 + 20U), (ushort)c.A0);
                scriptMemory.WriteU16((nuint)(c.S1 + 22U), (ushort)c.V1);
                scriptMemory.WriteU16((nuint)(c.S1 + 10U), (ushort)c.V1);
                scriptMemory.WriteU16((nuint)(c.S1 + 46U), (ushort)c.A1);
                scriptMemory.WriteU16((nuint)(c.S1 + 34U), (ushort)c.A1);
                c.V0 = 2149253120U;
                c.V0 = scriptMemory.ReadU16((nuint)(c.V0 + 26704U));
                c.V0 = (uint)(c.V0 - 1U);
                c.At = 2149253120U;
                scriptMemory.WriteU16((nuint)(c.At + 26704U), (ushort)c.V0);
                // Only the low 16 bits of the decremented counter are tested. Nonzero ends the
                // call. Zero sets the state to 1 and clears u16 +50 along the slot record's chain.
                c.V0 = c.V0 << 16;
                if (c.V0 != 0U)
                {
                    c.V0 = 1U;
                    goto L51;
                }

                c.V0 = 1U;
                scriptMemory.WriteU16((nuint)(c.S2 + 44U), (ushort)c.V0);
                // The record for the slot index in the word at +26740 is at 2148007936 + 28652 +
                // index * 52, computed as ((index * 2 + index) * 4 + index) * 4. Index 2 gives an
                // offset of 104.
                c.V1 = 2149253120U;
                c.V1 = scriptMemory.ReadU32((nuint)(c.V1 + 26740U));
                c.V0 = c.V1 << 1;
                uint slotDouble = c.V0;
                uint slotIndex = c.V1;
                c.V0 = (uint)(slotDouble + slotIndex);
                c.V0 = c.V0 << 2;
                uint slotScaled = c.V0;
                uint slotIndexAgain = c.V1;
                c.V0 = (uint)(slotScaled + slotIndexAgain);
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936U;
                c.V1 = (uint)(c.V1 + 28652U);
                uint slotOffset = c.V0;
                uint slotPrimBase = c.V1;
                c.S1 = (uint)(slotOffset + slotPrimBase);
                if (c.S1 == 0U)
                {
                    goto L51;
                }

                // The first record is written before the loop. The loop then follows the next
                // pointer at offset 0, writing 0 at each node's u16 +50, and stops at a null
                // pointer.
                scriptMemory.WriteU16((nuint)(c.S1 + 50U), (ushort)(uint)0U);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.S1 = scriptMemory.ReadU32((nuint)c.S1);
                    if (c.S1 == 0U)
                    {
                        goto L51;
                    }

                    scriptMemory.WriteU16((nuint)(c.S1 + 50U), (ushort)(uint)0U);
                }

                // L34 shrinks the same node by the reverse steps, 4 and 6 per call, then limits
                // the edge at +20/+44. If the signed +20 is not below the signed u16 at +26692
                // minus 2, both are set to +26692 minus 3. With +26692 = 100 and +20 = 99, the
                // edge becomes 97.
                L34:
                c.S1 = 2149253120U;
                c.S1 = scriptMemory.ReadU32((nuint)(c.S1 + 26732U));
                c.V0 = scriptMemory.ReadU16((nuint)(c.S1 + 32U));
                c.A0 = scriptMemory.ReadU16((nuint)(c.S1 + 44U));
                c.V1 = scriptMemory.ReadU16((nuint)(c.S1 + 22U));
                c.A1 = scriptMemory.ReadU16((nuint)(c.S1 + 46U));
                c.V0 = (uint)(c.V0 + 4U);
                c.A0 = (uint)(c.A0 - 4U);
                c.V1 = (uint)(c.V1 + 6U);
                c.A1 = (uint)(c.A1 - 6U);
                scriptMemory.WriteU16((nuint)(c.S1 + 32U), (ushort)c.V0);
                scriptMemory.WriteU16((nuint)(c.S1 + 8U), (ushort)c.V0);
                scriptMemory.WriteU16((nuint)(c.S1 + 44U), (ushort)c.A0);
                scriptMemory.WriteU16((nuint)(c.S1 + 20U), (ushort)c.A0);
                scriptMemory.WriteU16((nuint)(c.S1 + 22U), (ushort)c.V1);
                scriptMemory.WriteU16((nuint)(c.S1 + 10U), (ushort)c.V1);
                scriptMemory.WriteU16((nuint)(c.S1 + 46U), (ushort)c.A1);
                scriptMemory.WriteU16((nuint)(c.S1 + 34U), (ushort)c.A1);
                c.V1 = 2149253120U;
                c.V1 = (uint)(short)scriptMemory.ReadU16((nuint)(c.V1 + 26692U));
                c.V0 = (uint)(short)scriptMemory.ReadU16((nuint)(c.S1 + 20U));
                c.A0 = c.V1;
                c.V1 = c.V1 - 2U;
                uint boxRight = c.V0;
                uint boxLimit = c.V1;
                c.V0 = (int)boxRight < (int)boxLimit ? 1U : 0U;
                if (c.V0 == 0U)
                {
                    c.V0 = c.A0 - 3U;
                    scriptMemory.WriteU16((nuint)(c.S1 + 44U), (ushort)c.V0);
                    scriptMemory.WriteU16((nuint)(c.S1 + 20U), (ushort)c.V0);
                }

                // The counter at +26704 is decremented, and its low 16 bits go to L43, which sets
                // the state to 1 once they reach zero.
                c.V0 = 2149253120U;
                c.V0 = scriptMemory.ReadU16((nuint)(c.V0 + 26704U));
                c.V0 = (uint)(c.V0 - 1U);
                c.At = 2149253120U;
                scriptMemory.WriteU16((nuint)(c.At + 26704U), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                goto L43;
                // L35 steps through sub-steps kept in the u16 at S2+46: 0 goes to L36, 1 to L39
                // and 2 to L41, and any other value ends the call with nothing done. Sub-steps 0
                // and 1 advance S2+46 through L40 when they finish; sub-step 2 sets the state to 1
                // instead.
                L35:
                c.V1 = scriptMemory.ReadU16((nuint)(c.S2 + 46U));
                c.A2 = 1U;
                if (c.V1 == c.A2)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1U : 0U);
                    goto L39;
                }

                c.V0 = c.V1 < 2 ? 1U : 0U;
                if (c.V0 != 0U)
                {
                    if (c.V1 == 0U)
                    {
                        c.A0 = 2U;
                        goto L36;
                    }

                    c.A0 = 2U;
                    goto L51;
                }

                c.V0 = 2U;
                if (c.V1 != c.V0)
                {
                    goto L51;
                }

                goto L41;
                // Sub-step 0 stores 1 (A2) at +26864 and calls the routine whose address is in the
                // word at 2147745792 - 14408 with A0 = 2 and A1 = 72. Its result is sign-extended
                // from 16 bits: -1 (4294967295) takes L37, and any other value is a slot index for
                // L38.
                L36:
                c.V0 = 2147745792U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 - 14408U));
                c.At = 2149253120U;
                scriptMemory.WriteU32((nuint)(c.At + 26864U), c.A2);
                c.A1 = 72U;
                c.RA = 2149214924U;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295U;
                if (c.V1 != c.V0)
                {
                    c.V0 = c.V1 << 1;
                    goto L38;
                }

                c.V0 = c.V1 << 1;
                // Calls 2149231240 with the object pointer in A0 and ends the call. L1 also comes
                // here when one of its start conditions refuses.
                L37:
                c.A0 = c.S2;
                c.RA = 2149214952U;
                Dispatcher.Call(c, m, 2149231240U);
                goto L51;
                // L38 stores the slot index at +26736 and fills every node of the chain that
                // starts at the slot record (2148007936 + 28652 + index * 52). Bytes +4/+16 get
                // 127 and +5/+6/+17/+18 get 0; u16 +8/+20 get 247, +38 gets 510, +50 gets 0 and
                // +44 gets 3952. +10/+22 get the u16 at +26696 plus the node's position, and +32
                // gets the u16 at 2149056512 + 2960 indexed by that position.
                L38:
                c.A2 = 2149253120U;
                c.A2 = (uint)(c.A2 + 26736U);
                scriptMemory.WriteU32((nuint)c.A2, c.V1);
                uint actorDouble = c.V0;
                uint actorIndex = c.V1;
                c.V0 = (uint)(actorDouble + actorIndex);
                c.V0 = c.V0 << 2;
                uint actorScaled = c.V0;
                uint actorIndexAgain = c.V1;
                c.V0 = (uint)(actorScaled + actorIndexAgain);
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936U;
                c.V1 = (uint)(c.V1 + 28652U);
                uint actorOffset = c.V0;
                uint actorPrimBase = c.V1;
                c.S1 = (uint)(actorOffset + actorPrimBase);
                if (c.S1 == 0U)
                {
                    c.A0 = 0U;
                    goto L40;
                }

                c.A0 = 0U;
                c.A1 = 127U;
                c.V1 = 247U;
                c.T1 = (uint)(c.A2 - 40U);
                c.T0 = 510U;
                c.A3 = 2149056512U;
                c.A3 = (uint)(c.A3 + 2960U);
                c.A2 = 3952U;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    scriptMemory.WriteU8((nuint)(c.S1 + 16U), (byte)c.A1);
                    scriptMemory.WriteU8((nuint)(c.S1 + 4U), (byte)c.A1);
                    scriptMemory.WriteU8((nuint)(c.S1 + 17U), 0);
                    scriptMemory.WriteU8((nuint)(c.S1 + 5U), 0);
                    scriptMemory.WriteU8((nuint)(c.S1 + 18U), 0);
                    scriptMemory.WriteU8((nuint)(c.S1 + 6U), 0);
                    scriptMemory.WriteU16((nuint)(c.S1 + 20U), (ushort)c.V1);
                    scriptMemory.WriteU16((nuint)(c.S1 + 8U), (ushort)c.V1);
                    c.V0 = scriptMemory.ReadU16((nuint)(c.T1 + 0U));
                    scriptMemory.WriteU16((nuint)(c.S1 + 38U), (ushort)c.T0);
                    scriptMemory.WriteU16((nuint)(c.S1 + 50U), (ushort)(uint)0U);
                    uint lineIndex = c.A0;
                    uint lineTop = c.V0;
                    c.V0 = (uint)(lineIndex + lineTop);
                    scriptMemory.WriteU16((nuint)(c.S1 + 22U), (ushort)c.V0);
                    scriptMemory.WriteU16((nuint)(c.S1 + 10U), (ushort)c.V0);
                    // The node position is sign-extended from 16 bits and doubled to index u16
                    // entries, so position 3 reads 2149056512 + 2966.
                    c.V0 = c.A0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 15);
                    uint offsetIndex = c.V0;
                    uint offsetTable = c.A3;
                    c.V0 = (uint)(offsetIndex + offsetTable);
                    c.V0 = scriptMemory.ReadU16((nuint)(c.V0 + 0U));
                    scriptMemory.WriteU16((nuint)(c.S1 + 44U), (ushort)c.A2);
                    scriptMemory.WriteU16((nuint)(c.S1 + 32U), (ushort)c.V0);
                    c.S1 = scriptMemory.ReadU32((nuint)c.S1);
                    if (c.S1 == 0U)
                    {
                        break;
                    }

                    c.A0 = (uint)(c.A0 + 1U);
                }

                c.A0 = (uint)(c.A0 + 1U);
                goto L40;
                // Sub-step 1 updates each node of the slot chain for +26736: +44 drops by +32,
                // then +32 grows by 2, so the drop speeds up on each call. +8 becomes the signed
                // +44 divided by 16, with 15 added to negative values so the shift rounds toward
                // zero, and any result below 5 is stored as 4. With +44 = 3952 and +32 = 100, +44
                // becomes 3852, +32 becomes 102 and +8 becomes 240.
                L39:
                c.V0 = 2149253120U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26736U));
                c.V1 = c.V0 << 1;
                uint fadeDouble = c.V1;
                uint fadeIndex = c.V0;
                c.V1 = (uint)(fadeDouble + fadeIndex);
                c.V1 = c.V1 << 2;
                uint fadeScaled = c.V1;
                uint fadeIndexAgain = c.V0;
                c.V1 = (uint)(fadeScaled + fadeIndexAgain);
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936U;
                c.V0 = (uint)(c.V0 + 28652U);
                uint fadeOffset = c.V1;
                uint fadePrimBase = c.V0;
                c.S1 = (uint)(fadeOffset + fadePrimBase);
                if (c.S1 == 0U)
                {
                    c.A0 = 0U;
                }

                else
                {
                    c.A0 = 0U;
                    c.A1 = 4U;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = scriptMemory.ReadU16((nuint)(c.S1 + 44U));
                        c.V1 = scriptMemory.ReadU16((nuint)(c.S1 + 32U));
                        uint fadeWidth = c.V0;
                        uint fadeStep = c.V1;
                        c.V0 = (uint)(fadeWidth - fadeStep);
                        scriptMemory.WriteU16((nuint)(c.S1 + 44U), (ushort)c.V0);
                        c.V0 = scriptMemory.ReadU16((nuint)(c.S1 + 32U));
                        c.V1 = (uint)(short)scriptMemory.ReadU16((nuint)(c.S1 + 44U));
                        c.V0 = (uint)(c.V0 + 2U);
                        if ((int)c.V1 >= 0)
                        {
                            scriptMemory.WriteU16((nuint)(c.S1 + 32U), (ushort)c.V0);
                        }

                        else
                        {
                            scriptMemory.WriteU16((nuint)(c.S1 + 32U), (ushort)c.V0);
                            c.V1 = c.V1 + 15U;
                        }

                        c.V0 = (uint)((int)c.V1 >> 4);
                        scriptMemory.WriteU16((nuint)(c.S1 + 8U), (ushort)c.V0);
                        c.V0 = (int)c.V0 < 5 ? 1U : 0U;
                        if (c.V0 != 0U)
                        {
                            scriptMemory.WriteU16((nuint)(c.S1 + 8U), (ushort)c.A1);
                        }

                        else
                        {
                            c.A0 = 1U;
                        }

                        c.S1 = scriptMemory.ReadU32((nuint)c.S1);
                    }
                    while (c.S1 != 0U);
                }

                // A0 is 1 while any node's value is 5 or more; then the call ends and the sub-step
                // repeats next call. Once all nodes are below 5, the index at +26736 goes to the
                // routine at 2147745792 - 14412 and is replaced with 4294967295. The two nodes
                // after the node at +26732 then get u16 +50 values 17 and 81, and L40 advances the
                // sub-step.
                c.V0 = c.A0 << 16;
                if (c.V0 != 0U)
                {
                    goto L51;
                }

                c.S0 = 2149253120U;
                c.S0 = (uint)(c.S0 + 26736U);
                c.A0 = scriptMemory.ReadU32((nuint)c.S0);
                c.V0 = 2147745792U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 - 14412U));
                c.RA = 2149215332U;
                Dispatcher.Call(c, m, c.V0);
                c.S1 = 2149253120U;
                c.S1 = scriptMemory.ReadU32((nuint)(c.S1 + 26732U));
                c.V0 = 4294967295U;
                scriptMemory.WriteU32((nuint)c.S0, (uint)4294967295U);
                c.S1 = scriptMemory.ReadU32((nuint)c.S1);
                c.V0 = 17U;
                scriptMemory.WriteU16((nuint)(c.S1 + 50U), (ushort)c.V0);
                c.S1 = scriptMemory.ReadU32((nuint)c.S1);
                c.V0 = 81U;
                scriptMemory.WriteU16((nuint)(c.S1 + 50U), (ushort)c.V0);
                // Advances the sub-step in S2+46 and ends the call.
                L40:
                c.V0 = scriptMemory.ReadU16((nuint)(c.S2 + 46U));
                c.V0 = (uint)(c.V0 + 1U);
                scriptMemory.WriteU16((nuint)(c.S2 + 46U), (ushort)c.V0);
                goto L51;
                // Sub-step 2 fades the two nodes after the node at the word at +26732. A0 stays 0
                // only if no field still needed a change on this call. In the first node, if byte
                // +4 is 16 or more, byte +40 minus 16 is written to +4/+16/+28/+40 (64 becomes
                // 48); otherwise all four become 0. Its byte +6 rises by 8 into +6/+18 while below
                // 127, and 127 is stored once it gets there.
                L41:
                c.S1 = 2149253120U;
                c.S1 = scriptMemory.ReadU32((nuint)(c.S1 + 26732U));
                c.S1 = scriptMemory.ReadU32((nuint)c.S1);
                c.V0 = scriptMemory.ReadU8((nuint)(c.S1 + 4U));
                c.V0 = c.V0 < 16U ? 1U : 0U;
                if (c.V0 == 0U)
                {
                    c.A0 = 0U;
                }

                else
                {
                    c.A0 = 0U;
                    scriptMemory.WriteU8((nuint)(c.S1 + 40U), 0);
                    scriptMemory.WriteU8((nuint)(c.S1 + 28U), 0);
                    scriptMemory.WriteU8((nuint)(c.S1 + 16U), 0);
                    scriptMemory.WriteU8((nuint)(c.S1 + 4U), 0);
                    goto L42;
                }

                c.V0 = scriptMemory.ReadU8((nuint)(c.S1 + 40U));
                c.A0 = 1U;
                c.V0 = (uint)(c.V0 - 16U);
                scriptMemory.WriteU8((nuint)(c.S1 + 40U), (byte)c.V0);
                scriptMemory.WriteU8((nuint)(c.S1 + 28U), (byte)c.V0);
                scriptMemory.WriteU8((nuint)(c.S1 + 16U), (byte)c.V0);
                scriptMemory.WriteU8((nuint)(c.S1 + 4U), (byte)c.V0);
                L42:
                c.V0 = scriptMemory.ReadU8((nuint)(c.S1 + 6U));
                c.V0 = c.V0 < 127U ? 1U : 0U;
                if (c.V0 == 0U)
                {
                    c.V0 = 127U;
                }

                else
                {
                    c.V0 = 127U;
                    c.V0 = scriptMemory.ReadU8((nuint)(c.S1 + 18U));
                    c.A0 = 1U;
                    c.V0 = (uint)(c.V0 + 8U);
                }

                scriptMemory.WriteU8((nuint)(c.S1 + 18U), (byte)c.V0);
                scriptMemory.WriteU8((nuint)(c.S1 + 6U), (byte)c.V0);
                // In the second node, if byte +4 is 16 or more, byte +6 minus 15 goes to +4/+5/+6
                // (100 becomes 85); otherwise all three are set to 16.
                c.S1 = scriptMemory.ReadU32((nuint)c.S1);
                c.V0 = scriptMemory.ReadU8((nuint)(c.S1 + 4U));
                c.V0 = c.V0 < 16U ? 1U : 0U;
                if (c.V0 != 0U)
                {
                    c.V0 = 16U;
                }

                else
                {
                    c.V0 = 16U;
                    c.V0 = scriptMemory.ReadU8((nuint)(c.S1 + 6U));
                    c.A0 = 1U;
                    c.V0 = (uint)(c.V0 - 15U);
                }

                scriptMemory.WriteU8((nuint)(c.S1 + 6U), (byte)c.V0);
                scriptMemory.WriteU8((nuint)(c.S1 + 5U), (byte)c.V0);
                scriptMemory.WriteU8((nuint)(c.S1 + 4U), (byte)c.V0);
                c.V0 = c.A0 << 16;
                // Shared end of L34 and L41: a nonzero V0 means work remains and ends the call;
                // zero sets the state to 1.
                L43:
                if (c.V0 != 0U)
                {
                    c.V0 = 1U;
                    goto L51;
                }

                c.V0 = 1U;
                scriptMemory.WriteU16((nuint)(c.S2 + 44U), (ushort)c.V0);
                goto L51;
                // L44 counts +26704 down by one per call and works on the node after the node at
                // +26732. While the new count is 12 or more, byte +12 of the node after that falls
                // by 20 on even counts and by 21 on odd ones (200 becomes 180 or 179). Below 12,
                // the first node's +34/+46 drop by 6 each call and the next node's u16 +50 is set
                // to 8. At count 0, the state becomes 1 and both nodes get +50 = 8 instead of the
                // move.
                L44:
                c.S1 = 2149253120U;
                c.S1 = scriptMemory.ReadU32((nuint)(c.S1 + 26732U));
                c.V0 = 2149253120U;
                c.V0 = scriptMemory.ReadU16((nuint)(c.V0 + 26704U));
                c.S1 = scriptMemory.ReadU32((nuint)c.S1);
                c.V0 = (uint)(c.V0 - 1U);
                c.At = 2149253120U;
                scriptMemory.WriteU16((nuint)(c.At + 26704U), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V1 < 12 ? 1U : 0U);
                if (c.V0 == 0U)
                {
                    c.S1 = scriptMemory.ReadU32((nuint)c.S1);
                    c.V1 = scriptMemory.ReadU8((nuint)(c.S1 + 12U));
                    c.V0 = (uint)(c.V1 + 236U);
                    scriptMemory.WriteU8((nuint)(c.S1 + 12U), (byte)c.V0);
                    c.V0 = 2149253120U;
                    c.V0 = scriptMemory.ReadU16((nuint)(c.V0 + 26704U));
                    c.V0 = c.V0 & 1U;
                    if (c.V0 == 0U)
                    {
                        c.V0 = (uint)(c.V1 - 21U);
                        goto L51;
                    }

                    c.V0 = (uint)(c.V1 - 21U);
                    scriptMemory.WriteU8((nuint)(c.S1 + 12U), (byte)c.V0);
                    goto L51;
                }

                if (c.V1 != 0U)
                {
                    c.V0 = 1U;
                }

                else
                {
                    c.V0 = 1U;
                    scriptMemory.WriteU16((nuint)(c.S2 + 44U), (ushort)c.V0);
                    c.V0 = 8U;
                    scriptMemory.WriteU16((nuint)(c.S1 + 50U), (ushort)c.V0);
                    goto L45;
                }

                c.V0 = scriptMemory.ReadU16((nuint)(c.S1 + 46U));
                c.V0 = (uint)(c.V0 - 6U);
                scriptMemory.WriteU16((nuint)(c.S1 + 46U), (ushort)c.V0);
                scriptMemory.WriteU16((nuint)(c.S1 + 34U), (ushort)c.V0);
                L45:
                c.S1 = scriptMemory.ReadU32((nuint)c.S1);
                c.V0 = 8U;
                scriptMemory.WriteU16((nuint)(c.S1 + 50U), (ushort)c.V0);
                goto L51;
                // L46 runs when S2+48 is nonzero; zero goes to L49, and both finish at L50. It
                // sets the bytes at 2147745792 - 16736, - 16783 and - 16818 to 1; the first is one
                // of L1's refuse conditions. It writes the word at 2147745792 - 13564 three times,
                // with the old value ORed with 16384, 16640 and 17152. The last write leaves the
                // old value plus 17152 (16384 | 256 | 512), which includes the 16384 bit the
                // opening skip check tests in this mode.
                L46:
                c.V0 = scriptMemory.ReadU16((nuint)(c.S2 + 48U));
                if (c.V0 == 0U)
                {
                    c.V0 = 1U;
                    goto L49;
                }

                c.V0 = 1U;
                c.A0 = 2147745792U;
                c.A0 = (uint)(c.A0 - 13564U);
                c.V1 = scriptMemory.ReadU32((nuint)(c.A0 + 0U));
                c.At = 2147745792U;
                scriptMemory.WriteU8((nuint)(c.At - 16736U), (byte)c.V0);
                c.At = 2147745792U;
                scriptMemory.WriteU8((nuint)(c.At - 16783U), (byte)c.V0);
                c.At = 2147745792U;
                scriptMemory.WriteU8((nuint)(c.At - 16818U), (byte)c.V0);
                c.V0 = c.V1 | 16384U;
                scriptMemory.WriteU32((nuint)(c.A0 + 0U), c.V0);
                c.V0 = c.V1 | 16640U;
                c.V1 = c.V1 | 17152U;
                scriptMemory.WriteU32((nuint)(c.A0 + 0U), c.V0);
                scriptMemory.WriteU32((nuint)(c.A0 + 0U), c.V1);
                goto L50;
                // Delay tick from L3: the counter at S4 (+26710) drops by one and the call ends
                // without running an opcode. When it goes from 1 to 0, the next call interprets
                // again.
                L47:
                c.V0 = scriptMemory.ReadU8((nuint)c.S4);
                c.V0 = (uint)(c.V0 - 1U);
                scriptMemory.WriteU8((nuint)c.S4, (byte)c.V0);
                goto L51;
                // Steps the script pointer at +26688 back by one onto the opcode byte and ends the
                // call, so the opcode is retried next call. L23 and L30 come here without having
                // moved past their operand.
                L48:
                c.V1 = 2149253120U;
                c.V1 = (uint)(c.V1 + 26688U);
                c.V0 = scriptMemory.ReadU32((nuint)(c.V1 + 0U));
                c.V0 = (uint)(c.V0 - 1U);
                scriptMemory.WriteU32((nuint)c.V1, c.V0);
                goto L51;
                // L49 handles the S2+48 = 0 case. It sets the word at 2149056512 + 2936 to 1,
                // which L1 checks before starting in this mode. It clears the word at 2148073472 +
                // 31016 and stores 797 at 2148073472 + 30992. It ORs 16 into the word at
                // 2147745792 - 13564, the bit the opening skip check tests when S2+48 is zero.
                L49:
                c.V0 = 1U;
                c.A0 = 2147745792U;
                c.A0 = (uint)(c.A0 - 13564U);
                c.At = 2149056512U;
                scriptMemory.WriteU32((nuint)(c.At + 2936U), c.V0);
                c.V0 = scriptMemory.ReadU32((nuint)(c.A0 + 0U));
                c.V1 = 797U;
                c.At = 2148073472U;
                scriptMemory.WriteU32((nuint)(c.At + 31016U), (uint)0U);
                c.At = 2148073472U;
                scriptMemory.WriteU32((nuint)(c.At + 30992U), c.V1);
                c.V0 = c.V0 | 16U;
                scriptMemory.WriteU32((nuint)(c.A0 + 0U), c.V0);
                // Common finish for L46 and L49: calls 2149231240 with the object pointer, clears
                // the word at 2147745792 - 14588 that L1 set to 1, then falls into the L51
                // epilogue.
                L50:
                c.A0 = c.S2;
                c.RA = 2149215948U;
                Dispatcher.Call(c, m, 2149231240U);
                c.At = 2147745792U;
                scriptMemory.WriteU32((nuint)(c.At - 14588U), (uint)0U);
            }

            // Epilogue for this body's 72-byte frame: restores RA and S0 to S4 from the slots
            // written at the start and releases the frame. Because of this restore, handlers can
            // overwrite S0, S1, S3 and S4 as long as they end here.
            L51:
            c.RA = scriptMemory.ReadU32((nuint)(c.SP + 68U));
            c.S4 = scriptMemory.ReadU32((nuint)(c.SP + 64U));
            c.S3 = scriptMemory.ReadU32((nuint)(c.SP + 60U));
            c.S2 = scriptMemory.ReadU32((nuint)(c.SP + 56U));
            c.S1 = scriptMemory.ReadU32((nuint)(c.SP + 52U));
            c.S0 = scriptMemory.ReadU32((nuint)(c.SP + 48U));
            c.SP = c.SP + 72U;
            return;
            // The labels from here on work on the object in S0 and return through their own
            // epilogues, L65 and L74, not L51. L52 calls BO2_InitializeEntity with A0 = 2149056512
            // + 1244, then clears the u16 at S0+84.
            L52:
            c.A0 = 2149056512U;
            c.A0 = (uint)(c.A0 + 1244U);
            c.RA = 2149216108U;
            SoTN_bo2.BO2_InitializeEntity(c, m);
            scriptMemory.WriteU16((nuint)(c.S0 + 84U), (ushort)(uint)0U);
            goto L65;
            L53:
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 97 ? 1U : 0U;
            if (c.V0 != 0U)
            {
                c.V0 = scriptMemory.ReadU16((nuint)(c.S0 + 48U));
                if (c.V0 == 0U)
                {
                    goto L65;
                }
            }

            c.V0 = scriptMemory.ReadU16((nuint)(c.S0 + 48U));
            if (c.V0 != 0U)
            {
                c.V0 = 1U;
            }

            else
            {
                c.V0 = 1U;
                c.At = 2149056512U;
                scriptMemory.WriteU32((nuint)(c.At + 2932U), c.V0);
                c.V0 = 96U;
                scriptMemory.WriteU16((nuint)(c.S1 + 2U), (ushort)c.V0);
            }

            // On every path the word at 2147745792 - 14152 is cleared and 1 goes to 2148073472 +
            // 29696. The word at 2147942400 + 12020 then gets 8, 4 or 2 for the first set bit, in
            // the order 1, 2, 4, of the word at 2147942400 + 12076, or 0 if none is set; 6 gives
            // 4. After that, +12028 gets 1.
            c.V1 = 2147942400U;
            c.V1 = scriptMemory.ReadU32((nuint)(c.V1 + 12076U));
            c.V0 = 1U;
            c.At = 2147745792U;
            scriptMemory.WriteU32((nuint)(c.At - 14152U), (uint)0U);
            c.At = 2148073472U;
            scriptMemory.WriteU32((nuint)(c.At + 29696U), c.V0);
            c.V0 = c.V1 & 1U;
            if (c.V0 == 0U)
            {
                c.V0 = 8U;
            }

            else
            {
                c.V0 = 8U;
                c.At = 2147942400U;
                scriptMemory.WriteU32((nuint)(c.At + 12020U), c.V0);
                c.V0 = 1U;
                goto L54;
            }

            c.V0 = c.V1 & 2U;
            if (c.V0 == 0U)
            {
                c.V0 = 4U;
            }

            else
            {
                c.V0 = 4U;
                c.At = 2147942400U;
                scriptMemory.WriteU32((nuint)(c.At + 12020U), c.V0);
                c.V0 = 1U;
                goto L54;
            }

            c.V0 = c.V1 & 4U;
            if (c.V0 == 0U)
            {
                c.V0 = 2U;
            }

            else
            {
                c.V0 = 2U;
                c.At = 2147942400U;
                scriptMemory.WriteU32((nuint)(c.At + 12020U), c.V0);
                c.V0 = 1U;
                goto L54;
            }

            c.At = 2147942400U;
            scriptMemory.WriteU32((nuint)(c.At + 12020U), (uint)0U);
            c.V0 = 1U;
            L54:
            c.At = 2147942400U;
            scriptMemory.WriteU32((nuint)(c.At + 12028U), c.V0);
            // With S0+48 nonzero, the object's u16 +44 is set to 6. With it zero, bit 0 of the
            // flag word at +26860 is set and S0+44 grows by one.
            c.V0 = scriptMemory.ReadU16((nuint)(c.S0 + 48U));
            if (c.V0 == 0U)
            {
                c.V0 = 6U;
            }

            else
            {
                c.V0 = 6U;
                scriptMemory.WriteU16((nuint)(c.S0 + 44U), (ushort)c.V0);
                goto L65;
            }

            c.V1 = scriptMemory.ReadU16((nuint)(c.S0 + 44U));
            c.V0 = 2149253120U;
            c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26860U));
            c.V1 = (uint)(c.V1 + 1U);
            c.V0 = c.V0 | 1U;
            c.At = 2149253120U;
            scriptMemory.WriteU32((nuint)(c.At + 26860U), c.V0);
            scriptMemory.WriteU16((nuint)(c.S0 + 44U), (ushort)c.V1);
            goto L65;
            // Bit 4 of the word at 2147942400 + 12076 picks the branch, and both branches first
            // clear the word at 2147942400 + 12020. With the bit set, 2 is stored there when bit 0
            // of the word at 2147745792 - 13928 is set. With it clear, flag bit 128 of +26860
            // stores 8192 there and advances S0+44. Both paths end by storing 1 at 2147942400 +
            // 12028.
            L55:
            c.V0 = 2147942400U;
            c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 12076U));
            c.V1 = 2147942400U;
            c.V1 = (uint)(c.V1 + 12020U);
            c.V0 = c.V0 & 4U;
            if (c.V0 == 0U)
            {
                scriptMemory.WriteU32((nuint)(c.V1 + 0U), (uint)0U);
            }

            else
            {
                scriptMemory.WriteU32((nuint)(c.V1 + 0U), (uint)0U);
                c.V0 = 2147745792U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 - 13928U));
                c.V0 = c.V0 & 1U;
                if (c.V0 == 0U)
                {
                    c.V0 = 2U;
                    goto L56;
                }

                c.V0 = 2U;
                scriptMemory.WriteU32((nuint)(c.V1 + 0U), c.V0);
                goto L56;
            }

            c.V0 = 2149253120U;
            c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26860U));
            c.V0 = c.V0 & 128U;
            if (c.V0 == 0U)
            {
                c.V0 = 8192U;
            }

            else
            {
                c.V0 = 8192U;
                scriptMemory.WriteU32((nuint)(c.V1 + 0U), c.V0);
                c.V0 = scriptMemory.ReadU16((nuint)(c.S0 + 44U));
                c.V0 = (uint)(c.V0 + 1U);
                scriptMemory.WriteU16((nuint)(c.S0 + 44U), (ushort)c.V0);
            }

            L56:
            c.V0 = 1U;
            goto L64;
            // Below a signed A0 of 232, this stores 8192 at 2147942400 + 12020 and 1 at + 12028
            // and stops. From 232 on, it clears +12020 and sets the u16 S1+2 to 232 minus the u16
            // at A1+10 (200 gives 32). Unless the word at 2148073472 + 31756 is 25, it calls
            // 2149231544 with A0 = 2149056512 + 3212 and A1 = S0, and copies S0+86 to S1+86. S0+44
            // then becomes 4.
            L57:
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 232 ? 1U : 0U;
            if (c.V0 == 0U)
            {
                c.V0 = 8192U;
            }

            else
            {
                c.V0 = 8192U;
                c.At = 2147942400U;
                scriptMemory.WriteU32((nuint)(c.At + 12020U), c.V0);
                c.V0 = 1U;
                goto L64;
            }

            c.At = 2147942400U;
            scriptMemory.WriteU32((nuint)(c.At + 12020U), (uint)0U);
            c.V1 = scriptMemory.ReadU16((nuint)(c.A1 + 10U));
            c.V0 = 232U;
            uint stopLimit = c.V0;
            uint actorY = c.V1;
            c.V0 = (uint)(stopLimit - actorY);
            scriptMemory.WriteU16((nuint)(c.S1 + 2U), (ushort)c.V0);
            c.V1 = 2148073472U;
            c.V1 = scriptMemory.ReadU32((nuint)(c.V1 + 31756U));
            c.V0 = 25U;
            if (c.V1 != c.V0)
            {
                c.A0 = 2149056512U;
                c.A0 = (uint)(c.A0 + 3212U);
                c.A1 = c.S0;
                c.RA = 2149216584U;
                Dispatcher.Call(c, m, 2149231544U);
                c.V0 = scriptMemory.ReadU16((nuint)(c.S0 + 86U));
                scriptMemory.WriteU16((nuint)(c.S1 + 86U), (ushort)c.V0);
            }

            c.V0 = 4U;
            scriptMemory.WriteU16((nuint)(c.S0 + 44U), (ushort)c.V0);
            c.V0 = 1U;
            goto L64;
            // Does the same conditional call and copy as L57, then clears +12020 and stores 1 at
            // +12028. Flag bit 64 of +26860 calls func_801AB6C8 with A0 = 5.
            L58:
            c.V1 = 2148073472U;
            c.V1 = scriptMemory.ReadU32((nuint)(c.V1 + 31756U));
            c.V0 = 25U;
            if (c.V1 != c.V0)
            {
                c.A0 = 2149056512U;
                c.A0 = (uint)(c.A0 + 3212U);
                c.A1 = c.S0;
                c.RA = 2149216648U;
                Dispatcher.Call(c, m, 2149231544U);
                c.V0 = scriptMemory.ReadU16((nuint)(c.S0 + 86U));
                scriptMemory.WriteU16((nuint)(c.S1 + 86U), (ushort)c.V0);
            }

            c.V0 = 2149253120U;
            c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26860U));
            c.V1 = 1U;
            c.At = 2147942400U;
            scriptMemory.WriteU32((nuint)(c.At + 12020U), (uint)0U);
            c.At = 2147942400U;
            scriptMemory.WriteU32((nuint)(c.At + 12028U), c.V1);
            c.V0 = c.V0 & 64U;
            if (c.V0 == 0U)
            {
                goto L65;
            }

            c.A0 = 5U;
            c.RA = 2149216708U;
            SoTN_bo2.func_801AB6C8(c, m);
            goto L65;
            // Calls 2149231544 with A0 = 2149056512 + 3224 and A1 = S0. A zero result stores 1 at
            // 2147745792 - 14152 and at 2149056512 + 2732, clears 2148073472 + 29696 and calls
            // 2149231240 with S0. A nonzero result copies S0+86 to S1+86 unless the word at
            // 2148073472 + 31756 is 25, then clears +12020 and stores 1 at +12028 through L62 to
            // L64.
            L59:
            c.A0 = 2149056512U;
            c.A0 = (uint)(c.A0 + 3224U);
            c.A1 = c.S0;
            c.RA = 2149216732U;
            Dispatcher.Call(c, m, 2149231544U);
            if (c.V0 != 0U)
            {
                c.V0 = 25U;
            }

            else
            {
                c.V0 = 25U;
                c.V0 = 1U;
                c.At = 2147745792U;
                scriptMemory.WriteU32((nuint)(c.At - 14152U), c.V0);
                c.At = 2148073472U;
                scriptMemory.WriteU32((nuint)(c.At + 29696U), (uint)0U);
                c.At = 2149056512U;
                scriptMemory.WriteU32((nuint)(c.At + 2732U), c.V0);
                c.A0 = c.S0;
                c.RA = 2149216776U;
                Dispatcher.Call(c, m, 2149231240U);
                goto L65;
            }

            c.V1 = 2148073472U;
            c.V1 = scriptMemory.ReadU32((nuint)(c.V1 + 31756U));
            if (c.V1 == c.V0)
            {
                c.V0 = 1U;
                goto L63;
            }

            c.V0 = 1U;
            c.V0 = scriptMemory.ReadU16((nuint)(c.S0 + 86U));
            scriptMemory.WriteU16((nuint)(c.S1 + 86U), (ushort)c.V0);
            goto L62;
            // First stores 2 at +12020 when bit 4 of +12076 and bit 0 of the word at 2147745792 -
            // 13928 are both set. If bit 0 of the word at 2147942400 + 12064 is set, it ORs bit 0
            // into +26860 and advances S0+44. Either way, it continues through the shared tails
            // below.
            L60:
            c.V0 = 2147942400U;
            c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 12076U));
            c.V0 = c.V0 & 4U;
            if (c.V0 != 0U)
            {
                c.V0 = 2147745792U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 - 13928U));
                c.V0 = c.V0 & 1U;
                if (c.V0 == 0U)
                {
                    c.V0 = 2U;
                }

                else
                {
                    c.V0 = 2U;
                    c.At = 2147942400U;
                    scriptMemory.WriteU32((nuint)(c.At + 12020U), c.V0);
                }
            }

            c.V0 = 2147942400U;
            c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 12064U));
            c.V0 = c.V0 & 1U;
            if (c.V0 == 0U)
            {
                c.V0 = 1U;
                goto L63;
            }

            c.V0 = 1U;
            c.V1 = scriptMemory.ReadU16((nuint)(c.S0 + 44U));
            c.V0 = 2149253120U;
            c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26860U));
            c.V1 = (uint)(c.V1 + 1U);
            c.V0 = c.V0 | 1U;
            c.At = 2149253120U;
            scriptMemory.WriteU32((nuint)(c.At + 26860U), c.V0);
            scriptMemory.WriteU16((nuint)(c.S0 + 44U), (ushort)c.V1);
            goto L62;
            // Opens with the same conditional store of 2 as L60. Flag bit 4096 of +26860 then
            // stores 1 at 2147745792 - 14152, clears 2148073472 + 29696 and calls 2149231240 with
            // S0, skipping the tails. Without that bit, the path goes through L62.
            L61:
            c.V0 = 2147942400U;
            c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 12076U));
            c.V0 = c.V0 & 4U;
            if (c.V0 != 0U)
            {
                c.V0 = 2147745792U;
                c.V0 = scriptMemory.ReadU32((nuint)(c.V0 - 13928U));
                c.V0 = c.V0 & 1U;
                if (c.V0 == 0U)
                {
                    c.V0 = 2U;
                }

                else
                {
                    c.V0 = 2U;
                    c.At = 2147942400U;
                    scriptMemory.WriteU32((nuint)(c.At + 12020U), c.V0);
                }
            }

            c.V0 = 2149253120U;
            c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26860U));
            c.V0 = c.V0 & 4096U;
            if (c.V0 == 0U)
            {
                c.V0 = 1U;
            }

            else
            {
                c.V0 = 1U;
                c.At = 2147745792U;
                scriptMemory.WriteU32((nuint)(c.At - 14152U), c.V0);
                c.At = 2148073472U;
                scriptMemory.WriteU32((nuint)(c.At + 29696U), (uint)0U);
                c.A0 = c.S0;
                c.RA = 2149217036U;
                Dispatcher.Call(c, m, 2149231240U);
                goto L65;
            }

            // L62 to L64 are shared tails: L62 sets V0 = 1, L63 clears the word at 2147942400 +
            // 12020, and L64 stores V0 at 2147942400 + 12028. Entering at a lower label skips the
            // earlier steps.
            L62:
            c.V0 = 1U;
            L63:
            c.At = 2147942400U;
            scriptMemory.WriteU32((nuint)(c.At + 12020U), (uint)0U);
            L64:
            c.At = 2147942400U;
            scriptMemory.WriteU32((nuint)(c.At + 12028U), c.V0);
            // Epilogue for the 32-byte frame these bodies use: RA from SP+24, S1 from SP+20 and S0
            // from SP+16.
            L65:
            c.RA = scriptMemory.ReadU32((nuint)(c.SP + 24U));
            c.S1 = scriptMemory.ReadU32((nuint)(c.SP + 20U));
            c.S0 = scriptMemory.ReadU32((nuint)(c.SP + 16U));
            c.SP = c.SP + 32U;
            return;
            // Calls BO2_InitializeEntity with A0 = 2149056512 + 1292, then sets up the object. The
            // u16 cast keeps the low 16 bits of 4294934533, so S0+84 gets 32773. S0+86 gets 1,
            // S0+90 gets 90, S0+22 gets 554, byte +25 gets 8 and the byte counter +108 gets 0.
            L66:
            c.A0 = 2149056512U;
            c.A0 = (uint)(c.A0 + 1292U);
            c.RA = 2149217208U;
            SoTN_bo2.BO2_InitializeEntity(c, m);
            c.V0 = 4294934533U;
            scriptMemory.WriteU16((nuint)(c.S0 + 84U), (ushort)c.V0);
            c.V0 = 1U;
            scriptMemory.WriteU16((nuint)(c.S0 + 86U), (ushort)c.V0);
            c.V0 = 90U;
            scriptMemory.WriteU16((nuint)(c.S0 + 90U), (ushort)c.V0);
            c.V0 = 554U;
            scriptMemory.WriteU16((nuint)(c.S0 + 22U), (ushort)c.V0);
            c.V0 = 8U;
            scriptMemory.WriteU8((nuint)(c.S0 + 25U), (byte)c.V0);
            scriptMemory.WriteU8((nuint)(c.S0 + 108U), 0);
            goto L74;
            // Flag bit 128 of +26860 calls func_801AB6C8 with A0 = 2. L68, L69, L70 and L71 follow
            // the same pattern with bits 4, 8, 32 and 256 and arguments 3, 4, 5 and 6.
            L67:
            c.V0 = 2149253120U;
            c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26860U));
            c.V0 = c.V0 & 128U;
            if (c.V0 == 0U)
            {
                goto L74;
            }

            c.A0 = 2U;
            c.RA = 2149217288U;
            SoTN_bo2.func_801AB6C8(c, m);
            goto L74;
            // The byte at S0+108 counts up by one per call while it is below 128, so it stops at
            // 128. L68 and L70 to L73 each call 2149231544 with A1 = S0, and A0 one of several
            // addresses from 2149056512 + 3112 on, before their checks.
            L68:
            c.V0 = scriptMemory.ReadU8((nuint)(c.S0 + 108U));
            c.V0 = c.V0 < 128U ? 1U : 0U;
            if (c.V0 != 0U)
            {
                c.V0 = scriptMemory.ReadU8((nuint)(c.S0 + 108U));
                c.V0 = (uint)(c.V0 + 1U);
                scriptMemory.WriteU8((nuint)(c.S0 + 108U), (byte)c.V0);
            }

            c.A0 = 2149056512U;
            c.A0 = (uint)(c.A0 + 3112U);
            c.A1 = c.S0;
            c.RA = 2149217348U;
            Dispatcher.Call(c, m, 2149231544U);
            c.V0 = 2149253120U;
            c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26860U));
            c.V0 = c.V0 & 4U;
            if (c.V0 == 0U)
            {
                c.V0 = 1U;
                goto L74;
            }

            c.V0 = 1U;
            // Bit 4 also sets S0+86 to 1 before the call; L71 does the same for bit 256.
            scriptMemory.WriteU16((nuint)(c.S0 + 86U), (ushort)c.V0);
            c.A0 = 3U;
            c.RA = 2149217384U;
            SoTN_bo2.func_801AB6C8(c, m);
            goto L74;
            // Flag bit 8 calls func_801AB6C8 with A0 = 4; nothing else changes.
            L69:
            c.V0 = 2149253120U;
            c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26860U));
            c.V0 = c.V0 & 8U;
            if (c.V0 == 0U)
            {
                goto L74;
            }

            c.A0 = 4U;
            c.RA = 2149217424U;
            SoTN_bo2.func_801AB6C8(c, m);
            goto L74;
            L70:
            c.A0 = 2149056512U;
            c.A0 = (uint)(c.A0 + 3120U);
            c.A1 = c.S0;
            c.RA = 2149217448U;
            Dispatcher.Call(c, m, 2149231544U);
            c.V0 = 2149253120U;
            c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26860U));
            c.V0 = c.V0 & 32U;
            if (c.V0 == 0U)
            {
                goto L74;
            }

            c.A0 = 5U;
            c.RA = 2149217480U;
            SoTN_bo2.func_801AB6C8(c, m);
            goto L74;
            L71:
            c.A0 = 2149056512U;
            c.A0 = (uint)(c.A0 + 3152U);
            c.A1 = c.S0;
            c.RA = 2149217504U;
            Dispatcher.Call(c, m, 2149231544U);
            c.V0 = 2149253120U;
            c.V0 = scriptMemory.ReadU32((nuint)(c.V0 + 26860U));
            c.V0 = c.V0 & 256U;
            if (c.V0 == 0U)
            {
                c.V0 = 1U;
                goto L74;
            }

            c.V0 = 1U;
            scriptMemory.WriteU16((nuint)(c.S0 + 86U), (ushort)c.V0);
            c.A0 = 6U;
            c.RA = 2149217540U;
            SoTN_bo2.func_801AB6C8(c, m);
            goto L74;
            // While byte S0+108 is 9 or more, it drops by one per call. Once it is below 9, S0+44
            // becomes 7, u16 +22 becomes 351, byte +24 becomes 80 and +108 is reset to 96.
            L72:
            c.A0 = 2149056512U;
            c.A0 = (uint)(c.A0 + 3112U);
            c.A1 = c.S0;
            c.RA = 2149217564U;
            Dispatcher.Call(c, m, 2149231544U);
            c.V0 = scriptMemory.ReadU8((nuint)(c.S0 + 108U));
            c.V0 = c.V0 < 9U ? 1U : 0U;
            if (c.V0 != 0U)
            {
                c.V0 = 7U;
            }

            else
            {
                c.V0 = 7U;
                c.V0 = scriptMemory.ReadU8((nuint)(c.S0 + 108U));
                c.V0 = (uint)(c.V0 - 1U);
                scriptMemory.WriteU8((nuint)(c.S0 + 108U), (byte)c.V0);
                goto L74;
            }

            scriptMemory.WriteU16((nuint)(c.S0 + 44U), (ushort)c.V0);
            c.V0 = 351U;
            scriptMemory.WriteU16((nuint)(c.S0 + 22U), (ushort)c.V0);
            c.V0 = 80U;
            scriptMemory.WriteU8((nuint)(c.S0 + 24U), (byte)c.V0);
            c.V0 = 96U;
            scriptMemory.WriteU8((nuint)(c.S0 + 108U), (byte)c.V0);
            goto L74;
            // While byte S0+108 is nonzero, it drops by 2 per call, since adding 254 wraps in the
            // byte (6 becomes 4). At 0, this calls 2149231240 with S0.
            L73:
            c.A0 = 2149056512U;
            c.A0 = (uint)(c.A0 + 3112U);
            c.A1 = c.S0;
            c.RA = 2149217652U;
            Dispatcher.Call(c, m, 2149231544U);
            c.V0 = scriptMemory.ReadU8((nuint)(c.S0 + 108U));
            if (c.V0 != 0U)
            {
                c.V0 = scriptMemory.ReadU8((nuint)(c.S0 + 108U));
                c.V0 = (uint)(c.V0 + 254U);
                scriptMemory.WriteU8((nuint)(c.S0 + 108U), (byte)c.V0);
            }

            else
            {
                c.A0 = c.S0;
                c.RA = 2149217696U;
                Dispatcher.Call(c, m, 2149231240U);
            }

            // Epilogue for the 24-byte frame: RA from SP+20 and S0 from SP+16.
            L74:
            c.RA = scriptMemory.ReadU32((nuint)(c.SP + 20U));
            c.S0 = scriptMemory.ReadU32((nuint)(c.SP + 16U));
            c.SP = c.SP + 24U;
        }
    }
}
