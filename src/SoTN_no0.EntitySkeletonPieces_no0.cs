/*
 * Runs the per-frame update for several entities, each working on an entity record passed in A0
 * and kept in S0, through CpuContext register fields and PSMemory reads and writes at fixed byte
 * offsets. Three of the routines branch on the halfword at offset 44. When it is zero they call
 * InitializeEntity_no0 with a table address and set up fields; otherwise they run the ongoing
 * step, which may call FallEntity_no0, MoveEntity_no0, EntityExplosionSpawn_no0 or
 * DestroyEntity_no0. Each of those three saves S0 and RA in a 24-byte stack frame and restores
 * them before returning. SealedDoorIsNearPlayer_no0 needs no frame and leaves a 0 or 1 result in
 * V0.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
#pragma warning disable CS0649, CS0651, CS0626    // Field is never assigned to, empty extern methods

namespace Recompiled
{
    public static partial class SoTN_no0
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySkeletonPieces_no0(CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var cpum = (PSMemory)m;
            // The frame keeps S0 and RA because S0 carries the entity pointer across the nested
            // calls and RA is overwritten before each call.
            c.SP = c.SP - 24u;
            cpum.WriteU32((c.SP + 16u), c.S0);
            c.S0 = c.A0;
            cpum.WriteU32((c.SP + 20u), c.RA);
            // A zero at offset 44 selects the setup branch, and any other value runs the per-frame
            // step.
            c.V0 = cpum.ReadU16((c.S0 + 44u));
            if (c.V0 != CpuContext.R0) {
            c.V0 = cpum.ReadU8((c.S0 + 136u));
            // The byte at 136 is a countdown. A stored 1 becomes 0 and takes the branch below. A
            // stored 0 wraps to 255 when written back, so the mask keeps it nonzero and the piece
            // keeps moving.
            c.V0 = (uint)((int)c.V0 - 1);
            cpum.WriteU8((c.S0 + 136u), (byte)(c.V0));
            c.V0 = (uint)((c.V0) & 255u);
            if (c.V0 == CpuContext.R0) {
            c.V0 = 2u;
            cpum.WriteU16((c.S0 + 38u), (ushort)(c.V0));
            c.V0 = 2149384192u;
            c.V0 = (uint)((int)c.V0 - 25964);
            cpum.WriteU32((c.S0 + 40u), c.V0);
            // Clearing offset 44 sends the next call back into the setup branch.
            cpum.WriteU16((c.S0 + 48u), (ushort)(CpuContext.R0));
            cpum.WriteU16((c.S0 + 44u), (ushort)(CpuContext.R0));
            } else {
            c.V0 = 2u;
            c.V0 = cpum.ReadU16((c.S0 + 48u));
            c.V1 = cpum.ReadU16((c.S0 + 30u));
            // The halfword at 48 is doubled to index a table of halfwords; for example, 3 gives
            // byte offset 6. The table entry is added to the halfword at 30 and truncated to 16
            // bits on store.
            c.V0 = (uint)((int)c.V0 << 1);
            c.At = 2149056512u;
            c.At = (uint)((int)c.At + (int)c.V0);
            c.V0 = cpum.ReadU16((c.At + 9928u));
            c.V1 = (uint)((int)c.V1 + (int)c.V0);
            cpum.WriteU16((c.S0 + 30u), (ushort)(c.V1));
            c.RA = 2149437564u;
            FallEntity_no0(c, m);
            c.RA = 2149437572u;
            MoveEntity_no0(c, m);
            }
            } else {
            c.A0 = 2149056512u;
            c.A0 = (uint)((int)c.A0 + 3140);
            c.RA = 2149437624u;
            InitializeEntity_no0(c, m);
            c.V0 = 4u;
            cpum.WriteU8((c.S0 + 25u), (byte)(c.V0));
            c.V0 = cpum.ReadU16((c.S0 + 48u));
            c.V1 = cpum.ReadU16((c.S0 + 20u));
            // Offset 86 receives the halfword at 48 plus 15 (2 gives 17) on both paths, and a
            // nonzero halfword at 20 also negates the word at 8.
            c.V0 = (uint)((int)c.V0 + 15);
            if (c.V1 == CpuContext.R0) {
            cpum.WriteU16((c.S0 + 86u), (ushort)(c.V0));
            } else {
            cpum.WriteU16((c.S0 + 86u), (ushort)(c.V0));
            c.V0 = cpum.ReadU32((c.S0 + 8u));
            c.V0 = (uint)(0 - (int)c.V0);
            cpum.WriteU32((c.S0 + 8u), c.V0);
            }
            }
            c.RA = cpum.ReadU32((c.SP + 20u));
            c.S0 = cpum.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySkeletonThrownBone_no0(CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var cpum = (PSMemory)m;
            c.SP = c.SP - 24u;
            cpum.WriteU32((c.SP + 16u), c.S0);
            c.S0 = c.A0;
            cpum.WriteU32((c.SP + 20u), c.RA);
            c.V0 = cpum.ReadU16((c.S0 + 44u));
            if (c.V0 != CpuContext.R0) {
            // Bit 256 of the word at 52 switches the bone from its flight step to
            // EntityExplosionSpawn_no0, called with both arguments zero.
            c.V0 = cpum.ReadU32((c.S0 + 52u));
            c.V0 = (uint)((c.V0) & 256u);
            if (c.V0 == CpuContext.R0) {
            c.A0 = CpuContext.R0;
            c.V0 = cpum.ReadU16((c.S0 + 30u));
            c.V1 = cpum.ReadU32((c.S0 + 12u));
            // Each frame the halfword at 30 grows by 128 and the word at 12 by 9216 before
            // MoveEntity_no0 runs.
            c.V0 = (uint)((int)c.V0 + 128);
            c.V1 = (uint)((int)c.V1 + 9216);
            cpum.WriteU16((c.S0 + 30u), (ushort)(c.V0));
            cpum.WriteU32((c.S0 + 12u), c.V1);
            c.RA = 2149437784u;
            MoveEntity_no0(c, m);
            // The signed halfword at 6 is compared with 241: values up to 240 keep the bone, and
            // 241 or more destroy it.
            c.V0 = (uint)(short)cpum.ReadU16((c.S0 + 6u));
            c.V0 = (uint)((int)c.V0 < 241 ? 1 : 0);
            if (c.V0 == CpuContext.R0) {
            c.A0 = c.S0;
            c.RA = 2149437812u;
            DestroyEntity_no0(c, m);
            }
            } else {
            c.A0 = CpuContext.R0;
            c.A1 = CpuContext.R0;
            c.RA = 2149437748u;
            EntityExplosionSpawn_no0(c, m);
            }
            } else {
            c.A0 = 2149056512u;
            c.A0 = (uint)((int)c.A0 + 3152);
            c.RA = 2149437836u;
            InitializeEntity_no0(c, m);
            c.V0 = cpum.ReadU32((c.S0 + 4u));
            // The word at 4 is lowered by 4096 once, at setup.
            c.V0 = (uint)((int)c.V0 - 4096);
            cpum.WriteU32((c.S0 + 4u), c.V0);
            c.RA = 2149437856u;
            GetDistanceToPlayerX_no0(c, m);
            // The distance result is divided by 32 with an unsigned shift, capped at 7 and scaled
            // by 4 to index a word table. So 100 gives 3 and byte offset 12, while 300 gives 9,
            // which is capped to 7 for offset 28. A negative result shifts to a large unsigned
            // value and is capped too.
            c.V1 = c.V0 >> 5;
            c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
            if (c.V0 != CpuContext.R0) {
            c.V0 = (uint)((int)c.V1 << 2);
            } else {
            c.V0 = (uint)((int)c.V1 << 2);
            c.V1 = 7u;
            c.V0 = (uint)((int)c.V1 << 2);
            }
            // A nonzero halfword at 20 negates the table value before it is stored in the word at
            // 8.
            c.V1 = cpum.ReadU16((c.S0 + 20u));
            c.At = 2149056512u;
            c.At = (uint)((int)c.At + (int)c.V0);
            c.A0 = cpum.ReadU32((c.At + 10028u));
            if (c.V1 == CpuContext.R0) {
            c.V0 = 4294639616u;
            } else {
            c.V0 = 4294639616u;
            c.A0 = (uint)(0 - (int)c.A0);
            }
            // The word at 12 gets the constant with bit 32768 set, 4294672384, which is -294912 as
            // a signed value.
            c.V0 = (uint)((c.V0) | 32768u);
            cpum.WriteU32((c.S0 + 12u), c.V0);
            c.V0 = 4u;
            cpum.WriteU32((c.S0 + 8u), c.A0);
            cpum.WriteU8((c.S0 + 25u), (byte)(c.V0));
            }
            c.RA = cpum.ReadU32((c.SP + 20u));
            c.S0 = cpum.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnusedSkeletonEntity_no0(CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var cpum = (PSMemory)m;
            c.SP = c.SP - 24u;
            cpum.WriteU32((c.SP + 16u), c.S0);
            c.S0 = c.A0;
            cpum.WriteU32((c.SP + 20u), c.RA);
            c.V0 = cpum.ReadU16((c.S0 + 44u));
            if (c.V0 == CpuContext.R0) {
            c.A0 = 2149056512u;
            c.A0 = (uint)((int)c.A0 + 3128);
            c.RA = 2149437996u;
            InitializeEntity_no0(c, m);
            // The byte at 25 is read after InitializeEntity_no0, so bits 11 are OR-ed into
            // whatever that call stored.
            c.V1 = cpum.ReadU8((c.S0 + 25u));
            c.V0 = 288u;
            cpum.WriteU16((c.S0 + 26u), (ushort)(c.V0));
            c.V0 = 512u;
            cpum.WriteU16((c.S0 + 28u), (ushort)(c.V0));
            cpum.WriteU8((c.S0 + 108u), (byte)(CpuContext.R0));
            cpum.WriteU16((c.S0 + 60u), (ushort)(CpuContext.R0));
            c.V1 = (uint)((c.V1) | 11u);
            cpum.WriteU8((c.S0 + 25u), (byte)(c.V1));
            } else {
            // The ongoing step copies halfwords from memory before this record, at offsets -168,
            // -102, -186, -182 and -152, into its own fields, subtracting 20 for offset 6 and 1
            // for offset 36.
            c.V0 = cpum.ReadU16((c.S0 - 168u));
            c.A0 = cpum.ReadU16((c.S0 - 102u));
            c.A1 = cpum.ReadU16((c.S0 - 186u));
            c.V1 = cpum.ReadU16((c.S0 - 182u));
            cpum.WriteU16((c.S0 + 20u), (ushort)(c.V0));
            c.V0 = cpum.ReadU16((c.S0 - 152u));
            c.V1 = (uint)((int)c.V1 - 20);
            cpum.WriteU16((c.S0 + 6u), (ushort)(c.V1));
            c.V1 = cpum.ReadU16((c.S0 - 150u));
            cpum.WriteU16((c.S0 + 86u), (ushort)(c.A0));
            cpum.WriteU16((c.S0 + 2u), (ushort)(c.A1));
            c.V0 = (uint)((int)c.V0 - 1);
            cpum.WriteU16((c.S0 + 36u), (ushort)(c.V0));
            c.V0 = 77u;
            // The record is destroyed unless the halfword at offset -150 equals 77.
            if (c.V1 != c.V0) {
            c.A0 = c.S0;
            c.RA = 2149438108u;
            DestroyEntity_no0(c, m);
            }
            }
            c.RA = cpum.ReadU32((c.SP + 20u));
            c.S0 = cpum.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SealedDoorIsNearPlayer_no0(CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var cpum = (PSMemory)m;
            // Each test subtracts the entity's halfword (at +2, then +6) from a halfword at a
            // fixed address and treats the result as a 16-bit signed difference.
            c.V0 = 2147942400u;
            c.V0 = cpum.ReadU16((c.V0 + 13274u));
            c.V1 = cpum.ReadU16((c.A0 + 2u));
            c.V0 = (uint)((int)c.V0 - (int)c.V1);
            c.V0 = (uint)((int)c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            // After the absolute value the difference is sign-extended again, so a difference of
            // -32768 stays -32768 and passes the less-than test.
            if ((int)c.V0 < 0) {
            c.V0 = (uint)(0 - (int)c.V0);
            }
            c.V0 = (uint)((int)c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            // A first difference of 25 or more returns 0 at once; for example, 30 returns 0 and 24
            // goes on to the second test.
            c.V0 = (uint)((int)c.V0 < 25 ? 1 : 0);
            if (c.V0 == CpuContext.R0) {
            c.V0 = CpuContext.R0;
            return;
            }
            c.V0 = CpuContext.R0;
            c.V0 = 2147942400u;
            c.V0 = cpum.ReadU16((c.V0 + 13278u));
            c.V1 = cpum.ReadU16((c.A0 + 6u));
            c.V0 = (uint)((int)c.V0 - (int)c.V1);
            c.V0 = (uint)((int)c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0) {
            c.V0 = (uint)(0 - (int)c.V0);
            }
            c.V0 = (uint)((int)c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            // V0 ends as 1 only when the second difference is also under 33, so both differences
            // must be small for a nonzero result.
            c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
        }
    }
}
