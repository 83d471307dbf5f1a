/*
 * Per-entity update routines that work on an emulated register set and memory. Most take an entity
 * address in A0, branch on a step or timer field inside that entity, and reach other code by
 * direct calls or through Dispatcher.Call on an address read from memory. State lives only in
 * entity fields and fixed memory tables, so a call does one slice of work and the next call
 * resumes from the stored step. Routines that overwrite RA or S registers save them in a frame
 * below SP and reload them before releasing it. The message-box routine walks a linked list of
 * 52-byte records across several steps; the other routines are a flag-bitmap check, an offset
 * probe and a child spawner.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_mar {
        /// <summary>
        /// Runs one update for the entity in A0, which is copied to A2. Step 0 at +44 turns the
        /// entity's +48 value into a bitmap index, a handler address at +184 and a rewritten +48.
        /// In steps 1 to 4 the bitmap bit is marked once byte +72 is nonzero. Every call that does
        /// not destroy the entity ends by calling the handler at +184.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHeartDrop_mar(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory) m;
            c.SP = c.SP - 24u;
            c.A2 = c.A0;
            a.WriteU32(c.SP + 16u, c.RA);
            // Nonzero steps skip setup. V0 then holds whether the step is below 5, which the check
            // after the join uses.
            c.V0 = a.ReadU16(c.A2 + 44u);
            if (c.V0 != 0u) {
                c.V0 = (uint) (c.V0 < 5u ? 1 : 0);
            } else {
                c.V0 = (uint) (c.V0 < 5u ? 1 : 0);
                // +48 is saved at +180 because +48 is rewritten further down and the later steps
                // need the original index.
                c.V0 = a.ReadU16(c.A2 + 48u);
                c.V1 = c.V0;
                c.A0 = c.V1 & 65535u;
                // Bit lookup uses byte index = value >> 3 and bit = value & 7. Example: index 19
                // reads byte 2 and tests bit 3 (mask 8).
                c.V0 = c.A0 >> 3;
                a.WriteU16(c.A2 + 180u, (ushort) c.V1);
                c.At = 2147745792u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU8(c.At - 16660u);
                c.V1 = c.V1 & 7u;
                c.V0 = (uint) ((int) c.V0 >> (int) c.V1);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    c.V0 = c.A0 << 1;
                } else {
                    c.V0 = c.A0 << 1;
                    // If the bit is already set, the entity is destroyed and no handler is stored
                    // or called.
                    c.A0 = c.A2;
                    c.RA = 2149137280u;
                    DestroyEntity_mar(c, m);
                    goto L1;
                }
                // Otherwise the halfword entry for this index is read from a table with stride 2
                // (V0 = index << 1).
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V1 = a.ReadU16(c.At + 1860u);
                // Entries below 128 select one handler address. Entries of 128 and above select
                // the other and have 128 subtracted.
                c.V0 = (uint) (c.V1 < 128u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 2149122048u;
                    c.V0 = c.V0 + 7592u;
                    a.WriteU32(c.A2 + 184u, c.V0);
                } else {
                    c.V0 = 2149122048u;
                    c.V0 = c.V0 + 10172u;
                    a.WriteU32(c.A2 + 184u, c.V0);
                    c.V1 = c.V1 - 128u;
                }
                // Adds 32768 and stores the low 16 bits back into +48. Example: entry 130 picks
                // the second handler and stores 2 + 32768 = 32770; entry 5 stores 32773.
                c.V0 = 32768u;
                c.V0 = c.V1 + c.V0;
                a.WriteU16(c.A2 + 48u, (ushort) c.V0);
                // Step 0 goes straight to the handler call without touching +44.
                goto L0;
            }
            // For steps 1 to 4 (V0 still holds step < 5), a nonzero byte at +72 sets the bit for
            // the saved index and moves the step to 5, so the bit is written only once per entity.
            // Steps 5 and above only run the handler.
            c.V1 = a.ReadU16(c.A2 + 180u);
            if (c.V0 != 0u) {
                c.V0 = a.ReadU8(c.A2 + 72u);
                if (c.V0 == 0u) {
                    c.A1 = c.V1 >> 3;
                } else {
                    c.A1 = c.V1 >> 3;
                    c.A0 = c.V1 & 7u;
                    c.V0 = 1u;
                    // Read-modify-write of the same bitmap byte, ORing in 1 << (index & 7). A
                    // later step-0 entity with this index will then be destroyed on its first
                    // call.
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    c.V1 = a.ReadU8(c.At - 16660u);
                    c.V0 = c.V0 << (int) c.A0;
                    c.V1 = c.V1 | c.V0;
                    c.V0 = 5u;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    a.WriteU8(c.At - 16660u, (byte) c.V1);
                    a.WriteU16(c.A2 + 44u, (ushort) c.V0);
                }
            }
L0:
            c.V0 = a.ReadU32(c.A2 + 184u);
            c.A0 = c.A2;
            c.RA = 2149137456u;
            Dispatcher.Call(c, m, c.V0);
L1:
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// PreHook.Run gets the first chance at the call; when it returns false, the implementation
        /// is skipped entirely.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMessageBox_mar(CpuContext c, IMemory m) {
            if (!PreHook.Run(Translation.ScriptFunctions_mar.EntityMessageBox_mar, c, m)) {
                return;
            }
            EntityMessageBox_mar_Impl(c, m);
        }
        /// <summary>
        /// Advances a message-box entity by one step per call, using +44 as the step. Steps 0 to 4
        /// look up a 4-byte address table: recognised addresses jump to the local blocks below, and
        /// any other address is called through Dispatcher.Call. Other fields used are +48 (a
        /// limit), +52 (flags), +100 (record index), +124 (text pointer), +128 and +130 (the two
        /// size values) and +134 (a counter).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMessageBox_mar_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory) m;
            // The 80-byte frame holds the saved RA and S0 to S3. It also holds the ClearImage
            // rectangle at +32, the blit cursor at +40 and the LoadTPage stack arguments at +16 to
            // +24.
            c.SP = c.SP - 80u;
            a.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 72u, c.RA);
            a.WriteU32(c.SP + 68u, c.S3);
            a.WriteU32(c.SP + 64u, c.S2);
            a.WriteU32(c.SP + 60u, c.S1);
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = (uint) (c.V1 < 5u ? 1 : 0);
            if (c.V0 == 0u) {
                // Steps of 5 or more skip the table and go straight to the common exit.
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // Table entry address = base + step * 4.
                c.At = 2149122048u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At - 21624u);
                uint b = c.V0;
                if (b <= 2149137772u) {
                    if (b == 2149137544u) {
                        goto L0;
                    }
                    if (b == 2149137772u) {
                        goto L1;
                    }
                } else {
                    if (b == 2149138248u) {
                        goto L3;
                    }
                    if (b == 2149138464u) {
                        goto L4;
                    }
                    if (b == 2149138724u) {
                        goto L7;
                    }
                }
                Dispatcher.Call(c, m, c.V0);
                return;
// Step 0 initialises from fixed data at base+924, sets bit 16 and toggles bit 27 of the +52 flags,
// and sets +48 to 96 when it is zero.
L0:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 924u;
                c.RA = 2149137560u;
                InitializeEntity_mar(c, m);
                c.V1 = 65536u;
                c.V0 = a.ReadU32(c.S0 + 52u);
                c.A0 = a.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 | c.V1;
                c.V1 = 134217728u;
                c.V0 = c.V0 ^ c.V1;
                if (c.A0 != 0u) {
                    a.WriteU32(c.S0 + 52u, c.V0);
                } else {
                    a.WriteU32(c.S0 + 52u, c.V0);
                    c.V0 = 96u;
                    a.WriteU16(c.S0 + 48u, (ushort) c.V0);
                }
                // Calls the routine stored at a fixed address with A0 = 4 and A1 = 3. The result
                // is sign-extended from 16 bits; -1 resets the step to 0 so the next call retries.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 3u;
                c.RA = 2149137624u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint) ((int) c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 != c.V0) {
                    c.V0 = c.A0 << 1;
                } else {
                    c.V0 = c.A0 << 1;
                    a.WriteU16(c.S0 + 44u, (ushort) 0);
                    goto L8;
                }
                // Record address = index * 52 + base, built as 2a, +a = 3a, <<2 = 12a, +a = 13a,
                // <<2 = 52a. Example: index 2 gives offset 104.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S0 + 52u);
                c.V1 = 8388608u;
                // The index is kept at +100 so later steps can rebuild the same record address.
                a.WriteU32(c.S0 + 100u, c.A0);
                c.V0 = c.V0 | c.V1;
                if (c.A1 == 0u) {
                    a.WriteU32(c.S0 + 52u, c.V0);
                } else {
                    a.WriteU32(c.S0 + 52u, c.V0);
                    // Walks the list starting at the record itself, writing 8 to +50 of each node.
                    // Each node's first word links to the next, and 0 ends the list.
                    c.V0 = 8u;
                    do {
                        Interrupts.Poll(c, m);
                        a.WriteU16(c.A1 + 50u, (ushort) c.V0);
                        c.A1 = a.ReadU32(c.A1);
                    } while (c.A1 != 0u);
                }
                // The text data begins with two size bytes, which go to +128 and +130. The pointer
                // at +124 is then advanced by 2 so it points at the text.
                c.A0 = a.ReadU32(c.S0 + 124u);
                c.V0 = a.ReadU8(c.A0);
                a.WriteU16(c.S0 + 128u, (ushort) c.V0);
                c.V0 = a.ReadU32(c.S0 + 124u);
                c.V1 = a.ReadU8(c.A0 + 1u);
                c.V0 = c.V0 + 2u;
                a.WriteU32(c.S0 + 124u, c.V0);
                a.WriteU16(c.S0 + 130u, (ushort) c.V1);
                goto L8;
// Step 1 clears a 64-wide region at (0, 384) with the height from +130 using ClearImage. It then
// lays out the list nodes around the entity's +2 and +6 values.
L1:
                c.A0 = c.SP + 32u;
                c.A1 = 0u;
                c.A2 = 0u;
                c.V0 = 384u;
                a.WriteU16(c.SP + 34u, (ushort) c.V0);
                c.V0 = 64u;
                a.WriteU16(c.SP + 32u, (ushort) 0);
                a.WriteU16(c.SP + 36u, (ushort) c.V0);
                c.V0 = a.ReadU16(c.S0 + 130u);
                c.A3 = 0u;
                a.WriteU16(c.SP + 38u, (ushort) c.V0);
                c.RA = 2149137820u;
                SoTN_main.ClearImage(c, m);
                c.V1 = a.ReadU32(c.S0 + 100u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                // Rebuilds the record address from +100 with the same index * 52 arithmetic as
                // step 0, and the loop walks from this node.
                c.A1 = c.V0 + c.V1;
                if (c.A1 == 0u) {
                    c.A2 = 0u;
                } else {
                    c.A2 = 0u;
                    c.A0 = 128u;
                    while (true) {
                        Interrupts.Poll(c, m);
                        // Node 0 is centred: +8 = (+2) - (+128)/2 and +10 = (+6) - (+130)/2. It
                        // also gets the size bytes at +24/+25 and fixed values 417, 509 and 8 at
                        // +14, +38 and +50. Example: +2 = 128 and +128 = 64 give +8 = 96.
                        if (c.A2 != 0u) {
                            c.V0 = 3u;
                        } else {
                            c.V0 = 3u;
                            c.V0 = 6u;
                            a.WriteU8(c.A1 + 7u, (byte) c.V0);
                            c.V0 = 16u;
                            a.WriteU16(c.A1 + 26u, (ushort) c.V0);
                            c.V0 = a.ReadU16(c.S0 + 128u);
                            c.V1 = a.ReadU16(c.S0 + 2u);
                            c.V0 = c.V0 >> 1;
                            c.V1 = c.V1 - c.V0;
                            a.WriteU16(c.A1 + 8u, (ushort) c.V1);
                            c.V0 = a.ReadU16(c.S0 + 130u);
                            c.V1 = a.ReadU16(c.S0 + 6u);
                            a.WriteU8(c.A1 + 12u, (byte) 0);
                            a.WriteU8(c.A1 + 13u, (byte) c.A0);
                            c.V0 = c.V0 >> 1;
                            c.V1 = c.V1 - c.V0;
                            a.WriteU16(c.A1 + 10u, (ushort) c.V1);
                            c.V0 = a.ReadU8(c.S0 + 128u);
                            a.WriteU8(c.A1 + 24u, (byte) c.V0);
                            c.V1 = a.ReadU8(c.S0 + 130u);
                            c.V0 = 417u;
                            a.WriteU16(c.A1 + 14u, (ushort) c.V0);
                            c.V0 = 509u;
                            a.WriteU16(c.A1 + 38u, (ushort) c.V0);
                            c.V0 = 8u;
                            a.WriteU16(c.A1 + 50u, (ushort) c.V0);
                            a.WriteU8(c.A1 + 25u, (byte) c.V1);
                            goto L2;
                        }
                        // Later nodes span from (+2) - (+128)/2 - 4 to (+2) + (+128)/2 + 4, so 128
                        // and 64 give 92 to 164. First, the bytes at +4 to +6, +16 to +18, +28 to
                        // +30 and +40 to +42 are cleared.
                        a.WriteU8(c.A1 + 7u, (byte) c.V0);
                        c.V1 = a.ReadU16(c.S0 + 128u);
                        c.V0 = a.ReadU16(c.S0 + 2u);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                        a.WriteU16(c.A1 + 32u, (ushort) c.V0);
                        a.WriteU16(c.A1 + 8u, (ushort) c.V0);
                        c.V1 = a.ReadU16(c.S0 + 128u);
                        c.V0 = a.ReadU16(c.S0 + 2u);
                        a.WriteU8(c.A1 + 40u, (byte) 0);
                        a.WriteU8(c.A1 + 28u, (byte) 0);
                        a.WriteU8(c.A1 + 16u, (byte) 0);
                        a.WriteU8(c.A1 + 4u, (byte) 0);
                        a.WriteU8(c.A1 + 41u, (byte) 0);
                        a.WriteU8(c.A1 + 29u, (byte) 0);
                        a.WriteU8(c.A1 + 17u, (byte) 0);
                        a.WriteU8(c.A1 + 5u, (byte) 0);
                        a.WriteU8(c.A1 + 42u, (byte) 0);
                        a.WriteU8(c.A1 + 30u, (byte) 0);
                        a.WriteU8(c.A1 + 18u, (byte) 0);
                        a.WriteU8(c.A1 + 6u, (byte) 0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                        a.WriteU16(c.A1 + 44u, (ushort) c.V0);
                        a.WriteU16(c.A1 + 20u, (ushort) c.V0);
                        c.V0 = 1u;
                        // Node 1 sits 4 above the centred area and sets the third byte of each
                        // 12-byte group to 128. Nodes 2 and later sit 4 below it and set the
                        // second byte instead. All four halfwords +10, +22, +34 and +46 start
                        // equal; step 3 later moves them apart.
                        if (c.A2 == c.V0) {
                            c.V1 = a.ReadU16(c.S0 + 130u);
                            c.V0 = a.ReadU16(c.S0 + 6u);
                            a.WriteU8(c.A1 + 42u, (byte) c.A0);
                            a.WriteU8(c.A1 + 30u, (byte) c.A0);
                            a.WriteU8(c.A1 + 18u, (byte) c.A0);
                            a.WriteU8(c.A1 + 6u, (byte) c.A0);
                            c.V1 = c.V1 >> 1;
                            c.V0 = c.V0 - c.V1;
                            c.V0 = c.V0 - 4u;
                        } else {
                            c.V1 = a.ReadU16(c.S0 + 130u);
                            c.V0 = a.ReadU16(c.S0 + 6u);
                            a.WriteU8(c.A1 + 41u, (byte) c.A0);
                            a.WriteU8(c.A1 + 29u, (byte) c.A0);
                            a.WriteU8(c.A1 + 17u, (byte) c.A0);
                            a.WriteU8(c.A1 + 5u, (byte) c.A0);
                            c.V1 = c.V1 >> 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 + 4u;
                        }
                        a.WriteU16(c.A1 + 46u, (ushort) c.V0);
                        a.WriteU16(c.A1 + 34u, (ushort) c.V0);
                        a.WriteU16(c.A1 + 22u, (ushort) c.V0);
                        a.WriteU16(c.A1 + 10u, (ushort) c.V0);
                        c.V0 = 508u;
                        a.WriteU16(c.A1 + 38u, (ushort) c.V0);
                        c.V0 = 17u;
                        a.WriteU16(c.A1 + 50u, (ushort) c.V0);
L2:
                        c.A1 = a.ReadU32(c.A1);
                        if (c.A1 == 0u) {
                            break;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                }
                // Advances to step 2 through the shared store at L6.
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                goto L6;
// Step 2 clears (+128 / 2) * +130 bytes of the buffer at S2, then renders the text into it.
// Example: 64 and 16 clear 32 * 16 = 512 bytes; a product of zero or less clears nothing.
L3:
                c.V0 = a.ReadU16(c.S0 + 128u);
                c.V1 = a.ReadU16(c.S0 + 130u);
                c.V0 = c.V0 >> 1;
                long e = (long) (int) c.V0 * (long) (int) c.V1;
                c.LO = (uint) e;
                c.HI = (uint) (e >> 32);
                c.S2 = 2148007936u;
                c.S2 = c.S2 - 4124u;
                c.S1 = c.S2;
                c.A0 = a.ReadU32(c.S0 + 124u);
                c.A2 = 0u;
                c.V0 = c.LO;
                if ((int) c.V0 <= 0) {
                    a.WriteU16(c.SP + 40u, (ushort) 0);
                } else {
                    a.WriteU16(c.SP + 40u, (ushort) 0);
                    while (true) {
                        Interrupts.Poll(c, m);
                        a.WriteU8(c.S1, (byte) 0);
                        c.V0 = a.ReadU16(c.S0 + 128u);
                        c.V1 = a.ReadU16(c.S0 + 130u);
                        c.V0 = c.V0 >> 1;
                        long f = (long) (int) c.V0 * (long) (int) c.V1;
                        c.LO = (uint) f;
                        c.HI = (uint) (f >> 32);
                        c.A2 = c.A2 + 1u;
                        c.V0 = c.LO;
                        c.V0 = (uint) ((int) c.A2 < (int) c.V0 ? 1 : 0);
                        if (c.V0 == 0u) {
                            break;
                        }
                        c.S1 = c.S1 + 1u;
                    }
                    c.S1 = c.S1 + 1u;
                    c.S1 = c.S2;
                }
                c.S3 = 1u;
                // Byte 0 ends the text. Byte 1 resets the cursor at SP+40 and sets the destination
                // to S2 + (+128) * 8. Any other byte goes to BlitChar_mar with the text pointer,
                // cursor address, destination and half of +128; its V0 result becomes the next
                // text pointer.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU8(c.A0);
                    if (c.V0 == 0u) {
                        c.A1 = 0u;
                        break;
                    }
                    c.A1 = 0u;
                    if (c.V0 != c.S3) {
                        c.A1 = c.SP + 40u;
                    } else {
                        c.A1 = c.SP + 40u;
                        c.V0 = a.ReadU16(c.S0 + 128u);
                        c.A0 = c.A0 + 1u;
                        a.WriteU16(c.SP + 40u, (ushort) 0);
                        c.V0 = c.V0 << 3;
                        c.S1 = c.S2 + c.V0;
                        continue;
                    }
                    c.A3 = a.ReadU16(c.S0 + 128u);
                    c.A2 = c.S1;
                    c.A3 = c.A3 >> 1;
                    c.RA = 2149138408u;
                    BlitChar_mar(c, m);
                    c.A0 = c.V0;
                }
                // Uploads the rendered buffer with LoadTPage; the stack words carry 384, +128 and
                // +130.
                c.A0 = c.S2;
                c.V0 = 384u;
                a.WriteU32(c.SP + 16u, c.V0);
                c.V0 = a.ReadU16(c.S0 + 128u);
                c.A2 = 0u;
                a.WriteU32(c.SP + 20u, c.V0);
                c.V0 = a.ReadU16(c.S0 + 130u);
                c.A3 = 0u;
                a.WriteU32(c.SP + 24u, c.V0);
                c.RA = 2149138456u;
                SoTN_main.LoadTPage(c, m);
                goto L5;
// Step 3 increments the counter at +134. It reads the record's first word, so node 0 is skipped
// and the loop moves the nodes after it.
L4:
                c.V0 = a.ReadU16(c.S0 + 134u);
                c.V1 = a.ReadU32(c.S0 + 100u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 134u, (ushort) c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148007936u;
                c.At = c.At + c.V0;
                c.A1 = a.ReadU32(c.At + 28652u);
                if (c.A1 == 0u) {
                    c.A2 = 0u;
                } else {
                    c.A2 = 0u;
                    while (true) {
                        Interrupts.Poll(c, m);
                        if (c.A2 == 0u) {
                            c.V0 = a.ReadU16(c.S0 + 130u);
                            c.V1 = a.ReadU16(c.S0 + 134u);
                            c.V0 = c.V0 + 8u;
                            // Offset = ((+130 + 8) * counter) / 8, rounded toward zero by adding 7
                            // to negative products before the shift. Example: +130 = 16 and
                            // counter 4 give 24 * 4 / 8 = 12. At counter 8 the offset equals the
                            // full distance between the two line positions from step 1, for even
                            // +130.
                            long g = (long) (int) c.V0 * (long) (int) c.V1;
                            c.LO = (uint) g;
                            c.HI = (uint) (g >> 32);
                            c.V0 = c.LO;
                            if ((int) c.V0 < 0) {
                                c.V0 = c.V0 + 7u;
                            }
                            c.V0 = (uint) ((int) c.V0 >> 3);
                            // The first moving node keeps +10 fixed and moves +34/+46 down from
                            // it. Its byte at +18 drops by 16 and is copied to +6.
                            c.V1 = a.ReadU16(c.A1 + 10u);
                            c.A0 = a.ReadU8(c.A1 + 18u);
                            c.V1 = c.V1 + c.V0;
                            c.A0 = c.A0 - 16u;
                            a.WriteU16(c.A1 + 46u, (ushort) c.V1);
                            a.WriteU16(c.A1 + 34u, (ushort) c.V1);
                            a.WriteU8(c.A1 + 18u, (byte) c.A0);
                            a.WriteU8(c.A1 + 6u, (byte) c.A0);
                        } else {
                            c.V0 = a.ReadU16(c.S0 + 130u);
                            c.V1 = a.ReadU16(c.S0 + 134u);
                            c.V0 = c.V0 + 8u;
                            long h = (long) (int) c.V0 * (long) (int) c.V1;
                            c.LO = (uint) h;
                            c.HI = (uint) (h >> 32);
                            c.V0 = c.LO;
                            if ((int) c.V0 < 0) {
                                c.V0 = c.V0 + 7u;
                            }
                            c.V0 = (uint) ((int) c.V0 >> 3);
                            // The other nodes keep +34 fixed and pull +10/+22 up from it. Byte +41
                            // drops by 16 and is copied to +29, so starting from 128 it reaches 0
                            // after 8 calls.
                            c.V1 = a.ReadU16(c.A1 + 34u);
                            c.A0 = a.ReadU8(c.A1 + 41u);
                            c.V1 = c.V1 - c.V0;
                            c.A0 = c.A0 - 16u;
                            a.WriteU16(c.A1 + 22u, (ushort) c.V1);
                            a.WriteU16(c.A1 + 10u, (ushort) c.V1);
                            a.WriteU8(c.A1 + 41u, (byte) c.A0);
                            a.WriteU8(c.A1 + 29u, (byte) c.A0);
                        }
                        c.A1 = a.ReadU32(c.A1);
                        if (c.A1 == 0u) {
                            break;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                }
                // Stays in step 3 until the counter reaches 8.
                c.V1 = a.ReadU16(c.S0 + 134u);
                c.V0 = 8u;
                if (c.V1 != c.V0) {
                    goto L8;
                }
// Shared exit of steps 2 and 3, which clears the counter and advances +44.
L5:
                c.V0 = a.ReadU16(c.S0 + 44u);
                a.WriteU16(c.S0 + 134u, (ushort) 0);
                c.V0 = c.V0 + 1u;
L6:
                a.WriteU16(c.S0 + 44u, (ushort) c.V0);
                goto L8;
// Step 4 zeroes +50 of the record's first node (28702 = 28652 + 50) and counts calls at +134. The
// entity is destroyed once the counter exceeds +48; with the default 96, that is the 97th call of
// this step.
L7:
                c.V1 = a.ReadU32(c.S0 + 100u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148007936u;
                c.At = c.At + c.V0;
                a.WriteU16(c.At + 28702u, (ushort) 0);
                c.V0 = a.ReadU16(c.S0 + 134u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 134u, (ushort) c.V0);
                c.V1 = a.ReadU16(c.S0 + 134u);
                c.V0 = a.ReadU16(c.S0 + 48u);
                c.V0 = (uint) (c.V0 < c.V1 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = c.S0;
                    c.RA = 2149138812u;
                    DestroyEntity_mar(c, m);
                }
            }
// Common exit that restores the saved registers and releases the frame.
L8:
            c.RA = a.ReadU32(c.SP + 72u);
            c.S3 = a.ReadU32(c.SP + 68u);
            c.S2 = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
        }
        /// <summary>
        /// Probes a list of halfword offset pairs at A0, ended by 255, around the +2/+6 values of
        /// the object whose pointer sits at a fixed address. When the low byte of A1 is zero, the
        /// first offset is subtracted; otherwise it is added. Each pair shifts the result left and
        /// sets bit 0 when bit 0 of the probe's result word is set. Example: results 1, 0, 1 give
        /// 5; with more than 8 pairs, the earliest drop out of the returned byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckColliderOffsets_mar(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory) m;
            c.SP = c.SP - 88u;
            a.WriteU32(c.SP + 72u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 76u, c.S1);
            c.S1 = 0u;
            a.WriteU32(c.SP + 80u, c.S2);
            c.S2 = c.A1;
            // 255 is the terminator compared at L2. V0 is reloaded with it after every pair
            // because the loop body reuses V0.
            c.V0 = 255u;
            a.WriteU32(c.SP + 84u, c.RA);
            goto L2;
L0:
            Interrupts.Poll(c, m);
            if (c.V0 == 0u) {
                c.S1 = c.S1 << 1;
            } else {
                c.S1 = c.S1 << 1;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 - 15432u);
                c.V0 = a.ReadU16(c.V0 + 2u);
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 + c.A0;
                goto L1;
            }
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.V1 = a.ReadU16(c.S0);
            c.V0 = a.ReadU16(c.V0 + 2u);
            c.S0 = c.S0 + 2u;
            c.V0 = c.V0 - c.V1;
L1:
            c.A0 = c.V0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint) ((int) c.A0 >> 16);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            // The probe routine comes from a fixed address. It is called with both sign-extended
            // 16-bit sums in A0/A1, a result buffer at SP+16 in A2, and A3 = 0.
            c.A2 = c.SP + 16u;
            c.A1 = a.ReadU16(c.V0 + 6u);
            c.V0 = a.ReadU16(c.S0);
            c.A3 = 0u;
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 16;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = (uint) ((int) c.A1 >> 16);
            c.RA = 2149139008u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.S0 = c.S0 + 2u;
            } else {
                c.S0 = c.S0 + 2u;
                c.S1 = c.S1 | 1u;
            }
            c.V0 = 255u;
L2:
            c.V1 = (uint) (short) a.ReadU16(c.S0);
            c.A0 = a.ReadU16(c.S0);
            if (c.V1 != c.V0) {
                c.V0 = c.S2 & 255u;
                goto L0;
            }
            c.V0 = c.S2 & 255u;
            c.V0 = c.S1 & 255u;
            c.RA = a.ReadU32(c.SP + 84u);
            c.S2 = a.ReadU32(c.SP + 80u);
            c.S1 = a.ReadU32(c.SP + 76u);
            c.S0 = a.ReadU32(c.SP + 72u);
            c.SP = c.SP + 88u;
        }
        /// <summary>
        /// Tracks a parent entity whose pointer is at +128. Step 0 initialises from fixed data at
        /// base+972, saves the parent's +38 at +140, and then runs the step-1 logic in the same
        /// call; other steps return at once. The step-1 logic copies the parent's +2/+6 into this
        /// entity and spawns children on a timer. It destroys this entity when the parent's +38 no
        /// longer matches the saved value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityUnkId13_mar(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory) m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            c.V1 = a.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L1;
                }
                goto L0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 972u;
            c.RA = 2149139152u;
            InitializeEntity_mar(c, m);
            c.V0 = a.ReadU32(c.S0 + 128u);
            c.V0 = a.ReadU16(c.V0 + 38u);
            a.WriteU16(c.S0 + 140u, (ushort) c.V0);
L0:
            c.V0 = a.ReadU8(c.S0 + 124u);
            c.V1 = c.V0 + 1u;
            c.V0 = (uint) (c.V0 < 5u ? 1 : 0);
            if (c.V0 != 0u) {
                a.WriteU8(c.S0 + 124u, (byte) c.V1);
            } else {
                a.WriteU8(c.S0 + 124u, (byte) c.V1);
                // AllocEntity_mar gets a start address and an address 6016 bytes past it. A zero
                // result skips the child setup, but the timer is still reset.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149139212u;
                AllocEntity_mar(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0u) {
                    c.A0 = 2u;
                } else {
                    c.A0 = 2u;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 2149139236u;
                    // The child is built from this entity with A0 = 2. It is then given +38 = 2, a
                    // fixed address at +40 and this entity's +48.
                    CreateEntityFromEntity_mar(c, m);
                    c.V0 = 2u;
                    a.WriteU16(c.S1 + 38u, (ushort) c.V0);
                    c.V0 = 2149122048u;
                    c.V0 = c.V0 + 9756u;
                    a.WriteU32(c.S1 + 40u, c.V0);
                    c.V0 = a.ReadU16(c.S0 + 48u);
                    a.WriteU16(c.S1 + 48u, (ushort) c.V0);
                }
                a.WriteU8(c.S0 + 124u, (byte) 0);
            }
            // The parent's +2 and +6 are copied on every call, before the parent check.
            c.V0 = a.ReadU32(c.S0 + 128u);
            c.V1 = a.ReadU32(c.S0 + 128u);
            c.V0 = a.ReadU16(c.V0 + 2u);
            a.WriteU16(c.S0 + 2u, (ushort) c.V0);
            c.V0 = a.ReadU16(c.V1 + 6u);
            c.V1 = a.ReadU32(c.S0 + 128u);
            a.WriteU16(c.S0 + 6u, (ushort) c.V0);
            c.V1 = a.ReadU16(c.V1 + 38u);
            // A changed +38 on the parent ends this entity.
            c.V0 = a.ReadU16(c.S0 + 140u);
            if (c.V1 != c.V0) {
                c.A0 = c.S0;
                c.RA = 2149139332u;
                DestroyEntity_mar(c, m);
            }
L1:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
