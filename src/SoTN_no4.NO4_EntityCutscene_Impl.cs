/*
 * Runs one call of a script-driven cutscene entity. A0 carries the entity pointer, and the
 * halfword at entity+0x2C is its step: steps 0 to 7 pick a block through an address table in
 * memory at 0x801C0A80. Script blocks run a loop that reads opcode bytes through the pointer word
 * at 0x801E0000-0x87C. Values below 0x19 go through a second table at 0x801C0AA0, and larger
 * values become image blocks copied with MoveImage. The handlers share globals written here as
 * offsets below 0x801E0000: the word at -0x880 (while nonzero, handlers step over their operands
 * instead of acting), a wait byte, a counter at -0x874, a column and row at -0x878/-0x876, a bit
 * set at -0x7EC, and primitive chains at -0x870 and -0x864.
 */
#pragma warning disable CS8981
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using System.Numerics;
using System.IO.Compression;
using System.Net.Http;
using System.Text.Json;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled {
    public static partial class SoTN_no4 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void NO4_EntityCutscene_Impl(CpuContext c, IMemory m) {
            // This cast throws InvalidCastException if m is any other IMemory implementation.
            var mem = (PSMemory)m;
            // Reserves a 0x40-byte frame: S0–S3 and RA are saved at SP+0x28..0x38, SP+0x10..0x18
            // carry the extra arguments for LoadTPage, and SP+0x20..0x26 hold the four halfwords
            // passed to MoveImage.
            c.SP -= 0x40;
            mem.WriteU32(c.SP + 0x30, c.S2);
            // S2 keeps the entity pointer for the whole call; every entity field below is S2 plus
            // an offset.
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 0x38, c.RA);
            mem.WriteU32(c.SP + 0x34, c.S3);
            mem.WriteU32(c.SP + 0x2C, c.S1);
            mem.WriteU32(c.SP + 0x28, c.S0);
            // The pre-check below only runs when the step is nonzero, the word at -0x7E8 is
            // nonzero (L29 sets it to 1) and the word at -0x880 is still zero.
            c.V0 = mem.ReadU16(c.S2 + 0x2C);
            if (c.V0 != 0) {
                c.V0 = 0x801E0000;
                c.V0 = mem.ReadU32(c.V0 - 0x7E8);
                if (c.V0 != 0) {
                    c.V0 = 0x801E0000;
                    c.V0 = mem.ReadU32(c.V0 - 0x880);
                    if (c.V0 == 0) {
                        // The test reads bit (params+5) & 31 of the word at 0x80040000-0x34FC,
                        // where params is the halfword at entity+0x30; params 2 tests bit 7. L37
                        // sets this same bit.
                        c.V1 = mem.ReadU16(c.S2 + 0x30);
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x34FC);
                        c.V1 = c.V1 + 5;
                        c.V0 = (uint)((int)c.V0 >> (int)(c.V1 & 0x1F));
                        c.V0 = c.V0 & 1;
                        // If the bit is clear and the word at 0x80040000-0x4220 is also zero, the
                        // pre-check ends and the step dispatch runs as usual.
                        if (c.V0 == 0) {
                            c.V0 = 0x80040000;
                            c.V0 = mem.ReadU32(c.V0 - 0x4220);
                            if (c.V0 == 0) {
                                goto L0;
                            }
                        }
                        c.V0 = 0x80090000;
                        // Only bit 0x800 of the halfword at 0x80097494 starts the sequence below;
                        // without it nothing changes here.
                        c.V0 = mem.ReadU16(c.V0 + 0x7494);
                        c.V0 = c.V0 & 0x800;
                        if (c.V0 == 0) {
                            c.V0 = 1;
                        } else {
                            c.V0 = 1;
                            // S0 holds the address of a function-pointer word that is read again
                            // before each indirect call. The word at -0x880 is set to 1 before the
                            // first call, so from here on the script loop steps over operands
                            // instead of acting.
                            c.S0 = 0x80040000;
                            c.S0 = c.S0 - 0x384C;
                            // The first call receives entity+0x64, which L4 filled from the word
                            // at -0x858.
                            c.A0 = mem.ReadU32(c.S2 + 0x64);
                            c.V1 = mem.ReadU32(c.S0);
                            c.At = 0x801E0000;
                            mem.WriteU32(c.At - 0x880, c.V0);
                            // 0xFFFFFFFF is the marker compared against the handles at -0x85C and
                            // -0x860; a handle equal to it gets no call. L13 writes this marker
                            // into -0x85C after using that handle.
                            c.S1 = 0xFFFFFFFF;
                            c.RA = 0x801C9B14;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                            c.V0 = mem.ReadU32(c.S2 + 0x34);
                            c.V1 = 8388608;
                            // XOR toggles bit 0x800000 of the flags at entity+0x34. L4 sets that
                            // bit, so after L4 this clears it, but if the bit is already clear it
                            // gets set.
                            c.V0 = c.V0 ^ c.V1;
                            mem.WriteU32(c.S2 + 0x34, c.V0);
                            c.A0 = 0x801E0000;
                            c.A0 = mem.ReadU32(c.A0 - 0x85C);
                            if (c.A0 != c.S1) {
                                c.V0 = mem.ReadU32(c.S0);
                                c.RA = 0x801C9B48;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            }
                            c.A0 = 0x801E0000;
                            c.A0 = mem.ReadU32(c.A0 - 0x860);
                            if (c.A0 != c.S1) {
                                c.V0 = mem.ReadU32(c.S0);
                                c.RA = 0x801C9B6C;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            }
                            c.V0 = 0x80040000;
                            // Calls the function whose address is stored at 0x80040000-0x3824 with
                            // A0 = 0xA; L24 calls the same pointer with a value taken from the
                            // script.
                            c.V0 = mem.ReadU32(c.V0 - 0x3824);
                            c.A0 = 0xA;
                            c.RA = 0x801C9B80;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            // The step drops back to 1 and entity+0x2E is zeroed, whatever step
                            // was running.
                            c.V0 = 1;
                            mem.WriteU16(c.S2 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                            mem.WriteU16(c.S2 + 0x2E, (ushort)(0 & 0xFFFF));
                        }
                    }
                }
            }
        L0:
            c.V1 = mem.ReadU16(c.S2 + 0x2C);
            // Steps 0 to 7 use the table; a step of 8 or more runs no block and falls through to
            // the restore at L38.
            c.V0 = (uint)(c.V1 < 0x8 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // Each entry is a 4-byte address at 0x801C0A80 + step*4, so step 3 reads
                // 0x801C0A8C.
                c.At = 0x801C0000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 0xA80);
                // Known addresses map to labels in this method. Any other value goes to
                // Dispatcher.Call, and the method then returns at once without passing through
                // L38.
                switch (c.V0) {
                    case 0x801C9BB8: goto L1;
                    case 0x801C9C7C: goto L5;
                    case 0x801C9C8C: goto L6;
                    case 0x801C9CF0: goto L7;
                    case 0x801C9CFC: goto L8;
                    case 0x801C9D50: goto L9;
                    case 0x801C9D7C: goto L10;
                    case 0x801C9DAC: goto L11;
                    case 0x801C9E9C: goto L13;
                    case 0x801C9F18: goto L14;
                    case 0x801C9F80: goto L15;
                    case 0x801C9FA4: goto L16;
                    case 0x801C9FCC: goto L18;
                    case 0x801CA004: goto L19;
                    case 0x801CA04C: goto L21;
                    case 0x801CA098: goto L22;
                    case 0x801CA0CC: goto L23;
                    case 0x801CA17C: goto L24;
                    case 0x801CA1B8: goto L25;
                    case 0x801CA2BC: goto L27;
                    case 0x801CA380: goto L28;
                    case 0x801CA410: goto L29;
                    case 0x801CA4A4: goto L30;
                    case 0x801CA54C: goto L33;
                    case 0x801CA5D0: goto L38;
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            L1:
                c.V0 = mem.ReadU16(c.S2 + 0x30);
                if (c.V0 != 0) {
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU8(c.V0 - 0x414B);
                    if (c.V0 != 0) {
                        goto L2;
                    }
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x5354;
                    goto L4;
                }
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU8(c.V0 - 0x414C);
                if (c.V0 == 0) {
                    goto L3;
                }
            L2:
                c.A0 = c.S2;
                c.RA = 0x801C9C08;
                DestroyEntity_no4(c, m);
                c.V0 = 0x80;
                c.At = 0x801E0000;
                mem.WriteU32(c.At - 0x7EC, c.V0);
                goto L38;
            L3:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x53B7;
            L4:
                c.RA = 0x801C9C2C;
                SetCutsceneScript_no4(c, m);
                c.A2 = c.V0 & 0xFF;
                if (c.A2 == 0) {
                    c.V1 = 0x800000;
                    goto L38;
                }
                // On success the entity flags gain 0x802000. The bit set at -0x7EC and the words
                // at -0x7E8 and -0x880 are cleared, so the script starts with no bits set and
                // without operand skipping.
                c.V1 = 0x800000;
                c.V0 = mem.ReadU32(c.S2 + 0x34);
                c.V1 = c.V1 | 0x2000;
                c.At = 0x801E0000;
                mem.WriteU32(c.At - 0x7EC, 0);
                c.At = 0x801E0000;
                mem.WriteU32(c.At - 0x7E8, 0);
                c.At = 0x801E0000;
                mem.WriteU32(c.At - 0x880, 0);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S2 + 0x34, c.V0);
                // The step advances by one, and the word at -0x858 is copied to entity+0x64 for
                // the pre-check's first indirect call.
                c.V0 = mem.ReadU16(c.S2 + 0x2C);
                c.V1 = 0x801E0000;
                c.V1 = mem.ReadU32(c.V1 - 0x858);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S2 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                mem.WriteU32(c.S2 + 0x64, c.V1);
                goto L38;
            L5:
                c.S0 = 0x801E0000;
                c.S0 = c.S0 - 0x872;
                c.S1 = c.S0 - 0xA;
                // When the loop is entered through here, S3 = 0x18 is the value L14 stores into
                // primitive fields and L15 loads into the counter.
                c.S3 = 0x18;
            L6:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // A nonzero wait byte, while -0x880 is zero, is decremented at L34 and ends the
                // call without reading an opcode, so a wait of N holds the script for N calls.
                // With -0x880 set, waits are ignored.
                c.V0 = mem.ReadU8(c.S0);
                if (c.V0 != 0) {
                    c.V0 = 0x801E0000;
                    c.V0 = mem.ReadU32(c.V0 - 0x880);
                    if (c.V0 == 0) {
                        goto L34;
                    }
                }
                // The pointer moves past the opcode before dispatch. Handlers that must run the
                // same opcode again later step it back by one (L20, L35).
                c.V0 = mem.ReadU32(c.S1);
                c.V1 = c.V0 + 1;
                mem.WriteU32(c.S1, c.V1);
                c.A2 = mem.ReadU8(c.V0);
                c.V1 = c.A2 & 0xFFFF;
                // Opcodes 0x19 and above have no table entry and go to L26.
                c.V0 = (uint)(c.V1 < 0x19 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = c.V1 << 2;
                    goto L26;
                }
                c.V0 = c.V1 << 2;
                // The 25 entries sit at 0x801C0AA0 + opcode*4; opcode 4 reads 0x801C0AB0.
                c.At = 0x801C0000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 0xAA0);
                switch (c.V0) {
                    case 0x801C9C8C: goto L6;
                    case 0x801C9CF0: goto L7;
                    case 0x801C9CFC: goto L8;
                    case 0x801C9D50: goto L9;
                    case 0x801C9D7C: goto L10;
                    case 0x801C9DAC: goto L11;
                    case 0x801C9E9C: goto L13;
                    case 0x801C9F18: goto L14;
                    case 0x801C9F80: goto L15;
                    case 0x801C9FA4: goto L16;
                    case 0x801C9FCC: goto L18;
                    case 0x801CA004: goto L19;
                    case 0x801CA04C: goto L21;
                    case 0x801CA098: goto L22;
                    case 0x801CA0CC: goto L23;
                    case 0x801CA17C: goto L24;
                    case 0x801CA1B8: goto L25;
                    case 0x801CA5D0: goto L38;
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            L7:
                c.V0 = 7;
                mem.WriteU16(c.S2 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                goto L38;
            L8:
                c.V0 = 0x801E0000;
                c.V0 = mem.ReadU32(c.V0 - 0x880);
                if (c.V0 != 0) {
                    c.V0 = 2;
                    goto L6;
                }
                // Starts a new row: the column at -0x878 becomes 2 and the row at -0x876 grows by
                // one.
                c.V0 = 2;
                c.V1 = 0x801E0000;
                c.V1 = mem.ReadU16(c.V1 - 0x876);
                c.At = 0x801E0000;
                mem.WriteU16(c.At - 0x878, (ushort)(c.V0 & 0xFFFF));
                c.V1 = c.V1 + 1;
                // The new row is sign-extended, tripled, shifted left 18 and arithmetically right
                // 16, which gives row*12 for small rows; going from row 1 to row 2 passes A0 = 24
                // to CutsceneUnk4_no4.
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.A0 = c.V0 << 1;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 18;
                c.At = 0x801E0000;
                mem.WriteU16(c.At - 0x876, (ushort)(c.V1 & 0xFFFF));
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801C9D48;
                CutsceneUnk4_no4(c, m);
                goto L38;
            L9:
                c.V0 = 0x801E0000;
                c.V0 = mem.ReadU32(c.V0 - 0x87C);
                c.V1 = c.V0 + 1;
                c.At = 0x801E0000;
                mem.WriteU32(c.At - 0x87C, c.V1);
                c.V0 = mem.ReadU8(c.V0);
                c.At = 0x801E0000;
                mem.WriteU8(c.At - 0x871, (byte)(c.V0 & 0xFF));
                goto L6;
            L10:
                c.V1 = mem.ReadU32(c.S0 - 0xA);
                c.V0 = c.V1 + 1;
                mem.WriteU32(c.S0 - 0xA, c.V0);
                c.V0 = mem.ReadU8(c.V1);
                c.V1 = 0x801E0000;
                c.V1 = mem.ReadU32(c.V1 - 0x880);
                if (c.V1 != 0) {
                    mem.WriteU8(c.S0, (byte)(c.V0 & 0xFF));
                    goto L6;
                }
                mem.WriteU8(c.S0, (byte)(c.V0 & 0xFF));
                goto L38;
            L11:
                c.V0 = 0x801E0000;
                c.V0 = mem.ReadU32(c.V0 - 0x880);
                if (c.V0 != 0) {
                    goto L17;
                }
                c.V1 = mem.ReadU32(c.S1);
                // S0 is the primitive stored at S1+0x18 (-0x864), the one that L27 and L28 later
                // grow and shrink.
                c.S0 = mem.ReadU32(c.S1 + 0x18);
                c.V0 = c.V1 + 1;
                mem.WriteU32(c.S1, c.V0);
                // The first operand byte goes to S3 for DrawCutsceneActorName_no4. Bit 0x80 of the
                // second byte decides whether +0x24/+0xC or +0x30/+0x18 receive 0x2F, with the
                // other pair set to 0.
                c.S3 = mem.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                mem.WriteU32(c.S1, c.V0);
                c.V1 = mem.ReadU8(c.V1 + 1);
                c.V0 = 0x220;
                mem.WriteU16(c.S0 + 0xE, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x90;
                c.V1 = c.V1 & 0x80;
                if (c.V1 == 0) {
                    mem.WriteU16(c.S0 + 0x1A, (ushort)(c.V0 & 0xFFFF));
                } else {
                    mem.WriteU16(c.S0 + 0x1A, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 0x2F;
                    mem.WriteU8(c.S0 + 0x24, (byte)(c.V0 & 0xFF));
                    mem.WriteU8(c.S0 + 0xC, (byte)(c.V0 & 0xFF));
                    mem.WriteU8(c.S0 + 0x30, (byte)0);
                    mem.WriteU8(c.S0 + 0x18, (byte)0);
                    goto L12;
                }
                c.V0 = 0x2F;
                mem.WriteU8(c.S0 + 0x24, (byte)0);
                mem.WriteU8(c.S0 + 0xC, (byte)0);
                mem.WriteU8(c.S0 + 0x30, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.S0 + 0x18, (byte)(c.V0 & 0xFF));
            L12:
                c.V0 = 0x48;
                mem.WriteU8(c.S0 + 0x31, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.S0 + 0x25, (byte)(c.V0 & 0xFF));
                c.V0 = 0x1E;
                mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                mem.WriteU16(c.S0 + 0x20, (ushort)(c.V0 & 0xFFFF));
                mem.WriteU16(c.S0 + 0x14, (ushort)(c.V0 & 0xFFFF));
                mem.WriteU16(c.S0 + 0x8, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x3C;
                mem.WriteU8(c.S0 + 0x19, (byte)0);
                mem.WriteU8(c.S0 + 0xD, (byte)0);
                mem.WriteU16(c.S0 + 0x2E, (ushort)(c.V0 & 0xFFFF));
                mem.WriteU16(c.S0 + 0x22, (ushort)(c.V0 & 0xFFFF));
                mem.WriteU16(c.S0 + 0x16, (ushort)(c.V0 & 0xFFFF));
                mem.WriteU16(c.S0 + 0xA, (ushort)(c.V0 & 0xFFFF));
                c.RA = 0x801C9E64;
                CutsceneUnk1_no4(c, m);
                c.A0 = 0;
                c.RA = 0x801C9E6C;
                CutsceneUnk4_no4(c, m);
                // DrawCutsceneActorName_no4 receives the first operand byte in A0 and the entity
                // in A1.
                c.A0 = c.S3;
                c.A1 = c.S2;
                c.V0 = 0x1FE;
                mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0 & 0xFFFF));
                mem.WriteU16(c.S0 + 0x32, (ushort)0);
                c.RA = 0x801C9E84;
                DrawCutsceneActorName_no4(c, m);
                // Counter -0x874 = 6 and step 3; the block that counts this counter down resets
                // the step to 1 when it reaches zero.
                c.V0 = 6;
                c.At = 0x801E0000;
                mem.WriteU16(c.At - 0x874, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 3;
                mem.WriteU16(c.S2 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                goto L38;
            L13:
                c.V0 = 0x801E0000;
                c.V0 = mem.ReadU32(c.V0 - 0x880);
                if (c.V0 != 0) {
                    c.V0 = 8;
                    goto L6;
                }
                c.V0 = 8;
                c.S0 = 0x801E0000;
                c.S0 = mem.ReadU32(c.S0 - 0x870);
                mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
                c.S0 = mem.ReadU32(c.S0);
                mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
                c.S0 = mem.ReadU32(c.S0);
                mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
                // The handle at -0x85C goes to the pointer at 0x80040000-0x384C and is then
                // replaced by 0xFFFFFFFF, so the pre-check's call for that handle is skipped
                // afterwards. Then counter 6 and step 4.
                c.A0 = 0x801E0000;
                c.A0 = mem.ReadU32(c.A0 - 0x85C);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x384C);
                c.RA = 0x801C9EF4;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = 0xFFFFFFFF;
                c.At = 0x801E0000;
                mem.WriteU32(c.At - 0x85C, c.V0);
                c.V0 = 6;
                c.At = 0x801E0000;
                mem.WriteU16(c.At - 0x874, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 4;
                mem.WriteU16(c.S2 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                goto L38;
            L14:
                c.V0 = mem.ReadU32(c.S1);
                c.V1 = 0x801E0000;
                c.V1 = mem.ReadU32(c.V1 - 0x880);
                c.V0 = c.V0 + 2;
                if (c.V1 != 0) {
                    mem.WriteU32(c.S1, c.V0);
                    goto L6;
                }
                mem.WriteU32(c.S1, c.V0);
                // Works on the primitive after the one at -0x864 and on the one after that. S3's
                // low 16 bits go into four halfwords and into the counter (S1+0x8), the fixed
                // values 0x11, 0x17, 0x51 and 0 fill the rest, then step 5 with entity+0x2E
                // cleared.
                c.S0 = mem.ReadU32(c.S1 + 0x18);
                c.S0 = mem.ReadU32(c.S0);
                c.V0 = 0x11;
                mem.WriteU16(c.S0 + 0x2E, (ushort)(c.S3 & 0xFFFF));
                mem.WriteU16(c.S0 + 0x22, (ushort)(c.S3 & 0xFFFF));
                mem.WriteU16(c.S0 + 0x16, (ushort)(c.S3 & 0xFFFF));
                mem.WriteU16(c.S0 + 0xA, (ushort)(c.S3 & 0xFFFF));
                mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
                c.S0 = mem.ReadU32(c.S0);
                c.V0 = 0x17;
                mem.WriteU16(c.S0 + 0xA, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x51;
                mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 5;
                mem.WriteU8(c.S0 + 0xC, (byte)0);
                mem.WriteU16(c.S1 + 0x8, (ushort)(c.S3 & 0xFFFF));
                mem.WriteU16(c.S2 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                mem.WriteU16(c.S2 + 0x2E, (ushort)0);
                goto L38;
            L15:
                c.V0 = 0x801E0000;
                c.V0 = mem.ReadU32(c.V0 - 0x880);
                if (c.V0 != 0) {
                    c.V0 = 6;
                    goto L6;
                }
                c.V0 = 6;
                c.At = 0x801E0000;
                mem.WriteU16(c.At - 0x874, (ushort)(c.S3 & 0xFFFF));
                mem.WriteU16(c.S2 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                goto L38;
            L16:
                c.V0 = 0x801E0000;
                c.V0 = mem.ReadU32(c.V0 - 0x880);
                if (c.V0 == 0) {
                    goto L24;
                }
            L17:
                c.V0 = mem.ReadU32(c.S1);
                c.V0 = c.V0 + 2;
                mem.WriteU32(c.S1, c.V0);
                goto L6;
            L18:
                c.V0 = 0x801E0000;
                c.V0 = mem.ReadU32(c.V0 - 0x880);
                if (c.V0 != 0) {
                    goto L6;
                }
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3808);
                c.RA = 0x801C9FF4;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0) {
                    goto L6;
                }
                goto L20;
            L19:
                c.V0 = 0x801E0000;
                c.V0 = mem.ReadU32(c.V0 - 0x880);
                if (c.V0 != 0) {
                    goto L6;
                }
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3808);
                c.RA = 0x801CA02C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V1 = 1;
                if (c.V0 != c.V1) {
                    goto L6;
                }
            L20:
                c.V0 = mem.ReadU32(c.S1);
                c.V0 = c.V0 - 1;
                mem.WriteU32(c.S1, c.V0);
                goto L38;
            L21:
                c.V0 = 0x801E0000;
                c.V0 = mem.ReadU32(c.V0 - 0x87C);
                c.A0 = 0x801E0000;
                c.A0 = mem.ReadU32(c.A0 - 0x7EC);
                c.V1 = mem.ReadU8(c.V0);
                c.V0 = c.A0 >> (int)(c.V1 & 0x1F);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.V0 = 1;
                    goto L35;
                }
                c.V0 = 1;
                c.V0 = c.V0 << (int)(c.V1 & 0x1F);
                c.V0 = ~c.V0;
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V0 & c.A0;
                c.At = 0x801E0000;
                mem.WriteU32(c.At - 0x7EC, c.V0);
                c.V1 = c.V1 + 1;
                mem.WriteU32(c.S1, c.V1);
                goto L6;
            L22:
                c.V1 = mem.ReadU32(c.S1);
                c.A0 = 0x801E0000;
                c.A0 = mem.ReadU32(c.A0 - 0x7EC);
                c.V0 = c.V1 + 1;
                mem.WriteU32(c.S1, c.V0);
                c.V1 = mem.ReadU8(c.V1);
                c.V0 = 1;
                c.V0 = c.V0 << (int)(c.V1 & 0x1F);
                c.V0 = c.V0 | c.A0;
                c.At = 0x801E0000;
                mem.WriteU32(c.At - 0x7EC, c.V0);
                goto L6;
            L23:
                c.V0 = 0x801E0000;
                c.V0 = mem.ReadU32(c.V0 - 0x880);
                if (c.V0 == 0) {
                    c.A1 = 1;
                } else {
                    c.A1 = 1;
                    c.V0 = mem.ReadU32(c.S1);
                    c.V0 = c.V0 + 5;
                    mem.WriteU32(c.S1, c.V0);
                    goto L6;
                }
                // Four bytes are read and each partial value is shifted left 4 before the next
                // byte is ORed in, so bytes 1,2,3,4 give 0x1234 and A0 = 0x101234. The fifth byte
                // is consumed but never read.
                c.V1 = mem.ReadU32(c.S1);
                c.A2 = 0;
                c.V0 = c.V1 + 1;
                mem.WriteU32(c.S1, c.V0);
                c.A3 = mem.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                mem.WriteU32(c.S1, c.V0);
                c.T1 = mem.ReadU8(c.V1 + 1);
                c.V0 = c.V1 + 3;
                mem.WriteU32(c.S1, c.V0);
                c.T0 = mem.ReadU8(c.V1 + 2);
                c.V0 = c.V1 + 4;
                mem.WriteU32(c.S1, c.V0);
                c.A0 = mem.ReadU8(c.V1 + 3);
                c.V1 = c.V1 + 5;
                // LoadTPage gets A1 = 1, A2 = 0, A3 = 0 and stack arguments 0x100, 0x30 and 0x48
                // at SP+0x10..0x18.
                c.V0 = 0x100;
                mem.WriteU32(c.S1, c.V1);
                mem.WriteU32(c.SP + 0x10, c.V0);
                c.V0 = 0x30;
                mem.WriteU32(c.SP + 0x14, c.V0);
                c.V0 = 0x48;
                mem.WriteU32(c.SP + 0x18, c.V0);
                c.A3 = c.A3 << 4;
                c.A3 = c.A3 | c.T1;
                c.A3 = c.A3 << 4;
                c.A3 = c.A3 | c.T0;
                c.A3 = c.A3 << 4;
                c.A3 = c.A3 | c.A0;
                c.A0 = 0x100000;
                c.A0 = c.A3 + c.A0;
                c.A3 = 0;
                c.RA = 0x801CA174;
                SoTN_main.LoadTPage(c, m);
                goto L6;
            L24:
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V1 + 1;
                mem.WriteU32(c.S1, c.V0);
                c.A2 = mem.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                mem.WriteU32(c.S1, c.V0);
                c.A0 = mem.ReadU8(c.V1 + 1);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                c.A1 = c.A2 << 4;
                c.A0 = c.A0 | c.A1;
                c.RA = 0x801CA1B0;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                goto L6;
            L25:
                c.V0 = 0x801E0000;
                c.V0 = mem.ReadU32(c.V0 - 0x87C);
                c.V1 = mem.ReadU8(c.V0);
                c.V0 = 0x801E0000;
                c.V0 = mem.ReadU32(c.V0 - 0x7EC);
                c.V0 = c.V0 >> (int)(c.V1 & 0x1F);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    goto L35;
                }
                c.V0 = mem.ReadU32(c.S1);
                c.V0 = c.V0 + 1;
                mem.WriteU32(c.S1, c.V0);
                goto L6;
            L26:
                c.V0 = 0x801E0000;
                c.V0 = mem.ReadU32(c.V0 - 0x880);
                if (c.V0 != 0) {
                    goto L6;
                }
                // The reload value at -0x871 is copied into the wait byte, so the next opcode
                // waits that many calls.
                c.V0 = mem.ReadU8(c.S1 + 0xB);
                mem.WriteU8(c.S1 + 0xA, (byte)(c.V0 & 0xFF));
                // Opcode 0x20 copies nothing and only moves the column on by 2.
                c.V0 = 0x20;
                if (c.V1 != c.V0) {
                    c.A0 = c.SP + 0x20;
                } else {
                    c.A0 = c.SP + 0x20;
                    c.V1 = 0x801E0000;
                    c.V1 = c.V1 - 0x878;
                    c.V0 = mem.ReadU16(c.V1);
                    c.V0 = c.V0 + 2;
                    mem.WriteU16(c.V1, (ushort)(c.V0 & 0xFFFF));
                    goto L38;
                }
                // The halfwords at SP+0x20 become (op & 0xF)*2 + 0x380, (op & 0xF0)/2 + 0xF0, 2
                // and 8; opcode 0x41 gives 0x382 and 0x110.
                c.V0 = c.A2 & 0xF;
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + 0x380;
                mem.WriteU16(c.SP + 0x20, (ushort)(c.V0 & 0xFFFF));
                c.V0 = c.A2 & 0xF0;
                c.V0 = c.V0 >> 1;
                c.A1 = 0x801E0000;
                // The destination is A1 = column from -0x878 and A2 = row*12 + 0x180 from -0x876,
                // both read as signed 16-bit values; row 1 gives 0x18C.
                c.A1 = (uint)(short)mem.ReadU16(c.A1 - 0x878);
                c.V1 = 0x801E0000;
                c.V1 = (uint)(short)mem.ReadU16(c.V1 - 0x876);
                c.V0 = c.V0 + 0xF0;
                mem.WriteU16(c.SP + 0x22, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 2;
                mem.WriteU16(c.SP + 0x24, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 8;
                mem.WriteU16(c.SP + 0x26, (ushort)(c.V0 & 0xFFFF));
                c.A2 = c.V1 << 1;
                c.A2 = c.A2 + c.V1;
                c.A2 = c.A2 << 2;
                c.A2 = c.A2 + 0x180;
                c.A2 = c.A2 << 16;
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 0x801CA29C;
                SoTN_main.MoveImage(c, m);
                // The column advances by 2 after each block.
                c.V0 = 0x801E0000;
                c.V0 = mem.ReadU16(c.V0 - 0x878);
                c.V0 = c.V0 + 2;
                c.At = 0x801E0000;
                mem.WriteU16(c.At - 0x878, (ushort)(c.V0 & 0xFFFF));
                goto L38;
            L27:
                c.S0 = 0x801E0000;
                c.S0 = mem.ReadU32(c.S0 - 0x864);
                c.V0 = mem.ReadU16(c.S0 + 0x20);
                c.A0 = mem.ReadU16(c.S0 + 0x2C);
                c.V1 = mem.ReadU16(c.S0 + 0x16);
                c.A1 = mem.ReadU16(c.S0 + 0x2E);
                c.V0 = c.V0 - 4;
                c.A0 = c.A0 + 4;
                c.V1 = c.V1 - 6;
                c.A1 = c.A1 + 6;
                mem.WriteU16(c.S0 + 0x20, (ushort)(c.V0 & 0xFFFF));
                mem.WriteU16(c.S0 + 0x8, (ushort)(c.V0 & 0xFFFF));
                mem.WriteU16(c.S0 + 0x2C, (ushort)(c.A0 & 0xFFFF));
                mem.WriteU16(c.S0 + 0x14, (ushort)(c.A0 & 0xFFFF));
                mem.WriteU16(c.S0 + 0x16, (ushort)(c.V1 & 0xFFFF));
                mem.WriteU16(c.S0 + 0xA, (ushort)(c.V1 & 0xFFFF));
                mem.WriteU16(c.S0 + 0x2E, (ushort)(c.A1 & 0xFFFF));
                mem.WriteU16(c.S0 + 0x22, (ushort)(c.A1 & 0xFFFF));
                c.V0 = 0x801E0000;
                c.V0 = mem.ReadU16(c.V0 - 0x874);
                c.V0 = c.V0 - 1;
                c.At = 0x801E0000;
                mem.WriteU16(c.At - 0x874, (ushort)(c.V0 & 0xFFFF));
                // Only a 16-bit counter of exactly zero ends the block, because the test shifts
                // out the upper half.
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    c.V0 = 1;
                    goto L38;
                }
                c.V0 = 1;
                mem.WriteU16(c.S2 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                // S0 = handle(-0x85C)*52 + 0x80086FEC, built as 3x, 12x, 13x, then 52x; handle 2
                // gives 0x80087054.
                c.V1 = 0x801E0000;
                c.V1 = mem.ReadU32(c.V1 - 0x85C);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                if (c.S0 == 0) {
                    goto L38;
                }
                // +0x32 is cleared on that record and on each record reached through its first
                // word, until a null link.
                mem.WriteU16(c.S0 + 0x32, (ushort)0);
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0) {
                        goto L38;
                    }
                    mem.WriteU16(c.S0 + 0x32, (ushort)0);
                }
            L28:
                c.S0 = 0x801E0000;
                c.S0 = mem.ReadU32(c.S0 - 0x864);
                c.A0 = mem.ReadU16(c.S0 + 0x20);
                c.V1 = mem.ReadU16(c.S0 + 0x2C);
                c.A1 = mem.ReadU16(c.S0 + 0x16);
                c.V0 = mem.ReadU16(c.S0 + 0x2E);
                c.A0 = c.A0 + 4;
                c.V1 = c.V1 - 4;
                c.A1 = c.A1 + 6;
                mem.WriteU16(c.S0 + 0x14, (ushort)(c.V1 & 0xFFFF));
                // The new +0x14 is read back signed; 58 or more is replaced by 0x39 in both +0x14
                // and +0x2C.
                c.A2 = (uint)(short)mem.ReadU16(c.S0 + 0x14);
                c.V0 = c.V0 - 6;
                mem.WriteU16(c.S0 + 0x20, (ushort)(c.A0 & 0xFFFF));
                mem.WriteU16(c.S0 + 0x8, (ushort)(c.A0 & 0xFFFF));
                mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V1 & 0xFFFF));
                mem.WriteU16(c.S0 + 0x16, (ushort)(c.A1 & 0xFFFF));
                mem.WriteU16(c.S0 + 0xA, (ushort)(c.A1 & 0xFFFF));
                mem.WriteU16(c.S0 + 0x2E, (ushort)(c.V0 & 0xFFFF));
                c.A2 = (uint)((int)c.A2 < 58 ? 1 : 0);
                if (c.A2 != 0) {
                    mem.WriteU16(c.S0 + 0x22, (ushort)(c.V0 & 0xFFFF));
                } else {
                    mem.WriteU16(c.S0 + 0x22, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 0x39;
                    mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                    mem.WriteU16(c.S0 + 0x14, (ushort)(c.V0 & 0xFFFF));
                }
                // Step 1 is set once the 16-bit counter reaches zero.
                c.V0 = 0x801E0000;
                c.V0 = mem.ReadU16(c.V0 - 0x874);
                c.V0 = c.V0 - 1;
                c.At = 0x801E0000;
                mem.WriteU16(c.At - 0x874, (ushort)(c.V0 & 0xFFFF));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    c.V0 = 1;
                    goto L38;
                }
                c.V0 = 1;
                mem.WriteU16(c.S2 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                goto L38;
            L29:
                c.S0 = 0x801E0000;
                c.S0 = mem.ReadU32(c.S0 - 0x864);
                c.V0 = 1;
                c.At = 0x801E0000;
                mem.WriteU32(c.At - 0x7E8, c.V0);
                c.V0 = 0x801E0000;
                c.V0 = mem.ReadU16(c.V0 - 0x874);
                c.S0 = mem.ReadU32(c.S0);
                c.V0 = c.V0 - 1;
                c.At = 0x801E0000;
                mem.WriteU16(c.At - 0x874, (ushort)(c.V0 & 0xFFFF));
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                // While the new counter is 12 or more, byte +0xC of the third primitive in the
                // -0x864 chain rises by 0x14 on even counts and by 0x15 on odd ones; 0x10 with
                // count 13 becomes 0x25.
                c.V0 = (uint)((int)c.V1 < 12 ? 1 : 0);
                if (c.V0 == 0) {
                    c.S0 = mem.ReadU32(c.S0);
                    c.V1 = mem.ReadU8(c.S0 + 0xC);
                    c.V0 = c.V1 + 0x14;
                    mem.WriteU8(c.S0 + 0xC, (byte)(c.V0 & 0xFF));
                    c.V0 = 0x801E0000;
                    c.V0 = mem.ReadU16(c.V0 - 0x874);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0) {
                        c.V0 = c.V1 + 0x15;
                        goto L38;
                    }
                    c.V0 = c.V1 + 0x15;
                    mem.WriteU8(c.S0 + 0xC, (byte)(c.V0 & 0xFF));
                    goto L38;
                }
                // Below 12, the second primitive's +0x22/+0x2E grow by 6 per call. Only a count of
                // exactly zero sets step 1; negative counts keep taking this branch without
                // changing the step.
                if (c.V1 == 0) {
                    c.V0 = 1;
                    mem.WriteU16(c.S2 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                }
                c.V0 = mem.ReadU16(c.S0 + 0x2E);
                c.V0 = c.V0 + 6;
                goto L31;
            L30:
                c.S0 = 0x801E0000;
                c.S0 = mem.ReadU32(c.S0 - 0x864);
                c.V0 = 0x801E0000;
                c.V0 = mem.ReadU16(c.V0 - 0x874);
                c.S0 = mem.ReadU32(c.S0);
                c.V0 = c.V0 - 1;
                c.At = 0x801E0000;
                mem.WriteU16(c.At - 0x874, (ushort)(c.V0 & 0xFFFF));
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V1 < 12 ? 1 : 0);
                if (c.V0 == 0) {
                    c.S0 = mem.ReadU32(c.S0);
                    c.V1 = mem.ReadU8(c.S0 + 0xC);
                    c.V0 = c.V1 + 0xEC;
                    mem.WriteU8(c.S0 + 0xC, (byte)(c.V0 & 0xFF));
                    c.V0 = 0x801E0000;
                    c.V0 = mem.ReadU16(c.V0 - 0x874);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0) {
                        c.V0 = c.V1 - 0x15;
                        goto L38;
                    }
                    c.V0 = c.V1 - 0x15;
                    mem.WriteU8(c.S0 + 0xC, (byte)(c.V0 & 0xFF));
                    goto L38;
                }
                // Below 12, a nonzero count narrows the second primitive's +0x22/+0x2E by 6. At
                // zero, step 1 is set and that primitive gets +0x32 = 8 instead.
                if (c.V1 != 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    mem.WriteU16(c.S2 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 8;
                    mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
                    goto L32;
                }
                c.V0 = mem.ReadU16(c.S0 + 0x2E);
                c.V0 = c.V0 - 6;
            L31:
                mem.WriteU16(c.S0 + 0x2E, (ushort)(c.V0 & 0xFFFF));
                mem.WriteU16(c.S0 + 0x22, (ushort)(c.V0 & 0xFFFF));
            L32:
                c.S0 = mem.ReadU32(c.S0);
                c.V0 = 8;
                mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
                goto L38;
            L33:
                c.V0 = mem.ReadU16(c.S2 + 0x30);
                if (c.V0 == 0) {
                    c.V0 = 1;
                    goto L36;
                }
                c.V0 = 1;
                c.At = 0x80040000;
                mem.WriteU8(c.At - 0x414B, (byte)(c.V0 & 0xFF));
                c.A0 = c.S2;
                goto L37;
            L34:
                c.V0 = mem.ReadU8(c.S0);
                c.V0 = c.V0 - 1;
                mem.WriteU8(c.S0, (byte)(c.V0 & 0xFF));
                goto L38;
            L35:
                c.V1 = 0x801E0000;
                c.V1 = c.V1 - 0x87C;
                c.V0 = mem.ReadU32(c.V1);
                c.V0 = c.V0 - 1;
                mem.WriteU32(c.V1, c.V0);
                goto L38;
            L36:
                c.At = 0x80040000;
                mem.WriteU8(c.At - 0x414C, (byte)(c.V0 & 0xFF));
                c.A0 = c.S2;
            L37:
                c.A2 = 0x80040000;
                c.A2 = c.A2 - 0x34FC;
                c.V0 = 1;
                c.V1 = mem.ReadU16(c.A0 + 0x30);
                c.A1 = mem.ReadU32(c.A2);
                c.V1 = c.V1 + 5;
                c.V0 = c.V0 << (int)(c.V1 & 0x1F);
                c.V0 = c.V0 | c.A1;
                mem.WriteU32(c.A2, c.V0);
                c.RA = 0x801CA5D0;
                DestroyEntity_no4(c, m);
            }
        L38:
            c.RA = mem.ReadU32(c.SP + 0x38);
            c.S3 = mem.ReadU32(c.SP + 0x34);
            c.S2 = mem.ReadU32(c.SP + 0x30);
            c.S1 = mem.ReadU32(c.SP + 0x2C);
            c.S0 = mem.ReadU32(c.SP + 0x28);
            c.SP += 0x40;
        }
    }
}
#pragma warning restore CS8981
