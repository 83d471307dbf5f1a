/*
 * Entity routines and a collision probe helper work on entity records in emulated memory through a
 * CpuContext register file and a PSMemory view. Each routine takes the entity pointer in A0,
 * lowers SP to save RA and any S registers it uses, and restores them before it returns. The
 * entity routines branch on the u16 step at +44 and keep their per-entity state at fixed offsets
 * of the record. Other routines are called either directly or through Dispatcher.Call with a code
 * address loaded from memory. Loops that walk linked lists or buffers call Interrupts.Poll on
 * every pass.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo5
    {
        /// <summary>
        /// Per-frame handler for an entity whose u16 at +48 indexes both a one-bit-per-index flag
        /// table and a u16 table. On step 0 it destroys itself if its flag bit is already set;
        /// otherwise it stores one of two handler addresses at +184. Every pass that doesn't
        /// destroy the entity ends by dispatching to the stored handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_EntityHeartDrop(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // Reserves 24 bytes of emulated stack; RA is saved at SP+16 and restored at L_Restore,
            // which both exits reach.
            c.SP = c.SP - 24u;
            c.A2 = c.A0;
            p.WriteU32(c.SP + 16u, c.RA);
            c.V0 = p.ReadU16(c.A2 + 44u);
            if (c.V0 != 0u)
            {
                // V0 becomes 1 for steps 1 to 4 and 0 for step 5 and above; the later test reads
                // it, so only steps below 5 can record the flag.
                c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
                // The u16 at +48 is the index; a copy goes to +180 because +48 is overwritten with
                // a different value further down.
                c.V0 = p.ReadU16(c.A2 + 48u);
                c.V1 = c.V0;
                c.A0 = c.V1 & 65535u;
                // The flag byte offset is index >> 3 and the bit within it is index & 7; for index
                // 19 that is byte 2, bit 3 of the table at the fixed address below.
                c.V0 = (uint)((int)c.A0 >> 3);
                p.WriteU16(c.A2 + 180u, (ushort)c.V1);
                c.At = 2147745792u;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU8(c.At - 16660u);
                c.V1 = c.V1 & 7u;
                c.V0 = (uint)((int)c.V0 >> (int)(c.V1 & 31u));
                c.V0 = c.V0 & 1u;
                // A set bit means this index was already recorded, so the entity destroys itself
                // and jumps straight to the restore, skipping the handler dispatch.
                if (c.V0 == 0u)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.A2;
                    c.RA = 0x801AD7C4u;
                    DestroyEntity_bo5(c, m);
                    goto L_Restore;
                }
                // Index * 2 selects a u16 entry in a second fixed table; for index 19 the entry at
                // offset 38 is read.
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V1 = p.ReadU16(c.At + 2936u);
                // Entries below 128 keep their value and select the first handler address; entries
                // of 128 or more select the second handler and have 128 taken off, so 130 becomes
                // 2.
                c.V0 = (uint)(c.V1 < 128u ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 2149253120u;
                    c.V0 = c.V0 - 17940u;
                    p.WriteU32(c.A2 + 184u, c.V0);
                }
                else
                {
                    c.V0 = 2149253120u;
                    c.V0 = c.V0 - 15360u;
                    p.WriteU32(c.A2 + 184u, c.V0);
                    c.V1 = c.V1 - 128u;
                }
                // The possibly reduced entry plus 0x8000 replaces +48; for the entry 130 this
                // stores 32770. After this the original index survives only in +180.
                c.V0 = 32768u;
                c.V0 = c.V1 + c.V0;
                p.WriteU16(c.A2 + 48u, (ushort)c.V0);
                goto L_Update;
            }
            // Later steps reload the saved index from +180, since +48 no longer holds it.
            c.V1 = p.ReadU16(c.A2 + 180u);
            if (c.V0 != 0u)
            {
                // For steps 1 to 4, a nonzero byte at +72 records the index by setting its bit in
                // the flag table and moves the step to 5. A later step-0 entity with the same
                // index then destroys itself, and this branch does not run again for this entity.
                c.V0 = p.ReadU8(c.A2 + 72u);
                if (c.V0 == 0u)
                {
                    c.A1 = (uint)((int)c.V1 >> 3);
                }
                else
                {
                    c.A1 = (uint)((int)c.V1 >> 3);
                    c.A0 = c.V1 & 7u;
                    c.V0 = 1u;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    c.V1 = p.ReadU8(c.At - 16660u);
                    // 1 << (index & 7) is OR-ed into the byte at index >> 3, leaving the other
                    // bits of that byte unchanged.
                    c.V0 = (uint)((int)c.V0 << (int)(c.A0 & 31u));
                    c.V1 = c.V1 | c.V0;
                    c.V0 = 5u;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    p.WriteU8(c.At - 16660u, (byte)c.V1);
                    p.WriteU16(c.A2 + 44u, (ushort)c.V0);
                }
            }
        // Whichever path reaches here, the handler address stored at +184 is called with the
        // entity in A0.
        L_Update:
            c.V0 = p.ReadU32(c.A2 + 184u);
            c.A0 = c.A2;
            c.RA = 0x801AD874u;
            Dispatcher.Call(c, m, c.V0);
        L_Restore:
            c.RA = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Public entry for the message box entity. PreHook.Run gets the first chance with this
        /// function's identifier, and the normal implementation runs only when it returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_EntityMessageBox(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(Translation.ScriptFunctions_bo5.BO5_EntityMessageBox, c, m)) return;
            BO5_EntityMessageBox_Impl(c, m);
        }

        /// <summary>
        /// Message box entity. For steps below 5 it looks up the step's handler in a jump table and
        /// runs the matching block: initialising, building the drawing primitives, rendering text
        /// into a buffer and uploading it, animating the box open, or counting down to destruction.
        /// The record keeps its primitive-list index at +100, its text pointer at +124, the two
        /// text dimensions at +128 and +130, and a frame counter at +134.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_EntityMessageBox_Impl(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // 80-byte frame. S0–S3 and RA are saved at SP+56..72, SP+16..24 carry stack arguments
            // for LoadTPage, SP+32..38 hold a rectangle, and SP+40 holds a u16 text cursor.
            c.SP = c.SP - 80u;
            p.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 72u, c.RA);
            p.WriteU32(c.SP + 68u, c.S3);
            p.WriteU32(c.SP + 64u, c.S2);
            p.WriteU32(c.SP + 60u, c.S1);
            c.V1 = p.ReadU16(c.S0 + 44u);
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            // Steps 5 and above skip the table entirely and fall through to the register restore,
            // doing nothing.
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // The table holds one 32-bit code address per step, read at step * 4 from a fixed
                // base; known addresses jump to the blocks below.
                c.At = 2149187584u;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU32(c.At - 1472u);
                uint bo5_switch_v0_722 = c.V0;
                if (bo5_switch_v0_722 <= 0x801AD9B0u)
                {
                    if (bo5_switch_v0_722 == 0x801AD8CCu) goto L_Init;
                    if (bo5_switch_v0_722 == 0x801AD9B0u) goto L_Frame;
                }
                else
                {
                    if (bo5_switch_v0_722 == 0x801ADB8Cu) goto L_Text;
                    if (bo5_switch_v0_722 == 0x801ADC64u) goto L_Open;
                    if (bo5_switch_v0_722 == 0x801ADD68u) goto L_Close;
                }
                // An address not matched above is handed to Dispatcher.Call, and the method
                // returns right after it.
                Dispatcher.Call(c, m, c.V0);
                return;

            L_Init:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1120u;
                c.RA = 0x801AD8DCu;
                BO5_InitializeEntity(c, m);
                // The flags at +52 get bit 16 set and bit 27 toggled.
                c.V1 = 65536u;
                c.V0 = p.ReadU32(c.S0 + 52u);
                c.A0 = p.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 | c.V1;
                c.V1 = 134217728u;
                c.V0 = c.V0 ^ c.V1;
                // A zero value at +48 defaults to 96; L_Close compares the frame counter against
                // it, so it acts as a frame limit.
                if (c.A0 != 0u)
                {
                    p.WriteU32(c.S0 + 52u, c.V0);
                }
                else
                {
                    p.WriteU32(c.S0 + 52u, c.V0);
                    c.V0 = 96u;
                    p.WriteU16(c.S0 + 48u, (ushort)c.V0);
                }
                // Calls a function whose address is read from a fixed memory word, with A0 = 4 and
                // A1 = 3; its result, truncated to 16 bits and sign-extended, is a primitive-list
                // index.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = p.ReadU32(c.V0 - 14408u);
                c.A1 = 3u;
                c.RA = 0x801AD91Cu;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                // A result of -1 means no index was obtained: the step at +44 is set to 0 and
                // nothing else is set up.
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    p.WriteU16(c.S0 + 44u, (ushort)0);
                    goto L_Restore;
                }
                // The shift-and-add chain computes index * 52 (3i, 12i, 13i, 52i), the stride
                // between list records; index 2 gives 104.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                // A1 is the record's own address in the table at the fixed base + 28652. The index
                // is kept at +100 for later steps, and bit 23 is set in the +52 flags.
                c.A1 = c.V0 + c.V1;
                c.V0 = p.ReadU32(c.S0 + 52u);
                c.V1 = 8388608u;
                p.WriteU32(c.S0 + 100u, c.A0);
                c.V0 = c.V0 | c.V1;
                // Walks the chain from this record through the next pointer held in each node's
                // first word, writing 8 to the u16 at +50 of each node until it reaches a zero
                // link.
                if (c.A1 == 0u)
                {
                    p.WriteU32(c.S0 + 52u, c.V0);
                }
                else
                {
                    p.WriteU32(c.S0 + 52u, c.V0);
                    c.V0 = 8u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        p.WriteU16(c.A1 + 50u, (ushort)c.V0);
                        c.A1 = p.ReadU32(c.A1);
                    } while (c.A1 != 0u);
                }
                // The text stream at +124 starts with two bytes, which are copied to +128 and +130
                // as the box dimensions; the pointer is then advanced past them, so +124 points at
                // the text.
                c.A0 = p.ReadU32(c.S0 + 124u);
                c.V0 = p.ReadU8(c.A0);
                p.WriteU16(c.S0 + 128u, (ushort)c.V0);
                c.V0 = p.ReadU32(c.S0 + 124u);
                c.V1 = p.ReadU8(c.A0 + 1u);
                c.V0 = c.V0 + 2u;
                p.WriteU32(c.S0 + 124u, c.V0);
                p.WriteU16(c.S0 + 130u, (ushort)c.V1);
                goto L_Restore;

            L_Frame:
                c.A0 = c.SP + 32u;
                c.A1 = 0u;
                c.A2 = 0u;
                c.V0 = 384u;
                p.WriteU16(c.SP + 34u, (ushort)c.V0);
                c.V0 = 64u;
                p.WriteU16(c.SP + 32u, (ushort)0);
                p.WriteU16(c.SP + 36u, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S0 + 130u);
                c.A3 = 0u;
                p.WriteU16(c.SP + 38u, (ushort)c.V0);
                c.RA = 0x801AD9E0u;
                SoTN_main.ClearImage(c, m);
                // Recomputes the record address (base + 28652 + index * 52) from +100, then fills
                // each node of its chain; A2 counts nodes, starting at 0.
                c.V1 = p.ReadU32(c.S0 + 100u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                if (c.A1 == 0u)
                {
                    c.A2 = 0u;
                }
                else
                {
                    c.A2 = 0u;
                    c.A0 = 128u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // Node 0 gets 6 in its +7 byte and is centred on the entity coordinates at
                        // +2/+6 by subtracting half of each dimension. The dimensions are copied
                        // to +24/+25, and fixed values go to +12..+14, +26, +38 and +50. For width
                        // 64 and height 16 at (128, 100), its corner is (96, 92).
                        if (c.A2 != 0u)
                        {
                            c.V0 = 3u;
                        }
                        else
                        {
                            c.V0 = 3u;
                            c.V0 = 6u;
                            p.WriteU8(c.A1 + 7u, (byte)c.V0);
                            c.V0 = 16u;
                            p.WriteU16(c.A1 + 26u, (ushort)c.V0);
                            c.V0 = p.ReadU16(c.S0 + 128u);
                            c.V1 = p.ReadU16(c.S0 + 2u);
                            c.V0 = (uint)((int)c.V0 >> 1);
                            c.V1 = c.V1 - c.V0;
                            p.WriteU16(c.A1 + 8u, (ushort)c.V1);
                            c.V0 = p.ReadU16(c.S0 + 130u);
                            c.V1 = p.ReadU16(c.S0 + 6u);
                            p.WriteU8(c.A1 + 12u, (byte)0);
                            p.WriteU8(c.A1 + 13u, (byte)c.A0);
                            c.V0 = (uint)((int)c.V0 >> 1);
                            c.V1 = c.V1 - c.V0;
                            p.WriteU16(c.A1 + 10u, (ushort)c.V1);
                            c.V0 = p.ReadU8(c.S0 + 128u);
                            p.WriteU8(c.A1 + 24u, (byte)c.V0);
                            c.V1 = p.ReadU8(c.S0 + 130u);
                            c.V0 = 417u;
                            p.WriteU16(c.A1 + 14u, (ushort)c.V0);
                            c.V0 = 509u;
                            p.WriteU16(c.A1 + 38u, (ushort)c.V0);
                            c.V0 = 8u;
                            p.WriteU16(c.A1 + 50u, (ushort)c.V0);
                            p.WriteU8(c.A1 + 25u, (byte)c.V1);
                            goto L_NextPrim;
                        }
                        // Later nodes get 3 in their +7 byte, with x = X - width/2 - 4 at +8/+32
                        // and x = X + width/2 + 4 at +20/+44; for the example above that is 92 and
                        // 164.
                        p.WriteU8(c.A1 + 7u, (byte)c.V0);
                        c.V1 = p.ReadU16(c.S0 + 128u);
                        c.V0 = p.ReadU16(c.S0 + 2u);
                        c.V1 = (uint)((int)c.V1 >> 1);
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                        p.WriteU16(c.A1 + 32u, (ushort)c.V0);
                        p.WriteU16(c.A1 + 8u, (ushort)c.V0);
                        c.V1 = p.ReadU16(c.S0 + 128u);
                        c.V0 = p.ReadU16(c.S0 + 2u);
                        // The bytes at +4..+6, +16..+18, +28..+30 and +40..+42 are zeroed before
                        // one set of four is raised to 128 below.
                        p.WriteU8(c.A1 + 40u, (byte)0);
                        p.WriteU8(c.A1 + 28u, (byte)0);
                        p.WriteU8(c.A1 + 16u, (byte)0);
                        p.WriteU8(c.A1 + 4u, (byte)0);
                        p.WriteU8(c.A1 + 41u, (byte)0);
                        p.WriteU8(c.A1 + 29u, (byte)0);
                        p.WriteU8(c.A1 + 17u, (byte)0);
                        p.WriteU8(c.A1 + 5u, (byte)0);
                        p.WriteU8(c.A1 + 42u, (byte)0);
                        p.WriteU8(c.A1 + 30u, (byte)0);
                        p.WriteU8(c.A1 + 18u, (byte)0);
                        p.WriteU8(c.A1 + 6u, (byte)0);
                        c.V1 = (uint)((int)c.V1 >> 1);
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                        p.WriteU16(c.A1 + 44u, (ushort)c.V0);
                        p.WriteU16(c.A1 + 20u, (ushort)c.V0);
                        c.V0 = 1u;
                        // Node 1 is placed above the text (Y - height/2 - 4, which is 88 in the
                        // example) with its +6/+18/+30/+42 bytes at 128. Every further node goes
                        // below (Y + height/2 + 4, which is 112) with its +5/+17/+29/+41 bytes at
                        // 128.
                        if (c.A2 == c.V0)
                        {
                            c.V1 = p.ReadU16(c.S0 + 130u);
                            c.V0 = p.ReadU16(c.S0 + 6u);
                            p.WriteU8(c.A1 + 42u, (byte)c.A0);
                            p.WriteU8(c.A1 + 30u, (byte)c.A0);
                            p.WriteU8(c.A1 + 18u, (byte)c.A0);
                            p.WriteU8(c.A1 + 6u, (byte)c.A0);
                            c.V1 = (uint)((int)c.V1 >> 1);
                            c.V0 = c.V0 - c.V1;
                            c.V0 = c.V0 - 4u;
                        }
                        else
                        {
                            c.V1 = p.ReadU16(c.S0 + 130u);
                            c.V0 = p.ReadU16(c.S0 + 6u);
                            p.WriteU8(c.A1 + 41u, (byte)c.A0);
                            p.WriteU8(c.A1 + 29u, (byte)c.A0);
                            p.WriteU8(c.A1 + 17u, (byte)c.A0);
                            p.WriteU8(c.A1 + 5u, (byte)c.A0);
                            c.V1 = (uint)((int)c.V1 >> 1);
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 + 4u;
                        }
                        // All four y slots get the same value, so these nodes start flat; L_Open
                        // later moves two of them.
                        p.WriteU16(c.A1 + 46u, (ushort)c.V0);
                        p.WriteU16(c.A1 + 34u, (ushort)c.V0);
                        p.WriteU16(c.A1 + 22u, (ushort)c.V0);
                        p.WriteU16(c.A1 + 10u, (ushort)c.V0);
                        c.V0 = 508u;
                        p.WriteU16(c.A1 + 38u, (ushort)c.V0);
                        c.V0 = 17u;
                        p.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    L_NextPrim:
                        c.A1 = p.ReadU32(c.A1);
                        if (c.A1 == 0u) break;
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                }
                // Once the list is built, the step advances by one.
                c.V0 = p.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                goto L_StoreStep;

            L_Text:
                c.V0 = p.ReadU16(c.S0 + 128u);
                c.V1 = p.ReadU16(c.S0 + 130u);
                c.V0 = (uint)((int)c.V0 >> 1);
                long byteCount = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)byteCount;
                c.HI = (uint)(byteCount >> 32);
                c.S2 = 2148007936u;
                c.S2 = c.S2 - 4124u;
                c.S1 = c.S2;
                c.A0 = p.ReadU32(c.S0 + 124u);
                c.A2 = 0u;
                c.V0 = c.LO;
                // Unless the size is zero or negative, every byte of the buffer is cleared, with
                // the limit recomputed on each pass; the u16 cursor at SP+40 starts at 0 either
                // way.
                if ((int)c.V0 <= 0)
                {
                    p.WriteU16(c.SP + 40u, (ushort)0);
                }
                else
                {
                    p.WriteU16(c.SP + 40u, (ushort)0);
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        p.WriteU8(c.S1, (byte)0);
                        c.V0 = p.ReadU16(c.S0 + 128u);
                        c.V1 = p.ReadU16(c.S0 + 130u);
                        c.V0 = (uint)((int)c.V0 >> 1);
                        long byteLimit = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)byteLimit;
                        c.HI = (uint)(byteLimit >> 32);
                        c.A2 = c.A2 + 1u;
                        c.V0 = c.LO;
                        c.V0 = (((int)c.A2 < (int)c.V0) ? 1u : 0u);
                        if (c.V0 == 0u) break;
                        c.S1 = c.S1 + 1u;
                    }
                    c.S1 = c.S1 + 1u;
                    c.S1 = c.S2;
                }
                // S3 = 1 is the line-break code that each text byte is compared against.
                c.S3 = 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = p.ReadU8(c.A0);
                    // A zero byte ends the text.
                    if (c.V0 == 0u)
                    {
                        c.A1 = 0u;
                        break;
                    }
                    c.A1 = 0u;
                    // Byte 1 skips itself, resets the cursor and moves output to the buffer start
                    // plus width * 8. The offset is set from S2, not added to S1, so for width 64
                    // it is always 512.
                    if (c.V0 != c.S3)
                    {
                        c.A1 = c.SP + 40u;
                    }
                    else
                    {
                        c.A1 = c.SP + 40u;
                        c.V0 = p.ReadU16(c.S0 + 128u);
                        c.A0 = c.A0 + 1u;
                        p.WriteU16(c.SP + 40u, (ushort)0);
                        c.V0 = c.V0 << 3;
                        c.S1 = c.S2 + c.V0;
                        continue;
                    }
                    // Any other byte goes to BO5_BlitChar with the text pointer in A0, the cursor
                    // at SP+40 in A1, the output start in A2 and the half-width row stride in A3;
                    // its V0 result becomes the next text pointer.
                    c.A3 = p.ReadU16(c.S0 + 128u);
                    c.A2 = c.S1;
                    c.A3 = (uint)((int)c.A3 >> 1);
                    c.RA = 0x801ADC2Cu;
                    BO5_BlitChar(c, m);
                    c.A0 = c.V0;
                }
                // The finished buffer is uploaded with SoTN_main.LoadTPage: A0 is the buffer,
                // A1–A3 are zero, and the stack words at SP+16, +20 and +24 hold 384, width and
                // height. The step then advances and +134 is reset.
                c.A0 = c.S2;
                c.V0 = 384u;
                p.WriteU32(c.SP + 16u, c.V0);
                c.V0 = p.ReadU16(c.S0 + 128u);
                c.A2 = 0u;
                p.WriteU32(c.SP + 20u, c.V0);
                c.V0 = p.ReadU16(c.S0 + 130u);
                c.A3 = 0u;
                p.WriteU32(c.SP + 24u, c.V0);
                c.RA = 0x801ADC5Cu;
                SoTN_main.LoadTPage(c, m);
                goto L_NextStep;

            L_Open:
                c.V0 = p.ReadU16(c.S0 + 134u);
                c.V1 = p.ReadU32(c.S0 + 100u);
                c.V0 = c.V0 + 1u;
                p.WriteU16(c.S0 + 134u, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148007936u;
                c.At = c.At + c.V0;
                // A1 is the 32-bit word read at base + 28652 + index * 52; if it is zero, the loop
                // is skipped.
                c.A1 = p.ReadU32(c.At + 28652u);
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
                        if (c.A2 == 0u)
                        {
                            c.V0 = p.ReadU16(c.S0 + 130u);
                            c.V1 = p.ReadU16(c.S0 + 134u);
                            c.V0 = c.V0 + 8u;
                            long product = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.V0 = c.LO;
                            // Adding 7 to a negative product before the arithmetic shift makes the
                            // division by 8 round toward zero, as signed division would.
                            if ((int)c.V0 < 0)
                            {
                                c.V0 = c.V0 + 7u;
                            }
                            c.V0 = (uint)((int)c.V0 >> 3);
                            // Node 0 takes y = (+10) + offset for +34 and +46, and writes its +18
                            // byte minus 16 to both +18 and +6.
                            c.V1 = p.ReadU16(c.A1 + 10u);
                            c.A0 = p.ReadU8(c.A1 + 18u);
                            c.V1 = c.V1 + c.V0;
                            c.A0 = c.A0 - 16u;
                            p.WriteU16(c.A1 + 46u, (ushort)c.V1);
                            p.WriteU16(c.A1 + 34u, (ushort)c.V1);
                            p.WriteU8(c.A1 + 18u, (byte)c.A0);
                            p.WriteU8(c.A1 + 6u, (byte)c.A0);
                        }
                        else
                        {
                            c.V0 = p.ReadU16(c.S0 + 130u);
                            c.V1 = p.ReadU16(c.S0 + 134u);
                            c.V0 = c.V0 + 8u;
                            long product = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.V0 = c.LO;
                            if ((int)c.V0 < 0)
                            {
                                c.V0 = c.V0 + 7u;
                            }
                            c.V0 = (uint)((int)c.V0 >> 3);
                            // Every other node takes y = (+34) - offset for +10 and +22, and
                            // writes its +41 byte minus 16 to both +41 and +29.
                            c.V1 = p.ReadU16(c.A1 + 34u);
                            c.A0 = p.ReadU8(c.A1 + 41u);
                            c.V1 = c.V1 - c.V0;
                            c.A0 = c.A0 - 16u;
                            p.WriteU16(c.A1 + 22u, (ushort)c.V1);
                            p.WriteU16(c.A1 + 10u, (ushort)c.V1);
                            p.WriteU8(c.A1 + 41u, (byte)c.A0);
                            p.WriteU8(c.A1 + 29u, (byte)c.A0);
                        }
                        c.A1 = p.ReadU32(c.A1);
                        if (c.A1 == 0u) break;
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                }
                // The step advances only when the counter reaches 8; at that point the offset
                // equals height + 8, which is 24 for height 16.
                c.V1 = p.ReadU16(c.S0 + 134u);
                c.V0 = 8u;
                if (c.V1 != c.V0) goto L_Restore;
            // Shared step advance: the counter at +134 is cleared so the next block starts
            // counting from zero.
            L_NextStep:
                c.V0 = p.ReadU16(c.S0 + 44u);
                p.WriteU16(c.S0 + 134u, (ushort)0);
                c.V0 = c.V0 + 1u;
            L_StoreStep:
                p.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto L_Restore;

            L_Close:
                c.V1 = p.ReadU32(c.S0 + 100u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148007936u;
                c.At = c.At + c.V0;
                p.WriteU16(c.At + 28702u, (ushort)0);
                // The counter at +134 rises on each call; once it exceeds the value in +48 (96 by
                // default, so on the 97th call) the entity is destroyed.
                c.V0 = p.ReadU16(c.S0 + 134u);
                c.V0 = c.V0 + 1u;
                p.WriteU16(c.S0 + 134u, (ushort)c.V0);
                c.V1 = p.ReadU16(c.S0 + 134u);
                c.V0 = p.ReadU16(c.S0 + 48u);
                c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801ADDC0u;
                    DestroyEntity_bo5(c, m);
                }
            }
        L_Restore:
            c.RA = p.ReadU32(c.SP + 72u);
            c.S3 = p.ReadU32(c.SP + 68u);
            c.S2 = p.ReadU32(c.SP + 64u);
            c.S1 = p.ReadU32(c.SP + 60u);
            c.S0 = p.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
        }


        /// <summary>
        /// Tests a list of (x, y) u16 offset pairs, ended by an entry equal to 255, around a base
        /// object whose pointer is read from a fixed address. It calls a probe function for each
        /// point and returns a bit mask in V0, with one bit per pair and the first pair in the
        /// highest bit used. The low byte of A1 decides whether the x offsets are added to or
        /// subtracted from the base x.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_CheckColliderOffsets(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // S0 walks the pairs, S1 builds the result and S2 keeps the direction flag; all three,
            // plus RA, are saved in the 88-byte frame.
            c.SP = c.SP - 88u;
            p.WriteU32(c.SP + 72u, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 76u, c.S1);
            c.S1 = 0u;
            p.WriteU32(c.SP + 80u, c.S2);
            c.S2 = c.A1;
            c.V0 = 255u;
            p.WriteU32(c.SP + 84u, c.RA);
            // The terminator test runs before the first pair, so an empty list returns 0.
            goto L_Check;
        L_Loop:
            Interrupts.Poll(c, m);
            // S1 is shifted before the new bit is OR-ed in, so three pairs that hit, miss, hit
            // give binary 101, which is 5; only the last eight pairs survive the final & 255.
            if (c.V0 == 0u)
            {
                c.S1 = c.S1 << 1;
            }
            else
            {
                c.S1 = c.S1 << 1;
                // With a nonzero flag, x = base x (+2) + offset; otherwise x = base x - offset.
                c.V0 = 2147942400u;
                c.V0 = p.ReadU32(c.V0 - 15432u);
                c.V0 = p.ReadU16(c.V0 + 2u);
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 + c.A0;
                goto L_Probe;
            }
            c.V0 = 2147942400u;
            c.V0 = p.ReadU32(c.V0 - 15432u);
            c.V1 = p.ReadU16(c.S0);
            c.V0 = p.ReadU16(c.V0 + 2u);
            c.S0 = c.S0 + 2u;
            c.V0 = c.V0 - c.V1;
        L_Probe:
            c.A0 = c.V0;
            // x is truncated to 16 bits and sign-extended before the call, and y below is treated
            // the same way.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = 2147942400u;
            c.V0 = p.ReadU32(c.V0 - 15432u);
            // y = base y (+6) + the second offset. The probe gets x in A0, y in A1, a result area
            // at SP+16 in A2 and 0 in A3, and its address is loaded from another fixed word.
            c.A2 = c.SP + 16u;
            c.A1 = p.ReadU16(c.V0 + 6u);
            c.V0 = p.ReadU16(c.S0);
            c.A3 = 0u;
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 16;
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14404u);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801ADE84u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU32(c.SP + 16u);
            // Bit 0 of the first result word marks a hit.
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.S0 = c.S0 + 2u;
            }
            else
            {
                c.S0 = c.S0 + 2u;
                c.S1 = c.S1 | 1u;
            }
            c.V0 = 255u;
        L_Check:
            c.V1 = (uint)(short)p.ReadU16(c.S0);
            c.A0 = p.ReadU16(c.S0);
            if (c.V1 != c.V0)
            {
                c.V0 = c.S2 & 255u;
                goto L_Loop;
            }
            c.V0 = c.S2 & 255u;
            // The result is the low byte of the bit mask.
            c.V0 = c.S1 & 255u;
            c.RA = p.ReadU32(c.SP + 84u);
            c.S2 = p.ReadU32(c.SP + 80u);
            c.S1 = p.ReadU32(c.SP + 76u);
            c.S0 = p.ReadU32(c.SP + 72u);
            c.SP = c.SP + 88u;
        }

        /// <summary>
        /// An entity tied to the entity pointed to by +128. On step 0 it initialises and remembers
        /// that entity's u16 at +38. On steps 0 and 1 it tries to spawn a child every sixth call,
        /// copies the coordinates at +2 and +6 from that entity, and destroys itself once that
        /// entity's +38 value changes. Other steps do nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_EntityUnkId13(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - 32u;
            p.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 24u, c.RA);
            p.WriteU32(c.SP + 20u, c.S1);
            c.V1 = p.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0) goto L_Restore;
                goto L_Update;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1168u;
            c.RA = 0x801ADF14u;
            BO5_InitializeEntity(c, m);
            // The other entity's +38 value is saved in +140 for the comparison at the end of each
            // update.
            c.V0 = p.ReadU32(c.S0 + 128u);
            c.V0 = p.ReadU16(c.V0 + 38u);
            p.WriteU16(c.S0 + 140u, (ushort)c.V0);
        L_Update:
            c.V0 = p.ReadU8(c.S0 + 124u);
            c.V1 = c.V0 + 1u;
            c.V0 = (c.V0 < 5u ? 1u : 0u);
            if (c.V0 != 0u)
            {
                p.WriteU8(c.S0 + 124u, (byte)c.V1);
            }
            else
            {
                p.WriteU8(c.S0 + 124u, (byte)c.V1);
                // BO5_AllocEntity is passed a start address in A0 and that address plus 6016 in
                // A1. A zero result skips the child setup, leaving only the counter reset.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 0x801ADF50u;
                BO5_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0u)
                {
                    c.A0 = 2u;
                }
                else
                {
                    // The new child is filled from this entity via BO5_CreateEntityFromEntity (A0
                    // = 2), then gets 2 at +38, a fixed handler address at +40 and a copy of this
                    // entity's +48.
                    c.A0 = 2u;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 0x801ADF68u;
                    BO5_CreateEntityFromEntity(c, m);
                    c.V0 = 2u;
                    p.WriteU16(c.S1 + 38u, (ushort)c.V0);
                    c.V0 = 2149253120u;
                    c.V0 = c.V0 - 15776u;
                    p.WriteU32(c.S1 + 40u, c.V0);
                    c.V0 = p.ReadU16(c.S0 + 48u);
                    p.WriteU16(c.S1 + 48u, (ushort)c.V0);
                }
                p.WriteU8(c.S0 + 124u, (byte)0);
            }
            // The coordinates are copied from the entity at +128 after any spawn, so a child
            // created this call starts from this entity's previous coordinates.
            c.V0 = p.ReadU32(c.S0 + 128u);
            c.V1 = p.ReadU32(c.S0 + 128u);
            c.V0 = p.ReadU16(c.V0 + 2u);
            p.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.V1 + 6u);
            c.V1 = p.ReadU32(c.S0 + 128u);
            p.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V1 = p.ReadU16(c.V1 + 38u);
            c.V0 = p.ReadU16(c.S0 + 140u);
            // A changed +38 on the other entity ends this one.
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 0x801ADFC8u;
                DestroyEntity_bo5(c, m);
            }
        L_Restore:
            c.RA = p.ReadU32(c.SP + 24u);
            c.S1 = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

    }
}
