/*
 * Runs one call's worth of work for a cutscene entity whose pointer arrives in A0 and stays in S2.
 * First an entry check may force the entity back to step 1; then the halfword step at entity+0x2C
 * picks a handler from an eight-word address table at 0x801B0664, which the switch maps to
 * labelled blocks. Script blocks read a byte stream through the pointer word at 0x801D0000-0x4978:
 * bytes below 0x19 index a second table at 0x801B0684, and larger bytes draw one character each.
 * Script opcodes set, clear and wait on a shared flag word at 0x801D0000-0x48CC, and the actor
 * blocks test and set the same word. A nonzero word at 0x801D0000-0x497C puts the script in
 * pass-through mode, where waits pass and display opcodes only consume their operands.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_nz0
{
    /// <summary>
    /// Each member labels one block of the switch in NZ0_EntityCutscene_Impl. The two resolvers
    /// below turn a code address read from a jump table into one of these labels, and Unknown
    /// covers any address they do not list.
    /// </summary>
    private enum EntityCutsceneBlock
    {
        /// <summary>
        /// Fallback label: the switch hands the unmatched address to Dispatcher.Call and returns at
        /// once, without running the Exit block.
        /// </summary>
        Unknown,
        StepInit,
        ScriptBegin,
        ScriptNext,
        ScriptSetStep,
        ScriptNewLine,
        ScriptSetSpeed,
        ScriptSetWait,
        ScriptHideWindow,
        ScriptShowPortrait,
        ScriptClosePortrait,
        ScriptSetPosition,
        ScriptCloseDialog,
        ScriptPlaySound,
        /// <summary>
        /// Reached only from other blocks, never from a table. It advances the script pointer by
        /// two, so an operand pair is consumed with no effect.
        /// </summary>
        ScriptSkipTwo,
        ScriptWaitIdle,
        ScriptWaitBusy,
        /// <summary>
        /// Reached only from the two wait opcodes. It steps the script pointer back onto the opcode
        /// byte, so that opcode runs again on the next call.
        /// </summary>
        ScriptRetry,
        ScriptSetEnd,
        ScriptJumpIndirect,
        ScriptJump,
        /// <summary>
        /// Shared tail of both jump opcodes. It expects V1 to hold the address of the four target
        /// bytes.
        /// </summary>
        ScriptJumpTarget,
        ScriptTakeFlag,
        ScriptSetFlag,
        ScriptStopRunning,
        ScriptLoadTPage,
        ScriptSoundBody,
        ScriptReset,
        ScriptClearFlag,
        ScriptWaitFlag,
        /// <summary>
        /// Taken for every script byte of 0x19 or more. It is not in either address table.
        /// </summary>
        ScriptDrawChar,
        StepScaleAvatar,
        StepOpenWindow,
        StepCloseWindow,
        StepPortrait,
        /// <summary>
        /// PortraitAlloc, PortraitFade and WindowFade are chosen by StepPortrait from the substep
        /// halfword at entity+0x2E. None of them is in an address table.
        /// </summary>
        PortraitAlloc,
        /// <summary>
        /// Used by StepInit and PortraitAlloc to remove the entity without the global writes that
        /// StepDestroy makes.
        /// </summary>
        Destroy,
        PortraitInit,
        PortraitFade,
        PortraitNextSubStep,
        WindowFade,
        /// <summary>
        /// Shared tail: expects V0 to be nonzero while work remains, and sets the step back to 1
        /// once it is zero.
        /// </summary>
        StepDoneCheck,
        StepShrink,
        ScriptDelay,
        ScriptRewindPointer,
        StepDestroy,
        /// <summary>
        /// Unwinds the 0x48-byte frame. It is also the opcode table's target 0x801B8DE8 and the
        /// choice for any step of 8 or more.
        /// </summary>
        Exit,
        /// <summary>
        /// The Actor blocks work on an entity held in S0 rather than S2. They leave through
        /// ActorExit, which unwinds a 0x20-byte frame.
        /// </summary>
        ActorInit,
        ActorWaitFlag,
        ActorStart,
        ActorStoreStep,
        ActorWalkToSpot,
        ActorWalkOn,
        ActorWaitBit3,
        ActorWaitBit4,
        ActorWaitBit5,
        ActorWaitBit6,
        ActorWaitBit7,
        ActorWaitBit8,
        ActorWaitBit9,
        ActorWaitBit10,
        ActorWaitBit11,
        ActorWalkAway,
        ActorAdvance,
        ActorLeave,
        ActorExit,
    }

    /// <summary>
    /// Entered with the entity pointer in A0. The prologue reserves 0x48 bytes and saves S0 to S4
    /// and RA at SP+0x30 to SP+0x44, which Exit reloads; SP+0x10 to SP+0x2C stay free for outgoing
    /// stack arguments and for ScriptDrawChar's rectangle. The switch loop keeps running blocks
    /// until one returns, so a single call can execute many script opcodes but stops at the first
    /// block that goes to Exit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void NZ0_EntityCutscene_Impl(CpuContext c, IMemory m)
    {
        // All memory access goes through PSMemory's typed reads and writes. An IMemory of any
        // other type makes this cast throw.
        PSMemory ms = (PSMemory)m;
        c.SP = c.SP - 0x48u;
        ms.WriteU32(c.SP + 0x38u, c.S2);
        // S2 holds the entity pointer for the whole call. Every +0x2C (step) and +0x2E (substep)
        // access below is relative to it.
        c.S2 = c.A0;
        ms.WriteU32(c.SP + 0x44u, c.RA);
        ms.WriteU32(c.SP + 0x40u, c.S4);
        ms.WriteU32(c.SP + 0x3Cu, c.S3);
        ms.WriteU32(c.SP + 0x34u, c.S1);
        ms.WriteU32(c.SP + 0x30u, c.S0);
        // The entry check runs only when the step is nonzero. The forced restart also needs the
        // word at 0x801D0000-0x48C4 to be nonzero (PortraitAlloc sets it to 1; StepInit and
        // ScriptReset clear it) and the pass-through word at 0x801D0000-0x497C to be zero. Once
        // the restart fires it sets that word, which blocks it until StepInit or ScriptReset
        // clears it again.
        c.V0 = ms.ReadU16(c.S2 + 0x2Cu);
        if (c.V0 != 0u) {
            c.V0 = 0x801D_0000u;
            c.V0 = ms.ReadU32(c.V0 - 0x48C4u);
            if (c.V0 != 0u) {
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x497Cu);
                if (c.V0 == 0u) {
                    c.V0 = 0x8004_0000u;
                    // This condition passes when bit 0x100 of the word at 0x80040000-0x34FC is set
                    // (StepDestroy sets it). Failing that, it passes when the word at
                    // 0x80040000-0x4220 is nonzero. V0 holds whichever value was tested.
                    c.V0 = ms.ReadU32(c.V0 - 0x34FCu);
                    c.V0 = c.V0 & 0x100u;
                    if (c.V0 == 0u) {
                        c.V0 = 0x8004_0000u;
                        c.V0 = ms.ReadU32(c.V0 - 0x4220u);
                    }
                    if (c.V0 != 0u) {
                        // Last gate: the halfword at 0x80097494 must equal exactly 0x800. Any
                        // other value changes nothing except setting V0 to 1.
                        c.V1 = 0x8009_0000u;
                        c.V1 = ms.ReadU16(c.V1 + 0x7494u);
                        c.V0 = 0x800u;
                        if (c.V1 != c.V0) {
                            c.V0 = 1u;
                        } else {
                            // Restart path. Setting 0x801D0000-0x497C to 1 switches the script
                            // blocks to pass-through mode. The routine whose address is stored at
                            // 0x80040000-0x384C is called with entity+0x64. It is then called
                            // again for each of the words at 0x801D0000-0x4944 and -0x4948 that is
                            // not -1. ScriptClosePortrait and PortraitFade make the same call and
                            // then store -1, so -1 marks a slot with nothing to pass.
                            c.V0 = 1u;
                            c.S0 = 0x8004_0000u;
                            c.S0 = c.S0 - 0x384Cu;
                            c.A0 = ms.ReadU32(c.S2 + 0x64u);
                            c.V1 = ms.ReadU32(c.S0);
                            c.At = 0x801D_0000u;
                            ms.WriteU32(c.At - 0x497Cu, c.V0);
                            c.S1 = 0xFFFF_FFFFu;
                            c.RA = 0x801B_7E10u;
                            Dispatcher.Call(c, m, c.V1);
                            // XOR flips bit 0x800000 of entity+0x34 rather than setting it;
                            // StepInit set that bit together with 0x2000.
                            c.V0 = ms.ReadU32(c.S2 + 0x34u);
                            c.V1 = 0x80_0000u;
                            c.V0 = c.V0 ^ c.V1;
                            ms.WriteU32(c.S2 + 0x34u, c.V0);
                            c.A0 = 0x801D_0000u;
                            c.A0 = ms.ReadU32(c.A0 - 0x4944u);
                            if (c.A0 != c.S1) {
                                c.V0 = ms.ReadU32(c.S0);
                                c.RA = 0x801B_7E44u;
                                Dispatcher.Call(c, m, c.V0);
                            }
                            c.A0 = 0x801D_0000u;
                            c.A0 = ms.ReadU32(c.A0 - 0x4948u);
                            if (c.A0 != c.S1) {
                                c.V0 = ms.ReadU32(c.S0);
                                c.RA = 0x801B_7E68u;
                                Dispatcher.Call(c, m, c.V0);
                            }
                            // Calls the routine at 0x80040000-0x3824 with 0xA; ScriptSoundBody
                            // calls the same routine with its combined operand. It then sets the
                            // step to 1 and the substep to 0.
                            c.V0 = 0x8004_0000u;
                            c.V0 = ms.ReadU32(c.V0 - 0x3824u);
                            c.A0 = 0xAu;
                            c.RA = 0x801B_7E7Cu;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = 1u;
                            ms.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                            ms.WriteU16(c.S2 + 0x2Eu, (ushort)0);
                        }
                    }
                }
            }
            // Re-reads the step, which the restart path may just have set to 1. While the step is
            // nonzero and the halfword at 0x801D0000-0x493C is nonzero, CutsceneRun_nz0 runs
            // before the step handler. ScriptStopRunning clears that halfword.
            c.V0 = ms.ReadU16(c.S2 + 0x2Cu);
            if (c.V0 != 0u) {
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU16(c.V0 - 0x493Cu);
                if (c.V0 != 0u) {
                    c.RA = 0x801B_7EB4u;
                    CutsceneRun_nz0(c, m);
                }
            }
        }
        EntityCutsceneBlock block;
        // Steps 0 to 7 index the eight words at 0x801B0664; any higher step goes straight to Exit.
        // Example: step 3 reads the word at 0x801B0670, and ResolveCutsceneStep turns that address
        // into a label.
        c.V1 = ms.ReadU16(c.S2 + 0x2Cu);
        c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            block = EntityCutsceneBlock.Exit;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801B_0000u;
            c.At = c.At + c.V0;
            c.V0 = ms.ReadU32(c.At + 0x664u);
            block = ResolveCutsceneStep(c.V0);
        }
        // Each case sets block and breaks to loop again; only Unknown, Exit and ActorExit return.
        // Blocks that go back to ScriptNext keep reading opcodes within the same call.
        while (true) {
            switch (block) {
            case EntityCutsceneBlock.Unknown:
                Dispatcher.Call(c, m, c.V0);
                return;
            case EntityCutsceneBlock.StepInit:
                // An entity at this step is destroyed if the byte at 0x80040000-0x418F is nonzero
                // (StepDestroy sets it to 1) or if the word at 0x80040000-0x3660 is nonzero.
                c.V0 = 0x8004_0000u;
                c.V0 = ms.ReadU8(c.V0 - 0x418Fu);
                if (c.V0 != 0u) {
                    block = EntityCutsceneBlock.Destroy;
                    break;
                }
                c.V0 = 0x8004_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x3660u);
                if (c.V0 != 0u) {
                    block = EntityCutsceneBlock.Destroy;
                    break;
                }
                // SetCutsceneScript_nz0 gets 0x80183B0C, and only the low byte of its result is
                // tested. A zero leaves the step unchanged, so the same attempt repeats on the
                // next call.
                c.A0 = 0x8018_0000u;
                c.A0 = c.A0 + 0x3B0Cu;
                c.RA = 0x801B_7F18u;
                SetCutsceneScript_nz0(c, m);
                c.V0 = c.V0 & 0xFFu;
                if (c.V0 == 0u) {
                    c.A0 = 0x80_0000u;
                    block = EntityCutsceneBlock.Exit;
                    break;
                }
                // On success, three cells are cleared: the flag word, the 0x801D0000-0x48C4 gate
                // and the pass-through word. The word at 0x80040000-0x38FC is set to 1
                // (StepDestroy clears it), bits 0x800000 and 0x2000 are set in entity+0x34, and
                // the step advances by one.
                c.A0 = 0x80_0000u;
                c.A0 = c.A0 | 0x2000u;
                c.V0 = ms.ReadU32(c.S2 + 0x34u);
                c.V1 = 1u;
                c.At = 0x801D_0000u;
                ms.WriteU32(c.At - 0x48CCu, 0u);
                c.At = 0x801D_0000u;
                ms.WriteU32(c.At - 0x48C4u, 0u);
                c.At = 0x801D_0000u;
                ms.WriteU32(c.At - 0x497Cu, 0u);
                c.At = 0x8004_0000u;
                ms.WriteU32(c.At - 0x38FCu, c.V1);
                c.V0 = c.V0 | c.A0;
                ms.WriteU32(c.S2 + 0x34u, c.V0);
                c.V0 = ms.ReadU16(c.S2 + 0x2Cu);
                // entity+0x64 takes the word at 0x801D0000-0x4940; the entry check's restart
                // passes this saved value to the routine at 0x80040000-0x384C.
                c.V1 = 0x801D_0000u;
                c.V1 = ms.ReadU32(c.V1 - 0x4940u);
                c.V0 = c.V0 + 1u;
                ms.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                ms.WriteU32(c.S2 + 0x64u, c.V1);
                block = EntityCutsceneBlock.Exit;
                break;
            case EntityCutsceneBlock.ScriptBegin:
                // Loads the four bases the script blocks use. S4 = 0x801CB69E is the wait byte
                // (0x801D0000-0x4962). S1 = S4-0x16 = 0x801CB688 is the script pointer word
                // (0x801D0000-0x4978). S0 = S4-0xC = 0x801CB692 (0x801D0000-0x496E) and S3 =
                // S4-0x12 = 0x801CB68C (0x801D0000-0x4974). No other block sets them. Offsets such
                // as S1+0x16 and S3-0x4 name the same cells through other bases.
                c.S4 = 0x801D_0000u;
                c.S4 = c.S4 - 0x4962u;
                c.S1 = c.S4 - 0x16u;
                c.S0 = c.S4 - 0xCu;
                c.S3 = c.S4 - 0x12u;
                block = EntityCutsceneBlock.ScriptNext;
                break;
            case EntityCutsceneBlock.ScriptNext:
                // A nonzero wait byte normally costs one call: ScriptDelay decrements it and
                // exits. In pass-through mode the wait is ignored and reading continues.
                Interrupts.Poll(c, m);
                c.V0 = ms.ReadU8(c.S4);
                if (c.V0 != 0u) {
                    c.V0 = 0x801D_0000u;
                    c.V0 = ms.ReadU32(c.V0 - 0x497Cu);
                    if (c.V0 == 0u) {
                        block = EntityCutsceneBlock.ScriptDelay;
                        break;
                    }
                }
                // Fetches one byte and post-increments the pointer. Bytes 0x19 and up draw a
                // character; lower bytes index the 25 words at 0x801B0684. Example: byte 0x0B
                // reads the word at 0x801B06B0, while byte 0x41 goes to ScriptDrawChar. V1 and A2
                // keep the byte for ScriptDrawChar.
                c.V0 = ms.ReadU32(c.S1);
                c.V1 = c.V0 + 1u;
                ms.WriteU32(c.S1, c.V1);
                c.A2 = ms.ReadU8(c.V0);
                c.V1 = c.A2 & 0xFFFFu;
                c.V0 = (uint)(c.V1 < 0x19u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = c.V1 << 2;
                    block = EntityCutsceneBlock.ScriptDrawChar;
                    break;
                }
                c.V0 = c.V1 << 2;
                c.At = 0x801B_0000u;
                c.At = c.At + c.V0;
                c.V0 = ms.ReadU32(c.At + 0x684u);
                block = ResolveCutsceneOpcode(c.V0);
                break;
            case EntityCutsceneBlock.ScriptSetStep:
                // Sets the step to 7 and ends the call, in either mode.
                c.V0 = 7u;
                ms.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                block = EntityCutsceneBlock.Exit;
                break;
            case EntityCutsceneBlock.ScriptNewLine:
                // Does nothing more in pass-through mode. Otherwise the halfword at
                // 0x801D0000-0x496E, which grows by 2 per character, is reset from
                // 0x801D0000-0x496C. While bit 0 of 0x801D0000-0x4966 is clear, 0xC is also added
                // to 0x801D0000-0x4972.
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x497Cu);
                if (c.V0 != 0u) {
                    block = EntityCutsceneBlock.ScriptNext;
                    break;
                }
                c.V0 = ms.ReadU16(c.S0 + 0x8u);
                c.V1 = ms.ReadU16(c.S0 + 0x2u);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u) {
                    ms.WriteU16(c.S0, (ushort)c.V1);
                } else {
                    ms.WriteU16(c.S0, (ushort)c.V1);
                    c.V0 = ms.ReadU16(c.S0 - 0x4u);
                    c.V0 = c.V0 + 0xCu;
                    ms.WriteU16(c.S0 - 0x4u, (ushort)c.V0);
                }
                // The line counter at 0x801D0000-0x496A runs from 0 to 4 and wraps: after the
                // increment, a signed value of 5 or more becomes 0. ScriptDrawChar multiplies this
                // counter by 12 for its third argument.
                c.V0 = ms.ReadU16(c.S0 + 0x4u);
                c.V0 = c.V0 + 1u;
                ms.WriteU16(c.S0 + 0x4u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                if (c.V0 == 0u) {
                    ms.WriteU16(c.S0 + 0x4u, (ushort)0);
                }
                c.RA = 0x801B_8060u;
                CutsceneUnk4_nz0(c, m);
                // While bit 0 of 0x801D0000-0x4966 is clear, a counter below 4 lets reading
                // continue in the same call, and reaching 4 sets that bit. Once the bit is set,
                // every new line clears 0x801D0000-0x4968 and the substep, advances the step and
                // ends the call. Example: counter 2 becomes 3 and reading goes on; 3 becomes 4,
                // the bit is set and the step advances.
                c.V1 = ms.ReadU16(c.S0 + 0x8u);
                c.V0 = c.V1 & 1u;
                if (c.V0 == 0u) {
                    c.V0 = (uint)(short)ms.ReadU16(c.S0 + 0x4u);
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = c.V1 | 1u;
                        block = EntityCutsceneBlock.ScriptNext;
                        break;
                    }
                    c.V0 = c.V1 | 1u;
                    ms.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
                }
                ms.WriteU16(c.S0 + 0x6u, (ushort)0);
                c.V0 = ms.ReadU16(c.S2 + 0x2Cu);
                ms.WriteU16(c.S2 + 0x2Eu, (ushort)0);
                c.V0 = c.V0 + 1u;
                ms.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                block = EntityCutsceneBlock.Exit;
                break;
            case EntityCutsceneBlock.ScriptSetSpeed:
                // Stores the next script byte at 0x801D0000-0x4961. ScriptDrawChar copies this
                // byte into the wait byte after each character, so it sets the pause between
                // characters.
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x4978u);
                c.V1 = c.V0 + 1u;
                c.At = 0x801D_0000u;
                ms.WriteU32(c.At - 0x4978u, c.V1);
                c.V0 = ms.ReadU8(c.V0);
                c.At = 0x801D_0000u;
                ms.WriteU8(c.At - 0x4961u, (byte)c.V0);
                block = EntityCutsceneBlock.ScriptNext;
                break;
            case EntityCutsceneBlock.ScriptSetWait:
                // S4-0x16 is the script pointer word. The operand becomes the wait byte at S4. In
                // normal mode the call then ends, so the countdown starts on the next call; in
                // pass-through mode reading carries on.
                c.V1 = ms.ReadU32(c.S4 - 0x16u);
                c.V0 = c.V1 + 1u;
                ms.WriteU32(c.S4 - 0x16u, c.V0);
                c.V0 = ms.ReadU8(c.V1);
                c.V1 = 0x801D_0000u;
                c.V1 = ms.ReadU32(c.V1 - 0x497Cu);
                if (c.V1 != 0u) {
                    ms.WriteU8(c.S4, (byte)c.V0);
                    block = EntityCutsceneBlock.ScriptNext;
                    break;
                }
                ms.WriteU8(c.S4, (byte)c.V0);
                block = EntityCutsceneBlock.Exit;
                break;
            case EntityCutsceneBlock.ScriptHideWindow:
                // Skipped in pass-through mode. Otherwise it starts from the node whose address is
                // at 0x801D0000-0x4960 and writes 8 to halfword +0x32 of five nodes in a row,
                // following the link word at +0 of each. S0 counts 1 to 5, and the loop stops
                // after the fifth write.
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x497Cu);
                if (c.V0 != 0u) {
                    c.V1 = 8u;
                    block = EntityCutsceneBlock.ScriptNext;
                    break;
                }
                c.V1 = 8u;
                c.S1 = 0x801D_0000u;
                c.S1 = ms.ReadU32(c.S1 - 0x4960u);
                c.S0 = 0u;
                c.S0 = c.S0 + 1u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                    ms.WriteU16(c.S1 + 0x32u, (ushort)c.V1);
                    c.S1 = ms.ReadU32(c.S1);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S0 = c.S0 + 1u;
                }
                c.S0 = c.S0 + 1u;
                block = EntityCutsceneBlock.Exit;
                break;
            case EntityCutsceneBlock.ScriptShowPortrait:
                // In pass-through mode its two operand bytes are consumed by ScriptSkipTwo.
                // Otherwise the first byte is a table index and the second carries flag bits. S1
                // becomes the node whose address is at 0x801D0000-0x494C, read via S1+0x2C from
                // the pointer word.
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x497Cu);
                if (c.V0 != 0u) {
                    block = EntityCutsceneBlock.ScriptSkipTwo;
                    break;
                }
                c.V1 = ms.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                ms.WriteU32(c.S1, c.V0);
                c.S0 = ms.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                ms.WriteU32(c.S1, c.V0);
                c.T2 = ms.ReadU8(c.V1 + 1u);
                c.S1 = ms.ReadU32(c.S1 + 0x2Cu);
                // Bit 0 of the flag byte picks one byte from 0x801813C8 and one from 0x801813CC.
                // The index picks halfwords from 0x801813D0 (written to +0xE) and, further down,
                // from 0x801813D8. Example: index 1 reads 0x801813D2 and 0x801813DA.
                c.V0 = c.T2 & 1u;
                c.V1 = c.S0 << 1;
                c.At = 0x8018_0000u;
                c.At = c.At + c.V0;
                c.A0 = ms.ReadU8(c.At + 0x13C8u);
                c.At = 0x8018_0000u;
                c.At = c.At + c.V0;
                c.A1 = ms.ReadU8(c.At + 0x13CCu);
                c.At = 0x8018_0000u;
                c.At = c.At + c.V1;
                c.V1 = ms.ReadU16(c.At + 0x13D0u);
                c.V0 = 0x90u;
                ms.WriteU16(c.S1 + 0x1Au, (ushort)c.V0);
                // Bit 0x80 of the flag byte swaps which byte pair gets A0 and which gets A0+0x2F.
                // Example with A0=0x10: when the bit is clear, +0xC and +0x24 get 0x10 and +0x18
                // and +0x30 get 0x3F; when it is set, the values are reversed.
                c.V0 = c.T2 & 0x80u;
                if (c.V0 == 0u) {
                    ms.WriteU16(c.S1 + 0xEu, (ushort)c.V1);
                    c.V0 = c.A0;
                    c.V1 = c.V0 + 0x2Fu;
                } else {
                    ms.WriteU16(c.S1 + 0xEu, (ushort)c.V1);
                    c.V1 = c.A0;
                    c.V0 = c.V1 + 0x2Fu;
                }
                ms.WriteU8(c.S1 + 0x24u, (byte)c.V0);
                ms.WriteU8(c.S1 + 0xCu, (byte)c.V0);
                ms.WriteU8(c.S1 + 0x30u, (byte)c.V1);
                ms.WriteU8(c.S1 + 0x18u, (byte)c.V1);
                // A1 goes to +0xD and +0x19, and A1+0x48 goes to +0x25 and +0x31, with no swap.
                c.V0 = c.A1;
                c.V1 = c.V0 + 0x48u;
                ms.WriteU8(c.S1 + 0x19u, (byte)c.V0);
                ms.WriteU8(c.S1 + 0xDu, (byte)c.V0);
                ms.WriteU8(c.S1 + 0x31u, (byte)c.V1);
                ms.WriteU8(c.S1 + 0x25u, (byte)c.V1);
                // Coordinates come from the pair ScriptSetPosition stores. The halfword at
                // 0x801D0000-0x4974 minus 0x1E goes into +0x8, +0x14, +0x20 and +0x2C; the one at
                // 0x801D0000-0x4970 plus 0x24 goes into +0xA, +0x16, +0x22 and +0x2E. Example:
                // 0x80 and 0x40 give 0x62 and 0x64.
                c.V0 = ms.ReadU16(c.S3);
                c.V0 = c.V0 - 0x1Eu;
                ms.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
                ms.WriteU16(c.S1 + 0x20u, (ushort)c.V0);
                ms.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
                ms.WriteU16(c.S1 + 0x8u, (ushort)c.V0);
                c.V0 = ms.ReadU16(c.S3 + 0x4u);
                c.V0 = c.V0 + 0x24u;
                ms.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                ms.WriteU16(c.S1 + 0x22u, (ushort)c.V0);
                ms.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
                ms.WriteU16(c.S1 + 0xAu, (ushort)c.V0);
                // The index also selects a halfword from 0x801813D8 for 0x801D0000-0x4964, set
                // before CutsceneUnk1_nz0 and CutsceneUnk4_nz0 run.
                c.V0 = c.S0 << 1;
                c.At = 0x8018_0000u;
                c.At = c.At + c.V0;
                c.V0 = ms.ReadU16(c.At + 0x13D8u);
                ms.WriteU16(c.S3 + 0x10u, (ushort)c.V0);
                c.RA = 0x801B_8244u;
                CutsceneUnk1_nz0(c, m);
                c.RA = 0x801B_824Cu;
                CutsceneUnk4_nz0(c, m);
                // DrawCutsceneActorName_nz0 gets the index in A0 and the entity in A1. The counter
                // at 0x801D0000-0x4968 is then loaded with 6 and the step set to 3, ending the
                // call.
                c.A0 = c.S0 & 0xFFFFu;
                c.A1 = c.S2;
                c.V0 = 0x1FEu;
                ms.WriteU16(c.S1 + 0x26u, (ushort)c.V0);
                ms.WriteU16(c.S1 + 0x32u, (ushort)0);
                c.RA = 0x801B_8264u;
                DrawCutsceneActorName_nz0(c, m);
                c.V0 = 6u;
                ms.WriteU16(c.S3 + 0xCu, (ushort)c.V0);
                c.V0 = 3u;
                ms.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                block = EntityCutsceneBlock.Exit;
                break;
            case EntityCutsceneBlock.ScriptClosePortrait:
                // Does the same five-node write of 8 to +0x32 as ScriptHideWindow. It then calls
                // the routine at 0x80040000-0x384C with the word at 0x801D0000-0x4944 and sets
                // that word to -1, so the entry restart will not pass it again. The counter
                // 0x801D0000-0x4968 gets 6 and the step becomes 4.
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x497Cu);
                if (c.V0 != 0u) {
                    c.V1 = 8u;
                    block = EntityCutsceneBlock.ScriptNext;
                    break;
                }
                c.V1 = 8u;
                c.S1 = 0x801D_0000u;
                c.S1 = ms.ReadU32(c.S1 - 0x4960u);
                c.S0 = 0u;
                c.S0 = c.S0 + 1u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                    ms.WriteU16(c.S1 + 0x32u, (ushort)c.V1);
                    c.S1 = ms.ReadU32(c.S1);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S0 = c.S0 + 1u;
                }
                c.S0 = c.S0 + 1u;
                c.S0 = 0x801D_0000u;
                c.S0 = c.S0 - 0x4944u;
                c.A0 = ms.ReadU32(c.S0);
                c.V0 = 0x8004_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x384Cu);
                c.RA = 0x801B_82D0u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 0xFFFF_FFFFu;
                ms.WriteU32(c.S0, c.V0);
                c.V0 = 6u;
                c.At = 0x801D_0000u;
                ms.WriteU16(c.At - 0x4968u, (ushort)c.V0);
                c.V0 = 4u;
                ms.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                block = EntityCutsceneBlock.Exit;
                break;
            case EntityCutsceneBlock.ScriptSetPosition:
                // S3-0x4 is the script pointer word. The two operand bytes are stored,
                // zero-extended, at 0x801D0000-0x4974 and 0x801D0000-0x4970; ScriptShowPortrait,
                // StepCloseWindow and PortraitInit read them later.
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x497Cu);
                if (c.V0 != 0u) {
                    block = EntityCutsceneBlock.ScriptSkipTwo;
                    break;
                }
                c.V1 = ms.ReadU32(c.S3 - 0x4u);
                c.S1 = ms.ReadU32(c.S3 + 0x28u);
                c.V0 = c.V1 + 1u;
                ms.WriteU32(c.S3 - 0x4u, c.V0);
                c.A0 = ms.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                ms.WriteU32(c.S3 - 0x4u, c.V0);
                ms.WriteU16(c.S3, (ushort)c.A0);
                c.V0 = ms.ReadU8(c.V1 + 1u);
                ms.WriteU16(c.S3 + 0x4u, (ushort)c.V0);
                // Follows the link at +0 from the node at 0x801D0000-0x494C (S3+0x28) to the next
                // node. It writes the second operand into +0xA and +0x16, and that value plus 0x48
                // into +0x22 and +0x2E. Example: operand 0x40 gives 0x40 and 0x88.
                c.S1 = ms.ReadU32(c.S1);
                ms.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
                ms.WriteU16(c.S1 + 0xAu, (ushort)c.V0);
                c.V0 = ms.ReadU16(c.S3 + 0x4u);
                c.V0 = c.V0 + 0x48u;
                ms.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                ms.WriteU16(c.S1 + 0x22u, (ushort)c.V0);
                c.V0 = ms.ReadU16(c.S3 + 0x4u);
                // One more link on, that node gets the second operand minus 1 at +0xA and the byte
                // 0xF6 at +0xC; StepShrink later lowers that same byte. The counter
                // 0x801D0000-0x4968 gets 0x18, the step 5 and the substep 0.
                c.S1 = ms.ReadU32(c.S1);
                c.V0 = c.V0 - 1u;
                ms.WriteU16(c.S1 + 0xAu, (ushort)c.V0);
                c.V0 = 0xF6u;
                ms.WriteU8(c.S1 + 0xCu, (byte)c.V0);
                c.V0 = 0x18u;
                ms.WriteU16(c.S3 + 0xCu, (ushort)c.V0);
                c.V0 = 5u;
                ms.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                ms.WriteU16(c.S2 + 0x2Eu, (ushort)0);
                block = EntityCutsceneBlock.Exit;
                break;
            case EntityCutsceneBlock.ScriptCloseDialog:
                // Takes no operands. It loads 0x18 into the counter at 0x801D0000-0x4968 and sets
                // the step to 6.
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x497Cu);
                if (c.V0 != 0u) {
                    c.V0 = 0x18u;
                    block = EntityCutsceneBlock.ScriptNext;
                    break;
                }
                c.V0 = 0x18u;
                c.At = 0x801D_0000u;
                ms.WriteU16(c.At - 0x4968u, (ushort)c.V0);
                c.V0 = 6u;
                ms.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                block = EntityCutsceneBlock.Exit;
                break;
            case EntityCutsceneBlock.ScriptPlaySound:
                // Has two operand bytes. In normal mode ScriptSoundBody executes them; in
                // pass-through mode ScriptSkipTwo consumes them.
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x497Cu);
                if (c.V0 == 0u) {
                    block = EntityCutsceneBlock.ScriptSoundBody;
                    break;
                }
                block = EntityCutsceneBlock.ScriptSkipTwo;
                break;
            case EntityCutsceneBlock.ScriptSkipTwo:
                // Used by ScriptShowPortrait, ScriptSetPosition and ScriptPlaySound in
                // pass-through mode, so their operands are never read as opcodes.
                c.V0 = ms.ReadU32(c.S1);
                c.V0 = c.V0 + 2u;
                ms.WriteU32(c.S1, c.V0);
                block = EntityCutsceneBlock.ScriptNext;
                break;
            case EntityCutsceneBlock.ScriptWaitIdle:
                // Passes at once in pass-through mode. Otherwise it calls the routine at
                // 0x80040000-0x3808 and continues only on a nonzero result. A zero result takes
                // ScriptRetry, so the opcode repeats on the next call.
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x497Cu);
                if (c.V0 != 0u) {
                    block = EntityCutsceneBlock.ScriptNext;
                    break;
                }
                c.V0 = 0x8004_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x3808u);
                c.RA = 0x801B_83FCu;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0u) {
                    block = EntityCutsceneBlock.ScriptNext;
                    break;
                }
                block = EntityCutsceneBlock.ScriptRetry;
                break;
            case EntityCutsceneBlock.ScriptWaitBusy:
                // Calls the same routine as ScriptWaitIdle, but the test is on the value 1. A
                // result of exactly 1 retries; anything else, including 0 and 2, continues.
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x497Cu);
                if (c.V0 != 0u) {
                    block = EntityCutsceneBlock.ScriptNext;
                    break;
                }
                c.V0 = 0x8004_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x3808u);
                c.RA = 0x801B_8434u;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 1u;
                if (c.V0 != c.V1) {
                    block = EntityCutsceneBlock.ScriptNext;
                    break;
                }
                block = EntityCutsceneBlock.ScriptRetry;
                break;
            case EntityCutsceneBlock.ScriptRetry:
                // ScriptNext has already consumed the opcode byte, so the decrement puts the
                // pointer back on it. The call then ends.
                c.V0 = ms.ReadU32(c.S1);
                c.V0 = c.V0 - 1u;
                ms.WriteU32(c.S1, c.V0);
                block = EntityCutsceneBlock.Exit;
                break;
            case EntityCutsceneBlock.ScriptSetEnd:
                // Combines four operand bytes by shifting left 4 and ORing: bytes 1, 2, 3, 4 give
                // 0x1234, and a byte above 0xF overlaps its neighbour. It runs in either mode and
                // passes the result to SetCutsceneEnd_nz0 in A0.
                c.V1 = ms.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                ms.WriteU32(c.S1, c.V0);
                c.T1 = ms.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                ms.WriteU32(c.S1, c.V0);
                c.A1 = ms.ReadU8(c.V1 + 1u);
                c.V0 = c.V1 + 3u;
                ms.WriteU32(c.S1, c.V0);
                c.A0 = ms.ReadU8(c.V1 + 2u);
                c.V0 = c.V1 + 4u;
                ms.WriteU32(c.S1, c.V0);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A1;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.A0 = ms.ReadU8(c.V1 + 3u);
                c.T1 = c.T1 << 4;
                c.A0 = c.T1 | c.A0;
                c.RA = 0x801B_84A8u;
                SetCutsceneEnd_nz0(c, m);
                block = EntityCutsceneBlock.ScriptNext;
                break;
            case EntityCutsceneBlock.ScriptJumpIndirect:
                // Builds an address from four operand bytes as ScriptSetEnd does, with no offset,
                // and reads a halfword index there. The chosen target starts index*4 bytes after
                // the operands, since each entry is four bytes. Example: index 2 with operands
                // ending at P uses the entry at P+8.
                c.V1 = ms.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                ms.WriteU32(c.S1, c.V0);
                c.T1 = ms.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                ms.WriteU32(c.S1, c.V0);
                c.A0 = ms.ReadU8(c.V1 + 1u);
                c.V0 = c.V1 + 3u;
                ms.WriteU32(c.S1, c.V0);
                c.V0 = ms.ReadU8(c.V1 + 2u);
                c.A1 = c.V1 + 4u;
                ms.WriteU32(c.S1, c.A1);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = ms.ReadU8(c.V1 + 3u);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V1 = ms.ReadU16(c.T1);
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.A1;
                block = EntityCutsceneBlock.ScriptJumpTarget;
                break;
            case EntityCutsceneBlock.ScriptJump:
                c.V1 = ms.ReadU32(c.S1);
                block = EntityCutsceneBlock.ScriptJumpTarget;
                break;
            case EntityCutsceneBlock.ScriptJumpTarget:
                // Reads four bytes from V1, shifting 4 between bytes, then adds 0x100000 and
                // stores the sum as the new script pointer. The fourth byte is read through the
                // pointer word itself, which by then points at V1+3. Example: bytes 1, 2, 3, 4
                // give 0x101234.
                c.V0 = c.V1 + 1u;
                ms.WriteU32(c.S1, c.V0);
                c.T1 = ms.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                ms.WriteU32(c.S1, c.V0);
                c.A0 = ms.ReadU8(c.V1 + 1u);
                c.V0 = c.V1 + 3u;
                ms.WriteU32(c.S1, c.V0);
                c.V0 = ms.ReadU8(c.V1 + 2u);
                c.V1 = 0x801D_0000u;
                c.V1 = ms.ReadU32(c.V1 - 0x4978u);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = ms.ReadU8(c.V1);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = 0x10_0000u;
                c.V0 = c.T1 + c.V0;
                ms.WriteU32(c.S1, c.V0);
                block = EntityCutsceneBlock.ScriptNext;
                break;
            case EntityCutsceneBlock.ScriptTakeFlag:
                // The operand byte is a bit number, masked to 0-31 by the shift and read without
                // advancing. If that bit of the flag word is clear, ScriptRewindPointer backs up
                // onto the opcode and ends the call, in either mode. If it is set, the bit is
                // cleared and the operand consumed. Example: operand 3 tests and clears mask 0x8.
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x4978u);
                c.A0 = 0x801D_0000u;
                c.A0 = ms.ReadU32(c.A0 - 0x48CCu);
                c.V1 = ms.ReadU8(c.V0);
                c.V0 = c.A0 >> ((int)c.V1 & 31);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                    block = EntityCutsceneBlock.ScriptRewindPointer;
                    break;
                }
                c.V0 = 1u;
                c.V0 = c.V0 << ((int)c.V1 & 31);
                c.V0 = ~(0u | c.V0);
                c.V1 = ms.ReadU32(c.S1);
                c.V0 = c.V0 & c.A0;
                c.At = 0x801D_0000u;
                ms.WriteU32(c.At - 0x48CCu, c.V0);
                c.V1 = c.V1 + 1u;
                ms.WriteU32(c.S1, c.V1);
                block = EntityCutsceneBlock.ScriptNext;
                break;
            case EntityCutsceneBlock.ScriptSetFlag:
                // Sets bit n of the flag word. For example, operand 2 sets mask 0x4, which
                // ActorWaitFlag waits for.
                c.V1 = ms.ReadU32(c.S1);
                c.A0 = 0x801D_0000u;
                c.A0 = ms.ReadU32(c.A0 - 0x48CCu);
                c.V0 = c.V1 + 1u;
                ms.WriteU32(c.S1, c.V0);
                c.V1 = ms.ReadU8(c.V1);
                c.V0 = 1u;
                c.V0 = c.V0 << ((int)c.V1 & 31);
                c.V0 = c.V0 | c.A0;
                c.At = 0x801D_0000u;
                ms.WriteU32(c.At - 0x48CCu, c.V0);
                block = EntityCutsceneBlock.ScriptNext;
                break;
            case EntityCutsceneBlock.ScriptStopRunning:
                // Clearing 0x801D0000-0x493C stops the CutsceneRun_nz0 call at the top of later
                // calls.
                c.At = 0x801D_0000u;
                ms.WriteU16(c.At - 0x493Cu, (ushort)0);
                block = EntityCutsceneBlock.ScriptNext;
                break;
            case EntityCutsceneBlock.ScriptLoadTPage:
                // Has five operand bytes, all skipped in pass-through mode. Bytes 0-3 form a value
                // as in ScriptJumpTarget, plus 0x100000, passed in A0; byte 4 indexes the
                // halfwords at 0x801813D4 for A3. A1 is 1 and A2 is 0. The stack arguments 0x100,
                // 0x30 and 0x48 go at SP+0x10, +0x14 and +0x18, inside this call's frame below the
                // saved registers.
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x497Cu);
                if (c.V0 == 0u) {
                    c.A1 = 1u;
                } else {
                    c.A1 = 1u;
                    c.V0 = ms.ReadU32(c.S1);
                    c.V0 = c.V0 + 5u;
                    ms.WriteU32(c.S1, c.V0);
                    block = EntityCutsceneBlock.ScriptNext;
                    break;
                }
                c.V1 = ms.ReadU32(c.S1);
                c.A2 = 0u;
                c.V0 = c.V1 + 1u;
                ms.WriteU32(c.S1, c.V0);
                c.T1 = ms.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                ms.WriteU32(c.S1, c.V0);
                c.T0 = ms.ReadU8(c.V1 + 1u);
                c.V0 = c.V1 + 3u;
                ms.WriteU32(c.S1, c.V0);
                c.A3 = ms.ReadU8(c.V1 + 2u);
                c.V0 = c.V1 + 4u;
                ms.WriteU32(c.S1, c.V0);
                c.A0 = ms.ReadU8(c.V1 + 3u);
                c.V0 = c.V1 + 5u;
                ms.WriteU32(c.S1, c.V0);
                c.T2 = ms.ReadU8(c.V1 + 4u);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.T0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A3;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.A0 = 0x10_0000u;
                c.A0 = c.T1 + c.A0;
                c.V0 = c.T2 << 1;
                c.At = 0x8018_0000u;
                c.At = c.At + c.V0;
                c.A3 = ms.ReadU16(c.At + 0x13D4u);
                c.V0 = 0x100u;
                ms.WriteU32(c.SP + 0x10u, c.V0);
                c.V0 = 0x30u;
                ms.WriteU32(c.SP + 0x14u, c.V0);
                c.V0 = 0x48u;
                ms.WriteU32(c.SP + 0x18u, c.V0);
                c.RA = 0x801B_86BCu;
                SoTN_main.LoadTPage(c, m);
                block = EntityCutsceneBlock.ScriptNext;
                break;
            case EntityCutsceneBlock.ScriptSoundBody:
                // A0 is the second byte ORed with the first byte shifted left 4; bytes 2 and 5
                // give 0x25. It goes to the routine at 0x80040000-0x3824, the same one the entry
                // check calls with 0xA.
                c.V1 = ms.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                ms.WriteU32(c.S1, c.V0);
                c.A2 = ms.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                ms.WriteU32(c.S1, c.V0);
                c.A0 = ms.ReadU8(c.V1 + 1u);
                c.V0 = 0x8004_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x3824u);
                c.A1 = c.A2 << 4;
                c.A0 = c.A0 | c.A1;
                c.RA = 0x801B_86F8u;
                Dispatcher.Call(c, m, c.V0);
                block = EntityCutsceneBlock.ScriptNext;
                break;
            case EntityCutsceneBlock.ScriptReset:
                // Clears the flag word, the pass-through word and the 0x801D0000-0x48C4 gate, the
                // same three cells StepInit clears.
                c.At = 0x801D_0000u;
                ms.WriteU32(c.At - 0x48CCu, 0u);
                c.At = 0x801D_0000u;
                ms.WriteU32(c.At - 0x497Cu, 0u);
                c.At = 0x801D_0000u;
                ms.WriteU32(c.At - 0x48C4u, 0u);
                block = EntityCutsceneBlock.ScriptNext;
                break;
            case EntityCutsceneBlock.ScriptClearFlag:
                // Clears bit n of the flag word. Unlike ScriptTakeFlag, it never waits.
                c.V1 = ms.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                ms.WriteU32(c.S1, c.V0);
                c.V1 = ms.ReadU8(c.V1);
                c.V0 = 1u;
                c.V0 = c.V0 << ((int)c.V1 & 31);
                c.V1 = 0x801D_0000u;
                c.V1 = ms.ReadU32(c.V1 - 0x48CCu);
                c.V0 = ~(0u | c.V0);
                c.V0 = c.V0 & c.V1;
                c.At = 0x801D_0000u;
                ms.WriteU32(c.At - 0x48CCu, c.V0);
                block = EntityCutsceneBlock.ScriptNext;
                break;
            case EntityCutsceneBlock.ScriptWaitFlag:
                // Works like ScriptTakeFlag but leaves the bit set once seen, so several opcodes
                // can wait on one flag.
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x4978u);
                c.V1 = ms.ReadU8(c.V0);
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x48CCu);
                c.V0 = c.V0 >> ((int)c.V1 & 31);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    block = EntityCutsceneBlock.ScriptRewindPointer;
                    break;
                }
                c.V0 = ms.ReadU32(c.S1);
                c.V0 = c.V0 + 1u;
                ms.WriteU32(c.S1, c.V0);
                block = EntityCutsceneBlock.ScriptNext;
                break;
            case EntityCutsceneBlock.ScriptDrawChar:
                // S1+0x17 and S1+0x16 are 0x801D0000-0x4961 and the wait byte, so every character,
                // drawn or a space, reloads the wait from the speed byte. With speed 2, the next
                // two calls only count down and the third call reads on.
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x497Cu);
                if (c.V0 != 0u) {
                    block = EntityCutsceneBlock.ScriptNext;
                    break;
                }
                c.V0 = ms.ReadU8(c.S1 + 0x17u);
                ms.WriteU8(c.S1 + 0x16u, (byte)c.V0);
                c.V0 = 0x20u;
                // A space (0x20) only advances the halfword at 0x801D0000-0x496E by 2 and ends the
                // call.
                if (c.V1 != c.V0) {
                    c.A0 = c.SP + 0x20u;
                } else {
                    c.A0 = c.SP + 0x20u;
                    c.V1 = 0x801D_0000u;
                    c.V1 = c.V1 - 0x496Eu;
                    c.V0 = ms.ReadU16(c.V1);
                    c.V0 = c.V0 + 2u;
                    ms.WriteU16(c.V1, (ushort)c.V0);
                    block = EntityCutsceneBlock.Exit;
                    break;
                }
                // Other bytes build four halfwords at SP+0x20: (b & 0xF)*2 + 0x380, (b & 0xF0)/2 +
                // 0xF0, 2 and 8. Example: 0x41 gives 0x382, 0x110, 2, 8.
                c.V0 = c.A2 & 0xFu;
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + 0x380u;
                ms.WriteU16(c.SP + 0x20u, (ushort)c.V0);
                c.V0 = c.A2 & 0xF0u;
                c.V0 = c.V0 >> 1;
                c.A1 = 0x801D_0000u;
                c.A1 = (uint)(short)ms.ReadU16(c.A1 - 0x496Eu);
                c.V1 = 0x801D_0000u;
                c.V1 = (uint)(short)ms.ReadU16(c.V1 - 0x496Au);
                c.V0 = c.V0 + 0xF0u;
                ms.WriteU16(c.SP + 0x22u, (ushort)c.V0);
                c.V0 = 2u;
                ms.WriteU16(c.SP + 0x24u, (ushort)c.V0);
                c.V0 = 8u;
                ms.WriteU16(c.SP + 0x26u, (ushort)c.V0);
                // A1 is the signed halfword at 0x801D0000-0x496E. A2 is the line counter at
                // 0x801D0000-0x496A times 12 plus 0x180, sign-extended from 16 bits, so counter 2
                // gives 0x198. After MoveImage, 0x801D0000-0x496E grows by 2 and the call ends, so
                // normal mode draws at most one character per call.
                c.A2 = c.V1 << 1;
                c.A2 = c.A2 + c.V1;
                c.A2 = c.A2 << 2;
                c.A2 = c.A2 + 0x180u;
                c.A2 = c.A2 << 16;
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 0x801B_8840u;
                SoTN_main.MoveImage(c, m);
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU16(c.V0 - 0x496Eu);
                c.V0 = c.V0 + 2u;
                c.At = 0x801D_0000u;
                ms.WriteU16(c.At - 0x496Eu, (ushort)c.V0);
                block = EntityCutsceneBlock.Exit;
                break;
            case EntityCutsceneBlock.StepScaleAvatar:
                // ScaleCutsceneAvatar_nz0 runs with 2 on every call. While the signed counter at
                // 0x801D0000-0x4968 is 6 or more, the step is decremented by one; below 6 it is
                // left alone.
                c.A0 = 2u;
                c.RA = 0x801B_8868u;
                ScaleCutsceneAvatar_nz0(c, m);
                c.V0 = 0x801D_0000u;
                c.V0 = (uint)(short)ms.ReadU16(c.V0 - 0x4968u);
                c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
                if (c.V0 != 0u) {
                    block = EntityCutsceneBlock.Exit;
                    break;
                }
                c.V0 = ms.ReadU16(c.S2 + 0x2Cu);
                c.V0 = c.V0 - 1u;
                ms.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                block = EntityCutsceneBlock.Exit;
                break;
            case EntityCutsceneBlock.StepOpenWindow:
                // Moves halfword pairs of the node at 0x801D0000-0x494C: +0x8 and +0x20 drop by 4,
                // +0x14 and +0x2C rise by 4, +0xA and +0x16 drop by 6, and +0x22 and +0x2E rise by
                // 6. Each pair gets the same new value, computed from one member.
                c.S1 = 0x801D_0000u;
                c.S1 = ms.ReadU32(c.S1 - 0x494Cu);
                c.V0 = ms.ReadU16(c.S1 + 0x20u);
                c.A0 = ms.ReadU16(c.S1 + 0x2Cu);
                c.V1 = ms.ReadU16(c.S1 + 0x16u);
                c.A1 = ms.ReadU16(c.S1 + 0x2Eu);
                c.V0 = c.V0 - 4u;
                c.A0 = c.A0 + 4u;
                c.V1 = c.V1 - 6u;
                c.A1 = c.A1 + 6u;
                ms.WriteU16(c.S1 + 0x20u, (ushort)c.V0);
                ms.WriteU16(c.S1 + 0x8u, (ushort)c.V0);
                ms.WriteU16(c.S1 + 0x2Cu, (ushort)c.A0);
                ms.WriteU16(c.S1 + 0x14u, (ushort)c.A0);
                ms.WriteU16(c.S1 + 0x16u, (ushort)c.V1);
                ms.WriteU16(c.S1 + 0xAu, (ushort)c.V1);
                ms.WriteU16(c.S1 + 0x2Eu, (ushort)c.A1);
                ms.WriteU16(c.S1 + 0x22u, (ushort)c.A1);
                // The counter at 0x801D0000-0x4968 is decremented and tested on its low 16 bits,
                // so starting from 6 it takes six calls. When it reaches zero, the step returns to
                // 1.
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU16(c.V0 - 0x4968u);
                c.V0 = c.V0 - 1u;
                c.At = 0x801D_0000u;
                ms.WriteU16(c.At - 0x4968u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u) {
                    c.V0 = 1u;
                    block = EntityCutsceneBlock.Exit;
                    break;
                }
                c.V0 = 1u;
                ms.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                // The list to clear starts at 0x80086FEC + 52 * (word at 0x801D0000-0x4944), since
                // ((v*3)*4 + v)*4 = 52v; v=3 starts at 0x80087088. Each node's halfword +0x32 is
                // zeroed, following links at +0 until a link is zero.
                c.V1 = 0x801D_0000u;
                c.V1 = ms.ReadU32(c.V1 - 0x4944u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x8008_0000u;
                c.V1 = c.V1 + 0x6FECu;
                c.S1 = c.V0 + c.V1;
                if (c.S1 != 0u) {
                    ms.WriteU16(c.S1 + 0x32u, (ushort)0);
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.S1 = ms.ReadU32(c.S1);
                        if (c.S1 == 0u) {
                            break;
                        }
                        ms.WriteU16(c.S1 + 0x32u, (ushort)0);
                    }
                }
                block = EntityCutsceneBlock.Exit;
                break;
            case EntityCutsceneBlock.StepCloseWindow:
                // The reverse of StepOpenWindow: the same halfword pairs move by 4 and 6 in the
                // other direction.
                c.S1 = 0x801D_0000u;
                c.S1 = ms.ReadU32(c.S1 - 0x494Cu);
                c.V0 = ms.ReadU16(c.S1 + 0x20u);
                c.A0 = ms.ReadU16(c.S1 + 0x2Cu);
                c.V1 = ms.ReadU16(c.S1 + 0x16u);
                c.A1 = ms.ReadU16(c.S1 + 0x2Eu);
                c.V0 = c.V0 + 4u;
                c.A0 = c.A0 - 4u;
                c.V1 = c.V1 + 6u;
                c.A1 = c.A1 - 6u;
                ms.WriteU16(c.S1 + 0x20u, (ushort)c.V0);
                ms.WriteU16(c.S1 + 0x8u, (ushort)c.V0);
                ms.WriteU16(c.S1 + 0x2Cu, (ushort)c.A0);
                ms.WriteU16(c.S1 + 0x14u, (ushort)c.A0);
                ms.WriteU16(c.S1 + 0x16u, (ushort)c.V1);
                ms.WriteU16(c.S1 + 0xAu, (ushort)c.V1);
                ms.WriteU16(c.S1 + 0x2Eu, (ushort)c.A1);
                ms.WriteU16(c.S1 + 0x22u, (ushort)c.A1);
                // If +0x14 is not below (signed) the halfword at 0x801D0000-0x4974 minus 2, then
                // +0x14 and +0x2C are set to that halfword minus 3. Example: with 0x80 stored
                // there, 0x7F is not below 0x7E and becomes 0x7D.
                c.V1 = 0x801D_0000u;
                c.V1 = (uint)(short)ms.ReadU16(c.V1 - 0x4974u);
                c.V0 = (uint)(short)ms.ReadU16(c.S1 + 0x14u);
                c.A0 = c.V1;
                c.V1 = c.V1 - 2u;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = c.A0 - 3u;
                    ms.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
                    ms.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
                }
                // The decremented counter's low 16 bits go to StepDoneCheck, which resets the step
                // to 1 when they reach zero.
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU16(c.V0 - 0x4968u);
                c.V0 = c.V0 - 1u;
                c.At = 0x801D_0000u;
                ms.WriteU16(c.At - 0x4968u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                block = EntityCutsceneBlock.StepDoneCheck;
                break;
            case EntityCutsceneBlock.StepPortrait:
                // Substep 0 goes to PortraitAlloc, 1 to PortraitFade and 2 to WindowFade. Substep
                // 3 and above only exit, so the step stays where it is.
                c.V1 = ms.ReadU16(c.S2 + 0x2Eu);
                c.A2 = 1u;
                if (c.V1 == c.A2) {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    block = EntityCutsceneBlock.PortraitFade;
                    break;
                }
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.A0 = 2u;
                        block = EntityCutsceneBlock.PortraitAlloc;
                        break;
                    }
                    c.A0 = 2u;
                    block = EntityCutsceneBlock.Exit;
                    break;
                }
                c.V0 = 2u;
                if (c.V1 != c.V0) {
                    block = EntityCutsceneBlock.Exit;
                    break;
                }
                block = EntityCutsceneBlock.WindowFade;
                break;
            case EntityCutsceneBlock.PortraitAlloc:
                // Sets the 0x801D0000-0x48C4 gate to 1, which arms the entry check. It then calls
                // the routine at 0x80040000-0x3848 with 2 and 0x48. If the result's low halfword
                // is -1 the entity is destroyed; otherwise the result is kept as an index, with V0
                // = index*2.
                c.V0 = 0x8004_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x3848u);
                c.At = 0x801D_0000u;
                ms.WriteU32(c.At - 0x48C4u, c.A2);
                c.A1 = 0x48u;
                c.RA = 0x801B_8A44u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFF_FFFFu;
                if (c.V1 != c.V0) {
                    c.V0 = c.V1 << 1;
                    block = EntityCutsceneBlock.PortraitInit;
                    break;
                }
                c.V0 = c.V1 << 1;
                block = EntityCutsceneBlock.Destroy;
                break;
            case EntityCutsceneBlock.Destroy:
                // Calls DestroyEntity_nz0 on the entity in S2, then takes the normal Exit.
                c.A0 = c.S2;
                c.RA = 0x801B_8A60u;
                DestroyEntity_nz0(c, m);
                block = EntityCutsceneBlock.Exit;
                break;
            case EntityCutsceneBlock.PortraitInit:
                // Stores the index at 0x801D0000-0x4948 and finds its node list at 0x80086FEC +
                // 52*index. V0 arrives as 2*index, and ((2i+i)*4 + i)*4 gives 52i.
                c.A2 = 0x801D_0000u;
                c.A2 = c.A2 - 0x4948u;
                ms.WriteU32(c.A2, c.V1);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x8008_0000u;
                c.V1 = c.V1 + 0x6FECu;
                c.S1 = c.V0 + c.V1;
                if (c.S1 == 0u) {
                    c.A0 = 0u;
                    block = EntityCutsceneBlock.PortraitNextSubStep;
                    break;
                }
                // Fills every node in the list, with A0 counting from 0: 0x7F at bytes +0x4 and
                // +0x10; 0 at +0x5, +0x6, +0x11 and +0x12; 0xF7 at +0x8 and +0x14; 0x1FE at +0x26;
                // 0 at +0x32; and 0xF70 at +0x2C. +0xA and +0x16 get the halfword at
                // 0x801D0000-0x4970 plus A0, and +0x20 gets halfword A0 of the table at
                // 0x801813DC. Example: with 0x40 stored, node 5 gets 0x45.
                c.A0 = 0u;
                c.A1 = 0x7Fu;
                c.V1 = 0xF7u;
                c.T1 = c.A2 - 0x28u;
                c.T0 = 0x1FEu;
                c.A3 = 0x8018_0000u;
                c.A3 = c.A3 + 0x13DCu;
                c.A2 = 0xF70u;
                while (true) {
                    Interrupts.Poll(c, m);
                    ms.WriteU8(c.S1 + 0x10u, (byte)c.A1);
                    ms.WriteU8(c.S1 + 0x4u, (byte)c.A1);
                    ms.WriteU8(c.S1 + 0x11u, (byte)0);
                    ms.WriteU8(c.S1 + 0x5u, (byte)0);
                    ms.WriteU8(c.S1 + 0x12u, (byte)0);
                    ms.WriteU8(c.S1 + 0x6u, (byte)0);
                    ms.WriteU16(c.S1 + 0x14u, (ushort)c.V1);
                    ms.WriteU16(c.S1 + 0x8u, (ushort)c.V1);
                    c.V0 = ms.ReadU16(c.T1);
                    ms.WriteU16(c.S1 + 0x26u, (ushort)c.T0);
                    ms.WriteU16(c.S1 + 0x32u, (ushort)0);
                    c.V0 = c.A0 + c.V0;
                    ms.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
                    ms.WriteU16(c.S1 + 0xAu, (ushort)c.V0);
                    c.V0 = c.A0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 15);
                    c.V0 = c.V0 + c.A3;
                    c.V0 = ms.ReadU16(c.V0);
                    ms.WriteU16(c.S1 + 0x2Cu, (ushort)c.A2);
                    ms.WriteU16(c.S1 + 0x20u, (ushort)c.V0);
                    c.S1 = ms.ReadU32(c.S1);
                    if (c.S1 == 0u) {
                        break;
                    }
                    c.A0 = c.A0 + 1u;
                }
                c.A0 = c.A0 + 1u;
                block = EntityCutsceneBlock.PortraitNextSubStep;
                break;
            case EntityCutsceneBlock.PortraitFade:
                // Moves each node in the list for 0x801D0000-0x4948: +0x2C drops by +0x20, +0x20
                // grows by 2, and +0x2C divided by 16, rounded toward zero, goes to +0x8. Example:
                // 0xF70 with +0x20 = 0x10 gives 0xF60 and 0xF6, and +0x20 becomes 0x12.
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x4948u);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x8008_0000u;
                c.V0 = c.V0 + 0x6FECu;
                c.S1 = c.V1 + c.V0;
                if (c.S1 == 0u) {
                    c.A0 = 0u;
                } else {
                    c.A0 = 0u;
                    c.A1 = 4u;
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = ms.ReadU16(c.S1 + 0x2Cu);
                        c.V1 = ms.ReadU16(c.S1 + 0x20u);
                        c.V0 = c.V0 - c.V1;
                        ms.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
                        c.V0 = ms.ReadU16(c.S1 + 0x20u);
                        c.V1 = (uint)(short)ms.ReadU16(c.S1 + 0x2Cu);
                        c.V0 = c.V0 + 2u;
                        // Adding 15 before the arithmetic shift makes negative values round toward
                        // zero: -20 becomes -1, not -2.
                        if ((int)c.V1 >= 0) {
                            ms.WriteU16(c.S1 + 0x20u, (ushort)c.V0);
                        } else {
                            ms.WriteU16(c.S1 + 0x20u, (ushort)c.V0);
                            c.V1 = c.V1 + 0xFu;
                        }
                        c.V0 = (uint)((int)c.V1 >> 4);
                        ms.WriteU16(c.S1 + 0x8u, (ushort)c.V0);
                        // Results below 5 are replaced by 4. Any node still at 5 or more sets A0,
                        // so the fade continues on the next call.
                        c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                        if (c.V0 != 0u) {
                            ms.WriteU16(c.S1 + 0x8u, (ushort)c.A1);
                        } else {
                            c.A0 = 1u;
                        }
                        c.S1 = ms.ReadU32(c.S1);
                    } while (c.S1 != 0u);
                }
                // Once no node is at 5 or more, the routine at 0x80040000-0x384C is called with
                // the index and 0x801D0000-0x4948 is set to -1. The two nodes after the one at
                // 0x801D0000-0x494C then get 0x11 and 0x51 at +0x32, and the substep advances.
                c.V0 = c.A0 << 16;
                if (c.V0 != 0u) {
                    block = EntityCutsceneBlock.Exit;
                    break;
                }
                c.S0 = 0x801D_0000u;
                c.S0 = c.S0 - 0x4948u;
                c.A0 = ms.ReadU32(c.S0);
                c.V0 = 0x8004_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x384Cu);
                c.RA = 0x801B_8BDCu;
                Dispatcher.Call(c, m, c.V0);
                c.S1 = 0x801D_0000u;
                c.S1 = ms.ReadU32(c.S1 - 0x494Cu);
                c.V0 = 0xFFFF_FFFFu;
                ms.WriteU32(c.S0, c.V0);
                c.S1 = ms.ReadU32(c.S1);
                c.V0 = 0x11u;
                ms.WriteU16(c.S1 + 0x32u, (ushort)c.V0);
                c.S1 = ms.ReadU32(c.S1);
                c.V0 = 0x51u;
                ms.WriteU16(c.S1 + 0x32u, (ushort)c.V0);
                block = EntityCutsceneBlock.PortraitNextSubStep;
                break;
            case EntityCutsceneBlock.PortraitNextSubStep:
                // Advances the substep at entity+0x2E, so StepPortrait moves to its next phase on
                // the next call.
                c.V0 = ms.ReadU16(c.S2 + 0x2Eu);
                c.V0 = c.V0 + 1u;
                ms.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
                block = EntityCutsceneBlock.Exit;
                break;
            case EntityCutsceneBlock.WindowFade:
                // Works on the node after the one at 0x801D0000-0x494C and on the node after that.
                // A0 ends nonzero while any value is still moving, and StepDoneCheck returns the
                // step to 1 once none is.
                c.S1 = 0x801D_0000u;
                c.S1 = ms.ReadU32(c.S1 - 0x494Cu);
                c.S1 = ms.ReadU32(c.S1);
                // If byte +0x4 is 0x10 or more, byte +0x28 minus 0x10 goes to +0x4, +0x10, +0x1C
                // and +0x28. Below 0x10, all four are zeroed.
                c.V0 = ms.ReadU8(c.S1 + 0x4u);
                c.V0 = (uint)(c.V0 < 0x10u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.A0 = 0u;
                    c.V0 = ms.ReadU8(c.S1 + 0x28u);
                    c.A0 = 1u;
                    c.V0 = c.V0 - 0x10u;
                    ms.WriteU8(c.S1 + 0x28u, (byte)c.V0);
                    ms.WriteU8(c.S1 + 0x1Cu, (byte)c.V0);
                    ms.WriteU8(c.S1 + 0x10u, (byte)c.V0);
                    ms.WriteU8(c.S1 + 0x4u, (byte)c.V0);
                } else {
                    c.A0 = 0u;
                    ms.WriteU8(c.S1 + 0x28u, (byte)0);
                    ms.WriteU8(c.S1 + 0x1Cu, (byte)0);
                    ms.WriteU8(c.S1 + 0x10u, (byte)0);
                    ms.WriteU8(c.S1 + 0x4u, (byte)0);
                }
                // If byte +0x6 is below 0x7F, byte +0x12 plus 8 goes to +0x6 and +0x12; otherwise
                // both become 0x7F. Example with both at 0x78: they become 0x80, and the next call
                // sets 0x7F.
                c.V0 = ms.ReadU8(c.S1 + 0x6u);
                c.V0 = (uint)(c.V0 < 0x7Fu ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 0x7Fu;
                } else {
                    c.V0 = 0x7Fu;
                    c.V0 = ms.ReadU8(c.S1 + 0x12u);
                    c.A0 = 1u;
                    c.V0 = c.V0 + 8u;
                }
                ms.WriteU8(c.S1 + 0x12u, (byte)c.V0);
                ms.WriteU8(c.S1 + 0x6u, (byte)c.V0);
                // On the second node, if byte +0x4 is 0x10 or more, +0x4, +0x5 and +0x6 become
                // byte +0x6 minus 0xF. Below 0x10, all three become 0x10.
                c.S1 = ms.ReadU32(c.S1);
                c.V0 = ms.ReadU8(c.S1 + 0x4u);
                c.V0 = (uint)(c.V0 < 0x10u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 0x10u;
                } else {
                    c.V0 = 0x10u;
                    c.V0 = ms.ReadU8(c.S1 + 0x6u);
                    c.A0 = 1u;
                    c.V0 = c.V0 - 0xFu;
                }
                ms.WriteU8(c.S1 + 0x6u, (byte)c.V0);
                ms.WriteU8(c.S1 + 0x5u, (byte)c.V0);
                ms.WriteU8(c.S1 + 0x4u, (byte)c.V0);
                c.V0 = c.A0 << 16;
                block = EntityCutsceneBlock.StepDoneCheck;
                break;
            case EntityCutsceneBlock.StepDoneCheck:
                if (c.V0 != 0u) {
                    c.V0 = 1u;
                    block = EntityCutsceneBlock.Exit;
                    break;
                }
                c.V0 = 1u;
                ms.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                block = EntityCutsceneBlock.Exit;
                break;
            case EntityCutsceneBlock.StepShrink:
                // Decrements the counter at 0x801D0000-0x4968 on each call. While it is 12 or
                // more, byte +0xC of the second node after the one at 0x801D0000-0x494C drops by
                // 0x15 on odd counts and by 0x14 on even ones (+0xEC wraps to -0x14). Starting
                // from the 0xF6 and 0x18 that ScriptSetPosition writes, counts 23 down to 12 give
                // six of each: 126 + 120 = 246, ending at exactly 0.
                c.S1 = 0x801D_0000u;
                c.S1 = ms.ReadU32(c.S1 - 0x494Cu);
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU16(c.V0 - 0x4968u);
                c.S1 = ms.ReadU32(c.S1);
                c.V0 = c.V0 - 1u;
                c.At = 0x801D_0000u;
                ms.WriteU16(c.At - 0x4968u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V1 < 0xC ? 1 : 0);
                if (c.V0 == 0u) {
                    c.S1 = ms.ReadU32(c.S1);
                    c.V1 = ms.ReadU8(c.S1 + 0xCu);
                    c.V0 = c.V1 + 0xECu;
                    ms.WriteU8(c.S1 + 0xCu, (byte)c.V0);
                    c.V0 = 0x801D_0000u;
                    c.V0 = ms.ReadU16(c.V0 - 0x4968u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u) {
                        c.V0 = c.V1 - 0x15u;
                        block = EntityCutsceneBlock.Exit;
                        break;
                    }
                    c.V0 = c.V1 - 0x15u;
                    ms.WriteU8(c.S1 + 0xCu, (byte)c.V0);
                    block = EntityCutsceneBlock.Exit;
                    break;
                }
                // Below 12, each nonzero count lowers +0x22 and +0x2E of the first node after it
                // by 6. Count 0 instead writes 8 to that node's +0x32 and returns the step to 1.
                // In both cases the next node gets 8 at +0x32.
                if (c.V1 != 0u) {
                    c.V0 = 1u;
                    c.V0 = ms.ReadU16(c.S1 + 0x2Eu);
                    c.V0 = c.V0 - 6u;
                    ms.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                    ms.WriteU16(c.S1 + 0x22u, (ushort)c.V0);
                } else {
                    c.V0 = 1u;
                    ms.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                    c.V0 = 8u;
                    ms.WriteU16(c.S1 + 0x32u, (ushort)c.V0);
                }
                c.S1 = ms.ReadU32(c.S1);
                c.V0 = 8u;
                ms.WriteU16(c.S1 + 0x32u, (ushort)c.V0);
                block = EntityCutsceneBlock.Exit;
                break;
            case EntityCutsceneBlock.ScriptDelay:
                // Counts the wait byte down by one and ends the call without reading the script.
                c.V0 = ms.ReadU8(c.S4);
                c.V0 = c.V0 - 1u;
                ms.WriteU8(c.S4, (byte)c.V0);
                block = EntityCutsceneBlock.Exit;
                break;
            case EntityCutsceneBlock.ScriptRewindPointer:
                // Backs the script pointer up by one, so a flag-waiting opcode is read again on
                // the next call.
                c.V1 = 0x801D_0000u;
                c.V1 = c.V1 - 0x4978u;
                c.V0 = ms.ReadU32(c.V1);
                c.V0 = c.V0 - 1u;
                ms.WriteU32(c.V1, c.V0);
                block = EntityCutsceneBlock.Exit;
                break;
            case EntityCutsceneBlock.StepDestroy:
                // Destroys the entity, then makes three global writes. The byte at
                // 0x80040000-0x418F is set to 1, so StepInit destroys any entity that reaches it
                // while the byte stays set. The word at 0x80040000-0x38FC, which StepInit set, is
                // cleared. Bit 0x100 is set at 0x80040000-0x34FC, one of the inputs to the entry
                // check.
                c.A0 = c.S2;
                c.RA = 0x801B_8DC0u;
                DestroyEntity_nz0(c, m);
                c.A0 = 0x8004_0000u;
                c.A0 = c.A0 - 0x34FCu;
                c.V1 = ms.ReadU32(c.A0);
                c.V0 = 1u;
                c.At = 0x8004_0000u;
                ms.WriteU8(c.At - 0x418Fu, (byte)c.V0);
                c.At = 0x8004_0000u;
                ms.WriteU32(c.At - 0x38FCu, 0u);
                c.V1 = c.V1 | 0x100u;
                ms.WriteU32(c.A0, c.V1);
                block = EntityCutsceneBlock.Exit;
                break;
            case EntityCutsceneBlock.Exit:
                c.RA = ms.ReadU32(c.SP + 0x44u);
                c.S4 = ms.ReadU32(c.SP + 0x40u);
                c.S3 = ms.ReadU32(c.SP + 0x3Cu);
                c.S2 = ms.ReadU32(c.SP + 0x38u);
                c.S1 = ms.ReadU32(c.SP + 0x34u);
                c.S0 = ms.ReadU32(c.SP + 0x30u);
                c.SP = c.SP + 0x48u;
                return;
            case EntityCutsceneBlock.ActorInit:
                // InitializeEntity_nz0 with 0x80180BEC sets up the entity in S0. Fixed values then
                // go in: 0x800F at +0x54, 1 at +0x56, 0x48 at +0x5A, 0x237 at +0x16, and -16
                // (0xFFF0) at +0x2, the signed halfword the walking blocks compare later.
                c.A0 = 0x8018_0000u;
                c.A0 = c.A0 + 0xBECu;
                c.RA = 0x801B_902Cu;
                InitializeEntity_nz0(c, m);
                c.V0 = 0xFFFF_800Fu;
                ms.WriteU16(c.S0 + 0x54u, (ushort)c.V0);
                c.V0 = 1u;
                ms.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
                c.V0 = 0x48u;
                ms.WriteU16(c.S0 + 0x5Au, (ushort)c.V0);
                c.V0 = 0x237u;
                ms.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
                c.V0 = 0xFFFF_FFF0u;
                ms.WriteU16(c.S0 + 0x2u, (ushort)c.V0);
                block = EntityCutsceneBlock.ActorExit;
                break;
            case EntityCutsceneBlock.ActorWaitFlag:
                // Exits until bit 2 (mask 4) of the shared flag word is set. It then calls the
                // routine at 0x80040000-0x37A8 with 0x642, 0x60 and -6.
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x48CCu);
                c.V0 = c.V0 & 4u;
                if (c.V0 == 0u) {
                    c.A0 = 0x642u;
                    block = EntityCutsceneBlock.ActorExit;
                    break;
                }
                c.A0 = 0x642u;
                c.A1 = 0x60u;
                c.V0 = 0x8004_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x37A8u);
                c.A2 = 0xFFFF_FFFAu;
                c.RA = 0x801B_9088u;
                Dispatcher.Call(c, m, c.V0);
                // Walks the list at 0x80086FEC + 52 * (word at 0x80080000-0x3EC4), clearing bit 3
                // (mask 8) of +0x32. Node 0 is always cleared; node 1 only when bit 0x100 of
                // halfword +0x30 of the S0 entity is clear; node 2 only when that bit is set.
                // Later nodes are untouched.
                c.V1 = 0x8008_0000u;
                c.V1 = ms.ReadU32(c.V1 - 0x3EC4u);
                c.S1 = 0x8008_0000u;
                c.S1 = c.S1 - 0x3F28u;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x8008_0000u;
                c.V1 = c.V1 + 0x6FECu;
                c.V1 = c.V0 + c.V1;
                if (c.V1 == 0u) {
                    c.A0 = 0u;
                } else {
                    c.A0 = 0u;
                    c.A2 = 1u;
                    c.A1 = 2u;
                    while (true) {
                        Interrupts.Poll(c, m);
                        if (c.A0 == c.A2) {
                            c.V0 = ms.ReadU16(c.S0 + 0x30u);
                            c.V0 = c.V0 & 0x100u;
                            if (c.V0 == 0u) {
                                c.V0 = ms.ReadU16(c.V1 + 0x32u);
                                c.V0 = c.V0 & 0xFFF7u;
                                ms.WriteU16(c.V1 + 0x32u, (ushort)c.V0);
                            }
                        }
                        if (c.A0 == c.A1) {
                            c.V0 = ms.ReadU16(c.S0 + 0x30u);
                            c.V0 = c.V0 & 0x100u;
                            if (c.V0 != 0u) {
                                c.V0 = ms.ReadU16(c.V1 + 0x32u);
                                c.V0 = c.V0 & 0xFFF7u;
                                ms.WriteU16(c.V1 + 0x32u, (ushort)c.V0);
                            }
                        }
                        if (c.A0 == 0u) {
                            c.V0 = ms.ReadU16(c.V1 + 0x32u);
                            c.V0 = c.V0 & 0xFFF7u;
                            ms.WriteU16(c.V1 + 0x32u, (ushort)c.V0);
                        }
                        c.V1 = ms.ReadU32(c.V1);
                        if (c.V1 == 0u) {
                            break;
                        }
                        c.A0 = c.A0 + 1u;
                    }
                    c.A0 = c.A0 + 1u;
                }
                // The entity at 0x80080000-0x3F28 then gets 0 at +0x56 and its halfword +0x2C
                // incremented, and this entity's step advances through ActorStoreStep.
                c.V0 = ms.ReadU16(c.S1 + 0x2Cu);
                ms.WriteU16(c.S1 + 0x56u, (ushort)0);
                c.V0 = c.V0 + 1u;
                ms.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
                c.V0 = ms.ReadU16(c.S0 + 0x2Cu);
                c.V0 = c.V0 + 1u;
                block = EntityCutsceneBlock.ActorStoreStep;
                break;
            case EntityCutsceneBlock.ActorStart:
                // Exits until the halfword at 0x80080000-0x3EFC equals 3. It then writes 0xC000 to
                // the word at +0x8 and advances the step.
                c.V1 = 0x8008_0000u;
                c.V1 = ms.ReadU16(c.V1 - 0x3EFCu);
                c.V0 = 3u;
                if (c.V1 != c.V0) {
                    c.V1 = 0xC000u;
                    block = EntityCutsceneBlock.ActorExit;
                    break;
                }
                c.V1 = 0xC000u;
                c.V0 = ms.ReadU16(c.S0 + 0x2Cu);
                ms.WriteU32(c.S0 + 0x8u, c.V1);
                c.V0 = c.V0 + 1u;
                block = EntityCutsceneBlock.ActorStoreStep;
                break;
            case EntityCutsceneBlock.ActorStoreStep:
                ms.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
                block = EntityCutsceneBlock.ActorExit;
                break;
            case EntityCutsceneBlock.ActorWalkToSpot:
                // Animates with the data at 0x80181474 and runs MoveEntity_nz0 on every call. Once
                // the signed halfword +0x2 reaches 0x19, it writes 5 to 0x80080000-0x3EFC, sets
                // flag mask 2 and advances the step; ActorAdvance stores both.
                c.A0 = 0x8018_0000u;
                c.A0 = c.A0 + 0x1474u;
                c.A1 = c.S0;
                c.RA = 0x801B_919Cu;
                AnimateEntity_nz0(c, m);
                c.RA = 0x801B_91A4u;
                MoveEntity_nz0(c, m);
                c.V0 = (uint)(short)ms.ReadU16(c.S0 + 0x2u);
                c.V0 = (uint)((int)c.V0 < 0x19 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 5u;
                    block = EntityCutsceneBlock.ActorExit;
                    break;
                }
                c.V0 = 5u;
                c.At = 0x8008_0000u;
                ms.WriteU16(c.At - 0x3EFCu, (ushort)c.V0);
                c.V1 = ms.ReadU16(c.S0 + 0x2Cu);
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x48CCu);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 | 2u;
                block = EntityCutsceneBlock.ActorAdvance;
                break;
            case EntityCutsceneBlock.ActorWalkOn:
                // Uses the same animation and move. When +0x2 reaches 0x51 or more, it sets flag
                // mask 1, calls SetStep_nz0 with 5 and zeroes the word at +0x8.
                c.A0 = 0x8018_0000u;
                c.A0 = c.A0 + 0x1474u;
                c.A1 = c.S0;
                c.RA = 0x801B_91E8u;
                AnimateEntity_nz0(c, m);
                c.RA = 0x801B_91F0u;
                MoveEntity_nz0(c, m);
                c.V0 = (uint)(short)ms.ReadU16(c.S0 + 0x2u);
                c.V0 = (uint)((int)c.V0 < 0x51 ? 1 : 0);
                if (c.V0 != 0u) {
                    block = EntityCutsceneBlock.ActorExit;
                    break;
                }
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x48CCu);
                c.V0 = c.V0 | 1u;
                c.At = 0x801D_0000u;
                ms.WriteU32(c.At - 0x48CCu, c.V0);
                c.A0 = 5u;
                c.RA = 0x801B_9224u;
                SetStep_nz0(c, m);
                ms.WriteU32(c.S0 + 0x8u, 0u);
                block = EntityCutsceneBlock.ActorExit;
                break;
            case EntityCutsceneBlock.ActorWaitBit3:
                // Each ActorWaitBit block animates with its own data address. Once its flag bit is
                // set, it calls SetStep_nz0 with the next step: mask 0x8 gives step 6, 0x10 gives
                // step 7, and so on up to 0x800 giving step 0xE. This first one also switches at
                // once to the 0x801814A0 data that ActorWaitBit4 uses.
                c.A0 = 0x8018_0000u;
                c.A0 = c.A0 + 0x1490u;
                c.A1 = c.S0;
                c.RA = 0x801B_923Cu;
                AnimateEntity_nz0(c, m);
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x48CCu);
                c.V0 = c.V0 & 8u;
                if (c.V0 == 0u) {
                    block = EntityCutsceneBlock.ActorExit;
                    break;
                }
                c.A0 = 6u;
                c.RA = 0x801B_925Cu;
                SetStep_nz0(c, m);
                c.A0 = 0x8018_0000u;
                c.A0 = c.A0 + 0x14A0u;
                c.A1 = c.S0;
                c.RA = 0x801B_926Cu;
                AnimateEntity_nz0(c, m);
                block = EntityCutsceneBlock.ActorExit;
                break;
            case EntityCutsceneBlock.ActorWaitBit4:
                c.A0 = 0x8018_0000u;
                c.A0 = c.A0 + 0x14A0u;
                c.A1 = c.S0;
                c.RA = 0x801B_9284u;
                AnimateEntity_nz0(c, m);
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x48CCu);
                c.V0 = c.V0 & 0x10u;
                if (c.V0 == 0u) {
                    block = EntityCutsceneBlock.ActorExit;
                    break;
                }
                c.A0 = 7u;
                c.RA = 0x801B_92A4u;
                SetStep_nz0(c, m);
                block = EntityCutsceneBlock.ActorExit;
                break;
            case EntityCutsceneBlock.ActorWaitBit5:
                c.A0 = 0x8018_0000u;
                c.A0 = c.A0 + 0x14BCu;
                c.A1 = c.S0;
                c.RA = 0x801B_92BCu;
                AnimateEntity_nz0(c, m);
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x48CCu);
                c.V0 = c.V0 & 0x20u;
                if (c.V0 == 0u) {
                    block = EntityCutsceneBlock.ActorExit;
                    break;
                }
                c.A0 = 8u;
                c.RA = 0x801B_92DCu;
                SetStep_nz0(c, m);
                block = EntityCutsceneBlock.ActorExit;
                break;
            case EntityCutsceneBlock.ActorWaitBit6:
                c.A0 = 0x8018_0000u;
                c.A0 = c.A0 + 0x14C8u;
                c.A1 = c.S0;
                c.RA = 0x801B_92F4u;
                AnimateEntity_nz0(c, m);
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x48CCu);
                c.V0 = c.V0 & 0x40u;
                if (c.V0 == 0u) {
                    block = EntityCutsceneBlock.ActorExit;
                    break;
                }
                c.A0 = 9u;
                c.RA = 0x801B_9314u;
                SetStep_nz0(c, m);
                block = EntityCutsceneBlock.ActorExit;
                break;
            case EntityCutsceneBlock.ActorWaitBit7:
                c.A0 = 0x8018_0000u;
                c.A0 = c.A0 + 0x14E8u;
                c.A1 = c.S0;
                c.RA = 0x801B_932Cu;
                AnimateEntity_nz0(c, m);
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x48CCu);
                c.V0 = c.V0 & 0x80u;
                if (c.V0 == 0u) {
                    block = EntityCutsceneBlock.ActorExit;
                    break;
                }
                c.A0 = 0xAu;
                c.RA = 0x801B_934Cu;
                SetStep_nz0(c, m);
                block = EntityCutsceneBlock.ActorExit;
                break;
            case EntityCutsceneBlock.ActorWaitBit8:
                c.A0 = 0x8018_0000u;
                c.A0 = c.A0 + 0x14F8u;
                c.A1 = c.S0;
                c.RA = 0x801B_9364u;
                AnimateEntity_nz0(c, m);
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x48CCu);
                c.V0 = c.V0 & 0x100u;
                if (c.V0 == 0u) {
                    block = EntityCutsceneBlock.ActorExit;
                    break;
                }
                c.A0 = 0xBu;
                c.RA = 0x801B_9384u;
                SetStep_nz0(c, m);
                block = EntityCutsceneBlock.ActorExit;
                break;
            case EntityCutsceneBlock.ActorWaitBit9:
                c.A0 = 0x8018_0000u;
                c.A0 = c.A0 + 0x1510u;
                c.A1 = c.S0;
                c.RA = 0x801B_939Cu;
                AnimateEntity_nz0(c, m);
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x48CCu);
                c.V0 = c.V0 & 0x200u;
                if (c.V0 == 0u) {
                    block = EntityCutsceneBlock.ActorExit;
                    break;
                }
                c.A0 = 0xCu;
                c.RA = 0x801B_93BCu;
                SetStep_nz0(c, m);
                block = EntityCutsceneBlock.ActorExit;
                break;
            case EntityCutsceneBlock.ActorWaitBit10:
                c.A0 = 0x8018_0000u;
                c.A0 = c.A0 + 0x151Cu;
                c.A1 = c.S0;
                c.RA = 0x801B_93D4u;
                AnimateEntity_nz0(c, m);
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x48CCu);
                c.V0 = c.V0 & 0x400u;
                if (c.V0 == 0u) {
                    block = EntityCutsceneBlock.ActorExit;
                    break;
                }
                c.A0 = 0xDu;
                c.RA = 0x801B_93F4u;
                SetStep_nz0(c, m);
                block = EntityCutsceneBlock.ActorExit;
                break;
            case EntityCutsceneBlock.ActorWaitBit11:
                c.A0 = 0x8018_0000u;
                c.A0 = c.A0 + 0x1530u;
                c.A1 = c.S0;
                c.RA = 0x801B_940Cu;
                AnimateEntity_nz0(c, m);
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x48CCu);
                c.V0 = c.V0 & 0x800u;
                if (c.V0 == 0u) {
                    block = EntityCutsceneBlock.ActorExit;
                    break;
                }
                c.A0 = 0xEu;
                // The last wait block also writes 0xC000 to +0x8, as ActorStart does.
                c.RA = 0x801B_942Cu;
                SetStep_nz0(c, m);
                c.V0 = 0xC000u;
                ms.WriteU32(c.S0 + 0x8u, c.V0);
                block = EntityCutsceneBlock.ActorExit;
                break;
            case EntityCutsceneBlock.ActorWalkAway:
                // Animates with 0x80181538 and moves. When +0x2 reaches 0xE1 or more, it sets flag
                // mask 0x1000 and advances the step.
                c.A0 = 0x8018_0000u;
                c.A0 = c.A0 + 0x1538u;
                c.A1 = c.S0;
                c.RA = 0x801B_9448u;
                AnimateEntity_nz0(c, m);
                c.RA = 0x801B_9450u;
                MoveEntity_nz0(c, m);
                c.V0 = (uint)(short)ms.ReadU16(c.S0 + 0x2u);
                c.V0 = (uint)((int)c.V0 < 0xE1 ? 1 : 0);
                if (c.V0 != 0u) {
                    block = EntityCutsceneBlock.ActorExit;
                    break;
                }
                c.V1 = ms.ReadU16(c.S0 + 0x2Cu);
                c.V0 = 0x801D_0000u;
                c.V0 = ms.ReadU32(c.V0 - 0x48CCu);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 | 0x1000u;
                block = EntityCutsceneBlock.ActorAdvance;
                break;
            case EntityCutsceneBlock.ActorAdvance:
                // Stores the flag word and step that the walking blocks prepared in V0 and V1.
                c.At = 0x801D_0000u;
                ms.WriteU32(c.At - 0x48CCu, c.V0);
                ms.WriteU16(c.S0 + 0x2Cu, (ushort)c.V1);
                block = EntityCutsceneBlock.ActorExit;
                break;
            case EntityCutsceneBlock.ActorLeave:
                // Uses the same data and move as ActorWalkAway. Once +0x2 reaches 0x111, the
                // entity is destroyed; either way the call ends.
                c.A0 = 0x8018_0000u;
                c.A0 = c.A0 + 0x1538u;
                c.A1 = c.S0;
                c.RA = 0x801B_9498u;
                AnimateEntity_nz0(c, m);
                c.RA = 0x801B_94A0u;
                MoveEntity_nz0(c, m);
                c.V0 = (uint)(short)ms.ReadU16(c.S0 + 0x2u);
                c.V0 = (uint)((int)c.V0 < 0x111 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.A0 = c.S0;
                    c.RA = 0x801B_94BCu;
                    DestroyEntity_nz0(c, m);
                }
                block = EntityCutsceneBlock.ActorExit;
                break;
            case EntityCutsceneBlock.ActorExit:
                // Reloads RA, S1 and S0 from SP+0x18, +0x14 and +0x10 and releases 0x20 bytes, a
                // smaller frame than the 0x48 bytes Exit releases.
                c.RA = ms.ReadU32(c.SP + 0x18u);
                c.S1 = ms.ReadU32(c.SP + 0x14u);
                c.S0 = ms.ReadU32(c.SP + 0x10u);
                c.SP = c.SP + 0x20u;
                return;
            }
        }
    }

    /// <summary>
    /// Maps a word from the step table at 0x801B0664 to its block label; any address not listed
    /// gives Unknown. Unlike ResolveCutsceneOpcode, it has no entry for 0x801B8DE8 but does list
    /// step-only blocks such as StepInit, ScriptBegin and StepPortrait.
    /// </summary>
    private static EntityCutsceneBlock ResolveCutsceneStep(uint target) => target switch
    {
        0x801B_7EE0u => EntityCutsceneBlock.StepInit,
        0x801B_7F74u => EntityCutsceneBlock.ScriptBegin,
        0x801B_7F88u => EntityCutsceneBlock.ScriptNext,
        0x801B_7FECu => EntityCutsceneBlock.ScriptSetStep,
        0x801B_7FF8u => EntityCutsceneBlock.ScriptNewLine,
        0x801B_80A4u => EntityCutsceneBlock.ScriptSetSpeed,
        0x801B_80D0u => EntityCutsceneBlock.ScriptSetWait,
        0x801B_8100u => EntityCutsceneBlock.ScriptHideWindow,
        0x801B_8140u => EntityCutsceneBlock.ScriptShowPortrait,
        0x801B_8278u => EntityCutsceneBlock.ScriptClosePortrait,
        0x801B_82F0u => EntityCutsceneBlock.ScriptSetPosition,
        0x801B_8384u => EntityCutsceneBlock.ScriptCloseDialog,
        0x801B_83ACu => EntityCutsceneBlock.ScriptPlaySound,
        0x801B_83D4u => EntityCutsceneBlock.ScriptWaitIdle,
        0x801B_840Cu => EntityCutsceneBlock.ScriptWaitBusy,
        0x801B_8454u => EntityCutsceneBlock.ScriptSetEnd,
        0x801B_84B0u => EntityCutsceneBlock.ScriptJumpIndirect,
        0x801B_8514u => EntityCutsceneBlock.ScriptJump,
        0x801B_8574u => EntityCutsceneBlock.ScriptTakeFlag,
        0x801B_85C0u => EntityCutsceneBlock.ScriptSetFlag,
        0x801B_85F4u => EntityCutsceneBlock.ScriptStopRunning,
        0x801B_8604u => EntityCutsceneBlock.ScriptLoadTPage,
        0x801B_86C4u => EntityCutsceneBlock.ScriptSoundBody,
        0x801B_8700u => EntityCutsceneBlock.ScriptReset,
        0x801B_8720u => EntityCutsceneBlock.ScriptClearFlag,
        0x801B_875Cu => EntityCutsceneBlock.ScriptWaitFlag,
        0x801B_8860u => EntityCutsceneBlock.StepScaleAvatar,
        0x801B_8894u => EntityCutsceneBlock.StepOpenWindow,
        0x801B_8958u => EntityCutsceneBlock.StepCloseWindow,
        0x801B_89F0u => EntityCutsceneBlock.StepPortrait,
        0x801B_8CE0u => EntityCutsceneBlock.StepShrink,
        0x801B_8DB8u => EntityCutsceneBlock.StepDestroy,
        0x801B_901Cu => EntityCutsceneBlock.ActorInit,
        0x801B_9058u => EntityCutsceneBlock.ActorWaitFlag,
        0x801B_9164u => EntityCutsceneBlock.ActorStart,
        0x801B_918Cu => EntityCutsceneBlock.ActorWalkToSpot,
        0x801B_91D8u => EntityCutsceneBlock.ActorWalkOn,
        0x801B_922Cu => EntityCutsceneBlock.ActorWaitBit3,
        0x801B_9274u => EntityCutsceneBlock.ActorWaitBit4,
        0x801B_92ACu => EntityCutsceneBlock.ActorWaitBit5,
        0x801B_92E4u => EntityCutsceneBlock.ActorWaitBit6,
        0x801B_931Cu => EntityCutsceneBlock.ActorWaitBit7,
        0x801B_9354u => EntityCutsceneBlock.ActorWaitBit8,
        0x801B_938Cu => EntityCutsceneBlock.ActorWaitBit9,
        0x801B_93C4u => EntityCutsceneBlock.ActorWaitBit10,
        0x801B_93FCu => EntityCutsceneBlock.ActorWaitBit11,
        0x801B_9438u => EntityCutsceneBlock.ActorWalkAway,
        0x801B_9488u => EntityCutsceneBlock.ActorLeave,
        _ => EntityCutsceneBlock.Unknown,
    };

    /// <summary>
    /// Maps a word from the 25-entry opcode table at 0x801B0684 to its block. 0x801B8DE8 maps to
    /// Exit, so an opcode whose entry holds it ends the call. Step-only labels are not listed and
    /// would come back as Unknown.
    /// </summary>
    private static EntityCutsceneBlock ResolveCutsceneOpcode(uint target) => target switch
    {
        0x801B_7F88u => EntityCutsceneBlock.ScriptNext,
        0x801B_7FECu => EntityCutsceneBlock.ScriptSetStep,
        0x801B_7FF8u => EntityCutsceneBlock.ScriptNewLine,
        0x801B_80A4u => EntityCutsceneBlock.ScriptSetSpeed,
        0x801B_80D0u => EntityCutsceneBlock.ScriptSetWait,
        0x801B_8100u => EntityCutsceneBlock.ScriptHideWindow,
        0x801B_8140u => EntityCutsceneBlock.ScriptShowPortrait,
        0x801B_8278u => EntityCutsceneBlock.ScriptClosePortrait,
        0x801B_82F0u => EntityCutsceneBlock.ScriptSetPosition,
        0x801B_8384u => EntityCutsceneBlock.ScriptCloseDialog,
        0x801B_83ACu => EntityCutsceneBlock.ScriptPlaySound,
        0x801B_83D4u => EntityCutsceneBlock.ScriptWaitIdle,
        0x801B_840Cu => EntityCutsceneBlock.ScriptWaitBusy,
        0x801B_8454u => EntityCutsceneBlock.ScriptSetEnd,
        0x801B_84B0u => EntityCutsceneBlock.ScriptJumpIndirect,
        0x801B_8514u => EntityCutsceneBlock.ScriptJump,
        0x801B_8574u => EntityCutsceneBlock.ScriptTakeFlag,
        0x801B_85C0u => EntityCutsceneBlock.ScriptSetFlag,
        0x801B_85F4u => EntityCutsceneBlock.ScriptStopRunning,
        0x801B_8604u => EntityCutsceneBlock.ScriptLoadTPage,
        0x801B_86C4u => EntityCutsceneBlock.ScriptSoundBody,
        0x801B_8700u => EntityCutsceneBlock.ScriptReset,
        0x801B_8720u => EntityCutsceneBlock.ScriptClearFlag,
        0x801B_875Cu => EntityCutsceneBlock.ScriptWaitFlag,
        0x801B_8DE8u => EntityCutsceneBlock.Exit,
        0x801B_901Cu => EntityCutsceneBlock.ActorInit,
        0x801B_9058u => EntityCutsceneBlock.ActorWaitFlag,
        0x801B_9164u => EntityCutsceneBlock.ActorStart,
        0x801B_918Cu => EntityCutsceneBlock.ActorWalkToSpot,
        0x801B_91D8u => EntityCutsceneBlock.ActorWalkOn,
        0x801B_922Cu => EntityCutsceneBlock.ActorWaitBit3,
        0x801B_9274u => EntityCutsceneBlock.ActorWaitBit4,
        0x801B_92ACu => EntityCutsceneBlock.ActorWaitBit5,
        0x801B_92E4u => EntityCutsceneBlock.ActorWaitBit6,
        0x801B_931Cu => EntityCutsceneBlock.ActorWaitBit7,
        0x801B_9354u => EntityCutsceneBlock.ActorWaitBit8,
        0x801B_938Cu => EntityCutsceneBlock.ActorWaitBit9,
        0x801B_93C4u => EntityCutsceneBlock.ActorWaitBit10,
        0x801B_93FCu => EntityCutsceneBlock.ActorWaitBit11,
        0x801B_9438u => EntityCutsceneBlock.ActorWalkAway,
        0x801B_9488u => EntityCutsceneBlock.ActorLeave,
        _ => EntityCutsceneBlock.Unknown,
    };
}
