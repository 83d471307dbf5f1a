using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

#pragma warning disable CS0219

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
#if false // Left out of the build (see README): needs CutsceneSkip_bo6, which nothing defines
        /// <summary>
        /// Runs one call's worth of the dialogue entity whose pointer arrives in A0 and stays in
        /// S2. The halfword at +0x2C is the step, +0x2E a sub-step for the window step, +0x30 the
        /// scene parameter, +0x34 a flag word and +0x64 a primitive index. Steps 8 and above do
        /// nothing. The script reader's state lives in globals from 0x801D1110 to 0x801D11C4 and is
        /// shared by every step.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801A7DC0_Impl(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException unless m is a PSMemory.
            PSMemory _ = (PSMemory)m;

            // The 0x48-byte frame holds the six saved registers at +0x30..+0x44, a RECT at
            // +0x20..+0x27 for MoveImage, and outgoing arguments five to seven at +0x10..+0x18 for
            // LoadTPage.
            c.SP -= 0x48;
            _.WriteU32(c.SP + 0x38, c.S2);
            c.S2 = c.A0;
            _.WriteU32(c.SP + 0x44, c.RA);
            _.WriteU32(c.SP + 0x40, c.S4);
            _.WriteU32(c.SP + 0x3C, c.S3);
            _.WriteU32(c.SP + 0x34, c.S1);
            _.WriteU32(c.SP + 0x30, c.S0);
            // An entity already past step 0 may call CutsceneSkip_bo6 before its step runs. This
            // happens only while the word at 0x801D1698 is nonzero and the word at 0x801D1110 is
            // zero. A nonzero word at 0x80040000-0x4220 allows the call outright; otherwise the
            // parameter at +0x30 decides.
            c.V0 = _.ReadU16(c.S2 + 0x2C);
            if (c.V0 != 0)
            {
                c.V0 = 0x801D_0000;
                c.V0 = _.ReadU32(c.V0 + 0x1698);
                if (c.V0 != 0)
                {
                    c.V0 = 0x801D_0000;
                    c.V0 = _.ReadU32(c.V0 + 0x1110);
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x8004_0000;
                        c.V0 = _.ReadU32(c.V0 - 0x4220);
                        if (c.V0 != 0)
                        {
                            // A0 still holds the entity pointer passed in, so CutsceneSkip_bo6
                            // gets the same argument on this path as on the masked one.
                            c.V0 = 2;
                        }
                        else
                        {
                            c.V0 = 2;
                            // Parameter 0 tests bit 0x8000, 2 tests 0x10000 and 3 tests 0x20000 of
                            // the word at 0x80040000-0x34FC. The end of a scene sets that same bit
                            // for its parameter, so this path reaches CutsceneSkip_bo6 only after
                            // a scene with that parameter has ended. Parameter 1 and values above
                            // 3 never reach it here.
                            c.V1 = _.ReadU16(c.S2 + 0x30);
                            if (c.V1 == c.V0)
                            {
                                c.V0 = ((int)c.V1 < 3) ? 1u : 0u;
                            }
                            else
                            {
                                c.V0 = ((int)c.V1 < 3) ? 1u : 0u;
                                if (c.V0 != 0)
                                {
                                    if (c.V1 != 0)
                                    {
                                        goto CheckRun;
                                    }
                                }
                                else
                                {
                                    c.V0 = 3;
                                    if (c.V1 == c.V0)
                                    {
                                        c.V1 = 0x0002_0000;
                                        goto ReadMask;
                                    }
                                    c.V1 = 0x0002_0000;
                                    goto CheckRun;
                                }
                                c.V0 = 0x8004_0000;
                                c.V0 = _.ReadU32(c.V0 - 0x34FC);
                                c.V0 &= 0x8000;
                                goto TestMask;
                            }
                            c.V0 = 0x8004_0000;
                            c.V0 = _.ReadU32(c.V0 - 0x34FC);
                            c.V1 = 0x0001_0000;
                            goto ApplyMask;
ReadMask:
                            c.V0 = 0x8004_0000;
                            c.V0 = _.ReadU32(c.V0 - 0x34FC);
ApplyMask:
                            c.V0 &= c.V1;
TestMask:
                            if (c.V0 == 0)
                            {
                                c.A0 = c.S2;
                                goto CheckRun;
                            }
                            c.A0 = c.S2;
                        }
                        c.RA = 0x801A_7EA8;
                        CutsceneSkip_bo6(c, m);
                    }
                }
// CutsceneRun_bo6 is called on every call past step 0 until a script command clears the halfword
// at 0x801D1150.
CheckRun:
                c.V0 = _.ReadU16(c.S2 + 0x2C);
                if (c.V0 != 0)
                {
                    c.V0 = 0x801D_0000;
                    c.V0 = _.ReadU16(c.V0 + 0x1150);
                    if (c.V0 != 0)
                    {
                        c.RA = 0x801A_7ED4;
                        CutsceneRun_bo6(c, m);
                    }
                }
            }
            // The step is read again here, after any skip or run call, and indexes the eight-entry
            // table at 0x801A6320; step 3 uses the entry at 0x801A632C.
            c.V1 = _.ReadU16(c.S2 + 0x2C);
            c.V0 = (c.V1 < 8) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801A_0000;
                c.At += c.V0;
                c.V0 = _.ReadU32(c.At + 0x6320);
                switch (c.V0)
                {
                    case 0x801A_7F00:
                        goto L_801A7F00;
                    case 0x801A_80AC:
                        goto L_801A80AC;
                    case 0x801A_80C0:
                        goto L_801A80C0;
                    case 0x801A_8124:
                        goto L_801A8124;
                    case 0x801A_8130:
                        goto L_801A8130;
                    case 0x801A_81DC:
                        goto L_801A81DC;
                    case 0x801A_8208:
                        goto L_801A8208;
                    case 0x801A_8238:
                        goto L_801A8238;
                    case 0x801A_8278:
                        goto L_801A8278;
                    case 0x801A_83B0:
                        goto L_801A83B0;
                    case 0x801A_8428:
                        goto L_801A8428;
                    case 0x801A_84BC:
                        goto L_801A84BC;
                    case 0x801A_84E4:
                        goto L_801A84E4;
                    case 0x801A_850C:
                        goto L_801A850C;
                    case 0x801A_8544:
                        goto L_801A8544;
                    case 0x801A_858C:
                        goto L_801A858C;
                    case 0x801A_85E8:
                        goto L_801A85E8;
                    case 0x801A_8654:
                        goto L_801A8654;
                    case 0x801A_86B4:
                        goto L_801A86B4;
                    case 0x801A_8700:
                        goto L_801A8700;
                    case 0x801A_8734:
                        goto L_801A8734;
                    case 0x801A_8744:
                        goto L_801A8744;
                    case 0x801A_8804:
                        goto L_801A8804;
                    case 0x801A_8840:
                        goto L_801A8840;
                    case 0x801A_8860:
                        goto L_801A8860;
                    case 0x801A_889C:
                        goto L_801A889C;
                    case 0x801A_89A0:
                        goto L_801A89A0;
                    case 0x801A_89D4:
                        goto L_801A89D4;
                    case 0x801A_8A98:
                        goto L_801A8A98;
                    case 0x801A_8B30:
                        goto L_801A8B30;
                    case 0x801A_8E20:
                        goto L_801A8E20;
                    case 0x801A_8EC8:
                        goto L_801A8EC8;
                    case 0x801A_8F9C:
                        goto L_801A8F9C;
                    case 0x801A_9248:
                        goto L_801A9248;
                    case 0x801A_936C:
                        goto L_801A936C;
                    case 0x801A_93E0:
                        goto L_801A93E0;
                    case 0x801A_9470:
                        goto L_801A9470;
                    case 0x801A_94FC:
                        goto L_801A94FC;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
// Step 0 picks a script by parameter. Parameter 0 checks three globals and uses the script at
// 0x8019A0D0. Parameter 1 uses 0x8019A2E1 with no checks. Parameters 2 and 3 check two globals and
// use 0x8019A2FB. Parameters 4 and above go straight to StartCutscene.
L_801A7F00:
                c.V1 = _.ReadU16(c.S2 + 0x30);
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        if (c.V1 != 0)
                        {
                            goto StartCutscene;
                        }
                    }
                    else
                    {
                        c.V0 = ((int)c.V1 < 4) ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            goto SelectAltScript;
                        }
                        goto StartCutscene;
                    }
                    // A nonzero value in any of the word at 0x80097914, the byte at
                    // 0x80040000-0x417F or the word at 0x80040000-0x3660 destroys the entity
                    // without starting the scene. That byte is the one set when a parameter-3
                    // scene ends.
                    c.V0 = 0x8009_0000;
                    c.V0 = _.ReadU32(c.V0 + 0x7914);
                    if (c.V0 != 0)
                    {
                        goto DestroySelf;
                    }
                    c.V0 = 0x8004_0000;
                    c.V0 = _.ReadU8(c.V0 - 0x417F);
                    if (c.V0 != 0)
                    {
                        goto DestroySelf;
                    }
                    c.V0 = 0x8004_0000;
                    c.V0 = _.ReadU32(c.V0 - 0x3660);
                    if (c.V0 != 0)
                    {
                        goto DestroySelf;
                    }
                    c.A0 = 0x801A_0000;
                    c.A0 -= 0x5F30;
                    c.RA = 0x801A_7F88;
                    SetCutsceneScript_bo6(c, m);
                    // The byte at 0x8019A0C8 is cleared, then set to 1 only when the byte at
                    // 0x80040000-0x413C is nonzero, so it always ends up as 0 or 1.
                    c.V1 = 0x8004_0000;
                    c.V1 = _.ReadU8(c.V1 - 0x413C);
                    c.At = 0x801A_0000;
                    _.WriteU8(c.At - 0x5F38, (byte)0);
                    if (c.V1 == 0)
                    {
                        c.S0 = c.V0 & 0xFF;
                    }
                    else
                    {
                        c.S0 = c.V0 & 0xFF;
                        c.V0 = 1;
                        c.At = 0x801A_0000;
                        _.WriteU8(c.At - 0x5F38, (byte)c.V0);
                    }
                    // The routine at 0x80040000-0x379C is called with 0x22 and 1. The byte at
                    // 0x8019A0CC becomes 1 when it returns nonzero and stays 0 otherwise.
                    c.A0 = 0x22;
                    c.V0 = 0x8004_0000;
                    c.V0 = _.ReadU32(c.V0 - 0x379C);
                    c.At = 0x801A_0000;
                    _.WriteU8(c.At - 0x5F34, (byte)0);
                    c.A1 = 1;
                    c.RA = 0x801A_7FC8;
                    Dispatcher.Call(c, m, c.V0);
                    if (c.V0 == 0)
                    {
                        c.V0 = 1;
                        goto StartCutscene;
                    }
                    c.V0 = 1;
                    c.At = 0x801A_0000;
                    _.WriteU8(c.At - 0x5F34, (byte)c.V0);
                    goto StartCutscene;
                }
                c.A0 = 0x801A_0000;
                c.A0 -= 0x5D1F;
                c.RA = 0x801A_7FF0;
                SetCutsceneScript_bo6(c, m);
                c.S0 = c.V0 & 0xFF;
                goto StartCutscene;
