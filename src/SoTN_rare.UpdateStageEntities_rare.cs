/*
 * Walks a fixed table of 188-byte entity records and calls each record's update routine through
 * the dispatcher when its pointer field is nonzero. Before a call, a record may step a countdown
 * kept in the low nibble of one of its words, which picks a 16-bit value from a lookup table. The
 * walker keeps S0 to S2 and RA on the emulated stack across the loop. A second method runs the
 * hit-detection implementation only when a widescreen pre-hook lets it.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
using System.Net.Http;
using System.Numerics;

namespace Recompiled
{
    public static unsafe partial class SoTN_rare
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateStageEntities_rare(CpuContext c, IMemory m)
        {
            PSMemory __psm = (PSMemory)m;
            // Opens a 32-byte frame; S0, S1, S2 and RA are saved here and restored at the end,
            // since the loop reuses them.
            c.SP -= 32;
            __psm.WriteU32(c.SP + 20, c.S1);
            // S1 is the current record address and the sum below is the end bound; if the first
            // record is already at or past it, the loop is skipped.
            c.S1 = 2147942400;
            c.S1 += 25304;
            c.V0 = 2148007936;
            c.V0 -= 4136;
            c.V0 = (c.S1 < c.V0) ? 1u : 0u;
            __psm.WriteU32(c.SP + 28, c.RA);
            __psm.WriteU32(c.SP + 24, c.S2);
            if (c.V0 == 0)
            {
                __psm.WriteU32(c.SP + 16, c.S0);
            }
            else
            {
                __psm.WriteU32(c.SP + 16, c.S0);
                c.S2 = 2149056512;
                c.S2 += 2784;
                // S0 runs 72 bytes ahead of S1, so the offsets from S0 reach fields on both sides
                // of that point.
                c.S0 = c.S1 + 72;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = __psm.ReadU32(c.S0 - 32);
                    if (c.V0 != 0)
                    {
                        bool callUpdate = true;
                        // A zero 16-bit field here means the update runs with no countdown check.
                        c.V0 = __psm.ReadU16(c.S0 - 28);
                        if (c.V0 == 0)
                        {
                            c.V0 = 65536;
                        }
                        else
                        {
                            c.V0 = 65536;
                            c.V1 = __psm.ReadU32(c.S0 - 20);
                            c.V0 = c.V1 & c.V0;
                            // If bit 16 of the flags word is clear, the update call is skipped for
                            // this record.
                            if (c.V0 == 0)
                            {
                                c.V0 = c.V1 & 15;
                                callUpdate = false;
                            }
                            else
                            {
                                c.V0 = c.V1 & 15;
                                if (c.V0 != 0)
                                {
                                    // The table index is ((byte at S0+1) << 1 | bit 0 of the
                                    // flags) << 1. For example, byte 3 and bit 1 give 14, so the
                                    // value at S2+14 is read.
                                    c.V0 = __psm.ReadU8(c.S0 + 1);
                                    c.V1 = __psm.ReadU16(c.S0 - 20);
                                    c.V0 <<= 1;
                                    c.V1 &= 1;
                                    c.V0 |= c.V1;
                                    c.V0 <<= 1;
                                    c.V0 += c.S2;
                                    c.V1 = __psm.ReadU32(c.S0 - 20);
                                    c.V0 = __psm.ReadU16(c.V0);
                                    // The whole word is decremented. A nonzero low nibble means
                                    // the step never borrows into the higher bits.
                                    c.V1 -= 1;
                                    __psm.WriteU32(c.S0 - 20, c.V1);
                                    c.V1 &= 15;
                                    if (c.V1 != 0)
                                    {
                                        __psm.WriteU16(c.S0 - 50, (ushort)(c.V0));
                                    }
                                    else
                                    {
                                        // When the nibble reaches zero, the saved value at S0+34
                                        // is written in place of the table value, and then that
                                        // slot is cleared.
                                        __psm.WriteU16(c.S0 - 50, (ushort)(c.V0));
                                        c.V0 = __psm.ReadU16(c.S0 + 34);
                                        __psm.WriteU16(c.S0 + 34, 0);
                                        __psm.WriteU16(c.S0 - 50, (ushort)(c.V0));
                                    }
                                }
                            }
                        }
                        if (callUpdate)
                        {
                            c.V0 = __psm.ReadU32(c.S0 - 32);
                            c.At = 2147942400;
                            // The record address is stored in a global slot and passed in A0
                            // before the update pointer is called.
                            __psm.WriteU32(c.At - 15432, c.S1);
                            c.A0 = c.S1;
                            c.RA = 2149216056;
                            Dispatcher.Call(c, m, c.V0);
                            // After each update, the halfword at S0-4 and the byte at S0 are
                            // cleared.
                            __psm.WriteU16(c.S0 - 4, 0);
                            __psm.WriteU8(c.S0, 0);
                        }
                    }
                    // Both pointers advance by one 188-byte record.
                    c.S1 += 188;
                    c.V0 = 2148007936;
                    c.V0 -= 4136;
                    c.V0 = (c.S1 < c.V0) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S0 += 188;
                } while (true);
                c.S0 += 188;
            }
            c.RA = __psm.ReadU32(c.SP + 28);
            c.S2 = __psm.ReadU32(c.SP + 24);
            c.S1 = __psm.ReadU32(c.SP + 20);
            c.S0 = __psm.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }
        /// <summary>
        /// Returns early when the pre-hook reports false; otherwise the implementation runs with
        /// the same registers and memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HitDetection_rare(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) { return; }
            HitDetection_rare_Impl(c, m);
        }
    }
}
