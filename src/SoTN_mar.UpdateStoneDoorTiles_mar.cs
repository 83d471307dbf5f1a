/*
 * Runs a stone door entity and a set of helpers that walk, flag and project records chained
 * through the word at offset 0. EntityStoneDoor_mar runs a step machine on the entity at A0. Step
 * 0 sets the entity up and writes its tile block through UpdateStoneDoorTiles_mar. Step 1 waits
 * for a global flag byte to go from zero to nonzero, and step 2 moves the halfword at +0x2 by one
 * on every other call for 97 calls, then rewrites the tiles and drops back to step 1.
 * UpdateAnimation_mar advances a per-entity record index and countdown through a table of
 * five-byte records, and UnkPrimHelper_mar builds a matrix and projects four corners into a
 * record. FindFirstUnkPrim_mar, FindFirstUnkPrim2_mar and PrimToggleVisibility_mar walk the chain,
 * testing or setting the byte at +0x2B, and all methods take arguments in the A registers and
 * return results in V0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled {
    public static partial class SoTN_mar {

        /// <summary>
        /// Writes sixteen halfword tiles into the tile buffer whose pointer is the word at
        /// 0x80073084, as two rows of eight starting at tile index 0xC4; tile index i lands at
        /// buffer + i*2. With A0 nonzero every tile gets 0x597; with A0 zero each row copies the
        /// eight entries of the halfword table at 0x801812DC.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateStoneDoorTiles_mar(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // A0 is reused as a scratch address inside the loop, so the mode flag is kept in T0
            // for the whole run.
            c.T0 = c.A0;
            c.A1 = 0xC4;
            c.A3 = 0;
            c.T2 = 0x597;
            c.T1 = 0x80180000;
            c.T1 = c.T1 + 0x12DC;
            // A3 counts rows (0..1), A2 counts columns (0..7), and A1 is the running tile index,
            // advanced once per tile on both branches.
            for (; ; )
            {
                // Poll is called at the top of every loop pass in these methods.
                Poll(c, m);
                c.A2 = 0;
                for (; ; )
                {
                    Poll(c, m);
                    if (c.T0 == 0x0)
                    {
                        c.V0 = c.A1 << 1;
                    }
                    else
                    {
                        c.V0 = c.A1 << 1;
                        c.V1 = 0x80070000;
                        c.V1 = mem.ReadU32(c.V1 + 0x3084);
                        c.A1 = c.A1 + 0x1;
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.V0, (ushort)c.T2);
                        goto loc_8004DF98;
                    }
                    c.A0 = c.A1 << 1;
                    c.A1 = c.A1 + 0x1;
                    // Shifting left 16 and arithmetically right 15 sign-extends the column counter
                    // and doubles it in one step, giving the byte offset of entry A2. The row
                    // counter never enters this offset, so both rows read the same eight entries.
                    c.V0 = c.A2 << 16;
                    c.V0 = (uint)((int)c.V0 >> 15);
                    c.V0 = c.V0 + c.T1;
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32(c.V1 + 0x3084);
                    c.V0 = mem.ReadU16(c.V0);
                    c.A0 = c.A0 + c.V1;
                    mem.WriteU16(c.A0, (ushort)c.V0);
                loc_8004DF98:
                    c.V0 = c.A2 + 0x1;
                    c.A2 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // A2 runs 1..8 after the increment, and the inner loop ends once it reaches 8.
                    c.V0 = (uint)((int)c.V0 < 0x8 ? 1 : 0);
                    if (c.V0 == 0x0)
                    {
                        break;
                    }
                    c.V0 = c.A3 + 0x1;
                }
                c.V0 = c.A3 + 0x1;
                c.A3 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 0x2 ? 1 : 0);
                if (c.V0 == 0x0)
                {
                    break;
                }
                // Skips 8 tile indices between rows: row 0 ends with A1 = 0xCC, so row 1 starts at
                // 0xD4, and the rows cover 0xC4–0xCB and 0xD4–0xDB, a stride of 16.
                c.A1 = c.A1 + 0x8;
            }
            c.A1 = c.A1 + 0x8;
        }

        /// <summary>
        /// Per-call update for the door entity whose address arrives in A0 and stays in S0. The
        /// halfword at +0x2C selects the step, and +0x30 is a parameter kept in S1 that picks table
        /// entries and the direction of movement. +0x80 is the step-2 tick counter, and the word at
        /// +0x7C holds the flag byte at 0x8003BDEC as seen on the previous call. Step values above
        /// 2 do nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityStoneDoor_mar(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // Opens a 0x20-byte frame holding S0, S1 and RA, restored at loc_8004E538 on every
            // path.
            c.SP = c.SP - 0x20;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x1;
            mem.WriteU32(c.SP + 0x18, c.RA);
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.V1 = mem.ReadU16(c.S0 + 0x2C);
            c.S1 = mem.ReadU16(c.S0 + 0x30);
            // Step 1 falls through to the edge check after this if/else, step 0 continues into
            // setup, step 2 jumps to loc_8004E0E4, and any other value goes straight to the
            // epilogue.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
                if (c.V0 != 0x0)
                {
                    if (c.V1 != 0x0)
                    {
                        goto loc_8004E538;
                    }
                }
                else
                {
                    c.V0 = 0x2;
                    if (c.V1 != c.V0)
                    {
                        goto loc_8004E538;
                    }
                    goto loc_8004E0E4;
                }
                // Step 0 passes the data at 0x801803E4 to InitializeEntity_mar in A0; this code
                // does not write +0x2C on this path.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x3E4;
                c.RA = 0x80198F88;
                InitializeEntity_mar(c, m);
                // Only the low 16 bits are stored, so +0x54 receives 0x8001.
                c.V0 = 0xFFFF8001;
                mem.WriteU16(c.S0 + 0x54, (ushort)c.V0);
                c.V0 = c.S1 + 0x1B;
                mem.WriteU16(c.S0 + 0x56, (ushort)c.V0);
                c.V0 = 0x40;
                mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU8(c.V0 - 0x4214);
                // The flag byte picks both the offset added to +0x2 and the tile mode. Flag set
                // reads the table at 0x80181298 and passes A0 = 0 (copy from the table); flag
                // clear reads the table at 0x80181294 and passes A0 = 1 (fill with 0x597). Both
                // tables are indexed by S1*2, so S1 = 1 reads 0x8018129A or 0x80181296.
                if (c.V0 != 0x0)
                {
                    c.V0 = c.S1 << 1;
                }
                else
                {
                    c.V0 = c.S1 << 1;
                    c.V1 = mem.ReadU16(c.S0 + 0x2);
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU16(c.At + 0x1294);
                    c.A0 = 0x1;
                    goto loc_8004E034;
                }
                c.V1 = mem.ReadU16(c.S0 + 0x2);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 0x1298);
                c.A0 = 0x0;
            loc_8004E034:
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.S0 + 0x2, (ushort)c.V1);
                c.RA = 0x80198FEC;
                UpdateStoneDoorTiles_mar(c, m);
                // +0x6 is moved by 0x58 only after the tiles have been written.
                c.V0 = mem.ReadU16(c.S0 + 0x6);
                c.V0 = c.V0 + 0x58;
                mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                goto loc_8004E0F0;
            }
            // Step 1 advances only when the stored previous value is zero and the flag byte is now
            // nonzero. The tick counter is cleared first, so step 2 starts at tick 0.
            c.V0 = mem.ReadU32(c.S0 + 0x7C);
            if (c.V0 == 0x0)
            {
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU8(c.V0 - 0x4214);
                if (c.V0 == 0x0)
                {
                    // With the flag still zero, loc_8004E090 stores that zero in +0x7C without
                    // re-reading it.
                    goto loc_8004E090;
                }
                c.V0 = mem.ReadU16(c.S0 + 0x2C);
                mem.WriteU16(c.S0 + 0x80, (ushort)0x0);
                c.V0 = c.V0 + 0x1;
                mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            }
        // Every step 0 and step 1 call ends by storing the current flag byte in +0x7C. This makes
        // the step 1 test fire once per zero-to-nonzero change rather than on every call while the
        // flag is set.
        loc_8004E0F0:
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU8(c.V0 - 0x4214);
        loc_8004E090:
            mem.WriteU32(c.S0 + 0x7C, c.V0);
            goto loc_8004E538;
        loc_8004E0E4:
            c.V0 = mem.ReadU16(c.S0 + 0x80);
            c.V0 = c.V0 & 0x1F;
            if (c.V0 == 0x0)
            {
                c.A0 = 0x607;
                c.RA = 0x80199060;
                PlaySfxPositional_mar(c, m);
            }
            c.V0 = mem.ReadU16(c.S0 + 0x80);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S0 + 0x80, (ushort)c.V0);
            // When the tick is odd after the increment, +0x2 moves by one: up when S1 is nonzero,
            // down when it is zero, and the word at 0x8006C3A0 is set to 1. When the tick is even,
            // that word is set to 0.
            c.V0 = c.V0 & 0x1;
            if (c.V0 != 0x0)
            {
                if (c.S1 != 0x0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 0x2);
                    c.V0 = c.V0 + 0x1;
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0 + 0x2);
                    c.V0 = c.V0 - 0x1;
                }
                mem.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                // This second parity test always sees the odd tick just produced, so this branch
                // always stores 1.
                c.V0 = mem.ReadU16(c.S0 + 0x80);
                c.V0 = c.V0 & 0x1;
                if (c.V0 == 0x0)
                {
                    c.V0 = 0x1;
                }
                else
                {
                    c.V0 = 0x1;
                    c.At = 0x80070000;
                    mem.WriteU32(c.At - 0x3C60, c.V0);
                    goto loc_8004E154;
                }
            }
            c.At = 0x80070000;
            mem.WriteU32(c.At - 0x3C60, 0x0);
        loc_8004E154:
            c.V0 = mem.ReadU16(c.S0 + 0x80);
            // The step ends once the tick reaches 0x61 (97); ticks 1, 3, ..., 97 are odd, so +0x2
            // has moved 49 units. The tiles are rewritten with A0 = 0 and the word at 0x8006C3A0
            // is cleared. The step then drops back to 1, where +0x7C still holds the nonzero flag
            // stored when step 2 began, so the flag must return to zero before the sequence can
            // run again.
            c.V0 = (uint)(c.V0 < 0x61 ? 1 : 0);
            if (c.V0 == 0x0)
            {
                c.A0 = 0x0;
                c.RA = 0x801990E8;
                UpdateStoneDoorTiles_mar(c, m);
                c.V0 = mem.ReadU16(c.S0 + 0x2C);
                c.At = 0x80070000;
                mem.WriteU32(c.At - 0x3C60, 0x0);
                c.V0 = c.V0 - 0x1;
                mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            }
        loc_8004E538:
            c.RA = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityClockRoomUnused_mar(CpuContext c, IMemory m) {
        }

        /// <summary>
        /// Takes a record in A0 (kept in S0) whose word at offset 0 points to a parameter block,
        /// called P here. It builds a matrix from P, loads it into the Gte and writes four
        /// projected corners of an origin-centred rectangle into the record. Bits of the record's
        /// byte +0x2B enable optional parts: 0x8 the position update, 0x20 X and Y rotation, 0x10
        /// scaling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkPrimHelper_mar(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 0x90;
            mem.WriteU32(c.SP + 0x80, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x8C, c.RA);
            mem.WriteU32(c.SP + 0x88, c.S2);
            mem.WriteU32(c.SP + 0x84, c.S1);
            // Copies 8 bytes from 0x8018ABE8 to SP+0x78 with left/right word pairs, which move
            // whole words without needing 4-byte alignment; this copy is the vector passed to
            // RotMatrix.
            c.A1 = 0x80190000;
            c.A1 = c.A1 - 0x5418;
            c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 0x0003);
            c.V0 = mem.ReadWordRight(c.V0, c.A1 + 0x0000);
            c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 0x0007);
            c.V1 = mem.ReadWordRight(c.V1, c.A1 + 0x0004);
            mem.WriteWordLeft(c.SP + 0x007B, c.V0);
            mem.WriteWordRight(c.SP + 0x0078, c.V0);
            mem.WriteWordLeft(c.SP + 0x007F, c.V1);
            mem.WriteWordRight(c.SP + 0x007C, c.V1);
            c.V0 = mem.ReadU8(c.S0 + 0x2B);
            c.V0 = c.V0 & 0x8;
            if (c.V0 == 0x0)
            {
                c.A1 = c.SP + 0x78;
            }
            else
            {
                c.A1 = c.SP + 0x78;
                // P+0x14 (high half) and P+0x16 (low half) are joined into one stack word, the
                // word at P+0xC is added, and the halves are written back, so carries from the low
                // half reach the high half. For example, 5:0xC000 plus 0x8000 gives 6:0x4000. The
                // word at P+0x8 then gains the word at P+0x10.
                c.V0 = mem.ReadU32(c.S0 + 0x0);
                c.V0 = mem.ReadU16(c.V0 + 0x14);
                mem.WriteU16(c.SP + 0x12, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S0 + 0x0);
                c.V0 = mem.ReadU16(c.V0 + 0x16);
                mem.WriteU16(c.SP + 0x10, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0 + 0x0);
                c.V0 = mem.ReadU32(c.SP + 0x10);
                c.V1 = mem.ReadU32(c.V1 + 0xC);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.SP + 0x10, c.V0);
                c.V1 = mem.ReadU32(c.S0 + 0x0);
                c.V0 = mem.ReadU16(c.SP + 0x12);
                mem.WriteU16(c.V1 + 0x14, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0 + 0x0);
                c.V0 = mem.ReadU16(c.SP + 0x10);
                mem.WriteU16(c.V1 + 0x16, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0 + 0x0);
                c.V0 = mem.ReadU32(c.V1 + 0x8);
                c.A0 = mem.ReadU32(c.V1 + 0x10);
                c.V0 = c.V0 + c.A0;
                mem.WriteU32(c.V1 + 0x8, c.V0);
            }
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.A0 = c.A1;
            // The byte at P+0x2A is written as three equal bytes at the start of each 12-byte
            // group at +0x4, +0x10, +0x1C and +0x28; for example, 0x40 gives 0x40 0x40 0x40 in
            // each group.
            c.V1 = mem.ReadU8(c.V0 + 0x2A);
            c.S1 = c.SP + 0x58;
            c.V0 = c.V1 << 8;
            c.V0 = c.V1 | c.V0;
            mem.WriteU16(c.S0 + 0x28, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x10, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x4, (ushort)c.V0);
            mem.WriteU8(c.S0 + 0x2A, (byte)c.V1);
            mem.WriteU8(c.S0 + 0x1E, (byte)c.V1);
            mem.WriteU8(c.S0 + 0x12, (byte)c.V1);
            mem.WriteU8(c.S0 + 0x6, (byte)c.V1);
            // The three words at SP+0x28 become (0, 0, 0x400 - P+0x18), so P+0x18 = 0 gives z =
            // 0x400.
            mem.WriteU32(c.SP + 0x28, 0x0);
            mem.WriteU32(c.SP + 0x2C, 0x0);
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.A1 = c.S1;
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 0x18);
            c.V0 = 0x400;
            c.V0 = c.V0 - c.V1;
            mem.WriteU32(c.SP + 0x30, c.V0);
            // RotMatrix fills the matrix at SP+0x58 (S1) from the copied vector. The optional
            // RotMatrixX/RotMatrixY calls and the RotMatrixZ call then apply P+0x2C, P+0x2E and
            // P+0x1A, each sign-extended into A0.
            c.RA = 0x80199248;
            SoTN_main.RotMatrix(c, m);
            c.V0 = mem.ReadU8(c.S0 + 0x2B);
            c.V0 = c.V0 & 0x20;
            if (c.V0 != 0x0)
            {
                c.V0 = mem.ReadU32(c.S0 + 0x0);
                c.A0 = mem.ReadU16(c.V0 + 0x2C);
                c.A1 = c.S1;
                mem.WriteU16(c.SP + 0x20, (ushort)c.A0);
                c.V0 = mem.ReadU32(c.S0 + 0x0);
                c.A0 = c.A0 << 16;
                c.V0 = mem.ReadU16(c.V0 + 0x2E);
                c.A0 = (uint)((int)c.A0 >> 16);
                mem.WriteU16(c.SP + 0x22, (ushort)c.V0);
                c.RA = 0x80199288;
                SoTN_main.RotMatrixX(c, m);
                c.A0 = (uint)(short)mem.ReadU16(c.SP + 0x22);
                c.A1 = c.S1;
                c.RA = 0x80199294;
                SoTN_main.RotMatrixY(c, m);
            }
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = mem.ReadU16(c.V0 + 0x1A);
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16(c.SP + 0x24, (ushort)c.V0);
            c.RA = 0x801992B4;
            SoTN_main.RotMatrixZ(c, m);
            c.A0 = c.S1;
            c.S2 = c.SP + 0x28;
            c.A1 = c.S2;
            c.RA = 0x801992C4;
            // TransMatrix takes the SP+0x28 vector before the scale branch reuses the same slots
            // for (P+0x20, P+0x22, 0x1000), so these two calls must stay in this order.
            SoTN_main.TransMatrix(c, m);
            c.V0 = mem.ReadU8(c.S0 + 0x2B);
            c.V0 = c.V0 & 0x10;
            if (c.V0 == 0x0)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                c.V0 = mem.ReadU32(c.S0 + 0x0);
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x20);
                mem.WriteU32(c.SP + 0x28, c.V0);
                c.V0 = mem.ReadU32(c.S0 + 0x0);
                c.A1 = c.S2;
                c.V1 = (uint)(short)mem.ReadU16(c.V0 + 0x22);
                c.V0 = 0x1000;
                mem.WriteU32(c.SP + 0x30, c.V0);
                mem.WriteU32(c.SP + 0x2C, c.V1);
                c.RA = 0x80199308;
                SoTN_main.ScaleMatrix(c, m);
            }
            c.A0 = c.S1;
            c.RA = 0x80199310;
            // The rotation and translation are loaded, the screen distance is set to 0x400 and the
            // offset to (P+0x14, P+0xA), using P+0x14 after any update made above.
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S1;
            c.RA = 0x80199318;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 0x400;
            c.RA = 0x80199320;
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x14);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0xA);
            c.RA = 0x80199338;
            SoTN_main.SetGeomOffset(c, m);
            // Corners use half the width w = P+0x1C and half the height h = P+0x1E with z = 0:
            // SP+0x38 (-w/2, -h/2), SP+0x40 (w/2, -h/2), SP+0x48 (-w/2, h/2), SP+0x50 (w/2, h/2).
            // Halving adds the sign bit before the arithmetic shift, rounding toward zero, so w =
            // 7 gives 3 and -3 rather than 3 and -4.
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1C);
            c.V0 = 0x0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x38, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1E);
            mem.WriteU16(c.SP + 0x3C, (ushort)0x0);
            c.V0 = 0x0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x3A, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = mem.ReadU16(c.V0 + 0x1C);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.SP + 0x40, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1E);
            mem.WriteU16(c.SP + 0x44, (ushort)0x0);
            c.V0 = 0x0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x42, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1C);
            c.V0 = 0x0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x48, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.V1 = mem.ReadU16(c.V0 + 0x1E);
            mem.WriteU16(c.SP + 0x4C, (ushort)0x0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x4A, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = mem.ReadU16(c.V0 + 0x1C);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.SP + 0x50, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.V1 = mem.ReadU16(c.V0 + 0x1E);
            mem.WriteU16(c.SP + 0x54, (ushort)0x0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x52, (ushort)c.V0);
            c.V0 = c.SP + 0x38;
            // Each corner goes to the Gte as its xy word (register 0) and z word (register 1) and
            // is projected with Rtps. The word then read from register 14 is stored at +0x8,
            // +0x14, +0x20 and +0x2C, in that corner order.
            Gte.Write(0, mem.ReadU32(c.V0));
            Gte.Write(1, mem.ReadU32(c.V0 + 0x4));
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x8;
            mem.WriteU32(c.V0, Gte.Read(14));
            c.V0 = c.SP + 0x40;
            Gte.Write(0, mem.ReadU32(c.V0));
            Gte.Write(1, mem.ReadU32(c.V0 + 0x4));
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x14;
            mem.WriteU32(c.V0, Gte.Read(14));
            c.V0 = c.SP + 0x48;
            Gte.Write(0, mem.ReadU32(c.V0));
            Gte.Write(1, mem.ReadU32(c.V0 + 0x4));
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x20;
            mem.WriteU32(c.V0, Gte.Read(14));
            c.V0 = c.SP + 0x50;
            Gte.Write(0, mem.ReadU32(c.V0));
            Gte.Write(1, mem.ReadU32(c.V0 + 0x4));
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x2C;
            mem.WriteU32(c.V0, Gte.Read(14));
            c.RA = mem.ReadU32(c.SP + 0x8C);
            c.S2 = mem.ReadU32(c.SP + 0x88);
            c.S1 = mem.ReadU32(c.SP + 0x84);
            c.S0 = mem.ReadU32(c.SP + 0x80);
            c.SP = c.SP + 0x90;
        }

        /// <summary>
        /// Steps the entity in A1 through the table in A0 of five-byte records: a duration byte,
        /// then two little-endian halfwords F and G. Entity byte +0x13 is the record index and
        /// +0x1F the countdown. V0 returns 1 while the countdown runs, 0x81 when a record is
        /// loaded, and 0 on a restart or at an 0xFF terminator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateAnimation_mar(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 0x8;
            c.T0 = c.A0;
            c.A3 = c.A1;
            c.V0 = mem.ReadU8(c.A3 + 0x13);
            c.A2 = 0x0;
            // Computes idx*4 + idx masked to a byte, so indexes up to 51 address distinct records;
            // 52 wraps to offset 4.
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 & 0xFF;
            c.V0 = mem.ReadU8(c.A3 + 0x1F);
            // A nonzero countdown skips all decoding, and loc_8004E960 only decrements it and
            // returns 1.
            if (c.V0 != 0x0)
            {
                c.A1 = c.T0 + c.V1;
            }
            else
            {
                c.A1 = c.T0 + c.V1;
                c.V1 = mem.ReadU8(c.A1);
                // A zero duration byte restarts the table from record 0. 0xFF returns 0 and leaves
                // the index and countdown untouched, so every later call stops at the same
                // terminator.
                if (c.V1 == 0x0)
                {
                    c.V0 = 0xFF;
                }
                else
                {
                    c.V0 = 0xFF;
                    if (c.V1 != c.V0)
                    {
                        c.A2 = 0x80;
                    }
                    else
                    {
                        c.A2 = 0x80;
                        c.V0 = 0x0;
                        goto loc_8004E970;
                    }
                    // Loading sets the countdown to the duration, +0xC = F, +0x18 = F + low byte
                    // of G, +0x24 = F + (high byte of G << 8), +0x30 = F + G, and bumps the index;
                    // G goes through the stack to be split bytewise. For example, bytes 3, 0x10,
                    // 0x00, 0x02, 0x01 give 0x10, 0x12, 0x110 and 0x112, and the countdown is then
                    // cut to 2.
                    c.V0 = mem.ReadU8(c.A1);
                    c.A1 = c.A1 + 0x1;
                    mem.WriteU8(c.A3 + 0x1F, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.A1);
                    c.A0 = mem.ReadU8(c.A1 + 0x1);
                    c.A1 = c.A1 + 0x2;
                    c.V0 = mem.ReadU8(c.A1 + 0x1);
                    c.A1 = mem.ReadU8(c.A1);
                    c.V0 = c.V0 << 8;
                    c.A1 = c.A1 + c.V0;
                    c.A0 = c.A0 << 8;
                    c.V1 = c.V1 + c.A0;
                    mem.WriteU16(c.SP, (ushort)c.A1);
                    c.A1 = c.V1 + c.A1;
                    mem.WriteU16(c.A3 + 0xC, (ushort)c.V1);
                    c.V0 = mem.ReadU8(c.SP);
                    c.A0 = mem.ReadU8(c.A3 + 0x13);
                    c.V0 = c.V1 + c.V0;
                    mem.WriteU16(c.A3 + 0x18, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.SP + 0x1);
                    c.A0 = c.A0 + 0x1;
                    mem.WriteU16(c.A3 + 0x30, (ushort)c.A1);
                    mem.WriteU8(c.A3 + 0x13, (byte)c.A0);
                    c.V0 = c.V0 << 8;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.A3 + 0x24, (ushort)c.V1);
                    goto loc_8004E960;
                }
                // The restart decodes record 0 the same way and leaves the index at 1. It skips
                // the final decrement, so the countdown keeps the full duration and V0 stays 0.
                mem.WriteU8(c.A3 + 0x13, (byte)0x0);
                mem.WriteU8(c.A3 + 0x1F, (byte)0x0);
                c.V0 = mem.ReadU8(c.T0);
                mem.WriteU8(c.A3 + 0x1F, (byte)c.V0);
                c.V0 = 0x0;
                c.A1 = mem.ReadU8(c.T0 + 0x4);
                c.A0 = mem.ReadU8(c.T0 + 0x1);
                c.A2 = mem.ReadU8(c.T0 + 0x3);
                c.V1 = mem.ReadU8(c.T0 + 0x2);
                c.A1 = c.A1 << 8;
                c.A2 = c.A2 + c.A1;
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                mem.WriteU16(c.SP, (ushort)c.A2);
                c.A2 = c.A0 + c.A2;
                mem.WriteU16(c.A3 + 0xC, (ushort)c.A0);
                c.V1 = mem.ReadU8(c.SP);
                c.A1 = mem.ReadU8(c.A3 + 0x13);
                c.V1 = c.A0 + c.V1;
                mem.WriteU16(c.A3 + 0x18, (ushort)c.V1);
                c.V1 = mem.ReadU8(c.SP + 0x1);
                c.A1 = c.A1 + 0x1;
                mem.WriteU16(c.A3 + 0x30, (ushort)c.A2);
                mem.WriteU8(c.A3 + 0x13, (byte)c.A1);
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                mem.WriteU16(c.A3 + 0x24, (ushort)c.A0);
                goto loc_8004E970;
            }
        loc_8004E960:
            c.V0 = c.A2 | 0x1;
            c.V1 = mem.ReadU8(c.A3 + 0x1F);
            c.V0 = c.V0 & 0xFF;
            c.V1 = c.V1 - 0x1;
            mem.WriteU8(c.A3 + 0x1F, (byte)c.V1);
        loc_8004E970:
            c.SP = c.SP + 0x8;
        }

        /// <summary>
        /// Walks the chain from A0 through the word at offset 0 and returns in V0 the first node
        /// whose byte at +0x2B is zero. It returns 0 when A0 is null or no node qualifies.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim_mar(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            if (c.A0 == 0x0)
            {
                c.V0 = 0x0;
                return;
            }
            c.V0 = 0x0;
            for (; ; )
            {
                Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 0x2B);
                if (c.V0 == 0x0)
                {
                    c.V0 = c.A0;
                    return;
                }
                c.V0 = c.A0;
                c.A0 = mem.ReadU32(c.A0);
                if (c.A0 == 0x0)
                {
                    break;
                }
                c.V0 = 0;
            }
            c.V0 = 0x0;
        }

        /// <summary>
        /// Returns in V0 the first node of a run of N consecutive nodes whose +0x2B byte is zero,
        /// where N is the low byte of A1, or 0 if the chain ends first. N = 0 never matches, so the
        /// whole chain is walked and 0 returned; N = 1 returns the first zero node.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim2_mar(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            if (c.A0 == 0x0)
            {
                c.V0 = 0x0;
                return;
            }
            c.V0 = 0x0;
            c.T0 = c.A1 & 0xFF;
            for (; ; )
            {
                Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 0x2B);
                if (c.V0 != 0x0)
                {
                    c.V1 = 0x1;
                }
                else
                {
                    c.V1 = 0x1;
                    c.V0 = (uint)((int)c.V1 < (int)c.T0 ? 1 : 0);
                    if (c.V0 == 0x0)
                    {
                        c.A3 = c.A0;
                    }
                    else
                    {
                        // A3 remembers the run's first node while the inner loop counts the zero
                        // nodes that follow. Reaching the end of the chain inside a run returns 0
                        // at once.
                        c.A3 = c.A0;
                        c.A2 = c.A1 & 0xFF;
                        do
                        {
                            Poll(c, m);
                            c.A0 = mem.ReadU32(c.A0);
                            if (c.A0 == 0x0)
                            {
                                c.V0 = 0x0;
                                return;
                            }
                            c.V0 = 0x0;
                            c.V0 = mem.ReadU8(c.A0 + 0x2B);
                            if (c.V0 != 0x0)
                            {
                                break;
                            }
                            c.V1 = c.V1 + 0x1;
                            c.V0 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
                        } while (c.V0 != 0x0);
                    }
                    // A run cut short by a nonzero node resumes the walk after that node. For
                    // example, flags 0,1,0,0,0 with N = 3: node 0's run stops at node 1, the walk
                    // resumes at node 2, and nodes 2–4 complete the run, so node 2 is returned.
                    if (c.V1 == c.T0)
                    {
                        c.V0 = c.A3;
                        return;
                    }
                    c.V0 = c.A3;
                }
                c.A0 = mem.ReadU32(c.A0);
                if (c.A0 == 0x0)
                {
                    break;
                }
                c.V0 = 0;
            }
            c.V0 = 0x0;
        }

        /// <summary>
        /// Inverts the +0x2B byte of the node in A0 (zero becomes 1, anything else 0), then
        /// processes A1 nodes from there. Each node's halfword +0x32 gets bit 0x8 set when its
        /// +0x2B is zero and cleared otherwise, and the next node's +0x2B gets the opposite value,
        /// so the bytes alternate along the chain. V0 returns the node after the last one
        /// processed, the first node when A1 &lt;= 0, or 0 when the chain runs out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void PrimToggleVisibility_mar(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU8(c.A0 + 0x2B);
            if (c.V0 == 0x0)
            {
                c.SP = c.SP - 0x8;
                goto loc_8004EB40;
            }
            c.SP = c.SP - 0x8;
            mem.WriteU8(c.A0 + 0x2B, (byte)0x0);
            goto loc_8004EB4C;
        // Reached when the chain ends during the walk; it returns 0 even when the last node
        // reached was the A1-th.
        loc_8004EB30:
            Poll(c, m);
            c.V0 = 0x0;
            goto loc_8004EB80;
        loc_8004EB40:
            c.V0 = 0x1;
            mem.WriteU8(c.A0 + 0x2B, (byte)c.V0);
        loc_8004EB4C:
            if ((int)c.A1 <= 0)
            {
                c.V1 = 0x0;
            }
            else
            {
                c.V1 = 0x0;
                // For example, A1 = 2 with a first byte of 1: the byte becomes 0, node 0 gets bit
                // 0x8 set and node 1 gets 1. Node 1 then gets bit 0x8 cleared and node 2 gets 0,
                // and node 2 is returned.
                for (; ; )
                {
                    Poll(c, m);
                    c.V0 = mem.ReadU8(c.A0 + 0x2B);
                    if (c.V0 == 0x0)
                    {
                        c.A2 = 0x0;
                    }
                    else
                    {
                        c.A2 = 0x0;
                        c.V0 = mem.ReadU16(c.A0 + 0x32);
                        c.V0 = c.V0 & 0xFFF7;
                        goto loc_8004EB6E;
                    }
                    c.V0 = mem.ReadU16(c.A0 + 0x32);
                    c.A2 = 0x1;
                    c.V0 = c.V0 | 0x8;
                loc_8004EB6E:
                    mem.WriteU16(c.A0 + 0x32, (ushort)c.V0);
                    c.A0 = mem.ReadU32(c.A0);
                    if (c.A0 == 0x0)
                    {
                        c.V1 = c.V1 + 0x1;
                        goto loc_8004EB30;
                    }
                    c.V1 = c.V1 + 0x1;
                    c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
                    if (c.V0 == 0x0)
                    {
                        break;
                    }
                    mem.WriteU8(c.A0 + 0x2B, (byte)c.A2);
                }
                // The returned node has its +0x2B byte set but its +0x32 halfword left as it was.
                mem.WriteU8(c.A0 + 0x2B, (byte)c.A2);
            }
            c.V0 = c.A0;
        loc_8004EB80:
            c.SP = c.SP + 0x8;
        }
    }
}