SelectAltScript:
                c.V0 = 0x8009_0000;
                c.V0 = _.ReadU32(c.V0 + 0x7914);
                if (c.V0 != 0)
                {
                    goto DestroySelf;
                }
                c.V0 = 0x8004_0000;
                c.V0 = _.ReadU8(c.V0 - 0x417F);
                if (c.V0 != 0)
                {
                    goto DestroySelf;
                }
                c.A0 = 0x801A_0000;
                c.A0 -= 0x5D05;
                c.RA = 0x801A_8030;
                SetCutsceneScript_bo6(c, m);
                // The parameter's low byte plus 0xFE is parameter minus 2 in byte arithmetic, so 2
                // stores 0 and 3 stores 1 at 0x8019A0CC.
                c.V1 = _.ReadU8(c.S2 + 0x30);
                c.S0 = c.V0 & 0xFF;
                c.V1 += 0xFE;
                c.At = 0x801A_0000;
                _.WriteU8(c.At - 0x5F34, (byte)c.V1);
// A zero low byte from SetCutsceneScript_bo6 leaves the step at 0, so the same selection runs
// again on the next call.
StartCutscene:
                if (c.S0 == 0)
                {
                    c.A0 = 0x0080_0000;
                    goto L_801A8F9C;
                }
                c.A0 = 0x0080_0000;
                c.A0 |= 0x2000;
                // On success the flag word gains 0x802000 and then 0x10000. The word at
                // 0x80040000-0x38FC stays 1 until the end of the scene clears it. The step moves
                // to 1, and the script flags, the window word and the word at 0x801D1110 start at
                // zero. The flag word is read again after the first store, so the second OR keeps
                // 0x802000.
                c.V1 = _.ReadU32(c.S2 + 0x34);
                c.V0 = 1;
                c.At = 0x8004_0000;
                _.WriteU32(c.At - 0x38FC, c.V0);
                c.V0 = _.ReadU16(c.S2 + 0x2C);
                c.V1 |= c.A0;
                _.WriteU32(c.S2 + 0x34, c.V1);
                c.V1 = 0x801D_0000;
                c.V1 = _.ReadU32(c.V1 + 0x114C);
                c.V0 += 1;
                _.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                c.V0 = _.ReadU32(c.S2 + 0x34);
                c.At = 0x801D_0000;
                _.WriteU32(c.At + 0x11C4, 0);
                c.At = 0x801D_0000;
                _.WriteU32(c.At + 0x1698, 0);
                c.At = 0x801D_0000;
                _.WriteU32(c.At + 0x1110, 0);
                // +0x64 takes the word at 0x801D114C.
                _.WriteU32(c.S2 + 0x64, c.V1);
                c.V1 = 0x0001_0000;
                c.V0 |= c.V1;
                _.WriteU32(c.S2 + 0x34, c.V0);
                goto L_801A8F9C;
// Step 1 is the script reader. S4 points at the wait byte 0x801D112A, S1 at the script pointer
// 0x801D1114, S0 at the text x 0x801D111E and S3 at the x origin 0x801D1118. Commands reach
// neighbouring globals through fixed offsets from these: S3+4 is the y origin 0x801D111C, S1+0x2C
// is the primitive pointer 0x801D1140, and S0+4 is the line counter 0x801D1122.
L_801A80AC:
                c.S4 = 0x801D_0000;
                c.S4 += 0x112A;
                c.S1 = c.S4 - 0x16;
                c.S0 = c.S4 - 0xC;
                c.S3 = c.S4 - 0x12;
// Each pass reads one byte. A pending wait only counts down, by one per call, while the word at
// 0x801D1110 is zero. While that word is nonzero, waits are ignored and commands run back to back
// within one call.
L_801A80C0:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = _.ReadU8(c.S4);
                if (c.V0 != 0)
                {
                    c.V0 = 0x801D_0000;
                    c.V0 = _.ReadU32(c.V0 + 0x1110);
                    if (c.V0 == 0)
                    {
                        goto DecrementWait;
                    }
                }
                c.V0 = _.ReadU32(c.S1);
                c.V1 = c.V0 + 1;
                _.WriteU32(c.S1, c.V1);
                c.A2 = _.ReadU8(c.V0);
                c.V1 = c.A2 & 0xFFFF;
                // Bytes below 0x19 are commands found through the 25-entry table at 0x801A6340;
                // byte 5 uses the entry at 0x801A6354. Bytes 0x19 and above are characters.
                c.V0 = (c.V1 < 0x19) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 << 2;
                    goto LoadGlyph;
                }
                c.V0 = c.V1 << 2;
                c.At = 0x801A_0000;
                c.At += c.V0;
                c.V0 = _.ReadU32(c.At + 0x6340);
                switch (c.V0)
                {
                    case 0x801A_80C0:
                        goto L_801A80C0;
                    case 0x801A_8124:
                        goto L_801A8124;
                    case 0x801A_8130:
                        goto L_801A8130;
                    case 0x801A_81DC:
                        goto L_801A81DC;
                    case 0x801A_8208:
                        goto L_801A8208;
                    case 0x801A_8238:
                        goto L_801A8238;
                    case 0x801A_8278:
                        goto L_801A8278;
                    case 0x801A_83B0:
                        goto L_801A83B0;
                    case 0x801A_8428:
                        goto L_801A8428;
                    case 0x801A_84BC:
                        goto L_801A84BC;
                    case 0x801A_84E4:
                        goto L_801A84E4;
                    case 0x801A_850C:
                        goto L_801A850C;
                    case 0x801A_8544:
                        goto L_801A8544;
                    case 0x801A_858C:
                        goto L_801A858C;
                    case 0x801A_85E8:
                        goto L_801A85E8;
                    case 0x801A_8654:
                        goto L_801A8654;
                    case 0x801A_86B4:
                        goto L_801A86B4;
                    case 0x801A_8700:
                        goto L_801A8700;
                    case 0x801A_8734:
                        goto L_801A8734;
                    case 0x801A_8744:
                        goto L_801A8744;
                    case 0x801A_8804:
                        goto L_801A8804;
                    case 0x801A_8840:
                        goto L_801A8840;
                    case 0x801A_8860:
                        goto L_801A8860;
                    case 0x801A_889C:
                        goto L_801A889C;
                    case 0x801A_8F9C:
                        goto L_801A8F9C;
                    case 0x801A_9248:
                        goto L_801A9248;
                    case 0x801A_936C:
                        goto L_801A936C;
                    case 0x801A_93E0:
                        goto L_801A93E0;
                    case 0x801A_9470:
                        goto L_801A9470;
                    case 0x801A_94FC:
                        goto L_801A94FC;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
// This command sets the step to 7 and stops reading for this call.
L_801A8124:
                c.V0 = 7;
                _.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                goto L_801A8F9C;
// New line. The text x returns to the value at 0x801D1120. While bit 0 of 0x801D1126 is clear, the
// halfword at 0x801D111A also grows by 12. The line counter counts 0 to 4 and wraps: 4 becomes 5
// and is reset to 0.
L_801A8130:
                c.V0 = 0x801D_0000;
                c.V0 = _.ReadU32(c.V0 + 0x1110);
                if (c.V0 != 0)
                {
                    goto L_801A80C0;
                }
                c.V0 = _.ReadU16(c.S0 + 8);
                c.V1 = _.ReadU16(c.S0 + 2);
                c.V0 &= 1;
                if (c.V0 != 0)
                {
                    _.WriteU16(c.S0, (ushort)c.V1);
                }
                else
                {
                    _.WriteU16(c.S0, (ushort)c.V1);
                    c.V0 = _.ReadU16(c.S0 - 4);
                    c.V0 += 12;
                    _.WriteU16(c.S0 - 4, (ushort)c.V0);
                }
                c.V0 = _.ReadU16(c.S0 + 4);
                c.V0 += 1;
                _.WriteU16(c.S0 + 4, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 5) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    _.WriteU16(c.S0 + 4, (ushort)0);
                }
                c.RA = 0x801A_8198;
                CutsceneUnk4_bo6(c, m);
                // With bit 0 still clear and the counter below 4, reading carries on in the same
                // call and the bit is not stored. The newline that brings the counter to 4 sets
                // the bit. Once it is set, every newline zeroes 0x801D1124 and the sub-step and
                // advances the step.
                c.V1 = _.ReadU16(c.S0 + 8);
                c.V0 = c.V1 & 1;
                if (c.V0 == 0)
                {
                    c.V0 = (uint)(short)_.ReadU16(c.S0 + 4);
                    c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.V1 | 1;
                        goto L_801A80C0;
                    }
                    c.V0 = c.V1 | 1;
                    _.WriteU16(c.S0 + 8, (ushort)c.V0);
                }
                _.WriteU16(c.S0 + 6, (ushort)0);
                c.V0 = _.ReadU16(c.S2 + 0x2C);
                _.WriteU16(c.S2 + 0x2E, (ushort)0);
                c.V0 += 1;
                _.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                goto L_801A8F9C;
