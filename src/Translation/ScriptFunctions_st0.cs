/*
 * Drives a stage's cutscene dialogue by changing register state and a block of shared variables
 * between 0x801C24CC and 0x801C257C through ScriptMemory. SetCutsceneScript_st0 obtains a linked
 * list of records through Dispatcher.Call. It stores the first six records in a pointer table at
 * 0x801C24E4 and resets the line state through CutsceneUnk1_st0. CutsceneUnk4_st0 and
 * CutsceneUnk3_st0 then prepare one line against that table, and ScaleCutsceneAvatar_st0 adjusts
 * its entries. SetCutsceneEnd_st0 arms a timed command stream, which CutsceneRun_st0 advances on
 * each call against a frame counter and a bit-flag word. Every public entry point returns true and
 * does nothing when ScriptMemory.Enabled rejects "st0"; otherwise it runs its private _Body method
 * and returns false.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation
{
    public static partial class ScriptFunctions_st0
    {
        /// <summary>
        /// The ScriptMemory.Enabled gate with its true/false return is the same for every entry
        /// point below, and the body always runs on the IMemory passed in, not on the ScriptMemory
        /// built inside it.
        /// </summary>
        public static bool CutsceneUnk1_st0(CpuContext c, IMemory m)
        {
            if(!ScriptMemory.Enabled("st0", m, true)) return true;
            CutsceneUnk1_st0_Body(c, m);
            return false;
        }

        /// <summary>
        /// Resets the per-script line state. Halfwords 0x801C24D8 and 0x801C24D6 get 2, and the
        /// line index at 0x801C24DA and halfword 0x801C24DE are cleared. Byte 0x801C24E2 is cleared
        /// and byte 0x801C24E3 gets 8.
        /// </summary>
        private static void CutsceneUnk1_st0_Body(CpuContext c, IMemory m)
        {
            ScriptMemory mem = new ScriptMemory(m, "st0", 2149328076, true);
            c.V0 = 0x00000002u;
            c.At = 0x801C0000u;
            mem.WriteU16(c.At + 0x000024D8u, (ushort)c.V0);
            c.At = 0x801C0000u;
            mem.WriteU16(c.At + 0x000024D6u, (ushort)c.V0);
            c.V0 = 0x801C0000u;
            // Halfword 0x801C24D4 plus 0x14 is stored into halfword 0x801C24D2, truncated to 16
            // bits, so 100 becomes 120. CutsceneUnk4_st0 later copies 0x801C24D2 into the +0xA
            // field of a line record.
            c.V0 = mem.ReadU16(c.V0 + 0x000024D4u);
            c.V1 = 0x00000008u;
            c.At = 0x801C0000u;
            // Clearing 0x801C24DA resets the line index that CutsceneUnk4_st0 and
            // ScaleCutsceneAvatar_st0 use to pick a slot from the 0x801C24E4 table.
            mem.WriteU16(c.At + 0x000024DAu, 0);
            c.At = 0x801C0000u;
            mem.WriteU16(c.At + 0x000024DEu, 0);
            c.At = 0x801C0000u;
            mem.WriteU8(c.At + 0x000024E2u, 0);
            c.At = 0x801C0000u;
            mem.WriteU8(c.At + 0x000024E3u, (byte)c.V1);
            c.V0 = unchecked(c.V0 + 0x00000014u);
            c.At = 0x801C0000u;
            mem.WriteU16(c.At + 0x000024D2u, (ushort)c.V0);
        }

        public static bool SetCutsceneScript_st0(CpuContext c, IMemory m)
        {
            if(!ScriptMemory.Enabled("st0", m, true)) return true;
            SetCutsceneScript_st0_Body(c, m);
            return false;
        }

        private static void SetCutsceneScript_st0_Body(CpuContext c, IMemory m)
        {
            ScriptMemory mem = new ScriptMemory(m, "st0", 2149328076, true);
            // NOTE: custom cutscene text replacement. PC builds resolve the
            // retail dialogue start argument into this ST0's replacement table.
            c.A0 = DialogueScripts.ResolveStart("st0", c.A0, m);
            // Opens a 32-byte frame and saves S1, RA and S0 in it. Both branches below fall
            // through to the same restore, so any added early return would also have to restore
            // these and pop SP.
            c.SP = unchecked(c.SP + 0xFFFFFFE0u);
            mem.WriteU32(c.SP + 0x00000014u, c.S1);
            // S1 keeps the resolved script start across the dispatched call so it can be stored at
            // 0x801C24CC on success.
            c.S1 = c.A0;
            // Calls the routine whose address is read from 0x8003C7B8 (0x80040000 - 0x3848), with
            // A0 = 6 and A1 = 8. DrawCutsceneActorName_st0 calls the same pointer with A0 = 6 and
            // a glyph count in A1.
            c.A0 = 0x00000006u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x00003848u);
            c.A1 = 0x00000008u;
            mem.WriteU32(c.SP + 0x00000018u, c.RA);
            mem.WriteU32(c.SP + 0x00000010u, c.S0);
            c.RA = 0x801A8A00u;
            Dispatcher.Call(c, m, c.V0);
            c.S0 = 0x801C0000u;
            c.S0 = unchecked(c.S0 + 0x00002504u);
            // Sign-extends the low 16 bits of the result, so 0xFFFF and 0xFFFFFFFF both read as
            // -1, the failure value tested next.
            c.V0 = unchecked(c.V0 << 16);
            c.V0 = (uint)(((int)c.V0) >> 16);
            c.V1 = 0xFFFFFFFFu;
            // On success the 16-bit index goes to 0x801C2504 and the script pointer to 0x801C24CC.
            // Halfword 0x801C2508 is cleared, and both 0x801C2500 and 0x801C24FC are set to -1.
            // DrawCutsceneActorName_st0 later overwrites 0x801C2500.
            if (c.V0 != c.V1)
            {
                mem.WriteU32(c.S0, c.V0);
                c.At = 0x801C0000u;
                mem.WriteU32(c.At + 0x000024CCu, c.S1);
                c.At = 0x801C0000u;
                mem.WriteU16(c.At + 0x00002508u, 0);
                c.At = 0x801C0000u;
                mem.WriteU32(c.At + 0x00002500u, c.V1);
                c.At = 0x801C0000u;
                mem.WriteU32(c.At + 0x000024FCu, c.V1);
                c.RA = 0x801A8A50u;
                // CutsceneUnk1_st0 runs only after the index is stored, and the index is read back
                // from 0x801C2504 afterwards rather than kept in a register.
                SoTN_st0.CutsceneUnk1_st0(c, m);
                c.V1 = mem.ReadU32(c.S0);
                // Forms 52 * index from shifts and adds, as ((i * 3) * 4 + i) * 4. Index 2 gives
                // 104, so the first record is at 0x80086FEC + 104 = 0x80087054.
                c.V0 = unchecked(c.V1 << 1);
                c.V0 = unchecked(c.V0 + c.V1);
                c.V0 = unchecked(c.V0 << 2);
                c.V0 = unchecked(c.V0 + c.V1);
                c.V0 = unchecked(c.V0 << 2);
                c.V1 = 0x80080000u;
                c.V1 = unchecked(c.V1 + 0x00006FECu);
                c.V0 = unchecked(c.V0 + c.V1);
                c.At = 0x801C0000u;
                mem.WriteU32(c.At + 0x000024E4u, c.V0);
                // Walks the list by reading each record's first word as the next pointer. Records
                // 0 to 5 go into 0x801C24E4, 24E8, 24EC, 24F0, 24F4 and 24F8, and each visited
                // record gets halfword +0x32 = 8.
                c.V1 = mem.ReadU32(c.V0);
                c.A2 = 0x00000008u;
                mem.WriteU16(c.V0 + 0x00000032u, (ushort)c.A2);
                c.At = 0x801C0000u;
                mem.WriteU32(c.At + 0x000024E8u, c.V1);
                c.V0 = mem.ReadU32(c.V1);
                mem.WriteU16(c.V1 + 0x00000032u, (ushort)c.A2);
                c.At = 0x801C0000u;
                mem.WriteU32(c.At + 0x000024ECu, c.V0);
                c.V1 = mem.ReadU32(c.V0);
                mem.WriteU16(c.V0 + 0x00000032u, (ushort)c.A2);
                c.At = 0x801C0000u;
                mem.WriteU32(c.At + 0x000024F0u, c.V1);
                c.A0 = mem.ReadU32(c.V1);
                mem.WriteU16(c.V1 + 0x00000032u, (ushort)c.A2);
                c.At = 0x801C0000u;
                mem.WriteU32(c.At + 0x000024F4u, c.A0);
                c.A1 = mem.ReadU32(c.A0);
                // V0 = 1 is the success return value; nothing later in this branch overwrites V0.
                c.V0 = 0x00000001u;
                mem.WriteU16(c.A0 + 0x00000032u, (ushort)c.A2);
                c.At = 0x801C0000u;
                mem.WriteU32(c.At + 0x000024F8u, c.A1);
                // Record 6, the one after the record stored at 0x801C24F8, gets byte +7 = 3, while
                // record 5 gets +7 = 4. Record 6 then has 0xFF at +4, +0x10, +0x1C and +0x28, each
                // followed by two zero bytes.
                c.V1 = mem.ReadU32(c.A1);
                c.A0 = 0x00000004u;
                mem.WriteU8(c.A1 + 0x00000007u, (byte)c.A0);
                c.A0 = 0x00000003u;
                mem.WriteU16(c.A1 + 0x00000032u, (ushort)c.A2);
                c.A1 = 0x000000FFu;
                mem.WriteU8(c.V1 + 0x00000007u, (byte)c.A0);
                c.A0 = 0x00000004u;
                mem.WriteU8(c.V1 + 0x00000028u, (byte)c.A1);
                mem.WriteU8(c.V1 + 0x0000001Cu, (byte)c.A1);
                mem.WriteU8(c.V1 + 0x00000010u, (byte)c.A1);
                mem.WriteU8(c.V1 + 0x00000004u, (byte)c.A1);
                mem.WriteU8(c.V1 + 0x00000029u, 0);
                mem.WriteU8(c.V1 + 0x0000001Du, 0);
                mem.WriteU8(c.V1 + 0x00000011u, 0);
                mem.WriteU8(c.V1 + 0x00000005u, 0);
                mem.WriteU8(c.V1 + 0x0000002Au, 0);
                mem.WriteU8(c.V1 + 0x0000001Eu, 0);
                mem.WriteU8(c.V1 + 0x00000012u, 0);
                mem.WriteU8(c.V1 + 0x00000006u, 0);
                mem.WriteU16(c.V1 + 0x00000020u, (ushort)c.A0);
                mem.WriteU16(c.V1 + 0x00000008u, (ushort)c.A0);
                c.A0 = 0x000000F8u;
                mem.WriteU16(c.V1 + 0x0000002Cu, (ushort)c.A0);
                mem.WriteU16(c.V1 + 0x00000014u, (ushort)c.A0);
                c.A0 = 0x000001FDu;
                mem.WriteU16(c.V1 + 0x00000026u, (ushort)c.A0);
                mem.WriteU16(c.V1 + 0x00000032u, (ushort)c.A2);
                // Record 7, the one after record 6, is set up last. A1 still holds 0xFF from
                // above, so its bytes +4 to +6 become 0xFF.
                c.V1 = mem.ReadU32(c.V1);
                c.A0 = 0x00000001u;
                mem.WriteU8(c.V1 + 0x00000007u, (byte)c.A0);
                c.A0 = 0x00000003u;
                mem.WriteU16(c.V1 + 0x00000008u, (ushort)c.A0);
                c.A0 = 0x0000002Fu;
                mem.WriteU16(c.V1 + 0x0000000Au, (ushort)c.A0);
                c.A0 = 0x0000004Au;
                mem.WriteU8(c.V1 + 0x0000000Du, (byte)c.A0);
                c.A0 = 0x000001FCu;
                mem.WriteU8(c.V1 + 0x00000006u, (byte)c.A1);
                mem.WriteU8(c.V1 + 0x00000005u, (byte)c.A1);
                mem.WriteU8(c.V1 + 0x00000004u, (byte)c.A1);
                mem.WriteU16(c.V1 + 0x00000026u, (ushort)c.A0);
                mem.WriteU16(c.V1 + 0x00000032u, (ushort)c.A2);
            }
            else
            {
                // On failure 0x801C2504 is written with -1 and then with 0, so it ends as 0, and
                // the function returns 0.
                mem.WriteU32(c.S0, c.V0);
                mem.WriteU32(c.S0, 0);
                c.V0 = 0x00000000u;
            }
            c.RA = mem.ReadU32(c.SP + 0x00000018u);
            c.S1 = mem.ReadU32(c.SP + 0x00000014u);
            c.S0 = mem.ReadU32(c.SP + 0x00000010u);
            c.SP = unchecked(c.SP + 0x00000020u);
        }

        /// <summary>
        /// Unlike the other entry points, this one passes false as the third argument to
        /// ScriptMemory.Enabled.
        /// </summary>
        public static bool CutsceneUnk3_st0(CpuContext c, IMemory m)
        {
            if(!ScriptMemory.Enabled("st0", m, false)) return true;
            CutsceneUnk3_st0_Body(c, m);
            return false;
        }

        private static void CutsceneUnk3_st0_Body(CpuContext c, IMemory m)
        {
            ScriptMemory mem = new ScriptMemory(m, "st0", 2149328076, true);
            c.SP = unchecked(c.SP + 0xFFFFFFE0u);
            // Sign-extends the 16-bit line index and builds four halfwords at SP+0x10: 0, 12 *
            // index + 0x180, 0x40 and 12. Index 2 gives 24 + 384 = 408, and index 0xFFFF becomes
            // -1 and gives 372.
            c.A0 = unchecked(c.A0 << 16);
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.V0 = unchecked(c.A0 << 1);
            c.V0 = unchecked(c.V0 + c.A0);
            c.V0 = unchecked(c.V0 << 2);
            c.V0 = unchecked(c.V0 + 0x00000180u);
            mem.WriteU16(c.SP + 0x00000012u, (ushort)c.V0);
            c.V0 = 0x00000040u;
            mem.WriteU16(c.SP + 0x00000014u, (ushort)c.V0);
            c.V0 = 0x0000000Cu;
            // DialogueGlyphs.Clear gets A0 pointing at that stack block, with A1 to A3 zeroed. The
            // block exists only inside this 32-byte frame, so it is used before SP is restored.
            c.A0 = unchecked(c.SP + 0x00000010u);
            c.A1 = 0x00000000u;
            c.A2 = 0x00000000u;
            c.A3 = 0x00000000u;
            mem.WriteU32(c.SP + 0x00000018u, c.RA);
            mem.WriteU16(c.SP + 0x00000010u, 0);
            mem.WriteU16(c.SP + 0x00000016u, (ushort)c.V0);
            c.RA = 0x801A8BE8u;
            DialogueGlyphs.Clear(c, mem);
            c.RA = mem.ReadU32(c.SP + 0x00000018u);
            c.SP = unchecked(c.SP + 0x00000020u);
        }

        public static bool CutsceneUnk4_st0(CpuContext c, IMemory m)
        {
            if(!ScriptMemory.Enabled("st0", m, true)) return true;
            CutsceneUnk4_st0_Body(c, m);
            return false;
        }

        private static void CutsceneUnk4_st0_Body(CpuContext c, IMemory m)
        {
            ScriptMemory mem = new ScriptMemory(m, "st0", 2149328076, true);
            // NOTE: custom helper; port-only text glyph expansion.
            DialogueGlyphs.PrepareLine(c, mem);
            // S0 stays on the line index halfword at 0x801C24DA across the call, so the index is
            // read again after CutsceneUnk3_st0 returns.
            c.SP = unchecked(c.SP + 0xFFFFFFE8u);
            mem.WriteU32(c.SP + 0x00000010u, c.S0);
            c.S0 = 0x801C0000u;
            c.S0 = unchecked(c.S0 + 0x000024DAu);
            mem.WriteU32(c.SP + 0x00000014u, c.RA);
            c.A0 = (uint)(short)mem.ReadU16(c.S0);
            c.RA = 0x801A8C18u;
            SoTN_st0.CutsceneUnk3_st0(c, m);
            // The slot address is 0x801C24DA + 4 * index + 0xA, which equals 0x801C24E4 + 4 *
            // index, the table filled by SetCutsceneScript_st0. Index 1 reads the record pointer
            // stored at 0x801C24E8.
            c.V0 = (uint)(short)mem.ReadU16(c.S0);
            c.V0 = unchecked(c.V0 << 2);
            c.V0 = unchecked(c.S0 + c.V0);
            c.V1 = mem.ReadU32(c.V0 + 0x0000000Au);
            c.V0 = 0x00000010u;
            // Fills the selected record as follows. +0x1A = 0x10, +0xE comes from halfword
            // 0x801C24E0, +0xC = 0, and +0xA comes from halfword 0x801C24D2. +8 is halfword
            // 0x801C24D0 plus 4, +0x18 = 0xC0, +0x19 = 12, +0x26 = 0x1FF and +0x32 = 0. The 12 in
            // +0x19 is what ScaleCutsceneAvatar_st0 counts down.
            mem.WriteU16(c.V1 + 0x0000001Au, (ushort)c.V0);
            c.V0 = 0x801C0000u;
            c.V0 = mem.ReadU16(c.V0 + 0x000024E0u);
            mem.WriteU16(c.V1 + 0x0000000Eu, (ushort)c.V0);
            c.V0 = 0x801C0000u;
            c.V0 = mem.ReadU16(c.V0 + 0x000024D2u);
            mem.WriteU8(c.V1 + 0x0000000Cu, 0);
            mem.WriteU16(c.V1 + 0x0000000Au, (ushort)c.V0);
            c.V0 = 0x801C0000u;
            c.V0 = mem.ReadU16(c.V0 + 0x000024D0u);
            c.V0 = unchecked(c.V0 + 0x00000004u);
            mem.WriteU16(c.V1 + 0x00000008u, (ushort)c.V0);
            c.A0 = (uint)(short)mem.ReadU16(c.S0);
            c.V0 = 0x000000C0u;
            mem.WriteU8(c.V1 + 0x00000018u, (byte)c.V0);
            c.V0 = 0x0000000Cu;
            mem.WriteU8(c.V1 + 0x00000019u, (byte)c.V0);
            c.V0 = 0x000001FFu;
            mem.WriteU16(c.V1 + 0x00000026u, (ushort)c.V0);
            mem.WriteU16(c.V1 + 0x00000032u, 0);
            // Byte +0xD gets 12 * index - 0x80, truncated to a byte. Index 2 gives 24 - 128 =
            // -104, stored as 0x98.
            c.V0 = unchecked(c.A0 << 1);
            c.V0 = unchecked(c.V0 + c.A0);
            c.V0 = unchecked(c.V0 << 2);
            c.V0 = unchecked(c.V0 - 0x00000080u);
            mem.WriteU8(c.V1 + 0x0000000Du, (byte)c.V0);
            // The frame is restored before DialogueGlyphs.BeginLine runs, so BeginLine sees the
            // caller's SP, S0 and RA. PrepareLine, by contrast, ran before the frame was opened.
            c.RA = mem.ReadU32(c.SP + 0x00000014u);
            c.S0 = mem.ReadU32(c.SP + 0x00000010u);
            c.SP = unchecked(c.SP + 0x00000018u);
            DialogueGlyphs.BeginLine(mem);
        }

        // Draw cutscene actor name
        public static bool DrawCutsceneActorName_st0(CpuContext c, IMemory m)
        {
            if(!ScriptMemory.Enabled("st0", m, true)) return true;
            DrawCutsceneActorName_st0_Body(c, m);
            return false;
        }

        private static void DrawCutsceneActorName_st0_Body(CpuContext c, IMemory m)
        {
            ScriptMemory mem = new ScriptMemory(m, "st0", 2149328076, true);
            // The low 16 bits of A0 select a string pointer from the table at 0x80180828. A1 is
            // kept in S1 and handed to DestroyEntity_st0 if the dispatched call fails.
            c.SP = unchecked(c.SP + 0xFFFFFFE0u);
            mem.WriteU32(c.SP + 0x00000014u, c.S1);
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 0x00000010u, c.S0);
            c.S0 = c.A0;
            c.V0 = c.S0 & 0xFFFFu;
            c.V0 = unchecked(c.V0 << 2);
            c.A1 = 0x00000000u;
            mem.WriteU32(c.SP + 0x00000018u, c.RA);
            c.At = 0x80180000u;
            c.At = unchecked(c.At + c.V0);
            c.A2 = mem.ReadU32(c.At + 0x00000828u);
            c.V0 = 0x000000FFu;
            // The first pass counts glyphs. Each nonzero byte counts once and a zero byte does
            // not. A 0xFF byte also consumes the byte after it and counts once, and 0xFF followed
            // by 0 ends the scan. For bytes 41 00 FF 02 FF 00 the count is 2.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.A2);
                if (c.V1 != c.V0)
                {
                    c.A2 = unchecked(c.A2 + 0x00000001u);
                }
                else
                {
                    c.A2 = unchecked(c.A2 + 0x00000001u);
                    c.V1 = mem.ReadU8(c.A2);
                    if (c.V1 == 0u)
                    {
                        c.A2 = unchecked(c.A2 + 0x00000001u);
                        break;
                    }
                    c.A2 = unchecked(c.A2 + 0x00000001u);
                }
                if (c.V1 != 0u)
                {
                    c.A1 = unchecked(c.A1 + 0x00000001u);
                }
            }
            // The count, masked to 16 bits, is passed in A1 to the same dispatched routine
            // SetCutsceneScript_st0 uses, again with A0 = 6.
            c.A0 = 0x00000006u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x00003848u);
            c.A1 = c.A1 & 0xFFFFu;
            c.RA = 0x801A8D2Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = unchecked(c.V0 << 16);
            c.A1 = (uint)(((int)c.V0) >> 16);
            c.V0 = 0xFFFFFFFFu;
            // A sign-extended result of -1 sends S1 to DestroyEntity_st0, and no glyph records are
            // written.
            if (c.A1 == c.V0)
            {
                c.V0 = unchecked(c.A1 << 1);
                c.A0 = c.S1;
                c.RA = 0x801A8D48u;
                SoTN_st0.DestroyEntity_st0(c, m);
            }
            else
            {
                // Otherwise the first record is 0x80086FEC + 52 * result, and the result is stored
                // at 0x801C2500. The string pointer is then fetched again from the start.
                c.V0 = unchecked(c.A1 << 1);
                c.V0 = unchecked(c.V0 + c.A1);
                c.V0 = unchecked(c.V0 << 2);
                c.V0 = unchecked(c.V0 + c.A1);
                c.V0 = unchecked(c.V0 << 2);
                c.V1 = 0x80080000u;
                c.V1 = unchecked(c.V1 + 0x00006FECu);
                c.A0 = unchecked(c.V0 + c.V1);
                c.V1 = 0x801C0000u;
                c.V1 = unchecked(c.V1 + 0x00002500u);
                c.V0 = c.S0 & 0xFFFFu;
                c.V0 = unchecked(c.V0 << 2);
                mem.WriteU32(c.V1, c.A1);
                c.At = 0x80180000u;
                c.At = unchecked(c.At + c.V0);
                c.A2 = mem.ReadU32(c.At + 0x00000828u);
                // A3 is the x position and starts at 0x38. T0 = 0x801C2500 - 0x2C = 0x801C24D4,
                // and that halfword plus 6 becomes each glyph's +0xA.
                c.A3 = 0x00000038u;
                // The second pass ends when a record's next pointer is zero, not at the string
                // terminator. A zero first record skips it entirely.
                if (c.A0 != 0u)
                {
                    c.T4 = 0x00000006u;
                    c.T3 = 0x0000001Eu;
                    c.T2 = 0x00000196u;
                    c.T1 = 0x000001FFu;
                    c.A1 = 0x00000008u;
                    c.T0 = unchecked(c.V1 - 0x0000002Cu);
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V1 = mem.ReadU8(c.A2);
                        c.A2 = unchecked(c.A2 + 0x00000001u);
                        // A zero byte advances x by 4. Because continue in a do-while jumps to the
                        // loop condition, the same record is kept for the next byte.
                        if (c.V1 == 0u)
                        {
                            c.A3 = unchecked(c.A3 + 0x00000004u);
                            continue;
                        }
                        // For a nonzero byte b, +0xC gets (b & 0xF) * 8 and +0xD gets (b & 0xF0)
                        // >> 1, so b = 0x35 gives 40 and 24. Each glyph then advances x by 8, so a
                        // glyph, a zero byte and a glyph land at x = 56 and 68.
                        c.V0 = c.V1 & 0xFu;
                        c.V0 = unchecked(c.V0 << 3);
                        mem.WriteU8(c.A0 + 0x0000000Cu, (byte)c.V0);
                        c.V0 = c.V1 & 0xF0u;
                        c.V0 = c.V0 >> 1;
                        mem.WriteU8(c.A0 + 0x00000007u, (byte)c.T4);
                        mem.WriteU16(c.A0 + 0x0000001Au, (ushort)c.T3);
                        mem.WriteU16(c.A0 + 0x0000000Eu, (ushort)c.T2);
                        mem.WriteU8(c.A0 + 0x0000000Du, (byte)c.V0);
                        mem.WriteU8(c.A0 + 0x00000019u, (byte)c.A1);
                        mem.WriteU8(c.A0 + 0x00000018u, (byte)c.A1);
                        mem.WriteU16(c.A0 + 0x00000026u, (ushort)c.T1);
                        mem.WriteU16(c.A0 + 0x00000032u, (ushort)c.A1);
                        mem.WriteU16(c.A0 + 0x00000008u, (ushort)c.A3);
                        c.V0 = mem.ReadU16(c.T0);
                        c.A3 = unchecked(c.A3 + 0x00000008u);
                        c.V0 = unchecked(c.V0 + 0x00000006u);
                        mem.WriteU16(c.A0 + 0x0000000Au, (ushort)c.V0);
                        c.A0 = mem.ReadU32(c.A0);
                    } while (c.A0 != 0u);
                }
            }
            c.RA = mem.ReadU32(c.SP + 0x00000018u);
            c.S1 = mem.ReadU32(c.SP + 0x00000014u);
            c.S0 = mem.ReadU32(c.SP + 0x00000010u);
            c.SP = unchecked(c.SP + 0x00000020u);
        }

        // Set up cutscene script end
        public static bool SetCutsceneEnd_st0(CpuContext c, IMemory m)
        {
            if(!ScriptMemory.Enabled("st0", m, true)) return true;
            SetCutsceneEnd_st0_Body(c, m);
            return false;
        }

        private static void SetCutsceneEnd_st0_Body(CpuContext c, IMemory m)
        {
            ScriptMemory mem = new ScriptMemory(m, "st0", 2149328076, true);
            // Stores A0 + 1048576 at 0x801C250C as the command cursor CutsceneRun_st0 reads. It
            // then clears the frame counter at 0x801C250A and sets halfword 0x801C2508 to 1, which
            // CutsceneRun_st0 clears when the counter reaches 0xFFFF.
            c.V0 = 1048576u;
            c.A0 = unchecked(c.A0 + c.V0);
            c.V0 = 0x00000001u;
            c.At = 0x801C0000u;
            mem.WriteU32(c.At + 0x0000250Cu, c.A0);
            c.At = 0x801C0000u;
            mem.WriteU16(c.At + 0x0000250Au, 0);
            c.At = 0x801C0000u;
            mem.WriteU16(c.At + 0x00002508u, (ushort)c.V0);
        }

        // Play cutscene script
        public static bool CutsceneRun_st0(CpuContext c, IMemory m)
        {
            if(!ScriptMemory.Enabled("st0", m, true)) return true;
            CutsceneRun_st0_Body(c, m);
            return false;
        }

        private static void CutsceneRun_st0_Body(CpuContext c, IMemory m)
        {
            ScriptMemory mem = new ScriptMemory(m, "st0", 2149328076, true);
            c.SP = unchecked(c.SP + 0xFFFFFFE0u);
            // A0 addresses the halfword frame counter at 0x801C250A, and S1 = A0 + 2 is the
            // command cursor at 0x801C250C.
            c.A0 = 0x801C0000u;
            c.A0 = unchecked(c.A0 + 0x0000250Au);
            mem.WriteU32(c.SP + 0x0000001Cu, c.RA);
            mem.WriteU32(c.SP + 0x00000018u, c.S2);
            mem.WriteU32(c.SP + 0x00000014u, c.S1);
            mem.WriteU32(c.SP + 0x00000010u, c.S0);
            // Increments the counter and reads it back as 16 bits, so only 0xFFFF exceeds 0xFFFE.
            // On that call 0x801C2508 is cleared and no commands run.
            c.V0 = mem.ReadU16(c.A0);
            c.V0 = unchecked(c.V0 + 0x00000001u);
            mem.WriteU16(c.A0, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.A0);
            c.V0 = 0x0000FFFEu;
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            c.S1 = unchecked(c.A0 + 0x00000002u);
            if (c.V0 != 0u)
            {
                c.At = 0x801C0000u;
                mem.WriteU16(c.At + 0x00002508u, 0);
            }
            else
            {
                c.S2 = 0x00000001u;
                // Runs commands until one has to wait. Each command starts with a big-endian
                // 16-bit frame number, followed by an opcode byte at +2 and an operand byte at +3.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A1 = mem.ReadU32(c.S1);
                    c.V1 = mem.ReadU16(c.S1 - 0x00000002u);
                    c.V0 = unchecked(c.A1 + 0x00000001u);
                    mem.WriteU32(c.S1, c.V0);
                    c.A0 = mem.ReadU8(c.A1);
                    c.A2 = unchecked(c.A1 + 0x00000002u);
                    mem.WriteU32(c.S1, c.A2);
                    c.V0 = mem.ReadU8(c.A1 + 0x00000001u);
                    // The frame is (byte0 << 8) | byte1. Bytes 01 2C give 300, so the command runs
                    // once the counter is 300 or more.
                    c.A0 = unchecked(c.A0 << 8);
                    c.V0 = c.V0 | c.A0;
                    c.V1 = (uint)(c.V1 < c.V0 ? 1 : 0);
                    c.V0 = unchecked(c.A1 + 0x00000003u);
                    // While the counter is below that frame, the cursor goes back to the command
                    // start and the loop ends, so the same command is checked again on the next
                    // call.
                    if (c.V1 != 0u)
                    {
                        Interrupts.Poll(c, m);
                        mem.WriteU32(c.S1, c.A1);
                        break;
                    }
                    mem.WriteU32(c.S1, c.V0);
                    c.V1 = mem.ReadU8(c.A1 + 0x00000002u);
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    // Opcode 1 moves the cursor to +4 and passes the entity at 0x800762D8 + 188 *
                    // operand to DestroyEntity_st0. The 188 comes from ((v * 3) * 16 - v) * 4, and
                    // operand 3 gives 564, address 0x8007650C.
                    if (c.V1 == c.S2)
                    {
                        c.V0 = unchecked(c.A1 + 0x00000004u);
                        mem.WriteU32(c.S1, c.V0);
                        c.V0 = mem.ReadU8(c.A1 + 0x00000003u);
                        c.A0 = unchecked(c.V0 << 1);
                        c.A0 = unchecked(c.A0 + c.V0);
                        c.A0 = unchecked(c.A0 << 4);
                        c.A0 = unchecked(c.A0 - c.V0);
                        c.A0 = unchecked(c.A0 << 2);
                        c.V0 = 0x80070000u;
                        c.V0 = unchecked(c.V0 + 0x000062D8u);
                        c.A0 = unchecked(c.A0 + c.V0);
                        c.RA = 0x801A9070u;
                        SoTN_st0.DestroyEntity_st0(c, m);
                    }
                    else if (c.V0 != 0u)
                    {
                        c.V0 = unchecked(c.A1 + 0x00000004u);
                        if (c.V1 == 0u)
                        {
                            mem.WriteU32(c.S1, c.V0);
                            c.V1 = mem.ReadU8(c.A1 + 0x00000003u);
                            c.V0 = unchecked(c.V1 << 1);
                            c.V0 = unchecked(c.V0 + c.V1);
                            c.V0 = unchecked(c.V0 << 4);
                            c.V0 = unchecked(c.V0 - c.V1);
                            c.V0 = unchecked(c.V0 << 2);
                            c.V1 = 0x80070000u;
                            c.V1 = unchecked(c.V1 + 0x000062D8u);
                            c.S0 = unchecked(c.V0 + c.V1);
                            c.A0 = c.S0;
                            c.RA = 0x801A8F74u;
                            SoTN_st0.DestroyEntity_st0(c, m);
                            c.V1 = mem.ReadU32(c.S1);
                            c.V0 = unchecked(c.V1 + 0x00000001u);
                            mem.WriteU32(c.S1, c.V0);
                            c.V0 = mem.ReadU8(c.V1);
                            // The +0x26 value also indexes the word table at 0x801804B8, and the
                            // word found there goes to +0x28.
                            mem.WriteU16(c.S0 + 0x00000026u, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 0x00000026u);
                            c.V0 = unchecked(c.V0 << 2);
                            c.At = 0x80180000u;
                            c.At = unchecked(c.At + c.V0);
                            c.V0 = mem.ReadU32(c.At + 0x000004B8u);
                            mem.WriteU32(c.S0 + 0x00000028u, c.V0);
                            c.V1 = mem.ReadU32(c.S1);
                            c.V0 = unchecked(c.V1 + 0x00000001u);
                            mem.WriteU32(c.S1, c.V0);
                            c.V0 = mem.ReadU8(c.V1);
                            // +2 becomes (b1 << 4) | b2 from the next two bytes, so b1 = 0x12 and
                            // b2 = 0x03 give 0x123. +6 is built the same way from the following
                            // pair.
                            c.V0 = unchecked(c.V0 << 4);
                            mem.WriteU16(c.S0 + 0x00000002u, (ushort)c.V0);
                            c.V1 = mem.ReadU32(c.S1);
                            c.V0 = unchecked(c.V1 + 0x00000001u);
                            mem.WriteU32(c.S1, c.V0);
                            c.V0 = mem.ReadU8(c.V1);
                            c.V1 = mem.ReadU16(c.S0 + 0x00000002u);
                            c.V0 = c.V0 | c.V1;
                            mem.WriteU16(c.S0 + 0x00000002u, (ushort)c.V0);
                            c.V1 = mem.ReadU32(c.S1);
                            c.V0 = unchecked(c.V1 + 0x00000001u);
                            mem.WriteU32(c.S1, c.V0);
                            c.V0 = mem.ReadU8(c.V1);
                            c.V0 = unchecked(c.V0 << 4);
                            mem.WriteU16(c.S0 + 0x00000006u, (ushort)c.V0);
                            c.V1 = mem.ReadU32(c.S1);
                            c.V0 = unchecked(c.V1 + 0x00000001u);
                            mem.WriteU32(c.S1, c.V0);
                            c.V0 = mem.ReadU8(c.V1);
                            c.V1 = mem.ReadU16(c.S0 + 0x00000006u);
                            c.V0 = c.V0 | c.V1;
                            mem.WriteU16(c.S0 + 0x00000006u, (ushort)c.V0);
                        }
                    }
                    else
                    {
                        // Opcode 2 tests bit (operand & 31) of the flag word at 0x801C257C. The
                        // operand is read through the cursor, which already points at +3.
                        c.V0 = 0x00000002u;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 0x801C0000u;
                            c.V0 = mem.ReadU32(c.V0 + 0x0000250Cu);
                            c.V1 = 0x801C0000u;
                            c.V1 = mem.ReadU32(c.V1 + 0x0000257Cu);
                            c.V0 = mem.ReadU8(c.V0);
                            c.V0 = c.V1 >> (int)(c.V0 & 31u);
                            c.V0 = c.V0 & 0x00000001u;
                            // With the bit clear the loop stops here. With it set, the cursor
                            // moves to +4 and the bit is cleared, so one set bit releases one
                            // wait: operand 5 on flags 0x21 leaves 0x01.
                            if (c.V0 == 0u)
                            {
                                c.V0 = unchecked(c.A1 + 0x00000004u);
                                Interrupts.Poll(c, m);
                                mem.WriteU32(c.S1, c.A2);
                                break;
                            }
                            c.V0 = unchecked(c.A1 + 0x00000004u);
                            mem.WriteU32(c.S1, c.V0);
                            c.V0 = mem.ReadU8(c.A1 + 0x00000003u);
                            c.V0 = c.S2 << (int)(c.V0 & 31u);
                            c.V0 = ~c.V0;
                            c.V0 = c.V0 & c.V1;
                            c.At = 0x801C0000u;
                            mem.WriteU32(c.At + 0x0000257Cu, c.V0);
                        }
                        else
                        {
                            c.V0 = 0x00000003u;
                            // Opcode 3 sets bit (operand & 31) in 0x801C257C and moves the cursor
                            // to +4. Operand 5 on flags 0x01 gives 0x21.
                            if (c.V1 == c.V0)
                            {
                                c.V0 = unchecked(c.A1 + 0x00000004u);
                                mem.WriteU32(c.S1, c.V0);
                                c.V0 = mem.ReadU8(c.A1 + 0x00000003u);
                                c.V1 = 0x801C0000u;
                                c.V1 = mem.ReadU32(c.V1 + 0x0000257Cu);
                                c.V0 = c.S2 << (int)(c.V0 & 31u);
                                c.V0 = c.V0 | c.V1;
                                c.At = 0x801C0000u;
                                mem.WriteU32(c.At + 0x0000257Cu, c.V0);
                            }
                            else
                            {
                                c.V0 = unchecked(c.A1 + 0x00000004u);
                            }
                        }
                    }
                }
            }
            c.RA = mem.ReadU32(c.SP + 0x0000001Cu);
            c.S2 = mem.ReadU32(c.SP + 0x00000018u);
            c.S1 = mem.ReadU32(c.SP + 0x00000014u);
            c.S0 = mem.ReadU32(c.SP + 0x00000010u);
            c.SP = unchecked(c.SP + 0x00000020u);
        }

        public static bool ScaleCutsceneAvatar_st0(CpuContext c, IMemory m)
        {
            if(!ScriptMemory.Enabled("st0", m, true)) return true;
            ScaleCutsceneAvatar_st0_Body(c, m);
            return false;
        }

        private static void ScaleCutsceneAvatar_st0_Body(CpuContext c, IMemory m)
        {
            ScriptMemory mem = new ScriptMemory(m, "st0", 2149328076, true);
            // The row is the line index at 0x801C24DA plus mem.LineCount minus
            // DialogueGlyphs.VisibleLines(mem). It is reduced by subtracting 5 while it is 5 or
            // more, so 7 and 12 both give 2, and a negative value is left as is.
            c.V0 = 0x801C0000u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x000024DAu);
            c.A3 = unchecked(c.V0 + (uint)(mem.LineCount - DialogueGlyphs.VisibleLines(mem)));
            c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.A3 = unchecked(c.A3 + 0xFFFFFFFBu);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        break;
                    }
                    c.A3 = unchecked(c.A3 + 0xFFFFFFFBu);
                }
            }
            // The halfword at +0x2E of the object whose pointer sits at 0x8006C3B8 gates the next
            // step. While it is zero, the selected row's byte +0x19 drops by A0 and byte +0xD
            // rises by A0.
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x00003C48u);
            c.V0 = mem.ReadU16(c.V0 + 0x0000002Eu);
            c.V1 = 0x00000000u;
            if (c.V0 == 0u)
            {
                c.V0 = unchecked(c.A3 << 2);
                c.At = 0x801C0000u;
                c.At = unchecked(c.At + c.V0);
                c.A1 = mem.ReadU32(c.At + 0x000024E4u);
                c.V0 = mem.ReadU8(c.A1 + 0x00000019u);
                c.V0 = unchecked(c.V0 - c.A0);
                mem.WriteU8(c.A1 + 0x00000019u, (byte)c.V0);
                c.V0 = mem.ReadU8(c.A1 + 0x0000000Du);
                c.V1 = mem.ReadU8(c.A1 + 0x00000019u);
                c.V0 = unchecked(c.A0 + c.V0);
                mem.WriteU8(c.A1 + 0x0000000Du, (byte)c.V0);
                // When +0x19 reaches exactly 0 as a byte, the gate halfword is incremented and the
                // row's +0x32 is set to 8, so later calls skip this step. With +0x19 = 12 and A0 =
                // 2, that happens on the sixth call.
                if (c.V1 == 0u)
                {
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x00003C48u);
                    c.V1 = mem.ReadU16(c.V0 + 0x0000002Eu);
                    c.V1 = unchecked(c.V1 + 0x00000001u);
                    mem.WriteU16(c.V0 + 0x0000002Eu, (ushort)c.V1);
                    c.V0 = 0x00000008u;
                    mem.WriteU16(c.A1 + 0x00000032u, (ushort)c.V0);
                }
                c.V1 = 0x00000000u;
            }
            // Each of the five slots from 0x801C24E4 to 0x801C24F4, except the selected row, then
            // has halfword +0xA reduced by A0 & 0xFF. The slot at 0x801C24F8 is not touched.
            c.A0 = c.A0 & 0xFFu;
            c.A2 = 0x801C0000u;
            c.A2 = unchecked(c.A2 + 0x000024E4u);
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.V1 != c.A3)
                {
                    c.A1 = mem.ReadU32(c.A2);
                    c.V0 = mem.ReadU16(c.A1 + 0x0000000Au);
                    c.V0 = unchecked(c.V0 - c.A0);
                    mem.WriteU16(c.A1 + 0x0000000Au, (ushort)c.V0);
                }
                c.V1 = unchecked(c.V1 + 0x00000001u);
                c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A2 = unchecked(c.A2 + 0x00000004u);
            }
            // Halfword 0x801C24DC is incremented on every call, whether or not the gated step ran.
            c.A2 = unchecked(c.A2 + 0x00000004u);
            c.V1 = 0x801C0000u;
            c.V1 = unchecked(c.V1 + 0x000024DCu);
            c.V0 = mem.ReadU16(c.V1);
            c.V0 = unchecked(c.V0 + 0x00000001u);
            mem.WriteU16(c.V1, (ushort)c.V0);
        }
    }
}
