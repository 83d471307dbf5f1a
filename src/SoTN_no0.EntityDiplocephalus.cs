using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no0
{
#if false // Left out of the build (see README): needs UpdateFoot, itself left out
    // EntityDiplocephalus
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDiplocephalus(CpuContext c, IMemory m)
    {
        // Runs one frame for the entity at A0, which stays in S2 for the whole call. Its parts
        // live in the records that follow it, 0xBC bytes apart, so slot n is S2 + n * 0xBC. The
        // halfword at +0x2C is the step index and picks the branch; each branch ends at the
        // centring block at the bottom.
        PSMemory M = (PSMemory)m;
        // S0 to S4 carry values across the calls below, so they and RA are saved here and restored
        // in reverse order at the end.
        c.SP -= 0x28u;
        M.WriteU32(c.SP + 0x18u, c.S2);
        c.S2 = c.A0;
        M.WriteU32(c.SP + 0x24u, c.RA);
        M.WriteU32(c.SP + 0x20u, c.S4);
        M.WriteU32(c.SP + 0x1Cu, c.S3);
        M.WriteU32(c.SP + 0x14u, c.S1);
        M.WriteU32(c.SP + 0x10u, c.S0);
        // The byte at +0xAC is ORed into the halfword at +0x44, and the low byte of the result is
        // kept in +0xAD.
        c.V0 = M.ReadU8(c.S2 + 0xACu);
        c.V1 = M.ReadU16(c.S2 + 0x44u);
        c.V0 = c.V0 | c.V1;
        M.WriteU16(c.S2 + 0x44u, (ushort)c.V0);
        c.V0 = M.ReadU32(c.S2 + 0x34u);
        c.V1 = M.ReadU8(c.S2 + 0x44u);
        c.V0 &= 0x100u;
        // When bit 0x100 of the word at +0x34 is set, any step below 11 is forced to 11; steps 11
        // and above are left alone.
        if (c.V0 == 0u)
        {
            M.WriteU8(c.S2 + 0xADu, (byte)c.V1);
        }
        else
        {
            M.WriteU8(c.S2 + 0xADu, (byte)c.V1);
            c.V0 = M.ReadU16(c.S2 + 0x2Cu);
            c.V0 = c.V0 < 0xBu ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 11u;
            }
            else
            {
                c.V0 = 11u;
                M.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
            }
        }
        // Steps 0 to 14 index a table of 4-byte targets; step 15 and above go straight to the
        // centring block.
        c.V1 = M.ReadU16(c.S2 + 0x2Cu);
        c.V0 = c.V1 < 0xFu ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
            goto L_801D06B4;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801C0000u;
        c.At += c.V0;
        c.V0 = M.ReadU32(c.At + 0x1504u);
        uint target = c.V0;

        if ((target) == 0x801CFC74u) goto L_801CFC74;
        if ((target) == 0x801CFC84u) goto L_801CFC84;
        if ((target) == 0x801CFF0Cu) goto L_801CFF0C;
        if ((target) == 0x801CFF9Cu) goto L_801CFF9C;
        if ((target) == 0x801D00DCu) goto L_801D00DC;
        if ((target) == 0x801D01D4u) goto L_801D01D4;
        if ((target) == 0x801D03B8u) goto L_801D03B8;
        if ((target) == 0x801D0490u) goto L_801D0490;
        if ((target) == 0x801D04CCu) goto L_801D04CC;
        if ((target) == 0x801D051Cu) goto L_801D051C;
        if ((target) == 0x801D0618u) goto L_801D0618;
        if ((target) == 0x801D06B4u) goto L_801D06B4;
        Dispatcher.Call(c, m, c.V0);
        return;

    L_801CFC74:
        c.A0 = 0x80180000u;
        c.A0 += 0xB24u;
        c.RA = 0x801CFC84u;
        InitializeEntity_no0(c, m);

    L_801CFC84:
        M.WriteU16(c.S2 + 0x2Eu, (ushort)0);
        M.WriteU8(c.S2 + 0x9Cu, (byte)0);
        M.WriteU8(c.S2 + 0x9Eu, (byte)0);
        c.RA = 0x801CFC94u;
        GetSideToPlayer_no0(c, m);
        // Slots 1 to 4 become type 0x22 parts. Each slot's +0x60 points to the next slot, +0x7C
        // points back to this entity, +0x9E holds its index 1 to 4, and +0x14 holds the inverse of
        // this entity's +0x14 bit.
        c.S0 = c.S2;
        c.S3 = 0;
        c.S1 = c.S2 + 0x60;
        c.V0 = c.V0 & 1u;
        M.WriteU16(c.S2 + 0x14u, (ushort)c.V0);
        c.V0 = c.S2 + 0xBC;
        M.WriteU32(c.S2 + 0x60u, c.V0);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.S1 += 0xBCu;
            c.S0 += 0xBCu;
            c.A0 = c.S0;
            c.RA = 0x801CFCC0u;
            DestroyEntity_no0(c, m);
            c.A0 = 0x22u;
            c.A1 = c.S0;
            c.RA = 0x801CFCCCu;
            CreateEntityFromCurrentEntity_no0(c, m);
            // Parts 1 and 2 sit 8 above this entity's +0x24 value, and parts 3 and 4 sit 8 below
            // it.
            c.V0 = ((int)c.S3 < 2 ? 1u : 0u);
            if (c.V0 != 0u)
            {
                c.V0 = M.ReadU16(c.S2 + 0x24u);
                c.V0 += 8u;
            }
            else
            {
                c.V0 = M.ReadU16(c.S2 + 0x24u);
                c.V0 -= 8u;
            }
            M.WriteU16(c.S1 - 0x3Cu, (ushort)c.V0);
            c.V0 = c.S3 + 1u;
            c.S3 = c.V0;
            M.WriteU8(c.S1 + 0x3Du, (byte)0);
            c.V1 = M.ReadU16(c.S2 + 0x14u);
            c.V0 = c.S0 + 0xBC;
            M.WriteU32(c.S1 + 0x0, c.V0);
            c.V0 = ((int)c.S3 < 4 ? 1u : 0u);
            M.WriteU32(c.S1 + 0x1C, c.S2);
            M.WriteU8(c.S1 + 0x3Eu, (byte)c.S3);
            c.V1 = c.V1 ^ 1;
            if (c.V0 == 0u) break;
            M.WriteU16(c.S1 - 0x4Cu, (ushort)c.V1);
        }
        // The break skips the store inside the loop, so this one gives part 4 its +0x14 value.
        M.WriteU16(c.S1 - 0x4Cu, (ushort)c.V1);
        c.S3 = 0;
        c.S1 = c.S0 + 0x60;
        // S0 is now slot 4. +0x80, +0x84, +0x88 and +0x8C point to slots 1, 2, 3 and 4; the
        // centring block reads +0x80 and +0x8C.
        c.V0 = c.S0 - 0xBC;
        M.WriteU32(c.S2 + 0x88u, c.V0);
        c.V0 = c.S0 - 0x178;
        M.WriteU32(c.S2 + 0x84u, c.V0);
        c.V0 = c.S0 - 0x234;
        M.WriteU32(c.S2 + 0x8Cu, c.S0);
        M.WriteU32(c.S2 + 0x80u, c.V0);
        // Slots 5 to 8 become type 0x23 parts, each paired with the type 0x22 part four slots
        // earlier. Its +0x90 points to that part, and that part's +0x90 (S1 - 0x2C0) points back.
        // Example: slot 5 pairs with slot 1.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.S1 += 0xBCu;
            c.S0 += 0xBCu;
            c.A0 = 0x23u;
            c.A1 = c.S0;
            c.RA = 0x801CFD5Cu;
            CreateEntityFromCurrentEntity_no0(c, m);
            // The offsets here are ±4 instead of ±8, with the same split as the first group.
            c.V0 = ((int)c.S3 < 2 ? 1u : 0u);
            if (c.V0 != 0u)
            {
                c.V0 = M.ReadU16(c.S2 + 0x24u);
                c.V0 += 4u;
            }
            else
            {
                c.V0 = M.ReadU16(c.S2 + 0x24u);
                c.V0 -= 4u;
            }
            M.WriteU16(c.S1 - 0x3Cu, (ushort)c.V0);
            c.V1 = M.ReadU16(c.S2 + 0x14u);
            c.V0 = c.S0 - 0x2F0u;
            M.WriteU32(c.S1 + 0x30u, c.V0);
            c.V0 = c.S3 + 1u;
            M.WriteU8(c.S1 + 0x3Eu, (byte)c.V0);
            // Even indices copy this entity's +0x14 byte into +0x9F; odd indices store its
            // inverse.
            c.V0 = c.S3 & 1u;
            M.WriteU32(c.S1 + 0x1Cu, c.S2);
            M.WriteU32(c.S1 + 0x1Cu, c.S2);
            c.V1 = c.V1 ^ 1;
            if (c.V0 == 0u)
            {
                M.WriteU16(c.S1 - 0x4Cu, (ushort)c.V1);
                c.V0 = M.ReadU8(c.S2 + 0x14u);
            }
            else
            {
                M.WriteU16(c.S1 - 0x4Cu, (ushort)c.V1);
                c.V0 = M.ReadU8(c.S2 + 0x14u);
                c.V0 ^= 1u;
            }
            M.WriteU8(c.S1 + 0x3Fu, (byte)c.V0);
            c.S3++;
            c.V1 = c.S0 + 0xBCu;
            c.V0 = ((int)c.S3 < 4 ? 1u : 0u);
            M.WriteU32(c.S1 - 0x2C0u, c.S0);
            if (c.V0 == 0u) break;
            M.WriteU32(c.S1, c.V1);
        }
        M.WriteU32(c.S1, c.V1);
        // Slot 9 becomes a type 0x24 part. +0xA0 keeps its address, and later steps set its +0x2C
        // and read its +0x26.
        c.S0 = c.V1;
        c.A0 = 0x24u;
        c.A1 = c.S0;
        c.RA = 0x801CFDF0u;
        CreateEntityFromCurrentEntity_no0(c, m);
        c.V0 = M.ReadU16(c.S2 + 0x24u);
        M.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
        c.V0 = M.ReadU16(c.S2 + 0x14u);
        c.S3 = 0;
        M.WriteU32(c.S0 + 0x7Cu, c.S2);
        c.V0 ^= 1u;
        M.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
        c.V0 = c.S0 + 0xBC;
        M.WriteU32(c.S2 + 0xA0u, c.S0);
        M.WriteU32(c.S0 + 0x60u, c.V0);
        // 0x69C is 9 * 0xBC, so this is slot 18. It is cleared and refilled as a type 0x26 entity,
        // and +0x7C on both entities links the two.
        c.S0 += 0x69Cu;
        c.A0 = c.S0;
        c.RA = 0x801CFE28u;
        DestroyEntity_no0(c, m);
        c.A0 = 0x26u;
        c.A1 = c.S2;
        c.A2 = c.S0;
        c.RA = 0x801CFE38u;
        CreateEntityFromEntity_no0(c, m);
        M.WriteU32(c.S0 + 0x7Cu, c.S2);
        M.WriteU32(c.S2 + 0x7Cu, c.S0);
        c.S0 = c.S2;
        // T1, A1 and A0 are read as signed 32-bit words: -0x120000, -0x60000 and -0x30000.
        c.T1 = 0xFFEE0000u;
        c.T0 = 0x120000u;
        c.A3 = 0x60000u;
        c.A2 = 0x30000u;
        c.A1 = 0xFFFA0000u;
        c.A0 = 0xFFFD0000u;
        // Places parts 1 to 4 relative to this entity's first word. Part i gets -0x120000 when (i
        // + facing bit) is odd, else +0x120000. It then gets +0x90000 when the facing bit differs
        // from i >> 1, else -0x90000. Example: facing 0 and i = 0 give +0x120000 - 0x90000 =
        // +0x90000.
        do
        {
            Interrupts.Poll(c, m);
            c.V1 = M.ReadU32(c.S2);
            c.S0 += 0xBCu;
            M.WriteU32(c.S0, c.V1);
            c.V0 = M.ReadU16(c.S2 + 0x14u);
            c.V0 = c.S3 + c.V0;
            c.V0 &= 1u;
            if (c.V0 != 0u)
            {
                c.V0 = c.V1 + c.T1;
            }
            else
            {
                c.V0 = c.V1 + c.T1;
                c.V0 = c.V1 + c.T0;
            }
            M.WriteU32(c.S0, c.V0);
            c.V1 = M.ReadU16(c.S2 + 0x14u);
            c.V0 = (uint)((int)c.S3 >> 1);
            if (c.V1 != c.V0)
            {
                c.V0 = M.ReadU32(c.S0);
                c.V0 += c.A3;
                c.V0 += c.A2;
            }
            else
            {
                c.V0 = M.ReadU32(c.S0);
                c.V0 += c.A1;
                c.V0 += c.A0;
            }
            M.WriteU32(c.S0, c.V0);
            c.S3++;
            c.V0 = ((int)c.S3 < 4 ? 1u : 0u);
        } while (c.V0 != 0u);
        c.S0 = c.S2;
        c.S3 = 0;
        // Each of parts 1 to 4 gets this entity's +0x4 word plus 0xE0000, and one UpdateFoot call,
        // before the first walking step.
        c.S1 = 0xE0000u;
        c.S0 += 0xBCu;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.V0 = M.ReadU32(c.S2 + 0x4u);
            c.S3++;
            c.V0 += c.S1;
            M.WriteU32(c.S0 + 0x4u, c.V0);
            c.RA = 0x801CFEF8u;
            UpdateFoot(c, m);
            c.V0 = ((int)c.S3 < 4 ? 1u : 0u);
            if (c.V0 == 0u) break;
            c.S0 += 0xBCu;
        }
        c.S0 += 0xBCu;
        goto L_801D0604;

    // Part 1's +0x8 and +0xC words are copied into this entity before it moves.
    L_801CFF0C:
        c.V0 = M.ReadU32(c.S2 + 0xC4u);
        c.V1 = M.ReadU32(c.S2 + 0xC8u);
        M.WriteU32(c.S2 + 0x8u, c.V0);
        M.WriteU32(c.S2 + 0xCu, c.V1);
        c.RA = 0x801CFF20u;
        MoveEntity_no0(c, m);
        // The halfwords at 0xE8, 0x1A4, 0x260 and 0x31C are the +0x2C steps of slots 1 to 4. Only
        // when all four have reached 2 or more is +0xC zeroed and this entity's step advanced.
        c.V1 = M.ReadU16(c.S2 + 0xE8u);
        c.V0 = M.ReadU16(c.S2 + 0x1A4u);
        c.A0 = M.ReadU16(c.S2 + 0x260u);
        c.V1 = c.V1 < 0x2u ? 1u : 0u;
        c.V1 ^= 1u;
        c.V0 = c.V0 < 0x2u ? 1u : 0u;
        c.V0 ^= 1u;
        c.V1 = c.V1 & c.V0;
        c.A0 = c.A0 < 0x2u ? 1u : 0u;
        c.A0 ^= 1u;
        c.V0 = M.ReadU16(c.S2 + 0x31Cu);
        c.V1 = c.V1 & c.A0;
        c.V0 = c.V0 < 0x2u ? 1u : 0u;
        c.V0 ^= 1u;
        c.V1 = c.V1 & c.V0;
        if (c.V1 == 0u)
        {
            c.S0 = c.S2;
        }
        else
        {
            c.S0 = c.S2;
            c.V0 = M.ReadU16(c.S2 + 0x2Cu);
            M.WriteU32(c.S2 + 0xCu, 0u);
            c.V0 = c.V0 + 1;
            M.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
        }
        c.S3 = 0;
        c.S0 = c.S0 + 0xBC;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 0x801CFF84u;
            UpdateFoot(c, m);
            c.S3++;
            c.V0 = ((int)c.S3 < 4 ? 1u : 0u);
            if (c.V0 == 0u) break;
            c.S0 += 0xBCu;
        }
        c.S0 += 0xBCu;
        goto L_801D06B4;

    // The counter at +0x9F drives this step. On its first tick +0xC is set to 0x7ED0 and +0x9D
    // counts one pass; on later ticks +0xC drops by 0x800.
    L_801CFF9C:
        c.V0 = M.ReadU8(c.S2 + 0x9Fu);
        c.V1 = 1u;
        c.V0 += 1u;
        M.WriteU8(c.S2 + 0x9Fu, (byte)c.V0);
        c.V0 &= 0xFFu;
        if (c.V0 != c.V1)
        {
            c.V1 = 0x7ED0u;
            c.V0 = M.ReadU32(c.S2 + 0xCu);
            c.V0 -= 0x800u;
            M.WriteU32(c.S2 + 0xCu, c.V0);
        }
        else
        {
            c.V1 = 0x7ED0u;
            c.V0 = M.ReadU8(c.S2 + 0x9Du);
            M.WriteU32(c.S2 + 0xCu, c.V1);
            c.V0 += 0x1u;
            M.WriteU8(c.S2 + 0x9Du, (byte)c.V0);
        }
        c.V1 = M.ReadU8(c.S2 + 0x9Fu);
        c.V0 = 0x20u;
        // After 0x20 ticks the counter restarts. The step repeats until +0x9D reaches 2.
        if (c.V1 == c.V0)
        {
            c.V0 = M.ReadU8(c.S2 + 0x9Du);
            c.V0 = c.V0 < 0x2u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                M.WriteU8(c.S2 + 0x9Fu, (byte)0);
                goto L_801D06B4;
            }
            M.WriteU8(c.S2 + 0x9Fu, (byte)0);
            c.V0 = M.ReadU16(c.S2 + 0x2Eu);
            c.V0 = c.V0 ^ 1;
            M.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
            c.V0 = M.ReadU16(c.S2 + 0x2Eu);
            c.V1 = 0x4u;
            M.WriteU32(c.S2 + 0xCu, 0u);
            M.WriteU16(c.S2 + 0x2Cu, (ushort)c.V1);
            // The shifts compute 376 * x, and 376 = 2 * 0xBC. +0xA4 becomes S2 + 0x2F0 - 376 * x,
            // which is slot 4 for x = 0 and slot 2 for x = 1.
            c.V1 = c.V0 << 0x1;
            c.V0 = c.V0 << 0x2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 0x4;
            c.V0 -= c.V1;
            c.V0 = c.V0 << 0x2;
            c.V0 -= 0x2F0;
            c.V1 = M.ReadU8(c.S2 + 0x9Cu);
            c.V0 = c.S2 - c.V0;
            // With +0x9C clear, a collider result of 1 keeps step 4. Any other result, or a set
            // +0x9C, makes the step 6 and flips +0x2E back.
            if (c.V1 != 0u)
            {
                M.WriteU32(c.S2 + 0xA4u, c.V0);
            }
            else
            {
                M.WriteU32(c.S2 + 0xA4u, c.V0);
                c.A1 = M.ReadU16(c.S2 + 0x14u);
                c.A0 = 0x80180000u;
                c.A0 += 0x1D30u;
                c.A1 ^= 1;
                c.RA = 0x801D0060u;
                CheckColliderOffsets_no0(c, m);
                c.V0 &= 0xFFu;
                c.V1 = 0x1u;
                if (c.V0 == c.V1) goto L_801D0080;
            }
            c.V0 = M.ReadU16(c.S2 + 0x2Eu);
            c.V1 = 0x6u;
            M.WriteU16(c.S2 + 0x2Cu, (ushort)c.V1);
            c.V0 = c.V0 ^ 1;
            M.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
        }

    L_801D0080:
        c.A0 = 0x80180000u;
        c.A0 += 0x1D88u;
        // +0x9C gathers the bits of the +0x44 byte every frame, so once set it stays set until a
        // step clears it.
        c.V0 = M.ReadU8(c.S2 + 0x9Cu);
        c.V1 = M.ReadU8(c.S2 + 0x44u);
        c.A1 = c.S2;
        c.V0 = c.V0 | c.V1;
        M.WriteU8(c.S2 + 0x9Cu, (byte)c.V0);
        c.RA = 0x801D00A4u;
        Dispatcher.Call(c, m, 0x801C7930u);
        c.RA = 0x801D00ACu;
        MoveEntity_no0(c, m);
        c.A0 = 0x80180000u;
        c.A0 += 0x1D48u;
        c.A1 = 1;
        c.RA = 0x801D00BCu;
        // When bit 0 of the collider result is set, the halfword at +0x6 drops by one.
        CheckColliderOffsets_no0(c, m);
        c.V0 &= 0x1u;
        if (c.V0 == 0u) goto L_801D06B4;
        c.V0 = M.ReadU16(c.S2 + 0x6u);
        c.V0 = c.V0 - 0x1u;
        M.WriteU16(c.S2 + 0x6u, (ushort)c.V0);
        goto L_801D06B4;

    L_801D00DC:
        c.S0 = M.ReadU32(c.S2 + 0xA4u);
        c.A0 = c.S0;
        c.RA = 0x801D00E8u;
        UpdateFoot(c, m);
        // Once the selected part's +0x9F reaches 13, the slot before it is updated as well.
        c.V0 = M.ReadU8(c.S0 + 0x9Fu);
        c.V0 = c.V0 < 0xDu ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.A0 = c.S0 - 0xBCu;
            c.RA = 0x801D0104u;
            UpdateFoot(c, m);
        }
        c.V1 = M.ReadU16(c.S0 + 0x2Cu);
        c.V0 = 0x5u;
        // S0 - 0x90 is the +0x2C of the slot before S0. When both are at step 5, both go to 2, the
        // function pointer is called with 1, and this entity goes to step 3, or to 6 if +0x9C is
        // set.
        if (c.V1 == c.V0)
        {
            c.V0 = M.ReadU16(c.S0 - 0x90u);
            if (c.V0 != c.V1)
            {
                c.V0 = 0x2u;
            }
            else
            {
                c.V0 = 0x2u;
                M.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
                M.WriteU16(c.S0 - 0x90u, (ushort)c.V0);
                c.V0 = 0x80040000u;
                c.V0 = M.ReadU32(c.V0 - 0x3840u);
                c.A0 = 1u;
                c.RA = 0x801D0140u;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = M.ReadU8(c.S2 + 0x9Cu);
                c.V0 = 0x3u;
                if (c.V1 == 0u)
                {
                    M.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                }
                else
                {
                    M.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                    c.V0 = 0x6u;
                    M.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                }
            }
        }
        c.V1 = M.ReadU16(c.S2 + 0x2Eu);
        // 3x << 4, minus x, then << 2 gives 188 * x = 0xBC * x, so x = 1 reads the slot before S0.
        // The +0x8 word is halved with an arithmetic shift, which keeps its sign.
        c.V0 = c.V1 << 0x1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 0x4;
        c.V0 -= c.V1;
        c.V0 = c.V0 << 0x2;
        c.V0 = c.S0 - c.V0;
        c.V0 = M.ReadU32(c.V0 + 0x8u);
        c.V0 = (uint)((int)c.V0 >> 1);
        M.WriteU32(c.S2 + 0x8u, c.V0);
        // +0xC follows a quarter of the part's +0xC until the part's +0x9F reaches 0x18, and is
        // then zeroed.
        c.V0 = M.ReadU8(c.S0 + 0x9Fu);
        c.V0 = c.V0 < 0x18u ? 1u : 0u;
        if (c.V0 == 0u)
        {
            M.WriteU32(c.S2 + 0xCu, 0u);
        }
        else
        {
            c.V0 = M.ReadU32(c.S0 + 0xCu);
            c.V0 = (uint)((int)c.V0 >> 2);
            M.WriteU32(c.S2 + 0xCu, c.V0);
        }
        c.A0 = 0x80180000u;
        c.A0 += 0x1D88u;
        c.V0 = M.ReadU8(c.S2 + 0x9Cu);
        c.V1 = M.ReadU8(c.S2 + 0x44u);
        c.A1 = c.S2;
        c.V0 = c.V0 | c.V1;
        M.WriteU8(c.S2 + 0x9Cu, (byte)c.V0);
        goto L_801D0478;

    // The first tick sets +0xC to 0x1B200 and clears +0x50 and +0x52; each later tick adds
    // -0x10000. The work below runs only on tick 4.
    L_801D01D4:
        c.V0 = M.ReadU8(c.S2 + 0x9Fu);
        c.V1 = 1u;
        c.V0 += 1u;
        M.WriteU8(c.S2 + 0x9Fu, (byte)c.V0);
        c.V0 &= 0xFFu;
        if (c.V0 != c.V1)
        {
            c.V1 = 0xFFFF0000u;
            c.V0 = M.ReadU32(c.S2 + 0xCu);
            c.V0 += c.V1;
        }
        else
        {
            c.V1 = 0xFFFF0000u;
            c.V0 = 0x10000u;
            c.V0 |= 0xB200u;
            M.WriteU16(c.S2 + 0x52u, (ushort)0);
            M.WriteU16(c.S2 + 0x50u, (ushort)0);
        }
        M.WriteU32(c.S2 + 0xCu, c.V0);
        c.V1 = M.ReadU8(c.S2 + 0x9Fu);
        c.V0 = 0x4u;
        if (c.V1 != c.V0)
        {
            c.V0 = 0x7u;
            goto L_801D046C;
        }
        c.V0 = 0x7u;
        c.V1 = M.ReadU16(c.S2 + 0x2Eu);
        M.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
        c.V0 = 0x3u;
        M.WriteU16(c.S2 + 0xE8u, (ushort)c.V0);
        M.WriteU16(c.S2 + 0x1A4u, (ushort)c.V0);
        M.WriteU16(c.S2 + 0x260u, (ushort)c.V0);
        M.WriteU16(c.S2 + 0x31Cu, (ushort)c.V0);
        M.WriteU8(c.S2 + 0x9Fu, (byte)0);
        c.V1 ^= 1u;
        M.WriteU16(c.S2 + 0x2Eu, (ushort)c.V1);
        c.V1 = M.ReadU8(c.S2 + 0x9Eu);
        c.V0 = M.ReadU16(c.S2 + 0x2Eu);
        c.V1 += 1u;
        M.WriteU8(c.S2 + 0x9Eu, (byte)c.V1);
        // +0xA4 becomes S2 + 0xBC + 376 * x, which is slot 1 for x = 0 and slot 3 for x = 1.
        c.V1 = c.V0 << 0x1;
        c.V0 = c.V0 << 0x2;
        c.V0 += c.V1;
        c.V0 = c.V0 << 0x4;
        c.V0 -= c.V1;
        c.V0 = c.V0 << 0x2;
        c.V0 += 0xBCu;
        c.V1 = M.ReadU8(c.S2 + 0x9Eu);
        c.V0 = c.S2 + c.V0;
        c.V1 &= 1u;
        // On odd counts in +0x9E the collider is checked with the facing bit flipped, and a miss
        // ends the walk at once. Otherwise the walk ends only when +0x9E reaches 9.
        if (c.V1 == 0u)
        {
            M.WriteU32(c.S2 + 0xA4u, c.V0);
        }
        else
        {
            M.WriteU32(c.S2 + 0xA4u, c.V0);
            c.A1 = M.ReadU16(c.S2 + 0x14u);
            c.A0 = 0x80180000u;
            c.A0 += 0x1D3Cu;
            c.A1 ^= 1u;
            c.RA = 0x801D02A0u;
            CheckColliderOffsets_no0(c, m);
            c.V0 &= 0xFFu;
            c.V1 = 0x1u;
            if (c.V0 != c.V1)
            {
                c.S3 = 0;
                goto L_801D02C0;
            }
            c.S3 = 0;
        }
        c.V0 = M.ReadU8(c.S2 + 0x9Eu);
        c.V0 = c.V0 < 0x9u ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.S3 = 0;
            goto L_801D046C;
        }
        c.S3 = 0;

    // Returns to step 3 with the counters cleared and slots 1 to 4 at step 2, then makes three
    // attempts to spawn a type 0x27 entity.
    L_801D02C0:
        c.S4 = 0x80080000u;
        c.S4 -= 0x56A8u;
        c.S1 = 0;
        c.V1 = M.ReadU16(c.S2 + 0x2Eu);
        c.V0 = 0x3u;
        M.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
        c.V0 = 0x2u;
        M.WriteU8(c.S2 + 0x9Cu, (byte)0);
        M.WriteU8(c.S2 + 0x9Eu, (byte)0);
        M.WriteU8(c.S2 + 0x9Fu, (byte)0);
        M.WriteU32(c.S2 + 0xCu, 0u);
        M.WriteU16(c.S2 + 0x30u, (ushort)0);
        M.WriteU16(c.S2 + 0xE8u, (ushort)c.V0);
        M.WriteU16(c.S2 + 0x1A4u, (ushort)c.V0);
        M.WriteU16(c.S2 + 0x260u, (ushort)c.V0);
        M.WriteU16(c.S2 + 0x31Cu, (ushort)c.V0);
        M.WriteU8(c.S2 + 0x9Du, (byte)0);
        M.WriteU16(c.S2 + 0x52u, (ushort)0);
        M.WriteU16(c.S2 + 0x50u, (ushort)0);
        c.V1 ^= 1u;
        M.WriteU16(c.S2 + 0x2Eu, (ushort)c.V1);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = c.S4;
            c.A1 = c.S4 + 0x1780u;
            c.RA = 0x801D0324u;
            AllocEntity_no0(c, m);
            c.S0 = c.V0;
            // A zero result means no free slot. That attempt is skipped but still counted, so
            // fewer than three may appear.
            if (c.S0 == 0u)
            {
                c.A0 = 0x27u;
            }
            else
            {
                c.A0 = 0x27u;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801D033Cu;
                CreateEntityFromEntity_no0(c, m);
                c.V0 = M.ReadU16(c.S2 + 0x14u);
                if (c.V0 != 0u)
                {
                    c.RA = 0x801D0354u;
                    Random_no0(c, m);
                    // The offset along +0x2 is S1 + 0x18 + (random & 3), where S1 is 0, 4 or 8. It
                    // is subtracted when +0x14 is set and added otherwise. Example: attempt 1 with
                    // random bits 2 gives 4 + 24 + 2 = 30. +0x6 grows by 4 + 2 * attempt.
                    c.V0 &= 0x3u;
                    c.V0 += 0x18u;
                    c.V1 = M.ReadU16(c.S0 + 0x2u);
                    c.V0 = c.S1 + c.V0;
                    c.V1 -= c.V0;
                }
                else
                {
                    c.RA = 0x801D0374u;
                    Random_no0(c, m);
                    c.V0 &= 0x3u;
                    c.V0 += 0x18u;
                    c.V1 = M.ReadU16(c.S0 + 0x2u);
                    c.V0 = c.S1 + c.V0;
                    c.V1 += c.V0;
                }
                M.WriteU16(c.S0 + 0x2u, (ushort)c.V1);
                c.V0 = M.ReadU16(c.S0 + 0x6u);
                c.V1 = c.S3 << 1;
                c.V0 += 0x4u;
                c.V0 += c.V1;
                M.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
            }
            c.S3++;
            c.V0 = ((int)c.S3 < 3 ? 1u : 0u);
            if (c.V0 == 0u) break;
            c.S1 += 0x4u;
        }
        c.S1 += 0x4u;
        goto L_801D046C;

    L_801D03B8:
        c.S0 = M.ReadU32(c.S2 + 0xA4u);
        c.A0 = c.S0;
        c.RA = 0x801D03C4u;
        UpdateFoot(c, m);
        c.V0 = M.ReadU8(c.S0 + 0x9Fu);
        // Here the slot after S0 joins in once +0x9F reaches 3.
        c.V0 = c.V0 < 0x3u ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.A0 = c.S0 + 0xBCu;
            c.RA = 0x801D03E0u;
            UpdateFoot(c, m);
        }
        // S0 + 0xE8 is the +0x2C of the slot after S0.
        c.V1 = M.ReadU16(c.S0 + 0xE8u);
        c.V0 = 0x5u;
        if (c.V1 == c.V0)
        {
            c.V0 = M.ReadU16(c.S0 + 0x2Cu);
            if (c.V0 != c.V1)
            {
                c.V0 = 0x3u;
            }
            else
            {
                c.V0 = 0x3u;
                M.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
                M.WriteU16(c.S0 + 0xE8u, (ushort)c.V0);
                c.V0 = 0x6u;
                M.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
            }
        }
        // 0xBC * x is added here, so x = 1 reads the slot after S0.
        c.V1 = M.ReadU16(c.S2 + 0x2Eu);
        c.V0 = c.V1 << 0x1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 0x4;
        c.V0 -= c.V1;
        c.V0 = c.V0 << 0x2;
        c.V0 += c.S0;
        c.V0 = M.ReadU32(c.V0 + 0x8u);
        c.V0 = (uint)((int)c.V0 >> 1);
        M.WriteU32(c.S2 + 0x8u, c.V0);
        c.V0 = M.ReadU8(c.S0 + 0x9Fu);
        // +0xC follows an eighth of the part's +0xC until the part's +0x9F reaches 6.
        c.V0 = c.V0 < 0x6u ? 1u : 0u;
        if (c.V0 == 0u)
        {
            M.WriteU32(c.S2 + 0xCu, 0u);
        }
        else
        {
            c.V0 = M.ReadU32(c.S0 + 0xCu);
            c.V0 = (uint)((int)c.V0 >> 3);
            M.WriteU32(c.S2 + 0xCu, c.V0);
        }

    L_801D046C:
        c.A0 = 0x80180000u;
        c.A0 += 0x1DA0u;
        c.A1 = c.S2;

    L_801D0478:
        c.RA = 0x801D0480u;
        Dispatcher.Call(c, m, 0x801C7930u);
        c.RA = 0x801D0488u;
        MoveEntity_no0(c, m);
        goto L_801D06B4;

    L_801D0490:
        c.S0 = c.S2;
        c.V0 = M.ReadU32(c.S2 + 0xA0u);
        c.V1 = 0x8u;
        M.WriteU16(c.V0 + 0x2Cu, (ushort)c.V1);
        c.V0 = M.ReadU16(c.S2 + 0x2Cu);
        // S3 counts down from 9 to 0, so +0x3C is cleared on this entity and on slots 1 to 9, ten
        // records in all.
        c.S3 = 0x9u;
        M.WriteU32(c.S2 + 0x8u, 0u);
        c.V0 += 0x1u;
        M.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
        while (true)
        {
            Interrupts.Poll(c, m);
            M.WriteU16(c.S0 + 0x3Cu, (ushort)0);
            c.S3--;
            if ((int)c.S3 < 0) break;
            c.S0 += 0xBCu;
        }
        c.S0 += 0xBCu;
        goto L_801D06B4;

    L_801D04CC:
        c.V0 = M.ReadU32(c.S2 + 0xA0u);
        c.V1 = M.ReadU16(c.V0 + 0x26u);
        c.V0 = 0x24u;
        // Nothing happens while slot 9's +0x26 is 0x24.
        if (c.V1 == c.V0) goto L_801D06B4;
        c.A0 = 0x80180000u;
        c.A0 += 0x1D74u;
        c.RA = 0x801D04F4u;
        UnkCollisionFunc3_no0(c, m);
        c.V0 &= 0x1u;
        if (c.V0 == 0u) goto L_801D06B4;
        c.V0 = 0x80040000u;
        c.V0 = M.ReadU32(c.V0 - 0x3840u);
        c.A0 = 1u;
        c.RA = 0x801D0514u;
        Dispatcher.Call(c, m, c.V0);
        goto L_801D0604;

    L_801D051C:
        c.S3 = 0;
        c.RA = 0x801D0524u;
        Random_no0(c, m);
        c.A1 = 0x6u;
        c.A0 = c.V0 & 1u;
        // V1 walks the +0x90 link of slots 1 to 4. Each slot and its paired part get step 6 and
        // the same random bit in +0x30.
        c.V1 = c.S2 + 0x90u;
        c.V1 += 0xBCu;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = M.ReadU32(c.V1);
            M.WriteU16(c.V1 - 0x64u, (ushort)c.A1);
            M.WriteU16(c.V1 - 0x60u, (ushort)c.A0);
            M.WriteU16(c.V0 + 0x2Cu, (ushort)c.A1);
            c.V0 = M.ReadU32(c.V1);
            c.S3++;
            M.WriteU16(c.V0 + 0x30u, (ushort)c.A0);
            c.V0 = ((int)c.S3 < 4 ? 1u : 0u);
            if (c.V0 == 0u) break;
            c.V1 += 0xBCu;
        }
        c.V1 += 0xBCu;
        M.WriteU32(c.S2 + 0x98u, 0u);
        c.S3 = 0;
        c.S4 = 0x80080000u;
        c.S4 -= 0x56A8u;
        c.S1 = 0x80180000u;
        c.S1 += 0x1D28u;
        // Three spawn attempts of type 2 are made whether or not a slot is found. Each spawn takes
        // its +0x2 offset from the next halfword of the table at S1 and sits 9 above this entity's
        // +0x24.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = c.S4;
            c.A1 = c.S4 + 0x1780u;
            c.RA = 0x801D0580u;
            AllocEntity_no0(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.S3++;
            }
            else
            {
                c.S3++;
                c.A0 = 0x2u;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801D059Cu;
                CreateEntityFromEntity_no0(c, m);
                c.V0 = 0x3u;
                M.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
                c.V0 = M.ReadU16(c.S0 + 0x2u);
                c.V1 = M.ReadU16(c.S1);
                c.V0 += c.V1;
                M.WriteU16(c.S0 + 0x2u, (ushort)c.V0);
                c.V0 = M.ReadU16(c.S2 + 0x24u);
                c.V0 += 0x9u;
                M.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
            }
            c.V0 = ((int)c.S3 < 3 ? 1u : 0u);
            if (c.V0 == 0u) break;
            c.S1 += 0x2u;
        }
        c.S1 += 0x2u;
        c.V0 = 0x80040000u;
        c.V0 = M.ReadU32(c.V0 - 0x3840u);
        c.A0 = 1u;
        c.RA = 0x801D05E8u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x699u;
        c.RA = 0x801D05F0u;
        Dispatcher.Call(c, m, 0x801CC658u);
        // Clears the counters and removes the type 0x26 entity linked through +0x7C.
        c.A0 = M.ReadU32(c.S2 + 0x7Cu);
        M.WriteU8(c.S2 + 0x9Cu, (byte)0);
        M.WriteU8(c.S2 + 0x9Du, (byte)0);
        M.WriteU16(c.S2 + 0x56u, (ushort)0);
        c.RA = 0x801D0604u;
        DestroyEntity_no0(c, m);

    L_801D0604:
        c.V0 = M.ReadU16(c.S2 + 0x2Cu);
        c.V0 = c.V0 + 0x1u;
        M.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
        goto L_801D06B4;

    // +0x9C counts from 0 to 6, so the work below runs on every seventh frame.
    L_801D0618:
        c.V0 = M.ReadU8(c.S2 + 0x9Cu);
        c.V1 = c.V0 + 0x1u;
        c.V0 = c.V0 < 0x6u ? 1u : 0u;
        if (c.V0 != 0u)
        {
            M.WriteU8(c.S2 + 0x9Cu, (byte)c.V1);
        }
        else
        {
            M.WriteU8(c.S2 + 0x9Cu, (byte)c.V1);
            c.V0 = M.ReadU8(c.S2 + 0x9Du);
            // Bursts continue while +0x9D is below 0x18. Once it reaches that value, this entity
            // removes itself.
            c.V0 = c.V0 < 0x18u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                M.WriteU8(c.S2 + 0x9Cu, (byte)0);
            }
            else
            {
                M.WriteU8(c.S2 + 0x9Cu, (byte)0);
                c.A0 = c.S2;
                c.A1 = 0x2u;
                c.RA = 0x801D0650u;
                func_us_801D0898(c, m);
                c.V0 = 0x80040000u;
                c.V0 = M.ReadU32(c.V0 - 0x3668u);
                c.V0 &= 0x2u;
                // A type 2 entity is spawned only while bit 0x2 of that word is clear.
                if (c.V0 == 0u)
                {
                    c.A0 = 0x80080000u;
                    c.A0 -= 0x27A8u;
                    c.A1 = c.A0 + 0x1780u;
                    c.RA = 0x801D0678u;
                    AllocEntity_no0(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u)
                    {
                        c.A0 = 0x2u;
                    }
                    else
                    {
                        c.A0 = 0x2u;
                        c.A1 = c.S2;
                        c.A2 = c.S0;
                        c.RA = 0x801D0690u;
                        CreateEntityFromEntity_no0(c, m);
                        c.V0 = 0x2u;
                        M.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
                    }
                }
                c.V0 = M.ReadU8(c.S2 + 0x9Du);
                c.V0 += 0x1u;
                M.WriteU8(c.S2 + 0x9Du, (byte)c.V0);
                goto L_801D06B4;
            }
            c.A0 = c.S2;
            c.RA = 0x801D06B4u;
            DestroyEntity_no0(c, m);
        }

    // Runs for steps 3 to 10 only, because subtracting 3 makes smaller steps wrap to large
    // unsigned values. The first word becomes the average of the first words of slots 1 and 4.
    L_801D06B4:
        c.V0 = M.ReadU16(c.S2 + 0x2Cu);
        c.V0 -= 0x3u;
        c.V0 = c.V0 < 0x8u ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.V0 = M.ReadU32(c.S2 + 0x80u);
            c.V1 = M.ReadU32(c.S2 + 0x8Cu);
            c.V0 = M.ReadU32(c.V0);
            c.V1 = M.ReadU32(c.V1);
            c.V0 += c.V1;
            // Adding the sign bit before the arithmetic shift rounds toward zero. For example, -3
            // becomes -1 rather than -2.
            c.V1 = c.V0 >> 31;
            c.V0 += c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            M.WriteU32(c.S2, c.V0);
        }
        c.RA = M.ReadU32(c.SP + 0x24u);
        c.S4 = M.ReadU32(c.SP + 0x20u);
        c.S3 = M.ReadU32(c.SP + 0x1Cu);
        c.S2 = M.ReadU32(c.SP + 0x18u);
        c.S1 = M.ReadU32(c.SP + 0x14u);
        c.S0 = M.ReadU32(c.SP + 0x10u);
        c.SP += 0x28u;
    }
#endif
}
