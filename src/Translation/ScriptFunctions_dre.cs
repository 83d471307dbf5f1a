namespace Recompiled.Translation
{
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;

    public static partial class ScriptFunctions_dre
    {
        /// <summary>
        /// Each public entry here follows one pattern. When ScriptMemory.Enabled reports the "dre"
        /// stage off, it returns true and touches nothing; otherwise it runs the body and returns
        /// false. Shared dialogue state sits at fixed offsets from 2149187584, and these comments
        /// name those fields by offset alone, as "+16102". Entity and record fields are written
        /// "entity +44" and "record +50".
        /// </summary>
        public static bool CutsceneUnk1_dre(CpuContext c, IMemory m)
        {
            if (!ScriptMemory.Enabled("dre", m, true)) return true;
            CutsceneUnk1_dre_Body(c, m);
            return false;
        }

        /// <summary>
        /// Resets the text cursor for a fresh box. The x cursor +16098 and line start +16100 become
        /// 2. The line index +16102, +16106 and the wait byte +16110 become 0. The per-glyph wait
        /// +16111 becomes 8. The line y +16094 is derived from +16096.
        /// </summary>
        private static void CutsceneUnk1_dre_Body(CpuContext c, IMemory m)
        {
            var g = new ScriptMemory(m, "dre", 2149203672u, true);
            c.V0 = 2u;
            c.At = 2149187584u;
            g.WriteU16(c.At + 16100u, (ushort)c.V0);
            c.At = 2149187584u;
            g.WriteU16(c.At + 16098u, (ushort)c.V0);
            c.V0 = 2149187584u;
            // +16096 is read before the zero writes below, and only +16094 depends on it.
            c.V0 = g.ReadU16(c.V0 + 16096u);
            c.V1 = 8u;
            c.At = 2149187584u;
            g.WriteU16(c.At + 16102u, 0);
            c.At = 2149187584u;
            g.WriteU16(c.At + 16106u, 0);
            c.At = 2149187584u;
            g.WriteU8(c.At + 16110u, 0);
            c.At = 2149187584u;
            g.WriteU8(c.At + 16111u, (byte)c.V1);
            // Text starts 20 past the box origin: +16096 = 100 gives +16094 = 120. The sum is
            // truncated to 16 bits.
            c.V0 = c.V0 + 20u;
            c.At = 2149187584u;
            g.WriteU16(c.At + 16094u, (ushort)c.V0);
        }

        public static bool SetCutsceneScript_dre(CpuContext c, IMemory m)
        {
            if (!ScriptMemory.Enabled("dre", m, true)) return true;
            SetCutsceneScript_dre_Body(c, m);
            return false;
        }

        /// <summary>
        /// Loads a dialogue script and lays out the record chain the box uses. On success +16144
        /// holds the allocated slot, +16088 the script pointer, and V0 is 1. On failure +16144 and
        /// V0 are both 0. Callers test only the low byte of V0.
        /// </summary>
        private static void SetCutsceneScript_dre_Body(CpuContext c, IMemory m)
        {
            var g = new ScriptMemory(m, "dre", 2149203672u, true);
            // The caller's script address goes through DialogueScripts.ResolveStart first.
            // Everything below uses the resolved address, kept in S1 across the call.
            c.A0 = DialogueScripts.ResolveStart("dre", c.A0, m);
            // The 32-byte frame holds S0, S1 and RA. Every path leaves through L_Exit, which
            // restores them from the same slots.
            c.SP = c.SP - 32u;
            g.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            // Calls the routine whose address is stored at 2147745792 - 14408, with A0 = 6 and A1
            // = 7. Its result is used as a 16-bit slot index, and -1 means nothing was allocated.
            c.A0 = 6u;
            c.V0 = 2147745792u;
            c.V0 = g.ReadU32(c.V0 - 14408u);
            c.A1 = 7u;
            g.WriteU32(c.SP + 24u, c.RA);
            g.WriteU32(c.SP + 16u, c.S0);
            c.RA = 2149140464u;
            Dispatcher.Call(c, m, c.V0);
            c.S0 = 2149187584u;
            c.S0 = c.S0 + 16144u;
            // Sign-extends the low 16 bits, so 0xFFFF becomes 0xFFFFFFFF and compares equal to V1
            // = -1.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = uint.MaxValue;
            if (c.V0 != c.V1)
            {
                g.WriteU32(c.S0, c.V0);
            }
            else
            {
                // On failure +16144 ends up 0, not -1, and V0 = 0 tells the caller nothing was set
                // up.
                g.WriteU32(c.S0, c.V0);
                g.WriteU32(c.S0, 0u);
                c.V0 = 0u;
                goto L_Exit;
            }
            // Success path. +16148 = 0 keeps the timed routine at L_CheckScriptRun idle until
            // SetCutsceneEnd_dre sets it to 1. +16140 and +16136 start at -1, so CutsceneSkip
            // leaves them alone until a slot is stored there.
            c.At = 2149187584u;
            g.WriteU32(c.At + 16088u, c.S1);
            c.At = 2149187584u;
            g.WriteU16(c.At + 16148u, 0);
            c.At = 2149187584u;
            g.WriteU32(c.At + 16140u, c.V1);
            c.At = 2149187584u;
            g.WriteU32(c.At + 16136u, c.V1);
            c.RA = 2149140544u;
            // Text state is reset before the records are filled, so +16094 and the cursor are
            // ready when CutsceneUnk4 runs.
            SoTN_dre.CutsceneUnk1_dre(c, m);
            // Record address = slot * 52 + (2148007936 + 28652), since ((s * 2 + s) * 4 + s) * 4 =
            // 52s. Slot 3 lands 156 past the base. The same formula appears wherever a slot
            // becomes a record pointer.
            c.V1 = g.ReadU32(c.S0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.V0 = c.V0 + c.V1;
            c.At = 2149187584u;
            // +16112 to +16132 receive the first six record addresses in chain order, and each
            // record's first word links to the next. CutsceneUnk4 and ScaleCutsceneAvatar use the
            // first five as text lines (+16112 + 4 * line). The sixth, at +16132, is the record
            // the speaker opcode L_801954F0 fills.
            g.WriteU32(c.At + 16112u, c.V0);
            c.V1 = g.ReadU32(c.V0);
            c.A2 = 8u;
            // Record +50 is set to 8 on every record here. EntityRelicOrb_dre treats 8 in +50 as a
            // free record when it places sparkles.
            g.WriteU16(c.V0 + 50u, (ushort)c.A2);
            c.At = 2149187584u;
            g.WriteU32(c.At + 16116u, c.V1);
            c.V0 = g.ReadU32(c.V1);
            g.WriteU16(c.V1 + 50u, (ushort)c.A2);
            c.At = 2149187584u;
            g.WriteU32(c.At + 16120u, c.V0);
            c.V1 = g.ReadU32(c.V0);
            g.WriteU16(c.V0 + 50u, (ushort)c.A2);
            c.At = 2149187584u;
            g.WriteU32(c.At + 16124u, c.V1);
            c.A0 = g.ReadU32(c.V1);
            g.WriteU16(c.V1 + 50u, (ushort)c.A2);
            c.At = 2149187584u;
            g.WriteU32(c.At + 16128u, c.A0);
            c.A1 = g.ReadU32(c.A0);
            c.V0 = 1u;
            g.WriteU16(c.A0 + 50u, (ushort)c.A2);
            c.At = 2149187584u;
            g.WriteU32(c.At + 16132u, c.A1);
            // The sixth record gets +7 = 4. The seventh gets four colour groups 12 bytes apart
            // (+4, +16, +28, +40), with first byte 0xFF and the other two 0. Its corners are
            // +8/+32 = 4 and +20/+44 = 0xF8.
            c.V1 = g.ReadU32(c.A1);
            c.A0 = 4u;
            g.WriteU8(c.A1 + 7u, (byte)c.A0);
            c.A0 = 3u;
            g.WriteU16(c.A1 + 50u, (ushort)c.A2);
            c.A1 = 0xFFu;
            g.WriteU8(c.V1 + 7u, (byte)c.A0);
            c.A0 = 4u;
            g.WriteU8(c.V1 + 40u, (byte)c.A1);
            g.WriteU8(c.V1 + 28u, (byte)c.A1);
            g.WriteU8(c.V1 + 16u, (byte)c.A1);
            g.WriteU8(c.V1 + 4u, (byte)c.A1);
            g.WriteU8(c.V1 + 41u, 0);
            g.WriteU8(c.V1 + 29u, 0);
            g.WriteU8(c.V1 + 17u, 0);
            g.WriteU8(c.V1 + 5u, 0);
            g.WriteU8(c.V1 + 42u, 0);
            g.WriteU8(c.V1 + 30u, 0);
            g.WriteU8(c.V1 + 18u, 0);
            g.WriteU8(c.V1 + 6u, 0);
            g.WriteU16(c.V1 + 32u, (ushort)c.A0);
            g.WriteU16(c.V1 + 8u, (ushort)c.A0);
            c.A0 = 0xF8u;
            g.WriteU16(c.V1 + 44u, (ushort)c.A0);
            g.WriteU16(c.V1 + 20u, (ushort)c.A0);
            c.A0 = 0x1FDu;
            g.WriteU16(c.V1 + 38u, (ushort)c.A0);
            g.WriteU16(c.V1 + 50u, (ushort)c.A2);
            // This walk reaches the eighth record of the chain, two links past the six kept in the
            // table.
            c.V1 = g.ReadU32(c.V1);
            c.A0 = 1u;
            g.WriteU8(c.V1 + 7u, (byte)c.A0);
            c.A0 = 3u;
            g.WriteU16(c.V1 + 8u, (ushort)c.A0);
            c.A0 = 0x2Fu;
            g.WriteU16(c.V1 + 10u, (ushort)c.A0);
            c.A0 = 0x4Au;
            g.WriteU8(c.V1 + 13u, (byte)c.A0);
            c.A0 = 0x1FCu;
            g.WriteU8(c.V1 + 6u, (byte)c.A1);
            g.WriteU8(c.V1 + 5u, (byte)c.A1);
            g.WriteU8(c.V1 + 4u, (byte)c.A1);
            g.WriteU16(c.V1 + 38u, (ushort)c.A0);
            g.WriteU16(c.V1 + 50u, (ushort)c.A2);
L_Exit:
            c.RA = g.ReadU32(c.SP + 24u);
            c.S1 = g.ReadU32(c.SP + 20u);
            c.S0 = g.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        public static bool CutsceneUnk3_dre(CpuContext c, IMemory m)
        {
            // Unlike most entries here, this one passes dialogue: false to ScriptMemory.Enabled.
            if (!ScriptMemory.Enabled("dre", m, dialogue: false)) return true;
            CutsceneUnk3_dre_Body(c, m);
            return false;
        }

        private static void CutsceneUnk3_dre_Body(CpuContext c, IMemory m)
        {
            var g = new ScriptMemory(m, "dre", 2149203672u, true);
            // The frame holds only RA (at SP+24); the rectangle occupies SP+16..SP+23.
            c.SP = c.SP - 32u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = c.A0 << 1; // sll
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 384u;
            g.WriteU16(c.SP + 18u, (ushort)c.V0);
            c.V0 = 64u;
            g.WriteU16(c.SP + 20u, (ushort)c.V0);
            c.V0 = 12u;
            c.A0 = c.SP + 16u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            g.WriteU32(c.SP + 24u, c.RA);
            g.WriteU16(c.SP + 16u, 0);
            g.WriteU16(c.SP + 22u, (ushort)c.V0);
            c.RA = 2149140952u;
            DialogueGlyphs.Clear(c, g);
            c.RA = g.ReadU32(c.SP + 24u);
            c.SP = c.SP + 32u;
        }

        public static bool CutsceneUnk4_dre(CpuContext c, IMemory m)
        {
            if (!ScriptMemory.Enabled("dre", m, true)) return true;
            CutsceneUnk4_dre_Body(c, m);
            return false;
        }

        /// <summary>
        /// Prepares the record for text line +16102. It clears that row through CutsceneUnk3,
        /// points the record's texture window at the row, and places it at the cursor.
        /// </summary>
        private static void CutsceneUnk4_dre_Body(CpuContext c, IMemory m)
        {
            var g = new ScriptMemory(m, "dre", 2149203672u, true);
            // PrepareLine runs before this function's stack frame is pushed, and BeginLine runs
            // after it is popped.
            DialogueGlyphs.PrepareLine(c, g);
            c.SP = c.SP - 24u;
            g.WriteU32(c.SP + 16u, c.S0);
            c.S0 = 2149187584u;
            c.S0 = c.S0 + 16102u;
            g.WriteU32(c.SP + 20u, c.RA);
            c.A0 = (uint)(short)g.ReadU16(c.S0);
            c.RA = 2149141000u;
            SoTN_dre.CutsceneUnk3_dre(c, m);
            // Line record = *(+16102 + 10 + 4 * line) = *(+16112 + 4 * line). The newline opcode
            // keeps the line in 0..4, inside the five-entry table.
            c.V0 = (uint)(short)g.ReadU16(c.S0);
            c.V0 = c.V0 << 2;
            c.V0 = c.S0 + c.V0;
            c.V1 = g.ReadU32(c.V0 + 10u);
            c.V0 = 16u;
            g.WriteU16(c.V1 + 26u, (ushort)c.V0);
            c.V0 = 2149187584u;
            // +14 comes from +16108, which the speaker opcode sets per actor. y comes from +16094
            // and x from +16092 + 4.
            c.V0 = g.ReadU16(c.V0 + 16108u);
            g.WriteU16(c.V1 + 14u, (ushort)c.V0);
            c.V0 = 2149187584u;
            c.V0 = g.ReadU16(c.V0 + 16094u);
            g.WriteU8(c.V1 + 12u, 0);
            g.WriteU16(c.V1 + 10u, (ushort)c.V0);
            c.V0 = 2149187584u;
            c.V0 = g.ReadU16(c.V0 + 16092u);
            c.V0 = c.V0 + 4u;
            g.WriteU16(c.V1 + 8u, (ushort)c.V0);
            c.A0 = (uint)(short)g.ReadU16(c.S0);
            // +24/+25 = 0xC0 and 0x0C; 0x0C equals the 12-unit row height cleared above.
            c.V0 = 0xC0u;
            g.WriteU8(c.V1 + 24u, (byte)c.V0);
            c.V0 = 0xCu;
            g.WriteU8(c.V1 + 25u, (byte)c.V0);
            c.V0 = 0x1FFu;
            g.WriteU16(c.V1 + 38u, (ushort)c.V0);
            g.WriteU16(c.V1 + 50u, 0);
            c.V0 = c.A0 << 1; // sll
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - 128u;
            g.WriteU8(c.V1 + 13u, (byte)c.V0);
            c.RA = g.ReadU32(c.SP + 20u);
            c.S0 = g.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            DialogueGlyphs.BeginLine(g);
        }

        public static bool DrawCutsceneActorName_dre(CpuContext c, IMemory m)
        {
            if (!ScriptMemory.Enabled("dre", m, true)) return true;
            DrawCutsceneActorName_dre_Body(c, m);
            return false;
        }

        /// <summary>
        /// Lays out the speaker's name. The low 16 bits of A0 index the string pointer table at
        /// 2149056512 + 2360. It counts the glyphs, allocates that many records and fills one per
        /// drawn byte. A1 is the calling entity, destroyed if allocation fails.
        /// </summary>
        private static void DrawCutsceneActorName_dre_Body(CpuContext c, IMemory m)
        {
            var g = new ScriptMemory(m, "dre", 2149203672u, true);
            c.SP = c.SP - 32u;
            g.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A1;
            g.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V0 = c.S0 & 0xFFFFu;
            c.V0 = c.V0 << 2;
            c.A1 = 0u;
            g.WriteU32(c.SP + 24u, c.RA);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A2 = g.ReadU32(c.At + 2360u);
            c.V0 = 0xFFu;
            // Counting rule: 0xFF followed by 0 ends the name, and 0xFF followed by any other byte
            // counts once for the pair. A plain 0 is not counted; every other byte counts. The
            // bytes 41 00 42 FF 00 count 2.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = g.ReadU8(c.A2);
                if (c.V1 != c.V0)
                {
                    c.A2 = c.A2 + 1u;
                }
                else
                {
                    c.A2 = c.A2 + 1u;
                    c.V1 = g.ReadU8(c.A2);
                    if (c.V1 == 0u)
                    {
                        c.A2 = c.A2 + 1u;
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                if (c.V1 != 0u)
                {
                    c.A1 = c.A1 + 1u;
                }
            }
            c.A0 = 6u;
            c.V0 = 2147745792u;
            c.V0 = g.ReadU32(c.V0 - 14408u);
            // The count goes in A1 as a 16-bit value, with A0 = 6 as in SetCutsceneScript.
            c.A1 = c.A1 & 65535u; // andi
            c.RA = 2149141276u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            // On -1 the calling entity (S1) is destroyed and nothing is laid out.
            if (c.A1 != c.V0)
            {
                c.V0 = c.A1 << 1;
            }
            else
            {
                c.V0 = c.A1 << 1;
                c.A0 = c.S1;
                c.RA = 2149141304u;
                SoTN_dre.DestroyEntity_dre(c, m);
                goto L_Exit;
            }
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A0 = c.V0 + c.V1;
            c.V1 = 2149187584u;
            c.V1 = c.V1 + 16140u;
            c.V0 = c.S0 & 0xFFFFu;
            c.V0 = c.V0 << 2;
            // The name's slot goes to +16140, the field that CutsceneSkip and the close opcode
            // L_80195628 pass on for freeing.
            g.WriteU32(c.V1, c.A1);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A2 = g.ReadU32(c.At + 2360u);
            // The second pass starts at x 56 (0x38). A 0 byte moves x by 4 without using a record.
            // Any other byte takes the next record and moves x by 8. The pass ends with the record
            // chain, not at the terminator.
            if (c.A0 == 0u)
            {
                c.A3 = 0x38u;
            }
            else
            {
                c.A3 = 0x38u;
                c.T4 = 6u;
                c.T3 = 0x1Eu;
                c.T2 = 0x196u;
                c.T1 = 0x1FFu;
                c.A1 = 8u;
                // T0 = +16140 - 0x2C = +16096, so each glyph's y is +16096 + 6.
                c.T0 = c.V1 - 0x2Cu;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V1 = g.ReadU8(c.A2);
                    if (c.V1 != 0u)
                    {
                        c.A2 = c.A2 + 1u;
                    }
                    else
                    {
                        c.A2 = c.A2 + 1u;
                        c.A3 = c.A3 + 4u;
                        continue;
                    }
                    // The glyph cell comes from the byte: U = (b & 0x0F) * 8 and V = (b & 0xF0) /
                    // 2. 0x4A gives U 80, V 32. +24/+25 = 8 give each cell 8 by 8.
                    c.V0 = c.V1 & 0xFu;
                    c.V0 = c.V0 << 3;
                    g.WriteU8(c.A0 + 12u, (byte)c.V0);
                    c.V0 = c.V1 & 0xF0u;
                    c.V0 = c.V0 >> 1;
                    g.WriteU8(c.A0 + 7u, (byte)c.T4);
                    g.WriteU16(c.A0 + 26u, (ushort)c.T3);
                    g.WriteU16(c.A0 + 14u, (ushort)c.T2);
                    g.WriteU8(c.A0 + 13u, (byte)c.V0);
                    g.WriteU8(c.A0 + 25u, (byte)c.A1);
                    g.WriteU8(c.A0 + 24u, (byte)c.A1);
                    g.WriteU16(c.A0 + 38u, (ushort)c.T1);
                    g.WriteU16(c.A0 + 50u, (ushort)c.A1);
                    g.WriteU16(c.A0 + 8u, (ushort)c.A3);
                    c.V0 = g.ReadU16(c.T0);
                    c.A3 = c.A3 + 8u;
                    c.V0 = c.V0 + 6u;
                    g.WriteU16(c.A0 + 10u, (ushort)c.V0);
                    c.A0 = g.ReadU32(c.A0);
                } while (c.A0 != 0u);
            }
L_Exit:
            c.RA = g.ReadU32(c.SP + 24u);
            c.S1 = g.ReadU32(c.SP + 20u);
            c.S0 = g.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        public static bool SetCutsceneEnd_dre(CpuContext c, IMemory m)
        {
            if (!ScriptMemory.Enabled("dre", m, true)) return true;
            SetCutsceneEnd_dre_Body(c, m);
            return false;
        }

        /// <summary>
        /// Arms the timed track. +16152 = A0 + 0x100000, the same bias the script jump opcodes add
        /// to their 16-bit targets. The frame counter +16150 restarts at 0, and +16148 = 1 enables
        /// the track.
        /// </summary>
        private static void SetCutsceneEnd_dre_Body(CpuContext c, IMemory m)
        {
            var g = new ScriptMemory(m, "dre", 2149203672u, true);
            c.V0 = 0x100000u;
            c.A0 = c.A0 + c.V0;
            c.V0 = 1u;
            c.At = 2149187584u;
            g.WriteU32(c.At + 16152u, c.A0);
            c.At = 2149187584u;
            g.WriteU16(c.At + 16150u, 0);
            c.At = 2149187584u;
            g.WriteU16(c.At + 16148u, (ushort)c.V0);
        }

        public static bool CutsceneRun_dre(CpuContext c, IMemory m)
        {
            if (!ScriptMemory.Enabled("dre", m, true)) return true;
            CutsceneRun_dre_Body(c, m);
            return false;
        }

        /// <summary>
        /// Timed track interpreter. Each entry is a big-endian 16-bit frame number, an opcode byte
        /// and an operand byte. All entries whose frame has been reached run in order within one
        /// call.
        /// </summary>
        private static void CutsceneRun_dre_Body(CpuContext c, IMemory m)
        {
            var g = new ScriptMemory(m, "dre", 2149203672u, true);
            c.SP = c.SP - 40u;
            c.A0 = 2149187584u;
            c.A0 = c.A0 + 16150u;
            g.WriteU32(c.SP + 32u, c.RA);
            g.WriteU32(c.SP + 28u, c.S3);
            g.WriteU32(c.SP + 24u, c.S2);
            g.WriteU32(c.SP + 20u, c.S1);
            g.WriteU32(c.SP + 16u, c.S0);
            // The frame counter +16150 is bumped first. Once it reaches 0xFFFF the track stops
            // (+16148 = 0) without reading an entry, so the counter never wraps to 0.
            c.V0 = g.ReadU16(c.A0);
            c.V0 = c.V0 + 1u;
            g.WriteU16(c.A0, (ushort)c.V0);
            c.V1 = g.ReadU16(c.A0);
            c.V0 = 0xFFFEu;
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.S1 = c.A0 + 2u;
                goto L_RunScript;
            }
            c.S1 = c.A0 + 2u;
            c.At = 2149187584u;
            g.WriteU16(c.At + 16148u, 0);
            goto L_Exit;
L_StoreScriptPtr:
            Interrupts.Poll(c, m);
            g.WriteU32(c.S1, c.A1);
            goto L_Exit;
// Undoes this call's increment, so an entry that is waiting on a flag holds the frame counter in
// place.
L_CountDown:
            Interrupts.Poll(c, m);
            c.V0 = g.ReadU16(c.S3);
            g.WriteU32(c.S1, c.A1);
            c.V0 = c.V0 - 1u;
            g.WriteU16(c.S3, (ushort)c.V0);
            goto L_Exit;
// S3 keeps the counter address for L_CountDown; S2 = 1 is the bit seed for the flag opcodes.
L_RunScript:
            c.S3 = c.A0;
            c.S2 = 1u;
            // The loop only leaves through L_StoreScriptPtr or L_CountDown. A track therefore
            // needs an entry whose frame lies ahead of the counter after the last entry meant to
            // run.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = g.ReadU32(c.S1);
                c.V1 = g.ReadU16(c.S1 - 2u);
                c.V0 = c.A1 + 1u;
                g.WriteU32(c.S1, c.V0);
                c.A0 = g.ReadU8(c.A1);
                c.V0 = c.A1 + 2u;
                g.WriteU32(c.S1, c.V0);
                c.V0 = g.ReadU8(c.A1 + 1u);
                c.A0 = c.A0 << 8;
                c.V0 = c.V0 | c.A0;
                // Not yet due: the pointer returns to the entry start (A1), so the same entry is
                // tested next frame.
                c.V1 = (uint)(c.V1 < c.V0 ? 1 : 0);
                if (c.V1 != 0u)
                {
                    c.V0 = c.A1 + 3u;
                    goto L_StoreScriptPtr;
                }
                c.V0 = c.A1 + 3u;
                g.WriteU32(c.S1, c.V0);
                c.V1 = g.ReadU8(c.A1 + 2u);
                // Opcode 0 runs DestroyEntity on the operand's entity and refills it from five
                // more bytes. 1 runs DestroyEntity on it alone. 2 waits for a flag, 3 sets one.
                if (c.V1 == c.S2)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        if (c.V1 == 0u)
                        {
                            c.V0 = c.A1 + 4u;
                            goto L_SpawnActor;
                        }
                        c.V0 = c.A1 + 4u;
                        continue;
                    }
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        goto L_TestFlag;
                    }
                    c.V0 = 3u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = c.A1 + 4u;
                        goto L_SetFlag;
                    }
                    c.V0 = c.A1 + 4u;
                    continue;
// Entity address = operand * 188 + (2147942400 + 25304), since ((i * 3) << 4 - i) << 2 = 188i.
// Entity 2 is 376 past the base.
L_SpawnActor:
                    g.WriteU32(c.S1, c.V0);
                    c.V1 = g.ReadU8(c.A1 + 3u);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2147942400u;
                    c.V1 = c.V1 + 25304u;
                    c.S0 = c.V0 + c.V1;
                    c.A0 = c.S0;
                    c.RA = 2149141880u;
                    SoTN_dre.DestroyEntity_dre(c, m);
                    c.V1 = g.ReadU32(c.S1);
                    c.V0 = c.V1 + 1u;
                    g.WriteU32(c.S1, c.V0);
                    // The five bytes fill entity +38 = id and +40 = the word at 2149056512 + 964 +
                    // 4 * id. +2 = (b1 << 4) | b2 and +6 = (b3 << 4) | b4. The whole entry is 9
                    // bytes.
                    c.V0 = g.ReadU8(c.V1);
                    g.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    c.V0 = g.ReadU16(c.S0 + 38u);
                    c.V0 = c.V0 << 2;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = g.ReadU32(c.At + 964u);
                    g.WriteU32(c.S0 + 40u, c.V0);
                    c.V1 = g.ReadU32(c.S1);
                    c.V0 = c.V1 + 1u;
                    g.WriteU32(c.S1, c.V0);
                    c.V0 = g.ReadU8(c.V1);
                    c.V0 = c.V0 << 4;
                    g.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.V1 = g.ReadU32(c.S1);
                    c.V0 = c.V1 + 1u;
                    g.WriteU32(c.S1, c.V0);
                    c.V0 = g.ReadU8(c.V1);
                    c.V1 = g.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 | c.V1;
                    g.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.V1 = g.ReadU32(c.S1);
                    c.V0 = c.V1 + 1u;
                    g.WriteU32(c.S1, c.V0);
                    c.V0 = g.ReadU8(c.V1);
                    c.V0 = c.V0 << 4;
                    g.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    c.V1 = g.ReadU32(c.S1);
                    c.V0 = c.V1 + 1u;
                    g.WriteU32(c.S1, c.V0);
                    c.V0 = g.ReadU8(c.V1);
                    c.V1 = g.ReadU16(c.S0 + 6u);
                    c.V0 = c.V0 | c.V1;
                    g.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    continue;
                }
                c.V0 = c.A1 + 4u;
                g.WriteU32(c.S1, c.V0);
                c.V0 = g.ReadU8(c.A1 + 3u);
                c.A0 = c.V0 << 1;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 4;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 << 2;
                c.V0 = 2147942400u;
                c.V0 = c.V0 + 25304u;
                c.A0 = c.A0 + c.V0;
                c.RA = 2149142132u;
                SoTN_dre.DestroyEntity_dre(c, m);
                continue;
// Flag wait on bit (operand & 31) of +16260. While the bit is clear, L_CountDown rewinds the entry
// and holds the counter. Once it is set, the bit is cleared and the entry is consumed.
L_TestFlag:
                c.V0 = 2149187584u;
                c.V0 = g.ReadU32(c.V0 + 16152u);
                c.V1 = 2149187584u;
                c.V1 = g.ReadU32(c.V1 + 16260u);
                c.V0 = g.ReadU8(c.V0);
                c.V0 = c.V1 >> ((int)c.V0 & 31);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.A1 + 4u;
                    goto L_CountDown;
                }
                c.V0 = c.A1 + 4u;
                g.WriteU32(c.S1, c.V0);
                c.V0 = g.ReadU8(c.A1 + 3u);
                // 1 << (operand & 31), inverted, clears only that bit.
                c.V0 = c.S2 << ((int)c.V0 & 31);
                c.V0 = ~c.V0;
                c.V0 = c.V0 & c.V1;
                c.At = 2149187584u;
                g.WriteU32(c.At + 16260u, c.V0);
                continue;
