/*
 * Update routines for game entities and one spawner, all working on a CPU register context and
 * emulated memory. Each entity is addressed by A0 and keeps its state at fixed offsets, such as
 * the step at +44, the substep at +46 and the parameters at +48. EntityHeartRoomGoldDoor_np3 runs
 * a multi-step sequence: it builds a linked list, rewrites eight tile entries, then shakes and
 * moves itself while clearing tiles and spawning children. EntityTilemapShufflerUnused_np3 copies
 * six tile halfwords once, and CreateExplosionPuff_np3 spawns six children that share parameters
 * taken from two calls to one fixed address. EntityExplosionPuffOpaque_np3 is a step machine whose
 * launch, flash, burst and fall branches each end by animating and destroying the entity once its
 * animation returns zero.
 */
#pragma warning disable MEN002

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_np3 {

        /// <summary>
        /// Branches on the step at +44. Step 0 sets up, step 1 waits for the byte flag at
        /// 0x80040000-0x41E2 and then advances, step 2 runs the moving and shaking phase, and any
        /// other value only runs the list walk at L_UpdatePrims. S1 holds the entity for the whole
        /// call, so it survives every call made here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHeartRoomGoldDoor_np3(CpuContext c, IMemory m) {
            // The memory must be a PSMemory; the cast throws for any other IMemory.
            PSMemory ps1 = (PSMemory)m;
            // Reserves a 40-byte frame and saves S1, RA and S0 at +28, +32 and +24; S1 then takes
            // the entity pointer from A0.
            c.SP = c.SP - 40;
            ps1.WriteU32(c.SP + 28u, c.S1);
            c.S1 = c.A0;
            ps1.WriteU32(c.SP + 32u, c.RA);
            ps1.WriteU32(c.SP + 24u, c.S0);
            c.V1 = ps1.ReadU16(c.S1 + 44u);
            c.V0 = 1;
            // Step 1 jumps past the setup block to the flag check further down.
            if (c.V1 == c.V0) {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            }
            else {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    // Of the unsigned steps below 2 other than 1, only 0 remains, and it reaches
                    // the setup. Step 2 goes to L_Rising; 3, 0x80 and other values only update the
                    // list.
                    if (c.V1 != 0) {
                        goto L_UpdatePrims;
                    }
                }
                else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L_UpdatePrims;
                    }
                    goto L_Rising;
                }
                // Setup initializes from the descriptor at 0x80180000+2728, then stores 0x25 at
                // +86 and 0x5E at +36. The +36 value is later copied into each list node with 0x18
                // added.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2728;
                c.RA = 2149277924u;
                InitializeEntity_np3(c, m);
                c.V0 = 0x25;
                ps1.WriteU16(c.S1 + 86u, (ushort)(c.V0));
                c.V0 = 0x5E;
                ps1.WriteU16(c.S1 + 36u, (ushort)(c.V0));
                c.V0 = 2147745792u;
                // If the byte flag is already set, setup is cut short. The step becomes 0x80,
                // which matches no branch on later calls, and the eight tiles are zeroed.
                c.V0 = ps1.ReadU8(c.V0 - 0x41E2);
                if (c.V0 == 0) {
                    c.A1 = 0x48;
                }
                else {
                    c.A1 = 0x48;
                    c.A0 = 7;
                    c.V0 = 0x80;
                    ps1.WriteU16(c.S1 + 44u, (ushort)(c.V0));
                    ps1.WriteU16(c.S1 + 86u, (ushort)(0));
                    // Writes 0 to eight tile halfwords. The base pointer is re-read from
                    // 0x80073084 on each pass, and the byte offset is A1*2, with A1 = 0x48, 0x58,
                    // … 0xB8, so 0x90 to 0x170 in steps of 0x20. The countdown from 7 breaks on
                    // its eighth decrement, and the line after the loop makes the eighth write.
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = c.A1 << 1;
                        c.A1 = c.A1 + 0x10;
                        c.V1 = 2147942400u;
                        c.V1 = ps1.ReadU32(c.V1 + 0x3084);
                        c.A0 = c.A0 - 1;
                        c.V0 = c.V0 + c.V1;
                        if ((int)c.A0 < 0) {
                            break;
                        }
                        ps1.WriteU16(c.V0 + 0x0, (ushort)(0));
                    }
                    ps1.WriteU16(c.V0 + 0x0, (ushort)(0));
                    goto L_UpdatePrims;
                }
                // Otherwise calls the function pointer stored at 0x80040000-0x3848 with A0 = 1 and
                // A1 = 0x40, and takes its result as an index.
                c.A0 = 1;
                c.V0 = 2147745792u;
                c.V0 = ps1.ReadU32(c.V0 - 0x3848);
                c.A1 = 0x40;
                c.RA = 2149278040u;
                Dispatcher.Call(c, m, c.V0);
                // The shift pair sign-extends the low halfword, so 0xFFFF becomes -1 and matches
                // the compare; in that case the entity destroys itself and leaves.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.A0 != c.V0) {
                    c.V0 = c.A0 << 1;
                }
                else {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S1;
                    c.RA = 2149278068u;
                    DestroyEntity_np3(c, m);
                    goto L_Epilogue;
                }
                // Scales the index by 52 (i*2+i = 3i, *4 = 12i, +i = 13i, *4 = 52i) and adds
                // 0x80086FEC; index 3 lands 156 bytes past that base. The index goes to +100 and
                // the element address to +124 as the list head. Bit 0x800000 is set in the flags
                // at +52, which gates the walk at L_UpdatePrims.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                c.V0 = ps1.ReadU32(c.S1 + 52u);
                c.V1 = 8388608;
                ps1.WriteU32(c.S1 + 100u, (uint)(c.A0));
                ps1.WriteU32(c.S1 + 124u, (uint)(c.S0));
                c.V0 = c.V0 | c.V1;
                // Nodes link through the word at +0. Each node gets fixed byte fields and +50 = 8,
                // and +43 is cleared so the walk skips it until it is flagged. +38 is set to the
                // entity's +36 plus 0x18, so 0x5E gives 0x76.
                if (c.S0 == 0) {
                    ps1.WriteU32(c.S1 + 52u, (uint)(c.V0));
                }
                else {
                    ps1.WriteU32(c.S1 + 52u, (uint)(c.V0));
                    c.V1 = 1;
                    c.A3 = 0x40;
                    c.A2 = 0x80;
                    c.A1 = 0x60;
                    c.A0 = 8;
                    do {
                        Interrupts.Poll(c, m);
                        ps1.WriteU8(c.S0 + 13u, (byte)(c.V1));
                        ps1.WriteU8(c.S0 + 12u, (byte)(c.V1));
                        ps1.WriteU8(c.S0 + 4u, (byte)(c.A3));
                        ps1.WriteU8(c.S0 + 6u, (byte)(c.A2));
                        ps1.WriteU8(c.S0 + 5u, (byte)(c.A1));
                        c.V0 = ps1.ReadU16(c.S1 + 36u);
                        ps1.WriteU16(c.S0 + 50u, (ushort)(c.A0));
                        ps1.WriteU8(c.S0 + 43u, (byte)(0));
                        c.V0 = c.V0 + 0x18;
                        ps1.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                        c.S0 = ps1.ReadU32(c.S0 + 0x0);
                    } while (c.S0 != 0);
                }
                // Same eight tile positions as the cut-short path, but filled with 0x4FA instead
                // of 0.
                c.A1 = 0x48;
                c.A2 = 0x4FA;
                c.A0 = 7;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = c.A1 << 1;
                    c.A1 = c.A1 + 0x10;
                    c.V1 = 2147942400u;
                    c.V1 = ps1.ReadU32(c.V1 + 0x3084);
                    c.A0 = c.A0 - 1;
                    c.V0 = c.V0 + c.V1;
                    if ((int)c.A0 < 0) {
                        break;
                    }
                    ps1.WriteU16(c.V0 + 0x0, (ushort)(c.A2));
                }
                ps1.WriteU16(c.V0 + 0x0, (ushort)(c.A2));
                goto L_UpdatePrims;
            }
            // Step 1: nothing happens until the byte flag at 0x80040000-0x41E2 turns nonzero. Then
            // the function pointer at 0x80040000-0x3824 is called with 0x607, and the step goes
            // from 1 to 2.
            c.V0 = 2147745792u;
            c.V0 = ps1.ReadU8(c.V0 - 0x41E2);
            if (c.V0 == 0) {
                goto L_UpdatePrims;
            }
            c.V0 = 2147745792u;
            c.V0 = ps1.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x607;
            c.RA = 2149278300u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps1.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1;
            ps1.WriteU16(c.S1 + 44u, (ushort)(c.V0));
            goto L_UpdatePrims;
        // Step 2: each call adds 0x6000 to the word at +4 and increments the counter at +128. The
        // counter's new parity then adjusts the halfword at +2: odd adds 1 and even subtracts 1,
        // so a count of 1 gives +1 and a count of 2 gives -1, netting zero over two calls.
        L_Rising:
            c.V0 = ps1.ReadU32(c.S1 + 4u);
            c.V1 = ps1.ReadU32(c.S1 + 128u);
            c.V0 = c.V0 + 0x6000;
            c.V1 = c.V1 + 1;
            ps1.WriteU32(c.S1 + 128u, (uint)(c.V1));
            c.V1 = c.V1 & 1;
            if (c.V1 == 0) {
                ps1.WriteU32(c.S1 + 4u, (uint)(c.V0));
            }
            else {
                ps1.WriteU32(c.S1 + 4u, (uint)(c.V0));
                c.V0 = ps1.ReadU16(c.S1 + 2u);
                c.V0 = c.V0 + 1;
                goto L_StoreY;
            }
            c.V0 = ps1.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 - 1;
        L_StoreY:
            ps1.WriteU16(c.S1 + 2u, (ushort)(c.V0));
            // When the counter is a multiple of 16 (16, 32, 48 …), the 0x607 call through the
            // pointer at 0x80040000-0x3824 repeats.
            c.V0 = ps1.ReadU32(c.S1 + 128u);
            c.V0 = c.V0 & 15;
            if (c.V0 == 0) {
                c.V0 = 2147745792u;
                c.V0 = ps1.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x607;
                c.RA = 2149278420u;
                Dispatcher.Call(c, m, c.V0);
            }
            // Computes how many tiles to clear from the signed halfword at +6 as (y-112)/16,
            // truncated toward zero. Negative values use y-97, a +15 bias, so the arithmetic shift
            // rounds toward zero. For example, y=150 gives 38>>4 = 2, and y=100 gives -12, biased
            // to 3, which yields 0.
            c.V1 = (uint)(short)ps1.ReadU16(c.S1 + 6u);
            c.A2 = c.V1 - 112;
            if ((int)c.A2 >= 0) {
                c.V0 = c.A2;
            }
            else {
                c.V0 = c.A2;
                c.V0 = c.V1 - 97;
            }
            c.A2 = (uint)((int)c.V0 >> 4);
            // A count of nine or more is capped at 8, the full run of tiles, and the step becomes
            // 3, which later calls treat like any unhandled step. For example, y=260 gives 148>>4
            // = 9, which is capped to 8.
            c.V0 = (int)c.A2 < 9 ? 1u : 0u;
            if (c.V0 != 0) {
                c.A1 = 0x48;
            }
            else {
                c.A1 = 0x48;
                c.A2 = 8;
                c.V0 = 3;
                ps1.WriteU16(c.S1 + 44u, (ushort)(c.V0));
            }
            // A count of zero or less clears nothing. Otherwise the first count entries of the
            // same eight tile positions (byte offsets 0x90, 0xB0 …) are zeroed, always starting
            // from A1 = 0x48.
            if ((int)c.A2 <= 0) {
                c.A0 = 0;
            }
            else {
                c.A0 = 0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = c.A1 << 1;
                    c.V1 = 2147942400u;
                    c.V1 = ps1.ReadU32(c.V1 + 0x3084);
                    c.A0 = c.A0 + 1;
                    c.V0 = c.V0 + c.V1;
                    ps1.WriteU16(c.V0 + 0x0, (ushort)(0));
                    c.V0 = (int)c.A0 < (int)c.A2 ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A1 = c.A1 + 0x10;
                }
                c.A1 = c.A1 + 0x10;
            }
            // On calls where bit 0 of the word at 0x80040000-0x3668 is clear, FindFirstUnkPrim_np3
            // gets the list head from +124. Any node it returns gets +43 = 1, which makes
            // L_UpdatePrims pass it to DoorCascadePhysics_np3.
            c.V0 = 2147745792u;
            c.V0 = ps1.ReadU32(c.V0 - 0x3668);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.A0 = ps1.ReadU32(c.S1 + 124);
                c.RA = 2149278552u;
                FindFirstUnkPrim_np3(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.V0 = 1;
                }
                else {
                    c.V0 = 1;
                    ps1.WriteU8(c.S0 + 43u, (byte)(c.V0));
                }
                // When the low four bits of that word are zero, a child is allocated from the
                // range that starts at 0x80080000-0x27A8 and ends 0x1780 bytes above it. A null
                // result skips the rest.
                c.V0 = 2147745792u;
                c.V0 = ps1.ReadU32(c.V0 - 0x3668);
                c.V0 = c.V0 & 15;
                if (c.V0 == 0) {
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 0x27A8;
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 2149278608u;
                    AllocEntity_np3(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0) {
                        c.A0 = 6;
                    }
                    else {
                        c.A0 = 6;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149278632u;
                        // The child is created with type 6 from this entity and given +6 = 0xBC,
                        // +48 = 0x10, +26 = +28 = 0xC0, and bits 0 and 1 set in byte +25. Its +2
                        // moves by -8 plus the low four bits of the fixed-address call's result,
                        // so a result ending in 0xB moves it by +3.
                        CreateEntityFromEntity_np3(c, m);
                        c.V0 = 0xBC;
                        ps1.WriteU16(c.S0 + 6u, (ushort)(c.V0));
                        c.RA = 2149278644u;
                        Dispatcher.Call(c, m, 2149290172);
                        c.V1 = 0x10;
                        ps1.WriteU16(c.S0 + 48u, (ushort)(c.V1));
                        c.V1 = 0xC0;
                        c.A0 = ps1.ReadU16(c.S0 + 0x2);
                        c.V0 = c.V0 & 15;
                        ps1.WriteU16(c.S0 + 28u, (ushort)(c.V1));
                        ps1.WriteU16(c.S0 + 26u, (ushort)(c.V1));
                        c.V1 = ps1.ReadU8(c.S0 + 25u);
                        c.A0 = c.A0 - 0x8;
                        c.A0 = c.A0 + c.V0;
                        c.V1 = c.V1 | 3;
                        ps1.WriteU16(c.S0 + 0x2, (ushort)(c.A0));
                        ps1.WriteU8(c.S0 + 25u, (byte)(c.V1));
                    }
                }
            }
        // Runs after every step. Only when bit 0x800000 at +52 is set, it walks the list from +124
        // and calls DoorCascadePhysics_np3 on each node whose byte +43 is nonzero. This routine
        // sets that bit only on the full setup path.
        L_UpdatePrims:
            c.V0 = ps1.ReadU32(c.S1 + 52u);
            c.V1 = 8388608;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0) {
                c.S0 = ps1.ReadU32(c.S1 + 124);
                if (c.S0 != 0) {
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = ps1.ReadU8(c.S0 + 43u);
                        if (c.V0 != 0) {
                            c.A0 = c.S0;
                            c.RA = 2149278756u;
                            DoorCascadePhysics_np3(c, m);
                        }
                        c.S0 = ps1.ReadU32(c.S0 + 0x0);
                    } while (c.S0 != 0);
                }
            }
        // Restores RA, S1 and S0 and releases the 40-byte frame; the destroy path jumps straight
        // here.
        L_Epilogue:
            c.RA = ps1.ReadU32(c.SP + 32);
            c.S1 = ps1.ReadU32(c.SP + 28);
            c.S0 = ps1.ReadU32(c.SP + 24);
            c.SP = c.SP + 40;
        }

        /// <summary>
        /// Step 0 initializes from the descriptor at 0x80180000+2668. Step 1 copies six tile
        /// halfwords and advances to 2. Every other step, including 2, does nothing, so the copy
        /// runs on at most one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityTilemapShufflerUnused_np3(CpuContext c, IMemory m) {
            PSMemory ps1 = (PSMemory)m;
            c.SP = c.SP - 24;
            ps1.WriteU32(c.SP + 16u, c.RA);
            c.V1 = ps1.ReadU16(c.A0 + 44u);
            if (c.V1 == 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto L_Epilogue;
                }
                goto L_Shuffle;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2668;
            c.RA = 2149278852u;
            InitializeEntity_np3(c, m);
            goto L_Epilogue;
        L_Shuffle:
            c.V0 = 2147942400u;
            c.V0 = ps1.ReadU32(c.V0 + 0x3084);
            c.V1 = ps1.ReadU16(c.V0 + 0x12);
            ps1.WriteU16(c.V0 + 0xC, (ushort)(c.V1));
            c.V0 = 2147942400u;
            c.V0 = ps1.ReadU32(c.V0 + 0x3084);
            c.V1 = ps1.ReadU16(c.V0 + 0x14);
            ps1.WriteU16(c.V0 + 0xE, (ushort)(c.V1));
            c.V0 = 2147942400u;
            c.V0 = ps1.ReadU32(c.V0 + 0x3084);
            c.V1 = ps1.ReadU16(c.V0 + 0x72);
            ps1.WriteU16(c.V0 + 0x6C, (ushort)(c.V1));
            c.V0 = 2147942400u;
            c.V0 = ps1.ReadU32(c.V0 + 0x3084);
            c.V1 = ps1.ReadU16(c.V0 + 0x74);
            ps1.WriteU16(c.V0 + 0x6E, (ushort)(c.V1));
            c.V0 = 2147942400u;
            c.V0 = ps1.ReadU32(c.V0 + 0x3084);
            c.V1 = ps1.ReadU16(c.V0 + 0xD2);
            ps1.WriteU16(c.V0 + 0xCC, (ushort)(c.V1));
            c.V0 = 2147942400u;
            c.V0 = ps1.ReadU32(c.V0 + 0x3084);
            c.V1 = ps1.ReadU16(c.V0 + 0xD4);
            ps1.WriteU16(c.V0 + 0xCE, (ushort)(c.V1));
            // A0 still holds the entity here because this path makes no call.
            c.V0 = ps1.ReadU16(c.A0 + 44u);
            c.V0 = c.V0 + 1;
            ps1.WriteU16(c.A0 + 44u, (ushort)(c.V0));
        L_Epilogue:
            c.RA = ps1.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Takes two values from calls to the fixed address 2149290172. S4 is the first result
        /// masked to 0..3. S3 is (second &amp; 15) &lt;&lt; 8 minus 0x800, covering -0x800..0x700
        /// in steps of 0x100, so a result ending in 9 gives 0x100. It then makes six allocation
        /// attempts; a failed one skips that child but still counts. S0-S5 are saved because they
        /// carry this state across the calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateExplosionPuff_np3(CpuContext c, IMemory m) {
            PSMemory ps1 = (PSMemory)m;
            c.SP = c.SP - 48;
            ps1.WriteU32(c.SP + 40u, c.RA);
            ps1.WriteU32(c.SP + 36u, c.S5);
            ps1.WriteU32(c.SP + 32u, c.S4);
            ps1.WriteU32(c.SP + 28u, c.S3);
            ps1.WriteU32(c.SP + 24u, c.S2);
            ps1.WriteU32(c.SP + 20u, c.S1);
            ps1.WriteU32(c.SP + 16u, c.S0);
            c.RA = 2149279072u;
            Dispatcher.Call(c, m, 2149290172);
            c.S4 = c.V0 & 3;
            c.RA = 2149279080u;
            Dispatcher.Call(c, m, 2149290172);
            c.V0 = c.V0 & 15;
            c.V0 = c.V0 << 8;
            c.S3 = c.V0 - 0x800;
            c.S1 = 0;
            c.S2 = 2148007936u;
            c.S2 = c.S2 - 0x27A8;
            c.S5 = 2;
            // A0 must hold the range start before each AllocEntity_np3. CreateEntityFromEntity_np3
            // takes 77 in A0, so the reload at the loop tail serves the next pass.
            c.A0 = c.S2;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = c.S2 + 0x1780;
                c.RA = 2149279120u;
                AllocEntity_np3(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 77;
                }
                else {
                    // Each child is created with type 77 from the entity whose pointer is stored
                    // at 0x80070000-0x3C48. It gets +48 = 2, +132 = S3, +136 = S4 and +137 = 6 -
                    // i, so the six children get 6, 5, 4, 3, 2 and 1.
                    c.A0 = 77;
                    c.A1 = 2147942400u;
                    c.A1 = ps1.ReadU32(c.A1 - 0x3C48);
                    c.A2 = c.S0;
                    c.RA = 2149279148u;
                    CreateEntityFromEntity_np3(c, m);
                    c.V0 = 6;
                    c.V0 = c.V0 - c.S1;
                    ps1.WriteU16(c.S0 + 48u, (ushort)(c.S5));
                    ps1.WriteU8(c.S0 + 137u, (byte)(c.V0));
                    ps1.WriteU16(c.S0 + 132u, (ushort)(c.S3));
                    ps1.WriteU8(c.S0 + 136u, (byte)(c.S4));
                }
                c.S1 = c.S1 + 1;
                c.V0 = (int)c.S1 < 6 ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = c.S2;
            }
            c.A0 = c.S2;
            c.RA = ps1.ReadU32(c.SP + 40);
            c.S5 = ps1.ReadU32(c.SP + 36);
            c.S4 = ps1.ReadU32(c.SP + 32);
            c.S3 = ps1.ReadU32(c.SP + 28);
            c.S2 = ps1.ReadU32(c.SP + 24);
            c.S1 = ps1.ReadU32(c.SP + 20);
            c.S0 = ps1.ReadU32(c.SP + 16);
            c.SP = c.SP + 48;
        }

        /// <summary>
        /// A step at +44 below 5 selects a handler through a table of code addresses at 0x801B1EBC,
        /// four bytes per step. An address outside the five known labels is called indirectly, and
        /// the method returns at once. Steps of 5 and above go straight to the epilogue. S1 keeps
        /// the entity across the calls each handler makes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionPuffOpaque_np3(CpuContext c, IMemory m) {
            PSMemory ps1 = (PSMemory)m;
            c.SP = c.SP - 32;
            ps1.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            ps1.WriteU32(c.SP + 24u, c.RA);
            ps1.WriteU32(c.SP + 16u, c.S0);
            c.V1 = ps1.ReadU16(c.S1 + 44u);
            c.V0 = c.V1 < 5 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            }
            else {
                c.V0 = c.V1 << 2;
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = ps1.ReadU32(c.At + 0x1EBC);
                switch (c.V0) {
                    case 2149279292u: goto L_Init;
                    case 2149279472u: goto L_Launch;
                    case 2149279500u: goto L_Flash;
                    case 2149279656u: goto L_Burst;
                    case 2149280004u: goto L_Fall;
                    default: {
                        Dispatcher.Call(c, m, c.V0);
                        return;
                    }
                }
            // Init initializes from the descriptor at 0x80180000+2644. The low nibble of the
            // parameters at +48 then picks a 12-byte record at 0x80180000+4764 (nibble*3*4). The
            // record fills +84, +90, +22 (plus 0xD0), +24 and the word at +128 that later goes to
            // AnimateEntity_np3 as A0. The step becomes nibble+1, so parameters 2 select the
            // record at byte 24 and step 3.
            L_Init:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2644;
                c.RA = 2149279308u;
                InitializeEntity_np3(c, m);
                c.A0 = ps1.ReadU16(c.S1 + 48u);
                c.V0 = 2149056512u;
                c.V0 = c.V0 + 4764;
                c.A0 = c.A0 & 15;
                c.V1 = c.A0 << 1;
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V0 = ps1.ReadU16(c.V1 + 0x4);
                c.V0 = c.V0 + 0xD0;
                ps1.WriteU16(c.S1 + 22u, (ushort)(c.V0));
                c.V0 = ps1.ReadU8(c.V1 + 0x6);
                ps1.WriteU8(c.S1 + 24u, (byte)(c.V0));
                c.V0 = ps1.ReadU16(c.V1 + 0x0);
                ps1.WriteU16(c.S1 + 84u, (ushort)(c.V0));
                c.V0 = ps1.ReadU16(c.V1 + 0x2);
                ps1.WriteU16(c.S1 + 90u, (ushort)(c.V0));
                c.V0 = ps1.ReadU32(c.V1 + 0x8);
                c.V1 = ps1.ReadU16(c.S1 + 48u);
                c.A0 = c.A0 + 1;
                ps1.WriteU16(c.S1 + 44u, (ushort)(c.A0));
                ps1.WriteU32(c.S1 + 128u, (uint)(c.V0));
                // A nonzero high byte of the parameters is copied to +36; parameters 0x0102 store
                // 1.
                c.V0 = c.V1 & 65280;
                if (c.V0 == 0) {
                    c.V0 = c.V0 >> 8;
                }
                else {
                    c.V0 = c.V0 >> 8;
                    ps1.WriteU16(c.S1 + 36u, (ushort)(c.V0));
                }
                // Any bit in 0xF0 of the parameters overrides +22, +24 and +20 with fixed values.
                c.V0 = ps1.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 240;
                if (c.V0 == 0) {
                    c.V0 = 33183;
                    goto L_Epilogue;
                }
                c.V0 = 33183;
                ps1.WriteU16(c.S1 + 22u, (ushort)(c.V0));
                c.V0 = 0x10;
                ps1.WriteU8(c.S1 + 24u, (byte)(c.V0));
                c.V0 = 1;
                ps1.WriteU16(c.S1 + 20u, (ushort)(c.V0));
                goto L_Epilogue;
            // Launch moves first, then sets the word at +12 to 0x10000, so the new value only
            // affects the next move. It then animates, and the entity is destroyed when the
            // animation returns zero.
            L_Launch:
                c.RA = 2149279480u;
                MoveEntity_np3(c, m);
                c.A1 = c.S1;
                c.A0 = ps1.ReadU32(c.S1 + 128u);
                c.V0 = 65536;
                ps1.WriteU32(c.S1 + 12u, (uint)(c.V0));
                goto L_Animate;
            // Flash animates first and destroys the entity on a zero result, without moving.
            // Substep 0 sets +25 = 8 and +108 = 128, then advances. Substep 1 waits for +80 to
            // equal 5, then advances. Substep 2 stays and fades.
            L_Flash:
                c.A0 = ps1.ReadU32(c.S1 + 128u);
                c.A1 = c.S1;
                c.RA = 2149279512u;
                AnimateEntity_np3(c, m);
                if (c.V0 == 0) {
                    c.V0 = 1;
                    goto L_Destroy;
                }
                c.V0 = 1;
                c.V1 = ps1.ReadU16(c.S1 + 46u);
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                }
                else {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 != 0) {
                        if (c.V1 == 0) {
                            c.V0 = 8;
                            goto L_SetBlend;
                        }
                        c.V0 = 8;
                        goto L_Epilogue;
                    }
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L_Epilogue;
                    }
                    goto L_FadeOut;
                L_SetBlend:
                    ps1.WriteU8(c.S1 + 25u, (byte)(c.V0));
                    c.V0 = ps1.ReadU16(c.S1 + 46u);
                    c.V1 = 128;
                    ps1.WriteU8(c.S1 + 108u, (byte)(c.V1));
                    goto L_NextSubStep;
                }
                c.V1 = ps1.ReadU16(c.S1 + 80u);
                c.V0 = 5;
                if (c.V1 != c.V0) {
                    goto L_Epilogue;
                }
                c.V0 = ps1.ReadU16(c.S1 + 46u);
            L_NextSubStep:
                c.V0 = c.V0 + 1;
                ps1.WriteU16(c.S1 + 46u, (ushort)(c.V0));
                goto L_Epilogue;
            L_FadeOut:
                c.V0 = ps1.ReadU8(c.S1 + 108u);
                // Adding 0xFC to a byte subtracts 4 modulo 256, giving 128, 124, 120 …; once it
                // reaches 0, the next call wraps it to 252.
                c.V0 = c.V0 + 0xFC;
                ps1.WriteU8(c.S1 + 108u, (byte)(c.V0));
                goto L_Epilogue;
            // Burst on substep 0 sets bit 2 of +25, adjusts speed and angle by the variant byte
            // +136, derives the velocity and advances. After that, every call moves and animates,
            // first damping the velocity once +80 reaches 13.
            L_Burst:
                c.V0 = ps1.ReadU16(c.S1 + 46u);
                if (c.V0 == 0) {
                    c.V0 = ps1.ReadU8(c.S1 + 25u);
                    c.V1 = ps1.ReadU8(c.S1 + 136u);
                    c.V0 = c.V0 | 4;
                    ps1.WriteU8(c.S1 + 25u, (byte)(c.V0));
                    c.V0 = 1;
                    if (c.V1 == c.V0) {
                        c.V0 = 2;
                    }
                    else {
                        c.V0 = 2;
                        if (c.V1 == c.V0) {
                            c.A0 = 2454257664u;
                            goto L_Twist;
                        }
                        c.A0 = 2454257664u;
                        goto L_Velocity;
                    }
                    // Variant 1: a speed byte +137 of 4 or more drops by 3 (the byte add of 0xFD)
                    // and turns the angle at +132 by -0x800. The speeds 6, 5 and 4 become 3, 2 and
                    // 1; speeds below 4 are left alone.
                    c.V0 = ps1.ReadU8(c.S1 + 137u);
                    c.V0 = c.V0 < 4 ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.A0 = 2454257664u;
                        goto L_Velocity;
                    }
                    c.A0 = 2454257664u;
                    c.V0 = ps1.ReadU8(c.S1 + 137u);
                    c.V1 = ps1.ReadU16(c.S1 + 132u);
                    c.V0 = c.V0 + 0xFD;
                    c.V1 = c.V1 - 0x800;
                    ps1.WriteU8(c.S1 + 137u, (byte)(c.V0));
                    ps1.WriteU16(c.S1 + 132u, (ushort)(c.V1));
                    goto L_Velocity;
                // Variant 2 grows the angle by speed*192 ((v*2+v)<<6), so speed 5 adds 960. Other
                // variants skip straight to the velocity.
                L_Twist:
                    c.V0 = ps1.ReadU8(c.S1 + 137u);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = ps1.ReadU16(c.S1 + 132u);
                    c.V1 = c.V1 << 6;
                    c.V0 = c.V0 + c.V1;
                    ps1.WriteU16(c.S1 + 132u, (ushort)(c.V0));
                // Computes the magnitude S0 = (speed*320)/28, truncated toward zero, through a
                // signed multiply-high by 0x92492493. HI is added back to the dividend, the sum is
                // shifted right by 4, and the sign bit is subtracted. Speed 6 gives 1920/28 = 68,
                // and speed 1 gives 320/28 = 11.
                L_Velocity:
                    c.V0 = ps1.ReadU8(c.S1 + 137u);
                    c.A0 = c.A0 | 0x2493;
                    c.V1 = c.V0 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 6;
                    long product = (long)(int)c.V1 * (long)(int)c.A0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    // The angle is wrapped to 12 bits (0..4095) and also copied to +30. S0
                    // survives both calls, and rsin and rcos of the angle are each multiplied by
                    // it. The first product goes to +8 and the second, negated, to +12; angle 0 at
                    // speed 6 gives 0 and -68*4096.
                    c.V0 = ps1.ReadU16(c.S1 + 132u);
                    c.V0 = c.V0 & 4095;
                    ps1.WriteU16(c.S1 + 132u, (ushort)(c.V0));
                    c.A0 = (uint)((short)ps1.ReadU16(c.S1 + 132u));
                    ps1.WriteU16(c.S1 + 30u, (ushort)(c.V0));
                    c.S0 = c.HI;
                    c.S0 = c.S0 + c.V1;
                    c.S0 = (uint)((int)c.S0 >> 4);
                    c.V1 = (uint)((int)c.V1 >> 31);
                    c.S0 = c.S0 - c.V1;
                    c.RA = 2149279868u;
                    SoTN_main.rsin(c, m);
                    long sinProduct = (long)(int)c.S0 * (long)(int)c.V0;
                    c.LO = (uint)sinProduct;
                    c.HI = (uint)(sinProduct >> 32);
                    c.A0 = (uint)((short)ps1.ReadU16(c.S1 + 132u));
                    c.V0 = c.LO;
                    ps1.WriteU32(c.S1 + 8u, (uint)(c.V0));
                    c.RA = 2149279888u;
                    SoTN_main.rcos(c, m);
                    long cosProduct = (long)(int)c.S0 * (long)(int)c.V0;
                    c.LO = (uint)cosProduct;
                    c.HI = (uint)(cosProduct >> 32);
                    c.V0 = ps1.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 + 1;
                    ps1.WriteU16(c.S1 + 46u, (ushort)(c.V0));
                    c.V0 = c.LO;
                    c.V0 = 0u - c.V0;
                    ps1.WriteU32(c.S1 + 12u, (uint)(c.V0));
                }
                // From +80 = 13 on, each call shrinks both +8 and +12 by a quarter. The +3 bias on
                // negatives truncates the quarter toward zero, so -100 becomes -75 and 100 becomes
                // 75.
                c.V0 = ps1.ReadU16(c.S1 + 80u);
                c.V0 = c.V0 < 13 ? 1u : 0u;
                if (c.V0 != 0) goto L_MoveAndAnimate;
                c.V1 = ps1.ReadU32(c.S1 + 8u);
                if ((int)c.V1 >= 0) {
                    c.V0 = c.V1;
                }
                else {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.A0 = ps1.ReadU32(c.S1 + 12u);
                c.V0 = c.V1 - c.V0;
                ps1.WriteU32(c.S1 + 8u, (uint)(c.V0));
                if ((int)c.A0 >= 0) {
                    c.V0 = c.A0;
                }
                else {
                    c.V0 = c.A0;
                    c.V0 = c.A0 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.A0 - c.V0;
                ps1.WriteU32(c.S1 + 12u, (uint)(c.V0));
                goto L_MoveAndAnimate;
            // Fall on substep 0 sets +12 to 0xFFFF4000, which is -0xC000 as signed. It also sets
            // +20 to bit 0 of the fixed-address call's result, +26 to 0xC0 and bit 0 of +25, then
            // advances. After that it only moves and animates.
            L_Fall:
                c.V0 = ps1.ReadU16(c.S1 + 46u);
                if (c.V0 == 0) {
                    c.RA = 2149280028u;
                    Dispatcher.Call(c, m, 2149290172);
                    c.V1 = 4294901760;
                    c.V1 = c.V1 | 0x4000;
                    ps1.WriteU32(c.S1 + 12u, (uint)(c.V1));
                    c.V1 = ps1.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 & 1;
                    ps1.WriteU16(c.S1 + 20u, (ushort)(c.V0));
                    c.V0 = 0xC0;
                    ps1.WriteU16(c.S1 + 26u, (ushort)(c.V0));
                    c.V0 = ps1.ReadU8(c.S1 + 25u);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 | 1;
                    ps1.WriteU8(c.S1 + 25u, (byte)(c.V0));
                    ps1.WriteU16(c.S1 + 46u, (ushort)(c.V1));
                }
            // The shared tail moves, then animates with the word at +128. Launch enters at
            // L_Animate with A0 and A1 already set, and flash jumps to L_Destroy itself. A zero
            // from AnimateEntity_np3 falls into DestroyEntity_np3.
            L_MoveAndAnimate:
                c.RA = 2149280088u;
                MoveEntity_np3(c, m);
                c.A0 = ps1.ReadU32(c.S1 + 128u);
                c.A1 = c.S1;
            L_Animate:
                c.RA = 2149280104u;
                AnimateEntity_np3(c, m);
                if (c.V0 != 0) goto L_Epilogue;
            L_Destroy:
                c.A0 = c.S1;
                c.RA = 2149280120u;
                DestroyEntity_np3(c, m);
            }
        // Restores RA, S1 and S0 and pops the 32-byte frame.
        L_Epilogue:
            c.RA = ps1.ReadU32(c.SP + 24);
            c.S1 = ps1.ReadU32(c.SP + 20);
            c.S0 = ps1.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
    }
}
