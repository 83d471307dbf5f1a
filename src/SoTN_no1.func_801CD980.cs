/*
 * Routines that update game entities by working directly on CpuContext registers and on memory
 * viewed through PSMemory, reading and writing fields at fixed offsets from an entity base held in
 * S1 or S0. The three entity routines take the base in A0, keep it in S0 and branch on the
 * halfword at +0x2C: zero runs one-time setup through InitializeEntity_no1, nonzero runs the
 * per-update step. Before each call into a sibling routine, RA is loaded with the address that
 * follows the call. Four routines end by restoring RA and S0–S3 from SP+0x10..0x20 and releasing
 * 0x28 bytes, a frame they never push themselves, so their caller must already have built it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no1 {
    /// <summary>
    /// Sets the word at S1+0x08 from the incoming V0 (nonzero gives 0x00020000, zero gives
    /// 0xFFFE0000, its two's-complement negation) and sets S1+0x0C to 0xFFFD0000. It zeroes the
    /// halfwords at 0x50 and 0x52 and advances the counter at 0x2E before unwinding the caller's
    /// frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CD980(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        if (c.V0 != 0u) {
            c.V0 = 0x00020000u;
        } else {
            c.V0 = 0x00020000u;
            c.V0 = 0xFFFE0000u;
        }
        mem.WriteU32(c.S1 + 0x08u, c.V0);
        c.V1 = mem.ReadU16(c.S1 + 0x2Eu);
        c.V0 = 0xFFFD0000u;
        mem.WriteU32(c.S1 + 0x0Cu, c.V0);
        mem.WriteU16(c.S1 + 0x50u, 0);
        mem.WriteU16(c.S1 + 0x52u, 0);
        c.V1 = c.V1 + 1u;
        // The store keeps only 16 bits, so a counter of 0xFFFF wraps to 0.
        mem.WriteU16(c.S1 + 0x2Eu, (ushort)(c.V1));
        c.RA = mem.ReadU32(c.SP + 0x20u);
        c.S3 = mem.ReadU32(c.SP + 0x1Cu);
        c.S2 = mem.ReadU32(c.SP + 0x18u);
        c.S1 = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x28u;
    }
    
    /// <summary>
    /// Runs UnkCollisionFunc3_no1 with A0 = 0x801827F8 and advances the counter at S1+0x2E only
    /// when it returns nonzero in V0. CheckFieldCollision_no1 then runs with A0 = 0x80182810 and A1
    /// = 2 whatever the first result was.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CD9B0_no1(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x27F8u;
        c.RA = 0x801CD9C0u;
        UnkCollisionFunc3_no1(c, m);
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S1 + 0x2Eu);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 0x2Eu, (ushort)(c.V0));
        }
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x2810u;
        c.A1 = 2u;
        c.RA = 0x801CD9E8u;
        CheckFieldCollision_no1(c, m);
        c.RA = mem.ReadU32(c.SP + 0x20u);
        c.S3 = mem.ReadU32(c.SP + 0x1Cu);
        c.S2 = mem.ReadU32(c.SP + 0x18u);
        c.S1 = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x28u;
    }
    
    /// <summary>
    /// Animates the entity at S1 with the data at 0x80182768. Only when bit 0 of the result is set
    /// does it clear the counter at 0x2E and call SetStep_no1 with 3, so the next step starts from
    /// zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CD9F0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x2768u;
        c.A1 = c.S1;
        c.RA = 0x801CDA00u;
        AnimateEntity_no1(c, m);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u) {
            mem.WriteU16(c.S1 + 0x2Eu, 0);
            c.A0 = 3u;
            c.RA = 0x801CDA18u;
            SetStep_no1(c, m);
        }
        c.RA = mem.ReadU32(c.SP + 0x20u);
        c.S3 = mem.ReadU32(c.SP + 0x1Cu);
        c.S2 = mem.ReadU32(c.SP + 0x18u);
        c.S1 = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x28u;
    }
    
    /// <summary>
    /// Does nothing except restore the saved registers and release the caller's 0x28-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CDB20(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.RA = mem.ReadU32(c.SP + 0x20u);
        c.S3 = mem.ReadU32(c.SP + 0x1Cu);
        c.S2 = mem.ReadU32(c.SP + 0x18u);
        c.S1 = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x28u;
    }
    
    /// <summary>
    /// Pushes its own 0x18-byte frame holding S0 and RA, and every path pops it at the end.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySkeletonPieces_no1(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x18u;
        mem.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x14u, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
        if (c.V0 != 0u) {
            // Byte 0x88 is a countdown: it is decremented and masked to 8 bits, so a value of 0
            // wraps to 0xFF and keeps running instead of firing.
            c.V0 = mem.ReadU8(c.S0 + 0x88u);
            c.V0 = c.V0 - 1u;
            mem.WriteU8(c.S0 + 0x88u, (byte)(c.V0));
            c.V0 = c.V0 & 0xFFu;
            if (c.V0 == 0u) {
                // When the countdown expires, 0x26 becomes 2, 0x28 gets 0x801C63EC, and 0x30 and
                // 0x2C are cleared. With 0x2C back at zero, the next call takes the setup branch
                // again.
                c.V0 = 0x0002u;
                mem.WriteU16(c.S0 + 0x26u, (ushort)(c.V0));
                c.V0 = 0x801C0000u;
                c.V0 = c.V0 + 0x63ECu;
                mem.WriteU32(c.S0 + 0x28u, c.V0);
                mem.WriteU16(c.S0 + 0x30u, 0);
                mem.WriteU16(c.S0 + 0x2Cu, 0);
            } else {
                c.V0 = 0x0002u;
                // Adds a halfword from the table at 0x80182774, indexed by field 0x30, to field
                // 0x1E. For example, 0x30 = 3 reads 0x8018277A. FallEntity_no1 and then
                // MoveEntity_no1 run after that.
                c.V0 = mem.ReadU16(c.S0 + 0x30u);
                c.V1 = mem.ReadU16(c.S0 + 0x1Eu);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 0x2774u);
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.S0 + 0x1Eu, (ushort)(c.V1));
                c.RA = 0x801CDBA4u;
                FallEntity_no1(c, m);
                c.RA = 0x801CDBACu;
                MoveEntity_no1(c, m);
            }
        } else {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x0A64u;
            c.RA = 0x801CDBE0u;
            InitializeEntity_no1(c, m);
            c.V0 = 0x0004u;
            mem.WriteU8(c.S0 + 0x19u, (byte)(c.V0));
            // Field 0x56 is set to field 0x30 plus 0x0F (2 gives 0x11). When 0x14 is nonzero, the
            // word at 0x08 is also negated.
            c.V0 = mem.ReadU16(c.S0 + 0x30u);
            c.V1 = mem.ReadU16(c.S0 + 0x14u);
            c.V0 = c.V0 + 0x0Fu;
            if (c.V1 == 0u) {
                mem.WriteU16(c.S0 + 0x56u, (ushort)(c.V0));
            } else {
                mem.WriteU16(c.S0 + 0x56u, (ushort)(c.V0));
                c.V0 = mem.ReadU32(c.S0 + 0x08u);
                c.V0 = 0u - c.V0;
                mem.WriteU32(c.S0 + 0x08u, c.V0);
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySkeletonThrownBone_no1(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x18u;
        mem.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x14u, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
        // When bit 0x100 of word 0x34 is set, the bone only calls EntityExplosionSpawn_no1(0, 0).
        // Otherwise it adds 0x80 to 0x1E and 0x2400 to the word at 0x0C, moves, and is destroyed
        // once its signed halfword at 0x06 reaches 241: 240 survives and 241 does not.
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU32(c.S0 + 0x34u);
            c.V0 = c.V0 & 0x00000100u;
            if (c.V0 == 0u) {
                c.A0 = 0u;
                c.V0 = mem.ReadU16(c.S0 + 0x1Eu);
                c.V1 = mem.ReadU32(c.S0 + 0x0Cu);
                c.V0 = c.V0 + 0x0080u;
                c.V1 = c.V1 + 0x2400u;
                mem.WriteU16(c.S0 + 0x1Eu, (ushort)(c.V0));
                mem.WriteU32(c.S0 + 0x0Cu, c.V1);
                c.RA = 0x801CDC80u;
                MoveEntity_no1(c, m);
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x6u);
                c.V0 = (uint)((int)c.V0 >= 241 ? 0 : 1);
                if (c.V0 == 0u) {
                    c.A0 = c.S0;
                    c.RA = 0x801CDC9Cu;
                    DestroyEntity_no1(c, m);
                }
            } else {
                c.A0 = 0u;
                c.A1 = 0u;
                c.RA = 0x801CDC5Cu;
                EntityExplosionSpawn_no1(c, m);
            }
        } else {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x0A70u;
            c.RA = 0x801CDCB4u;
            InitializeEntity_no1(c, m);
            // Lowers the word at 0x04 by 4096, then calls the routine at 0x801C4458 through the
            // dispatcher and divides its result by 32.
            c.V0 = mem.ReadU32(c.S0 + 0x04u);
            c.V0 = c.V0 - 4096u;
            mem.WriteU32(c.S0 + 0x04u, c.V0);
            c.RA = 0x801CDCC8u;
            Dispatcher.Call(c, m, 0x801C4458u);
            c.V1 = c.V0 >> 5;
            // The quotient is clamped to 7 and scaled by 4 to index the word table at 0x801827D8.
            // A result of 0x70 gives 3 and reads 0x801827E4, while 0x200 gives 16, is clamped to
            // 7, and reads 0x801827F4.
            c.V0 = (uint)((int)c.V1 >= 8 ? 0 : 1);
            if (c.V0 != 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.V1 = 0x0007u;
                c.V0 = c.V1 << 2;
            }
            c.V1 = mem.ReadU16(c.S0 + 0x14u);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU32(c.At + 0x27D8u);
            // The table value becomes the word at 0x08, negated when 0x14 is nonzero. The word at
            // 0x0C always gets 0xFFFB0000 | 0x8000 = 0xFFFB8000.
            if (c.V1 == 0u) {
                c.V0 = 0xFFFB0000u;
            } else {
                c.V0 = 0xFFFB0000u;
                c.A0 = 0u - c.A0;
            }
            c.V0 = c.V0 | 0x00008000u;
            mem.WriteU32(c.S0 + 0x0Cu, c.V0);
            c.V0 = 0x0004u;
            mem.WriteU32(c.S0 + 0x08u, c.A0);
            mem.WriteU8(c.S0 + 0x19u, (byte)(c.V0));
        }
        c.RA = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnusedSkeletonEntity_no1(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x18u;
        mem.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x14u, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
        if (c.V0 == 0u) {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x0A58u;
            c.RA = 0x801CDD54u;
            InitializeEntity_no1(c, m);
            // Setup writes 0x120 to 0x1A and 0x200 to 0x1C, clears 0x6C and 0x3C, and ORs 0x0B
            // into the flags byte at 0x19, keeping the bits InitializeEntity_no1 left there.
            c.V1 = mem.ReadU8(c.S0 + 0x19u);
            c.V0 = 0x0120u;
            mem.WriteU16(c.S0 + 0x1Au, (ushort)(c.V0));
            c.V0 = 0x0200u;
            mem.WriteU16(c.S0 + 0x1Cu, (ushort)(c.V0));
            mem.WriteU8(c.S0 + 0x6Cu, 0);
            mem.WriteU16(c.S0 + 0x3Cu, 0);
            c.V1 = c.V1 | 0x0Bu;
            mem.WriteU8(c.S0 + 0x19u, (byte)(c.V1));
        } else {
            // Each negative offset equals -0xBC plus one of this entity's own field offsets (-0xA8
            // is -0xBC + 0x14). Fields are therefore copied from the object 0xBC bytes below:
            // 0x14, 0x56 and 0x02 directly, 0x06 lowered by 0x14 and 0x24 lowered by 1.
            c.V0 = mem.ReadU16(c.S0 - 0xA8u);
            c.A0 = mem.ReadU16(c.S0 - 0x66u);
            c.A1 = mem.ReadU16(c.S0 - 0xBAu);
            c.V1 = mem.ReadU16(c.S0 - 0xB6u);
            mem.WriteU16(c.S0 + 0x14u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 - 0x98u);
            c.V1 = c.V1 - 0x0014u;
            mem.WriteU16(c.S0 + 0x06u, (ushort)(c.V1));
            c.V1 = mem.ReadU16(c.S0 - 0x96u);
            mem.WriteU16(c.S0 + 0x56u, (ushort)(c.A0));
            mem.WriteU16(c.S0 + 0x02u, (ushort)(c.A1));
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S0 + 0x24u, (ushort)(c.V0));
            c.V0 = 0x003Eu;
            // The entity destroys itself as soon as that object's halfword at 0x26 is no longer
            // 0x3E.
            if (c.V1 != c.V0) {
                c.A0 = c.S0;
                c.RA = 0x801CDDC4u;
                DestroyEntity_no1(c, m);
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }
    
    /// <summary>
    /// Reads a pointer stored at 0x8006C3B8 (0x80070000 - 0x3C48) and resets the object it points
    /// to. It clears the bytes at 0x7C–0x7E and the halfwords at 0x50 and 0x52, then stores the low
    /// byte of A0 in the halfword at 0x2C. It touches neither SP nor the saved registers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801CDDD8_no1(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
        mem.WriteU8(c.V0 + 0x7Cu, 0);
        c.V1 = 0x80070000u;
        // The pointer is reloaded before each later store, so all stores go through the value held
        // at that address at the moment of the store.
        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
        mem.WriteU16(c.V0 + 0x50u, 0);
        mem.WriteU16(c.V0 + 0x52u, 0);
        mem.WriteU8(c.V1 + 0x7Du, 0);
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
        mem.WriteU8(c.V0 + 0x7Eu, 0);
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
        c.A0 = c.A0 & 0xFFu;
        mem.WriteU16(c.V0 + 0x2Cu, (ushort)(c.A0));
    }
}
