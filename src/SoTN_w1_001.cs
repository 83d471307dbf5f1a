using System;
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

using FnPtr = System.Func<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory, uint>;
#pragma warning disable CS0168
#pragma warning disable CS0162
#pragma warning disable CS0219

namespace Recompiled
{
    /// <summary>
    /// Each routine takes arguments in c.A0 to c.A3, returns in c.V0 and keeps the stack in c.SP
    /// balanced. Saved S registers and RA are spilled to the frame and reloaded before returning.
    /// </summary>
    public static class SoTN_w1_001
    {
        /// <summary>
        /// Clears one entity. If bit 0x800000 of word +52 is set, it first calls the routine from
        /// the -14412 slot with word +100. It then zeroes 47 words (188 bytes) from A0. The call
        /// has to come first because +100 lies inside the cleared range.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_w1_001(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 24;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20, c.RA);
            c.V0 = memory.ReadU32(c.S0 + 52);
            c.V1 = 8388608;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0)
            {
                c.V0 = 2147745792;
                c.V0 = memory.ReadU32(c.V0 - 14412);
                c.A0 = memory.ReadU32(c.S0 + 100);
                c.RA = 2149048396;
                Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = c.S0;
            c.A1 = 47;
            c.V1 = 0;
            // V1 runs 0 to 46, so exactly 47 words are zeroed.
            while (true)
            {
            Interrupts.Poll(c, m);
                memory.WriteU32(c.A0, 0);
                c.V1 = c.V1 + 1;
                c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
                if (c.V0 == 0) break;
                c.A0 = c.A0 + 4;
            }
            c.A0 = c.A0 + 4;
            c.RA = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Copies 384 halfwords for palette index A0 into one of two 768-byte slots chosen by the
        /// -8204 global, then uploads. A zero table entry skips both the copy and the upload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadWeaponPalette_w1_001(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 32;
            c.V1 = 2149056512;
            c.V1 = memory.ReadU32(c.V1 - 8204);
            c.A0 = c.A0 << 2;
            memory.WriteU32(c.SP + 24, c.RA);
            c.At = 2149056512;
            c.At = c.At + c.A0;
            c.A1 = memory.ReadU32(c.At - 8212);
            // The slot offset is global * 3 << 8 = global * 768. Global 1 lands 768 bytes after
            // the base, the size of one copy.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 8;
            c.V1 = 2147942400;
            c.V1 = c.V1 - 4660;
            if (c.A1 == 0)
            {
                c.V1 = c.V0 + c.V1;
            }
            else
            {
                c.V1 = c.V0 + c.V1;
                c.A0 = 0;
                while (true)
                {
                Interrupts.Poll(c, m);
                    c.V0 = memory.ReadU16(c.A1);
                    c.A1 = c.A1 + 2;
                    c.A0 = c.A0 + 1;
                    memory.WriteU16(c.V1, (ushort)c.V0);
                    c.V0 = (uint)((int)c.A0 < 384 ? 1 : 0);
                    if (c.V0 == 0) break;
                    c.V1 = c.V1 + 2;
                }
                c.V1 = c.V1 + 2;
                // The LoadImage rect at SP+16 is x 0, y 241, width 256, height 3. 256 * 3 = 768
                // halfwords, two 384-entry slots. The source is the base, not the slot, so each
                // upload sends both slots.
                c.V0 = 256;
                memory.WriteU16(c.SP + 20, (ushort)c.V0);
                c.V0 = 3;
                memory.WriteU16(c.SP + 22, (ushort)c.V0);
                c.V0 = 241;
                c.A0 = c.SP + 16;
                c.A1 = 2147942400;
                c.A1 = c.A1 - 4660;
                memory.WriteU16(c.SP + 16, (ushort)0);
                memory.WriteU16(c.SP + 18, (ushort)c.V0);
                c.RA = 2149048584;
                SoTN_main.LoadImage(c, m);
            }
            c.RA = memory.ReadU32(c.SP + 24);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Writes A0 into word +64 of the structure from -14456, or +72 when the -8204 global is
        /// non-zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank1_w1_001(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.V1 = 2147745792;
            c.V1 = memory.ReadU32(c.V1 - 14456);
            c.V0 = 2149056512;
            c.V0 = memory.ReadU32(c.V0 - 8204);
            if (c.V0 == 0)
            {
                c.V1 = c.V1 + 64;
            }
            else
            {
                c.V1 = c.V1 + 64;
                c.V1 = c.V1 + 8;
            }
            memory.WriteU32(c.V1, c.A0);
        }
        /// <summary>
        /// Writes A0 into word +68, or +76 when the -8204 global is non-zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank2_w1_001(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.V1 = 2147745792;
            c.V1 = memory.ReadU32(c.V1 - 14456);
            c.V0 = 2149056512;
            c.V0 = memory.ReadU32(c.V0 - 8204);
            if (c.V0 == 0)
            {
                c.V1 = c.V1 + 68;
            }
            else
            {
                c.V1 = c.V1 + 68;
                c.V1 = c.V1 + 8;
            }
            memory.WriteU32(c.V1, c.A0);
        }
        /// <summary>
        /// Sets byte +172 of the entity at -15432 to A0 and clears halfwords +80 and +82 so its
        /// timing restarts from zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponAnimation_w1_001(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = memory.ReadU32(c.V0 - 15432);
            memory.WriteU8(c.V0 + 172, (byte)c.A0);
            c.V0 = 2147942400;
            c.V0 = memory.ReadU32(c.V0 - 15432);
            memory.WriteU16(c.V0 + 82, (ushort)0);
            memory.WriteU16(c.V0 + 80, (ushort)0);
        }
        /// <summary>
        /// Moves word +8 toward zero by A0 without crossing it. For example, -0x3000 with A0 0x1000
        /// becomes -0x2000, while -0x800 would become +0x800 and ends as 0 instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateX_w1_001(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.V1 = 2147942400;
            c.V1 = memory.ReadU32(c.V1 - 15432);
            c.V0 = memory.ReadU32(c.V1 + 8);
            if ((int)c.V0 < 0)
            {
                c.V0 = c.A0 + c.V0;
                if ((int)c.V0 <= 0)
                {
                    memory.WriteU32(c.V1 + 8, c.V0);
                    return;
                }
                memory.WriteU32(c.V1 + 8, c.V0);
                memory.WriteU32(c.V1 + 8, 0);
                return;
            }
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0)
            {
                memory.WriteU32(c.V1 + 8, c.V0);
                return;
            }
            memory.WriteU32(c.V1 + 8, c.V0);
            memory.WriteU32(c.V1 + 8, 0);
        }
        /// <summary>
        /// Works the same as DecelerateX, applied to word +12.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateY_w1_001(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.V1 = 2147942400;
            c.V1 = memory.ReadU32(c.V1 - 15432);
            c.V0 = memory.ReadU32(c.V1 + 12);
            if ((int)c.V0 < 0)
            {
                c.V0 = c.A0 + c.V0;
                if ((int)c.V0 <= 0)
                {
                    memory.WriteU32(c.V1 + 12, c.V0);
                    return;
                }
                memory.WriteU32(c.V1 + 12, c.V0);
                memory.WriteU32(c.V1 + 12, 0);
                return;
            }
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0)
            {
                memory.WriteU32(c.V1 + 12, c.V0);
                return;
            }
            memory.WriteU32(c.V1 + 12, c.V0);
            memory.WriteU32(c.V1 + 12, 0);
        }
        /// <summary>
        /// Stores A0 into word +8, negated only when halfword +20 is exactly 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpeedX_w1_001(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.A1 = 2147942400;
            c.A1 = memory.ReadU32(c.A1 - 15432);
            c.V1 = memory.ReadU16(c.A1 + 20);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.A0 = 0 - c.A0;
            }
            memory.WriteU32(c.A1 + 8, c.A0);
        }
        /// <summary>
        /// A0 0 calls the fixed routine with the block at 16280. A0 1 calls it only when halfword
        /// 12136 is non-zero and then clears that halfword. Other values do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntityWeapon_w1_001(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 24;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            if (c.S0 != 0)
            {
                memory.WriteU32(c.SP + 20, c.RA);
            }
            else
            {
                memory.WriteU32(c.SP + 20, c.RA);
                c.A0 = 2147942400;
                c.A0 = c.A0 + 16280;
                c.RA = 2149048940;
                Dispatcher.Call(c, m, 2149048340);
            }
            c.V0 = 1;
            if (c.S0 == c.V0)
            {
                c.S0 = 2147942400;
                c.S0 = c.S0 + 12136;
                c.V0 = memory.ReadU16(c.S0);
                if (c.V0 != 0)
                {
                    c.A0 = 2147942400;
                    c.A0 = c.A0 + 16280;
                    c.RA = 2149048992;
                    Dispatcher.Call(c, m, 2149048340);
                    memory.WriteU16(c.S0, (ushort)0);
                }
            }
            c.RA = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Fills the buffer at SP+16 through the -14384 routine, passing the -8204 global and
        /// signed halfword +174. The buffer ends at SP+72, where S0 is saved, so the routine may
        /// write at most 56 bytes. Mode A1 0 or 1 copies seven fields and then calls -14332 with
        /// the entity. Mode 2 copies only +64. Any other mode copies nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponProperties_w1_001(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 88;
            memory.WriteU32(c.SP + 72, c.S0);
            c.S0 = c.A0;
            c.A0 = 2149056512;
            c.A0 = memory.ReadU32(c.A0 - 8204);
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14384);
            memory.WriteU32(c.SP + 76, c.S1);
            c.S1 = c.A1;
            memory.WriteU32(c.SP + 80, c.RA);
            c.A2 = (uint)(short)memory.ReadU16(c.S0 + 174);
            c.A1 = c.SP + 16;
            c.RA = 2149049068;
            Dispatcher.Call(c, m, c.V0);
            if ((int)c.S1 < 0)
            {
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 2;
                }
                else
                {
                    c.V0 = 2;
                    if (c.S1 != c.V0) goto L1;
                    goto L0;
                }
                // The buffer-to-entity map is 24→64, 28→66, 56→60, byte 42→73, 54→88, 58→106 and
                // 64→50.
                c.V0 = memory.ReadU16(c.SP + 24);
                memory.WriteU16(c.S0 + 64, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.SP + 28);
                memory.WriteU16(c.S0 + 66, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.SP + 56);
                memory.WriteU16(c.S0 + 60, (ushort)c.V0);
                c.V0 = memory.ReadU8(c.SP + 42);
                memory.WriteU8(c.S0 + 73, (byte)c.V0);
                c.V0 = memory.ReadU16(c.SP + 54);
                memory.WriteU16(c.S0 + 88, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.SP + 58);
                memory.WriteU16(c.S0 + 106, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.SP + 64);
                memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = 2147745792;
                c.V0 = memory.ReadU32(c.V0 - 14332);
                c.A0 = c.S0;
                c.RA = 2149049204;
                Dispatcher.Call(c, m, c.V0);
                goto L1;
                L0:
                c.V0 = memory.ReadU16(c.SP + 24);
                memory.WriteU16(c.S0 + 64, (ushort)c.V0);
            }
            // +60 is tested after the copy, so a 4 just copied in forces +64 to 255.
            L1:
            c.V1 = memory.ReadU16(c.S0 + 60);
            c.V0 = 4;
            if (c.V1 != c.V0)
            {
                c.V0 = 255;
            }
            else
            {
                c.V0 = 255;
                memory.WriteU16(c.S0 + 64, (ushort)c.V0);
            }
            c.RA = memory.ReadU32(c.SP + 80);
            c.S1 = memory.ReadU32(c.SP + 76);
            c.S0 = memory.ReadU32(c.SP + 72);
            c.SP = c.SP + 88;
        }
        /// <summary>
        /// Runs every frame for the 4-piece effect. It follows the player, checks the timing
        /// window, sets up pieces on the first step, picks a mode, lays the pieces out and
        /// optionally turns them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponAttack_w1_001(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 104;
            memory.WriteU32(c.SP + 92, c.S7);
            c.S7 = c.A0;
            memory.WriteU32(c.SP + 100, c.RA);
            memory.WriteU32(c.SP + 96, c.FP);
            memory.WriteU32(c.SP + 88, c.S6);
            memory.WriteU32(c.SP + 84, c.S5);
            memory.WriteU32(c.SP + 80, c.S4);
            memory.WriteU32(c.SP + 76, c.S3);
            memory.WriteU32(c.SP + 72, c.S2);
            memory.WriteU32(c.SP + 68, c.S1);
            memory.WriteU32(c.SP + 64, c.S0);
            // param = (halfword +48 & 0x7FFF) >> 8, so 0x8305 gives 3. Records are 16 bytes, so
            // record 3 starts 48 bytes in. The param is kept at SP+16 for every mode and param-4
            // check below.
            c.V1 = memory.ReadU16(c.S7 + 48);
            c.V0 = 2147942400;
            c.V0 = memory.ReadU32(c.V0 + 13272);
            c.V1 = c.V1 & 32767;
            // Position words 13272 and 13276 and facing 13292 are copied every frame, so the
            // layout below follows the player.
            memory.WriteU32(c.S7, c.V0);
            c.V0 = 2147942400;
            c.V0 = memory.ReadU32(c.V0 + 13276);
            c.V1 = c.V1 >> 8;
            memory.WriteU32(c.S7 + 4, c.V0);
            c.V0 = 2147942400;
            c.V0 = memory.ReadU16(c.V0 + 13292);
            c.A0 = c.V1 << 4;
            memory.WriteU16(c.S7 + 20, (ushort)c.V0);
            c.V0 = 2149056512;
            c.V0 = c.V0 - 8380;
            c.S0 = c.A0 + c.V0;
            c.A1 = 2147942400;
            c.A1 = memory.ReadU8(c.A1 + 13444);
            c.A0 = memory.ReadU8(c.S0 + 12);
            // The entity stays alive only while record byte +12 <= counter 13444 < byte +12 + 7
            // and halfword 12134 is non-zero. Failing any of these reaches L0 and destroys it. For
            // example, a start of 20 keeps it for counter values 20 to 26.
            c.V0 = (uint)(c.A1 < c.A0 ? 1 : 0);
            if (c.V0 != 0)
            {
                memory.WriteU16(c.SP + 16, (ushort)c.V1);
            }
            else
            {
                memory.WriteU16(c.SP + 16, (ushort)c.V1);
                c.V0 = c.A0 + 7;
                c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 2147942400;
                    c.V0 = memory.ReadU16(c.V0 + 12134);
                    if (c.V0 != 0)
                    {
                        c.V0 = memory.ReadU16(c.S7 + 44);
                        if (c.V0 != 0)
                        {
                            c.A0 = 4;
                        }
                        else
                        {
                            c.A0 = 4;
                            c.V0 = 2147745792;
                            c.V0 = memory.ReadU32(c.V0 - 14408);
                            c.A1 = 4;
                            c.RA = 2149049480;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = c.V0 << 16;
                            c.V1 = (uint)((int)c.V0 >> 16);
                            c.V0 = 4294967295;
                            // The low 16 bits are sign-extended, and a result of -1 means no
                            // pieces were obtained. -1 is still stored at +100 before the entity
                            // is destroyed at L0.
                            if (c.V1 == c.V0)
                            {
                                memory.WriteU32(c.S7 + 100, c.V1);
                                goto L0;
                            }
                            memory.WriteU32(c.S7 + 100, c.V1);
                            // The slot index is scaled to a 52-byte stride: v*3 << 2 = 12v, plus v
                            // = 13v, << 2 = 52v. Index 2 therefore starts 104 bytes in. The same
                            // stride is used after L8, in func_ptr_80170004 and at its L2.
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V1 = 2148007936;
                            c.V1 = c.V1 + 28652;
                            c.S2 = c.V0 + c.V1;
                            c.S3 = 0;
                            c.T2 = 26;
                            c.A3 = 128;
                            c.A2 = 160;
                            c.T0 = 2149056512;
                            c.T0 = c.T0 - 8272;
                            c.T1 = c.T0 + 1;
                            c.V1 = c.S3 << 2;
                            while (true)
                            {
                            Interrupts.Poll(c, m);
                                // Piece i gets 4i - 128 in bytes +13 and +25, and 4(i+1) - 128 in
                                // bytes +37 and +49, cut to a byte. Piece 0 spans 128 to 132 and
                                // piece 3 spans 140 to 144, so the four pieces stack as
                                // consecutive 4-row strips. Bytes +12 and +36 hold 128, and +24
                                // and +48 hold 160.
                                c.V1 = c.V1 - 128;
                                c.A1 = c.S3 + 1;
                                c.V0 = c.A1 << 2;
                                c.A0 = memory.ReadU16(c.S0 + 8);
                                c.V0 = c.V0 - 128;
                                memory.WriteU8(c.S2 + 25, (byte)c.V1);
                                memory.WriteU8(c.S2 + 13, (byte)c.V1);
                                c.V1 = c.S3 << 1;
                                memory.WriteU8(c.S2 + 49, (byte)c.V0);
                                memory.WriteU8(c.S2 + 37, (byte)c.V0);
                                c.V0 = c.V1 + c.T0;
                                memory.WriteU16(c.S2 + 26, (ushort)c.T2);
                                memory.WriteU8(c.S2 + 36, (byte)c.A3);
                                memory.WriteU8(c.S2 + 12, (byte)c.A3);
                                memory.WriteU8(c.S2 + 48, (byte)c.A2);
                                memory.WriteU8(c.S2 + 24, (byte)c.A2);
                                memory.WriteU16(c.S2 + 14, (ushort)c.A0);
                                // Colour bytes +4 to +6 come from table entry 2i and +28 to +30
                                // from entry 2i+1. Bytes +16 to +18 and +40 to +42 are zeroed.
                                c.V0 = memory.ReadU8(c.V0);
                                c.V1 = c.V1 + c.T1;
                                memory.WriteU8(c.S2 + 6, (byte)c.V0);
                                memory.WriteU8(c.S2 + 5, (byte)c.V0);
                                memory.WriteU8(c.S2 + 4, (byte)c.V0);
                                c.V0 = memory.ReadU8(c.V1);
                                c.S3 = c.A1;
                                memory.WriteU8(c.S2 + 42, (byte)0);
                                memory.WriteU8(c.S2 + 41, (byte)0);
                                memory.WriteU8(c.S2 + 40, (byte)0);
                                memory.WriteU8(c.S2 + 18, (byte)0);
                                memory.WriteU8(c.S2 + 17, (byte)0);
                                memory.WriteU8(c.S2 + 16, (byte)0);
                                memory.WriteU8(c.S2 + 30, (byte)c.V0);
                                memory.WriteU8(c.S2 + 29, (byte)c.V0);
                                memory.WriteU8(c.S2 + 28, (byte)c.V0);
                                c.V1 = 2147942400;
                                c.V1 = memory.ReadU16(c.V1 + 13308);
                                c.V0 = 821;
                                memory.WriteU16(c.S2 + 50, (ushort)c.V0);
                                c.V0 = (uint)((int)c.S3 < 4 ? 1 : 0);
                                c.V1 = c.V1 + 4;
                                memory.WriteU16(c.S2 + 38, (ushort)c.V1);
                                // The walk follows the word at +0 of each piece, so the chain from
                                // the allocator must link at least four pieces.
                                c.S2 = memory.ReadU32(c.S2);
                                if (c.V0 == 0) break;
                                c.V1 = c.S3 << 2;
                            }
                            c.V1 = c.S3 << 2;
                            c.T3 = memory.ReadU16(c.SP + 16);
                            c.V0 = 4;
                            c.V1 = c.T3;
                            // Param 4 adds a call with id 1774 on the setup step only.
                            if (c.V1 != c.V0)
                            {
                                c.A0 = c.S7;
                            }
                            else
                            {
                                c.A0 = c.S7;
                                c.V0 = 2147745792;
                                c.V0 = memory.ReadU32(c.V0 - 14372);
                                c.A0 = 1774;
                                c.RA = 2149049776;
                                Dispatcher.Call(c, m, c.V0);
                                c.A0 = c.S7;
                            }
                            c.A1 = 0;
                            c.V0 = 8781824;
                            // Step +44 is advanced after setup, so allocation runs once per
                            // entity.
                            memory.WriteU32(c.S7 + 52, c.V0);
                            c.RA = 2149049796;
                            Dispatcher.Call(c, m, 2149049016);
                            c.V0 = memory.ReadU16(c.S7 + 44);
                            c.V0 = c.V0 + 1;
                            memory.WriteU16(c.S7 + 44, (ushort)c.V0);
                        }
                        c.V0 = 2147942400;
                        c.V0 = memory.ReadU8(c.V0 + 13444);
                        c.V1 = memory.ReadU8(c.S0 + 12);
                        c.V0 = c.V0 - c.V1;
                        // +172 becomes the frame within that window, 0 to 6. It indexes both the
                        // jump table and the offset table after L8.
                        memory.WriteU8(c.S7 + 172, (byte)c.V0);
                        c.V1 = 2147942400;
                        c.V1 = (uint)(short)memory.ReadU16(c.V1 + 13354);
                        c.V0 = 1;
                        // The extra call with record halfword +10 happens only when signed
                        // halfword 13354 is 1 and halfword 13352 equals record byte +13.
                        if (c.V1 == c.V0)
                        {
                            c.V1 = 2147942400;
                            c.V1 = memory.ReadU16(c.V1 + 13352);
                            c.V0 = memory.ReadU8(c.S0 + 13);
                            if (c.V1 == c.V0)
                            {
                                c.A0 = memory.ReadU16(c.S0 + 10);
                                c.V0 = 2147745792;
                                c.V0 = memory.ReadU32(c.V0 - 14372);
                                c.RA = 2149049904;
                                Dispatcher.Call(c, m, c.V0);
                            }
                        }
                        c.A0 = memory.ReadU32(c.S0 + 4);
                        c.A1 = memory.ReadU32(c.S0);
                        c.V0 = 2147745792;
                        c.V0 = memory.ReadU32(c.V0 - 14316);
                        c.RA = 2149049932;
                        Dispatcher.Call(c, m, c.V0);
                        // A negative result from the -14316 routine falls through to L0 and
                        // destroys the entity.
                        if ((int)c.V0 >= 0) goto L1;
                    }
                }
            }
            L0:
            c.A0 = c.S7;
            c.RA = 2149049948;
            Dispatcher.Call(c, m, 2149048340);
            goto L10;
            L1:
            c.V1 = memory.ReadU8(c.S7 + 172);
            // Frames 7 and above skip the table, and FP stays 0.
            c.V0 = (uint)(c.V1 < 7 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.FP = 0;
            }
            else
            {
                c.FP = 0;
                c.V0 = c.V1 << 2;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU32(c.At - 8200);
                // FP selects the work after L8. 0 sets bit 8 on all four pieces, 1 lays them out,
                // and 2 lays them out and turns them.
                switch (c.V0)
                {
                    case 2149050004: goto L2;
                    case 2149050112: goto L3;
                    case 2149050240: goto L7;
                    case 2149050364: goto L8;
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
                // With param 0, FP becomes 1 when halfword 13352 is 2 or 3; the unsigned "minus 2
                // below 2" test covers both. With params 1 to 3, a value of 4 also qualifies. Any
                // other param leaves FP at 0.
                L2:
                c.T3 = memory.ReadU16(c.SP + 16);
                c.V0 = c.T3;
                if (c.V0 == 0)
                {
                    c.V0 = 2147942400;
                    c.V0 = memory.ReadU16(c.V0 + 13352);
                    c.V0 = c.V0 - 2;
                    goto L4;
                }
                if ((int)c.V0 < 0)
                {
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                    goto L8;
                }
                c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                if (c.V0 == 0) goto L8;
                c.V1 = 2147942400;
                c.V1 = c.V1 + 13352;
                c.V0 = memory.ReadU16(c.V1);
                c.V0 = c.V0 - 2;
                c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 4;
                    goto L5;
                }
                c.V0 = 4;
                c.V1 = memory.ReadU16(c.V1);
                if (c.V1 != c.V0) goto L8;
                c.FP = 1;
                goto L8;
                // This follows the same pattern as the case above, but the accepted 13352 values
                // are 1 or 2, plus 3 for params 1 to 3.
                L3:
                c.T3 = memory.ReadU16(c.SP + 16);
                c.V0 = c.T3;
                if (c.V0 != 0) goto L6;
                c.V0 = 2147942400;
                c.V0 = memory.ReadU16(c.V0 + 13352);
                c.V0 = c.V0 - 1;
                L4:
                c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                if (c.V0 == 0) goto L8;
                L5:
                Interrupts.Poll(c, m);
                c.FP = 1;
                goto L8;
                L6:
                if ((int)c.V0 < 0)
                {
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                    goto L8;
                }
                c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                if (c.V0 == 0) goto L8;
                c.V1 = 2147942400;
                c.V1 = c.V1 + 13352;
                c.V0 = memory.ReadU16(c.V1);
                c.V0 = c.V0 - 1;
                c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 3;
                    goto L5;
                }
                c.V0 = 3;
                c.V1 = memory.ReadU16(c.V1);
                if (c.V1 != c.V0) goto L8;
                c.FP = 1;
                goto L8;
                // The tests match the previous case, but a match sets FP to 2, so the pieces are
                // also turned.
                L7:
                c.T3 = memory.ReadU16(c.SP + 16);
                c.V0 = c.T3;
                if (c.V0 == 0)
                {
                    c.V0 = 2147942400;
                    c.V0 = memory.ReadU16(c.V0 + 13352);
                    c.V0 = c.V0 - 1;
                    c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.FP = 2;
                    }
                }
                else if ((int)c.V0 < 0)
                {
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V1 = 2147942400;
                        c.V1 = c.V1 + 13352;
                        c.V0 = memory.ReadU16(c.V1);
                        c.V0 = c.V0 - 1;
                        c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = 3;
                        }
                        else
                        {
                            c.V0 = 3;
                            c.V1 = memory.ReadU16(c.V1);
                            if (c.V1 != c.V0) goto L8;
                        }
                        c.FP = 2;
                    }
                }
            }
            L8:
            c.V0 = memory.ReadU32(c.S7 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 + 28652;
            if (c.FP != 0)
            {
                c.S2 = c.V1 + c.V0;
            }
            else
            {
                c.S2 = c.V1 + c.V0;
                c.S3 = 0;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = memory.ReadU16(c.S2 + 50);
                    c.S3 = c.S3 + 1;
                    c.V0 = c.V0 | 8;
                    memory.WriteU16(c.S2 + 50, (ushort)c.V0);
                    c.V0 = (uint)((int)c.S3 < 4 ? 1 : 0);
                    c.S2 = memory.ReadU32(c.S2);
                } while (c.V0 != 0);
                goto L9;
            }
            c.V0 = memory.ReadU8(c.S7 + 172);
            c.V1 = 2147942400;
            c.V1 = memory.ReadU16(c.V1 + 13292);
            c.V0 = c.V0 << 2;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            // The table holds 4-byte entries per frame. The halfword at -8300 is the x offset,
            // negated when facing is non-zero, and the one at -8298 is the y offset.
            c.A0 = memory.ReadU16(c.At - 8300);
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.A1 = memory.ReadU16(c.At - 8298);
            if (c.V1 != 0)
            {
                c.A0 = 0 - c.A0;
            }
            c.V0 = 2147942400;
            c.V0 = memory.ReadU16(c.V0 + 13278);
            c.A1 = c.A1 + c.V0;
            c.V0 = 2147942400;
            c.V0 = memory.ReadU16(c.V0 + 13274);
            c.S4 = c.A1;
            c.V1 = c.A0 + c.V0;
            c.V0 = 2147942400;
            c.V0 = memory.ReadU8(c.V0 + 13297);
            c.V0 = c.V0 & 2;
            // Bit 2 of byte 13297 lifts the anchor by 3 units.
            if (c.V0 == 0)
            {
                c.S5 = c.V1;
            }
            else
            {
                c.S5 = c.V1;
                c.S4 = c.A1 - 3;
            }
            c.S3 = 0;
            // Anchor x plus and minus 16 are stored as words and reread as halfwords, so only
            // their low 16 bits reach the pieces.
            c.T3 = c.V1 + 16;
            memory.WriteU32(c.SP + 32, c.T3);
            c.T3 = memory.ReadU16(c.SP + 32);
            c.V1 = c.V1 - 16;
            memory.WriteU32(c.SP + 48, c.V1);
            memory.WriteU16(c.SP + 40, (ushort)c.T3);
            c.T3 = memory.ReadU16(c.SP + 48);
            memory.WriteU16(c.SP + 56, (ushort)c.T3);
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = 2147942400;
                c.V0 = memory.ReadU16(c.V0 + 13292);
                // With facing 0, the near edge (+8, +32) is anchor + 16 and the far edge (+20,
                // +44) is anchor - 16 minus rand & 15. A non-zero facing mirrors this, so the far
                // edge jitters 0 to 15 units every frame.
                if (c.V0 == 0)
                {
                    c.T3 = memory.ReadU16(c.SP + 40);
                    memory.WriteU16(c.S2 + 32, (ushort)c.T3);
                    memory.WriteU16(c.S2 + 8, (ushort)c.T3);
                    c.RA = 2149050644;
                    SoTN_main.rand(c, m);
                    c.T3 = memory.ReadU32(c.SP + 48);
                    c.V0 = c.V0 & 15;
                    c.V0 = c.T3 - c.V0;
                }
                else
                {
                    c.T3 = memory.ReadU16(c.SP + 56);
                    memory.WriteU16(c.S2 + 32, (ushort)c.T3);
                    memory.WriteU16(c.S2 + 8, (ushort)c.T3);
                    c.RA = 2149050680;
                    SoTN_main.rand(c, m);
                    c.T3 = memory.ReadU32(c.SP + 32);
                    c.V0 = c.V0 & 15;
                    c.V0 = c.T3 + c.V0;
                }
                memory.WriteU16(c.S2 + 44, (ushort)c.V0);
                memory.WriteU16(c.S2 + 20, (ushort)c.V0);
                // Piece i spans rows S4 + 4i - 8 to S4 + 4i - 4. Piece 0 covers -8 to -4 around
                // the anchor and piece 3 covers +4 to +8.
                c.V0 = c.S3 << 2;
                c.V0 = c.V0 - 8;
                c.V0 = c.S4 + c.V0;
                c.A0 = c.V0 + 4;
                c.V1 = memory.ReadU16(c.S2 + 50);
                memory.WriteU16(c.S2 + 22, (ushort)c.V0);
                memory.WriteU16(c.S2 + 10, (ushort)c.V0);
                c.V0 = 2;
                memory.WriteU16(c.S2 + 46, (ushort)c.A0);
                memory.WriteU16(c.S2 + 34, (ushort)c.A0);
                // 65527 clears only bit 8, undoing what the FP 0 loop sets.
                c.V1 = c.V1 & 65527;
                if (c.FP != c.V0)
                {
                    memory.WriteU16(c.S2 + 50, (ushort)c.V1);
                }
                else
                {
                    memory.WriteU16(c.S2 + 50, (ushort)c.V1);
                    c.V0 = 2147942400;
                    c.V0 = memory.ReadU16(c.V0 + 13292);
                    if (c.V0 == 0)
                    {
                        c.S6 = 4294966784;
                    }
                    else
                    {
                        c.S6 = 4294966784;
                        c.S6 = 512;
                    }
                    // Each corner is turned about the anchor (S5, S4) in turn. Its offset is read,
                    // the radius and angle are found, S6 is added and the corner is written back.
                    // A corner's x and y are both read before either is written, so the y step
                    // still sees the unturned offset. Keep that order if these steps are
                    // regrouped.
                    c.S1 = memory.ReadU16(c.S2 + 8);
                    c.S1 = c.S1 - c.S5;
                    // The shift left then arithmetic shift right by 16 sign-extends the halfword
                    // difference. A corner left of or above the anchor therefore gives a negative
                    // offset, not a value near 65535.
                    c.S1 = c.S1 << 16;
                    c.S1 = (uint)((int)c.S1 >> 16);
                    long tmp = (long)(int)c.S1 * (long)(int)c.S1;
                    c.LO = (uint)tmp; c.HI = (uint)(tmp >> 32);
                    c.S0 = memory.ReadU16(c.S2 + 10);
                    c.S0 = c.S0 - c.S4;
                    c.A0 = c.LO;
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    long tmp2 = (long)(int)c.S0 * (long)(int)c.S0;
                    c.LO = (uint)tmp2; c.HI = (uint)(tmp2 >> 32);
                    c.V0 = c.LO;
                    c.A0 = c.A0 + c.V0;
                    // The squared distance enters SquareRoot12 shifted left by 12, and the result
                    // is shifted right by 12 to give the radius kept in S1. The shifted sum leaves
                    // the signed 32-bit range once dx² + dy² passes 524287, which is about 724
                    // units of distance.
                    c.A0 = c.A0 << 12;
                    c.RA = 2149050844;
                    SoTN_main.SquareRoot12(c, m);
                    // ratan2 receives (-dy, dx). The y write further down subtracts the sine term
                    // from S4, so negating dy here keeps the angle and the write-back consistent.
                    c.A0 = 0 - c.S0;
                    c.A1 = c.S1;
                    c.S1 = (uint)((int)c.V0 >> 12);
                    c.RA = 2149050860;
                    SoTN_main.ratan2(c, m);
                    // S6 is -512 when facing halfword 13292 is zero and +512 otherwise, so the
                    // turn goes the opposite way for each facing. The sum is cut to a signed
                    // 16-bit angle before rcos and rsin.
                    c.S0 = c.S6 + c.V0;
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.RA = 2149050880;
                    SoTN_main.rcos(c, m);
                    // The rcos or rsin result loses 4 bits before multiplying by the radius and 8
                    // more after, 12 bits in all. For example, 2048 >> 4 = 128 and 128 * 10 >> 8 =
                    // 5.
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.S1 = c.S1 << 16;
                    c.S1 = (uint)((int)c.S1 >> 16);
                    long tmp3 = (long)(int)c.V0 * (long)(int)c.S1;
                    c.LO = (uint)tmp3; c.HI = (uint)(tmp3 >> 32);
                    c.A0 = c.S0;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.S5 + c.V0;
                    memory.WriteU16(c.S2 + 8, (ushort)c.V0);
                    c.RA = 2149050920;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    long tmp4 = (long)(int)c.V0 * (long)(int)c.S1;
                    c.LO = (uint)tmp4; c.HI = (uint)(tmp4 >> 32);
                    c.S1 = memory.ReadU16(c.S2 + 20);
                    c.S1 = c.S1 - c.S5;
                    c.V0 = c.LO;
                    c.S1 = c.S1 << 16;
                    c.S1 = (uint)((int)c.S1 >> 16);
                    long tmp5 = (long)(int)c.S1 * (long)(int)c.S1;
                    c.LO = (uint)tmp5; c.HI = (uint)(tmp5 >> 32);
                    c.S0 = memory.ReadU16(c.S2 + 22);
                    c.S0 = c.S0 - c.S4;
                    c.A0 = c.LO;
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    long tmp6 = (long)(int)c.S0 * (long)(int)c.S0;
                    c.LO = (uint)tmp6; c.HI = (uint)(tmp6 >> 32);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.S4 - c.V0;
                    memory.WriteU16(c.S2 + 10, (ushort)c.V0);
                    c.V0 = c.LO;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 12;
                    c.RA = 2149051012;
                    SoTN_main.SquareRoot12(c, m);
                    c.A0 = 0 - c.S0;
                    c.A1 = c.S1;
                    c.S1 = (uint)((int)c.V0 >> 12);
                    c.RA = 2149051028;
                    SoTN_main.ratan2(c, m);
                    c.S0 = c.S6 + c.V0;
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.RA = 2149051048;
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.S1 = c.S1 << 16;
                    c.S1 = (uint)((int)c.S1 >> 16);
                    long tmp7 = (long)(int)c.V0 * (long)(int)c.S1;
                    c.LO = (uint)tmp7; c.HI = (uint)(tmp7 >> 32);
                    c.A0 = c.S0;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.S5 + c.V0;
                    memory.WriteU16(c.S2 + 20, (ushort)c.V0);
                    c.RA = 2149051088;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    long tmp8 = (long)(int)c.V0 * (long)(int)c.S1;
                    c.LO = (uint)tmp8; c.HI = (uint)(tmp8 >> 32);
                    c.S1 = memory.ReadU16(c.S2 + 32);
                    c.S1 = c.S1 - c.S5;
                    c.V0 = c.LO;
                    c.S1 = c.S1 << 16;
                    c.S1 = (uint)((int)c.S1 >> 16);
                    long tmp9 = (long)(int)c.S1 * (long)(int)c.S1;
                    c.LO = (uint)tmp9; c.HI = (uint)(tmp9 >> 32);
                    c.S0 = memory.ReadU16(c.S2 + 34);
                    c.S0 = c.S0 - c.S4;
                    c.A0 = c.LO;
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    long tmp10 = (long)(int)c.S0 * (long)(int)c.S0;
                    c.LO = (uint)tmp10; c.HI = (uint)(tmp10 >> 32);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.S4 - c.V0;
                    memory.WriteU16(c.S2 + 22, (ushort)c.V0);
                    c.V0 = c.LO;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 12;
                    c.RA = 2149051180;
                    SoTN_main.SquareRoot12(c, m);
                    c.A0 = 0 - c.S0;
                    c.A1 = c.S1;
                    c.S1 = (uint)((int)c.V0 >> 12);
                    c.RA = 2149051196;
                    SoTN_main.ratan2(c, m);
                    c.S0 = c.S6 + c.V0;
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.RA = 2149051216;
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.S1 = c.S1 << 16;
                    c.S1 = (uint)((int)c.S1 >> 16);
                    long tmp11 = (long)(int)c.V0 * (long)(int)c.S1;
                    c.LO = (uint)tmp11; c.HI = (uint)(tmp11 >> 32);
                    c.A0 = c.S0;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.S5 + c.V0;
                    memory.WriteU16(c.S2 + 32, (ushort)c.V0);
                    c.RA = 2149051256;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    long tmp12 = (long)(int)c.V0 * (long)(int)c.S1;
                    c.LO = (uint)tmp12; c.HI = (uint)(tmp12 >> 32);
                    c.S1 = memory.ReadU16(c.S2 + 44);
                    c.S1 = c.S1 - c.S5;
                    c.V0 = c.LO;
                    c.S1 = c.S1 << 16;
                    c.S1 = (uint)((int)c.S1 >> 16);
                    long tmp13 = (long)(int)c.S1 * (long)(int)c.S1;
                    c.LO = (uint)tmp13; c.HI = (uint)(tmp13 >> 32);
                    c.S0 = memory.ReadU16(c.S2 + 46);
                    c.S0 = c.S0 - c.S4;
                    c.A0 = c.LO;
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    long tmp14 = (long)(int)c.S0 * (long)(int)c.S0;
                    c.LO = (uint)tmp14; c.HI = (uint)(tmp14 >> 32);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.S4 - c.V0;
                    memory.WriteU16(c.S2 + 34, (ushort)c.V0);
                    c.V0 = c.LO;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 12;
                    c.RA = 2149051348;
                    SoTN_main.SquareRoot12(c, m);
                    c.A0 = 0 - c.S0;
                    c.A1 = c.S1;
                    c.S1 = (uint)((int)c.V0 >> 12);
                    c.RA = 2149051364;
                    SoTN_main.ratan2(c, m);
                    c.S0 = c.S6 + c.V0;
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.RA = 2149051384;
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.S1 = c.S1 << 16;
                    c.S1 = (uint)((int)c.S1 >> 16);
                    long tmp15 = (long)(int)c.V0 * (long)(int)c.S1;
                    c.LO = (uint)tmp15; c.HI = (uint)(tmp15 >> 32);
                    c.A0 = c.S0;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.S5 + c.V0;
                    memory.WriteU16(c.S2 + 44, (ushort)c.V0);
                    c.RA = 2149051424;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    long tmp16 = (long)(int)c.V0 * (long)(int)c.S1;
                    c.LO = (uint)tmp16; c.HI = (uint)(tmp16 >> 32);
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.S4 - c.V0;
                    memory.WriteU16(c.S2 + 46, (ushort)c.V0);
                }
                c.S2 = memory.ReadU32(c.S2);
                c.S3 = c.S3 + 1;
                c.V0 = (uint)((int)c.S3 < 4 ? 1 : 0);
            } while (c.V0 != 0);
            L9:
            c.T3 = memory.ReadU16(c.SP + 16);
            c.V0 = 4;
            c.V1 = c.T3;
            if (c.V1 != c.V0)
            {
                c.V1 = 65536;
            }
            else
            {
                c.V1 = 65536;
                c.V0 = 2147942400;
                // This reads 13352 as one little-endian word. 65536 | 2 matches only when halfword
                // 13352 is 2 and halfword 13354 is 1. This runs for every FP, including the FP 0
                // path.
                c.V0 = memory.ReadU32(c.V0 + 13352);
                c.V1 = c.V1 | 2;
                if (c.V0 != c.V1)
                {
                    c.A0 = c.S7;
                }
                else
                {
                    c.A0 = c.S7;
                    c.A2 = 0;
                    c.A1 = 2149056512;
                    c.A1 = memory.ReadU32(c.A1 - 8204);
                    c.V0 = 2147745792;
                    c.V0 = memory.ReadU32(c.V0 - 14348);
                    // A1 = (global + 1) << 12 | 62, so global 0 gives 4158 and global 1 gives
                    // 8254.
                    c.A1 = c.A1 + 1;
                    c.A1 = c.A1 << 12;
                    c.A1 = c.A1 | 62;
                    c.RA = 2149051544;
                    Dispatcher.Call(c, m, c.V0);
                }
            }
            L10:
            c.RA = memory.ReadU32(c.SP + 100);
            c.FP = memory.ReadU32(c.SP + 96);
            c.S7 = memory.ReadU32(c.SP + 92);
            c.S6 = memory.ReadU32(c.SP + 88);
            c.S5 = memory.ReadU32(c.SP + 84);
            c.S4 = memory.ReadU32(c.SP + 80);
            c.S3 = memory.ReadU32(c.SP + 76);
            c.S2 = memory.ReadU32(c.SP + 72);
            c.S1 = memory.ReadU32(c.SP + 68);
            c.S0 = memory.ReadU32(c.SP + 64);
            c.SP = c.SP + 104;
        }
        /// <summary>
        /// Drives a 16-piece effect where each piece cycles through appearing, advancing and hiding
        /// on its own countdown. It lives 128 steps after setup, then makes the call with 1776 and
        /// is destroyed. It is destroyed earlier if the 13444 counter leaves the record's window or
        /// halfword 12134 is zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170004_w1_001(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 48;
            memory.WriteU32(c.SP + 32, c.S4);
            c.S4 = 2147942400;
            c.S4 = c.S4 + 13272;
            memory.WriteU32(c.SP + 40, c.RA);
            memory.WriteU32(c.SP + 36, c.S5);
            memory.WriteU32(c.SP + 28, c.S3);
            memory.WriteU32(c.SP + 24, c.S2);
            memory.WriteU32(c.SP + 20, c.S1);
            memory.WriteU32(c.SP + 16, c.S0);
            c.V0 = memory.ReadU32(c.S4);
            c.V1 = 2149056512;
            c.V1 = memory.ReadU32(c.V1 - 8204);
            c.S1 = c.A0;
            memory.WriteU32(c.S1, c.V0);
            c.V0 = 2147942400;
            c.V0 = memory.ReadU32(c.V0 + 13276);
            memory.WriteU32(c.S1 + 4, c.V0);
            c.V0 = 2147942400;
            c.V0 = memory.ReadU16(c.V0 + 13292);
            // S2 is 128 when the -8204 global is positive and 0 otherwise. It is added to each
            // piece's second bytes so the other half of the area is used.
            c.V1 = (uint)(0 < c.V1 ? 1 : 0);
            memory.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S1 + 48);
            c.A1 = 2147942400;
            c.A1 = memory.ReadU8(c.A1 + 13444);
            // (+48 >> 4) & 2032 equals ((+48 >> 8) & 127) * 16, the record offset itself. For
            // example, 0x0305 gives 48. -8368 is byte +12 of the same 16-byte records based at
            // -8380.
            c.V0 = c.V0 >> 4;
            c.V0 = c.V0 & 2032;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.A0 = memory.ReadU8(c.At - 8368);
            c.V0 = (uint)(c.A1 < c.A0 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.S2 = c.V1 << 7;
            }
            else
            {
                c.S2 = c.V1 << 7;
                c.V0 = c.A0 + 7;
                c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 2147942400;
                    c.V0 = memory.ReadU16(c.V0 + 12134);
                    if (c.V0 != 0)
                    {
                        c.V0 = memory.ReadU16(c.S1 + 44);
                        if (c.V0 != 0)
                        {
                            c.V1 = 7;
                        }
                        else
                        {
                            c.V1 = 7;
                            c.A0 = 4;
                            c.V0 = 2147745792;
                            c.V0 = memory.ReadU32(c.V0 - 14408);
                            c.A1 = 16;
                            c.RA = 2149051812;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = c.V0 << 16;
                            c.V1 = (uint)((int)c.V0 >> 16);
                            c.V0 = 4294967295;
                            // A -1 result is stored at +100 and the entity is destroyed, as in
                            // EntityWeaponAttack.
                            if (c.V1 == c.V0)
                            {
                                memory.WriteU32(c.S1 + 100, c.V1);
                                goto L0;
                            }
                            memory.WriteU32(c.S1 + 100, c.V1);
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V1 = 2148007936;
                            c.V1 = c.V1 + 28652;
                            c.S0 = c.V0 + c.V1;
                            c.S3 = 0;
                            c.T0 = 256;
                            c.A3 = 25;
                            c.A2 = 2149056512;
                            c.A2 = c.A2 - 8264;
                            c.A1 = c.S4 + 36;
                            c.A0 = 889;
                            while (true)
                            {
                            Interrupts.Poll(c, m);
                                // +4 = i + 1, so piece i first appears after i + 1 steps,
                                // staggering the pieces. Frame bytes come from the 8-byte table at
                                // -8264, with S2 added to the odd ones. +38 is halfword 13308 + 4,
                                // since A1 = 13272 + 36.
                                memory.WriteU16(c.S0 + 14, (ushort)c.T0);
                                memory.WriteU16(c.S0 + 26, (ushort)c.A3);
                                c.V0 = memory.ReadU8(c.A2);
                                memory.WriteU8(c.S0 + 12, (byte)c.V0);
                                c.V0 = 2149056512;
                                c.V0 = memory.ReadU8(c.V0 - 8263);
                                c.V0 = c.S2 + c.V0;
                                memory.WriteU8(c.S0 + 13, (byte)c.V0);
                                c.V0 = 2149056512;
                                c.V0 = memory.ReadU8(c.V0 - 8262);
                                memory.WriteU8(c.S0 + 24, (byte)c.V0);
                                c.V0 = 2149056512;
                                c.V0 = memory.ReadU8(c.V0 - 8261);
                                c.V0 = c.S2 + c.V0;
                                memory.WriteU8(c.S0 + 25, (byte)c.V0);
                                c.V0 = 2149056512;
                                c.V0 = memory.ReadU8(c.V0 - 8260);
                                memory.WriteU8(c.S0 + 36, (byte)c.V0);
                                c.V0 = 2149056512;
                                c.V0 = memory.ReadU8(c.V0 - 8259);
                                c.V0 = c.S2 + c.V0;
                                memory.WriteU8(c.S0 + 37, (byte)c.V0);
                                c.V0 = 2149056512;
                                c.V0 = memory.ReadU8(c.V0 - 8258);
                                memory.WriteU8(c.S0 + 48, (byte)c.V0);
                                c.V0 = 2149056512;
                                c.V0 = memory.ReadU8(c.V0 - 8257);
                                c.V1 = c.S3 + 1;
                                memory.WriteU8(c.S0 + 4, (byte)c.V1);
                                c.V0 = c.S2 + c.V0;
                                memory.WriteU8(c.S0 + 49, (byte)c.V0);
                                c.V0 = memory.ReadU16(c.A1);
                                c.S3 = c.V1;
                                memory.WriteU16(c.S0 + 50, (ushort)c.A0);
                                c.V0 = c.V0 + 4;
                                memory.WriteU16(c.S0 + 38, (ushort)c.V0);
                                c.V0 = (uint)((int)c.S3 < 16 ? 1 : 0);
                                c.S0 = memory.ReadU32(c.S0);
                                if (c.V0 == 0) break;
                                c.V0 = 8781824;
                            }
                            c.V0 = 8781824;
                            c.A0 = c.S1;
                            c.A1 = 0;
                            memory.WriteU32(c.S1 + 52, c.V0);
                            c.RA = 2149052096;
                            Dispatcher.Call(c, m, 2149049016);
                            c.V0 = 128;
                            // +124 = 128 is the lifetime counter checked on every later step.
                            memory.WriteU16(c.S1 + 124, (ushort)c.V0);
                            c.V0 = 18;
                            memory.WriteU8(c.S1 + 70, (byte)c.V0);
                            c.V0 = 10;
                            memory.WriteU8(c.S1 + 71, (byte)c.V0);
                            c.V0 = 28;
                            memory.WriteU16(c.S1 + 16, (ushort)c.V0);
                            c.V0 = memory.ReadU16(c.S1 + 44);
                            c.V1 = 4294967284;
                            memory.WriteU16(c.S1 + 18, (ushort)c.V1);
                            c.V0 = c.V0 + 1;
                            memory.WriteU16(c.S1 + 44, (ushort)c.V0);
                            goto L1;
                        }
                        // The check runs before the decrement. Starting at 128, the values 127,
                        // 119 and so on down to 7 match, so the 1548 call happens 16 times, every
                        // 8 steps.
                        c.V0 = memory.ReadU16(c.S1 + 124);
                        c.V0 = c.V0 & 7;
                        if (c.V0 == c.V1)
                        {
                            c.V0 = 2147745792;
                            c.V0 = memory.ReadU32(c.V0 - 14372);
                            c.A0 = 1548;
                            c.RA = 2149052192;
                            Dispatcher.Call(c, m, c.V0);
                        }
                        c.V0 = memory.ReadU16(c.S1 + 124);
                        c.V0 = c.V0 - 1;
                        memory.WriteU16(c.S1 + 124, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        // When the counter reaches 0, the 1776 call is made and control falls into
                        // L0, which destroys the entity.
                        if (c.V0 != 0)
                        {
                            c.A1 = 26;
                            goto L2;
                        }
                        c.A1 = 26;
                        c.V0 = 2147745792;
                        c.V0 = memory.ReadU32(c.V0 - 14372);
                        c.A0 = 1776;
                        c.RA = 2149052240;
                        Dispatcher.Call(c, m, c.V0);
                    }
                }
            }
            L0:
            c.A0 = c.S1;
            c.RA = 2149052248;
            Dispatcher.Call(c, m, 2149048340);
            goto L6;
            L1:
            c.A1 = 26;
            L2:
            c.V1 = memory.ReadU32(c.S1 + 100);
            c.A0 = 2147942400;
            c.A0 = memory.ReadU16(c.A0 + 13292);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            // The base x offset is 26, or -26 when facing is non-zero. The y anchor is pos y - 6,
            // or -9 when bit 2 of 13297 is set.
            if (c.A0 == 0)
            {
                c.S0 = c.V0 + c.V1;
            }
            else
            {
                c.S0 = c.V0 + c.V1;
                c.A1 = 4294967270;
            }
            c.A0 = 2147942400;
            c.A0 = memory.ReadU16(c.A0 + 13278);
            c.V1 = 2147942400;
            c.V1 = memory.ReadU16(c.V1 + 13274);
            c.V0 = 2147942400;
            c.V0 = memory.ReadU8(c.V0 + 13297);
            c.S4 = c.A0 - 6;
            c.V1 = c.A1 + c.V1;
            c.V0 = c.V0 & 2;
            if (c.V0 == 0)
            {
                c.S5 = c.V1;
            }
            else
            {
                c.S5 = c.V1;
                c.S4 = c.A0 - 9;
            }
            c.S3 = 0;
            c.S2 = 2;
            do
            {
                Interrupts.Poll(c, m);
                // State byte +16 selects the stage. 0 waits, then places the piece at a random
                // spot and moves to 1. 1 waits, then shifts four frame bytes by 48 and moves to 2.
                // 2 waits, shifts them back, sets bit 8 and returns to 0. Every expiry reloads
                // countdown +4 with 2, and other states are skipped.
                c.V1 = memory.ReadU8(c.S0 + 16);
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        if (c.V1 != 0) goto L5;
                    }
                    else
                    {
                        if (c.V1 != c.S2) goto L5;
                        goto L4;
                    }
                    c.V0 = memory.ReadU8(c.S0 + 4);
                    c.V0 = c.V0 - 1;
                    memory.WriteU8(c.S0 + 4, (byte)c.V0);
                    c.V0 = c.V0 & 255;
                    if (c.V0 != 0) goto L5;
                    c.RA = 2149052460;
                    SoTN_main.rand(c, m);
                    // This is a division by 24 rounded toward zero: the 715784192 | 43691
                    // multiplier keeps the high word, shifts it right by 2 and subtracts the sign
                    // bit. The lines after subtract 24 times the quotient, leaving the remainder
                    // in V0. For example, 100 gives quotient 4 and remainder 4.
                    c.V1 = 715784192;
                    c.V1 = c.V1 | 43691;
                    long tmp = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)tmp; c.HI = (uint)(tmp >> 32);
                    c.V1 = (uint)((int)c.V0 >> 31);
                    c.A0 = c.HI;
                    c.A0 = (uint)((int)c.A0 >> 2);
                    c.A0 = c.A0 - c.V1;
                    c.V1 = c.A0 << 1;
                    c.V1 = c.V1 + c.A0;
                    c.V1 = c.V1 << 3;
                    c.V0 = c.V0 - c.V1;
                    c.S1 = c.S5 + c.V0;
                    c.RA = 2149052512;
                    SoTN_main.rand(c, m);
                    // This uses the same pattern with 954400768 | 36409, dividing by 18. V0
                    // becomes the remainder, for example 100 - 90 = 10.
                    c.V1 = 954400768;
                    c.V1 = c.V1 | 36409;
                    long tmp2 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)tmp2; c.HI = (uint)(tmp2 >> 32);
                    c.V1 = (uint)((int)c.V0 >> 31);
                    c.A0 = c.HI;
                    c.A0 = (uint)((int)c.A0 >> 2);
                    c.A0 = c.A0 - c.V1;
                    c.V1 = c.A0 << 3;
                    c.V1 = c.V1 + c.A0;
                    c.V1 = c.V1 << 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.S4 + c.V0;
                    c.V1 = 2147942400;
                    c.V1 = memory.ReadU16(c.V1 + 13292);
                    // The piece is 16 units wide, spanning S1 - 20 to S1 - 4, with its edges
                    // swapped by facing. Its rows run A0 - 8 to A0 + 8, where A0 = S4 + rand % 18
                    // - 9.
                    if (c.V1 != 0)
                    {
                        c.A0 = c.V0 - 9;
                    }
                    else
                    {
                        c.A0 = c.V0 - 9;
                        c.V0 = c.S1 - 20;
                        c.V1 = c.S1 - 4;
                        goto L3;
                    }
                    c.V0 = c.S1 - 4;
                    c.V1 = c.S1 - 20;
                    L3:
                    memory.WriteU16(c.S0 + 32, (ushort)c.V0);
                    memory.WriteU16(c.S0 + 8, (ushort)c.V0);
                    memory.WriteU16(c.S0 + 44, (ushort)c.V1);
                    memory.WriteU16(c.S0 + 20, (ushort)c.V1);
                    c.V1 = c.A0 + 8;
                    memory.WriteU16(c.S0 + 46, (ushort)c.V1);
                    memory.WriteU16(c.S0 + 34, (ushort)c.V1);
                    c.V1 = memory.ReadU8(c.S0 + 16);
                    c.V0 = c.A0 - 8;
                    memory.WriteU16(c.S0 + 22, (ushort)c.V0);
                    memory.WriteU16(c.S0 + 10, (ushort)c.V0);
                    c.V0 = memory.ReadU16(c.S0 + 50);
                    memory.WriteU8(c.S0 + 4, (byte)c.S2);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 & 65527;
                    memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                    memory.WriteU8(c.S0 + 16, (byte)c.V1);
                    goto L5;
                }
                c.V0 = memory.ReadU8(c.S0 + 4);
                c.V0 = c.V0 - 1;
                memory.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = c.V0 & 255;
                if (c.V0 != 0) goto L5;
                c.A0 = memory.ReadU8(c.S0 + 16);
                c.V0 = memory.ReadU8(c.S0 + 12);
                c.V1 = memory.ReadU8(c.S0 + 24);
                memory.WriteU8(c.S0 + 4, (byte)c.S2);
                // The bytes wrap. 128 + 48 = 176, then 176 + 208 = 384, which is 128 as a byte, so
                // state 2 undoes state 1.
                c.V0 = c.V0 + 48;
                memory.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V0 = memory.ReadU8(c.S0 + 36);
                c.V1 = c.V1 + 48;
                memory.WriteU8(c.S0 + 24, (byte)c.V1);
                c.V1 = memory.ReadU8(c.S0 + 48);
                c.A0 = c.A0 + 1;
                memory.WriteU8(c.S0 + 16, (byte)c.A0);
                c.V0 = c.V0 + 48;
                c.V1 = c.V1 + 48;
                memory.WriteU8(c.S0 + 36, (byte)c.V0);
                memory.WriteU8(c.S0 + 48, (byte)c.V1);
                goto L5;
                L4:
                c.V0 = memory.ReadU8(c.S0 + 4);
                c.V0 = c.V0 - 1;
                memory.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = c.V0 & 255;
                if (c.V0 == 0)
                {
                    c.V0 = memory.ReadU8(c.S0 + 12);
                    c.V1 = memory.ReadU8(c.S0 + 36);
                    memory.WriteU8(c.S0 + 4, (byte)c.S2);
                    memory.WriteU8(c.S0 + 16, (byte)0);
                    c.V0 = c.V0 + 208;
                    memory.WriteU8(c.S0 + 12, (byte)c.V0);
                    c.V0 = memory.ReadU8(c.S0 + 24);
                    c.V1 = c.V1 + 208;
                    memory.WriteU8(c.S0 + 36, (byte)c.V1);
                    c.V1 = memory.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 + 208;
                    memory.WriteU8(c.S0 + 24, (byte)c.V0);
                    c.V0 = memory.ReadU8(c.S0 + 48);
                    c.V1 = c.V1 | 8;
                    memory.WriteU16(c.S0 + 50, (ushort)c.V1);
                    c.V0 = c.V0 + 208;
                    memory.WriteU8(c.S0 + 48, (byte)c.V0);
                }
                L5:
                c.S0 = memory.ReadU32(c.S0);
                c.S3 = c.S3 + 1;
                c.V0 = (uint)((int)c.S3 < 16 ? 1 : 0);
            } while (c.V0 != 0);
            L6:
            c.RA = memory.ReadU32(c.SP + 40);
            c.S5 = memory.ReadU32(c.SP + 36);
            c.S4 = memory.ReadU32(c.SP + 32);
            c.S3 = memory.ReadU32(c.SP + 28);
            c.S2 = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 48;
        }
        /// <summary>
        /// Step 0 sets the entity up. Step 1 moves it and grows two sizes, or destroys it once byte
        /// +72 is non-zero. Any other step does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170008_w1_001(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 24;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20, c.RA);
            c.V1 = memory.ReadU16(c.S0 + 44);
            if (c.V1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 != c.V0) goto L1;
                goto L0;
            }
            c.V0 = 135266304;
            memory.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 9;
            memory.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 2149056512;
            c.V0 = c.V0 - 8248;
            memory.WriteU32(c.S0 + 76, c.V0);
            c.V0 = 2147942400;
            c.V0 = memory.ReadU16(c.V0 + 13308);
            c.A0 = 4294639616;
            c.V0 = c.V0 - 2;
            memory.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = 2147942400;
            c.V0 = memory.ReadU16(c.V0 + 13292);
            c.A0 = c.A0 | 32768;
            // +20 = (facing + 1) & 1, the opposite of a facing of 0 or 1.
            c.V0 = c.V0 + 1;
            c.V0 = c.V0 & 1;
            memory.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.RA = 2149053048;
            Dispatcher.Call(c, m, 2149048864);
            c.V1 = memory.ReadU32(c.S0 + 8);
            c.A0 = memory.ReadU16(c.S0 + 6);
            c.V0 = 33200;
            memory.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 48;
            memory.WriteU8(c.S0 + 24, (byte)c.V0);
            // +0 advances by six times word +8 as read after the 2149048864 call. For example, +8
            // = -0x1000 moves +0 by -0x6000.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V1 = memory.ReadU32(c.S0);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            memory.WriteU32(c.S0, c.V0);
            // Both -13 and -16 are taken from the original +6, so with bit 2 set the total is -16,
            // not -29.
            c.V0 = c.A0 - 13;
            memory.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.V0 = 2147942400;
            c.V0 = memory.ReadU8(c.V0 + 13297);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0)
            {
                c.A1 = 0;
            }
            else
            {
                c.A1 = 0;
                c.V0 = c.A0 - 16;
                memory.WriteU16(c.S0 + 6, (ushort)c.V0);
            }
            c.V0 = 3;
            memory.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 96;
            c.V1 = memory.ReadU32(c.S0 + 140);
            c.A0 = c.S0;
            memory.WriteU16(c.S0 + 28, (ushort)c.V0);
            memory.WriteU16(c.S0 + 26, (ushort)c.V0);
            // +174 and later +58 are copied from the parent entity at +140, which must be a valid
            // pointer.
            c.V0 = memory.ReadU16(c.V1 + 174);
            memory.WriteU16(c.S0 + 174, (ushort)c.V0);
            c.RA = 2149053176;
            Dispatcher.Call(c, m, 2149049016);
            c.V0 = memory.ReadU32(c.S0 + 140);
            c.V1 = memory.ReadU16(c.V0 + 58);
            c.V0 = 10;
            memory.WriteU8(c.S0 + 70, (byte)c.V0);
            c.V0 = 8;
            memory.WriteU8(c.S0 + 71, (byte)c.V0);
            memory.WriteU16(c.S0 + 58, (ushort)c.V1);
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14372);
            c.A0 = 1580;
            c.RA = 2149053228;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L1;
            L0:
            c.V0 = memory.ReadU8(c.S0 + 72);
            if (c.V0 != 0)
            {
                c.A0 = c.S0;
                c.RA = 2149053272;
                Dispatcher.Call(c, m, 2149048340);
            }
            else
            {
                c.V0 = memory.ReadU32(c.S0);
                c.V1 = memory.ReadU32(c.S0 + 8);
                c.V0 = c.V0 + c.V1;
                c.V1 = memory.ReadU16(c.S0 + 26);
                memory.WriteU32(c.S0, c.V0);
                c.V0 = memory.ReadU16(c.S0 + 28);
                // Each step, +28 grows by 16 up to 256 and +26 by 16 up to 384. From 96 that takes
                // 10 and 18 steps.
                c.V1 = c.V1 + 16;
                c.V0 = c.V0 + 16;
                memory.WriteU16(c.S0 + 28, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
                if (c.V0 != 0)
                {
                    memory.WriteU16(c.S0 + 26, (ushort)c.V1);
                }
                else
                {
                    memory.WriteU16(c.S0 + 26, (ushort)c.V1);
                    c.V0 = 256;
                    memory.WriteU16(c.S0 + 28, (ushort)c.V0);
                }
                c.V0 = (uint)(short)memory.ReadU16(c.S0 + 26);
                c.V0 = (uint)((int)c.V0 < 385 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 384;
                }
                else
                {
                    c.V0 = 384;
                    memory.WriteU16(c.S0 + 26, (ushort)c.V0);
                }
            }
            L1:
            c.RA = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_8017000C_w1_001(CpuContext c, IMemory m)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170010_w1_001(CpuContext c, IMemory m)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170014_w1_001(CpuContext c, IMemory m)
        {
        }
        /// <summary>
        /// Always reports 1 in V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetWeaponId_w1_001(CpuContext c, IMemory m)
        {
            c.V0 = 1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponShieldSpell_w1_001(CpuContext c, IMemory m)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170024_w1_001(CpuContext c, IMemory m)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170028_w1_001(CpuContext c, IMemory m)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused2C_w1_001(CpuContext c, IMemory m)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused30_w1_001(CpuContext c, IMemory m)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused34_w1_001(CpuContext c, IMemory m)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused38_w1_001(CpuContext c, IMemory m)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused3C_w1_001(CpuContext c, IMemory m)
        {
        }
    }
}
