/*
 * Implements entity routines that work on the CpuContext register fields and on memory through
 * PSMemory: a routine that places a row of new entities, update routines for three entity kinds,
 * and a collision helper. Each routine opens a stack frame, saves the S registers and RA it uses
 * there, and restores them and SP before returning. Three update routines treat the halfword at
 * +44 as a phase: zero means first call, so they set fields and advance it, and later calls
 * animate the entity until a condition calls DestroyEntity_wrp. Calls to other routines go through
 * direct wrappers or Dispatcher.Call on function pointers read from memory, with RA set to the
 * return address first.
 */
namespace Recompiled;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

public static partial class SoTN_wrp {
    /// <summary>
    /// Allocates up to a given number of entities for the source entity at A0, placing each one a
    /// fixed step further along the coordinate taken from the source's +2 halfword.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityGreyPuffSpawner_wrp(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 56u;
        // With the 56-byte frame, SP+72 is the caller's SP+16, so this is the fifth argument; it
        // is added to the source's +6 halfword to give the Y value S6 shared by every new entity.
        c.V1 = a.ReadU32(c.SP + 72u);
        a.WriteU32(c.SP + 32u, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 24u, c.S0);
        a.WriteU32(c.SP + 52u, c.RA);
        a.WriteU32(c.SP + 48u, c.S6);
        a.WriteU32(c.SP + 44u, c.S5);
        a.WriteU32(c.SP + 40u, c.S4);
        a.WriteU32(c.SP + 36u, c.S3);
        a.WriteU32(c.SP + 28u, c.S1);
        c.V0 = a.ReadU16((c.S2 + 6u));
        c.S3 = c.A1;
        c.S6 = c.V0 + c.V1;
        c.V0 = a.ReadU16((c.S2 + 2u));
        // The argument at the caller's SP+24 is read here; its low 16 bits, sign-extended, become
        // the step S5 added to the position after each spawn.
        c.V1 = a.ReadU32(c.SP + 80u);
        // The start position is the source's +2 halfword plus A3, and only A1's low byte is the
        // count, so the count ranges from 0 to 255 and 0 skips the loop.
        c.A0 = c.V0 + c.A3;
        c.V0 = (c.S3 & 0xFFu);
        if ((int)(c.V0) <= 0) {
            c.S0 = 0u;
        } else {
                c.S0 = 0u;
                c.S4 = 0x80080000u;
                c.S4 -= 0x56A8u;
                c.V0 = c.V1 << 16;
                c.S5 = (uint)((int)(c.V0) >> 16);
                c.S1 = c.A0;
            while (true) {
                // S0 runs from 0 to count-1. Example: source +2 = 100, A3 = 0, step 8, count 3
                // gives positions 100, 108 and 116, with indices 0, 1 and 2 written to +48.
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 0x1780u;
                c.RA = 0x8018F7C0u;
                // AllocEntity_wrp gets the range S4 to S4+0x1780 and returns a record address in
                // V0, or zero when it finds none.
                AllocEntity_wrp(c, m);
                c.V1 = c.V0;
                // On a zero result that slot is skipped, but the index and position still advance,
                // so later entities keep their spacing and index.
                if (c.V1 == 0u) {
                    c.V0 = 0x15u;
                } else {
                    c.V0 = 0x15u;
                    a.WriteU16((c.V1 + 38u), (ushort)c.V0);
                    c.V0 = 0x80190000u;
                    c.V0 -= 0x6D8u;
                    a.WriteU32((c.V1 + 40u), c.V0);
                    a.WriteU16((c.V1 + 2u), (ushort)c.S1);
                    a.WriteU16((c.V1 + 6u), (ushort)c.S6);
                    a.WriteU16((c.V1 + 48u), (ushort)c.S0);
                    // Each new record's +36 is one more than the source's +36.
                    c.V0 = a.ReadU16((c.S2 + 36u));
                    c.V0 = c.V0 + 1u;
                    a.WriteU16((c.V1 + 36u), (ushort)c.V0);
                }
                c.S0 = c.S0 + 1u;
                c.V0 = (c.S3 & 0xFFu);
                c.V0 = (((int)(c.S0) < (int)(c.V0)) ? 1u : 0u);
                if (c.V0 == 0u) {
                    break;
                }
                c.S1 = c.S1 + c.S5;
            }
                c.S1 = c.S1 + c.S5;
        }
        c.RA = a.ReadU32(c.SP + 52u);
        c.S6 = a.ReadU32(c.SP + 48u);
        c.S5 = a.ReadU32(c.SP + 44u);
        c.S4 = a.ReadU32(c.SP + 40u);
        c.S3 = a.ReadU32(c.SP + 36u);
        c.S2 = a.ReadU32(c.SP + 32u);
        c.S1 = a.ReadU32(c.SP + 28u);
        c.S0 = a.ReadU32(c.SP + 24u);
        c.SP = c.SP + 56u;
        return;
    }

    /// <summary>
    /// Updates the entity at A0: the first call sets it up from tables indexed by its own fields,
    /// later calls advance counters and destroy it once a table limit is passed.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityExplosionVariants_wrp(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 24u;
        c.A2 = c.A0;
        a.WriteU32(c.SP + 16u, c.RA);
        c.V0 = a.ReadU16((c.A2 + 44u));
        if (c.V0 != 0u) {
            c.A0 = 201326592u;
                // Each later call increments the counter at +82 and subtracts the word at +12 from
                // the word at +4; the halfword at +86 advances only when the new counter is even,
                // so once every two calls.
                c.V0 = a.ReadU16((c.A2 + 82u));
                c.A0 = a.ReadU32((c.A2 + 12u));
                c.V0 = c.V0 + 1u;
                a.WriteU16((c.A2 + 82u), (ushort)c.V0);
                c.V0 = a.ReadU32((c.A2 + 4u));
                c.V1 = a.ReadU16((c.A2 + 82u));
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 & 1u;
                if (c.V1 != 0u) {
                    a.WriteU32((c.A2 + 4u), c.V0);
                } else {
                    a.WriteU32((c.A2 + 4u), c.V0);
                    c.V0 = a.ReadU16((c.A2 + 86u));
                    c.V0 = c.V0 + 1u;
                    a.WriteU16((c.A2 + 86u), (ushort)c.V0);
                }
                // The limit is a halfword from the table at 0x80180000+4156 indexed by +48. The
                // entity is destroyed once the signed counter exceeds it: with a limit of 10, the
                // call that brings +82 to 11 destroys it.
                c.V0 = a.ReadU16((c.A2 + 48u));
                c.V1 = (uint)(short)a.ReadU16((c.A2 + 82u));
                c.V0 = c.V0 << 1;
                c.At = 0x80180000u;
                c.At += c.V0;
                c.V0 = a.ReadU16((c.At + 4156u));
                c.V0 = (((int)(c.V0) < (int)(c.V1)) ? 1u : 0u);
            if (c.V0 != 0u) {
                    c.A0 = c.A2;
                    c.RA = 0x8018F918u;
                    DestroyEntity_wrp(c, m);
            }
        } else {
                // First call: 0x0C002000 goes to +52, +12 takes a word from the 4-byte table at
                // +4128 indexed by the byte at +148, and +86 takes a byte from the table at +4152
                // indexed by +48.
                c.A0 = 201326592u;
                c.A0 |= 8192u;
                c.V0 = a.ReadU8((c.A2 + 148u));
                c.V1 = a.ReadU16((c.A2 + 44u));
                c.V0 = c.V0 << 2;
                c.At = 0x80180000u;
                c.At += c.V0;
                c.A1 = a.ReadU32((c.At + 4128u));
                c.V1 = c.V1 + 1u;
                a.WriteU32((c.A2 + 52u), c.A0);
                c.A0 = a.ReadU16((c.A2 + 48u));
                c.V0 = 33173u;
                a.WriteU16((c.A2 + 22u), (ushort)c.V0);
                c.V0 = 2u;
                a.WriteU16((c.A2 + 84u), (ushort)c.V0);
                a.WriteU32((c.A2 + 12u), c.A1);
                c.At = 0x80180000u;
                c.At += c.A0;
                c.A0 = a.ReadU8((c.At + 4152u));
                c.V0 = 16u;
                a.WriteU8((c.A2 + 24u), (byte)c.V0);
                // Advancing +44 makes the next call take the update branch.
                a.WriteU16((c.A2 + 44u), (ushort)c.V1);
                a.WriteU16((c.A2 + 86u), (ushort)c.A0);
        }
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }

    /// <summary>
    /// Same two-phase pattern as EntityExplosionVariants_wrp, but the entity has a fixed lifetime
    /// instead of a table limit.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityGreyPuff_wrp(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 24u;
        c.A1 = c.A0;
        a.WriteU32(c.SP + 16u, c.RA);
        c.V0 = a.ReadU16((c.A1 + 44u));
        if (c.V0 != 0u) {
            c.V0 = 201326592u;
                c.V0 = a.ReadU16((c.A1 + 82u));
                c.A0 = a.ReadU32((c.A1 + 12u));
                c.V0 = c.V0 + 1u;
                a.WriteU16((c.A1 + 82u), (ushort)c.V0);
                c.V0 = a.ReadU32((c.A1 + 4u));
                c.V1 = a.ReadU16((c.A1 + 82u));
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 & 1u;
                if (c.V1 != 0u) {
                    a.WriteU32((c.A1 + 4u), c.V0);
                } else {
                    a.WriteU32((c.A1 + 4u), c.V0);
                    c.V0 = a.ReadU16((c.A1 + 86u));
                    c.V0 = c.V0 + 1u;
                    a.WriteU16((c.A1 + 86u), (ushort)c.V0);
                }
                // The entity is destroyed once the signed counter at +82 is 37 or more.
                c.V0 = a.ReadU16((c.A1 + 82u));
                c.V0 = (((int)((short)c.V0) < 37) ? 1u : 0u);
            if (c.V0 == 0u) {
                    c.A0 = c.A1;
                    c.RA = 0x8018FA0Cu;
                    DestroyEntity_wrp(c, m);
            }
        } else {
                // Setup writes fixed values to +52, +22, +84, +86, +24 and +25, and reads two
                // tables indexed by +48: a halfword from +4088 copied into both +26 and +28, and a
                // word from +4104 stored in +12.
                c.V0 = 201326592u;
                c.V0 |= 8192u;
                a.WriteU32((c.A1 + 52u), c.V0);
                c.V0 = 33173u;
                a.WriteU16((c.A1 + 22u), (ushort)c.V0);
                c.V0 = 5u;
                a.WriteU16((c.A1 + 84u), (ushort)c.V0);
                c.V0 = 1u;
                a.WriteU16((c.A1 + 86u), (ushort)c.V0);
                c.V0 = 16u;
                a.WriteU8((c.A1 + 24u), (byte)c.V0);
                c.V0 = a.ReadU16((c.A1 + 48u));
                c.V1 = 3u;
                a.WriteU8((c.A1 + 25u), (byte)c.V1);
                c.V1 = a.ReadU16((c.A1 + 48u));
                c.V0 = c.V0 << 1;
                c.At = 0x80180000u;
                c.At += c.V0;
                c.V0 = a.ReadU16((c.At + 4088u));
                c.V1 = c.V1 << 2;
                a.WriteU16((c.A1 + 26u), (ushort)c.V0);
                a.WriteU16((c.A1 + 28u), (ushort)c.V0);
                c.V0 = a.ReadU16((c.A1 + 44u));
                c.At = 0x80180000u;
                c.At += c.V1;
                c.V1 = a.ReadU32((c.At + 4104u));
                c.V0 = c.V0 + 1u;
                a.WriteU16((c.A1 + 44u), (ushort)c.V0);
                a.WriteU32((c.A1 + 12u), c.V1);
        }
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }

    /// <summary>
    /// Drives an entity that owns a chain of 52-byte records: the first call claims a record index
    /// through a function pointer and seeds the chain, and later calls move the entity and the
    /// chain's first record until a position check releases the index and destroys the entity.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityOlroxDrool_wrp(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 56u;
        a.WriteU32(c.SP + 44u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 48u, c.RA);
        a.WriteU32(c.SP + 40u, c.S0);
        c.V1 = a.ReadU16((c.S1 + 44u));
        if (c.V1 == 0u) {
            c.V0 = 1u;
        c.A0 = 0x80180000u;
        c.A0 += 0x458u;
        c.RA = 0x8018FA60u;
        InitializeEntity_wrp(c, m);
        c.A0 = 2u;
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU32(c.V0 - 0x3848u);
        c.A1 = 1u;
        c.RA = 0x8018FA78u;
        // The function pointer read from 0x80040000-0x3848 is called with A0=2 and A1=1; its
        // result is sign-extended from 16 bits, and -1 leaves the entity with no record and no
        // further setup.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)(c.V0) >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
        } else {
                // The record address is base + index*52, built from shifts and adds giving 2a, 3a,
                // 12a, 13a and then 52a; index 3 gives 156 bytes past 0x80086FEC.
                c.V0 = c.A0 << 1;
                c.V0 += c.A0;
                c.V0 = c.V0 << 2;
                c.V0 += c.A0;
                c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 += 0x6FECu;
            c.S0 = c.V0 + c.V1;
                c.V0 = a.ReadU32((c.S1 + 52u));
            c.V1 = 0x800000u;
                // The index is kept at +100 so it can be handed back at the end, the record
                // address goes to +124, and bit 0x800000 is set in +52.
                a.WriteU32((c.S1 + 100u), c.A0);
                a.WriteU16((c.S1 + 60u), (ushort)0u);
                a.WriteU32((c.S1 + 124u), c.S0);
                c.V0 = c.V0 | c.V1;
            if (c.S0 == 0u) {
                    a.WriteU32((c.S1 + 52u), c.V0);
            } else {
                    a.WriteU32((c.S1 + 52u), c.V0);
                    c.A0 = 64u;
                    c.A2 = 255u;
                    c.A1 = 16u;
                // Follows the chain through the word at offset 0 of each record until it reads
                // zero, copying the entity's +2 into +8 and +20 and its +6 into +10 and +22,
                // setting fixed bytes, ORing 0x37 into +50 and writing the entity's +36 plus one
                // to +38.
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16((c.S1 + 2u));
                    a.WriteU16((c.S0 + 20u), (ushort)c.V0);
                    a.WriteU16((c.S0 + 8u), (ushort)c.V0);
                    c.V0 = a.ReadU16((c.S1 + 6u));
                    a.WriteU8((c.S0 + 4u), (byte)c.A0);
                    a.WriteU8((c.S0 + 16u), (byte)0u);
                    a.WriteU8((c.S0 + 5u), (byte)c.A0);
                    a.WriteU8((c.S0 + 17u), (byte)0u);
                    a.WriteU8((c.S0 + 6u), (byte)c.A2);
                    a.WriteU8((c.S0 + 18u), (byte)c.A1);
                    a.WriteU16((c.S0 + 22u), (ushort)c.V0);
                    a.WriteU16((c.S0 + 10u), (ushort)c.V0);
                    c.V0 = a.ReadU16((c.S0 + 50u));
                    c.V1 = a.ReadU16((c.S1 + 36u));
                    c.V0 = c.V0 | 0x37u;
                    c.V1 = c.V1 + 1u;
                    a.WriteU16((c.S0 + 50u), (ushort)c.V0);
                    a.WriteU16((c.S0 + 38u), (ushort)c.V1);
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
        }
        } else {
                c.V0 = 1u;
                // With +44 nonzero, only the value 1 does any work; any other value leaves the
                // entity as it is.
                if (c.V1 == c.V0) {
            c.S0 = a.ReadU32((c.S1 + 124u));
            c.A0 = 0x80180000u;
            c.A0 += 0x1044u;
            c.A1 = 0u;
            c.RA = 0x8018FB4Cu;
            // CheckColliderOffsets_wrp is called with A0=0x80181044 and A1=0; a nonzero low byte
            // in its result takes the contact path.
            CheckColliderOffsets_wrp(c, m);
            c.V0 = c.V0 & 0xFFu;
        if (c.V0 != 0u) {
                c.V0 = a.ReadU16((c.S0 + 22u));
                c.V0 = c.V0 + 2u;
                a.WriteU16((c.S0 + 22u), (ushort)c.V0);
                // The flag at +46 limits EntityExplosionVariantsSpawner_wrp to one call per
                // entity; its extra arguments go in the stack slots at SP+16, SP+20 and SP+24.
                c.V0 = a.ReadU16((c.S1 + 46u));
            if (c.V0 != 0u) {
                    c.A0 = c.S1;
            } else {
                    c.A0 = c.S1;
                    c.A1 = 1u;
                    c.V0 = 3u;
                    c.A2 = 2u;
                    c.A3 = 0u;
                    a.WriteU32(c.SP + 16u, 0u);
                    a.WriteU32(c.SP + 20u, c.V0);
                    a.WriteU32(c.SP + 24u, 0u);
                    c.RA = 0x8018FB98u;
                    EntityExplosionVariantsSpawner_wrp(c, m);
                    c.V0 = 1u;
                    a.WriteU16((c.S1 + 46u), (ushort)c.V0);
            }
        } else {
                // Without contact, +12 grows by 1024 on each call and the new value is added to
                // +4, so the step gets larger every call.
                c.V0 = a.ReadU32((c.S1 + 12u));
                c.V1 = a.ReadU32((c.S1 + 4u));
                c.V0 = c.V0 + 1024u;
                c.V1 = c.V1 + c.V0;
                a.WriteU32((c.S1 + 12u), c.V0);
                a.WriteU32((c.S1 + 4u), c.V1);
                // +10 still holds the previous call's Y here. If it exceeds +22 by 9 or more, +22
                // is set to +10 minus 8: +10 = 100 and +22 = 80 gives 92.
                c.V0 = (uint)(short)a.ReadU16((c.S0 + 10u));
                c.V1 = (uint)(short)a.ReadU16((c.S0 + 22u));
                c.A0 = c.V0;
                c.V0 = c.V0 - c.V1;
                c.V0 = (((int)(c.V0) < 9) ? 1u : 0u);
            if (c.V0 != 0u) {
                    c.V0 = c.A0 - 8u;
            } else {
                    c.V0 = c.A0 - 8u;
                    a.WriteU16((c.S0 + 22u), (ushort)c.V0);
            }
        }
        // Both paths end here: only the chain's first record takes the entity's current position,
        // with +10 overwritten after the check above has used its old value.
        c.V0 = a.ReadU16((c.S1 + 2u));
        c.V1 = a.ReadU16((c.S0 + 22u));
        a.WriteU16((c.S0 + 8u), (ushort)c.V0);
        c.V0 = a.ReadU16((c.S1 + 2u));
        a.WriteU16((c.S0 + 20u), (ushort)c.V0);
        c.V0 = a.ReadU16((c.S1 + 6u));
        a.WriteU16((c.S0 + 10u), (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)(c.V0) >> 16);
        // When the new +10 is below +22 in a signed compare, the index saved at +100 goes to the
        // function pointer at 0x80040000-0x384C and then the entity is destroyed.
        c.V0 = (((int)((short)c.V0) < (int)((short)c.V1)) ? 1u : 0u);
        if (c.V0 != 0u) {
            c.A0 = a.ReadU32((c.S1 + 100u));
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 0x384Cu);
            c.RA = 0x8018FC2Cu;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;
        c.RA = 0x8018FC34u;
                DestroyEntity_wrp(c, m);
        }
                }
        }
        c.RA = a.ReadU32(c.SP + 48u);
        c.S1 = a.ReadU32(c.SP + 44u);
        c.S0 = a.ReadU32(c.SP + 40u);
        c.SP = c.SP + 56u;
        return;
    }

    /// <summary>
    /// Moves the entity whose address is stored at 0x80070000-0x3C48, tests a point offset from it
    /// through a function pointer, and on a hit reverses and halves the word at +12; A0 points to
    /// two halfword offsets and V0 returns 1 or 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc5_wrp(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 64u;
        a.WriteU32(c.SP + 56u, c.S0);
        a.WriteU32(c.SP + 60u, c.RA);
        c.S0 = c.A0;
        c.RA = 0x8018FC60u;
        FallEntity_wrp(c, m);
        c.A1 = 0x80070000u;
        c.A1 = a.ReadU32(c.A1 - 0x3C48u);
        // Adds the word at +8 to the word at +0 and the word at +12 to the word at +4.
        c.V0 = a.ReadU32(c.A1);
        c.V1 = a.ReadU32(c.A1 + 8u);
        c.V0 = c.V0 + c.V1;
        a.WriteU32(c.A1, c.V0);
        c.V0 = a.ReadU32((c.A1 + 4u));
        c.V1 = a.ReadU32((c.A1 + 12u));
        c.A0 = a.ReadU32((c.A1 + 12u));
        c.V0 = c.V0 + c.V1;
        // A negative +12 returns 0 without running the test.
        if ((int)c.A0 < 0) {
            a.WriteU32((c.A1 + 4u), c.V0);
            c.V0 = 0u;
        } else {
                a.WriteU32((c.A1 + 4u), c.V0);
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                // The test point is the entity's +2 and +6 halfwords plus the offsets at A0 and
                // A0+2, each result sign-extended from 16 bits; output goes to the buffer at
                // SP+16, and A3 is 0.
                c.A0 = a.ReadU16((c.A1 + 2u));
                c.A1 = a.ReadU16((c.A1 + 6u));
                c.V0 = a.ReadU16(c.S0);
                c.V1 = a.ReadU16((c.S0 + 2u));
                c.A0 = c.A0 + c.V0;
                c.A1 = c.A1 + c.V1;
                c.A0 = c.A0 << 16;
                c.A1 = c.A1 << 16;
                c.A0 = (uint)((int)(c.A0) >> 16);
                c.V0 = 0x80040000u;
                c.V0 = a.ReadU32(c.V0 - 0x3844u);
                c.A1 = (uint)((int)(c.A1) >> 16);
                c.RA = 0x8018FCD8u;
                Dispatcher.Call(c, m, c.V0);
                // Bit 0 of the buffer's first word marks a hit; without it the result is 0.
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                    c.V0 = 0u;
            } else {
                c.V0 = 0u;
                c.A0 = 0x80070000u;
                // The entity pointer is read again because A0 and A1 were used up by the call; the
                // halfword at buffer offset 24 (SP+40) is added to the entity's +6.
                c.A0 = a.ReadU32(c.A0 - 0x3C48u);
                c.A1 = a.ReadU16((c.SP + 40u));
                c.V0 = a.ReadU16((c.A0 + 6u));
                c.V1 = a.ReadU32((c.A0 + 12u));
                c.V0 = c.V0 + c.A1;
                c.V1 = 0u - c.V1;
                a.WriteU16((c.A0 + 6u), (ushort)c.V0);
                // Adding the sign bit before the arithmetic shift halves the value and rounds
                // toward zero. With +12 = 0x10000 the stored value is -0x8000, which is above
                // -0x10000, so the result is 1; with 0x30000 it is -0x18000, which is not, so the
                // result is 0.
                c.V0 = c.V1 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V1 = (uint)((int)(c.V1) >> 1);
                c.V0 = 0xFFFF0000u;
                c.V0 = (((int)(c.V0) < (int)(c.V1)) ? 1u : 0u);
                if (c.V0 == 0u) {
                        a.WriteU32((c.A0 + 12u), c.V1);
                        c.V0 = 0u;
                } else {
                        a.WriteU32((c.A0 + 12u), c.V1);
                        c.V0 = 1u;
                }
            }
        }
        c.RA = a.ReadU32(c.SP + 60u);
        c.S0 = a.ReadU32(c.SP + 56u);
        c.SP = c.SP + 64u;
        return;
    }

}
