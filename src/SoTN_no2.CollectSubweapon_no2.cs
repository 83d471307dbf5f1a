/*
 * Handlers that act on the entity whose pointer is stored at 0x80030000 minus 15432. Each one
 * keeps RA in a 24-byte frame in emulated memory while it calls other code. The vessel handlers
 * first call the routine stored at 0x80040000 minus 14372 with 1658. Then they either call a
 * second stored routine with A0 5, or, on one heart path, add 30 to a counter up to a limit.
 * Targets read from memory are reached through Dispatcher.Call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_no2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectSubweapon_no2(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            // S0 and RA are saved at SP+16 and SP+20 because S0 holds the argument and the calls
            // below overwrite RA. The epilogue restores both.
            c.SP = c.SP - 24U;
            memory.WriteU32(c.SP + 16U, c.S0);
            c.S0 = c.A0;
            c.V0 = 2147745792U;
            c.V0 = memory.ReadU32(c.V0 - 14372U);
            memory.WriteU32(c.SP + 20U, c.RA);
            c.A0 = 1660U;
            c.RA = 2149307192U;
            // Calls the routine whose address was just read, with A0 = 1660. RA is set first so
            // the callee returns to the matching address.
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 2148073472U;
            c.V1 = c.V1 + 31740U;
            // The argument's low 16 bits are doubled to index a table of halfwords at 0x80190000 +
            // 5980. For example, argument 0x10003 masks to 3 and reads offset 5986.
            c.S0 = c.S0 & 65535U;
            c.S0 = c.S0 << 1;
            c.A0 = memory.ReadU16(c.V1);
            c.At = 2149056512U;
            c.At = c.At + c.S0;
            c.V0 = memory.ReadU16(c.At + 5980U);
            c.S0 = 2147942400U;
            c.S0 = c.S0 + 13272U;
            // The old halfword at 0x80070000 + 31740 was read into A0 before the table value is
            // written there as a full word.
            memory.WriteU32(c.V1, c.V0);
            c.V1 = c.A0 & 65535U;
            // If the new value differs from the old one, the old value indexes a second table at
            // +6028 and byte 96 is chosen. If they are equal, A0 becomes 1 and byte 16 is chosen,
            // so that case never destroys the entity.
            if (c.V1 != c.V0)
            {
                c.V0 = c.V1 << 1;
                c.At = 2149056512U;
                c.At = c.At + c.V0;
                c.A0 = memory.ReadU16(c.At + 6028U);
                c.V1 = 2147942400U;
                c.V1 = memory.ReadU32(c.V1 - 15432U);
                c.V0 = 96U;
            }
            else
            {
                c.V0 = c.V1 << 1;
                c.A0 = 1U;
                c.V1 = 2147942400U;
                c.V1 = memory.ReadU32(c.V1 - 15432U);
                c.V0 = 16U;
            }
            // A zero entry from the second table destroys the entity. In both cases the chosen
            // byte is first written to entity+109.
            if (c.A0 == 0U)
            {
                memory.WriteU8(c.V1 + 109U, (byte)(c.V0));
                c.A0 = 2147942400U;
                c.A0 = memory.ReadU32(c.A0 - 15432U);
                c.RA = 2149307420U;
                DestroyEntity_no2(c, m);
            }
            else
            {
                memory.WriteU8(c.V1 + 109U, (byte)(c.V0));
                c.V1 = 2147942400U;
                c.V1 = memory.ReadU32(c.V1 - 15432U);
                // The entity's +48 halfword gets the table entry, and its +6 field becomes the
                // halfword at 0x80030000 + 13272 + 6, plus 12.
                memory.WriteU16(c.V1 + 48U, (ushort)(c.A0));
                c.V0 = memory.ReadU16(c.S0 + 6U);
                c.A0 = 7U;
                c.V0 = c.V0 + 12U;
                memory.WriteU16(c.V1 + 6U, (ushort)(c.V0));
                c.RA = 2149307336U;
                SetStep_no2(c, m);
                c.V0 = 4294770688U;
                c.A0 = 2147942400U;
                c.A0 = memory.ReadU32(c.A0 - 15432U);
                // 0xFFFD0000 | 0x8000 gives 0xFFFD8000, which is -163840 as a signed word.
                c.V0 = c.V0 | 32768U;
                memory.WriteU32(c.A0 + 12U, c.V0);
                c.V0 = 5U;
                memory.WriteU16(c.A0 + 86U, (ushort)(0U));
                memory.WriteU16(c.A0 + 138U, (ushort)(c.V0));
                c.V1 = memory.ReadU16(c.S0 + 20U);
                c.V0 = 1U;
                // When the halfword at +20 of the 0x80030000 + 13272 block is 1, entity+8 gets
                // 131072. Otherwise it gets 0xFFFE0000, which is -131072 signed.
                if (c.V1 == c.V0)
                {
                    c.V0 = 4294836224U;
                    c.V0 = 131072U;
                    memory.WriteU32(c.A0 + 8U, c.V0);
                }
                else
                {
                    c.V0 = 4294836224U;
                    memory.WriteU32(c.A0 + 8U, c.V0);
                }
            }
            c.RA = memory.ReadU32(c.SP + 20U);
            c.S0 = memory.ReadU32(c.SP + 16U);
            c.SP = c.SP + 24U;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectHeartVessel_no2(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.V0 = 2147745792U;
            c.V0 = memory.ReadU32(c.V0 - 13920U);
            c.SP = c.SP - 24U;
            // The word at 0x80040000 minus 13920 chooses the path. RA is saved inside each branch.
            if (c.V0 == 0U)
            {
                memory.WriteU32(c.SP + 16U, c.RA);
                c.V0 = 2147745792U;
                c.V0 = memory.ReadU32(c.V0 - 14372U);
                c.A0 = 1658U;
                c.RA = 2149307548U;
                Dispatcher.Call(c, m, c.V0);
                // Zero path: calls the routine stored at 0x80040000 minus 14264 with A0 5 and A1
                // 16384.
                c.A0 = 5U;
                c.V0 = 2147745792U;
                c.V0 = memory.ReadU32(c.V0 - 14264U);
                c.A1 = 16384U;
                c.RA = 2149307572U;
                Dispatcher.Call(c, m, c.V0);
            }
            else
            {
                memory.WriteU32(c.SP + 16U, c.RA);
                c.V0 = 2147745792U;
                c.V0 = memory.ReadU32(c.V0 - 14372U);
                c.A0 = 1658U;
                c.RA = 2149307480U;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 2148073472U;
                c.V1 = c.V1 + 31656U;
                c.V0 = memory.ReadU32(c.V1);
                c.A0 = 2148073472U;
                c.A0 = memory.ReadU32(c.A0 + 31660U);
                // Nonzero path: adds 30 to the word at 0x80070000 + 31656 and clamps it to the
                // word at +31660 using a signed compare. For example, 80 with a limit of 99
                // becomes 110, then 99.
                c.V0 = c.V0 + 30U;
                memory.WriteU32(c.V1, c.V0);
                c.V0 = (uint)((int)(c.A0) < (int)(c.V0) ? 1 : 0);
                if (c.V0 != 0U)
                {
                    memory.WriteU32(c.V1, c.A0);
                }
            }
            c.A0 = 2147942400U;
            c.A0 = memory.ReadU32(c.A0 - 15432U);
            c.RA = 2149307588U;
            DestroyEntity_no2(c, m);
            c.RA = memory.ReadU32(c.SP + 16U);
            c.SP = c.SP + 24U;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectLifeVessel_no2(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.SP = c.SP - 24U;
            c.V0 = 2147745792U;
            c.V0 = memory.ReadU32(c.V0 - 14372U);
            memory.WriteU32(c.SP + 16U, c.RA);
            c.A0 = 1658U;
            c.RA = 2149307628U;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 5U;
            c.V0 = 2147745792U;
            c.V0 = memory.ReadU32(c.V0 - 14264U);
            // Same second call as the heart handler's zero path, but with A1 32768 and no
            // condition.
            c.A1 = 32768U;
            c.RA = 2149307652U;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 2147942400U;
            c.A0 = memory.ReadU32(c.A0 - 15432U);
            c.RA = 2149307668U;
            DestroyEntity_no2(c, m);
            c.RA = memory.ReadU32(c.SP + 16U);
            c.SP = c.SP + 24U;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectDummy_no2(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.A0 = 2147942400U;
            c.A0 = memory.ReadU32(c.A0 - 15432U);
            c.SP = c.SP - 24U;
            memory.WriteU32(c.SP + 16U, c.RA);
            c.RA = 2149307708U;
            // Only destroys the entity.
            DestroyEntity_no2(c, m);
            c.RA = memory.ReadU32(c.SP + 16U);
            c.SP = c.SP + 24U;
        }
    }
}
