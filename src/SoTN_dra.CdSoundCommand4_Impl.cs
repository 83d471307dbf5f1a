using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_dra
    {
        /// <summary>
        /// Each call runs one step of a CD start sequence whose step number is the byte at
        /// 0x8013AE80. A step that has to wait returns with the step unchanged and is retried on
        /// the next call. The last step hands off to the command queue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdSoundCommand4_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80140000;                                    // V0 = 2148794368
            // 0x80140000 plus the offset 0xFFFFAE80 wraps in 32-bit unsigned addition to
            // 0x8013AE80. Every high-half-plus-0xFFFF.... pair in these routines addresses memory
            // just below 0x80140000 this way. The byte at 0x8013AE80 is the step number of
            // whichever CD routine is running.
            c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);                 // V0 = *(0x8013AE80)
            c.SP += 0xFFFFFFE8;                                   // Stack adjustment
            mem.WriteU32(c.SP + 0x14, c.RA);                      // *(SP + 0x14) = RA
            c.V1 = c.V0 & 0xFF;                                   // V1 = V0 & 255
            c.V0 = c.V1 < 0x9 ? 1u : 0u;                          // V0 = V1 < 9 ? 1 : 0
            if (c.V0 == 0u) {
                // S0 is saved on both paths because the shared epilogue restores it on every exit.
                mem.WriteU32(c.SP + 0x10, c.S0);                  // *(SP + 0x10) = S0
            } else {
                mem.WriteU32(c.SP + 0x10, c.S0);                  // *(SP + 0x10) = S0
                c.V0 = c.V1 << 2;                                 // V0 = V1 << 2
                c.At = 0x800E0000;                                // 
                c.At += c.V0;                                     // 
                // Step n reads the jump address from 0x800E2034 + 4 * n, so step 3 reads
                // 0x800E2040. An address not listed below is handed to the dispatcher instead.
                c.V0 = mem.ReadU32(c.At + 0x2034);                // V0 = *(At + 8244)
                // Steps 0, 2 and 4 prepare parameters, advance the step and then fall through into
                // steps 1, 3 and 5. One call can therefore both prepare and issue a CD command,
                // and a retry of that command does not redo the preparation.
                switch (c.V0) {
                    case 0x80132F9C: goto L_0x80132F9C;
                    case 0x8013302C: goto L_0x8013302C;
                    case 0x80133048: goto L_0x80133048;
                    case 0x801330A0: goto L_0x801330A0;
                    case 0x801330BC: goto L_0x801330BC;
                    case 0x80133178: goto L_0x80133178;
                    case 0x80133194: goto L_0x80133194;
                    case 0x801331AC: goto L_0x801331AC;
                    case 0x8013320C: goto L_0x8013320C;
                }
                Dispatcher.Call(c, m, c.V0);                      // Goto (indirect)
                return;
L_0x80132F9C:
                // 0x80132F9C
                c.V0 = 0x80140000;                                // V0 = 2148794368
                // The requested index comes from 0x80139064 and is kept at 0x80138458, where steps
                // 2, 4 and 8 read it again. 0x801390A0 stays 1 until the sequence ends or resets.
                c.V0 = mem.ReadU16(c.V0 + 0xFFFF9064);            // V0 = MEM_U16(0x80139064)
                c.V1 = 1;                                         // V1 = 1
                c.At = 0x80140000;                                // 
                mem.WriteU8(c.At + 0xFFFF90A0, (byte)(c.V1));     // *(0x801390A0) = V1
                c.At = 0x80140000;                                // 
                mem.WriteU16(c.At + 0xFFFF8458, (ushort)(c.V0));  // MEM_U16(0x80138458) = V0
                c.V0 = c.V0 << 16;                                // V0 = V0 << 16
                c.V1 = (uint)((int)c.V0 >> 16);                   // V1 = (i32)V0 >> 16
                // The index was sign-extended first, so the test is signed. Values from 0 to 63,
                // and any negative value, clear the byte at 0x8013B684; 64 and above leave it as
                // it is.
                c.V0 = ((int)c.V1 < 0x40) ? 1u : 0u;              // V0 = ((i32)V1 < 64) ? 1 : 0
                if (c.V0 == 0u) {
                    c.A0 = 0;                                     // A0 = 0
                } else {
                    c.A0 = 0;                                     // A0 = 0
                    c.At = 0x80140000;                            // 
                    mem.WriteU8(c.At + 0xFFFFB684, (byte)(c.A0)); // *(0x8013B684) = 0
                }
                // Track records are 16 bytes apart. Index 3 gives offset 48, so this byte is read
                // from 0x800BD22E + 48 = 0x800BD25E.
                c.V0 = c.V1 << 4;                                 // V0 = V1 << 4
                c.At = 0x800C0000;                                // 
                c.At += c.V0;                                     // 
                c.V0 = mem.ReadU8(c.At + 0xFFFFD22E);             // V0 = *(0x800BD22E + V0)
                c.A1 = c.V0;                                      // A1 = V0
                c.At = 0x80140000;                                // 
                // The same volume byte goes to both 0x80139820 and 0x8013B668. The fade routines
                // count 0x8013B668 down, so it must start at the volume applied here.
                mem.WriteU16(c.At + 0xFFFF9820, (ushort)(c.V0));  // MEM_U16(0x80139820) = V0
                c.At = 0x80140000;                                // 
                mem.WriteU16(c.At + 0xFFFFB668, (ushort)(c.V0));  // MEM_U16(0x8013B668) = V0
                // SetCdVolume is called with A0 = 0 and the same value in A1 and A2.
                c.A2 = c.A1;                                      // A2 = A1
                c.RA = 0x80133004;                                // RA = 0x80133004
                SetCdVolume(c, m);
                c.V0 = 0x80140000;                                // V0 = 2148794368
                c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);             // V0 = *(0x8013AE80)
                c.V1 = 0xC8;                                      // V1 = 200
                c.At = 0x80140000;                                // 
                // 200 goes into the one-byte parameter buffer at 0x80138F24 before the step
                // advances, because step 1 passes this buffer to command 14.
                mem.WriteU8(c.At + 0xFFFF8F24, (byte)(c.V1));     // *(0x80138F24) = V1
                c.V0 = c.V0 + 0x1;                                // V0 = V0 + 1
                c.At = 0x80140000;                                // 
                mem.WriteU8(c.At + 0xFFFFAE80, (byte)(c.V0));     // *(0x8013AE80) = V0
                c.V0 = 0x80140000;                                // V0 = 2148794368
                c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);             // V0 = *(0x8013AE80)
L_0x8013302C:
                // 0x8013302C
                c.A0 = 0xE;                                       // A0 = 14
                c.A1 = 0x80140000;                                // A1 = 2148794368
                c.A1 += 0xFFFF8F24;                               // A1 = 0x80138F24
                c.A2 = 0;                                         // A2 = 0
                c.RA = 0x80133040;                                // RA = 0x80133040
                DoCdCommand(c, m);
                // Only the low byte of DoCdCommand's result is tested.
                c.V0 = c.V0 & 0xFF;                               // V0 = V0 & 255
                goto L_CheckResult;