// Stores one operand byte at 0x801D112B. Each later character copies it into the wait byte, so it
// sets the delay after every following character.
L_801A81DC:
                c.V0 = 0x801D_0000;
                c.V0 = _.ReadU32(c.V0 + 0x1114);
                c.V1 = c.V0 + 1;
                c.At = 0x801D_0000;
                _.WriteU32(c.At + 0x1114, c.V1);
                c.V0 = _.ReadU8(c.V0);
                c.At = 0x801D_0000;
                _.WriteU8(c.At + 0x112B, (byte)c.V0);
                goto L_801A80C0;
// Wait command. The operand becomes the wait byte and reading stops for this call. When the word
// at 0x801D1110 is nonzero, the wait is stored but reading goes on.
L_801A8208:
                c.V1 = _.ReadU32(c.S4 - 0x16);
                c.V0 = c.V1 + 1;
                _.WriteU32(c.S4 - 0x16, c.V0);
                c.V0 = _.ReadU8(c.V1);
                c.V1 = 0x801D_0000;
                c.V1 = _.ReadU32(c.V1 + 0x1110);
                if (c.V1 != 0)
                {
                    _.WriteU8(c.S4, (byte)c.V0);
                    goto L_801A80C0;
                }
                _.WriteU8(c.S4, (byte)c.V0);
                goto L_801A8F9C;
// Writes 8 at +0x32 of five primitives chained from 0x801D112C, following the first word of each
// as the link. The loop exits after the fifth write with S0 at 5.
L_801A8238:
                c.V0 = 0x801D_0000;
                c.V0 = _.ReadU32(c.V0 + 0x1110);
                if (c.V0 != 0)
                {
                    c.V1 = 8;
                    goto L_801A80C0;
                }
                c.V1 = 8;
                c.S1 = 0x801D_0000;
                c.S1 = _.ReadU32(c.S1 + 0x112C);
                c.S0 = 0;
                c.S0 += 1;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = ((int)c.S0 < 5) ? 1u : 0u;
                    _.WriteU16(c.S1 + 0x32, (ushort)c.V1);
                    c.S1 = _.ReadU32(c.S1);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S0 += 1;
                }
                c.S0 += 1;
                goto L_801A8F9C;
// Portrait command with two operands, an actor number and a flag byte. Bit 0 of the flag picks u
// and v from the byte tables at 0x80180610 and 0x80180614. The actor picks a halfword from
// 0x80180618 for +0xE and one from 0x80180624 for 0x801D1128.
L_801A8278:
                c.V0 = 0x801D_0000;
                c.V0 = _.ReadU32(c.V0 + 0x1110);
                if (c.V0 != 0)
                {
                    goto SkipTwoBytes;
                }
                c.V1 = _.ReadU32(c.S1);
                c.V0 = c.V1 + 1;
                _.WriteU32(c.S1, c.V0);
                c.S0 = _.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                _.WriteU32(c.S1, c.V0);
                c.T2 = _.ReadU8(c.V1 + 1);
                c.S1 = _.ReadU32(c.S1 + 0x2C);
                c.V0 = c.T2 & 1;
                c.V1 = c.S0 << 1;
                c.At = 0x8018_0000;
                c.At += c.V0;
                c.A0 = _.ReadU8(c.At + 0x610);
                c.At = 0x8018_0000;
                c.At += c.V0;
                c.A1 = _.ReadU8(c.At + 0x614);
                c.At = 0x8018_0000;
                c.At += c.V1;
                c.V1 = _.ReadU16(c.At + 0x618);
                c.V0 = 0x94;
                _.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
                // Bit 7 of the flag swaps the left and right u values, mirroring the 0x2F-wide
                // image; v spans 0x48 rows. With u at 0x20 and no mirroring, the left edge is 0x20
                // and the right 0x4F.
                c.V0 = c.T2 & 0x80;
                if (c.V0 == 0)
                {
                    _.WriteU16(c.S1 + 0xE, (ushort)c.V1);
                }
                else
                {
                    _.WriteU16(c.S1 + 0xE, (ushort)c.V1);
                    c.V1 = c.A0;
                    c.V0 = c.V1 + 0x2F;
                    goto SetPortraitUv;
                }
                c.V0 = c.A0;
                c.V1 = c.V0 + 0x2F;
SetPortraitUv:
                _.WriteU8(c.S1 + 0x24, (byte)c.V0);
                _.WriteU8(c.S1 + 0xC, (byte)c.V0);
                _.WriteU8(c.S1 + 0x30, (byte)c.V1);
                _.WriteU8(c.S1 + 0x18, (byte)c.V1);
                c.V0 = c.A1;
                c.V1 = c.V0 + 0x48;
                _.WriteU8(c.S1 + 0x19, (byte)c.V0);
                _.WriteU8(c.S1 + 0xD, (byte)c.V0);
                _.WriteU8(c.S1 + 0x31, (byte)c.V1);
                _.WriteU8(c.S1 + 0x25, (byte)c.V1);
                // All four corners start at one point, 0x1E left of and 0x24 below the origin at
                // 0x801D1118/0x801D111C; an origin of (100, 40) gives (70, 76).
                c.V0 = _.ReadU16(c.S3);
                c.V0 -= 0x1E;
                _.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                _.WriteU16(c.S1 + 0x20, (ushort)c.V0);
                _.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                _.WriteU16(c.S1 + 0x8, (ushort)c.V0);
                c.V0 = _.ReadU16(c.S3 + 4);
                c.V0 += 0x24;
                _.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                _.WriteU16(c.S1 + 0x22, (ushort)c.V0);
                _.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                _.WriteU16(c.S1 + 0xA, (ushort)c.V0);
                c.V0 = c.S0 << 1;
                c.At = 0x8018_0000;
                c.At += c.V0;
                c.V0 = _.ReadU16(c.At + 0x624);
                _.WriteU16(c.S3 + 0x10, (ushort)c.V0);
                c.RA = 0x801A_837C;
                CutsceneUnk1_bo6(c, m);
                c.RA = 0x801A_8384;
                CutsceneUnk4_bo6(c, m);
                c.A0 = c.S0 & 0xFFFF;
                c.A1 = c.S2;
                c.V0 = 0x1FE;
                _.WriteU16(c.S1 + 0x26, (ushort)c.V0);
                _.WriteU16(c.S1 + 0x32, (ushort)0);
                c.RA = 0x801A_839C;
                DrawCutsceneActorName_bo6(c, m);
                // The counter at 0x801D1124 starts at 6 and the step jumps to 3.
                c.V0 = 6;
                _.WriteU16(c.S3 + 0xC, (ushort)c.V0);
                c.V0 = 3;
                _.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                goto L_801A8F9C;
// Same five writes, then the index at 0x801D1148 goes to the routine at 0x80040000-0x384C and is
// replaced by 0xFFFFFFFF. The counter at 0x801D1124 becomes 6 and the step 4.
L_801A83B0:
                c.V0 = 0x801D_0000;
                c.V0 = _.ReadU32(c.V0 + 0x1110);
                if (c.V0 != 0)
                {
                    c.V1 = 8;
                    goto L_801A80C0;
                }
                c.V1 = 8;
                c.S1 = 0x801D_0000;
                c.S1 = _.ReadU32(c.S1 + 0x112C);
                c.S0 = 0;
                c.S0 += 1;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = ((int)c.S0 < 5) ? 1u : 0u;
                    _.WriteU16(c.S1 + 0x32, (ushort)c.V1);
                    c.S1 = _.ReadU32(c.S1);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S0 += 1;
                }
                c.S0 += 1;
                c.S0 = 0x801D_0000;
                c.S0 += 0x1148;
                c.A0 = _.ReadU32(c.S0);
                c.V0 = 0x8004_0000;
                c.V0 = _.ReadU32(c.V0 - 0x384C);
                c.RA = 0x801A_8408;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 0xFFFF_FFFF;
                _.WriteU32(c.S0, c.V0);
                c.V0 = 6;
                c.At = 0x801D_0000;
                _.WriteU16(c.At + 0x1124, (ushort)c.V0);
                c.V0 = 4;
                _.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                goto L_801A8F9C;
