/*
 * Runs cutscene logic for the bo2 overlay against an emulated register context and memory. Each
 * public entry point checks ScriptMemory.Enabled and, if allowed, runs a body that reads and
 * writes fields at fixed offsets from the block base 2149253120 through a ScriptMemory view.
 * BO2_SetCutsceneScript stores a script pointer, gets an index from an indirect call, and sets up
 * a linked chain of 52-byte records, storing the first six record addresses at offsets 26712 to
 * 26732. BO2_CutsceneUnk4 picks one of those stored records by the row at offset 26702, and
 * BO2_DrawCutsceneActorName fills another chain from a byte string. func_801A5910 arms a timed
 * event stream that func_801A593C_bo2 advances once per call, and BO2_CutsceneSkip passes the
 * indices kept at 26740 and 26736 to a function pointer when the halfword it checks equals 2048.
 */
using System;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled.Translation
{
    public static partial class ScriptFunctions_bo2 {
        /// <summary>
        /// Returns true without touching anything when ScriptMemory.Enabled reports false for bo2;
        /// otherwise runs the body and returns false. The other entry points below follow the same
        /// pattern.
        /// </summary>
        public static bool BO2_CutsceneUnk1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            if (!ScriptMemory.Enabled("bo2", m, true)) return true;
            BO2_CutsceneUnk1_Body(c, m);
            return false;
        }

        /// <summary>
        /// Resets the line state in the block: both halfwords at 26700 and 26698 become 2, 26702
        /// (the row BO2_CutsceneUnk4 reads) and 26706 become 0, the bytes at 26710 and 26711 become
        /// 0 and 8, and 26694 becomes the halfword at 26696 plus 20.
        /// </summary>
        private static void BO2_CutsceneUnk1_Body(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            // Every body builds the same ScriptMemory view, and the block addresses below are
            // absolute values passed straight to it.
            ScriptMemory sm = new ScriptMemory(m, "bo2", 2149279808u, layout: true);
            c.V0 = 2u;
            c.At = 2149253120u;
            sm.WriteU16(c.At + 26700u, (ushort)c.V0);
            c.At = 2149253120u;
            sm.WriteU16(c.At + 26698u, (ushort)c.V0);
            c.V0 = 2149253120u;
            c.V0 = sm.ReadU16(c.V0 + 26696u);
            c.V1 = 8u;
            c.At = 2149253120u;
            sm.WriteU16(c.At + 26702u, 0);
            c.At = 2149253120u;
            sm.WriteU16(c.At + 26706u, 0);
            c.At = 2149253120u;
            sm.WriteU8(c.At + 26710u, 0);
            c.At = 2149253120u;
            sm.WriteU8(c.At + 26711u, (byte)c.V1);
            // Example: 100 at 26696 gives 120 at 26694; the 16-bit store wraps, so 65530 gives 14.
            // BO2_CutsceneUnk4 copies 26694 into a record's offset 10.
            c.V0 = c.V0 + 20u;
            c.At = 2149253120u;
            sm.WriteU16(c.At + 26694u, (ushort)c.V0);
        }

        public static bool BO2_SetCutsceneScript(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            if (!ScriptMemory.Enabled("bo2", m, true)) return true;
            BO2_SetCutsceneScript_Body(c, m);
            return false;
        }

        /// <summary>
        /// Resolves the script start, asks the function stored at 2147745792 - 14408 for an index
        /// with arguments 6 and 7, and on success links up the record chain. V0 ends as 1 on
        /// success and 0 when the call returned -1.
        /// </summary>
        private static void BO2_SetCutsceneScript_Body(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ScriptMemory sm = new ScriptMemory(m, "bo2", 2149279808u, layout: true);
            // The resolved start, not the raw A0, is what is kept in S1 and stored at offset
            // 26688.
            c.A0 = DialogueScripts.ResolveStart("bo2", c.A0, m);
            // 32-byte frame: S0, S1 and RA are saved at SP+16, +20 and +24 and restored from there
            // at the end on both branches.
            c.SP = c.SP - 32u;
            sm.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            c.A0 = 6u;
            c.V0 = 2147745792u;
            c.V0 = sm.ReadU32(c.V0 - 14408u);
            c.A1 = 7u;
            sm.WriteU32(c.SP + 24u, c.RA);
            sm.WriteU32(c.SP + 16u, c.S0);
            c.RA = 2149209308u;
            // Indirect call through the pointer just loaded; RA holds the return address first and
            // the result comes back in V0.
            Dispatcher.Call(c, m, c.V0);
            c.S0 = 2149253120u;
            c.S0 = c.S0 + 26744u;
            // Shifting left then arithmetically right by 16 sign-extends the low halfword, so a
            // 16-bit result of 65535 compares equal to -1 below.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 4294967295u;
            if (c.V0 != c.V1) {
                // Success: keeps the index at 26744 and the script pointer at 26688, clears 26748
                // (the halfword func_801A5910 sets to 1), and marks 26740 and 26736 with -1, the
                // value BO2_CutsceneSkip does not pass on.
                sm.WriteU32(c.S0, c.V0);
                c.At = 2149253120u;
                sm.WriteU32(c.At + 26688u, c.S1);
                c.At = 2149253120u;
                sm.WriteU16(c.At + 26748u, 0);
                c.At = 2149253120u;
                sm.WriteU32(c.At + 26740u, c.V1);
                c.At = 2149253120u;
                sm.WriteU32(c.At + 26736u, c.V1);
                c.RA = 2149209388u;
                SoTN_bo2.BO2_CutsceneUnk1(c, m);
                c.V1 = sm.ReadU32(c.S0);
                // Index times 52 by shifts and adds: 2v+v is 3v, shifting by 2 gives 12v, adding v
                // gives 13v, shifting by 2 gives 52v. Index 3 lands 156 bytes past the array base
                // 2148007936 + 28652.
                c.V0 = c.V1 + c.V1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.V0 = c.V0 + c.V1;
                c.At = 2149253120u;
                // Walks the chain through the pointer at offset 0 of each record. The first six
                // record addresses go to 26712, 26716, and so on up to 26732 (the table
                // BO2_CutsceneUnk4 indexes), and each of these records gets the halfword 8 at
                // offset 50.
                sm.WriteU32(c.At + 26712u, c.V0);
                c.V1 = sm.ReadU32(c.V0);
                c.A2 = 8u;
                sm.WriteU16(c.V0 + 50u, (ushort)c.A2);
                c.At = 2149253120u;
                sm.WriteU32(c.At + 26716u, c.V1);
                c.V0 = sm.ReadU32(c.V1);
                sm.WriteU16(c.V1 + 50u, (ushort)c.A2);
                c.At = 2149253120u;
                sm.WriteU32(c.At + 26720u, c.V0);
                c.V1 = sm.ReadU32(c.V0);
                sm.WriteU16(c.V0 + 50u, (ushort)c.A2);
                c.At = 2149253120u;
                sm.WriteU32(c.At + 26724u, c.V1);
                c.A0 = sm.ReadU32(c.V1);
                sm.WriteU16(c.V1 + 50u, (ushort)c.A2);
                c.At = 2149253120u;
                sm.WriteU32(c.At + 26728u, c.A0);
                c.A1 = sm.ReadU32(c.A0);
                c.V0 = 1u;
                sm.WriteU16(c.A0 + 50u, (ushort)c.A2);
                c.At = 2149253120u;
                sm.WriteU32(c.At + 26732u, c.A1);
                c.V1 = sm.ReadU32(c.A1);
                c.A0 = 4u;
                // The sixth record gets byte 4 at offset 7. The seventh, whose address is not
                // stored in the block, gets byte 3 at offset 7 and the fields below.
                sm.WriteU8(c.A1 + 7u, (byte)c.A0);
                c.A0 = 3u;
                sm.WriteU16(c.A1 + 50u, (ushort)c.A2);
                c.A1 = 255u;
                sm.WriteU8(c.V1 + 7u, (byte)c.A0);
                c.A0 = 4u;
                // Four three-byte groups, 12 bytes apart starting at offset 4, get 255, 0, 0; the
                // halfwords 4, 248 and 509 follow at the offsets shown.
                sm.WriteU8(c.V1 + 40u, (byte)c.A1);
                sm.WriteU8(c.V1 + 28u, (byte)c.A1);
                sm.WriteU8(c.V1 + 16u, (byte)c.A1);
                sm.WriteU8(c.V1 + 4u, (byte)c.A1);
                sm.WriteU8(c.V1 + 41u, 0);
                sm.WriteU8(c.V1 + 29u, 0);
                sm.WriteU8(c.V1 + 17u, 0);
                sm.WriteU8(c.V1 + 5u, 0);
                sm.WriteU8(c.V1 + 42u, 0);
                sm.WriteU8(c.V1 + 30u, 0);
                sm.WriteU8(c.V1 + 18u, 0);
                sm.WriteU8(c.V1 + 6u, 0);
                sm.WriteU16(c.V1 + 32u, (ushort)c.A0);
                sm.WriteU16(c.V1 + 8u, (ushort)c.A0);
                c.A0 = 248u;
                sm.WriteU16(c.V1 + 44u, (ushort)c.A0);
                sm.WriteU16(c.V1 + 20u, (ushort)c.A0);
                c.A0 = 509u;
                sm.WriteU16(c.V1 + 38u, (ushort)c.A0);
                sm.WriteU16(c.V1 + 50u, (ushort)c.A2);
                // The eighth record, reached through the seventh's link, gets byte 1 at offset 7,
                // halfwords 3 and 47 at 8 and 10, byte 74 at 13, 255 in bytes 4 to 6 (A1 still
                // holds 255), and 508 at 38.
                c.V1 = sm.ReadU32(c.V1);
                c.A0 = 1u;
                sm.WriteU8(c.V1 + 7u, (byte)c.A0);
                c.A0 = 3u;
                sm.WriteU16(c.V1 + 8u, (ushort)c.A0);
                c.A0 = 47u;
                sm.WriteU16(c.V1 + 10u, (ushort)c.A0);
                c.A0 = 74u;
                sm.WriteU8(c.V1 + 13u, (byte)c.A0);
                c.A0 = 508u;
                sm.WriteU8(c.V1 + 6u, (byte)c.A1);
                sm.WriteU8(c.V1 + 5u, (byte)c.A1);
                sm.WriteU8(c.V1 + 4u, (byte)c.A1);
                sm.WriteU16(c.V1 + 38u, (ushort)c.A0);
                sm.WriteU16(c.V1 + 50u, (ushort)c.A2);
            } else {
                // Failure path: 26744 ends as 0, V0 returns 0, and nothing else in the block
                // changes.
                sm.WriteU32(c.S0, c.V0);
                sm.WriteU32(c.S0, 0u);
                c.V0 = 0u;
            }
            c.RA = sm.ReadU32(c.SP + 24u);
            c.S1 = sm.ReadU32(c.SP + 20u);
            c.S0 = sm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        public static bool BO2_CutsceneUnk3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            // Unlike the other entry points, this one passes false as the third argument to
            // ScriptMemory.Enabled.
            if (!ScriptMemory.Enabled("bo2", m, false)) return true;
            BO2_CutsceneUnk3_Body(c, m);
            return false;
        }

        /// <summary>
        /// Builds four halfwords on the stack at SP+16 (0, 12 * row + 384, 64, 12). It then passes
        /// their address in A0, with A1 to A3 set to zero, to DialogueGlyphs.Clear.
        /// </summary>
        private static void BO2_CutsceneUnk3_Body(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ScriptMemory sm = new ScriptMemory(m, "bo2", 2149279808u, layout: true);
            c.SP = c.SP - 32u;
            // The row is the sign-extended low halfword of A0. Example: row 2 gives 24 + 384 =
            // 408, and row -1 gives 372.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 384u;
            sm.WriteU16(c.SP + 18u, (ushort)c.V0);
            c.V0 = 64u;
            sm.WriteU16(c.SP + 20u, (ushort)c.V0);
            c.V0 = 12u;
            c.A0 = c.SP + 16u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            sm.WriteU32(c.SP + 24u, c.RA);
            sm.WriteU16(c.SP + 16u, 0);
            sm.WriteU16(c.SP + 22u, (ushort)c.V0);
            c.RA = 2149209796u;
            DialogueGlyphs.Clear(c, sm);
            c.RA = sm.ReadU32(c.SP + 24u);
            c.SP = c.SP + 32u;
        }

        public static bool BO2_CutsceneUnk4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            if (!ScriptMemory.Enabled("bo2", m, true)) return true;
            BO2_CutsceneUnk4_Body(c, m);
            return false;
        }

        /// <summary>
        /// Clears the row held at 26702 through BO2_CutsceneUnk3, then fills the record stored for
        /// that row. DialogueGlyphs.PrepareLine runs before this work and DialogueGlyphs.BeginLine
        /// after it.
        /// </summary>
        private static void BO2_CutsceneUnk4_Body(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ScriptMemory sm = new ScriptMemory(m, "bo2", 2149279808u, layout: true);
                // Runs before the frame is pushed, so it sees the caller's SP and registers.
                DialogueGlyphs.PrepareLine(c, sm);
            c.SP = c.SP - 24u;
            sm.WriteU32(c.SP + 16u, c.S0);
            c.S0 = 2149253120u;
            c.S0 = c.S0 + 26702u;
            sm.WriteU32(c.SP + 20u, c.RA);
            // Row index from 26702, sign-extended; BO2_CutsceneUnk1 resets it to 0.
            c.A0 = (uint)(short)sm.ReadU16(c.S0);
            c.RA = 2149209844u;
            SoTN_bo2.BO2_CutsceneUnk3(c, m);
            // S0 + 4 * row + 10 equals 26712 + 4 * row, so row 0 picks the record stored at 26712
            // and row 5 the one at 26732.
            c.V0 = (uint)(short)sm.ReadU16(c.S0);
            c.V0 = c.V0 << 2;
            c.V0 = c.S0 + c.V0;
            c.V1 = sm.ReadU32(c.V0 + 10u);
            c.V0 = 16u;
            sm.WriteU16(c.V1 + 26u, (ushort)c.V0);
            c.V0 = 2149253120u;
            // Copies block fields into the record: 26708 goes to offset 14, 26694 to offset 10,
            // and 26692 plus 4 to offset 8.
            c.V0 = sm.ReadU16(c.V0 + 26708u);
            sm.WriteU16(c.V1 + 14u, (ushort)c.V0);
            c.V0 = 2149253120u;
            c.V0 = sm.ReadU16(c.V0 + 26694u);
            sm.WriteU8(c.V1 + 12u, 0);
            sm.WriteU16(c.V1 + 10u, (ushort)c.V0);
            c.V0 = 2149253120u;
            c.V0 = sm.ReadU16(c.V0 + 26692u);
            c.V0 = c.V0 + 4u;
            sm.WriteU16(c.V1 + 8u, (ushort)c.V0);
            c.A0 = (uint)(short)sm.ReadU16(c.S0);
            c.V0 = 192u;
            sm.WriteU8(c.V1 + 24u, (byte)c.V0);
            c.V0 = 12u;
            sm.WriteU8(c.V1 + 25u, (byte)c.V0);
            c.V0 = 511u;
            sm.WriteU16(c.V1 + 38u, (ushort)c.V0);
            // Offset 50 becomes 0 here, where BO2_SetCutsceneScript wrote 8.
            sm.WriteU16(c.V1 + 50u, 0);
            // The byte at offset 13 is 12 * row - 128 truncated to 8 bits: row 0 gives 128, row 1
            // gives 140, row 2 gives 152.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - 128u;
            sm.WriteU8(c.V1 + 13u, (byte)c.V0);
            c.RA = sm.ReadU32(c.SP + 20u);
            c.S0 = sm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
                // Called after the frame is popped and RA restored.
                DialogueGlyphs.BeginLine(sm);
        }

        public static bool BO2_DrawCutsceneActorName(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            if (!ScriptMemory.Enabled("bo2", m, true)) return true;
            BO2_DrawCutsceneActorName_Body(c, m);
            return false;
        }

        /// <summary>
        /// Counts the characters of a name string and calls the function at 2147745792 - 14408 with
        /// 6 and that count to get an index. It then writes one record per nonzero byte along the
        /// chain starting at that index. When the call returns -1, it instead calls the fixed
        /// address 2149231240 with the caller's A1.
        /// </summary>
        private static void BO2_DrawCutsceneActorName_Body(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ScriptMemory sm = new ScriptMemory(m, "bo2", 2149279808u, layout: true);
            c.SP = c.SP - 32u;
            sm.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A1;
            sm.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            // The low halfword of A0 selects a 4-byte entry in the pointer table at 2149056512 +
            // 3104, which gives the string address in A2.
            c.V0 = c.S0 & 65535u;
            c.V0 = c.V0 << 2;
            c.A1 = 0u;
            sm.WriteU32(c.SP + 24u, c.RA);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A2 = sm.ReadU32(c.At + 3104u);
            c.V0 = 255u;
            // Counting pass: byte 255 takes the next byte with it, and 255 followed by 0 ends the
            // string. Any other pair or single byte counts once if its value is nonzero, and a
            // lone 0 is skipped without ending the loop. Example: 65, 0, 66, 255, 5, 255, 0 gives
            // a count of 3.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = sm.ReadU8(c.A2);
                if (c.V1 != c.V0) {
                    c.A2 = c.A2 + 1u;
                } else {
                    c.A2 = c.A2 + 1u;
                    c.V1 = sm.ReadU8(c.A2);
                    if (c.V1 == 0u) {
                        c.A2 = c.A2 + 1u;
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                if (c.V1 != 0u) {
                    c.A1 = c.A1 + 1u;
                }
            }
            c.A0 = 6u;
            c.V0 = 2147745792u;
            c.V0 = sm.ReadU32(c.V0 - 14408u);
            // Only the low 16 bits of the count reach the call in A1.
            c.A1 = c.A1 & 65535u;
            c.RA = 2149210120u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A1 != c.V0) {
                // Same 52-byte record arithmetic as in BO2_SetCutsceneScript.
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A0 = c.V0 + c.V1;
                c.V1 = 2149253120u;
                c.V1 = c.V1 + 26740u;
                c.V0 = c.S0 & 65535u;
                c.V0 = c.V0 << 2;
                // The index is kept at 26740, which BO2_CutsceneSkip passes on when it is not -1.
                sm.WriteU32(c.V1, c.A1);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                // The string pointer is looked up again because the counting pass moved A2 past
                // the string.
                c.A2 = sm.ReadU32(c.At + 3104u);
                if (c.A0 == 0u) {
                    c.A3 = 56u;
                } else {
                    c.A3 = 56u;
                    c.T4 = 6u;
                    c.T3 = 30u;
                    c.T2 = 406u;
                    c.T1 = 511u;
                    c.A1 = 8u;
                    c.T0 = c.V1 - 44u;
                    // Drawing pass: a zero byte adds 4 to the x position in A3 without using a
                    // record, and every other byte fills the current record and adds 8. The loop
                    // ends only when a record's link at offset 0 is 0; neither 255 nor 0 stops it.
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V1 = sm.ReadU8(c.A2);
                        if (c.V1 != 0u) {
                            c.A2 = c.A2 + 1u;
                        } else {
                            c.A2 = c.A2 + 1u;
                            c.A3 = c.A3 + 4u;
                            continue;
                        }
                        // The low nibble times 8 goes to offset 12, and the high nibble times 8
                        // goes to offset 13. Example: byte 35 gives 24 and 16.
                        c.V0 = c.V1 & 15u;
                        c.V0 = c.V0 << 3;
                        sm.WriteU8(c.A0 + 12u, (byte)c.V0);
                        c.V0 = c.V1 & 240u;
                        c.V0 = c.V0 >> 1;
                        sm.WriteU8(c.A0 + 7u, (byte)c.T4);
                        sm.WriteU16(c.A0 + 26u, (ushort)c.T3);
                        sm.WriteU16(c.A0 + 14u, (ushort)c.T2);
                        sm.WriteU8(c.A0 + 13u, (byte)c.V0);
                        sm.WriteU8(c.A0 + 25u, (byte)c.A1);
                        sm.WriteU8(c.A0 + 24u, (byte)c.A1);
                        sm.WriteU16(c.A0 + 38u, (ushort)c.T1);
                        sm.WriteU16(c.A0 + 50u, (ushort)c.A1);
                        // X starts at 56, so consecutive glyphs sit at 56, 64 and so on, with 4
                        // added for each zero byte between them.
                        sm.WriteU16(c.A0 + 8u, (ushort)c.A3);
                        // T0 is 26740 - 44 = 26696; that halfword plus 6 becomes each record's
                        // offset 10.
                        c.V0 = sm.ReadU16(c.T0);
                        c.A3 = c.A3 + 8u;
                        c.V0 = c.V0 + 6u;
                        sm.WriteU16(c.A0 + 10u, (ushort)c.V0);
                        c.A0 = sm.ReadU32(c.A0);
                    } while (c.A0 != 0u);
                }
            } else {
                // Call failed: the caller's second argument goes to the function at 2149231240,
                // the same address func_801A593C_bo2 calls with a 188-byte entry.
                c.V0 = c.A1 << 1;
                c.A0 = c.S1;
                c.RA = 2149210148u;
                Dispatcher.Call(c, m, 2149231240u);
            }
            c.RA = sm.ReadU32(c.SP + 24u);
            c.S1 = sm.ReadU32(c.SP + 20u);
            c.S0 = sm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        public static bool func_801A5910(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            if (!ScriptMemory.Enabled("bo2", m, true)) return true;
            func_801A5910_Body(c, m);
            return false;
        }

        /// <summary>
        /// Stores A0 + 1048576 as the stream position at 26752, zeroes the tick counter at 26750,
        /// and sets 26748 to 1; BO2_SetCutsceneScript clears 26748 again.
        /// </summary>
        private static void func_801A5910_Body(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ScriptMemory sm = new ScriptMemory(m, "bo2", 2149279808u, layout: true);
            c.V0 = 1048576u;
            c.A0 = c.A0 + c.V0;
            c.V0 = 1u;
            c.At = 2149253120u;
            sm.WriteU32(c.At + 26752u, c.A0);
            c.At = 2149253120u;
            sm.WriteU16(c.At + 26750u, 0);
            c.At = 2149253120u;
            sm.WriteU16(c.At + 26748u, (ushort)c.V0);
        }

        public static bool func_801A593C_bo2(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            if (!ScriptMemory.Enabled("bo2", m, true)) return true;
            func_801A593C_bo2_Body(c, m);
            return false;
        }

        /// <summary>
        /// Bumps the 16-bit counter at 26750, then runs every event whose time is at or below the
        /// counter, stopping at the first later event. Each event is a two-byte time, an opcode
        /// byte and its operands, and the stream position at 26752 moves as bytes are consumed.
        /// </summary>
        private static void func_801A593C_bo2_Body(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ScriptMemory sm = new ScriptMemory(m, "bo2", 2149279808u, layout: true);
            c.SP = c.SP - 32u;
            c.A0 = 2149253120u;
            c.A0 = c.A0 + 26750u;
            sm.WriteU32(c.SP + 28u, c.RA);
            sm.WriteU32(c.SP + 24u, c.S2);
            sm.WriteU32(c.SP + 20u, c.S1);
            sm.WriteU32(c.SP + 16u, c.S0);
            c.V0 = sm.ReadU16(c.A0);
            c.V0 = c.V0 + 1u;
            sm.WriteU16(c.A0, (ushort)c.V0);
            c.V1 = sm.ReadU16(c.A0);
            c.V0 = 65534u;
            // True only when the counter reads back as 65535, since a halfword cannot exceed it.
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 == 0u) {
                c.S1 = c.A0 + 2u;
                c.S2 = 1u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // A1 is the event start. The time is stored high byte first, so bytes 1 and 44
                    // give 300.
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
                    // Counter below the event time: the position is put back to A1, so the same
                    // event is read again on a later call.
                    c.V1 = (c.V1 < c.V0) ? 1u : 0u;
                    if (c.V1 != 0u) {
                        c.V0 = c.A1 + 3u;
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        sm.WriteU32(c.S1, c.A1);
                        break;
                    }
                    c.V0 = c.A1 + 3u;
                    sm.WriteU32(c.S1, c.V0);
                    c.V1 = sm.ReadU8(c.A1 + 2u);
                    // Opcode 1 leaves this if-else and reaches the code at its end, which reads
                    // one operand byte and calls 2149231240.
                    if (c.V1 == c.S2) {
                        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    } else {
                        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                        if (c.V0 != 0u) {
                            // Opcode 0 takes nine bytes in all: the time, the opcode, an entry
                            // index, a table index and four more bytes.
                            if (c.V1 == 0u) {
                                c.V0 = c.A1 + 4u;
                                sm.WriteU32(c.S1, c.V0);
                                c.V1 = sm.ReadU8(c.A1 + 3u);
                                // Operand times 188: 3v, shifted by 4 gives 48v, minus v gives
                                // 47v, shifted by 2 gives 188v. Operand 2 lands 376 bytes past
                                // 2147942400 + 25304.
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 4;
                                c.V0 = c.V0 - c.V1;
                                c.V0 = c.V0 << 2;
                                c.V1 = 2147942400u;
                                c.V1 = c.V1 + 25304u;
                                c.S0 = c.V0 + c.V1;
                                c.A0 = c.S0;
                                c.RA = 2149210704u;
                                Dispatcher.Call(c, m, 2149231240u);
                                c.V1 = sm.ReadU32(c.S1);
                                c.V0 = c.V1 + 1u;
                                sm.WriteU32(c.S1, c.V0);
                                c.V0 = sm.ReadU8(c.V1);
                                // The next byte goes to offset 38, and the table word at
                                // 2149056512 + 1040 + 4 * that byte goes to offset 40.
                                sm.WriteU16(c.S0 + 38u, (ushort)c.V0);
                                c.V0 = sm.ReadU16(c.S0 + 38u);
                                c.V0 = c.V0 << 2;
                                c.At = 2149056512u;
                                c.At = c.At + c.V0;
                                c.V0 = sm.ReadU32(c.At + 1040u);
                                sm.WriteU32(c.S0 + 40u, c.V0);
                                c.V1 = sm.ReadU32(c.S1);
                                c.V0 = c.V1 + 1u;
                                sm.WriteU32(c.S1, c.V0);
                                c.V0 = sm.ReadU8(c.V1);
                                // Two byte pairs each build a halfword as first * 16 OR second: 1
                                // and 2 give 18 at offset 2, and 0 and 5 give 5 at offset 6.
                                c.V0 = c.V0 << 4;
                                sm.WriteU16(c.S0 + 2u, (ushort)c.V0);
                                c.V1 = sm.ReadU32(c.S1);
                                c.V0 = c.V1 + 1u;
                                sm.WriteU32(c.S1, c.V0);
                                c.V0 = sm.ReadU8(c.V1);
                                c.V1 = sm.ReadU16(c.S0 + 2u);
                                c.V0 = c.V0 | c.V1;
                                sm.WriteU16(c.S0 + 2u, (ushort)c.V0);
                                c.V1 = sm.ReadU32(c.S1);
                                c.V0 = c.V1 + 1u;
                                sm.WriteU32(c.S1, c.V0);
                                c.V0 = sm.ReadU8(c.V1);
                                c.V0 = c.V0 << 4;
                                sm.WriteU16(c.S0 + 6u, (ushort)c.V0);
                                c.V1 = sm.ReadU32(c.S1);
                                c.V0 = c.V1 + 1u;
                                sm.WriteU32(c.S1, c.V0);
                                c.V0 = sm.ReadU8(c.V1);
                                c.V1 = sm.ReadU16(c.S0 + 6u);
                                c.V0 = c.V0 | c.V1;
                                sm.WriteU16(c.S0 + 6u, (ushort)c.V0);
                                continue;
                            }
                            c.V0 = c.A1 + 4u;
                            continue;
                        }
                        c.V0 = 2u;
                        // Opcode 2 tests the bit of the mask at 26860 chosen by the byte at the
                        // current stream position, which is the byte after the opcode.
                        if (c.V1 == c.V0) {
                            c.V0 = 3u;
                            c.V0 = 2149253120u;
                            c.V0 = sm.ReadU32(c.V0 + 26752u);
                            c.V1 = 2149253120u;
                            c.V1 = sm.ReadU32(c.V1 + 26860u);
                            c.V0 = sm.ReadU8(c.V0);
                            c.V0 = c.V1 >> ((int)c.V0 & 31);
                            c.V0 = c.V0 & 1u;
                            // Bit clear: the stream position is set to A2 and event processing
                            // stops for this call.
                            if (c.V0 == 0u) {
                                c.V0 = c.A1 + 4u;
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                sm.WriteU32(c.S1, c.A2);
                                break;
                            }
                            c.V0 = c.A1 + 4u;
                            sm.WriteU32(c.S1, c.V0);
                            c.V0 = sm.ReadU8(c.A1 + 3u);
                            // Bit set: it is cleared in the mask and the next event is read at
                            // once. Example: operand 4 with mask 18 leaves 2.
                            c.V0 = c.S2 << ((int)c.V0 & 31);
                            c.V0 = ~c.V0;
                            c.V0 = c.V0 & c.V1;
                            c.At = 2149253120u;
                            sm.WriteU32(c.At + 26860u, c.V0);
                            continue;
                        }
                        c.V0 = 3u;
                        // Opcode 3 sets the operand's bit in the mask and continues without
                        // waiting; operand 0 turns mask 18 into 19.
                        if (c.V1 == c.V0) {
                            c.V0 = c.A1 + 4u;
                            sm.WriteU32(c.S1, c.V0);
                            c.V0 = sm.ReadU8(c.A1 + 3u);
                            c.V1 = 2149253120u;
                            c.V1 = sm.ReadU32(c.V1 + 26860u);
                            c.V0 = c.S2 << ((int)c.V0 & 31);
                            c.V0 = c.V0 | c.V1;
                            c.At = 2149253120u;
                            sm.WriteU32(c.At + 26860u, c.V0);
                            continue;
                        }
                        c.V0 = c.A1 + 4u;
                        continue;
                    }
                    // Opcode 1: one operand byte selects a 188-byte entry, computed as for opcode
                    // 0, which is passed to 2149231240 before the loop reads the next event.
                    c.V0 = c.A1 + 4u;
                    sm.WriteU32(c.S1, c.V0);
                    c.V0 = sm.ReadU8(c.A1 + 3u);
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 << 2;
                    c.V0 = 2147942400u;
                    c.V0 = c.V0 + 25304u;
                    c.A0 = c.A0 + c.V0;
                    c.RA = 2149210956u;
                    Dispatcher.Call(c, m, 2149231240u);
                }
            } else {
                // Counter reached 65535: 26748 is cleared and no events run.
                c.S1 = c.A0 + 2u;
                c.At = 2149253120u;
                sm.WriteU16(c.At + 26748u, 0);
            }
            c.RA = sm.ReadU32(c.SP + 28u);
            c.S2 = sm.ReadU32(c.SP + 24u);
            c.S1 = sm.ReadU32(c.SP + 20u);
            c.S0 = sm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        public static bool BO2_CutsceneSkip(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            if (!ScriptMemory.Enabled("bo2", m, true)) return true;
            BO2_CutsceneSkip_Body(c, m);
            return false;
        }

        /// <summary>
        /// Acts only when the halfword at 2148073472 + 29844 equals exactly 2048, so any other bit
        /// set alongside it blocks the skip. It then sets 26684 to 1 and calls the function pointer
        /// at 2147745792 - 14412 for the word at A0+100, and again for each of 26740 and 26736 that
        /// is not -1. Finally it calls the pointer at 2147745792 - 14372 with 10 and writes 1 and 0
        /// to A0+44 and A0+46.
        /// </summary>
        private static void BO2_CutsceneSkip_Body(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ScriptMemory sm = new ScriptMemory(m, "bo2", 2149279808u, layout: true);
            c.SP = c.SP - 32u;
            sm.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V1 = 2148073472u;
            c.V1 = sm.ReadU16(c.V1 + 29844u);
            c.V0 = 2048u;
            sm.WriteU32(c.SP + 28u, c.RA);
            sm.WriteU32(c.SP + 24u, c.S2);
            // S1 is saved on both branches because the restore at the end reads it back either
            // way.
            if (c.V1 != c.V0) {
                sm.WriteU32(c.SP + 20u, c.S1);
            } else {
                sm.WriteU32(c.SP + 20u, c.S1);
                c.S1 = 2147745792u;
                c.S1 = c.S1 - 14412u;
                c.A0 = sm.ReadU32(c.S0 + 100u);
                c.V1 = sm.ReadU32(c.S1);
                c.V0 = 1u;
                c.At = 2149253120u;
                sm.WriteU32(c.At + 26684u, c.V0);
                c.S2 = 4294967295u;
                c.RA = 2149211188u;
                Dispatcher.Call(c, m, c.V1);
                c.V0 = sm.ReadU32(c.S0 + 52u);
                c.V1 = 8388608u;
                // XOR toggles bit 23 (8388608) of the word at offset 52: it is set if clear and
                // cleared if already set.
                c.V0 = c.V0 ^ c.V1;
                sm.WriteU32(c.S0 + 52u, c.V0);
                c.A0 = 2149253120u;
                c.A0 = sm.ReadU32(c.A0 + 26740u);
                // S2 holds -1, the marker BO2_SetCutsceneScript writes, so an index still at -1 is
                // skipped; the pointer at S1 is read again before each call.
                if (c.A0 != c.S2) {
                    c.V0 = sm.ReadU32(c.S1);
                    c.RA = 2149211240u;
                    Dispatcher.Call(c, m, c.V0);
                }
                c.A0 = 2149253120u;
                c.A0 = sm.ReadU32(c.A0 + 26736u);
                if (c.A0 != c.S2) {
                    c.V0 = sm.ReadU32(c.S1);
                    c.RA = 2149211276u;
                    Dispatcher.Call(c, m, c.V0);
                }
                c.V0 = 2147745792u;
                c.V0 = sm.ReadU32(c.V0 - 14372u);
                c.A0 = 10u;
                c.RA = 2149211296u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 1u;
                sm.WriteU16(c.S0 + 44u, (ushort)c.V0);
                sm.WriteU16(c.S0 + 46u, 0);
            }
            c.RA = sm.ReadU32(c.SP + 28u);
            c.S2 = sm.ReadU32(c.SP + 24u);
            c.S1 = sm.ReadU32(c.SP + 20u);
            c.S0 = sm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Uses the same Enabled gate as the other entry points and runs
        /// BO2_ScaleCutsceneAvatar_Body when it passes.
        /// </summary>
        public static bool BO2_ScaleCutsceneAvatar(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            if (!ScriptMemory.Enabled("bo2", m, true)) return true;
            BO2_ScaleCutsceneAvatar_Body(c, m);
            return false;
        }
    }
}