L_0x80133048:
                // 0x80133048
                c.V1 = 0x80140000;                                // V1 = 2148794368
                // The index is read sign-extended and scaled by 16, which reaches the same record
                // as step 0.
                c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0xFFFF8458); // V1 = MEM_U16(0x80138458)
                c.V1 = c.V1 << 4;                                 // V1 = V1 << 4
                c.At = 0x800C0000;                                // 
                c.At += c.V1;                                     // 
                c.V0 = mem.ReadU8(c.At + 0xFFFFD22C);             // V0 = *(0x800BD22C + V1)
                c.At = 0x80140000;                                // 
                mem.WriteU8(c.At + 0xFFFF8F24, (byte)(c.V0));     // *(0x80138F24) = V0
                c.V0 = 0x80140000;                                // V0 = 2148794368
                c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);             // V0 = *(0x8013AE80)
                c.At = 0x800C0000;                                // 
                c.At += c.V1;                                     // 
                c.V1 = mem.ReadU8(c.At + 0xFFFFD22D);             // V1 = *(0x800BD22D + V1)
                c.V0 = c.V0 + 0x1;                                // V0 = V0 + 1
                c.At = 0x80140000;                                // 
                mem.WriteU8(c.At + 0xFFFFAE80, (byte)(c.V0));     // *(0x8013AE80) = V0
                c.V0 = 0x80140000;                                // V0 = 2148794368
                c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);             // V0 = *(0x8013AE80)
                // Command 13's parameters are two record bytes. The byte at +0xD22C is used as is,
                // and the byte at +0xD22D keeps only its low four bits: 0x37 there gives 0x07 at
                // 0x80138F25.
                c.V1 = c.V1 & 0xF;                                // V1 = V1 & 15
                c.At = 0x80140000;                                // 
                mem.WriteU8(c.At + 0xFFFF8F25, (byte)(c.V1));     // *(0x80138F25) = V1
L_0x801330A0:
                // 0x801330A0
                c.A0 = 0xD;                                       // A0 = 13
                c.A1 = 0x80140000;                                // A1 = 2148794368
                c.A1 += 0xFFFF8F24;                               // A1 = 0x80138F24
                c.A2 = 0;                                         // A2 = 0
                c.RA = 0x801330B4;                                // RA = 0x801330B4
                DoCdCommand(c, m);
                c.V0 = c.V0 & 0xFF;                               // V0 = V0 & 255
                goto L_CheckResult;
L_0x801330BC:
                // 0x801330BC
                c.V0 = 0x80140000;                                // V0 = 2148794368
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0xFFFF8458); // V0 = MEM_U16(0x80138458)
                c.A0 = c.V0 << 4;                                 // A0 = V0 << 4
                c.At = 0x800C0000;                                // 
                c.At += c.A0;                                     // 
                // The start position is the record's byte at +0xD22D plus its word at +0xD224 plus
                // 150. With 4 and 1000 that is 1154. The word at 0x80138F20 is added just before
                // MakeCdLoc.
                c.V0 = mem.ReadU8(c.At + 0xFFFFD22D);             // V0 = *(0x800BD22D + A0)
                c.At = 0x800C0000;                                // 
                c.At += c.A0;                                     // 
                c.V1 = mem.ReadU32(c.At + 0xFFFFD224);            // V1 = *(0x800BD224 + A0)
                c.V0 = c.V0 + c.V1;                               // V0 = V0 + V1
                c.At = 0x800C0000;                                // 
                c.At += c.A0;                                     // 
                c.V1 = mem.ReadU8(c.At + 0xFFFFD230);             // V1 = *(0x800BD230 + A0)
                c.A2 = c.V0 + 0x96;                               // A2 = V0 + 150
                c.At = 0x80140000;                                // 
                mem.WriteU8(c.At + 0xFFFF9014, (byte)(c.V1));     // *(0x80139014) = V1
                c.V1 = 0x80140000;                                // V1 = 2148794368
                c.V1 = mem.ReadU8(c.V1 + 0xFFFF9014);             // V1 = *(0x80139014)
                c.V0 = 0x2;                                       // V0 = 2
                // When the record's byte at +0xD230, copied to 0x80139014, equals 2, 0x8013AE90
                // gets the record's word at +0xD228 plus 20. Any other value stores the word
                // unchanged, so 3000 becomes 3020 only in the first case.
                if (c.V1 == c.V0) {
                    c.At = 0x800C0000;                            // 
                    c.At += c.A0;                                 // 
                    c.V0 = mem.ReadU32(c.At + 0xFFFFD228);        // V0 = *(0x800BD228 + A0)
                    c.V0 = c.V0 + 0x14;                           // V0 = V0 + 20
                } else {
                    c.At = 0x800C0000;                            // 
                    c.At += c.A0;                                 // 
                    c.V0 = mem.ReadU32(c.At + 0xFFFFD228);        // V0 = *(0x800BD228 + A0)
                }
                c.At = 0x80140000;                                // 
                mem.WriteU32(c.At + 0xFFFFAE90, c.V0);    // *(0x8013AE90) = V0
                c.A0 = 0x80140000;                                // A0 = 2148794368
                c.A0 = mem.ReadU32(c.A0 + 0xFFFF8F20);            // A0 = *(0x80138F20)
                c.A1 = 0x80140000;                                // A1 = 2148794368
                c.A1 += 0xFFFFB640;                               // A1 = 0x8013B640
                // MakeCdLoc fills the buffer at 0x8013B640, which step 5 then passes to command 2.
                c.A0 = c.A2 + c.A0;                               // A0 = A2 + A0
                c.RA = 0x80133158;                                // RA = 0x80133158
                MakeCdLoc(c, m);
                c.V0 = 0x80140000;                                // V0 = 2148794368
                c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);             // V0 = *(0x8013AE80)
                c.V0 = c.V0 + 0x1;                                // V0 = V0 + 1
                c.At = 0x80140000;                                // 
                mem.WriteU8(c.At + 0xFFFFAE80, (byte)(c.V0));     // *(0x8013AE80) = V0
                c.V0 = 0x80140000;                                // V0 = 2148794368
                c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);             // V0 = *(0x8013AE80)
L_0x80133178:
                // 0x80133178
                c.A0 = 0x2;                                       // A0 = 2
                c.A1 = 0x80140000;                                // A1 = 2148794368
                c.A1 += 0xFFFFB640;                               // A1 = 0x8013B640
                c.A2 = 0;                                         // A2 = 0
                c.RA = 0x8013318C;                                // RA = 0x8013318C
                DoCdCommand(c, m);
                c.V0 = c.V0 & 0xFF;                               // V0 = V0 & 255
                goto L_CheckResult;
