/*
 * Spawns short-lived child entities and runs them each frame: two spawner routines allocate a run
 * of children from a fixed slot range beside a parent, and per-frame update routines set each
 * child up on its first call, then advance a counter until a limit destroys it. The spawners write
 * table indices into each child's +48 and +148, and the update routines read them back, so spawn
 * time and update time use the same entry number. EntityOlroxDrool_np3 gets a record index through
 * a function pointer and places a chain of 52-byte records at its position. It waits for a
 * collider hit, spawns one explosion child, then hands the index to a second function pointer and
 * destroys itself. UnkCollisionFunc5_np3 moves the record that a global word points to, and on a
 * reported hit snaps its +6 and reverses its +12 value at half strength.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_np3
{
    /// <summary>
    /// Spawns A1&amp;255 children through AllocEntity_np3. A0 is the parent, A2's low byte goes to
    /// each child's +48, and A3 offsets the parent's +2 halfword. Three stack arguments give the +6
    /// offset, a base table index and a signed per-child step. A zero allocation result still uses
    /// up one pass, so fewer children than the count may appear. With the call from
    /// EntityOlroxDrool_np3 (count 1, A2 = 2, base index 3, step 0) one child sits at the parent's
    /// +2/+6 with +148 = 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionVariantsSpawner_np3(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        unchecked
        {
            // 64-byte frame; each callee-saved register stored here is reloaded before SP is
            // restored, so the caller sees them unchanged.
            c.SP -= 64;
            // SP+80, +84 and +88 lie past this frame in the caller's outgoing-argument area: they
            // are the caller's SP+16, +20 and +24, the fifth to seventh arguments under the o32
            // convention.
            c.V1 = ram.ReadU32(c.SP + 80);
            ram.WriteU32(c.SP + 36, c.S3);
            c.S3 = c.A0;
            ram.WriteU32(c.SP + 24, c.S0);
            c.S0 = 0;
            ram.WriteU32(c.SP + 40, c.S4);
            c.S4 = c.A1;
            ram.WriteU32(c.SP + 52, c.S7);
            ram.WriteU32(c.SP + 60, c.RA);
            ram.WriteU32(c.SP + 56, c.FP);
            ram.WriteU32(c.SP + 48, c.S6);
            ram.WriteU32(c.SP + 44, c.S5);
            ram.WriteU32(c.SP + 32, c.S2);
            ram.WriteU32(c.SP + 28, c.S1);
            c.V0 = ram.ReadU16(c.S3 + 6);
            // Only the low byte of the sixth argument is used as the base table index.
            c.S2 = ram.ReadU8(c.SP + 84);
            // FP holds the child +6 value, the same for every child of the batch.
            c.FP = c.V0 + c.V1;
            c.V0 = ram.ReadU16(c.S3 + 2);
            c.V1 = ram.ReadU32(c.SP + 88);
            c.A0 = c.V0 + c.A3;
            // The count is the unsigned low byte of A1, so it is 0–255 and the <= 0 test only
            // catches zero.
            c.V0 = c.S4 & 255;
            if ((int)c.V0 <= 0)
            {
                c.S7 = c.A2;
            }
            else
            {
                c.S7 = c.A2;
                // S5 is the start of the slot range given to AllocEntity_np3; the A1 passed below
                // is that start plus 6016.
                c.S5 = 2148007936u;
                c.S5 = c.S5 - 22184;
                // Shifting left 16 and then arithmetic right 16 sign-extends the seventh
                // argument's low half. For example, 0xFFF8 becomes -8, so with a parent +2 plus A3
                // of 100, three children land at 100, 92 and 84.
                c.V0 = c.V1 << 16;
                c.S6 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S5;
                    c.A1 = c.S5 + 6016;
                    // RA is set to the address the real call would return to; it is reloaded from
                    // the frame on exit.
                    c.RA = 2149320052u;
                    AllocEntity_np3(c, m);
                    c.A0 = c.V0;
                    // A zero result means no slot was free: the child fields are skipped, but the
                    // loop still counts this pass.
                    if (c.A0 == 0)
                    {
                        c.V0 = 20;
                    }
                    else
                    {
                        c.V0 = 20;
                        ram.WriteU16(c.A0 + 38, (ushort)c.V0);
                        c.V0 = 2149318656u;
                        c.V0 = c.V0 + 1804;
                        ram.WriteU32(c.A0 + 40, c.V0);
                        c.V0 = c.S7 & 255;
                        ram.WriteU16(c.A0 + 48, (ushort)c.V0);
                        // The byte at +148 records base index plus loop index.
                        // EntityExplosionVariants_np3 later scales it by 4 to pick a word from the
                        // table at +8156.
                        c.V0 = c.S2 + c.S0;
                        ram.WriteU8(c.A0 + 148, (byte)c.V0);
                        c.V0 = c.S2 + c.S0;
                        // Index times 2 addresses a halfword table at +8100 from the fixed base;
                        // with base index 3, the first child reads entry 3 and the next reads
                        // entry 4.
                        c.V0 = c.V0 << 1;
                        ram.WriteU16(c.A0 + 2, (ushort)c.S1);
                        ram.WriteU16(c.A0 + 6, (ushort)c.FP);
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V1 = ram.ReadU16(c.At + 8100);
                        c.V0 = 3;
                        ram.WriteU8(c.A0 + 25, (byte)c.V0);
                        ram.WriteU16(c.A0 + 26, (ushort)c.V1);
                        ram.WriteU16(c.A0 + 28, (ushort)c.V1);
                        // Each child's +36 is one more than the parent's.
                        c.V0 = ram.ReadU16(c.S3 + 36);
                        c.V0 = c.V0 + 1;
                        ram.WriteU16(c.A0 + 36, (ushort)c.V0);
                    }
                    c.S0 = c.S0 + 1;
                    c.V0 = c.S4 & 255;
                    c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0) break;
                    c.S1 = c.S1 + c.S6;
                }
                c.S1 = c.S1 + c.S6;
            }
            c.RA = ram.ReadU32(c.SP + 60);
            c.FP = ram.ReadU32(c.SP + 56);
            c.S7 = ram.ReadU32(c.SP + 52);
            c.S6 = ram.ReadU32(c.SP + 48);
            c.S5 = ram.ReadU32(c.SP + 44);
            c.S4 = ram.ReadU32(c.SP + 40);
            c.S3 = ram.ReadU32(c.SP + 36);
            c.S2 = ram.ReadU32(c.SP + 32);
            c.S1 = ram.ReadU32(c.SP + 28);
            c.S0 = ram.ReadU32(c.SP + 24);
            c.SP = c.SP + 64;
        }
    }
    /// <summary>
    /// Same allocation loop, simpler: A0 is the parent, A1&amp;255 the count and A3 the offset to
    /// the parent's +2. The fifth argument offsets +6 and the seventh is the signed step; the sixth
    /// slot is never read. Each child's +48 gets its loop index 0, 1, 2..., which
    /// EntityGreyPuff_np3 uses to pick its table entries.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGreyPuffSpawner_np3(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        unchecked
        {
            c.SP -= 56;
            // In this 56-byte frame, SP+72 and SP+80 are the caller's SP+16 and SP+24.
            c.V1 = ram.ReadU32(c.SP + 72);
            ram.WriteU32(c.SP + 32, c.S2);
            c.S2 = c.A0;
            ram.WriteU32(c.SP + 24, c.S0);
            ram.WriteU32(c.SP + 52, c.RA);
            ram.WriteU32(c.SP + 48, c.S6);
            ram.WriteU32(c.SP + 44, c.S5);
            ram.WriteU32(c.SP + 40, c.S4);
            ram.WriteU32(c.SP + 36, c.S3);
            ram.WriteU32(c.SP + 28, c.S1);
            c.V0 = ram.ReadU16(c.S2 + 6);
            c.S3 = c.A1;
            c.S6 = c.V0 + c.V1;
            c.V0 = ram.ReadU16(c.S2 + 2);
            c.V1 = ram.ReadU32(c.SP + 80);
            c.A0 = c.V0 + c.A3;
            c.V0 = c.S3 & 255;
            if ((int)c.V0 <= 0)
            {
                c.S0 = 0;
            }
            else
            {
                c.S0 = 0;
                c.S4 = 2148007936u;
                c.S4 = c.S4 - 22184;
                c.V0 = c.V1 << 16;
                c.S5 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S4;
                    c.A1 = c.S4 + 6016;
                    c.RA = 2149320340u;
                    AllocEntity_np3(c, m);
                    c.V1 = c.V0;
                    // As in the spawner above, a failed allocation still advances the loop index,
                    // so +48 values can skip numbers.
                    if (c.V1 == 0)
                    {
                        c.V0 = 21;
                    }
                    else
                    {
                        c.V0 = 21;
                        ram.WriteU16(c.V1 + 38, (ushort)c.V0);
                        c.V0 = 2149318656u;
                        c.V0 = c.V0 + 2044;
                        ram.WriteU32(c.V1 + 40, c.V0);
                        ram.WriteU16(c.V1 + 2, (ushort)c.S1);
                        ram.WriteU16(c.V1 + 6, (ushort)c.S6);
                        ram.WriteU16(c.V1 + 48, (ushort)c.S0);
                        c.V0 = ram.ReadU16(c.S2 + 36);
                        c.V0 = c.V0 + 1;
                        ram.WriteU16(c.V1 + 36, (ushort)c.V0);
                    }
                    c.S0 = c.S0 + 1;
                    c.V0 = c.S3 & 255;
                    c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0) break;
                    c.S1 = c.S1 + c.S5;
                }
                c.S1 = c.S1 + c.S5;
            }
            c.RA = ram.ReadU32(c.SP + 52);
            c.S6 = ram.ReadU32(c.SP + 48);
            c.S5 = ram.ReadU32(c.SP + 44);
            c.S4 = ram.ReadU32(c.SP + 40);
            c.S3 = ram.ReadU32(c.SP + 36);
            c.S2 = ram.ReadU32(c.SP + 32);
            c.S1 = ram.ReadU32(c.SP + 28);
            c.S0 = ram.ReadU32(c.SP + 24);
            c.SP = c.SP + 56;
        }
    }
    /// <summary>
    /// Per-call update for children of EntityExplosionVariantsSpawner_np3. The +44 halfword is zero
    /// only on the first call, which sets the child up from tables indexed by +148 and +48. Every
    /// later call advances the +82 counter, lowers +4 by +12, and ends the entity once the counter
    /// passes a limit chosen by +48.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionVariants_np3(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        unchecked
        {
            c.SP -= 24;
            c.A2 = c.A0;
            ram.WriteU32(c.SP + 16, c.RA);
            c.V0 = ram.ReadU16(c.A2 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 201326592u;
                c.A0 = c.A0 | 8192;
                c.V0 = ram.ReadU8(c.A2 + 148);
                c.V1 = ram.ReadU16(c.A2 + 44);
                // +148 times 4 selects a word from the table at +8156; that word becomes +12, the
                // amount subtracted from +4 on each later call.
                c.V0 = c.V0 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A1 = ram.ReadU32(c.At + 8156);
                c.V1 = c.V1 + 1;
                ram.WriteU32(c.A2 + 52, c.A0);
                c.A0 = ram.ReadU16(c.A2 + 48);
                c.V0 = 33173;
                ram.WriteU16(c.A2 + 22, (ushort)c.V0);
                c.V0 = 2;
                ram.WriteU16(c.A2 + 84, (ushort)c.V0);
                ram.WriteU32(c.A2 + 12, c.A1);
                // +48 is used unscaled here, so the table at +8180 holds bytes; the byte seeds the
                // +86 halfword.
                c.At = 2149056512u;
                c.At = c.At + c.A0;
                c.A0 = ram.ReadU8(c.At + 8180);
                c.V0 = 16;
                ram.WriteU8(c.A2 + 24, (byte)c.V0);
                // Storing +44 as 1 sends every later call into the update branch.
                ram.WriteU16(c.A2 + 44, (ushort)c.V1);
                ram.WriteU16(c.A2 + 86, (ushort)c.A0);
            }
            else
            {
                c.A0 = 201326592u;
                c.V0 = ram.ReadU16(c.A2 + 82);
                c.A0 = ram.ReadU32(c.A2 + 12);
                c.V0 = c.V0 + 1;
                ram.WriteU16(c.A2 + 82, (ushort)c.V0);
                c.V0 = ram.ReadU32(c.A2 + 4);
                c.V1 = ram.ReadU16(c.A2 + 82);
                // +4 drops by +12 with unsigned wraparound; for example, +12 = 0x8000 lowers +4 by
                // 0x8000 per call.
                c.V0 = c.V0 - c.A0;
                // +86 advances only when the new counter is even, i.e. once every two calls:
                // counter 1 no, 2 yes, 3 no, 4 yes.
                c.V1 = c.V1 & 1;
                if (c.V1 != 0)
                {
                    ram.WriteU32(c.A2 + 4, c.V0);
                }
                else
                {
                    ram.WriteU32(c.A2 + 4, c.V0);
                    c.V0 = ram.ReadU16(c.A2 + 86);
                    c.V0 = c.V0 + 1;
                    ram.WriteU16(c.A2 + 86, (ushort)c.V0);
                }
                c.V0 = ram.ReadU16(c.A2 + 48);
                // The counter is compared signed, and the limit (a halfword from the +8184 table,
                // indexed by +48 times 2) unsigned.
                c.V1 = (uint)(short)ram.ReadU16(c.A2 + 82);
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = ram.ReadU16(c.At + 8184);
                // The entity is destroyed only when the limit is strictly below the counter; a
                // limit of 10 ends it on the call where +82 becomes 11.
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = c.A2;
                    c.RA = 2149320684u;
                    DestroyEntity_np3(c, m);
                }
            }
            c.RA = ram.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
    /// <summary>
    /// Per-call update for children of EntityGreyPuffSpawner_np3. The first call (+44 zero) fills
    /// fixed fields and takes +26/+28 from the halfword table at +8116 and +12 from the word table
    /// at +8132, both indexed by the spawner's +48 loop index. Later calls repeat the +82, +4 and
    /// +86 logic of EntityExplosionVariants_np3 with a fixed limit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGreyPuff_np3(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        unchecked
        {
            c.SP -= 24;
            c.A1 = c.A0;
            ram.WriteU32(c.SP + 16, c.RA);
            c.V0 = ram.ReadU16(c.A1 + 44);
            if (c.V0 == 0)
            {
                c.V0 = 201326592u;
                c.V0 = c.V0 | 8192;
                ram.WriteU32(c.A1 + 52, c.V0);
                c.V0 = 33173;
                ram.WriteU16(c.A1 + 22, (ushort)c.V0);
                c.V0 = 5;
                ram.WriteU16(c.A1 + 84, (ushort)c.V0);
                c.V0 = 1;
                ram.WriteU16(c.A1 + 86, (ushort)c.V0);
                c.V0 = 16;
                ram.WriteU8(c.A1 + 24, (byte)c.V0);
                c.V0 = ram.ReadU16(c.A1 + 48);
                c.V1 = 3;
                ram.WriteU8(c.A1 + 25, (byte)c.V1);
                c.V1 = ram.ReadU16(c.A1 + 48);
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = ram.ReadU16(c.At + 8116);
                c.V1 = c.V1 << 2;
                ram.WriteU16(c.A1 + 26, (ushort)c.V0);
                ram.WriteU16(c.A1 + 28, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.A1 + 44);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V1 = ram.ReadU32(c.At + 8132);
                c.V0 = c.V0 + 1;
                // +44 was read back as zero, so it becomes 1 and the next call updates.
                ram.WriteU16(c.A1 + 44, (ushort)c.V0);
                ram.WriteU32(c.A1 + 12, c.V1);
            }
            else
            {
                c.V0 = 201326592u;
                c.V0 = ram.ReadU16(c.A1 + 82);
                c.A0 = ram.ReadU32(c.A1 + 12);
                c.V0 = c.V0 + 1;
                ram.WriteU16(c.A1 + 82, (ushort)c.V0);
                c.V0 = ram.ReadU32(c.A1 + 4);
                c.V1 = ram.ReadU16(c.A1 + 82);
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 & 1;
                if (c.V1 != 0)
                {
                    ram.WriteU32(c.A1 + 4, c.V0);
                }
                else
                {
                    ram.WriteU32(c.A1 + 4, c.V0);
                    c.V0 = ram.ReadU16(c.A1 + 86);
                    c.V0 = c.V0 + 1;
                    ram.WriteU16(c.A1 + 86, (ushort)c.V0);
                }
                c.V0 = ram.ReadU16(c.A1 + 82);
                // Signed test on the new counter: the entity is destroyed once +82 reaches 37 or
                // more, so if +82 starts at 0 it lasts 37 update calls.
                c.V0 = (uint)((int)(short)c.V0 < 37 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.A0 = c.A1;
                    c.RA = 2149320928u;
                    DestroyEntity_np3(c, m);
                }
            }
            c.RA = ram.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
    /// <summary>
    /// Two-step state machine on +44; any value other than 0 or 1 does nothing. Step 0 initialises
    /// the entity, gets a record index through a function pointer, and places each record of the
    /// linked chain at the entity's position. Step 1 handles the first record, either after a
    /// collider hit or while growing +4 by an accelerating +12, and ends once that record's +22
    /// passes the entity's +6.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityOlroxDrool_np3(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        unchecked
        {
            c.SP -= 56;
            ram.WriteU32(c.SP + 44, c.S1);
            c.S1 = c.A0;
            ram.WriteU32(c.SP + 48, c.RA);
            ram.WriteU32(c.SP + 40, c.S0);
            c.V1 = ram.ReadU16(c.S1 + 44);
            c.V0 = 1;
            if (c.V1 == 0)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2644;
                c.RA = 2149321012u;
                InitializeEntity_np3(c, m);
                c.A0 = 2;
                c.V0 = 2147745792u;
                c.V0 = ram.ReadU32(c.V0 - 14408);
                c.A1 = 1;
                c.RA = 2149321036u;
                // Calls through a function pointer read from a fixed global word, with A0 = 2 and
                // A1 = 1. The V0 result is treated as a signed 16-bit index.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                // A result of -1 leaves +100, +124 and +52 unwritten and walks no chain.
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    // The shifts and adds compute index × 52 (2a, 3a, 12a, 13a, 52a), so records
                    // are 52 bytes apart; index 2 gives offset 104 from the record base.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652;
                    c.S0 = c.V0 + c.V1;
                    c.V0 = ram.ReadU32(c.S1 + 52);
                    c.V1 = 8388608u;
                    // +100 keeps the raw index for the second function pointer in step 1; +124
                    // keeps the record pointer.
                    ram.WriteU32(c.S1 + 100, c.A0);
                    ram.WriteU16(c.S1 + 60, (ushort)0);
                    ram.WriteU32(c.S1 + 124, c.S0);
                    // Sets bit 23 (8388608) of the entity's +52 word and keeps the other bits.
                    c.V0 = c.V0 | c.V1;
                    ram.WriteU32(c.S1 + 52, c.V0);
                    if (c.S0 != 0)
                    {
                        c.A0 = 64;
                        c.A2 = 255;
                        c.A1 = 16;
                        // Walks the chain: each record's first word points to the next, and zero
                        // ends the walk. Each record gets the entity's +2 in +8 and +20, its +6 in
                        // +10 and +22, fixed bytes at +4 to +6 and +16 to +18, the mask 55 ORed
                        // into +50, and the entity's +36 plus 1 at +38.
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = ram.ReadU16(c.S1 + 2);
                            ram.WriteU16(c.S0 + 20, (ushort)c.V0);
                            ram.WriteU16(c.S0 + 8, (ushort)c.V0);
                            c.V0 = ram.ReadU16(c.S1 + 6);
                            ram.WriteU8(c.S0 + 4, (byte)c.A0);
                            ram.WriteU8(c.S0 + 16, (byte)0);
                            ram.WriteU8(c.S0 + 5, (byte)c.A0);
                            ram.WriteU8(c.S0 + 17, (byte)0);
                            ram.WriteU8(c.S0 + 6, (byte)c.A2);
                            ram.WriteU8(c.S0 + 18, (byte)c.A1);
                            ram.WriteU16(c.S0 + 22, (ushort)c.V0);
                            ram.WriteU16(c.S0 + 10, (ushort)c.V0);
                            c.V0 = ram.ReadU16(c.S0 + 50);
                            c.V1 = ram.ReadU16(c.S1 + 36);
                            c.V0 = c.V0 | 55;
                            c.V1 = c.V1 + 1;
                            ram.WriteU16(c.S0 + 50, (ushort)c.V0);
                            ram.WriteU16(c.S0 + 38, (ushort)c.V1);
                            c.S0 = ram.ReadU32(c.S0);
                        } while (c.S0 != 0);
                    }
                }
            }
            else if (c.V1 == c.V0)
            {
                // From here on, only the first record of the chain is read or changed.
                c.S0 = ram.ReadU32(c.S1 + 124);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8192;
                c.A1 = 0;
                c.RA = 2149321248u;
                // CheckColliderOffsets_np3 gets the fixed base plus 8192 and A1 = 0; only the low
                // byte of its result is tested.
                CheckColliderOffsets_np3(c, m);
                c.V0 = c.V0 & 255;
                if (c.V0 != 0)
                {
                    c.V0 = ram.ReadU16(c.S0 + 22);
                    c.V0 = c.V0 + 2;
                    ram.WriteU16(c.S0 + 22, (ushort)c.V0);
                    // +46 is a once-only latch: the spawn below runs on the first hit, after which
                    // the latch is set to 1.
                    c.V0 = ram.ReadU16(c.S1 + 46);
                    c.A0 = c.S1;
                    if (c.V0 == 0)
                    {
                        c.A1 = 1;
                        c.V0 = 3;
                        c.A2 = 2;
                        c.A3 = 0;
                        // Stack arguments: +6 offset 0, base index 3, step 0. With count 1, A2 = 2
                        // and A3 = 0, this yields one child at the entity's own position.
                        ram.WriteU32(c.SP + 16, 0);
                        ram.WriteU32(c.SP + 20, c.V0);
                        ram.WriteU32(c.SP + 24, 0);
                        c.RA = 2149321324u;
                        EntityExplosionVariantsSpawner_np3(c, m);
                        c.V0 = 1;
                        ram.WriteU16(c.S1 + 46, (ushort)c.V0);
                    }
                }
                else
                {
                    // Without a hit, +12 grows by 1024 and is then added to +4. From +12 = 0, +4
                    // rises by 1024, 2048, 3072... per call.
                    c.V0 = ram.ReadU32(c.S1 + 12);
                    c.V1 = ram.ReadU32(c.S1 + 4);
                    c.V0 = c.V0 + 1024;
                    c.V1 = c.V1 + c.V0;
                    ram.WriteU32(c.S1 + 12, c.V0);
                    ram.WriteU32(c.S1 + 4, c.V1);
                    c.V0 = (uint)(short)ram.ReadU16(c.S0 + 10);
                    c.V1 = (uint)(short)ram.ReadU16(c.S0 + 22);
                    c.A0 = c.V0;
                    // Keeps +22 within 8 of +10, which still holds the entity's +6 from the
                    // previous call. With +10 = 100 and +22 = 80 the gap is 20, so +22 becomes 92;
                    // a gap under 9 is left alone.
                    c.V0 = c.V0 - c.V1;
                    c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = c.A0 - 8;
                    }
                    else
                    {
                        c.V0 = c.A0 - 8;
                        ram.WriteU16(c.S0 + 22, (ushort)c.V0);
                    }
                }
                c.V0 = ram.ReadU16(c.S1 + 2);
                // +22 is read after the branches above, so the test sees this call's change.
                c.V1 = (uint)(short)ram.ReadU16(c.S0 + 22);
                ram.WriteU16(c.S0 + 8, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.S1 + 2);
                ram.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.S1 + 6);
                ram.WriteU16(c.S0 + 10, (ushort)c.V0);
                // Both values are compared as signed 16-bit; the entity ends when its +6 is below
                // the record's +22.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0)
                {
                    // The index saved at +100 in step 0 is passed to a second function pointer,
                    // read from another fixed global word, before the entity is destroyed.
                    c.A0 = ram.ReadU32(c.S1 + 100);
                    c.V0 = 2147745792u;
                    c.V0 = ram.ReadU32(c.V0 - 14412);
                    c.RA = 2149321472u;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = c.S1;
                    c.RA = 2149321480u;
                    DestroyEntity_np3(c, m);
                }
            }
            c.RA = ram.ReadU32(c.SP + 48);
            c.S1 = ram.ReadU32(c.SP + 44);
            c.S0 = ram.ReadU32(c.SP + 40);
            c.SP = c.SP + 56;
        }
    }
    /// <summary>
    /// Takes A0 as a pointer to two halfword offsets and returns 1 or 0 in V0. After
    /// FallEntity_np3, it adds +8 to +0 and +12 to +4 on the record that a fixed global word points
    /// to. A negative +12 returns 0 straight away. Otherwise the point (+2 plus the first offset,
    /// +6 plus the second) and a buffer at SP+16 go to a function pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc5_np3(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        unchecked
        {
            c.SP -= 64;
            ram.WriteU32(c.SP + 56, c.S0);
            ram.WriteU32(c.SP + 60, c.RA);
            c.S0 = c.A0;
            c.RA = 2149321524u;
            FallEntity_np3(c, m);
            c.A1 = 2147942400u;
            c.A1 = ram.ReadU32(c.A1 - 15432);
            c.V0 = ram.ReadU32(c.A1);
            c.V1 = ram.ReadU32(c.A1 + 8);
            c.V0 = c.V0 + c.V1;
            ram.WriteU32(c.A1, c.V0);
            c.V0 = ram.ReadU32(c.A1 + 4);
            c.V1 = ram.ReadU32(c.A1 + 12);
            c.A0 = ram.ReadU32(c.A1 + 12);
            c.V0 = c.V0 + c.V1;
            // The sign test uses +12 as read before the add, yet the summed +4 is stored on both
            // paths.
            if ((int)c.A0 < 0)
            {
                ram.WriteU32(c.A1 + 4, c.V0);
                c.V0 = 0;
            }
            else
            {
                ram.WriteU32(c.A1 + 4, c.V0);
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = ram.ReadU16(c.A1 + 2);
                c.A1 = ram.ReadU16(c.A1 + 6);
                c.V0 = ram.ReadU16(c.S0);
                c.V1 = ram.ReadU16(c.S0 + 2);
                c.A0 = c.A0 + c.V0;
                c.A1 = c.A1 + c.V1;
                // Each sum is sign-extended from 16 bits, so the passed coordinates wrap within
                // -32768..32767.
                c.A0 = c.A0 << 16;
                c.A1 = c.A1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = 2147745792u;
                c.V0 = ram.ReadU32(c.V0 - 14404);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149321644u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ram.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 1;
                // Only bit 0 of the first buffer word is tested; if it is clear, the record keeps
                // its summed values and 0 is returned.
                if (c.V0 == 0)
                {
                    c.V0 = 0;
                }
                else
                {
                    c.V0 = 0;
                    c.A0 = 2147942400u;
                    c.A0 = ram.ReadU32(c.A0 - 15432);
                    // The halfword at SP+40, buffer offset 24, is added to the record's +6.
                    c.A1 = ram.ReadU16(c.SP + 40);
                    c.V0 = ram.ReadU16(c.A0 + 6);
                    c.V1 = ram.ReadU32(c.A0 + 12);
                    c.V0 = c.V0 + c.A1;
                    // Negates +12 and halves it, adding the sign bit first so the result rounds
                    // toward zero: +12 = 5 gives -5, then (-5 + 1) >> 1 = -2.
                    c.V1 = 0u - c.V1;
                    ram.WriteU16(c.A0 + 6, (ushort)c.V0);
                    c.V0 = c.V1 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = 4294901760u;
                    // +12 is written either way. The result is 1 only when the new value is above
                    // -65536 (0xFFFF0000): +12 = 0x18000 gives -0xC000 and returns 1, while
                    // 0x30000 gives -0x18000 and returns 0.
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        ram.WriteU32(c.A0 + 12, c.V1);
                        c.V0 = 0;
                    }
                    else
                    {
                        ram.WriteU32(c.A0 + 12, c.V1);
                        c.V0 = 1;
                    }
                }
            }
            c.RA = ram.ReadU32(c.SP + 60);
            c.S0 = ram.ReadU32(c.SP + 56);
            c.SP = c.SP + 64;
        }
        return;
    }
}
