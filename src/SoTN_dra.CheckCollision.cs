/*
 * Finds the collision byte for a point on a grid of 16-pixel tiles and fills a result block with
 * flags and the point's distances to the tile edges. On entry A0 holds x, A1 holds y, A2 holds the
 * result block address and A3 is a probe flag. The point is first shifted by two signed halfwords
 * read from fixed addresses and checked against the map bounds. A tile index is then read,
 * followed by a byte from a second table. A byte with bit 7 clear keeps only its low two bits as
 * flags, while a byte with bit 7 set picks a shape handler through a jump table. Two handlers call
 * CheckCollision again on the tile above or below with A3 set to 1, so that nested call never
 * recurses further.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    /// <summary>Recompiled functions for SoTN_dra.</summary>
    public static partial class SoTN_dra
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckCollision(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)

        {
            // The cast throws InvalidCastException if m is any other IMemory implementation.
            PSMemory mem = (PSMemory)m;
            // Opens a 104-byte frame. S0 is saved at SP+96 and RA at SP+100, and SP+16 and SP+56
            // serve as result blocks for the upward and downward probe calls.
            c.SP = c.SP - 104u;
            // These two signed 16-bit values are added to x and y, so every bounds test and table
            // index below uses the shifted coordinates.
            c.V0 = 0x80070000u; 
            c.V0 = (uint)(short)(mem.ReadU16(c.V0 + 12430u)); 
            c.V1 = 0x80070000u; 
            c.V1 = (uint)(short)(mem.ReadU16(c.V1 + 12434u)); 
            // T1 keeps the caller's unshifted y, because A1 is about to hold the shifted x and the
            // probe handlers aim at a neighbouring tile from the raw y.
            c.T1 = c.A1;  
            mem.WriteU32(c.SP + 96u, c.S0);  
            // S0 points at the result block for the whole call. It is saved in the frame, so a
            // nested CheckCollision returns with S0 unchanged.
            c.S0 = c.A2;  
            mem.WriteU32(c.SP + 100u, c.RA);  
            c.A1 = c.A0 + c.V0;
            // A negative shifted x skips the lookup and uses byte 0, which ends with flags 0 and
            // only the edge offsets filled in.
            if ((int)c.A1 < 0) {
                c.T0 = c.T1 + c.V1;
            }
            else {
                c.T0 = c.T1 + c.V1;
                c.V1 = 0x80070000u; 
                c.V1 = mem.ReadU32(c.V1 + 12452u); 
                // The word at +12452 times 256 is the map width in pixels, and the comparison is
                // unsigned. For example, a word of 4 gives a bound of 1024.
                c.V0 = c.V1 << 8;
                c.V0 = (uint)(c.A1 < c.V0 ? 1 : 0);
                // The shifted y must also be non-negative and below the word at +12456 times 256.
                // If any of these tests fails, the byte is 0.
                if (c.V0 != 0u && (int)c.T0 >= 0) {
                    c.V0 = 0x80070000u; 
                    c.V0 = mem.ReadU32(c.V0 + 12456u); 
                    c.V0 = c.V0 << 8;
                    c.V0 = (uint)(c.T0 < c.V0 ? 1 : 0);
                    if (c.V0 != 0u) {
                        // The tile row is y divided by 16, using an arithmetic shift.
                        c.V0 = (uint)((int)c.T0 >> 4);
                        goto L0;
                    }
                    c.V0 = (uint)((int)c.T0 >> 4);
                }
            }
            c.A2 = 0u; 
            goto L1;
        L0:;
            {
                // Row times the width word, computed as a signed 64-bit product with the low half
                // kept in LO as the hardware multiply would.
                long t = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)t;
                c.HI = (uint)(t >> 32);
            }
            // The tile index is (x >> 4) + row * width * 16, so one unit of the width word spans
            // 16 tiles. Example: width 4, x 37, y 20 gives row 1, LO 4, 64 + column 2 = index 66,
            // which is byte offset 132.
            c.V1 = (uint)((int)c.A1 >> 4);
            c.V0 = c.LO;  
            c.V0 = c.V0 << 4;
            c.V1 = c.V1 + c.V0;
            c.V0 = 0x80070000u; 
            // The word at +12420 is the base of a 16-bit tile-index array. The word at +12424
            // points to a block whose word at +12 is the base of a byte table indexed by that tile
            // index.
            c.V0 = mem.ReadU32(c.V0 + 12420u); 
            c.V1 = c.V1 << 1;
            c.V1 = c.V1 + c.V0;
            c.V0 = 0x80070000u; 
            c.V0 = mem.ReadU32(c.V0 + 12424u); 
            c.V1 = mem.ReadU16(c.V1);
            c.V0 = mem.ReadU32(c.V0 + 12u); 
            c.V0 = c.V0 + c.V1;
            c.A2 = mem.ReadU8(c.V0);
            L1:;
            // The negated low four bits give the distance from the point back to the tile's left
            // edge, in the range 0 to -15. For example, x 37 gives 5, so +20 and +4 hold -5.
            c.V0 = c.A1 & 15u;
            c.V0 = 0u - c.V0;  
            mem.WriteU32(c.S0 + 20u, c.V0);  
            mem.WriteU32(c.S0 + 4u, c.V0);  
            // The same calculation for y gives the distance to the tile's top edge, stored at +24
            // and copied to +8.
            c.V0 = c.T0 & 15u;
            c.V0 = 0u - c.V0;  
            mem.WriteU32(c.S0 + 24u, c.V0);  
            mem.WriteU32(c.S0 + 8u, c.V0);  
            c.V0 = mem.ReadU32(c.S0 + 20u); 
            c.V1 = mem.ReadU32(c.S0 + 24u); 
            // Flags start at 0, so any handler that exits without writing word 0 reports 0.
            mem.WriteU32(c.S0, 0u);  
            // Adding 15 turns the left and top offsets into distances to the right and bottom
            // edges, in the range 0 to 15. For x 37, +28 and +12 become 10.
            c.V0 = c.V0 + 15u;
            c.V1 = c.V1 + 15u;
            mem.WriteU32(c.S0 + 28u, c.V0);  
            mem.WriteU32(c.S0 + 12u, c.V0);  
            c.V0 = c.A2 & 128u;
            mem.WriteU32(c.S0 + 32u, c.V1);  
            // Bit 7 of the byte separates shaped tiles, which use the table, from plain tiles.
            if (c.V0 != 0u) {
                mem.WriteU32(c.S0 + 16u, c.V1);  
            }
            else {
                mem.WriteU32(c.S0 + 16u, c.V1);  
                // For a plain tile the flags are just the byte's low two bits.
                c.V0 = c.A2 & 3u;
                mem.WriteU32(c.S0, c.V0);  
                goto L55;
            }
            // A2 came from a byte read with bit 7 set, so the difference here lies in the range 0
            // to 127 and indexes the jump table.
            c.V1 = c.A2 - 128u;
            c.V0 = (uint)(c.V1 < 128u ? 1 : 0);
            if (c.V0 == 0u) {
                c.A1 = 0u; 
            }
            else {
                // A1 starts at 0 so that each fall-through chain below adds 16 for every label it
                // enters above the last one. The entry label then selects a 0, 16, 32 or 48
                // horizontal offset.
                c.A1 = 0u;  
                c.V0 = c.V1 << 2;
                // The table holds 4-byte entries at 0x800E0000 - 15728 + index * 4. Each listed
                // address maps to a handler label, and any other address goes to Dispatcher.Call,
                // after which the method returns at once.
                c.At = 0x800E0000u; 
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 15728u); 
                switch (c.V0) {
                    case 0x800EF598u: goto L2;
                    case 0x800EF60Cu: goto L3;
                    case 0x800EF648u: goto L4;
                    case 0x800EF64Cu: goto L5;
                    case 0x800EF698u: goto L6;
                    case 0x800EF69Cu: goto L7;
                    case 0x800EF6A0u: goto L8;
                    case 0x800EF6A4u: goto L9;
                    case 0x800EF6FCu: goto L12;
                    case 0x800EF738u: goto L13;
                    case 0x800EF73Cu: goto L14;
                    case 0x800EF778u: goto L15;
                    case 0x800EF77Cu: goto L16;
                    case 0x800EF780u: goto L17;
                    case 0x800EF784u: goto L18;
                    case 0x800EF7C0u: goto L19;
                    case 0x800EF83Cu: goto L21;
                    case 0x800EF878u: goto L22;
                    case 0x800EF87Cu: goto L23;
                    case 0x800EF8C8u: goto L24;
                    case 0x800EF8CCu: goto L25;
                    case 0x800EF8D0u: goto L26;
                    case 0x800EF8D4u: goto L27;
                    case 0x800EF924u: goto L28;
                    case 0x800EF96Cu: goto L29;
                    case 0x800EF970u: goto L30;
                    case 0x800EF9C0u: goto L31;
                    case 0x800EF9C4u: goto L32;
                    case 0x800EF9C8u: goto L33;
                    case 0x800EF9CCu: goto L34;
                    case 0x800EFA1Cu: goto L35;
                    case 0x800EFA3Cu: goto L36;
                    case 0x800EFA5Cu: goto L37;
                    case 0x800EFA7Cu: goto L38;
                    case 0x800EFA9Cu: goto L39;
                    case 0x800EFAA8u: goto L40;
                    case 0x800EFAC8u: goto L41;
                    case 0x800EFAE8u: goto L42;
                    case 0x800EFAF4u: goto L43;
                    case 0x800EFB00u: goto L44;
                    case 0x800EFB0Cu: goto L45;
                    case 0x800EFB18u: goto L46;
                    case 0x800EFB38u: goto L47;
                    case 0x800EFB58u: goto L48;
                    case 0x800EFB78u: goto L49;
                    case 0x800EFB98u: goto L50;
                    case 0x800EFBC0u: goto L52;
                    case 0x800EFBE4u: goto L55;
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
        // Probes the tile above. When this call is itself a probe (A3 nonzero), it stops and
        // reports flags 1.
        L2:;
                if (c.A3 != 0u) {
                    c.V0 = 1u; 
                    goto L20;
                }
                c.V0 = 1u; 
                // The nested call keeps x in A0 and uses y = raw y + top offset - 1, which is the
                // bottom row of the tile above. Its result goes to SP+16, and A3 = 1 stops further
                // nesting.
                c.A2 = c.SP + 16u;
                c.A1 = mem.ReadU32(c.S0 + 24u); 
                c.A3 = 1u; 
                c.A1 = c.T1 + c.A1;
                c.A1 = c.A1 - 1u;
                c.RA = 0x800EF5B8u; 
                CheckCollision(c, m);
                c.V1 = mem.ReadU32(c.SP + 16u); 
                // If the tile above reports bit 32768, its flags are adopted with the low two bits
                // forced on. Otherwise the flags become 32771.
                c.V0 = c.V1 & 32768u;
                if (c.V0 == 0u) {
                    c.V0 = c.V1 & 1u;
                }
                else {
                    c.V0 = c.V1 & 1u;
                    if (c.V0 != 0u) {
                        // SP+40 is the nested block's +24 field. When the upper tile's bit 0 is
                        // set, the top offset grows by that value minus 1. For example, an own top
                        // offset of -3 and an upper top offset of -10 give -14.
                        c.V0 = mem.ReadU32(c.S0 + 24u); 
                        c.V1 = mem.ReadU32(c.SP + 40u); 
                        c.V0 = c.V0 - 1u;
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU32(c.S0 + 24u, c.V0);  
                    }
                    c.V0 = mem.ReadU32(c.SP + 16u); 
                    c.V0 = c.V0 | 3u;
                    mem.WriteU32(c.SP + 16u, c.V0);  
                    mem.WriteU32(c.S0, c.V0);  
                    goto L55;
                }
                c.V0 = 32771u; 
                mem.WriteU32(c.S0, c.V0);  
                goto L55;
        // Diagonal test on right offset + bottom offset. For x mod 16 = 5 and y mod 16 = 12, the
        // sum is 10 + 3 = 13, which is below 16, so +20 and +24 become -2 and the flags are 32769.
        // A sum of 16 or more gives flags 32768.
        L3:;
                c.V0 = mem.ReadU32(c.S0 + 28u); 
                c.V1 = mem.ReadU32(c.S0 + 32u); 
                c.V1 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V1 < 16 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = c.V1 - 15u;
                }
                else {
                    c.V0 = c.V1 - 15u;
                    mem.WriteU32(c.S0 + 24u, c.V0);  
                    mem.WriteU32(c.S0 + 20u, c.V0);  
                    c.V0 = 32769u; 
                    mem.WriteU32(c.S0, c.V0);  
                    goto L55;
                }
                c.V0 = 32768u; 
                mem.WriteU32(c.S0, c.V0);  
                goto L55;
        // Half-slope test in which A1 (16 via L4, 0 via L5) picks the tile's half. The value is A1
        // + right offset + 2 * bottom offset, compared unsigned against 32.
        L4:;
                c.A1 = 16u; 
        L5:;
                c.V0 = mem.ReadU32(c.S0 + 28u); 
                c.V1 = mem.ReadU32(c.S0 + 32u); 
                c.V0 = c.A1 + c.V0;
                c.V1 = c.V1 << 1;
                c.V1 = c.V0 + c.V1;
                c.V0 = (uint)(c.V1 < 32u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = c.V1 - 31u;
                }
                else {
                    // Hit case: the left offset becomes value - 31, and the top offset is computed
                    // at L10 from (A1 + right offset) halved. For example, L5 with right 10 and
                    // bottom 3 gives value 16, left -15 and top 5 + 3 - 15 = -7.
                    c.V0 = c.V1 - 31u;
                    mem.WriteU32(c.S0 + 20u, c.V0);  
                    c.V0 = mem.ReadU32(c.S0 + 28u); 
                    c.V1 = 36865u; 
                    mem.WriteU32(c.S0, c.V1);  
                    c.V1 = mem.ReadU32(c.S0 + 32u); 
                    c.V0 = c.A1 + c.V0;
                    c.V0 = c.V0 >> 1;
                    goto L10;
                }
                c.V0 = 36864u; 
                mem.WriteU32(c.S0, c.V0);  
                goto L55;
        // Quarter-slope test. Entering at L6, L7, L8 or L9 sets A1 to 48, 32, 16 or 0, and the
        // value is A1 + right + 4 * bottom compared against 64.
        L6:;
                c.A1 = 16u; 
        L7:;
                c.A1 = c.A1 + 16u;
        L8:;
                c.A1 = c.A1 + 16u;
        L9:;
                c.V0 = mem.ReadU32(c.S0 + 28u); 
                c.V1 = mem.ReadU32(c.S0 + 32u); 
                c.V0 = c.A1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V0 + c.V1;
                c.V0 = (uint)(c.V1 < 64u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = c.V1 - 63u;
                    goto L11;
                }
                // Hit case: the left offset becomes value - 63, and the top offset is computed at
                // L10 from (A1 + right) divided by 4. A miss writes flags 40960 at L11.
                c.V0 = c.V1 - 63u;
                mem.WriteU32(c.S0 + 20u, c.V0);  
                c.V0 = mem.ReadU32(c.S0 + 28u); 
                c.V1 = 40961u; 
                mem.WriteU32(c.S0, c.V1);  
                c.V1 = mem.ReadU32(c.S0 + 32u); 
                c.V0 = c.A1 + c.V0;
                c.V0 = c.V0 >> 2;
        // Shared by the half and quarter slopes: top offset = scaled horizontal term + bottom
        // offset - 15.
        L10:;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 - 15u;
                mem.WriteU32(c.S0 + 24u, c.V0);  
                goto L55;
        L11:;
                c.V0 = 40960u; 
                mem.WriteU32(c.S0, c.V0);  
                goto L55;
        // Compares the right offset with the bottom offset, signed. When right is not smaller, +24
        // gets bottom - right, +28 gets right - bottom and the flags are 49153. Otherwise the
        // flags are 49152.
        L12:;
                c.A0 = mem.ReadU32(c.S0 + 28u); 
                c.V1 = mem.ReadU32(c.S0 + 32u); 
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 49152u; 
                }
                else {
                    c.V0 = 49152u; 
                    c.V0 = c.V1 - c.A0;
                    mem.WriteU32(c.S0 + 24u, c.V0);  
                    c.V0 = 0u - c.V0;
                    mem.WriteU32(c.S0 + 28u, c.V0);  
                    c.V0 = 49153u; 
                    mem.WriteU32(c.S0, c.V0);  
                    goto L55;
                }
                mem.WriteU32(c.S0, c.V0);  
                goto L55;
        // Half-step variant in which A1 (16 or 0) is added to the right offset and compared
        // unsigned with twice the bottom offset. If it is not below, the top offset becomes bottom
        // - half of that sum.
        L13:;
                c.A1 = 16u; 
        L14:;
                c.V0 = mem.ReadU32(c.S0 + 28u); 
                c.A0 = mem.ReadU32(c.S0 + 32u); 
                c.V1 = c.A1 + c.V0;
                c.V0 = c.A0 << 1;
                c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 53248u; 
                }
                else {
                    c.V0 = 53248u; 
                    c.V0 = c.V1 >> 1;
                    c.V0 = c.A0 - c.V0;
                    mem.WriteU32(c.S0 + 24u, c.V0);  
                    c.V0 = 53249u; 
                    mem.WriteU32(c.S0, c.V0);  
                    goto L55;
                }
                mem.WriteU32(c.S0, c.V0);  
                goto L55;
        // Quarter-step variant in which A1 (48, 32, 16 or 0) plus the right offset is compared
        // with four times the bottom offset. If it is not below, the top offset becomes bottom - a
        // quarter of that sum.
        L15:;
                c.A1 = 16u; 
        L16:;
                c.A1 = c.A1 + 16u;
        L17:;
                c.A1 = c.A1 + 16u;
        L18:;
                c.V0 = mem.ReadU32(c.S0 + 28u); 
                c.A0 = mem.ReadU32(c.S0 + 32u); 
                c.V1 = c.A1 + c.V0;
                c.V0 = c.A0 << 2;
                c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 57344u; 
                }
                else {
                    c.V0 = 57344u; 
                    c.V0 = c.V1 >> 2;
                    c.V0 = c.A0 - c.V0;
                    mem.WriteU32(c.S0 + 24u, c.V0);  
                    c.V0 = 57345u; 
                    mem.WriteU32(c.S0, c.V0);  
                    goto L55;
                }
                mem.WriteU32(c.S0, c.V0);  
                goto L55;
        // Mirror of the upward probe. The nested call targets y = raw y + bottom offset + 1, the
        // top row of the tile below, and writes its result to SP+56.
        L19:;
                if (c.A3 != 0u) {
                    c.V0 = 1u; 
                }
                else {
                    c.V0 = 1u; 
                    c.A2 = c.SP + 56u;
                    c.A1 = mem.ReadU32(c.S0 + 32u); 
                    c.A3 = 1u; 
                    c.A1 = c.T1 + c.A1;
                    c.A1 = c.A1 + 1u;
                    c.RA = 0x800EF7E0u; 
                    CheckCollision(c, m);
                    c.V1 = mem.ReadU32(c.SP + 56u); 
                    // Bit 2048 from the tile below adopts its flags with the low two bits set.
                    // Otherwise the flags become 2051.
                    c.V0 = c.V1 & 2048u;
                    if (c.V0 == 0u) {
                        c.V0 = c.V1 & 1u;
                    }
                    else {
                        c.V0 = c.V1 & 1u;
                        if (c.V0 != 0u) {
                            // SP+88 is the nested block's +32 field. With bit 0 set, the bottom
                            // offset becomes own bottom + 1 + lower bottom.
                            c.V0 = mem.ReadU32(c.S0 + 32u); 
                            c.V1 = mem.ReadU32(c.SP + 88u); 
                            c.V0 = c.V0 + 1u;
                            c.V0 = c.V0 + c.V1;
                            mem.WriteU32(c.S0 + 32u, c.V0);  
                        }
                        c.V0 = mem.ReadU32(c.SP + 56u); 
                        c.V0 = c.V0 | 3u;
                        mem.WriteU32(c.SP + 56u, c.V0);  
                        mem.WriteU32(c.S0, c.V0);  
                        goto L55;
                    }
                    c.V0 = 2051u; 
                    mem.WriteU32(c.S0, c.V0);  
                    goto L55;
                }
        // Reached only when this call is itself a probe, in which case it reports flags 1.
        L20:;
                mem.WriteU32(c.S0, c.V0);  
                goto L55;
        // Mirror of the L12 test with the roles swapped. When bottom is not below right, +20 gets
        // right - bottom, +32 gets bottom - right and the flags are 2049.
        L21:;
                c.A0 = mem.ReadU32(c.S0 + 28u); 
                c.V1 = mem.ReadU32(c.S0 + 32u); 
                c.V0 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 2048u; 
                }
                else {
                    c.V0 = 2048u; 
                    c.V0 = c.A0 - c.V1;
                    mem.WriteU32(c.S0 + 20u, c.V0);  
                    c.V0 = 0u - c.V0;
                    mem.WriteU32(c.S0 + 32u, c.V0);  
                    c.V0 = 2049u; 
                    mem.WriteU32(c.S0, c.V0);  
                    goto L55;
                }
                mem.WriteU32(c.S0, c.V0);  
                goto L55;
        // A1 (16 or 0) plus the right offset is compared with twice the bottom offset. If it is
        // not above, +20 gets their difference and +32 gets its negation halved.
        L22:;
                c.A1 = 16u; 
        L23:;
                c.V0 = mem.ReadU32(c.S0 + 28u); 
                c.V1 = mem.ReadU32(c.S0 + 32u); 
                c.A0 = c.A1 + c.V0;
                c.V1 = c.V1 << 1;
                c.V0 = (uint)(c.V1 < c.A0 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 6144u; 
                }
                else {
                    c.V0 = 6144u; 
                    c.V0 = c.A0 - c.V1;
                    mem.WriteU32(c.S0 + 20u, c.V0);  
                    c.V0 = 0u - c.V0;
                    // Adding the sign bit before the arithmetic shift divides by 2 rounding toward
                    // zero, so -3 becomes -1 rather than -2.
                    c.V1 = c.V0 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    mem.WriteU32(c.S0 + 32u, c.V0);  
                    c.V0 = 6145u; 
                    mem.WriteU32(c.S0, c.V0);  
                    goto L55;
                }
                mem.WriteU32(c.S0, c.V0);  
                goto L55;
        // Quarter version: A1 (48, 32, 16 or 0) plus right is compared with four times bottom, and
        // the negated difference is divided by 4.
        L24:;
                c.A1 = 16u; 
        L25:;
                c.A1 = c.A1 + 16u;
        L26:;
                c.A1 = c.A1 + 16u;
        L27:;
                c.V0 = mem.ReadU32(c.S0 + 28u); 
                c.V1 = mem.ReadU32(c.S0 + 32u); 
                c.A0 = c.A1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = (uint)(c.V1 < c.A0 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 10240u; 
                }
                else {
                    c.V0 = 10240u; 
                    c.V0 = c.A0 - c.V1;
                    mem.WriteU32(c.S0 + 20u, c.V0);  
                    c.V0 = 0u - c.V0;
                    // Adding 3 to a negative value before shifting by 2 rounds the division toward
                    // zero.
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V0 + 3u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 2);
                    mem.WriteU32(c.S0 + 32u, c.V0);  
                    c.V0 = 10241u; 
                    mem.WriteU32(c.S0, c.V0);  
                    goto L55;
                }
                mem.WriteU32(c.S0, c.V0);  
                goto L55;
        // If right + bottom is at least 15, both +28 and +32 become that sum minus 15, rebuilt
        // from +24 + 15 + +20. For example, right 10 and bottom 8 give 3 and flags 18433. A
        // smaller sum gives flags 18432.
        L28:;
                c.V0 = mem.ReadU32(c.S0 + 28u); 
                c.V1 = mem.ReadU32(c.S0 + 32u); 
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 < 15 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 18432u; 
                }
                else {
                    c.V0 = 18432u; 
                    c.V0 = 18433u; 
                    mem.WriteU32(c.S0, c.V0);  
                    c.V0 = mem.ReadU32(c.S0 + 24u); 
                    c.V1 = mem.ReadU32(c.S0 + 20u); 
                    c.V0 = c.V0 + 15u;
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU32(c.S0 + 32u, c.V0);  
                    mem.WriteU32(c.S0 + 28u, c.V0);  
                    goto L55;
                }
                mem.WriteU32(c.S0, c.V0);  
                goto L55;
        // A1 (16 or 0) + right + 2 * bottom is compared with 30. If it is not below, the flags are
        // 22529 and the bottom offset is rebuilt from the left offset, which is shifted by A1 - 15
        // and halved with an unsigned shift. A value below 30 gives flags 22528.
        L29:;
                c.A1 = 16u; 
        L30:;
                c.V0 = mem.ReadU32(c.S0 + 28u); 
                c.V1 = mem.ReadU32(c.S0 + 32u); 
                c.V0 = c.A1 + c.V0;
                c.V1 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)(c.V0 < 30u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V1 = 22529u; 
                }
                else {
                    c.V1 = 22529u; 
                    c.V0 = mem.ReadU32(c.S0 + 20u); 
                    mem.WriteU32(c.S0, c.V1);  
                    c.V1 = mem.ReadU32(c.S0 + 24u); 
                    c.V0 = c.A1 + c.V0;
                    c.V0 = c.V0 - 15u;
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 + 15u;
                    c.V0 = c.V0 + c.V1;
                    goto L54;
                }
                c.V0 = 22528u; 
                mem.WriteU32(c.S0, c.V0);  
                goto L55;
        // Quarter version with A1 of 48, 32, 16 or 0, the limit 60 and a horizontal term of (A1 +
        // left - 45) shifted right by 2. A hit gives flags 26625, and a value below 60 gives
        // 26624.
        L31:;
                c.A1 = 16u; 
        L32:;
                c.A1 = c.A1 + 16u;
        L33:;
                c.A1 = c.A1 + 16u;
        L34:;
                c.V0 = mem.ReadU32(c.S0 + 28u); 
                c.V1 = mem.ReadU32(c.S0 + 32u); 
                c.V0 = c.A1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)(c.V0 < 60u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V1 = 26625u; 
                }
                else {
                    c.V1 = 26625u; 
                    c.V0 = mem.ReadU32(c.S0 + 20u); 
                    mem.WriteU32(c.S0, c.V1);  
                    c.V1 = mem.ReadU32(c.S0 + 24u); 
                    c.V0 = c.A1 + c.V0;
                    c.V0 = c.V0 - 45u;
                    c.V0 = c.V0 >> 2;
                    c.V1 = c.V1 + 15u;
                    c.V0 = c.V0 + c.V1;
                    goto L54;
                }
                c.V0 = 26624u; 
                mem.WriteU32(c.S0, c.V0);  
                goto L55;
        // Half-height tiles start here. A bottom offset below 8 means y mod 16 is above 7, the
        // lower half. In that case the flags are 3 and L51 moves the top offset down 8; for
        // example, y mod 16 = 12 gives bottom 3 and top -12 + 8 = -4. The upper half keeps flags
        // 0.
        L35:;
                c.V0 = mem.ReadU32(c.S0 + 32u); 
                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V1 = 3u; 
                    goto L55;
                }
                c.V1 = 3u; 
                c.V0 = mem.ReadU32(c.S0 + 24u); 
                mem.WriteU32(c.S0, c.V1);  
                goto L51;
        // The opposite half: a bottom offset of 8 or more (y mod 16 up to 7) gives flags 3 and L53
        // moves the bottom offset up by 8. The lower half keeps flags 0.
        L36:;
                c.V0 = mem.ReadU32(c.S0 + 32u); 
                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V1 = 3u; 
                    goto L55;
                }
                c.V1 = 3u; 
                c.V0 = mem.ReadU32(c.S0 + 32u); 
                mem.WriteU32(c.S0, c.V1);  
                goto L53;
        // Same lower-half rule as L35 but with flags 1.
        L37:;
                c.V0 = mem.ReadU32(c.S0 + 32u); 
                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V1 = 1u; 
                    goto L55;
                }
                c.V1 = 1u; 
                c.V0 = mem.ReadU32(c.S0 + 24u); 
                mem.WriteU32(c.S0, c.V1);  
                goto L51;
        // Same upper-half rule as L36 but with flags 1.
        L38:;
                c.V0 = mem.ReadU32(c.S0 + 32u); 
                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V1 = 1u; 
                    goto L55;
                }
                c.V1 = 1u; 
                c.V0 = mem.ReadU32(c.S0 + 32u); 
                mem.WriteU32(c.S0, c.V1);  
                goto L53;
        // From here to L45 each label writes fixed flags regardless of where the point lies in the
        // tile.
        L39:;
                c.V0 = 4u; 
                mem.WriteU32(c.S0, c.V0);  
                goto L55;
        // Lower-half rules with flags 4, then 8.
        L40:;
                c.V0 = mem.ReadU32(c.S0 + 32u); 
                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V1 = 4u; 
                    goto L55;
                }
                c.V1 = 4u; 
                c.V0 = mem.ReadU32(c.S0 + 24u); 
                mem.WriteU32(c.S0, c.V1);  
                goto L51;
        L41:;
                c.V0 = mem.ReadU32(c.S0 + 32u); 
                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V1 = 8u; 
                    goto L55;
                }
                c.V1 = 8u; 
                c.V0 = mem.ReadU32(c.S0 + 24u); 
                mem.WriteU32(c.S0, c.V1);  
                goto L51;
        L42:;
                c.V0 = 19u; 
                mem.WriteU32(c.S0, c.V0);  
                goto L55;
        L43:;
                c.V0 = 32u; 
                mem.WriteU32(c.S0, c.V0);  
                goto L55;
        L44:;
                c.V0 = 3u; 
                mem.WriteU32(c.S0, c.V0);  
                goto L55;
        L45:;
                c.V0 = 8u; 
                mem.WriteU32(c.S0, c.V0);  
                goto L55;
        // Upper-half rules with flags 8, then 4.
        L46:;
                c.V0 = mem.ReadU32(c.S0 + 32u); 
                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V1 = 8u; 
                    goto L55;
                }
                c.V1 = 8u; 
                c.V0 = mem.ReadU32(c.S0 + 32u); 
                mem.WriteU32(c.S0, c.V1);  
                goto L53;
        L47:;
                c.V0 = mem.ReadU32(c.S0 + 32u); 
                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V1 = 4u; 
                    goto L55;
                }
                c.V1 = 4u; 
                c.V0 = mem.ReadU32(c.S0 + 32u); 
                mem.WriteU32(c.S0, c.V1);  
                goto L53;
        // Lower-half and upper-half rules with flags 65, then a lower-half rule with flags 129
        // that falls into L51.
        L48:;
                c.V0 = mem.ReadU32(c.S0 + 32u); 
                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V1 = 65u; 
                    goto L55;
                }
                c.V1 = 65u; 
                c.V0 = mem.ReadU32(c.S0 + 24u); 
                mem.WriteU32(c.S0, c.V1);  
                goto L51;
        L49:;
                c.V0 = mem.ReadU32(c.S0 + 32u); 
                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V1 = 65u; 
                    goto L55;
                }
                c.V1 = 65u; 
                c.V0 = mem.ReadU32(c.S0 + 32u); 
                mem.WriteU32(c.S0, c.V1);  
                goto L53;
        L50:;
                c.V0 = mem.ReadU32(c.S0 + 32u); 
                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V1 = 129u; 
                    goto L55;
                }
                c.V1 = 129u; 
                c.V0 = mem.ReadU32(c.S0 + 24u); 
                mem.WriteU32(c.S0, c.V1);  
        // Shared by the lower-half handlers: V0 holds the top offset, which moves 8 pixels down.
        L51:;
                c.V0 = c.V0 + 8u;
                mem.WriteU32(c.S0 + 24u, c.V0);  
                goto L55;
        // Upper-half rule with flags 129, falling into L53.
        L52:;
                c.V0 = mem.ReadU32(c.S0 + 32u); 
                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V1 = 129u; 
                    goto L55;
                }
                c.V1 = 129u; 
                c.V0 = mem.ReadU32(c.S0 + 32u); 
                mem.WriteU32(c.S0, c.V1);  
        // Shared by the upper-half handlers: V0 holds the bottom offset, which moves 8 pixels up.
        L53:;
                c.V0 = c.V0 - 8u;
        // Common store of the new bottom offset for the L29 to L34 slopes and the upper-half
        // handlers.
        L54:;
                mem.WriteU32(c.S0 + 32u, c.V0);  
            }
        // Every path that reaches this point restores RA and S0 from the frame and releases the
        // 104 bytes. A nested probe therefore returns with the caller's S0 and SP intact.
        L55:;
            c.RA = mem.ReadU32(c.SP + 100u); 
            c.S0 = mem.ReadU32(c.SP + 96u); 
            c.SP = c.SP + 104u;
        }
    }
}
