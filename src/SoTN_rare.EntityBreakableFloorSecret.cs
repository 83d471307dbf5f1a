/*
 * Four entity update routines run against an emulated register file (CpuContext) and memory
 * (PSMemory). Each routine receives an entity address in A0, keeps it in a saved register, and
 * branches on the 16-bit value at entity offset 44, which acts as a stage number with 0 for
 * initialization. Each routine builds a stack frame in emulated memory, saves the callee-saved
 * registers and RA it uses, and restores them before returning, so callers see those registers
 * unchanged. Other routines are called with arguments in A0–A3 and results in V0, either directly,
 * through Dispatcher.Call at a fixed address, or through a function pointer loaded from memory.
 * The rubble and fountain routines fill a 52-byte record chosen by an index a helper returns, and
 * the fountain and torch routines both test bits of the word at 2147745792 - 13928.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rare
    {
        /// <summary>
        /// Drives a multi-stage sequence with entity offset 44 as the stage. Stage 0 initializes
        /// the entity and copies two rows of tile halfwords, and stage 1 waits for the byte at
        /// offset 72 to become nonzero. Stage 2 bumps counters, allocates a second entity and arms
        /// a 16-call timer, and stage 3 counts that timer down and returns to stage 1. When a
        /// stage-2 pass brings the counter at offset 132 to 3, it sets a shared flag byte, copies
        /// alternate tiles and calls 2149228376 on the entity. Other stage values do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBreakableFloorSecret(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            // Reserves 32 bytes of emulated stack and saves S1, RA, S2 and S0 in it. They are
            // restored from the same slots at the end, so every branch must fall through to that
            // epilogue rather than return early.
            c.SP = unchecked(c.SP - 32u);
            ps.WriteU32(c.SP + 20, c.S1);
            // S1 holds the entity address for the whole method, since A0 is reused as an argument
            // for each call.
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 28, c.RA);
            ps.WriteU32(c.SP + 24, c.S2);
            ps.WriteU32(c.SP + 16, c.S0);
            c.V1 = ps.ReadU16(c.S1 + 44);
            c.V0 = 1;
            // Stage 1 advances to stage 2 only once the byte at offset 72 is nonzero; otherwise it
            // stays in stage 1 and is checked again on the next call.
            if (c.V1 == c.V0)
            {
                c.V0 = unchecked(c.V1 < 2) ? 1u : 0u;
                c.V0 = ps.ReadU8(c.S1 + 72);
                if (c.V0 != 0)
                {
                    c.V0 = ps.ReadU16(c.S1 + 44);
                    c.V0 = unchecked(c.V0 + 1);
                    ps.WriteU16(c.S1 + 44, (ushort)c.V0);
                }
            }
            else
            {
                // This is an unsigned compare. For a stage other than 1, a value below 2 can only
                // be 0, so the inner test selects initialization, while 2 and 3 are handled in the
                // else branch.
                c.V0 = unchecked(c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        // Stage 0 calls InitializeEntity_rare with the address 2149056512 + 1924
                        // in A0, then writes 10 to offset 86 and 105 to offset 36.
                        c.A0 = 2149056512u;
                        c.A0 = unchecked(c.A0 + 1924);
                        c.RA = 2149211896u; InitializeEntity_rare(c, m);
                        c.V0 = 10;
                        ps.WriteU16(c.S1 + 86, (ushort)c.V0);
                        c.V0 = 105;
                        ps.WriteU16(c.S1 + 36, (ushort)c.V0);
                        c.V0 = 2147745792u;
                        // Stage 2 sets the flag byte at 2147745792 - 16732 to 1 on the pass that
                        // brings offset 132 to 3. When the flag is set, the copy source moves 8
                        // bytes (four halfwords) ahead, to 2149056512 + 2660, the same table that
                        // stage 2 copies from.
                        c.V0 = ps.ReadU8(c.V0 - 16732);
                        c.A2 = 2149056512u;
                        c.A2 = unchecked(c.A2 + 2652);
                        if (c.V0 == 0)
                        {
                            c.T0 = 918;
                        }
                        else
                        {
                            c.T0 = 918;
                            c.A2 = unchecked(c.A2 + 0x0000_0008);
                        }
                        // Copies a 2x2 block of halfwords into the buffer whose address is the
                        // word at 2147942400 + 12420, re-read for every write. For each row, T1 =
                        // T0 * 2 and column A1 writes to buffer + T1 - A1 * 2. With T0 = 918 the
                        // first row lands at +1836 and +1834; T0 then drops by 64 to 854 and the
                        // second row lands at +1708 and +1706. The source advances 2 bytes per
                        // write plus 2 more per row, so one halfword of each 3-halfword source row
                        // is skipped.
                        c.A3 = 0;
                        c.T2 = 2147942400u;
                        c.T2 = unchecked(c.T2 + 12420);
                        while (true)
                        {
                            // Interrupts.Poll is called on each pass of both loops, so polling
                            // happens between every copied halfword.
                            Interrupts.Poll(c, m);
                            c.A1 = 0;
                            c.T1 = unchecked(c.T0 << 1);
                            do
                            {
                                Interrupts.Poll(c, m);
                                c.A0 = ps.ReadU16(c.A2);
                                c.V1 = unchecked(c.A1 << 1);
                                c.V0 = ps.ReadU32(c.T2);
                                c.A1 = unchecked(c.A1 + 1);
                                c.V0 = unchecked(c.T1 + c.V0);
                                c.V0 = unchecked(c.V0 - c.V1);
                                ps.WriteU16(c.V0, (ushort)c.A0);
                                c.V0 = unchecked(c.A1 < 2) ? 1u : 0u;
                                c.A2 = unchecked(c.A2 + 0x0000_0002);
                            } while (c.V0 != 0);
                            c.A2 = unchecked(c.A2 + 0x0000_0002);
                            c.A3 = unchecked(c.A3 + 1);
                            c.V0 = unchecked(c.A3 < 2) ? 1u : 0u;
                            if (c.V0 == 0) break;
                            c.T0 = unchecked(c.T0 - 0x0000_0040);
                        }
                        c.T0 = unchecked(c.T0 - 0x0000_0040);
                        c.V0 = 2147745792u;
                        c.V0 = ps.ReadU8(c.V0 - 16732);
                        // If the flag is set when stage 0 runs, the routine at 2149228376 is
                        // called with the entity in A0 and the stage is not advanced here.
                        // Otherwise offsets 60, 70 and 71 are written, and the stage moves
                        // straight to 1 if offset 72 is already nonzero.
                        if (c.V0 != 0)
                        {
                            c.V0 = 2;
                            c.A0 = c.S1;
                            c.RA = 2149212356u; Dispatcher.Call(c, m, 2149228376u);
                        }
                        else
                        {
                            c.V0 = 2;
                            ps.WriteU16(c.S1 + 60, (ushort)c.V0);
                            c.V0 = 13;
                            ps.WriteU8(c.S1 + 70, (byte)c.V0);
                            c.V0 = 19;
                            ps.WriteU8(c.S1 + 71, (byte)c.V0);
                            c.V0 = ps.ReadU8(c.S1 + 72);
                            if (c.V0 != 0)
                            {
                                c.V0 = ps.ReadU16(c.S1 + 44);
                                c.V0 = unchecked(c.V0 + 1);
                                ps.WriteU16(c.S1 + 44, (ushort)c.V0);
                            }
                        }
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        // In stage 2, S2 holds the address of a word that is called as a function
                        // pointer twice below. Offsets 86 (halfword) and 132 (word) are each
                        // incremented once per stage-2 pass through this method.
                        c.V0 = 3;
                        c.S2 = 2147745792u;
                        c.S2 = unchecked(c.S2 - 14372);
                        c.V1 = ps.ReadU16(c.S1 + 86);
                        c.V0 = ps.ReadU32(c.S1 + 132);
                        c.V1 = unchecked(c.V1 + 1);
                        c.V0 = unchecked(c.V0 + 1);
                        ps.WriteU32(c.S1 + 132, c.V0);
                        ps.WriteU16(c.S1 + 86, (ushort)c.V1);
                        // Calls the routine whose address is stored at S2, passing 1604 in A0.
                        c.V0 = ps.ReadU32(c.S2);
                        c.A0 = 1604;
                        c.RA = 2149212132u; Dispatcher.Call(c, m, c.V0);
                        // AllocEntity_rare gets A0 = 2148007936 - 10152 and A1 = A0 + 6016, and
                        // its V0 result is kept in S0. A zero result skips the setup of a second
                        // entity.
                        c.A0 = 2148007936u;
                        c.A0 = unchecked(c.A0 - 10152);
                        c.A1 = unchecked(c.A0 + 6016);
                        c.RA = 2149212148u; AllocEntity_rare(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0)
                        {
                            c.A0 = 2;
                        }
                        else
                        {
                            // With a nonzero result, the routine at 2149225004 is called with A0 =
                            // 2, A1 = this entity and A2 = the new one. Offset 48 of the new
                            // entity is then set to 19; A0 is 2 on both paths.
                            c.A0 = 2;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 2149212172u; Dispatcher.Call(c, m, 2149225004u);
                            c.V0 = 19;
                            ps.WriteU16(c.S0 + 48, (ushort)c.V0);
                        }
                        // Whether or not an entity was allocated, offset 128 is set to 16 and the
                        // stage moves to 3, which counts that value down.
                        c.V0 = ps.ReadU16(c.S1 + 44);
                        c.V1 = 16;
                        ps.WriteU32(c.S1 + 128, c.V1);
                        c.V1 = ps.ReadU32(c.S1 + 132);
                        c.V0 = unchecked(c.V0 + 1);
                        ps.WriteU16(c.S1 + 44, (ushort)c.V0);
                        // When offset 132 is exactly 3, several steps follow in order: the S2
                        // pointer is called again with 1604, the flag byte is set to 1, the
                        // pointer at 2147745792 - 14228 is called with A0 = 184, the alternate
                        // tiles are copied, and 2149228376 is called on the entity. Because the
                        // check is for equality, passes that take the counter past 3 do not repeat
                        // this.
                        c.V0 = 3;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = ps.ReadU32(c.S2);
                            c.A0 = 1604;
                            c.RA = 2149212232u; Dispatcher.Call(c, m, c.V0);
                            c.V1 = 2147745792u;
                            c.V1 = ps.ReadU32(c.V1 - 14228);
                            c.V0 = 1;
                            c.At = 2147745792u;
                            ps.WriteU8(c.At - 16732, (byte)c.V0);
                            c.A0 = 184;
                            c.RA = 2149212260u; Dispatcher.Call(c, m, c.V1);
                            // This is the same copy as in stage 0, but always from 2149056512 +
                            // 2660, the source stage 0 uses only when the flag is set.
                            c.A2 = 2149056512u;
                            c.A2 = unchecked(c.A2 + 2660);
                            c.T0 = 918;
                            c.A3 = 0;
                            c.T2 = 2147942400u;
                            c.T2 = unchecked(c.T2 + 12420);
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.A1 = 0;
                                c.T1 = unchecked(c.T0 << 1);
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    c.A0 = ps.ReadU16(c.A2);
                                    c.V1 = unchecked(c.A1 << 1);
                                    c.V0 = ps.ReadU32(c.T2);
                                    c.A1 = unchecked(c.A1 + 1);
                                    c.V0 = unchecked(c.T1 + c.V0);
                                    c.V0 = unchecked(c.V0 - c.V1);
                                    ps.WriteU16(c.V0, (ushort)c.A0);
                                    c.V0 = unchecked(c.A1 < 2) ? 1u : 0u;
                                    c.A2 = unchecked(c.A2 + 0x0000_0002);
                                } while (c.V0 != 0);
                                c.A2 = unchecked(c.A2 + 0x0000_0002);
                                c.A3 = unchecked(c.A3 + 1);
                                c.V0 = unchecked(c.A3 < 2) ? 1u : 0u;
                                if (c.V0 == 0) break;
                                c.T0 = unchecked(c.T0 - 0x0000_0040);
                            }
                            c.T0 = unchecked(c.T0 - 0x0000_0040);
                            c.A0 = c.S1;
                            c.RA = 2149212356u; Dispatcher.Call(c, m, 2149228376u);
                        }
                    }
                    else
                    {
                        c.V0 = 3;
                        if (c.V1 == c.V0)
                        {
                            // Stage 3 decrements the word at offset 128 and returns the stage to 1
                            // when it reaches 0. Starting from the 16 set in stage 2, the first
                            // call stores 15, and the 16th call stores 0 and switches the stage.
                            c.V0 = ps.ReadU32(c.S1 + 128);
                            c.V0 = unchecked(c.V0 - 1);
                            if (c.V0 != 0)
                            {
                                ps.WriteU32(c.S1 + 128, c.V0);
                            }
                            else
                            {
                                ps.WriteU32(c.S1 + 128, c.V0);
                                c.V0 = 1;
                                ps.WriteU16(c.S1 + 44, (ushort)c.V0);
                            }
                        }
                    }
                }
            }
            // Restores the saved registers from the same frame slots and releases the 32 bytes.
            c.RA = ps.ReadU32(c.SP + 28);
            c.S2 = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = unchecked(c.SP + 32);
        }

        /// <summary>
        /// Only stage 0 does work. After InitializeEntity_rare, it requests an index from the
        /// routine whose address is stored at 2147745792 - 14408, with A0 = 4 and A1 = 1. A result
        /// of -1 leads to a call of 2149228376 on the entity. Any other index selects a 52-byte
        /// record, whose four 12-byte groups are filled from an 8-byte table entry chosen by entity
        /// offset 48. Offset 44 is not changed here, and any nonzero stage skips straight to the
        /// epilogue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBackgroundDoorRubble_rare(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            // Saves S0 and RA in a 24-byte frame; S0 keeps the entity address across the calls
            // below.
            c.SP = unchecked(c.SP - 24u);
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20, c.RA);
            c.V1 = ps.ReadU16(c.S0 + 44);
            if (c.V1 == 0)
            {
                c.A0 = 2149056512u;
                c.A0 = unchecked(c.A0 + 1852);
                c.RA = 2149212468u; InitializeEntity_rare(c, m);
                c.A0 = 4;
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14408);
                c.A1 = 1;
                c.RA = 2149212492u; Dispatcher.Call(c, m, c.V0);
                // Only the low 16 bits of the V0 result matter. Shifting left 16 and then
                // arithmetically right 16 sign-extends them, so 0xFFFF becomes -1 and matches
                // 0xffffffff.
                c.V0 = unchecked(c.V0 << 16);
                c.V1 = unchecked((uint)((int)c.V0 >> 16));
                c.V0 = 0xffffffffu;
                if (c.V1 == c.V0)
                {
                    c.V0 = unchecked(c.V1 << 1);
                    c.A0 = c.S0;
                    c.RA = 2149212520u; Dispatcher.Call(c, m, 2149228376u);
                }
                else
                {
                    // Multiplies the index by 52 with shifts and adds, through 2v, 3v, 12v, 13v
                    // and 52v. For index 2 this gives 104, so the record sits at 2148007936 +
                    // 28652 + 104. The record address is kept at entity offset 124 and the index
                    // at offset 100.
                    c.V0 = unchecked(c.V1 << 1);
                    c.V0 = unchecked(c.V0 + c.V1);
                    c.V0 = unchecked(c.V0 << 2);
                    c.V0 = unchecked(c.V0 + c.V1);
                    c.V0 = unchecked(c.V0 << 2);
                    ps.WriteU32(c.S0 + 100, c.V1);
                    c.V1 = 2148007936u;
                    c.V1 = unchecked(c.V1 + 28652);
                    c.A3 = unchecked(c.V0 + c.V1);
                    c.V0 = ps.ReadU32(c.S0 + 52);
                    // Sets bit 23 (0x800000) in the word at entity offset 52 and leaves its other
                    // bits as they were.
                    c.V1 = 8388608u;
                    c.V0 = unchecked(c.V0 | c.V1);
                    c.V1 = ps.ReadU16(c.S0 + 48);
                    ps.WriteU32(c.S0 + 124, c.A3);
                    ps.WriteU32(c.S0 + 52, c.V0);
                    c.V0 = 14;
                    ps.WriteU16(c.A3 + 26, (ushort)c.V0);
                    // T0 points to the 8-byte table entry 2149056512 + 2668 + param * 8, where
                    // param is the halfword at entity offset 48. The entry is read as four bytes
                    // at 0 to 3 and halfwords at 4 and 6.
                    c.V0 = 2149056512u;
                    c.V0 = unchecked(c.V0 + 2668);
                    c.V1 = unchecked(c.V1 << 3);
                    c.T0 = unchecked(c.V1 + c.V0);
                    c.V1 = ps.ReadU16(c.S0 + 48);
                    // Record offset 26 gets 14, or 15 when the parameter is 7.
                    c.V0 = 7;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 15;
                        ps.WriteU16(c.A3 + 26, (ushort)c.V0);
                    }
                    c.V0 = 158;
                    ps.WriteU16(c.A3 + 14, (ushort)c.V0);
                    // The record has four 12-byte groups at 8, 20, 32 and 44, each with halfwords
                    // at +0 and +2 and bytes at +4 and +5. Table bytes 0 and 2 fill the first byte
                    // of groups (8, 32) and (20, 44) respectively. Bytes 1 and 3 fill the second
                    // byte of groups (8, 20) and (32, 44).
                    c.V0 = ps.ReadU8(c.T0);
                    ps.WriteU8(c.A3 + 36, (byte)c.V0);
                    ps.WriteU8(c.A3 + 12, (byte)c.V0);
                    c.V0 = ps.ReadU8(c.T0 + 2);
                    ps.WriteU8(c.A3 + 48, (byte)c.V0);
                    ps.WriteU8(c.A3 + 24, (byte)c.V0);
                    c.V0 = ps.ReadU8(c.T0 + 1);
                    ps.WriteU8(c.A3 + 25, (byte)c.V0);
                    ps.WriteU8(c.A3 + 13, (byte)c.V0);
                    c.V0 = ps.ReadU8(c.T0 + 3);
                    ps.WriteU8(c.A3 + 49, (byte)c.V0);
                    ps.WriteU8(c.A3 + 37, (byte)c.V0);
                    c.V1 = ps.ReadU8(c.T0);
                    c.V0 = ps.ReadU8(c.T0 + 2);
                    c.A0 = 2147942400u;
                    c.A0 = ps.ReadU16(c.A0 + 12430);
                    c.A1 = ps.ReadU16(c.T0 + 4);
                    c.A2 = ps.ReadU8(c.T0 + 3);
                    // The horizontal values are x = 1024 - the halfword at 2147942400 + 12430 -
                    // table halfword 4, and x2 = x - |byte0 - byte2|. The bytes are 0..255, so the
                    // difference fits and the sign test yields its absolute value. For example,
                    // halfwords 100 and 200 with bytes 32 and 0 give x = 724 and x2 = 692. x goes
                    // to groups 8 and 32, and x2 to groups 20 and 44.
                    c.V1 = unchecked(c.V1 - c.V0);
                    if ((int)c.V1 < 0)
                    {
                        c.V1 = unchecked(0u - c.V1);
                    }
                    c.V0 = 1024;
                    c.V0 = unchecked(c.V0 - c.A0);
                    c.V0 = unchecked(c.V0 - c.A1);
                    c.V1 = unchecked(c.V0 - c.V1);
                    c.A0 = ps.ReadU8(c.T0 + 1);
                    ps.WriteU16(c.A3 + 32, (ushort)c.V0);
                    ps.WriteU16(c.A3 + 8, (ushort)c.V0);
                    ps.WriteU16(c.A3 + 44, (ushort)c.V1);
                    ps.WriteU16(c.A3 + 20, (ushort)c.V1);
                    // The vertical values follow the same pattern, starting from 512 and using the
                    // halfword at 2147942400 + 12434, table halfword 6 and |byte1 - byte3|. y goes
                    // to groups 8 and 20 and y2 to groups 32 and 44, so each group pairs one x
                    // with one y. Offsets 38 and 50 get 104 and 2.
                    c.V1 = 2147942400u;
                    c.V1 = ps.ReadU16(c.V1 + 12434);
                    c.A1 = ps.ReadU16(c.T0 + 6);
                    c.V0 = 104;
                    ps.WriteU16(c.A3 + 38, (ushort)c.V0);
                    c.V0 = 2;
                    ps.WriteU16(c.A3 + 50, (ushort)c.V0);
                    c.V0 = 512;
                    c.A0 = unchecked(c.A0 - c.A2);
                    if ((int)c.A0 < 0)
                    {
                        c.A0 = unchecked(0u - c.A0);
                    }
                    c.V0 = unchecked(c.V0 - c.V1);
                    c.V0 = unchecked(c.V0 - c.A1);
                    c.A0 = unchecked(c.V0 - c.A0);
                    ps.WriteU16(c.A3 + 22, (ushort)c.V0);
                    ps.WriteU16(c.A3 + 10, (ushort)c.V0);
                    ps.WriteU16(c.A3 + 46, (ushort)c.A0);
                    ps.WriteU16(c.A3 + 34, (ushort)c.A0);
                }
            }
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = unchecked(c.SP + 24);
        }

        /// <summary>
        /// Stage 0 prepares a 52-byte record as the rubble routine does, but requests the index
        /// with A1 = 2 and writes fixed values. It also fills a second record whose address is the
        /// first word of the 52-byte one. In stage 1, and right after a successful stage 0, the
        /// halfword at record offset 14 cycles through 192..202. A -1 index instead calls
        /// 2149228376 and skips the cycling for that call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityFountainWater_rare(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            c.SP = unchecked(c.SP - 24u);
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20, c.RA);
            c.V1 = ps.ReadU16(c.S0 + 44);
            bool scroll;
            if (c.V1 == 0)
            {
                c.V0 = 1;
                c.A0 = 2149056512u;
                c.A0 = unchecked(c.A0 + 1852);
                c.RA = 2149212940u; InitializeEntity_rare(c, m);
                c.A0 = 4;
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14408);
                c.A1 = 2;
                c.RA = 2149212964u; Dispatcher.Call(c, m, c.V0);
                c.V0 = unchecked(c.V0 << 16);
                c.A0 = unchecked((uint)((int)c.V0 >> 16));
                c.V0 = 0xffffffffu;
                // scroll is true here only for a usable index, and in the else branch only for
                // stage 1, so any stage other than 0 or 1 does nothing.
                scroll = c.A0 != c.V0;
                if (!scroll)
                {
                    c.V0 = unchecked(c.A0 << 1);
                    c.A0 = c.S0;
                    c.RA = 2149212992u; Dispatcher.Call(c, m, 2149228376u);
                }
                else
                {
                    // This is the same 52 * index address computation as in the rubble routine;
                    // for example, index 1 gives 2148007936 + 28652 + 52.
                    c.V0 = unchecked(c.A0 << 1);
                    c.V0 = unchecked(c.V0 + c.A0);
                    c.V0 = unchecked(c.V0 << 2);
                    c.V0 = unchecked(c.V0 + c.A0);
                    c.V0 = unchecked(c.V0 << 2);
                    c.V1 = 2148007936u;
                    c.V1 = unchecked(c.V1 + 28652);
                    c.A3 = unchecked(c.V0 + c.V1);
                    c.V1 = 8388608u;
                    c.A1 = 2147942400u;
                    c.A1 = unchecked(c.A1 + 12430);
                    c.V0 = ps.ReadU32(c.S0 + 52);
                    c.A2 = 51;
                    ps.WriteU32(c.S0 + 100, c.A0);
                    ps.WriteU32(c.S0 + 124, c.A3);
                    c.V0 = unchecked(c.V0 | c.V1);
                    ps.WriteU32(c.S0 + 52, c.V0);
                    c.V0 = 15;
                    ps.WriteU16(c.A3 + 26, (ushort)c.V0);
                    c.V0 = 192;
                    ps.WriteU16(c.A3 + 14, (ushort)c.V0);
                    c.V0 = 3;
                    ps.WriteU8(c.A3 + 36, (byte)c.V0);
                    ps.WriteU8(c.A3 + 12, (byte)c.V0);
                    c.V0 = 132;
                    ps.WriteU8(c.A3 + 48, (byte)c.V0);
                    ps.WriteU8(c.A3 + 24, (byte)c.V0);
                    c.V0 = 184;
                    ps.WriteU8(c.A3 + 25, (byte)c.V0);
                    ps.WriteU8(c.A3 + 13, (byte)c.V0);
                    c.V0 = 253;
                    ps.WriteU8(c.A3 + 49, (byte)c.V0);
                    ps.WriteU8(c.A3 + 37, (byte)c.V0);
                    // Positions are offsets from h, the halfword at 2147942400 + 12430 (address
                    // kept in A1), and v, the halfword at +12434. Groups 8 and 32 get h + 177,
                    // groups 20 and 44 get h + 48, groups 8 and 20 get v + 107, and groups 32 and
                    // 44 get v + 38. For example, h = v = 0 gives 177, 48, 107 and 38.
                    c.V0 = ps.ReadU16(c.A1);
                    c.A0 = 32;
                    c.V1 = unchecked(c.V0 + 0x0000_00b1);
                    c.V0 = unchecked(c.V0 + 0x0000_0030);
                    ps.WriteU16(c.A3 + 32, (ushort)c.V1);
                    ps.WriteU16(c.A3 + 8, (ushort)c.V1);
                    ps.WriteU16(c.A3 + 44, (ushort)c.V0);
                    ps.WriteU16(c.A3 + 20, (ushort)c.V0);
                    c.V1 = 2147942400u;
                    c.V1 = ps.ReadU16(c.V1 + 12434);
                    c.V0 = 42;
                    ps.WriteU16(c.A3 + 38, (ushort)c.V0);
                    ps.WriteU16(c.A3 + 50, (ushort)c.A2);
                    c.V0 = unchecked(c.V1 + 0x0000_006b);
                    c.V1 = unchecked(c.V1 + 0x0000_0026);
                    ps.WriteU16(c.A3 + 22, (ushort)c.V0);
                    ps.WriteU16(c.A3 + 10, (ushort)c.V0);
                    ps.WriteU16(c.A3 + 46, (ushort)c.V1);
                    ps.WriteU16(c.A3 + 34, (ushort)c.V1);
                    // A3 now points to the record whose address is stored in the first word of the
                    // 52-byte one. Its layout differs: offset 8 gets 40 - h and offset 10 gets v +
                    // 39, with bytes written at 4 to 7, 12 and 13. A0 still holds 32 from above
                    // and fills bytes 13 and 5.
                    c.A3 = ps.ReadU32(c.A3);
                    c.V0 = 1;
                    ps.WriteU8(c.A3 + 7, (byte)c.V0);
                    c.V0 = 144;
                    ps.WriteU8(c.A3 + 12, (byte)c.V0);
                    ps.WriteU8(c.A3 + 13, (byte)c.A0);
                    c.V1 = ps.ReadU16(c.A1);
                    c.V0 = 40;
                    c.V0 = unchecked(c.V0 - c.V1);
                    ps.WriteU16(c.A3 + 8, (ushort)c.V0);
                    c.V0 = 2147942400u;
                    c.V0 = ps.ReadU16(c.V0 + 12434);
                    c.V0 = unchecked(c.V0 + 0x0000_0027);
                    ps.WriteU16(c.A3 + 10, (ushort)c.V0);
                    c.V0 = 8;
                    ps.WriteU8(c.A3 + 4, (byte)c.V0);
                    c.V0 = 48;
                    ps.WriteU8(c.A3 + 6, (byte)c.V0);
                    c.V0 = 159;
                    ps.WriteU8(c.A3 + 5, (byte)c.A0);
                    ps.WriteU16(c.A3 + 38, (ushort)c.V0);
                    ps.WriteU16(c.A3 + 50, (ushort)c.A2);
                }
            }
            else
            {
                c.V0 = 1;
                scroll = c.V1 == c.V0;
            }
            // Re-reads the record address from entity offset 124, because A3 was overwritten with
            // the linked record above. Offset 14 advances only when the word at 2147745792 - 13928
            // is a multiple of 4. When it reaches 203 it fails the < 203 test and is reset to 192,
            // so it stays within 192..202.
            if (scroll)
            {
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 13928);
                c.A3 = ps.ReadU32(c.S0 + 124);
                c.V0 = c.V0 & 3u;
                if (c.V0 == 0)
                {
                    c.V0 = ps.ReadU16(c.A3 + 14);
                    c.V0 = unchecked(c.V0 + 0x0000_0001);
                    ps.WriteU16(c.A3 + 14, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.A3 + 14);
                    c.V0 = unchecked(c.V0 < 203) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = 192;
                    }
                    else
                    {
                        c.V0 = 192;
                        ps.WriteU16(c.A3 + 14, (ushort)c.V0);
                    }
                }
            }
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = unchecked(c.SP + 24);
        }

        /// <summary>
        /// Stage 0 initializes the entity and then animates it as stage 1 does. Stage 255 passes
        /// the signed halfword at offset 86 to SoTN_main.FntPrint, then adjusts that halfword from
        /// two bits of a halfword in memory, using offsets 48 and 46 as latches. Any other stage
        /// value does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBossTorch_rare(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            c.SP = unchecked(c.SP - 24u);
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20, c.RA);
            c.V1 = ps.ReadU16(c.S0 + 44);
            c.V0 = 1;
            bool animate;
            if (c.V1 == c.V0)
            {
                c.V0 = unchecked(c.V1 < 2) ? 1u : 0u;
                animate = true;
            }
            else
            {
                c.V0 = unchecked(c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    animate = c.V1 == 0;
                    if (animate)
                    {
                        // In stage 0, after InitializeEntity_rare, offset 36 gets 106 and byte 25
                        // gets 3. Offsets 26 and 28 both get the halfword at 2149056512 + 2744 +
                        // param * 2, where param is offset 48. animate stays true, so
                        // initialization and the first animation step happen in the same call.
                        c.A0 = 2149056512u;
                        c.A0 = unchecked(c.A0 + 1924);
                        c.RA = 2149213472u; InitializeEntity_rare(c, m);
                        c.V0 = 106;
                        ps.WriteU16(c.S0 + 36, (ushort)c.V0);
                        c.V0 = ps.ReadU16(c.S0 + 48);
                        c.V1 = 3;
                        ps.WriteU8(c.S0 + 25, (byte)c.V1);
                        c.V0 = unchecked(c.V0 << 1);
                        c.At = 2149056512u;
                        c.At = unchecked(c.At + c.V0);
                        c.V0 = ps.ReadU16(c.At + 2744);
                        ps.WriteU16(c.S0 + 28, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 26, (ushort)c.V0);
                    }
                }
                else
                {
                    animate = false;
                    c.V0 = 255;
                    if (c.V1 == c.V0)
                    {
                        // In stage 255, A0 gets the address 2149187584 + 21160 and A1 the
                        // sign-extended halfword at offset 86, as the arguments to
                        // SoTN_main.FntPrint.
                        c.A1 = unchecked((uint)(short)ps.ReadU16(c.S0 + 86));
                        c.A0 = 2149187584u;
                        c.A0 = unchecked(c.A0 + 21160);
                        c.RA = 2149213628u; SoTN_main.FntPrint(c, m);
                        // Bit 128 of the halfword at 2148073472 + 29848 increments offset 86 once
                        // per rising edge. Offset 48 is set to 1 on the first call that sees the
                        // bit and cleared on a call that does not, so holding the bit adds only 1.
                        // While the bit stays held after that first call, checkDown is false and
                        // bit 32 is not examined.
                        c.V0 = 2148073472u;
                        c.V0 = ps.ReadU16(c.V0 + 29848);
                        c.V0 = c.V0 & 128u;
                        bool checkDown = true;
                        if (c.V0 != 0)
                        {
                            c.V0 = ps.ReadU16(c.S0 + 48);
                            checkDown = c.V0 == 0;
                            if (checkDown)
                            {
                                c.V0 = ps.ReadU16(c.S0 + 86);
                                c.V1 = ps.ReadU16(c.S0 + 48);
                                c.V0 = unchecked(c.V0 + 1);
                                c.V1 = c.V1 | 1u;
                                ps.WriteU16(c.S0 + 86, (ushort)c.V0);
                                ps.WriteU16(c.S0 + 48, (ushort)c.V1);
                            }
                        }
                        else
                        {
                            ps.WriteU16(c.S0 + 48, (ushort)0);
                        }
                        if (checkDown)
                        {
                            // Bit 32 works the same way with offset 46 as latch, decrementing
                            // offset 86 once per rising edge. Offset 86 is 16 bits, so 0 - 1 wraps
                            // to 0xFFFF, which FntPrint then receives as -1 through the sign
                            // extension above.
                            c.V0 = 2148073472u;
                            c.V0 = ps.ReadU16(c.V0 + 29848);
                            c.V0 = c.V0 & 32u;
                            if (c.V0 != 0)
                            {
                                c.V0 = ps.ReadU16(c.S0 + 46);
                                if (c.V0 == 0)
                                {
                                    c.V0 = ps.ReadU16(c.S0 + 86);
                                    c.V1 = ps.ReadU16(c.S0 + 46);
                                    c.V0 = unchecked(c.V0 - 1);
                                    c.V1 = c.V1 | 1u;
                                    ps.WriteU16(c.S0 + 86, (ushort)c.V0);
                                    ps.WriteU16(c.S0 + 46, (ushort)c.V1);
                                }
                            }
                            else
                            {
                                ps.WriteU16(c.S0 + 46, (ushort)0);
                            }
                        }
                    }
                }
            }
            if (animate)
            {
                // AnimateEntity_rare gets the table 2149056512 + 2732 in A0 and the entity in A1.
                c.A0 = 2149056512u;
                c.A0 = unchecked(c.A0 + 2732);
                c.A1 = c.S0;
                c.RA = 2149213536u; AnimateEntity_rare(c, m);
                // Offset 22 becomes param * 2 - 32678 when bit 2 (value 4) of the word at
                // 2147745792 - 13928 is set, and one more otherwise, where param is offset 48. As
                // 16-bit values, param 0 gives 32858 or 32859, and param 1 gives 32860 or 32861.
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 4u;
                if (c.V0 != 0)
                {
                    c.V0 = ps.ReadU16(c.S0 + 48);
                    c.V0 = unchecked(c.V0 << 1);
                    c.V0 = unchecked(c.V0 - 32678);
                    ps.WriteU16(c.S0 + 22, (ushort)c.V0);
                }
                else
                {
                    c.V0 = ps.ReadU16(c.S0 + 48);
                    c.V0 = unchecked(c.V0 << 1);
                    c.V0 = unchecked(c.V0 - 32677);
                    ps.WriteU16(c.S0 + 22, (ushort)c.V0);
                }
            }
            // Restores S0 and RA and releases the 24-byte frame built at entry.
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = unchecked(c.SP + 24);
        }
    }
}
