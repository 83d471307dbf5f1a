/*
 * Two per-frame entity update routines that work on a register context and a memory image. Each
 * keeps the entity address from A0 in S1 and switches on the halfword step at entity offset 44,
 * either setting the entity up (step 0) or advancing it (step 1). On setup both request an index
 * through an indirect call, destroy the entity if it returns -1, store the index at entity offset
 * 100 and use it to address 52-byte records in a table at a fixed address. The orb turns and
 * speeds up toward the entity at a fixed address, then writes corner values and bytes from a
 * per-frame table into its record. The blood routine fills twelve consecutive records with
 * randomized start values, then moves them with fixed-point sums while it counts down its own
 * lifetime.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_lib
    {
        /// <summary>
        /// Per-frame update for the entity passed in A0. Step 0 requests an index, initializes the
        /// entity and picks a starting heading; step 1 steers toward the entity at 2147942400 +
        /// 13272, moves, animates and refreshes its 52-byte record. Any other step only restores
        /// registers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySoulStealOrb_lib(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            // 32-byte frame: S1 and S0 are changed and RA is overwritten before calls, so their
            // incoming values are saved here and reloaded in the epilogue.
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 20u, c.S1);
            // S1 keeps the entity address for the whole method because A0 is reused as an argument
            // for every call.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.V1 = mem.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
                c.A0 = 4u;
                c.V0 = 2147745792u;
                // The callee address is loaded from a word in memory and resolved at run time by
                // Dispatcher.Call, with A0 = 4 and A1 = 1; its result comes back in V0.
                c.V0 = mem.ReadU32(c.V0 - 14408u);
                c.A1 = 1u;
                c.RA = 2149365036u;
                Dispatcher.Call(c, m, c.V0);
                // Shifting left then arithmetically right by 16 sign-extends the low halfword, so
                // 0xFFFF becomes -1 and matches the 4294967295 check below.
                c.V0 = c.V0 << 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                // On -1 the entity destroys itself instead of initializing.
                if (c.S0 == c.V0)
                {
                    c.A0 = c.S1;
                    c.RA = 2149365400u;
                    DestroyEntity_lib(c, m);
                }
                else
                {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 2060u;
                    c.RA = 2149365072u;
                    InitializeEntity_lib(c, m);
                    c.A0 = c.S1;
                    c.A1 = 2147942400u;
                    c.A1 = c.A1 + 13272u;
                    // The shift/add chain multiplies the index by 52: n+2n = 3n, then 12n, 13n,
                    // 52n; for example index 3 gives 156, so the halfword below lands at
                    // 2148007936 + 156 + 28702.
                    c.V0 = c.S0 << 1;
                    c.V0 = c.V0 + c.S0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 8u;
                    c.At = 2148007936u;
                    c.At = c.At + c.V0;
                    // Step 1 addresses the same record from 28652, where this field is offset 50.
                    mem.WriteU16(c.At + 28702u, (ushort)c.V1);
                    c.V0 = mem.ReadU32(c.S1 + 52u);
                    c.V1 = 8388608u;
                    // The index is kept at offset 100 so step 1 can recompute the record address
                    // each frame.
                    mem.WriteU32(c.S1 + 100u, c.S0);
                    mem.WriteU16(c.S1 + 84u, (ushort)0);
                    // Sets bit 23 (0x800000) in the flags word at offset 52, leaving the other
                    // bits as they were.
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S1 + 52u, c.V0);
                    c.RA = 2149365148u;
                    // A0 is still the entity and A1 the fixed-address entity; the returned angle
                    // is held in S0 for the heading offset below.
                    GetAngleBetweenEntities_lib(c, m);
                    c.S0 = c.V0;
                    c.V1 = (uint)(short)mem.ReadU16(c.S1 + 6u);
                    c.A0 = 2147942400u;
                    c.A0 = (uint)(short)mem.ReadU16(c.A0 + 13274u);
                    // A2 is 1 when the signed halfword at offset 6 is below 113; V1 is 1 when the
                    // halfword at offset 2 is below the other entity's halfword at 13274, its own
                    // offset 2.
                    c.A2 = (uint)((int)c.V1 < (int)113 ? 1 : 0);
                    c.V1 = (uint)(short)mem.ReadU16(c.S1 + 2u);
                    c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
                    // A1 ends as 1 exactly when both comparisons agree: a set V1 keeps A2, a clear
                    // V1 uses its inverse. For example, offset 2 lower and offset 6 at 200 gives
                    // V1 = 1, A2 = 0, so A1 = 0 and the add branch runs.
                    c.A1 = c.A2 ^ 1u;
                    if (c.V1 != 0u)
                    {
                        c.A1 = c.A2;
                    }
                    c.V0 = c.A1 & 65535u;
                    if (c.V0 != 0u)
                    {
                        // Subtracts one of eight halfwords from the table at 2149056512 + 10452,
                        // picked by the low three bits of Random_lib; the index is doubled because
                        // each entry is 2 bytes.
                        c.RA = 2149365212u;
                        Random_lib(c, m);
                        c.V0 = c.V0 & 7u;
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V0 = mem.ReadU16(c.At + 10452u);
                        c.V0 = c.S0 - c.V0;
                    }
                    else
                    {
                        // Same table lookup, but the entry is added to the angle, offsetting the
                        // heading the other way.
                        c.RA = 2149365248u;
                        Random_lib(c, m);
                        c.V0 = c.V0 & 7u;
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V0 = mem.ReadU16(c.At + 10452u);
                        c.V0 = c.V0 + c.S0;
                    }
                    // Offset 124 holds the heading; 128 starts at 1024 and 126 at 0, and step 1
                    // raises both each frame up to their limits.
                    mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
                    c.V0 = 1024u;
                    mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 126u, (ushort)0);
                    mem.WriteU16(c.S1 + 60u, (ushort)0);
                }
            }
            else
            {
                // Step 1; any other nonzero step falls through to the epilogue.
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V1 = 16u;
                    // Frame counter at 130: only on the frame it becomes exactly 16, compared as a
                    // sign-extended halfword, is the halfword at 60 set to 1.
                    c.V0 = mem.ReadU16(c.S1 + 130u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S1 + 130u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 == c.V1)
                    {
                        c.V0 = 1u;
                        mem.WriteU16(c.S1 + 60u, (ushort)c.V0);
                    }
                    else
                    {
                        c.V0 = 1u;
                    }
                    // A nonzero byte at 72 ends the orb: the fixed-address halfword at 2147942400
                    // + 12150 is set to 1, with 8 written next to it at 12152, only if it was
                    // still 0, and the entity is destroyed either way.
                    c.V0 = mem.ReadU8(c.S1 + 72u);
                    if (c.V0 != 0u)
                    {
                        c.V1 = 2147942400u;
                        c.V1 = c.V1 + 12150u;
                        c.V0 = mem.ReadU16(c.V1);
                        if (c.V0 == 0u)
                        {
                            c.V0 = 1u;
                            mem.WriteU16(c.V1, (ushort)c.V0);
                            c.V0 = 8u;
                            c.At = 2147942400u;
                            mem.WriteU16(c.At + 12152u, (ushort)c.V0);
                        }
                        else
                        {
                            c.V0 = 1u;
                        }
                        c.A0 = c.S1;
                        c.RA = 2149365400u;
                        DestroyEntity_lib(c, m);
                    }
                    else
                    {
                        // While the signed halfword at 26 is below 256, the halfword at 28 grows
                        // by 16 and 26 receives the same new value, so with both at 240 they
                        // become 256 and growth stops.
                        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 26u);
                        c.V0 = (uint)((int)c.V0 < (int)256 ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU16(c.S1 + 28u);
                            c.V0 = c.V0 + 16u;
                            mem.WriteU16(c.S1 + 28u, (ushort)c.V0);
                            mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
                        }
                        // Offset 126 climbs by 2 up to 512 and offset 128 by 4 up to 2048, using
                        // unsigned compares; from their setup values of 0 and 1024 each takes 256
                        // frames.
                        c.V0 = mem.ReadU16(c.S1 + 126u);
                        c.V0 = (uint)(c.V0 < 512u ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU16(c.S1 + 126u);
                            c.V0 = c.V0 + 2u;
                            mem.WriteU16(c.S1 + 126u, (ushort)c.V0);
                        }
                        c.V0 = mem.ReadU16(c.S1 + 128u);
                        c.V0 = (uint)(c.V0 < 2048u ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU16(c.S1 + 128u);
                            c.V0 = c.V0 + 4u;
                            mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
                        }
                        c.A1 = 2147942400u;
                        c.A1 = c.A1 + 13272u;
                        c.A0 = c.S1;
                        c.RA = 2149365536u;
                        GetAngleBetweenEntities_lib(c, m);
                        // GetNormalizedAngle gets offset 126 in A0, the current heading in A1 and
                        // the fresh target angle in A2; its result replaces the heading at 124.
                        c.A0 = mem.ReadU16(c.S1 + 126u);
                        c.A1 = mem.ReadU16(c.S1 + 124u);
                        c.A2 = c.V0 & 65535u;
                        c.RA = 2149365552u;
                        GetNormalizedAngle_lib(c, m);
                        // UnkEntityFunc0 receives the new heading in A0 and the value at 128 in
                        // A1; MoveEntity follows with the entity in A0.
                        c.A1 = mem.ReadU16(c.S1 + 128u);
                        c.A0 = c.V0 & 65535u;
                        mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
                        c.RA = 2149365568u;
                        UnkEntityFunc0_lib(c, m);
                        c.A0 = c.S1;
                        c.RA = 2149365576u;
                        MoveEntity_lib(c, m);
                        // AnimateEntity gets the table at 2149056512 + 10564 in A0 and the entity
                        // in A1; S0 is set to the record start, 2148007936 + 28652 + 52 × index,
                        // before the call and used after it.
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 10564u;
                        c.V1 = mem.ReadU32(c.S1 + 100u);
                        c.A1 = c.S1;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.S0 = c.V0 + c.V1;
                        c.RA = 2149365628u;
                        AnimateEntity_lib(c, m);
                        // Fixed values 24 and 404 are written to record offsets 26 and 14 every
                        // frame.
                        c.V0 = 24u;
                        mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
                        c.V0 = 404u;
                        mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
                        // Picks an eight-halfword entry in the table at 2149056512 + 10468 from
                        // the halfword n at entity offset 86: the byte offset is ((8n − 8) &
                        // 0xFFFF) × 2, so n = 1 gives the first entry and n = 3 gives byte 32.
                        c.V0 = mem.ReadU16(c.S1 + 86u);
                        c.V1 = 2149056512u;
                        c.V1 = c.V1 + 10468u;
                        c.V0 = c.V0 << 3;
                        c.V0 = c.V0 - 8u;
                        c.V0 = c.V0 & 65535u;
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.V1;
                        // The first two entries are added to the entity's halfwords at 2 and 6;
                        // the next two are added to those sums, giving a second corner. Each
                        // result is stored at two record offsets: 32/8, 22/10, 44/20, 46/34.
                        c.V1 = mem.ReadU16(c.S1 + 2u);
                        c.A0 = mem.ReadU16(c.V0);
                        c.V0 = c.V0 + 2u;
                        c.V1 = c.V1 + c.A0;
                        mem.WriteU16(c.S0 + 32u, (ushort)c.V1);
                        mem.WriteU16(c.S0 + 8u, (ushort)c.V1);
                        c.V1 = mem.ReadU16(c.S1 + 6u);
                        c.A0 = mem.ReadU16(c.V0);
                        c.V0 = c.V0 + 2u;
                        c.V1 = c.V1 + c.A0;
                        mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
                        mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
                        c.V1 = mem.ReadU16(c.S0 + 8u);
                        c.A0 = mem.ReadU16(c.V0);
                        c.V0 = c.V0 + 2u;
                        c.V1 = c.V1 + c.A0;
                        mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
                        mem.WriteU16(c.S0 + 20u, (ushort)c.V1);
                        c.V1 = mem.ReadU16(c.S0 + 10u);
                        c.A0 = mem.ReadU16(c.V0);
                        c.V0 = c.V0 + 2u;
                        c.V1 = c.V1 + c.A0;
                        mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
                        mem.WriteU16(c.S0 + 34u, (ushort)c.V1);
                        // The last four entries are read as single bytes at the start of each
                        // two-byte entry and copied into the byte pairs 36/12, 25/13, 48/24 and
                        // 49/37.
                        c.V1 = mem.ReadU8(c.V0);
                        c.V0 = c.V0 + 2u;
                        mem.WriteU8(c.S0 + 36u, (byte)c.V1);
                        mem.WriteU8(c.S0 + 12u, (byte)c.V1);
                        c.V1 = mem.ReadU8(c.V0);
                        c.V0 = c.V0 + 2u;
                        mem.WriteU8(c.S0 + 25u, (byte)c.V1);
                        mem.WriteU8(c.S0 + 13u, (byte)c.V1);
                        c.V1 = mem.ReadU8(c.V0);
                        mem.WriteU8(c.S0 + 48u, (byte)c.V1);
                        mem.WriteU8(c.S0 + 24u, (byte)c.V1);
                        c.V0 = mem.ReadU8(c.V0 + 2u);
                        mem.WriteU8(c.S0 + 49u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 37u, (byte)c.V0);
                        // Entity offset 36 is copied to record offset 38, and record offset 50 is
                        // cleared every frame, replacing the 8 written at setup.
                        c.V0 = mem.ReadU16(c.S1 + 36u);
                        mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 50u, (ushort)0);
                    }
                }
                else
                {
                    c.V1 = 16u;
                }
            }
            // Epilogue: reloads the saved registers and releases the 32-byte frame.
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Per-frame update for an entity in A0 that owns twelve consecutive 52-byte records. Step
        /// 0 requests an index, fills the records with randomized start values and sets the
        /// entity's own motion; step 1 counts a lifetime down at offset 124, optionally moves the
        /// entity and advances every record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityEnemyBlood_lib(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            // 40-byte frame saving S0–S4 and RA, all of which this method changes.
            c.SP = c.SP - 40u;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 36u, c.RA);
            mem.WriteU32(c.SP + 32u, c.S4);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.V1 = mem.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
                c.A0 = 17u;
                c.V0 = 2147745792u;
                // Indirect call with A0 = 17 and A1 = 12, the same count as the record loop below;
                // a sign-extended result of -1 destroys the entity.
                c.V0 = mem.ReadU32(c.V0 - 14368u);
                c.A1 = 12u;
                c.RA = 2149365964u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S2 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.S2 == c.V0)
                {
                    c.A0 = c.S1;
                    c.RA = 2149366480u;
                    DestroyEntity_lib(c, m);
                }
                else
                {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 2060u;
                    c.S3 = 768u;
                    c.RA = 2149366000u;
                    InitializeEntity_lib(c, m);
                    // S0 = 2148007936 + 28702 + 52 × index, 50 bytes past the record start. The
                    // loop writes through negative offsets, so 4294967254 (−42) is record offset
                    // 8, 4294967262 (−34) is offset 16, and S0 + 0 is offset 50.
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 + 28702u;
                    c.V0 = c.S2 << 1;
                    c.V0 = c.V0 + c.S2;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S2;
                    mem.WriteU32(c.S1 + 100u, c.S2);
                    // S2 counts the twelve records; S3 starts at 768 and drops by 64 per record,
                    // so the first record uses 768 and the last 64.
                    c.S2 = 12u;
                    c.V0 = c.V0 << 2;
                    c.S0 = c.V0 + c.A0;
                    // The halfword at entity offset 48 chooses between the two ranges of A0 below
                    // and sets the sign of the entity's own motion after the loop.
                    c.S4 = mem.ReadU16(c.S1 + 48u);
                    c.V0 = 1u;
                    mem.WriteU16(c.S1 + 60u, (ushort)c.V0);
                    // Lifetime 48 at 124; halfword 60 = 1 enables movement in step 1; byte 71 = 8,
                    // byte 70 = 0 and halfword 36 = 192, which is later copied into each record's
                    // offset 38.
                    c.V0 = 48u;
                    mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
                    c.V0 = 8u;
                    mem.WriteU8(c.S1 + 71u, (byte)c.V0);
                    c.V0 = 192u;
                    mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
                    c.V0 = mem.ReadU32(c.S1 + 52u);
                    c.V1 = 8388608u;
                    mem.WriteU16(c.S1 + 84u, (ushort)0);
                    mem.WriteU8(c.S1 + 70u, (byte)0);
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S1 + 52u, c.V0);
                    while (true)
                    {
                        // Each record starts near the entity: (Random_lib & 7) − 5 ranges from −5
                        // to +2 and is added to the entity's halfwords at 2 and 6, giving record
                        // offsets 8 and 10.
                        Interrupts.Poll(c, m);
                        c.RA = 2149366108u;
                        Random_lib(c, m);
                        c.V0 = c.V0 & 7u;
                        c.V1 = mem.ReadU16(c.S1 + 2u);
                        c.V0 = c.V0 - 5u;
                        c.V1 = c.V1 + c.V0;
                        mem.WriteU16(c.S0 + 4294967254u, (ushort)c.V1);
                        c.RA = 2149366132u;
                        Random_lib(c, m);
                        c.V1 = 4u;
                        c.V0 = c.V0 & 7u;
                        c.A0 = mem.ReadU16(c.S1 + 6u);
                        c.V0 = c.V0 - 5u;
                        // The words at record offsets 16 and 20 are zeroed because step 1
                        // accumulates sums there; bytes 12 and 13 start at 4.
                        mem.WriteU32(c.S0 + 4294967262u, 0u);
                        mem.WriteU32(c.S0 + 4294967266u, 0u);
                        mem.WriteU8(c.S0 + 4294967258u, (byte)c.V1);
                        mem.WriteU8(c.S0 + 4294967259u, (byte)c.V1);
                        c.A0 = c.A0 + c.V0;
                        mem.WriteU16(c.S0 + 4294967256u, (ushort)c.A0);
                        // With offset 48 nonzero, A0 is S3 + 3264 (4032 down to 3328 across the
                        // records); otherwise it is 2880 − S3 (2112 up to 2816). Random_lib runs
                        // in both arms because its value supplies A1 after the branch.
                        if (c.S4 != 0u)
                        {
                            c.RA = 2149366184u;
                            Random_lib(c, m);
                            c.A0 = c.S3 + 3264u;
                        }
                        else
                        {
                            c.RA = 2149366200u;
                            Random_lib(c, m);
                            c.A0 = 2880u;
                            c.A0 = c.A0 - c.S3;
                        }
                        // A1 = (Random_lib & 15) × 16 + 384, from 384 to 624 in steps of 16.
                        c.V0 = c.V0 & 15u;
                        c.V0 = c.V0 << 4;
                        c.A1 = c.V0 + 384u;
                        c.RA = 2149366224u;
                        UnkEntityFunc0_lib(c, m);
                        // The entity's words at offsets 8 and 12, read after UnkEntityFunc0,
                        // become the record's pair at offsets 24 and 28, which step 1 adds into
                        // the coordinates.
                        c.V0 = mem.ReadU32(c.S1 + 8u);
                        mem.WriteU32(c.S0 + 4294967270u, c.V0);
                        c.V0 = mem.ReadU32(c.S1 + 12u);
                        c.A0 = mem.ReadU32(c.S0 + 4294967270u);
                        mem.WriteU32(c.S0 + 4294967274u, c.V0);
                        // Adding 63 to a negative value before the arithmetic shift by 6 makes it
                        // a division by 64 that rounds toward zero. The negated quotient goes to
                        // record offset 40, so the word at 24 moves toward zero by a fixed step;
                        // for example, 640 stores −10.
                        if ((int)c.A0 < 0)
                        {
                            c.A0 = c.A0 + 63u;
                        }
                        // 715784192 | 43691 is 0x2AAAAAAB. The high word of the signed product,
                        // shifted right 3 and corrected by subtracting x >> 31, divides offset 28
                        // by 48 rounding toward zero. Offset 44 gets 3072 minus that, so 4800
                        // gives 100 and stores 2972.
                        c.V0 = 715784192u;
                        c.V1 = mem.ReadU32(c.S0 + 4294967274u);
                        c.V0 = c.V0 | 43691u;
                        long t0 = (long)(int)c.V1 * (long)(int)c.V0;
                        c.LO = (uint)t0;
                        c.HI = (uint)(t0 >> 32);
                        c.S3 = c.S3 - 64u;
                        c.S2 = c.S2 - 1u;
                        c.V0 = (uint)((int)c.A0 >> 6);
                        c.V0 = 0u - c.V0;
                        c.V1 = (uint)((int)c.V1 >> 31);
                        mem.WriteU32(c.S0 + 4294967286u, c.V0);
                        c.V0 = c.HI;
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V0 = c.V0 - c.V1;
                        c.V0 = 0u - c.V0;
                        c.V0 = c.V0 + 3072u;
                        mem.WriteU32(c.S0 + 4294967290u, c.V0);
                        c.RA = 2149366328u;
                        // Record offsets 32 and 34 both get (Random_lib & 7) + 7, from 7 to 14; 34
                        // is the reload value for the countdown at 32 in step 1.
                        Random_lib(c, m);
                        c.V0 = c.V0 & 7u;
                        c.V0 = c.V0 + 7u;
                        mem.WriteU16(c.S0 + 4294967280u, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 4294967278u, (ushort)c.V0);
                        // Bytes 4, 5 and 6 get 128, 0 and 16; halfword 50 gets 2, and halfword 38
                        // copies entity offset 36.
                        c.V0 = 128u;
                        mem.WriteU8(c.S0 + 4294967250u, (byte)c.V0);
                        c.V0 = 16u;
                        mem.WriteU8(c.S0 + 4294967252u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 4294967251u, (byte)0);
                        c.V1 = mem.ReadU16(c.S1 + 36u);
                        c.V0 = 2u;
                        mem.WriteU16(c.S0 + 0u, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 4294967284u, (ushort)c.V1);
                        // S0 moves to the next 52-byte record only when more remain.
                        if (c.S2 == 0u)
                        {
                            break;
                        }
                        c.S0 = c.S0 + 52u;
                    }
                    // When offset 48 is nonzero, the entity's word at 8 becomes 81920 (0x14000)
                    // and 128 becomes −512; otherwise 8 becomes −81920 and 128 becomes 512. Word
                    // 12 is cleared either way. Each moving frame adds 128 to 8, so the magnitude
                    // shrinks by 512 per frame.
                    c.V0 = 65536u;
                    if (c.S4 == 0u)
                    {
                        c.V0 = 4294836224u;
                        c.V0 = c.V0 | 49152u;
                        mem.WriteU32(c.S1 + 8u, c.V0);
                        c.V0 = 512u;
                    }
                    else
                    {
                        c.V0 = c.V0 | 16384u;
                        mem.WriteU32(c.S1 + 8u, c.V0);
                        c.V0 = 4294966784u;
                    }
                    mem.WriteU32(c.S1 + 128u, c.V0);
                    mem.WriteU32(c.S1 + 12u, 0u);
                }
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    // Lifetime countdown: the entity is destroyed on the call where 124 reaches 0,
                    // which is the 48th step-1 call after setup.
                    c.V0 = mem.ReadU16(c.S1 + 124u);
                    c.V0 = c.V0 - 1u;
                    mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
                    c.V0 = c.V0 & 65535u;
                    if (c.V0 == 0u)
                    {
                        c.A0 = c.S1;
                        c.RA = 2149366480u;
                        DestroyEntity_lib(c, m);
                    }
                    else
                    {
                        // Movement runs only while halfword 60 is nonzero and bit 25 (0x2000000)
                        // of the word at 2147942400 + 12076 is set. A clear bit zeroes 60, and
                        // this method sets 60 again only at setup.
                        c.V0 = mem.ReadU16(c.S1 + 60u);
                        c.V1 = 33554432u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = 2147942400u;
                            c.V0 = mem.ReadU32(c.V0 + 12076u);
                            c.V0 = c.V0 & c.V1;
                            c.A0 = c.S1;
                            if (c.V0 == 0u)
                            {
                                mem.WriteU16(c.S1 + 60u, (ushort)0);
                            }
                            else
                            {
                                // Adds word 128 to word 8, calls MoveEntity and measures the
                                // change in the halfword at offset 2; the sign test on the
                                // difference shifted left 16 takes the absolute value of its low
                                // 16 bits.
                                c.V0 = mem.ReadU32(c.S1 + 8u);
                                c.V1 = mem.ReadU32(c.S1 + 128u);
                                c.S0 = mem.ReadU16(c.S1 + 2u);
                                c.V0 = c.V0 + c.V1;
                                mem.WriteU32(c.S1 + 8u, c.V0);
                                c.RA = 2149366552u;
                                MoveEntity_lib(c, m);
                                c.V0 = mem.ReadU16(c.S1 + 2u);
                                c.V1 = c.S0 - c.V0;
                                c.V0 = c.V1 << 16;
                                c.S0 = c.V1;
                                if ((int)c.V0 < 0)
                                {
                                    c.S0 = 0u - c.V1;
                                }
                                // While 124 is at least 17, the absolute change accumulates in
                                // halfword 126, and bytes 70 and 71 follow as 126/2 and 126/4 + 8
                                // (126 = 40 gives 20 and 18). At 16 or below, movement is turned
                                // off by zeroing 60.
                                c.V0 = mem.ReadU16(c.S1 + 124u);
                                c.V0 = (uint)(c.V0 < 17u ? 1 : 0);
                                if (c.V0 == 0u)
                                {
                                    c.V0 = mem.ReadU16(c.S1 + 126u);
                                    c.V0 = c.S0 + c.V0;
                                    mem.WriteU16(c.S1 + 126u, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.S1 + 126u);
                                    c.V1 = mem.ReadU16(c.S1 + 126u);
                                    c.V0 = c.V0 >> 1;
                                    c.V1 = c.V1 >> 2;
                                    c.V1 = c.V1 + 8u;
                                    mem.WriteU8(c.S1 + 70u, (byte)c.V0);
                                    mem.WriteU8(c.S1 + 71u, (byte)c.V1);
                                }
                                else
                                {
                                    mem.WriteU16(c.S1 + 60u, (ushort)0);
                                }
                                // A nonzero byte at 72 stops movement and increments the word at
                                // 2147942400 + 12080. If the halfword at 12150 is still 0, it is
                                // set to 1, 12152 is set to 8, and a function loaded from memory
                                // is called with A0 = 60 and A1 = 4; a nonzero result doubles
                                // 12152 to 16.
                                c.V0 = mem.ReadU8(c.S1 + 72u);
                                if (c.V0 != 0u)
                                {
                                    c.V1 = 2147942400u;
                                    c.V1 = c.V1 + 12150u;
                                    c.V0 = mem.ReadU16(c.V1);
                                    c.A0 = 60u;
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = 1u;
                                        mem.WriteU16(c.V1, (ushort)c.V0);
                                        c.V1 = 2147745792u;
                                        c.V1 = mem.ReadU32(c.V1 - 14236u);
                                        c.V0 = 8u;
                                        c.At = 2147942400u;
                                        mem.WriteU16(c.At + 12152u, (ushort)c.V0);
                                        c.A1 = 4u;
                                        c.RA = 2149366728u;
                                        Dispatcher.Call(c, m, c.V1);
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = 2147942400u;
                                            c.V0 = mem.ReadU16(c.V0 + 12152u);
                                            c.V0 = c.V0 << 1;
                                            c.At = 2147942400u;
                                            mem.WriteU16(c.At + 12152u, (ushort)c.V0);
                                        }
                                    }
                                    c.V1 = 2147942400u;
                                    c.V1 = c.V1 + 12080u;
                                    c.V0 = mem.ReadU32(c.V1);
                                    c.V0 = c.V0 + 1u;
                                    mem.WriteU32(c.V1, c.V0);
                                    mem.WriteU16(c.S1 + 60u, (ushort)0);
                                }
                            }
                        }
                        // A2 = 2148007936 + 28684 + 52 × index, which is record offset 32; the
                        // loop reaches the other fields at fixed distances, so A2 − 24 is offset 8
                        // and A2 + 8 is offset 40.
                        c.A0 = 2148007936u;
                        c.A0 = c.A0 + 28684u;
                        c.V1 = mem.ReadU32(c.S1 + 100u);
                        c.S2 = 12u;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.A2 = c.V0 + c.A0;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            // For each record, offset 40 is added to 24 and 44 to 28, then 24 to
                            // the word at 16 and 28 to the word at 20. The halfwords at 18 and 22
                            // lie inside those words: writing the coordinates from 8 and 10 there
                            // first and reading them back after the adds carries the sums into
                            // offsets 8 and 10, while the other halves keep the remainder.
                            c.V0 = mem.ReadU16(c.A2 - 24u);
                            c.V1 = mem.ReadU16(c.A2 - 22u);
                            c.A0 = mem.ReadU32(c.A2 + 8u);
                            c.A1 = mem.ReadU32(c.A2 + 12u);
                            mem.WriteU16(c.A2 - 14u, (ushort)c.V0);
                            c.V0 = mem.ReadU32(c.A2 - 8u);
                            mem.WriteU16(c.A2 - 10u, (ushort)c.V1);
                            c.V1 = mem.ReadU32(c.A2 - 4u);
                            c.V0 = c.V0 + c.A0;
                            mem.WriteU32(c.A2 - 8u, c.V0);
                            c.V0 = mem.ReadU32(c.A2 - 16u);
                            c.A0 = mem.ReadU32(c.A2 - 8u);
                            c.V1 = c.V1 + c.A1;
                            mem.WriteU32(c.A2 - 4u, c.V1);
                            c.V1 = mem.ReadU32(c.A2 - 12u);
                            c.A1 = mem.ReadU32(c.A2 - 4u);
                            c.V0 = c.V0 + c.A0;
                            mem.WriteU32(c.A2 - 16u, c.V0);
                            c.A0 = mem.ReadU16(c.A2 - 14u);
                            c.V0 = mem.ReadU16(c.A2);
                            c.V1 = c.V1 + c.A1;
                            mem.WriteU32(c.A2 - 12u, c.V1);
                            c.V1 = mem.ReadU16(c.A2 - 10u);
                            // Halfword 32 counts down. When its low 16 bits reach 0 and byte 12 is
                            // nonzero, bytes 12 and 13 drop by one (adding 255 is a byte
                            // decrement) and 32 reloads from 34. On even results of byte 12,
                            // offsets 8 and 10 each grow by 1; starting from 4, that happens at 2
                            // and at 0.
                            c.V0 = c.V0 - 1u;
                            mem.WriteU16(c.A2, (ushort)c.V0);
                            c.V0 = c.V0 << 16;
                            mem.WriteU16(c.A2 - 24u, (ushort)c.A0);
                            mem.WriteU16(c.A2 - 22u, (ushort)c.V1);
                            if (c.V0 == 0u)
                            {
                                c.V0 = mem.ReadU8(c.A2 - 20u);
                                if (c.V0 != 0u)
                                {
                                    c.V0 = mem.ReadU8(c.A2 - 19u);
                                    c.V1 = mem.ReadU8(c.A2 - 20u);
                                    c.V0 = c.V0 - 1u;
                                    c.V1 = c.V1 + 255u;
                                    mem.WriteU8(c.A2 - 20u, (byte)c.V1);
                                    c.V1 = c.V1 & 1u;
                                    mem.WriteU8(c.A2 - 19u, (byte)c.V0);
                                    if (c.V1 == 0u)
                                    {
                                        c.V0 = mem.ReadU16(c.A2 - 24u);
                                        c.V1 = mem.ReadU16(c.A2 - 22u);
                                        c.V0 = c.V0 + 1u;
                                        c.V1 = c.V1 + 1u;
                                        mem.WriteU16(c.A2 - 24u, (ushort)c.V0);
                                        mem.WriteU16(c.A2 - 22u, (ushort)c.V1);
                                    }
                                    c.V0 = mem.ReadU16(c.A2 + 2u);
                                    mem.WriteU16(c.A2, (ushort)c.V0);
                                }
                            }
                            // S2 again counts twelve records, and A2 steps 52 bytes between them.
                            c.S2 = c.S2 - 1u;
                            if (c.S2 == 0u)
                            {
                                break;
                            }
                            c.A2 = c.A2 + 52u;
                        }
                        c.A2 = c.A2 + 52u;
                    }
                }
            }
            // Epilogue: restores S0–S4 and RA and releases the 40-byte frame.
            c.RA = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }
    }
}
