/*
 * Draws a set of twelve projected quads, and optional extra pieces, for the entity whose address
 * arrives in A0. The halfword at entity+44 picks the path. With 0, setup gets a chain of 52-byte
 * records from a pool, fills the first twelve with fixed colour and texture fields, and gives
 * every later record draw mode 8. With 1, the per-frame step rebuilds a GTE rotation and
 * translation for each of the twelve records, projects four table vertices into each, and may use
 * spare records for recursion and extra shapes. Setup stores the first record at entity+124 and
 * the first spare at entity+128, and the per-frame step reads both, so it depends on setup having
 * run. Any other step value does nothing but restore registers.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo5
    {
        /// <summary>
        /// Works on the entity address held in S2. On return, SP, RA, FP and S0 to S7 hold their
        /// entry values again, because the epilogue reloads them from the frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_EntityStainedGlass(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Sets up a 128-byte frame. SP+88 to SP+124 hold saved registers, and SP+16 to SP+28
            // carry the stack arguments for the depth routine. SP+32 to SP+36 hold a rotation
            // vector, SP+40 to SP+52 a translation vector, and SP+56 the rotation matrix that is
            // read back as five words.
            c.SP -= 128;
            mem.WriteU32(c.SP + 96, c.S2);
            // The entity pointer goes into S2 only after S2's old value is saved. S2 is
            // callee-saved, so it survives every call below.
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 124, c.RA);
            mem.WriteU32(c.SP + 120, c.FP);
            mem.WriteU32(c.SP + 116, c.S7);
            mem.WriteU32(c.SP + 112, c.S6);
            mem.WriteU32(c.SP + 108, c.S5);
            mem.WriteU32(c.SP + 104, c.S4);
            mem.WriteU32(c.SP + 100, c.S3);
            mem.WriteU32(c.SP + 92, c.S1);
            mem.WriteU32(c.SP + 88, c.S0);
            // The step halfword at entity+44 chooses the path: 0 runs setup, 1 runs the per-frame
            // drawing (V0 holds the 1 compared against), and any other value drops to the
            // epilogue.
            c.V1 = mem.ReadU16((uint)(c.S2 + 44));
            c.V0 = 1;
            if (c.V1 == 0u)
            {
                // Setup hands the data block at 0x80180484 to BO5_InitializeEntity.
                c.A0 = 0x80180000;
                c.A0 += 1156;
                c.RA = 0x801B3A5C;
                BO5_InitializeEntity(c, mem);
                // Calls a function pointer read from a fixed global word, with arguments 4 and 60.
                // The shift pair sign-extends the low 16 bits of the result, so 0xFFFF compares
                // equal to -1, and then the entity is destroyed instead of using an index.
                c.A0 = 4;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((uint)(c.V0 - 14408));
                c.A1 = 60;
                c.RA = 0x801B3A74;
                Dispatcher.Call(c, mem, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S2;
                    c.RA = 0x801B3B80;
                    DestroyEntity_bo5(c, mem);
                }
                else
                {
                    // Multiplies the returned index by 52 using shifts and adds: ((i*2+i)*4+i)*4 =
                    // 52*i. For i = 3 that gives 156, so S1 becomes 0x80086FEC + 156, the fourth
                    // 52-byte record of the pool.
                    c.V0 = c.A0 << 1;
                    c.V0 += c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 += c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 += 28652;
                    c.S1 = c.V0 + c.V1;
                    // These constants stay in registers and are written unchanged into each of the
                    // twelve records below.
                    c.S5 = 0;
                    c.T4 = 15;
                    c.T3 = 14;
                    c.T2 = 4;
                    c.T1 = 28;
                    c.T0 = 1;
                    c.A3 = 174;
                    c.A2 = 96;
                    c.V0 = mem.ReadU32((uint)(c.S2 + 52));
                    c.V1 = 0x800000;
                    // Stores the index at entity+100 and the first record at entity+124. The OR
                    // sets bit 0x800000 in the word at entity+52 and keeps its other bits.
                    mem.WriteU32((uint)(c.S2 + 100), c.A0);
                    mem.WriteU32((uint)(c.S2 + 124), c.S1);
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32((uint)(c.S2 + 52), c.V0);
                    c.S5 = c.S5 + 1;
                    // The loop runs for S5 = 1 to 12, so it fills exactly twelve records. The test
                    // S5 < 12 is taken before the increment, and on the exiting pass the record is
                    // still filled and S1 still follows its link word at offset 0. Afterwards S1
                    // is the thirteenth record, or 0 if the chain ended.
                    while (true)
                    {
                        Interrupts.Poll(c, mem);
                        // Sets the three bytes at +4 to +6 to 96, then copies the whole word at
                        // +4, including the untouched byte +7, into +16, +28 and +40, so all four
                        // colour words match.
                        mem.WriteU8((uint)(c.S1 + 6), (byte)c.A2);
                        mem.WriteU8((uint)(c.S1 + 5), (byte)c.A2);
                        mem.WriteU8((uint)(c.S1 + 4), (byte)c.A2);
                        c.V1 = mem.ReadU32((uint)(c.S1 + 4));
                        c.A0 = mem.ReadU32((uint)(c.S1 + 4));
                        c.A1 = mem.ReadU32((uint)(c.S1 + 4));
                        c.V0 = 86;
                        mem.WriteU16((uint)(c.S1 + 38), (ushort)c.V0);
                        c.V0 = 49;
                        mem.WriteU16((uint)(c.S1 + 50), (ushort)c.V0);
                        // The compare is made here, but it is tested only after the record is
                        // written and S1 has moved on.
                        c.V0 = (int)c.S5 < 12 ? 1u : 0u;
                        mem.WriteU16((uint)(c.S1 + 26), (ushort)c.T4);
                        mem.WriteU16((uint)(c.S1 + 14), (ushort)c.T3);
                        mem.WriteU8((uint)(c.S1 + 36), (byte)c.T2);
                        mem.WriteU8((uint)(c.S1 + 12), (byte)c.T2);
                        mem.WriteU8((uint)(c.S1 + 48), (byte)c.T1);
                        mem.WriteU8((uint)(c.S1 + 24), (byte)c.T1);
                        mem.WriteU8((uint)(c.S1 + 25), (byte)c.T0);
                        mem.WriteU8((uint)(c.S1 + 13), (byte)c.T0);
                        mem.WriteU8((uint)(c.S1 + 49), (byte)c.A3);
                        mem.WriteU8((uint)(c.S1 + 37), (byte)c.A3);
                        mem.WriteU32((uint)(c.S1 + 16), c.V1);
                        mem.WriteU32((uint)(c.S1 + 28), c.A0);
                        mem.WriteU32((uint)(c.S1 + 40), c.A1);
                        c.S1 = mem.ReadU32((uint)(c.S1));
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.S5 = c.S5 + 1;
                    }
                    c.S5 = c.S5 + 1;
                    c.S5 = c.S5 - 1;
                    // Everything after the twelfth record is kept at entity+128 as the spare pool,
                    // which is 0 when there is none. The walk then sets halfword +50 to 8 in each
                    // spare until a null link.
                    if (c.S1 == 0u)
                    {
                        mem.WriteU32((uint)(c.S2 + 128), c.S1);
                    }
                    else
                    {
                        mem.WriteU32((uint)(c.S2 + 128), c.S1);
                        c.V0 = 8;
                        mem.WriteU16((uint)(c.S1 + 50), (ushort)c.V0);
                        while (true)
                        {
                            Interrupts.Poll(c, mem);
                            c.S1 = mem.ReadU32((uint)(c.S1));
                            if (c.S1 == 0u)
                            {
                                break;
                            }
                            mem.WriteU16((uint)(c.S1 + 50), (ushort)c.V0);
                        }
                    }
                }
            }
            else if (c.V1 == c.V0)
            {
                // Sets the GTE projection distance to 1024 and the screen offset to (128, 160)
                // before any projection this frame.
                c.A0 = 1024;
                c.RA = 0x801B3B90;
                SoTN_main.SetGeomScreen(c, mem);
                c.A0 = 128;
                c.A1 = 160;
                c.RA = 0x801B3B9C;
                SoTN_main.SetGeomOffset(c, mem);
                // Four cursors move together once per pass. S7 walks 16-byte position entries from
                // 0x80181A74, FP walks halfword angles from 0x80181B34, S4 walks 4-byte colour
                // words from 0x80181B4C, and S1 walks the twelve records. S0 is the next unused
                // spare.
                c.S7 = 0x80180000;
                c.S7 += 6772;
                c.FP = 0x80180000;
                c.FP += 6964;
                c.S4 = 0x80180000;
                c.S4 += 6988;
                c.S5 = 0;
                c.S6 = c.SP + 56;
                c.S1 = mem.ReadU32((uint)(c.S2 + 124));
                c.S0 = mem.ReadU32((uint)(c.S2 + 128));
                while (true)
                {
                    Interrupts.Poll(c, mem);
                    // The rotation vector at SP+32 is (0, angle, 0), and RotMatrix turns it into
                    // the matrix at SP+56.
                    c.A0 = c.SP + 32;
                    mem.WriteU16((uint)(c.SP + 32), (ushort)0);
                    c.V0 = mem.ReadU16((uint)(c.FP));
                    c.A1 = c.SP + 56;
                    mem.WriteU16((uint)(c.SP + 36), (ushort)0);
                    mem.WriteU16((uint)(c.SP + 34), (ushort)c.V0);
                    c.RA = 0x801B3BE0;
                    SoTN_main.RotMatrix(c, mem);
                    // Copies the current 16-byte entry to SP+40. Its first word is the x offset
                    // tested below, and its fourth word, also read from S7+12, is the depth for
                    // the recursive routine.
                    c.V0 = mem.ReadU32((uint)(c.S7 + 0));
                    c.V1 = mem.ReadU32((uint)(c.S7 + 4));
                    c.A0 = mem.ReadU32((uint)(c.S7 + 8));
                    c.A1 = mem.ReadU32((uint)(c.S7 + 12));
                    mem.WriteU32((uint)(c.SP + 40), c.V0);
                    mem.WriteU32((uint)(c.SP + 44), c.V1);
                    mem.WriteU32((uint)(c.SP + 48), c.A0);
                    mem.WriteU32((uint)(c.SP + 52), c.A1);
                    c.V0 = mem.ReadU32((uint)(c.SP + 40));
                    // The sign of the x offset decides the extras. With x <= 0 the record gets
                    // draw mode 4 and S3 = 0, so no extra shapes. With x > 0 it gets 53 and S3 =
                    // 1, which later uses three spares.
                    if ((int)(c.V0) <= 0)
                    {
                        c.S3 = 1;
                        c.S3 = 0;
                        c.T8 = 4;
                        mem.WriteU16((uint)(c.S1 + 50), (ushort)c.T8);
                    }
                    else
                    {
                        c.S3 = 1;
                        c.V0 = 53;
                        mem.WriteU16((uint)(c.S1 + 50), (ushort)c.V0);
                    }
                    // The translation becomes (x - 128 + entity x at +2, y - 160 + entity y at +6,
                    // z + 1024). For example, x = 40 with entity x = 200 gives 112. The entity
                    // coordinates are read as signed halfwords.
                    c.V0 = mem.ReadU32((uint)(c.SP + 40));
                    c.V1 = (uint)(short)(mem.ReadU16((uint)(c.S2 + 2)));
                    c.A2 = mem.ReadU32((uint)(c.S7 + 12));
                    c.V0 = c.V0 - 128;
                    c.V0 = c.V0 + c.V1;
                    c.V1 = mem.ReadU32((uint)(c.SP + 44));
                    mem.WriteU32((uint)(c.SP + 40), c.V0);
                    c.V0 = mem.ReadU32((uint)(c.SP + 48));
                    c.A0 = (uint)(short)(mem.ReadU16((uint)(c.S2 + 6)));
                    c.V0 = c.V0 + 1024;
                    c.V1 = c.V1 - 160;
                    c.V1 = c.V1 + c.A0;
                    mem.WriteU32((uint)(c.SP + 48), c.V0);
                    mem.WriteU32((uint)(c.SP + 44), c.V1);
                    // Loads the five matrix words into GTE control registers 0 to 4 and the
                    // translation into 5 to 7. Every Rtpt or Rtps that follows uses this transform
                    // until it is reloaded.
                    c.T4 = mem.ReadU32((uint)(c.S6 + 0));
                    c.T5 = mem.ReadU32((uint)(c.S6 + 4));
                    Gte.WriteControl(0, c.T4, 0x801B3C68);

                    Gte.WriteControl(1, c.T5, 0x801B3C6C);

                    c.T4 = mem.ReadU32((uint)(c.S6 + 8));
                    c.T5 = mem.ReadU32((uint)(c.S6 + 12));
                    c.T6 = mem.ReadU32((uint)(c.S6 + 16));
                    Gte.WriteControl(2, c.T4, 0x801B3C7C);

                    Gte.WriteControl(3, c.T5, 0x801B3C80);

                    Gte.WriteControl(4, c.T6, 0x801B3C84);

                    c.V0 = c.SP + 40;
                    c.T4 = mem.ReadU32((uint)(c.V0 + 0));
                    c.T5 = mem.ReadU32((uint)(c.V0 + 4));
                    c.T6 = mem.ReadU32((uint)(c.V0 + 8));
                    Gte.WriteControl(5, c.T4, 0x801B3C98);

                    Gte.WriteControl(6, c.T5, 0x801B3C9C);

                    Gte.WriteControl(7, c.T6, 0x801B3CA0);

                    // The left/right load pair reads the colour word at S4 whether or not it is
                    // 4-aligned. The matching store pair writes it unaligned into record bytes +4
                    // to +7.
                    c.V0 = mem.ReadWordLeft(c.V0, (uint)(c.S4 + 3));
                    c.V0 = mem.ReadWordRight(c.V0, (uint)(c.S4));
                    mem.WriteWordLeft((uint)(c.S1 + 7), c.V0);
                    mem.WriteWordRight((uint)(c.S1 + 4), c.V0);
                    // The word at +4 is read three times before byte +7 is set to 4. So the copies
                    // at +16, +28 and +40 keep the table's fourth byte, while +7 ends up as 4.
                    c.V0 = mem.ReadU32((uint)(c.S1 + 4));
                    c.V1 = mem.ReadU32((uint)(c.S1 + 4));
                    c.A0 = mem.ReadU32((uint)(c.S1 + 4));
                    c.T9 = 4;
                    mem.WriteU8((uint)(c.S1 + 7), (byte)c.T9);
                    mem.WriteU32((uint)(c.S1 + 16), c.V0);
                    mem.WriteU32((uint)(c.S1 + 28), c.V1);
                    // A zero depth word leaves S0 and the draw mode alone. Otherwise A0 to A3
                    // carry the vertex addresses 0x80181A34 to 0x80181A4C, and the stack carries
                    // the record, the depth, the next spare and the address 0x1F800000. The
                    // routine returns in V0 the spare that becomes S0, and the record's draw mode
                    // becomes 8.
                    if (c.A2 == 0u)
                    {
                        mem.WriteU32((uint)(c.S1 + 40), c.A0);
                    }
                    else
                    {
                        mem.WriteU32((uint)(c.S1 + 40), c.A0);
                        c.A0 = 0x80180000;
                        c.A0 += 6708;
                        c.A1 = 0x80180000;
                        c.A1 += 6716;
                        c.V0 = 0x1F800000;
                        mem.WriteU32((uint)(c.SP + 20), c.A2);
                        c.A2 = 0x80180000;
                        c.A2 += 6724;
                        c.A3 = 0x80180000;
                        c.A3 += 6732;
                        mem.WriteU32((uint)(c.SP + 16), c.S1);
                        mem.WriteU32((uint)(c.SP + 24), c.S0);
                        mem.WriteU32((uint)(c.SP + 28), c.V0);
                        c.RA = 0x801B3D14;
                        BO5_StainedGlassRecurseDepth(c, mem);
                        c.S0 = c.V0;
                        c.T7 = 8;
                        mem.WriteU16((uint)(c.S1 + 50), (ushort)c.T7);
                    }
                    // Each vertex is an x/y word followed by a z word, loaded into GTE data
                    // registers 0 to 5. Rtpt projects the three vertices at 0x80181A34, 0x80181A3C
                    // and 0x80181A44, and the screen points from registers 12 to 14 are stored at
                    // +8, +20 and +32.
                    c.T8 = 0x80180000;
                    c.T8 += 6708;
                    c.T9 = 0x80180000;
                    c.T9 += 6716;
                    c.T7 = 0x80180000;
                    c.T7 += 6724;
                    uint d0 = mem.ReadU32((uint)(c.T8));
                    Gte.Write(0, d0);
                    uint d1 = mem.ReadU32((uint)(c.T8 + 4));
                    Gte.Write(1, d1);
                    uint d2 = mem.ReadU32((uint)(c.T9));
                    Gte.Write(2, d2);
                    uint d3 = mem.ReadU32((uint)(c.T9 + 4));
                    Gte.Write(3, d3);
                    uint d4 = mem.ReadU32((uint)(c.T7));
                    Gte.Write(4, d4);
                    uint d5 = mem.ReadU32((uint)(c.T7 + 4));
                    Gte.Write(5, d5);
                    Gte.Rtpt(12, false);
                    uint d6 = Gte.Read(12);
                    mem.WriteU32((uint)(c.S1 + 8), d6);
                    uint d7 = Gte.Read(13);
                    mem.WriteU32((uint)(c.S1 + 20), d7);
                    uint d8 = Gte.Read(14);
                    mem.WriteU32((uint)(c.S1 + 32), d8);
                    c.T8 = 0x80180000;
                    c.T8 += 6732;
                    uint d9 = mem.ReadU32((uint)(c.T8));
                    Gte.Write(0, d9);
                    uint d10 = mem.ReadU32((uint)(c.T8 + 4));
                    Gte.Write(1, d10);
                    // Rtps projects the fourth vertex, from 0x80181A4C, into screen register 14,
                    // so reading 14 again gives the point stored at +44.
                    Gte.Rtps(12, false);
                    c.V0 = c.S1 + 44;
                    uint d11 = Gte.Read(14);
                    mem.WriteU32((uint)(c.V0), d11);
                    // Only when S3 was set by a positive x offset are three spares consumed here,
                    // one after another.
                    c.V0 = c.S3 & 255;
                    if (c.V0 == 0u)
                    {
                        c.A3 = c.S0;
                    }
                    else
                    {
                        // Clones the record into the spare in three 16-byte chunks, stopping when
                        // A2 reaches S1+48, then copies the last word at +48, for 52 bytes in all.
                        // The spare's own link word is saved in T1 and written back, so the spare
                        // chain stays intact.
                        c.A3 = c.S0;
                        c.T1 = mem.ReadU32((uint)(c.S0));
                        c.A2 = c.S1;
                        c.T0 = c.S1 + 48;
                        while (true)
                        {
                            Interrupts.Poll(c, mem);
                            c.V0 = mem.ReadU32((uint)(c.A2));
                            c.V1 = mem.ReadU32((uint)(c.A2 + 4));
                            c.A0 = mem.ReadU32((uint)(c.A2 + 8));
                            c.A1 = mem.ReadU32((uint)(c.A2 + 12));
                            mem.WriteU32((uint)(c.A3), c.V0);
                            mem.WriteU32((uint)(c.A3 + 4), c.V1);
                            mem.WriteU32((uint)(c.A3 + 8), c.A0);
                            mem.WriteU32((uint)(c.A3 + 12), c.A1);
                            c.A2 = c.A2 + 16;
                            if (c.A2 == c.T0)
                            {
                                break;
                            }
                            c.A3 = c.A3 + 16;
                        }
                        c.A3 = c.A3 + 16;
                        c.V0 = mem.ReadU32((uint)(c.A2));
                        mem.WriteU32((uint)(c.A3), c.V0);
                        // First spare: +14 = 351, draw mode 4, and +38 one below the record's, so
                        // 86 from setup gives 85. Its colour bytes +4 to +6 take the colour word's
                        // fourth byte, and bytes +28 to +30 take half of it (0xC8 gives 0x64).
                        // These are then copied into +16 and +40.
                        c.V0 = 351;
                        mem.WriteU32((uint)(c.S0), c.T1);
                        mem.WriteU16((uint)(c.S0 + 14), (ushort)c.V0);
                        c.V0 = mem.ReadU16((uint)(c.S1 + 38));
                        c.T9 = 4;
                        mem.WriteU16((uint)(c.S0 + 50), (ushort)c.T9);
                        c.V0 = c.V0 - 1;
                        mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
                        c.V0 = mem.ReadU8((uint)(c.S4 + 3));
                        mem.WriteU8((uint)(c.S0 + 6), (byte)c.V0);
                        mem.WriteU8((uint)(c.S0 + 5), (byte)c.V0);
                        mem.WriteU8((uint)(c.S0 + 4), (byte)c.V0);
                        c.V0 = mem.ReadU32((uint)(c.S0 + 4));
                        mem.WriteU32((uint)(c.S0 + 16), c.V0);
                        c.V0 = mem.ReadU8((uint)(c.S4 + 3));
                        c.V0 = c.V0 >> 1;
                        mem.WriteU8((uint)(c.S0 + 30), (byte)c.V0);
                        mem.WriteU8((uint)(c.S0 + 29), (byte)c.V0);
                        mem.WriteU8((uint)(c.S0 + 28), (byte)c.V0);
                        c.V0 = mem.ReadU32((uint)(c.S0 + 28));
                        c.A3 = c.S1;
                        mem.WriteU32((uint)(c.S0 + 40), c.V0);
                        // Moves to the second spare and clones the record into it the same way,
                        // again restoring the spare's link word.
                        c.S0 = mem.ReadU32((uint)(c.S0));
                        c.T0 = c.S1 + 48;
                        c.A2 = c.S0;
                        c.T1 = mem.ReadU32((uint)(c.S0));
                        while (true)
                        {
                            Interrupts.Poll(c, mem);
                            c.V0 = mem.ReadU32((uint)(c.A3));
                            c.V1 = mem.ReadU32((uint)(c.A3 + 4));
                            c.A0 = mem.ReadU32((uint)(c.A3 + 8));
                            c.A1 = mem.ReadU32((uint)(c.A3 + 12));
                            mem.WriteU32((uint)(c.A2), c.V0);
                            mem.WriteU32((uint)(c.A2 + 4), c.V1);
                            mem.WriteU32((uint)(c.A2 + 8), c.A0);
                            mem.WriteU32((uint)(c.A2 + 12), c.A1);
                            c.A3 = c.A3 + 16;
                            if (c.A3 == c.T0)
                            {
                                break;
                            }
                            c.A2 = c.A2 + 16;
                        }
                        c.A2 = c.A2 + 16;
                        c.V0 = mem.ReadU32((uint)(c.A3));
                        mem.WriteU32((uint)(c.A2), c.V0);
                        // RotMatrix on the vector at 0x80181B7C fills S6. Then RotMatrixY with the
                        // angle from SP+34 and RotMatrixZ with SP+36, which holds 0xFC00, that is
                        // -1024 as a signed halfword, are applied to the same matrix.
                        c.A0 = 0x80180000;
                        c.A0 += 7036;
                        c.A1 = c.S6;
                        mem.WriteU32((uint)(c.S0), c.T1);
                        mem.WriteU16((uint)(c.SP + 32), (ushort)0);
                        c.V1 = mem.ReadU16((uint)(c.FP));
                        c.V0 = 0xFFFFFC00;
                        mem.WriteU16((uint)(c.SP + 36), (ushort)c.V0);
                        mem.WriteU16((uint)(c.SP + 34), (ushort)c.V1);
                        c.RA = 0x801B3EB0;
                        SoTN_main.RotMatrix(c, mem);
                        c.A0 = (uint)(short)(mem.ReadU16((uint)(c.SP + 34)));
                        c.A1 = c.S6;
                        c.RA = 0x801B3EBC;
                        SoTN_main.RotMatrixY(c, mem);
                        c.A0 = (uint)(short)(mem.ReadU16((uint)(c.SP + 36)));
                        c.A1 = c.S6;
                        c.RA = 0x801B3EC8;
                        SoTN_main.RotMatrixZ(c, mem);
                        // The resulting translation is (entity x - 32, entity y + 96, table z +
                        // 1024). Only the table's z and fourth word survive from the copied entry.
                        c.V0 = mem.ReadU32((uint)(c.S7 + 0));
                        c.V1 = mem.ReadU32((uint)(c.S7 + 4));
                        c.A0 = mem.ReadU32((uint)(c.S7 + 8));
                        c.A1 = mem.ReadU32((uint)(c.S7 + 12));
                        mem.WriteU32((uint)(c.SP + 40), c.V0);
                        mem.WriteU32((uint)(c.SP + 44), c.V1);
                        mem.WriteU32((uint)(c.SP + 48), c.A0);
                        mem.WriteU32((uint)(c.SP + 52), c.A1);
                        c.V0 = 96;
                        mem.WriteU32((uint)(c.SP + 40), c.V0);
                        c.V0 = 256;
                        mem.WriteU32((uint)(c.SP + 44), c.V0);
                        c.V0 = (uint)(short)(mem.ReadU16((uint)(c.S2 + 2)));
                        c.V0 = c.V0 - 32;
                        mem.WriteU32((uint)(c.SP + 40), c.V0);
                        c.V0 = mem.ReadU32((uint)(c.SP + 48));
                        c.V1 = (uint)(short)(mem.ReadU16((uint)(c.S2 + 6)));
                        c.V0 = c.V0 + 1024;
                        c.V1 = c.V1 + 96;
                        mem.WriteU32((uint)(c.SP + 48), c.V0);
                        mem.WriteU32((uint)(c.SP + 44), c.V1);
                        c.T4 = mem.ReadU32((uint)(c.S6 + 0));
                        c.T5 = mem.ReadU32((uint)(c.S6 + 4));
                        Gte.WriteControl(0, c.T4, 0x801B3F28);

                        Gte.WriteControl(1, c.T5, 0x801B3F2C);

                        c.T4 = mem.ReadU32((uint)(c.S6 + 8));
                        c.T5 = mem.ReadU32((uint)(c.S6 + 12));
                        c.T6 = mem.ReadU32((uint)(c.S6 + 16));
                        Gte.WriteControl(2, c.T4, 0x801B3F3C);

                        Gte.WriteControl(3, c.T5, 0x801B3F40);

                        Gte.WriteControl(4, c.T6, 0x801B3F44);

                        c.V0 = c.SP + 40;
                        c.T4 = mem.ReadU32((uint)(c.V0 + 0));
                        c.T5 = mem.ReadU32((uint)(c.V0 + 4));
                        c.T6 = mem.ReadU32((uint)(c.V0 + 8));
                        Gte.WriteControl(5, c.T4, 0x801B3F58);

                        Gte.WriteControl(6, c.T5, 0x801B3F5C);

                        Gte.WriteControl(7, c.T6, 0x801B3F60);

                        // Writes the colour word unaligned again and sets byte +7 to 4 after the
                        // three copies. Rtpt then projects the vertices at 0x80181A54, 0x80181A5C
                        // and 0x80181A64 into +8, +20 and +32, and Rtps projects 0x80181A6C into
                        // +44.
                        c.V0 = mem.ReadWordLeft(c.V0, (uint)(c.S4 + 3));
                        c.V0 = mem.ReadWordRight(c.V0, (uint)(c.S4));
                        mem.WriteWordLeft((uint)(c.S0 + 7), c.V0);
                        mem.WriteWordRight((uint)(c.S0 + 4), c.V0);
                        c.V0 = mem.ReadU32((uint)(c.S0 + 4));
                        c.V1 = mem.ReadU32((uint)(c.S0 + 4));
                        c.A0 = mem.ReadU32((uint)(c.S0 + 4));
                        c.T7 = 4;
                        c.T8 = 0x80180000;
                        c.T8 += 6740;
                        c.T9 = 0x80180000;
                        c.T9 += 6748;
                        mem.WriteU8((uint)(c.S0 + 7), (byte)c.T7);
                        c.T7 = 0x80180000;
                        c.T7 += 6756;
                        mem.WriteU32((uint)(c.S0 + 16), c.V0);
                        mem.WriteU32((uint)(c.S0 + 28), c.V1);
                        mem.WriteU32((uint)(c.S0 + 40), c.A0);
                        uint d20 = mem.ReadU32((uint)(c.T8));
                        Gte.Write(0, d20);
                        uint d21 = mem.ReadU32((uint)(c.T8 + 4));
                        Gte.Write(1, d21);
                        uint d22 = mem.ReadU32((uint)(c.T9));
                        Gte.Write(2, d22);
                        uint d23 = mem.ReadU32((uint)(c.T9 + 4));
                        Gte.Write(3, d23);
                        uint d24 = mem.ReadU32((uint)(c.T7));
                        Gte.Write(4, d24);
                        uint d25 = mem.ReadU32((uint)(c.T7 + 4));
                        Gte.Write(5, d25);
                        Gte.Rtpt(12, false);
                        uint d26 = Gte.Read(12);
                        mem.WriteU32((uint)(c.S0 + 8), d26);
                        uint d27 = Gte.Read(13);
                        mem.WriteU32((uint)(c.S0 + 20), d27);
                        uint d28 = Gte.Read(14);
                        mem.WriteU32((uint)(c.S0 + 32), d28);
                        c.T8 = 0x80180000;
                        c.T8 += 6764;
                        uint d29 = mem.ReadU32((uint)(c.T8));
                        Gte.Write(0, d29);
                        uint d30 = mem.ReadU32((uint)(c.T8 + 4));
                        Gte.Write(1, d30);
                        Gte.Rtps(12, false);
                        c.V0 = c.S0 + 44;
                        uint d31 = Gte.Read(14);
                        mem.WriteU32((uint)(c.V0), d31);
                        c.A3 = c.S1;
                        c.T0 = c.S1 + 48;
                        // Takes a midpoint before S0 moves on. T3 = (x at +8 + x at +32) / 2 and
                        // T2 = (y at +10 + y at +22) / 2. Adding the sign bit before the shift
                        // rounds toward zero: 100 and 51 give 75, and a sum of -3 gives -1 in the
                        // stored halfword.
                        c.V1 = (uint)(short)(mem.ReadU16((uint)(c.S0 + 8)));
                        // The second spare gets +14 = 516 and draw mode 117.
                        c.V0 = 516;
                        mem.WriteU16((uint)(c.S0 + 14), (ushort)c.V0);
                        c.V0 = 117;
                        mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
                        c.V0 = (uint)(short)(mem.ReadU16((uint)(c.S0 + 32)));
                        c.A0 = (uint)(short)(mem.ReadU16((uint)(c.S0 + 10)));
                        c.A1 = (uint)(short)(mem.ReadU16((uint)(c.S0 + 22)));
                        c.S0 = mem.ReadU32((uint)(c.S0));
                        c.V1 = c.V1 + c.V0;
                        c.V0 = c.V1 >> 31;
                        c.V1 = c.V1 + c.V0;
                        c.T3 = c.V1 >> 1;
                        c.A0 = c.A0 + c.A1;
                        c.V0 = c.A0 >> 31;
                        c.A0 = c.A0 + c.V0;
                        c.T2 = c.A0 >> 1;
                        c.A2 = c.S0;
                        c.T1 = mem.ReadU32((uint)(c.S0));
                        while (true)
                        {
                            Interrupts.Poll(c, mem);
                            c.V0 = mem.ReadU32((uint)(c.A3));
                            c.V1 = mem.ReadU32((uint)(c.A3 + 4));
                            c.A0 = mem.ReadU32((uint)(c.A3 + 8));
                            c.A1 = mem.ReadU32((uint)(c.A3 + 12));
                            mem.WriteU32((uint)(c.A2), c.V0);
                            mem.WriteU32((uint)(c.A2 + 4), c.V1);
                            mem.WriteU32((uint)(c.A2 + 8), c.A0);
                            mem.WriteU32((uint)(c.A2 + 12), c.A1);
                            c.A3 = c.A3 + 16;
                            if (c.A3 == c.T0)
                            {
                                break;
                            }
                            c.A2 = c.A2 + 16;
                        }
                        c.A2 = c.A2 + 16;
                        c.V0 = mem.ReadU32((uint)(c.A3));
                        mem.WriteU32((uint)(c.A2), c.V0);
                        // Third spare: +14 = 351 and draw mode 53. Its colours are fixed at (24,
                        // 8, 32), (8, 24, 8) and (0, 0, 0), with +16 copied from +4, and +38 is
                        // one above the record's. Its points are the record's +20, +8 and +44, and
                        // the fourth point is the midpoint T3, T2.
                        c.V0 = 351;
                        mem.WriteU16((uint)(c.S0 + 14), (ushort)c.V0);
                        c.V0 = 53;
                        c.V1 = 24;
                        mem.WriteU32((uint)(c.S0), c.T1);
                        c.A0 = mem.ReadU16((uint)(c.S1 + 38));
                        c.T9 = 8;
                        mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
                        c.V0 = 32;
                        c.T7 = 8;
                        mem.WriteU8((uint)(c.S0 + 4), (byte)c.V1);
                        mem.WriteU8((uint)(c.S0 + 5), (byte)c.T9);
                        mem.WriteU8((uint)(c.S0 + 6), (byte)c.V0);
                        c.V0 = mem.ReadU32((uint)(c.S0 + 4));
                        c.T8 = 8;
                        mem.WriteU8((uint)(c.S0 + 28), (byte)c.T7);
                        mem.WriteU8((uint)(c.S0 + 29), (byte)c.V1);
                        mem.WriteU8((uint)(c.S0 + 30), (byte)c.T8);
                        mem.WriteU8((uint)(c.S0 + 42), (byte)0);
                        mem.WriteU8((uint)(c.S0 + 41), (byte)0);
                        mem.WriteU8((uint)(c.S0 + 40), (byte)0);
                        c.A0 = c.A0 + 1;
                        mem.WriteU16((uint)(c.S0 + 38), (ushort)c.A0);
                        mem.WriteU32((uint)(c.S0 + 16), c.V0);
                        c.V0 = mem.ReadU32((uint)(c.S1 + 20));
                        mem.WriteU32((uint)(c.S0 + 8), c.V0);
                        c.V0 = mem.ReadU32((uint)(c.S1 + 8));
                        mem.WriteU32((uint)(c.S0 + 20), c.V0);
                        c.V0 = mem.ReadU32((uint)(c.S1 + 44));
                        mem.WriteU16((uint)(c.S0 + 44), (ushort)c.T3);
                        mem.WriteU16((uint)(c.S0 + 46), (ushort)c.T2);
                        mem.WriteU32((uint)(c.S0 + 32), c.V0);
                        c.S0 = mem.ReadU32((uint)(c.S0));
                    }
                    // Advances the colour, angle and record cursors. The loop ends after the
                    // twelfth pass, and S7 steps 16 bytes each time.
                    c.S4 = c.S4 + 4;
                    c.FP = c.FP + 2;
                    c.S1 = mem.ReadU32((uint)(c.S1));
                    c.S5 = c.S5 + 1;
                    c.V0 = (int)c.S5 < 12 ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S7 = c.S7 + 16;
                }
                c.S7 = c.S7 + 16;
                // Spares that neither recursion nor the extra shapes used get draw mode 8, walking
                // links until 0.
                if (c.S0 == 0u)
                {
                    c.V0 = 8;
                }
                else
                {
                    c.V0 = 8;
                    do
                    {
                        Interrupts.Poll(c, mem);
                        mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
                        c.S0 = mem.ReadU32((uint)(c.S0));
                    } while (c.S0 != 0u);
                }
            }
            // Restores the saved registers and releases the 128-byte frame, in the reverse of the
            // prologue.
            c.RA = mem.ReadU32((uint)(c.SP + 124));
            c.FP = mem.ReadU32((uint)(c.SP + 120));
            c.S7 = mem.ReadU32((uint)(c.SP + 116));
            c.S6 = mem.ReadU32((uint)(c.SP + 112));
            c.S5 = mem.ReadU32((uint)(c.SP + 108));
            c.S4 = mem.ReadU32((uint)(c.SP + 104));
            c.S3 = mem.ReadU32((uint)(c.SP + 100));
            c.S2 = mem.ReadU32((uint)(c.SP + 96));
            c.S1 = mem.ReadU32((uint)(c.SP + 92));
            c.S0 = mem.ReadU32((uint)(c.SP + 88));
            c.SP = c.SP + 128;
        }
    }
}
