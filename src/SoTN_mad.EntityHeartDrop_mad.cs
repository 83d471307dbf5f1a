/*
 * Per-frame and spawn routines for game entities, run against a CPU register context and a memory
 * object. Each routine takes an entity record address in A0, reserves a frame on the stack held in
 * SP, saves RA and any S registers it uses, and restores them before every return. Record fields
 * are reached by fixed byte offsets. The halfword at +44 is a step counter, and a value of zero
 * selects one-time setup. +48 carries a spawn parameter, and +38/+40 receive a type number and a
 * handler address when a new record is filled. The two spawners allocate records in a loop and
 * fill +48, +2, +6 and +36; the explosion spawner also fills +148, and these are fields the
 * explosion and puff routines read on later calls.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_mad
{
    /// <summary>
    /// On its first call, picks a handler for the entity from a halfword table indexed by its +48
    /// parameter, or destroys the entity at once if that index's bit is already set in a shared
    /// byte bitmap. Later calls may set that bit, then call the handler stored at +184.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityHeartDrop_mad(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        c.A2 = c.A0;
        mem.WriteU32( c.SP + 16u, c.RA );
        // Step 0 runs the setup below, steps 1–4 check the byte at +72, and step 5 and above go
        // straight to the handler call.
        c.V0 = mem.ReadU16( c.A2 + 44u );
        if( c.V0 != 0u ) {
            c.V0 =  (uint)((c.V0 < 5u) ? 1 : 0);
            // +180 holds the original parameter saved during setup, because setup overwrites +48
            // with a rewritten value.
            c.V1 = mem.ReadU16( c.A2 + 180u );
            if( c.V0 != 0u ) {
                c.V0 = mem.ReadU8( c.A2 + 72u );
                if( c.V0 == 0u ) {
                    // While the byte at +72 is still zero, the bitmap is left alone and the
                    // handler still runs.
                    c.A1 = c.V1 >> 3;
                } else {
                    c.A1 = c.V1 >> 3;
                    // Bitmap addressing uses index>>3 to pick the byte and index&7 to pick the
                    // bit, so index 11 sets bit 3 of byte 1.
                    c.A0 = c.V1 & 7u;
                    c.V0 = 1u;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    c.V1 = mem.ReadU8( c.At - 16664u );
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V1 = c.V1 | c.V0;
                    c.V0 = 5u;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    mem.WriteU8( c.At - 16664u, ( byte )c.V1 );
                    // Moving the step to 5 means the bit is set only once, since steps of 5 and
                    // above skip this branch.
                    mem.WriteU16( c.A2 + 44u, ( ushort )c.V0 );
                }
            }
        } else {
            c.V0 =  (uint)((c.V0 < 5u) ? 1 : 0);
            // Setup copies the parameter to +180, so the bitmap test still works after +48 is
            // rewritten below.
            c.V0 = mem.ReadU16( c.A2 + 48u );
            c.V1 = c.V0;
            c.A0 = c.V1 & 65535u;
            c.V0 = c.A0 >> 3;
            mem.WriteU16( c.A2 + 180u, ( ushort )c.V1 );
            c.At = 2147745792u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU8( c.At - 16664u );
            c.V1 = c.V1 & 7u;
            // Tests the same bit that the step 1–4 path sets, so a set bit means this index was
            // already recorded.
            c.V0 =  (uint)(  (int)c.V0 >> ( ( int )c.V1 & 31 ));
            c.V0 = c.V0 & 1u;
            if( c.V0 == 0u ) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                c.A0 = c.A2;
                c.RA = 0x8019557Cu;
                // The destroy path returns without calling the handler, and +184 is never filled
                // in that case.
                DestroyEntity_mad( c, m );
                c.RA = mem.ReadU32( c.SP + 16u );
                c.SP = c.SP + 24u;
                return;
            }
            // Halfword table indexed by parameter*2. A value below 128 picks the first handler and
            // is kept unchanged; a value of 128 or more picks the second handler and has 128
            // removed.
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU16( c.At + 3932u );
            c.V0 =  (uint)((c.V1 < 128u) ? 1 : 0);
            if( c.V0 != 0u ) {
                c.V0 = 2149122048u;
                c.V0 = c.V0 + 14816u;
                mem.WriteU32( c.A2 + 184u, c.V0 );
            } else {
                c.V0 = 2149122048u;
                c.V0 = c.V0 + 17388u;
                mem.WriteU32( c.A2 + 184u, c.V0 );
                c.V1 = c.V1 - 128u;
            }
            // Example: a table value of 130 gives the second handler and stores 32768+2 = 32770 at
            // +48, while a value of 5 gives the first handler and stores 32773.
            c.V0 = 32768u;
            c.V0 = c.V1 + c.V0;
            mem.WriteU16( c.A2 + 48u, ( ushort )c.V0 );
        }
        // Every path except destroy ends here, calling the handler whose address is at +184 with
        // the entity in A0.
        c.V0 = mem.ReadU32( c.A2 + 184u );
        c.A0 = c.A2;
        c.RA = 0x8019562Cu;
        Dispatcher.Call( c, m, c.V0 );
        c.RA = mem.ReadU32( c.SP + 16u );
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Walks a list of signed halfword offset pairs ended by 0x00FF and tests each point relative
    /// to a position read through a fixed pointer. Builds a bit mask in V0 with one bit per pair,
    /// the first pair landing in the highest bit.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CheckColliderOffsets_mad(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 88u;
        mem.WriteU32( c.SP + 72u, c.S0 );
        c.S0 = c.A0;
        mem.WriteU32( c.SP + 76u, c.S1 );
        // S1 accumulates the results; each pair shifts it left one place before its own bit is
        // OR'd in.
        c.S1 = 0u;
        mem.WriteU32( c.SP + 80u, c.S2 );
        c.S2 = c.A1;
        c.V0 = 255u;
        mem.WriteU32( c.SP + 84u, c.RA );
        while( true ) {
            // The end check compares the sign-extended halfword with 255, so only 0x00FF ends the
            // list, and 0xFFFF (-1) is read as an ordinary offset.
            c.V1 =  (uint)(short) ( mem.ReadU16( c.S0 ));
            c.A0 = mem.ReadU16( c.S0 );
            if( c.V1 == c.V0 ) {
                break;
            }
            // The low byte of the second argument chooses the sign of the x offset: zero subtracts
            // it from the base x, and nonzero adds it.
            c.V0 = c.S2 & 255u;
            Interrupts.Poll( c, m );
            if( c.V0 == 0u ) {
                c.S1 = c.S1 << 1;
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32( c.V0 - 15764u );
                c.V1 = mem.ReadU16( c.S0 );
                c.V0 = mem.ReadU16( c.V0 + 2u );
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 - c.V1;
            } else {
                c.S1 = c.S1 << 1;
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32( c.V0 - 15764u );
                c.V0 = mem.ReadU16( c.V0 + 2u );
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 + c.A0;
            }
            c.A0 = c.V0;
            // Shifting left 16 and then arithmetic-shifting right 16 sign-extends the 16-bit sum
            // before it is passed on.
            c.A0 = c.A0 << 16;
            c.A0 =  (uint)(  (int)c.A0 >> 16);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32( c.V0 - 15764u );
            // The called routine gets x in A0, y in A1, a result buffer at SP+16 in A2 and zero in
            // A3, and its address is reloaded from a fixed pointer on every pair.
            c.A2 = c.SP + 16u;
            c.A1 = mem.ReadU16( c.V0 + 6u );
            c.V0 = mem.ReadU16( c.S0 );
            c.A3 = 0u;
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 16;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32( c.V0 - 14664u );
            c.A1 =  (uint)(  (int)c.A1 >> 16);
            c.RA = 0x801956E0u;
            Dispatcher.Call( c, m, c.V0 );
            c.V0 = mem.ReadU32( c.SP + 16u );
            // Only bit 0 of the first result word decides this pair's bit.
            c.V0 = c.V0 & 1u;
            if( c.V0 == 0u ) {
                c.S0 = c.S0 + 2u;
            } else {
                c.S0 = c.S0 + 2u;
                c.S1 = c.S1 | 1u;
            }
            c.V0 = 255u;
        }
        c.V0 = c.S2 & 255u;
        // Only the low 8 bits are returned, so with more than 8 pairs just the last 8 results
        // remain. Example: hit, miss, hit gives binary 101 = 5.
        c.V0 = c.S1 & 255u;
        c.RA = mem.ReadU32( c.SP + 84u );
        c.S2 = mem.ReadU32( c.SP + 80u );
        c.S1 = mem.ReadU32( c.SP + 76u );
        c.S0 = mem.ReadU32( c.SP + 72u );
        c.SP = c.SP + 88u;
    }

    /// <summary>
    /// Follows the entity whose address is at +128, copying its +2 and +6 halfwords on each call,
    /// and spawns a child every sixth call. Destroys itself once the followed entity's +38 halfword
    /// differs from the value captured at setup.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityUnkId13_mad(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 32u;
        mem.WriteU32( c.SP + 16u, c.S0 );
        c.S0 = c.A0;
        mem.WriteU32( c.SP + 24u, c.RA );
        mem.WriteU32( c.SP + 20u, c.S1 );
        c.V1 = mem.ReadU16( c.S0 + 44u );
        // Step 0 runs setup and then continues into the per-call work in the same call. Step 1
        // does only the per-call work, and any other step returns immediately.
        if( c.V1 == 0u ) {
            c.V0 = 1u;
            // A0 is a fixed data address passed to InitializeEntity_mad.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1324u;
            c.RA = 0x80195770u;
            InitializeEntity_mad( c, m );
            c.V0 = mem.ReadU32( c.S0 + 128u );
            c.V0 = mem.ReadU16( c.V0 + 38u );
            // Captures the followed entity's +38 value so the check at the end can tell when it
            // changes.
            mem.WriteU16( c.S0 + 140u, ( ushort )c.V0 );
        } else {
            c.V0 = 1u;
            if( c.V1 != c.V0 ) {
                c.RA = mem.ReadU32( c.SP + 24u );
                c.S1 = mem.ReadU32( c.SP + 20u );
                c.S0 = mem.ReadU32( c.SP + 16u );
                c.SP = c.SP + 32u;
                return;
            }
        }
        // +124 counts calls. Old values 0–4 just store the increment, so only the sixth call (old
        // value 5) spawns and resets the counter to 0.
        c.V0 = mem.ReadU8( c.S0 + 124u );
        c.V1 = c.V0 + 1u;
        c.V0 =  (uint)((c.V0 < 5u) ? 1 : 0);
        if( c.V0 != 0u ) {
            mem.WriteU8( c.S0 + 124u, ( byte )c.V1 );
        } else {
            mem.WriteU8( c.S0 + 124u, ( byte )c.V1 );
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 11512u;
            // AllocEntity_mad is given a start address and an end of start+6016; both spawners
            // below pass a start address and start+6016 the same way.
            c.A1 = c.A0 + 6016u;
            c.RA = 0x801957ACu;
            AllocEntity_mad( c, m );
            c.S1 = c.V0;
            // A zero result means no record was returned; the counter still resets, so the next
            // attempt comes six calls later.
            if( c.S1 == 0u ) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 0x801957C4u;
                // After CreateEntityFromEntity_mad, the child gets type 2, a fixed handler at +40
                // and this entity's +48 parameter.
                CreateEntityFromEntity_mad( c, m );
                c.V0 = 2u;
                mem.WriteU16( c.S1 + 38u, ( ushort )c.V0 );
                c.V0 = 2149122048u;
                c.V0 = c.V0 + 16920u;
                mem.WriteU32( c.S1 + 40u, c.V0 );
                c.V0 = mem.ReadU16( c.S0 + 48u );
                mem.WriteU16( c.S1 + 48u, ( ushort )c.V0 );
            }
            mem.WriteU8( c.S0 + 124u, ( byte )0 );
        }
        c.V0 = mem.ReadU32( c.S0 + 128u );
        c.V1 = mem.ReadU32( c.S0 + 128u );
        c.V0 = mem.ReadU16( c.V0 + 2u );
        mem.WriteU16( c.S0 + 2u, ( ushort )c.V0 );
        c.V0 = mem.ReadU16( c.V1 + 6u );
        c.V1 = mem.ReadU32( c.S0 + 128u );
        mem.WriteU16( c.S0 + 6u, ( ushort )c.V0 );
        c.V1 = mem.ReadU16( c.V1 + 38u );
        c.V0 = mem.ReadU16( c.S0 + 140u );
        // On the first call the saved value equals the current one, so destruction happens only
        // after the followed entity's +38 changes.
        if( c.V1 != c.V0 ) {
            c.A0 = c.S0;
            c.RA = 0x80195824u;
            DestroyEntity_mad( c, m );
        }
        c.RA = mem.ReadU32( c.SP + 24u );
        c.S1 = mem.ReadU32( c.SP + 20u );
        c.S0 = mem.ReadU32( c.SP + 16u );
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Allocates up to count records (the low byte of A1) in a row. They start at the source's +2
    /// plus A3 and its +6 plus the fifth argument, with x stepping by the seventh argument.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityExplosionVariantsSpawner_mad(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 64u;
        // After the 64-byte frame, SP+80 is the caller's SP+16, the fifth argument; SP+84 and
        // SP+88 hold the sixth (a byte start index) and the seventh (the x step).
        c.V1 = mem.ReadU32( c.SP + 80u );
        mem.WriteU32( c.SP + 36u, c.S3 );
        c.S3 = c.A0;
        mem.WriteU32( c.SP + 24u, c.S0 );
        c.S0 = 0u;
        mem.WriteU32( c.SP + 40u, c.S4 );
        c.S4 = c.A1;
        mem.WriteU32( c.SP + 52u, c.S7 );
        mem.WriteU32( c.SP + 60u, c.RA );
        mem.WriteU32( c.SP + 56u, c.FP );
        mem.WriteU32( c.SP + 48u, c.S6 );
        mem.WriteU32( c.SP + 44u, c.S5 );
        mem.WriteU32( c.SP + 32u, c.S2 );
        mem.WriteU32( c.SP + 28u, c.S1 );
        c.V0 = mem.ReadU16( c.S3 + 6u );
        c.S2 = mem.ReadU8( c.SP + 84u );
        c.FP = c.V0 + c.V1;
        c.V0 = mem.ReadU16( c.S3 + 2u );
        c.V1 = mem.ReadU32( c.SP + 88u );
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S4 & 255u;
        // The count is masked to 0–255, so this skip is taken only when it is zero.
        if( (int)(c.V0) <= 0 ) {
            c.S7 = c.A2;
        } else {
            c.S7 = c.A2;
            c.S5 = 2148007936u;
            c.S5 = c.S5 - 23544u;
            c.V0 = c.V1 << 16;
            // The x step is sign-extended from 16 bits, so a negative value places the children
            // leftward.
            c.S6 =  (uint)(  (int)c.V0 >> 16);
            c.S1 = c.A0;
            while( true ) {
                Interrupts.Poll( c, m );
                c.A0 = c.S5;
                c.A1 = c.S5 + 6016u;
                c.RA = 0x801958BCu;
                AllocEntity_mad( c, m );
                c.A0 = c.V0;
                // A failed allocation skips the fill but still advances the index and the x
                // position, leaving a gap.
                if( c.A0 == 0u ) {
                    c.V0 = 20u;
                } else {
                    c.V0 = 20u;
                    mem.WriteU16( c.A0 + 38u, ( ushort )c.V0 );
                    c.V0 = 2149122048u;
                    c.V0 = c.V0 + 23124u;
                    mem.WriteU32( c.A0 + 40u, c.V0 );
                    c.V0 = c.S7 & 255u;
                    mem.WriteU16( c.A0 + 48u, ( ushort )c.V0 );
                    // Each child gets index start+i at +148, and a halfword from a fixed table at
                    // (start+i)*2 for both +26 and +28.
                    c.V0 = c.S2 + c.S0;
                    mem.WriteU8( c.A0 + 148u, ( byte )c.V0 );
                    c.V0 = c.S2 + c.S0;
                    c.V0 = c.V0 << 1;
                    mem.WriteU16( c.A0 + 2u, ( ushort )c.S1 );
                    mem.WriteU16( c.A0 + 6u, ( ushort )c.FP );
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V1 = mem.ReadU16( c.At + 4012u );
                    c.V0 = 3u;
                    mem.WriteU8( c.A0 + 25u, ( byte )c.V0 );
                    mem.WriteU16( c.A0 + 26u, ( ushort )c.V1 );
                    mem.WriteU16( c.A0 + 28u, ( ushort )c.V1 );
                    c.V0 = mem.ReadU16( c.S3 + 36u );
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16( c.A0 + 36u, ( ushort )c.V0 );
                }
                c.S0 = c.S0 + 1u;
                c.V0 = c.S4 & 255u;
                // Example: count 3, x 100 and step 8 place children at 100, 108 and 116, with
                // indices start, start+1 and start+2.
                c.V0 =  (uint)(((int)(c.S0) < (int)(c.V0)) ? 1 : 0);
                if( c.V0 == 0u ) {
                    break;
                }
                c.S1 = c.S1 + c.S6;
            }
            c.S1 = c.S1 + c.S6;
        }
        c.RA = mem.ReadU32( c.SP + 60u );
        c.FP = mem.ReadU32( c.SP + 56u );
        c.S7 = mem.ReadU32( c.SP + 52u );
        c.S6 = mem.ReadU32( c.SP + 48u );
        c.S5 = mem.ReadU32( c.SP + 44u );
        c.S4 = mem.ReadU32( c.SP + 40u );
        c.S3 = mem.ReadU32( c.SP + 36u );
        c.S2 = mem.ReadU32( c.SP + 32u );
        c.S1 = mem.ReadU32( c.SP + 28u );
        c.S0 = mem.ReadU32( c.SP + 24u );
        c.SP = c.SP + 64u;
    }

    /// <summary>
    /// Runs the same allocation loop as the explosion spawner, but children get type 21, a
    /// different fixed handler and their loop index at +48. The fifth argument (SP+72) offsets y
    /// and the seventh (SP+80) is the x step.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityGreyPuffSpawner_mad(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 56u;
        c.V1 = mem.ReadU32( c.SP + 72u );
        mem.WriteU32( c.SP + 32u, c.S2 );
        c.S2 = c.A0;
        mem.WriteU32( c.SP + 24u, c.S0 );
        mem.WriteU32( c.SP + 52u, c.RA );
        mem.WriteU32( c.SP + 48u, c.S6 );
        mem.WriteU32( c.SP + 44u, c.S5 );
        mem.WriteU32( c.SP + 40u, c.S4 );
        mem.WriteU32( c.SP + 36u, c.S3 );
        mem.WriteU32( c.SP + 28u, c.S1 );
        c.V0 = mem.ReadU16( c.S2 + 6u );
        c.S3 = c.A1;
        c.S6 = c.V0 + c.V1;
        c.V0 = mem.ReadU16( c.S2 + 2u );
        c.V1 = mem.ReadU32( c.SP + 80u );
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S3 & 255u;
        if( (int)(c.V0) <= 0 ) {
            c.S0 = 0u;
        } else {
            c.S0 = 0u;
            c.S4 = 2148007936u;
            c.S4 = c.S4 - 23544u;
            c.V0 = c.V1 << 16;
            c.S5 =  (uint)(  (int)c.V0 >> 16);
            c.S1 = c.A0;
            while( true ) {
                Interrupts.Poll( c, m );
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016u;
                c.RA = 0x801959DCu;
                AllocEntity_mad( c, m );
                c.V1 = c.V0;
                if( c.V1 == 0u ) {
                    c.V0 = 21u;
                } else {
                    c.V0 = 21u;
                    mem.WriteU16( c.V1 + 38u, ( ushort )c.V0 );
                    c.V0 = 2149122048u;
                    c.V0 = c.V0 + 23364u;
                    mem.WriteU32( c.V1 + 40u, c.V0 );
                    mem.WriteU16( c.V1 + 2u, ( ushort )c.S1 );
                    mem.WriteU16( c.V1 + 6u, ( ushort )c.S6 );
                    // +48 gets the loop index, so children are numbered 0 to count-1 and a failed
                    // allocation leaves a missing number.
                    mem.WriteU16( c.V1 + 48u, ( ushort )c.S0 );
                    c.V0 = mem.ReadU16( c.S2 + 36u );
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16( c.V1 + 36u, ( ushort )c.V0 );
                }
                c.S0 = c.S0 + 1u;
                c.V0 = c.S3 & 255u;
                c.V0 =  (uint)(((int)(c.S0) < (int)(c.V0)) ? 1 : 0);
                if( c.V0 == 0u ) {
                    break;
                }
                c.S1 = c.S1 + c.S5;
            }
            c.S1 = c.S1 + c.S5;
        }
        c.RA = mem.ReadU32( c.SP + 52u );
        c.S6 = mem.ReadU32( c.SP + 48u );
        c.S5 = mem.ReadU32( c.SP + 44u );
        c.S4 = mem.ReadU32( c.SP + 40u );
        c.S3 = mem.ReadU32( c.SP + 36u );
        c.S2 = mem.ReadU32( c.SP + 32u );
        c.S1 = mem.ReadU32( c.SP + 28u );
        c.S0 = mem.ReadU32( c.SP + 24u );
        c.SP = c.SP + 56u;
    }

    /// <summary>
    /// On step 0, sets the entity up. Each later call moves it by its +12 speed and destroys it
    /// after a lifetime taken from a table indexed by +48.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityExplosionVariants_mad(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        c.A2 = c.A0;
        mem.WriteU32( c.SP + 16u, c.RA );
        c.V0 = mem.ReadU16( c.A2 + 44u );
        if( c.V0 != 0u ) {
            c.A0 = 201326592u;
            // +82 counts calls after setup and is tested after its increment.
            c.V0 = mem.ReadU16( c.A2 + 82u );
            c.A0 = mem.ReadU32( c.A2 + 12u );
            c.V0 = c.V0 + 1u;
            mem.WriteU16( c.A2 + 82u, ( ushort )c.V0 );
            c.V0 = mem.ReadU32( c.A2 + 4u );
            c.V1 = mem.ReadU16( c.A2 + 82u );
            // Subtracts the speed from the 32-bit value at +4, which spans the halfword at +6 that
            // the spawners set.
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 & 1u;
            // +86 is advanced only when the new count is even, so it moves every second call.
            if( c.V1 != 0u ) {
                mem.WriteU32( c.A2 + 4u, c.V0 );
            } else {
                mem.WriteU32( c.A2 + 4u, c.V0 );
                c.V0 = mem.ReadU16( c.A2 + 86u );
                c.V0 = c.V0 + 1u;
                mem.WriteU16( c.A2 + 86u, ( ushort )c.V0 );
            }
            c.V0 = mem.ReadU16( c.A2 + 48u );
            c.V1 =  (uint)(short) ( mem.ReadU16( c.A2 + 82u ));
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16( c.At + 4096u );
            // Signed compare: a lifetime of 10 keeps the entity through count 10 and destroys it
            // when the count reaches 11.
            c.V0 =  (uint)(((int)(c.V0) < (int)(c.V1)) ? 1 : 0);
            if( c.V0 != 0u ) {
                c.A0 = c.A2;
                c.RA = 0x80195B34u;
                DestroyEntity_mad( c, m );
            }
        } else {
            // Setup writes fixed values to +52, +22, +84 and +24 and does not move the entity on
            // this call.
            c.A0 = 201326592u;
            c.A0 = c.A0 | 8192u;
            c.V0 = mem.ReadU8( c.A2 + 148u );
            c.V1 = mem.ReadU16( c.A2 + 44u );
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            // The speed comes from a 32-bit table indexed by the byte at +148 times 4.
            c.A1 = mem.ReadU32( c.At + 4068u );
            c.V1 = c.V1 + 1u;
            mem.WriteU32( c.A2 + 52u, c.A0 );
            c.A0 = mem.ReadU16( c.A2 + 48u );
            c.V0 = 33173u;
            mem.WriteU16( c.A2 + 22u, ( ushort )c.V0 );
            c.V0 = 2u;
            mem.WriteU16( c.A2 + 84u, ( ushort )c.V0 );
            mem.WriteU32( c.A2 + 12u, c.A1 );
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            // This byte table is indexed by +48 unscaled, unlike the halfword lifetime table,
            // which uses +48*2.
            c.A0 = mem.ReadU8( c.At + 4092u );
            c.V0 = 16u;
            mem.WriteU8( c.A2 + 24u, ( byte )c.V0 );
            mem.WriteU16( c.A2 + 44u, ( ushort )c.V1 );
            mem.WriteU16( c.A2 + 86u, ( ushort )c.A0 );
        }
        c.RA = mem.ReadU32( c.SP + 16u );
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Uses the same per-call movement and +86 stepping as the explosion routine, but with a fixed
    /// lifetime.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityGreyPuff_mad(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        c.A1 = c.A0;
        mem.WriteU32( c.SP + 16u, c.RA );
        c.V0 = mem.ReadU16( c.A1 + 44u );
        if( c.V0 != 0u ) {
            c.V0 = 201326592u;
            c.V0 = mem.ReadU16( c.A1 + 82u );
            c.A0 = mem.ReadU32( c.A1 + 12u );
            c.V0 = c.V0 + 1u;
            mem.WriteU16( c.A1 + 82u, ( ushort )c.V0 );
            c.V0 = mem.ReadU32( c.A1 + 4u );
            c.V1 = mem.ReadU16( c.A1 + 82u );
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 & 1u;
            if( c.V1 != 0u ) {
                mem.WriteU32( c.A1 + 4u, c.V0 );
            } else {
                mem.WriteU32( c.A1 + 4u, c.V0 );
                c.V0 = mem.ReadU16( c.A1 + 86u );
                c.V0 = c.V0 + 1u;
                mem.WriteU16( c.A1 + 86u, ( ushort )c.V0 );
            }
            c.V0 =  (uint)(short) ( mem.ReadU16( c.A1 + 82u ));
            // Example: a count of 36 keeps the entity, and 37 destroys it.
            c.V0 =  (uint)(((int)(c.V0) < 37) ? 1 : 0);
            if( c.V0 == 0u ) {
                c.A0 = c.A1;
                c.RA = 0x80195C28u;
                DestroyEntity_mad( c, m );
            }
        } else {
            c.V0 = 201326592u;
            c.V0 = c.V0 | 8192u;
            mem.WriteU32( c.A1 + 52u, c.V0 );
            c.V0 = 33173u;
            mem.WriteU16( c.A1 + 22u, ( ushort )c.V0 );
            c.V0 = 5u;
            mem.WriteU16( c.A1 + 84u, ( ushort )c.V0 );
            c.V0 = 1u;
            mem.WriteU16( c.A1 + 86u, ( ushort )c.V0 );
            c.V0 = 16u;
            mem.WriteU8( c.A1 + 24u, ( byte )c.V0 );
            c.V0 = mem.ReadU16( c.A1 + 48u );
            c.V1 = 3u;
            mem.WriteU8( c.A1 + 25u, ( byte )c.V1 );
            c.V1 = mem.ReadU16( c.A1 + 48u );
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            // Setup takes +26/+28 from a halfword table and the +12 speed from a word table, both
            // indexed by +48 (times 2 and times 4).
            c.V0 = mem.ReadU16( c.At + 4028u );
            c.V1 = c.V1 << 2;
            mem.WriteU16( c.A1 + 26u, ( ushort )c.V0 );
            mem.WriteU16( c.A1 + 28u, ( ushort )c.V0 );
            c.V0 = mem.ReadU16( c.A1 + 44u );
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU32( c.At + 4044u );
            c.V0 = c.V0 + 1u;
            mem.WriteU16( c.A1 + 44u, ( ushort )c.V0 );
            mem.WriteU32( c.A1 + 12u, c.V1 );
        }
        c.RA = mem.ReadU32( c.SP + 16u );
        c.SP = c.SP + 24u;
    }
}