// Position command. The two operands become the x origin at 0x801D1118 and the y origin at
// 0x801D111C. The second primitive's top takes y and its bottom y+0x48. The third primitive gets y
// less 1 and its byte at +0xC starts at 0xF6. The counter at 0x801D1124 gets 24 and the step 5.
L_801A8428:
                c.V0 = 0x801D_0000;
                c.V0 = _.ReadU32(c.V0 + 0x1110);
                if (c.V0 != 0)
                {
                    goto SkipTwoBytes;
                }
                c.V1 = _.ReadU32(c.S3 - 4);
                c.S1 = _.ReadU32(c.S3 + 0x28);
                c.V0 = c.V1 + 1;
                _.WriteU32(c.S3 - 4, c.V0);
                c.A0 = _.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                _.WriteU32(c.S3 - 4, c.V0);
                _.WriteU16(c.S3, (ushort)c.A0);
                c.V0 = _.ReadU8(c.V1 + 1);
                _.WriteU16(c.S3 + 4, (ushort)c.V0);
                c.S1 = _.ReadU32(c.S1);
                _.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                _.WriteU16(c.S1 + 0xA, (ushort)c.V0);
                c.V0 = _.ReadU16(c.S3 + 4);
                c.V0 += 0x48;
                _.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                _.WriteU16(c.S1 + 0x22, (ushort)c.V0);
                c.V0 = _.ReadU16(c.S3 + 4);
                c.S1 = _.ReadU32(c.S1);
                c.V0 -= 1;
                _.WriteU16(c.S1 + 0xA, (ushort)c.V0);
                c.V0 = 0xF6;
                _.WriteU8(c.S1 + 0xC, (byte)c.V0);
                c.V0 = 0x18;
                _.WriteU16(c.S3 + 0xC, (ushort)c.V0);
                c.V0 = 5;
                _.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                _.WriteU16(c.S2 + 0x2E, (ushort)0);
                goto L_801A8F9C;
// Sets the counter at 0x801D1124 to 24 and the step to 6, unless the word at 0x801D1110 is
// nonzero.
L_801A84BC:
                c.V0 = 0x801D_0000;
                c.V0 = _.ReadU32(c.V0 + 0x1110);
                if (c.V0 != 0)
                {
                    c.V0 = 0x18;
                    goto L_801A80C0;
                }
                c.V0 = 0x18;
                c.At = 0x801D_0000;
                _.WriteU16(c.At + 0x1124, (ushort)c.V0);
                c.V0 = 6;
                _.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                goto L_801A8F9C;
// This command always consumes two operand bytes. With the word at 0x801D1110 at zero they go to
// the call at L_801A8804; otherwise they are stepped over.
L_801A84E4:
                c.V0 = 0x801D_0000;
                c.V0 = _.ReadU32(c.V0 + 0x1110);
                if (c.V0 == 0)
                {
                    goto L_801A8804;
                }
SkipTwoBytes:
                c.V0 = _.ReadU32(c.S1);
                c.V0 += 2;
                _.WriteU32(c.S1, c.V0);
                goto L_801A80C0;
// Blocks until the routine at 0x80040000-0x3808 returns nonzero. On zero the pointer moves back
// onto this command byte, so the command runs again on the next call.
L_801A850C:
                c.V0 = 0x801D_0000;
                c.V0 = _.ReadU32(c.V0 + 0x1110);
                if (c.V0 != 0)
                {
                    goto L_801A80C0;
                }
                c.V0 = 0x8004_0000;
                c.V0 = _.ReadU32(c.V0 - 0x3808);
                c.RA = 0x801A_8534;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0)
                {
                    goto L_801A80C0;
                }
                goto RewindOneByte;
// Blocks, by the same rewind, for as long as that routine returns 1.
L_801A8544:
                c.V0 = 0x801D_0000;
                c.V0 = _.ReadU32(c.V0 + 0x1110);
                if (c.V0 != 0)
                {
                    goto L_801A80C0;
                }
                c.V0 = 0x8004_0000;
                c.V0 = _.ReadU32(c.V0 - 0x3808);
                c.RA = 0x801A_856C;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 1;
                if (c.V0 != c.V1)
                {
                    goto L_801A80C0;
                }
RewindOneByte:
                c.V0 = _.ReadU32(c.S1);
                c.V0 -= 1;
                _.WriteU32(c.S1, c.V0);
                goto L_801A8F9C;
// Four operand bytes carry one nibble each, high first, and are packed into a 16-bit value for
// SetCutsceneEnd_bo6: 01 02 03 04 gives 0x1234. A byte above 0xF would spill into the next nibble.
L_801A858C:
                c.V1 = _.ReadU32(c.S1);
                c.V0 = c.V1 + 1;
                _.WriteU32(c.S1, c.V0);
                c.T1 = _.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                _.WriteU32(c.S1, c.V0);
                c.A1 = _.ReadU8(c.V1 + 1);
                c.V0 = c.V1 + 3;
                _.WriteU32(c.S1, c.V0);
                c.A0 = _.ReadU8(c.V1 + 2);
                c.V0 = c.V1 + 4;
                _.WriteU32(c.S1, c.V0);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A1;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.A0 = _.ReadU8(c.V1 + 3);
                c.T1 = c.T1 << 4;
                c.A0 = c.T1 | c.A0;
                c.RA = 0x801A_85E0;
                SetCutsceneEnd_bo6(c, m);
                goto L_801A80C0;
// Indexed jump. The packed value addresses a byte at 0x00100000 plus the value. That byte picks
// one of the four-byte jump operands that follow, so a byte of 2 selects the operand starting 8
// bytes after these four.
L_801A85E8:
                c.V1 = _.ReadU32(c.S1);
                c.V0 = c.V1 + 1;
                _.WriteU32(c.S1, c.V0);
                c.T1 = _.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                _.WriteU32(c.S1, c.V0);
                c.A0 = _.ReadU8(c.V1 + 1);
                c.V0 = c.V1 + 3;
                _.WriteU32(c.S1, c.V0);
                c.V0 = _.ReadU8(c.V1 + 2);
                c.A1 = c.V1 + 4;
                _.WriteU32(c.S1, c.A1);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = _.ReadU8(c.V1 + 3);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.At = 0x0010_0000;
                c.At = c.T1 + c.At;
                c.V1 = _.ReadU8(c.At);
                c.V1 = c.V1 << 2;
                c.V1 += c.A1;
                goto ReadJumpAddress;
// Jump. Four nibble bytes give an offset, and the script continues at 0x00100000 plus it, so 01 02
// 03 04 continues at 0x00101234. The fourth byte is read through the stored pointer, so each
// advance has to be written back before the next read.
L_801A8654:
                c.V1 = _.ReadU32(c.S1);
ReadJumpAddress:
                c.V0 = c.V1 + 1;
                _.WriteU32(c.S1, c.V0);
                c.T1 = _.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                _.WriteU32(c.S1, c.V0);
                c.A0 = _.ReadU8(c.V1 + 1);
                c.V0 = c.V1 + 3;
                _.WriteU32(c.S1, c.V0);
                c.V0 = _.ReadU8(c.V1 + 2);
                c.V1 = 0x801D_0000;
                c.V1 = _.ReadU32(c.V1 + 0x1114);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = _.ReadU8(c.V1);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = 0x0010_0000;
                c.V0 = c.T1 + c.V0;
                _.WriteU32(c.S1, c.V0);
                goto L_801A80C0;
// Wait for flag. The operand byte, not yet consumed, names a bit of 0x801D11C4 taken modulo 32, so
// 40 tests bit 8. While the bit is clear the pointer moves back onto the command byte and reading
// stops. Once the bit is set it is cleared and the operand is stepped over.
L_801A86B4:
                c.V0 = 0x801D_0000;
                c.V0 = _.ReadU32(c.V0 + 0x1114);
                c.A0 = 0x801D_0000;
                c.A0 = _.ReadU32(c.A0 + 0x11C4);
                c.V1 = _.ReadU8(c.V0);
                c.V0 = c.A0 >> (int)(c.V1 & 31);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    c.V0 = 1;
                    goto RewindFlagPointer;
                }
                c.V0 = 1;
                c.V0 = c.V0 << (int)(c.V1 & 31);
                c.V0 = ~(0x0000_0000 | c.V0);
                c.V1 = _.ReadU32(c.S1);
                c.V0 = c.V0 & c.A0;
                c.At = 0x801D_0000;
                _.WriteU32(c.At + 0x11C4, c.V0);
                c.V1 += 1;
                _.WriteU32(c.S1, c.V1);
                goto L_801A80C0;
// Sets the operand's bit in 0x801D11C4, modulo 32.
L_801A8700:
                c.V1 = _.ReadU32(c.S1);
                c.A0 = 0x801D_0000;
                c.A0 = _.ReadU32(c.A0 + 0x11C4);
                c.V0 = c.V1 + 1;
                _.WriteU32(c.S1, c.V0);
                c.V1 = _.ReadU8(c.V1);
                c.V0 = 1;
                c.V0 = c.V0 << (int)(c.V1 & 31);
                c.V0 = c.V0 | c.A0;
                c.At = 0x801D_0000;
                _.WriteU32(c.At + 0x11C4, c.V0);
                goto L_801A80C0;
// Clearing 0x801D1150 stops the CutsceneRun_bo6 call made before the step switch.
L_801A8734:
                c.At = 0x801D_0000;
                _.WriteU16(c.At + 0x1150, (ushort)0);
                goto L_801A80C0;
// Texture load with five operand bytes. Four nibbles give an address of 0x00100000 plus the value,
// and the fifth indexes the halfword table at 0x80180620. With the word at 0x801D1110 nonzero, all
// five are stepped over.
L_801A8744:
                c.V0 = 0x801D_0000;
                c.V0 = _.ReadU32(c.V0 + 0x1110);
                if (c.V0 == 0)
                {
                    c.A1 = 1;
                }
                else
                {
                    c.A1 = 1;
                    c.V0 = _.ReadU32(c.S1);
                    c.V0 += 5;
                    _.WriteU32(c.S1, c.V0);
                    goto L_801A80C0;
                }
                c.V1 = _.ReadU32(c.S1);
                c.A2 = 0;
                c.V0 = c.V1 + 1;
                _.WriteU32(c.S1, c.V0);
                c.T1 = _.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                _.WriteU32(c.S1, c.V0);
                c.T0 = _.ReadU8(c.V1 + 1);
                c.V0 = c.V1 + 3;
                _.WriteU32(c.S1, c.V0);
                c.A3 = _.ReadU8(c.V1 + 2);
                c.V0 = c.V1 + 4;
                _.WriteU32(c.S1, c.V0);
                c.A0 = _.ReadU8(c.V1 + 3);
                c.V0 = c.V1 + 5;
                _.WriteU32(c.S1, c.V0);
                c.T2 = _.ReadU8(c.V1 + 4);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.T0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A3;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.A0 = 0x0010_0000;
                c.A0 = c.T1 + c.A0;
                c.V0 = c.T2 << 1;
                c.At = 0x8018_0000;
                c.At += c.V0;
                c.A3 = _.ReadU16(c.At + 0x620);
                // Arguments five to seven of LoadTPage go at SP+0x10, +0x14 and +0x18, above the
                // 16 bytes kept for the first four.
                c.V0 = 0x100;
                _.WriteU32(c.SP + 0x10, c.V0);
                c.V0 = 0x30;
                _.WriteU32(c.SP + 0x14, c.V0);
                c.V0 = 0x48;
                _.WriteU32(c.SP + 0x18, c.V0);
                c.RA = 0x801A_87FC;
                SoTN_main.LoadTPage(c, m);
                goto L_801A80C0;
