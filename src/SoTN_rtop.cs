using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rtop
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RTOP_EntityBreakable(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            // 64-byte frame holding S0 to S7 and RA. Every path that reaches L7 restores them in
            // the same slots before SP is raised again.
            c.SP = c.SP - 64;
            memory.WriteU32(c.SP + 28, c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 56, c.RA);
            memory.WriteU32(c.SP + 52, c.S7);
            memory.WriteU32(c.SP + 48, c.S6);
            memory.WriteU32(c.SP + 44, c.S5);
            memory.WriteU32(c.SP + 40, c.S4);
            memory.WriteU32(c.SP + 36, c.S3);
            memory.WriteU32(c.SP + 32, c.S2);
            memory.WriteU32(c.SP + 24, c.S0);
            c.V0 = memory.ReadU16(c.S1 + 48);
            c.V1 = memory.ReadU16(c.S1 + 44);
            if (c.V1 != 0u)
            {
                // The u16 read is zero-extended, so the shift yields the top nibble as a type from
                // 0 to 15. Both branches need it, so it is computed in each.
                c.S4 = (uint)((int)(c.V0) >> 12);
            }
            else
            {
                c.S4 = (uint)((int)(c.V0) >> 12);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1352u;
                c.RA = 2149188920u;
                InitializeEntity_rtop(c, m);
                c.V0 = 2148073472u;
                // +36 becomes the global halfword minus 20.
                c.V0 = memory.ReadU16(c.V0 + 29704);
                c.V0 = c.V0 - 20u;
                memory.WriteU16(c.S1 + 36, (ushort)c.V0);
                // The type indexes byte tables at 1936 and 1852 directly. After the doubling
                // below, it indexes u16 tables at 1896, 1916, 1876 and 1948. For example, type 5
                // reads bytes at 1941 and 1857 and halfwords at 1906, 1926, 1886 and 1958.
                c.V0 = c.S4 & 65535u;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V1 = memory.ReadU8(c.At + 1936);
                memory.WriteU8(c.S1 + 24, (byte)c.V1);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V1 = memory.ReadU8(c.At + 1852);
                c.V0 = c.V0 << 1;
                memory.WriteU8(c.S1 + 71, (byte)c.V1);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V1 = memory.ReadU16(c.At + 1896);
                memory.WriteU16(c.S1 + 84, (ushort)c.V1);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V1 = memory.ReadU16(c.At + 1916);
                memory.WriteU16(c.S1 + 90, (ushort)c.V1);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V1 = memory.ReadU16(c.At + 1876);
                memory.WriteU16(c.S1 + 22, (ushort)c.V1);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU16(c.At + 1948);
                // +18 gets the negated table value, truncated to 16 bits.
                c.V0 = 0u - c.V0;
                memory.WriteU16(c.S1 + 18, (ushort)c.V0);
            }

            c.S2 = c.S4 & 65535u;
            c.V0 = c.S2 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            // The animation pointer comes from a word table, indexed by type*4. It is read on
            // every call, not only at setup.
            c.A0 = memory.ReadU32(c.At + 1812);
            c.A1 = c.S1;
            c.RA = 2149189096u;
            AnimateEntity_rtop(c, m);
            c.V0 = memory.ReadU16(c.S1 + 68);
            // A nonzero halfword at +68 after animating starts the breaking sequence. Otherwise
            // the call only animates.
            if (c.V0 != 0u)
            {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 2149189128u;
                AllocEntity_rtop(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 2u;
                }
                else
                {
                    c.A0 = 2u;
                    c.A1 = c.S0;
                    c.RA = 2149189148u;
                    CreateEntityFromCurrentEntity_rtop(c, m);
                    c.At = 2149056512u;
                    c.At = c.At + c.S2;
                    c.V0 = memory.ReadU8(c.At + 1864);
                    memory.WriteU16(c.S0 + 48, (ushort)c.V0);
                }

                c.V1 = c.S2 - 2u;
                // The unsigned compare lets only types 2 to 9 use the jump table, indexed by type
                // minus 2 (0 to 7). Types 0 and 1 wrap to huge values and fail the compare, as do
                // 10 to 15. All of these fall through to L5, which runs call id 1588 and then the
                // item-drop replacement.
                c.V0 = (c.V1 < 8u) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 << 2;
                }
                else
                {
                    c.V0 = c.V1 << 2;
                    // The jump table sits 980 bytes below this base, one word per type. Each word
                    // is the address of one handler below. Any other word is called through the
                    // dispatcher.
                    c.At = 2149187584u;
                    c.At = c.At + c.V0;
                    c.V0 = memory.ReadU32(c.At - 980);
                    uint swTarget = c.V0;
                    switch (swTarget)
                    {
                        case 2149189208u:
                            goto L0;
                        case 2149189436u:
                            goto L1;
                        case 2149189492u:
                            goto L2;
                        case 2149189528u:
                            goto L3;
                        case 2149189636u:
                            goto L5;
                        default:
                            Dispatcher.Call(c, m, c.V0);
                            return;
                    }
                    L0:
                    c.S5 = 3u;
                    c.RA = 2149189216u;
                    Dispatcher.Call(c, m, 2149211260u);
                    // Only bit 0 of the call's result is kept. It is stored in +20 and copied into
                    // each spawned piece.
                    c.V0 = c.V0 & 1u;
                    c.V1 = memory.ReadU16(c.S1 + 6);
                    c.A0 = c.S4 & 65535u;
                    memory.WriteU16(c.S1 + 20, (ushort)c.V0);
                    c.V0 = 2u;
                    // Type 2 spawns 4 pairs of entities. Every other type that reaches here spawns
                    // 3.
                    if (c.A0 != c.V0)
                    {
                        c.S3 = c.V1 + 40u;
                    }
                    else
                    {
                        c.S3 = c.V1 + 40u;
                        c.S5 = 4u;
                    }

                    // Start of the per-piece u16 table. Type 3 starts 10 bytes (5 entries) further
                    // in.
                    c.V1 = 2149056512u;
                    c.V1 = c.V1 + 1972u;
                    c.V0 = 3u;
                    if (c.A0 != c.V0)
                    {
                        c.S2 = 0u;
                    }
                    else
                    {
                        c.S2 = 0u;
                        c.V1 = c.V1 + 10u;
                    }

                    if (c.S5 == 0u)
                    {
                        c.S4 = c.V1;
                    }
                    else
                    {
                        c.S4 = c.V1;
                        c.S6 = 2148007936u;
                        c.S6 = c.S6 - 10152;
                        c.S7 = c.S6 + 6016;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = c.S6;
                            c.A1 = c.S7;
                            c.RA = 2149189304u;
                            AllocEntity_rtop(c, m);
                            c.S0 = c.V0;
                            if (c.S0 == 0u)
                            {
                                c.A0 = 28u;
                            }
                            else
                            {
                                c.A0 = 28u;
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 2149189328u;
                                CreateEntityFromEntity_rtop(c, m);
                                memory.WriteU16(c.S0 + 6, (ushort)c.S3);
                                c.V0 = memory.ReadU16(c.S4);
                                memory.WriteU16(c.S0 + 48, (ushort)c.V0);
                                c.V0 = memory.ReadU16(c.S1 + 20);
                                memory.WriteU16(c.S0 + 20, (ushort)c.V0);
                            }

                            c.A0 = c.S6;
                            c.A1 = c.S7;
                            c.RA = 2149189368u;
                            AllocEntity_rtop(c, m);
                            c.S0 = c.V0;
                            if (c.S0 == 0u)
                            {
                                // The table pointer advances by one entry per pass even when an
                                // allocation fails. This keeps entry N tied to pass N.
                                c.S4 = c.S4 + 2u;
                            }
                            else
                            {
                                c.S4 = c.S4 + 2u;
                                c.A0 = 2u;
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 2149189396u;
                                CreateEntityFromEntity_rtop(c, m);
                                memory.WriteU16(c.S0 + 6, (ushort)c.S3);
                                memory.WriteU16(c.S0 + 48, (ushort)0);
                            }

                            c.S2 = c.S2 + 1u;
                            c.V0 = ((int)c.S2 < (int)c.S5) ? 1u : 0u;
                            if (c.V0 == 0u) break;
                            // Each pass places its pair 16 units above the last. For a Y of 100,
                            // S3 starts at 140, and three passes use 140, 124 and 108.
                            c.S3 = c.S3 - 16u;
                        }

                        c.S3 = c.S3 - 16u;
                    }

                    c.V0 = 2147745792u;
                    c.V0 = memory.ReadU32(c.V0 - 14372);
                    c.A0 = 1663u;
                    goto L6;

                    L1:
                    c.S2 = 2148007936u;
                    c.S2 = c.S2 - 22184;
                    c.A0 = c.S2;
                    c.S3 = c.S2 + 6016;
                    c.A1 = c.S3;
                    c.RA = 2149189460u;
                    AllocEntity_rtop(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u)
                    {
                        c.A0 = 28u;
                        goto L3;
                    }

                    c.A0 = 28u;
                    c.A1 = c.S0;
                    c.RA = 2149189480u;
                    CreateEntityFromCurrentEntity_rtop(c, m);
                    c.V0 = 256u;
                    memory.WriteU16(c.S0 + 48, (ushort)c.V0);
                    // Reaches L3 whether or not the allocation succeeded. So this path also runs
                    // call id 1565 and the id-12 spawn.
                    goto L3;

                    L2:
                    c.V0 = 2147745792u;
                    c.V0 = memory.ReadU32(c.V0 - 14372);
                    c.A0 = 1565u;
                    c.RA = 2149189512u;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 22184;
                    c.A1 = c.A0 + 6016;
                    goto L4;

                    L3:
                    c.V0 = 2147745792u;
                    c.V0 = memory.ReadU32(c.V0 - 14372);
                    c.A0 = 1565u;
                    c.RA = 2149189548u;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 22184;
                    // Passes the same range as L2: base-22184 to base-16168, 6016 bytes wide. The
                    // first allocation of this function uses a range 12032 bytes higher.
                    c.A1 = 2148007936u;
                    c.A1 = c.A1 - 16168;
                    L4:
                    c.RA = 2149189572u;
                    AllocEntity_rtop(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u)
                    {
                        c.A0 = 12u;
                    }
                    else
                    {
                        c.A0 = 12u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149189596u;
                        CreateEntityFromEntity_rtop(c, m);
                        c.V0 = memory.ReadU16(c.S1 + 48);
                        // Masking with 511 keeps the low 9 parameter bits and drops the type held
                        // in bits 12 to 15.
                        c.V0 = c.V0 & 511u;
                        memory.WriteU16(c.S0 + 48, (ushort)c.V0);
                    }

                    // These paths end by blocking respawn and destroying the entity. Unlike L5 and
                    // L6, they do not turn it into an item drop.
                    c.A0 = c.S1;
                    c.RA = 2149189620u;
                    PreventEntityFromRespawning_rtop(c, m);
                    c.A0 = c.S1;
                    c.RA = 2149189628u;
                    DestroyEntity_rtop(c, m);
                    goto L7;
                }

                L5:
                c.V0 = 2147745792u;
                c.V0 = memory.ReadU32(c.V0 - 14372);
                c.A0 = 1588u;
                L6:
                c.RA = 2149189656u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S1;
                c.RA = 2149189664u;
                ReplaceBreakableWithItemDrop_rtop(c, m);
            }

            L7:
            c.RA = memory.ReadU32(c.SP + 56);
            c.S7 = memory.ReadU32(c.SP + 52);
            c.S6 = memory.ReadU32(c.SP + 48);
            c.S5 = memory.ReadU32(c.SP + 44);
            c.S4 = memory.ReadU32(c.SP + 40);
            c.S3 = memory.ReadU32(c.SP + 36);
            c.S2 = memory.ReadU32(c.SP + 32);
            c.S1 = memory.ReadU32(c.SP + 28);
            c.S0 = memory.ReadU32(c.SP + 24);
            c.SP = c.SP + 64;
        }

