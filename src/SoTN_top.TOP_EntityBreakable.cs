/*
 * Updates two kinds of entity, one call per entity per frame, using a CPU register context and a
 * flat memory image. TOP_EntityBreakable works on the entity whose address arrives in A0. It keeps
 * a step halfword at 0x2c and reads a param halfword at 0x30, whose top four bits pick a type.
 * That type indexes every per-type table near 0x80180b54–0x80180bdc. Once the entity's halfword at
 * 0x44 becomes nonzero, it spawns entities through AllocEntity_top and the CreateEntity helpers,
 * then either calls ReplaceBreakableWithItemDrop_top or destroys itself. TOP_EntityBreakableDebris
 * runs spawned pieces: step 0 fills a 52-byte record, and step 1 moves the piece each frame until
 * a query through a function pointer sets bit 0 of its result.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

using static Recompiled.SoTN_top;

public static partial class SoTN_top
{
    /// <summary>
    /// Saves S0–S7 and RA in a 0x40-byte frame and keeps the entity pointer in S1 for the whole
    /// call. The path through L_epilogue reloads the same slots and releases the same 0x40 bytes,
    /// so the slot offsets in the prologue and that epilogue must stay paired.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TOP_EntityBreakable(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        c.SP -= 0x40u;
        ps.WriteU32(c.SP + 0x1cu, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 0x38u, c.RA);
        ps.WriteU32(c.SP + 0x34u, c.S7);
        ps.WriteU32(c.SP + 0x30u, c.S6);
        ps.WriteU32(c.SP + 0x2cu, c.S5);
        ps.WriteU32(c.SP + 0x28u, c.S4);
        ps.WriteU32(c.SP + 0x24u, c.S3);
        ps.WriteU32(c.SP + 0x20u, c.S2);
        ps.WriteU32(c.SP + 0x18u, c.S0);
        // V0 holds the param and V1 holds the step; a step of zero means the entity has not been
        // set up yet.
        c.V0 = ps.ReadU16(c.S1 + 0x30u);
        c.V1 = ps.ReadU16(c.S1 + 0x2cu);

        // Both arms compute the type as param >> 12; only the zero-step arm runs the one-time
        // setup. For example, param 0x3005 gives type 3.
        if (c.V1 != 0) {
            c.S4 = c.V0 >> 12;
        } else {
            c.S4 = c.V0 >> 12;
            // The setup passes 0x80180994 to InitializeEntity_top. It then sets halfword 0x24 to
            // the global halfword at 0x80097408 minus 0x14.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x994u;
            c.RA = 0x801a93e0u;
            InitializeEntity_top(c, m);
            c.V0 = 0x80090000u;
            c.V0 = ps.ReadU16(c.V0 + 0x7408u);
            c.V0 = c.V0 - 0x14u;
            ps.WriteU16(c.S1 + 0x24u, (ushort)c.V0);
            // Copies per-type values into the entity. Byte tables at 0xbd0 and 0xb7c are indexed
            // by the type, and halfword tables at 0xba8, 0xbbc, 0xb94 and 0xbdc by type*2. For
            // type 3, the bytes come from offset 3 and the halfwords from offset 6.
            c.V0 = c.S4 & 0xffffu;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V1 = ps.ReadU8(c.At + 0xbd0u);
            ps.WriteU8(c.S1 + 0x18u, (byte)c.V1);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V1 = ps.ReadU8(c.At + 0xb7cu);
            c.V0 = c.V0 << 1;
            ps.WriteU8(c.S1 + 0x47u, (byte)c.V1);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V1 = ps.ReadU16(c.At + 0xba8u);
            ps.WriteU16(c.S1 + 0x54u, (ushort)c.V1);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V1 = ps.ReadU16(c.At + 0xbbcu);
            ps.WriteU16(c.S1 + 0x5au, (ushort)c.V1);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V1 = ps.ReadU16(c.At + 0xb94u);
            ps.WriteU16(c.S1 + 0x16u, (ushort)c.V1);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU16(c.At + 0xbdcu);
            ps.WriteU16(c.S1 + 0x12u, (ushort)c.V0);
        }

        // S2 keeps the masked type for the later table lookups. The word table at 0x80180b54,
        // indexed by type*4, supplies the A0 argument for AnimateEntity_top, with the entity in
        // A1.
        c.S2 = c.S4 & 0xffffu;
        c.V0 = c.S2 << 2;
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.A0 = ps.ReadU32(c.At + 0xb54u);
        c.A1 = c.S1;
        c.RA = 0x801a948cu;
        AnimateEntity_top(c, m);

        // A zero halfword at 0x44 skips all spawning and goes straight to the epilogue.
        c.V0 = ps.ReadU16(c.S1 + 0x44u);
        if (c.V0 != 0) {
            // The allocation range starts at 0x80080000-0x27a8 = 0x8007D858 and ends 0x1780 bytes
            // later, at 0x8007EFD8. If the allocation fails, the spawn is skipped and handling
            // still continues.
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 0x27a8u;
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x801a94acu;
            AllocEntity_top(c, m);
            c.S0 = c.V0;

            if (c.S0 == 0) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = c.S0;
                c.RA = 0x801a94c0u;
                CreateEntityFromCurrentEntity_top(c, m);
                c.At = 0x80180000u;
                c.At = c.At + c.S2;
                // The new entity's param comes from the byte table at 0x80180b88, indexed by the
                // type.
                c.V0 = ps.ReadU8(c.At + 0xb88u);
                ps.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
            }

            // One unsigned compare covers types 2 through 9. Types 0 and 1 wrap to huge values,
            // and types of 10 or more fail the test; all of these fall through to L_defaultSound.
            c.V1 = c.S2 - 2u;
            c.V0 = (uint)(c.V1 < 8 ? 1 : 0);

            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                // The jump table starts at 0x801b0000-0x76e4 = 0x801A891C and holds one word per
                // type, starting at type 2. Type 3 therefore reads the word at 0x801A8920.
                c.V0 = c.V1 << 2;
                c.At = 0x801b0000u;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At - 0x76e4u);

                uint targetAddr = c.V0;
                // Each known table address maps to a label in this method. Any other address is
                // called through Dispatcher.Call, and the method returns straight after that call.
                switch (targetAddr)
                {
                    case 0x801a94fcu:
                    goto L_stones;
                    case 0x801a95e0u:
                    goto L_largeSpawn;
                    case 0x801a9618u:
                    goto L_soundNear;
                    case 0x801a963cu:
                    goto L_soundFar;
                    case 0x801a96a8u:
                    goto L_defaultSound;
                    case 0x801a9a2cu:
                    goto L_8;
                    case 0x801a9ad0u:
                    goto L_9;
                    case 0x801a9b40u:
                    goto L_10;
                    case 0x801a9ba4u:
                    goto L_12;
                    case 0x801a9ca0u:
                    goto L_15;
                    default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
                }

L_stones:
                c.S5 = 3u;
                c.RA = 0x801a9504u;
                GetSideToPlayer_top(c, m);
                c.V0 = c.V0 & 1u;
                c.V1 = ps.ReadU16(c.S1 + 0x6u);
                c.A0 = c.S4 & 0xffffu;
                ps.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
                c.V0 = 2u;

                if (c.A0 != c.V0) {
                    c.S3 = c.V1 - 0x28u;
                } else {
                    // S3 is the first piece's halfword 0x6 value: the breakable's own 0x6 minus
                    // 0x28.
                    c.S3 = c.V1 - 0x28u;
                    c.S5 = 4u;
                }

                // S4 walks the halfword table at 0x80180bf4, which supplies one param per pass.
                // Type 3 starts ten bytes, or five entries, further in.
                c.V1 = 0x80180000u;
                c.V1 = c.V1 + 0xbf4u;
                c.V0 = 3u;

                if (c.A0 != c.V0) {
                    c.S2 = 0u;
                } else {
                    c.S2 = 0u;
                    c.V1 = c.V1 + 0xau;
                }

                // S5 is always 3 or 4 at this point, so the loop below always runs.
                if (c.S5 == 0) {
                    c.S4 = c.V1;
                } else {
                    c.S4 = c.V1;
                    c.S6 = 0x80080000u;
                    c.S6 = c.S6 - 0x27a8u;
                    c.S7 = c.S6 + 0x1780u;

                    // Each pass polls interrupts and tries two allocations. The first entity gets
                    // A0 0x27, the shared 0x6 value, the next table param and a copy of halfword
                    // 0x14. The second gets A0 2, the same 0x6 value and param 0. Worked example:
                    // type 2 with 0x6 = 0x80 runs four passes, at 0x58, 0x68, 0x78 and 0x88.
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A0 = c.S6;
                        c.A1 = c.S7;
                        c.RA = 0x801a955cu;
                        AllocEntity_top(c, m);
                        c.S0 = c.V0;

                        if (c.S0 == 0) {
                            c.A0 = 0x27u;
                        } else {
                            c.A0 = 0x27u;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 0x801a9574u;
                            CreateEntityFromEntity_top(c, m);
                            ps.WriteU16(c.S0 + 0x6u, (ushort)c.S3);
                            c.V0 = ps.ReadU16(c.S4);
                            ps.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
                            c.V0 = ps.ReadU16(c.S1 + 0x14u);
                            ps.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
                        }

                        c.A0 = c.S6;
                        c.A1 = c.S7;
                        c.RA = 0x801a959cu;
                        AllocEntity_top(c, m);
                        c.S0 = c.V0;

                        if (c.S0 == 0) {
                            // The table pointer advances even when an allocation fails, so later
                            // passes keep their own entries.
                            c.S4 = c.S4 + 0x2u;
                        } else {
                            c.S4 = c.S4 + 0x2u;
                            c.A0 = 2u;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 0x801a95b8u;
                            CreateEntityFromEntity_top(c, m);
                            ps.WriteU16(c.S0 + 0x6u, (ushort)c.S3);
                            ps.WriteU16(c.S0 + 0x30u, (ushort)0);
                        }

                        c.S2 = c.S2 + 0x1u;
                        // This compare is signed, but S2 counts up from 0 to at most 4, so it
                        // behaves the same as an unsigned one.
                        c.V0 = (uint)((int)c.S2 < (int)c.S5 ? 1 : 0);
                        if (c.V0 == 0) {
                            break;
                        }
                        c.S3 = c.S3 + 0x10u;
                    }

                    c.S3 = c.S3 + 0x10u;
                }

                // Calls the function pointer stored at 0x8003C7DC with A0 = 0x67f through
                // L_playSound. That path then calls ReplaceBreakableWithItemDrop_top instead of
                // destroying the entity.
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3824u);
                c.A0 = 0x67fu;
                goto L_playSound;

L_largeSpawn:
                c.S2 = 0x80080000u;
                c.S2 = c.S2 - 0x56a8u;
                c.A0 = c.S2;
                c.S3 = c.S2 + 0x1780u;
                c.A1 = c.S3;
                c.RA = 0x801a95f8u;
                AllocEntity_top(c, m);
                c.S0 = c.V0;

                if (c.S0 == 0) {
                    c.A0 = 0x27u;
                    goto L_soundFar;
                }
                c.A0 = 0x27u;
                c.A1 = c.S0;
                c.RA = 0x801a960cu;
                CreateEntityFromCurrentEntity_top(c, m);
                c.V0 = 0x100u;
                ps.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
                goto L_soundFar;

L_soundNear:
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3824u);
                c.A0 = 0x61du;
                c.RA = 0x801a962cu;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 0x56a8u;
                c.A1 = c.A0 + 0x1780u;
                goto L_spawnDebris;

L_soundFar:
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3824u);
                c.A0 = 0x61du;
                c.RA = 0x801a9650u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 0x56a8u;
                c.A1 = 0x80080000u;
                c.A1 = c.A1 - 0x3f28u;

L_spawnDebris:
                c.RA = 0x801a9668u;
                AllocEntity_top(c, m);
                c.S0 = c.V0;

                if (c.S0 == 0) {
                    c.A0 = 0xcu;
                } else {
                    c.A0 = 0xcu;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801a9680u;
                    CreateEntityFromEntity_top(c, m);
                    c.V0 = ps.ReadU16(c.S1 + 0x30u);
                    c.V0 = c.V0 & 0x1ffu;
                    ps.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
                }

                c.A0 = c.S1;
                c.RA = 0x801a9698u;
                PreventEntityFromRespawning_top(c, m);
                c.A0 = c.S1;
                c.RA = 0x801a96a0u;
                DestroyEntity_top(c, m);
                goto L_epilogue;
            }

// Types outside 2–9 arrive here and call the 0x8003C7DC pointer with A0 = 0x634.
L_defaultSound:
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 0x3824u);
            c.A0 = 0x634u;

L_playSound:
            c.RA = 0x801a96bcu;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;
            c.RA = 0x801a96c4u;
            ReplaceBreakableWithItemDrop_top(c, m);
        }

L_epilogue:
        c.RA = ps.ReadU32(c.SP + 0x38u);
        c.S7 = ps.ReadU32(c.SP + 0x34u);
        c.S6 = ps.ReadU32(c.SP + 0x30u);
        c.S5 = ps.ReadU32(c.SP + 0x2cu);
        c.S4 = ps.ReadU32(c.SP + 0x28u);
        c.S3 = ps.ReadU32(c.SP + 0x24u);
        c.S2 = ps.ReadU32(c.SP + 0x20u);
        c.S1 = ps.ReadU32(c.SP + 0x1cu);
        c.S0 = ps.ReadU32(c.SP + 0x18u);
        c.SP = c.SP + 0x40u;
        return;

L_8:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0xa00u;
        c.RA = 0x801a9a3cu;
        InitializeEntity_top(c, m);
        c.V1 = ps.ReadU16(c.S0 + 0x30u);
        c.V0 = 5u;
        ps.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
        c.V0 = 6u;
        ps.WriteU8(c.S0 + 0x46u, (byte)c.V0);
        ps.WriteU8(c.S0 + 0x47u, (byte)c.V0);
        c.V0 = 2u;

        // A nonzero param sets step 4 and adds 2 to halfword 0x24. A zero param checks the global
        // byte at 0x8003BE80, which L_10 sets to 1.
        if (c.V1 == 0) {
            ps.WriteU16(c.S0 + 0x3cu, (ushort)c.V0);
        } else {
            ps.WriteU16(c.S0 + 0x3cu, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 0x24u);
            c.V1 = 4u;
            ps.WriteU16(c.S0 + 0x2cu, (ushort)c.V1);
            c.V0 = c.V0 + 0x2u;
            ps.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
            goto L_15;
        }

        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU8(c.V0 - 0x4180u);

        if (c.V0 == 0) {
            c.V0 = 4u;
        } else {
            c.V0 = 4u;
            // When that global byte is set, this path sets 0x56 to 4, clears 0x3c and increments
            // 0x16. It writes 0x328 through the pointer at 0x80073084 plus 0x35c8, then sets step
            // 3; otherwise 0x327 is written there instead.
            c.V1 = ps.ReadU16(c.S0 + 0x16u);
            ps.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 0x3cu, (ushort)0);
            c.V1 = c.V1 + 0x1u;
            ps.WriteU16(c.S0 + 0x16u, (ushort)c.V1);
            c.V1 = 0x80070000u;
            c.V1 = ps.ReadU32(c.V1 + 0x3084u);
            c.V0 = 0x328u;
            ps.WriteU16(c.V1 + 0x35c8u, (ushort)c.V0);
            c.V0 = 3u;
            ps.WriteU16(c.S0 + 0x2cu, (ushort)c.V0);
            goto L_15;
        }

        c.V1 = 0x80070000u;
        c.V1 = ps.ReadU32(c.V1 + 0x3084u);
        c.V0 = 0x327u;
        ps.WriteU16(c.V1 + 0x35c8u, (ushort)c.V0);
        goto L_15;

L_9:
        c.V0 = ps.ReadU8(c.S0 + 0x48u);
        if (c.V0 == 0) {
            c.V0 = 0x328u;
            goto L_15;
        }
        c.V0 = 0x328u;
        c.V1 = 0x80070000u;
        c.V1 = ps.ReadU32(c.V1 + 0x3084u);
        ps.WriteU16(c.V1 + 0x35c8u, (ushort)c.V0);
        c.V0 = 4u;
        ps.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32(c.V0 - 0x3824u);
        c.A0 = 0x644u;
        c.RA = 0x801a9b0cu;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 0x27a8u;
        c.A1 = c.A0 + 0x1780u;
        c.RA = 0x801a9b1cu;
        AllocEntity_top(c, m);
        c.S1 = c.V0;

        if (c.S1 == 0) {
            c.A0 = 0x17u;
            goto L_11;
        }
        c.A0 = 0x17u;
        c.A1 = c.S0;
        c.A2 = c.S1;
        c.RA = 0x801a9b34u;
        CreateEntityFromEntity_top(c, m);
        c.V0 = 1u;
        ps.WriteU16(c.S1 + 0x30u, (ushort)c.V0);
        goto L_11;

L_10:
        c.V0 = ps.ReadU8(c.S0 + 0x48u);
        if (c.V0 == 0) {
            goto L_15;
        }
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32(c.V0 - 0x3824u);
        c.A0 = 0x640u;
        c.RA = 0x801a9b64u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ps.ReadU16(c.S0 + 0x16u);
        ps.WriteU16(c.S0 + 0x3cu, (ushort)0);
        c.V0 = c.V0 + 0x1u;
        ps.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
        c.V1 = 0x80040000u;
        c.V1 = ps.ReadU32(c.V1 - 0x3794u);
        c.V0 = 1u;
        c.At = 0x80040000u;
        ps.WriteU8(c.At - 0x4180u, (byte)c.V0);
        c.A0 = 0x94u;
        c.RA = 0x801a9b90u;
        Dispatcher.Call(c, m, c.V1);

L_11:
        c.V0 = ps.ReadU16(c.S0 + 0x2cu);
        c.V0 = c.V0 + 0x1u;
        ps.WriteU16(c.S0 + 0x2cu, (ushort)c.V0);
        goto L_15;

L_12:
        c.V1 = ps.ReadU16(c.S0 + 0x2eu);
        c.V0 = 1u;

        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.V0 = 0xcu;
                    goto L_13;
                }
                c.V0 = 0xcu;
                goto L_15;
            }
            c.V0 = 2u;
            if (c.V1 != c.V0) {
                goto L_15;
            }
            goto L_14;

L_13:
            c.V1 = ps.ReadU16(c.S0 + 0x2eu);
            ps.WriteU8(c.S0 + 0x19u, (byte)c.V0);
            c.V0 = 0x60u;
            ps.WriteU8(c.S0 + 0x6cu, (byte)c.V0);
            ps.WriteU32(c.S0 + 0x8u, 0u);
            ps.WriteU32(c.S0 + 0xcu, 0u);
            c.V1 = c.V1 + 0x1u;
            ps.WriteU16(c.S0 + 0x2eu, (ushort)c.V1);
        }

        c.RA = 0x801a9c08u;
        // After MoveEntity_top, adds 0x40 to halfword 0x1e and passes 0x80180cac to
        // UnkCollisionFunc3_top. Bit 0 of its result advances the sub-state; otherwise the word at
        // 0xc drops by 0x2000.
        MoveEntity_top(c, m);
        c.V0 = ps.ReadU16(c.S0 + 0x1eu);
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0xcacu;
        c.V0 = c.V0 + 0x40u;
        ps.WriteU16(c.S0 + 0x1eu, (ushort)c.V0);
        c.RA = 0x801a9c20u;
        UnkCollisionFunc3_top(c, m);
        c.V0 = c.V0 & 1u;

        if (c.V0 != 0) {
            c.V0 = ps.ReadU16(c.S0 + 0x2eu);
            c.V0 = c.V0 + 0x1u;
            ps.WriteU16(c.S0 + 0x2eu, (ushort)c.V0);
            goto L_15;
        }
        c.V0 = ps.ReadU32(c.S0 + 0xcu);
        c.V0 = c.V0 - 0x2000u;
        ps.WriteU32(c.S0 + 0xcu, c.V0);
        goto L_15;

L_14:
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32(c.V0 - 0x3824u);
        c.A0 = 0x652u;
        c.RA = 0x801a9c68u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 0x27a8u;
        c.A1 = c.A0 + 0x1780u;
        c.RA = 0x801a9c78u;
        AllocEntity_top(c, m);
        c.S1 = c.V0;

        if (c.S1 == 0) {
            c.A0 = 2u;
        } else {
            c.A0 = 2u;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 0x801a9c90u;
            CreateEntityFromEntity_top(c, m);
            c.V0 = 0x11u;
            ps.WriteU16(c.S1 + 0x30u, (ushort)c.V0);
        }

        c.A0 = c.S0;
        c.RA = 0x801a9ca0u;
        DestroyEntity_top(c, m);

L_15:
        c.RA = ps.ReadU32(c.SP + 0x18u);
        c.S1 = ps.ReadU32(c.SP + 0x14u);
        c.S0 = ps.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x20u;
    }

    /// <summary>
    /// Saves S0, S1 and RA in a 0x48-byte frame; bytes 0x10 upward of that frame also serve as the
    /// output buffer for the query below. The step at 0x2c picks the path: 0 sets up, 1 runs the
    /// per-frame update, and anything else returns at once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TOP_EntityBreakableDebris(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        c.SP -= 0x48u;
        ps.WriteU32(c.SP + 0x3cu, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 0x40u, c.RA);
        ps.WriteU32(c.SP + 0x38u, c.S0);
        c.V1 = ps.ReadU16(c.S1 + 0x2cu);

        if (c.V1 == 0) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                goto L_80073578;
            }
            goto L_800736a4;
        }

        // With param bit 0x100 set, the entity gets fixed field values and step 0x100. From then
        // on, every call takes the early return.
        c.V0 = ps.ReadU16(c.S1 + 0x30u);
        c.V0 = c.V0 & 256u;

        if (c.V0 != 0) {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x9c4u;
            c.RA = 0x801a974cu;
            InitializeEntity_top(c, m);
            c.V0 = 0xffff8006u;
            ps.WriteU16(c.S1 + 0x54u, (ushort)c.V0);
            c.V0 = 0x5bu;
            ps.WriteU16(c.S1 + 0x5au, (ushort)c.V0);
            c.V0 = 0x238u;
            ps.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
            c.V0 = 0x15u;
            ps.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
            c.V0 = 0x6au;
            ps.WriteU16(c.S1 + 0x24u, (ushort)c.V0);
            c.V0 = 0x100u;
            ps.WriteU16(c.S1 + 0x2cu, (ushort)c.V0);
            goto L_80073578;
        }

        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x9acu;
        c.RA = 0x801a9790u;
        InitializeEntity_top(c, m);
        // Calls the pointer at 0x8003C7B8 with A0 4 and A1 2. The result is sign-extended from 16
        // bits, and -1 destroys the entity without spawning anything.
        c.A0 = 4u;
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32(c.V0 - 0x3848u);
        c.A1 = 2u;
        c.RA = 0x801a97a8u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xffffffffu;

        if (c.A1 == c.V0) {
            c.V0 = c.A1 << 1;
            goto L_destroy;
        }
        // Multiplies the index by 52 in steps: ((a*2+a)*4+a)*4. Index 3 gives 0x80086fec + 0x9c =
        // 0x80087088. The index goes to 0x64, the record address goes to 0x7c, and flag bit
        // 0x800000 is set at 0x34.
        c.V0 = c.A1 << 1;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6fecu;
        c.S0 = c.V0 + c.V1;
        c.A0 = c.S0;
        c.V0 = ps.ReadU32(c.S1 + 0x34u);
        c.V1 = 0x800000u;
        ps.WriteU32(c.S1 + 0x64u, c.A1);
        ps.WriteU32(c.S1 + 0x7cu, c.S0);
        c.V0 = c.V0 | c.V1;
        ps.WriteU32(c.S1 + 0x34u, c.V0);
        c.RA = 0x801a97f8u;
        UnkPolyFunc2_top(c, m);
        c.V0 = 0x16u;
        ps.WriteU16(c.S0 + 0x1au, (ushort)c.V0);
        c.V0 = 0x23cu;
        ps.WriteU16(c.S0 + 0xeu, (ushort)c.V0);
        c.V0 = 0x98u;
        ps.WriteU8(c.S0 + 0x24u, (byte)c.V0);
        ps.WriteU8(c.S0 + 0xcu, (byte)c.V0);
        c.V0 = 0xa7u;
        ps.WriteU8(c.S0 + 0x30u, (byte)c.V0);
        ps.WriteU8(c.S0 + 0x18u, (byte)c.V0);
        // Derives the bytes at 0x19/0xd and 0x31/0x25 from the param. For example, param 8 gives
        // 0x80-0x7c = 4 and 4+0xf = 0x13.
        c.V0 = ps.ReadU16(c.S1 + 0x30u);
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - 0x7cu;
        c.V1 = c.V0 + 0xfu;
        ps.WriteU8(c.S0 + 0x31u, (byte)c.V1);
        ps.WriteU8(c.S0 + 0x25u, (byte)c.V1);
        // The record's first word points to a second structure. That structure gets halfwords 0x2
        // and 0x6 of the entity, 0x10 at 0x1c and 0x1e, and 0x80 at byte 0x2a.
        c.V1 = ps.ReadU32(c.S0);
        ps.WriteU8(c.S0 + 0x19u, (byte)c.V0);
        ps.WriteU8(c.S0 + 0xdu, (byte)c.V0);
        c.V0 = ps.ReadU16(c.S1 + 0x2u);
        ps.WriteU16(c.V1 + 0x14u, (ushort)c.V0);
        c.V1 = ps.ReadU32(c.S0);
        c.V0 = ps.ReadU16(c.S1 + 0x6u);
        ps.WriteU16(c.V1 + 0xau, (ushort)c.V0);
        c.V0 = ps.ReadU32(c.S0);
        c.V1 = 0x10u;
        ps.WriteU16(c.V0 + 0x1cu, (ushort)c.V1);
        c.V0 = ps.ReadU32(c.S0);
        ps.WriteU16(c.V0 + 0x1eu, (ushort)c.V1);
        c.V1 = ps.ReadU32(c.S0);
        c.V0 = 0x80u;
        ps.WriteU8(c.V1 + 0x2au, (byte)c.V0);
        c.V1 = ps.ReadU16(c.S1 + 0x24u);
        c.V0 = 2u;
        ps.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
        ps.WriteU16(c.S0 + 0x26u, (ushort)c.V1);
        c.RA = 0x801a989cu;
        Random_top(c, m);
        // The word at 0x8 gets 0x8000–0xf000 in steps of 0x1000, made negative when halfword 0x14
        // is zero. The word at 0xc gets -0x8000 to -0x1000; for example, a random value of 5 gives
        // 0x5000-0x8000 = -0x3000.
        c.V0 = c.V0 & 7u;
        c.V0 = c.V0 << 12;
        c.S0 = 0x8000u;
        c.V1 = ps.ReadU16(c.S1 + 0x14u);
        c.V0 = c.V0 + c.S0;

        if (c.V1 != 0) {
            ps.WriteU32(c.S1 + 0x8u, c.V0);
        } else {
            ps.WriteU32(c.S1 + 0x8u, c.V0);
            c.V0 = (uint)(0u - c.V0);
            ps.WriteU32(c.S1 + 0x8u, c.V0);
        }

        c.RA = 0x801a98c8u;
        Random_top(c, m);
        c.V0 = c.V0 & 7u;
        c.V0 = c.V0 << 12;
        c.V0 = c.V0 - c.S0;
        ps.WriteU32(c.S1 + 0xcu, c.V0);

L_800736a4:
        c.RA = 0x801a98e0u;
        // Each update adds 0x2000 to the word at 0xc after MoveEntity_top. It copies halfwords 0x2
        // and 0x6 into the linked structure again and moves that structure's 0x1a by 0x10, up or
        // down by 0x14.
        MoveEntity_top(c, m);
        c.V0 = ps.ReadU32(c.S1 + 0xcu);
        c.S0 = ps.ReadU32(c.S1 + 0x7cu);
        c.V0 = c.V0 + 0x2000u;
        ps.WriteU32(c.S1 + 0xcu, c.V0);
        c.V1 = ps.ReadU32(c.S0);
        c.V0 = ps.ReadU16(c.S1 + 0x2u);
        ps.WriteU16(c.V1 + 0x14u, (ushort)c.V0);
        c.V1 = ps.ReadU32(c.S0);
        c.V0 = ps.ReadU16(c.S1 + 0x6u);
        ps.WriteU16(c.V1 + 0xau, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S1 + 0x14u);

        if (c.V0 != 0) {
            c.V1 = ps.ReadU32(c.S0);
            c.V0 = ps.ReadU16(c.V1 + 0x1au);
            c.V0 = c.V0 + 0x10u;
        } else {
            c.V1 = ps.ReadU32(c.S0);
            c.V0 = ps.ReadU16(c.V1 + 0x1au);
            c.V0 = c.V0 - 0x10u;
        }
        ps.WriteU16(c.V1 + 0x1au, (ushort)c.V0);

        c.A0 = c.S0;
        c.RA = 0x801a9954u;
        // Passes the record in A0 to the code at 0x801ba3c8.
        Dispatcher.Call(c, m, 0x801ba3c8u);
        // Queries through the pointer at 0x8003C7BC. A0 is 0x2 sign-extended, A1 is 0x6 plus 8
        // sign-extended, and A2 points at the buffer in this frame; only bit 0 of its first word
        // is tested.
        c.A2 = c.SP + 0x10u;
        c.A3 = 0u;
        c.A1 = ps.ReadU16(c.S1 + 0x6u);
        c.A0 = (uint)(short)ps.ReadU16(c.S1 + 0x2u);
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32(c.V0 - 0x3844u);
        c.A1 = c.A1 + 0x8u;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801a997cu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ps.ReadU32(c.SP + 0x10u);
        c.V0 = c.V0 & 1u;

        if (c.V0 == 0) {
            goto L_80073578;
        }

        // On a hit, calls the 0x8003C7DC pointer with 0x691, spawns an entity with A0 2 and param
        // 0, and destroys this one.
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32(c.V0 - 0x3824u);
        c.A0 = 0x691u;
        c.RA = 0x801a99a4u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 0x27a8u;
        c.A1 = c.A0 + 0x1780u;
        c.RA = 0x801a99b4u;
        AllocEntity_top(c, m);
        c.S0 = c.V0;

        if (c.S0 == 0) {
            c.A0 = 2u;
        } else {
            c.A0 = 2u;
            c.A1 = c.S0;
            c.RA = 0x801a99c8u;
            CreateEntityFromCurrentEntity_top(c, m);
            ps.WriteU16(c.S0 + 0x30u, (ushort)0);
        }

L_destroy:
        c.A0 = c.S1;
        c.RA = 0x801a99d4u;
        DestroyEntity_top(c, m);

L_80073578:
        c.RA = ps.ReadU32(c.SP + 0x40u);
        c.S1 = ps.ReadU32(c.SP + 0x3cu);
        c.S0 = ps.ReadU32(c.SP + 0x38u);
        c.SP = c.SP + 0x48u;
    }
}