// The two operand bytes are packed as (first << 4) | second for the routine at 0x80040000-0x3824;
// 06 0F gives 0x6F.
L_801A8804:
                c.V1 = _.ReadU32(c.S1);
                c.V0 = c.V1 + 1;
                _.WriteU32(c.S1, c.V0);
                c.A2 = _.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                _.WriteU32(c.S1, c.V0);
                c.A0 = _.ReadU8(c.V1 + 1);
                c.V0 = 0x8004_0000;
                c.V0 = _.ReadU32(c.V0 - 0x3824);
                c.A1 = c.A2 << 4;
                c.A0 = c.A0 | c.A1;
                c.RA = 0x801A_8838;
                Dispatcher.Call(c, m, c.V0);
                goto L_801A80C0;
// Clears the script flags and the words at 0x801D1110 and 0x801D1698 together.
L_801A8840:
                c.At = 0x801D_0000;
                _.WriteU32(c.At + 0x11C4, 0);
                c.At = 0x801D_0000;
                _.WriteU32(c.At + 0x1110, 0);
                c.At = 0x801D_0000;
                _.WriteU32(c.At + 0x1698, 0);
                goto L_801A80C0;
// Clears the operand's bit in 0x801D11C4, modulo 32.
L_801A8860:
                c.V1 = _.ReadU32(c.S1);
                c.V0 = c.V1 + 1;
                _.WriteU32(c.S1, c.V0);
                c.V1 = _.ReadU8(c.V1);
                c.V0 = 1;
                c.V0 = c.V0 << (int)(c.V1 & 31);
                c.V1 = 0x801D_0000;
                c.V1 = _.ReadU32(c.V1 + 0x11C4);
                c.V0 = ~(0x0000_0000 | c.V0);
                c.V0 = c.V0 & c.V1;
                c.At = 0x801D_0000;
                _.WriteU32(c.At + 0x11C4, c.V0);
                goto L_801A80C0;
// Same wait as the one above, but the bit stays set after the wait ends.
L_801A889C:
                c.V0 = 0x801D_0000;
                c.V0 = _.ReadU32(c.V0 + 0x1114);
                c.V1 = _.ReadU8(c.V0);
                c.V0 = 0x801D_0000;
                c.V0 = _.ReadU32(c.V0 + 0x11C4);
                c.V0 = c.V0 >> (int)(c.V1 & 31);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    goto RewindFlagPointer;
                }
                c.V0 = _.ReadU32(c.S1);
                c.V0 += 1;
                _.WriteU32(c.S1, c.V0);
                goto L_801A80C0;
// Character path. The byte at 0x801D112B is copied into the wait byte before anything is drawn, so
// every character, a space included, is followed by that delay.
LoadGlyph:
                c.V0 = 0x801D_0000;
                c.V0 = _.ReadU32(c.V0 + 0x1110);
                if (c.V0 != 0)
                {
                    goto L_801A80C0;
                }
                c.V0 = _.ReadU8(c.S1 + 0x17);
                _.WriteU8(c.S1 + 0x16, (byte)c.V0);
                // A space draws nothing and only moves the text x at 0x801D111E on by 2.
                c.V0 = 0x20;
                if (c.V1 != c.V0)
                {
                    c.A0 = c.SP + 0x20;
                }
                else
                {
                    c.A0 = c.SP + 0x20;
                    c.V1 = 0x801D_0000;
                    c.V1 += 0x111E;
                    c.V0 = _.ReadU16(c.V1);
                    c.V0 += 2;
                    _.WriteU16(c.V1, (ushort)c.V0);
                    goto L_801A8F9C;
                }
                // The 2x8 source cell comes from a 16-column grid: low nibble times 2 plus 0x380
                // gives x, high nibble times 8 plus 0xF0 gives y. Character 0x41 is read from
                // (0x382, 0x110).
                c.V0 = c.A2 & 0xF;
                c.V0 = c.V0 << 1;
                c.V0 += 0x380;
                _.WriteU16(c.SP + 0x20, (ushort)c.V0);
                c.V0 = c.A2 & 0xF0;
                c.V0 = c.V0 >> 1;
                c.A1 = 0x801D_0000;
                c.A1 = (uint)(short)_.ReadU16(c.A1 + 0x111E);
                c.V1 = 0x801D_0000;
                c.V1 = (uint)(short)_.ReadU16(c.V1 + 0x1122);
                c.V0 += 0xF0;
                _.WriteU16(c.SP + 0x22, (ushort)c.V0);
                c.V0 = 2;
                _.WriteU16(c.SP + 0x24, (ushort)c.V0);
                c.V0 = 8;
                _.WriteU16(c.SP + 0x26, (ushort)c.V0);
                c.A2 = c.V1 << 1;
                c.A2 += c.V1;
                c.A2 = c.A2 << 2;
                c.A2 += 0x180;
                c.A2 = c.A2 << 16;
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 0x801A_8980;
                SoTN_main.MoveImage(c, m);
                // At most one character is drawn per call; reading stops here until the next call.
                c.V0 = 0x801D_0000;
                c.V0 = _.ReadU16(c.V0 + 0x111E);
                c.V0 += 2;
                c.At = 0x801D_0000;
                _.WriteU16(c.At + 0x111E, (ushort)c.V0);
                goto L_801A8F9C;
// Calls ScaleCutsceneAvatar_bo6 with 2, then moves back one step once 0x801D1124, read signed, is
// 6 or more.
L_801A89A0:
                c.A0 = 2;
                c.RA = 0x801A_89A8;
                ScaleCutsceneAvatar_bo6(c, m);
                c.V0 = 0x801D_0000;
                c.V0 = (uint)(short)_.ReadU16(c.V0 + 0x1124);
                c.V0 = ((int)c.V0 < 6) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    goto L_801A8F9C;
                }
                c.V0 = _.ReadU16(c.S2 + 0x2C);
                c.V0 -= 1;
                _.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                goto L_801A8F9C;
// Widens the primitive at 0x801D1140 by 4 on each side and 6 at top and bottom per call while
// 0x801D1124 counts down. Twenty-four calls add 192 to the width and 288 to the height.
L_801A89D4:
                c.S1 = 0x801D_0000;
                c.S1 = _.ReadU32(c.S1 + 0x1140);
                c.V0 = _.ReadU16(c.S1 + 0x20);
                c.A0 = _.ReadU16(c.S1 + 0x2C);
                c.V1 = _.ReadU16(c.S1 + 0x16);
                c.A1 = _.ReadU16(c.S1 + 0x2E);
                c.V0 -= 4;
                c.A0 += 4;
                c.V1 -= 6;
                c.A1 += 6;
                _.WriteU16(c.S1 + 0x20, (ushort)c.V0);
                _.WriteU16(c.S1 + 0x8, (ushort)c.V0);
                _.WriteU16(c.S1 + 0x2C, (ushort)c.A0);
                _.WriteU16(c.S1 + 0x14, (ushort)c.A0);
                _.WriteU16(c.S1 + 0x16, (ushort)c.V1);
                _.WriteU16(c.S1 + 0xA, (ushort)c.V1);
                _.WriteU16(c.S1 + 0x2E, (ushort)c.A1);
                _.WriteU16(c.S1 + 0x22, (ushort)c.A1);
                c.V0 = 0x801D_0000;
                c.V0 = _.ReadU16(c.V0 + 0x1124);
                c.V0 -= 1;
                c.At = 0x801D_0000;
                _.WriteU16(c.At + 0x1124, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    c.V0 = 1;
                    goto L_801A8F9C;
                }
                // At zero the step returns to 1, and every primitive chained from the index at
                // 0x801D1148 gets 0 at +0x32. Its address is index * 52 + 0x80086FEC.
                c.V0 = 1;
                _.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                c.V1 = 0x801D_0000;
                c.V1 = _.ReadU32(c.V1 + 0x1148);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x8008_0000;
                c.V1 += 0x6FEC;
                c.S1 = c.V0 + c.V1;
                if (c.S1 == 0)
                {
                    goto L_801A8F9C;
                }
                _.WriteU16(c.S1 + 0x32, (ushort)0);
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S1 = _.ReadU32(c.S1);
                    if (c.S1 == 0)
                    {
                        goto L_801A8F9C;
                    }
                    _.WriteU16(c.S1 + 0x32, (ushort)0);
                }
