/*
 * Gives per-entity routines that work on 188-byte entity records in emulated memory, taking
 * arguments in A0–A3 and returning results in V0 of the shared CpuContext. Most routines act on
 * the entity whose pointer sits in a fixed global word. Position and velocity are 32-bit words at
 * offsets 0, 4, 8 and 12, and the first slot of the entity array serves as the reference point for
 * the distance and side helpers. DestroyEntitiesFromIndex walks the array and calls DestroyEntity
 * per slot. The two collision routines call MoveEntity and FallEntity, then probe terrain through
 * a function pointer read from a fixed slot and called via Dispatcher.Call. Routines that make
 * calls lower SP, save the S registers and RA they use, and restore them in reverse before
 * returning.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rwrp
{
    /// <summary>DestroyEntity: releases an attached resource if flagged, then clears the entity slot to zero.</summary>
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DestroyEntity_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // The double cast throws InvalidCastException if the IMemory passed in is not a PSMemory,
        // so every routine here needs that concrete memory type.
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
        // A 24-byte frame holds S0 and RA, because the dispatched release call may overwrite both;
        // S0 keeps the entity pointer across that call since A0 is reused as its argument.
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20u, c.RA);
        // Bit 0x800000 of the flags word at offset 52 decides whether release runs; the release
        // routine's address comes from a fixed global slot and it receives the word at offset 100
        // as A0.
        c.V0 = a.ReadU32(c.S0 + 52u);
        c.V1 = 8388608u;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0u) {
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14412u);
            c.A0 = a.ReadU32(c.S0 + 100u);
            c.RA = 2149111224u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        }
        // Zeroes 47 consecutive words, 188 bytes, the same stride DestroyEntitiesFromIndex steps
        // by. V1 counts writes, so the 47th write ends the loop before A0 would advance past the
        // record. Interrupts.Poll runs once per word.
        c.A0 = c.S0;
        c.A1 = 47u;
        c.V1 = 0u;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            a.WriteU32(c.A0, 0u);
            c.V1 = c.V1 + 1u;
            c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.A0 = c.A0 + 4u;
        }
        c.A0 = c.A0 + 4u;
        // S0 and RA are reloaded from the frame before SP is restored, so the caller's S0 survives
        // the call.
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>DestroyEntitiesFromIndex: clears entities from index to end of entity array.</summary>
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DestroyEntitiesFromIndex_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
        c.SP = c.SP - 32u;
        // The shift pair sign-extends the low 16 bits, so the index is treated as a signed 16-bit
        // value.
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        // Shifts and adds form index*188 as ((i*3)<<4 - i)<<2 = 47i*4; for index 2 that is 376
        // bytes past the array base.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 2;
        // S0 becomes the start slot address. The end bound sits 47940 bytes past the array base,
        // which is 255 slots of 188 bytes.
        c.V1 = 2147942400u;
        c.V1 = c.V1 + 13272u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.V0 + c.V1;
        c.V1 = 2148007936u;
        c.V1 = c.V1 - 4324u;
        // The comparison is unsigned on addresses; a start at or beyond the bound clears nothing.
        // S1 is stored in both branches because the exit code always reloads it.
        c.V0 = (uint)(c.S0 < c.V1 ? 1 : 0);
        a.WriteU32(c.SP + 24u, c.RA);
        if (c.V0 == 0u) {
            a.WriteU32(c.SP + 20u, c.S1);
        } else {
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.V1;
            // Destroys each slot from the start up to, but not including, the bound. S1 holds the
            // bound across the calls and S0 steps 188 bytes per slot.
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 2149111360u;
                DestroyEntity_rwrp(c, m);
                c.S0 = c.S0 + 188u;
                c.V0 = (uint)(c.S0 < c.S1 ? 1 : 0);
            } while (c.V0 != 0u);
        }
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>PreventEntityFromRespawning: sets a persistent entity-ID prevention bit.</summary>
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void PreventEntityFromRespawning_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
        // The halfword at offset 50 is a 1-based ID; zero means nothing is recorded, and A0 then
        // just becomes 0xFFFFFFFF.
        c.A0 = a.ReadU16(c.A0 + 50u);
        if (c.A0 == 0u) {
            c.A0 = c.A0 - 1u;
        } else {
            c.A0 = c.A0 - 1u;
            // With ID-1 split into word index (>>5) and bit (&31), ID 37 gives 36, word 1 and bit
            // 4, so the word at base+4 gets 0x10 ORed in.
            c.V1 = c.A0 >> 5;
            c.V1 = c.V1 & 65535u;
            c.V0 = 2148073472u;
            c.V0 = c.V0 + 29736u;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.A0 = c.A0 & 31u;
            c.V0 = 1u;
            // Read-modify-write keeps every other bit already set in that word.
            c.A1 = a.ReadU32(c.V1);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 | c.A1;
            a.WriteU32(c.V1, c.V0);
        }
    }

    /// <summary>AnimateEntity: steps an entity through a table of (duration, frame) pairs.</summary>
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void AnimateEntity_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
        // A0 is a byte table of (duration, frame) pairs and A1 the entity. The halfword at 80 is
        // the pair index, the signed halfword at 82 the remaining hold and the halfword at 86 the
        // shown frame. V0 returns 129 when a new pair was loaded, 1 while holding, and 0 on a wrap
        // or at the end marker.
        c.A3 = 0u;
        c.V0 = a.ReadU16(c.A1 + 80u);
        c.V1 = (uint)(short)a.ReadU16(c.A1 + 82u);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 & 65535u;
        // A nonzero hold, negative included, skips straight to the countdown at L0.
        if (c.V1 != 0u) {
            c.A2 = c.A0 + c.V0;
        } else {
            c.A2 = c.A0 + c.V0;
            c.V1 = a.ReadU8(c.A2);
            // A duration byte of 0 marks the table end and restarts from the first pair.
            if (c.V1 == 0u) {
                c.V0 = 255u;
            } else {
                c.V0 = 255u;
                // A duration byte of 255 returns 0 with index, hold and frame untouched, so the
                // entity stays on its last frame on every later call.
                if (c.V1 != c.V0) {
                    c.A3 = 128u;
                } else {
                    c.A3 = 128u;
                    c.V0 = 0u;
                    return;
                }
                // Loads the next pair: hold = duration, frame = next byte, index + 1, then falls
                // into L0, which takes one tick off at once. A duration d is therefore shown for d
                // calls in total.
                c.V0 = a.ReadU8(c.A2);
                c.A2 = c.A2 + 1u;
                a.WriteU16(c.A1 + 82u, (ushort)c.V0);
                c.V1 = a.ReadU8(c.A2);
                c.V0 = a.ReadU16(c.A1 + 80u);
                c.A2 = c.A2 + 1u;
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.A1 + 80u, (ushort)c.V0);
                a.WriteU16(c.A1 + 86u, (ushort)c.V1);
                goto L0;
            }
            // On a wrap, index and hold are reset and then refilled from the first pair with no
            // decrement. For table {4,7,2,9,0} the wrap shows frame 7 for 5 calls, while a normal
            // load of the same pair shows it for 4.
            c.A2 = c.A0;
            a.WriteU16(c.A1 + 80u, (ushort)0);
            a.WriteU16(c.A1 + 82u, (ushort)0);
            c.V1 = a.ReadU8(c.A2);
            c.V0 = 0u;
            a.WriteU16(c.A1 + 82u, (ushort)c.V1);
            c.V1 = a.ReadU16(c.A1 + 80u);
            c.A0 = a.ReadU8(c.A2 + 1u);
            c.V1 = c.V1 + 1u;
            a.WriteU16(c.A1 + 80u, (ushort)c.V1);
            a.WriteU16(c.A1 + 86u, (ushort)c.A0);
            return;
        }
        L0: ;
        // Countdown: decrements the hold and rewrites the frame from the byte just before A2,
        // which is the frame byte of the pair currently shown. A3 is 128 only when a pair was just
        // loaded, giving V0 129 or 1.
        c.V1 = a.ReadU16(c.A1 + 82u);
        c.V0 = c.A3 | 1u;
        c.V1 = c.V1 - 1u;
        a.WriteU16(c.A1 + 82u, (ushort)c.V1);
        c.V1 = a.ReadU8(c.A2 - 1u);
        c.V0 = c.V0 & 255u;
        a.WriteU16(c.A1 + 86u, (ushort)c.V1);
    }

    /// <summary>UnkAnimFunc: like AnimateEntity, but adds a random extra hold time when the table loops.</summary>
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkAnimFunc_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // The 32-byte frame saves S0–S2 and RA, because the Random_rwrp call can overwrite them.
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 16u, c.S0);
        // S0 is the entity, S1 the table position for the current index, and S2 keeps the caller's
        // A2, a random scale, across the Random call.
        c.S0 = c.A1;
        a.WriteU32(c.SP + 28u, c.RA);
        a.WriteU32(c.SP + 24u, c.S2);
        a.WriteU32(c.SP + 20u, c.S1);
        c.V0 = a.ReadU16(c.S0 + 80u);
        c.A1 = 0u;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 & 65535u;
        c.S1 = c.A0 + c.V0;
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 82u);
        if (c.V0 != 0u) {
            c.S2 = c.A2;
        } else {
            c.S2 = c.A2;
            c.V1 = a.ReadU8(c.S1);
            if (c.V1 == 0u) {
                c.V0 = 255u;
            } else {
                c.V0 = 255u;
                if (c.V1 != c.V0) {
                    c.A1 = 128u;
                } else {
                    c.A1 = 128u;
                    c.V0 = 0u;
                    goto L1;
                }
                // Same pair load as AnimateEntity, but the byte at offset 187 is added to the
                // duration, so every pair gets the same extra hold until the next wrap rerolls it.
                c.V0 = a.ReadU8(c.S1);
                c.S1 = c.S1 + 1u;
                c.V1 = a.ReadU8(c.S0 + 187u);
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.S0 + 82u, (ushort)c.V0);
                c.V1 = a.ReadU8(c.S1);
                c.V0 = a.ReadU16(c.S0 + 80u);
                c.S1 = c.S1 + 1u;
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 80u, (ushort)c.V0);
                a.WriteU16(c.S0 + 86u, (ushort)c.V1);
                goto L0;
            }
            // On wrap the extra hold is rerolled as ((A2 & 255) * Random result) >> 8 using a
            // signed multiply and stored as one byte. For A2 = 64 and a result of 200 it is 12800
            // >> 8 = 50.
            c.S1 = c.A0;
            a.WriteU16(c.S0 + 80u, (ushort)0);
            a.WriteU16(c.S0 + 82u, (ushort)0);
            c.RA = 2149111816u;
            Random_rwrp(c, m);
            c.V1 = c.S2 & 255u;
            long product = (long)(int)c.V1 * (long)(int)c.V0;
            // LO and HI are updated with the product as part of the multiply, even though only the
            // low word is used.
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            a.WriteU8(c.S0 + 187u, (byte)c.V0);
            // The first pair after a wrap gets table[0] plus the new extra, with no decrement, and
            // the routine returns 0.
            c.V1 = a.ReadU8(c.S1);
            c.A0 = a.ReadU8(c.S0 + 187u);
            c.V0 = 0u;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 82u, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S0 + 80u);
            c.A0 = a.ReadU8(c.S1 + 1u);
            c.V1 = c.V1 + 1u;
            a.WriteU16(c.S0 + 80u, (ushort)c.V1);
            a.WriteU16(c.S0 + 86u, (ushort)c.A0);
            goto L1;
        }
        L0: ;
        // Same countdown as AnimateEntity's L0, giving V0 129 after a load or 1 while holding.
        c.V1 = a.ReadU16(c.S0 + 82u);
        c.V0 = c.A1 | 1u;
        c.V1 = c.V1 - 1u;
        a.WriteU16(c.S0 + 82u, (ushort)c.V1);
        c.V1 = a.ReadU8(c.S1 - 1u);
        c.V0 = c.V0 & 255u;
        a.WriteU16(c.S0 + 86u, (ushort)c.V1);
        L1: ;
        // All saved registers are restored on both exit paths, since L1 is reached from the wrap,
        // the end-marker and the countdown paths.
        c.RA = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>GetDistanceToPlayerX: absolute horizontal distance to player entity.</summary>
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetDistanceToPlayerX_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
        // Reads the current entity pointer, then compares its halfword at offset 2 with the
        // halfword at offset 2 of the first entity-array slot, the same base
        // DestroyEntitiesFromIndex uses for index 0.
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.V1 = a.ReadU16(c.V0 + 2u);
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + 13274u);
        // The difference is tested for sign on bit 15 after a 16-bit shift, so the test works in
        // 16-bit terms. For entity 100 and first slot 130 the difference is -30, which is negated
        // to 30.
        c.V1 = c.V1 - c.V0;
        c.V0 = c.V1 << 16;
        if ((int)c.V0 >= 0) {
            c.A0 = c.V1;
        } else {
            c.A0 = c.V1;
            c.A0 = 0u - c.V1;
        }
        // The result is sign-extended from 16 bits, so a difference of exactly -32768 comes back
        // as -32768 rather than a positive distance.
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
    }

    /// <summary>GetDistanceToPlayerY: absolute vertical distance to player entity.</summary>
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetDistanceToPlayerY_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
        // Both Y halfwords at offset 6 are sign-extended and subtracted in 32 bits, then negated
        // if negative. Unlike the X version, results up to 65535 are kept; for -200 and 300 the
        // result is 500.
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.V1 = (uint)(short)a.ReadU16(c.V0 + 6u);
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 13278u);
        c.V0 = c.V1 - c.V0;
        if ((int)c.V0 < 0) {
            c.V0 = 0u - c.V0;
        }
    }

    /// <summary>GetSideToPlayer: left/right flags combined with above/below.</summary>
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetSideToPlayer_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
        // Bit 0 of the result is set when the first slot's X is smaller than the entity's X, and
        // bit 1 when its Y is smaller. Both tests are signed 16-bit comparisons and equal
        // coordinates give 0, so the result is 0–3, with 3 when both are smaller.
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274u);
        c.V1 = (uint)(short)a.ReadU16(c.A0 + 2u);
        c.A1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        c.V1 = (uint)(short)a.ReadU16(c.A0 + 6u);
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 13278u);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0u) {
            c.A0 = c.A1;
        } else {
            c.A0 = c.A1;
            c.A0 = c.A1 | 2u;
        }
        c.V0 = c.A0;
    }

    /// <summary>MoveEntity: add velocityX/Y to posX/Y.</summary>
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MoveEntity_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
        // Adds the word at 8 to the word at 0 and the word at 12 to the word at 4 of the current
        // entity, with 32-bit wraparound. Position 0x00100000 plus velocity 0x00008000 gives
        // 0x00108000.
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.V1 = a.ReadU32(c.V0);
        c.A1 = a.ReadU32(c.V0 + 8u);
        c.A0 = a.ReadU32(c.V0 + 4u);
        c.A2 = a.ReadU32(c.V0 + 12u);
        c.V1 = c.V1 + c.A1;
        c.A0 = c.A0 + c.A2;
        a.WriteU32(c.V0, c.V1);
        a.WriteU32(c.V0 + 4u, c.A0);
    }

    /// <summary>FallEntity: adds 16384 subunits of gravity to velocityY unless it already exceeds the fall limit.</summary>
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void FallEntity_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
        // The limit is 327680|65535 = 393215, compared as signed. A Y velocity of 393215 becomes
        // 409599, while 393216 or more is left unwritten. V0 holds the sum in both branches.
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.V0 = 327680u;
        c.V1 = a.ReadU32(c.A0 + 12u);
        c.V0 = c.V0 | 65535u;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = c.V1 + 16384u;
        } else {
            c.V0 = c.V1 + 16384u;
            a.WriteU32(c.A0 + 12u, c.V0);
        }
    }

    /// <summary>UnkCollisionFunc3: combines MoveEntity, FallEntity and collision queries.</summary>
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc3_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
        // The 136-byte frame saves S0–S7 and RA. The probe result buffers are at SP+16 and SP+56,
        // and the halfword at SP+40 is offset 24 of the first buffer.
        c.SP = c.SP - 136u;
        a.WriteU32(c.SP + 104u, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 128u, c.RA);
        a.WriteU32(c.SP + 124u, c.S7);
        a.WriteU32(c.SP + 120u, c.S6);
        a.WriteU32(c.SP + 116u, c.S5);
        a.WriteU32(c.SP + 112u, c.S4);
        a.WriteU32(c.SP + 108u, c.S3);
        a.WriteU32(c.SP + 100u, c.S1);
        a.WriteU32(c.SP + 96u, c.S0);
        c.RA = 2149112256u;
        // Moves and applies gravity first, so every probe below uses the updated position and
        // velocity.
        MoveEntity_rwrp(c, m);
        c.RA = 2149112264u;
        FallEntity_rwrp(c, m);
        c.A1 = 2147942400u;
        c.A1 = a.ReadU32(c.A1 - 15432u);
        c.V0 = a.ReadU32(c.A1 + 12u);
        // A negative Y velocity skips all probes and goes to the end, where the flag at 0x10000000
        // is set and V0 returns 0.
        if ((int)c.V0 >= 0) {
            // S3 is the probe index (0–3), S7 the address of the probe function slot, and S6 the
            // mask 0xEFFFFFFF that clears bit 0x10000000. S4 and S5 start at the halfwords at
            // offsets 2 and 6.
            c.S3 = 0u;
            c.S7 = 2147745792u;
            c.S7 = c.S7 - 14404u;
            c.S6 = 4026466304u;
            c.S6 = c.S6 | 65535u;
            c.S4 = a.ReadU16(c.A1 + 2u);
            c.S5 = a.ReadU16(c.A1 + 6u);
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // A0 points to (dx, dy) halfword pairs, and each pair is added to the running
                // probe point. With start (100, 50) and pairs (0,8) then (4,0), the probes are
                // (100,58) and (104,58).
                c.V1 = a.ReadU16(c.S2);
                c.S2 = c.S2 + 2u;
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.V0 = a.ReadU16(c.S2);
                c.V1 = c.S4 + c.V1;
                c.S4 = c.V1;
                c.V0 = c.S5 + c.V0;
                c.S5 = c.V0;
                c.V1 = c.V1 << 16;
                c.S1 = (uint)((int)c.V1 >> 16);
                c.A0 = c.S1;
                c.V0 = c.V0 << 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                // Calls the probe with A0 = x, A1 = y, A2 = the SP+16 buffer and A3 = 0; its flag
                // word comes back in the buffer's first word.
                c.V0 = a.ReadU32(c.S7);
                c.A1 = c.S0;
                c.RA = 2149112392u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = a.ReadU32(c.SP + 16u);
                // Flag 0x8000 routes to the branch that can land only on probe index 1; any other
                // index goes on to the bit-0/bit-2 test at L0.
                c.V0 = c.A0 & 32768u;
                if (c.V0 == 0u) {
                    c.S2 = c.S2 + 2u;
                } else {
                    c.S2 = c.S2 + 2u;
                    c.V0 = c.S3 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 1u;
                    if (c.V0 != c.V1) {
                        c.V0 = c.A0 & 5u;
                        goto L0;
                    }
                    c.V0 = c.A0 & 5u;
                    c.V0 = c.A0 & 1u;
                    if (c.V0 == 0u) {
                        c.V0 = c.S3 + 1u;
                        goto L1;
                    }
                    c.V0 = c.S3 + 1u;
                    c.A0 = c.S1;
                    // A second probe 8 units lower in Y checks bit 0 again; if that bit is set
                    // there, the loop moves on to the next probe.
                    c.A1 = c.S0 - 8u;
                    c.A2 = c.SP + 56u;
                    c.V0 = a.ReadU32(c.S7);
                    c.A3 = 0u;
                    c.RA = 2149112472u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU32(c.SP + 56u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 != 0u) {
                        c.V0 = c.S3 + 1u;
                        goto L1;
                    }
                    c.V0 = c.S3 + 1u;
                    // Landing: both velocities are zeroed and Y becomes Y + 4 + the halfword at
                    // SP+40. The 0x10000000 flag is cleared and V0 = 1.
                    c.A1 = 2147942400u;
                    c.A1 = a.ReadU32(c.A1 - 15432u);
                    c.A2 = a.ReadU16(c.SP + 40u);
                    c.A0 = a.ReadU16(c.A1 + 6u);
                    c.V1 = a.ReadU32(c.A1 + 52u);
                    c.V0 = 1u;
                    a.WriteU32(c.A1 + 8u, 0u);
                    a.WriteU32(c.A1 + 12u, 0u);
                    c.A0 = c.A0 + 4u;
                    c.A0 = c.A0 + c.A2;
                    c.V1 = c.V1 & c.S6;
                    a.WriteU16(c.A1 + 6u, (ushort)c.A0);
                    a.WriteU32(c.A1 + 52u, c.V1);
                    goto L2;
                }
                c.V0 = c.A0 & 5u;
                L0: ;
                // With neither bit 0 nor bit 2 set, or at probe index 1, the loop moves on to the
                // next probe.
                if (c.V0 == 0u) {
                    c.V0 = c.S3 + 1u;
                } else {
                    c.V0 = c.S3 + 1u;
                    c.V0 = c.S3 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 1u;
                    if (c.V0 == c.V1) {
                        c.V0 = c.S3 + 1u;
                    } else {
                        c.V0 = c.S3 + 1u;
                        // Bit 2 clears the 0x10000000 flag and returns 4 without touching velocity
                        // or position.
                        c.V0 = c.A0 & 4u;
                        if (c.V0 == 0u) {
                            c.V0 = 4u;
                        } else {
                            c.V0 = 4u;
                            c.A0 = 2147942400u;
                            c.A0 = a.ReadU32(c.A0 - 15432u);
                            c.V1 = a.ReadU32(c.A0 + 52u);
                            c.V1 = c.V1 & c.S6;
                            a.WriteU32(c.A0 + 52u, c.V1);
                            goto L2;
                        }
                        // Otherwise probes 8 units lower in Y; if bit 0 is clear there, the entity
                        // lands as above but without the +4.
                        c.A0 = c.S4 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A1 = c.S5 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.A1 = c.A1 - 8u;
                        c.A2 = c.SP + 56u;
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14404u);
                        c.A3 = 0u;
                        c.RA = 2149112668u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = a.ReadU32(c.SP + 56u);
                        c.V0 = c.V0 & 1u;
                        if (c.V0 != 0u) {
                            c.V0 = c.S3 + 1u;
                        } else {
                            c.V0 = c.S3 + 1u;
                            c.A1 = 2147942400u;
                            c.A1 = a.ReadU32(c.A1 - 15432u);
                            c.A2 = a.ReadU16(c.SP + 40u);
                            c.V1 = a.ReadU16(c.A1 + 6u);
                            c.A0 = a.ReadU32(c.A1 + 52u);
                            c.V0 = 1u;
                            a.WriteU32(c.A1 + 8u, 0u);
                            a.WriteU32(c.A1 + 12u, 0u);
                            c.V1 = c.V1 + c.A2;
                            c.A0 = c.A0 & c.S6;
                            a.WriteU16(c.A1 + 6u, (ushort)c.V1);
                            a.WriteU32(c.A1 + 52u, c.A0);
                            goto L2;
                        }
                    }
                }
                L1: ;
                // L1 stores the next index and repeats while it is below 4, so at most four pairs
                // (16 bytes) are read.
                c.S3 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
            } while (c.V0 != 0u);
        }
        // Reached when no probe landed: sets the 0x10000000 flag and returns 0.
        c.V1 = 2147942400u;
        c.V1 = a.ReadU32(c.V1 - 15432u);
        c.V0 = 0u;
        c.A0 = a.ReadU32(c.V1 + 52u);
        c.A1 = 268435456u;
        c.A0 = c.A0 | c.A1;
        a.WriteU32(c.V1 + 52u, c.A0);
        L2: ;
        c.RA = a.ReadU32(c.SP + 128u);
        c.S7 = a.ReadU32(c.SP + 124u);
        c.S6 = a.ReadU32(c.SP + 120u);
        c.S5 = a.ReadU32(c.SP + 116u);
        c.S4 = a.ReadU32(c.SP + 112u);
        c.S3 = a.ReadU32(c.SP + 108u);
        c.S2 = a.ReadU32(c.SP + 104u);
        c.S1 = a.ReadU32(c.SP + 100u);
        c.S0 = a.ReadU32(c.SP + 96u);
        c.SP = c.SP + 136u;
    }

    /// <summary>UnkCollisionFunc2: checks platform collision below based on offset Y.</summary>
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc2_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
        // The 72-byte frame saves S0–S2 and RA; S0 walks the (dx, dy) table passed in A0.
        c.SP = c.SP - 72u;
        a.WriteU32(c.SP + 56u, c.S0);
        c.S0 = c.A0;
        c.A2 = c.SP + 16u;
        c.V1 = 2147942400u;
        c.V1 = a.ReadU32(c.V1 - 15432u);
        c.A3 = 0u;
        a.WriteU32(c.SP + 68u, c.RA);
        a.WriteU32(c.SP + 64u, c.S2);
        a.WriteU32(c.SP + 60u, c.S1);
        // Adds the X velocity to the X word, but adds a constant 3 to the Y halfword instead of
        // using the Y velocity.
        c.V0 = a.ReadU32(c.V1);
        c.A0 = a.ReadU32(c.V1 + 8u);
        c.T0 = a.ReadU16(c.V1 + 6u);
        c.V0 = c.V0 + c.A0;
        c.T0 = c.T0 + 3u;
        a.WriteU32(c.V1, c.V0);
        a.WriteU16(c.V1 + 6u, (ushort)c.T0);
        c.V1 = a.ReadU16(c.V1 + 2u);
        // The first probe is at (X + dx1, Y + dy1), with Y already moved by 3; S2 keeps that probe
        // Y for the later probes.
        c.V0 = a.ReadU16(c.S0);
        c.S0 = c.S0 + 2u;
        c.S1 = c.V1 + c.V0;
        c.A0 = c.S1 << 16;
        c.V0 = a.ReadU16(c.S0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.T0 = c.T0 + c.V0;
        c.A1 = c.T0 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14404u);
        c.S2 = c.T0;
        c.RA = 2149112968u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 1u;
        // If bit 0 of the first probe is clear, V0 = 0 and nothing else changes beyond the earlier
        // moves.
        if (c.V0 != 0u) {
            c.S0 = c.S0 + 2u;
        } else {
            c.S0 = c.S0 + 2u;
            c.V0 = 0u;
            goto L1;
        }
        // Snaps Y by the halfword at offset 24 of the result buffer (SP+40).
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.A0 = a.ReadU16(c.SP + 40u);
        c.V1 = a.ReadU16(c.V0 + 6u);
        c.A1 = a.ReadU32(c.V0 + 8u);
        c.V1 = c.V1 + c.A0;
        // A zero X velocity stops here with V0 = 1.
        if (c.A1 == 0u) {
            a.WriteU16(c.V0 + 6u, (ushort)c.V1);
        } else {
            a.WriteU16(c.V0 + 6u, (ushort)c.V1);
            // The second pair's dx is subtracted when X velocity is negative and added otherwise.
            // The probe runs at that X and at the saved probe Y + dy2 - 7.
            if ((int)c.A1 < 0) {
                c.V0 = a.ReadU16(c.S0);
                c.S0 = c.S0 + 2u;
                c.V0 = c.S1 - c.V0;
            } else {
                c.V0 = a.ReadU16(c.S0);
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 + c.S1;
            }
            c.V0 = c.V0 << 16;
            c.S1 = (uint)((int)c.V0 >> 16);
            c.A0 = c.S1;
            c.A2 = c.SP + 16u;
            c.V0 = a.ReadU16(c.S0);
            c.A3 = 0u;
            c.S0 = c.S2 + c.V0;
            c.A1 = c.S0 - 7u;
            c.S2 = 2147745792u;
            c.S2 = c.S2 - 14404u;
            c.A1 = c.A1 << 16;
            c.V0 = a.ReadU32(c.S2);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149113124u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V1 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V1 & 1u;
            // If bit 0 is set and flags & 0x8002 is not exactly 2, the routine returns 97.
            if (c.V0 == 0u) {
                c.V1 = c.V1 & 32770u;
            } else {
                c.V1 = c.V1 & 32770u;
                c.V0 = 2u;
                if (c.V1 != c.V0) {
                    c.V0 = 97u;
                    goto L1;
                }
                c.V0 = 97u;
                // When flags & 0x8002 equals 2, the X move is undone by subtracting X velocity, X
                // velocity is zeroed, and V0 = 255.
                c.V1 = 2147942400u;
                c.V1 = a.ReadU32(c.V1 - 15432u);
                c.A0 = a.ReadU32(c.V1);
                c.A1 = a.ReadU32(c.V1 + 8u);
                c.V0 = 255u;
                goto L0;
            }
            // If bit 0 is clear, a third probe 8 units below the second point's base Y decides the
            // result.
            c.A0 = c.S1;
            c.A1 = c.S0 + 8u;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.SP + 16u;
            c.V0 = a.ReadU32(c.S2);
            c.A3 = 0u;
            c.RA = 2149113220u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V1 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V1 & 1u;
            // If bit 0 is set at that point, the result is 1 without 0x8000 and 97 with it.
            if (c.V0 == 0u) {
                c.V1 = c.V1 & 32768u;
            } else {
                c.V1 = c.V1 & 32768u;
                if (c.V1 == 0u) {
                    c.V0 = 1u;
                    goto L1;
                }
                c.V0 = 1u;
                c.V0 = 97u;
                goto L1;
            }
            // If nothing is found below either, the X move is undone and X velocity zeroed through
            // the shared L0 code, returning 128.
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.A0 = a.ReadU32(c.V1);
            c.A1 = a.ReadU32(c.V1 + 8u);
            c.V0 = 128u;
            L0: ;
            a.WriteU32(c.V1 + 8u, 0u);
            c.A0 = c.A0 - c.A1;
            a.WriteU32(c.V1, c.A0);
            goto L1;
        }
        // Reached only from the zero X velocity path.
        c.V0 = 1u;
        L1: ;
        // Every result path joins here to restore S0–S2 and RA.
        c.RA = a.ReadU32(c.SP + 68u);
        c.S2 = a.ReadU32(c.SP + 64u);
        c.S1 = a.ReadU32(c.SP + 60u);
        c.S0 = a.ReadU32(c.SP + 56u);
        c.SP = c.SP + 72u;
    }
}