L_0x80133194:
                // 0x80133194
                c.A0 = 0x6;                                       // A0 = 6
                c.A1 = 0;                                         // A1 = 0
                c.A2 = 0;                                         // A2 = 0
                c.RA = 0x801331A4;                                // RA = 0x801331A4
                DoCdCommand(c, m);
                c.V0 = c.V0 & 0xFF;                               // V0 = V0 & 255
                goto L_CheckResult;
L_0x801331AC:
                // 0x801331AC
                c.A0 = 0x1;                                       // A0 = 1
                c.A1 = 0;                                         // A1 = 0
                c.S0 = 0x80140000;                                // S0 = 2148794368
                // The buffer address is kept in S0 rather than a scratch register because it is
                // read again after DoCdCommand returns.
                c.S0 += 0xFFFF8F2C;                               // S0 = 0x80138F2C
                c.A2 = c.S0;                                      // A2 = S0
                c.RA = 0x801331C4;                                // RA = 0x801331C4
                DoCdCommand(c, m);
                c.V0 = c.V0 & 0xFF;                               // V0 = V0 & 255
                if (c.V0 != 0u) {
                    goto L_Return;
                }
                // Step 7 polls command 1, which fills the status byte at 0x80138F2C. A nonzero
                // command result returns at once. Bit 0x40 set in the status byte also holds the
                // step at 7, so the machine waits until the bit clears.
                c.V0 = mem.ReadU8(c.S0);                          // V0 = MEM_U8(S0 + 0)
                c.V0 = c.V0 & 0x40;                               // V0 = V0 & 64
// This check is shared by steps 1, 3, 5, 6 and 7. A nonzero value returns with the step unchanged,
// so the same step runs again on the next call. Zero moves to the next step.
L_CheckResult:
                if (c.V0 != 0u) {
                    goto L_Return;
                }
                c.V0 = 0x80140000;                                // V0 = 2148794368
                c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);             // V0 = *(0x8013AE80)
                c.V0 = c.V0 + 0x1;                                // V0 = V0 + 1
                c.At = 0x80140000;                                // 
                mem.WriteU8(c.At + 0xFFFFAE80, (byte)(c.V0));     // *(0x8013AE80) = V0
                c.V0 = 0x80140000;                                // V0 = 2148794368
                c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);             // V0 = *(0x8013AE80)
                goto L_Return;
L_0x8013320C:
                // 0x8013320C
                c.A0 = 0;                                         // A0 = 0
                c.A1 = 0;                                         // A1 = 0
                c.A2 = 1;                                         // A2 = 1
                c.RA = 0x8013321C;                                // RA = 0x8013321C
                SoTN_main.SsSetSerialAttr(c, m);
                c.A0 = uint.MaxValue;                             // A0 = 0xFFFFFFFF
                c.RA = 0x80133224;                                // RA = 0x80133224
                SoTN_main.VSync(c, m);
                c.V1 = 0x80140000;                                // V1 = 2148794368
                c.V1 = mem.ReadU16(c.V1 + 0xFFFF8458);            // V1 = MEM_U16(0x80138458)
                c.At = 0x80140000;                                // 
                mem.WriteU8(c.At + 0xFFFFAE80, (byte)0);          // *(0x8013AE80) = 0
                c.A0 = 0x80140000;                                // A0 = 2148794368
                c.A0 = mem.ReadU8(c.A0 + 0xFFFFAE80);             // A0 = *(0x8013AE80)
                c.At = 0x80140000;                                // 
                // V0 still holds the value VSync(-1) returned, because the loads in between use
                // only V1 and A0. Any new use of V0 has to come after this store.
                mem.WriteU32(c.At + 0xFFFFAEF4, c.V0);    // *(0x8013AEF4) = V0
                c.At = 0x80140000;                                // 
                // The index just played is published at 0x8013901C. CdFadeOut1 and CdFadeOut2 fade
                // only while this value is nonzero.
                mem.WriteU16(c.At + 0xFFFF901C, (ushort)(c.V1));  // MEM_U16(0x8013901C) = V1
                c.At = 0x80140000;                                // 
                // 0x801390A0 receives the step byte read back after the reset, which is 0. This
                // read must stay after the reset write.
                mem.WriteU8(c.At + 0xFFFF90A0, (byte)(c.A0));     // *(0x801390A0) = A0
                goto L_AdvanceQueue;
            }
            // Reached only for a step of 9 or more. The step and 0x801390A0 go back to 0, and the
            // queue advances as it would after a normal finish.
            c.At = 0x80140000;                                    // 
            mem.WriteU8(c.At + 0xFFFFAE80, (byte)0);              // *(0x8013AE80) = 0
            c.V0 = 0x80140000;                                    // V0 = 2148794368
            c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);                 // V0 = *(0x8013AE80)
            c.At = 0x80140000;                                    // 
            mem.WriteU8(c.At + 0xFFFF90A0, (byte)(c.V0));         // *(0x801390A0) = V0
L_AdvanceQueue:
            c.RA = 0x8013327C;                                    // RA = 0x8013327C
            // The queue advances only when the sequence finishes or is abandoned. Paths that go
            // straight to L_Return leave this command queued so it runs again.
            AdvanceCdSoundCommandQueue(c, m);