// Shrinks by the same amounts as the step above.
L_801A8A98:
                c.S1 = 0x801D_0000;
                c.S1 = _.ReadU32(c.S1 + 0x1140);
                c.V0 = _.ReadU16(c.S1 + 0x20);
                c.A0 = _.ReadU16(c.S1 + 0x2C);
                c.V1 = _.ReadU16(c.S1 + 0x16);
                c.A1 = _.ReadU16(c.S1 + 0x2E);
                c.V0 += 4;
                c.A0 -= 4;
                c.V1 += 6;
                c.A1 -= 6;
                _.WriteU16(c.S1 + 0x20, (ushort)c.V0);
                _.WriteU16(c.S1 + 0x8, (ushort)c.V0);
                _.WriteU16(c.S1 + 0x2C, (ushort)c.A0);
                _.WriteU16(c.S1 + 0x14, (ushort)c.A0);
                _.WriteU16(c.S1 + 0x16, (ushort)c.V1);
                _.WriteU16(c.S1 + 0xA, (ushort)c.V1);
                _.WriteU16(c.S1 + 0x2E, (ushort)c.A1);
                _.WriteU16(c.S1 + 0x22, (ushort)c.A1);
                // The right edge is held at least 3 left of the x origin: with an origin of 100, a
                // right edge of 98 or more is set to 97.
                c.V1 = 0x801D_0000;
                c.V1 = (uint)(short)_.ReadU16(c.V1 + 0x1118);
                c.V0 = (uint)(short)_.ReadU16(c.S1 + 0x14);
                c.A0 = c.V1;
                c.V1 -= 2;
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = c.A0 - 3;
                    _.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                    _.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                }
                c.V0 = 0x801D_0000;
                c.V0 = _.ReadU16(c.V0 + 0x1124);
                c.V0 -= 1;
                c.At = 0x801D_0000;
                _.WriteU16(c.At + 0x1124, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                goto CheckWindowDone;
// Window sub-steps at +0x2E are 0 open, 1 slide and 2 fade; other values do nothing.
L_801A8B30:
                c.V1 = _.ReadU16(c.S2 + 0x2E);
                c.A2 = 1;
                if (c.V1 == c.A2)
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    goto CloseWindowPrims;
                }
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.A0 = 2;
                        goto OpenWindow;
                    }
                    c.A0 = 2;
                    goto L_801A8F9C;
                }
                c.V0 = 2;
                if (c.V1 != c.V0)
                {
                    goto L_801A8F9C;
                }
                goto FadeWindow;
// The word at 0x801D1698 becomes 1 before the routine at 0x80040000-0x3848 is called with 2 and
// 0x48. A result that sign-extends from 16 bits to -1 destroys the entity.
OpenWindow:
                c.V0 = 0x8004_0000;
                c.V0 = _.ReadU32(c.V0 - 0x3848);
                c.At = 0x801D_0000;
                _.WriteU32(c.At + 0x1698, c.A2);
                c.A1 = 0x48;
                c.RA = 0x801A_8B84;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFF_FFFF;
                if (c.V1 != c.V0)
                {
                    c.V0 = c.V1 << 1;
                    goto InitWindowPrims;
                }
                c.V0 = c.V1 << 1;
DestroySelf:
                c.A0 = c.S2;
                c.RA = 0x801A_8BA0;
                DestroyEntity_bo6(c, m);
                goto L_801A8F9C;
// The index is kept at 0x801D1144. Entries are 52 bytes from 0x80086FEC, so index 2 gives
// 0x80087054.
InitWindowPrims:
                c.A2 = 0x801D_0000;
                c.A2 += 0x1144;
                _.WriteU32(c.A2, c.V1);
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x8008_0000;
                c.V1 += 0x6FEC;
                c.S1 = c.V0 + c.V1;
                if (c.S1 == 0)
                {
                    c.A0 = 0;
                    goto NextWindowStep;
                }
                c.A0 = 0;
                c.A1 = 0x7F;
                c.V1 = 0xF7;
                c.T1 = c.A2 - 0x28;
                c.T0 = 0x1FE;
                c.A3 = 0x8018_0000;
                c.A3 += 0x62C;
                c.A2 = 0xF70;
                // Primitive n in the chain gets y equal to the y origin plus n and x 0xF7. It also
                // gets 0xF70 at +0x2C and the halfword for n from the table at 0x8018062C at
                // +0x20.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    _.WriteU8(c.S1 + 0x10, (byte)c.A1);
                    _.WriteU8(c.S1 + 0x4, (byte)c.A1);
                    _.WriteU8(c.S1 + 0x11, (byte)0);
                    _.WriteU8(c.S1 + 0x5, (byte)0);
                    _.WriteU8(c.S1 + 0x12, (byte)0);
                    _.WriteU8(c.S1 + 0x6, (byte)0);
                    _.WriteU16(c.S1 + 0x14, (ushort)c.V1);
                    _.WriteU16(c.S1 + 0x8, (ushort)c.V1);
                    c.V0 = _.ReadU16(c.T1);
                    _.WriteU16(c.S1 + 0x26, (ushort)c.T0);
                    _.WriteU16(c.S1 + 0x32, (ushort)0);
                    c.V0 = c.A0 + c.V0;
                    _.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                    _.WriteU16(c.S1 + 0xA, (ushort)c.V0);
                    c.V0 = c.A0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 15);
                    c.V0 += c.A3;
                    c.V0 = _.ReadU16(c.V0);
                    _.WriteU16(c.S1 + 0x2C, (ushort)c.A2);
                    _.WriteU16(c.S1 + 0x20, (ushort)c.V0);
                    c.S1 = _.ReadU32(c.S1);
                    if (c.S1 == 0)
                    {
                        break;
                    }
                    c.A0 += 1;
                }
                c.A0 += 1;
                goto NextWindowStep;
// Each primitive lowers +0x2C by +0x20, then +0x20 grows by 2, so the movement speeds up on every
// call. +0x8 takes +0x2C / 16 rounded toward zero; the +15 before the shift does the rounding for
// negatives. With +0x20 at 10, 0xF70 becomes 3942 and gives 246. Values below 5 are held at 4, and
// the sub-step ends only once every primitive is held.
CloseWindowPrims:
                c.V0 = 0x801D_0000;
                c.V0 = _.ReadU32(c.V0 + 0x1144);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 = c.V1 << 2;
                c.V1 += c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x8008_0000;
                c.V0 += 0x6FEC;
                c.S1 = c.V1 + c.V0;
                if (c.S1 == 0)
                {
                    c.A0 = 0;
                }
                else
                {
                    c.A0 = 0;
                    c.A1 = 4;
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = _.ReadU16(c.S1 + 0x2C);
                        c.V1 = _.ReadU16(c.S1 + 0x20);
                        c.V0 -= c.V1;
                        _.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                        c.V0 = _.ReadU16(c.S1 + 0x20);
                        c.V1 = (uint)(short)_.ReadU16(c.S1 + 0x2C);
                        c.V0 += 2;
                        if ((int)c.V1 >= 0)
                        {
                            _.WriteU16(c.S1 + 0x20, (ushort)c.V0);
                        }
                        else
                        {
                            _.WriteU16(c.S1 + 0x20, (ushort)c.V0);
                            c.V1 += 15;
                        }
                        c.V0 = (uint)((int)c.V1 >> 4);
                        _.WriteU16(c.S1 + 0x8, (ushort)c.V0);
                        c.V0 = ((int)c.V0 < 5) ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            _.WriteU16(c.S1 + 0x8, (ushort)c.A1);
                        }
                        else
                        {
                            c.A0 = 1;
                        }
                        c.S1 = _.ReadU32(c.S1);
                    } while (c.S1 != 0);
                }
                c.V0 = c.A0 << 16;
                if (c.V0 != 0)
                {
                    goto L_801A8F9C;
                }
                // The index at 0x801D1144 then goes to the routine at 0x80040000-0x384C and is
                // replaced by 0xFFFFFFFF. The second and third primitives from 0x801D1140 get 0x11
                // and 0x51 at +0x32.
                c.S0 = 0x801D_0000;
                c.S0 += 0x1144;
                c.A0 = _.ReadU32(c.S0);
                c.V0 = 0x8004_0000;
                c.V0 = _.ReadU32(c.V0 - 0x384C);
                c.RA = 0x801A_8D1C;
                Dispatcher.Call(c, m, c.V0);
                c.S1 = 0x801D_0000;
                c.S1 = _.ReadU32(c.S1 + 0x1140);
                c.V0 = 0xFFFF_FFFF;
                _.WriteU32(c.S0, c.V0);
                c.S1 = _.ReadU32(c.S1);
                c.V0 = 0x11;
                _.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                c.S1 = _.ReadU32(c.S1);
                c.V0 = 0x51;
                _.WriteU16(c.S1 + 0x32, (ushort)c.V0);
NextWindowStep:
                c.V0 = _.ReadU16(c.S2 + 0x2E);
                c.V0 += 1;
                _.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
                goto L_801A8F9C;
// Fade on the second primitive: the bytes at +0x4/+0x10/+0x1C/+0x28 fall by 0x10 down to 0, and
// +0x6/+0x12 rise by 8 until they reach 0x7F or more, then are pinned to 0x7F. On the third
// primitive, +0x4..+0x6 fall by 15 until +0x4 is below 0x10, then stay at 0x10. The step returns
// to 1 on the first call in which none of these changed.
FadeWindow:
                c.S1 = 0x801D_0000;
                c.S1 = _.ReadU32(c.S1 + 0x1140);
                c.S1 = _.ReadU32(c.S1);
                c.V0 = _.ReadU8(c.S1 + 0x4);
                c.V0 = (c.V0 < 0x10) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.A0 = 0;
                }
                else
                {
                    c.A0 = 0;
                    _.WriteU8(c.S1 + 0x28, (byte)0);
                    _.WriteU8(c.S1 + 0x1C, (byte)0);
                    _.WriteU8(c.S1 + 0x10, (byte)0);
                    _.WriteU8(c.S1 + 0x4, (byte)0);
                    goto FadeSecondPrim;
                }
                c.V0 = _.ReadU8(c.S1 + 0x28);
                c.A0 = 1;
                c.V0 -= 0x10;
                _.WriteU8(c.S1 + 0x28, (byte)c.V0);
                _.WriteU8(c.S1 + 0x1C, (byte)c.V0);
                _.WriteU8(c.S1 + 0x10, (byte)c.V0);
                _.WriteU8(c.S1 + 0x4, (byte)c.V0);
