/*
 * Spawns and runs short-lived effect entities (explosion variants and grey puffs), runs a drool
 * entity tied to a chain of 52-byte records, and applies one movement-and-landing step to the
 * entity pointed to by a global pointer. Every method works on a shared CpuContext register set
 * and PSMemory address space: arguments arrive in A0-A3 plus stack words, results return in V0,
 * and S0-S7, FP and RA are saved in a stack frame and restored before returning. The spawners copy
 * a position from a source entity, offset it, and write per-entity table indexes at +148 or +48.
 * The matching update methods read those indexes on their first call (state +44 == 0) to pick
 * velocities and lifetimes. EntityOlroxDrool_rbo5 is the only caller shown for
 * EntityExplosionVariantsSpawner_rbo5.
 */
#pragma warning disable 0164

using ZalriVel.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_rbo5
{
    /// <summary>
    /// Creates up to (A1 &amp; 0xFF) entities in a horizontal row. A0 is the source entity and A3
    /// an x offset added to its +2 value. The stack words at caller SP+16, +20 and +24 give a y
    /// offset, a base table index (low byte) and a signed 16-bit x step. If the count byte is 0,
    /// nothing is created.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionVariantsSpawner_rbo5(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        // After the 64-byte frame is reserved, the caller's stack arguments at caller
        // SP+16/+20/+24 sit at SP+80/+84/+88.
        c.SP -= 64u;
        c.V1 = p.ReadU32((uint)(c.SP + 80));
        p.WriteU32((uint)(c.SP + 36), c.S3);
        c.S3 = c.A0;
        p.WriteU32((uint)(c.SP + 24), c.S0);
        c.S0 = 0u;
        p.WriteU32((uint)(c.SP + 40), c.S4);
        c.S4 = c.A1;
        p.WriteU32((uint)(c.SP + 52), c.S7);
        p.WriteU32((uint)(c.SP + 60), c.RA);
        p.WriteU32((uint)(c.SP + 56), c.FP);
        p.WriteU32((uint)(c.SP + 48), c.S6);
        p.WriteU32((uint)(c.SP + 44), c.S5);
        p.WriteU32((uint)(c.SP + 32), c.S2);
        p.WriteU32((uint)(c.SP + 28), c.S1);
        c.V0 = (uint)p.ReadU16((uint)(c.S3 + 6));
        c.S2 = (uint)p.ReadU8((uint)(c.SP + 84));
        // FP holds the y shared by every spawned entity: source +6 plus the caller's SP+16 word.
        c.FP = c.V0 + c.V1;
        c.V0 = (uint)p.ReadU16((uint)(c.S3 + 2));
        c.V1 = p.ReadU32((uint)(c.SP + 88));
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S4 & 0xFFu;
        // The count is masked to one byte, so it can never be negative here and only 0 skips the
        // loop; a count of 256 also becomes 0.
        if ((int)c.V0 <= 0)
        {
            c.S7 = c.A2;
        }
        else
        {
            c.S7 = c.A2;
            // AllocEntity_rbo5 gets the same two fixed addresses on every iteration, the second
            // 6016 bytes past the first.
            c.S5 = 0x800D0000u;
            c.S5 = c.S5 - 22184u;
            c.V0 = c.V1 << 16;
            c.S6 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = c.S5;
                c.A1 = c.A1 + 6016u;
                c.RA = 2149305756u;
                AllocEntity_rbo5(c, m);
                c.A0 = c.V0;
                // A zero result means no entity was available. That slot is skipped, but the
                // counter and x still advance, so the row keeps its spacing.
                if (c.A0 == 0u)
                {
                    c.V0 = 20u;
                }
                else
                {
                    c.V0 = 20u;
                    // Fields +38 and +40 get the constants that distinguish this kind from
                    // EntityGreyPuffSpawner_rbo5, which writes 21 and a different word.
                    p.WriteU16((uint)(c.A0 + 38), (ushort)c.V0);
                    c.V0 = 0x801C0000u;
                    c.V0 = c.V0 - 12492u;
                    p.WriteU32((uint)(c.A0 + 40), c.V0);
                    c.V0 = c.S7 & 0xFFu;
                    p.WriteU16((uint)(c.A0 + 48), (ushort)c.V0);
                    c.V0 = c.S2 + c.S0;
                    // The byte at +148 is the per-entity index (base + loop counter).
                    // EntityExplosionVariants_rbo5 later uses it to pick its velocity from the
                    // table at 0x80180000+4300.
                    p.WriteU8((uint)(c.A0 + 148), (byte)c.V0);
                    c.V0 = c.S2 + c.S0;
                    c.V0 = c.V0 << 1;
                    p.WriteU16((uint)(c.A0 + 2), (ushort)c.S1);
                    p.WriteU16((uint)(c.A0 + 6), (ushort)c.FP);
                    c.At = 0x80180000u;
                    c.At = c.At + c.V0;
                    // A halfword table is indexed by the same value doubled. For example, with
                    // base 3 and counter 0, the value is read from 0x80180000+4244+6 and stored in
                    // both +26 and +28.
                    c.V1 = (uint)p.ReadU16((uint)(c.At + 4244));
                    c.V0 = 3u;
                    p.WriteU8((uint)(c.A0 + 25), (byte)c.V0);
                    p.WriteU16((uint)(c.A0 + 26), (ushort)c.V1);
                    p.WriteU16((uint)(c.A0 + 28), (ushort)c.V1);
                    c.V0 = (uint)p.ReadU16((uint)(c.S3 + 36));
                    c.V0 = c.V0 + 1u;
                    // Each spawned entity gets the source's +36 value plus one.
                    p.WriteU16((uint)(c.A0 + 36), (ushort)c.V0);
                }
            c.S0 = c.S0 + 1u;
            c.V0 = c.S4 & 0xFFu;
            // Signed compare of counter against count. With count 3 the body runs for counters 0,
            // 1 and 2, then exits.
            c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0u)
                {
                    break;
                }
                // x moves by the sign-extended step before the next spawn, so entity n sits at
                // start x + n*step.
                c.S1 = c.S1 + c.S6;
            }
            c.S1 = c.S1 + c.S6;
        }
        // All saved registers are restored from the frame before returning to the caller.
        c.RA = p.ReadU32((uint)(c.SP + 60));
        c.FP = p.ReadU32((uint)(c.SP + 56));
        c.S7 = p.ReadU32((uint)(c.SP + 52));
        c.S6 = p.ReadU32((uint)(c.SP + 48));
        c.S5 = p.ReadU32((uint)(c.SP + 44));
        c.S4 = p.ReadU32((uint)(c.SP + 40));
        c.S3 = p.ReadU32((uint)(c.SP + 36));
        c.S2 = p.ReadU32((uint)(c.SP + 32));
        c.S1 = p.ReadU32((uint)(c.SP + 28));
        c.S0 = p.ReadU32((uint)(c.SP + 24));
        c.SP = c.SP + 64u;
        return;
    }
    /// <summary>
    /// Creates (A1 &amp; 0xFF) grey puff entities in a row starting at source +2 plus A3. y is
    /// source +6 plus the caller's SP+16 word, and the x step is the signed low half of the
    /// caller's SP+24 word. The caller's SP+20 word is not read.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGreyPuffSpawner_rbo5(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        c.SP -= 56u;
        // With a 56-byte frame, the caller's SP+16 argument is at SP+72 and its SP+24 argument is
        // at SP+80.
        c.V1 = p.ReadU32((uint)(c.SP + 72));
        p.WriteU32((uint)(c.SP + 32), c.S2);
        c.S2 = c.A0;
        p.WriteU32((uint)(c.SP + 24), c.S0);
        p.WriteU32((uint)(c.SP + 52), c.RA);
        p.WriteU32((uint)(c.SP + 48), c.S6);
        p.WriteU32((uint)(c.SP + 44), c.S5);
        p.WriteU32((uint)(c.SP + 40), c.S4);
        p.WriteU32((uint)(c.SP + 36), c.S3);
        p.WriteU32((uint)(c.SP + 28), c.S1);
        c.V0 = (uint)p.ReadU16((uint)(c.S2 + 6));
        c.S3 = c.A1;
        c.S6 = c.V0 + c.V1;
        c.V0 = (uint)p.ReadU16((uint)(c.S2 + 2));
        c.V1 = p.ReadU32((uint)(c.SP + 80));
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S3 & 0xFFu;
        if ((int)c.V0 <= 0)
        {
            c.S0 = 0u;
        }
        else
        {
            c.S0 = 0u;
            c.S4 = 0x800D0000u;
            c.S4 = c.S4 - 22184u;
            c.V0 = c.V1 << 16;
            // Shifting left then arithmetic right by 16 sign-extends the step, so a value of
            // 0xFFF8 moves each puff 8 to the left.
            c.S5 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4;
                c.A1 = c.A1 + 6016u;
                c.RA = 2149306044u;
                AllocEntity_rbo5(c, m);
                c.V1 = c.V0;
                // On allocation failure the slot is skipped, but S0 still counts it and x still
                // advances.
                if (c.V1 == 0u)
                {
                    c.V0 = 21u;
                }
                else
                {
                    c.V0 = 21u;
                    p.WriteU16((uint)(c.V1 + 38), (ushort)c.V0);
                    c.V0 = 0x801C0000u;
                    c.V0 = c.V0 - 12252u;
                    p.WriteU32((uint)(c.V1 + 40), c.V0);
                    p.WriteU16((uint)(c.V1 + 2), (ushort)c.S1);
                    p.WriteU16((uint)(c.V1 + 6), (ushort)c.S6);
                    // The loop counter itself is stored at +48. EntityGreyPuff_rbo5 uses it to
                    // index its size and velocity tables, so each puff in the row gets different
                    // values.
                    p.WriteU16((uint)(c.V1 + 48), (ushort)c.S0);
                    c.V0 = (uint)p.ReadU16((uint)(c.S2 + 36));
                    c.V0 = c.V0 + 1u;
                    p.WriteU16((uint)(c.V1 + 36), (ushort)c.V0);
                }
            c.S0 = c.S0 + 1u;
            c.V0 = c.S3 & 0xFFu;
            c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0u)
                {
                    break;
                }
                c.S1 = c.S1 + c.S5;
            }
            c.S1 = c.S1 + c.S5;
        }
        c.RA = p.ReadU32((uint)(c.SP + 52));
        c.S6 = p.ReadU32((uint)(c.SP + 48));
        c.S5 = p.ReadU32((uint)(c.SP + 44));
        c.S4 = p.ReadU32((uint)(c.SP + 40));
        c.S3 = p.ReadU32((uint)(c.SP + 36));
        c.S2 = p.ReadU32((uint)(c.SP + 32));
        c.S1 = p.ReadU32((uint)(c.SP + 28));
        c.S0 = p.ReadU32((uint)(c.SP + 24));
        c.SP = c.SP + 56u;
        return;
    }
    /// <summary>
    /// Runs one frame of an entity made by EntityExplosionVariantsSpawner_rbo5. State +44 selects
    /// one-time setup or per-frame motion, and the entity is destroyed once its frame counter
    /// passes a per-variant limit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionVariants_rbo5(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        c.SP -= 24u;
        c.A2 = c.A0;
        p.WriteU32((uint)(c.SP + 16), c.RA);
        c.V0 = (uint)p.ReadU16((uint)(c.A2 + 44));
        // Any nonzero state means setup is already done.
        if ((int)c.V0 != 0)
        {
            c.A0 = 0x0C000000u;
        }
        else
        {
            c.A0 = 0x0C000000u;
            c.A0 = c.A0 | 8192u;
            c.V0 = (uint)p.ReadU8((uint)(c.A2 + 148));
            c.V1 = (uint)p.ReadU16((uint)(c.A2 + 44));
            c.V0 = c.V0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            // The velocity stored at +12 comes from a word table indexed by the +148 byte times 4.
            c.A1 = p.ReadU32((uint)(c.At + 4300));
            c.V1 = c.V1 + 1u;
            p.WriteU32((uint)(c.A2 + 52), c.A0);
            c.A0 = (uint)p.ReadU16((uint)(c.A2 + 48));
            c.V0 = 33173u;
            p.WriteU16((uint)(c.A2 + 22), (ushort)c.V0);
            c.V0 = 2u;
            p.WriteU16((uint)(c.A2 + 84), (ushort)c.V0);
            p.WriteU32((uint)(c.A2 + 12), c.A1);
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            // +86 starts from a byte table indexed directly by the +48 value.
            c.A0 = (uint)p.ReadU8((uint)(c.At + 4324));
            c.V0 = 16u;
            p.WriteU8((uint)(c.A2 + 24), (byte)c.V0);
            // Setup sets the state to 1 and returns at once, so motion starts on the next call.
            p.WriteU16((uint)(c.A2 + 44), (ushort)c.V1);
            p.WriteU16((uint)(c.A2 + 86), (ushort)c.A0);
            goto L0;
        }
        c.V0 = (uint)p.ReadU16((uint)(c.A2 + 82));
        c.A0 = p.ReadU32((uint)(c.A2 + 12));
        c.V0 = c.V0 + 1u;
        p.WriteU16((uint)(c.A2 + 82), (ushort)c.V0);
        c.V0 = p.ReadU32((uint)(c.A2 + 4));
        c.V1 = (uint)p.ReadU16((uint)(c.A2 + 82));
        c.V0 = c.V0 - c.A0;
        // Every call increments the counter at +82 and subtracts the +12 velocity from the 32-bit
        // value at +4.
        c.V1 = c.V1 & 1u;
        if (c.V1 != 0u)
        {
            p.WriteU32((uint)(c.A2 + 4), c.V0);
        }
        else
        {
            // +86 advances only on even counter values. Counters 1, 2, 3, 4 raise it on the second
            // and fourth calls.
            p.WriteU32((uint)(c.A2 + 4), c.V0);
            c.V0 = (uint)p.ReadU16((uint)(c.A2 + 86));
            c.V0 = c.V0 + 1u;
            p.WriteU16((uint)(c.A2 + 86), (ushort)c.V0);
        }
        c.V0 = (uint)p.ReadU16((uint)(c.A2 + 48));
        c.V1 = (uint)(short)p.ReadU16((uint)(c.A2 + 82));
        c.V0 = c.V0 << 1;
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.V0 = (uint)p.ReadU16((uint)(c.At + 4328));
        // The limit is a halfword at 4328 + (+48)*2. The entity is destroyed on the first call
        // where the signed limit is below the counter, so a limit of 10 ends it when the counter
        // reaches 11.
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.A0 = c.A2;
            c.RA = 2149306388u;
            DestroyEntity_rbo5(c, m);
        }