L_Return:
            c.RA = mem.ReadU32(c.SP + 0x14);                      // RA = *(SP + 0x14)
            c.S0 = mem.ReadU32(c.SP + 0x10);                      // S0 = *(SP + 0x10)
            c.SP += 0x18;                                         // Stack adjustment
        }

        /// <summary>
        /// This is the same step machine as CdSoundCommand4, with five steps and its jump table at
        /// 0x800E205C. It positions at the record after the requested index and sets no CD volume.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdSoundCommand6(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80140000;                                    // V0 = 2148794368
            c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);                 // V0 = *(0x8013AE80)
            c.SP += 0xFFFFFFE8;                                   // Stack adjustment
            mem.WriteU32(c.SP + 0x14, c.RA);                      // *(SP + 0x14) = RA
            c.V1 = c.V0 & 0xFF;                                   // V1 = V0 & 255
            // Steps 0 to 4 go through the table. A step of 5 or more resets to 0 and advances the
            // queue.
            c.V0 = c.V1 < 0x5 ? 1u : 0u;                          // V0 = V1 < 5 ? 1 : 0
            if (c.V0 == 0u) {
                mem.WriteU32(c.SP + 0x10, c.S0);                  // *(SP + 0x10) = S0
            } else {
                mem.WriteU32(c.SP + 0x10, c.S0);                  // *(SP + 0x10) = S0
                c.V0 = c.V1 << 2;                                 // V0 = V1 << 2
                c.At = 0x800E0000;                                // 
                c.At += c.V0;                                     // 
                c.V0 = mem.ReadU32(c.At + 0x205C);                // V0 = *(At + 8284)
                switch (c.V0) {
                    case 0x801332CC: goto L_0x801332CC;
                    case 0x8013334C: goto L_0x8013334C;
                    case 0x80133368: goto L_0x80133368;
                    case 0x80133380: goto L_0x80133380;
                    case 0x801333E0: goto L_0x801333E0;
                }
                Dispatcher.Call(c, m, c.V0);                      // Goto (indirect)
                return;
L_0x801332CC:
                // 0x801332CC
                c.V0 = 0x80140000;                                // V0 = 2148794368
                c.V0 = mem.ReadU16(c.V0 + 0xFFFF9064);            // V0 = MEM_U16(0x80139064)
                c.V1 = 1;                                         // V1 = 1
                c.At = 0x80140000;                                // 
                mem.WriteU8(c.At + 0xFFFF90A0, (byte)(c.V1));     // *(0x801390A0) = V1
                c.At = 0x80140000;                                // 
                mem.WriteU16(c.At + 0xFFFF845C, (ushort)(c.V0));  // MEM_U16(0x8013845C) = V0
                c.V0 = c.V0 << 16;                                // V0 = V0 << 16
                // Shifting left 16 and then arithmetic right 12 sign-extends the 16-bit index and
                // multiplies it by 16 in one go. The +16 then selects the following record. Index
                // 2: 2 << 16 = 0x20000, >> 12 = 32, + 16 = 48.
                c.V0 = (uint)((int)c.V0 >> 12);                   // V0 = (i32)V0 >> 12
                c.V0 = c.V0 + 0x10;                               // V0 = V0 + 16
                c.At = 0x800C0000;                                // 
                c.At += c.V0;                                     // 
                c.A0 = mem.ReadU8(c.At + 0xFFFFD22D);             // A0 = *(0x800BD22D + V0)
                c.At = 0x800C0000;                                // 
                c.At += c.V0;                                     // 
                c.V0 = mem.ReadU32(c.At + 0xFFFFD224);            // V0 = *(0x800BD224 + V0)
                c.A1 = 0x80140000;                                // A1 = 2148794368
                c.A1 += 0xFFFFB640;                               // A1 = 0x8013B640
                c.A0 = c.A0 + c.V0;                               // A0 = A0 + V0
                c.V0 = 0x80140000;                                // V0 = 2148794368
                c.V0 = mem.ReadU32(c.V0 + 0xFFFF8F20);            // V0 = *(0x80138F20)
                // The position is the byte at +0xD22D plus the word at +0xD224 of record index +
                // 1, plus 150, plus the word at 0x80138F20.
                c.A0 = c.A0 + 0x96;                               // A0 = A0 + 150
                c.A0 = c.A0 + c.V0;                               // A0 = A0 + V0
                c.RA = 0x8013332C;                                // RA = 0x8013332C
                // The result lands at 0x8013B640, which step 1 passes to command 2.
                MakeCdLoc(c, m);
                c.V0 = 0x80140000;                                // V0 = 2148794368
                c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);             // V0 = *(0x8013AE80)
                c.V0 = c.V0 + 0x1;                                // V0 = V0 + 1
                c.At = 0x80140000;                                // 
                mem.WriteU8(c.At + 0xFFFFAE80, (byte)(c.V0));     // *(0x8013AE80) = V0
                c.V0 = 0x80140000;                                // V0 = 2148794368
                c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);             // V0 = *(0x8013AE80)
L_0x8013334C:
                // 0x8013334C
                c.A0 = 0x2;                                       // A0 = 2
                c.A1 = 0x80140000;                                // A1 = 2148794368
                c.A1 += 0xFFFFB640;                               // A1 = 0x8013B640
                c.A2 = 0;                                         // A2 = 0
                c.RA = 0x80133360;                                // RA = 0x80133360
                DoCdCommand(c, m);
                c.V0 = c.V0 & 0xFF;                               // V0 = V0 & 255
                goto L_CheckResult;
L_0x80133368:
                // 0x80133368
                c.A0 = 0x6;                                       // A0 = 6
                c.A1 = 0;                                         // A1 = 0
                c.A2 = 0;                                         // A2 = 0
                c.RA = 0x80133378;                                // RA = 0x80133378
                DoCdCommand(c, m);
                c.V0 = c.V0 & 0xFF;                               // V0 = V0 & 255
                goto L_CheckResult;
L_0x80133380:
                // 0x80133380
                c.A0 = 0x1;                                       // A0 = 1
                c.A1 = 0;                                         // A1 = 0
                c.S0 = 0x80140000;                                // S0 = 2148794368
                c.S0 += 0xFFFF8F2C;                               // S0 = 0x80138F2C
                c.A2 = c.S0;                                      // A2 = S0
                c.RA = 0x80133398;                                // RA = 0x80133398
                DoCdCommand(c, m);
                c.V0 = c.V0 & 0xFF;                               // V0 = V0 & 255
                if (c.V0 != 0u) {
                    goto L_Return;
                }
                c.V0 = mem.ReadU8(c.S0);                          // V0 = MEM_U8(S0 + 0)
                c.V0 = c.V0 & 0x40;                               // V0 = V0 & 64
// Same rule as in CdSoundCommand4: a nonzero value keeps the step, and zero advances it.
L_CheckResult:
                if (c.V0 != 0u) {
                    goto L_Return;
                }
                c.V0 = 0x80140000;                                // V0 = 2148794368
                c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);             // V0 = *(0x8013AE80)
                c.V0 = c.V0 + 0x1;                                // V0 = V0 + 1
                c.At = 0x80140000;                                // 
                mem.WriteU8(c.At + 0xFFFFAE80, (byte)(c.V0));     // *(0x8013AE80) = V0
                c.V0 = 0x80140000;                                // V0 = 2148794368
                c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);             // V0 = *(0x8013AE80)
                goto L_Return;
