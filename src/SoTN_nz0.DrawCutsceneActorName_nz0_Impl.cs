/*
 * Cutscene routines that work on emulated PlayStation memory through the CpuContext registers:
 * arguments arrive in A0–A3 and the saved S registers and RA are kept in a stack frame.
 * SetCutsceneEnd_nz0 and CutsceneRun_nz0 share a small block of state at fixed addresses: a
 * halfword flag, a halfword timer and a script-pointer word. SetCutsceneEnd installs the script
 * and resets the timer. Each CutsceneRun call then advances the timer and executes every script
 * command whose start time has been reached. Commands 2 and 3 also share a 32-bit bit-mask word.
 * Each public wrapper runs its PreHook chain first and skips the implementation when a hook
 * returns false.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_nz0
    {
        /// <summary>
        /// Builds one record per visible character of a text string chosen by the low 16 bits of
        /// A0. A0 and A1 are kept in S0 and S1. If the dispatched allocator returns -1, the entity
        /// in the original A1 is passed to DestroyEntity_nz0 instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawCutsceneActorName_nz0_Impl(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // Opens a 32-byte frame holding S0, S1 and RA, because the dispatched call and
            // DestroyEntity_nz0 may overwrite them; L_8031C89C restores them on every exit path.
            c.SP -= 32;
            ps.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A1;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = c.S0 & 65535u;
            c.V0 <<= 2;
            c.A1 = 0;
            ps.WriteU32(c.SP + 24, c.RA);
            // The string pointer comes from a word table indexed by (A0 & 0xFFFF) * 4 at offset
            // 5228; the same lookup is repeated later, after the call, to rewind to the string
            // start.
            c.At = 2149056512u;
            c.At += c.V0;
            c.A2 = ps.ReadU32(c.At + 5228);
            c.V0 = 255;
        // Counts characters into A1. A 0xFF byte followed by 0 ends the string. A 0xFF byte
        // followed by any other byte counts as one character, and a lone zero byte is not counted.
        // Example: 'A', 0, 0xFF, 5, 0xFF, 0 gives A1 = 2.
        L_8031C68C:
            Interrupts.Poll(c, m);
            c.V1 = ps.ReadU8((c.A2));
            if (c.V1 != c.V0)
            {
                c.A2 = c.A2 + 1;
            }
            else
            {
                c.A2 = c.A2 + 1;
                c.V1 = ps.ReadU8((c.A2));
                if (c.V1 == 0)
                {
                    c.A2 = c.A2 + 1;
                    goto L_8031C6B8;
                }
                c.A2 = c.A2 + 1;
            }
            if (c.V1 != 0)
            {
                c.A1 = c.A1 + 1;
            }
            goto L_8031C68C;
        L_8031C6B8:
            c.A0 = 6;
            // Calls the routine whose address is stored at a fixed word, with A0 = 6 and A1 = the
            // 16-bit character count; RA is set so the dispatcher can resume here.
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14408);
            c.A1 &= 65535u;
            c.RA = 0x801B7874;
            Dispatcher.Call(c, m, (uint)c.V0);
            // Sign-extends the low 16 bits of the result, so a returned 0xFFFF compares equal to
            // uint.MaxValue as -1.
            c.V0 <<= 16;
            c.A1 = (uint)(((int)c.V0) >> 16);
            c.V0 = uint.MaxValue;
            if (c.A1 != c.V0)
            {
                c.V0 = c.A1 << 1;
                goto L_8031C70C;
            }
            c.V0 = c.A1 << 1;
            c.A0 = c.S1;
            c.RA = 0x801B7890;
            DestroyEntity_nz0(c, m);
            goto L_8031C89C;
        L_8031C70C:
            c.V0 += c.A1;
            c.V0 <<= 2;
            c.V0 += c.A1;
            c.V0 <<= 2;
            c.V1 = 2148007936u;
            c.V1 += 28652;
            c.A0 = c.V0 + c.V1;
            c.V1 = 2149384192u;
            c.V1 -= 18756;
            c.V0 = c.S0 & 65535u;
            c.V0 <<= 2;
            // Stores the returned index in a fixed word. T0 is set below to the address 44 bytes
            // before it, and its halfword is read for each record.
            ps.WriteU32((c.V1), c.A1);
            c.At = 2149056512u;
            c.At += c.V0;
            c.A2 = ps.ReadU32(c.At + 5228);
            // A zero record address ends the method without writing any record.
            if (c.A0 == 0)
            {
                c.A3 = 56;
                goto L_8031C89C;
            }
            c.A3 = 56;
            c.T4 = 6;
            c.T3 = 30;
            c.T2 = 406;
            c.T1 = 511;
            c.A1 = 8;
            c.T0 = c.V1 - 44;
        // Fills one record per nonzero string byte. A3 is the running horizontal position,
        // starting at 56, and the walk continues by following the link word at offset 0 of each
        // record.
        L_8031C768:
            Interrupts.Poll(c, m);
            c.V1 = ps.ReadU8((c.A2));
            // A zero byte only advances the position by 4 and does not consume a record; this loop
            // gives 0xFF no special meaning.
            if (c.V1 != 0)
            {
                c.A2 = c.A2 + 1;
            }
            else
            {
                c.A2 = c.A2 + 1;
                c.A3 = c.A3 + 4;
                goto L_8031C768;
            }
            // Offset 12 gets the low nibble times 8, and offset 13 gets (byte & 0xF0) >> 1, the
            // high nibble times 8. Byte 0x23 gives 24 and 16.
            c.V0 = c.V1 & 15u;
            c.V0 <<= 3;
            ps.WriteU8((c.A0 + 12), (byte)(c.V0));
            c.V0 = c.V1 & 240u;
            c.V0 >>= 1;
            ps.WriteU8((c.A0 + 7), (byte)(c.T4));
            ps.WriteU16((c.A0 + 26), (ushort)(c.T3));
            ps.WriteU16((c.A0 + 14), (ushort)(c.T2));
            ps.WriteU8((c.A0 + 13), (byte)(c.V0));
            ps.WriteU8((c.A0 + 25), (byte)(c.A1));
            ps.WriteU8((c.A0 + 24), (byte)(c.A1));
            ps.WriteU16((c.A0 + 38), (ushort)(c.T1));
            ps.WriteU16((c.A0 + 50), (ushort)(c.A1));
            // Each character record takes the current position and then moves it 8 to the right.
            ps.WriteU16((c.A0 + 8), (ushort)(c.A3));
            c.V0 = ps.ReadU16((c.T0));
            c.A3 = c.A3 + 8;
            // Offset 10 gets the halfword at T0 plus 6.
            c.V0 = c.V0 + 6;
            ps.WriteU16((c.A0 + 10), (ushort)(c.V0));
            // The loop ends when the next-record link is zero, so the link count bounds how many
            // string bytes are consumed.
            c.A0 = ps.ReadU32((c.A0));
            if (c.A0 != 0)
            {
                goto L_8031C768;
            }
            goto L_8031C89C;
        L_8031C89C:
            c.RA = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// Runs the PreHook for this script function; the implementation runs only if the hook
        /// returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetCutsceneEnd_nz0(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(Translation.ScriptFunctions_nz0.SetCutsceneEnd_nz0, c, m)) {return;}
            SetCutsceneEnd_nz0_Impl(c, m);
        }

        /// <summary>
        /// Stores A0 + 0x100000 as the script pointer, zeroes the timer and sets the flag halfword
        /// to 1. All three are the words CutsceneRun_nz0 reads and updates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetCutsceneEnd_nz0_Impl(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = 1048576u;
            c.A0 = c.A0 + c.V0;
            c.V0 = 1;
            c.At = 2149384192u;
            ps.WriteU32((c.At - 18744), c.A0);
            c.At = 2149384192u;
            ps.WriteU16((c.At - 18746), (ushort)(0));
            c.At = 2149384192u;
            ps.WriteU16((c.At - 18748), (ushort)(c.V0));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CutsceneRun_nz0(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(Translation.ScriptFunctions_nz0.CutsceneRun_nz0, c, m)) {return;}
            CutsceneRun_nz0_Impl(c, m);
        }

        /// <summary>
        /// Advances the timer and executes every due command. A command starts with a big-endian
        /// 16-bit start time, followed by an opcode byte and an argument byte. Execution stops at
        /// the first command not yet due or at a mask wait.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CutsceneRun_nz0_Impl(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 32;
            c.A0 = 2149384192u;
            c.A0 -= 18746;
            ps.WriteU32(c.SP + 28, c.RA);
            ps.WriteU32(c.SP + 24, c.S2);
            ps.WriteU32(c.SP + 20, c.S1);
            ps.WriteU32(c.SP + 16, c.S0);
            // Once the incremented timer exceeds 65534, the flag is cleared and no command runs.
            // The timer is a halfword, so a further increment wraps it to 0.
            c.V0 = ps.ReadU16((c.A0));
            c.V0 = c.V0 + 1;
            ps.WriteU16((c.A0), (ushort)(c.V0));
            c.V1 = ps.ReadU16((c.A0));
            c.V0 = 65534u;
            c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.S1 = c.A0 + 2;
                goto L_8031C568;
            }
            c.S1 = c.A0 + 2;
            c.At = 2149384192u;
            ps.WriteU16((c.At - 18748), (ushort)(0));
            goto L_8031CD30;
        L_8031C52C:
            Interrupts.Poll(c, m);
            ps.WriteU32((c.S1), c.A1);
            goto L_8031CD30;
        L_8031C538:
            Interrupts.Poll(c, m);
            ps.WriteU32((c.S1), c.A2);
            goto L_8031CD30;
        L_8031C568:
            c.S2 = 1;
        // S1 points at the script-pointer word, and S2 holds the constant 1 used by the opcode
        // compare and the bit shifts.
        L_8031C56C:
            Interrupts.Poll(c, m);
            c.A1 = ps.ReadU32((c.S1));
            c.V1 = ps.ReadU16((c.S1 - 2));
            // The time is read as (byte0 << 8) | byte1. Example: bytes 0x01, 0x2C give 300, so the
            // command waits until the timer reaches 300.
            c.V0 = c.A1 + 1;
            ps.WriteU32((c.S1), c.V0);
            c.A0 = ps.ReadU8((c.A1));
            c.A2 = c.A1 + 2;
            ps.WriteU32((c.S1), c.A2);
            c.V0 = ps.ReadU8((c.A1) + 1);
            c.A0 <<= 8;
            c.V0 = c.V0 | c.A0;
            c.V1 = (uint)((c.V1 < c.V0) ? 1 : 0);
            // When the command is not yet due, L_8031C52C stores A1 back as the script pointer, so
            // the same command is tested again on the next call.
            if (c.V1 != 0)
            {
                c.V0 = c.A1 + 3;
                goto L_8031C52C;
            }
            c.V0 = c.A1 + 3;
            ps.WriteU32((c.S1), c.V0);
            c.V1 = ps.ReadU8((c.A1) + 2);
            // Opcode 1 → L_8031C564, 0 → L_8031C584, 2 → L_8031C688, 3 → L_8031C6DC. Any other
            // opcode leaves the pointer at A1 + 3 and loops, so the argument byte is read as the
            // next time's high byte.
            if (c.V1 == c.S2)
            {
                c.V0 = (uint)((((int)c.V1) < (int)2) ? 1 : 0);
                goto L_8031C564;
            }
            c.V0 = (uint)((((int)c.V1) < (int)2) ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L_8031C608;
            }
            c.V0 = 2;
            if (c.V1 == c.V0)
            {
                c.V0 = 3;
                goto L_8031C688;
            }
            c.V0 = 3;
            if (c.V1 == c.V0)
            {
                c.V0 = c.A1 + 4;
                goto L_8031C6DC;
            }
            c.V0 = c.A1 + 4;
            goto L_8031C56C;
        L_8031C608:
            if (c.V1 == 0)
            {
                c.V0 = c.A1 + 4;
                goto L_8031C584;
            }
            c.V0 = c.A1 + 4;
            goto L_8031C56C;
        L_8031C564:
            c.V0 = c.A1 + 4;
            ps.WriteU32((c.S1), c.V0);
            c.V0 = ps.ReadU8((c.A1) + 3);
            // The entity address is base + argument * 188, computed as ((3a * 16) - a) * 4.
            // Argument 2 gives 376 bytes past the base.
            c.A0 = c.V0 << 1;
            c.A0 += c.V0;
            c.A0 <<= 4;
            c.A0 -= c.V0;
            c.A0 <<= 2;
            c.V0 = 2147942400u;
            c.V0 += 25304;
            c.A0 += c.V0;
            c.RA = 0x801B7BB8;
            DestroyEntity_nz0(c, m);
            goto L_8031C55C;
        L_8031C55C:
            goto L_8031C56C;
        // Opcode 0 calls DestroyEntity_nz0 on the entity, then reads five more bytes: a table
        // index, two bytes for offset 2 and two bytes for offset 6. The command is 9 bytes long.
        L_8031C584:
            ps.WriteU32((c.S1), c.V0);
            c.V1 = ps.ReadU8((c.A1) + 3);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 4;
            c.V0 -= c.V1;
            c.V0 <<= 2;
            c.V1 = 2147942400u;
            c.V1 += 25304;
            c.S0 = c.V0 + c.V1;
            c.A0 = c.S0;
            c.RA = 0x801B7ABC;
            DestroyEntity_nz0(c, m);
            c.V1 = ps.ReadU32((c.S1));
            c.V0 = c.V1 + 1;
            ps.WriteU32((c.S1), c.V0);
            c.V0 = ps.ReadU8((c.V1));
            ps.WriteU16((c.S0 + 38), (ushort)(c.V0));
            c.V0 = ps.ReadU16((c.S0 + 38));
            // Offset 40 gets the word at table offset 2704 + index * 4, where the index is the
            // byte just stored at offset 38.
            c.V0 <<= 2;
            c.At = 2149056512u;
            c.At += c.V0;
            c.V0 = ps.ReadU32(c.At + 2704);
            ps.WriteU32((c.S0 + 40), (c.V0));
            c.V1 = ps.ReadU32((c.S1));
            c.V0 = c.V1 + 1;
            ps.WriteU32((c.S1), c.V0);
            c.V0 = ps.ReadU8((c.V1));
            c.V0 <<= 4;
            // Each 16-bit field is built as (first << 4) | second. Bytes 0x12, 0x03 give 0x123.
            ps.WriteU16((c.S0 + 2), (ushort)(c.V0));
            c.V1 = ps.ReadU32((c.S1));
            c.V0 = c.V1 + 1;
            ps.WriteU32((c.S1), c.V0);
            c.V0 = ps.ReadU8((c.V1));
            c.V1 = ps.ReadU16((c.S0 + 2));
            c.V0 = c.V0 | c.V1;
            ps.WriteU16((c.S0 + 2), (ushort)(c.V0));
            c.V1 = ps.ReadU32((c.S1));
            c.V0 = c.V1 + 1;
            ps.WriteU32((c.S1), c.V0);
            c.V0 = ps.ReadU8((c.V1));
            c.V0 <<= 4;
            ps.WriteU16((c.S0 + 6), (ushort)(c.V0));
            c.V1 = ps.ReadU32((c.S1));
            c.V0 = c.V1 + 1;
            ps.WriteU32((c.S1), c.V0);
            c.V0 = ps.ReadU8((c.V1));
            c.V1 = ps.ReadU16((c.S0 + 6));
            c.V0 = c.V0 | c.V1;
            ps.WriteU16((c.S0 + 6), (ushort)(c.V0));
            goto L_8031C55C;
        // Opcode 2 reads its argument through the script pointer, which now holds A1 + 3, and
        // tests that bit of the mask word.
        L_8031C688:
            c.V0 = 2149384192u;
            c.V0 = ps.ReadU32(c.V0 - 18744);
            c.V1 = 2149384192u;
            c.V1 = ps.ReadU32(c.V1 - 18636);
            c.V0 = ps.ReadU8((c.V0));
            c.V0 = c.V1 >> (int)(c.V0 & 31);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                c.V0 = c.A1 + 4;
                goto L_8031C538;
            }
            c.V0 = c.A1 + 4;
            ps.WriteU32((c.S1), c.V0);
            c.V0 = ps.ReadU8((c.A1) + 3);
            // If the bit is set, it is cleared and execution continues. Argument 5 clears mask bit
            // 32.
            c.V0 = c.S2 << (int)(c.V0 & 31);
            c.V0 = (0 | c.V0);
            c.V0 = ~c.V0;
            c.V0 &= c.V1;
            c.At = 2149384192u;
            ps.WriteU32((c.At - 18636), c.V0);
            goto L_8031C55C;
        // Opcode 3 sets mask bit (argument & 31), so a later opcode 2 with the same argument can
        // pass.
        L_8031C6DC:
            ps.WriteU32((c.S1), c.V0);
            c.V0 = ps.ReadU8((c.A1) + 3);
            c.V1 = 2149384192u;
            c.V1 = ps.ReadU32(c.V1 - 18636);
            c.V0 = c.S2 << (int)(c.V0 & 31);
            c.V0 = c.V0 | c.V1;
            c.At = 2149384192u;
            ps.WriteU32((c.At - 18636), c.V0);
            goto L_8031C55C;
        L_8031CD30:
            c.RA = ps.ReadU32(c.SP + 28);
            c.S2 = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ScaleCutsceneAvatar_nz0(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(Translation.ScriptFunctions_nz0.ScaleCutsceneAvatar_nz0, c, m)) {return;}
            ScaleCutsceneAvatar_nz0_Impl(c, m);
        }

        /// <summary>
        /// A0 is the step size. The selected entry of a five-pointer table has byte +25 reduced and
        /// byte +13 raised by the step. The other four entries have halfword +10 reduced by the
        /// step. A halfword counter is then incremented.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ScaleCutsceneAvatar_nz0_Impl(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = 2149384192u;
            // The index is (signed halfword + 1) reduced by repeated subtraction of 5. A stored 7
            // gives 8 and then 3. A value that is negative after the increment is used unchanged.
            c.V0 = (uint)((short)ps.ReadU16(c.V0 - 18794));
            c.A3 = c.V0 + 1;
            c.V0 = (uint)((((int)c.A3) < (int)5) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A3 = c.A3 - 5;
                goto L_8031CD68;
            }
            goto L_8031CD98;
        L_8031CD68:
            Interrupts.Poll(c, m);
            c.V0 = (uint)((((int)c.A3) < (int)5) ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L_8031CD90;
            }
            c.A3 = c.A3 - 5;
            goto L_8031CD68;
        L_8031CD90:
            c.A3 = c.A3 - 5;
            c.A3 = c.A3 + 5;
        L_8031CD98:
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 - 15432);
            c.V0 = ps.ReadU16((c.V0 + 46));
            // While halfword +46 of the structure behind this pointer word is nonzero, the
            // selected entry is left unchanged.
            if (c.V0 != 0)
            {
                c.V1 = 0;
                goto L_8031CE60;
            }
            c.V1 = 0;
            c.V0 = c.A3 << 2;
            c.At = 2149384192u;
            c.At += c.V0;
            c.A1 = ps.ReadU32(c.At - 18784);
            c.V0 = ps.ReadU8((c.A1 + 25));
            c.V0 = c.V0 - c.A0;
            ps.WriteU8((c.A1 + 25), (byte)(c.V0));
            c.V0 = ps.ReadU8((c.A1 + 13));
            c.V1 = ps.ReadU8((c.A1 + 25));
            c.V0 = c.A0 + c.V0;
            // When byte +25 reaches exactly 0, halfword +46 is incremented and the entry's +50 is
            // set to 8. Example: +25 = 8 with step 2 reaches 0 on the fourth call. The byte
            // subtraction wraps instead of stopping at 0.
            if (c.V1 != 0)
            {
                ps.WriteU8((c.A1 + 13), (byte)(c.V0));
                goto L_8031CE54;
            }
            ps.WriteU8((c.A1 + 13), (byte)(c.V0));
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 - 15432);
            c.V1 = ps.ReadU16((c.V0 + 46));
            c.V1 = c.V1 + 1;
            ps.WriteU16((c.V0 + 46), (ushort)(c.V1));
            c.V0 = 8;
            ps.WriteU16((c.A1 + 50), (ushort)(c.V0));
        L_8031CE54:
            c.V1 = 0;
        L_8031CE60:
            c.A0 &= 255u;
            c.A2 = 2149384192u;
            c.A2 -= 18784;
        L_8031CE74:
            Interrupts.Poll(c, m);
            // The loop runs V1 from 0 to 4, skips the selected index, and subtracts the step
            // masked to 8 bits from each other entry's halfword +10.
            if (c.V1 == c.A3)
            {
                goto L_8031CEA0;
            }
            c.A1 = ps.ReadU32((c.A2));
            c.V0 = ps.ReadU16((c.A1 + 10));
            c.V0 = c.V0 - c.A0;
            ps.WriteU16((c.A1 + 10), (ushort)(c.V0));
        L_8031CEA0:
            c.V1 = c.V1 + 1;
            c.V0 = (uint)((((int)c.V1) < (int)5) ? 1 : 0);
            if (c.V0 == 0)
            {
                goto L_8031CF28;
            }
            c.A2 = c.A2 + 4;
            goto L_8031CE74;
        // The counter two bytes above the index halfword is incremented on every call, whichever
        // branch ran.
        L_8031CF28:
            c.A2 = c.A2 + 4;
            c.V1 = 2149384192u;
            c.V1 -= 18792;
            c.V0 = ps.ReadU16((c.V1));
            c.V0 = c.V0 + 1;
            ps.WriteU16((c.V1), (ushort)(c.V0));
        }

        /// <summary>
        /// Two PreHooks run in order. If the RandoPatch hook returns false, neither the translation
        /// hook nor the implementation runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void NZ0_EntityCutscene(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(RandoPatch.MariaAlchemyCutsceneFix, c, m)) {return;}
            if (!PreHook.Run(Translation.ScriptFunctions_nz0.NZ0_EntityCutscene, c, m)) {return;}
            NZ0_EntityCutscene_Impl(c, m);
        }
    }
}
