/*
 * Runs one frame of an entity whose state halfword at offset 0x2C picks a handler through a table
 * of code addresses in memory. The entity address arrives in A0 and is kept in S1. Most states
 * work on a chain of 0x34-byte prims whose first index is stored at entity+0x64. Those states draw
 * text into a scratch buffer with BlitChar_mar and upload it with LoadTPage, animate quads over
 * 8-frame steps counted at 0x7C, and end in DestroyEntity_mar. Every path through l_80193918 also
 * spawns or ages small prims taken from the fourth link of the chain onward. A second group of
 * labels works on the entity held in S0, with its own counter at 0x86.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_mar
{
    /// <summary>
    /// Takes its input in CpuContext registers and emulated memory and returns nothing; every
    /// result is written back into the entity, its prims or shared tables.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRelicOrb_mar_Impl(CpuContext c, IMemory m)
    {
        // The cast requires m to be a PSMemory; any other IMemory makes this line throw
        // InvalidCastException.
        PSMemory pmem = (PSMemory)m;
        // Reserves a 0x50-byte frame. RA and S0–S5 are spilled to offsets 0x30–0x48, and
        // SP+0x10..0x28 later hold stack arguments, a rectangle and a text cursor.
        c.SP -= 0x50u;
        pmem.WriteU32(c.SP + 0x34, c.S1);
        c.S1 = c.A0;
        pmem.WriteU32(c.SP + 0x48, c.RA);
        pmem.WriteU32(c.SP + 0x44, c.S5);
        pmem.WriteU32(c.SP + 0x40, c.S4);
        pmem.WriteU32(c.SP + 0x3C, c.S3);
        pmem.WriteU32(c.SP + 0x38, c.S2);
        pmem.WriteU32(c.SP + 0x30, c.S0);
        // V0 takes the halfword at 0x30 and V1 the state at 0x2C. On every path S4 keeps only the
        // low 15 bits of 0x30, which later index a byte table and 16-byte records.
        c.V0 = pmem.ReadU16(c.S1 + 0x30u);
        c.V1 = pmem.ReadU16(c.S1 + 0x2Cu);
        // State 0 skips the override check below.
        if (c.V1 == 0u)
        {
            c.S4 = c.V0 & 0x7FFFu;
        }
        else
        {
            c.S4 = c.V0 & 0x7FFFu;
            // States 1–4 are forced to state 5 when byte 0x48 is non-zero. State 5 or above goes
            // straight to the range test.
            c.V0 = (c.V1 < 5u) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = (c.V1 < 10u) ? 1u : 0u;
                goto l_checkState;
            }
            c.V0 = (c.V1 < 10u) ? 1u : 0u;
            c.V0 = pmem.ReadU8(c.S1 + 0x48u);
            if (c.V0 == 0u)
            {
                c.V0 = 0x05u;
            }
            else
            {
                c.V0 = 0x05u;
                // The new state is stored and then read back, so the jump below uses 5 and not the
                // old value.
                pmem.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
                c.V1 = pmem.ReadU16(c.S1 + 0x2Cu);
            }
        }
        // Only states below 10 go through the table; 10 and above go straight to the shared tail
        // at l_80193918.
        c.V0 = (c.V1 < 10u) ? 1u : 0u;

    l_checkState:
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
            goto l_80193918;
        }
        c.V0 = c.V1 << 2;
        // The table entry address is 0x80190000 − 0x54A0 + state*4. For example, state 3 reads the
        // word 12 bytes past the table base.
        c.At = 0x80190000u;
        c.At += c.V0;
        c.V0 = pmem.ReadU32(c.At - 0x54A0u);
        // The word read picks the label to run. A value not listed is called through
        // Dispatcher.Call, and the method returns right after that call.
        switch (c.V0)
        {
            case 0x801930D8u: goto l_801930D8;
            case 0x801932A8u: goto l_801932A8;
            case 0x80193308u: goto l_80193308;
            case 0x801934C8u: goto l_801934C8;
            case 0x80193590u: goto l_80193590;
            case 0x80193640u: goto l_80193640;
            case 0x801937B8u: goto l_801937B8;
            case 0x80193918u: goto l_80193918;
            case 0x80193C88u: goto l_80193C88;
            case 0x80193D6Cu: goto l_80193D6C;
            case 0x80193F48u: goto l_80193F48;
            case 0x80194020u: goto l_80194020;
            case 0x80194124u: goto l_80194124;
            default:
                Dispatcher.Call(c, m, c.V0);
                return;
        }

    // If bit 0 of the byte at 0x80097964 + S4 is set, the entity is destroyed before any setup.
    l_801930D8:
        c.V0 = c.S4 & 0xFFFFu;
        c.At = 0x80090000u;
        c.At += c.V0;
        c.V0 = pmem.ReadU8(c.At + 0x7964u);
        c.V0 &= 0x01u;
        if (c.V0 != 0u)
        {
            goto l_destroy;
        }
        // InitializeEntity_mar gets A0 = 0x8018039C. S0 is cleared to act as the slot counter for
        // the scan below.
        c.A0 = 0x80180000u;
        c.A0 += 0x039Cu;
        c.S0 = 0u;
        c.RA = 0x80193108u;
        InitializeEntity_mar(c, m);
        // S5 = 0x801A0000 − 0x50D0 = 0x8019AF30, the base of an array of 31 halfword slots.
        c.S5 = 0x801A0000u;
        c.S5 -= 0x50D0u;
        // Shifting S0 left by 16 and then arithmetic-right by 15 gives S0*2, the byte offset of
        // slot S0, sign-extended.
        c.V0 = c.S0 << 16;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 += c.S5;
            c.V0 = pmem.ReadU16(c.V0);
            // The first zero slot ends the scan, and S0 keeps that slot's index.
            if (c.V0 == 0u)
            {
                c.V0 = c.S0 + 1u;
                goto l_slotFound;
            }
            c.V0 = c.S0 + 1u;
            c.S0 = c.V0;
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The scan stops after slots 0..30, leaving S0 = 31 when none was zero.
            c.V0 = ((int)c.V0 < 0x1F) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }
            c.V0 = c.S0 << 16;
        }
        c.V0 = c.S0 << 16;

    l_slotFound:
        c.V0 = c.S0 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        // S3 is the sign-extended slot index. If it is 31 (no free slot), the state is cleared to
        // 0 and the method returns, so the next frame tries again.
        c.V0 = ((int)c.S3 < 0x1F) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.A0 = 0x04u;
        }
        else
        {
            c.A0 = 0x04u;
            // Calls the routine whose address is stored at 0x80040000 − 0x3848 with A0 = 4 and A1
            // = 7. Its result, sign-extended from 16 bits into S2, is a prim index, and −1 leads
            // to the same reset to state 0.
            c.V0 = 0x80040000u;
            c.V0 = pmem.ReadU32(c.V0 - 0x3848u);
            c.A1 = 0x07u;
            c.RA = 0x8019316Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.S2 != c.V0)
            {
                c.V1 = 0x800000u;
                goto l_primsAllocated;
            }
            c.V1 = 0x800000u;
        }
        pmem.WriteU16(c.S1 + 0x2Cu, (ushort)0);
        goto l_return;

    l_primsAllocated:
        c.V0 = pmem.ReadU32(c.S1 + 0x34u);
        pmem.WriteU32(c.S1 + 0x64u, c.S2);
        pmem.WriteU16(c.S1 + 0x8Cu, (ushort)c.S0);
        c.V0 |= c.V1;
        pmem.WriteU32(c.S1 + 0x34u, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 += c.S5;
        c.V1 = 0x010u;
        pmem.WriteU16(c.V0, (ushort)c.V1);
        // The record is 16 bytes at S4*16 past the pointer stored at 0x80040000 − 0x37B0. Its
        // halfwords at +8 and +0xA go in A0/A1, with the slot in A2, to the routine stored at
        // 0x80040000 − 0x37D4.
        c.V1 = 0x80040000u;
        c.V1 = pmem.ReadU32(c.V1 - 0x37B0u);
        c.V0 = c.S4 << 4;
        c.V0 += c.V1;
        c.A0 = pmem.ReadU16(c.V0 + 0x0008u);
        c.A1 = pmem.ReadU16(c.V0 + 0x0Au);
        c.V0 = 0x80040000u;
        c.V0 = pmem.ReadU32(c.V0 - 0x37D4u);
        c.A2 = c.S3;
        c.RA = 0x801931D8u;
        Dispatcher.Call(c, m, c.V0);
        // ((S2*3)*4 + S2)*4 = S2*52, so prim n lives at 0x80086FEC + 52n. For example, index 2
        // gives 0x80087054. Every later state derives its prim address the same way.
        c.V0 = c.S2 << 1;
        c.V0 += c.S2;
        c.V0 <<= 2;
        c.V0 += c.S2;
        c.V0 <<= 2;
        c.V1 = 0x80080000u;
        c.V1 += 0x6FECu;
        c.A2 = c.V0 + c.V1;
        if (c.A2 == 0u)
        {
            c.A3 = 0u;
        }
        else
        {
            c.A3 = 0u;
            c.T3 = 0x08u;
            c.T2 = 0x1Au;
            // The slot picks a 16-unit cell. For slot 10: (10&7)<<4 = 0x20, so T0 = 0x21 and A1 =
            // 0x2F; (10&0x18)<<1 = 0x10, so A0 = 0x91 and V1 = 0x9F. T1 = 474 goes to halfword
            // 0x0E.
            c.T1 = c.S0 + 464u;
            c.V1 = c.S0;
            c.V0 = c.V1 & 0x07u;
            c.V0 <<= 4;
            c.T0 = c.V0 | 0x01u;
            c.A1 = c.V0 | 0xFu;
            c.V1 &= 0x18u;
            c.V1 <<= 1;
            c.A0 = c.V1 | 0x81u;
            c.V1 = c.V1 | 0x8Fu;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Only the first prim in the chain gets the cell bytes, 0x1A at 0x1A, and 6 at
                // 0x32. Every later prim gets 8 at 0x32, and every prim gets 0x7E at 0x26.
                if (c.A3 == 0u)
                {
                    c.V0 = 0x06u;
                }
                else
                {
                    c.V0 = 0x06u;
                    pmem.WriteU16(c.A2 + 0x0032u, (ushort)c.T3);
                    goto l_nextPrim;
                }
                pmem.WriteU16(c.A2 + 0x001Au, (ushort)c.T2);
                pmem.WriteU16(c.A2 + 0x000Eu, (ushort)c.T1);
                pmem.WriteU8(c.A2 + 0x0024u, (byte)c.T0);
                pmem.WriteU8(c.A2 + 0x000Cu, (byte)c.T0);
                pmem.WriteU8(c.A2 + 0x0030u, (byte)c.A1);
                pmem.WriteU8(c.A2 + 0x0018u, (byte)c.A1);
                pmem.WriteU8(c.A2 + 0x0019u, (byte)c.A0);
                pmem.WriteU8(c.A2 + 0x000Du, (byte)c.A0);
                pmem.WriteU8(c.A2 + 0x0031u, (byte)c.V1);
                pmem.WriteU8(c.A2 + 0x0025u, (byte)c.V1);
                pmem.WriteU16(c.A2 + 0x0032u, (ushort)c.V0);

            l_nextPrim:
                c.V0 = 0x7Eu;
                pmem.WriteU16(c.A2 + 0x0026u, (ushort)c.V0);
                // Word 0 of each prim links to the next one, and a zero link ends each walk over
                // the chain.
                c.A2 = pmem.ReadU32(c.A2 + 0x0000u);
                if (c.A2 == 0u)
                {
                    break;
                }
                c.A3 = c.A3 + 1u;
            }
            c.A3 = c.A3 + 1u;
        }
        // Sets the entity's motion fields: halfword 0x04 = 0x8000, word 0x0C = 0x4000, countdown
        // 0x90 = 64, and step 0x94 = −0x200.
        c.V0 = 0xFFFF8000u;
        pmem.WriteU16(c.S1 + 0x0004u, (ushort)c.V0);
        c.V0 = 0x4000u;
        pmem.WriteU32(c.S1 + 0x000Cu, c.V0);
        c.V0 = 0x40u;
        pmem.WriteU16(c.S1 + 0x0090u, (ushort)c.V0);
        c.V0 = 0xFFFFFE00u;
        pmem.WriteU32(c.S1 + 0x0094u, c.V0);
        goto l_80193918;

    // Adds step 0x94 to 0x0C each frame. When countdown 0x90 reaches 0 it is reset to 64 and the
    // step is negated, so 0x0C falls by 0x8000 over 64 frames and then rises by the same amount.
    l_801932A8:
        c.V0 = pmem.ReadU32(c.S1 + 0x000Cu);
        c.V1 = pmem.ReadU16(c.S1 + 0x0090u);
        c.A0 = pmem.ReadU32(c.S1 + 0x0094u);
        c.V1 = c.V1 - 1u;
        c.V0 += c.A0;
        pmem.WriteU16(c.S1 + 0x0090u, (ushort)c.V1);
        c.V1 = c.V1 & 0xFFFFu;
        if (c.V1 != 0u)
        {
            pmem.WriteU32(c.S1 + 0x000Cu, c.V0);
        }
        else
        {
            pmem.WriteU32(c.S1 + 0x000Cu, c.V0);
            c.V0 = pmem.ReadU32(c.S1 + 0x0094u);
            c.V1 = 0x40u;
            pmem.WriteU16(c.S1 + 0x0090u, (ushort)c.V1);
            c.V0 = 0u - c.V0;
            pmem.WriteU32(c.S1 + 0x0094u, c.V0);
        }
        c.RA = 0x801932E8u;
        MoveEntity_mar(c, m);
        // Marks the slot saved at 0x8C with 0x10 again on every frame, using the same slot array
        // base as the scan.
        c.V0 = (uint)(short)pmem.ReadU16(c.S1 + 0x008Cu);
        c.V1 = 0x10u;
        c.V0 <<= 1;
        c.At = 0x801A0000u;
        c.At += c.V0;
        pmem.WriteU16(c.At - 0x50D0u, (ushort)c.V1);
        goto l_80193918;

    // S0 holds the 15-bit index. The routine stored at 0x80040000 − 0x37B8 is called with that
    // index and A1 = 0x2000.
    l_80193308:
        c.S0 = c.S4 & 0xFFFFu;
        c.A0 = c.S0;
        c.V0 = 0x80040000u;
        c.V0 = pmem.ReadU32(c.V0 - 0x37B8u);
        c.A1 = 0x2000u;
        c.RA = 0x80193324u;
        Dispatcher.Call(c, m, c.V0);
        // For indexes below 22 and for indexes of 22 or more alike, control reaches l_clearImage
        // with A0 = SP+0x20 and A1 = 0.
        c.V0 = (c.S0 < 22u) ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.A0 = c.SP + 0x20u;
        }
        else
        {
            c.A0 = c.SP + 0x20u;
            c.V0 = (c.S0 < 20u) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.A1 = 0u;
                goto l_clearImage;
            }
            c.A1 = 0u;
            c.At = 0x80090000u;
            c.At += c.S0;
            c.V0 = pmem.ReadU8(c.At + 0x7964u);
            c.V0 ^= 0x02u;
            c.At = 0x80090000u;
            c.At += c.S0;
            pmem.WriteU8(c.At + 0x7964u, (byte)c.V0);
        }
        c.A1 = 0u;

    l_clearImage:
        c.A2 = 0u;
        c.A3 = 0u;
        // Sets flag 0x10000 at 0x34 and builds the rectangle x = 0, y = 0x100, w = 0x40, h = 0x10
        // at SP+0x20 for ClearImage, with A1..A3 zero.
        c.V0 = pmem.ReadU32(c.S1 + 0x34u);
        c.V1 = 0x00010000u;
        c.V0 |= c.V1;
        pmem.WriteU32(c.S1 + 0x34u, c.V0);
        c.V0 = 0x100u;
        pmem.WriteU16(c.SP + 0x22u, (ushort)c.V0);
        c.V0 = 0x40u;
        pmem.WriteU16(c.SP + 0x24u, (ushort)c.V0);
        c.V0 = 0x10u;
        pmem.WriteU16(c.SP + 0x20u, (ushort)0);
        pmem.WriteU16(c.SP + 0x26u, (ushort)c.V0);
        c.RA = 0x80193398u;
        SoTN_main.ClearImage(c, m);
        c.A3 = 0u;
        // Sets up the first three prims in the chain. Prim 0 gets fixed values and ends with mode
        // 8. Prims 1 and 2 become quads with all four corners at (0x80, 0xA7) and mode 0x11, ready
        // to be widened by later states.
        c.T0 = 0x10u;
        c.A0 = 0x80u;
        c.V1 = pmem.ReadU32(c.S1 + 0x64u);
        c.A1 = 0xA7u;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 0x80080000u;
        c.V1 += 0x6FECu;
        c.A2 = c.V0 + c.V1;
        do
        {
            Interrupts.Poll(c, m);
            if (c.A3 != 0u)
            {
                c.V0 = 0x03u;
            }
            else
            {
                c.V0 = 0x03u;
                // V0 ends as 8 on this path, and l_setPrimMode stores that at 0x32.
                c.V0 = 0x06u;
                pmem.WriteU8(c.A2 + 0x0007u, (byte)c.V0);
                c.V0 = 0xA0u;
                pmem.WriteU16(c.A2 + 0x000Au, (ushort)c.V0);
                c.V0 = 0xF0u;
                pmem.WriteU8(c.A2 + 0x0018u, (byte)c.V0);
                c.V0 = 0x1A1u;
                pmem.WriteU16(c.A2 + 0x000Eu, (ushort)c.V0);
                c.V0 = 0x1FEu;
                pmem.WriteU16(c.A2 + 0x0026u, (ushort)c.V0);
                c.V0 = 0x08u;
                pmem.WriteU16(c.A2 + 0x001Au, (ushort)c.T0);
                pmem.WriteU16(c.A2 + 0x0008u, (ushort)c.T0);
                pmem.WriteU8(c.A2 + 0x000Cu, (byte)0);
                pmem.WriteU8(c.A2 + 0x000Du, (byte)0);
                pmem.WriteU8(c.A2 + 0x0019u, (byte)c.T0);
                goto l_setPrimMode;
            }
            pmem.WriteU8(c.A2 + 0x0007u, (byte)c.V0);
            c.V0 = 0x01u;
            pmem.WriteU16(c.A2 + 0x002Cu, (ushort)c.A0);
            pmem.WriteU16(c.A2 + 0x0020u, (ushort)c.A0);
            pmem.WriteU16(c.A2 + 0x0014u, (ushort)c.A0);
            pmem.WriteU16(c.A2 + 0x0008u, (ushort)c.A0);
            pmem.WriteU16(c.A2 + 0x002Eu, (ushort)c.A1);
            pmem.WriteU16(c.A2 + 0x0022u, (ushort)c.A1);
            pmem.WriteU16(c.A2 + 0x0016u, (ushort)c.A1);
            pmem.WriteU16(c.A2 + 0x000Au, (ushort)c.A1);
            pmem.WriteU8(c.A2 + 0x0028u, (byte)0);
            pmem.WriteU8(c.A2 + 0x001Cu, (byte)0);
            pmem.WriteU8(c.A2 + 0x0010u, (byte)0);
            pmem.WriteU8(c.A2 + 0x0004u, (byte)0);
            pmem.WriteU8(c.A2 + 0x0029u, (byte)0);
            pmem.WriteU8(c.A2 + 0x001Du, (byte)0);
            pmem.WriteU8(c.A2 + 0x0011u, (byte)0);
            pmem.WriteU8(c.A2 + 0x0005u, (byte)0);
            pmem.WriteU8(c.A2 + 0x002Au, (byte)0);
            pmem.WriteU8(c.A2 + 0x001Eu, (byte)0);
            pmem.WriteU8(c.A2 + 0x0012u, (byte)0);
            // All colour bytes start at 0. Prim 1 then gets 0x80 in bytes 0x06/0x12/0x1E/0x2A, and
            // prim 2 gets it in bytes 0x05/0x11/0x1D/0x29.
            if (c.A3 != c.V0)
            {
                pmem.WriteU8(c.A2 + 0x0006u, (byte)0);
            }
            else
            {
                pmem.WriteU8(c.A2 + 0x0006u, (byte)0);
                pmem.WriteU8(c.A2 + 0x002Au, (byte)c.A0);
                pmem.WriteU8(c.A2 + 0x001Eu, (byte)c.A0);
                pmem.WriteU8(c.A2 + 0x0012u, (byte)c.A0);
                pmem.WriteU8(c.A2 + 0x0006u, (byte)c.A0);
                goto l_setFadeTexture;
            }
            pmem.WriteU8(c.A2 + 0x0029u, (byte)c.A0);
            pmem.WriteU8(c.A2 + 0x001Du, (byte)c.A0);
            pmem.WriteU8(c.A2 + 0x0011u, (byte)c.A0);
            pmem.WriteU8(c.A2 + 0x0005u, (byte)c.A0);

        l_setFadeTexture:
            c.V0 = 0x1FDu;
            pmem.WriteU16(c.A2 + 0x0026u, (ushort)c.V0);
            c.V0 = 0x11u;

        l_setPrimMode:
            pmem.WriteU16(c.A2 + 0x0032u, (ushort)c.V0);
            c.A2 = pmem.ReadU32(c.A2 + 0x0000u);
            c.A3 = c.A3 + 1u;
            c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
        }
        while (c.V0 != 0u);
        // Advances the state by one.
        c.V0 = pmem.ReadU16(c.S1 + 0x002Cu);
        c.V0 = c.V0 + 1u;
        goto l_storeStep;

    l_801934C8:
        c.S0 = 0u;
        c.S3 = 0x80080000u;
        c.S3 -= 0x101Cu;
        c.V0 = c.S3;
        c.A0 = 0x80180000u;
        // The first string's address is the word at 0x80181058. The halfword at SP+0x28 is the
        // text cursor and starts at 0.
        c.A0 = pmem.ReadU32(c.A0 + 0x1058u);
        c.A3 = 0xBFFu;
        pmem.WriteU16(c.SP + 0x28u, (ushort)0);
        while (true)
        {
            Interrupts.Poll(c, m);
            pmem.WriteU8(c.V0, (byte)0);
            c.A3 = c.A3 - 1u;
            if ((int)c.A3 < 0)
            {
                break;
            }
            c.V0 = c.V0 + 1u;
        }
        c.V0 = c.V0 + 1u;
        pmem.WriteU16(c.SP + 0x28u, (ushort)0);
        c.S2 = c.S4 << 4;
        while (true)
        {
            Interrupts.Poll(c, m);
            // Each non-zero byte goes to BlitChar_mar with the string pointer, the cursor address,
            // the buffer and width 0xC0. The pointer it returns in V0 becomes the next A0.
            c.V0 = pmem.ReadU8(c.A0);
            if (c.V0 != 0u)
            {
                c.A1 = c.SP + 0x28u;
            }
            else
            {
                c.A1 = c.SP + 0x28u;
                // The first terminator switches to the string whose address is word 0 of the S4
                // record, without resetting the cursor, so the second string continues after the
                // first. The second terminator ends the loop.
                if (c.S0 != 0u)
                {
                    c.S0 = 0x01u;
                    break;
                }
                c.S0 = 0x01u;
                c.V0 = 0x80040000u;
                c.V0 = pmem.ReadU32(c.V0 - 0x37B0u);
                c.V0 = c.S2 + c.V0;
                c.A0 = pmem.ReadU32(c.V0);
                continue;
            }
            c.A2 = c.S3;
            c.A3 = 0xC0u;
            c.RA = 0x80193540u;
            BlitChar_mar(c, m);
            c.A0 = c.V0;
        }
        // Hands the buffer to LoadTPage with A1..A3 zero and the stack arguments 0x100, 0x180 and
        // 0x10.
        c.A0 = c.S3;
        c.A1 = 0u;
        c.A2 = 0u;
        c.A3 = 0u;
        c.V0 = 0x100u;
        pmem.WriteU32(c.SP + 0x10u, c.V0);
        c.V0 = 0x180u;
        pmem.WriteU32(c.SP + 0x14u, c.V0);
        c.V0 = 0x10u;
        pmem.WriteU32(c.SP + 0x18u, c.V0);
        c.RA = 0x80193574u;
        SoTN_main.LoadTPage(c, m);
        // Clears frame counter 0x7C, saves the final cursor at 0x7E, and advances the state.
        c.V0 = pmem.ReadU16(c.S1 + 0x2Cu);
        pmem.WriteU16(c.S1 + 0x7Cu, (ushort)0);
        c.V1 = pmem.ReadU16(c.SP + 0x28u);
        c.V0 = c.V0 + 1u;
        pmem.WriteU16(c.S1 + 0x7Eu, (ushort)c.V1);
        pmem.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
        goto l_80193918;

    l_80193590:
        c.V1 = pmem.ReadU32(c.S1 + 0x64u);
        c.A3 = 0u;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.At = 0x80080000u;
        c.At += c.V0;
        c.A2 = pmem.ReadU32(c.At + 0x6FECu);
        do
        {
            Interrupts.Poll(c, m);
            // Each frame, prim 1's top edge moves by −4, its bottom by +2 and its X corners at
            // 0x20/0x2C by −3/+3; prim 2 mirrors this on its top and bottom by −2/+4 and on its
            // corners at 0x08/0x14. After 8 frames prim 1 spans X 0x68..0x98 and Y 0x87..0xB7, and
            // prim 2 spans Y 0x97..0xC7.
            if (c.A3 == 0u)
            {
                c.A0 = pmem.ReadU16(c.A2 + 0x16u);
                c.A1 = pmem.ReadU16(c.A2 + 0x2Eu);
                c.V0 = pmem.ReadU16(c.A2 + 0x20u);
                c.V1 = pmem.ReadU16(c.A2 + 0x2Cu);
                c.A0 -= 4u;
                c.A1 += 2u;
                c.V0 -= 3u;
                c.V1 += 3u;
                pmem.WriteU16(c.A2 + 0x20u, (ushort)c.V0);
                pmem.WriteU16(c.A2 + 0x2Cu, (ushort)c.V1);
            }
            else
            {
                c.A0 = pmem.ReadU16(c.A2 + 0x16u);
                c.A1 = pmem.ReadU16(c.A2 + 0x2Eu);
                c.V0 = pmem.ReadU16(c.A2 + 0x8u);
                c.V1 = pmem.ReadU16(c.A2 + 0x14u);
                c.A0 -= 2u;
                c.A1 += 4u;
                c.V0 -= 3u;
                c.V1 += 3u;
                pmem.WriteU16(c.A2 + 0x8u, (ushort)c.V0);
                pmem.WriteU16(c.A2 + 0x14u, (ushort)c.V1);
            }
            pmem.WriteU16(c.A2 + 0x16u, (ushort)c.A0);
            pmem.WriteU16(c.A2 + 0x000Au, (ushort)c.A0);
            pmem.WriteU16(c.A2 + 0x002Eu, (ushort)c.A1);
            pmem.WriteU16(c.A2 + 0x0022u, (ushort)c.A1);
            c.A2 = pmem.ReadU32(c.A2 + 0x0000u);
            c.A3 = c.A3 + 1u;
            c.V0 = ((int)c.A3 < 2) ? 1u : 0u;
        }
        while (c.V0 != 0u);
        goto l_advanceFrame;

    l_80193640:
        c.A3 = 0u;
        c.A2 = 0x92490000u;
        c.A1 = pmem.ReadU16(c.S1 + 0x7Cu);
        c.A2 |= 0x2493u;
        // V1 = (A1+1)*12, T1 = 0x80 − V1 and T0 = 0x80 + V1. For example, A1 = 0 gives T1 = 0x74
        // and T0 = 0x8C.
        c.V0 = c.A1 + 1u;
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 2;
        // A0 = ((A1 << 4) − A1) << 3 = A1*120.
        c.A0 = c.A1 << 4;
        c.A0 -= c.A1;
        c.A0 <<= 3;
        // The high half of the signed product, plus A0, shifted right by 2, minus A0's sign bit,
        // equals A0/7 truncated. For example, A1 = 7 gives 840, and 840/7 = 120.
        long divProduct = (long)(int)c.A0 * (int)c.A2;
        c.LO = (uint)divProduct;
        c.HI = (uint)(divProduct >> 32);
        c.V0 = 0x80u;
        c.T1 = c.V0 - c.V1;
        c.T0 = c.V1 + 0x80u;
        c.V1 = pmem.ReadU32(c.S1 + 0x64u);
        // A1 is doubled to index the halfword tables at 0x8018105C, 0x8018106C, 0x8018107C and
        // 0x8018108C.
        c.A1 <<= 1;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.At = 0x80080000u;
        c.At += c.V0;
        // The walk again starts from prim 0's link and visits three prims.
        c.A2 = pmem.ReadU32(c.At + 0x6FECu);
        c.V0 = c.HI;
        c.V0 += c.A0;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.A0 = (uint)((int)c.A0 >> 31);
        c.A0 = c.V0 - c.A0;
        do
        {
            Interrupts.Poll(c, m);
            // The first prim visited places its 0x20/0x2C corners at 0x68 + A0 and 0x98 − A0, its
            // 0x14/0x08 corners at T1/T0, and its top and bottom Y at table value + 0xA7. It also
            // lowers bytes 0x2A/0x1E by 0x10. Later prims swap which corner pairs get these values
            // and use the other two tables and bytes 0x11/0x05.
            if (c.A3 != 0u)
            {
                c.V0 = c.A0 + 0x68u;
            }
            else
            {
                c.V0 = c.A0 + 0x68u;
                pmem.WriteU16(c.A2 + 0x20u, (ushort)c.V0);
                c.V0 = 0x98u;
                c.V0 -= c.A0;
                pmem.WriteU16(c.A2 + 0x14u, (ushort)c.T1);
                pmem.WriteU16(c.A2 + 0x08u, (ushort)c.T0);
                pmem.WriteU16(c.A2 + 0x2Cu, (ushort)c.V0);
                c.At = 0x80180000u;
                c.At += c.A1;
                c.V0 = pmem.ReadU16(c.At + 0x106Cu);
                c.V0 += 0xA7u;
                pmem.WriteU16(c.A2 + 0x16u, (ushort)c.V0);
                pmem.WriteU16(c.A2 + 0x0Au, (ushort)c.V0);
                c.V0 = pmem.ReadU8(c.A2 + 0x2Au);
                c.At = 0x80180000u;
                c.At += c.A1;
                c.V1 = pmem.ReadU16(c.At + 0x105Cu);
                c.V0 -= 0x10u;
                c.V1 += 0xA7u;
                pmem.WriteU8(c.A2 + 0x2Au, (byte)c.V0);
                pmem.WriteU8(c.A2 + 0x1Eu, (byte)c.V0);
                goto l_setOrbBottom;
            }
            pmem.WriteU16(c.A2 + 0x08u, (ushort)c.V0);
            c.V0 = 0x98u;
            c.V0 -= c.A0;
            pmem.WriteU16(c.A2 + 0x14u, (ushort)c.V0);
            pmem.WriteU16(c.A2 + 0x2Cu, (ushort)c.T1);
            pmem.WriteU16(c.A2 + 0x20u, (ushort)c.T0);
            c.At = 0x80180000u;
            c.At += c.A1;
            c.V0 = pmem.ReadU16(c.At + 0x107Cu);
            c.V0 += 0xA7u;
            pmem.WriteU16(c.A2 + 0x16u, (ushort)c.V0);
            pmem.WriteU16(c.A2 + 0x0Au, (ushort)c.V0);
            c.V0 = pmem.ReadU8(c.A2 + 0x11u);
            c.At = 0x80180000u;
            c.At += c.A1;
            c.V1 = pmem.ReadU16(c.At + 0x108Cu);
            c.V0 -= 0x10u;
            c.V1 += 0xA7u;
            pmem.WriteU8(c.A2 + 0x11u, (byte)c.V0);
            pmem.WriteU8(c.A2 + 0x05u, (byte)c.V0);

        l_setOrbBottom:
            pmem.WriteU16(c.A2 + 0x2Eu, (ushort)c.V1);
            pmem.WriteU16(c.A2 + 0x22u, (ushort)c.V1);
            c.A2 = pmem.ReadU32(c.A2 + 0x0000u);
            c.A3 = c.A3 + 1u;
            c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
        }
        while (c.V0 != 0u);

    // Counter 0x7C is shared by the states that fall through here. Each of them lasts 8 frames,
    // then resets the counter and advances the state.
    l_advanceFrame:
        c.V0 = pmem.ReadU16(c.S1 + 0x7Cu);
        c.V1 = 0x8u;
        c.V0 = c.V0 + 1u;
        pmem.WriteU16(c.S1 + 0x7Cu, (ushort)c.V0);
        c.V0 = c.V0 & 0xFFFFu;
        if (c.V0 != c.V1)
        {
            goto l_80193918;
        }
        c.V0 = pmem.ReadU16(c.S1 + 0x2Cu);
        pmem.WriteU16(c.S1 + 0x7Cu, (ushort)0);
        c.V0 = c.V0 + 1u;

    l_storeStep:
        pmem.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
        goto l_80193918;

    // Clears mode 0x32 of prim 0 and sets its 0x08 to 0x80 minus the cursor saved at 0x7E. The
    // entity is destroyed once 0x7C reaches 0x61 (97).
    l_801937B8:
        c.V1 = pmem.ReadU32(c.S1 + 0x64u);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 0x80080000u;
        c.V1 += 0x6FECu;
        c.A2 = c.V0 + c.V1;
        c.V1 = pmem.ReadU16(c.S1 + 0x7Eu);
        c.V0 = 0x80u;
        pmem.WriteU16(c.A2 + 0x32u, (ushort)0);
        c.V0 -= c.V1;
        pmem.WriteU16(c.A2 + 0x08u, (ushort)c.V0);
        c.V0 = pmem.ReadU16(c.S1 + 0x7Cu);
        c.V0 = c.V0 + 1u;
        pmem.WriteU16(c.S1 + 0x7Cu, (ushort)c.V0);
        c.V0 = pmem.ReadU16(c.S1 + 0x7Cu);
        c.V0 = (c.V0 < 0x61u) ? 1u : 0u;
        if (c.V0 != 0u)
        {
            goto l_80193918;
        }

    // Frees the entity through DestroyEntity_mar and returns without running the tail.
    l_destroy:
        c.A0 = c.S1;
        c.RA = 0x80193820u;
        DestroyEntity_mar(c, m);
        goto l_return;

    // Reached from the search in the tail, with A2 pointing at a prim whose mode is 8.
    l_initSparkle:
        Interrupts.Poll(c, m);
        c.V0 = 0x1Au;
        pmem.WriteU16(c.A2 + 0x1Au, (ushort)c.V0);
        c.V0 = 0x1B1u;
        pmem.WriteU16(c.A2 + 0x0Eu, (ushort)c.V0);
        c.V0 = 0x10u;
        pmem.WriteU8(c.A2 + 0x30u, (byte)c.V0);
        pmem.WriteU8(c.A2 + 0x18u, (byte)c.V0);
        c.V0 = 0x50u;
        pmem.WriteU8(c.A2 + 0x19u, (byte)c.V0);
        pmem.WriteU8(c.A2 + 0x0Du, (byte)c.V0);
        c.V0 = 0x60u;
        pmem.WriteU8(c.A2 + 0x24u, (byte)0);
        pmem.WriteU8(c.A2 + 0x0Cu, (byte)0);
        pmem.WriteU8(c.A2 + 0x31u, (byte)c.V0);
        pmem.WriteU8(c.A2 + 0x25u, (byte)c.V0);
        // (0x82 & 7)*2 indexes offset tables at 0x8018109C for X and 0x801810AC for Y. The prim
        // becomes a 12×12 box around the entity position (0x02, 0x06) plus that offset: for
        // example, X 100 with offset 4 spans 98..110.
        c.V1 = pmem.ReadU16(c.S1 + 0x0082u);
        c.S0 = pmem.ReadU16(c.S1 + 0x0002u);
        c.V1 &= 0x0007u;
        c.V1 <<= 1;
        c.At = 0x80180000u;
        c.At += c.V1;
        c.V0 = pmem.ReadU16(c.At + 0x109Cu);
        c.V0 = c.S0 + c.V0;
        c.A0 = c.V0 - 0x6u;
        c.V0 = c.V0 + 0x6u;
        pmem.WriteU16(c.A2 + 0x0020u, (ushort)c.A0);
        pmem.WriteU16(c.A2 + 0x0008u, (ushort)c.A0);
        pmem.WriteU16(c.A2 + 0x002Cu, (ushort)c.V0);
        pmem.WriteU16(c.A2 + 0x0014u, (ushort)c.V0);
        c.S0 = pmem.ReadU16(c.S1 + 0x0006u);
        c.At = 0x80180000u;
        c.At += c.V1;
        c.V1 = pmem.ReadU16(c.At + 0x10ACu);
        c.V0 = 0x80u;
        pmem.WriteU8(c.A2 + 0x28u, (byte)c.V0);
        pmem.WriteU8(c.A2 + 0x1Cu, (byte)c.V0);
        pmem.WriteU8(c.A2 + 0x10u, (byte)c.V0);
        pmem.WriteU8(c.A2 + 0x0004u, (byte)c.V0);
        pmem.WriteU8(c.A2 + 0x29u, (byte)c.V0);
        pmem.WriteU8(c.A2 + 0x1Du, (byte)c.V0);
        pmem.WriteU8(c.A2 + 0x0011u, (byte)c.V0);
        pmem.WriteU8(c.A2 + 0x0005u, (byte)c.V0);
        pmem.WriteU8(c.A2 + 0x002Au, (byte)c.V0);
        pmem.WriteU8(c.A2 + 0x001Eu, (byte)c.V0);
        c.V1 = c.S0 + c.V1;
        c.A0 = c.V1 - 0x6u;
        c.V1 = c.V1 + 0x6u;
        pmem.WriteU16(c.A2 + 0x0016u, (ushort)c.A0);
        pmem.WriteU16(c.A2 + 0x000Au, (ushort)c.A0);
        pmem.WriteU16(c.A2 + 0x002Eu, (ushort)c.V1);
        pmem.WriteU16(c.A2 + 0x0022u, (ushort)c.V1);
        pmem.WriteU8(c.A2 + 0x0012u, (byte)c.V0);
        pmem.WriteU8(c.A2 + 0x0006u, (byte)c.V0);
        // Mode 0x37 marks the prim as taken, and the age byte at 0x13 restarts at 0.
        c.V0 = 0x7Fu;
        pmem.WriteU16(c.A2 + 0x0026u, (ushort)c.V0);
        c.V0 = 0x37u;
        pmem.WriteU8(c.A2 + 0x0013u, (byte)0);
        pmem.WriteU16(c.A2 + 0x0032u, (ushort)c.V0);
        goto l_sparkleSpawned;

    // States 0 and 1 run BlinkItem_mar and may spawn; all other states only update existing pool
    // prims.
    l_80193918:
        c.V0 = pmem.ReadU16(c.S1 + 0x002Cu);
        c.V0 = (c.V0 < 0x02u) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            goto l_updateSparkles;
        }
        // BlinkItem_mar receives the entity and the halfword stored at 0x80040000 − 0x3668.
        c.A1 = 0x80040000u;
        c.A1 = pmem.ReadU16(c.A1 - 0x3668u);
        c.A0 = c.S1;
        c.RA = 0x8019393Cu;
        BlinkItem_mar(c, m);
        c.V0 = pmem.ReadU32(c.S1 + 0x64u);
        // A3 counts 2, 1, 0, so three link hops leave A2 at the fourth prim, where the pool
        // starts.
        c.A3 = 0x02u;
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V0 = 0x80080000u;
        c.V0 += 0x6FECu;
        c.A2 = c.V1 + c.V0;
        do
        {
            Interrupts.Poll(c, m);
            c.A2 = pmem.ReadU32(c.A2 + 0x0000u);
            c.A3 = c.A3 - 1u;
        }
        while ((int)c.A3 >= 0);
        // While the delay at 0x80 is non-zero it only counts down. At zero, up to four pool prims
        // are checked for mode 8.
        c.V0 = pmem.ReadU16(c.S1 + 0x80u);
        if (c.V0 != 0u)
        {
            c.A3 = 0u;
            goto l_countdownSparkle;
        }
        c.A3 = 0u;
        c.V1 = 0x08u;
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = pmem.ReadU16(c.A2 + 0x32u);
            if (c.V0 == c.V1)
            {
                c.A3 = c.A3 + 1u;
                goto l_initSparkle;
            }
            c.A3 = c.A3 + 1u;
            c.A2 = pmem.ReadU32(c.A2 + 0x0000u);
            c.V0 = ((int)c.A3 < 4) ? 1u : 0u;
        }
        while (c.V0 != 0u);

    // The delay is set to 4 and the position index 0x82 advances whether or not a free prim was
    // found. The countdown 4, 3, 2, 1, 0 means a spawn is attempted every fifth frame.
    l_sparkleSpawned:
        c.V0 = pmem.ReadU16(c.S1 + 0x82u);
        c.V1 = 0x04u;
        pmem.WriteU16(c.S1 + 0x80u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        pmem.WriteU16(c.S1 + 0x82u, (ushort)c.V0);
        goto l_updateSparkles;

    l_countdownSparkle:
        c.V0 = pmem.ReadU16(c.S1 + 0x80u);
        c.V0 = c.V0 - 1u;
        pmem.WriteU16(c.S1 + 0x80u, (ushort)c.V0);

    // Walks the pool from the fourth prim to the end of the chain and skips prims whose mode is 8.
    l_updateSparkles:
        c.V0 = pmem.ReadU32(c.S1 + 0x64u);
        c.A3 = 0x02u;
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V0 = 0x80080000u;
        c.V0 += 0x6FECu;
        c.A2 = c.V1 + c.V0;
        do
        {
            Interrupts.Poll(c, m);
            c.A2 = pmem.ReadU32(c.A2 + 0x0000u);
            c.A3 = c.A3 - 1u;
        }
        while ((int)c.A3 >= 0);
        if (c.A2 == 0u)
        {
            c.A3 = 0x08u;
        }
        else
        {
            c.A3 = 0x08u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = pmem.ReadU16(c.A2 + 0x32u);
                if (c.V0 != c.A3)
                {
                    // When age & 3 is non-zero, the top and bottom Y each drop by 1, and 0x0A/0x22
                    // take the values from before the move. Every fourth age, the bottom drops by
                    // 2 and the X corners move in by 1 from each side instead.
                    c.V0 = pmem.ReadU8(c.A2 + 0x13u);
                    c.V0 &= 0x03u;
                    if (c.V0 != 0u)
                    {
                        c.V1 = pmem.ReadU16(c.A2 + 0x16u);
                        c.A0 = pmem.ReadU16(c.A2 + 0x2Eu);
                        c.V0 = c.V1 - 1u;
                        pmem.WriteU16(c.A2 + 0x16u, (ushort)c.V0);
                        c.V0 = c.A0 - 1u;
                        pmem.WriteU16(c.A2 + 0x0Au, (ushort)c.V1);
                        pmem.WriteU16(c.A2 + 0x2Eu, (ushort)c.V0);
                        pmem.WriteU16(c.A2 + 0x22u, (ushort)c.A0);
                    }
                    else
                    {
                        c.V0 = pmem.ReadU16(c.A2 + 0x2Eu);
                        c.V1 = pmem.ReadU16(c.A2 + 0x20u);
                        c.A0 = pmem.ReadU16(c.A2 + 0x2Cu);
                        c.V0 -= 2u;
                        pmem.WriteU16(c.A2 + 0x2Eu, (ushort)c.V0);
                        pmem.WriteU16(c.A2 + 0x22u, (ushort)c.V0);
                        c.V0 = c.V1 + 1u;
                        pmem.WriteU16(c.A2 + 0x20u, (ushort)c.V0);
                        c.V0 = c.A0 - 1u;
                        pmem.WriteU16(c.A2 + 0x08u, (ushort)c.V1);
                        pmem.WriteU16(c.A2 + 0x2Cu, (ushort)c.V0);
                        pmem.WriteU16(c.A2 + 0x14u, (ushort)c.A0);
                    }
                    // All three colour channels at 0x28/0x29/0x2A and their three corner copies
                    // drop by 6, and the age byte rises by 1.
                    c.V1 = pmem.ReadU8(c.A2 + 0x28u);
                    c.A0 = pmem.ReadU8(c.A2 + 0x29u);
                    c.V0 = pmem.ReadU8(c.A2 + 0x13u);
                    c.V1 -= 6u;
                    c.V0 += 1u;
                    pmem.WriteU8(c.A2 + 0x13u, (byte)c.V0);
                    c.V0 = pmem.ReadU8(c.A2 + 0x2Au);
                    c.A1 = pmem.ReadU8(c.A2 + 0x13u);
                    c.A0 -= 6u;
                    pmem.WriteU8(c.A2 + 0x28u, (byte)c.V1);
                    pmem.WriteU8(c.A2 + 0x1Cu, (byte)c.V1);
                    pmem.WriteU8(c.A2 + 0x10u, (byte)c.V1);
                    pmem.WriteU8(c.A2 + 0x04u, (byte)c.V1);
                    pmem.WriteU8(c.A2 + 0x29u, (byte)c.A0);
                    pmem.WriteU8(c.A2 + 0x1Du, (byte)c.A0);
                    pmem.WriteU8(c.A2 + 0x11u, (byte)c.A0);
                    pmem.WriteU8(c.A2 + 0x05u, (byte)c.A0);
                    c.V0 -= 6u;
                    // At age 17 the prim returns to mode 8, so it is free again. Colours that
                    // start at 0x80 end at 128 − 17*6 = 26.
                    c.A1 = (c.A1 < 0x11u) ? 1u : 0u;
                    pmem.WriteU8(c.A2 + 0x2Au, (byte)c.V0);
                    pmem.WriteU8(c.A2 + 0x1Eu, (byte)c.V0);
                    pmem.WriteU8(c.A2 + 0x12u, (byte)c.V0);
                    if (c.A1 != 0u)
                    {
                        pmem.WriteU8(c.A2 + 0x06u, (byte)c.V0);
                    }
                    else
                    {
                        pmem.WriteU8(c.A2 + 0x06u, (byte)c.V0);
                        pmem.WriteU16(c.A2 + 0x32u, (ushort)c.A3);
                    }
                }
                c.A2 = pmem.ReadU32(c.A2 + 0x0000u);
            }
            while (c.A2 != 0u);
        }

    // Restores RA and S0–S5 from the frame and releases the 0x50 bytes.
    l_return:
        c.RA = pmem.ReadU32(c.SP + 0x48u);
        c.S5 = pmem.ReadU32(c.SP + 0x44u);
        c.S4 = pmem.ReadU32(c.SP + 0x40u);
        c.S3 = pmem.ReadU32(c.SP + 0x3Cu);
        c.S2 = pmem.ReadU32(c.SP + 0x38u);
        c.S1 = pmem.ReadU32(c.SP + 0x34u);
        c.S0 = pmem.ReadU32(c.SP + 0x30u);
        c.SP = (uint)(c.SP + 0x50u);
        return;

    // This group uses S0 as the entity. After setup, it sets flag 0x10000, toggles 0x08000000, and
    // gives duration 0x30 the value 0x60 when it is zero.
    l_80193C88:
        c.A0 = 0x80180000u;
        c.A0 += 0x039Cu;
        c.RA = 0x80193C98u;
        InitializeEntity_mar(c, m);
        c.V1 = 0x00010000u;
        c.V0 = pmem.ReadU32(c.S0 + 0x0034u);
        c.A0 = pmem.ReadU16(c.S0 + 0x0030u);
        c.V0 |= c.V1;
        c.V1 = 0x08000000u;
        c.V0 ^= c.V1;
        if (c.A0 != 0u)
        {
            pmem.WriteU32(c.S0 + 0x0034u, c.V0);
        }
        else
        {
            pmem.WriteU32(c.S0 + 0x0034u, c.V0);
            c.V0 = 0x60u;
            pmem.WriteU16(c.S0 + 0x0030u, (ushort)c.V0);
        }
        // Requests prims with A0 = 4 and A1 = 3. A result of −1 clears the state and returns;
        // otherwise the index goes to 0x64, flag 0x800000 is set, and every prim in the chain gets
        // mode 8.
        c.A0 = 0x04u;
        c.V0 = 0x80040000u;
        c.V0 = pmem.ReadU32(c.V0 - 0x3848u);
        c.A1 = 0x03u;
        c.RA = 0x80193CD8u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 <<= 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 != c.V0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            c.V0 = c.A0 << 1;
            pmem.WriteU16(c.S0 + 0x002Cu, (ushort)0);
            goto l_messageReturn;
        }
        c.V0 += c.A0;
        c.V0 <<= 2;
        c.V0 += c.A0;
        c.V0 <<= 2;
        c.V1 = 0x80080000u;
        c.V1 += 0x6FECu;
        c.A1 = c.V0 + c.V1;
        c.V0 = pmem.ReadU32(c.S0 + 0x0034u);
        c.V1 = 0x800000u;
        pmem.WriteU32(c.S0 + 0x0064u, c.A0);
        c.V0 |= c.V1;
        if (c.A1 == 0u)
        {
            pmem.WriteU32(c.S0 + 0x0034u, c.V0);
        }
        else
        {
            pmem.WriteU32(c.S0 + 0x0034u, c.V0);
            c.V0 = 0x08u;
            do
            {
                Interrupts.Poll(c, m);
                pmem.WriteU16(c.A1 + 0x0032u, (ushort)c.V0);
                c.A1 = pmem.ReadU32(c.A1 + 0x0000u);
            }
            while (c.A1 != 0u);
        }
        // The two header bytes at the pointer in 0x7C become the width (0x80) and height (0x82),
        // and the pointer moves 2 bytes on to the text.
        c.A0 = pmem.ReadU32(c.S0 + 0x007Cu);
        c.V0 = pmem.ReadU8(c.A0);
        pmem.WriteU16(c.S0 + 0x0080u, (ushort)c.V0);
        c.V0 = pmem.ReadU32(c.S0 + 0x007Cu);
        c.V1 = pmem.ReadU8(c.A0 + 1u);
        c.V0 += 2u;
        pmem.WriteU32(c.S0 + 0x007Cu, c.V0);
        pmem.WriteU16(c.S0 + 0x0082u, (ushort)c.V1);
        goto l_messageReturn;

    // Clears the rectangle x = 0, y = 0x180, w = 0x40, h = the entity's height.
    l_80193D6C:
        c.A0 = c.SP + 0x20u;
        c.A1 = 0u;
        c.A2 = 0u;
        c.V0 = 0x180u;
        pmem.WriteU16(c.SP + 0x22u, (ushort)c.V0);
        c.V0 = 0x40u;
        pmem.WriteU16(c.SP + 0x20u, (ushort)0);
        pmem.WriteU16(c.SP + 0x24u, (ushort)c.V0);
        c.V0 = pmem.ReadU16(c.S0 + 0x0082u);
        c.A3 = 0u;
        pmem.WriteU16(c.SP + 0x26u, (ushort)c.V0);
        c.RA = 0x80193D9Cu;
        SoTN_main.ClearImage(c, m);
        c.V1 = pmem.ReadU32(c.S0 + 0x0064u);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 0x80080000u;
        c.V1 += 0x6FECu;
        c.A1 = c.V0 + c.V1;
        if (c.A1 == 0u)
        {
            c.A2 = 0u;
        }
        else
        {
            c.A2 = 0u;
            // The first prim becomes a box of width×height whose corner is the entity position
            // minus half the size. Each later prim is a flat line from X − w/2 − 4 to X + w/2 + 4:
            // for example, w = 64 and X = 0x80 give 0x5C..0xA4. The line sits at Y − h/2 − 4 for
            // the second prim and at Y + h/2 + 4 otherwise.
            c.A0 = 0x80u;
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.A2 != 0u)
                {
                    c.V0 = 0x03u;
                }
                else
                {
                    c.V0 = 0x03u;
                    c.V0 = 0x06u;
                    pmem.WriteU8(c.A1 + 0x0007u, (byte)c.V0);
                    c.V0 = 0x10u;
                    pmem.WriteU16(c.A1 + 0x001Au, (ushort)c.V0);
                    c.V0 = pmem.ReadU16(c.S0 + 0x0080u);
                    c.V1 = pmem.ReadU16(c.S0 + 0x0002u);
                    c.V0 >>= 1;
                    c.V1 -= c.V0;
                    pmem.WriteU16(c.A1 + 0x0008u, (ushort)c.V1);
                    c.V0 = pmem.ReadU16(c.S0 + 0x0082u);
                    c.V1 = pmem.ReadU16(c.S0 + 0x0006u);
                    pmem.WriteU8(c.A1 + 0x000Cu, (byte)0);
                    pmem.WriteU8(c.A1 + 0x000Du, (byte)c.A0);
                    c.V0 >>= 1;
                    c.V1 -= c.V0;
                    pmem.WriteU16(c.A1 + 0x000Au, (ushort)c.V1);
                    c.V0 = pmem.ReadU8(c.S0 + 0x0080u);
                    pmem.WriteU8(c.A1 + 0x0018u, (byte)c.V0);
                    c.V1 = pmem.ReadU8(c.S0 + 0x0082u);
                    c.V0 = 0x1A1u;
                    pmem.WriteU16(c.A1 + 0x000Eu, (ushort)c.V0);
                    c.V0 = 0x1FDu;
                    pmem.WriteU16(c.A1 + 0x0026u, (ushort)c.V0);
                    c.V0 = 0x08u;
                    pmem.WriteU16(c.A1 + 0x0032u, (ushort)c.V0);
                    pmem.WriteU8(c.A1 + 0x0019u, (byte)c.V1);
                    goto l_nextBoxPrim;
                }
                pmem.WriteU8(c.A1 + 0x0007u, (byte)c.V0);
                c.V1 = pmem.ReadU16(c.S0 + 0x0080u);
                c.V0 = pmem.ReadU16(c.S0 + 0x0002u);
                c.V1 >>= 1;
                c.V0 -= c.V1;
                c.V0 -= 4u;
                pmem.WriteU16(c.A1 + 0x0020u, (ushort)c.V0);
                pmem.WriteU16(c.A1 + 0x0008u, (ushort)c.V0);
                c.V1 = pmem.ReadU16(c.S0 + 0x0080u);
                c.V0 = pmem.ReadU16(c.S0 + 0x0002u);
                pmem.WriteU8(c.A1 + 0x0028u, (byte)0);
                pmem.WriteU8(c.A1 + 0x001Cu, (byte)0);
                pmem.WriteU8(c.A1 + 0x0010u, (byte)0);
                pmem.WriteU8(c.A1 + 0x0004u, (byte)0);
                pmem.WriteU8(c.A1 + 0x0029u, (byte)0);
                pmem.WriteU8(c.A1 + 0x001Du, (byte)0);
                pmem.WriteU8(c.A1 + 0x0011u, (byte)0);
                pmem.WriteU8(c.A1 + 0x0005u, (byte)0);
                pmem.WriteU8(c.A1 + 0x002Au, (byte)0);
                pmem.WriteU8(c.A1 + 0x001Eu, (byte)0);
                pmem.WriteU8(c.A1 + 0x0012u, (byte)0);
                pmem.WriteU8(c.A1 + 0x0006u, (byte)0);
                c.V1 >>= 1;
                c.V0 += c.V1;
                c.V0 += 4u;
                pmem.WriteU16(c.A1 + 0x002Cu, (ushort)c.V0);
                pmem.WriteU16(c.A1 + 0x0014u, (ushort)c.V0);
                c.V0 = 0x01u;
                if (c.A2 == c.V0)
                {
                    c.V1 = pmem.ReadU16(c.S0 + 0x0082u);
                    c.V0 = pmem.ReadU16(c.S0 + 0x0006u);
                    pmem.WriteU8(c.A1 + 0x002Au, (byte)c.A0);
                    pmem.WriteU8(c.A1 + 0x001Eu, (byte)c.A0);
                    pmem.WriteU8(c.A1 + 0x0012u, (byte)c.A0);
                    pmem.WriteU8(c.A1 + 0x0006u, (byte)c.A0);
                    c.V1 >>= 1;
                    c.V0 -= c.V1;
                    c.V0 -= 4u;
                }
                else
                {
                    c.V1 = pmem.ReadU16(c.S0 + 0x0082u);
                    c.V0 = pmem.ReadU16(c.S0 + 0x0006u);
                    pmem.WriteU8(c.A1 + 0x0029u, (byte)c.A0);
                    pmem.WriteU8(c.A1 + 0x001Du, (byte)c.A0);
                    pmem.WriteU8(c.A1 + 0x0011u, (byte)c.A0);
                    pmem.WriteU8(c.A1 + 0x0005u, (byte)c.A0);
                    c.V1 >>= 1;
                    c.V0 += c.V1;
                    c.V0 += 4u;
                }
                pmem.WriteU16(c.A1 + 0x002Eu, (ushort)c.V0);
                pmem.WriteU16(c.A1 + 0x0022u, (ushort)c.V0);
                pmem.WriteU16(c.A1 + 0x0016u, (ushort)c.V0);
                pmem.WriteU16(c.A1 + 0x000Au, (ushort)c.V0);
                c.V0 = 0x1FCu;
                pmem.WriteU16(c.A1 + 0x0026u, (ushort)c.V0);
                c.V0 = 0x11u;
                pmem.WriteU16(c.A1 + 0x0032u, (ushort)c.V0);

            l_nextBoxPrim:
                c.A1 = pmem.ReadU32(c.A1 + 0x0000u);
                if (c.A1 == 0u)
                {
                    break;
                }
                c.A2 = c.A2 + 1u;
            }
            c.A2 = c.A2 + 1u;
        }
        // Advances the state by one.
        c.V0 = pmem.ReadU16(c.S0 + 0x002Cu);
        c.V0 = c.V0 + 1u;
        goto l_storeMessageStep;

    l_80193F48:
        c.V0 = pmem.ReadU16(c.S0 + 0x0080u);
        c.V1 = pmem.ReadU16(c.S0 + 0x0082u);
        c.V0 >>= 1;
        long pixelCount = (long)(int)c.V0 * (int)c.V1;
        c.LO = (uint)pixelCount;
        c.HI = (uint)(pixelCount >> 32);
        c.S2 = 0x80080000u;
        c.S2 -= 0x101Cu;
        c.S1 = c.S2;
        c.A0 = pmem.ReadU32(c.S0 + 0x007Cu);
        c.A2 = 0u;
        c.V0 = c.LO;
        if ((int)c.V0 <= 0)
        {
            pmem.WriteU16(c.SP + 0x28u, (ushort)0);
        }
        else
        {
            pmem.WriteU16(c.SP + 0x28u, (ushort)0);
            // The count is recomputed from 0x80 and 0x82 on every pass.
            while (true)
            {
                Interrupts.Poll(c, m);
                pmem.WriteU8(c.S1 + 0x0000u, (byte)0);
                c.V0 = pmem.ReadU16(c.S0 + 0x0080u);
                c.V1 = pmem.ReadU16(c.S0 + 0x0082u);
                c.V0 >>= 1;
                long clearCount = (long)(int)c.V0 * (int)c.V1;
                c.LO = (uint)clearCount;
                c.HI = (uint)(clearCount >> 32);
                c.A2 = c.A2 + 1u;
                c.V0 = c.LO;
                c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S1 += 0x1u;
            }
            c.S1 += 0x1u;
            c.S1 = c.S2;
        }
        // Byte 0 ends the text. Byte 1 resets the cursor and moves S1 to buffer + width*8, which
        // is 16 rows of width/2 bytes.
        c.S3 = 0x1u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = pmem.ReadU8(c.A0);
            if (c.V0 == 0u)
            {
                c.A1 = 0u;
                break;
            }
            c.A1 = 0u;
            if (c.V0 != c.S3)
            {
                c.A1 = c.SP + 0x28u;
            }
            else
            {
                c.A1 = c.SP + 0x28u;
                c.V0 = pmem.ReadU16(c.S0 + 0x0080u);
                c.A0 = c.A0 + 1u;
                pmem.WriteU16(c.SP + 0x28u, (ushort)0);
                c.V0 <<= 3;
                c.S1 = c.S2 + c.V0;
                continue;
            }
            // BlitChar_mar receives the text pointer, the cursor, the row start S1 and width/2,
            // and returns the next pointer.
            c.A3 = pmem.ReadU16(c.S0 + 0x0080u);
            c.A2 = c.S1;
            c.A3 >>= 1;
            c.RA = 0x80193FE8u;
            BlitChar_mar(c, m);
            c.A0 = c.V0;
        }
        // Uploads the buffer through LoadTPage with stack arguments 0x180, width and height.
        c.A0 = c.S2;
        c.V0 = 0x180u;
        pmem.WriteU32(c.SP + 0x10u, c.V0);
        c.V0 = pmem.ReadU16(c.S0 + 0x0080u);
        c.A2 = 0u;
        pmem.WriteU32(c.SP + 0x14u, c.V0);
        c.V0 = pmem.ReadU16(c.S0 + 0x0082u);
        c.A3 = 0u;
        pmem.WriteU32(c.SP + 0x18u, c.V0);
        c.RA = 0x80194018u;
        SoTN_main.LoadTPage(c, m);
        goto l_nextMessageStep;

    l_80194020:
        c.V0 = pmem.ReadU16(c.S0 + 0x0086u);
        c.V1 = pmem.ReadU32(c.S0 + 0x0064u);
        c.V0 = c.V0 + 0x01u;
        pmem.WriteU16(c.S0 + 0x0086u, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.At = 0x80080000u;
        c.At += c.V0;
        c.A1 = pmem.ReadU32(c.At + 0x6FECu);
        if (c.A1 == 0u)
        {
            c.A2 = 0u;
        }
        else
        {
            c.A2 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                // grow = ((height+8)*count)/8, truncated toward zero by adding 7 before shifting a
                // negative value; for example, height 16 gives 3*count, so 24 at count 8. The
                // first prim visited extends its bottom to 0x0A + grow, and later ones move their
                // top to 0x22 − grow. Each also lowers one colour byte pair by 0x10.
                if (c.A2 == 0u)
                {
                    c.V0 = pmem.ReadU16(c.S0 + 0x0082u);
                    c.V1 = pmem.ReadU16(c.S0 + 0x0086u);
                    c.V0 += 0x8u;
                    long growDown = (long)(int)c.V0 * (int)c.V1;
                    c.LO = (uint)growDown;
                    c.HI = (uint)(growDown >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 += 0x7u;
                    }
                    c.V0 = (uint)(((int)c.V0) >> 3);
                    c.V1 = pmem.ReadU16(c.A1 + 0x000Au);
                    c.A0 = pmem.ReadU8(c.A1 + 0x0012u);
                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.A0 - 0x10u;
                    pmem.WriteU16(c.A1 + 0x002Eu, (ushort)c.V1);
                    pmem.WriteU16(c.A1 + 0x0022u, (ushort)c.V1);
                    pmem.WriteU8(c.A1 + 0x0012u, (byte)c.A0);
                    pmem.WriteU8(c.A1 + 0x0006u, (byte)c.A0);
                }
                else
                {
                    c.V0 = pmem.ReadU16(c.S0 + 0x0082u);
                    c.V1 = pmem.ReadU16(c.S0 + 0x0086u);
                    c.V0 += 0x8u;
                    long growUp = (long)(int)c.V0 * (int)c.V1;
                    c.LO = (uint)growUp;
                    c.HI = (uint)(growUp >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 += 0x7u;
                    }
                    c.V0 = (uint)(((int)c.V0) >> 3);
                    c.V1 = pmem.ReadU16(c.A1 + 0x0022u);
                    c.A0 = pmem.ReadU8(c.A1 + 0x0029u);
                    c.V1 = c.V1 - c.V0;
                    c.A0 = c.A0 - 0x10u;
                    pmem.WriteU16(c.A1 + 0x0016u, (ushort)c.V1);
                    pmem.WriteU16(c.A1 + 0x000Au, (ushort)c.V1);
                    pmem.WriteU8(c.A1 + 0x0029u, (byte)c.A0);
                    pmem.WriteU8(c.A1 + 0x001Du, (byte)c.A0);
                }
                c.A1 = pmem.ReadU32(c.A1 + 0x0000u);
                if (c.A1 == 0u)
                {
                    break;
                }
                c.A2 = c.A2 + 1u;
            }
            c.A2 = c.A2 + 1u;
        }
        // After 8 frames the counter is cleared and the state advances.
        c.V1 = pmem.ReadU16(c.S0 + 0x0086u);
        c.V0 = 0x8u;
        if (c.V1 != c.V0)
        {
            goto l_messageReturn;
        }

    l_nextMessageStep:
        c.V0 = pmem.ReadU16(c.S0 + 0x002Cu);
        pmem.WriteU16(c.S0 + 0x0086u, (ushort)0);
        c.V0 = c.V0 + 1u;

    l_storeMessageStep:
        pmem.WriteU16(c.S0 + 0x002Cu, (ushort)c.V0);
        goto l_messageReturn;

    l_80194124:
        c.V1 = pmem.ReadU32(c.S0 + 0x0064u);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.At = 0x80080000u;
        c.At += c.V0;
        pmem.WriteU16(c.At + 0x701Eu, (ushort)0);
        c.V0 = pmem.ReadU16(c.S0 + 0x0086u);
        c.V0 = c.V0 + 0x01u;
        pmem.WriteU16(c.S0 + 0x0086u, (ushort)c.V0);
        c.V1 = pmem.ReadU16(c.S0 + 0x0086u);
        c.V0 = pmem.ReadU16(c.S0 + 0x0030u);
        c.V0 = (c.V0 < c.V1) ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.A0 = c.S0;
            c.RA = 0x8019417Cu;
            DestroyEntity_mar(c, m);
        }

    // Reloads RA and S0–S3 from the frame and releases the 0x50 bytes.
    l_messageReturn:
        c.RA = pmem.ReadU32(c.SP + 0x48u);
        c.S3 = pmem.ReadU32(c.SP + 0x44u);
        c.S2 = pmem.ReadU32(c.SP + 0x40u);
        c.S1 = pmem.ReadU32(c.SP + 0x3Cu);
        c.S0 = pmem.ReadU32(c.SP + 0x38u);
        c.SP = (uint)(c.SP + 0x50u);
    }
}