// Sets a flag: +16260 |= 1 << (operand & 31), so operand 5 ORs in 0x20.
L_SetFlag:
                g.WriteU32(c.S1, c.V0);
                c.V0 = g.ReadU8(c.A1 + 3u);
                c.V1 = 2149187584u;
                c.V1 = g.ReadU32(c.V1 + 16260u);
                c.V0 = c.S2 << ((int)c.V0 & 31);
                c.V0 = c.V0 | c.V1;
                c.At = 2149187584u;
                g.WriteU32(c.At + 16260u, c.V0);
            }
L_Exit:
            c.RA = g.ReadU32(c.SP + 32u);
            c.S3 = g.ReadU32(c.SP + 28u);
            c.S2 = g.ReadU32(c.SP + 24u);
            c.S1 = g.ReadU32(c.SP + 20u);
            c.S0 = g.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }

        public static bool CutsceneSkip_dre(CpuContext c, IMemory m)
        {
            if (!ScriptMemory.Enabled("dre", m, true)) return true;
            CutsceneSkip_dre_Body(c, m);
            return false;
        }

        /// <summary>
        /// Acts only when the halfword at 2148073472 + 29844 equals 0x800. It sets skip mode +16084
        /// = 1, which makes the script opcodes consume text, waits and portrait steps without
        /// drawing. It passes entity +100 to the routine at 2147745792 - 14412, then does the same
        /// for +16140 and +16136 when they are not -1. Finally it puts the entity at step 1,
        /// substep 0.
        /// </summary>
        private static void CutsceneSkip_dre_Body(CpuContext c, IMemory m)
        {
            var g = new ScriptMemory(m, "dre", 2149203672u, true);
            c.SP = c.SP - 32u;
            g.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V1 = 2148073472u; // lui
            c.V1 = g.ReadU16(c.V1 + 29844u);
            c.V0 = 0x800u;
            g.WriteU32(c.SP + 28u, c.RA);
            g.WriteU32(c.SP + 24u, c.S2);
            if (c.V1 != c.V0)
            {
                g.WriteU32(c.SP + 20u, c.S1);
            }
            else
            {
                g.WriteU32(c.SP + 20u, c.S1);
                c.S1 = 2147745792u;
                c.S1 = c.S1 - 14412u;
                c.A0 = g.ReadU32(c.S0 + 100u);
                c.V1 = g.ReadU32(c.S1);
                c.V0 = 1u;
                c.At = 2149187584u;
                g.WriteU32(c.At + 16084u, c.V0);
                c.S2 = 0xFFFFFFFFu;
                c.RA = 2149142368u;
                Dispatcher.Call(c, m, c.V1);
                c.V0 = g.ReadU32(c.S0 + 52u);
                c.V1 = 0x800000u;
                // XOR toggles entity +52 bit 0x800000 rather than clearing it. Step 0 sets that
                // bit, so one skip clears it.
                c.V0 = c.V0 ^ c.V1;
                g.WriteU32(c.S0 + 52u, c.V0);
                c.A0 = 2149187584u;
                c.A0 = g.ReadU32(c.A0 + 16140u);
                // Slots still at -1 are not passed on.
                if (c.A0 != c.S2)
                {
                    c.V0 = g.ReadU32(c.S1);
                    c.RA = 2149142420u;
                    Dispatcher.Call(c, m, c.V0);
                }
                c.A0 = 2149187584u;
                c.A0 = g.ReadU32(c.A0 + 16136u);
                if (c.A0 != c.S2)
                {
                    c.V0 = g.ReadU32(c.S1);
                    c.RA = 2149142456u;
                    Dispatcher.Call(c, m, c.V0);
                }
                c.V0 = 2147745792u;
                // A0 = 0xA goes to the routine at 2147745792 - 14372, the one opcode L_80195A7C
                // calls with (b0 << 4) | b1.
                c.V0 = g.ReadU32(c.V0 - 14372u);
                c.A0 = 0xAu;
                c.RA = 2149142476u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 1u;
                // Step 1 resumes the script reader, now in skip mode.
                g.WriteU16(c.S0 + 44u, (ushort)c.V0);
                g.WriteU16(c.S0 + 46u, 0);
            }
            c.RA = g.ReadU32(c.SP + 28u);
            c.S2 = g.ReadU32(c.SP + 24u);
            c.S1 = g.ReadU32(c.SP + 20u);
            c.S0 = g.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        public static bool ScaleCutsceneAvatar_dre(CpuContext c, IMemory m)
        {
            if (!ScriptMemory.Enabled("dre", m, true)) return true;
            ScaleCutsceneAvatar_dre_Body(c, m);
            return false;
        }

        /// <summary>
        /// Moves four of the five line records by -A0 in y (+10) for one frame and counts the frame
        /// in +16104. The record picked by A3 stays put. Instead its +25 shrinks by A0 while +13
        /// grows by A0, and when +25 reaches 0 it gets +50 = 8 and a counter at +46 is bumped.
        /// </summary>
        private static void ScaleCutsceneAvatar_dre_Body(CpuContext c, IMemory m)
        {
            var g = new ScriptMemory(m, "dre", 2149203672u, true);
            c.V0 = 2149187584u;
            c.V0 = (uint)(short)g.ReadU16(c.V0 + 16102u);
            // A3 = +16102 + LineCount - VisibleLines, then brought into 0..4 by subtracting 5
            // while it is at least 5: 7 gives 2, 12 gives 2. A negative result is left as it is.
            c.A3 = c.V0 + (uint)(g.LineCount - DialogueGlyphs.VisibleLines(g));
            c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.A3 = c.A3 - 5u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        break;
                    }
                    c.A3 = c.A3 - 5u;
                }
                // These two lines cancel; A3 keeps the value the loop left.
                c.A3 = c.A3 - 5u;
                c.A3 = c.A3 + 5u;
            }
            // The word at 2147942400 - 15432 points at a record whose +46 gates the shrink: the A3
            // record changes only while that halfword is 0.
            c.V0 = 2147942400u;
            c.V0 = g.ReadU32(c.V0 - 15432u);
            c.V0 = g.ReadU16(c.V0 + 46u);
            if (c.V0 != 0u)
            {
                c.V1 = 0u;
            }
            else
            {
                c.V1 = 0u;
                c.V0 = c.A3 << 2;
                c.At = 2149187584u;
                c.At = c.At + c.V0;
                c.A1 = g.ReadU32(c.At + 16112u);
                c.V0 = g.ReadU8(c.A1 + 25u);
                c.V0 = c.V0 - c.A0;
                g.WriteU8(c.A1 + 25u, (byte)c.V0);
                c.V0 = g.ReadU8(c.A1 + 13u);
                c.V1 = g.ReadU8(c.A1 + 25u);
                c.V0 = c.A0 + c.V0;
                if (c.V1 != 0u)
                {
                    g.WriteU8(c.A1 + 13u, (byte)c.V0);
                }
                else
                {
                    g.WriteU8(c.A1 + 13u, (byte)c.V0);
                    c.V0 = 2147942400u;
                    c.V0 = g.ReadU32(c.V0 - 15432u);
                    c.V1 = g.ReadU16(c.V0 + 46u);
                    c.V1 = c.V1 + 1u;
                    g.WriteU16(c.V0 + 46u, (ushort)c.V1);
                    c.V0 = 8u;
                    g.WriteU16(c.A1 + 50u, (ushort)c.V0);
                }
                c.V1 = 0u;
            }
            // Only the low byte of A0 is used for the moves below, though +25/+13 above used the
            // full value.
            c.A0 = c.A0 & 0xFFu;
            c.A2 = 2149187584u;
            c.A2 = c.A2 + 16112u;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Every line record except A3 moves; when A3 is outside 0..4, all five move.
                if (c.V1 != c.A3)
                {
                    c.A1 = g.ReadU32(c.A2);
                    c.V0 = g.ReadU16(c.A1 + 10u);
                    c.V0 = c.V0 - c.A0;
                    g.WriteU16(c.A1 + 10u, (ushort)c.V0);
                }
                c.V1 = c.V1 + 1u;
                c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A2 = c.A2 + 4u;
            }
            c.A2 = c.A2 + 4u;
            // +16104 counts scroll frames; L_80195C18 ends the scroll once it reaches 6.
            c.V1 = 2149187584u;
            c.V1 = c.V1 + 16104u;
            c.V0 = g.ReadU16(c.V1);
            c.V0 = c.V0 + 1u;
            g.WriteU16(c.V1, (ushort)c.V0);
        }