FadeSecondPrim:
                c.V0 = _.ReadU8(c.S1 + 0x6);
                c.V0 = (c.V0 < 0x7F) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = 0x7F;
                }
                else
                {
                    c.V0 = 0x7F;
                    c.V0 = _.ReadU8(c.S1 + 0x12);
                    c.A0 = 1;
                    c.V0 += 8;
                }
                _.WriteU8(c.S1 + 0x12, (byte)c.V0);
                _.WriteU8(c.S1 + 0x6, (byte)c.V0);
                c.S1 = _.ReadU32(c.S1);
                c.V0 = _.ReadU8(c.S1 + 0x4);
                c.V0 = (c.V0 < 0x10) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = 0x10;
                }
                else
                {
                    c.V0 = 0x10;
                    c.V0 = _.ReadU8(c.S1 + 0x6);
                    c.A0 = 1;
                    c.V0 -= 0xF;
                }
                _.WriteU8(c.S1 + 0x6, (byte)c.V0);
                _.WriteU8(c.S1 + 0x5, (byte)c.V0);
                _.WriteU8(c.S1 + 0x4, (byte)c.V0);
                c.V0 = c.A0 << 16;
CheckWindowDone:
                if (c.V0 != 0)
                {
                    c.V0 = 1;
                    goto L_801A8F9C;
                }
                c.V0 = 1;
                _.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                goto L_801A8F9C;
// Counts 0x801D1124 down. While the count after the decrement is 12 or more, the third primitive's
// byte at +0xC drops by 21 on odd counts and by 20 on even ones, so the 0xF6 set by the position
// command becomes 0xE1 at a count of 23. Below 12, the second primitive's bottom y falls by 6 per
// call and the third primitive gets 8 at +0x32. At 0 the step returns to 1.
L_801A8E20:
                c.S1 = 0x801D_0000;
                c.S1 = _.ReadU32(c.S1 + 0x1140);
                c.V0 = 0x801D_0000;
                c.V0 = _.ReadU16(c.V0 + 0x1124);
                c.S1 = _.ReadU32(c.S1);
                c.V0 -= 1;
                c.At = 0x801D_0000;
                _.WriteU16(c.At + 0x1124, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V1 < 0xC) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.S1 = _.ReadU32(c.S1);
                    c.V1 = _.ReadU8(c.S1 + 0xC);
                    c.V0 = c.V1 + 0xEC;
                    _.WriteU8(c.S1 + 0xC, (byte)c.V0);
                    c.V0 = 0x801D_0000;
                    c.V0 = _.ReadU16(c.V0 + 0x1124);
                    c.V0 &= 1;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V1 - 0x15;
                        goto L_801A8F9C;
                    }
                    c.V0 = c.V1 - 0x15;
                    _.WriteU8(c.S1 + 0xC, (byte)c.V0);
                    goto L_801A8F9C;
                }
                if (c.V1 != 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    _.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                    c.V0 = 8;
                    _.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                    goto HideNextPrim;
                }
                c.V0 = _.ReadU16(c.S1 + 0x2E);
                c.V0 -= 6;
                _.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                _.WriteU16(c.S1 + 0x22, (ushort)c.V0);
HideNextPrim:
                c.S1 = _.ReadU32(c.S1);
                c.V0 = 8;
                _.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                goto L_801A8F9C;
// End of scene. The parameter's bit is recorded in the word at 0x80040000-0x34FC: 0 gives 0x8000,
// 2 gives 0x10000, and 3 gives 0x20000 plus 1 in the byte at 0x80040000-0x417F. Parameters 1 and
// above 3 record nothing. The entity is then destroyed and the word at 0x80040000-0x38FC is
// cleared.
L_801A8EC8:
                c.V1 = _.ReadU16(c.S2 + 0x30);
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.V1 < 3) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.V1 < 3) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        if (c.V1 != 0)
                        {
                            goto EndCutscene;
                        }
                    }
                    else
                    {
                        c.V0 = 3;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 1;
                            goto SetSkipFlag;
                        }
                        c.V0 = 1;
                        goto EndCutscene;
                    }
                    c.V1 = 0x8004_0000;
                    c.V1 -= 0x34FC;
                    c.V0 = _.ReadU32(c.V1);
                    c.V0 |= 0x8000;
                    _.WriteU32(c.V1, c.V0);
                    goto EndCutscene;
                }
                c.V0 = 0x8004_0000;
                c.V0 -= 0x34FC;
                c.V1 = _.ReadU32(c.V0);
                c.A0 = 0x0001_0000;
                c.V1 |= c.A0;
                _.WriteU32(c.V0, c.V1);
                goto EndCutscene;
// Counts the wait byte down by one and stops reading. Nothing further is read until the byte
// reaches 0.
DecrementWait:
                c.V0 = _.ReadU8(c.S4);
                c.V0 -= 1;
                _.WriteU8(c.S4, (byte)c.V0);
                goto L_801A8F9C;
RewindFlagPointer:
                c.V1 = 0x801D_0000;
                c.V1 += 0x1114;
                c.V0 = _.ReadU32(c.V1);
                c.V0 -= 1;
                _.WriteU32(c.V1, c.V0);
                goto L_801A8F9C;
SetSkipFlag:
                c.A0 = 0x8004_0000;
                c.A0 -= 0x34FC;
                c.At = 0x8004_0000;
                _.WriteU8(c.At - 0x417F, (byte)c.V0);
                c.V0 = _.ReadU32(c.A0);
                c.V1 = 0x0002_0000;
                c.V0 |= c.V1;
                _.WriteU32(c.A0, c.V0);
EndCutscene:
                c.A0 = c.S2;
                c.RA = 0x801A_8F94;
                DestroyEntity_bo6(c, m);
                c.At = 0x8004_0000;
                _.WriteU32(c.At - 0x38FC, 0);
            }
// Common exit for the steps above: restores the six registers saved at entry and pops the
// 0x48-byte frame.
L_801A8F9C:
            c.RA = _.ReadU32(c.SP + 0x44);
            c.S4 = _.ReadU32(c.SP + 0x40);
            c.S3 = _.ReadU32(c.SP + 0x3C);
            c.S2 = _.ReadU32(c.SP + 0x38);
            c.S1 = _.ReadU32(c.SP + 0x34);
            c.S0 = _.ReadU32(c.SP + 0x30);
            c.SP += 0x48;
            return;
