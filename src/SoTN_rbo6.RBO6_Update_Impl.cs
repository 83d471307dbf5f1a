/*
 * Runs per-frame stage routines on an emulated CPU: registers live in CpuContext, memory goes
 * through PSMemory, and each routine keeps its callee-saved registers in a frame taken from c.SP.
 * RBO6_Update_Impl first counts down 32 sixteen-bit counters and a 32-bit timer that fires a
 * stored callback. It then walks a fixed array of 188-byte records, destroying flagged records
 * that fall outside range limits, running nibble, delay and global gates, and dispatching each
 * live record's update routine through Dispatcher.Call. RBO6_UpdateStageEntities walks the same
 * array but runs an update only for records whose halfword 44 is zero or whose flag bit 16 is set.
 * RBO6_HitDetection lets a PreHook decide whether RBO6_HitDetection_Impl runs.
 */
namespace Recompiled
{
    using System.Collections.Concurrent;
    using System.Collections.Frozen;
    using System.Numerics;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;
    public static partial class SoTN_rbo6
    {
        /// <summary>
        /// Expects c.SP to point at writable emulated stack memory; every other input comes from
        /// fixed addresses and the records read below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_Update_Impl(CpuContext c, IMemory m)
        {
            unsafe
            {
                PSMemory mm = (PSMemory)m;
                // Reserves a 40-byte frame; RA, S1 and S0 go at offsets 32, 28 and 24 and are
                // reloaded from the same slots before return, so any newly saved register needs
                // its own slot and a matching restore.
                c.SP = c.SP - 40;
                c.A0 = unchecked((uint)(0));
                // A2 is the base of a table of 32 halfword counters, A0 is the loop index, and A1
                // holds 65535, which added to a halfword and truncated to 16 bits decrements it by
                // one.
                c.A2 = unchecked((uint)(2149253120u));
                c.A2 = c.A2 + unchecked((uint)(16388u));
                c.A1 = unchecked((uint)(65535u));
                mm.WriteU32(c.SP + 32u, c.RA);
                mm.WriteU32(c.SP + 28u, c.S1);
                mm.WriteU32(c.SP + 24u, c.S0);
                c.V0 = (uint)(int)c.A0 << 16;
            LOOP_STABLE_0230:
                Interrupts.Poll(c, m);
                // Shifting the index left 16 and then arithmetically right 15 sign-extends it and
                // doubles it, giving the byte offset of halfword A0; index 5 gives 10.
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V1 = c.V0 + c.A2;
                c.V0 = mm.ReadU16(c.V1);
                // Counters already at zero are left alone, so they never wrap to 65535.
                if (c.V0 == 0)
                    goto L_0248;
                c.V0 = c.A0 + 1u;
                c.V0 = mm.ReadU16(c.V1);
                c.V0 = c.V0 + c.A1;
                // Example: a stored 3 becomes 3 + 65535 = 65538, written as the ushort 2.
                mm.WriteU16(c.V1, (ushort)c.V0);
            L_0248:
                c.V0 = c.A0 + 1u;
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // The index is incremented, sign-extended to 16 bits and compared with 32, so
                // entries 0 through 31 are processed.
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = (uint)(int)c.A0 << 16;
                    goto LOOP_STABLE_0230;
                }
                c.V0 = (uint)(int)c.A0 << 16;
                c.V1 = unchecked((uint)(2148073472u));
                c.V1 = c.V1 + unchecked((uint)(29712u));
                // A 32-bit countdown word; zero means idle, and the word is then not decremented.
                c.V0 = mm.ReadU32(c.V1);
                if (c.V0 == 0)
                {
                    c.V0 = c.V0 - 1u;
                    goto L_0288;
                }
                c.V0 = c.V0 - 1u;
                mm.WriteU32(c.V1, c.V0);
                // Only the decrement that reaches exactly zero fires the callback, so a value of 1
                // fires on this call and a value of 0 never fires.
                if (c.V0 != 0)
                    goto L_0288;
                c.A0 = unchecked((uint)(2148073472u));
                // The callback receives the word stored four bytes after the countdown as its A0
                // argument; its address is read from a pointer word in memory, and RA holds the
                // return address the emulated callee returns to.
                c.A0 = mm.ReadU32(c.A0 + unchecked((uint)(29716u)));
                c.V0 = unchecked((uint)(2147745792u));
                c.V0 = mm.ReadU32(c.V0 + unchecked((uint)(4294952884u)));
                c.RA = unchecked((uint)(2149209488u));
                Dispatcher.Call(c, m, c.V0);
            L_0288:
                c.S1 = unchecked((uint)(2147942400u));
                c.S1 = c.S1 + unchecked((uint)(25304u));
                c.V0 = unchecked((uint)(2148007936u));
                c.V0 = c.V0 + unchecked((uint)(4294963160u));
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                c.S0 = c.S1 + 72u;
                // An empty range exits without touching any record.
                if (c.V0 == 0)
                    goto L_0610;
            LOOP_STABLE_02A0:
                Interrupts.Poll(c, m);
                // Offset 40 holds the record's update routine address; zero marks an empty slot,
                // which is skipped.
                c.V0 = mm.ReadU32(c.S0 + unchecked((uint)(4294967264u)));
                if (c.V0 == 0)
                    goto L_0300;
                c.V0 = mm.ReadU16(c.S0 + unchecked((uint)(4294967268u)));
                // When the halfword at offset 44 is zero, all range, counter and flag checks are
                // bypassed and the update runs directly.
                if (c.V0 == 0)
                    goto L_03E0;
                c.A1 = mm.ReadU32(c.S0 + unchecked((uint)(4294967276u)));
                // A1 is the flags word at offset 52. With bit 31 clear no range window applies,
                // and only the bit 25 check at L_02CC follows.
                if ((int)c.A1 >= 0)
                {
                    c.V0 = unchecked((uint)(33554432u));
                    goto L_02CC;
                }
                c.V0 = unchecked((uint)(33554432u));
                c.V0 = unchecked((uint)(1073741824u));
                // Bit 30 picks the narrow window (margin 64) over the wide one (margin 128) for
                // the halfwords at offsets 2 and 6.
                c.V0 = c.A1 & c.V0;
                c.A0 = mm.ReadU16(c.S0 + unchecked((uint)(4294967226u)));
                c.V1 = mm.ReadU16(c.S0 + unchecked((uint)(4294967230u)));
                if (c.V0 == 0)
                {
                    c.V0 = c.A0 + 64u;
                    goto L_02F8;
                }
                // Adding the margin and masking to 16 bits turns one unsigned compare into a
                // signed range test: (x + 64) & 0xFFFF < 385 holds for x from -64 to 320, and the
                // offset 6 test below allows -64 to 288.
                c.V0 = c.A0 + 64u;
                c.V0 = c.V0 & unchecked((uint)(65535u));
                c.V0 = (c.V0 < unchecked((uint)(385u))) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 + 64u;
                    goto L_0608;
                }
                c.V0 = c.V1 + 64u;
                c.V0 = c.V0 & unchecked((uint)(65535u));
                c.V0 = (c.V0 < unchecked((uint)(353u))) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = unchecked((uint)(33554432u));
                    goto L_02CC;
                }
                c.V0 = unchecked((uint)(33554432u));
                goto L_0608;
            L_02F8:
                c.V0 = c.A0 + 128u;
                c.V0 = c.V0 & unchecked((uint)(65535u));
                c.V0 = (c.V0 < unchecked((uint)(513u))) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 + 128u;
                    goto L_0608;
                }
                c.V0 = c.V1 + 128u;
                c.V0 = c.V0 & unchecked((uint)(65535u));
                c.V0 = (c.V0 < unchecked((uint)(481u))) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = unchecked((uint)(33554432u));
                    goto L_0608;
                }
                c.V0 = unchecked((uint)(33554432u));
            L_02CC:
                c.V0 = c.A1 & c.V0;
                if (c.V0 == 0)
                {
                    c.V0 = c.A1 & unchecked((uint)(15u));
                    goto L_0330;
                }
                c.V0 = c.A1 & unchecked((uint)(15u));
                c.V0 = mm.ReadU16(c.S0 + unchecked((uint)(4294967230u)));
                c.A0 = unchecked((uint)(2147942400u));
                c.A0 = mm.ReadU16(c.A0 + unchecked((uint)(12434u)));
                c.V1 = unchecked((uint)(2147942400u));
                c.V1 = mm.ReadU16(c.V1 + unchecked((uint)(12456u)));
                // The record's offset 6 value plus one global halfword is compared, both
                // sign-extended, with a second global halfword times 256 plus 128; with that
                // second value 1 the limit is 384, so a sum of 400 destroys the record and 384
                // keeps it.
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 << 8;
                c.V1 = c.V1 + 128u;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                if (c.V1 == 0)
                {
                    c.V0 = c.A1 & unchecked((uint)(15u));
                    goto L_0330;
                }
                c.V0 = c.A1 & unchecked((uint)(15u));
            L_0608:
                c.A0 = c.S1;
                c.RA = unchecked((uint)(2149209744u));
                DestroyEntity_rbo6(c, m);
                c.S1 = c.S1 + 188u;
                goto L_0304;
            L_0330:
                if (c.V0 == 0)
                {
                    c.V1 = c.A1 & unchecked((uint)(1u));
                    goto L_0358;
                }
                c.V1 = c.A1 & unchecked((uint)(1u));
                c.V0 = mm.ReadU8(c.S0 + unchecked((uint)(1u)));
                // The table index is (byte at offset 73 * 2 + flag bit 0) * 2 bytes; byte 3 with
                // bit 0 set reads entry 7 at byte offset 14.
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 | c.V1;
                c.V0 = c.V0 << 1;
                c.V1 = mm.ReadU32(c.S0 + unchecked((uint)(4294967276u)));
                c.At = unchecked((uint)(2149056512u));
                c.At = c.At + c.V0;
                c.V0 = mm.ReadU16(c.At + unchecked((uint)(2372u)));
                // Decrementing the whole word changes only the low nibble, because the nibble is
                // at least 1 here and no borrow reaches the higher flag bits.
                c.V1 = c.V1 - 1u;
                mm.WriteU32(c.S0 + unchecked((uint)(4294967276u)), c.V1);
                c.V1 = c.V1 & unchecked((uint)(15u));
                mm.WriteU16(c.S0 + unchecked((uint)(4294967246u)), (ushort)c.V0);
                if (c.V1 != 0)
                    goto L_0358;
                // When the nibble reaches zero, the halfword saved at offset 106 is moved into
                // offset 22 and offset 106 is cleared.
                c.V0 = mm.ReadU16(c.S0 + unchecked((uint)(34u)));
                mm.WriteU16(c.S0 + unchecked((uint)(34u)), (ushort)(0));
                mm.WriteU16(c.S0 + unchecked((uint)(4294967246u)), (ushort)c.V0);
            L_0358:
                c.V0 = unchecked((uint)(536870912u));
                // Bit 29 without bit 28 makes the narrow window a gate: a record outside it is
                // skipped this frame rather than destroyed.
                c.V0 = c.A1 & c.V0;
                if (c.V0 == 0)
                {
                    c.V0 = unchecked((uint)(268435456u));
                    goto L_0388;
                }
                c.V0 = unchecked((uint)(268435456u));
                c.V0 = c.A1 & c.V0;
                if (c.V0 != 0)
                    goto L_0388;
                c.V0 = mm.ReadU16(c.S0 + unchecked((uint)(4294967226u)));
                c.V0 = c.V0 + 64u;
                c.V0 = c.V0 & unchecked((uint)(65535u));
                c.V0 = (c.V0 < unchecked((uint)(385u))) ? 1u : 0u;
                if (c.V0 == 0)
                    goto L_0300;
                c.V0 = mm.ReadU16(c.S0 + unchecked((uint)(4294967230u)));
                c.V0 = c.V0 + 64u;
                c.V0 = c.V0 & unchecked((uint)(65535u));
                c.V0 = (c.V0 < unchecked((uint)(353u))) ? 1u : 0u;
                if (c.V0 == 0)
                    goto L_0300;
            L_0388:
                c.V0 = (uint)(short)mm.ReadU16(c.S0 + unchecked((uint)(16u)));
                if (c.V0 == 0)
                {
                    c.V1 = c.V0;
                    goto L_03AC;
                }
                c.V1 = c.V0;
                c.V0 = c.V1 - 1u;
                mm.WriteU16(c.S0 + unchecked((uint)(16u)), (ushort)c.V0);
                c.V0 = unchecked((uint)(1048576u));
                c.V0 = c.A1 & c.V0;
                if (c.V0 == 0)
                    goto L_0300;
            L_03AC:
                c.V0 = unchecked((uint)(2148073472u));
                // When this global word is nonzero, only records with flag bit 8 or 13 update
                // freely; records with bit 9 update only when the low two bits of another global
                // word are zero, and all others are skipped.
                c.V0 = mm.ReadU32(c.V0 + unchecked((uint)(29692u)));
                if (c.V0 == 0)
                {
                    c.V0 = c.A1 & unchecked((uint)(8448u));
                    goto L_03E0;
                }
                c.V0 = c.A1 & unchecked((uint)(8448u));
                if (c.V0 != 0)
                {
                    c.V0 = unchecked((uint)(512u));
                    c.V0 = c.A1 & c.V0;
                    goto L_03E0;
                }
                c.V0 = unchecked((uint)(512u));
                c.V0 = c.A1 & c.V0;
                if (c.V0 == 0)
                    goto L_0300;
                c.V0 = unchecked((uint)(2147745792u));
                c.V0 = mm.ReadU32(c.V0 + unchecked((uint)(4294953156u)));
                c.V0 = c.V0 & unchecked((uint)(3u));
                if (c.V0 != 0)
                    goto L_0300;
            L_03E0:
                c.V0 = mm.ReadU32(c.S0 + unchecked((uint)(4294967264u)));
                c.At = unchecked((uint)(2147942400u));
                mm.WriteU32(c.At + unchecked((uint)(4294951864u)), c.S1);
                c.A0 = c.S1;
                c.RA = unchecked((uint)(2149210032u));
                Dispatcher.Call(c, m, c.V0);
                // After the update returns, the halfword at offset 68 and the byte at offset 72
                // are cleared for every record that ran.
                mm.WriteU16(c.S0 + unchecked((uint)(4294967292u)), (ushort)(0));
                mm.WriteU8(c.S0 + unchecked((uint)(0)), (byte)(0));
            L_0300:
                c.S1 = c.S1 + 188u;
            L_0304:
                c.V0 = unchecked((uint)(2148007936u));
                c.V0 = c.V0 + unchecked((uint)(4294963160u));
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                if (c.V0 == 0)
                    goto L_0310;
                c.S0 = c.S0 + 188u;
                goto LOOP_STABLE_02A0;
            L_0310:
                c.S0 = c.S0 + 188u;
            L_0610:
                c.RA = mm.ReadU32(c.SP + 32u);
                c.S1 = mm.ReadU32(c.SP + 28u);
                c.S0 = mm.ReadU32(c.SP + 24u);
                c.SP = c.SP + 40;
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_UpdateStageEntities(CpuContext c, IMemory m)
        {
            unsafe
            {
                PSMemory mm = (PSMemory)m;
                // Uses a 32-byte frame for RA, S2, S1 and S0; S2 holds the base of the same
                // halfword table used by RBO6_Update_Impl for the whole loop.
                c.SP = c.SP - 32;
                mm.WriteU32(c.SP + 20u, c.S1);
                c.S1 = unchecked((uint)(2147942400u));
                c.S1 = c.S1 + unchecked((uint)(25304u));
                c.V0 = unchecked((uint)(2148007936u));
                c.V0 = c.V0 + unchecked((uint)(4294963160u));
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                mm.WriteU32(c.SP + 28u, c.RA);
                mm.WriteU32(c.SP + 24u, c.S2);
                mm.WriteU32(c.SP + 16u, c.S0);
                if (c.V0 == 0)
                    goto L_07C8;
                c.S2 = unchecked((uint)(2149056512u));
                c.S2 = c.S2 + unchecked((uint)(2372u));
                // Same record layout and bounds as RBO6_Update_Impl, with S0 again 72 bytes past
                // S1.
                c.S0 = c.S1 + 72u;
            LOOP_STABLE_06CC:
                Interrupts.Poll(c, m);
                c.V0 = mm.ReadU32(c.S0 + unchecked((uint)(4294967264u)));
                if (c.V0 == 0)
                    goto L_07BC;
                c.V0 = mm.ReadU16(c.S0 + unchecked((uint)(4294967268u)));
                // A zero halfword at offset 44 sends the record straight to its update, as in
                // RBO6_Update_Impl.
                if (c.V0 == 0)
                {
                    c.V0 = unchecked((uint)(65536u));
                    goto L_077C;
                }
                c.V0 = unchecked((uint)(65536u));
                c.V1 = mm.ReadU32(c.S0 + unchecked((uint)(4294967276u)));
                // Otherwise only records with flag bit 16 set are updated; this loop has no range
                // windows, destroy calls, offset 88 delay or global gates.
                c.V0 = c.V1 & c.V0;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 & unchecked((uint)(15u));
                    goto L_07BC;
                }
                c.V0 = c.V1 & unchecked((uint)(15u));
                if (c.V0 == 0)
                    goto L_077C;
                c.V0 = mm.ReadU8(c.S0 + unchecked((uint)(1u)));
                // Bit 0 is read through the halfword at offset 52 rather than through the full
                // flags word; the index is otherwise built as in RBO6_Update_Impl.
                c.V1 = mm.ReadU16(c.S0 + unchecked((uint)(4294967276u)));
                c.V0 = c.V0 << 1;
                c.V1 = c.V1 & unchecked((uint)(1u));
                c.V0 = c.V0 | c.V1;
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.S2;
                c.V1 = mm.ReadU32(c.S0 + unchecked((uint)(4294967276u)));
                c.V0 = mm.ReadU16(c.V0 + unchecked((uint)(0)));
                c.V1 = c.V1 - 1u;
                mm.WriteU32(c.S0 + unchecked((uint)(4294967276u)), c.V1);
                c.V1 = c.V1 & unchecked((uint)(15u));
                // While the nibble stays nonzero only the table value lands in offset 22; on
                // reaching zero it is overwritten by the saved offset 106 value and offset 106 is
                // cleared.
                if (c.V1 == 0)
                    goto L_0760;
                mm.WriteU16(c.S0 + unchecked((uint)(4294967246u)), (ushort)c.V0);
                goto L_077C;
            L_0760:
                mm.WriteU16(c.S0 + unchecked((uint)(4294967246u)), (ushort)c.V0);
                c.V0 = mm.ReadU16(c.S0 + unchecked((uint)(34u)));
                mm.WriteU16(c.S0 + unchecked((uint)(34u)), (ushort)(0));
                mm.WriteU16(c.S0 + unchecked((uint)(4294967246u)), (ushort)c.V0);
            L_077C:
                c.V0 = mm.ReadU32(c.S0 + unchecked((uint)(4294967264u)));
                c.At = unchecked((uint)(2147942400u));
                // As in RBO6_Update_Impl, the record address is published globally and passed in
                // A0, and offsets 68 and 72 are cleared once the update returns.
                mm.WriteU32(c.At + unchecked((uint)(4294951864u)), c.S1);
                c.A0 = c.S1;
                c.RA = unchecked((uint)(2149210292u));
                Dispatcher.Call(c, m, c.V0);
                mm.WriteU16(c.S0 + unchecked((uint)(4294967292u)), (ushort)(0));
                mm.WriteU8(c.S0 + unchecked((uint)(0)), (byte)(0));
            L_07BC:
                c.S1 = c.S1 + 188u;
                c.V0 = unchecked((uint)(2148007936u));
                c.V0 = c.V0 + unchecked((uint)(4294963160u));
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                if (c.V0 == 0)
                    goto L_07C4;
                c.S0 = c.S0 + 188u;
                goto LOOP_STABLE_06CC;
            L_07C4:
                c.S0 = c.S0 + 188u;
            L_07C8:
                c.RA = mm.ReadU32(c.SP + 28u);
                c.S2 = mm.ReadU32(c.SP + 24u);
                c.S1 = mm.ReadU32(c.SP + 20u);
                c.S0 = mm.ReadU32(c.SP + 16u);
                c.SP = c.SP + 32;
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_HitDetection(CpuContext c, IMemory m)
        {
            // PreHook.Run sees the context and memory first; a false result skips
            // RBO6_HitDetection_Impl entirely, so the hook decides whether the routine runs on
            // this call.
            if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m))
            {
                return;
            }
            RBO6_HitDetection_Impl(c, m);
        }
    }
}