L_0x801333E0:
                // 0x801333E0
                c.A0 = uint.MaxValue;                             // A0 = 0xFFFFFFFF
                c.RA = 0x801333E8;                                // RA = 0x801333E8
                SoTN_main.VSync(c, m);
                c.V1 = 0x80140000;                                // V1 = 2148794368
                // Step 4 rebuilds record index + 1 from the index saved at 0x8013845C, which
                // matches step 0. The word at +0xD228 is stored without the +20 that
                // CdSoundCommand4 may apply.
                c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0xFFFF845C); // V1 = MEM_U16(0x8013845C)
                c.A0 = 0x80140000;                                // A0 = 2148794368
                c.A0 = mem.ReadU8(c.A0 + 0xFFFFAE98);             // A0 = *(0x8013AE98)
                c.V1 = c.V1 + 0x1;                                // V1 = V1 + 1
                c.V1 = c.V1 << 4;                                 // V1 = V1 << 4
                c.At = 0x800C0000;                                // 
                c.At += c.V1;                                     // 
                c.V1 = mem.ReadU32(c.At + 0xFFFFD228);            // V1 = *(0x800BD228 + V1)
                c.At = 0x80140000;                                // 
                // V0 is still VSync's return value here, because only V1 and A0 are loaded in
                // between.
                mem.WriteU32(c.At + 0xFFFFAEF4, c.V0);    // *(0x8013AEF4) = V0
                c.At = 0x80140000;                                // 
                mem.WriteU32(c.At + 0xFFFFAE90, c.V1);    // *(0x8013AE90) = V1
                c.RA = 0x80133424;                                // RA = 0x80133424
                // The reverb depth at 0x8013AE98 is the one PlaySeq last stored. Here it is
                // applied again.
                SetReverbDepth(c, m);
                c.V0 = 0x80140000;                                // V0 = 2148794368
                c.V0 = mem.ReadU16(c.V0 + 0xFFFF845C);            // V0 = MEM_U16(0x8013845C)
                c.At = 0x80140000;                                // 
                mem.WriteU8(c.At + 0xFFFFAE80, (byte)0);          // *(0x8013AE80) = 0
                c.V1 = 0x80140000;                                // V1 = 2148794368
                c.V1 = mem.ReadU8(c.V1 + 0xFFFFAE80);             // V1 = *(0x8013AE80)
                c.At = 0x80140000;                                // 
                mem.WriteU16(c.At + 0xFFFF901C, (ushort)(c.V0));  // MEM_U16(0x8013901C) = V0
                c.At = 0x80140000;                                // 
                // As in CdSoundCommand4, this stores the step read back after the reset, which is
                // 0.
                mem.WriteU8(c.At + 0xFFFF90A0, (byte)(c.V1));     // *(0x801390A0) = V1
                goto L_AdvanceQueue;
            }
            c.At = 0x80140000;                                    // 
            mem.WriteU8(c.At + 0xFFFFAE80, (byte)0);              // *(0x8013AE80) = 0
            c.V0 = 0x80140000;                                    // V0 = 2148794368
            c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);                 // V0 = *(0x8013AE80)
            c.At = 0x80140000;                                    // 
            mem.WriteU8(c.At + 0xFFFF90A0, (byte)(c.V0));         // *(0x801390A0) = V0
L_AdvanceQueue:
            c.RA = 0x80133474;                                    // RA = 0x80133474
            AdvanceCdSoundCommandQueue(c, m);
L_Return:
            c.RA = mem.ReadU32(c.SP + 0x14);                      // RA = *(SP + 0x14)
            c.S0 = mem.ReadU32(c.SP + 0x10);                      // S0 = *(SP + 0x10)
            c.SP += 0x18;                                         // Stack adjustment
        }

        /// <summary>
        /// This is a step machine driven by the byte at 0x8013AE80. Step 0 fades the CD volume
        /// down, step 1 switches the serial attribute off and stops the CD, and step 2 retries the
        /// stop. Step 3 restores full volume and finishes. Any other step resets to 0 and advances
        /// the queue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdFadeOut1(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80140000;                                    // V0 = 2148794368
            c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);                 // V0 = MEM_U8(0x8013AE80)
            c.SP += 0xFFFFFFE8;                                   // SP = SP + 0xFFFFFFE8
            c.V1 = c.V0 & 0xFF;                                   // V1 = V0 & 255
            c.V0 = 1;                                             // V0 = 1
            if (c.V1 == c.V0) {
                mem.WriteU32(c.SP + 0x10, c.RA);                  // MEM_U32(SP + 0x10) = RA
            } else {
                mem.WriteU32(c.SP + 0x10, c.RA);                  // MEM_U32(SP + 0x10) = RA
                c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u;               // V0 = ((i32)V1 < 2) ? 1 : 0
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L_ResetStep;
                    }
                } else {
                    c.V0 = 2;                                     // V0 = 2
                    if (c.V1 == c.V0) {
                        c.V0 = 3;                                 // V0 = 3
                        goto L_StopCd;
                    }
                    c.V0 = 3;                                     // V0 = 3
                    if (c.V1 != c.V0) {
                        goto L_ResetStep;
                    }
                    goto L_RestoreVolume;
                }
                c.V0 = 0x80140000;                                // V0 = 2148794368
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0xFFFF901C); // V0 = MEM_U16(0x8013901C)
                // With 0x8013901C at 0 there is nothing to fade. The volume goes straight to
                // maximum, and the queue advances with the step still 0.
                if (c.V0 != 0u) {
                    c.V1 = 1;                                     // V1 = 1
                } else {
                    c.V1 = 1;                                     // V1 = 1
                    c.RA = 0x801334F8;                            // RA = 0x801334F8
                    SetMaxVolume(c, m);
                    goto L_AdvanceQueue;
                }
                c.V0 = 0x80140000;                                // V0 = 2148794368
                c.V0 = mem.ReadU16(c.V0 + 0xFFFFB668);            // V0 = MEM_U16(0x8013B668)
                c.At = 0x80140000;                                // 
                mem.WriteU8(c.At + 0xFFFF90A0, (byte)(c.V1));     // MEM_U8(0x801390A0) = V1
                // Each call lowers the volume by 32. The << 16 sign test looks at bit 15 of the
                // stored 16-bit value, so any volume below 32 wraps negative and is clamped to 0.
                // Starting at 100, the calls give 68, 36, 4, then 0.
                c.V0 = c.V0 - 0x20;                               // V0 = V0 - 32
                c.At = 0x80140000;                                // 
                mem.WriteU16(c.At + 0xFFFFB668, (ushort)(c.V0));  // MEM_U16(0x8013B668) = V0
                c.V0 = c.V0 << 16;                                // V0 = V0 << 16
                if ((int)c.V0 >= 0) {
                    c.A0 = 0;                                     // A0 = 0
                } else {
                    c.A0 = 0;                                     // A0 = 0
                    c.At = 0x80140000;                            // 
                    mem.WriteU16(c.At + 0xFFFFB668, (ushort)0);   // MEM_U16(0x8013B668) = 0
                }
                c.A1 = 0x80140000;                                // A1 = 2148794368
                c.A1 = (uint)(short)mem.ReadU16(c.A1 + 0xFFFFB668); // A1 = MEM_U16(0x8013B668)
                c.A2 = c.A1;                                      // A2 = A1
                c.RA = 0x80133540;                                // RA = 0x80133540
                SetCdVolume(c, m);
                c.V0 = 0x80140000;                                // V0 = 2148794368
                // The clamped volume is the value tested at L_CheckResult. While it is nonzero,
                // the step stays 0 and fading continues on the next call; at 0 the step moves to
                // 1.
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0xFFFFB668); // V0 = MEM_U16(0x8013B668)
                goto L_CheckResult;
            }
            c.A0 = 0;                                             // A0 = 0
            c.A1 = 0;                                             // A1 = 0
            c.A2 = 0;                                             // A2 = 0
            c.RA = 0x80133560;                                    // RA = 0x80133560
            // Step 1 calls SsSetSerialAttr(0, 0, 0), the counterpart of the (0, 0, 1) call made
            // when CdSoundCommand4 finishes. The step moves to 2 before command 9 is issued. A
            // failed stop is then retried from step 2 without repeating this call.
            SoTN_main.SsSetSerialAttr(c, m);
            c.V0 = 0x80140000;                                    // V0 = 2148794368
            c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);                 // V0 = MEM_U8(0x8013AE80)
            c.V0 = c.V0 + 0x1;                                    // V0 = V0 + 1
            c.At = 0x80140000;                                    // 
            mem.WriteU8(c.At + 0xFFFFAE80, (byte)(c.V0));         // MEM_U8(0x8013AE80) = V0
            c.V0 = 0x80140000;                                    // V0 = 2148794368
            c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);                 // V0 = MEM_U8(0x8013AE80)
