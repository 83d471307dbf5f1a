/*
 * Runs one frame of a staged animation for the entity whose address arrives in A0, using the
 * halfword at +0x2C as its step. A jump table picks one of seven handlers from that step. The
 * setup handler obtains an index, finds a chain of 52-byte records and fills them. Later handlers
 * advance rows of pieces through a chain of matrix and projection calls, then size a square record
 * around the entity's position. They also move the entity against a probe routine and finally
 * reset the step with new values at +0x26, +0x28 and +0x30. Each path ends at one shared epilogue
 * that restores the saved registers and stack.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    public static partial class SoTN_mar {
        /// <summary>
        /// Works on the CpuContext register file and the memory image, so the callee-saved
        /// registers are spilled to a 0xE8-byte frame on entry and reloaded at block101, the single
        /// exit for every path except the default dispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityLifeUpSpawn_mar(CpuContext c, IMemory m) {
            // Casts to PSMemory without a type check, so the IMemory passed in must be that
            // concrete type or this throws.
            PSMemory mem = (PSMemory)m;
            c.SP -= 0xE8;
            mem.WriteU32(c.SP + 0xC8, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 0xE4, c.RA);
            mem.WriteU32(c.SP + 0xE0, c.FP);
            mem.WriteU32(c.SP + 0xDC, c.S7);
            mem.WriteU32(c.SP + 0xD8, c.S6);
            mem.WriteU32(c.SP + 0xD4, c.S5);
            mem.WriteU32(c.SP + 0xD0, c.S4);
            mem.WriteU32(c.SP + 0xCC, c.S3);
            mem.WriteU32(c.SP + 0xC4, c.S1);
            mem.WriteU32(c.SP + 0xC0, c.S0);
            // A step of 7 or more skips all handlers and goes straight to the epilogue, leaving
            // the entity untouched this frame.
            c.V1 = mem.ReadU16(c.S2 + 0x2C);
            c.V0 = c.V1 < 7u ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 0x2;
                goto block101;
            }
            c.V0 = c.V1 << 0x2;
            // The step times 4 indexes a table of 32-bit handler addresses in memory; the address
            // read back is matched against the seven known blocks, and any other value is handed
            // to Dispatcher.Call and returns without running the epilogue here.
            c.At = 2149122048;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 0x5410);
            switch (c.V0) {
                case 2149161384:
                    goto block4;
                case 2149162000:
                    goto block33;
                case 2149162076:
                    goto block55;
                case 2149162868:
                    goto block81;
                case 2149163004:
                    goto block117;
                case 2149163148:
                    goto block144;
                case 2149163196:
                    goto block145;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            // Setup handler: initialises the entity, obtains an index through a function pointer
            // read from memory, and points the entity at record number index in a table of 52-byte
            // records.
            block4:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 0x3C0;
            c.RA = 2149161400;
            InitializeEntity_mar(c, m);
            c.A0 = 4;
            c.V0 = 2;
            mem.WriteU16(c.S2 + 0x54, (ushort)c.V0);
            mem.WriteU16(c.S2 + 0x56, (ushort)0);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 0x3820);
            c.A1 = 385;
            c.RA = 2149161436;
            // The function pointer's result is sign-extended from its low 16 bits; -1 means no
            // index was given, and the step becomes 6 so this setup is not retried.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 0x10;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = unchecked((uint)-1);
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 0x1;
                c.V0 = 6;
                mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                goto block101;
            }
            // Computes index * 52 as ((index*3)*4 + index)*4; for index 3 this gives 3*3=9, 36,
            // 39, 156, the byte offset of record 3.
            c.V0 = c.A0 << 0x1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 0x2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 0x2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 0x6FEC;
            c.S1 = c.V0 + c.V1;
            // The index is kept at +0x64 for the handler at block144, the record address at +0x80
            // for the sizing code at block94, and bit 0x800000 is ORed into the flags at +0x34.
            c.V0 = mem.ReadU32(c.S2 + 0x34);
            c.V1 = 8388608;
            mem.WriteU32(c.S2 + 0x64, c.A0);
            mem.WriteU32(c.S2 + 0x80, c.S1);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S2 + 0x34, c.V0);
            c.V0 = 26;
            mem.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
            c.V0 = 415;
            mem.WriteU16(c.S1 + 0xE, (ushort)c.V0);
            c.V0 = 63;
            mem.WriteU8(c.S1 + 0x30, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x18, (byte)c.V0);
            c.V0 = 192;
            mem.WriteU8(c.S1 + 0x19, (byte)c.V0);
            mem.WriteU8(c.S1 + 0xD, (byte)c.V0);
            c.V0 = 255;
            mem.WriteU8(c.S1 + 0x24, (byte)0);
            mem.WriteU8(c.S1 + 0xC, (byte)0);
            mem.WriteU8(c.S1 + 0x31, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x25, (byte)c.V0);
            // All four corner x slots and all four corner y slots of the record are filled from
            // the same halfword at +0x2 of the entity; block94 later spreads them into a square.
            c.V0 = mem.ReadU16(c.S2 + 0x2);
            c.S0 = 0;
            mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x20, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x8, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S2 + 0x2);
            c.V0 = 192;
            mem.WriteU16(c.S1 + 0x26, (ushort)c.V0);
            c.V0 = 51;
            mem.WriteU16(c.S1 + 0x32, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
            mem.WriteU16(c.S1 + 0x22, (ushort)c.V1);
            mem.WriteU16(c.S1 + 0x16, (ushort)c.V1);
            mem.WriteU16(c.S1 + 0xA, (ushort)c.V1);
            // The record's first word links to the next node; that node becomes the head of the
            // piece chain and is saved at +0x7C, where block55 starts its walk.
            c.S1 = mem.ReadU32(c.S1);
            c.S3 = 32;
            mem.WriteU32(c.S2 + 0x7C, c.S1);
            c.S6 = 0;
            // Three nested loops run 8 × 3 × 8 = 192 passes; each pass consumes two chained nodes,
            // a drawn node and the companion node its first word points to.
            while (true) {
                Interrupts.Poll(c, m);
                // From here S2 no longer holds the entity pointer; it is reused as a row offset of
                // 0, 0x540 or 0xA80, and the entity is not touched again until the epilogue
                // reloads S2.
                c.S2 = 0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.S5 = 0;
                    c.S4 = c.S2;
                    do {
                        Interrupts.Poll(c, m);
                        c.A0 = c.S1;
                        c.RA = 2149161676;
                        // UnkPolyFunc2_mar is called on each drawn node before its fields are
                        // overwritten, so whatever it sets can be replaced by the writes that
                        // follow.
                        UnkPolyFunc2_mar(c, m);
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = 26;
                        mem.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
                        c.V0 = 404;
                        mem.WriteU16(c.S1 + 0xE, (ushort)c.V0);
                        c.V0 = 16;
                        mem.WriteU8(c.S1 + 0x30, (byte)c.V0);
                        mem.WriteU8(c.S1 + 0x18, (byte)c.V0);
                        c.V0 = 80;
                        mem.WriteU8(c.S1 + 0x19, (byte)c.V0);
                        mem.WriteU8(c.S1 + 0xD, (byte)c.V0);
                        c.V0 = 96;
                        mem.WriteU8(c.S1 + 0x31, (byte)c.V0);
                        mem.WriteU8(c.S1 + 0x25, (byte)c.V0);
                        c.V0 = 4096;
                        mem.WriteU8(c.S1 + 0x24, (byte)0);
                        mem.WriteU8(c.S1 + 0xC, (byte)0);
                        mem.WriteU8(c.S1 + 0x28, (byte)c.S3);
                        mem.WriteU8(c.S1 + 0x1C, (byte)c.S3);
                        mem.WriteU8(c.S1 + 0x10, (byte)c.S3);
                        mem.WriteU8(c.S1 + 0x4, (byte)c.S3);
                        mem.WriteU8(c.S1 + 0x29, (byte)0);
                        mem.WriteU8(c.S1 + 0x1D, (byte)0);
                        mem.WriteU8(c.S1 + 0x11, (byte)0);
                        mem.WriteU8(c.S1 + 0x5, (byte)0);
                        mem.WriteU8(c.S1 + 0x2A, (byte)0);
                        mem.WriteU8(c.S1 + 0x1E, (byte)0);
                        mem.WriteU8(c.S1 + 0x12, (byte)0);
                        mem.WriteU8(c.S1 + 0x6, (byte)0);
                        // V1 is the companion node; it receives the per-piece state that block55
                        // animates, namely scale 4096 at +0x20/+0x22, a start value at +0x14, a
                        // step at +0xC and angles at +0x1A, +0x2C and +0x2E.
                        mem.WriteU16(c.V1 + 0x22, (ushort)c.V0);
                        mem.WriteU16(c.V1 + 0x20, (ushort)c.V0);
                        c.V1 = mem.ReadU32(c.S1);
                        // The third angle is the inner counter times 512, so the eight pieces of a
                        // row start at 0, 512, …, 3584.
                        c.V0 = c.S5 << 0x9;
                        mem.WriteU16(c.V1 + 0x1A, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.S1);
                        mem.WriteU16(c.V0 + 0x2C, (ushort)0);
                        c.V0 = mem.ReadU32(c.S1);
                        mem.WriteU16(c.V0 + 0x2E, (ushort)c.S4);
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = 4294639616;
                        mem.WriteU32(c.V1 + 0xC, c.V0);
                        c.V0 = mem.ReadU32(c.S1);
                        mem.WriteU32(c.V0 + 0x10, 0);
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = 128;
                        mem.WriteU16(c.V1 + 0x14, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.S1);
                        mem.WriteU16(c.V0 + 0xA, (ushort)0);
                        c.V0 = 192;
                        mem.WriteU16(c.S1 + 0x26, (ushort)c.V0);
                        c.V0 = 115;
                        mem.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                        // The chain is followed twice: once to the companion, whose +0x32 has bit
                        // 1 cleared by the 65533 mask, and once more to the next drawn node.
                        c.S1 = mem.ReadU32(c.S1);
                        c.V0 = mem.ReadU16(c.S1 + 0x32);
                        c.S5 = c.S5 + 1;
                        c.V0 = c.V0 & 65533;
                        mem.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                        c.V0 = (int)c.S5 < 8 ? 1u : 0u;
                        c.S1 = mem.ReadU32(c.S1);
                    } while (c.V0 != 0);
                    c.S6 = c.S6 + 1;
                    c.V0 = (int)c.S6 < 3 ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S2 = c.S2 + 0x540;
                }
                c.S2 = c.S2 + 0x540;
                c.S0 = c.S0 + 1;
                c.V0 = (int)c.S0 < 8 ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.S6 = 0;
            }
            // After the loops a function pointer read from memory is called with 2002, and control
            // goes straight to the epilogue.
            c.S6 = 0;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 2002;
            c.RA = 2149161992;
            Dispatcher.Call(c, m, c.V0);
            goto block101;
            // Timer handler: the halfword at +0x86 counts down from 2, and each time it runs out,
            // +0x88 grows by one, so +0x88 rises every second frame; for example 0,0 → 1,1 → 0,1 →
            // 1,2.
            block33:
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x86);
            if (c.V0 != 0) {
                c.V1 = 2;
            } else {
                c.V1 = 2;
                c.V0 = mem.ReadU16(c.S2 + 0x88);
                mem.WriteU16(c.S2 + 0x86, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S2 + 0x88, (ushort)c.V0);
            }
            // Once +0x88 reaches 8 it is pinned back to 7 and the step advances; in every case
            // control falls through into the row update below.
            c.V0 = mem.ReadU16(c.S2 + 0x86);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 0x88);
            c.V0 = c.V0 - 1;
            c.V1 = (int)c.V1 < 8 ? 1u : 0u;
            if (c.V1 != 0) {
                mem.WriteU16(c.S2 + 0x86, (ushort)c.V0);
            } else {
                mem.WriteU16(c.S2 + 0x86, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 0x2C);
                c.V1 = 7;
                mem.WriteU16(c.S2 + 0x88, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
            }
            // Row update: the geometry offset is set to the entity position at +0x2/+0x6, and the
            // count at SP+0xA0 records how many rows finished this frame.
            block55:
            c.A0 = 512;
            c.RA = 2149162084;
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 0x2);
            c.A1 = (uint)(short)mem.ReadU16(c.S2 + 0x6);
            c.S6 = 0;
            mem.WriteU32(c.SP + 0xA0, 0);
            c.RA = 2149162104;
            SoTN_main.SetGeomOffset(c, m);
            // Processes +0x88 + 1 rows, re-reading +0x88 on every pass; with +0x88 at 2, three
            // rows are updated, and a negative or -1 value skips the loop.
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x88);
            c.S1 = mem.ReadU32(c.S2 + 0x7C);
            c.V0 = c.V0 + 1;
            if ((int)c.V0 <= 0) {
                c.T0 = c.SP + 0x60;
            } else {
                c.T0 = c.SP + 0x60;
                c.S3 = c.SP + 0x70;
                mem.WriteU32(c.SP + 0xA8, c.T0);
                do {
                    Interrupts.Poll(c, m);
                    // +0x14 (high half) and +0x16 (low half) of the companion form a 16.16 value
                    // that gains the step at +0xC; the new high half is kept in S4 as the distance
                    // used for projection below.
                    c.V1 = mem.ReadU32(c.S1);
                    c.V0 = (uint)(short)mem.ReadU16(c.V1 + 0x14);
                    c.A0 = (uint)(short)mem.ReadU16(c.V1 + 0x16);
                    c.A1 = mem.ReadU32(c.V1 + 0xC);
                    c.V0 = c.V0 << 0x10;
                    c.S4 = c.A0 + c.V0;
                    c.S4 = c.S4 + c.A1;
                    mem.WriteU16(c.V1 + 0x16, (ushort)c.S4);
                    c.V0 = mem.ReadU32(c.S1);
                    c.V1 = (uint)((int)c.S4 >> 16);
                    mem.WriteU16(c.V0 + 0x14, (ushort)c.V1);
                    c.A1 = mem.ReadU32(c.S1);
                    c.A0 = mem.ReadU32(c.A1 + 0xC);
                    // While the step is below -16384 it is raised by 0x3800 each pass, so the
                    // growth slows over successive frames.
                    c.V0 = (int)c.A0 < -16384 ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.S4 = c.V1;
                    } else {
                        c.S4 = c.V1;
                        c.V0 = c.A0 + 0x3800;
                        mem.WriteU32(c.A1 + 0xC, c.V0);
                    }
                    // A row whose high half has dropped below 8 counts as finished: the finished
                    // count grows, +0x84 on the entity grows by 4, and +0x32 is set to 8 on 48
                    // nodes.
                    c.V0 = mem.ReadU32(c.S1);
                    c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x14);
                    c.V0 = (int)c.V0 < 8 ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V1 = 8;
                    } else {
                        c.V1 = 8;
                        c.T0 = mem.ReadU32(c.SP + 0xA0);
                        c.T0 = c.T0 + 1;
                        mem.WriteU32(c.SP + 0xA0, c.T0);
                        c.V0 = mem.ReadU16(c.S2 + 0x84);
                        c.S0 = 47;
                        c.V0 = c.V0 + 4;
                        mem.WriteU16(c.S2 + 0x84, (ushort)c.V0);
                        // This walk steps by 0x34 bytes through consecutive records rather than
                        // following links, covering the 24 pieces × 2 nodes of one row.
                        while (true) {
                            Interrupts.Poll(c, m);
                            mem.WriteU16(c.S1 + 0x32, (ushort)c.V1);
                            c.S0 = c.S0 - 1;
                            if ((int)c.S0 < 0) {
                                break;
                            }
                            c.S1 = c.S1 + 0x34;
                        }
                        c.S1 = c.S1 + 0x34;
                        goto block85;
                    }
                    // Draws each of the row's 24 pieces; the angles at +0x2C, +0x2E and +0x1A of
                    // the companion become the rotation vector at SP+0x58.
                    c.S5 = 0;
                    c.FP = c.SP + 0x98;
                    c.S7 = c.SP + 0x9C;
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU32(c.S1);
                        c.V0 = mem.ReadU16(c.V0 + 0x2C);
                        mem.WriteU16(c.SP + 0x58, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.S1);
                        c.V0 = mem.ReadU16(c.V0 + 0x2E);
                        mem.WriteU16(c.SP + 0x5A, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.S1);
                        c.A0 = c.SP + 0x58;
                        c.V0 = mem.ReadU16(c.V0 + 0x1A);
                        c.A1 = c.S3;
                        mem.WriteU16(c.SP + 0x5C, (ushort)c.V0);
                        c.RA = 2149162376;
                        SoTN_main.RotMatrix(c, m);
                        c.A0 = c.S3;
                        c.A1 = mem.ReadU32(c.SP + 0xA8);
                        c.V0 = 512;
                        mem.WriteU32(c.SP + 0x60, 0);
                        mem.WriteU32(c.SP + 0x64, 0);
                        mem.WriteU32(c.SP + 0x68, c.V0);
                        c.RA = 2149162404;
                        SoTN_main.TransMatrix(c, m);
                        c.A0 = c.S3;
                        c.RA = 2149162412;
                        SoTN_main.SetRotMatrix(c, m);
                        c.A0 = c.S3;
                        c.RA = 2149162420;
                        SoTN_main.SetTransMatrix(c, m);
                        // Projects the point (S4, 0, 0) through the matrix just built; the screen
                        // position lands at SP+0x50 and the returned value is kept in S0.
                        c.A0 = c.SP + 0x90;
                        c.A1 = c.SP + 0x50;
                        c.A2 = c.FP;
                        c.A3 = c.S7;
                        mem.WriteU16(c.SP + 0x90, (ushort)c.S4);
                        mem.WriteU16(c.SP + 0x92, (ushort)0);
                        mem.WriteU16(c.SP + 0x94, (ushort)0);
                        c.RA = 2149162452;
                        SoTN_main.RotTransPers(c, m);
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 0x1354;
                        c.A1 = c.S3;
                        c.S0 = c.V0;
                        c.RA = 2149162472;
                        SoTN_main.RotMatrix(c, m);
                        c.A0 = c.S3;
                        // The projected result is reduced to its low 16 bits, sign-extended and
                        // multiplied by 4, giving the z of the second translation; a low half of
                        // 100 gives 400.
                        c.S0 = c.S0 << 0x10;
                        c.V0 = (uint)(short)mem.ReadU16(c.SP + 0x50);
                        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 0x2);
                        c.A1 = mem.ReadU32(c.SP + 0xA8);
                        c.V0 = c.V0 - c.V1;
                        mem.WriteU32(c.SP + 0x60, c.V0);
                        c.V0 = (uint)(short)mem.ReadU16(c.SP + 0x52);
                        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 0x6);
                        c.S0 = (uint)((int)c.S0 >> 14);
                        mem.WriteU32(c.SP + 0x68, c.S0);
                        c.V0 = c.V0 - c.V1;
                        mem.WriteU32(c.SP + 0x64, c.V0);
                        c.RA = 2149162528;
                        SoTN_main.TransMatrix(c, m);
                        c.V0 = mem.ReadU32(c.S1);
                        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x20);
                        c.A0 = c.S3;
                        mem.WriteU32(c.SP + 0x60, c.V0);
                        c.V0 = mem.ReadU32(c.S1);
                        c.A1 = mem.ReadU32(c.SP + 0xA8);
                        c.V1 = (uint)(short)mem.ReadU16(c.V0 + 0x22);
                        c.V0 = 4096;
                        mem.WriteU32(c.SP + 0x68, c.V0);
                        mem.WriteU32(c.SP + 0x64, c.V1);
                        c.RA = 2149162576;
                        // The companion's +0x20/+0x22 with 4096 form the scale vector, so pieces
                        // start at 4096 and shrink by 16 each frame through the update below.
                        SoTN_main.ScaleMatrix(c, m);
                        c.A0 = c.S3;
                        c.RA = 2149162584;
                        SoTN_main.SetRotMatrix(c, m);
                        c.A0 = c.S3;
                        c.RA = 2149162592;
                        SoTN_main.SetTransMatrix(c, m);
                        // Four vertices stored 8 bytes apart from a fixed address are projected
                        // into the drawn node's corner slots at +0x8, +0x14, +0x20 and +0x2C.
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 0x1308;
                        c.A1 = 2149056512;
                        c.A1 = c.A1 + 0x1310;
                        c.A2 = 2149056512;
                        c.A2 = c.A2 + 0x1318;
                        c.A3 = 2149056512;
                        c.A3 = c.A3 + 0x1320;
                        c.V0 = c.S1 + 0x8;
                        mem.WriteU32(c.SP + 0x10, c.V0);
                        c.V0 = c.S1 + 0x14;
                        mem.WriteU32(c.SP + 0x14, c.V0);
                        c.V0 = c.S1 + 0x20;
                        mem.WriteU32(c.SP + 0x18, c.V0);
                        c.V0 = c.S1 + 0x2C;
                        mem.WriteU32(c.SP + 0x1C, c.V0);
                        mem.WriteU32(c.SP + 0x20, c.FP);
                        mem.WriteU32(c.SP + 0x24, c.S7);
                        c.RA = 2149162668;
                        SoTN_main.RotTransPers4(c, m);
                        // Per frame the scale drops by 16, the angles advance by 8, 16 and 32, and
                        // two link hops move to the next piece.
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = mem.ReadU16(c.V1 + 0x22);
                        c.V0 = c.V0 - 0x10;
                        mem.WriteU16(c.V1 + 0x22, (ushort)c.V0);
                        mem.WriteU16(c.V1 + 0x20, (ushort)c.V0);
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = mem.ReadU16(c.V1 + 0x1A);
                        c.V0 = c.V0 + 0x8;
                        mem.WriteU16(c.V1 + 0x1A, (ushort)c.V0);
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = mem.ReadU16(c.V1 + 0x2C);
                        c.V0 = c.V0 + 0x10;
                        mem.WriteU16(c.V1 + 0x2C, (ushort)c.V0);
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = mem.ReadU16(c.V1 + 0x2E);
                        c.S5 = c.S5 + 1;
                        c.V0 = c.V0 + 0x20;
                        mem.WriteU16(c.V1 + 0x2E, (ushort)c.V0);
                        c.S1 = mem.ReadU32(c.S1);
                        c.V0 = (int)c.S5 < 24 ? 1u : 0u;
                        c.S1 = mem.ReadU32(c.S1);
                    } while (c.V0 != 0);
                    // Both the finished-row shortcut and the normal path rejoin here for the row
                    // counter test.
                    block85:
                    c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x88);
                    c.S6 = c.S6 + 1;
                    c.V0 = c.V0 + 1;
                    c.V0 = (int)c.S6 < (int)c.V0 ? 1u : 0u;
                } while (c.V0 != 0);
            }
            // The step advances only when the finished count is exactly 8, which needs +0x88 at 7
            // so that eight rows run and all of them finish in the same frame.
            c.T0 = mem.ReadU32(c.SP + 0xA0);
            c.V0 = 8;
            if (c.T0 == c.V0) {
                c.V0 = mem.ReadU16(c.S2 + 0x2C);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
            }
            // From this path the size at +0x84 is clamped only when it is 257 or more, so values
            // 225 to 256 pass through unchanged; block93 clamps at 225.
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x84);
            c.S1 = mem.ReadU32(c.S2 + 0x80);
            c.S4 = (uint)(short)mem.ReadU16(c.S2 + 0x2);
            mem.WriteU32(c.SP + 0x98, c.V0);
            c.V0 = (int)c.V0 < 257 ? 1u : 0u;
            goto block94;
            // Fall handler: gravity adds 0x2000 to the vertical speed at +0xC, then a probe
            // routine read from memory is called with x, y+4 and an output buffer at SP+0x28.
            block81:
            c.RA = 2149162876;
            MoveEntity_mar(c, m);
            c.A2 = c.SP + 0x28;
            c.A3 = 0;
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 0x2);
            c.V0 = mem.ReadU32(c.S2 + 0xC);
            c.A1 = mem.ReadU16(c.S2 + 0x6);
            c.V0 = c.V0 + 0x2000;
            c.A1 = c.A1 + 0x4;
            c.A1 = c.A1 << 0x10;
            mem.WriteU32(c.S2 + 0xC, c.V0);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149162932;
            Dispatcher.Call(c, m, c.V0);
            // Bit 0 of the probe result means contact: speed is cleared, y is moved by the
            // halfword at SP+0x40, and +0x84 loses 1; reaching 0 sets the step to 5 and ends the
            // frame.
            c.V0 = mem.ReadU32(c.SP + 0x28);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S2 + 0x6);
                mem.WriteU32(c.S2 + 0xC, 0);
                c.A0 = mem.ReadU16(c.SP + 0x40);
                c.V1 = mem.ReadU16(c.S2 + 0x84);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 - 1;
                mem.WriteU16(c.S2 + 0x84, (ushort)c.V1);
                c.V1 = c.V1 << 0x10;
                if (c.V1 != 0) {
                    mem.WriteU16(c.S2 + 0x6, (ushort)c.V0);
                } else {
                    mem.WriteU16(c.S2 + 0x6, (ushort)c.V0);
                    c.V0 = 5;
                    mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                    goto block101;
                }
            }
            // Shrink handler, also reached after a fall frame: a positive size at +0x84 loses 0x20
            // per frame; at zero or below it is reset to 16 and the step becomes 5.
            block117:
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x84);
            if ((int)c.V0 <= 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 0x20;
                mem.WriteU16(c.S2 + 0x84, (ushort)c.V0);
                goto block93;
            }
            c.V0 = 16;
            mem.WriteU16(c.S2 + 0x84, (ushort)c.V0);
            c.V0 = 5;
            mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
            // Loads the size, the record pointer from +0x80 and the entity x, then tests the size
            // against 225 so that larger sizes are cut to 224.
            block93:
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x84);
            c.S1 = mem.ReadU32(c.S2 + 0x80);
            c.S4 = (uint)(short)mem.ReadU16(c.S2 + 0x2);
            mem.WriteU32(c.SP + 0x98, c.V0);
            c.V0 = (int)c.V0 < 225 ? 1u : 0u;
            // S1 is the record filled in setup, S4 the entity x, and SP+0x98 the clamped half-size
            // that is used below.
            block94:
            if (c.V0 != 0) {
                c.V0 = 224;
            } else {
                c.V0 = 224;
                mem.WriteU32(c.SP + 0x98, c.V0);
            }
            // Centres a square of half-size h on the entity; with x=128, y=100 and h=40 the
            // corners span x 88..168 and y 60..140.
            c.V0 = mem.ReadU16(c.SP + 0x98);
            c.V1 = c.S4 - c.V0;
            c.A0 = c.V0 + c.S4;
            mem.WriteU16(c.S1 + 0x20, (ushort)c.V1);
            mem.WriteU16(c.S1 + 0x8, (ushort)c.V1);
            mem.WriteU16(c.S1 + 0x2C, (ushort)c.A0);
            mem.WriteU16(c.S1 + 0x14, (ushort)c.A0);
            c.S4 = (uint)(short)mem.ReadU16(c.S2 + 0x6);
            c.V1 = c.S4 - c.V0;
            c.V0 = c.V0 + c.S4;
            mem.WriteU16(c.S1 + 0x16, (ushort)c.V1);
            mem.WriteU16(c.S1 + 0xA, (ushort)c.V1);
            mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x22, (ushort)c.V0);
            goto block101;
            // Release handler: passes the index saved at +0x64 to a function pointer read from
            // memory, moves the entity 4 up, advances the step, and falls through.
            block144:
            c.A0 = mem.ReadU32(c.S2 + 0x64);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 0x384C);
            c.RA = 2149163172;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = mem.ReadU16(c.S2 + 0x2C);
            c.V0 = mem.ReadU16(c.S2 + 0x6);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 - 4;
            mem.WriteU16(c.S2 + 0x6, (ushort)c.V0);
            mem.WriteU16(c.S2 + 0x2C, (ushort)c.V1);
            // Reset handler: a +0x30 below 17 indexes a table of halfwords; 17 or more takes a
            // branch chosen by a global word.
            block145:
            c.V1 = mem.ReadU16(c.S2 + 0x30);
            c.V0 = c.V1 < 17u ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = c.V1 << 0x1;
            } else {
                // A nonzero global gives +0x30 the value 23 with +0x26=3; otherwise +0x26=11 and
                // +0x30 is replaced by a table entry without the 0x8000 bit, and the frame ends.
                c.V0 = c.V1 << 0x1;
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 0x3660);
                if (c.V0 == 0) {
                    c.V1 = 23;
                } else {
                    c.V1 = 23;
                    mem.WriteU16(c.S2 + 0x30, (ushort)c.V1);
                    mem.WriteU16(c.S2 + 0x30, (ushort)c.V1);
                    c.V1 = mem.ReadU16(c.S2 + 0x30);
                    c.V0 = 3;
                    mem.WriteU16(c.S2 + 0x26, (ushort)c.V0);
                    c.V0 = 2149122048;
                    c.V0 = c.V0 + 0x1DA8;
                    mem.WriteU32(c.S2 + 0x28, c.V0);
                    c.V0 = 16;
                    mem.WriteU16(c.S2 + 0x52, (ushort)0);
                    mem.WriteU16(c.S2 + 0x50, (ushort)0);
                    goto block131;
                }
                c.V0 = 11;
                mem.WriteU16(c.S2 + 0x26, (ushort)c.V0);
                c.V0 = 2149122048;
                c.V0 = c.V0 + 0x3054;
                mem.WriteU32(c.S2 + 0x28, c.V0);
                c.V0 = mem.ReadU16(c.S2 + 0x30);
                c.V1 = 16;
                mem.WriteU16(c.S2 + 0x52, (ushort)0);
                mem.WriteU16(c.S2 + 0x50, (ushort)0);
                mem.WriteU8(c.S2 + 0x6D, (byte)c.V1);
                c.V0 = c.V0 << 0x1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 0x1328);
                mem.WriteU16(c.S2 + 0x2C, (ushort)0);
                mem.WriteU16(c.S2 + 0x30, (ushort)c.V0);
                goto block101;
            }
            // The low 12 bits of the entry choose the branch; values under 128 keep +0x26=3 and
            // also clear +0x50/+0x52.
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 0x1328);
            c.V1 = c.V0 & 4095;
            mem.WriteU16(c.S2 + 0x30, (ushort)c.V0);
            c.V0 = (int)c.V1 < 128 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 3;
            } else {
                c.V0 = 3;
                mem.WriteU16(c.S2 + 0x26, (ushort)c.V0);
                c.V0 = 2149122048;
                c.V0 = c.V0 + 0x1DA8;
                mem.WriteU32(c.S2 + 0x28, c.V0);
                mem.WriteU16(c.S2 + 0x52, (ushort)0);
                mem.WriteU16(c.S2 + 0x50, (ushort)0);
                goto block139;
            }
            // Values of 128 or more are reduced by 128 under +0x26=10, so an entry of 200 ends up
            // as 72, and +0x30 later becomes 0x8048.
            c.V1 = c.V1 - 128;
            c.V0 = 10;
            mem.WriteU16(c.S2 + 0x26, (ushort)c.V0);
            c.V0 = 2149122048;
            c.V0 = c.V0 + 0x27BC;
            mem.WriteU32(c.S2 + 0x28, c.V0);
            // The adjusted value is stored at +0x30 and read back before the common tail ORs in
            // 0x8000.
            block139:
            mem.WriteU16(c.S2 + 0x30, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S2 + 0x30);
            c.V0 = 16;
            // Common tail: +0x6D becomes 16, the step goes back to 0, and +0x30 has bit 0x8000
            // set.
            block131:
            mem.WriteU8(c.S2 + 0x6D, (byte)c.V0);
            mem.WriteU16(c.S2 + 0x2C, (ushort)0);
            c.V1 = c.V1 | 0x8000;
            mem.WriteU16(c.S2 + 0x30, (ushort)c.V1);
            // Shared epilogue: reloads RA, FP and S0–S7, including the entity pointer that the
            // setup loops reused, then releases the 0xE8-byte frame.
            block101:
            c.RA = mem.ReadU32(c.SP + 0xE4);
            c.FP = mem.ReadU32(c.SP + 0xE0);
            c.S7 = mem.ReadU32(c.SP + 0xDC);
            c.S6 = mem.ReadU32(c.SP + 0xD8);
            c.S5 = mem.ReadU32(c.SP + 0xD4);
            c.S4 = mem.ReadU32(c.SP + 0xD0);
            c.S3 = mem.ReadU32(c.SP + 0xCC);
            c.S2 = mem.ReadU32(c.SP + 0xC8);
            c.S1 = mem.ReadU32(c.SP + 0xC4);
            c.S0 = mem.ReadU32(c.SP + 0xC0);
            c.SP = c.SP + 0xE8;
        }
    }
}
