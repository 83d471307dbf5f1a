using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled {
    public static partial class SoTN_dra {        
        /// <summary>
        /// Builds the equipment menu's fixed primitives. It allocates 16 single primitives, then
        /// one framed rectangle, then a chained pair, and saves every returned index so
        /// func_800F86E4 can free exactly these. The slot layout here and there must match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800F84CC(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 48;
            mem.WriteU32(c.SP + 32, c.S2);
            c.S2 = 0;
            mem.WriteU32(c.SP + 40, c.S4);
            // Base of the primitive pool. The address of a primitive is this base plus its index
            // times 52.
            c.S4 = 2148007936;
            c.S4 = c.S4 + 28652;
            mem.WriteU32(c.SP + 36, c.S3);
            c.S3 = 8;
            mem.WriteU32(c.SP + 24, c.S0);
            c.S0 = 2148728832;
            c.S0 = c.S0 + 30716;
            mem.WriteU32(c.SP + 44, c.RA);
            mem.WriteU32(c.SP + 28, c.S1);

            do {
                Interrupts.Poll(c, m);
                c.A0 = 3;
                c.A1 = 1;
                c.RA = 0x800F850C;
                AllocPrimitivesReverse(c, m);
                // The shifts and adds give index * 52, the size of one primitive record. For
                // example, index 5 gives 5 * 52 = 260 bytes past the base.
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.S1 = c.V1 + c.S4;
                // The indices go into 16 consecutive words, so the array holds 64 bytes.
                mem.WriteU32(c.S0, c.V0);
                c.S0 = c.S0 + 4;
                c.S2 = c.S2 + 1;
                c.V0 = ((int)c.S2 < 16) ? 1u : 0;
                if (c.V0 == 0) {
                    break;
                }
                // Sets the halfword at offset 50 to 8 for each primitive except the last. The loop
                // breaks before this store on the 16th pass, so the write after the loop covers
                // that one.
                mem.WriteU16(c.S1 + 50, (ushort)c.S3);
            } while (true);
            // Sets offset 50 on the 16th primitive, which the break skipped.
            mem.WriteU16(c.S1 + 50, (ushort)c.S3);
            c.A0 = 4;
            c.A1 = 1;
            c.RA = 0x800F8548;
            AllocPrimitivesReverse(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.S0 = 2148007936;
            c.S0 = c.S0 + 28652;
            c.S1 = c.V1 + c.S0;
            c.A0 = c.S1;
            c.A1 = 20;
            c.At = 2148728832;
            // Saved in the word right after the 16-entry array (30716 + 64 = 30780).
            mem.WriteU32(c.At + 30780, c.V0);
            c.V0 = 28;
            c.A2 = 195;
            c.A3 = 42;
            mem.WriteU32(c.SP + 16, c.V0);
            c.RA = 0x800F858C;
            // Takes 20, 195 and 42 in registers and 28 as the fifth, stack argument at SP+16.
            SetPrimRect_dra(c, m);
            c.A0 = 4;
            c.A1 = 2;
            c.A2 = 113;
            c.V0 = 177;
            c.V1 = 127;
            // Corner bytes at 12/13, 24/25, 36/37 and 48/49 form the pairs 113/177, 127/177,
            // 113/191 and 127/191, so both spans are 14.
            mem.WriteU8(c.S1 + 13, (byte)c.V0);
            mem.WriteU8(c.S1 + 25, (byte)c.V0);
            c.V0 = 191;
            mem.WriteU8(c.S1 + 37, (byte)c.V0);
            mem.WriteU8(c.S1 + 49, (byte)c.V0);
            c.V0 = 26;
            mem.WriteU16(c.S1 + 26, (ushort)c.V0);
            c.V0 = 495;
            mem.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.V0 = 64;
            mem.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.V0 = 136;
            mem.WriteU8(c.S1 + 12, (byte)c.A2);
            mem.WriteU8(c.S1 + 24, (byte)c.V1);
            mem.WriteU8(c.S1 + 36, (byte)c.A2);
            mem.WriteU8(c.S1 + 48, (byte)c.V1);
            mem.WriteU16(c.S1 + 50, (ushort)c.V0);
            c.RA = 0x800F85E8;
            // A0 is still 4, but the count is now 2. The returned index leads to a chain of two
            // primitives, walked below through the link word at offset 0.
            AllocPrimitivesReverse(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.S1 = c.V1 + c.S0;
            c.At = 2148728832;
            // Saved in the word after the rectangle's slot, at 30784.
            mem.WriteU32(c.At + 30784, c.V0);
            // An address of zero leaves nothing to fill in.
            if (c.S1 == 0) {
                c.S2 = 0;
            }
            else {
                c.S2 = 0;
                c.S3 = 7;
                c.S0 = 64;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = 23;
                    mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                    c.V0 = 48;
                    mem.WriteU16(c.S1 + 32, (ushort)c.S3);
                    mem.WriteU16(c.S1 + 8, (ushort)c.S3);
                    mem.WriteU8(c.S1 + 25, (byte)c.V0);
                    mem.WriteU8(c.S1 + 13, (byte)c.V0);
                    mem.WriteU8(c.S1 + 49, (byte)c.S0);
                    // The first primitive of the pair is placed at 124/80, the second at 174/96.
                    if (c.S2 == 0) {
                        mem.WriteU8(c.S1 + 37, (byte)c.S0);
                        c.V0 = 124;
                        mem.WriteU16(c.S1 + 22, (ushort)c.V0);
                        mem.WriteU16(c.S1 + 10, (ushort)c.V0);
                        c.V0 = 80;
                    } else {
                        mem.WriteU8(c.S1 + 37, (byte)c.S0);
                        c.V0 = 174;
                        mem.WriteU16(c.S1 + 22, (ushort)c.V0);
                        mem.WriteU16(c.S1 + 10, (ushort)c.V0);
                        c.V0 = 96;
                    }
                    mem.WriteU8(c.S1 + 36, (byte)c.V0);
                    mem.WriteU8(c.S1 + 12, (byte)c.V0);
                    c.A0 = c.S1;
                    c.A1 = 64;
                    // The opposite corner is the stored corner plus 16, so the first square spans
                    // 124..140 and 80..96.
                    c.V0 = mem.ReadU16(c.S1 + 10);
                    c.V1 = mem.ReadU8(c.S1 + 12);
                    c.V0 = c.V0 + 16;
                    c.V1 = c.V1 + 16;
                    mem.WriteU16(c.S1 + 46, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 34, (ushort)c.V0);
                    mem.WriteU8(c.S1 + 48, (byte)c.V1);
                    mem.WriteU8(c.S1 + 24, (byte)c.V1);
                    c.RA = 0x800F869C;
                    DRA_SetPrimGrey(c, m);
                    c.V0 = 26;
                    mem.WriteU16(c.S1 + 26, (ushort)c.V0);
                    c.V0 = 8;
                    mem.WriteU16(c.S1 + 38, (ushort)c.S0);
                    mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                    // Follows the link at offset 0. A zero link ends the chain, and with a pair
                    // that happens after the second pass.
                    c.S1 = mem.ReadU32(c.S1);
                    if (c.S1 == 0) {
                        break;
                    }
                    c.S2 = c.S2 + 1;
                } while (true);
                c.S2 = c.S2 + 1;
            }
            c.RA = mem.ReadU32(c.SP + 44);
            c.S4 = mem.ReadU32(c.SP + 40);
            c.S3 = mem.ReadU32(c.SP + 36);
            c.S2 = mem.ReadU32(c.SP + 32);
            c.S1 = mem.ReadU32(c.SP + 28);
            c.S0 = mem.ReadU32(c.SP + 24);
            c.SP = c.SP + 48;
        }
        /// <summary>
        /// Frees what func_800F84CC allocated: the 16 saved indices in order, then the words at
        /// 30780 and 30784.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800F86E4(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = 0;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = 2148728832;
            c.S0 = c.S0 + 30716;
            mem.WriteU32(c.SP + 24, c.RA);

            do {
                Interrupts.Poll(c, m);
                c.A0 = mem.ReadU32(c.S0);
                c.S0 = c.S0 + 4;
                c.S1 = c.S1 + 1;
                c.RA = 0x800F8710;
                FreePrimitives(c, m);
                c.V0 = ((int)c.S1 < 16) ? 1u : 0;
            } while (c.V0 != 0);
            c.A0 = 2148728832;
            c.A0 = mem.ReadU32(c.A0 + 30780);
            c.RA = 0x800F872C;
            FreePrimitives(c, m);
            c.A0 = 2148728832;
            c.A0 = mem.ReadU32(c.A0 + 30784);
            c.RA = 0x800F873C;
            FreePrimitives(c, m);
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
#if false // Left out of the build (see README): needs MenuDrawStr, itself left out
        /// <summary>
        /// Draws five label strings relative to the origin A1/A2. Each one passes A0 through as
        /// MenuDrawStr's fourth argument. The word at 30796 is a flag that is set or cleared before
        /// each call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800F8754(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 2148728832;
            c.V0 = mem.ReadU32(c.V0 + 30172);
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A1;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A2;
            // When the word at 30172 is zero, the flag is set to 1 for the first label. Otherwise
            // the flag keeps the value the caller left.
            if (c.V0 != 0) {
                mem.WriteU32(c.SP + 28, c.RA);
            } else {
                mem.WriteU32(c.SP + 28, c.RA);
                c.V0 = 1;
                c.At = 2148728832;
                mem.WriteU32(c.At + 30796, c.V0);
            }
            c.A1 = c.S0 + 14;
            c.A2 = c.S1 + 20;
            c.A0 = 2148204544;
            c.A0 = mem.ReadU32(c.A0 - 31796);
            c.A3 = c.S2;
            c.RA = 0x800F87A4;
            MenuDrawStr(c, m);
            c.V0 = 2148728832;
            c.V0 = mem.ReadU32(c.V0 + 30204);
            // The second label gets flag 0 when the word at 30204 is nonzero and flag 1 when it is
            // zero.
            if (c.V0 != 0) {
                c.V0 = 1;
                c.At = 2148728832;
                mem.WriteU32(c.At + 30796, 0);
                c.A1 = c.S0 + 2;
            } else {
                c.V0 = 1;
                c.At = 2148728832;
                mem.WriteU32(c.At + 30796, c.V0);
                c.A1 = c.S0 + 2;
            }
            c.A2 = c.S1 + 68;
            c.A0 = 2148204544;
            c.A0 = mem.ReadU32(c.A0 - 31784);
            c.A3 = c.S2;
            c.RA = 0x800F87E8;
            MenuDrawStr(c, m);
            c.A1 = c.S0 + 18;
            c.A2 = c.S1 + 4;
            c.A0 = 2148204544;
            c.A0 = mem.ReadU32(c.A0 - 31800);
            c.At = 2148728832;
            // The flag is cleared for the last three labels.
            mem.WriteU32(c.At + 30796, 0);
            c.A3 = c.S2;
            c.RA = 0x800F8808;
            MenuDrawStr(c, m);
            c.S0 = c.S0 + 14;
            c.A1 = c.S0;
            c.A2 = c.S1 + 36;
            c.A0 = 2148204544;
            c.A0 = mem.ReadU32(c.A0 - 31792);
            c.A3 = c.S2;
            c.RA = 0x800F8824;
            MenuDrawStr(c, m);
            c.A1 = c.S0;
            c.A2 = c.S1 + 52;
            c.A0 = 2148204544;
            c.A0 = mem.ReadU32(c.A0 - 31788);
            c.A3 = c.S2;
            c.RA = 0x800F883C;
            MenuDrawStr(c, m);
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
#endif
#if false // Left out of the build (see README): needs MenuDrawStr, itself left out
        /// <summary>
        /// Draws the 11 sort-order rows. A0 points at signed 16-bit x and y at offsets 0 and 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MenuEquipSortDraw(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 56;
            mem.WriteU32(c.SP + 32, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 44, c.S3);
            c.S3 = 0;
            mem.WriteU32(c.SP + 48, c.S4);
            c.S4 = 2148204544;
            c.S4 = c.S4 - 31772;
            mem.WriteU32(c.SP + 40, c.S2);
            c.S2 = 8;
            mem.WriteU32(c.SP + 36, c.S1);
            c.S1 = 2147745792;
            c.S1 = c.S1 - 13620;
            mem.WriteU32(c.SP + 52, c.RA);

            do {
                Interrupts.Poll(c, m);
                c.A3 = c.S0;
                // Each entry of the order table is an index into the string-pointer table at S4.
                // Each index is scaled by 4 to reach a pointer.
                c.V0 = mem.ReadU32(c.S1);
                c.S1 = c.S1 + 4;
                c.S3 = c.S3 + 1;
                c.A1 = (uint)(short)mem.ReadU16(c.S0);
                c.A2 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.A1 = c.A1 + 4;
                // Rows start at y + 8 and step 16, so row 10 lands at y + 168, with x + 4 for
                // every row.
                c.A2 = c.A2 + c.S2;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S4;
                c.A0 = mem.ReadU32(c.V0);
                c.S2 = c.S2 + 16;
                c.RA = 0x800F88C4;
                MenuDrawStr(c, m);
                c.V0 = ((int)c.S3 < 11) ? 1u : 0;
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = c.S0;
            } while (true);
            // After the rows, func_800F5E68 gets the word at 30232 and the origin shifted by 2 and
            // 4. Its stack arguments are 72, 16, 0 and 1.
            c.A0 = c.S0;
            c.A2 = (uint)(short)mem.ReadU16(c.A0);
            c.A3 = (uint)(short)mem.ReadU16(c.A0 + 2);
            c.A1 = 2148728832;
            c.A1 = mem.ReadU32(c.A1 + 30232);
            c.V0 = 72;
            mem.WriteU32(c.SP + 16, c.V0);
            c.V0 = 16;
            mem.WriteU32(c.SP + 20, c.V0);
            c.V0 = 1;
            mem.WriteU32(c.SP + 24, 0);
            mem.WriteU32(c.SP + 28, c.V0);
            c.A2 = c.A2 + 2;
            c.A3 = c.A3 + 4;
            c.RA = 0x800F8908;
            func_800F5E68(c, m);
            c.RA = mem.ReadU32(c.SP + 52);
            c.S4 = mem.ReadU32(c.SP + 48);
            c.S3 = mem.ReadU32(c.SP + 44);
            c.S2 = mem.ReadU32(c.SP + 40);
            c.S1 = mem.ReadU32(c.SP + 36);
            c.S0 = mem.ReadU32(c.SP + 32);
            c.SP = c.SP + 56;
        }
#endif
#if false // Left out of the build (see README): needs MenuDrawImg, itself left out
        /// <summary>
        /// Draws one 16x16 icon through MenuDrawImg. The icon slot in A0 selects the source spot
        /// and the palette. For slot 11: (11 &amp; 7) * 16 = 48, ((11 &amp; 248) * 2) | 128 = 144,
        /// and 464 + 11 = 475.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800F892C(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 56;
            c.V0 = 16;
            mem.WriteU32(c.SP + 16, c.V0);
            c.V0 = c.A0 & 7;
            c.V0 = c.V0 << 4;
            mem.WriteU32(c.SP + 20, c.V0);
            // The OR acts as +128 only while (slot & 248) * 2 stays below 128, which means slots
            // below 64.
            c.V0 = c.A0 & 248;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 | 128;
            c.A0 = c.A0 + 464;
            mem.WriteU32(c.SP + 24, c.V0);
            c.V0 = 26;
            mem.WriteU32(c.SP + 32, c.V0);
            c.V0 = 1;
            mem.WriteU32(c.SP + 28, c.A0);
            c.A0 = c.A3;
            c.A3 = 16;
            mem.WriteU32(c.SP + 48, c.RA);
            mem.WriteU32(c.SP + 36, c.V0);
            mem.WriteU32(c.SP + 40, 0);
            c.RA = 0x800F8980;
            MenuDrawImg(c, m);
            c.RA = mem.ReadU32(c.SP + 48);
            c.SP = c.SP + 56;
        }
