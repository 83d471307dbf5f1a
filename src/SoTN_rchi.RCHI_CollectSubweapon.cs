/*
 * Most of these handlers end by passing the entity pointer stored at one fixed word to
 * DestroyEntity_rchi. All but func_8019FA04 first call, through Dispatcher, a function pointer
 * fetched from fixed memory with a code in A0. Two of them then call a second fetched pointer with
 * A0 = 5 and a bit value in A1, and one adds 30 to a counter capped by a limit.
 * RCHI_CollectSubweapon stores a new 16-bit slot value and then either destroys the entity or
 * resets its fields. Each works on CpuContext registers and a PSMemory image inside a 24-byte
 * stack frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rchi
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_CollectSubweapon(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            // S0 keeps the caller's A0 across the dispatched call. Only its low 16 bits are used,
            // doubled into a byte offset into a table of 16-bit entries.
            c.S0 = c.A0;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            a.WriteU32(c.SP + 20u, c.RA);
            c.A0 = 1660u;
            c.RA = 2149185560u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 2148073472u;
            c.V1 = c.V1 + 31740u;
            // Example: an A0 of 0x10003 masks to 3 and gives offset 6, so the entry at table +4176
            // +6 is read.
            c.S0 = c.S0 & 65535u;
            c.S0 = c.S0 << 1;
            // The previous 16-bit value at V1 is read before the new table entry is stored there
            // as a 32-bit word, so the old and new values can be compared.
            c.A0 = a.ReadU16(c.V1);
            c.At = 2149056512u;
            c.At = c.At + c.S0;
            c.V0 = a.ReadU16(c.At + 4176u);
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 13272u;
            a.WriteU32(c.V1, c.V0);
            c.V1 = c.A0 & 65535u;
            // When the value changes, the old value indexes a second table at +4224, and that
            // entry decides the outcome, with 96 written to byte +109. When it is unchanged, A0 is
            // forced to 1, so the entity is never destroyed, and 16 is written instead.
            if (c.V1 != c.V0) {
            c.V0 = c.V1 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = a.ReadU16(c.At + 4224u);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.V0 = 96u;
            } else {
            c.V0 = c.V1 << 1;
            c.A0 = 1u;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.V0 = 16u;
            }
            // A zero entry from the second table destroys the entity. Any other value is stored at
            // +48, and the entity's fields are reset.
            if (c.A0 == 0) {
            a.WriteU8(c.V1 + 109u, (byte)c.V0);
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.RA = 2149185788u;
            DestroyEntity_rchi(c, m);
            } else {
            a.WriteU8(c.V1 + 109u, (byte)c.V0);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            a.WriteU16(c.V1 + 48u, (ushort)c.A0);
            c.V0 = a.ReadU16(c.S0 + 6u);
            c.A0 = 7u;
            // Offset +6 gets the halfword at +6 of the S0 record plus 12, truncated to 16 bits.
            c.V0 = c.V0 + 12u;
            a.WriteU16(c.V1 + 6u, (ushort)c.V0);
            c.RA = 2149185704u;
            func_8019EC4C(c, m);
            c.V0 = 4294770688u;
            // The entity pointer is reloaded after func_8019EC4C returns rather than relying on A0
            // surviving the call.
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.V0 = c.V0 | 32768u;
            a.WriteU32(c.A0 + 12u, c.V0);
            c.V0 = 5u;
            a.WriteU16(c.A0 + 86u, (ushort)0);
            a.WriteU16(c.A0 + 138u, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S0 + 20u);
            c.V0 = 1u;
            // Only a halfword equal to exactly 1 selects 131072. Every other value, including 0,
            // selects 4294836224.
            if (c.V1 == c.V0) {
            c.V0 = 4294836224u;
            c.V0 = 131072u;
            a.WriteU32(c.A0 + 8u, c.V0);
            } else {
            c.V0 = 4294836224u;
            a.WriteU32(c.A0 + 8u, c.V0);
            }
            }
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_CollectHeartVessel(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13920u);
            c.SP = c.SP - 24u;
            // A zero word takes the same path as RCHI_CollectLifeVessel but with A1 = 16384. Any
            // other value raises a counter instead.
            if (c.V0 == 0) {
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1658u;
            c.RA = 2149185916u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 5u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14264u);
            c.A1 = 16384u;
            c.RA = 2149185940u;
            Dispatcher.Call(c, m, c.V0);
            } else {
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1658u;
            c.RA = 2149185848u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 2148073472u;
            c.V1 = c.V1 + 31656u;
            c.V0 = a.ReadU32(c.V1);
            c.A0 = 2148073472u;
            c.A0 = a.ReadU32(c.A0 + 31660u);
            // The counter gains 30 and is then capped, by a signed compare, at the limit word four
            // bytes later. For example, 90 with a limit of 100 becomes 120 and then 100.
            c.V0 = c.V0 + 30u;
            a.WriteU32(c.V1, c.V0);
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0) {
            a.WriteU32(c.V1, c.A0);
            }
            }
            // Both paths end by destroying the entity.
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.RA = 2149185956u;
            DestroyEntity_rchi(c, m);
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_CollectLifeVessel(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            a.WriteU32(c.SP + 16u, c.RA);
            c.A0 = 1658u;
            c.RA = 2149185996u;
            Dispatcher.Call(c, m, c.V0);
            // The second dispatched call gets A0 = 5 and A1 = 32768, where RCHI_CollectHeartVessel
            // passes 16384.
            c.A0 = 5u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14264u);
            c.A1 = 32768u;
            c.RA = 2149186020u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.RA = 2149186036u;
            DestroyEntity_rchi(c, m);
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        // 0x8019FA04
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019FA04(CpuContext c, IMemory m)
        {
            // This handler only destroys the entity at the shared pointer, with no dispatched call
            // first.
            PSMemory a = (PSMemory)m;
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.RA);
            c.RA = 2149186076u;
            DestroyEntity_rchi(c, m);
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }
    }
}
