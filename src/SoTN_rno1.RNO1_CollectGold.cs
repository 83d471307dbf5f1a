/*
 * Handlers that update counters and an entity in emulated memory. Registers live in CpuContext,
 * the stack is memory addressed through SP, and each indirect call reads its target from a memory
 * word and runs it through Dispatcher.Call. Each Collect handler first calls the routine stored
 * 14372 bytes below 2147745792 with a fixed code in A0, then changes counters or the entity. All
 * handlers except RNO1_CollectSubweapon always end by passing the pointer stored 15432 bytes below
 * 2147942400 to DestroyEntity_rno1. Tables indexed by the argument sit at offsets from 2149056512.
 */
namespace Recompiled
{
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;

    public static partial class SoTN_rno1
    {
        /// <summary>
        /// Adds gold for kind A0. The kind minus 2, masked to 16 bits and times 4, indexes a 32-bit
        /// amount table at 2149056512+5524 and a parallel table at +5484 passed to
        /// RNO1_BottomCornerText. For example, A0 = 3 gives index 1 and byte offset 4, so the
        /// amount is read from 2149056512+5528; A0 = 1 wraps to index 65535.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_CollectGold(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            // S0, S1 and RA are saved because S1 must keep the index across the calls and RA is
            // overwritten before each call; all three are restored at the end.
            c.SP -= 32;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 14372);
            c.A0 = 1705;
            p.WriteU32(c.SP + 24, c.RA);
            p.WriteU32(c.SP + 20, c.S1);
            // Each call is preceded by loading RA with a fixed value; the caller's own RA is
            // already kept at SP+24.
            c.RA = 2149243704;
            Dispatcher.Call(c, m, c.V0);
            c.S0 -= 2;
            c.A1 = 983040;
            c.A0 = 2148073472;
            c.A0 += 31728;
            c.S0 &= 65535;
            c.S1 = (uint)((int)(c.S0) << 2);
            c.V0 = p.ReadU32(c.A0 + 0);
            c.At = 2149056512;
            c.At += c.S1;
            c.V1 = p.ReadU32(c.At + 5524);
            // 983040 | 16959 is 0xF0000 | 0x423F, which is 999999, the cap on the total.
            c.A1 |= 16959;
            c.V0 += c.V1;
            p.WriteU32(c.A0 + 0, c.V0);
            // Signed compare: a total above 999999 is overwritten with the cap, and a total of
            // exactly 999999 is kept.
            c.V0 = (uint)(((int)(c.A1) < (int)(c.V0)) ? 1 : 0);
            if (c.V0 != 0)
            {
                p.WriteU32(c.A0 + 0, c.A1);
            }
            // If this word is nonzero, the routine stored 14412 below 2147745792 is called with
            // the following word as argument. The word is then cleared, so the call happens only
            // once per set.
            c.S0 = 2148073472;
            c.S0 += 29712;
            c.V0 = p.ReadU32(c.S0 + 0);
            if (c.V0 != 0)
            {
                c.A0 = 2148073472;
                c.A0 = p.ReadU32(c.A0 + 29716);
                c.V0 = 2147745792;
                c.V0 = p.ReadU32(c.V0 - 14412);
                c.RA = 2149243824;
                Dispatcher.Call(c, m, c.V0);
                p.WriteU32(c.S0 + 0, 0);
            }
            c.At = 2149056512;
            c.At += c.S1;
            c.A0 = p.ReadU32(c.At + 5484);
            // A1 = 1 and the table entry at the same index are the arguments to
            // RNO1_BottomCornerText.
            c.A1 = 1;
            c.RA = 2149243848;
            RNO1_BottomCornerText(c, m);
            c.A0 = 2147942400;
            c.A0 = p.ReadU32(c.A0 - 15432);
            c.RA = 2149243864;
            DestroyEntity_rno1(c, m);
            c.RA = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }

        /// <summary>
        /// Replaces the halfword at 2148073472+31740 with the id from a 16-bit table at
        /// 2149056512+5416, indexed by A0*2. The old halfword is read first so the previous id is
        /// known. If the id changed, the previous id's entry in the table at +5464 decides the
        /// entity's fate; if not, the value 1 is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_CollectSubweapon(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP -= 24;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 14372);
            p.WriteU32(c.SP + 20, c.RA);
            c.A0 = 1660;
            c.RA = 2149243920;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 2148073472;
            c.V1 += 31740;
            c.S0 &= 65535;
            c.S0 = (uint)((int)(c.S0) << 1);
            c.A0 = p.ReadU16(c.V1 + 0);
            c.At = 2149056512;
            c.At += c.S0;
            c.V0 = p.ReadU16(c.At + 5416);
            c.S0 = 2147942400;
            c.S0 += 13272;
            // The old id must be read before this store, which writes four bytes, not two.
            p.WriteU32(c.V1 + 0, c.V0);
            c.V1 = c.A0 & 65535;
            if (c.V1 != c.V0)
            {
                c.V0 = (uint)((int)(c.V1) << 1);
                c.At = 2149056512;
                c.At += c.V0;
                c.A0 = p.ReadU16(c.At + 5464);
                c.V1 = 2147942400;
                c.V1 = p.ReadU32(c.V1 - 15432);
                // Byte 109 of the entity gets 96 when the id changed and 16 when it did not.
                c.V0 = 96;
            }
            else
            {
                c.V0 = (uint)((int)(c.V1) << 1);
                c.A0 = 1;
                c.V1 = 2147942400;
                c.V1 = p.ReadU32(c.V1 - 15432);
                c.V0 = 16;
            }
            // A zero entry means the entity is destroyed; otherwise it is kept and the entry is
            // stored at its offset 48.
            if (c.A0 == 0)
            {
                p.WriteU8(c.V1 + 109, (byte)(c.V0));
                c.A0 = 2147942400;
                c.A0 = p.ReadU32(c.A0 - 15432);
                c.RA = 2149244148;
                DestroyEntity_rno1(c, m);
            }
            else
            {
                p.WriteU8(c.V1 + 109, (byte)(c.V0));
                c.V1 = 2147942400;
                c.V1 = p.ReadU32(c.V1 - 15432);
                p.WriteU16(c.V1 + 48, (ushort)(c.A0));
                // Entity offset 6 becomes the halfword at 2147942400+13272+6 plus 12.
                c.V0 = p.ReadU16(c.S0 + 6);
                c.A0 = 7;
                c.V0 += 12;
                p.WriteU16(c.V1 + 6, (ushort)(c.V0));
                c.RA = 2149244064;
                func_801AD044(c, m);
                // 4294770688 | 32768 is 0xFFFD8000, stored at entity offset 12. The entity pointer
                // is reloaded because A0 held 7 for func_801AD044.
                c.V0 = 4294770688;
                c.A0 = 2147942400;
                c.A0 = p.ReadU32(c.A0 - 15432);
                c.V0 |= 32768;
                p.WriteU32(c.A0 + 12, c.V0);
                c.V0 = 5;
                p.WriteU16(c.A0 + 86, (ushort)(0));
                p.WriteU16(c.A0 + 138, (ushort)(c.V0));
                // Offset 8 gets 131072 when the halfword at 2147942400+13272+20 equals 1, and
                // 4294836224, the same magnitude negated, otherwise.
                c.V1 = p.ReadU16(c.S0 + 20);
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = 4294836224;
                    c.V0 = 131072;
                    p.WriteU32(c.A0 + 8, c.V0);
                }
                else
                {
                    c.V0 = 4294836224;
                    p.WriteU32(c.A0 + 8, c.V0);
                }
            }
            c.RA = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }

        /// <summary>
        /// When the word 13920 below 2147745792 is zero, calls the routine stored 14264 below that
        /// base with A0 = 5 and A1 = 16384. Otherwise it adds 30 to the counter at 2148073472+31656
        /// and caps it at the word after it. For example, 80 with a cap of 99 becomes 110 and is
        /// stored as 99.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_CollectHeartVessel(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 13920);
            // SP is lowered before the branch so both paths save RA in the same slot, SP+16.
            c.SP -= 24;
            if (c.V0 == 0)
            {
                p.WriteU32(c.SP + 16, c.RA);
                c.V0 = 2147745792;
                c.V0 = p.ReadU32(c.V0 - 14372);
                c.A0 = 1658;
                c.RA = 2149244276;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 5;
                c.V0 = 2147745792;
                c.V0 = p.ReadU32(c.V0 - 14264);
                c.A1 = 16384;
                c.RA = 2149244300;
                Dispatcher.Call(c, m, c.V0);
            }
            else
            {
                p.WriteU32(c.SP + 16, c.RA);
                c.V0 = 2147745792;
                c.V0 = p.ReadU32(c.V0 - 14372);
                c.A0 = 1658;
                c.RA = 2149244208;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 2148073472;
                c.V1 += 31656;
                c.V0 = p.ReadU32(c.V1 + 0);
                c.A0 = 2148073472;
                c.A0 = p.ReadU32(c.A0 + 31660);
                c.V0 += 30;
                p.WriteU32(c.V1 + 0, c.V0);
                // Signed compare: a total equal to the cap is kept.
                c.V0 = (uint)(((int)(c.A0) < (int)(c.V0)) ? 1 : 0);
                if (c.V0 != 0)
                {
                    p.WriteU32(c.V1 + 0, c.A0);
                }
            }
            c.A0 = 2147942400;
            c.A0 = p.ReadU32(c.A0 - 15432);
            c.RA = 2149244316;
            DestroyEntity_rno1(c, m);
            c.RA = p.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }

        /// <summary>
        /// Same sequence as the zero path of RNO1_CollectHeartVessel, but with A1 = 32768, followed
        /// by destroying the entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_CollectLifeVessel(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP -= 24;
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 14372);
            p.WriteU32(c.SP + 16, c.RA);
            c.A0 = 1658;
            c.RA = 2149244356;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 5;
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 14264);
            c.A1 = 32768;
            c.RA = 2149244380;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 2147942400;
            c.A0 = p.ReadU32(c.A0 - 15432);
            c.RA = 2149244396;
            DestroyEntity_rno1(c, m);
            c.RA = p.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }

        /// <summary>
        /// Only destroys the entity whose pointer is stored 15432 bytes below 2147942400, saving
        /// and restoring RA around the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801ADDFC(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.A0 = 2147942400;
            c.A0 = p.ReadU32(c.A0 - 15432);
            c.SP -= 24;
            p.WriteU32(c.SP + 16, c.RA);
            c.RA = 2149244436;
            DestroyEntity_rno1(c, m);
            c.RA = p.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }
    }
}