L_StopCd:
            c.A0 = 0x9;                                           // A0 = 9
            c.A1 = 0;                                             // A1 = 0
            c.A2 = 0;                                             // A2 = 0
            c.RA = 0x80133590;                                    // RA = 0x80133590
            DoCdCommand(c, m);
            c.V0 = c.V0 & 0xFF;                                   // V0 = V0 & 255
L_CheckResult:
            if (c.V0 != 0u) {
                goto L_Return;
            }
            c.V0 = 0x80140000;                                    // V0 = 2148794368
            c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);                 // V0 = MEM_U8(0x8013AE80)
            c.V0 = c.V0 + 0x1;                                    // V0 = V0 + 1
            c.At = 0x80140000;                                    // 
            mem.WriteU8(c.At + 0xFFFFAE80, (byte)(c.V0));         // MEM_U8(0x8013AE80) = V0
            c.V0 = 0x80140000;                                    // V0 = 2148794368
            c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);                 // V0 = MEM_U8(0x8013AE80)
            goto L_Return;
L_RestoreVolume:
            c.At = 0x80140000;                                    // 
            // Step 3 clears 0x8013901C, which marks that nothing is left to fade. The volume is
            // then restored to maximum before the reset.
            mem.WriteU16(c.At + 0xFFFF901C, (ushort)0);           // MEM_U16(0x8013901C) = 0
            c.RA = 0x801335D4;                                    // RA = 0x801335D4
            SetMaxVolume(c, m);
L_ResetStep:
            c.At = 0x80140000;                                    // 
            mem.WriteU8(c.At + 0xFFFFAE80, (byte)0);              // MEM_U8(0x8013AE80) = 0
            c.V0 = 0x80140000;                                    // V0 = 2148794368
            c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);                 // V0 = MEM_U8(0x8013AE80)
            c.At = 0x80140000;                                    // 
            // 0x801390A0 receives the step read back after the reset, which is 0.
            mem.WriteU8(c.At + 0xFFFF90A0, (byte)(c.V0));         // MEM_U8(0x801390A0) = V0
L_AdvanceQueue:
            c.RA = 0x801335F4;                                    // RA = 0x801335F4
            AdvanceCdSoundCommandQueue(c, m);
L_Return:
            c.RA = mem.ReadU32(c.SP + 0x10);                      // RA = MEM_U32(SP + 0x10)
            c.SP += 0x18;                                         // SP = SP + 24
        }

        /// <summary>
        /// This has the same steps as CdFadeOut1, but it never raises the volume again. The CD
        /// volume stays at the 0 that the fade reached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdFadeOut2(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80140000;                                    // V0 = 2148794368
            c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);                 // V0 = *(0x8013AE80)
            c.SP += 0xFFFFFFE8;                                   // Stack adjustment
            c.V1 = c.V0 & 0xFF;                                   // V1 = V0 & 255
            c.V0 = 1;                                             // V0 = 1
            if (c.V1 == c.V0) {
                mem.WriteU32(c.SP + 0x10, c.RA);                  // *(SP + 0x10) = RA
            } else {
                mem.WriteU32(c.SP + 0x10, c.RA);                  // *(SP + 0x10) = RA
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;                 // V0 = (i32)V1 < 2 ? 1 : 0
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L_ResetStep;
                    }
                } else {
                    c.V0 = 2;                                     // V0 = 2
                    if (c.V1 == c.V0) {
                        c.V0 = 3;                                 // V0 = 3
                        goto L_StopCd;
                    }
                    c.V0 = 3;                                     // V0 = 3
                    if (c.V1 != c.V0) {
                        goto L_ResetStep;
                    }
                    goto L_ClearFlag;
                }
                c.V0 = 0x80140000;                                // V0 = 2148794368
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0xFFFF901C); // V0 = MEM_U16(0x8013901C)
                // Unlike CdFadeOut1, a zero at 0x8013901C advances the queue without touching the
                // volume.
                if (c.V0 == 0u) {
                    c.V1 = 1;                                     // V1 = 1
                    goto L_AdvanceQueue;
                }
                c.V1 = 1;                                         // V1 = 1
                c.V0 = 0x80140000;                                // V0 = 2148794368
                c.V0 = mem.ReadU16(c.V0 + 0xFFFFB668);            // V0 = MEM_U16(0x8013B668)
                c.At = 0x80140000;                                // 
                mem.WriteU8(c.At + 0xFFFF90A0, (byte)(c.V1));     // *(0x801390A0) = V1
                c.V0 = c.V0 - 0x20;                               // V0 = V0 - 32
                c.At = 0x80140000;                                // 
                mem.WriteU16(c.At + 0xFFFFB668, (ushort)(c.V0));  // MEM_U16(0x8013B668) = V0
                c.V0 = c.V0 << 16;                                // V0 = V0 << 16
                if ((int)c.V0 >= 0) {
                    c.A0 = 0;                                     // A0 = 0
                } else {
                    c.A0 = 0;                                     // A0 = 0
                    c.At = 0x80140000;                            // 
                    mem.WriteU16(c.At + 0xFFFFB668, (ushort)0);   // MEM_U16(0x8013B668) = 0
                }
                c.A1 = 0x80140000;                                // A1 = 2148794368
                c.A1 = (uint)(short)mem.ReadU16(c.A1 + 0xFFFFB668); // A1 = MEM_U16(0x8013B668)
                c.A2 = c.A1;                                      // A2 = A1
                c.RA = 0x801336AC;                                // RA = 0x801336AC
                SetCdVolume(c, m);
                c.V0 = 0x80140000;                                // V0 = 2148794368
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0xFFFFB668); // V0 = MEM_U16(0x8013B668)
                goto L_CheckResult;
            }
            c.A0 = 0;                                             // A0 = 0
            c.A1 = 0;                                             // A1 = 0
            c.A2 = 0;                                             // A2 = 0
            c.RA = 0x801336CC;                                    // RA = 0x801336CC
            SoTN_main.SsSetSerialAttr(c, m);
            c.V0 = 0x80140000;                                    // V0 = 2148794368
            c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);                 // V0 = *(0x8013AE80)
            c.V0 = c.V0 + 0x1;                                    // V0 = V0 + 1
            c.At = 0x80140000;                                    // 
            mem.WriteU8(c.At + 0xFFFFAE80, (byte)(c.V0));         // *(0x8013AE80) = V0
            c.V0 = 0x80140000;                                    // V0 = 2148794368
            c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);                 // V0 = *(0x8013AE80)
L_StopCd:
            c.A0 = 0x9;                                           // A0 = 9
            c.A1 = 0;                                             // A1 = 0
            c.A2 = 0;                                             // A2 = 0
            c.RA = 0x801336FC;                                    // RA = 0x801336FC
            DoCdCommand(c, m);
            c.V0 = c.V0 & 0xFF;                                   // V0 = V0 & 255
