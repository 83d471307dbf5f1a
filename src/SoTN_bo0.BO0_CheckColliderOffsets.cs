/*
 * Holds a table-driven collision probe and the init, per-frame and spawner routines for several
 * small effect entities, all working on a MIPS-style register context (CpuContext) and emulated
 * memory (PSMemory). Each routine takes its entity pointer in A0, saves the callee-saved registers
 * it uses in a frame carved from SP and restores them before returning. Entity state sits at fixed
 * byte offsets: a u16 stage at +44 picks one-shot init or per-frame work, +2 and +6 hold x and y,
 * and the u16 at +48 indexes lookup tables based at 0x80180000. The two spawners allocate children
 * through the routine at 0x801BFD64, set id, code address and position, and give each child the
 * parent's +36 value plus one. The drool routine probes collision from an offset table and calls
 * the explosion spawner once when the probe hits.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using System.Linq;

namespace Recompiled;

public static partial class SoTN_bo0
{
    // =====================================================================
    // BO0_CheckColliderOffsets
    // Walks a 0xFF-terminated u16 offset table. Each step probes collision
    // at the entity position shifted by the table offsets (x added or
    // subtracted depending on a1) and shifts bit 0 of the probe result into
    // the accumulator, which is returned in v0 as a byte.
    // =====================================================================
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_CheckColliderOffsets(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // Allocates an 88-byte frame: S0–S2 and RA are saved at +72..+84, and the word at +0x10 is
        // the result slot the probe routine fills in.
        c.SP -= 88u;
        ps.WriteU32(c.SP + 72, c.S0);
        // S0 walks the offset table, S1 accumulates hit bits and S2 keeps the a1 direction flag;
        // V0 is preset to 0xFF so the first pass through loop_cond compares against the
        // terminator.
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 76, c.S1);
        c.S1 = 0u;
        ps.WriteU32(c.SP + 80, c.S2);
        c.S2 = c.A1;
        c.V0 = 0x00FFu;
        ps.WriteU32(c.SP + 84, c.RA);
        goto loop_cond;

    loop_body:
        Interrupts.Poll(c, m);
        // V0 holds a1's low byte here: nonzero adds the x offset to the entity x, zero subtracts
        // it (entity x 100 with offset 12 gives 112 or 88).
        if (c.V0 == 0)
        {
            c.S1 = c.S1 << 1;
        }
        else
        {
            // Shifting before the probe puts this entry's bit in bit 0; with nine or more entries
            // the earliest bits fall off the returned byte.
            c.S1 = c.S1 << 1;
            c.V0 = 0x80070000u;
            // Both branches read an entity pointer from the same fixed global and take its u16 x
            // at +2; on this path A0 still holds the x offset read in loop_cond.
            c.V0 = ps.ReadU32(c.V0 - 15432);
            c.V0 = ps.ReadU16(c.V0 + 2);
            // Skips the x offset so S0 now points at this entry's y offset.
            c.S0 = c.S0 + 2u;
            c.V0 = c.V0 + c.A0;
            goto tail;
        }

        c.V0 = 0x80070000u;
        c.V0 = ps.ReadU32(c.V0 - 15432);
        c.V1 = ps.ReadU16(c.S0);
        c.V0 = ps.ReadU16(c.V0 + 2);
        c.S0 = c.S0 + 2u;
        c.V0 = c.V0 - c.V1;

    tail:
        c.A0 = c.V0;
        c.A0 = c.A0 << 16;
        // Sign-extends the low 16 bits so a negative x (a small x minus a larger offset) reaches
        // the probe as a negative coordinate.
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = 0x80070000u;
        c.V0 = ps.ReadU32(c.V0 - 15432);
        c.A2 = c.SP + 0x10u;
        c.A1 = ps.ReadU16(c.V0 + 6);
        c.V0 = ps.ReadU16(c.S0);
        c.A3 = 0u;
        // The y argument is entity y (+6) plus the entry's y offset, sign-extended from 16 bits
        // the same way.
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 << 16;
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32(c.V0 - 14404);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801C33ACu;
        // Indirect call through a function pointer held at a fixed global; A2 points at the stack
        // result word and A3 is 0.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ps.ReadU32(c.SP + 0x10);
        // Only bit 0 of the result word counts as a hit.
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0)
        {
            c.S0 = c.S0 + 2u;
        }
        else
        {
            // Steps past the y offset to the next two-halfword entry before looping.
            c.S0 = c.S0 + 2u;
            c.S1 = c.S1 | 1u;
        }

        c.V0 = 0x00FFu;

    loop_cond:
        c.V1 = (uint)(short)ps.ReadU16(c.S0);
        c.A0 = ps.ReadU16(c.S0);
        if (c.V1 != c.V0)
        {
            c.V0 = c.S2 & 0xFFu;
            goto loop_body;
        }

        c.V0 = c.S2 & 0xFFu;
        // Only the low 8 bits of the accumulator are returned; a table that starts with the
        // terminator returns 0.
        c.V0 = c.S1 & 0xFFu;
        c.RA = ps.ReadU32(c.SP + 0x54);
        c.S2 = ps.ReadU32(c.SP + 0x50);
        c.S1 = ps.ReadU32(c.SP + 0x4C);
        c.S0 = ps.ReadU32(c.SP + 0x48);
        c.SP = c.SP + 88u;
    }

    // =====================================================================
    // BO0_EntityUnkId13
    // Stage 0 initializes the entity and caches the parent's id; every
    // fifth frame a child entity is spawned. The entity follows its parent's
    // position and is destroyed once the parent's id changes.
    // =====================================================================
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_EntityUnkId13(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP -= 32u;
        ps.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 24, c.RA);
        ps.WriteU32(c.SP + 20, c.S1);

        // Stage 0 runs the init below and then falls straight into the per-frame code in the same
        // call; stage 1 jumps directly to it; any other stage does nothing.
        c.V1 = ps.ReadU16(c.S0 + 44);
        if (c.V1 == 0)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                goto tail;
            }
            goto loop_body;
        }

        // Stage 0 one-shot: InitializeEntity + cache parent id
        c.A0 = 0x80180000u; c.A0 = c.A0 + 0x630u;
        c.RA = 0x801C343Cu;
        // A0 points at the init data block at 0x80180630.
        BO0_InitializeEntity(c, m);
        // +0x80 holds the parent entity pointer; the parent's id at +38 is cached at +140 for the
        // check at the end.
        c.V0 = ps.ReadU32(c.S0 + 0x80);
        c.V0 = ps.ReadU16(c.V0 + 38);
        ps.WriteU16(c.S0 + 140, (ushort)c.V0);

    loop_body:
        c.V0 = ps.ReadU8(c.S0 + 124);
        c.V1 = c.V0 + 1u;
        c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
        if (c.V0 != 0)
        {
            ps.WriteU8(c.S0 + 124, (byte)c.V1);
        }
        else
        {
            ps.WriteU8(c.S0 + 124, (byte)c.V1);
            c.A0 = 0x80080000u; c.A0 = c.A0 - 10152u;
            // AllocEntity is passed a start address and an end 6016 bytes further on.
            c.A1 = c.A0 + 6016u;
            c.RA = 0x801C3478u;
            Dispatcher.Call(c, m, 0x801BFD64u);         // AllocEntity
            c.S1 = c.V0;
            // A failed allocation spawns nothing, but the timer is still reset, so the next
            // attempt waits a full cycle.
            if (c.S1 == 0) { c.A0 = 0x02u; }            // AllocEntity failed
            else
            {
                c.A0 = 0x02u;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 0x801C3490u;
                // Called with 2, this entity and the new child; the child fields written after it
                // are set last.
                Dispatcher.Call(c, m, 0x801BE7C8u);
                c.V0 = 0x02u;
                // The child gets id 2, the code address 0x801C1788 at +40, and this entity's +48
                // value.
                ps.WriteU16(c.S1 + 38, (ushort)c.V0);
                c.V0 = 0x801C0000u; c.V0 = c.V0 + 6024u;
                ps.WriteU32(c.S1 + 40, c.V0);
                c.V0 = ps.ReadU16(c.S0 + 48);
                ps.WriteU16(c.S1 + 48, (ushort)c.V0);
            }

            // Reset the spawn timer.
            ps.WriteU8(c.S0 + 124, 0);
        }

        // Follow the parent's position.
        c.V0 = ps.ReadU32(c.S0 + 128);
        // x at +2 and y at +6 are copied from the parent on every update, including the init call.
        c.V1 = ps.ReadU32(c.S0 + 128);
        c.V0 = ps.ReadU16(c.V0 + 2);
        ps.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.V1 + 6);
        c.V1 = ps.ReadU32(c.S0 + 128);
        ps.WriteU16(c.S0 + 6, (ushort)c.V0);
        c.V1 = ps.ReadU16(c.V1 + 38);  // parent id
        c.V0 = ps.ReadU16(c.S0 + 140); // cached parent id
        // Once the parent slot holds a different id, this entity destroys itself.
        if (c.V1 != c.V0)
        {
            c.A0 = c.S0;
            c.RA = 0x801C34F0u;
            DestroyEntity_bo0(c, m);
        }

    tail:
        c.RA = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 32u;
    }

    // =====================================================================
    // EntityExplosionVariants
    // =====================================================================
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_EntityExplosionVariants(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP -= 24u;
        c.A2 = c.A0;
        ps.WriteU32(c.SP + 16, c.RA);

        // stage==0? → one-shot init
        c.V0 = ps.ReadU16(c.A2 + 44);
        if (c.V0 != 0)
        {
            c.A0 = 0x0C000000u;
        }
        else
        {
            c.A0 = 0x0C000000u;
            c.A0 = c.A0 | 0x00002000u;
            // +148 selects a 32-bit entry (4 bytes each) in the table at 0x80180000+7688, which
            // becomes the per-frame step stored at +12.
            c.V0 = ps.ReadU8(c.A2 + 148);
            c.V1 = ps.ReadU16(c.A2 + 44);
            c.V0 = c.V0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.A1 = ps.ReadU32(c.At + 7688);
            c.V1 = c.V1 + 1u;
            ps.WriteU32(c.A2 + 52, c.A0);
            c.A0 = ps.ReadU16(c.A2 + 48);
            c.V0 = 0x00008195u;
            ps.WriteU16(c.A2 + 22, (ushort)c.V0);
            c.V0 = 0x02u;
            ps.WriteU16(c.A2 + 84, (ushort)c.V0);
            ps.WriteU32(c.A2 + 12, c.A1);
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            // +86 starts at a byte from the table at 0x80180000+7712, indexed by +48 directly, one
            // byte per entry.
            c.A0 = ps.ReadU8(c.At + 7712);
            c.V0 = 0x10u;
            ps.WriteU8(c.A2 + 24, (byte)c.V0);
            // Stage becomes nonzero, so later calls take the tick path.
            ps.WriteU16(c.A2 + 44, (ushort)c.V1);
            ps.WriteU16(c.A2 + 86, (ushort)c.A0);
            goto tail;
        }

        // stage != 0 — velocity-and-lifetime tick
        c.V0 = ps.ReadU16(c.A2 + 82);
        // Counter +82 rises by one per call and the 32-bit field at +4 drops by the +12 step every
        // call.
        c.A0 = ps.ReadU32(c.A2 + 12);
        c.V0 = c.V0 + 1u;
        ps.WriteU16(c.A2 + 82, (ushort)c.V0);
        c.V0 = ps.ReadU32(c.A2 + 4);
        c.V1 = ps.ReadU16(c.A2 + 82);
        c.V0 = c.V0 - c.A0;
        c.V1 = c.V1 & 1u;
        // On even counter values +86 also advances, so it gains one every second call (counter 2,
        // 4, 6...).
        if (c.V1 != 0)
        {
            ps.WriteU32(c.A2 + 4, c.V0);
        }
        else
        {
            ps.WriteU32(c.A2 + 4, c.V0);
            c.V0 = ps.ReadU16(c.A2 + 86);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.A2 + 86, (ushort)c.V0);
        }

        // lifetime check
        c.V0 = ps.ReadU16(c.A2 + 48);
        c.V1 = (uint)(short)ps.ReadU16(c.A2 + 82);
        c.V0 = c.V0 << 1;
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        // The lifetime limit is a u16 from the table at 0x80180000+7716, two bytes per +48 value;
        // the counter is compared signed and destruction happens on the first call it exceeds the
        // limit, e.g. limit 20 ends the entity when the counter reaches 21.
        c.V0 = ps.ReadU16(c.At + 7716);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = c.A2;
            c.RA = 0x801C3800u;
            DestroyEntity_bo0(c, m);
        }

    tail:
        c.RA = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 24u;
    }

    // =====================================================================
    // EntityGreyPuffSpawner
    // Spawns (a1 & 0xFF) grey puffs, stepping x by a stride from the stack.
    // =====================================================================
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_EntityGreyPuffSpawner(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP -= 56u;
        // With the 56-byte frame in place, SP+72 and SP+80 are the caller's stack words at +16 and
        // +24: a y offset and an x stride.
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
        // The row y is parent y (+6) plus the y offset; the start x is parent x (+2) plus A3.
        c.S6 = c.V0 + c.V1;
        c.V0 = ps.ReadU16(c.S2 + 2);
        c.V1 = ps.ReadU32(c.SP + 80);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S3 & 0xFFu;
        // The count is a1's low byte, 0 to 255; 0 spawns nothing.
        if ((int)c.V0 <= 0)
        {
            c.S0 = 0u;
        }
        else
        {
            c.S0 = 0u;
            c.S4 = 0x80080000u;
            c.S4 = c.S4 - 22184u;
            c.V0 = c.V1 << 16;
            // Only the stride's low 16 bits are kept, sign-extended, so a negative stride steps
            // left.
            c.S5 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;

            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016u;
                c.RA = 0x801C36A8u;
                Dispatcher.Call(c, m, 0x801BFD64u);
                c.V1 = c.V0;
                if (c.V1 == 0)
                {
                    c.V0 = 21u;
                }
                else
                {
                    c.V0 = 21u;
                    // Each puff gets id 21, the code address 0x801C3810, and its loop index at
                    // +48, the field BO0_EntityGreyPuff indexes its tables with.
                    ps.WriteU16(c.V1 + 38, (ushort)c.V0);
                    c.V0 = 0x801C0000u;
                    c.V0 = c.V0 + 14352u;
                    ps.WriteU32(c.V1 + 40, c.V0);
                    ps.WriteU16(c.V1 + 2, (ushort)c.S1);
                    ps.WriteU16(c.V1 + 6, (ushort)c.S6);
                    ps.WriteU16(c.V1 + 48, (ushort)c.S0);
                    c.V0 = ps.ReadU16(c.S2 + 36);
                    c.V0 = c.V0 + 1u;
                    // A child's +36 is the parent's +36 plus one.
                    ps.WriteU16(c.V1 + 36, (ushort)c.V0);
                }

                // Index and x advance even when allocation fails, leaving a gap in the row. E.g. x
                // 100, stride 8, count 3 places puffs at 100, 108 and 116.
                c.S0 = c.S0 + 1u;
                c.V0 = c.S3 & 0xFFu;
                c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = c.S1 + c.S5;
            }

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
        c.SP = c.SP + 56u;
    }

    // =====================================================================
    // EntityExplosionVariantsSpawner
    // Spawns (a1 & 0xFF) explosions, stepping x by a stride from the stack.
    // =====================================================================
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_EntityExplosionVariantsSpawner(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP -= 64u;
        // After the 64-byte frame, SP+80 is a y offset, the byte at SP+84 a base index and SP+88
        // an x stride, the caller's stack words at +16, +20 and +24.
        c.V1 = ps.ReadU32(c.SP + 80);
        ps.WriteU32(c.SP + 36, c.S3);
        c.S3 = c.A0;
        ps.WriteU32(c.SP + 24, c.S0);
        c.S0 = 0u;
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
        c.S2 = ps.ReadU8(c.SP + 84);
        c.FP = c.V0 + c.V1;
        c.V0 = ps.ReadU16(c.S3 + 2);
        c.V1 = ps.ReadU32(c.SP + 88);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S4 & 0xFFu;
        if ((int)c.V0 <= 0)
        {
            c.S7 = c.A2;
        }
        else
        {
            c.S7 = c.A2;
            c.S5 = 0x80080000u;
            c.S5 = c.S5 - 22184u;
            c.V0 = c.V1 << 16;
            c.S6 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;

            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = c.S5 + 6016u;
                c.RA = 0x801C3588u;
                Dispatcher.Call(c, m, 0x801BFD64u);
                c.A0 = c.V0;
                if (c.A0 == 0)
                {
                    c.V0 = 20u;
                }
                else
                {
                    c.V0 = 20u;
                    ps.WriteU16(c.A0 + 38, (ushort)c.V0);
                    c.V0 = 0x801C0000u;
                    c.V0 = c.V0 + 14112u;
                    ps.WriteU32(c.A0 + 40, c.V0);
                    // +48 takes A2's low byte and +148 takes base index plus loop index; these are
                    // the two fields BO0_EntityExplosionVariants reads to choose its step, start
                    // value and lifetime.
                    c.V0 = c.S7 & 0xFFu;
                    ps.WriteU16(c.A0 + 48, (ushort)c.V0);
                    c.V0 = c.S2 + c.S0;
                    ps.WriteU8(c.A0 + 148, (byte)c.V0);
                    c.V0 = c.S2 + c.S0;
                    c.V0 = c.V0 << 1;
                    ps.WriteU16(c.A0 + 2, (ushort)c.S1);
                    ps.WriteU16(c.A0 + 6, (ushort)c.FP);
                    c.At = 0x80180000u;
                    c.At = c.At + c.V0;
                    // A u16 from the table at 0x80180000+7632, indexed by (base+i)*2, goes into
                    // both +26 and +28.
                    c.V1 = ps.ReadU16(c.At + 7632);
                    c.V0 = 0x03u;
                    ps.WriteU8(c.A0 + 25, (byte)c.V0);
                    ps.WriteU16(c.A0 + 26, (ushort)c.V1);
                    ps.WriteU16(c.A0 + 28, (ushort)c.V1);
                    c.V0 = ps.ReadU16(c.S3 + 36);
                    c.V0 = c.V0 + 1u;
                    ps.WriteU16(c.A0 + 36, (ushort)c.V0);
                }

                // As in the grey puff spawner, a failed allocation still uses up an index and an x
                // step.
                c.S0 = c.S0 + 1u;
                c.V0 = c.S4 & 0xFFu;
                c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = c.S1 + c.S6;
            }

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
        c.SP = c.SP + 64u;
    }

    // =====================================================================
    // EntityGreyPuff
    // =====================================================================
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_EntityGreyPuff(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP -= 24u;
        c.A1 = c.A0;
        ps.WriteU32(c.SP + 16, c.RA);
        c.V0 = ps.ReadU16(c.A1 + 44);
        if (c.V0 != 0)
        {
            c.V0 = 0x0C000000u;
        }
        else
        {
            // stage 0: one-shot init
            c.V0 = 0x0C000000u;
            c.V0 = c.V0 | 0x00002000u;
            ps.WriteU32(c.A1 + 52, c.V0);
            c.V0 = 0x00008195u;
            ps.WriteU16(c.A1 + 22, (ushort)c.V0);
            c.V0 = 0x05u;
            ps.WriteU16(c.A1 + 84, (ushort)c.V0);
            c.V0 = 0x01u;
            ps.WriteU16(c.A1 + 86, (ushort)c.V0);
            c.V0 = 0x10u;
            ps.WriteU8(c.A1 + 24, (byte)c.V0);
            // +48 indexes two tables: a u16 at 0x80180000+7648 (2 bytes each) for +26 and +28, and
            // a u32 at 0x80180000+7664 (4 bytes each) for the +12 step.
            c.V0 = ps.ReadU16(c.A1 + 48);
            c.V1 = 0x03u;
            ps.WriteU8(c.A1 + 25, (byte)c.V1);
            c.V1 = ps.ReadU16(c.A1 + 48);
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU16(c.At + 7648);
            c.V1 = c.V1 << 2;
            ps.WriteU16(c.A1 + 26, (ushort)c.V0);
            ps.WriteU16(c.A1 + 28, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.A1 + 44);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V1 = ps.ReadU32(c.At + 7664);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.A1 + 44, (ushort)c.V0);
            ps.WriteU32(c.A1 + 12, c.V1);
            goto tail;
        }

        // stage != 0
        c.V0 = ps.ReadU16(c.A1 + 82);
        // Same tick as the explosion: counter +82 up one, +4 minus the +12 step, and +86 up one on
        // even counts.
        c.A0 = ps.ReadU32(c.A1 + 12);
        c.V0 = c.V0 + 1u;
        ps.WriteU16(c.A1 + 82, (ushort)c.V0);
        c.V0 = ps.ReadU32(c.A1 + 4);
        c.V1 = ps.ReadU16(c.A1 + 82);
        c.V0 = c.V0 - c.A0;
        c.V1 = c.V1 & 1u;
        if (c.V1 != 0)
        {
            ps.WriteU32(c.A1 + 4, c.V0);
        }
        else
        {
            ps.WriteU32(c.A1 + 4, c.V0);
            c.V0 = ps.ReadU16(c.A1 + 86);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.A1 + 86, (ushort)c.V0);
        }

        // The lifetime is fixed: the puff is destroyed on the call that raises the counter to 37
        // (0x25), so from a counter of 0 it survives 36 ticks.
        c.V0 = (uint)(short)ps.ReadU16(c.A1 + 82);
        c.V0 = (uint)((int)c.V0 < 0x25 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.A0 = c.A1;
            c.RA = 0x801C38F4u;
            DestroyEntity_bo0(c, m);
        }

    tail:
        c.RA = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 24u;
    }

    // =====================================================================
    // EntityOlroxDrool
    // =====================================================================
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_EntityOlroxDrool(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP -= 56u;
        ps.WriteU32(c.SP + 44, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 48, c.RA);
        ps.WriteU32(c.SP + 40, c.S0);
        c.V1 = ps.ReadU16(c.S1 + 44);
        // Stage 0 initialises the entity and attaches its records, stage 1 updates them, and any
        // other stage does nothing.
        if (c.V1 == 0)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                goto tail;
            }
            goto loop_body;
        }

        // ===== stage 0: one-shot init =====
        c.A0 = 0x80180000u; c.A0 = c.A0 + 1548u;
        c.RA = 0x801C3948u;
        BO0_InitializeEntity(c, m);
        c.A0 = 0x02u;
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32(c.V0 - 14408);
        c.A1 = 0x01u;
        c.RA = 0x801C3960u;
        // Indirect call through a fixed global pointer with A0=2 and A1=1; its result,
        // sign-extended from 16 bits, is used as an index, and -1 skips the rest of init.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            goto tail;
        }

        // Computes index*52 through 2i, 3i, 12i, 13i and 52i; index 3 gives 156, so S0 is
        // 0x80086FEC+156.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.S0 = c.V0 + c.V1;
        c.V0 = ps.ReadU32(c.S1 + 52);
        c.V1 = 0x00800000u;
        // The index is kept at +100 for the call made before destruction, and the first record
        // pointer at +124; +52 gains bit 0x00800000.
        ps.WriteU32(c.S1 + 100, c.A0);
        ps.WriteU16(c.S1 + 60, (ushort)0);
        ps.WriteU32(c.S1 + 124, c.S0);
        c.V0 = c.V0 | c.V1;
        if (c.S0 == 0)
        {
            ps.WriteU32(c.S1 + 52, c.V0);
            goto tail;
        }

        ps.WriteU32(c.S1 + 52, c.V0);

        c.A0 = 0x40u;
        c.A2 = 0xFFu;
        c.A1 = 0x10u;

        // Walks the records through the next pointer at offset 0 until it is 0, placing both
        // points (+8/+10 and +20/+22) at this entity's x and y and filling fixed bytes at +4..+6
        // and +16..+18; each record's +38 gets this entity's +36 plus one and +50 gains bits 0x37.
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU16(c.S1 + 2);
            ps.WriteU16(c.S0 + 20, (ushort)c.V0);
            ps.WriteU16(c.S0 + 8,  (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 6);
            ps.WriteU8(c.S0 + 4,  (byte)c.A0);
            ps.WriteU8(c.S0 + 16, 0);
            ps.WriteU8(c.S0 + 5,  (byte)c.A0);
            ps.WriteU8(c.S0 + 17, 0);
            ps.WriteU8(c.S0 + 6,  (byte)c.A2);
            ps.WriteU8(c.S0 + 18, (byte)c.A1);
            ps.WriteU16(c.S0 + 22, (ushort)c.V0);
            ps.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 50);
            c.V1 = ps.ReadU16(c.S1 + 36);
            c.V0 = c.V0 | 0x0037u;
            c.V1 = c.V1 + 1u;
            ps.WriteU16(c.S0 + 50, (ushort)c.V0);
            ps.WriteU16(c.S0 + 38, (ushort)c.V1);
            c.S0 = ps.ReadU32(c.S0);
        } while (c.S0 != 0);
        goto tail;

    loop_body:
        // ===== stage 1: per-frame update =====
        c.S0 = ps.ReadU32(c.S1 + 124);
        c.A0 = 0x80180000u; c.A0 = c.A0 + 7724;
        c.A1 = 0u;
        c.RA = 0x801C3A34u;
        // Probes with the offset table at 0x80180000+7724 and flag 0; only the low byte of the
        // result is tested.
        Dispatcher.Call(c, m, 0x801C3308u);
        c.V0 = c.V0 & 0xFFu;
        if (c.V0 != 0)
        {
            // On a hit the record's +22 grows by 2 per call and the +4/+12 update below is
            // skipped.
            c.V0 = ps.ReadU16(c.S0 + 22);
            c.V0 = c.V0 + 2u;
            ps.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 46);
            // +46 latches a single explosion: BO0_EntityExplosionVariantsSpawner runs once with
            // count 1, A2 of 2, no x offset, and stack words y offset 0, base index 3, stride 0.
            if (c.V0 != 0)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                c.A1 = 0x01u;
                c.V0 = 0x03u;
                c.A2 = 0x02u;
                c.A3 = 0u;
                ps.WriteU32(c.SP + 16, 0u);
                ps.WriteU32(c.SP + 20, c.V0);
                ps.WriteU32(c.SP + 24, 0u);
                c.RA = 0x801C3A80u;
                BO0_EntityExplosionVariantsSpawner(c, m);
                c.V0 = 0x01u;
                ps.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
        }
        else
        {
            // Without a hit the step at +12 grows by 1024 per call and is added to the 32-bit
            // field at +4, so the movement speeds up.
            c.V0 = ps.ReadU32(c.S1 + 12);
            c.V1 = ps.ReadU32(c.S1 + 4);
            c.V0 = c.V0 + 1024u;
            c.V1 = c.V1 + c.V0;
            ps.WriteU32(c.S1 + 12, c.V0);
            ps.WriteU32(c.S1 + 4, c.V1);

            c.V0 = (uint)(short)ps.ReadU16(c.S0 + 10);
            c.V1 = (uint)(short)ps.ReadU16(c.S0 + 22);
            c.A0 = c.V0;
            c.V0 = c.V0 - c.V1;
            // Limits the gap between the record's y values to 8: y 100 with +22 at 90 differ by
            // 10, so +22 becomes 92; a gap of 8 or less is left alone.
            c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.A0 - 8u;
            }
            else
            {
                c.V0 = c.A0 - 8u;
                ps.WriteU16(c.S0 + 22, (ushort)c.V0);
            }
        }

        // Both points follow the entity's x, and the first point's y follows the entity's y; +22
        // changes only through the rules above.
        c.V0 = ps.ReadU16(c.S1 + 2);
        c.V1 = (uint)(short)ps.ReadU16(c.S0 + 22);
        ps.WriteU16(c.S0 + 8,  (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S1 + 2);
        ps.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S1 + 6);
        ps.WriteU16(c.S0 + 10, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        // Once the entity's y is less than +22, which the hit branch raises by 2 per call, the
        // index at +100 is passed to another fixed-global routine and the entity is destroyed.
        // E.g. y 150 with +22 at 142 on the first hit ends on the fifth hit call, with +22 at 152.
        if (c.V0 != 0)
        {
            c.A0 = ps.ReadU32(c.S1 + 100);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14412);
            c.RA = 0x801C3B14u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;
            c.RA = 0x801C3B1Cu;
            DestroyEntity_bo0(c, m);
        }

    tail:
        c.RA = ps.ReadU32(c.SP + 48);
        c.S1 = ps.ReadU32(c.SP + 44);
        c.S0 = ps.ReadU32(c.SP + 40);
        c.SP = c.SP + 56u;
    }
}