#endif
#if false // Left out of the build (see README): needs MenuDrawStr, itself left out
        /// <summary>
        /// Draws the scrolling two-column item list. A0 is the window, and A1/A2 are the base x/y,
        /// kept at SP+16 and SP+24. All three lookups use the same kind word at 30156.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800F8990(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 112;
            mem.WriteU32(c.SP + 96, c.S6);
            c.S6 = c.A0;
            c.A0 = 2148728832;
            c.A0 = mem.ReadU32(c.A0 + 30156);
            mem.WriteU32(c.SP + 108, c.RA);
            mem.WriteU32(c.SP + 104, c.FP);
            mem.WriteU32(c.SP + 100, c.S7);
            mem.WriteU32(c.SP + 92, c.S5);
            mem.WriteU32(c.SP + 88, c.S4);
            mem.WriteU32(c.SP + 84, c.S3);
            mem.WriteU32(c.SP + 80, c.S2);
            mem.WriteU32(c.SP + 76, c.S1);
            mem.WriteU32(c.SP + 72, c.S0);
            mem.WriteU32(c.SP + 16, c.A1);
            mem.WriteU32(c.SP + 24, c.A2);
            c.RA = 0x800F89D4;
            GetEquipOrder(c, m);
            c.A0 = 2148728832;
            c.A0 = mem.ReadU32(c.A0 + 30156);
            mem.WriteU32(c.SP + 32, c.V0);
            c.RA = 0x800F89E4;
            GetEquipCount(c, m);
            c.A0 = 2148728832;
            c.A0 = mem.ReadU32(c.A0 + 30156);
            c.FP = c.V0;
            c.RA = 0x800F89F4;
            func_800FD6C4(c, m);
            // 0x2AAAAAAB with the high word shifted right by 1 is a signed divide by 12.
            // Subtracting the sign bit makes it round toward zero.
            c.A1 = 715784192;
            c.A0 = mem.ReadU16(c.S6 + 6);
            c.A1 = c.A1 | 43691;
            c.A0 = c.A0 << 16;
            c.V1 = (uint)((int)c.A0 >> 16);
            long product = ((long)(int)c.V1) * ((long)(int)c.A1);
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.S4 = 0;
            c.S7 = 0;
            mem.WriteU32(c.SP + 56, 0);
            mem.WriteU32(c.SP + 48, c.V0);
            c.A0 = (uint)((int)c.A0 >> 31);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 16;
            // Visible slots = (height / 12) * 2 + 2. A height of 96 gives 8 * 2 + 2 = 18 slots. A
            // result of zero or less skips the loop.
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + 2;
            if ((int)c.V0 <= 0) {
                mem.WriteU32(c.SP + 40, c.V0);
            } else {
                mem.WriteU32(c.SP + 40, c.V0);
                c.V0 = 715784192;
                do {
                    Interrupts.Poll(c, m);
                    c.V1 = (uint)(short)mem.ReadU16(c.S6 + 18);
                    c.V0 = c.V0 | 43691;
                    // The window's offset at 18 is negated, then divided by 12 and doubled. That
                    // gives the first list index, always even. An offset of -24 starts at index 4.
                    c.V1 = 0u - c.V1;
                    long scrollProduct = ((long)(int)c.V1) * ((long)(int)c.V0);
                    c.LO = (uint)scrollProduct;
                    c.HI = (uint)(scrollProduct >> 32);
                    c.T0 = mem.ReadU32(c.SP + 48);
                    c.V1 = (uint)((int)c.V1 >> 31);
                    c.V0 = c.HI;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 1;
                    c.A0 = c.S4 + c.V0;
                    // Reaching the total from func_800FD6C4 ends the whole pass, not just this
                    // slot.
                    c.V0 = ((int)c.A0 < (int)c.T0) ? 1u : 0;
                    if (c.V0 == 0) {
                        c.V1 = c.A0 & 1;
                        break;
                    }
                    // The column is (index & 1) * 168 + 40, so even indices land at x + 40 and odd
                    // ones at x + 208.
                    c.V1 = c.A0 & 1;
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + 40;
                    // The row is (index / 2) * 12 + 4, rounded toward zero, and uses the absolute
                    // index. Index 5 lands at y + 28.
                    c.V1 = c.A0 >> 31;
                    c.V1 = c.A0 + c.V1;
                    c.T0 = mem.ReadU32(c.SP + 16);
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.S3 = c.T0 + c.V0;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + 4;
                    c.T0 = mem.ReadU32(c.SP + 24);
                    c.V1 = 2148728832;
                    c.V1 = mem.ReadU32(c.V1 + 30220);
                    if (c.V1 == 0) {
                        c.S2 = c.T0 + c.V0;
                        c.V0 = c.A0 << 2;
                    } else {
                        c.S2 = c.T0 + c.V0;
                        c.V0 = 2148728832;
                        c.V0 = mem.ReadU32(c.V0 + 30224);
                        // The listed item whose index matches the word at 30224 keeps x + 1 and y
                        // - 2 for func_800F6508. Both stay 0 if no listed item matches.
                        if (c.A0 != c.V0) {
                            c.V0 = c.A0 << 2;
                        } else {
                            c.V0 = c.A0 << 2;
                            c.T0 = c.S3 + 1;
                            mem.WriteU32(c.SP + 56, c.T0);
                            c.S7 = c.S2 - 2;
                            c.V0 = c.A0 << 2;
                        }
                    }
                    // The word at 30168 points to per-index offsets into the order table. The byte
                    // found there is the item id.
                    c.V1 = 2148728832;
                    c.V1 = mem.ReadU32(c.V1 + 30168);
                    c.T0 = mem.ReadU32(c.SP + 32);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = mem.ReadU32(c.V0);
                    c.V0 = c.T0 + c.V0;
                    c.S1 = mem.ReadU8(c.V0);
                    c.S0 = c.S1 & 255;
                    c.V0 = c.FP + c.S0;
                    c.V0 = mem.ReadU8(c.V0);
                    // Items with a zero count are skipped, but they still use up their slot.
                    if (c.V0 != 0) {
                        c.A0 = 2148728832;
                        c.A0 = mem.ReadU32(c.A0 + 30156);
                        c.A1 = c.S0;
                        c.RA = 0x800F8B40;
                        GetEquipmentName(c, m);
                        c.V1 = 2148728832;
                        c.V1 = mem.ReadU32(c.V1 + 30156);
                        // Icon source values come from 32-byte records for a nonzero kind and from
                        // 52-byte records for kind zero (id * 52).
                        if (c.V1 != 0) {
                            c.S5 = c.V0;
                            c.V0 = c.S0 << 5;
                            c.At = 2148139008;
                            c.At = c.At + c.V0;
                            c.A0 = mem.ReadU16(c.At + 30512);
                            c.At = 2148139008;
                            c.At = c.At + c.V0;
                            c.A1 = mem.ReadU16(c.At + 30514);
                        } else {
                            c.S5 = c.V0;
                            c.V0 = c.S0 << 1;
                            c.V0 = c.V0 + c.S0;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.S0;
                            c.V0 = c.V0 << 2;
                            c.At = 2148139008;
                            c.At = c.At + c.V0;
                            c.A0 = mem.ReadU16(c.At + 19248);
                            c.At = 2148139008;
                            c.At = c.At + c.V0;
                            c.A1 = mem.ReadU16(c.At + 19250);
                        }
                        // The icon slot is the visible slot S4, not the list index. func_800F892C
                        // therefore sees 0 up to the slot count minus 1.
                        c.A2 = c.S4;
                        c.RA = 0x800F8BAC;
                        LoadEquipIcon(c, m);
                        c.A0 = c.S4;
                        c.A1 = c.S3 - 16;
                        c.A2 = c.S2 - 4;
                        c.A3 = c.S6;
                        c.RA = 0x800F8BC0;
                        func_800F892C(c, m);
                        c.A0 = c.S5;
                        c.A1 = c.S3;
                        c.A2 = c.S2;
                        c.A3 = c.S6;
                        c.RA = 0x800F8BD4;
                        MenuDrawStr(c, m);
                        c.V0 = 2148728832;
                        c.V0 = mem.ReadU32(c.V0 + 30156);
                        bool drawCount;
                        // For a nonzero kind, ids 0, 26, 48 and 57 get no count. For kind zero,
                        // only id 0 gets none.
                        if (c.V0 != 0) {
                            c.V1 = c.S1 & 255;
                            c.V0 = 26;
                            if (c.V1 == c.V0) {
                                drawCount = false;
                            } else if (c.V1 == 0) {
                                c.V0 = 48;
                                drawCount = false;
                            } else {
                                c.V0 = 48;
                                if (c.V1 == c.V0) {
                                    c.V0 = 57;
                                    drawCount = false;
                                } else {
                                    c.V0 = 57;
                                    drawCount = c.V1 != c.V0;
                                    c.V0 = c.S1 + c.FP;
                                }
                            }
                        } else {
                            c.V1 = c.S1 & 255;
                            c.V0 = c.S1 + c.FP;
                            drawCount = c.S1 != 0;
                        }
                        if (drawCount) {
                            c.A0 = mem.ReadU8(c.V0);
                            // The count is drawn 128 to the right of the name.
                            c.A1 = c.S3 + 128;
                            c.A2 = c.S2;
                            c.A3 = c.S6;
                            c.RA = 0x800F8C30;
                            MenuDrawInt(c, m);
                        }
                    }
                    c.T0 = mem.ReadU32(c.SP + 40);
                    c.S4 = c.S4 + 1;
                    c.V0 = ((int)c.S4 < (int)c.T0) ? 1u : 0;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = 715784192;
                } while (true);
                c.V0 = 715784192;
            }
            // When the word at 30220 is nonzero, the saved position goes to func_800F6508 even if
            // it is still 0.
            c.V0 = 2148728832;
            c.V0 = mem.ReadU32(c.V0 + 30220);
            if (c.V0 == 0) {
                c.A0 = c.S6;
            } else {
                c.A0 = c.S6;
                c.A1 = mem.ReadU32(c.SP + 56);
                c.A2 = c.S7;
                c.RA = 0x800F8C64;
                func_800F6508(c, m);
            }
            c.RA = mem.ReadU32(c.SP + 108);
            c.FP = mem.ReadU32(c.SP + 104);
            c.S7 = mem.ReadU32(c.SP + 100);
            c.S6 = mem.ReadU32(c.SP + 96);
            c.S5 = mem.ReadU32(c.SP + 92);
            c.S4 = mem.ReadU32(c.SP + 88);
            c.S3 = mem.ReadU32(c.SP + 84);
            c.S2 = mem.ReadU32(c.SP + 80);
            c.S1 = mem.ReadU32(c.SP + 76);
            c.S0 = mem.ReadU32(c.SP + 72);
            c.SP = c.SP + 112;
        }
#endif
    }
}
