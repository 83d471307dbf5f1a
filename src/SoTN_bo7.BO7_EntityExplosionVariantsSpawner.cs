/*
 * Spawns and updates small effect entities through the CPU context and memory. Two spawners
 * allocate a row of child entities beside a parent. Two update routines take each child through an
 * init step and then a timed move-and-destroy step. A drool routine sets up a chain of records and
 * spawns one explosion on contact, and a helper moves an entity and probes for a hit. Arguments,
 * results and saved registers live in CpuContext fields and in a stack frame below SP. Entity
 * state sits at fixed byte offsets, with field 44 selecting the step.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_bo7
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_EntityExplosionVariantsSpawner(CpuContext c, IMemory m)
    {
        // The cast throws if the memory passed in is not a PSMemory.
        var A = (PSMemory)(object)m;

        // Reserves a 64-byte frame, so SP+80, +84 and +88 here are the caller's stack arguments at
        // SP+16, +20 and +24.
        c.SP -= 64u;
        // The argument at the caller's SP+16 is the y offset added to the parent's field 6.
        c.V1 = A.ReadU32(c.SP + 80u);
        A.WriteU32(c.SP + 36u, c.S3);
        // S3 keeps the parent pointer across the loop, and S0 is the spawn index.
        c.S3 = c.A0;
        A.WriteU32(c.SP + 24u, c.S0);
        c.S0 = 0u;
        A.WriteU32(c.SP + 40u, c.S4);
        c.S4 = c.A1;
        A.WriteU32(c.SP + 52u, c.S7);
        A.WriteU32(c.SP + 60u, c.RA);
        A.WriteU32(c.SP + 56u, c.FP);
        A.WriteU32(c.SP + 48u, c.S6);
        A.WriteU32(c.SP + 44u, c.S5);
        A.WriteU32(c.SP + 32u, c.S2);
        A.WriteU32(c.SP + 28u, c.S1);
        c.V0 = A.ReadU16(c.S3 + 6u);
        // The low byte of the caller's SP+20 argument is a base index into the per-child tables.
        c.S2 = A.ReadU8(c.SP + 84u);
        c.FP = c.V0 + c.V1;
        c.V0 = A.ReadU16(c.S3 + 2u);
        c.V1 = A.ReadU32(c.SP + 88u);
        // The starting x is the parent's field 2 plus A3.
        c.A0 = c.V0 + c.A3;
        // Only the low byte of A1 is the count, so the count is 0 to 255 and zero spawns nothing.
        c.V0 = c.S4 & 255u;
        if ((int)c.V0 <= 0)
        {
            c.S7 = c.A2;
        }
        else
        {
            c.S7 = c.A2;
            // S5 is the first argument of every BO7_AllocEntity call, and the second argument is
            // S5 + 6016.
            c.S5 = 2148007936u;
            c.S5 = c.S5 - 22184u;
            // The x step comes from the caller's SP+24, sign-extended from 16 bits, so it can be
            // negative.
            c.V0 = c.V1 << 16;
            c.S6 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;
            do
            {
                Interrupts.Poll(c, m);
                c.A1 = c.S5 + 6016u;
                c.A0 = c.S5;
                c.RA = 2149178100u; BO7_AllocEntity(c, m);
                c.A0 = c.V0;
                // A zero result means no entity was obtained. That slot is skipped, but the index
                // and x still advance.
                if (c.A0 != 0u)
                {
                    // Field 38 gets 20 and field 40 gets a fixed address. The sibling spawner uses
                    // 21 and a different address.
                    c.V0 = 20u;
                    A.WriteU16(c.A0 + 38u, (ushort)c.V0);
                    c.V0 = 2149187584u;
                    c.V0 = c.V0 - 9076u;
                    A.WriteU32(c.A0 + 40u, c.V0);
                    c.V0 = c.S7 & 255u;
                    A.WriteU16(c.A0 + 48u, (ushort)c.V0);
                    // Field 148 stores base + index, which BO7_EntityExplosionVariants later uses
                    // to choose the velocity word.
                    c.V0 = c.S2 + c.S0;
                    A.WriteU8(c.A0 + 148u, (byte)c.V0);
                    c.V0 = c.S2 + c.S0;
                    // Base + index, doubled, picks a halfword from the table at base+4672 for
                    // fields 26 and 28. For example, base 3 and index 1 read entry 4, at byte
                    // offset 8.
                    c.V0 = c.V0 << 1;
                    A.WriteU16(c.A0 + 2u, (ushort)c.S1);
                    A.WriteU16(c.A0 + 6u, (ushort)c.FP);
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V1 = A.ReadU16(c.At + 4672u);
                    c.V0 = 3u;
                    A.WriteU8(c.A0 + 25u, (byte)c.V0);
                    A.WriteU16(c.A0 + 26u, (ushort)c.V1);
                    A.WriteU16(c.A0 + 28u, (ushort)c.V1);
                    // The child's field 36 is one more than the parent's.
                    c.V0 = A.ReadU16(c.S3 + 36u);
                    c.V0 = c.V0 + 1u;
                    A.WriteU16(c.A0 + 36u, (ushort)c.V0);
                }
                else
                {
                    c.V0 = 20u;
                }
                c.S0 = c.S0 + 1u;
                c.V0 = c.S4 & 255u;
                // A signed compare ends the loop after count passes. For example, count 3, x 100
                // and step 16 place children at 100, 116 and 132.
                c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0u) break;
                c.S1 = c.S1 + c.S6;
            } while (true);
            c.S1 = c.S1 + c.S6;
        }
        // Restores the callee-saved registers from the frame before releasing it.
        c.RA = A.ReadU32(c.SP + 60u);
        c.FP = A.ReadU32(c.SP + 56u);
        c.S7 = A.ReadU32(c.SP + 52u);
        c.S6 = A.ReadU32(c.SP + 48u);
        c.S5 = A.ReadU32(c.SP + 44u);
        c.S4 = A.ReadU32(c.SP + 40u);
        c.S3 = A.ReadU32(c.SP + 36u);
        c.S2 = A.ReadU32(c.SP + 32u);
        c.S1 = A.ReadU32(c.SP + 28u);
        c.S0 = A.ReadU32(c.SP + 24u);
        c.SP += 64u;
        return;
    }

    /// <summary>
    /// Runs the same loop as BO7_EntityExplosionVariantsSpawner, with A0 as parent, the low byte of
    /// A1 as count, A3 as x offset, the caller's SP+16 as y offset and SP+24 as a signed 16-bit x
    /// step. It takes no base-index argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019DBA4_bo7(CpuContext c, IMemory m)
    {
        var A = (PSMemory)(object)m;

        c.SP -= 56u;
        c.V1 = A.ReadU32(c.SP + 72u);
        A.WriteU32(c.SP + 32u, c.S2);
        c.S2 = c.A0;
        A.WriteU32(c.SP + 24u, c.S0);
        A.WriteU32(c.SP + 52u, c.RA);
        A.WriteU32(c.SP + 48u, c.S6);
        A.WriteU32(c.SP + 44u, c.S5);
        A.WriteU32(c.SP + 40u, c.S4);
        A.WriteU32(c.SP + 36u, c.S3);
        A.WriteU32(c.SP + 28u, c.S1);
        c.V0 = A.ReadU16(c.S2 + 6u);
        c.S3 = c.A1;
        c.S6 = c.V0 + c.V1;
        c.V0 = A.ReadU16(c.S2 + 2u);
        c.V1 = A.ReadU32(c.SP + 80u);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S3 & 255u;
        if ((int)c.V0 <= 0)
        {
            c.S0 = 0u;
        }
        else
        {
            c.S0 = 0u;
            c.S4 = 2148007936u;
            c.S4 = c.S4 - 22184u;
            c.V0 = c.V1 << 16;
            c.S5 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;
            do
            {
                Interrupts.Poll(c, m);
                c.A1 = c.S4 + 6016u;
                c.A0 = c.S4;
                c.RA = 2149178388u; BO7_AllocEntity(c, m);
                c.V1 = c.V0;
                if (c.V1 != 0u)
                {
                    // Children get 21 in field 38 and a fixed address in field 40.
                    c.V0 = 21u;
                    A.WriteU16(c.V1 + 38u, (ushort)c.V0);
                    c.V0 = 2149187584u;
                    c.V0 = c.V0 - 8836u;
                    A.WriteU32(c.V1 + 40u, c.V0);
                    A.WriteU16(c.V1 + 2u, (ushort)c.S1);
                    A.WriteU16(c.V1 + 6u, (ushort)c.S6);
                    // Field 48 receives the loop index itself, so children are numbered 0, 1, 2 in
                    // spawn order.
                    A.WriteU16(c.V1 + 48u, (ushort)c.S0);
                    c.V0 = A.ReadU16(c.S2 + 36u);
                    c.V0 = c.V0 + 1u;
                    A.WriteU16(c.V1 + 36u, (ushort)c.V0);
                }
                else
                {
                    c.V0 = 21u;
                }
                c.S0 = c.S0 + 1u;
                c.V0 = c.S3 & 255u;
                c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0u) break;
                c.S1 = c.S1 + c.S5;
            } while (true);
            c.S1 = c.S1 + c.S5;
        }
        c.RA = A.ReadU32(c.SP + 52u);
        c.S6 = A.ReadU32(c.SP + 48u);
        c.S5 = A.ReadU32(c.SP + 44u);
        c.S4 = A.ReadU32(c.SP + 40u);
        c.S3 = A.ReadU32(c.SP + 36u);
        c.S2 = A.ReadU32(c.SP + 32u);
        c.S1 = A.ReadU32(c.SP + 28u);
        c.S0 = A.ReadU32(c.SP + 24u);
        c.SP += 56u;
        return;
    }

    /// <summary>
    /// Updates a child made by BO7_EntityExplosionVariantsSpawner each frame: step 0 in field 44
    /// initializes it, and any later step moves it and times it out.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_EntityExplosionVariants(CpuContext c, IMemory m)
    {
        var A = (PSMemory)(object)m;

        c.SP -= 24u;
        c.A2 = c.A0;
        A.WriteU32(c.SP + 16u, c.RA);
        c.V0 = A.ReadU16(c.A2 + 44u);
        if (c.V0 != 0u)
        {
            c.A0 = 201326592u;
            // Field 82 counts update calls, and each call subtracts the word at 12 from the word
            // at 4.
            c.V0 = A.ReadU16(c.A2 + 82u);
            c.A0 = A.ReadU32(c.A2 + 12u);
            c.V0 = c.V0 + 1u;
            A.WriteU16(c.A2 + 82u, (ushort)c.V0);
            c.V0 = A.ReadU32(c.A2 + 4u);
            c.V1 = A.ReadU16(c.A2 + 82u);
            c.V0 = c.V0 - c.A0;
            // Field 86 advances only when the new count is even, so it steps on counts 2, 4, 6 and
            // so on.
            c.V1 = c.V1 & 1u;
            if (c.V1 != 0u)
            {
                A.WriteU32(c.A2 + 4u, c.V0);
            }
            else
            {
                A.WriteU32(c.A2 + 4u, c.V0);
                c.V0 = A.ReadU16(c.A2 + 86u);
                c.V0 = c.V0 + 1u;
                A.WriteU16(c.A2 + 86u, (ushort)c.V0);
            }
            // The lifetime limit is the halfword at base+4756 indexed by field 48. The entity is
            // destroyed once the signed count exceeds it, so a limit of 10 ends on the call that
            // makes the count 11.
            c.V0 = A.ReadU16(c.A2 + 48u);
            c.V1 = (uint)(short)A.ReadU16(c.A2 + 82u);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = A.ReadU16(c.At + 4756u);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = c.A2;
                c.RA = 2149178732u; DestroyEntity_bo7(c, m);
            }
        }
        else
        {
            c.A0 = 201326592u;
            c.A0 = c.A0 | 8192u;
            // Field 148 (base + index), times four, selects the velocity word for field 12 from
            // the table at base+4728.
            c.V0 = A.ReadU8(c.A2 + 148u);
            c.V1 = A.ReadU16(c.A2 + 44u);
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A1 = A.ReadU32(c.At + 4728u);
            c.V1 = c.V1 + 1u;
            A.WriteU32(c.A2 + 52u, c.A0);
            // Field 86 starts from a byte table at base+4752, indexed by field 48 without scaling.
            c.A0 = A.ReadU16(c.A2 + 48u);
            c.V0 = 33173u;
            A.WriteU16(c.A2 + 22u, (ushort)c.V0);
            c.V0 = 2u;
            A.WriteU16(c.A2 + 84u, (ushort)c.V0);
            A.WriteU32(c.A2 + 12u, c.A1);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.A0 = A.ReadU8(c.At + 4752u);
            c.V0 = 16u;
            A.WriteU8(c.A2 + 24u, (byte)c.V0);
            // Step 44 goes from 0 to 1, so the next call takes the update branch.
            A.WriteU16(c.A2 + 44u, (ushort)c.V1);
            A.WriteU16(c.A2 + 86u, (ushort)c.A0);
        }
        c.RA = A.ReadU32(c.SP + 16u);
        c.SP += 24u;
        return;
    }

    /// <summary>
    /// Follows the same two-step shape as BO7_EntityExplosionVariants, but with a fixed lifetime
    /// and tables indexed only by field 48.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_EntityGreyPuff(CpuContext c, IMemory m)
    {
        var A = (PSMemory)(object)m;

        c.SP -= 24u;
        c.A1 = c.A0;
        A.WriteU32(c.SP + 16u, c.RA);
        c.V0 = A.ReadU16(c.A1 + 44u);
        if (c.V0 != 0u)
        {
            c.V0 = 201326592u;
            c.V0 = A.ReadU16(c.A1 + 82u);
            c.A0 = A.ReadU32(c.A1 + 12u);
            c.V0 = c.V0 + 1u;
            A.WriteU16(c.A1 + 82u, (ushort)c.V0);
            c.V0 = A.ReadU32(c.A1 + 4u);
            c.V1 = A.ReadU16(c.A1 + 82u);
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 & 1u;
            if (c.V1 != 0u)
            {
                A.WriteU32(c.A1 + 4u, c.V0);
            }
            else
            {
                A.WriteU32(c.A1 + 4u, c.V0);
                c.V0 = A.ReadU16(c.A1 + 86u);
                c.V0 = c.V0 + 1u;
                A.WriteU16(c.A1 + 86u, (ushort)c.V0);
            }
            // The entity is destroyed once the signed count reaches 37. Starting from 0, that is
            // the 37th update call.
            c.V0 = (uint)(short)A.ReadU16(c.A1 + 82u);
            c.V0 = (uint)((int)c.V0 < 37 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.A0 = c.A1;
                c.RA = 2149178976u; DestroyEntity_bo7(c, m);
            }
        }
        else
        {
            c.V0 = 201326592u;
            c.V0 = c.V0 | 8192u;
            A.WriteU32(c.A1 + 52u, c.V0);
            c.V0 = 33173u;
            A.WriteU16(c.A1 + 22u, (ushort)c.V0);
            // Init sets field 84 to 5 and field 86 to 1, where the explosion variant uses 2 and a
            // table value.
            c.V0 = 5u;
            A.WriteU16(c.A1 + 84u, (ushort)c.V0);
            c.V0 = 1u;
            A.WriteU16(c.A1 + 86u, (ushort)c.V0);
            c.V0 = 16u;
            A.WriteU8(c.A1 + 24u, (byte)c.V0);
            c.V0 = A.ReadU16(c.A1 + 48u);
            c.V1 = 3u;
            A.WriteU8(c.A1 + 25u, (byte)c.V1);
            // Field 48 indexes two tables: halfwords at base+4688 for fields 26 and 28, and words
            // at base+4704 for the velocity in field 12.
            c.V1 = A.ReadU16(c.A1 + 48u);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = A.ReadU16(c.At + 4688u);
            c.V1 = c.V1 << 2;
            A.WriteU16(c.A1 + 26u, (ushort)c.V0);
            A.WriteU16(c.A1 + 28u, (ushort)c.V0);
            c.V0 = A.ReadU16(c.A1 + 44u);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V1 = A.ReadU32(c.At + 4704u);
            c.V0 = c.V0 + 1u;
            A.WriteU16(c.A1 + 44u, (ushort)c.V0);
            A.WriteU32(c.A1 + 12u, c.V1);
        }
        c.RA = A.ReadU32(c.SP + 16u);
        c.SP += 24u;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_EntityOlroxDrool(CpuContext c, IMemory m)
    {
        var A = (PSMemory)(object)m;

        c.SP -= 56u;
        A.WriteU32(c.SP + 44u, c.S1);
        c.S1 = c.A0;
        A.WriteU32(c.SP + 48u, c.RA);
        A.WriteU32(c.SP + 40u, c.S0);
        c.V1 = A.ReadU16(c.S1 + 44u);
        // Step 0 sets up and step 1 tracks. Any other step does nothing here.
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1024u;
            c.RA = 2149179060u; BO7_InitializeEntity(c, m);
            c.A0 = 2u;
            c.V0 = 2147745792u;
            c.V0 = A.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            // Calls the routine whose address is stored at a fixed location, passing A0 = 2 and A1
            // = 1. Its result, sign-extended from 16 bits, is an index, and -1 stops the setup.
            c.RA = 2149179084u; Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                // The shifts and adds build index × 52 (2a, 3a, 12a, 13a, 52a), a record stride
                // from a fixed base. For example, index 2 gives base + 104.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                c.V0 = A.ReadU32(c.S1 + 52u);
                c.V1 = 8388608u;
                // Field 100 keeps the index for the release call, field 124 keeps the first
                // record, and field 52 gains bit 0x800000.
                A.WriteU32(c.S1 + 100u, c.A0);
                A.WriteU16(c.S1 + 60u, (ushort)0);
                A.WriteU32(c.S1 + 124u, c.S0);
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0u)
                {
                    A.WriteU32(c.S1 + 52u, c.V0);
                }
                else
                {
                    A.WriteU32(c.S1 + 52u, c.V0);
                    c.A0 = 64u;
                    c.A2 = 255u;
                    c.A1 = 16u;
                    // Follows the link word at offset 0 of each record until it is zero. Each
                    // record gets the entity's x at offsets 8 and 20, its y at 10 and 22, fixed
                    // byte values, field 50 ORed with 55, and field 38 set to the entity's field
                    // 36 plus one.
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = A.ReadU16(c.S1 + 2u);
                        A.WriteU16(c.S0 + 20u, (ushort)c.V0);
                        A.WriteU16(c.S0 + 8u, (ushort)c.V0);
                        c.V0 = A.ReadU16(c.S1 + 6u);
                        A.WriteU8(c.S0 + 4u, (byte)c.A0);
                        A.WriteU8(c.S0 + 16u, (byte)0);
                        A.WriteU8(c.S0 + 5u, (byte)c.A0);
                        A.WriteU8(c.S0 + 17u, (byte)0);
                        A.WriteU8(c.S0 + 6u, (byte)c.A2);
                        A.WriteU8(c.S0 + 18u, (byte)c.A1);
                        A.WriteU16(c.S0 + 22u, (ushort)c.V0);
                        A.WriteU16(c.S0 + 10u, (ushort)c.V0);
                        c.V0 = A.ReadU16(c.S0 + 50u);
                        c.V1 = A.ReadU16(c.S1 + 36u);
                        c.V0 = c.V0 | 55u;
                        c.V1 = c.V1 + 1u;
                        A.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        A.WriteU16(c.S0 + 38u, (ushort)c.V1);
                        c.S0 = A.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
            }
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.S0 = A.ReadU32(c.S1 + 124u);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4764u;
                c.A1 = 0u;
                // Only the low byte of the BO7_CheckColliderOffsets result is tested.
                c.RA = 2149179296u; BO7_CheckColliderOffsets(c, m);
                c.V0 = c.V0 & 255u;
                if (c.V0 != 0u)
                {
                    c.V0 = A.ReadU16(c.S0 + 22u);
                    // On contact, the record's field 22 grows by 2 per call.
                    c.V0 = c.V0 + 2u;
                    A.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    c.V0 = A.ReadU16(c.S1 + 46u);
                    // Field 46 latches after the first contact, so only one explosion child is
                    // spawned: count 1, type 2, zero offsets, base index 3 and step 0.
                    if (c.V0 != 0u)
                    {
                        c.A0 = c.S1;
                    }
                    else
                    {
                        c.A0 = c.S1;
                        c.A1 = 1u;
                        c.V0 = 3u;
                        c.A2 = 2u;
                        c.A3 = 0u;
                        A.WriteU32(c.SP + 16u, 0u);
                        A.WriteU32(c.SP + 20u, c.V0);
                        A.WriteU32(c.SP + 24u, 0u);
                        c.RA = 2149179372u; BO7_EntityExplosionVariantsSpawner(c, m);
                        c.V0 = 1u;
                        A.WriteU16(c.S1 + 46u, (ushort)c.V0);
                    }
                }
                else
                {
                    // Without contact, field 12 grows by 1024 each call and is then added to the
                    // word at 4.
                    c.V0 = A.ReadU32(c.S1 + 12u);
                    c.V1 = A.ReadU32(c.S1 + 4u);
                    c.V0 = c.V0 + 1024u;
                    c.V1 = c.V1 + c.V0;
                    A.WriteU32(c.S1 + 12u, c.V0);
                    A.WriteU32(c.S1 + 4u, c.V1);
                    // Field 10 still holds the previous y here. If field 22 trails it by 9 or
                    // more, field 22 becomes field 10 minus 8, so 100 and 90 give 92.
                    c.V0 = (uint)(short)A.ReadU16(c.S0 + 10u);
                    c.V1 = (uint)(short)A.ReadU16(c.S0 + 22u);
                    c.A0 = c.V0;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = c.A0 - 8u;
                    }
                    else
                    {
                        c.V0 = c.A0 - 8u;
                        A.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    }
                }
                c.V0 = A.ReadU16(c.S1 + 2u);
                // Field 22 is read before field 10 is refreshed, so the test uses the new y.
                c.V1 = (uint)(short)A.ReadU16(c.S0 + 22u);
                A.WriteU16(c.S0 + 8u, (ushort)c.V0);
                c.V0 = A.ReadU16(c.S1 + 2u);
                A.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.V0 = A.ReadU16(c.S1 + 6u);
                A.WriteU16(c.S0 + 10u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                // Once the signed y falls below field 22, the index in field 100 is passed to a
                // routine at a fixed address, and the entity is then destroyed.
                if (c.V0 != 0u)
                {
                    c.A0 = A.ReadU32(c.S1 + 100u);
                    c.V0 = 2147745792u;
                    c.V0 = A.ReadU32(c.V0 - 14412u);
                    c.RA = 2149179520u; Dispatcher.Call(c, m, c.V0);
                    c.A0 = c.S1;
                    c.RA = 2149179528u; DestroyEntity_bo7(c, m);
                }
            }
        }
        c.RA = A.ReadU32(c.SP + 48u);
        c.S1 = A.ReadU32(c.SP + 44u);
        c.S0 = A.ReadU32(c.SP + 40u);
        c.SP += 56u;
        return;
    }

    /// <summary>
    /// Moves the entity named by a fixed pointer and probes for a hit. A0 points at two halfword
    /// offsets. V0 returns 1 only when a hit leaves the halved, negated velocity above -65536, and
    /// 0 otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_UnkCollisionFunc5(CpuContext c, IMemory m)
    {
        var A = (PSMemory)(object)m;

        c.SP -= 64u;
        A.WriteU32(c.SP + 56u, c.S0);
        A.WriteU32(c.SP + 60u, c.RA);
        c.S0 = c.A0;
        // BO7_FallEntity runs first, before the position update.
        c.RA = 2149179572u; BO7_FallEntity(c, m);
        c.A1 = 2147942400u;
        // The entity pointer is read from a fixed address. Word 0 gains word 8, and word 4 gains
        // word 12.
        c.A1 = A.ReadU32(c.A1 - 15432u);
        c.V0 = A.ReadU32(c.A1);
        c.V1 = A.ReadU32(c.A1 + 8u);
        c.V0 = c.V0 + c.V1;
        A.WriteU32(c.A1, c.V0);
        c.V0 = A.ReadU32(c.A1 + 4u);
        c.V1 = A.ReadU32(c.A1 + 12u);
        c.A0 = A.ReadU32(c.A1 + 12u);
        c.V0 = c.V0 + c.V1;
        // A negative word 12 skips the probe and returns 0.
        if ((int)c.A0 < 0)
        {
            A.WriteU32(c.A1 + 4u, c.V0);
            c.V0 = 0u;
        }
        else
        {
            A.WriteU32(c.A1 + 4u, c.V0);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            // Field 2 is read before A1, which still holds the entity pointer, is overwritten with
            // field 6.
            c.A0 = A.ReadU16(c.A1 + 2u);
            c.A1 = A.ReadU16(c.A1 + 6u);
            c.V0 = A.ReadU16(c.S0);
            c.V1 = A.ReadU16(c.S0 + 2u);
            c.A0 = c.A0 + c.V0;
            c.A1 = c.A1 + c.V1;
            c.A0 = c.A0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = 2147745792u;
            c.V0 = A.ReadU32(c.V0 - 14404u);
            c.A1 = (uint)((int)c.A1 >> 16);
            // Calls the probe at a fixed address with signed x and y, a result buffer at SP+16,
            // and A3 = 0.
            c.RA = 2149179692u; Dispatcher.Call(c, m, c.V0);
            c.V0 = A.ReadU32(c.SP + 16u);
            // Bit 0 of the buffer's first word marks a hit.
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.V0 = 0u;
            }
            else
            {
                c.V0 = 0u;
                c.A0 = 2147942400u;
                c.A0 = A.ReadU32(c.A0 - 15432u);
                // The pointer is reloaded, and field 6 is shifted by the halfword at buffer offset
                // 24.
                c.A1 = A.ReadU16(c.SP + 40u);
                c.V0 = A.ReadU16(c.A0 + 6u);
                c.V1 = A.ReadU32(c.A0 + 12u);
                c.V0 = c.V0 + c.A1;
                // The negated velocity is halved toward zero by adding the sign bit before the
                // shift. For example, 196608 becomes -98304 and returns 0, while 65536 becomes
                // -32768 and returns 1.
                c.V1 = 0u - c.V1;
                A.WriteU16(c.A0 + 6u, (ushort)c.V0);
                c.V0 = c.V1 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V0 = 4294901760u;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    A.WriteU32(c.A0 + 12u, c.V1);
                    c.V0 = 0u;
                }
                else
                {
                    A.WriteU32(c.A0 + 12u, c.V1);
                    c.V0 = 1u;
                }
            }
        }
        c.RA = A.ReadU32(c.SP + 60u);
        c.S0 = A.ReadU32(c.SP + 56u);
        c.SP += 64u;
        return;
    }
}
