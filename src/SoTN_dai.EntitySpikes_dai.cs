/*
 * Stage routines that work on a CPU register context and emulated memory. Two entity routines
 * branch on the halfword at offset 44 of the entity passed in A0. A group of cutscene helpers
 * share a block of state just below 0x801e0000. Routines that make calls save RA and any S
 * registers they use in a frame carved from SP, and restore them before returning. The cutscene
 * setup gets a chain of 52-byte records from the function pointer at 0x8003c7b8 and saves the
 * chain's first six links in the shared block, where later helpers look records up by index. Each
 * public cutscene entry point first passes through PreHook.Run and runs its _Impl body only when
 * that call returns true.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_dai
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySpikes_dai(CpuContext c, IMemory m)
        {
            // The typed reads and writes need PSMemory; the cast throws if m is any other IMemory.
            PSMemory a = (PSMemory)m;
            // Reserves a 40-byte frame for S0-S3 and RA at offsets 16 to 32; every path ends at
            // L2, which reloads them.
            c.SP -= 40;
            a.WriteU32(c.SP + 16, c.S0);
            // S0 holds the entity pointer at first and is reused as the slot index once the
            // position math starts.
            c.S0 = c.A0;
            a.WriteU32(c.SP + 32, c.RA);
            a.WriteU32(c.SP + 28, c.S3);
            a.WriteU32(c.SP + 24, c.S2);
            a.WriteU32(c.SP + 20, c.S1);
            // The halfword at entity offset 44 picks the branch: 0 runs setup, 1 runs the slot
            // scan, and any other value goes straight to L2.
            c.V1 = a.ReadU16(c.S0 + 44);
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    // Written as the halfword 0xfff0, which is -16 when signed, into offsets 0xbe
                    // and 0xc2 at L0.
                    c.V0 = 0xfffffff0;
                    goto L0;
                }
                c.V0 = 0xfffffff0;
                goto L2;
            }
            // Setup path: InitializeEntity_dai gets A0 = 0x8018095c, then
            // CreateEntityFromCurrentEntity_dai gets 0x31 and the address of this entity's offset
            // 0xbc.
            c.A0 = 0x80180000;
            c.A0 += 0x95c;
            c.RA = 0x801c3d90;
            InitializeEntity_dai(c, m);
            c.A0 = 0x31;
            c.A1 = c.S0 + 0xbc;
            c.RA = 0x801c3d9c;
            CreateEntityFromCurrentEntity_dai(c, m);
            goto L2;
            L0:
            a.WriteU16(c.S0 + 0xbe, (ushort)(c.V0 & 0xFFFF));
            a.WriteU16(c.S0 + 0xc2, (ushort)(c.V0 & 0xFFFF));
            // First term: the halfwords at 0x800733de and 0x80073092 are summed and truncated to
            // 16 bits by the left shift. The arithmetic right shift by 20 then makes this a signed
            // divide by 16 that rounds down.
            c.V0 = 0x80070000;
            c.V0 = a.ReadU16(c.V0 + 0x33de);
            c.V1 = 0x80070000;
            c.V1 = a.ReadU16(c.V1 + 0x3092);
            c.V0 += c.V1;
            c.V0 <<= 16;
            c.V1 = 0x80070000;
            c.V1 = (uint)(int)a.ReadU32(c.V1 + 0x30a4);
            c.V0 = (uint)((int)c.V0 >> 20);
            {long __m = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)__m; c.HI = (uint)(__m >> 32);}
            // S2 counts processed slots. S3 = 0x8003c864 holds the function pointer called for
            // matching slots, and S3 - 0x88 holds a second pointer.
            c.S2 = 0;
            c.V1 = 0x80070000;
            c.V1 = a.ReadU16(c.V1 + 0x33da);
            c.V0 = 0x80070000;
            c.V0 = a.ReadU16(c.V0 + 0x308e);
            c.S3 = 0x80040000;
            c.S3 -= 0x379c;
            c.V1 += c.V0;
            c.V1 <<= 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 <<= 4;
            // S0 = second term + (first term * word at 0x800730a4) * 16 - 0x50. Example: sums of
            // 0x80 and 0x40 with a word of 3 give 8*3*16 + 4 - 80 = 308.
            c.S0 = c.V1 + c.V0;
            c.S0 -= 0x50;
            // Visits the slots S0, S0+0x50 and S0+0xa0. S2 reaching 3 is the only exit, and each
            // path through the body raises S2 by exactly one.
            while(true) {
            Interrupts.Poll(c, m);
            // S1 is the byte offset of this slot's halfword in the table whose base is the word at
            // 0x80073084.
            c.S1 = c.S0 << 1;
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 + 0x3084);
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 + 0x3088);
            c.V0 = c.S1 + c.V0;
            // The slot's halfword indexes a byte array whose base is the word at offset 0xc of the
            // structure pointed to by 0x80073088.
            c.A0 = a.ReadU16((uint)(c.V0 + 0));
            c.V0 = a.ReadU32((uint)(c.V1 + 0xc));
            c.V0 = c.V0 + c.A0;
            c.V0 = a.ReadU8(c.V0 + 0);
            // Adding 0xc, masking to a byte and testing < 4 accepts exactly 0xf4 to 0xf7: 0xf4 +
            // 0xc wraps to 0, while 0xf8 + 0xc gives 4.
            c.V0 += 0xc;
            c.V0 &= 0xff;
            c.V0 = (uint)((c.V0 < 4) ? 1 : 0);
            if (c.V0 != 0) {
                // The pointer stored at 0x8003c864 is called with A0 = 0xe and A1 = 2; its result
                // in V0 picks one of the two branches below.
                c.A0 = 0xe;
                c.V0 = a.ReadU32(c.S3 + 0);
                c.A1 = 2;
                c.RA = 0x801c3e68;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 == 0) {
                    c.A0 = c.S0;
                } else {
                    // Nonzero result: the slot's halfword is cleared before SpikesBreak_dai runs
                    // on index S0, and then the pointer at 0x8003c7dc is called with 0x652. S2 is
                    // bumped here because the goto skips the shared increment.
                    c.A0 = c.S0;
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU32(c.V0 + 0x3084);
                    c.V0 = c.S1 + c.V0;
                    a.WriteU16(c.V0 + 0, (ushort)0);
                    c.RA = 0x801c3e88;
                    SpikesBreak_dai(c, m);
                    c.V0 = a.ReadU32(c.S3 - 0x88);
                    c.A0 = 0x652;
                    c.RA = 0x801c3e98;
                    Dispatcher.Call(c, m, c.V0);
                    c.S2 += 1;
                    goto L1;
                }
                // Zero result: the routine at 0x801c3cec gets the slot index, then control joins
                // the common increment.
                c.A0 = c.S0;
                c.RA = 0x801c3ea8;
                Dispatcher.Call(c, m, 0x801c3cec);
            }
            c.S2 += 1;
            L1:
            c.V0 = (uint)(((int)c.S2 < 3) ? 1 : 0);
            if (c.V0 == 0) break;
            c.S0 += 0x50;
            };
            c.S0 += 0x50;
            L2:
            c.RA = a.ReadU32(c.SP + 32);
            c.S3 = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 40;
        }
        /// <summary>
        /// Sets up the entity in A0 once. When its halfword at offset 44 is zero, it runs
        /// InitializeEntity_dai with 0x80180968 and writes fixed values to offsets 0x3c, 0x40,
        /// 0x42, 0x46, 0x47 and 0x52. Any other value leaves the entity untouched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySpikesDamage_dai(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Only S0 and RA are saved, in a 24-byte frame.
            c.SP -= 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44);
            if (c.V0 == 0) {
                c.A0 = 0x80180000;
                c.A0 += 0x968;
                c.RA = 0x801c3f08;
                InitializeEntity_dai(c, m);
                c.V0 = 0x51;
                a.WriteU16(c.S0 + 0x42, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0xf;
                a.WriteU16(c.S0 + 0x40, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 1;
                a.WriteU16(c.S0 + 0x3c, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 4;
                a.WriteU8(c.S0 + 0x46, (byte)(c.V0 & 0xFF));
                a.WriteU8(c.S0 + 0x47, (byte)(c.V0 & 0xFF));
                c.V0 = 4;
                a.WriteU16(c.S0 + 0x52, (ushort)(c.V0 & 0xFFFF));
            }
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 24;
        }
        /// <summary>
        /// PreHook.Run gets the script-function id and the context; a false result skips the _Impl
        /// body, so the shared cutscene state is left unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CutsceneUnk1_dai(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_dai.CutsceneUnk1_dai, c, m)) {
            	return;
            }
            CutsceneUnk1_dai_Impl(c, m);
        }
        /// <summary>
        /// Resets fields of the block below 0x801e0000: two halfwords to 2, two halfwords and one
        /// byte to 0, one byte to 8. It needs no frame because it makes no calls. One of the zeroed
        /// halfwords, at -0x4ce2, is the record index CutsceneUnk4_dai reads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CutsceneUnk1_dai_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 2;
            c.At = 0x801e0000;
            a.WriteU16(c.At - 0x4ce4, (ushort)(c.V0 & 0xFFFF));
            c.At = 0x801e0000;
            a.WriteU16(c.At - 0x4ce6, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x801e0000;
            c.V0 = a.ReadU16(c.V0 - 0x4ce8);
            c.V1 = 8;
            c.At = 0x801e0000;
            a.WriteU16(c.At - 0x4ce2, (ushort)(0 & 0xFFFF));
            c.At = 0x801e0000;
            a.WriteU16(c.At - 0x4cde, (ushort)(0 & 0xFFFF));
            c.At = 0x801e0000;
            a.WriteU8(c.At - 0x4cda, (byte)(0 & 0xFF));
            c.At = 0x801e0000;
            a.WriteU8(c.At - 0x4cd9, (byte)(c.V1 & 0xFF));
            // The halfword at -0x4cea becomes the one at -0x4ce8 plus 0x14. For example, 0x30
            // stores 0x44; the ushort cast wraps sums past 0xffff.
            c.V0 += 0x14;
            c.At = 0x801e0000;
            a.WriteU16(c.At - 0x4cea, (ushort)(c.V0 & 0xFFFF));
        }
        /// <summary>
        /// Hook gate; a false PreHook.Run result skips the setup, leaving V0 as the hook left it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetCutsceneScript_dai(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_dai.SetCutsceneScript_dai, c, m)) {
            	return;
            }
            SetCutsceneScript_dai_Impl(c, m);
        }
        /// <summary>
        /// Starts a cutscene for the script pointer in A0. On success it returns 1 in V0, with the
        /// script stored at -0x4cf0 and a record chain prepared. On failure it returns 0 and stores
        /// 0 as the chain index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetCutsceneScript_dai_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 32;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            c.A0 = 6;
            c.V0 = 0x80040000;
            // The function pointer at 0x8003c7b8 is called with A0 = 6 and A1 = 7. Its result,
            // sign-extended from 16 bits, is the index of the first record, and -1 means none was
            // obtained.
            c.V0 = a.ReadU32(c.V0 - 0x3848);
            c.A1 = 7;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 16, c.S0);
            c.RA = 0x801c3fc4;
            Dispatcher.Call(c, m, c.V0);
            c.S0 = 0x801e0000;
            c.S0 -= 0x4cb8;
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xffffffff;
            if (c.V0 != c.V1) {
                a.WriteU32(c.S0 + 0, c.V0);
            } else {
                // Failure path: the index slot at -0x4cb8 ends up 0 and V0 = 0, so nothing else in
                // the shared block is touched.
                a.WriteU32(c.S0 + 0, c.V0);
                a.WriteU32(c.S0 + 0, 0);
                c.V0 = 0;
                goto L0;
            }
            // V1 still holds -1, so the words at -0x4cbc and -0x4cc0 become 0xffffffff. The
            // halfword at -0x4cb4 is cleared; SetCutsceneEnd_dai later sets it to 1.
            c.At = 0x801e0000;
            a.WriteU32(c.At - 0x4cf0, c.S1);
            c.At = 0x801e0000;
            a.WriteU16(c.At - 0x4cb4, (ushort)(0 & 0xFFFF));
            c.At = 0x801e0000;
            a.WriteU32(c.At - 0x4cbc, c.V1);
            c.At = 0x801e0000;
            a.WriteU32(c.At - 0x4cc0, c.V1);
            c.RA = 0x801c4014;
            // CutsceneUnk1_dai passes through its own hook before the records are filled.
            CutsceneUnk1_dai(c, m);
            // Record address = 0x80086fec + index * 52, built from shifts: (2i + i) * 4 + i = 13i,
            // then times 4. Example: index 2 gives 0x80086fec + 104 = 0x80087054.
            c.V1 = a.ReadU32(c.S0 + 0);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 0x80080000;
            c.V1 += 0x6fec;
            c.V0 += c.V1;
            c.At = 0x801e0000;
            a.WriteU32(c.At - 0x4cd8, c.V0);
            // Follows the link word at offset 0 of each record, saving the first six record
            // addresses from -0x4cd8 through -0x4cc4 and setting halfword 50 of each to 8. No link
            // is tested for zero, so the chain must hold at least eight records.
            c.V1 = a.ReadU32(c.V0 + 0);
            c.A2 = 8;
            a.WriteU16(c.V0 + 50, (ushort)(c.A2 & 0xFFFF));
            c.At = 0x801e0000;
            a.WriteU32(c.At - 0x4cd4, c.V1);
            c.V0 = a.ReadU32(c.V1 + 0);
            a.WriteU16(c.V1 + 50, (ushort)(c.A2 & 0xFFFF));
            c.At = 0x801e0000;
            a.WriteU32(c.At - 0x4cd0, c.V0);
            c.V1 = a.ReadU32(c.V0 + 0);
            a.WriteU16(c.V0 + 50, (ushort)(c.A2 & 0xFFFF));
            c.At = 0x801e0000;
            a.WriteU32(c.At - 0x4ccc, c.V1);
            c.A0 = a.ReadU32(c.V1 + 0);
            a.WriteU16(c.V1 + 50, (ushort)(c.A2 & 0xFFFF));
            c.At = 0x801e0000;
            a.WriteU32(c.At - 0x4cc8, c.A0);
            c.A1 = a.ReadU32(c.A0 + 0);
            // V0 = 1 is the success result; nothing later overwrites V0.
            c.V0 = 1;
            a.WriteU16(c.A0 + 50, (ushort)(c.A2 & 0xFFFF));
            c.At = 0x801e0000;
            a.WriteU32(c.At - 0x4cc4, c.A1);
            c.V1 = a.ReadU32(c.A1 + 0);
            c.A0 = 4;
            // The sixth record gets byte 7 = 4. The seventh record (V1), which is not saved in the
            // block, gets byte 7 = 3 and a larger set of fixed byte and halfword fields.
            a.WriteU8(c.A1 + 7, (byte)(c.A0 & 0xFF));
            c.A0 = 3;
            a.WriteU16(c.A1 + 50, (ushort)(c.A2 & 0xFFFF));
            c.A1 = 0xff;
            a.WriteU8(c.V1 + 7, (byte)(c.A0 & 0xFF));
            c.A0 = 4;
            // Bytes 4, 16, 28 and 40 become 0xff and the two bytes after each become 0, a pattern
            // repeated four times at a 12-byte stride.
            a.WriteU8(c.V1 + 40, (byte)(c.A1 & 0xFF));
            a.WriteU8(c.V1 + 28, (byte)(c.A1 & 0xFF));
            a.WriteU8(c.V1 + 16, (byte)(c.A1 & 0xFF));
            a.WriteU8(c.V1 + 4, (byte)(c.A1 & 0xFF));
            a.WriteU8(c.V1 + 41, (byte)(0 & 0xFF));
            a.WriteU8(c.V1 + 29, (byte)(0 & 0xFF));
            a.WriteU8(c.V1 + 17, (byte)(0 & 0xFF));
            a.WriteU8(c.V1 + 5, (byte)(0 & 0xFF));
            a.WriteU8(c.V1 + 42, (byte)(0 & 0xFF));
            a.WriteU8(c.V1 + 30, (byte)(0 & 0xFF));
            a.WriteU8(c.V1 + 18, (byte)(0 & 0xFF));
            a.WriteU8(c.V1 + 6, (byte)(0 & 0xFF));
            a.WriteU16(c.V1 + 32, (ushort)(c.A0 & 0xFFFF));
            a.WriteU16(c.V1 + 8, (ushort)(c.A0 & 0xFFFF));
            c.A0 = 0xf8;
            a.WriteU16(c.V1 + 44, (ushort)(c.A0 & 0xFFFF));
            a.WriteU16(c.V1 + 20, (ushort)(c.A0 & 0xFFFF));
            c.A0 = 0x1fd;
            a.WriteU16(c.V1 + 38, (ushort)(c.A0 & 0xFFFF));
            a.WriteU16(c.V1 + 50, (ushort)(c.A2 & 0xFFFF));
            // The eighth record, also unsaved, gets byte 7 = 1, bytes 4 to 6 = 0xff and its own
            // fixed halfwords.
            c.V1 = a.ReadU32(c.V1 + 0);
            c.A0 = 1;
            a.WriteU8(c.V1 + 7, (byte)(c.A0 & 0xFF));
            c.A0 = 3;
            a.WriteU16(c.V1 + 8, (ushort)(c.A0 & 0xFFFF));
            c.A0 = 0x2f;
            a.WriteU16(c.V1 + 10, (ushort)(c.A0 & 0xFFFF));
            c.A0 = 0x4a;
            a.WriteU8(c.V1 + 13, (byte)(c.A0 & 0xFF));
            c.A0 = 0x1fc;
            a.WriteU8(c.V1 + 6, (byte)(c.A1 & 0xFF));
            a.WriteU8(c.V1 + 5, (byte)(c.A1 & 0xFF));
            a.WriteU8(c.V1 + 4, (byte)(c.A1 & 0xFF));
            a.WriteU16(c.V1 + 38, (ushort)(c.A0 & 0xFFFF));
            a.WriteU16(c.V1 + 50, (ushort)(c.A2 & 0xFFFF));
            L0:
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 32;
        }
        /// <summary>
        /// Hook gate for the band clear below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CutsceneUnk3_dai(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_dai.CutsceneUnk3_dai, c, m)) {
            	return;
            }
            CutsceneUnk3_dai_Impl(c, m);
        }
        /// <summary>
        /// Clears one horizontal band with SoTN_main.ClearImage. The stack rectangle is x = 0, y =
        /// index * 12 + 0x180, width 0x40, height 0xc, with A1 to A3 passed as 0. Example: index 2
        /// gives y = 24 + 384 = 408.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CutsceneUnk3_dai_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 32;
            // Sign-extends the low 16 bits of A0, so 0xffff becomes -1 and y becomes 0x180 - 12.
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = c.A0 << 1;
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.V0 += 0x180;
            a.WriteU16(c.SP + 18, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x40;
            a.WriteU16(c.SP + 20, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0xc;
            c.A0 = c.SP + 16;
            c.A1 = 0;
            c.A2 = 0;
            c.A3 = 0;
            // RA sits at SP+24, just above the 8-byte rectangle at SP+16 to SP+23 that ClearImage
            // reads through A0.
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU16(c.SP + 16, (ushort)(0 & 0xFFFF));
            a.WriteU16(c.SP + 22, (ushort)(c.V0 & 0xFFFF));
            c.RA = 0x801c41ac;
            SoTN_main.ClearImage(c, m);
            c.RA = a.ReadU32(c.SP + 24);
            c.SP += 32;
        }
        /// <summary>
        /// Hook gate for the record update below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CutsceneUnk4_dai(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_dai.CutsceneUnk4_dai, c, m)) {
            	return;
            }
            CutsceneUnk4_dai_Impl(c, m);
        }
        /// <summary>
        /// Takes the halfword at -0x4ce2 as an index. It calls 0x801c4160 with that index, then
        /// rewrites the record whose address SetCutsceneScript_dai saved at -0x4cd8 + index * 4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CutsceneUnk4_dai_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = 0x801e0000;
            // S0 points at the index halfword, so S0 + 0xa + index * 4 falls inside the saved
            // record addresses that start at -0x4cd8.
            c.S0 -= 0x4ce2;
            a.WriteU32(c.SP + 20, c.RA);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 0);
            c.RA = 0x801c41dc;
            Dispatcher.Call(c, m, 0x801c4160);
            // The index is read again after the call, so any change the callee made to it takes
            // effect.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 0);
            c.V0 <<= 2;
            c.V0 = c.S0 + c.V0;
            c.V1 = a.ReadU32(c.V0 + 0xa);
            c.V0 = 0x10;
            a.WriteU16(c.V1 + 0x1a, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x801e0000;
            c.V0 = a.ReadU16(c.V0 - 0x4cdc);
            // Offset 0xe copies the halfword at -0x4cdc, offset 0xa copies the one at -0x4cea set
            // by CutsceneUnk1_dai, and offset 8 gets the halfword at -0x4cec plus 4.
            a.WriteU16(c.V1 + 0xe, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x801e0000;
            c.V0 = a.ReadU16(c.V0 - 0x4cea);
            a.WriteU8(c.V1 + 0xc, (byte)(0 & 0xFF));
            a.WriteU16(c.V1 + 0xa, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x801e0000;
            c.V0 = a.ReadU16(c.V0 - 0x4cec);
            c.V0 += 4;
            a.WriteU16(c.V1 + 8, (ushort)(c.V0 & 0xFFFF));
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 0);
            c.V0 = 0xc0;
            a.WriteU8(c.V1 + 0x18, (byte)(c.V0 & 0xFF));
            c.V0 = 0xc;
            a.WriteU8(c.V1 + 0x19, (byte)(c.V0 & 0xFF));
            c.V0 = 0x1ff;
            a.WriteU16(c.V1 + 0x26, (ushort)(c.V0 & 0xFFFF));
            a.WriteU16(c.V1 + 0x32, (ushort)(0 & 0xFFFF));
            // Byte 0xd = index * 12 - 0x80, truncated to a byte: index 0 gives 0x80 and index 1
            // gives 0x8c, the same 12-unit step CutsceneUnk3_dai uses.
            c.V0 = c.A0 << 1;
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.V0 -= 0x80;
            a.WriteU8(c.V1 + 0xd, (byte)(c.V0 & 0xFF));
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 24;
        }
        /// <summary>
        /// Hook gate for the name layout below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DrawCutsceneActorName_dai(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_dai.DrawCutsceneActorName_dai, c, m)) {
            	return;
            }
            DrawCutsceneActorName_dai_Impl(c, m);
        }
        /// <summary>
        /// Lays out the name string for actor A0 as one record per visible byte: it counts the
        /// bytes, obtains that many records, and fills each with a glyph. A1 is kept in S1 and
        /// passed to 0x801c93a0 only when no records are available.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DrawCutsceneActorName_dai_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 32;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A1;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = c.S0 & 0xffff;
            c.V0 <<= 2;
            c.A1 = 0;
            a.WriteU32(c.SP + 24, c.RA);
            c.At = 0x80180000;
            c.At += c.V0;
            // The name pointer comes from a word table at 0x80180f8c, indexed by the low 16 bits
            // of A0.
            c.A2 = a.ReadU32(c.At + 0xf8c);
            c.V0 = 0xff;
            // Counting pass: a 0xff byte pairs with the byte after it, and the pair 0xff 0x00 ends
            // the string. Each pair or plain byte counts 1 unless the byte read is zero. Example:
            // 0x12 0x00 0x34 0xff 0x00 counts 2.
            while(true) {
            Interrupts.Poll(c, m);
            c.V1 = a.ReadU8(c.A2 + 0);
            if (c.V1 != c.V0) {
                c.A2 += 1;
            } else {
                c.A2 += 1;
                c.V1 = a.ReadU8(c.A2 + 0);
                if (c.V1 == 0) {
                    c.A2 += 1;
                    break;
                }
                c.A2 += 1;
            }
            if (c.V1 != 0) {
                c.A1 += 1;
            }
            };
            c.A0 = 6;
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 0x3848);
            c.A1 &= 0xffff;
            c.RA = 0x801c42f0;
            // Same function pointer at 0x8003c7b8 as in SetCutsceneScript_dai, here with A0 = 6
            // and A1 = the count truncated to 16 bits.
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xffffffff;
            if (c.A1 != c.V0) {
                c.V0 = c.A1 << 1;
            } else {
                c.V0 = c.A1 << 1;
                // -1 means no records: 0x801c93a0 is called with the saved A1 and the routine
                // returns without touching the shared block.
                c.A0 = c.S1;
                c.RA = 0x801c430c;
                Dispatcher.Call(c, m, 0x801c93a0);
                goto L0;
            }
            // First record = 0x80086fec + index * 52, as in SetCutsceneScript_dai; the index is
            // also stored at -0x4cbc.
            c.V0 += c.A1;
            c.V0 <<= 2;
            c.V0 += c.A1;
            c.V0 <<= 2;
            c.V1 = 0x80080000;
            c.V1 += 0x6fec;
            c.A0 = c.V0 + c.V1;
            c.V1 = 0x801e0000;
            c.V1 -= 0x4cbc;
            c.V0 = c.S0 & 0xffff;
            c.V0 <<= 2;
            a.WriteU32(c.V1 + 0, c.A1);
            c.At = 0x80180000;
            c.At += c.V0;
            // The string pointer is reloaded because the counting pass consumed A2.
            c.A2 = a.ReadU32(c.At + 0xf8c);
            if (c.A0 == 0) {
                c.A3 = 0x38;
            } else {
                // Glyph pass: A3 is the x position, starting at 0x38, and T0 points at -0x4ce8,
                // whose halfword plus 6 becomes each glyph's offset 0xa.
                c.A3 = 0x38;
                c.T4 = 6;
                c.T3 = 0x1e;
                c.T2 = 0x196;
                c.T1 = 0x1ff;
                c.A1 = 8;
                c.T0 = c.V1 - 0x2c;
                do {
                Interrupts.Poll(c, m);
                c.V1 = a.ReadU8(c.A2 + 0);
                // A zero byte uses no record and only adds 4 to x; continue jumps to the while
                // test, which sees the same record pointer.
                if (c.V1 != 0) {
                    c.A2 += 1;
                } else {
                    c.A2 += 1;
                    c.A3 += 4;
                    continue;
                }
                // Byte 0xc = low nibble * 8 and byte 0xd = high nibble / 2, so each nibble selects
                // an 8-unit step. Example: 0x23 gives 24 and 16.
                c.V0 = c.V1 & 0xf;
                c.V0 <<= 3;
                a.WriteU8(c.A0 + 0xc, (byte)(c.V0 & 0xFF));
                c.V0 = c.V1 & 0xf0;
                c.V0 >>= 1;
                a.WriteU8(c.A0 + 7, (byte)(c.T4 & 0xFF));
                a.WriteU16(c.A0 + 0x1a, (ushort)(c.T3 & 0xFFFF));
                a.WriteU16(c.A0 + 0xe, (ushort)(c.T2 & 0xFFFF));
                a.WriteU8(c.A0 + 0xd, (byte)(c.V0 & 0xFF));
                a.WriteU8(c.A0 + 0x19, (byte)(c.A1 & 0xFF));
                a.WriteU8(c.A0 + 0x18, (byte)(c.A1 & 0xFF));
                a.WriteU16(c.A0 + 0x26, (ushort)(c.T1 & 0xFFFF));
                a.WriteU16(c.A0 + 0x32, (ushort)(c.A1 & 0xFFFF));
                // Each nonzero byte takes its x from A3 and moves it on by 8. Starting from 0x38,
                // a byte, a zero byte and another byte land at 56 and 68.
                a.WriteU16(c.A0 + 8, (ushort)(c.A3 & 0xFFFF));
                c.V0 = a.ReadU16(c.T0 + 0);
                c.A3 += 8;
                c.V0 += 6;
                a.WriteU16(c.A0 + 0xa, (ushort)(c.V0 & 0xFFFF));
                // The loop ends when a record's link word is zero, not at the string's end marker.
                c.A0 = a.ReadU32(c.A0 + 0);
                } while (c.A0 != 0);
            }
            L0:
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 32;
        }
        /// <summary>
        /// Hook gate for the end marker below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetCutsceneEnd_dai(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_dai.SetCutsceneEnd_dai, c, m)) {
            	return;
            }
            SetCutsceneEnd_dai_Impl(c, m);
        }
        /// <summary>
        /// Stores A0 + 0x100000 at -0x4cb0, clears the halfword at -0x4cb2, and sets the halfword
        /// at -0x4cb4 to 1, the one SetCutsceneScript_dai clears. Example: A0 = 0x20 stores
        /// 0x100020; the add wraps modulo 2^32.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetCutsceneEnd_dai_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 0x100000;
            c.A0 += c.V0;
            c.V0 = 1;
            c.At = 0x801e0000;
            a.WriteU32(c.At - 0x4cb0, c.A0);
            c.At = 0x801e0000;
            a.WriteU16(c.At - 0x4cb2, (ushort)(0 & 0xFFFF));
            c.At = 0x801e0000;
            a.WriteU16(c.At - 0x4cb4, (ushort)(c.V0 & 0xFFFF));
        }
        /// <summary>
        /// Holds only the hook gate; when PreHook.Run returns true, the work goes to
        /// CutsceneRun_dai_Impl.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CutsceneRun_dai(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_dai.CutsceneRun_dai, c, m)) {
            	return;
            }
            CutsceneRun_dai_Impl(c, m);
        }
    }
}
