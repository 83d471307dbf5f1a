/*
 * Three entity update routines that share one pattern. Each saves its kept registers in a stack
 * frame, runs a one-time setup when the entity's halfword at +44 is zero, does its per-call work,
 * and restores the frame. func_us_801C4228 gets a record chain through a table call and, on every
 * call, writes coordinates into the chain's first records from global halfwords. EntityWaterBox
 * moves its halfword at +2 together with a global halfword, and sets a shared global flag byte to
 * 1 when the position reaches 1824. EntityWaterSpray advances that flag byte, destroys its two
 * spawned children, counts up to 64 and then destroys itself.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_no4
    {
        /// <summary>
        /// Updates the entity passed in A0, which stays in S0 for the whole call. On the first call
        /// it initializes, then asks for a record chain, and a returned index of -1 destroys the
        /// entity. On every call it derives a value A3 from global halfwords, fills up to four
        /// leading records of the chain, and sets offset 50 of every remaining record to 8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C4228(CpuContext c, IMemory m)
        {
            // S0 and RA are stored in the new 24-byte frame so both return paths can restore them
            // before unwinding.
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.RA);
            // A zero at +44 selects the one-time setup, while the coordinate work below runs on
            // every call.
            c.V0 = a.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3004;
                // RA is loaded with a link value before every call and restored from the frame
                // before returning, so the link register stays consistent for callees and the
                // caller.
                c.RA = 2149335640;
                InitializeEntity_no4(c, m);
                c.A0 = 3;
                a.WriteU16(c.S0 + 84, 0);
                c.V0 = 2147745792;
                // Calls through a function pointer read from a global table with A0 = 3 and A1 =
                // 4, and treats the result as a signed 16-bit index.
                c.V0 = a.ReadU32(c.V0 - 14408);
                c.A1 = 4;
                c.RA = 2149335668;
                Dispatcher.Call(c, m, c.V0);
                // Shifting left by 16 and then arithmetically right by 16 sign-extends the low
                // halfword, so a return of 0xFFFF becomes -1 and matches 4294967295, which is -1
                // as a uint.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295;
                if (c.A0 == c.V0)
                {
                    // On failure the entity in S0 is destroyed and the frame is unwound, so none
                    // of the coordinate work runs.
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S0;
                    c.RA = 2149335696;
                    DestroyEntity_no4(c, m);
                    c.RA = a.ReadU32(c.SP + 20);
                    c.S0 = a.ReadU32(c.SP + 16);
                    c.SP = c.SP + 24;
                    return;
                }
                // Computes index * 52 with shifts and adds: 2i + i = 3i, shifting left by 2 gives
                // 12i, adding i gives 13i, and shifting left by 2 gives 52i. Index 3 gives offset
                // 156 into the array at the address built in V1, and that record heads the chain.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.A2 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S0 + 52);
                c.V1 = 8388608;
                // The index is stored at +100 and the head record address at +124, which every
                // later call reads back. Bit 0x800000 is ORed into the word at +52.
                a.WriteU32(c.S0 + 100, c.A0);
                a.WriteU32(c.S0 + 124, c.A2);
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S0 + 52, c.V0);
                // Walks the chain through each record's first word, which is the next pointer;
                // zero ends the chain. For each record it sets +38 to 192, sets the first two
                // bytes of each byte group at 4, 16, 28 and 40 to 16, and sets the third byte of
                // each group to 0.
                if (c.A2 != 0)
                {
                    c.V1 = 192;
                    c.V0 = 16;
                    do
                    {
                        // Polling on every pass lets the runtime service pending interrupts while
                        // the chain is walked.
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        a.WriteU16(c.A2 + 38, (ushort)c.V1);
                        a.WriteU8(c.A2 + 41, (byte)c.V0);
                        a.WriteU8(c.A2 + 17, (byte)c.V0);
                        a.WriteU8(c.A2 + 40, (byte)c.V0);
                        a.WriteU8(c.A2 + 16, (byte)c.V0);
                        a.WriteU8(c.A2 + 29, (byte)c.V0);
                        a.WriteU8(c.A2 + 5, (byte)c.V0);
                        a.WriteU8(c.A2 + 28, (byte)c.V0);
                        a.WriteU8(c.A2 + 4, (byte)c.V0);
                        a.WriteU8(c.A2 + 42, 0);
                        a.WriteU8(c.A2 + 18, 0);
                        a.WriteU8(c.A2 + 30, 0);
                        a.WriteU8(c.A2 + 6, 0);
                        c.A2 = a.ReadU32(c.A2);
                    } while (c.A2 != 0);
                }
            }
            // A3 depends on the signed global halfword at +12430. Below 145, A3 is 288 minus that
            // value, so 100 gives 188. Otherwise A3 is another global halfword plus 16. A0 is a
            // second signed global halfword that is used for A1 and T0.
            c.V1 = 2147942400;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 12430);
            c.A2 = a.ReadU32(c.S0 + 124);
            c.A0 = 2147942400;
            c.A0 = (uint)(short)a.ReadU16(c.A0 + 12434);
            c.V0 = (uint)((int)c.V1 < 145 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 288;
                c.A3 = c.V0 - c.V1;
            }
            else
            {
                c.V0 = 288;
                c.V0 = 2147942400;
                c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274);
                c.A3 = c.V0 + 16;
            }
            // A1 = 1360 - A0 and T0 = A1 + 128. The records are filled only when T0 is positive
            // (A0 below 1488) and A3 is below 272. For example, A0 = 1300 gives A1 = 60 and T0 =
            // 188.
            c.V0 = 1360;
            c.A1 = c.V0 - c.A0;
            c.T0 = c.A1 + 128;
            c.V0 = (uint)((int)c.A3 < 272 ? 1 : 0);
            if ((int)c.T0 > 0)
            {
                // V1 = A3 + 48. Records one to three together span A3 to A3 + 48, and record four
                // spans from A3 + 48 to a fixed 272.
                c.V1 = c.A3 + 48;
                if (c.V0 != 0)
                {
                    // Record one gets A3 at offsets 8/32 and A3 + 48 at 20/44, A1 at 10/22, T0 at
                    // 34/46, and 87 at +50. The byte groups at 16 and 40 become 255 and those at 4
                    // and 28 become 0. T1 keeps A1 because A1 is then reused for the constant 55.
                    c.A0 = c.A3 + 1;
                    c.V0 = c.A3;
                    c.T1 = c.A1;
                    a.WriteU16(c.A2 + 32, (ushort)c.V0);
                    a.WriteU16(c.A2 + 8, (ushort)c.V0);
                    c.V0 = 255;
                    a.WriteU8(c.A2 + 42, (byte)c.V0);
                    a.WriteU8(c.A2 + 18, (byte)c.V0);
                    a.WriteU8(c.A2 + 41, (byte)c.V0);
                    a.WriteU8(c.A2 + 17, (byte)c.V0);
                    a.WriteU8(c.A2 + 40, (byte)c.V0);
                    a.WriteU8(c.A2 + 16, (byte)c.V0);
                    c.V0 = 87;
                    c.A3 = c.A3 + 3;
                    a.WriteU16(c.A2 + 44, (ushort)c.V1);
                    a.WriteU16(c.A2 + 20, (ushort)c.V1);
                    c.V1 = c.A3;
                    a.WriteU16(c.A2 + 50, (ushort)c.V0);
                    c.V0 = 7;
                    c.A1 = 55;
                    a.WriteU16(c.A2 + 22, (ushort)c.T1);
                    a.WriteU16(c.A2 + 10, (ushort)c.T1);
                    a.WriteU16(c.A2 + 46, (ushort)c.T0);
                    a.WriteU16(c.A2 + 34, (ushort)c.T0);
                    a.WriteU8(c.A2 + 30, 0);
                    a.WriteU8(c.A2 + 6, 0);
                    a.WriteU8(c.A2 + 29, 0);
                    a.WriteU8(c.A2 + 5, 0);
                    a.WriteU8(c.A2 + 28, 0);
                    a.WriteU8(c.A2 + 4, 0);
                    // Record two spans A3 + 1 to A3 + 3 with the same A1/T0 pair, 55 at +50 and
                    // 193 at +38. A3 is then raised by 45, so it holds the original A3 + 48. With
                    // A3 = 188, record one spans 188..236 and record two spans 189..191.
                    c.A2 = a.ReadU32(c.A2);
                    c.A3 = c.A3 + 45;
                    a.WriteU16(c.A2 + 32, (ushort)c.A0);
                    a.WriteU16(c.A2 + 8, (ushort)c.A0);
                    a.WriteU16(c.A2 + 44, (ushort)c.V1);
                    a.WriteU16(c.A2 + 20, (ushort)c.V1);
                    a.WriteU16(c.A2 + 22, (ushort)c.T1);
                    a.WriteU16(c.A2 + 10, (ushort)c.T1);
                    a.WriteU16(c.A2 + 46, (ushort)c.T0);
                    a.WriteU16(c.A2 + 34, (ushort)c.T0);
                    a.WriteU8(c.A2 + 29, (byte)c.V0);
                    a.WriteU8(c.A2 + 5, (byte)c.V0);
                    a.WriteU8(c.A2 + 28, (byte)c.V0);
                    a.WriteU8(c.A2 + 4, (byte)c.V0);
                    c.V0 = 8;
                    c.A0 = 193;
                    a.WriteU8(c.A2 + 42, 0);
                    a.WriteU8(c.A2 + 18, 0);
                    a.WriteU8(c.A2 + 30, 0);
                    a.WriteU8(c.A2 + 6, 0);
                    a.WriteU8(c.A2 + 41, (byte)c.V0);
                    a.WriteU8(c.A2 + 17, (byte)c.V0);
                    a.WriteU8(c.A2 + 40, (byte)c.V0);
                    a.WriteU8(c.A2 + 16, (byte)c.V0);
                    a.WriteU16(c.A2 + 50, (ushort)c.A1);
                    a.WriteU16(c.A2 + 38, (ushort)c.A0);
                    c.A2 = a.ReadU32(c.A2);
                    // Record three spans the original A3 + 3 to A3 + 48 (191..236 in the example),
                    // with every group at 16, 55 at +50 and 193 at +38.
                    c.V0 = 16;
                    a.WriteU16(c.A2 + 32, (ushort)c.V1);
                    a.WriteU16(c.A2 + 8, (ushort)c.V1);
                    c.V1 = c.A3;
                    a.WriteU8(c.A2 + 41, (byte)c.V0);
                    a.WriteU8(c.A2 + 17, (byte)c.V0);
                    a.WriteU8(c.A2 + 40, (byte)c.V0);
                    a.WriteU8(c.A2 + 16, (byte)c.V0);
                    a.WriteU8(c.A2 + 29, (byte)c.V0);
                    a.WriteU8(c.A2 + 5, (byte)c.V0);
                    a.WriteU8(c.A2 + 28, (byte)c.V0);
                    a.WriteU8(c.A2 + 4, (byte)c.V0);
                    // A fourth record is filled only while the original A3 + 48 is below 272. It
                    // spans from there to 272 (236..272 in the example) and gets 2 at +50.
                    c.V0 = (uint)((int)c.A3 < 272 ? 1 : 0);
                    a.WriteU16(c.A2 + 44, (ushort)c.V1);
                    a.WriteU16(c.A2 + 20, (ushort)c.V1);
                    a.WriteU16(c.A2 + 22, (ushort)c.T1);
                    a.WriteU16(c.A2 + 10, (ushort)c.T1);
                    a.WriteU16(c.A2 + 46, (ushort)c.T0);
                    a.WriteU16(c.A2 + 34, (ushort)c.T0);
                    a.WriteU8(c.A2 + 42, 0);
                    a.WriteU8(c.A2 + 18, 0);
                    a.WriteU8(c.A2 + 30, 0);
                    a.WriteU8(c.A2 + 6, 0);
                    a.WriteU16(c.A2 + 50, (ushort)c.A1);
                    a.WriteU16(c.A2 + 38, (ushort)c.A0);
                    c.A2 = a.ReadU32(c.A2);
                    if (c.V0 != 0)
                    {
                        c.V0 = 272;
                        a.WriteU16(c.A2 + 44, (ushort)c.V0);
                        a.WriteU16(c.A2 + 20, (ushort)c.V0);
                        c.V0 = 2;
                        a.WriteU16(c.A2 + 32, (ushort)c.V1);
                        a.WriteU16(c.A2 + 8, (ushort)c.V1);
                        a.WriteU16(c.A2 + 22, (ushort)c.T1);
                        a.WriteU16(c.A2 + 10, (ushort)c.T1);
                        a.WriteU16(c.A2 + 46, (ushort)c.T0);
                        a.WriteU16(c.A2 + 34, (ushort)c.T0);
                        a.WriteU16(c.A2 + 50, (ushort)c.V0);
                        c.A2 = a.ReadU32(c.A2);
                    }
                }
            }
            // Every record not filled above, starting from wherever A2 now points, gets 8 at +50.
            // When the records were not filled, A2 still holds the head, so this covers the whole
            // chain.
            c.V0 = 8;
            while (c.A2 != 0)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                a.WriteU16(c.A2 + 50, (ushort)c.V0);
                c.A2 = a.ReadU32(c.A2);
            }
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        /// <summary>
        /// Updates the entity in A0. On the first call it sets the position at +2 from the shared
        /// flag byte. Each call then calls a fixed routine with A1 = 16, A2 = 17 and A3 = 5. Bit 0
        /// of the result, together with bit 0 of a global word, decides whether the entity and a
        /// global halfword can move together.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWaterBox(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 48;
            a.WriteU32(c.SP + 40, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 44, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44);
            c.A0 = c.S0;
            if (c.V0 == 0)
            {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3004;
                c.RA = 2149336400;
                InitializeEntity_no4(c, m);
                // Only the low 16 bits are stored, so +84 becomes 32769; +86 becomes 6.
                c.V0 = 4294934529;
                a.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 6;
                a.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V0 = 2147745792;
                c.V0 = a.ReadU8(c.V0 - 16723);
                // The start position is 1824 minus the global halfword at +12430 when the flag
                // byte is set, and 1888 minus it otherwise. A set flag therefore places the entity
                // where the decreasing branch stops.
                if (c.V0 != 0)
                {
                    c.V0 = 1824;
                    c.V1 = 2147942400;
                    c.V1 = a.ReadU16(c.V1 + 12430);
                    c.V0 = c.V0 - c.V1;
                }
                else
                {
                    c.V1 = 2147942400;
                    c.V1 = a.ReadU16(c.V1 + 12430);
                    c.V0 = 1888;
                    c.V0 = c.V0 - c.V1;
                }
                a.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.A0 = c.S0;
            }
            c.A1 = 16;
            c.A2 = 17;
            c.A3 = 5;
            c.RA = 2149336492;
            Dispatcher.Call(c, m, 2149378748);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.V0 = 2147942400;
                c.V0 = a.ReadU32(c.V0 + 12064);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    // A0 holds the signed position at +2 and A1 keeps a copy for the steps. If the
                    // global halfword at +13274 is below the position, the increasing branch runs;
                    // otherwise the decreasing one does.
                    c.A0 = (uint)(short)a.ReadU16(c.S0 + 2);
                    c.V0 = 2147942400;
                    c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274);
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                    c.A1 = c.A0;
                    if (c.V0 != 0)
                    {
                        // The increasing branch needs bit 8192 of the halfword at +29840 and a
                        // value of 1 in the global halfword at +13316. When both hold, +124 acts
                        // as a countdown.
                        c.V0 = 2148073472;
                        c.V0 = a.ReadU16(c.V0 + 29840);
                        c.V0 = c.V0 & 8192;
                        if (c.V0 == 0)
                        {
                            c.V0 = 1;
                        }
                        else
                        {
                            c.V0 = 1;
                            c.V1 = 2147942400;
                            c.V1 = a.ReadU16(c.V1 + 13316);
                            if (c.V1 == c.V0)
                            {
                                // A nonzero countdown is only decremented. At zero the entity may
                                // step and the countdown restarts at 3, so a step happens at most
                                // once every four calls (3, 2, 1, 0).
                                c.V0 = (uint)(short)a.ReadU16(c.S0 + 124);
                                c.V1 = c.V0;
                                if (c.V0 != 0)
                                {
                                    c.V0 = c.V1 - 1;
                                }
                                else
                                {
                                    // Steps only while the position plus the +12430 halfword is
                                    // below 1952. Each step raises both +2 and the global halfword
                                    // at +13274 by 1, so the two stay in step.
                                    c.V0 = 2147942400;
                                    c.V0 = (uint)(short)a.ReadU16(c.V0 + 12430);
                                    c.V0 = c.A0 + c.V0;
                                    c.V0 = (uint)((int)c.V0 < 1952 ? 1 : 0);
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = c.A1 + 1;
                                        a.WriteU16(c.S0 + 2, (ushort)c.V0);
                                        c.V0 = 2147942400;
                                        c.V0 = a.ReadU16(c.V0 + 13274);
                                        c.V0 = c.V0 + 1;
                                        c.At = 2147942400;
                                        a.WriteU16(c.At + 13274, (ushort)c.V0);
                                    }
                                    c.V0 = 3;
                                }
                                a.WriteU16(c.S0 + 124, (ushort)c.V0);
                            }
                        }
                    }
                    else
                    {
                        // The decreasing branch mirrors the increasing one but tests bit 32768
                        // instead of 8192.
                        c.V0 = 2148073472;
                        c.V0 = a.ReadU16(c.V0 + 29840);
                        c.V0 = c.V0 & 32768;
                        if (c.V0 == 0)
                        {
                            c.V0 = 1;
                        }
                        else
                        {
                            c.V0 = 1;
                            c.V1 = 2147942400;
                            c.V1 = a.ReadU16(c.V1 + 13316);
                            if (c.V1 == c.V0)
                            {
                                c.V0 = (uint)(short)a.ReadU16(c.S0 + 124);
                                c.V1 = c.V0;
                                if (c.V0 != 0)
                                {
                                    c.V0 = c.V1 - 1;
                                }
                                else
                                {
                                    // V1 keeps the address so the halfword can be read again after
                                    // the step. Steps happen while the sum is at least 1825, so
                                    // starting from 1888 with the halfword at 0 it takes 64 steps
                                    // to reach 1824.
                                    c.V1 = 2147942400;
                                    c.V1 = c.V1 + 12430;
                                    c.V0 = (uint)(short)a.ReadU16(c.V1);
                                    c.V0 = c.A0 + c.V0;
                                    c.V0 = (uint)((int)c.V0 < 1825 ? 1 : 0);
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = c.A1 - 1;
                                        a.WriteU16(c.S0 + 2, (ushort)c.V0);
                                        c.V0 = 2147942400;
                                        c.V0 = a.ReadU16(c.V0 + 13274);
                                        c.V0 = c.V0 - 1;
                                        c.At = 2147942400;
                                        a.WriteU16(c.At + 13274, (ushort)c.V0);
                                        // When the new sum equals 1824, the shared flag byte is
                                        // set to 1, which EntityWaterSpray reads and advances.
                                        c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);
                                        c.V1 = (uint)(short)a.ReadU16(c.V1);
                                        c.V0 = c.V0 + c.V1;
                                        c.V1 = 1824;
                                        if (c.V0 == c.V1)
                                        {
                                            c.V0 = 1;
                                            c.At = 2147745792;
                                            a.WriteU8(c.At - 16723, (byte)c.V0);
                                        }
                                    }
                                    c.V0 = 3;
                                }
                                a.WriteU16(c.S0 + 124, (ushort)c.V0);
                            }
                        }
                    }
                }
            }
            c.RA = a.ReadU32(c.SP + 44);
            c.S0 = a.ReadU32(c.SP + 40);
            c.SP = c.SP + 48;
            return;
        }

        /// <summary>
        /// Updates the entity in A0, which is kept in S1. Setup spawns up to two child entities
        /// unless the flag byte is already set. Each call animates the entity; once the flag is
        /// set, it counts +124 up on one call in eight, advances the flag at 20 and 52, destroys
        /// the children, and destroys itself at 64.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWaterSpray(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // S0, S1, S2 and RA are saved in a 32-byte frame because S1 holds the entity across
            // the calls and S0 later holds the flag byte's address.
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 28, c.RA);
            a.WriteU32(c.SP + 24, c.S2);
            a.WriteU32(c.SP + 16, c.S0);
            c.V0 = a.ReadU16(c.S1 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3004;
                c.RA = 2149336944;
                InitializeEntity_no4(c, m);
                // Storing the low 16 bits puts 32769 at +84. Then +22 gets 68, byte +25 gets 16,
                // and +2 gets 1809 minus the global halfword at +12430.
                c.V0 = 4294934529;
                a.WriteU16(c.S1 + 84, (ushort)c.V0);
                c.V0 = 68;
                a.WriteU16(c.S1 + 22, (ushort)c.V0);
                c.V0 = 16;
                a.WriteU8(c.S1 + 25, (byte)c.V0);
                c.V1 = 2147942400;
                c.V1 = a.ReadU16(c.V1 + 12430);
                c.V0 = 1809;
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.S1 + 2, (ushort)c.V0);
                c.V0 = 2147745792;
                c.V0 = a.ReadU8(c.V0 - 16723);
                c.V0 = (uint)(c.V0 != 0 ? 1 : 0);
                // If the flag is already set, the counter starts at 64, so the check at the end
                // destroys the entity on this same call after one animation step.
                if (c.V0 != 0)
                {
                    c.V0 = 64;
                    a.WriteU16(c.S1 + 124, (ushort)c.V0);
                }
                else
                {
                    // A fixed routine is called twice with S2 as A1: first with A0 set to the
                    // address just built, then with the first result as A0. Each nonzero result is
                    // passed to CreateEntityFromCurrentEntity_no4 (with A0 = 39, then 38) and gets
                    // 1 at +48. Each result, zero or not, is stored at +128 and +132 respectively.
                    c.V0 = 64;
                    c.A0 = 2148007936;
                    c.A0 = c.A0 - 10152;
                    c.S2 = c.A0 + 6016;
                    c.A1 = c.S2;
                    c.RA = 2149337036;
                    Dispatcher.Call(c, m, 2149376632);
                    c.S0 = c.V0;
                    c.A0 = 39;
                    if (c.S0 != 0)
                    {
                        c.A1 = c.S0;
                        c.RA = 2149337056;
                        CreateEntityFromCurrentEntity_no4(c, m);
                        c.V0 = 1;
                        a.WriteU16(c.S0 + 48, (ushort)c.V0);
                    }
                    a.WriteU32(c.S1 + 128, c.S0);
                    c.A0 = c.S0;
                    c.A1 = c.S2;
                    c.RA = 2149337080;
                    Dispatcher.Call(c, m, 2149376632);
                    c.S0 = c.V0;
                    c.A0 = 38;
                    if (c.S0 != 0)
                    {
                        c.A1 = c.S0;
                        c.RA = 2149337100;
                        CreateEntityFromCurrentEntity_no4(c, m);
                        c.V0 = 1;
                        a.WriteU16(c.S0 + 48, (ushort)c.V0);
                    }
                    a.WriteU32(c.S1 + 132, c.S0);
                    // The counter starts at zero when the children are created.
                    a.WriteU16(c.S1 + 124, 0);
                }
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 5512;
            c.A1 = c.S1;
            c.RA = 2149337132;
            // Animates the entity with a fixed table on every call, before any of the
            // flag-dependent work.
            AnimateEntity_no4(c, m);
            c.S0 = 2147745792;
            c.S0 = c.S0 - 16723;
            c.V0 = a.ReadU8(c.S0);
            // S0 now holds the flag byte's address for the reads and increments below.
            if (c.V0 != 0)
            {
                c.V1 = a.ReadU16(c.S1 + 124);
                c.V0 = (uint)(c.V1 < 64 ? 1 : 0);
                if (c.V0 != 0)
                {
                    // +144 counts calls. The counter at +124 advances only when the low three bits
                    // of +144 are zero, so going from 0 to 64 takes about 512 calls after the flag
                    // is set.
                    c.V0 = a.ReadU16(c.S1 + 144);
                    c.V0 = c.V0 & 7;
                    if (c.V0 == 0)
                    {
                        // Only on the first advance, when the counter is 0, a function pointer
                        // from a global table is called with A0 = 1988.
                        if (c.V1 == 0)
                        {
                            c.V0 = 2147745792;
                            c.V0 = a.ReadU32(c.V0 - 14372);
                            c.A0 = 1988;
                            c.RA = 2149337224;
                            Dispatcher.Call(c, m, c.V0);
                        }
                        c.V0 = a.ReadU16(c.S1 + 124);
                        c.V0 = c.V0 + 1;
                        a.WriteU16(c.S1 + 124, (ushort)c.V0);
                        c.V1 = a.ReadU16(c.S1 + 124);
                        c.V0 = 20;
                        // The flag byte goes up by one when the counter reaches 20 and again at
                        // 52, so a flag of 1 from EntityWaterBox becomes 2 and then 3.
                        if (c.V1 == c.V0)
                        {
                            c.V0 = a.ReadU8(c.S0);
                            c.V0 = c.V0 + 1;
                            a.WriteU8(c.S0, (byte)c.V0);
                            c.V1 = a.ReadU16(c.S1 + 124);
                        }
                        c.V0 = 52;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = a.ReadU8(c.S0);
                            c.V0 = c.V0 + 1;
                            a.WriteU8(c.S0, (byte)c.V0);
                        }
                    }
                    c.V0 = a.ReadU16(c.S1 + 144);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S1 + 144, (ushort)c.V0);
                }
                // Each child is destroyed and its slot zeroed, so the destroy happens once even
                // though this block repeats on every call while the flag is set. +86 is cleared on
                // each of those calls.
                c.A0 = a.ReadU32(c.S1 + 128);
                if (c.A0 != 0)
                {
                    c.RA = 2149337344;
                    DestroyEntity_no4(c, m);
                    a.WriteU32(c.S1 + 128, 0);
                }
                c.A0 = a.ReadU32(c.S1 + 132);
                if (c.A0 != 0)
                {
                    c.RA = 2149337372;
                    DestroyEntity_no4(c, m);
                    a.WriteU32(c.S1 + 132, 0);
                }
                a.WriteU16(c.S1 + 86, 0);
            }
            // Two global halfwords track the counter as 177 minus it and 176 minus it; a counter
            // of 10 gives 167 and 166.
            c.V0 = 177;
            c.V1 = a.ReadU16(c.S1 + 124);
            c.A0 = a.ReadU16(c.S1 + 124);
            c.V0 = c.V0 - c.V1;
            c.At = 2149056512;
            a.WriteU16(c.At + 4792, (ushort)c.V0);
            c.V0 = 176;
            c.V1 = a.ReadU16(c.S1 + 124);
            c.V0 = c.V0 - c.A0;
            c.At = 2149056512;
            a.WriteU16(c.At + 4566, (ushort)c.V0);
            // Uses the counter read just above. At 64 or more, the entity destroys itself after
            // the two globals are written.
            c.V1 = (uint)(c.V1 < 64 ? 1 : 0);
            if (c.V1 == 0)
            {
                c.A0 = c.S1;
                c.RA = 2149337444;
                DestroyEntity_no4(c, m);
            }
            c.RA = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }
    }
}
