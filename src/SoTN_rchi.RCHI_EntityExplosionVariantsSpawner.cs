/*
 * Spawns and runs short-lived child entities and updates a shared motion record, all through the
 * register context c and memory m: arguments arrive in A0–A3 and the caller's stack slots, results
 * leave in V0, and each routine saves the S registers, FP and RA it overwrites in its own stack
 * frame and restores them before returning. The two spawner loops get children from
 * RCHI_AllocEntity, place them relative to a source entity and stamp fixed values plus a table
 * index at 0x30 (and 0x94 for explosions). RCHI_EntityExplosionVariants and RCHI_EntityGreyPuff
 * set themselves up from those indexes while 0x2C is 0, then count calls at 0x52 until they
 * destroy themselves. RCHI_EntityOlroxDrool spawns one explosion variant through the spawner on
 * its first collision hit. RCHI_UnkCollisionFunc5 advances the record reached through 0x8006C3B8,
 * probes at its position and returns 1 or 0 in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rchi
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_EntityExplosionVariantsSpawner(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Reserves a 0x40-byte frame; the matching += 0x40 at the end must stay paired with
            // it, because the saved-register slots at 0x18–0x3C and the stack-argument offsets
            // below are all relative to this SP.
            c.SP -= 0x40u;
            // SP+0x50 lies past the 0x40 frame, so it is the caller's first stack argument slot
            // (caller SP+0x10): a value added to the source's 0x6 halfword for every child.
            c.V1 = mem.ReadU32(c.SP + (uint)(0x50));
            mem.WriteU32(c.SP + (uint)(0x24), c.S3);
            // S3 keeps the source entity pointer across the RCHI_AllocEntity calls, which reuse
            // A0.
            c.S3 = c.A0;
            mem.WriteU32(c.SP + (uint)(0x18), c.S0);
            c.S0 = 0u;
            mem.WriteU32(c.SP + (uint)(0x28), c.S4);
            c.S4 = c.A1;
            mem.WriteU32(c.SP + (uint)(0x34), c.S7);
            mem.WriteU32(c.SP + (uint)(0x3C), c.RA);
            mem.WriteU32(c.SP + (uint)(0x38), c.FP);
            mem.WriteU32(c.SP + (uint)(0x30), c.S6);
            mem.WriteU32(c.SP + (uint)(0x2C), c.S5);
            mem.WriteU32(c.SP + (uint)(0x20), c.S2);
            mem.WriteU32(c.SP + (uint)(0x1C), c.S1);
            c.V0 = mem.ReadU16(c.S3 + (uint)(0x6));
            // Second stack argument (caller SP+0x14), read as one byte: the starting index written
            // to each child's 0x94 and used to pick a table halfword; RCHI_EntityOlroxDrool passes
            // 3.
            c.S2 = mem.ReadU8(c.SP + (uint)(0x54));
            c.FP = unchecked(c.V0 + c.V1);
            c.V0 = mem.ReadU16(c.S3 + (uint)(0x2));
            // Third stack argument (caller SP+0x18): only its low 16 bits are used, sign-extended,
            // as the step added to S1 between children.
            c.V1 = mem.ReadU32(c.SP + (uint)(0x58));
            // The first child's 0x2 value is the source's 0x2 plus A3; S1 carries it and advances
            // by the step after each child.
            c.A0 = unchecked(c.V0 + c.A3);
            c.V0 = c.S4 & 0xFFu;
            // The count is A1's low byte, 0..255, so this test skips the loop only when it is
            // zero, and a zero count creates nothing.
            if ((int)(c.V0) <= (int)(0x0))
            {
                c.S7 = c.A2;
            }
            else
            {
                c.S7 = c.A2;
                // S5 is 0x80080000 - 0x56A8 = 0x8007A958; it and S5 + 0x1780 = 0x8007C0D8 are the
                // two addresses passed to RCHI_AllocEntity on every iteration.
                c.S5 = 0x80080000u;
                c.S5 = unchecked(c.S5 - 0x56A8u);
                c.V0 = c.V1 << 16;
                // The left shift followed by an arithmetic right shift sign-extends the low 16
                // bits, so a step argument of 0x0000FFF0 becomes -16.
                c.S6 = (uint)((int)(c.V0) >> 16);
                c.S1 = c.A0;
                
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S5;
                    c.A1 = unchecked(c.S5 + 0x1780u);
                    // RA is set to a fixed return value before each call, matching what the callee
                    // saves into and restores from its own frame.
                    c.RA = 0x801A20ACu;
                    RCHI_AllocEntity(c, m);
                    c.A0 = c.V0;
                    // A zero result means no entity was allocated: that child is skipped, but the
                    // counter and S1 still advance, so later children keep their spacing.
                    if (c.A0 == 0x0u)
                    {
                        c.V0 = 0x14u;
                    }
                    else
                    {
                        c.V0 = 0x14u;
                        // Child setup stores 0x14 at 0x26, the fixed value 0x801A2244 at 0x28 and
                        // A2's low byte at 0x30, which RCHI_EntityExplosionVariants later uses to
                        // index its 0x801812C4 and 0x801812C8 tables.
                        mem.WriteU16(c.A0 + (uint)(0x26), (ushort)(c.V0));
                        c.V0 = 0x801A0000u;
                        c.V0 = unchecked(c.V0 + 0x2244u);
                        mem.WriteU32(c.A0 + (uint)(0x28), c.V0);
                        c.V0 = c.S7 & 0xFFu;
                        mem.WriteU16(c.A0 + (uint)(0x30), (ushort)(c.V0));
                        // The byte at 0x94 is the start index plus the loop counter;
                        // RCHI_EntityExplosionVariants uses it to pick a word from its 0x801812AC
                        // table.
                        c.V0 = unchecked(c.S2 + c.S0);
                        mem.WriteU8(c.A0 + (uint)(0x94), (byte)(c.V0));
                        c.V0 = unchecked(c.S2 + c.S0);
                        // The same index doubled addresses a halfword table at 0x80181274; start
                        // index 3 with counter 0 reads 0x8018127A, which goes into both 0x1A and
                        // 0x1C.
                        c.V0 = c.V0 << 1;
                        mem.WriteU16(c.A0 + (uint)(0x2), (ushort)(c.S1));
                        mem.WriteU16(c.A0 + (uint)(0x6), (ushort)(c.FP));
                        c.At = 0x80180000u;
                        c.At = unchecked(c.At + c.V0);
                        c.V1 = mem.ReadU16(c.At + (uint)(0x1274));
                        c.V0 = 0x3u;
                        mem.WriteU8(c.A0 + (uint)(0x19), (byte)(c.V0));
                        mem.WriteU16(c.A0 + (uint)(0x1A), (ushort)(c.V1));
                        mem.WriteU16(c.A0 + (uint)(0x1C), (ushort)(c.V1));
                        c.V0 = mem.ReadU16(c.S3 + (uint)(0x24));
                        c.V0 = unchecked(c.V0 + 0x1u);
                        mem.WriteU16(c.A0 + (uint)(0x24), (ushort)(c.V0));
                    }
                    // Worked example: count 3, A3 = 4, step -16 and a source 0x2 of 100 give
                    // children at 104, 88 and 72, all sharing the same 0x6 value.
                    c.S0 = unchecked(c.S0 + 0x1u);
                    c.V0 = c.S4 & 0xFFu;
                    c.V0 = ((int)(c.S0) < (int)(c.V0)) ? 1u : 0u;
                    if (c.V0 == 0x0u)
                    {
                        break;
                    }
                    c.S1 = unchecked(c.S1 + c.S6);
                }
                c.S1 = unchecked(c.S1 + c.S6);
            }
            c.RA = mem.ReadU32(c.SP + (uint)(0x3C));
            c.FP = mem.ReadU32(c.SP + (uint)(0x38));
            c.S7 = mem.ReadU32(c.SP + (uint)(0x34));
            c.S6 = mem.ReadU32(c.SP + (uint)(0x30));
            c.S5 = mem.ReadU32(c.SP + (uint)(0x2C));
            c.S4 = mem.ReadU32(c.SP + (uint)(0x28));
            c.S3 = mem.ReadU32(c.SP + (uint)(0x24));
            c.S2 = mem.ReadU32(c.SP + (uint)(0x20));
            c.S1 = mem.ReadU32(c.SP + (uint)(0x1C));
            c.S0 = mem.ReadU32(c.SP + (uint)(0x18));
            c.SP += 0x40u;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_EntityGreyPuffSpawner(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Same layout as the explosion spawner but with a 0x38 frame, so the first stack
            // argument is at SP+0x48 and the step at SP+0x50 (caller SP+0x10 and SP+0x18).
            c.SP -= 0x38u;
            c.V1 = mem.ReadU32(c.SP + (uint)(0x48));
            mem.WriteU32(c.SP + (uint)(0x20), c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + (uint)(0x18), c.S0);
            mem.WriteU32(c.SP + (uint)(0x34), c.RA);
            mem.WriteU32(c.SP + (uint)(0x30), c.S6);
            mem.WriteU32(c.SP + (uint)(0x2C), c.S5);
            mem.WriteU32(c.SP + (uint)(0x28), c.S4);
            mem.WriteU32(c.SP + (uint)(0x24), c.S3);
            mem.WriteU32(c.SP + (uint)(0x1C), c.S1);
            c.V0 = mem.ReadU16(c.S2 + (uint)(0x6));
            c.S3 = c.A1;
            // S6 holds every child's 0x6 value: the source's 0x6 plus the first stack argument.
            c.S6 = unchecked(c.V0 + c.V1);
            c.V0 = mem.ReadU16(c.S2 + (uint)(0x2));
            c.V1 = mem.ReadU32(c.SP + (uint)(0x50));
            c.A0 = unchecked(c.V0 + c.A3);
            c.V0 = c.S3 & 0xFFu;
            if ((int)(c.V0) <= (int)(0x0))
            {
                c.S0 = 0u;
            }
            else
            {
                c.S0 = 0u;
                c.S4 = 0x80080000u;
                c.S4 = unchecked(c.S4 - 0x56A8u);
                c.V0 = c.V1 << 16;
                // Sign-extended 16-bit step, added to S1 after each child.
                c.S5 = (uint)((int)(c.V0) >> 16);
                c.S1 = c.A0;
                
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S4;
                    c.A1 = unchecked(c.S4 + 0x1780u);
                    c.RA = 0x801A21CCu;
                    RCHI_AllocEntity(c, m);
                    c.V1 = c.V0;
                    // A failed allocation is skipped but still consumes a counter value, so the
                    // surviving children's 0x30 values can have gaps.
                    if (c.V1 == 0x0u)
                    {
                        c.V0 = 0x15u;
                    }
                    else
                    {
                        // 0x15 at 0x26 and 0x801A2334 at 0x28 are the same for every child.
                        c.V0 = 0x15u;
                        mem.WriteU16(c.V1 + (uint)(0x26), (ushort)(c.V0));
                        c.V0 = 0x801A0000u;
                        c.V0 = unchecked(c.V0 + 0x2334u);
                        mem.WriteU32(c.V1 + (uint)(0x28), c.V0);
                        mem.WriteU16(c.V1 + (uint)(0x2), (ushort)(c.S1));
                        mem.WriteU16(c.V1 + (uint)(0x6), (ushort)(c.S6));
                        // 0x30 gets the loop counter (0, 1, 2, ...) rather than a caller value;
                        // RCHI_EntityGreyPuff uses it to index its 0x80181284 and 0x80181294
                        // tables.
                        mem.WriteU16(c.V1 + (uint)(0x30), (ushort)(c.S0));
                        c.V0 = mem.ReadU16(c.S2 + (uint)(0x24));
                        c.V0 = unchecked(c.V0 + 0x1u);
                        mem.WriteU16(c.V1 + (uint)(0x24), (ushort)(c.V0));
                    }
                    c.S0 = unchecked(c.S0 + 0x1u);
                    c.V0 = c.S3 & 0xFFu;
                    c.V0 = ((int)(c.S0) < (int)(c.V0)) ? 1u : 0u;
                    if (c.V0 == 0x0u)
                    {
                        break;
                    }
                    c.S1 = unchecked(c.S1 + c.S5);
                }
                c.S1 = unchecked(c.S1 + c.S5);
            }
            c.RA = mem.ReadU32(c.SP + (uint)(0x34));
            c.S6 = mem.ReadU32(c.SP + (uint)(0x30));
            c.S5 = mem.ReadU32(c.SP + (uint)(0x2C));
            c.S4 = mem.ReadU32(c.SP + (uint)(0x28));
            c.S3 = mem.ReadU32(c.SP + (uint)(0x24));
            c.S2 = mem.ReadU32(c.SP + (uint)(0x20));
            c.S1 = mem.ReadU32(c.SP + (uint)(0x1C));
            c.S0 = mem.ReadU32(c.SP + (uint)(0x18));
            c.SP += 0x38u;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_EntityExplosionVariants(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 0x18u;
            // A2 holds the entity pointer throughout; a zero halfword at 0x2C selects the setup
            // branch and any nonzero value selects the per-call step.
            c.A2 = c.A0;
            mem.WriteU32(c.SP + (uint)(0x10), c.RA);
            c.V0 = mem.ReadU16(c.A2 + (uint)(0x2C));
            if (c.V0 != 0x0u)
            {
                c.A0 = 0x0C000000u;
                c.V0 = mem.ReadU16(c.A2 + (uint)(0x52));
                c.A0 = mem.ReadU32(c.A2 + (uint)(0xC));
                // Each step increments the counter at 0x52 and subtracts the 32-bit value at 0xC
                // from the one at 0x4.
                c.V0 = unchecked(c.V0 + 0x1u);
                mem.WriteU16(c.A2 + (uint)(0x52), (ushort)(c.V0));
                c.V0 = mem.ReadU32(c.A2 + (uint)(0x4));
                c.V1 = mem.ReadU16(c.A2 + (uint)(0x52));
                c.V0 = unchecked(c.V0 - c.A0);
                // After the increment, an even counter also bumps 0x56, so 0x56 rises once per two
                // calls: counter values 2, 4 and 6 each add one.
                c.V1 = c.V1 & 0x1u;
                if (c.V1 != 0x0u)
                {
                    mem.WriteU32(c.A2 + (uint)(0x4), c.V0);
                }
                else
                {
                    mem.WriteU32(c.A2 + (uint)(0x4), c.V0);
                    c.V0 = mem.ReadU16(c.A2 + (uint)(0x56));
                    c.V0 = unchecked(c.V0 + 0x1u);
                    mem.WriteU16(c.A2 + (uint)(0x56), (ushort)(c.V0));
                }
                c.V0 = mem.ReadU16(c.A2 + (uint)(0x30));
                // The counter is compared as a signed 16-bit value against an unsigned halfword
                // limit read from 0x801812C8 + 2 * (the 0x30 value).
                c.V1 = (uint)(short)mem.ReadU16(c.A2 + (uint)(0x52));
                c.V0 = c.V0 << 1;
                c.At = 0x80180000u;
                c.At = unchecked(c.At + c.V0);
                c.V0 = mem.ReadU16(c.At + (uint)(0x12C8));
                // The entity is destroyed only once the counter exceeds the limit: with a limit of
                // 10 and a counter starting at 0, the 11th step call destroys it.
                c.V0 = ((int)(c.V0) < (int)(c.V1)) ? 1u : 0u;
                if (c.V0 != 0x0u)
                {
                    c.A0 = c.A2;
                    c.RA = 0x801A2324u;
                    DestroyEntity_rchi(c, m);
                }
            }
            else
            {
                // Setup stores 0x0C000000 | 0x2000 = 0x0C002000 at 0x34.
                c.A0 = 0x0C000000u;
                c.A0 = c.A0 | 0x2000u;
                c.V0 = mem.ReadU8(c.A2 + (uint)(0x94));
                c.V1 = mem.ReadU16(c.A2 + (uint)(0x2C));
                // The spawner's 0x94 byte times 4 picks a word from 0x801812AC that becomes 0xC,
                // the amount subtracted from 0x4 on each later step; 0x94 = 3 reads 0x801812B8.
                c.V0 = c.V0 << 2;
                c.At = 0x80180000u;
                c.At = unchecked(c.At + c.V0);
                c.A1 = mem.ReadU32(c.At + (uint)(0x12AC));
                c.V1 = unchecked(c.V1 + 0x1u);
                mem.WriteU32(c.A2 + (uint)(0x34), c.A0);
                c.A0 = mem.ReadU16(c.A2 + (uint)(0x30));
                c.V0 = 0x8195u;
                // Fixed setup values: 0x8195 at 0x16, 2 at 0x54 and the byte 0x10 at 0x18.
                mem.WriteU16(c.A2 + (uint)(0x16), (ushort)(c.V0));
                c.V0 = 0x2u;
                mem.WriteU16(c.A2 + (uint)(0x54), (ushort)(c.V0));
                mem.WriteU32(c.A2 + (uint)(0xC), c.A1);
                c.At = 0x80180000u;
                // 0x56 starts at the byte at 0x801812C4 plus the 0x30 value, unscaled because the
                // table is read as bytes.
                c.At = unchecked(c.At + c.A0);
                c.A0 = mem.ReadU8(c.At + (uint)(0x12C4));
                c.V0 = 0x10u;
                mem.WriteU8(c.A2 + (uint)(0x18), (byte)(c.V0));
                // 0x2C goes from 0 to 1, so the next call takes the step branch.
                mem.WriteU16(c.A2 + (uint)(0x2C), (ushort)(c.V1));
                mem.WriteU16(c.A2 + (uint)(0x56), (ushort)(c.A0));
            }
            c.RA = mem.ReadU32(c.SP + (uint)(0x10));
            c.SP += 0x18u;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_EntityGreyPuff(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 0x18u;
            c.A1 = c.A0;
            mem.WriteU32(c.SP + (uint)(0x10), c.RA);
            // Same two-phase shape as RCHI_EntityExplosionVariants, with A1 holding the entity.
            c.V0 = mem.ReadU16(c.A1 + (uint)(0x2C));
            if (c.V0 != 0x0u)
            {
                c.V0 = 0x0C000000u;
                c.V0 = mem.ReadU16(c.A1 + (uint)(0x52));
                c.A0 = mem.ReadU32(c.A1 + (uint)(0xC));
                c.V0 = unchecked(c.V0 + 0x1u);
                mem.WriteU16(c.A1 + (uint)(0x52), (ushort)(c.V0));
                c.V0 = mem.ReadU32(c.A1 + (uint)(0x4));
                c.V1 = mem.ReadU16(c.A1 + (uint)(0x52));
                // Each step subtracts 0xC from 0x4, and 0x56 gains one whenever the incremented
                // counter is even.
                c.V0 = unchecked(c.V0 - c.A0);
                c.V1 = c.V1 & 0x1u;
                if (c.V1 != 0x0u)
                {
                    mem.WriteU32(c.A1 + (uint)(0x4), c.V0);
                }
                else
                {
                    mem.WriteU32(c.A1 + (uint)(0x4), c.V0);
                    c.V0 = mem.ReadU16(c.A1 + (uint)(0x56));
                    c.V0 = unchecked(c.V0 + 0x1u);
                    mem.WriteU16(c.A1 + (uint)(0x56), (ushort)(c.V0));
                }
                c.V0 = (uint)(short)mem.ReadU16(c.A1 + (uint)(0x52));
                // Fixed lifetime: the entity is destroyed once the signed counter reaches 0x25
                // (37), which is the 37th step call if 0x52 started at 0.
                c.V0 = ((int)(c.V0) < 0x25) ? 1u : 0u;
                if (c.V0 == 0x0u)
                {
                    c.A0 = c.A1;
                    c.RA = 0x801A2418u;
                    DestroyEntity_rchi(c, m);
                }
            }
            else
            {
                c.V0 = 0x0C000000u;
                c.V0 = c.V0 | 0x2000u;
                // Setup writes 0x0C002000 at 0x34, 0x8195 at 0x16, 5 at 0x54, 1 at 0x56, and the
                // bytes 0x10 and 3 at 0x18 and 0x19.
                mem.WriteU32(c.A1 + (uint)(0x34), c.V0);
                c.V0 = 0x8195u;
                mem.WriteU16(c.A1 + (uint)(0x16), (ushort)(c.V0));
                c.V0 = 0x5u;
                mem.WriteU16(c.A1 + (uint)(0x54), (ushort)(c.V0));
                c.V0 = 0x1u;
                mem.WriteU16(c.A1 + (uint)(0x56), (ushort)(c.V0));
                c.V0 = 0x10u;
                mem.WriteU8(c.A1 + (uint)(0x18), (byte)(c.V0));
                c.V0 = mem.ReadU16(c.A1 + (uint)(0x30));
                c.V1 = 0x3u;
                mem.WriteU8(c.A1 + (uint)(0x19), (byte)(c.V1));
                c.V1 = mem.ReadU16(c.A1 + (uint)(0x30));
                // The spawner's loop index at 0x30 picks a halfword from 0x80181284 (index * 2)
                // for both 0x1A and 0x1C and a word from 0x80181294 (index * 4) for 0xC; index 2
                // reads 0x80181288 and 0x8018129C.
                c.V0 = c.V0 << 1;
                c.At = 0x80180000u;
                c.At = unchecked(c.At + c.V0);
                c.V0 = mem.ReadU16(c.At + (uint)(0x1284));
                c.V1 = c.V1 << 2;
                mem.WriteU16(c.A1 + (uint)(0x1A), (ushort)(c.V0));
                mem.WriteU16(c.A1 + (uint)(0x1C), (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.A1 + (uint)(0x2C));
                c.At = 0x80180000u;
                c.At = unchecked(c.At + c.V1);
                c.V1 = mem.ReadU32(c.At + (uint)(0x1294));
                c.V0 = unchecked(c.V0 + 0x1u);
                // 0x2C going from 0 to 1 ends the setup phase.
                mem.WriteU16(c.A1 + (uint)(0x2C), (ushort)(c.V0));
                mem.WriteU32(c.A1 + (uint)(0xC), c.V1);
            }
            c.RA = mem.ReadU32(c.SP + (uint)(0x10));
            c.SP += 0x18u;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_EntityOlroxDrool(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 0x38u;
            mem.WriteU32(c.SP + (uint)(0x2C), c.S1);
            // S1 keeps the entity pointer and S0 the node pointer across the calls below, which is
            // why both are saved in the frame.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + (uint)(0x30), c.RA);
            mem.WriteU32(c.SP + (uint)(0x28), c.S0);
            c.V1 = mem.ReadU16(c.S1 + (uint)(0x2C));
            if (c.V1 == 0x0u)
            {
                // Phase 0 (0x2C == 0) sets the entity up from the data at 0x801805A0, then calls
                // the routine whose pointer is stored at 0x8003C7B8 with A0 = 2 and A1 = 1 to get
                // an index.
                c.V0 = 0x1u;
                c.A0 = 0x80180000u;
                c.A0 = unchecked(c.A0 + 0x5A0u);
                c.RA = 0x801A246Cu;
                RCHI_InitializeEntity(c, m);
                c.A0 = 0x2u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3848u);
                c.A1 = 0x1u;
                c.RA = 0x801A2484u;
                // Dispatcher.Call jumps to the address just read from memory, so the target is
                // whatever pointer is stored there.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                // The result is sign-extended from 16 bits; -1 (0xFFFF) skips the rest, leaving
                // only the RCHI_InitializeEntity setup.
                c.A0 = (uint)((int)(c.V0) >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.A0 == c.V0)
                {
                    c.V0 = unchecked(c.A0 << 1);
                }
                else
                {
                    // Computes index * 52 with shifts and adds: ((2a + a) << 2 + a) << 2 = 52a;
                    // index 3 gives 156 and a node address of 0x80086FEC + 0x9C = 0x80087088.
                    c.V0 = unchecked(c.A0 << 1);
                    c.V0 = unchecked(c.V0 + c.A0);
                    c.V0 = c.V0 << 2;
                    c.V0 = unchecked(c.V0 + c.A0);
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000u;
                    c.V1 = unchecked(c.V1 + 0x6FECu);
                    c.S0 = unchecked(c.V0 + c.V1);
                    c.V0 = mem.ReadU32(c.S1 + (uint)(0x34));
                    c.V1 = 0x800000u;
                    // 0x64 keeps the index so the destroy path can pass it back, 0x7C keeps the
                    // first node pointer, 0x3C is zeroed and bit 0x800000 is set in 0x34.
                    mem.WriteU32(c.S1 + (uint)(0x64), c.A0);
                    mem.WriteU16(c.S1 + (uint)(0x3C), (ushort)(0));
                    mem.WriteU32(c.S1 + (uint)(0x7C), c.S0);
                    c.V0 = c.V0 | c.V1;
                    if (c.S0 == 0u)
                    {
                        mem.WriteU32(c.S1 + (uint)(0x34), c.V0);
                    }
                    else
                    {
                        mem.WriteU32(c.S1 + (uint)(0x34), c.V0);
                        c.A0 = 0x40u;
                        c.A2 = 0xFFu;
                        c.A1 = 0x10u;
                        // Walks nodes linked by the word at node 0x0 until it is zero, giving each
                        // the entity's 0x2 at 0x8 and 0x14, its 0x6 at 0xA and 0x16, bytes
                        // 0x40/0x40/0xFF at 0x4–0x6 and 0/0/0x10 at 0x10–0x12, bits 0x37 ORed into
                        // 0x32, and the entity's 0x24 plus one at 0x26.
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU16(c.S1 + (uint)(0x2));
                            mem.WriteU16(c.S0 + (uint)(0x14), (ushort)(c.V0));
                            mem.WriteU16(c.S0 + (uint)(0x8), (ushort)(c.V0));
                            c.V0 = mem.ReadU16(c.S1 + (uint)(0x6));
                            mem.WriteU8(c.S0 + (uint)(0x4), (byte)(c.A0));
                            mem.WriteU8(c.S0 + (uint)(0x10), (byte)(0u));
                            mem.WriteU8(c.S0 + (uint)(0x5), (byte)(c.A0));
                            mem.WriteU8(c.S0 + (uint)(0x11), (byte)(0u));
                            mem.WriteU8(c.S0 + (uint)(0x6), (byte)(c.A2));
                            mem.WriteU8(c.S0 + (uint)(0x12), (byte)(c.A1));
                            mem.WriteU16(c.S0 + (uint)(0x16), (ushort)(c.V0));
                            mem.WriteU16(c.S0 + (uint)(0xA), (ushort)(c.V0));
                            c.V0 = mem.ReadU16(c.S0 + (uint)(0x32));
                            c.V1 = mem.ReadU16(c.S1 + (uint)(0x24));
                            c.V0 = c.V0 | 0x37u;
                            c.V1 = unchecked(c.V1 + 0x1u);
                            mem.WriteU16(c.S0 + (uint)(0x32), (ushort)(c.V0));
                            mem.WriteU16(c.S0 + (uint)(0x26), (ushort)(c.V1));
                            c.S0 = mem.ReadU32(c.S0 + (uint)(0x0));
                        } while (c.S0 != 0x0u);
                    }
                }
            }
            else
            {
                c.V0 = 0x1u;
                // Runs only when 0x2C is 1; any other nonzero value does nothing, and from here on
                // only the first node, read from 0x7C, is updated.
                if (c.V1 == c.V0)
                {
                    c.S0 = mem.ReadU32(c.S1 + (uint)(0x7C));
                    c.A0 = 0x80180000u;
                    c.A0 = unchecked(c.A0 + 0x12D0u);
                    c.A1 = 0x0u;
                    c.RA = 0x801A2558u;
                    // RCHI_CheckColliderOffsets gets the data at 0x801812D0 and 0; only the low
                    // byte of its V0 result is tested.
                    RCHI_CheckColliderOffsets(c, m);
                    c.V0 = c.V0 & 0xFFu;
                    if (c.V0 != 0x0u)
                    {
                        // On a hit, node 0x16 grows by 2 on each call.
                        c.V0 = mem.ReadU16(c.S0 + (uint)(0x16));
                        c.V0 = unchecked(c.V0 + 0x2u);
                        mem.WriteU16(c.S0 + (uint)(0x16), (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.S1 + (uint)(0x2E));
                        // 0x2E works as a once-only latch, so the explosion spawn happens only on
                        // the first hit.
                        if (c.V0 != 0x0u)
                        {
                            c.A0 = c.S1;
                        }
                        else
                        {
                            c.A0 = c.S1;
                            c.A1 = 0x1u;
                            c.V0 = 0x3u;
                            c.A2 = 0x2u;
                            c.A3 = 0u;
                            // Stack arguments for RCHI_EntityExplosionVariantsSpawner are 0 for
                            // the 0x6 offset, 3 for the start index and 0 for the step; with A1 =
                            // 1, A2 = 2 and A3 = 0 this spawns one child at the entity's own
                            // 0x2/0x6 with 0x30 = 2 and 0x94 = 3.
                            mem.WriteU32(c.SP + (uint)(0x10), 0u);
                            mem.WriteU32(c.SP + (uint)(0x14), c.V0);
                            mem.WriteU32(c.SP + (uint)(0x18), 0u);
                            c.RA = 0x801A25A4u;
                            RCHI_EntityExplosionVariantsSpawner(c, m);
                            c.V0 = 0x1u;
                            mem.WriteU16(c.S1 + (uint)(0x2E), (ushort)(c.V0));
                        }
                    }
                    else
                    {
                        c.V0 = mem.ReadU32(c.S1 + (uint)(0xC));
                        c.V1 = mem.ReadU32(c.S1 + (uint)(0x4));
                        // Without a hit, 0xC grows by 0x400 and the new 0xC is added to 0x4: 0xC =
                        // 0x1000 becomes 0x1400, and 0x4 grows by 0x1400.
                        c.V0 = unchecked(c.V0 + 0x400u);
                        c.V1 = unchecked(c.V1 + c.V0);
                        mem.WriteU32(c.S1 + (uint)(0xC), c.V0);
                        mem.WriteU32(c.S1 + (uint)(0x4), c.V1);
                        c.V0 = (uint)(short)mem.ReadU16(c.S0 + (uint)(0xA));
                        c.V1 = (uint)(short)mem.ReadU16(c.S0 + (uint)(0x16));
                        c.A0 = c.V0;
                        c.V0 = unchecked(c.V0 - c.V1);
                        // Keeps node 0x16 within 8 of node 0xA: with 0xA = 100 and 0x16 = 80 the
                        // gap of 20 is at least 9, so 0x16 becomes 92; a gap of 5 leaves it
                        // unchanged.
                        c.V0 = ((int)(c.V0) < 0x9) ? 1u : 0u;
                        if (c.V0 != 0x0u)
                        {
                            c.V0 = unchecked(c.A0 - 0x8u);
                        }
                        else
                        {
                            c.V0 = unchecked(c.A0 - 0x8u);
                            mem.WriteU16(c.S0 + (uint)(0x16), (ushort)(c.V0));
                        }
                    }
                    // Both branches then copy the entity's 0x2 into node 0x8 and 0x14 and its 0x6
                    // into node 0xA, so the comparison below uses the entity's current 0x6.
                    c.V0 = mem.ReadU16(c.S1 + (uint)(0x2));
                    c.V1 = (uint)(short)mem.ReadU16(c.S0 + (uint)(0x16));
                    mem.WriteU16(c.S0 + (uint)(0x8), (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S1 + (uint)(0x2));
                    mem.WriteU16(c.S0 + (uint)(0x14), (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S1 + (uint)(0x6));
                    mem.WriteU16(c.S0 + (uint)(0xA), (ushort)(c.V0));
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)(c.V0) >> 16);
                    // When the entity's signed 0x6 falls below node 0x16 (100 < 102, say), the
                    // stored 0x64 index is passed to the routine whose pointer is at 0x8003C7B4,
                    // and the entity is destroyed.
                    c.V0 = ((int)(c.V0) < (int)(c.V1)) ? 1u : 0u;
                    if (c.V0 != 0x0u)
                    {
                        c.A0 = mem.ReadU32(c.S1 + (uint)(0x64));
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x384Cu);
                        c.RA = 0x801A2638u;
                        Dispatcher.Call(c, m, c.V0);
                        c.A0 = c.S1;
                        c.RA = 0x801A2640u;
                        DestroyEntity_rchi(c, m);
                    }
                }
            }
            c.RA = mem.ReadU32(c.SP + (uint)(0x30));
            c.S1 = mem.ReadU32(c.SP + (uint)(0x2C));
            c.S0 = mem.ReadU32(c.SP + (uint)(0x28));
            c.SP += 0x38u;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_UnkCollisionFunc5(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 0x40u;
            mem.WriteU32(c.SP + (uint)(0x38), c.S0);
            mem.WriteU32(c.SP + (uint)(0x3C), c.RA);
            // S0 keeps the A0 pointer so that its 0x0 and 0x2 halfwords can be read after
            // RCHI_FallEntity returns.
            c.S0 = c.A0;
            c.RA = 0x801A266Cu;
            RCHI_FallEntity(c, m);
            c.A1 = 0x80070000u;
            // Loads the record pointer stored at 0x8006C3B8, then adds the record's 0x8 word to
            // its 0x0 word and its 0xC word to its 0x4 word.
            c.A1 = mem.ReadU32(c.A1 - 0x3C48u);
            c.V0 = mem.ReadU32(c.A1 + (uint)(0x0));
            c.V1 = mem.ReadU32(c.A1 + (uint)(0x8));
            c.V0 = unchecked(c.V0 + c.V1);
            mem.WriteU32(c.A1 + (uint)(0x0), c.V0);
            c.V0 = mem.ReadU32(c.A1 + (uint)(0x4));
            c.V1 = mem.ReadU32(c.A1 + (uint)(0xC));
            c.A0 = mem.ReadU32(c.A1 + (uint)(0xC));
            c.V0 = unchecked(c.V0 + c.V1);
            // A negative 0xC word returns V0 = 0 without the probe call.
            if ((int)(c.A0) < 0)
            {
                mem.WriteU32(c.A1 + (uint)(0x4), c.V0);
                c.V0 = 0x0u;
            }
            else
            {
                mem.WriteU32(c.A1 + (uint)(0x4), c.V0);
                // Probe call: A0 and A1 are the record's 0x2 and 0x6 halfwords plus S0's 0x0 and
                // 0x2 offsets, sign-extended to 16 bits; A2 points at a result buffer at SP+0x10
                // inside this frame, A3 is 0, and the target is the pointer stored at 0x8003C7BC.
                c.A2 = unchecked(c.SP + 0x10u);
                c.A3 = 0u;
                c.A0 = mem.ReadU16(c.A1 + (uint)(0x2));
                c.A1 = mem.ReadU16(c.A1 + (uint)(0x6));
                c.V0 = mem.ReadU16(c.S0 + (uint)(0x0));
                c.V1 = mem.ReadU16(c.S0 + (uint)(0x2));
                c.A0 = unchecked(c.A0 + c.V0);
                c.A1 = unchecked(c.A1 + c.V1);
                c.A0 = c.A0 << 16;
                c.A1 = c.A1 << 16;
                c.A0 = (uint)((int)(c.A0) >> 16);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3844u);
                c.A1 = (uint)((int)(c.A1) >> 16);
                c.RA = 0x801A26E4u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + (uint)(0x10));
                // Bit 0 of the buffer's first word decides the outcome; if it is clear, the result
                // is 0.
                c.V0 = c.V0 & 0x1u;
                if (c.V0 == 0x0u)
                {
                    c.V0 = 0x0u;
                }
                else
                {
                    c.V0 = 0x0u;
                    c.A0 = 0x80070000u;
                    // The record pointer is reloaded because A1 was reused for a probe argument.
                    c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
                    // The halfword at buffer offset 0x18 (SP+0x28) is added to the record's 0x6
                    // halfword.
                    c.A1 = mem.ReadU16(c.SP + (uint)(0x28));
                    c.V0 = mem.ReadU16(c.A0 + (uint)(0x6));
                    c.V1 = mem.ReadU32(c.A0 + (uint)(0xC));
                    c.V0 = unchecked(c.V0 + c.A1);
                    // Negates 0xC and halves it, rounding toward zero: adding the sign bit before
                    // the arithmetic shift turns -3 into -1 rather than -2.
                    c.V1 = unchecked(0x0u - c.V1);
                    mem.WriteU16(c.A0 + (uint)(0x6), (ushort)(c.V0));
                    c.V0 = c.V1 >> 31;
                    c.V1 = unchecked(c.V1 + c.V0);
                    c.V1 = (uint)((int)(c.V1) >> 1);
                    c.V0 = 0xFFFF0000u;
                    // Returns 1 when the new 0xC is above -0x10000: 0x18000 becomes -0xC000,
                    // giving 1, while 0x30000 becomes -0x18000, giving 0; the new 0xC is stored
                    // either way.
                    c.V0 = ((int)(c.V0) < (int)(c.V1)) ? 1u : 0u;
                    if (c.V0 == 0x0u)
                    {
                        mem.WriteU32(c.A0 + (uint)(0xC), c.V1);
                        c.V0 = 0x0u;
                    }
                    else
                    {
                        mem.WriteU32(c.A0 + (uint)(0xC), c.V1);
                        c.V0 = 0x1u;
                    }
                }
            }
            // The result stays in V0 for the caller while the saved S0 and RA are restored.
            c.RA = mem.ReadU32(c.SP + (uint)(0x3C));
            c.S0 = mem.ReadU32(c.SP + (uint)(0x38));
            c.SP += 0x40u;
        }
    }
}
