/*
 * Pickup-collection handlers that run on a register-and-memory context, each reading the current
 * entity pointer from a fixed address and ending by either reusing or destroying that entity. The
 * subweapon handler looks up a new value from a 16-bit table indexed by the argument and stores
 * it. It compares that value with the previous one and, if a second table yields a nonzero value,
 * turns the entity into a new object through SetStep_cen; otherwise it destroys it. The vessel
 * handlers call indirect routines through Dispatcher and then destroy the entity, and
 * CollectDummy_cen only destroys it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_cen
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectSubweapon_cen(CpuContext c, IMemory m) {
            // The cast throws if the memory passed in is not a PSMemory.
            var _m = (PSMemory)m;
            // A 24-byte frame holds S0 and RA, because the calls below overwrite RA and reuse S0.
            c.SP -= 24U;
            _m.WriteU32(c.SP + 16U, c.S0);
            c.S0 = c.A0;
            // Loads a function pointer from a fixed address and calls it with A0 = 1660.
            c.V0 = 2147745792U;
            c.V0 = _m.ReadU32(c.V0 - 14372U);
            _m.WriteU32(c.SP + 20U, c.RA);
            c.A0 = 1660U;
            c.RA = 0x80195A70U;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 2148073472U;
            c.V1 += 31740U;
            // A0 is cut to 16 bits and doubled to index halfwords, so argument 3 reads the entry
            // at offset 6 + 3820 from the table base.
            c.S0 &= 65535U;
            c.S0 <<= 1;
            // The old stored value is read before the new table entry overwrites it, so the two
            // can be compared.
            c.A0 = (uint)(ushort)_m.ReadU16(c.V1);
            c.At = 2149056512U;
            c.At += c.S0;
            c.V0 = (uint)(ushort)_m.ReadU16(c.At + 3820U);
            c.S0 = 2147942400U + 13272U;
            _m.WriteU32(c.V1, c.V0);
            c.V1 = (uint)(ushort)c.A0 & 65535U;
            // When the values differ, A0 is taken from a second table indexed by the old value and
            // the byte becomes 96. When they match, A0 is forced to 1, so the entity can be
            // destroyed only when that second-table entry is zero.
            if (c.V1 != c.V0) {
                c.V0 = (uint)(ushort)c.V1 << 1;
                c.At = 2149056512U;
                c.At = (uint)(c.At + c.V0);
                c.A0 = (uint)(ushort)_m.ReadU16(c.At + 3868U);
                c.V1 = 2147942400U;
                c.V1 = _m.ReadU32(c.V1 - 15432U);
                c.V0 = 96U;
            } else {
                c.A0 = 1U;
                c.V1 = 2147942400U;
                c.V1 = _m.ReadU32(c.V1 - 15432U);
                c.V0 = 16U;
            }
            // The entity pointer is reloaded from memory on each use instead of being kept in a
            // register.
            _m.WriteU8(c.V1 + 109U, (byte)c.V0);
            if (c.A0 != 0U) {
                c.V1 = 2147942400U;
                c.V1 = _m.ReadU32(c.V1 - 15432U);
                _m.WriteU16(c.V1 + 48U, (ushort)c.A0);
                c.V0 = (uint)(ushort)_m.ReadU16(c.S0 + 6U);
                c.A0 = 7U;
                // Offset 6 becomes the halfword at S0 + 6 plus 12, stored truncated to 16 bits.
                c.V0 = (uint)(c.V0 + 12);
                _m.WriteU16(c.V1 + 6U, (ushort)c.V0);
                c.RA = 0x80195B00U;
                // SetStep_cen receives the entity pointer in A0. After it returns, the fields are
                // written through a freshly reloaded pointer.
                SetStep_cen(c, m);
                c.V0 = 4294770688U;
                c.A0 = 2147942400U;
                c.A0 = _m.ReadU32(c.A0 - 15432U);
                // 0xFFFD0000 | 0x8000 gives 0xFFFD8000.
                c.V0 = (uint)(c.V0 | 32768U);
                _m.WriteU32(c.A0 + 12U, c.V0);
                c.V0 = 5U;
                _m.WriteU16(c.A0 + 86U, 0);
                _m.WriteU16(c.A0 + 138U, (ushort)c.V0);
                c.V1 = (uint)(ushort)_m.ReadU16(c.S0 + 20U);
                c.V0 = 1U;
                // 131072 and 4294836224 are +0x20000 and -0x20000 as signed 32-bit values, so the
                // halfword at S0 + 20 picks the sign.
                if (c.V1 != c.V0) {
                    c.V0 = 4294836224U;
                    _m.WriteU32(c.A0 + 8U, c.V0);
                } else {
                    c.V0 = 131072U;
                    _m.WriteU32(c.A0 + 8U, c.V0);
                }
            } else {
                c.A0 = 2147942400U;
                c.A0 = _m.ReadU32(c.A0 - 15432U);
                c.RA = 0x80195B54U;
                DestroyEntity_cen(c, m);
            }
            // The saved RA and S0 are restored and the frame is popped in reverse of the prologue.
            c.RA = _m.ReadU32(c.SP + 20U);
            c.S0 = _m.ReadU32(c.SP + 16U);
            c.SP = (uint)(c.SP + 24);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectHeartVessel_cen(CpuContext c, IMemory m) {
            var _m = (PSMemory)m;
            c.V0 = 2147745792U;
            c.V0 = _m.ReadU32(c.V0 - 13920U);
            c.SP -= 24U;
            _m.WriteU32(c.SP + 16U, c.RA);
            // The word at the fixed address decides between adding to a counter and calling a
            // second routine.
            if (c.V0 != 0U) {
                c.V0 = 2147745792U;
                c.V0 = _m.ReadU32(c.V0 - 14372U);
                c.A0 = 1658U;
                c.RA = 0x80195B90U;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 2148073472U;
                c.V1 += 31656U;
                c.V0 = _m.ReadU32(c.V1);
                c.A0 = 2148073472U;
                c.A0 = _m.ReadU32(c.A0 + 31660U);
                // The counter gains 30 and is capped at the signed word 4 bytes after it: 90 with
                // a cap of 100 gives 120, so 100 is stored.
                c.V0 = (uint)(c.V0 + 30U);
                _m.WriteU32(c.V1, c.V0);
                c.V0 = ((int)c.A0 < (int)c.V0) ? 1U : 0U;
                if (c.V0 != 0U) {
                    _m.WriteU32(c.V1, c.A0);
                }
            } else {
                c.V0 = 2147745792U;
                c.V0 = _m.ReadU32(c.V0 - 14372U);
                c.A0 = 1658U;
                c.RA = 0x80195BD4U;
                Dispatcher.Call(c, m, c.V0);
                // The second indirect routine gets A0 = 5 and A1 = 16384, whereas
                // CollectLifeVessel_cen passes 32768.
                c.A0 = 5U;
                c.V0 = 2147745792U;
                c.V0 = _m.ReadU32(c.V0 - 14264U);
                c.A1 = 16384U;
                c.RA = 0x80195BECU;
                Dispatcher.Call(c, m, c.V0);
            }
            // Both branches end by destroying the entity.
            c.A0 = 2147942400U;
            c.A0 = _m.ReadU32(c.A0 - 15432U);
            c.RA = 0x80195BFCU;
            DestroyEntity_cen(c, m);
            c.RA = _m.ReadU32(c.SP + 16U);
            c.SP = (uint)(c.SP + 24);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectLifeVessel_cen(CpuContext c, IMemory m) {
            var _m = (PSMemory)m;
            c.SP -= 24U;
            c.V0 = 2147745792U;
            c.V0 = _m.ReadU32(c.V0 - 14372U);
            _m.WriteU32(c.SP + 16U, c.RA);
            c.A0 = 1658U;
            c.RA = 0x80195C24U;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 5U;
            c.V0 = 2147745792U;
            c.V0 = _m.ReadU32(c.V0 - 14264U);
            c.A1 = 32768U;
            c.RA = 0x80195C3CU;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 2147942400U;
            c.A0 = _m.ReadU32(c.A0 - 15432U);
            c.RA = 0x80195C4CU;
            DestroyEntity_cen(c, m);
            c.RA = _m.ReadU32(c.SP + 16U);
            c.SP = (uint)(c.SP + 24);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectDummy_cen(CpuContext c, IMemory m) {
            var _m = (PSMemory)m;
            // Does nothing but destroy the current entity, still setting up a frame to keep RA
            // across the call.
            c.A0 = 2147942400U;
            c.A0 = _m.ReadU32(c.A0 - 15432U);
            c.SP -= 24U;
            _m.WriteU32(c.SP + 16U, c.RA);
            c.RA = 0x80195C74U;
            DestroyEntity_cen(c, m);
            c.RA = _m.ReadU32(c.SP + 16U);
            c.SP = (uint)(c.SP + 24);
        }
    }
}
