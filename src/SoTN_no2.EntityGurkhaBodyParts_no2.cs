/*
 * Per-frame handlers for a group of related entities, working on a shared CPU context and memory.
 * The first two take an entity pointer in A0, keep it in S2, save callee-saved registers on the
 * stack, and branch on the state halfword at 0x2C. Both use the same pattern: state 0 initializes
 * from a parameter block, state 1 copies 0x9C into 0x1E, and state 0x18 launches the entity on a
 * randomized arc and then moves it while adding to the word at 0xC. The first also dispatches on
 * the halfword at 0x30 through a jump table. The last two work on the entity whose address is
 * stored at 0x8006C3B8.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no2
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGurkhaBodyParts_no2(CpuContext c, IMemory m)
    {
        // Reserves a 0x48-byte frame and saves S2, RA, S1 and S0 at offsets 0x38 to 0x44; the L9
        // epilogue reloads them from the same offsets, so SP must not move in between.
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x48u;
        mem.WriteU32(c.SP + 0x40u, c.S2);
        // From here S2 holds the entity pointer, and A0 is reused as scratch, here the constant 1
        // compared against the state.
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 0x44u, c.RA);
        mem.WriteU32(c.SP + 0x3Cu, c.S1);
        mem.WriteU32(c.SP + 0x38u, c.S0);
        // Dispatch on the state halfword at 0x2C: 1 copies 0x9C to 0x1E, 0 runs initialization,
        // 0x18 runs the launch sequence at L3, and any other value goes straight to the sub-type
        // jump at L4.
        c.V1 = mem.ReadU16(c.S2 + 0x2Cu);
        c.A0 = 0x1u;
        if (c.V1 == c.A0)
        {
            c.V0 = c.V1 < 0x2u ? 1u : 0u;
        }
        else
        {
            c.V0 = c.V1 < 0x2u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u) goto L4;
            }
            else
            {
                c.V0 = 0x18u;
                if (c.V1 != c.V0) goto L4;
                goto L3;
            }
            // State 0: the high byte of halfword 0x30 picks the parameter block for
            // InitializeEntity_no2: 0 gives 0x80180928, 1 gives 0x80180940 and 2 gives 0x80180958.
            // Any other value skips initialization but still runs the setup at L2.
            c.V0 = mem.ReadU16(c.S2 + 0x30u);
            c.V1 = c.V0 >> 8;
            if (c.V1 == c.A0)
            {
                c.V0 = c.V1 < 0x2u ? 1u : 0u;
            }
            else
            {
                c.V0 = c.V1 < 0x2u ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u) goto L2;
                }
                else
                {
                    c.V0 = 0x2u;
                    if (c.V1 != c.V0) goto L2;
                    goto L0;
                }
                c.A0 = 0x80180000u;
                c.A0 += 0x928u;
                goto L1;
            }
            c.A0 = 0x80180000u;
            c.A0 += 0x940u;
            goto L1;
            L0:
            c.A0 = 0x80180000u;
            c.A0 += 0x958u;
            L1:
            c.RA = 0x801CA938u;
            InitializeEntity_no2(c, m);
            L2:
            c.A0 = mem.ReadU8(c.S2 + 0x30u);
            c.V1 = mem.ReadU8(c.S2 + 0x19u);
            c.V0 = 0x6u;
            mem.WriteU8(c.S2 + 0x46u, (byte)(c.V0 & 0xFFu));
            mem.WriteU8(c.S2 + 0x47u, (byte)(c.V0 & 0xFFu));
            c.V1 |= 0x4u;
            mem.WriteU16(c.S2 + 0x30u, (ushort)(c.A0 & 0xFFFFu));
            mem.WriteU16(c.S2 + 0x56u, (ushort)(c.A0 & 0xFFFFu));
            mem.WriteU8(c.S2 + 0x19u, (byte)(c.V1 & 0xFFu));
            goto L4;
        }
        // State 1: the halfword at 0x9C is copied into 0x1E on each call, then the sub-type
        // handler at L4 runs.
        c.V0 = mem.ReadU16(c.S2 + 0x9Cu);
        mem.WriteU16(c.S2 + 0x1Eu, (ushort)(c.V0 & 0xFFFFu));
        goto L4;
        L3:
        c.V0 = mem.ReadU16(c.S2 + 0x2Eu);
        if (c.V0 != 0x0u)
        {
            if (c.V0 != c.A0) goto L4;
        }
        else
        {
            c.RA = 0x801CA994u;
            // Two draws from the routine at 0x801B8714. The first gives S1 = (r & 0x1F) + 0x10, a
            // magnitude from 16 to 47. The second gives an angle S0 = r * 6 + 0x900, sign-extended
            // from 16 bits, so r = 5 gives 0x91E.
            Dispatcher.Call(c, m, 0x801B8714u);
            c.S1 = c.V0 & 0x1Fu;
            c.S1 += 0x10u;
            c.RA = 0x801CA9A0u;
            Dispatcher.Call(c, m, 0x801B8714u);
            c.S0 = c.V0 << 1;
            c.S0 += c.V0;
            c.S0 <<= 1;
            c.S0 += 0x900u;
            c.S0 <<= 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801CA9C0u;
            SoTN_main.rcos(c, m);
            // The 64-bit product S1 * rcos(S0) is kept in LO/HI, and only LO is used. Adding the
            // sign bit before the arithmetic shift halves toward zero, so -5 becomes -2 rather
            // than -3. The result is stored in the word at 0x8.
            long lo = (long)(int)c.S1 * (int)c.V0;
            c.LO = (uint)lo;
            c.HI = (uint)(lo >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU32(c.S2 + 0x8u, c.V0);
            c.RA = 0x801CA9E0u;
            SoTN_main.rsin(c, m);
            // The word at 0xC gets S1 * rsin(S0), without halving.
            long lo2 = (long)(int)c.S1 * (int)c.V0;
            c.LO = (uint)lo2;
            c.HI = (uint)(lo2 >> 32);
            c.V0 = c.LO;
            mem.WriteU32(c.S2 + 0xCu, c.V0);
            c.RA = 0x801CA9F0u;
            Dispatcher.Call(c, m, 0x801B8714u);
            // The countdown at 0x80 is set to (r & 0x1F) + 0x20, which is 32 to 63 calls. The code
            // also clears 0x3C, sets bit 31 of the word at 0x34, and advances 0x2E to 1 so this
            // setup does not run again.
            c.V0 = c.V0 & 0x1Fu;
            c.A0 = mem.ReadU16(c.S2 + 0x2Eu);
            c.V0 = c.V0 + 0x20u;
            mem.WriteU16(c.S2 + 0x80u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = mem.ReadU32(c.S2 + 0x34u);
            c.V1 = 0x80000000u;
            mem.WriteU16(c.S2 + 0x3Cu, (ushort)(0x0u & 0xFFFFu));
            c.A0 += 0x1u;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S2 + 0x34u, c.V0);
            mem.WriteU16(c.S2 + 0x2Eu, (ushort)(c.A0 & 0xFFFFu));
            goto L4;
        }
        c.RA = 0x801CAA28u;
        // Sub-state 1: after MoveEntity_no2, the word at 0xC grows by 0x2000 per call and the
        // halfword at 0x1E advances by the halfword at 0xA6.
        MoveEntity_no2(c, m);
        c.V0 = mem.ReadU32(c.S2 + 0xCu);
        c.V1 = mem.ReadU16(c.S2 + 0x1Eu);
        c.A0 = mem.ReadU16(c.S2 + 0xA6u);
        c.V0 += 0x2000u;
        mem.WriteU32(c.S2 + 0xCu, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 0x80u);
        c.V1 += c.A0;
        mem.WriteU16(c.S2 + 0x1Eu, (ushort)(c.V1 & 0xFFFFu));
        c.V0 -= 0x1u;
        mem.WriteU16(c.S2 + 0x80u, (ushort)(c.V0 & 0xFFFFu));
        // Only the low 16 bits of the decremented counter are tested. A stored 1 reaches 0 and
        // ends the sequence, while a stored 0 wraps to 0xFFFF and keeps going.
        c.V0 <<= 16;
        if (c.V0 != 0u) goto L9;
        // When the countdown ends, the code clears the state 0x2C, the halfword 0x30 and the flag
        // byte 0x19, and sets the word at 0x28 to 0x801BDDC0 (0x801C0000 - 0x2240).
        c.V0 = 0x801C0000u;
        c.V0 -= 0x2240u;
        mem.WriteU16(c.S2 + 0x2Cu, (ushort)(0x0u & 0xFFFFu));
        mem.WriteU32(c.S2 + 0x28u, c.V0);
        mem.WriteU16(c.S2 + 0x30u, (ushort)(0x0u & 0xFFFFu));
        mem.WriteU8(c.S2 + 0x19u, (byte)(0x0u & 0xFFu));
        goto L9;
        L4:
        c.V0 = mem.ReadU16(c.S2 + 0x30u);
        c.V1 = c.V0 - 0x5u;
        c.V0 = c.V1 < 0xBu ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000u;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 0x32C4u);
            // Each table entry is matched against the known targets; an unmatched address is
            // handed to Dispatcher.Call, and the method then returns.
            switch (c.V0)
            {
                case 0x801CAAA8u: goto L5;
                case 0x801CAAC4u: goto L6;
                case 0x801CABACu: goto L8;
                case 0x801CABBCu: goto L9;
                case 0x801CB020u: goto L10;
                case 0x801CB04Cu: goto L11;
                case 0x801CB08Cu: goto L12;
                case 0x801CB184u: goto L13;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            L5:
            c.V0 = 0x9u;
            mem.WriteU32(c.SP + 0x28u, c.V0);
            c.A0 = c.S2;
            c.A1 = c.SP + 0x10u;
            c.RA = 0x801CAABCu;
            func_801CE04C_no2(c, m);
            goto L9;
            L6:
            c.V1 = mem.ReadU32(c.S2 + 0xA0u);
            c.V1 = mem.ReadU16(c.V1 + 0x88u);
            c.V0 = 0x2u;
            if (c.V1 != c.V0)
            {
                c.V0 = 0x4u;
            }
            else
            {
                c.V0 = 0x4u;
                c.V0 = 0x200u;
                mem.WriteU16(c.S2 + 0x9Cu, (ushort)(c.V0 & 0xFFFFu));
                goto L7;
            }
            if (c.V1 != c.V0)
            {
                c.V0 = 0x1u;
            }
            else
            {
                c.V0 = 0x1u;
                c.V0 = 0xFFFFFE00u;
                mem.WriteU16(c.S2 + 0x9Cu, (ushort)(c.V0 & 0xFFFFu));
                goto L7;
            }
            if (c.V1 == c.V0)
            {
                mem.WriteU16(c.S2 + 0x9Cu, (ushort)(0x0u & 0xFFFFu));
            }
            L7:
            c.V0 = mem.ReadU8(c.S2 + 0x8Du);
            if (c.V0 != 0u)
            {
                c.S0 = (uint)(short)mem.ReadU16(c.S2 + 0x1Eu);
                c.A0 = c.S0;
                c.RA = 0x801CAB24u;
                SoTN_main.rsin(c, m);
                c.A0 = c.S0;
                c.V0 <<= 3;
                c.V0 = 0u - c.V0;
                c.V0 = (uint)((int)c.V0 >> 12);
                mem.WriteU16(c.S2 + 0x10u, (ushort)(c.V0 & 0xFFFFu));
                c.RA = 0x801CAB3Cu;
                SoTN_main.rcos(c, m);
                c.V0 >>= 9;
                mem.WriteU16(c.S2 + 0x12u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x37F8u);
                c.V0 = mem.ReadU16(c.V0 + 0x1E06u);
                mem.WriteU16(c.S2 + 0x40u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x37F8u);
                c.V0 = mem.ReadU16(c.V0 + 0x1E08u);
                mem.WriteU16(c.S2 + 0x42u, (ushort)(c.V0 & 0xFFFFu));
                goto L9;
            }
            // When 0x8D is zero, both offsets are zeroed and the pair at 0x1DB6 and 0x1DB8 of the
            // same structure is copied instead.
            mem.WriteU16(c.S2 + 0x10u, (ushort)(0x0u & 0xFFFFu));
            mem.WriteU16(c.S2 + 0x12u, (ushort)(0x0u & 0xFFFFu));
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x37F8u);
            c.V0 = mem.ReadU16(c.V0 + 0x1DB6u);
            mem.WriteU16(c.S2 + 0x40u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x37F8u);
            c.V0 = mem.ReadU16(c.V0 + 0x1DB8u);
            mem.WriteU16(c.S2 + 0x42u, (ushort)(c.V0 & 0xFFFFu));
            goto L9;
            L8:
            c.V1 = mem.ReadU32(c.S2 + 0xA0u);
            c.V0 = mem.ReadU16(c.S2 + 0x9Cu);
            mem.WriteU16(c.V1 + 0x9Cu, (ushort)(c.V0 & 0xFFFFu));
        }
        L9:
        c.RA = mem.ReadU32(c.SP + 0x44u);
        c.S2 = mem.ReadU32(c.SP + 0x40u);
        c.S1 = mem.ReadU32(c.SP + 0x3Cu);
        c.S0 = mem.ReadU32(c.SP + 0x38u);
        c.SP += 0x48u;
        return;
        L10:
        c.A0 = 0x80180000u;
        c.A0 += 0x940u;
        c.RA = 0x801CB030u;
        InitializeEntity_no2(c, m);
        c.V1 = mem.ReadU16(c.S1 + 0x30u);
        c.V0 = 0x3u;
        mem.WriteU16(c.S1 + 0x56u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = 0x6u;
        mem.WriteU8(c.S1 + 0x46u, (byte)(c.V0 & 0xFFu));
        mem.WriteU8(c.S1 + 0x47u, (byte)(c.V0 & 0xFFu));
        mem.WriteU16(c.S1 + 0x14u, (ushort)(c.V1 & 0xFFFFu));
        L11:
        c.A0 = 0x80180000u;
        c.A0 += 0x2718u;
        c.RA = 0x801CB05Cu;
        UnkCollisionFunc3_no2(c, m);
        c.V0 &= 0x1u;
        if (c.V0 == 0u)
        {
            func_801CBCC4(c, m);
            return;
        }
        c.RA = 0x801CB070u;
        GetSideToPlayer_no2(c, m);
        c.V0 &= 0x1u;
        c.V1 = mem.ReadU16(c.S1 + 0x2Cu);
        c.V0 ^= 0x1u;
        mem.WriteU16(c.S1 + 0x14u, (ushort)(c.V0 & 0xFFFFu));
        c.V1 += 0x1u;
        mem.WriteU16(c.S1 + 0x2Cu, (ushort)(c.V1 & 0xFFFFu));
        func_801CBCC4(c, m);
        return;
        L12:
        c.S4 = 0x80180000u;
        c.S4 += 0x2728u;
        c.V0 = (uint)(short)mem.ReadU16(c.S4);
        c.V1 = mem.ReadU16(c.S4);
        if (c.V0 == 0u)
        {
            c.S3 = c.S1;
        }
        else
        {
            c.S3 = c.S1;
            c.S2 = c.S4 + 0x8u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // The record's first halfword is an index scaled by 188 bytes: ((v * 3) << 4) - v
                // is 47v, and << 2 makes 188v. Index 2 therefore places the new 0x38 entity at S1
                // + 376.
                c.V1 <<= 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 4;
                c.V0 -= c.V1;
                c.V0 <<= 2;
                c.S0 = c.S1 + c.V0;
                c.A0 = 0x38u;
                c.A1 = c.S0;
                c.RA = 0x801CB0D4u;
                CreateEntityFromCurrentEntity_no2(c, m);
                c.V0 = mem.ReadU16(c.S2 - 0x4u);
                mem.WriteU16(c.S0 + 0x9Eu, (ushort)(c.V0 & 0xFFFFu));
                // Record offset 2 is scaled the same way to point 0xA0 at another slot. Offset 6
                // plus 0x100 goes to 0x30, and 0x24 becomes S1's 0x24 plus offset 8.
                c.V1 = (uint)(short)mem.ReadU16(c.S2 - 0x6u);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 4;
                c.V0 -= c.V1;
                c.V0 <<= 2;
                c.V0 = c.S1 + c.V0;
                mem.WriteU32(c.S0 + 0xA0u, c.V0);
                c.V0 = mem.ReadU16(c.S2 - 0x2u);
                c.V0 += 0x100u;
                mem.WriteU16(c.S0 + 0x30u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = mem.ReadU16(c.S1 + 0x24u);
                c.V1 = mem.ReadU16(c.S2);
                c.S4 += 0xAu;
                // Each new entity's 0x60 holds the previously created one (S1 for the first), and
                // its 0x5C holds S1. After the loop, S1's own 0x60 gets the last slot and its 0x5C
                // is zeroed.
                mem.WriteU32(c.S0 + 0x60u, c.S3);
                c.S3 = c.S0;
                mem.WriteU32(c.S3 + 0x5Cu, c.S1);
                c.V0 += c.V1;
                mem.WriteU16(c.S3 + 0x24u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = (uint)(short)mem.ReadU16(c.S4);
                c.V1 = mem.ReadU16(c.S4);
                if (c.V0 == 0u) break;
                c.S2 += 0xAu;
            }
            c.S2 += 0xAu;
        }
        // A 0x3B entity is created at S1 + 0xB04, and the writes below reach its fields through
        // S1. 0xBA4 is its 0xA0 (set to S1 + 0x3AC), 0xB34 is its 0x30 (set to 0x14), 0xBA2 is its
        // 0x9E (set to 0) and 0xB28 is its 0x24 (S1's 0x24 plus 3). S1's 0x2C advances by one.
        c.A0 = 0x3Bu;
        c.A1 = c.S1 + 0xB04u;
        mem.WriteU32(c.S1 + 0x60u, c.S3);
        mem.WriteU32(c.S1 + 0x5Cu, 0x0u);
        c.RA = 0x801CB158u;
        CreateEntityFromCurrentEntity_no2(c, m);
        c.V1 = mem.ReadU16(c.S1 + 0x2Cu);
        c.V0 = c.S1 + 0x3ACu;
        mem.WriteU32(c.S1 + 0xBA4u, c.V0);
        c.V0 = 0x14u;
        mem.WriteU16(c.S1 + 0xB34u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = mem.ReadU16(c.S1 + 0x24u);
        mem.WriteU16(c.S1 + 0xBA2u, (ushort)(0x0u & 0xFFFFu));
        c.V1 += 0x1u;
        c.V0 += 0x3u;
        mem.WriteU16(c.S1 + 0xB28u, (ushort)(c.V0 & 0xFFFFu));
        mem.WriteU16(c.S1 + 0x2Cu, (ushort)(c.V1 & 0xFFFFu));
        L13:
        c.V0 = 0x3u;
        mem.WriteU8(c.S1 + 0x8Eu, (byte)(c.V0 & 0xFFu));
        c.RA = 0x801CB190u;
        func_801CE228_no2(c, m);
        c.A0 = 0xBu;
        c.RA = 0x801CB198u;
        func_801CE1E8_no2(c, m);
        func_801CBCC4(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityHammerWeapon_no2(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Same layout as the body-part handler but with a 0x20-byte frame, saving S0 to S2 and RA
        // at offsets 0x10 to 0x1C.
        c.SP -= 0x20u;
        mem.WriteU32(c.SP + 0x18u, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 0x1Cu, c.RA);
        mem.WriteU32(c.SP + 0x14u, c.S1);
        mem.WriteU32(c.SP + 0x10u, c.S0);
        // State 0 initializes with the block at 0x80180934, sets bytes 0x46 and 0x47 to 10 and bit
        // 0x04 of 0x19, then falls into the state-1 code in the same call. State 0x18 goes to L0,
        // and other states return.
        c.V1 = mem.ReadU16(c.S2 + 0x2Cu);
        c.A0 = 0x1u;
        if (c.V1 == c.A0)
        {
            c.V0 = c.V1 < 0x2u ? 1u : 0u;
        }
        else
        {
            c.V0 = c.V1 < 0x2u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u) goto L1;
            }
            else
            {
                c.V0 = 0x18u;
                if (c.V1 != c.V0) goto L1;
                goto L0;
            }
            c.A0 = 0x80180000u;
            c.A0 += 0x934u;
            c.RA = 0x801CAC3Cu;
            InitializeEntity_no2(c, m);
            c.V0 = mem.ReadU8(c.S2 + 0x19u);
            c.V1 = 0xAu;
            mem.WriteU8(c.S2 + 0x46u, (byte)(c.V1 & 0xFFu));
            mem.WriteU8(c.S2 + 0x47u, (byte)(c.V1 & 0xFFu));
            c.V0 |= 0x4u;
            mem.WriteU8(c.S2 + 0x19u, (byte)(c.V0 & 0xFFu));
        }
        // State 1 copies the halfword at 0x9C to 0x1E and uses it, sign-extended, as the angle for
        // two offsets. 0x10 = (rsin * 13) >> 10 with a logical shift, and 0x12 = -(rcos * 52) >>
        // 12 with an arithmetic shift. The 13 comes from ((v * 3) << 2) + v, and the 52 from one
        // more << 2.
        c.V0 = mem.ReadU16(c.S2 + 0x9Cu);
        c.S0 = c.V0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        mem.WriteU16(c.S2 + 0x1Eu, (ushort)(c.V0 & 0xFFFFu));
        c.RA = 0x801CAC70u;
        SoTN_main.rsin(c, m);
        c.A0 = c.S0;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 <<= 2;
        c.V1 = c.V1 + c.V0;
        c.V1 >>= 10;
        mem.WriteU16(c.S2 + 0x10u, (ushort)(c.V1 & 0xFFFFu));
        c.RA = 0x801CAC90u;
        SoTN_main.rcos(c, m);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 <<= 2;
        c.V1 = c.V1 + c.V0;
        c.V1 <<= 2;
        c.V1 = 0u - c.V1;
        c.V1 = (uint)((int)c.V1 >> 12);
        mem.WriteU16(c.S2 + 0x12u, (ushort)(c.V1 & 0xFFFFu));
        goto L1;
        L0:
        c.V0 = mem.ReadU16(c.S2 + 0x2Eu);
        if (c.V0 != 0u)
        {
            if (c.V0 != c.A0) goto L1;
        }
        else
        {
            c.RA = 0x801CACDCu;
            // The launch setup matches the body-part version: magnitude (r & 0x1F) + 0x10 and
            // angle r * 6 + 0x900. The word at 0x8 gets half of magnitude times rcos, rounded
            // toward zero, and 0xC gets magnitude times rsin. No countdown is set.
            Dispatcher.Call(c, m, 0x801B8714u);
            c.S1 = c.V0 & 0x1Fu;
            c.S1 += 0x10u;
            c.RA = 0x801CACE8u;
            Dispatcher.Call(c, m, 0x801B8714u);
            c.S0 = c.V0 << 1;
            c.S0 += c.V0;
            c.S0 <<= 1;
            c.S0 += 0x900u;
            c.S0 <<= 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801CAD08u;
            SoTN_main.rcos(c, m);
            long lo = (long)(int)c.S1 * (int)c.V0;
            c.LO = (uint)lo;
            c.HI = (uint)(lo >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU32(c.S2 + 0x8u, c.V0);
            c.RA = 0x801CAD28u;
            SoTN_main.rsin(c, m);
            long lo2 = (long)(int)c.S1 * (int)c.V0;
            c.LO = (uint)lo2;
            c.HI = (uint)(lo2 >> 32);
            // The rsin product waits in LO while 0x2E, 0x34 and 0x3C are updated; LO is read into
            // 0xC only afterwards, so nothing in between may overwrite LO.
            c.A0 = mem.ReadU16(c.S2 + 0x2Eu);
            c.V0 = mem.ReadU32(c.S2 + 0x34u);
            c.V1 = 0x80000000u;
            mem.WriteU16(c.S2 + 0x3Cu, (ushort)(0x0u & 0xFFFFu));
            c.A0 += 0x1u;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S2 + 0x34u, c.V0);
            mem.WriteU16(c.S2 + 0x2Eu, (ushort)(c.A0 & 0xFFFFu));
            c.V0 = c.LO;
            mem.WriteU32(c.S2 + 0xCu, c.V0);
            goto L1;
        }
        c.RA = 0x801CAD60u;
        // Sub-state 1: move, add 0x2000 to the word at 0xC, then call func_801CDC80_no2 with the
        // address of 0x1E, 0x800 and 0x20 in A0 to A2.
        MoveEntity_no2(c, m);
        c.A0 = c.S2 + 0x1Eu;
        c.A1 = 0x800u;
        c.V0 = mem.ReadU32(c.S2 + 0xCu);
        c.A2 = 0x20u;
        c.V0 += 0x2000u;
        mem.WriteU32(c.S2 + 0xCu, c.V0);
        c.RA = 0x801CAD7Cu;
        func_801CDC80_no2(c, m);
        L1:
        c.RA = mem.ReadU32(c.SP + 0x1Cu);
        c.S2 = mem.ReadU32(c.SP + 0x18u);
        c.S1 = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP += 0x20u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CF778_no2(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Reads the entity address stored at 0x8006C3B8 (0x80070000 - 0x3C48), follows its pointer
        // at 0xBA4, and stores that entity's 0x9C plus 0x300 at 0xBA0, so 0x200 becomes 0x500.
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
        c.V0 = mem.ReadU32(c.V1 + 0xBA4u);
        c.V0 = mem.ReadU16(c.V0 + 0x9Cu);
        c.V0 += 0x300u;
        mem.WriteU16(c.V1 + 0xBA0u, (ushort)(c.V0 & 0xFFFFu));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CF7A0_no2(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Reads the entity address from 0x8006C3B8 and rereads it after calls. Byte 0x8E drops by
        // one per call until it reaches zero.
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
        c.SP -= 0x20u;
        mem.WriteU32(c.SP + 0x18u, c.RA);
        mem.WriteU32(c.SP + 0x14u, c.S1);
        mem.WriteU32(c.SP + 0x10u, c.S0);
        c.V0 = mem.ReadU8(c.V1 + 0x8Eu);
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU8(c.V1 + 0x8Eu);
            c.V0 -= 0x1u;
            mem.WriteU8(c.V1 + 0x8Eu, (byte)(c.V0 & 0xFFu));
        }
        // S1 is the signed halfword at A0 + 2 minus the signed halfword at 0x800733DA, negated
        // when the entity's 0x14 is nonzero. For example, 100 - 60 gives 40, or -40 when 0x14 is
        // set.
        c.V0 = (uint)(short)mem.ReadU16(c.A0 + 0x2u);
        c.A1 = 0x80070000u;
        c.A1 = mem.ReadU32(c.A1 - 0x3C48u);
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x33DAu);
        c.A0 = mem.ReadU16(c.A1 + 0x14u);
        if (c.A0 == 0u)
        {
            c.S1 = c.V0 - c.V1;
        }
        else
        {
            c.S1 = c.V0 - c.V1;
            c.S1 = 0u - c.S1;
        }
        // When S1 is below -0x10, the step is func_801CE1E8_no2 with 10, and the method goes to
        // the epilogue.
        c.V0 = (int)c.S1 < -0x10 ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            c.A0 = 0xAu;
            c.RA = 0x801CAE34u;
            func_801CE1E8_no2(c, m);
            goto L0;
        }
        // Otherwise func_801CE120_no2 gets the entity's address plus 0x758 when byte 0x84 equals
        // 1, or plus 0x98C otherwise, with halfword 0x14 in A1. A nonzero result selects step 7
        // and exits.
        c.V1 = mem.ReadU8(c.A1 + 0x84u);
        if (c.V1 != c.V0)
        {
            c.A0 = c.A1 + 0x98Cu;
        }
        else
        {
            c.A0 = c.A1 + 0x98Cu;
            c.A0 = c.A1 + 0x758u;
        }
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
        c.A1 = mem.ReadU16(c.V0 + 0x14u);
        c.RA = 0x801CAE68u;
        func_801CE120_no2(c, m);
        if (c.V0 == 0u)
        {
            c.V0 = (int)c.S1 < 0x30 ? 1u : 0u;
        }
        else
        {
            c.V0 = (int)c.S1 < 0x30 ? 1u : 0u;
            c.A0 = 0x7u;
            c.RA = 0x801CAE78u;
            func_801CE1E8_no2(c, m);
            goto L0;
        }
        // The next step in S0 comes from S1: values of 0x81 or more select 8 and smaller values
        // select 5, before the 0x8E check below.
        if (c.V0 == 0u)
        {
            c.S0 = 0x5u;
        }
        else
        {
            c.S0 = 0x5u;
            c.S0 = 0x7u;
        }
        c.V0 = (int)c.S1 < 0x50 ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = (int)c.S1 < 0x81 ? 1u : 0u;
        }
        else
        {
            c.V0 = (int)c.S1 < 0x81 ? 1u : 0u;
            c.S0 = 0x5u;
        }
        if (c.V0 == 0u)
        {
            c.S0 = 0x8u;
        }
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
        // When the countdown 0x8E is zero and S1 is below 0xA0, step 6 is chosen, 0x8E is reloaded
        // with 3 and byte 0x8C is set to 1. If S1 is also below 0x40, 0x8C is then cleared. None
        // of this runs while 0x8E is nonzero.
        c.V0 = mem.ReadU8(c.V1 + 0x8Eu);
        if (c.V0 != 0u)
        {
            c.V0 = (int)c.S1 < 0xA0 ? 1u : 0u;
        }
        else
        {
            c.V0 = (int)c.S1 < 0xA0 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 0x3u;
            }
            else
            {
                c.V0 = 0x3u;
                c.S0 = 0x6u;
                mem.WriteU8(c.V1 + 0x8Eu, (byte)(c.V0 & 0xFFu));
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                c.V0 = 0x1u;
                mem.WriteU8(c.V1 + 0x8Cu, (byte)(c.V0 & 0xFFu));
            }
            c.V0 = (int)c.S1 < 0x40 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                mem.WriteU8(c.V0 + 0x8Cu, (byte)(0x0u & 0xFFu));
            }
        }
        // func_801CE1E8_no2 is called only when the chosen step differs from the entity's current
        // 0x2C, so an unchanged step is not passed again.
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
        c.V0 = mem.ReadU16(c.V0 + 0x2Cu);
        if (c.S0 != c.V0)
        {
            c.A0 = c.S0;
            c.RA = 0x801CAF24u;
            func_801CE1E8_no2(c, m);
        }
        // If 0x2C now reads 7 while the chosen step is 5, the halfword at 0xB0 is set to 1.
        c.A0 = 0x80070000u;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
        c.V1 = mem.ReadU16(c.A0 + 0x2Cu);
        c.V0 = 0x7u;
        if (c.V1 == c.V0)
        {
            c.V0 = 0x5u;
            if (c.S0 == c.V0)
            {
                c.V0 = 0x1u;
                mem.WriteU16(c.A0 + 0xB0u, (ushort)(c.V0 & 0xFFFFu));
            }
        }
        L0:
        c.RA = mem.ReadU32(c.SP + 0x18u);
        c.S1 = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP += 0x20u;
    }
}
