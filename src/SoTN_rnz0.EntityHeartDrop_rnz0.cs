/*
 * Per-frame entity routines that work on the registers in CpuContext and on the memory in
 * PSMemory. Each takes the entity address in A0, saves RA and any S registers it uses in a frame
 * carved from SP, and restores them before returning. Each routine reads the entity's step
 * halfword at offset 44 and branches on it. Calls go either straight to sibling C# methods or
 * through Dispatcher.Call, to a fixed address or to one loaded from memory, with RA set first.
 * EntityMessageBox_rnz0_Impl moves between steps by bumping offset 44 and shares a table of
 * 52-byte records, chosen by the index at offset 100. CheckColliderOffsets_rnz0 returns a bitmask
 * in V0, and three routines pass an entity to the routine at 0x801B001C under different
 * conditions.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rnz0
{
    /// <summary>
    /// On step 0, tests a bit in a byte bitmap, numbered by the entity's offset-48 value plus 696.
    /// If the bit is set, the entity goes straight to the routine at 0x801B001C. Otherwise a
    /// halfword table selects a handler address, stored at offset 184, which this method calls on
    /// every frame. While the step is 1 to 4 and the byte at offset 72 is nonzero, it sets that
    /// bitmap bit and forces the step to 5.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityHeartDrop_rnz0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Reserves 24 bytes of stack; only the slot at SP+16 is used, to keep RA across the
        // dispatched call.
        c.SP -= 24u;
        c.A2 = c.A0;
        mem.WriteU32(c.SP + 16u, c.RA);
        // Step 0 runs the setup below; any other step goes through the bit-setting check and then
        // the stored handler.
        c.V0 = mem.ReadU16(c.A2 + 44u);
        if (c.V0 != 0u)
        {
            c.V0 = (c.V0 < 5u ? 1u : 0u);
            // Offset 180 holds the bit number that the step-0 path stored (offset-48 value plus
            // 696).
            c.A0 = mem.ReadU16(c.A2 + 180u);
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU8(c.A2 + 72u);
                // The bit number splits into a byte index (number >> 3) and a bit within that byte
                // (number & 7). The value is a zero-extended halfword, so the arithmetic shift
                // cannot go negative.
                c.A1 = (uint)((int)c.A0 >> 3);
                if (c.V0 != 0u)
                {
                    c.A0 = c.A0 & 7u;
                    c.V0 = 1u;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    c.V1 = mem.ReadU8(c.At - 16660u);
                    // Example: bit number 706 gives byte 88 and mask 1 << 2 = 4. The mask is ORed
                    // into the existing byte, so other bits are kept.
                    c.V0 = c.V0 << (int)(c.A0 & 31u);
                    c.V1 = c.V1 | c.V0;
                    c.V0 = 5u;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    mem.WriteU8(c.At - 16660u, (byte)(c.V1));
                    // Step 5 fails the < 5 test on later frames, so the bit is set only once and
                    // later frames go straight to the handler.
                    mem.WriteU16(c.A2 + 44u, (ushort)(c.V0));
                }
            }
        }
        else
        {
            c.V0 = mem.ReadU16(c.A2 + 48u);
            // Example: an offset-48 value of 10 gives bit number 706. It is stored at offset 180
            // so that later steps set the same bit this frame tests.
            c.A0 = c.V0 + 696u;
            c.V0 = c.A0;
            mem.WriteU16(c.A2 + 180u, (ushort)(c.V0));
            c.V0 = c.V0 & 65535u;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.At = 2147745792u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU8(c.At - 16660u);
            c.V1 = c.A0 & 7u;
            // Shifts the byte right by the bit index and keeps bit 0, giving 1 when the bit was
            // already set.
            c.V0 = (uint)((int)c.V0 >> (int)(c.V1 & 31u));
            c.V0 = c.V0 & 1u;
            // Undoes the +696 so A0 is again the offset-48 value, which indexes the halfword table
            // below.
            c.A0 = c.A0 - 696u;
            // If the bit is already set, the entity is passed to the routine at 0x801B001C and the
            // method returns without running a handler.
            if (c.V0 != 0u)
            {
                c.A0 = c.A2;
                c.RA = 2149267480u;
                Dispatcher.Call(c, m, 0x801B001Cu);
                c.RA = mem.ReadU32(c.SP + 16u);
                c.SP = c.SP + 24u;
                return;
            }
            c.V0 = c.A0 & 65535u;
            // The table holds halfwords, so the index is doubled to get a byte offset.
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU16(c.At + 3272u);
            // Values below 128 select the first handler and keep the value. Values of 128 and
            // above select the second handler and have 128 subtracted, e.g. 130 becomes 2.
            c.V0 = (uint)(c.A0 < 128u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 2149253120u;
                c.V0 = c.V0 + 6716u;
                mem.WriteU32(c.A2 + 184u, c.V0);
            }
            else
            {
                c.V0 = 2149253120u;
                c.V0 = c.V0 + 9296u;
                mem.WriteU32(c.A2 + 184u, c.V0);
                c.A0 = c.A0 - 128u;
            }
            c.V0 = 32768u;
            c.V0 = c.A0 + c.V0;
            // Writes the adjusted value back to offset 48 with bit 15 set (value + 0x8000,
            // truncated to 16 bits), e.g. 2 becomes 0x8002. This replaces the index that was just
            // read.
            mem.WriteU16(c.A2 + 48u, (ushort)(c.V0));
        }
        // Both paths end here. The handler address at offset 184 is called with the entity in A0,
        // so on step 0 the newly chosen handler already runs this frame.
        c.V0 = mem.ReadU32(c.A2 + 184u);
        c.A0 = c.A2;
        c.RA = 2149267664u;
        Dispatcher.Call(c, m, c.V0);
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Runs PreHook with the TextPatches.MessageBox handler first and runs the implementation only
    /// when PreHook returns true. On false the entity is left untouched this frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMessageBox_rnz0(CpuContext c, IMemory m)
    {
        if (!PreHook.Run((Action<CpuContext, IMemory>)Translation.TextPatches.MessageBox, c, m))
        {
            return;
        }
        EntityMessageBox_rnz0_Impl(c, m);
    }

    /// <summary>
    /// Shows a block of text in steps chosen by offset 44. The step indexes a table of routine
    /// addresses; the switch matches each known address to an inlined body and calls any other
    /// address through Dispatcher.Call. In order, the bodies set up the entity and get a record
    /// index, place the record's linked nodes around the entity position, render the text into a
    /// scratch buffer and upload it, spread the nodes' points over 8 frames, and count frames
    /// against offset 48. Offsets 128 and 130 hold the text width and height, 100 the record index
    /// and 134 a frame counter.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMessageBox_rnz0_Impl(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 80u;
        mem.WriteU32(c.SP + 56u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 72u, c.RA);
        mem.WriteU32(c.SP + 68u, c.S3);
        mem.WriteU32(c.SP + 64u, c.S2);
        mem.WriteU32(c.SP + 60u, c.S1);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        c.V0 = (c.V1 < 5u ? 1u : 0u);
        // Steps 5 and above read no table entry and fall through to the epilogue, doing nothing.
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // Each table entry is a 4-byte routine address, so the step is scaled by 4.
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 21284u);
            switch (c.V0)
            {
                case 0x801B3928u:
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 2448u;
                    c.RA = 2149267768u;
                    InitializeEntity_rnz0(c, m);
                    // Sets flag bit 16 and toggles bit 27 of the flags word at offset 52, so a bit
                    // 27 already set by the init call ends up clear.
                    c.V1 = 65536u;
                    c.V0 = mem.ReadU32(c.S0 + 52u);
                    c.A0 = mem.ReadU16(c.S0 + 48u);
                    c.V0 = c.V0 | c.V1;
                    c.V1 = 134217728u;
                    c.V0 = c.V0 ^ c.V1;
                    mem.WriteU32(c.S0 + 52u, c.V0);
                    // A zero frame limit at offset 48 defaults to 96; the last step compares its
                    // counter against this value.
                    if (c.A0 == 0u)
                    {
                        c.V0 = 96u;
                        mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
                    }
                    c.A0 = 4u;
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14408u);
                    c.A1 = 3u;
                    c.RA = 2149267832u;
                    // Calls the routine whose address is stored at a fixed word, with arguments 4
                    // and 3. Its result is sign-extended from 16 bits, so 0xFFFF reads as -1.
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = 4294967295u;
                    // On -1 the step is reset to 0 and the rest of the setup is skipped.
                    if (c.A0 == c.V0)
                    {
                        c.V0 = c.A0 << 1;
                        mem.WriteU16(c.S0 + 44u, (ushort)(0u));
                        break;
                    }
                    // Multiplies the index by 52 using shifts and adds: ((i*2 + i)*4 + i)*4 = 52i.
                    // For example, index 2 gives byte offset 104 into the record table.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652u;
                    c.A1 = c.V0 + c.V1;
                    c.V0 = mem.ReadU32(c.S0 + 52u);
                    c.V1 = 8388608u;
                    // The index is kept at offset 100 so that later steps can recompute the same
                    // record address.
                    mem.WriteU32(c.S0 + 100u, c.A0);
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S0 + 52u, c.V0);
                    // Walks a chain that starts at the record itself, whose first word links to
                    // the next node, writing 8 to the halfword at offset 50 of each node.
                    // Interrupts.Poll runs once per node.
                    if (c.A1 != 0u)
                    {
                        c.V0 = 8u;
                        do
                        {
                            Interrupts.Poll(c, m);
                            mem.WriteU16(c.A1 + 50u, (ushort)(c.V0));
                            c.A1 = mem.ReadU32(c.A1);
                        } while (c.A1 != 0u);
                    }
                    // The text data starts with a two-byte header: the width byte goes to offset
                    // 128 and the height byte to offset 130. The pointer at offset 124 then moves
                    // past the header, so later steps see only the characters.
                    c.A0 = mem.ReadU32(c.S0 + 124u);
                    c.V0 = mem.ReadU8(c.A0);
                    mem.WriteU16(c.S0 + 128u, (ushort)(c.V0));
                    c.V0 = mem.ReadU32(c.S0 + 124u);
                    c.V1 = mem.ReadU8(c.A0 + 1u);
                    c.V0 = c.V0 + 2u;
                    mem.WriteU32(c.S0 + 124u, c.V0);
                    mem.WriteU16(c.S0 + 130u, (ushort)(c.V1));
                    break;

                case 0x801B3A0Cu:
                    // Builds a rectangle on the stack at SP+32 (x 0, y 384, width 64, height from
                    // offset 130). It is then cleared through SoTN_main.ClearImage with the other
                    // three arguments zero.
                    c.A0 = c.SP + 32u;
                    c.A1 = 0u;
                    c.A2 = 0u;
                    c.V0 = 384u;
                    mem.WriteU16(c.SP + 34u, (ushort)(c.V0));
                    c.V0 = 64u;
                    mem.WriteU16(c.SP + 32u, (ushort)(0u));
                    mem.WriteU16(c.SP + 36u, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S0 + 130u);
                    c.A3 = 0u;
                    mem.WriteU16(c.SP + 38u, (ushort)(c.V0));
                    c.RA = 2149268028u;
                    SoTN_main.ClearImage(c, m);
                    c.V1 = mem.ReadU32(c.S0 + 100u);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652u;
                    // Recomputes the same 52-byte record from offset 100; A2 counts the nodes
                    // visited.
                    c.A1 = c.V0 + c.V1;
                    c.A2 = 0u;
                    if (c.A1 != 0u)
                    {
                        c.A0 = 128u;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            // The first node, which is the record itself, gets its sizes and fixed
                            // fields. Its corner is the entity position (offsets 2 and 6) minus
                            // half the width and height; e.g. x 128 and width 100 give 78.
                            if (c.A2 == 0u)
                            {
                                c.V0 = 6u;
                                mem.WriteU8(c.A1 + 7u, (byte)(c.V0));
                                c.V0 = 16u;
                                mem.WriteU16(c.A1 + 26u, (ushort)(c.V0));
                                c.V0 = mem.ReadU16(c.S0 + 128u);
                                c.V1 = mem.ReadU16(c.S0 + 2u);
                                c.V0 = (uint)((int)c.V0 >> 1);
                                c.V1 = c.V1 - c.V0;
                                mem.WriteU16(c.A1 + 8u, (ushort)(c.V1));
                                c.V0 = mem.ReadU16(c.S0 + 130u);
                                c.V1 = mem.ReadU16(c.S0 + 6u);
                                mem.WriteU8(c.A1 + 12u, (byte)(0u));
                                mem.WriteU8(c.A1 + 13u, (byte)(c.A0));
                                c.V0 = (uint)((int)c.V0 >> 1);
                                c.V1 = c.V1 - c.V0;
                                mem.WriteU16(c.A1 + 10u, (ushort)(c.V1));
                                c.V0 = mem.ReadU8(c.S0 + 128u);
                                mem.WriteU8(c.A1 + 24u, (byte)(c.V0));
                                c.V1 = mem.ReadU8(c.S0 + 130u);
                                c.V0 = 417u;
                                mem.WriteU16(c.A1 + 14u, (ushort)(c.V0));
                                c.V0 = 509u;
                                mem.WriteU16(c.A1 + 38u, (ushort)(c.V0));
                                c.V0 = 8u;
                                mem.WriteU16(c.A1 + 50u, (ushort)(c.V0));
                                mem.WriteU8(c.A1 + 25u, (byte)(c.V1));
                            }
                            else
                            {
                                // Every later node gets four 12-byte groups, each three bytes
                                // followed by an x,y pair (offsets 4–10, 16–22, 28–34, 40–46). All
                                // those bytes are zeroed, and x runs from 4 left of the text area
                                // to 4 right of it; e.g. x 128 and width 100 give 74 and 182.
                                c.V0 = 3u;
                                mem.WriteU8(c.A1 + 7u, (byte)(c.V0));
                                c.V1 = mem.ReadU16(c.S0 + 128u);
                                c.V0 = mem.ReadU16(c.S0 + 2u);
                                c.V1 = (uint)((int)c.V1 >> 1);
                                c.V0 = c.V0 - c.V1;
                                c.V0 = c.V0 - 4u;
                                mem.WriteU16(c.A1 + 32u, (ushort)(c.V0));
                                mem.WriteU16(c.A1 + 8u, (ushort)(c.V0));
                                c.V1 = mem.ReadU16(c.S0 + 128u);
                                c.V0 = mem.ReadU16(c.S0 + 2u);
                                mem.WriteU8(c.A1 + 40u, (byte)(0u));
                                mem.WriteU8(c.A1 + 28u, (byte)(0u));
                                mem.WriteU8(c.A1 + 16u, (byte)(0u));
                                mem.WriteU8(c.A1 + 4u, (byte)(0u));
                                mem.WriteU8(c.A1 + 41u, (byte)(0u));
                                mem.WriteU8(c.A1 + 29u, (byte)(0u));
                                mem.WriteU8(c.A1 + 17u, (byte)(0u));
                                mem.WriteU8(c.A1 + 5u, (byte)(0u));
                                mem.WriteU8(c.A1 + 42u, (byte)(0u));
                                mem.WriteU8(c.A1 + 30u, (byte)(0u));
                                mem.WriteU8(c.A1 + 18u, (byte)(0u));
                                mem.WriteU8(c.A1 + 6u, (byte)(0u));
                                c.V1 = (uint)((int)c.V1 >> 1);
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 + 4u;
                                mem.WriteU16(c.A1 + 44u, (ushort)(c.V0));
                                mem.WriteU16(c.A1 + 20u, (ushort)(c.V0));
                                c.V0 = 1u;
                                // The second node (A2 == 1) sits 4 above the text, with 128 in the
                                // third byte of each group; every later node sits 4 below, with
                                // 128 in the second byte. For example, y 100 and height 16 give 88
                                // and 112. All four groups get the same y, so these nodes start
                                // with no height.
                                if (c.A2 == c.V0)
                                {
                                    c.V1 = mem.ReadU16(c.S0 + 130u);
                                    c.V0 = mem.ReadU16(c.S0 + 6u);
                                    mem.WriteU8(c.A1 + 42u, (byte)(c.A0));
                                    mem.WriteU8(c.A1 + 30u, (byte)(c.A0));
                                    mem.WriteU8(c.A1 + 18u, (byte)(c.A0));
                                    mem.WriteU8(c.A1 + 6u, (byte)(c.A0));
                                    c.V1 = (uint)((int)c.V1 >> 1);
                                    c.V0 = c.V0 - c.V1;
                                    c.V0 = c.V0 - 4u;
                                }
                                else
                                {
                                    c.V1 = mem.ReadU16(c.S0 + 130u);
                                    c.V0 = mem.ReadU16(c.S0 + 6u);
                                    mem.WriteU8(c.A1 + 41u, (byte)(c.A0));
                                    mem.WriteU8(c.A1 + 29u, (byte)(c.A0));
                                    mem.WriteU8(c.A1 + 17u, (byte)(c.A0));
                                    mem.WriteU8(c.A1 + 5u, (byte)(c.A0));
                                    c.V1 = (uint)((int)c.V1 >> 1);
                                    c.V0 = c.V0 + c.V1;
                                    c.V0 = c.V0 + 4u;
                                }
                                mem.WriteU16(c.A1 + 46u, (ushort)(c.V0));
                                mem.WriteU16(c.A1 + 34u, (ushort)(c.V0));
                                mem.WriteU16(c.A1 + 22u, (ushort)(c.V0));
                                mem.WriteU16(c.A1 + 10u, (ushort)(c.V0));
                                c.V0 = 508u;
                                mem.WriteU16(c.A1 + 38u, (ushort)(c.V0));
                                c.V0 = 17u;
                                mem.WriteU16(c.A1 + 50u, (ushort)(c.V0));
                            }
                            // A zero link ends the walk.
                            c.A1 = mem.ReadU32(c.A1);
                            if (c.A1 == 0u)
                            {
                                break;
                            }
                            c.A2 = c.A2 + 1u;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    c.V0 = mem.ReadU16(c.S0 + 44u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                    break;

                case 0x801B3BE8u:
                    c.V0 = mem.ReadU16(c.S0 + 128u);
                    c.V1 = mem.ReadU16(c.S0 + 130u);
                    c.V0 = (uint)((int)c.V0 >> 1);
                    // The scratch buffer size in bytes is (width >> 1) * height; e.g. width 100
                    // and height 16 give 800. The product goes to LO and HI, and only LO is used.
                    long bufferSize = (long)(int)(c.V0) * (long)(int)(c.V1);
                    c.LO = (uint)bufferSize;
                    c.HI = (uint)(bufferSize >> 32);
                    c.S2 = 2148007936u;
                    c.S2 = c.S2 - 4124u;
                    c.S1 = c.S2;
                    c.A0 = mem.ReadU32(c.S0 + 124u);
                    c.A2 = 0u;
                    c.V0 = c.LO;
                    mem.WriteU16(c.SP + 40u, (ushort)(0u));
                    // Zeroes that many bytes from the buffer start, recomputing the product on
                    // each pass; a size of zero or less skips the clear.
                    if ((int)c.V0 > 0)
                    {
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            mem.WriteU8(c.S1, (byte)(0u));
                            c.V0 = mem.ReadU16(c.S0 + 128u);
                            c.V1 = mem.ReadU16(c.S0 + 130u);
                            c.V0 = (uint)((int)c.V0 >> 1);
                            long clearSize = (long)(int)(c.V0) * (long)(int)(c.V1);
                            c.LO = (uint)clearSize;
                            c.HI = (uint)(clearSize >> 32);
                            c.A2 = c.A2 + 1u;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
                            if (c.V0 == 0u)
                            {
                                break;
                            }
                            c.S1 = c.S1 + 1u;
                        }
                        c.S1 = c.S1 + 1u;
                        // S1 is reset to the buffer start as the first row's write position.
                        c.S1 = c.S2;
                    }
                    c.S3 = 1u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // Byte 0 ends the text, byte 1 starts a new line, and any other byte goes
                        // to BlitChar_rnz0. A1 is cleared before the end test, so it is 0 when
                        // passed to LoadTPage below.
                        c.V0 = mem.ReadU8(c.A0);
                        c.A1 = 0u;
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.A1 = c.SP + 40u;
                        if (c.V0 == c.S3)
                        {
                            // A new line sets the write position to the buffer start plus width *
                            // 8 bytes (16 rows of width/2 bytes) and resets the column counter at
                            // SP+40.
                            c.V0 = mem.ReadU16(c.S0 + 128u);
                            c.A0 = c.A0 + 1u;
                            mem.WriteU16(c.SP + 40u, (ushort)(0u));
                            c.V0 = c.V0 << 3;
                            c.S1 = c.S2 + c.V0;
                            continue;
                        }
                        // BlitChar_rnz0 receives the text pointer in A0, the column counter's
                        // address in A1, the row start in A2 and the row stride width/2 in A3. It
                        // returns the advanced text pointer in V0.
                        c.A3 = mem.ReadU16(c.S0 + 128u);
                        c.A2 = c.S1;
                        c.A3 = (uint)((int)c.A3 >> 1);
                        c.RA = 2149268616u;
                        BlitChar_rnz0(c, m);
                        c.A0 = c.V0;
                    }
                    // Passes the buffer in A0, zeros in A1 to A3, and stack arguments 384, width
                    // and height. The 384 matches the y of the rectangle cleared in the previous
                    // step.
                    c.A0 = c.S2;
                    c.V0 = 384u;
                    mem.WriteU32(c.SP + 16u, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 128u);
                    c.A2 = 0u;
                    mem.WriteU32(c.SP + 20u, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 130u);
                    c.A3 = 0u;
                    mem.WriteU32(c.SP + 24u, c.V0);
                    c.RA = 2149268664u;
                    SoTN_main.LoadTPage(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 44u);
                    // Clears the frame counter at offset 134 used by the next step.
                    mem.WriteU16(c.S0 + 134u, (ushort)(0u));
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                    break;

                case 0x801B3CC0u:
                    // Each frame bumps the counter and then moves points along the record's chain.
                    // This walk starts at the node the record's first word points to, not at the
                    // record itself.
                    c.V0 = mem.ReadU16(c.S0 + 134u);
                    c.V1 = mem.ReadU32(c.S0 + 100u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S0 + 134u, (ushort)(c.V0));
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.At = 2148007936u;
                    c.At = c.At + c.V0;
                    c.A1 = mem.ReadU32(c.At + 28652u);
                    c.A2 = 0u;
                    if (c.A1 != 0u)
                    {
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            if (c.A2 == 0u)
                            {
                                c.V0 = mem.ReadU16(c.S0 + 130u);
                                c.V1 = mem.ReadU16(c.S0 + 134u);
                                c.V0 = c.V0 + 8u;
                                // The shift is (height + 8) * counter / 8, rounding toward zero
                                // because 7 is added before the arithmetic shift when the product
                                // is negative. For example, height 16 and counter 3 give 9.
                                long bottomShift = (long)(int)(c.V0) * (long)(int)(c.V1);
                                c.LO = (uint)bottomShift;
                                c.HI = (uint)(bottomShift >> 32);
                                c.V0 = c.LO;
                                if ((int)c.V0 < 0)
                                {
                                    c.V0 = c.V0 + 7u;
                                }
                                c.V0 = (uint)((int)c.V0 >> 3);
                                // First node: the y of groups three and four becomes group one's y
                                // plus the shift, and the third byte of groups one and two drops
                                // by 16 per frame.
                                c.V1 = mem.ReadU16(c.A1 + 10u);
                                c.A0 = mem.ReadU8(c.A1 + 18u);
                                c.V1 = c.V1 + c.V0;
                                c.A0 = c.A0 - 16u;
                                mem.WriteU16(c.A1 + 46u, (ushort)(c.V1));
                                mem.WriteU16(c.A1 + 34u, (ushort)(c.V1));
                                mem.WriteU8(c.A1 + 18u, (byte)(c.A0));
                                mem.WriteU8(c.A1 + 6u, (byte)(c.A0));
                            }
                            else
                            {
                                c.V0 = mem.ReadU16(c.S0 + 130u);
                                c.V1 = mem.ReadU16(c.S0 + 134u);
                                c.V0 = c.V0 + 8u;
                                long topShift = (long)(int)(c.V0) * (long)(int)(c.V1);
                                c.LO = (uint)topShift;
                                c.HI = (uint)(topShift >> 32);
                                c.V0 = c.LO;
                                if ((int)c.V0 < 0)
                                {
                                    c.V0 = c.V0 + 7u;
                                }
                                c.V0 = (uint)((int)c.V0 >> 3);
                                // Other nodes: the y of groups one and two becomes group three's y
                                // minus the shift, and the second byte of groups three and four
                                // drops by 16.
                                c.V1 = mem.ReadU16(c.A1 + 34u);
                                c.A0 = mem.ReadU8(c.A1 + 41u);
                                c.V1 = c.V1 - c.V0;
                                c.A0 = c.A0 - 16u;
                                mem.WriteU16(c.A1 + 22u, (ushort)(c.V1));
                                mem.WriteU16(c.A1 + 10u, (ushort)(c.V1));
                                mem.WriteU8(c.A1 + 41u, (byte)(c.A0));
                                mem.WriteU8(c.A1 + 29u, (byte)(c.A0));
                            }
                            c.A1 = mem.ReadU32(c.A1);
                            if (c.A1 == 0u)
                            {
                                break;
                            }
                            c.A2 = c.A2 + 1u;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    c.V1 = mem.ReadU16(c.S0 + 134u);
                    c.V0 = 8u;
                    // After 8 frames the shift equals height + 8; the counter is then cleared and
                    // the step advances.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 44u);
                        mem.WriteU16(c.S0 + 134u, (ushort)(0u));
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                    }
                    break;

                case 0x801B3DC4u:
                    c.V1 = mem.ReadU32(c.S0 + 100u);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.At = 2148007936u;
                    c.At = c.At + c.V0;
                    // Clears the halfword at offset 50 of the record, the same field that setup
                    // writes 8 into.
                    mem.WriteU16(c.At + 28702u, (ushort)(0u));
                    c.V0 = mem.ReadU16(c.S0 + 134u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S0 + 134u, (ushort)(c.V0));
                    c.V1 = mem.ReadU16(c.S0 + 134u);
                    c.V0 = mem.ReadU16(c.S0 + 48u);
                    // Once the counter exceeds offset 48, e.g. on the 97th frame with the default
                    // 96, the entity is passed to the routine at 0x801B001C.
                    c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.A0 = c.S0;
                        c.RA = 2149269020u;
                        Dispatcher.Call(c, m, 0x801B001Cu);
                    }
                    break;

                default:
                    // An unrecognised table entry is called directly, and the method returns
                    // without running the epilogue below.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }
        c.RA = mem.ReadU32(c.SP + 72u);
        c.S3 = mem.ReadU32(c.SP + 68u);
        c.S2 = mem.ReadU32(c.SP + 64u);
        c.S1 = mem.ReadU32(c.SP + 60u);
        c.S0 = mem.ReadU32(c.SP + 56u);
        c.SP = c.SP + 80u;
    }

    /// <summary>
    /// Tests a list of offset pairs against the point held by the object whose address is stored at
    /// a fixed word, returning one result bit per pair in V0. Each pair's x is added to the base x
    /// when the low byte of A1 is nonzero and subtracted otherwise; y is always added. Both sums
    /// are sign-extended to 16 bits and passed to a routine loaded from another fixed word. The
    /// first pair ends up in the highest bit, e.g. results 1, 0, 1 give 5; only the last 8 pairs
    /// survive the final &amp; 255, and an empty list gives 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckColliderOffsets_rnz0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 88u;
        mem.WriteU32(c.SP + 72u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 76u, c.S1);
        c.S1 = 0u;
        mem.WriteU32(c.SP + 80u, c.S2);
        c.S2 = c.A1;
        c.V0 = 255u;
        mem.WriteU32(c.SP + 84u, c.RA);
        while (true)
        {
            // The list ends at the halfword 255. The compare is made after sign extension, so only
            // exactly 255 ends it.
            c.V1 = (uint)(short)(mem.ReadU16(c.S0));
            c.A0 = mem.ReadU16(c.S0);
            if (c.V1 == c.V0)
            {
                break;
            }
            c.V0 = c.S2 & 255u;
            Interrupts.Poll(c, m);
            // Shifts the mask before each test, so earlier pairs move toward higher bits.
            c.S1 = c.S1 << 1;
            if (c.V0 != 0u)
            {
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32(c.V0 - 15432u);
                c.V0 = mem.ReadU16(c.V0 + 2u);
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 + c.A0;
            }
            else
            {
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32(c.V0 - 15432u);
                c.V1 = mem.ReadU16(c.S0);
                c.V0 = mem.ReadU16(c.V0 + 2u);
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 - c.V1;
            }
            c.A0 = c.V0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.A2 = c.SP + 16u;
            c.A1 = mem.ReadU16(c.V0 + 6u);
            c.V0 = mem.ReadU16(c.S0);
            // A2 points at the result word at SP+16 and A3 is 0; bit 0 of that word becomes this
            // pair's bit.
            c.A3 = 0u;
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 16;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149269216u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            // Steps past the y offset to the next pair.
            c.S0 = c.S0 + 2u;
            if (c.V0 != 0u)
            {
                c.S1 = c.S1 | 1u;
            }
            // The call overwrote V0, so the terminator value is reloaded for the next compare.
            c.V0 = 255u;
        }
        c.V0 = c.S1 & 255u;
        c.RA = mem.ReadU32(c.SP + 84u);
        c.S2 = mem.ReadU32(c.SP + 80u);
        c.S1 = mem.ReadU32(c.SP + 76u);
        c.S0 = mem.ReadU32(c.SP + 72u);
        c.SP = c.SP + 88u;
    }

    /// <summary>
    /// Keeps an entity attached to the object whose address is at offset 128. In steps 0 and 1 it
    /// copies that object's x and y (offsets 2 and 6) each frame. It passes itself to the routine
    /// at 0x801B001C once the object's offset-38 halfword no longer matches the copy taken on step
    /// 0. A byte counter at offset 124 controls spawning a child entity, and other steps do
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityUnkId13_rnz0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        c.V0 = 1u;
        if (c.V1 == 0u || c.V1 == c.V0)
        {
            if (c.V1 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2496u;
                c.RA = 2149269360u;
                // Step 0 initialises from fixed data and stores the watched object's offset-38
                // value at offset 140 for the comparison below.
                InitializeEntity_rnz0(c, m);
                c.V0 = mem.ReadU32(c.S0 + 128u);
                c.V0 = mem.ReadU16(c.V0 + 38u);
                mem.WriteU16(c.S0 + 140u, (ushort)(c.V0));
            }
            c.V0 = mem.ReadU8(c.S0 + 124u);
            c.V1 = c.V0 + 1u;
            // Old values 0 to 4 only count up; at 5 or more a child is spawned and the counter
            // restarts at 0, so a counter starting at 0 spawns on every sixth call.
            c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
            mem.WriteU8(c.S0 + 124u, (byte)(c.V1));
            if (c.V0 == 0u)
            {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149269420u;
                // The routine at 0x801B088C receives a start address and another one 6016 bytes
                // past it, and returns an entity address in V0; 0 skips the spawn.
                Dispatcher.Call(c, m, 0x801B088Cu);
                c.S1 = c.V0;
                c.A0 = 2u;
                if (c.S1 != 0u)
                {
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 2149269444u;
                    // CreateEntityFromEntity_rnz0 receives 2, this entity and the new one. The
                    // child then gets 2 at offset 38, a fixed routine address at offset 40, and
                    // this entity's offset-48 value.
                    CreateEntityFromEntity_rnz0(c, m);
                    c.V0 = 2u;
                    mem.WriteU16(c.S1 + 38u, (ushort)(c.V0));
                    c.V0 = 2149253120u;
                    c.V0 = c.V0 + 8880u;
                    mem.WriteU32(c.S1 + 40u, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 48u);
                    mem.WriteU16(c.S1 + 48u, (ushort)(c.V0));
                }
                // The counter restarts even when no entity was returned.
                mem.WriteU8(c.S0 + 124u, (byte)(0u));
            }
            c.V0 = mem.ReadU32(c.S0 + 128u);
            c.V1 = mem.ReadU32(c.S0 + 128u);
            c.V0 = mem.ReadU16(c.V0 + 2u);
            mem.WriteU16(c.S0 + 2u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.V1 + 6u);
            c.V1 = mem.ReadU32(c.S0 + 128u);
            mem.WriteU16(c.S0 + 6u, (ushort)(c.V0));
            c.V1 = mem.ReadU16(c.V1 + 38u);
            c.V0 = mem.ReadU16(c.S0 + 140u);
            // A change in the watched object's offset-38 value passes this entity to 0x801B001C.
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 2149269540u;
                Dispatcher.Call(c, m, 0x801B001Cu);
            }
        }
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
