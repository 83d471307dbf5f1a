/*
 * Entity update routines that operate on entity records in emulated memory. Each takes the entity
 * address in A0 and reads or writes fields at fixed byte offsets, with the step halfword at +44
 * choosing between a one-time setup pass and later per-call updates. Two spawner routines allocate
 * child entities in a loop and seed them from their parent. The explosion and puff updates then
 * animate those children and destroy them after a frame count. The drool update sets up a linked
 * node list through an indirect call and can trigger the explosion spawner. UnkCollisionFunc5_st0
 * integrates motion, probes a point through an indirect call and halves a velocity, returning a
 * flag in V0.
 */
namespace Recompiled;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

public static partial class SoTN_st0
{
    /// <summary>
    /// Child entity that tracks the parent entity stored at +128. When the step at +44 is 0, it
    /// initializes and records the parent's +38 halfword at +140. It then runs the shared update in
    /// that same call. Any step other than 0 or 1 does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityUnkId13_st0(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        // Reserves a 32-byte frame and saves S0, S1 and RA so they can be restored at the end,
        // because the calls below overwrite them.
        c.SP -= 32;
        ps.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 24, c.RA);
        ps.WriteU32(c.SP + 20, c.S1);
        c.V1 = ps.ReadU16(c.S0 + 44);
        c.V0 = 1;
        if (c.V1 == 0 || c.V1 == c.V0)
        {
            if (c.V1 == 0)
            {
                // The step-0 setup runs InitializeEntity_st0 with the address 0x80180000 + 1444 in
                // A0, then falls through into the step-1 logic below.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 1444;
                c.RA = 0x801B7C40;
                InitializeEntity_st0(c, m);
                // The parent's +38 value is copied so that a later change in it can be detected.
                c.V0 = ps.ReadU32(c.S0 + 128);
                c.V0 = ps.ReadU16(c.V0 + 38);
                ps.WriteU16(c.S0 + 140, (ushort)c.V0);
            }
            // The byte counter at +124 counts calls between spawns. While the old value is 0..4 it
            // is only incremented. When it reaches 5, the spawn branch runs and then resets it to
            // 0. Starting from 0, the sixth call spawns.
            c.V0 = ps.ReadU8(c.S0 + 124);
            c.V1 = c.V0 + 1;
            c.V0 = (uint)(c.V0 < 5 ? 1 : 0);
            if (c.V0 != 0)
            {
                ps.WriteU8(c.S0 + 124, (byte)c.V1);
            }
            else
            {
                ps.WriteU8(c.S0 + 124, (byte)c.V1);
                // A0 is 0x80080000 - 10152 and A1 is A0 + 6016, the same range arguments the
                // spawners below use with AllocEntity_st0.
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801B7C7C;
                AllocEntity_st0(c, m);
                c.S1 = c.V0;
                // When allocation fails (V0 == 0), no child is created, but the counter is still
                // reset below.
                if (c.S1 == 0)
                {
                    c.A0 = 2;
                }
                else
                {
                    c.A0 = 2;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 0x801B7C94;
                    // The new child is set up from this entity with A0 = 2. It is then given the
                    // value 2 at +38, the word 0x801B6B60 at +40, and this entity's +48 halfword.
                    CreateEntityFromEntity_st0(c, m);
                    c.V0 = 2;
                    ps.WriteU16(c.S1 + 38, (ushort)c.V0);
                    c.V0 = 0x801B0000;
                    c.V0 = c.V0 + 0x6B60;
                    ps.WriteU32(c.S1 + 40, c.V0);
                    c.V0 = ps.ReadU16(c.S0 + 48);
                    ps.WriteU16(c.S1 + 48, (ushort)c.V0);
                }
                // Written after the branch above, so the 0 replaces the incremented value stored
                // just before allocation.
                ps.WriteU8(c.S0 + 124, 0);
            }
            // Copies the parent's +2 and +6 halfwords onto this entity on every pass, so it
            // follows the parent.
            c.V0 = ps.ReadU32(c.S0 + 128);
            c.V1 = ps.ReadU32(c.S0 + 128);
            c.V0 = ps.ReadU16(c.V0 + 2);
            ps.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.V1 + 6);
            c.V1 = ps.ReadU32(c.S0 + 128);
            ps.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.V1 = ps.ReadU16(c.V1 + 38);
            c.V0 = ps.ReadU16(c.S0 + 140);
            // The entity destroys itself once the parent's +38 no longer matches the copy taken at
            // setup.
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 0x801B7CF4;
                DestroyEntity_st0(c, m);
            }
        }
        c.RA = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP += 32;
        return;
    }
    /// <summary>
    /// Spawns up to (A1 &amp; 0xFF) child entities of this parent. Register and stack arguments: A2
    /// &amp; 0xFF goes to the child's +48, and A3 is added to the parent's +2 as the first child's
    /// +2. The stack words give the +6 offset, a base table index, and a per-child +2 step. A
    /// failed allocation skips that child but still advances the index and the offset.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionVariantsSpawner_st0(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.SP -= 64;
        // After the 64-byte frame is reserved, SP+80, SP+84 and SP+88 are the caller's SP+16,
        // SP+20 and SP+24 argument slots.
        c.V1 = ps.ReadU32(c.SP + 80);
        ps.WriteU32(c.SP + 36, c.S3);
        c.S3 = c.A0;
        ps.WriteU32(c.SP + 24, c.S0);
        c.S0 = 0;
        ps.WriteU32(c.SP + 40, c.S4);
        c.S4 = c.A1;
        ps.WriteU32(c.SP + 52, c.S7);
        ps.WriteU32(c.SP + 60, c.RA);
        ps.WriteU32(c.SP + 56, c.FP);
        ps.WriteU32(c.SP + 48, c.S6);
        ps.WriteU32(c.SP + 44, c.S5);
        ps.WriteU32(c.SP + 32, c.S2);
        ps.WriteU32(c.SP + 28, c.S1);
        c.V0 = ps.ReadU16(c.S3 + 6);
        // The base index is read as a byte; child i gets base + i at +148.
        c.S2 = ps.ReadU8(c.SP + 84);
        c.FP = c.V0 + c.V1;
        c.V0 = ps.ReadU16(c.S3 + 2);
        c.V1 = ps.ReadU32(c.SP + 88);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S4 & 0xFF;
        // A count of 0 leaves the loop unrun.
        if ((int)c.V0 <= 0)
        {
            c.S7 = c.A2;
        }
        else
        {
            c.S7 = c.A2;
            c.S5 = 0x80080000;
            c.S5 = c.S5 - 22184;
            c.V0 = c.V1 << 16;
            // Sign-extends the low 16 bits of the step. For example, 0xFFF0 becomes -16, so each
            // child sits 16 units lower in +2 than the previous one.
            c.S6 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;
            do
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = c.S5 + 6016;
                c.RA = 0x801B7D8C;
                AllocEntity_st0(c, m);
                c.A0 = c.V0;
                if (c.A0 == 0)
                {
                    c.V0 = 20;
                }
                else
                {
                    c.V0 = 20;
                    ps.WriteU16(c.A0 + 38, (ushort)c.V0);
                    c.V0 = 0x801B0000;
                    c.V0 = c.V0 + 0x7F24;
                    ps.WriteU32(c.A0 + 40, c.V0);
                    c.V0 = c.S7 & 0xFF;
                    ps.WriteU16(c.A0 + 48, (ushort)c.V0);
                    // The table halfword at 0x80181EA0 + 2 * (base + i) is written to both +26 and
                    // +28. With the drool caller's base of 3 and a single child, entry 3 at
                    // 0x80181EA6 is used.
                    c.V0 = c.S2 + c.S0;
                    ps.WriteU8(c.A0 + 148, (byte)c.V0);
                    c.V0 = c.S2 + c.S0;
                    c.V0 = c.V0 << 1;
                    ps.WriteU16(c.A0 + 2, (ushort)c.S1);
                    ps.WriteU16(c.A0 + 6, (ushort)c.FP);
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V1 = ps.ReadU16(c.At + 0x1EA0);
                    c.V0 = 3;
                    ps.WriteU8(c.A0 + 25, (byte)c.V0);
                    ps.WriteU16(c.A0 + 26, (ushort)c.V1);
                    ps.WriteU16(c.A0 + 28, (ushort)c.V1);
                    // The child's +36 is the parent's +36 plus one.
                    c.V0 = ps.ReadU16(c.S3 + 36);
                    c.V0 = c.V0 + 1;
                    ps.WriteU16(c.A0 + 36, (ushort)c.V0);
                }
                c.S0 = c.S0 + 1;
                c.V0 = c.S4 & 0xFF;
                // Signed compare of the loop index against the count, which is at most 255.
                c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = c.S1 + c.S6;
            } while (true);
            c.S1 = c.S1 + c.S6;
        }
        c.RA = ps.ReadU32(c.SP + 60);
        c.FP = ps.ReadU32(c.SP + 56);
        c.S7 = ps.ReadU32(c.SP + 52);
        c.S6 = ps.ReadU32(c.SP + 48);
        c.S5 = ps.ReadU32(c.SP + 44);
        c.S4 = ps.ReadU32(c.SP + 40);
        c.S3 = ps.ReadU32(c.SP + 36);
        c.S2 = ps.ReadU32(c.SP + 32);
        c.S1 = ps.ReadU32(c.SP + 28);
        c.S0 = ps.ReadU32(c.SP + 24);
        c.SP += 64;
    }
    /// <summary>
    /// Same spawning loop as EntityExplosionVariantsSpawner_st0, but children get 21 at +38 and
    /// 0x801B8014 at +40. The loop index i goes to +48, and the per-child step is added to +2. Only
    /// the caller's SP+16 (the +6 offset) and SP+24 (the step) stack slots are read. A2 is not
    /// used.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGreyPuffSpawner_st0(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.SP -= 56;
        // With the 56-byte frame, SP+72 and SP+80 are the caller's SP+16 and SP+24 argument slots.
        c.V1 = ps.ReadU32(c.SP + 72);
        ps.WriteU32(c.SP + 32, c.S2);
        c.S2 = c.A0;
        ps.WriteU32(c.SP + 24, c.S0);
        ps.WriteU32(c.SP + 52, c.RA);
        ps.WriteU32(c.SP + 48, c.S6);
        ps.WriteU32(c.SP + 44, c.S5);
        ps.WriteU32(c.SP + 40, c.S4);
        ps.WriteU32(c.SP + 36, c.S3);
        ps.WriteU32(c.SP + 28, c.S1);
        c.V0 = ps.ReadU16(c.S2 + 6);
        c.S3 = c.A1;
        c.S6 = c.V0 + c.V1;
        c.V0 = ps.ReadU16(c.S2 + 2);
        c.V1 = ps.ReadU32(c.SP + 80);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S3 & 0xFF;
        if ((int)c.V0 <= 0)
        {
            c.S0 = 0;
        }
        else
        {
            c.S0 = 0;
            c.S4 = 0x80080000;
            c.S4 = c.S4 - 22184;
            c.V0 = c.V1 << 16;
            // The +2 step is the sign-extended low halfword of the caller's SP+24 argument.
            c.S5 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;
            do
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016;
                c.RA = 0x801B7EAC;
                AllocEntity_st0(c, m);
                c.V1 = c.V0;
                if (c.V1 == 0)
                {
                    c.V0 = 21;
                }
                else
                {
                    c.V0 = 21;
                    ps.WriteU16(c.V1 + 38, (ushort)c.V0);
                    c.V0 = 0x801C0000;
                    c.V0 = c.V0 - 32748;
                    ps.WriteU32(c.V1 + 40, c.V0);
                    ps.WriteU16(c.V1 + 2, (ushort)c.S1);
                    ps.WriteU16(c.V1 + 6, (ushort)c.S6);
                    // Child i stores i at +48; EntityGreyPuff_st0 uses that value to choose its
                    // table entries.
                    ps.WriteU16(c.V1 + 48, (ushort)c.S0);
                    c.V0 = ps.ReadU16(c.S2 + 36);
                    c.V0 = c.V0 + 1;
                    ps.WriteU16(c.V1 + 36, (ushort)c.V0);
                }
                c.S0 = c.S0 + 1;
                c.V0 = c.S3 & 0xFF;
                c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = c.S1 + c.S5;
            } while (true);
            c.S1 = c.S1 + c.S5;
        }
        c.RA = ps.ReadU32(c.SP + 52);
        c.S6 = ps.ReadU32(c.SP + 48);
        c.S5 = ps.ReadU32(c.SP + 44);
        c.S4 = ps.ReadU32(c.SP + 40);
        c.S3 = ps.ReadU32(c.SP + 36);
        c.S2 = ps.ReadU32(c.SP + 32);
        c.S1 = ps.ReadU32(c.SP + 28);
        c.S0 = ps.ReadU32(c.SP + 24);
        c.SP += 56;
        return;
    }
    /// <summary>
    /// Update for children of EntityExplosionVariantsSpawner_st0. The first call sets up fields
    /// from tables indexed by +148 and +48 and advances the step. Later calls count frames in +82
    /// and subtract the word at +12 from the word at +4 each frame. The entity is destroyed once
    /// the frame count exceeds its lifetime entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionVariants_st0(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.SP -= 24;
        c.A2 = c.A0;
        ps.WriteU32(c.SP + 16, c.RA);
        c.V0 = ps.ReadU16(c.A2 + 44);
        if (c.V0 != 0)
        {
            c.A0 = 0x0C000000;
            c.V0 = ps.ReadU16(c.A2 + 82);
            c.A0 = ps.ReadU32(c.A2 + 12);
            // The frame counter at +82 rises by one per call. On even counts +86 also rises, so
            // +86 advances every second frame: counts 1, 2, 3, 4 bump it on 2 and 4.
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.A2 + 82, (ushort)c.V0);
            c.V0 = ps.ReadU32(c.A2 + 4);
            c.V1 = ps.ReadU16(c.A2 + 82);
            // The word at +12 is subtracted from the word at +4 on every frame, whichever parity
            // branch runs.
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 & 1;
            if (c.V1 != 0)
            {
                ps.WriteU32(c.A2 + 4, c.V0);
            }
            else
            {
                ps.WriteU32(c.A2 + 4, c.V0);
                c.V0 = ps.ReadU16(c.A2 + 86);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.A2 + 86, (ushort)c.V0);
            }
            // The lifetime is the table halfword at 0x80181EF4 + 2 * (+48). Because the compare is
            // lifetime < count, an entry of 10 destroys the entity on the call where the count
            // reaches 11.
            c.V0 = ps.ReadU16(c.A2 + 48);
            c.V1 = (uint)(short)ps.ReadU16(c.A2 + 82);
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU16(c.At + 0x1EF4);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = c.A2;
                c.RA = 0x801B8004;
                DestroyEntity_st0(c, m);
            }
        }
        else
        {
            c.A0 = 0x0C000000;
            c.A0 = c.A0 | 0x2000;
            // The +12 word comes from the table at 0x80181ED8 indexed by 4 * (+148). The starting
            // +86 comes from the byte table at 0x80181EF0 indexed by +48, unscaled.
            c.V0 = ps.ReadU8(c.A2 + 148);
            c.V1 = ps.ReadU16(c.A2 + 44);
            c.V0 = c.V0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.A1 = ps.ReadU32(c.At + 0x1ED8);
            c.V1 = c.V1 + 1;
            // The setup writes fixed values: 0x0C002000 at +52, 33173 at +22, 2 at +84 and 16 at
            // +24. It also increments the step so later calls take the update branch.
            ps.WriteU32(c.A2 + 52, c.A0);
            c.A0 = ps.ReadU16(c.A2 + 48);
            c.V0 = 33173;
            ps.WriteU16(c.A2 + 22, (ushort)c.V0);
            c.V0 = 2;
            ps.WriteU16(c.A2 + 84, (ushort)c.V0);
            ps.WriteU32(c.A2 + 12, c.A1);
            c.At = 0x80180000;
            c.At = c.At + c.A0;
            c.A0 = ps.ReadU8(c.At + 0x1EF0);
            c.V0 = 16;
            ps.WriteU8(c.A2 + 24, (byte)c.V0);
            ps.WriteU16(c.A2 + 44, (ushort)c.V1);
            ps.WriteU16(c.A2 + 86, (ushort)c.A0);
        }
        c.RA = ps.ReadU32(c.SP + 16);
        c.SP += 24;
        return;
    }
    /// <summary>
    /// Update for children of EntityGreyPuffSpawner_st0. It uses the same per-frame counting and +4
    /// adjustment as EntityExplosionVariants_st0, but with a fixed lifetime. Setup draws +26/+28
    /// and +12 from tables indexed by +48.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGreyPuff_st0(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.SP -= 24;
        c.A1 = c.A0;
        ps.WriteU32(c.SP + 16, c.RA);
        c.V0 = ps.ReadU16(c.A1 + 44);
        if (c.V0 != 0)
        {
            c.V0 = 0x0C000000;
            c.V0 = ps.ReadU16(c.A1 + 82);
            c.A0 = ps.ReadU32(c.A1 + 12);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.A1 + 82, (ushort)c.V0);
            c.V0 = ps.ReadU32(c.A1 + 4);
            c.V1 = ps.ReadU16(c.A1 + 82);
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 & 1;
            if (c.V1 != 0)
            {
                ps.WriteU32(c.A1 + 4, c.V0);
            }
            else
            {
                ps.WriteU32(c.A1 + 4, c.V0);
                c.V0 = ps.ReadU16(c.A1 + 86);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.A1 + 86, (ushort)c.V0);
            }
            c.V0 = (uint)(short)ps.ReadU16(c.A1 + 82);
            // Destroys the entity on the call where the frame counter at +82 reaches 37.
            c.V0 = (uint)((int)c.V0 < 37 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.A1;
                c.RA = 0x801B80F8;
                DestroyEntity_st0(c, m);
            }
        }
        else
        {
            c.V0 = 0x0C000000;
            c.V0 = c.V0 | 0x2000;
            ps.WriteU32(c.A1 + 52, c.V0);
            c.V0 = 33173;
            ps.WriteU16(c.A1 + 22, (ushort)c.V0);
            c.V0 = 5;
            ps.WriteU16(c.A1 + 84, (ushort)c.V0);
            c.V0 = 1;
            ps.WriteU16(c.A1 + 86, (ushort)c.V0);
            c.V0 = 16;
            ps.WriteU8(c.A1 + 24, (byte)c.V0);
            // The +48 value (the spawn index) picks the halfword at 0x80181EB0 + 2 * index for +26
            // and +28. It also picks the word at 0x80181EC0 + 4 * index for +12.
            c.V0 = ps.ReadU16(c.A1 + 48);
            c.V1 = 3;
            ps.WriteU8(c.A1 + 25, (byte)c.V1);
            c.V1 = ps.ReadU16(c.A1 + 48);
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU16(c.At + 0x1EB0);
            c.V1 = c.V1 << 2;
            ps.WriteU16(c.A1 + 26, (ushort)c.V0);
            ps.WriteU16(c.A1 + 28, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.A1 + 44);
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V1 = ps.ReadU32(c.At + 0x1EC0);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.A1 + 44, (ushort)c.V0);
            ps.WriteU32(c.A1 + 12, c.V1);
        }
        c.RA = ps.ReadU32(c.SP + 16);
        c.SP += 24;
        return;
    }
    /// <summary>
    /// Step 0 initializes this entity, obtains an index from an indirect call, and seeds a linked
    /// node list at the matching 52-byte record. Step 1 moves this entity and its first node each
    /// frame until this entity's +6 passes the node's +22. At that point it makes a second indirect
    /// call with the stored index and destroys itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityOlroxDrool_st0(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.SP -= 56;
        ps.WriteU32(c.SP + 44, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 48, c.RA);
        ps.WriteU32(c.SP + 40, c.S0);
        c.V1 = ps.ReadU16(c.S1 + 44);
        c.V0 = 1;
        if (c.V1 == 0)
        {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 1420;
            c.RA = 0x801B814C;
            InitializeEntity_st0(c, m);
            c.A0 = 2;
            // Calls the function whose address is stored at 0x80040000 - 14408, with A0 = 2 and A1
            // = 1. Its result is sign-extended from 16 bits.
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 14408);
            c.A1 = 1;
            c.RA = 0x801B8164;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            // A result of -1 leaves setup without a node list.
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                // Shifts and adds compute index * 52 (2, 3, 12, 13, 52 times). For index 3, the
                // record address is 0x80086FEC + 156 = 0x80087088.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                c.V0 = ps.ReadU32(c.S1 + 52);
                c.V1 = 8388608;
                // Stores the index at +100, for the indirect call made on teardown, and the first
                // node address at +124. It also sets bit 0x800000 in the +52 word.
                ps.WriteU32(c.S1 + 100, c.A0);
                ps.WriteU16(c.S1 + 60, 0);
                ps.WriteU32(c.S1 + 124, c.S0);
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0)
                {
                    ps.WriteU32(c.S1 + 52, c.V0);
                }
                else
                {
                    ps.WriteU32(c.S1 + 52, c.V0);
                    c.A0 = 64;
                    c.A2 = 255;
                    c.A1 = 16;
                    // Walks the list through the next-pointer word at each node's +0 until it
                    // reads 0. Every node gets this entity's +2 at +8/+20 and +6 at +10/+22, the
                    // fixed bytes at +4..+6 and +16..+18, bits 0x37 ORed into +50, and +38 = this
                    // entity's +36 + 1.
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = ps.ReadU16(c.S1 + 2);
                        ps.WriteU16(c.S0 + 20, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 8, (ushort)c.V0);
                        c.V0 = ps.ReadU16(c.S1 + 6);
                        ps.WriteU8(c.S0 + 4, (byte)c.A0);
                        ps.WriteU8(c.S0 + 16, 0);
                        ps.WriteU8(c.S0 + 5, (byte)c.A0);
                        ps.WriteU8(c.S0 + 17, 0);
                        ps.WriteU8(c.S0 + 6, (byte)c.A2);
                        ps.WriteU8(c.S0 + 18, (byte)c.A1);
                        ps.WriteU16(c.S0 + 22, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 10, (ushort)c.V0);
                        c.V0 = ps.ReadU16(c.S0 + 50);
                        c.V1 = ps.ReadU16(c.S1 + 36);
                        c.V0 = c.V0 | 0x37;
                        c.V1 = c.V1 + 1;
                        ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 38, (ushort)c.V1);
                        c.S0 = ps.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
            }
        }
        else if (c.V1 == c.V0)
        {
            // From here on, only the first node, the one stored at +124, is updated.
            c.S0 = ps.ReadU32(c.S1 + 124);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1EFC;
            c.A1 = 0;
            c.RA = 0x801B8238;
            // Calls the routine at 0x801B7B0C with A0 = 0x80181EFC and A1 = 0. Only the low byte
            // of its result is tested.
            Dispatcher.Call(c, m, 0x801B7B0C);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 != 0)
            {
                c.V0 = ps.ReadU16(c.S0 + 22);
                c.V0 = c.V0 + 2;
                ps.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S1 + 46);
                // The +46 flag limits the explosion spawn to once. The stack slots pass +6 offset
                // 0, base index 3 and step 0 for a single child with A2 = 2 and A3 = 0.
                if (c.V0 != 0)
                {
                    c.A0 = c.S1;
                }
                else
                {
                    c.A0 = c.S1;
                    c.A1 = 1;
                    c.V0 = 3;
                    c.A2 = 2;
                    c.A3 = 0;
                    ps.WriteU32(c.SP + 16, 0);
                    ps.WriteU32(c.SP + 20, c.V0);
                    ps.WriteU32(c.SP + 24, 0);
                    c.RA = 0x801B8284;
                    EntityExplosionVariantsSpawner_st0(c, m);
                    c.V0 = 1;
                    ps.WriteU16(c.S1 + 46, (ushort)c.V0);
                }
            }
            else
            {
                // Otherwise the word at +12 grows by 0x400 per frame and is added to the word at
                // +4. For example, +12 of 0x400 becomes 0x800 and +4 advances by 0x800.
                c.V0 = ps.ReadU32(c.S1 + 12);
                c.V1 = ps.ReadU32(c.S1 + 4);
                c.V0 = c.V0 + 0x400;
                c.V1 = c.V1 + c.V0;
                ps.WriteU32(c.S1 + 12, c.V0);
                ps.WriteU32(c.S1 + 4, c.V1);
                c.V0 = (uint)(short)ps.ReadU16(c.S0 + 10);
                c.V1 = (uint)(short)ps.ReadU16(c.S0 + 22);
                c.A0 = c.V0;
                c.V0 = c.V0 - c.V1;
                // Keeps the node's +22 within 8 of its +10. With +10 = 100 and +22 = 80, the gap
                // 20 is at least 9, so +22 becomes 92.
                c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = c.A0 - 8;
                }
                else
                {
                    c.V0 = c.A0 - 8;
                    ps.WriteU16(c.S0 + 22, (ushort)c.V0);
                }
            }
            c.V0 = ps.ReadU16(c.S1 + 2);
            c.V1 = (uint)(short)ps.ReadU16(c.S0 + 22);
            ps.WriteU16(c.S0 + 8, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 2);
            ps.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 6);
            ps.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // Compares this entity's +6 (overlapping the +4 word updated above) against the node's
            // +22. When it has fallen below, the function stored at 0x80040000 - 14412 is called
            // with the saved index, and the entity is destroyed.
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = ps.ReadU32(c.S1 + 100);
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 14412);
                c.RA = 0x801B8318;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S1;
                c.RA = 0x801B8320;
                DestroyEntity_st0(c, m);
            }
        }
        c.RA = ps.ReadU32(c.SP + 48);
        c.S1 = ps.ReadU32(c.SP + 44);
        c.S0 = ps.ReadU32(c.SP + 40);
        c.SP += 56;
        return;
    }
    /// <summary>
    /// Calls FallEntity_st0, then moves the entity whose address is stored at 0x80070000 - 15432 by
    /// adding +8 to +0 and +12 to +4. A0 points to two halfword offsets used for a probe point. V0
    /// returns 1 only when a hit upward-halved +12 ends above -0x10000. Every other path returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc5_st0(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.SP -= 64;
        ps.WriteU32(c.SP + 56, c.S0);
        ps.WriteU32(c.SP + 60, c.RA);
        c.S0 = c.A0;
        c.RA = 0x801B834C;
        FallEntity_st0(c, m);
        c.A1 = 0x80070000;
        c.A1 = ps.ReadU32(c.A1 - 15432);
        c.V0 = ps.ReadU32(c.A1);
        c.V1 = ps.ReadU32(c.A1 + 8);
        c.V0 = c.V0 + c.V1;
        ps.WriteU32(c.A1, c.V0);
        c.V0 = ps.ReadU32(c.A1 + 4);
        c.V1 = ps.ReadU32(c.A1 + 12);
        c.A0 = ps.ReadU32(c.A1 + 12);
        c.V0 = c.V0 + c.V1;
        // A negative +12 skips the probe and returns 0. Zero or positive values are probed.
        if ((int)c.A0 < 0)
        {
            ps.WriteU32(c.A1 + 4, c.V0);
            c.V0 = 0;
        }
        else
        {
            ps.WriteU32(c.A1 + 4, c.V0);
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = ps.ReadU16(c.A1 + 2);
            c.A1 = ps.ReadU16(c.A1 + 6);
            c.V0 = ps.ReadU16(c.S0);
            c.V1 = ps.ReadU16(c.S0 + 2);
            // The probe point is (+2 + offset[0], +6 + offset[1]), each sign-extended from 16
            // bits. The called function's result is written into the 64-byte frame buffer at
            // SP+16.
            c.A0 = c.A0 + c.V0;
            c.A1 = c.A1 + c.V1;
            c.A0 = c.A0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 14404);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801B83C4;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            // A clear bit 0 in the buffer's first word means no hit, so 0 is returned.
            if (c.V0 == 0)
            {
                c.V0 = 0;
            }
            else
            {
                c.V0 = 0;
                c.A0 = 0x80070000;
                c.A0 = ps.ReadU32(c.A0 - 15432);
                c.A1 = ps.ReadU16(c.SP + 40);
                c.V0 = ps.ReadU16(c.A0 + 6);
                c.V1 = ps.ReadU32(c.A0 + 12);
                // On a hit, the buffer halfword at offset 24 is added to +6, which overlaps the +4
                // word.
                c.V0 = c.V0 + c.A1;
                // Negates +12 and halves it, rounding toward zero by adding the sign bit before
                // the arithmetic shift. For example, 0x30000 becomes -0x18000.
                c.V1 = 0 - c.V1;
                ps.WriteU16(c.A0 + 6, (ushort)c.V0);
                c.V0 = c.V1 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V0 = 4294901760;
                // Returns 1 only if the halved value is above -0x10000. Starting from 0x10000
                // gives -0x8000, so 1. Starting from 0x30000 gives -0x18000, so 0.
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0)
                {
                    ps.WriteU32(c.A0 + 12, c.V1);
                    c.V0 = 0;
                }
                else
                {
                    ps.WriteU32(c.A0 + 12, c.V1);
                    c.V0 = 1;
                }
            }
        }
        c.RA = ps.ReadU32(c.SP + 60);
        c.S0 = ps.ReadU32(c.SP + 56);
        c.SP += 64;
        return;
    }
}
