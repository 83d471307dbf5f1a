/*
 * Entity update routines and helpers for linked drawing records, all working on emulated registers
 * in CpuContext and emulated memory through PSMemory. Arguments arrive in A0 and A1 and results
 * leave in V0. Routines that make calls save the S registers and RA they use on the emulated stack
 * and restore them before returning. The two entity routines branch on the u16 at entity offset
 * 44: when it is zero they run setup through InitializeEntity_no1, otherwise they act on the
 * entity. UnkPrimHelper_no1 builds a matrix from a record's linked block and projects four corners
 * into the record. The Find and Toggle routines walk records chained through the word at offset 0
 * and key on the byte at offset 43.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no1
{
    /// <summary>
    /// Sets up or moves the entity whose address arrives in A0 and stays in S0 across calls. If bit
    /// 256 of the word at offset 52 is set, the entity goes to EntityExplosionSpawn_no1 instead.
    /// Otherwise a zero u16 at offset 44 selects the setup branch and any other value selects the
    /// per-frame branch.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMedusaHeadBlue_no1(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        // Reserves 32 bytes and saves S0, S1 and RA at 16, 20 and 24, because the calls below may
        // overwrite them; L3 restores them.
        c.SP -= 32u;
        ram.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 24, c.RA);
        ram.WriteU32(c.SP + 20, c.S1);
        c.V0 = ram.ReadU32(c.S0 + 52u);
        // S1 points at a fixed record that only setup reads: its u16 at +6 is copied to the
        // entity, its signed u16 at +2 is compared with 80 and 177, and its u16 at +20 helps pick
        // a table entry.
        c.S1 = 2147942400u;
        c.S1 += 13272u;
        c.V0 &= 256u;
        if (c.V0 == 0u)
        {
            c.A0 = 0u;
        }
        else
        {
            // Both arguments are zero, and control then jumps straight to the epilogue, skipping
            // animation and movement.
            c.A0 = 0u;
            c.A1 = 0u;
            c.RA = 2149406816u;
            EntityExplosionSpawn_no1(c, m);
            goto L3;
        }
        c.V0 = ram.ReadU16(c.S0 + 44u);
        if (c.V0 != 0u)
        {
            c.A0 = 2149056512u;
            c.A0 += 13360u;
            c.A1 = c.S0;
            c.RA = 2149406856u;
            AnimateEntity_no1(c, m);
            // The signed word at offset 12 is tested before this frame's step is added; while it
            // is positive, the u16 at 86 grows by 2.
            c.V0 = ram.ReadU32(c.S0 + 12u);
            if ((int)c.V0 > 0)
            {
                c.V0 = ram.ReadU16(c.S0 + 86u);
                c.V0 += 2u;
                ram.WriteU16(c.S0 + 86u, (ushort)c.V0);
            }
            // Adds the sign-extended u16 at 128 (the step) to the word at 12 and stores the sum;
            // V1 ends as its absolute value for the limit test.
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 128u);
            c.V1 = ram.ReadU32(c.S0 + 12u);
            c.V0 += c.V1;
            c.V1 = c.V0;
            if ((int)c.V1 >= 0)
            {
                ram.WriteU32(c.S0 + 12u, c.V1);
            }
            else
            {
                ram.WriteU32(c.S0 + 12u, c.V1);
                c.V1 = 0u - c.V1;
            }
            // The limit is 131072 | 32767 = 163839. Once the absolute value exceeds it, the step
            // at 128 is negated so the word swings back: 163840 with step 10240 flips the step to
            // -10240.
            c.V0 = 131072u;
            c.V0 = c.V0 | 32767u;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = ram.ReadU16(c.S0 + 128u);
                c.V0 = 0u - c.V0;
                ram.WriteU16(c.S0 + 128u, (ushort)c.V0);
            }
            c.RA = 2149406964u;
            MoveEntity_no1(c, m);
        }
        else
        {
            // Setup passes InitializeEntity_no1 the base 2149056512 plus 2900 when the u16 at 48
            // is nonzero, or plus 2888 when it is zero.
            c.V0 = ram.ReadU16(c.S0 + 48u);
            c.A0 = 2149056512u;
            c.A0 += 2900u;
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 += 2888u;
            }
            c.RA = 2149407008u;
            InitializeEntity_no1(c, m);
            c.V0 = ram.ReadU16(c.S1 + 6u);
            ram.WriteU16(c.S0 + 6u, (ushort)c.V0);
            // Picks a byte offset V1 into an 8-byte-per-entry table at the base plus 13368. A
            // value below 80 gives offset 8, and 177 or more gives offset 0. Between those, when
            // the low two bits of SoTN_main.rand are zero the offset is the u16 at S1+20 times 8;
            // otherwise ((that u16 + 1) & 1) times 8 is used.
            c.A0 = (uint)(short)ram.ReadU16(c.S1 + 2u);
            c.V0 = (uint)((int)c.A0 < 80 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V1 = 0u;
            }
            else
            {
                c.V1 = 0u;
                c.V1 = 1u;
                goto L0;
            }
            c.V0 = (uint)((int)c.A0 < 177 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V1 <<= 3;
                goto L1;
            }
            else
            {
                c.V1 <<= 3;
            }

            c.RA = 2149407068u;
            SoTN_main.rand(c, m);
            c.V0 &= 3u;
            if (c.V0 == 0u)
            {
                c.V1 = ram.ReadU16(c.S1 + 20u);
                c.V1 <<= 3;
                goto L1;
            }
            else
            {
                c.V0 = ram.ReadU16(c.S1 + 20u);
                c.V0 += 1u;
                c.V1 = c.V0 & 1u;
            }

            L0:;
            c.V1 <<= 3;
            L1:;
            // Copies the chosen entry: the u16 at +4 to entity offset 2, the word at +0 to offset
            // 8, and the u16 at +6 to offset 20.
            c.At = 2149056512u;
            c.At += c.V1;
            c.V0 = ram.ReadU16(c.At + 13372u);
            ram.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.At = 2149056512u;
            c.At += c.V1;
            c.V0 = ram.ReadU32(c.At + 13368u);
            ram.WriteU32(c.S0 + 8u, c.V0);
            c.At = 2149056512u;
            c.At += c.V1;
            c.V0 = ram.ReadU16(c.At + 13374u);
            ram.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.RA = 2149407172u;
            // The low 4 bits v of the V0 returned by this call set the starting word at 12 as
            // 163840 - v*20480. For example, v=3 gives 102400 and v=10 gives -40960.
            Dispatcher.Call(c, m, 2149325296u);
            c.A0 = 131072u;
            c.A0 = c.A0 | 32768u;
            c.V0 &= 15u;
            c.V1 = c.V0 << 2;
            c.V1 += c.V0;
            c.V1 <<= 12;
            c.A0 -= c.V1;
            // A positive start gets a step of -10240 at offset 128, and zero or a negative start
            // gets +10240, so the word always begins moving toward zero.
            if ((int)c.A0 <= 0)
            {
                ram.WriteU32(c.S0 + 12u, c.A0);
            }
            else
            {
                ram.WriteU32(c.S0 + 12u, c.A0);
                c.V0 = 4294957056u;
                goto L2;
            }

            c.V0 = 10240u;
            L2:;
            ram.WriteU16(c.S0 + 128u, (ushort)c.V0);
        }

        L3:;
        // Epilogue shared by every path: restores the saved registers and pops the frame.
        c.RA = ram.ReadU32(c.SP + 24);
        c.S1 = ram.ReadU32(c.SP + 20);
        c.S0 = ram.ReadU32(c.SP + 16);
        c.SP += 32u;
    }

    /// <summary>
    /// Handles the entity in A0, kept in S1. When the u16 at 44 is zero, it calls
    /// InitializeEntity_no1 with the base plus 2408 and sets offsets 60, 62, 64, 70 and 71 to 1,
    /// 32767, 0, 12 and 24. Whenever the byte at 72 is nonzero, it tries to spawn another entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMistDoor_no1(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.SP -= 32u;
        ram.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        ram.WriteU32(c.SP + 24, c.RA);
        ram.WriteU32(c.SP + 16, c.S0);
        c.V0 = ram.ReadU16(c.S1 + 44u);
        if (c.V0 == 0u)
        {
            c.A0 = 2149056512u;
            c.A0 += 2408u;
            c.RA = 2149407300u;
            InitializeEntity_no1(c, m);
            c.V0 = 1u;
            ram.WriteU16(c.S1 + 60u, (ushort)c.V0);
            c.V0 = 32767u;
            ram.WriteU16(c.S1 + 62u, (ushort)c.V0);
            c.V0 = 12u;
            ram.WriteU8(c.S1 + 70u, (byte)c.V0);
            c.V0 = 24u;
            ram.WriteU16(c.S1 + 64u, (ushort)0);
            ram.WriteU8(c.S1 + 71u, (byte)c.V0);
        }

        c.V0 = ram.ReadU8(c.S1 + 72u);
        if (c.V0 != 0u)
        {
            // AllocEntity_no1 gets a fixed address in A0 and that address plus 6016 in A1, and
            // returns an entity address in V0. A result of 0 ends this pass with nothing spawned.
            c.A0 = 2148007936u;
            c.A0 -= 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149407368u;
            AllocEntity_no1(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 14u;
            }
            else
            {
                c.A0 = 14u;
                c.A1 = c.S0;
                c.RA = 2149407388u;
                // Fills the new entity from the current one with id 14, then stores 128 at its
                // offset 2 and 176 at its offset 6.
                CreateEntityFromCurrentEntity_no1(c, m);
                // A word at a fixed address chooses the pointer stored at offset 124 of the new
                // entity: the base plus 13404 when that word is nonzero, the base plus 13384 when
                // it is zero.
                c.V1 = 2147745792u;
                c.V1 = ram.ReadU32(c.V1 - 13920u);
                c.V0 = 128u;
                ram.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V0 = 176u;
                if (c.V1 == 0u)
                {
                    ram.WriteU16(c.S0 + 6u, (ushort)c.V0);
                }
                else
                {
                    ram.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    c.V0 = 2149056512u;
                    c.V0 += 13404u;
                    ram.WriteU32(c.S0 + 124u, c.V0);
                    goto L0;
                }

                c.V0 = 2149056512u;
                c.V0 += 13384u;
                ram.WriteU32(c.S0 + 124u, c.V0);
                L0:;
                c.V0 = 256u;
                // Storing 256 at the new entity's offset 48 and clearing this entity's offset 60
                // happen only after a successful allocation.
                ram.WriteU16(c.S0 + 48u, (ushort)c.V0);
                ram.WriteU16(c.S1 + 60u, (ushort)0);
            }
        }

        c.RA = ram.ReadU32(c.SP + 24);
        c.S1 = ram.ReadU32(c.SP + 20);
        c.S0 = ram.ReadU32(c.SP + 16);
        c.SP += 32u;
    }

    /// <summary>
    /// A0 is a record whose word at 0 points to a data block P. Through the SoTN_main matrix calls,
    /// this builds a matrix in the 32-byte buffer at SP+88 from P's fields. It then stores the
    /// projected screen positions of four corners into the record at offsets 8, 20, 32 and 44.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkPrimHelper_no1(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        // The 144-byte frame holds: a scratch word at SP+16, scratch angles at 32-37, a vector at
        // 40-48, four 8-byte corner vectors at 56-87, the matrix at 88, an 8-byte copy of a fixed
        // constant at 120, and saved S0-S2 and RA at 128-140.
        c.SP -= 144u;
        ram.WriteU32(c.SP + 128, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 140, c.RA);
        ram.WriteU32(c.SP + 136, c.S2);
        ram.WriteU32(c.SP + 132, c.S1);
        c.A1 = 2149253120u;
        c.A1 += 19644u;
        // Left/right word pairs copy 8 bytes from a fixed address to SP+120 without needing 4-byte
        // alignment; that copy is the first argument to RotMatrix.
        c.V0 = ram.ReadWordLeft(c.V0, c.A1 + 3u);
        c.V0 = ram.ReadWordRight(c.V0, c.A1);
        c.V1 = ram.ReadWordLeft(c.V1, c.A1 + 7u);
        c.V1 = ram.ReadWordRight(c.V1, c.A1 + 4u);
        ram.WriteWordLeft(c.SP + 123u, c.V0);
        ram.WriteWordRight(c.SP + 120u, c.V0);
        ram.WriteWordLeft(c.SP + 127u, c.V1);
        ram.WriteWordRight(c.SP + 124u, c.V1);
        c.V0 = ram.ReadU8(c.S0 + 43u);
        c.V0 &= 8u;
        if (c.V0 == 0u)
        {
            c.A1 = c.SP + 120u;
        }
        else
        {
            // Treats P+20 and P+22 as the upper and lower halves of one 32-bit value, adds the
            // word at P+12 and splits the sum back, so a carry out of P+22 reaches P+20. For
            // example, 5 and 49152 plus 16384 become 6 and 0. The word at P+8 also gets the word
            // at P+16 added.
            c.A1 = c.SP + 120u;
            c.V0 = ram.ReadU32(c.S0 + 0u);
            c.V0 = ram.ReadU16(c.V0 + 20u);
            ram.WriteU16(c.SP + 18u, (ushort)c.V0);
            c.V0 = ram.ReadU32(c.S0 + 0u);
            c.V0 = ram.ReadU16(c.V0 + 22u);
            ram.WriteU16(c.SP + 16u, (ushort)c.V0);
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = ram.ReadU32(c.SP + 16u);
            c.V1 = ram.ReadU32(c.V1 + 12u);
            c.V0 += c.V1;
            ram.WriteU32(c.SP + 16u, c.V0);
            c.V1 = ram.ReadU32(c.S0 + 0u);
            c.V0 = ram.ReadU16(c.SP + 18u);
            ram.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.V1 = ram.ReadU32(c.S0 + 0u);
            c.V0 = ram.ReadU16(c.SP + 16u);
            ram.WriteU16(c.V1 + 22u, (ushort)c.V0);
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = ram.ReadU32(c.V1 + 8u);
            c.A0 = ram.ReadU32(c.V1 + 16u);
            c.V0 += c.A0;
            ram.WriteU32(c.V1 + 8u, c.V0);
        }

        c.V0 = ram.ReadU32(c.S0 + 0u);
        c.A0 = c.A1;
        // Spreads the byte at P+42 over bytes 4-6, 16-18, 28-30 and 40-42 of the record, using a
        // u16 write of byte | byte<<8 followed by a byte write.
        c.V1 = ram.ReadU8(c.V0 + 42u);
        c.S1 = c.SP + 88u;
        c.V0 = c.V1 << 8;
        c.V0 = c.V1 | c.V0;
        ram.WriteU16(c.S0 + 40u, (ushort)c.V0);
        ram.WriteU16(c.S0 + 28u, (ushort)c.V0);
        ram.WriteU16(c.S0 + 16u, (ushort)c.V0);
        ram.WriteU16(c.S0 + 4u, (ushort)c.V0);
        ram.WriteU8(c.S0 + 42u, (byte)c.V1);
        ram.WriteU8(c.S0 + 30u, (byte)c.V1);
        ram.WriteU8(c.S0 + 18u, (byte)c.V1);
        ram.WriteU8(c.S0 + 6u, (byte)c.V1);
        // The vector (0, 0, 1024 - signed P+24) at SP+40 is the one later passed to TransMatrix.
        ram.WriteU32(c.SP + 40u, 0u);
        ram.WriteU32(c.SP + 44u, 0u);
        c.V0 = ram.ReadU32(c.S0 + 0u);
        c.A1 = c.S1;
        c.V1 = (uint)(short)ram.ReadU16(c.V0 + 24u);
        c.V0 = 1024u;
        c.V0 -= c.V1;
        ram.WriteU32(c.SP + 48u, c.V0);
        c.RA = 2149407780u;
        SoTN_main.RotMatrix(c, m);
        // Bit 32 of byte 43 adds X and Y rotations by the signed u16s at P+44 and P+46; the Z
        // rotation by P+26 always runs.
        c.V0 = ram.ReadU8(c.S0 + 43u);
        c.V0 &= 32u;
        if (c.V0 != 0u)
        {
            c.V0 = ram.ReadU32(c.S0);
            c.A0 = ram.ReadU16(c.V0 + 44u);
            c.A1 = c.S1;
            ram.WriteU16(c.SP + 32u, (ushort)c.A0);
            c.V0 = ram.ReadU32(c.S0);
            c.A0 <<= 16;
            c.V0 = ram.ReadU16(c.V0 + 46u);
            c.A0 = (uint)((int)c.A0 >> 16);
            ram.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.RA = 2149407844u;
            SoTN_main.RotMatrixX(c, m);
            c.A0 = (uint)(short)ram.ReadU16(c.SP + 34u);
            c.A1 = c.S1;
            c.RA = 2149407856u;
            SoTN_main.RotMatrixY(c, m);
        }

        c.V0 = ram.ReadU32(c.S0);
        c.V0 = ram.ReadU16(c.V0 + 26u);
        c.A1 = c.S1;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        ram.WriteU16(c.SP + 36u, (ushort)c.V0);
        c.RA = 2149407888u;
        SoTN_main.RotMatrixZ(c, m);
        c.A0 = c.S1;
        c.S2 = c.SP + 40u;
        c.A1 = c.S2;
        c.RA = 2149407904u;
        SoTN_main.TransMatrix(c, m);
        // Bit 16 reuses SP+40 as the vector (signed P+32, signed P+34, 4096) for ScaleMatrix,
        // after TransMatrix has already consumed the translation.
        c.V0 = ram.ReadU8(c.S0 + 43u);
        c.V0 &= 16u;
        if (c.V0 == 0u)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            c.V0 = ram.ReadU32(c.S0);
            c.V0 = (uint)(short)ram.ReadU16(c.V0 + 32u);
            ram.WriteU32(c.SP + 40u, c.V0);
            c.V0 = ram.ReadU32(c.S0);
            c.A1 = c.S2;
            c.V1 = (uint)(short)ram.ReadU16(c.V0 + 34u);
            c.V0 = 4096u;
            ram.WriteU32(c.SP + 48u, c.V0);
            ram.WriteU32(c.SP + 44u, c.V1);
            c.RA = 2149407972u;
            SoTN_main.ScaleMatrix(c, m);
        }

        c.A0 = c.S1;
        c.RA = 2149407980u;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S1;
        c.RA = 2149407988u;
        SoTN_main.SetTransMatrix(c, m);
        // The screen distance is fixed at 1024, and the projection offset comes from the signed
        // u16s at P+20 and P+10.
        c.A0 = 1024u;
        c.RA = 2149407996u;
        SoTN_main.SetGeomScreen(c, m);
        c.V0 = ram.ReadU32(c.S0);
        c.A0 = (uint)(short)ram.ReadU16(c.V0 + 20u);
        c.A1 = (uint)(short)ram.ReadU16(c.V0 + 10u);
        c.RA = 2149408020u;
        SoTN_main.SetGeomOffset(c, m);
        // Each corner is (±w/2, ±h/2, 0), with w the signed u16 at P+28 and h the one at P+30.
        // Adding the sign bit before the arithmetic shift rounds toward zero, so w=7 gives -3
        // rather than -4 for the left x. The corner order is (-,-), (+,-), (-,+), (+,+).
        c.V0 = ram.ReadU32(c.S0);
        c.V0 = (uint)(short)ram.ReadU16(c.V0 + 28u);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        ram.WriteU16(c.SP + 56u, (ushort)c.V0);
        c.V0 = ram.ReadU32(c.S0);
        c.V0 = (uint)(short)ram.ReadU16(c.V0 + 30u);
        ram.WriteU16(c.SP + 60u, (ushort)0);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        ram.WriteU16(c.SP + 58u, (ushort)c.V0);
        c.V0 = ram.ReadU32(c.S0);
        c.V0 = ram.ReadU16(c.V0 + 28u);
        c.V0 <<= 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 >>= 31;
        c.V1 += c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        ram.WriteU16(c.SP + 64u, (ushort)c.V1);
        c.V0 = ram.ReadU32(c.S0);
        c.V0 = (uint)(short)ram.ReadU16(c.V0 + 30u);
        ram.WriteU16(c.SP + 68u, (ushort)0);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        ram.WriteU16(c.SP + 66u, (ushort)c.V0);
        c.V0 = ram.ReadU32(c.S0);
        c.V0 = (uint)(short)ram.ReadU16(c.V0 + 28u);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        ram.WriteU16(c.SP + 72u, (ushort)c.V0);
        c.V0 = ram.ReadU32(c.S0);
        c.V1 = ram.ReadU16(c.V0 + 30u);
        ram.WriteU16(c.SP + 76u, (ushort)0);
        c.V1 <<= 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 >>= 31;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        ram.WriteU16(c.SP + 74u, (ushort)c.V0);
        c.V0 = ram.ReadU32(c.S0);
        c.V0 = ram.ReadU16(c.V0 + 28u);
        c.V0 <<= 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 >>= 31;
        c.V1 += c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        ram.WriteU16(c.SP + 80u, (ushort)c.V1);
        c.V0 = ram.ReadU32(c.S0);
        c.V1 = ram.ReadU16(c.V0 + 30u);
        ram.WriteU16(c.SP + 84u, (ushort)0);
        c.V1 <<= 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 >>= 31;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        ram.WriteU16(c.SP + 82u, (ushort)c.V0);
        // For each corner, the xy and z words go into GTE registers 0 and 1, and Rtps transforms
        // the vertex with the matrices set above. Register 14 then holds its screen xy, which is
        // stored at record offsets 8, 20, 32 and 44 in corner order.
        c.V0 = c.SP + 56u;
        var vxy = ram.ReadU32(c.V0);
        Gte.Write(0, vxy);
        var vz = ram.ReadU32(c.V0 + 4u);
        Gte.Write(1, vz);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 8u;
        var idk = Gte.Read(14);
        ram.WriteU32(c.V0, idk);
        c.V0 = c.SP + 64u;
        vxy = ram.ReadU32(c.V0);
        Gte.Write(0, vxy);
        vz = ram.ReadU32(c.V0 + 4u);
        Gte.Write(1, vz);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 20u;
        var idk2 = Gte.Read(14);
        ram.WriteU32(c.V0, idk2);
        c.V0 = c.SP + 72u;
        vxy = ram.ReadU32(c.V0);
        Gte.Write(0, vxy);
        vz = ram.ReadU32(c.V0 + 4u);
        Gte.Write(1, vz);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 32u;
        idk = Gte.Read(14);
        ram.WriteU32(c.V0, idk);
        c.V0 = c.SP + 80u;
        vxy = ram.ReadU32(c.V0);
        Gte.Write(0, vxy);
        vz = ram.ReadU32(c.V0 + 4u);
        Gte.Write(1, vz);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 44u;
        var idk3 = Gte.Read(14);
        ram.WriteU32(c.V0, idk3);
        c.RA = ram.ReadU32(c.SP + 140);
        c.S2 = ram.ReadU32(c.SP + 136);
        c.S1 = ram.ReadU32(c.SP + 132);
        c.S0 = ram.ReadU32(c.SP + 128);
        c.SP += 144u;
    }

    /// <summary>
    /// Steps the 5-byte entries of the frame list at A0 for the entity in A1. Byte 19 holds the
    /// entry index and byte 31 a countdown. V0 returns 1 while the countdown runs, 129 after
    /// loading a new entry, and 0 after a restart from entry 0 or on a 255 entry, which changes
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateAnimation_no1(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.SP -= 8u;
        c.T0 = c.A0;
        c.A3 = c.A1;
        // The byte offset is (index*5) & 255, so index 52 wraps to offset 4.
        c.V0 = ram.ReadU8(c.A3 + 19u);
        c.A2 = 0u;
        c.V1 = c.V0 << 2;
        c.V1 += c.V0;
        c.V1 &= 255u;
        c.V0 = ram.ReadU8(c.A3 + 31u);
        if (c.V0 != 0u)
        {
            c.A1 = c.T0 + c.V1;
        }
        else
        {
            // When the countdown is zero, the entry's first byte decides: 0 restarts from entry 0,
            // 255 returns 0 at once, and any other value loads the entry.
            c.A1 = c.T0 + c.V1;
            c.V1 = ram.ReadU8(c.A1);
            if (c.V1 == 0u)
            {
                c.V0 = 255u;
            }
            else
            {
                c.V0 = 255u;
                if (c.V1 != c.V0)
                {
                    c.A2 = 128u;
                }
                else
                {
                    c.A2 = 128u;
                    c.V0 = 0u;
                    goto L1;
                }

                // A load stores the duration at byte 31 and a = bytes 1-2 as a u16 at 12. It then
                // stores a + byte 3 at 24, a + (byte 4 << 8) at 36, a + the u16 from bytes 3-4 at
                // 48, and index + 1 at 19. For example, bytes 4,10,0,3,2 give 12=10, 24=13, 36=522
                // and 48=525. SP+0 only splits bytes 3-4 into halves.
                c.V0 = ram.ReadU8(c.A1 + 0u);
                c.A1 += 1u;
                ram.WriteU8(c.A3 + 31u, (byte)c.V0);
                c.V1 = ram.ReadU8(c.A1 + 0u);
                c.A0 = ram.ReadU8(c.A1 + 1u);
                c.A1 += 2u;
                c.V0 = ram.ReadU8(c.A1 + 1u);
                c.A1 = ram.ReadU8(c.A1 + 0u);
                c.V0 = c.V0 << 8;
                c.A1 += c.V0;
                c.A0 = c.A0 << 8;
                c.V1 += c.A0;
                ram.WriteU16(c.SP + 0u, (ushort)c.A1);
                c.A1 = c.V1 + c.A1;
                ram.WriteU16(c.A3 + 12u, (ushort)c.V1);
                c.V0 = ram.ReadU8(c.SP + 0u);
                c.A0 = ram.ReadU8(c.A3 + 19u);
                c.V0 = c.V1 + c.V0;
                ram.WriteU16(c.A3 + 24u, (ushort)c.V0);
                c.V0 = ram.ReadU8(c.SP + 1u);
                c.A0 += 1u;
                ram.WriteU16(c.A3 + 48u, (ushort)c.A1);
                ram.WriteU8(c.A3 + 19u, (byte)c.A0);
                c.V0 = c.V0 << 8;
                c.V1 += c.V0;
                ram.WriteU16(c.A3 + 36u, (ushort)c.V1);
                goto L0;
            }

            // A restart loads entry 0 the same way, but its duration is stored without the
            // decrement at L0, the index becomes 1, and V0 is 0.
            ram.WriteU8(c.A3 + 19u, (byte)0);
            ram.WriteU8(c.A3 + 31u, (byte)0);
            c.V0 = ram.ReadU8(c.T0 + 0u);
            ram.WriteU8(c.A3 + 31u, (byte)c.V0);
            c.V0 = 0u;
            c.A1 = ram.ReadU8(c.T0 + 4u);
            c.A0 = ram.ReadU8(c.T0 + 1u);
            c.A2 = ram.ReadU8(c.T0 + 3u);
            c.V1 = ram.ReadU8(c.T0 + 2u);
            c.A1 = c.A1 << 8;
            c.A2 += c.A1;
            c.V1 = c.V1 << 8;
            c.A0 = c.A0 + c.V1;
            ram.WriteU16(c.SP + 0u, (ushort)c.A2);
            c.A2 = c.A0 + c.A2;
            ram.WriteU16(c.A3 + 12u, (ushort)c.A0);
            c.V1 = ram.ReadU8(c.SP + 0u);
            c.A1 = ram.ReadU8(c.A3 + 19u);
            c.V1 = c.A0 + c.V1;
            ram.WriteU16(c.A3 + 24u, (ushort)c.V1);
            c.V1 = ram.ReadU8(c.SP + 1u);
            c.A1 += 1u;
            ram.WriteU16(c.A3 + 48u, (ushort)c.A2);
            ram.WriteU8(c.A3 + 19u, (byte)c.A1);
            c.V1 = c.V1 << 8;
            c.A0 = c.A0 + c.V1;
            ram.WriteU16(c.A3 + 36u, (ushort)c.A0);
            goto L1;
        }

        // Reached with A2=0 from a running countdown or A2=128 after a load; both paths decrement
        // byte 31.
        L0:;
        c.V0 = c.A2 | 1u;
        c.V1 = ram.ReadU8(c.A3 + 31u);
        c.V0 &= 255u;
        c.V1 -= 1u;
        ram.WriteU8(c.A3 + 31u, (byte)c.V1);
        L1:;
        c.SP += 8u;
    }

    /// <summary>
    /// Walks records linked through the word at 0, starting from A0, and returns the first whose
    /// byte 43 is zero. It returns 0 for a null start or when the chain ends first. Interrupts are
    /// polled on every pass.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstUnkPrim_no1(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        if (c.A0 == 0u)
        {
            c.V0 = 0u;
            return;
        }
        else
        {
            c.V0 = 0u;
        }

        L0:;
        Interrupts.Poll(c, m);
        c.V0 = ram.ReadU8(c.A0 + 43u);
        if (c.V0 == 0u)
        {
            c.V0 = c.A0;
            return;
        }
        else
        {
            c.V0 = c.A0;
        }

        c.A0 = ram.ReadU32(c.A0 + 0u);
        if (c.A0 == 0u)
        {
            goto L1;
        }

        c.V0 = 0u;
        goto L0;
        L1:;
        c.V0 = 0u;
    }

    /// <summary>
    /// Returns the first record that starts a run of (A1 &amp; 255) consecutive records whose byte
    /// 43 is zero, or 0 when no such run exists.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstUnkPrim2_no1(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        if (c.A0 == 0u)
        {
            c.V0 = 0u;
            return;
        }
        else
        {
            c.V0 = 0u;
            c.T0 = c.A1 & 255u;
        }

        L0:;
        Interrupts.Poll(c, m);
        c.V0 = ram.ReadU8(c.A0 + 43u);
        if (c.V0 != 0u)
        {
            c.V1 = 1u;
        }
        else
        {
            c.V1 = 1u;
            // For counts of 1 or less the inner scan is skipped. A count of 1 matches the record
            // itself, while a count of 0 never equals the starting tally of 1, so the walk runs to
            // the end and returns 0.
            c.V0 = (uint)((int)c.V1 < (int)c.T0 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.A3 = c.A0;
            }
            else
            {
                c.A3 = c.A0;
                c.A2 = c.A1 & 255u;
                L1:;
                Interrupts.Poll(c, m);
                // Extends the run into following records. A null link returns 0 at once, and a
                // record with a nonzero byte 43 ends the run early.
                c.A0 = ram.ReadU32(c.A0 + 0u);
                if (c.A0 != 0u)
                {
                    c.V0 = 0u;
                }
                else
                {
                    c.V0 = 0u;
                    return;
                }

                c.V0 = ram.ReadU8(c.A0 + 43u);
                if (c.V0 != 0u)
                {
                    goto L2;
                }

                c.V1 = c.V1 + 1u;
                c.V0 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    goto L1;
                }

                L2:;
            }

            // For example, with a count of 3 and flags 0,0,1,0,0,0, the first run stops at the
            // third record with a tally of 2. The walk then resumes after that third record and
            // returns the fourth.
            if (c.V1 == c.T0)
            {
                c.V0 = c.A3;
                return;
            }
            else
            {
                c.V0 = c.A3;
            }
        }

        c.A0 = ram.ReadU32(c.A0 + 0u);
        if (c.A0 == 0u)
        {
            goto L3;
        }

        c.V0 = 0u;
        goto L0;
        L3:;
        c.V0 = 0u;
    }

    /// <summary>
    /// Flips byte 43 of record A0 between 0 and 1. Then, for A1 records starting there, it sets the
    /// 8 bit of the u16 at 50 when the record's byte 43 is 0, clears it otherwise, and writes the
    /// inverse of that byte into the next record's byte 43. It returns the record after the last
    /// one handled, the start record when A1 ≤ 0, or 0 if the chain ends first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrimToggleVisibility_no1(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.V0 = ram.ReadU8(c.A0 + 43u);
        if (c.V0 == 0u)
        {
            c.SP -= 8u;
            goto L1;
        }
        else
        {
            c.SP -= 8u;
            ram.WriteU8(c.A0 + 43u, (byte)0);
            goto L2;
        }

        L0:;
        Interrupts.Poll(c, m);
        c.V0 = 0u;
        goto L4;
        L1:;
        c.V0 = 1u;
        ram.WriteU8(c.A0 + 43u, (byte)c.V0);
        L2:;
        if ((int)c.A1 <= 0)
        {
            c.V1 = 0u;
        }
        else
        {
            c.V1 = 0u;
            L3:;
            Interrupts.Poll(c, m);
            c.V0 = ram.ReadU8(c.A0 + 43u);
            if (c.V0 == 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                c.V0 = ram.ReadU16(c.A0 + 50u);
                c.V0 &= 65527u;
                goto L5;
            }

            c.V0 = ram.ReadU16(c.A0 + 50u);
            c.A2 = 1u;
            c.V0 = c.V0 | 8u;
            L5:;
            ram.WriteU16(c.A0 + 50u, (ushort)c.V0);
            // For example, with A1=2 and all flags starting 0, r0 becomes 1 and its 8 bit is
            // cleared; r1 is set to 0 and its 8 bit is set; r2 is set to 1 and returned.
            c.A0 = ram.ReadU32(c.A0 + 0u);
            if (c.A0 != 0u)
            {
                c.V1 = c.V1 + 1u;
                c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    ram.WriteU8(c.A0 + 43u, (byte)c.A2);
                    goto L3;
                }
            }
            else
            {
                // On a null link, control goes through L0 for one more poll and returns 0.
                c.V1 = c.V1 + 1u;
                goto L0;
            }

            ram.WriteU8(c.A0 + 43u, (byte)c.A2);
        }

        c.V0 = c.A0;
        L4:;
        c.SP += 8u;
    }
}
