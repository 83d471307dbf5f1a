/*
 * Entity update routines that work on a shared CpuContext register set and a PSMemory image. The
 * entity's address arrives in A0, and its fields are read and written at fixed byte offsets. Three
 * of the four methods use the halfword at +44 as a step selector. Each method lowers SP to reserve
 * a frame, stores RA and the S registers it uses there, and reloads them at its common exit. Calls
 * pass arguments in A0–A3, with extra ones on the stack, and set RA before calling either a named
 * method or Dispatcher.Call with an address taken from memory; loops call Interrupts.Poll on each
 * pass.
 */
namespace Recompiled;

public static partial class SoTN_rbo5 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityHeartDrop_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory p = (ZalriVel.Runtime.Memory.PSMemory)m;

        // RA is saved at +16 because DestroyEntity_rbo5 and the indirect call overwrite it.
        c.SP = c.SP - 24u;
        c.A2 = c.A0;
        p.WriteU32(c.SP + 16u, c.RA);
        // Both branches leave step < 5 in V0, and the test on the later-steps path reads that
        // value.
        c.V0 = p.ReadU16(c.A2 + 44u);
        if (c.V0 != 0u) {
            c.V0 = c.V0 < 5u ? 1u : 0u;
        } else {
            c.V0 = c.V0 < 5u ? 1u : 0u;
            // The +48 value is copied to +180 because +48 is rewritten below, and later steps
            // still need the original value to find the bit.
            c.V0 = p.ReadU16(c.A2 + 48u);
            c.V1 = (uint)c.V0;
            c.A0 = c.V1 & 65535u;
            // Bit array lookup uses byte index value >> 3 and bit value & 7; for example, value 19
            // tests bit 3 of byte 2.
            c.V0 = c.A0 >> 3;
            p.WriteU16(c.A2 + 180u, ((ushort)(c.V1)));
            c.At = 2147745792u;
            c.At += c.V0;
            c.V0 = p.ReadU8(c.At - 16660u);
            c.V1 = c.V1 & 7u;
            c.V0 = (uint)((int)(c.V0) >> ((int)(c.V1) & 31));
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                c.A0 = c.A2;
                c.RA = 2149303552u;
                // A set bit removes the entity and jumps to L1, which skips the +184 call.
                DestroyEntity_rbo5(c, m);
                goto L1;
            }
            c.At = 2149056512u;
            c.At += c.V0;
            // Reads a halfword table indexed by the value (V0 is value * 2 bytes). Entries below
            // 128 select the first routine address; larger entries select the second and have 128
            // subtracted.
            c.V1 = p.ReadU16(c.At + 1820u);
            c.V0 = c.V1 < 128u ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V0 = 2149318656u;
                c.V0 -= 22744u;
                p.WriteU32(c.A2 + 184u, c.V0);
            } else {
                c.V0 = 2149318656u;
                c.V0 -= 20164u;
                p.WriteU32(c.A2 + 184u, c.V0);
                c.V1 -= 128u;
            }
            c.V0 = 32768u;
            // +48 becomes the adjusted entry plus 0x8000; for example, an entry of 130 gives the
            // second routine and 0x8002.
            c.V0 = c.V1 + c.V0;
            p.WriteU16(c.A2 + 48u, ((ushort)(c.V0)));
            goto L0;
        }
        // Later steps: V1 is the value saved at +180 during step 0, and V0 still holds step < 5.
        c.V1 = p.ReadU16(c.A2 + 180u);
        if (c.V0 != 0u) {
            // A nonzero byte at +72 sets the same bit, so any entity that later starts step 0 with
            // this value is destroyed at once. Step 5 keeps the bit from being set again.
            c.V0 = p.ReadU8(c.A2 + 72u);
            if (c.V0 == 0u) {
                c.A1 = c.V1 >> 3;
            } else {
                c.A1 = c.V1 >> 3;
                c.A0 = c.V1 & 7u;
                c.V0 = 1u;
                c.At = 2147745792u;
                c.At += c.A1;
                c.V1 = p.ReadU8(c.At - 16660u);
                c.V0 = c.V0 << ((int)(c.A0) & 31);
                c.V1 = c.V1 | c.V0;
                c.V0 = 5u;
                c.At = 2147745792u;
                c.At += c.A1;
                p.WriteU8(c.At - 16660u, ((byte)(c.V1)));
                p.WriteU16(c.A2 + 44u, ((ushort)(c.V0)));
            }
        }
        L0:
        c.V0 = p.ReadU32(c.A2 + 184u);
        c.A0 = c.A2;
        c.RA = 2149303728u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        L1:
        c.RA = p.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityMessageBox_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory p = (ZalriVel.Runtime.Memory.PSMemory)m;

        c.SP = c.SP - 80u;
        p.WriteU32(c.SP + 56u, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 72u, c.RA);
        p.WriteU32(c.SP + 68u, c.S3);
        p.WriteU32(c.SP + 64u, c.S2);
        p.WriteU32(c.SP + 60u, c.S1);
        // Steps 5 and above skip straight to the exit at L8.
        c.V1 = p.ReadU16(c.S0 + 44u);
        c.V0 = c.V1 < 5u ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At += c.V0;
            // The step indexes a table of five routine addresses. Addresses that match a known
            // label run inline; any other address goes through Dispatcher.Call, and the method
            // returns right after.
            c.V0 = p.ReadU32(c.At + 11588u);
            switch ((uint)c.V0) {
                case 2149303816u: goto L0;
                case 2149304044u: goto L1;
                case 2149304520u: goto L3;
                case 2149304736u: goto L4;
                case 2149304996u: goto L7;
                default:
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    return;
            }
            L0:
            c.A0 = 2149056512u;
            c.A0 += 964u;
            c.RA = 2149303832u;
            InitializeEntity_rbo5(c, m);
            c.V1 = 65536u;
            c.V0 = p.ReadU32(c.S0 + 52u);
            c.A0 = p.ReadU16(c.S0 + 48u);
            // Sets bit 0x10000 and toggles bit 0x8000000 of the flags word at +52.
            c.V0 = c.V0 | c.V1;
            c.V1 = 134217728u;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0u) {
                p.WriteU32(c.S0 + 52u, c.V0);
            } else {
                p.WriteU32(c.S0 + 52u, c.V0);
                // A zero +48 defaults to 96, which is the count step 4 waits for.
                c.V0 = 96u;
                p.WriteU16(c.S0 + 48u, ((ushort)(c.V0)));
            }
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 2149303896u;
            // Calls the routine whose address is stored at that fixed location, with A0 = 4 and A1
            // = 3, and takes the result as a signed 16-bit index.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.A0 = (uint)((int)(c.V0) >> 16);
            c.V0 = 4294967295u;
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                // A result of -1 writes step 0, so this step runs again on the next call.
                p.WriteU16(c.S0 + 44u, ((ushort)(0u)));
                goto L8;
            }
            // Computes index * 52 as ((i*2+i)*4+i)*4; for example, index 2 gives 104, making A1
            // the address of record 2 in 52-byte records.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 += 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = p.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            // The index is kept at +100 so that steps 1, 3 and 4 can recompute the same record
            // address.
            p.WriteU32(c.S0 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0u) {
                p.WriteU32(c.S0 + 52u, c.V0);
            } else {
                p.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 8u;
                // Sets +50 to 8 on every node, following the next pointer in each node's first
                // word until it is zero.
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    p.WriteU16(c.A1 + 50u, ((ushort)(c.V0)));
                    c.A1 = p.ReadU32(c.A1);
                } while (c.A1 != 0u);
            }
            // The two bytes at the +124 cursor become +128 and +130, and the cursor moves past
            // them to the text. For example, bytes 64 and 16 give a size of 64 by 16.
            c.A0 = p.ReadU32(c.S0 + 124u);
            c.V0 = p.ReadU8(c.A0);
            p.WriteU16(c.S0 + 128u, ((ushort)(c.V0)));
            c.V0 = p.ReadU32(c.S0 + 124u);
            c.V1 = p.ReadU8(c.A0 + 1u);
            c.V0 = c.V0 + 2u;
            p.WriteU32(c.S0 + 124u, c.V0);
            p.WriteU16(c.S0 + 130u, ((ushort)(c.V1)));
            goto L8;
            L1:
            c.A0 = c.SP + 32u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 384u;
            p.WriteU16(c.SP + 34u, ((ushort)(c.V0)));
            c.V0 = 64u;
            p.WriteU16(c.SP + 32u, ((ushort)(0u)));
            p.WriteU16(c.SP + 36u, ((ushort)(c.V0)));
            c.V0 = p.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            p.WriteU16(c.SP + 38u, ((ushort)(c.V0)));
            c.RA = 2149304092u;
            SoTN_main.ClearImage(c, m);
            c.V1 = p.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 += 28652u;
            c.A1 = c.V0 + c.V1;
            // Walks the record's node list; A2 counts nodes from 0 and selects each node's layout.
            if (c.A1 == 0u) {
                c.A2 = 0u;
            } else {
                c.A2 = 0u;
                c.A0 = 128u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.A2 != 0u) {
                        c.V0 = 3u;
                    } else {
                        c.V0 = 3u;
                        // The first node gets byte +7 = 6 and a box centred on +2/+6: left = +2 -
                        // (+128)/2 and top = +6 - (+130)/2. For example, +2 = 128 with width 64
                        // gives 96.
                        c.V0 = 6u;
                        p.WriteU8(c.A1 + 7u, ((byte)(c.V0)));
                        c.V0 = 16u;
                        p.WriteU16(c.A1 + 26u, ((ushort)(c.V0)));
                        c.V0 = p.ReadU16(c.S0 + 128u);
                        c.V1 = p.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        p.WriteU16(c.A1 + 8u, ((ushort)(c.V1)));
                        c.V0 = p.ReadU16(c.S0 + 130u);
                        c.V1 = p.ReadU16(c.S0 + 6u);
                        p.WriteU8(c.A1 + 12u, ((byte)(0u)));
                        p.WriteU8(c.A1 + 13u, ((byte)(c.A0)));
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        p.WriteU16(c.A1 + 10u, ((ushort)(c.V1)));
                        c.V0 = p.ReadU8(c.S0 + 128u);
                        p.WriteU8(c.A1 + 24u, ((byte)(c.V0)));
                        c.V1 = p.ReadU8(c.S0 + 130u);
                        c.V0 = 417u;
                        p.WriteU16(c.A1 + 14u, ((ushort)(c.V0)));
                        c.V0 = 509u;
                        p.WriteU16(c.A1 + 38u, ((ushort)(c.V0)));
                        c.V0 = 8u;
                        p.WriteU16(c.A1 + 50u, ((ushort)(c.V0)));
                        p.WriteU8(c.A1 + 25u, ((byte)(c.V1)));
                        goto L2;
                    }
                    // Other nodes get byte +7 = 3 and four corner entries spaced 12 bytes apart,
                    // with x running from 4 left of the box to 4 right of it; for the numbers
                    // above, that is 92 to 164.
                    p.WriteU8(c.A1 + 7u, ((byte)(c.V0)));
                    c.V1 = p.ReadU16(c.S0 + 128u);
                    c.V0 = p.ReadU16(c.S0 + 2u);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                    p.WriteU16(c.A1 + 32u, ((ushort)(c.V0)));
                    p.WriteU16(c.A1 + 8u, ((ushort)(c.V0)));
                    c.V1 = p.ReadU16(c.S0 + 128u);
                    c.V0 = p.ReadU16(c.S0 + 2u);
                    // All twelve color bytes are zeroed first, and then the branch below sets one
                    // channel of each corner to 128.
                    p.WriteU8(c.A1 + 40u, ((byte)(0u)));
                    p.WriteU8(c.A1 + 28u, ((byte)(0u)));
                    p.WriteU8(c.A1 + 16u, ((byte)(0u)));
                    p.WriteU8(c.A1 + 4u, ((byte)(0u)));
                    p.WriteU8(c.A1 + 41u, ((byte)(0u)));
                    p.WriteU8(c.A1 + 29u, ((byte)(0u)));
                    p.WriteU8(c.A1 + 17u, ((byte)(0u)));
                    p.WriteU8(c.A1 + 5u, ((byte)(0u)));
                    p.WriteU8(c.A1 + 42u, ((byte)(0u)));
                    p.WriteU8(c.A1 + 30u, ((byte)(0u)));
                    p.WriteU8(c.A1 + 18u, ((byte)(0u)));
                    p.WriteU8(c.A1 + 6u, ((byte)(0u)));
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                    p.WriteU16(c.A1 + 44u, ((ushort)(c.V0)));
                    p.WriteU16(c.A1 + 20u, ((ushort)(c.V0)));
                    c.V0 = 1u;
                    // Node 1 is placed 4 above the box top, and later nodes 4 below its bottom.
                    // For example, +6 = 100 with height 16 gives y = 88 and 112.
                    if (c.A2 == c.V0) {
                        c.V1 = p.ReadU16(c.S0 + 130u);
                        c.V0 = p.ReadU16(c.S0 + 6u);
                        p.WriteU8(c.A1 + 42u, ((byte)(c.A0)));
                        p.WriteU8(c.A1 + 30u, ((byte)(c.A0)));
                        p.WriteU8(c.A1 + 18u, ((byte)(c.A0)));
                        p.WriteU8(c.A1 + 6u, ((byte)(c.A0)));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                    } else {
                        c.V1 = p.ReadU16(c.S0 + 130u);
                        c.V0 = p.ReadU16(c.S0 + 6u);
                        p.WriteU8(c.A1 + 41u, ((byte)(c.A0)));
                        p.WriteU8(c.A1 + 29u, ((byte)(c.A0)));
                        p.WriteU8(c.A1 + 17u, ((byte)(c.A0)));
                        p.WriteU8(c.A1 + 5u, ((byte)(c.A0)));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                    }
                    p.WriteU16(c.A1 + 46u, ((ushort)(c.V0)));
                    p.WriteU16(c.A1 + 34u, ((ushort)(c.V0)));
                    p.WriteU16(c.A1 + 22u, ((ushort)(c.V0)));
                    p.WriteU16(c.A1 + 10u, ((ushort)(c.V0)));
                    c.V0 = 508u;
                    p.WriteU16(c.A1 + 38u, ((ushort)(c.V0)));
                    c.V0 = 17u;
                    p.WriteU16(c.A1 + 50u, ((ushort)(c.V0)));
                    L2:
                    c.A1 = p.ReadU32(c.A1);
                    if (c.A1 == 0u) {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // The step is advanced through the shared write at L6.
            c.V0 = p.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            goto L6;
            L3:
            c.V0 = p.ReadU16(c.S0 + 128u);
            c.V1 = p.ReadU16(c.S0 + 130u);
            c.V0 = c.V0 >> 1;
            {
                long ___product = (long)((int)(c.V0)) * (long)(int)(c.V1);
                c.LO = (uint)___product;
                c.HI = (uint)(___product >> 32);
            }
            c.S2 = 2148007936u;
            c.S2 -= 4124u;
            c.S1 = (uint)c.S2;
            c.A0 = p.ReadU32(c.S0 + 124u);
            c.A2 = 0u;
            c.V0 = (uint)c.LO;
            if ((int)(c.V0) <= 0) {
                // SP+40 is the column cursor that is passed to BlitChar_rbo5 by address.
                p.WriteU16(c.SP + 40u, ((ushort)(0u)));
            } else {
                p.WriteU16(c.SP + 40u, ((ushort)(0u)));
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    p.WriteU8(c.S1, ((byte)(0u)));
                    c.V0 = p.ReadU16(c.S0 + 128u);
                    c.V1 = p.ReadU16(c.S0 + 130u);
                    c.V0 = c.V0 >> 1;
                    {
                        long ___product = (long)((int)(c.V0)) * (long)(int)(c.V1);
                        c.LO = (uint)___product;
                        c.HI = (uint)(___product >> 32);
                    }
                    c.A2 = c.A2 + 1u;
                    c.V0 = (uint)c.LO;
                    c.V0 = (int)c.A2 < (int)c.V0 ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                c.S1 = (uint)c.S2;
            }
            c.S3 = 1u;
            // Text bytes are read as follows: 0 ends the text, 1 resets the cursor and sets the
            // destination to S2 + w*8 (16 rows of w/2 bytes from the buffer start, not from the
            // current row), and any other byte is drawn.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = p.ReadU8(c.A0);
                if (c.V0 == 0u) {
                    c.A1 = 0u;
                    break;
                }
                c.A1 = 0u;
                if (c.V0 != c.S3) {
                    c.A1 = c.SP + 40u;
                } else {
                    c.A1 = c.SP + 40u;
                    c.V0 = p.ReadU16(c.S0 + 128u);
                    c.A0 = c.A0 + 1u;
                    p.WriteU16(c.SP + 40u, ((ushort)(0u)));
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                // BlitChar_rbo5 receives the text pointer, cursor address, destination and row
                // length w/2, and returns the next text pointer in V0.
                c.A3 = p.ReadU16(c.S0 + 128u);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 2149304680u;
                BlitChar_rbo5(c, m);
                c.A0 = c.V0;
            }
            // LoadTPage receives the buffer in A0, zeros in A1–A3, and the stack arguments 384, w
            // and h.
            c.A0 = c.S2;
            c.V0 = 384u;
            p.WriteU32(c.SP + 16u, c.V0);
            c.V0 = p.ReadU16(c.S0 + 128u);
            c.A2 = 0u;
            p.WriteU32(c.SP + 20u, c.V0);
            c.V0 = p.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            p.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149304728u;
            SoTN_main.LoadTPage(c, m);
            goto L5;
            L4:
            c.V0 = p.ReadU16(c.S0 + 134u);
            c.V1 = p.ReadU32(c.S0 + 100u);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S0 + 134u, ((ushort)(c.V0)));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At += c.V0;
            c.A1 = p.ReadU32(c.At + 28652u);
            if (c.A1 == 0u) {
                c.A2 = 0u;
            } else {
                c.A2 = 0u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // delta = ((h+8) * counter) / 8, rounded toward zero by the +7 bias; for
                    // example, h = 16 and counter 3 give 9. The first node moves its lower corners
                    // down by delta, and the others move their upper corners up.
                    if (c.A2 == 0u) {
                        c.V0 = p.ReadU16(c.S0 + 130u);
                        c.V1 = p.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        {
                            long ___product = (long)((int)(c.V0)) * (long)(int)(c.V1);
                            c.LO = (uint)___product;
                            c.HI = (uint)(___product >> 32);
                        }
                        c.V0 = (uint)c.LO;
                        if ((int)(c.V0) < 0) {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = p.ReadU16(c.A1 + 10u);
                        c.A0 = p.ReadU8(c.A1 + 18u);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 16u;
                        p.WriteU16(c.A1 + 46u, ((ushort)(c.V1)));
                        p.WriteU16(c.A1 + 34u, ((ushort)(c.V1)));
                        // Each call lowers these bytes by 16, taking 128 to 0 by the eighth call.
                        p.WriteU8(c.A1 + 18u, ((byte)(c.A0)));
                        p.WriteU8(c.A1 + 6u, ((byte)(c.A0)));
                    } else {
                        c.V0 = p.ReadU16(c.S0 + 130u);
                        c.V1 = p.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        {
                            long ___product = (long)((int)(c.V0)) * (long)(int)(c.V1);
                            c.LO = (uint)___product;
                            c.HI = (uint)(___product >> 32);
                        }
                        c.V0 = (uint)c.LO;
                        if ((int)(c.V0) < 0) {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = p.ReadU16(c.A1 + 34u);
                        c.A0 = p.ReadU8(c.A1 + 41u);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 16u;
                        p.WriteU16(c.A1 + 22u, ((ushort)(c.V1)));
                        p.WriteU16(c.A1 + 10u, ((ushort)(c.V1)));
                        p.WriteU8(c.A1 + 41u, ((byte)(c.A0)));
                        p.WriteU8(c.A1 + 29u, ((byte)(c.A0)));
                    }
                    c.A1 = p.ReadU32(c.A1);
                    if (c.A1 == 0u) {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // When the counter reaches 8, L5 resets it and advances the step; before that, the
            // method returns.
            c.V1 = p.ReadU16(c.S0 + 134u);
            c.V0 = 8u;
            if (c.V1 != c.V0) {
                goto L8;
            }
            L5:
            c.V0 = p.ReadU16(c.S0 + 44u);
            p.WriteU16(c.S0 + 134u, ((ushort)(0u)));
            c.V0 = c.V0 + 1u;
            L6:
            p.WriteU16(c.S0 + 44u, ((ushort)(c.V0)));
            goto L8;
            L7:
            c.V1 = p.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At += c.V0;
            // Offset 28702 is 28652 + 50, so this clears the +50 halfword of the indexed record.
            p.WriteU16(c.At + 28702u, ((ushort)(0u)));
            c.V0 = p.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S0 + 134u, ((ushort)(c.V0)));
            c.V1 = p.ReadU16(c.S0 + 134u);
            c.V0 = p.ReadU16(c.S0 + 48u);
            // The entity is destroyed once the counter exceeds +48; with the default of 96, that
            // happens on the 97th call of this step.
            c.V0 = c.V0 < c.V1 ? 1u : 0u;
            if (c.V0 != 0u) {
                c.A0 = c.S0;
                c.RA = 2149305084u;
                DestroyEntity_rbo5(c, m);
            }
        }
        L8:
        c.RA = p.ReadU32(c.SP + 72u);
        c.S3 = p.ReadU32(c.SP + 68u);
        c.S2 = p.ReadU32(c.SP + 64u);
        c.S1 = p.ReadU32(c.SP + 60u);
        c.S0 = p.ReadU32(c.SP + 56u);
        c.SP = c.SP + 80u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CheckColliderOffsets_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory p = (ZalriVel.Runtime.Memory.PSMemory)m;

        c.SP = c.SP - 88u;
        p.WriteU32(c.SP + 72u, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 76u, c.S1);
        c.S1 = 0u;
        p.WriteU32(c.SP + 80u, c.S2);
        c.S2 = c.A1;
        c.V0 = 255u;
        p.WriteU32(c.SP + 84u, c.RA);
        goto L2;
        L0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // V0 holds the low byte of A1: a nonzero value adds the first offset to the structure's +2
        // value, and zero subtracts it.
        if (c.V0 == 0u) {
            c.S1 = c.S1 << 1;
        } else {
            c.S1 = c.S1 << 1;
            c.V0 = 2147942400u;
            c.V0 = p.ReadU32(c.V0 - 15432u);
            c.V0 = p.ReadU16(c.V0 + 2u);
            c.S0 = c.S0 + 2u;
            c.V0 = c.V0 + c.A0;
            goto L1;
        }
        c.V0 = 2147942400u;
        c.V0 = p.ReadU32(c.V0 - 15432u);
        c.V1 = p.ReadU16(c.S0);
        c.V0 = p.ReadU16(c.V0 + 2u);
        c.S0 = c.S0 + 2u;
        c.V0 = c.V0 - c.V1;
        L1:
        c.A0 = c.V0;
        // x is sign-extended from 16 bits before the call.
        c.A0 <<= 16;
        c.A0 = (uint)((int)(c.A0) >> 16);
        c.V0 = 2147942400u;
        c.V0 = p.ReadU32(c.V0 - 15432u);
        c.A2 = c.SP + 16u;
        c.A1 = p.ReadU16(c.V0 + 6u);
        c.V0 = p.ReadU16(c.S0);
        c.A3 = 0u;
        // y is the structure's +6 value plus the second halfword, also sign-extended.
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 << 16;
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 14404u);
        c.A1 = (uint)((int)(c.A1) >> 16);
        c.RA = 2149305280u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = p.ReadU32(c.SP + 16u);
        // Bit 0 of the first word the routine wrote to SP+16 decides the new low bit of S1.
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) {
            c.S0 = c.S0 + 2u;
        } else {
            c.S0 = c.S0 + 2u;
            c.S1 = c.S1 | 1u;
        }
        c.V0 = 255u;
        L2:
        c.V1 = (uint)(short)(p.ReadU16(c.S0));
        c.A0 = p.ReadU16(c.S0);
        if (c.V1 != c.V0) {
            c.V0 = c.S2 & 255u;
            goto L0;
        }
        c.V0 = c.S2 & 255u;
        c.V0 = c.S1 & 255u;
        c.RA = p.ReadU32(c.SP + 84u);
        c.S2 = p.ReadU32(c.SP + 80u);
        c.S1 = p.ReadU32(c.SP + 76u);
        c.S0 = p.ReadU32(c.SP + 72u);
        c.SP = c.SP + 88u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityUnkId13_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory p = (ZalriVel.Runtime.Memory.PSMemory)m;

        c.SP = c.SP - 32u;
        p.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 24u, c.RA);
        p.WriteU32(c.SP + 20u, c.S1);
        c.V1 = p.ReadU16(c.S0 + 44u);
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
        c.A0 += 1012u;
        c.RA = 2149305424u;
        InitializeEntity_rbo5(c, m);
        c.V0 = p.ReadU32(c.S0 + 128u);
        c.V0 = p.ReadU16(c.V0 + 38u);
        p.WriteU16(c.S0 + 140u, ((ushort)(c.V0)));
        L0:
        c.V0 = p.ReadU8(c.S0 + 124u);
        c.V1 = c.V0 + 1u;
        // Old timer values 0–4 are just incremented; at 5 a spawn is attempted and the timer
        // resets, so there is one attempt per six calls.
        c.V0 = c.V0 < 5u ? 1u : 0u;
        if (c.V0 != 0u) {
            p.WriteU8(c.S0 + 124u, ((byte)(c.V1)));
        } else {
            p.WriteU8(c.S0 + 124u, ((byte)(c.V1)));
            c.A0 = 2148007936u;
            c.A0 -= 10152u;
            // AllocEntity_rbo5 searches the range from A0 to A0 + 6016.
            c.A1 = c.A0 + 6016u;
            c.RA = 2149305484u;
            AllocEntity_rbo5(c, m);
            c.S1 = (uint)c.V0;
            // When no entity is returned, the spawn is skipped, but the timer is still reset to 0.
            if (c.S1 == 0u) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149305508u;
                // The new entity is built with CreateEntityFromEntity_rbo5(2, this, new), then
                // gets +38 = 2, a fixed routine address at +40, and this entity's +48 value.
                CreateEntityFromEntity_rbo5(c, m);
                c.V0 = 2u;
                p.WriteU16(c.S1 + 38u, ((ushort)(c.V0)));
                c.V0 = 2149318656u;
                c.V0 -= 20580u;
                p.WriteU32(c.S1 + 40u, c.V0);
                c.V0 = p.ReadU16(c.S0 + 48u);
                p.WriteU16(c.S1 + 48u, ((ushort)(c.V0)));
            }
            p.WriteU8(c.S0 + 124u, ((byte)(0u)));
        }
        // Re-reads the pointer at +128 each time, so the copy follows whatever entity it currently
        // points to.
        c.V0 = p.ReadU32(c.S0 + 128u);
        c.V1 = p.ReadU32(c.S0 + 128u);
        c.V0 = p.ReadU16(c.V0 + 2u);
        p.WriteU16(c.S0 + 2u, ((ushort)(c.V0)));
        c.V0 = p.ReadU16(c.V1 + 6u);
        c.V1 = p.ReadU32(c.S0 + 128u);
        p.WriteU16(c.S0 + 6u, ((ushort)(c.V0)));
        c.V1 = p.ReadU16(c.V1 + 38u);
        c.V0 = p.ReadU16(c.S0 + 140u);
        // A changed +38 value on that entity ends this entity through DestroyEntity_rbo5.
        if (c.V1 != c.V0) {
            c.A0 = c.S0;
            c.RA = 2149305604u;
            DestroyEntity_rbo5(c, m);
        }
        L1:
        c.RA = p.ReadU32(c.SP + 24u);
        c.S1 = p.ReadU32(c.SP + 20u);
        c.S0 = p.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
