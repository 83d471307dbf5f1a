/*
 * Runs one update of an entity whose record address arrives in A0, choosing the work by the step
 * half-word at entity+44. A step below 7 reads a code address from a table, and that address is
 * matched to one of the in-line blocks; a step of 7 or more does nothing. The blocks cover several
 * jobs: claim a slot and fill a chain of 52-byte records, count up groups, and spin, project and
 * size those groups. They also let the entity fall with a collision probe, shrink a square, pass
 * the slot index on, and pick the next script entry. Blocks change the step themselves, and
 * several fall straight through into the next one. State kept between calls lives in the entity:
 * +124 and +128 lead into the record chain, +132 holds a size, and +134/+136 hold a timer and a
 * group count.
 */
namespace Recompiled;

public static partial class SoTN_lib {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityLifeUpSpawn_lib(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        // The memory interface is cast to PSMemory for its typed reads and writes, so any other
        // IMemory implementation fails this cast with an InvalidCastException.
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
        // Reserves a 232-byte frame. 192..228 hold saved registers, 160 counts collapsed groups
        // and 168 keeps the address SP+96. 144..156 are RotTransPers operands, 80..112 hold screen
        // coordinates, vectors and the matrix, 40 receives the probe result, and 16..36 carry
        // RotTransPers4's stack arguments.
        c.SP = c.SP - 232u;
        a.WriteU32(c.SP + 200u, c.S2);
        // S2 holds the entity record in every block below except the setup loops, which reuse S2
        // as a counter after their last entity access.
        c.S2 = c.A0;
        a.WriteU32(c.SP + 228u, c.RA);
        a.WriteU32(c.SP + 224u, c.FP);
        a.WriteU32(c.SP + 220u, c.S7);
        a.WriteU32(c.SP + 216u, c.S6);
        a.WriteU32(c.SP + 212u, c.S5);
        a.WriteU32(c.SP + 208u, c.S4);
        a.WriteU32(c.SP + 204u, c.S3);
        a.WriteU32(c.SP + 196u, c.S1);
        a.WriteU32(c.SP + 192u, c.S0);
        // The step is read unsigned, so any value of 7 or more skips straight to the register
        // restore with no update.
        c.V1 = a.ReadU16(c.S2 + 44u);
        c.V0 = (uint)(c.V1 < 7u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // Each step owns a 4-byte table slot. The loaded code address is compared against the
            // addresses of the blocks below, so steps whose entries hold the same address run the
            // same block.
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 8524u);
            uint b = c.V0;
            if (b <= 2149399480u) {
                if (b == 2149398788u) {
                    goto L0;
                }
                if (b == 2149399404u) {
                    goto L1;
                }
                if (b == 2149399480u) {
                    goto L2;
                }
            } else if (b <= 2149400408u) {
                if (b == 2149400272u) {
                    goto L4;
                }
                if (b == 2149400408u) {
                    goto L5;
                }
            } else {
                if (b == 2149400552u) {
                    goto L8;
                }
                if (b == 2149400600u) {
                    goto L9;
                }
            }
            // A table entry that matches none of the blocks is run through the dispatcher instead.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            // Setup block: InitializeEntity_lib is given a fixed data address, +84/+86 are set to
            // 2/0, and a routine read from a fixed address is called with A0 = 4 and A1 = 385 to
            // get a slot index.
            L0: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2096u;
            // Before each call, RA is loaded with the fixed address the calling convention would
            // leave as the return address.
            c.RA = 2149398804u;
            InitializeEntity_lib(c, m);
            c.A0 = 4u;
            c.V0 = 2u;
            a.WriteU16(c.S2 + 84u, (ushort)c.V0);
            a.WriteU16(c.S2 + 86u, (ushort)0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14368u);
            c.A1 = 385u;
            c.RA = 2149398840u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from its low 16 bits, so 0xFFFF becomes -1. A -1 means
            // no slot, which sets step 6 and exits without touching any record.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                c.V0 = 6u;
                a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L12;
            }
            // Index × 52 is built from shifts and adds: ((a·2+a)·4+a)·4 = 52a. For example, index
            // 3 gives offset 156 into the record table.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            // The slot index is kept at +100, where the L8 block reads it back. Its record address
            // is kept at +128, which is the square that L7 resizes.
            a.WriteU32(c.S2 + 100u, c.A0);
            a.WriteU32(c.S2 + 128u, c.S1);
            // Sets bit 23 (0x800000) of the flags word at +52 and leaves its other bits unchanged.
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S2 + 52u, c.V0);
            c.V0 = 26u;
            // Fills the first record as a four-corner shape: colour bytes, attribute half-words
            // and all eight coordinate half-words.
            a.WriteU16(c.S1 + 26u, (ushort)c.V0);
            c.V0 = 415u;
            a.WriteU16(c.S1 + 14u, (ushort)c.V0);
            c.V0 = 63u;
            a.WriteU8(c.S1 + 48u, (byte)c.V0);
            a.WriteU8(c.S1 + 24u, (byte)c.V0);
            c.V0 = 192u;
            a.WriteU8(c.S1 + 25u, (byte)c.V0);
            a.WriteU8(c.S1 + 13u, (byte)c.V0);
            c.V0 = 255u;
            a.WriteU8(c.S1 + 36u, (byte)0);
            a.WriteU8(c.S1 + 12u, (byte)0);
            a.WriteU8(c.S1 + 49u, (byte)c.V0);
            a.WriteU8(c.S1 + 37u, (byte)c.V0);
            // All eight coordinate half-words start from the entity's +2 half-word, which is read
            // again for the second set.
            c.V0 = a.ReadU16(c.S2 + 2u);
            c.S0 = 0u;
            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            a.WriteU16(c.S1 + 32u, (ushort)c.V0);
            a.WriteU16(c.S1 + 20u, (ushort)c.V0);
            a.WriteU16(c.S1 + 8u, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S2 + 2u);
            c.V0 = 192u;
            a.WriteU16(c.S1 + 38u, (ushort)c.V0);
            c.V0 = 51u;
            a.WriteU16(c.S1 + 50u, (ushort)c.V0);
            a.WriteU16(c.S1 + 46u, (ushort)c.V1);
            a.WriteU16(c.S1 + 34u, (ushort)c.V1);
            a.WriteU16(c.S1 + 22u, (ushort)c.V1);
            a.WriteU16(c.S1 + 10u, (ushort)c.V1);
            // The first record's link word at +0 leads to the chain the loops below fill. The same
            // address is kept at +124 as the start point for the drawing block.
            c.S1 = a.ReadU32(c.S1);
            // S3 = 32 is written into four bytes of every shape record filled in the loops.
            c.S3 = 32u;
            a.WriteU32(c.S2 + 124u, c.S1);
            c.S6 = 0u;
            // Three nested loops run 8 groups × 3 rows × 8 positions = 192 passes. Each pass uses
            // two linked records, a shape and then its parameter record, which gives 24 pairs per
            // group.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // S2 no longer holds the entity here. Within a group it takes 0, 1344 and 2688
                // across the rows and is copied into each parameter record's +46.
                c.S2 = 0u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S5 = 0u;
                    c.S4 = c.S2;
                    do {
                        // Polls interrupts once per pass, as every loop in this method does.
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A0 = c.S1;
                        c.RA = 2149399080u;
                        // UnkPolyFunc2_lib is handed the current shape record; the link read right
                        // after it is the parameter record that the following writes fill.
                        UnkPolyFunc2_lib(c, m);
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = 26u;
                        a.WriteU16(c.S1 + 26u, (ushort)c.V0);
                        c.V0 = 404u;
                        a.WriteU16(c.S1 + 14u, (ushort)c.V0);
                        c.V0 = 16u;
                        a.WriteU8(c.S1 + 48u, (byte)c.V0);
                        a.WriteU8(c.S1 + 24u, (byte)c.V0);
                        c.V0 = 80u;
                        a.WriteU8(c.S1 + 25u, (byte)c.V0);
                        a.WriteU8(c.S1 + 13u, (byte)c.V0);
                        c.V0 = 96u;
                        a.WriteU8(c.S1 + 49u, (byte)c.V0);
                        a.WriteU8(c.S1 + 37u, (byte)c.V0);
                        c.V0 = 4096u;
                        a.WriteU8(c.S1 + 36u, (byte)0);
                        a.WriteU8(c.S1 + 12u, (byte)0);
                        a.WriteU8(c.S1 + 40u, (byte)c.S3);
                        a.WriteU8(c.S1 + 28u, (byte)c.S3);
                        a.WriteU8(c.S1 + 16u, (byte)c.S3);
                        a.WriteU8(c.S1 + 4u, (byte)c.S3);
                        a.WriteU8(c.S1 + 41u, (byte)0);
                        a.WriteU8(c.S1 + 29u, (byte)0);
                        a.WriteU8(c.S1 + 17u, (byte)0);
                        a.WriteU8(c.S1 + 5u, (byte)0);
                        a.WriteU8(c.S1 + 42u, (byte)0);
                        a.WriteU8(c.S1 + 30u, (byte)0);
                        a.WriteU8(c.S1 + 18u, (byte)0);
                        a.WriteU8(c.S1 + 6u, (byte)0);
                        // Parameter setup: +32 and +34 start at 4096, +12 gets a fixed start
                        // value, +20 gets 128, and +16, +10 and +44 are cleared.
                        a.WriteU16(c.V1 + 34u, (ushort)c.V0);
                        a.WriteU16(c.V1 + 32u, (ushort)c.V0);
                        c.V1 = a.ReadU32(c.S1);
                        // Position 0..7 shifted left by 9 gives 0, 512, …, 3584, evenly spaced
                        // across a range of 4096.
                        c.V0 = c.S5 << 9;
                        a.WriteU16(c.V1 + 26u, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S1);
                        a.WriteU16(c.V0 + 44u, (ushort)0);
                        c.V0 = a.ReadU32(c.S1);
                        a.WriteU16(c.V0 + 46u, (ushort)c.S4);
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = 4294639616u;
                        a.WriteU32(c.V1 + 12u, c.V0);
                        c.V0 = a.ReadU32(c.S1);
                        a.WriteU32(c.V0 + 16u, 0u);
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = 128u;
                        a.WriteU16(c.V1 + 20u, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S1);
                        a.WriteU16(c.V0 + 10u, (ushort)0);
                        c.V0 = 192u;
                        a.WriteU16(c.S1 + 38u, (ushort)c.V0);
                        c.V0 = 115u;
                        a.WriteU16(c.S1 + 50u, (ushort)c.V0);
                        // Moves to the parameter record, clears bit 1 (mask 0xFFFD) of its +50
                        // half-word, then follows its link to the next shape record.
                        c.S1 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16(c.S1 + 50u);
                        c.S5 = c.S5 + 1u;
                        c.V0 = c.V0 & 65533u;
                        a.WriteU16(c.S1 + 50u, (ushort)c.V0);
                        c.V0 = (uint)((int)c.S5 < 8 ? 1 : 0);
                        c.S1 = a.ReadU32(c.S1);
                    } while (c.V0 != 0u);
                    // After three rows the group counter S0 advances and S6 restarts; S2 is reset
                    // to 0 at the top of the next group.
                    c.S6 = c.S6 + 1u;
                    c.V0 = (uint)((int)c.S6 < 3 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S2 = c.S2 + 1344u;
                }
                c.S2 = c.S2 + 1344u;
                c.S0 = c.S0 + 1u;
                c.V0 = (uint)((int)c.S0 < 8 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S6 = 0u;
            }
            c.S6 = 0u;
            // With all groups filled, a routine read from a fixed address is called with A0 =
            // 2002, then control leaves through the common exit.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 2002u;
            c.RA = 2149399396u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            goto L12;
            // Group timer: +134 counts down, and whenever it is found at zero it reloads to 2 and
            // the count at +136 goes up. From 0/0 one call leaves timer 1 and count 1, the next
            // leaves timer 0, and the third reloads with count 2.
            L1: ;
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 134u);
            if (c.V0 != 0u) {
                c.V1 = 2u;
            } else {
                c.V1 = 2u;
                c.V0 = a.ReadU16(c.S2 + 136u);
                a.WriteU16(c.S2 + 134u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 136u, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S2 + 134u);
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 136u);
            c.V0 = c.V0 - 1u;
            // When the count reaches 8 it is held at 7, so at most 8 groups are drawn, and the
            // step advances. The decremented timer is stored in both cases.
            c.V1 = (uint)((int)c.V1 < 8 ? 1 : 0);
            if (c.V1 != 0u) {
                a.WriteU16(c.S2 + 134u, (ushort)c.V0);
            } else {
                a.WriteU16(c.S2 + 134u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2 + 44u);
                c.V1 = 7u;
                a.WriteU16(c.S2 + 136u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 44u, (ushort)c.V0);
            }
            // Drawing block: sets the projection distance to 512 and the screen offset to the
            // entity's +2/+6 position, so projected points are placed relative to the entity.
            L2: ;
            c.A0 = 512u;
            c.RA = 2149399488u;
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = (uint)(short)a.ReadU16(c.S2 + 2u);
            c.A1 = (uint)(short)a.ReadU16(c.S2 + 6u);
            c.S6 = 0u;
            // SP+160 counts the groups found collapsed during this call; a total of exactly 8
            // advances the step below.
            a.WriteU32(c.SP + 160u, 0u);
            c.RA = 2149399508u;
            SoTN_main.SetGeomOffset(c, m);
            // Draws count+1 groups (1..8), starting from the chain address kept at +124.
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 136u);
            c.S1 = a.ReadU32(c.S2 + 124u);
            c.V0 = c.V0 + 1u;
            if ((int)c.V0 <= 0) {
                c.T0 = c.SP + 96u;
            } else {
                c.T0 = c.SP + 96u;
                c.S3 = c.SP + 112u;
                a.WriteU32(c.SP + 168u, c.T0);
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Each group's first parameter record drives the whole group. Its +20:+22
                    // halves form a 16.16 fixed-point distance; +12 is added to it, and the sum is
                    // split back into the two halves.
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = (uint)(short)a.ReadU16(c.V1 + 20u);
                    c.A0 = (uint)(short)a.ReadU16(c.V1 + 22u);
                    c.A1 = a.ReadU32(c.V1 + 12u);
                    c.V0 = c.V0 << 16;
                    c.S4 = c.A0 + c.V0;
                    c.S4 = c.S4 + c.A1;
                    a.WriteU16(c.V1 + 22u, (ushort)c.S4);
                    c.V0 = a.ReadU32(c.S1);
                    c.V1 = (uint)((int)c.S4 >> 16);
                    a.WriteU16(c.V0 + 20u, (ushort)c.V1);
                    c.A1 = a.ReadU32(c.S1);
                    c.A0 = a.ReadU32(c.A1 + 12u);
                    // While the added step is below -16384 it moves 14336 toward zero each call,
                    // so -327680 becomes -313344. The shrink therefore slows until the step
                    // settles between -16384 and -2049.
                    c.V0 = (uint)((int)c.A0 < -16384 ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.S4 = c.V1;
                    } else {
                        c.S4 = c.V1;
                        c.V0 = c.A0 + 14336u;
                        a.WriteU32(c.A1 + 12u, c.V0);
                    }
                    c.V0 = a.ReadU32(c.S1);
                    c.V0 = (uint)(short)a.ReadU16(c.V0 + 20u);
                    // A distance whose integer half is below 8 counts the group as collapsed. +132
                    // grows by 4, the group's 48 records, taken as contiguous 52 bytes apart, get
                    // 8 at +50, and the drawing loop is skipped.
                    c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V1 = 8u;
                    } else {
                        c.V1 = 8u;
                        c.T0 = a.ReadU32(c.SP + 160u);
                        c.T0 = c.T0 + 1u;
                        a.WriteU32(c.SP + 160u, c.T0);
                        c.V0 = a.ReadU16(c.S2 + 132u);
                        c.S0 = 47u;
                        c.V0 = c.V0 + 4u;
                        a.WriteU16(c.S2 + 132u, (ushort)c.V0);
                        while (true) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            a.WriteU16(c.S1 + 50u, (ushort)c.V1);
                            c.S0 = c.S0 - 1u;
                            if ((int)c.S0 < 0) {
                                break;
                            }
                            c.S1 = c.S1 + 52u;
                        }
                        c.S1 = c.S1 + 52u;
                        goto L3;
                    }
                    // Otherwise each of the group's 24 shape/parameter pairs is transformed. FP
                    // and S7 point at SP+152 and SP+156, the extra outputs the projection calls
                    // need.
                    c.S5 = 0u;
                    c.FP = c.SP + 152u;
                    c.S7 = c.SP + 156u;
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // The parameter record's +44, +46 and +26 are the angles RotMatrix turns
                        // into the matrix at SP+112, which is then given the translation (0, 0,
                        // 512).
                        c.V0 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16(c.V0 + 44u);
                        a.WriteU16(c.SP + 88u, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16(c.V0 + 46u);
                        a.WriteU16(c.SP + 90u, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S1);
                        c.A0 = c.SP + 88u;
                        c.V0 = a.ReadU16(c.V0 + 26u);
                        c.A1 = c.S3;
                        a.WriteU16(c.SP + 92u, (ushort)c.V0);
                        c.RA = 2149399780u;
                        SoTN_main.RotMatrix(c, m);
                        c.A0 = c.S3;
                        c.A1 = a.ReadU32(c.SP + 168u);
                        c.V0 = 512u;
                        a.WriteU32(c.SP + 96u, 0u);
                        a.WriteU32(c.SP + 100u, 0u);
                        a.WriteU32(c.SP + 104u, c.V0);
                        c.RA = 2149399808u;
                        SoTN_main.TransMatrix(c, m);
                        c.A0 = c.S3;
                        c.RA = 2149399816u;
                        SoTN_main.SetRotMatrix(c, m);
                        c.A0 = c.S3;
                        c.RA = 2149399824u;
                        SoTN_main.SetTransMatrix(c, m);
                        // The point (distance, 0, 0) is rotated, translated and projected; its
                        // screen x/y land at SP+80 and the returned depth is kept in S0.
                        c.A0 = c.SP + 144u;
                        c.A1 = c.SP + 80u;
                        c.A2 = c.FP;
                        c.A3 = c.S7;
                        a.WriteU16(c.SP + 144u, (ushort)c.S4);
                        a.WriteU16(c.SP + 146u, (ushort)0);
                        a.WriteU16(c.SP + 148u, (ushort)0);
                        c.RA = 2149399856u;
                        SoTN_main.RotTransPers(c, m);
                        // A second matrix, built from fixed angle data, is translated by the
                        // projected point minus the entity position. Its z is depth × 4: shifting
                        // left 16 and then arithmetic right 14 sign-extends the low half and
                        // multiplies it by 4.
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 12776u;
                        c.A1 = c.S3;
                        c.S0 = c.V0;
                        c.RA = 2149399876u;
                        SoTN_main.RotMatrix(c, m);
                        c.A0 = c.S3;
                        c.S0 = c.S0 << 16;
                        c.V0 = (uint)(short)a.ReadU16(c.SP + 80u);
                        c.V1 = (uint)(short)a.ReadU16(c.S2 + 2u);
                        c.A1 = a.ReadU32(c.SP + 168u);
                        c.V0 = c.V0 - c.V1;
                        a.WriteU32(c.SP + 96u, c.V0);
                        c.V0 = (uint)(short)a.ReadU16(c.SP + 82u);
                        c.V1 = (uint)(short)a.ReadU16(c.S2 + 6u);
                        c.S0 = (uint)((int)c.S0 >> 14);
                        a.WriteU32(c.SP + 104u, c.S0);
                        c.V0 = c.V0 - c.V1;
                        a.WriteU32(c.SP + 100u, c.V0);
                        c.RA = 2149399932u;
                        SoTN_main.TransMatrix(c, m);
                        // ScaleMatrix scales x by the parameter record's +32 and y by its +34,
                        // with 4096, the library's fixed-point 1.0, on z.
                        c.V0 = a.ReadU32(c.S1);
                        c.V0 = (uint)(short)a.ReadU16(c.V0 + 32u);
                        c.A0 = c.S3;
                        a.WriteU32(c.SP + 96u, c.V0);
                        c.V0 = a.ReadU32(c.S1);
                        c.A1 = a.ReadU32(c.SP + 168u);
                        c.V1 = (uint)(short)a.ReadU16(c.V0 + 34u);
                        c.V0 = 4096u;
                        a.WriteU32(c.SP + 104u, c.V0);
                        a.WriteU32(c.SP + 100u, c.V1);
                        c.RA = 2149399980u;
                        SoTN_main.ScaleMatrix(c, m);
                        c.A0 = c.S3;
                        c.RA = 2149399988u;
                        SoTN_main.SetRotMatrix(c, m);
                        c.A0 = c.S3;
                        c.RA = 2149399996u;
                        SoTN_main.SetTransMatrix(c, m);
                        // RotTransPers4 projects four fixed vertices into the shape record's
                        // corner fields at +8, +20, +32 and +44. Its fifth to tenth arguments go
                        // on the stack at SP+16..36.
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 12700u;
                        c.A1 = 2149056512u;
                        c.A1 = c.A1 + 12708u;
                        c.A2 = 2149056512u;
                        c.A2 = c.A2 + 12716u;
                        c.A3 = 2149056512u;
                        c.A3 = c.A3 + 12724u;
                        c.V0 = c.S1 + 8u;
                        a.WriteU32(c.SP + 16u, c.V0);
                        c.V0 = c.S1 + 20u;
                        a.WriteU32(c.SP + 20u, c.V0);
                        c.V0 = c.S1 + 32u;
                        a.WriteU32(c.SP + 24u, c.V0);
                        c.V0 = c.S1 + 44u;
                        a.WriteU32(c.SP + 28u, c.V0);
                        a.WriteU32(c.SP + 32u, c.FP);
                        a.WriteU32(c.SP + 36u, c.S7);
                        c.RA = 2149400072u;
                        SoTN_main.RotTransPers4(c, m);
                        // Each pass sets both +32 and +34 to the old +34 minus 16 (4096 becomes
                        // 4080). The spin at +26 grows by 8, +44 by 16 and +46 by 32, so every
                        // call moves the animation on.
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16(c.V1 + 34u);
                        c.V0 = c.V0 - 16u;
                        a.WriteU16(c.V1 + 34u, (ushort)c.V0);
                        a.WriteU16(c.V1 + 32u, (ushort)c.V0);
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16(c.V1 + 26u);
                        c.V0 = c.V0 + 8u;
                        a.WriteU16(c.V1 + 26u, (ushort)c.V0);
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16(c.V1 + 44u);
                        c.V0 = c.V0 + 16u;
                        a.WriteU16(c.V1 + 44u, (ushort)c.V0);
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16(c.V1 + 46u);
                        c.S5 = c.S5 + 1u;
                        c.V0 = c.V0 + 32u;
                        a.WriteU16(c.V1 + 46u, (ushort)c.V0);
                        // Two link reads step past the parameter record to the next shape record.
                        c.S1 = a.ReadU32(c.S1);
                        c.V0 = (uint)((int)c.S5 < 24 ? 1 : 0);
                        c.S1 = a.ReadU32(c.S1);
                    } while (c.V0 != 0u);
                    L3: ;
                    // The group limit is re-read from +136 on every pass.
                    c.V0 = (uint)(short)a.ReadU16(c.S2 + 136u);
                    c.S6 = c.S6 + 1u;
                    c.V0 = c.V0 + 1u;
                    c.V0 = (uint)((int)c.S6 < (int)c.V0 ? 1 : 0);
                } while (c.V0 != 0u);
            }
            // The step advances only when all eight groups have collapsed in this call.
            c.T0 = a.ReadU32(c.SP + 160u);
            c.V0 = 8u;
            if (c.T0 == c.V0) {
                c.V0 = a.ReadU16(c.S2 + 44u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 44u, (ushort)c.V0);
            }
            // The square record at +128 is then resized from the size at +132; in this path a size
            // of 257 or more is capped at 224 by L7.
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 132u);
            c.S1 = a.ReadU32(c.S2 + 128u);
            c.S4 = (uint)(short)a.ReadU16(c.S2 + 2u);
            a.WriteU32(c.SP + 152u, c.V0);
            c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
            goto L7;
            // Falling block: after MoveEntity_lib, 8192 is added to the speed at +12. A routine
            // read from a fixed address then probes the point (x, y + 4) and writes its result to
            // SP+40.
            L4: ;
            c.RA = 2149400280u;
            MoveEntity_lib(c, m);
            c.A2 = c.SP + 40u;
            c.A3 = 0u;
            c.A0 = (uint)(short)a.ReadU16(c.S2 + 2u);
            c.V0 = a.ReadU32(c.S2 + 12u);
            c.A1 = a.ReadU16(c.S2 + 6u);
            c.V0 = c.V0 + 8192u;
            c.A1 = c.A1 + 4u;
            c.A1 = c.A1 << 16;
            a.WriteU32(c.S2 + 12u, c.V0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149400336u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 40u);
            c.V0 = c.V0 & 1u;
            // Bit 0 of the result marks a hit: the half-word at SP+64 is added to y, the speed is
            // cleared and +132 drops by one. When +132 reaches 0 in its low 16 bits, step 5 is set
            // and the method exits; every other case falls into L5.
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S2 + 6u);
                a.WriteU32(c.S2 + 12u, 0u);
                c.A0 = a.ReadU16(c.SP + 64u);
                c.V1 = a.ReadU16(c.S2 + 132u);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 - 1u;
                a.WriteU16(c.S2 + 132u, (ushort)c.V1);
                c.V1 = c.V1 << 16;
                if (c.V1 != 0u) {
                    a.WriteU16(c.S2 + 6u, (ushort)c.V0);
                } else {
                    a.WriteU16(c.S2 + 6u, (ushort)c.V0);
                    c.V0 = 5u;
                    a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                    goto L12;
                }
            }
            // Shrink block: a positive size at +132 loses 32 per call, so 100 becomes 68. A size
            // of 0 or less is reset to 16 and the step is set to 5.
            L5: ;
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 132u);
            if ((int)c.V0 <= 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 32u;
                a.WriteU16(c.S2 + 132u, (ushort)c.V0);
                goto L6;
            }
            c.V0 = 16u;
            a.WriteU16(c.S2 + 132u, (ushort)c.V0);
            c.V0 = 5u;
            a.WriteU16(c.S2 + 44u, (ushort)c.V0);
            L6: ;
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 132u);
            c.S1 = a.ReadU32(c.S2 + 128u);
            c.S4 = (uint)(short)a.ReadU16(c.S2 + 2u);
            a.WriteU32(c.SP + 152u, c.V0);
            // Sizes of 225 or more are capped at 224 before the square is set.
            c.V0 = (uint)((int)c.V0 < 225 ? 1 : 0);
            // Shared resize: half-size h from SP+152 puts the corners at x ± h and y ± h. With x
            // 128, y 120 and h 68 this gives x 60..196 and y 52..188.
            L7: ;
            if (c.V0 != 0u) {
                c.V0 = 224u;
            } else {
                c.V0 = 224u;
                a.WriteU32(c.SP + 152u, c.V0);
            }
            c.V0 = a.ReadU16(c.SP + 152u);
            c.V1 = c.S4 - c.V0;
            c.A0 = c.V0 + c.S4;
            a.WriteU16(c.S1 + 32u, (ushort)c.V1);
            a.WriteU16(c.S1 + 8u, (ushort)c.V1);
            a.WriteU16(c.S1 + 44u, (ushort)c.A0);
            a.WriteU16(c.S1 + 20u, (ushort)c.A0);
            c.S4 = (uint)(short)a.ReadU16(c.S2 + 6u);
            c.V1 = c.S4 - c.V0;
            c.V0 = c.V0 + c.S4;
            a.WriteU16(c.S1 + 22u, (ushort)c.V1);
            a.WriteU16(c.S1 + 10u, (ushort)c.V1);
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            a.WriteU16(c.S1 + 34u, (ushort)c.V0);
            goto L12;
            // The slot index stored at +100 during setup is passed to a routine read from a fixed
            // address. Then y moves up by 4, the step advances, and control falls into L9.
            L8: ;
            c.A0 = a.ReadU32(c.S2 + 100u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14412u);
            c.RA = 2149400576u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V1 = a.ReadU16(c.S2 + 44u);
            c.V0 = a.ReadU16(c.S2 + 6u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 - 4u;
            a.WriteU16(c.S2 + 6u, (ushort)c.V0);
            a.WriteU16(c.S2 + 44u, (ushort)c.V1);
            L9: ;
            // The half-word at +48 indexes a table of half-words. Indexes 0..16 use their entry
            // directly, while 17 and above take the branch below.
            c.V1 = a.ReadU16(c.S2 + 48u);
            c.V0 = (uint)(c.V1 < 17u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = c.V1 << 1;
            } else {
                // For 17 and above, a nonzero word at a fixed address forces index 23 and puts 3
                // at +38. Otherwise +38 gets 11, and +48 takes the current index's table entry
                // without the 0x8000 flag.
                c.V0 = c.V1 << 1;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 13920u);
                if (c.V0 == 0u) {
                    c.V1 = 23u;
                } else {
                    c.V1 = 23u;
                    a.WriteU16(c.S2 + 48u, (ushort)c.V1);
                    a.WriteU16(c.S2 + 48u, (ushort)c.V1);
                    c.V1 = a.ReadU16(c.S2 + 48u);
                    c.V0 = 3u;
                    a.WriteU16(c.S2 + 38u, (ushort)c.V0);
                    c.V0 = 2149318656u;
                    c.V0 = c.V0 + 25584u;
                    a.WriteU32(c.S2 + 40u, c.V0);
                    c.V0 = 16u;
                    a.WriteU16(c.S2 + 82u, (ushort)0);
                    a.WriteU16(c.S2 + 80u, (ushort)0);
                    goto L11;
                }
                c.V0 = 11u;
                a.WriteU16(c.S2 + 38u, (ushort)c.V0);
                c.V0 = 2149318656u;
                c.V0 = c.V0 + 30364u;
                a.WriteU32(c.S2 + 40u, c.V0);
                c.V0 = a.ReadU16(c.S2 + 48u);
                c.V1 = 16u;
                a.WriteU16(c.S2 + 82u, (ushort)0);
                a.WriteU16(c.S2 + 80u, (ushort)0);
                a.WriteU8(c.S2 + 109u, (byte)c.V1);
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 12732u);
                a.WriteU16(c.S2 + 44u, (ushort)0);
                a.WriteU16(c.S2 + 48u, (ushort)c.V0);
                goto L12;
            }
            // The index was doubled above to address its entry. An entry whose low 12 bits are
            // below 128 sets 3 at +38 and the first code address at +40, and clears +80/+82. At
            // 128 or more it sets 10 and the second address, and 128 is subtracted.
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16(c.At + 12732u);
            c.V1 = c.V0 & 4095u;
            a.WriteU16(c.S2 + 48u, (ushort)c.V0);
            c.V0 = (uint)((int)c.V1 < 128 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 3u;
            } else {
                c.V0 = 3u;
                a.WriteU16(c.S2 + 38u, (ushort)c.V0);
                c.V0 = 2149318656u;
                c.V0 = c.V0 + 25584u;
                a.WriteU32(c.S2 + 40u, c.V0);
                a.WriteU16(c.S2 + 82u, (ushort)0);
                a.WriteU16(c.S2 + 80u, (ushort)0);
                goto L10;
            }
            c.V1 = c.V1 - 128u;
            c.V0 = 10u;
            a.WriteU16(c.S2 + 38u, (ushort)c.V0);
            c.V0 = 2149318656u;
            c.V0 = c.V0 + 28164u;
            a.WriteU32(c.S2 + 40u, c.V0);
            L10: ;
            a.WriteU16(c.S2 + 48u, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S2 + 48u);
            c.V0 = 16u;
            // Common tail: byte +109 becomes 16, the step resets to 0, and +48 keeps the value
            // with bit 15 set. For example, entry 0x0085 gives 133, which is 128 or more, so 5 is
            // stored as 0x8005.
            L11: ;
            a.WriteU8(c.S2 + 109u, (byte)c.V0);
            a.WriteU16(c.S2 + 44u, (ushort)0);
            c.V1 = c.V1 | 32768u;
            a.WriteU16(c.S2 + 48u, (ushort)c.V1);
        }
        // Single exit: restores every register saved on entry, S2 included, and releases the
        // 232-byte frame.
        L12: ;
        c.RA = a.ReadU32(c.SP + 228u);
        c.FP = a.ReadU32(c.SP + 224u);
        c.S7 = a.ReadU32(c.SP + 220u);
        c.S6 = a.ReadU32(c.SP + 216u);
        c.S5 = a.ReadU32(c.SP + 212u);
        c.S4 = a.ReadU32(c.SP + 208u);
        c.S3 = a.ReadU32(c.SP + 204u);
        c.S2 = a.ReadU32(c.SP + 200u);
        c.S1 = a.ReadU32(c.SP + 196u);
        c.S0 = a.ReadU32(c.SP + 192u);
        c.SP = c.SP + 232u;
    }
}