L_CheckResult:
            if (c.V0 != 0u) {
                goto L_Return;
            }
            c.V0 = 0x80140000;                                    // V0 = 2148794368
            c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);                 // V0 = *(0x8013AE80)
            c.V0 = c.V0 + 0x1;                                    // V0 = V0 + 1
            c.At = 0x80140000;                                    // 
            mem.WriteU8(c.At + 0xFFFFAE80, (byte)(c.V0));         // *(0x8013AE80) = V0
            c.V0 = 0x80140000;                                    // V0 = 2148794368
            c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);                 // V0 = *(0x8013AE80)
            goto L_Return;
L_ClearFlag:
            c.At = 0x80140000;                                    // 
            // Step 3 clears the step and 0x8013901C but does not call SetMaxVolume.
            mem.WriteU8(c.At + 0xFFFFAE80, (byte)0);              // *(0x8013AE80) = 0
            c.V0 = 0x80140000;                                    // V0 = 2148794368
            c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);                 // V0 = *(0x8013AE80)
            c.At = 0x80140000;                                    // 
            mem.WriteU16(c.At + 0xFFFF901C, (ushort)0);           // MEM_U16(0x8013901C) = 0
            goto L_StoreState;
L_ResetStep:
            c.At = 0x80140000;                                    // 
            mem.WriteU8(c.At + 0xFFFFAE80, (byte)0);              // *(0x8013AE80) = 0
            c.V0 = 0x80140000;                                    // V0 = 2148794368
            c.V0 = mem.ReadU8(c.V0 + 0xFFFFAE80);                 // V0 = *(0x8013AE80)
// Both paths arrive here with V0 holding the step read back as 0, and that value is stored into
// 0x801390A0.
L_StoreState:
            c.At = 0x80140000;                                    // 
            mem.WriteU8(c.At + 0xFFFF90A0, (byte)(c.V0));         // *(0x801390A0) = V0
L_AdvanceQueue:
            c.RA = 0x80133770;                                    // RA = 0x80133770
            AdvanceCdSoundCommandQueue(c, m);
L_Return:
            c.RA = mem.ReadU32(c.SP + 0x10);                      // RA = *(SP + 0x10)
            c.SP += 0x18;                                         // Stack adjustment
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EnableCdReverb(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP += 0xFFFFFFE8;                                   // Stack adjustment
            mem.WriteU32(c.SP + 0x10, c.RA);                      // *(SP + 0x10) = RA
            // A2 becomes 1 only when A0's low byte is exactly 1. The byte is sign-extended, XOR 1
            // gives 0 only for 1, and the unsigned < 1 test is true only for 0. So 1 and 0x101
            // give 1, while 0, 2 and 0xFF give 0; 0xFF extends to -1, which XOR 1 makes -2.
            c.A2 = c.A0 << 24;                                    // A2 = A0 << 24
            c.A2 = (uint)((int)c.A2 >> 24);                       // A2 = (i32)A2 >> 24
            c.A2 = c.A2 ^ 0x1;                                    // A2 = A2 ^ 1
            c.A0 = 0;                                             // A0 = 0
            c.A1 = 0x1;                                           // A1 = 1
            c.A2 = c.A2 < 0x1 ? 1u : 0u;                          // A2 = (A2 < 1) ? 1 : 0
            c.RA = 0x801337A4;                                    // RA = 0x801337A4
            // The call is SsSetSerialAttr(0, 1, flag), with flag 1 only for an argument byte of 1.
            SoTN_main.SsSetSerialAttr(c, m);
            c.RA = mem.ReadU32(c.SP + 0x10);                      // RA = *(SP + 0x10)
            c.SP += 0x18;                                         // Stack adjustment
            return;
        }

#if false // Left out of the build (see README): needs SetReleaseRate2, which nothing defines
        /// <summary>
        /// This does nothing unless 0x80139810 is nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StopSeq(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80140000;                                    // V0 = 2148794368
            // 0x80139810 holds the number PlaySeq last started. Because of that, a sequence
            // started with number 0 leaves this byte at 0 and is not stopped here.
            c.V0 = mem.ReadU8(c.V0 + 0xFFFF9810);                 // V0 = *(0x80139810)
            c.SP += 0xFFFFFFE8;                                   // Stack adjustment
            if (c.V0 == 0u) {
                mem.WriteU32(c.SP + 0x10, c.RA);                  // *(SP + 0x10) = RA
            } else {
                mem.WriteU32(c.SP + 0x10, c.RA);                  // *(SP + 0x10) = RA
                c.A0 = 0x80140000;                                // A0 = 2148794368
                // The handle is 16 bits, read sign-extended. The same handle is stopped first and
                // then closed.
                c.A0 = (uint)(short)mem.ReadU16(c.A0 + 0xFFFFB658); // A0 = MEM_U16(0x8013B658)
                c.RA = 0x801337D8;                                // RA = 0x801337D8
                SoTN_main.SsSeqStop(c, m);
                c.A0 = 0x80140000;                                // A0 = 2148794368
                c.A0 = (uint)(short)mem.ReadU16(c.A0 + 0xFFFFB658); // A0 = MEM_U16(0x8013B658)
                c.RA = 0x801337E8;                                // RA = 0x801337E8
                SoTN_main.SsSeqClose(c, m);
                c.RA = 0x801337F0;                                // RA = 0x801337F0
                SetReleaseRate2(c, m);
                // Both markers are cleared only after the close, so a second call finds 0 and does
                // nothing.
                c.At = 0x80140000;                                // 
                mem.WriteU8(c.At + 0xFFFF9810, (byte)0);          // *(0x80139810) = 0
                c.At = 0x80140000;                                // 
                mem.WriteU8(c.At + 0xFFFF90C4, (byte)0);          // *(0x801390C4) = 0
            }
            c.RA = mem.ReadU32(c.SP + 0x10);                      // RA = *(SP + 0x10)
            c.SP += 0x18;                                         // Stack adjustment
        }
#endif

