/*
 * Advances one entity by one step of a small state machine. The 16-bit step at entity offset 44
 * picks a word from a table, and that word selects a labelled block. Most blocks build, move or
 * fade a chain of linked 52-byte records whose index is stored at entity offset 100. Text is drawn
 * into a shared byte buffer with BlitChar_are and sent on with LoadTPage, after ClearImage has
 * blanked an area. Blocks that keep the entity in S1 share a tail that spawns records on every
 * fifth pass and ages them, while blocks that read it through S0 keep their own counters at
 * offsets 124 to 134 and return through a separate epilogue. A block moves on by incrementing
 * offset 44, and the entity ends through DestroyEntity_are when a start flag is set or a frame
 * counter runs out.
 */
namespace Recompiled;

public static partial class SoTN_are
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityRelicOrb_are(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // Each memory access casts the IMemory to PSMemory, so this method needs that
        // implementation; any other type throws InvalidCastException on first use.
        ZalriVel.Runtime.Memory.PSMemory GetMemory() => (ZalriVel.Runtime.Memory.PSMemory)m;
        // The 80-byte frame holds the saved registers at 48 to 72, stack arguments for LoadTPage
        // at 16 to 24, four 16-bit values for ClearImage at 32 to 38, and a 16-bit value at 40
        // passed by address to BlitChar_are.
        c.SP -= 80;
        GetMemory().WriteU32(c.SP + 52, c.S1);
        // S1 holds the entity for every block up to L23; the blocks from L24 on read entity fields
        // through S0 instead.
        c.S1 = c.A0;
        GetMemory().WriteU32(c.SP + 72, c.RA);
        GetMemory().WriteU32(c.SP + 68, c.S5);
        GetMemory().WriteU32(c.SP + 64, c.S4);
        GetMemory().WriteU32(c.SP + 60, c.S3);
        GetMemory().WriteU32(c.SP + 56, c.S2);
        GetMemory().WriteU32(c.SP + 48, c.S0);
        // Entity offset 48, masked to 15 bits, becomes S4 and serves later as a table index;
        // offset 44 is the current step.
        c.V0 = GetMemory().ReadU16(c.S1 + 48);
        c.V1 = GetMemory().ReadU16(c.S1 + 44);
        if (c.V1 == 0)
        {
            c.S4 = c.V0 & 32767;
        }
        else
        {
            c.S4 = c.V0 & 32767;
            // For steps 1 to 4, a nonzero byte at entity offset 72 forces the step to 5. The value
            // is written back and reread, so it is dispatched as 5 in the same frame. Step 0 and
            // steps 5 and above keep their value.
            c.V0 = c.V1 < 5u ? 1u : 0u;
            if (c.V0 == 0)
            {
                // Steps 5 and above skip the offset-72 check and go straight to the range test.
                c.V0 = c.V1 < 10u ? 1u : 0u;
                goto L0;
            }
            c.V0 = c.V1 < 10u ? 1u : 0u;
            c.V0 = GetMemory().ReadU8(c.S1 + 72);
            if (c.V0 == 0)
            {
                c.V0 = 5;
            }
            else
            {
                c.V0 = 5;
                GetMemory().WriteU16(c.S1 + 44, (ushort)c.V0);
                c.V1 = GetMemory().ReadU16(c.S1 + 44);
            }
        }
        c.V0 = c.V1 < 10u ? 1u : 0u;
    // Steps of 10 or more bypass the table and run only the shared tail at L19.
    L0:
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L19;
        }
        c.V0 = c.V1 << 2;
        // The step times 4 selects a 32-bit entry past a fixed offset in a word table, and the
        // entry is matched against the block addresses below.
        c.At = 2149253120;
        c.At += c.V0;
        c.V0 = GetMemory().ReadU32(c.At + 21448);
        uint target = c.V0;
        switch (target)
        {
            case 2149312572: goto L1;
            case 2149313036: goto L5;
            case 2149313132: goto L6;
            case 2149313580: goto L10;
            case 2149313780: goto L11;
            case 2149313956: goto L12;
            case 2149314332: goto L16;
            case 2149314684: goto L19;
            case 2149315576: goto L24;
            case 2149315804: goto L25;
            case 2149316280: goto L27;
            case 2149316496: goto L28;
            case 2149316756: goto L31;
        }
        // A table entry that matches no label is run through Dispatcher.Call as a plain address,
        // and the method returns straight after it.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
    // Start block. Bit 0 of a per-index byte (index from S4) ends the entity at once through L17.
    // Otherwise the entity is initialized, a free slot is found, a record chain is claimed and the
    // chain is filled.
    L1:
        c.V0 = c.S4 & 65535;
        c.At = 2148073472;
        c.At += c.V0;
        c.V0 = GetMemory().ReadU8(c.At + 31076);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0) goto L17;
        // InitializeEntity_are gets a fixed data address in A0; S0 starts the slot search at 0.
        c.A0 = 2149056512;
        c.A0 += 2712;
        c.S0 = 0;
        c.RA = 2149312620;
        InitializeEntity_are(c, m);
        // S5 points at an array of 16-bit slot markers, and the loop looks for the first zero
        // entry among indexes 0 to 30.
        c.S5 = 2149384192;
        c.S5 += 24892;
        c.V0 = c.S0 << 16;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // S0 shifted left 16 and then arithmetically right 15 gives the sign-extended slot
            // index times 2, which is the byte offset of its 16-bit entry.
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = GetMemory().ReadU16(c.V0);
            // A zero marker means the slot is free, and control leaves with S0 still naming it.
            if (c.V0 == 0)
            {
                c.V0 = c.S0 + 1;
                goto L2;
            }
            c.V0 = c.S0 + 1;
            c.S0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The search stops after index 30, leaving S0 at 31 when all 31 markers are in use.
            c.V0 = (int)c.V0 < 31 ? 1u : 0u;
            if (c.V0 == 0) break;
            c.V0 = c.S0 << 16;
        }
        c.V0 = c.S0 << 16;
    L2:
        c.V0 = c.S0 << 16;
        // S3 keeps the slot index sign-extended for later address math; a value of 31 means no
        // slot was free.
        c.S3 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.S3 < 31 ? 1u : 0u;
        // With no free slot, or when the call below returns -1, the step is reset to 0 and the
        // method returns, so the start block runs again on the next call.
        if (c.V0 == 0)
        {
            c.A0 = 4;
        }
        else
        {
            c.A0 = 4;
            c.V0 = 2147745792;
            // Calls a function whose address is read from a fixed word, with A0 = 4 and A1 = 7.
            // Its 16-bit result, sign-extended into S2, is the record index.
            c.V0 = GetMemory().ReadU32(c.V0 - 14408);
            c.A1 = 7;
            c.RA = 2149312720;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            // Any result other than -1 continues at L3.
            if (c.S2 != c.V0)
            {
                c.V1 = 8388608;
                goto L3;
            }
            c.V1 = 8388608;
        }
        GetMemory().WriteU16(c.S1 + 44, (ushort)0);
        goto L23;
    L3:
        c.V0 = GetMemory().ReadU32(c.S1 + 52);
        // Stores the record index at entity offset 100 and the slot at offset 140, then sets bit
        // 23 (8388608) of the flags word at offset 52.
        GetMemory().WriteU32(c.S1 + 100, c.S2);
        GetMemory().WriteU16(c.S1 + 140, (ushort)c.S0);
        c.V0 = c.V0 | c.V1;
        GetMemory().WriteU32(c.S1 + 52, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 16;
        // Marks the claimed slot busy by writing 16 into its entry, so later searches pass over
        // it.
        GetMemory().WriteU16(c.V0, (ushort)c.V1);
        c.V1 = 2147745792;
        // Reads a pointer to a table of 16-byte entries. The entry for S4 supplies its 16-bit
        // values at 8 and 10 as A0 and A1 for the next call, and the slot index goes in A2.
        c.V1 = GetMemory().ReadU32(c.V1 - 14256);
        c.V0 = c.S4 << 4;
        c.V0 = c.V0 + c.V1;
        c.A0 = GetMemory().ReadU16(c.V0 + 8);
        c.A1 = GetMemory().ReadU16(c.V0 + 10);
        c.V0 = 2147745792;
        c.V0 = GetMemory().ReadU32(c.V0 - 14292);
        c.A2 = c.S3;
        c.RA = 2149312828;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // Record address = base + index * 52. The shifts and adds give 2x, 3x, 12x, 13x and then
        // 52x, so index 3 lands 156 bytes past the base. Each record starts with a 32-bit next
        // pointer that ends the chain when null.
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.A2 = c.V0 + c.V1;
        if (c.A2 == 0)
        {
            c.A3 = 0;
        }
        else
        {
            c.A3 = 0;
            c.T3 = 8;
            c.T2 = 26;
            c.T1 = c.S0 + 464;
            c.V1 = c.S0;
            // The head record's values come from the slot number. For slot 10: S0 & 7 = 2 shifts
            // to 32, giving T0 = 33 and A1 = 47. S0 & 24 = 8 shifts to 16, giving A0 = 145 and V1
            // = 159. T1 is 10 + 464 = 474.
            c.V0 = c.V1 & 7;
            c.V0 = c.V0 << 4;
            c.T0 = c.V0 | 1;
            c.A1 = c.V0 | 15;
            c.V1 = c.V1 & 24;
            c.V1 = c.V1 << 1;
            c.A0 = c.V1 | 129;
            c.V1 = c.V1 | 143;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Only the head record (A3 = 0) gets the slot-based values and 6 at record offset
                // 50; every later record gets 8 there instead.
                if (c.A3 == 0)
                {
                    c.V0 = 6;
                }
                else
                {
                    c.V0 = 6;
                    GetMemory().WriteU16(c.A2 + 50, (ushort)c.T3);
                    goto L4;
                }
                GetMemory().WriteU16(c.A2 + 26, (ushort)c.T2);
                GetMemory().WriteU16(c.A2 + 14, (ushort)c.T1);
                GetMemory().WriteU8(c.A2 + 36, (byte)c.T0);
                GetMemory().WriteU8(c.A2 + 12, (byte)c.T0);
                GetMemory().WriteU8(c.A2 + 48, (byte)c.A1);
                GetMemory().WriteU8(c.A2 + 24, (byte)c.A1);
                GetMemory().WriteU8(c.A2 + 25, (byte)c.A0);
                GetMemory().WriteU8(c.A2 + 13, (byte)c.A0);
                GetMemory().WriteU8(c.A2 + 49, (byte)c.V1);
                GetMemory().WriteU8(c.A2 + 37, (byte)c.V1);
                GetMemory().WriteU16(c.A2 + 50, (ushort)c.V0);
            L4:
                c.V0 = 126;
                // Every record in the chain gets 126 at offset 38 before the walk follows the next
                // pointer.
                GetMemory().WriteU16(c.A2 + 38, (ushort)c.V0);
                c.A2 = GetMemory().ReadU32(c.A2);
                if (c.A2 == 0) break;
                c.A3 += 1;
            }
            c.A3 += 1;
        }
        // 0xFFFF8000 truncated to 16 bits stores 32768 at entity offset 4. Offset 12 starts at
        // 16384 and moves each frame by the signed amount at offset 148, here -512. Offset 144
        // counts the 64 frames before that amount flips sign.
        c.V0 = 4294934528;
        GetMemory().WriteU16(c.S1 + 4, (ushort)c.V0);
        c.V0 = 16384;
        GetMemory().WriteU32(c.S1 + 12, c.V0);
        c.V0 = 64;
        GetMemory().WriteU16(c.S1 + 144, (ushort)c.V0);
        c.V0 = 4294966784;
        GetMemory().WriteU32(c.S1 + 148, c.V0);
        goto L19;
    // Each frame adds entity offset 148 to offset 12 and counts offset 144 down. Starting from
    // 16384 and -512, offset 12 reaches -16384 after 64 frames and returns to 16384 after 128.
    L5:
        c.V0 = GetMemory().ReadU32(c.S1 + 12);
        c.V1 = GetMemory().ReadU16(c.S1 + 144);
        c.A0 = GetMemory().ReadU32(c.S1 + 148);
        c.V1 = c.V1 - 1;
        c.V0 = c.V0 + c.A0;
        GetMemory().WriteU16(c.S1 + 144, (ushort)c.V1);
        c.V1 = c.V1 & 65535;
        if (c.V1 != 0)
        {
            GetMemory().WriteU32(c.S1 + 12, c.V0);
        }
        else
        {
            GetMemory().WriteU32(c.S1 + 12, c.V0);
            // When the count reaches 0 it is set back to 64 and the step amount is negated, so the
            // movement reverses.
            c.V0 = GetMemory().ReadU32(c.S1 + 148);
            c.V1 = 64;
            GetMemory().WriteU16(c.S1 + 144, (ushort)c.V1);
            c.V0 = 0u - c.V0;
            GetMemory().WriteU32(c.S1 + 148, c.V0);
        }
        c.RA = 2149313100;
        // MoveEntity_are runs only after the new value at offset 12 is stored.
        MoveEntity_are(c, m);
        // Rewrites 16 into this entity's slot marker each frame; the slot comes from offset 140,
        // sign-extended, times 2.
        c.V0 = (uint)(short)GetMemory().ReadU16(c.S1 + 140);
        c.V1 = 16;
        c.V0 = c.V0 << 1;
        c.At = 2149384192;
        c.At += c.V0;
        GetMemory().WriteU16(c.At + 24892, (ushort)c.V1);
        goto L19;
    // S0 is S4 cut to 16 bits, and a function read from a fixed word is called with that index and
    // 8192.
    L6:
        c.S0 = c.S4 & 65535;
        c.A0 = c.S0;
        c.V0 = 2147745792;
        c.V0 = GetMemory().ReadU32(c.V0 - 14264);
        c.A1 = 8192;
        c.RA = 2149313160;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S0 < 22u ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.A0 = c.SP + 32;
        }
        else
        {
            c.A0 = c.SP + 32;
            c.V0 = c.S0 < 20u ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.A1 = 0;
                goto L7;
            }
            c.A1 = 0;
            c.At = 2148073472;
            c.At += c.S0;
            c.V0 = GetMemory().ReadU8(c.At + 31076);
            c.V0 = c.V0 ^ 2;
            c.At = 2148073472;
            c.At += c.S0;
            GetMemory().WriteU8(c.At + 31076, (byte)c.V0);
        }
        c.A1 = 0;
    L7:
        c.A2 = 0;
        c.A3 = 0;
        // Sets bit 16 (65536) of the flags word at entity offset 52.
        c.V0 = GetMemory().ReadU32(c.S1 + 52);
        c.V1 = 65536;
        c.V0 = c.V0 | c.V1;
        GetMemory().WriteU32(c.S1 + 52, c.V0);
        // Builds four 16-bit values at SP+32 to 38 (0, 256, 64, 16) and passes their address to
        // ClearImage, with zero in A1 to A3.
        c.V0 = 256;
        GetMemory().WriteU16(c.SP + 34, (ushort)c.V0);
        c.V0 = 64;
        GetMemory().WriteU16(c.SP + 36, (ushort)c.V0);
        c.V0 = 16;
        GetMemory().WriteU16(c.SP + 32, (ushort)0);
        GetMemory().WriteU16(c.SP + 38, (ushort)c.V0);
        c.RA = 2149313276;
        SoTN_main.ClearImage(c, m);
        // Rewrites the first three records of the chain. The head gets fixed values and 8 at
        // offset 50. The next two get 3 at offset 7, 128 and 167 in their four 16-bit pairs at
        // 8/10, 20/22, 32/34 and 44/46, and 17 at offset 50.
        c.A3 = 0;
        c.T0 = 16;
        c.A0 = 128;
        c.V1 = GetMemory().ReadU32(c.S1 + 100);
        c.A1 = 167;
        // Same base + index * 52 address as at L3.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.A2 = c.V0 + c.V1;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Only A3 = 0 takes the head branch; V0 is set to 8 just before the jump, so L9 stores
            // 8 at offset 50.
            if (c.A3 != 0)
            {
                c.V0 = 3;
            }
            else
            {
                c.V0 = 3;
                c.V0 = 6;
                GetMemory().WriteU8(c.A2 + 7, (byte)c.V0);
                c.V0 = 160;
                GetMemory().WriteU16(c.A2 + 10, (ushort)c.V0);
                c.V0 = 240;
                GetMemory().WriteU8(c.A2 + 24, (byte)c.V0);
                c.V0 = 417;
                GetMemory().WriteU16(c.A2 + 14, (ushort)c.V0);
                c.V0 = 510;
                GetMemory().WriteU16(c.A2 + 38, (ushort)c.V0);
                c.V0 = 8;
                GetMemory().WriteU16(c.A2 + 26, (ushort)c.T0);
                GetMemory().WriteU16(c.A2 + 8, (ushort)c.T0);
                GetMemory().WriteU8(c.A2 + 12, (byte)0);
                GetMemory().WriteU8(c.A2 + 13, (byte)0);
                GetMemory().WriteU8(c.A2 + 25, (byte)c.T0);
                goto L9;
            }
            GetMemory().WriteU8(c.A2 + 7, (byte)c.V0);
            c.V0 = 1;
            GetMemory().WriteU16(c.A2 + 44, (ushort)c.A0);
            GetMemory().WriteU16(c.A2 + 32, (ushort)c.A0);
            GetMemory().WriteU16(c.A2 + 20, (ushort)c.A0);
            GetMemory().WriteU16(c.A2 + 8, (ushort)c.A0);
            GetMemory().WriteU16(c.A2 + 46, (ushort)c.A1);
            GetMemory().WriteU16(c.A2 + 34, (ushort)c.A1);
            GetMemory().WriteU16(c.A2 + 22, (ushort)c.A1);
            GetMemory().WriteU16(c.A2 + 10, (ushort)c.A1);
            // All twelve bytes at 4–6, 16–18, 28–30 and 40–42 are cleared, then one column is set
            // to 128: the third byte of each group for the second record and the second byte for
            // the third.
            GetMemory().WriteU8(c.A2 + 40, (byte)0);
            GetMemory().WriteU8(c.A2 + 28, (byte)0);
            GetMemory().WriteU8(c.A2 + 16, (byte)0);
            GetMemory().WriteU8(c.A2 + 4, (byte)0);
            GetMemory().WriteU8(c.A2 + 41, (byte)0);
            GetMemory().WriteU8(c.A2 + 29, (byte)0);
            GetMemory().WriteU8(c.A2 + 17, (byte)0);
            GetMemory().WriteU8(c.A2 + 5, (byte)0);
            GetMemory().WriteU8(c.A2 + 42, (byte)0);
            GetMemory().WriteU8(c.A2 + 30, (byte)0);
            GetMemory().WriteU8(c.A2 + 18, (byte)0);
            if (c.A3 != c.V0)
            {
                GetMemory().WriteU8(c.A2 + 6, (byte)0);
            }
            else
            {
                GetMemory().WriteU8(c.A2 + 6, (byte)0);
                GetMemory().WriteU8(c.A2 + 42, (byte)c.A0);
                GetMemory().WriteU8(c.A2 + 30, (byte)c.A0);
                GetMemory().WriteU8(c.A2 + 18, (byte)c.A0);
                GetMemory().WriteU8(c.A2 + 6, (byte)c.A0);
                goto L8;
            }
            GetMemory().WriteU8(c.A2 + 41, (byte)c.A0);
            GetMemory().WriteU8(c.A2 + 29, (byte)c.A0);
            GetMemory().WriteU8(c.A2 + 17, (byte)c.A0);
            GetMemory().WriteU8(c.A2 + 5, (byte)c.A0);
        L8:
            c.V0 = 509;
            GetMemory().WriteU16(c.A2 + 38, (ushort)c.V0);
            c.V0 = 17;
        L9:
            GetMemory().WriteU16(c.A2 + 50, (ushort)c.V0);
            c.A2 = GetMemory().ReadU32(c.A2);
            c.A3 += 1;
            // Exactly three records are visited; the count alone ends the loop, and the next
            // pointer is not tested for null.
            c.V0 = (int)c.A3 < 3 ? 1u : 0u;
        } while (c.V0 != 0);
        // Advances the step by one through the shared store at L15.
        c.V0 = GetMemory().ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        goto L15;
    // Text block. Clears a 3072-byte buffer, draws two zero-terminated byte strings into it with
    // BlitChar_are, passes it to LoadTPage and advances the step.
    L10:
        c.S0 = 0;
        c.S3 = 2148007936;
        c.S3 = c.S3 - 4124;
        c.V0 = c.S3;
        c.A0 = 2149056512;
        c.A0 = GetMemory().ReadU32(c.A0 + 6412);
        // A3 counts down from 3071 and the loop exits once it turns negative, so exactly 3072
        // bytes are zeroed. That is 192 times 16, and 192 is also the value passed in A3 to
        // BlitChar_are.
        c.A3 = 3071;
        GetMemory().WriteU16(c.SP + 40, (ushort)0);
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            GetMemory().WriteU8(c.V0, (byte)0);
            c.A3 -= 1;
            if ((int)c.A3 < 0) break;
            c.V0 = c.V0 + 1;
        }
        c.V0 = c.V0 + 1;
        // The 16-bit value at SP+40 starts at 0 and is given to BlitChar_are by address; whatever
        // it holds after both strings is copied to entity offset 126.
        GetMemory().WriteU16(c.SP + 40, (ushort)0);
        // S2 = S4 * 16, the offset of this entity's entry in the 16-byte table read again below.
        c.S2 = c.S4 << 4;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = GetMemory().ReadU8(c.A0);
            if (c.V0 != 0)
            {
                c.A1 = c.SP + 40;
            }
            else
            {
                c.A1 = c.SP + 40;
                // The first zero byte switches A0 to the string pointer in the first word of the
                // S4 entry and sets S0. The second zero byte ends drawing.
                if (c.S0 != 0)
                {
                    c.S0 = 1;
                    break;
                }
                c.S0 = 1;
                c.V0 = 2147745792;
                c.V0 = GetMemory().ReadU32(c.V0 - 14256);
                c.V0 = c.S2 + c.V0;
                c.A0 = GetMemory().ReadU32(c.V0);
                continue;
            }
            c.A2 = c.S3;
            c.A3 = 192;
            c.RA = 2149313700;
            BlitChar_are(c, m);
            // The V0 returned by BlitChar_are becomes the next address to read from.
            c.A0 = c.V0;
        }
        c.A0 = c.S3;
        c.A1 = 0;
        c.A2 = 0;
        c.A3 = 0;
        // LoadTPage gets the buffer in A0 and zero in A1 to A3, with 256, 384 and 16 as stack
        // arguments at SP+16, 20 and 24.
        c.V0 = 256;
        GetMemory().WriteU32(c.SP + 16, c.V0);
        c.V0 = 384;
        GetMemory().WriteU32(c.SP + 20, c.V0);
        c.V0 = 16;
        GetMemory().WriteU32(c.SP + 24, c.V0);
        c.RA = 2149313752;
        SoTN_main.LoadTPage(c, m);
        c.V0 = GetMemory().ReadU16(c.S1 + 44);
        // Clears the frame counter at entity offset 124, which the next blocks count with.
        GetMemory().WriteU16(c.S1 + 124, (ushort)0);
        c.V1 = GetMemory().ReadU16(c.SP + 40);
        c.V0 = c.V0 + 1;
        GetMemory().WriteU16(c.S1 + 126, (ushort)c.V1);
        GetMemory().WriteU16(c.S1 + 44, (ushort)c.V0);
        goto L19;
    // For 8 frames, shifts the coordinates of two records by a few units per frame.
    L11:
        c.V1 = GetMemory().ReadU32(c.S1 + 100);
        c.A3 = 0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        // Reads the head record's next pointer, so the walk begins at the second record and covers
        // two records.
        c.At = 2148007936;
        c.At += c.V0;
        c.A2 = GetMemory().ReadU32(c.At + 28652);
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // The first of the two lowers its value at 22 by 4, raises 46 by 2, and spreads 32 and
            // 44 apart by 3 each; the second uses 2 and 4 and spreads 8 and 20. For example, 128
            // and 128 at 32/44 become 125 and 131.
            if (c.A3 == 0)
            {
                c.A0 = GetMemory().ReadU16(c.A2 + 22);
                c.A1 = GetMemory().ReadU16(c.A2 + 46);
                c.V0 = GetMemory().ReadU16(c.A2 + 32);
                c.V1 = GetMemory().ReadU16(c.A2 + 44);
                c.A0 = c.A0 - 4;
                c.A1 = c.A1 + 2;
                c.V0 = c.V0 - 3;
                c.V1 = c.V1 + 3;
                GetMemory().WriteU16(c.A2 + 32, (ushort)c.V0);
                GetMemory().WriteU16(c.A2 + 44, (ushort)c.V1);
            }
            else
            {
                c.A0 = GetMemory().ReadU16(c.A2 + 22);
                c.A1 = GetMemory().ReadU16(c.A2 + 46);
                c.V0 = GetMemory().ReadU16(c.A2 + 8);
                c.V1 = GetMemory().ReadU16(c.A2 + 20);
                c.A0 = c.A0 - 2;
                c.A1 = c.A1 + 4;
                c.V0 = c.V0 - 3;
                c.V1 = c.V1 + 3;
                GetMemory().WriteU16(c.A2 + 8, (ushort)c.V0);
                GetMemory().WriteU16(c.A2 + 20, (ushort)c.V1);
            }
            GetMemory().WriteU16(c.A2 + 22, (ushort)c.A0);
            GetMemory().WriteU16(c.A2 + 10, (ushort)c.A0);
            GetMemory().WriteU16(c.A2 + 46, (ushort)c.A1);
            GetMemory().WriteU16(c.A2 + 34, (ushort)c.A1);
            c.A2 = GetMemory().ReadU32(c.A2);
            c.A3 += 1;
            c.V0 = (int)c.A3 < 2 ? 1u : 0u;
        } while (c.V0 != 0);
        // Uses the shared 8-frame counter at L14.
        goto L14;
    // For frame count n at entity offset 124 (0 to 7), places three records from fixed tables
    // indexed by n and lowers one byte column by 16 per frame.
    L12:
        c.A3 = 0;
        c.A2 = 2454257664;
        c.A1 = GetMemory().ReadU16(c.S1 + 124);
        c.A2 = c.A2 | 9363;
        // V1 = (n + 1) * 12, so T1 = 128 - V1 and T0 = 128 + V1; for n = 1 these are 104 and 152.
        c.V0 = c.A1 + 1;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        // A0 = (16n - n) * 8 = 120n.
        c.A0 = c.A1 << 4;
        c.A0 = c.A0 - c.A1;
        c.A0 = c.A0 << 3;
        // The high word of A0 times 0x92492493, plus A0, shifted right 2, minus A0's sign bit,
        // gives 120n / 7 rounded toward zero. For n = 1: the high word is -52, -52 + 120 = 68, and
        // 68 >> 2 = 17.
        long divisionProduct = (long)(int)c.A0 * (long)(int)c.A2;
        c.LO = (uint)divisionProduct;
        c.HI = (uint)(divisionProduct >> 32);
        c.V0 = 128;
        c.T1 = c.V0 - c.V1;
        c.T0 = c.V1 + 128;
        c.V1 = GetMemory().ReadU32(c.S1 + 100);
        // A1 = 2n indexes four 8-entry tables of 16-bit values spaced 16 bytes apart; 167 is added
        // to each value read.
        c.A1 = c.A1 << 1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936;
        c.At += c.V0;
        // Starts from the head's next pointer, so the records updated are the second, third and
        // fourth.
        c.A2 = GetMemory().ReadU32(c.At + 28652);
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.A0 = (uint)((int)c.A0 >> 31);
        c.A0 = c.V0 - c.A0;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // The first of them uses the two lower tables and lowers the byte at 42 (copied to 30)
            // by 16; the others use the upper two tables and the byte at 17 (copied to 5). For n =
            // 1, A0 = 17 gives 121 at 32 and 135 at 44.
            if (c.A3 != 0)
            {
                c.V0 = c.A0 + 104;
            }
            else
            {
                c.V0 = c.A0 + 104;
                GetMemory().WriteU16(c.A2 + 32, (ushort)c.V0);
                c.V0 = 152;
                c.V0 = c.V0 - c.A0;
                GetMemory().WriteU16(c.A2 + 20, (ushort)c.T1);
                GetMemory().WriteU16(c.A2 + 8, (ushort)c.T0);
                GetMemory().WriteU16(c.A2 + 44, (ushort)c.V0);
                c.At = 2149056512;
                c.At += c.A1;
                c.V0 = GetMemory().ReadU16(c.At + 6432);
                c.V0 = c.V0 + 167;
                GetMemory().WriteU16(c.A2 + 22, (ushort)c.V0);
                GetMemory().WriteU16(c.A2 + 10, (ushort)c.V0);
                c.V0 = GetMemory().ReadU8(c.A2 + 42);
                c.At = 2149056512;
                c.At += c.A1;
                c.V1 = GetMemory().ReadU16(c.At + 6416);
                c.V0 = c.V0 - 16;
                c.V1 = c.V1 + 167;
                GetMemory().WriteU8(c.A2 + 42, (byte)c.V0);
                GetMemory().WriteU8(c.A2 + 30, (byte)c.V0);
                goto L13;
            }
            GetMemory().WriteU16(c.A2 + 8, (ushort)c.V0);
            c.V0 = 152;
            c.V0 = c.V0 - c.A0;
            GetMemory().WriteU16(c.A2 + 20, (ushort)c.V0);
            GetMemory().WriteU16(c.A2 + 44, (ushort)c.T1);
            GetMemory().WriteU16(c.A2 + 32, (ushort)c.T0);
            c.At = 2149056512;
            c.At += c.A1;
            c.V0 = GetMemory().ReadU16(c.At + 6448);
            c.V0 = c.V0 + 167;
            GetMemory().WriteU16(c.A2 + 22, (ushort)c.V0);
            GetMemory().WriteU16(c.A2 + 10, (ushort)c.V0);
            c.V0 = GetMemory().ReadU8(c.A2 + 17);
            c.At = 2149056512;
            c.At += c.A1;
            c.V1 = GetMemory().ReadU16(c.At + 6464);
            c.V0 = c.V0 - 16;
            c.V1 = c.V1 + 167;
            GetMemory().WriteU8(c.A2 + 17, (byte)c.V0);
            GetMemory().WriteU8(c.A2 + 5, (byte)c.V0);
        L13:
            GetMemory().WriteU16(c.A2 + 46, (ushort)c.V1);
            GetMemory().WriteU16(c.A2 + 34, (ushort)c.V1);
            c.A2 = GetMemory().ReadU32(c.A2);
            c.A3 += 1;
            c.V0 = (int)c.A3 < 3 ? 1u : 0u;
        } while (c.V0 != 0);
    // Counts frames at entity offset 124. On the eighth increment the counter is cleared and the
    // step advances; otherwise only the shared tail runs.
    L14:
        c.V0 = GetMemory().ReadU16(c.S1 + 124);
        c.V1 = 8;
        c.V0 = c.V0 + 1;
        GetMemory().WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = c.V0 & 65535;
        if (c.V0 != c.V1) goto L19;
        c.V0 = GetMemory().ReadU16(c.S1 + 44);
        GetMemory().WriteU16(c.S1 + 124, (ushort)0);
        c.V0 = c.V0 + 1;
    L15:
        GetMemory().WriteU16(c.S1 + 44, (ushort)c.V0);
        goto L19;
    // Clears offset 50 of the head record and sets its value at 8 to 128 minus entity offset 126.
    // The step is never advanced here: counts 1 to 96 continue, and the entity is destroyed when
    // the count reaches 97.
    L16:
        c.V1 = GetMemory().ReadU32(c.S1 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.A2 = c.V0 + c.V1;
        c.V1 = GetMemory().ReadU16(c.S1 + 126);
        c.V0 = 128;
        GetMemory().WriteU16(c.A2 + 50, (ushort)0);
        c.V0 = c.V0 - c.V1;
        GetMemory().WriteU16(c.A2 + 8, (ushort)c.V0);
        c.V0 = GetMemory().ReadU16(c.S1 + 124);
        c.V0 = c.V0 + 1;
        GetMemory().WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = GetMemory().ReadU16(c.S1 + 124);
        c.V0 = c.V0 < 97u ? 1u : 0u;
        if (c.V0 != 0) goto L19;
    // Destroys the entity and returns through L23, skipping the shared tail.
    L17:
        c.A0 = c.S1;
        c.RA = 2149314436;
        DestroyEntity_are(c, m);
        goto L23;
    // Reached from the tail when a searched record holds 8 at offset 50. Fills that record around
    // the entity, with 55 at offset 50 and an age of 0 at offset 19.
    L18:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = 26;
        GetMemory().WriteU16(c.A2 + 26, (ushort)c.V0);
        c.V0 = 433;
        GetMemory().WriteU16(c.A2 + 14, (ushort)c.V0);
        c.V0 = 16;
        GetMemory().WriteU8(c.A2 + 48, (byte)c.V0);
        GetMemory().WriteU8(c.A2 + 24, (byte)c.V0);
        c.V0 = 80;
        GetMemory().WriteU8(c.A2 + 25, (byte)c.V0);
        GetMemory().WriteU8(c.A2 + 13, (byte)c.V0);
        c.V0 = 96;
        GetMemory().WriteU8(c.A2 + 36, (byte)0);
        GetMemory().WriteU8(c.A2 + 12, (byte)0);
        GetMemory().WriteU8(c.A2 + 49, (byte)c.V0);
        GetMemory().WriteU8(c.A2 + 37, (byte)c.V0);
        c.V1 = GetMemory().ReadU16(c.S1 + 130);
        c.S0 = GetMemory().ReadU16(c.S1 + 2);
        // The low three bits of entity offset 130 pick entries from two 8-entry tables. The values
        // at 8/32 and 20/44 become entity offset 2 plus the first table value, minus and plus 6;
        // for offset 2 = 100 and a table value of 4, they are 98 and 110.
        c.V1 = c.V1 & 7;
        c.V1 = c.V1 << 1;
        c.At = 2149056512;
        c.At += c.V1;
        c.V0 = GetMemory().ReadU16(c.At + 6480);
        c.V0 = c.S0 + c.V0;
        c.A0 = c.V0 - 6;
        c.V0 = c.V0 + 6;
        GetMemory().WriteU16(c.A2 + 32, (ushort)c.A0);
        GetMemory().WriteU16(c.A2 + 8, (ushort)c.A0);
        GetMemory().WriteU16(c.A2 + 44, (ushort)c.V0);
        GetMemory().WriteU16(c.A2 + 20, (ushort)c.V0);
        c.S0 = GetMemory().ReadU16(c.S1 + 6);
        c.At = 2149056512;
        c.At += c.V1;
        c.V1 = GetMemory().ReadU16(c.At + 6496);
        c.V0 = 128;
        // The twelve bytes at 4–6, 16–18, 28–30 and 40–42 start at 128; the tail later lowers them
        // by 6 each frame.
        GetMemory().WriteU8(c.A2 + 40, (byte)c.V0);
        GetMemory().WriteU8(c.A2 + 28, (byte)c.V0);
        GetMemory().WriteU8(c.A2 + 16, (byte)c.V0);
        GetMemory().WriteU8(c.A2 + 4, (byte)c.V0);
        GetMemory().WriteU8(c.A2 + 41, (byte)c.V0);
        GetMemory().WriteU8(c.A2 + 29, (byte)c.V0);
        GetMemory().WriteU8(c.A2 + 17, (byte)c.V0);
        GetMemory().WriteU8(c.A2 + 5, (byte)c.V0);
        GetMemory().WriteU8(c.A2 + 42, (byte)c.V0);
        GetMemory().WriteU8(c.A2 + 30, (byte)c.V0);
        // The same is done for entity offset 6 with the second table, so each axis spans 12 units.
        c.V1 = c.S0 + c.V1;
        c.A0 = c.V1 - 6;
        c.V1 = c.V1 + 6;
        GetMemory().WriteU16(c.A2 + 22, (ushort)c.A0);
        GetMemory().WriteU16(c.A2 + 10, (ushort)c.A0);
        GetMemory().WriteU16(c.A2 + 46, (ushort)c.V1);
        GetMemory().WriteU16(c.A2 + 34, (ushort)c.V1);
        GetMemory().WriteU8(c.A2 + 18, (byte)c.V0);
        GetMemory().WriteU8(c.A2 + 6, (byte)c.V0);
        c.V0 = 127;
        GetMemory().WriteU16(c.A2 + 38, (ushort)c.V0);
        c.V0 = 55;
        GetMemory().WriteU8(c.A2 + 19, (byte)0);
        GetMemory().WriteU16(c.A2 + 50, (ushort)c.V0);
        // Continues at L20 to restart the wait.
        goto L20;
    // Shared tail for blocks that use S1. Only while the stored step is 0 or 1 does it call a
    // fixed routine (entity in A0, a 16-bit value from a fixed address in A1) and spawn records.
    // Higher steps go straight to aging at L22.
    L19:
        c.V0 = GetMemory().ReadU16(c.S1 + 44);
        c.V0 = c.V0 < 2u ? 1u : 0u;
        if (c.V0 == 0) goto L22;
        c.A1 = 2147745792;
        c.A1 = GetMemory().ReadU16(c.A1 - 13928);
        c.A0 = c.S1;
        c.RA = 2149314720;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149310076u);
        c.V0 = GetMemory().ReadU32(c.S1 + 100);
        // A3 runs from 2 down to 0, following three next pointers, so A2 ends at the fourth record
        // of the chain.
        c.A3 = 2;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936;
        c.V0 = c.V0 + 28652;
        c.A2 = c.V1 + c.V0;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A2 = GetMemory().ReadU32(c.A2);
            c.A3 -= 1;
        } while ((int)c.A3 >= 0);
        // Entity offset 128 is a wait counter. While nonzero it is only decremented at L21. When
        // zero, up to four records from the fourth onward are checked for 8 at offset 50, and the
        // first match is filled at L18.
        c.V0 = GetMemory().ReadU16(c.S1 + 128);
        if (c.V0 != 0)
        {
            c.A3 = 0;
            goto L21;
        }
        c.A3 = 0;
        c.V1 = 8;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = GetMemory().ReadU16(c.A2 + 50);
            if (c.V0 == c.V1)
            {
                c.A3 += 1;
                goto L18;
            }
            c.A3 += 1;
            c.A2 = GetMemory().ReadU32(c.A2);
            c.V0 = (int)c.A3 < 4 ? 1u : 0u;
        } while (c.V0 != 0);
    // Resets the wait to 4 and advances entity offset 130 whether or not a record was found. So
    // the sequence of waits is 0, 4, 3, 2, 1, then 0 again: one search every fifth pass.
    L20:
        c.V0 = GetMemory().ReadU16(c.S1 + 130);
        c.V1 = 4;
        GetMemory().WriteU16(c.S1 + 128, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        GetMemory().WriteU16(c.S1 + 130, (ushort)c.V0);
        goto L22;
    L21:
        c.V0 = GetMemory().ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        GetMemory().WriteU16(c.S1 + 128, (ushort)c.V0);
    // Ages each record from the fourth to the end of the chain.
    L22:
        c.V0 = GetMemory().ReadU32(c.S1 + 100);
        c.A3 = 2;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936;
        c.V0 = c.V0 + 28652;
        c.A2 = c.V1 + c.V0;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A2 = GetMemory().ReadU32(c.A2);
            c.A3 -= 1;
        } while ((int)c.A3 >= 0);
        if (c.A2 == 0)
        {
            c.A3 = 8;
        }
        else
        {
            c.A3 = 8;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = GetMemory().ReadU16(c.A2 + 50);
                // Records holding 8 at offset 50 are passed over.
                if (c.V0 != c.A3)
                {
                    c.V0 = GetMemory().ReadU8(c.A2 + 19);
                    c.V0 = c.V0 & 3;
                    // The age byte at offset 19 is read before it is incremented. When its low two
                    // bits are nonzero, the values at 22 and 46 each drop by 1 and the old values
                    // go to 10 and 34. On ages 0, 4, 8 and so on, 46 drops by 2, 32 and 44 move 1
                    // toward each other, and their old values go to 8 and 20.
                    if (c.V0 != 0)
                    {
                        c.V1 = GetMemory().ReadU16(c.A2 + 22);
                        c.A0 = GetMemory().ReadU16(c.A2 + 46);
                        c.V0 = c.V1 - 1;
                        GetMemory().WriteU16(c.A2 + 22, (ushort)c.V0);
                        c.V0 = c.A0 - 1;
                        GetMemory().WriteU16(c.A2 + 10, (ushort)c.V1);
                        GetMemory().WriteU16(c.A2 + 46, (ushort)c.V0);
                        GetMemory().WriteU16(c.A2 + 34, (ushort)c.A0);
                    }
                    else
                    {
                        c.V0 = GetMemory().ReadU16(c.A2 + 46);
                        c.V1 = GetMemory().ReadU16(c.A2 + 32);
                        c.A0 = GetMemory().ReadU16(c.A2 + 44);
                        c.V0 = c.V0 - 2;
                        GetMemory().WriteU16(c.A2 + 46, (ushort)c.V0);
                        GetMemory().WriteU16(c.A2 + 34, (ushort)c.V0);
                        c.V0 = c.V1 + 1;
                        GetMemory().WriteU16(c.A2 + 32, (ushort)c.V0);
                        c.V0 = c.A0 - 1;
                        GetMemory().WriteU16(c.A2 + 8, (ushort)c.V1);
                        GetMemory().WriteU16(c.A2 + 44, (ushort)c.V0);
                        GetMemory().WriteU16(c.A2 + 20, (ushort)c.A0);
                    }
                    c.V1 = GetMemory().ReadU8(c.A2 + 40);
                    c.A0 = GetMemory().ReadU8(c.A2 + 41);
                    c.V0 = GetMemory().ReadU8(c.A2 + 19);
                    // Each of the three byte columns drops by 6 per frame, so from 128 they reach
                    // 128 - 102 = 26 after 17 frames.
                    c.V1 = c.V1 - 6;
                    c.V0 = c.V0 + 1;
                    GetMemory().WriteU8(c.A2 + 19, (byte)c.V0);
                    c.V0 = GetMemory().ReadU8(c.A2 + 42);
                    c.A1 = GetMemory().ReadU8(c.A2 + 19);
                    c.A0 = c.A0 - 6;
                    GetMemory().WriteU8(c.A2 + 40, (byte)c.V1);
                    GetMemory().WriteU8(c.A2 + 28, (byte)c.V1);
                    GetMemory().WriteU8(c.A2 + 16, (byte)c.V1);
                    GetMemory().WriteU8(c.A2 + 4, (byte)c.V1);
                    GetMemory().WriteU8(c.A2 + 41, (byte)c.A0);
                    GetMemory().WriteU8(c.A2 + 29, (byte)c.A0);
                    GetMemory().WriteU8(c.A2 + 17, (byte)c.A0);
                    GetMemory().WriteU8(c.A2 + 5, (byte)c.A0);
                    c.V0 = c.V0 - 6;
                    // Once the age reaches 17, writing 8 (A3) to offset 50 lets a later search
                    // reuse the record.
                    c.A1 = c.A1 < 17u ? 1u : 0u;
                    GetMemory().WriteU8(c.A2 + 42, (byte)c.V0);
                    GetMemory().WriteU8(c.A2 + 30, (byte)c.V0);
                    GetMemory().WriteU8(c.A2 + 18, (byte)c.V0);
                    if (c.A1 != 0)
                    {
                        GetMemory().WriteU8(c.A2 + 6, (byte)c.V0);
                    }
                    else
                    {
                        GetMemory().WriteU8(c.A2 + 6, (byte)c.V0);
                        GetMemory().WriteU16(c.A2 + 50, (ushort)c.A3);
                    }
                }
                c.A2 = GetMemory().ReadU32(c.A2);
            } while (c.A2 != 0);
        }
    // Restores RA and S0 to S5 from the frame and releases it.
    L23:
        c.RA = GetMemory().ReadU32(c.SP + 72);
        c.S5 = GetMemory().ReadU32(c.SP + 68);
        c.S4 = GetMemory().ReadU32(c.SP + 64);
        c.S3 = GetMemory().ReadU32(c.SP + 60);
        c.S2 = GetMemory().ReadU32(c.SP + 56);
        c.S1 = GetMemory().ReadU32(c.SP + 52);
        c.S0 = GetMemory().ReadU32(c.SP + 48);
        c.SP += 80;
        return;
    // Initializes the entity read through S0, sets bit 16 and flips bit 27 of offset 52, sets
    // offset 48 to 96 when it is zero, claims a record chain and reads two sizes from a byte
    // stream.
    L24:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2712;
        c.RA = 2149315592;
        InitializeEntity_are(c, m);
        c.V1 = 65536;
        c.V0 = GetMemory().ReadU32(c.S0 + 52);
        c.A0 = GetMemory().ReadU16(c.S0 + 48);
        c.V0 = c.V0 | c.V1;
        c.V1 = 134217728;
        c.V0 = c.V0 ^ c.V1;
        if (c.A0 != 0)
        {
            GetMemory().WriteU32(c.S0 + 52, c.V0);
        }
        else
        {
            GetMemory().WriteU32(c.S0 + 52, c.V0);
            c.V0 = 96;
            GetMemory().WriteU16(c.S0 + 48, (ushort)c.V0);
        }
        c.A0 = 4;
        c.V0 = 2147745792;
        // Same allocator call as the start block, but with A1 = 3. A -1 result resets the step to
        // 0 and returns without further changes.
        c.V0 = GetMemory().ReadU32(c.V0 - 14408);
        c.A1 = 3;
        c.RA = 2149315656;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 != c.V0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            c.V0 = c.A0 << 1;
            GetMemory().WriteU16(c.S0 + 44, (ushort)0);
            goto L32;
        }
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        // The chain address uses the 52-byte stride. The index goes to entity offset 100, and bit
        // 23 of offset 52 is set.
        c.A1 = c.V0 + c.V1;
        c.V0 = GetMemory().ReadU32(c.S0 + 52);
        c.V1 = 8388608;
        GetMemory().WriteU32(c.S0 + 100, c.A0);
        c.V0 = c.V0 | c.V1;
        if (c.A1 == 0)
        {
            GetMemory().WriteU32(c.S0 + 52, c.V0);
        }
        else
        {
            GetMemory().WriteU32(c.S0 + 52, c.V0);
            c.V0 = 8;
            // Marks every record of the chain with 8 at offset 50.
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                GetMemory().WriteU16(c.A1 + 50, (ushort)c.V0);
                c.A1 = GetMemory().ReadU32(c.A1);
            } while (c.A1 != 0);
        }
        // Entity offset 124 points into a byte stream. Its first two bytes are copied to offsets
        // 128 and 130, and the pointer moves past them, so L27 reads from the byte after them.
        c.A0 = GetMemory().ReadU32(c.S0 + 124);
        c.V0 = GetMemory().ReadU8(c.A0);
        GetMemory().WriteU16(c.S0 + 128, (ushort)c.V0);
        c.V0 = GetMemory().ReadU32(c.S0 + 124);
        c.V1 = GetMemory().ReadU8(c.A0 + 1);
        c.V0 = c.V0 + 2;
        GetMemory().WriteU32(c.S0 + 124, c.V0);
        GetMemory().WriteU16(c.S0 + 130, (ushort)c.V1);
        goto L32;
    // Clears an area with the four 16-bit values 0, 384, 64 and entity offset 130. Then places the
    // chain around the entity position at offsets 2 and 6, using width at 128 and height at 130,
    // and advances the step.
    L25:
        c.A0 = c.SP + 32;
        c.A1 = 0;
        c.A2 = 0;
        c.V0 = 384;
        GetMemory().WriteU16(c.SP + 34, (ushort)c.V0);
        c.V0 = 64;
        GetMemory().WriteU16(c.SP + 32, (ushort)0);
        GetMemory().WriteU16(c.SP + 36, (ushort)c.V0);
        c.V0 = GetMemory().ReadU16(c.S0 + 130);
        c.A3 = 0;
        GetMemory().WriteU16(c.SP + 38, (ushort)c.V0);
        c.RA = 2149315852;
        SoTN_main.ClearImage(c, m);
        c.V1 = GetMemory().ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        if (c.A1 == 0)
        {
            c.A2 = 0;
        }
        else
        {
            c.A2 = 0;
            c.A0 = 128;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // The head record's values at 8 and 10 are offsets 2 and 6 minus half the width
                // and height, and it gets 8 at offset 50. For offset 2 = 128 and width 40, its
                // value at 8 is 108.
                if (c.A2 != 0)
                {
                    c.V0 = 3;
                }
                else
                {
                    c.V0 = 3;
                    c.V0 = 6;
                    GetMemory().WriteU8(c.A1 + 7, (byte)c.V0);
                    c.V0 = 16;
                    GetMemory().WriteU16(c.A1 + 26, (ushort)c.V0);
                    c.V0 = GetMemory().ReadU16(c.S0 + 128);
                    c.V1 = GetMemory().ReadU16(c.S0 + 2);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    GetMemory().WriteU16(c.A1 + 8, (ushort)c.V1);
                    c.V0 = GetMemory().ReadU16(c.S0 + 130);
                    c.V1 = GetMemory().ReadU16(c.S0 + 6);
                    GetMemory().WriteU8(c.A1 + 12, (byte)0);
                    GetMemory().WriteU8(c.A1 + 13, (byte)c.A0);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    GetMemory().WriteU16(c.A1 + 10, (ushort)c.V1);
                    c.V0 = GetMemory().ReadU8(c.S0 + 128);
                    GetMemory().WriteU8(c.A1 + 24, (byte)c.V0);
                    c.V1 = GetMemory().ReadU8(c.S0 + 130);
                    c.V0 = 417;
                    GetMemory().WriteU16(c.A1 + 14, (ushort)c.V0);
                    c.V0 = 509;
                    GetMemory().WriteU16(c.A1 + 38, (ushort)c.V0);
                    c.V0 = 8;
                    GetMemory().WriteU16(c.A1 + 50, (ushort)c.V0);
                    GetMemory().WriteU8(c.A1 + 25, (byte)c.V1);
                    goto L26;
                }
                GetMemory().WriteU8(c.A1 + 7, (byte)c.V0);
                // Later records get values 4 beyond half the width on each side (104 and 152 in
                // that example) and have all twelve bytes cleared. The second record gets 128 in
                // its third bytes and a position half the height plus 4 less than offset 6; the
                // others get their second bytes and half the height plus 4 more.
                c.V1 = GetMemory().ReadU16(c.S0 + 128);
                c.V0 = GetMemory().ReadU16(c.S0 + 2);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 4;
                GetMemory().WriteU16(c.A1 + 32, (ushort)c.V0);
                GetMemory().WriteU16(c.A1 + 8, (ushort)c.V0);
                c.V1 = GetMemory().ReadU16(c.S0 + 128);
                c.V0 = GetMemory().ReadU16(c.S0 + 2);
                GetMemory().WriteU8(c.A1 + 40, (byte)0);
                GetMemory().WriteU8(c.A1 + 28, (byte)0);
                GetMemory().WriteU8(c.A1 + 16, (byte)0);
                GetMemory().WriteU8(c.A1 + 4, (byte)0);
                GetMemory().WriteU8(c.A1 + 41, (byte)0);
                GetMemory().WriteU8(c.A1 + 29, (byte)0);
                GetMemory().WriteU8(c.A1 + 17, (byte)0);
                GetMemory().WriteU8(c.A1 + 5, (byte)0);
                GetMemory().WriteU8(c.A1 + 42, (byte)0);
                GetMemory().WriteU8(c.A1 + 30, (byte)0);
                GetMemory().WriteU8(c.A1 + 18, (byte)0);
                GetMemory().WriteU8(c.A1 + 6, (byte)0);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 4;
                GetMemory().WriteU16(c.A1 + 44, (ushort)c.V0);
                GetMemory().WriteU16(c.A1 + 20, (ushort)c.V0);
                c.V0 = 1;
                if (c.A2 == c.V0)
                {
                    c.V1 = GetMemory().ReadU16(c.S0 + 130);
                    c.V0 = GetMemory().ReadU16(c.S0 + 6);
                    GetMemory().WriteU8(c.A1 + 42, (byte)c.A0);
                    GetMemory().WriteU8(c.A1 + 30, (byte)c.A0);
                    GetMemory().WriteU8(c.A1 + 18, (byte)c.A0);
                    GetMemory().WriteU8(c.A1 + 6, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4;
                }
                else
                {
                    c.V1 = GetMemory().ReadU16(c.S0 + 130);
                    c.V0 = GetMemory().ReadU16(c.S0 + 6);
                    GetMemory().WriteU8(c.A1 + 41, (byte)c.A0);
                    GetMemory().WriteU8(c.A1 + 29, (byte)c.A0);
                    GetMemory().WriteU8(c.A1 + 17, (byte)c.A0);
                    GetMemory().WriteU8(c.A1 + 5, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4;
                }
                GetMemory().WriteU16(c.A1 + 46, (ushort)c.V0);
                GetMemory().WriteU16(c.A1 + 34, (ushort)c.V0);
                GetMemory().WriteU16(c.A1 + 22, (ushort)c.V0);
                GetMemory().WriteU16(c.A1 + 10, (ushort)c.V0);
                // Non-head records get 508 at offset 38 and 17 at offset 50.
                c.V0 = 508;
                GetMemory().WriteU16(c.A1 + 38, (ushort)c.V0);
                c.V0 = 17;
                GetMemory().WriteU16(c.A1 + 50, (ushort)c.V0);
            L26:
                c.A1 = GetMemory().ReadU32(c.A1);
                if (c.A1 == 0) break;
                c.A2 += 1;
            }
            c.A2 += 1;
        }
        // Advances the step through the shared store at L30.
        c.V0 = GetMemory().ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1;
        goto L30;
    // Draws the stream at entity offset 124 into the shared buffer using width at 128 and height
    // at 130, then passes the buffer to LoadTPage.
    L27:
        c.V0 = GetMemory().ReadU16(c.S0 + 128);
        c.V1 = GetMemory().ReadU16(c.S0 + 130);
        // The buffer size is (width / 2) * height bytes; for 64 by 16 that is 512.
        c.V0 = c.V0 >> 1;
        long bufferSize = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)bufferSize;
        c.HI = (uint)(bufferSize >> 32);
        c.S2 = 2148007936;
        c.S2 = c.S2 - 4124;
        // S1 is reused as the write position in the buffer; this block reads the entity only
        // through S0.
        c.S1 = c.S2;
        c.A0 = GetMemory().ReadU32(c.S0 + 124);
        c.A2 = 0;
        c.V0 = c.LO;
        // A size of zero or less skips the clear. Otherwise the size is recomputed on each pass,
        // and exactly that many bytes are zeroed.
        if ((int)c.V0 <= 0)
        {
            GetMemory().WriteU16(c.SP + 40, (ushort)0);
        }
        else
        {
            GetMemory().WriteU16(c.SP + 40, (ushort)0);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                GetMemory().WriteU8(c.S1, (byte)0);
                c.V0 = GetMemory().ReadU16(c.S0 + 128);
                c.V1 = GetMemory().ReadU16(c.S0 + 130);
                c.V0 = c.V0 >> 1;
                long currentSize = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)currentSize;
                c.HI = (uint)(currentSize >> 32);
                c.A2 += 1;
                c.V0 = c.LO;
                c.V0 = (int)c.A2 < (int)c.V0 ? 1u : 0u;
                if (c.V0 == 0) break;
                c.S1 = c.S1 + 1;
            }
            c.S1 = c.S1 + 1;
            c.S1 = c.S2;
        }
        // S3 = 1 is the stream byte that moves drawing to a second line.
        c.S3 = 1;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = GetMemory().ReadU8(c.A0);
            if (c.V0 == 0)
            {
                c.A1 = 0;
                break;
            }
            c.A1 = 0;
            // A byte of 1 restarts drawing at S2 + width * 8, which with width / 2 bytes per row
            // is 16 rows into the buffer, and resets the value at SP+40. A 0 byte ends the text.
            if (c.V0 != c.S3)
            {
                c.A1 = c.SP + 40;
            }
            else
            {
                c.A1 = c.SP + 40;
                c.V0 = GetMemory().ReadU16(c.S0 + 128);
                c.A0 = c.A0 + 1;
                GetMemory().WriteU16(c.SP + 40, (ushort)0);
                c.V0 = c.V0 << 3;
                c.S1 = c.S2 + c.V0;
                continue;
            }
            // Other bytes go to BlitChar_are with the write position in A2 and width / 2 in A3;
            // the returned V0 is the next stream address.
            c.A3 = GetMemory().ReadU16(c.S0 + 128);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 2149316440;
            BlitChar_are(c, m);
            c.A0 = c.V0;
        }
        c.A0 = c.S2;
        // Passes 384, the width and the height as the three stack arguments, then advances the
        // step at L29.
        c.V0 = 384;
        GetMemory().WriteU32(c.SP + 16, c.V0);
        c.V0 = GetMemory().ReadU16(c.S0 + 128);
        c.A2 = 0;
        GetMemory().WriteU32(c.SP + 20, c.V0);
        c.V0 = GetMemory().ReadU16(c.S0 + 130);
        c.A3 = 0;
        GetMemory().WriteU32(c.SP + 24, c.V0);
        c.RA = 2149316488;
        SoTN_main.LoadTPage(c, m);
        goto L29;
    // Counts frame n at entity offset 134 and spreads two records apart by (height + 8) * n / 8,
    // finishing when n reaches 8.
    L28:
        c.V0 = GetMemory().ReadU16(c.S0 + 134);
        c.V1 = GetMemory().ReadU32(c.S0 + 100);
        c.V0 = c.V0 + 1;
        GetMemory().WriteU16(c.S0 + 134, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936;
        c.At += c.V0;
        c.A1 = GetMemory().ReadU32(c.At + 28652);
        if (c.A1 == 0)
        {
            c.A2 = 0;
        }
        else
        {
            c.A2 = 0;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // The record after the head keeps its value at 10, sets 46/34 to 10 plus the
                // spread, and lowers its third bytes by 16. The others set 22/10 to 34 minus the
                // spread and lower their second bytes. For height 16 the spread is 3n, reaching 24
                // at n = 8.
                if (c.A2 == 0)
                {
                    c.V0 = GetMemory().ReadU16(c.S0 + 130);
                    c.V1 = GetMemory().ReadU16(c.S0 + 134);
                    c.V0 = c.V0 + 8;
                    long bottomProduct = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)bottomProduct;
                    c.HI = (uint)(bottomProduct >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        // Adding 7 before the shift makes the division by 8 round toward zero for
                        // negative products.
                        c.V0 = c.V0 + 7;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = GetMemory().ReadU16(c.A1 + 10);
                    c.A0 = GetMemory().ReadU8(c.A1 + 18);
                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.A0 - 16;
                    GetMemory().WriteU16(c.A1 + 46, (ushort)c.V1);
                    GetMemory().WriteU16(c.A1 + 34, (ushort)c.V1);
                    GetMemory().WriteU8(c.A1 + 18, (byte)c.A0);
                    GetMemory().WriteU8(c.A1 + 6, (byte)c.A0);
                }
                else
                {
                    c.V0 = GetMemory().ReadU16(c.S0 + 130);
                    c.V1 = GetMemory().ReadU16(c.S0 + 134);
                    c.V0 = c.V0 + 8;
                    long topProduct = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)topProduct;
                    c.HI = (uint)(topProduct >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 7;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = GetMemory().ReadU16(c.A1 + 34);
                    c.A0 = GetMemory().ReadU8(c.A1 + 41);
                    c.V1 = c.V1 - c.V0;
                    c.A0 = c.A0 - 16;
                    GetMemory().WriteU16(c.A1 + 22, (ushort)c.V1);
                    GetMemory().WriteU16(c.A1 + 10, (ushort)c.V1);
                    GetMemory().WriteU8(c.A1 + 41, (byte)c.A0);
                    GetMemory().WriteU8(c.A1 + 29, (byte)c.A0);
                }
                c.A1 = GetMemory().ReadU32(c.A1);
                if (c.A1 == 0) break;
                c.A2 += 1;
            }
            c.A2 += 1;
        }
        c.V1 = GetMemory().ReadU16(c.S0 + 134);
        c.V0 = 8;
        // Any count other than 8 leaves the step unchanged.
        if (c.V1 != c.V0) goto L32;
    // Clears entity offset 134 and advances the step; L27 also ends here.
    L29:
        c.V0 = GetMemory().ReadU16(c.S0 + 44);
        GetMemory().WriteU16(c.S0 + 134, (ushort)0);
        c.V0 = c.V0 + 1;
    L30:
        GetMemory().WriteU16(c.S0 + 44, (ushort)c.V0);
        goto L32;
    // Clears offset 50 of the head record and counts entity offset 134. The entity is destroyed
    // once the count exceeds offset 48, for example on the 97th frame when offset 48 is 96.
    L31:
        c.V1 = GetMemory().ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936;
        c.At += c.V0;
        // 28702 is 28652 + 50, so this writes offset 50 of the head record.
        GetMemory().WriteU16(c.At + 28702, (ushort)0);
        c.V0 = GetMemory().ReadU16(c.S0 + 134);
        c.V0 = c.V0 + 1;
        GetMemory().WriteU16(c.S0 + 134, (ushort)c.V0);
        c.V1 = GetMemory().ReadU16(c.S0 + 134);
        c.V0 = GetMemory().ReadU16(c.S0 + 48);
        c.V0 = c.V0 < c.V1 ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.A0 = c.S0;
            c.RA = 2149316844;
            DestroyEntity_are(c, m);
        }
    // Restores RA and S0 to S3 from the frame and releases it.
    L32:
        c.RA = GetMemory().ReadU32(c.SP + 72);
        c.S3 = GetMemory().ReadU32(c.SP + 68);
        c.S2 = GetMemory().ReadU32(c.SP + 64);
        c.S1 = GetMemory().ReadU32(c.SP + 60);
        c.S0 = GetMemory().ReadU32(c.SP + 56);
        c.SP += 80;
    }
}
