/*
 * Updates a set of shared HUD counters and then rewrites fields in a chain of linked nodes, where
 * offset 0 of each node holds the pointer to the next one. A selector word read at offset -14524
 * from its base picks the path. A value of 5 only writes 8 into two node chains and returns.
 * Values 1, 2 and 3 set up or update ratio words at offsets 31084 to 31124 from one common base,
 * and each ratio word moves one unit per call toward its target. The fixed section then walks
 * eight consecutive nodes. They get rectangles, bar offsets, an animation frame, two digits, a
 * table-driven textured rectangle and a stepped sequence driven by the word at offset 31120.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled;

public static partial class SoTN_dra
{
    /// <summary>
    /// Uses a 56-byte stack frame and saves RA and S0 to S3 at SP+32 through SP+48. Every path ends
    /// at L7, which restores them. SP+16 to SP+24 hold the fifth to seventh arguments for the
    /// rectangle calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DrawRichterHudSubweapon_Impl(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is any other IMemory, so callers must pass a
        // PSMemory.
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 56u;
        c.A2 = 2147745792u;
        // A2 keeps the selector until it is reloaded. The init block at 116 later stores this copy
        // of the selector into offset 31124.
        c.A2 = mem.ReadU32(c.A2 - 14524u);
        c.V0 = 5u;
        mem.WriteU32(c.SP + 48u, c.RA);
        mem.WriteU32(c.SP + 44u, c.S3);
        mem.WriteU32(c.SP + 40u, c.S2);
        mem.WriteU32(c.SP + 36u, c.S1);
        // Both branches store S0 into its save slot, so L7 always restores a written value.
        if (c.A2 != c.V0)
        {
            mem.WriteU32(c.SP + 32u, c.S0);
        }
        else
        {
            mem.WriteU32(c.SP + 32u, c.S0);
            c.V0 = 2148728832u;
            c.V0 = mem.ReadU32(c.V0 + 31088u);
            // This shift-and-add sequence multiplies the index at offset 31088 by 52: 3x, then
            // 12x, then 13x, then 52x. For example, index 2 gives 104 bytes past base+28652, and
            // S1 points at that entry itself.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S1 = c.V1 + c.V0;
            if (c.S1 == 0u)
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                // Writes 8 into the halfword at +50 of the entry and of each node after it,
                // following the pointer at offset 0 until it reads zero. Interrupts.Poll runs once
                // per node.
                do
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                    c.S1 = mem.ReadU32(c.S1);
                }
                while (c.S1 != 0u);
            }
            // Does the same walk for the index at offset 31092 and then jumps to L7, so selector 5
            // changes nothing else.
            c.V0 = 2148728832u;
            c.V0 = mem.ReadU32(c.V0 + 31092u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S1 = c.V1 + c.V0;
            if (c.S1 == 0u)
            {
                c.V0 = 8u;
                goto L7;
            }
            c.V0 = 8u;
            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S1 = mem.ReadU32(c.S1);
                if (c.S1 == 0u)
                {
                    goto L7;
                }

                mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
            }
        }

        // Selector 1 runs this block only while offset 31124 is zero. It writes 1 there, so the
        // block runs once until something resets that word.
        c.V0 = 1u;
        if (c.A2 == c.V0)
        {
            c.A3 = 2148728832u;
            c.A3 = c.A3 + 31124u;
            c.V0 = mem.ReadU32(c.A3);
            if (c.V0 == 0u)
            {
                c.V1 = 2147942400u;
                // Sign-extends the halfword. The shifts build 100 times it: 3x, 24x, 25x, 100x.
                // For example, 40 gives 4000, and 4000 / 40 puts 100 in LO.
                c.V1 = (uint)(short)mem.ReadU16(c.V1 + 28374u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                // A zero halfword skips the division and calls Bios.Break instead. LO then keeps
                // whatever the registers already held.
                if (c.V1 != 0u)
                {
                    c.LO = c.V0 / c.V1;
                    c.HI = c.V0 % c.V1;
                }

                if (c.V1 == 0u)
                {
                    Bios.Break(c, m);
                }

                c.V0 = c.LO;
                // Seeds the state: offset 31116 gets 100, offset 31124 gets 1, offsets 31100 and
                // 31096 both get the halfword, and offset 31112 gets the quotient. The word at
                // 31656 of the second base is also copied into a word of a third base.
                c.A1 = 2148073472u;
                c.A1 = mem.ReadU32(c.A1 + 31656u);
                c.A0 = 100u;
                c.At = 2148728832u;
                mem.WriteU32(c.At + 31116u, c.A0);
                mem.WriteU32(c.A3, c.A2);
                c.At = 2148728832u;
                mem.WriteU32(c.At + 31100u, c.V1);
                c.At = 2148728832u;
                mem.WriteU32(c.At + 31096u, c.V1);
                c.At = 2148794368u;
                mem.WriteU32(c.At - 28664u, c.A1);
                c.At = 2148728832u;
                mem.WriteU32(c.At + 31112u, c.V0);
            }
        }

        c.A0 = 2147745792u;
        c.A0 = mem.ReadU32(c.A0 - 14524u);
        c.V0 = 2u;
        // Selector 2 moves offset 31124 from 1 to 2. It loads offsets 31100 and 31096 from the
        // halfword at 29314 instead of 28374.
        if (c.A0 != c.V0)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            c.A1 = 2148728832u;
            c.A1 = c.A1 + 31124u;
            c.V1 = mem.ReadU32(c.A1);
            if (c.V1 == c.V0)
            {
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 29314u);
                mem.WriteU32(c.A1, c.A0);
                c.At = 2148728832u;
                mem.WriteU32(c.At + 31100u, c.V0);
                c.At = 2148728832u;
                mem.WriteU32(c.At + 31096u, c.V0);
            }
        }

        // While offset 31124 is 100 the whole refresh of offset 31096 is skipped.
        c.V1 = 2148728832u;
        c.V1 = mem.ReadU32(c.V1 + 31124u);
        c.V0 = 100u;
        if (c.V1 == c.V0)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14524u);
            if (c.V1 != c.V0)
            {
                c.V0 = c.V1 - 2u;
            }
            else
            {
                // With selector 1, V0 becomes 1 - 2, which wraps to 0xFFFFFFFF. The unsigned test
                // at 179 then fails, so offset 31096 keeps the value from the halfword at 28374.
                c.V0 = c.V1 - 2u;
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 28374u);
                c.At = 2148728832u;
                mem.WriteU32(c.At + 31096u, c.V0);
                c.V0 = c.V1 - 2u;
            }

            // The unsigned test selector - 2 < 2 is true only for 2 and 3. Selector 0 or 1 wraps
            // to a large value.
            c.V0 = ((c.V0 < 2u) ? 1u : 0u);
            if (c.V0 != 0u)
            {
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 29314u);
                c.At = 2148728832u;
                mem.WriteU32(c.At + 31096u, c.V0);
            }

            c.V0 = 2148728832u;
            c.V0 = mem.ReadU32(c.V0 + 31096u);
            // Clamps offset 31096 at zero when it reads as a negative signed value.
            if ((int)c.V0 < 0)
            {
                c.At = 2148728832u;
                mem.WriteU32(c.At + 31096u, 0u);
            }
        }

        // Offset 31084 steps one unit toward the limit at offset 31648 of the second base, using
        // unsigned compares. For example, 3 with a limit of 5 becomes 4, and 7 with a limit of 5
        // becomes 6.
        c.A0 = 2148728832u;
        c.A0 = c.A0 + 31084u;
        c.V1 = mem.ReadU32(c.A0);
        c.A1 = 2148073472u;
        c.A1 = mem.ReadU32(c.A1 + 31648u);
        c.V0 = ((c.V1 < c.A1) ? 1u : 0u);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 + 1u;
        }
        else
        {
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.A0, c.V0);
            c.V0 = 1u;
            c.At = 2148794368u;
            // The word at offset -26628 of the third base is set to 1 only when the counter rises.
            // The counter is reread so the down-step test sees the new value.
            mem.WriteU32(c.At - 26628u, c.V0);
            c.V1 = mem.ReadU32(c.A0);
        }

        c.V0 = ((c.A1 < c.V1) ? 1u : 0u);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 - 1u;
        }
        else
        {
            c.V0 = c.V1 - 1u;
            mem.WriteU32(c.A0, c.V0);
        }

        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 14524u);
        c.V0 = 1u;
        // For selector 1 the target is offset 31096 × 100 / offset 31100, and offset 31112 moves
        // one unit toward it. For example, 20 and 40 give a target of 50, so 48 becomes 49.
        if (c.V1 == c.V0)
        {
            c.V1 = 2148728832u;
            c.V1 = mem.ReadU32(c.V1 + 31096u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.V1;
            c.V1 = 2148728832u;
            c.V1 = mem.ReadU32(c.V1 + 31100u);
            c.V0 = c.V0 << 2;
            if (c.V1 != 0u)
            {
                c.LO = c.V0 / c.V1;
                c.HI = c.V0 % c.V1;
            }

            // A zero divisor calls Bios.Break in place of the division, as at 99.
            if (c.V1 == 0u)
            {
                Bios.Break(c, m);
            }

            c.A0 = c.LO;
            c.V1 = 2148728832u;
            c.V1 = mem.ReadU32(c.V1 + 31112u);
            c.V0 = ((c.V1 < c.A0) ? 1u : 0u);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 + 1u;
            }
            else
            {
                c.V0 = c.V1 + 1u;
                c.At = 2148728832u;
                mem.WriteU32(c.At + 31112u, c.V0);
                c.V1 = 2148728832u;
                c.V1 = mem.ReadU32(c.V1 + 31112u);
            }

            c.V0 = ((c.A0 < c.V1) ? 1u : 0u);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 - 1u;
            }
            else
            {
                c.V0 = c.V1 - 1u;
                c.At = 2148728832u;
                mem.WriteU32(c.At + 31112u, c.V0);
            }
        }

        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14524u);
        c.V0 = c.V0 - 2u;
        c.V0 = ((c.V0 < 2u) ? 1u : 0u);
        // For selector 2 or 3, offset 31112 counts down by one per call and stops at 0.
        if (c.V0 != 0u)
        {
            c.V1 = 2148728832u;
            c.V1 = c.V1 + 31112u;
            c.V0 = mem.ReadU32(c.V1);
            if (c.V0 == 0u)
            {
                c.V0 = c.V0 - 1u;
            }
            else
            {
                c.V0 = c.V0 - 1u;
                mem.WriteU32(c.V1, c.V0);
            }

            // Uses the same ratio as at 231, but here it moves offset 31116 one unit toward the
            // target.
            c.V1 = 2148728832u;
            c.V1 = mem.ReadU32(c.V1 + 31096u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.V1;
            c.V1 = 2148728832u;
            c.V1 = mem.ReadU32(c.V1 + 31100u);
            c.V0 = c.V0 << 2;
            if (c.V1 != 0u)
            {
                c.LO = c.V0 / c.V1;
                c.HI = c.V0 % c.V1;
            }

            if (c.V1 == 0u)
            {
                Bios.Break(c, m);
            }

            c.A0 = c.LO;
            c.V1 = 2148728832u;
            c.V1 = mem.ReadU32(c.V1 + 31116u);
            c.V0 = ((c.V1 < c.A0) ? 1u : 0u);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 + 1u;
            }
            else
            {
                c.V0 = c.V1 + 1u;
                c.At = 2148728832u;
                mem.WriteU32(c.At + 31116u, c.V0);
                c.V1 = 2148728832u;
                c.V1 = mem.ReadU32(c.V1 + 31116u);
            }

            c.V0 = ((c.A0 < c.V1) ? 1u : 0u);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 - 1u;
            }
            else
            {
                c.V0 = c.V1 - 1u;
                c.At = 2148728832u;
                mem.WriteU32(c.At + 31116u, c.V0);
            }
        }

        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14524u);
        // Any nonzero selector drains offset 31104 by one per call down to 0. A2 is 22 on both
        // paths for the call at 393.
        if (c.V0 == 0u)
        {
            c.A2 = 22u;
        }
        else
        {
            c.A2 = 22u;
            c.V1 = 2148728832u;
            c.V1 = c.V1 + 31104u;
            c.V0 = mem.ReadU32(c.V1);
            if (c.V0 == 0u)
            {
                c.V0 = c.V0 - 1u;
            }
            else
            {
                c.V0 = c.V0 - 1u;
                mem.WriteU32(c.V1, c.V0);
            }
        }

        // Offset 31104 shifts the A1 argument of this rectangle and of the later ones at 599 and
        // 673 (+216, +228, +236).
        c.A3 = 32u;
        c.A1 = 2148728832u;
        c.A1 = mem.ReadU32(c.A1 + 31104u);
        c.V1 = 2148728832u;
        c.V1 = mem.ReadU32(c.V1 + 31088u);
        c.A1 = c.A1 + 216u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u;
        c.At = c.At + c.V0;
        // Reads the next pointer stored in the entry, not the entry address. S1 is therefore the
        // first node after the entry, and the later sections advance from here.
        c.S1 = mem.ReadU32(c.At + 28652u);
        c.V0 = 96u;
        mem.WriteU32(c.SP + 16u, c.V0);
        c.A0 = c.S1;
        c.RA = 2148536164u;
        SoTN_dra.SetPrimRect_dra(c, m);
        // S0 is set to the array base before the test, so the loop at 430 can add the offset at
        // 31092 to it.
        c.S0 = 2148007936u;
        c.S0 = c.S0 + 28652u;
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 14524u);
        c.V0 = 3u;
        // Runs only for selector 3 with offset 31116 at zero. Offset 31120 in 1..50 jumps straight
        // to L1. A value of 0 or 51 and up runs the node walk.
        if (c.V1 == c.V0)
        {
            c.V0 = 2148728832u;
            c.V0 = mem.ReadU32(c.V0 + 31116u);
            if (c.V0 == 0u)
            {
                c.V0 = 2148728832u;
                c.V0 = mem.ReadU32(c.V0 + 31120u);
                if (c.V0 == 0u)
                {
                    c.V0 = ((c.V0 < 51u) ? 1u : 0u);
                }
                else
                {
                    c.V0 = ((c.V0 < 51u) ? 1u : 0u);
                    if (c.V0 != 0u)
                    {
                        goto L1;
                    }
                }

                // Writes 8 to +50 of the head node, then walks the chain from the entry address
                // for offset 31092. Each visited node gets 8196 at +50.
                c.V0 = 8u;
                mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                c.V1 = 2148728832u;
                c.V1 = mem.ReadU32(c.V1 + 31092u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.V0 + c.S0;
                if (c.S0 != 0u)
                {
                    c.S3 = 8196u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        // A nonzero byte at +31 marks a node as finished and skips it. While the
                        // byte at +19 is nonzero, it is decremented once per call and the node's
                        // other fields stay unchanged.
                        c.V0 = mem.ReadU8(c.S0 + 31u);
                        if (c.V0 == 0u)
                        {
                            c.V0 = mem.ReadU8(c.S0 + 19u);
                            if (c.V0 == 0u)
                            {
                                mem.WriteU16(c.S0 + 50u, (ushort)c.S3);
                            }
                            else
                            {
                                mem.WriteU16(c.S0 + 50u, (ushort)c.S3);
                                c.V0 = mem.ReadU8(c.S0 + 19u);
                                c.V0 = c.V0 - 1u;
                                mem.WriteU8(c.S0 + 19u, (byte)c.V0);
                                goto L0;
                            }

                            c.RA = 2148536356u;
                            // Adds rand() & 1 (0 or 1) to +10 and +22. It then adds (rand() & 3) +
                            // 1 (1 to 4) to +34 and +46, so +34 only grows.
                            SoTN_main.rand(c, m);
                            c.A0 = c.V0 & 1u;
                            c.V0 = mem.ReadU16(c.S0 + 10u);
                            c.V1 = mem.ReadU16(c.S0 + 22u);
                            c.V0 = c.V0 + c.A0;
                            c.V1 = c.V1 + c.A0;
                            mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
                            c.RA = 2148536388u;
                            SoTN_main.rand(c, m);
                            c.V0 = c.V0 & 3u;
                            c.A0 = c.V0 + 1u;
                            c.V1 = mem.ReadU16(c.S0 + 34u);
                            c.V0 = mem.ReadU16(c.S0 + 46u);
                            c.A1 = mem.ReadU8(c.S0 + 28u);
                            mem.WriteU16(c.S0 + 50u, (ushort)c.S3);
                            c.V1 = c.V1 + c.A0;
                            c.V0 = c.V0 + c.A0;
                            mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
                            // When the byte at +28 is at least 3, DRA_SetPrimVertexGrey is called
                            // with that byte minus 3 and A2 set to 2, then 3. Smaller values skip
                            // the calls, so the subtraction never wraps.
                            c.V0 = ((c.A1 < 3u) ? 1u : 0u);
                            if (c.V0 != 0u)
                            {
                                mem.WriteU16(c.S0 + 34u, (ushort)c.V1);
                            }
                            else
                            {
                                mem.WriteU16(c.S0 + 34u, (ushort)c.V1);
                                c.S2 = c.A1 - 3u;
                                c.A0 = c.S0;
                                c.A1 = c.S2;
                                c.A2 = 2u;
                                c.RA = 2148536456u;
                                SoTN_dra.DRA_SetPrimVertexGrey(c, m);
                                c.A0 = c.S0;
                                c.A1 = c.S2;
                                c.A2 = 3u;
                                c.RA = 2148536472u;
                                SoTN_dra.DRA_SetPrimVertexGrey(c, m);
                            }

                            // The signed +34 value picks what +50 gets, and each later threshold
                            // overwrites the earlier one. From 256 it gets 8213, from 384 it gets
                            // 8309, and from 512 it gets 8 and the node is marked finished. For
                            // example, 400 ends with 8309.
                            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 34u);
                            c.V0 = (((int)c.V0 < 256) ? 1u : 0u);
                            if (c.V0 != 0u)
                            {
                                c.V0 = 8213u;
                            }
                            else
                            {
                                c.V0 = 8213u;
                                c.V1 = mem.ReadU8(c.S0 + 4u);
                                if (c.V1 == 0u)
                                {
                                    mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                }
                                else
                                {
                                    mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                    c.A0 = c.S0;
                                    c.V0 = mem.ReadU8(c.S0 + 4u);
                                    c.A2 = 0u;
                                    c.S2 = c.V0 & 255u;
                                    c.A1 = c.S2;
                                    // Adding 255 and storing a byte decrements a nonzero +4 value.
                                    // S2 keeps the old value for both DRA_SetPrimVertexGrey calls,
                                    // with A2 set to 0 and 1.
                                    c.V0 = c.V0 + 255u;
                                    mem.WriteU8(c.S0 + 4u, (byte)c.V0);
                                    c.RA = 2148536540u;
                                    SoTN_dra.DRA_SetPrimVertexGrey(c, m);
                                    c.A0 = c.S0;
                                    c.A1 = c.S2;
                                    c.A2 = 1u;
                                    c.RA = 2148536556u;
                                    SoTN_dra.DRA_SetPrimVertexGrey(c, m);
                                }

                                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 34u);
                                c.V0 = (((int)c.V0 < 384) ? 1u : 0u);
                                if (c.V0 != 0u)
                                {
                                    c.V0 = 8309u;
                                }
                                else
                                {
                                    c.V0 = 8309u;
                                    mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                }
                            }

                            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 34u);
                            c.V0 = (((int)c.V0 < 512) ? 1u : 0u);
                            if (c.V0 != 0u)
                            {
                                c.V0 = 8u;
                            }
                            else
                            {
                                c.V0 = 8u;
                                mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                c.V0 = 1u;
                                mem.WriteU8(c.S0 + 31u, (byte)c.V0);
                            }
                        }

                    // Skipped, delayed and processed nodes all reach this line and follow the next
                    // pointer.
                    L0:
                        c.S0 = mem.ReadU32(c.S0);
                    }
                    while (c.S0 != 0u);
                }
            }
        }

    L1:
        c.A0 = 2148728832u;
        c.A0 = mem.ReadU32(c.A0 + 31084u);
        c.V1 = 2148073472u;
        c.V1 = mem.ReadU32(c.V1 + 31652u);
        // The shifts build 91 times offset 31084: 3x, 24x, 23x, 92x, 91x. It is divided by the
        // word at offset 31652 of the second base. For example, 50 and 100 give 45.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 - c.A0;
        if (c.V1 != 0u)
        {
            c.LO = c.V0 / c.V1;
            c.HI = c.V0 % c.V1;
        }

        if (c.V1 == 0u)
        {
            Bios.Break(c, m);
        }

        c.A0 = c.LO;
        // S1 moves forward one node per section in a fixed order. Adding or removing a node would
        // shift every later section onto the wrong node.
        c.S1 = mem.ReadU32(c.S1);
        c.A2 = 112u;
        c.V0 = mem.ReadU16(c.S1 + 34u);
        c.A3 = 9u;
        c.V0 = c.V0 - c.A0;
        // The node's +10 and +22 both become its +34 value minus the scaled quotient.
        mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
        mem.WriteU16(c.S1 + 10u, (ushort)c.V0);
        c.S1 = mem.ReadU32(c.S1);
        c.A1 = 2148728832u;
        c.A1 = mem.ReadU32(c.A1 + 31104u);
        c.V0 = 3u;
        // The third node gets a rectangle with A1 set to offset 31104 + 228, A2 112, A3 9 and the
        // stack argument 3.
        mem.WriteU32(c.SP + 16u, c.V0);
        c.A0 = c.S1;
        c.A1 = c.A1 + 228u;
        c.RA = 2148536748u;
        SoTN_dra.SetPrimRect_dra(c, m);
        c.A0 = 1374355456u;
        c.V1 = 2148728832u;
        c.V1 = mem.ReadU32(c.V1 + 31112u);
        // Taking the high word of the product with this constant and shifting right by 5 divides
        // an unsigned value by 100. For example, offset 31112 = 100 gives 9100, and that yields
        // 91.
        c.A0 = c.A0 | 34079u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 - c.V1;
        ulong product1 = (ulong)c.V0 * (ulong)c.A0;
        c.LO = (uint)product1;
        c.HI = (uint)(product1 >> 32);
        c.V0 = c.HI;
        c.A0 = c.V0 >> 5;
        if ((int)c.A0 < 0)
        {
            c.A0 = 0u;
        }

        c.V0 = mem.ReadU16(c.S1 + 34u);
        c.V1 = mem.ReadU8(c.S1 + 31u);
        c.V0 = c.V0 - c.A0;
        mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
        mem.WriteU16(c.S1 + 10u, (ushort)c.V0);
        // The byte at +31 counts down once per call. When it reaches zero, the byte at +19
        // advances through 0 to 8 and wraps at 9. The countdown reloads with 1 for selector 2 and
        // 4 otherwise, and +14 becomes frame + 259 (259 to 267).
        c.V0 = c.V1 + 255u;
        if (c.V1 != 0u)
        {
            mem.WriteU8(c.S1 + 31u, (byte)c.V0);
        }
        else
        {
            mem.WriteU8(c.S1 + 31u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 19u);
            c.V0 = c.V0 + 1u;
            mem.WriteU8(c.S1 + 19u, (byte)c.V0);
            c.V1 = mem.ReadU8(c.S1 + 19u);
            c.V0 = 9u;
            // With a reload of 4 the frame advances every 5 calls (4, 3, 2, 1, 0). With a reload
            // of 1 it advances every 2 calls.
            if (c.V1 == c.V0)
            {
                mem.WriteU8(c.S1 + 19u, (byte)0);
            }

            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14524u);
            c.V0 = 2u;
            if (c.V1 != c.V0)
            {
                c.V0 = 4u;
            }
            else
            {
                c.V0 = 4u;
                c.V0 = 1u;
            }

            mem.WriteU8(c.S1 + 31u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 19u);
            c.V0 = c.V0 + 259u;
            mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
        }

        c.A2 = 112u;
        c.A3 = 9u;
        c.S2 = mem.ReadU16(c.S1 + 14u);
        c.S1 = mem.ReadU32(c.S1);
        c.A1 = 2148728832u;
        c.A1 = mem.ReadU32(c.A1 + 31104u);
        c.V0 = 3u;
        mem.WriteU32(c.SP + 16u, c.V0);
        c.A0 = c.S1;
        c.A1 = c.A1 + 236u;
        c.RA = 2148536968u;
        SoTN_dra.SetPrimRect_dra(c, m);
        c.A0 = 1374355456u;
        c.V1 = 2148728832u;
        c.V1 = mem.ReadU32(c.V1 + 31116u);
        c.A0 = c.A0 | 34079u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 - c.V1;
        ulong product2 = (ulong)c.V0 * (ulong)c.A0;
        c.LO = (uint)product2;
        c.HI = (uint)(product2 >> 32);
        c.V0 = c.HI;
        c.A0 = c.V0 >> 5;
        // This is the same division by 100 as at 605, applied to offset 31116. The result is
        // capped at 91, so 120 gives 109, which is clamped to 91.
        c.V0 = (((int)c.A0 < 92) ? 1u : 0u);
        if (c.V0 != 0u)
        {
            c.A2 = 1717960704u;
        }
        else
        {
            c.A2 = 1717960704u;
            c.A0 = 91u;
        }

        c.V0 = mem.ReadU16(c.S1 + 34u);
        mem.WriteU16(c.S1 + 14u, (ushort)c.S2);
        c.V0 = c.V0 - c.A0;
        c.A0 = 2148073472u;
        c.A0 = c.A0 + 31656u;
        mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
        mem.WriteU16(c.S1 + 10u, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.A0);
        // A2 forms a constant that, with a signed high multiply, a shift right by 2 and the
        // sign-bit subtraction, divides by 10 rounding toward zero. The word at offset 31656 is
        // reread before each of the four uses.
        c.A2 = c.A2 | 26215u;
        long tensProduct1 = (long)(int)c.V1 * (long)(int)c.A2;
        c.LO = (uint)tensProduct1;
        c.HI = (uint)(tensProduct1 >> 32);
        c.A1 = 96u;
        c.S1 = mem.ReadU32(c.S1);
        c.V1 = (uint)((int)c.V1 >> 31);
        // In the fifth node, the bytes at +12 and +36 get quotient × 8, and the bytes at +24 and
        // +48 get quotient × 8 + 8. For example, 37 gives 24 and 32. Only the low 8 bits are
        // stored, and 123 gives 96 and 104.
        mem.WriteU8(c.S1 + 13u, (byte)c.A1);
        c.V0 = c.HI;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 3;
        mem.WriteU8(c.S1 + 12u, (byte)c.V0);
        c.V1 = mem.ReadU32(c.A0);
        long tensProduct2 = (long)(int)c.V1 * (long)(int)c.A2;
        c.LO = (uint)tensProduct2;
        c.HI = (uint)(tensProduct2 >> 32);
        mem.WriteU8(c.S1 + 25u, (byte)c.A1);
        c.V1 = (uint)((int)c.V1 >> 31);
        c.V0 = c.HI;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + 8u;
        mem.WriteU8(c.S1 + 24u, (byte)c.V0);
        c.V1 = mem.ReadU32(c.A0);
        long tensProduct3 = (long)(int)c.V1 * (long)(int)c.A2;
        c.LO = (uint)tensProduct3;
        c.HI = (uint)(tensProduct3 >> 32);
        c.A1 = 104u;
        mem.WriteU8(c.S1 + 37u, (byte)c.A1);
        c.V1 = (uint)((int)c.V1 >> 31);
        c.V0 = c.HI;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 3;
        mem.WriteU8(c.S1 + 36u, (byte)c.V0);
        c.V1 = mem.ReadU32(c.A0);
        long tensProduct4 = (long)(int)c.V1 * (long)(int)c.A2;
        c.LO = (uint)tensProduct4;
        c.HI = (uint)(tensProduct4 >> 32);
        mem.WriteU8(c.S1 + 49u, (byte)c.A1);
        c.V1 = (uint)((int)c.V1 >> 31);
        c.V0 = c.HI;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + 8u;
        mem.WriteU8(c.S1 + 48u, (byte)c.V0);
        // The fifth node's +14 gets 256 only when bit 2097152 of one word is set and bit 2 of
        // another is clear. Otherwise it gets 259.
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 + 12076u);
        c.V1 = 2097152u;
        c.V0 = c.V0 & c.V1;
        if (c.V0 == 0u)
        {
            c.V0 = 259u;
        }
        else
        {
            c.V0 = 259u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 13928u);
            c.V0 = c.V0 & 2u;
            if (c.V0 != 0u)
            {
                c.V0 = 259u;
            }
            else
            {
                c.V0 = 259u;
                c.V0 = 256u;
            }
        }

        mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
        c.A3 = 1717960704u;
        c.A1 = 2148073472u;
        c.A1 = c.A1 + 31656u;
        c.A0 = mem.ReadU32(c.A1);
        c.A3 = c.A3 | 26215u;
        long onesProduct1 = (long)(int)c.A0 * (long)(int)c.A3;
        c.LO = (uint)onesProduct1;
        c.HI = (uint)(onesProduct1 >> 32);
        c.S0 = c.S1;
        c.A2 = 96u;
        c.S1 = mem.ReadU32(c.S1);
        c.V0 = (uint)((int)c.A0 >> 31);
        mem.WriteU8(c.S1 + 13u, (byte)c.A2);
        c.V1 = c.HI;
        c.V1 = (uint)((int)c.V1 >> 2);
        c.V1 = c.V1 - c.V0;
        // Computes the remainder as value minus 10 × quotient (q×4 + q, then ×2). For example, 37
        // gives 7, so the sixth node's bytes get 56 and 64 in the same layout as the fifth node's.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 1;
        c.A0 = c.A0 - c.V0;
        c.A0 = c.A0 << 3;
        mem.WriteU8(c.S1 + 12u, (byte)c.A0);
        c.A0 = mem.ReadU32(c.A1);
        long onesProduct2 = (long)(int)c.A0 * (long)(int)c.A3;
        c.LO = (uint)onesProduct2;
        c.HI = (uint)(onesProduct2 >> 32);
        mem.WriteU8(c.S1 + 25u, (byte)c.A2);
        c.V0 = (uint)((int)c.A0 >> 31);
        c.V1 = c.HI;
        c.V1 = (uint)((int)c.V1 >> 2);
        c.V1 = c.V1 - c.V0;
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 1;
        c.A0 = c.A0 - c.V0;
        c.A0 = c.A0 << 3;
        c.A0 = c.A0 + 8u;
        mem.WriteU8(c.S1 + 24u, (byte)c.A0);
        c.A0 = mem.ReadU32(c.A1);
        long onesProduct3 = (long)(int)c.A0 * (long)(int)c.A3;
        c.LO = (uint)onesProduct3;
        c.HI = (uint)(onesProduct3 >> 32);
        c.A2 = 104u;
        mem.WriteU8(c.S1 + 37u, (byte)c.A2);
        c.V0 = (uint)((int)c.A0 >> 31);
        c.V1 = c.HI;
        c.V1 = (uint)((int)c.V1 >> 2);
        c.V1 = c.V1 - c.V0;
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 1;
        c.A0 = c.A0 - c.V0;
        c.A0 = c.A0 << 3;
        mem.WriteU8(c.S1 + 36u, (byte)c.A0);
        c.A0 = mem.ReadU32(c.A1);
        long onesProduct4 = (long)(int)c.A0 * (long)(int)c.A3;
        c.LO = (uint)onesProduct4;
        c.HI = (uint)(onesProduct4 >> 32);
        mem.WriteU8(c.S1 + 49u, (byte)c.A2);
        c.V0 = (uint)((int)c.A0 >> 31);
        c.V1 = c.HI;
        c.V1 = (uint)((int)c.V1 >> 2);
        c.V1 = c.V1 - c.V0;
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 1;
        c.A0 = c.A0 - c.V0;
        c.A0 = c.A0 << 3;
        c.A0 = c.A0 + 8u;
        mem.WriteU8(c.S1 + 48u, (byte)c.A0);
        // The sixth node copies +14 and +50 from the fifth node, which S0 still points at.
        c.V0 = mem.ReadU16(c.S0 + 14u);
        mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 50u);
        mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
        c.S0 = 2148073472u;
        c.S0 = mem.ReadU32(c.S0 + 31740u);
        c.S1 = mem.ReadU32(c.S1);
        // A zero word at offset 31740 skips the table and writes 8 into the seventh node's +50
        // through L2.
        if (c.S0 != 0u)
        {
            c.S0 = c.S0 - 1u;
        }
        else
        {
            c.S0 = c.S0 - 1u;
            c.V0 = 8u;
            goto L2;
        }

        // A nonzero value n selects a 32-byte record at the table base + (n - 1) × 32. For
        // example, n = 3 selects the record 64 bytes in.
        c.S0 = c.S0 << 5;
        c.V0 = 2148139008u;
        c.V0 = c.V0 + 12308u;
        c.S0 = c.S0 + c.V0;
        c.V0 = mem.ReadU32(c.S0 + 12u);
        c.A1 = mem.ReadU32(c.S0);
        c.A2 = mem.ReadU32(c.S0 + 4u);
        mem.WriteU32(c.SP + 16u, c.V0);
        c.V0 = mem.ReadU32(c.S0 + 16u);
        c.A0 = c.S1;
        mem.WriteU32(c.SP + 20u, c.V0);
        c.V0 = mem.ReadU32(c.S0 + 20u);
        c.A1 = c.A1 + 2u;
        mem.WriteU32(c.SP + 24u, c.V0);
        c.A3 = mem.ReadU32(c.S0 + 8u);
        c.A2 = c.A2 + 22u;
        c.RA = 2148537680u;
        // The record supplies A1 (+2), A2 (+22), A3 and the three stack arguments. It also
        // supplies the halfwords written to +26 and +14.
        SoTN_dra.SetTexturedPrimRect_dra(c, m);
        c.V0 = mem.ReadU16(c.S0 + 24u);
        mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S0 + 28u);
        c.V0 = 8192u;
        mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
        mem.WriteU16(c.S1 + 14u, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S1 + 14u);
        c.V0 = 383u;
        // +50 gets 8192, and is then replaced by 8209 when the copied +14 equals 383.
        if (c.V1 != c.V0)
        {
            c.V0 = 8209u;
            goto L3;
        }

        c.V0 = 8209u;
    L2:
        mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
    L3:
        c.S0 = 2148728832u;
        c.S0 = c.S0 + 31120u;
        c.V1 = mem.ReadU32(c.S0);
        c.S1 = mem.ReadU32(c.S1);
        if (c.V1 == 0u)
        {
            c.V0 = ((c.V1 < 9u) ? 1u : 0u);
        }
        else
        {
            c.V0 = ((c.V1 < 9u) ? 1u : 0u);
            if (c.V0 == 0u)
            {
                c.V0 = 9u;
            }
            else
            {
                c.V0 = 9u;
                // Steps 1 to 8 set +14 to step + 258, giving 259 to 266.
                c.V0 = mem.ReadU16(c.S0);
                c.V0 = c.V0 + 258u;
                mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
                goto L5;
            }

            if (c.V1 != c.V0)
            {
                c.V0 = 10u;
            }
            else
            {
                // Steps 9 to 12 each draw a fixed textured rectangle, and only steps 9 and 12 also
                // set +14 (259 and 274). Steps 59, 60 and 61 repeat the arguments of steps 11, 10
                // and 9.
                c.V0 = 10u;
                c.A0 = c.S1;
                c.A1 = 33u;
                c.A2 = 24u;
                c.A3 = 64u;
                c.V0 = 16u;
                mem.WriteU32(c.SP + 16u, c.V0);
                c.V0 = 64u;
                mem.WriteU32(c.SP + 20u, c.V0);
                mem.WriteU32(c.SP + 24u, 0u);
                c.RA = 2148537828u;
                SoTN_dra.SetTexturedPrimRect_dra(c, m);
                c.V0 = 259u;
                mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
                goto L5;
            }

            if (c.V1 != c.V0)
            {
                c.V0 = 11u;
            }
            else
            {
                c.V0 = 11u;
                c.A0 = c.S1;
                c.A1 = 33u;
                c.A2 = 28u;
                c.A3 = 64u;
                c.V0 = 8u;
                mem.WriteU32(c.SP + 16u, c.V0);
                c.V0 = 64u;
                mem.WriteU32(c.SP + 20u, c.V0);
                c.V0 = 16u;
                mem.WriteU32(c.SP + 24u, c.V0);
                c.RA = 2148537892u;
                SoTN_dra.SetTexturedPrimRect_dra(c, m);
                goto L5;
            }

            if (c.V1 != c.V0)
            {
                c.V0 = 12u;
            }
            else
            {
                c.V0 = 12u;
                c.A0 = c.S1;
                c.A1 = 33u;
                c.A2 = 24u;
                c.A3 = 64u;
                c.V0 = 16u;
                mem.WriteU32(c.SP + 16u, c.V0);
                c.V0 = 64u;
                mem.WriteU32(c.SP + 20u, c.V0);
                c.V0 = 24u;
                mem.WriteU32(c.SP + 24u, c.V0);
                c.RA = 2148537952u;
                SoTN_dra.SetTexturedPrimRect_dra(c, m);
                goto L5;
            }

            if (c.V1 != c.V0)
            {
                c.V0 = c.V1 - 13u;
            }
            else
            {
                c.V0 = c.V1 - 13u;
                c.A0 = c.S1;
                c.A1 = 33u;
                c.A2 = 20u;
                c.A3 = 64u;
                c.V0 = 24u;
                mem.WriteU32(c.SP + 16u, c.V0);
                c.V0 = 64u;
                mem.WriteU32(c.SP + 20u, c.V0);
                mem.WriteU32(c.SP + 24u, c.V0);
                c.RA = 2148538008u;
                SoTN_dra.SetTexturedPrimRect_dra(c, m);
                c.V0 = 274u;
                mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
                goto L5;
            }

            // The unsigned step - 13 < 8 test covers steps 13 to 20. L4 sets +14 to 287 - step, so
            // 13 gives 274 and 20 gives 267.
            c.V0 = ((c.V0 < 8u) ? 1u : 0u);
            if (c.V0 == 0u)
            {
                c.V0 = 21u;
            }
            else
            {
                c.V0 = 21u;
                c.V0 = mem.ReadU16(c.S0);
                c.V1 = 287u;
                goto L4;
            }

            // Step 21 returns without incrementing, so the sequence stays at 21 until offset 31120
            // is changed by other code.
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 - 51u;
                goto L7;
            }

            c.V0 = c.V1 - 51u;
            // The unsigned step - 51 < 8 test covers only 51 to 58. Steps 22 to 50 and above 71
            // fail every compare and leave the step unchanged.
            c.V0 = ((c.V0 < 8u) ? 1u : 0u);
            if (c.V0 == 0u)
            {
                c.V0 = 59u;
            }
            else
            {
                c.V0 = 59u;
                c.V0 = mem.ReadU16(c.S0);
                // Steps 51 to 58 set +14 to step + 216, giving 267 to 274.
                c.V0 = c.V0 + 216u;
                mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
                goto L5;
            }

            if (c.V1 != c.V0)
            {
                c.V0 = 60u;
            }
            else
            {
                c.V0 = 60u;
                c.A0 = c.S1;
                c.A1 = 33u;
                c.A2 = 24u;
                c.A3 = 64u;
                c.V0 = 16u;
                mem.WriteU32(c.SP + 16u, c.V0);
                c.V0 = 64u;
                mem.WriteU32(c.SP + 20u, c.V0);
                c.V0 = 24u;
                mem.WriteU32(c.SP + 24u, c.V0);
                c.RA = 2148538136u;
                SoTN_dra.SetTexturedPrimRect_dra(c, m);
                c.V0 = 259u;
                mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
                goto L5;
            }

            if (c.V1 != c.V0)
            {
                c.V0 = 61u;
            }
            else
            {
                c.V0 = 61u;
                c.A0 = c.S1;
                c.A1 = 33u;
                c.A2 = 28u;
                c.A3 = 64u;
                c.V0 = 8u;
                mem.WriteU32(c.SP + 16u, c.V0);
                c.V0 = 64u;
                mem.WriteU32(c.SP + 20u, c.V0);
                c.V0 = 16u;
                mem.WriteU32(c.SP + 24u, c.V0);
                c.RA = 2148538200u;
                SoTN_dra.SetTexturedPrimRect_dra(c, m);
                goto L5;
            }

            if (c.V1 != c.V0)
            {
                c.V0 = 62u;
            }
            else
            {
                c.V0 = 62u;
                c.A0 = c.S1;
                c.A1 = 33u;
                c.A2 = 24u;
                c.A3 = 64u;
                c.V0 = 16u;
                mem.WriteU32(c.SP + 16u, c.V0);
                c.V0 = 64u;
                mem.WriteU32(c.SP + 20u, c.V0);
                mem.WriteU32(c.SP + 24u, 0u);
                c.RA = 2148538256u;
                SoTN_dra.SetTexturedPrimRect_dra(c, m);
                goto L5;
            }

            // Reloads the same step value from S0 before the last compare.
            c.V1 = mem.ReadU32(c.S0);
            if (c.V1 != c.V0)
            {
                c.V0 = c.V1 - 63u;
            }
            else
            {
                c.V0 = c.V1 - 63u;
                c.A0 = c.S1;
                c.A1 = 33u;
                c.A2 = 20u;
                c.A3 = 64u;
                c.V0 = 24u;
                mem.WriteU32(c.SP + 16u, c.V0);
                c.V0 = 64u;
                mem.WriteU32(c.SP + 20u, c.V0);
                c.V0 = 40u;
                mem.WriteU32(c.SP + 24u, c.V0);
                c.RA = 2148538324u;
                SoTN_dra.SetTexturedPrimRect_dra(c, m);
                c.V0 = 266u;
                mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
                goto L5;
            }

            // Steps 63 to 70 set +14 to 329 - step, giving 266 down to 259, through the shared L4.
            c.V0 = ((c.V0 < 8u) ? 1u : 0u);
            if (c.V0 == 0u)
            {
                c.V0 = 71u;
                goto L6;
            }

            c.V0 = 71u;
            c.V0 = mem.ReadU16(c.S0);
            c.V1 = 329u;
        L4:
            c.V1 = c.V1 - c.V0;
            mem.WriteU16(c.S1 + 14u, (ushort)c.V1);
        // Every drawing step from 1 to 20 and from 51 to 70 advances the step by one.
        L5:
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = c.V0 + 1u;
            mem.WriteU32(c.S0, c.V0);
            goto L7;
        // Step 71 resets the counter to 0. At 0 the code does nothing until another writer sets a
        // new step.
        L6:
            if (c.V1 == c.V0)
            {
                mem.WriteU32(c.S0, 0u);
            }
        }

    // The single exit restores the saved registers in the reverse of the save layout and releases
    // the 56-byte frame.
    L7:
        c.RA = mem.ReadU32(c.SP + 48u);
        c.S3 = mem.ReadU32(c.SP + 44u);
        c.S2 = mem.ReadU32(c.SP + 40u);
        c.S1 = mem.ReadU32(c.SP + 36u);
        c.S0 = mem.ReadU32(c.SP + 32u);
        c.SP = c.SP + 56u;
        return;
    }
}
