/*
 * Advances one entity's state machine by a step. The halfword at +0x2C of the entity passed in A0
 * picks a branch through a table of code addresses. Each branch updates the entity's fields in
 * emulated memory, calls shared RNO3 helpers, or sends fixed addresses through the dispatcher. All
 * state lives in the CpuContext registers and the memory image; the early branches work on the
 * entity in S0, while the later ones read and write through S1. Most branches leave through one of
 * two epilogues, and the halfword at +0x7C serves as a countdown in several branches.
 */
using Recompiled;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno3
{
    /// <summary>
    /// The entity address comes in A0. Results are written to the entity's memory fields, not
    /// returned.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO3_EntityUnkId2F(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if the memory passed in is not a PSMemory.
        PSMemory memory = (PSMemory)m;
        // Reserves 0x18 bytes and saves S0 at +0x10 and RA at +0x14; only the after_switch
        // epilogue reloads from these offsets.
        c.SP -= 0x18;
        memory.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 0x14, c.RA);
        // The step value is read as an unsigned halfword, so a negative step stored there shows up
        // as a large value and fails the bound check below.
        c.V1 = memory.ReadU16(c.S0 + 0x2C);

        // switch (e->step)
        c.V0 = ((c.V1) < 0x5) ? 1u : 0;
        // A step of 5 or more selects no branch and goes straight to the epilogue, leaving the
        // entity unchanged.
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto after_switch;
        }
        // Each table entry is a 4-byte address, so step 2, for example, reads the word at
        // 0x801B010C + 8.
        c.V0 = c.V1 << 2;
        c.At = 0x801B0000;
        c.At += c.V0;
        c.V0 = memory.ReadU32(c.At + 0x10C);

        // The fetched address is matched against the known branch labels by a small binary search;
        // any other value is handed to the dispatcher, and this method returns at once after that
        // call.
        uint jumpTarget = c.V0;
        if (jumpTarget <= 0x801C1ED4)
        {
            if (jumpTarget <= 0x801C17E0)
            {
                if (jumpTarget == 0x801C1730) goto case_0;
                if (jumpTarget == 0x801C1774) goto case_1;
                if (jumpTarget == 0x801C17E0) goto case_3;
            }
            else
            {
                if (jumpTarget == 0x801C1868) goto case_5;
                if (jumpTarget == 0x801C18E4) goto case_7;
                if (jumpTarget == 0x801C1ED4) goto case_9;
            }
        }
        else
        {
            if (jumpTarget <= 0x801C1FC0)
            {
                if (jumpTarget == 0x801C1F2C) goto case_10;
                if (jumpTarget == 0x801C1F58) goto case_11;
                if (jumpTarget == 0x801C1FC0) goto case_12;
            }
            else
            {
                if (jumpTarget == 0x801C2038) goto case_14;
                if (jumpTarget == 0x801C214C) goto case_15;
                if (jumpTarget == 0x801C225C) goto case_17;
            }
        }
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, c.V0);
        return;

    case_0:
        c.A0 = 0x80180000;
        c.A0 += 0x968;
        // RA is loaded with a fixed address before every call, so the callee sees the register set
        // as it would be on entry.
        c.RA = 0x801C1740;
        RNO3_InitializeEntity(c, memory);
        // The halfword at +0x40 is read after InitializeEntity runs, so the halving below works on
        // the value that call leaves behind.
        c.V1 = memory.ReadU16(c.S0 + 0x40);
        c.V0 = 0x8;
        memory.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
        c.V0 = 0x4;
        memory.WriteU8(c.S0 + 0x46, (byte)c.V0);
        memory.WriteU8(c.S0 + 0x47, (byte)0);
        // Sign-extends the halfword and adds its sign bit before the arithmetic shift, so the
        // result is halved toward zero: 7 becomes 3 and -5 becomes (-5 + 1) >> 1 = -2.
        c.V1 = c.V1 << 0x10;
        c.V0 = (uint)((int)c.V1 >> 0x10);
        c.V1 = c.V1 >> 0x1F;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 0x1);
        memory.WriteU16(c.S0 + 0x40, (ushort)c.V0);
        // This branch does not write the step at +0x2C itself.
        goto after_switch;

    case_1:
        c.V0 = memory.ReadU16(c.S0 + 0x6);
        // Each pass moves +0x6 by 4 and grows the bytes +0x47 and +0x46 by 2. Starting from the
        // values case_0 sets, 8 passes take +0x46 from 4 to 20 and +0x47 from 0 to 16.
        c.V0 -= 0x4;
        memory.WriteU16(c.S0 + 0x6, (ushort)c.V0);
        c.V0 = memory.ReadU8(c.S0 + 0x47);
        c.V1 = memory.ReadU16(c.S0 + 0x14);
        c.V0 += 0x2;
        memory.WriteU8(c.S0 + 0x47, (byte)c.V0);
        // The halfword at +0x14 picks the direction: nonzero adds 6 to +0x2, zero subtracts 6.
        if (c.V1 == 0)
            goto l3;
        c.V0 = memory.ReadU16(c.S0 + 0x2);
        c.V0 += 0x6;
        goto l2;
    l3:
        c.V0 = memory.ReadU16(c.S0 + 0x2);
        c.V0 -= 0x6;
    l2:
        memory.WriteU16(c.S0 + 0x2, (ushort)c.V0);
        c.V0 = memory.ReadU8(c.S0 + 0x46);
        c.V1 = memory.ReadU16(c.S0 + 0x7C);
        c.V0 += 0x2;
        c.V1 -= 0x1;
        memory.WriteU16(c.S0 + 0x7C, (ushort)c.V1);
        // Shifting left by 16 tests only the low 16 bits of the decremented counter, matching the
        // halfword stored, so a counter of 0 wraps to 0xFFFF and keeps running.
        c.V1 = c.V1 << 16;
        memory.WriteU8(c.S0 + 0x46, (byte)c.V0);
        if (c.V1 != 0)
            goto l1;
        c.V0 = memory.ReadU16(c.S0 + 0x2C);
        // When the countdown ends, the shared tail at l4 reloads the counter with 20 and advances
        // the step by one.
        c.V1 = 20;
        goto l4;
    case_3:
        c.V0 = memory.ReadU8(c.S0 + 0x47);
        // +0x6 and +0x47 keep changing only while the byte +0x47 is below 192; after that only
        // +0x2 and the counter move.
        c.V0 = ((c.V0) < 192) ? 1u : 0;
        if (c.V0 == 0)
            goto l5;
        c.V0 = memory.ReadU16(c.S0 + 0x6);
        c.V1 = memory.ReadU8(c.S0 + 0x47);
        c.V0 -= 0x4;
        c.V1 += 0x2;
        memory.WriteU16(c.S0 + 0x6, (ushort)c.V0);
        memory.WriteU8(c.S0 + 0x47, (byte)c.V1);
    l5:
        c.V0 = memory.ReadU16(c.S0 + 0x14);
        if (c.V0 == 0)
            goto l6;
        c.V0 = memory.ReadU16(c.S0 + 0x2);
        c.V0 += 0x1;
        goto l7;
    l6:
        c.V0 = memory.ReadU16(c.S0 + 0x2);
        c.V0 -= 0x1;
    l7:
        memory.WriteU16(c.S0 + 0x2, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S0 + 0x7C);
        c.V0 -= 0x1;
        memory.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        // V1 is loaded before the test so that, if the counter hit zero, l4 reloads it with 16.
        c.V1 = 16;
        if (c.V0 != 0)
            goto l8;
        c.V0 = memory.ReadU16(c.S0 + 0x2C);
    // The tail shared by case_1 and case_3 stores the new countdown from V1 and increments the
    // step from V0.
    l4:
        memory.WriteU16(c.S0 + 0x7C, (ushort)c.V1);
        c.V0 += 0x1;
        memory.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        goto after_switch;

    case_5:
        c.V0 = memory.ReadU16(c.S0 + 0x6);
        c.V0 += 0x4;
        memory.WriteU16(c.S0 + 0x6, (ushort)c.V0);
        c.V0 = memory.ReadU8(c.S0 + 0x47);
        c.V1 = memory.ReadU16(c.S0 + 0x14);
        // Adding 0xFE and storing only the low byte decrements +0x47 by 2, and adding 0xFF below
        // decrements +0x46 by 1.
        c.V0 += 0xFE;
        memory.WriteU8(c.S0 + 0x47, (byte)c.V0);
        if (c.V1 == 0)
            goto l9;
        c.V0 = memory.ReadU16(c.S0 + 0x2);
        c.V0 += 0x1;
        goto l10;
    l9:
        c.V0 = memory.ReadU16(c.S0 + 0x2);
        c.V0 -= 0x1;
    l10:
        memory.WriteU16(c.S0 + 0x2, (ushort)c.V0);
        c.V0 = memory.ReadU8(c.S0 + 0x46);
        c.V1 = memory.ReadU16(c.S0 + 0x7C);
        c.V0 += 0xFF;
        c.V1 -= 0x1;
        memory.WriteU16(c.S0 + 0x7C, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        memory.WriteU8(c.S0 + 0x46, (byte)c.V0);
        // Once the countdown ends, it is reset to 32, +0x3C is cleared and the step advances.
        if (c.V1 != 0)
            goto after_switch;
        c.V1 = memory.ReadU16(c.S0 + 0x2C);
        c.V0 = 32;
        memory.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
        memory.WriteU16(c.S0 + 0x3C, 0);
        c.V1 += 0x1;
        memory.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
        goto after_switch;
    case_7:
        c.V0 = memory.ReadU16(c.S0 + 0x7C);
        c.V0 -= 0x1;
        memory.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        // Only when the decremented countdown reaches zero is the fixed routine at 0x801B72C8
        // called, with the entity in A0.
        if (c.V0 != 0)
            goto l13;
        c.A0 = c.S0;
        c.RA = 0x801C1908;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801B72C8);
    l13:
        goto after_switch;

    case_9:
        c.A0 = 0x80180000;
        c.A0 += 0x974;
        c.RA = 0x801C1EE4;
        RNO3_InitializeEntity(c, memory);
        // From here on, fields are read and written through S1 rather than S0.
        c.V0 = memory.ReadU16(c.S1 + 0x30);
        // A nonzero +0x30 adds one to +0x16 before the side is computed.
        if (c.V0 == 0)
            goto l14;
        c.V0 = memory.ReadU16(c.S1 + 0x16);
        c.V0 += 0x1;
        memory.WriteU16(c.S1 + 0x16, (ushort)c.V0);
    l14:
        c.RA = 0x801C1F0C;
        RNO3_GetSideToPlayer(c, memory);
        // Keeps bit 0 of GetSideToPlayer's result and inverts it, so +0x14 ends up 0 or 1.
        c.V0 &= 1;
        c.V0 ^= 1;
        memory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
        c.V0 = 80;
        // Unlike the other branches, this one stores a single byte into +0x7C, along with cleared
        // bytes at +0x80 and +0x84.
        memory.WriteU8(c.S1 + 0x7C, (byte)c.V0);
        memory.WriteU8(c.S1 + 0x80, (byte)0);
        memory.WriteU8(c.S1 + 0x84, (byte)0);
        goto restore_frame;

    case_10:
        c.A0 = 0x80180000;
        c.A0 += 0x2610;
        c.RA = 0x801C1F3C;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801B76D8);
        // The step advances only when the dispatched routine returns nonzero.
        if (c.V0 == 0)
            goto l15;
        c.V0 = memory.ReadU16(c.S1 + 0x2C);
        c.V0 += 0x1;
        memory.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
    l15:
        goto restore_frame;

    case_11:
        c.A0 = 0x80180000;
        c.A0 += 0x2548;
        c.A1 = c.S1;
        c.RA = 0x801C1F68;
        RNO3_AnimateEntity(c, memory);
        // The facing in +0x14 is refreshed from the player's side only when AnimateEntity returns
        // zero.
        if (c.V0 != 0)
            goto l17;
        c.RA = 0x801C1F78;
        RNO3_GetSideToPlayer(c, memory);
        c.V0 &= 1;
        c.V0 ^= 1;
        memory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
    l17:
        c.V0 = memory.ReadU8(c.S1 + 0x14);
        memory.WriteU8(c.S1 + 0x80, (byte)c.V0);
        c.V0 = memory.ReadU8(c.S1 + 0x80);
        // The byte copied into +0x80 chooses the 32-bit value at +0x8: 0x8000 when nonzero, or
        // 0xFFFF8000 (-0x8000 as signed) when zero.
        if (c.V0 != 0)
            goto l18;
        c.V0 = 0xFFFF8000;
        goto l19;
    l18:
        c.V0 = 0x8000;
    l19:
        memory.WriteU32(c.S1 + 0x8, c.V0);
        c.RA = 0x801C1FAC;
        RNO3_GetDistanceToPlayerX(c, memory);
        // A signed distance below 0x4C (76) sets the step to 3. Either way V0 holds 3 and
        // func_801C1DCC runs.
        c.V0 = ((int)c.V0 < 0x4C) ? 1u : 0;
        if (c.V0 == 0)
            goto l20;
        c.V0 = 3;
        memory.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
        goto l27;
    l20:
        c.V0 = 3;
        goto l27;

    case_12:
        c.A0 = 0x80180000;
        c.A0 += 0x2558;
        c.A1 = c.S1;
        c.RA = 0x801C1FD0;
        RNO3_AnimateEntity(c, memory);
        if (c.V0 != 0)
            goto l21;
        c.RA = 0x801C1FE0;
        RNO3_GetSideToPlayer(c, memory);
        c.V0 &= 1;
        c.V0 ^= 1;
        memory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
    l21:
        c.V0 = memory.ReadU8(c.S1 + 0x14);
        // Unlike case_11, this branch inverts the facing before storing it in +0x80, so the sign
        // of +0x8 is the opposite.
        c.V0 ^= 1;
        memory.WriteU8(c.S1 + 0x80, (byte)c.V0);
        c.V0 = memory.ReadU8(c.S1 + 0x80);
        if (c.V0 != 0)
            goto l22;
        c.V0 = 0xFFFF8000;
        goto l23;
    l22:
        c.V0 = 0x8000;
    l23:
        memory.WriteU32(c.S1 + 0x8, c.V0);
        c.RA = 0x801C2018;
        RNO3_GetDistanceToPlayerX(c, memory);
        // A distance below 0x5D (93) leaves the step alone; 93 or more sets it to 2. Both paths
        // then call func_801C1DCC.
        c.V0 = ((int)c.V0 < 0x5D) ? 1u : 0;
        if (c.V0 == 0)
            goto l25;
        c.V0 = 2;
        goto l27;
    l25:
        c.V0 = 2;
        memory.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
    l27:
        c.RA = 0x801C2030;
        func_801C1DCC(c, memory);
        goto restore_frame;
    case_14:
        c.A0 = 0x80180000;
        c.A0 += 0x2568;
        c.A1 = c.S1;
        c.RA = 0x801C2048;
        RNO3_AnimateEntity(c, memory);
        c.V1 = c.V0;
        // AnimateEntity's result is kept in S0, replacing the entity pointer S0 held before.
        c.S0 = c.V1;
        c.V0 = c.S0 & 0xFF;
        if (c.V0 != 0)
            goto l31;
        c.V0 = c.V1 & 0x80;
        c.A0 = 3;
        c.RA = 0x801C2064;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801B7F08);
        c.A0 = 0x80180000;
        c.A0 += 0x2608;
        // The byte counter +0x84 is incremented, and its new value's low two bits plus 4 × (bit 0
        // of +0x30) index a byte table at 0x80182608. For example, +0x30 = 1 and +0x84 going from
        // 5 to 6 gives index 4 + 2 = 6.
        c.V1 = memory.ReadU8(c.S1 + 0x84);
        c.V0 = memory.ReadU16(c.S1 + 0x30);
        c.V1 += 0x1;
        c.V0 &= 1;
        c.V0 <<= 2;
        c.V0 += c.A0;
        memory.WriteU8(c.S1 + 0x84, (byte)c.V1);
        c.V1 &= 3;
        c.V0 += c.V1;
        c.V0 = memory.ReadU8(c.V0);
        memory.WriteU8(c.S1 + 0x7C, (byte)c.V0);
        goto restore_frame;
    l31:
        c.V0 = c.V1 & 0x80;
        // Spawning happens only when bit 0x80 of the animation result is set and the signed
        // halfword at +0x56 equals 11.
        if (c.V0 == 0)
            goto l33;
        c.V0 = 11;
        c.V1 = (uint)(short)memory.ReadU16(c.S1 + 0x56);
        if (c.V1 == c.V0)
            goto l34;
        goto restore_frame;
    l33:
        c.V0 = 11;
        goto restore_frame;
    l34:
        c.A0 = 0x80080000;
        c.A0 -= 0x56A8;
        // AllocEntity gets A0 and A1 bounding a span of 0x1780 bytes. A zero result means no
        // spawn, and the branch ends.
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801C20C4;
        RNO3_AllocEntity(c, memory);
        c.S0 = c.V0;
        if (c.S0 != 0)
            goto l36;
        goto restore_frame;
    l36:
        c.A0 = 0x6C8;
        c.RA = 0x801C20D8;
        RNO3_PlaySfxPositional(c, memory);
        c.A0 = 0x26;
        c.A1 = c.S0;
        c.RA = 0x801C20E4;
        RNO3_CreateEntityFromCurrentEntity(c, memory);
        c.V0 = memory.ReadU16(c.S1 + 0x30);
        // The new entity's +0x2 is offset by -16 when the parent's +0x30 is nonzero, or by 8
        // otherwise. The offset is added for facing 0 and subtracted for nonzero facing, and the
        // child is also raised by 16 in +0x6.
        if (c.V0 == 0)
            goto l37;
        c.V1 = 0xFFFFFFF0;
        goto l38;
    l37:
        c.V1 = 0x8;
    l38:
        c.V0 = memory.ReadU16(c.S1 + 0x14);
        if (c.V0 != 0)
            goto l39;
        c.V0 = memory.ReadU16(c.S0 + 0x2);
        c.V0 += c.V1;
        goto l40;
    l39:
        c.V0 = memory.ReadU16(c.S0 + 0x2);
        c.V0 -= c.V1;
    l40:
        memory.WriteU16(c.S0 + 0x2, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S0 + 0x6);
        c.V0 -= 0x10;
        memory.WriteU16(c.S0 + 0x6, (ushort)c.V0);
        // The child inherits the parent's +0x30 and +0x14.
        c.V0 = memory.ReadU16(c.S1 + 0x30);
        memory.WriteU16(c.S0 + 0x30, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S1 + 0x14);
        memory.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        goto restore_frame;

    case_15:
        c.V1 = memory.ReadU16(c.S1 + 0x2E);
        c.V0 = 1;
        if (c.V1 == c.V0)
            goto l42;
        c.V0 = ((int)c.V1 < 0x2) ? 1u : 0;
        if (c.V0 != 0)
            goto l43;
        c.V0 = 0x2;
        if (c.V1 != c.V0)
            goto restore_frame;
        goto l47;
    l43:
        if (c.V1 != 0)
            goto restore_frame;
        c.A0 = 0x80180000;
        c.A0 += 0x2580;
        c.A1 = c.S1;
        c.RA = 0x801C2198;
        RNO3_AnimateEntity(c, memory);
        // The rest of this path runs only when bit 0 of AnimateEntity's result is clear.
        c.V0 &= 1;
        if (c.V0 != 0)
            goto restore_frame;
        c.S0 = memory.ReadU8(c.S1 + 0x80);
        c.RA = 0x801C21B0;
        Random_rno3(c, memory);
        // When the low two bits of the random value are zero, the saved +0x80 byte is flipped,
        // reversing the direction chosen below.
        c.V0 &= 3;
        if (c.V0 == 0)
            goto l48;
        c.V0 = c.S0 & 0xFF;
        goto l49;
    l48:
        c.V0 = c.S0 & 0xFF;
        c.S0 ^= 1;
        c.V0 = c.S0 & 0xFF;
    l49:
        if (c.V0 != 0)
            goto l50;
        // Horizontal speed is set to 0x20000 or 0xFFFE0000 depending on that direction, and +0xC
        // to 0xFFFD0000. +0x50 and +0x52 are cleared, and the sub-step moves to 1.
        c.V0 = 0xFFFE0000;
        goto l51;
    l50:
        c.V0 = 0x20000;
    l51:
        memory.WriteU32(c.S1 + 0x8, c.V0);
        c.V1 = memory.ReadU16(c.S1 + 0x2E);
        c.V0 = 0xFFFD0000;
        memory.WriteU32(c.S1 + 0xC, c.V0);
        memory.WriteU16(c.S1 + 0x50, 0);
        memory.WriteU16(c.S1 + 0x52, 0);
        c.V1 += 0x1;
        memory.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
        goto restore_frame;
    l42:
        c.V0 = ((int)c.V1 < 0x2) ? 1u : 0;
        c.A0 = 0x80180000;
        c.A0 += 0x2610;
        c.RA = 0x801C2204;
        // In sub-step 1, a nonzero result from the dispatched routine advances +0x2E;
        // CheckFieldCollision runs on every pass regardless.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801B76D8);
        if (c.V0 == 0)
            goto l46;
        c.V0 = memory.ReadU16(c.S1 + 0x2E);
        c.V0 += 0x1;
        memory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
    l46:
        c.A0 = 0x80180000;
        c.A0 += 0x2628;
        c.A1 = 2;
        c.RA = 0x801C222C;
        RNO3_CheckFieldCollision(c, memory);
        goto restore_frame;
    l47:
        c.A0 = 0x80180000;
        c.A0 += 0x258C;
        c.A1 = c.S1;
        c.RA = 0x801C2244;
        RNO3_AnimateEntity(c, memory);
        // In sub-step 2, the routine at 0x801B7F08 is called with 3 only when AnimateEntity
        // returns zero.
        if (c.V0 != 0)
            goto l52;
        c.A0 = 3;
        c.RA = 0x801C2254;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801B7F08);
    l52:
        goto restore_frame;

    case_17:
        c.A0 = 0x62A;
        c.RA = 0x801C2264;
        RNO3_PlaySfxPositional(c, memory);
        // S2 counts spawned pieces from 0 to 5. S3 walks a halfword table of horizontal offsets,
        // and S4 indexes a halfword table of vertical offsets by 2-byte steps.
        c.S2 = 0;
        c.S4 = 0;
        c.S3 = 0x80180000;
        c.S3 += 0x25E8;
    l55:
        ZalriVel.Runtime.Interrupts.Poll(c, memory);
        c.A0 = 0x80080000;
        c.A0 -= 0x27A8;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801C2284;
        RNO3_AllocEntity(c, memory);
        c.S0 = c.V0;
        // When allocation fails, the loop ends early and only the pieces already made remain.
        if (c.S0 != 0)
            goto l56;
        c.A0 = 0x25;
        goto l68;
    l56:
        c.A0 = 0x25;
        c.A1 = c.S0;
        c.RA = 0x801C2298;
        RNO3_CreateEntityFromCurrentEntity(c, memory);
        c.V0 = memory.ReadU16(c.S1 + 0x14);
        memory.WriteU16(c.S0 + 0x30, (ushort)c.S2);
        memory.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 << 8;
        // The child's +0x30 packs the parent's +0x30 in the high byte and the piece index in the
        // low byte; for example, parent value 1 and index 3 give 0x103.
        c.V0 = c.S2 | c.V0;
        memory.WriteU16(c.S0 + 0x30, (ushort)c.V0);
        c.At = 0x80180000;
        c.At += c.S2;
        c.V0 = memory.ReadU8(c.At + 0x25A8);
        memory.WriteU8(c.S0 + 0x88, (byte)c.V0);
        c.V0 = memory.ReadU16(c.S1 + 0x14);
        // The table offset is subtracted from the child's +0x2 for nonzero facing and added
        // otherwise.
        if (c.V0 == 0)
            goto l59;
        c.V0 = memory.ReadU16(c.S0 + 0x2);
        c.V1 = memory.ReadU16(c.S3 + 0x0);
        c.V0 -= c.V1;
        goto l60;
    l59:
        c.V0 = memory.ReadU16(c.S0 + 0x2);
        c.V1 = memory.ReadU16(c.S3 + 0x0);
        c.V0 += c.V1;
    l60:
        memory.WriteU16(c.S0 + 0x2, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S0 + 0x6);
        c.At = 0x80180000;
        c.At += c.S4;
        c.V1 = memory.ReadU16(c.At + 0x25F8);
        c.S4 += 0x2;
        c.V0 += c.V1;
        c.V1 = c.S2 << 2;
        memory.WriteU16(c.S0 + 0x6, (ushort)c.V0);
        c.At = 0x80180000;
        c.At += c.V1;
        // Per-piece 32-bit values for +0x8 and +0xC come from two word tables indexed by piece ×
        // 4.
        c.V0 = memory.ReadU32(c.At + 0x25B0);
        memory.WriteU32(c.S0 + 0x8, c.V0);
        c.At = 0x80180000;
        c.At += c.V1;
        c.V0 = memory.ReadU32(c.At + 0x25CC);
        c.S2 += 0x1;
        memory.WriteU32(c.S0 + 0xC, c.V0);
        c.V0 = ((int)c.S2 < 0x6) ? 1u : 0;
        if (c.V0 == 0)
            goto l66;
        c.S3 += 0x2;
        goto l55;
    l66:
        c.S3 += 0x2;
    l68:
        c.A0 = c.S1;
        c.RA = 0x801C235C;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801B72C8);
    restore_frame:
        c.RA = memory.ReadU32(c.SP + 0x24);
        c.S4 = memory.ReadU32(c.SP + 0x20);
        c.S3 = memory.ReadU32(c.SP + 0x1C);
        c.S2 = memory.ReadU32(c.SP + 0x18);
        c.S1 = memory.ReadU32(c.SP + 0x14);
        c.S0 = memory.ReadU32(c.SP + 0x10);
        c.SP += 0x28;
        return;

    after_switch:
    l1:
    l8:
        c.RA = memory.ReadU32(c.SP + 0x14);
        // This epilogue restores S0 and RA from the offsets the prologue used and releases the
        // 0x18-byte frame.
        c.S0 = memory.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
        return;
    }
}
