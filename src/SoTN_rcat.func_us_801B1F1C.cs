/*
 * Two per-frame handlers for an entity whose address arrives in A0. Each saves S0, S1 and RA in a
 * 32-byte stack frame, restores them on exit, and tracks its progress in the 16-bit step field at
 * entity offset 44. The first prints the step and runs one handler chosen through a jump table for
 * steps 0 to 4. Those handlers initialize or destroy the entity, set bit 7 of a word at a fixed
 * address, or call through function pointers read from fixed addresses. The second sets a flag
 * byte that one of those handlers waits on. On its first call it lays a linked list of nodes out
 * in a grid; on later calls it shifts the grid sideways and raises a byte in each node.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static unsafe partial class SoTN_rcat
    {
        /// <summary>
        /// The entity address is kept in S1 for the whole call. Steps of 5 or more do nothing but
        /// print. Each handler either leaves the step alone, adds 1 to it or sets it to 4, so the
        /// order of steps comes from the jump table read below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801B1F1C(CpuContext c, IMemory m)
        {
            // Every path through the common exit label reloads S1, RA and S0 from offsets 20, 24
            // and 16 and releases the 32 bytes.
            var mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 16, c.S0);
            (c.A1) = mem.ReadU16(c.S1 + 44);
            c.A0 = 2149253120u;
            c.A0 = c.A0 - 2580;
            c.RA = 2149261124u;
            SoTN_main.FntPrint(c, m);
            (c.V1) = mem.ReadU16(c.S1 + 44);
            // A step of 5 or more skips the table and falls to the exit, leaving the step
            // unchanged.
            c.V0 = c.V1 < 5 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                // Table entries are 4 bytes wide, so step 3 reads the word at the table base plus
                // 12. The switch then matches that stored address against the five handler labels.
                c.V0 = c.V1 << 2;
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                (c.V0) = mem.ReadU32(c.At - 2564);
                switch (c.V0)
                {
                    case 2149261168u: goto L_801B1FB0;
                    case 2149261336u: goto L_801B20D8;
                    case 2149261372u: goto L_801B2104;
                    case 2149261420u: goto L_801B213C;
                    case 2149261544u: goto L_801B21A8;
                    default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
                }
                // InitializeEntity_rcat gets only a constant address in A0. The entity stays in S1
                // for the check of offset 48 that follows.
                L_801B1FB0:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4048;
                c.RA = 2149261184u;
                InitializeEntity_rcat(c, m);
                (c.V0) = mem.ReadU16(c.S1 + 48);
                // A nonzero halfword at offset 48 destroys the entity. Before that, the mask 65407
                // clears bit 7 of the word at a fixed address, along with every bit above 15.
                if (c.V0 == 0)
                {
                    c.A0 = c.S1;
                }
                else
                {
                    c.A0 = c.S1;
                    c.V1 = 2147942400u;
                    c.V1 = c.V1 + 12448;
                    (c.V0) = mem.ReadU32(c.V1);
                    c.V0 = c.V0 & 65407;
                    mem.WriteU32(c.V1, c.V0);
                    c.RA = 2149261228u;
                    DestroyEntity_rcat(c, m);
                    goto L_801B21BC;
                }
                // Otherwise bit 7 of that word is set. The function pointer stored at a second
                // fixed address is then called with A0 = 32772, 32774, 32775 and 32776.
                c.A0 = 32772u;
                c.A1 = 2147942400u;
                c.A1 = c.A1 + 12448;
                c.S0 = 2147745792u;
                c.S0 = c.S0 - 14380;
                (c.V0) = mem.ReadU32(c.A1);
                (c.V1) = mem.ReadU32(c.S0);
                c.V0 = c.V0 | 128;
                mem.WriteU32(c.A1, c.V0);
                c.RA = 2149261276u;
                // The pointer is read again before each call, so a callee that replaces it changes
                // the target of the next call.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                (c.V0) = mem.ReadU32(c.S0);
                c.A0 = 32774u;
                c.RA = 2149261292u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                (c.V0) = mem.ReadU32(c.S0);
                c.A0 = 32775u;
                c.RA = 2149261308u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                (c.V0) = mem.ReadU32(c.S0);
                c.A0 = 32776u;
                c.RA = 2149261324u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // This handler sets the step straight to 4 instead of adding 1.
                c.V0 = 4u;
                mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
                goto L_801B21BC;
                // Calls the same pointer with 40963, then with 40965 through the shared call site
                // below, and then advances the step.
                L_801B20D8:
                c.S0 = 2147745792u;
                c.S0 = c.S0 - 14380;
                (c.V0) = mem.ReadU32(c.S0);
                c.A0 = 40963u;
                c.RA = 2149261360u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                (c.V0) = mem.ReadU32(c.S0);
                c.A0 = 40965u;
                goto L_801B2130;
                // Waits on the flag byte that func_us_801B87E8_from_cat sets to 1. While it is
                // zero the method exits with the step unchanged, so this handler runs again on
                // each call.
                L_801B2104:
                c.V0 = 2147745792u;
                (c.V0) = mem.ReadU8(c.V0 - 16842);
                if (c.V0 == 0) goto L_801B21BC;
                // Once the flag is set, the pointer at another fixed address is called with A0 = 3
                // and the step advances.
                c.V0 = 2147745792u;
                (c.V0) = mem.ReadU32(c.V0 - 14364);
                c.A0 = 3u;
                c.RA = 2149261412u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                goto L_801B21B0;
                // Repeats the bit-7 set and the four calls of the initializing handler, adds a
                // fifth call with 32779, and then adds 1 to the step instead of setting it to 4.
                L_801B213C:
                c.A0 = 32772u;
                c.A1 = 2147942400u;
                c.A1 = c.A1 + 12448;
                c.S0 = 2147745792u;
                c.S0 = c.S0 - 14380;
                (c.V0) = mem.ReadU32(c.A1);
                (c.V1) = mem.ReadU32(c.S0);
                c.V0 = c.V0 | 128;
                mem.WriteU32(c.A1, c.V0);
                c.RA = 2149261460u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                (c.V0) = mem.ReadU32(c.S0);
                c.A0 = 32774u;
                c.RA = 2149261476u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                (c.V0) = mem.ReadU32(c.S0);
                c.A0 = 32775u;
                c.RA = 2149261492u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                (c.V0) = mem.ReadU32(c.S0);
                c.A0 = 32776u;
                c.RA = 2149261508u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                (c.V0) = mem.ReadU32(c.S0);
                c.A0 = 32779u;
                // Shared call site: whichever handler jumps here has already loaded A0 and V0.
                L_801B2130:
                c.RA = 2149261524u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // The step is reread from memory before adding 1, so the increment applies to
                // whatever value the callees left at offset 44.
                L_801B21B0:
                (c.V0) = mem.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
                goto L_801B21BC;
                // Only sets bit 7 of the word and leaves the step unchanged, so this handler
                // repeats on every later call.
                L_801B21A8:
                c.V1 = 2147942400u;
                c.V1 = c.V1 + 12448;
                (c.V0) = mem.ReadU32(c.V1);
                c.V0 = c.V0 | 128;
                mem.WriteU32(c.V1, c.V0);
            }
            L_801B21BC:
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// The entity address is kept in S0 and a horizontal offset in S1. A step of zero at offset
        /// 44 marks the first call, which builds the grid. Any other step takes the update path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801B87E8_from_cat(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            (c.V0) = mem.ReadU16(2147942400u + 12430);
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 20, c.S1);
            // The halfword is negated, then 62 is added until its sign-extended low 16 bits are no
            // longer below -62. For example, 200 gives -200, -138, -76 and stops at -14, which S1
            // keeps as the x offset.
            c.V0 = 0u - c.V0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < -62 ? 1u : 0u;
                if (c.V0 == 0) break;
                c.V0 = c.S1 + 62;
            }
            c.V0 = c.S1 + 62;
            // The flag is set to 1 on every call, before the step is checked.
            c.V0 = 1u;
            c.At = 2147745792u;
            mem.WriteU8(c.At - 16842, (byte)(c.V0));
            (c.V0) = mem.ReadU16(c.S0 + 44);
            if (c.V0 != 0)
            {
                c.A0 = 4u;
            }
            else
            {
                // First call: the step becomes 1 and the pointer at a fixed address is called with
                // A0 = 4 and A1 = 16. Its result, sign-extended from 16 bits, is stored at offset
                // 100.
                c.A0 = 4u;
                (c.V0) = mem.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                c.V0 = 2147745792u;
                (c.V0) = mem.ReadU32(c.V0 - 14408);
                c.A1 = 16u;
                c.RA = 2149261712u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 4294967295u;
                // A result of -1 destroys the entity and skips the final print. Any other value is
                // used as a node index.
                if (c.V0 != c.V1)
                {
                    mem.WriteU32(c.S0 + 100, c.V0);
                }
                else
                {
                    mem.WriteU32(c.S0 + 100, c.V0);
                    c.A0 = c.S0;
                    c.RA = 2149261740u;
                    DestroyEntity_rcat(c, m);
                    goto L_801B8FEC;
                }
                (c.V1) = mem.ReadU32(c.S0 + 100);
                // The index is scaled by 52 through shifts and adds, as (i*3*4 + i)*4, so index 2
                // becomes byte offset 104 into the node array.
                c.V0 = 75497472u;
                mem.WriteU32(c.S0 + 52, c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                c.A2 = c.V0 + c.V1;
                if (c.A2 == 0)
                {
                    c.A3 = 0u;
                }
                else
                {
                    c.A3 = 0u;
                    c.T3 = 1u;
                    c.T2 = 129u;
                    c.T1 = 63u;
                    c.T0 = 222u;
                    c.V0 = c.A3 & 7;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // Column A3 & 7 is multiplied by 62 and row A3 >> 3 by 95, giving rows of
                        // eight cells 62 wide, each later row 95 higher. For A3 = 9 (column 1, row
                        // 1): left x is S1+62, right x is S1+124 and the lower y is 125.
                        c.V1 = c.V0 << 5;
                        c.V1 = c.V1 - c.V0;
                        c.V1 = c.V1 << 1;
                        c.V1 = c.S1 + c.V1;
                        c.A1 = c.V1 + 62;
                        c.A0 = (uint)((int)c.A3 >> 3);
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 5;
                        c.V0 = c.V0 - c.A0;
                        c.A0 = 220u;
                        c.A0 = c.A0 - c.V0;
                        // Corners are stored as x,y halfword pairs at offsets 8/10, 20/22, 32/34
                        // and 44/46. The second y is the first y read back from offset 10 minus
                        // 95, so 125 gives 30.
                        mem.WriteU16(c.A2 + 32, (ushort)(c.V1));
                        mem.WriteU16(c.A2 + 8, (ushort)(c.V1));
                        mem.WriteU16(c.A2 + 10, (ushort)(c.A0));
                        (c.V1) = mem.ReadU16(c.A2 + 10);
                        c.V0 = 15u;
                        mem.WriteU16(c.A2 + 26, (ushort)(c.V0));
                        c.V0 = 143u;
                        mem.WriteU16(c.A2 + 14, (ushort)(c.V0));
                        c.V0 = 32u;
                        mem.WriteU16(c.A2 + 38, (ushort)(c.V0));
                        c.V0 = 2u;
                        mem.WriteU16(c.A2 + 44, (ushort)(c.A1));
                        mem.WriteU16(c.A2 + 20, (ushort)(c.A1));
                        mem.WriteU16(c.A2 + 22, (ushort)(c.A0));
                        // Each corner has a byte pair after it: 1 for left or 63 for right, then
                        // 129 for the first y or 222 for the second.
                        mem.WriteU8(c.A2 + 12, (byte)(c.T3));
                        mem.WriteU8(c.A2 + 13, (byte)(c.T2));
                        mem.WriteU8(c.A2 + 24, (byte)(c.T1));
                        mem.WriteU8(c.A2 + 25, (byte)(c.T2));
                        mem.WriteU8(c.A2 + 36, (byte)(c.T3));
                        mem.WriteU8(c.A2 + 37, (byte)(c.T0));
                        mem.WriteU8(c.A2 + 48, (byte)(c.T1));
                        mem.WriteU8(c.A2 + 49, (byte)(c.T0));
                        mem.WriteU16(c.A2 + 50, (ushort)(c.V0));
                        c.V1 = c.V1 - 95;
                        mem.WriteU16(c.A2 + 34, (ushort)(c.V1));
                        mem.WriteU16(c.A2 + 46, (ushort)(c.V1));
                        c.V0 = 2147745792u;
                        (c.V0) = mem.ReadU8(c.V0 - 16842);
                        // Offset 50 keeps the value 2 while the flag is set; otherwise it becomes
                        // 14.
                        if (c.V0 != 0)
                        {
                            c.A3 = c.A3 + 1;
                        }
                        else
                        {
                            c.A3 = c.A3 + 1;
                            c.V0 = 14u;
                            mem.WriteU16(c.A2 + 50, (ushort)(c.V0));
                        }
                        (c.A2) = mem.ReadU32(c.A2);
                        if (c.A2 == 0) break;
                        c.V0 = c.A3 & 7;
                    }
                    c.V0 = c.A3 & 7;
                }
                c.V0 = 1u;
                goto L_801B900C;
            }
            (c.V0) = mem.ReadU32(c.S0 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652;
            c.A2 = c.V1 + c.V0;
            if (c.A2 == 0)
            {
                c.A3 = 0u;
            }
            else
            {
                c.A3 = 0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    (c.V0) = mem.ReadU16(c.A2 + 50);
                    // Clears bit 3 (value 8) of the halfword at offset 50 in every node.
                    c.V0 = c.V0 & 65527;
                    mem.WriteU16(c.A2 + 50, (ushort)(c.V0));
                    (c.V0) = mem.ReadU8(c.S0 + 129);
                    // While entity byte 129 is nonzero, each node's byte 4 rises by 2 and is
                    // copied to bytes 5 and 6. The word at 4 is then copied to offsets 16, 28 and
                    // 40. The first node found at 128 or more clears byte 129, which ends the rise
                    // until that byte is set again.
                    if (c.V0 == 0)
                    {
                        c.V0 = c.A3 & 7;
                    }
                    else
                    {
                        c.V0 = c.A3 & 7;
                        (c.V0) = mem.ReadU8(c.A2 + 4);
                        c.V0 = c.V0 < 128 ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            mem.WriteU8(c.S0 + 129, (byte)(0u));
                        }
                        else
                        {
                            (c.V0) = mem.ReadU8(c.A2 + 4);
                            c.V0 = c.V0 + 2;
                            mem.WriteU8(c.A2 + 4, (byte)(c.V0));
                            mem.WriteU8(c.A2 + 6, (byte)(c.V0));
                            mem.WriteU8(c.A2 + 5, (byte)(c.V0));
                            (c.V0) = mem.ReadU32(c.A2 + 4);
                            (c.V1) = mem.ReadU32(c.A2 + 4);
                            (c.A0) = mem.ReadU32(c.A2 + 4);
                            mem.WriteU32(c.A2 + 16, c.V0);
                            mem.WriteU32(c.A2 + 28, c.V1);
                            mem.WriteU32(c.A2 + 40, c.A0);
                        }
                        c.V0 = c.A3 & 7;
                    }
                    // Only the x coordinates are rebuilt from the current S1 by the same column
                    // rule. The y values from the first call stay put, so the grid moves sideways
                    // as S1 changes.
                    c.V1 = c.V0 << 5;
                    c.V1 = c.V1 - c.V0;
                    c.V1 = c.V1 << 1;
                    c.V1 = c.S1 + c.V1;
                    c.V0 = c.V1 + 62;
                    mem.WriteU16(c.A2 + 32, (ushort)(c.V1));
                    mem.WriteU16(c.A2 + 8, (ushort)(c.V1));
                    mem.WriteU16(c.A2 + 44, (ushort)(c.V0));
                    mem.WriteU16(c.A2 + 20, (ushort)(c.V0));
                    (c.A2) = mem.ReadU32(c.A2);
                    if (c.A2 == 0) break;
                    c.A3 = c.A3 + 1;
                }
                c.A3 = c.A3 + 1;
            }
            // Later calls store the flag at offset 128, where the first call stores a constant 1.
            c.V0 = 2147745792u;
            (c.V0) = mem.ReadU8(c.V0 - 16842);
            L_801B900C:
            mem.WriteU8(c.S0 + 128, (byte)(c.V0));
            // FntPrint gets a constant-based address in A0 and the sign-extended x offset in A1.
            c.A0 = 2149253120u;
            c.A0 = c.A0 - 2544;
            c.A1 = c.S1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149262272u;
            SoTN_main.FntPrint(c, m);
            // The destroy path joins here, skipping the print, to restore the saved registers and
            // release the frame.
            L_801B8FEC:
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
    }
}
