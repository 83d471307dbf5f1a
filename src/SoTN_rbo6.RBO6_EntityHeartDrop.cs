/*
 * Per-frame handlers for several stage entities, each taking an entity address in A0 and working
 * directly on its fields in memory through PSMemory. Each handler lowers SP to reserve a frame,
 * saves RA and any of S0–S3 it uses, and restores them on a shared exit path, so every branch has
 * to reach that exit. The halfword at entity offset 44 selects what a handler does on each call,
 * and handlers move on by rewriting it. Addresses read from memory are called through
 * Dispatcher.Call, while known routines are called directly with RA set first.
 * RBO6_CheckColliderOffsets probes a list of offsets through one such indirect call and packs the
 * hits into a bit mask.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled {
    public static partial class SoTN_rbo6 {
        /// <summary>
        /// Entity HEART Drop
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_EntityHeartDrop(CpuContext c, IMemory m) {
            PSMemory psm = (PSMemory)m;
            // A 24-byte frame with RA saved at SP+16, because DestroyEntity_rbo6 and
            // Dispatcher.Call below are reached with RA overwritten; A2 keeps the entity address
            // for the whole handler.
            c.SP = (c.SP - 24);
            c.A2 = c.A0;
            psm.WriteU32(c.SP + 16, c.RA);

            uint checkU32_94033;
            // Only a zero at +44 runs the setup path. Any nonzero value goes to L_Collected with
            // V0 already holding 1 when that value is below 5, which the collected path tests
            // before marking anything.
            checkU32_94033 = psm.ReadU16(c.A2 + 44);
            c.V0 = (checkU32_94033 < 5) ? 1u : 0u;
            if (checkU32_94033 != 0) goto L_Collected;
            // The halfword at +48 is copied to +180 before +48 is rewritten below, so the
            // collected path can still find the original value.
            c.V0 = psm.ReadU16(c.A2 + 48);
            c.V1 = c.V0;
            c.A0 = c.V1 & 0xFFFF;
            c.V0 = c.A0 >> 3;
            psm.WriteU16(c.A2 + 180, (ushort)(c.V1));
            // The value picks one bit in a byte table addressed from 0x80040000 minus 16660: the
            // byte is value >> 3 and the bit is value & 7, so 19 selects bit 3 of byte 2.
            c.At = 0x80040000;
            c.At = c.At + c.V0;
            c.V0 = psm.ReadU8(c.At - 16660);
            c.V1 = c.V1 & 0x7;
            c.V0 = (uint)((int)(c.V0) >> (int)c.V1);
            c.V0 = c.V0 & 0x1;
            checkU32_94033 = c.V0;
            c.V0 = c.A0 << 1;
            // A set bit means this value was already marked, so the entity is destroyed at once
            // and returns without running the handler stored at +184.
            if (checkU32_94033 == 0) goto L_SelectKind;
            c.A0 = c.A2;
            c.RA = 0x801AC0CC;
            DestroyEntity_rbo6(c, m);
            goto L_Return;
        L_SelectKind:
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V1 = psm.ReadU16(c.At + 1628);
            c.V0 = (c.V1 < 128) ? 1u : 0u;
            if (c.V0 == 0) goto L_ItemKind;
            c.V0 = 0x801B0000;
            c.V0 = c.V0 - 23820;
            psm.WriteU32(c.A2 + 184, c.V0);
            goto L_StoreParam;
        L_ItemKind:
            c.V0 = 0x801B0000;
            c.V0 = c.V0 - 21240;
            psm.WriteU32(c.A2 + 184, c.V0);
            c.V1 = c.V1 - 128;
        L_StoreParam:
            c.V0 = 0x8000;
            c.V0 = c.V1 + c.V0;
            psm.WriteU16(c.A2 + 48, (ushort)(c.V0));
            goto L_CallUpdate;
        L_Collected:
            c.V1 = psm.ReadU16(c.A2 + 180);
            if (c.V0 == 0) goto L_CallUpdate;
            c.V0 = psm.ReadU8(c.A2 + 72);
            c.A1 = c.V1 >> 3;
            if (c.V0 == 0) goto L_CallUpdate;
            // Sets the same bit the setup path tests, using the value saved at +180. It then
            // writes 5 to +44, so later calls skip this block and the bit is set only once.
            c.A0 = c.V1 & 0x7;
            c.V0 = 0x1;
            c.At = 0x80040000;
            c.At = c.At + c.A1;
            c.V1 = psm.ReadU8(c.At - 16660);
            c.V0 = c.V0 << (int)c.A0;
            c.V1 = c.V1 | c.V0;
            c.V0 = 0x5;
            c.At = 0x80040000;
            c.At = c.At + c.A1;
            psm.WriteU8(c.At - 16660, (byte)(c.V1));
            psm.WriteU16(c.A2 + 44, (ushort)(c.V0));
        L_CallUpdate:
            c.V0 = psm.ReadU32(c.A2 + 184);
            c.A0 = c.A2;
            c.RA = 0x801AC17C;
            Dispatcher.Call(c, m, c.V0);
        L_Return:
            c.RA = psm.ReadU32(c.SP + 16);
            c.SP = (c.SP + 24);
        }

        /// <summary>
        /// Entity MESSAGE BOX
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_EntityMessageBox(CpuContext c, IMemory m) {
            // When PreHook.Run returns false, the implementation is skipped for this call.
            if (!PreHook.Run(Translation.ScriptFunctions_rbo6.RBO6_EntityMessageBox, c, m)) return;
            RBO6_EntityMessageBox_Impl(c, m);
        }

        /// <summary>
        /// Entity MESSAGE BOX
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_EntityMessageBox_Impl(CpuContext c, IMemory m) {
            PSMemory psm = (PSMemory)m;
            // The 80-byte frame holds saved S0–S3 and RA at SP+56..72, a rectangle at SP+32..38, a
            // halfword cursor at SP+40 and three extra call arguments at SP+16..24. S0 keeps the
            // entity address throughout.
            c.SP = (c.SP - 80);
            psm.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;
            psm.WriteU32(c.SP + 72, c.RA);
            psm.WriteU32(c.SP + 68, c.S3);
            psm.WriteU32(c.SP + 64, c.S2);
            psm.WriteU32(c.SP + 60, c.S1);

            uint checkU32_94040;
            // Values of 5 or more at +44 return at once. Smaller values index a table of four-byte
            // addresses at 0x801A0000 minus 12188.
            c.V1 = psm.ReadU16(c.S0 + 44);
            c.V0 = (c.V1 < 5) ? 1u : 0u;
            checkU32_94040 = c.V0;
            c.V0 = c.V1 << 2;
            if (checkU32_94040 == 0) goto L_Return;
            c.At = 0x801A0000;
            c.At = c.At + c.V0;
            c.V0 = psm.ReadU32(c.At - 12188);
            // The loaded address is matched against the five branch targets in this method; any
            // other address is handed to Dispatcher.Call.
            uint jumpTarget = c.V0;
            if (jumpTarget <= 0x801AC2B8) {
                if (jumpTarget == 0x801AC1D4) goto L_801AC1D4;
                if (jumpTarget == 0x801AC2B8) goto L_801AC2B8;
            } else {
                if (jumpTarget == 0x801AC494) goto L_801AC494;
                if (jumpTarget == 0x801AC56C) goto L_801AC56C;
                if (jumpTarget == 0x801AC670) goto L_801AC670;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        L_801AC1D4:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 1236;
            c.RA = 0x801AC1E4;
            RBO6_InitializeEntity(c, m);
            c.V1 = 0x10000;
            c.V0 = psm.ReadU32(c.S0 + 52);
            c.A0 = psm.ReadU16(c.S0 + 48);
            c.V0 = c.V0 | c.V1;
            c.V1 = 0x8000000;
            c.V0 = c.V0 ^ c.V1;
            psm.WriteU32(c.S0 + 52, c.V0);
            if (c.A0 != 0) goto L_AllocPrims;
            c.V0 = 0x60;
            psm.WriteU16(c.S0 + 48, (ushort)(c.V0));
        L_AllocPrims:
            c.A0 = 0x4;
            c.V0 = 0x80040000;
            c.V0 = psm.ReadU32(c.V0 - 14408);
            c.A1 = 0x3;
            c.RA = 0x801AC224;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)(c.V0) >> 16);
            c.V0 = c.A0 << 1;
            if (c.A0 != 0xFFFFFFFF) goto L_PrimsAllocated;
            psm.WriteU16(c.S0 + 44, (ushort)0);
            goto L_Return;
        L_PrimsAllocated:
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.A1 = c.V0 + c.V1;
            c.V0 = psm.ReadU32(c.S0 + 52);
            c.V1 = 0x800000;
            psm.WriteU32(c.S0 + 100, c.A0);
            c.V0 = c.V0 | c.V1;
            psm.WriteU32(c.S0 + 52, c.V0);
            if (c.A1 == 0) goto L_ReadSize;
            c.V0 = 0x8;
        // Walks the nodes through the link word at offset 0 of each, writing 8 to +50 of every
        // node until a zero link ends the chain.
        L_HidePrims:
            Interrupts.Poll(c, m);
            psm.WriteU16(c.A1 + 50, (ushort)(c.V0));
            c.A1 = psm.ReadU32(c.A1);
            if (c.A1 != 0) goto L_HidePrims;
        L_ReadSize:
            c.A0 = psm.ReadU32(c.S0 + 124);
            c.V0 = psm.ReadU8(c.A0);
            psm.WriteU16(c.S0 + 128, (ushort)(c.V0));
            c.V0 = psm.ReadU32(c.S0 + 124);
            c.V1 = psm.ReadU8(c.A0 + 1);
            c.V0 = c.V0 + 2;
            psm.WriteU32(c.S0 + 124, c.V0);
            psm.WriteU16(c.S0 + 130, (ushort)(c.V1));
            goto L_Return;
        L_801AC2B8:
            c.A0 = c.SP + 32;
            c.A1 = 0x0;
            c.A2 = 0x0;
            c.V0 = 0x180;
            psm.WriteU16(c.SP + 34, (ushort)(c.V0));
            c.V0 = 0x40;
            psm.WriteU16(c.SP + 32, (ushort)0);
            psm.WriteU16(c.SP + 36, (ushort)(c.V0));
            c.V0 = psm.ReadU16(c.S0 + 130);
            c.A3 = 0x0;
            psm.WriteU16(c.SP + 38, (ushort)(c.V0));
            c.RA = 0x801AC2E8;
            SoTN_main.ClearImage(c, m);
            // Recomputes the node address from the index at +100 with the same 52-byte stride. A2
            // counts nodes, so the first, the second and the later ones are set up differently.
            c.V1 = psm.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.A1 = c.V0 + c.V1;
            c.A2 = 0x0;
            if (c.A1 == 0) goto L_NextState;
            c.A0 = 0x80;
        L_SetupPrim:
            Interrupts.Poll(c, m);
            c.V0 = 0x3;
            // Node 0 is placed with its corner at the entity position minus half of each size, and
            // its bytes at +24 and +25 take the sizes. With x 128 and width 96, the corner x is
            // 80.
            if (c.A2 != 0) goto L_SetupBorder;
            c.V0 = 0x6;
            psm.WriteU8(c.A1 + 7, (byte)(c.V0));
            c.V0 = 0x10;
            psm.WriteU16(c.A1 + 26, (ushort)(c.V0));
            c.V0 = psm.ReadU16(c.S0 + 128);
            c.V1 = psm.ReadU16(c.S0 + 2);
            c.V0 = c.V0 >> 1;
            c.V1 = c.V1 - c.V0;
            psm.WriteU16(c.A1 + 8, (ushort)(c.V1));
            c.V0 = psm.ReadU16(c.S0 + 130);
            c.V1 = psm.ReadU16(c.S0 + 6);
            psm.WriteU8(c.A1 + 12, (byte)0);
            psm.WriteU8(c.A1 + 13, (byte)(c.A0));
            c.V0 = c.V0 >> 1;
            c.V1 = c.V1 - c.V0;
            psm.WriteU16(c.A1 + 10, (ushort)(c.V1));
            c.V0 = psm.ReadU8(c.S0 + 128);
            psm.WriteU8(c.A1 + 24, (byte)(c.V0));
            c.V1 = psm.ReadU8(c.S0 + 130);
            c.V0 = 0x1A1;
            psm.WriteU16(c.A1 + 14, (ushort)(c.V0));
            c.V0 = 0x1FD;
            psm.WriteU16(c.A1 + 38, (ushort)(c.V0));
            c.V0 = 0x8;
            psm.WriteU16(c.A1 + 50, (ushort)(c.V0));
            psm.WriteU8(c.A1 + 25, (byte)(c.V1));
            goto L_NextPrim;
        L_SetupBorder:
            psm.WriteU8(c.A1 + 7, (byte)(c.V0));
            c.V1 = psm.ReadU16(c.S0 + 128);
            c.V0 = psm.ReadU16(c.S0 + 2);
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 - 4;
            psm.WriteU16(c.A1 + 32, (ushort)(c.V0));
            psm.WriteU16(c.A1 + 8, (ushort)(c.V0));
            c.V1 = psm.ReadU16(c.S0 + 128);
            c.V0 = psm.ReadU16(c.S0 + 2);
            psm.WriteU8(c.A1 + 40, (byte)0);
            psm.WriteU8(c.A1 + 28, (byte)0);
            psm.WriteU8(c.A1 + 16, (byte)0);
            psm.WriteU8(c.A1 + 4, (byte)0);
            psm.WriteU8(c.A1 + 41, (byte)0);
            psm.WriteU8(c.A1 + 29, (byte)0);
            psm.WriteU8(c.A1 + 17, (byte)0);
            psm.WriteU8(c.A1 + 5, (byte)0);
            psm.WriteU8(c.A1 + 42, (byte)0);
            psm.WriteU8(c.A1 + 30, (byte)0);
            psm.WriteU8(c.A1 + 18, (byte)0);
            psm.WriteU8(c.A1 + 6, (byte)0);
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 4;
            psm.WriteU16(c.A1 + 44, (ushort)(c.V0));
            psm.WriteU16(c.A1 + 20, (ushort)(c.V0));
            c.V0 = 0x1;
            // Node 1 sits 4 above the box and gets 0x80 in +6, +18, +30 and +42. Nodes 2 and later
            // sit 4 below and get 0x80 in +5, +17, +29 and +41; with y 100 and height 16 these are
            // 88 and 112.
            if (c.A2 != c.V0) goto L_BorderBottom;
            c.V1 = psm.ReadU16(c.S0 + 130);
            c.V0 = psm.ReadU16(c.S0 + 6);
            psm.WriteU8(c.A1 + 42, (byte)(c.A0));
            psm.WriteU8(c.A1 + 30, (byte)(c.A0));
            psm.WriteU8(c.A1 + 18, (byte)(c.A0));
            psm.WriteU8(c.A1 + 6, (byte)(c.A0));
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 - 4;
            goto L_BorderY;
        L_BorderBottom:
            c.V1 = psm.ReadU16(c.S0 + 130);
            c.V0 = psm.ReadU16(c.S0 + 6);
            psm.WriteU8(c.A1 + 41, (byte)(c.A0));
            psm.WriteU8(c.A1 + 29, (byte)(c.A0));
            psm.WriteU8(c.A1 + 17, (byte)(c.A0));
            psm.WriteU8(c.A1 + 5, (byte)(c.A0));
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 4;
        L_BorderY:
            psm.WriteU16(c.A1 + 46, (ushort)(c.V0));
            psm.WriteU16(c.A1 + 34, (ushort)(c.V0));
            psm.WriteU16(c.A1 + 22, (ushort)(c.V0));
            psm.WriteU16(c.A1 + 10, (ushort)(c.V0));
            c.V0 = 0x1FC;
            psm.WriteU16(c.A1 + 38, (ushort)(c.V0));
            c.V0 = 0x11;
            psm.WriteU16(c.A1 + 50, (ushort)(c.V0));
        L_NextPrim:
            c.A1 = psm.ReadU32(c.A1);
            if (c.A1 == 0) goto L_PrimsDone;
            c.A2 = c.A2 + 0x1;
            goto L_SetupPrim;
        L_PrimsDone:
            c.A2 = c.A2 + 0x1;
        L_NextState:
            c.V0 = psm.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 0x1;
            goto L_SetState;
        L_801AC494:
            c.V0 = psm.ReadU16(c.S0 + 128);
            c.V1 = psm.ReadU16(c.S0 + 130);
            c.V0 = c.V0 >> 1;
            long byteCount = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)byteCount;
            c.HI = (uint)(byteCount >> 32);
            c.S2 = 0x80080000;
            c.S2 = c.S2 - 4124;
            c.S1 = c.S2;
            c.A0 = psm.ReadU32(c.S0 + 124);
            c.A2 = 0x0;
            c.V0 = c.LO;
            psm.WriteU16(c.SP + 40, (ushort)0);
            if ((int)c.V0 <= 0) goto L_TextStart;
        L_ClearBuffer:
            Interrupts.Poll(c, m);
            psm.WriteU8(c.S1, (byte)0);
            c.V0 = psm.ReadU16(c.S0 + 128);
            c.V1 = psm.ReadU16(c.S0 + 130);
            c.V0 = c.V0 >> 1;
            long byteLimit = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)byteLimit;
            c.HI = (uint)(byteLimit >> 32);
            c.A2 = c.A2 + 0x1;
            c.V0 = c.LO;
            c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
            if (c.V0 == 0) goto L_BufferCleared;
            c.S1 = c.S1 + 0x1;
            goto L_ClearBuffer;
        L_BufferCleared:
            c.S1 = c.S1 + 0x1;
            c.S1 = c.S2;
        L_TextStart:
            c.S3 = 0x1;
        L_NextChar:
            Interrupts.Poll(c, m);
            c.V0 = psm.ReadU8(c.A0);
            c.A1 = 0x0;
            if (c.V0 == 0) goto L_TextDone;
            c.A1 = c.SP + 40;
            if (c.V0 != c.S3) goto L_BlitChar;
            c.V0 = psm.ReadU16(c.S0 + 128);
            c.A0 = c.A0 + 0x1;
            psm.WriteU16(c.SP + 40, (ushort)0);
            c.V0 = c.V0 << 3;
            c.S1 = c.S2 + c.V0;
            goto L_NextChar;
        L_BlitChar:
            c.A3 = psm.ReadU16(c.S0 + 128);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 0x801AC534;
            RBO6_BlitChar(c, m);
            c.A0 = c.V0;
            goto L_NextChar;
        L_TextDone:
            c.A0 = c.S2;
            c.V0 = 0x180;
            psm.WriteU32(c.SP + 16, c.V0);
            c.V0 = psm.ReadU16(c.S0 + 128);
            c.A2 = 0x0;
            psm.WriteU32(c.SP + 20, c.V0);
            c.V0 = psm.ReadU16(c.S0 + 130);
            c.A3 = 0x0;
            psm.WriteU32(c.SP + 24, c.V0);
            c.RA = 0x801AC564;
            SoTN_main.LoadTPage(c, m);
            goto L_ResetTimer;
        L_801AC56C:
            c.V0 = psm.ReadU16(c.S0 + 134);
            c.V1 = psm.ReadU32(c.S0 + 100);
            c.V0 = c.V0 + 0x1;
            psm.WriteU16(c.S0 + 134, (ushort)(c.V0));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At = c.At + c.V0;
            c.A1 = psm.ReadU32(c.At + 28652);
            c.A2 = 0x0;
            if (c.A1 == 0) goto L_CheckOpened;
        L_OpenPrim:
            Interrupts.Poll(c, m);
            if (c.A2 != 0) goto L_OpenBorder;
            // The spread is (height + 8) * count / 8, rounded toward zero, so height 16 and count
            // 4 give 12. The top bar's lower y values become its top plus the spread, and its
            // bytes at +6 and +18 drop by 0x10.
            c.V0 = psm.ReadU16(c.S0 + 130);
            c.V1 = psm.ReadU16(c.S0 + 134);
            c.V0 = c.V0 + 0x8;
            long topSpread = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)topSpread;
            c.HI = (uint)(topSpread >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 < 0) c.V0 = c.V0 + 7;
            c.V0 = (uint)((int)(c.V0) >> 3);
            c.V1 = psm.ReadU16(c.A1 + 10);
            c.A0 = psm.ReadU8(c.A1 + 18);
            c.V1 = c.V1 + c.V0;
            c.A0 = c.A0 - 0x10;
            psm.WriteU16(c.A1 + 46, (ushort)(c.V1));
            psm.WriteU16(c.A1 + 34, (ushort)(c.V1));
            psm.WriteU8(c.A1 + 18, (byte)(c.A0));
            psm.WriteU8(c.A1 + 6, (byte)(c.A0));
            goto L_NextOpenPrim;
        L_OpenBorder:
            c.V0 = psm.ReadU16(c.S0 + 130);
            c.V1 = psm.ReadU16(c.S0 + 134);
            c.V0 = c.V0 + 0x8;
            long borderSpread = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)borderSpread;
            c.HI = (uint)(borderSpread >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 < 0) c.V0 = c.V0 + 7;
            c.V0 = (uint)((int)(c.V0) >> 3);
            c.V1 = psm.ReadU16(c.A1 + 34);
            c.A0 = psm.ReadU8(c.A1 + 41);
            c.V1 = c.V1 - c.V0;
            c.A0 = c.A0 - 0x10;
            psm.WriteU16(c.A1 + 22, (ushort)(c.V1));
            psm.WriteU16(c.A1 + 10, (ushort)(c.V1));
            psm.WriteU8(c.A1 + 41, (byte)(c.A0));
            psm.WriteU8(c.A1 + 29, (byte)(c.A0));
        L_NextOpenPrim:
            c.A1 = psm.ReadU32(c.A1);
            if (c.A1 == 0) goto L_OpenPrimsDone;
            c.A2 = c.A2 + 0x1;
            goto L_OpenPrim;
        L_OpenPrimsDone:
            c.A2 = c.A2 + 0x1;
        L_CheckOpened:
            c.V1 = psm.ReadU16(c.S0 + 134);
            c.V0 = 0x8;
            if (c.V1 != c.V0) goto L_Return;
        L_ResetTimer:
            c.V0 = psm.ReadU16(c.S0 + 44);
            psm.WriteU16(c.S0 + 134, (ushort)0);
            c.V0 = c.V0 + 0x1;
        L_SetState:
            psm.WriteU16(c.S0 + 44, (ushort)(c.V0));
            goto L_Return;
        L_801AC670:
            c.V1 = psm.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At = c.At + c.V0;
            psm.WriteU16(c.At + 28702, (ushort)0);
            c.V0 = psm.ReadU16(c.S0 + 134);
            c.V0 = c.V0 + 0x1;
            psm.WriteU16(c.S0 + 134, (ushort)(c.V0));
            c.V1 = psm.ReadU16(c.S0 + 134);
            c.V0 = psm.ReadU16(c.S0 + 48);
            c.V0 = (c.V0 < c.V1) ? 1u : 0u;
            if (c.V0 == 0) goto L_Return;
            c.A0 = c.S0;
            c.RA = 0x801AC6C8;
            DestroyEntity_rbo6(c, m);
        L_Return:
            c.RA = psm.ReadU32(c.SP + 72);
            c.S3 = psm.ReadU32(c.SP + 68);
            c.S2 = psm.ReadU32(c.SP + 64);
            c.S1 = psm.ReadU32(c.SP + 60);
            c.S0 = psm.ReadU32(c.SP + 56);
            c.SP = (c.SP + 80);
        }

        /// <summary>
        /// Check Collider Offsets
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_CheckColliderOffsets(CpuContext c, IMemory m) {
            PSMemory psm = (PSMemory)m;
            // Takes in A0 a list of signed halfword pairs ended by 0xFF, and in A1 a flag whose
            // low byte chooses whether the first value of each pair is added or subtracted. S1
            // collects one bit per pair.
            c.SP = (c.SP - 88);
            psm.WriteU32(c.SP + 72, c.S0);
            c.S0 = c.A0;
            psm.WriteU32(c.SP + 76, c.S1);
            c.S1 = 0x0;
            psm.WriteU32(c.SP + 80, c.S2);
            c.S2 = c.A1;
            c.V0 = 0xFF;
            psm.WriteU32(c.SP + 84, c.RA);
            // Enters at the end test, so a list holding only the marker returns 0.
            goto L_CheckEnd;
        L_NextOffset:
            Interrupts.Poll(c, m);
            // Earlier results shift up before each pair is tested, so the first pair ends in the
            // highest used bit. Only the low 8 bits are returned, so bits from more than eight
            // pairs are lost.
            c.S1 = c.S1 << 1;
            if (c.V0 == 0) goto L_Subtract;
            // The x to probe is the halfword at +2 of the object addressed by the word at
            // 0x80070000 minus 15432. The first value is added when the flag is nonzero and
            // subtracted when it is zero.
            c.V0 = 0x80070000;
            c.V0 = psm.ReadU32(c.V0 - 15432);
            c.V0 = psm.ReadU16(c.V0 + 2);
            c.S0 = c.S0 + 0x2;
            c.V0 = c.V0 + c.A0;
            goto L_Probe;
        L_Subtract:
            c.V0 = 0x80070000;
            c.V0 = psm.ReadU32(c.V0 - 15432);
            c.V1 = psm.ReadU16(c.S0);
            c.V0 = psm.ReadU16(c.V0 + 2);
            c.S0 = c.S0 + 0x2;
            c.V0 = c.V0 - c.V1;
        L_Probe:
            c.A0 = c.V0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)(c.A0) >> 16);
            c.V0 = 0x80070000;
            c.V0 = psm.ReadU32(c.V0 - 15432);
            c.A2 = c.SP + 16;
            c.A1 = psm.ReadU16(c.V0 + 6);
            c.V0 = psm.ReadU16(c.S0);
            c.A3 = 0x0;
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 16;
            // The routine whose address is stored at 0x80040000 minus 14404 fills the buffer at
            // SP+16, and bit 0 of its first word sets the new low bit of S1.
            c.V0 = 0x80040000;
            c.V0 = psm.ReadU32(c.V0 - 14404);
            c.A1 = (uint)((int)(c.A1) >> 16);
            c.RA = 0x801AC78C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = psm.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 0x1;
            c.S0 = c.S0 + 0x2;
            if (c.V0 == 0) goto L_Advance;
            c.S1 = c.S1 | 0x1;
        L_Advance:
            c.V0 = 0xFF;
        L_CheckEnd:
            c.V1 = (uint)(short)psm.ReadU16(c.S0);
            c.A0 = psm.ReadU16(c.S0);
            c.V0 = c.S2 & 0xFF;
            if (c.V1 != 0xFF) goto L_NextOffset;
            c.V0 = c.S1 & 0xFF;
            c.RA = psm.ReadU32(c.SP + 84);
            c.S2 = psm.ReadU32(c.SP + 80);
            c.S1 = psm.ReadU32(c.SP + 76);
            c.S0 = psm.ReadU32(c.SP + 72);
            c.SP = (c.SP + 88);
        }

        /// <summary>
        /// Entity UNKNOWN
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_EntityUnkId13(CpuContext c, IMemory m) {
            PSMemory psm = (PSMemory)m;
            c.SP = (c.SP - 32);
            psm.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            psm.WriteU32(c.SP + 24, c.RA);
            psm.WriteU32(c.SP + 20, c.S1);
            // A value of 0 at +44 runs setup and then the update in the same call, 1 runs only the
            // update, and any other value returns.
            c.V1 = psm.ReadU16(c.S0 + 44);
            c.V0 = 0x1;
            if (c.V1 == 0) goto L_Init;
            if (c.V1 != c.V0) goto L_Return;
            goto L_Update;
        L_Init:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 1284;
            c.RA = 0x801AC81C;
            RBO6_InitializeEntity(c, m);
            c.V0 = psm.ReadU32(c.S0 + 128);
            c.V0 = psm.ReadU16(c.V0 + 38);
            psm.WriteU16(c.S0 + 140, (ushort)(c.V0));
        L_Update:
            c.V0 = psm.ReadU8(c.S0 + 124);
            c.V1 = c.V0 + 0x1;
            c.V0 = (c.V0 < 5) ? 1u : 0u;
            psm.WriteU8(c.S0 + 124, (byte)(c.V1));
            if (c.V0 != 0) goto L_FollowParent;
            // RBO6_AllocEntity gets 0x80080000 minus 10152 and an address 6016 bytes past it. A
            // zero result skips the spawn, but the counter is still reset.
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801AC858;
            RBO6_AllocEntity(c, m);
            c.S1 = c.V0;
            c.A0 = 0x2;
            if (c.S1 == 0) goto L_ResetTimer;
            // The new entity is built from this one with 2 in A0, then gets 2 at +38, a fixed
            // address at +40 and a copy of this entity's +48.
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 0x801AC870;
            RBO6_CreateEntityFromEntity(c, m);
            c.V0 = 0x2;
            psm.WriteU16(c.S1 + 38, (ushort)(c.V0));
            c.V0 = 0x801B0000;
            c.V0 = c.V0 - 21656;
            psm.WriteU32(c.S1 + 40, c.V0);
            c.V0 = psm.ReadU16(c.S0 + 48);
            psm.WriteU16(c.S1 + 48, (ushort)(c.V0));
        L_ResetTimer:
            psm.WriteU8(c.S0 + 124, (byte)0);
        L_FollowParent:
            c.V0 = psm.ReadU32(c.S0 + 128);
            c.V1 = psm.ReadU32(c.S0 + 128);
            c.V0 = psm.ReadU16(c.V0 + 2);
            psm.WriteU16(c.S0 + 2, (ushort)(c.V0));
            c.V0 = psm.ReadU16(c.V1 + 6);
            c.V1 = psm.ReadU32(c.S0 + 128);
            psm.WriteU16(c.S0 + 6, (ushort)(c.V0));
            c.V1 = psm.ReadU16(c.V1 + 38);
            c.V0 = psm.ReadU16(c.S0 + 140);
            if (c.V1 == c.V0) goto L_Return;
            c.A0 = c.S0;
            c.RA = 0x801AC8D0;
            DestroyEntity_rbo6(c, m);
        L_Return:
            c.RA = psm.ReadU32(c.SP + 24);
            c.S1 = psm.ReadU32(c.SP + 20);
            c.S0 = psm.ReadU32(c.SP + 16);
            c.SP = (c.SP + 32);
        }
    }
}
