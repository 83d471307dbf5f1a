/*
 * Entity update routines and two spawners that run on emulated CPU registers and memory. Each
 * method takes its arguments from CpuContext registers, reserves a stack frame in emulated memory
 * to save the registers it uses, and reads and writes entity fields at fixed byte offsets. The
 * spawners allocate entities with TE5_AllocEntity and fill in their position (+2, +6), +38, +40
 * and a per-instance index; the update routines read such indices back to pick values from tables
 * at fixed addresses. The update routines branch on a step value at +44. When an end condition
 * holds, they call a shared routine at 2149324528 through Dispatcher.Call, passing the entity in
 * A0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te5
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_EntityHeartDrop(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // Reserves a 24-byte frame in which only RA is saved, at SP+16. Both exits reload RA
            // from there and release the frame.
            c.SP -= 24u;
            c.A2 = c.A0;
            mem.WriteU32(c.SP + 16u, c.RA);
            // +44 is the step. Zero means the first update, which picks a handler and stores the
            // index at +180; later steps reuse that index.
            c.V0 = mem.ReadU16(c.A2 + 44u);
            if (unchecked(c.V0 != 0u))
            {
                // Only steps 1 to 4 go further. There, a nonzero byte at +72 sets this index's bit
                // in the shared bit array and moves the step to 5, so the bit is set once. Step 5
                // and above just run the handler.
                c.V0 = unchecked((uint)((c.V0 < 5u) ? 1 : 0));
                c.V1 = mem.ReadU16(c.A2 + 180u);
                if (unchecked(c.V0 != 0u))
                {
                    c.V0 = mem.ReadU8(c.A2 + 72u);
                    if (unchecked(c.V0 == 0u))
                    {
                        c.A1 = c.V1 >> 3;
                    }
                    else
                    {
                        // The index is split into a byte (index >> 3) and a bit (index & 7). Index
                        // 13 gives byte 1 and mask 1 << 5 = 0x20, which is OR-ed into that byte.
                        c.A1 = c.V1 >> 3;
                        c.A0 = c.V1 & 7u;
                        c.V0 = 1u;
                        unchecked { c.At = (uint)2147745792; }
                        unchecked { c.At = c.At + c.A1; }
                        c.V1 = mem.ReadU8(c.At - 16664u);
                        unchecked { c.V0 = unchecked(c.V0 << ((int)c.A0 & 31)); }
                        c.V1 = c.V1 | c.V0;
                        c.V0 = 5u;
                        unchecked { c.At = (uint)2147745792; }
                        unchecked { c.At = c.At + c.A1; }
                        mem.WriteU8(c.At - 16664u, (byte)c.V1);
                        mem.WriteU16(c.A2 + 44u, (ushort)c.V0);
                    }
                }
            }
            else
            {
                c.V0 = unchecked((uint)((c.V0 < 5u) ? 1 : 0));
                // +48 supplies the index. It is saved at +180 before +48 is overwritten below,
                // because the later steps need the original value.
                c.V0 = mem.ReadU16(c.A2 + 48u);
                c.V1 = unchecked(c.V0);
                c.A0 = unchecked(c.V1 & 65535u);
                c.V0 = c.A0 >> 3;
                mem.WriteU16(c.A2 + 180u, (ushort)c.V1);
                unchecked { c.At = (uint)2147745792; }
                unchecked { c.At = c.At + c.V0; }
                c.V0 = mem.ReadU8(c.At - 16664u);
                c.V1 = c.V1 & 7u;
                // Tests the same bit the later branch sets. If it is already set, the entity calls
                // the shared routine with itself in A0 and returns without running any handler.
                unchecked { c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 31)); }
                c.V0 = c.V0 & 1u;
                if (unchecked(c.V0 != 0u))
                {
                    c.V0 = unchecked(c.A0 << 1);
                    c.A0 = c.A2;
                    c.RA = unchecked((uint)2149338928u);
                    Dispatcher.Call(c, m, (uint)2149324528u);
                    c.RA = mem.ReadU32(c.SP + 16u);
                    c.SP += 24u;
                    return;
                }
                // The index times two selects a u16 entry from a table at a fixed address.
                c.V0 = unchecked(c.A0 << 1);
                unchecked { c.At = (uint)2149056512; }
                unchecked { c.At = c.At + c.V0; }
                c.V1 = mem.ReadU16(c.At + 5332u);
                // Entries below 128 select the first address for +184 and keep their value.
                // Entries of 128 and above select the second address and subtract 128, so 130
                // becomes 2.
                c.V0 = unchecked((uint)((c.V1 < 128u) ? 1 : 0));
                if (unchecked(c.V0 != 0u))
                {
                    c.V0 = unchecked((uint)2149318656u);
                    c.V0 = unchecked(c.V0 + 13204u);
                    mem.WriteU32(c.A2 + 184u, c.V0);
                }
                else
                {
                    c.V0 = unchecked((uint)2149318656u);
                    c.V0 = unchecked(c.V0 + 15776u);
                    mem.WriteU32(c.A2 + 184u, c.V0);
                    c.V1 = unchecked(c.V1 - 128u);
                }
                // +48 becomes the reduced value plus 0x8000: 2 gives 32770 and 40 gives 32808. The
                // original index stays available at +180.
                c.V0 = unchecked((uint)32768u);
                c.V0 = unchecked(c.V1 + c.V0);
                mem.WriteU16(c.A2 + 48u, (ushort)c.V0);
            }
            // Every path except the early return ends here, calling the address stored in +184
            // with the entity in A0. On step 0, that is the address just chosen.
            c.V0 = mem.ReadU32(c.A2 + 184u);
            c.A0 = c.A2;
            // RA holds a fixed return address during the dispatched call. The caller's RA is
            // reloaded from the frame afterwards.
            c.RA = unchecked((uint)2149339104u);
            Dispatcher.Call(c, m, c.V0);
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP += 24u;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_CheckColliderOffsets(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // An 88-byte frame: S0–S2 and RA are saved at SP+72..84, and SP+16 serves as the
            // output word the probe function writes.
            c.SP -= 88u;
            mem.WriteU32(c.SP + 72u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 76u, c.S1);
            // S1 accumulates the results and S0 walks the list at A0. S2 keeps A1, whose low byte
            // selects whether the first offset is added or subtracted.
            c.S1 = 0u;
            mem.WriteU32(c.SP + 80u, c.S2);
            c.S2 = c.A1;
            c.V0 = unchecked((uint)255u);
            mem.WriteU32(c.SP + 84u, c.RA);
            while (true)
            {
                // The list ends at an entry equal to 255, compared after sign extension. So 0x00FF
                // stops the loop, while 0xFFFF (which becomes -1) does not.
                unchecked { c.V1 = (uint)(short)mem.ReadU16(c.S0); }
                c.A0 = mem.ReadU16(c.S0);
                if (unchecked(c.V1 == c.V0))
                {
                    break;
                }
                c.V0 = c.S2 & 255u;
                // Interrupts.Poll runs once per pair, before that pair is probed.
                Interrupts.Poll(c, m);
                // With a zero flag byte, the first offset is subtracted from the u16 at +2 of the
                // object whose pointer sits at a fixed address; otherwise it is added. Both
                // branches first shift S1 left to make room for this pair's bit.
                if (unchecked(c.V0 == 0u))
                {
                    c.S1 = c.S1 << 1;
                    unchecked { c.V0 = (uint)2147942400; }
                    unchecked { c.V0 = mem.ReadU32(c.V0 - 15764u); }
                    c.V1 = mem.ReadU16(c.S0);
                    c.V0 = mem.ReadU16(c.V0 + 2u);
                    c.S0 = c.S0 + 2u;
                    c.V0 = unchecked(c.V0 - c.V1);
                }
                else
                {
                    c.S1 = c.S1 << 1;
                    unchecked { c.V0 = (uint)2147942400; }
                    unchecked { c.V0 = mem.ReadU32(c.V0 - 15764u); }
                    c.V0 = mem.ReadU16(c.V0 + 2u);
                    c.S0 = c.S0 + 2u;
                    c.V0 = unchecked(c.V0 + c.A0);
                }
                // Both coordinates are cut to signed 16 bits by shifting left 16 and then
                // arithmetically right 16. The second one adds the next list entry to the u16 at
                // +6 of the same object.
                c.A0 = c.V0;
                c.A0 = c.A0 << 16;
                unchecked { c.A0 = (uint)((int)c.A0 >> 16); }
                unchecked { c.V0 = (uint)2147942400; }
                unchecked { c.V0 = mem.ReadU32(c.V0 - 15764u); }
                // The probe receives the coordinates in A0 and A1, the address of the output word
                // at SP+16 in A2, and zero in A3. Its own address is read from another fixed
                // location.
                c.A2 = c.SP + 16u;
                c.A1 = mem.ReadU16(c.V0 + 6u);
                c.V0 = mem.ReadU16(c.S0);
                c.A3 = unchecked((uint)0u);
                c.A1 = unchecked(c.A1 + c.V0);
                c.A1 = c.A1 << 16;
                unchecked { c.V0 = (uint)2147745792; }
                unchecked { c.V0 = mem.ReadU32(c.V0 - 14664u); }
                unchecked { c.A1 = (uint)((int)c.A1 >> 16); }
                c.RA = unchecked((uint)2149339284u);
                Dispatcher.Call(c, m, c.V0);
                // Only bit 0 of the output word counts; when it is set, this pair's bit in S1
                // becomes 1. Either way, S0 moves past the second offset, so each pair takes 4
                // bytes.
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 1u;
                if (unchecked(c.V0 == 0u))
                {
                    c.S0 = c.S0 + 2u;
                }
                else
                {
                    c.S0 = c.S0 + 2u;
                    c.S1 = c.S1 | 1u;
                }
                c.V0 = unchecked((uint)255u);
            }
            // V0 returns the low byte of S1, so the first pair lands in the highest used bit and
            // only the last eight pairs are kept. Hits on the first and third of three pairs give
            // 0b101 = 5, and an empty list gives 0.
            c.V0 = c.S2 & 255u;
            c.V0 = c.S1 & 255u;
            c.RA = mem.ReadU32(c.SP + 84u);
            c.S2 = mem.ReadU32(c.SP + 80u);
            c.S1 = mem.ReadU32(c.SP + 76u);
            c.S0 = mem.ReadU32(c.SP + 72u);
            c.SP += 88u;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_EntityUnkId13(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // A 32-byte frame saving S0, S1 and RA. S0 holds the entity from A0 for the whole
            // routine.
            c.SP -= 32u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 20u, c.S1);
            // Runs only when the step at +44 is 0 or 1. Any other step restores the saved
            // registers and returns at once.
            c.V1 = mem.ReadU16(c.S0 + 44u);
            if (unchecked(c.V1 == 0u))
            {
                c.V0 = unchecked((uint)1u);
                // Step 0 initialises the entity from data at a fixed address. It then copies the
                // u16 at +38 of the entity pointed to by +128 into +140, for the comparison at the
                // end; the step itself is not changed here.
                unchecked { c.A0 = (uint)2149056512; }
                unchecked { c.A0 = unchecked(c.A0 + 2000u); }
                c.RA = unchecked((uint)2149339428u);
                TE5_InitializeEntity(c, m);
                c.V0 = mem.ReadU32(c.S0 + 128u);
                c.V0 = mem.ReadU16(c.V0 + 38u);
                mem.WriteU16(c.S0 + 140u, (ushort)c.V0);
            }
            else
            {
                c.V0 = unchecked((uint)1u);
                if (unchecked(c.V1 != c.V0))
                {
                    c.RA = mem.ReadU32(c.SP + 24u);
                    c.S1 = mem.ReadU32(c.SP + 20u);
                    c.S0 = mem.ReadU32(c.SP + 16u);
                    c.SP += 32u;
                    return;
                }
            }
            // +124 counts calls. While its old value is below 5 it is only incremented. When the
            // old value is 5, it still stores 6, then spawns and resets to 0, so one spawn attempt
            // happens every sixth call.
            c.V0 = mem.ReadU8(c.S0 + 124u);
            unchecked { c.V1 = (uint)(c.V0 + 1u); }
            unchecked { c.V0 = (uint)((c.V0 < 5u) ? 1 : 0); }
            if (unchecked(c.V0 != 0u))
            {
                mem.WriteU8(c.S0 + 124u, (byte)c.V1);
            }
            else
            {
                mem.WriteU8(c.S0 + 124u, (byte)c.V1);
                // TE5_AllocEntity receives the start and end of a slot range 6016 bytes long. V0
                // returns the new entity, or zero when none is free.
                unchecked { c.A0 = (uint)2148007936; }
                unchecked { c.A0 = unchecked(c.A0 - 11512u); }
                unchecked { c.A1 = unchecked(c.A0 + 6016u); }
                c.RA = unchecked((uint)2149339488u);
                TE5_AllocEntity(c, m);
                c.S1 = c.V0;
                // When allocation fails nothing is spawned, but the counter is still reset, so the
                // next attempt comes six calls later.
                if (unchecked(c.S1 == 0u))
                {
                    c.A0 = unchecked((uint)2u);
                }
                else
                {
                    // The child is built from this entity by TE5_CreateEntityFromEntity with A0 =
                    // 2. It then gets 2 at +38, a fixed address at +40 and a copy of this entity's
                    // +48.
                    c.A0 = unchecked((uint)2u);
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = unchecked((uint)2149339512u);
                    TE5_CreateEntityFromEntity(c, m);
                    c.V0 = unchecked((uint)2u);
                    mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
                    c.V0 = unchecked((uint)2149318656u);
                    c.V0 = unchecked(c.V0 + 15308u);
                    mem.WriteU32(c.S1 + 40u, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 48u);
                    mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
                }
                mem.WriteU8(c.S0 + 124u, (byte)0u);
            }
            // On every step-0 or step-1 call, the position words +2 and +6 are copied from the
            // entity at +128, so this entity follows it.
            c.V0 = mem.ReadU32(c.S0 + 128u);
            c.V1 = mem.ReadU32(c.S0 + 128u);
            c.V0 = mem.ReadU16(c.V0 + 2u);
            mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.V1 + 6u);
            c.V1 = mem.ReadU32(c.S0 + 128u);
            mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
            // If the +38 value of the entity at +128 differs from the one saved at step 0, this
            // entity calls the shared routine with itself in A0.
            c.V1 = mem.ReadU16(c.V1 + 38u);
            c.V0 = mem.ReadU16(c.S0 + 140u);
            if (unchecked(c.V1 != c.V0))
            {
                c.A0 = c.S0;
                c.RA = unchecked((uint)2149339608u);
                Dispatcher.Call(c, m, (uint)2149324528u);
            }
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 32u;
            return;
        }
        /// <summary>
        /// Spawns a row of entities around a source entity. A0 is the source, A1's low byte the
        /// count, A2's low byte a value for +48 and A3 an x offset; three stack arguments give a y
        /// offset, a base index and an x step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_EntityExplosionVariantsSpawner(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // The stack arguments are read at SP+80, +84 and +88, which are 16, 20 and 24 bytes
            // above the caller's SP. That is beyond the 64-byte frame that saves S0–S7, FP and RA.
            c.SP -= 64u;
            c.V1 = mem.ReadU32(c.SP + 80u);
            mem.WriteU32(c.SP + 36u, c.S3);
            c.S3 = c.A0;
            mem.WriteU32(c.SP + 24u, c.S0);
            c.S0 = 0u;
            mem.WriteU32(c.SP + 40u, c.S4);
            c.S4 = c.A1;
            mem.WriteU32(c.SP + 52u, c.S7);
            mem.WriteU32(c.SP + 60u, c.RA);
            mem.WriteU32(c.SP + 56u, c.FP);
            mem.WriteU32(c.SP + 48u, c.S6);
            mem.WriteU32(c.SP + 44u, c.S5);
            mem.WriteU32(c.SP + 32u, c.S2);
            mem.WriteU32(c.SP + 28u, c.S1);
            c.V0 = mem.ReadU16(c.S3 + 6u);
            c.S2 = mem.ReadU8(c.SP + 84u);
            // FP is the fixed y (the source's +6 plus the y offset). A0, later S1, is the first x
            // (the source's +2 plus A3). Only the low 16 bits of these sums are stored.
            c.FP = unchecked(c.V0 + c.V1);
            c.V0 = mem.ReadU16(c.S3 + 2u);
            c.V1 = mem.ReadU32(c.SP + 88u);
            c.A0 = unchecked(c.V0 + c.A3);
            c.V0 = c.S4 & 255u;
            // A count of zero skips the loop. Because only the low byte is used, the signed test
            // never sees a negative value.
            if (unchecked((int)c.V0 <= 0))
            {
                c.S7 = c.A2;
            }
            else
            {
                c.S7 = c.A2;
                unchecked { c.S5 = (uint)2148007936; }
                unchecked { c.S5 = c.S5 - 23544u; }
                // The x step is sign-extended from 16 bits, so 0xFFF8 moves by -8 per entity.
                c.V0 = c.V1 << 16;
                unchecked { c.S6 = (uint)((int)c.V0 >> 16); }
                c.S1 = c.A0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S5;
                    c.A1 = unchecked(c.S5 + 6016u);
                    c.RA = unchecked((uint)2149339760u);
                    TE5_AllocEntity(c, m);
                    c.A0 = c.V0;
                    // A failed allocation still counts toward the total, so fewer entities than
                    // requested may appear.
                    if (unchecked(c.A0 == 0u))
                    {
                        c.V0 = unchecked((uint)20u);
                    }
                    else
                    {
                        c.V0 = unchecked((uint)20u);
                        mem.WriteU16(c.A0 + 38u, (ushort)c.V0);
                        c.V0 = unchecked((uint)2149318656u);
                        c.V0 = unchecked(c.V0 + 21512u);
                        mem.WriteU32(c.A0 + 40u, c.V0);
                        c.V0 = c.S7 & 255u;
                        mem.WriteU16(c.A0 + 48u, (ushort)c.V0);
                        // +148 gets the base index plus the loop index as a byte. Doubled, that
                        // sum selects the u16 from a fixed table that fills +26 and +28. +36 gets
                        // the source's value plus one.
                        c.V0 = unchecked(c.S2 + c.S0);
                        mem.WriteU8(c.A0 + 148u, (byte)c.V0);
                        c.V0 = unchecked(c.S2 + c.S0);
                        c.V0 = c.V0 << 1;
                        mem.WriteU16(c.A0 + 2u, (ushort)c.S1);
                        mem.WriteU16(c.A0 + 6u, (ushort)c.FP);
                        unchecked { c.At = (uint)2149056512; }
                        unchecked { c.At = c.At + c.V0; }
                        c.V1 = mem.ReadU16(c.At + 5412u);
                        c.V0 = unchecked((uint)3u);
                        mem.WriteU8(c.A0 + 25u, (byte)c.V0);
                        mem.WriteU16(c.A0 + 26u, (ushort)c.V1);
                        mem.WriteU16(c.A0 + 28u, (ushort)c.V1);
                        c.V0 = mem.ReadU16(c.S3 + 36u);
                        c.V0 = unchecked(c.V0 + 1u);
                        mem.WriteU16(c.A0 + 36u, (ushort)c.V0);
                    }
                    // S0 counts from 0 to count-1, and x advances by the step after each entity.
                    // Count 3, start 100 and step 8 give x = 100, 108, 116; with base index 1, the
                    // +148 values are 1, 2, 3.
                    c.S0 = unchecked(c.S0 + 1u);
                    c.V0 = c.S4 & 255u;
                    unchecked { c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0); }
                    if (unchecked(c.V0 == 0u))
                    {
                        break;
                    }
                    c.S1 = unchecked(c.S1 + c.S6);
                }
                c.S1 = unchecked(c.S1 + c.S6);
            }
            c.RA = mem.ReadU32(c.SP + 60u);
            c.FP = mem.ReadU32(c.SP + 56u);
            c.S7 = mem.ReadU32(c.SP + 52u);
            c.S6 = mem.ReadU32(c.SP + 48u);
            c.S5 = mem.ReadU32(c.SP + 44u);
            c.S4 = mem.ReadU32(c.SP + 40u);
            c.S3 = mem.ReadU32(c.SP + 36u);
            c.S2 = mem.ReadU32(c.SP + 32u);
            c.S1 = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP += 64u;
            return;
        }
        /// <summary>
        /// Follows the same row pattern with different field values. A0 is the source, A1 the count
        /// and A3 the x offset; the y offset comes from the caller's SP+16 and the x step from the
        /// caller's SP+24.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_EntityGreyPuffSpawner(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 56u;
            c.V1 = mem.ReadU32(c.SP + 72u);
            mem.WriteU32(c.SP + 32u, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 24u, c.S0);
            mem.WriteU32(c.SP + 52u, c.RA);
            mem.WriteU32(c.SP + 48u, c.S6);
            mem.WriteU32(c.SP + 44u, c.S5);
            mem.WriteU32(c.SP + 40u, c.S4);
            mem.WriteU32(c.SP + 36u, c.S3);
            mem.WriteU32(c.SP + 28u, c.S1);
            c.V0 = mem.ReadU16(c.S2 + 6u);
            c.S3 = c.A1;
            // S6 is the fixed y. S1 is the running x, starting at the source's +2 plus A3.
            c.S6 = unchecked(c.V0 + c.V1);
            c.V0 = mem.ReadU16(c.S2 + 2u);
            c.V1 = mem.ReadU32(c.SP + 80u);
            c.A0 = unchecked(c.V0 + c.A3);
            c.V0 = c.S3 & 255u;
            if (unchecked((int)c.V0 <= 0))
            {
                c.S0 = 0u;
            }
            else
            {
                c.S0 = 0u;
                unchecked { c.S4 = (uint)2148007936; }
                unchecked { c.S4 = c.S4 - 23544u; }
                c.V0 = c.V1 << 16;
                unchecked { c.S5 = (uint)((int)c.V0 >> 16); }
                c.S1 = c.A0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S4;
                    c.A1 = unchecked(c.S4 + 6016u);
                    c.RA = unchecked((uint)2149340048u);
                    TE5_AllocEntity(c, m);
                    c.V1 = c.V0;
                    if (unchecked(c.V1 == 0u))
                    {
                        c.V0 = unchecked((uint)21u);
                    }
                    else
                    {
                        c.V0 = unchecked((uint)21u);
                        mem.WriteU16(c.V1 + 38u, (ushort)c.V0);
                        c.V0 = unchecked((uint)2149318656u);
                        c.V0 = unchecked(c.V0 + 21752u);
                        mem.WriteU32(c.V1 + 40u, c.V0);
                        mem.WriteU16(c.V1 + 2u, (ushort)c.S1);
                        mem.WriteU16(c.V1 + 6u, (ushort)c.S6);
                        // +48 receives the loop index 0, 1, 2, and so on; TE5_EntityGreyPuff reads
                        // +48 as a table index. +36 gets the source's value plus one.
                        mem.WriteU16(c.V1 + 48u, (ushort)c.S0);
                        c.V0 = mem.ReadU16(c.S2 + 36u);
                        c.V0 = unchecked(c.V0 + 1u);
                        mem.WriteU16(c.V1 + 36u, (ushort)c.V0);
                    }
                    // Failed allocations still use up a loop index, so the +48 values of the
                    // spawned entities can have gaps.
                    c.S0 = unchecked(c.S0 + 1u);
                    c.V0 = c.S3 & 255u;
                    unchecked { c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0); }
                    if (unchecked(c.V0 == 0u))
                    {
                        break;
                    }
                    c.S1 = unchecked(c.S1 + c.S5);
                }
                c.S1 = unchecked(c.S1 + c.S5);
            }
            c.RA = mem.ReadU32(c.SP + 52u);
            c.S6 = mem.ReadU32(c.SP + 48u);
            c.S5 = mem.ReadU32(c.SP + 44u);
            c.S4 = mem.ReadU32(c.SP + 40u);
            c.S3 = mem.ReadU32(c.SP + 36u);
            c.S2 = mem.ReadU32(c.SP + 32u);
            c.S1 = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP += 56u;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_EntityExplosionVariants(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24u;
            c.A2 = c.A0;
            mem.WriteU32(c.SP + 16u, c.RA);
            // Step 0 at +44 sets the display and motion fields once and moves to step 1. Every
            // later call advances the animation.
            c.V0 = mem.ReadU16(c.A2 + 44u);
            if (unchecked(c.V0 == 0u))
            {
                c.A0 = unchecked((uint)201326592u);
                c.A0 = unchecked(c.A0 | 8192u);
                // +148 times four picks a u32 from a fixed table, which becomes the per-update
                // decrement at +12. +48 picks a byte from another table as the starting value of
                // +86.
                c.V0 = mem.ReadU8(c.A2 + 148u);
                c.V1 = mem.ReadU16(c.A2 + 44u);
                c.V0 = c.V0 << 2;
                unchecked { c.At = (uint)2149056512; }
                unchecked { c.At = c.At + c.V0; }
                c.A1 = mem.ReadU32(c.At + 5468u);
                c.V1 = unchecked(c.V1 + 1u);
                mem.WriteU32(c.A2 + 52u, c.A0);
                c.A0 = mem.ReadU16(c.A2 + 48u);
                c.V0 = unchecked((uint)33173u);
                mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
                c.V0 = unchecked((uint)2u);
                mem.WriteU16(c.A2 + 84u, (ushort)c.V0);
                mem.WriteU32(c.A2 + 12u, c.A1);
                unchecked { c.At = (uint)2149056512; }
                unchecked { c.At = c.At + c.A0; }
                c.A0 = mem.ReadU8(c.At + 5492u);
                c.V0 = unchecked((uint)16u);
                mem.WriteU8(c.A2 + 24u, (byte)c.V0);
                mem.WriteU16(c.A2 + 44u, (ushort)c.V1);
                mem.WriteU16(c.A2 + 86u, (ushort)c.A0);
            }
            else
            {
                // Each later update increments +82 and subtracts +12 from the 32-bit value at +4.
                // +86 advances only when the new +82 is even, so once every second update.
                c.A0 = unchecked((uint)201326592u);
                c.V0 = mem.ReadU16(c.A2 + 82u);
                c.A0 = mem.ReadU32(c.A2 + 12u);
                c.V0 = unchecked(c.V0 + 1u);
                mem.WriteU16(c.A2 + 82u, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.A2 + 4u);
                c.V1 = mem.ReadU16(c.A2 + 82u);
                c.V0 = unchecked(c.V0 - c.A0);
                c.V1 = c.V1 & 1u;
                if (unchecked(c.V1 != 0u))
                {
                    mem.WriteU32(c.A2 + 4u, c.V0);
                }
                else
                {
                    mem.WriteU32(c.A2 + 4u, c.V0);
                    c.V0 = mem.ReadU16(c.A2 + 86u);
                    c.V0 = unchecked(c.V0 + 1u);
                    mem.WriteU16(c.A2 + 86u, (ushort)c.V0);
                }
                // +48 doubled picks a u16 limit. Once the signed +82 exceeds it, the shared
                // routine is called; for example, a limit of 10 ends the entity when +82 reaches
                // 11.
                c.V0 = mem.ReadU16(c.A2 + 48u);
                unchecked { c.V1 = (uint)(short)mem.ReadU16(c.A2 + 82u); }
                c.V0 = c.V0 << 1;
                unchecked { c.At = (uint)2149056512; }
                unchecked { c.At = c.At + c.V0; }
                c.V0 = mem.ReadU16(c.At + 5496u);
                unchecked { c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0); }
                if (unchecked(c.V0 != 0u))
                {
                    c.A0 = c.A2;
                    c.RA = unchecked((uint)2149340392u);
                    Dispatcher.Call(c, m, (uint)2149324528u);
                }
            }
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP += 24u;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_EntityGreyPuff(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24u;
            c.A1 = c.A0;
            mem.WriteU32(c.SP + 16u, c.RA);
            // Step 0 writes the same values to +52, +22 and +24 as TE5_EntityExplosionVariants,
            // plus 5 at +84, 1 at +86 and 3 at +25.
            c.V0 = mem.ReadU16(c.A1 + 44u);
            if (unchecked(c.V0 == 0u))
            {
                c.V0 = unchecked((uint)201326592u);
                c.V0 = unchecked(c.V0 | 8192u);
                mem.WriteU32(c.A1 + 52u, c.V0);
                c.V0 = unchecked((uint)33173u);
                mem.WriteU16(c.A1 + 22u, (ushort)c.V0);
                c.V0 = unchecked((uint)5u);
                mem.WriteU16(c.A1 + 84u, (ushort)c.V0);
                c.V0 = unchecked((uint)1u);
                mem.WriteU16(c.A1 + 86u, (ushort)c.V0);
                c.V0 = unchecked((uint)16u);
                mem.WriteU8(c.A1 + 24u, (byte)c.V0);
                // +48 selects the per-instance data. Doubled, it picks a u16 copied to both +26
                // and +28; times four, it picks a u32 stored in +12 as the decrement for +4.
                c.V0 = mem.ReadU16(c.A1 + 48u);
                c.V1 = unchecked((uint)3u);
                mem.WriteU8(c.A1 + 25u, (byte)c.V1);
                c.V1 = mem.ReadU16(c.A1 + 48u);
                c.V0 = c.V0 << 1;
                unchecked { c.At = (uint)2149056512; }
                unchecked { c.At = c.At + c.V0; }
                c.V0 = mem.ReadU16(c.At + 5428u);
                c.V1 = c.V1 << 2;
                mem.WriteU16(c.A1 + 26u, (ushort)c.V0);
                mem.WriteU16(c.A1 + 28u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.A1 + 44u);
                unchecked { c.At = (uint)2149056512; }
                unchecked { c.At = c.At + c.V1; }
                c.V1 = mem.ReadU32(c.At + 5444u);
                c.V0 = unchecked(c.V0 + 1u);
                mem.WriteU16(c.A1 + 44u, (ushort)c.V0);
                mem.WriteU32(c.A1 + 12u, c.V1);
            }
            else
            {
                c.V0 = unchecked((uint)201326592u);
                // Uses the same counter and movement as TE5_EntityExplosionVariants: +82 grows by
                // one, +4 drops by +12, and +86 rises on even counts.
                c.V0 = mem.ReadU16(c.A1 + 82u);
                c.A0 = mem.ReadU32(c.A1 + 12u);
                c.V0 = unchecked(c.V0 + 1u);
                mem.WriteU16(c.A1 + 82u, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.A1 + 4u);
                c.V1 = mem.ReadU16(c.A1 + 82u);
                c.V0 = unchecked(c.V0 - c.A0);
                c.V1 = c.V1 & 1u;
                if (unchecked(c.V1 != 0u))
                {
                    mem.WriteU32(c.A1 + 4u, c.V0);
                }
                else
                {
                    mem.WriteU32(c.A1 + 4u, c.V0);
                    c.V0 = mem.ReadU16(c.A1 + 86u);
                    c.V0 = unchecked(c.V0 + 1u);
                    mem.WriteU16(c.A1 + 86u, (ushort)c.V0);
                }
                // The end point here is fixed rather than taken from a table: once the signed +82
                // reaches 37, the shared routine is called.
                unchecked { c.V0 = (uint)(short)mem.ReadU16(c.A1 + 82u); }
                unchecked { c.V0 = (uint)((int)c.V0 < 37 ? 1 : 0); }
                if (unchecked(c.V0 == 0u))
                {
                    c.A0 = c.A1;
                    c.RA = unchecked((uint)2149340636u);
                    Dispatcher.Call(c, m, (uint)2149324528u);
                }
            }
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP += 24u;
            return;
        }
    }
}