#if false // Left out of the build (see README): needs DRE_EntityCutsceneDialogue_Body, itself left out
        public static bool DRE_EntityCutsceneDialogue(CpuContext c, IMemory m)
        {
            if (!ScriptMemory.Enabled("dre", m, true)) return true;
            DRE_EntityCutsceneDialogue_Body(c, m);
            return false;
        }
#endif

#if false // Left out of the build (see README): needs CutsceneUnk4_dre, itself left out
        /// <summary>
        /// Dialogue entity driven by entity +44 (step) and +46 (substep). A non-zero entity +48
        /// selects the alternate script and the 0x2000 bit instead of 0x1000. Steps come from the
        /// word table at 2149122048 + 6204, and steps 8 and above do nothing. A target not listed
        /// in the switch goes to Dispatcher.Call.
        /// </summary>
        private static void DRE_EntityCutsceneDialogue_Body(CpuContext c, IMemory m)
        {
            var g = new ScriptMemory(m, "dre", 2149203672u, true);
            c.SP = c.SP - 72u;
            g.WriteU32(c.SP + 56u, c.S2);
            c.S2 = c.A0;
            g.WriteU32(c.SP + 68u, c.RA);
            g.WriteU32(c.SP + 64u, c.S4);
            g.WriteU32(c.SP + 60u, c.S3);
            g.WriteU32(c.SP + 52u, c.S1);
            g.WriteU32(c.SP + 48u, c.S0);
            // Before the step runs: while +16264 is set and skip mode +16084 is 0, CutsceneSkip is
            // called if the word at 2147745792 - 16928 is non-zero. Otherwise it is called when
            // the word at 2147745792 - 13564 has bit 0x2000 (entity +48 set) or 0x1000 (+48
            // clear).
            c.V0 = g.ReadU16(c.S2 + 44u);
            if (c.V0 != 0u)
            {
                c.V0 = 2149187584u;
                c.V0 = g.ReadU32(c.V0 + 16264u);
                if (c.V0 != 0u)
                {
                    c.V0 = 2149187584u;
                    c.V0 = g.ReadU32(c.V0 + 16084u);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 2147745792u;
                        c.V0 = g.ReadU32(c.V0 - 16928u);
                        if (c.V0 == 0u)
                        {
                            c.V0 = g.ReadU16(c.S2 + 48u);
                            if (c.V0 != 0u)
                            {
                                c.V0 = 2147745792u;
                                c.V0 = g.ReadU32(c.V0 - 13564u);
                                c.V0 = c.V0 & 0x2000u;
                            }
                            else
                            {
                                c.V0 = 2147745792u;
                                c.V0 = g.ReadU32(c.V0 - 13564u);
                                c.V0 = c.V0 & 0x1000u;
                            }
                            if (c.V0 == 0u)
                            {
                                c.A0 = c.S2;
                                goto L_CheckScriptRun;
                            }
                            c.A0 = c.S2;
                        }
                        c.RA = 2149142948u;
                        SoTN_dre.CutsceneSkip_dre(c, m);
                    }
                }
// The routine at 2149141584 runs every frame while the step is non-zero and +16148 is set.
// SetCutsceneEnd sets +16148; the track's counter limit and opcode L_801959AC clear it.
L_CheckScriptRun:
                c.V0 = g.ReadU16(c.S2 + 44u);
                if (c.V0 != 0u)
                {
                    c.V0 = 2149187584u;
                    c.V0 = g.ReadU16(c.V0 + 16148u);
                    if (c.V0 != 0u)
                    {
                        c.RA = 2149142992u;
                        Dispatcher.Call(c, m, 2149141584u);
                    }
                }
            }
            c.V1 = g.ReadU16(c.S2 + 44u);
            // V1 is unsigned, so only steps 0..7 index the table.
            c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 2149122048u;
                c.At = c.At + c.V0;
                c.V0 = g.ReadU32(c.At + 6204u);
                switch (c.V0)
                {
                    case 0x801951FCu: goto L_801951FC;
                    case 0x80195324u: goto L_80195324;
                    case 0x80195338u: goto L_80195338;
                    case 0x8019539Cu: goto L_8019539C;
                    case 0x801953A8u: goto L_801953A8;
                    case 0x80195454u: goto L_80195454;
                    case 0x80195480u: goto L_80195480;
                    case 0x801954B0u: goto L_801954B0;
                    case 0x801954F0u: goto L_801954F0;
                    case 0x80195628u: goto L_80195628;
                    case 0x801956A0u: goto L_801956A0;
                    case 0x80195734u: goto L_80195734;
                    case 0x8019575Cu: goto L_8019575C;
                    case 0x80195784u: goto L_80195784;
                    case 0x801957BCu: goto L_801957BC;
                    case 0x80195804u: goto L_80195804;
                    case 0x80195860u: goto L_80195860;
                    case 0x801958CCu: goto L_801958CC;
                    case 0x8019592Cu: goto L_8019592C;
                    case 0x80195978u: goto L_80195978;
                    case 0x801959ACu: goto L_801959AC;
                    case 0x801959BCu: goto L_801959BC;
                    case 0x80195A7Cu: goto L_80195A7C;
                    case 0x80195AB8u: goto L_80195AB8;
                    case 0x80195AD8u: goto L_80195AD8;
                    case 0x80195B14u: goto L_80195B14;
                    case 0x80195C18u: goto L_80195C18;
                    case 0x80195C4Cu: goto L_80195C4C;
                    case 0x80195D10u: goto L_80195D10;
                    case 0x80195DA8u: goto L_80195DA8;
                    case 0x80196088u: goto L_80196088;
                    case 0x80196130u: goto L_80196130;
                    case 0x801961B8u: goto L_Exit;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
// Step 0 picks a script. If the byte at 2147745792 - 16704 and the words at 2147745792 - 13920 and
// 2148073472 + 30996 are all zero, it loads the main script at 2149056512 + 5832, or the alternate
// at + 7013 when entity +48 is set. If any is non-zero, it loads the alternate when +48 is set and
// otherwise destroys the entity.
L_801951FC:
                c.V0 = 2147745792u;
                c.V0 = g.ReadU8(c.V0 - 16704u);
                if (c.V0 == 0u)
                {
                    c.V0 = 2147745792u;
                    c.V0 = g.ReadU32(c.V0 - 13920u);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 2148073472u;
                        c.V0 = g.ReadU32(c.V0 + 30996u);
                        if (c.V0 == 0u)
                        {
                            goto L_CheckScriptSelect;
                        }
                    }
                }
                c.V0 = g.ReadU16(c.S2 + 48u);
                if (c.V0 != 0u)
                {
                    goto L_LoadAltScript;
                }
                goto L_Destroy;
