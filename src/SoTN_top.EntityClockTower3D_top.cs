/*
 * Updates one entity whose address arrives in A0 and is kept in S1, filling its chain of
 * primitives with screen points that the GTE projects from static model tables. On the first call,
 * while the halfword at +0x2C is zero, it initializes the entity, derives two halfword coordinates
 * and gets a slot index from a function pointer. It then links the entity to a 0x34-byte slot and
 * resets that slot's chain, or destroys the entity if the index is -1. Unless destroyed, it builds
 * rotation and translation matrices from entity fields and walks two 0xFF-terminated byte streams,
 * filling one chained node per record. The node pointer A1 carries from the first stream into the
 * second, then into a last pass over the leftover nodes.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled {
    public static partial class SoTN_top {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityClockTower3D_top(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException if m is not a PSMemory.
            PSMemory ps_mem = (PSMemory)m;
            // The 0x58-byte frame holds the rotation vector at SP+0x10, the translation vector at
            // SP+0x18, the matrix at SP+0x28, and the saved S0, S1, S2 and RA at SP+0x48..0x57,
            // which L0 restores.
            c.SP = c.SP - 0x58u;
            ps_mem.WriteU32(c.SP + 0x4Cu, c.S1);
            // S1 keeps the entity pointer because A0 is reused as an argument register for every
            // call below.
            c.S1 = c.A0;
            ps_mem.WriteU32(c.SP + 0x54u, c.RA);
            ps_mem.WriteU32(c.SP + 0x50u, c.S2);
            ps_mem.WriteU32(c.SP + 0x48u, c.S0);
            c.V0 = ps_mem.ReadU16(c.S1 + 0x2Cu);
            // A zero halfword at +0x2C selects the one-time setup branch.
            if(c.V0 == 0U) {
                c.A0 = 0x80180000U; // lui $a0, 0x8018
                c.A0 = c.A0 + 0x9C4U;
                c.RA = 0x801BB38CU;
                InitializeEntity_top(c, m);
                c.A0 = 0x4U;
                c.V1 = 0x80070000U; // lui $v1, 0x8007
                // +0x2 becomes 0x700 minus the halfword at 0x8007308E, truncated to 16 bits; for
                // example, 0x100 gives 0x600.
                c.V1 = ps_mem.ReadU16(c.V1 + 0x308EU);
                c.V0 = 0x700U;
                c.V0 = c.V0 - c.V1;
                ps_mem.WriteU16(c.S1 + 0x2U, (ushort)(c.V0));
                c.V1 = 0x80070000U; // lui $v1, 0x8007
                // +0x6 is derived the same way as +0x2, as 0x3C0 minus the halfword at 0x80073092.
                c.V1 = ps_mem.ReadU16(c.V1 + 0x3092U);
                c.V0 = 0x3C0U;
                c.V0 = c.V0 - c.V1;
                ps_mem.WriteU16(c.S1 + 0x6U, (ushort)(c.V0));
                c.V0 = 0x80040000U; // lui $v0, 0x8004
                // The function pointer comes from 0x8003C7B8 (0x80040000 - 0x3848) and is called
                // through the dispatcher with A0 = 4 and A1 = 0x28; its V0 result is the slot
                // index.
                c.V0 = ps_mem.ReadU32(c.V0 - 0x3848U);
                c.A1 = 0x28U;
                c.RA = 0x801BB3CCU;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // The shift pair sign-extends the low 16 bits, so 0xFFFF becomes -1, which selects
                // the destroy path.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)(c.V0) >> 16);
                c.V0 = 0xFFFFFFFFU;
                if(c.A0 != c.V0) {
                    c.V0 = c.A0 << 1;
                } else {
                    // On -1 the entity is destroyed and all matrix and stream work is skipped by
                    // jumping to L0.
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S1;
                    c.RA = 0x801BB3E8U;
                    DestroyEntity_top(c, m);
                    goto L0;
                }
                // Builds index*52 by shift-add: 2i+i=3i, <<2 gives 12i, +i gives 13i, <<2 gives
                // 52i; index 2 gives slot 0x80086FEC + 0x68 = 0x80087054.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000U; // lui $v1, 0x8008
                c.V1 = c.V1 + 0x6FECU;
                c.A1 = c.V0 + c.V1;
                c.V0 = ps_mem.ReadU32(c.S1 + 0x34U);
                c.V1 = 0x800000U;
                // +0x64 keeps the index, and +0x7C keeps the slot address, which every later
                // update reloads as the first node of the chain.
                ps_mem.WriteU32(c.S1 + 0x64U, c.A0);
                ps_mem.WriteU32(c.S1 + 0x7CU, c.A1);
                // Bit 0x800000 is ORed into the word at +0x34 on both branches below.
                c.V0 = c.V0 | c.V1;
                if(c.A1 == 0U) {
                    ps_mem.WriteU32(c.S1 + 0x34U, c.V0);
                } else {
                    ps_mem.WriteU32(c.S1 + 0x34U, c.V0);
                    c.A3 = 0xFU;
                    c.A2 = 0x80U;
                    // Follows the next pointer at offset 0 until it reads zero; writing bytes
                    // +4..+6 before reading the word at +4 keeps byte +7 and sets the other three
                    // to 0x80, and that word is copied to +0x10, +0x1C and +0x28.
                    do {
                        Interrupts.Poll(c, m);
                        ps_mem.WriteU8(c.A1 + 0x6U, (byte)(c.A2));
                        ps_mem.WriteU8(c.A1 + 0x5U, (byte)(c.A2));
                        ps_mem.WriteU8(c.A1 + 0x4U, (byte)(c.A2));
                        c.V0 = ps_mem.ReadU32(c.A1 + 0x4U);
                        c.V1 = ps_mem.ReadU32(c.A1 + 0x4U);
                        c.A0 = ps_mem.ReadU32(c.A1 + 0x4U);
                        ps_mem.WriteU16(c.A1 + 0x1AU, (ushort)(c.A3));
                        ps_mem.WriteU32(c.A1 + 0x10U, c.V0);
                        ps_mem.WriteU32(c.A1 + 0x1CU, c.V1);
                        ps_mem.WriteU32(c.A1 + 0x28U, c.A0);
                        c.A1 = ps_mem.ReadU32(c.A1 + 0x0U);
                    } while(c.A1 != 0U);
                }
            }
            // Sets the projection distance 0x300 and the screen offset (0x80, 0x80) before the
            // matrices are built.
            c.A0 = 0x300U;
            c.RA = 0x801BB470U;
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = 0x80U;
            c.A1 = 0x80U;
            c.RA = 0x801BB47CU;
            SoTN_main.SetGeomOffset(c, m);
            c.V0 = 0xFFFFFF90U;
            ps_mem.WriteU16(c.SP + 0x10U, (ushort)(0U));
            ps_mem.WriteU16(c.SP + 0x12U, (ushort)(c.V0));
            ps_mem.WriteU16(c.SP + 0x14U, (ushort)(0U));
            // The rotation vector takes the halfword angles +0x9C, +0x9E minus 0x90, and +0xA0;
            // for example, +0x9E = 0x100 gives 0x70.
            c.V0 = ps_mem.ReadU16(c.S1 + 0x9CU);
            c.A0 = c.SP + 0x10U;
            ps_mem.WriteU16(c.SP + 0x10U, (ushort)(c.V0));
            c.V0 = ps_mem.ReadU16(c.S1 + 0x9EU);
            // S0 points at the matrix that RotMatrix fills and that TransMatrix and both Set calls
            // then reuse.
            c.S0 = c.SP + 0x28U;
            c.V0 = c.V0 - 0x90U;
            ps_mem.WriteU16(c.SP + 0x12U, (ushort)(c.V0));
            c.V0 = ps_mem.ReadU16(c.S1 + 0xA0U);
            c.A1 = c.S0;
            ps_mem.WriteU16(c.SP + 0x14U, (ushort)(c.V0));
            c.RA = 0x801BB4B8U;
            SoTN_main.RotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 0x801BB4C0U;
            SoTN_main.SetRotMatrix(c, m);
            // Translation X and Y are the sign-extended halfwords +0x2 and +0x6 minus 0x80, and Z
            // is the sign-extended +0xAE plus 0x580; for example, +0xAE = -0x80 gives Z = 0x500.
            c.V0 = (uint)(short)(ps_mem.ReadU16(c.S1 + 0x2U));
            c.A0 = c.S0;
            c.V0 = c.V0 - 0x80U;
            ps_mem.WriteU32(c.SP + 0x18U, c.V0);
            c.V0 = (uint)(short)(ps_mem.ReadU16(c.S1 + 0x6U));
            c.V1 = 0x580U;
            ps_mem.WriteU32(c.SP + 0x20U, c.V1);
            c.V0 = c.V0 - 0x80U;
            ps_mem.WriteU32(c.SP + 0x1CU, c.V0);
            c.V0 = (uint)(short)(ps_mem.ReadU16(c.S1 + 0xAEU));
            c.A1 = c.SP + 0x18U;
            c.V0 = c.V0 + 0x580U;
            ps_mem.WriteU32(c.SP + 0x20U, c.V0);
            c.RA = 0x801BB4F8U;
            // TransMatrix adds the vector at SP+0x18 to the matrix at SP+0x28, and SetTransMatrix
            // loads the result into the GTE for the RTPT and RTPS calls that follow.
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 0x801BB500U;
            SoTN_main.SetTransMatrix(c, m);
            // First stream at 0x80181FD0; if its first byte is 0xFF, no record is read and A1
            // stays at the slot from +0x7C.
            c.A2 = 0x80180000U; // lui $a2, 0x8018
            c.A2 = c.A2 + 0x1FD0U;
            c.V0 = 0xFFU;
            c.V1 = ps_mem.ReadU8(c.A2);
            c.A1 = ps_mem.ReadU32(c.S1 + 0x7CU);
            if(c.V1 != c.V0) {
                c.T0 = 0x80180000U; // lui $t0, 0x8018
                c.T0 = c.T0 + 0x207CU;
                // A3 stays three bytes ahead of A2, so once A2 steps past a record's first byte,
                // A3-2, A3-1 and A3 address its third, fourth and fifth bytes.
                c.A3 = c.A2 + 3U;
                while(true) {
                    Interrupts.Poll(c, m);
                    c.V0 = ps_mem.ReadU8(c.A2);
                    c.V0 = c.V0 & 0x80U;
                    // A record start with bit 0x80 set is a two-byte header; its second byte picks
                    // a vertex-table pointer from the word array at 0x8018207C. S2 keeps that
                    // pointer for all later records until the next header, and only one header is
                    // checked per record.
                    if(c.V0 != 0U) {
                        c.V0 = ps_mem.ReadU8(c.A3 - 0x2U);
                        c.A3 = c.A3 + 0x2U;
                        c.A2 = c.A2 + 0x2U;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.T0;
                        c.S2 = ps_mem.ReadU32(c.V0);
                    }
                    // The record's first byte selects an 8-byte entry at 0x80181CFC, so index 2
                    // reads 0x80181D0C; bytes 0-5 become byte pairs at +0xC, +0x18 and +0x24, and
                    // the halfword at +6 goes to +0xE.
                    c.V0 = ps_mem.ReadU8(c.A2);
                    c.V1 = 0x80180000U; // lui $v1, 0x8018
                    c.V1 = c.V1 + 0x1CFCU;
                    c.V0 = c.V0 << 3;
                    c.V1 = c.V0 + c.V1;
                    c.V0 = ps_mem.ReadU8(c.V1);
                    ps_mem.WriteU8(c.A1 + 0xCU, (byte)(c.V0));
                    c.V0 = ps_mem.ReadU8(c.V1 + 0x1U);
                    ps_mem.WriteU8(c.A1 + 0xDU, (byte)(c.V0));
                    c.V0 = ps_mem.ReadU8(c.V1 + 0x2U);
                    ps_mem.WriteU8(c.A1 + 0x18U, (byte)(c.V0));
                    c.V0 = ps_mem.ReadU8(c.V1 + 0x3U);
                    ps_mem.WriteU8(c.A1 + 0x19U, (byte)(c.V0));
                    c.V0 = ps_mem.ReadU8(c.V1 + 0x4U);
                    c.A2 = c.A2 + 0x1U;
                    ps_mem.WriteU8(c.A1 + 0x24U, (byte)(c.V0));
                    c.V0 = ps_mem.ReadU8(c.V1 + 0x5U);
                    c.A3 = c.A3 + 0x1U;
                    ps_mem.WriteU8(c.A1 + 0x25U, (byte)(c.V0));
                    c.V1 = ps_mem.ReadU16(c.V1 + 0x6U);
                    c.V0 = 0x5U;
                    // Byte +7 gets 5 for these records and 4 for the second stream's.
                    ps_mem.WriteU8(c.A1 + 0x7U, (byte)(c.V0));
                    ps_mem.WriteU16(c.A1 + 0xEU, (ushort)(c.V1));
                    // The next three bytes index 8-byte vertices in the S2 table; RTPT projects
                    // them from GTE registers 0-5, and registers 12-14 are stored at +0x8, +0x14
                    // and +0x20.
                    c.A0 = ps_mem.ReadU8(c.A2);
                    c.V1 = ps_mem.ReadU8(c.A3 - 0x2U);
                    c.V0 = ps_mem.ReadU8(c.A3 - 0x1U);
                    c.A0 = c.A0 << 3;
                    c.A0 = c.S2 + c.A0;
                    c.V1 = c.V1 << 3;
                    c.V1 = c.S2 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.S2 + c.V0;
                    Gte.Write(0, ps_mem.ReadU32(c.A0));
                    Gte.Write(1, ps_mem.ReadU32(c.A0 + 0x4U));
                    Gte.Write(2, ps_mem.ReadU32(c.V1));
                    Gte.Write(3, ps_mem.ReadU32(c.V1 + 0x4U));
                    Gte.Write(4, ps_mem.ReadU32(c.V0));
                    Gte.Write(5, ps_mem.ReadU32(c.V0 + 0x4U));
                    Gte.Rtpt(12, false);
                    ps_mem.WriteU32(c.A1 + 0x8U, Gte.Read(12));
                    ps_mem.WriteU32(c.A1 + 0x14U, Gte.Read(13));
                    ps_mem.WriteU32(c.A1 + 0x20U, Gte.Read(14));
                    c.V0 = 0x2U;
                    ps_mem.WriteU16(c.A1 + 0x32U, (ushort)(c.V0));
                    // The record's fifth byte plus 0x40 goes to +0x26 as a halfword; for example,
                    // 0x10 gives 0x50.
                    c.V0 = ps_mem.ReadU8(c.A3);
                    // A2 += 4 completes the 5-byte record (index, three vertices, one extra byte),
                    // and 0xFF is then tested at the next record start; A3 moves by 4 only when
                    // looping.
                    c.A2 = c.A2 + 0x4U;
                    c.V0 = c.V0 + 0x40U;
                    ps_mem.WriteU16(c.A1 + 0x26U, (ushort)(c.V0));
                    c.V0 = 0xFFU;
                    c.V1 = ps_mem.ReadU8(c.A2);
                    c.A1 = ps_mem.ReadU32(c.A1);
                    if(c.V1 == c.V0) {
                        break;
                    }
                    c.A3 = c.A3 + 0x4U;
                }
                c.A3 = c.A3 + 0x4U;
            }
            // Second stream at 0x80182008; it fills nodes starting from wherever the first stream
            // left A1.
            c.A2 = 0x80180000U; // lui $a2, 0x8018
            c.A2 = c.A2 + 0x2008U;
            c.V1 = ps_mem.ReadU8(c.A2);
            c.V0 = 0xFFU;
            if(c.V1 != c.V0) {
                c.T0 = 0x80180000U; // lui $t0, 0x8018
                c.T0 = c.T0 + 0x207CU;
                // A3 stays four bytes ahead of A2 here, matching this stream's 6-byte records.
                c.A3 = c.A2 + 0x4U;
                while(true) {
                    Interrupts.Poll(c, m);
                    c.V0 = ps_mem.ReadU8(c.A2);
                    c.V0 = c.V0 & 0x80U;
                    if(c.V0 != 0U) {
                        c.V0 = ps_mem.ReadU8(c.A3 - 0x3U);
                        c.A3 = c.A3 + 0x2U;
                        c.A2 = c.A2 + 0x2U;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.T0;
                        c.S2 = ps_mem.ReadU32(c.V0);
                    }
                    // The first byte selects a 6-byte entry at 0x80181D14, using index*6 by
                    // shift-add. Bytes 0-1 are a base pair and bytes 2-3 are added to it, giving
                    // pairs (b0,b1), (b0+b2,b1), (b0,b1+b3) and (b0+b2,b1+b3) at +0xC, +0x18,
                    // +0x24 and +0x30. Each sum is truncated to a byte; for example, 0x10 + 0x20
                    // gives 0x30.
                    c.V1 = ps_mem.ReadU8(c.A2);
                    c.A0 = 0x80180000U; // lui $a0, 0x8018
                    c.A0 = c.A0 + 0x1D14U;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    c.A0 = c.V0 + c.A0;
                    c.V0 = ps_mem.ReadU8(c.A0);
                    ps_mem.WriteU8(c.A1 + 0x24U, (byte)(c.V0));
                    ps_mem.WriteU8(c.A1 + 0xCU, (byte)(c.V0));
                    c.V0 = ps_mem.ReadU8(c.A0 + 0x1U);
                    ps_mem.WriteU8(c.A1 + 0x19U, (byte)(c.V0));
                    ps_mem.WriteU8(c.A1 + 0xDU, (byte)(c.V0));
                    c.V0 = ps_mem.ReadU8(c.A0);
                    c.V1 = ps_mem.ReadU8(c.A0 + 0x2U);
                    c.A2 = c.A2 + 0x1U;
                    c.V0 = c.V0 + c.V1;
                    ps_mem.WriteU8(c.A1 + 0x30U, (byte)(c.V0));
                    ps_mem.WriteU8(c.A1 + 0x18U, (byte)(c.V0));
                    c.V0 = ps_mem.ReadU8(c.A0 + 0x1U);
                    c.V1 = ps_mem.ReadU8(c.A0 + 0x3U);
                    c.A3 = c.A3 + 0x1U;
                    c.V0 = c.V0 + c.V1;
                    ps_mem.WriteU8(c.A1 + 0x31U, (byte)(c.V0));
                    ps_mem.WriteU8(c.A1 + 0x25U, (byte)(c.V0));
                    c.V1 = ps_mem.ReadU16(c.A0 + 0x4U);
                    c.V0 = 0x4U;
                    ps_mem.WriteU8(c.A1 + 0x7U, (byte)(c.V0));
                    ps_mem.WriteU16(c.A1 + 0xEU, (ushort)(c.V1));
                    // Four vertex bytes follow: RTPT projects the first three into +0x8, +0x14 and
                    // +0x20.
                    c.A0 = ps_mem.ReadU8(c.A2);
                    c.V1 = ps_mem.ReadU8(c.A3 - 0x3U);
                    c.V0 = ps_mem.ReadU8(c.A3 - 0x2U);
                    c.A0 = c.A0 << 3;
                    c.A0 = c.S2 + c.A0;
                    c.V1 = c.V1 << 3;
                    c.V1 = c.S2 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.S2 + c.V0;
                    Gte.Write(0, ps_mem.ReadU32(c.A0));
                    Gte.Write(1, ps_mem.ReadU32(c.A0 + 0x4U));
                    Gte.Write(2, ps_mem.ReadU32(c.V1));
                    Gte.Write(3, ps_mem.ReadU32(c.V1 + 0x4U));
                    Gte.Write(4, ps_mem.ReadU32(c.V0));
                    Gte.Write(5, ps_mem.ReadU32(c.V0 + 0x4U));
                    Gte.Rtpt(12, false);
                    ps_mem.WriteU32(c.A1 + 0x8U, Gte.Read(12));
                    ps_mem.WriteU32(c.A1 + 0x14U, Gte.Read(13));
                    ps_mem.WriteU32(c.A1 + 0x20U, Gte.Read(14));
                    // The fourth vertex goes through RTPS, whose result appears in register 14 and
                    // is stored at +0x2C.
                    c.V0 = ps_mem.ReadU8(c.A3 - 0x1U);
                    c.V0 = c.V0 << 3;
                    c.V0 = c.S2 + c.V0;
                    Gte.Write(0, ps_mem.ReadU32(c.V0));
                    Gte.Write(1, ps_mem.ReadU32(c.V0 + 0x4U));
                    Gte.Rtps(12, false);
                    c.V0 = c.A1 + 0x2CU;
                    ps_mem.WriteU32(c.V0, Gte.Read(14));
                    c.V1 = ps_mem.ReadU8(c.A3);
                    // A2 += 5 completes the 6-byte record, and A3 follows by 5 only when looping.
                    c.A2 = c.A2 + 0x5U;
                    c.V0 = 0x2U;
                    ps_mem.WriteU16(c.A1 + 0x32U, (ushort)(c.V0));
                    c.V0 = 0xFFU;
                    c.V1 = c.V1 + 0x40U;
                    ps_mem.WriteU16(c.A1 + 0x26U, (ushort)(c.V1));
                    c.V1 = ps_mem.ReadU8(c.A2);
                    c.A1 = ps_mem.ReadU32(c.A1);
                    if(c.V1 == c.V0) {
                        break;
                    }
                    c.A3 = c.A3 + 0x5U;
                }
                c.A3 = c.A3 + 0x5U;
            }
            // Every node still left after both streams, up to the zero next pointer, gets 8 at
            // +0x32 instead of the 2 written for filled nodes; when A1 is zero, nothing is
            // written.
            if(c.A1 == 0U) {
                c.V0 = 0x8U;
            } else {
                c.V0 = 0x8U;
                do {
                    Interrupts.Poll(c, m);
                    ps_mem.WriteU16(c.A1 + 0x32U, (ushort)(c.V0));
                    c.A1 = ps_mem.ReadU32(c.A1);
                } while(c.A1 != 0U);
            }
            // Both the normal path and the destroy path end here, restoring the saved registers
            // and releasing the 0x58-byte frame.
            L0:
            c.RA = ps_mem.ReadU32(c.SP + 0x54U);
            c.S2 = ps_mem.ReadU32(c.SP + 0x50U);
            c.S1 = ps_mem.ReadU32(c.SP + 0x4CU);
            c.S0 = ps_mem.ReadU32(c.SP + 0x48U);
            c.SP = c.SP + 0x58u;
        }
    }
}
