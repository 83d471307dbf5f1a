/*
 * Runs one update of an entity whose address arrives in A0, choosing its work by the u16 step at
 * entity+44. A step of 7 or more does nothing. Otherwise a per-step word from a table is compared
 * against fixed values to pick one of four phases, and several phases have two entry points. The
 * first phase initialises the entity, obtains a record index from a function-pointer call and
 * prepares a chain of 52-byte records reached through the pointers stored at entity+124 and
 * entity+128. Later phases animate that chain with RotMatrix, TransMatrix, ScaleMatrix and
 * RotTransPers4, and resize a quad around the entity's coordinates at +2 and +6. Phases move
 * forward by writing entity+44, while the counters at +132, +134 and +136 carry progress from one
 * call to the next.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    using static SoTN_main;
    public static partial class SoTN_bo7
    {
        /// <summary>
        /// Takes the entity address in A0. All results are writes to guest memory through the
        /// PSMemory view, and the method returns no value of its own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO7_EntityLifeUpSpawn(CpuContext c, IMemory m)
        {
            // Every access below goes through the PSMemory view, and the cast throws if m is any
            // other IMemory implementation.
            PSMemory v = (PSMemory)m;
            // Reserves a 232-byte frame. Bytes 192 to 231 hold the ten saved registers, and the
            // lower area serves as scratch vectors, a matrix and outgoing arguments between SP+16
            // and SP+168.
            c.SP -= 232;
            v.WriteU32(c.SP + 200, c.S2);
            // S2 keeps the entity address for the rest of the method. The first phase's loops
            // reuse it as a counter, but only after their last use of the entity.
            c.S2 = c.A0;
            v.WriteU32(c.SP + 228, c.RA);
            v.WriteU32(c.SP + 224, c.FP);
            v.WriteU32(c.SP + 220, c.S7);
            v.WriteU32(c.SP + 216, c.S6);
            v.WriteU32(c.SP + 212, c.S5);
            v.WriteU32(c.SP + 208, c.S4);
            v.WriteU32(c.SP + 204, c.S3);
            v.WriteU32(c.SP + 196, c.S1);
            v.WriteU32(c.SP + 192, c.S0);
            // A step value of 7 or more skips straight to the register restore and does no work.
            c.V1 = v.ReadU16(c.S2 + 44);
            c.V0 = c.V1 < 7 ? 1u : 0;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // Each step indexes a table of 4-byte words starting at this base plus 12192, so
                // step 3 reads the word at base+12204. The word is not called here but compared
                // against fixed values, which lets several steps share a phase and lets a phase be
                // entered at one of two points.
                c.At = 2149122048u;
                c.At += c.V0;
                c.V0 = v.ReadU32(c.At + 12192);
                uint target = c.V0;
                bool place = false;
                if (target == 2149195600u)
                {
                    // First phase: passes the data at base+1048 to BO7_InitializeEntity.
                    c.A0 = 2149056512u;
                    c.A0 += 1048;
                    c.RA = 2149195616u;
                    BO7_InitializeEntity(c, m);
                    c.A0 = 4;
                    c.V0 = 2;
                    // These are written after the initialise call, so they take effect over
                    // anything it stores at +84 and +86.
                    v.WriteU16(c.S2 + 84, (ushort)(c.V0));
                    v.WriteU16(c.S2 + 86, (ushort)(0u));
                    c.V0 = 2147745792u;
                    // Loads a function pointer from a global slot and calls it with A0=4 and
                    // A1=385. Its V0 result, cut to a signed 16-bit value, is used as a record
                    // index. A result of -1 sends the entity to step 6 instead.
                    c.V0 = v.ReadU32(c.V0 - 14368);
                    c.A1 = 385;
                    c.RA = 2149195652u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    // The shift pair sign-extends the low 16 bits, so 0xFFFF becomes -1
                    // (4294967295 as uint), which is the value the comparison below tests.
                    c.A0 = (uint)(((int)c.V0) >> 16);
                    c.V0 = 4294967295u;
                    if (c.A0 != c.V0)
                    {
                        // Computes index*52 with shifts and adds: 2i+i gives 3i, shifting left by
                        // 2 gives 12i, adding i gives 13i, and shifting left by 2 again gives 52i.
                        // For index 3 that is 156, so S1 becomes the record array base + 156.
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652;
                        c.S1 = c.V0 + c.V1;
                        // Keeps the index at +100, where the fourth phase later passes it to
                        // another function pointer. The record address goes to +128, and bit 23
                        // (8388608) is set in the flag word at +52 without disturbing its other
                        // bits.
                        c.V0 = v.ReadU32(c.S2 + 52);
                        c.V1 = 8388608;
                        v.WriteU32(c.S2 + 100, (uint)(c.A0));
                        v.WriteU32(c.S2 + 128, c.S1);
                        c.V0 = c.V0 | c.V1;
                        v.WriteU32(c.S2 + 52, c.V0);
                        c.V0 = 26;
                        // Fills the head record's fixed fields: u16 26 at +26 and 415 at +14, then
                        // the byte values 63, 192, 0 and 255 at the paired offsets 48/24, 25/13,
                        // 36/12 and 49/37.
                        v.WriteU16(c.S1 + 26, (ushort)(c.V0));
                        c.V0 = 415;
                        v.WriteU16(c.S1 + 14, (ushort)(c.V0));
                        c.V0 = 63;
                        v.WriteU8(c.S1 + 48, (byte)(c.V0));
                        v.WriteU8(c.S1 + 24, (byte)(c.V0));
                        c.V0 = 192;
                        v.WriteU8(c.S1 + 25, (byte)(c.V0));
                        v.WriteU8(c.S1 + 13, (byte)(c.V0));
                        c.V0 = 255;
                        v.WriteU8(c.S1 + 36, (byte)(0));
                        v.WriteU8(c.S1 + 12, (byte)(0));
                        v.WriteU8(c.S1 + 49, (byte)(c.V0));
                        v.WriteU8(c.S1 + 37, (byte)(c.V0));
                        // The u16 fields at +8, +20, +32 and +44 get the entity's u16 at +2. The
                        // fields at +10, +22, +34 and +46 get a second read of that same +2 field.
                        c.V0 = v.ReadU16(c.S2 + 2);
                        c.S0 = 0;
                        v.WriteU16(c.S1 + 44, (ushort)(c.V0));
                        v.WriteU16(c.S1 + 32, (ushort)(c.V0));
                        v.WriteU16(c.S1 + 20, (ushort)(c.V0));
                        v.WriteU16(c.S1 + 8, (ushort)(c.V0));
                        c.V1 = v.ReadU16(c.S2 + 2);
                        c.V0 = 192;
                        v.WriteU16(c.S1 + 38, (ushort)(c.V0));
                        c.V0 = 51;
                        v.WriteU16(c.S1 + 50, (ushort)(c.V0));
                        v.WriteU16(c.S1 + 46, (ushort)(c.V1));
                        v.WriteU16(c.S1 + 34, (ushort)(c.V1));
                        v.WriteU16(c.S1 + 22, (ushort)(c.V1));
                        v.WriteU16(c.S1 + 10, (ushort)(c.V1));
                        // Offset 0 of each record holds a link to the next item. The head's
                        // successor starts the chain that later phases walk, and it is saved at
                        // entity+124.
                        c.S1 = v.ReadU32(c.S1);
                        // S3 = 32 is the byte written to offsets 4, 16, 28 and 40 of every record
                        // in the loops below.
                        c.S3 = 32;
                        v.WriteU32(c.S2 + 124, c.S1);
                        // Three nested loops visit 8 x 3 x 8 = 192 record/item pairs. S0 counts
                        // outer passes up to 8, S6 counts middle passes up to 3, and S5 counts
                        // inner passes up to 8. S2 is reused as an offset that restarts at 0 on
                        // each outer pass and grows by 1344 per middle pass, giving 0, 1344 and
                        // 2688.
                        c.S6 = 0;
                        while (true)
                        {
                            // Every loop in this method polls pending interrupts at the top of
                            // each pass.
                            Interrupts.Poll(c, m);
                            c.S2 = 0;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.S5 = 0;
                                // S4 holds this middle pass's offset, and the inner loop writes it
                                // unchanged into each item's +46.
                                c.S4 = c.S2;
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    c.A0 = c.S1;
                                    c.RA = 2149195892u;
                                    // The record is handed to BO7_UnkPolyFunc2 first, so the
                                    // fields written afterwards are set over whatever it leaves.
                                    BO7_UnkPolyFunc2(c, m);
                                    // V1 is the item linked from this record. The record's own
                                    // fields are written through S1 and the item's fields through
                                    // V1.
                                    c.V1 = v.ReadU32(c.S1);
                                    c.V0 = 26;
                                    v.WriteU16(c.S1 + 26, (ushort)(c.V0));
                                    c.V0 = 404;
                                    v.WriteU16(c.S1 + 14, (ushort)(c.V0));
                                    c.V0 = 16;
                                    v.WriteU8(c.S1 + 48, (byte)(c.V0));
                                    v.WriteU8(c.S1 + 24, (byte)(c.V0));
                                    c.V0 = 80;
                                    v.WriteU8(c.S1 + 25, (byte)(c.V0));
                                    v.WriteU8(c.S1 + 13, (byte)(c.V0));
                                    c.V0 = 96;
                                    v.WriteU8(c.S1 + 49, (byte)(c.V0));
                                    v.WriteU8(c.S1 + 37, (byte)(c.V0));
                                    c.V0 = 4096;
                                    v.WriteU8(c.S1 + 36, (byte)(0));
                                    v.WriteU8(c.S1 + 12, (byte)(0));
                                    v.WriteU8(c.S1 + 40, (byte)(c.S3));
                                    v.WriteU8(c.S1 + 28, (byte)(c.S3));
                                    v.WriteU8(c.S1 + 16, (byte)(c.S3));
                                    v.WriteU8(c.S1 + 4, (byte)(c.S3));
                                    v.WriteU8(c.S1 + 41, (byte)(0));
                                    v.WriteU8(c.S1 + 29, (byte)(0));
                                    v.WriteU8(c.S1 + 17, (byte)(0));
                                    v.WriteU8(c.S1 + 5, (byte)(0));
                                    v.WriteU8(c.S1 + 42, (byte)(0));
                                    v.WriteU8(c.S1 + 30, (byte)(0));
                                    v.WriteU8(c.S1 + 18, (byte)(0));
                                    v.WriteU8(c.S1 + 6, (byte)(0));
                                    // The item's u16 fields at +32 and +34 both start at 4096. The
                                    // second phase uses them as the X and Y factors for
                                    // ScaleMatrix and lowers them by 16 on each pass.
                                    v.WriteU16(c.V1 + 34, (ushort)(c.V0));
                                    v.WriteU16(c.V1 + 32, (ushort)(c.V0));
                                    c.V1 = v.ReadU32(c.S1);
                                    // Item +26 gets S5<<9, which spreads the eight items of a pass
                                    // as 0, 512, 1024 up to 3584. Item +44 starts at 0 and +46 at
                                    // the middle-pass offset. Together these three u16 values form
                                    // the rotation vector that the second phase gives to
                                    // RotMatrix.
                                    c.V0 = c.S5 << 9;
                                    v.WriteU16(c.V1 + 26, (ushort)(c.V0));
                                    c.V0 = v.ReadU32(c.S1);
                                    v.WriteU16(c.V0 + 44, (ushort)(0));
                                    c.V0 = v.ReadU32(c.S1);
                                    v.WriteU16(c.V0 + 46, (ushort)(c.S4));
                                    c.V1 = v.ReadU32(c.S1);
                                    // 4294639616 is -327680 as a signed word, which is -5 in the
                                    // 16.16 form that the second phase adds to the position held
                                    // at item +20/+22. The item's +16 is cleared, +20 is set to
                                    // 128 and +10 is cleared.
                                    c.V0 = 4294639616u;
                                    v.WriteU32(c.V1 + 12, c.V0);
                                    c.V0 = v.ReadU32(c.S1);
                                    v.WriteU32(c.V0 + 16, (uint)(0));
                                    c.V1 = v.ReadU32(c.S1);
                                    c.V0 = 128;
                                    v.WriteU16(c.V1 + 20, (ushort)(c.V0));
                                    c.V0 = v.ReadU32(c.S1);
                                    v.WriteU16(c.V0 + 10, (ushort)(0));
                                    // Each looped record gets 192 at +38 and 115 at +50.
                                    c.V0 = 192;
                                    v.WriteU16(c.S1 + 38, (ushort)(c.V0));
                                    c.V0 = 115;
                                    v.WriteU16(c.S1 + 50, (ushort)(c.V0));
                                    // Steps from the record to its item and clears bit 1 of the
                                    // item's u16 at +50 (mask 65533). It then follows the item's
                                    // own link to the next record, so each pass consumes two
                                    // links.
                                    c.S1 = v.ReadU32(c.S1);
                                    c.V0 = v.ReadU16(c.S1 + 50);
                                    c.S5++;
                                    c.V0 = c.V0 & 65533;
                                    v.WriteU16(c.S1 + 50, (ushort)(c.V0));
                                    c.V0 = (int)c.S5 < 8 ? 1u : 0;
                                    c.S1 = v.ReadU32(c.S1);
                                } while (c.V0 != 0);
                                // The middle loop ends after three passes. S6 is cleared again at
                                // the end of each outer pass, so the next outer pass repeats all
                                // three.
                                c.S6++;
                                c.V0 = (int)c.S6 < 3 ? 1u : 0;
                                if (c.V0 == 0) break;
                                c.S2 = c.S2 + 1344;
                            }
                            c.S2 = c.S2 + 1344;
                            // The outer loop ends when S0 reaches 8. S2 restarts at 0 on each
                            // outer pass, so the same three offsets repeat.
                            c.S0++;
                            c.V0 = (int)c.S0 < 8 ? 1u : 0;
                            if (c.V0 == 0) break;
                            c.S6 = 0;
                        }
                        c.S6 = 0;
                        // With the chain set up, another global function pointer is called with
                        // A0=2002.
                        c.V0 = 2147745792u;
                        c.V0 = v.ReadU32(c.V0 - 14372);
                        c.A0 = 2002;
                        c.RA = 2149196208u;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    else
                    {
                        // No index was returned (-1), so the entity's step becomes 6 and the chain
                        // setup is skipped.
                        c.V0 = c.A0 << 1;
                        c.V0 = 6;
                        v.WriteU16(c.S2 + 44, (ushort)(c.V0));
                    }
                }
                else if (target == 2149196216u || target == 2149196292u)
                {
                    if (target == 2149196216u)
                    {
                        // Second phase, main entry. The u16 at +134 counts down, and each call
                        // that finds it at 0 reloads it with 2 and adds 1 to the count at +136.
                        // Starting from 0, the calls store 1, 0, 1, 0 and so on, so +136 grows on
                        // every second call. The other entry point skips this counter and only
                        // redraws.
                        c.V0 = (uint)(short)v.ReadU16(c.S2 + 134);
                        if (c.V0 != 0)
                        {
                            c.V1 = 2;
                        }
                        else
                        {
                            c.V1 = 2;
                            c.V0 = v.ReadU16(c.S2 + 136);
                            v.WriteU16(c.S2 + 134, (ushort)(c.V1));
                            c.V0 = c.V0 + 1;
                            v.WriteU16(c.S2 + 136, (ushort)(c.V0));
                        }
                        c.V0 = v.ReadU16(c.S2 + 134);
                        c.V1 = (uint)(short)v.ReadU16(c.S2 + 136);
                        c.V0 = c.V0 - 1;
                        c.V1 = (int)c.V1 < 8 ? 1u : 0;
                        // Once +136 reaches 8 it is held at 7 and the step advances, so the pass
                        // count below (+136 + 1) tops out at 8.
                        if (c.V1 != 0)
                        {
                            v.WriteU16(c.S2 + 134, (ushort)(c.V0));
                        }
                        else
                        {
                            v.WriteU16(c.S2 + 134, (ushort)(c.V0));
                            c.V0 = v.ReadU16(c.S2 + 44);
                            c.V1 = 7;
                            v.WriteU16(c.S2 + 136, (ushort)(c.V1));
                            c.V0 = c.V0 + 1;
                            v.WriteU16(c.S2 + 44, (ushort)(c.V0));
                        }
                    }
                    // Sets up projection for the RotTransPers calls: a screen distance of 512 and
                    // a screen offset at the entity's sign-extended coordinates at +2 and +6.
                    c.A0 = 512;
                    c.RA = 2149196300u;
                    SetGeomScreen(c, m);
                    c.A0 = (uint)(short)v.ReadU16(c.S2 + 2);
                    c.A1 = (uint)(short)v.ReadU16(c.S2 + 6);
                    // S6 counts passes, and the word at SP+160 counts passes whose item has fallen
                    // below 8. Both start at 0 on every call.
                    c.S6 = 0;
                    v.WriteU32(c.SP + 160, 0);
                    c.RA = 2149196320u;
                    SetGeomOffset(c, m);
                    c.V0 = (uint)(short)v.ReadU16(c.S2 + 136);
                    // S1 starts at the chain head that the first phase saved at entity+124.
                    c.S1 = v.ReadU32(c.S2 + 124);
                    c.V0 = c.V0 + 1;
                    // Passes run while S6 < +136 + 1, so a +136 of 0 gives one pass and a +136 of
                    // 7 gives eight. A negative +136 makes the count 0 or less, and the loop is
                    // skipped.
                    if ((int)c.V0 <= 0)
                    {
                        c.T0 = c.SP + 96;
                    }
                    else
                    {
                        // SP+96 holds a three-word vector used as TransMatrix and ScaleMatrix
                        // input, and SP+112 holds the matrix being built. The vector address is
                        // parked at SP+168 and reloaded from there before each call that needs it.
                        c.T0 = c.SP + 96;
                        c.S3 = c.SP + 112;
                        v.WriteU32(c.SP + 168, c.T0);
                        do
                        {
                            Interrupts.Poll(c, m);
                            // Integrates the item's position. The signed u16 at +20 (whole part)
                            // and at +22 (fraction) form a 16.16 value, the word at +12 is added,
                            // and the sum is split back into the two fields. For example, +20 =
                            // 128, +22 = 0 and +12 = -327680 give 8388608 - 327680 = 8060928,
                            // which is stored as +20 = 123 and +22 = 0.
                            c.V1 = v.ReadU32(c.S1);
                            c.V0 = (uint)(short)v.ReadU16(c.V1 + 20);
                            c.A0 = (uint)(short)v.ReadU16(c.V1 + 22);
                            c.A1 = v.ReadU32(c.V1 + 12);
                            c.V0 = c.V0 << 16;
                            c.S4 = c.A0 + c.V0;
                            c.S4 = c.S4 + c.A1;
                            v.WriteU16(c.V1 + 22, (ushort)(c.S4));
                            c.V0 = v.ReadU32(c.S1);
                            c.V1 = (uint)(((int)c.S4) >> 16);
                            v.WriteU16(c.V0 + 20, (ushort)(c.V1));
                            c.A1 = v.ReadU32(c.S1);
                            c.A0 = v.ReadU32(c.A1 + 12);
                            // The word at +12 moves towards zero: while it is below -16384, it
                            // gains 14336 per pass. Starting from -327680 this takes 22 passes and
                            // ends at -12288, where the value then stays.
                            c.V0 = (int)c.A0 < -16384 ? 1u : 0;
                            if (c.V0 == 0)
                            {
                                c.S4 = c.V1;
                            }
                            else
                            {
                                c.S4 = c.V1;
                                c.V0 = c.A0 + 14336;
                                v.WriteU32(c.A1 + 12, c.V0);
                            }
                            c.V0 = v.ReadU32(c.S1);
                            c.V0 = (uint)(short)v.ReadU16(c.V0 + 20);
                            c.V0 = (int)c.V0 < 8 ? 1u : 0;
                            // While the whole part is 8 or more, the next 24 linked records are
                            // transformed. Once it falls below 8, the pass instead writes 8 into
                            // +50 of a block of 48 records.
                            if (c.V0 == 0)
                            {
                                c.V1 = 8;
                                c.S5 = 0;
                                // FP and S7 point at SP+152 and SP+156, which are reused as the
                                // interpolation and flag outputs of both RotTransPers calls.
                                c.FP = c.SP + 152;
                                c.S7 = c.SP + 156;
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    // Copies the item's u16 values at +44, +46 and +26 into the
                                    // short vector at SP+88..92, from which RotMatrix builds the
                                    // matrix in S3's buffer.
                                    c.V0 = v.ReadU32(c.S1);
                                    c.V0 = v.ReadU16(c.V0 + 44);
                                    v.WriteU16(c.SP + 88, (ushort)(c.V0));
                                    c.V0 = v.ReadU32(c.S1);
                                    c.V0 = v.ReadU16(c.V0 + 46);
                                    v.WriteU16(c.SP + 90, (ushort)(c.V0));
                                    c.V0 = v.ReadU32(c.S1);
                                    c.A0 = c.SP + 88;
                                    c.V0 = v.ReadU16(c.V0 + 26);
                                    c.A1 = c.S3;
                                    v.WriteU16(c.SP + 92, (ushort)(c.V0));
                                    c.RA = 2149196592u;
                                    RotMatrix(c, m);
                                    c.A0 = c.S3;
                                    c.A1 = v.ReadU32(c.SP + 168);
                                    // Sets the translation to (0, 0, 512), then loads the rotation
                                    // and the translation into the current transform.
                                    c.V0 = 512;
                                    v.WriteU32(c.SP + 96, (uint)(0));
                                    v.WriteU32(c.SP + 100, (uint)(0));
                                    v.WriteU32(c.SP + 104, c.V0);
                                    c.RA = 2149196620u;
                                    TransMatrix(c, m);
                                    c.A0 = c.S3;
                                    c.RA = 2149196628u;
                                    SetRotMatrix(c, m);
                                    c.A0 = c.S3;
                                    c.RA = 2149196636u;
                                    SetTransMatrix(c, m);
                                    c.A0 = c.SP + 144;
                                    c.A1 = c.SP + 80;
                                    c.A2 = c.FP;
                                    c.A3 = c.S7;
                                    // Projects the point (S4, 0, 0), where S4 is the item's whole
                                    // position from this pass. The screen X and Y go to SP+80 and
                                    // SP+82, and the returned value is kept in S0.
                                    v.WriteU16(c.SP + 144, (ushort)(c.S4));
                                    v.WriteU16(c.SP + 146, (ushort)(0));
                                    v.WriteU16(c.SP + 148, (ushort)(0));
                                    c.RA = 2149196668u;
                                    RotTransPers(c, m);
                                    // Builds a second matrix from the fixed rotation vector at
                                    // base+5228. Its translation is the projected point relative
                                    // to the entity's coordinates, with depth S0 taken as a signed
                                    // 16-bit value times 4 through <<16 then >>14. For example, a
                                    // return value of 300 gives a depth of 1200.
                                    c.A0 = 2149056512u;
                                    c.A0 += 5228;
                                    c.A1 = c.S3;
                                    c.S0 = c.V0;
                                    c.RA = 2149196688u;
                                    RotMatrix(c, m);
                                    c.A0 = c.S3;
                                    c.S0 = c.S0 << 16;
                                    c.V0 = (uint)(short)v.ReadU16(c.SP + 80);
                                    c.V1 = (uint)(short)v.ReadU16(c.S2 + 2);
                                    c.A1 = v.ReadU32(c.SP + 168);
                                    c.V0 = c.V0 - c.V1;
                                    v.WriteU32(c.SP + 96, (uint)(c.V0));
                                    c.V0 = (uint)(short)v.ReadU16(c.SP + 82);
                                    c.V1 = (uint)(short)v.ReadU16(c.S2 + 6);
                                    c.S0 = (uint)(((int)c.S0) >> 14);
                                    v.WriteU32(c.SP + 104, (uint)(c.S0));
                                    c.V0 = c.V0 - c.V1;
                                    v.WriteU32(c.SP + 100, (uint)(c.V0));
                                    c.RA = 2149196744u;
                                    TransMatrix(c, m);
                                    // Scales that matrix by the item's signed +32 and +34 on X and
                                    // Y and by 4096 on Z. Since 4096 is unit scale in the
                                    // library's fixed-point form, only X and Y change.
                                    c.V0 = v.ReadU32(c.S1);
                                    c.V0 = (uint)(short)v.ReadU16(c.V0 + 32);
                                    c.A0 = c.S3;
                                    v.WriteU32(c.SP + 96, (uint)(c.V0));
                                    c.V0 = v.ReadU32(c.S1);
                                    c.A1 = v.ReadU32(c.SP + 168);
                                    c.V1 = (uint)(short)v.ReadU16(c.V0 + 34);
                                    c.V0 = 4096;
                                    v.WriteU32(c.SP + 104, (uint)(c.V0));
                                    v.WriteU32(c.SP + 100, (uint)(c.V1));
                                    c.RA = 2149196792u;
                                    ScaleMatrix(c, m);
                                    c.A0 = c.S3;
                                    c.RA = 2149196800u;
                                    SetRotMatrix(c, m);
                                    c.A0 = c.S3;
                                    c.RA = 2149196808u;
                                    SetTransMatrix(c, m);
                                    // Projects the four fixed vectors at base+5152 to base+5176 (8
                                    // bytes apart) straight into the record's vertex XY fields at
                                    // +8, +20, +32 and +44. The fifth to tenth arguments are
                                    // passed on the stack at SP+16..36.
                                    c.A0 = 2149056512u;
                                    c.A0 += 5152;
                                    c.A1 = 2149056512u;
                                    c.A1 += 5160;
                                    c.A2 = 2149056512u;
                                    c.A2 += 5168;
                                    c.A3 = 2149056512u;
                                    c.A3 += 5176;
                                    c.V0 = c.S1 + 8;
                                    v.WriteU32(c.SP + 16, (uint)(c.V0));
                                    c.V0 = c.S1 + 20;
                                    v.WriteU32(c.SP + 20, (uint)(c.V0));
                                    c.V0 = c.S1 + 32;
                                    v.WriteU32(c.SP + 24, (uint)(c.V0));
                                    c.V0 = c.S1 + 44;
                                    v.WriteU32(c.SP + 28, (uint)(c.V0));
                                    v.WriteU32(c.SP + 32, (uint)(c.FP));
                                    v.WriteU32(c.SP + 36, (uint)(c.S7));
                                    c.RA = 2149196884u;
                                    RotTransPers4(c, m);
                                    // Animates the item for the next pass: both scale fields
                                    // become the old +34 minus 16, and the rotation components at
                                    // +26, +44 and +46 grow by 8, 16 and 32.
                                    c.V1 = v.ReadU32(c.S1);
                                    c.V0 = v.ReadU16(c.V1 + 34);
                                    c.V0 = c.V0 - 16;
                                    v.WriteU16(c.V1 + 34, (ushort)(c.V0));
                                    v.WriteU16(c.V1 + 32, (ushort)(c.V0));
                                    c.V1 = v.ReadU32(c.S1);
                                    c.V0 = v.ReadU16(c.V1 + 26);
                                    c.V0 = c.V0 + 8;
                                    v.WriteU16(c.V1 + 26, (ushort)(c.V0));
                                    c.V1 = v.ReadU32(c.S1);
                                    c.V0 = v.ReadU16(c.V1 + 44);
                                    c.V0 = c.V0 + 16;
                                    v.WriteU16(c.V1 + 44, (ushort)(c.V0));
                                    c.V1 = v.ReadU32(c.S1);
                                    c.V0 = v.ReadU16(c.V1 + 46);
                                    c.S5++;
                                    c.V0 = c.V0 + 32;
                                    v.WriteU16(c.V1 + 46, (ushort)(c.V0));
                                    // Follows two links, from record to item and from item to the
                                    // next record, before the next of the 24 passes.
                                    c.S1 = v.ReadU32(c.S1);
                                    c.V0 = (int)c.S5 < 24 ? 1u : 0;
                                    c.S1 = v.ReadU32(c.S1);
                                } while (c.V0 != 0);
                            }
                            else
                            {
                                // When the whole part is below 8, this counts the pass at SP+160,
                                // grows entity+132 by 4 and writes 8 into +50 of 48 consecutive
                                // 52-byte records. S0 runs from 47 down to 0, and S1 ends 48 x 52
                                // = 2496 bytes further on, so the next pass starts after the
                                // block.
                                c.V1 = 8;
                                c.T0 = v.ReadU32(c.SP + 160);
                                c.T0 = c.T0 + 1;
                                v.WriteU32(c.SP + 160, c.T0);
                                c.V0 = v.ReadU16(c.S2 + 132);
                                c.S0 = 47;
                                c.V0 = c.V0 + 4;
                                v.WriteU16(c.S2 + 132, (ushort)(c.V0));
                                while (true)
                                {
                                    Interrupts.Poll(c, m);
                                    v.WriteU16(c.S1 + 50, (ushort)(c.V1));
                                    c.S0--;
                                    if ((int)c.S0 < 0) break;
                                    c.S1 = c.S1 + 52;
                                }
                                c.S1 = c.S1 + 52;
                            }
                            // The bound is read again from +136 on every pass.
                            c.V0 = (uint)(short)v.ReadU16(c.S2 + 136);
                            c.S6++;
                            c.V0 = c.V0 + 1;
                            c.V0 = (int)c.S6 < (int)c.V0 ? 1u : 0;
                        } while (c.V0 != 0);
                    }
                    // The step advances only when exactly 8 passes in this call took the below-8
                    // branch, which needs +136 to be 7.
                    c.T0 = v.ReadU32(c.SP + 160);
                    c.V0 = 8;
                    if (c.T0 == c.V0)
                    {
                        c.V0 = v.ReadU16(c.S2 + 44);
                        c.V0 = c.V0 + 1;
                        v.WriteU16(c.S2 + 44, (ushort)(c.V0));
                    }
                    // Prepares the quad placement at the end: the size comes from the signed +132,
                    // the record from +128 and the centre X from +2. V0 records whether the size
                    // is below 257.
                    c.V0 = (uint)(short)v.ReadU16(c.S2 + 132);
                    c.S1 = v.ReadU32(c.S2 + 128);
                    c.S4 = (uint)(short)v.ReadU16(c.S2 + 2);
                    v.WriteU32(c.SP + 152, c.V0);
                    c.V0 = (int)c.V0 < 257 ? 1u : 0;
                    place = true;
                }
                else if (target == 2149197084u || target == 2149197220u)
                {
                    bool done = false;
                    if (target == 2149197084u)
                    {
                        // Third phase, main entry. func_80199E14 runs first, and then the word at
                        // +12 grows by 8192 per call. A global function pointer is then called
                        // with the entity's X, its Y+4 (sign-extended through <<16 and >>16), an
                        // output buffer at SP+40 and 0.
                        c.RA = 2149197092u;
                        func_80199E14(c, m);
                        c.A2 = c.SP + 40;
                        c.A3 = 0;
                        c.A0 = (uint)(short)v.ReadU16(c.S2 + 2);
                        c.V0 = v.ReadU32(c.S2 + 12);
                        c.A1 = v.ReadU16(c.S2 + 6);
                        c.V0 = c.V0 + 8192;
                        c.A1 = c.A1 + 4;
                        c.A1 = c.A1 << 16;
                        v.WriteU32(c.S2 + 12, (uint)(c.V0));
                        c.V0 = 2147745792u;
                        c.V0 = v.ReadU32(c.V0 - 14404);
                        c.A1 = (uint)(((int)c.A1) >> 16);
                        c.RA = 2149197148u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = v.ReadU32(c.SP + 40);
                        c.V0 = c.V0 & 1;
                        // When bit 0 of the first output word is set, the entity's Y moves by the
                        // u16 output at SP+64, +12 is cleared and +132 drops by 1. If the low 16
                        // bits of +132 reach 0, the step becomes 5 and the call ends without
                        // resizing.
                        if (c.V0 != 0)
                        {
                            c.V0 = v.ReadU16(c.S2 + 6);
                            v.WriteU32(c.S2 + 12, (uint)(0));
                            c.A0 = v.ReadU16(c.SP + 64);
                            c.V1 = v.ReadU16(c.S2 + 132);
                            c.V0 = c.V0 + c.A0;
                            c.V1 = c.V1 - 1;
                            v.WriteU16(c.S2 + 132, (ushort)(c.V1));
                            c.V1 = c.V1 << 16;
                            if (c.V1 != 0)
                            {
                                v.WriteU16(c.S2 + 6, (ushort)(c.V0));
                            }
                            else
                            {
                                v.WriteU16(c.S2 + 6, (ushort)(c.V0));
                                c.V0 = 5;
                                v.WriteU16(c.S2 + 44, (ushort)(c.V0));
                                done = true;
                            }
                        }
                    }
                    if (!done)
                    {
                        // Otherwise the size at +132 shrinks by 32 per call. Once it is 0 or
                        // negative, it is set to 16 and the step becomes 5. For example, 100 gives
                        // 68, 36, 4 and -28, and the next call resets it to 16.
                        c.V0 = (uint)(short)v.ReadU16(c.S2 + 132);
                        if ((int)c.V0 <= 0)
                        {
                            c.V1 = c.V0;
                            c.V0 = 16;
                            v.WriteU16(c.S2 + 132, (ushort)(c.V0));
                            c.V0 = 5;
                            v.WriteU16(c.S2 + 44, (ushort)(c.V0));
                        }
                        else
                        {
                            c.V1 = c.V0;
                            c.V0 = c.V1 - 32;
                            v.WriteU16(c.S2 + 132, (ushort)(c.V0));
                        }
                        // Uses the same placement setup as the second phase, but with a size limit
                        // of 225.
                        c.V0 = (uint)(short)v.ReadU16(c.S2 + 132);
                        c.S1 = v.ReadU32(c.S2 + 128);
                        c.S4 = (uint)(short)v.ReadU16(c.S2 + 2);
                        v.WriteU32(c.SP + 152, c.V0);
                        c.V0 = (int)c.V0 < 225 ? 1u : 0;
                        place = true;
                    }
                }
                else if (target == 2149197364u || target == 2149197412u)
                {
                    if (target == 2149197364u)
                    {
                        // Fourth phase, main entry. It hands the index saved at +100 to a global
                        // function pointer, adds 1 to the step and subtracts 4 from Y.
                        c.A0 = v.ReadU32(c.S2 + 100);
                        c.V0 = 2147745792u;
                        c.V0 = v.ReadU32(c.V0 - 14412);
                        c.RA = 2149197388u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = v.ReadU16(c.S2 + 44);
                        c.V0 = v.ReadU16(c.S2 + 6);
                        c.V1 = c.V1 + 1;
                        c.V0 = c.V0 - 4;
                        v.WriteU16(c.S2 + 6, (ushort)(c.V0));
                        v.WriteU16(c.S2 + 44, (ushort)(c.V1));
                    }
                    // Every path after this writes 0 to the step at +44. Values of +48 from 0 to
                    // 16 index a table of u16 entries at base+5184, two bytes apart, so a value of
                    // 5 reads base+5194.
                    c.V1 = v.ReadU16(c.S2 + 48);
                    c.V0 = c.V1 < 17 ? 1u : 0;
                    bool mark = false;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.V1 << 1;
                        c.At = 2149056512u;
                        c.At += c.V0;
                        // The low 12 bits of the entry choose between two settings. At 128 or
                        // more, 128 is subtracted and +38 and +40 get 10 and one pointer. Below
                        // 128, they get 3 and another pointer, and +80 and +82 are cleared. The
                        // raw entry stored first is replaced by the reduced value. For example,
                        // 130 gives 2 with 10, and 5 gives 5 with 3.
                        c.V0 = v.ReadU16(c.At + 5184);
                        c.V1 = c.V0 & 4095;
                        v.WriteU16(c.S2 + 48, (ushort)(c.V0));
                        c.V0 = (int)c.V1 < 128 ? 1u : 0;
                        if (c.V0 == 0)
                        {
                            c.V0 = 3;
                            c.V1 = c.V1 - 128;
                            c.V0 = 10;
                            v.WriteU16(c.S2 + 38, (ushort)(c.V0));
                            c.V0 = 2149187584u;
                            c.V0 = c.V0 - 16748;
                            v.WriteU32(c.S2 + 40, c.V0);
                        }
                        else
                        {
                            c.V0 = 3;
                            v.WriteU16(c.S2 + 38, (ushort)(c.V0));
                            c.V0 = 2149187584u;
                            c.V0 = c.V0 - 19328;
                            v.WriteU32(c.S2 + 40, c.V0);
                            v.WriteU16(c.S2 + 82, (ushort)(0));
                            v.WriteU16(c.S2 + 80, (ushort)(0));
                        }
                        v.WriteU16(c.S2 + 48, (ushort)(c.V1));
                        c.V1 = v.ReadU16(c.S2 + 48);
                        c.V0 = 16;
                        mark = true;
                    }
                    else
                    {
                        // Values of 17 or more, including any with bit 15 set by an earlier call,
                        // test a global word instead of the table.
                        c.V0 = c.V1 << 1;
                        c.V0 = 2147745792u;
                        c.V0 = v.ReadU32(c.V0 - 13920);
                        if (c.V0 == 0)
                        {
                            // If the global word is zero: +38 and +40 get 11 and a third pointer,
                            // +109 is set to 16, +80 and +82 are cleared, the step is reset to 0,
                            // and +48 is replaced by the table entry at its current value without
                            // bit 15 being set.
                            c.V1 = 23;
                            c.V0 = 11;
                            v.WriteU16(c.S2 + 38, (ushort)(c.V0));
                            c.V0 = 2149187584u;
                            c.V0 = c.V0 - 14548;
                            v.WriteU32(c.S2 + 40, c.V0);
                            c.V0 = v.ReadU16(c.S2 + 48);
                            c.V1 = 16;
                            v.WriteU16(c.S2 + 82, (ushort)(0));
                            v.WriteU16(c.S2 + 80, (ushort)(0));
                            v.WriteU8(c.S2 + 109, (byte)(c.V1));
                            c.V0 = c.V0 << 1;
                            c.At = 2149056512u;
                            c.At += c.V0;
                            c.V0 = v.ReadU16(c.At + 5184);
                            v.WriteU16(c.S2 + 44, (ushort)(0));
                            v.WriteU16(c.S2 + 48, (ushort)(c.V0));
                        }
                        else
                        {
                            // If the global word is non-zero: +48 becomes 23, and +38 and +40 get
                            // 3 and the same pointer as the below-128 case.
                            c.V1 = 23;
                            v.WriteU16(c.S2 + 48, (ushort)(c.V1));
                            v.WriteU16(c.S2 + 48, (ushort)(c.V1));
                            c.V1 = v.ReadU16(c.S2 + 48);
                            c.V0 = 3;
                            v.WriteU16(c.S2 + 38, (ushort)(c.V0));
                            c.V0 = 2149187584u;
                            c.V0 = c.V0 - 19328;
                            v.WriteU32(c.S2 + 40, c.V0);
                            c.V0 = 16;
                            v.WriteU16(c.S2 + 82, (ushort)(0));
                            v.WriteU16(c.S2 + 80, (ushort)(0));
                            mark = true;
                        }
                    }
                    if (mark)
                    {
                        // Common ending for these paths: +109 is set to 16, the step becomes 0,
                        // and +48 keeps its value with bit 15 (32768) set. The next call therefore
                        // sees at least 32768 and takes the global-word test. For example, a
                        // reduced value of 5 is stored as 32773.
                        v.WriteU8(c.S2 + 109, (byte)(c.V0));
                        v.WriteU16(c.S2 + 44, (ushort)(0));
                        c.V1 = c.V1 | 32768;
                        v.WriteU16(c.S2 + 48, (ushort)(c.V1));
                    }
                }
                else
                {
                    // Any other table word is invoked directly through the dispatcher, and the
                    // method returns as soon as that call comes back.
                    Dispatcher.Call(c, m, c.V0);
                    return;
                }
                if (place)
                {
                    // Clamps the size: a size at or above the limit (257 in the second phase, 225
                    // in the third) is replaced by 224, and smaller sizes are kept.
                    if (c.V0 != 0)
                    {
                        c.V0 = 224;
                    }
                    else
                    {
                        c.V0 = 224;
                        v.WriteU32(c.SP + 152, (uint)(c.V0));
                    }
                    // Spreads the quad into a square of half-size h around the entity. The
                    // vertices at +8/+10 and +20/+22 get y-h, and those at +32/+34 and +44/+46 get
                    // y+h. The vertices at +8 and +32 get x-h, and those at +20 and +44 get x+h.
                    // For example, x=128, y=100 and h=32 give X from 96 to 160 and Y from 68 to
                    // 132.
                    c.V0 = v.ReadU16(c.SP + 152);
                    c.V1 = c.S4 - c.V0;
                    c.A0 = c.V0 + c.S4;
                    v.WriteU16(c.S1 + 32, (ushort)(c.V1));
                    v.WriteU16(c.S1 + 8, (ushort)(c.V1));
                    v.WriteU16(c.S1 + 44, (ushort)(c.A0));
                    v.WriteU16(c.S1 + 20, (ushort)(c.A0));
                    c.S4 = (uint)(short)v.ReadU16(c.S2 + 6);
                    c.V1 = c.S4 - c.V0;
                    c.V0 = c.V0 + c.S4;
                    v.WriteU16(c.S1 + 22, (ushort)(c.V1));
                    v.WriteU16(c.S1 + 10, (ushort)(c.V1));
                    v.WriteU16(c.S1 + 46, (ushort)(c.V0));
                    v.WriteU16(c.S1 + 34, (ushort)(c.V0));
                }
            }
            // Restores the registers saved on entry, including S2 and the registers used as loop
            // counters, and releases the 232-byte frame.
            c.RA = v.ReadU32(c.SP + 228);
            c.FP = v.ReadU32(c.SP + 224);
            c.S7 = v.ReadU32(c.SP + 220);
            c.S6 = v.ReadU32(c.SP + 216);
            c.S5 = v.ReadU32(c.SP + 212);
            c.S4 = v.ReadU32(c.SP + 208);
            c.S3 = v.ReadU32(c.SP + 204);
            c.S2 = v.ReadU32(c.SP + 200);
            c.S1 = v.ReadU32(c.SP + 196);
            c.S0 = v.ReadU32(c.SP + 192);
            c.SP += 232;
        }
    }
}
