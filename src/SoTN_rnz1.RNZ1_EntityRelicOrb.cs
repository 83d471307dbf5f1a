/*
 * Runs one per-frame update for the entity record whose address arrives in A0, picking a handler
 * from the u16 step at +0x2c through a table of code addresses at 0x801a6178. Steps 10 and above
 * skip the table and go straight to the shared tail. One family of handlers, working through S1,
 * claims a free entry in a 31-entry u16 slot table and a chain of 0x34-byte nodes from the pool at
 * 0x80086fec, whose index it keeps at +0x64. It then draws two strings into a 0xc00-byte buffer
 * with RNZ1_BlitChar, uploads the buffer with LoadTPage and moves chain vertices in 8-frame phases
 * before destroying the entity. Most of those handlers end in a tail that, while the step is below
 * 2, calls RNZ1_BlinkItem and fills a free node every 5 calls, and for any step ages filled nodes
 * until they are released. A second family works on the record at S0 and draws a box and text in
 * the same way. All progress lives in the record's fields and the chain, so each call advances the
 * animation by one frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rnz1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNZ1_EntityRelicOrb(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        // Opens a 0x50-byte frame: S0–S5 and RA go to 0x30..0x48 and are reloaded at L002028.
        // Offsets 0x10–0x28 hold stack arguments for LoadTPage, a rectangle for ClearImage and the
        // text cursor.
        c.SP = c.SP - 0x50;
        pm.WriteU32(c.SP + 0x34, c.S1);
        // S1 holds the entity record for the whole first handler family and the shared tail.
        c.S1 = c.A0;
        pm.WriteU32(c.SP + 0x48, c.RA);
        pm.WriteU32(c.SP + 0x44, c.S5);
        pm.WriteU32(c.SP + 0x40, c.S4);
        pm.WriteU32(c.SP + 0x3c, c.S3);
        pm.WriteU32(c.SP + 0x38, c.S2);
        pm.WriteU32(c.SP + 0x30, c.S0);
        // The low 15 bits of +0x30 become S4. S4 indexes the flag bytes at 0x80097964 and the
        // 16-byte records whose base pointer is read from 0x8003c850; V1 holds the step.
        c.V0 = pm.ReadU16(c.S1 + 0x30);
        c.V1 = pm.ReadU16(c.S1 + 0x2c);
        if (c.V1 == 0x0U) {
            c.S4 = (uint)(c.V0 & 0x7fffU);
        } else {
            c.S4 = (uint)(c.V0 & 0x7fffU);
            // For steps 1 to 4, a nonzero byte at +0x48 forces the step to 5. For example, step 3
            // with that byte set writes 5 and reloads V1 = 5, so table entry 5 is used. Steps 5 to
            // 9 go straight to the range check.
            c.V0 = ((c.V1 < 0x5U) ? 1U : 0U);
            if (c.V0 == 0x0U) {
                c.V0 = ((c.V1 < 0xaU) ? 1U : 0U);
                goto L002a8;
            }
            c.V0 = ((c.V1 < 0xaU) ? 1U : 0U);
            c.V0 = pm.ReadU8(c.S1 + 0x48);
            if (c.V0 == 0x0U) {
                c.V0 = 0x5U;
            } else {
                c.V0 = 0x5U;
                pm.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
                c.V1 = pm.ReadU16(c.S1 + 0x2c);
            }
        }
        c.V0 = ((c.V1 < 0xaU) ? 1U : 0U);
        L002a8:
        if (c.V0 == 0x0U) {
            c.V0 = c.V1 << 0x2;
            goto L00618;
        }
        c.V0 = c.V1 << 0x2;
        // Entries are 4 bytes each, so step 6 reads the address at 0x801a6190.
        c.At = 0x801a0000U;
        c.At = c.At + c.V0;
        c.V0 = pm.ReadU32(c.At + 0x6178);
        // The entry is matched against the known handler addresses by nested range comparisons,
        // which amounts to a binary search over thirteen targets.
        var t7 = c.V0;
        if (t7 <= 0x801b3570U) {
            if (t7 <= 0x801b3238U) {
                if (t7 == 0x801b3008U) {
                    goto L002c0;
                }
                if (t7 == 0x801b31d8U) {
                    goto L009d8;
                }
                if (t7 == 0x801b3238U) {
                    goto L00790;
                }
            } else {
                if (t7 == 0x801b33f8U) {
                    goto L008c8;
                }
                if (t7 == 0x801b34c0U) {
                    goto L00900;
                }
                if (t7 == 0x801b3570U) {
                    goto L00840;
                }
            }
        } else if (t7 <= 0x801b3bc4U) {
            if (t7 == 0x801b36e8U) {
                goto L00730;
            }
            if (t7 == 0x801b3848U) {
                goto L00618;
            }
            if (t7 == 0x801b3bc4U) {
                goto L006c0;
            }
        } else if (t7 <= 0x801b3e84U) {
            if (t7 == 0x801b3ca8U) {
                goto L00b18;
            }
            if (t7 == 0x801b3e84U) {
                goto L00b78;
            }
        } else {
            if (t7 == 0x801b3f5cU) {
                goto L00ad8;
            }
            if (t7 == 0x801b4060U) {
                goto L00cf8;
            }
        }
        // An entry that matches no handler is called through the dispatcher, and this call ends as
        // soon as that one returns.
        Dispatcher.Call(c, m, c.V0);
        return;
        L002c0:
        c.V0 = c.S4 & 0xffffU;
        c.At = 0x80090000U;
        c.At = c.At + c.V0;
        c.V0 = pm.ReadU8(c.At + 0x7964);
        c.V0 = (uint)(c.V0 & 0x1U);
        if (c.V0 != 0x0U) {
            goto L003f8;
        }
        // The entity is set up from the descriptor at 0x80180b1c before any slot is searched for.
        c.A0 = 0x80180000U;
        c.A0 = (uint)(c.A0 + 0xb1cU);
        c.S0 = 0x0U;
        // RA is loaded with the address after the call, so the callee sees the return address it
        // would get from a real call.
        c.RA = 0x801b3038U;
        RNZ1_InitializeEntity(c, m);
        // S5 points at the slot table at 0x801bfb20, and the loop looks for its first u16 entry
        // equal to zero.
        c.S5 = 0x801c0000U;
        c.S5 = (uint)(c.S5 - 0x4e0U);
        c.V0 = c.S0 << 0x10;
        while (true) {
            // Interrupts.Poll runs at the top of each pass, here and in every loop below.
            Interrupts.Poll(c, m);
            // V0 holds S0 << 16, so shifting it arithmetically right by 15 gives S0 * 2,
            // sign-extended: the byte offset of entry S0.
            c.V0 = (uint)((int)(c.V0) >> 0xf);
            c.V0 = c.V0 + c.S5;
            c.V0 = pm.ReadU16(c.V0);
            if (c.V0 == 0x0U) {
                c.V0 = c.S0 + 0x1;
                goto L002d8;
            }
            c.V0 = c.S0 + 0x1;
            c.S0 = c.V0;
            c.V0 = c.V0 << 0x10;
            c.V0 = (uint)((int)(c.V0) >> 0x10);
            // The scan stops after entries 0 to 30. S0 reaches 31 only when every entry is
            // nonzero.
            c.V0 = (((int)c.V0 < 0x1f) ? 1U : 0U);
            if (c.V0 == 0x0U) {
                break;
            }
            c.V0 = c.S0 << 0x10;
        }
        c.V0 = c.S0 << 0x10;
        L002d8: ;
        c.V0 = c.S0 << 0x10;
        // S3 is the slot found, or 31 when there is none.
        c.S3 = (uint)((int)(c.V0) >> 0x10);
        c.V0 = (((int)c.S3 < 0x1f) ? 1U : 0U);
        if (c.V0 == 0x0U) {
            c.A0 = 0x4U;
        } else {
            c.A0 = 0x4U;
            // The function pointer stored at 0x8003c7b8 is called with A0 = 4 and A1 = 7. Its
            // result is sign-extended from 16 bits into S2, and -1 means no chain was given.
            c.V0 = 0x80040000U;
            c.V0 = pm.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x7U;
            c.RA = 0x801b309cU;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 0x10;
            c.S2 = (uint)((int)(c.V0) >> 0x10);
            c.V0 = 0xffffffffU;
            if (c.S2 != c.V0) {
                c.V1 = 0x800000U;
                goto L002e8;
            }
            c.V1 = 0x800000U;
        }
        // With no free slot or no chain, the step goes back to 0, so the next call retries this
        // handler from the start.
        pm.WriteU16(c.S1 + 0x2c, (ushort)0x0);
        goto L002028;
        L002e8: ;
        // On success, flag 0x800000 is set in +0x34, the chain index goes to +0x64 (every later
        // handler finds its nodes through it) and the slot goes to +0x8c.
        c.V0 = pm.ReadU32(c.S1 + 0x34);
        pm.WriteU32(c.S1 + 0x64, c.S2);
        pm.WriteU16(c.S1 + 0x8c, (ushort)c.S0);
        c.V0 = c.V0 | c.V1;
        pm.WriteU32(c.S1 + 0x34, c.V0);
        c.V0 = c.S3 << 0x1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 0x10U;
        // Writing 0x10 marks the slot as busy. Handler L009d8 writes it again on every call.
        pm.WriteU16(c.V0, (ushort)c.V1);
        c.V1 = 0x80040000U;
        // The halfwords at +8 and +0xa of S4's 16-byte record go in A0 and A1, with the slot in
        // A2, to the function pointer stored at 0x8003c82c.
        c.V1 = pm.ReadU32(c.V1 - 0x37b0);
        c.V0 = c.S4 << 0x4;
        c.V0 = c.V0 + c.V1;
        c.A0 = pm.ReadU16(c.V0 + 0x8);
        c.A1 = pm.ReadU16(c.V0 + 0xa);
        c.V0 = 0x80040000U;
        c.V0 = pm.ReadU32(c.V0 - 0x37d4);
        c.A2 = c.S3;
        c.RA = 0x801b3108U;
        Dispatcher.Call(c, m, c.V0);
        // The shifts and adds compute ((S2*3)*4 + S2)*4 = S2 * 0x34. For example, S2 = 3 gives 156
        // and a head node at 0x80087088. Each node links to the next through the u32 at its offset
        // 0. The same sum recurs in every handler.
        c.V0 = c.S2 << 0x1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 0x2;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 0x2;
        c.V1 = 0x80080000U;
        c.V1 = c.V1 + 0x6fec;
        c.A2 = c.V0 + c.V1;
        if (c.A2 == 0x0U) {
            c.A3 = 0x0U;
        } else {
            c.A3 = 0x0U;
            c.T3 = 0x8U;
            c.T2 = 0x1aU;
            // The slot picks a grid cell. For example, S0 = 10 gives (10 & 7) << 4 = 0x20, so T0 =
            // 0x21 and A1 = 0x2f. It also gives (10 & 0x18) << 1 = 0x10, so A0 = 0x91 and V1 =
            // 0x9f.
            c.T1 = c.S0 + 0x1d0;
            c.V1 = c.S0;
            c.V0 = (uint)(c.V1 & 0x7U);
            c.V0 = c.V0 << 0x4;
            c.T0 = (uint)(c.V0 | 0x1U);
            c.A1 = (uint)(c.V0 | 0xfU);
            c.V1 = (uint)(c.V1 & 0x18U);
            c.V1 = c.V1 << 0x1;
            c.A0 = (uint)(c.V1 | 0x81U);
            c.V1 = (uint)(c.V1 | 0x8fU);
            while (true) {
                Interrupts.Poll(c, m);
                // Only the head node gets the cell values and 6 at +0x32.
                if (c.A3 == 0x0U) {
                    c.V0 = 0x6U;
                } else {
                    c.V0 = 0x6U;
                    // Every later node gets 8 at +0x32. The tail treats 8 as a free node when
                    // filling one, and writes it back when a filled node is released.
                    pm.WriteU16(c.A2 + 0x32, (ushort)c.T3);
                    goto L003a0;
                }
                pm.WriteU16(c.A2 + 0x1a, (ushort)c.T2);
                pm.WriteU16(c.A2 + 0xe, (ushort)c.T1);
                pm.WriteU8(c.A2 + 0x24, (byte)c.T0);
                pm.WriteU8(c.A2 + 0xc, (byte)c.T0);
                pm.WriteU8(c.A2 + 0x30, (byte)c.A1);
                pm.WriteU8(c.A2 + 0x18, (byte)c.A1);
                pm.WriteU8(c.A2 + 0x19, (byte)c.A0);
                pm.WriteU8(c.A2 + 0xd, (byte)c.A0);
                pm.WriteU8(c.A2 + 0x31, (byte)c.V1);
                pm.WriteU8(c.A2 + 0x25, (byte)c.V1);
                pm.WriteU16(c.A2 + 0x32, (ushort)c.V0);
                L003a0: ;
                c.V0 = 0x7eU;
                pm.WriteU16(c.A2 + 0x26, (ushort)c.V0);
                c.A2 = pm.ReadU32(c.A2);
                if (c.A2 == 0x0U) {
                    break;
                }
                c.A3 = c.A3 + 0x1;
            }
            c.A3 = c.A3 + 0x1;
        }
        // Sets the starting values for handler L009d8: +0xc = 0x4000, a 64-call counter at +0x90
        // and a step of -0x200 at +0x94.
        c.V0 = 0xffff8000U;
        pm.WriteU16(c.S1 + 0x4, (ushort)c.V0);
        c.V0 = 0x4000U;
        pm.WriteU32(c.S1 + 0xc, c.V0);
        c.V0 = 0x40U;
        pm.WriteU16(c.S1 + 0x90, (ushort)c.V0);
        c.V0 = 0xfffffe00U;
        pm.WriteU32(c.S1 + 0x94, c.V0);
        goto L00618;
        L009d8: ;
        // Handler L009d8 adds +0x94 to +0xc on each call. When the counter reaches 0, it reloads
        // 64 and negates the step. Starting from 0x4000, 64 calls of -0x200 reach -0x4000, and the
        // next 64 calls bring it back to 0x4000.
        c.V0 = pm.ReadU32(c.S1 + 0xc);
        c.V1 = pm.ReadU16(c.S1 + 0x90);
        c.A0 = pm.ReadU32(c.S1 + 0x94);
        c.V1 = c.V1 - 0x1;
        c.V0 = c.V0 + c.A0;
        pm.WriteU16(c.S1 + 0x90, (ushort)c.V1);
        c.V1 = c.V1 & 0xffff;
        if (c.V1 != 0x0U) {
            pm.WriteU32(c.S1 + 0xc, c.V0);
        } else {
            pm.WriteU32(c.S1 + 0xc, c.V0);
            c.V0 = pm.ReadU32(c.S1 + 0x94);
            c.V1 = 0x40U;
            pm.WriteU16(c.S1 + 0x90, (ushort)c.V1);
            c.V0 = (uint)(0U - c.V0);
            pm.WriteU32(c.S1 + 0x94, c.V0);
        }
        c.RA = 0x801b3218U;
        // After the update, func_801B066C is called and the slot table entry at the sign-extended
        // +0x8c is set to 0x10 again.
        func_801B066C(c, m);
        c.V0 = (uint)(short)pm.ReadU16(c.S1 + 0x8c);
        c.V1 = 0x10U;
        c.V0 = c.V0 << 0x1;
        c.At = 0x801c0000U;
        c.At = c.At + c.V0;
        pm.WriteU16(c.At - 0x4e0, (ushort)c.V1);
        goto L00618;
        L00790: ;
        // Handler L00790 calls the function pointer stored at 0x8003c848 with the index and
        // 0x2000.
        c.S0 = c.S4 & 0xffffU;
        c.A0 = c.S0;
        c.V0 = 0x80040000U;
        c.V0 = pm.ReadU32(c.V0 - 0x37b8);
        c.A1 = 0x2000U;
        c.RA = 0x801b3254U;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ((c.S0 < 0x16U) ? 1U : 0U);
        if (c.V0 != 0x0U) {
            c.A0 = c.SP + 0x20;
        } else {
            c.A0 = c.SP + 0x20;
            c.V0 = ((c.S0 < 0x14U) ? 1U : 0U);
            if (c.V0 == 0x0U) {
                c.A1 = 0x0U;
                goto L007a8;
            }
            c.A1 = 0x0U;
            c.At = 0x80090000U;
            c.At = c.At + c.S0;
            c.V0 = pm.ReadU8(c.At + 0x7964);
            c.V0 = (uint)(c.V0 ^ 0x2U);
            c.At = 0x80090000U;
            c.At = c.At + c.S0;
            pm.WriteU8(c.At + 0x7964, (byte)c.V0);
        }
        c.A1 = 0x0U;
        L007a8: ;
        c.A2 = 0x0U;
        c.A3 = 0x0U;
        // Sets flag 0x10000 in +0x34. It then builds the rectangle x 0, y 0x100, width 0x40,
        // height 0x10 at SP+0x20 for ClearImage, with A1 to A3 left at zero.
        c.V0 = pm.ReadU32(c.S1 + 0x34);
        c.V1 = 0x10000U;
        c.V0 = c.V0 | c.V1;
        pm.WriteU32(c.S1 + 0x34, c.V0);
        c.V0 = 0x100U;
        pm.WriteU16(c.SP + 0x22, (ushort)c.V0);
        c.V0 = 0x40U;
        pm.WriteU16(c.SP + 0x24, (ushort)c.V0);
        c.V0 = 0x10U;
        pm.WriteU16(c.SP + 0x20, (ushort)0x0);
        pm.WriteU16(c.SP + 0x26, (ushort)c.V0);
        c.RA = 0x801b32c8U;
        SoTN_main.ClearImage(c, m);
        c.A3 = 0x0U;
        c.T0 = 0x10U;
        c.A0 = 0x80U;
        // Rewrites the head node and the two nodes after it. The loop runs exactly three times.
        c.V1 = pm.ReadU32(c.S1 + 0x64);
        c.A1 = 0xa7U;
        c.V0 = c.V1 << 0x1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 0x2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 0x2;
        c.V1 = 0x80080000U;
        c.V1 = c.V1 + 0x6fec;
        c.A2 = c.V0 + c.V1;
        do {
            Interrupts.Poll(c, m);
            // The head gets byte +7 = 6, position (0x10, 0xa0), byte fields 0, 0, 0x10 and 0xf0,
            // the halfwords 0x1a1 and 0x1fe, and 8 at +0x32.
            if (c.A3 != 0x0U) {
                c.V0 = 0x3U;
            } else {
                c.V0 = 0x3U;
                c.V0 = 0x6U;
                pm.WriteU8(c.A2 + 0x7, (byte)c.V0);
                c.V0 = 0xa0U;
                pm.WriteU16(c.A2 + 0xa, (ushort)c.V0);
                c.V0 = 0xf0U;
                pm.WriteU8(c.A2 + 0x18, (byte)c.V0);
                c.V0 = 0x1a1U;
                pm.WriteU16(c.A2 + 0xe, (ushort)c.V0);
                c.V0 = 0x1feU;
                pm.WriteU16(c.A2 + 0x26, (ushort)c.V0);
                c.V0 = 0x8U;
                pm.WriteU16(c.A2 + 0x1a, (ushort)c.T0);
                pm.WriteU16(c.A2 + 0x8, (ushort)c.T0);
                pm.WriteU8(c.A2 + 0xc, (byte)0x0);
                pm.WriteU8(c.A2 + 0xd, (byte)0x0);
                pm.WriteU8(c.A2 + 0x19, (byte)c.T0);
                goto L008b0;
            }
            // Nodes 1 and 2 get byte +7 = 3, all four x fields = 0x80 and all four y fields =
            // 0xa7, with the byte groups cleared. Node 1 then gets 0x80 in the +0x2a group and
            // node 2 gets it in the +0x29 group, and both get 0x11 at +0x32.
            pm.WriteU8(c.A2 + 0x7, (byte)c.V0);
            c.V0 = 0x1U;
            pm.WriteU16(c.A2 + 0x2c, (ushort)c.A0);
            pm.WriteU16(c.A2 + 0x20, (ushort)c.A0);
            pm.WriteU16(c.A2 + 0x14, (ushort)c.A0);
            pm.WriteU16(c.A2 + 0x8, (ushort)c.A0);
            pm.WriteU16(c.A2 + 0x2e, (ushort)c.A1);
            pm.WriteU16(c.A2 + 0x22, (ushort)c.A1);
            pm.WriteU16(c.A2 + 0x16, (ushort)c.A1);
            pm.WriteU16(c.A2 + 0xa, (ushort)c.A1);
            pm.WriteU8(c.A2 + 0x28, (byte)0x0);
            pm.WriteU8(c.A2 + 0x1c, (byte)0x0);
            pm.WriteU8(c.A2 + 0x10, (byte)0x0);
            pm.WriteU8(c.A2 + 0x4, (byte)0x0);
            pm.WriteU8(c.A2 + 0x29, (byte)0x0);
            pm.WriteU8(c.A2 + 0x1d, (byte)0x0);
            pm.WriteU8(c.A2 + 0x11, (byte)0x0);
            pm.WriteU8(c.A2 + 0x5, (byte)0x0);
            pm.WriteU8(c.A2 + 0x2a, (byte)0x0);
            pm.WriteU8(c.A2 + 0x1e, (byte)0x0);
            pm.WriteU8(c.A2 + 0x12, (byte)0x0);
            if (c.A3 != c.V0) {
                pm.WriteU8(c.A2 + 0x6, (byte)0x0);
            } else {
                pm.WriteU8(c.A2 + 0x6, (byte)0x0);
                pm.WriteU8(c.A2 + 0x2a, (byte)c.A0);
                pm.WriteU8(c.A2 + 0x1e, (byte)c.A0);
                pm.WriteU8(c.A2 + 0x12, (byte)c.A0);
                pm.WriteU8(c.A2 + 0x6, (byte)c.A0);
                goto L00880;
            }
            pm.WriteU8(c.A2 + 0x29, (byte)c.A0);
            pm.WriteU8(c.A2 + 0x1d, (byte)c.A0);
            pm.WriteU8(c.A2 + 0x11, (byte)c.A0);
            pm.WriteU8(c.A2 + 0x5, (byte)c.A0);
            L00880: ;
            c.V0 = 0x1fdU;
            pm.WriteU16(c.A2 + 0x26, (ushort)c.V0);
            c.V0 = 0x11U;
            L008b0: ;
            pm.WriteU16(c.A2 + 0x32, (ushort)c.V0);
            c.A2 = pm.ReadU32(c.A2);
            c.A3 = c.A3 + 0x1;
            c.V0 = (((int)c.A3 < 0x3) ? 1U : 0U);
        } while (c.V0 != 0x0U);
        // Moves to the next step through the shared store at L009d0.
        c.V0 = pm.ReadU16(c.S1 + 0x2c);
        c.V0 = c.V0 + 0x1;
        goto L009d0;
        L008c8: ;
        // Handler L008c8 zeroes the buffer at 0x8007efe4. A3 counts from 0xbff down past zero, so
        // exactly 0xc00 bytes are written.
        c.S0 = 0x0U;
        c.S3 = 0x80080000U;
        c.S3 = (uint)(c.S3 - 0x101cU);
        c.V0 = c.S3;
        c.A0 = 0x80180000U;
        // The first string's address is read from 0x80181c40, and the cursor at SP+0x28 starts at
        // 0.
        c.A0 = pm.ReadU32(c.A0 + 0x1c40);
        c.A3 = 0xbffU;
        pm.WriteU16(c.SP + 0x28, (ushort)0x0);
        while (true) {
            Interrupts.Poll(c, m);
            pm.WriteU8(c.V0, (byte)0x0);
            c.A3 = c.A3 - 0x1;
            if ((int)c.A3 < 0x0) {
                break;
            }
            c.V0 = c.V0 + 0x1;
        }
        c.V0 = c.V0 + 0x1;
        pm.WriteU16(c.SP + 0x28, (ushort)0x0);
        c.S2 = c.S4 << 0x4;
        while (true) {
            Interrupts.Poll(c, m);
            // Each nonzero byte goes to RNZ1_BlitChar(text, &cursor, buffer, 0xc0), which returns
            // the next text address. At the first zero byte, drawing moves on to the string whose
            // address is the first u32 of S4's record; the second zero byte ends the loop.
            c.V0 = pm.ReadU8(c.A0);
            if (c.V0 != 0x0U) {
                c.A1 = c.SP + 0x28;
            } else {
                c.A1 = c.SP + 0x28;
                if (c.S0 != 0x0U) {
                    c.S0 = 0x1U;
                    break;
                }
                c.S0 = 0x1U;
                c.V0 = 0x80040000U;
                c.V0 = pm.ReadU32(c.V0 - 0x37b0);
                c.V0 = c.S2 + c.V0;
                c.A0 = pm.ReadU32(c.V0);
                continue;
            }
            c.A2 = c.S3;
            c.A3 = 0xc0U;
            c.RA = 0x801b3470U;
            RNZ1_BlitChar(c, m);
            c.A0 = c.V0;
        }
        // Passes the buffer to LoadTPage with A1 to A3 at zero and 0x100, 0x180 and 0x10 in the
        // stack argument slots.
        c.A0 = c.S3;
        c.A1 = 0x0U;
        c.A2 = 0x0U;
        c.A3 = 0x0U;
        c.V0 = 0x100U;
        pm.WriteU32(c.SP + 0x10, c.V0);
        c.V0 = 0x180U;
        pm.WriteU32(c.SP + 0x14, c.V0);
        c.V0 = 0x10U;
        pm.WriteU32(c.SP + 0x18, c.V0);
        c.RA = 0x801b34a4U;
        SoTN_main.LoadTPage(c, m);
        // Clears the frame counter at +0x7c, stores the final cursor at +0x7e for handler L00730,
        // and advances the step.
        c.V0 = pm.ReadU16(c.S1 + 0x2c);
        pm.WriteU16(c.S1 + 0x7c, (ushort)0x0);
        c.V1 = pm.ReadU16(c.SP + 0x28);
        c.V0 = c.V0 + 0x1;
        pm.WriteU16(c.S1 + 0x7e, (ushort)c.V1);
        pm.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
        goto L00618;
        L00900: ;
        // Handler L00900 reads the head's link, so it works on nodes 1 and 2 and leaves the head
        // as it is.
        c.V1 = pm.ReadU32(c.S1 + 0x64);
        c.A3 = 0x0U;
        c.V0 = c.V1 << 0x1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 0x2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 0x2;
        c.At = 0x80080000U;
        c.At = c.At + c.V0;
        c.A2 = pm.ReadU32(c.At + 0x6fec);
        do {
            Interrupts.Poll(c, m);
            // On each call, node 1 moves +0x16 up by 4, +0x2e down by 2 and +0x20/+0x2c apart by 3
            // each. Node 2 moves +0x16 up by 2, +0x2e down by 4 and +0x8/+0x14 apart by 3. Over
            // the 8-call phase, node 1's +0x16 falls by 32.
            if (c.A3 == 0x0U) {
                c.A0 = pm.ReadU16(c.A2 + 0x16);
                c.A1 = pm.ReadU16(c.A2 + 0x2e);
                c.V0 = pm.ReadU16(c.A2 + 0x20);
                c.V1 = pm.ReadU16(c.A2 + 0x2c);
                c.A0 = c.A0 - 0x4;
                c.A1 = c.A1 + 0x2;
                c.V0 = c.V0 - 0x3;
                c.V1 = c.V1 + 0x3;
                pm.WriteU16(c.A2 + 0x20, (ushort)c.V0);
                pm.WriteU16(c.A2 + 0x2c, (ushort)c.V1);
            } else {
                c.A0 = pm.ReadU16(c.A2 + 0x16);
                c.A1 = pm.ReadU16(c.A2 + 0x2e);
                c.V0 = pm.ReadU16(c.A2 + 0x8);
                c.V1 = pm.ReadU16(c.A2 + 0x14);
                c.A0 = c.A0 - 0x2;
                c.A1 = c.A1 + 0x4;
                c.V0 = c.V0 - 0x3;
                c.V1 = c.V1 + 0x3;
                pm.WriteU16(c.A2 + 0x8, (ushort)c.V0);
                pm.WriteU16(c.A2 + 0x14, (ushort)c.V1);
            }
            pm.WriteU16(c.A2 + 0x16, (ushort)c.A0);
            pm.WriteU16(c.A2 + 0xa, (ushort)c.A0);
            pm.WriteU16(c.A2 + 0x2e, (ushort)c.A1);
            pm.WriteU16(c.A2 + 0x22, (ushort)c.A1);
            c.A2 = pm.ReadU32(c.A2);
            c.A3 = c.A3 + 0x1;
            c.V0 = (((int)c.A3 < 0x2) ? 1U : 0U);
        } while (c.V0 != 0x0U);
        goto L008d0;
        // Handler L00840 takes the phase frame t from +0x7c and computes A0 = t * 120, (t+1) * 12
        // in V1, and t * 2 as a table offset.
        L00840: ;
        c.A3 = 0x0U;
        c.A2 = 0x92490000U;
        c.A1 = pm.ReadU16(c.S1 + 0x7c);
        c.A2 = c.A2 | 0x2493;
        c.V0 = c.A1 + 0x1;
        c.V1 = c.V0 << 0x1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 0x2;
        c.A0 = c.A1 << 0x4;
        c.A0 = c.A0 - c.A1;
        c.A0 = c.A0 << 0x3;
        // Multiplying by 0x92492493 and keeping the high word, plus A0, shifted right by 2 and
        // corrected for sign, gives A0 / 7 truncated. For example, t = 7 gives 840 / 7 = 120.
        long t12 = (long)(int)c.A0 * (int)c.A2;
        c.LO = (uint)t12;
        c.HI = (uint)((ulong)t12 >> 32);
        // T1 = 0x80 - (t+1)*12 and T0 = 0x80 + (t+1)*12. So t = 0 gives 0x74 and 0x8c, and t = 7
        // gives 0x20 and 0xe0.
        c.V0 = 0x80U;
        c.T1 = c.V0 - c.V1;
        c.T0 = c.V1 + 0x80;
        c.V1 = pm.ReadU32(c.S1 + 0x64);
        c.A1 = c.A1 << 0x1;
        c.V0 = c.V1 << 0x1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 0x2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 0x2;
        c.At = 0x80080000U;
        c.At = c.At + c.V0;
        c.A2 = pm.ReadU32(c.At + 0x6fec);
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 0x2);
        c.A0 = (uint)((int)c.A0 >> 0x1f);
        c.A0 = c.V0 - c.A0;
        do {
            Interrupts.Poll(c, m);
            // Nodes 1 and 2 get the x spreads in swapped corners. Node 1 uses +0x20 = A0 + 0x68
            // and +0x2c = 0x98 - A0, while node 2 puts those on +0x8 and +0x14.
            if (c.A3 != 0x0U) {
                c.V0 = c.A0 + 0x68;
            } else {
                c.V0 = c.A0 + 0x68;
                pm.WriteU16(c.A2 + 0x20, (ushort)c.V0);
                c.V0 = 0x98U;
                c.V0 = c.V0 - c.A0;
                pm.WriteU16(c.A2 + 0x14, (ushort)c.T1);
                pm.WriteU16(c.A2 + 0x8, (ushort)c.T0);
                pm.WriteU16(c.A2 + 0x2c, (ushort)c.V0);
                // The y values come from u16 tables at 0x80181c54 and 0x80181c44 for node 1, and
                // 0x80181c64 and 0x80181c74 for the others, each indexed by t*2 and raised by
                // 0xa7. One byte group also drops by 0x10 per call.
                c.At = 0x80180000U;
                c.At = c.At + c.A1;
                c.V0 = pm.ReadU16(c.At + 0x1c54);
                c.V0 = c.V0 + 0xa7;
                pm.WriteU16(c.A2 + 0x16, (ushort)c.V0);
                pm.WriteU16(c.A2 + 0xa, (ushort)c.V0);
                c.V0 = pm.ReadU8(c.A2 + 0x2a);
                c.At = 0x80180000U;
                c.At = c.At + c.A1;
                c.V1 = pm.ReadU16(c.At + 0x1c44);
                c.V0 = c.V0 - 0x10;
                c.V1 = c.V1 + 0xa7;
                pm.WriteU8(c.A2 + 0x2a, (byte)c.V0);
                pm.WriteU8(c.A2 + 0x1e, (byte)c.V0);
                goto L00890;
            }
            pm.WriteU16(c.A2 + 0x8, (ushort)c.V0);
            c.V0 = 0x98U;
            c.V0 = c.V0 - c.A0;
            pm.WriteU16(c.A2 + 0x14, (ushort)c.V0);
            pm.WriteU16(c.A2 + 0x2c, (ushort)c.T1);
            pm.WriteU16(c.A2 + 0x20, (ushort)c.T0);
            c.At = 0x80180000U;
            c.At = c.At + c.A1;
            c.V0 = pm.ReadU16(c.At + 0x1c64);
            c.V0 = c.V0 + 0xa7;
            pm.WriteU16(c.A2 + 0x16, (ushort)c.V0);
            pm.WriteU16(c.A2 + 0xa, (ushort)c.V0);
            c.V0 = pm.ReadU8(c.A2 + 0x11);
            c.At = 0x80180000U;
            c.At = c.At + c.A1;
            c.V1 = pm.ReadU16(c.At + 0x1c74);
            c.V0 = c.V0 - 0x10;
            c.V1 = c.V1 + 0xa7;
            pm.WriteU8(c.A2 + 0x11, (byte)c.V0);
            pm.WriteU8(c.A2 + 0x5, (byte)c.V0);
            L00890: ;
            pm.WriteU16(c.A2 + 0x2e, (ushort)c.V1);
            pm.WriteU16(c.A2 + 0x22, (ushort)c.V1);
            c.A2 = pm.ReadU32(c.A2);
            c.A3 = c.A3 + 0x1;
            c.V0 = (((int)c.A3 < 0x3) ? 1U : 0U);
        } while (c.V0 != 0x0U);
        L008d0: ;
        // +0x7c counts the calls in this phase. On the 8th call it resets to 0 and the step
        // advances, so L00900 and L00840 each run for 8 calls.
        c.V0 = pm.ReadU16(c.S1 + 0x7c);
        c.V1 = 0x8U;
        c.V0 = c.V0 + 0x1;
        pm.WriteU16(c.S1 + 0x7c, (ushort)c.V0);
        c.V0 = c.V0 & 0xffffU;
        if (c.V0 != c.V1) {
            goto L00618;
        }
        c.V0 = pm.ReadU16(c.S1 + 0x2c);
        pm.WriteU16(c.S1 + 0x7c, (ushort)0x0);
        c.V0 = c.V0 + 0x1;
        L009d0: ;
        pm.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
        goto L00618;
        L00730: ;
        // Handler L00730 clears the head's +0x32 and sets its x to 0x80 minus the text width saved
        // at +0x7e. Counting from 0, the 97th call, when +0x7c reaches 0x61, falls through to
        // destroy the entity.
        c.V1 = pm.ReadU32(c.S1 + 0x64);
        c.V0 = c.V1 << 0x1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 0x2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 0x2;
        c.V1 = 0x80080000U;
        c.V1 = c.V1 + 0x6fec;
        c.A2 = c.V0 + c.V1;
        c.V1 = pm.ReadU16(c.S1 + 0x7e);
        c.V0 = 0x80U;
        pm.WriteU16(c.A2 + 0x32, (ushort)0x0);
        c.V0 = c.V0 - c.V1;
        pm.WriteU16(c.A2 + 0x8, (ushort)c.V0);
        c.V0 = pm.ReadU16(c.S1 + 0x7c);
        c.V0 = c.V0 + 0x1;
        pm.WriteU16(c.S1 + 0x7c, (ushort)c.V0);
        c.V0 = pm.ReadU16(c.S1 + 0x7c);
        c.V0 = ((c.V0 < 0x61U) ? 1U : 0U);
        if (c.V0 != 0x0U) {
            goto L00618;
        }
        L003f8: ;
        // A destroyed entity skips the shared tail and goes straight to the epilogue.
        c.A0 = c.S1;
        c.RA = 0x801b3750U;
        DestroyEntity_rnz1(c, m);
        goto L002028;
        L00408: ;
        // L00408 fills the free node found by the search in the tail. It sets byte fields and the
        // halfwords 0x1a and 0x1b1.
        Interrupts.Poll(c, m);
        c.V0 = 0x1aU;
        pm.WriteU16(c.A2 + 0x1a, (ushort)c.V0);
        c.V0 = 0x1b1U;
        pm.WriteU16(c.A2 + 0xe, (ushort)c.V0);
        c.V0 = 0x10U;
        pm.WriteU8(c.A2 + 0x30, (byte)c.V0);
        pm.WriteU8(c.A2 + 0x18, (byte)c.V0);
        c.V0 = 0x50U;
        pm.WriteU8(c.A2 + 0x19, (byte)c.V0);
        pm.WriteU8(c.A2 + 0xd, (byte)c.V0);
        c.V0 = 0x60U;
        pm.WriteU8(c.A2 + 0x24, (byte)0x0);
        pm.WriteU8(c.A2 + 0xc, (byte)0x0);
        pm.WriteU8(c.A2 + 0x31, (byte)c.V0);
        pm.WriteU8(c.A2 + 0x25, (byte)c.V0);
        // The offsets come from tables at 0x80181c84 (x) and 0x80181c94 (y), indexed by +0x82 & 7.
        // For example, +0x82 = 9 uses entry 1.
        c.V1 = pm.ReadU16(c.S1 + 0x82);
        c.S0 = pm.ReadU16(c.S1 + 0x2);
        c.V1 = c.V1 & 0x7;
        c.V1 = c.V1 << 0x1;
        c.At = 0x80180000U;
        c.At = c.At + c.V1;
        c.V0 = pm.ReadU16(c.At + 0x1c84);
        c.V0 = c.S0 + c.V0;
        c.A0 = c.V0 - 0x6;
        c.V0 = c.V0 + 0x6;
        // The node becomes a 12-unit square, from the offset position minus 6 to plus 6, on both
        // the +0x2 and +0x6 axes.
        pm.WriteU16(c.A2 + 0x20, (ushort)c.A0);
        pm.WriteU16(c.A2 + 0x8, (ushort)c.A0);
        pm.WriteU16(c.A2 + 0x2c, (ushort)c.V0);
        pm.WriteU16(c.A2 + 0x14, (ushort)c.V0);
        c.S0 = pm.ReadU16(c.S1 + 0x6);
        c.At = 0x80180000U;
        c.At = c.At + c.V1;
        c.V1 = pm.ReadU16(c.At + 0x1c94);
        c.V0 = 0x80U;
        pm.WriteU8(c.A2 + 0x28, (byte)c.V0);
        pm.WriteU8(c.A2 + 0x1c, (byte)c.V0);
        pm.WriteU8(c.A2 + 0x10, (byte)c.V0);
        pm.WriteU8(c.A2 + 0x4, (byte)c.V0);
        pm.WriteU8(c.A2 + 0x29, (byte)c.V0);
        pm.WriteU8(c.A2 + 0x1d, (byte)c.V0);
        pm.WriteU8(c.A2 + 0x11, (byte)c.V0);
        pm.WriteU8(c.A2 + 0x5, (byte)c.V0);
        pm.WriteU8(c.A2 + 0x2a, (byte)c.V0);
        pm.WriteU8(c.A2 + 0x1e, (byte)c.V0);
        c.V1 = c.S0 + c.V1;
        c.A0 = c.V1 - 0x6;
        c.V1 = c.V1 + 0x6;
        pm.WriteU16(c.A2 + 0x16, (ushort)c.A0);
        pm.WriteU16(c.A2 + 0xa, (ushort)c.A0);
        pm.WriteU16(c.A2 + 0x2e, (ushort)c.V1);
        pm.WriteU16(c.A2 + 0x22, (ushort)c.V1);
        pm.WriteU8(c.A2 + 0x12, (byte)c.V0);
        pm.WriteU8(c.A2 + 0x6, (byte)c.V0);
        // Sets +0x26 to 0x7f and clears the age byte at +0x13. The value 0x37 at +0x32 marks the
        // node as in use for the ageing pass.
        c.V0 = 0x7fU;
        pm.WriteU16(c.A2 + 0x26, (ushort)c.V0);
        c.V0 = 0x37U;
        pm.WriteU8(c.A2 + 0x13, (byte)0x0);
        pm.WriteU16(c.A2 + 0x32, (ushort)c.V0);
        goto L00418;
        L00618: ;
        // Shared tail: only steps 0 and 1 blink and fill nodes, while the ageing pass at L00848
        // runs for every step that reaches here.
        c.V0 = pm.ReadU16(c.S1 + 0x2c);
        c.V0 = ((c.V0 < 0x2U) ? 1U : 0U);
        if (c.V0 == 0x0U) {
            goto L00848;
        }
        c.A1 = 0x80040000U;
        // RNZ1_BlinkItem receives the entity and the u16 read at 0x8003c998.
        c.A1 = pm.ReadU16(c.A1 - 0x3668);
        c.A0 = c.S1;
        c.RA = 0x801b386cU;
        RNZ1_BlinkItem(c, m);
        c.V0 = pm.ReadU32(c.S1 + 0x64);
        // A3 runs 2, 1, 0, so three links are followed and A2 ends at node 3. Filled nodes live
        // from node 3 onward.
        c.A3 = 0x2U;
        c.V1 = c.V0 << 0x1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 0x2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 0x2;
        c.V0 = 0x80080000U;
        c.V0 = c.V0 + 0x6fec;
        c.A2 = c.V1 + c.V0;
        do {
            Interrupts.Poll(c, m);
            c.A2 = pm.ReadU32(c.A2);
            c.A3 = c.A3 - 0x1;
        } while ((int)c.A3 >= 0x0U);
        // +0x80 is a countdown. While it is nonzero it only drops by 1, and at zero a free node is
        // searched for.
        c.V0 = pm.ReadU16(c.S1 + 0x80);
        if (c.V0 != 0x0U) {
            c.A3 = 0x0U;
            goto L008f0;
        }
        c.A3 = 0x0U;
        c.V1 = 0x8U;
        // Up to four nodes from node 3 are checked. The first one with 8 at +0x32 is filled at
        // L00408.
        do {
            Interrupts.Poll(c, m);
            c.V0 = pm.ReadU16(c.A2 + 0x32);
            if (c.V0 == c.V1) {
                c.A3 = c.A3 + 0x1;
                goto L00408;
            }
            c.A3 = c.A3 + 0x1;
            c.A2 = pm.ReadU32(c.A2);
            c.V0 = (((int)c.A3 < 0x4) ? 1U : 0U);
        } while (c.V0 != 0x0U);
        L00418: ;
        // The countdown is reset to 4 and +0x82 advances whether or not a node was free. A reset
        // to 4 followed by four decrements means a fill on every 5th call.
        c.V0 = pm.ReadU16(c.S1 + 0x82);
        c.V1 = 0x4U;
        pm.WriteU16(c.S1 + 0x80, (ushort)c.V1);
        c.V0 = c.V0 + 0x1;
        pm.WriteU16(c.S1 + 0x82, (ushort)c.V0);
        goto L00848;
        L008f0: ;
        c.V0 = pm.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 - 0x1;
        pm.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        L00848: ;
        // The ageing pass walks from node 3 to the end of the chain and skips nodes that hold 8 at
        // +0x32.
        c.V0 = pm.ReadU32(c.S1 + 0x64);
        c.A3 = 0x2U;
        c.V1 = c.V0 << 0x1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 0x2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 0x2;
        c.V0 = 0x80080000U;
        c.V0 = c.V0 + 0x6fec;
        c.A2 = c.V1 + c.V0;
        do {
            Interrupts.Poll(c, m);
            c.A2 = pm.ReadU32(c.A2);
            c.A3 = c.A3 - 0x1;
        } while ((int)c.A3 >= 0x0U);
        if (c.A2 == 0x0U) {
            c.A3 = 0x8U;
        } else {
            c.A3 = 0x8U;
            do {
                Interrupts.Poll(c, m);
                c.V0 = pm.ReadU16(c.A2 + 0x32);
                if (c.V0 != c.A3) {
                    // When the age is not a multiple of 4, +0x16 and +0x2e move up by 1 and +0xa
                    // and +0x22 take their old values. At ages 0, 4, 8 and so on, the node instead
                    // narrows by 1 on each side in x and rises by 2.
                    c.V0 = pm.ReadU8(c.A2 + 0x13);
                    c.V0 = (uint)(c.V0 & 0x3U);
                    if (c.V0 != 0x0U) {
                        c.V1 = pm.ReadU16(c.A2 + 0x16);
                        c.A0 = pm.ReadU16(c.A2 + 0x2e);
                        c.V0 = c.V1 - 0x1;
                        pm.WriteU16(c.A2 + 0x16, (ushort)c.V0);
                        c.V0 = c.A0 - 0x1;
                        pm.WriteU16(c.A2 + 0xa, (ushort)c.V1);
                        pm.WriteU16(c.A2 + 0x2e, (ushort)c.V0);
                        pm.WriteU16(c.A2 + 0x22, (ushort)c.A0);
                    } else {
                        c.V0 = pm.ReadU16(c.A2 + 0x2e);
                        c.V1 = pm.ReadU16(c.A2 + 0x20);
                        c.A0 = pm.ReadU16(c.A2 + 0x2c);
                        c.V0 = c.V0 - 0x2;
                        pm.WriteU16(c.A2 + 0x2e, (ushort)c.V0);
                        pm.WriteU16(c.A2 + 0x22, (ushort)c.V0);
                        c.V0 = c.V1 + 0x1;
                        pm.WriteU16(c.A2 + 0x20, (ushort)c.V0);
                        c.V0 = c.A0 - 0x1;
                        pm.WriteU16(c.A2 + 0x8, (ushort)c.V1);
                        pm.WriteU16(c.A2 + 0x2c, (ushort)c.V0);
                        pm.WriteU16(c.A2 + 0x14, (ushort)c.A0);
                    }
                    // The three byte groups drop by 6 and the age rises by 1. When the age reaches
                    // 17 the node is released with 8. For example, a 0x80 field ends at 128 - 17*6
                    // = 26, so it never wraps.
                    c.V1 = pm.ReadU8(c.A2 + 0x28);
                    c.A0 = pm.ReadU8(c.A2 + 0x29);
                    c.V0 = pm.ReadU8(c.A2 + 0x13);
                    c.V1 = c.V1 - 0x6;
                    c.V0 = c.V0 + 0x1;
                    pm.WriteU8(c.A2 + 0x13, (byte)c.V0);
                    c.V0 = pm.ReadU8(c.A2 + 0x2a);
                    c.A1 = pm.ReadU8(c.A2 + 0x13);
                    c.A0 = c.A0 - 0x6;
                    pm.WriteU8(c.A2 + 0x28, (byte)c.V1);
                    pm.WriteU8(c.A2 + 0x1c, (byte)c.V1);
                    pm.WriteU8(c.A2 + 0x10, (byte)c.V1);
                    pm.WriteU8(c.A2 + 0x4, (byte)c.V1);
                    pm.WriteU8(c.A2 + 0x29, (byte)c.A0);
                    pm.WriteU8(c.A2 + 0x1d, (byte)c.A0);
                    pm.WriteU8(c.A2 + 0x11, (byte)c.A0);
                    pm.WriteU8(c.A2 + 0x5, (byte)c.A0);
                    c.V0 = c.V0 - 0x6;
                    c.A1 = ((c.A1 < 0x11U) ? 1U : 0U);
                    pm.WriteU8(c.A2 + 0x2a, (byte)c.V0);
                    pm.WriteU8(c.A2 + 0x1e, (byte)c.V0);
                    pm.WriteU8(c.A2 + 0x12, (byte)c.V0);
                    if (c.A1 != 0x0U) {
                        pm.WriteU8(c.A2 + 0x6, (byte)c.V0);
                    } else {
                        pm.WriteU8(c.A2 + 0x6, (byte)c.V0);
                        pm.WriteU16(c.A2 + 0x32, (ushort)c.A3);
                    }
                }
                c.A2 = pm.ReadU32(c.A2);
            } while (c.A2 != 0x0U);
        }
        L002028: ;
        // Epilogue for the first family: reloads RA and S0–S5 from the frame and pops 0x50 bytes.
        c.RA = pm.ReadU32(c.SP + 0x48);
        c.S5 = pm.ReadU32(c.SP + 0x44);
        c.S4 = pm.ReadU32(c.SP + 0x40);
        c.S3 = pm.ReadU32(c.SP + 0x3c);
        c.S2 = pm.ReadU32(c.SP + 0x38);
        c.S1 = pm.ReadU32(c.SP + 0x34);
        c.S0 = pm.ReadU32(c.SP + 0x30);
        c.SP = c.SP + 0x50;
        return;
        L006c0: ;
        // Handler L006c0 runs the same setup and then sets 0x10000 and toggles 0x8000000 in +0x34
        // of the record at S0. A zero +0x30 is replaced by 0x60, the limit handler L00cf8 compares
        // against.
        c.A0 = 0x80180000U;
        c.A0 = (uint)(c.A0 + 0xb1cU);
        c.RA = 0x801b3bd4U;
        RNZ1_InitializeEntity(c, m);
        c.V1 = 0x10000U;
        c.V0 = pm.ReadU32(c.S0 + 0x34);
        c.A0 = pm.ReadU16(c.S0 + 0x30);
        c.V0 = c.V0 | c.V1;
        c.V1 = 0x8000000U;
        c.V0 = c.V0 ^ c.V1;
        if (c.A0 != 0x0U) {
            pm.WriteU32(c.S0 + 0x34, c.V0);
        } else {
            pm.WriteU32(c.S0 + 0x34, c.V0);
            c.V0 = 0x60U;
            pm.WriteU16(c.S0 + 0x30, (ushort)c.V0);
        }
        // Requests a chain with A1 = 3. On -1, the step is cleared and the call ends.
        c.A0 = 0x4U;
        c.V0 = 0x80040000U;
        c.V0 = pm.ReadU32(c.V0 - 0x3848);
        c.A1 = 0x3U;
        c.RA = 0x801b3c14U;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 0x10;
        c.A0 = (uint)((int)(c.V0) >> 0x10);
        c.V0 = 0xffffffffU;
        if (c.A0 != c.V0) {
            c.V0 = c.A0 << 0x1;
        } else {
            c.V0 = c.A0 << 0x1;
            pm.WriteU16(c.S0 + 0x2c, (ushort)0x0);
            goto L00ed0;
        }
        // Stores the chain index at +0x64, sets 0x800000 and writes 8 to +0x32 of every node in
        // the chain.
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 0x2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 0x2;
        c.V1 = 0x80080000U;
        c.V1 = c.V1 + 0x6fec;
        c.A1 = c.V0 + c.V1;
        c.V0 = pm.ReadU32(c.S0 + 0x34);
        c.V1 = 0x800000U;
        pm.WriteU32(c.S0 + 0x64, c.A0);
        c.V0 = c.V0 | c.V1;
        if (c.A1 == 0x0U) {
            pm.WriteU32(c.S0 + 0x34, c.V0);
        } else {
            pm.WriteU32(c.S0 + 0x34, c.V0);
            c.V0 = 0x8U;
            do {
                Interrupts.Poll(c, m);
                pm.WriteU16(c.A1 + 0x32, (ushort)c.V0);
                c.A1 = pm.ReadU32(c.A1);
            } while (c.A1 != 0x0U);
        }
        // +0x7c points at byte data. Its first two bytes become +0x80 and +0x82, used below as a
        // width and a height, and the pointer moves past them to the text.
        c.A0 = pm.ReadU32(c.S0 + 0x7c);
        c.V0 = pm.ReadU8(c.A0);
        pm.WriteU16(c.S0 + 0x80, (ushort)c.V0);
        c.V0 = pm.ReadU32(c.S0 + 0x7c);
        c.V1 = pm.ReadU8(c.A0 + 0x1);
        c.V0 = c.V0 + 0x2;
        pm.WriteU32(c.S0 + 0x7c, c.V0);
        pm.WriteU16(c.S0 + 0x82, (ushort)c.V1);
        goto L00ed0;
        L00b18: ;
        // Handler L00b18 clears the rectangle x 0, y 0x180, width 0x40, height +0x82.
        c.A0 = c.SP + 0x20;
        c.A1 = 0x0U;
        c.A2 = 0x0U;
        c.V0 = 0x180U;
        pm.WriteU16(c.SP + 0x22, (ushort)c.V0);
        c.V0 = 0x40U;
        pm.WriteU16(c.SP + 0x20, (ushort)0x0);
        pm.WriteU16(c.SP + 0x24, (ushort)c.V0);
        c.V0 = pm.ReadU16(c.S0 + 0x82);
        c.A3 = 0x0U;
        pm.WriteU16(c.SP + 0x26, (ushort)c.V0);
        c.RA = 0x801b3cd8U;
        SoTN_main.ClearImage(c, m);
        c.V1 = pm.ReadU32(c.S0 + 0x64);
        c.V0 = c.V1 << 0x1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 0x2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 0x2;
        c.V1 = 0x80080000U;
        c.V1 = c.V1 + 0x6fec;
        c.A1 = c.V0 + c.V1;
        if (c.A1 == 0x0U) {
            c.A2 = 0x0U;
        } else {
            c.A2 = 0x0U;
            c.A0 = 0x80U;
            while (true) {
                Interrupts.Poll(c, m);
                // The head is placed at (+0x2 - w/2, +0x6 - h/2) with the low bytes of the width
                // and height, and gets 8 at +0x32.
                if (c.A2 != 0x0U) {
                    c.V0 = 0x3U;
                } else {
                    c.V0 = 0x3U;
                    c.V0 = 0x6U;
                    pm.WriteU8(c.A1 + 0x7, (byte)c.V0);
                    c.V0 = 0x10U;
                    pm.WriteU16(c.A1 + 0x1a, (ushort)c.V0);
                    c.V0 = pm.ReadU16(c.S0 + 0x80);
                    c.V1 = pm.ReadU16(c.S0 + 0x2);
                    c.V0 = c.V0 >> 0x1;
                    c.V1 = c.V1 - c.V0;
                    pm.WriteU16(c.A1 + 0x8, (ushort)c.V1);
                    c.V0 = pm.ReadU16(c.S0 + 0x82);
                    c.V1 = pm.ReadU16(c.S0 + 0x6);
                    pm.WriteU8(c.A1 + 0xc, (byte)0x0);
                    pm.WriteU8(c.A1 + 0xd, (byte)c.A0);
                    c.V0 = c.V0 >> 0x1;
                    c.V1 = c.V1 - c.V0;
                    pm.WriteU16(c.A1 + 0xa, (ushort)c.V1);
                    c.V0 = pm.ReadU8(c.S0 + 0x80);
                    pm.WriteU8(c.A1 + 0x18, (byte)c.V0);
                    c.V1 = pm.ReadU8(c.S0 + 0x82);
                    c.V0 = 0x1a1U;
                    pm.WriteU16(c.A1 + 0xe, (ushort)c.V0);
                    c.V0 = 0x1fdU;
                    pm.WriteU16(c.A1 + 0x26, (ushort)c.V0);
                    c.V0 = 0x8U;
                    pm.WriteU16(c.A1 + 0x32, (ushort)c.V0);
                    pm.WriteU8(c.A1 + 0x19, (byte)c.V1);
                    goto L00b58;
                }
                // The later nodes become flat bars reaching 4 units beyond the box. For example,
                // with w = 0x40 and h = 0x10 around (100, 80), x spans 64 to 136, node 1 lies at y
                // 68 and the others at y 92.
                pm.WriteU8(c.A1 + 0x7, (byte)c.V0);
                c.V1 = pm.ReadU16(c.S0 + 0x80);
                c.V0 = pm.ReadU16(c.S0 + 0x2);
                c.V1 = c.V1 >> 0x1;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 0x4;
                pm.WriteU16(c.A1 + 0x20, (ushort)c.V0);
                pm.WriteU16(c.A1 + 0x8, (ushort)c.V0);
                c.V1 = pm.ReadU16(c.S0 + 0x80);
                c.V0 = pm.ReadU16(c.S0 + 0x2);
                pm.WriteU8(c.A1 + 0x28, (byte)0x0);
                pm.WriteU8(c.A1 + 0x1c, (byte)0x0);
                pm.WriteU8(c.A1 + 0x10, (byte)0x0);
                pm.WriteU8(c.A1 + 0x4, (byte)0x0);
                pm.WriteU8(c.A1 + 0x29, (byte)0x0);
                pm.WriteU8(c.A1 + 0x1d, (byte)0x0);
                pm.WriteU8(c.A1 + 0x11, (byte)0x0);
                pm.WriteU8(c.A1 + 0x5, (byte)0x0);
                pm.WriteU8(c.A1 + 0x2a, (byte)0x0);
                pm.WriteU8(c.A1 + 0x1e, (byte)0x0);
                pm.WriteU8(c.A1 + 0x12, (byte)0x0);
                pm.WriteU8(c.A1 + 0x6, (byte)0x0);
                c.V1 = c.V1 >> 0x1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 0x4;
                pm.WriteU16(c.A1 + 0x2c, (ushort)c.V0);
                pm.WriteU16(c.A1 + 0x14, (ushort)c.V0);
                c.V0 = 0x1U;
                if (c.A2 == c.V0) {
                    c.V1 = pm.ReadU16(c.S0 + 0x82);
                    c.V0 = pm.ReadU16(c.S0 + 0x6);
                    pm.WriteU8(c.A1 + 0x2a, (byte)c.A0);
                    pm.WriteU8(c.A1 + 0x1e, (byte)c.A0);
                    pm.WriteU8(c.A1 + 0x12, (byte)c.A0);
                    pm.WriteU8(c.A1 + 0x6, (byte)c.A0);
                    c.V1 = c.V1 >> 0x1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 0x4;
                } else {
                    c.V1 = pm.ReadU16(c.S0 + 0x82);
                    c.V0 = pm.ReadU16(c.S0 + 0x6);
                    pm.WriteU8(c.A1 + 0x29, (byte)c.A0);
                    pm.WriteU8(c.A1 + 0x1d, (byte)c.A0);
                    pm.WriteU8(c.A1 + 0x11, (byte)c.A0);
                    pm.WriteU8(c.A1 + 0x5, (byte)c.A0);
                    c.V1 = c.V1 >> 0x1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 0x4;
                }
                pm.WriteU16(c.A1 + 0x2e, (ushort)c.V0);
                pm.WriteU16(c.A1 + 0x22, (ushort)c.V0);
                pm.WriteU16(c.A1 + 0x16, (ushort)c.V0);
                pm.WriteU16(c.A1 + 0xa, (ushort)c.V0);
                c.V0 = 0x1fcU;
                pm.WriteU16(c.A1 + 0x26, (ushort)c.V0);
                c.V0 = 0x11U;
                pm.WriteU16(c.A1 + 0x32, (ushort)c.V0);
                L00b58: ;
                c.A1 = pm.ReadU32(c.A1);
                if (c.A1 == 0x0U) {
                    break;
                }
                c.A2 = c.A2 + 0x1;
            }
            c.A2 = c.A2 + 0x1;
        }
        // Advances the step through L00a58.
        c.V0 = pm.ReadU16(c.S0 + 0x2c);
        c.V0 = c.V0 + 0x1;
        goto L00a58;
        L00b78: ;
        // Handler L00b78 zeroes (w/2)*h bytes of the buffer, or none when that product is not
        // positive. For example, w = 0x40 and h = 0x10 gives 512 bytes.
        c.V0 = pm.ReadU16(c.S0 + 0x80);
        c.V1 = pm.ReadU16(c.S0 + 0x82);
        c.V0 = c.V0 >> 0x1;
        long t8 = (long)(int)c.V0 * (int)c.V1;
        c.LO = (uint)t8;
        c.HI = (uint)((ulong)t8 >> 32);
        c.S2 = 0x80080000U;
        c.S2 = (uint)(c.S2 - 0x101cU);
        c.S1 = c.S2;
        c.A0 = pm.ReadU32(c.S0 + 0x7c);
        c.A2 = 0x0U;
        c.V0 = c.LO;
        if ((int)c.V0 <= 0x0U) {
            pm.WriteU16(c.SP + 0x28, (ushort)0x0);
        } else {
            pm.WriteU16(c.SP + 0x28, (ushort)0x0);
            while (true) {
                Interrupts.Poll(c, m);
                pm.WriteU8(c.S1, (byte)0x0);
                c.V0 = pm.ReadU16(c.S0 + 0x80);
                c.V1 = pm.ReadU16(c.S0 + 0x82);
                c.V0 = c.V0 >> 0x1;
                long t9 = (long)(int)c.V0 * (int)c.V1;
                c.LO = (uint)t9;
                c.HI = (uint)((ulong)t9 >> 32);
                c.A2 = c.A2 + 0x1;
                c.V0 = c.LO;
                c.V0 = (((int)c.A2 < (int)c.V0) ? 1U : 0U);
                if (c.V0 == 0x0U) {
                    break;
                }
                c.S1 = c.S1 + 0x1;
            }
            c.S1 = c.S1 + 0x1;
            c.S1 = c.S2;
        }
        // In the text, byte 0 ends drawing and byte 1 starts a new line. A new line resets the
        // cursor and sets the output to the buffer start plus w*8, which is 512 bytes in for w =
        // 0x40.
        c.S3 = 0x1U;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = pm.ReadU8(c.A0);
            if (c.V0 == 0x0U) {
                c.A1 = 0x0U;
                break;
            }
            c.A1 = 0x0U;
            if (c.V0 != c.S3) {
                c.A1 = c.SP + 0x28;
            } else {
                c.A1 = c.SP + 0x28;
                c.V0 = pm.ReadU16(c.S0 + 0x80);
                c.A0 = c.A0 + 0x1;
                pm.WriteU16(c.SP + 0x28, (ushort)0x0);
                c.V0 = c.V0 << 0x3;
                c.S1 = c.S2 + c.V0;
                continue;
            }
            // Any other byte is drawn by RNZ1_BlitChar with a line width of w/2 bytes.
            c.A3 = pm.ReadU16(c.S0 + 0x80);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 0x1;
            c.RA = 0x801b3f24U;
            RNZ1_BlitChar(c, m);
            c.A0 = c.V0;
        }
        // Passes the buffer to LoadTPage with 0x180, the width and the height in the stack
        // argument slots.
        c.A0 = c.S2;
        c.V0 = 0x180U;
        pm.WriteU32(c.SP + 0x10, c.V0);
        c.V0 = pm.ReadU16(c.S0 + 0x80);
        c.A2 = 0x0U;
        pm.WriteU32(c.SP + 0x14, c.V0);
        c.V0 = pm.ReadU16(c.S0 + 0x82);
        c.A3 = 0x0U;
        pm.WriteU32(c.SP + 0x18, c.V0);
        c.RA = 0x801b3f54U;
        SoTN_main.LoadTPage(c, m);
        goto L00a50;
        L00ad8: ;
        // Handler L00ad8 counts calls in +0x86 and works on the nodes after the head.
        c.V0 = pm.ReadU16(c.S0 + 0x86);
        c.V1 = pm.ReadU32(c.S0 + 0x64);
        c.V0 = c.V0 + 0x1;
        pm.WriteU16(c.S0 + 0x86, (ushort)c.V0);
        c.V0 = c.V1 << 0x1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 0x2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 0x2;
        c.At = 0x80080000U;
        c.At = c.At + c.V0;
        c.A1 = pm.ReadU32(c.At + 0x6fec);
        if (c.A1 == 0x0U) {
            c.A2 = 0x0U;
        } else {
            c.A2 = 0x0U;
            while (true) {
                Interrupts.Poll(c, m);
                if (c.A2 == 0x0U) {
                    // It computes d = ((h+8) * f) / 8, truncated toward zero by the +7 bias. For
                    // example, h = 0x10 gives 3 at f = 1 and 24 at f = 8. Node 1's lower edge
                    // becomes +0xa + d, the other nodes' upper edge becomes +0x22 - d, and a byte
                    // field drops by 0x10 per call.
                    c.V0 = pm.ReadU16(c.S0 + 0x82);
                    c.V1 = pm.ReadU16(c.S0 + 0x86);
                    c.V0 = c.V0 + 0x8;
                    long t10 = (long)(int)c.V0 * (int)c.V1;
                    c.LO = (uint)t10;
                    c.HI = (uint)((ulong)t10 >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0x0U) {
                        c.V0 = c.V0 + 0x7;
                    }
                    c.V0 = (uint)((int)c.V0 >> 0x3);
                    c.V1 = pm.ReadU16(c.A1 + 0xa);
                    c.A0 = pm.ReadU8(c.A1 + 0x12);
                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.A0 - 0x10;
                    pm.WriteU16(c.A1 + 0x2e, (ushort)c.V1);
                    pm.WriteU16(c.A1 + 0x22, (ushort)c.V1);
                    pm.WriteU8(c.A1 + 0x12, (byte)c.A0);
                    pm.WriteU8(c.A1 + 0x6, (byte)c.A0);
                } else {
                    c.V0 = pm.ReadU16(c.S0 + 0x82);
                    c.V1 = pm.ReadU16(c.S0 + 0x86);
                    c.V0 = c.V0 + 0x8;
                    long t11 = (long)(int)c.V0 * (int)c.V1;
                    c.LO = (uint)t11;
                    c.HI = (uint)((ulong)t11 >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0x0U) {
                        c.V0 = c.V0 + 0x7;
                    }
                    c.V0 = (uint)((int)c.V0 >> 0x3);
                    c.V1 = pm.ReadU16(c.A1 + 0x22);
                    c.A0 = pm.ReadU8(c.A1 + 0x29);
                    c.V1 = c.V1 - c.V0;
                    c.A0 = c.A0 - 0x10;
                    pm.WriteU16(c.A1 + 0x16, (ushort)c.V1);
                    pm.WriteU16(c.A1 + 0xa, (ushort)c.V1);
                    pm.WriteU8(c.A1 + 0x29, (byte)c.A0);
                    pm.WriteU8(c.A1 + 0x1d, (byte)c.A0);
                }
                c.A1 = pm.ReadU32(c.A1);
                if (c.A1 == 0x0U) {
                    break;
                }
                c.A2 = c.A2 + 0x1;
            }
            c.A2 = c.A2 + 0x1;
        }
        // On the 8th call, L00a50 clears +0x86 and advances the step.
        c.V1 = pm.ReadU16(c.S0 + 0x86);
        c.V0 = 0x8U;
        if (c.V1 != c.V0) {
            goto L00ed0;
        }
        L00a50: ;
        c.V0 = pm.ReadU16(c.S0 + 0x2c);
        pm.WriteU16(c.S0 + 0x86, (ushort)0x0);
        c.V0 = c.V0 + 0x1;
        L00a58: ;
        pm.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
        goto L00ed0;
        L00cf8: ;
        // Handler L00cf8 clears +0x32 of the head node, which is the pool base plus the index
        // times 0x34 plus 0x32. It destroys the record once +0x86 exceeds +0x30, which is the 97th
        // call with the default 0x60.
        c.V1 = pm.ReadU32(c.S0 + 0x64);
        c.V0 = c.V1 << 0x1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 0x2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 0x2;
        c.At = 0x80080000U;
        c.At = c.At + c.V0;
        pm.WriteU16(c.At + 0x701e, (ushort)0x0);
        c.V0 = pm.ReadU16(c.S0 + 0x86);
        c.V0 = c.V0 + 0x1;
        pm.WriteU16(c.S0 + 0x86, (ushort)c.V0);
        c.V1 = pm.ReadU16(c.S0 + 0x86);
        c.V0 = pm.ReadU16(c.S0 + 0x30);
        c.V0 = ((c.V0 < c.V1) ? 1U : 0U);
        if (c.V0 != 0x0U) {
            c.A0 = c.S0;
            c.RA = 0x801b40b8U;
            DestroyEntity_rnz1(c, m);
        }
        L00ed0: ;
        // Epilogue for the second family: reloads RA and four saved registers and pops the
        // 0x50-byte frame.
        c.RA = pm.ReadU32(c.SP + 0x48);
        c.S3 = pm.ReadU32(c.SP + 0x44);
        c.S2 = pm.ReadU32(c.SP + 0x40);
        c.S1 = pm.ReadU32(c.SP + 0x3c);
        c.S0 = pm.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x50;
    }
}