L_CheckScriptSelect:
                c.V0 = g.ReadU16(c.S2 + 48u);
                if (c.V0 == 0u)
                {
                    goto L_LoadMainScript;
                }
L_LoadAltScript:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7013u;
                goto L_SetScript;
L_LoadMainScript:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 5832u;
L_SetScript:
                c.RA = 2149143168u;
                SoTN_dre.SetCutsceneScript_dre(c, m);
                // Success (low byte of V0 non-zero) clears +16260, +16264 and skip mode +16084. It
                // writes 1 at 2147745792 - 14588, sets entity +52 bits 0x800000 | 0x2000, moves to
                // step 1 and copies the slot from +16144 into entity +100. On failure the step
                // stays 0 and the load is tried again next frame.
                c.T1 = c.V0 & 255u;
                if (c.T1 == 0u)
                {
                    c.A0 = 0x800000u;
                }
                else
                {
                    c.A0 = 0x800000u;
                    c.A0 = c.A0 | 0x2000u;
                    c.V0 = g.ReadU32(c.S2 + 52u);
                    c.V1 = 1u;
                    c.At = 2149187584u;
                    g.WriteU32(c.At + 16260u, 0u);
                    c.At = 2149187584u;
                    g.WriteU32(c.At + 16264u, 0u);
                    c.At = 2149187584u;
                    g.WriteU32(c.At + 16084u, 0u);
                    c.At = 2147745792u;
                    g.WriteU32(c.At - 14588u, c.V1);
                    c.V0 = c.V0 | c.A0;
                    g.WriteU32(c.S2 + 52u, c.V0);
                    c.V0 = g.ReadU16(c.S2 + 44u);
                    c.V1 = 2149187584u;
                    c.V1 = g.ReadU32(c.V1 + 16144u);
                    c.V0 = c.V0 + 1u;
                    g.WriteU16(c.S2 + 44u, (ushort)c.V0);
                    g.WriteU32(c.S2 + 100u, c.V1);
                }
                // Runs after the success block has cleared +16084, and also after a failed load.
                // Any of the three words non-zero starts skip mode (+16084 = 1).
                c.V0 = 2147745792u;
                c.V0 = g.ReadU8(c.V0 - 16704u);
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    c.V0 = 2147745792u;
                    c.V0 = g.ReadU32(c.V0 - 13920u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 1u;
                    }
                    else
                    {
                        c.V0 = 1u;
                        c.V0 = 2148073472u;
                        c.V0 = g.ReadU32(c.V0 + 30996u);
                        if (c.V0 == 0u)
                        {
                            c.V0 = 1u;
                            goto L_Exit;
                        }
                        c.V0 = 1u;
                    }
                }
                c.At = 2149187584u;
                g.WriteU32(c.At + 16084u, c.V0);
                goto L_Exit;