L0:
        c.RA = p.ReadU32((uint)(c.SP + 16));
        c.SP = c.SP + 24u;
        return;
    }
    /// <summary>
    /// Runs one frame of a grey puff: setup on state 0, then the same counter, motion and
    /// every-second-call +86 step as the explosion variant, but with a fixed lifetime.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGreyPuff_rbo5(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        c.SP -= 24u;
        c.A1 = c.A0;
        p.WriteU32((uint)(c.SP + 16), c.RA);
        c.V0 = (uint)p.ReadU16((uint)(c.A1 + 44));
        if ((int)c.V0 != 0)
        {
            c.V0 = 0x0C000000u;
        }
        else
        {
            c.V0 = 0x0C000000u;
            c.V0 = c.V0 | 8192u;
            p.WriteU32((uint)(c.A1 + 52), c.V0);
            c.V0 = 33173u;
            p.WriteU16((uint)(c.A1 + 22), (ushort)c.V0);
            c.V0 = 5u;
            p.WriteU16((uint)(c.A1 + 84), (ushort)c.V0);
            c.V0 = 1u;
            p.WriteU16((uint)(c.A1 + 86), (ushort)c.V0);
            c.V0 = 16u;
            p.WriteU8((uint)(c.A1 + 24), (byte)c.V0);
            c.V0 = (uint)p.ReadU16((uint)(c.A1 + 48));
            c.V1 = 3u;
            p.WriteU8((uint)(c.A1 + 25), (byte)c.V1);
            c.V1 = (uint)p.ReadU16((uint)(c.A1 + 48));
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            // The size-like pair at +26/+28 comes from a halfword table indexed by +48 times 2.
            c.V0 = (uint)p.ReadU16((uint)(c.At + 4260));
            c.V1 = c.V1 << 2;
            p.WriteU16((uint)(c.A1 + 26), (ushort)c.V0);
            p.WriteU16((uint)(c.A1 + 28), (ushort)c.V0);
            c.V0 = (uint)p.ReadU16((uint)(c.A1 + 44));
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            // The starting velocity comes from a word table indexed by +48 times 4.
            c.V1 = p.ReadU32((uint)(c.At + 4276));
            c.V0 = c.V0 + 1u;
            p.WriteU16((uint)(c.A1 + 44), (ushort)c.V0);
            p.WriteU32((uint)(c.A1 + 12), c.V1);
            goto L0;
        }
        c.V0 = (uint)p.ReadU16((uint)(c.A1 + 82));
        c.A0 = p.ReadU32((uint)(c.A1 + 12));
        c.V0 = c.V0 + 1u;
        p.WriteU16((uint)(c.A1 + 82), (ushort)c.V0);
        c.V0 = p.ReadU32((uint)(c.A1 + 4));
        c.V1 = (uint)p.ReadU16((uint)(c.A1 + 82));
        c.V0 = c.V0 - c.A0;
        c.V1 = c.V1 & 1u;
        if (c.V1 != 0u)
        {
            p.WriteU32((uint)(c.A1 + 4), c.V0);
        }
        else
        {
            p.WriteU32((uint)(c.A1 + 4), c.V0);
            c.V0 = (uint)p.ReadU16((uint)(c.A1 + 86));
            c.V0 = c.V0 + 1u;
            p.WriteU16((uint)(c.A1 + 86), (ushort)c.V0);
        }
        c.V0 = (uint)(short)p.ReadU16((uint)(c.A1 + 82));
        // The puff is destroyed once the counter is no longer below 37, which happens on the 37th
        // call after setup.
        c.V0 = (uint)((int)c.V0 < 37 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.A0 = c.A1;
            c.RA = 2149306632u;
            DestroyEntity_rbo5(c, m);
        }
