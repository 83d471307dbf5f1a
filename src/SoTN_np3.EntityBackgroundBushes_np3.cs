/*
 * Fills a chain of 52-byte records with screen quads for an entity that draws scrolling bushes. On
 * its first run (halfword 44 is zero), it initializes the entity and calls a function pointer for
 * a record index, which it turns into the start of the chain and saves in the entity. Every run
 * then sets up geometry and, for each of four rows, projects a point to get a horizontal phase. It
 * places quads left to right while their centre x stays below 320, and rows 2 and 3 get a second
 * quad stacked on each item. Records left over get 8 at offset 50.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
namespace Recompiled;

public static partial class SoTN_np3 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBackgroundBushes_np3(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Reserves a 136-byte frame and saves RA, FP and S0–S7 in its top 40 bytes. S4 holds the
        // entity pointer from A0 for the whole call, and every exit passes through L0 to restore
        // the registers.
        c.SP = c.SP - 136u;
        mem.WriteU32(c.SP + 112u, c.S4);
        c.S4 = c.A0;
        mem.WriteU32(c.SP + 132u, c.RA);
        mem.WriteU32(c.SP + 128u, c.FP);
        mem.WriteU32(c.SP + 124u, c.S7);
        mem.WriteU32(c.SP + 120u, c.S6);
        mem.WriteU32(c.SP + 116u, c.S5);
        mem.WriteU32(c.SP + 108u, c.S3);
        mem.WriteU32(c.SP + 104u, c.S2);
        mem.WriteU32(c.SP + 100u, c.S1);
        mem.WriteU32(c.SP + 96u, c.S0);
        // A zero at entity offset 44 marks the first run, which sets up the record chain; later
        // runs skip this block.
        c.V0 = mem.ReadU16(c.S4 + 44u);
        if (c.V0 == 0u) {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2728u;
            c.RA = 2149266168u;
            InitializeEntity_np3(c, m);
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 72u;
            c.RA = 2149266192u;
            // The callee gets A0 = 4 and A1 = 72. The low 16 bits of V0, sign-extended, are an
            // index. −1 destroys the entity and returns through L0 without drawing.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                c.A0 = c.S4;
                c.RA = 2149266220u;
                DestroyEntity_np3(c, m);
                goto L0;
            }
            // Scales the index by 52 bytes per record: 2a+a = 3a, ·4 = 12a, +a = 13a, ·4 = 52a. So
            // index 3 lands 156 bytes past the base.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S4 + 52u);
            c.V1 = 8388608u;
            // Later runs read the index back from offset 100 and the first record's address from
            // offset 124. Offset 52 gains bit 23 (8388608).
            mem.WriteU32(c.S4 + 100u, c.A0);
            mem.WriteU32(c.S4 + 124u, c.S1);
            c.V0 = c.V0 | c.V1;
            // Follows each record's first word until it reads zero, setting halfword 26 to 15 and
            // halfword 50 to 8.
            if (c.S1 == 0u) {
                mem.WriteU32(c.S4 + 52u, c.V0);
            } else {
                mem.WriteU32(c.S4 + 52u, c.V0);
                c.V1 = 15u;
                c.V0 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.S1 + 26u, (ushort)c.V1);
                    mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                    c.S1 = mem.ReadU32(c.S1);
                } while (c.S1 != 0u);
            }
        }
        c.A0 = 1024u;
        c.RA = 2149266324u;
        SoTN_main.SetGeomScreen(c, m);
        c.A1 = (uint)(short)mem.ReadU16(c.S4 + 6u);
        c.A0 = 128u;
        c.RA = 2149266336u;
        SoTN_main.SetGeomOffset(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 4272u;
        c.S0 = c.SP + 40u;
        c.A1 = c.S0;
        c.RA = 2149266356u;
        SoTN_main.RotMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 2149266364u;
        SoTN_main.SetRotMatrix(c, m);
        // X translation is the entity's signed halfword at offset 2 minus 512 when halfword 48 is
        // nonzero, otherwise plus 512. Y (SP+28) stays 0, and z (SP+32) is set per row.
        c.V0 = mem.ReadU16(c.S4 + 48u);
        if (c.V0 != 0u) {
            c.V0 = (uint)(short)mem.ReadU16(c.S4 + 2u);
            c.V0 = c.V0 - 512u;
        } else {
            c.V0 = (uint)(short)mem.ReadU16(c.S4 + 2u);
            c.V0 = c.V0 + 512u;
        }
        mem.WriteU32(c.SP + 24u, c.V0);
        // S6 steps 8 bytes per row through entries whose halfwords are depth, offset-38 value,
        // offset-14 value and period. S2 = S6+2 reads the last three. S5 steps 4 bytes through
        // pointers to each row's item list. S3 counts rows 0–3. FP holds the 2 for used records.
        // S7 starts at −8 and gains 4 per row.
        c.S6 = 2149056512u;
        c.S6 = c.S6 + 4200u;
        c.S5 = 2149056512u;
        c.S5 = c.S5 + 4232u;
        c.S3 = 0u;
        c.FP = 2u;
        c.S2 = c.S6 + 2u;
        c.S7 = 4294967288u;
        mem.WriteU32(c.SP + 28u, 0u);
        // S1 is the next free record; it carries over between rows, so all four rows share one
        // chain.
        c.S1 = mem.ReadU32(c.S4 + 124u);
        while (true) {
            Interrupts.Poll(c, m);
            c.S0 = c.SP + 40u;
            c.A0 = c.S0;
            c.V0 = (uint)(short)mem.ReadU16(c.S6);
            c.A1 = c.SP + 24u;
            c.V0 = c.V0 + 1024u;
            mem.WriteU32(c.SP + 32u, c.V0);
            c.RA = 2149266476u;
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 2149266484u;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 4272u;
            c.A1 = c.SP + 72u;
            c.A2 = c.SP + 76u;
            c.A3 = c.SP + 80u;
            c.RA = 2149266508u;
            SoTN_main.RotTransPers(c, m);
            // Divides the projected screen x by the row period to get the remainder in HI. A zero
            // period, or −2147483648 divided by −1, calls Bios.Break.
            c.V1 = (uint)(short)mem.ReadU16(c.SP + 72u);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 4u);
            if (c.A0 != 0u) {
                if (c.V1 == 2147483648u && c.A0 == uint.MaxValue) {
                    c.LO = 2147483648u;
                    c.HI = 0u;
                } else {
                    c.LO = (uint)((int)c.V1 / (int)c.A0);
                    c.HI = (uint)((int)c.V1 % (int)c.A0);
                }
            }
            if (c.A0 == 0u) {
                Bios.Break(c, m);
            }
            c.At = uint.MaxValue;
            if (c.A0 != c.At) {
                c.At = 2147483648u;
            } else {
                c.At = 2147483648u;
                if (c.V1 == c.At) {
                    Bios.Break(c, m);
                }
            }
            // Start x is the remainder minus the period, so the first item begins left of the
            // screen: x 100 with period 96 gives remainder 4 and start −92. T0 is the baseline
            // from entity halfword 6.
            c.V0 = c.HI;
            c.A2 = mem.ReadU32(c.S5);
            c.T0 = mem.ReadU16(c.S4 + 6u);
            c.V0 = c.V0 - c.A0;
            c.A3 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 320 ? 1 : 0);
            if (c.V0 != 0u) {
                c.T1 = c.S7;
                do {
                    Interrupts.Poll(c, m);
                    // Each list entry is a halfword index into 4-byte records at 2149056512+4104
                    // holding u, v, width and height; index 5 reads bytes 20–23.
                    c.V0 = (uint)(short)mem.ReadU16(c.A2);
                    c.A1 = 2149056512u;
                    c.A1 = c.A1 + 4104u;
                    c.V0 = c.V0 << 2;
                    c.A1 = c.V0 + c.A1;
                    c.V0 = mem.ReadU8(c.A1);
                    // Texture bytes go to 12/13, 24/25, 36/37 and 48/49 as (u,v), (u+w,v), (u,v+h)
                    // and (u+w,v+h). Positions follow the same order at 8/10, 20/22, 32/34 and
                    // 44/46.
                    mem.WriteU8(c.S1 + 36u, (byte)c.V0);
                    mem.WriteU8(c.S1 + 12u, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.A1 + 2u);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU8(c.S1 + 48u, (byte)c.V0);
                    mem.WriteU8(c.S1 + 24u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A1 + 1u);
                    mem.WriteU8(c.S1 + 25u, (byte)c.V0);
                    mem.WriteU8(c.S1 + 13u, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.A1 + 3u);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU8(c.S1 + 49u, (byte)c.V0);
                    mem.WriteU8(c.S1 + 37u, (byte)c.V0);
                    // X is the centre minus or plus width/2. Y runs from baseline − height down to
                    // the baseline, so width 30 at centre 50 spans 35 to 65.
                    c.V0 = mem.ReadU8(c.A1 + 2u);
                    c.V0 = c.V0 >> 1;
                    c.V0 = c.A3 - c.V0;
                    mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 8u, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.A1 + 2u);
                    c.V0 = c.V0 >> 1;
                    c.V0 = c.V0 + c.A3;
                    mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.A1 + 3u);
                    mem.WriteU16(c.S1 + 46u, (ushort)c.T0);
                    mem.WriteU16(c.S1 + 34u, (ushort)c.T0);
                    c.V0 = c.T0 - c.V0;
                    mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 10u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 2u);
                    mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S2);
                    mem.WriteU16(c.S1 + 50u, (ushort)c.FP);
                    mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
                    // If the chain ends here, the run returns at once and draws no further items
                    // or rows.
                    c.S1 = mem.ReadU32(c.S1);
                    if (c.S1 == 0u) {
                        c.A2 = c.A2 + 2u;
                        goto L0;
                    }
                    c.A2 = c.A2 + 2u;
                    // Rows 2 and 3 add a quad stacked on the item. Its texture comes from the
                    // record at 4128, and its size comes from 4128 + S7, which is 4128 in row 2
                    // and 4132 in row 3.
                    c.V0 = (uint)((int)c.S3 < 2 ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.A0 = mem.ReadU8(c.A1 + 3u);
                        c.A1 = 2149056512u;
                        c.A1 = c.A1 + 4128u;
                        c.V0 = mem.ReadU8(c.A1);
                        mem.WriteU8(c.S1 + 36u, (byte)c.V0);
                        mem.WriteU8(c.S1 + 12u, (byte)c.V0);
                        c.V1 = 2149056512u;
                        c.V1 = mem.ReadU8(c.V1 + 4130u);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU8(c.S1 + 48u, (byte)c.V0);
                        mem.WriteU8(c.S1 + 24u, (byte)c.V0);
                        c.V0 = 2149056512u;
                        c.V0 = mem.ReadU8(c.V0 + 4129u);
                        mem.WriteU8(c.S1 + 25u, (byte)c.V0);
                        mem.WriteU8(c.S1 + 13u, (byte)c.V0);
                        c.V1 = 2149056512u;
                        c.V1 = mem.ReadU8(c.V1 + 4131u);
                        c.A1 = c.T1 + c.A1;
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU8(c.S1 + 49u, (byte)c.V0);
                        mem.WriteU8(c.S1 + 37u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A1 + 2u);
                        c.V0 = c.V0 >> 1;
                        c.V0 = c.A3 - c.V0;
                        mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
                        mem.WriteU16(c.S1 + 8u, (ushort)c.V0);
                        c.V0 = mem.ReadU8(c.A1 + 2u);
                        // The stacked quad's bottom is the item's top (baseline minus the item
                        // height saved in A0), and its top is that minus its own height.
                        c.A0 = c.T0 - c.A0;
                        c.V0 = c.V0 >> 1;
                        c.V0 = c.V0 + c.A3;
                        mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                        mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                        c.V1 = mem.ReadU8(c.A1 + 3u);
                        c.V0 = c.A0;
                        mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                        mem.WriteU16(c.S1 + 34u, (ushort)c.V0);
                        // Offset 14 gets 23 in row 2 and 73 in row 3.
                        c.V0 = 23u;
                        mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
                        c.V0 = (uint)((int)c.S3 < 3 ? 1 : 0);
                        c.A0 = c.A0 - c.V1;
                        mem.WriteU16(c.S1 + 22u, (ushort)c.A0);
                        if (c.V0 != 0u) {
                            mem.WriteU16(c.S1 + 10u, (ushort)c.A0);
                        } else {
                            mem.WriteU16(c.S1 + 10u, (ushort)c.A0);
                            c.V0 = 73u;
                            mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
                        }
                        c.V0 = mem.ReadU16(c.S2);
                        mem.WriteU16(c.S1 + 50u, (ushort)c.FP);
                        mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
                        c.S1 = mem.ReadU32(c.S1);
                        if (c.S1 == 0u) {
                            goto L0;
                        }
                    }
                    // After each index comes an unsigned gap added to the centre x. A following
                    // index of −1 wraps the cursor to the list's start, so the pattern repeats;
                    // gaps 40 then 56 from −92 give −52 then 4.
                    c.V0 = mem.ReadU16(c.A2);
                    c.A2 = c.A2 + 2u;
                    c.V1 = (uint)(short)mem.ReadU16(c.A2);
                    c.A0 = c.A3 + c.V0;
                    c.V0 = uint.MaxValue;
                    if (c.V1 != c.V0) {
                        c.A3 = c.A0;
                    } else {
                        c.A3 = c.A0;
                        c.A2 = mem.ReadU32(c.S5);
                    }
                    c.V0 = c.A0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 320 ? 1 : 0);
                } while (c.V0 != 0u);
            }
            // Advances every row cursor by one entry and stops after the fourth row.
            c.S7 = c.S7 + 4u;
            c.S3 = c.S3 + 1u;
            c.S5 = c.S5 + 4u;
            c.S2 = c.S2 + 8u;
            c.V0 = (uint)((int)c.S3 < 4 ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.S6 = c.S6 + 8u;
        }
        // Unfilled records get 8 at offset 50. Runs that exhausted the chain skip this by jumping
        // to L0.
        c.S6 = c.S6 + 8u;
        if (c.S1 == 0u) {
            c.V0 = 8u;
        } else {
            c.V0 = 8u;
            do {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                c.S1 = mem.ReadU32(c.S1);
            } while (c.S1 != 0u);
        }
        L0:
        c.RA = mem.ReadU32(c.SP + 132u);
        c.FP = mem.ReadU32(c.SP + 128u);
        c.S7 = mem.ReadU32(c.SP + 124u);
        c.S6 = mem.ReadU32(c.SP + 120u);
        c.S5 = mem.ReadU32(c.SP + 116u);
        c.S4 = mem.ReadU32(c.SP + 112u);
        c.S3 = mem.ReadU32(c.SP + 108u);
        c.S2 = mem.ReadU32(c.SP + 104u);
        c.S1 = mem.ReadU32(c.SP + 100u);
        c.S0 = mem.ReadU32(c.SP + 96u);
        c.SP = c.SP + 136u;
    }

}