// Step 1 is the script reader. S4 = +16110 (wait byte), S1 = +16088 (script pointer), S3 = +16092
// (box x), S0 = +16098 (x cursor); opcodes reach neighbouring fields through these.
L_80195324:
                c.S4 = 2149187584u;
                c.S4 = c.S4 + 16110u;
                c.S1 = c.S4 - 22u;
                c.S0 = c.S4 - 12u;
                c.S3 = c.S4 - 18u;
// A pending wait costs one frame per count unless skip mode is on. Skip mode reads past the wait
// but leaves the byte unchanged.
L_80195338:
                Interrupts.Poll(c, m);
                c.V0 = g.ReadU8(c.S4);
                if (c.V0 != 0u)
                {
                    c.V0 = 2149187584u;
                    c.V0 = g.ReadU32(c.V0 + 16084u);
                    if (c.V0 == 0u)
                    {
                        goto L_WaitDelay;
                    }
                }
                c.V0 = g.ReadU32(c.S1);
                c.V1 = c.V0 + 1u;
                g.WriteU32(c.S1, c.V1);
                c.A2 = g.ReadU8(c.V0);
                // Bytes 0..24 are opcodes dispatched through the word table at 2149122048 + 6236;
                // 25..255 are glyphs handled at L_DrawGlyph.
                c.V1 = c.A2 & 65535u;
                c.V0 = (uint)(c.V1 < 25u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 << 2;
                    goto L_DrawGlyph;
                }
                c.V0 = c.V1 << 2;
                c.At = 2149122048u;
                c.At = c.At + c.V0;
                c.V0 = g.ReadU32(c.At + 6236u);
                switch (c.V0)
                {
                    case 0x80195338u: goto L_80195338;
                    case 0x8019539Cu: goto L_8019539C;
                    case 0x801953A8u: goto L_801953A8;
                    case 0x80195454u: goto L_80195454;
                    case 0x80195480u: goto L_80195480;
                    case 0x801954B0u: goto L_801954B0;
                    case 0x801954F0u: goto L_801954F0;
                    case 0x80195628u: goto L_80195628;
                    case 0x801956A0u: goto L_801956A0;
                    case 0x80195734u: goto L_80195734;
                    case 0x8019575Cu: goto L_8019575C;
                    case 0x80195784u: goto L_80195784;
                    case 0x801957BCu: goto L_801957BC;
                    case 0x80195804u: goto L_80195804;
                    case 0x80195860u: goto L_80195860;
                    case 0x801958CCu: goto L_801958CC;
                    case 0x8019592Cu: goto L_8019592C;
                    case 0x80195978u: goto L_80195978;
                    case 0x801959ACu: goto L_801959AC;
                    case 0x801959BCu: goto L_801959BC;
                    case 0x80195A7Cu: goto L_80195A7C;
                    case 0x80195AB8u: goto L_80195AB8;
                    case 0x80195AD8u: goto L_80195AD8;
                    case 0x80195B14u: goto L_80195B14;
                    case 0x801961B8u: goto L_Exit;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
// Sets step 7 and ends the frame.
L_8019539C:
                c.V0 = 7u;
                g.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L_Exit;
// Newline. The x cursor returns to +16100, and +16094 moves 12 only while bit 0 of +16106 is
// clear. The line index +16102 wraps from 4 to 0.
L_801953A8:
                c.V0 = 2149187584u;
                c.V0 = g.ReadU32(c.V0 + 16084u);
                if (c.V0 != 0u)
                {
                    goto L_80195338;
                }
                c.V0 = g.ReadU16(c.S0 + 8u);
                c.V1 = g.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u)
                {
                    g.WriteU16(c.S0, (ushort)c.V1);
                }
                else
                {
                    g.WriteU16(c.S0, (ushort)c.V1);
                    c.V0 = g.ReadU16(c.S0 - 4u);
                    c.V0 = c.V0 + 12u;
                    g.WriteU16(c.S0 - 4u, (ushort)c.V0);
                }
                c.V0 = g.ReadU16(c.S0 + 4u);
                c.V0 = c.V0 + 1u;
                g.WriteU16(c.S0 + 4u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    g.WriteU16(c.S0 + 4u, 0);
                }
                // CutsceneUnk4 readies the new line's record and clears its row.
                c.RA = 2149143568u;
                SoTN_dre.CutsceneUnk4_dre(c, m);
                // Until line index 4 is reached the reader continues at once. From then on bit 0
                // of +16106 stays set, and every newline zeroes +16104 and advances the step so
                // the scroll runs.
                c.V1 = g.ReadU16(c.S0 + 8u);
                c.V0 = c.V1 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)(short)g.ReadU16(c.S0 + 4u);
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = c.V1 | 1u;
                        goto L_80195338;
                    }
                    c.V0 = c.V1 | 1u;
                    g.WriteU16(c.S0 + 8u, (ushort)c.V0);
                }
                g.WriteU16(c.S0 + 6u, 0);
                c.V0 = g.ReadU16(c.S2 + 44u);
                g.WriteU16(c.S2 + 46u, 0);
                c.V0 = c.V0 + 1u;
                g.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L_Exit;
// Sets the per-glyph wait +16111 from the next script byte; this runs in skip mode too.
L_80195454:
                c.V0 = 2149187584u;
                c.V0 = g.ReadU32(c.V0 + 16088u);
                c.V1 = c.V0 + 1u;
                c.At = 2149187584u;
                g.WriteU32(c.At + 16088u, c.V1);
                c.V0 = g.ReadU8(c.V0);
                c.At = 2149187584u;
                g.WriteU8(c.At + 16111u, (byte)c.V0);
                goto L_80195338;
// Loads the wait byte from the script. Outside skip mode the frame ends here and the countdown
// starts next frame.
L_80195480:
                c.V1 = g.ReadU32(c.S4 - 22u);
                c.V0 = c.V1 + 1u;
                g.WriteU32(c.S4 - 22u, c.V0);
                c.V0 = g.ReadU8(c.V1);
                c.V1 = 2149187584u;
                c.V1 = g.ReadU32(c.V1 + 16084u);
                if (c.V1 != 0u)
                {
                    g.WriteU8(c.S4, (byte)c.V0);
                    goto L_80195338;
                }
                g.WriteU8(c.S4, (byte)c.V0);
                goto L_Exit;
// Sets +50 = 8 on the five line records (S0 counts 1 to 5) and ends the frame. In skip mode it
// keeps reading instead.
L_801954B0:
                c.V0 = 2149187584u;
                c.V0 = g.ReadU32(c.V0 + 16084u);
                if (c.V0 != 0u)
                {
                    c.V1 = 8u;
                    goto L_80195338;
                }
                c.V1 = 8u;
                c.S1 = 2149187584u;
                c.S1 = g.ReadU32(c.S1 + 16112u);
                c.S0 = 0u;
                c.S0 = c.S0 + 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                    g.WriteU16(c.S1 + 50u, (ushort)c.V1);
                    c.S1 = g.ReadU32(c.S1);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 1u;
                }
                c.S0 = c.S0 + 1u;
                goto L_Exit;
// Speaker opcode with two bytes: actor index and a flag byte. Bit 0 of the flag picks the U and V
// bases from the byte tables at 2149056512 + 2188 and + 2192. Bit 7 swaps which U value goes to
// +12/+36 and which to +24/+48. In skip mode both bytes are stepped over.
L_801954F0:
                c.V0 = 2149187584u;
                c.V0 = g.ReadU32(c.V0 + 16084u);
                if (c.V0 != 0u)
                {
                    goto L_SkipArgs;
                }
                c.V1 = g.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                g.WriteU32(c.S1, c.V0);
                c.S0 = g.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                g.WriteU32(c.S1, c.V0);
                c.T2 = g.ReadU8(c.V1 + 1u);
                // S1 becomes the sixth record (+16088 + 44 = +16132).
                c.S1 = g.ReadU32(c.S1 + 44u);
                c.V0 = c.T2 & 1u;
                c.V1 = c.S0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A0 = g.ReadU8(c.At + 2188u);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A1 = g.ReadU8(c.At + 2192u);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                // The per-actor halfword at 2149056512 + 2196 + 2 * actor goes to record +14.
                c.V1 = g.ReadU16(c.At + 2196u);
                c.V0 = 144u;
                g.WriteU16(c.S1 + 26u, (ushort)c.V0);
                c.V0 = c.T2 & 128u;
                if (c.V0 == 0u)
                {
                    g.WriteU16(c.S1 + 14u, (ushort)c.V1);
                }
                else
                {
                    g.WriteU16(c.S1 + 14u, (ushort)c.V1);
                    c.V1 = c.A0;
                    c.V0 = c.V1 + 47u;
                    goto L_SetPortraitUv;
                }
                c.V0 = c.A0;
                c.V1 = c.V0 + 47u;
// The window spans U to U + 47 and V to V + 72.
L_SetPortraitUv:
                g.WriteU8(c.S1 + 36u, (byte)c.V0);
                g.WriteU8(c.S1 + 12u, (byte)c.V0);
                g.WriteU8(c.S1 + 48u, (byte)c.V1);
                g.WriteU8(c.S1 + 24u, (byte)c.V1);
                c.V0 = c.A1;
                c.V1 = c.V0 + 72u;
                g.WriteU8(c.S1 + 25u, (byte)c.V0);
                g.WriteU8(c.S1 + 13u, (byte)c.V0);
                g.WriteU8(c.S1 + 49u, (byte)c.V1);
                g.WriteU8(c.S1 + 37u, (byte)c.V1);
                // All four corners start at one point: x = +16092 - 30, y = +16096 + 36.
                // L_80195C4C then widens the record by 8 and heightens it by 12 per frame for 6
                // frames, ending at 48 by 72, the window's size.
                c.V0 = g.ReadU16(c.S3);
                c.V0 = c.V0 - 30u;
                g.WriteU16(c.S1 + 44u, (ushort)c.V0);
                g.WriteU16(c.S1 + 32u, (ushort)c.V0);
                g.WriteU16(c.S1 + 20u, (ushort)c.V0);
                g.WriteU16(c.S1 + 8u, (ushort)c.V0);
                c.V0 = g.ReadU16(c.S3 + 4u);
                c.V0 = c.V0 + 36u;
                g.WriteU16(c.S1 + 46u, (ushort)c.V0);
                g.WriteU16(c.S1 + 34u, (ushort)c.V0);
                g.WriteU16(c.S1 + 22u, (ushort)c.V0);
                g.WriteU16(c.S1 + 10u, (ushort)c.V0);
                c.V0 = c.S0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                // +16108 takes the per-actor halfword at 2149056512 + 2208; CutsceneUnk4 copies it
                // to each line record's +14.
                c.V0 = g.ReadU16(c.At + 2208u);
                g.WriteU16(c.S3 + 16u, (ushort)c.V0);
                c.RA = 2149144052u;
                SoTN_dre.CutsceneUnk1_dre(c, m);
                c.RA = 2149144060u;
                SoTN_dre.CutsceneUnk4_dre(c, m);
                c.A0 = c.S0 & 65535u;
                c.A1 = c.S2;
                c.V0 = 510u;
                g.WriteU16(c.S1 + 38u, (ushort)c.V0);
                g.WriteU16(c.S1 + 50u, 0);
                c.RA = 2149144084u;
                SoTN_dre.DrawCutsceneActorName_dre(c, m);
                // +16104 = 6 is the frame count L_80195C4C counts down; the entity moves to step
                // 3.
                c.V0 = 6u;
                g.WriteU16(c.S3 + 12u, (ushort)c.V0);
                c.V0 = 3u;
                g.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L_Exit;