#if false // Left out of the build (see README): needs StopSeq, itself left out
        /// <summary>
        /// This opens, configures and plays sequence A0 &amp; 255, stopping any open one first. The
        /// handle, volume and reverb depth are recorded for the other routines.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PlaySeq(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80140000;                                    // V0 = 2148794368
            c.V0 = mem.ReadU8(c.V0 + 0xFFFF9810);                 // V0 = MEM_U8(0x80139810)
            // The frame is 32 bytes, with S0 at +0x10, S1 at +0x14 and RA at +0x18. S0 and S1
            // carry the record offset and the sequence number across the library calls.
            c.SP += 0xFFFFFFE0;                                   // Stack adjustment
            mem.WriteU32(c.SP + 0x10, c.S0);                      // MEM_U32(SP + 0x10) = S0
            c.S0 = c.A0;                                          // S0 = A0
            mem.WriteU32(c.SP + 0x18, c.RA);                      // MEM_U32(SP + 0x18) = RA
            // When a sequence is marked open, it is stopped and closed before 0x8013B658 is
            // overwritten with the new handle.
            if (c.V0 == 0u) {
                mem.WriteU32(c.SP + 0x14, c.S1);                  // MEM_U32(SP + 0x14) = S1
            } else {
                mem.WriteU32(c.SP + 0x14, c.S1);                  // MEM_U32(SP + 0x14) = S1
                c.RA = 0x80133838;                                // RA = 0x80133838
                StopSeq(c, m);
            }
            // Only A0's low byte counts. Records are 3 bytes from 0x800BD1E0 (S0 = n * 3), and
            // data pointers are 4 bytes from 0x80138F84 (V1 = n * 4). For n = 5 these are
            // 0x800BD1EF and 0x80138F98.
            c.S1 = c.S0 & 255;                                    // S1 = S0 & 255
            c.V0 = c.S1;                                          // V0 = S1
            c.V1 = c.V0 << 2;                                     // V1 = V0 << 2
            c.S0 = c.V0 << 1;                                     // S0 = V0 << 1
            c.S0 = c.S0 + c.V0;                                   // S0 = S0 + V0
            c.At = 0x800C0000;                                    // 
            c.At += c.S0;                                         // 
            c.A1 = mem.ReadU8(c.At + 0xFFFFD1E2);                 // A1 = MEM_U8(0x800BD1E2 + S0)
            c.At = 0x80140000;                                    // 
            c.At += c.V1;                                         // 
            c.A0 = mem.ReadU32(c.At + 0xFFFF8F84);                // A0 = MEM_U32(0x80138F84 + V1)
            // The record's third byte is split in two. Its high nibble is the second SsSeqOpen
            // argument, and its low nibble picks the SsSeqPlay count below. 0x21 opens with 2 and
            // plays with count 0.
            c.A1 = c.A1 >> 4;                                     // A1 = A1 >> 4
            c.RA = 0x8013386C;                                    // RA = 0x8013386C
            SoTN_main.SsSeqOpen(c, m);
            c.At = 0x80140000;                                    // 
            // The handle from SsSeqOpen is stored as 16 bits and read back sign-extended for every
            // later Ss call.
            mem.WriteU16(c.At + 0xFFFFB658, (ushort)c.V0);        // MEM_U16(0x8013B658) = V0
            c.At = 0x800C0000;                                    // 
            c.At += c.S0;                                         // 
            c.V0 = mem.ReadU8(c.At + 0xFFFFD1E1);                 // V0 = MEM_U8(0x800BD1E1 + S0)
            c.At = 0x80140000;                                    // 
            // The depth is kept at 0x8013AE98 so that CdSoundCommand6 can apply it again.
            mem.WriteU8(c.At + 0xFFFFAE98, (byte)(c.V0));         // MEM_U8(0x8013AE98) = V0
            c.A0 = 0x80140000;                                    // A0 = 2148794368
            c.A0 = mem.ReadU8(c.A0 + 0xFFFFAE98);                 // A0 = MEM_U8(0x8013AE98)
            c.RA = 0x80133898;                                    // RA = 0x80133898
            SetReverbDepth(c, m);
            c.At = 0x800C0000;                                    // 
            c.At += c.S0;                                         // 
            c.V0 = mem.ReadU8(c.At + 0xFFFFD1E0);                 // V0 = MEM_U8(0x800BD1E0 + S0)
            c.A0 = 0x80140000;                                    // A0 = 2148794368
            c.A0 = (uint)(short)mem.ReadU16(c.A0 + 0xFFFFB658);   // A0 = MEM_U16(0x8013B658)
            c.A1 = c.V0;                                          // A1 = V0
            c.At = 0x80140000;                                    // 
            // The volume byte is stored at both 0x8013909C and 0x8013AEF0. It is also passed to
            // SsSeqSetVol as both A1 and A2.
            mem.WriteU16(c.At + 0xFFFF909C, (ushort)(c.V0));      // MEM_U16(0x8013909C) = V0
            c.At = 0x800C0000;                                    // 
            c.At += c.S0;                                         // 
            c.V0 = mem.ReadU8(c.At + 0xFFFFD1E0);                 // V0 = MEM_U8(0x800BD1E0 + S0)
            c.At = 0x80140000;                                    // 
            mem.WriteU16(c.At + 0xFFFFAEF0, (ushort)(c.V0));      // MEM_U16(0x8013AEF0) = V0
            c.A2 = c.A1;                                          // A2 = A1
            c.RA = 0x801338D4;                                    // RA = 0x801338D4
            SoTN_main.SsSeqSetVol(c, m);
            c.At = 0x800C0000;                                    // 
            c.At += c.S0;                                         // 
            c.V0 = mem.ReadU8(c.At + 0xFFFFD1E2);                 // V0 = MEM_U8(0x800BD1E2 + S0)
            c.V0 = c.V0 & 15;                                     // V0 = V0 & 15
            // A low nibble of 0 plays with count 1, and any other value plays with count 0. The
            // mode argument is 1 either way.
            if (c.V0 != 0u) {
                c.A1 = 1;                                         // A1 = 1
            } else {
                c.A1 = 1;                                         // A1 = 1
                c.A0 = 0x80140000;                                // A0 = 2148794368
                c.A0 = (uint)(short)mem.ReadU16(c.A0 + 0xFFFFB658); // A0 = MEM_U16(0x8013B658)
                c.A2 = 1;                                         // A2 = 1
                goto L_PlaySeq;
            }
            c.A0 = 0x80140000;                                    // A0 = 2148794368
            c.A0 = (uint)(short)mem.ReadU16(c.A0 + 0xFFFFB658);   // A0 = MEM_U16(0x8013B658)
            c.A2 = 0;                                             // A2 = 0
L_PlaySeq:
            c.RA = 0x80133914;                                    // RA = 0x80133914
            SoTN_main.SsSeqPlay(c, m);
            c.V0 = 0xE;                                           // V0 = 14
            c.At = 0x80140000;                                    // 
            // The number and the 14 at 0x801390C4 are written only after SsSeqPlay. From here on,
            // StopSeq sees this sequence as open, unless its number is 0.
            mem.WriteU8(c.At + 0xFFFF9810, (byte)c.S1);           // MEM_U8(0x80139810) = S1
            c.At = 0x80140000;                                    // 
            mem.WriteU8(c.At + 0xFFFF90C4, (byte)c.V0);           // MEM_U8(0x801390C4) = V0
            c.RA = mem.ReadU32(c.SP + 0x18);                      // RA = MEM_U32(SP + 0x18)
            c.S1 = mem.ReadU32(c.SP + 0x14);                      // S1 = MEM_U32(SP + 0x14)
            c.S0 = mem.ReadU32(c.SP + 0x10);                      // S0 = MEM_U32(SP + 0x10)
            c.SP += 0x20;                                         // SP = SP + 32
        }
#endif
    }
}