L0:
        c.RA = p.ReadU32((uint)(c.SP + 16));
        c.SP = c.SP + 24u;
        return;
    }
    /// <summary>
    /// Runs the drool entity as a small state machine over +44: 0 sets it up, 1 moves it, and any
    /// other value does nothing. It keeps a chain of 52-byte records positioned around itself and
    /// explodes once on contact.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityOlroxDrool_rbo5(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        c.SP -= 56u;
        p.WriteU32((uint)(c.SP + 44), c.S1);
        c.S1 = c.A0;
        p.WriteU32((uint)(c.SP + 48), c.RA);
        p.WriteU32((uint)(c.SP + 40), c.S0);
        c.V1 = (uint)p.ReadU16((uint)(c.S1 + 44));
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            // States other than 0 and 1 jump straight to the epilogue.
            if (c.V1 != c.V0)
            {
                goto L1;
            }
        goto L0;
        }
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 976u;
        c.RA = 2149306716u;
        InitializeEntity_rbo5(c, m);
        c.A0 = 2u;
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32((uint)(c.V0 - 14408));
        c.A1 = 1u;
        c.RA = 2149306740u;
        // Calls the function whose address is stored at 0x80040000-14408, with A0=2 and A1=1. The
        // low 16 bits of the result are taken as a signed index.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        // An index of -1 means the call failed, so setup stops without building any records.
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            goto L1;
        }
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x800D0000u;
        c.V1 = c.V1 + 28652u;
        // The shifts and adds compute index*52: (2a+a)*4 = 12a, plus a = 13a, times 4 = 52a. Index
        // 2 addresses 104 bytes past 0x800D0000+28652.
        c.S0 = c.V0 + c.V1;
        c.V0 = p.ReadU32((uint)(c.S1 + 52));
        c.V1 = 8388608u;
        p.WriteU32((uint)(c.S1 + 100), c.A0);
        p.WriteU16((uint)(c.S1 + 60), (ushort)0);
        // The index at +100 is kept for the release call made before destroying; the record
        // pointer at +124 is kept for the update state.
        p.WriteU32((uint)(c.S1 + 124), c.S0);
        c.V0 = c.V0 | c.V1;
        if (c.S0 == 0u)
        {
            p.WriteU32((uint)(c.S1 + 52), c.V0);
            goto L1;
        }
        p.WriteU32((uint)(c.S1 + 52), c.V0);
        c.A0 = 64u;
        c.A2 = 255u;
        c.A1 = 16u;
        // Walks the chain through the word at offset 0 of each record until it reads zero. Every
        // record gets the entity's x in +8/+20 and y in +10/+22, plus the fixed bytes and the
        // entity's +36 plus one.
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = (uint)p.ReadU16((uint)(c.S1 + 2));
            p.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
            p.WriteU16((uint)(c.S0 + 8), (ushort)c.V0);
            c.V0 = (uint)p.ReadU16((uint)(c.S1 + 6));
            p.WriteU8((uint)(c.S0 + 4), (byte)c.A0);
            p.WriteU8((uint)(c.S0 + 16), (byte)0);
            p.WriteU8((uint)(c.S0 + 5), (byte)c.A0);
            p.WriteU8((uint)(c.S0 + 17), (byte)0);
            p.WriteU8((uint)(c.S0 + 6), (byte)c.A2);
            p.WriteU8((uint)(c.S0 + 18), (byte)c.A1);
            p.WriteU16((uint)(c.S0 + 22), (ushort)c.V0);
            p.WriteU16((uint)(c.S0 + 10), (ushort)c.V0);
            c.V0 = (uint)p.ReadU16((uint)(c.S0 + 50));
            c.V1 = (uint)p.ReadU16((uint)(c.S1 + 36));
            c.V0 = c.V0 | 55u;
            c.V1 = c.V1 + 1u;
            p.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
            p.WriteU16((uint)(c.S0 + 38), (ushort)c.V1);
            // Reads the next record's address from offset 0 of the current one.
            c.S0 = p.ReadU32((uint)(c.S0));
        } while (c.S0 != 0u);
        goto L1;
    L0:
        c.S0 = p.ReadU32((uint)(c.S1 + 124));
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 4336u;
        c.A1 = 0u;
        c.RA = 2149306952u;
        // The collision check gets the data at 0x80180000+4336 and A1=0. Only the low byte of its
        // result is tested.
        CheckColliderOffsets_rbo5(c, m);
        c.V0 = c.V0 & 0xFFu;
        if (c.V0 != 0u)
        {
            c.V0 = (uint)p.ReadU16((uint)(c.S0 + 22));
            c.V0 = c.V0 + 2u;
            p.WriteU16((uint)(c.S0 + 22), (ushort)c.V0);
            c.V0 = (uint)p.ReadU16((uint)(c.S1 + 46));
            if (c.V0 != 0u)
            {
                c.A0 = c.S1;
            }
            else
            {
                // +46 acts as a one-shot flag, so only the first contact spawns an explosion. The
                // stack words 0, 3, 0 reach the spawner as y offset 0, base index 3 and x step 0,
                // with count 1 and param 2.
                c.A0 = c.S1;
                c.A1 = 1u;
                c.V0 = 3u;
                c.A2 = 2u;
                c.A3 = 0u;
                p.WriteU32((uint)(c.SP + 16), 0u);
                p.WriteU32((uint)(c.SP + 20), c.V0);
                p.WriteU32((uint)(c.SP + 24), 0u);
                c.RA = 2149307028u;
                EntityExplosionVariantsSpawner_rbo5(c, m);
                c.V0 = 1u;
                p.WriteU16((uint)(c.S1 + 46), (ushort)c.V0);
            }
        }
        else
        {
            c.V0 = p.ReadU32((uint)(c.S1 + 12));
            c.V1 = p.ReadU32((uint)(c.S1 + 4));
            c.V0 = c.V0 + 1024u;
            c.V1 = c.V1 + c.V0;
            // Without contact the entity falls with constant acceleration: velocity grows by 1024
            // per call and is added after growing, so positions change by 1024, 2048, 3072 and so
            // on.
            p.WriteU32((uint)(c.S1 + 12), c.V0);
            p.WriteU32((uint)(c.S1 + 4), c.V1);
            c.V0 = (uint)(short)p.ReadU16((uint)(c.S0 + 10));
            c.V1 = (uint)(short)p.ReadU16((uint)(c.S0 + 22));
            c.A0 = c.V0;
            c.V0 = c.V0 - c.V1;
            // Uses the record's y from the previous call. If it is 9 or more past +22, +22 is
            // pulled to 8 behind it; for example y 100 and +22 90 gives +22 = 92.
            c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = c.A0 - 8u;
            }
            else
            {
                c.V0 = c.A0 - 8u;
                p.WriteU16((uint)(c.S0 + 22), (ushort)c.V0);
            }
        }
        c.V0 = (uint)p.ReadU16((uint)(c.S1 + 2));
        c.V1 = (uint)(short)p.ReadU16((uint)(c.S0 + 22));
        p.WriteU16((uint)(c.S0 + 8), (ushort)c.V0);
        c.V0 = (uint)p.ReadU16((uint)(c.S1 + 2));
        p.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
        c.V0 = (uint)p.ReadU16((uint)(c.S1 + 6));
        p.WriteU16((uint)(c.S0 + 10), (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        // After the record takes the new entity y, a y below the +22 value triggers teardown. The
        // function at 0x80040000-14412 gets the saved index, then the entity is destroyed.
        if (c.V0 != 0u)
        {
            c.A0 = p.ReadU32((uint)(c.S1 + 100));
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32((uint)(c.V0 - 14412));
            c.RA = 2149307176u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;
            c.RA = 2149307184u;
            DestroyEntity_rbo5(c, m);
        }
L1:
        c.RA = p.ReadU32((uint)(c.SP + 48));
        c.S1 = p.ReadU32((uint)(c.SP + 44));
        c.S0 = p.ReadU32((uint)(c.SP + 40));
        c.SP = c.SP + 56u;
        return;
    }
    /// <summary>
    /// Moves the entity addressed by the word at 0x80070000-15432 by its velocities, then probes
    /// the position offset by the two halfwords at A0 for ground. V0 is 1 only when the entity
    /// lands softly enough; otherwise it is 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc5_rbo5(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        c.SP -= 64u;
        p.WriteU32((uint)(c.SP + 56), c.S0);
        p.WriteU32((uint)(c.SP + 60), c.RA);
        c.S0 = c.A0;
        c.RA = 2149307228u;
        // A fixed routine is called first with A0 still holding the offset pointer.
        Dispatcher.Call(c, m, 2149290220u);
        c.A1 = 0x80070000u;
        c.A1 = p.ReadU32((uint)(c.A1 - 15432));
        c.V0 = p.ReadU32((uint)(c.A1 + 0));
        c.V1 = p.ReadU32((uint)(c.A1 + 8));
        c.V0 = c.V0 + c.V1;
        // x (+0) advances by +8 and y (+4) by +12, both as full 32-bit values.
        p.WriteU32((uint)(c.A1 + 0), c.V0);
        c.V0 = p.ReadU32((uint)(c.A1 + 4));
        c.V1 = p.ReadU32((uint)(c.A1 + 12));
        c.A0 = p.ReadU32((uint)(c.A1 + 12));
        c.V0 = c.V0 + c.V1;
        // While the y velocity is negative no probe is made and the result is 0.
        if ((int)c.A0 < 0)
        {
            p.WriteU32((uint)(c.A1 + 4), c.V0);
            c.V0 = 0u;
            goto L0;
        }
        p.WriteU32((uint)(c.A1 + 4), c.V0);
        c.A2 = c.SP + 16;
        c.A3 = 0u;
        c.A0 = (uint)p.ReadU16((uint)(c.A1 + 2));
        c.A1 = (uint)p.ReadU16((uint)(c.A1 + 6));
        c.V0 = (uint)p.ReadU16((uint)(c.S0 + 0));
        c.V1 = (uint)p.ReadU16((uint)(c.S0 + 2));
        c.A0 = c.A0 + c.V0;
        c.A1 = c.A1 + c.V1;
        c.A0 = c.A0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32((uint)(c.V0 - 14404));
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149307348u;
        // The probe routine gets signed 16-bit x and y (entity plus offsets), a result buffer at
        // SP+16, and A3=0.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = p.ReadU32((uint)(c.SP + 16));
        c.V0 = c.V0 & 1u;
        // Bit 0 of the buffer's first word signals a hit; without it the result is 0.
        if (c.V0 == 0u)
        {
            c.V0 = 0u;
        }
        else
        {
            c.V0 = 0u;
            c.A0 = 0x80070000u;
            c.A0 = p.ReadU32((uint)(c.A0 - 15432));
            c.A1 = (uint)p.ReadU16((uint)(c.SP + 40));
            c.V0 = (uint)p.ReadU16((uint)(c.A0 + 6));
            c.V1 = p.ReadU32((uint)(c.A0 + 12));
            c.V0 = c.V0 + c.A1;
            c.V1 = 0u - c.V1;
            // The entity's y is corrected by the halfword at buffer offset 24.
            p.WriteU16((uint)(c.A0 + 6), (ushort)c.V0);
            c.V0 = c.V1 >> 31;
            c.V1 = c.V1 + c.V0;
            // The velocity is negated and halved, rounding toward zero: adding the sign bit before
            // the arithmetic shift turns -5 into -2 rather than -3.
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V0 = 0xFFFF0000u;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            // The new velocity is always stored. The result is 1 only if it is above -65536, so
            // 0x10000 becomes -0x8000 and returns 1, while 0x30000 becomes -0x18000 and returns 0.
            if (c.V0 == 0u)
            {
                p.WriteU32((uint)(c.A0 + 12), c.V1);
                goto L0;
            }
            p.WriteU32((uint)(c.A0 + 12), c.V1);
            c.V0 = 1u;
            goto L0;
        }
L0:
        c.RA = p.ReadU32((uint)(c.SP + 60));
        c.S0 = p.ReadU32((uint)(c.SP + 56));
        c.SP = c.SP + 64u;
        return;
    }
}