// Close opcode. Line records get +50 = 8. The name's slot in +16140 goes to the routine at
// 2147745792 - 14412 and is reset to -1. Step 4 starts with +16104 = 6.
L_80195628:
                c.V0 = 2149187584u;
                c.V0 = g.ReadU32(c.V0 + 16084u);
                if (c.V0 != 0u)
                {
                    c.V1 = 8u;
                    goto L_80195338;
                }
                c.V1 = 8u;
                c.S1 = 2149187584u;
                c.S1 = g.ReadU32(c.S1 + 16112u);
                c.S0 = 0u;
                c.S0 = c.S0 + 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                    g.WriteU16(c.S1 + 50u, (ushort)c.V1);
                    c.S1 = g.ReadU32(c.S1);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 1u;
                }
                c.S0 = c.S0 + 1u;
                c.S0 = 2149187584u;
                c.S0 = c.S0 + 16140u;
                c.A0 = g.ReadU32(c.S0);
                c.V0 = 2147745792u;
                c.V0 = g.ReadU32(c.V0 - 14412u);
                c.RA = 2149144192u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = uint.MaxValue;
                g.WriteU32(c.S0, c.V0);
                c.V0 = 6u;
                c.At = 2149187584u;
                g.WriteU16(c.At + 16104u, (ushort)c.V0);
                c.V0 = 4u;
                g.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L_Exit;
// Two bytes set the box x (+16092) and y (+16096). The seventh record spans y to y + 72; the
// eighth gets y - 1 and +12 = 0xF6. Step 5 starts with +16104 = 24.
L_801956A0:
                c.V0 = 2149187584u;
                c.V0 = g.ReadU32(c.V0 + 16084u);
                if (c.V0 != 0u)
                {
                    goto L_SkipArgs;
                }
                c.V1 = g.ReadU32(c.S3 - 4u);
                c.S1 = g.ReadU32(c.S3 + 40u);
                c.V0 = c.V1 + 1u;
                g.WriteU32(c.S3 - 4u, c.V0);
                c.A0 = g.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                g.WriteU32(c.S3 - 4u, c.V0);
                g.WriteU16(c.S3, (ushort)c.A0);
                c.V0 = g.ReadU8(c.V1 + 1u);
                g.WriteU16(c.S3 + 4u, (ushort)c.V0);
                c.S1 = g.ReadU32(c.S1);
                g.WriteU16(c.S1 + 22u, (ushort)c.V0);
                g.WriteU16(c.S1 + 10u, (ushort)c.V0);
                c.V0 = g.ReadU16(c.S3 + 4u);
                c.V0 = c.V0 + 72u;
                g.WriteU16(c.S1 + 46u, (ushort)c.V0);
                g.WriteU16(c.S1 + 34u, (ushort)c.V0);
                c.V0 = g.ReadU16(c.S3 + 4u);
                c.S1 = g.ReadU32(c.S1);
                c.V0 = c.V0 - 1u;
                g.WriteU16(c.S1 + 10u, (ushort)c.V0);
                c.V0 = 0xF6u;
                g.WriteU8(c.S1 + 12u, (byte)c.V0);
                c.V0 = 0x18u;
                g.WriteU16(c.S3 + 12u, (ushort)c.V0);
                c.V0 = 5u;
                g.WriteU16(c.S2 + 44u, (ushort)c.V0);
                g.WriteU16(c.S2 + 46u, 0);
                goto L_Exit;
// Sets +16104 = 24 and step 6; in skip mode it does nothing.
L_80195734:
                c.V0 = 2149187584u;
                c.V0 = g.ReadU32(c.V0 + 16084u);
                if (c.V0 != 0u)
                {
                    c.V0 = 24u;
                    goto L_80195338;
                }
                c.V0 = 24u;
                c.At = 2149187584u;
                g.WriteU16(c.At + 16104u, (ushort)c.V0);
                c.V0 = 6u;
                g.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L_Exit;
// Outside skip mode this continues as L_80195A7C; in skip mode its two bytes are stepped over.
L_8019575C:
                c.V0 = 2149187584u;
                c.V0 = g.ReadU32(c.V0 + 16084u);
                if (c.V0 == 0u)
                {
                    goto L_80195A7C;
                }
// Steps over a two-byte operand and keeps reading.
L_SkipArgs:
                c.V0 = g.ReadU32(c.S1);
                c.V0 = c.V0 + 2u;
                g.WriteU32(c.S1, c.V0);
                goto L_80195338;
// Waits while the routine at 2147745792 - 14344 returns 0: the opcode is rewound and the frame
// ends.
L_80195784:
                c.V0 = 2149187584u;
                c.V0 = g.ReadU32(c.V0 + 16084u);
                if (c.V0 != 0u)
                {
                    goto L_80195338;
                }
                c.V0 = 2147745792u;
                c.V0 = g.ReadU32(c.V0 - 14344u);
                c.RA = 2149144492u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0u)
                {
                    goto L_80195338;
                }
                goto L_RewindOpcode;
// Same call, but waits while it returns 1.
L_801957BC:
                c.V0 = 2149187584u;
                c.V0 = g.ReadU32(c.V0 + 16084u);
                if (c.V0 != 0u)
                {
                    goto L_80195338;
                }
                c.V0 = 2147745792u;
                c.V0 = g.ReadU32(c.V0 - 14344u);
                c.RA = 2149144548u;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 1u;
                if (c.V0 != c.V1)
                {
                    goto L_80195338;
                }
// Backs up onto the opcode so it runs again next frame.
L_RewindOpcode:
                c.V0 = g.ReadU32(c.S1);
                c.V0 = c.V0 - 1u;
                g.WriteU32(c.S1, c.V0);
                goto L_Exit;
// Starts the timed track at a 16-bit address packed from four bytes shifted in 4 bits apart: bytes
// 1, 2, 3, 4 give 0x1234. Bytes above 15 overlap the next digit because they are ORed. This runs
// in skip mode too.
L_80195804:
                c.V1 = g.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                g.WriteU32(c.S1, c.V0);
                c.T1 = g.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                g.WriteU32(c.S1, c.V0);
                c.A1 = g.ReadU8(c.V1 + 1u);
                c.V0 = c.V1 + 3u;
                g.WriteU32(c.S1, c.V0);
                c.A0 = g.ReadU8(c.V1 + 2u);
                c.V0 = c.V1 + 4u;
                g.WriteU32(c.S1, c.V0);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A1;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.A0 = g.ReadU8(c.V1 + 3u);
                c.T1 = c.T1 << 4;
                c.A0 = c.T1 | c.A0;
                c.RA = 2149144664u;
                SoTN_dre.SetCutsceneEnd_dre(c, m);
                goto L_80195338;
// Table jump. Four bytes pack a 16-bit address; the byte there (after the 0x100000 bias) selects a
// 4-byte target entry right after the operands. A value of 2 uses the entry 8 bytes in.
L_80195860:
                c.V1 = g.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                g.WriteU32(c.S1, c.V0);
                c.T1 = g.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                g.WriteU32(c.S1, c.V0);
                c.A0 = g.ReadU8(c.V1 + 1u);
                c.V0 = c.V1 + 3u;
                g.WriteU32(c.S1, c.V0);
                c.V0 = g.ReadU8(c.V1 + 2u);
                c.A1 = c.V1 + 4u;
                g.WriteU32(c.S1, c.A1);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = g.ReadU8(c.V1 + 3u);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.At = 0x100000u;
                c.At = c.T1 + c.At;
                c.V1 = g.ReadU8(c.At);
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.A1;
                goto L_JumpToAddress;
// Jumps to the 16-bit address packed from the next four bytes, plus 0x100000.
L_801958CC:
                c.V1 = g.ReadU32(c.S1);
L_JumpToAddress:
                c.V0 = c.V1 + 1u;
                g.WriteU32(c.S1, c.V0);
                c.T1 = g.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                g.WriteU32(c.S1, c.V0);
                c.A0 = g.ReadU8(c.V1 + 1u);
                c.V0 = c.V1 + 3u;
                g.WriteU32(c.S1, c.V0);
                c.V0 = g.ReadU8(c.V1 + 2u);
                c.V1 = 2149187584u;
                c.V1 = g.ReadU32(c.V1 + 16088u);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                // The fourth byte is read through +16088, which was already advanced onto it.
                c.V0 = g.ReadU8(c.V1);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = 0x100000u;
                c.V0 = c.T1 + c.V0;
                g.WriteU32(c.S1, c.V0);
                goto L_80195338;
// Waits for flag (byte & 31) in +16260 without consuming the operand. When the bit is set, it is
// cleared and the operand byte is skipped.
L_8019592C:
                c.V0 = 2149187584u;
                c.V0 = g.ReadU32(c.V0 + 16088u);
                c.A0 = 2149187584u;
                c.A0 = g.ReadU32(c.A0 + 16260u);
                c.V1 = g.ReadU8(c.V0);
                c.V0 = c.A0 >> ((int)c.V1 & 31);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = 1u;
                    goto L_RewindScript;
                }
                c.V0 = 1u;
                c.V0 = c.V0 << ((int)c.V1 & 31);
                c.V0 = ~c.V0;
                c.V1 = g.ReadU32(c.S1);
                c.V0 = c.V0 & c.A0;
                c.At = 2149187584u;
                g.WriteU32(c.At + 16260u, c.V0);
                c.V1 = c.V1 + 1u;
                g.WriteU32(c.S1, c.V1);
                goto L_80195338;
// Sets flag bit (next byte & 31) in +16260.
L_80195978:
                c.V1 = g.ReadU32(c.S1);
                c.A0 = 2149187584u;
                c.A0 = g.ReadU32(c.A0 + 16260u);
                c.V0 = c.V1 + 1u;
                g.WriteU32(c.S1, c.V0);
                c.V1 = g.ReadU8(c.V1);
                c.V0 = 1u;
                c.V0 = c.V0 << ((int)c.V1 & 31);
                c.V0 = c.V0 | c.A0;
                c.At = 2149187584u;
                g.WriteU32(c.At + 16260u, c.V0);
                goto L_80195338;
// Stops the timed track by clearing +16148.
L_801959AC:
                c.At = 2149187584u;
                g.WriteU16(c.At + 16148u, 0);
                goto L_80195338;
// Five operand bytes: a packed 16-bit source address and an index into the halfword table at
// 2149056512 + 2204. They go to LoadTPage with A1 = 1, A2 = 0 and 256, 48, 72 at SP+16..24. Skip
// mode steps over all five.
L_801959BC:
                c.V0 = 2149187584u;
                c.V0 = g.ReadU32(c.V0 + 16084u);
                if (c.V0 == 0u)
                {
                    c.A1 = 1u;
                }
                else
                {
                    c.A1 = 1u;
                    c.V0 = g.ReadU32(c.S1);
                    c.V0 = c.V0 + 5u;
                    g.WriteU32(c.S1, c.V0);
                    goto L_80195338;
                }
                c.V1 = g.ReadU32(c.S1);
                c.A2 = 0u;
                c.V0 = c.V1 + 1u;
                g.WriteU32(c.S1, c.V0);
                c.T1 = g.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                g.WriteU32(c.S1, c.V0);
                c.T0 = g.ReadU8(c.V1 + 1u);
                c.V0 = c.V1 + 3u;
                g.WriteU32(c.S1, c.V0);
                c.A3 = g.ReadU8(c.V1 + 2u);
                c.V0 = c.V1 + 4u;
                g.WriteU32(c.S1, c.V0);
                c.A0 = g.ReadU8(c.V1 + 3u);
                c.V0 = c.V1 + 5u;
                g.WriteU32(c.S1, c.V0);
                c.T2 = g.ReadU8(c.V1 + 4u);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.T0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A3;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.A0 = 0x100000u;
                c.A0 = c.T1 + c.A0;
                c.V0 = c.T2 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A3 = g.ReadU16(c.At + 2204u);
                c.V0 = 256u;
                g.WriteU32(c.SP + 16u, c.V0);
                c.V0 = 48u;
                g.WriteU32(c.SP + 20u, c.V0);
                c.V0 = 72u;
                g.WriteU32(c.SP + 24u, c.V0);
                c.RA = 2149145204u;
                SoTN_main.LoadTPage(c, m);
                goto L_80195338;
