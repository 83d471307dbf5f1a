/*
 * Acts on game-object records in PSMemory; arguments arrive in the context registers A0–A3 and
 * results return in V0. Most methods reach one shared record through a pointer kept at a fixed
 * global address. func_801B13A8 fills a record's corner coordinates and byte pairs from a table
 * chosen by that shared record. func_801B1590 zeroes the step byte at offset 36 of the object
 * linked from the shared record's offset 128, and of that object's partner at offset 24. The
 * sequence methods switch on that kind of step byte and pass target values in A1–A3 to a routine
 * reached through the dispatcher; a nonzero V0 from it advances the byte. BO0_ApproachTarget,
 * func_801B163C and func_801B171C move 16-bit values toward targets and report arrival.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo0
{
    /// <summary>
    /// Fills the record at A0 with four corner x/y halfword pairs (offsets 8/10, 20/22, 32/34,
    /// 44/46) and four byte pairs (12/13, 24/25, 36/37, 48/49). The values come from a table entry
    /// picked by the signed index at offset 86 of the shared record. When the shared halfword at
    /// offset 20 is nonzero, horizontal placement is mirrored and the left and right bytes swap.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B13A8(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 32u;
        // Loads the shared record pointer from the fixed global address; every shared-record
        // offset below is relative to it.
        c.A1 = 2147942400u;
        c.A1 = a.ReadU32(c.A1 - 15432u);
        c.A3 = c.A0;
        c.V0 = a.ReadU16(c.A1 + 90u);
        c.T0 = a.ReadU16(c.A1 + 2u);
        // Bit 0 of the shared halfword at offset 90 becomes 127 or 0 through (bit << 7) - bit; bit
        // 1 gives T4 the same way. Both are later added to the byte pairs.
        c.A0 = c.V0 & 1u;
        c.V1 = c.A0 << (byte)7;
        c.T3 = c.V1 - c.A0;
        c.V0 = c.V0 & 2u;
        c.V0 >>= 1;
        c.A0 = c.V0 << (byte)7;
        // The signed index is scaled by 4 to pick a 32-bit entry from a pointer table. The entry
        // is then walked in this order: 4 skipped bytes, x offset, y offset, width, height, a
        // halfword for offset 14, a flag halfword, then four 2-byte slots whose low bytes are
        // used.
        c.V1 = (uint)(short)a.ReadU16(c.A1 + 86u);
        c.T4 = c.A0 - c.V0;
        c.V1 <<= (byte)2;
        c.At = 2149187584u;
        c.At += c.V1;
        c.A2 = a.ReadU32(c.At + 24276u);
        c.V0 = a.ReadU16(c.A1 + 20u);
        // A nonzero offset 20 subtracts the x offset from the base x at offset 2 instead of adding
        // it. Example: base 100 and offset 10 give 90 mirrored, 110 otherwise.
        if (c.V0 == 0u)
        {
            c.A2 += 4u;
        }
        else
        {
            c.A2 += 4u;
            c.V0 = a.ReadU16(c.A2);
            c.A2 += 2u;
            c.V0 = c.T0 - c.V0;
            goto L0;
        }

        c.V0 = a.ReadU16(c.A2);
        c.A2 += 2u;
        c.V0 = c.T0 + c.V0;
        L0:
        c.T0 = c.V0;
        c.A0 = a.ReadU16(c.A2);
        c.A2 += 2u;
        c.T1 = a.ReadU16(c.A2);
        c.A2 += 2u;
        c.V1 = 2147942400u;
        c.V1 = a.ReadU32(c.V1 - 15432u);
        c.T2 = a.ReadU16(c.A2);
        c.V0 = a.ReadU16(c.V1 + 6u);
        c.A2 += 2u;
        c.A1 = c.V0 + c.A0;
        c.V0 = a.ReadU16(c.V1 + 20u);
        // Mirrored, the left edge is x - width + 1 and the right edge x + 1, so 90 with width 32
        // spans 59 to 91. Unmirrored, 110 with width 32 spans 110 to 142. The y from offset 6 plus
        // the y offset goes to both top corners.
        if (c.V0 == 0u)
        {
            c.A0 = c.A1;
        }
        else
        {
            c.A0 = c.A1;
            c.V0 = c.T0 - c.T1;
            c.V0 += 1u;
            c.V1 = c.T0 + 1u;
            a.WriteU16(c.A3 + 8u, (ushort)c.V0);
            a.WriteU16(c.A3 + 32u, (ushort)c.V0);
            c.V0 = c.A1 + c.T2;
            a.WriteU16(c.A3 + 10u, (ushort)c.A0);
            a.WriteU16(c.A3 + 20u, (ushort)c.V1);
            a.WriteU16(c.A3 + 22u, (ushort)c.A0);
            goto L1;
        }

        c.V1 = c.T0 + c.T1;
        c.V0 = c.A1 + c.T2;
        a.WriteU16(c.A3 + 8u, (ushort)c.T0);
        a.WriteU16(c.A3 + 10u, (ushort)c.A0);
        a.WriteU16(c.A3 + 20u, (ushort)c.V1);
        a.WriteU16(c.A3 + 22u, (ushort)c.A0);
        a.WriteU16(c.A3 + 32u, (ushort)c.T0);
        // Bottom corners get y + height, and the right edge goes to the bottom-right corner at
        // offset 44.
        L1:
        a.WriteU16(c.A3 + 34u, (ushort)c.V0);
        a.WriteU16(c.A3 + 44u, (ushort)c.V1);
        a.WriteU16(c.A3 + 46u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.A2);
        c.A2 += 2u;
        a.WriteU16(c.A3 + 14u, (ushort)c.V0);
        // Flag bit 0 adds 127 to T3 and bit 1 adds 127 to T4, so each ends as 0, 127 or 254. Sums
        // are truncated to a byte when stored, e.g. 254 + 10 stores 8.
        c.V1 = a.ReadU16(c.A2);
        c.V0 = c.V1 & 1u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 & 2u;
        }
        else
        {
            c.V0 = c.V1 & 2u;
            c.T3 += 127u;
        }

        if (c.V0 == 0u)
        {
            c.A2 += 2u;
        }
        else
        {
            c.A2 += 2u;
            c.T4 += 127u;
        }

        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.V0 = a.ReadU16(c.V0 + 20u);
        // Mirrored, the first byte goes to the right-side slots (48, 24) and the third to the
        // left-side slots (36, 12); the unmirrored branch swaps them. The second byte plus T4 is
        // the second byte of both top corners.
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU8(c.A2);
            c.A2 += 2u;
            c.V0 += c.T3;
            a.WriteU8(c.A3 + 48u, (byte)c.V0);
            a.WriteU8(c.A3 + 24u, (byte)c.V0);
            c.V0 = a.ReadU8(c.A2);
            c.A2 += 2u;
            c.V0 += c.T4;
            a.WriteU8(c.A3 + 25u, (byte)c.V0);
            a.WriteU8(c.A3 + 13u, (byte)c.V0);
            c.V0 = a.ReadU8(c.A2);
            c.V0 += c.T3;
            a.WriteU8(c.A3 + 36u, (byte)c.V0);
            a.WriteU8(c.A3 + 12u, (byte)c.V0);
        }
        else
        {
            c.V0 = a.ReadU8(c.A2);
            c.A2 += 2u;
            c.V0 += c.T3;
            a.WriteU8(c.A3 + 36u, (byte)c.V0);
            a.WriteU8(c.A3 + 12u, (byte)c.V0);
            c.V0 = a.ReadU8(c.A2);
            c.A2 += 2u;
            c.V0 += c.T4;
            a.WriteU8(c.A3 + 25u, (byte)c.V0);
            a.WriteU8(c.A3 + 13u, (byte)c.V0);
            c.V0 = a.ReadU8(c.A2);
            c.V0 += c.T3;
            a.WriteU8(c.A3 + 48u, (byte)c.V0);
            a.WriteU8(c.A3 + 24u, (byte)c.V0);
        }

        // The fourth slot lies two bytes past the third, which was read without advancing A2. It
        // gives the second byte of both bottom corners.
        c.V0 = a.ReadU8(c.A2 + 2u);
        c.V0 += c.T4;
        a.WriteU8(c.A3 + 49u, (byte)c.V0);
        a.WriteU8(c.A3 + 37u, (byte)c.V0);
        c.SP += 32u;
    }

    /// <summary>
    /// Stores the low 8 bits of A0 in the shared halfword at offset 44 and clears offset 46. It
    /// then zeroes the step byte at offset 36 of the object pointed to by offset 128, and of the
    /// object that one points to at offset 24.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B1590(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.V1 = a.ReadU32(c.V0 + 128u);
        c.A0 &= 255u;
        a.WriteU16(c.V0 + 44u, (ushort)c.A0);
        a.WriteU16(c.V0 + 46u, (ushort)0);
        a.WriteU8(c.V1 + 36u, (byte)0);
        c.V1 = a.ReadU32(c.V1 + 24u);
        a.WriteU8(c.V1 + 36u, (byte)0);
    }

    /// <summary>
    /// Moves the signed 16-bit value at address A0 toward the target A1 by the step A2. Returns 1
    /// in V0 once it lands on the target, else 0; only the low 16 bits of A1 and A2 count.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_ApproachTarget(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 16u;
        c.A3 = (uint)(short)a.ReadU16(c.A0);
        c.T1 = c.A1;
        c.A1 <<= 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // A distance strictly below the step snaps the value to the target. A distance exactly
        // equal to the step moves one full step, reaching the target while returning 0, and the
        // next call returns 1.
        c.V1 = c.A3 - c.A1;
        if ((int)c.V1 < 0)
        {
            c.V1 = 0u - c.V1;
        }

        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V1 == 0u)
        {
            c.T0 = c.A3;
        }
        else
        {
            c.T0 = c.A3;
            a.WriteU16(c.A0, (ushort)c.T1);
            c.V0 = 1u;
            goto L0;
        }

        // A value above the target loses one step; this cannot overshoot, because the distance was
        // at least the step.
        c.V0 = (uint)((int)c.A1 < (int)c.A3 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.T0 - c.A2;
        }
        else
        {
            c.V0 = c.T0 - c.A2;
            a.WriteU16(c.A0, (ushort)c.V0);
        }

        // The value is re-read so that a value below the target gains one step; after a
        // subtraction it is still at or above the target, so this branch is skipped. Example: 10
        // toward 30 by 8 stores 18 and returns 0, and 26 later snaps to 30 and returns 1.
        c.V0 = (uint)(short)a.ReadU16(c.A0);
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.A2 + c.V1;
        }
        else
        {
            c.V0 = c.A2 + c.V1;
            a.WriteU16(c.A0, (ushort)c.V0);
        }

        c.V0 = 0u;
        L0:
        c.SP += 16u;
    }

    /// <summary>
    /// Accelerates a position/velocity pair of halfwords at A0 and A0+2 toward the target A1, using
    /// A2 as the speed limit. Returns 1 in V0 on arrival and 0 otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B163C(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // The acceleration is A2 / 16 rounded toward zero: adding 15 before the arithmetic shift
        // rounds negative limits up, so -20 gives -1. A result of 0 becomes 1, so limits under 16
        // in magnitude still accelerate by 1.
        c.A2 <<= 16;
        c.A2 = (uint)((int)c.A2 >> 16);
        c.V0 = c.A2;
        c.T2 = c.A1;
        if ((int)c.A2 >= 0)
        {
            c.T1 = c.A0 + 2u;
        }
        else
        {
            c.T1 = c.A0 + 2u;
            c.V0 = c.A2 + 15u;
        }

        c.T0 = (uint)((int)c.V0 >> 4);
        if (c.T0 == 0u)
        {
            c.T0 = 1u;
        }

        c.V0 = a.ReadU16(c.A0);
        c.A3 = a.ReadU16(c.A0 + 2u);
        // The low 16 bits of the remaining distance set the direction. A positive distance drives
        // velocity toward +A2; a zero or negative one drives it toward -A2.
        c.V0 = c.A1 - c.V0;
        c.A1 = c.V0;
        c.V0 <<= 16;
        if ((int)c.V0 <= 0)
        {
            c.V0 = c.A3 << 16;
        }
        else
        {
            c.V0 = c.A3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // Velocity below the limit gains one acceleration step and velocity at or above it
            // loses one, so it hovers around the limit instead of running past it.
            c.V0 = (uint)((int)c.V0 < (int)c.A2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto L0;
            }

            c.A3 -= c.T0;
            goto L1;
        }

        c.V1 = c.A3 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        // For a non-positive distance, velocity above -A2 is reduced, and velocity at or below -A2
        // is raised.
        c.V0 = 0u - c.A2;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.A3 -= c.T0;
            goto L1;
        }

        L0:
        c.A3 += c.T0;
        L1:
        c.V1 = c.A1 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        if ((int)c.V1 < 0)
        {
            c.V1 = 0u - c.V1;
        }

        c.V0 = c.A3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }

        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V1 != 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            // With no overshoot, position advances by velocity and the new velocity is stored.
            // Example: position 0, velocity 0, target 100 and limit 64 give acceleration 4, so
            // position becomes 4 and velocity 4.
            c.V0 = 1u;
            c.V1 = a.ReadU16(c.A0);
            c.V0 = 0u;
            c.V1 = c.A3 + c.V1;
            a.WriteU16(c.A0, (ushort)c.V1);
            a.WriteU16(c.T1, (ushort)c.A3);
            return;
        }

        // On arrival, position is set to the target and velocity to the leftover distance.
        // Example: at 98 with velocity 4 toward 100, velocity becomes 8, the distance 2 is
        // smaller, so position becomes 100 and velocity 2.
        a.WriteU16(c.A0, (ushort)c.T2);
        a.WriteU16(c.T1, (ushort)c.A1);
    }

    /// <summary>
    /// Steps two axes of the record at A0 toward (A1, A2) by the fixed step A3. The first pass
    /// updates the halfwords at offsets 12 and 14 and the second those at 16 and 18; V0 is 1 only
    /// when both axes arrived on this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B171C(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // T6 flags any axis that still had to move. T7 is the step sign-extended for the distance
        // compare, and A3 is negated once for stores in the negative direction.
        c.T5 = c.A3;
        c.T6 = 0u;
        c.T1 = c.A0 + 12u;
        c.T3 = c.A0 + 14u;
        c.T4 = 0u;
        c.V0 = c.A3 << 16;
        c.T7 = (uint)((int)c.V0 >> 16);
        c.A3 = 0u - c.A3;
        while (true)
        {
            // Gives the runtime a chance to service interrupts once per axis pass.
            Interrupts.Poll(c, m);
            c.T0 = a.ReadU16(c.T1);
            c.V0 = c.A1 - c.T0;
            c.T2 = c.V0;
            c.V0 <<= 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            if ((int)c.V1 >= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                c.V0 = 0u - c.V0;
            }

            c.V0 = (uint)((int)c.V0 < (int)c.T7 ? 1 : 0);
            if (c.V0 != 0u)
            {
                // Within one step, the axis snaps to the target and stores the remaining distance
                // as its last move.
                a.WriteU16(c.T1, (ushort)c.A1);
                a.WriteU16(c.T3, (ushort)c.T2);
            }
            else
            {
                if ((int)c.V1 <= 0)
                {
                    c.V0 = c.T5 + c.T0;
                }
                else
                {
                    // Farther away, the axis moves a full step and stores +step or -step. Example:
                    // position 100, target 130 and step 8 give 108 and 8, and the call returns 0.
                    c.V0 = c.T5 + c.T0;
                    a.WriteU16(c.T1, (ushort)c.V0);
                    a.WriteU16(c.T3, (ushort)c.T5);
                    goto L0;
                }

                c.V0 = c.T0 - c.T5;
                a.WriteU16(c.T1, (ushort)c.V0);
                a.WriteU16(c.T3, (ushort)c.A3);
                L0:
                c.T6 |= 1u;
            }

            c.T1 = c.A0 + 16u;
            c.T3 = c.A0 + 18u;
            // Two passes only; the second pass uses A2 as its target.
            c.T4 += 1u;
            c.V0 = (uint)((int)c.T4 < 2 ? 1 : 0);
            if (c.V0 == 0u)
            {
                break;
            }

            c.A1 = c.A2;
        }

        c.A1 = c.A2;
        // T6 is 0 or 1, so XOR with 1 turns "some axis moved" into 0 and "both arrived" into 1.
        c.V0 = c.T6 ^ 1u;
    }

    /// <summary>
    /// Runs a sequence on the step byte at offset 36 of A0, passing in A1–A3: step 0 (-1024, 512,
    /// 24), step 1 (-1024, -64, 32), step 2 (-768, -64, 32). A nonzero V0 from the dispatched
    /// routine increments the step; steps of 3 or more do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B17BC(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 24u;
        // S0 holds the object across the dispatched call and RA is overwritten with that call's
        // return address, so both are saved in the frame and restored before returning.
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20u, c.RA);
        c.V1 = a.ReadU8(c.S0 + 36u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    c.A0 = c.S0;
                    goto L0;
                }

                c.A0 = c.S0;
                goto L4;
            }


            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.A0 = c.S0;
                goto L1;
            }

            c.A0 = c.S0;
            goto L4;
            L0:
            c.A1 = 4294966272u;
            c.A2 = 512u;
            c.A3 = 24u;
            goto L3;

        }

        c.A0 = c.S0;
        c.A1 = 4294966272u;
        goto L2;
        L1:
        c.A1 = 4294966528u;
        L2:
        c.A2 = 4294967232u;
        c.A3 = 32u;
        L3:
        c.RA = 2149259320u;
        Dispatcher.Call(c, m, 2149259036u);
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU8(c.S0 + 36u);
            c.V0 += 1u;
            a.WriteU8(c.S0 + 36u, (byte)c.V0);
        }

        L4:
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }

    /// <summary>
    /// Two-step sequence on the step byte at offset 36 of A0 that also nudges the shared signed
    /// halfword at offset 144. Step 0 passes (-64, 64, 28) and lowers the halfword by 12; step 1
    /// passes (-256, 768, 24) and raises it by 8. Steps of 2 or more do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B1864(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 40u;
        a.WriteU32(c.SP + 32u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 36u, c.RA);
        c.V1 = a.ReadU8(c.S0 + 36u);
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.A0 = c.S0;
                goto L0;
            }

            c.A0 = c.S0;
            goto L1;
        }

        c.A0 = c.S0;
        c.A1 = 4294967232u;
        c.A2 = 64u;
        c.A3 = 28u;
        c.RA = 2149259432u;
        Dispatcher.Call(c, m, 2149259036u);
        // Advancing the step does not skip the halfword adjustment below; it still runs in the
        // same call.
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU8(c.S0 + 36u);
            c.V0 += 1u;
            a.WriteU8(c.S0 + 36u, (byte)c.V0);
        }

        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.V0 = (uint)(short)a.ReadU16(c.A0 + 144u);
        c.V1 = c.V0;
        // The halfword is lowered only while it is -255 or more, so it settles between -256 and
        // -267. Example: -250 becomes -262, then stays.
        c.V0 = (uint)((int)c.V0 < -255 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = c.V1 - 12u;
            goto L1;
        }

        c.V0 = c.V1 - 12u;
        a.WriteU16(c.A0 + 144u, (ushort)c.V0);
        goto L1;
        L0:
        c.A1 = 4294967040u;
        c.A2 = 768u;
        c.A3 = 24u;
        c.RA = 2149259516u;
        Dispatcher.Call(c, m, 2149259036u);
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU8(c.S0 + 36u);
            c.V0 += 1u;
            a.WriteU8(c.S0 + 36u, (byte)c.V0);
        }

        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.V0 = (uint)(short)a.ReadU16(c.A0 + 144u);
        c.V1 = c.V0;
        // The halfword is raised only while below 256, so it stops between 256 and 263.
        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 + 8u;
        }
        else
        {
            c.V0 = c.V1 + 8u;
            a.WriteU16(c.A0 + 144u, (ushort)c.V0);
        }

        L1:
        c.RA = a.ReadU32(c.SP + 36u);
        c.S0 = a.ReadU32(c.SP + 32u);
        c.SP += 40u;
    }

    /// <summary>
    /// Same pattern as func_801B17BC with other arguments: step 0 passes (-512, 768, 24), step 1
    /// (0, 640, 28) and step 2 (128, 384, 24).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B1950(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20u, c.RA);
        c.V1 = a.ReadU8(c.S0 + 36u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    c.A0 = c.S0;
                    goto L0;
                }

                c.A0 = c.S0;
                goto L4;
            }


            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.A0 = c.S0;
                goto L1;
            }

            c.A0 = c.S0;
            goto L4;
            L0:
            c.A1 = 4294966784u;
            c.A2 = 768u;
            goto L2;

        }

        c.A0 = c.S0;
        c.A1 = 0u;
        c.A2 = 640u;
        c.A3 = 28u;
        goto L3;
        L1:
        c.A1 = 128u;
        c.A2 = 384u;
        // Steps 0 and 2 share the third argument 24; step 1 jumps past it with 28.
        L2:
        c.A3 = 24u;
        L3:
        c.RA = 2149259728u;
        Dispatcher.Call(c, m, 2149259036u);
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU8(c.S0 + 36u);
            c.V0 += 1u;
            a.WriteU8(c.S0 + 36u, (byte)c.V0);
        }

        L4:
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }

    /// <summary>
    /// Three-step sequence that also moves the shared halfword at offset 144. Step 0 passes (-128,
    /// 128, 28) and lowers it by 16; step 1 passes (-256, 0, 24) and leaves it unchanged; step 2
    /// passes (-640, -192, 20) and raises it by 16.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B19FC(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 40u;
        a.WriteU32(c.SP + 32u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 36u, c.RA);
        c.V1 = a.ReadU8(c.S0 + 36u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    c.A0 = c.S0;
                    goto L0;
                }

                c.A0 = c.S0;
                goto L2;
            }


            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.A0 = c.S0;
                goto L1;
            }

            c.A0 = c.S0;
            goto L2;
            L0:
            c.A1 = 4294967168u;
            c.A2 = 128u;
            c.A3 = 28u;
            c.RA = 2149259864u;
            Dispatcher.Call(c, m, 2149259036u);
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU8(c.S0 + 36u);
                c.V0 += 1u;
                a.WriteU8(c.S0 + 36u, (byte)c.V0);
            }

            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.V0 = (uint)(short)a.ReadU16(c.A0 + 144u);
            c.V1 = c.V0;
            // The halfword is lowered only while it is -255 or more, so it settles between -256
            // and -271.
            c.V0 = (uint)((int)c.V0 < -255 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = c.V1 - 16u;
                goto L2;
            }

            c.V0 = c.V1 - 16u;
            a.WriteU16(c.A0 + 144u, (ushort)c.V0);
            goto L2;


        }

        c.A0 = c.S0;
        c.A1 = 4294967040u;
        c.A2 = 0u;
        c.A3 = 24u;
        c.RA = 2149259952u;
        Dispatcher.Call(c, m, 2149259036u);
        // Step 1 only advances the step byte; the halfword is not touched.
        if (c.V0 == 0u)
        {
            goto L2;
        }

        c.V0 = a.ReadU8(c.S0 + 36u);
        c.V0 += 1u;
        a.WriteU8(c.S0 + 36u, (byte)c.V0);
        goto L2;
        L1:
        c.A1 = 4294966656u;
        c.A2 = 4294967104u;
        c.A3 = 20u;
        c.RA = 2149259996u;
        Dispatcher.Call(c, m, 2149259036u);
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU8(c.S0 + 36u);
            c.V0 += 1u;
            a.WriteU8(c.S0 + 36u, (byte)c.V0);
        }

        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.V0 = (uint)(short)a.ReadU16(c.A0 + 144u);
        c.V1 = c.V0;
        // The halfword is raised only while below 256, so it ends between 256 and 271.
        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 + 16u;
        }
        else
        {
            c.V0 = c.V1 + 16u;
            a.WriteU16(c.A0 + 144u, (ushort)c.V0);
        }

        L2:
        c.RA = a.ReadU32(c.SP + 36u);
        c.S0 = a.ReadU32(c.SP + 32u);
        c.SP += 40u;
    }

    /// <summary>
    /// Drives the object at A0 and its partner, the pointer at A0+24, through three steps, with one
    /// dispatched call for each per step, keyed by the object's step byte at offset 36. V0 is 1
    /// only from step 2 when the object's call reports nonzero; every other path returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B1B30(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        c.V0 = 1u;
        a.WriteU32(c.SP + 28u, c.RA);
        a.WriteU32(c.SP + 24u, c.S2);
        a.WriteU32(c.SP + 16u, c.S0);
        c.V1 = a.ReadU8(c.S1 + 36u);
        // S2 keeps the partner pointer and S0 the first call's result across the second dispatched
        // call. S0–S2 and RA are saved in the frame and restored at the end.
        c.S2 = a.ReadU32(c.S1 + 24u);
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    c.A0 = c.S1;
                    goto L0;
                }

                c.A0 = c.S1;
                c.V0 = 0u;
                goto L4;
            }


            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.A0 = c.S1;
                goto L2;
            }

            c.A0 = c.S1;
            c.V0 = 0u;
            goto L4;
            L0:
            c.A1 = 4294966912u;
            c.A2 = 0u;
            c.A3 = 32u;
            c.RA = 2149260184u;
            Dispatcher.Call(c, m, 2149259036u);
            c.S0 = c.V0;
            c.A0 = c.S2;
            c.A1 = 128u;
            c.A2 = 640u;
            c.A3 = 32u;
            c.RA = 2149260208u;
            Dispatcher.Call(c, m, 2149259036u);
            // Step 0 advances only when the two results add up to exactly 2.
            c.S0 += c.V0;
            c.V0 = 2u;
            if (c.S0 != c.V0)
            {
                c.V0 = 0u;
                goto L4;
            }

            c.V0 = 0u;
            goto L1;


        }

        // Step 1: the object gets (-512, -256, 64) and the partner (-256, 640, 64).
        c.A0 = c.S1;
        c.A1 = 4294966784u;
        c.A2 = 4294967040u;
        c.A3 = 64u;
        c.RA = 2149260252u;
        Dispatcher.Call(c, m, 2149259036u);
        c.S0 = c.V0;
        c.A0 = c.S2;
        c.A1 = 4294967040u;
        c.A2 = 640u;
        c.A3 = 64u;
        c.RA = 2149260276u;
        Dispatcher.Call(c, m, 2149259036u);
        // Step 1 advances on the object's own result alone; the partner's result is discarded.
        if (c.S0 == 0u)
        {
            c.V0 = 0u;
            goto L4;
        }

        c.V0 = 0u;
        L1:
        c.V0 = a.ReadU8(c.S1 + 36u);
        c.V0 += 1u;
        a.WriteU8(c.S1 + 36u, (byte)c.V0);
        goto L3;
        L2:
        c.A1 = 4294966656u;
        c.A2 = 4294966784u;
        c.A3 = 96u;
        c.RA = 2149260320u;
        Dispatcher.Call(c, m, 2149259036u);
        c.S0 = c.V0;
        c.A0 = c.S2;
        c.A1 = 4294966912u;
        c.A2 = 768u;
        c.A3 = 64u;
        c.RA = 2149260344u;
        Dispatcher.Call(c, m, 2149259036u);
        // Step 2 never increments the step byte; it reports the object's result as 1 or 0 instead.
        if (c.S0 != 0u)
        {
            c.V0 = 1u;
            goto L4;
        }

        c.V0 = 1u;
        L3:
        c.V0 = 0u;
        L4:
        c.RA = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP += 32u;
    }

    /// <summary>
    /// Accelerates the shared halfword at offset 144 toward -256 with limit 12 through
    /// func_801B163C. It then makes one dispatched call for the object at A0 with (-448, 640, 16)
    /// and one for its partner at A0+24 with (-896, 320, 16). Returns 1 in V0 only when the two
    /// results sum to exactly 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B1C60_bo0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 32u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.A1 = 4294967040u;
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.A2 = 12u;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = a.ReadU32(c.S0 + 24u);
        c.A0 += 144u;
        c.RA = 2149260432u;
        // func_801B163C treats offset 144 as the position and offset 146 as its velocity. Limit 12
        // gives an acceleration of 12 >> 4 = 0, raised to 1, and its arrival flag in V0 is
        // overwritten below.
        func_801B163C(c, m);
        c.A0 = c.S0;
        c.A1 = 4294966848u;
        c.A2 = 640u;
        c.A3 = 16u;
        c.RA = 2149260452u;
        Dispatcher.Call(c, m, 2149259036u);
        c.S0 = c.V0;
        c.A0 = c.S1;
        c.A1 = 4294966400u;
        c.A2 = 320u;
        c.A3 = 16u;
        c.RA = 2149260476u;
        Dispatcher.Call(c, m, 2149259036u);
        c.S0 += c.V0;
        // XOR with 2 followed by an unsigned compare below 1 yields 1 only when the sum was
        // exactly 2.
        c.S0 ^= 2u;
        c.V0 = (uint)(c.S0 < 1u ? 1 : 0);
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP += 32u;
    }

}
