/*
 * Walks a fixed array of 192 records spaced 188 bytes apart. For each record whose word at offset
 * 40 is nonzero, it dispatches to that word as a function pointer, with the record address in A0.
 * Before the call it may step a counter in the record, which picks a halfword from a lookup table.
 * S0 is kept at S1 plus 72 so that fields can be reached with short offsets. RA and S0 to S2 are
 * saved in a 32-byte stack frame and restored on exit. HitDetection_bo6 lets a hook skip the
 * hit-detection implementation.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Memory.PSMemory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateStageEntities_bo6(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            // This reserves 32 bytes of stack, and the caller's S0, S1, S2 and RA go into it, so
            // the loop can use those registers freely.
            c.SP = c.SP - 32u;
            memory.WriteU32(c.SP + 20u, c.S1);
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 0x62d8u;
            c.V0 = 2148007936u;
            c.V0 = c.V0 - 4136u;
            // The start is 0x800762D8 and the end is 0x8007EFD8, which gives 36096 bytes, or 192
            // records of 188 bytes. If the start were not below the end, the whole loop would be
            // skipped.
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            memory.WriteU32(c.SP + 28u, c.RA);
            memory.WriteU32(c.SP + 24u, c.S2);
            if (c.V0 == 0u) 
            {
                memory.WriteU32(c.SP + 16u, c.S0);
            }
            else
            {
                memory.WriteU32(c.SP + 16u, c.S0);
                c.S2 = 2149056512u;
                c.S2 = c.S2 + 1768u;
                c.S0 = c.S1 + 72u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = memory.ReadU32(c.S0 - 32u);
                    // A zero function pointer marks an unused slot, which gets no call and no
                    // clearing.
                    if (c.V0 != 0u) 
                    {
                        c.V0 = memory.ReadU16(c.S0 - 28u);
                        if (c.V0 == 0u)
                        {
                            c.V0 = 1u << 0x00010;
                        }
                        else
                        {
                            c.V0 = 1u << 0x00010;
                            c.V1 = memory.ReadU32(c.S0 - 20u);
                            c.V0 = c.V1 & c.V0;
                            // When the halfword at offset 44 is nonzero but bit 16 of the word at
                            // offset 52 is clear, the record is skipped without a call.
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.V1 & 15u;
                                goto L0;
                            }
                            c.V0 = c.V1 & 15u;
                            // When the counter's low four bits are zero, the call still happens,
                            // but the counter and the table lookup are skipped.
                            if (c.V0 != 0u) 
                            {
                                c.V0 = memory.ReadU8(c.S0 + 1u);
                                c.V1 = memory.ReadU16(c.S0 - 20u);
                                // The table index is worked out here. For example, a byte value of
                                // 3 and a low bit of 1 give ((3<<1)|1)<<1 = 14, which is a byte
                                // offset to the eighth halfword entry.
                                c.V0 = c.V0 << 1;
                                c.V1 = c.V1 & 1u;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 + c.S2;
                                c.V1 = memory.ReadU32(c.S0 - 20u);
                                c.V0 = memory.ReadU16(c.V0);
                                c.V1 = c.V1 - 1u;
                                memory.WriteU32(c.S0 - 20u, c.V1);
                                c.V1 = c.V1 & 15u;
                                // When the counter's low nibble reaches zero after the decrement,
                                // the pending halfword at offset 106 overrides the table value. It
                                // is then cleared, so it takes effect only once.
                                if (c.V1 != 0u) 
                                {
                                    memory.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                }
                                else
                                {
                                    memory.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                    c.V0 = memory.ReadU16(c.S0 + 34u);
                                    memory.WriteU16(c.S0 + 34u, (ushort)0);
                                    memory.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                }
                            }
                        }

                        c.V0 = memory.ReadU32(c.S0 - 32u);
                        c.At = 2147942400u;
                        // The record address is written to a global word and also passed in A0
                        // before the dispatch.
                        memory.WriteU32(c.At - 0x0000_3C48u, c.S1);
                        c.A0 = c.S1;
                        c.RA = 0x801A9F4Cu;
                        Dispatcher.Call(c, m, c.V0);
                        // After the callee returns, the halfword at offset 68 and the byte at
                        // offset 72 are cleared for each dispatched record.
                        memory.WriteU16(c.S0 - 4u, (ushort)0);
                        memory.WriteU8(c.S0, 0);
                    }
                    L0:;
                    c.S1 = c.S1 + 0x00BC;
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 - 4136u;
                    c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 0x00BC;
                } while (true);
                c.S0 = c.S0 + 0x00BC;
            }
            c.RA = memory.ReadU32(c.SP + 28u);
            c.S2 = memory.ReadU32(c.SP + 24u);
            c.S1 = memory.ReadU32(c.SP + 20u);
            c.S0 = memory.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HitDetection_bo6(CpuContext c, IMemory m)
        {
            // When the hook returns false, the hit-detection implementation is not run at all.
            if(!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) { return; }
            HitDetection_bo6_Impl(c, m);
        }
    }
}
