/*
 * Runs one frame of an entity and fills records for the parts of a multi-part sprite, working on a
 * CpuContext register set and PSMemory rather than C# locals. The entity routine takes the entity
 * address in A0 and dispatches on the step halfword at +0x2C. In step 2 it also dispatches on the
 * sub-step halfword at +0x2E, and every frame that does not destroy the entity ends by refreshing
 * +0x10, +0x12, +0x46 and +0x47 from two tables. An entity with flag 0x100 set in its word at
 * +0x34 instead spawns a child and destroys itself. Its state lives in the entity block and in a
 * record whose index and address it keeps at +0x64 and +0x7C. The second routine walks a chain of
 * records starting at A1, writes one record per sprite part, and returns the next link in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_chi
{
    /// <summary>
    /// Saves S0, S1, S2 and RA in a 72-byte frame and keeps the entity address in S1 for the whole
    /// call. S2 is set to 1 and serves as the constant that the step and sub-step values are
    /// compared against. Every path restores the saved registers at L_8018F164, and every path
    /// except the destroy path passes through the table refresh at L_8018E854_7 first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityCorpseweedProjectile_chi(CpuContext context, IMemory memory)
    {
        var ps = (PSMemory)memory;

        context.SP -= 72;
        ps.WriteU32(context.SP + 60, context.S1);
        context.S1 = context.A0;
        ps.WriteU32(context.SP + 68, context.RA);
        ps.WriteU32(context.SP + 64, context.S2);
        ps.WriteU32(context.SP + 56, context.S0);

        // A nonzero byte at +0x48 whose top bit 0x80 is clear sets flag 0x100 in the word at
        // +0x34. A zero byte, or one of 0x80 or more, leaves the flag as it was.
        context.V0 = ps.ReadU8(context.S1 + 0x48);
        if (context.V0 != 0)
        {
            context.V0 = ps.ReadU8(context.S1 + 0x48);
            context.V0 &= 0x80;
            if (context.V0 == 0)
            {
                context.V0 = ps.ReadU32(context.S1 + 0x34);
                context.V0 |= 0x100;
                ps.WriteU32(context.S1 + 0x34, context.V0);
            }
        }

        // With flag 0x100 set, AllocEntity_chi is called with 0x80080000 − 10152 (0x8007D858) in
        // A0 and 0x1780 bytes past that in A1. If it returns a nonzero V0,
        // CreateEntityFromEntity_chi runs with A0 = 2, this entity and the new one, and the new
        // entity's halfword at +0x30 is cleared. Either way the entity then destroys itself, so a
        // zero return simply skips the child.
        context.V0 = ps.ReadU32(context.S1 + 0x34);
        context.V0 &= 0x100;
        if (context.V0 == 0)
        {
            context.S2 = 1;
        }
        else
        {
            context.S2 = 1;
            context.A0 = 0x80080000u;
            context.A0 = context.A0 - 10152u;
            context.A1 = context.A0 + 0x1780u;
            context.RA = 0x801AB130u;
            AllocEntity_chi(context, memory);
            context.S0 = context.V0;
            if (context.S0 == 0)
            {
                context.A0 = 0x00000002u;
                goto L_8018E858;
            }

            context.A0 = 0x00000002u;
            context.A1 = context.S1;
            context.A2 = context.S0;
            context.RA = 0x801AB148u;
            CreateEntityFromEntity_chi(context, memory);
            ps.WriteU16(context.S0 + 0x30, 0);
            goto L_8018E858;
        }

        // Dispatches on the step at +0x2C. Step 0 runs the setup block below, and step 1 falls out
        // of this if/else to the AnimateEntity_chi call that follows it. Step 2 jumps to
        // L_8018E6D0. Any other value, including a negative one, goes straight to the table
        // refresh.
        context.S0 = ps.ReadU16(context.S1 + 0x2C);
        if (context.S0 == context.S2)
        {
            context.V0 = (uint)((int)context.S0 < 2 ? 1 : 0);
        }
        else
        {
            context.V0 = (uint)((int)context.S0 < 2 ? 1 : 0);
            if (context.V0 != 0)
            {
                if (context.S0 != 0)
                    goto L_8018E854_7;
            }
            else
            {
                context.V0 = 2u;
                if (context.S0 != context.V0)
                    goto L_8018E854_7;
                goto L_8018E6D0;
            }

            // Step 0 initializes the entity from the data at 0x80180000 + 1780 (decimal), then
            // builds a speed from the value GetDistanceToPlayerX_chi returns in V0.
            context.A0 = 0x80180000u + 1780u;
            context.RA = 0x801AB19Cu;
            InitializeEntity_chi(context, memory);
            context.RA = 0x801AB1A4u;
            GetDistanceToPlayerX_chi(context, memory);
            context.V1 = context.V0;
            // The returned value is capped at 96: any signed value of 97 or more becomes 96, while
            // smaller and negative values pass through unchanged.
            context.V0 = (uint)((int)context.V1 < 97 ? 1 : 0);
            if (context.V0 == 0)
                context.V1 = 96;

            // The capped value is shifted left 11 bits and stored as the 32-bit word at +0x8,
            // negated when the halfword at +0x14 is nonzero. In the zero branch the negation is
            // replaced by the unnegated shift. Example: 40 gives 40 << 11 = 81920 (0x14000), or
            // −81920 with +0x14 set; 200 is capped to 96 and gives 0x30000.
            context.V0 = ps.ReadU16(context.S1 + 0x14);
            if (context.V0 == 0)
            {
                context.V0 = 0u - context.V1;
            }
            else
            {
                context.V0 = 0u - context.V1;
                context.V0 = context.V0 << 11;
                goto L_8018E938;
            }

            context.V0 = context.V1 << 11;
L_8018E938:
            ps.WriteU32(context.S1 + 0x8, context.V0);

            // Calls the routine whose address is stored at 0x80040000 − 14408, passing A0 = 4 and
            // A1 = 2. Only the low 16 bits of its result are kept, sign-extended. A result of −1
            // sends the entity to the destroy path.
            context.A0 = 4u;
            context.V0 = 0x80040000u;
            context.V0 = ps.ReadU32(context.V0 - 14408);
            context.A1 = 2u;
            context.RA = 0x801AB1F0u;
            Dispatcher.Call(context, memory, context.V0);

            context.V0 = context.V0 << 16;
            context.A0 = (uint)((int)context.V0 >> 16);
            context.V0 = 0xFFFFFFFFu;
            if (context.A0 == context.V0)
            {
                context.V0 = context.A0 << 1;
                goto L_8018E858;
            }

            // The record address is base 0x80080000 + 28652 plus index × 52, built from shifts and
            // adds: 2i + i = 3i, then ×4 = 12i, then + i = 13i, then ×4 = 52i. For index 3 the
            // record sits 156 bytes past the base. The index goes to +0x64 and the address to
            // +0x7C, and flag 0x800000 is set in +0x34.
            context.V0 = context.A0 << 1;
            context.V0 = context.V0 + context.A0;
            context.V0 = context.V0 << 2;
            context.V0 = context.V0 + context.A0;
            context.V0 = context.V0 << 2;
            context.V1 = 0x80080000u;
            context.V1 = context.V1 + 28652u;
            context.A3 = context.V0 + context.V1;
            context.V0 = ps.ReadU32(context.S1 + 0x34);
            context.V1 = 0x00800000u;
            ps.WriteU32(context.S1 + 0x64, context.A0);
            ps.WriteU32(context.S1 + 0x7C, context.A3);
            context.V0 = context.V0 | context.V1;
            ps.WriteU32(context.S1 + 0x34, context.V0);
            // Fills the record: 0x13 goes to +0x1A, 0x209 to +0xE, and 0x40 to the bytes at +4, +5
            // and +6. The word at +4, which includes the unwritten byte at +7, is then copied to
            // +0x10, +0x1C and +0x28.
            context.V0 = 0x00000013u;
            ps.WriteU16(context.A3 + 0x1A, (ushort)context.V0);
            context.V0 = 0x00000209u;
            ps.WriteU16(context.A3 + 0xE, (ushort)context.V0);
            context.V0 = 0x00000040u;
            ps.WriteU8(context.A3 + 0x6, (byte)context.V0);
            ps.WriteU8(context.A3 + 0x5, (byte)context.V0);
            ps.WriteU8(context.A3 + 0x4, (byte)context.V0);
            context.A0 = ps.ReadU32(context.A3 + 0x4);
            context.A1 = ps.ReadU32(context.A3 + 0x4);
            context.A2 = ps.ReadU32(context.A3 + 0x4);
            context.V1 = 0x00000080u;
            // V0 still holds 0x40 and V1 holds 0x80. So the bytes at +0xC, +0xD, +0x19 and +0x24
            // get 0x40, and those at +0x18, +0x25, +0x30 and +0x31 get 0x80.
            ps.WriteU8(context.A3 + 0x24, (byte)context.V0);
            ps.WriteU8(context.A3 + 0xC, (byte)context.V0);
            ps.WriteU8(context.A3 + 0x30, (byte)context.V1);
            ps.WriteU8(context.A3 + 0x18, (byte)context.V1);
            ps.WriteU8(context.A3 + 0x19, (byte)context.V0);
            ps.WriteU8(context.A3 + 0xD, (byte)context.V0);
            ps.WriteU8(context.A3 + 0x31, (byte)context.V1);
            ps.WriteU8(context.A3 + 0x25, (byte)context.V1);
            ps.WriteU32(context.A3 + 0x10, context.A0);
            ps.WriteU32(context.A3 + 0x1C, context.A1);
            ps.WriteU32(context.A3 + 0x28, context.A2);

            // The record's +0x32 gets 10, and its +0x26 gets the entity's halfword at +0x24 minus
            // one. When +0x24 is 0 this wraps to 0xFFFF in the 16-bit store.
            context.V0 = ps.ReadU16(context.S1 + 0x24);
            context.V1 = 10u;
            ps.WriteU16(context.A3 + 0x32, (ushort)context.V1);
            context.V0 = context.V0 - 1u;
            ps.WriteU16(context.A3 + 0x26, (ushort)context.V0);
            goto L_8018E854_7;
        }

        // Step 1 animates with the data at 0x80180000 + 6020 and moves the entity, then adds
        // 0x2000 to the 32-bit word at +0xC. Because the add follows the MoveEntity_chi call, that
        // call saw the value from before the add.
        context.A0 = 0x80180000u + 6020u;
        context.A1 = context.S1;
        context.RA = 0x801AB2BCu;
        AnimateEntity_chi(context, memory);
        context.RA = 0x801AB2C4u;
        MoveEntity_chi(context, memory);
        context.A2 = context.SP + 0x10;
        context.A3 = 0;

        // Sets up the arguments for the routine stored at 0x80040000 − 14404. A0 is the signed
        // halfword at +0x2 and A1 is the signed halfword at +0x6 plus one. A2 points to a result
        // buffer at SP + 0x10 in this frame, and A3 is zero.
        context.A0 = (uint)(short)ps.ReadU16(context.S1 + 0x2);
        context.V0 = ps.ReadU32(context.S1 + 0xC);
        context.A1 = (uint)(short)ps.ReadU16(context.S1 + 0x6);
        context.V0 = context.V0 + 8192u;
        ps.WriteU32(context.S1 + 0xC, context.V0);
        context.V0 = 0x80040000u;
        context.V0 = ps.ReadU32(context.V0 - 14404);
        context.A1 = context.A1 + 1u;
        context.RA = 0x801AB2F4u;
        Dispatcher.Call(context, memory, context.V0);

        // Bit 0 of the buffer's first word decides what happens next. When it is clear, nothing
        // else changes and the frame ends at the table refresh.
        context.V0 = ps.ReadU32(context.SP + 0x10);
        context.V0 = context.V0 & 1u;
        if (context.V0 == 0)
        {
            goto L_8018E854_7;
        }

        // When bit 0 is set, the routine stored at 0x80040000 − 14372 is called with A0 = 0x672.
        // The halfword at SP + 0x28, 24 bytes into the result buffer, is then added to +0x6, and
        // SetStep_chi runs with A0 = 2.
        context.V0 = 0x80040000u;
        context.V0 = ps.ReadU32(context.V0 - 14372);
        context.A0 = 0x00000672u;
        context.RA = 0x801AB31Cu;
        Dispatcher.Call(context, memory, context.V0);

        context.V0 = ps.ReadU16(context.S1 + 0x6);
        context.V1 = ps.ReadU16(context.SP + 0x28);
        context.A0 = 2u;
        context.V0 = context.V0 + context.V1;
        ps.WriteU16(context.S1 + 0x6, (ushort)context.V0);
        context.RA = 0x801AB334u;
        SetStep_chi(context, memory);
        goto L_8018E854_7;

// Step 2 animates with the data at 0x80180000 + 6028. A zero return falls into the destroy path;
// any other value continues to the sub-step dispatch.
L_8018E6D0:
        context.A0 = 0x80180000u + 6028u;
        context.A1 = context.S1;
        context.RA = 0x801AB34Cu;
        AnimateEntity_chi(context, memory);
        if (context.V0 != 0)
        {
            goto L_8018E840;
        }

// The destroy path is reached from the flag-0x100 hand-off, a −1 record index, or a finished
// step-2 animation. It skips the table refresh and goes straight to the register restore.
L_8018E858:
        context.A0 = context.S1;
        context.RA = 0x801AB35Cu;
        DestroyEntity_chi(context, memory);
        goto L_8018F164;

// Dispatches on the sub-step at +0x2E, with A3 holding the record address saved at +0x7C. Sub-step
// 0 places the record, and sub-step 1 runs the increments after this if/else. Sub-step 2 is
// compared against S0, which still holds step value 2, and jumps to L_8018E7B0. Any other value
// ends the frame.
L_8018E840:
        context.V1 = ps.ReadU16(context.S1 + 0x2E);
        context.A3 = ps.ReadU32(context.S1 + 0x7C);
        if (context.V1 == context.S2)
        {
            context.V0 = (uint)((int)context.V1 < 2 ? 1 : 0);
        }
        else
        {
            context.V0 = (uint)((int)context.V1 < 2 ? 1 : 0);
            if (context.V0 != 0)
            {
                if (context.V1 != 0)
                    goto L_8018E854_7;
            }
            else
            {
                if (context.V1 != context.S0)
                {
                    context.A0 = context.A3;
                    goto L_8018E854_7;
                }

                context.A0 = context.A3;
                goto L_8018E7B0;
            }

            // Sub-step 0 sets four x/y halfword pairs in the record, at +8/+10, +20/+22, +32/+34
            // and +44/+46, around the entity's +0x2 and +0x6 halfwords. With y as the +0x6 value,
            // the four y values become y − 4, y − 32, y and y, and +50 gets 55.
            context.V0 = ps.ReadU16(context.S1 + 0x6);
            context.V0 = context.V0 - 4u;
            ps.WriteU16(context.A3 + 10, (ushort)context.V0);
            context.V0 = ps.ReadU16(context.S1 + 0x6);
            context.V0 = context.V0 - 32u;
            ps.WriteU16(context.A3 + 22, (ushort)context.V0);
            context.V1 = ps.ReadU16(context.S1 + 0x6);
            context.V0 = 55u;
            ps.WriteU16(context.A3 + 50, (ushort)context.V0);
            ps.WriteU16(context.A3 + 46, (ushort)context.V1);
            ps.WriteU16(context.A3 + 34, (ushort)context.V1);
            // With +0x14 zero the sub-step becomes 1 and the pairs at +20 and +44 take x + 32.
            // Otherwise the sub-step becomes 2 and they take x − 32. The pairs at +8 and +32 take
            // x in both cases. The 2 loaded in the zero branch is replaced by 1 before it is
            // stored.
            context.V0 = ps.ReadU16(context.S1 + 0x14);
            if (context.V0 == 0)
            {
                context.V0 = 2u;
            }
            else
            {
                context.V0 = 2u;
                context.V1 = ps.ReadU16(context.S1 + 0x2);
                ps.WriteU16(context.S1 + 0x2E, (ushort)context.V0);
                ps.WriteU16(context.A3 + 32, (ushort)context.V1);
                ps.WriteU16(context.A3 + 8, (ushort)context.V1);
                context.V0 = ps.ReadU16(context.S1 + 0x2);
                context.V0 = context.V0 - 32u;
                goto L_8018E930;
            }

            context.V1 = ps.ReadU16(context.S1 + 0x2);
            context.V0 = 1u;
            ps.WriteU16(context.S1 + 0x2E, (ushort)context.V0);
            ps.WriteU16(context.A3 + 32, (ushort)context.V1);
            ps.WriteU16(context.A3 + 8, (ushort)context.V1);
            context.V0 = ps.ReadU16(context.S1 + 0x2);
            context.V0 = context.V0 + 32u;

L_8018E930:
            ps.WriteU16(context.A3 + 44, (ushort)context.V0);
            ps.WriteU16(context.A3 + 20, (ushort)context.V0);
            goto L_8018E854_7;
        }

        // In sub-step 1, each frame +8 rises by 1, +20 by 8 and +44 by 6, while +32 falls by 1.
        // Sub-step 2 at L_8018E7B0 applies the same amounts with opposite signs, and both continue
        // at L_8018E898.
        context.A0 = context.A3;
        context.A1 = 7u;
        context.V0 = ps.ReadU16(context.A0 + 8);
        context.V1 = ps.ReadU16(context.A0 + 20);
        context.V0 = context.V0 + 1u;
        ps.WriteU16(context.A0 + 8, (ushort)context.V0);
        context.V0 = ps.ReadU16(context.A0 + 32);
        context.V1 = context.V1 + 8u;
        ps.WriteU16(context.A0 + 20, (ushort)context.V1);
        context.V1 = ps.ReadU16(context.A0 + 44);
        context.V0 = context.V0 - 1u;
        ps.WriteU16(context.A0 + 32, (ushort)context.V0);
        context.V0 = ps.ReadU16(context.A0 + 10);
        context.V1 = context.V1 + 6u;
        goto L_8018E898;

L_8018E7B0:
        context.A1 = 7u;
        context.V0 = ps.ReadU16(context.A0 + 8);
        context.V1 = ps.ReadU16(context.A0 + 20);
        context.V0 = context.V0 - 1u;
        ps.WriteU16(context.A0 + 8, (ushort)context.V0);
        context.V0 = ps.ReadU16(context.A0 + 32);
        context.V1 = context.V1 - 8u;
        ps.WriteU16(context.A0 + 20, (ushort)context.V1);
        context.V1 = ps.ReadU16(context.A0 + 44);
        context.V0 = context.V0 + 1u;
        ps.WriteU16(context.A0 + 32, (ushort)context.V0);
        context.V0 = ps.ReadU16(context.A0 + 10);
        context.V1 = context.V1 - 6u;

// Shared tail for both sub-steps: +10 falls by 3, +22 by 10 and +46 by 1, while +34 rises by 1.
// PrimDecreaseBrightness_chi then runs with A0 = the record and A1 = 7. Example: placed at y =
// 100, the four y values 96, 68, 100, 100 become 93, 58, 101, 99 after one frame.
L_8018E898:
        ps.WriteU16(context.A0 + 44, (ushort)context.V1);
        context.V1 = ps.ReadU16(context.A0 + 22);
        context.V0 = context.V0 - 3u;
        ps.WriteU16(context.A0 + 10, (ushort)context.V0);
        context.V0 = ps.ReadU16(context.A0 + 34);
        context.V1 = context.V1 - 10u;
        ps.WriteU16(context.A0 + 22, (ushort)context.V1);
        context.V1 = ps.ReadU16(context.A0 + 46);
        context.V0 = context.V0 + 1u;
        context.V1 = context.V1 - 1u;
        ps.WriteU16(context.A0 + 34, (ushort)context.V0);
        ps.WriteU16(context.A0 + 46, (ushort)context.V1);
        context.RA = 0x801AB4CCu;
        PrimDecreaseBrightness_chi(context, memory);

// The signed halfword at +0x56 indexes a byte table at 0x801817D4, and that byte times 4 selects a
// 4-byte entry in the table at 0x801817A8. The entry's first two bytes are sign-extended into
// +0x10 and +0x12, and its last two are copied into +0x46 and +0x47. Example: a table byte of 3
// selects the entry at 0x801817B4, and an entry byte of 0xF8 stores −8 as 0xFFF8.
L_8018E854_7:
        context.V0 = (uint)(short)ps.ReadU16(context.S1 + 0x56);
        context.At = 0x80180000u;
        context.At = context.At + context.V0;
        context.V0 = ps.ReadU8(context.At + 0x17D4);
        context.V1 = 0x80180000u;
        context.V1 = context.V1 + 0x17A8;
        context.V0 = context.V0 << 2;
        context.V1 = context.V0 + context.V1;
        context.V0 = ps.ReadU8(context.V1);
        context.V1 = context.V1 + 1u;
        context.V0 = context.V0 << 24;
        context.V0 = (uint)((int)context.V0 >> 24);
        ps.WriteU16(context.S1 + 0x10, (ushort)context.V0);
        context.V0 = ps.ReadU8(context.V1);
        context.V1 = context.V1 + 1u;
        context.V0 = context.V0 << 24;
        context.V0 = (uint)((int)context.V0 >> 24);
        ps.WriteU16(context.S1 + 0x12, (ushort)context.V0);
        context.V0 = ps.ReadU8(context.V1);
        ps.WriteU8(context.S1 + 0x46, (byte)context.V0);
        context.V0 = ps.ReadU8(context.V1 + 1u);
        ps.WriteU8(context.S1 + 0x47, (byte)context.V0);

// Restores RA, S2, S1 and S0 from the slots written at entry and releases the 72-byte frame.
L_8018F164:
        context.RA = ps.ReadU32(context.SP + 0x44);
        context.S2 = ps.ReadU32(context.SP + 0x40);
        context.S1 = ps.ReadU32(context.SP + 0x3C);
        context.S0 = ps.ReadU32(context.SP + 0x38);
        context.SP = context.SP + 72;
    }

    /// <summary>
    /// Writes one record per sprite part of the entity in A0, starting at the record in A1 and
    /// following the word at +0 of each record to the next one. The part list comes from the
    /// pointer table at 0x801A0000 − 26084, indexed by the signed halfword at entity +0x56 times 4.
    /// The list starts with a signed count halfword, followed by 22-byte part entries. V0 returns
    /// the link after the last record written, or A1 unchanged when the count is zero or negative.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetupPrimsForEntitySpriteParts(CpuContext context, IMemory memory)
    {
        var ps = (PSMemory)memory;

        // T4 keeps the entity, T5 walks the part list, T6 counts the parts written and T7 holds
        // the count. T3 stays 20 bytes into the current part, so the part's fields are read at
        // negative offsets from it.
        context.T4 = context.A0;
        context.V0 = (uint)(short)ps.ReadU16(context.T4 + 0x56);
        context.SP = context.SP - 8;
        context.V0 = context.V0 << 2;
        context.At = 0x801A0000u;
        context.At = context.At + context.V0;
        context.T5 = ps.ReadU32(context.At - 26084u);
        context.T6 = 0;
        context.T7 = (uint)(short)ps.ReadU16(context.T5 + 0);
        if ((int)context.T7 <= 0)
        {
            context.T5 = context.T5 + 2u;
        }
        else
        {
            context.T5 = context.T5 + 2u;
            context.T3 = context.T5 + 20u;

            while (true)
            {
                // Polls interrupts once per part. Each part supplies a flags halfword at +0,
                // loaded into A3, and halfwords at +2, +4, +6 and +8, loaded into V1, T0, T1 and
                // T2.
                Interrupts.Poll(context, memory);
                context.V1 = ps.ReadU16(context.T3 - 18u);
                context.T0 = ps.ReadU16(context.T3 - 16u);
                context.T1 = ps.ReadU16(context.T3 - 14u);
                context.A3 = ps.ReadU16(context.T5 + 0);
                context.T2 = ps.ReadU16(context.T3 - 12u);
                // Flags 4 and 16 each reduce T1 by one. Flag 4 also adds one to V1 when flag 2 is
                // set, and flag 16 does so when flag 2 is clear. Flags 8 and 32 treat T2 and T0
                // the same way, keyed on flag 1. Example: flags 0x14 with flag 2 clear reduce T1
                // by 2 and add 1 to V1.
                context.V0 = context.A3 & 4u;
                if (context.V0 == 0)
                {
                    context.V0 = context.A3 & 2u;
                }
                else
                {
                    context.V0 = context.A3 & 2u;
                    if (context.V0 == 0)
                    {
                        context.T1 = context.T1 - 1u;
                    }
                    else
                    {
                        context.T1 = context.T1 - 1u;
                        context.V1 = context.V1 + 1u;
                    }
                }

                context.V0 = context.A3 & 8u;
                if (context.V0 == 0)
                {
                    context.V0 = context.A3 & 1u;
                }
                else
                {
                    context.V0 = context.A3 & 1u;
                    if (context.V0 == 0)
                    {
                        context.T2 = context.T2 - 1u;
                    }
                    else
                    {
                        context.T2 = context.T2 - 1u;
                        context.T0 = context.T0 + 1u;
                    }
                }

                context.V0 = context.A3 & 16u;
                if (context.V0 == 0)
                {
                    context.V0 = context.A3 & 2u;
                }
                else
                {
                    context.V0 = context.A3 & 2u;
                    if (context.V0 != 0)
                    {
                        context.T1 = context.T1 - 1u;
                    }
                    else
                    {
                        context.T1 = context.T1 - 1u;
                        context.V1 = context.V1 + 1u;
                    }
                }

                context.V0 = context.A3 & 32u;
                if (context.V0 == 0)
                {
                    context.V0 = context.A3 & 1u;
                }
                else
                {
                    context.V0 = context.A3 & 1u;
                    if (context.V0 != 0)
                    {
                        context.T2 = context.T2 - 1u;
                    }
                    else
                    {
                        context.T2 = context.T2 - 1u;
                        context.T0 = context.T0 + 1u;
                    }
                }

                // With entity +0x14 nonzero, V1 is subtracted from the entity's +0x2 halfword;
                // otherwise it is added. In the zero branch the difference is replaced by the sum.
                // T0 becomes the entity's +0x6 plus the part's T0.
                context.A0 = ps.ReadU16(context.T4 + 2u);
                context.V0 = ps.ReadU16(context.T4 + 0x14u);
                context.A2 = ps.ReadU16(context.T4 + 6u);
                if (context.V0 != 0)
                {
                    context.V0 = context.A0 - context.V1;
                }
                else
                {
                    context.V0 = context.A0 - context.V1;
                    context.V0 = context.A0 + context.V1;
                }

                context.A0 = context.V0;
                context.T0 = context.A2 + context.T0;
                context.V0 = ps.ReadU16(context.T4 + 0x14u);
                // With +0x14 nonzero the span is mirrored: +8 and +32 get A0 − T1 + 1, and +20 and
                // +44 get A0 + 1. Otherwise +8 and +32 get A0, and +20 and +44 get A0 + T1. In
                // both cases +10 and +22 get T0, and +34 and +46 get T0 + T2. Example: entity 100,
                // offset 10 and width 16 give 110..126 when +0x14 is zero and 75..91 otherwise.
                if (context.V0 == 0)
                {
                    context.A2 = context.T0;
                }
                else
                {
                    context.A2 = context.T0;
                    context.V0 = context.A0 - context.T1;
                    context.V0 = context.V0 + 1u;
                    context.V1 = context.A0 + 1u;

                    ps.WriteU16(context.A1 + 8u, (ushort)context.V0);
                    ps.WriteU16(context.A1 + 32u, (ushort)context.V0);
                    context.V0 = context.T0 + context.T2;
                    ps.WriteU16(context.A1 + 10u, (ushort)context.A2);
                    ps.WriteU16(context.A1 + 20u, (ushort)context.V1);
                    ps.WriteU16(context.A1 + 22u, (ushort)context.A2);
                    goto labelSetupPrimsStoreRect;
                }

                context.V1 = context.A0 + context.T1;
                context.V0 = context.T0 + context.T2;
                ps.WriteU16(context.A1 + 8u, (ushort)context.A0);
                ps.WriteU16(context.A1 + 10u, (ushort)context.A2);
                ps.WriteU16(context.A1 + 20u, (ushort)context.V1);
                ps.WriteU16(context.A1 + 22u, (ushort)context.A2);
                ps.WriteU16(context.A1 + 32u, (ushort)context.A0);

labelSetupPrimsStoreRect:
                ps.WriteU16(context.A1 + 34u, (ushort)context.V0);
                ps.WriteU16(context.A1 + 44u, (ushort)context.V1);
                ps.WriteU16(context.A1 + 46u, (ushort)context.V0);
                // The record's +14 gets the entity's +0x16 plus the part's +10 halfword. The
                // part's bytes at +14, +16, +18 and +20 load into A2, T1, A0 and T0. Flags 4, 8,
                // 16 and 32 then decrement A0, decrement T0, increment A2 and increment T1, in
                // that order.
                context.V0 = ps.ReadU16(context.T4 + 0x16u);
                context.V1 = ps.ReadU16(context.T3 - 10u);
                context.V0 = context.V0 + context.V1;
                ps.WriteU16(context.A1 + 14u, (ushort)context.V0);
                context.V0 = context.A3 & 4u;
                context.A2 = ps.ReadU8(context.T3 - 6u);
                context.T1 = ps.ReadU8(context.T3 - 4u);
                context.A0 = ps.ReadU8(context.T3 - 2u);
                context.T0 = ps.ReadU8(context.T3 + 0);
                if (context.V0 == 0)
                {
                    context.V0 = context.A3 & 8u;
                }
                else
                {
                    context.V0 = context.A3 & 8u;
                    context.A0 = context.A0 - 1u;
                }

                if (context.V0 == 0)
                {
                    context.V0 = context.A3 & 16u;
                }
                else
                {
                    context.V0 = context.A3 & 16u;
                    context.T0 = context.T0 - 1u;
                }

                if (context.V0 == 0)
                {
                    context.V0 = context.A3 & 32u;
                }
                else
                {
                    context.V0 = context.A3 & 32u;
                    context.A2 = context.A2 + 1u;
                }

                if (context.V0 != 0)
                {
                    context.T1 = context.T1 + 1u;
                }

                // The bytes go to +12/+13, +24/+25, +36/+37 and +48/+49. When (flags & 2) XOR
                // entity +0x14 is nonzero, A2 and A0 swap places across the pairs and each gets
                // 255 added. When flag 1 is set, T1 and T0 swap in the same way. Adding 255 before
                // a byte store subtracts one modulo 256, so 16 becomes 15 and 0 becomes 255.
                context.V1 = ps.ReadU16(context.T4 + 0x14u);
                context.V0 = context.A3 & 2u;
                context.V0 = context.V0 ^ context.V1;
                if (context.V0 != 0)
                {
                    context.V0 = context.A3 & 1u;
                }
                else
                {
                    context.V0 = context.A3 & 1u;
                    if (context.V0 != 0)
                    {
                        context.V0 = context.T0 + 255u;
                    }
                    else
                    {
                        context.V0 = context.T0 + 255u;
                        ps.WriteU8(context.A1 + 12u, (byte)context.A2);
                        ps.WriteU8(context.A1 + 13u, (byte)context.T1);
                        ps.WriteU8(context.A1 + 24u, (byte)context.A0);
                        ps.WriteU8(context.A1 + 25u, (byte)context.T1);
                        ps.WriteU8(context.A1 + 36u, (byte)context.A2);
                        ps.WriteU8(context.A1 + 37u, (byte)context.T0);
                        ps.WriteU8(context.A1 + 48u, (byte)context.A0);
                        ps.WriteU8(context.A1 + 49u, (byte)context.T0);
                        goto labelSetupPrimsSkipRGBStore;
                    }

                    ps.WriteU8(context.A1 + 13u, (byte)context.V0);
                    ps.WriteU8(context.A1 + 25u, (byte)context.V0);
                    context.V0 = context.T1 + 255u;
                    ps.WriteU8(context.A1 + 12u, (byte)context.A2);
                    ps.WriteU8(context.A1 + 24u, (byte)context.A0);
                    ps.WriteU8(context.A1 + 36u, (byte)context.A2);
                    ps.WriteU8(context.A1 + 37u, (byte)context.V0);
                    ps.WriteU8(context.A1 + 48u, (byte)context.A0);
                    goto labelSetupPrimsStoreRGB;
                }

                if (context.V0 != 0)
                {
                    context.V0 = context.T0 + 255u;
                }
                else
                {
                    context.V0 = context.T0 + 255u;
                    context.V1 = context.A0 + 255u;
                    context.V0 = context.A2 + 255u;
                    ps.WriteU8(context.A1 + 12u, (byte)context.V1);
                    ps.WriteU8(context.A1 + 13u, (byte)context.T1);
                    ps.WriteU8(context.A1 + 24u, (byte)context.V0);
                    ps.WriteU8(context.A1 + 25u, (byte)context.T1);
                    ps.WriteU8(context.A1 + 36u, (byte)context.V1);
                    ps.WriteU8(context.A1 + 37u, (byte)context.T0);
                    ps.WriteU8(context.A1 + 48u, (byte)context.V0);
                    ps.WriteU8(context.A1 + 49u, (byte)context.T0);
                    goto labelSetupPrimsSkipRGBStore;
                }

                context.A0 = context.A0 + 255u;
                context.V1 = context.A2 + 255u;
                ps.WriteU8(context.A1 + 13u, (byte)context.V0);
                ps.WriteU8(context.A1 + 25u, (byte)context.V0);
                context.V0 = context.T1 + 255u;
                ps.WriteU8(context.A1 + 12u, (byte)context.A0);
                ps.WriteU8(context.A1 + 24u, (byte)context.V1);
                ps.WriteU8(context.A1 + 36u, (byte)context.A0);
                ps.WriteU8(context.A1 + 37u, (byte)context.V0);
                ps.WriteU8(context.A1 + 48u, (byte)context.V1);

labelSetupPrimsStoreRGB:
                ps.WriteU8(context.A1 + 49u, (byte)context.V0);

// After each part, the record's +26 gets 20 and its +38 gets entity +36 plus one. T5 and T3 both
// advance 22 bytes. A1 moves to the next record through the word at +0 before the count check, so
// the returned V0 is the link that follows the last record filled.
labelSetupPrimsSkipRGBStore:
                context.T6 = context.T6 + 1u;
                context.T3 = context.T3 + 0x16u;
                context.V0 = 20u;
                ps.WriteU16(context.A1 + 26u, (ushort)context.V0);
                context.V0 = ps.ReadU16(context.T4 + 36u);
                context.V0 = context.V0 + 1u;
                ps.WriteU16(context.A1 + 38u, (ushort)context.V0);
                context.V0 = (uint)((int)context.T6 < (int)context.T7 ? 1 : 0);
                context.A1 = ps.ReadU32(context.A1 + 0);
                if (context.V0 == 0)
                    break;

                context.T5 = context.T5 + 22u;
            }

            context.T5 = context.T5 + 22u;
        }

        context.V0 = context.A1;
        context.SP = context.SP + 8;
    }
}
