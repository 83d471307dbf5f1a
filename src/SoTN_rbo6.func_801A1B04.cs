/*
 * Guest routines for cutscene text and one entity update. They run on a CpuContext whose registers
 * and stack live in guest memory, reached through PSMemory. They share a block of words and
 * halfwords at 2149253120 plus offsets from 16208 to 16272. RBO6_SetCutsceneScript stores the
 * script pointer there, resets the block through func_801A1BE0 and records pointers to a chain of
 * 52-byte entries. RBO6_CutsceneUnk4 and RBO6_DrawCutsceneActorName then fill entries from the
 * same block. Calls follow the guest convention: arguments in A0–A3, result in V0, RA set before
 * each call, and callers spill saved registers to the stack and restore them before popping SP.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using Recompiled.Translation;
using static Recompiled.Translation.ScriptFunctions_rbo6;
using static Recompiled.SoTN_main;
using Recompiled;

namespace Recompiled {
    public static partial class SoTN_rbo6 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A1B04(CpuContext c, IMemory m) {
            // Shared epilogue for a 0x38-byte frame. It restores RA, FP and S7–S0 from fixed slots
            // at SP+0x10 to SP+0x34, then pops the frame, so SP must still point at that frame's
            // base when this runs.
            PSMemory a = (PSMemory)m;
            c.RA = a.ReadU32((c.SP + 0x34));
            c.FP = a.ReadU32((c.SP + 0x30));
            c.S7 = a.ReadU32((c.SP + 0x2C));
            c.S6 = a.ReadU32((c.SP + 0x28));
            c.S5 = a.ReadU32((c.SP + 0x24));
            c.S4 = a.ReadU32((c.SP + 0x20));
            c.S3 = a.ReadU32((c.SP + 0x1C));
            c.S2 = a.ReadU32((c.SP + 0x18));
            c.S1 = a.ReadU32((c.SP + 0x14));
            c.S0 = a.ReadU32((c.SP + 0x10));
            c.SP = c.SP + 0x38;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A1B38(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Only bit 0 of the word at 2149056512 + 1764 is tested. When it is set, the entity in
            // A0 is destroyed and no other work runs.
            c.V0 = 2149056512u;
            c.V0 = a.ReadU32(c.V0 + 1764);
            c.SP = c.SP - 0x18;
            a.WriteU32((c.SP + 0x10), c.S0);
            // S0 keeps the entity address across the calls below, since A0 is reloaded with table
            // addresses.
            c.S0 = c.A0;
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                a.WriteU32((c.SP + 0x14), c.RA);
                c.RA = 2149194700u;
                DestroyEntity_rbo6(c, m);
            } else {
                a.WriteU32((c.SP + 0x14), c.RA);
                c.V0 = a.ReadU16((c.S0 + 0x2C));
                // A zero halfword at +0x2C selects the setup path: RBO6_InitializeEntity runs with
                // the table at 2149056512 + 1344 in A0, and byte +0x18 is then set to 0x30.
                if (c.V0 == 0) {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 1344;
                    c.RA = 2149194616u;
                    RBO6_InitializeEntity(c, m);
                    c.V0 = 0x30;
                    a.WriteU8((c.S0 + 0x18), (byte)(c.V0 & 0xFF));
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2028;
                c.A1 = c.S0;
                c.RA = 2149194640u;
                // RBO6_AnimateEntity gets the table at 2149056512 + 2028 in A0 and the entity in
                // A1.
                RBO6_AnimateEntity(c, m);
                // The word at +0x9C is followed as a pointer to another object. Its halfword +2 is
                // copied to the entity's +2, and its halfword +6 plus 12 goes to the entity's +6,
                // so a followed +6 of 100 gives 112.
                c.V1 = a.ReadU32((c.S0 + 0x9C));
                c.V0 = a.ReadU16((c.V1 + 0x2));
                a.WriteU16((c.S0 + 0x2), (ushort)(c.V0 & 0xFFFF));
                c.V0 = a.ReadU16((c.V1 + 0x6));
                c.V1 = 2149056512u;
                c.V1 = a.ReadU32(c.V1 + 1792);
                c.V0 = c.V0 + 0xC;
                a.WriteU16((c.S0 + 0x6), (ushort)(c.V0 & 0xFFFF));
                c.V0 = 5;
                // A0 is loaded with the entity before the compare so the destroy call has its
                // argument. The entity is removed when the word at 2149056512 + 1792 equals 5.
                c.A0 = c.S0;
                if (c.V1 == c.V0) {
                    c.RA = 2149194700u;
                    DestroyEntity_rbo6(c, m);
                }
            }
            c.RA = a.ReadU32((c.SP + 0x14));
            c.S0 = a.ReadU32((c.SP + 0x10));
            c.SP = c.SP + 0x18;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A1BE0(CpuContext c, IMemory m) {
            // When PreHook.Run returns false the _Impl body is skipped entirely. The same gate
            // fronts every public wrapper in this file.
            if (!PreHook.Run(Translation.ScriptFunctions_rbo6.func_801A1BE0, c, m)) return;
            func_801A1BE0_Impl(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A1BE0_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Resets the text state. Halfwords +16218, +16220, +16222 (the index RBO6_CutsceneUnk4
            // reads) and +16226 are zeroed, byte +16230 is zeroed and byte +16231 becomes 8.
            // Halfword +16214 is set from +16216 plus 0x14, so 100 gives 120, with only the low 16
            // bits kept.
            c.V0 = 2149253120u;
            c.V0 = a.ReadU16(c.V0 + 16216);
            c.V1 = 8;
            c.At = 2149253120u;
            a.WriteU16((c.At + 16220), (0 & 0xFFFF));
            c.At = 2149253120u;
            a.WriteU16((c.At + 16218), (0 & 0xFFFF));
            c.At = 2149253120u;
            a.WriteU16((c.At + 16222), (0 & 0xFFFF));
            c.At = 2149253120u;
            a.WriteU16((c.At + 16226), (0 & 0xFFFF));
            c.At = 2149253120u;
            a.WriteU8((c.At + 16230), (0 & 0xFF));
            c.At = 2149253120u;
            a.WriteU8((c.At + 16231), (byte)(c.V1 & 0xFF));
            c.V0 = c.V0 + 0x14;
            c.At = 2149253120u;
            a.WriteU16((c.At + 16214), (ushort)(c.V0 & 0xFFFF));
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_SetCutsceneScript(CpuContext c, IMemory m) {
            if (!PreHook.Run(Translation.ScriptFunctions_rbo6.RBO6_SetCutsceneScript, c, m)) return;
            RBO6_SetCutsceneScript_Impl(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_SetCutsceneScript_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // The incoming A0 is the value later stored at +16208; S1 holds it across the
            // dispatch. The routine address is read from 2147745792 - 14408 and called through
            // Dispatcher.Call with A0 = 6 and A1 = 7, which leaves its result in V0.
            c.SP = c.SP - 0x20;
            a.WriteU32((c.SP + 0x14), c.S1);
            c.S1 = c.A0;
            c.A0 = 6;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408);
            c.A1 = 7;
            a.WriteU32((c.SP + 0x18), c.RA);
            a.WriteU32((c.SP + 0x10), c.S0);
            c.RA = 2149194840u;
            Dispatcher.Call(c, m, c.V0);
            c.S0 = 2149253120u;
            c.S0 = c.S0 + 16264;
            // The low 16 bits of the result are sign-extended and stored at +16264. A result of -1
            // means no index: +16264 is reset to 0, V0 returns 0 and nothing else is written.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFF;
            a.WriteU32((c.S0 + 0x0), (c.V0 & 0xFFFFFFFF));
            if (c.V0 == c.V1) {
                a.WriteU32((c.S0 + 0x0), (0 & 0xFFFFFFFF));
                c.V0 = 0;
            } else {
                // On success the script pointer goes to +16208 and halfword +16268 is zeroed
                // (func_801A208C sets it to 1). Then +16256 and +16260 become -1, and
                // func_801A1BE0 resets the rest of the block.
                c.At = 2149253120u;
                a.WriteU32((c.At + 16208), (c.S1 & 0xFFFFFFFF));
                c.At = 2149253120u;
                a.WriteU16((c.At + 16268), (0 & 0xFFFF));
                c.At = 2149253120u;
                a.WriteU32((c.At + 16260), (c.V1 & 0xFFFFFFFF));
                c.At = 2149253120u;
                a.WriteU32((c.At + 16256), (c.V1 & 0xFFFFFFFF));
                c.RA = 2149194920u;
                func_801A1BE0(c, m);
                c.V1 = a.ReadU32((c.S0 + 0x0));
                // Turns the index into an entry address: i*2 + i = 3i, << 2 = 12i, + i = 13i, << 2
                // = 52i, added to 2148007936 + 28652. Index 2 gives base + 104. The word at +0 of
                // each entry is used as the next entry's address.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                c.V0 = c.V0 + c.V1;
                c.At = 2149253120u;
                // Walks six entries, storing each address at +16232 through +16252 in steps of 4
                // and writing 8 to each entry's +0x32. Each next pointer is followed as read, so
                // the chain must hold at least eight linked entries.
                a.WriteU32((c.At + 16232), (c.V0 & 0xFFFFFFFF));
                c.V1 = a.ReadU32((c.V0 + 0x0));
                c.A2 = 8;
                a.WriteU16((c.V0 + 0x32), (ushort)(c.A2 & 0xFFFF));
                c.At = 2149253120u;
                a.WriteU32((c.At + 16236), (c.V1 & 0xFFFFFFFF));
                c.V0 = a.ReadU32((c.V1 + 0x0));
                a.WriteU16((c.V1 + 0x32), (ushort)(c.A2 & 0xFFFF));
                c.At = 2149253120u;
                a.WriteU32((c.At + 16240), (c.V0 & 0xFFFFFFFF));
                c.V1 = a.ReadU32((c.V0 + 0x0));
                a.WriteU16((c.V0 + 0x32), (ushort)(c.A2 & 0xFFFF));
                c.At = 2149253120u;
                a.WriteU32((c.At + 16244), (c.V1 & 0xFFFFFFFF));
                c.A0 = a.ReadU32((c.V1 + 0x0));
                a.WriteU16((c.V1 + 0x32), (ushort)(c.A2 & 0xFFFF));
                c.At = 2149253120u;
                a.WriteU32((c.At + 16248), (c.A0 & 0xFFFFFFFF));
                c.A1 = a.ReadU32((c.A0 + 0x0));
                // V0 = 1 is the success return value; the writes below use only A0, A1, A2 and V1.
                c.V0 = 1;
                a.WriteU16((c.A0 + 0x32), (ushort)(c.A2 & 0xFFFF));
                c.At = 2149253120u;
                a.WriteU32((c.At + 16252), (c.A1 & 0xFFFFFFFF));
                c.V1 = a.ReadU32((c.A1 + 0x0));
                c.A0 = 4;
                // The sixth entry also gets byte +7 = 4. The seventh, reached through its next
                // pointer and held in V1, is filled in full below.
                a.WriteU8((c.A1 + 0x7), (byte)(c.A0 & 0xFF));
                c.A0 = 3;
                a.WriteU16((c.A1 + 0x32), (ushort)(c.A2 & 0xFFFF));
                c.A1 = 255;
                // Seventh entry: byte +7 = 3, and four groups 12 bytes apart at +4, +0x10, +0x1C
                // and +0x28 each get bytes 255, 0, 0. Halfwords +8 and +0x20 get 4, +0x14 and
                // +0x2C get 248, +0x26 gets 509 and +0x32 gets 8.
                a.WriteU8((c.V1 + 0x7), (byte)(c.A0 & 0xFF));
                c.A0 = 4;
                a.WriteU8((c.V1 + 0x28), (byte)(c.A1 & 0xFF));
                a.WriteU8((c.V1 + 0x1C), (byte)(c.A1 & 0xFF));
                a.WriteU8((c.V1 + 0x10), (byte)(c.A1 & 0xFF));
                a.WriteU8((c.V1 + 0x4), (byte)(c.A1 & 0xFF));
                a.WriteU8((c.V1 + 0x29), (0 & 0xFF));
                a.WriteU8((c.V1 + 0x1D), (0 & 0xFF));
                a.WriteU8((c.V1 + 0x11), (0 & 0xFF));
                a.WriteU8((c.V1 + 0x5), (0 & 0xFF));
                a.WriteU8((c.V1 + 0x2A), (0 & 0xFF));
                a.WriteU8((c.V1 + 0x1E), (0 & 0xFF));
                a.WriteU8((c.V1 + 0x12), (0 & 0xFF));
                a.WriteU8((c.V1 + 0x6), (0 & 0xFF));
                a.WriteU16((c.V1 + 0x20), (ushort)(c.A0 & 0xFFFF));
                a.WriteU16((c.V1 + 0x8), (ushort)(c.A0 & 0xFFFF));
                c.A0 = 248;
                a.WriteU16((c.V1 + 0x2C), (ushort)(c.A0 & 0xFFFF));
                a.WriteU16((c.V1 + 0x14), (ushort)(c.A0 & 0xFFFF));
                c.A0 = 509;
                a.WriteU16((c.V1 + 0x26), (ushort)(c.A0 & 0xFFFF));
                a.WriteU16((c.V1 + 0x32), (ushort)(c.A2 & 0xFFFF));
                // Eighth entry: byte +7 = 1, halfwords +8 = 3 and +0xA = 47, and byte +0xD = 74.
                // Bytes +4 to +6 get 255 (A1 still holds 255), +0x26 gets 508 and +0x32 gets 8.
                c.V1 = a.ReadU32((c.V1 + 0x0));
                c.A0 = 1;
                a.WriteU8((c.V1 + 0x7), (byte)(c.A0 & 0xFF));
                c.A0 = 3;
                a.WriteU16((c.V1 + 0x8), (ushort)(c.A0 & 0xFFFF));
                c.A0 = 47;
                a.WriteU16((c.V1 + 0xA), (ushort)(c.A0 & 0xFFFF));
                c.A0 = 74;
                a.WriteU8((c.V1 + 0xD), (byte)(c.A0 & 0xFF));
                c.A0 = 508;
                a.WriteU8((c.V1 + 0x6), (byte)(c.A1 & 0xFF));
                a.WriteU8((c.V1 + 0x5), (byte)(c.A1 & 0xFF));
                a.WriteU8((c.V1 + 0x4), (byte)(c.A1 & 0xFF));
                a.WriteU16((c.V1 + 0x26), (ushort)(c.A0 & 0xFFFF));
                a.WriteU16((c.V1 + 0x32), (ushort)(c.A2 & 0xFFFF));
            }
            c.RA = a.ReadU32((c.SP + 0x18));
            c.S1 = a.ReadU32((c.SP + 0x14));
            c.S0 = a.ReadU32((c.SP + 0x10));
            c.SP = c.SP + 0x20;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_CutsceneUnk3(CpuContext c, IMemory m) {
            if (!PreHook.Run(Translation.ScriptFunctions_rbo6.RBO6_CutsceneUnk3, c, m)) return;
            RBO6_CutsceneUnk3_Impl(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_CutsceneUnk3_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Builds a rectangle on the stack at SP+0x10 as four halfwords: 0, 12n + 384, 64 and
            // 12, where n is A0 sign-extended from 16 bits; n = 2 gives 408. ClearImage receives
            // the rectangle's address in A0 and 0 in A1–A3.
            c.SP = c.SP - 0x20;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            // 12n is built as (n*2 + n) << 2.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 384;
            a.WriteU16((c.SP + 0x12), (ushort)(c.V0 & 0xFFFF));
            c.V0 = 64;
            a.WriteU16((c.SP + 0x14), (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0xC;
            c.A0 = c.SP + 0x10;
            c.A1 = 0;
            c.A2 = 0;
            c.A3 = 0;
            a.WriteU32((c.SP + 0x18), c.RA);
            a.WriteU16((c.SP + 0x10), (0 & 0xFFFF));
            a.WriteU16((c.SP + 0x16), (ushort)(c.V0 & 0xFFFF));
            c.RA = 2149195328u;
            SoTN_main.ClearImage(c, m);
            c.RA = a.ReadU32((c.SP + 0x18));
            c.SP = c.SP + 0x20;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_CutsceneUnk4(CpuContext c, IMemory m) {
            if (!PreHook.Run(Translation.ScriptFunctions_rbo6.RBO6_CutsceneUnk4, c, m)) return;
            RBO6_CutsceneUnk4_Impl(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_CutsceneUnk4_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // S0 points at halfword +16222, which func_801A1BE0 zeroes. Its signed value n first
            // picks the band RBO6_CutsceneUnk3 clears.
            c.SP = c.SP - 0x18;
            a.WriteU32((c.SP + 0x10), c.S0);
            c.S0 = 2149253120u;
            c.S0 = c.S0 + 16222;
            a.WriteU32((c.SP + 0x14), c.RA);
            c.A0 = ((uint)(short)a.ReadU16((c.S0 + 0x0)));
            c.RA = 2149195376u;
            RBO6_CutsceneUnk3(c, m);
            // S0 + 4n + 0xA lands on +16232 + 4n, so only n from 0 to 5 reaches one of the six
            // entry pointers saved by RBO6_SetCutsceneScript.
            c.V0 = ((uint)(short)a.ReadU16((c.S0 + 0x0)));
            c.V0 = c.V0 << 2;
            c.V0 = c.S0 + c.V0;
            c.V1 = a.ReadU32((c.V0 + 0xA));
            c.V0 = 16;
            // The chosen entry gets +0x1A = 16, +0xE from +16228, +0xC = 0, +0xA from +16214 and
            // +8 from +16212 plus 4. Bytes +0x18 and +0x19 get 192 and 12, +0x26 gets 511, and
            // +0x32 becomes 0, replacing the 8 written during setup.
            a.WriteU16((c.V1 + 0x1A), (ushort)(c.V0 & 0xFFFF));
            c.V0 = 2149253120u;
            c.V0 = a.ReadU16(c.V0 + 16228);
            a.WriteU16((c.V1 + 0xE), (ushort)(c.V0 & 0xFFFF));
            c.V0 = 2149253120u;
            c.V0 = a.ReadU16(c.V0 + 16214);
            a.WriteU8((c.V1 + 0xC), (0 & 0xFF));
            a.WriteU16((c.V1 + 0xA), (ushort)(c.V0 & 0xFFFF));
            c.V0 = 2149253120u;
            c.V0 = a.ReadU16(c.V0 + 16212);
            c.V0 = c.V0 + 0x4;
            a.WriteU16((c.V1 + 0x8), (ushort)(c.V0 & 0xFFFF));
            c.A0 = ((uint)(short)a.ReadU16((c.S0 + 0x0)));
            c.V0 = 192;
            a.WriteU8((c.V1 + 0x18), (byte)(c.V0 & 0xFF));
            c.V0 = 12;
            a.WriteU8((c.V1 + 0x19), (byte)(c.V0 & 0xFF));
            c.V0 = 511;
            a.WriteU16((c.V1 + 0x26), (ushort)(c.V0 & 0xFFFF));
            a.WriteU16((c.V1 + 0x32), (0 & 0xFFFF));
            // Byte +0xD is the low byte of 12n - 128. This equals the low byte of the band's 12n +
            // 384, since 384 - 256 = 128; n = 1 gives 140 in both.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - 128;
            a.WriteU8((c.V1 + 0xD), (byte)(c.V0 & 0xFF));
            c.RA = a.ReadU32((c.SP + 0x14));
            c.S0 = a.ReadU32((c.SP + 0x10));
            c.SP = c.SP + 0x18;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_DrawCutsceneActorName(CpuContext c, IMemory m) {
            if (!PreHook.Run(Translation.ScriptFunctions_rbo6.RBO6_DrawCutsceneActorName, c, m)) return;
            RBO6_DrawCutsceneActorName_Impl(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_DrawCutsceneActorName_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // A0 is a name index kept in S0, and A1 is the entity kept in S1. The string address
            // is the word at 2149056512 + 2316 + 4 * (index & 0xFFFF).
            c.SP = c.SP - 0x20;
            a.WriteU32((c.SP + 0x14), c.S1);
            c.S1 = c.A1;
            a.WriteU32((c.SP + 0x10), c.S0);
            c.S0 = c.A0;
            c.V0 = (c.S0 & 0xFFFF);
            c.V0 = c.V0 << 2;
            c.A1 = 0;
            a.WriteU32((c.SP + 0x18), c.RA);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A2 = a.ReadU32(c.At + 2316);
            c.V0 = 255;
            // The first pass counts bytes into A1. A 255 byte escapes the byte after it: the pair
            // counts once if that byte is nonzero, and 255 followed by 0 ends the scan. A lone 0
            // is skipped uncounted, so 0x41 0x00 0x42 0xFF 0x00 counts 2.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = a.ReadU8((c.A2 + 0x0));
                if (c.V1 != c.V0) {
                    c.A2 = c.A2 + 1;
                } else {
                    c.A2 = c.A2 + 1;
                    c.V1 = a.ReadU8((c.A2 + 0x0));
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
            // The count, cut to 16 bits, goes in A1 with A0 = 6 to the same routine
            // RBO6_SetCutsceneScript dispatches through. A sign-extended -1 result destroys the
            // entity in S1, and nothing is drawn.
            c.A0 = 6;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408);
            c.A1 = (c.A1 & 0xFFFF);
            c.RA = 2149195652u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A1 == c.V0) {
                c.V0 = c.A1 << 1;
                c.A0 = c.S1;
                c.RA = 2149195680u;
                DestroyEntity_rbo6(c, m);
            } else {
                // Otherwise index i is stored at +16260 and turned into the entry address base +
                // 52i, as in RBO6_SetCutsceneScript. The string is then looked up again from its
                // start.
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                c.A0 = c.V0 + c.V1;
                c.V1 = 2149253120u;
                c.V1 = c.V1 + 16260;
                c.V0 = (c.S0 & 0xFFFF);
                c.V0 = c.V0 << 2;
                a.WriteU32((c.V1 + 0x0), (c.A1 & 0xFFFFFFFF));
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A2 = a.ReadU32(c.At + 2316);
                // A3 is the running x, starting at 56. T0 = (block + 16260) - 44 points at
                // halfword +16216, whose value plus 6 becomes each glyph's +0xA.
                c.A3 = 56;
                if (c.A0 != 0) {
                    c.T4 = 6;
                    c.T3 = 30;
                    c.T2 = 406;
                    c.T1 = 511;
                    c.A1 = 8;
                    c.T0 = c.V1 - 44;
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V1 = a.ReadU8((c.A2 + 0x0));
                        // A zero byte advances x by 4 and keeps the same entry, because continue
                        // jumps to the loop test with A0 unchanged.
                        if (c.V1 != 0) {
                            c.A2 = c.A2 + 1;
                        } else {
                            c.A2 = c.A2 + 1;
                            c.A3 = c.A3 + 4;
                            continue;
                        }
                        // Any other byte picks an 8-unit cell. The low nibble times 8 goes to +0xC
                        // and the high nibble times 8 ((byte & 0xF0) >> 1) goes to +0xD, so 0x23
                        // gives 24 and 16.
                        c.V0 = c.V1 & 15;
                        c.V0 = c.V0 << 3;
                        a.WriteU8((c.A0 + 0xC), (byte)(c.V0 & 0xFF));
                        c.V0 = c.V1 & 240;
                        c.V0 = c.V0 >> 1;
                        // Fixed fields per glyph: byte +7 = 6, +0x1A = 30, +0xE = 406, bytes +0x18
                        // and +0x19 = 8, +0x26 = 511 and +0x32 = 8. The current x goes to +8 and
                        // then advances by 8.
                        a.WriteU8((c.A0 + 0x7), (byte)(c.T4 & 0xFF));
                        a.WriteU16((c.A0 + 0x1A), (ushort)(c.T3 & 0xFFFF));
                        a.WriteU16((c.A0 + 0xE), (ushort)(c.T2 & 0xFFFF));
                        a.WriteU8((c.A0 + 0xD), (byte)(c.V0 & 0xFF));
                        a.WriteU8((c.A0 + 0x19), (byte)(c.A1 & 0xFF));
                        a.WriteU8((c.A0 + 0x18), (byte)(c.A1 & 0xFF));
                        a.WriteU16((c.A0 + 0x26), (ushort)(c.T1 & 0xFFFF));
                        a.WriteU16((c.A0 + 0x32), (ushort)(c.A1 & 0xFFFF));
                        a.WriteU16((c.A0 + 0x8), (ushort)(c.A3 & 0xFFFF));
                        c.V0 = a.ReadU16((c.T0 + 0x0));
                        c.A3 = c.A3 + 8;
                        c.V0 = c.V0 + 0x6;
                        a.WriteU16((c.A0 + 0xA), (ushort)(c.V0 & 0xFFFF));
                        // The loop ends only when an entry's word at +0 is zero; string bytes keep
                        // being read for as long as entries remain.
                        c.A0 = a.ReadU32((c.A0 + 0x0));
                    } while (c.A0 != 0);
                }
            }
            c.RA = a.ReadU32((c.SP + 0x18));
            c.S1 = a.ReadU32((c.SP + 0x14));
            c.S0 = a.ReadU32((c.SP + 0x10));
            c.SP = c.SP + 0x20;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A208C(CpuContext c, IMemory m) {
            if (!PreHook.Run(Translation.ScriptFunctions_rbo6.func_801A208C, c, m)) return;
            func_801A208C_Impl(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A208C_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Stores A0 + 0x100000 (65536 << 4) at +16272, so 100 becomes 1048676. It then zeroes
            // halfword +16270 and sets halfword +16268, which RBO6_SetCutsceneScript zeroes, to 1.
            c.V0 = 65536 << 4;
            c.A0 = c.A0 + c.V0;
            c.V0 = 1;
            c.At = 2149253120u;
            a.WriteU32((c.At + 16272), (c.A0 & 0xFFFFFFFF));
            c.At = 2149253120u;
            a.WriteU16((c.At + 16270), (0 & 0xFFFF));
            c.At = 2149253120u;
            a.WriteU16((c.At + 16268), (ushort)(c.V0 & 0xFFFF));
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_CutsceneRun(CpuContext c, IMemory m) {
            // RBO6_CutsceneRun_Impl runs only when PreHook.Run returns true.
            if (!PreHook.Run(Translation.ScriptFunctions_rbo6.RBO6_CutsceneRun, c, m)) return;
            RBO6_CutsceneRun_Impl(c, m);
        }
    }
}
