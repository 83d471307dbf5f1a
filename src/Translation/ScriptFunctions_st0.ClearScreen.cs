/*
 * Routines for st0 that work on a CpuContext register set and an IMemory. Each routine is a public
 * gate in front of a private body, and each body keeps its own stack frame. ClearScreen and
 * func_801B1198 build four halfwords on the stack and pass them to DialogueGlyphs.Clear.
 * func_801B101C calls the routine whose address is stored at 0x8003C7B8, fills a shared block at
 * 0x801C24CC..0x801C24E4 and links 32 entries. func_801B1298_st0 is a per-call state machine keyed
 * on the halfword at A0+0x2C; it reads a byte stream through that block and moves the entries, and
 * it runs func_801B101C itself in state 0, so the block is filled before later states read it.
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
        /// Returns true and runs nothing when ScriptMemory.Enabled reports st0 as off; otherwise it
        /// runs the body and returns false. Every public method here follows this pattern.
        /// </summary>
        public static bool ClearScreen(CpuContext c, IMemory m)
        {
            if (!ScriptMemory.Enabled("st0", m, false)) return true;
            ClearScreen_Body(c, m);
            return false;
        }
        private static void ClearScreen_Body(CpuContext c, IMemory m)
        {
            // Every body builds the same ScriptMemory view over m, and all of its reads and writes
            // go through that view.
            ScriptMemory ram = new ScriptMemory(m, "st0", 0x801C24CCu, true);
            // Opens a 32-byte frame. SP+16..23 holds four halfwords that are passed by pointer in
            // A0, and SP+24 keeps RA across the call.
            c.SP -= 32u;
            c.V0 = 0x200u;
            c.A0 = c.SP + 16u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            ram.WriteU32(c.SP + 24u, c.RA);
            // The four halfwords are 0, 0, 0x200 and 0x200; the last two both come from V0.
            ram.WriteU16(c.SP + 16u, 0);
            ram.WriteU16(c.SP + 18u, 0);
            ram.WriteU16(c.SP + 20u, (ushort)c.V0);
            ram.WriteU16(c.SP + 22u, (ushort)c.V0);
            // Before each call, RA is set to the address after the call site and is restored from
            // the frame afterwards, so the frame can only be popped after that restore.
            c.RA = 0x801B01B0u;
            DialogueGlyphs.Clear(c, ram);
            c.RA = ram.ReadU32(c.SP + 24u);
            c.SP += 32u;
        }
        /// <summary>
        /// Uses the same gate; here the third Enabled argument is true, as it is for
        /// func_801B1298_st0.
        /// </summary>
        public static bool func_801B101C(CpuContext c, IMemory m)
        {
            if (!ScriptMemory.Enabled("st0", m, true)) return true;
            func_801B101C_Body(c, m);
            return false;
        }
        private static void func_801B101C_Body(CpuContext c, IMemory m)
        {
            // S0 keeps the caller's A0, which is later stored at 0x801C24CC. On return, V0 is 1
            // when the entries were set up and 0 otherwise.
            ScriptMemory ram = new ScriptMemory(m, "st0", 0x801C24CCu, true);
            c.SP -= 24u;
            ram.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.A0 = 6u;
            // 0x80040000 - 0x3848 = 0x8003C7B8. The word stored there is the address dispatched
            // to, with A0 = 6 and A1 = 0x20.
            c.V0 = 0x80040000u;
            c.V0 = ram.ReadU32(c.V0 - 0x3848u);
            ram.WriteU32(c.SP + 20u, c.RA);
            c.A1 = 0x20u;
            c.RA = 0x801B1040u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x801C0000u;
            c.A0 = c.A0 + 0x24E4u;
            // Shifting left 16 and then arithmetic right 16 sign-extends the low halfword of the
            // result, so 0xFFFF becomes 0xFFFFFFFF and is caught by the next test.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            // On -1, the value is written to 0x801C24E4, then overwritten with 0 at the shared
            // exit below, and V0 returns 0.
            if (c.V1 == c.V0) 
            {
                ram.WriteU32(c.A0, c.V1);
            }
            else
            {
                ram.WriteU32(c.A0, c.V1);
                // V1*2 + V1 = 3V1, then <<2 = 12V1, + V1 = 13V1, then <<2 = 52V1. The first entry
                // is therefore 0x80086FEC + 52*V1; for example, V1 = 2 gives 0x80087054.
                c.V0 = c.V1 << 1;
                var rs = c.V0; var rt = c.V1; c.V0 = (uint)((int)rs + (int)rt);
                c.V0 = c.V0 << 2;
                var rs2 = c.V0; var rt3 = c.V1;
                c.V0 = (uint)((int)rs2 + (int)rt3);
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6FEC;
                var rs3 = c.V0; var rt5 = c.V1; c.V0 = (uint)((int)rs3 + (int)rt5);
                c.A1 = c.V0;
                // A2 is the entry index from 0 to 31. T1 with T0 is the value pair for odd
                // indexes, and A3 with 0x20 is the pair for even indexes.
                c.A2 = 0;
                c.T1 = 9u;
                c.T0 = 0x100u;
                c.A3 = 8u;
                c.V0 = 0x200u;
                c.At = 0x801C0000u;
                // Initialises the block: 0x24D6 = 0x200, 0x24D4 = 0x216 (0x16 past 0x24D6), 0x24CC
                // = the stream pointer from S0, 0x24D8..0x24DF are cleared, and 0x24E0 = the head
                // entry.
                ram.WriteU16(c.At + 0x24D6, (ushort)c.V0);
                c.V0 = 0x216u;
                c.At = 0x801C0000u;
                ram.WriteU32(c.At + 0x24CC, c.S0);
                c.At = 0x801C0000u;
                ram.WriteU16(c.At + 0x24D4, (ushort)c.V0);
                c.At = 0x801C0000u;
                ram.WriteU16(c.At + 0x24D8, 0);
                c.At = 0x801C0000u;
                ram.WriteU16(c.At + 0x24DA, 0);
                c.At = 0x801C0000u;
                ram.WriteU16(c.At + 0x24DC, 0);
                c.At = 0x801C0000u;
                ram.WriteU8(c.At + 0x24DE, 0);
                c.At = 0x801C0000u;
                ram.WriteU8(c.At + 0x24DF, 0);
                c.At = 0x801C0000u;
                ram.WriteU32(c.At + 0x24E0, c.A1);
                // The parity of the index picks the pair written at +26 and +8: an odd index gets
                // 9 and 0x100, an even index gets 8 and 0x20.
                c.V0 = c.A2 & 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.V0 != 0u) 
                    {
                        c.V0 = 0x20u;
                        ram.WriteU16(c.A1 + 26, (ushort)c.T1);
                        ram.WriteU16(c.A1 + 8, (ushort)c.T0);
                        goto L0;
                    }
                    c.V0 = 0x20u;
                    ram.WriteU16(c.A1 + 26, (ushort)c.A3);
                    ram.WriteU16(c.A1 + 8, (ushort)c.V0);
                    L0:
                    c.V1 = c.A2 << 16;
                    c.A0 = c.A2 + 1u;
                    c.A2 = c.A0;
                    c.V1 = (uint)((int)c.V1 >> 17);
                    // The entry's byte at +13 gets 16k.
                    c.V0 = c.V1 << 4;
                    ram.WriteU8(c.A1 + 13, (byte)c.V0);
                    c.V0 = 0xF0u;
                    ram.WriteU8(c.A1 + 24, (byte)c.V0);
                    c.V0 = 0x10u;
                    ram.WriteU8(c.A1 + 25, (byte)c.V0);
                    // 3k, then <<2 = 12k, - k = 11k, then <<1 = 22k, + 0xF0. So +10 gets 240 +
                    // 22k; for index 5, k = 2 and +10 becomes 284.
                    c.V0 = c.V1 << 1;
                    var rs4 = c.V0; var rt6 = c.V1; c.V0 = (uint)((int)rs4 + (int)rt6);
                    c.V0 = c.V0 << 2;
                    var rs5 = c.V0; var rt7 = c.V1;
                    c.V0 = (uint)((int)rs5 - (int)rt7);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + 0xF0u;
                    ram.WriteU16(c.A1 + 10, (ushort)c.V0);
                    c.V0 = 0x221u;
                    ram.WriteU16(c.A1 + 14, (ushort)c.V0);
                    c.V0 = 3u;
                    // The incremented index is sign-extended and tested against 32, so the loop
                    // fills exactly 32 entries, indexes 0 to 31.
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A0 = ((int)c.A0 < 32 ? 1u : 0u);
                    ram.WriteU8(c.A1 + 12, 0);
                    ram.WriteU16(c.A1 + 38, (ushort)c.V0);
                    ram.WriteU16(c.A1 + 50, 0);
                    // The next entry is the word at offset 0 of the current one, so the entries
                    // form a linked list; the loop follows this link 32 times.
                    c.A1 = ram.ReadU32(c.A1);
                    if (c.A0 == 0u) break;
                    c.V0 = c.A2 & 1u;
                }
                // On the success path V0 becomes 1 and the frame is unwound at L1.
                c.V0 = c.A2 & 1u;
                c.V0 = 1u;
                goto L1;
            }
            // Only the -1 path reaches this line.
            ram.WriteU32(c.A0, 0u);
            c.V0 = 0u;
            L1:
            c.RA = ram.ReadU32(c.SP + 20u);
            c.S0 = ram.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }
        public static bool func_801B1198(CpuContext c, IMemory m)
        {
            if (!ScriptMemory.Enabled("st0", m, false)) return true;
            func_801B1198_Body(c, m);
            return false;
        }
        private static void func_801B1198_Body(CpuContext c, IMemory m)
        {
            // Same shape as ClearScreen, but the second halfword comes from the caller's A0. Its
            // low 16 bits are sign-extended and multiplied by 16, so A0 = 3 gives 48 and 0xFFFF
            // gives -16.
            ScriptMemory ram = new ScriptMemory(m, "st0", 0x801C24CCu, true);
            c.SP -= 32u;
            c.V0 = 0x200u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 12);
            // The halfwords passed are 0x200, A0*16, 0x80 and 0x10, at SP+16, 18, 20 and 22.
            ram.WriteU16(c.SP + 16, (ushort)c.V0);
            c.V0 = 0x80u;
            ram.WriteU16(c.SP + 20, (ushort)c.V0);
            c.V0 = 0x10u;
            ram.WriteU16(c.SP + 18, (ushort)c.A0);
            c.A0 = c.SP + 16u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            ram.WriteU32(c.SP + 24u, c.RA);
            ram.WriteU16(c.SP + 22, (ushort)c.V0);
            c.RA = 0x801B11D8u;
            DialogueGlyphs.Clear(c, ram);
            c.RA = ram.ReadU32(c.SP + 24u);
            c.SP += 32u;
        }
        public static bool func_801B1298_st0(CpuContext c, IMemory m)
        {
            if (!ScriptMemory.Enabled("st0", m, true)) return true;
            func_801B1298_st0_Body(c, m);
            return false;
        }
        private static void func_801B1298_st0_Body(CpuContext c, IMemory m)
        {
            // State machine for the object at A0 (kept in S0), run once per call. State 0 sets up
            // and consumes the stream up to a 1 byte; state 1 reads at most one byte per call;
            // state 7 waits to advance 0x24D8; other values only run the shared countdown at L6.
            ScriptMemory ram = new ScriptMemory(m, "st0", 0x801C24CCu, true);
            // Opens a 72-byte frame. SP+16..24 hold the stack arguments for LoadTPage, and
            // SP+48..68 save S0-S4 and RA, which L7 restores.
            c.SP -= 72u;
            ram.WriteU32(c.SP + 48, c.S0);
            c.S0 = c.A0;
            ram.WriteU32(c.SP + 68, c.RA);
            ram.WriteU32(c.SP + 64, c.S4);
            ram.WriteU32(c.SP + 60, c.S3);
            ram.WriteU32(c.SP + 56, c.S2);
            ram.WriteU32(c.SP + 52, c.S1);
            c.V1 = ram.ReadU16(c.S0 + 0x2C);
            c.V0 = 1u;
            // State 1 leaves this if without doing anything else and continues at the block after
            // it.
            if (c.V1 == c.V0) 
            {
                c.V0 = ((int)c.V1 < 2 ? 1u : 0u);
            }
            else
            {
                c.V0 = ((int)c.V1 < 2 ? 1u : 0u);
                if (c.V0 != 0)
                {
                    // The state is an unsigned halfword, so this branch only sees 0, which falls
                    // through to the state-0 setup.
                    if (c.V1 != 0u) goto L6;
                }
                else
                {
                    c.V0 = 2u;
                    // State 2 and every value other than 7 go straight to L6; state 7 goes to L5.
                    if (c.V1 == c.V0) { c.V0 = 7u; goto L6; }
                    c.V0 = 7u;
                    if (c.V1 != c.V0) goto L6;
                    goto L5;
                }
                // State 0 calls func_801B101C on the stream at 0x80182C58. If the low byte of its
                // result is zero, setup is skipped and only L6 runs.
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x2C58u;
                c.RA = 0x801B130Cu;
                SoTN_st0.func_801B101C(c, m);
                c.V0 = c.V0 & 0xFFu;
                if (c.V0 == 0u)
                {
                    c.A0 = 0u;
                    goto L6;
                }
                c.A0 = 0u;
                // Sets up the loop registers. S1 = 0x801C24CC, the stream pointer, with 0x24D4 at
                // +8, 0x24D6 at +10 and 0x24D8 at +12. S3 = 0x801C24D8, S4 = 0x801BEE90 as the
                // copy destination, and S2 counts filled slots.
                c.S2 = 0u;
                c.A1 = 0x801C0000u;
                c.A1 = c.A1 + 0x24E4u;
                c.S1 = c.A1 - 24u;
                c.S4 = 0x801C0000u;
                c.S4 = c.S4 - 0x1170u;
                c.S3 = c.A1 - 12u;
                // Sets bit 0x800000 in the object's word at +0x34, moves the state to 1, and
                // copies the word at 0x801C24E4 into +0x64.
                c.V0 = ram.ReadU32(c.S0 + 0x34);
                c.V1 = 0x800000u;
                var rs = c.V0; var rt = c.V1; c.V0 = rs | rt;
                ram.WriteU32(c.S0 + 0x34, c.V0);
                c.V0 = ram.ReadU16(c.S0 + 0x2C);
                c.V1 = ram.ReadU32(c.A1);
                c.V0 = c.V0 + 1u;
                ram.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                ram.WriteU32(c.S0 + 0x64, c.V1);
                c.RA = 0x801B135Cu;
                // Dispatches to 0x801B1198 with A0 still 0, so its second halfword is 0.
                Dispatcher.Call(c, m, 0x801B1198u);
                // Consumes the stream until it reads a byte equal to 1; the jump to L4 is the only
                // exit.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = ram.ReadU32(c.S1);
                    c.V0 = c.A0 + 1u;
                    ram.WriteU32(c.S1, c.V0);
                    // The pointer at 0x801C24CC is advanced by one before the byte it pointed at
                    // is examined.
                    c.A2 = ram.ReadU8(c.A0);
                    c.V0 = 1u;
                    c.V1 = c.A2 & 0xFFFFu;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = c.A0 + 2u;
                        goto L4;
                    }
                    c.V0 = c.A0 + 2u;
                    c.A0 = c.A2;
                    c.RA = 0x801B1388u;
                    // Any other byte goes to func_801B11E8. A non-zero result in V0 is used as a
                    // source address; zero means there is nothing to load.
                    SoTN_st0.func_801B11E8(c, m);
                    c.A0 = c.V0;
                    if (c.A0 != 0u) 
                    {
                        // Slot S2 starts at S4 + 96*S2 (3*S2 << 5), and 48 halfwords (96 bytes)
                        // are copied into it; for example, slot 2 starts at 0x801BEF50.
                        c.V1 = c.S2 & 0xFFFFu;
                        c.V0 = c.V1 << 1;
                        var rs2 = c.V0; var rt2 = c.V1; c.V0 = (uint)((long)(int)rs2 + rt2);
                        c.V0 = c.V0 << 5;
                        var rs3 = c.V0; var rt3 = c.S4; c.V1 = (uint)((long)(int)rs3 + rt3);
                        c.A1 = 0u;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = ram.ReadU16(c.A0);
                            c.A0 = c.A0 + 2u;
                            c.A1 = c.A1 + 1u;
                            ram.WriteU16(c.V1, (ushort)c.V0);
                            c.V0 = ((int)c.A1 < 48 ? 1u : 0u);
                            if (c.V0 == 0u) break;
                            c.V1 = c.V1 + 2u;
                        }
                        c.V1 = c.V1 + 2u;
                        c.V0 = c.S2 & 0xFFFFu;
                        c.A0 = c.V0 << 1;
                        var rs4 = c.A0; var rt4 = c.V0; c.A0 = (uint)((long)(int)rs4 + rt4);
                        c.A0 = c.A0 << 5;
                        // A0 is recomputed as the slot start because V1 has walked to its end.
                        // LoadTPage gets A1 = A2 = 0, A3 = signed 0x24D4, and stack words of
                        // (0x24D8 * 16) masked to 16 bits, 12 and 16.
                        var rs5 = c.A0; var rt5 = c.S4; c.A0 = (uint)((long)(int)rs5 + rt5);
                        c.A1 = 0u;
                        c.A2 = 0u;
                        c.V0 = 12u;
                        ram.WriteU32(c.SP + 20, c.V0);
                        c.V0 = 16u;
                        ram.WriteU32(c.SP + 24, c.V0);
                        c.V0 = (uint)(short)ram.ReadU16(c.S3);
                        c.A3 = (uint)(short)ram.ReadU16(c.S3 - 4u);
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 & 0xFFFFu;
                        ram.WriteU32(c.SP + 16, c.V0);
                        c.RA = 0x801B1408u;
                        SoTN_main.LoadTPage(c, m);
                        // 0x24D4 advances by 3, and if the new value minus 0x24D6 lands in
                        // 0x38..0x3F it advances 8 more. For example, with 0x24D6 = 0x200, 0x236
                        // becomes 0x239, which is in range, so it ends at 0x241.
                        c.A0 = ram.ReadU16(c.S3 - 4u);
                        c.V0 = ram.ReadU16(c.S3 - 2u);
                        c.V1 = c.A0 + 3u;
                        var rs6 = c.V1; var rt6 = c.V0; c.V0 = (uint)((int)rs6 - (int)rt6);
                        c.V0 = c.V0 - 0x38u;
                        c.V0 = c.V0 & 0xFFFFu;
                        // Subtracting 0x38 and masking to 16 bits makes any value below 0x38 wrap
                        // high, so a single unsigned compare with 8 tests the 0x38..0x3F window.
                        c.V0 = (c.V0 < 8u ? 1u : 0u);
                        if (c.V0 == 0u) 
                        {
                            ram.WriteU16(c.S3 - 4u, (ushort)c.V1);
                        }
                        else
                        {
                            ram.WriteU16(c.S3 - 4u, (ushort)c.V1);
                            c.V0 = c.A0 + 0xBu;
                            ram.WriteU16(c.S3 - 4u, (ushort)c.V0);
                        }
                        // S2 only advances for slots that were loaded.
                        c.S2 = c.S2 + 1u;
                        continue;
                    }
                    // When the result is zero, 0x24D4 advances by 2 instead, with the same extra
                    // jump of 8 in the 0x38..0x3F window.
                    c.A0 = ram.ReadU16(c.S1 + 8);
                    c.V0 = ram.ReadU16(c.S1 + 10);
                    c.V1 = c.A0 + 2u;
                    var rs7 = c.V1; var rt7 = c.V0; c.V0 = (uint)((long)(int)rs7 - rt7);
                    c.V0 = c.V0 - 0x38u;
                    c.V0 = c.V0 & 0xFFFFu;
                    c.V0 = (c.V0 < 8u ? 1u : 0u);
                    if (c.V0 == 0u) 
                    {
                        ram.WriteU16(c.S1 + 8, (ushort)c.V1);
                    }
                    else
                    {
                        ram.WriteU16(c.S1 + 8, (ushort)c.V1);
                        c.V0 = c.A0 + 0xAu;
                        ram.WriteU16(c.S1 + 8, (ushort)c.V0);
                    }
                }
            }
            // State 1 does nothing further unless the flag at 0x24DA is set; when it is, one byte
            // is taken from the stream.
            c.A3 = 0x801C0000u;
            c.A3 = c.A3 + 0x24DAu;
            c.V0 = ram.ReadU16(c.A3);
            if (c.V0 == 0u) goto L6;
            c.A1 = ram.ReadU32(c.A3 - 0xEu);
            c.V0 = c.A1 + 1u;
            ram.WriteU32(c.A3 - 0xEu, c.V0);
            c.A2 = ram.ReadU8(c.A1);
            c.V0 = 1u;
            c.V1 = c.A2 & 0xFFFFu;
            // Byte 1 continues at the block after this if, byte 0 sets the state to 7, byte 2 goes
            // to L1, and any other byte goes to L2.
            if (c.V1 == c.V0) 
            {
                c.V0 = ((int)c.V1 < 2 ? 1u : 0u);
            }
            else
            {
                c.V0 = ((int)c.V1 < 2 ? 1u : 0u);
                if (c.V0 != 0u) 
                {
                    if (c.V1 == 0u) { c.V0 = 7u; goto L0; }
                    c.V0 = 7u;
                    goto L2;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0) { c.V0 = c.A1 + 2u; goto L1; }
                c.V0 = c.A1 + 2u;
                goto L2;
                L0:
                ram.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                goto L7;
            }
            // Byte 1 skips both bytes and makes the next byte plus 0x24D6 the new 0x24D4. It
            // increments 0x24D8, wrapping it to 0 once it reaches 16, then clears 0x24DA and exits
            // without the L6 countdown.
            c.V0 = c.A1 + 2u;
            ram.WriteU32(c.A3 - 0xEu, c.V0);
            c.V1 = ram.ReadU8(c.A1 + 1);
            c.A0 = 0x801C0000u;
            c.A0 = ram.ReadU16(c.A0 + 0x24D6);
            c.V0 = 0x801C0000u;
            c.V0 = ram.ReadU16(c.V0 + 0x24D8);
            c.V1 = c.V1 + c.A0;
            c.V0 = c.V0 + 1u;
            c.At = 0x801C0000u;
            ram.WriteU16(c.At + 0x24D8, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 0x10 ? 1u : 0u);
            c.At = 0x801C0000u;
            ram.WriteU16(c.At + 0x24D4, (ushort)c.V1);
            if (c.V0 == 0u)
            {
                c.At = 0x801C0000u;
                ram.WriteU16(c.At + 0x24D8, 0);
            }
            ram.WriteU16(c.A3, 0);
            goto L7;
            L1:
            ram.WriteU32(c.A3 - 0xEu, c.V0);
            c.V1 = ram.ReadU8(c.A1 + 1);
            c.A0 = 0x801C0000u;
            c.A0 = ram.ReadU16(c.A0 + 0x24D6);
            c.V0 = 0x801C0000u;
            c.V0 = ram.ReadU16(c.V0 + 0x24D8);
            c.V1 = c.V1 + c.A0;
            c.V0 = c.V0 + 1u;
            c.At = 0x801C0000u;
            ram.WriteU16(c.At + 0x24D8, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 0x10 ? 1u : 0u);
            c.At = 0x801C0000u;
            ram.WriteU16(c.At + 0x24D4, (ushort)c.V1);
            if (c.V0 != 0u) 
            {
                c.A1 = 0u;
            }
            else
            {
                c.A1 = 0u;
                c.At = 0x801C0000u;
                ram.WriteU16(c.At + 0x24D8, 0);
            }
            c.V0 = 0x801C0000u;
            c.V0 = (uint)(short)ram.ReadU16(c.V0 + 0x24D8);
            // From the head at 0x24E0, two links are followed for each count in 0x24D8, so the
            // walk lands 2*count entries ahead; count 3 lands on entry 6. That entry's +10 becomes
            // the threshold.
            c.A0 = ram.ReadU32(c.A3 + 6);
            if ((int)c.V0 > 0)
            {
                c.V1 = c.V0;
                c.A1 = c.A1 + 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = ram.ReadU32(c.A0);
                    var rs8 = c.A1; var rt8 = c.V1; c.V0 = (uint)((int)rs8 < (int)rt8 ? 1 : 0);
                    c.A0 = ram.ReadU32(c.A0);
                    if (c.V0 == 0u) break;
                    c.A1 = c.A1 + 1u;
                }
                c.A1 = c.A1 + 1u;
                c.A1 = c.A1 - 1u;
            }
            c.V0 = ram.ReadU16(c.A0 + 10);
            c.A0 = 0x801C0000u;
            c.A0 = ram.ReadU32(c.A0 + 0x24E0);
            // Every list entry whose signed +10 is at least the threshold gets 22 added at +10 and
            // at its byte +0x13. The walk stops at a zero link.
            if (c.A0 == 0u)
            {
                c.V0 = c.V0 << 16;
            }
            else
            {
                c.V0 = c.V0 << 16;
                c.A2 = (uint)((int)c.V0 >> 16);
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)(short)ram.ReadU16(c.A0 + 10u);
                    c.A1 = c.V0;
                    var rs9 = c.V0; var rt9 = c.A2; c.V0 = (uint)((int)rs9 < (int)rt9 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = c.A1 + 0x16u;
                    }
                    else
                    {
                        c.V0 = c.A1 + 0x16u;
                        c.V1 = ram.ReadU8(c.A0 + 0x13u);
                        ram.WriteU16(c.A0 + 10u, (ushort)c.V0);
                        c.V1 = c.V1 + 0x16u;
                        ram.WriteU8(c.A0 + 0x13u, (byte)c.V1);
                    }
                    c.A0 = ram.ReadU32(c.A0);
                } while (c.A0 != 0u);
            }
            // Then 0x24DA is cleared, the byte at 0x24DE gains 0x58 (88), and 0x24DC gains 0x16
            // (22).
            c.V0 = 0x801C0000u;
            c.V0 = c.V0 + 0x24DE;
            c.At = 0x801C0000u;
            ram.WriteU16(c.At + 0x24DA, 0);
            c.V1 = ram.ReadU8(c.V0);
            c.A0 = 0x801C0000u;
            c.A0 = ram.ReadU16(c.A0 + 0x24DC);
            c.V1 = c.V1 + 0x58u;
            c.A0 = c.A0 + 0x16u;
            ram.WriteU8(c.V0, (byte)c.V1);
            c.At = 0x801C0000u;
            ram.WriteU16(c.At + 0x24DC, (ushort)c.A0);
            goto L7;
            L2:
            c.A0 = c.A2;
            c.RA = 0x801B1648u;
            SoTN_st0.func_801B11E8(c, m);
            c.A0 = c.V0;
            if (c.A0 == 0u) { c.A1 = 0u; }
            else
            {
                c.A1 = 0u;
                c.A2 = 0u;
                c.V0 = 12u;
                ram.WriteU32(c.SP + 20, c.V0);
                c.V0 = 16u;
                ram.WriteU32(c.SP + 24, c.V0);
                c.V0 = 0x801C0000u;
                c.V0 = (uint)(short)ram.ReadU16(c.V0 + 0x24D8);
                c.A3 = 0x801C0000u;
                c.A3 = (uint)(short)ram.ReadU16(c.A3 + 0x24D4);
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 & 0xFFFFu;
                ram.WriteU32(c.SP + 16, c.V0);
                c.RA = 0x801B1688u;
                SoTN_main.LoadTPage(c, m);
                c.V0 = 0x801C0000u;
                c.V0 = ram.ReadU16(c.V0 + 0x24D4);
                c.V0 = c.V0 + 3u;
                c.At = 0x801C0000u;
                ram.WriteU16(c.At + 0x24D4, (ushort)c.V0);
                goto L3;
            }
            c.V1 = 0x801C0000u;
            c.V1 = c.V1 + 0x24D4u;
            c.V0 = ram.ReadU16(c.V1);
            c.V0 = c.V0 + 2u;
            ram.WriteU16(c.V1, (ushort)c.V0);
            L3:
            c.A0 = 0x801C0000u;
            c.A0 = c.A0 + 0x24D4u;
            c.V1 = ram.ReadU16(c.A0);
            c.V0 = 0x801C0000u;
            c.V0 = ram.ReadU16(c.V0 + 0x24D6);
            var rsA = c.V1; var rtA = c.V0; c.V0 = (uint)((int)rsA - (int)rtA);
            c.V0 = c.V0 - 0x38u;
            c.V0 = c.V0 & 0xFFFFu;
            c.V0 = (c.V0 < 8u ? 1u : 0u);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 + 8u;
                goto L6;
            }
            c.V0 = c.V1 + 8u;
            ram.WriteU16(c.A0, (ushort)c.V0);
            goto L6;
            L4:
            ram.WriteU32(c.S1, c.V0);
            c.V0 = ram.ReadU8(c.A0 + 1);
            c.V1 = ram.ReadU16(c.S1 + 12);
            c.A0 = ram.ReadU16(c.S1 + 10);
            c.V1 = c.V1 + 1u;
            var rsB = c.V0; var rtB = c.A0; c.V0 = (uint)((int)rsB + (int)rtB);
            ram.WriteU16(c.S1 + 8, (ushort)c.V0);
            ram.WriteU16(c.S1 + 12, (ushort)c.V1);
            goto L6;
            L5:
            c.V1 = 0x801C0000u;
            c.V1 = c.V1 + 0x24DA;
            c.V0 = ram.ReadU16(c.V1);
            if (c.V0 != 0u)
            {
                c.V0 = 0x801C0000u;
                c.V0 = ram.ReadU16(c.V0 + 0x24D8);
                c.V0 = c.V0 + 1u;
                c.At = 0x801C0000u;
                ram.WriteU16(c.At + 0x24D8, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 0x10 ? 1u : 0u);
                if (c.V0 == 0u)
                {
                    c.At = 0x801C0000u;
                    ram.WriteU16(c.At + 0x24D8, 0);
                }
                ram.WriteU16(c.V1, 0);
            }
            L6:
            c.S0 = 0x801C0000u;
            c.S0 = c.S0 + 0x24DE;
            c.V0 = ram.ReadU8(c.S0);
            if (c.V0 == 0u)
            {
                c.A0 = 0x801C0000u;
                c.A0 = (uint)(short)ram.ReadU16(c.A0 + 0x24D8);
                c.RA = 0x801B1794u;
                Dispatcher.Call(c, m, 0x801B1198u);
                c.V0 = 1u;
                c.At = 0x801C0000u;
                ram.WriteU16(c.At + 0x24DA, (ushort)c.V0);
                c.V0 = 0x58u;
                ram.WriteU8(c.S0, (byte)c.V0);
            }
            // 0x24DE is decremented and stored on both branches; the branch only decides whether
            // the entries move.
            c.V0 = ram.ReadU8(c.S0);
            c.V1 = 0x801C0000u;
            c.V1 = ram.ReadU8(c.V1 + 0x24DF);
            c.V0 = c.V0 - 1u;
            // The byte at 0x24DF makes the entries move on every fourth call. When it is 0 the
            // entries move and it is set to 4, and the decrement at the end leaves 3.
            if (c.V1 != 0u)
            {
                ram.WriteU8(c.S0, (byte)c.V0);
            }
            else
            {
                ram.WriteU8(c.S0, (byte)c.V0);
                c.A0 = 0x801C0000u;
                c.A0 = ram.ReadU32(c.A0 + 0x24E0);
                c.A1 = 0u;
                c.A3 = 0xFFFFFFEAu;
                // A2 = 0x801C24DC. Each of 32 entries from the head has its +10 lowered by 1.
                c.A2 = c.S0 - 2u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ram.ReadU16(c.A0 + 10);
                    c.V0 = c.V0 - 1u;
                    ram.WriteU16(c.A0 + 10, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // An entry that reaches -22 (0xFFFFFFEA) is moved to 0x24DC - its byte at
                    // +0x13 + 0x14A, and its +0x13 takes the byte at 0x801C24DC. For example,
                    // 0x24DC = 22 with +0x13 = 0 gives 22 + 330 = 352.
                    if (c.V0 != c.A3) 
                    {
                        c.A1 = c.A1 + 1u;
                    }
                    else
                    {
                        c.A1 = c.A1 + 1u;
                        c.V0 = ram.ReadU8(c.A0 + 0x13u);
                        c.V1 = ram.ReadU16(c.A2);
                        var rs10 = c.V1; var rt10 = c.V0; c.V1 = (uint)((int)rs10 - (int)rt10);
                        c.V1 = c.V1 + 0x14Au;
                        ram.WriteU16(c.A0 + 0xA, (ushort)c.V1);
                        c.V0 = ram.ReadU8(c.A2);
                        ram.WriteU8(c.A0 + 0x13u, (byte)c.V0);
                    }
                    c.A0 = ram.ReadU32(c.A0);
                    c.V0 = ((int)c.A1 < 32 ? 1u : 0u);
                    if (c.V0 == 0u) break;
                    c.V0 = 4u;
                }
                c.V0 = 4u;
                c.At = 0x801C0000u;
                ram.WriteU8(c.At + 0x24DF, (byte)c.V0);
            }
            // 0x24DF is decremented on every call that reaches L6, so right after the reload to 4
            // it reads 3.
            c.V1 = 0x801C0000u;
            c.V1 = c.V1 + 0x24DFu;
            c.V0 = ram.ReadU8(c.V1);
            c.V0 = c.V0 - 1u;
            ram.WriteU8(c.V1, (byte)c.V0);
            L7:
            c.RA = ram.ReadU32(c.SP + 68);
            c.S4 = ram.ReadU32(c.SP + 64);
            c.S3 = ram.ReadU32(c.SP + 60);
            c.S2 = ram.ReadU32(c.SP + 56);
            c.S1 = ram.ReadU32(c.SP + 52);
            c.S0 = ram.ReadU32(c.SP + 48);
            c.SP += 72;
        }
        public static bool EntityRelicOrb_st0(CpuContext c, IMemory m)
        {
            // Gates EntityRelicOrb_st0_Body with the same Enabled test and return convention as
            // the gates above.
            if (!ScriptMemory.Enabled("st0", m, false)) return true;
            EntityRelicOrb_st0_Body(c, m);
            return false;
        }
    }
}
