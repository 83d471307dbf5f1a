/*
 * Runs four handlers on an emulated CPU context and memory, passing values through context
 * registers and calling shared routines through function pointers loaded from fixed memory slots
 * via Dispatcher.Call. The first handler replaces a stored halfword with a table entry chosen by
 * its argument, then either reconfigures the entity whose pointer sits in a fixed slot or destroys
 * it. The other three destroy that entity every time. Each handler saves RA (and S0 in the first)
 * in a 24-byte stack frame because its calls overwrite them.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_rnz1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_CollectSubweapon(CpuContext c, IMemory m)
        {
            PSMemory rdram = (PSMemory)m;
            // S0 and RA go into the new frame because S0 is reused for the argument and the
            // dispatched call overwrites RA; both are restored before returning.
            c.SP = c.SP - 24u;
            rdram.WriteU32((c.SP + 16u), c.S0);
            c.S0 = c.A0;
            c.V0 = 2147745792u;
            c.V0 = rdram.ReadU32((c.V0 - 14372u));
            rdram.WriteU32((c.SP + 20u), c.RA);
            c.A0 = 1660u;
            // Calls the function pointer read from the fixed slot with A0 = 1660; RA holds the
            // address execution resumes at.
            c.RA = 2149259972u; Dispatcher.Call(c, m, c.V0);
            c.V1 = 2148073472u;
            c.V1 = c.V1 + 31740u;
            // Only the low 16 bits of the argument are kept, then doubled into a byte offset into
            // a halfword table, so argument 3 reads the entry 6 bytes past base+6784.
            c.S0 = c.S0 & 65535u;
            c.S0 = c.S0 << 1;
            c.A0 = rdram.ReadU16((c.V1));
            c.At = 2149056512u;
            c.At = c.At + c.S0;
            c.V0 = rdram.ReadU16((c.At + 6784u));
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 13272u;
            // The old halfword was already read into A0, so this 32-bit store can replace it with
            // the table entry.
            rdram.WriteU32((c.V1), c.V0);
            c.V1 = c.A0 & 65535u;
            // A changed value takes A0 from a second halfword table indexed by the old value, with
            // byte 96. An unchanged value forces A0 to 1 with byte 16, so it never reaches the
            // destroy path.
            if (c.V1 != c.V0) {
                c.V0 = c.V1 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A0 = rdram.ReadU16((c.At + 6832u));
                c.V1 = 2147942400u;
                c.V1 = rdram.ReadU32((c.V1 - 15432u));
                c.V0 = 96u;
            }
            else
            {
                c.V0 = c.V1 << 1;
                c.A0 = 1u;
                c.V1 = 2147942400u;
                c.V1 = rdram.ReadU32((c.V1 - 15432u));
                c.V0 = 16u;
            }
            // A zero from the second table means the entity's byte at offset 109 is set and the
            // entity is then destroyed.
            if (c.A0 == 0u) {
                rdram.WriteU8((c.V1 + 109u), (byte)(c.V0));
                c.A0 = 2147942400u;
                c.A0 = rdram.ReadU32((c.A0 - 15432u));
                c.RA = 2149260200u; DestroyEntity_rnz1(c, m);
            }
            else
            {
                rdram.WriteU8((c.V1 + 109u), (byte)(c.V0));
                c.V1 = 2147942400u;
                c.V1 = rdram.ReadU32((c.V1 - 15432u));
                // A0, either the looked-up halfword or 1, is stored at offset 48.
                rdram.WriteU16((c.V1 + 48u), (ushort)(c.A0));
                c.V0 = rdram.ReadU16((c.S0 + 6u));
                c.A0 = 7u;
                // S0 now holds a fixed address, not the argument; offset 6 becomes its halfword at
                // +6 plus 12.
                c.V0 = c.V0 + 12u;
                rdram.WriteU16((c.V1 + 6u), (ushort)(c.V0));
                // After func_801B0EF8 runs with A0 = 7, the entity pointer is reloaded from its
                // slot rather than taken from V1.
                c.RA = 2149260116u; func_801B0EF8(c, m);
                c.V0 = 4294770688u;
                c.A0 = 2147942400u;
                c.A0 = rdram.ReadU32((c.A0 - 15432u));
                // ORing 32768 into 4294770688 gives the word stored at offset 12.
                c.V0 = c.V0 | 32768u;
                rdram.WriteU32((c.A0 + 12u), (uint)(c.V0));
                c.V0 = 5u;
                rdram.WriteU16((c.A0 + 86u), (ushort)(0u));
                rdram.WriteU16((c.A0 + 138u), (ushort)(c.V0));
                c.V1 = rdram.ReadU16((c.S0 + 20u));
                c.V0 = 1u;
                // Offset 8 gets 131072 when the halfword at S0+20 equals 1, otherwise 4294836224,
                // which is -131072 as a signed word.
                if (c.V1 == c.V0) {
                    c.V0 = 4294836224u;
                    c.V0 = 131072u;
                    rdram.WriteU32((c.A0 + 8u), (uint)(c.V0));
                }
                else
                {
                    c.V0 = 4294836224u;
                    rdram.WriteU32((c.A0 + 8u), (uint)(c.V0));
                }
            }
            c.RA = rdram.ReadU32((c.SP + 20u));
            c.S0 = rdram.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u; return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_CollectHeartVessel(CpuContext c, IMemory m)
        {
            PSMemory rdram = (PSMemory)m;
            c.V0 = 2147745792u;
            // A zero word here leads to a second dispatched call with A0 = 5 and A1 = 16384;
            // nonzero raises a counter instead.
            c.V0 = rdram.ReadU32((c.V0 - 13920u));
            c.SP = c.SP - 24u;
            if (c.V0 == 0u) {
                rdram.WriteU32((c.SP + 16u), c.RA);
                c.V0 = 2147745792u;
                c.V0 = rdram.ReadU32((c.V0 - 14372u));
                c.A0 = 1658u;
                c.RA = 2149260328u; Dispatcher.Call(c, m, c.V0);
                c.A0 = 5u;
                c.V0 = 2147745792u;
                c.V0 = rdram.ReadU32((c.V0 - 14264u));
                c.A1 = 16384u;
                c.RA = 2149260352u; Dispatcher.Call(c, m, c.V0);
            }
            else
            {
                rdram.WriteU32((c.SP + 16u), c.RA);
                c.V0 = 2147745792u;
                c.V0 = rdram.ReadU32((c.V0 - 14372u));
                c.A0 = 1658u;
                c.RA = 2149260260u; Dispatcher.Call(c, m, c.V0);
                c.V1 = 2148073472u;
                c.V1 = c.V1 + 31656u;
                c.V0 = rdram.ReadU32((c.V1));
                c.A0 = 2148073472u;
                c.A0 = rdram.ReadU32((c.A0 + 31660u));
                // Adds 30 to the word at V1 and caps it, as a signed compare, at the word 4 bytes
                // after it: 90 with a cap of 100 becomes 120, then 100.
                c.V0 = c.V0 + 30u;
                rdram.WriteU32((c.V1), c.V0);
                c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
                if (c.V0 != 0u) {
                    rdram.WriteU32((c.V1), c.A0);
                }
            }
            // Both paths end by destroying the entity at the fixed pointer slot.
            c.A0 = 2147942400u;
            c.A0 = rdram.ReadU32((c.A0 - 15432u));
            c.RA = 2149260368u; DestroyEntity_rnz1(c, m);
            c.RA = rdram.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u; return;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B1C60_rnz1(CpuContext c, IMemory m)
        {
            PSMemory rdram = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.V0 = 2147745792u;
            c.V0 = rdram.ReadU32((c.V0 - 14372u));
            rdram.WriteU32((c.SP + 16u), c.RA);
            c.A0 = 1658u;
            c.RA = 2149260408u; Dispatcher.Call(c, m, c.V0);
            c.A0 = 5u;
            c.V0 = 2147745792u;
            c.V0 = rdram.ReadU32((c.V0 - 14264u));
            // Same steps as the zero path of RNZ1_CollectHeartVessel, except the second call gets
            // A1 = 32768.
            c.A1 = 32768u;
            c.RA = 2149260432u; Dispatcher.Call(c, m, c.V0);
            c.A0 = 2147942400u;
            c.A0 = rdram.ReadU32((c.A0 - 15432u));
            c.RA = 2149260448u; DestroyEntity_rnz1(c, m);
            c.RA = rdram.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B1CB0(CpuContext c, IMemory m)
        {
            PSMemory rdram = (PSMemory)m;
            // Only destroys the entity at the fixed pointer slot, keeping RA in a 24-byte frame
            // across the call.
            c.A0 = 2147942400u;
            c.A0 = rdram.ReadU32((c.A0 - 15432u));
            c.SP = c.SP - 24u;
            rdram.WriteU32((c.SP + 16u), c.RA);
            c.RA = 2149260488u; DestroyEntity_rnz1(c, m);
            c.RA = rdram.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
        }
    }

}
