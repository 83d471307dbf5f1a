using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    /// <summary>
    /// Routines that create game objects and test whether an object is near the player. Each one
    /// reads its arguments from A0–A2 and returns its result in V0.
    /// </summary>
    public static partial class SoTN_dai {
        /// <summary>
        /// A0 is the type id and A1 is the new object. The position is copied from the object whose
        /// pointer is stored at 0x8006C3B8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromCurrentEntity_dai(CpuContext c, IMemory m) {
            var ps_mem = (PSMemory)m;
            // A 0x20-byte frame saves S0, S1 and RA. The call below replaces RA, and S0/S1 must
            // reach the caller unchanged.
            c.SP -= 0x20;
            ps_mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A1;
            ps_mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ps_mem.WriteU32(c.SP + 24u, c.RA);
            // addiu      $sp, $sp, -0x20
            // sw         $s1, 0x0014($sp)
            // or         $s1, $a1, $0
            // sw         $s0, 0x0010($sp)
            // or         $s0, $a0, $0
            // sw         $ra, 0x0018($sp)
            // or         $a0, $s1, $0
            c.A0 = c.S1;
            c.RA = 0x801c8620;
            // The type and position fields are written only after this call returns on the new
            // object.
            Dispatcher.Call(c, m, 0x801c93a0);
            // The full id goes to +0x26. The masking that follows means only its low 16 bits index
            // the table.
            ps_mem.WriteU16(c.S1 + 38u, (ushort)c.S0);
            // sh         $s0, 0x0026($s1)
            c.S0 &= 65535u;
            // andi       $s0, $s0, 0xffff
            c.S0 <<= 2;
            // sll        $s0, $s0, 2
            c.At = 2149056512u;
            c.At += c.S0;
            // Table entry = 0x80180814 + id*4. For example, id 0x12 reads 0x8018085C, and that
            // word is stored at +0x28.
            c.V0 = ps_mem.ReadU32(c.At + 2068u);
            c.V1 = 2147942400;
            // 0x80070000 - 0x3C48 = 0x8006C3B8, the source object pointer.
            c.V1 = ps_mem.ReadU32(c.V1 - 15432u);
            ps_mem.WriteU32(c.S1 + 40u, c.V0);
            c.V0 = ps_mem.ReadU16(c.V1 + 2u);
            ps_mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.V0 = ps_mem.ReadU16(c.V1 + 6u);
            ps_mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.RA = ps_mem.ReadU32(c.SP + 24u);
            // addu       $at, $at, $s0
            // sw         $v0, 0x0028($s1)
            // lhu        $v0, 0x0002($v1)
            // sh         $v0, 0x0002($s1)
            // lhu        $v0, 0x0006($v1)
            // sh         $v0, 0x0006($s1)
            // lw         $ra, 0x0018($sp)
            c.S1 = ps_mem.ReadU32(c.SP + 20u);
            c.S0 = ps_mem.ReadU32(c.SP + 16u);
            // jr         $ra
            c.SP += 0x20;
            // lw         $s1, 0x0014($sp)
            // lw         $s0, 0x0010($sp)
            // addiu      $sp, $sp, 0x20
            return;
        }
        /// <summary>
        /// This works like the routine above, but the source object is passed in A1 and the new
        /// object in A2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromEntity_dai(CpuContext c, IMemory m) {
            var ps_mem = (PSMemory)m;
            c.SP -= 0x20;
            ps_mem.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A1;
            ps_mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A2;
            ps_mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ps_mem.WriteU32(c.SP + 28u, c.RA);
            // addiu      $sp, $sp, -0x20
            // sw         $s2, 0x0018($sp)
            // or         $s2, $a1, $0
            // sw         $s1, 0x0014($sp)
            // or         $s1, $a2, $0
            // sw         $s0, 0x0010($sp)
            // or         $s0, $a0, $0
            // sw         $ra, 0x001c($sp)
            // or         $a0, $s1, $0
            c.A0 = c.S1;
            c.RA = 0x801c869c;
            Dispatcher.Call(c, m, 0x801c93a0);
            ps_mem.WriteU16(c.S1 + 38u, (ushort)c.S0);
            // sh         $s0, 0x0026($s1)
            c.S0 &= 65535u;
            // andi       $s0, $s0, 0xffff
            c.S0 <<= 2;
            // sll        $s0, $s0, 2
            c.At = 2149056512u;
            c.At += c.S0;
            c.V0 = ps_mem.ReadU32(c.At + 2068u);
            ps_mem.WriteU32(c.S1 + 40u, c.V0);
            c.V0 = ps_mem.ReadU16(c.S2 + 2u);
            ps_mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.V0 = ps_mem.ReadU16(c.S2 + 6u);
            ps_mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.RA = ps_mem.ReadU32(c.SP + 28u);
            // addu       $at, $at, $s0
            // sw         $v0, 0x0028($s1)
            // lhu        $v0, 0x0002($s2)
            // sh         $v0, 0x0002($s1)
            // lhu        $v0, 0x0006($s2)
            // sh         $v0, 0x0006($s1)
            // lw         $ra, 0x001c($sp)
            c.S2 = ps_mem.ReadU32(c.SP + 24u);
            c.S1 = ps_mem.ReadU32(c.SP + 20u);
            c.S0 = ps_mem.ReadU32(c.SP + 16u);
            // jr         $ra
            c.SP += 0x20;
            // lw         $s2, 0x0018($sp)
            // lw         $s1, 0x0014($sp)
            // lw         $s0, 0x0010($sp)
            // addiu      $sp, $sp, 0x20
            return;
        }
        /// <summary>
        /// Returns 1 when |player x - obj x| &lt;= 16 and |player y - obj y| &lt;= 32, otherwise 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIsNearPlayer_dai(CpuContext c, IMemory m) {
            var ps_mem = (PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = ps_mem.ReadU16(c.V0 + 13274u);
            c.V1 = ps_mem.ReadU16(c.A0 + 2u);
            // lhu        $v0, 0x33da($v0)
            // lhu        $v1, 0x0002($a0)
            c.V0 -= c.V1;
            // subu       $v0, $v0, $v1
            c.V0 <<= 16;
            // The difference is taken as signed 16-bit. A distance of exactly 0x8000 stays -32768
            // after negation and passes the test.
            c.V0 = (UInt32)((Int32)c.V0 >> 16);
            // sll        $v0, $v0, 16
            // sra        $v0, $v0, 16
            if (((Int32)c.V0) < 0) {
                c.V0 = 0u - c.V0;
            }
            // negu       $v0, $v0
            c.V0 <<= 16;
            // sll        $v0, $v0, 16
            c.V0 = (UInt32)((Int32)c.V0 >> 16);
            // sra        $v0, $v0, 16
            c.V0 = (UInt32)((Int32)c.V0 < (Int32)(17) ? 1 : 0);
            // slti       $v0, $v0, 0x0011
            if (c.V0 == 0) {
                // or         $v0, $0, $0
                c.V0 = 0;
                // If the horizontal test fails, this returns 0 without reading y.
                return;
            }
            // This zero is always overwritten below.
            c.V0 = 0;
            // or         $v0, $0, $0
            c.V0 = 2147942400;
            c.V0 = ps_mem.ReadU16(c.V0 + 13278u);
            c.V1 = ps_mem.ReadU16(c.A0 + 6u);
            // lhu        $v0, 0x33de($v0)
            // lhu        $v1, 0x0006($a0)
            c.V0 -= c.V1;
            // subu       $v0, $v0, $v1
            c.V0 <<= 16;
            c.V0 = (UInt32)((Int32)c.V0 >> 16);
            // sll        $v0, $v0, 16
            // sra        $v0, $v0, 16
            if (((Int32)c.V0) < 0) {
                c.V0 = 0u - c.V0;
            }
            // negu       $v0, $v0
            c.V0 <<= 16;
            // sll        $v0, $v0, 16
            c.V0 = (UInt32)((Int32)c.V0 >> 16);
            // sra        $v0, $v0, 16
            c.V0 = (UInt32)((Int32)c.V0 < (Int32)(33) ? 1 : 0);
            // slti       $v0, $v0, 0x0021
            // jr         $ra
            // nop
            return;
        }
    }
    ;
}