// These steps work on the entity in S1 and leave through RestoreCallerFrame. This one calls the
// routine at 0x80040000-0x3848 with 3 and 1. On a result other than -1, the entity is set up from
// 0x801803C4 and its primitive spans x 0 to 0x100 and y 4 to 0xE8. It gets colour 0x80 and 0x35 at
// +0x32, and the routine at 0x80040000-0x3824 receives 0x62F. The 0x10000 flag is set either way,
// and the step is not advanced here.
L_801A9248:
            c.A0 = 3;
            c.V0 = 0x8004_0000;
            c.V0 = _.ReadU32(c.V0 - 0x3848);
            c.A1 = 1;
            c.RA = 0x801A_9260;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFF_FFFF;
            if (c.S0 != c.V0)
            {
                c.A0 = 0x8018_0000;
                c.A0 += 0x3C4;
                c.RA = 0x801A_9284;
                InitializeEntity_bo6(c, m);
                c.V0 = c.S0 << 1;
                c.V0 += c.S0;
                c.V0 = c.V0 << 2;
                c.V0 += c.S0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x8008_0000;
                c.V1 += 0x6FEC;
                c.A1 = c.V0 + c.V1;
                // The word at 0x80097400 is set to 1 here and cleared by the fade-out step. That
                // step also sets 0x80040000-0x3748, which is zeroed here, to 1.
                c.V0 = 1;
                c.At = 0x8009_0000;
                _.WriteU32(c.At + 0x7400, c.V0);
                c.V0 = _.ReadU32(c.S1 + 0x34);
                c.V1 = 0x0080_0000;
                c.At = 0x8004_0000;
                _.WriteU32(c.At - 0x3748, 0);
                _.WriteU32(c.S1 + 0x64, c.S0);
                _.WriteU16(c.S1 + 0x54, (ushort)0);
                c.V0 |= c.V1;
                _.WriteU32(c.S1 + 0x34, c.V0);
                c.V0 = 0x100;
                _.WriteU16(c.A1 + 0x2C, (ushort)c.V0);
                _.WriteU16(c.A1 + 0x14, (ushort)c.V0);
                c.V0 = 4;
                _.WriteU16(c.A1 + 0x16, (ushort)c.V0);
                _.WriteU16(c.A1 + 0xA, (ushort)c.V0);
                c.V0 = 0xE8;
                _.WriteU16(c.A1 + 0x2E, (ushort)c.V0);
                _.WriteU16(c.A1 + 0x22, (ushort)c.V0);
                c.V0 = 0x80;
                _.WriteU8(c.A1 + 0x2A, (byte)c.V0);
                _.WriteU8(c.A1 + 0x1E, (byte)c.V0);
                _.WriteU8(c.A1 + 0x12, (byte)c.V0);
                _.WriteU8(c.A1 + 0x6, (byte)c.V0);
                _.WriteU8(c.A1 + 0x29, (byte)c.V0);
                _.WriteU8(c.A1 + 0x1D, (byte)c.V0);
                _.WriteU8(c.A1 + 0x11, (byte)c.V0);
                _.WriteU8(c.A1 + 0x5, (byte)c.V0);
                _.WriteU8(c.A1 + 0x28, (byte)c.V0);
                _.WriteU8(c.A1 + 0x1C, (byte)c.V0);
                _.WriteU8(c.A1 + 0x10, (byte)c.V0);
                _.WriteU8(c.A1 + 0x4, (byte)c.V0);
                c.V0 = 0x1F8;
                _.WriteU16(c.A1 + 0x26, (ushort)c.V0);
                c.V0 = 0x35;
                _.WriteU16(c.A1 + 0x20, (ushort)0);
                _.WriteU16(c.A1 + 0x8, (ushort)0);
                _.WriteU16(c.A1 + 0x32, (ushort)c.V0);
                _.WriteU16(c.S1 + 0x7C, (ushort)0);
                c.V0 = 0x8004_0000;
                c.V0 = _.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x62F;
                c.RA = 0x801A_9358;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = _.ReadU32(c.S1 + 0x34);
            c.V1 = 0x0001_0000;
            c.V0 = c.V0 | c.V1;
            _.WriteU32(c.S1 + 0x34, c.V0);
            goto RestoreCallerFrame;
// Blink. The counter at +0x7C rises by one per call; odd values write 8 and even values 0x35 to
// +0x32. At 9 it writes 8 and advances the step, so counts 1 to 8 alternate.
L_801A936C:
            c.A0 = 0x8008_0000;
            c.A0 += 0x6FEC;
            c.V0 = _.ReadU16(c.S1 + 0x7C);
            c.V1 = _.ReadU32(c.S1 + 0x64);
            c.A2 = c.V0 + 1;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            _.WriteU16(c.S1 + 0x7C, (ushort)c.A2);
            c.V1 = _.ReadU16(c.S1 + 0x7C);
            c.V1 = (c.V1 < 9) ? 1u : 0u;
            if (c.V1 != 0)
            {
                c.A1 = c.V0 + c.A0;
            }
            else
            {
                c.A1 = c.V0 + c.A0;
                c.V0 = _.ReadU16(c.S1 + 0x2C);
                c.V0 += 1;
                _.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                goto SetBlinkOff;
            }
            c.V0 = c.A2 & 1;
            if (c.V0 == 0)
            {
                c.V0 = 0x35;
                goto SetBlinkState;
            }
            c.V0 = 0x35;
SetBlinkOff:
            c.V0 = 8;
            _.WriteU16(c.A1 + 0x32, (ushort)c.V0);
            goto RestoreCallerFrame;
SetBlinkState:
            _.WriteU16(c.A1 + 0x32, (ushort)c.V0);
            goto RestoreCallerFrame;
// Waits for bit 8 (0x100) of the script flags at 0x801D11C4, set for example by a set-bit command
// with operand 8. It then clears the word at 0x80097420 and all twelve colour bytes, writes 0x35
// at +0x32 and advances the step.
L_801A93E0:
            c.V0 = 0x801D_0000;
            c.V0 = _.ReadU32(c.V0 + 0x11C4);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0)
            {
                goto RestoreCallerFrame;
            }
            c.At = 0x8009_0000;
            _.WriteU32(c.At + 0x7420, 0);
            c.A0 = _.ReadU16(c.S1 + 0x2C);
            c.V1 = _.ReadU32(c.S1 + 0x64);
            _.WriteU16(c.S1 + 0x7C, (ushort)0);
            c.A0 += 1;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x8008_0000;
            c.V1 += 0x6FEC;
            c.A1 = c.V0 + c.V1;
            c.V0 = 0x35;
            _.WriteU16(c.S1 + 0x2C, (ushort)c.A0);
            _.WriteU8(c.A1 + 0x2A, (byte)0);
            _.WriteU8(c.A1 + 0x1E, (byte)0);
            _.WriteU8(c.A1 + 0x12, (byte)0);
            _.WriteU8(c.A1 + 0x6, (byte)0);
            _.WriteU8(c.A1 + 0x29, (byte)0);
            _.WriteU8(c.A1 + 0x1D, (byte)0);
            _.WriteU8(c.A1 + 0x11, (byte)0);
            _.WriteU8(c.A1 + 0x5, (byte)0);
            _.WriteU8(c.A1 + 0x28, (byte)0);
            _.WriteU8(c.A1 + 0x1C, (byte)0);
            _.WriteU8(c.A1 + 0x10, (byte)0);
            _.WriteU8(c.A1 + 0x4, (byte)0);
            _.WriteU16(c.A1 + 0x32, (ushort)c.V0);
            goto RestoreCallerFrame;
// Fade-in: all twelve colour bytes take the value at +0x2A plus 1. The check reads the stored byte
// back, so it ends exactly at 0xFF, 255 calls after starting from 0.
L_801A9470:
            c.V1 = _.ReadU32(c.S1 + 0x64);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x8008_0000;
            c.V1 += 0x6FEC;
            c.A1 = c.V0 + c.V1;
            c.V0 = _.ReadU8(c.A1 + 0x2A);
            c.V0 += 1;
            _.WriteU8(c.A1 + 0x4, (byte)c.V0);
            c.V1 = _.ReadU8(c.A1 + 0x4);
            _.WriteU8(c.A1 + 0x2A, (byte)c.V0);
            _.WriteU8(c.A1 + 0x1E, (byte)c.V0);
            _.WriteU8(c.A1 + 0x12, (byte)c.V0);
            _.WriteU8(c.A1 + 0x6, (byte)c.V0);
            _.WriteU8(c.A1 + 0x29, (byte)c.V0);
            _.WriteU8(c.A1 + 0x1D, (byte)c.V0);
            _.WriteU8(c.A1 + 0x11, (byte)c.V0);
            _.WriteU8(c.A1 + 0x5, (byte)c.V0);
            _.WriteU8(c.A1 + 0x28, (byte)c.V0);
            _.WriteU8(c.A1 + 0x1C, (byte)c.V0);
            _.WriteU8(c.A1 + 0x10, (byte)c.V0);
            c.V0 = 0xFF;
            if (c.V1 != c.V0)
            {
                c.V0 = 4;
                goto RestoreCallerFrame;
            }
            c.V0 = 4;
            _.WriteU16(c.A1 + 0x32, (ushort)c.V0);
            c.V0 = _.ReadU16(c.S1 + 0x2C);
            c.V0 += 1;
            _.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            goto RestoreCallerFrame;
// Fade-out by 4 per call. It ends when the byte read back is below 5: starting from 0xFF that
// takes 63 calls and stops at 3.
L_801A94FC:
            c.V1 = _.ReadU32(c.S1 + 0x64);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x8008_0000;
            c.V1 += 0x6FEC;
            c.A1 = c.V0 + c.V1;
            c.V0 = _.ReadU8(c.A1 + 0x2A);
            c.V0 -= 4;
            _.WriteU8(c.A1 + 0x4, (byte)c.V0);
            c.V1 = _.ReadU8(c.A1 + 0x4);
            _.WriteU8(c.A1 + 0x2A, (byte)c.V0);
            _.WriteU8(c.A1 + 0x1E, (byte)c.V0);
            _.WriteU8(c.A1 + 0x12, (byte)c.V0);
            _.WriteU8(c.A1 + 0x6, (byte)c.V0);
            _.WriteU8(c.A1 + 0x29, (byte)c.V0);
            _.WriteU8(c.A1 + 0x1D, (byte)c.V0);
            _.WriteU8(c.A1 + 0x11, (byte)c.V0);
            _.WriteU8(c.A1 + 0x5, (byte)c.V0);
            _.WriteU8(c.A1 + 0x28, (byte)c.V0);
            _.WriteU8(c.A1 + 0x1C, (byte)c.V0);
            c.V1 = (c.V1 < 5) ? 1u : 0u;
            if (c.V1 == 0)
            {
                _.WriteU8(c.A1 + 0x10, (byte)c.V0);
            }
            else
            {
                _.WriteU8(c.A1 + 0x10, (byte)c.V0);
                c.V1 = 0x8009_0000;
                c.V1 += 0x7400;
                c.V0 = _.ReadU32(c.V1);
                c.A0 = 1;
                c.At = 0x8004_0000;
                _.WriteU32(c.At - 0x3748, c.A0);
                if (c.V0 != 0)
                {
                    _.WriteU32(c.V1, 0);
                }
                // The word at 0x800978B4 gets 2 when the byte at 0x80040000-0x413C is nonzero, and
                // 1 otherwise.
                c.V0 = 0x8004_0000;
                c.V0 = _.ReadU8(c.V0 - 0x413C);
                if (c.V0 == 0)
                {
                    c.V0 = 2;
                }
                else
                {
                    c.V0 = 2;
                    c.At = 0x8009_0000;
                    _.WriteU32(c.At + 0x78B4, c.V0);
                    goto AdvanceStep;
                }
                c.At = 0x8009_0000;
                _.WriteU32(c.At + 0x78B4, c.A0);
// Also writes 9 to 0x80040000-0x38CC and 0 to 0x80073060 before advancing the step.
AdvanceStep:
                c.V1 = _.ReadU16(c.S1 + 0x2C);
                c.V0 = 9;
                c.At = 0x8004_0000;
                _.WriteU32(c.At - 0x38CC, c.V0);
                c.At = 0x8007_0000;
                _.WriteU32(c.At + 0x3060, 0);
                c.V1 += 1;
                _.WriteU16(c.S1 + 0x2C, (ushort)c.V1);
            }
RestoreCallerFrame:
            c.RA = _.ReadU32(c.SP + 0x18);
            c.S1 = _.ReadU32(c.SP + 0x14);
            c.S0 = _.ReadU32(c.SP + 0x10);
            c.SP += 0x20;
        }
#endif
    }
}
