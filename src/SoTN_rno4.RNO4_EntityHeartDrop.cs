/*
 * Three per-frame routines that work on a CpuContext register file and PSMemory. Each one builds
 * its own stack frame, takes a structure address from A0, and picks its work from a step halfword
 * at offset 0x2C or a mode byte. RNO4_EntityHeartDrop checks and sets bits in a shared byte table,
 * indexed by a number derived from offset 0x30. It then calls the handler address stored at 0xB8
 * through Dispatcher.Call. RNO4_EntityMessageBox moves through setup, clearing, text rendering,
 * edge sliding and a timed hold, using a 52-byte record chosen by an index kept at 0x64.
 * RNO4_StageNamePopupDissolver uses a byte timer to pick a direction, moves x coordinates by a
 * growing step, and calls RNO4_PrimDecreaseBrightness.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno4 {
    /// <summary>
    /// Per-frame update for the entity in A0. At step 0 (halfword 0x2C) it derives a flag number.
    /// If that bit is already set in the byte table, the entity goes to DestroyEntity_rno4 and no
    /// handler runs. Otherwise it picks one of two handler addresses from a halfword table, stores
    /// it at 0xB8 and calls it. At later steps it calls the stored handler each call. Steps 1 to 4
    /// also set the flag bit and move to step 5 once byte 0x48 is nonzero.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO4_EntityHeartDrop(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Reserves a 0x18-byte frame; RA is kept at SP+16 so it can be reloaded after the nested
        // calls overwrite it.
        c.SP = c.SP - 0x18u;
        c.A2 = c.A0;
        mem.WriteU32(c.SP + 16, c.RA);
        // Step halfword; zero means the handler address and flag number have not been set up yet.
        c.V0 = mem.ReadU16(c.A2 + 0x2Cu);
        // For nonzero steps V0 holds whether the step is below 5, and the test after the else
        // block uses it to decide whether to watch byte 0x48.
        if (c.V0 != 0)
            c.V0 = (c.V0 < 5u) ? 1u : 0u;
        else
        {
            c.V0 = (c.V0 < 5u) ? 1u : 0u;
            c.V0 = mem.ReadU16(c.A2 + 0x30u);
            // Flag number = value at 0x30 plus 0x1B8, saved at 0xB4 so later steps set the same
            // bit. Example: 5 gives 0x1BD (445), byte 445>>3 = 55 of the table at
            // 0x80040000-0x4114, bit 445&7 = 5.
            c.A0 = c.V0 + 0x1B8u;
            c.V0 = c.A0;
            mem.WriteU16(c.A2 + 0xB4u, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFFu;
            c.V0 = c.V0 >> 3;
            c.At = 0x80040000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU8(c.At - 0x4114u);
            c.V1 = c.A0 & 7u;
            // Shifting the table byte right by the bit number and masking with 1 isolates that
            // single flag.
            c.V0 = (uint)((int)c.V0 >> (int)(c.V1 & 31));
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0) {
                c.A0 = c.A0 - 0x1B8u;
            }
            else
            {
                c.A0 = c.A0 - 0x1B8u;
                // Bit already set: the entity is passed to DestroyEntity_rno4, and the jump to
                // block_1 skips both handler setup and the dispatch, going straight to teardown.
                c.A0 = c.A2;
                c.RA = 0x801D0DF8u;
                DestroyEntity_rno4(c, m);
                goto block_1;
            }
            // The raw value at 0x30 indexes a halfword table at 0x80181620, two bytes per entry;
            // value 5 reads offset 10.
            c.V0 = c.A0 & 0xFFFFu;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU16(c.At + 0x1620u);
            // Entries below 0x80 select the handler at 0x801D0000-0xFE4 and keep their value.
            // Entries from 0x80 up select the handler at 0x801D0000-0x5D0 and lose 0x80, so entry
            // 0x83 becomes 3.
            c.V0 = (c.A0 < 0x80u) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 0x801D0000u;
                c.V0 = c.V0 - 0xFE4u;
                mem.WriteU32(c.A2 + 0xB8u, c.V0);
            }
            else
            {
                c.V0 = 0x801D0000u;
                c.V0 = c.V0 - 0x5D0u;
                mem.WriteU32(c.A2 + 0xB8u, c.V0);
                c.A0 = c.A0 - 0x80u;
            }
            // The reduced entry with bit 0x8000 added replaces the value at 0x30, e.g. 3 is stored
            // as 0x8003. The flag number at 0xB4 was already taken from the old value. The step at
            // 0x2C is not changed here, and the jump runs the chosen handler in this same call.
            c.V0 = 0x8000u;
            c.V0 = c.A0 + c.V0;
            mem.WriteU16(c.A2 + 0x30u, (ushort)c.V0);
            goto block_0;
        }
        // A0 gets the flag number saved at setup; it is used only when the bit is set below.
        c.A0 = mem.ReadU16(c.A2 + 0xB4u);
        if (c.V0 != 0)
        {
            // Byte 0x48 nonzero sets the entity's bit in the byte table (same byte/bit split as at
            // setup) and moves the step to 5, so this runs once.
            c.V0 = mem.ReadU8(c.A2 + 0x48u);
            if (c.V0 == 0)
            {
                c.A1 = c.A0 >> 3;
            }
            else
            {
                c.A1 = c.A0 >> 3;
                c.A0 = c.A0 & 7u;
                c.V0 = 1u;
                c.At = 0x80040000u;
                c.At = c.At + c.A1;
                c.V1 = mem.ReadU8(c.At - 0x4114u);
                c.V0 = c.V0 << (int)(c.A0 & 31);
                c.V1 = c.V1 | c.V0;
                c.V0 = 5u;
                c.At = 0x80040000u;
                c.At = c.At + c.A1;
                mem.WriteU8(c.At - 0x4114u, (byte)c.V1);
                mem.WriteU16(c.A2 + 0x2Cu, (ushort)c.V0);
            }
        }
        // Every path that did not destroy the entity ends here and calls the address stored at
        // 0xB8 with the entity in A0. With a step of 5 or more this is all the method does.
        block_0:
        c.V0 = mem.ReadU32(c.A2 + 0xB8u);
        c.A0 = c.A2;
        c.RA = 0x801D0EB0u;
        Dispatcher.Call(c, m, c.V0);
        // Shared exit: reload RA and release the 0x18-byte frame.
        block_1:
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 0x18;
    }
    
    /// <summary>
    /// Per-frame state machine for the entity in A0, kept in S0 across calls. When the step at 0x2C
    /// is below 5, it indexes a table of code addresses at 0x801C45C4. The fetched address is
    /// matched against five blocks below; any other address is called through Dispatcher.Call, and
    /// the method returns right after it. Steps of 5 or more do nothing. The blocks share entity
    /// fields: 0x64 is a record index, 0x7C a byte stream, 0x80 and 0x82 two sizes read from it,
    /// and 0x86 a call counter.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO4_EntityMessageBox(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // 0x50-byte frame: S0-S3 and RA saved at 0x38-0x48, SP+0x10..0x18 used for stack
        // arguments, SP+0x20 a rectangle and SP+0x28 a halfword cursor.
        c.SP = c.SP - 0x50u;
        mem.WriteU32(c.SP + 0x38, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x48, c.RA);
        mem.WriteU32(c.SP + 0x44, c.S3);
        mem.WriteU32(c.SP + 0x40, c.S2);
        mem.WriteU32(c.SP + 0x3C, c.S1);
        c.V1 = mem.ReadU16(c.S0 + 0x2Cu);
        c.V0 = (c.V1 < 5u) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // Four bytes per table entry; step 3 reads 0x801C45C4+12.
            c.At = 0x801C0000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 0x45C4u);
            var block_0 = c.V0;
            // Two-level comparison: addresses above 0x801D0FEC are checked against the three later
            // blocks, the rest against the first two.
            if (block_0 > 0x801D0FECu) {
                if (block_0 == 0x801D11C8u) {
                    goto block_3;
                }
                if (block_0 == 0x801D12A0u) {
                    goto block_5;
                }
                if (block_0 == 0x801D13A4u) {
                    goto block_8;
                }
            }
            else {
                if (block_0 == 0x801D0F08u) {
                    goto block_1;
                }
                if (block_0 == 0x801D0FECu) {
                    goto block_2;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            
            // Setup: calls RNO4_InitializeEntity with A0 = 0x80180AE8. It then sets bit 0x10000 of
            // the flag word at 0x34, toggles bit 0x8000000, and gives 0x30 a default of 0x60 when
            // it is zero. 0x30 is the hold length compared in block_8.
            block_1:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xAE8u;
            c.RA = 0x801D0F18u;
            RNO4_InitializeEntity(c, m);
            c.V1 = 0x10000u;
            c.V0 = mem.ReadU32(c.S0 + 0x34u);
            c.A0 = mem.ReadU16(c.S0 + 0x30u);
            c.V0 = c.V0 | c.V1;
            c.V1 = 0x8000000u;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0) {
                mem.WriteU32(c.S0 + 0x34u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S0 + 0x34u, c.V0);
                c.V0 = 0x60u;
                mem.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
            }
            // Calls the function whose address is stored at 0x80040000-0x3848, with A0=4 and A1=3.
            // Its result, sign-extended from 16 bits, becomes the record index.
            c.A0 = 4u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3848u);
            c.A1 = 3u;
            c.RA = 0x801D0F58u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            // A result of -1 resets the step to 0 and leaves, so setup is tried again on a later
            // call.
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                mem.WriteU16(c.S0 + 0x2Cu, (ushort)0);
                goto block_9;
            }
            // Record address = 0x80086FEC + index*52, built as ((index*3)*4 + index)*4; index 2
            // gives 0x80087054. The index is kept at 0x64 so later blocks rebuild the same
            // address.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A1 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S0 + 0x34u);
            c.V1 = 0x800000u;
            mem.WriteU32(c.S0 + 0x64u, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0) {
                mem.WriteU32(c.S0 + 0x34u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S0 + 0x34u, c.V0);
                // Starting with the record address itself, writes 8 to halfword 0x32 of each
                // element, then follows the word at offset 0 to the next one and stops when it
                // reads 0.
                c.V0 = 8u;
                while (true) {
                    // Interrupts.Poll runs at the top of every loop pass in these routines.
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0) {
                        break;
                    }
                }
            }
            // The byte stream at 0x7C starts with two size bytes: the first goes to 0x80 and the
            // second to 0x82. The pointer then moves past them, so the text block starts at the
            // first text byte.
            c.A0 = mem.ReadU32(c.S0 + 0x7Cu);
            c.V0 = mem.ReadU8(c.A0 + 0x0u);
            mem.WriteU16(c.S0 + 0x80u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x7Cu);
            c.V1 = mem.ReadU8(c.A0 + 0x1u);
            c.V0 = c.V0 + 2;
            mem.WriteU32(c.S0 + 0x7Cu, c.V0);
            mem.WriteU16(c.S0 + 0x82u, (ushort)c.V1);
            goto block_9;
            // Clears a region with ClearImage. The rectangle at SP+0x20 holds x=0, y=0x180, width
            // 0x40 and the height from 0x82; A1-A3 are zero.
            block_2:
            c.A0 = c.SP + 0x20u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 0x180u;
            mem.WriteU16(c.SP + 0x22, (ushort)c.V0);
            c.V0 = 0x40u;
            mem.WriteU16(c.SP + 0x20u, (ushort)0);
            mem.WriteU16(c.SP + 0x24, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x82u);
            c.A3 = 0u;
            mem.WriteU16(c.SP + 0x26, (ushort)c.V0);
            c.RA = 0x801D101Cu;
            SoTN_main.ClearImage(c, m);
            // Rebuilds the record address from the index at 0x64 and walks the same element chain,
            // counting elements in A2 from 0.
            c.V1 = mem.ReadU32(c.S0 + 0x64u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0) {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                c.A0 = 0x80u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Element 0 gets the main body: type byte 6 at offset 7, and a top-left corner
                    // at 8/0xA centred on the entity position at 2 and 6 (position minus half of
                    // 0x80 and 0x82). The low bytes of 0x80 and 0x82 go to 0x18/0x19, and fixed
                    // halfwords 417 and 509 go to 0xE and 0x26.
                    if (c.A2 != 0) {
                        c.V0 = 3u;
                    }
                    else
                    {
                        c.V0 = 3u;
                        c.V0 = 6u;
                        mem.WriteU8(c.A1 + 0x7u, (byte)c.V0);
                        c.V0 = 0x10u;
                        mem.WriteU16(c.A1 + 0x1Au, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 0x80u);
                        c.V1 = mem.ReadU16(c.S0 + 0x2u);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 0x8u, (ushort)c.V1);
                        c.V0 = mem.ReadU16(c.S0 + 0x82u);
                        c.V1 = mem.ReadU16(c.S0 + 0x6u);
                        mem.WriteU8(c.A1 + 0xCu, (byte)0);
                        mem.WriteU8(c.A1 + 0xDu, (byte)c.A0);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 0xAu, (ushort)c.V1);
                        c.V0 = mem.ReadU8(c.S0 + 0x80u);
                        mem.WriteU8(c.A1 + 0x18u, (byte)c.V0);
                        c.V1 = mem.ReadU8(c.S0 + 0x82u);
                        c.V0 = 417u;
                        mem.WriteU16(c.A1 + 0xEu, (ushort)c.V0);
                        c.V0 = 509u;
                        mem.WriteU16(c.A1 + 0x26u, (ushort)c.V0);
                        c.V0 = 8u;
                        mem.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
                        mem.WriteU8(c.A1 + 0x19u, (byte)c.V1);
                        goto block_12;
                    }
                    // Later elements get type byte 3 and four corners 0xC bytes apart (x/y at 8,
                    // 0x14, 0x20, 0x2C; three colour bytes at 4, 0x10, 0x1C, 0x28). Left x = posX
                    // - w/2 - 4 and right x = posX + w/2 + 4, so posX 128 with 0x80 = 96 gives 76
                    // and 180.
                    mem.WriteU8(c.A1 + 0x7u, (byte)c.V0);
                    c.V1 = mem.ReadU16(c.S0 + 0x80u);
                    c.V0 = mem.ReadU16(c.S0 + 0x2u);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                    mem.WriteU16(c.A1 + 0x20u, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 0x8u, (ushort)c.V0);
                    c.V1 = mem.ReadU16(c.S0 + 0x80u);
                    c.V0 = mem.ReadU16(c.S0 + 0x2u);
                    // All twelve colour bytes start at 0; the branch below sets one byte of each
                    // corner to 0x80.
                    mem.WriteU8(c.A1 + 0x28u, (byte)0);
                    mem.WriteU8(c.A1 + 0x1Cu, (byte)0);
                    mem.WriteU8(c.A1 + 0x10u, (byte)0);
                    mem.WriteU8(c.A1 + 0x4u, (byte)0);
                    mem.WriteU8(c.A1 + 0x29u, (byte)0);
                    mem.WriteU8(c.A1 + 0x1Du, (byte)0);
                    mem.WriteU8(c.A1 + 0x11u, (byte)0);
                    mem.WriteU8(c.A1 + 0x5u, (byte)0);
                    mem.WriteU8(c.A1 + 0x2Au, (byte)0);
                    mem.WriteU8(c.A1 + 0x1Eu, (byte)0);
                    mem.WriteU8(c.A1 + 0x12u, (byte)0);
                    mem.WriteU8(c.A1 + 0x6u, (byte)0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                    mem.WriteU16(c.A1 + 0x2Cu, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 0x14u, (ushort)c.V0);
                    c.V0 = 1u;
                    // Element 1 sets the third colour byte of each corner and sits at posY - h/2 -
                    // 4. Elements 2 and on set the second byte and sit at posY + h/2 + 4. All four
                    // corners get the same y, so each strip starts with zero height.
                    if (c.A2 == c.V0) {
                        c.V1 = mem.ReadU16(c.S0 + 0x82u);
                        c.V0 = mem.ReadU16(c.S0 + 0x6u);
                        mem.WriteU8(c.A1 + 0x2Au, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x1Eu, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x12u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x6u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                    }
                    else
                    {
                        c.V1 = mem.ReadU16(c.S0 + 0x82u);
                        c.V0 = mem.ReadU16(c.S0 + 0x6u);
                        mem.WriteU8(c.A1 + 0x29u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x1Du, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x11u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x5u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                    }
                    mem.WriteU16(c.A1 + 0x2Eu, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 0x22u, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 0x16u, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 0xAu, (ushort)c.V0);
                    // Strips get halfword 508 at 0x26 and 17 at 0x32, against 509 and 8 for
                    // element 0.
                    c.V0 = 508u;
                    mem.WriteU16(c.A1 + 0x26u, (ushort)c.V0);
                    c.V0 = 17u;
                    mem.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
                    block_12:
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0) {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // Advances the step by one once the chain is laid out.
            c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
            c.V0 = c.V0 + 1u;
            goto block_6;
            // Text block: zeroes (0x80>>1) * 0x82 bytes of the buffer at 0x80080000-0x101C, so
            // 0x80=96 and 0x82=16 clear 768 bytes. A product of 0 or less clears nothing, and the
            // loop recomputes the limit on each pass.
            block_3:
            c.V0 = mem.ReadU16(c.S0 + 0x80u);
            c.V1 = mem.ReadU16(c.S0 + 0x82u);
            c.V0 = c.V0 >> 1;
            long textArea = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)textArea;
            c.HI = (uint)(textArea >> 32);
            c.S2 = 0x80080000u;
            c.S2 = c.S2 - 0x101Cu;
            c.S1 = c.S2;
            c.A0 = mem.ReadU32(c.S0 + 0x7Cu);
            c.A2 = 0u;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0) {
                mem.WriteU16(c.SP + 0x28, (ushort)0);
            }
            else
            {
                mem.WriteU16(c.SP + 0x28, (ushort)0);
                while (true) {
                    Interrupts.Poll(c, m);
                    mem.WriteU8(c.S1 + 0x0u, (byte)0);
                    c.V0 = mem.ReadU16(c.S0 + 0x80u);
                    c.V1 = mem.ReadU16(c.S0 + 0x82u);
                    c.V0 = c.V0 >> 1;
                    long textAreaLimit = (long)(int)c.V0 * (int)c.V1;
                    c.LO = (uint)textAreaLimit;
                    c.HI = (uint)(textAreaLimit >> 32);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + 0x1u;
                }
                c.S1 = c.S1 + 0x1u;
                c.S1 = c.S2;
            }
            // Text loop over the stream at 0x7C: byte 0 ends it, byte 1 (S3) starts a new line,
            // and any other byte goes to RNO4_BlitChar.
            c.S3 = 1u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 0x0u);
                if (c.V0 == 0) {
                    // A1 is zeroed as the loop ends and stays 0 as the second argument of
                    // LoadTPage.
                    c.A1 = 0u;
                    break;
                }
                c.A1 = 0u;
                if (c.V0 != c.S3) {
                    c.A1 = c.SP + 0x28u;
                }
                else
                {
                    // New line: skip the byte, reset the cursor at SP+0x28, and point S1 at the
                    // buffer start plus 0x80*8. This offset is measured from the buffer start, not
                    // from the previous line.
                    c.A1 = c.SP + 0x28u;
                    c.V0 = mem.ReadU16(c.S0 + 0x80u);
                    c.A0 = c.A0 + 0x1u;
                    mem.WriteU16(c.SP + 0x28, (ushort)0);
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                // RNO4_BlitChar gets A0 = text position, A1 = cursor at SP+0x28, A2 = current line
                // start and A3 = half of 0x80. The V0 it leaves is taken as the next text
                // position.
                c.A3 = mem.ReadU16(c.S0 + 0x80u);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 0x801D1488u;
                
                RNO4_BlitChar(c, m);
                c.A0 = c.V0;
            }
            // LoadTPage receives the buffer in A0, zeros in A1-A3, and 0x180, 0x80 and 0x82 as
            // stack arguments at SP+0x10, 0x14 and 0x18. block_7 then resets 0x86 and advances the
            // step.
            c.A0 = c.S2;
            c.V0 = 0x180u;
            mem.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x80u);
            c.A2 = 0u;
            mem.WriteU32(c.SP + 0x14, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x82u);
            c.A3 = 0u;
            mem.WriteU32(c.SP + 0x18, c.V0);
            c.RA = 0x801D14B8u;
            SoTN_main.LoadTPage(c, m);
            goto block_7;

            // Slide block: counts calls in 0x86 and moves the strip edges by ((0x82 + 8) * count)
            // / 8, so 0x82=32 at count 3 gives 15. Here the chain starts at the pointer stored in
            // the record's first word, not at the record itself.
            block_5:
            c.V0 = mem.ReadU16(c.S0 + 0x86u);
            c.V1 = mem.ReadU32(c.S0 + 0x64u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 0x86u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            c.A1 = mem.ReadU32(c.At + 0x6FECu);
            if (c.A1 == 0) {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                do {
                    Interrupts.Poll(c, m);
                    // First element: its lower corners (y at 0x22, 0x2E) become the y at 0xA plus
                    // the offset, and colour bytes 6 and 0x12 drop by 0x10 per call, so a byte
                    // starting at 0x80 reaches 0 after eight calls.
                    if (c.A2 == 0) {
                        c.V0 = mem.ReadU16(c.S0 + 0x82u);
                        c.V1 = mem.ReadU16(c.S0 + 0x86u);
                        c.V0 = c.V0 + 8u;
                        long topSlide = (long)(int)c.V0 * (int)c.V1;
                        c.LO = (uint)topSlide;
                        c.HI = (uint)(topSlide >> 32);
                        c.V0 = c.LO;
                        // Adding 7 before the arithmetic shift makes a negative product round
                        // toward zero like a signed divide by 8: -9 gives -1, not -2.
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 0xAu);
                        c.A0 = mem.ReadU8(c.A1 + 0x12u);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 0x10u;
                        mem.WriteU16(c.A1 + 0x2Eu, (ushort)c.V1);
                        mem.WriteU16(c.A1 + 0x22u, (ushort)c.V1);
                        mem.WriteU8(c.A1 + 0x12u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x6u, (byte)c.A0);
                    }
                    else
                    {
                        // Other elements: the upper corners (y at 0xA, 0x16) become the y at 0x22
                        // minus the offset, and colour bytes 0x29 and 0x1D drop by 0x10.
                        c.V0 = mem.ReadU16(c.S0 + 0x82u);
                        c.V1 = mem.ReadU16(c.S0 + 0x86u);
                        c.V0 = c.V0 + 8u;
                        long bottomSlide = (long)(int)c.V0 * (int)c.V1;
                        c.LO = (uint)bottomSlide;
                        c.HI = (uint)(bottomSlide >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 0x22u);
                        c.A0 = mem.ReadU8(c.A1 + 0x29u);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 0x10u;
                        mem.WriteU16(c.A1 + 0x16u, (ushort)c.V1);
                        mem.WriteU16(c.A1 + 0xAu, (ushort)c.V1);
                        mem.WriteU8(c.A1 + 0x29u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x1Du, (byte)c.A0);
                    }
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0) {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                } while (true);
                c.A2 = c.A2 + 1u;
            }
            // Leaves until the counter reaches exactly 8; then block_7 resets it to 0 and advances
            // the step.
            c.V1 = mem.ReadU16(c.S0 + 0x86u);
            c.V0 = 8u;
            if (c.V1 != c.V0) {
                goto block_9;
            }
            block_7:
            c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
            mem.WriteU16(c.S0 + 0x86u, (ushort)0);
            c.V0 = c.V0 + 1u;
            block_6:
            mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
            goto block_9;
            // Hold block: zeroes halfword 0x32 of the record (0x80086FEC + 52*index + 0x32) and
            // counts calls in 0x86. Once the count exceeds the value at 0x30, it passes the entity
            // to DestroyEntity_rno4; with the default 0x60 that is the 97th call.
            block_8:
            c.V1 = mem.ReadU32(c.S0 + 0x64u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            mem.WriteU16(c.At + 0x701Eu, (ushort)0);
            c.V0 = mem.ReadU16(c.S0 + 0x86u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 0x86u, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S0 + 0x86u);
            c.V0 = mem.ReadU16(c.S0 + 0x30u);
            c.V0 = (c.V0 < c.V1) ? 1u : 0u;
            if (c.V0 != 0) {
                c.A0 = c.S0;
                c.RA = 0x801D161Cu;
                DestroyEntity_rno4(c, m);
            }
        }
        // Restores S0-S3 and RA and frees the 0x50-byte frame.
        block_9:
        c.RA = mem.ReadU32(c.SP + 0x48);
        c.S3 = mem.ReadU32(c.SP + 0x44);
        c.S2 = mem.ReadU32(c.SP + 0x40);
        c.S1 = mem.ReadU32(c.SP + 0x3C);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x50;
    }
    
    /// <summary>
    /// Per-frame update keyed on the mode byte at 0x2B of the structure in A0. Mode 0 runs a timer
    /// in byte 0x13 and switches to mode 1 or 2 when it reaches 0. Modes 1 and 2 shift x
    /// coordinates right or left by a step that grows with the counter at 0x1F, then call
    /// RNO4_PrimDecreaseBrightness. Other modes return without changes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO4_StageNamePopupDissolver(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = c.SP - 0x18u;
        mem.WriteU32(c.SP + 0x10, c.RA);
        c.V1 = mem.ReadU8(c.A0 + 0x2Bu);
        c.V0 = 0x1u;
        // Mode 1 jumps past the else block to the rightward move, mode 0 falls through to the
        // timer, mode 2 goes to block_0, and modes above 2 go straight to the exit.
        if (c.V1 == c.V0) {
            c.V0 = (c.V1 < 0x2u) ? 1u : 0u;
        }
        else
        {
            c.V0 = (c.V1 < 0x2u) ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto block_2;
                }
            }
            else
            {
                c.V0 = 0x2u;
                if (c.V1 != c.V0) {
                    goto block_2;
                }
                goto block_0;
            }
            // Timer values below 0x80 count down and switch to mode 1 on reaching 0 (0x30 takes 48
            // calls). Values from 0x80 count up, wrap from 0xFF to 0 and switch to mode 2 (0xD0
            // takes 48 calls).
            c.V0 = mem.ReadU8(c.A0 + 0x13u);
            c.V0 = (c.V0 < 0x80u) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = mem.ReadU8(c.A0 + 0x13u);
                c.V0 = c.V0 - 0x1u;
                mem.WriteU8(c.A0 + 0x13u, (byte)c.V0);
                c.V0 = c.V0 & 0xFFu;
                if (c.V0 != 0) {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    mem.WriteU8(c.A0 + 0x2Bu, (byte)c.V0);
                }
            }
            else
            {
                c.V0 = mem.ReadU8(c.A0 + 0x13u);
                c.V0 = c.V0 + 0x1u;
                mem.WriteU8(c.A0 + 0x13u, (byte)c.V0);
                c.V0 = c.V0 & 0xFFu;
                if (c.V0 != 0) {
                    c.V0 = 2u;
                }
                else
                {
                    c.V0 = 2u;
                    mem.WriteU8(c.A0 + 0x2Bu, (byte)c.V0);
                }
            }
            // While the mode is still 0, nothing else happens this call.
            c.V1 = mem.ReadU8(c.A0 + 0x2Bu);
            if (c.V1 == 0) {
                c.V0 = 1u;
                goto block_2;
            }
            c.V0 = 1u;
            // Mode 1 starts at offset 0x10 and mode 2 at offset 4. Two passes 0x18 apart each
            // write 0x50 to three consecutive bytes, so mode 1 covers 0x10-0x12 and 0x28-0x2A and
            // mode 2 covers 4-6 and 0x1C-0x1E.
            if (c.V1 != c.V0) {
                c.A1 = c.A0 + 0x4u;
            }
            else
            {
                c.A1 = c.A0 + 0x4u;
                c.A1 = c.A0 + 0x10u;
            }
            c.A3 = 0x50u;
            c.A2 = 0x1u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = 0x2u;
                c.V0 = c.A1 + 0x2u;
                do {
                    Interrupts.Poll(c, m);
                    mem.WriteU8(c.V0, (byte)c.A3);
                    c.V1 = c.V1 - 0x1u;
                    if ((int)c.V1 < 0) {
                        break;
                    }
                    c.V0 = c.V0 - 1u;
                } while (true);
                c.V0 = c.V0 - 0x1u;
                c.A2 = c.A2 - 0x1u;
                if ((int)c.A2 < 0) {
                    break;
                }
                c.A1 = c.A1 + 0x18u;
            }
            c.A1 = c.A1 + 0x18u;
            // Resetting 0x1F makes the move step start from 0 on the next call; the switching call
            // itself does no move.
            mem.WriteU8(c.A0 + 0x1Fu, (byte)0);
            goto block_2;
        }
        // Counter 0x1F rises by one per call up to 0x14 and then stays there.
        c.V0 = mem.ReadU8(c.A0 + 0x1Fu);
        c.V0 = (c.V0 < 0x14u) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V1 = 0xCCCCu << 16;
        }
        else
        {
            c.V1 = 0xCCCCu << 16;
            c.V0 = mem.ReadU8(c.A0 + 0x1Fu);
            c.V0 = c.V0 + 0x1u;
            mem.WriteU8(c.A0 + 0x1Fu, (byte)c.V0);
        }
        c.V0 = mem.ReadU8(c.A0 + 0x1Fu);
        c.V1 = c.V1 | 0xCCCDu;
        // Multiplying by 0xCCCCCCCD and shifting the high word right by 2 divides the counter by
        // 5: 13 gives 2 and 20 gives 4, so the step tops out at 4.
        ulong fadeProduct = (ulong)c.V0 * c.V1;
        c.LO = (uint)fadeProduct;
        c.HI = (uint)(fadeProduct >> 32);
        c.A1 = 0x4u;
        c.V0 = c.HI;
        c.V1 = c.V0 >> 2;
        c.V0 = mem.ReadU16(c.A0 + 0x8u);
        c.V1 = c.V1 & 0xFFu;
        // Mode 1 adds the step to the x at 8 and the x at 0x14; 0x20 takes the new x at 8, and
        // 0x2C also copies it.
        c.V0 = c.V1 + c.V0;
        mem.WriteU16(c.A0 + 0x8u, (ushort)c.V0);
        mem.WriteU16(c.A0 + 0x20u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A0 + 0x14u);
        c.A2 = mem.ReadU16(c.A0 + 0x8u);
        c.V1 = c.V1 + c.V0;
        mem.WriteU16(c.A0 + 0x14u, (ushort)c.V1);
        mem.WriteU16(c.A0 + 0x2Cu, (ushort)c.A2);
        goto block_1;

        // Mode 2 uses the same counter and divide by 5, but subtracts the step from the x values
        // at 8 and 0x14; 0x20 and 0x2C again copy the new x at 8.
        block_0:
        c.V0 = mem.ReadU8(c.A0 + 0x1Fu);
        c.V0 = (c.V0 < 0x14u) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V1 = 0xCCCCu << 16;
        }
        else
        {
            c.V1 = 0xCCCCu << 16;
            c.V0 = mem.ReadU8(c.A0 + 0x1Fu);
            c.V0 = c.V0 + 0x1u;
            mem.WriteU8(c.A0 + 0x1Fu, (byte)c.V0);
        }
        c.V0 = mem.ReadU8(c.A0 + 0x1Fu);
        c.V1 = c.V1 | 0xCCCDu;
        ulong fadeBackProduct = (ulong)c.V0 * c.V1;
        c.LO = (uint)fadeBackProduct;
        c.HI = (uint)(fadeBackProduct >> 32);
        c.A1 = 0x4u;
        c.V0 = c.HI;
        c.V1 = c.V0 >> 2;
        c.V0 = mem.ReadU16(c.A0 + 0x8u);
        c.A2 = c.V1 & 0xFFu;
        c.V0 = c.V0 - c.A2;
        mem.WriteU16(c.A0 + 0x8u, (ushort)c.V0);
        mem.WriteU16(c.A0 + 0x20u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A0 + 0x14u);
        c.V1 = mem.ReadU16(c.A0 + 0x8u);
        c.V0 = c.V0 - c.A2;
        mem.WriteU16(c.A0 + 0x14u, (ushort)c.V0);
        mem.WriteU16(c.A0 + 0x2Cu, (ushort)c.V1);
        // Both move paths finish by calling RNO4_PrimDecreaseBrightness with the structure in A0
        // and 4 in A1.
        block_1:
        c.RA = 0x801D17FCu;
        RNO4_PrimDecreaseBrightness(c, m);
        // Restore RA and release the 0x18-byte frame.
        block_2:
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }
}