// A0 = (b0 << 4) | b1 goes to the routine at 2147745792 - 14372; this runs in skip mode too.
L_80195A7C:
                c.V1 = g.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                g.WriteU32(c.S1, c.V0);
                c.A2 = g.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                g.WriteU32(c.S1, c.V0);
                c.A0 = g.ReadU8(c.V1 + 1u);
                c.V0 = 2147745792u;
                c.V0 = g.ReadU32(c.V0 - 14372u);
                c.A1 = c.A2 << 4;
                c.A0 = c.A0 | c.A1;
                c.RA = 2149145264u;
                Dispatcher.Call(c, m, c.V0);
                goto L_80195338;
// Clears the flags +16260, skip mode +16084 and +16264.
L_80195AB8:
                c.At = 2149187584u;
                g.WriteU32(c.At + 16260u, 0u);
                c.At = 2149187584u;
                g.WriteU32(c.At + 16084u, 0u);
                c.At = 2149187584u;
                g.WriteU32(c.At + 16264u, 0u);
                goto L_80195338;
// Clears flag bit (next byte & 31) in +16260.
L_80195AD8:
                c.V1 = g.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                g.WriteU32(c.S1, c.V0);
                c.V1 = g.ReadU8(c.V1);
                c.V0 = 1u;
                c.V0 = c.V0 << ((int)c.V1 & 31);
                c.V1 = 2149187584u;
                c.V1 = g.ReadU32(c.V1 + 16260u);
                c.V0 = ~c.V0;
                c.V0 = c.V0 & c.V1;
                c.At = 2149187584u;
                g.WriteU32(c.At + 16260u, c.V0);
                goto L_80195338;
// Waits for a flag without clearing it; the operand is skipped once the bit is set.
L_80195B14:
                c.V0 = 2149187584u;
                c.V0 = g.ReadU32(c.V0 + 16088u);
                c.V1 = g.ReadU8(c.V0);
                c.V0 = 2149187584u;
                c.V0 = g.ReadU32(c.V0 + 16260u);
                c.V0 = c.V0 >> ((int)c.V1 & 31);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    goto L_RewindScript;
                }
                c.V0 = g.ReadU32(c.S1);
                c.V0 = c.V0 + 1u;
                g.WriteU32(c.S1, c.V0);
                goto L_80195338;
// Glyph. The wait +16110 is reloaded from +16111, so each glyph costs that many frames. Skip mode
// draws nothing.
L_DrawGlyph:
                c.V0 = 2149187584u;
                c.V0 = g.ReadU32(c.V0 + 16084u);
                if (c.V0 != 0u)
                {
                    goto L_80195338;
                }
                c.V0 = g.ReadU8(c.S1 + 23u);
                g.WriteU8(c.S1 + 22u, (byte)c.V0);
                c.V0 = 32u;
                // Byte 32 only moves x by 2.
                if (c.V1 != c.V0)
                {
                    c.A0 = c.SP + 32u;
                }
                else
                {
                    c.A0 = c.SP + 32u;
                    c.V1 = 2149187584u;
                    c.V1 = c.V1 + 16098u;
                    c.V0 = g.ReadU16(c.V1);
                    c.V0 = c.V0 + 2u;
                    g.WriteU16(c.V1, (ushort)c.V0);
                    goto L_Exit;
                }
                // Source cell {x 896 + 2 * (b & 15), y 240 + (b & 0xF0) / 2, w 2, h 8}; 0x41 gives
                // x 898, y 272. The destination x is +16098 and y is the row 384 + 12 * line.
                c.V0 = c.A2 & 15u;
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + 896u;
                g.WriteU16(c.SP + 32u, (ushort)c.V0);
                c.V0 = c.A2 & 240u;
                c.V0 = c.V0 >> 1;
                c.A1 = 2149187584u;
                c.A1 = (uint)(short)g.ReadU16(c.A1 + 16098u);
                c.V1 = 2149187584u;
                c.V1 = (uint)(short)g.ReadU16(c.V1 + 16102u);
                c.V0 = c.V0 + 240u;
                g.WriteU16(c.SP + 34u, (ushort)c.V0);
                c.V0 = 2u;
                g.WriteU16(c.SP + 36u, (ushort)c.V0);
                c.V0 = 8u;
                g.WriteU16(c.SP + 38u, (ushort)c.V0);
                c.A2 = c.V1 << 1;
                c.A2 = c.A2 + c.V1;
                c.A2 = c.A2 << 2;
                c.A2 = c.A2 + 384u;
                c.A2 = c.A2 << 16;
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 2149145592u;
                // MoveImage runs only when DialogueGlyphs.Draw returns false.
                if (!DialogueGlyphs.Draw(c, g))
                {
                    SoTN_main.MoveImage(c, m);
                }
                // One glyph per call; x moves 2 whichever path drew it.
                c.V0 = 2149187584u;
                c.V0 = g.ReadU16(c.V0 + 16098u);
                c.V0 = c.V0 + 2u;
                c.At = 2149187584u;
                g.WriteU16(c.At + 16098u, (ushort)c.V0);
                goto L_Exit;
// Scroll step: 2 per frame through ScaleCutsceneAvatar. After 6 frames (12 units, one row) the
// step goes back by one; the newline zeroed +16104.
L_80195C18:
                c.A0 = 2u;
                c.RA = 2149145632u;
                SoTN_dre.ScaleCutsceneAvatar_dre(c, m);
                c.V0 = 2149187584u;
                c.V0 = (uint)(short)g.ReadU16(c.V0 + 16104u);
                c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    goto L_Exit;
                }
                c.V0 = g.ReadU16(c.S2 + 44u);
                c.V0 = c.V0 - 1u;
                g.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L_Exit;
// Widens the sixth record by 8 and heightens it by 12 per frame, using corner x at +8/+32 and
// +20/+44 and y at +10/+22 and +34/+46. +16104 counts down from 6. At 0, step 1 resumes and every
// record of the name chain (+16140) gets +50 = 0.
L_80195C4C:
                c.S1 = 2149187584u;
                c.S1 = g.ReadU32(c.S1 + 16132u);
                c.V0 = g.ReadU16(c.S1 + 32u);
                c.A0 = g.ReadU16(c.S1 + 44u);
                c.V1 = g.ReadU16(c.S1 + 22u);
                c.A1 = g.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 - 4u;
                c.A0 = c.A0 + 4u;
                c.V1 = c.V1 - 6u;
                c.A1 = c.A1 + 6u;
                g.WriteU16(c.S1 + 32u, (ushort)c.V0);
                g.WriteU16(c.S1 + 8u, (ushort)c.V0);
                g.WriteU16(c.S1 + 44u, (ushort)c.A0);
                g.WriteU16(c.S1 + 20u, (ushort)c.A0);
                g.WriteU16(c.S1 + 22u, (ushort)c.V1);
                g.WriteU16(c.S1 + 10u, (ushort)c.V1);
                g.WriteU16(c.S1 + 46u, (ushort)c.A1);
                g.WriteU16(c.S1 + 34u, (ushort)c.A1);
                c.V0 = 2149187584u;
                c.V0 = g.ReadU16(c.V0 + 16104u);
                c.V0 = c.V0 - 1u;
                c.At = 2149187584u;
                g.WriteU16(c.At + 16104u, (ushort)c.V0);
                // Only the low 16 bits of the counter count.
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                    goto L_Exit;
                }
                c.V0 = 1u;
                g.WriteU16(c.S2 + 44u, (ushort)c.V0);
                c.V1 = 2149187584u;
                c.V1 = g.ReadU32(c.V1 + 16140u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S1 = c.V0 + c.V1;
                if (c.S1 == 0u)
                {
                    goto L_Exit;
                }
                g.WriteU16(c.S1 + 50u, 0);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.S1 = g.ReadU32(c.S1);
                    if (c.S1 == 0u)
                    {
                        goto L_Exit;
                    }
                    g.WriteU16(c.S1 + 50u, 0);
                }
// Reverse of L_80195C4C: the sixth record narrows by 8 and shortens by 12 per frame. Its x at
// +20/+44 is pinned to +16092 - 3 once it reaches +16092 - 2. Step 1 resumes when +16104 reaches
// 0.
L_80195D10:
                c.S1 = 2149187584u;
                c.S1 = g.ReadU32(c.S1 + 16132u);
                c.V0 = g.ReadU16(c.S1 + 32u);
                c.A0 = g.ReadU16(c.S1 + 44u);
                c.V1 = g.ReadU16(c.S1 + 22u);
                c.A1 = g.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 4u;
                c.A0 = c.A0 - 4u;
                c.V1 = c.V1 + 6u;
                c.A1 = c.A1 - 6u;
                g.WriteU16(c.S1 + 32u, (ushort)c.V0);
                g.WriteU16(c.S1 + 8u, (ushort)c.V0);
                g.WriteU16(c.S1 + 44u, (ushort)c.A0);
                g.WriteU16(c.S1 + 20u, (ushort)c.A0);
                g.WriteU16(c.S1 + 22u, (ushort)c.V1);
                g.WriteU16(c.S1 + 10u, (ushort)c.V1);
                g.WriteU16(c.S1 + 46u, (ushort)c.A1);
                g.WriteU16(c.S1 + 34u, (ushort)c.A1);
                c.V1 = 2149187584u;
                c.V1 = (uint)(short)g.ReadU16(c.V1 + 16092u);
                c.V0 = (uint)(short)g.ReadU16(c.S1 + 20u);
                c.A0 = c.V1;
                c.V1 = c.V1 - 2u;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = c.A0 - 3u;
                    g.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    g.WriteU16(c.S1 + 20u, (ushort)c.V0);
                }
                c.V0 = 2149187584u;
                c.V0 = g.ReadU16(c.V0 + 16104u);
                c.V0 = c.V0 - 1u;
                c.At = 2149187584u;
                g.WriteU16(c.At + 16104u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                goto L_CheckAnimDone;
// Substeps: 0 allocates and places a 72-record chain, 1 slides it, and 2 fades the seventh and
// eighth records. Substep 3 and above do nothing.
L_80195DA8:
                c.V1 = g.ReadU16(c.S2 + 46u);
                c.A2 = 1u;
                if (c.V1 == c.A2)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        if (c.V1 == 0u)
                        {
                            c.A0 = 2u;
                            goto L_CreatePortrait;
                        }
                        c.A0 = 2u;
                        goto L_Exit;
                    }
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        goto L_Exit;
                    }
                    goto L_FadePortrait;
