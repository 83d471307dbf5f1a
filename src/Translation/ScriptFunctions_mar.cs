using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation {
    /// <summary>
    /// Handlers for the "mar" cutscene, relic orb and message box. Each body uses the CpuContext
    /// conventions seen throughout: arguments arrive in A0 to A3, a result leaves in V0, and RA is
    /// loaded with the return address before every call.
    /// </summary>
    public static class ScriptFunctions_mar {
        /// <summary>
        /// Returns true and does nothing when ScriptMemory.Enabled reports the "mar" scripts off.
        /// It returns false after the body has run. Every public entry in this class follows this
        /// pattern.
        /// </summary>
        public static bool CutsceneUnk1_mar(CpuContext c, IMemory m) {
            if (!ScriptMemory.Enabled("mar", m, true)) return true;
            CutsceneUnk1_mar_Body(c, m);
            return false;
        }
        /// <summary>
        /// Resets the text cursor state that the interpreter, CutsceneUnk3, CutsceneUnk4 and
        /// ScaleCutsceneAvatar share. It takes no arguments, uses no stack, and writes only
        /// halfwords and bytes just below 0x801A0000, so it can run before any frame is set up.
        /// </summary>
        private static void CutsceneUnk1_mar_Body(CpuContext c, IMemory m) {
            var r = new ScriptMemory(m, "mar", 0x8019AE74u, true);
            // Resets the text layout. The halfwords at -0x5180 and -0x5182 become 2, the line
            // number and the bit word at -0x517a become 0, the delay byte becomes 0 and the
            // per-glyph delay becomes 8.
            c.V0 = 2;
            c.At = 0x801A0000u;
            // -0x5180 is the start-of-line x. Every new line copies it back into the running x at
            // -0x5182, so both start at 2 and each line's first glyph lands in the same column.
            r.WriteU16(c.At-0x5180, (ushort)(c.V0));
            c.At = 0x801A0000u;
            r.WriteU16(c.At-0x5182, (ushort)(c.V0));
            c.V0 = 0x801A0000u;
            // None of the writes below touch -0x5184, so this early read still gives the value the
            // first row's y is built from at the end.
            c.V0 = r.ReadU16(c.V0-0x5184);
            c.V1 = 8;
            c.At = 0x801A0000u;
            // -0x517e is the line number. -0x517a holds the bit that, once set, stops the base y
            // from moving down on later lines.
            r.WriteU16(c.At-0x517e, 0);
            c.At = 0x801A0000u;
            r.WriteU16(c.At-0x517a, 0);
            c.At = 0x801A0000u;
            r.WriteU8(c.At-0x5176, 0);
            c.At = 0x801A0000u;
            r.WriteU8(c.At-0x5175, (byte)(c.V1));
            // The first row's y at -0x5186 is placed 20 below the halfword at -0x5184. A value of
            // 40 there gives 60.
            c.V0 = c.V0 + 20;
            c.At = 0x801A0000u;
            r.WriteU16(c.At-0x5186, (ushort)(c.V0));
        }
        public static bool SetCutsceneScript_mar(CpuContext c, IMemory m) {
            if (!ScriptMemory.Enabled("mar", m, true)) return true;
            SetCutsceneScript_mar_Body(c, m);
            return false;
        }
        /// <summary>
        /// Prepares a cutscene from the script address in A0. V0 is 1 once a primitive group has
        /// been allocated and laid out. It is 0 when the allocator had nothing, and then -0x5154 is
        /// the only interpreter field written.
        /// </summary>
        private static void SetCutsceneScript_mar_Body(CpuContext c, IMemory m) {
            var r = new ScriptMemory(m, "mar", 0x8019AE74u, true);
            // The resolved start is kept in S1 and later stored at 0x801A0000-0x518c, where the
            // script interpreter reads its pointer.
            c.A0 = DialogueScripts.ResolveStart("mar", c.A0, m);
            // This 0x20 frame saves S1, RA and S0. Every exit goes through L0 so they are
            // restored, and any new exit must do the same.
            c.SP = c.SP-0x20;
            r.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            // Asks the allocator at the pointer in 0x80040000-0x3848 for (6, 7). The result is
            // sign-extended from 16 bits, and -1 means nothing was allocated.
            c.A0 = 6;
            c.V0 = 0x80040000u;
            c.V0 = r.ReadU32(c.V0-0x3848);
            c.A1 = 7;
            // RA must reach the stack before the call below replaces it with a return address. S0
            // must be saved before it is reused for -0x5154.
            r.WriteU32(c.SP + 0x18, c.RA);
            r.WriteU32(c.SP + 0x10, c.S0);
            c.RA = 0x8018B040u;
            Dispatcher.Call(c, m, c.V0);
            c.S0 = 0x801A0000u;
            // -0x5154 receives the group index. The node walk below and the step-0 handler of
            // MAR_EntityCutscene both read it back from here.
            c.S0 = c.S0-0x5154;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            c.V1 = 0xFFFFFFFFu;
            // On failure V0 is 0, so the caller leaves its step unchanged and tries again on a
            // later frame.
            if (c.V0 != c.V1) {
                r.WriteU32(c.S0, c.V0);
            } else {
                r.WriteU32(c.S0, c.V0);
                // The -1 stored first is replaced by 0 at once, so after a failed call -0x5154
                // holds 0 rather than -1.
                r.WriteU32(c.S0, 0x0000);
                c.V0 = 0;
                goto L0;
            }
            c.At = 0x801A0000u;
            // Reached only on success, so a failed attempt leaves the previous script pointer in
            // place.
            r.WriteU32(c.At-0x518c, c.S1);
            c.At = 0x801A0000u;
            // Clears the run flag that MAR_EntityCutscene checks before calling CutsceneRun.
            r.WriteU16(c.At-0x5150, 0);
            c.At = 0x801A0000u;
            // -1 in the slots at -0x5158 and -0x515c marks both groups as unallocated. The code
            // that frees them tests for -1 first.
            r.WriteU32(c.At-0x5158, c.V1);
            c.At = 0x801A0000u;
            r.WriteU32(c.At-0x515c, c.V1);
            c.RA = 0x8018B090u;
            // CutsceneUnk1 must run here. The line rows set up below and CutsceneUnk4 depend on
            // the state it resets.
            SoTN_mar.CutsceneUnk1_mar(c, m);
            // Walks the allocated list. The first five nodes go to -0x5174 through -0x5164, which
            // CutsceneUnk4 and ScaleCutsceneAvatar index as an array of five rows. The sixth goes
            // to -0x5160. Each is hidden with +50 = 8.
            c.V1 = r.ReadU32(c.S0 + 0x0000);
            // Primitive address = index * 52 + 0x80086FEC, built as x3, x4, plus x, x4. Index 3
            // lands at 0x80087088. The same expansion recurs wherever an allocator index becomes
            // an address.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6fec;
            c.V0 = c.V0 + c.V1;
            c.At = 0x801A0000u;
            r.WriteU32(c.At-0x5174, c.V0);
            // Word +0 of every node links to the next, and each link is read before that node is
            // changed. None of these links is tested for zero, so all eight nodes written here
            // must exist in the group.
            c.V1 = r.ReadU32(c.V0 + 0x0000);
            // A2 keeps 8 for every +50 write in this walk. From the seventh node on, A1 keeps 255
            // for every colour byte.
            c.A2 = 8;
            r.WriteU16(c.V0 + 50, (ushort)(c.A2));
            c.At = 0x801A0000u;
            r.WriteU32(c.At-0x5170, c.V1);
            c.V0 = r.ReadU32(c.V1 + 0x0000);
            r.WriteU16(c.V1 + 50, (ushort)(c.A2));
            c.At = 0x801A0000u;
            r.WriteU32(c.At-0x516c, c.V0);
            c.V1 = r.ReadU32(c.V0 + 0x0000);
            r.WriteU16(c.V0 + 50, (ushort)(c.A2));
            c.At = 0x801A0000u;
            r.WriteU32(c.At-0x5168, c.V1);
            c.A0 = r.ReadU32(c.V1 + 0x0000);
            r.WriteU16(c.V1 + 50, (ushort)(c.A2));
            c.At = 0x801A0000u;
            r.WriteU32(c.At-0x5164, c.A0);
            c.A1 = r.ReadU32(c.A0 + 0x0000);
            // V0 = 1 is the success value. MAR_EntityCutscene tests its low byte.
            c.V0 = 1;
            r.WriteU16(c.A0 + 50, (ushort)(c.A2));
            c.At = 0x801A0000u;
            r.WriteU32(c.At-0x5160, c.A1);
            c.V1 = r.ReadU32(c.A1 + 0x0000);
            c.A0 = 4;
            // The sixth node gets type byte 4. The seventh gets type byte 3 and has its four
            // corners set: colour byte 255 in the first channel, zero in the other two, x 4 and
            // 248, and +38 = 509.
            r.WriteU8(c.A1 + 7, (byte)(c.A0));
            c.A0 = 3;
            r.WriteU16(c.A1 + 50, (ushort)(c.A2));
            c.A1 = 255;
            r.WriteU8(c.V1 + 7, (byte)(c.A0));
            c.A0 = 4;
            r.WriteU8(c.V1 + 40, (byte)(c.A1));
            r.WriteU8(c.V1 + 28, (byte)(c.A1));
            r.WriteU8(c.V1 + 16, (byte)(c.A1));
            r.WriteU8(c.V1 + 4, (byte)(c.A1));
            r.WriteU8(c.V1 + 41, (byte)(0x0000));
            r.WriteU8(c.V1 + 29, (byte)(0x0000));
            r.WriteU8(c.V1 + 17, (byte)(0x0000));
            r.WriteU8(c.V1 + 5, (byte)(0x0000));
            r.WriteU8(c.V1 + 42, (byte)(0x0000));
            r.WriteU8(c.V1 + 30, (byte)(0x0000));
            r.WriteU8(c.V1 + 18, (byte)(0x0000));
            r.WriteU8(c.V1 + 6, (byte)(0x0000));
            r.WriteU16(c.V1 + 32, (ushort)(c.A0));
            r.WriteU16(c.V1 + 8, (ushort)(c.A0));
            c.A0 = 248;
            r.WriteU16(c.V1 + 44, (ushort)(c.A0));
            r.WriteU16(c.V1 + 20, (ushort)(c.A0));
            c.A0 = 509;
            r.WriteU16(c.V1 + 38, (ushort)(c.A0));
            r.WriteU16(c.V1 + 50, (ushort)(c.A2));
            // The eighth node gets type byte 1, position (3, 47), +13 = 74, the 255 colour in all
            // three channels and +38 = 508.
            c.V1 = r.ReadU32(c.V1 + 0x0000);
            c.A0 = 1;
            r.WriteU8(c.V1 + 7, (byte)(c.A0));
            c.A0 = 3;
            r.WriteU16(c.V1 + 8, (ushort)(c.A0));
            c.A0 = 47;
            r.WriteU16(c.V1 + 10, (ushort)(c.A0));
            c.A0 = 74;
            r.WriteU8(c.V1 + 13, (byte)(c.A0));
            c.A0 = 508;
            r.WriteU8(c.V1 + 6, (byte)(c.A1));
            r.WriteU8(c.V1 + 5, (byte)(c.A1));
            r.WriteU8(c.V1 + 4, (byte)(c.A1));
            r.WriteU16(c.V1 + 38, (ushort)(c.A0));
            r.WriteU16(c.V1 + 50, (ushort)(c.A2));
        L0:
            c.RA = r.ReadU32(c.SP + 0x0018);
            c.S1 = r.ReadU32(c.SP + 0x0014);
            c.S0 = r.ReadU32(c.SP + 0x0010);
            c.SP = c.SP + 0x20;
        }
        public static bool CutsceneUnk3_mar(CpuContext c, IMemory m) {
            // This entry passes false to ScriptMemory.Enabled, as EntityRelicOrb and
            // EntityMessageBox do. The other entries pass true.
            if (!ScriptMemory.Enabled("mar", m, false)) return true;
            CutsceneUnk3_mar_Body(c, m);
            return false;
        }
        /// <summary>
        /// Clears the 64 by 12 strip of the glyph area behind row A0. A0 is the line number, and
        /// only its low 16 bits are used, sign-extended.
        /// </summary>
        private static void CutsceneUnk3_mar_Body(CpuContext c, IMemory m) {
            var r = new ScriptMemory(m, "mar", 0x8019AE74u, true);
            c.SP = c.SP-0x20;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 0x180;
            // Builds a rectangle at SP+0x10 for DialogueGlyphs.Clear: x 0, y = the row, width
            // 0x40, height 12.
            r.WriteU16(c.SP + 0x12, (ushort)(c.V0));
            c.V0 = 0x40;
            r.WriteU16(c.SP + 0x14, (ushort)(c.V0));
            c.V0 = 0xc;
            c.A0 = c.SP + 0x10;
            c.A1 = 0;
            c.A2 = 0;
            c.A3 = 0;
            r.WriteU32(c.SP + 0x18, c.RA);
            r.WriteU16(c.SP + 0x10, 0);
            r.WriteU16(c.SP + 0x16, (ushort)(c.V0));
            c.RA = 0x8018B228u;
            DialogueGlyphs.Clear(c, r);
            c.RA = r.ReadU32(c.SP + 0x0018);
            c.SP = c.SP + 0x20;
        }
        public static bool CutsceneUnk4_mar(CpuContext c, IMemory m) {
            if (!ScriptMemory.Enabled("mar", m, true)) return true;
            CutsceneUnk4_mar_Body(c, m);
            return false;
        }
        /// <summary>
        /// Clears the strip for the current line at -0x517e, then positions and shows that line's
        /// row primitive. It reads the row pointer from the five-entry array at -0x5174, which
        /// SetCutsceneScript fills.
        /// </summary>
        private static void CutsceneUnk4_mar_Body(CpuContext c, IMemory m) {
            var r = new ScriptMemory(m, "mar", 0x8019AE74u, true);
            // PrepareLine runs before any write. BeginLine runs only after the frame has been
            // popped.
            DialogueGlyphs.PrepareLine(c, r);
            // The stack frame is pushed only after PrepareLine, so PrepareLine sees the caller's
            // SP.
            c.SP = c.SP-0x18;
            r.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = 0x801A0000u;
            c.S0 = c.S0-0x517e;
            r.WriteU32(c.SP + 0x14, c.RA);
            // Clears the row of the current line before its primitive is positioned.
            c.A0 = (uint)(short)r.ReadU16(c.S0 + 0x0000);
            c.RA = 0x8018B258u;
            SoTN_mar.CutsceneUnk3_mar(c, m);
            // -0x517e + 0x0a + line * 4 is -0x5174 + line * 4, the five-entry row array filled by
            // SetCutsceneScript.
            c.V0 = (uint)(short)r.ReadU16(c.S0 + 0x0000);
            c.V0 = c.V0 << 2;
            c.V0 = c.S0 + c.V0;
            c.V1 = r.ReadU32(c.V0 + 0x000a);
            c.V0 = 16;
            r.WriteU16(c.V1 + 26, (ushort)(c.V0));
            c.V0 = 0x801A0000u;
            c.V0 = r.ReadU16(c.V0-0x5178);
            // +14 comes from the halfword at -0x5178, which the portrait opcode fills from the
            // table at 0x801805e8.
            r.WriteU16(c.V1 + 14, (ushort)(c.V0));
            c.V0 = 0x801A0000u;
            c.V0 = r.ReadU16(c.V0-0x5186);
            r.WriteU8(c.V1 + 12, 0);
            // Row y comes from -0x5186 and row x from -0x5188 plus 4. The row is 192 wide and 12
            // high.
            r.WriteU16(c.V1 + 10, (ushort)(c.V0));
            c.V0 = 0x801A0000u;
            c.V0 = r.ReadU16(c.V0-0x5188);
            c.V0 = c.V0 + 4;
            r.WriteU16(c.V1 + 8, (ushort)(c.V0));
            // The line number is read again because CutsceneUnk3 leaves A0 pointing at its stack
            // rectangle.
            c.A0 = (uint)(short)r.ReadU16(c.S0 + 0x0000);
            c.V0 = 192;
            r.WriteU8(c.V1 + 24, (byte)(c.V0));
            c.V0 = 12;
            r.WriteU8(c.V1 + 25, (byte)(c.V0));
            c.V0 = 511;
            r.WriteU16(c.V1 + 38, (ushort)(c.V0));
            // +50 = 0 shows the row that SetCutsceneScript left hidden.
            r.WriteU16(c.V1 + 50, 0);
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0-0x80;
            r.WriteU8(c.V1 + 13, (byte)(c.V0));
            c.RA = r.ReadU32(c.SP + 0x0014);
            c.S0 = r.ReadU32(c.SP + 0x0010);
            c.SP = c.SP + 0x18;
            DialogueGlyphs.BeginLine(r);
        }
        public static bool DrawCutsceneActorName_mar(CpuContext c, IMemory m) {
            if (!ScriptMemory.Enabled("mar", m, true)) return true;
            DrawCutsceneActorName_mar_Body(c, m);
            return false;
        }
        /// <summary>
        /// Draws the name for actor A0 as a list of 8 by 8 glyph primitives and records the group
        /// at -0x5158. A1 is the entity that is destroyed when no group can be allocated.
        /// </summary>
        private static void DrawCutsceneActorName_mar_Body(CpuContext c, IMemory m) {
            var r = new ScriptMemory(m, "mar", 0x8019AE74u, true);
            c.SP = c.SP-0x20;
            r.WriteU32(c.SP + 0x14, c.S1);
            // A1 stays in S1 until the allocation result is known. A0 stays in S0 because the name
            // table is indexed by it a second time.
            c.S1 = c.A1;
            r.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            // The name string is taken from the pointer table at 0x80180680, indexed by the low 16
            // bits of A0.
            c.V0 = c.S0 & 65535;
            c.V0 = c.V0 << 2;
            c.A1 = 0;
            r.WriteU32(c.SP + 0x18, c.RA);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.A2 = r.ReadU32(c.At + 0x0680);
            c.V0 = 255;
            // The first pass only counts glyphs, to size the allocation. Each nonzero byte counts.
            // 0xFF followed by a nonzero byte counts that byte. 0xFF 0x00 ends the string. "A B FF
            // 00" gives 2.
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = r.ReadU8(c.A2 + 0x0000);
                // A plain NUL that does not follow 0xFF is passed over without counting and does
                // not end the scan. Only 0xFF 0x00 stops it.
                if (c.V1 != c.V0) {
                    c.A2 = c.A2 + 1;
                } else {
                    c.A2 = c.A2 + 1;
                    c.V1 = r.ReadU8(c.A2 + 0x0000);
                    if (c.V1 == 0) {
                        c.A2 = c.A2 + 1;
                        break;
                    }
                    c.A2 = c.A2 + 1;
                }
                if (c.V1 != 0) {
                    c.A1 = c.A1 + 1;
                }
            }
            c.A0 = 6;
            c.V0 = 0x80040000u;
            c.V0 = r.ReadU32(c.V0-0x3848);
            // Only the low 16 bits of the count reach the allocator.
            c.A1 = c.A1 & 65535;
            c.RA = 0x8018B36Cu;
            // Asks the allocator for (6, count). On -1 the entity passed in A1 is destroyed and
            // nothing is drawn.
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits, so 0xFFFF from the allocator reads as -1.
            c.V0 = c.V0 << 16;
            c.A1 = (uint)(((int)c.V0) >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A1 != c.V0) {
                c.V0 = c.A1 << 1;
            } else {
                c.V0 = c.A1 << 1;
                c.A0 = c.S1;
                c.RA = 0x8018B388u;
                SoTN_mar.DestroyEntity_mar(c, m);
                goto L0;
            }
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6fec;
            c.A0 = c.V0 + c.V1;
            c.V1 = 0x801A0000u;
            c.V1 = c.V1-0x5158;
            // The count left the string pointer past the terminator, so the string is fetched
            // again from the same table for the drawing pass.
            c.V0 = c.S0 & 65535;
            c.V0 = c.V0 << 2;
            // The index is kept at -0x5158 so the closing opcode and the skip handling can free
            // the group later.
            r.WriteU32(c.V1 + 0x0000, c.A1);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.A2 = r.ReadU32(c.At + 0x0680);
            if (c.A0 == 0) {
                c.A3 = 56;
            } else {
                c.A3 = 56;
                // Every glyph node gets type 6, +26 = 30, +14 = 406, +38 = 511 and an 8 by 8 size.
                // +50 takes the same 8, so the glyphs stay hidden until L33 in MAR_EntityCutscene
                // clears +50 across the whole list.
                c.T4 = 6;
                c.T3 = 30;
                c.T2 = 406;
                c.T1 = 511;
                c.A1 = 8;
                c.T0 = c.V1-44;
                // The pass ends when the node list runs out, not at the string terminator. The
                // count from the first pass is what limits the glyphs drawn.
                do {
                    Interrupts.Poll(c, m);
                    // The second pass gives each nonzero byte one 8x8 primitive, with u = (b & 15)
                    // * 8 and v = (b & 0xF0) / 2. Byte 0x23 gives u 24, v 16. x starts at 56 and
                    // steps by 8. A zero byte adds 4 without using a primitive.
                    c.V1 = r.ReadU8(c.A2 + 0x0000);
                    if (c.V1 != 0) {
                        c.A2 = c.A2 + 1;
                    } else {
                        c.A2 = c.A2 + 1;
                        c.A3 = c.A3 + 4;
                        continue;
                    }
                    c.V0 = c.V1 & 15;
                    c.V0 = c.V0 << 3;
                    r.WriteU8(c.A0 + 12, (byte)(c.V0));
                    c.V0 = c.V1 & 240;
                    c.V0 = c.V0 >> 1;
                    r.WriteU8(c.A0 + 7, (byte)(c.T4));
                    r.WriteU16(c.A0 + 26, (ushort)(c.T3));
                    r.WriteU16(c.A0 + 14, (ushort)(c.T2));
                    r.WriteU8(c.A0 + 13, (byte)(c.V0));
                    r.WriteU8(c.A0 + 25, (byte)(c.A1));
                    r.WriteU8(c.A0 + 24, (byte)(c.A1));
                    r.WriteU16(c.A0 + 38, (ushort)(c.T1));
                    r.WriteU16(c.A0 + 50, (ushort)(c.A1));
                    r.WriteU16(c.A0 + 8, (ushort)(c.A3));
                    // y = the halfword at -0x5184 plus 6. T0 = -0x5158 - 44 is that address.
                    c.V0 = r.ReadU16(c.T0 + 0x0000);
                    c.A3 = c.A3 + 8;
                    c.V0 = c.V0 + 6;
                    r.WriteU16(c.A0 + 10, (ushort)(c.V0));
                    c.A0 = r.ReadU32(c.A0 + 0x0000);
                } while (c.A0 != 0);
            }
        L0:
            c.RA = r.ReadU32(c.SP + 0x0018);
            c.S1 = r.ReadU32(c.SP + 0x0014);
            c.S0 = r.ReadU32(c.SP + 0x0010);
            c.SP = c.SP + 0x20;
        }
        public static bool SetCutsceneEnd_mar(CpuContext c, IMemory m) {
            if (!ScriptMemory.Enabled("mar", m, true)) return true;
            SetCutsceneEnd_mar_Body(c, m);
            return false;
        }
        /// <summary>
        /// Arms CutsceneRun with a record list. A0 is the nibble-composed value from the script's
        /// end opcode.
        /// </summary>
        private static void SetCutsceneEnd_mar_Body(CpuContext c, IMemory m) {
            var r = new ScriptMemory(m, "mar", 0x8019AE74u, true);
            // The record pointer for CutsceneRun is A0 + 0x100000. The elapsed count restarts at 0
            // and the run flag is set.
            c.V0 = 0x00100000;
            c.A0 = c.A0 + c.V0;
            c.V0 = 1;
            c.At = 0x801A0000u;
            r.WriteU32(c.At-0x514c, c.A0);
            c.At = 0x801A0000u;
            r.WriteU16(c.At-0x514e, 0);
            c.At = 0x801A0000u;
            r.WriteU16(c.At-0x5150, (ushort)(c.V0));
        }
        public static bool CutsceneRun_mar(CpuContext c, IMemory m) {
            if (!ScriptMemory.Enabled("mar", m, true)) return true;
            CutsceneRun_mar_Body(c, m);
            return false;
        }
        /// <summary>
        /// Runs the timed record list armed by SetCutsceneEnd. Each call adds 1 to the elapsed
        /// count, then executes every record whose frame has been reached. It stops at the first
        /// record still in the future or at a flag wait.
        /// </summary>
        private static void CutsceneRun_mar_Body(CpuContext c, IMemory m) {
            var r = new ScriptMemory(m, "mar", 0x8019AE74u, true);
            c.SP = c.SP-0x20;
            c.A0 = 0x801A0000u;
            c.A0 = c.A0-0x514e;
            r.WriteU32(c.SP + 0x1c, c.RA);
            r.WriteU32(c.SP + 0x18, c.S2);
            r.WriteU32(c.SP + 0x14, c.S1);
            r.WriteU32(c.SP + 0x10, c.S0);
            c.V0 = r.ReadU16(c.A0 + 0x0000);
            c.V0 = c.V0 + 1;
            r.WriteU16(c.A0 + 0x0000, (ushort)(c.V0));
            c.V1 = r.ReadU16(c.A0 + 0x0000);
            // The count is tested after the increment. At 65535 the run flag is cleared and the
            // routine returns without reading a record.
            c.V0 = 65534;
            c.V0 = (c.V0 < c.V1) ? 1u : 0u;
            if (c.V0 == 0) {
                c.S1 = c.A0 + 2;
                goto L2;
            }
            // S1 = 0x801A0000-0x514c, the record pointer, and S1 - 2 is the elapsed count.
            c.S1 = c.A0 + 2;
            c.At = 0x801A0000u;
            r.WriteU16(c.At-0x5150, 0);
            goto L6;
        L0:
            Interrupts.Poll(c, m);
            r.WriteU32(c.S1 + 0x0000, c.A1);
            goto L6;
        L1:
            Interrupts.Poll(c, m);
            r.WriteU32(c.S1 + 0x0000, c.A2);
            goto L6;
        L2:
            c.S2 = 1;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = r.ReadU32(c.S1 + 0x0000);
                c.V1 = r.ReadU16(c.S1 - 2);
                c.V0 = c.A1 + 1;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.A0 = r.ReadU8(c.A1 + 0x0000);
                c.A2 = c.A1 + 2;
                // The pointer is stored twice and ends at A1 + 2, past the frame number, until the
                // test below decides.
                r.WriteU32(c.S1 + 0x0000, c.A2);
                c.V0 = r.ReadU8(c.A1 + 0x0001);
                // The frame number is big-endian, so bytes 0x01 0x2C mean 300. While the elapsed
                // count is below it, the pointer goes back to A1, the start of this record, and
                // the routine exits, so the same record is tested on the next call.
                c.A0 = c.A0 << 8;
                c.V0 = c.V0 | c.A0;
                c.V1 = (c.V1 < c.V0) ? 1u : 0u;
                if (c.V1 != 0) {
                    c.V0 = c.A1 + 3;
                    goto L0;
                }
                // Several records can run in one call. A record for frame 300 runs on the call
                // where the count reaches 300, and so does every later record whose frame is not
                // above 300.
                c.V0 = c.A1 + 3;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.V1 = r.ReadU8(c.A1 + 0x0002);
                // The command byte at offset 2 selects the action. 0 sets up an entity, 1 destroys
                // one, 2 waits for a flag bit and 3 sets one. Any other value is skipped as a
                // 4-byte record.
                if (c.V1 == c.S2) {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                } else {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0) {
                        if (c.V1 == 0) {
                            c.V0 = c.A1 + 4;
                            goto L3;
                        }
                        c.V0 = c.A1 + 4;
                        continue;
                    }
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V0 = 3;
                        goto L4;
                    }
                    c.V0 = 3;
                    if (c.V1 == c.V0) {
                        c.V0 = c.A1 + 4;
                        goto L5;
                    }
                    c.V0 = c.A1 + 4;
                    continue;
                // Command 0 record: frame (2 bytes), command, slot, id, two bytes for +2 and two
                // bytes for +6, 9 bytes in all. The slot's entity is destroyed before it is
                // filled.
                L3:
                    r.WriteU32(c.S1 + 0x0000, c.V0);
                    c.V1 = r.ReadU8(c.A1 + 0x0003);
                    // The entity address is slot * 188 + 0x800762D8, built as x3, x16, minus x,
                    // x4. Slot 2 gives 0x80076450.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80070000u;
                    c.V1 = c.V1 + 0x62d8;
                    c.S0 = c.V0 + c.V1;
                    c.A0 = c.S0;
                    c.RA = 0x8018B5B4u;
                    SoTN_mar.DestroyEntity_mar(c, m);
                    // Byte 4 is the id. It is stored at +38 and then read back from there to index
                    // the pointer table.
                    c.V1 = r.ReadU32(c.S1 + 0x0000);
                    c.V0 = c.V1 + 1;
                    r.WriteU32(c.S1 + 0x0000, c.V0);
                    c.V0 = r.ReadU8(c.V1 + 0x0000);
                    r.WriteU16(c.S0 + 38, (ushort)(c.V0));
                    // +40 takes the pointer at 0x8018030c + id * 4.
                    c.V0 = r.ReadU16(c.S0 + 38);
                    c.V0 = c.V0 << 2;
                    c.At = 0x80180000u;
                    c.At = c.At + c.V0;
                    c.V0 = r.ReadU32(c.At + 0x030c);
                    r.WriteU32(c.S0 + 40, c.V0);
                    c.V1 = r.ReadU32(c.S1 + 0x0000);
                    c.V0 = c.V1 + 1;
                    r.WriteU32(c.S1 + 0x0000, c.V0);
                    c.V0 = r.ReadU8(c.V1 + 0x0000);
                    // Two script bytes combine as (first << 4) | second, not as a big-endian
                    // halfword. Bytes 0x12 and 0x05 give 0x125, and a second byte above 15
                    // overlaps the low bits of the first.
                    c.V0 = c.V0 << 4;
                    r.WriteU16(c.S0 + 2, (ushort)(c.V0));
                    c.V1 = r.ReadU32(c.S1 + 0x0000);
                    c.V0 = c.V1 + 1;
                    r.WriteU32(c.S1 + 0x0000, c.V0);
                    c.V0 = r.ReadU8(c.V1 + 0x0000);
                    c.V1 = r.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 | c.V1;
                    r.WriteU16(c.S0 + 2, (ushort)(c.V0));
                    c.V1 = r.ReadU32(c.S1 + 0x0000);
                    c.V0 = c.V1 + 1;
                    r.WriteU32(c.S1 + 0x0000, c.V0);
                    c.V0 = r.ReadU8(c.V1 + 0x0000);
                    c.V0 = c.V0 << 4;
                    r.WriteU16(c.S0 + 6, (ushort)(c.V0));
                    c.V1 = r.ReadU32(c.S1 + 0x0000);
                    c.V0 = c.V1 + 1;
                    r.WriteU32(c.S1 + 0x0000, c.V0);
                    c.V0 = r.ReadU8(c.V1 + 0x0000);
                    c.V1 = r.ReadU16(c.S0 + 6);
                    c.V0 = c.V0 | c.V1;
                    r.WriteU16(c.S0 + 6, (ushort)(c.V0));
                    continue;
                }
                // Command 1 destroys the entity whose slot is byte 3, using the same 188-byte
                // stride, and moves on to the next record.
                c.V0 = c.A1 + 4;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.V0 = r.ReadU8(c.A1 + 0x0003);
                c.A0 = c.V0 << 1;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 4;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 << 2;
                // Command 1 uses the same slot * 188 + 0x800762D8 address as command 0.
                c.V0 = 0x80070000u;
                c.V0 = c.V0 + 0x62d8;
                c.A0 = c.A0 + c.V0;
                c.RA = 0x8018B6B0u;
                SoTN_mar.DestroyEntity_mar(c, m);
                continue;
            L4:
                c.V0 = 0x801A0000u;
                // The byte at the current pointer, A1 + 3, is a bit number in the flag word at
                // 0x801A0000-0x50e0. If the bit is clear, the pointer is left at A1 + 2 and the
                // routine exits.
                c.V0 = r.ReadU32(c.V0-0x514c);
                c.V1 = 0x801A0000u;
                c.V1 = r.ReadU32(c.V1-0x50e0);
                c.V0 = r.ReadU8(c.V0 + 0x0000);
                c.V0 = c.V1 >> (int)(c.V0 & 31);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.V0 = c.A1 + 4;
                    goto L1;
                }
                c.V0 = c.A1 + 4;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.V0 = r.ReadU8(c.A1 + 0x0003);
                // If the bit is set it is cleared and the record consumed. The shift masks the bit
                // number to 0..31.
                c.V0 = c.S2 << (int)(c.V0 & 31);
                c.V0 = ~(c.V0);
                c.V0 = c.V0 & c.V1;
                c.At = 0x801A0000u;
                r.WriteU32(c.At-0x50e0, c.V0);
                continue;
            L5:
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.V0 = r.ReadU8(c.A1 + 0x0003);
                c.V1 = 0x801A0000u;
                c.V1 = r.ReadU32(c.V1-0x50e0);
                // Command 3 sets the bit and never waits, and the loop goes straight on to the
                // next record. Only the low five bits of the number count, so 35 sets bit 3.
                c.V0 = c.S2 << (int)(c.V0 & 31);
                c.V0 = c.V0 | c.V1;
                c.At = 0x801A0000u;
                r.WriteU32(c.At-0x50e0, c.V0);
            }
        L6:
            c.RA = r.ReadU32(c.SP + 0x001c);
            c.S2 = r.ReadU32(c.SP + 0x0018);
            c.S1 = r.ReadU32(c.SP + 0x0014);
            c.S0 = r.ReadU32(c.SP + 0x0010);
            c.SP = c.SP + 0x20;
        }
        public static bool ScaleCutsceneAvatar_mar(CpuContext c, IMemory m) {
            if (!ScriptMemory.Enabled("mar", m, true)) return true;
            ScaleCutsceneAvatar_mar_Body(c, m);
            return false;
        }
        /// <summary>
        /// Moves the five text rows up by the low byte of A0 and collapses one of them, once per
        /// call. L32 in MAR_EntityCutscene calls it with 2 until -0x517c reaches 6.
        /// </summary>
        private static void ScaleCutsceneAvatar_mar_Body(CpuContext c, IMemory m) {
            var r = new ScriptMemory(m, "mar", 0x8019AE74u, true);
            c.V0 = 0x801A0000u;
            c.V0 = (uint)(short)r.ReadU16(c.V0-0x517e);
            // The row to shrink is the line number plus LineCount minus VisibleLines, reduced mod
            // 5 by repeated subtraction, so 7 gives 2. A value below 5, including a negative one,
            // is used as is.
            c.A3 = c.V0 + (uint)(r.LineCount - DialogueGlyphs.VisibleLines(r));
            c.V0 = ((int)c.A3 < 5) ? 1u : 0u;
            if (c.V0 == 0) {
                c.A3 = c.A3 - 5;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = ((int)c.A3 < 5) ? 1u : 0u;
                    if (c.V0 != 0) {
                        break;
                    }
                    c.A3 = c.A3 - 5;
                }
                // This subtract-and-add pair leaves A3 unchanged.
                c.A3 = c.A3 - 5;
                c.A3 = c.A3 + 5;
            }
            // When the halfword at +0x2e of the structure pointed to by 0x80070000-0x3c48 is
            // nonzero, the selected row is not touched. Only the other rows move.
            c.V0 = 0x80070000u;
            c.V0 = r.ReadU32(c.V0-0x3c48);
            c.V0 = r.ReadU16(c.V0 + 0x002e);
            if (c.V0 != 0) {
                c.V1 = 0;
            } else {
                c.V1 = 0;
                c.V0 = c.A3 << 2;
                c.At = 0x801A0000u;
                c.At = c.At + c.V0;
                c.A1 = r.ReadU32(c.At-0x5174);
                // The selected row loses A0 from its height byte +25 and gains A0 in +13. When the
                // height reaches 0 the +0x2e halfword is incremented and the row hidden.
                c.V0 = r.ReadU8(c.A1 + 0x0019);
                c.V0 = c.V0 - c.A0;
                r.WriteU8(c.A1 + 25, (byte)(c.V0));
                c.V0 = r.ReadU8(c.A1 + 13);
                c.V1 = r.ReadU8(c.A1 + 25);
                c.V0 = c.A0 + c.V0;
                if (c.V1 != 0) {
                    // +13 is a byte and wraps past 255.
                    r.WriteU8(c.A1 + 13, (byte)(c.V0));
                } else {
                    r.WriteU8(c.A1 + 13, (byte)(c.V0));
                    c.V0 = 0x80070000u;
                    c.V0 = r.ReadU32(c.V0-0x3c48);
                    c.V1 = r.ReadU16(c.V0 + 0x002e);
                    c.V1 = c.V1 + 1;
                    r.WriteU16(c.V0 + 0x002e, (ushort)(c.V1));
                    c.V0 = 8;
                    r.WriteU16(c.A1 + 50, (ushort)(c.V0));
                }
                c.V1 = 0;
            }
            c.A0 = c.A0 & 255;
            c.A2 = 0x801A0000u;
            c.A2 = c.A2-0x5174;
            // The other four rows move up by the low byte of A0. The index equal to A3 is skipped.
            while (true) {
                Interrupts.Poll(c, m);
                if (c.V1 != c.A3) {
                    // Rows are read from the array at -0x5174, four bytes apart, in line-number
                    // order.
                    c.A1 = r.ReadU32(c.A2 + 0x0000);
                    c.V0 = r.ReadU16(c.A1 + 0x000a);
                    c.V0 = c.V0 - c.A0;
                    // y at +10 is a halfword and wraps below 0.
                    r.WriteU16(c.A1 + 10, (ushort)(c.V0));
                }
                c.V1 = c.V1 + 1;
                c.V0 = ((int)c.V1 < 5) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.A2 = c.A2 + 4;
            }
            c.A2 = c.A2 + 4;
            c.V1 = 0x801A0000u;
            // -0x517c counts these calls. With A0 = 2, six calls move the rows 12, one line
            // spacing.
            c.V1 = c.V1-0x517c;
            c.V0 = r.ReadU16(c.V1 + 0x0000);
            c.V0 = c.V0 + 1;
            r.WriteU16(c.V1 + 0x0000, (ushort)(c.V0));
        }
        public static bool MAR_EntityCutscene(CpuContext c, IMemory m) {
            if (!ScriptMemory.Enabled("mar", m, true)) return true;
            MAR_EntityCutscene_Body(c, m);
            return false;
        }
        /// <summary>
        /// Per-frame handler for the cutscene entity in A0, kept in S2. +44 is the step and +46 the
        /// substep. Steps 0 to 7 come from the table at 0x80190000-0x5614. The script interpreter
        /// reads opcodes through the pointer at 0x801A0000-0x518c until one of them ends the frame.
        /// </summary>
        private static void MAR_EntityCutscene_Body(CpuContext c, IMemory m) {
            var r = new ScriptMemory(m, "mar", 0x8019AE74u, true);
            // This 0x48 frame saves S0 through S5 and RA. Every step ends at L47, which pops it,
            // and any new exit must do the same.
            c.SP = c.SP-0x48;
            r.WriteU32(c.SP + 0x30, c.S2);
            c.S2 = c.A0;
            r.WriteU32(c.SP + 0x40, c.RA);
            r.WriteU32(c.SP + 0x3c, c.S5);
            r.WriteU32(c.SP + 0x38, c.S4);
            r.WriteU32(c.SP + 0x34, c.S3);
            r.WriteU32(c.SP + 0x2c, c.S1);
            r.WriteU32(c.SP + 0x28, c.S0);
            c.V0 = r.ReadU16(c.S2 + 44);
            // The check on bit 0x800 below is made only when all of these hold: a step has
            // started, -0x50d4 is set, the word at -0x5190 is zero, and either bit 128 at
            // 0x80040000-0x34fc is set or the word at 0x80040000-0x4220 is nonzero.
            if (c.V0 != 0) {
                c.V0 = 0x801A0000u;
                c.V0 = r.ReadU32(c.V0-0x50d4);
                if (c.V0 != 0) {
                    c.V0 = 0x801A0000u;
                    c.V0 = r.ReadU32(c.V0-0x5190);
                    if (c.V0 == 0) {
                        c.V0 = 0x80040000u;
                        c.V0 = r.ReadU32(c.V0-0x34fc);
                        c.V0 = c.V0 & 128;
                        if (c.V0 == 0) {
                            c.V0 = 0x80040000u;
                            c.V0 = r.ReadU32(c.V0-0x4220);
                            if (c.V0 == 0) {
                                goto L0;
                            }
                        }
                        c.V0 = 0x80090000u;
                        c.V0 = r.ReadU16(c.V0 + 0x7494);
                        c.V0 = c.V0 & 2048;
                        // When bit 0x800 of the halfword at 0x80097494 is set, -0x5190 becomes 1
                        // and the group at +100 is freed. Bit 0x800000 at +52 is toggled. The
                        // groups at -0x5158 and -0x515c are freed unless they hold -1. The
                        // function at -0x3824 is called with 10, and the entity returns to step 1,
                        // substep 0.
                        if (c.V0 == 0) {
                            c.V0 = 1;
                        } else {
                            c.V0 = 1;
                            c.S0 = 0x80040000u;
                            c.S0 = c.S0-0x384c;
                            c.A0 = r.ReadU32(c.S2 + 100);
                            c.V1 = r.ReadU32(c.S0 + 0x0000);
                            c.At = 0x801A0000u;
                            // -0x5190 = 1 is skip mode. The interpreter stops honouring delays and
                            // waits and passes over drawing, and most opcodes then continue in the
                            // same frame.
                            r.WriteU32(c.At-0x5190, c.V0);
                            // S1 = -1 is the unallocated marker that both group slots are compared
                            // against.
                            c.S1 = 0xFFFFFFFFu;
                            c.RA = 0x8018B910u;
                            Dispatcher.Call(c, m, c.V1);
                            c.V0 = r.ReadU32(c.S2 + 52);
                            c.V1 = 0x00800000;
                            c.V0 = c.V0 ^ c.V1;
                            r.WriteU32(c.S2 + 52, c.V0);
                            c.A0 = 0x801A0000u;
                            c.A0 = r.ReadU32(c.A0-0x5158);
                            if (c.A0 != c.S1) {
                                // A0 already holds the index just read, and it is the argument to
                                // the freeing call through -0x384c.
                                c.V0 = r.ReadU32(c.S0 + 0x0000);
                                c.RA = 0x8018B944u;
                                Dispatcher.Call(c, m, c.V0);
                            }
                            c.A0 = 0x801A0000u;
                            c.A0 = r.ReadU32(c.A0-0x515c);
                            if (c.A0 != c.S1) {
                                c.V0 = r.ReadU32(c.S0 + 0x0000);
                                c.RA = 0x8018B968u;
                                Dispatcher.Call(c, m, c.V0);
                            }
                            c.V0 = 0x80040000u;
                            c.V0 = r.ReadU32(c.V0-0x3824);
                            c.A0 = 10;
                            c.RA = 0x8018B97Cu;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = 1;
                            r.WriteU16(c.S2 + 44, (ushort)(c.V0));
                            r.WriteU16(c.S2 + 46, 0);
                        }
                    }
                }
            L0:
                c.V0 = r.ReadU16(c.S2 + 44);
                // CutsceneRun is driven from here only once step 0 is past and while the run flag
                // at -0x5150 is set. SetCutsceneEnd sets that flag. CutsceneRun's overflow path
                // and the opcode at L25 clear it.
                if (c.V0 != 0) {
                    c.V0 = 0x801A0000u;
                    c.V0 = r.ReadU16(c.V0-0x5150);
                    if (c.V0 != 0) {
                        c.RA = 0x8018B9B4u;
                        SoTN_mar.CutsceneRun_mar(c, m);
                    }
                }
            }
            // The step is read again because the skip path may have just set it to 1.
            c.V1 = r.ReadU16(c.S2 + 44);
            // Steps 8 and above do nothing this frame.
            c.V0 = (c.V1 < 8) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 0x80190000u;
                c.At = c.At + c.V0;
                c.V0 = r.ReadU32(c.At-0x5614);
                // Table entries are code addresses mapped to labels. An address not listed is
                // passed to Dispatcher.Call.
                switch (c.V0)
                {
                case 0x8018B9E0u: goto L1;
                case 0x8018BA60u: goto L2;
                case 0x8018BA74u: goto L3;
                case 0x8018BAD8u: goto L4;
                case 0x8018BAE4u: goto L5;
                case 0x8018BB90u: goto L6;
                case 0x8018BBBCu: goto L7;
                case 0x8018BBECu: goto L8;
                case 0x8018BC2Cu: goto L9;
                case 0x8018BD64u: goto L11;
                case 0x8018BDDCu: goto L12;
                case 0x8018BE70u: goto L13;
                case 0x8018BE98u: goto L14;
                case 0x8018BEC0u: goto L16;
                case 0x8018BEF8u: goto L17;
                case 0x8018BF40u: goto L19;
                case 0x8018BF9Cu: goto L20;
                case 0x8018C000u: goto L21;
                case 0x8018C060u: goto L23;
                case 0x8018C0ACu: goto L24;
                case 0x8018C0E0u: goto L25;
                case 0x8018C0F0u: goto L26;
                case 0x8018C1B0u: goto L27;
                case 0x8018C1ECu: goto L28;
                case 0x8018C20Cu: goto L29;
                case 0x8018C248u: goto L30;
                case 0x8018C354u: goto L32;
                case 0x8018C388u: goto L33;
                case 0x8018C44Cu: goto L34;
                case 0x8018C4E4u: goto L35;
                case 0x8018C7CCu: goto L41;
                case 0x8018C8A4u: goto L45;
                case 0x8018C8E4u: goto L47;
                case 0x8018CAF8u: goto L48;
                case 0x8018CB2Cu: goto L49;
                case 0x8018CB50u: goto L50;
                case 0x8018CB78u: goto L51;
                case 0x8018CBB0u: goto L52;
                case 0x8018CBE8u: goto L53;
                case 0x8018CC20u: goto L54;
                case 0x8018CC38u: goto L55;
                case 0x8018CC68u: goto L58;
                case 0x8018CCA0u: goto L59;
                case 0x8018CCD8u: goto L60;
                case 0x8018CD10u: goto L61;
                case 0x8018CD48u: goto L62;
                case 0x8018CD78u: goto L63;
                case 0x8018CE2Cu: goto L65;
                case 0x8018CE88u: goto L66;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
            L1:
                c.V0 = 0x80040000u;
                // When the word at 0x80040000-0x3660 is nonzero, the cutscene is never set up. The
                // entity is destroyed at L46 and nothing is allocated.
                c.V0 = r.ReadU32(c.V0-0x3660);
                if (c.V0 != 0) {
                    c.A0 = c.S2;
                    goto L46;
                }
                c.A0 = c.S2;
                c.A0 = 0x80180000u;
                // 0x80181424 is the script address handed to SetCutsceneScript, which passes it
                // through DialogueScripts.ResolveStart.
                c.A0 = c.A0 + 0x1424;
                c.RA = 0x8018BA04u;
                // SetCutsceneScript returns 1 on success. On 0 the step stays 0 and setup is
                // retried on the next frame.
                SoTN_mar.SetCutsceneScript_mar(c, m);
                c.V0 = c.V0 & 255;
                if (c.V0 == 0) {
                    c.A0 = 0x00800000;
                    goto L47;
                }
                c.A0 = 0x00800000;
                c.A0 = c.A0 | 8192;
                // On success the flag word, -0x50d4 and -0x5190 are cleared. The word at
                // 0x80040000-0x38fc becomes 1, and L45 clears it again. The entity flags gain
                // 0x802000.
                c.V0 = r.ReadU32(c.S2 + 52);
                c.V1 = 1;
                c.At = 0x801A0000u;
                r.WriteU32(c.At-0x50e0, 0);
                c.At = 0x801A0000u;
                r.WriteU32(c.At-0x50d4, 0);
                c.At = 0x801A0000u;
                r.WriteU32(c.At-0x5190, 0);
                c.At = 0x80040000u;
                r.WriteU32(c.At-0x38fc, c.V1);
                c.V0 = c.V0 | c.A0;
                r.WriteU32(c.S2 + 52, c.V0);
                c.V0 = r.ReadU16(c.S2 + 44);
                c.V1 = 0x801A0000u;
                c.V1 = r.ReadU32(c.V1-0x5154);
                // The step moves from 0 to 1 only on this successful path.
                c.V0 = c.V0 + 1;
                r.WriteU16(c.S2 + 44, (ushort)(c.V0));
                // The group index from -0x5154 goes to +100. The skip handling frees it from
                // there.
                r.WriteU32(c.S2 + 100, c.V1);
                goto L47;
            L2:
                c.S4 = 0x801A0000u;
                c.S4 = c.S4-0x5176;
                c.S1 = c.S4-22;
                c.S0 = c.S4-12;
                c.S3 = c.S4-18;
            L3:
                Interrupts.Poll(c, m);
                // A nonzero delay stalls the interpreter one frame per unit, counted down at L43.
                // While -0x5190 is nonzero the script runs on without waiting.
                c.V0 = r.ReadU8(c.S4 + 0x0000);
                if (c.V0 != 0) {
                    c.V0 = 0x801A0000u;
                    c.V0 = r.ReadU32(c.V0-0x5190);
                    if (c.V0 == 0) {
                        goto L43;
                    }
                }
                // Opcodes below 25 dispatch through the table at 0x80190000-0x55f4. Codes 25 and
                // above are glyphs, drawn at L31.
                c.V1 = r.ReadU32(c.S1 + 0x0000);
                c.V0 = c.V1 + 1;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                // The pointer moves past the opcode byte before dispatch, so every handler finds
                // its first operand at the pointer.
                c.A1 = r.ReadU8(c.V1 + 0x0000);
                c.A0 = c.A1 & 65535;
                c.V0 = (c.A0 < 25) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = c.A0 << 2;
                    goto L31;
                }
                c.V0 = c.A0 << 2;
                c.At = 0x80190000u;
                c.At = c.At + c.V0;
                c.V0 = r.ReadU32(c.At-0x55f4);
                switch (c.V0)
                {
                // An entry that points at the loop head is an opcode with no effect. Its byte is
                // consumed and the next one is read at once.
                case 0x8018BA74u: goto L3;
                case 0x8018BAD8u: goto L4;
                case 0x8018BAE4u: goto L5;
                case 0x8018BB90u: goto L6;
                case 0x8018BBBCu: goto L7;
                case 0x8018BBECu: goto L8;
                case 0x8018BC2Cu: goto L9;
                case 0x8018BD64u: goto L11;
                case 0x8018BDDCu: goto L12;
                case 0x8018BE70u: goto L13;
                case 0x8018BE98u: goto L14;
                case 0x8018BEC0u: goto L16;
                case 0x8018BEF8u: goto L17;
                case 0x8018BF40u: goto L19;
                case 0x8018BF9Cu: goto L20;
                case 0x8018C000u: goto L21;
                case 0x8018C060u: goto L23;
                case 0x8018C0ACu: goto L24;
                case 0x8018C0E0u: goto L25;
                case 0x8018C0F0u: goto L26;
                case 0x8018C1B0u: goto L27;
                case 0x8018C1ECu: goto L28;
                case 0x8018C20Cu: goto L29;
                case 0x8018C248u: goto L30;
                // An entry that points at L47 consumes its opcode and ends the frame with nothing
                // else changed.
                case 0x8018C8E4u: goto L47;
                case 0x8018CAF8u: goto L48;
                case 0x8018CB2Cu: goto L49;
                case 0x8018CB50u: goto L50;
                case 0x8018CB78u: goto L51;
                case 0x8018CBB0u: goto L52;
                case 0x8018CBE8u: goto L53;
                case 0x8018CC20u: goto L54;
                case 0x8018CC38u: goto L55;
                case 0x8018CC68u: goto L58;
                case 0x8018CCA0u: goto L59;
                case 0x8018CCD8u: goto L60;
                case 0x8018CD10u: goto L61;
                case 0x8018CD48u: goto L62;
                case 0x8018CD78u: goto L63;
                case 0x8018CE2Cu: goto L65;
                case 0x8018CE88u: goto L66;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
            L4:
                c.V0 = 7;
                r.WriteU16(c.S2 + 44, (ushort)(c.V0));
                goto L47;
            L5:
                c.V0 = 0x801A0000u;
                // In skip mode the line break only consumes its byte.
                c.V0 = r.ReadU32(c.V0-0x5190);
                if (c.V0 != 0) {
                    goto L3;
                }
                // The x halfword returns to the value at -0x5180. The base y at -0x5186 moves down
                // 12 only while bit 0 of -0x517a is clear.
                c.V0 = r.ReadU16(c.S0 + 0x0008);
                c.V1 = r.ReadU16(c.S0 + 0x0002);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    r.WriteU16(c.S0 + 0x0000, (ushort)(c.V1));
                } else {
                    r.WriteU16(c.S0 + 0x0000, (ushort)(c.V1));
                    // S0 - 4 is -0x5186, the base y that CutsceneUnk4 gives the new row.
                    c.V0 = r.ReadU16(c.S0 - 4);
                    c.V0 = c.V0 + 12;
                    r.WriteU16(c.S0 - 4, (ushort)(c.V0));
                }
                // The line number at -0x517e wraps to 0 after 4, matching the five rows.
                c.V0 = r.ReadU16(c.S0 + 0x0004);
                c.V0 = c.V0 + 1;
                r.WriteU16(c.S0 + 0x0004, (ushort)(c.V0));
                // The line number is compared as a signed halfword, so the wrap to 0 happens when
                // it reaches 5.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)(((int)c.V0) >> 16);
                c.V0 = ((int)c.V0 < 5) ? 1u : 0u;
                if (c.V0 == 0) {
                    r.WriteU16(c.S0 + 0x0004, 0);
                }
                c.RA = 0x8018BB4Cu;
                // CutsceneUnk4 must run after the line number changes, since it clears and places
                // the new row.
                SoTN_mar.CutsceneUnk4_mar(c, m);
                c.V1 = r.ReadU16(c.S0 + 0x0008);
                c.V0 = c.V1 & 1;
                // The first four lines keep parsing in the same frame. After the fourth, bit 0 is
                // set for good, the counter at -0x517c is cleared and the step advances.
                if (c.V0 == 0) {
                    c.V0 = (uint)(short)r.ReadU16(c.S0 + 0x0004);
                    c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = c.V1 | 1;
                        goto L3;
                    }
                    c.V0 = c.V1 | 1;
                    r.WriteU16(c.S0 + 0x0008, (ushort)(c.V0));
                }
                // S0 + 6 is -0x517c. It is cleared so that the count L32 compares against 6 starts
                // from 0.
                r.WriteU16(c.S0 + 0x0006, 0);
                c.V0 = r.ReadU16(c.S2 + 44);
                r.WriteU16(c.S2 + 46, 0);
                c.V0 = c.V0 + 1;
                r.WriteU16(c.S2 + 44, (ushort)(c.V0));
                goto L47;
            L6:
                c.V0 = 0x801A0000u;
                // One operand byte becomes the per-glyph delay at -0x5175.
                c.V0 = r.ReadU32(c.V0-0x518c);
                c.V1 = c.V0 + 1;
                c.At = 0x801A0000u;
                r.WriteU32(c.At-0x518c, c.V1);
                c.V0 = r.ReadU8(c.V0 + 0x0000);
                c.At = 0x801A0000u;
                r.WriteU8(c.At-0x5175, (byte)(c.V0));
                goto L3;
            // One operand byte becomes the delay at -0x5176. Outside skip mode the frame ends here
            // and the countdown starts on the next call. In skip mode parsing goes on, and the
            // loop-head test ignores the delay.
            L7:
                c.V1 = r.ReadU32(c.S4 - 22);
                c.V0 = c.V1 + 1;
                r.WriteU32(c.S4 - 22, c.V0);
                c.V0 = r.ReadU8(c.V1 + 0x0000);
                c.V1 = 0x801A0000u;
                c.V1 = r.ReadU32(c.V1-0x5190);
                if (c.V1 != 0) {
                    r.WriteU8(c.S4 + 0x0000, (byte)(c.V0));
                    goto L3;
                }
                r.WriteU8(c.S4 + 0x0000, (byte)(c.V0));
                goto L47;
            L8:
                c.V0 = 0x801A0000u;
                c.V0 = r.ReadU32(c.V0-0x5190);
                // In skip mode the rows are left as they are and parsing continues.
                if (c.V0 != 0) {
                    c.V1 = 8;
                    goto L3;
                }
                c.V1 = 8;
                c.S1 = 0x801A0000u;
                // Hides the five rows starting at the node stored at -0x5174. The test is taken
                // before each write, so exactly five nodes are written.
                c.S1 = r.ReadU32(c.S1-0x5174);
                c.S0 = 0;
                c.S0 = c.S0 + 1;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = ((int)c.S0 < 5) ? 1u : 0u;
                    r.WriteU16(c.S1 + 50, (ushort)(c.V1));
                    c.S1 = r.ReadU32(c.S1 + 0x0000);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S0 = c.S0 + 1;
                }
                c.S0 = c.S0 + 1;
                goto L47;
            L9:
                c.V0 = 0x801A0000u;
                c.V0 = r.ReadU32(c.V0-0x5190);
                // In skip mode the two operand bytes are stepped over at L15.
                if (c.V0 != 0) {
                    goto L15;
                }
                // Two operands: the actor index, kept in S0 for the four table lookups below, and
                // a flag byte in T2.
                c.V1 = r.ReadU32(c.S1 + 0x0000);
                c.V0 = c.V1 + 1;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.S0 = r.ReadU8(c.V1 + 0x0000);
                c.V0 = c.V1 + 2;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.T2 = r.ReadU8(c.V1 + 0x0001);
                // S1 becomes the node stored at -0x5160, because -0x518c + 0x2c is that address.
                c.S1 = r.ReadU32(c.S1 + 0x002c);
                c.V0 = c.T2 & 1;
                c.V1 = c.S0 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                // u comes from the byte at 0x801805d4 plus bit 0 of the flag, and v from the byte
                // at 0x801805d8 plus the same bit.
                c.A0 = r.ReadU8(c.At + 0x05d4);
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.A1 = r.ReadU8(c.At + 0x05d8);
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                // Bit 0 of the flag byte picks one of two u/v pairs, and the halfword table at
                // 0x801805dc gives +14 per actor.
                c.V1 = r.ReadU16(c.At + 0x05dc);
                c.V0 = 144;
                r.WriteU16(c.S1 + 26, (ushort)(c.V0));
                // Bit 7 swaps the left and right u. With u = 0 the edges are 0 and 47, and 47 and
                // 0 when bit 7 is set. v spans 72.
                c.V0 = c.T2 & 128;
                if (c.V0 == 0) {
                    r.WriteU16(c.S1 + 14, (ushort)(c.V1));
                } else {
                    r.WriteU16(c.S1 + 14, (ushort)(c.V1));
                    c.V1 = c.A0;
                    c.V0 = c.V1 + 47;
                    goto L10;
                }
                c.V0 = c.A0;
                c.V1 = c.V0 + 47;
            L10:
                r.WriteU8(c.S1 + 36, (byte)(c.V0));
                r.WriteU8(c.S1 + 12, (byte)(c.V0));
                r.WriteU8(c.S1 + 48, (byte)(c.V1));
                r.WriteU8(c.S1 + 24, (byte)(c.V1));
                c.V0 = c.A1;
                c.V1 = c.V0 + 72;
                r.WriteU8(c.S1 + 25, (byte)(c.V0));
                r.WriteU8(c.S1 + 13, (byte)(c.V0));
                r.WriteU8(c.S1 + 49, (byte)(c.V1));
                r.WriteU8(c.S1 + 37, (byte)(c.V1));
                // Corners sit 30 left of -0x5188 and 36 below -0x5184.
                c.V0 = r.ReadU16(c.S3 + 0x0000);
                c.V0 = c.V0 - 30;
                r.WriteU16(c.S1 + 44, (ushort)(c.V0));
                r.WriteU16(c.S1 + 32, (ushort)(c.V0));
                r.WriteU16(c.S1 + 20, (ushort)(c.V0));
                r.WriteU16(c.S1 + 8, (ushort)(c.V0));
                c.V0 = r.ReadU16(c.S3 + 0x0004);
                c.V0 = c.V0 + 36;
                r.WriteU16(c.S1 + 46, (ushort)(c.V0));
                r.WriteU16(c.S1 + 34, (ushort)(c.V0));
                r.WriteU16(c.S1 + 22, (ushort)(c.V0));
                r.WriteU16(c.S1 + 10, (ushort)(c.V0));
                c.V0 = c.S0 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.V0 = r.ReadU16(c.At + 0x05e8);
                // The per-actor halfword from 0x801805e8 goes to -0x5178 (S3 + 16), which
                // CutsceneUnk4 copies into each row.
                r.WriteU16(c.S3 + 16, (ushort)(c.V0));
                c.RA = 0x8018BD30u;
                // CutsceneUnk1 must precede CutsceneUnk4, which reads the row y it resets.
                SoTN_mar.CutsceneUnk1_mar(c, m);
                c.RA = 0x8018BD38u;
                SoTN_mar.CutsceneUnk4_mar(c, m);
                // The name is drawn for the same actor index with this entity as A1. A failed
                // allocation in DrawCutsceneActorName therefore destroys the cutscene entity
                // itself.
                c.A0 = c.S0 & 65535;
                c.A1 = c.S2;
                c.V0 = 510;
                // +38 = 510 and +50 = 0 show the portrait node as soon as it is placed.
                r.WriteU16(c.S1 + 38, (ushort)(c.V0));
                r.WriteU16(c.S1 + 50, 0);
                c.RA = 0x8018BD50u;
                SoTN_mar.DrawCutsceneActorName_mar(c, m);
                c.V0 = 6;
                // -0x517c = 6 is the frame count of the opening at L33.
                r.WriteU16(c.S3 + 12, (ushort)(c.V0));
                c.V0 = 3;
                r.WriteU16(c.S2 + 44, (ushort)(c.V0));
                goto L47;
            L11:
                c.V0 = 0x801A0000u;
                c.V0 = r.ReadU32(c.V0-0x5190);
                if (c.V0 != 0) {
                    c.V1 = 8;
                    goto L3;
                }
                c.V1 = 8;
                c.S1 = 0x801A0000u;
                c.S1 = r.ReadU32(c.S1-0x5174);
                c.S0 = 0;
                c.S0 = c.S0 + 1;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = ((int)c.S0 < 5) ? 1u : 0u;
                    r.WriteU16(c.S1 + 50, (ushort)(c.V1));
                    c.S1 = r.ReadU32(c.S1 + 0x0000);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S0 = c.S0 + 1;
                }
                c.S0 = c.S0 + 1;
                // The name group is freed, then its slot is set to -1 so the skip handling does
                // not free it again.
                c.S0 = 0x801A0000u;
                c.S0 = c.S0-0x5158;
                c.A0 = r.ReadU32(c.S0 + 0x0000);
                c.V0 = 0x80040000u;
                c.V0 = r.ReadU32(c.V0-0x384c);
                c.RA = 0x8018BDBCu;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 0xFFFFFFFFu;
                r.WriteU32(c.S0 + 0x0000, c.V0);
                c.V0 = 6;
                c.At = 0x801A0000u;
                r.WriteU16(c.At-0x517c, (ushort)(c.V0));
                c.V0 = 4;
                r.WriteU16(c.S2 + 44, (ushort)(c.V0));
                goto L47;
            L12:
                c.V0 = 0x801A0000u;
                c.V0 = r.ReadU32(c.V0-0x5190);
                if (c.V0 != 0) {
                    goto L15;
                }
                // Two operand bytes give the halfwords at -0x5188 and -0x5184. The third node's
                // corners follow them, 72 apart.
                c.V1 = r.ReadU32(c.S3 - 4);
                // S3 + 0x28 is -0x5160, and the link read below moves on to the node after it.
                c.S1 = r.ReadU32(c.S3 + 0x0028);
                c.V0 = c.V1 + 1;
                r.WriteU32(c.S3 - 4, c.V0);
                c.A0 = r.ReadU8(c.V1 + 0x0000);
                c.V0 = c.V1 + 2;
                r.WriteU32(c.S3 - 4, c.V0);
                // The first operand goes to -0x5188 (S3) and the second to -0x5184 (S3 + 4).
                r.WriteU16(c.S3 + 0, (ushort)(c.A0));
                c.V0 = r.ReadU8(c.V1 + 0x0001);
                r.WriteU16(c.S3 + 0x0004, (ushort)(c.V0));
                c.S1 = r.ReadU32(c.S1 + 0x0000);
                r.WriteU16(c.S1 + 22, (ushort)(c.V0));
                r.WriteU16(c.S1 + 10, (ushort)(c.V0));
                c.V0 = r.ReadU16(c.S3 + 0x0004);
                c.V0 = c.V0 + 72;
                r.WriteU16(c.S1 + 46, (ushort)(c.V0));
                r.WriteU16(c.S1 + 34, (ushort)(c.V0));
                c.V0 = r.ReadU16(c.S3 + 0x0004);
                // The node after that sits one pixel above the new y and gets +12 = 246. -0x517c =
                // 24 and substep 0 are set together with step 5.
                c.S1 = r.ReadU32(c.S1 + 0x0000);
                c.V0 = c.V0 - 1;
                r.WriteU16(c.S1 + 10, (ushort)(c.V0));
                c.V0 = 246;
                r.WriteU8(c.S1 + 12, (byte)(c.V0));
                c.V0 = 24;
                r.WriteU16(c.S3 + 12, (ushort)(c.V0));
                c.V0 = 5;
                r.WriteU16(c.S2 + 44, (ushort)(c.V0));
                r.WriteU16(c.S2 + 46, 0);
                goto L47;
            L13:
                c.V0 = 0x801A0000u;
                c.V0 = r.ReadU32(c.V0-0x5190);
                if (c.V0 != 0) {
                    c.V0 = 24;
                    goto L3;
                }
                // Takes no operands. It sets the same count of 24 as the previous opcode, with
                // step 6.
                c.V0 = 24;
                c.At = 0x801A0000u;
                r.WriteU16(c.At-0x517c, (ushort)(c.V0));
                c.V0 = 6;
                r.WriteU16(c.S2 + 44, (ushort)(c.V0));
                goto L47;
            L14:
                c.V0 = 0x801A0000u;
                c.V0 = r.ReadU32(c.V0-0x5190);
                // Outside skip mode this opcode shares L27.
                if (c.V0 == 0) {
                    goto L27;
                }
            L15:
                c.V0 = r.ReadU32(c.S1 + 0x0000);
                c.V0 = c.V0 + 2;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                goto L3;
            L16:
                c.V0 = 0x801A0000u;
                c.V0 = r.ReadU32(c.V0-0x5190);
                if (c.V0 != 0) {
                    goto L3;
                }
                c.V0 = 0x80040000u;
                c.V0 = r.ReadU32(c.V0-0x3808);
                c.RA = 0x8018BEE8u;
                Dispatcher.Call(c, m, c.V0);
                // The opcode repeats every frame until the call through 0x80040000-0x3808 returns
                // nonzero.
                if (c.V0 != 0) {
                    goto L3;
                }
                goto L18;
            L17:
                c.V0 = 0x801A0000u;
                c.V0 = r.ReadU32(c.V0-0x5190);
                if (c.V0 != 0) {
                    goto L3;
                }
                c.V0 = 0x80040000u;
                c.V0 = r.ReadU32(c.V0-0x3808);
                c.RA = 0x8018BF20u;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 1;
                // This one repeats while that call returns 1.
                if (c.V0 != c.V1) {
                    goto L3;
                }
            L18:
                c.V0 = r.ReadU32(c.S1 + 0x0000);
                c.V0 = c.V0 - 1;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                goto L47;
            L19:
                c.V1 = r.ReadU32(c.S1 + 0x0000);
                c.V0 = c.V1 + 1;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.T1 = r.ReadU8(c.V1 + 0x0000);
                c.V0 = c.V1 + 2;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.A1 = r.ReadU8(c.V1 + 0x0001);
                c.V0 = c.V1 + 3;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.A0 = r.ReadU8(c.V1 + 0x0002);
                c.V0 = c.V1 + 4;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                // Four bytes combine nibble-wise, as ((b0 << 4 | b1) << 4 | b2) << 4 | b3.
                // SetCutsceneEnd adds 0x100000, so bytes 1, 2, 3, 4 give 0x101234.
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A1;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.A0 = r.ReadU8(c.V1 + 0x0003);
                c.T1 = c.T1 << 4;
                c.A0 = c.T1 | c.A0;
                c.RA = 0x8018BF94u;
                // Parsing continues after SetCutsceneEnd, so the run flag it sets takes effect
                // from the next call of this method.
                SoTN_mar.SetCutsceneEnd_mar(c, m);
                goto L3;
            L20:
                c.V1 = r.ReadU32(c.S1 + 0x0000);
                c.V0 = c.V1 + 1;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.T1 = r.ReadU8(c.V1 + 0x0000);
                c.V0 = c.V1 + 2;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.A0 = r.ReadU8(c.V1 + 0x0001);
                c.V0 = c.V1 + 3;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.V0 = r.ReadU8(c.V1 + 0x0002);
                c.A1 = c.V1 + 4;
                r.WriteU32(c.S1 + 0x0000, c.A1);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = r.ReadU8(c.V1 + 0x0003);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                // The halfword at the composed address selects a 4-byte entry in a table that
                // starts right after the operands. Value 2 reads at A1 + 8.
                c.V1 = r.ReadU16(c.T1 + 0x0000);
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.A1;
                goto L22;
            L21:
                c.V1 = r.ReadU32(c.S1 + 0x0000);
            // L21 takes the jump target right after the opcode. L20 first indexes a table with a
            // halfword read from memory. Both then share this four-nibble decode.
            L22:
                c.V0 = c.V1 + 1;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.T1 = r.ReadU8(c.V1 + 0x0000);
                c.V0 = c.V1 + 2;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.A0 = r.ReadU8(c.V1 + 0x0001);
                c.V0 = c.V1 + 3;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.V0 = r.ReadU8(c.V1 + 0x0002);
                c.V1 = 0x801A0000u;
                c.V1 = r.ReadU32(c.V1-0x518c);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                // The fourth byte is read through the live pointer. The composed value plus
                // 0x100000 replaces the pointer, so this is a jump.
                c.V0 = r.ReadU8(c.V1 + 0x0000);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = 0x00100000;
                c.V0 = c.T1 + c.V0;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                goto L3;
            L23:
                c.V0 = 0x801A0000u;
                c.V0 = r.ReadU32(c.V0-0x518c);
                c.A0 = 0x801A0000u;
                c.A0 = r.ReadU32(c.A0-0x50e0);
                // The bit number is the byte at the pointer, read without moving the pointer. The
                // pointer passes it only once the bit is set.
                c.V1 = r.ReadU8(c.V0 + 0x0000);
                c.V0 = c.A0 >> (int)(c.V1 & 31);
                c.V0 = c.V0 & 1;
                // Waits for the flag bit named by the next byte. While it is clear, the pointer
                // steps back one at L44. Once set, the bit is cleared and the byte consumed.
                if (c.V0 == 0) {
                    c.V0 = 1;
                    goto L44;
                }
                c.V0 = 1;
                c.V0 = c.V0 << (int)(c.V1 & 31);
                c.V0 = ~(c.V0);
                c.V1 = r.ReadU32(c.S1 + 0x0000);
                c.V0 = c.V0 & c.A0;
                c.At = 0x801A0000u;
                r.WriteU32(c.At-0x50e0, c.V0);
                c.V1 = c.V1 + 1;
                r.WriteU32(c.S1 + 0x0000, c.V1);
                goto L3;
            L24:
                c.V1 = r.ReadU32(c.S1 + 0x0000);
                // Sets the flag bit named by the next byte. Only its low five bits count, so 33
                // sets bit 1.
                c.A0 = 0x801A0000u;
                c.A0 = r.ReadU32(c.A0-0x50e0);
                c.V0 = c.V1 + 1;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.V1 = r.ReadU8(c.V1 + 0x0000);
                c.V0 = 1;
                c.V0 = c.V0 << (int)(c.V1 & 31);
                c.V0 = c.V0 | c.A0;
                c.At = 0x801A0000u;
                r.WriteU32(c.At-0x50e0, c.V0);
                goto L3;
            L25:
                c.At = 0x801A0000u;
                r.WriteU16(c.At-0x5150, 0);
                goto L3;
            L26:
                c.V0 = 0x801A0000u;
                c.V0 = r.ReadU32(c.V0-0x5190);
                if (c.V0 == 0) {
                    c.A1 = 1;
                } else {
                    c.A1 = 1;
                    c.V0 = r.ReadU32(c.S1 + 0x0000);
                    // In skip mode all 5 operand bytes are stepped over.
                    c.V0 = c.V0 + 5;
                    r.WriteU32(c.S1 + 0x0000, c.V0);
                    goto L3;
                }
                c.V1 = r.ReadU32(c.S1 + 0x0000);
                c.A2 = 0;
                c.V0 = c.V1 + 1;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.T1 = r.ReadU8(c.V1 + 0x0000);
                c.V0 = c.V1 + 2;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.T0 = r.ReadU8(c.V1 + 0x0001);
                c.V0 = c.V1 + 3;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.A3 = r.ReadU8(c.V1 + 0x0002);
                c.V0 = c.V1 + 4;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.A0 = r.ReadU8(c.V1 + 0x0003);
                c.V0 = c.V1 + 5;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.T2 = r.ReadU8(c.V1 + 0x0004);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.T0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A3;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                // The address is four nibble bytes plus 0x100000. The fifth byte indexes the
                // halfwords at 0x801805e4, and LoadTPage takes 256, 48 and 72 on the stack.
                c.A0 = 0x00100000;
                c.A0 = c.T1 + c.A0;
                c.V0 = c.T2 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.A3 = r.ReadU16(c.At + 0x05e4);
                c.V0 = 256;
                r.WriteU32(c.SP + 0x10, c.V0);
                c.V0 = 48;
                r.WriteU32(c.SP + 0x14, c.V0);
                c.V0 = 72;
                r.WriteU32(c.SP + 0x18, c.V0);
                c.RA = 0x8018C1A8u;
                SoTN_main.LoadTPage(c, m);
                goto L3;
            L27:
                c.V1 = r.ReadU32(c.S1 + 0x0000);
                c.V0 = c.V1 + 1;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.A1 = r.ReadU8(c.V1 + 0x0000);
                c.V0 = c.V1 + 2;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.A0 = r.ReadU8(c.V1 + 0x0001);
                c.V0 = 0x80040000u;
                // The same function is called with 10 on the skip path at the top of this method.
                c.V0 = r.ReadU32(c.V0-0x3824);
                // The argument is (first << 4) | second.
                c.A1 = c.A1 << 4;
                c.A0 = c.A0 | c.A1;
                c.RA = 0x8018C1E4u;
                Dispatcher.Call(c, m, c.V0);
                goto L3;
            L28:
                c.At = 0x801A0000u;
                r.WriteU32(c.At-0x50e0, 0);
                c.At = 0x801A0000u;
                r.WriteU32(c.At-0x5190, 0);
                c.At = 0x801A0000u;
                r.WriteU32(c.At-0x50d4, 0);
                goto L3;
            L29:
                c.V1 = r.ReadU32(c.S1 + 0x0000);
                c.V0 = c.V1 + 1;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                c.V1 = r.ReadU8(c.V1 + 0x0000);
                c.V0 = 1;
                c.V0 = c.V0 << (int)(c.V1 & 31);
                c.V1 = 0x801A0000u;
                c.V1 = r.ReadU32(c.V1-0x50e0);
                c.V0 = ~(c.V0);
                c.V0 = c.V0 & c.V1;
                c.At = 0x801A0000u;
                r.WriteU32(c.At-0x50e0, c.V0);
                goto L3;
            L30:
                c.V0 = 0x801A0000u;
                c.V0 = r.ReadU32(c.V0-0x518c);
                c.V1 = r.ReadU8(c.V0 + 0x0000);
                c.V0 = 0x801A0000u;
                c.V0 = r.ReadU32(c.V0-0x50e0);
                c.V0 = c.V0 >> (int)(c.V1 & 31);
                c.V0 = c.V0 & 1;
                // Like the wait at L23, but the bit is left set.
                if (c.V0 == 0) {
                    goto L44;
                }
                c.V0 = r.ReadU32(c.S1 + 0x0000);
                c.V0 = c.V0 + 1;
                r.WriteU32(c.S1 + 0x0000, c.V0);
                goto L3;
            L31:
                c.V0 = 0x801A0000u;
                c.V0 = r.ReadU32(c.V0-0x5190);
                // In skip mode nothing is drawn and the pointer ends one byte past the glyph code.
                if (c.V0 == 0) {
                    c.V0 = c.V1 + 2;
                } else {
                    c.V0 = c.V1 + 2;
                    r.WriteU32(c.S1 + 0x0000, c.V0);
                    goto L3;
                }
                // Each printed glyph reloads the delay byte at 0x801A0000-0x5176 from the byte
                // after it, 0x801A0000-0x5175. The speed opcode sets that byte and CutsceneUnk1
                // resets it to 8. S1 + 23 and S1 + 22 reach those bytes because S1 is
                // 0x801A0000-0x518c.
                c.V0 = r.ReadU8(c.S1 + 23);
                r.WriteU8(c.S1 + 22, (byte)(c.V0));
                // S5 is the stack rectangle passed to MoveImage. It is filled below only for codes
                // other than 32.
                c.S5 = c.SP + 0x20;
                c.V0 = 32;
                // Code 32 draws nothing but still advances x by 2.
                if (c.A0 != c.V0) {
                    c.A0 = c.S5;
                } else {
                    c.A0 = c.S5;
                    c.V1 = 0x801A0000u;
                    c.V1 = c.V1-0x5182;
                    c.V0 = r.ReadU16(c.V1 + 0x0000);
                    c.V0 = c.V0 + 2;
                    r.WriteU16(c.V1 + 0x0000, (ushort)(c.V0));
                    goto L47;
                }
                // The source rectangle is x = (code & 15) * 2 + 896, y = (code & 0xF0) / 2 + 240,
                // 2 wide and 8 high. Code 0x41 reads from (898, 272).
                c.V0 = c.A1 & 15;
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + 896;
                r.WriteU16(c.A0 + 0x0000, (ushort)(c.V0));
                c.V0 = c.A1 & 240;
                c.V0 = c.V0 >> 1;
                c.V0 = c.V0 + 240;
                r.WriteU16(c.A0 + 2, (ushort)(c.V0));
                c.V0 = 2;
                r.WriteU16(c.A0 + 4, (ushort)(c.V0));
                c.V0 = 8;
                r.WriteU16(c.A0 + 6, (ushort)(c.V0));
                c.V0 = 0x801A0000u;
                c.V0 = (uint)(short)r.ReadU16(c.V0-0x517e);
                c.A1 = 0x801A0000u;
                c.A1 = (uint)(short)r.ReadU16(c.A1-0x5182);
                c.A2 = c.V0 << 1;
                c.A2 = c.A2 + c.V0;
                c.A2 = c.A2 << 2;
                c.A2 = c.A2 + 0x180;
                c.A2 = c.A2 << 16;
                c.A2 = (uint)(((int)c.A2) >> 16);
                c.RA = 0x8018C334u;
                // MoveImage runs only when DialogueGlyphs.Draw returns false.
                if (!DialogueGlyphs.Draw(c, r)) {
                    SoTN_main.MoveImage(c, m);
                }
                // x always advances 2, matching the 2-wide source, whether Draw or MoveImage did
                // the copy. Each glyph ends the frame, so at most one character appears per call.
                c.V0 = 0x801A0000u;
                c.V0 = r.ReadU16(c.V0-0x5182);
                c.V0 = c.V0 + 2;
                c.At = 0x801A0000u;
                r.WriteU16(c.At-0x5182, (ushort)(c.V0));
                goto L47;
            L32:
                c.A0 = 2;
                c.RA = 0x8018C35Cu;
                // Each call moves the rows 2. Once the counter at -0x517c reaches 6 (12 pixels)
                // the step goes back by one.
                SoTN_mar.ScaleCutsceneAvatar_mar(c, m);
                c.V0 = 0x801A0000u;
                // -0x517c is compared as a signed halfword.
                c.V0 = (uint)(short)r.ReadU16(c.V0-0x517c);
                c.V0 = ((int)c.V0 < 6) ? 1u : 0u;
                if (c.V0 != 0) {
                    goto L47;
                }
                c.V0 = r.ReadU16(c.S2 + 44);
                c.V0 = c.V0 - 1;
                r.WriteU16(c.S2 + 44, (ushort)(c.V0));
                goto L47;
            // Each frame the box widens by 8 and grows by 12. Six frames give 48 by 72, the
            // portrait's u and v span.
            L33:
                c.S1 = 0x801A0000u;
                c.S1 = r.ReadU32(c.S1-0x5160);
                c.V0 = r.ReadU16(c.S1 + 32);
                c.A0 = r.ReadU16(c.S1 + 44);
                c.V1 = r.ReadU16(c.S1 + 22);
                c.A1 = r.ReadU16(c.S1 + 46);
                c.V0 = c.V0 - 4;
                c.A0 = c.A0 + 4;
                c.V1 = c.V1 - 6;
                c.A1 = c.A1 + 6;
                r.WriteU16(c.S1 + 32, (ushort)(c.V0));
                r.WriteU16(c.S1 + 8, (ushort)(c.V0));
                r.WriteU16(c.S1 + 44, (ushort)(c.A0));
                r.WriteU16(c.S1 + 20, (ushort)(c.A0));
                r.WriteU16(c.S1 + 22, (ushort)(c.V1));
                r.WriteU16(c.S1 + 10, (ushort)(c.V1));
                r.WriteU16(c.S1 + 46, (ushort)(c.A1));
                r.WriteU16(c.S1 + 34, (ushort)(c.A1));
                c.V0 = 0x801A0000u;
                c.V0 = r.ReadU16(c.V0-0x517c);
                c.V0 = c.V0 - 1;
                c.At = 0x801A0000u;
                r.WriteU16(c.At-0x517c, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                // Only the low 16 bits are tested, so -0x517c acts as a halfword counter.
                if (c.V0 != 0) {
                    c.V0 = 1;
                    goto L47;
                }
                // At zero the step returns to 1 and the whole name list is shown.
                c.V0 = 1;
                r.WriteU16(c.S2 + 44, (ushort)(c.V0));
                c.V1 = 0x801A0000u;
                // The name group index comes from -0x5158, where DrawCutsceneActorName stored it.
                c.V1 = r.ReadU32(c.V1-0x5158);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6fec;
                c.S1 = c.V0 + c.V1;
                if (c.S1 == 0) {
                    goto L47;
                }
                r.WriteU16(c.S1 + 50, 0);
                while (true) {
                    Interrupts.Poll(c, m);
                    c.S1 = r.ReadU32(c.S1 + 0x0000);
                    if (c.S1 == 0) {
                        goto L47;
                    }
                    r.WriteU16(c.S1 + 50, 0);
                }
            L34:
                c.S1 = 0x801A0000u;
                c.S1 = r.ReadU32(c.S1-0x5160);
                c.V0 = r.ReadU16(c.S1 + 32);
                c.A0 = r.ReadU16(c.S1 + 44);
                c.V1 = r.ReadU16(c.S1 + 22);
                c.A1 = r.ReadU16(c.S1 + 46);
                c.V0 = c.V0 + 4;
                c.A0 = c.A0 - 4;
                c.V1 = c.V1 + 6;
                c.A1 = c.A1 - 6;
                r.WriteU16(c.S1 + 32, (ushort)(c.V0));
                r.WriteU16(c.S1 + 8, (ushort)(c.V0));
                r.WriteU16(c.S1 + 44, (ushort)(c.A0));
                r.WriteU16(c.S1 + 20, (ushort)(c.A0));
                r.WriteU16(c.S1 + 22, (ushort)(c.V1));
                r.WriteU16(c.S1 + 10, (ushort)(c.V1));
                r.WriteU16(c.S1 + 46, (ushort)(c.A1));
                r.WriteU16(c.S1 + 34, (ushort)(c.A1));
                // The edge +20 is clamped to -0x5188 minus 3 once it is no longer below -0x5188
                // minus 2.
                c.V1 = 0x801A0000u;
                c.V1 = (uint)(short)r.ReadU16(c.V1-0x5188);
                c.V0 = (uint)(short)r.ReadU16(c.S1 + 20);
                c.A0 = c.V1;
                c.V1 = c.V1 - 2;
                // With -0x5188 at 40, +20 is clamped to 37 once it reaches 38.
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = c.A0 - 3;
                    r.WriteU16(c.S1 + 44, (ushort)(c.V0));
                    r.WriteU16(c.S1 + 20, (ushort)(c.V0));
                }
                c.V0 = 0x801A0000u;
                c.V0 = r.ReadU16(c.V0-0x517c);
                c.V0 = c.V0 - 1;
                c.At = 0x801A0000u;
                r.WriteU16(c.At-0x517c, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                // The count ends this step as in L33. L40 sets step 1 once the low 16 bits reach
                // zero.
                goto L40;
            L35:
                c.V1 = r.ReadU16(c.S2 + 46);
                c.A2 = 1;
                if (c.V1 == c.A2) {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                } else {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0) {
                        if (c.V1 == 0) {
                            c.A0 = 2;
                            goto L36;
                        }
                        c.A0 = 2;
                        goto L47;
                    }
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L47;
                    }
                    goto L38;
                L36:
                    c.V0 = 0x80040000u;
                    c.V0 = r.ReadU32(c.V0-0x3848);
                    c.At = 0x801A0000u;
                    // -0x50d4 = 1 turns on the bit-0x800 check at the top of this method from the
                    // next frame. The allocator is asked for (2, 72), and on -1 the entity is
                    // destroyed at L46.
                    r.WriteU32(c.At-0x50d4, c.A2);
                    c.A1 = 72;
                    c.RA = 0x8018C538u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)(((int)c.V0) >> 16);
                    c.V0 = 0xFFFFFFFFu;
                    if (c.V1 != c.V0) {
                        c.V0 = c.V1 << 1;
                    } else {
                        c.V0 = c.V1 << 1;
                        c.A0 = c.S2;
                        goto L46;
                    }
                    c.A2 = 0x801A0000u;
                    c.A2 = c.A2-0x515c;
                    // The index goes to -0x515c, the slot that the skip path frees and that the
                    // end of the slide frees and resets to -1.
                    r.WriteU32(c.A2 + 0x0000, c.V1);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000u;
                    c.V1 = c.V1 + 0x6fec;
                    c.S1 = c.V0 + c.V1;
                    if (c.S1 == 0) {
                        c.A0 = 0;
                        goto L37;
                    }
                    c.A0 = 0;
                    c.A1 = 127;
                    c.V1 = 247;
                    // T1 = -0x515c - 40 is -0x5184. Node i sits on row base + i, with +32 from the
                    // halfwords at 0x801805f0.
                    c.T1 = c.A2-40;
                    c.T0 = 510;
                    c.A3 = 0x80180000u;
                    c.A3 = c.A3 + 0x05f0;
                    // 3952 = 247 * 16, the start x written to +8.
                    c.A2 = 3952;
                    while (true) {
                        Interrupts.Poll(c, m);
                        r.WriteU8(c.S1 + 16, (byte)(c.A1));
                        r.WriteU8(c.S1 + 4, (byte)(c.A1));
                        r.WriteU8(c.S1 + 17, (byte)(0x0000));
                        r.WriteU8(c.S1 + 5, (byte)(0x0000));
                        r.WriteU8(c.S1 + 18, (byte)(0x0000));
                        r.WriteU8(c.S1 + 6, (byte)(0x0000));
                        r.WriteU16(c.S1 + 20, (ushort)(c.V1));
                        r.WriteU16(c.S1 + 8, (ushort)(c.V1));
                        // The base y is read for every node, so node i lands on row base + i.
                        c.V0 = r.ReadU16(c.T1 + 0x0000);
                        r.WriteU16(c.S1 + 38, (ushort)(c.T0));
                        r.WriteU16(c.S1 + 50, 0);
                        c.V0 = c.A0 + c.V0;
                        r.WriteU16(c.S1 + 22, (ushort)(c.V0));
                        r.WriteU16(c.S1 + 10, (ushort)(c.V0));
                        c.V0 = c.A0 << 16;
                        // A sign-extended index times 2 gives the halfword stride.
                        c.V0 = (uint)(((int)c.V0) >> 15);
                        c.V0 = c.V0 + c.A3;
                        c.V0 = r.ReadU16(c.V0 + 0x0000);
                        // +44 = 3952 holds x at 16 times scale, and +32 takes the step from the
                        // table. The slide below divides +44 by 16.
                        r.WriteU16(c.S1 + 44, (ushort)(c.A2));
                        r.WriteU16(c.S1 + 32, (ushort)(c.V0));
                        c.S1 = r.ReadU32(c.S1 + 0x0000);
                        if (c.S1 == 0) {
                            break;
                        }
                        c.A0 = c.A0 + 1;
                    }
                    c.A0 = c.A0 + 1;
                    goto L37;
                }
                c.V0 = 0x801A0000u;
                c.V0 = r.ReadU32(c.V0-0x515c);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000u;
                c.V0 = c.V0 + 0x6fec;
                // Substep 1 reads the same group back from -0x515c.
                c.S1 = c.V1 + c.V0;
                if (c.S1 == 0) {
                    c.A0 = 0;
                } else {
                    c.A0 = 0;
                    c.A1 = 4;
                    do {
                        Interrupts.Poll(c, m);
                        // Each pass subtracts +32 from +44, grows +32 by 2 and sets x = +44 / 16,
                        // rounded toward zero and floored at 4. Any node still at 5 or more keeps
                        // the substep.
                        c.V0 = r.ReadU16(c.S1 + 44);
                        c.V1 = r.ReadU16(c.S1 + 32);
                        // With +44 at 3952 and +32 at 16, one pass leaves +44 at 3936, x at 246
                        // and +32 at 18. Each pass speeds the node up by 2.
                        c.V0 = c.V0 - c.V1;
                        r.WriteU16(c.S1 + 44, (ushort)(c.V0));
                        c.V0 = r.ReadU16(c.S1 + 32);
                        c.V1 = (uint)(short)r.ReadU16(c.S1 + 44);
                        c.V0 = c.V0 + 2;
                        if ((int)c.V1 >= 0) {
                            r.WriteU16(c.S1 + 32, (ushort)(c.V0));
                        } else {
                            r.WriteU16(c.S1 + 32, (ushort)(c.V0));
                            // Adding 15 before the shift rounds a negative +44 toward zero. -1
                            // gives x 0, which the floor then lifts to 4.
                            c.V1 = c.V1 + 15;
                        }
                        c.V0 = (uint)(((int)c.V1) >> 4);
                        r.WriteU16(c.S1 + 8, (ushort)(c.V0));
                        c.V0 = ((int)c.V0 < 5) ? 1u : 0u;
                        if (c.V0 != 0) {
                            r.WriteU16(c.S1 + 8, (ushort)(c.A1));
                        } else {
                            // A0 = 1 records that this node is still at x 5 or more.
                            c.A0 = 1;
                        }
                        c.S1 = r.ReadU32(c.S1 + 0x0000);
                    } while (c.S1 != 0);
                }
                c.V0 = c.A0 << 16;
                if (c.V0 != 0) {
                    goto L47;
                }
                // When every node has arrived, the group is freed and marked -1, and the two nodes
                // after -0x5160's next get +50 values 17 and 81.
                c.S0 = 0x801A0000u;
                c.S0 = c.S0-0x515c;
                c.A0 = r.ReadU32(c.S0 + 0x0000);
                c.V0 = 0x80040000u;
                c.V0 = r.ReadU32(c.V0-0x384c);
                c.RA = 0x8018C6C8u;
                // The group is freed through 0x80040000-0x384c before its slot is marked -1.
                Dispatcher.Call(c, m, c.V0);
                c.S1 = 0x801A0000u;
                c.S1 = r.ReadU32(c.S1-0x5160);
                c.V0 = 0xFFFFFFFFu;
                r.WriteU32(c.S0 + 0x0000, c.V0);
                c.S1 = r.ReadU32(c.S1 + 0x0000);
                c.V0 = 17;
                r.WriteU16(c.S1 + 50, (ushort)(c.V0));
                c.S1 = r.ReadU32(c.S1 + 0x0000);
                c.V0 = 81;
                r.WriteU16(c.S1 + 50, (ushort)(c.V0));
            L37:
                c.V0 = r.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                r.WriteU16(c.S2 + 46, (ushort)(c.V0));
                goto L47;
            L38:
                c.S1 = 0x801A0000u;
                // A0 records whether any colour still changed. When none did, the step returns to
                // 1.
                c.S1 = r.ReadU32(c.S1-0x5160);
                c.S1 = r.ReadU32(c.S1 + 0x0000);
                c.V0 = r.ReadU8(c.S1 + 4);
                // A channel byte below 16 goes straight to 0 without counting as a change. 40
                // steps to 24, then 8, then 0.
                c.V0 = (c.V0 < 16) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.A0 = 0;
                } else {
                    c.A0 = 0;
                    r.WriteU8(c.S1 + 40, 0);
                    r.WriteU8(c.S1 + 28, 0);
                    r.WriteU8(c.S1 + 16, 0);
                    r.WriteU8(c.S1 + 4, 0);
                    goto L39;
                }
                c.V0 = r.ReadU8(c.S1 + 40);
                c.A0 = 1;
                c.V0 = c.V0 - 16;
                r.WriteU8(c.S1 + 40, (byte)(c.V0));
                r.WriteU8(c.S1 + 28, (byte)(c.V0));
                r.WriteU8(c.S1 + 16, (byte)(c.V0));
                r.WriteU8(c.S1 + 4, (byte)(c.V0));
            L39:
                c.V0 = r.ReadU8(c.S1 + 6);
                // +6 and +18 climb by 8 per frame and are set to 127 once they reach it. Only the
                // climbing frames count as a change.
                c.V0 = (c.V0 < 127) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 127;
                } else {
                    c.V0 = 127;
                    c.V0 = r.ReadU8(c.S1 + 18);
                    c.A0 = 1;
                    c.V0 = c.V0 + 8;
                }
                r.WriteU8(c.S1 + 18, (byte)(c.V0));
                r.WriteU8(c.S1 + 6, (byte)(c.V0));
                c.S1 = r.ReadU32(c.S1 + 0x0000);
                c.V0 = r.ReadU8(c.S1 + 4);
                c.V0 = (c.V0 < 16) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 16;
                } else {
                    c.V0 = 16;
                    c.V0 = r.ReadU8(c.S1 + 6);
                    c.A0 = 1;
                    c.V0 = c.V0 - 15;
                }
                r.WriteU8(c.S1 + 6, (byte)(c.V0));
                r.WriteU8(c.S1 + 5, (byte)(c.V0));
                r.WriteU8(c.S1 + 4, (byte)(c.V0));
                c.V0 = c.A0 << 16;
            L40:
                if (c.V0 != 0) {
                    c.V0 = 1;
                    goto L47;
                }
                c.V0 = 1;
                r.WriteU16(c.S2 + 44, (ushort)(c.V0));
                goto L47;
            L41:
                c.S1 = 0x801A0000u;
                c.S1 = r.ReadU32(c.S1-0x5160);
                c.V0 = 0x801A0000u;
                c.V0 = r.ReadU16(c.V0-0x517c);
                c.S1 = r.ReadU32(c.S1 + 0x0000);
                c.V0 = c.V0 - 1;
                c.At = 0x801A0000u;
                r.WriteU16(c.At-0x517c, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                c.V1 = (uint)(((int)c.V0) >> 16);
                // While the count is 12 or more, byte +12 drops 20 per frame. On odd counts it is
                // set to the old value minus 21 instead.
                c.V0 = ((int)c.V1 < 12) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.S1 = r.ReadU32(c.S1 + 0x0000);
                    c.V1 = r.ReadU8(c.S1 + 12);
                    // Adding 236 to the byte subtracts 20.
                    c.V0 = c.V1 + 236;
                    r.WriteU8(c.S1 + 12, (byte)(c.V0));
                    c.V0 = 0x801A0000u;
                    c.V0 = r.ReadU16(c.V0-0x517c);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0) {
                        c.V0 = c.V1 - 21;
                        goto L47;
                    }
                    c.V0 = c.V1 - 21;
                    r.WriteU8(c.S1 + 12, (byte)(c.V0));
                    goto L47;
                }
                // At zero the step returns to 1 and the node is hidden. Before that, +46 and +34
                // move up 6 per frame.
                if (c.V1 != 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    r.WriteU16(c.S2 + 44, (ushort)(c.V0));
                    c.V0 = 8;
                    r.WriteU16(c.S1 + 50, (ushort)(c.V0));
                    goto L42;
                }
                c.V0 = r.ReadU16(c.S1 + 46);
                c.V0 = c.V0 - 6;
                r.WriteU16(c.S1 + 46, (ushort)(c.V0));
                r.WriteU16(c.S1 + 34, (ushort)(c.V0));
            L42:
                c.S1 = r.ReadU32(c.S1 + 0x0000);
                c.V0 = 8;
                r.WriteU16(c.S1 + 50, (ushort)(c.V0));
                goto L47;
            L43:
                c.V0 = r.ReadU8(c.S4 + 0x0000);
                c.V0 = c.V0 - 1;
                r.WriteU8(c.S4 + 0x0000, (byte)(c.V0));
                goto L47;
            L44:
                c.V1 = 0x801A0000u;
                c.V1 = c.V1-0x518c;
                c.V0 = r.ReadU32(c.V1 + 0x0000);
                c.V0 = c.V0 - 1;
                r.WriteU32(c.V1 + 0x0000, c.V0);
                goto L47;
            L45:
                c.A0 = 26;
                c.V0 = 0x80040000u;
                c.V0 = r.ReadU32(c.V0-0x37c0);
                c.A1 = 1;
                c.RA = 0x8018C8BCu;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 0x80040000u;
                c.V1 = c.V1-0x34fc;
                c.V0 = r.ReadU32(c.V1 + 0x0000);
                c.A0 = c.S2;
                c.At = 0x80040000u;
                r.WriteU32(c.At-0x38fc, 0);
                c.V0 = c.V0 | 128;
                r.WriteU32(c.V1 + 0x0000, c.V0);
            L46:
                c.RA = 0x8018C8E4u;
                SoTN_mar.DestroyEntity_mar(c, m);
            }
        L47:
            c.RA = r.ReadU32(c.SP + 0x0040);
            c.S5 = r.ReadU32(c.SP + 0x003c);
            c.S4 = r.ReadU32(c.SP + 0x0038);
            c.S3 = r.ReadU32(c.SP + 0x0034);
            c.S2 = r.ReadU32(c.SP + 0x0030);
            c.S1 = r.ReadU32(c.SP + 0x002c);
            c.S0 = r.ReadU32(c.SP + 0x0028);
            c.SP = c.SP + 0x48;
            return;
        L48:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x03b4;
            c.RA = 0x8018CB08u;
            SoTN_mar.InitializeEntity_mar(c, m);
            // Stored as a halfword, 0xFFFF8002 is 0x8002.
            c.V0 = 4294934530u;
            r.WriteU16(c.S0 + 84, (ushort)(c.V0));
            c.V0 = 1;
            r.WriteU16(c.S0 + 86, (ushort)(c.V0));
            c.V0 = 72;
            r.WriteU16(c.S0 + 90, (ushort)(c.V0));
            c.V0 = 528;
            r.WriteU16(c.S0 + 22, (ushort)(c.V0));
            goto L68;
        // These steps each wait for their own bit in the flag word at -0x50e0 and advance when it
        // is set. Until then they return and try again next frame.
        L49:
            c.V0 = 0x801A0000u;
            c.V0 = r.ReadU32(c.V0-0x50e0);
            c.V0 = c.V0 & 4;
            if (c.V0 == 0) {
                c.V1 = 2;
                goto L68;
            }
            c.V1 = 2;
            c.V0 = r.ReadU16(c.S0 + 44);
            r.WriteU16(c.S0 + 86, (ushort)(c.V1));
            goto L57;
        L50:
            c.V0 = 0x801A0000u;
            c.V0 = r.ReadU32(c.V0-0x50e0);
            c.V0 = c.V0 & 8;
            if (c.V0 == 0) {
                goto L68;
            }
            c.A0 = 3;
            c.RA = 0x8018CB70u;
            SoTN_mar.SetStep_mar(c, m);
            goto L68;
        L51:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x0690;
            c.A1 = c.S0;
            c.RA = 0x8018CB88u;
            Dispatcher.Call(c, m, 0x801904B8u);
            c.V0 = 0x801A0000u;
            c.V0 = r.ReadU32(c.V0-0x50e0);
            c.V0 = c.V0 & 16;
            if (c.V0 == 0) {
                goto L68;
            }
            c.A0 = 4;
            c.RA = 0x8018CBA8u;
            SoTN_mar.SetStep_mar(c, m);
            goto L68;
        L52:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x06a4;
            c.A1 = c.S0;
            c.RA = 0x8018CBC0u;
            Dispatcher.Call(c, m, 0x801904B8u);
            c.V0 = 0x801A0000u;
            c.V0 = r.ReadU32(c.V0-0x50e0);
            c.V0 = c.V0 & 32;
            if (c.V0 == 0) {
                goto L68;
            }
            c.A0 = 5;
            c.RA = 0x8018CBE0u;
            SoTN_mar.SetStep_mar(c, m);
            goto L68;
        L53:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x06b8;
            c.A1 = c.S0;
            c.RA = 0x8018CBF8u;
            Dispatcher.Call(c, m, 0x801904B8u);
            c.V0 = 0x801A0000u;
            c.V0 = r.ReadU32(c.V0-0x50e0);
            c.V0 = c.V0 & 64;
            if (c.V0 == 0) {
                goto L68;
            }
            c.A0 = 6;
            c.RA = 0x8018CC18u;
            SoTN_mar.SetStep_mar(c, m);
            goto L68;
        L54:
            c.V0 = 0x801A0000u;
            c.V0 = r.ReadU32(c.V0-0x50e0);
            c.V1 = 19;
            r.WriteU16(c.S0 + 86, (ushort)(c.V1));
            c.V0 = c.V0 & 128;
            goto L56;
        L55:
            c.V0 = 0x801A0000u;
            c.V0 = r.ReadU32(c.V0-0x50e0);
            c.V1 = 18;
            r.WriteU16(c.S0 + 86, (ushort)(c.V1));
            c.V0 = c.V0 & 256;
        L56:
            if (c.V0 == 0) {
                goto L68;
            }
            c.V0 = r.ReadU16(c.S0 + 44);
        L57:
            c.V0 = c.V0 + 1;
            r.WriteU16(c.S0 + 44, (ushort)(c.V0));
            goto L68;
        L58:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x06cc;
            c.A1 = c.S0;
            c.RA = 0x8018CC78u;
            Dispatcher.Call(c, m, 0x801904B8u);
            c.V0 = 0x801A0000u;
            c.V0 = r.ReadU32(c.V0-0x50e0);
            c.V0 = c.V0 & 512;
            if (c.V0 == 0) {
                goto L68;
            }
            c.A0 = 9;
            c.RA = 0x8018CC98u;
            SoTN_mar.SetStep_mar(c, m);
            goto L68;
        L59:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x06e4;
            c.A1 = c.S0;
            c.RA = 0x8018CCB0u;
            Dispatcher.Call(c, m, 0x801904B8u);
            c.V0 = 0x801A0000u;
            c.V0 = r.ReadU32(c.V0-0x50e0);
            c.V0 = c.V0 & 1024;
            if (c.V0 == 0) {
                goto L68;
            }
            c.A0 = 10;
            c.RA = 0x8018CCD0u;
            SoTN_mar.SetStep_mar(c, m);
            goto L68;
        L60:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x06ec;
            c.A1 = c.S0;
            c.RA = 0x8018CCE8u;
            Dispatcher.Call(c, m, 0x801904B8u);
            c.V0 = 0x801A0000u;
            c.V0 = r.ReadU32(c.V0-0x50e0);
            c.V0 = c.V0 & 2048;
            if (c.V0 == 0) {
                goto L68;
            }
            c.A0 = 11;
            c.RA = 0x8018CD08u;
            SoTN_mar.SetStep_mar(c, m);
            goto L68;
        L61:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x0700;
            c.A1 = c.S0;
            c.RA = 0x8018CD20u;
            Dispatcher.Call(c, m, 0x801904B8u);
            c.V0 = 0x801A0000u;
            c.V0 = r.ReadU32(c.V0-0x50e0);
            c.V0 = c.V0 & 4096;
            if (c.V0 == 0) {
                goto L68;
            }
            c.A0 = 12;
            c.RA = 0x8018CD40u;
            SoTN_mar.SetStep_mar(c, m);
            goto L68;
        L62:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x0718;
            c.A1 = c.S0;
            c.RA = 0x8018CD58u;
            Dispatcher.Call(c, m, 0x801904B8u);
            // Advances only when the call returns 0, then sets the word at +8 to 0x18000.
            if (c.V0 != 0) {
                goto L68;
            }
            c.A0 = 13;
            c.RA = 0x8018CD68u;
            SoTN_mar.SetStep_mar(c, m);
            c.V0 = 0x00010000;
            c.V0 = c.V0 | 32768;
            r.WriteU32(c.S0 + 8, c.V0);
            goto L68;
        L63:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x0724;
            c.A1 = c.S0;
            c.RA = 0x8018CD88u;
            Dispatcher.Call(c, m, 0x801904B8u);
            c.V0 = c.V0 & 128;
            // The call through -0x37a8 runs only when bit 0x80 is set and +80 is 3 or 7.
            if (c.V0 == 0) {
                c.V0 = 3;
            } else {
                c.V0 = 3;
                c.V1 = r.ReadU16(c.S0 + 80);
                if (c.V1 == c.V0) {
                    c.V0 = 7;
                } else {
                    c.V0 = 7;
                    if (c.V1 != c.V0) {
                        goto L64;
                    }
                }
                c.V1 = (uint)(short)r.ReadU16(c.S0 + 0x0002);
                c.V0 = c.V1 - 120;
                // For a negative offset the division by 16 rounds toward zero because 15 is added
                // first, and x - 105 is x - 120 + 15. With x = 60 that is -45 >> 4 = -3, the same
                // as -60 / 16 truncated.
                if ((int)c.V0 >= 0) {
                    c.A2 = (uint)(((int)c.V0) >> 4);
                } else {
                    c.A2 = (uint)(((int)c.V0) >> 4);
                    c.V0 = c.V1 - 105;
                    c.A2 = (uint)(((int)c.V0) >> 4);
                }
                // The third argument is clamped to -8..8 before the call.
                c.V0 = ((int)c.A2 < -8) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = ((int)c.A2 < 9) ? 1u : 0u;
                } else {
                    c.V0 = ((int)c.A2 < 9) ? 1u : 0u;
                    c.A2 = 4294967288u;
                    c.V0 = ((int)c.A2 < 9) ? 1u : 0u;
                }
                if (c.V0 != 0) {
                    c.A0 = 1612;
                } else {
                    c.A0 = 1612;
                    c.A2 = 8;
                }
                c.V0 = 0x80040000u;
                c.V0 = r.ReadU32(c.V0-0x37a8);
                c.A1 = 80;
                c.RA = 0x8018CDFCu;
                Dispatcher.Call(c, m, c.V0);
            }
        L64:
            c.RA = 0x8018CE04u;
            SoTN_mar.MoveEntity_mar(c, m);
            c.V0 = (uint)(short)r.ReadU16(c.S0 + 0x0002);
            // Step 14 starts once x at +2 reaches 185.
            c.V0 = ((int)c.V0 < 185) ? 1u : 0u;
            if (c.V0 != 0) {
                goto L68;
            }
            c.A0 = 14;
            c.RA = 0x8018CE20u;
            SoTN_mar.SetStep_mar(c, m);
            // 0xFFFC0000 is -0x40000 as a signed word. The next step adds 0x3000 each frame, so
            // the word turns positive on the 22nd frame.
            c.V0 = 4294705152u;
            r.WriteU32(c.S0 + 12, c.V0);
            goto L68;
        L65:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x0738;
            c.A1 = c.S0;
            c.RA = 0x8018CE3Cu;
            Dispatcher.Call(c, m, 0x801904B8u);
            c.V0 = r.ReadU32(c.S0 + 0x000c);
            c.V0 = c.V0 + 12288;
            r.WriteU32(c.S0 + 12, c.V0);
            c.RA = 0x8018CE50u;
            SoTN_mar.MoveEntity_mar(c, m);
            c.V0 = r.ReadU32(c.S0 + 0x000c);
            // Both a positive +12 and a y at +6 of 132 or more are needed before +12 is zeroed.
            if ((int)c.V0 <= 0) {
                goto L68;
            }
            c.V0 = (uint)(short)r.ReadU16(c.S0 + 0x0006);
            c.V0 = ((int)c.V0 < 132) ? 1u : 0u;
            if (c.V0 != 0) {
                goto L68;
            }
            r.WriteU32(c.S0 + 12, 0);
            c.A0 = 15;
            c.RA = 0x8018CE80u;
            SoTN_mar.SetStep_mar(c, m);
            goto L68;
        L66:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x0724;
            c.A1 = c.S0;
            c.RA = 0x8018CE98u;
            Dispatcher.Call(c, m, 0x801904B8u);
            c.V0 = c.V0 & 128;
            if (c.V0 == 0) {
                c.V0 = 3;
            } else {
                c.V0 = 3;
                c.V1 = r.ReadU16(c.S0 + 80);
                if (c.V1 == c.V0) {
                    c.V0 = 7;
                } else {
                    c.V0 = 7;
                    if (c.V1 != c.V0) {
                        goto L67;
                    }
                }
                c.V1 = (uint)(short)r.ReadU16(c.S0 + 0x0002);
                c.V0 = c.V1 - 120;
                if ((int)c.V0 >= 0) {
                    c.A2 = (uint)(((int)c.V0) >> 4);
                } else {
                    c.A2 = (uint)(((int)c.V0) >> 4);
                    c.V0 = c.V1 - 105;
                    c.A2 = (uint)(((int)c.V0) >> 4);
                }
                c.V0 = ((int)c.A2 < -8) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = ((int)c.A2 < 9) ? 1u : 0u;
                } else {
                    c.V0 = ((int)c.A2 < 9) ? 1u : 0u;
                    c.A2 = 4294967288u;
                    c.V0 = ((int)c.A2 < 9) ? 1u : 0u;
                }
                if (c.V0 != 0) {
                    c.A0 = 1612;
                } else {
                    c.A0 = 1612;
                    c.A2 = 8;
                }
                c.V0 = 0x80040000u;
                c.V0 = r.ReadU32(c.V0-0x37a8);
                c.A1 = 80;
                c.RA = 0x8018CF0Cu;
                Dispatcher.Call(c, m, c.V0);
            }
        L67:
            c.RA = 0x8018CF14u;
            SoTN_mar.MoveEntity_mar(c, m);
            c.V0 = (uint)(short)r.ReadU16(c.S0 + 0x0002);
            // Past x 256, bit 0x2000 of the flag word is set. Past 272 the entity is destroyed.
            c.V0 = ((int)c.V0 < 257) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 0x801A0000u;
                c.V0 = r.ReadU32(c.V0-0x50e0);
                c.V0 = c.V0 | 8192;
                c.At = 0x801A0000u;
                r.WriteU32(c.At-0x50e0, c.V0);
            }
            c.V0 = (uint)(short)r.ReadU16(c.S0 + 0x0002);
            c.V0 = ((int)c.V0 < 273) ? 1u : 0u;
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x8018CF5Cu;
                SoTN_mar.DestroyEntity_mar(c, m);
            }
        L68:
            c.RA = r.ReadU32(c.SP + 0x0014);
            c.S0 = r.ReadU32(c.SP + 0x0010);
            c.SP = c.SP + 0x18;
        }
        public static bool EntityRelicOrb_mar(CpuContext c, IMemory m) {
            if (!ScriptMemory.Enabled("mar", m, false)) return true;
            EntityRelicOrb_mar_Body(c, m);
            return false;
        }
        /// <summary>
        /// Per-frame handler for the relic orb entity in A0, kept in S1. The low 15 bits of +48 are
        /// the index for every table lookup, +44 is the step and +0x64 the primitive group.
        /// </summary>
        private static void EntityRelicOrb_mar_Body(CpuContext c, IMemory m) {
            var r = new ScriptMemory(m, "mar", 0x8019AE74u, true);
            c.SP = c.SP-0x50;
            r.WriteU32(c.SP + 0x34, c.S1);
            c.S1 = c.A0;
            r.WriteU32(c.SP + 0x48, c.RA);
            r.WriteU32(c.SP + 0x44, c.S5);
            r.WriteU32(c.SP + 0x40, c.S4);
            r.WriteU32(c.SP + 0x3c, c.S3);
            r.WriteU32(c.SP + 0x38, c.S2);
            r.WriteU32(c.SP + 0x30, c.S0);
            c.V0 = r.ReadU16(c.S1 + 48);
            c.V1 = r.ReadU16(c.S1 + 44);
            // Bit 15 of +48 is cleared into S4, the index used by every lookup. Steps 1 to 4 jump
            // to 5 when byte +72 is nonzero.
            if (c.V1 == 0) {
                c.S4 = c.V0 & 32767;
            } else {
                c.S4 = c.V0 & 32767;
                c.V0 = (c.V1 < 5) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = (c.V1 < 10) ? 1u : 0u;
                    goto L0;
                }
                c.V0 = (c.V1 < 10) ? 1u : 0u;
                c.V0 = r.ReadU8(c.S1 + 72);
                if (c.V0 == 0) {
                    c.V0 = 5;
                } else {
                    c.V0 = 5;
                    r.WriteU16(c.S1 + 44, (ushort)(c.V0));
                    c.V1 = r.ReadU16(c.S1 + 44);
                }
            }
            // Steps 10 and above go straight to L19.
            c.V0 = (c.V1 < 10) ? 1u : 0u;
        L0:
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L19;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x80190000u;
            c.At = c.At + c.V0;
            c.V0 = r.ReadU32(c.At-0x54a0);
            switch (c.V0)
            {
            case 0x801930D8u: goto L1;
            case 0x801932A8u: goto L5;
            case 0x80193308u: goto L6;
            case 0x801934C8u: goto L10;
            case 0x80193590u: goto L11;
            case 0x80193640u: goto L12;
            case 0x801937B8u: goto L16;
            case 0x80193918u: goto L19;
            case 0x80193C88u: goto L24;
            case 0x80193D6Cu: goto L25;
            case 0x80193F48u: goto L27;
            case 0x80194020u: goto L28;
            case 0x80194124u: goto L31;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        L1:
            c.V0 = c.S4 & 65535;
            c.At = 0x80090000u;
            c.At = c.At + c.V0;
            c.V0 = r.ReadU8(c.At + 0x7964);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                goto L17;
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x039c;
            c.S0 = 0;
            c.RA = 0x80193108u;
            SoTN_mar.InitializeEntity_mar(c, m);
            c.S5 = 0x801A0000u;
            // Searches the 31 halfwords at -0x50d0 for the first zero. 31 means none was free, and
            // step 0 retries.
            c.S5 = c.S5-0x50d0;
            c.V0 = c.S0 << 16;
            while (true) {
                Interrupts.Poll(c, m);
                // Moving the 16-bit slot number to the top and shifting right by 15 leaves slot *
                // 2, the halfword stride, with the sign kept.
                c.V0 = (uint)(((int)c.V0) >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = r.ReadU16(c.V0 + 0x0000);
                if (c.V0 == 0) {
                    c.V0 = c.S0 + 1;
                    goto L2;
                }
                c.V0 = c.S0 + 1;
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)(((int)c.V0) >> 16);
                c.V0 = ((int)c.V0 < 31) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = c.S0 << 16;
            }
            c.V0 = c.S0 << 16;
        L2:
            c.V0 = c.S0 << 16;
            c.S3 = (uint)(((int)c.V0) >> 16);
            c.V0 = ((int)c.S3 < 31) ? 1u : 0u;
            if (c.V0 == 0) {
                c.A0 = 4;
            } else {
                c.A0 = 4;
                // On -1 from the allocator the step stays 0 for a retry.
                c.V0 = 0x80040000u;
                c.V0 = r.ReadU32(c.V0-0x3848);
                c.A1 = 7;
                c.RA = 0x8019316Cu;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S2 = (uint)(((int)c.V0) >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.S2 != c.V0) {
                    c.V1 = 0x00800000;
                    goto L3;
                }
                c.V1 = 0x00800000;
            }
            // +44 = 0 keeps step 0, so the slot search and allocation are tried again on the next
            // frame.
            r.WriteU16(c.S1 + 44, 0);
            goto L23;
        L3:
            c.V0 = r.ReadU32(c.S1 + 0x0034);
            // The group index goes to +0x64, and 0x800000 is added to the flags at +0x34.
            r.WriteU32(c.S1 + 0x0064, c.S2);
            // The slot goes to +140 and its entry is reserved with 16. L5 rewrites 16 every frame.
            r.WriteU16(c.S1 + 140, (ushort)(c.S0));
            c.V0 = c.V0 | c.V1;
            r.WriteU32(c.S1 + 0x0034, c.V0);
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 16;
            r.WriteU16(c.V0 + 0x0000, (ushort)(c.V1));
            c.V1 = 0x80040000u;
            c.V1 = r.ReadU32(c.V1-0x37b0);
            // The 16-byte entry for the index is found through the pointer at 0x80040000-0x37b0.
            // Its halfwords at +8 and +10, with the slot, go to the function through
            // 0x80040000-0x37d4.
            c.V0 = c.S4 << 4;
            c.V0 = c.V0 + c.V1;
            c.A0 = r.ReadU16(c.V0 + 0x0008);
            c.A1 = r.ReadU16(c.V0 + 0x000a);
            c.V0 = 0x80040000u;
            c.V0 = r.ReadU32(c.V0-0x37d4);
            c.A2 = c.S3;
            c.RA = 0x801931D8u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6fec;
            c.A2 = c.V0 + c.V1;
            if (c.A2 == 0) {
                c.A3 = 0;
            } else {
                c.A3 = 0;
                c.T3 = 8;
                c.T2 = 26;
                // The first node's clut is 464 + slot, u = (slot & 7) * 16 + 1..15 and v = (slot &
                // 24) * 2 + 129..143. Slot 10 gives clut 474, u 33..47 and v 145..159.
                c.T1 = c.S0 + 464;
                c.V1 = c.S0;
                c.V0 = c.V1 & 7;
                c.V0 = c.V0 << 4;
                c.T0 = c.V0 | 1;
                c.A1 = c.V0 | 15;
                c.V1 = c.V1 & 24;
                c.V1 = c.V1 << 1;
                c.A0 = c.V1 | 129;
                c.V1 = c.V1 | 143;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Only the first node is laid out and shown, with +50 = 6. Every later node is
                    // hidden with 8, and all of them get +38 = 126.
                    if (c.A3 == 0) {
                        c.V0 = 6;
                    } else {
                        c.V0 = 6;
                        r.WriteU16(c.A2 + 50, (ushort)(c.T3));
                        goto L4;
                    }
                    r.WriteU16(c.A2 + 26, (ushort)(c.T2));
                    r.WriteU16(c.A2 + 14, (ushort)(c.T1));
                    r.WriteU8(c.A2 + 36, (byte)(c.T0));
                    r.WriteU8(c.A2 + 12, (byte)(c.T0));
                    r.WriteU8(c.A2 + 48, (byte)(c.A1));
                    r.WriteU8(c.A2 + 24, (byte)(c.A1));
                    r.WriteU8(c.A2 + 25, (byte)(c.A0));
                    r.WriteU8(c.A2 + 13, (byte)(c.A0));
                    r.WriteU8(c.A2 + 49, (byte)(c.V1));
                    r.WriteU8(c.A2 + 37, (byte)(c.V1));
                    r.WriteU16(c.A2 + 50, (ushort)(c.V0));
                L4:
                    c.V0 = 126;
                    r.WriteU16(c.A2 + 38, (ushort)(c.V0));
                    c.A2 = r.ReadU32(c.A2 + 0x0000);
                    if (c.A2 == 0) {
                        break;
                    }
                    c.A3 = c.A3 + 1;
                }
                c.A3 = c.A3 + 1;
            }
            // +12 starts at 0x4000, with a 64-frame timer and a step of -512.
            c.V0 = 4294934528u;
            // 0xFFFF8000 is written as a halfword, so +4 becomes 0x8000.
            r.WriteU16(c.S1 + 4, (ushort)(c.V0));
            c.V0 = 16384;
            r.WriteU32(c.S1 + 0x000c, c.V0);
            c.V0 = 64;
            r.WriteU16(c.S1 + 144, (ushort)(c.V0));
            c.V0 = 4294966784u;
            r.WriteU32(c.S1 + 148, c.V0);
            goto L19;
        L5:
            c.V0 = r.ReadU32(c.S1 + 0x000c);
            // 0x4000 - 64 * 512 is -0x4000, so +12 swings between 0x4000 and -0x4000. The step
            // changes sign each time the 64-frame timer runs out.
            c.V1 = r.ReadU16(c.S1 + 144);
            c.A0 = r.ReadU32(c.S1 + 148);
            c.V1 = c.V1 - 1;
            c.V0 = c.V0 + c.A0;
            r.WriteU16(c.S1 + 144, (ushort)(c.V1));
            c.V1 = c.V1 & 65535;
            if (c.V1 != 0) {
                r.WriteU32(c.S1 + 0x000c, c.V0);
            } else {
                r.WriteU32(c.S1 + 0x000c, c.V0);
                c.V0 = r.ReadU32(c.S1 + 148);
                c.V1 = 64;
                r.WriteU16(c.S1 + 144, (ushort)(c.V1));
                c.V0 = 0u - c.V0;
                r.WriteU32(c.S1 + 148, c.V0);
            }
            c.RA = 0x801932E8u;
            SoTN_mar.MoveEntity_mar(c, m);
            // The slot entry is rewritten with 16 every frame, keeping it reserved while the orb
            // lives.
            c.V0 = (uint)(short)r.ReadU16(c.S1 + 140);
            c.V1 = 16;
            c.V0 = c.V0 << 1;
            c.At = 0x801A0000u;
            c.At = c.At + c.V0;
            r.WriteU16(c.At-0x50d0, (ushort)(c.V1));
            goto L19;
        L6:
            c.S0 = c.S4 & 65535;
            c.A0 = c.S0;
            c.V0 = 0x80040000u;
            c.V0 = r.ReadU32(c.V0-0x37b8);
            c.A1 = 8192;
            c.RA = 0x80193324u;
            // Calls the function through 0x80040000-0x37b8 with the index and 8192.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (c.S0 < 22) ? 1u : 0u;
            if (c.V0 != 0) {
                c.A0 = c.SP + 32;
            } else {
                c.A0 = c.SP + 32;
                c.V0 = (c.S0 < 20) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.A1 = 0;
                    goto L7;
                }
                c.A1 = 0;
                c.At = 0x80090000u;
                c.At = c.At + c.S0;
                c.V0 = r.ReadU8(c.At + 0x7964);
                c.V0 = c.V0 ^ 2;
                c.At = 0x80090000u;
                c.At = c.At + c.S0;
                r.WriteU8(c.At + 0x7964, (byte)(c.V0));
            }
            c.A1 = 0;
        L7:
            c.A2 = 0;
            c.A3 = 0;
            c.V0 = r.ReadU32(c.S1 + 0x0034);
            c.V1 = 65536;
            c.V0 = c.V0 | c.V1;
            r.WriteU32(c.S1 + 0x0034, c.V0);
            // Clears a 64 by 16 rectangle at (0, 256) before the caption is drawn.
            c.V0 = 256;
            r.WriteU16(c.SP + 0x22, (ushort)(c.V0));
            c.V0 = 64;
            r.WriteU16(c.SP + 0x24, (ushort)(c.V0));
            c.V0 = 16;
            r.WriteU16(c.SP + 0x20, 0);
            r.WriteU16(c.SP + 0x26, (ushort)(c.V0));
            c.RA = 0x80193398u;
            DialogueGlyphs.Clear(c, r);
            c.A3 = 0;
            c.T0 = 16;
            c.A0 = 128;
            c.V1 = r.ReadU32(c.S1 + 0x0064);
            c.A1 = 167;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6fec;
            c.A2 = c.V0 + c.V1;
            // Three nodes. Node 0 is a 240 by 16 sprite at (16, 160), hidden with +50 = 8. Nodes 1
            // and 2 start as flat quads with every corner at (128, 167) and +50 = 17. Node 1 has
            // 128 in its third channel and node 2 in its second.
            do {
                Interrupts.Poll(c, m);
                if (c.A3 != 0) {
                    c.V0 = 3;
                } else {
                    c.V0 = 3;
                    c.V0 = 6;
                    r.WriteU8(c.A2 + 7, (byte)(c.V0));
                    c.V0 = 160;
                    r.WriteU16(c.A2 + 10, (ushort)(c.V0));
                    c.V0 = 240;
                    r.WriteU8(c.A2 + 24, (byte)(c.V0));
                    c.V0 = 417;
                    r.WriteU16(c.A2 + 14, (ushort)(c.V0));
                    c.V0 = 510;
                    r.WriteU16(c.A2 + 38, (ushort)(c.V0));
                    c.V0 = 8;
                    r.WriteU16(c.A2 + 26, (ushort)(c.T0));
                    r.WriteU16(c.A2 + 8, (ushort)(c.T0));
                    r.WriteU8(c.A2 + 12, 0);
                    r.WriteU8(c.A2 + 13, 0);
                    r.WriteU8(c.A2 + 25, (byte)(c.T0));
                    goto L9;
                }
                r.WriteU8(c.A2 + 7, (byte)(c.V0));
                c.V0 = 1;
                r.WriteU16(c.A2 + 44, (ushort)(c.A0));
                r.WriteU16(c.A2 + 32, (ushort)(c.A0));
                r.WriteU16(c.A2 + 20, (ushort)(c.A0));
                r.WriteU16(c.A2 + 8, (ushort)(c.A0));
                r.WriteU16(c.A2 + 46, (ushort)(c.A1));
                r.WriteU16(c.A2 + 34, (ushort)(c.A1));
                r.WriteU16(c.A2 + 22, (ushort)(c.A1));
                r.WriteU16(c.A2 + 10, (ushort)(c.A1));
                r.WriteU8(c.A2 + 40, 0);
                r.WriteU8(c.A2 + 28, 0);
                r.WriteU8(c.A2 + 16, 0);
                r.WriteU8(c.A2 + 4, 0);
                r.WriteU8(c.A2 + 41, 0);
                r.WriteU8(c.A2 + 29, 0);
                r.WriteU8(c.A2 + 17, 0);
                r.WriteU8(c.A2 + 5, 0);
                r.WriteU8(c.A2 + 42, 0);
                r.WriteU8(c.A2 + 30, 0);
                r.WriteU8(c.A2 + 18, 0);
                if (c.A3 != c.V0) {
                    r.WriteU8(c.A2 + 6, 0);
                } else {
                    r.WriteU8(c.A2 + 6, 0);
                    r.WriteU8(c.A2 + 42, (byte)(c.A0));
                    r.WriteU8(c.A2 + 30, (byte)(c.A0));
                    r.WriteU8(c.A2 + 18, (byte)(c.A0));
                    r.WriteU8(c.A2 + 6, (byte)(c.A0));
                    goto L8;
                }
                r.WriteU8(c.A2 + 41, (byte)(c.A0));
                r.WriteU8(c.A2 + 29, (byte)(c.A0));
                r.WriteU8(c.A2 + 17, (byte)(c.A0));
                r.WriteU8(c.A2 + 5, (byte)(c.A0));
            L8:
                c.V0 = 509;
                r.WriteU16(c.A2 + 38, (ushort)(c.V0));
                c.V0 = 17;
            L9:
                r.WriteU16(c.A2 + 50, (ushort)(c.V0));
                c.A2 = r.ReadU32(c.A2 + 0x0000);
                c.A3 = c.A3 + 1;
                c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
            } while (c.V0 != 0);
            c.V0 = r.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto L15;
        L10:
            c.S0 = 0;
            c.S3 = 0x80080000u;
            c.S3 = c.S3-0x101c;
            c.V0 = c.S3;
            c.A0 = 0x80180000u;
            c.A0 = r.ReadU32(c.A0 + 0x1058);
            c.A3 = 3071;
            r.WriteU16(c.SP + 0x28, 0);
            while (true) {
                Interrupts.Poll(c, m);
                r.WriteU8(c.V0 + 0x0000, 0);
                c.A3 = c.A3 - 1;
                if ((int)c.A3 < 0) {
                    break;
                }
                c.V0 = c.V0 + 1;
            }
            c.V0 = c.V0 + 1;
            r.WriteU16(c.SP + 0x28, 0);
            // S2 = index * 16 locates this index's entry for the second string.
            c.S2 = c.S4 << 4;
            // The text starts with the string at 0x80181058. The first NUL switches to the string
            // from the 16-byte entry for this index. The second NUL ends the text.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = r.ReadU8(c.A0 + 0x0000);
                if (c.V0 != 0) {
                    c.A1 = c.SP + 40;
                } else {
                    c.A1 = c.SP + 40;
                    if (c.S0 != 0) {
                        c.S0 = 1;
                        break;
                    }
                    c.S0 = 1;
                    c.V0 = 0x80040000u;
                    c.V0 = r.ReadU32(c.V0-0x37b0);
                    c.V0 = c.S2 + c.V0;
                    c.A0 = r.ReadU32(c.V0 + 0x0000);
                    continue;
                }
                c.A2 = c.S3;
                c.A3 = 192;
                c.RA = 0x80193540u;
                // BlitChar gets the string position, the cursor halfword at SP + 0x28, the buffer
                // and 192. The finished buffer goes to LoadTPage with 256, 384 and 16 on the
                // stack.
                SoTN_mar.BlitChar_mar(c, m);
                // BlitChar returns the next string position.
                c.A0 = c.V0;
            }
            c.A0 = c.S3;
            c.A1 = 0;
            c.A2 = 0;
            c.A3 = 0;
            c.V0 = 256;
            r.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = 384;
            r.WriteU32(c.SP + 0x14, c.V0);
            c.V0 = 16;
            r.WriteU32(c.SP + 0x18, c.V0);
            c.RA = 0x80193574u;
            SoTN_main.LoadTPage(c, m);
            c.V0 = r.ReadU16(c.S1 + 44);
            // +126 takes the halfword BlitChar left at SP+0x28.
            r.WriteU16(c.S1 + 124, 0);
            c.V1 = r.ReadU16(c.SP + 0x0028);
            c.V0 = c.V0 + 1;
            r.WriteU16(c.S1 + 126, (ushort)(c.V1));
            r.WriteU16(c.S1 + 44, (ushort)(c.V0));
            goto L19;
        L11:
            c.V1 = r.ReadU32(c.S1 + 0x0064);
            c.A3 = 0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            // The load through At + 0x6fec reads the first node's link word, so A2 starts at the
            // second node and the flat quads are the ones opened here.
            c.A2 = r.ReadU32(c.At + 0x6fec);
            do {
                Interrupts.Poll(c, m);
                if (c.A3 == 0) {
                    c.A0 = r.ReadU16(c.A2 + 22);
                    c.A1 = r.ReadU16(c.A2 + 46);
                    c.V0 = r.ReadU16(c.A2 + 32);
                    c.V1 = r.ReadU16(c.A2 + 44);
                    c.A0 = c.A0 - 4;
                    c.A1 = c.A1 + 2;
                    c.V0 = c.V0 - 3;
                    c.V1 = c.V1 + 3;
                    r.WriteU16(c.A2 + 32, (ushort)(c.V0));
                    r.WriteU16(c.A2 + 44, (ushort)(c.V1));
                } else {
                    c.A0 = r.ReadU16(c.A2 + 22);
                    c.A1 = r.ReadU16(c.A2 + 46);
                    c.V0 = r.ReadU16(c.A2 + 8);
                    c.V1 = r.ReadU16(c.A2 + 20);
                    c.A0 = c.A0 - 2;
                    c.A1 = c.A1 + 4;
                    c.V0 = c.V0 - 3;
                    c.V1 = c.V1 + 3;
                    r.WriteU16(c.A2 + 8, (ushort)(c.V0));
                    r.WriteU16(c.A2 + 20, (ushort)(c.V1));
                }
                r.WriteU16(c.A2 + 22, (ushort)(c.A0));
                r.WriteU16(c.A2 + 10, (ushort)(c.A0));
                r.WriteU16(c.A2 + 46, (ushort)(c.A1));
                r.WriteU16(c.A2 + 34, (ushort)(c.A1));
                c.A2 = r.ReadU32(c.A2 + 0x0000);
                c.A3 = c.A3 + 1;
                c.V0 = ((int)c.A3 < 2) ? 1u : 0u;
            } while (c.V0 != 0);
            goto L14;
        L12:
            c.A3 = 0;
            c.A2 = 0x92490000u;
            // +124 counts the frames of this step. L14 stops it at 8.
            c.A1 = r.ReadU16(c.S1 + 124);
            c.A2 = c.A2 | 9363;
            c.V0 = c.A1 + 1;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.A0 = c.A1 << 4;
            c.A0 = c.A0 - c.A1;
            c.A0 = c.A0 << 3;
            // A0 holds 120 times the counter at +124. Take the high word of A0 * 0x92492493, add
            // A0, shift right by 2 and subtract the sign bit, and the result is A0 / 7 truncated
            // toward zero. Counter 3 gives 360 / 7 = 51 and counter 7 gives 840 / 7 = 120.
            long spreadProduct = (long)(int)c.A0 * (int)c.A2;
            c.LO = (uint)spreadProduct;
            c.HI = (uint)(spreadProduct >> 32);
            c.V0 = 128;
            // The half-width is (counter + 1) * 12 around x 128, so counter 0 gives 116..140.
            c.T1 = c.V0 - c.V1;
            c.T0 = c.V1 + 128;
            c.V1 = r.ReadU32(c.S1 + 0x0064);
            c.A1 = c.A1 << 1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            c.A2 = r.ReadU32(c.At + 0x6fec);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)(((int)c.V0) >> 2);
            c.A0 = (uint)(((int)c.A0) >> 31);
            c.A0 = c.V0 - c.A0;
            do {
                Interrupts.Poll(c, m);
                if (c.A3 != 0) {
                    c.V0 = c.A0 + 104;
                } else {
                    c.V0 = c.A0 + 104;
                    r.WriteU16(c.A2 + 32, (ushort)(c.V0));
                    c.V0 = 152;
                    c.V0 = c.V0 - c.A0;
                    r.WriteU16(c.A2 + 20, (ushort)(c.T1));
                    r.WriteU16(c.A2 + 8, (ushort)(c.T0));
                    r.WriteU16(c.A2 + 44, (ushort)(c.V0));
                    c.At = 0x80180000u;
                    c.At = c.At + c.A1;
                    // Four halfword tables indexed by the counter give the quads' y edges, each
                    // plus 167.
                    c.V0 = r.ReadU16(c.At + 0x106c);
                    c.V0 = c.V0 + 167;
                    r.WriteU16(c.A2 + 22, (ushort)(c.V0));
                    r.WriteU16(c.A2 + 10, (ushort)(c.V0));
                    c.V0 = r.ReadU8(c.A2 + 42);
                    c.At = 0x80180000u;
                    c.At = c.At + c.A1;
                    c.V1 = r.ReadU16(c.At + 0x105c);
                    // The colour channel drops 16 per frame, while +124 runs to 8.
                    c.V0 = c.V0 - 16;
                    c.V1 = c.V1 + 167;
                    r.WriteU8(c.A2 + 42, (byte)(c.V0));
                    r.WriteU8(c.A2 + 30, (byte)(c.V0));
                    goto L13;
                }
                r.WriteU16(c.A2 + 8, (ushort)(c.V0));
                c.V0 = 152;
                c.V0 = c.V0 - c.A0;
                r.WriteU16(c.A2 + 20, (ushort)(c.V0));
                r.WriteU16(c.A2 + 44, (ushort)(c.T1));
                r.WriteU16(c.A2 + 32, (ushort)(c.T0));
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                c.V0 = r.ReadU16(c.At + 0x107c);
                c.V0 = c.V0 + 167;
                r.WriteU16(c.A2 + 22, (ushort)(c.V0));
                r.WriteU16(c.A2 + 10, (ushort)(c.V0));
                c.V0 = r.ReadU8(c.A2 + 17);
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                c.V1 = r.ReadU16(c.At + 0x108c);
                c.V0 = c.V0 - 16;
                c.V1 = c.V1 + 167;
                r.WriteU8(c.A2 + 17, (byte)(c.V0));
                r.WriteU8(c.A2 + 5, (byte)(c.V0));
            L13:
                r.WriteU16(c.A2 + 46, (ushort)(c.V1));
                r.WriteU16(c.A2 + 34, (ushort)(c.V1));
                c.A2 = r.ReadU32(c.A2 + 0x0000);
                c.A3 = c.A3 + 1;
                c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
            } while (c.V0 != 0);
        L14:
            c.V0 = r.ReadU16(c.S1 + 124);
            // +124 counts eight frames of this step. It is then reset to 0 and the step advances.
            c.V1 = 8;
            c.V0 = c.V0 + 1;
            r.WriteU16(c.S1 + 124, (ushort)(c.V0));
            c.V0 = c.V0 & 65535;
            if (c.V0 != c.V1) {
                goto L19;
            }
            c.V0 = r.ReadU16(c.S1 + 44);
            r.WriteU16(c.S1 + 124, 0);
            c.V0 = c.V0 + 1;
        L15:
            r.WriteU16(c.S1 + 44, (ushort)(c.V0));
            goto L19;
        L16:
            c.V1 = r.ReadU32(c.S1 + 0x0064);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6fec;
            c.A2 = c.V0 + c.V1;
            // x = 128 - the halfword at +126. After 97 frames the entity is destroyed.
            c.V1 = r.ReadU16(c.S1 + 126);
            c.V0 = 128;
            r.WriteU16(c.A2 + 50, 0);
            c.V0 = c.V0 - c.V1;
            r.WriteU16(c.A2 + 8, (ushort)(c.V0));
            c.V0 = r.ReadU16(c.S1 + 124);
            c.V0 = c.V0 + 1;
            r.WriteU16(c.S1 + 124, (ushort)(c.V0));
            c.V0 = r.ReadU16(c.S1 + 124);
            c.V0 = (c.V0 < 97) ? 1u : 0u;
            if (c.V0 != 0) {
                goto L19;
            }
        L17:
            c.A0 = c.S1;
            c.RA = 0x80193820u;
            SoTN_mar.DestroyEntity_mar(c, m);
            goto L23;
        L18:
            Interrupts.Poll(c, m);
            // The sparkle is a 12 by 12 quad sampling a 16 by 16 source. Its centre is the orb's x
            // and y plus offsets from the tables at 0x8018109c and 0x801810ac, picked by the low 3
            // bits of +130. It starts at colour 128 with +19 = 0 and +50 = 55.
            c.V0 = 26;
            r.WriteU16(c.A2 + 26, (ushort)(c.V0));
            c.V0 = 0x000001b1;
            r.WriteU16(c.A2 + 14, (ushort)(c.V0));
            c.V0 = 16;
            r.WriteU8(c.A2 + 48, (byte)(c.V0));
            r.WriteU8(c.A2 + 24, (byte)(c.V0));
            c.V0 = 80;
            r.WriteU8(c.A2 + 25, (byte)(c.V0));
            r.WriteU8(c.A2 + 13, (byte)(c.V0));
            c.V0 = 96;
            r.WriteU8(c.A2 + 36, 0);
            r.WriteU8(c.A2 + 12, 0);
            r.WriteU8(c.A2 + 49, (byte)(c.V0));
            r.WriteU8(c.A2 + 37, (byte)(c.V0));
            c.V1 = r.ReadU16(c.S1 + 130);
            c.S0 = r.ReadU16(c.S1 + 0x0002);
            c.V1 = c.V1 & 7;
            c.V1 = c.V1 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = r.ReadU16(c.At + 0x109c);
            c.V0 = c.S0 + c.V0;
            c.A0 = c.V0 - 6;
            c.V0 = c.V0 + 6;
            r.WriteU16(c.A2 + 32, (ushort)(c.A0));
            r.WriteU16(c.A2 + 8, (ushort)(c.A0));
            r.WriteU16(c.A2 + 44, (ushort)(c.V0));
            r.WriteU16(c.A2 + 20, (ushort)(c.V0));
            c.S0 = r.ReadU16(c.S1 + 0x0006);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V1 = r.ReadU16(c.At + 0x10ac);
            c.V0 = 128;
            r.WriteU8(c.A2 + 40, (byte)(c.V0));
            r.WriteU8(c.A2 + 28, (byte)(c.V0));
            r.WriteU8(c.A2 + 16, (byte)(c.V0));
            r.WriteU8(c.A2 + 4, (byte)(c.V0));
            r.WriteU8(c.A2 + 41, (byte)(c.V0));
            r.WriteU8(c.A2 + 29, (byte)(c.V0));
            r.WriteU8(c.A2 + 17, (byte)(c.V0));
            r.WriteU8(c.A2 + 5, (byte)(c.V0));
            r.WriteU8(c.A2 + 42, (byte)(c.V0));
            r.WriteU8(c.A2 + 30, (byte)(c.V0));
            c.V1 = c.S0 + c.V1;
            c.A0 = c.V1 - 6;
            c.V1 = c.V1 + 6;
            r.WriteU16(c.A2 + 22, (ushort)(c.A0));
            r.WriteU16(c.A2 + 10, (ushort)(c.A0));
            r.WriteU16(c.A2 + 46, (ushort)(c.V1));
            r.WriteU16(c.A2 + 34, (ushort)(c.V1));
            r.WriteU8(c.A2 + 18, (byte)(c.V0));
            r.WriteU8(c.A2 + 6, (byte)(c.V0));
            c.V0 = 127;
            r.WriteU16(c.A2 + 38, (ushort)(c.V0));
            c.V0 = 55;
            r.WriteU8(c.A2 + 19, 0);
            r.WriteU16(c.A2 + 50, (ushort)(c.V0));
            goto L20;
        L19:
            c.V0 = r.ReadU16(c.S1 + 44);
            // Steps 0 and 1 also blink the item and may place a sparkle. Later steps only animate
            // sparkles already placed.
            c.V0 = (c.V0 < 2) ? 1u : 0u;
            if (c.V0 == 0) {
                goto L22;
            }
            c.A1 = 0x80040000u;
            c.A1 = r.ReadU16(c.A1-0x3668);
            c.A0 = c.S1;
            c.RA = 0x8019393Cu;
            SoTN_mar.BlinkItem_mar(c, m);
            c.V0 = r.ReadU32(c.S1 + 0x0064);
            c.A3 = 2;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6fec;
            c.A2 = c.V1 + c.V0;
            do {
                Interrupts.Poll(c, m);
                // Skips three links so A2 is the fourth node.
                c.A2 = r.ReadU32(c.A2 + 0x0000);
                c.A3 = c.A3 - 1;
            } while ((int)c.A3 >= 0);
            // When the timer at +128 is zero, the first hidden node of the next four becomes a
            // sparkle. The timer then restarts at 4 and +130 advances.
            c.V0 = r.ReadU16(c.S1 + 128);
            if (c.V0 != 0) {
                c.A3 = 0;
                goto L21;
            }
            c.A3 = 0;
            c.V1 = 8;
            do {
                Interrupts.Poll(c, m);
                c.V0 = r.ReadU16(c.A2 + 0x0032);
                // Only a hidden node (+50 = 8) can become a sparkle. If all four are in use, the
                // timer still restarts and +130 still advances.
                if (c.V0 == c.V1) {
                    c.A3 = c.A3 + 1;
                    goto L18;
                }
                c.A3 = c.A3 + 1;
                c.A2 = r.ReadU32(c.A2 + 0x0000);
                c.V0 = ((int)c.A3 < 4) ? 1u : 0u;
            } while (c.V0 != 0);
        L20:
            c.V0 = r.ReadU16(c.S1 + 130);
            c.V1 = 4;
            r.WriteU16(c.S1 + 128, (ushort)(c.V1));
            c.V0 = c.V0 + 1;
            r.WriteU16(c.S1 + 130, (ushort)(c.V0));
            goto L22;
        L21:
            c.V0 = r.ReadU16(c.S1 + 128);
            // The timer at +128 counts down once per frame between sparkles.
            c.V0 = c.V0 - 1;
            r.WriteU16(c.S1 + 128, (ushort)(c.V0));
        L22:
            c.V0 = r.ReadU32(c.S1 + 0x0064);
            c.A3 = 2;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6fec;
            c.A2 = c.V1 + c.V0;
            do {
                Interrupts.Poll(c, m);
                c.A2 = r.ReadU32(c.A2 + 0x0000);
                c.A3 = c.A3 - 1;
            } while ((int)c.A3 >= 0);
            if (c.A2 == 0) {
                c.A3 = 8;
            } else {
                c.A3 = 8;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = r.ReadU16(c.A2 + 0x0032);
                    // Each visible node loses 6 from every channel per frame and is hidden when
                    // its counter at +19 reaches 17. From 128 the colour ends at 26. The corner
                    // changes depend on the low two bits of that counter.
                    if (c.V0 != c.A3) {
                        c.V0 = r.ReadU8(c.A2 + 0x0013);
                        c.V0 = c.V0 & 3;
                        if (c.V0 != 0) {
                            c.V1 = r.ReadU16(c.A2 + 0x0016);
                            c.A0 = r.ReadU16(c.A2 + 0x002e);
                            c.V0 = c.V1 - 1;
                            r.WriteU16(c.A2 + 0x0016, (ushort)(c.V0));
                            c.V0 = c.A0 - 1;
                            r.WriteU16(c.A2 + 0x000a, (ushort)(c.V1));
                            r.WriteU16(c.A2 + 0x002e, (ushort)(c.V0));
                            r.WriteU16(c.A2 + 0x0022, (ushort)(c.A0));
                        } else {
                            c.V0 = r.ReadU16(c.A2 + 0x002e);
                            c.V1 = r.ReadU16(c.A2 + 0x0020);
                            c.A0 = r.ReadU16(c.A2 + 0x002c);
                            c.V0 = c.V0 - 2;
                            r.WriteU16(c.A2 + 0x002e, (ushort)(c.V0));
                            r.WriteU16(c.A2 + 0x0022, (ushort)(c.V0));
                            c.V0 = c.V1 + 1;
                            r.WriteU16(c.A2 + 0x0020, (ushort)(c.V0));
                            c.V0 = c.A0 - 1;
                            r.WriteU16(c.A2 + 0x0008, (ushort)(c.V1));
                            r.WriteU16(c.A2 + 0x002c, (ushort)(c.V0));
                            r.WriteU16(c.A2 + 0x0014, (ushort)(c.A0));
                        }
                        c.V1 = r.ReadU8(c.A2 + 0x0028);
                        c.A0 = r.ReadU8(c.A2 + 0x0029);
                        c.V0 = r.ReadU8(c.A2 + 0x0013);
                        c.V1 = c.V1 - 6;
                        c.V0 = c.V0 + 1;
                        r.WriteU8(c.A2 + 0x0013, (byte)(c.V0));
                        c.V0 = r.ReadU8(c.A2 + 0x002a);
                        c.A1 = r.ReadU8(c.A2 + 0x0013);
                        c.A0 = c.A0 - 6;
                        r.WriteU8(c.A2 + 0x0028, (byte)(c.V1));
                        r.WriteU8(c.A2 + 0x001c, (byte)(c.V1));
                        r.WriteU8(c.A2 + 0x0010, (byte)(c.V1));
                        r.WriteU8(c.A2 + 0x0004, (byte)(c.V1));
                        r.WriteU8(c.A2 + 0x0029, (byte)(c.A0));
                        r.WriteU8(c.A2 + 0x001d, (byte)(c.A0));
                        r.WriteU8(c.A2 + 0x0011, (byte)(c.A0));
                        r.WriteU8(c.A2 + 0x0005, (byte)(c.A0));
                        c.V0 = c.V0 - 6;
                        c.A1 = (c.A1 < 17) ? 1u : 0u;
                        r.WriteU8(c.A2 + 0x002a, (byte)(c.V0));
                        r.WriteU8(c.A2 + 0x001e, (byte)(c.V0));
                        r.WriteU8(c.A2 + 0x0012, (byte)(c.V0));
                        if (c.A1 != 0) {
                            r.WriteU8(c.A2 + 0x0006, (byte)(c.V0));
                        } else {
                            r.WriteU8(c.A2 + 0x0006, (byte)(c.V0));
                            r.WriteU16(c.A2 + 0x0032, (ushort)(c.A3));
                        }
                    }
                    c.A2 = r.ReadU32(c.A2 + 0x0000);
                } while (c.A2 != 0);
            }
        L23:
            c.RA = r.ReadU32(c.SP + 0x0048);
            c.S5 = r.ReadU32(c.SP + 0x0044);
            c.S4 = r.ReadU32(c.SP + 0x0040);
            c.S3 = r.ReadU32(c.SP + 0x003c);
            c.S2 = r.ReadU32(c.SP + 0x0038);
            c.S1 = r.ReadU32(c.SP + 0x0034);
            c.S0 = r.ReadU32(c.SP + 0x0030);
            c.SP = c.SP + 0x50;
            return;
        L24:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x039c;
            c.RA = 0x80193C98u;
            SoTN_mar.InitializeEntity_mar(c, m);
            c.V1 = 65536;
            c.V0 = r.ReadU32(c.S0 + 0x0034);
            c.A0 = r.ReadU16(c.S0 + 0x0030);
            c.V0 = c.V0 | c.V1;
            c.V1 = 134217728;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0) {
                r.WriteU32(c.S0 + 0x0034, c.V0);
            } else {
                r.WriteU32(c.S0 + 0x0034, c.V0);
                c.V0 = 96;
                r.WriteU16(c.S0 + 0x0030, (ushort)(c.V0));
            }
            c.A0 = 4;
            c.V0 = 0x80040000u;
            c.V0 = r.ReadU32(c.V0-0x3848);
            c.A1 = 3;
            c.RA = 0x80193CD8u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)(((int)c.V0) >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                r.WriteU16(c.S0 + 0x002c, 0);
                goto L32;
            }
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6fec;
            c.A1 = c.V0 + c.V1;
            c.V0 = r.ReadU32(c.S0 + 0x0034);
            c.V1 = 8388608;
            r.WriteU32(c.S0 + 0x0064, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0) {
                r.WriteU32(c.S0 + 0x0034, c.V0);
            } else {
                r.WriteU32(c.S0 + 0x0034, c.V0);
                c.V0 = 8;
                do {
                    Interrupts.Poll(c, m);
                    r.WriteU16(c.A1 + 0x0032, (ushort)(c.V0));
                    c.A1 = r.ReadU32(c.A1 + 0x0000);
                } while (c.A1 != 0);
            }
            c.A0 = r.ReadU32(c.S0 + 0x007c);
            c.V0 = r.ReadU8(c.A0 + 0x0000);
            r.WriteU16(c.S0 + 128, (ushort)(c.V0));
            c.V0 = r.ReadU32(c.S0 + 0x007c);
            c.V1 = r.ReadU8(c.A0 + 0x0001);
            c.V0 = c.V0 + 2;
            r.WriteU32(c.S0 + 0x007c, c.V0);
            r.WriteU16(c.S0 + 130, (ushort)(c.V1));
            goto L32;
        L25:
            c.A0 = c.SP + 32;
            c.A1 = 0;
            c.A2 = 0;
            c.V0 = 384;
            r.WriteU16(c.SP + 0x22, (ushort)(c.V0));
            c.V0 = 64;
            r.WriteU16(c.SP + 0x20, 0);
            r.WriteU16(c.SP + 0x24, (ushort)(c.V0));
            c.V0 = r.ReadU16(c.S0 + 130);
            c.A3 = 0;
            r.WriteU16(c.SP + 0x26, (ushort)(c.V0));
            c.RA = 0x80193D9Cu;
            DialogueGlyphs.Clear(c, r);
            c.V1 = r.ReadU32(c.S0 + 0x0064);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6fec;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0) {
                c.A2 = 0;
            } else {
                c.A2 = 0;
                c.A0 = 128;
                while (true) {
                    Interrupts.Poll(c, m);
                    if (c.A2 != 0) {
                        c.V0 = 3;
                    } else {
                        c.V0 = 3;
                        c.V0 = 6;
                        r.WriteU8(c.A1 + 7, (byte)(c.V0));
                        c.V0 = 16;
                        r.WriteU16(c.A1 + 26, (ushort)(c.V0));
                        c.V0 = r.ReadU16(c.S0 + 128);
                        c.V1 = r.ReadU16(c.S0 + 0x0002);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        r.WriteU16(c.A1 + 8, (ushort)(c.V1));
                        c.V0 = r.ReadU16(c.S0 + 130);
                        c.V1 = r.ReadU16(c.S0 + 0x0006);
                        r.WriteU8(c.A1 + 12, 0);
                        r.WriteU8(c.A1 + 13, (byte)(c.A0));
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        r.WriteU16(c.A1 + 10, (ushort)(c.V1));
                        c.V0 = r.ReadU8(c.S0 + 128);
                        r.WriteU8(c.A1 + 24, (byte)(c.V0));
                        c.V1 = r.ReadU8(c.S0 + 130);
                        c.V0 = 417;
                        r.WriteU16(c.A1 + 14, (ushort)(c.V0));
                        c.V0 = 509;
                        r.WriteU16(c.A1 + 38, (ushort)(c.V0));
                        c.V0 = 8;
                        r.WriteU16(c.A1 + 50, (ushort)(c.V0));
                        r.WriteU8(c.A1 + 25, (byte)(c.V1));
                        goto L26;
                    }
                    r.WriteU8(c.A1 + 7, (byte)(c.V0));
                    c.V1 = r.ReadU16(c.S0 + 128);
                    c.V0 = r.ReadU16(c.S0 + 0x0002);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4;
                    r.WriteU16(c.A1 + 32, (ushort)(c.V0));
                    r.WriteU16(c.A1 + 8, (ushort)(c.V0));
                    c.V1 = r.ReadU16(c.S0 + 128);
                    c.V0 = r.ReadU16(c.S0 + 0x0002);
                    r.WriteU8(c.A1 + 40, 0);
                    r.WriteU8(c.A1 + 28, 0);
                    r.WriteU8(c.A1 + 16, 0);
                    r.WriteU8(c.A1 + 4, 0);
                    r.WriteU8(c.A1 + 41, 0);
                    r.WriteU8(c.A1 + 29, 0);
                    r.WriteU8(c.A1 + 17, 0);
                    r.WriteU8(c.A1 + 5, 0);
                    r.WriteU8(c.A1 + 42, 0);
                    r.WriteU8(c.A1 + 30, 0);
                    r.WriteU8(c.A1 + 18, 0);
                    r.WriteU8(c.A1 + 6, 0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4;
                    r.WriteU16(c.A1 + 44, (ushort)(c.V0));
                    r.WriteU16(c.A1 + 20, (ushort)(c.V0));
                    c.V0 = 1;
                    if (c.A2 == c.V0) {
                        c.V1 = r.ReadU16(c.S0 + 130);
                        c.V0 = r.ReadU16(c.S0 + 0x0006);
                        r.WriteU8(c.A1 + 42, (byte)(c.A0));
                        r.WriteU8(c.A1 + 30, (byte)(c.A0));
                        r.WriteU8(c.A1 + 18, (byte)(c.A0));
                        r.WriteU8(c.A1 + 6, (byte)(c.A0));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4;
                    } else {
                        c.V1 = r.ReadU16(c.S0 + 130);
                        c.V0 = r.ReadU16(c.S0 + 0x0006);
                        r.WriteU8(c.A1 + 41, (byte)(c.A0));
                        r.WriteU8(c.A1 + 29, (byte)(c.A0));
                        r.WriteU8(c.A1 + 17, (byte)(c.A0));
                        r.WriteU8(c.A1 + 5, (byte)(c.A0));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4;
                    }
                    r.WriteU16(c.A1 + 46, (ushort)(c.V0));
                    r.WriteU16(c.A1 + 34, (ushort)(c.V0));
                    r.WriteU16(c.A1 + 22, (ushort)(c.V0));
                    r.WriteU16(c.A1 + 10, (ushort)(c.V0));
                    c.V0 = 508;
                    r.WriteU16(c.A1 + 38, (ushort)(c.V0));
                    c.V0 = 17;
                    r.WriteU16(c.A1 + 50, (ushort)(c.V0));
                L26:
                    c.A1 = r.ReadU32(c.A1 + 0x0000);
                    if (c.A1 == 0) {
                        break;
                    }
                    c.A2 = c.A2 + 1;
                }
                c.A2 = c.A2 + 1;
            }
            c.V0 = r.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            goto L30;
        L27:
            c.V0 = r.ReadU16(c.S0 + 128);
            c.V1 = r.ReadU16(c.S0 + 130);
            c.V0 = c.V0 >> 1;
            long orbTextArea = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)orbTextArea;
            c.HI = (uint)(orbTextArea >> 32);
            c.S2 = 0x80080000u;
            c.S2 = c.S2-0x101c;
            c.S1 = c.S2;
            c.A0 = r.ReadU32(c.S0 + 0x007c);
            c.A2 = 0;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0) {
                r.WriteU16(c.SP + 0x28, 0);
            } else {
                r.WriteU16(c.SP + 0x28, 0);
                while (true) {
                    Interrupts.Poll(c, m);
                    r.WriteU8(c.S1 + 0x0000, 0);
                    c.V0 = r.ReadU16(c.S0 + 128);
                    c.V1 = r.ReadU16(c.S0 + 130);
                    c.V0 = c.V0 >> 1;
                    long orbClearArea = (long)(int)c.V0 * (int)c.V1;
                    c.LO = (uint)orbClearArea;
                    c.HI = (uint)(orbClearArea >> 32);
                    c.A2 = c.A2 + 1;
                    c.V0 = c.LO;
                    c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + 1;
                }
                c.S1 = c.S1 + 1;
                c.S1 = c.S2;
            }
            c.S3 = 1;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = r.ReadU8(c.A0 + 0x0000);
                if (c.V0 == 0) {
                    c.A1 = 0;
                    break;
                }
                c.A1 = 0;
                if (c.V0 != c.S3) {
                    c.A1 = c.SP + 40;
                } else {
                    c.A1 = c.SP + 40;
                    c.V0 = r.ReadU16(c.S0 + 128);
                    c.A0 = c.A0 + 1;
                    r.WriteU16(c.SP + 0x28, 0);
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                c.A3 = r.ReadU16(c.S0 + 128);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 0x80193FE8u;
                SoTN_mar.BlitChar_mar(c, m);
                c.A0 = c.V0;
            }
            c.A0 = c.S2;
            c.V0 = 384;
            r.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = r.ReadU16(c.S0 + 128);
            c.A2 = 0;
            r.WriteU32(c.SP + 0x14, c.V0);
            c.V0 = r.ReadU16(c.S0 + 130);
            c.A3 = 0;
            r.WriteU32(c.SP + 0x18, c.V0);
            c.RA = 0x80194018u;
            SoTN_main.LoadTPage(c, m);
            goto L29;
        L28:
            c.V0 = r.ReadU16(c.S0 + 134);
            c.V1 = r.ReadU32(c.S0 + 0x0064);
            c.V0 = c.V0 + 1;
            r.WriteU16(c.S0 + 134, (ushort)(c.V0));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            c.A1 = r.ReadU32(c.At + 0x6fec);
            if (c.A1 == 0) {
                c.A2 = 0;
            } else {
                c.A2 = 0;
                while (true) {
                    Interrupts.Poll(c, m);
                    if (c.A2 == 0) {
                        c.V0 = r.ReadU16(c.S0 + 130);
                        c.V1 = r.ReadU16(c.S0 + 134);
                        c.V0 = c.V0 + 8;
                        long orbLowerSpan = (long)(int)c.V0 * (int)c.V1;
                        c.LO = (uint)orbLowerSpan;
                        c.HI = (uint)(orbLowerSpan >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 7;
                        }
                        c.V0 = (uint)(((int)c.V0) >> 3);
                        c.V1 = r.ReadU16(c.A1 + 10);
                        c.A0 = r.ReadU8(c.A1 + 18);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 16;
                        r.WriteU16(c.A1 + 46, (ushort)(c.V1));
                        r.WriteU16(c.A1 + 34, (ushort)(c.V1));
                        r.WriteU8(c.A1 + 18, (byte)(c.A0));
                        r.WriteU8(c.A1 + 6, (byte)(c.A0));
                    } else {
                        c.V0 = r.ReadU16(c.S0 + 130);
                        c.V1 = r.ReadU16(c.S0 + 134);
                        c.V0 = c.V0 + 8;
                        long orbUpperSpan = (long)(int)c.V0 * (int)c.V1;
                        c.LO = (uint)orbUpperSpan;
                        c.HI = (uint)(orbUpperSpan >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 7;
                        }
                        c.V0 = (uint)(((int)c.V0) >> 3);
                        c.V1 = r.ReadU16(c.A1 + 34);
                        c.A0 = r.ReadU8(c.A1 + 41);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 16;
                        r.WriteU16(c.A1 + 22, (ushort)(c.V1));
                        r.WriteU16(c.A1 + 10, (ushort)(c.V1));
                        r.WriteU8(c.A1 + 41, (byte)(c.A0));
                        r.WriteU8(c.A1 + 29, (byte)(c.A0));
                    }
                    c.A1 = r.ReadU32(c.A1 + 0x0000);
                    if (c.A1 == 0) {
                        break;
                    }
                    c.A2 = c.A2 + 1;
                }
                c.A2 = c.A2 + 1;
            }
            c.V1 = r.ReadU16(c.S0 + 134);
            c.V0 = 8;
            if (c.V1 != c.V0) {
                goto L32;
            }
        L29:
            c.V0 = r.ReadU16(c.S0 + 44);
            r.WriteU16(c.S0 + 134, 0);
            c.V0 = c.V0 + 1;
        L30:
            r.WriteU16(c.S0 + 44, (ushort)(c.V0));
            goto L32;
        L31:
            c.V1 = r.ReadU32(c.S0 + 0x0064);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            r.WriteU16(c.At + 0x701e, 0);
            c.V0 = r.ReadU16(c.S0 + 134);
            c.V0 = c.V0 + 1;
            r.WriteU16(c.S0 + 134, (ushort)(c.V0));
            c.V1 = r.ReadU16(c.S0 + 134);
            c.V0 = r.ReadU16(c.S0 + 48);
            c.V0 = (c.V0 < c.V1) ? 1u : 0u;
            if (c.V0 != 0) {
                c.A0 = c.S0;
                c.RA = 0x8019417Cu;
                SoTN_mar.DestroyEntity_mar(c, m);
            }
        L32:
            c.RA = r.ReadU32(c.SP + 0x0048);
            c.S3 = r.ReadU32(c.SP + 0x0044);
            c.S2 = r.ReadU32(c.SP + 0x0040);
            c.S1 = r.ReadU32(c.SP + 0x003c);
            c.S0 = r.ReadU32(c.SP + 0x0038);
            c.SP = c.SP + 0x50;
        }
        public static bool EntityMessageBox_mar(CpuContext c, IMemory m) {
            if (!ScriptMemory.Enabled("mar", m, false)) return true;
            EntityMessageBox_mar_Body(c, m);
            return false;
        }
        /// <summary>
        /// Per-frame handler for a message box entity in A0, kept in S0. +0x7c points at the text,
        /// +128 and +130 hold width and height, +134 counts frames and +0x64 holds the group index.
        /// </summary>
        private static void EntityMessageBox_mar_Body(CpuContext c, IMemory m) {
            var r = new ScriptMemory(m, "mar", 0x8019AE74u, true);
            c.SP = c.SP-0x50;
            r.WriteU32(c.SP + 0x38, c.S0);
            c.S0 = c.A0;
            r.WriteU32(c.SP + 0x48, c.RA);
            r.WriteU32(c.SP + 0x44, c.S3);
            r.WriteU32(c.SP + 0x40, c.S2);
            r.WriteU32(c.SP + 0x3c, c.S1);
            // Steps 0 to 4 go through the table at 0x80190000-0x5478. Step 5 and above only
            // return.
            c.V1 = r.ReadU16(c.S0 + 44);
            c.V0 = (c.V1 < 5) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 0x80190000u;
                c.At = c.At + c.V0;
                c.V0 = r.ReadU32(c.At-0x5478);
                switch (c.V0)
                {
                case 0x80193C88u: goto L0;
                case 0x80193D6Cu: goto L1;
                case 0x80193F48u: goto L3;
                case 0x80194020u: goto L4;
                case 0x80194124u: goto L7;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
            L0:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x039c;
                c.RA = 0x80193C98u;
                SoTN_mar.InitializeEntity_mar(c, m);
                // If +48 is zero it becomes 96, the hold time compared at L7.
                c.V1 = 0x00010000;
                c.V0 = r.ReadU32(c.S0 + 0x0034);
                c.A0 = r.ReadU16(c.S0 + 0x0030);
                c.V0 = c.V0 | c.V1;
                c.V1 = 134217728;
                c.V0 = c.V0 ^ c.V1;
                if (c.A0 != 0) {
                    r.WriteU32(c.S0 + 0x0034, c.V0);
                } else {
                    r.WriteU32(c.S0 + 0x0034, c.V0);
                    c.V0 = 96;
                    r.WriteU16(c.S0 + 0x0030, (ushort)(c.V0));
                }
                // The allocator is asked for (4, 3). On -1 the step stays 0.
                c.A0 = 4;
                c.V0 = 0x80040000u;
                c.V0 = r.ReadU32(c.V0-0x3848);
                c.A1 = 3;
                c.RA = 0x80193CD8u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)(((int)c.V0) >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.A0 != c.V0) {
                    c.V0 = c.A0 << 1;
                } else {
                    c.V0 = c.A0 << 1;
                    r.WriteU16(c.S0 + 0x002c, 0);
                    goto L8;
                }
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6fec;
                c.A1 = c.V0 + c.V1;
                // The group index goes to +0x64, 0x800000 is added to the flags, and every node
                // starts hidden with +50 = 8.
                c.V0 = r.ReadU32(c.S0 + 0x0034);
                c.V1 = 8388608;
                r.WriteU32(c.S0 + 0x0064, c.A0);
                c.V0 = c.V0 | c.V1;
                if (c.A1 == 0) {
                    r.WriteU32(c.S0 + 0x0034, c.V0);
                } else {
                    r.WriteU32(c.S0 + 0x0034, c.V0);
                    c.V0 = 8;
                    do {
                        Interrupts.Poll(c, m);
                        r.WriteU16(c.A1 + 0x0032, (ushort)(c.V0));
                        c.A1 = r.ReadU32(c.A1 + 0x0000);
                    } while (c.A1 != 0);
                }
                // The first two text bytes are width and height, kept at +128 and +130. The
                // pointer moves past them.
                c.A0 = r.ReadU32(c.S0 + 0x007c);
                c.V0 = r.ReadU8(c.A0 + 0x0000);
                r.WriteU16(c.S0 + 128, (ushort)(c.V0));
                c.V0 = r.ReadU32(c.S0 + 0x007c);
                c.V1 = r.ReadU8(c.A0 + 0x0001);
                c.V0 = c.V0 + 2;
                r.WriteU32(c.S0 + 0x007c, c.V0);
                r.WriteU16(c.S0 + 130, (ushort)(c.V1));
                goto L8;
            L1:
                c.A0 = c.SP + 32;
                c.A1 = 0;
                c.A2 = 0;
                c.V0 = 384;
                r.WriteU16(c.SP + 0x22, (ushort)(c.V0));
                c.V0 = 64;
                r.WriteU16(c.SP + 0x20, 0);
                r.WriteU16(c.SP + 0x24, (ushort)(c.V0));
                c.V0 = r.ReadU16(c.S0 + 130);
                c.A3 = 0;
                r.WriteU16(c.SP + 0x26, (ushort)(c.V0));
                c.RA = 0x80193D9Cu;
                DialogueGlyphs.Clear(c, r);
                c.V1 = r.ReadU32(c.S0 + 0x0064);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6fec;
                c.A1 = c.V0 + c.V1;
                if (c.A1 == 0) {
                    c.A2 = 0;
                } else {
                    c.A2 = 0;
                    c.A0 = 128;
                    while (true) {
                        Interrupts.Poll(c, m);
                        if (c.A2 != 0) {
                            c.V0 = 3;
                        } else {
                            c.V0 = 3;
                            c.V0 = 6;
                            r.WriteU8(c.A1 + 7, (byte)(c.V0));
                            c.V0 = 16;
                            r.WriteU16(c.A1 + 26, (ushort)(c.V0));
                            // Node 0 is centred on the entity. x 128, y 100, w 96, h 24 give a
                            // top-left of (80, 88).
                            c.V0 = r.ReadU16(c.S0 + 128);
                            c.V1 = r.ReadU16(c.S0 + 0x0002);
                            c.V0 = c.V0 >> 1;
                            c.V1 = c.V1 - c.V0;
                            r.WriteU16(c.A1 + 8, (ushort)(c.V1));
                            c.V0 = r.ReadU16(c.S0 + 130);
                            c.V1 = r.ReadU16(c.S0 + 0x0006);
                            r.WriteU8(c.A1 + 12, 0);
                            // +12 = 0 and +13 = 128 set the source corner. +24 and +25 take the
                            // width and height as bytes.
                            r.WriteU8(c.A1 + 13, (byte)(c.A0));
                            c.V0 = c.V0 >> 1;
                            c.V1 = c.V1 - c.V0;
                            r.WriteU16(c.A1 + 10, (ushort)(c.V1));
                            c.V0 = r.ReadU8(c.S0 + 128);
                            r.WriteU8(c.A1 + 24, (byte)(c.V0));
                            c.V1 = r.ReadU8(c.S0 + 130);
                            c.V0 = 417;
                            r.WriteU16(c.A1 + 14, (ushort)(c.V0));
                            c.V0 = 509;
                            r.WriteU16(c.A1 + 38, (ushort)(c.V0));
                            c.V0 = 8;
                            r.WriteU16(c.A1 + 50, (ushort)(c.V0));
                            r.WriteU8(c.A1 + 25, (byte)(c.V1));
                            goto L2;
                        }
                        r.WriteU8(c.A1 + 7, (byte)(c.V0));
                        c.V1 = r.ReadU16(c.S0 + 128);
                        c.V0 = r.ReadU16(c.S0 + 0x0002);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        // Nodes 1 and 2 span x - w/2 - 4 to x + w/2 + 4. With x 128 and w 96 that
                        // is 76 to 180.
                        c.V0 = c.V0 - 4;
                        r.WriteU16(c.A1 + 32, (ushort)(c.V0));
                        r.WriteU16(c.A1 + 8, (ushort)(c.V0));
                        c.V1 = r.ReadU16(c.S0 + 128);
                        c.V0 = r.ReadU16(c.S0 + 0x0002);
                        r.WriteU8(c.A1 + 40, 0);
                        r.WriteU8(c.A1 + 28, 0);
                        r.WriteU8(c.A1 + 16, 0);
                        r.WriteU8(c.A1 + 4, 0);
                        r.WriteU8(c.A1 + 41, 0);
                        r.WriteU8(c.A1 + 29, 0);
                        r.WriteU8(c.A1 + 17, 0);
                        r.WriteU8(c.A1 + 5, 0);
                        r.WriteU8(c.A1 + 42, 0);
                        r.WriteU8(c.A1 + 30, 0);
                        r.WriteU8(c.A1 + 18, 0);
                        r.WriteU8(c.A1 + 6, 0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4;
                        r.WriteU16(c.A1 + 44, (ushort)(c.V0));
                        r.WriteU16(c.A1 + 20, (ushort)(c.V0));
                        c.V0 = 1;
                        // Node 1 starts flat at y - h/2 - 4 and node 2 at y + h/2 + 4. With y 100
                        // and h 24 these are 84 and 116.
                        if (c.A2 == c.V0) {
                            c.V1 = r.ReadU16(c.S0 + 130);
                            c.V0 = r.ReadU16(c.S0 + 0x0006);
                            r.WriteU8(c.A1 + 42, (byte)(c.A0));
                            r.WriteU8(c.A1 + 30, (byte)(c.A0));
                            r.WriteU8(c.A1 + 18, (byte)(c.A0));
                            r.WriteU8(c.A1 + 6, (byte)(c.A0));
                            c.V1 = c.V1 >> 1;
                            c.V0 = c.V0 - c.V1;
                            c.V0 = c.V0 - 4;
                        } else {
                            c.V1 = r.ReadU16(c.S0 + 130);
                            c.V0 = r.ReadU16(c.S0 + 0x0006);
                            r.WriteU8(c.A1 + 41, (byte)(c.A0));
                            r.WriteU8(c.A1 + 29, (byte)(c.A0));
                            r.WriteU8(c.A1 + 17, (byte)(c.A0));
                            r.WriteU8(c.A1 + 5, (byte)(c.A0));
                            c.V1 = c.V1 >> 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 + 4;
                        }
                        r.WriteU16(c.A1 + 46, (ushort)(c.V0));
                        r.WriteU16(c.A1 + 34, (ushort)(c.V0));
                        r.WriteU16(c.A1 + 22, (ushort)(c.V0));
                        r.WriteU16(c.A1 + 10, (ushort)(c.V0));
                        c.V0 = 508;
                        r.WriteU16(c.A1 + 38, (ushort)(c.V0));
                        c.V0 = 17;
                        r.WriteU16(c.A1 + 50, (ushort)(c.V0));
                    L2:
                        c.A1 = r.ReadU32(c.A1 + 0x0000);
                        if (c.A1 == 0) {
                            break;
                        }
                        c.A2 = c.A2 + 1;
                    }
                    c.A2 = c.A2 + 1;
                }
                c.V0 = r.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1;
                goto L6;
            L3:
                c.V0 = r.ReadU16(c.S0 + 128);
                c.V1 = r.ReadU16(c.S0 + 130);
                c.V0 = c.V0 >> 1;
                long boxTextArea = (long)(int)c.V0 * (int)c.V1;
                c.LO = (uint)boxTextArea;
                c.HI = (uint)(boxTextArea >> 32);
                c.S2 = 0x80080000u;
                c.S2 = c.S2-0x101c;
                c.S1 = c.S2;
                c.A0 = r.ReadU32(c.S0 + 0x007c);
                c.A2 = 0;
                c.V0 = c.LO;
                if ((int)c.V0 <= 0) {
                    r.WriteU16(c.SP + 0x28, 0);
                } else {
                    r.WriteU16(c.SP + 0x28, 0);
                    while (true) {
                        Interrupts.Poll(c, m);
                        r.WriteU8(c.S1 + 0x0000, 0);
                        c.V0 = r.ReadU16(c.S0 + 128);
                        c.V1 = r.ReadU16(c.S0 + 130);
                        c.V0 = c.V0 >> 1;
                        long boxClearArea = (long)(int)c.V0 * (int)c.V1;
                        c.LO = (uint)boxClearArea;
                        c.HI = (uint)(boxClearArea >> 32);
                        c.A2 = c.A2 + 1;
                        c.V0 = c.LO;
                        c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                        if (c.V0 == 0) {
                            break;
                        }
                        c.S1 = c.S1 + 1;
                    }
                    c.S1 = c.S1 + 1;
                    c.S1 = c.S2;
                }
                c.S3 = 1;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = r.ReadU8(c.A0 + 0x0000);
                    if (c.V0 == 0) {
                        c.A1 = 0;
                        break;
                    }
                    c.A1 = 0;
                    // Byte 1 starts the next row at buffer + w * 8, 768 for w 96. NUL ends the
                    // text.
                    if (c.V0 != c.S3) {
                        c.A1 = c.SP + 40;
                    } else {
                        c.A1 = c.SP + 40;
                        c.V0 = r.ReadU16(c.S0 + 128);
                        c.A0 = c.A0 + 1;
                        r.WriteU16(c.SP + 0x28, 0);
                        c.V0 = c.V0 << 3;
                        c.S1 = c.S2 + c.V0;
                        continue;
                    }
                    c.A3 = r.ReadU16(c.S0 + 128);
                    c.A2 = c.S1;
                    c.A3 = c.A3 >> 1;
                    // BlitChar gets half the width. LoadTPage below takes 384, w and h on the
                    // stack.
                    c.RA = 0x80193FE8u;
                    SoTN_mar.BlitChar_mar(c, m);
                    c.A0 = c.V0;
                }
                c.A0 = c.S2;
                c.V0 = 384;
                r.WriteU32(c.SP + 0x10, c.V0);
                c.V0 = r.ReadU16(c.S0 + 128);
                c.A2 = 0;
                r.WriteU32(c.SP + 0x14, c.V0);
                c.V0 = r.ReadU16(c.S0 + 130);
                c.A3 = 0;
                r.WriteU32(c.SP + 0x18, c.V0);
                c.RA = 0x80194018u;
                SoTN_main.LoadTPage(c, m);
                goto L5;
            L4:
                c.V0 = r.ReadU16(c.S0 + 134);
                c.V1 = r.ReadU32(c.S0 + 0x0064);
                c.V0 = c.V0 + 1;
                r.WriteU16(c.S0 + 134, (ushort)(c.V0));
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 0x80080000u;
                c.At = c.At + c.V0;
                // A1 is the first node's link word, so the loop starts at the node after it.
                c.A1 = r.ReadU32(c.At + 0x6fec);
                if (c.A1 == 0) {
                    c.A2 = 0;
                } else {
                    c.A2 = 0;
                    while (true) {
                        Interrupts.Poll(c, m);
                        // Node 0 gets +46/+34 = its +10 plus the span. Later nodes get +22/+10 =
                        // their +34 minus the span. Channel bytes drop 16 per frame.
                        if (c.A2 == 0) {
                            c.V0 = r.ReadU16(c.S0 + 130);
                            c.V1 = r.ReadU16(c.S0 + 134);
                            // The span is (h + 8) * t / 8 with t from +134, rounded toward zero.
                            // With h 24 it reaches 32 after 8 frames, so the edge at 84 reaches
                            // 116 and the one at 116 reaches 84. Over the same 8 frames the
                            // channel bytes fall from 128 to 0.
                            c.V0 = c.V0 + 8;
                            long boxLowerSpan = (long)(int)c.V0 * (int)c.V1;
                            c.LO = (uint)boxLowerSpan;
                            c.HI = (uint)(boxLowerSpan >> 32);
                            c.V0 = c.LO;
                            if ((int)c.V0 < 0) {
                                c.V0 = c.V0 + 7;
                            }
                            c.V0 = (uint)(((int)c.V0) >> 3);
                            c.V1 = r.ReadU16(c.A1 + 10);
                            c.A0 = r.ReadU8(c.A1 + 18);
                            c.V1 = c.V1 + c.V0;
                            c.A0 = c.A0 - 16;
                            r.WriteU16(c.A1 + 46, (ushort)(c.V1));
                            r.WriteU16(c.A1 + 34, (ushort)(c.V1));
                            r.WriteU8(c.A1 + 18, (byte)(c.A0));
                            r.WriteU8(c.A1 + 6, (byte)(c.A0));
                        } else {
                            c.V0 = r.ReadU16(c.S0 + 130);
                            c.V1 = r.ReadU16(c.S0 + 134);
                            c.V0 = c.V0 + 8;
                            long boxUpperSpan = (long)(int)c.V0 * (int)c.V1;
                            c.LO = (uint)boxUpperSpan;
                            c.HI = (uint)(boxUpperSpan >> 32);
                            c.V0 = c.LO;
                            if ((int)c.V0 < 0) {
                                c.V0 = c.V0 + 7;
                            }
                            c.V0 = (uint)(((int)c.V0) >> 3);
                            c.V1 = r.ReadU16(c.A1 + 34);
                            c.A0 = r.ReadU8(c.A1 + 41);
                            c.V1 = c.V1 - c.V0;
                            c.A0 = c.A0 - 16;
                            r.WriteU16(c.A1 + 22, (ushort)(c.V1));
                            r.WriteU16(c.A1 + 10, (ushort)(c.V1));
                            r.WriteU8(c.A1 + 41, (byte)(c.A0));
                            r.WriteU8(c.A1 + 29, (byte)(c.A0));
                        }
                        c.A1 = r.ReadU32(c.A1 + 0x0000);
                        if (c.A1 == 0) {
                            break;
                        }
                        c.A2 = c.A2 + 1;
                    }
                    c.A2 = c.A2 + 1;
                }
                c.V1 = r.ReadU16(c.S0 + 134);
                c.V0 = 8;
                // After eight frames L5 resets +134 and advances the step.
                if (c.V1 != c.V0) {
                    goto L8;
                }
            L5:
                c.V0 = r.ReadU16(c.S0 + 44);
                r.WriteU16(c.S0 + 134, 0);
                c.V0 = c.V0 + 1;
            L6:
                r.WriteU16(c.S0 + 44, (ushort)(c.V0));
                goto L8;
            L7:
                c.V1 = r.ReadU32(c.S0 + 0x0064);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 0x80080000u;
                c.At = c.At + c.V0;
                // 0x6fec + 0x32 is 0x701e, so this clears +50 of the group's first node every
                // frame and keeps it shown.
                r.WriteU16(c.At + 0x701e, 0);
                c.V0 = r.ReadU16(c.S0 + 134);
                c.V0 = c.V0 + 1;
                r.WriteU16(c.S0 + 134, (ushort)(c.V0));
                c.V1 = r.ReadU16(c.S0 + 134);
                c.V0 = r.ReadU16(c.S0 + 48);
                // Destroyed once +134 exceeds +48, so 96 gives 97 frames.
                c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.A0 = c.S0;
                    c.RA = 0x8019417Cu;
                    SoTN_mar.DestroyEntity_mar(c, m);
                }
            }
        L8:
            c.RA = r.ReadU32(c.SP + 0x0048);
            c.S3 = r.ReadU32(c.SP + 0x0044);
            c.S2 = r.ReadU32(c.SP + 0x0040);
            c.S1 = r.ReadU32(c.SP + 0x003c);
            c.S0 = r.ReadU32(c.SP + 0x0038);
            c.SP = c.SP + 0x50;
        }
    }
}
