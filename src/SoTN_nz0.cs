/*
 * Three entity update routines run on an emulated CPU context, take the entity address in A0, and
 * branch on a step value held as a u16 at offset 44 of that entity. The first routine lays a
 * linked list of nodes out as a 3-by-5 grid that follows the entity's X and Y. The other two are
 * small state machines with the same shape. Each waits for the byte at offset 72 to become
 * nonzero, then rewrites tile entries from a table one stage at a time and spawns child entities.
 * Each keeps a stage counter at offset 132 and a countdown at offset 128. On its third stage it
 * sets a global byte, so that a later setup of that entity destroys it at once.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_nz0 {
    /// <summary>
    /// Step 0 runs setup and then falls through into the grid layout in the same call. Step 1 goes
    /// straight to the layout. Any other step returns without touching the entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityPurpleBrickScrollingBackground_nz0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Reserves a 24-byte stack frame and saves S0 and RA, which L1 restores. S0 keeps the
        // entity address for the whole call because A0 is reused for call arguments.
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20u, c.RA);
        c.V1 = a.ReadU16(c.S0 + 44u);
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.T3 = 0u;
                goto L0;
            }
            c.T3 = 0u;
            goto L1;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 3064u;
        c.RA = 2149258024u;
        // The address 3064 past the fixed base is passed as the argument to InitializeEntity.
        InitializeEntity_nz0(c, m);
        c.A0 = 4u;
        c.V0 = 128u;
        a.WriteU16(c.S0 + 2u, 0);
        a.WriteU16(c.S0 + 6u, 0);
        a.WriteU16(c.S0 + 104u, (ushort)c.V0);
        c.V0 = 2147745792u;
        // Calls a function pointer read from a fixed global slot with A0 = 4 and A1 = 15. The low
        // 16 bits of the result are sign-extended, so 0xFFFF becomes -1.
        c.V0 = a.ReadU32(c.V0 - 14408u);
        c.A1 = 15u;
        c.RA = 2149258064u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        // A result of -1 destroys the entity and returns without building any list or layout.
        if (c.A1 != c.V0)
        {
            c.V0 = c.A1 << 1;
        }
        else
        {
            c.V0 = c.A1 << 1;
            c.A0 = c.S0;
            c.RA = 2149258092u;
            DestroyEntity_nz0(c, m);
            goto L1;
        }
        // Computes the index times 52 with shifts and adds: 2x, plus x gives 3x, shifted left by 2
        // gives 12x, plus x gives 13x, shifted left by 2 gives 52x. For index 2 that is the table
        // base plus 104. The index is stored at +100 and this record address at +124 as the list
        // head.
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A0 = c.V0 + c.V1;
        c.V0 = a.ReadU32(c.S0 + 52u);
        c.V1 = 8388608u;
        a.WriteU32(c.S0 + 100u, c.A1);
        a.WriteU32(c.S0 + 124u, c.A0);
        c.V0 = c.V0 | c.V1;
        if (c.A0 == 0u)
        {
            a.WriteU32(c.S0 + 52u, c.V0);
        }
        else
        {
            a.WriteU32(c.S0 + 52u, c.V0);
            c.T1 = 15u;
            c.T0 = 4u;
            c.V0 = 128u;
            c.A1 = 255u;
            c.V1 = 191u;
            c.A3 = 32u;
            c.A2 = 2u;
            // Writes the same constant field values into every node, following the next pointer in
            // each node's first word until it reads zero.
            do
            {
                Interrupts.Poll(c, m);
                a.WriteU16(c.A0 + 26u, (ushort)c.T1);
                a.WriteU16(c.A0 + 14u, (ushort)c.T0);
                a.WriteU8(c.A0 + 36u, (byte)c.V0);
                a.WriteU8(c.A0 + 12u, (byte)c.V0);
                a.WriteU8(c.A0 + 48u, (byte)c.A1);
                a.WriteU8(c.A0 + 24u, (byte)c.A1);
                a.WriteU8(c.A0 + 25u, (byte)c.V0);
                a.WriteU8(c.A0 + 13u, (byte)c.V0);
                a.WriteU8(c.A0 + 49u, (byte)c.V1);
                a.WriteU8(c.A0 + 37u, (byte)c.V1);
                a.WriteU16(c.A0 + 38u, (ushort)c.A3);
                a.WriteU16(c.A0 + 50u, (ushort)c.A2);
                c.A0 = a.ReadU32(c.A0);
            } while (c.A0 != 0u);
        }
        // Clears the row counter, so the setup path enters the layout in the same state as step 1.
        c.T3 = 0u;
        L0:
        c.T2 = (uint)(short)a.ReadU16(c.S0 + 2u);
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 6u);
        c.A0 = a.ReadU32(c.S0 + 124u);
        c.T2 = c.T2 & 127u;
        c.T2 = c.T2 - 128u;
        c.V0 = c.V0 & 63u;
        c.V0 = c.V0 - 64u;
        c.T1 = c.V0;
        // The outer loop makes 5 rows, each 64 below the previous one. The inner loop fills 3
        // consecutive nodes per row, each 128 wide, so 15 nodes are placed in total.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A2 = 0u;
            c.T0 = c.T1;
            c.A3 = c.T1 + 64u;
            c.A1 = c.T2;
            do
            {
                Interrupts.Poll(c, m);
                // V1 keeps the left edge and A1 moves 128 to the right edge. With a start of -56
                // the three cells span -56..72, 72..200 and 200..328. Left edges go to +8 and +32,
                // right edges to +20 and +44, the top to +10 and +22, the bottom (top + 64) to +34
                // and +46, and +50 is cleared.
                c.V1 = c.A1;
                c.V0 = c.A1 + 128u;
                c.A1 = c.V0;
                c.A2 = c.A2 + 1u;
                c.V0 = c.A1;
                a.WriteU16(c.A0 + 44u, (ushort)c.V0);
                a.WriteU16(c.A0 + 20u, (ushort)c.V0);
                // The column test is computed before the stores and checked after A0 has moved on
                // to the next node.
                c.V0 = (int)c.A2 < (int)3u ? 1u : 0u;
                a.WriteU16(c.A0 + 32u, (ushort)c.V1);
                a.WriteU16(c.A0 + 8u, (ushort)c.V1);
                a.WriteU16(c.A0 + 22u, (ushort)c.T0);
                a.WriteU16(c.A0 + 10u, (ushort)c.T0);
                a.WriteU16(c.A0 + 46u, (ushort)c.A3);
                a.WriteU16(c.A0 + 34u, (ushort)c.A3);
                a.WriteU16(c.A0 + 50u, (ushort)0);
                c.A0 = a.ReadU32(c.A0);
            } while (c.V0 != 0u);
            c.T3 = c.T3 + 1u;
            c.V0 = (int)c.T3 < (int)5u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }
            c.T1 = c.T1 + 64u;
        }
        c.T1 = c.T1 + 64u;
        // Nodes left over after the 15 grid nodes get 8 at +50, while grid nodes get 0. If A0 is
        // already zero here, nothing is marked.
        if (c.A0 == 0u) {
            c.V0 = 8u;
        }
        else {
            c.V0 = 8u;
            do
            {
                Interrupts.Poll(c, m);
                a.WriteU16(c.A0 + 50u, (ushort)c.V0);
                c.A0 = a.ReadU32(c.A0);
            } while (c.A0 != 0u);
        }
        // Shared exit that restores S0, RA and the stack frame.
        L1:
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Step 0 sets up the entity and draws the tiles. Step 1 waits for a hit. Step 2 advances one
    /// stage. Step 3 counts down and then returns to step 1. Any other step only returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityLeftSecretRoomWall_nz0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Reserves a 40-byte frame and saves S0 through S3 and RA. S2 holds the entity address
        // throughout.
        c.SP = c.SP - 40u;
        a.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 32u, c.RA);
        a.WriteU32(c.SP + 28u, c.S3);
        a.WriteU32(c.SP + 20u, c.S1);
        a.WriteU32(c.SP + 16u, c.S0);
        c.V1 = a.ReadU16(c.S2 + 44u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (int)c.V1 < (int)2u ? 1u : 0u;
        }
        else
        {
            c.V0 = (int)c.V1 < (int)2u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u) {
                    goto L4;
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                    goto L0;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0)
                {
                    goto L4;
                }
                goto L2;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3064u;
            c.S1 = 0u;
            c.RA = 2149258548u;
            InitializeEntity_nz0(c, m);
            c.A2 = 608u;
            c.V0 = 16u;
            // Sets the bytes at +70 and +71 to 16 and 32, and the u16 at +60 to 2.
            a.WriteU8(c.S2 + 70u, (byte)c.V0);
            c.V0 = 32u;
            a.WriteU8(c.S2 + 71u, (byte)c.V0);
            c.V0 = 2u;
            a.WriteU16(c.S2 + 60u, (ushort)c.V0);
            c.V0 = 2147745792u;
            // Selects the tile set without branching. The test 0 < flag gives 1, negating it gives
            // 0xFFFFFFFF, and masking with 48 gives 48; a clear flag gives 0. A set flag therefore
            // starts at the fourth 16-byte set, which stage 3 also uses.
            c.V0 = a.ReadU8(c.V0 - 16787u);
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 3668u;
            c.V0 = 0u < c.V0 ? 1u : 0u;
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 & 48u;
            c.A1 = c.V0 + c.V1;
            // Each pass writes two u16 tiles from A1 into the tile array at index A2. The array
            // pointer is reloaded from a global slot and offset by A2 * 2 bytes. A2 runs 608, 624,
            // 640 and 656, so indices 608/609 through 656/657 are written. The last second write
            // happens after the loop breaks, which gives the same result as four full passes.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.A2 << 1;
                c.A2 = c.A2 + 16u;
                c.S1 = c.S1 + 1u;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12420u);
                c.V1 = a.ReadU16(c.A1);
                c.V0 = c.A0 + c.V0;
                a.WriteU16(c.V0, (ushort)c.V1);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12420u);
                c.V1 = a.ReadU16(c.A1 + 2u);
                c.A1 = c.A1 + 4u;
                c.A0 = c.A0 + c.V0;
                c.V0 = (int)c.S1 < (int)4u ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                a.WriteU16(c.A0 + 2u, (ushort)c.V1);
            }
            a.WriteU16(c.A0 + 2u, (ushort)c.V1);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU8(c.V0 - 16787u);
            // With the flag already set, the entity is destroyed right after its final tiles are
            // drawn.
            if (c.V0 !=0)
            {
                goto L1;
            }
        }
        // Reached by step 1 and by a setup with the flag clear. When byte +72 is nonzero, it plays
        // sound 1604 and advances the step by one through L3.
        c.V0 = a.ReadU8(c.S2 + 72u);
        if (c.V0 == 0u)
        {
            goto L4;
        }
        c.A0 = 1604u;
        c.RA = 2149258716u;
        PlaySfxPositional_nz0(c, m);
        c.V0 = a.ReadU16(c.S2 + 44u);
        c.V0 = c.V0 + 1u;
        goto L3;
        // Increments the stage counter at +132, stores it, and uses it to pick a 16-byte set:
        // counter 1 reads base+16, 2 reads base+32, and 3 reads base+48.
        L0:
        c.A2 = 608u;
        c.S1 = 0u;
        c.V0 = a.ReadU32(c.S2 + 132u);
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 3668u;
        c.V0 = c.V0 + 1u;
        c.A0 = c.V0 << 4;
        c.A1 = c.A0 + c.V1;
        a.WriteU32(c.S2 + 132u, c.V0);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = c.A2 << 1;
            c.A2 = c.A2 + 16u;
            c.S1 = c.S1 + 1u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12420u);
            c.V1 = a.ReadU16(c.A1);
            c.V0 = c.A0 + c.V0;
            a.WriteU16(c.V0, (ushort)c.V1);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12420u);
            c.V1 = a.ReadU16(c.A1 + 2u);
            c.A1 = c.A1 + 4u;
            c.A0 = c.A0 + c.V0;
            c.V0 = (int)c.S1 < (int)4u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }
            a.WriteU16(c.A0 + 2u, (ushort)c.V1);
        }
        a.WriteU16(c.A0 + 2u, (ushort)c.V1);
        c.S3 = 2148007936u;
        c.S3 = c.S3 - 10152u;
        c.A0 = c.S3;
        c.A1 = c.S3 + 6016u;
        c.RA = 2149258848u;
        // AllocEntity receives S3 and an address 6016 bytes past it and returns the child in V0.
        // Zero means no child. On success, a fixed routine is called with A0 = 2, the parent and
        // the child, and then 19 is written at the child's +48.
        AllocEntity_nz0(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
            c.A0 = 2u;
        }
        else
        {
            c.A0 = 2u;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 2149258872u;
            Dispatcher.Call(c, m, 2149301184u);
            c.V0 = 19u;
            a.WriteU16(c.S0 + 48u, (ushort)c.V0);
        }
        c.V0 = a.ReadU16(c.S2 + 44u);
        c.V1 = 32u;
        // Arms a 32-count timer at +128 and moves the step to 3.
        a.WriteU32(c.S2 + 128u, c.V1);
        c.V1 = a.ReadU32(c.S2 + 132u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S2 + 44u, (ushort)c.V0);
        c.V0 = 3u;
        // Stages 1 and 2 return here. Stage 3 sets the global flag byte, calls a function pointer
        // from a global slot with A0 = 129, and then spawns children.
        if (c.V1 != c.V0)
        {
            c.A0 = 129u;
            goto L4;
        }
        c.A0 = 129u;
        c.V1 = 2147745792u;
        c.V1 = a.ReadU32(c.V1 - 14228u);
        c.V0 = 1u;
        c.At = 2147745792u;
        a.WriteU8(c.At - 16787u, (byte)c.V0);
        c.S1 = 0u;
        c.RA = 2149258944u;
        Dispatcher.Call(c, m, c.V1);
        c.A0 = c.S3;
        // S1 counts attempts, not successes, so at most 8 children are spawned. Each child is
        // dispatched with A0 = 34. Its X at +2 gets Random & 15, which is 0..15, and its Y at +6
        // gets (Random & 63) - 32, which is -32..+31.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = c.S3 + 6016u;
            c.RA = 2149258956u;
            AllocEntity_nz0(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.S1 = c.S1 + 1u;
            }
            else
            {
                c.S1 = c.S1 + 1u;
                c.A0 = 34u;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149258984u;
                Dispatcher.Call(c, m, 2149301184u);
                c.RA = 2149258992u;
                Random_nz0(c, m);
                c.V1 = a.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 & 15u;
                c.V1 = c.V1 + c.V0;
                a.WriteU16(c.S0 + 2u, (ushort)c.V1);
                c.RA = 2149259012u;
                Random_nz0(c, m);
                c.V1 = a.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 & 63u;
                c.V1 = c.V1 - 32u;
                c.V1 = c.V1 + c.V0;
                a.WriteU16(c.S0 + 6u, (ushort)c.V1);
            }
            c.V0 = (int)c.S1 < (int)8u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }
            c.A0 = c.S3;
        }
        c.A0 = c.S3;
        // L1 destroys this entity after the final stage, or after setup when the flag is set.
        L1:
        c.A0 = c.S2;
        c.RA = 2149259052u;
        DestroyEntity_nz0(c, m);
        goto L4;
        // Decrements the timer at +128. When it reaches zero, the step is set back to 1, so the
        // 32nd call after the timer is armed returns the entity to waiting for a hit.
        L2:
        c.V0 = a.ReadU32(c.S2 + 128u);
        c.V0 = c.V0 - 1u;
        if (c.V0 != 0u)
        {
            a.WriteU32(c.S2 + 128u, c.V0);
            goto L4;
        }
        a.WriteU32(c.S2 + 128u, c.V0);
        c.V0 = 1u;
        L3:
        a.WriteU16(c.S2 + 44u, (ushort)c.V0);
        // Shared exit that restores RA, S0 through S3 and the frame.
        L4:
        c.RA = a.ReadU32(c.SP + 32u);
        c.S3 = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    }

    /// <summary>
    /// Follows the same step layout as the wall routine above, but uses a 2-by-2 block of tiles,
    /// its own flag byte and a different child value. Its last stage spawns no extra children.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBottomSecretRoomFloor_nz0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Reserves a 32-byte frame and saves S0, S1 and RA. S1 holds the entity address
        // throughout.
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 16u, c.S0);
        c.V1 = a.ReadU16(c.S1 + 44u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (int)c.V1 < (int)2u ? 1u : 0u;
        }
        else
        {
            c.V0 = (int)c.V1 < (int)2u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u) {
                    goto L4;
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                    goto L0;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0)
                {
                    goto L4;
                }
                goto L2;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3064u;
            c.RA = 2149259224u;
            InitializeEntity_nz0(c, m);
            c.A3 = 743u;
            c.V0 = 16u;
            // Both bytes at +70 and +71 are set to 16.
            a.WriteU8(c.S1 + 70u, (byte)c.V0);
            a.WriteU8(c.S1 + 71u, (byte)c.V0);
            c.V0 = 2u;
            c.A2 = 0u;
            a.WriteU16(c.S1 + 60u, (ushort)c.V0);
            c.V0 = 2147745792u;
            // The flag byte sits one past the wall routine's flag. A mask of 24 selects the fourth
            // 8-byte set when the flag is set.
            c.V0 = a.ReadU8(c.V0 - 16786u);
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 3732u;
            c.V0 = 0u < c.V0 ? 1u : 0u;
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 & 24u;
            c.A1 = c.V0 + c.V1;
            // Two passes write indices 743/744 and 759/760, taking four u16 values from the table.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.A3 << 1;
                c.A3 = c.A3 + 16u;
                c.A2 = c.A2 + 1u;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12420u);
                c.V1 = a.ReadU16(c.A1);
                c.V0 = c.A0 + c.V0;
                a.WriteU16(c.V0, (ushort)c.V1);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12420u);
                c.V1 = a.ReadU16(c.A1 + 2u);
                c.A1 = c.A1 + 4u;
                c.A0 = c.A0 + c.V0;
                c.V0 = (int)c.A2 < (int)2u ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                a.WriteU16(c.A0 + 2u, (ushort)c.V1);
            }
            a.WriteU16(c.A0 + 2u, (ushort)c.V1);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU8(c.V0 - 16786u);
            // A set flag sends the entity straight to destruction at L1.
            if (c.V0 !=0)
            {
                goto L1;
            }
        }
        // Nonzero byte +72 plays sound 1604 and advances the step by one.
        c.V0 = a.ReadU8(c.S1 + 72u);
        if (c.V0 == 0u)
        {
            goto L4;
        }
        c.A0 = 1604u;
        c.RA = 2149259392u;
        PlaySfxPositional_nz0(c, m);
        c.V0 = a.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        goto L3;
        // The stage counter at +132 selects the set at counter * 8 from the table base: 1 gives
        // +8, 2 gives +16 and 3 gives +24.
        L0:
        c.A3 = 743u;
        c.A2 = 0u;
        c.V0 = a.ReadU32(c.S1 + 132u);
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 3732u;
        c.V0 = c.V0 + 1u;
        c.A0 = c.V0 << 3;
        c.A1 = c.A0 + c.V1;
        a.WriteU32(c.S1 + 132u, c.V0);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = c.A3 << 1;
            c.A3 = c.A3 + 16u;
            c.A2 = c.A2 + 1u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12420u);
            c.V1 = a.ReadU16(c.A1);
            c.V0 = c.A0 + c.V0;
            a.WriteU16(c.V0, (ushort)c.V1);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12420u);
            c.V1 = a.ReadU16(c.A1 + 2u);
            c.A1 = c.A1 + 4u;
            c.A0 = c.A0 + c.V0;
            c.V0 = (int)c.A2 < (int)2u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }
            a.WriteU16(c.A0 + 2u, (ushort)c.V1);
        }
        a.WriteU16(c.A0 + 2u, (ushort)c.V1);
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149259520u;
        // A successfully allocated child is dispatched with A0 = 2 and gets 17 at +48.
        AllocEntity_nz0(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
            c.A0 = 2u;
        }
        else
        {
            c.A0 = 2u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149259544u;
            Dispatcher.Call(c, m, 2149301184u);
            c.V0 = 17u;
            a.WriteU16(c.S0 + 48u, (ushort)c.V0);
        }
        c.V0 = a.ReadU16(c.S1 + 44u);
        c.V1 = 32u;
        a.WriteU32(c.S1 + 128u, c.V1);
        c.V1 = a.ReadU32(c.S1 + 132u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S1 + 44u, (ushort)c.V0);
        c.V0 = 3u;
        // V0 is set to 1 on both paths because the third-stage path writes it as the flag value.
        if (c.V1 != c.V0)
        {
            c.V0 = 1u;
            goto L4;
        }
        c.V0 = 1u;
        c.V1 = 2147745792u;
        c.V1 = a.ReadU32(c.V1 - 14228u);
        c.At = 2147745792u;
        a.WriteU8(c.At - 16786u, (byte)c.V0);
        // Calls the global function pointer with A0 = 130 and then destroys this entity.
        c.A0 = 130u;
        c.RA = 2149259612u;
        Dispatcher.Call(c, m, c.V1);
        L1:
        c.A0 = c.S1;
        c.RA = 2149259620u;
        DestroyEntity_nz0(c, m);
        goto L4;
        L2:
        c.V0 = a.ReadU32(c.S1 + 128u);
        c.V0 = c.V0 - 1u;
        if (c.V0 != 0u)
        {
            a.WriteU32(c.S1 + 128u, c.V0);
            goto L4;
        }
        a.WriteU32(c.S1 + 128u, c.V0);
        c.V0 = 1u;
        L3:
        a.WriteU16(c.S1 + 44u, (ushort)c.V0);
        // Shared exit that restores RA, S1, S0 and the frame.
        L4:
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