L_CreatePortrait:
                    c.V0 = 2147745792u;
                    c.V0 = g.ReadU32(c.V0 - 14408u);
                    c.At = 2149187584u;
                    g.WriteU32(c.At + 16264u, c.A2);
                    c.A1 = 72u;
                    c.RA = 2149146108u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = uint.MaxValue;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = c.V1 << 1;
                        goto L_Destroy;
                    }
                    c.V0 = c.V1 << 1;
                    c.A2 = 2149187584u;
                    c.A2 = c.A2 + 16136u;
                    g.WriteU32(c.A2, c.V1);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652u;
                    c.S1 = c.V0 + c.V1;
                    if (c.S1 == 0u)
                    {
                        c.A0 = 0u;
                        goto L_NextStep;
                    }
                    c.A0 = 0u;
                    c.A1 = 127u;
                    c.V1 = 247u;
                    // T1 = +16136 - 40 = +16096, the box y.
                    c.T1 = c.A2 - 40u;
                    c.T0 = 510u;
                    c.A3 = 2149056512u;
                    c.A3 = c.A3 + 2216u;
                    c.A2 = 3952u;
                    // Each record becomes one row: y = +16096 + index, x = 247 on +8 and +20, +32
                    // from the halfword table at 2149056512 + 2216, and +44 = 3952.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        g.WriteU8(c.S1 + 16u, (byte)c.A1);
                        g.WriteU8(c.S1 + 4u, (byte)c.A1);
                        g.WriteU8(c.S1 + 17u, 0);
                        g.WriteU8(c.S1 + 5u, 0);
                        g.WriteU8(c.S1 + 18u, 0);
                        g.WriteU8(c.S1 + 6u, 0);
                        g.WriteU16(c.S1 + 20u, (ushort)c.V1);
                        g.WriteU16(c.S1 + 8u, (ushort)c.V1);
                        c.V0 = g.ReadU16(c.T1);
                        g.WriteU16(c.S1 + 38u, (ushort)c.T0);
                        g.WriteU16(c.S1 + 50u, 0);
                        c.V0 = c.A0 + c.V0;
                        g.WriteU16(c.S1 + 22u, (ushort)c.V0);
                        g.WriteU16(c.S1 + 10u, (ushort)c.V0);
                        // (index << 16) >> 15 is index * 2 for indices below 0x8000.
                        c.V0 = c.A0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 15);
                        c.V0 = c.V0 + c.A3;
                        c.V0 = g.ReadU16(c.V0);
                        g.WriteU16(c.S1 + 44u, (ushort)c.A2);
                        g.WriteU16(c.S1 + 32u, (ushort)c.V0);
                        c.S1 = g.ReadU32(c.S1);
                        if (c.S1 == 0u)
                        {
                            break;
                        }
                        c.A0 = c.A0 + 1u;
                    }
                    c.A0 = c.A0 + 1u;
                    goto L_NextStep;
                }
                c.V0 = 2149187584u;
                c.V0 = g.ReadU32(c.V0 + 16136u);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652u;
                c.S1 = c.V1 + c.V0;
                if (c.S1 == 0u)
                {
                    c.A0 = 0u;
                }
                else
                {
                    c.A0 = 0u;
                    c.A1 = 4u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        // Per record: +44 -= +32, then +32 grows by 2, and x = +44 / 16 truncated
                        // toward zero (+15 before the shift for negatives). 3952 / 16 = 247, the
                        // starting x. Below 5, x is pinned at 4, and A0 stays 0 only when every
                        // record is pinned.
                        c.V0 = g.ReadU16(c.S1 + 44u);
                        c.V1 = g.ReadU16(c.S1 + 32u);
                        c.V0 = c.V0 - c.V1;
                        g.WriteU16(c.S1 + 44u, (ushort)c.V0);
                        c.V0 = g.ReadU16(c.S1 + 32u);
                        c.V1 = (uint)(short)g.ReadU16(c.S1 + 44u);
                        c.V0 = c.V0 + 2u;
                        if ((int)c.V1 >= 0)
                        {
                            g.WriteU16(c.S1 + 32u, (ushort)c.V0);
                        }
                        else
                        {
                            g.WriteU16(c.S1 + 32u, (ushort)c.V0);
                            c.V1 = c.V1 + 15u;
                        }
                        c.V0 = (uint)((int)c.V1 >> 4);
                        g.WriteU16(c.S1 + 8u, (ushort)c.V0);
                        c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            g.WriteU16(c.S1 + 8u, (ushort)c.A1);
                        }
                        else
                        {
                            c.A0 = 1u;
                        }
                        c.S1 = g.ReadU32(c.S1);
                    } while (c.S1 != 0u);
                }
                // Once every row is pinned, the chain's slot in +16136 goes to the routine at
                // 2147745792 - 14412 and is reset to -1. The seventh record gets +50 = 17, the
                // eighth 81, and the substep advances.
                c.V0 = c.A0 << 16;
                if (c.V0 != 0u)
                {
                    goto L_Exit;
                }
                c.S0 = 2149187584u;
                c.S0 = c.S0 + 16136u;
                c.A0 = g.ReadU32(c.S0);
                c.V0 = 2147745792u;
                c.V0 = g.ReadU32(c.V0 - 14412u);
                c.RA = 2149146500u;
                Dispatcher.Call(c, m, c.V0);
                c.S1 = 2149187584u;
                c.S1 = g.ReadU32(c.S1 + 16132u);
                c.V0 = uint.MaxValue;
                g.WriteU32(c.S0, c.V0);
                c.S1 = g.ReadU32(c.S1);
                c.V0 = 17u;
                g.WriteU16(c.S1 + 50u, (ushort)c.V0);
                c.S1 = g.ReadU32(c.S1);
                c.V0 = 81u;
                g.WriteU16(c.S1 + 50u, (ushort)c.V0);
L_NextStep:
                c.V0 = g.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 + 1u;
                g.WriteU16(c.S2 + 46u, (ushort)c.V0);
                goto L_Exit;
// Fade. The seventh record's first colour group drops 16 per frame, then becomes 0 once below 16.
// Its +6/+18 rise by 8 until 127. The eighth record's +4..+6 become +6 - 15 until +4 is below 16,
// then 16. A0 = 1 while anything still changed.
L_FadePortrait:
                c.S1 = 2149187584u;
                c.S1 = g.ReadU32(c.S1 + 16132u);
                c.S1 = g.ReadU32(c.S1);
                c.V0 = g.ReadU8(c.S1 + 4u);
                c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.A0 = 0u;
                }
                else
                {
                    c.A0 = 0u;
                    g.WriteU8(c.S1 + 40u, 0);
                    g.WriteU8(c.S1 + 28u, 0);
                    g.WriteU8(c.S1 + 16u, 0);
                    g.WriteU8(c.S1 + 4u, 0);
                    goto L_FadeName;
                }
                c.V0 = g.ReadU8(c.S1 + 40u);
                c.A0 = 1u;
                c.V0 = c.V0 - 16u;
                g.WriteU8(c.S1 + 40u, (byte)c.V0);
                g.WriteU8(c.S1 + 28u, (byte)c.V0);
                g.WriteU8(c.S1 + 16u, (byte)c.V0);
                g.WriteU8(c.S1 + 4u, (byte)c.V0);
L_FadeName:
                c.V0 = g.ReadU8(c.S1 + 6u);
                c.V0 = (uint)(c.V0 < 127u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 127u;
                }
                else
                {
                    c.V0 = 127u;
                    c.V0 = g.ReadU8(c.S1 + 18u);
                    c.A0 = 1u;
                    c.V0 = c.V0 + 8u;
                }
                g.WriteU8(c.S1 + 18u, (byte)c.V0);
                g.WriteU8(c.S1 + 6u, (byte)c.V0);
                c.S1 = g.ReadU32(c.S1);
                c.V0 = g.ReadU8(c.S1 + 4u);
                c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 16u;
                }
                else
                {
                    c.V0 = 16u;
                    c.V0 = g.ReadU8(c.S1 + 6u);
                    c.A0 = 1u;
                    c.V0 = c.V0 - 15u;
                }
                g.WriteU8(c.S1 + 6u, (byte)c.V0);
                g.WriteU8(c.S1 + 5u, (byte)c.V0);
                g.WriteU8(c.S1 + 4u, (byte)c.V0);
                c.V0 = c.A0 << 16;
// Step 1 resumes once nothing changed this frame.
L_CheckAnimDone:
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                    goto L_Exit;
                }
                c.V0 = 1u;
                g.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L_Exit;
// Counts +16104 down from 24. While it is 12 or more, the eighth record's +12 drops by 20 on even
// counts and 21 on odd ones. Twelve frames remove 6 * 20 + 6 * 21 = 246, taking the 0xF6 from
// L_801956A0 to 0. Below 12, the seventh record's +34/+46 drop by 6 per frame. At 0, step 1
// resumes with both records at +50 = 8.
L_80196088:
                c.S1 = 2149187584u;
                c.S1 = g.ReadU32(c.S1 + 16132u);
                c.V0 = 2149187584u;
                c.V0 = g.ReadU16(c.V0 + 16104u);
                c.S1 = g.ReadU32(c.S1);
                c.V0 = c.V0 - 1u;
                c.At = 2149187584u;
                g.WriteU16(c.At + 16104u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V1 < 12 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.S1 = g.ReadU32(c.S1);
                    c.V1 = g.ReadU8(c.S1 + 12u);
                    c.V0 = c.V1 + 236u;
                    g.WriteU8(c.S1 + 12u, (byte)c.V0);
                    c.V0 = 2149187584u;
                    c.V0 = g.ReadU16(c.V0 + 16104u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.V1 - 21u;
                        goto L_Exit;
                    }
                    c.V0 = c.V1 - 21u;
                    g.WriteU8(c.S1 + 12u, (byte)c.V0);
                    goto L_Exit;
                }
                if (c.V1 != 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    g.WriteU16(c.S2 + 44u, (ushort)c.V0);
                    c.V0 = 8u;
                    g.WriteU16(c.S1 + 50u, (ushort)c.V0);
                    goto L_HideNextPrim;
                }
                c.V0 = g.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 - 6u;
                g.WriteU16(c.S1 + 46u, (ushort)c.V0);
                g.WriteU16(c.S1 + 34u, (ushort)c.V0);
L_HideNextPrim:
                c.S1 = g.ReadU32(c.S1);
                c.V0 = 8u;
                g.WriteU16(c.S1 + 50u, (ushort)c.V0);
                goto L_Exit;
// End. With entity +48 set, it writes byte 1 at 2147745792 - 16704 and bit 0x2000 into the word at
// 2147745792 - 13564; otherwise bit 0x1000. Both paths write 0 at 2147745792 - 14588 and destroy
// the entity. The byte is one that step 0 tests, so a later entity with +48 clear destroys itself
// there.
L_80196130:
                c.V0 = g.ReadU16(c.S2 + 48u);
                if (c.V0 == 0u)
                {
                    c.A0 = 1u;
                    goto L_SetNormalFlag;
                }
                c.A0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = c.V0 - 13564u;
                c.V1 = g.ReadU32(c.V0);
                c.At = 2147745792u;
                g.WriteU8(c.At - 16704u, (byte)c.A0);
                c.V1 = c.V1 | 0x2000u;
                g.WriteU32(c.V0, c.V1);
                goto L_ClearActive;
// Counts the wait down by one per frame.
L_WaitDelay:
                c.V0 = g.ReadU8(c.S4);
                c.V0 = c.V0 - 1u;
                g.WriteU8(c.S4, (byte)c.V0);
                goto L_Exit;
// Backs the script pointer up onto the opcode so the wait repeats next frame.
L_RewindScript:
                c.V1 = 2149187584u;
                c.V1 = c.V1 + 16088u;
                c.V0 = g.ReadU32(c.V1);
                c.V0 = c.V0 - 1u;
                g.WriteU32(c.V1, c.V0);
                goto L_Exit;
L_SetNormalFlag:
                c.V1 = 2147745792u;
                c.V1 = c.V1 - 13564u;
                c.V0 = g.ReadU32(c.V1);
                c.V0 = c.V0 | 0x1000u;
                g.WriteU32(c.V1, c.V0);
L_ClearActive:
                c.At = 2147745792u;
                g.WriteU32(c.At - 14588u, 0u);
L_Destroy:
                c.A0 = c.S2;
                c.RA = 2149147064u;
                SoTN_dre.DestroyEntity_dre(c, m);
            }
L_Exit:
            c.RA = g.ReadU32(c.SP + 68u);
            c.S4 = g.ReadU32(c.SP + 64u);
            c.S3 = g.ReadU32(c.SP + 60u);
            c.S2 = g.ReadU32(c.SP + 56u);
            c.S1 = g.ReadU32(c.SP + 52u);
            c.S0 = g.ReadU32(c.SP + 48u);
            c.SP = c.SP + 72u;
        }
#endif
    }
}
