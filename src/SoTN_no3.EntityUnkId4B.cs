/*
 * Four routines work on a CPU context and a memory image, taking arguments in A0 to A3, and each
 * saves and restores any callee-saved registers it uses in a stack frame. Two entity routines set
 * up a slot on the call where its halfword at +44 is zero, then update it on later calls. One
 * copies fields from memory before the entity and picks a table row. The other advances a field
 * and destroys the slot when a dispatched check returns zero. A text routine decodes a byte string
 * into a stack buffer and fills a chain of 52-byte records, and a leaf routine maps a coordinate
 * through a 16-byte table row into a range-checked result in V0.
 */
namespace Recompiled;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

public static partial class SoTN_no3
{
    /// <summary>
    /// Keeps the entity address from A0 in S0 for the whole call. S0 and RA are saved at SP+16 and
    /// SP+20 in a 24-byte frame and restored at the end, so the caller's S0 survives the nested
    /// InitializeEntity_no3 call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityUnkId4B(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.SP = c.SP - 24u;
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 20u, c.RA);
        // A zero halfword at +44 marks a slot not yet set up. It is initialized from the data at
        // the address built in A0, then +86 is cleared and +62 set to 32767; later calls skip this
        // block.
        c.V0 = ps.ReadU16(c.S0 + 44u);
        if (c.V0 == 0)
        {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2972u;
            c.RA = 2149385428u;
            InitializeEntity_no3(c, m);
            c.V0 = 32767;
            ps.WriteU16(c.S0 + 86u, (ushort)0);
            ps.WriteU16(c.S0 + 62u, (ushort)(c.V0));
        }
        // Every call copies three halfwords from memory before the entity, at offsets -182, -186
        // and -168, into +6, +2 and +20. The halfword at -102 is read as a selector.
        c.V1 = ps.ReadU16(c.S0 - 182u);
        c.A1 = ps.ReadU16(c.S0 - 102u);
        c.V0 = ps.ReadU16(c.S0 - 186u);
        c.A0 = ps.ReadU16(c.S0 - 168u);
        ps.WriteU16(c.S0 + 6u, (ushort)(c.V1));
        c.V1 = c.A1 & 65535u;
        ps.WriteU16(c.S0 + 2u, (ushort)(c.V0));
        ps.WriteU16(c.S0 + 20u, (ushort)(c.A0));
        // A selector of zero leaves the fields at +16, +18, +70 and +71 untouched.
        if (c.V1 != 0)
        {
            // With +48 nonzero, the selector is rebased by range: 109 and up subtracts 108, 82 to
            // 108 subtracts 62, 76 to 81 subtracts 59, 63 to 75 subtracts 56, 51 to 62 subtracts
            // 50, and lower values subtract 49. For example, 110 becomes row 2, which is byte
            // offset 32 into the table at base+14012.
            c.V0 = ps.ReadU16(c.S0 + 48u);
            if (c.V0 != 0)
            {
                c.V0 = (uint)((c.V1 < 109) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.A1 = c.A1 - 108;
                }
                else
                {
                    c.V0 = (uint)((c.V1 < 82) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.A1 = c.A1 - 62;
                    }
                    else
                    {
                        c.V0 = (uint)((c.V1 < 76) ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.A1 = c.A1 - 59;
                        }
                        else
                        {
                            c.V0 = (uint)((c.V1 < 63) ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.A1 = c.A1 - 56;
                            }
                            else
                            {
                                c.V0 = (uint)((c.V1 < 51) ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.A1 = c.A1 - 50;
                                }
                                else
                                {
                                    c.A1 = c.A1 - 49;
                                }
                            }
                        }
                    }
                }
                c.V0 = c.A1 & 65535;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 14012u;
                c.V0 <<= 4;
            }
            else
            {
                // With +48 zero, the halfword at -140 picks the rule. When it is zero, selectors
                // of 96 or more subtract 48 and smaller ones subtract 1, so 100 gives row 52.
                // Otherwise 57 is subtracted, except that selectors below 57 all map to row 13.
                c.V0 = ps.ReadU16(c.S0 - 140u);
                if (c.V0 == 0)
                {
                    c.V0 = (uint)((c.V1 < 96) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.A1 = c.A1 - 48;
                    }
                    else
                    {
                        c.A1 = c.A1 - 1;
                    }
                }
                else
                {
                    c.V0 = (uint)((c.V1 < 86) ? 1 : 0);
                    // The subtraction happens before the range tests and is only replaced when the
                    // selector is under 57, so every selector of 57 or more, including 86 and
                    // above, keeps selector minus 57.
                    c.A1 = c.A1 - 57;
                    if (c.V0 != 0)
                    {
                        c.V0 = (uint)((c.V1 < 57) ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.A1 = 13;
                        }
                    }
                }
                // Rows are 16 bytes: the masked row number shifted left by 4 is the byte offset
                // added to the second table's base.
                c.V0 = c.A1 & 65535;
                c.V0 <<= 4;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 13036u;
            }
            // Both branches meet here with V0 as the row offset and V1 as the table base. The
            // row's halfwords at +8 and +10 go to entity +16 and +18, and its bytes at +12 and +14
            // go to +70 and +71.
            c.V1 = c.V0 + c.V1;
            c.V1 = c.V1 + 8u;
            c.V0 = ps.ReadU16(c.V1);
            c.V1 = c.V1 + 2u;
            ps.WriteU16(c.S0 + 16u, (ushort)(c.V0));
            c.V0 = ps.ReadU16(c.V1);
            c.V1 = c.V1 + 2u;
            ps.WriteU16(c.S0 + 18u, (ushort)(c.V0));
            c.V0 = ps.ReadU8(c.V1);
            ps.WriteU8(c.S0 + 70u, (byte)(c.V0));
            c.V0 = ps.ReadU8(c.V1 + 2u);
            ps.WriteU8(c.S0 + 71u, (byte)(c.V0));
        }
        c.RA = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }
    /// <summary>
    /// Holds the entity from A0 in S0 across both paths. A1 is also set to the entity, so the
    /// routine reached through Dispatcher.Call receives it as its second argument.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityWargExplosionPuffTransparent(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.SP = c.SP - 24u;
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 20u, c.RA);
        c.V0 = ps.ReadU16(c.S0 + 44u);
        c.A1 = c.S0;
        // First call (+44 zero): the slot is initialized from the data at base+2756, then given
        // fixed values. These are halfwords 14 at +84, 121 at +90 and 208 at +22, bytes 48 and 8
        // at +24 and +25, byte 96 at +108, and zero at +80 and +82.
        if (c.V0 == 0)
        {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2756u;
            c.RA = 2149385812u;
            InitializeEntity_no3(c, m);
            // +48 is read right after initialization. Its high byte, when nonzero, becomes the
            // halfword at +36; for example, 0x0300 stores 3.
            c.V1 = ps.ReadU16(c.S0 + 48u);
            c.V0 = 14;
            ps.WriteU16(c.S0 + 84u, (ushort)(c.V0));
            c.V0 = 121;
            ps.WriteU16(c.S0 + 90u, (ushort)(c.V0));
            c.V0 = 208;
            ps.WriteU16(c.S0 + 22u, (ushort)(c.V0));
            c.V0 = 48;
            ps.WriteU8(c.S0 + 24u, (byte)(c.V0));
            c.V0 = 8;
            ps.WriteU8(c.S0 + 25u, (byte)(c.V0));
            c.V0 = 96;
            ps.WriteU16(c.S0 + 80u, (ushort)0);
            ps.WriteU16(c.S0 + 82u, (ushort)0);
            ps.WriteU8(c.S0 + 108u, (byte)(c.V0));
            c.V0 = c.V1 & 65280;
            // Adding 0xFFFF0000 to the 32-bit word at +12 wraps around to subtracting 65536 from
            // it.
            c.V1 = 4294901760u;
            if (c.V0 != 0)
            {
                c.V0 >>= 8;
                ps.WriteU16(c.S0 + 36u, (ushort)(c.V0));
            }
            c.V0 = ps.ReadU32(c.S0 + 12u);
            c.V0 = c.V0 + c.V1;
            ps.WriteU32(c.S0 + 12u, c.V0);
        }
        else
        {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 14396u;
            // On each later call, the word at +12 is added to the word at +4. Then the routine at
            // 0x801C4D94 runs with A0 pointing at base+14396, and a zero result in V0 sends this
            // entity to DestroyEntity_no3.
            c.V0 = ps.ReadU32(c.S0 + 4u);
            c.V1 = ps.ReadU32(c.S0 + 12u);
            c.V0 = c.V0 + c.V1;
            ps.WriteU32(c.S0 + 4u, c.V0);
            c.RA = 2149385944u;
            Dispatcher.Call(c, m, 0x801C4D94u);
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 2149385960u;
                DestroyEntity_no3(c, m);
            }
        }
        c.RA = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }
    /// <summary>
    /// A0 points at the encoded string, and the low byte of A1 chooses left placement (nonzero) or
    /// right placement (zero). The 96-byte frame holds a 64-byte character buffer at SP+16 and the
    /// saved S0, S1 and RA at SP+80, +84 and +88.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BottomCornerText_no3(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.SP = c.SP - 96u;
        ps.WriteU32(c.SP + 84u, c.S1);
        c.S1 = c.A1;
        c.A1 = c.SP + 16u;
        ps.WriteU32(c.SP + 80u, c.S0);
        c.S0 = 0;
        // S0 accumulates the text width in pixels, and T5 counts nonzero characters.
        c.T5 = 0;
        c.V0 = 63;
        ps.WriteU32(c.SP + 88u, c.RA);
        // Clears the buffer. V0 counts down from 63 and the loop stops once it goes negative,
        // after 64 stores.
        while (true)
        {
            Interrupts.Poll(c, m);
            ps.WriteU8(c.A1, (byte)0);
            c.V0 = c.V0 - 1u;
            if ((int)(c.V0) < 0) break;
            c.A1 = c.A1 + 1u;
        }
        // This increment is overwritten at once, because A1 is reset to the buffer start for the
        // decode loop.
        c.A1 = c.A1 + 1u;
        c.A1 = c.SP + 16u;
        c.V0 = 255;
        // A 255 byte means the byte after it is taken literally, and the pair 255, 0 ends the
        // string. Each stored nonzero byte adds 8 to the width and 1 to the count, and each stored
        // zero adds 4. For example, 0x41, 0x00, 0x42, 255, 0 gives width 20 and count 2.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = ps.ReadU8(c.A0);
            c.A0 = c.A0 + 1u;
            if (c.V1 == c.V0)
            {
                c.V1 = ps.ReadU8(c.A0);
                c.A0 = c.A0 + 1u;
                if (c.V1 == 0) break;
            }
            ps.WriteU8(c.A1, (byte)(c.V1));
            c.A1 = c.A1 + 1u;
            if (c.V1 != 0)
            {
                c.T5 = c.T5 + 1u;
                c.S0 = c.S0 + 8u;
            }
            else
            {
                c.S0 = c.S0 + 4u;
            }
        }
        // The routine whose address is read from 2147745792-14408 is called with A0 = 6 and A1 =
        // count+4. That matches four fixed records plus one per nonzero character, which the code
        // below walks through the link word at offset 0 of each record.
        c.A1 = c.T5 & 65535;
        c.A0 = 6;
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32(c.V0 - 14408u);
        c.A1 = c.A1 + 4;
        c.RA = 2149386132u;
        Dispatcher.Call(c, m, c.V0);
        // The result is sign-extended from 16 bits and stored at 2148073472+29716 in every case. A
        // value of -1 skips all record setup.
        c.V0 <<= 16;
        c.V1 = (uint)((int)(c.V0) >> 16);
        c.V0 = 0xFFFFFFFFu;
        c.At = 2148073472u;
        ps.WriteU32(c.At + 29716u, c.V1);
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 << 1;
        }
        else
        {
            // Multiplies the index by 52 using shifts and adds: 2i+i is 3i, shifted to 12i, plus i
            // is 13i, shifted to 52i. Index 2 therefore lands at base+104.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 <<= 2;
            c.V0 = c.V0 + c.V1;
            c.V0 <<= 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.T4 = c.V0 + c.V1;
            // The first record gets 3 at +7, and its four three-byte groups at +4, +16, +28 and
            // +40 are cleared. The flag then sets the third byte of the first two groups to 175,
            // or, when zero, their second byte to 95.
            c.V0 = 3;
            ps.WriteU8(c.T4 + 7u, (byte)(c.V0));
            c.V0 = c.S1 & 255;
            ps.WriteU8(c.T4 + 40u, (byte)0);
            ps.WriteU8(c.T4 + 28u, (byte)0);
            ps.WriteU8(c.T4 + 16u, (byte)0);
            ps.WriteU8(c.T4 + 4u, (byte)0);
            ps.WriteU8(c.T4 + 41u, (byte)0);
            ps.WriteU8(c.T4 + 29u, (byte)0);
            ps.WriteU8(c.T4 + 17u, (byte)0);
            ps.WriteU8(c.T4 + 5u, (byte)0);
            ps.WriteU8(c.T4 + 42u, (byte)0);
            ps.WriteU8(c.T4 + 30u, (byte)0);
            ps.WriteU8(c.T4 + 18u, (byte)0);
            ps.WriteU8(c.T4 + 6u, (byte)0);
            if (c.V0 != 0)
            {
                c.V0 = 175;
                ps.WriteU8(c.T4 + 18u, (byte)(c.V0));
                ps.WriteU8(c.T4 + 6u, (byte)(c.V0));
            }
            else
            {
                c.V0 = 95;
                ps.WriteU8(c.T4 + 17u, (byte)(c.V0));
                ps.WriteU8(c.T4 + 5u, (byte)(c.V0));
            }
            // With the flag set, the text starts at x=7 and the width grows by 4. With it clear,
            // the text starts at 212 minus the width so it ends at x=212; for width 16, T5=196 and
            // the right edge V1=212.
            c.V0 = c.S1 & 255;
            c.T5 = 7;
            if (c.V0 != 0)
            {
                c.S0 = c.S0 + 4u;
            }
            else
            {
                c.V0 = 212;
                c.T5 = c.V0 - c.S0;
            }
            // V1 is the right edge; T2 and T3 are the inner edges used by the fourth record.
            c.V1 = c.T5 + c.S0;
            c.V0 = c.V1 + 32u;
            c.T2 = c.T5 + 10u;
            c.T3 = c.V1 + 24u;
            // The first record spans x from T5 to right edge+32 and y from 208 to 223.
            ps.WriteU16(c.T4 + 44u, (ushort)(c.V0));
            ps.WriteU16(c.T4 + 20u, (ushort)(c.V0));
            c.V0 = 208;
            ps.WriteU16(c.T4 + 22u, (ushort)(c.V0));
            ps.WriteU16(c.T4 + 10u, (ushort)(c.V0));
            c.V0 = 223;
            ps.WriteU16(c.T4 + 46u, (ushort)(c.V0));
            ps.WriteU16(c.T4 + 34u, (ushort)(c.V0));
            c.V0 = 494;
            ps.WriteU16(c.T4 + 38u, (ushort)(c.V0));
            c.V0 = 17;
            c.A1 = 31;
            ps.WriteU16(c.T4 + 50u, (ushort)(c.V0));
            c.V0 = c.T5 - 6u;
            c.A0 = 407;
            c.T1 = 203;
            c.T0 = 16;
            c.A2 = 24;
            c.A3 = 495;
            // T5 is stored into the first record before it advances by 16, so glyphs start 16
            // pixels right of the left edge.
            ps.WriteU16(c.T4 + 32u, (ushort)(c.T5));
            ps.WriteU16(c.T4 + 8u, (ushort)(c.T5));
            c.T5 = c.T5 + 16u;
            // Each read of offset 0 follows the link to the next record. The second and third
            // records share y 203, values 407 and 31 at +14 and +26, and bytes 16 and 24 at +24
            // and +25. They are placed at left edge-6 and right edge+22, with 128 and 168 at +12.
            c.T4 = ps.ReadU32(c.T4);
            c.V1 = c.V1 + 22u;
            ps.WriteU16(c.T4 + 8u, (ushort)(c.V0));
            c.V0 = 128;
            ps.WriteU16(c.T4 + 26u, (ushort)(c.A1));
            ps.WriteU16(c.T4 + 14u, (ushort)(c.A0));
            ps.WriteU16(c.T4 + 10u, (ushort)(c.T1));
            ps.WriteU8(c.T4 + 12u, (byte)(c.V0));
            ps.WriteU8(c.T4 + 13u, (byte)0);
            ps.WriteU8(c.T4 + 24u, (byte)(c.T0));
            ps.WriteU8(c.T4 + 25u, (byte)(c.A2));
            ps.WriteU16(c.T4 + 38u, (ushort)(c.A3));
            ps.WriteU16(c.T4 + 50u, (ushort)0);
            c.T4 = ps.ReadU32(c.T4);
            c.V0 = 168;
            ps.WriteU16(c.T4 + 26u, (ushort)(c.A1));
            ps.WriteU16(c.T4 + 14u, (ushort)(c.A0));
            ps.WriteU16(c.T4 + 8u, (ushort)(c.V1));
            ps.WriteU16(c.T4 + 10u, (ushort)(c.T1));
            ps.WriteU8(c.T4 + 12u, (byte)(c.V0));
            ps.WriteU8(c.T4 + 13u, (byte)0);
            ps.WriteU8(c.T4 + 24u, (byte)(c.T0));
            ps.WriteU8(c.T4 + 25u, (byte)(c.A2));
            ps.WriteU16(c.T4 + 38u, (ushort)(c.A3));
            ps.WriteU16(c.T4 + 50u, (ushort)0);
            // The fourth record gets 4 at +7 and spans x from T2 to T3 and y from 205 to 225.
            c.T4 = ps.ReadU32(c.T4);
            c.V0 = 4;
            ps.WriteU8(c.T4 + 7u, (byte)(c.V0));
            c.V0 = 205;
            ps.WriteU16(c.T4 + 22u, (ushort)(c.V0));
            ps.WriteU16(c.T4 + 10u, (ushort)(c.V0));
            c.V0 = 225;
            ps.WriteU16(c.T4 + 46u, (ushort)(c.V0));
            ps.WriteU16(c.T4 + 34u, (ushort)(c.V0));
            c.V0 = 152;
            ps.WriteU8(c.T4 + 36u, (byte)(c.V0));
            ps.WriteU8(c.T4 + 12u, (byte)(c.V0));
            c.V0 = 156;
            ps.WriteU8(c.T4 + 48u, (byte)(c.V0));
            ps.WriteU8(c.T4 + 24u, (byte)(c.V0));
            c.V0 = 2;
            ps.WriteU8(c.T4 + 25u, (byte)(c.V0));
            ps.WriteU8(c.T4 + 13u, (byte)(c.V0));
            c.V0 = 22;
            ps.WriteU16(c.T4 + 26u, (ushort)(c.A1));
            ps.WriteU16(c.T4 + 14u, (ushort)(c.A0));
            ps.WriteU16(c.T4 + 32u, (ushort)(c.T2));
            ps.WriteU16(c.T4 + 8u, (ushort)(c.T2));
            ps.WriteU16(c.T4 + 44u, (ushort)(c.T3));
            ps.WriteU16(c.T4 + 20u, (ushort)(c.T3));
            ps.WriteU8(c.T4 + 49u, (byte)(c.V0));
            ps.WriteU8(c.T4 + 37u, (byte)(c.V0));
            ps.WriteU16(c.T4 + 38u, (ushort)(c.A3));
            ps.WriteU16(c.T4 + 50u, (ushort)0);
            c.T4 = ps.ReadU32(c.T4);
            // Fills one record per nonzero buffer byte. The byte's low nibble times 8 goes to +12
            // and its high nibble times 8 to +13 (0x23 gives 24 and 16), with 8 at +24 and +25, y
            // 212 and x at T5, which then advances by 8. A zero byte uses no record and advances x
            // by 4, matching the decode loop. The loop ends when a link reads zero.
            c.A1 = c.SP + 16u;
            if (c.T4 != 0)
            {
                c.T1 = 30;
                c.T0 = 406;
                c.A0 = 8;
                c.A3 = 496;
                c.A2 = 212;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V1 = ps.ReadU8(c.A1);
                    c.A1 = c.A1 + 1u;
                    if (c.V1 == 0)
                    {
                        c.T5 = c.T5 + 4u;
                    }
                    else
                    {
                        ps.WriteU16(c.T4 + 8u, (ushort)(c.T5));
                        c.V0 = c.V1 & 15;
                        c.V0 <<= 3;
                        ps.WriteU8(c.T4 + 12u, (byte)(c.V0));
                        c.V0 = c.V1 & 240;
                        c.V0 >>= 1;
                        ps.WriteU16(c.T4 + 26u, (ushort)(c.T1));
                        ps.WriteU16(c.T4 + 14u, (ushort)(c.T0));
                        ps.WriteU8(c.T4 + 13u, (byte)(c.V0));
                        ps.WriteU8(c.T4 + 25u, (byte)(c.A0));
                        ps.WriteU8(c.T4 + 24u, (byte)(c.A0));
                        ps.WriteU16(c.T4 + 38u, (ushort)(c.A3));
                        ps.WriteU16(c.T4 + 50u, (ushort)0);
                        ps.WriteU16(c.T4 + 10u, (ushort)(c.A2));
                        c.T4 = ps.ReadU32(c.T4);
                        c.T5 = c.T5 + 8u;
                    }
                } while (c.T4 != 0);
            }
            // 304 is stored at 2148073472+29712 only when records were obtained.
            c.V0 = 304;
            c.At = 2148073472u;
            ps.WriteU32(c.At + 29712u, c.V0);
        }
        c.RA = ps.ReadU32(c.SP + 88u);
        c.S1 = ps.ReadU32(c.SP + 84u);
        c.S0 = ps.ReadU32(c.SP + 80u);
        c.SP = c.SP + 96u;
        return;
    }
    /// <summary>
    /// Leaf routine with no stack frame. A0 is a signed 16-bit row index, A1 and A2 are
    /// coordinates, and A3 points at room for two halfwords. V0 returns a 16-bit value, or 0 when a
    /// check fails.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C4144_no3(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        // Shifting left 16 and then arithmetically right 12 sign-extends the low halfword and
        // multiplies it by 16. That gives the row's byte offset in the table at base+5036, so row
        // 1 is at +16.
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)(c.A0) >> 12);
        c.V0 = 2149056512u;
        c.V0 = c.V0 + 5036u;
        c.A0 = c.A0 + c.V0;
        c.V0 = ps.ReadU16(c.A0);
        c.A0 = c.A0 + 2u;
        // A1 becomes the coordinate minus the row's first halfword. A negative result, read as
        // signed 16 bits, returns 0 with nothing written.
        c.A1 = c.A1 - c.V0;
        c.V0 = c.A1 << 16;
        c.V1 = (uint)((int)(c.V0) >> 16);
        c.T0 = c.A1;
        if ((int)(c.V1) >= 0)
        {
            // The offset is stored at A3 first. The row's second halfword minus the offset is the
            // remaining span; only a positive span is stored at A3+2 and lets the checks continue.
            ps.WriteU16(c.A3, (ushort)(c.T0));
            c.A3 = c.A3 + 2u;
            c.V0 = ps.ReadU16(c.A0);
            c.V0 = c.V0 - c.A1;
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            c.A0 = c.A0 + 2u;
            if ((int)(c.V0) > 0)
            {
                ps.WriteU16(c.A3, (ushort)(c.A1));
                // The row's third halfword indexes a signed halfword table at base+14424. A
                // nonzero entry divides the offset by it, truncating toward zero, while a zero
                // entry gives quotient 0 and skips the division.
                c.V0 = (uint)((short)ps.ReadU16(c.A0));
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = (uint)((short)ps.ReadU16(c.At + 14424u));
                c.A0 = c.A0 + 2u;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0x80000000u && c.V0 == 0xFFFFFFFFu)
                    {
                        c.LO = 0x80000000u;
                        c.HI = 0;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V1 / (int)c.V0);
                        c.HI = (uint)((int)c.V1 % (int)c.V0);
                    }
                    c.At = 0x80000000u;
                    if (c.V0 == 0xFFFFFFFFu && c.V1 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                    c.V0 = c.LO;
                    c.A1 = c.V0;
                }
                else
                {
                    c.A1 = 0;
                }
                // The limit is the row's fourth halfword minus the quotient. A2 must be at least
                // this limit and below the row's fifth halfword, both compared as signed 16-bit
                // values.
                c.V0 = ps.ReadU16(c.A0);
                c.V1 = c.A2 << 16;
                c.V1 = (uint)((int)(c.V1) >> 16);
                c.A1 = c.V0 - c.A1;
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)(c.V0) >> 16);
                c.V0 = (uint)((int)(c.V1) < (int)(c.V0) ? 1 : 0);
                c.A0 = c.A0 + 2u;
                if (c.V0 == 0)
                {
                    c.V0 = (uint)((short)ps.ReadU16(c.A0));
                    c.V0 = (uint)((int)(c.V1) < (int)(c.V0) ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        // Adding 0xFFFF8000 and masking to 16 bits gives (A2 - limit) plus 0x8000
                        // modulo 65536, so a zero distance still returns 0x8000 rather than the
                        // failure value 0. For example, A2=100 and limit 40 give 0x803C.
                        c.V0 = 0xFFFF8000u;
                        c.V0 = c.A2 + c.V0;
                        c.V0 = c.V0 - c.A1;
                        c.V0 = c.V0 & 65535;
                        return;
                    }
                }
            }
        }
        // Every failed check ends here with V0 = 0.
        c.V0 = 0u;
    }
}
