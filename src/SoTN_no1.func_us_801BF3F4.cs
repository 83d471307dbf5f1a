/*
 * Updates an entity record passed in A0 whose state is kept in the halfword at +0x2C. The first
 * routine may query player collision, then uses a seven-entry jump table to pick a state handler.
 * Handlers copy halfword pairs into a table whose base is the word at 0x80073084, adjust shared
 * counters, call routines through stored function pointers, and advance or reset the state. Paths
 * that reach the shared exit store 0x6E or 0x94 at 0x80097408, depending on the collision result,
 * and print debug text. The second routine sets an entity up once, then grows, moves and counts it
 * on each call until it destroys it.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_no1
{
    /// <summary>
    /// Takes the entity address in A0 and keeps it in S0. S1 holds the collision result and S2
    /// points at 0x800733D8. Both are callee-saved registers, so they are stored in the 0x50-byte
    /// frame and restored at the end.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801BF3F4(CpuContext c, IMemory m) {
        var o = (PSMemory)m;

        // Only the low three bits of the word at 0x80072F2C matter. When any of them is set, the
        // collision query is skipped and S1 is forced to zero, so the entity acts as not touched.
        // For example, 0x09 has bit 0 set and skips the query, while 0x08 runs it.
        c.V0 = 0x80070000;
        c.V0 = o.ReadU32(c.V0 + (uint)0x2F2C);
        c.SP = c.SP - 0x50;
        o.WriteU32(c.SP + 0x0038, c.S0);
        c.S0 = c.A0;
        o.WriteU32(c.SP + 0x0040, c.S2);
        c.S2 = 0x80070000;
        c.S2 = c.S2 + (uint)0x33D8;
        o.WriteU32(c.SP + 0x0048, c.RA);
        o.WriteU32(c.SP + 0x0044, c.S3);
        c.V0 = c.V0 & 7u;
        if (c.V0 == 0u) {
            o.WriteU32(c.SP + 0x003C, c.S1);
        } else {
            o.WriteU32(c.SP + 0x003C, c.S1);
            c.S1 = CpuContext.R0; // Delay slot
            goto L_801BF450;
        }

        // Queries collision with the player using the arguments 0x10, 8 minus the halfword at
        // +0x30, and 4. With +0x30 equal to 0 the third argument is 8, and with 1 it is 7. Only
        // the low byte of the result in S1 is tested later.
        c.A0 = c.S0;
        c.A1 = (uint)0x10;
        c.A3 = (uint)0x4;
        c.V0 = o.ReadU16(c.S0 + (uint)0x0030);
        c.A2 = (uint)0x8;
        c.A2 = c.A2 - c.V0;
        c.RA = 0x801BF44C;
        GetPlayerCollisionWith_no1(c, m);
        c.S1 = c.V0;

    // States 0 to 6 index the jump table at 0x801B4850, which has four-byte entries, so state 3
    // reads offset 12. A state of 7 or more skips every handler and goes straight to the shared
    // exit, which still writes the collision-dependent value and prints.
    L_801BF450:
        c.V1 = o.ReadU16(c.S0 + (uint)0x002C);
        c.V0 = (c.V1 < 7u) ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            c.V0 = o.ReadU32(c.At + (uint)0x4850);
            uint jumpTarget = c.V0;
            // The table entry is matched against the handler addresses in this method. An entry
            // that matches none is called through the dispatcher, and the method returns at once.
            if (jumpTarget <= 2149316232) {
            if (jumpTarget == 2149315708) goto L_801BF3BC;
            if (jumpTarget == 2149316116) goto L_801BF514;
            if (jumpTarget == 2149316232) goto L_801BF788;
            } else {
                if (jumpTarget <= 2149316576) {
                if (jumpTarget == 2149316372) goto L_801BF864;
                if (jumpTarget == 2149316576) goto L_801BF960;
                } else {
                    if (jumpTarget == 2149316644) goto L_801BF9A4;
                    else
                    if (jumpTarget == 2149316840) goto L_801BFA68;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        // Setup handler: initializes the entity from the descriptor at 0x80180A40. It then sets
        // the byte at +0x18 to 0x30 and the halfword at +0x24 to 0x6A before branching on the
        // halfword at +0x30.
        L_801BF3BC:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + (uint)0xA40;
            c.RA = 0x801BF48C;
            InitializeEntity_no1(c, m);
            c.V1 = o.ReadU16(c.S0 + (uint)0x0030);
            c.V0 = (uint)0x30;
            o.WriteU8(c.S0 + (uint)0x0018, (byte)c.V0);
            c.V0 = (uint)0x6A;
            // With +0x30 non-zero, this branch handles the entity and never reaches the pair copy
            // below. A collision sets state 3, writes 1213 and exits with 0x6E; no collision
            // writes 1022 and sets state 5.
            if (c.V1 == 0u) {
                o.WriteU16(c.S0 + (uint)0x0024, (ushort)c.V0);
            } else {
                o.WriteU16(c.S0 + (uint)0x0024, (ushort)c.V0);
                c.V0 = c.S1 & 0xFF;
                if (c.V0 == 0u) {
                    c.V0 = 3u;
                } else {
                    c.V0 = 3u;
                    o.WriteU16(c.S0 + (uint)0x002C, (ushort)c.V0);
                    // Writes one value into two consecutive entries of the table at the word
                    // 0x80073084. A2 starts at 1 and the loop breaks once it goes negative, so
                    // entries 49 and 50 (byte offsets 98 and 100) are written, the second after
                    // the loop. The base is reread on each pass.
                    c.A1 = 49u;
                    c.A0 = 1213;
                    c.A2 = 1u;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = c.A1 << 1;
                        c.A1 = c.A1 + (uint)0x0001;
                        c.V1 = 0x80070000;
                        c.V1 = o.ReadU32(c.V1 + (uint)0x3084);
                        c.A2 = c.A2 - 0x0001;
                        c.V0 = c.V0 + c.V1;
                        if ((int)c.A2 < 0) {
                            break;
                        }
                        o.WriteU16(c.V0, (ushort)c.A0);
                    }
                    o.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = c.S1 & 0xFF;
                    goto L_801BF698;
                }
                // Performs the same two-entry write with 1022 at entries 49 and 50, for the
                // no-collision case.
                c.A1 = 49u;
                c.A0 = 1022;
                c.A2 = 1u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = c.A1 << 1;
                    c.A1 = c.A1 + (uint)0x0001;
                    c.V1 = 0x80070000;
                    c.V1 = o.ReadU32(c.V1 + (uint)0x3084);
                    c.A2 = c.A2 - 0x0001;
                    c.V0 = c.V0 + c.V1;
                    if ((int)c.A2 < 0) {
                        break;
                    }
                    o.WriteU16(c.V0, (ushort)c.A0);
                }
                o.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = 5u;
                goto L_801BF684;
            }
            // With +0x30 zero, copies value/index pairs into the table at 0x80073084, taking
            // values from the halfword table at 0x80181650 and indices from 0x80181600. A2 runs
            // from 6 and the loop stops at 8, so exactly two pairs are copied. Each index is
            // doubled to form a byte offset.
            c.A2 = 6u; // Delay slot
            c.T0 = 0x80180000;
            c.T0 = c.T0 + (uint)0x1650;
            c.A3 = 0x80180000;
            c.A3 = c.A3 + (uint)0x1600;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = o.ReadU16(c.T0);
                c.T0 = c.T0 + (uint)0x0002;
                c.A1 = o.ReadU16(c.A3);
                c.A2 = c.A2 + (uint)0x0001;
                c.V1 = 0x80070000;
                c.V1 = o.ReadU32(c.V1 + (uint)0x3084);
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.V1;
                o.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = ((int)c.A2 < 8) ? 1u : 0u;
                if (c.V0 == 0u) {
                    break;
                } else {
                    c.A3 = c.A3 + (uint)0x0002;
                    continue;
                }
            }
            c.A3 = c.A3 + (uint)0x0002; // Delay slot
            c.V0 = 0x80180000;
            // The word at 0x80181664 is a flag, set to 1 in the handler at L_801BF788 and cleared
            // in the one at L_801BFA68. While it is clear, nothing more happens here and the state
            // stays as it is.
            c.V0 = o.ReadU32(c.V0 + (uint)0x1664);
            if (c.V0 == 0u) {
                c.A0 = c.S0; // Delay slot
                goto L_801BF68C;
            } else {
                c.A0 = c.S0;
                c.A1 = (uint)0x10;
                c.A3 = (uint)0x4;
                c.A2 = (uint)0x8;
                // When the flag is set, sets +0x06 to 0xEE minus the halfword at 0x80073092, so an
                // offset of 0x20 gives 0xCE. It then queries collision again with the same
                // arguments and replaces S1 with the new result.
                c.V0 = o.ReadU16(c.S0 + (uint)0x0030);
                c.V1 = 0x80070000;
                c.V1 = o.ReadU16(c.V1 + (uint)0x3092);
                c.A2 = c.A2 - c.V0;
                c.V0 = 0xEE;
                c.V0 = c.V0 - c.V1;
                o.WriteU16(c.S0 + (uint)0x0006, (ushort)c.V0);
                c.RA = 0x801BF5A0;
                GetPlayerCollisionWith_no1(c, m);
                c.S1 = c.V0;
                c.V0 = c.S1 & 0xFF;
                // A fresh miss exits through the path that stores 0x94.
                if (c.V0 == 0u) {
                    c.A2 = 6u; // Delay slot
                    goto L_801BF4E0;
                }
            }
            // A hit copies two pairs, using the value table at 0x80181660 with the same index
            // table. It also sets 0x80072EFC to 2, clears 0x80072EF4 and moves to state 6, then
            // exits with the 0x6E value.
            c.A2 = 6u; // Delay slot
            c.T0 = 0x80180000;
            c.T0 = c.T0 + (uint)0x1660;
            c.A3 = 0x80180000;
            c.A3 = c.A3 + (uint)0x1600;
            c.V0 = 2;
            c.At = 0x80070000;
            o.WriteU32(c.At + (uint)0x2EFC, c.V0);
            c.V0 = 6u;
            c.At = 0x80070000;
            o.WriteU32(c.At + (uint)0x2EF4, CpuContext.R0);
            o.WriteU16(c.S0 + (uint)0x002C, (ushort)c.V0);
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = o.ReadU16(c.T0);
                c.T0 = c.T0 + (uint)0x0002;
                c.A1 = o.ReadU16(c.A3);
                c.A2 = c.A2 + (uint)0x0001;
                c.V1 = 0x80070000;
                c.V1 = o.ReadU32(c.V1 + (uint)0x3084);
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.V1;
                o.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = ((int)c.A2 < 8) ? 1u : 0u;
                if (c.V0 == 0u) {
                    break;
                } else {
                    c.A3 = c.A3 + (uint)0x0002;
                    continue;
                }
            }
            c.A3 = c.A3 + (uint)0x0002; // Delay slot
            c.V0 = c.S1 & 0xFF;
            goto L_801BF698;
        // Prints the signed halfword at +0x88 with the format at 0x801B4824.
        L_801BF514:
            c.A1 = (uint)((int)(short)o.ReadU16(c.S0 + (uint)0x0088));
            c.A0 = 0x801B0000;
            c.A0 = c.A0 + (uint)0x4824;
            c.RA = 0x801BF628;
            SoTN_main.FntPrint(c, m); // FntPrint
            // The halfword at +0x88 counts down only while the entity is touched and the routine
            // at 0x801C4458 returns a signed value below 6. A call that fails either test resets
            // the counter to 0x400. Starting from 0x400, it takes 1024 consecutive qualifying
            // calls to reach zero.
            c.V0 = c.S1 & 0xFF;
            if (c.V0 == 0u) {
                c.V0 = 0x400u; // Delay slot
            } else {
                c.V0 = 0x400;
                c.RA = 0x801BF63C;
                Dispatcher.Call(c, m, (uint)0x801C4458);
                c.V0 = ((int)c.V0 < 6) ? 1u : 0u; // c.V0 (Signed) < 6
                if (c.V0 == 0u) {
                    c.V0 = 0x400u; // Delay slot
                } else {
                    c.V0 = 0x400;
                    c.V0 = o.ReadU16(c.S0 + (uint)0x0088);
                    c.V0 = c.V0 - 0x0001;
                    o.WriteU16(c.S0 + (uint)0x0088, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    // The shift keeps only the low 16 bits for the zero test. On reaching zero,
                    // 0x80072EF4 is cleared, 0x80072EFC is set to 2 and the state advances by one.
                    if (c.V0 != 0u) {
                        c.V0 = 2u;
                        goto L_801BF68C;
                    }
                    c.V0 = 2u;
                    c.At = 0x80070000;
                    o.WriteU32(c.At + (uint)0x2EF4, CpuContext.R0);
                    c.At = 0x80070000;
                    o.WriteU32(c.At + (uint)0x2EFC, c.V0);
                    c.V0 = o.ReadU16(c.S0 + (uint)0x002C);
                    c.V0 = c.V0 + (uint)0x0001;
                    goto L_801BF684;
                }
            }
            o.WriteU16(c.S0 + (uint)0x0088, (ushort)c.V0);
            goto L_801BF68C;
        // When +0x30 is zero, copies eight value/index pairs, with values from 0x80181654 and
        // indices from 0x801815F4, while A2 counts from 0 to 8.
        L_801BF788:
            c.V0 = o.ReadU16(c.S0 + (uint)0x0030);
            if (c.V0 != 0u) {
                c.A2 = 0u;
            } else {
                c.A2 = 0u;
                c.T0 = 0x80180000;
                c.T0 = c.T0 + (uint)0x1654;
                c.A3 = 0x80180000;
                c.A3 = c.A3 + (uint)0x15F4;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = o.ReadU16(c.T0);
                    c.T0 = c.T0 + (uint)0x0002;
                    c.A1 = o.ReadU16(c.A3);
                    c.A2 = c.A2 + (uint)0x0001;
                    c.V1 = 0x80070000;
                    c.V1 = o.ReadU32(c.V1 + (uint)0x3084);
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.V1;
                    o.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = ((int)c.A2 < 8) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    } else {
                        c.A3 = c.A3 + (uint)0x0002;
                        continue;
                    }
                }
                c.A3 = c.A3 + (uint)0x0002; // Delay slot
            }
            // First sets 0x80072EFC to 2, clears 0x80072EF4 and raises the flag at 0x80181664 to
            // 1. It then calls the routine stored at 0x8003C7DC with A0 = 0x7B6 and advances the
            // state by one. This handler makes no collision test.
            c.V1 = 0x80040000;
            c.V1 = o.ReadU32(c.V1 - (uint)0x3824);
            c.V0 = 2;
            c.At = 0x80070000;
            o.WriteU32(c.At + (uint)0x2EFC, c.V0);
            c.V0 = 1u;
            c.At = 0x80070000;
            o.WriteU32(c.At + (uint)0x2EF4, CpuContext.R0);
            c.At = 0x80180000;
            o.WriteU32(c.At + (uint)0x1664, c.V0);
            c.A0 = 0x7B6;
            c.RA = 0x801BF708;
            Dispatcher.Call(c, m, c.V1);
            c.V0 = o.ReadU16(c.S0 + (uint)0x002C);
            c.V0 = c.V0 + (uint)0x0001;
            goto L_801BF684;
        // S3 keeps the address 0x80072EFC so the handler can clear it once the polled routine
        // below reports completion. The halfword at +0x06 rises by one on every call in this
        // state.
        L_801BF864:
            c.S3 = 0x80070000;
            c.S3 = c.S3 + (uint)0x2EFC;
            c.V0 = 2;
            o.WriteU32(c.S3, c.V0);
            c.V0 = o.ReadU16(c.S0 + (uint)0x0006);
            c.V0 = c.V0 + (uint)0x0001;
            o.WriteU16(c.S0 + (uint)0x0006, (ushort)c.V0);
            c.V0 = c.S1 & 0xFF;
            if (c.V0 == 0u) {
                c.A0 = CpuContext.R0;
            } else {
                // On a collision, also raises the halfwords at 0x800733DE (S2+6) and 0x8009748E by
                // one each, in step with +0x06. It then calls the routine stored at 0x8003C824
                // with A0 = 0 and A1 = 1.
                c.A0 = CpuContext.R0;
                c.A1 = 1u;
                c.V0 = o.ReadU16(c.S2 + (uint)0x0006);
                c.V1 = 0x80090000;
                c.V1 = c.V1 + (uint)0x748E;
                c.V0 = c.V0 + (uint)0x0001;
                o.WriteU16(c.S2 + (uint)0x0006, (ushort)c.V0);
                c.V0 = o.ReadU16(c.V1);
                c.A2 = 0x80040000;
                c.A2 = o.ReadU32(c.A2 - (uint)0x37DC);
                c.V0 = c.V0 + (uint)0x0001;
                o.WriteU16(c.V1, (ushort)c.V0);
                c.RA = 0x801BF770;
                Dispatcher.Call(c, m, c.A2);
            }
            // With +0x30 zero, the handler ends here and the state never advances.
            c.V0 = o.ReadU16(c.S0 + (uint)0x0030);
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 0xFF;
                goto L_801BF698;
            }
            c.V0 = c.S1 & 0xFF;
            // Calls the routine stored at 0x8003C7BC with four arguments: the signed halfword at
            // +0x02, the halfword at +0x06 plus 8, 0, and SP+0x10 as its output slot. The second
            // argument is truncated to signed 16 bits, so 0xFFFC becomes 4. The output word is
            // then printed with the format at 0x801B4830.
            c.A2 = c.SP + 0x0010;
            c.A3 = CpuContext.R0;
            c.A1 = o.ReadU16(c.S0 + (uint)0x0006);
            c.A0 = (uint)((int)(short)o.ReadU16(c.S0 + (uint)0x0002));
            c.V0 = 0x80040000;
            c.V0 = o.ReadU32(c.V0 - (uint)0x3844);
            c.A1 = c.A1 + (uint)0x0008;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801BF7A8;
            Dispatcher.Call(c, m, c.V0);
            c.A1 = o.ReadU32(c.SP + 0x0010);
            c.A0 = 0x801B0000;
            c.A0 = c.A0 + (uint)0x4830;
            c.RA = 0x801BF7BC;
            SoTN_main.FntPrint(c, m);
            c.V0 = o.ReadU32(c.SP + 0x0010);
            c.V0 = c.V0 & 1u;
            // Bit 0 of the output decides progress. When it is set, 0x80072EFC is cleared and the
            // state advances by one; when clear, the state is retried on the next call.
            if (c.V0 == 0u) {
                goto L_801BF68C;
            }
            o.WriteU32(c.S3, CpuContext.R0);
            c.V0 = o.ReadU16(c.S0 + (uint)0x002C);
            c.V0 = c.V0 + (uint)0x0001;
            goto L_801BF684;
        // Writes 1022 into entries 49 and 50 of the table at 0x80073084. A collision exits at once
        // with the 0x6E value and keeps the state, while no collision advances the state by one.
        L_801BF960:
            c.A1 = 49u;
            c.A0 = 1022;
            c.A2 = 1u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.A1 << 1;
                c.A1 = c.A1 + (uint)0x0001;
                c.V1 = 0x80070000;
                c.V1 = o.ReadU32(c.V1 + (uint)0x3084);
                c.A2 = c.A2 - 0x0001;
                c.V0 = c.V0 + c.V1;
                if ((int)c.A2 < 0) {
                    break;
                }
                o.WriteU16(c.V0, (ushort)c.A0);
            }
            o.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = c.S1 & 0xFF;
            if (c.V0 != 0u) {
                goto L_801BF69C;
            }
            c.V0 = o.ReadU16(c.S0 + (uint)0x002C);
            c.V0 = c.V0 + (uint)0x0001;
            goto L_801BF684;
        L_801BF9A4:
            c.V0 = c.S1 & 0xFF;
            if (c.V0 != 0u) {
                c.RA = 0x801BF838;
                Dispatcher.Call(c, m, (uint)0x801C4458);
                c.V0 = ((int)c.V0 < 6) ? 1u : 0u; // c.V0 (Signed) < 6
                if (c.V0 == 0u) {
                    c.A0 = CpuContext.R0; // Delay slot
                } else {
                    c.A0 = CpuContext.R0;
                    c.V0 = 0x80040000;
                    c.V0 = o.ReadU32(c.V0 - (uint)0x37DC);
                    c.A1 = (uint)0x1;
                    c.RA = 0x801BF858;
                    Dispatcher.Call(c, m, c.V0);
                    c.A1 = 49u;
                    c.A3 = 1213;
                    c.V0 = 2;
                    c.A0 = 0x80090000;
                    c.A0 = c.A0 + (uint)0x748E;
                    c.At = 0x80070000;
                    o.WriteU32(c.At + (uint)0x2EFC, c.V0);
                    c.At = 0x80070000;
                    o.WriteU32(c.At + (uint)0x2EF4, CpuContext.R0);
                    c.V0 = o.ReadU16(c.S2 + (uint)0x0006);
                    c.V1 = o.ReadU16(c.A0);
                    c.V0 = c.V0 - 0x0001;
                    c.V1 = c.V1 - 0x0001;
                    o.WriteU16(c.S2 + (uint)0x0006, (ushort)c.V0);
                    o.WriteU16(c.A0, (ushort)c.V1);
                    c.V0 = o.ReadU16(c.S0 + (uint)0x0006);
                    c.A2 = (uint)0x1;
                    c.V0 = c.V0 - 0x0001;
                    o.WriteU16(c.S0 + (uint)0x0006, (ushort)c.V0);
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = c.A1 << 1;
                        c.A1 = c.A1 + (uint)0x0001;
                        c.V1 = 0x80070000;
                        c.V1 = o.ReadU32(c.V1 + (uint)0x3084);
                        c.A2 = c.A2 - 0x0001;
                        c.V0 = c.V0 + c.V1;
                        if ((int)c.A2 < 0) {
                            break;
                        }
                        o.WriteU16(c.V0, (ushort)c.A3);
                    }
                    o.WriteU16(c.V0, (ushort)c.A3);
                    c.V0 = c.S1 & 0xFF;
                    goto L_801BF698;
                }
            }
            // Otherwise, while the flag at 0x80181664 is set, +0x06 is reset to 0xB4. This handler
            // never changes the state.
            c.V0 = 0x80180000;
            c.V0 = o.ReadU32(c.V0 + (uint)0x1664);
            if (c.V0 == 0u) {
                c.V0 = 0xB4u; // Delay slot
                goto L_801BF68C;
            } else {
                c.V0 = 0xB4;
                o.WriteU16(c.S0 + (uint)0x0006, (ushort)c.V0);
            }
            goto L_801BF68C;
        // Sets 0x80072EFC to 2 and moves +0x06 down by one on each call. On a collision, it also
        // lowers 0x800733DE and 0x8009748E and calls the routine at 0x8003C824 with 0 and 1,
        // mirroring L_801BF864.
        L_801BFA68:
            c.V0 = 2;
            c.At = 0x80070000;
            o.WriteU32(c.At + (uint)0x2EFC, c.V0);
            c.V0 = o.ReadU16(c.S0 + (uint)0x0006);
            c.V0 = c.V0 - 0x0001;
            o.WriteU16(c.S0 + (uint)0x0006, (ushort)c.V0);
            c.V0 = c.S1 & 0xFF;
            if (c.V0 == 0u) {
                c.A0 = CpuContext.R0;
            } else {
                c.A0 = CpuContext.R0;
                c.A1 = 1u;
                c.V0 = o.ReadU16(c.S2 + (uint)0x0006);
                c.V1 = 0x80090000;
                c.V1 = c.V1 + (uint)0x748E;
                c.V0 = c.V0 - 0x0001;
                o.WriteU16(c.S2 + (uint)0x0006, (ushort)c.V0);
                c.V0 = o.ReadU16(c.V1);
                c.A2 = 0x80040000;
                c.A2 = o.ReadU32(c.A2 - (uint)0x37DC);
                c.V0 = c.V0 - 0x0001;
                o.WriteU16(c.V1, (ushort)c.V0);
                c.RA = 0x801BF940;
                Dispatcher.Call(c, m, c.A2);
            }
            // Clamps the signed 16-bit sum of +0x06 and the halfword at 0x80073092 from below at
            // 199. For example, with an offset of 20 and +0x06 fallen to 170, the sum of 190 is
            // under 199, so +0x06 becomes 179. The flag is then cleared, two pairs are copied from
            // 0x80181650 and 0x80181600, and the state returns to 1.
            c.V0 = o.ReadU16(c.S0 + (uint)0x0006);
            c.V1 = 0x80070000;
            c.V1 = o.ReadU16(c.V1 + (uint)0x3092);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 199) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = 0xC7u; // Delay slot
                goto L_801BF68C;
            } else {
                c.V0 = 0xC7;
                c.A2 = 6u;
                c.T0 = 0x80180000;
                c.T0 = c.T0 + (uint)0x1650;
                c.A3 = 0x80180000;
                c.A3 = c.A3 + (uint)0x1600;
                c.V0 = c.V0 - c.V1;
                o.WriteU16(c.S0 + (uint)0x0006, (ushort)c.V0);
                c.At = 0x80180000;
                o.WriteU32(c.At + (uint)0x1664, CpuContext.R0);
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = o.ReadU16(c.T0);
                    c.T0 = c.T0 + (uint)0x0002;
                    c.A1 = o.ReadU16(c.A3);
                    c.A2 = c.A2 + (uint)0x0001;
                    c.V1 = 0x80070000;
                    c.V1 = o.ReadU32(c.V1 + (uint)0x3084);
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.V1;
                    o.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = ((int)c.A2 < 8) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    } else {
                        c.A3 = c.A3 + (uint)0x0002;
                        continue;
                    }
                }
                c.A3 = c.A3 + (uint)0x0002; // Delay slot
                c.V0 = 0x1u;
            }
        // Single store point for the new state chosen by the handlers above.
        L_801BF684:
            o.WriteU16(c.S0 + (uint)0x002C, (ushort)c.V0);
        }
    // Shared exit: recomputes the touched test from S1, for handlers that left something else in
    // V0.
    L_801BF68C:
        c.V0 = c.S1 & 0xFF;
    L_801BF698:
        if (c.V0 == 0u) {
            goto L_801BF4E0;
        }
    L_801BF69C:
        c.V0 = 0x80090000;
        c.V0 = c.V0 + (uint)0x7408;
        c.V1 = 0x6E;
        goto L_801BF6B8;
    L_801BF4E0:
        c.V0 = 0x80090000;
        c.V0 = c.V0 + (uint)0x7408;
        c.V1 = 0x94;
    L_801BF6B8:
        o.WriteU32(c.V0, c.V1);
        c.V0 = o.ReadU16(c.V0);
        c.At = 0x80070000;
        o.WriteU16(c.At + (uint)0x33FC, (ushort)c.V0);
        // Prints the flag at 0x80181664 with the format at 0x801B483C, then restores the saved
        // registers and releases the frame.
        c.A1 = 0x80180000;
        c.A1 = o.ReadU32(c.A1 + (uint)0x1664);
        c.A0 = 0x801B0000;
        c.A0 = c.A0 + (uint)0x483C;
        c.RA = 0x801BFA14;
        SoTN_main.FntPrint(c, m);
        c.RA = o.ReadU32(c.SP + 0x0048);
        c.S3 = o.ReadU32(c.SP + 0x0044);
        c.S2 = o.ReadU32(c.SP + 0x0040);
        c.S1 = o.ReadU32(c.SP + 0x003C);
        c.S0 = o.ReadU32(c.SP + 0x0038);
        c.SP = c.SP + 0x50; // Delay slot
    }

/// <summary>
/// Takes the entity address in A0. State 0 at +0x2C runs setup; any other state advances the entity
/// and destroys it once its counter at +0x52 reaches 24.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801BFA34(CpuContext c, IMemory m) {
        var o = (PSMemory)m;

        c.SP = c.SP - 0x0018;
        o.WriteU32(c.SP + 0x0010, c.S0);
        c.S0 = c.A0;
        o.WriteU32(c.SP + 0x0014, c.RA);
        c.V0 = o.ReadU16(c.S0 + (uint)0x002C);
        if (c.V0 == 0u) {
            // Initializes from the descriptor at 0x80180950, then writes fixed fields. It sets
            // +0x16 to 0x819E, +0x54 to 2, +0x56 to 9 and byte +0x18 to 0x10. It also sets +0x1A
            // and +0x1C to 0x40 and +0x1E to 0xFC00, the low half of 0xFFFFFC00.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + (uint)0x950;
            c.RA = 0x801BFA64;
            InitializeEntity_no1(c, m);
            // The word at +0x08 becomes 0xFFFEC000, built by or-ing 0xC000 into 0xFFFE0000. The
            // halfword at +0x24 grows by 8 and the low three bits of byte +0x19 are set. This
            // branch writes no state.
            c.V1 = 0xFFFE0000;
            c.V0 = 0x819E;
            o.WriteU16(c.S0 + (uint)0x0016, (ushort)c.V0);
            c.V0 = 0x2;
            o.WriteU16(c.S0 + (uint)0x0054, (ushort)c.V0);
            c.V0 = 0x9;
            o.WriteU16(c.S0 + (uint)0x0056, (ushort)c.V0);
            c.V0 = 0x10;
            o.WriteU8(c.S0 + (uint)0x0018, (byte)c.V0);
            c.V0 = 0x40;
            o.WriteU16(c.S0 + (uint)0x001A, (ushort)c.V0);
            o.WriteU16(c.S0 + (uint)0x001C, (ushort)c.V0);
            c.V0 = 0xFFFFFC00;
            o.WriteU16(c.S0 + (uint)0x001E, (ushort)c.V0);
            c.V0 = o.ReadU16(c.S0 + (uint)0x0024);
            c.V1 = c.V1 | 0xC000;
            o.WriteU32(c.S0 + (uint)0x0008, c.V1);
            c.V1 = o.ReadU8(c.S0 + (uint)0x0019);
            c.V0 = c.V0 + (uint)0x0008;
            c.V1 = c.V1 | 0x7;
            o.WriteU16(c.S0 + (uint)0x0024, (ushort)c.V0);
            o.WriteU8(c.S0 + (uint)0x0019, (byte)c.V1);
        } else {
            // Each later call grows +0x1A by 4 and +0x1C by 14, so from 0x40 they become 0x44 and
            // 0x4E after one call. It also adds the word at +0x08 to the word at +0x00 with 32-bit
            // wraparound; with the setup value, that lowers it by 0x14000.
            c.A0 = o.ReadU16(c.S0 + (uint)0x0052);
            c.V0 = o.ReadU16(c.S0 + (uint)0x001A);
            c.V1 = o.ReadU16(c.S0 + (uint)0x001C);
            c.V0 = c.V0 + (uint)0x0004;
            o.WriteU16(c.S0 + (uint)0x001A, (ushort)c.V0);
            c.V0 = o.ReadU32(c.S0 + (uint)0x0000);
            c.A0 = c.A0 + (uint)0x0001;
            o.WriteU16(c.S0 + (uint)0x0052, (ushort)c.A0);
            c.A0 = o.ReadU32(c.S0 + (uint)0x0008);
            c.V1 = c.V1 + (uint)0x000E;
            o.WriteU16(c.S0 + (uint)0x001C, (ushort)c.V1);
            c.V1 = o.ReadU16(c.S0 + (uint)0x0052);
            c.V0 = c.V0 + c.A0;
            // +0x56 rises by one whenever the incremented +0x52 is even, which is every second
            // call.
            c.V1 = c.V1 & 1;
            if (c.V1 != 0u) {
                o.WriteU32(c.S0 + (uint)0x0000, c.V0);
            } else {
                o.WriteU32(c.S0 + (uint)0x0000, c.V0);
                c.V0 = o.ReadU16(c.S0 + (uint)0x0056);
                c.V0 = c.V0 + (uint)0x0001;
                o.WriteU16(c.S0 + (uint)0x0056, (ushort)c.V0);
            }
            // +0x52 is compared as a signed 16-bit value, and the entity is destroyed once it
            // reaches 24 or more. If +0x52 starts at 0, the 24th call destroys it, after +0x56 has
            // risen 12 times.
            c.V0 = (uint)((int)(short)o.ReadU16(c.S0 + (uint)0x0052));
            c.V0 = ((int)c.V0 < 24) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.A0 = c.S0;
                c.RA = 0x801BFB2C;
                DestroyEntity_no1(c, m);
            }
        }
        c.RA = o.ReadU32(c.SP + 0x0014);
        c.S0 = o.ReadU32(c.SP + 0x0010);
        c.SP = c.SP + 0x0018; // Delay slot
    }
}
