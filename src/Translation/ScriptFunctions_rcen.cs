/*
 * Runs a byte-coded script that lays out and draws lines of text, with a name plate, a portrait
 * and a framed box, plus two entity state machines that build text boxes the same way. Each public
 * method runs its body only when ScriptMemory.Enabled allows it, and returns true when it did not.
 * Each body works on the registers in CpuContext and on memory through a ScriptMemory built over
 * m. func_8019E064 is the per-frame driver. It loads a script through RCEN_SetCutsceneScript,
 * reads one command or character byte at a time from the pointer stored at 2149253120 - 11552, and
 * calls RCEN_CutsceneUnk1, RCEN_CutsceneUnk3, RCEN_CutsceneUnk4, RCEN_DrawCutsceneActorName and
 * RCEN_ScaleCutsceneAvatar to place lines and names. All of these share a block of halfwords,
 * bytes and words just below 2149253120 and chains of 52-byte linked records. func_8019DB78 and
 * func_8019DBA4_rcen run a second, frame-timed command stream that sets and clears bits in the
 * same shared mask the script waits on.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation
{
    /// <summary>
    /// All methods are static and the class has no fields, so everything the routines share lives
    /// in memory. Below, "base" means 2149253120, the constant the bodies subtract small offsets
    /// from to reach shared values. A "record" means a 52-byte entry at index * 52 + 2148007936 +
    /// 28652. The first word of a record points to the next record, zero ends a chain, and the
    /// halfword at +50 is rewritten to 0, 8, 17 and other values as records are shown, hidden or
    /// released.
    /// </summary>
    public static class ScriptFunctions_rcen
    {
        /// <summary>
        /// Every public entry follows this pattern: if ScriptMemory.Enabled("rcen", m, flag) is
        /// false it returns true and changes nothing; otherwise it runs the body and returns false.
        /// The flag is true for all entries except RCEN_CutsceneUnk3, RCEN_EntityRelicOrb and
        /// RCEN_EntityMessageBox, which pass false.
        /// </summary>
        public static bool RCEN_CutsceneUnk1(CpuContext c, IMemory m) { if (!ScriptMemory.Enabled("rcen", m, true)) { return true; } RCEN_CutsceneUnk1_Body(c, m); return false; }
        /// <summary>
        /// Resets the text-layout globals to their start-of-box values. RCEN_SetCutsceneScript
        /// calls it when a script starts, and the portrait command in func_8019E064 calls it before
        /// RCEN_CutsceneUnk4, so RCEN_CutsceneUnk4 always places its line from these fresh values
        /// in those two paths.
        /// </summary>
        private static void RCEN_CutsceneUnk1_Body(CpuContext c, IMemory m)
        {
            // Each body builds the same ScriptMemory over m with the "rcen" tag. Its own reads and
            // writes go through M, while calls to other routines are given the raw m.
            ScriptMemory M = new ScriptMemory(m, "rcen", 2149241568, true);
            // Writes 2 to base - 11540 and base - 11542. Later code uses base - 11542 as the
            // horizontal pen for glyphs and copies base - 11540 into it at each line break, so
            // both start at 2.
            c.V0 = 2u;
            c.At = 2149253120u;
            M.WriteU16(c.At - 11540, (ushort)c.V0);
            c.At = 2149253120u;
            M.WriteU16(c.At - 11542, (ushort)c.V0);
            // base - 11546 becomes the halfword at base - 11544 plus 20. For example, 100 stored
            // there gives 120. RCEN_CutsceneUnk4 copies base - 11546 into a record's +10, and the
            // line-break command adds 12 to it per line.
            c.V0 = 2149253120u;
            c.V0 = M.ReadU16(c.V0 - 11544);
            c.V1 = 8u;
            c.At = 2149253120u;
            // Zeroes the line index at base - 11538 and the flag halfword at base - 11534, whose
            // bit 0 the line-break command uses to tell whether the box has filled.
            M.WriteU16(c.At - 11538, (ushort)c.Zero);
            c.At = 2149253120u;
            M.WriteU16(c.At - 11534, (ushort)c.Zero);
            c.At = 2149253120u;
            // The byte at base - 11530 is the wait countdown that func_8019E064 decrements once
            // per call before it reads more script. The byte at base - 11529 is the value reloaded
            // into that countdown after each character. Starting it at 8 means each character
            // costs nine calls: one call draws and eight calls count down.
            M.WriteU8(c.At - 11530, (byte)c.Zero);
            c.At = 2149253120u;
            M.WriteU8(c.At - 11529, (byte)c.V1);
            c.V0 = c.V0 + 20;
            c.At = 2149253120u;
            M.WriteU16(c.At - 11546, (ushort)c.V0);
        }
        /// <summary>
        /// Entry for starting a script. The body leaves V0 = 1 when a record chain was obtained and
        /// V0 = 0 when it was not, and func_8019E064 tests the low byte of that result.
        /// </summary>
        public static bool RCEN_SetCutsceneScript(CpuContext c, IMemory m)
        {
            if (!ScriptMemory.Enabled("rcen", m, true))
            {
                return true;
            }

            RCEN_SetCutsceneScript_Body(c, m);
            return false;
        }
        /// <summary>
        /// Sets up a new script in A0. It obtains a record index, stores the script start as the
        /// read pointer, resets layout through RCEN_CutsceneUnk1, and then caches and configures
        /// the first eight records of the chain.
        /// </summary>
        private static void RCEN_SetCutsceneScript_Body(CpuContext c, IMemory m)
        {
            ScriptMemory M = new ScriptMemory(m, "rcen", 2149241568, true);
            // The incoming A0 is replaced by what DialogueScripts.ResolveStart returns for it.
            // That value is kept in S1 across the call below and later becomes the script read
            // pointer at base - 11552.
            c.A0 = DialogueScripts.ResolveStart("rcen", c.A0, m);
            // Uses a 32-byte stack frame: S0 is saved at +16, S1 at +20 and RA at +24. All three
            // are restored at L0 on both the success path and the failure path.
            c.SP = c.SP - 32;
            M.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            c.A0 = 6u;
            // Calls the function pointer stored in the word at 2147745792 - 14408 with A0 = 6 and
            // A1 = 7. The code treats its result as a 16-bit record index in which -1 means none.
            // The same pointer is used elsewhere in this file with other argument pairs.
            c.V0 = 2147745792u;
            c.V0 = M.ReadU32(c.V0 - 14408);
            c.A1 = 7u;
            M.WriteU32(c.SP + 24, c.RA);
            M.WriteU32(c.SP + 16, c.S0);
            c.RA = 2149177156u;
            Dispatcher.Call(c, m, c.V0);
            c.S0 = 2149253120u;
            c.S0 = c.S0 - 11496;
            // Shifting left 16 and then arithmetically right 16 sign-extends the low halfword. A
            // result of 65535 becomes 4294967295, so the comparison with V1 can detect -1.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 4294967295u;
            // The index is stored at base - 11496 on both paths. On -1 that slot is then
            // overwritten with 0 and V0 is set to 0, so the caller sees failure and none of the
            // record setup below runs.
            if (c.V0 != c.V1)
            {
                M.WriteU32(c.S0 + 0, c.V0);
            }
            else
            {
                M.WriteU32(c.S0 + 0, c.V0);
                M.WriteU32(c.S0 + 0, (uint)(0));
                c.V0 = 0;
                goto L0;
            }
            c.At = 2149253120u;
            // With a valid index, the resolved script start becomes the read pointer at base -
            // 11552. base - 11492 is cleared so the timed stream in func_8019DBA4_rcen is not
            // driven, and base - 11500 and base - 11504 take V1, which still holds -1.
            M.WriteU32(c.At - 11552, c.S1);
            c.At = 2149253120u;
            M.WriteU16(c.At - 11492, (ushort)c.Zero);
            c.At = 2149253120u;
            M.WriteU32(c.At - 11500, c.V1);
            c.At = 2149253120u;
            M.WriteU32(c.At - 11504, c.V1);
            // The reset goes through SoTN_rcen, and it is placed after the stores above so it
            // cannot disturb them.
            c.RA = 2149177236u;
            /*jal RCEN.RCEN_CutsceneUnk1*/ SoTN_rcen.RCEN_CutsceneUnk1(c, m);
            // Turns the index at base - 11496 into a record address with shifts and adds. For
            // index 3: 3 << 1 = 6, plus 3 is 9, << 2 is 36, plus 3 is 39, << 2 is 156, so the
            // address is 156 + 2148007936 + 28652. The same sequence appears wherever a record
            // index is converted in this file.
            c.V1 = M.ReadU32(c.S0 + 0);
            c.V0 = c.V1 << 1;
            uint var_S0 = c.V0;
            uint var_V1 = c.V1;
            c.V0 = var_S0 + var_V1;
            c.V0 = c.V0 << 2;
            uint var_A0 = c.V0;
            uint var_S0_2 = c.V1;
            c.V0 = var_A0 + var_S0_2;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            uint var_V0 = c.V0;
            uint var_V1_2 = c.V1;
            c.V0 = var_V0 + var_V1_2;
            c.At = 2149253120u;
            // Caches the first record at base - 11528 and then walks the next-pointers, storing
            // records two to six at base - 11524, -11520, -11516, -11512 and -11508. Each record
            // touched gets +50 = 8. There is no null test, so the chain must hold at least eight
            // records.
            M.WriteU32(c.At - 11528, c.V0);
            c.V1 = M.ReadU32(c.V0 + 0);
            c.A2 = 8u;
            M.WriteU16(c.V0 + 50, (ushort)c.A2);
            c.At = 2149253120u;
            M.WriteU32(c.At - 11524, c.V1);
            c.V0 = M.ReadU32(c.V1 + 0);
            M.WriteU16(c.V1 + 50, (ushort)c.A2);
            c.At = 2149253120u;
            M.WriteU32(c.At - 11520, c.V0);
            c.V1 = M.ReadU32(c.V0 + 0);
            M.WriteU16(c.V0 + 50, (ushort)c.A2);
            c.At = 2149253120u;
            M.WriteU32(c.At - 11516, c.V1);
            c.A0 = M.ReadU32(c.V1 + 0);
            M.WriteU16(c.V1 + 50, (ushort)c.A2);
            c.At = 2149253120u;
            M.WriteU32(c.At - 11512, c.A0);
            c.A1 = M.ReadU32(c.A0 + 0);
            // V0 = 1 is not reassigned by the stores that follow, so it is the success result the
            // caller sees.
            c.V0 = 1;
            M.WriteU16(c.A0 + 50, (ushort)c.A2);
            c.At = 2149253120u;
            M.WriteU32(c.At - 11508, c.A1);
            // V1 is the seventh record, the one after the record cached at base - 11508. It gets
            // byte +7 = 3, bytes +4, +16, +28 and +40 = 255, bytes +5, +6, +17, +18, +29, +30, +41
            // and +42 = 0, halfwords +8 and +32 = 4, halfwords +20 and +44 = 248, halfword +38 =
            // 509 and +50 = 8.
            c.V1 = M.ReadU32(c.A1 + 0);
            c.A0 = 4u;
            M.WriteU8(c.A1 + 7, (byte)c.A0);
            c.A0 = 3u;
            M.WriteU16(c.A1 + 50, (ushort)c.A2);
            c.A1 = 255;
            M.WriteU8(c.V1 + 7, (byte)c.A0);
            c.A0 = 4u;
            M.WriteU8(c.V1 + 40, (byte)c.A1);
            M.WriteU8(c.V1 + 28, (byte)c.A1);
            M.WriteU8(c.V1 + 16, (byte)c.A1);
            M.WriteU8(c.V1 + 4, (byte)c.A1);
            M.WriteU8(c.V1 + 41, (byte)c.Zero);
            M.WriteU8(c.V1 + 29, (byte)c.Zero);
            M.WriteU8(c.V1 + 17, (byte)c.Zero);
            M.WriteU8(c.V1 + 5, (byte)c.Zero);
            M.WriteU8(c.V1 + 42, (byte)c.Zero);
            M.WriteU8(c.V1 + 30, (byte)c.Zero);
            M.WriteU8(c.V1 + 18, (byte)c.Zero);
            M.WriteU8(c.V1 + 6, (byte)c.Zero);
            M.WriteU16(c.V1 + 32, (ushort)c.A0);
            M.WriteU16(c.V1 + 8, (ushort)c.A0);
            c.A0 = 248u;
            M.WriteU16(c.V1 + 44, (ushort)c.A0);
            M.WriteU16(c.V1 + 20, (ushort)c.A0);
            c.A0 = 509u;
            M.WriteU16(c.V1 + 38, (ushort)c.A0);
            M.WriteU16(c.V1 + 50, (ushort)c.A2);
            // The eighth record gets byte +7 = 1, +8 = 3, +10 = 47, byte +13 = 74, bytes +4, +5
            // and +6 = 255 (A1 still holds 255), +38 = 508 and +50 = 8.
            c.V1 = M.ReadU32(c.V1 + 0);
            c.A0 = 1;
            M.WriteU8(c.V1 + 7, (byte)c.A0);
            c.A0 = 3u;
            M.WriteU16(c.V1 + 8, (ushort)c.A0);
            c.A0 = 47u;
            M.WriteU16(c.V1 + 10, (ushort)c.A0);
            c.A0 = 74u;
            M.WriteU8(c.V1 + 13, (byte)c.A0);
            c.A0 = 508u;
            M.WriteU8(c.V1 + 6, (byte)c.A1);
            M.WriteU8(c.V1 + 5, (byte)c.A1);
            M.WriteU8(c.V1 + 4, (byte)c.A1);
            M.WriteU16(c.V1 + 38, (ushort)c.A0);
            M.WriteU16(c.V1 + 50, (ushort)c.A2);
        L0:
            c.RA = M.ReadU32(c.SP + 24);
            c.S1 = M.ReadU32(c.SP + 20);
            c.S0 = M.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Unlike most entries, this one passes false as the third argument of
        /// ScriptMemory.Enabled.
        /// </summary>
        public static bool RCEN_CutsceneUnk3(CpuContext c, IMemory m) { if (!ScriptMemory.Enabled("rcen", m, false)) { return true; } RCEN_CutsceneUnk3_Body(c, m); return false; }
        /// <summary>
        /// Clears the strip where text line A0 is drawn. It builds a rectangle on the stack and
        /// hands it to DialogueGlyphs.Clear.
        /// </summary>
        private static void RCEN_CutsceneUnk3_Body(CpuContext c, IMemory m)
        {
            ScriptMemory M = new ScriptMemory(m, "rcen", 2149241568, true);
            c.SP = c.SP - 32;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = c.A0 << 1;
            uint var_V1 = c.V0;
            uint var_A0 = c.A0;
            c.V0 = var_V1 + var_A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 384;
            // The rectangle at SP+16 is x = 0 (stored later at +16), y at +18, width 64 at +20 and
            // height 12 at +22. A0 points at it and A1 through A3 are zeroed before
            // DialogueGlyphs.Clear is called with the register file and M.
            M.WriteU16(c.SP + 18, (ushort)c.V0);
            c.V0 = 64u;
            M.WriteU16(c.SP + 20, (ushort)c.V0);
            c.V0 = 12u;
            c.A0 = c.SP + 16;
            c.A1 = 0;
            c.A2 = 0;
            c.A3 = 0;
            M.WriteU32(c.SP + 24, c.RA);
            M.WriteU16(c.SP + 16, (ushort)c.Zero);
            M.WriteU16(c.SP + 22, (ushort)c.V0);
            c.RA = 2149177644u;
            DialogueGlyphs.Clear(c, M);
            c.RA = M.ReadU32(c.SP + 24);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Entry that readies the record for the current text line. It is called from the
        /// line-break and portrait commands in func_8019E064.
        /// </summary>
        public static bool RCEN_CutsceneUnk4(CpuContext c, IMemory m) { if (!ScriptMemory.Enabled("rcen", m, true)) { return true; } RCEN_CutsceneUnk4_Body(c, m); return false; }
        /// <summary>
        /// Points the record for line base - 11538 at the current pen and texture values, after
        /// clearing that line's strip through RCEN_CutsceneUnk3. DialogueGlyphs.PrepareLine runs
        /// before anything else, and DialogueGlyphs.BeginLine runs after the stack frame has been
        /// released.
        /// </summary>
        private static void RCEN_CutsceneUnk4_Body(CpuContext c, IMemory m)
        {
            ScriptMemory M = new ScriptMemory(m, "rcen", 2149241568, true);
            DialogueGlyphs.PrepareLine(c, M);
            c.SP = c.SP - 24;
            M.WriteU32(c.SP + 16, c.S0);
            // S0 = base - 11538, the line index. It is kept in a saved register so it survives the
            // call to RCEN_CutsceneUnk3, and its sign-extended value is the line number that
            // routine clears.
            c.S0 = 2149253120u;
            c.S0 = c.S0 - 11538;
            M.WriteU32(c.SP + 20, c.RA);
            c.A0 = (uint)(short)M.ReadU16(c.S0 + 0);
            c.RA = 2149177692u;
            /*jal RCEN.RCEN_CutsceneUnk3*/ SoTN_rcen.RCEN_CutsceneUnk3(c, m);
            c.V0 = (uint)(short)M.ReadU16(c.S0 + 0);
            c.V0 = c.V0 << 2;
            uint var_S0 = c.S0;
            uint var_V0 = c.V0;
            c.V0 = var_S0 + var_V0;
            c.V1 = M.ReadU32(c.V0 + 10);
            c.V0 = 16u;
            // The chosen record gets +26 = 16, +14 = the halfword at base - 11532, byte +12 = 0,
            // +10 = base - 11546, +8 = the halfword at base - 11548 plus 4, byte +24 = 192, byte
            // +25 = 12, +38 = 511 and +50 = 0.
            M.WriteU16(c.V1 + 26, (ushort)c.V0);
            c.V0 = 2149253120u;
            c.V0 = M.ReadU16(c.V0 - 11532);
            M.WriteU16(c.V1 + 14, (ushort)c.V0);
            c.V0 = 2149253120u;
            c.V0 = M.ReadU16(c.V0 - 11546);
            M.WriteU8(c.V1 + 12, (byte)c.Zero);
            M.WriteU16(c.V1 + 10, (ushort)c.V0);
            c.V0 = 2149253120u;
            c.V0 = M.ReadU16(c.V0 - 11548);
            c.V0 = c.V0 + 4;
            M.WriteU16(c.V1 + 8, (ushort)c.V0);
            c.A0 = (uint)(short)M.ReadU16(c.S0 + 0);
            c.V0 = 192u;
            M.WriteU8(c.V1 + 24, (byte)c.V0);
            c.V0 = 12u;
            M.WriteU8(c.V1 + 25, (byte)c.V0);
            c.V0 = 511u;
            M.WriteU16(c.V1 + 38, (ushort)c.V0);
            M.WriteU16(c.V1 + 50, (ushort)c.Zero);
            c.V0 = c.A0 << 1;
            uint var_V1 = c.V0;
            uint var_A0 = c.A0;
            c.V0 = var_V1 + var_A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - 128;
            M.WriteU8(c.V1 + 13, (byte)c.V0);
            c.RA = M.ReadU32(c.SP + 20);
            c.S0 = M.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            DialogueGlyphs.BeginLine(M);
        }
        /// <summary>
        /// Entry that draws an actor's name. A0 selects the name and A1 is the entity destroyed if
        /// no records can be had.
        /// </summary>
        public static bool RCEN_DrawCutsceneActorName(CpuContext c, IMemory m) { if (!ScriptMemory.Enabled("rcen", m, true)) { return true; } RCEN_DrawCutsceneActorName_Body(c, m); return false; }
        /// <summary>
        /// Counts the drawable bytes of the name string, asks for a record chain of that length,
        /// and then fills one record per nonzero byte with glyph coordinates. The chain index is
        /// stored at base - 11500.
        /// </summary>
        private static void RCEN_DrawCutsceneActorName_Body(CpuContext c, IMemory m)
        {
            ScriptMemory M = new ScriptMemory(m, "rcen", 2149241568, true);
            c.SP = c.SP - 32;
            M.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A1;
            M.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = c.S0 & 65535;
            c.V0 = c.V0 << 2;
            c.A1 = 0;
            M.WriteU32(c.SP + 24, c.RA);
            c.At = 2149056512u;
            uint var_V1 = c.At;
            uint var_V0 = c.V0;
            c.At = var_V1 + var_V0;
            c.A2 = M.ReadU32(c.At + 2548);
            // Counting loop. A byte of 255 is followed by a second byte, and the pair counts as
            // that second byte. The pair 255, 0 ends the string. Every other nonzero value adds
            // one to A1. For the bytes 3, 0, 5, 255, 7, 255, 0 the count is 3: the 0 is not
            // counted and the final pair stops the loop.
            c.V0 = 255;
        L0:
            Interrupts.Poll(c, m);
            c.V1 = M.ReadU8(c.A2 + 0);
            if (c.V1 != c.V0)
            {
                c.A2 = c.A2 + 1;
            }
            else {
                c.A2 = c.A2 + 1;
                c.V1 = M.ReadU8(c.A2 + 0);
                if (c.V1 == c.Zero)
                {
                    c.A2 = c.A2 + 1;
                    goto L1;
                }
                c.A2 = c.A2 + 1;
            }
            if (c.V1 != c.Zero)
            {
                c.A1 = c.A1 + 1u;
            }
            goto L0;
        L1:
            c.A0 = 6u;
            c.V0 = 2147745792u;
            c.V0 = M.ReadU32(c.V0 - 14408);
            c.A1 = c.A1 & 65535;
            c.RA = 2149177968u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            // On -1 the entity passed in A1, held in S1, is destroyed through DestroyEntity_rcen
            // and nothing is drawn. Otherwise the index is converted to a record address (index *
            // 52 + 2148007936 + 28652) and written to base - 11500 before drawing.
            if (c.A1 != c.V0)
            {
                c.V0 = c.A1 << 1;
            }
            else {
                c.V0 = c.A1 << 1;
                c.A0 = c.S1;
                c.RA = 2149177996u;
                /*jal RCEN.DestroyEntity_rcen*/ SoTN_rcen.DestroyEntity_rcen(c, m);
                goto L4;
            }
            uint var_A1 = c.V0;
            uint var_A1_2 = c.A1;
            c.V0 = var_A1 + var_A1_2;
            c.V0 = c.V0 << 2;
            uint var_A0_2 = c.V0;
            uint var_A1_3 = c.A1;
            c.V0 = var_A0_2 + var_A1_3;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            uint var_A0_3 = c.V0;
            uint var_V1_2 = c.V1;
            c.A0 = var_A0_3 + var_V1_2;
            c.V1 = 2149253120u;
            c.V1 = c.V1 - 11500;
            c.V0 = c.S0 & 65535;
            c.V0 = c.V0 << 2;
            M.WriteU32(c.V1 + 0, c.A1);
            c.At = 2149056512u;
            uint var_V1_3 = c.At;
            uint var_V0_2 = c.V0;
            c.At = var_V1_3 + var_V0_2;
            c.A2 = M.ReadU32(c.At + 2548);
            // With a nonzero first record, the pen x in A3 starts at 56. T0 = base - 11544, whose
            // halfword plus 6 becomes each glyph's y.
            if (c.A0 == c.Zero)
            {
                c.A3 = 56u;
            }
            else
            {
                c.A3 = 56u;
                c.T4 = 6u;
                c.T3 = 30u;
                c.T2 = 406u;
                c.T1 = 511u;
                c.A1 = 8u;
                c.T0 = c.V1 - 44;
                // Draw loop. A nonzero byte fills the current record and moves to the next one. A
                // zero byte only moves x on by 4 and keeps the same record, because continue
                // re-tests a record pointer that did not change. The loop ends only when the
                // record chain ends, not at the end of the string, and bytes of 255 get no special
                // handling here.
                do
                {
                    Interrupts.Poll(c, m);
                    c.V1 = M.ReadU8(c.A2 + 0);
                    if (c.V1 != c.Zero)
                    {
                        c.A2 = c.A2 + 1;
                    }
                    else {
                        c.A2 = c.A2 + 1;
                        c.A3 = c.A3 + 4u;
                        continue;
                    }
                    // Glyph cell from the byte value: the low nibble times 8 goes to byte +12, and
                    // the high nibble times 8, computed as (value & 240) >> 1, goes to byte +13.
                    // For value 90, the low nibble 10 gives 80 and 80 >> 1 gives 40.
                    c.V0 = c.V1 & 15;
                    c.V0 = c.V0 << 3;
                    M.WriteU8(c.A0 + 12, (byte)c.V0);
                    c.V0 = c.V1 & 240;
                    c.V0 = c.V0 >> 1;
                    M.WriteU8(c.A0 + 7, (byte)c.T4);
                    M.WriteU16(c.A0 + 26, (ushort)c.T3);
                    M.WriteU16(c.A0 + 14, (ushort)c.T2);
                    M.WriteU8(c.A0 + 13, (byte)c.V0);
                    M.WriteU8(c.A0 + 25, (byte)c.A1);
                    M.WriteU8(c.A0 + 24, (byte)c.A1);
                    M.WriteU16(c.A0 + 38, (ushort)c.T1);
                    M.WriteU16(c.A0 + 50, (ushort)c.A1);
                    // x advances by 8 per glyph. Two glyphs with a zero byte between them land at
                    // x = 56 and x = 68, since the zero moves the pen from 64 to 68.
                    M.WriteU16(c.A0 + 8, (ushort)c.A3);
                    c.V0 = M.ReadU16(c.T0 + 0);
                    c.A3 = c.A3 + 8u;
                    c.V0 = c.V0 + 6;
                    M.WriteU16(c.A0 + 10, (ushort)c.V0);
                    c.A0 = M.ReadU32(c.A0 + 0);
                } while (c.A0 != c.Zero);
            }
        L4:
            c.RA = M.ReadU32(c.SP + 24);
            c.S1 = M.ReadU32(c.SP + 20);
            c.S0 = M.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Entry that starts the timed command stream read by func_8019DBA4_rcen.
        /// </summary>
        public static bool func_8019DB78(CpuContext c, IMemory m) { if (!ScriptMemory.Enabled("rcen", m, true)) { return true; } func_8019DB78_Body(c, m); return false; }
        /// <summary>
        /// Stores A0 + 1048576 as the stream pointer at base - 11488, zeroes the frame counter at
        /// base - 11490 and writes 1 to base - 11492, which enables the per-frame call in
        /// func_8019E064. V0 is left at 1. When the script gives the nibble value 4660, the pointer
        /// becomes 1053236.
        /// </summary>
        private static void func_8019DB78_Body(CpuContext c, IMemory m)
        {
            ScriptMemory M = new ScriptMemory(m, "rcen", 2149241568, true);
            c.V0 = 1048576u;
            c.A0 = c.A0 + c.V0;
            c.V0 = 1u;
            c.At = 2149253120u;
            M.WriteU32(c.At - 11488, c.A0);
            c.At = 2149253120u;
            M.WriteU16(c.At - 11490, (ushort)c.Zero);
            c.At = 2149253120u;
            M.WriteU16(c.At - 11492, (ushort)c.V0);
        }
        /// <summary>
        /// Entry that advances the timed command stream by one frame.
        /// </summary>
        public static bool func_8019DBA4_rcen(CpuContext c, IMemory m) { if (!ScriptMemory.Enabled("rcen", m, true)) { return true; } func_8019DBA4_rcen_Body(c, m); return false; }
        /// <summary>
        /// Increments the frame counter at base - 11490 and then runs every stream record whose
        /// time has been reached. Each record is a big-endian 16-bit time, a command byte and an
        /// operand byte, and some records carry further bytes. Records run in stream order, and the
        /// stream pointer at base - 11488 is advanced as bytes are consumed.
        /// </summary>
        private static void func_8019DBA4_rcen_Body(CpuContext c, IMemory m)
        {
            ScriptMemory M = new ScriptMemory(m, "rcen", 2149241568, true);
            // 32-byte frame saving S0 through S2 and RA. Every exit path jumps to L6, which
            // restores them.
            c.SP = c.SP - 32;
            c.A0 = 2149253120u;
            c.A0 = c.A0 - 11490;
            M.WriteU32(c.SP + 28, c.RA);
            M.WriteU32(c.SP + 24, c.S2);
            M.WriteU32(c.SP + 20, c.S1);
            M.WriteU32(c.SP + 16, c.S0);
            // Once the counter reaches 65535, that is, exceeds 65534, base - 11492 is cleared and
            // nothing is read. func_8019E064 then stops calling this routine.
            c.V0 = M.ReadU16(c.A0 + 0);
            c.V0 = c.V0 + 1u;
            M.WriteU16(c.A0 + 0, (ushort)c.V0);
            c.V1 = M.ReadU16(c.A0 + 0);
            c.V0 = 65534u;
            uint var_V0 = c.V0;
            uint var_V1 = c.V1;
            c.V0 = (var_V0 < var_V1) ? 1u : 0u;
            if (c.V0 == c.Zero)
            {
                // S1 = base - 11488, the stream pointer. The halfword just below it, at S1 - 2, is
                // the frame counter.
                c.S1 = c.A0 + 2u;
                goto L2;
            }
            c.S1 = c.A0 + 2u;
            c.At = 2149253120u;
            M.WriteU16(c.At - 11492, (ushort)c.Zero);
            goto L6;
        L0:
            Interrupts.Poll(c, m);
            M.WriteU32(c.S1 + 0, c.A1);
            goto L6;
        L1:
            Interrupts.Poll(c, m);
            M.WriteU32(c.S1 + 0, c.A2);
            goto L6;
        // Each pass reads one record. S2 = 1 stays as the constant used both to test for command 1
        // and to build single-bit masks.
        L2:
            c.S2 = 1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = M.ReadU32(c.S1 + 0);
                c.V1 = M.ReadU16(c.S1 - 2);
                c.V0 = c.A1 + 1u;
                M.WriteU32(c.S1 + 0, c.V0);
                // The time is (b0 << 8) | b1. For example, bytes 1 and 44 give 300. The stream
                // pointer is first moved to A1 + 1 and then to A1 + 2 as each byte is consumed.
                c.A0 = M.ReadU8(c.A1 + 0);
                c.A2 = c.A1 + 2u;
                M.WriteU32(c.S1 + 0, c.A2);
                c.V0 = M.ReadU8(c.A1 + 1);
                c.A0 = c.A0 << 8;
                uint var_V0_2 = c.V0;
                uint var_A0 = c.A0;
                c.V0 = var_V0_2 | var_A0;
                uint var_V1_2 = c.V1;
                uint var_V0_3 = c.V0;
                // If the counter is still below the record's time, L0 puts the pointer back at the
                // record start and returns, so this record and every later one wait. With the
                // counter at 10 and records timed 5 and 12, only the first record runs this frame.
                c.V1 = (var_V1_2 < var_V0_3) ? 1u : 0u;
                if (c.V1 != c.Zero)
                {
                    c.V0 = c.A1 + 3u;
                    goto L0;
                }
                // The pointer now moves past the command byte to A1 + 3. Command 1 falls out to
                // the block after this if; command 0 goes to L3, 2 to L4 and 3 to L5. Any other
                // value continues with the pointer left at A1 + 3.
                c.V0 = c.A1 + 3u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.V1 = M.ReadU8(c.A1 + 2);
                if (c.V1 == c.S2)
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                }
                else {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != c.Zero)
                    {
                        if (c.V1 == c.Zero)
                        {
                            c.V0 = c.A1 + 4u;
                            goto L3;
                        }
                        c.V0 = c.A1 + 4u;
                        continue;
                    }
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        goto L4;
                    }
                    c.V0 = 3u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = c.A1 + 4u;
                        goto L5;
                    }
                    c.V0 = c.A1 + 4u;
                    continue;
                // Command 0 consumes the operand n. It destroys the entry at n * 188 + 2147942400
                // + 25304, with 188n built as ((n * 3) << 4) - n, then << 2, and then reads five
                // more bytes to set it up again. For n = 2 the offset is 376.
                L3:
                    M.WriteU32(c.S1 + 0, c.V0);
                    c.V1 = M.ReadU8(c.A1 + 3);
                    c.V0 = c.V1 << 1;
                    uint var_V1_3 = c.V0;
                    uint var_V1_4 = c.V1;
                    c.V0 = var_V1_3 + var_V1_4;
                    c.V0 = c.V0 << 4;
                    uint var_V1_5 = c.V0;
                    uint var_V1_6 = c.V1;
                    c.V0 = var_V1_5 - var_V1_6;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2147942400u;
                    c.V1 = c.V1 + 25304;
                    uint var_V0_4 = c.V0;
                    uint var_V1_7 = c.V1;
                    c.S0 = var_V0_4 + var_V1_7;
                    c.A0 = c.S0;
                    c.RA = 2149178552u;
                    /*jal RCEN.DestroyEntity_rcen*/ SoTN_rcen.DestroyEntity_rcen(c, m);
                    c.V1 = M.ReadU32(c.S1 + 0);
                    c.V0 = c.V1 + 1u;
                    M.WriteU32(c.S1 + 0, c.V0);
                    c.V0 = M.ReadU8(c.V1 + 0);
                    // The next byte is stored at +38, and +40 takes the word at 2149056512 + 1108
                    // + that byte * 4.
                    M.WriteU16(c.S0 + 38, (ushort)c.V0);
                    c.V0 = M.ReadU16(c.S0 + 38);
                    c.V0 = c.V0 << 2;
                    c.At = 2149056512u;
                    uint var_V1_8 = c.At;
                    uint var_V0_5 = c.V0;
                    c.At = var_V1_8 + var_V0_5;
                    c.V0 = M.ReadU32(c.At + 1108);
                    M.WriteU32(c.S0 + 40, c.V0);
                    c.V1 = M.ReadU32(c.S1 + 0);
                    c.V0 = c.V1 + 1u;
                    M.WriteU32(c.S1 + 0, c.V0);
                    c.V0 = M.ReadU8(c.V1 + 0);
                    // Two byte pairs become +2 and +6 as (first << 4) | second. For example, 10
                    // and 3 give 163. The halfword at 2147942400 + 12430 is then subtracted from
                    // +2 and the one at 2147942400 + 12434 from +6.
                    c.V0 = c.V0 << 4;
                    M.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V1 = M.ReadU32(c.S1 + 0);
                    c.V0 = c.V1 + 1u;
                    M.WriteU32(c.S1 + 0, c.V0);
                    c.V0 = M.ReadU8(c.V1 + 0);
                    c.V1 = M.ReadU16(c.S0 + 2);
                    uint var_V0_6 = c.V0;
                    uint var_V1_9 = c.V1;
                    c.V0 = var_V0_6 | var_V1_9;
                    M.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V1 = M.ReadU32(c.S1 + 0);
                    c.V0 = c.V1 + 1u;
                    M.WriteU32(c.S1 + 0, c.V0);
                    c.V0 = M.ReadU8(c.V1 + 0);
                    c.V0 = c.V0 << 4;
                    M.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.V1 = M.ReadU32(c.S1 + 0);
                    c.V0 = c.V1 + 1u;
                    M.WriteU32(c.S1 + 0, c.V0);
                    c.V0 = M.ReadU8(c.V1 + 0);
                    c.V1 = M.ReadU16(c.S0 + 6);
                    uint var_V0_7 = c.V0;
                    uint var_V1_10 = c.V1;
                    c.V0 = var_V0_7 | var_V1_10;
                    M.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.V0 = M.ReadU16(c.S0 + 2);
                    c.V1 = 2147942400u;
                    c.V1 = M.ReadU16(c.V1 + 12430);
                    uint var_V0_8 = c.V0;
                    uint var_V1_11 = c.V1;
                    c.V0 = var_V0_8 - var_V1_11;
                    M.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V0 = M.ReadU16(c.S0 + 6);
                    c.V1 = 2147942400u;
                    c.V1 = M.ReadU16(c.V1 + 12434);
                    uint var_V0_9 = c.V0;
                    uint var_V1_12 = c.V1;
                    c.V0 = var_V0_9 - var_V1_12;
                    M.WriteU16(c.S0 + 6, (ushort)c.V0);
                    continue;
                }
                // Command 1 only destroys the entry n * 188 + 2147942400 + 25304, without the
                // reinitialisation that command 0 does, and leaves the pointer past the operand.
                c.V0 = c.A1 + 4u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.V0 = M.ReadU8(c.A1 + 3);
                c.A0 = c.V0 << 1;
                uint var_A0_2 = c.A0;
                uint var_A0_3 = c.V0;
                c.A0 = var_A0_2 + var_A0_3;
                c.A0 = c.A0 << 4;
                uint var_A0_4 = c.A0;
                uint var_V0_10 = c.V0;
                c.A0 = var_A0_4 - var_V0_10;
                c.A0 = c.A0 << 2;
                c.V0 = 2147942400u;
                c.V0 = c.V0 + 25304;
                uint var_A0_5 = c.A0;
                uint var_V0_11 = c.V0;
                c.A0 = var_A0_5 + var_V0_11;
                c.RA = 2149178852u;
                /*jal RCEN.DestroyEntity_rcen*/ SoTN_rcen.DestroyEntity_rcen(c, m);
                continue;
            // Command 2 reads the operand n at the current pointer (A1 + 3) and tests bit n of the
            // mask at base - 11380. If the bit is clear, the pointer is set to A1 + 2 and the
            // routine returns. If it is set, the bit is cleared and reading continues after the
            // operand.
            L4:
                c.V0 = 2149253120u;
                c.V0 = M.ReadU32(c.V0 - 11488);
                c.V1 = 2149253120u;
                c.V1 = M.ReadU32(c.V1 - 11380);
                c.V0 = M.ReadU8(c.V0 + 0);
                uint var_V0_12 = c.V0;
                uint var_V1_13 = c.V1;
                c.V0 = var_V1_13 >> ((int)var_V0_12 & 31);
                c.V0 = c.V0 & 1;
                if (c.V0 == c.Zero)
                {
                    c.V0 = c.A1 + 4u;
                    goto L1;
                }
                c.V0 = c.A1 + 4u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.V0 = M.ReadU8(c.A1 + 3);
                uint var_V0_13 = c.V0;
                uint var_S2 = c.S2;
                // Clearing uses ~(1 << n) & mask. For n = 5 that ANDs the mask with the complement
                // of 32.
                c.V0 = var_S2 << ((int)var_V0_13 & 31);
                uint var_Zero = 0u;
                uint var_V0_14 = c.V0;
                c.V0 = ~(var_Zero | var_V0_14);
                uint var_V0_15 = c.V0;
                uint var_V1_14 = c.V1;
                c.V0 = var_V0_15 & var_V1_14;
                c.At = 2149253120u;
                M.WriteU32(c.At - 11380, c.V0);
                continue;
            // Command 3 sets bit n of the mask at base - 11380, which is the same mask the script
            // commands in func_8019E064 wait on and change.
            L5:
                M.WriteU32(c.S1 + 0, c.V0);
                c.V0 = M.ReadU8(c.A1 + 3);
                c.V1 = 2149253120u;
                c.V1 = M.ReadU32(c.V1 - 11380);
                uint var_V0_16 = c.V0;
                uint var_S2_2 = c.S2;
                c.V0 = var_S2_2 << ((int)var_V0_16 & 31);
                uint var_V0_17 = c.V0;
                uint var_V1_15 = c.V1;
                c.V0 = var_V0_17 | var_V1_15;
                c.At = 2149253120u;
                M.WriteU32(c.At - 11380, c.V0);
            }
        L6:
            c.RA = M.ReadU32(c.SP + 28);
            c.S2 = M.ReadU32(c.SP + 24);
            c.S1 = M.ReadU32(c.SP + 20);
            c.S0 = M.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Entry called with the script-running entity in A0.
        /// </summary>
        public static bool RCEN_CutsceneSkip(CpuContext c, IMemory m) { if (!ScriptMemory.Enabled("rcen", m, true)) { return true; } RCEN_CutsceneSkip_Body(c, m); return false; }
        /// <summary>
        /// Acts only when the halfword at 2148073472 + 29844 equals 2048. It then sets the skip
        /// flag at base - 11556, passes the entity's chain index and any live indices at base -
        /// 11500 and base - 11504 to the function pointer at 2147745792 - 14412, and returns the
        /// entity to state 1, substate 0.
        /// </summary>
        private static void RCEN_CutsceneSkip_Body(CpuContext c, IMemory m)
        {
            ScriptMemory M = new ScriptMemory(m, "rcen", 2149241568, true);
            c.SP = c.SP - 32;
            M.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V1 = 2148073472u;
            c.V1 = M.ReadU16(c.V1 + 29844);
            c.V0 = 2048u;
            M.WriteU32(c.SP + 28, c.RA);
            M.WriteU32(c.SP + 24, c.S2);
            if (c.V1 != c.V0)
            {
                M.WriteU32(c.SP + 20, c.S1);
                goto L0;
            }
            M.WriteU32(c.SP + 20, c.S1);
            c.S1 = 2147745792u;
            c.S1 = c.S1 - 14412;
            c.A0 = M.ReadU32(c.S0 + 100);
            c.V1 = M.ReadU32(c.S1 + 0);
            c.V0 = 1;
            c.At = 2149253120u;
            // While base - 11556 is nonzero, the script handlers in func_8019E064 skip waits, line
            // breaks, drawing and most commands, so the script runs through to its end.
            M.WriteU32(c.At - 11556, c.V0);
            c.S2 = 4294967295u;
            c.RA = 2149179084u;
            // A0 is the word at entity +100, the index RCEN_SetCutsceneScript left at base - 11496
            // and func_8019E064 copied onto the entity.
            Dispatcher.Call(c, m, c.V1);
            // Bit 8388608 of the word at +52 is toggled with XOR, not set, so its result depends
            // on its prior state.
            c.V0 = M.ReadU32(c.S0 + 52);
            c.V1 = 8388608u;
            uint var_V0 = c.V0;
            uint var_V1 = c.V1;
            c.V0 = var_V0 ^ var_V1;
            M.WriteU32(c.S0 + 52, c.V0);
            c.A0 = 2149253120u;
            // Each of base - 11500 and base - 11504 is passed on only when it is not -1. This
            // routine does not write -1 back to them afterwards.
            c.A0 = M.ReadU32(c.A0 - 11500);
            if (c.A0 != c.S2)
            {
                c.V0 = M.ReadU32(c.S1 + 0);
                c.RA = 2149179136u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = 2149253120u;
            c.A0 = M.ReadU32(c.A0 - 11504);
            if (c.A0 != c.S2)
            {
                c.V0 = M.ReadU32(c.S1 + 0);
                c.RA = 2149179172u;
                Dispatcher.Call(c, m, c.V0);
            }
            // Calls the function pointer at 2147745792 - 14372 with A0 = 10. The script command at
            // L30 passes its operand to the same pointer.
            c.V0 = 2147745792u;
            c.V0 = M.ReadU32(c.V0 - 14372);
            c.A0 = 10u;
            c.RA = 2149179192u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 1;
            M.WriteU16(c.S0 + 44, (ushort)c.V0);
            M.WriteU16(c.S0 + 46, (ushort)c.Zero);
        L0:
            c.RA = M.ReadU32(c.SP + 28);
            c.S2 = M.ReadU32(c.SP + 24);
            c.S1 = M.ReadU32(c.SP + 20);
            c.S0 = M.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Entry that shrinks one text line and scrolls the rest. A0 is the step in pixels.
        /// </summary>
        public static bool RCEN_ScaleCutsceneAvatar(CpuContext c, IMemory m)
        {
            if (!ScriptMemory.Enabled("rcen", m, true))
            {
                return true;
            }

            RCEN_ScaleCutsceneAvatar_Body(c, m);
            return false;
        }
        /// <summary>
        /// Picks a line slot from the current line and the glyph state, reduces the height of that
        /// slot's record by A0, moves every other slot up by A0, and counts calls in base - 11536.
        /// </summary>
        private static void RCEN_ScaleCutsceneAvatar_Body(CpuContext c, IMemory m)
        {
            ScriptMemory M = new ScriptMemory(m, "rcen", 2149241568, true);
            c.V0 = 2149253120u;
            c.V0 = (uint)(short)M.ReadU16(c.V0 - 11538);
            // A3 = line index + (M.LineCount - DialogueGlyphs.VisibleLines(M)), reduced modulo 5
            // by repeated subtraction when it is 5 or more. For example, 7 becomes 2. A negative
            // sum is left unchanged.
            c.A3 = c.V0 + ((uint)(M.LineCount - DialogueGlyphs.VisibleLines(M)));
            c.V0 = ((int)c.A3 < 5) ? 1u : 0u;
            if (c.V0 == c.Zero)
            {
                c.A3 = c.A3 - 5;
            L1:
                Interrupts.Poll(c, m);
                c.V0 = ((int)c.A3 < 5) ? 1u : 0u;
                if (c.V0 != c.Zero)
                {
                    goto L0;
                }
                c.A3 = c.A3 - 5;
                goto L1;
            L0:
                c.A3 = c.A3 - 5;
                c.A3 = c.A3 + 5;
            }
            // P is the word at 2147942400 - 15432. While the halfword at P + 46 is nonzero, the
            // shrink step is skipped and only the scroll below runs.
            c.V0 = 2147942400u;
            c.V0 = M.ReadU32(c.V0 - 15432);
            c.V0 = M.ReadU16(c.V0 + 46);
            if (c.V0 != c.Zero)
            {
                c.V1 = 0;
                goto L2;
            }
            c.V1 = 0;
            // The slot record is the pointer at base - 11528 + A3 * 4. Byte +25 is reduced by A0
            // and byte +13 raised by A0. With +25 = 12 and A0 = 2, six calls bring it to 0.
            c.V0 = c.A3 << 2;
            c.At = 2149253120u;
            uint var_AT = c.At;
            uint var_V0 = c.V0;
            c.At = var_AT + var_V0;
            c.A1 = M.ReadU32(c.At - 11528);
            c.V0 = M.ReadU8(c.A1 + 25);
            uint var_V0_2 = c.V0;
            uint var_A0 = c.A0;
            c.V0 = var_V0_2 - var_A0;
            M.WriteU8(c.A1 + 25, (byte)c.V0);
            c.V0 = M.ReadU8(c.A1 + 13);
            c.V1 = M.ReadU8(c.A1 + 25);
            uint var_A0_2 = c.A0;
            uint var_V0_3 = c.V0;
            c.V0 = var_A0_2 + var_V0_3;
            // When +25 reaches 0, the halfword at P + 46 is incremented, which stops further
            // shrinking, and the record gets +50 = 8.
            if (c.V1 != c.Zero)
            {
                M.WriteU8(c.A1 + 13, (byte)c.V0);
                goto L4;
            }
            M.WriteU8(c.A1 + 13, (byte)c.V0);
            c.V0 = 2147942400u;
            c.V0 = M.ReadU32(c.V0 - 15432);
            c.V1 = M.ReadU16(c.V0 + 46);
            c.V1 = c.V1 + 1;
            M.WriteU16(c.V0 + 46, (ushort)c.V1);
            c.V0 = 8u;
            M.WriteU16(c.A1 + 50, (ushort)c.V0);
        L4:
            c.V1 = 0;
        L2:
            c.A0 = c.A0 & 255;
            c.A2 = 2149253120u;
            c.A2 = c.A2 - 11528;
        L3:
            Interrupts.Poll(c, m);
            if (c.V1 != c.A3)
            {
                c.A1 = M.ReadU32(c.A2 + 0);
                c.V0 = M.ReadU16(c.A1 + 10);
                uint var_V0_4 = c.V0;
                uint var_A0_3 = c.A0;
                c.V0 = var_V0_4 - var_A0_3;
                M.WriteU16(c.A1 + 10, (ushort)c.V0);
            }
            c.V1 = c.V1 + 1u;
            c.V0 = ((int)c.V1 < 5) ? 1u : 0u;
            if (c.V0 == c.Zero)
            {
                goto L5;
            }
            c.A2 = c.A2 + 4u;
            goto L3;
        L5:
            c.A2 = c.A2 + 4u;
            // The call counter at base - 11536 is incremented, and func_8019E064 moves back a
            // state once it reaches 6.
            c.V1 = 2149253120u;
            c.V1 = c.V1 - 11536;
            c.V0 = M.ReadU16(c.V1 + 0);
            c.V0 = c.V0 + 1u;
            M.WriteU16(c.V1 + 0, (ushort)c.V0);
        }
        /// <summary>
        /// Per-frame driver for the script entity passed in A0.
        /// </summary>
        public static bool func_8019E064(CpuContext c, IMemory m) { if (!ScriptMemory.Enabled("rcen", m, true)) { return true; } func_8019E064_Body(c, m); return false; }
        /// <summary>
        /// Runs a pre-check, then switches on the entity's state halfword at +44. Most states
        /// either start the script or read and execute script bytes until a command ends the frame.
        /// The remaining states animate the box, the name plate and the portrait, or finish and
        /// destroy the entity.
        /// </summary>
        private static void func_8019E064_Body(CpuContext c, IMemory m)
        {
            ScriptMemory M = new ScriptMemory(m, "rcen", 2149241568, true);

            // 72-byte frame saving S0 through S4 and RA. S2 keeps the entity for the whole call,
            // and the main paths end at L52, which restores these registers.
            c.SP = c.SP - 72;
            M.WriteU32(c.SP + 56, c.S2);
            c.S2 = c.A0;
            M.WriteU32(c.SP + 68, c.RA);
            M.WriteU32(c.SP + 64, c.S4);
            M.WriteU32(c.SP + 60, c.S3);
            M.WriteU32(c.SP + 52, c.S1);
            M.WriteU32(c.SP + 48, c.S0);

            // The pre-check runs only when the state is nonzero. With base - 11376 set, the skip
            // flag clear and the word at 2147745792 - 16928 zero, it tests a bit of the word at
            // 2147745792 - 13564: 1048576 when entity +48 is nonzero, else 524288. L46 sets the
            // same bit when a script ends. If the bit is set, or the -16928 word is nonzero, the
            // routine at 2149179008 is called.
            c.V0 = M.ReadU16(c.S2 + 44);
            if (c.V0 != c.Zero)
            {
                c.V0 = 2149253120u;
                c.V0 = M.ReadU32(c.V0 - 11376);
                if (c.V0 != c.Zero)
                {
                    c.V0 = 2149253120u;
                    c.V0 = M.ReadU32(c.V0 - 11556);
                    if (c.V0 == c.Zero)
                    {
                        c.V0 = 2147745792u;
                        c.V0 = M.ReadU32(c.V0 - 16928);
                        if (c.V0 == c.Zero)
                        {
                            c.V0 = M.ReadU16(c.S2 + 48);
                            if (c.V0 == c.Zero)
                            {
                                c.V1 = 1048576u;
                            }
                            else
                            {
                                c.V1 = 1048576u;
                                c.V0 = 2147745792u;
                                c.V0 = M.ReadU32(c.V0 - 13564);
                                uint var_V0_1 = c.V0;
                                uint var_V1_1 = c.V1;
                                c.V0 = var_V0_1 & var_V1_1;
                                goto L0;
                            }
                            c.V0 = 2147745792u;
                            c.V0 = M.ReadU32(c.V0 - 13564);
                            c.V1 = 524288u;
                            uint var_V0_2 = c.V0;
                            uint var_V1_2 = c.V1;
                            c.V0 = var_V0_2 & var_V1_2;
                        L0:
                            if (c.V0 == c.Zero)
                            {
                                c.A0 = c.S2;
                                goto L1;
                            }
                            c.A0 = c.S2;
                        }
                        c.RA = 2149179664u;
                        Dispatcher.Call(c, m, 2149179008u);
                    }
                }
            L1:
                c.V0 = M.ReadU16(c.S2 + 44);
                if (c.V0 != c.Zero)
                {
                    c.V0 = 2149253120u;
                    c.V0 = M.ReadU16(c.V0 - 11492);
                    if (c.V0 != c.Zero)
                    {
                        c.RA = 2149179708u;
                        Dispatcher.Call(c, m, 2149178276u);
                    }
                }
            }
            // States 8 and above fall straight to the exit. Lower states select a target word from
            // the table at 2149187584 - 24412 + state * 4.
            c.V1 = M.ReadU16(c.S2 + 44);
            c.V0 = (c.V1 < 8u) ? 1u : 0u;
            if (c.V0 == c.Zero)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 2149187584u;
                uint var_AT_3 = c.At;
                uint var_V0_3 = c.V0;
                c.At = var_AT_3 + var_V0_3;
                c.V0 = M.ReadU32(c.At - 24412);
                uint target = c.V0;
                // The nested comparisons form a binary search from target value to label. A target
                // not listed is passed to Dispatcher.Call and the method returns at once.
                if (target <= 2149181620u)
                {
                    if (target <= 2149180720u)
                    {
                        if (target <= 2149180080u)
                        {
                            if (target <= 2149179948u)
                            {
                                if (target == 2149179752u) goto L2;
                                if (target == 2149179948u) goto L4;
                            }
                            else {
                                if (target == 2149179968u) goto L5;
                                if (target == 2149180068u) goto L6;
                                if (target == 2149180080u) goto L7;
                            }
                        }
                        else if (target <= 2149180296u)
                        {
                            if (target == 2149180252u) goto L9;
                            if (target == 2149180296u) goto L10;
                        }
                        else {
                            if (target == 2149180344u) goto L11;
                            if (target == 2149180408u) goto L12;
                            if (target == 2149180720u) goto L14;
                        }
                    }
                    else if (target <= 2149181124u)
                    {
                        if (target <= 2149180988u)
                        {
                            if (target == 2149180840u) goto L15;
                            if (target == 2149180988u) goto L16;
                        }
                        else {
                            if (target == 2149181028u) goto L17;
                            if (target == 2149181068u) goto L19;
                            if (target == 2149181124u) goto L20;
                        }
                    }
                    else if (target <= 2149181396u)
                    {
                        if (target == 2149181196u) goto L22;
                        if (target == 2149181288u) goto L23;
                        if (target == 2149181396u) goto L24;
                    }
                    else {
                        if (target == 2149181492u) goto L26;
                        if (target == 2149181568u) goto L27;
                        if (target == 2149181620u) goto L28;
                    }
                }
                else if (target <= 2149183376u)
                {
                    if (target <= 2149181980u)
                    {
                        if (target <= 2149181828u)
                        {
                            if (target == 2149181636u) goto L29;
                            if (target == 2149181828u) goto L30;
                        }
                        else {
                            if (target == 2149181888u) goto L31;
                            if (target == 2149181920u) goto L32;
                            if (target == 2149181980u) goto L33;
                        }
                    }
                    else if (target <= 2149182292u)
                    {
                        if (target == 2149182240u) goto L35;
                        if (target == 2149182292u) goto L36;
                    }
                    else {
                        if (target == 2149182488u) goto L37;
                        if (target == 2149182640u) goto L38;
                        if (target == 2149183376u) goto L44;
                    }
                }
                else if (target <= 2149184280u)
                {
                    if (target <= 2149183668u)
                    {
                        if (target == 2149183544u) goto L46;
                        if (target == 2149183668u) goto L52;
                    }
                    else {
                        if (target == 2149183948u) goto L53;
                        if (target == 2149184044u) goto L54;
                        if (target == 2149184280u) goto L57;
                    }
                }
                else if (target <= 2149184764u)
                {
                    if (target == 2149184448u) goto L60;
                    if (target == 2149184628u) goto L64;
                    if (target == 2149184764u) goto L65;
                }
                else {
                    if (target == 2149184832u) goto L66;
                    if (target == 2149184900u) goto L70;
                    if (target == 2149184936u) goto L71;
                }
                Dispatcher.Call(c, m, c.V0);
                return;

            // Start state. The script start is 2149056512 + 6357, or 2149056512 + 6060 when entity
            // +48 is nonzero, and it is passed to RCEN_SetCutsceneScript.
            L2:
                c.V0 = M.ReadU16(c.S2 + 48);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6357;
                if (c.V0 != c.Zero)
                {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 6060;
                }
                c.RA = 2149179788u;
                /*jal RCEN.RCEN_SetCutsceneScript*/ SoTN_rcen.RCEN_SetCutsceneScript(c, m);
                // A zero result returns with the state unchanged, so the start is retried on the
                // next call.
                c.S0 = c.V0 & 255;
                if (c.S0 == c.Zero)
                {
                    c.V1 = 8388608u;
                    goto L52;
                }
                c.V1 = 8388608u;
                // On success, bits 8388608 and 8192 are set in entity +52. The mask at base -
                // 11380, the flag at base - 11376 and the skip flag are cleared, the record index
                // from base - 11496 is copied to entity +100, and the word at 2147745792 - 14588
                // is set to 1. L50 clears that word again at the end.
                c.V0 = M.ReadU32(c.S2 + 52);
                c.V1 = c.V1 | 8192;
                uint var_V0_4 = c.V0;
                uint var_V1_4 = c.V1;
                c.V0 = var_V0_4 | var_V1_4;
                M.WriteU32(c.S2 + 52, c.V0);
                c.V0 = 2149253120u;
                c.V0 = M.ReadU32(c.V0 - 11496);
                c.At = 2149253120u;
                M.WriteU32(c.At - 11380, 0u);
                c.At = 2149253120u;
                M.WriteU32(c.At - 11376, 0u);
                c.At = 2149253120u;
                M.WriteU32(c.At - 11556, 0u);
                M.WriteU32(c.S2 + 100, c.V0);
                c.V1 = 2147745792u;
                c.V1 = M.ReadU8(c.V1 - 16692);
                c.V0 = 1u;
                c.At = 2147745792u;
                M.WriteU32(c.At - 14588, c.V0);
                // The skip flag and base - 11376 are both set to 1 unless the byte at 2147745792 -
                // 16692, the word at 2147745792 - 13920 and the word at 2148073472 + 30996 are all
                // zero. The state then advances by one either way.
                if (c.V1 == c.Zero)
                {
                    c.V0 = 2147745792u;
                    c.V0 = M.ReadU32(c.V0 - 13920);
                    if (c.V0 != c.Zero)
                    {
                        c.V0 = 1u;
                    }
                    else {
                        c.V0 = 1u;
                        c.V0 = 2148073472u;
                        c.V0 = M.ReadU32(c.V0 + 30996);
                        if (c.V0 == c.Zero)
                        {
                            c.V0 = 1u;
                            goto L3;
                        }
                        c.V0 = 1u;
                    }
                }
                c.At = 2149253120u;
                M.WriteU32(c.At - 11556, c.V0);
                c.At = 2149253120u;
                M.WriteU32(c.At - 11376, c.V0);
            L3:
                c.V0 = M.ReadU16(c.S2 + 44);
                c.V0 = c.V0 + 1u;
                goto L8;
            // Script-reading state. It fixes S4 = base - 11530 (wait countdown), S1 = base - 11552
            // (read pointer), S0 = base - 11542 (pen x; S0 + 2 is the line start, S0 + 4 the line
            // index, S0 + 6 the box counter and S0 + 8 the fill flags) and S3 = base - 11548 (S3 +
            // 4 = base - 11544, S3 + 40 = base - 11508).
            L4:
                c.S4 = 2149253120u;
                c.S4 = c.S4 - 11530;
                c.S1 = c.S4 - 22;
                c.S0 = c.S4 - 12;
                c.S3 = c.S4 - 18;
            // Reading loop. Handlers that jump back to L5 let more bytes be read in the same call;
            // handlers that reach L52 end the frame. A nonzero countdown is decremented at L47 and
            // ends the frame, unless the skip flag is set, in which case waits are ignored.
            L5:
                Interrupts.Poll(c, m);
                c.V0 = M.ReadU8(c.S4 + 0);
                if (c.V0 != c.Zero)
                {
                    c.V0 = 2149253120u;
                    c.V0 = M.ReadU32(c.V0 - 11556);
                    if (c.V0 == c.Zero)
                    {
                        goto L47;
                    }
                }
                // Reads one byte and moves the pointer past it. Values below 25 are commands
                // dispatched through the table at 2149187584 - 24380 + value * 4, and 25 and above
                // go to L34 as characters.
                c.V0 = M.ReadU32(c.S1 + 0);
                c.V1 = c.V0 + 1u;
                M.WriteU32(c.S1 + 0, c.V1);
                c.A2 = M.ReadU8(c.V0 + 0);
                c.V1 = c.A2 & 65535;
                c.V0 = (c.V1 < 25u) ? 1u : 0u;
                if (c.V0 == c.Zero)
                {
                    c.V0 = c.V1 << 2;
                    goto L34;
                }
                c.V0 = c.V1 << 2;
                c.At = 2149187584u;
                uint var_AT_5 = c.At;
                uint var_V0_5 = c.V0;
                c.At = var_AT_5 + var_V0_5;
                c.V0 = M.ReadU32(c.At - 24380);
                target = c.V0;
                if (target <= 2149181492u)
                {
                    if (target <= 2149180720u)
                    {
                        if (target <= 2149180252u)
                        {
                            if (target <= 2149180068u)
                            {
                                if (target == 2149179968u) goto L5;
                                if (target == 2149180068u) goto L6;
                            }
                            else {
                                if (target == 2149180080u) goto L7;
                                if (target == 2149180252u) goto L9;
                            }
                        }
                        else if (target <= 2149180344u)
                        {
                            if (target == 2149180296u) goto L10;
                            if (target == 2149180344u) goto L11;
                        }
                        else {
                            if (target == 2149180408u) goto L12;
                            if (target == 2149180720u) goto L14;
                        }
                    }
                    else if (target <= 2149181068u)
                    {
                        if (target <= 2149180988u)
                        {
                            if (target == 2149180840u) goto L15;
                            if (target == 2149180988u) goto L16;
                        }
                        else {
                            if (target == 2149181028u) goto L17;
                            if (target == 2149181068u) goto L19;
                        }
                    }
                    else if (target <= 2149181196u)
                    {
                        if (target == 2149181124u) goto L20;
                        if (target == 2149181196u) goto L22;
                    }
                    else {
                        if (target == 2149181288u) goto L23;
                        if (target == 2149181396u) goto L24;
                        if (target == 2149181492u) goto L26;
                    }
                }
                else if (target <= 2149183668u)
                {
                    if (target <= 2149181828u)
                    {
                        if (target <= 2149181620u)
                        {
                            if (target == 2149181568u) goto L27;
                            if (target == 2149181620u) goto L28;
                        }
                        else {
                            if (target == 2149181636u) goto L29;
                            if (target == 2149181828u) goto L30;
                        }
                    }
                    else if (target <= 2149181920u)
                    {
                        if (target == 2149181888u) goto L31;
                        if (target == 2149181920u) goto L32;
                    }
                    else {
                        if (target == 2149181980u) goto L33;
                        if (target == 2149183668u) goto L52;
                    }
                }
                else if (target <= 2149184448u)
                {
                    if (target <= 2149184044u)
                    {
                        if (target == 2149183948u) goto L53;
                        if (target == 2149184044u) goto L54;
                    }
                    else {
                        if (target == 2149184280u) goto L57;
                        if (target == 2149184448u) goto L60;
                    }
                }
                else if (target <= 2149184764u)
                {
                    if (target == 2149184628u) goto L64;
                    if (target == 2149184764u) goto L65;
                }
                else {
                    if (target == 2149184832u) goto L66;
                    if (target == 2149184900u) goto L70;
                    if (target == 2149184936u) goto L71;
                }
                // As in the outer switch, an unlisted target goes to Dispatcher.Call and the
                // method returns at once.
                Dispatcher.Call(c, m, c.V0);
                return;

            // This handler sets the state to 7 and ends the frame.
            L6:
                c.V0 = 7u;
                M.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto L52;
            // Line break. Under skip it does nothing and reading continues. Otherwise the pen x
            // returns to the line start at base - 11540, base - 11546 moves down 12 unless bit 0
            // of base - 11534 is set, and the line index advances with a wrap from 5 back to 0.
            L7:
                c.V0 = 2149253120u;
                c.V0 = M.ReadU32(c.V0 - 11556);
                if (c.V0 != c.Zero)
                {
                    goto L5;
                }
                c.V0 = M.ReadU16(c.S0 + 8);
                c.V1 = M.ReadU16(c.S0 + 2);
                c.V0 = c.V0 & 1;
                if (c.V0 != c.Zero)
                {
                    M.WriteU16(c.S0 + 0, (ushort)c.V1);
                }
                else {
                    M.WriteU16(c.S0 + 0, (ushort)c.V1);
                    c.V0 = M.ReadU16(c.S0 - 4);
                    c.V0 = c.V0 + 12;
                    M.WriteU16(c.S0 - 4, (ushort)c.V0);
                }
                c.V0 = M.ReadU16(c.S0 + 4);
                c.V0 = c.V0 + 1u;
                M.WriteU16(c.S0 + 4, (ushort)c.V0);
                // The wrap test sign-extends the incremented halfword, so index 4 + 1 = 5 is
                // stored as 0. Indices therefore stay within the five slot pointers.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 5) ? 1u : 0u;
                if (c.V0 == c.Zero)
                {
                    M.WriteU16(c.S0 + 4, (ushort)c.Zero);
                }
                // RCEN_CutsceneUnk4 prepares the record for the new line after the index has
                // changed, so it clears and places the new line, not the old one.
                c.RA = 2149180184u;
                /*jal RCEN.RCEN_CutsceneUnk4*/ SoTN_rcen.RCEN_CutsceneUnk4(c, m);
                // While bit 0 of base - 11534 is clear and the new index is below 4, reading
                // simply continues. Once index 4 is reached the bit is set. From then on, and
                // whenever the bit is already set, the box counter and entity +46 are zeroed and
                // the state advances, ending the frame.
                c.V1 = M.ReadU16(c.S0 + 8);
                c.V0 = c.V1 & 1;
                if (c.V0 == c.Zero)
                {
                    c.V0 = (uint)(short)M.ReadU16(c.S0 + 4);
                    c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
                    if (c.V0 != c.Zero)
                    {
                        c.V0 = c.V1 | 1;
                        goto L5;
                    }
                    c.V0 = c.V1 | 1;
                    M.WriteU16(c.S0 + 8, (ushort)c.V0);
                }
                M.WriteU16(c.S0 + 6, (ushort)c.Zero);
                c.V0 = M.ReadU16(c.S2 + 44);
                M.WriteU16(c.S2 + 46, (ushort)c.Zero);
                c.V0 = c.V0 + 1u;
            L8:
                M.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto L52;
            // Reads one byte into base - 11529, the per-character delay that L34 reloads into the
            // countdown, and continues reading.
            L9:
                c.V0 = 2149253120u;
                c.V0 = M.ReadU32(c.V0 - 11552);
                c.V1 = c.V0 + 1u;
                c.At = 2149253120u;
                M.WriteU32(c.At - 11552, c.V1);
                c.V0 = M.ReadU8(c.V0 + 0);
                c.At = 2149253120u;
                M.WriteU8(c.At - 11529, (byte)c.V0);
                goto L5;
            // Reads one byte into the countdown at base - 11530. Without skip the frame ends here,
            // so the wait starts on the next call. Under skip reading continues and the countdown
            // is ignored.
            L10:
                c.V1 = M.ReadU32(c.S4 - 22);
                c.V0 = c.V1 + 1u;
                M.WriteU32(c.S4 - 22, c.V0);
                c.V0 = M.ReadU8(c.V1 + 0);
                c.V1 = 2149253120u;
                c.V1 = M.ReadU32(c.V1 - 11556);
                if (c.V1 != c.Zero)
                {
                    M.WriteU8(c.S4 + 0, (byte)c.V0);
                    goto L5;
                }
                M.WriteU8(c.S4 + 0, (byte)c.V0);
                goto L52;
            // Without skip, gives +50 = 8 to five records starting at the one cached at base -
            // 11528, following next-pointers. S0 runs from 1 to 5 and the loop exits after the
            // fifth write. The frame then ends with the state unchanged.
            L11:
                c.V0 = 2149253120u;
                c.V0 = M.ReadU32(c.V0 - 11556);
                if (c.V0 != c.Zero)
                {
                    c.V1 = 8u;
                    goto L5;
                }
                c.V1 = 8u;
                c.S1 = 2149253120u;
                c.S1 = M.ReadU32(c.S1 - 11528);
                c.S0 = 0u;
                c.S0 = c.S0 + 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ((int)c.S0 < 5) ? 1u : 0u;
                    M.WriteU16(c.S1 + 50, (ushort)c.V1);
                    c.S1 = M.ReadU32(c.S1 + 0);
                    if (c.V0 == c.Zero)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 1u;
                }
                c.S0 = c.S0 + 1u;
                goto L52;
            // Portrait command with two operand bytes: an actor index and an option byte. Under
            // skip both bytes are passed over at L18. The record cached at base - 11508 is given
            // texture values from tables indexed by option & 1 and by actor, placed relative to
            // base - 11548 and base - 11544, and then the line and name are set up.
            L12:
                c.V0 = 2149253120u;
                c.V0 = M.ReadU32(c.V0 - 11556);
                if (c.V0 != c.Zero)
                {
                    goto L18;
                }
                c.V1 = M.ReadU32(c.S1 + 0);
                c.V0 = c.V1 + 1u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.S0 = M.ReadU8(c.V1 + 0);
                c.V0 = c.V1 + 2u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.T2 = M.ReadU8(c.V1 + 1);
                // S1 becomes the pointer at base - 11552 + 44, which is base - 11508. The bytes at
                // 2149056512 + 2380 and + 2384 are indexed by bit 0 of the option, and the
                // halfword at 2149056512 + 2388 by actor * 2 goes to +14.
                c.S1 = M.ReadU32(c.S1 + 44);
                c.V0 = c.T2 & 1;
                c.V1 = c.S0 << 1;
                c.At = 2149056512u;
                uint var_AT_6 = c.At;
                uint var_V0_6 = c.V0;
                c.At = var_AT_6 + var_V0_6;
                c.A0 = M.ReadU8(c.At + 2380);
                c.At = 2149056512u;
                uint var_AT_7 = c.At;
                uint var_V0_7 = c.V0;
                c.At = var_AT_7 + var_V0_7;
                c.A1 = M.ReadU8(c.At + 2384);
                c.At = 2149056512u;
                uint var_AT_8 = c.At;
                uint var_V1_8 = c.V1;
                c.At = var_AT_8 + var_V1_8;
                c.V1 = M.ReadU16(c.At + 2388);
                c.V0 = 144u;
                M.WriteU16(c.S1 + 26, (ushort)c.V0);
                // Bit 7 of the option decides which corner pair gets the table byte A0 and which
                // gets A0 + 47: clear puts A0 at +12 and +36, set puts it at +24 and +48. The
                // second table byte A1 and A1 + 72 fill +13, +25 and +37, +49 the same way in both
                // cases.
                c.V0 = c.T2 & 128;
                if (c.V0 == c.Zero)
                {
                    M.WriteU16(c.S1 + 14, (ushort)c.V1);
                }
                else {
                    M.WriteU16(c.S1 + 14, (ushort)c.V1);
                    c.V1 = c.A0;
                    c.V0 = c.V1 + 47;
                    goto L13;
                }
                c.V0 = c.A0;
                c.V1 = c.V0 + 47;
            L13:
                M.WriteU8(c.S1 + 36, (byte)c.V0);
                M.WriteU8(c.S1 + 12, (byte)c.V0);
                M.WriteU8(c.S1 + 48, (byte)c.V1);
                M.WriteU8(c.S1 + 24, (byte)c.V1);
                c.V0 = c.A1;
                c.V1 = c.V0 + 72;
                M.WriteU8(c.S1 + 25, (byte)c.V0);
                M.WriteU8(c.S1 + 13, (byte)c.V0);
                M.WriteU8(c.S1 + 49, (byte)c.V1);
                M.WriteU8(c.S1 + 37, (byte)c.V1);
                // The corners are placed at x = base - 11548 - 30 and y = base - 11544 + 36,
                // written to all four vertex pairs. base - 11532 then takes the halfword at
                // 2149056512 + 2396 + actor * 2, which RCEN_CutsceneUnk4 copies into line records.
                c.V0 = M.ReadU16(c.S3 + 0);
                c.V0 = c.V0 - 30;
                M.WriteU16(c.S1 + 44, (ushort)c.V0);
                M.WriteU16(c.S1 + 32, (ushort)c.V0);
                M.WriteU16(c.S1 + 20, (ushort)c.V0);
                M.WriteU16(c.S1 + 8, (ushort)c.V0);
                c.V0 = M.ReadU16(c.S3 + 4);
                c.V0 = c.V0 + 36;
                M.WriteU16(c.S1 + 46, (ushort)c.V0);
                M.WriteU16(c.S1 + 34, (ushort)c.V0);
                M.WriteU16(c.S1 + 22, (ushort)c.V0);
                M.WriteU16(c.S1 + 10, (ushort)c.V0);
                c.V0 = c.S0 << 1;
                c.At = 2149056512u;
                uint var_AT_9 = c.At;
                uint var_V0_9 = c.V0;
                c.At = var_AT_9 + var_V0_9;
                c.V0 = M.ReadU16(c.At + 2396);
                M.WriteU16(c.S3 + 16, (ushort)c.V0);
                // Order matters here: RCEN_CutsceneUnk1 resets the layout before RCEN_CutsceneUnk4
                // reads it. Then the portrait record is shown (+38 = 510, +50 = 0) and
                // RCEN_DrawCutsceneActorName runs with the actor index and this entity.
                c.RA = 2149180668u;
                /*jal RCEN.RCEN_CutsceneUnk1*/ SoTN_rcen.RCEN_CutsceneUnk1(c, m);
                c.RA = 2149180676u;
                /*jal RCEN.RCEN_CutsceneUnk4*/ SoTN_rcen.RCEN_CutsceneUnk4(c, m);
                c.A0 = c.S0 & 65535;
                c.A1 = c.S2;
                c.V0 = 510u;
                M.WriteU16(c.S1 + 38, (ushort)c.V0);
                M.WriteU16(c.S1 + 50, (ushort)c.Zero);
                c.RA = 2149180700u;
                /*jal RCEN.RCEN_DrawCutsceneActorName*/ SoTN_rcen.RCEN_DrawCutsceneActorName(c, m);
                // The box counter base - 11536 is set to 6, the state to 3, and the frame ends.
                c.V0 = 6u;
                M.WriteU16(c.S3 + 12, (ushort)c.V0);
                c.V0 = 3u;
                M.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto L52;
            // Without skip, gives +50 = 8 to the same five slot records as the previous command.
            // It then passes the name chain index at base - 11500 to the function pointer at
            // 2147745792 - 14412, stores -1 there, sets the box counter to 6 and the state to 4.
            L14:
                c.V0 = 2149253120u;
                c.V0 = M.ReadU32(c.V0 - 11556);
                if (c.V0 != c.Zero)
                {
                    c.V1 = 8u;
                    goto L5;
                }
                c.V1 = 8u;
                c.S1 = 2149253120u;
                c.S1 = M.ReadU32(c.S1 - 11528);
                c.S0 = 0u;
                c.S0 = c.S0 + 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ((int)c.S0 < 5) ? 1u : 0u;
                    M.WriteU16(c.S1 + 50, (ushort)c.V1);
                    c.S1 = M.ReadU32(c.S1 + 0);
                    if (c.V0 == c.Zero)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 1u;
                }
                c.S0 = c.S0 + 1u;
                c.S0 = 2149253120u;
                c.S0 = c.S0 - 11500;
                c.A0 = M.ReadU32(c.S0 + 0);
                c.V0 = 2147745792u;
                c.V0 = M.ReadU32(c.V0 - 14412);
                c.RA = 2149180808u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 4294967295u;
                M.WriteU32(c.S0 + 0, c.V0);
                c.V0 = 6u;
                c.At = 2149253120u;
                M.WriteU16(c.At - 11536, (ushort)c.V0);
                c.V0 = 4u;
                M.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto L52;
            // Reads two bytes into base - 11548 and base - 11544. Under skip, L18 passes over them
            // instead. The record after the one cached at base - 11508 gets y = the second byte at
            // +10/+22 and that value plus 72 at +34/+46. The record after that gets +10 = second
            // byte - 1 and byte +12 = 246. Then the box counter is set to 24, the state to 5 and
            // substate +46 to 0.
            L15:
                c.V0 = 2149253120u;
                c.V0 = M.ReadU32(c.V0 - 11556);
                if (c.V0 != c.Zero)
                {
                    goto L18;
                }
                c.V1 = M.ReadU32(c.S3 - 4);
                c.S1 = M.ReadU32(c.S3 + 40);
                c.V0 = c.V1 + 1u;
                M.WriteU32(c.S3 - 4, c.V0);
                c.A0 = M.ReadU8(c.V1 + 0);
                c.V0 = c.V1 + 2u;
                M.WriteU32(c.S3 - 4, c.V0);
                M.WriteU16(c.S3 + 0, (ushort)c.A0);
                c.V0 = M.ReadU8(c.V1 + 1);
                M.WriteU16(c.S3 + 4, (ushort)c.V0);
                c.S1 = M.ReadU32(c.S1 + 0);
                M.WriteU16(c.S1 + 22, (ushort)c.V0);
                M.WriteU16(c.S1 + 10, (ushort)c.V0);
                c.V0 = M.ReadU16(c.S3 + 4);
                c.V0 = c.V0 + 72;
                M.WriteU16(c.S1 + 46, (ushort)c.V0);
                M.WriteU16(c.S1 + 34, (ushort)c.V0);
                c.V0 = M.ReadU16(c.S3 + 4);
                c.S1 = M.ReadU32(c.S1 + 0);
                c.V0 = c.V0 - 1;
                M.WriteU16(c.S1 + 10, (ushort)c.V0);
                c.V0 = 246u;
                M.WriteU8(c.S1 + 12, (byte)c.V0);
                c.V0 = 24u;
                M.WriteU16(c.S3 + 12, (ushort)c.V0);
                c.V0 = 5u;
                M.WriteU16(c.S2 + 44, (ushort)c.V0);
                M.WriteU16(c.S2 + 46, (ushort)c.Zero);
                goto L52;
            // Without skip, sets the box counter to 24 and the state to 6. L36 counts down from
            // that value, so 24 calls grow the portrait record by 96 in x and 144 in y in total.
            L16:
                c.V0 = 2149253120u;
                c.V0 = M.ReadU32(c.V0 - 11556);
                if (c.V0 != c.Zero)
                {
                    c.V0 = 24u;
                    goto L5;
                }
                c.V0 = 24u;
                c.At = 2149253120u;
                M.WriteU16(c.At - 11536, (ushort)c.V0);
                c.V0 = 6u;
                M.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto L52;
            // Applies the two-byte sound-style call at L30 when skip is clear. Under skip it falls
            // into L18, which moves the pointer past two operand bytes.
            L17:
                c.V0 = 2149253120u;
                c.V0 = M.ReadU32(c.V0 - 11556);
                if (c.V0 == c.Zero)
                {
                    goto L30;
                }
            L18:
                c.V0 = M.ReadU32(c.S1 + 0);
                c.V0 = c.V0 + 2u;
                M.WriteU32(c.S1 + 0, c.V0);
                goto L5;
            // Calls the function pointer at 2147745792 - 14344. A nonzero result lets reading
            // continue. A zero result goes to L21, which steps the pointer back onto this command
            // byte and ends the frame, so the command is retried each call until the result is
            // nonzero. Skip bypasses the call.
            L19:
                c.V0 = 2149253120u;
                c.V0 = M.ReadU32(c.V0 - 11556);
                if (c.V0 != c.Zero)
                {
                    goto L5;
                }
                c.V0 = 2147745792u;
                c.V0 = M.ReadU32(c.V0 - 14344);
                c.RA = 2149181108u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != c.Zero)
                {
                    goto L5;
                }
                goto L21;
            // Same call, but the command blocks only while the result is exactly 1. Any other
            // result lets reading continue.
            L20:
                c.V0 = 2149253120u;
                c.V0 = M.ReadU32(c.V0 - 11556);
                if (c.V0 != c.Zero)
                {
                    goto L5;
                }
                c.V0 = 2147745792u;
                c.V0 = M.ReadU32(c.V0 - 14344);
                c.RA = 2149181164u;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 1u;
                if (c.V0 != c.V1)
                {
                    goto L5;
                }
            L21:
                c.V0 = M.ReadU32(c.S1 + 0);
                c.V0 = c.V0 - 1u;
                M.WriteU32(c.S1 + 0, c.V0);
                goto L52;
            // Reads four bytes and packs them as nibbles, ((b0 << 4 | b1) << 4 | b2) << 4 | b3.
            // Bytes 1, 2, 3, 4 give 4660. The value is passed to func_8019DB78, which starts the
            // timed stream at that value plus 1048576. Each byte is assumed to be below 16, since
            // larger bytes would overlap.
            L22:
                c.V1 = M.ReadU32(c.S1 + 0);
                c.V0 = c.V1 + 1u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.T1 = M.ReadU8(c.V1 + 0);
                c.V0 = c.V1 + 2u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.A1 = M.ReadU8(c.V1 + 1);
                c.V0 = c.V1 + 3u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.A0 = M.ReadU8(c.V1 + 2);
                c.V0 = c.V1 + 4u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.T1 = c.T1 << 4;
                uint var_T1_10 = c.T1;
                uint var_A1_10 = c.A1;
                c.T1 = var_T1_10 | var_A1_10;
                c.T1 = c.T1 << 4;
                uint var_T1_11 = c.T1;
                uint var_A0_11 = c.A0;
                c.T1 = var_T1_11 | var_A0_11;
                c.A0 = M.ReadU8(c.V1 + 3);
                c.T1 = c.T1 << 4;
                uint var_T1_12 = c.T1;
                uint var_A0_12 = c.A0;
                c.A0 = var_T1_12 | var_A0_12;
                c.RA = 2149181280u;
                /*jal RCEN.func_8019DB78*/ SoTN_rcen.func_8019DB78(c, m);
                goto L5;
            // Table jump. It packs four bytes as at L22, adds 1048576 and reads the byte at that
            // address. That byte times 4, added to the address just after the operand, picks a
            // 4-byte entry. If the byte is 2, the third entry after the operand is chosen. L25
            // then loads that entry as the new script pointer.
            L23:
                c.V1 = M.ReadU32(c.S1 + 0);
                c.V0 = c.V1 + 1u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.T1 = M.ReadU8(c.V1 + 0);
                c.V0 = c.V1 + 2u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.A0 = M.ReadU8(c.V1 + 1);
                c.V0 = c.V1 + 3u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.V0 = M.ReadU8(c.V1 + 2);
                c.A1 = c.V1 + 4u;
                M.WriteU32(c.S1 + 0, c.A1);
                c.T1 = c.T1 << 4;
                uint var_T1_13 = c.T1;
                uint var_A0_13 = c.A0;
                c.T1 = var_T1_13 | var_A0_13;
                c.T1 = c.T1 << 4;
                uint var_T1_14 = c.T1;
                uint var_V0_14 = c.V0;
                c.T1 = var_T1_14 | var_V0_14;
                c.V0 = M.ReadU8(c.V1 + 3);
                c.T1 = c.T1 << 4;
                uint var_T1_15 = c.T1;
                uint var_V0_15 = c.V0;
                c.T1 = var_T1_15 | var_V0_15;
                c.At = 1048576u;
                uint var_T1_16 = c.T1;
                uint var_AT_16 = c.At;
                c.At = var_T1_16 + var_AT_16;
                c.V1 = M.ReadU8(c.At + 0);
                c.V1 = c.V1 << 2;
                uint var_V1_17 = c.V1;
                uint var_A1_17 = c.A1;
                c.V1 = var_V1_17 + var_A1_17;
                goto L25;
            // Jump. Four bytes at V1 are packed as nibbles and 1048576 is added, and the result
            // replaces the read pointer at base - 11552. The fourth byte is read back through the
            // pointer just stored, which by then points at V1 + 3.
            L24:
                c.V1 = M.ReadU32(c.S1 + 0);
            L25:
                c.V0 = c.V1 + 1u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.T1 = M.ReadU8(c.V1 + 0);
                c.V0 = c.V1 + 2u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.A0 = M.ReadU8(c.V1 + 1);
                c.V0 = c.V1 + 3u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.V0 = M.ReadU8(c.V1 + 2);
                c.V1 = 2149253120u;
                c.V1 = M.ReadU32(c.V1 - 11552);
                c.T1 = c.T1 << 4;
                uint var_T1_18 = c.T1;
                uint var_A0_18 = c.A0;
                c.T1 = var_T1_18 | var_A0_18;
                c.T1 = c.T1 << 4;
                uint var_T1_19 = c.T1;
                uint var_V0_19 = c.V0;
                c.T1 = var_T1_19 | var_V0_19;
                c.V0 = M.ReadU8(c.V1 + 0);
                c.T1 = c.T1 << 4;
                uint var_T1_20 = c.T1;
                uint var_V0_20 = c.V0;
                c.T1 = var_T1_20 | var_V0_20;
                c.V0 = 1048576u;
                uint var_T1_21 = c.T1;
                uint var_V0_21 = c.V0;
                c.V0 = var_T1_21 + var_V0_21;
                M.WriteU32(c.S1 + 0, c.V0);
                goto L5;
            // Waits on bit n of the mask at base - 11380, where n is the byte at the read pointer.
            // If the bit is clear, L48 steps the pointer back one byte onto the command and ends
            // the frame. If it is set, the bit is cleared and reading continues after n.
            L26:
                c.V0 = 2149253120u;
                c.V0 = M.ReadU32(c.V0 - 11552);
                c.A0 = 2149253120u;
                c.A0 = M.ReadU32(c.A0 - 11380);
                c.V1 = M.ReadU8(c.V0 + 0);
                uint var_V1_22 = c.V1;
                uint var_A0_22 = c.A0;
                c.V0 = var_A0_22 >> ((int)var_V1_22 & 31);
                c.V0 = c.V0 & 1;
                if (c.V0 == c.Zero)
                {
                    c.V0 = 1u;
                    goto L48;
                }
                c.V0 = 1u;
                uint var_V1_23 = c.V1;
                uint var_V0_23 = c.V0;
                c.V0 = var_V0_23 << ((int)var_V1_23 & 31);
                uint var_Zero_24 = 0u;
                uint var_V0_24 = c.V0;
                c.V0 = ~(var_Zero_24 | var_V0_24);
                c.V1 = M.ReadU32(c.S1 + 0);
                uint var_V0_25 = c.V0;
                uint var_A0_25 = c.A0;
                c.V0 = var_V0_25 & var_A0_25;
                c.At = 2149253120u;
                M.WriteU32(c.At - 11380, c.V0);
                c.V1 = c.V1 + 1u;
                M.WriteU32(c.S1 + 0, c.V1);
                goto L5;
            // Reads n and sets bit n of the mask at base - 11380. For example, n = 3 ORs in 8.
            // Reading continues.
            L27:
                c.V1 = M.ReadU32(c.S1 + 0);
                c.A0 = 2149253120u;
                c.A0 = M.ReadU32(c.A0 - 11380);
                c.V0 = c.V1 + 1u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.V1 = M.ReadU8(c.V1 + 0);
                c.V0 = 1u;
                uint var_V1_26 = c.V1;
                uint var_V0_26 = c.V0;
                c.V0 = var_V0_26 << ((int)var_V1_26 & 31);
                uint var_V0_27 = c.V0;
                uint var_A0_27 = c.A0;
                c.V0 = var_V0_27 | var_A0_27;
                c.At = 2149253120u;
                M.WriteU32(c.At - 11380, c.V0);
                goto L5;
            // Clears the timed stream flag at base - 11492, so the per-frame call in the pre-check
            // stops.
            L28:
                c.At = 2149253120u;
                M.WriteU16(c.At - 11492, (ushort)c.Zero);
                goto L5;
            // Five operand bytes. Under skip they are passed over. Otherwise the first four are
            // packed as nibbles plus 1048576 to form A0, and the fifth indexes the halfword table
            // at 2149056512 + 2392 to form A3. LoadTPage is then called with A1 = 1, A2 = 0 and
            // 256, 48, 72 placed at SP+16, +20 and +24.
            L29:
                c.V0 = 2149253120u;
                c.V0 = M.ReadU32(c.V0 - 11556);
                if (c.V0 == c.Zero)
                {
                    c.A1 = 1u;
                }
                else {
                    c.A1 = 1u;
                    c.V0 = M.ReadU32(c.S1 + 0);
                    c.V0 = c.V0 + 5u;
                    M.WriteU32(c.S1 + 0, c.V0);
                    goto L5;
                }
                c.V1 = M.ReadU32(c.S1 + 0);
                c.A2 = 0u;
                c.V0 = c.V1 + 1u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.T1 = M.ReadU8(c.V1 + 0);
                c.V0 = c.V1 + 2u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.T0 = M.ReadU8(c.V1 + 1);
                c.V0 = c.V1 + 3u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.A3 = M.ReadU8(c.V1 + 2);
                c.V0 = c.V1 + 4u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.A0 = M.ReadU8(c.V1 + 3);
                c.V0 = c.V1 + 5u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.T2 = M.ReadU8(c.V1 + 4);
                c.T1 = c.T1 << 4;
                uint var_T1_28 = c.T1;
                uint var_T0_28 = c.T0;
                c.T1 = var_T1_28 | var_T0_28;
                c.T1 = c.T1 << 4;
                uint var_T1_29 = c.T1;
                uint var_A3_29 = c.A3;
                c.T1 = var_T1_29 | var_A3_29;
                c.T1 = c.T1 << 4;
                uint var_T1_30 = c.T1;
                uint var_A0_30 = c.A0;
                c.T1 = var_T1_30 | var_A0_30;
                c.A0 = 1048576u;
                uint var_T1_31 = c.T1;
                uint var_A0_31 = c.A0;
                c.A0 = var_T1_31 + var_A0_31;
                c.V0 = c.T2 << 1;
                c.At = 2149056512u;
                uint var_AT_32 = c.At;
                uint var_V0_32 = c.V0;
                c.At = var_AT_32 + var_V0_32;
                c.A3 = M.ReadU16(c.At + 2392);
                c.V0 = 256u;
                M.WriteU32(c.SP + 16, c.V0);
                c.V0 = 48u;
                M.WriteU32(c.SP + 20, c.V0);
                c.V0 = 72u;
                M.WriteU32(c.SP + 24, c.V0);
                c.RA = 2149181820u;
                /*jal SoTN_main.LoadTPage*/ SoTN_main.LoadTPage(c, m);
                goto L5;
            // Reads two bytes and passes (first << 4) | second to the function pointer at
            // 2147745792 - 14372. For example, 3 and 5 give 53. RCEN_CutsceneSkip calls the same
            // pointer with 10.
            L30:
                c.V1 = M.ReadU32(c.S1 + 0);
                c.V0 = c.V1 + 1u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.A2 = M.ReadU8(c.V1 + 0);
                c.V0 = c.V1 + 2u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.A0 = M.ReadU8(c.V1 + 1);
                c.V0 = 2147745792u;
                c.V0 = M.ReadU32(c.V0 - 14372);
                c.A1 = c.A2 << 4;
                uint var_A0_33 = c.A0;
                uint var_A1_33 = c.A1;
                c.A0 = var_A0_33 | var_A1_33;
                c.RA = 2149181880u;
                Dispatcher.Call(c, m, c.V0);
                goto L5;
            // Clears the mask at base - 11380, the skip flag and base - 11376 in one step, then
            // continues reading.
            L31:
                c.At = 2149253120u;
                M.WriteU32(c.At - 11380, 0u);
                c.At = 2149253120u;
                M.WriteU32(c.At - 11556, 0u);
                c.At = 2149253120u;
                M.WriteU32(c.At - 11376, 0u);
                goto L5;
            // Reads n and clears bit n of the mask at base - 11380, the opposite of L27.
            L32:
                c.V1 = M.ReadU32(c.S1 + 0);
                c.V0 = c.V1 + 1u;
                M.WriteU32(c.S1 + 0, c.V0);
                c.V1 = M.ReadU8(c.V1 + 0);
                c.V0 = 1u;
                uint var_V1_34 = c.V1;
                uint var_V0_34 = c.V0;
                c.V0 = var_V0_34 << ((int)var_V1_34 & 31);
                c.V1 = 2149253120u;
                c.V1 = M.ReadU32(c.V1 - 11380);
                uint var_Zero_35 = 0u;
                uint var_V0_35 = c.V0;
                c.V0 = ~(var_Zero_35 | var_V0_35);
                uint var_V0_36 = c.V0;
                uint var_V1_36 = c.V1;
                c.V0 = var_V0_36 & var_V1_36;
                c.At = 2149253120u;
                M.WriteU32(c.At - 11380, c.V0);
                goto L5;
            // Like L26 it blocks until bit n is set, but it leaves the bit set and only moves past
            // n.
            L33:
                c.V0 = 2149253120u;
                c.V0 = M.ReadU32(c.V0 - 11552);
                c.V1 = M.ReadU8(c.V0 + 0);
                c.V0 = 2149253120u;
                c.V0 = M.ReadU32(c.V0 - 11380);
                uint var_V1_37 = c.V1;
                uint var_V0_37 = c.V0;
                c.V0 = var_V0_37 >> ((int)var_V1_37 & 31);
                c.V0 = c.V0 & 1;
                if (c.V0 == c.Zero)
                {
                    goto L48;
                }
                c.V0 = M.ReadU32(c.S1 + 0);
                c.V0 = c.V0 + 1u;
                M.WriteU32(c.S1 + 0, c.V0);
                goto L5;
            // Character. Under skip it is dropped. Otherwise the countdown is reloaded from the
            // delay byte (S1 + 23 is base - 11529 and S1 + 22 is base - 11530). With a delay of 8
            // each character takes nine calls. A value of 32 only moves the pen by 2 and ends the
            // frame.
            L34:
                c.V0 = 2149253120u;
                c.V0 = M.ReadU32(c.V0 - 11556);
                if (c.V0 != c.Zero)
                {
                    goto L5;
                }
                c.V0 = M.ReadU8(c.S1 + 23);
                M.WriteU8(c.S1 + 22, (byte)c.V0);
                c.V0 = 32u;
                if (c.V1 != c.V0)
                {
                    c.A0 = c.SP + 32;
                }
                else {
                    c.A0 = c.SP + 32;
                    c.V1 = 2149253120u;
                    c.V1 = c.V1 - 11542;
                    c.V0 = M.ReadU16(c.V1 + 0);
                    c.V0 = c.V0 + 2u;
                    M.WriteU16(c.V1 + 0, (ushort)c.V0);
                    goto L52;
                }
                // Source rectangle from the character value: x = (value & 15) * 2 + 896, y =
                // ((value & 240) >> 1) + 240, width 2, height 8. For value 65 that gives x = 898
                // and y = 272. A1 is the pen x and A2 = line * 12 + 384, the same row
                // RCEN_CutsceneUnk3 clears.
                c.V0 = c.A2 & 15;
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + 896;
                M.WriteU16(c.SP + 32, (ushort)c.V0);
                c.V0 = c.A2 & 240;
                c.V0 = c.V0 >> 1;
                c.A1 = 2149253120u;
                c.A1 = (uint)(short)M.ReadU16(c.A1 - 11542);
                c.V1 = 2149253120u;
                c.V1 = (uint)(short)M.ReadU16(c.V1 - 11538);
                c.V0 = c.V0 + 240u;
                M.WriteU16(c.SP + 34, (ushort)c.V0);
                c.V0 = 2u;
                M.WriteU16(c.SP + 36, (ushort)c.V0);
                c.V0 = 8u;
                M.WriteU16(c.SP + 38, (ushort)c.V0);
                c.A2 = c.V1 << 1;
                uint var_A2_38 = c.A2;
                uint var_V1_38 = c.V1;
                c.A2 = var_A2_38 + var_V1_38;
                c.A2 = c.A2 << 2;
                c.A2 = c.A2 + 384;
                c.A2 = c.A2 << 16;
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 2149182208u;
                // DialogueGlyphs.Draw gets the first chance. Only when it returns false does
                // SoTN_main.MoveImage run with the same registers. The pen then moves by 2 and the
                // frame ends, so at most one character is drawn per call.
                if (!DialogueGlyphs.Draw(c, M))
                {
                    SoTN_main.MoveImage(c, m);
                }
                c.V0 = 2149253120u;
                c.V0 = M.ReadU16(c.V0 - 11542);
                c.V0 = c.V0 + 2u;
                c.At = 2149253120u;
                M.WriteU16(c.At - 11542, (ushort)c.V0);
                goto L52;
            // Calls RCEN_ScaleCutsceneAvatar with a step of 2. That routine increments the box
            // counter, and once the counter reaches 6 the state goes back one step.
            L35:
                c.A0 = 2u;
                c.RA = 2149182248u;
                /*jal RCEN.RCEN_ScaleCutsceneAvatar*/ SoTN_rcen.RCEN_ScaleCutsceneAvatar(c, m);
                c.V0 = 2149253120u;
                c.V0 = (uint)(short)M.ReadU16(c.V0 - 11536);
                c.V0 = ((int)c.V0 < 6) ? 1u : 0u;
                if (c.V0 != c.Zero)
                {
                    goto L52;
                }
                c.V0 = M.ReadU16(c.S2 + 44);
                c.V0 = c.V0 - 1u;
                M.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto L52;
            // Grows the record cached at base - 11508 by 4 on each side in x and 6 on each side in
            // y, keeping each edge's two vertices equal. It then decrements the box counter. While
            // the counter is nonzero the frame ends.
            L36:
                c.S1 = 2149253120u;
                c.S1 = M.ReadU32(c.S1 - 11508);
                c.V0 = M.ReadU16(c.S1 + 32);
                c.A0 = M.ReadU16(c.S1 + 44);
                c.V1 = M.ReadU16(c.S1 + 22);
                c.A1 = M.ReadU16(c.S1 + 46);
                c.V0 = c.V0 - 4;
                c.A0 = c.A0 + 4;
                c.V1 = c.V1 - 6;
                c.A1 = c.A1 + 6;
                M.WriteU16(c.S1 + 32, (ushort)c.V0);
                M.WriteU16(c.S1 + 8, (ushort)c.V0);
                M.WriteU16(c.S1 + 44, (ushort)c.A0);
                M.WriteU16(c.S1 + 20, (ushort)c.A0);
                M.WriteU16(c.S1 + 22, (ushort)c.V1);
                M.WriteU16(c.S1 + 10, (ushort)c.V1);
                M.WriteU16(c.S1 + 46, (ushort)c.A1);
                M.WriteU16(c.S1 + 34, (ushort)c.A1);
                c.V0 = 2149253120u;
                c.V0 = M.ReadU16(c.V0 - 11536);
                c.V0 = c.V0 - 1u;
                c.At = 2149253120u;
                M.WriteU16(c.At - 11536, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != c.Zero)
                {
                    c.V0 = 1u;
                    goto L52;
                }
                // When the counter reaches 0, the state becomes 1 and every record from the name
                // chain at base - 11500 gets +50 = 0, up to the end of the chain.
                c.V0 = 1u;
                M.WriteU16(c.S2 + 44, (ushort)c.V0);
                c.V1 = 2149253120u;
                c.V1 = M.ReadU32(c.V1 - 11500);
                c.V0 = c.V1 << 1;
                uint var_V0_39 = c.V0;
                uint var_V1_39 = c.V1;
                c.V0 = var_V0_39 + var_V1_39;
                c.V0 = c.V0 << 2;
                uint var_V0_40 = c.V0;
                uint var_V1_40 = c.V1;
                c.V0 = var_V0_40 + var_V1_40;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                uint var_V0_41 = c.V0;
                uint var_V1_41 = c.V1;
                c.S1 = var_V0_41 + var_V1_41;
                if (c.S1 == c.Zero)
                {
                    goto L52;
                }
                M.WriteU16(c.S1 + 50, (ushort)c.Zero);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.S1 = M.ReadU32(c.S1 + 0);
                    if (c.S1 == c.Zero)
                    {
                        goto L52;
                    }
                    M.WriteU16(c.S1 + 50, (ushort)c.Zero);
                }
            // Shrinks the same record by the same amounts. The right edge at +20 is clamped to
            // base - 11548 - 3 once it is no longer below base - 11548 - 2. The counter is
            // decremented, and L43 sets the state to 1 when it reaches 0.
            L37:
                c.S1 = 2149253120u;
                c.S1 = M.ReadU32(c.S1 - 11508);
                c.V0 = M.ReadU16(c.S1 + 32);
                c.A0 = M.ReadU16(c.S1 + 44);
                c.V1 = M.ReadU16(c.S1 + 22);
                c.A1 = M.ReadU16(c.S1 + 46);
                c.V0 = c.V0 + 4;
                c.A0 = c.A0 - 4;
                c.V1 = c.V1 + 6;
                c.A1 = c.A1 - 6;
                M.WriteU16(c.S1 + 32, (ushort)c.V0);
                M.WriteU16(c.S1 + 8, (ushort)c.V0);
                M.WriteU16(c.S1 + 44, (ushort)c.A0);
                M.WriteU16(c.S1 + 20, (ushort)c.A0);
                M.WriteU16(c.S1 + 22, (ushort)c.V1);
                M.WriteU16(c.S1 + 10, (ushort)c.V1);
                M.WriteU16(c.S1 + 46, (ushort)c.A1);
                M.WriteU16(c.S1 + 34, (ushort)c.A1);
                c.V1 = 2149253120u;
                c.V1 = (uint)(short)M.ReadU16(c.V1 - 11548);
                c.V0 = (uint)(short)M.ReadU16(c.S1 + 20);
                c.A0 = c.V1;
                c.V1 = c.V1 - 2u;
                uint var_V0_42 = c.V0;
                uint var_V1_42 = c.V1;
                c.V0 = ((int)var_V0_42 < (int)var_V1_42) ? 1u : 0u;
                if (c.V0 == c.Zero)
                {
                    c.V0 = c.A0 - 3u;
                    M.WriteU16(c.S1 + 44, (ushort)c.V0);
                    M.WriteU16(c.S1 + 20, (ushort)c.V0);
                }
                c.V0 = 2149253120u;
                c.V0 = M.ReadU16(c.V0 - 11536);
                c.V0 = c.V0 - 1u;
                c.At = 2149253120u;
                M.WriteU16(c.At - 11536, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                goto L43;
            // Three-part sequence driven by substate +46: 0 goes to L39, 1 to the block below, 2
            // to L41, and any other value ends the frame.
            L38:
                c.V1 = M.ReadU16(c.S2 + 46);
                c.A2 = 1u;
                if (c.V1 == c.A2)
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                }
                else {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != c.Zero)
                    {
                        if (c.V1 == c.Zero)
                        {
                            c.A0 = 2u;
                            goto L39;
                        }
                        c.A0 = 2u;
                        goto L52;
                    }
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        goto L52;
                    }
                    goto L41;
                // Sets base - 11376 to 1 and asks the function pointer at 2147745792 - 14408 for a
                // chain with A0 = 2 and A1 = 72. On -1 the entity is destroyed at L51. Otherwise
                // the index is stored at base - 11504 and each record i is initialised.
                L39:
                    c.V0 = 2147745792u;
                    c.V0 = M.ReadU32(c.V0 - 14408);
                    c.At = 2149253120u;
                    M.WriteU32(c.At - 11376, c.A2);
                    c.A1 = 72u;
                    c.RA = 2149182724u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = 4294967295u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = c.V1 << 1;
                        goto L51;
                    }
                    c.V0 = c.V1 << 1;
                    c.A2 = 2149253120u;
                    c.A2 = c.A2 - 11504;
                    M.WriteU32(c.A2 + 0, c.V1);
                    uint var_V0_43 = c.V0;
                    uint var_V1_43 = c.V1;
                    c.V0 = var_V0_43 + var_V1_43;
                    c.V0 = c.V0 << 2;
                    uint var_V0_44 = c.V0;
                    uint var_V1_44 = c.V1;
                    c.V0 = var_V0_44 + var_V1_44;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652;
                    uint var_V0_45 = c.V0;
                    uint var_V1_45 = c.V1;
                    c.S1 = var_V0_45 + var_V1_45;
                    if (c.S1 == c.Zero)
                    {
                        c.A0 = 0u;
                        goto L40;
                    }
                    c.A0 = 0u;
                    c.A1 = 127u;
                    c.V1 = 247u;
                    c.T1 = c.A2 - 40;
                    c.T0 = 510u;
                    c.A3 = 2149056512u;
                    c.A3 = c.A3 + 2404;
                    // Per record i: colours 127 and 0, x = 247 at +8/+20, y = i + base - 11544 at
                    // +10/+22, +38 = 510, +50 = 0, +44 = 3952, and +32 = the halfword at
                    // 2149056512 + 2404 + i * 2. The sign-extended shift i << 16 >> 15 yields i *
                    // 2.
                    c.A2 = 3952u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        M.WriteU8(c.S1 + 16, (byte)c.A1);
                        M.WriteU8(c.S1 + 4, (byte)c.A1);
                        M.WriteU8(c.S1 + 17, (byte)c.Zero);
                        M.WriteU8(c.S1 + 5, (byte)c.Zero);
                        M.WriteU8(c.S1 + 18, (byte)c.Zero);
                        M.WriteU8(c.S1 + 6, (byte)c.Zero);
                        M.WriteU16(c.S1 + 20, (ushort)c.V1);
                        M.WriteU16(c.S1 + 8, (ushort)c.V1);
                        c.V0 = M.ReadU16(c.T1 + 0);
                        M.WriteU16(c.S1 + 38, (ushort)c.T0);
                        M.WriteU16(c.S1 + 50, (ushort)c.Zero);
                        uint var_A0_46 = c.A0;
                        uint var_V0_46 = c.V0;
                        c.V0 = var_A0_46 + var_V0_46;
                        M.WriteU16(c.S1 + 22, (ushort)c.V0);
                        M.WriteU16(c.S1 + 10, (ushort)c.V0);
                        c.V0 = c.A0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 15);
                        uint var_V0_47 = c.V0;
                        uint var_A3_47 = c.A3;
                        c.V0 = var_V0_47 + var_A3_47;
                        c.V0 = M.ReadU16(c.V0 + 0);
                        M.WriteU16(c.S1 + 44, (ushort)c.A2);
                        M.WriteU16(c.S1 + 32, (ushort)c.V0);
                        c.S1 = M.ReadU32(c.S1 + 0);
                        if (c.S1 == c.Zero)
                        {
                            break;
                        }
                        c.A0 = c.A0 + 1u;
                    }
                    c.A0 = c.A0 + 1u;
                    goto L40;
                }
                // Substate 1 moves each record of the base - 11504 chain: +44 decreases by +32,
                // and +32 grows by 2. +8 becomes +44 / 16, rounded toward zero by adding 15 to
                // negatives. Any record whose result is 5 or more keeps A0 = 1, which ends the
                // frame so the move continues next call. Results below 5 are clamped to 4.
                c.V0 = 2149253120u;
                c.V0 = M.ReadU32(c.V0 - 11504);
                c.V1 = c.V0 << 1;
                uint var_V1_48 = c.V1;
                uint var_V0_48 = c.V0;
                c.V1 = var_V1_48 + var_V0_48;
                c.V1 = c.V1 << 2;
                uint var_V1_49 = c.V1;
                uint var_V0_49 = c.V0;
                c.V1 = var_V1_49 + var_V0_49;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652;
                uint var_V1_50 = c.V1;
                uint var_V0_50 = c.V0;
                c.S1 = var_V1_50 + var_V0_50;
                if (c.S1 == c.Zero)
                {
                    c.A0 = 0u;
                }
                else {
                    c.A0 = 0u;
                    c.A1 = 4u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = M.ReadU16(c.S1 + 44);
                        c.V1 = M.ReadU16(c.S1 + 32);
                        uint var_V0_51 = c.V0;
                        uint var_V1_51 = c.V1;
                        c.V0 = var_V0_51 - var_V1_51;
                        M.WriteU16(c.S1 + 44, (ushort)c.V0);
                        c.V0 = M.ReadU16(c.S1 + 32);
                        c.V1 = (uint)(short)M.ReadU16(c.S1 + 44);
                        c.V0 = c.V0 + 2u;
                        if ((int)c.V1 >= 0)
                        {
                            M.WriteU16(c.S1 + 32, (ushort)c.V0);
                        }
                        else {
                            M.WriteU16(c.S1 + 32, (ushort)c.V0);
                            c.V1 = c.V1 + 15u;
                        }
                        c.V0 = (uint)((int)c.V1 >> 4);
                        M.WriteU16(c.S1 + 8, (ushort)c.V0);
                        c.V0 = ((int)c.V0 < 5) ? 1u : 0u;
                        if (c.V0 != c.Zero)
                        {
                            M.WriteU16(c.S1 + 8, (ushort)c.A1);
                        }
                        else {
                            c.A0 = 1u;
                        }
                        c.S1 = M.ReadU32(c.S1 + 0);
                    } while (c.S1 != c.Zero);
                }
                // Once every record is clamped, the chain index is passed to the pointer at
                // 2147745792 - 14412 and base - 11504 becomes -1. The two records after the one
                // cached at base - 11508 get +50 = 17 and +50 = 81, and the substate advances.
                c.V0 = c.A0 << 16;
                if (c.V0 != c.Zero)
                {
                    goto L52;
                }
                c.S0 = 2149253120u;
                c.S0 = c.S0 - 11504;
                c.A0 = M.ReadU32(c.S0 + 0);
                c.V0 = 2147745792u;
                c.V0 = M.ReadU32(c.V0 - 14412);
                c.RA = 2149183116u;
                Dispatcher.Call(c, m, c.V0);
                c.S1 = 2149253120u;
                c.S1 = M.ReadU32(c.S1 - 11508);
                c.V0 = 4294967295u;
                M.WriteU32(c.S0 + 0, c.V0);
                c.S1 = M.ReadU32(c.S1 + 0);
                c.V0 = 17u;
                M.WriteU16(c.S1 + 50, (ushort)c.V0);
                c.S1 = M.ReadU32(c.S1 + 0);
                c.V0 = 81u;
                M.WriteU16(c.S1 + 50, (ushort)c.V0);
            L40:
                c.V0 = M.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1u;
                M.WriteU16(c.S2 + 46, (ushort)c.V0);
                goto L52;
            // Substate 2 fades the record after the one cached at base - 11508: bytes +4, +16, +28
            // and +40 drop by 16 until below 16, then go to 0, and +6/+18 rise by 8 until 127. The
            // next record's +4/+5/+6 drop by 15 until below 16, then stay at 16. A0 stays 1 while
            // anything changed, and L43 sets the state to 1 when nothing did.
            L41:
                c.S1 = 2149253120u;
                c.S1 = M.ReadU32(c.S1 - 11508);
                c.S1 = M.ReadU32(c.S1 + 0);
                c.V0 = M.ReadU8(c.S1 + 4);
                c.V0 = (c.V0 < 16u) ? 1u : 0u;
                if (c.V0 == c.Zero)
                {
                    c.A0 = 0u;
                }
                else {
                    c.A0 = 0u;
                    M.WriteU8(c.S1 + 40, (byte)c.Zero);
                    M.WriteU8(c.S1 + 28, (byte)c.Zero);
                    M.WriteU8(c.S1 + 16, (byte)c.Zero);
                    M.WriteU8(c.S1 + 4, (byte)c.Zero);
                    goto L42;
                }
                c.V0 = M.ReadU8(c.S1 + 40);
                c.A0 = 1u;
                c.V0 = c.V0 - 16;
                M.WriteU8(c.S1 + 40, (byte)c.V0);
                M.WriteU8(c.S1 + 28, (byte)c.V0);
                M.WriteU8(c.S1 + 16, (byte)c.V0);
                M.WriteU8(c.S1 + 4, (byte)c.V0);
            L42:
                c.V0 = M.ReadU8(c.S1 + 6);
                c.V0 = (c.V0 < 127u) ? 1u : 0u;
                if (c.V0 == c.Zero)
                {
                    c.V0 = 127u;
                }
                else {
                    c.V0 = 127u;
                    c.V0 = M.ReadU8(c.S1 + 18);
                    c.A0 = 1u;
                    c.V0 = c.V0 + 8;
                }
                M.WriteU8(c.S1 + 18, (byte)c.V0);
                M.WriteU8(c.S1 + 6, (byte)c.V0);
                c.S1 = M.ReadU32(c.S1 + 0);
                c.V0 = M.ReadU8(c.S1 + 4);
                c.V0 = (c.V0 < 16u) ? 1u : 0u;
                if (c.V0 != c.Zero)
                {
                    c.V0 = 16u;
                }
                else {
                    c.V0 = 16u;
                    c.V0 = M.ReadU8(c.S1 + 6);
                    c.A0 = 1u;
                    c.V0 = c.V0 - 15;
                }
                M.WriteU8(c.S1 + 6, (byte)c.V0);
                M.WriteU8(c.S1 + 5, (byte)c.V0);
                M.WriteU8(c.S1 + 4, (byte)c.V0);
                c.V0 = c.A0 << 16;
            L43:
                if (c.V0 != c.Zero)
                {
                    c.V0 = 1u;
                    goto L52;
                }
                c.V0 = 1u;
                M.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto L52;
            // Decrements the box counter. While it is 12 or more, byte +12 of the record two after
            // the one cached at base - 11508 drops by 20, or by 21 on odd counts. Below 12, the
            // record one after it moves its bottom edge up 6 per call, and at 0 the state becomes
            // 1. In both low cases the next record gets +50 = 8.
            L44:
                c.S1 = 2149253120u;
                c.S1 = M.ReadU32(c.S1 - 11508);
                c.V0 = 2149253120u;
                c.V0 = M.ReadU16(c.V0 - 11536);
                c.S1 = M.ReadU32(c.S1 + 0);
                c.V0 = c.V0 - 1u;
                c.At = 2149253120u;
                M.WriteU16(c.At - 11536, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V1 < 12) ? 1u : 0u;
                if (c.V0 == c.Zero)
                {
                    c.S1 = M.ReadU32(c.S1 + 0);
                    c.V1 = M.ReadU8(c.S1 + 12);
                    c.V0 = c.V1 + 236;
                    M.WriteU8(c.S1 + 12, (byte)c.V0);
                    c.V0 = 2149253120u;
                    c.V0 = M.ReadU16(c.V0 - 11536);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == c.Zero)
                    {
                        c.V0 = c.V1 - 21;
                        goto L52;
                    }
                    c.V0 = c.V1 - 21;
                    M.WriteU8(c.S1 + 12, (byte)c.V0);
                    goto L52;
                }
                if (c.V1 != c.Zero)
                {
                    c.V0 = 1u;
                }
                else {
                    c.V0 = 1u;
                    M.WriteU16(c.S2 + 44, (ushort)c.V0);
                    c.V0 = 8u;
                    M.WriteU16(c.S1 + 50, (ushort)c.V0);
                    goto L45;
                }
                c.V0 = M.ReadU16(c.S1 + 46);
                c.V0 = c.V0 - 6;
                M.WriteU16(c.S1 + 46, (ushort)c.V0);
                M.WriteU16(c.S1 + 34, (ushort)c.V0);
            L45:
                c.S1 = M.ReadU32(c.S1 + 0);
                c.V0 = 8u;
                M.WriteU16(c.S1 + 50, (ushort)c.V0);
                goto L52;
            // Finish. It sets bit 1048576 (when +48 is nonzero) or 524288 of the word at
            // 2147745792 - 13564, the bit the pre-check tests, clears the word at 2147745792 -
            // 14588, and destroys the entity.
            L46:
                c.V0 = M.ReadU16(c.S2 + 48);
                if (c.V0 == c.Zero)
                {
                    goto L49;
                }
                c.V0 = 2147745792u;
                c.V0 = c.V0 - 13564;
                c.V1 = M.ReadU32(c.V0 + 0);
                c.A0 = 1048576u;
                goto L50;
            // Countdown step for L5: decrements the wait byte and ends the frame without reading.
            L47:
                c.V0 = M.ReadU8(c.S4 + 0);
                c.V0 = c.V0 - 1u;
                M.WriteU8(c.S4 + 0, (byte)c.V0);
                goto L52;
            // Steps the read pointer back one byte, so the waiting command is read again on the
            // next call.
            L48:
                c.V1 = 2149253120u;
                c.V1 = c.V1 - 11552;
                c.V0 = M.ReadU32(c.V1 + 0);
                c.V0 = c.V0 - 1u;
                M.WriteU32(c.V1 + 0, c.V0);
                goto L52;
            L49:
                c.V0 = 2147745792u;
                c.V0 = c.V0 - 13564;
                c.V1 = M.ReadU32(c.V0 + 0);
                c.A0 = 524288u;
            L50:
                uint var_V1_52 = c.V1;
                uint var_A0_52 = c.A0;
                c.V1 = var_V1_52 | var_A0_52;
                M.WriteU32(c.V0 + 0, c.V1);
                c.At = 2147745792u;
                M.WriteU32(c.At - 14588, 0u);
            L51:
                c.A0 = c.S2;
                c.RA = 2149183668u;
                /*jal RCEN.DestroyEntity_rcen*/ SoTN_rcen.DestroyEntity_rcen(c, m);
            }
        L52:
            c.RA = M.ReadU32(c.SP + 68);
            c.S4 = M.ReadU32(c.SP + 64);
            c.S3 = M.ReadU32(c.SP + 60);
            c.S2 = M.ReadU32(c.SP + 56);
            c.S1 = M.ReadU32(c.SP + 52);
            c.S0 = M.ReadU32(c.SP + 48);
            c.SP = c.SP + 72;
            return;
        L53:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1320;
            c.RA = 2149183964u;
            Dispatcher.Call(c, m, 2149205396u);
            c.A0 = 0u;
            c.RA = 2149183972u;
            /*jal RCEN.func_8019F0D8*/ SoTN_rcen.func_8019F0D8(c, m);
            c.A0 = 27u;
            c.V0 = 4294934529u;
            M.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 9u;
            M.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = 128u;
            M.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = 4u;
            M.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 2048u;
            M.WriteU16(c.S0 + 30, (ushort)c.V0);
            c.V0 = 2147745792u;
            c.V0 = M.ReadU32(c.V0 - 14272);
            c.A1 = 2u;
            c.RA = 2149184036u;
            Dispatcher.Call(c, m, c.V0);
            goto L73;
        L54:
            c.RA = 2149184052u;
            /*jal RCEN.RCEN_GetDistanceToPlayerX*/ SoTN_rcen.RCEN_GetDistanceToPlayerX(c, m);
            c.V0 = ((int)c.V0 < 32) ? 1u : 0u;
            if (c.V0 == c.Zero)
            {
                goto L73;
            }
            c.V0 = (uint)(short)M.ReadU16(c.S2 + 6);
            c.V1 = (uint)(short)M.ReadU16(c.S0 + 6);
            uint var_V0_53 = c.V0;
            uint var_V1_53 = c.V1;
            c.V0 = var_V0_53 - var_V1_53;
            c.V0 = ((int)c.V0 < 112) ? 1u : 0u;
            if (c.V0 == c.Zero)
            {
                c.V0 = 1u;
                goto L73;
            }
            c.V0 = 1u;
            c.At = 2148073472u;
            M.WriteU32(c.At + 29696, c.V0);
            c.V0 = c.S1 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V1 < 385) ? 1u : 0u;
            c.At = 2147745792u;
            M.WriteU32(c.At - 14152, 0u);
            if (c.V0 != c.Zero)
            {
                c.V0 = ((int)c.V1 < 384) ? 1u : 0u;
            }
            else {
                c.V0 = ((int)c.V1 < 384) ? 1u : 0u;
                c.V0 = 32768u;
                c.At = 2147942400u;
                M.WriteU32(c.At + 12020, c.V0);
                goto L55;
            }
            if (c.V0 == c.Zero)
            {
                c.V0 = 8192u;
            }
            else {
                c.V0 = 8192u;
                c.At = 2147942400u;
                M.WriteU32(c.At + 12020, c.V0);
                goto L55;
            }
            c.At = 2147942400u;
            M.WriteU32(c.At + 12020, 0u);
        L55:
            c.V1 = 2147942400u;
            c.V1 = M.ReadU32(c.V1 + 12076);
            c.V0 = c.V1 & 1;
            if (c.V0 != c.Zero)
            {
                c.V0 = 8u;
            }
            else {
                c.V0 = 8u;
                c.V0 = c.V1 & 2;
                if (c.V0 != c.Zero)
                {
                    c.V0 = 4u;
                }
                else {
                    c.V0 = 4u;
                    c.V0 = c.V1 & 4;
                    if (c.V0 == c.Zero)
                    {
                        c.V0 = 2u;
                        goto L56;
                    }
                    c.V0 = 2u;
                }
            }
            c.At = 2147942400u;
            M.WriteU32(c.At + 12020, c.V0);
        L56:
            c.V0 = 1u;
            c.At = 2147942400u;
            M.WriteU32(c.At + 12028, c.V0);
            c.V0 = 512u;
            c.At = 2147942400u;
            M.WriteU8(c.At + 13584, (byte)c.Zero);
            c.At = 2147942400u;
            M.WriteU32(c.At + 12492, c.V0);
            c.V0 = M.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1u;
            goto L72;
        L57:
            c.V1 = 2147942400u;
            c.V1 = M.ReadU32(c.V1 + 12076);
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 12020;
            c.V0 = c.V1 & 7;
            if (c.V0 == c.Zero)
            {
                M.WriteU32(c.A0 + 0, 0u);
            }
            else {
                M.WriteU32(c.A0 + 0, 0u);
                c.V0 = 2147745792u;
                c.V0 = M.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 1;
                if (c.V0 == c.Zero)
                {
                    c.V0 = c.V1 & 1;
                    goto L62;
                }
                c.V0 = c.V1 & 1;
                if (c.V0 == c.Zero)
                {
                    c.V0 = 8u;
                }
                else {
                    c.V0 = 8u;
                    M.WriteU32(c.A0 + 0, c.V0);
                    goto L62;
                }
                c.V0 = c.V1 & 2;
                if (c.V0 == c.Zero)
                {
                    c.V0 = 4u;
                }
                else {
                    c.V0 = 4u;
                    M.WriteU32(c.A0 + 0, c.V0);
                    goto L62;
                }
                c.V0 = c.V1 & 4;
                if (c.V0 == c.Zero)
                {
                    c.V0 = 2u;
                    goto L62;
                }
                c.V0 = 2u;
                M.WriteU32(c.A0 + 0, c.V0);
                goto L62;
            }
            c.V0 = c.S1 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V1 < 385) ? 1u : 0u;
            if (c.V0 != c.Zero)
            {
                c.V0 = ((int)c.V1 < 384) ? 1u : 0u;
            }
            else {
                c.V0 = ((int)c.V1 < 384) ? 1u : 0u;
                c.V0 = 32768u;
                goto L58;
            }
            if (c.V0 == c.Zero)
            {
                c.V0 = 8192u;
                goto L59;
            }
            c.V0 = 8192u;
        L58:
            M.WriteU32(c.A0 + 0, c.V0);
        L59:
            c.V0 = M.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1u;
            M.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L62;
        L60:
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 12020;
            c.V1 = M.ReadU32(c.A0 + 0);
            c.V0 = 32768u;
            if (c.V1 != c.V0)
            {
                c.V0 = 8192u;
            }
            else {
                c.V0 = 8192u;
                c.V0 = c.S1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 385) ? 1u : 0u;
                if (c.V0 == c.Zero)
                {
                    goto L61;
                }
                M.WriteU32(c.A0 + 0, 0u);
                goto L61;
            }
            if (c.V1 != c.V0)
            {
                c.V0 = c.S1 << 16;
            }
            else {
                c.V0 = c.S1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 384) ? 1u : 0u;
                if (c.V0 == c.Zero)
                {
                    M.WriteU32(c.A0 + 0, 0u);
                }
            }
        L61:
            c.V0 = 2147942400u;
            c.V0 = M.ReadU32(c.V0 + 12020);
            if (c.V0 != c.Zero)
            {
                c.V0 = 1u;
                goto L63;
            }
            c.V0 = 1u;
            c.V1 = 2147942400u;
            c.V1 = M.ReadU16(c.V1 + 12430);
            c.V0 = 384u;
            uint var_V0_54 = c.V0;
            uint var_V1_54 = c.V1;
            c.V0 = var_V0_54 - var_V1_54;
            M.WriteU16(c.S2 + 2, (ushort)c.V0);
            c.V0 = M.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1u;
            M.WriteU16(c.S0 + 44, (ushort)c.V0);
            c.V0 = 256u;
            c.At = 2147942400u;
            M.WriteU32(c.At + 12480, c.V0);
            c.V0 = 512u;
            c.At = 2147942400u;
            M.WriteU32(c.At + 12488, c.V0);
        L62:
            c.V0 = 1u;
        L63:
            c.At = 2147942400u;
            M.WriteU32(c.At + 12028, c.V0);
            goto L73;
        L64:
            c.A1 = 2147942400u;
            c.A1 = c.A1 + 12020;
            c.V0 = 1u;
            M.WriteU32(c.A1 + 0, 0u);
            c.At = 2147942400u;
            M.WriteU32(c.At + 12028, c.V0);
            c.V0 = 384u;
            c.A0 = 2147942400u;
            c.A0 = M.ReadU16(c.A0 + 12430);
            c.V1 = 2147942400u;
            c.V1 = M.ReadU32(c.V1 + 12064);
            uint var_V0_55 = c.V0;
            uint var_A0_55 = c.A0;
            c.V0 = var_V0_55 - var_A0_55;
            c.V1 = c.V1 & 1;
            if (c.V1 == c.Zero)
            {
                M.WriteU16(c.S2 + 2, (ushort)c.V0);
                goto L73;
            }
            M.WriteU16(c.S2 + 2, (ushort)c.V0);
            c.V0 = M.ReadU16(c.S2 + 20);
            if (c.V0 == c.Zero)
            {
                c.V0 = 8192u;
            }
            else {
                c.V0 = 8192u;
                M.WriteU32(c.A1 + 0, c.V0);
            }
            c.A0 = 1u;
            c.RA = 2149184716u;
            /*jal RCEN.func_8019F0D8*/ SoTN_rcen.func_8019F0D8(c, m);
            c.V0 = 256u;
            c.At = 2147942400u;
            M.WriteU32(c.At + 12484, c.V0);
            c.V1 = M.ReadU16(c.S0 + 44);
            c.V0 = 2149253120u;
            c.V0 = M.ReadU32(c.V0 - 11380);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 | 1;
            c.At = 2149253120u;
            M.WriteU32(c.At - 11380, c.V0);
            M.WriteU16(c.S0 + 44, (ushort)c.V1);
            goto L73;
        L65:
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 264) ? 1u : 0u;
            if (c.V0 != c.Zero)
            {
                c.V0 = M.ReadU16(c.S0 + 6);
                c.V0 = c.V0 + 1u;
                M.WriteU16(c.S0 + 6, (ushort)c.V0);
                goto L68;
            }
            c.V0 = 2147745792u;
            c.V0 = M.ReadU32(c.V0 - 14372);
            c.A0 = 1549u;
            c.RA = 2149184824u;
            Dispatcher.Call(c, m, c.V0);
            goto L67;
        L66:
            c.V0 = 2149253120u;
            c.V0 = M.ReadU32(c.V0 - 11380);
            c.V0 = c.V0 & 2;
            if (c.V0 == c.Zero)
            {
                c.V0 = 1u;
                goto L69;
            }
            c.V0 = 1u;
        L67:
            c.V0 = M.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1u;
            M.WriteU16(c.S0 + 44, (ushort)c.V0);
        L68:
            c.V0 = 1u;
        L69:
            c.At = 2147942400u;
            M.WriteU32(c.At + 12020, 0u);
            c.At = 2147942400u;
            M.WriteU32(c.At + 12028, c.V0);
            goto L73;
        L70:
            c.V0 = 2149253120u;
            c.V0 = M.ReadU32(c.V0 - 11380);
            c.V0 = c.V0 & 4;
            if (c.V0 == c.Zero)
            {
                goto L73;
            }
            c.V0 = M.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1u;
            goto L72;
        L71:
            c.V0 = 1u;
            c.At = 2148073472u;
            M.WriteU32(c.At + 29696, 0u);
            c.At = 2147942400u;
            M.WriteU8(c.At + 13584, (byte)c.V0);
            c.V0 = M.ReadU16(c.S0 + 44);
            c.V1 = 1u;
            c.At = 2147745792u;
            M.WriteU32(c.At - 14152, c.V1);
            c.V0 = c.V0 + 1u;
        L72:
            M.WriteU16(c.S0 + 44, (ushort)c.V0);
        L73:
            c.RA = M.ReadU32(c.SP + 28);
            c.S2 = M.ReadU32(c.SP + 24);
            c.S1 = M.ReadU32(c.SP + 20);
            c.S0 = M.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Entry for an entity that shows a found-item panel. It passes false to
        /// ScriptMemory.Enabled.
        /// </summary>
        public static bool RCEN_EntityRelicOrb(CpuContext c, IMemory m) { if (!ScriptMemory.Enabled("rcen", m, false)) { return true; } RCEN_EntityRelicOrb_Body(c, m); return false; }
        /// <summary>
        /// S1 is the entity and S4 = (+48) &amp; 32767 is the item number. The state at +44 selects
        /// a step. States from 1 to 4 jump to 5 when byte +72 is nonzero, and states 10 and above
        /// go to L19. Steps allocate a record chain and a slot in the 31-halfword array at base -
        /// 11372, draw the item name into a buffer, open and animate a box, spawn and fade
        /// sparkles, and finally destroy the entity.
        /// </summary>
        private static void RCEN_EntityRelicOrb_Body(CpuContext c, IMemory m)
        {
            ScriptMemory M = new ScriptMemory(m, "rcen", 2149241568, true);
            c.SP = c.SP - 80;
            M.WriteU32(c.SP + 52, c.S1);
            c.S1 = c.A0;
            M.WriteU32(c.SP + 72, c.RA);
            M.WriteU32(c.SP + 68, c.S5);
            M.WriteU32(c.SP + 64, c.S4);
            M.WriteU32(c.SP + 60, c.S3);
            M.WriteU32(c.SP + 56, c.S2);
            M.WriteU32(c.SP + 48, c.S0);
            // 80-byte frame saving S0 through S5 and RA. The paths shown end at L23, which
            // restores them.
            c.V0 = M.ReadU16(c.S1 + 48);
            c.V1 = M.ReadU16(c.S1 + 44);
            if (c.V1 == c.Zero)
            {
                c.S4 = c.V0 & 32767;
            }
            else
            {
                c.S4 = c.V0 & 32767;
                c.V0 = (c.V1 < 5u) ? 1u : 0u;
                if (c.V0 == c.Zero)
                {
                    c.V0 = (c.V1 < 10u) ? 1u : 0u;
                    goto L0;
                }
                c.V0 = (c.V1 < 10u) ? 1u : 0u;
                c.V0 = M.ReadU8(c.S1 + 72);
                if (c.V0 == c.Zero)
                {
                    c.V0 = 5u;
                }
                else {
                    c.V0 = 5u;
                    M.WriteU16(c.S1 + 44, (ushort)c.V0);
                    c.V1 = M.ReadU16(c.S1 + 44);
                }
            }
            c.V0 = (c.V1 < 10u) ? 1u : 0u;
        L0:
            if (c.V0 == c.Zero)
            {
                c.V0 = c.V1 << 2;
                goto L19;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            uint var_AT_1 = c.At;
            uint var_V0_1 = c.V0;
            c.At = var_AT_1 + var_V0_1;
            c.V0 = M.ReadU32(c.At - 24012);
            uint target = c.V0;
            if (target <= 2149215036u)
            {
                if (target <= 2149214212u)
                {
                    if (target == 2149213652u) goto L1;
                    if (target == 2149214116u) goto L5;
                    if (target == 2149214212u) goto L6;
                }
                else {
                    if (target == 2149214660u) goto L10;
                    if (target == 2149214860u) goto L11;
                    if (target == 2149215036u) goto L12;
                }
            }
            else if (target <= 2149216656u)
            {
                if (target == 2149215412u) goto L16;
                if (target == 2149215764u) goto L19;
                if (target == 2149216656u) goto L24;
            }
            else if (target <= 2149217360u)
            {
                if (target == 2149216884u) goto L25;
                if (target == 2149217360u) goto L27;
            }
            else {
                if (target == 2149217576u) goto L28;
                if (target == 2149217836u) goto L31;
            }
            Dispatcher.Call(c, m, c.V0);
            return;

        // If bit 0 of the byte at 2148073472 + 31076 + item is set, the entity is destroyed at
        // once. Otherwise the routine at 2149205396 is called with 2149056512 + 1284, and the
        // first zero halfword among the 31 at base - 11372 is searched for. If slots 0 and 1 are
        // busy, slot 2 is taken.
        L1:
            c.V0 = c.S4 & 65535;
            c.At = 2148073472u;
            uint var_AT_2 = c.At;
            uint var_V0_2 = c.V0;
            c.At = var_AT_2 + var_V0_2;
            c.V0 = M.ReadU8(c.At + 31076);
            c.V0 = c.V0 & 1;
            if (c.V0 != c.Zero)
            {
                goto L17;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1284;
            c.S0 = 0u;
            c.RA = 2149213700u;
            Dispatcher.Call(c, m, 2149205396u);
            c.S5 = 2149253120u;
            c.S5 = c.S5 - 11372;
            c.V0 = c.S0 << 16;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                uint var_V0_3 = c.V0;
                uint var_S5_3 = c.S5;
                c.V0 = var_V0_3 + var_S5_3;
                c.V0 = M.ReadU16(c.V0 + 0);
                if (c.V0 == c.Zero)
                {
                    c.V0 = c.S0 + 1u;
                    goto L2;
                }
                c.V0 = c.S0 + 1u;
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 31) ? 1u : 0u;
                if (c.V0 == c.Zero)
                {
                    break;
                }
                c.V0 = c.S0 << 16;
            }
            c.V0 = c.S0 << 16;
        L2:
            c.V0 = c.S0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.S3 < 31) ? 1u : 0u;
            // With no free slot, or when the pointer at 2147745792 - 14408 (called with 4 and 7)
            // returns -1, the state is set back to 0 and the frame ends, so the step is retried on
            // the next call.
            if (c.V0 == c.Zero)
            {
                c.A0 = 4u;
            }
            else {
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = M.ReadU32(c.V0 - 14408);
                c.A1 = 7u;
                c.RA = 2149213800u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S2 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.S2 != c.V0)
                {
                    c.V1 = 8388608u;
                    goto L3;
                }
                c.V1 = 8388608u;
            }
            M.WriteU16(c.S1 + 44, (ushort)c.Zero);
            goto L23;
        // Stores the chain index at +100 and the slot at +140, sets bit 8388608 of +52, and marks
        // the slot busy with 16. It then calls the pointer at 2147745792 - 14292 with A0 and A1
        // from halfwords +8 and +10 of the item's 16-byte entry, found through the word at
        // 2147745792 - 14256, and A2 = the slot.
        L3:
            c.V0 = M.ReadU32(c.S1 + 52);
            M.WriteU32(c.S1 + 100, c.S2);
            M.WriteU16(c.S1 + 140, (ushort)c.S0);
            uint var_V0_4 = c.V0;
            uint var_V1_4 = c.V1;
            c.V0 = var_V0_4 | var_V1_4;
            M.WriteU32(c.S1 + 52, c.V0);
            c.V0 = c.S3 << 1;
            uint var_V0_5 = c.V0;
            uint var_S5_5 = c.S5;
            c.V0 = var_V0_5 + var_S5_5;
            c.V1 = 16u;
            M.WriteU16(c.V0 + 0, (ushort)c.V1);
            c.V1 = 2147745792u;
            c.V1 = M.ReadU32(c.V1 - 14256);
            c.V0 = c.S4 << 4;
            uint var_V0_6 = c.V0;
            uint var_V1_6 = c.V1;
            c.V0 = var_V0_6 + var_V1_6;
            c.A0 = M.ReadU16(c.V0 + 8);
            c.A1 = M.ReadU16(c.V0 + 10);
            c.V0 = 2147745792u;
            c.V0 = M.ReadU32(c.V0 - 14292);
            c.A2 = c.S3;
            c.RA = 2149213908u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S2 << 1;
            uint var_V0_7 = c.V0;
            uint var_S2_7 = c.S2;
            c.V0 = var_V0_7 + var_S2_7;
            c.V0 = c.V0 << 2;
            uint var_V0_8 = c.V0;
            uint var_S2_8 = c.S2;
            c.V0 = var_V0_8 + var_S2_8;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            uint var_V0_9 = c.V0;
            uint var_V1_9 = c.V1;
            c.A2 = var_V0_9 + var_V1_9;
            if (c.A2 == c.Zero)
            {
                c.A3 = 0u;
            }
            else {
                c.A3 = 0u;
                c.T3 = 8u;
                c.T2 = 26u;
                // The first record gets texture values from the slot: u = (slot & 7) * 16 | 1 and
                // | 15, v = (slot & 24) * 2 | 129 and | 143, +14 = slot + 464. For slot 10 these
                // are 33, 47, 145 and 159. The other records get +50 = 8, and every record gets
                // +38 = 126.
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
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A3 == c.Zero)
                    {
                        c.V0 = 6u;
                    }
                    else {
                        c.V0 = 6u;
                        M.WriteU16(c.A2 + 50, (ushort)c.T3);
                        goto L4;
                    }
                    M.WriteU16(c.A2 + 26, (ushort)c.T2);
                    M.WriteU16(c.A2 + 14, (ushort)c.T1);
                    M.WriteU8(c.A2 + 36, (byte)c.T0);
                    M.WriteU8(c.A2 + 12, (byte)c.T0);
                    M.WriteU8(c.A2 + 48, (byte)c.A1);
                    M.WriteU8(c.A2 + 24, (byte)c.A1);
                    M.WriteU8(c.A2 + 25, (byte)c.A0);
                    M.WriteU8(c.A2 + 13, (byte)c.A0);
                    M.WriteU8(c.A2 + 49, (byte)c.V1);
                    M.WriteU8(c.A2 + 37, (byte)c.V1);
                    M.WriteU16(c.A2 + 50, (ushort)c.V0);
                L4:
                    c.V0 = 126u;
                    M.WriteU16(c.A2 + 38, (ushort)c.V0);
                    c.A2 = M.ReadU32(c.A2 + 0);
                    if (c.A2 == c.Zero)
                    {
                        break;
                    }
                    c.A3 = c.A3 + 1u;
                }
                c.A3 = c.A3 + 1u;
            }
            // Motion setup: the halfword +4 = 32768, the word +12 = 16384, a 64-step counter at
            // +144 and a per-call step of -512 at +148.
            c.V0 = 4294934528u;
            M.WriteU16(c.S1 + 4, (ushort)c.V0);
            c.V0 = 16384u;
            M.WriteU32(c.S1 + 12, c.V0);
            c.V0 = 64u;
            M.WriteU16(c.S1 + 144, (ushort)c.V0);
            c.V0 = 4294966784u;
            M.WriteU32(c.S1 + 148, c.V0);
            goto L19;
        // Adds the step at +148 to +12. Each time the counter at +144 reaches 0 it is reloaded
        // with 64 and the step negated, so +12 swings by 32768 down and then back. func_801A3C38
        // runs, and the slot entry is rewritten to 16 on every call.
        L5:
            c.V0 = M.ReadU32(c.S1 + 12);
            c.V1 = M.ReadU16(c.S1 + 144);
            c.A0 = M.ReadU32(c.S1 + 148);
            c.V1 = c.V1 - 1u;
            uint var_V0_10 = c.V0;
            uint var_A0_10 = c.A0;
            c.V0 = var_V0_10 + var_A0_10;
            M.WriteU16(c.S1 + 144, (ushort)c.V1);
            c.V1 = c.V1 & 65535;
            if (c.V1 != c.Zero)
            {
                M.WriteU32(c.S1 + 12, c.V0);
            }
            else {
                M.WriteU32(c.S1 + 12, c.V0);
                c.V0 = M.ReadU32(c.S1 + 148);
                c.V1 = 64u;
                M.WriteU16(c.S1 + 144, (ushort)c.V1);
                uint var_Zero_11 = 0u;
                uint var_V0_11 = c.V0;
                c.V0 = var_Zero_11 - var_V0_11;
                M.WriteU32(c.S1 + 148, c.V0);
            }
            c.RA = 2149214180u;
            /*jal RCEN.func_801A3C38*/ SoTN_rcen.func_801A3C38(c, m);
            c.V0 = (uint)(short)M.ReadU16(c.S1 + 140);
            c.V1 = 16u;
            c.V0 = c.V0 << 1;
            c.At = 2149253120u;
            uint var_AT_12 = c.At;
            uint var_V0_12 = c.V0;
            c.At = var_AT_12 + var_V0_12;
            M.WriteU16(c.At - 11372, (ushort)c.V1);
            goto L19;
        // Calls the pointer at 2147745792 - 14264 with the item number and 8192. For items 20 and
        // 21, bit 1 of the byte at 2148073472 + 31076 + item is toggled. Bit 65536 of +52 is set
        // and the strip x 0, y 256, w 64, h 16 is cleared through DialogueGlyphs.Clear.
        L6:
            c.S0 = c.S4 & 65535;
            c.A0 = c.S0;
            c.V0 = 2147745792u;
            c.V0 = M.ReadU32(c.V0 - 14264);
            c.A1 = 8192u;
            c.RA = 2149214240u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (c.S0 < 22u) ? 1u : 0u;
            if (c.V0 != c.Zero)
            {
                c.A0 = c.SP + 32;
            }
            else {
                c.A0 = c.SP + 32;
                c.V0 = (c.S0 < 20u) ? 1u : 0u;
                if (c.V0 == c.Zero)
                {
                    c.A1 = 0u;
                    goto L7;
                }
                c.A1 = 0u;
                c.At = 2148073472u;
                uint var_AT_13 = c.At;
                uint var_S0_13 = c.S0;
                c.At = var_AT_13 + var_S0_13;
                c.V0 = M.ReadU8(c.At + 31076);
                c.V0 = c.V0 ^ 2;
                c.At = 2148073472u;
                uint var_AT_14 = c.At;
                uint var_S0_14 = c.S0;
                c.At = var_AT_14 + var_S0_14;
                M.WriteU8(c.At + 31076, (byte)c.V0);
            }
            c.A1 = 0u;
        L7:
            c.A2 = 0u;
            c.A3 = 0u;
            c.V0 = M.ReadU32(c.S1 + 52);
            c.V1 = 65536u;
            uint var_V0_15 = c.V0;
            uint var_V1_15 = c.V1;
            c.V0 = var_V0_15 | var_V1_15;
            M.WriteU32(c.S1 + 52, c.V0);
            c.V0 = 256u;
            M.WriteU16(c.SP + 34, (ushort)c.V0);
            c.V0 = 64u;
            M.WriteU16(c.SP + 36, (ushort)c.V0);
            c.V0 = 16u;
            M.WriteU16(c.SP + 32, (ushort)c.Zero);
            M.WriteU16(c.SP + 38, (ushort)c.V0);
            c.RA = 2149214356u;
            DialogueGlyphs.Clear(c, M);
            c.A3 = 0u;
            c.T0 = 16u;
            c.A0 = 128u;
            c.V1 = M.ReadU32(c.S1 + 100);
            c.A1 = 167u;
            c.V0 = c.V1 << 1;
            uint var_V0_16 = c.V0;
            uint var_V1_16 = c.V1;
            c.V0 = var_V0_16 + var_V1_16;
            c.V0 = c.V0 << 2;
            uint var_V0_17 = c.V0;
            uint var_V1_17 = c.V1;
            c.V0 = var_V0_17 + var_V1_17;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            uint var_V0_18 = c.V0;
            uint var_V1_18 = c.V1;
            c.A2 = var_V0_18 + var_V1_18;
            // Sets up three records. Record 0 gets a textured strip: +7 = 6, x 16, y 160, u 0, v
            // 0, w 240, h 16, +14 = 417, +38 = 510, +50 = 8. Records 1 and 2 become flat shapes at
            // 128, 167 with +38 = 509 and +50 = 17. Record 1 puts 128 in its third colour bytes
            // and record 2 in its second ones.
            do
            {
                Interrupts.Poll(c, m);
                if (c.A3 != c.Zero)
                {
                    c.V0 = 3u;
                }
                else {
                    c.V0 = 3u;
                    c.V0 = 6u;
                    M.WriteU8(c.A2 + 7, (byte)c.V0);
                    c.V0 = 160u;
                    M.WriteU16(c.A2 + 10, (ushort)c.V0);
                    c.V0 = 240u;
                    M.WriteU8(c.A2 + 24, (byte)c.V0);
                    c.V0 = 417u;
                    M.WriteU16(c.A2 + 14, (ushort)c.V0);
                    c.V0 = 510u;
                    M.WriteU16(c.A2 + 38, (ushort)c.V0);
                    c.V0 = 8u;
                    M.WriteU16(c.A2 + 26, (ushort)c.T0);
                    M.WriteU16(c.A2 + 8, (ushort)c.T0);
                    M.WriteU8(c.A2 + 12, (byte)c.Zero);
                    M.WriteU8(c.A2 + 13, (byte)c.Zero);
                    M.WriteU8(c.A2 + 25, (byte)c.T0);
                    goto L9;
                }
                M.WriteU8(c.A2 + 7, (byte)c.V0);
                c.V0 = 1u;
                M.WriteU16(c.A2 + 44, (ushort)c.A0);
                M.WriteU16(c.A2 + 32, (ushort)c.A0);
                M.WriteU16(c.A2 + 20, (ushort)c.A0);
                M.WriteU16(c.A2 + 8, (ushort)c.A0);
                M.WriteU16(c.A2 + 46, (ushort)c.A1);
                M.WriteU16(c.A2 + 34, (ushort)c.A1);
                M.WriteU16(c.A2 + 22, (ushort)c.A1);
                M.WriteU16(c.A2 + 10, (ushort)c.A1);
                M.WriteU8(c.A2 + 40, (byte)c.Zero);
                M.WriteU8(c.A2 + 28, (byte)c.Zero);
                M.WriteU8(c.A2 + 16, (byte)c.Zero);
                M.WriteU8(c.A2 + 4, (byte)c.Zero);
                M.WriteU8(c.A2 + 41, (byte)c.Zero);
                M.WriteU8(c.A2 + 29, (byte)c.Zero);
                M.WriteU8(c.A2 + 17, (byte)c.Zero);
                M.WriteU8(c.A2 + 5, (byte)c.Zero);
                M.WriteU8(c.A2 + 42, (byte)c.Zero);
                M.WriteU8(c.A2 + 30, (byte)c.Zero);
                M.WriteU8(c.A2 + 18, (byte)c.Zero);
                if (c.A3 != c.V0)
                {
                    M.WriteU8(c.A2 + 6, (byte)c.Zero);
                }
                else {
                    M.WriteU8(c.A2 + 6, (byte)c.Zero);
                    M.WriteU8(c.A2 + 42, (byte)c.A0);
                    M.WriteU8(c.A2 + 30, (byte)c.A0);
                    M.WriteU8(c.A2 + 18, (byte)c.A0);
                    M.WriteU8(c.A2 + 6, (byte)c.A0);
                    goto L8;
                }
                M.WriteU8(c.A2 + 41, (byte)c.A0);
                M.WriteU8(c.A2 + 29, (byte)c.A0);
                M.WriteU8(c.A2 + 17, (byte)c.A0);
                M.WriteU8(c.A2 + 5, (byte)c.A0);
            L8:
                c.V0 = 509u;
                M.WriteU16(c.A2 + 38, (ushort)c.V0);
                c.V0 = 17u;
            L9:
                M.WriteU16(c.A2 + 50, (ushort)c.V0);
                c.A2 = M.ReadU32(c.A2 + 0);
                c.A3 = c.A3 + 1u;
                c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
            } while (c.V0 != c.Zero);
            c.V0 = M.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1u;
            goto L15;
        // Zeroes 3072 bytes at 2148007936 - 4124: A3 counts from 3071 down past 0, giving 3072
        // writes. The halfword at SP+40 is zeroed before the text calls.
        L10:
            c.S0 = 0u;
            c.S3 = 2148007936u;
            c.S3 = c.S3 - 4124;
            c.V0 = c.S3;
            c.A0 = 2149056512u;
            c.A0 = M.ReadU32(c.A0 + 4992);
            c.A3 = 3071u;
            M.WriteU16(c.SP + 40, (ushort)c.Zero);
            while (true)
            {
                Interrupts.Poll(c, m);
                M.WriteU8(c.V0 + 0, (byte)c.Zero);
                c.A3 = c.A3 - 1u;
                if ((int)c.A3 < 0)
                {
                    break;
                }
                c.V0 = c.V0 + 1u;
            }
            c.V0 = c.V0 + 1u;
            M.WriteU16(c.SP + 40, (ushort)c.Zero);
            c.S2 = c.S4 << 4;
            // Text loop. Each nonzero byte is handed to the routine at 2149212832 with A1 = SP+40,
            // A2 = the buffer and A3 = 192, and its V0 becomes the next text pointer. At the first
            // zero, text continues from the item's own string, the +0 word of its 16-byte entry.
            // At the second zero the loop ends.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = M.ReadU8(c.A0 + 0);
                if (c.V0 != c.Zero)
                {
                    c.A1 = c.SP + 40;
                }
                else {
                    c.A1 = c.SP + 40;
                    if (c.S0 != c.Zero)
                    {
                        c.S0 = 1u;
                        break;
                    }
                    c.S0 = 1u;
                    c.V0 = 2147745792u;
                    c.V0 = M.ReadU32(c.V0 - 14256);
                    uint var_S2_19 = c.S2;
                    uint var_V0_19 = c.V0;
                    c.V0 = var_S2_19 + var_V0_19;
                    c.A0 = M.ReadU32(c.V0 + 0);
                    continue;
                }
                c.A2 = c.S3;
                c.A3 = 192u;
                c.RA = 2149214780u;
                Dispatcher.Call(c, m, 2149212832u);
                c.A0 = c.V0;
            }
            // LoadTPage takes the buffer with 256, 384, 16 on the stack. The step counter +124 is
            // zeroed and +126 takes whatever halfword is at SP+40 after the text calls. The state
            // then advances.
            c.A0 = c.S3;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            c.V0 = 256u;
            M.WriteU32(c.SP + 16, c.V0);
            c.V0 = 384u;
            M.WriteU32(c.SP + 20, c.V0);
            c.V0 = 16u;
            M.WriteU32(c.SP + 24, c.V0);
            c.RA = 2149214832u;
            /*jal SoTN_main.LoadTPage*/ SoTN_main.LoadTPage(c, m);
            c.V0 = M.ReadU16(c.S1 + 44);
            M.WriteU16(c.S1 + 124, (ushort)c.Zero);
            c.V1 = M.ReadU16(c.SP + 40);
            c.V0 = c.V0 + 1u;
            M.WriteU16(c.S1 + 126, (ushort)c.V1);
            M.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L19;
        // Starts from the second record (the +0 word of the chain's first record) and widens two
        // records for 8 calls. The first moves its top up 4 and bottom down 2, and the second
        // moves its top up 2 and bottom down 4, while each also spreads one x edge by 3 on both
        // sides.
        L11:
            c.V1 = M.ReadU32(c.S1 + 100);
            c.A3 = 0u;
            c.V0 = c.V1 << 1;
            uint var_V0_20 = c.V0;
            uint var_V1_20 = c.V1;
            c.V0 = var_V0_20 + var_V1_20;
            c.V0 = c.V0 << 2;
            uint var_V0_21 = c.V0;
            uint var_V1_21 = c.V1;
            c.V0 = var_V0_21 + var_V1_21;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            uint var_AT_22 = c.At;
            uint var_V0_22 = c.V0;
            c.At = var_AT_22 + var_V0_22;
            c.A2 = M.ReadU32(c.At + 28652);
            do
            {
                Interrupts.Poll(c, m);
                if (c.A3 == c.Zero)
                {
                    c.A0 = M.ReadU16(c.A2 + 22);
                    c.A1 = M.ReadU16(c.A2 + 46);
                    c.V0 = M.ReadU16(c.A2 + 32);
                    c.V1 = M.ReadU16(c.A2 + 44);
                    c.A0 = c.A0 - 4;
                    c.A1 = c.A1 + 2;
                    c.V0 = c.V0 - 3;
                    c.V1 = c.V1 + 3;
                    M.WriteU16(c.A2 + 32, (ushort)c.V0);
                    M.WriteU16(c.A2 + 44, (ushort)c.V1);
                }
                else {
                    c.A0 = M.ReadU16(c.A2 + 22);
                    c.A1 = M.ReadU16(c.A2 + 46);
                    c.V0 = M.ReadU16(c.A2 + 8);
                    c.V1 = M.ReadU16(c.A2 + 20);
                    c.A0 = c.A0 - 2;
                    c.A1 = c.A1 + 4;
                    c.V0 = c.V0 - 3;
                    c.V1 = c.V1 + 3;
                    M.WriteU16(c.A2 + 8, (ushort)c.V0);
                    M.WriteU16(c.A2 + 20, (ushort)c.V1);
                }
                M.WriteU16(c.A2 + 22, (ushort)c.A0);
                M.WriteU16(c.A2 + 10, (ushort)c.A0);
                M.WriteU16(c.A2 + 46, (ushort)c.A1);
                M.WriteU16(c.A2 + 34, (ushort)c.A1);
                c.A2 = M.ReadU32(c.A2 + 0);
                c.A3 = c.A3 + 1u;
                c.V0 = ((int)c.A3 < 2) ? 1u : 0u;
            } while (c.V0 != c.Zero);
            goto L14;
        // Moves two edges of three records each call using the step counter s at +124. With V1 =
        // (s + 1) * 12, the edges are set to 128 - V1 and 128 + V1, so s = 0 gives 116 and 140. A0
        // is derived from s * 120 through a signed multiply-high, shift and sign correction, and
        // sets the other x pair to A0 + 104 and 152 - A0.
        L12:
            c.A3 = 0u;
            c.A2 = 2454257664u;
            c.A1 = M.ReadU16(c.S1 + 124);
            c.A2 = c.A2 | 9363;
            c.V0 = c.A1 + 1u;
            c.V1 = c.V0 << 1;
            uint var_V1_23 = c.V1;
            uint var_V0_23 = c.V0;
            c.V1 = var_V1_23 + var_V0_23;
            c.V1 = c.V1 << 2;
            c.A0 = c.A1 << 4;
            uint var_A0_24 = c.A0;
            uint var_A1_24 = c.A1;
            c.A0 = var_A0_24 - var_A1_24;
            c.A0 = c.A0 << 3;
            uint var_A0_25 = c.A0;
            uint var_A2_25 = c.A2;
            long product_25 = (long)(int)var_A0_25 * (long)(int)var_A2_25;
            c.LO = (uint)product_25;
            c.HI = (uint)(product_25 >> 32);
            c.V0 = 128u;
            uint var_V0_26 = c.V0;
            uint var_V1_26 = c.V1;
            c.T1 = var_V0_26 - var_V1_26;
            c.T0 = c.V1 + 128;
            c.V1 = M.ReadU32(c.S1 + 100);
            c.A1 = c.A1 << 1;
            c.V0 = c.V1 << 1;
            uint var_V0_27 = c.V0;
            uint var_V1_27 = c.V1;
            c.V0 = var_V0_27 + var_V1_27;
            c.V0 = c.V0 << 2;
            uint var_V0_28 = c.V0;
            uint var_V1_28 = c.V1;
            c.V0 = var_V0_28 + var_V1_28;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            uint var_AT_29 = c.At;
            uint var_V0_29 = c.V0;
            c.At = var_AT_29 + var_V0_29;
            c.A2 = M.ReadU32(c.At + 28652);
            c.V0 = c.HI;
            uint var_V0_30 = c.V0;
            uint var_A0_30 = c.A0;
            c.V0 = var_V0_30 + var_A0_30;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.A0 = (uint)((int)c.A0 >> 31);
            uint var_V0_31 = c.V0;
            uint var_A0_31 = c.A0;
            c.A0 = var_V0_31 - var_A0_31;
            do
            {
                Interrupts.Poll(c, m);
                // The first record takes y values from the halfwords at 2149056512 + 5012 and +
                // 4996, indexed by s * 2, and dims its third colour bytes by 16. The others use
                // the tables at + 5028 and + 5044 and dim their second colour bytes. 167 is added
                // to each table value.
                if (c.A3 != c.Zero)
                {
                    c.V0 = c.A0 + 104u;
                }
                else {
                    c.V0 = c.A0 + 104u;
                    M.WriteU16(c.A2 + 32, (ushort)c.V0);
                    c.V0 = 152u;
                    uint var_V0_32 = c.V0;
                    uint var_A0_32 = c.A0;
                    c.V0 = var_V0_32 - var_A0_32;
                    M.WriteU16(c.A2 + 20, (ushort)c.T1);
                    M.WriteU16(c.A2 + 8, (ushort)c.T0);
                    M.WriteU16(c.A2 + 44, (ushort)c.V0);
                    c.At = 2149056512u;
                    uint var_AT_33 = c.At;
                    uint var_A1_33 = c.A1;
                    c.At = var_AT_33 + var_A1_33;
                    c.V0 = M.ReadU16(c.At + 5012);
                    c.V0 = c.V0 + 167;
                    M.WriteU16(c.A2 + 22, (ushort)c.V0);
                    M.WriteU16(c.A2 + 10, (ushort)c.V0);
                    c.V0 = M.ReadU8(c.A2 + 42);
                    c.At = 2149056512u;
                    uint var_AT_34 = c.At;
                    uint var_A1_34 = c.A1;
                    c.At = var_AT_34 + var_A1_34;
                    c.V1 = M.ReadU16(c.At + 4996);
                    c.V0 = c.V0 - 16;
                    c.V1 = c.V1 + 167;
                    M.WriteU8(c.A2 + 42, (byte)c.V0);
                    M.WriteU8(c.A2 + 30, (byte)c.V0);
                    goto L13;
                }
                M.WriteU16(c.A2 + 8, (ushort)c.V0);
                c.V0 = 152u;
                uint var_V0_35 = c.V0;
                uint var_A0_35 = c.A0;
                c.V0 = var_V0_35 - var_A0_35;
                M.WriteU16(c.A2 + 20, (ushort)c.V0);
                M.WriteU16(c.A2 + 44, (ushort)c.T1);
                M.WriteU16(c.A2 + 32, (ushort)c.T0);
                c.At = 2149056512u;
                uint var_AT_36 = c.At;
                uint var_A1_36 = c.A1;
                c.At = var_AT_36 + var_A1_36;
                c.V0 = M.ReadU16(c.At + 5028);
                c.V0 = c.V0 + 167;
                M.WriteU16(c.A2 + 22, (ushort)c.V0);
                M.WriteU16(c.A2 + 10, (ushort)c.V0);
                c.V0 = M.ReadU8(c.A2 + 17);
                c.At = 2149056512u;
                uint var_AT_37 = c.At;
                uint var_A1_37 = c.A1;
                c.At = var_AT_37 + var_A1_37;
                c.V1 = M.ReadU16(c.At + 5044);
                c.V0 = c.V0 - 16;
                c.V1 = c.V1 + 167;
                M.WriteU8(c.A2 + 17, (byte)c.V0);
                M.WriteU8(c.A2 + 5, (byte)c.V0);
            L13:
                M.WriteU16(c.A2 + 46, (ushort)c.V1);
                M.WriteU16(c.A2 + 34, (ushort)c.V1);
                c.A2 = M.ReadU32(c.A2 + 0);
                c.A3 = c.A3 + 1u;
                c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
            } while (c.V0 != c.Zero);
        // Shared step counter: after 8 calls it is reset to 0 and the state advances.
        L14:
            c.V0 = M.ReadU16(c.S1 + 124);
            c.V1 = 8u;
            c.V0 = c.V0 + 1u;
            M.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.V0 = c.V0 & 65535;
            if (c.V0 != c.V1)
            {
                goto L19;
            }
            c.V0 = M.ReadU16(c.S1 + 44);
            M.WriteU16(c.S1 + 124, (ushort)c.Zero);
            c.V0 = c.V0 + 1u;
        L15:
            M.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L19;
        // Shows the chain's first record (+50 = 0) at x = 128 - +126 and counts +124 up from 0. At
        // 97 the entity is destroyed at L17, so this step lasts 97 calls.
        L16:
            c.V1 = M.ReadU32(c.S1 + 100);
            c.V0 = c.V1 << 1;
            uint var_V0_38 = c.V0;
            uint var_V1_38 = c.V1;
            c.V0 = var_V0_38 + var_V1_38;
            c.V0 = c.V0 << 2;
            uint var_V0_39 = c.V0;
            uint var_V1_39 = c.V1;
            c.V0 = var_V0_39 + var_V1_39;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            uint var_V0_40 = c.V0;
            uint var_V1_40 = c.V1;
            c.A2 = var_V0_40 + var_V1_40;
            c.V1 = M.ReadU16(c.S1 + 126);
            c.V0 = 128u;
            M.WriteU16(c.A2 + 50, (ushort)c.Zero);
            uint var_V0_41 = c.V0;
            uint var_V1_41 = c.V1;
            c.V0 = var_V0_41 - var_V1_41;
            M.WriteU16(c.A2 + 8, (ushort)c.V0);
            c.V0 = M.ReadU16(c.S1 + 124);
            c.V0 = c.V0 + 1u;
            M.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.V0 = M.ReadU16(c.S1 + 124);
            c.V0 = (c.V0 < 97u) ? 1u : 0u;
            if (c.V0 != c.Zero)
            {
                goto L19;
            }
        L17:
            c.A0 = c.S1;
            c.RA = 2149215516u;
            /*jal RCEN.DestroyEntity_rcen*/ SoTN_rcen.DestroyEntity_rcen(c, m);
            goto L23;
        // Turns a free record (+50 == 8) into a sparkle: texture 433 and u/v fixed, all colours
        // 128, +19 = 0, +38 = 127 and +50 = 55. It is centred 6 either side of the entity's +2 and
        // +6 plus offsets from the tables at 2149056512 + 5060 and + 5076, indexed by (+130 & 7) *
        // 2.
        L18:
            Interrupts.Poll(c, m);
            c.V0 = 26u;
            M.WriteU16(c.A2 + 26, (ushort)c.V0);
            c.V0 = 433u;
            M.WriteU16(c.A2 + 14, (ushort)c.V0);
            c.V0 = 16u;
            M.WriteU8(c.A2 + 48, (byte)c.V0);
            M.WriteU8(c.A2 + 24, (byte)c.V0);
            c.V0 = 80u;
            M.WriteU8(c.A2 + 25, (byte)c.V0);
            M.WriteU8(c.A2 + 13, (byte)c.V0);
            c.V0 = 96u;
            M.WriteU8(c.A2 + 36, (byte)c.Zero);
            M.WriteU8(c.A2 + 12, (byte)c.Zero);
            M.WriteU8(c.A2 + 49, (byte)c.V0);
            M.WriteU8(c.A2 + 37, (byte)c.V0);
            c.V1 = M.ReadU16(c.S1 + 130);
            c.S0 = M.ReadU16(c.S1 + 2);
            c.V1 = c.V1 & 7;
            c.V1 = c.V1 << 1;
            c.At = 2149056512u;
            uint var_AT_42 = c.At;
            uint var_V1_42 = c.V1;
            c.At = var_AT_42 + var_V1_42;
            c.V0 = M.ReadU16(c.At + 5060);
            uint var_S0_43 = c.S0;
            uint var_V0_43 = c.V0;
            c.V0 = var_S0_43 + var_V0_43;
            c.A0 = c.V0 - 6;
            c.V0 = c.V0 + 6;
            M.WriteU16(c.A2 + 32, (ushort)c.A0);
            M.WriteU16(c.A2 + 8, (ushort)c.A0);
            M.WriteU16(c.A2 + 44, (ushort)c.V0);
            M.WriteU16(c.A2 + 20, (ushort)c.V0);
            c.S0 = M.ReadU16(c.S1 + 6);
            c.At = 2149056512u;
            uint var_AT_44 = c.At;
            uint var_V1_44 = c.V1;
            c.At = var_AT_44 + var_V1_44;
            c.V1 = M.ReadU16(c.At + 5076);
            c.V0 = 128u;
            M.WriteU8(c.A2 + 40, (byte)c.V0);
            M.WriteU8(c.A2 + 28, (byte)c.V0);
            M.WriteU8(c.A2 + 16, (byte)c.V0);
            M.WriteU8(c.A2 + 4, (byte)c.V0);
            M.WriteU8(c.A2 + 41, (byte)c.V0);
            M.WriteU8(c.A2 + 29, (byte)c.V0);
            M.WriteU8(c.A2 + 17, (byte)c.V0);
            M.WriteU8(c.A2 + 5, (byte)c.V0);
            M.WriteU8(c.A2 + 42, (byte)c.V0);
            M.WriteU8(c.A2 + 30, (byte)c.V0);
            uint var_S0_45 = c.S0;
            uint var_V1_45 = c.V1;
            c.V1 = var_S0_45 + var_V1_45;
            c.A0 = c.V1 - 6;
            c.V1 = c.V1 + 6;
            M.WriteU16(c.A2 + 22, (ushort)c.A0);
            M.WriteU16(c.A2 + 10, (ushort)c.A0);
            M.WriteU16(c.A2 + 46, (ushort)c.V1);
            M.WriteU16(c.A2 + 34, (ushort)c.V1);
            M.WriteU8(c.A2 + 18, (byte)c.V0);
            M.WriteU8(c.A2 + 6, (byte)c.V0);
            c.V0 = 127u;
            M.WriteU16(c.A2 + 38, (ushort)c.V0);
            c.V0 = 55u;
            M.WriteU8(c.A2 + 19, (byte)c.Zero);
            M.WriteU16(c.A2 + 50, (ushort)c.V0);
            goto L20;
        // While the state is below 2, RCEN_BlinkItem runs with the entity and the halfword at
        // 2147745792 - 13928. The loop below moves A2 three links along, to the fourth record.
        L19:
            c.V0 = M.ReadU16(c.S1 + 44);
            c.V0 = (c.V0 < 2u) ? 1u : 0u;
            if (c.V0 == c.Zero)
            {
                goto L22;
            }
            c.A1 = 2147745792u;
            c.A1 = M.ReadU16(c.A1 - 13928);
            c.A0 = c.S1;
            c.RA = 2149215800u;
            /*jal RCEN.RCEN_BlinkItem*/ SoTN_rcen.RCEN_BlinkItem(c, m);
            c.V0 = M.ReadU32(c.S1 + 100);
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            uint var_V1_46 = c.V1;
            uint var_V0_46 = c.V0;
            c.V1 = var_V1_46 + var_V0_46;
            c.V1 = c.V1 << 2;
            uint var_V1_47 = c.V1;
            uint var_V0_47 = c.V0;
            c.V1 = var_V1_47 + var_V0_47;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652;
            uint var_V1_48 = c.V1;
            uint var_V0_48 = c.V0;
            c.A2 = var_V1_48 + var_V0_48;
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = M.ReadU32(c.A2 + 0);
                c.A3 = c.A3 - 1u;
            } while ((int)c.A3 >= 0);
            // Sparkle spawning has a cooldown at +128: when it is nonzero it is decremented. When
            // it is 0, up to four records from the fourth are checked for +50 == 8 and the first
            // one found is used. Then, found or not, +128 becomes 4 and +130 increments, which
            // rotates the table offset.
            c.V0 = M.ReadU16(c.S1 + 128);
            if (c.V0 != c.Zero)
            {
                c.A3 = 0u;
                goto L21;
            }
            c.A3 = 0u;
            c.V1 = 8u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = M.ReadU16(c.A2 + 50);
                if (c.V0 == c.V1)
                {
                    c.A3 = c.A3 + 1u;
                    goto L18;
                }
                c.A3 = c.A3 + 1u;
                c.A2 = M.ReadU32(c.A2 + 0);
                c.V0 = ((int)c.A3 < 4) ? 1u : 0u;
            } while (c.V0 != c.Zero);
        L20:
            c.V0 = M.ReadU16(c.S1 + 130);
            c.V1 = 4u;
            M.WriteU16(c.S1 + 128, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            M.WriteU16(c.S1 + 130, (ushort)c.V0);
            goto L22;
        L21:
            c.V0 = M.ReadU16(c.S1 + 128);
            c.V0 = c.V0 - 1u;
            M.WriteU16(c.S1 + 128, (ushort)c.V0);
        // Animates every record from the fourth to the end that is in use (+50 != 8). It moves a
        // corner pair by 1 or 2 pixels, alternating by +19 & 3, and dims all three colour channels
        // by 6. The record is released with +50 = 8 once +19 reaches 17, at which point the
        // colours have dropped by 102.
        L22:
            c.V0 = M.ReadU32(c.S1 + 100);
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            uint var_V1_49 = c.V1;
            uint var_V0_49 = c.V0;
            c.V1 = var_V1_49 + var_V0_49;
            c.V1 = c.V1 << 2;
            uint var_V1_50 = c.V1;
            uint var_V0_50 = c.V0;
            c.V1 = var_V1_50 + var_V0_50;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652;
            uint var_V1_51 = c.V1;
            uint var_V0_51 = c.V0;
            c.A2 = var_V1_51 + var_V0_51;
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = M.ReadU32(c.A2 + 0);
                c.A3 = c.A3 - 1u;
            } while ((int)c.A3 >= 0);
            if (c.A2 == c.Zero)
            {
                c.A3 = 8u;
            }
            else {
                c.A3 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = M.ReadU16(c.A2 + 50);
                    if (c.V0 != c.A3)
                    {
                        c.V0 = M.ReadU8(c.A2 + 19);
                        c.V0 = c.V0 & 3;
                        if (c.V0 != c.Zero)
                        {
                            c.V1 = M.ReadU16(c.A2 + 22);
                            c.A0 = M.ReadU16(c.A2 + 46);
                            c.V0 = c.V1 - 1;
                            M.WriteU16(c.A2 + 22, (ushort)c.V0);
                            c.V0 = c.A0 - 1;
                            M.WriteU16(c.A2 + 10, (ushort)c.V1);
                            M.WriteU16(c.A2 + 46, (ushort)c.V0);
                            M.WriteU16(c.A2 + 34, (ushort)c.A0);
                        }
                        else {
                            c.V0 = M.ReadU16(c.A2 + 46);
                            c.V1 = M.ReadU16(c.A2 + 32);
                            c.A0 = M.ReadU16(c.A2 + 44);
                            c.V0 = c.V0 - 2;
                            M.WriteU16(c.A2 + 46, (ushort)c.V0);
                            M.WriteU16(c.A2 + 34, (ushort)c.V0);
                            c.V0 = c.V1 + 1;
                            M.WriteU16(c.A2 + 32, (ushort)c.V0);
                            c.V0 = c.A0 - 1;
                            M.WriteU16(c.A2 + 8, (ushort)c.V1);
                            M.WriteU16(c.A2 + 44, (ushort)c.V0);
                            M.WriteU16(c.A2 + 20, (ushort)c.A0);
                        }
                        c.V1 = M.ReadU8(c.A2 + 40);
                        c.A0 = M.ReadU8(c.A2 + 41);
                        c.V0 = M.ReadU8(c.A2 + 19);
                        c.V1 = c.V1 - 6;
                        c.V0 = c.V0 + 1;
                        M.WriteU8(c.A2 + 19, (byte)c.V0);
                        c.V0 = M.ReadU8(c.A2 + 42);
                        c.A1 = M.ReadU8(c.A2 + 19);
                        c.A0 = c.A0 - 6;
                        M.WriteU8(c.A2 + 40, (byte)c.V1);
                        M.WriteU8(c.A2 + 28, (byte)c.V1);
                        M.WriteU8(c.A2 + 16, (byte)c.V1);
                        M.WriteU8(c.A2 + 4, (byte)c.V1);
                        M.WriteU8(c.A2 + 41, (byte)c.A0);
                        M.WriteU8(c.A2 + 29, (byte)c.A0);
                        M.WriteU8(c.A2 + 17, (byte)c.A0);
                        M.WriteU8(c.A2 + 5, (byte)c.A0);
                        c.V0 = c.V0 - 6;
                        c.A1 = (c.A1 < 17u) ? 1u : 0u;
                        M.WriteU8(c.A2 + 42, (byte)c.V0);
                        M.WriteU8(c.A2 + 30, (byte)c.V0);
                        M.WriteU8(c.A2 + 18, (byte)c.V0);
                        if (c.A1 != c.Zero)
                        {
                            M.WriteU8(c.A2 + 6, (byte)c.V0);
                        }
                        else {
                            M.WriteU8(c.A2 + 6, (byte)c.V0);
                            M.WriteU16(c.A2 + 50, (ushort)c.A3);
                        }
                    }
                    c.A2 = M.ReadU32(c.A2 + 0);
                } while (c.A2 != c.Zero);
            }
        L23:
            c.RA = M.ReadU32(c.SP + 72);
            c.S5 = M.ReadU32(c.SP + 68);
            c.S4 = M.ReadU32(c.SP + 64);
            c.S3 = M.ReadU32(c.SP + 60);
            c.S2 = M.ReadU32(c.SP + 56);
            c.S1 = M.ReadU32(c.SP + 52);
            c.S0 = M.ReadU32(c.SP + 48);
            c.SP = c.SP + 80;
            return;
        L24:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1284;
            c.RA = 2149216672u;
            Dispatcher.Call(c, m, 2149205396u);
            c.V1 = 65536u;
            c.V0 = M.ReadU32(c.S0 + 52);
            c.A0 = M.ReadU16(c.S0 + 48);
            uint var_V0_52 = c.V0;
            uint var_V1_52 = c.V1;
            c.V0 = var_V0_52 | var_V1_52;
            c.V1 = 134217728u;
            uint var_V0_53 = c.V0;
            uint var_V1_53 = c.V1;
            c.V0 = var_V0_53 ^ var_V1_53;
            if (c.A0 != c.Zero)
            {
                M.WriteU32(c.S0 + 52, c.V0);
            }
            else {
                M.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 96u;
                M.WriteU16(c.S0 + 48, (ushort)c.V0);
            }
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = M.ReadU32(c.V0 - 14408);
            c.A1 = 3u;
            c.RA = 2149216736u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else {
                c.V0 = c.A0 << 1;
                M.WriteU16(c.S0 + 44, (ushort)c.Zero);
                goto L32;
            }
            uint var_V0_54 = c.V0;
            uint var_A0_54 = c.A0;
            c.V0 = var_V0_54 + var_A0_54;
            c.V0 = c.V0 << 2;
            uint var_V0_55 = c.V0;
            uint var_A0_55 = c.A0;
            c.V0 = var_V0_55 + var_A0_55;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            uint var_V0_56 = c.V0;
            uint var_V1_56 = c.V1;
            c.A1 = var_V0_56 + var_V1_56;
            c.V0 = M.ReadU32(c.S0 + 52);
            c.V1 = 8388608u;
            M.WriteU32(c.S0 + 100, c.A0);
            uint var_V0_57 = c.V0;
            uint var_V1_57 = c.V1;
            c.V0 = var_V0_57 | var_V1_57;
            if (c.A1 == c.Zero)
            {
                M.WriteU32(c.S0 + 52, c.V0);
            }
            else {
                M.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    M.WriteU16(c.A1 + 50, (ushort)c.V0);
                    c.A1 = M.ReadU32(c.A1 + 0);
                } while (c.A1 != c.Zero);
            }
            c.A0 = M.ReadU32(c.S0 + 124);
            c.V0 = M.ReadU8(c.A0 + 0);
            M.WriteU16(c.S0 + 128, (ushort)c.V0);
            c.V0 = M.ReadU32(c.S0 + 124);
            c.V1 = M.ReadU8(c.A0 + 1);
            c.V0 = c.V0 + 2u;
            M.WriteU32(c.S0 + 124, c.V0);
            M.WriteU16(c.S0 + 130, (ushort)c.V1);
            goto L32;
        L25:
            c.A0 = c.SP + 32;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 384u;
            M.WriteU16(c.SP + 34, (ushort)c.V0);
            c.V0 = 64u;
            M.WriteU16(c.SP + 32, (ushort)c.Zero);
            M.WriteU16(c.SP + 36, (ushort)c.V0);
            c.V0 = M.ReadU16(c.S0 + 130);
            c.A3 = 0u;
            M.WriteU16(c.SP + 38, (ushort)c.V0);
            c.RA = 2149216932u;
            DialogueGlyphs.Clear(c, M);
            c.V1 = M.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            uint var_V0_58 = c.V0;
            uint var_V1_58 = c.V1;
            c.V0 = var_V0_58 + var_V1_58;
            c.V0 = c.V0 << 2;
            uint var_V0_59 = c.V0;
            uint var_V1_59 = c.V1;
            c.V0 = var_V0_59 + var_V1_59;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            uint var_V0_60 = c.V0;
            uint var_V1_60 = c.V1;
            c.A1 = var_V0_60 + var_V1_60;
            if (c.A1 == c.Zero)
            {
                c.A2 = 0u;
            }
            else {
                c.A2 = 0u;
                c.A0 = 128u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A2 != c.Zero)
                    {
                        c.V0 = 3u;
                    }
                    else {
                        c.V0 = 3u;
                        c.V0 = 6u;
                        M.WriteU8(c.A1 + 7, (byte)c.V0);
                        c.V0 = 16u;
                        M.WriteU16(c.A1 + 26, (ushort)c.V0);
                        c.V0 = M.ReadU16(c.S0 + 128);
                        c.V1 = M.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 >> 1;
                        uint var_V1_61 = c.V1;
                        uint var_V0_61 = c.V0;
                        c.V1 = var_V1_61 - var_V0_61;
                        M.WriteU16(c.A1 + 8, (ushort)c.V1);
                        c.V0 = M.ReadU16(c.S0 + 130);
                        c.V1 = M.ReadU16(c.S0 + 6);
                        M.WriteU8(c.A1 + 12, (byte)c.Zero);
                        M.WriteU8(c.A1 + 13, (byte)c.A0);
                        c.V0 = c.V0 >> 1;
                        uint var_V1_62 = c.V1;
                        uint var_V0_62 = c.V0;
                        c.V1 = var_V1_62 - var_V0_62;
                        M.WriteU16(c.A1 + 10, (ushort)c.V1);
                        c.V0 = M.ReadU8(c.S0 + 128);
                        M.WriteU8(c.A1 + 24, (byte)c.V0);
                        c.V1 = M.ReadU8(c.S0 + 130);
                        c.V0 = 417u;
                        M.WriteU16(c.A1 + 14, (ushort)c.V0);
                        c.V0 = 509u;
                        M.WriteU16(c.A1 + 38, (ushort)c.V0);
                        c.V0 = 8u;
                        M.WriteU16(c.A1 + 50, (ushort)c.V0);
                        M.WriteU8(c.A1 + 25, (byte)c.V1);
                        goto L26;
                    }
                    M.WriteU8(c.A1 + 7, (byte)c.V0);
                    c.V1 = M.ReadU16(c.S0 + 128);
                    c.V0 = M.ReadU16(c.S0 + 2);
                    c.V1 = c.V1 >> 1;
                    uint var_V0_63 = c.V0;
                    uint var_V1_63 = c.V1;
                    c.V0 = var_V0_63 - var_V1_63;
                    c.V0 = c.V0 - 4u;
                    M.WriteU16(c.A1 + 32, (ushort)c.V0);
                    M.WriteU16(c.A1 + 8, (ushort)c.V0);
                    c.V1 = M.ReadU16(c.S0 + 128);
                    c.V0 = M.ReadU16(c.S0 + 2);
                    M.WriteU8(c.A1 + 40, (byte)c.Zero);
                    M.WriteU8(c.A1 + 28, (byte)c.Zero);
                    M.WriteU8(c.A1 + 16, (byte)c.Zero);
                    M.WriteU8(c.A1 + 4, (byte)c.Zero);
                    M.WriteU8(c.A1 + 41, (byte)c.Zero);
                    M.WriteU8(c.A1 + 29, (byte)c.Zero);
                    M.WriteU8(c.A1 + 17, (byte)c.Zero);
                    M.WriteU8(c.A1 + 5, (byte)c.Zero);
                    M.WriteU8(c.A1 + 42, (byte)c.Zero);
                    M.WriteU8(c.A1 + 30, (byte)c.Zero);
                    M.WriteU8(c.A1 + 18, (byte)c.Zero);
                    M.WriteU8(c.A1 + 6, (byte)c.Zero);
                    c.V1 = c.V1 >> 1;
                    uint var_V0_64 = c.V0;
                    uint var_V1_64 = c.V1;
                    c.V0 = var_V0_64 + var_V1_64;
                    c.V0 = c.V0 + 4u;
                    M.WriteU16(c.A1 + 44, (ushort)c.V0);
                    M.WriteU16(c.A1 + 20, (ushort)c.V0);
                    c.V0 = 1u;
                    if (c.A2 == c.V0)
                    {
                        c.V1 = M.ReadU16(c.S0 + 130);
                        c.V0 = M.ReadU16(c.S0 + 6);
                        M.WriteU8(c.A1 + 42, (byte)c.A0);
                        M.WriteU8(c.A1 + 30, (byte)c.A0);
                        M.WriteU8(c.A1 + 18, (byte)c.A0);
                        M.WriteU8(c.A1 + 6, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        uint var_V0_65 = c.V0;
                        uint var_V1_65 = c.V1;
                        c.V0 = var_V0_65 - var_V1_65;
                        c.V0 = c.V0 - 4u;
                    }
                    else {
                        c.V1 = M.ReadU16(c.S0 + 130);
                        c.V0 = M.ReadU16(c.S0 + 6);
                        M.WriteU8(c.A1 + 41, (byte)c.A0);
                        M.WriteU8(c.A1 + 29, (byte)c.A0);
                        M.WriteU8(c.A1 + 17, (byte)c.A0);
                        M.WriteU8(c.A1 + 5, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        uint var_V0_66 = c.V0;
                        uint var_V1_66 = c.V1;
                        c.V0 = var_V0_66 + var_V1_66;
                        c.V0 = c.V0 + 4u;
                    }
                    M.WriteU16(c.A1 + 46, (ushort)c.V0);
                    M.WriteU16(c.A1 + 34, (ushort)c.V0);
                    M.WriteU16(c.A1 + 22, (ushort)c.V0);
                    M.WriteU16(c.A1 + 10, (ushort)c.V0);
                    c.V0 = 508u;
                    M.WriteU16(c.A1 + 38, (ushort)c.V0);
                    c.V0 = 17u;
                    M.WriteU16(c.A1 + 50, (ushort)c.V0);
                L26:
                    c.A1 = M.ReadU32(c.A1 + 0);
                    if (c.A1 == c.Zero)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            c.V0 = M.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1u;
            goto L30;
        L27:
            c.V0 = M.ReadU16(c.S0 + 128);
            c.V1 = M.ReadU16(c.S0 + 130);
            c.V0 = c.V0 >> 1;
            uint var_V0_67 = c.V0;
            uint var_V1_67 = c.V1;
            long product_67 = (long)(int)var_V0_67 * (long)(int)var_V1_67;
            c.LO = (uint)product_67;
            c.HI = (uint)(product_67 >> 32);
            c.S2 = 2148007936u;
            c.S2 = c.S2 - 4124;
            c.S1 = c.S2;
            c.A0 = M.ReadU32(c.S0 + 124);
            c.A2 = 0u;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0)
            {
                M.WriteU16(c.SP + 40, (ushort)c.Zero);
            }
            else {
                M.WriteU16(c.SP + 40, (ushort)c.Zero);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    M.WriteU8(c.S1 + 0, (byte)c.Zero);
                    c.V0 = M.ReadU16(c.S0 + 128);
                    c.V1 = M.ReadU16(c.S0 + 130);
                    c.V0 = c.V0 >> 1;
                    uint var_V0_68 = c.V0;
                    uint var_V1_68 = c.V1;
                    long product_68 = (long)(int)var_V0_68 * (long)(int)var_V1_68;
                    c.LO = (uint)product_68;
                    c.HI = (uint)(product_68 >> 32);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    uint var_A2_69 = c.A2;
                    uint var_V0_69 = c.V0;
                    c.V0 = ((int)var_A2_69 < (int)var_V0_69) ? 1u : 0u;
                    if (c.V0 == c.Zero)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                c.S1 = c.S2;
            }
            c.S3 = 1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = M.ReadU8(c.A0 + 0);
                if (c.V0 == c.Zero)
                {
                    c.A1 = 0u;
                    break;
                }
                c.A1 = 0u;
                if (c.V0 != c.S3)
                {
                    c.A1 = c.SP + 40;
                }
                else {
                    c.A1 = c.SP + 40;
                    c.V0 = M.ReadU16(c.S0 + 128);
                    c.A0 = c.A0 + 1u;
                    M.WriteU16(c.SP + 40, (ushort)c.Zero);
                    c.V0 = c.V0 << 3;
                    uint var_S2_70 = c.S2;
                    uint var_V0_70 = c.V0;
                    c.S1 = var_S2_70 + var_V0_70;
                    continue;
                }
                c.A3 = M.ReadU16(c.S0 + 128);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 2149217520u;
                Dispatcher.Call(c, m, 2149212832u);
                c.A0 = c.V0;
            }
            c.A0 = c.S2;
            c.V0 = 384u;
            M.WriteU32(c.SP + 16, c.V0);
            c.V0 = M.ReadU16(c.S0 + 128);
            c.A2 = 0u;
            M.WriteU32(c.SP + 20, c.V0);
            c.V0 = M.ReadU16(c.S0 + 130);
            c.A3 = 0u;
            M.WriteU32(c.SP + 24, c.V0);
            c.RA = 2149217568u;
            /*jal SoTN_main.LoadTPage*/ SoTN_main.LoadTPage(c, m);
            goto L29;
        L28:
            c.V0 = M.ReadU16(c.S0 + 134);
            c.V1 = M.ReadU32(c.S0 + 100);
            c.V0 = c.V0 + 1u;
            M.WriteU16(c.S0 + 134, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            uint var_V0_71 = c.V0;
            uint var_V1_71 = c.V1;
            c.V0 = var_V0_71 + var_V1_71;
            c.V0 = c.V0 << 2;
            uint var_V0_72 = c.V0;
            uint var_V1_72 = c.V1;
            c.V0 = var_V0_72 + var_V1_72;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            uint var_AT_73 = c.At;
            uint var_V0_73 = c.V0;
            c.At = var_AT_73 + var_V0_73;
            c.A1 = M.ReadU32(c.At + 28652);
            if (c.A1 == c.Zero)
            {
                c.A2 = 0u;
            }
            else {
                c.A2 = 0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A2 == c.Zero)
                    {
                        c.V0 = M.ReadU16(c.S0 + 130);
                        c.V1 = M.ReadU16(c.S0 + 134);
                        c.V0 = c.V0 + 8u;
                        uint var_V0_74 = c.V0;
                        uint var_V1_74 = c.V1;
                        long product_74 = (long)(int)var_V0_74 * (long)(int)var_V1_74;
                        c.LO = (uint)product_74;
                        c.HI = (uint)(product_74 >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = M.ReadU16(c.A1 + 10);
                        c.A0 = M.ReadU8(c.A1 + 18);
                        uint var_V1_75 = c.V1;
                        uint var_V0_75 = c.V0;
                        c.V1 = var_V1_75 + var_V0_75;
                        c.A0 = c.A0 - 16;
                        M.WriteU16(c.A1 + 46, (ushort)c.V1);
                        M.WriteU16(c.A1 + 34, (ushort)c.V1);
                        M.WriteU8(c.A1 + 18, (byte)c.A0);
                        M.WriteU8(c.A1 + 6, (byte)c.A0);
                    }
                    else {
                        c.V0 = M.ReadU16(c.S0 + 130);
                        c.V1 = M.ReadU16(c.S0 + 134);
                        c.V0 = c.V0 + 8u;
                        uint var_V0_76 = c.V0;
                        uint var_V1_76 = c.V1;
                        long product_76 = (long)(int)var_V0_76 * (long)(int)var_V1_76;
                        c.LO = (uint)product_76;
                        c.HI = (uint)(product_76 >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = M.ReadU16(c.A1 + 34);
                        c.A0 = M.ReadU8(c.A1 + 41);
                        uint var_V1_77 = c.V1;
                        uint var_V0_77 = c.V0;
                        c.V1 = var_V1_77 - var_V0_77;
                        c.A0 = c.A0 - 16;
                        M.WriteU16(c.A1 + 22, (ushort)c.V1);
                        M.WriteU16(c.A1 + 10, (ushort)c.V1);
                        M.WriteU8(c.A1 + 41, (byte)c.A0);
                        M.WriteU8(c.A1 + 29, (byte)c.A0);
                    }
                    c.A1 = M.ReadU32(c.A1 + 0);
                    if (c.A1 == c.Zero)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            c.V1 = M.ReadU16(c.S0 + 134);
            c.V0 = 8u;
            if (c.V1 != c.V0)
            {
                goto L32;
            }
        L29:
            c.V0 = M.ReadU16(c.S0 + 44);
            M.WriteU16(c.S0 + 134, (ushort)c.Zero);
            c.V0 = c.V0 + 1u;
        L30:
            M.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L32;
        L31:
            c.V1 = M.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            uint var_V0_78 = c.V0;
            uint var_V1_78 = c.V1;
            c.V0 = var_V0_78 + var_V1_78;
            c.V0 = c.V0 << 2;
            uint var_V0_79 = c.V0;
            uint var_V1_79 = c.V1;
            c.V0 = var_V0_79 + var_V1_79;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            uint var_AT_80 = c.At;
            uint var_V0_80 = c.V0;
            c.At = var_AT_80 + var_V0_80;
            M.WriteU16(c.At + 28702, (ushort)c.Zero);
            c.V0 = M.ReadU16(c.S0 + 134);
            c.V0 = c.V0 + 1u;
            M.WriteU16(c.S0 + 134, (ushort)c.V0);
            c.V1 = M.ReadU16(c.S0 + 134);
            c.V0 = M.ReadU16(c.S0 + 48);
            uint var_V0_81 = c.V0;
            uint var_V1_81 = c.V1;
            c.V0 = (var_V0_81 < var_V1_81) ? 1u : 0u;
            if (c.V0 != c.Zero)
            {
                c.A0 = c.S0;
                c.RA = 2149217924u;
                /*jal RCEN.DestroyEntity_rcen*/ SoTN_rcen.DestroyEntity_rcen(c, m);
            }
        L32:
            c.RA = M.ReadU32(c.SP + 72);
            c.S3 = M.ReadU32(c.SP + 68);
            c.S2 = M.ReadU32(c.SP + 64);
            c.S1 = M.ReadU32(c.SP + 60);
            c.S0 = M.ReadU32(c.SP + 56);
            c.SP = c.SP + 80;
        }
        /// <summary>
        /// Entry for a text box entity. S0 is the entity, +44 its state, +124 a pointer whose first
        /// two bytes are width and height followed by text, and +48 a lifetime. It passes false to
        /// ScriptMemory.Enabled.
        /// </summary>
        public static bool RCEN_EntityMessageBox(CpuContext c, IMemory m) { if (!ScriptMemory.Enabled("rcen", m, false)) { return true; } RCEN_EntityMessageBox_Body(c, m); return false; }
        /// <summary>
        /// States below 5 jump through the table at 2149187584 - 23972, and higher states just
        /// return. An unlisted target is passed to Dispatcher.Call and the method returns at once.
        /// </summary>
        private static void RCEN_EntityMessageBox_Body(CpuContext c, IMemory m)
        {
            ScriptMemory M = new ScriptMemory(m, "rcen", 2149241568, true);
            c.SP = c.SP - 80;
            M.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;
            M.WriteU32(c.SP + 72, c.RA);
            M.WriteU32(c.SP + 68, c.S3);
            M.WriteU32(c.SP + 64, c.S2);
            M.WriteU32(c.SP + 60, c.S1);
            c.V1 = M.ReadU16(c.S0 + 44);
            c.V0 = (c.V1 < 5u) ? 1u : 0u;
            if (c.V0 == c.Zero)
            {
                c.V0 = c.V1 << 2;
            }
            else {
                c.V0 = c.V1 << 2;
                c.At = 2149187584u;
                uint var_AT = c.At;
                uint var_V0 = c.V0;
                c.At = var_AT + var_V0;
                c.V0 = M.ReadU32(c.At - 23972);
                uint target = c.V0;
                if (target <= 2149216884u)
                {
                    if (target == 2149216656u) goto L0;
                    if (target == 2149216884u) goto L1;
                }
                else {
                    if (target == 2149217360u) goto L3;
                    if (target == 2149217576u) goto L4;
                    if (target == 2149217836u) goto L7;
                }
                Dispatcher.Call(c, m, c.V0);
                return;

            // Start. Calls the routine at 2149205396 with 2149056512 + 1284, sets bit 65536 of +52
            // and toggles bit 134217728. A zero lifetime becomes 96.
            L0:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1284;
                c.RA = 2149216672u;
                Dispatcher.Call(c, m, 2149205396u);
                c.V1 = 65536u;
                c.V0 = M.ReadU32(c.S0 + 52);
                c.A0 = M.ReadU16(c.S0 + 48);
                uint var_V0_3 = c.V0;
                uint var_V1 = c.V1;
                c.V0 = var_V0_3 | var_V1;
                c.V1 = 134217728u;
                uint var_V0_4 = c.V0;
                uint var_V1_2 = c.V1;
                c.V0 = var_V0_4 ^ var_V1_2;
                if (c.A0 != c.Zero)
                {
                    M.WriteU32(c.S0 + 52, c.V0);
                }
                else {
                    M.WriteU32(c.S0 + 52, c.V0);
                    c.V0 = 96u;
                    M.WriteU16(c.S0 + 48, (ushort)c.V0);
                }
                // Asks the pointer at 2147745792 - 14408 for a chain with A0 = 4 and A1 = 3. On -1
                // the state goes back to 0 and the start is retried on the next call. Otherwise
                // the index goes to +100, bit 8388608 of +52 is set and every record gets +50 = 8.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = M.ReadU32(c.V0 - 14408);
                c.A1 = 3u;
                c.RA = 2149216736u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else {
                    c.V0 = c.A0 << 1;
                    M.WriteU16(c.S0 + 44, (ushort)c.Zero);
                    goto L8;
                }
                uint var_V0_5 = c.V0;
                uint var_A0 = c.A0;
                c.V0 = var_V0_5 + var_A0;
                c.V0 = c.V0 << 2;
                uint var_V0_6 = c.V0;
                uint var_A0_2 = c.A0;
                c.V0 = var_V0_6 + var_A0_2;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                uint var_V0_7 = c.V0;
                uint var_V1_3 = c.V1;
                c.A1 = var_V0_7 + var_V1_3;
                c.V0 = M.ReadU32(c.S0 + 52);
                c.V1 = 8388608u;
                M.WriteU32(c.S0 + 100, c.A0);
                uint var_V0_8 = c.V0;
                uint var_V1_4 = c.V1;
                c.V0 = var_V0_8 | var_V1_4;
                if (c.A1 == c.Zero)
                {
                    M.WriteU32(c.S0 + 52, c.V0);
                }
                else {
                    M.WriteU32(c.S0 + 52, c.V0);
                    c.V0 = 8u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        M.WriteU16(c.A1 + 50, (ushort)c.V0);
                        c.A1 = M.ReadU32(c.A1 + 0);
                    } while (c.A1 != c.Zero);
                }
                // Width w is read into +128 and height h into +130 from the first two bytes at
                // +124, and the pointer moves past them to the text.
                c.A0 = M.ReadU32(c.S0 + 124);
                c.V0 = M.ReadU8(c.A0 + 0);
                M.WriteU16(c.S0 + 128, (ushort)c.V0);
                c.V0 = M.ReadU32(c.S0 + 124);
                c.V1 = M.ReadU8(c.A0 + 1);
                c.V0 = c.V0 + 2u;
                M.WriteU32(c.S0 + 124, c.V0);
                M.WriteU16(c.S0 + 130, (ushort)c.V1);
                goto L8;
            L1:
                c.A0 = c.SP + 32;
                c.A1 = c.Zero;
                c.A2 = c.Zero;
                c.V0 = 384u;
                M.WriteU16(c.SP + 34, (ushort)c.V0);
                c.V0 = 64u;
                M.WriteU16(c.SP + 32, (ushort)c.Zero);
                M.WriteU16(c.SP + 36, (ushort)c.V0);
                c.V0 = M.ReadU16(c.S0 + 130);
                c.A3 = c.Zero;
                M.WriteU16(c.SP + 38, (ushort)c.V0);
                c.RA = 2149216932u;
                DialogueGlyphs.Clear(c, M);
                c.V1 = M.ReadU32(c.S0 + 100);
                c.V0 = c.V1 << 1;
                uint var_V0_9 = c.V0;
                uint var_V1_5 = c.V1;
                c.V0 = var_V0_9 + var_V1_5;
                c.V0 = c.V0 << 2;
                uint var_V0_10 = c.V0;
                uint var_V1_6 = c.V1;
                c.V0 = var_V0_10 + var_V1_6;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                uint var_V0_11 = c.V0;
                uint var_V1_7 = c.V1;
                c.A1 = var_V0_11 + var_V1_7;
                if (c.A1 == c.Zero)
                {
                    c.A2 = c.Zero;
                }
                else {
                    c.A2 = c.Zero;
                    c.A0 = 128u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        if (c.A2 != c.Zero)
                        {
                            c.V0 = 3u;
                        }
                        else {
                            c.V0 = 3u;
                            c.V0 = 6u;
                            M.WriteU8(c.A1 + 7, (byte)c.V0);
                            c.V0 = 16u;
                            M.WriteU16(c.A1 + 26, (ushort)c.V0);
                            c.V0 = M.ReadU16(c.S0 + 128);
                            c.V1 = M.ReadU16(c.S0 + 2);
                            c.V0 = c.V0 >> 1;
                            uint var_V1_8 = c.V1;
                            uint var_V0_12 = c.V0;
                            c.V1 = var_V1_8 - var_V0_12;
                            M.WriteU16(c.A1 + 8, (ushort)c.V1);
                            c.V0 = M.ReadU16(c.S0 + 130);
                            c.V1 = M.ReadU16(c.S0 + 6);
                            M.WriteU8(c.A1 + 12, (byte)c.Zero);
                            M.WriteU8(c.A1 + 13, (byte)c.A0);
                            c.V0 = c.V0 >> 1;
                            uint var_V1_9 = c.V1;
                            uint var_V0_13 = c.V0;
                            c.V1 = var_V1_9 - var_V0_13;
                            M.WriteU16(c.A1 + 10, (ushort)c.V1);
                            c.V0 = M.ReadU8(c.S0 + 128);
                            M.WriteU8(c.A1 + 24, (byte)c.V0);
                            c.V1 = M.ReadU8(c.S0 + 130);
                            c.V0 = 417u;
                            M.WriteU16(c.A1 + 14, (ushort)c.V0);
                            c.V0 = 509u;
                            M.WriteU16(c.A1 + 38, (ushort)c.V0);
                            c.V0 = 8u;
                            M.WriteU16(c.A1 + 50, (ushort)c.V0);
                            M.WriteU8(c.A1 + 25, (byte)c.V1);
                            goto L2;
                        }
                        // Later records form a frame 4 pixels outside the text: x from +2 - w/2 -
                        // 4 to +2 + w/2 + 4. Record 1 puts all four y values at +6 - h/2 - 4, and
                        // later ones at +6 + h/2 + 4, giving zero-height strips. For x 128, w 64,
                        // y 100, h 16 the frame spans x 92 to 164 at y 88 and 112.
                        M.WriteU8(c.A1 + 7, (byte)c.V0);
                        c.V1 = M.ReadU16(c.S0 + 128);
                        c.V0 = M.ReadU16(c.S0 + 2);
                        c.V1 = c.V1 >> 1;
                        uint var_V0_14 = c.V0;
                        uint var_V1_10 = c.V1;
                        c.V0 = var_V0_14 - var_V1_10;
                        c.V0 = c.V0 - 4u;
                        M.WriteU16(c.A1 + 32, (ushort)c.V0);
                        M.WriteU16(c.A1 + 8, (ushort)c.V0);
                        c.V1 = M.ReadU16(c.S0 + 128);
                        c.V0 = M.ReadU16(c.S0 + 2);
                        M.WriteU8(c.A1 + 40, (byte)c.Zero);
                        M.WriteU8(c.A1 + 28, (byte)c.Zero);
                        M.WriteU8(c.A1 + 16, (byte)c.Zero);
                        M.WriteU8(c.A1 + 4, (byte)c.Zero);
                        M.WriteU8(c.A1 + 41, (byte)c.Zero);
                        M.WriteU8(c.A1 + 29, (byte)c.Zero);
                        M.WriteU8(c.A1 + 17, (byte)c.Zero);
                        M.WriteU8(c.A1 + 5, (byte)c.Zero);
                        M.WriteU8(c.A1 + 42, (byte)c.Zero);
                        M.WriteU8(c.A1 + 30, (byte)c.Zero);
                        M.WriteU8(c.A1 + 18, (byte)c.Zero);
                        M.WriteU8(c.A1 + 6, (byte)c.Zero);
                        c.V1 = c.V1 >> 1;
                        uint var_V0_15 = c.V0;
                        uint var_V1_11 = c.V1;
                        c.V0 = var_V0_15 + var_V1_11;
                        c.V0 = c.V0 + 4u;
                        M.WriteU16(c.A1 + 44, (ushort)c.V0);
                        M.WriteU16(c.A1 + 20, (ushort)c.V0);
                        c.V0 = 1u;
                        if (c.A2 == c.V0)
                        {
                            c.V1 = M.ReadU16(c.S0 + 130);
                            c.V0 = M.ReadU16(c.S0 + 6);
                            M.WriteU8(c.A1 + 42, (byte)c.A0);
                            M.WriteU8(c.A1 + 30, (byte)c.A0);
                            M.WriteU8(c.A1 + 18, (byte)c.A0);
                            M.WriteU8(c.A1 + 6, (byte)c.A0);
                            c.V1 = c.V1 >> 1;
                            uint var_V0_16 = c.V0;
                            uint var_V1_12 = c.V1;
                            c.V0 = var_V0_16 - var_V1_12;
                            c.V0 = c.V0 - 4u;
                        }
                        else {
                            c.V1 = M.ReadU16(c.S0 + 130);
                            c.V0 = M.ReadU16(c.S0 + 6);
                            M.WriteU8(c.A1 + 41, (byte)c.A0);
                            M.WriteU8(c.A1 + 29, (byte)c.A0);
                            M.WriteU8(c.A1 + 17, (byte)c.A0);
                            M.WriteU8(c.A1 + 5, (byte)c.A0);
                            c.V1 = c.V1 >> 1;
                            uint var_V0_17 = c.V0;
                            uint var_V1_13 = c.V1;
                            c.V0 = var_V0_17 + var_V1_13;
                            c.V0 = c.V0 + 4u;
                        }
                        M.WriteU16(c.A1 + 46, (ushort)c.V0);
                        M.WriteU16(c.A1 + 34, (ushort)c.V0);
                        M.WriteU16(c.A1 + 22, (ushort)c.V0);
                        M.WriteU16(c.A1 + 10, (ushort)c.V0);
                        c.V0 = 508u;
                        M.WriteU16(c.A1 + 38, (ushort)c.V0);
                        c.V0 = 17u;
                        M.WriteU16(c.A1 + 50, (ushort)c.V0);
                    L2:
                        c.A1 = M.ReadU32(c.A1 + 0);
                        if (c.A1 == c.Zero)
                        {
                            break;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                }
                // The state advances and the frame ends.
                c.V0 = M.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1u;
                goto L6;
            // Zeroes (w/2) * h bytes of the buffer at 2148007936 - 4124. With w 64 and h 16 that
            // is 32 * 16 = 512 bytes. The halfword at SP+40 is zeroed before the text.
            L3:
                c.V0 = M.ReadU16(c.S0 + 128);
                c.V1 = M.ReadU16(c.S0 + 130);
                c.V0 = c.V0 >> 1;
                uint var_V0_18 = c.V0;
                uint var_V1_14 = c.V1;
                long temp_HL = (long)(int)var_V0_18 * (long)(int)var_V1_14;
                c.LO = (uint)temp_HL;
                c.HI = (uint)(temp_HL >> 32);
                c.S2 = 2148007936u;
                c.S2 = c.S2 - 4124;
                c.S1 = c.S2;
                c.A0 = M.ReadU32(c.S0 + 124);
                c.A2 = c.Zero;
                c.V0 = c.LO;
                if ((int)c.V0 <= 0)
                {
                    M.WriteU16(c.SP + 40, (ushort)c.Zero);
                }
                else {
                    M.WriteU16(c.SP + 40, (ushort)c.Zero);
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        M.WriteU8(c.S1 + 0, (byte)c.Zero);
                        c.V0 = M.ReadU16(c.S0 + 128);
                        c.V1 = M.ReadU16(c.S0 + 130);
                        c.V0 = c.V0 >> 1;
                        uint var_V0_19 = c.V0;
                        uint var_V1_15 = c.V1;
                        long temp_HL_2 = (long)(int)var_V0_19 * (long)(int)var_V1_15;
                        c.LO = (uint)temp_HL_2;
                        c.HI = (uint)(temp_HL_2 >> 32);
                        c.A2 = c.A2 + 1u;
                        c.V0 = c.LO;
                        uint var_A2 = c.A2;
                        uint var_V0_20 = c.V0;
                        c.V0 = ((int)var_A2 < (int)var_V0_20) ? 1u : 0u;
                        if (c.V0 == c.Zero)
                        {
                            break;
                        }
                        c.S1 = c.S1 + 1;
                    }
                    c.S1 = c.S1 + 1;
                    c.S1 = c.S2;
                }
                // Text loop. A 0 ends it. A 1 moves the write position to buffer + w * 8 and
                // zeroes SP+40: with w/2 bytes per row this is row 16, so w = 64 gives buffer +
                // 512. Each other byte is handed to the routine at 2149212832 with A3 = w/2, and
                // its V0 becomes the next text pointer.
                c.S3 = 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = M.ReadU8(c.A0 + 0);
                    if (c.V0 == c.Zero)
                    {
                        c.A1 = c.Zero;
                        break;
                    }
                    c.A1 = c.Zero;
                    if (c.V0 != c.S3)
                    {
                        c.A1 = c.SP + 40;
                    }
                    else {
                        c.A1 = c.SP + 40;
                        c.V0 = M.ReadU16(c.S0 + 128);
                        c.A0 = c.A0 + 1;
                        M.WriteU16(c.SP + 40, (ushort)c.Zero);
                        c.V0 = c.V0 << 3;
                        uint var_S2 = c.S2;
                        uint var_V0_21 = c.V0;
                        c.S1 = var_S2 + var_V0_21;
                        continue;
                    }
                    c.A3 = M.ReadU16(c.S0 + 128);
                    c.A2 = c.S1;
                    c.A3 = c.A3 >> 1;
                    c.RA = 2149217520u;
                    Dispatcher.Call(c, m, 2149212832u);
                    c.A0 = c.V0;
                }
                // LoadTPage gets the buffer with 384, w and h on the stack, and L5 then zeroes the
                // step counter at +134 and advances the state.
                c.A0 = c.S2;
                c.V0 = 384u;
                M.WriteU32(c.SP + 16, c.V0);
                c.V0 = M.ReadU16(c.S0 + 128);
                c.A2 = c.Zero;
                M.WriteU32(c.SP + 20, c.V0);
                c.V0 = M.ReadU16(c.S0 + 130);
                c.A3 = c.Zero;
                M.WriteU32(c.SP + 24, c.V0);
                c.RA = 2149217568u;
                /*jal SoTN_main.LoadTPage*/ SoTN_main.LoadTPage(c, m);
                goto L5;
            // Opens the box over 8 calls. With step t = +134 and d = (h + 8) * t / 8 rounded
            // toward zero, the first record's bottom is set to its +10 + d and later records' tops
            // to their +34 - d. Each record's colour drops by 16 per call. For h 16 and t 3, d is
            // 9.
            L4:
                c.V0 = M.ReadU16(c.S0 + 134);
                c.V1 = M.ReadU32(c.S0 + 100);
                c.V0 = c.V0 + 1u;
                M.WriteU16(c.S0 + 134, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                uint var_V0_22 = c.V0;
                uint var_V1_16 = c.V1;
                c.V0 = var_V0_22 + var_V1_16;
                c.V0 = c.V0 << 2;
                uint var_V0_23 = c.V0;
                uint var_V1_17 = c.V1;
                c.V0 = var_V0_23 + var_V1_17;
                c.V0 = c.V0 << 2;
                c.At = 2148007936u;
                uint var_AT_2 = c.At;
                uint var_V0_24 = c.V0;
                c.At = var_AT_2 + var_V0_24;
                c.A1 = M.ReadU32(c.At + 28652);
                if (c.A1 == c.Zero)
                {
                    c.A2 = c.Zero;
                }
                else {
                    c.A2 = c.Zero;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        if (c.A2 == c.Zero)
                        {
                            c.V0 = M.ReadU16(c.S0 + 130);
                            c.V1 = M.ReadU16(c.S0 + 134);
                            c.V0 = c.V0 + 8u;
                            long temp_HL_3 = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)temp_HL_3;
                            c.HI = (uint)(temp_HL_3 >> 32);
                            c.V0 = c.LO;
                            if ((int)c.V0 < 0)
                            {
                                c.V0 = c.V0 + 7;
                            }
                            c.V0 = (uint)((int)c.V0 >> 3);
                            c.V1 = M.ReadU16(c.A1 + 10);
                            c.A0 = M.ReadU8(c.A1 + 18);
                            uint var_V1_18 = c.V1;
                            uint var_V0_25 = c.V0;
                            c.V1 = var_V1_18 + var_V0_25;
                            c.A0 = c.A0 - 16;
                            M.WriteU16(c.A1 + 46, (ushort)c.V1);
                            M.WriteU16(c.A1 + 34, (ushort)c.V1);
                            M.WriteU8(c.A1 + 18, (byte)c.A0);
                            M.WriteU8(c.A1 + 6, (byte)c.A0);
                        }
                        else {
                            c.V0 = M.ReadU16(c.S0 + 130);
                            c.V1 = M.ReadU16(c.S0 + 134);
                            c.V0 = c.V0 + 8u;
                            long temp_HL_4 = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)temp_HL_4;
                            c.HI = (uint)(temp_HL_4 >> 32);
                            c.V0 = c.LO;
                            if ((int)c.V0 < 0)
                            {
                                c.V0 = c.V0 + 7;
                            }
                            c.V0 = (uint)((int)c.V0 >> 3);
                            c.V1 = M.ReadU16(c.A1 + 34);
                            c.A0 = M.ReadU8(c.A1 + 41);
                            uint var_V1_19 = c.V1;
                            uint var_V0_26 = c.V0;
                            c.V1 = var_V1_19 - var_V0_26;
                            c.A0 = c.A0 - 16;
                            M.WriteU16(c.A1 + 22, (ushort)c.V1);
                            M.WriteU16(c.A1 + 10, (ushort)c.V1);
                            M.WriteU8(c.A1 + 41, (byte)c.A0);
                            M.WriteU8(c.A1 + 29, (byte)c.A0);
                        }
                        c.A1 = M.ReadU32(c.A1 + 0);
                        if (c.A1 == c.Zero)
                        {
                            break;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                }
                // Only after the eighth step does the state advance. Until then the frame ends
                // with the state unchanged.
                c.V1 = M.ReadU16(c.S0 + 134);
                c.V0 = 8u;
                if (c.V1 != c.V0)
                {
                    goto L8;
                }
            L5:
                c.V0 = M.ReadU16(c.S0 + 44);
                M.WriteU16(c.S0 + 134, (ushort)c.Zero);
                c.V0 = c.V0 + 1u;
            L6:
                M.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto L8;
            // Shows the chain's first record by zeroing its +50 (index * 52 + 2148007936 + 28702)
            // and counts +134 up. The entity is destroyed once the count exceeds the lifetime at
            // +48, so 96 gives 97 calls.
            L7:
                c.V1 = M.ReadU32(c.S0 + 100);
                c.V0 = c.V1 << 1;
                uint var_V0_27 = c.V0;
                uint var_V1_20 = c.V1;
                c.V0 = var_V0_27 + var_V1_20;
                c.V0 = c.V0 << 2;
                uint var_V0_28 = c.V0;
                uint var_V1_21 = c.V1;
                c.V0 = var_V0_28 + var_V1_21;
                c.V0 = c.V0 << 2;
                c.At = 2148007936u;
                uint var_AT_3 = c.At;
                uint var_V0_29 = c.V0;
                c.At = var_AT_3 + var_V0_29;
                M.WriteU16(c.At + 28702, (ushort)c.Zero);
                c.V0 = M.ReadU16(c.S0 + 134);
                c.V0 = c.V0 + 1u;
                M.WriteU16(c.S0 + 134, (ushort)c.V0);
                c.V1 = M.ReadU16(c.S0 + 134);
                c.V0 = M.ReadU16(c.S0 + 48);
                uint var_V0_30 = c.V0;
                uint var_V1_22 = c.V1;
                c.V0 = var_V0_30 < var_V1_22 ? 1u : 0u;
                if (c.V0 != c.Zero)
                {
                    c.A0 = c.S0;
                    c.RA = 2149217924u;
                    /*jal RCEN.DestroyEntity_rcen*/ SoTN_rcen.DestroyEntity_rcen(c, m);
                }
            }
        // Shared exit: restores RA and S0 through S3 from the 80-byte frame and releases it.
        L8:
            c.RA = M.ReadU32(c.SP + 72);
            c.S3 = M.ReadU32(c.SP + 68);
            c.S2 = M.ReadU32(c.SP + 64);
            c.S1 = M.ReadU32(c.SP + 60);
            c.S0 = M.ReadU32(c.SP + 56);
            c.SP = c.SP + 80;
        }
    }
}