#if false // Left out of the build (see README): needs UnkPrimHelper_rtop, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RTOP_EntityBreakableDebris(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.SP = c.SP - 72;
            memory.WriteU32(c.SP + 60, c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 64, c.RA);
            memory.WriteU32(c.SP + 56, c.S0);
            c.V1 = memory.ReadU16(c.S1 + 44);
            // Step 0 sets up, step 1 updates, and any other step returns without doing anything.
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto L2;
                }
                goto L0;
            }

            // Parameter bit 256 picks the static set-up instead of the moving one.
            c.V0 = memory.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1400u;
                c.RA = 2149189800u;
                InitializeEntity_rtop(c, m);
                c.V0 = 4294934532u;
                memory.WriteU16(c.S1 + 84, (ushort)c.V0);
                c.V0 = 91u;
                memory.WriteU16(c.S1 + 90, (ushort)c.V0);
                c.V0 = 512u;
                memory.WriteU16(c.S1 + 22, (ushort)c.V0);
                c.V0 = 21u;
                memory.WriteU16(c.S1 + 86, (ushort)c.V0);
                c.V0 = 106u;
                memory.WriteU16(c.S1 + 36, (ushort)c.V0);
                c.V0 = 256u;
                // Step 256 is neither 0 nor 1. Every later call skips both branches and returns at
                // once, so this variant is set up once and never moved.
                memory.WriteU16(c.S1 + 44, (ushort)c.V0);
                goto L2;
            }

            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1376u;
            c.RA = 2149189868u;
            InitializeEntity_rtop(c, m);
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32(c.V0 - 14408);
            c.A1 = 2u;
            c.RA = 2149189892u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            // A result of -1 (after sign-extending its low 16 bits) means no slot was given. The
            // entity is then destroyed before it ever moves.
            if (c.A1 == c.V0)
            {
                // Builds index*52 from shifts and adds: 2a, 3a, 12a, 13a, 52a. For example, index
                // 3 gives 156 bytes past base+28652.
                c.V0 = c.A1 << 1;
                goto L1;
            }
            else
            {
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                c.S0 = c.V0 + c.V1;
                c.A0 = c.S0;
                c.V0 = memory.ReadU32(c.S1 + 52);
                c.V1 = 8388608u;
                // Stores the slot index at +100 and its address at +124, and sets bit 0x800000 in
                // the flags at +52. The update step reads the slot back through +124.
                memory.WriteU32(c.S1 + 100, c.A1);
                memory.WriteU32(c.S1 + 124, c.S0);
                c.V0 = c.V0 | c.V1;
                memory.WriteU32(c.S1 + 52, c.V0);
                c.RA = 2149189972u;
                Dispatcher.Call(c, m, 2149250932u);
                c.V0 = 22u;
                memory.WriteU16(c.S0 + 26, (ushort)c.V0);
                c.V0 = 516u;
                memory.WriteU16(c.S0 + 14, (ushort)c.V0);
                c.V0 = 152u;
                memory.WriteU8(c.S0 + 36, (byte)c.V0);
                memory.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V0 = 167u;
                memory.WriteU8(c.S0 + 48, (byte)c.V0);
                memory.WriteU8(c.S0 + 24, (byte)c.V0);
                c.V0 = memory.ReadU16(c.S1 + 48);
                // The byte pair comes from param*16-124, with the second row 15 higher. For
                // example, param 10 gives 36 and 51.
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - 124u;
                c.V1 = c.V0 + 15u;
                memory.WriteU8(c.S0 + 25, (byte)c.V1);
                memory.WriteU8(c.S0 + 13, (byte)c.V1);
                c.V1 = memory.ReadU32(c.S0);
                memory.WriteU8(c.S0 + 49, (byte)c.V0);
                memory.WriteU8(c.S0 + 37, (byte)c.V0);
                c.V0 = memory.ReadU16(c.S1 + 2);
                memory.WriteU16(c.V1 + 20, (ushort)c.V0);
                c.V1 = memory.ReadU32(c.S0);
                c.V0 = memory.ReadU16(c.S1 + 6);
                memory.WriteU16(c.V1 + 10, (ushort)c.V0);
                c.V0 = memory.ReadU32(c.S0);
                c.V1 = 16u;
                memory.WriteU16(c.V0 + 28, (ushort)c.V1);
                c.V0 = memory.ReadU32(c.S0);
                memory.WriteU16(c.V0 + 30, (ushort)c.V1);
                c.V1 = memory.ReadU32(c.S0);
                c.V0 = 128u;
                memory.WriteU8(c.V1 + 42, (byte)c.V0);
                c.V1 = memory.ReadU16(c.S1 + 36);
                c.V0 = 2u;
                memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                memory.WriteU16(c.S0 + 38, (ushort)c.V1);
                c.RA = 2149190136u;
                Random_rtop(c, m);
                // Speed magnitude is (rand&7)<<12 plus 0x8000, which ranges from 32768 to 61440.
                // It is negated when +20 is zero.
                c.V0 = c.V0 & 7u;
                c.V0 = c.V0 << 12;
                c.S0 = 32768u;
                c.V1 = memory.ReadU16(c.S1 + 20);
                c.V0 = c.V0 + c.S0;
                if (c.V1 != 0u)
                {
                    memory.WriteU32(c.S1 + 8, c.V0);
                }
                else
                {
                    memory.WriteU32(c.S1 + 8, c.V0);
                    c.V0 = 0u - c.V0;
                    memory.WriteU32(c.S1 + 8, c.V0);
                }

                c.RA = 2149190180u;
                Random_rtop(c, m);
                c.V0 = c.V0 & 7u;
                c.V0 = c.V0 << 12;
                // Gives +12 a start value from -32768 to -4096, in steps of 4096.
                c.V0 = c.V0 - c.S0;
                memory.WriteU32(c.S1 + 12, c.V0);
            }

            L0:
            c.RA = 2149190204u;
            MoveEntity_rtop(c, m);
            c.V0 = memory.ReadU32(c.S1 + 12);
            c.S0 = memory.ReadU32(c.S1 + 124);
            // Adds 8192 to +12 on every call. From the start range above, it reaches zero or above
            // within 1 to 4 calls.
            c.V0 = c.V0 + 8192u;
            memory.WriteU32(c.S1 + 12, c.V0);
            c.V1 = memory.ReadU32(c.S0);
            c.V0 = memory.ReadU16(c.S1 + 2);
            memory.WriteU16(c.V1 + 20, (ushort)c.V0);
            c.V1 = memory.ReadU32(c.S0);
            c.V0 = memory.ReadU16(c.S1 + 6);
            memory.WriteU16(c.V1 + 10, (ushort)c.V0);
            // The halfword at +26 of the linked record moves by +16 or -16 per call, depending on
            // +20.
            c.V0 = memory.ReadU16(c.S1 + 20);
            if (c.V0 != 0u)
            {
                c.V1 = memory.ReadU32(c.S0);
                c.V0 = memory.ReadU16(c.V1 + 26);
                c.V0 = c.V0 + 16u;
            }
            else
            {
                c.V1 = memory.ReadU32(c.S0);
                c.V0 = memory.ReadU16(c.V1 + 26);
                c.V0 = c.V0 - 16u;
            }

            memory.WriteU16(c.V1 + 26, (ushort)c.V0);
            c.A0 = c.S0;
            c.RA = 2149190320u;
            UnkPrimHelper_rtop(c, m);
            // A2 points at the scratch area at SP+16 inside this frame. The call fills it, and bit
            // 0 of its first word is tested below.
            c.A2 = c.SP + 16;
            c.A3 = 0u;
            c.A1 = memory.ReadU16(c.S1 + 6);
            c.A0 = (uint)(short)memory.ReadU16(c.S1 + 2);
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 8u;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149190360u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1u;
            // If bit 0 is clear, the piece keeps moving. If it is set, the piece runs call id
            // 1681, spawns id 2 with parameter 0, and destroys itself.
            if (c.V0 == 0u) goto L2;
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32(c.V0 - 14372);
            c.A0 = 1681u;
            c.RA = 2149190400u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 2149190416u;
            AllocEntity_rtop(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                c.A1 = c.S0;
                c.RA = 2149190436u;
                CreateEntityFromCurrentEntity_rtop(c, m);
                memory.WriteU16(c.S0 + 48, (ushort)0);
            }

            L1:
            c.A0 = c.S1;
            c.RA = 2149190448u;
            DestroyEntity_rtop(c, m);
            L2:
            c.RA = memory.ReadU32(c.SP + 64);
            c.S1 = memory.ReadU32(c.SP + 60);
            c.S0 = memory.ReadU32(c.SP + 56);
            c.SP = c.SP + 72;
        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityStairSwitch_rtop(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.SP = c.SP - 24;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20, c.RA);
            c.V0 = memory.ReadU16(c.S0 + 44);
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1472u;
                c.RA = 2149190520u;
                InitializeEntity_rtop(c, m);
                c.V1 = memory.ReadU16(c.S0 + 48);
                c.V0 = 5u;
                memory.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V0 = 6u;
                memory.WriteU8(c.S0 + 70, (byte)c.V0);
                memory.WriteU8(c.S0 + 71, (byte)c.V0);
                // A nonzero parameter jumps straight to step 4, moves +36 up by 2, and leaves the
                // array below untouched.
                if (c.V1 == 0u)
                {
                    memory.WriteU16(c.S0 + 60, (ushort)0);
                }
                else
                {
                    memory.WriteU16(c.S0 + 60, (ushort)0);
                    c.V0 = memory.ReadU16(c.S0 + 36);
                    c.V1 = 4u;
                    memory.WriteU16(c.S0 + 44, (ushort)c.V1);
                    c.V0 = c.V0 + 2u;
                    memory.WriteU16(c.S0 + 36, (ushort)c.V0);
                    goto L0;
                }

                c.V1 = memory.ReadU16(c.S0 + 22);
                c.V0 = 4u;
                memory.WriteU16(c.S0 + 86, (ushort)c.V0);
                memory.WriteU16(c.S0 + 60, (ushort)0);
                c.V1 = c.V1 + 1u;
                memory.WriteU16(c.S0 + 22, (ushort)c.V1);
                c.V1 = 2147942400u;
                c.V1 = memory.ReadU32(c.V1 + 12420);
                c.V0 = 808u;
                // Writes 808 into u16 element 9499 of the array loaded from the pointer slot.
                memory.WriteU16(c.V1 + 18998, (ushort)c.V0);
                c.V0 = 3u;
                // Step 3 and step 4 are not handled here. After set-up, later calls do nothing but
                // return.
                memory.WriteU16(c.S0 + 44, (ushort)c.V0);
            }

            L0:
            c.RA = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801A0BF4(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.SP = c.SP - 24;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20, c.RA);
            c.A1 = memory.ReadU16(c.S0 + 44);
            c.A0 = 2149187584u;
            c.A0 = c.A0 - 948;
            c.RA = 2149190680u;
            // Prints the current step and then the global word at +29684, on every call and at
            // every step.
            SoTN_main.FntPrint(c, m);
            c.A1 = 2148073472u;
            c.A1 = memory.ReadU32(c.A1 + 29684);
            c.A0 = 2149187584u;
            c.A0 = c.A0 - 936;
            c.RA = 2149190704u;
            SoTN_main.FntPrint(c, m);
            c.V1 = memory.ReadU16(c.S0 + 44);
            if (c.V1 == 0u)
            {
                c.V0 = 3u;
            }
            else
            {
                c.V0 = 3u;
                if (c.V1 != c.V0)
                {
                    goto L1;
                }
                goto L0;
            }

            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1472u;
            c.RA = 2149190752u;
            InitializeEntity_rtop(c, m);
            c.A1 = 10020u;
            c.A2 = 814u;
            c.A0 = 4u;
            c.V0 = memory.ReadU16(c.S0 + 36);
            c.V1 = 3u;
            memory.WriteU16(c.S0 + 86, (ushort)c.V1);
            memory.WriteU16(c.S0 + 86, (ushort)0);
            memory.WriteU16(c.S0 + 44, (ushort)c.V1);
            c.V0 = c.V0 + 2u;
            memory.WriteU16(c.S0 + 36, (ushort)c.V0);
            // The array base is reloaded on each pass, and A1 is used before it is incremented.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.A0 - 1u;
                c.V0 = c.A1 << 1;
                c.V1 = 2147942400u;
                c.V1 = memory.ReadU32(c.V1 + 12420);
                c.A1 = c.A1 + 1u;
                c.V0 = c.V0 + c.V1;
                if ((int)c.A0 < 0)
                {
                    break;
                }

                memory.WriteU16(c.V0, (ushort)c.A2);
            }

            // The loop also writes on the pass that exits it, using the address it computed on
            // that pass. So with A0 starting at 4, five halfwords get 814: elements 10020 to 10024
            // of the array loaded from the pointer slot.
            memory.WriteU16(c.V0, (ushort)c.A2);
            goto L1;

            L0:
            memory.WriteU16(c.S0 + 86, (ushort)0);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)memory.ReadU16(c.V0 + 13274);
            c.A0 = 2147942400u;
            c.A0 = (uint)(short)memory.ReadU16(c.A0 + 12430);
            c.A1 = 2147942400u;
            c.A1 = (uint)(short)memory.ReadU16(c.A1 + 13278);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)memory.ReadU16(c.V1 + 12434);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 - 545u;
            // Subtracting 545 and comparing unsigned tests 545 <= sum <= 703 in one step. Sums
            // below 545 wrap to large values and fail.
            c.V0 = (c.V0 < 159u) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.A1 = c.A1 + c.V1;
            }
            else
            {
                c.A1 = c.A1 + c.V1;
                // The second sum must be at least 1121 before the word at +29684 is checked.
                c.V0 = ((int)c.A1 < (int)1121u) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = 2148073472u;
                    c.V0 = memory.ReadU32(c.V0 + 29684);
                    // Values below 1246 leave everything unchanged until a later call.
                    c.V0 = ((int)c.V0 < (int)1246u) ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.V1 = 1275u;
                    }
                    else
                    {
                        c.V1 = 1275u;
                        c.V0 = 2147942400u;
                        c.V0 = memory.ReadU32(c.V0 + 12476);
                        c.At = 2147942400u;
                        // Sets the global at +12492 to 1275 and lowers the one at +12476 by 3.
                        // Step 3 then becomes 4, so this block runs only once.
                        memory.WriteU32(c.At + 12492, c.V1);
                        c.V0 = c.V0 - 3u;
                        c.At = 2147942400u;
                        memory.WriteU32(c.At + 12476, c.V0);
                        c.V0 = memory.ReadU16(c.S0 + 44);
                        c.V0 = c.V0 + 1u;
                        memory.WriteU16(c.S0 + 44, (ushort)c.V0);
                    }
                }
            }

            L1:
            c.RA = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
