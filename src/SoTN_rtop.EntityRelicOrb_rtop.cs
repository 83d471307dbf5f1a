/*
 * Runs one update of an entity whose state lives in emulated memory at the address passed in A0.
 * The halfword step at +0x2C picks a handler through a table of handler addresses. One group of
 * handlers, using S1 as the entity, claims a slot in a halfword table and a chain of 52-byte
 * drawing records, then floats the entity. Later steps of that group clear an image area, render
 * two strings into a buffer and upload it, reshape the first records over timed steps, and destroy
 * the entity; a shared tail spawns and fades small sparkle records. A second group, addressing its
 * entity through S0, builds a box around text whose size comes from two header bytes, renders the
 * text, opens the box over eight calls and destroys the entity once a counter passes the halfword
 * at +0x30. State carried between calls sits at fixed entity offsets: +0x64 for the first record
 * index, +0x7C, +0x80, +0x82 and +0x86 for timers and sizes, and +0x8C for the slot.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rtop {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityRelicOrb_rtop(CpuContext c, IMemory m) {
            // Every read and write goes through the PSMemory view of m; the cast throws if m is a
            // different IMemory implementation.
            PSMemory memory = (PSMemory)m;
            // Reserves a 0x50-byte frame. Slots 0x30-0x48 keep the saved registers and RA,
            // 0x10-0x18 carry extra LoadTPage arguments, and 0x20-0x28 hold a rectangle and a
            // counter that are passed by address.
            c.SP = c.SP - 0x50u;
            memory.WriteU32(c.SP + 0x34u, c.S1);
            // S1 keeps the entity address for the first group of handlers; its old value was saved
            // on the line above because it is overwritten here.
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 0x48u, c.RA);
            memory.WriteU32(c.SP + 0x44u, c.S5);
            memory.WriteU32(c.SP + 0x40u, c.S4);
            memory.WriteU32(c.SP + 0x3Cu, c.S3);
            memory.WriteU32(c.SP + 0x38u, c.S2);
            memory.WriteU32(c.SP + 0x30u, c.S0);
            // The low 15 bits of the halfword at +0x30 become S4, the index used for the flag byte
            // table and the 16-byte entry table; bit 15 is dropped.
            c.V0 = memory.ReadU16(c.S1 + 0x30u);
            c.V1 = memory.ReadU16(c.S1 + 0x2Cu);
            if (c.V1 == 0) {
                c.S4 = c.V0 & 0x7FFFu;
            } else {
                c.S4 = c.V0 & 0x7FFFu;
                // Steps 1 to 4 can be cut short. When the byte at +0x48 is nonzero, the step is
                // stored as 5 and re-read, so the lookup below uses 5. Step 0 is never redirected
                // this way.
                c.V0 = (uint)((c.V1 < 5u) ? 1u : 0u);
                if (c.V0 == 0) {
                    c.V0 = (uint)((c.V1 < 0xAu) ? 1u : 0u);
                    goto L_CheckStep;
                }
                c.V0 = (uint)((c.V1 < 0xAu) ? 1u : 0u);
                c.V0 = memory.ReadU8(c.S1 + 0x48u);
                if (c.V0 == 0) {
                    c.V0 = 5u;
                } else {
                    c.V0 = 5u;
                    memory.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
                    c.V1 = memory.ReadU16(c.S1 + 0x2Cu);
                }
            }
            // Steps of 10 or more skip the table and run only the common tail.
            c.V0 = (uint)((c.V1 < 0xAu) ? 1u : 0u);
        L_CheckStep:
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L_Common;
            }
            // Table entries are four bytes, so step n is read from 0x801A0000 + 4n - 0x2C4. For
            // step 3 that is 0x8019FD3C + 12 = 0x8019FD48.
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000u;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU32(c.At - 0x2C4u);
            uint rsw_var = c.V0;
            // The entry is compared against the known handler addresses in a binary split, and a
            // match jumps to the local label for that handler.
            if (rsw_var <= 0x801A8BC4u) {
                if (rsw_var <= 0x801A888Cu) {
                    if (rsw_var == 0x801A865Cu) {
                        goto L_Init;
                    }
                    if (rsw_var == 0x801A882Cu) {
                        goto L_Float;
                    }
                    if (rsw_var == 0x801A888Cu) {
                        goto L_Collected;
                    }
                } else {
                    if (rsw_var == 0x801A8A4Cu) {
                        goto L_LoadText;
                    }
                    if (rsw_var == 0x801A8B14u) {
                        goto L_Expand;
                    }
                    if (rsw_var == 0x801A8BC4u) {
                        goto L_Spread;
                    }
                }
            } else if (rsw_var <= 0x801A9218u) {
                if (rsw_var == 0x801A8D3Cu) {
                    goto L_Shrink;
                }
                if (rsw_var == 0x801A8E9Cu) {
                    goto L_Common;
                }
                if (rsw_var == 0x801A9218u) {
                    goto L_TextInit;
                }
            } else if (rsw_var <= 0x801A94D8u) {
                if (rsw_var == 0x801A92FCu) {
                    goto L_TextClear;
                }
                if (rsw_var == 0x801A94D8u) {
                    goto L_TextLoad;
                }
            } else {
                if (rsw_var == 0x801A95B0u) {
                    goto L_TextOpen;
                }
                if (rsw_var == 0x801A96B4u) {
                    goto L_TextWait;
                }
            }
            // An entry matching no local handler is run through the dispatcher, and the method
            // returns at once.
            Dispatcher.Call(c, m, c.V0);
            return;
        L_Init:
            c.V0 = c.S4 & 0xFFFFu;
            c.At = 0x80090000u;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU8(c.At + 0x7964u);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 != 0) {
                goto L_Destroy;
            }
            // InitializeEntity receives 0x80180554 in A0. S0 is cleared first because it becomes
            // the slot index for the search below.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x554u;
            c.S0 = 0u;
            c.RA = 0x801A868Cu;
            InitializeEntity_rtop(c, m);
            // S5 points at a table of halfwords, one per slot. A zero entry is free, and a claimed
            // entry holds 0x10.
            c.S5 = 0x801B0000u;
            c.S5 = c.S5 + 0x10DCu;
            c.V0 = c.S0 << 16;
            while (true) {
                Interrupts.Poll(c, m);
                // The index sits in the upper half of V0, so the arithmetic shift by 15 gives the
                // sign-extended index times two, which is the halfword's byte offset. Index 5
                // gives 10.
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = memory.ReadU16(c.V0);
                // A zero entry ends the search with S0 on the free slot.
                if (c.V0 == 0) {
                    c.V0 = c.S0 + 1u;
                    goto L_SlotSearchDone;
                }
                c.V0 = c.S0 + 1u;
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // Only indices 0 to 30 are checked. When all are taken, S0 ends at 31 and the
                // check below fails.
                c.V0 = (uint)(((int)(c.V0) < 0x1F) ? 1u : 0u);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = c.S0 << 16;
            }
            c.V0 = c.S0 << 16;
        L_SlotSearchDone:
            c.V0 = c.S0 << 16;
            // S3 holds the sign-extended slot index for the bounds check and the table write
            // below.
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)(c.S3) < 0x1F) ? 1u : 0u);
            if (c.V0 == 0) {
                c.A0 = 4u;
            } else {
                c.A0 = 4u;
                c.V0 = 0x80040000u;
                // Calls the function whose address is stored at 0x80040000 - 14408 with A0 = 4 and
                // A1 = 7. Its result, sign-extended from 16 bits, is kept in S2 as the first
                // drawing-record index; -1 means nothing was allocated.
                c.V0 = memory.ReadU32(c.V0 - 14408u);
                c.A1 = 7u;
                c.RA = 0x801A86F0u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S2 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.S2 != c.V0) {
                    c.V1 = 0x800000u;
                    goto L_SlotAllocated;
                }
                c.V1 = 0x800000u;
            }
            // Reached with no free slot or an allocator result of -1. The step is written back as
            // 0, so set-up is tried again on a later call.
            memory.WriteU16(c.S1 + 0x2Cu, (ushort)0);
            goto L_Return;
        L_SlotAllocated:
            c.V0 = memory.ReadU32(c.S1 + 0x34u);
            memory.WriteU32(c.S1 + 0x64u, c.S2);
            memory.WriteU16(c.S1 + 0x8Cu, (ushort)c.S0);
            c.V0 = c.V0 | c.V1;
            memory.WriteU32(c.S1 + 0x34u, c.V0);
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S5;
            // Claims the slot by writing 0x10 to its table entry; the float step keeps rewriting
            // the same value.
            c.V1 = 0x10u;
            memory.WriteU16(c.V0, (ushort)c.V1);
            c.V1 = 0x80040000u;
            // The 16-byte entry for S4, in the table whose address is at 0x80040000 - 14256,
            // supplies its halfwords at +8 and +10 as A0 and A1. A2 carries the slot, and the call
            // goes through the address stored at 0x80040000 - 14292. For S4 = 3 the entry starts
            // 0x30 bytes into that table.
            c.V1 = memory.ReadU32(c.V1 - 14256u);
            c.V0 = c.S4 << 4;
            c.V0 = c.V0 + c.V1;
            c.A0 = memory.ReadU16(c.V0 + 8u);
            c.A1 = memory.ReadU16(c.V0 + 10u);
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 14292u);
            c.A2 = c.S3;
            c.RA = 0x801A875Cu;
            Dispatcher.Call(c, m, c.V0);
            // Records are 52 bytes apart from 0x80086FEC. The steps compute (2n + n) * 4 = 12n,
            // then 12n + n = 13n, then 13n * 4 = 52n. Record 2 therefore starts at 0x80086FEC +
            // 104 = 0x80087054.
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A2 = c.V0 + c.V1;
            if (c.A2 == 0) {
                c.A3 = 0u;
            } else {
                c.A3 = 0u;
                c.T3 = 8u;
                c.T2 = 0x1Au;
                // The slot number picks a 16-unit cell for the first record. Bits 0-2 give (S0 &
                // 7) << 4 and bits 3-4 give (S0 & 0x18) << 1. Slot 9 yields the bytes 0x11/0x1F
                // and 0x91/0x9F, and +0xE gets 9 + 0x1D0.
                c.T1 = c.S0 + 0x1D0u;
                c.V1 = c.S0;
                c.V0 = c.V1 & 0x7u;
                c.V0 = c.V0 << 4;
                c.T0 = c.V0 | 0x1u;
                c.A1 = c.V0 | 0xFu;
                c.V1 = c.V1 & 0x18u;
                c.V1 = c.V1 << 1;
                c.A0 = c.V1 | 0x81u;
                c.V1 = c.V1 | 0x8Fu;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Only the first record gets these fields and +0x32 = 6. Every later record
                    // gets +0x32 = 8, the value the sparkle code treats as a free record.
                    if (c.A3 == 0) {
                        c.V0 = 6u;
                    } else {
                        c.V0 = 6u;
                        memory.WriteU16(c.A2 + 0x32u, (ushort)c.T3);
                        goto L_InitPrimNext;
                    }
                    memory.WriteU16(c.A2 + 0x1Au, (ushort)c.T2);
                    memory.WriteU16(c.A2 + 0xEu, (ushort)c.T1);
                    memory.WriteU8(c.A2 + 0x24u, (byte)c.T0);
                    memory.WriteU8(c.A2 + 0xCu, (byte)c.T0);
                    memory.WriteU8(c.A2 + 0x30u, (byte)c.A1);
                    memory.WriteU8(c.A2 + 0x18u, (byte)c.A1);
                    memory.WriteU8(c.A2 + 0x19u, (byte)c.A0);
                    memory.WriteU8(c.A2 + 0xDu, (byte)c.A0);
                    memory.WriteU8(c.A2 + 0x31u, (byte)c.V1);
                    memory.WriteU8(c.A2 + 0x25u, (byte)c.V1);
                    memory.WriteU16(c.A2 + 0x32u, (ushort)c.V0);
                L_InitPrimNext:
                    c.V0 = 0x7Eu;
                    // Every record in the chain gets 0x7E at +0x26. The walk follows the link word
                    // at +0 of each record until it reads 0.
                    memory.WriteU16(c.A2 + 0x26u, (ushort)c.V0);
                    c.A2 = memory.ReadU32(c.A2);
                    if (c.A2 == 0) {
                        break;
                    }
                    c.A3 = c.A3 + 1u;
                }
                c.A3 = c.A3 + 1u;
            }
            // Starting motion values are halfword +0x4 = 0x8000, word +0xC = 0x4000, counter +0x90
            // = 0x40 and per-call delta +0x94 = -0x200. The float step adds the delta to +0xC.
            c.V0 = 0xFFFF8000u;
            memory.WriteU16(c.S1 + 0x4u, (ushort)c.V0);
            c.V0 = 0x4000u;
            memory.WriteU32(c.S1 + 0xCu, c.V0);
            c.V0 = 0x40u;
            memory.WriteU16(c.S1 + 0x90u, (ushort)c.V0);
            c.V0 = 0xFFFFFE00u;
            memory.WriteU32(c.S1 + 0x94u, c.V0);
            goto L_Common;
        // Each call adds the delta at +0x94 to +0xC and counts +0x90 down. At 0 the counter
        // returns to 0x40 and the delta flips sign. From set-up, 64 calls add -0x200 each, -0x8000
        // in total, before the delta becomes +0x200.
        L_Float:
            c.V0 = memory.ReadU32(c.S1 + 0xCu);
            c.V1 = memory.ReadU16(c.S1 + 0x90u);
            c.A0 = memory.ReadU32(c.S1 + 0x94u);
            c.V1 = c.V1 - 1u;
            c.V0 = c.V0 + c.A0;
            memory.WriteU16(c.S1 + 0x90u, (ushort)c.V1);
            c.V1 = c.V1 & 0xFFFFu;
            if (c.V1 != 0) {
                memory.WriteU32(c.S1 + 0xCu, c.V0);
            } else {
                memory.WriteU32(c.S1 + 0xCu, c.V0);
                c.V0 = memory.ReadU32(c.S1 + 0x94u);
                c.V1 = 0x40u;
                memory.WriteU16(c.S1 + 0x90u, (ushort)c.V1);
                c.V0 = 0u - c.V0;
                memory.WriteU32(c.S1 + 0x94u, c.V0);
            }
            // MoveEntity runs after the update. The slot entry is then rewritten as 0x10 through
            // the sign-extended slot at +0x8C.
            c.RA = 0x801A886Cu;
            MoveEntity_rtop(c, m);
            c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x8Cu);
            c.V1 = 0x10u;
            c.V0 = c.V0 << 1;
            c.At = 0x801B0000u;
            c.At = c.At + c.V0;
            memory.WriteU16(c.At + 0x10DCu, (ushort)c.V1);
            goto L_Common;
        L_Collected:
            c.S0 = c.S4 & 0xFFFFu;
            c.A0 = c.S0;
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 14264u);
            c.A1 = 0x2000u;
            c.RA = 0x801A88A8u;
            Dispatcher.Call(c, m, c.V0);
            // Both branches reach the clear below with A0 pointing at the rectangle at SP+0x20 and
            // A1 = 0.
            c.V0 = (uint)((c.S0 < 0x16u) ? 1u : 0u);
            if (c.V0 != 0) {
                c.A0 = c.SP + 0x20u;
            } else {
                c.A0 = c.SP + 0x20u;
                c.V0 = (uint)((c.S0 < 0x14u) ? 1u : 0u);
                if (c.V0 == 0) {
                    c.A1 = 0u;
                    goto L_ClearImage;
                }
                c.A1 = 0u;
                c.At = 0x80090000u;
                c.At = c.At + c.S0;
                c.V0 = memory.ReadU8(c.At + 0x7964u);
                c.V0 = c.V0 ^ 0x2u;
                c.At = 0x80090000u;
                c.At = c.At + c.S0;
                memory.WriteU8(c.At + 0x7964u, (byte)c.V0);
            }
            c.A1 = 0u;
        L_ClearImage:
            c.A2 = 0u;
            c.A3 = 0u;
            // Sets bit 0x10000 in the flag word at +0x34 before the clear.
            c.V0 = memory.ReadU32(c.S1 + 0x34u);
            c.V1 = 0x10000u;
            c.V0 = c.V0 | c.V1;
            memory.WriteU32(c.S1 + 0x34u, c.V0);
            // The rectangle halfwords at SP+0x20 to SP+0x26 are 0, 0x100, 0x40 and 0x10.
            // ClearImage gets their address in A0 and zeros in A1-A3.
            c.V0 = 0x100u;
            memory.WriteU16(c.SP + 0x22u, (ushort)c.V0);
            c.V0 = 0x40u;
            memory.WriteU16(c.SP + 0x24u, (ushort)c.V0);
            c.V0 = 0x10u;
            memory.WriteU16(c.SP + 0x20u, (ushort)0);
            memory.WriteU16(c.SP + 0x26u, (ushort)c.V0);
            c.RA = 0x801A891Cu;
            SoTN_main.ClearImage(c, m);
            // Rebuilds the first three records from +0x64, with A3 counting 0 to 2. A0 = 0x80 and
            // A1 = 0xA7 serve as every coordinate pair of records 1 and 2.
            c.A3 = 0u;
            c.T0 = 0x10u;
            c.A0 = 0x80u;
            c.V1 = memory.ReadU32(c.S1 + 0x64u);
            c.A1 = 0xA7u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A2 = c.V0 + c.V1;
            do {
                Interrupts.Poll(c, m);
                // Record 0 gets byte +7 = 6, a set of fixed halfwords and bytes, and +0x32 = 8,
                // which is written at L_SetDrawMode.
                if (c.A3 != 0) {
                    c.V0 = 3u;
                } else {
                    c.V0 = 3u;
                    c.V0 = 6u;
                    memory.WriteU8(c.A2 + 0x7u, (byte)c.V0);
                    c.V0 = 0xA0u;
                    memory.WriteU16(c.A2 + 0xAu, (ushort)c.V0);
                    c.V0 = 0xF0u;
                    memory.WriteU8(c.A2 + 0x18u, (byte)c.V0);
                    c.V0 = 0x1A1u;
                    memory.WriteU16(c.A2 + 0xEu, (ushort)c.V0);
                    c.V0 = 0x1FEu;
                    memory.WriteU16(c.A2 + 0x26u, (ushort)c.V0);
                    c.V0 = 8u;
                    memory.WriteU16(c.A2 + 0x1Au, (ushort)c.T0);
                    memory.WriteU16(c.A2 + 0x8u, (ushort)c.T0);
                    memory.WriteU8(c.A2 + 0xCu, (byte)0);
                    memory.WriteU8(c.A2 + 0xDu, (byte)0);
                    memory.WriteU8(c.A2 + 0x19u, (byte)c.T0);
                    goto L_SetDrawMode;
                }
                // Records 1 and 2 get byte +7 = 3 and all four halfword pairs (+8/+A, +14/+16,
                // +20/+22, +2C/+2E) set to (0x80, 0xA7). Each therefore starts collapsed onto one
                // point, and the bytes at +4-6, +10-12, +1C-1E and +28-2A are cleared.
                memory.WriteU8(c.A2 + 0x7u, (byte)c.V0);
                c.V0 = 1u;
                memory.WriteU16(c.A2 + 0x2Cu, (ushort)c.A0);
                memory.WriteU16(c.A2 + 0x20u, (ushort)c.A0);
                memory.WriteU16(c.A2 + 0x14u, (ushort)c.A0);
                memory.WriteU16(c.A2 + 0x8u, (ushort)c.A0);
                memory.WriteU16(c.A2 + 0x2Eu, (ushort)c.A1);
                memory.WriteU16(c.A2 + 0x22u, (ushort)c.A1);
                memory.WriteU16(c.A2 + 0x16u, (ushort)c.A1);
                memory.WriteU16(c.A2 + 0xAu, (ushort)c.A1);
                memory.WriteU8(c.A2 + 0x28u, (byte)0);
                memory.WriteU8(c.A2 + 0x1Cu, (byte)0);
                memory.WriteU8(c.A2 + 0x10u, (byte)0);
                memory.WriteU8(c.A2 + 0x4u, (byte)0);
                memory.WriteU8(c.A2 + 0x29u, (byte)0);
                memory.WriteU8(c.A2 + 0x1Du, (byte)0);
                memory.WriteU8(c.A2 + 0x11u, (byte)0);
                memory.WriteU8(c.A2 + 0x5u, (byte)0);
                memory.WriteU8(c.A2 + 0x2Au, (byte)0);
                memory.WriteU8(c.A2 + 0x1Eu, (byte)0);
                memory.WriteU8(c.A2 + 0x12u, (byte)0);
                // Record 1 then gets 0x80 in the third byte of each group (+6, +12, +1E, +2A);
                // record 2 gets it in the second byte (+5, +11, +1D, +29).
                if (c.A3 != c.V0) {
                    memory.WriteU8(c.A2 + 0x6u, (byte)0);
                } else {
                    memory.WriteU8(c.A2 + 0x6u, (byte)0);
                    memory.WriteU8(c.A2 + 0x2Au, (byte)c.A0);
                    memory.WriteU8(c.A2 + 0x1Eu, (byte)c.A0);
                    memory.WriteU8(c.A2 + 0x12u, (byte)c.A0);
                    memory.WriteU8(c.A2 + 0x6u, (byte)c.A0);
                    goto L_SetBlend;
                }
                memory.WriteU8(c.A2 + 0x29u, (byte)c.A0);
                memory.WriteU8(c.A2 + 0x1Du, (byte)c.A0);
                memory.WriteU8(c.A2 + 0x11u, (byte)c.A0);
                memory.WriteU8(c.A2 + 0x5u, (byte)c.A0);
            L_SetBlend:
                c.V0 = 0x1FDu;
                memory.WriteU16(c.A2 + 0x26u, (ushort)c.V0);
                c.V0 = 0x11u;
            L_SetDrawMode:
                memory.WriteU16(c.A2 + 0x32u, (ushort)c.V0);
                c.A2 = memory.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)(((int)(c.A3) < 3) ? 1u : 0u);
            } while (c.V0 != 0);
            // The step advances by one once all three records are set.
            c.V0 = memory.ReadU16(c.S1 + 0x2Cu);
            c.V0 = c.V0 + 1u;
            goto L_StoreStep;
        L_LoadText:
            c.S0 = 0u;
            c.S3 = 0x80080000u;
            c.S3 = c.S3 - 0x101Cu;
            c.V0 = c.S3;
            c.A0 = 0x80180000u;
            // A0 starts at the string address stored at 0x80181224. The halfword at SP+0x28 is a
            // counter that the helper updates through its address.
            c.A0 = memory.ReadU32(c.A0 + 0x1224u);
            c.A3 = 0xBFFu;
            memory.WriteU16(c.SP + 0x28u, (ushort)0);
            while (true) {
                Interrupts.Poll(c, m);
                memory.WriteU8(c.V0, (byte)0);
                c.A3 = c.A3 - 1u;
                if ((int)c.A3 < 0) {
                    break;
                }
                c.V0 = c.V0 + 1u;
            }
            c.V0 = c.V0 + 1u;
            memory.WriteU16(c.SP + 0x28u, (ushort)0);
            c.S2 = c.S4 << 4;
            while (true) {
                Interrupts.Poll(c, m);
                // Each nonzero text byte goes to the helper at 0x801A8328 with A1 = SP+0x28, A2 =
                // buffer start and A3 = 0xC0, and the helper's V0 becomes the next text address.
                // The same buffer start and counter serve both strings, so the counter carries
                // across them.
                c.V0 = memory.ReadU8(c.A0);
                if (c.V0 != 0) {
                    c.A1 = c.SP + 0x28u;
                } else {
                    c.A1 = c.SP + 0x28u;
                    // The first zero byte switches to the string whose address is the first word
                    // of the 16-byte entry for S4. A zero byte with S0 already 1 ends the loop, so
                    // exactly two strings are rendered.
                    if (c.S0 != 0) {
                        c.S0 = 1u;
                        break;
                    }
                    c.S0 = 1u;
                    c.V0 = 0x80040000u;
                    c.V0 = memory.ReadU32(c.V0 - 14256u);
                    c.V0 = c.S2 + c.V0;
                    c.A0 = memory.ReadU32(c.V0);
                    continue;
                }
                c.A2 = c.S3;
                c.A3 = 0xC0u;
                c.RA = 0x801A8AC4u;
                Dispatcher.Call(c, m, 0x801A8328u);
                c.A0 = c.V0;
            }
            // LoadTPage gets the buffer in A0, zeros in A1-A3, and stack arguments 0x100, 0x180
            // and 0x10. Note that 0xC0 times 0x10 equals the 0xC00 bytes cleared above.
            c.A0 = c.S3;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            c.V0 = 0x100u;
            memory.WriteU32(c.SP + 0x10u, c.V0);
            c.V0 = 0x180u;
            memory.WriteU32(c.SP + 0x14u, c.V0);
            c.V0 = 0x10u;
            memory.WriteU32(c.SP + 0x18u, c.V0);
            c.RA = 0x801A8AF8u;
            SoTN_main.LoadTPage(c, m);
            // The final counter value is stored at +0x7E for the shrink step, the timer +0x7C is
            // reset and the step advances.
            c.V0 = memory.ReadU16(c.S1 + 0x2Cu);
            memory.WriteU16(c.S1 + 0x7Cu, (ushort)0);
            c.V1 = memory.ReadU16(c.SP + 0x28u);
            c.V0 = c.V0 + 1u;
            memory.WriteU16(c.S1 + 0x7Eu, (ushort)c.V1);
            memory.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
            goto L_Common;
        L_Expand:
            c.V1 = memory.ReadU32(c.S1 + 0x64u);
            c.A3 = 0u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            c.A2 = memory.ReadU32(c.At + 0x6FECu);
            do {
                Interrupts.Poll(c, m);
                // Per call, the second record's +0x16 drops by 4, +0x2E rises by 2, +0x20 drops by
                // 3 and +0x2C rises by 3. The third record's +0x16 drops by 2, +0x2E rises by 4,
                // +0x8 drops by 3 and +0x14 rises by 3. Over the eight calls before the step
                // advances, each 4-unit move totals 32.
                if (c.A3 == 0) {
                    c.A0 = memory.ReadU16(c.A2 + 0x16u);
                    c.A1 = memory.ReadU16(c.A2 + 0x2Eu);
                    c.V0 = memory.ReadU16(c.A2 + 0x20u);
                    c.V1 = memory.ReadU16(c.A2 + 0x2Cu);
                    c.A0 = c.A0 - 4u;
                    c.A1 = c.A1 + 2u;
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                    memory.WriteU16(c.A2 + 0x20u, (ushort)c.V0);
                    memory.WriteU16(c.A2 + 0x2Cu, (ushort)c.V1);
                } else {
                    c.A0 = memory.ReadU16(c.A2 + 0x16u);
                    c.A1 = memory.ReadU16(c.A2 + 0x2Eu);
                    c.V0 = memory.ReadU16(c.A2 + 0x8u);
                    c.V1 = memory.ReadU16(c.A2 + 0x14u);
                    c.A0 = c.A0 - 2u;
                    c.A1 = c.A1 + 4u;
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                    memory.WriteU16(c.A2 + 0x8u, (ushort)c.V0);
                    memory.WriteU16(c.A2 + 0x14u, (ushort)c.V1);
                }
                // +0xA and +0x22 copy +0x16 and +0x2E, so the paired fields stay equal.
                memory.WriteU16(c.A2 + 0x16u, (ushort)c.A0);
                memory.WriteU16(c.A2 + 0xAu, (ushort)c.A0);
                memory.WriteU16(c.A2 + 0x2Eu, (ushort)c.A1);
                memory.WriteU16(c.A2 + 0x22u, (ushort)c.A1);
                c.A2 = memory.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)(((int)(c.A3) < 2) ? 1u : 0u);
            } while (c.V0 != 0);
            goto L_AdvanceTimer;
        L_Spread:
            c.A3 = 0u;
            c.A2 = 0x92490000u;
            c.A1 = memory.ReadU16(c.S1 + 0x7Cu);
            c.A2 = c.A2 | 0x2493u;
            c.V0 = c.A1 + 1u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            // Computes A0 = 120t / 7. The value 15t << 3 is multiplied by 0x92492493; the high
            // word plus A0, shifted right by 2 and corrected by the sign bit, is the signed
            // quotient. For t = 3 this gives 51, and for t = 7 it gives 120.
            c.A0 = c.A1 << 4;
            c.A0 = c.A0 - c.A1;
            c.A0 = c.A0 << 3;
            long rsw_var2 = ((long)((int)(c.A0)) * (long)((int)(c.A2)));
            c.LO = (uint)rsw_var2;
            c.HI = (uint)(rsw_var2 >> 32);
            c.V0 = 0x80u;
            c.T1 = c.V0 - c.V1;
            c.T0 = c.V1 + 0x80u;
            c.V1 = memory.ReadU32(c.S1 + 0x64u);
            c.A1 = c.A1 << 1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            c.A2 = memory.ReadU32(c.At + 0x6FECu);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.A0 = (uint)((int)c.A0 >> 31);
            c.A0 = c.V0 - c.A0;
            // Starts at the second record and runs A3 from 0 to 2, so three records are updated.
            // A3 = 0 puts 0x68 + A0 and 0x98 - A0 in +0x20/+0x2C and T1/T0 in +0x14/+0x8; later
            // records swap which fields get which pair. At t = 7, 0x68 + 120 = 0xE0 = T0 and 0x98
            // - 120 = 0x20 = T1.
            do {
                Interrupts.Poll(c, m);
                if (c.A3 != 0) {
                    c.V0 = c.A0 + 0x68u;
                } else {
                    c.V0 = c.A0 + 0x68u;
                    memory.WriteU16(c.A2 + 0x20u, (ushort)c.V0);
                    c.V0 = 0x98u;
                    c.V0 = c.V0 - c.A0;
                    memory.WriteU16(c.A2 + 0x14u, (ushort)c.T1);
                    memory.WriteU16(c.A2 + 0x8u, (ushort)c.T0);
                    memory.WriteU16(c.A2 + 0x2Cu, (ushort)c.V0);
                    c.At = 0x80180000u;
                    c.At = c.At + c.A1;
                    c.V0 = memory.ReadU16(c.At + 0x1238u);
                    c.V0 = c.V0 + 0xA7u;
                    memory.WriteU16(c.A2 + 0x16u, (ushort)c.V0);
                    memory.WriteU16(c.A2 + 0xAu, (ushort)c.V0);
                    // The byte pair +0x2A/+0x1E (+0x11/+0x5 for later records) drops by 0x10 per
                    // call from its current value.
                    c.V0 = memory.ReadU8(c.A2 + 0x2Au);
                    c.At = 0x80180000u;
                    c.At = c.At + c.A1;
                    c.V1 = memory.ReadU16(c.At + 0x1228u);
                    c.V0 = c.V0 - 0x10u;
                    c.V1 = c.V1 + 0xA7u;
                    memory.WriteU8(c.A2 + 0x2Au, (byte)c.V0);
                    memory.WriteU8(c.A2 + 0x1Eu, (byte)c.V0);
                    goto L_SpreadNext;
                }
                memory.WriteU16(c.A2 + 0x8u, (ushort)c.V0);
                c.V0 = 0x98u;
                c.V0 = c.V0 - c.A0;
                memory.WriteU16(c.A2 + 0x14u, (ushort)c.V0);
                memory.WriteU16(c.A2 + 0x2Cu, (ushort)c.T1);
                memory.WriteU16(c.A2 + 0x20u, (ushort)c.T0);
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                c.V0 = memory.ReadU16(c.At + 0x1248u);
                c.V0 = c.V0 + 0xA7u;
                memory.WriteU16(c.A2 + 0x16u, (ushort)c.V0);
                memory.WriteU16(c.A2 + 0xAu, (ushort)c.V0);
                c.V0 = memory.ReadU8(c.A2 + 0x11u);
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                c.V1 = memory.ReadU16(c.At + 0x1258u);
                c.V0 = c.V0 - 0x10u;
                c.V1 = c.V1 + 0xA7u;
                memory.WriteU8(c.A2 + 0x11u, (byte)c.V0);
                memory.WriteU8(c.A2 + 0x5u, (byte)c.V0);
            L_SpreadNext:
                memory.WriteU16(c.A2 + 0x2Eu, (ushort)c.V1);
                memory.WriteU16(c.A2 + 0x22u, (ushort)c.V1);
                c.A2 = memory.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)(((int)(c.A3) < 3) ? 1u : 0u);
            } while (c.V0 != 0);
        // Shared by the expand and spread steps. +0x7C counts calls, and on reaching 8 it resets
        // and the step advances, so each of those steps lasts eight calls.
        L_AdvanceTimer:
            c.V0 = memory.ReadU16(c.S1 + 0x7Cu);
            c.V1 = 8u;
            c.V0 = c.V0 + 1u;
            memory.WriteU16(c.S1 + 0x7Cu, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFFu;
            if (c.V0 != c.V1) {
                goto L_Common;
            }
            c.V0 = memory.ReadU16(c.S1 + 0x2Cu);
            memory.WriteU16(c.S1 + 0x7Cu, (ushort)0);
            c.V0 = c.V0 + 1u;
        // The collect step also arrives here, carrying its own step + 1 in V0.
        L_StoreStep:
            memory.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
            goto L_Common;
        L_Shrink:
            c.V1 = memory.ReadU32(c.S1 + 0x64u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A2 = c.V0 + c.V1;
            c.V1 = memory.ReadU16(c.S1 + 0x7Eu);
            c.V0 = 0x80u;
            memory.WriteU16(c.A2 + 0x32u, (ushort)0);
            c.V0 = c.V0 - c.V1;
            memory.WriteU16(c.A2 + 0x8u, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S1 + 0x7Cu);
            c.V0 = c.V0 + 1u;
            memory.WriteU16(c.S1 + 0x7Cu, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S1 + 0x7Cu);
            c.V0 = (uint)((c.V0 < 0x61u) ? 1u : 0u);
            if (c.V0 != 0) {
                goto L_Common;
            }
        L_Destroy:
            c.A0 = c.S1;
            c.RA = 0x801A8DA4u;
            DestroyEntity_rtop(c, m);
            goto L_Return;
        L_Sparkle:
            Interrupts.Poll(c, m);
            c.V0 = 0x1Au;
            memory.WriteU16(c.A2 + 0x1Au, (ushort)c.V0);
            c.V0 = 0x1B1u;
            memory.WriteU16(c.A2 + 0xEu, (ushort)c.V0);
            c.V0 = 0x10u;
            memory.WriteU8(c.A2 + 0x30u, (byte)c.V0);
            memory.WriteU8(c.A2 + 0x18u, (byte)c.V0);
            c.V0 = 0x50u;
            memory.WriteU8(c.A2 + 0x19u, (byte)c.V0);
            memory.WriteU8(c.A2 + 0xDu, (byte)c.V0);
            c.V0 = 0x60u;
            memory.WriteU8(c.A2 + 0x24u, (byte)0);
            memory.WriteU8(c.A2 + 0xCu, (byte)0);
            memory.WriteU8(c.A2 + 0x31u, (byte)c.V0);
            memory.WriteU8(c.A2 + 0x25u, (byte)c.V0);
            // Bits 0-2 of the spawn counter +0x82 choose one of eight offset pairs. The halfword
            // table at 0x80181268 is added to +0x2 and the one at 0x80181278 to +0x6. A counter of
            // 10 uses entry 2 of each.
            c.V1 = memory.ReadU16(c.S1 + 0x82u);
            c.S0 = memory.ReadU16(c.S1 + 0x2u);
            c.V1 = c.V1 & 0x7u;
            c.V1 = c.V1 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = memory.ReadU16(c.At + 0x1268u);
            c.V0 = c.S0 + c.V0;
            c.A0 = c.V0 - 0x6u;
            c.V0 = c.V0 + 0x6u;
            memory.WriteU16(c.A2 + 0x20u, (ushort)c.A0);
            memory.WriteU16(c.A2 + 0x8u, (ushort)c.A0);
            memory.WriteU16(c.A2 + 0x2Cu, (ushort)c.V0);
            memory.WriteU16(c.A2 + 0x14u, (ushort)c.V0);
            c.S0 = memory.ReadU16(c.S1 + 0x6u);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V1 = memory.ReadU16(c.At + 0x1278u);
            c.V0 = 0x80u;
            memory.WriteU8(c.A2 + 0x28u, (byte)c.V0);
            memory.WriteU8(c.A2 + 0x1Cu, (byte)c.V0);
            memory.WriteU8(c.A2 + 0x10u, (byte)c.V0);
            memory.WriteU8(c.A2 + 0x4u, (byte)c.V0);
            memory.WriteU8(c.A2 + 0x29u, (byte)c.V0);
            memory.WriteU8(c.A2 + 0x1Du, (byte)c.V0);
            memory.WriteU8(c.A2 + 0x11u, (byte)c.V0);
            memory.WriteU8(c.A2 + 0x5u, (byte)c.V0);
            memory.WriteU8(c.A2 + 0x2Au, (byte)c.V0);
            memory.WriteU8(c.A2 + 0x1Eu, (byte)c.V0);
            c.V1 = c.S0 + c.V1;
            c.A0 = c.V1 - 0x6u;
            c.V1 = c.V1 + 0x6u;
            memory.WriteU16(c.A2 + 0x16u, (ushort)c.A0);
            memory.WriteU16(c.A2 + 0xAu, (ushort)c.A0);
            memory.WriteU16(c.A2 + 0x2Eu, (ushort)c.V1);
            memory.WriteU16(c.A2 + 0x22u, (ushort)c.V1);
            memory.WriteU8(c.A2 + 0x12u, (byte)c.V0);
            memory.WriteU8(c.A2 + 0x6u, (byte)c.V0);
            // Byte +0x13 restarts at 0 as the record's age, and +0x32 = 0x37 marks the record
            // active for the fade loop.
            c.V0 = 0x7Fu;
            memory.WriteU16(c.A2 + 0x26u, (ushort)c.V0);
            c.V0 = 0x37u;
            memory.WriteU8(c.A2 + 0x13u, (byte)0);
            memory.WriteU16(c.A2 + 0x32u, (ushort)c.V0);
            goto L_ResetSparkleTimer;
        L_Common:
            c.V0 = memory.ReadU16(c.S1 + 0x2Cu);
            c.V0 = (uint)((c.V0 < 2u) ? 1u : 0u);
            if (c.V0 == 0) {
                goto L_AnimateSparkles;
            }
            c.A1 = 0x80040000u;
            c.A1 = memory.ReadU16(c.A1 - 13928u);
            c.A0 = c.S1;
            c.RA = 0x801A8EC0u;
            Dispatcher.Call(c, m, 0x801A7C9Cu);
            // Three link reads from the first record's address skip records 0 to 2, so sparkles
            // use only the records after them.
            c.V0 = memory.ReadU32(c.S1 + 0x64u);
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6FECu;
            c.A2 = c.V1 + c.V0;
            do {
                Interrupts.Poll(c, m);
                c.A2 = memory.ReadU32(c.A2);
                c.A3 = c.A3 - 1u;
            } while ((int)c.A3 >= 0);
            // +0x80 is a countdown that is decremented while nonzero. At zero, up to four records
            // are checked for +0x32 == 8, and the first match is filled. In both cases the
            // countdown is then set to 4 and +0x82 incremented, so a spawn attempt comes every
            // fifth call: 4, 3, 2, 1, 0, then spawn.
            c.V0 = memory.ReadU16(c.S1 + 0x80u);
            if (c.V0 != 0) {
                c.A3 = 0u;
                goto L_SparkleCountdown;
            }
            c.A3 = 0u;
            c.V1 = 8u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = memory.ReadU16(c.A2 + 0x32u);
                if (c.V0 == c.V1) {
                    c.A3 = c.A3 + 1u;
                    goto L_Sparkle;
                }
                c.A3 = c.A3 + 1u;
                c.A2 = memory.ReadU32(c.A2);
                c.V0 = (uint)(((int)(c.A3) < 4) ? 1u : 0u);
            } while (c.V0 != 0);
        L_ResetSparkleTimer:
            c.V0 = memory.ReadU16(c.S1 + 0x82u);
            c.V1 = 4u;
            memory.WriteU16(c.S1 + 0x80u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            memory.WriteU16(c.S1 + 0x82u, (ushort)c.V0);
            goto L_AnimateSparkles;
        L_SparkleCountdown:
            c.V0 = memory.ReadU16(c.S1 + 0x80u);
            c.V0 = c.V0 - 1u;
            memory.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
        L_AnimateSparkles:
            c.V0 = memory.ReadU32(c.S1 + 0x64u);
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6FECu;
            c.A2 = c.V1 + c.V0;
            do {
                Interrupts.Poll(c, m);
                c.A2 = memory.ReadU32(c.A2);
                c.A3 = c.A3 - 1u;
            } while ((int)c.A3 >= 0);
            if (c.A2 == 0) {
                c.A3 = 8u;
            } else {
                c.A3 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = memory.ReadU16(c.A2 + 0x32u);
                    if (c.V0 != c.A3) {
                        c.V0 = memory.ReadU8(c.A2 + 0x13u);
                        c.V0 = c.V0 & 0x3u;
                        // On three of every four ages (age & 3 nonzero), +0x16 and +0x2E drop by 1
                        // while +0xA and +0x22 take their previous values. On the fourth,
                        // +0x2E/+0x22 drop by 2 and +0x20/+0x2C move one unit toward each other,
                        // while +0x8/+0x14 take their old values.
                        if (c.V0 != 0) {
                            c.V1 = memory.ReadU16(c.A2 + 0x16u);
                            c.A0 = memory.ReadU16(c.A2 + 0x2Eu);
                            c.V0 = c.V1 - 1u;
                            memory.WriteU16(c.A2 + 0x16u, (ushort)c.V0);
                            c.V0 = c.A0 - 1u;
                            memory.WriteU16(c.A2 + 0xAu, (ushort)c.V1);
                            memory.WriteU16(c.A2 + 0x2Eu, (ushort)c.V0);
                            memory.WriteU16(c.A2 + 0x22u, (ushort)c.A0);
                        } else {
                            c.V0 = memory.ReadU16(c.A2 + 0x2Eu);
                            c.V1 = memory.ReadU16(c.A2 + 0x20u);
                            c.A0 = memory.ReadU16(c.A2 + 0x2Cu);
                            c.V0 = c.V0 - 2u;
                            memory.WriteU16(c.A2 + 0x2Eu, (ushort)c.V0);
                            memory.WriteU16(c.A2 + 0x22u, (ushort)c.V0);
                            c.V0 = c.V1 + 1u;
                            memory.WriteU16(c.A2 + 0x20u, (ushort)c.V0);
                            c.V0 = c.A0 - 1u;
                            memory.WriteU16(c.A2 + 0x8u, (ushort)c.V1);
                            memory.WriteU16(c.A2 + 0x2Cu, (ushort)c.V0);
                            memory.WriteU16(c.A2 + 0x14u, (ushort)c.A0);
                        }
                        // Each of the three byte groups drops by 6, and the age at +0x13 rises by
                        // 1.
                        c.V1 = memory.ReadU8(c.A2 + 0x28u);
                        c.A0 = memory.ReadU8(c.A2 + 0x29u);
                        c.V0 = memory.ReadU8(c.A2 + 0x13u);
                        c.V1 = c.V1 - 6u;
                        c.V0 = c.V0 + 1u;
                        memory.WriteU8(c.A2 + 0x13u, (byte)c.V0);
                        c.V0 = memory.ReadU8(c.A2 + 0x2Au);
                        c.A1 = memory.ReadU8(c.A2 + 0x13u);
                        c.A0 = c.A0 - 6u;
                        memory.WriteU8(c.A2 + 0x28u, (byte)c.V1);
                        memory.WriteU8(c.A2 + 0x1Cu, (byte)c.V1);
                        memory.WriteU8(c.A2 + 0x10u, (byte)c.V1);
                        memory.WriteU8(c.A2 + 0x4u, (byte)c.V1);
                        memory.WriteU8(c.A2 + 0x29u, (byte)c.A0);
                        memory.WriteU8(c.A2 + 0x1Du, (byte)c.A0);
                        memory.WriteU8(c.A2 + 0x11u, (byte)c.A0);
                        memory.WriteU8(c.A2 + 0x5u, (byte)c.A0);
                        c.V0 = c.V0 - 6u;
                        // When the new age reaches 0x11, the record is marked free again with
                        // +0x32 = 8. A sparkle thus lasts 17 updates, and its 0x80 bytes fall to
                        // 0x80 - 17 * 6 = 0x1A.
                        c.A1 = (uint)((c.A1 < 0x11u) ? 1u : 0u);
                        memory.WriteU8(c.A2 + 0x2Au, (byte)c.V0);
                        memory.WriteU8(c.A2 + 0x1Eu, (byte)c.V0);
                        memory.WriteU8(c.A2 + 0x12u, (byte)c.V0);
                        if (c.A1 != 0) {
                            memory.WriteU8(c.A2 + 0x6u, (byte)c.V0);
                        } else {
                            memory.WriteU8(c.A2 + 0x6u, (byte)c.V0);
                            memory.WriteU16(c.A2 + 0x32u, (ushort)c.A3);
                        }
                    }
                    c.A2 = memory.ReadU32(c.A2);
                } while (c.A2 != 0);
            }
        L_Return:
            c.RA = memory.ReadU32(c.SP + 0x48u);
            c.S5 = memory.ReadU32(c.SP + 0x44u);
            c.S4 = memory.ReadU32(c.SP + 0x40u);
            c.S3 = memory.ReadU32(c.SP + 0x3Cu);
            c.S2 = memory.ReadU32(c.SP + 0x38u);
            c.S1 = memory.ReadU32(c.SP + 0x34u);
            c.S0 = memory.ReadU32(c.SP + 0x30u);
            c.SP = c.SP + 0x50u;
            return;
        L_TextInit:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x554u;
            c.RA = 0x801A9228u;
            InitializeEntity_rtop(c, m);
            c.V1 = 0x10000u;
            c.V0 = memory.ReadU32(c.S0 + 0x34u);
            c.A0 = memory.ReadU16(c.S0 + 0x30u);
            c.V0 = c.V0 | c.V1;
            c.V1 = 0x8000000u;
            c.V0 = c.V0 ^ c.V1;
            // A zero +0x30 is replaced by 0x60, the limit the wait step compares its counter
            // against.
            if (c.A0 != 0) {
                memory.WriteU32(c.S0 + 0x34u, c.V0);
            } else {
                memory.WriteU32(c.S0 + 0x34u, c.V0);
                c.V0 = 0x60u;
                memory.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
            }
            // Uses the same allocator as the first group, but with A1 = 3. A result of -1 writes
            // step 0 and returns, so set-up is retried on a later call.
            c.A0 = 4u;
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 0x801A9268u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                memory.WriteU16(c.S0 + 0x2Cu, (ushort)0);
                goto L_TextReturn;
            }
            // The record address is 52 times the index past 0x80086FEC. The index is stored at
            // +0x64, flag 0x800000 is set, and every record in the chain is marked with +0x32 = 8.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A1 = c.V0 + c.V1;
            c.V0 = memory.ReadU32(c.S0 + 0x34u);
            c.V1 = 0x800000u;
            memory.WriteU32(c.S0 + 0x64u, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0) {
                memory.WriteU32(c.S0 + 0x34u, c.V0);
            } else {
                memory.WriteU32(c.S0 + 0x34u, c.V0);
                c.V0 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    memory.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
                    c.A1 = memory.ReadU32(c.A1);
                } while (c.A1 != 0);
            }
            // +0x7C holds a text address whose first two bytes become +0x80 and +0x82. +0x7C is
            // then moved past them, so later steps start at the text itself.
            c.A0 = memory.ReadU32(c.S0 + 0x7Cu);
            c.V0 = memory.ReadU8(c.A0);
            memory.WriteU16(c.S0 + 0x80u, (ushort)c.V0);
            c.V0 = memory.ReadU32(c.S0 + 0x7Cu);
            c.V1 = memory.ReadU8(c.A0 + 1u);
            c.V0 = c.V0 + 2u;
            memory.WriteU32(c.S0 + 0x7Cu, c.V0);
            memory.WriteU16(c.S0 + 0x82u, (ushort)c.V1);
            goto L_TextReturn;
        L_TextClear:
            c.A0 = c.SP + 0x20u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 0x180u;
            memory.WriteU16(c.SP + 0x22u, (ushort)c.V0);
            c.V0 = 0x40u;
            memory.WriteU16(c.SP + 0x20u, (ushort)0);
            memory.WriteU16(c.SP + 0x24u, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S0 + 0x82u);
            c.A3 = 0u;
            memory.WriteU16(c.SP + 0x26u, (ushort)c.V0);
            c.RA = 0x801A932Cu;
            SoTN_main.ClearImage(c, m);
            c.V1 = memory.ReadU32(c.S0 + 0x64u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0) {
                c.A2 = 0u;
            } else {
                c.A2 = 0u;
                c.A0 = 0x80u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Record 0 gets byte +7 = 6, and +0x8/+0xA become +0x2 - w/2 and +0x6 - h/2.
                    // +0x18/+0x19 take the low bytes of w and h, and +0x32 is set to 8.
                    if (c.A2 != 0) {
                        c.V0 = 3u;
                    } else {
                        c.V0 = 3u;
                        c.V0 = 6u;
                        memory.WriteU8(c.A1 + 0x7u, (byte)c.V0);
                        c.V0 = 0x10u;
                        memory.WriteU16(c.A1 + 0x1Au, (ushort)c.V0);
                        c.V0 = memory.ReadU16(c.S0 + 0x80u);
                        c.V1 = memory.ReadU16(c.S0 + 0x2u);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        memory.WriteU16(c.A1 + 0x8u, (ushort)c.V1);
                        c.V0 = memory.ReadU16(c.S0 + 0x82u);
                        c.V1 = memory.ReadU16(c.S0 + 0x6u);
                        memory.WriteU8(c.A1 + 0xCu, (byte)0);
                        memory.WriteU8(c.A1 + 0xDu, (byte)c.A0);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        memory.WriteU16(c.A1 + 0xAu, (ushort)c.V1);
                        c.V0 = memory.ReadU8(c.S0 + 0x80u);
                        memory.WriteU8(c.A1 + 0x18u, (byte)c.V0);
                        c.V1 = memory.ReadU8(c.S0 + 0x82u);
                        c.V0 = 0x1A1u;
                        memory.WriteU16(c.A1 + 0xEu, (ushort)c.V0);
                        c.V0 = 0x1FDu;
                        memory.WriteU16(c.A1 + 0x26u, (ushort)c.V0);
                        c.V0 = 8u;
                        memory.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
                        memory.WriteU8(c.A1 + 0x19u, (byte)c.V1);
                        goto L_TextPrimNext;
                    }
                    // Other records get byte +7 = 3. +0x20/+0x8 get +0x2 - w/2 - 4 and +0x2C/+0x14
                    // get +0x2 + w/2 + 4. With +0x2 = 0x80 and w = 0x40 these are 0x5C and 0xA4.
                    memory.WriteU8(c.A1 + 0x7u, (byte)c.V0);
                    c.V1 = memory.ReadU16(c.S0 + 0x80u);
                    c.V0 = memory.ReadU16(c.S0 + 0x2u);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 0x4u;
                    memory.WriteU16(c.A1 + 0x20u, (ushort)c.V0);
                    memory.WriteU16(c.A1 + 0x8u, (ushort)c.V0);
                    c.V1 = memory.ReadU16(c.S0 + 0x80u);
                    c.V0 = memory.ReadU16(c.S0 + 0x2u);
                    memory.WriteU8(c.A1 + 0x28u, (byte)0);
                    memory.WriteU8(c.A1 + 0x1Cu, (byte)0);
                    memory.WriteU8(c.A1 + 0x10u, (byte)0);
                    memory.WriteU8(c.A1 + 0x4u, (byte)0);
                    memory.WriteU8(c.A1 + 0x29u, (byte)0);
                    memory.WriteU8(c.A1 + 0x1Du, (byte)0);
                    memory.WriteU8(c.A1 + 0x11u, (byte)0);
                    memory.WriteU8(c.A1 + 0x5u, (byte)0);
                    memory.WriteU8(c.A1 + 0x2Au, (byte)0);
                    memory.WriteU8(c.A1 + 0x1Eu, (byte)0);
                    memory.WriteU8(c.A1 + 0x12u, (byte)0);
                    memory.WriteU8(c.A1 + 0x6u, (byte)0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 0x4u;
                    memory.WriteU16(c.A1 + 0x2Cu, (ushort)c.V0);
                    memory.WriteU16(c.A1 + 0x14u, (ushort)c.V0);
                    c.V0 = 0x1u;
                    // Record 1 puts 0x80 in the third byte of each group and writes +0x6 - h/2 - 4
                    // to all four halfwords +0x2E/+0x22/+0x16/+0xA. Every later record uses the
                    // second byte and +0x6 + h/2 + 4.
                    if (c.A2 == c.V0) {
                        c.V1 = memory.ReadU16(c.S0 + 0x82u);
                        c.V0 = memory.ReadU16(c.S0 + 0x6u);
                        memory.WriteU8(c.A1 + 0x2Au, (byte)c.A0);
                        memory.WriteU8(c.A1 + 0x1Eu, (byte)c.A0);
                        memory.WriteU8(c.A1 + 0x12u, (byte)c.A0);
                        memory.WriteU8(c.A1 + 0x6u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 0x4u;
                    } else {
                        c.V1 = memory.ReadU16(c.S0 + 0x82u);
                        c.V0 = memory.ReadU16(c.S0 + 0x6u);
                        memory.WriteU8(c.A1 + 0x29u, (byte)c.A0);
                        memory.WriteU8(c.A1 + 0x1Du, (byte)c.A0);
                        memory.WriteU8(c.A1 + 0x11u, (byte)c.A0);
                        memory.WriteU8(c.A1 + 0x5u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 0x4u;
                    }
                    memory.WriteU16(c.A1 + 0x2Eu, (ushort)c.V0);
                    memory.WriteU16(c.A1 + 0x22u, (ushort)c.V0);
                    memory.WriteU16(c.A1 + 0x16u, (ushort)c.V0);
                    memory.WriteU16(c.A1 + 0xAu, (ushort)c.V0);
                    // These records finish with +0x26 = 0x1FC and +0x32 = 0x11.
                    c.V0 = 0x1FCu;
                    memory.WriteU16(c.A1 + 0x26u, (ushort)c.V0);
                    c.V0 = 0x11u;
                    memory.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
                L_TextPrimNext:
                    c.A1 = memory.ReadU32(c.A1);
                    if (c.A1 == 0) {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // The step advances by one after the chain is laid out.
            c.V0 = memory.ReadU16(c.S0 + 0x2Cu);
            c.V0 = c.V0 + 1u;
            goto L_TextStoreStep;
        L_TextLoad:
            c.V0 = memory.ReadU16(c.S0 + 0x80u);
            c.V1 = memory.ReadU16(c.S0 + 0x82u);
            c.V0 = c.V0 >> 1;
            long rsw_var3 = ((long)((int)(c.V0)) * (long)((int)(c.V1)));
            c.LO = (uint)rsw_var3;
            c.HI = (uint)(rsw_var3 >> 32);
            c.S2 = 0x80080000u;
            c.S2 = c.S2 - 0x101Cu;
            c.S1 = c.S2;
            c.A0 = memory.ReadU32(c.S0 + 0x7Cu);
            c.A2 = 0u;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0) {
                memory.WriteU16(c.SP + 0x28u, (ushort)0);
            } else {
                memory.WriteU16(c.SP + 0x28u, (ushort)0);
                while (true) {
                    Interrupts.Poll(c, m);
                    memory.WriteU8(c.S1, (byte)0);
                    c.V0 = memory.ReadU16(c.S0 + 0x80u);
                    c.V1 = memory.ReadU16(c.S0 + 0x82u);
                    c.V0 = c.V0 >> 1;
                    long rsw_var4 = ((long)((int)(c.V0)) * (long)((int)(c.V1)));
                    c.LO = (uint)rsw_var4;
                    c.HI = (uint)(rsw_var4 >> 32);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    c.V0 = (uint)(((int)(c.A2) < (int)c.V0) ? 1u : 0u);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                c.S1 = c.S2;
            }
            c.S3 = 1u;
            // Renders the text at +0x7C. Byte 0 ends it; byte 1 resets the SP+0x28 counter and
            // sets the write address to buffer + w * 8. Any other byte goes to the helper at
            // 0x801A8328 with A3 = w / 2, and the helper's V0 is the next text address.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = memory.ReadU8(c.A0);
                if (c.V0 == 0) {
                    c.A1 = 0u;
                    break;
                }
                c.A1 = 0u;
                if (c.V0 != c.S3) {
                    c.A1 = c.SP + 0x28u;
                } else {
                    c.A1 = c.SP + 0x28u;
                    // The write address is measured from the buffer start, so every byte 1 lands
                    // at the same offset; for w = 0x40 that offset is 0x200.
                    c.V0 = memory.ReadU16(c.S0 + 0x80u);
                    c.A0 = c.A0 + 1u;
                    memory.WriteU16(c.SP + 0x28u, (ushort)0);
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                c.A3 = memory.ReadU16(c.S0 + 0x80u);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 0x801A9578u;
                Dispatcher.Call(c, m, 0x801A8328u);
                c.A0 = c.V0;
            }
            // LoadTPage gets the buffer in A0, zeros in A1-A3, and stack arguments 0x180, w and h.
            c.A0 = c.S2;
            c.V0 = 0x180u;
            memory.WriteU32(c.SP + 0x10u, c.V0);
            c.V0 = memory.ReadU16(c.S0 + 0x80u);
            c.A2 = 0u;
            memory.WriteU32(c.SP + 0x14u, c.V0);
            c.V0 = memory.ReadU16(c.S0 + 0x82u);
            c.A3 = 0u;
            memory.WriteU32(c.SP + 0x18u, c.V0);
            c.RA = 0x801A95A8u;
            SoTN_main.LoadTPage(c, m);
            goto L_TextNextStep;
        L_TextOpen:
            c.V0 = memory.ReadU16(c.S0 + 0x86u);
            c.V1 = memory.ReadU32(c.S0 + 0x64u);
            c.V0 = c.V0 + 1u;
            memory.WriteU16(c.S0 + 0x86u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            c.A1 = memory.ReadU32(c.At + 0x6FECu);
            if (c.A1 == 0) {
                c.A2 = 0u;
            } else {
                c.A2 = 0u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Record 0 sets +0x2E/+0x22 to +0xA + d and lowers bytes +0x12/+0x6 by 0x10.
                    // Every other record sets +0x16/+0xA to +0x22 - d and lowers +0x29/+0x1D by
                    // 0x10.
                    if (c.A2 == 0) {
                        c.V0 = memory.ReadU16(c.S0 + 0x82u);
                        c.V1 = memory.ReadU16(c.S0 + 0x86u);
                        c.V0 = c.V0 + 0x8u;
                        long rsw_var5 = ((long)((int)(c.V0)) * (long)((int)(c.V1)));
                        c.LO = (uint)rsw_var5;
                        c.HI = (uint)(rsw_var5 >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 0x7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = memory.ReadU16(c.A1 + 0xAu);
                        c.A0 = memory.ReadU8(c.A1 + 0x12u);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 0x10u;
                        memory.WriteU16(c.A1 + 0x2Eu, (ushort)c.V1);
                        memory.WriteU16(c.A1 + 0x22u, (ushort)c.V1);
                        memory.WriteU8(c.A1 + 0x12u, (byte)c.A0);
                        memory.WriteU8(c.A1 + 0x6u, (byte)c.A0);
                    } else {
                        c.V0 = memory.ReadU16(c.S0 + 0x82u);
                        c.V1 = memory.ReadU16(c.S0 + 0x86u);
                        c.V0 = c.V0 + 0x8u;
                        long rsw_var6 = ((long)((int)(c.V0)) * (long)((int)(c.V1)));
                        c.LO = (uint)rsw_var6;
                        c.HI = (uint)(rsw_var6 >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 0x7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = memory.ReadU16(c.A1 + 0x22u);
                        c.A0 = memory.ReadU8(c.A1 + 0x29u);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 0x10u;
                        memory.WriteU16(c.A1 + 0x16u, (ushort)c.V1);
                        memory.WriteU16(c.A1 + 0xAu, (ushort)c.V1);
                        memory.WriteU8(c.A1 + 0x29u, (byte)c.A0);
                        memory.WriteU8(c.A1 + 0x1Du, (byte)c.A0);
                    }
                    c.A1 = memory.ReadU32(c.A1);
                    if (c.A1 == 0) {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // On the eighth call the step advances; on earlier calls the method returns here.
            c.V1 = memory.ReadU16(c.S0 + 0x86u);
            c.V0 = 0x8u;
            if (c.V1 != c.V0) {
                goto L_TextReturn;
            }
        L_TextNextStep:
            c.V0 = memory.ReadU16(c.S0 + 0x2Cu);
            memory.WriteU16(c.S0 + 0x86u, (ushort)0);
            c.V0 = c.V0 + 1u;
        L_TextStoreStep:
            memory.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
            goto L_TextReturn;
        L_TextWait:
            c.V1 = memory.ReadU32(c.S0 + 0x64u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            memory.WriteU16(c.At + 0x701Eu, (ushort)0);
            c.V0 = memory.ReadU16(c.S0 + 0x86u);
            c.V0 = c.V0 + 1u;
            memory.WriteU16(c.S0 + 0x86u, (ushort)c.V0);
            c.V1 = memory.ReadU16(c.S0 + 0x86u);
            c.V0 = memory.ReadU16(c.S0 + 0x30u);
            c.V0 = (uint)((c.V0 < c.V1) ? 1u : 0u);
            if (c.V0 != 0) {
                c.A0 = c.S0;
                c.RA = 0x801A970Cu;
                DestroyEntity_rtop(c, m);
            }
        L_TextReturn:
            c.RA = memory.ReadU32(c.SP + 0x48u);
            c.S3 = memory.ReadU32(c.SP + 0x44u);
            c.S2 = memory.ReadU32(c.SP + 0x40u);
            c.S1 = memory.ReadU32(c.SP + 0x3Cu);
            c.S0 = memory.ReadU32(c.SP + 0x38u);
            c.SP = c.SP + 0x50u;
        }
    }
}
