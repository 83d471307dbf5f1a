/*
 * Cutscene routines for the "no3" area that work on CpuContext registers and on a shared block of
 * words between 0x801D7D20 and 0x801D7DD0. SetCutsceneScript stores the script pointer and gets a
 * chain of 52-byte records from a function pointer. It saves the first six at
 * 0x801D7D3C..0x801D7D50 and calls CutsceneUnk1 to reset the line state. CutsceneUnk4 and
 * CutsceneUnk3 then use the line index at 0x801D7D32 to pick a record and a row 12 units apart.
 * SetCutsceneEnd arms the timed command list that CutsceneRun steps through once per call, and
 * CutsceneSkip hands the record indexes saved at 0x801D7D58 and 0x801D7D54 back to a function
 * pointer. Each body lowers SP, saves RA and the S registers it uses in that frame, and restores
 * them before returning.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation {
    public static partial class ScriptFunctions_no3 {
        /// <summary>
        /// Returns true without running anything when the "no3" gate is off; otherwise it runs the
        /// body and returns false. Every wrapper below has this shape.
        /// </summary>
        public static bool CutsceneUnk1_no3(CpuContext c, IMemory m) {
            if (!ScriptMemory.Enabled("no3", m, true)) return true;
            CutsceneUnk1_no3_Body(c, m);
            return false;
        }
        private static void CutsceneUnk1_no3_Body(CpuContext c, IMemory m) {
            var sm = new ScriptMemory(m, "no3", 0x801D7D24u, true);
            c.V0 = 0x182u;
            c.At = 0x801D0000u;
            sm.WriteU16(c.At + 0x7D30u, (ushort)(c.V0));
            c.At = 0x801D0000u;
            sm.WriteU16(c.At + 0x7D2Eu, (ushort)(c.V0));
            c.V0 = 0x801D0000u;
            // The halfword at 0x801D7D2C is read before the zero stores and written back plus 0x14
            // into 0x801D7D2A. For example, 0x20 there gives 0x34. CutsceneUnk4 later copies
            // 0x801D7D2A into a record's +0xA.
            c.V0 = sm.ReadU16(c.V0 + 0x7D2Cu);
            c.V1 = 8u;
            c.At = 0x801D0000u;
            // The line index at 0x801D7D32 restarts at 0. CutsceneUnk4 uses it to choose one of
            // the record slots filled by SetCutsceneScript.
            sm.WriteU16(c.At + 0x7D32u, 0);
            c.At = 0x801D0000u;
            sm.WriteU16(c.At + 0x7D36u, 0);
            c.At = 0x801D0000u;
            sm.WriteU8(c.At + 0x7D3Au, 0);
            c.At = 0x801D0000u;
            sm.WriteU8(c.At + 0x7D3Bu, (byte)c.V1);
            c.V0 = c.V0 + 0x14u;
            c.At = 0x801D0000u;
            sm.WriteU16(c.At + 0x7D2Au, (ushort)(c.V0));
        }

        public static bool SetCutsceneScript_no3(CpuContext c, IMemory m) {
            if (!ScriptMemory.Enabled("no3", m, true)) return true;
            SetCutsceneScript_no3_Body(c, m);
            return false;
        }
        private static void SetCutsceneScript_no3_Body(CpuContext c, IMemory m) {
            var sm = new ScriptMemory(m, "no3", 0x801D7D24u, true);
            // The script start is mapped through DialogueScripts.ResolveStart, kept in S1 across
            // the call, and stored at 0x801D7D24 only on success.
            c.A0 = DialogueScripts.ResolveStart("no3", c.A0, m);
            c.SP = c.SP - 32u;
            sm.WriteU32(c.SP + 0x14u, c.S1);
            c.S1 = c.A0;
            c.A0 = 6u;
            // The function pointer read from 0x8003C7B8 (0x80040000 - 0x3848) is called with A0 =
            // 6 and A1 = 7. DrawCutsceneActorName calls the same pointer with A1 set to a byte
            // count.
            c.V0 = 0x80040000u;
            c.V0 = sm.ReadU32(c.V0 - 0x3848u);
            c.A1 = 7u;
            sm.WriteU32(c.SP + 0x18u, c.RA);
            sm.WriteU32(c.SP + 0x10u, c.S0);
            c.RA = 0x801BE5C0u;
            Dispatcher.Call(c, m, c.V0);
            c.S0 = 0x801D0000u;
            c.S0 = c.S0 + 0x7D5Cu;
            // Sign-extends the low 16 bits, so a result of 0xFFFF compares equal to -1, the
            // failure value.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFFu;
            // On -1 the word at 0x801D7D5C ends as 0, because the -1 store is overwritten. The
            // function then returns V0 = 0 without storing the script pointer.
            if (c.V0 != c.V1) {
                sm.WriteU32(c.S0, c.V0);
            } else {
                sm.WriteU32(c.S0, c.V0);
                sm.WriteU32(c.S0, 0u);
                c.V0 = 0u;
                goto L__0;
            }
            // On success it stores the script pointer and clears the halfword 0x801D7D60 that
            // SetCutsceneEnd sets to 1. It also marks both saved indexes, 0x801D7D58 and
            // 0x801D7D54, as -1, so CutsceneSkip will not pass them on.
            c.At = 0x801D0000u;
            sm.WriteU32(c.At + 0x7D24u, c.S1);
            c.At = 0x801D0000u;
            sm.WriteU16(c.At + 0x7D60u, 0);
            c.At = 0x801D0000u;
            sm.WriteU32(c.At + 0x7D58u, c.V1);
            c.At = 0x801D0000u;
            sm.WriteU32(c.At + 0x7D54u, c.V1);
            c.RA = 0x801BE610u;
            SoTN_no3.CutsceneUnk1_no3(c, m);
            c.V1 = sm.ReadU32(c.S0);
            // Record address = 0x80086FEC + 52 * index, because ((3x << 2) + x) << 2 = 52x. Index
            // 2 gives 0x80087054.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.V0 = c.V0 + c.V1;
            c.At = 0x801D0000u;
            // The first word of each record links to the next one. The first six records are
            // stored at 0x801D7D3C through 0x801D7D50 as the line slots CutsceneUnk4 selects from,
            // and each gets halfword +0x32 = 8.
            sm.WriteU32(c.At + 0x7D3Cu, c.V0);
            c.V1 = sm.ReadU32(c.V0);
            c.A2 = 8u;
            sm.WriteU16(c.V0 + 0x32u, (ushort)(c.A2));
            c.At = 0x801D0000u;
            sm.WriteU32(c.At + 0x7D40u, c.V1);
            c.V0 = sm.ReadU32(c.V1);
            sm.WriteU16(c.V1 + 0x32u, (ushort)(c.A2));
            c.At = 0x801D0000u;
            sm.WriteU32(c.At + 0x7D44u, c.V0);
            c.V1 = sm.ReadU32(c.V0);
            sm.WriteU16(c.V0 + 0x32u, (ushort)(c.A2));
            c.At = 0x801D0000u;
            sm.WriteU32(c.At + 0x7D48u, c.V1);
            c.A0 = sm.ReadU32(c.V1);
            sm.WriteU16(c.V1 + 0x32u, (ushort)(c.A2));
            c.At = 0x801D0000u;
            sm.WriteU32(c.At + 0x7D4Cu, c.A0);
            c.A1 = sm.ReadU32(c.A0);
            // V0 = 1 is the success result; no later line changes V0.
            c.V0 = 1u;
            sm.WriteU16(c.A0 + 0x32u, (ushort)(c.A2));
            c.At = 0x801D0000u;
            sm.WriteU32(c.At + 0x7D50u, c.A1);
            // The seventh and eighth records are reached through further links and filled with
            // fixed values. The sixth record only gets byte +0x7 = 4 besides its +0x32.
            c.V1 = sm.ReadU32(c.A1);
            c.A0 = 4u;
            sm.WriteU8(c.A1 + 0x7u, (byte)(c.A0));
            c.A0 = 3u;
            sm.WriteU16(c.A1 + 0x32u, (ushort)(c.A2));
            // A1 = 255 fills bytes +0x4, +0x10, +0x1C and +0x28 of the seventh record, and later
            // +0x4..+0x6 of the eighth.
            c.A1 = 255u;
            sm.WriteU8(c.V1 + 0x7u, (byte)(c.A0));
            c.A0 = 4u;
            sm.WriteU8(c.V1 + 0x28u, (byte)(c.A1));
            sm.WriteU8(c.V1 + 0x1Cu, (byte)(c.A1));
            sm.WriteU8(c.V1 + 0x10u, (byte)(c.A1));
            sm.WriteU8(c.V1 + 0x4u, (byte)(c.A1));
            sm.WriteU8(c.V1 + 0x29u, 0);
            sm.WriteU8(c.V1 + 0x1Du, 0);
            sm.WriteU8(c.V1 + 0x11u, 0);
            sm.WriteU8(c.V1 + 0x5u, 0);
            sm.WriteU8(c.V1 + 0x2Au, 0);
            sm.WriteU8(c.V1 + 0x1Eu, 0);
            sm.WriteU8(c.V1 + 0x12u, 0);
            sm.WriteU8(c.V1 + 0x6u, 0);
            sm.WriteU16(c.V1 + 0x20u, (ushort)(c.A0));
            sm.WriteU16(c.V1 + 0x8u, (ushort)(c.A0));
            c.A0 = 0xF8u;
            sm.WriteU16(c.V1 + 0x2Cu, (ushort)(c.A0));
            sm.WriteU16(c.V1 + 0x14u, (ushort)(c.A0));
            c.A0 = 0x1FDu;
            sm.WriteU16(c.V1 + 0x26u, (ushort)(c.A0));
            sm.WriteU16(c.V1 + 0x32u, (ushort)(c.A2));
            // Follows the seventh record's link to reach the eighth.
            c.V1 = sm.ReadU32(c.V1);
            c.A0 = 1u;
            sm.WriteU8(c.V1 + 0x7u, (byte)(c.A0));
            c.A0 = 3u;
            sm.WriteU16(c.V1 + 0x8u, (ushort)(c.A0));
            c.A0 = 47u;
            sm.WriteU16(c.V1 + 0xAu, (ushort)(c.A0));
            c.A0 = 74u;
            sm.WriteU8(c.V1 + 0xDu, (byte)(c.A0));
            // 508 is stored as a halfword at +0x26. The byte stores just before it still use A1,
            // which holds 255.
            c.A0 = 508u;
            sm.WriteU8(c.V1 + 0x6u, (byte)(c.A1));
            sm.WriteU8(c.V1 + 0x5u, (byte)(c.A1));
            sm.WriteU8(c.V1 + 0x4u, (byte)(c.A1));
            sm.WriteU16(c.V1 + 0x26u, (ushort)(c.A0));
            sm.WriteU16(c.V1 + 0x32u, (ushort)(c.A2));
            // Both paths meet here to restore RA, S1 and S0 and drop the 32-byte frame.
            L__0:;
            c.RA = sm.ReadU32(c.SP + 0x18u);
            c.S1 = sm.ReadU32(c.SP + 0x14u);
            c.S0 = sm.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 32u;
        }

        public static bool CutsceneUnk3_no3(CpuContext c, IMemory m) {
            // This is the only wrapper that passes false as the last Enabled argument.
            if (!ScriptMemory.Enabled("no3", m, false)) return true;
            CutsceneUnk3_no3_Body(c, m);
            return false;
        }
        private static void CutsceneUnk3_no3_Body(CpuContext c, IMemory m) {
            var sm = new ScriptMemory(m, "no3", 0x801D7D24u, true);
            c.SP = c.SP - 32u;
            c.V0 = 0x180u;
            // Narrows A0 to a signed 16-bit line index.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            sm.WriteU16(c.SP + 0x10u, (ushort)(c.V0));
            // Builds four halfwords at SP+0x10: 0x180, 12 * index + 0x100, 0x40 and 0xC. Index 1
            // gives 0x10C for the second one.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 0x100u;
            sm.WriteU16(c.SP + 0x12u, (ushort)(c.V0));
            c.V0 = 0x40u;
            sm.WriteU16(c.SP + 0x14u, (ushort)(c.V0));
            c.V0 = 0xCu;
            // A0 points at those halfwords and A1..A3 are zero when DialogueGlyphs.Clear runs. RA
            // is saved first because it is overwritten for the call.
            c.A0 = c.SP + 0x10u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            sm.WriteU32(c.SP + 0x18u, c.RA);
            sm.WriteU16(c.SP + 0x16u, (ushort)(c.V0));
            c.RA = 0x801BE7ACu;
            DialogueGlyphs.Clear(c, sm);
            c.RA = sm.ReadU32(c.SP + 0x18u);
            c.SP = c.SP + 32u;
        }

        public static bool CutsceneUnk4_no3(CpuContext c, IMemory m) {
            if (!ScriptMemory.Enabled("no3", m, true)) return true;
            CutsceneUnk4_no3_Body(c, m);
            return false;
        }
        private static void CutsceneUnk4_no3_Body(CpuContext c, IMemory m) {
            var sm = new ScriptMemory(m, "no3", 0x801D7D24u, true);
            // DialogueGlyphs.PrepareLine runs before the frame is built, and BeginLine runs only
            // after the registers are restored.
            DialogueGlyphs.PrepareLine(c, sm);
            c.SP = c.SP - 24u;
            sm.WriteU32(c.SP + 0x10u, c.S0);
            // S0 = 0x801D7D32, the line index that CutsceneUnk1 sets to 0.
            c.S0 = 0x801D0000u;
            c.S0 = c.S0 + 0x7D32u;
            sm.WriteU32(c.SP + 0x14u, c.RA);
            c.A0 = (uint)(short)sm.ReadU16(c.S0);
            c.RA = 0x801BE7DCu;
            // Calls the routine at 0x801BE75C with the sign-extended index in A0 before the record
            // is edited.
            Dispatcher.Call(c, m, 0x801BE75Cu);
            // The record pointer is read from S0 + 4 * index + 0xA, which is 0x801D7D3C + 4 *
            // index, the slot table SetCutsceneScript filled. Index 2 reads 0x801D7D44.
            c.V0 = (uint)(short)sm.ReadU16(c.S0);
            c.V0 = c.V0 << 2;
            c.V0 = c.S0 + c.V0;
            c.V1 = sm.ReadU32(c.V0 + 0xAu);
            c.V0 = 0x16u;
            sm.WriteU16(c.V1 + 0x1Au, (ushort)(c.V0));
            c.V0 = 0x801D0000u;
            // Halfword +0xE comes from 0x801D7D38, +0xA from 0x801D7D2A, and +0x8 from 0x801D7D28
            // plus 4.
            c.V0 = sm.ReadU16(c.V0 + 0x7D38u);
            sm.WriteU16(c.V1 + 0xEu, (ushort)(c.V0));
            c.V0 = 0x801D0000u;
            c.V0 = sm.ReadU16(c.V0 + 0x7D2Au);
            sm.WriteU8(c.V1 + 0xCu, 0);
            sm.WriteU16(c.V1 + 0xAu, (ushort)(c.V0));
            c.V0 = 0x801D0000u;
            c.V0 = sm.ReadU16(c.V0 + 0x7D28u);
            c.V0 = c.V0 + 4u;
            sm.WriteU16(c.V1 + 0x8u, (ushort)(c.V0));
            c.A0 = (uint)(short)sm.ReadU16(c.S0);
            c.V0 = 0xC0u;
            sm.WriteU8(c.V1 + 0x18u, (byte)(c.V0));
            c.V0 = 0xCu;
            sm.WriteU8(c.V1 + 0x19u, (byte)(c.V0));
            c.V0 = 0x1FFu;
            sm.WriteU16(c.V1 + 0x26u, (ushort)(c.V0));
            // Clears +0x32 to 0, where SetCutsceneScript left 8.
            sm.WriteU16(c.V1 + 0x32u, 0);
            // Byte +0xD = 12 * index, the same row step CutsceneUnk3 uses. Index 2 gives 24.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            sm.WriteU8(c.V1 + 0xDu, (byte)(c.V0));
            c.RA = sm.ReadU32(c.SP + 0x14u);
            c.S0 = sm.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 24u;
            DialogueGlyphs.BeginLine(sm);
        }

        public static bool DrawCutsceneActorName_no3(CpuContext c, IMemory m) {
            if (!ScriptMemory.Enabled("no3", m, true)) return true;
            DrawCutsceneActorName_no3_Body(c, m);
            return false;
        }
        private static void DrawCutsceneActorName_no3_Body(CpuContext c, IMemory m) {
            var sm = new ScriptMemory(m, "no3", 0x801D7D24u, true);
            c.SP = c.SP - 32u;
            sm.WriteU32(c.SP + 0x14u, c.S1);
            // S1 keeps the entity passed in A1, which is destroyed if the call below fails. S0
            // keeps the index from A0.
            c.S1 = c.A1;
            sm.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            // The string pointer comes from the word table at 0x80181ACC, indexed by the low 16
            // bits of A0.
            c.V0 = c.S0 & 65535;
            c.V0 = c.V0 << 2;
            c.A1 = 0u;
            sm.WriteU32(c.SP + 0x18u, c.RA);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.A2 = sm.ReadU32(c.At + 0x1ACCu);
            c.V0 = 0xFFu;
            // The first pass counts bytes in A1. 0xFF escapes the next byte: 0xFF 0x00 ends the
            // string, and 0xFF followed by a nonzero byte counts once. Other zero bytes are not
            // counted. For 41 00 42 FF 00 the count is 2.
            L__0:;
            Interrupts.Poll(c, m);
            c.V1 = sm.ReadU8(c.A2);
            if (c.V1 != c.V0) {
                c.A2 = c.A2 + 1u;
            } else {
                c.A2 = c.A2 + 1u;
                c.V1 = sm.ReadU8(c.A2);
                if (c.V1 == 0u) {
                    c.A2 = c.A2 + 1u;
                    goto L__1;
                }
                c.A2 = c.A2 + 1u;
            }
            if (c.V1 != 0u) {
                c.A1 = c.A1 + 1u;
            }
            goto L__0;
            L__1:;
            // Calls the same function pointer at 0x8003C7B8 as SetCutsceneScript, with A0 = 6 and
            // the count masked to 16 bits.
            c.A0 = 6u;
            c.V0 = 0x80040000u;
            c.V0 = sm.ReadU32(c.V0 - 0x3848u);
            c.A1 = c.A1 & 0xFFFFu;
            c.RA = 0x801BE8ECu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            // A -1 result passes the entity in S1 to DestroyEntity_no3 and returns without filling
            // any record.
            if (c.A1 != c.V0) {
                c.V0 = c.A1 << 1;
            } else {
                c.V0 = c.A1 << 1;
                c.A0 = c.S1;
                c.RA = 0x801BE908u;
                SoTN_no3.DestroyEntity_no3(c, m);
                goto L__2;
            }
            // Chain head = 0x80086FEC + 52 * index, as in SetCutsceneScript. The index is saved at
            // 0x801D7D58, where CutsceneSkip reads it.
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A0 = c.V0 + c.V1;
            c.V1 = 0x801D0000u;
            c.V1 = c.V1 + 0x7D58u;
            c.V0 = c.S0 & 65535;
            c.V0 = c.V0 << 2;
            sm.WriteU32(c.V1, c.A1);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            // The second pass restarts at the string's first byte.
            c.A2 = sm.ReadU32(c.At + 0x1ACCu);
            if (c.A0 == 0u) {
                // A3, written to +0x8 of each record, starts at 0x38.
                c.A3 = 0x38u;
            } else {
                c.A3 = 0x38u;
                c.T4 = 6u;
                c.T3 = 0x1Eu;
                c.T2 = 0x196u;
                c.T1 = 0x1FFu;
                c.A1 = 8u;
                // T0 = 0x801D7D2C. Its halfword plus 6 becomes each record's +0xA.
                c.T0 = c.V1 - 0x2Cu;
                L__3:;
                Interrupts.Poll(c, m);
                c.V1 = sm.ReadU8(c.A2);
                // A zero byte takes no record and adds 4 to A3; a nonzero byte fills a record and
                // adds 8.
                if (c.V1 != 0u) {
                    c.A2 = c.A2 + 1u;
                } else {
                    c.A2 = c.A2 + 1u;
                    c.A3 = c.A3 + 4u;
                    goto L__3;
                }
                // Byte +0xC = low nibble * 8 and byte +0xD = high nibble / 2. Byte 0x23 gives 24
                // and 16.
                c.V0 = c.V1 & 15;
                c.V0 = c.V0 << 3;
                sm.WriteU8(c.A0 + 0xCu, (byte)(c.V0));
                c.V0 = c.V1 & 240;
                c.V0 = c.V0 >> 1;
                sm.WriteU8(c.A0 + 0x7u, (byte)(c.T4));
                sm.WriteU16(c.A0 + 0x1Au, (ushort)(c.T3));
                sm.WriteU16(c.A0 + 0xEu, (ushort)(c.T2));
                sm.WriteU8(c.A0 + 0xDu, (byte)(c.V0));
                sm.WriteU8(c.A0 + 0x19u, (byte)(c.A1));
                sm.WriteU8(c.A0 + 0x18u, (byte)(c.A1));
                sm.WriteU16(c.A0 + 0x26u, (ushort)(c.T1));
                sm.WriteU16(c.A0 + 0x32u, (ushort)(c.A1));
                sm.WriteU16(c.A0 + 0x8u, (ushort)(c.A3));
                c.V0 = sm.ReadU16(c.T0);
                c.A3 = c.A3 + 8u;
                c.V0 = c.V0 + 6u;
                sm.WriteU16(c.A0 + 0xAu, (ushort)(c.V0));
                // The loop follows each record's link word and stops when it is 0. It does not
                // look for the 0xFF 0x00 end or treat 0xFF specially.
                c.A0 = sm.ReadU32(c.A0);
                if (c.A0 != 0u) { goto L__3; }
            }
            L__2:;
            c.RA = sm.ReadU32(c.SP + 0x18u);
            c.S1 = sm.ReadU32(c.SP + 0x14u);
            c.S0 = sm.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 32u;
        }

        public static bool SetCutsceneEnd_no3(CpuContext c, IMemory m) {
            if (!ScriptMemory.Enabled("no3", m, true)) return true;
            SetCutsceneEnd_no3_Body(c, m);
            return false;
        }
        private static void SetCutsceneEnd_no3_Body(CpuContext c, IMemory m) {
            var sm = new ScriptMemory(m, "no3", 0x801D7D24u, true);
            // Stores A0 + 0x100000 at 0x801D7D64 as the command pointer, resets the counter at
            // 0x801D7D62 to 0 and sets 0x801D7D60 to 1. CutsceneRun reads all three.
            c.V0 = 0x100000u;
            c.A0 = c.A0 + c.V0;
            c.V0 = 1u;
            c.At = 0x801D0000u;
            sm.WriteU32(c.At + 0x7D64u, c.A0);
            c.At = 0x801D0000u;
            sm.WriteU16(c.At + 0x7D62u, 0);
            c.At = 0x801D0000u;
            sm.WriteU16(c.At + 0x7D60u, (ushort)(c.V0));
        }

        public static bool CutsceneRun_no3(CpuContext c, IMemory m) {
            if (!ScriptMemory.Enabled("no3", m, true)) return true;
            CutsceneRun_no3_Body(c, m);
            return false;
        }
        private static void CutsceneRun_no3_Body(CpuContext c, IMemory m) {
            var sm = new ScriptMemory(m, "no3", 0x801D7D24u, true);
            c.SP = c.SP - 32u;
            // A0 = 0x801D7D62, the counter, which goes up by one each call. S1 = A0 + 2 =
            // 0x801D7D64 holds the command pointer.
            c.A0 = 0x801D0000u;
            c.A0 = c.A0 + 0x7D62u;
            sm.WriteU32(c.SP + 0x1Cu, c.RA);
            sm.WriteU32(c.SP + 0x18u, c.S2);
            sm.WriteU32(c.SP + 0x14u, c.S1);
            sm.WriteU32(c.SP + 0x10u, c.S0);
            c.V0 = sm.ReadU16(c.A0);
            c.V0 = c.V0 + 1u;
            sm.WriteU16(c.A0, (ushort)(c.V0));
            c.V1 = sm.ReadU16(c.A0);
            // Once the incremented counter exceeds 0xFFFE, that is once it reaches 0xFFFF, the
            // flag at 0x801D7D60 is cleared and no commands run.
            c.V0 = 0xFFFEu;
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 == 0u) {
                c.S1 = c.A0 + 2u;
                goto L__4;
            }
            c.S1 = c.A0 + 2u;
            c.At = 0x801D0000u;
            sm.WriteU16(c.At + 0x7D60u, 0);
            goto L__5;
            // A command that is not yet due puts the pointer back to its start, so the same
            // command is checked on the next call.
            L__0:;
            Interrupts.Poll(c, m);
            sm.WriteU32(c.S1, c.A1);
            goto L__5;
            // For opcode 2 with its bit clear, the pointer is left at the command start plus 2 and
            // the call returns.
            L__1:;
            Interrupts.Poll(c, m);
            sm.WriteU32(c.S1, c.A2);
            goto L__5;
            L__4:;
            c.S2 = 1u;
            // Each command begins with a big-endian 16-bit counter value, an opcode byte and an
            // argument byte. Commands keep running in this loop while the counter is at least that
            // value.
            L__6:;
            Interrupts.Poll(c, m);
            c.A1 = sm.ReadU32(c.S1);
            c.V1 = sm.ReadU16(c.S1 - 2u);
            c.V0 = c.A1 + 1u;
            sm.WriteU32(c.S1, c.V0);
            c.A0 = sm.ReadU8(c.A1);
            c.A2 = c.A1 + 2u;
            sm.WriteU32(c.S1, c.A2);
            c.V0 = sm.ReadU8(c.A1 + 1u);
            c.A0 = c.A0 << 8;
            c.V0 = c.V0 | c.A0;
            // For example, bytes 00 3C give 60, so the command waits until the counter reaches 60.
            c.V1 = (uint)(c.V1 < c.V0 ? 1 : 0);
            if (c.V1 != 0u) {
                c.V0 = c.A1 + 3u;
                goto L__0;
            }
            // Opcode 0 rebuilds an entity from five further bytes, 1 destroys one, 2 tests and
            // clears a bit, and 3 sets a bit. Any other opcode leaves the pointer three bytes past
            // the command start and reading continues.
            c.V0 = c.A1 + 3u;
            sm.WriteU32(c.S1, c.V0);
            c.V1 = sm.ReadU8(c.A1 + 2u);
            if (c.V1 == c.S2) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto L__7;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.V0 = c.A1 + 4u;
                    goto L__8;
                }
                c.V0 = c.A1 + 4u;
                goto L__6;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0) { c.V0 = 3u; goto L__10; }
            c.V0 = 3u;
            if (c.V1 == c.V0) { c.V0 = c.A1 + 4u; goto L__11; }
            c.V0 = c.A1 + 4u;
            goto L__6;
            L__8:;
            sm.WriteU32(c.S1, c.V0);
            c.V1 = sm.ReadU8(c.A1 + 3u);
            // Entity address = 0x800762D8 + 188 * argument, because ((3x << 4) - x) << 2 = 188x.
            // Argument 1 gives 0x80076394.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80070000u;
            c.V1 = c.V1 + 0x62D8u;
            c.S0 = c.V0 + c.V1;
            c.A0 = c.S0;
            c.RA = 0x801BEB34u;
            // The entity goes through DestroyEntity_no3 before its fields are written from the
            // stream.
            SoTN_no3.DestroyEntity_no3(c, m);
            c.V1 = sm.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            sm.WriteU32(c.S1, c.V0);
            // The next byte goes to +0x26 and indexes the word table at 0x80180920; that entry is
            // stored at +0x28.
            c.V0 = sm.ReadU8(c.V1);
            sm.WriteU16(c.S0 + 0x26u, (ushort)(c.V0));
            c.V0 = sm.ReadU16(c.S0 + 0x26u);
            c.V0 = c.V0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = sm.ReadU32(c.At + 0x920u);
            sm.WriteU32(c.S0 + 0x28u, c.V0);
            c.V1 = sm.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            sm.WriteU32(c.S1, c.V0);
            c.V0 = sm.ReadU8(c.V1);
            // Two bytes form +0x2 as (first << 4) | second, and two more form +0x6 the same way;
            // 0x12, 0x03 gives 0x123. Each read advances the pointer by one, so an opcode 0
            // command is nine bytes in all.
            c.V0 = c.V0 << 4;
            sm.WriteU16(c.S0 + 0x2u, (ushort)(c.V0));
            c.V1 = sm.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            sm.WriteU32(c.S1, c.V0);
            c.V0 = sm.ReadU8(c.V1);
            c.V1 = sm.ReadU16(c.S0 + 0x2u);
            c.V0 = c.V0 | c.V1;
            sm.WriteU16(c.S0 + 0x2u, (ushort)(c.V0));
            c.V1 = sm.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            sm.WriteU32(c.S1, c.V0);
            c.V0 = sm.ReadU8(c.V1);
            c.V0 = c.V0 << 4;
            sm.WriteU16(c.S0 + 0x6u, (ushort)(c.V0));
            c.V1 = sm.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            sm.WriteU32(c.S1, c.V0);
            c.V0 = sm.ReadU8(c.V1);
            c.V1 = sm.ReadU16(c.S0 + 0x6u);
            c.V0 = c.V0 | c.V1;
            sm.WriteU16(c.S0 + 0x6u, (ushort)(c.V0));
            goto L__6;
            L__7:;
            // Opcode 1 consumes four bytes and destroys the entity chosen by the argument, using
            // the same 188-byte stride.
            c.V0 = c.A1 + 4u;
            sm.WriteU32(c.S1, c.V0);
            c.V0 = sm.ReadU8(c.A1 + 3u);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = 0x80070000u;
            c.V0 = c.V0 + 0x62D8u;
            c.A0 = c.A0 + c.V0;
            c.RA = 0x801BEC30u;
            SoTN_no3.DestroyEntity_no3(c, m);
            goto L__6;
            L__10:;
            // Opcode 2 reads its argument byte through the stored pointer, which now points at
            // command start + 3. It then tests bit (argument & 31) of the word at 0x801D7DD0.
            c.V0 = 0x801D0000u;
            c.V0 = sm.ReadU32(c.V0 + 0x7D64u);
            c.V1 = 0x801D0000u;
            c.V1 = sm.ReadU32(c.V1 + 0x7DD0u);
            c.V0 = sm.ReadU8(c.V0);
            c.V0 = c.V1 >> (int)(c.V0 & 31);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.V0 = c.A1 + 4u;
                goto L__1;
            }
            // If the bit is set, it consumes four bytes and clears that bit. Argument 5 clears
            // mask 0x20.
            c.V0 = c.A1 + 4u;
            sm.WriteU32(c.S1, c.V0);
            c.V0 = sm.ReadU8(c.A1 + 3u);
            c.V0 = c.S2 << (int)(c.V0 & 31);
            c.V0 = 0u | c.V0;
            c.V0 = ~c.V0;
            c.V0 = c.V0 & c.V1;
            c.At = 0x801D0000u;
            sm.WriteU32(c.At + 0x7DD0u, c.V0);
            goto L__6;
            L__11:;
            // Opcode 3 sets bit (argument & 31) of the word at 0x801D7DD0 and consumes four bytes.
            sm.WriteU32(c.S1, c.V0);
            c.V0 = sm.ReadU8(c.A1 + 3u);
            c.V1 = 0x801D0000u;
            c.V1 = sm.ReadU32(c.V1 + 0x7DD0u);
            c.V0 = c.S2 << (int)(c.V0 & 31);
            c.V0 = c.V0 | c.V1;
            c.At = 0x801D0000u;
            sm.WriteU32(c.At + 0x7DD0u, c.V0);
            goto L__6;
            L__5:;
            c.RA = sm.ReadU32(c.SP + 0x1Cu);
            c.S2 = sm.ReadU32(c.SP + 0x18u);
            c.S1 = sm.ReadU32(c.SP + 0x14u);
            c.S0 = sm.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 32u;
        }

        public static bool CutsceneSkip_no3(CpuContext c, IMemory m) {
            if (!ScriptMemory.Enabled("no3", m, true)) return true;
            CutsceneSkip_no3_Body(c, m);
            return false;
        }
        private static void CutsceneSkip_no3_Body(CpuContext c, IMemory m) {
            var sm = new ScriptMemory(m, "no3", 0x801D7D24u, true);
            c.SP = c.SP - 32u;
            sm.WriteU32(c.SP + 0x10u, c.S0);
            // S0 keeps the entity passed in A0.
            c.S0 = c.A0;
            c.V1 = 0x80090000u;
            c.V1 = sm.ReadU16(c.V1 + 0x7494u);
            c.V0 = 0x800u;
            sm.WriteU32(c.SP + 0x1Cu, c.RA);
            sm.WriteU32(c.SP + 0x18u, c.S2);
            // The skip runs only when the halfword at 0x80097494 equals exactly 0x800; any other
            // value goes straight to the restore.
            if (c.V1 != c.V0) {
                sm.WriteU32(c.SP + 0x14u, c.S1);
            } else {
                sm.WriteU32(c.SP + 0x14u, c.S1);
                // S1 holds the address 0x8003C7B4 of a function pointer, which is read again
                // before each of up to three calls.
                c.S1 = 0x80040000u;
                c.S1 = c.S1 - 0x384Cu;
                c.A0 = sm.ReadU32(c.S0 + 0x64u);
                c.V1 = sm.ReadU32(c.S1);
                c.V0 = 1u;
                c.At = 0x801D0000u;
                // Sets 0x801D7D20 to 1 before any call is made.
                sm.WriteU32(c.At + 0x7D20u, c.V0);
                c.S2 = 0xFFFFFFFFu;
                c.RA = 0x801BED18u;
                Dispatcher.Call(c, m, c.V1);
                c.V0 = sm.ReadU32(c.S0 + 0x34u);
                c.V1 = 0x800000u;
                // XOR flips bit 23 (0x800000) of the word at +0x34 rather than setting it.
                c.V0 = c.V0 ^ c.V1;
                sm.WriteU32(c.S0 + 0x34u, c.V0);
                c.A0 = 0x801D0000u;
                // The indexes saved at 0x801D7D58 and 0x801D7D54 go to the same function pointer
                // only when they differ from -1, the value SetCutsceneScript writes.
                c.A0 = sm.ReadU32(c.A0 + 0x7D58u);
                if (c.A0 != c.S2) {
                    c.V0 = sm.ReadU32(c.S1);
                    c.RA = 0x801BED4Cu;
                    Dispatcher.Call(c, m, c.V0);
                }
                c.A0 = 0x801D0000u;
                c.A0 = sm.ReadU32(c.A0 + 0x7D54u);
                if (c.A0 != c.S2) {
                    c.V0 = sm.ReadU32(c.S1);
                    c.RA = 0x801BED70u;
                    Dispatcher.Call(c, m, c.V0);
                }
                c.V0 = 0x80040000u;
                // Then the function pointer at 0x8003C7DC is called with A0 = 0xA, and the
                // entity's halfwords +0x2C and +0x2E become 1 and 0.
                c.V0 = sm.ReadU32(c.V0 - 0x3824u);
                c.A0 = 0xAu;
                c.RA = 0x801BED84u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 1u;
                sm.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0));
                sm.WriteU16(c.S0 + 0x2Eu, 0);
            }
            c.RA = sm.ReadU32(c.SP + 0x1Cu);
            c.S2 = sm.ReadU32(c.SP + 0x18u);
            c.S1 = sm.ReadU32(c.SP + 0x14u);
            c.S0 = sm.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Uses the same gate as the other wrappers before running ScaleCutsceneAvatar_no3_Body.
        /// </summary>
        public static bool ScaleCutsceneAvatar_no3(CpuContext c, IMemory m) {
            if (!ScriptMemory.Enabled("no3", m, true)) return true;
            ScaleCutsceneAvatar_no3_Body(c, m);
            return false;
        }
    }
}
