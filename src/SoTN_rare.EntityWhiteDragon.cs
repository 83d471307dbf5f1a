/*
 * Runs one update of a parent record, whose address arrives in A0 and stays in S2, together with
 * 24 child records that follow it at a 188-byte stride; the last child sits at S2+4512. A shared
 * preamble does three things: it spreads a bit across the children, runs a countdown kept in the
 * last child, and may take a shortcut that calls func_us_801B5408 and func_us_801B4F00 and
 * returns. Otherwise the halfword at offset 44 picks a handler through a six-entry table at
 * 0x801A54B8. The halfword at 46 serves as a sub-step and the halfword at 150 as a countdown. Most
 * handlers end through L1, which calls func_us_801B4F00, and normal exits go through L33, which
 * restores the saved registers and releases the 152-byte frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rare
    {
        /// <summary>
        /// Register state comes in through c and memory through m. The parent record address is
        /// expected in A0, and the result is left entirely in memory and in the restored registers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWhiteDragon(CpuContext c, IMemory m)
        {
            // ReadWordLeft and ReadWordRight are members of PSMemory, so the memory passed in must
            // be that type. If it is not, the cast throws before anything is changed.
            PSMemory mem = (PSMemory)m;
            // Reserves 152 bytes. S0–S5 and RA are saved at SP+120..144, and SP+16..30 holds two
            // 7-byte blocks copied below. L33 releases the frame.
            c.SP = c.SP - 152;
            mem.WriteU32(c.SP + 128, c.S2);
            // S2 holds the parent address for the whole call. Offsets below are relative to it or
            // to a child record at S2 + 188*k, with k = 1..24.
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 144, c.RA);
            mem.WriteU32(c.SP + 140, c.S5);
            mem.WriteU32(c.SP + 136, c.S4);
            mem.WriteU32(c.SP + 132, c.S3);
            mem.WriteU32(c.SP + 124, c.S1);
            mem.WriteU32(c.SP + 120, c.S0);
            // Copies 7 bytes from 0x801A54A8 to SP+16..22. The left/right pair assembles the first
            // four bytes even when the source is unaligned, and bytes 4–6 are copied singly. This
            // stack copy is later passed to AnimateEntity_rare in sub-step 1 of the L23 handler.
            c.A1 = 0x801A0000;
            c.A1 = c.A1 + 0x54A8;
            c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.A1);
            c.V1 = (uint)((int)((sbyte)mem.ReadU8(c.A1 + 4)));
            c.A0 = (uint)((int)((sbyte)mem.ReadU8(c.A1 + 5)));
            mem.WriteWordLeft(c.SP + 19, c.V0);
            mem.WriteWordRight(c.SP + 16, c.V0);
            mem.WriteU8(c.SP + 20, (byte)c.V1);
            mem.WriteU8(c.SP + 21, (byte)c.A0);
            c.V0 = (uint)((int)((sbyte)mem.ReadU8(c.A1 + 6)));
            mem.WriteU8(c.SP + 22, (byte)c.V0);
            // Makes the same 7-byte copy from 0x801A54B0 into SP+24..30. The L28 path hands this
            // block to AnimateEntity_rare while halfword 150 is below 25.
            c.A1 = 0x801A0000;
            c.A1 = c.A1 + 0x54B0;
            c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.A1);
            c.V1 = (uint)((int)((sbyte)mem.ReadU8(c.A1 + 4)));
            c.A0 = (uint)((int)((sbyte)mem.ReadU8(c.A1 + 5)));
            mem.WriteWordLeft(c.SP + 27, c.V0);
            mem.WriteWordRight(c.SP + 24, c.V0);
            mem.WriteU8(c.SP + 28, (byte)c.V1);
            mem.WriteU8(c.SP + 29, (byte)c.A0);
            c.V0 = (uint)((int)((sbyte)mem.ReadU8(c.A1 + 6)));
            mem.WriteU8(c.SP + 30, (byte)c.V0);
            // Copies the parent's words at offsets 0 and 4 into offsets 140 and 144 on every call,
            // before any handler runs.
            c.S1 = c.S2;
            c.S3 = 23;
            c.V0 = mem.ReadU32(c.S2);
            c.V1 = mem.ReadU32(c.S2 + 4);
            // A2 holds the mask 0x01000000, which is tested against word 52 of each child in the
            // scan below.
            c.A2 = 16777216;
            mem.WriteU32(c.S2 + 140, c.V0);
            mem.WriteU32(c.S2 + 144, c.V1);
            // The scan starts at the first child, S2+188. S3 counts from 23 down to 0, so 24
            // children are checked. The loop ends when S3-1, taken as a signed 16-bit value, turns
            // negative.
            c.S1 = c.S1 + 188;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.S1 + 52);
                c.V0 = c.V0 & c.A2;
                // When this child lacks the bit, the scan only advances the count and the pointer.
                if (c.V0 == 0) {
                    c.V0 = c.S3 - 1;
                }
                else
                {
                    // When the first child with the bit is found, the inner loop ORs 0x01000000
                    // into word 52 of all 24 children and then jumps to L0. A1 starts at 23, and
                    // the store after the break covers the 24th child at S2+4512.
                    c.V0 = c.S3 - 1;
                    c.A1 = 23;
                    c.A0 = c.S2 + 52;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.A0 = c.A0 + 188;
                        c.V1 = c.A1 - 1;
                        c.A1 = c.V1;
                        c.V0 = mem.ReadU32(c.A0);
                        c.V1 = c.V1 << 16;
                        c.V0 = c.V0 | c.A2;
                        if (((int)c.V1 < 0)) {
                            break;
                        }
                        mem.WriteU32(c.A0, c.V0);
                    }
                    mem.WriteU32(c.A0, c.V0);
                    goto L0;
                }
                // This is a sign test on the low 16 bits. S3 going from 0 to 0xFFFF ends the scan
                // with no child changed.
                c.S3 = c.V0;
                c.V0 = c.V0 << 16;
                if (((int)c.V0 < 0)) {
                    break;
                }
                c.S1 = c.S1 + 188;
            }
            c.S1 = c.S1 + 188;
            c.S1 = c.S1 - 188;
            // L0: 24*188 = 4512, so S2+4512 is the last child, and 4512+n below means its field n.
            // The low four bits of its word 52 form a countdown.
            L0:
            c.V0 = mem.ReadU32(c.S2 + 4564);
            c.V0 = c.V0 & 15;
            if (c.V0 == 0) {
                c.S1 = c.S2 + 4512;
            }
            else
            {
                // While the countdown is nonzero, field 22 of the last child is read from the
                // halfword table at 0x80180AE0. The index is (byte 73 << 1 | bit 0 of word 52) *
                // 2; for example, byte 73 = 3 with bit 0 = 1 gives index 7, byte offset 14. The
                // word is then decremented once per call.
                c.S1 = c.S2 + 4512;
                c.V0 = mem.ReadU8(c.S2 + 4585);
                c.V1 = mem.ReadU16(c.S2 + 4564);
                c.V0 = c.V0 << 1;
                c.V1 = c.V1 & 1;
                c.V0 = c.V0 | c.V1;
                c.V0 = c.V0 << 1;
                c.V1 = mem.ReadU32(c.S2 + 4564);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 0x0AE0);
                c.V1 = c.V1 - 1;
                mem.WriteU32(c.S2 + 4564, c.V1);
                c.V1 = c.V1 & 15;
                // When the decrement brings the low nibble to 0, field 22 is overwritten from
                // halfword 106, and halfword 106 is cleared. A nibble that is already 0 skips this
                // whole block.
                if (c.V1 != 0) {
                    mem.WriteU16(c.S2 + 4534, (ushort)c.V0);
                }
                else
                {
                    mem.WriteU16(c.S2 + 4534, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 4618);
                    mem.WriteU16(c.S2 + 4618, (ushort)0);
                    mem.WriteU16(c.S2 + 4534, (ushort)c.V0);
                }
            }
            // This is the shortcut. It is taken when all four tests pass: the word at 0x800973FC
            // is nonzero, bit 256 of the last child's word 52 is clear, the step at 44 is nonzero,
            // and the low two bits of the word at 0x8003C8C4 are nonzero. The state machine is
            // then skipped: func_us_801B5408 runs, followed by L1. Any failed test falls through
            // to L2.
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU32(c.V0 + 0x73FC);
            if (c.V0 == 0) {
                goto L2;
            }
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0) {
                goto L2;
            }
            c.V0 = mem.ReadU16(c.S2 + 44);
            if (c.V0 == 0) {
                goto L2;
            }
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x373C);
            c.V0 = c.V0 & 3;
            if (c.V0 == 0) {
                goto L2;
            }
            c.RA = 0x801B5600;
            func_us_801B5408(c, m);
            // L1 is the common tail for most handlers. It calls func_us_801B4F00 once and returns
            // through L33.
            L1:
            Interrupts.Poll(c, m);
            c.RA = 0x801B5608;
            func_us_801B4F00(c, m);
            goto L33;
            // L2: if the low nibble of the last child's byte 72 is nonzero while the step is 1,
            // the step becomes 3 and halfword 150 becomes 8. The routine whose address is stored
            // at 0x8003C7DC is then called with 1665 in A0. In any other step this test changes
            // nothing.
            L2:
            c.V0 = mem.ReadU8(c.S1 + 72);
            c.V0 = c.V0 & 15;
            if (c.V0 == 0) {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.V1 = mem.ReadU16(c.S2 + 44);
                if (c.V1 != c.V0) {
                    c.V0 = 3;
                }
                else
                {
                    c.V0 = 3;
                    mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                    c.V0 = 8;
                    mem.WriteU16(c.S2 + 150, (ushort)c.V0);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3824);
                    c.A0 = 1665;
                    c.RA = 0x801B5654;
                    Dispatcher.Call(c, m, c.V0);
                }
            }
            // Bit 256 in the last child's word 52 forces step 5. Halfword 150 becomes 128, word
            // 160 becomes 1024, and 256 is ORed into word 52 of all 24 children using the same
            // count-down loop shape as above. If the step is already 5, this is skipped and V1
            // carries 5 to L3.
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0) {
                c.V0 = 5;
            }
            else
            {
                c.V0 = 5;
                c.V1 = mem.ReadU16(c.S2 + 44);
                if (c.V1 == c.V0) {
                    c.V0 = 5;
                    goto L3;
                }
                c.V0 = 5;
                c.S3 = 23;
                c.A0 = c.S2 + 52;
                mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                c.V0 = 128;
                mem.WriteU16(c.S2 + 150, (ushort)c.V0);
                c.V0 = 1024;
                mem.WriteU32(c.S2 + 160, c.V0);
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.A0 + 188;
                    c.V1 = c.S3 - 1;
                    c.S3 = c.V1;
                    c.V0 = mem.ReadU32(c.A0);
                    c.V1 = c.V1 << 16;
                    c.V0 = c.V0 | 256;
                    if (((int)c.V1 < 0)) {
                        break;
                    }
                    mem.WriteU32(c.A0, c.V0);
                }
                mem.WriteU32(c.A0, c.V0);
            }
            c.V1 = mem.ReadU16(c.S2 + 44);
            // L3: only steps 0–5 reach a handler. A step of 6 or more goes straight to L33 without
            // calling func_us_801B4F00. Otherwise a target is read from 0x801A54B8 + step*4 (for
            // example, step 2 reads 0x801A54C0). A target that matches none of the six labels is
            // passed to Dispatcher.Call, and the method returns right after it.
            L3:
            c.V0 = (uint)((c.V1 < 6) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801A0000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 0x54B8);
                switch (c.V0) {
                case 0x801B56E0: goto L4;
                case 0x801B59EC: goto L8;
                case 0x801B5B3C: goto L10;
                case 0x801B5F80: goto L22;
                case 0x801B5FCC: goto L23;
                case 0x801B627C: goto L30;
                default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
                }
                // L4: sub-step 0 runs the one-time setup below. Any other sub-step skips to the
                // list setup that follows it.
                L4:
                c.V0 = mem.ReadU16(c.S2 + 46);
                if (c.V0 == 0) {
                    // InitializeEntity_rare receives 0x80180730 in A0. Afterward the step is
                    // forced to 0, the sub-step is incremented, word 52 has 0x08400010 ORed in,
                    // and halfword 20 is set to bit 0 of halfword 48. Many later branches choose a
                    // sign or a constant from halfword 20.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x0730;
                    c.S1 = c.S2;
                    c.RA = 0x801B5700;
                    InitializeEntity_rare(c, m);
                    c.A0 = 0x08400000;
                    c.A0 = c.A0 | 16;
                    c.S3 = 23;
                    c.V0 = mem.ReadU16(c.S2 + 46);
                    c.V1 = mem.ReadU16(c.S2 + 48);
                    c.S5 = 1;
                    mem.WriteU16(c.S2 + 44, (ushort)0);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                    c.V0 = mem.ReadU32(c.S2 + 52);
                    c.V1 = c.V1 & 1;
                    mem.WriteU16(c.S2 + 20, (ushort)c.V1);
                    c.V0 = c.V0 | c.A0;
                    mem.WriteU32(c.S2 + 52, c.V0);
                    // S0 points 0x6B8 bytes past the address stored at 0x8003C808, and the last
                    // child copies halfwords 4 and 12 from there. S4 = 4 and S5 = 1 are constants
                    // written into the children.
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x37F8);
                    c.S4 = 4;
                    c.S0 = c.V0 + 0x06B8;
                    c.V0 = c.S1 + 188;
                    // Links the records into a ring through field 96. Each pass stores the next
                    // record's address into the current record's field 96, starting with the
                    // parent, and the last child's field 96 is later pointed back at the parent.
                    // The routine at 0x801A9F58 runs on each child before its fields are filled.
                    while (true) {
                        Interrupts.Poll(c, m);
                        mem.WriteU32(c.S1 + 96, c.V0);
                        c.S1 = c.V0;
                        c.A0 = c.S1;
                        c.RA = 0x801B575C;
                        Dispatcher.Call(c, m, 0x801A9F58);
                        // Computes (24 - S3) * 256 / 24 without a divide. Multiplying by
                        // 0x2AAAAAAB leaves about x/6 in HI, the shift by 2 makes it x/24, and
                        // subtracting the sign word rounds toward zero. For example, S3 = 23 gives
                        // 256/24 = 10 and S3 = 0 gives 256. The result goes into fields 132 and
                        // 134, so later children get larger values.
                        c.A1 = 0x2AAA0000;
                        c.A1 = c.A1 | 0xAAAB;
                        c.V0 = 40;
                        c.A0 = c.S3 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.V1 = 24;
                        c.V1 = c.V1 - c.A0;
                        c.V1 = c.V1 << 8;
                        long e = (long)(int)c.V1 * (long)(int)c.A1;
                        c.LO = (uint)e;
                        c.HI = (uint)(e >> 32);
                        // Fields set on every child: 38 = 40 and 58 = 43. Fields 140/144 copy the
                        // parent's words 0 and 4. Field 48 = S3, running from 23 for the first
                        // child to 0 for the last. Field 124 points back to the parent, fields
                        // 64/66 = 1, and field 20 copies the parent's halfword 20.
                        mem.WriteU16(c.S1 + 38, (ushort)c.V0);
                        c.V0 = 43;
                        mem.WriteU16(c.S1 + 58, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.S2);
                        mem.WriteU32(c.S1 + 140, c.V0);
                        c.V0 = mem.ReadU32(c.S2 + 4);
                        c.V1 = (uint)((int)c.V1 >> 31);
                        mem.WriteU16(c.S1 + 48, (ushort)c.S3);
                        mem.WriteU32(c.S1 + 124, c.S2);
                        mem.WriteU32(c.S1 + 144, c.V0);
                        c.V0 = c.HI;
                        c.V0 = (uint)((int)c.V0 >> 2);
                        c.V0 = c.V0 - c.V1;
                        mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                        mem.WriteU16(c.S1 + 134, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 20);
                        mem.WriteU16(c.S1 + 66, (ushort)c.S5);
                        mem.WriteU16(c.S1 + 64, (ushort)c.S5);
                        // Children other than the last get field 62 = 32767 and bytes 70/71 = 4.
                        if (c.A0 != 0) {
                            mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                        }
                        else
                        {
                            // The last child (S3 = 0) is set up differently. The second set of
                            // writes leaves field 84 = 0x8006, field 90 = 75 and field 22 = 535.
                            // It also gets byte 25 = 4, field 86 = 1, bytes 70/71 = 8, and fields
                            // 62/60 from halfwords 4/12 at S0. Its word 52 gets 0x08400000, field
                            // 50 is copied from the parent, and field 96 points to the parent,
                            // closing the ring.
                            mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                            c.V0 = 4294934529;
                            mem.WriteU16(c.S1 + 84, (ushort)c.V0);
                            c.V0 = 87;
                            mem.WriteU16(c.S1 + 90, (ushort)c.V0);
                            c.V0 = 534;
                            mem.WriteU16(c.S1 + 22, (ushort)c.V0);
                            c.V0 = 4294934534;
                            mem.WriteU16(c.S1 + 84, (ushort)c.V0);
                            c.V0 = 75;
                            mem.WriteU16(c.S1 + 90, (ushort)c.V0);
                            c.V0 = 535;
                            mem.WriteU16(c.S1 + 22, (ushort)c.V0);
                            c.V0 = 8;
                            mem.WriteU8(c.S1 + 25, (byte)c.S4);
                            mem.WriteU16(c.S1 + 86, (ushort)c.S5);
                            mem.WriteU8(c.S1 + 70, (byte)c.V0);
                            mem.WriteU8(c.S1 + 71, (byte)c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 4);
                            mem.WriteU16(c.S1 + 62, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 12);
                            mem.WriteU16(c.S1 + 60, (ushort)c.V0);
                            c.V0 = mem.ReadU32(c.S1 + 52);
                            c.A0 = mem.ReadU16(c.S2 + 50);
                            c.V1 = 0x08400000;
                            mem.WriteU32(c.S1 + 96, c.S2);
                            c.V0 = c.V0 | c.V1;
                            mem.WriteU32(c.S1 + 52, c.V0);
                            mem.WriteU16(c.S1 + 50, (ushort)c.A0);
                            goto L5;
                        }
                        c.V0 = 32767;
                        mem.WriteU16(c.S1 + 62, (ushort)c.V0);
                        mem.WriteU8(c.S1 + 70, (byte)c.S4);
                        mem.WriteU8(c.S1 + 71, (byte)c.S4);
                        // L5: once S3 is 0, the next decrement turns negative and ends the loop
                        // with S1 on the last child.
                        L5:
                        c.V0 = c.S3 - 1;
                        c.S3 = c.V0;
                        c.V0 = c.V0 << 16;
                        if (((int)c.V0 < 0)) {
                            break;
                        }
                        c.V0 = c.S1 + 188;
                    }
                    c.V0 = c.S1 + 188;
                    // Parent values after the ring is built: 148 = 512, 154 = 640, 152 = 1024 and
                    // word 136 = 0x20000. Halfword 20 then selects the values for bytes 4642/4670
                    // (the last child's 130 and 158) and parent byte 129: 64/64/16 when it is
                    // nonzero, 192/192/240 when it is zero.
                    c.V1 = mem.ReadU16(c.S2 + 20);
                    c.V0 = 512;
                    mem.WriteU16(c.S2 + 148, (ushort)c.V0);
                    c.V0 = 640;
                    mem.WriteU16(c.S2 + 154, (ushort)c.V0);
                    c.V0 = 1024;
                    mem.WriteU16(c.S2 + 152, (ushort)c.V0);
                    c.V0 = 131072;
                    if (c.V1 == 0) {
                        mem.WriteU32(c.S2 + 136, c.V0);
                    }
                    else
                    {
                        mem.WriteU32(c.S2 + 136, c.V0);
                        c.V0 = 64;
                        mem.WriteU8(c.S2 + 4642, (byte)c.V0);
                        mem.WriteU8(c.S2 + 4670, (byte)c.V0);
                        c.V0 = 16;
                        goto L6;
                    }
                    c.V0 = 192;
                    mem.WriteU8(c.S2 + 4642, (byte)c.V0);
                    mem.WriteU8(c.S2 + 4670, (byte)c.V0);
                    c.V0 = 240;
                    L6:
                    mem.WriteU8(c.S2 + 129, (byte)c.V0);
                }
                // Runs on every entry to L4. It calls the routine stored at 0x8003C7B8 with A0 = 4
                // and A1 = 23. A 16-bit result of -1 ends the call here with step and sub-step
                // unchanged, so this call is made again the next time the method runs.
                c.A0 = 4;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3848);
                c.A1 = 23;
                c.RA = 0x801B58DC;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A2 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFF0000;
                c.V0 = c.V0 | 0xFFFF;
                if (c.A2 == c.V0) {
                    c.V0 = c.A2 << 1;
                    goto L33;
                }
                // Any other result n selects a 52-byte record at 0x80086FEC + 52*n, built as
                // ((n*3)*4 + n)*4. For example, n = 2 gives 0x80087054. n is stored in parent word
                // 100, the record address in word 168, and 0x800000 is ORed into word 52.
                c.V0 = c.A2 << 1;
                c.V0 = c.V0 + c.A2;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A2;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.A0 = c.V0 + c.V1;
                c.A1 = 56;
                c.V0 = mem.ReadU32(c.S2 + 52);
                c.V1 = 8388608;
                mem.WriteU32(c.S2 + 100, c.A2);
                mem.WriteU32(c.S2 + 168, c.A0);
                c.V0 = c.V0 | c.V1;
                if (c.A0 == 0) {
                    mem.WriteU32(c.S2 + 52, c.V0);
                }
                else
                {
                    mem.WriteU32(c.S2 + 52, c.V0);
                    // Walks a list starting at that record, following the address in each node's
                    // word 0 until it is 0. Each node gets halfwords 26 = 18, 14 = 535 and 50 = 8,
                    // bytes 12/36 = 160 and 24/48 = 176, and the byte A1 in twelve slots (4–6,
                    // 16–18, 28–30, 40–42). A1 starts at 56 and rises by 3 per node, so the third
                    // node gets 62.
                    c.T2 = 18;
                    c.T1 = 535;
                    c.A2 = 160;
                    c.V1 = 176;
                    c.T0 = 175;
                    c.A3 = 159;
                    do {
                        Interrupts.Poll(c, m);
                        mem.WriteU16(c.A0 + 26, (ushort)c.T2);
                        mem.WriteU16(c.A0 + 14, (ushort)c.T1);
                        mem.WriteU8(c.A0 + 12, (byte)c.A2);
                        mem.WriteU8(c.A0 + 24, (byte)c.V1);
                        mem.WriteU8(c.A0 + 36, (byte)c.A2);
                        mem.WriteU8(c.A0 + 48, (byte)c.V1);
                        mem.WriteU8(c.A0 + 40, (byte)c.A1);
                        mem.WriteU8(c.A0 + 28, (byte)c.A1);
                        mem.WriteU8(c.A0 + 16, (byte)c.A1);
                        mem.WriteU8(c.A0 + 4, (byte)c.A1);
                        mem.WriteU8(c.A0 + 41, (byte)c.A1);
                        mem.WriteU8(c.A0 + 29, (byte)c.A1);
                        mem.WriteU8(c.A0 + 17, (byte)c.A1);
                        mem.WriteU8(c.A0 + 5, (byte)c.A1);
                        mem.WriteU8(c.A0 + 42, (byte)c.A1);
                        mem.WriteU8(c.A0 + 30, (byte)c.A1);
                        mem.WriteU8(c.A0 + 18, (byte)c.A1);
                        mem.WriteU8(c.A0 + 6, (byte)c.A1);
                        // Bytes 13/25 and 37/49 depend on the parent's halfword 20. They are 175
                        // and 159 when it is nonzero, and 160 and 176 when it is zero.
                        c.V0 = mem.ReadU16(c.S2 + 20);
                        if (c.V0 == 0) {
                            c.A1 = c.A1 + 3;
                        }
                        else
                        {
                            c.A1 = c.A1 + 3;
                            mem.WriteU8(c.A0 + 13, (byte)c.T0);
                            mem.WriteU8(c.A0 + 25, (byte)c.T0);
                            mem.WriteU8(c.A0 + 37, (byte)c.A3);
                            mem.WriteU8(c.A0 + 49, (byte)c.A3);
                            goto L7;
                        }
                        mem.WriteU8(c.A0 + 13, (byte)c.A2);
                        mem.WriteU8(c.A0 + 25, (byte)c.A2);
                        mem.WriteU8(c.A0 + 37, (byte)c.V1);
                        mem.WriteU8(c.A0 + 49, (byte)c.V1);
                        L7:
                        c.V0 = 8;
                        mem.WriteU16(c.A0 + 50, (ushort)c.V0);
                        c.A0 = mem.ReadU32(c.A0);
                    } while (c.A0 != 0);
                }
                // With setup done, the sub-step is cleared and the step advances by one. The next
                // call dispatches on the new step.
                c.V0 = mem.ReadU16(c.S2 + 44);
                mem.WriteU16(c.S2 + 46, (ushort)0);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto L33;
                // L8 runs func_us_801B5408, func_us_801B5250 and func_us_801B4F00 in that order.
                // It returns early unless halfword 2 lies in -192..448 and halfword 6 in
                // -128..352. Adding 192 (or 128) and masking to 16 bits lets one unsigned compare
                // test both ends. For example, halfword 2 = 0xFF00 gives 0xFFC0, which fails.
                L8:
                c.RA = 0x801B59F4;
                func_us_801B5408(c, m);
                c.RA = 0x801B59FC;
                func_us_801B5250(c, m);
                c.RA = 0x801B5A04;
                func_us_801B4F00(c, m);
                c.V0 = mem.ReadU16(c.S2 + 2);
                c.V0 = c.V0 + 192;
                c.V0 = c.V0 & 65535;
                c.V0 = (uint)((c.V0 < 641) ? 1 : 0);
                if (c.V0 == 0) {
                    goto L33;
                }
                c.V0 = mem.ReadU16(c.S2 + 6);
                c.V0 = c.V0 + 128;
                c.V0 = c.V0 & 65535;
                c.V0 = (uint)((c.V0 < 481) ? 1 : 0);
                if (c.V0 == 0) {
                    goto L33;
                }
                // Halfword 148 is a countdown. While it is nonzero it is decremented at L9 and the
                // first angle test is skipped.
                c.V0 = (uint)((int)((short)mem.ReadU16(c.S2 + 148)));
                if (c.V0 == 0) {
                    c.V1 = c.V0;
                }
                else
                {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1;
                    goto L9;
                }
                // When 148 reaches 0, GetAngleBetweenEntitiesShifted_rare gets the parent in A0
                // and 0x800733D8 in A1. The result is shifted by -32 when halfword 20 is nonzero,
                // or by +96 when it is zero, and the low byte must then be at most 64. The
                // accepted angles are therefore 32..96 or 160..224.
                c.A1 = 0x80070000;
                c.A1 = c.A1 + 0x33D8;
                c.A0 = c.S2;
                c.RA = 0x801B5A64;
                GetAngleBetweenEntitiesShifted_rare(c, m);
                c.V1 = mem.ReadU16(c.S2 + 20);
                if (c.V1 != 0) {
                    c.A0 = c.V0 - 32;
                }
                else
                {
                    c.A0 = c.V0 - 32;
                    c.A0 = c.V0 + 96;
                }
                c.V0 = c.A0 & 255;
                c.V0 = (uint)((c.V0 < 65) ? 1 : 0);
                // Inside that window the step becomes 4, the sub-step 0 and halfword 150 becomes
                // 16. Byte 159 gets a random 0 or 1, and byte 164 is cleared.
                if (c.V0 == 0) {
                    c.V0 = 4;
                }
                else
                {
                    c.V0 = 4;
                    mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                    c.V0 = 16;
                    mem.WriteU16(c.S2 + 46, (ushort)0);
                    mem.WriteU16(c.S2 + 150, (ushort)c.V0);
                    c.RA = 0x801B5A9C;
                    Random_rare(c, m);
                    c.V0 = c.V0 & 1;
                    mem.WriteU8(c.S2 + 159, (byte)c.V0);
                    mem.WriteU8(c.S2 + 164, (byte)0);
                }
                // Whether or not the test passed, 148 is reloaded from the halfword table at
                // 0x80181B84. One of 8 entries is chosen by Random_rare & 7; for example, 5 reads
                // byte offset 10.
                c.RA = 0x801B5AB0;
                Random_rare(c, m);
                c.V0 = c.V0 & 7;
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 0x1B84);
                // L9 stores the new 148. Halfword 154 is a second, separate countdown: while it is
                // nonzero it is decremented and the call returns.
                L9:
                mem.WriteU16(c.S2 + 148, (ushort)c.V0);
                c.V0 = (uint)((int)((short)mem.ReadU16(c.S2 + 154)));
                if (c.V0 == 0) {
                    c.V1 = c.V0;
                }
                else
                {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1;
                    mem.WriteU16(c.S2 + 154, (ushort)c.V0);
                    goto L33;
                }
                // When 154 reaches 0, the same angle window is checked again. Success advances the
                // step by one with sub-step 0 and halfword 150 = 96. Either way, 154 is reset to
                // 512.
                c.A1 = 0x80070000;
                c.A1 = c.A1 + 0x33D8;
                c.A0 = c.S2;
                c.RA = 0x801B5AF8;
                GetAngleBetweenEntitiesShifted_rare(c, m);
                c.V1 = mem.ReadU16(c.S2 + 20);
                if (c.V1 != 0) {
                    c.A0 = c.V0 - 32;
                }
                else
                {
                    c.A0 = c.V0 - 32;
                    c.A0 = c.V0 + 96;
                }
                c.V0 = c.A0 & 255;
                c.V0 = (uint)((c.V0 < 65) ? 1 : 0);
                if (c.V0 == 0) {
                    c.V1 = 96;
                }
                else
                {
                    c.V1 = 96;
                    c.V0 = mem.ReadU16(c.S2 + 44);
                    mem.WriteU16(c.S2 + 46, (ushort)0);
                    mem.WriteU16(c.S2 + 150, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                }
                c.V0 = 512;
                mem.WriteU16(c.S2 + 154, (ushort)c.V0);
                goto L33;
                // L10: sub-step 0 continues below, sub-step 1 goes to the block after this one,
                // and sub-step 2 goes to L17. Any other value only reaches L1.
                L10:
                c.V1 = mem.ReadU16(c.S2 + 46);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((c.V1 < 2) ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((c.V1 < 2) ? 1 : 0);
                    if (c.V0 != 0) {
                        if (c.V1 != 0) {
                            goto L1;
                        }
                    }
                    else
                    {
                        c.V0 = 2;
                        if (c.V1 != c.V0) {
                            goto L1;
                        }
                        goto L17;
                    }
                    // Sub-step 0: halfword 152 grows by 24 per call while it is under 1536. Parent
                    // byte 128 then moves by byte 153, the high byte of 152: it is subtracted when
                    // halfword 20 is nonzero and added when it is zero, wrapping at 256. For
                    // example, 152 = 1048 gives 153 = 4.
                    c.V0 = mem.ReadU16(c.S2 + 152);
                    c.V0 = (uint)((c.V0 < 1536) ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU16(c.S2 + 152);
                        c.V0 = c.V0 + 24;
                        mem.WriteU16(c.S2 + 152, (ushort)c.V0);
                    }
                    c.V0 = mem.ReadU16(c.S2 + 20);
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU8(c.S2 + 128);
                        c.V1 = mem.ReadU8(c.S2 + 153);
                        c.V0 = c.V0 - c.V1;
                    }
                    else
                    {
                        c.V0 = mem.ReadU8(c.S2 + 128);
                        c.V1 = mem.ReadU8(c.S2 + 153);
                        c.V0 = c.V0 + c.V1;
                    }
                    mem.WriteU8(c.S2 + 128, (byte)c.V0);
                    // Word 136 drops by 4096 per call while it is above 0x28000. For example,
                    // 0x2A000 reaches 0x28000 after two calls and then stops.
                    c.V0 = 131072;
                    c.V1 = mem.ReadU32(c.S2 + 136);
                    c.V0 = c.V0 | 32768;
                    c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                    if (c.V0 == 0) {
                        c.S1 = c.S2;
                    }
                    else
                    {
                        c.S1 = c.S2;
                        c.V0 = c.V1 - 4096;
                        mem.WriteU32(c.S2 + 136, c.V0);
                    }
                    // Per-child pass with A1 = child + 131. Field 132, read as signed, drops by 8
                    // while it is 161 or more. Byte 128 becomes the previous record's byte 128
                    // (read at A1 - 191) minus parent byte 129, so each child trails its
                    // predecessor by that amount. The first child follows the parent.
                    c.S3 = 23;
                    c.A1 = c.S2 + 131;
                    c.A1 = c.A1 + 188;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)((short)mem.ReadU16(c.A1 + 1)));
                        c.V1 = c.V0;
                        c.V0 = (uint)(((int)c.V0 < 161) ? 1 : 0);
                        if (c.V0 != 0) {
                            c.S1 = c.S1 + 188;
                        }
                        else
                        {
                            c.S1 = c.S1 + 188;
                            c.V0 = c.V1 - 8;
                            mem.WriteU16(c.A1 + 1, (ushort)c.V0);
                        }
                        c.V0 = mem.ReadU8(c.A1 - 191);
                        c.V1 = mem.ReadU8(c.S2 + 129);
                        c.V0 = c.V0 - c.V1;
                        mem.WriteU8(c.A1 - 3, (byte)c.V0);
                        // Every child except the last takes the next child's byte 131 before that
                        // child is updated. Values therefore move one record toward the parent per
                        // call.
                        c.V0 = c.S3 << 16;
                        if (c.V0 != 0) {
                            c.V0 = mem.ReadU8(c.A1 + 188);
                            mem.WriteU8(c.A1, (byte)c.V0);
                        }
                        else
                        {
                            // The last child is the source of those values. A zero byte 131 is
                            // left alone. A positive value steps down by one only when this
                            // child's new byte 128 is 0..63 or 192..255. A value with bit 7 set
                            // steps up by one only when byte 128 is 64..191.
                            c.A0 = mem.ReadU8(c.A1);
                            if (c.A0 == 0) {
                                c.V0 = c.S3 - 1;
                                goto L11;
                            }
                            c.V0 = c.S3 - 1;
                            c.V0 = c.A0 & 128;
                            if (c.V0 == 0) {
                                c.V0 = mem.ReadU8(c.A1 - 3);
                                c.V0 = c.V0 - 64;
                                c.V0 = c.V0 & 128;
                                if (c.V0 == 0) {
                                    c.V0 = c.S3 - 1;
                                    goto L11;
                                }
                                c.V0 = c.S3 - 1;
                                c.V0 = c.A0 - 1;
                            }
                            else
                            {
                                c.V0 = mem.ReadU8(c.A1 - 3);
                                c.V0 = c.V0 + 64;
                                c.V0 = c.V0 & 128;
                                if (c.V0 == 0) {
                                    c.V0 = c.S3 - 1;
                                    goto L11;
                                }
                                c.V0 = c.S3 - 1;
                                c.V0 = c.A0 + 1;
                            }
                            mem.WriteU8(c.A1, (byte)c.V0);
                        }
                        c.V0 = c.S3 - 1;
                        L11:
                        c.S3 = c.V0;
                        c.V0 = c.V0 << 16;
                        if (((int)c.V0 < 0)) {
                            break;
                        }
                        c.A1 = c.A1 + 188;
                    }
                    c.A1 = c.A1 + 188;
                    c.A1 = c.A1 - 188;
                    // While halfword 150 is still running, it is decremented at L19 and the
                    // sub-step does not change.
                    c.V0 = (uint)((int)((short)mem.ReadU16(c.S2 + 150)));
                    if (c.V0 != 0) {
                        c.V1 = c.V0;
                        goto L19;
                    }
                    c.V1 = c.V0;
                    // When halfword 150 reaches 0, the angle a from the parent to 0x800733D8 is
                    // computed. Parent byte 130 becomes a + 64 when halfword 20 is zero, or a +
                    // 192 when it is nonzero. The last child's byte 158 becomes a (S1 still points
                    // at it after the pass), and the sub-step advances.
                    c.A1 = 0x80070000;
                    c.A1 = c.A1 + 0x33D8;
                    c.A0 = c.S2;
                    c.RA = 0x801B5CDC;
                    GetAngleBetweenEntitiesShifted_rare(c, m);
                    c.V1 = c.V0;
                    c.V0 = mem.ReadU16(c.S2 + 20);
                    if (c.V0 == 0) {
                        c.A0 = c.V1;
                    }
                    else
                    {
                        c.A0 = c.V1;
                        c.V0 = c.V1 + 192;
                        goto L12;
                    }
                    c.V0 = c.V1 + 64;
                    L12:
                    mem.WriteU8(c.S2 + 130, (byte)c.V0);
                    mem.WriteU8(c.S1 + 158, (byte)c.A0);
                    c.V0 = mem.ReadU16(c.S2 + 46);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                    goto L1;
                }
                // Sub-step 1 runs func_us_801B5408 and moves byte 128 as in sub-step 0. It then
                // recomputes each child's byte 128 from its predecessor and moves each child's
                // byte 131 toward parent byte 130.
                c.RA = 0x801B5D20;
                func_us_801B5408(c, m);
                c.V0 = mem.ReadU16(c.S2 + 20);
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU8(c.S2 + 128);
                    c.V1 = mem.ReadU8(c.S2 + 153);
                    c.V0 = c.V0 - c.V1;
                }
                else
                {
                    c.V0 = mem.ReadU8(c.S2 + 128);
                    c.V1 = mem.ReadU8(c.S2 + 153);
                    c.V0 = c.V0 + c.V1;
                }
                mem.WriteU8(c.S2 + 128, (byte)c.V0);
                c.S1 = c.S2;
                c.A2 = c.S2 + 4512;
                c.S3 = 23;
                c.S1 = c.S1 + 188;
                // For child byte b and target t, let d = b - t. A move happens only when the last
                // child's byte 128 lies in the half set by d's sign. For negative d, b rises by 4,
                // and for positive d it falls by 4; when d is -3..-1 or 1..3, b is set straight to
                // t. For example, b = 100 and t = 110 give d = 246 and b becomes 104, while b =
                // 108 gives d = 254 and b becomes 110.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.S1 - 60);
                    c.V1 = mem.ReadU8(c.S2 + 129);
                    c.A1 = mem.ReadU8(c.S1 + 131);
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU8(c.S1 + 128, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.S2 + 130);
                    c.A0 = c.A1 - c.V0;
                    c.V1 = c.A0 & 255;
                    if (c.V1 == 0) {
                        c.V0 = c.A0 & 128;
                    }
                    else
                    {
                        c.V0 = c.A0 & 128;
                        if (c.V0 != 0) {
                            c.V0 = mem.ReadU8(c.A2 + 128);
                            c.V0 = c.V0 + 64;
                            c.V0 = c.V0 & 128;
                            if (c.V0 == 0) {
                                c.V0 = c.S3 - 1;
                                goto L16;
                            }
                            c.V0 = c.S3 - 1;
                            c.V0 = (uint)((c.V1 < 253) ? 1 : 0);
                            if (c.V0 == 0) {
                                c.V0 = c.A1 + 4;
                                goto L13;
                            }
                            c.V0 = c.A1 + 4;
                            mem.WriteU8(c.S1 + 131, (byte)c.V0);
                            goto L15;
                        }
                        c.V0 = mem.ReadU8(c.A2 + 128);
                        c.V0 = c.V0 - 64;
                        c.V0 = c.V0 & 128;
                        if (c.V0 == 0) {
                            c.V0 = c.S3 - 1;
                            goto L16;
                        }
                        c.V0 = c.S3 - 1;
                        c.V0 = (uint)((c.V1 < 4) ? 1 : 0);
                        if (c.V0 == 0) {
                            c.V0 = c.A1 + 252;
                            goto L14;
                        }
                        c.V0 = c.A1 + 252;
                        // L13: b - d equals t, so the byte lands exactly on the target.
                        L13:
                        c.V0 = c.A1 - c.A0;
                        mem.WriteU8(c.S1 + 131, (byte)c.V0);
                        goto L15;
                        L14:
                        mem.WriteU8(c.S1 + 131, (byte)c.V0);
                        goto L15;
                    }
                    // The first child whose byte 131 already equals the target ends the pass. The
                    // routine stored at 0x8003C7DC gets 1558, halfword 150 becomes 64, the last
                    // child's fields 66 = 1 and 64 = 8, and the sub-step advances. Children after
                    // that one keep their old byte 128 for this call.
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3824);
                    c.A0 = 1558;
                    c.RA = 0x801B5E10;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = mem.ReadU16(c.S2 + 46);
                    c.V0 = 64;
                    mem.WriteU16(c.S2 + 150, (ushort)c.V0);
                    c.V0 = 1;
                    mem.WriteU16(c.S2 + 4578, (ushort)c.V0);
                    c.V0 = 8;
                    mem.WriteU16(c.S2 + 4576, (ushort)c.V0);
                    c.V1 = c.V1 + 1;
                    mem.WriteU16(c.S2 + 46, (ushort)c.V1);
                    goto L1;
                    L15:
                    c.V0 = c.S3 - 1;
                    L16:
                    c.S3 = c.V0;
                    c.V0 = c.V0 << 16;
                    if (((int)c.V0 < 0)) {
                        break;
                    }
                    c.S1 = c.S1 + 188;
                }
                c.S1 = c.S1 + 188;
                goto L1;
                // L17 (sub-step 2): halfword 152 falls by 64 per call while it is above 1024, and
                // byte 128 moves as before. Each child's byte 128 trails its predecessor, and its
                // field 132 drops by 16 while it is 33 or more.
                L17:
                c.RA = 0x801B5E5C;
                func_us_801B5408(c, m);
                c.V0 = mem.ReadU16(c.S2 + 152);
                c.V0 = (uint)((c.V0 < 1025) ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU16(c.S2 + 152);
                    c.V0 = c.V0 - 64;
                    mem.WriteU16(c.S2 + 152, (ushort)c.V0);
                }
                c.V0 = mem.ReadU16(c.S2 + 20);
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU8(c.S2 + 128);
                    c.V1 = mem.ReadU8(c.S2 + 153);
                    c.V0 = c.V0 - c.V1;
                }
                else
                {
                    c.V0 = mem.ReadU8(c.S2 + 128);
                    c.V1 = mem.ReadU8(c.S2 + 153);
                    c.V0 = c.V0 + c.V1;
                }
                mem.WriteU8(c.S2 + 128, (byte)c.V0);
                c.S1 = c.S2;
                c.S3 = 23;
                c.A1 = c.S2 + 132;
                c.A1 = c.A1 + 188;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.A1 - 192);
                    c.A0 = mem.ReadU8(c.S2 + 129);
                    c.V1 = (uint)((int)((short)mem.ReadU16(c.A1)));
                    c.V0 = c.V0 - c.A0;
                    mem.WriteU8(c.A1 - 4, (byte)c.V0);
                    c.V0 = c.V1;
                    c.V1 = (uint)(((int)c.V1 < 33) ? 1 : 0);
                    if (c.V1 != 0) {
                        c.S1 = c.S1 + 188;
                    }
                    else
                    {
                        c.S1 = c.S1 + 188;
                        c.V0 = c.V0 - 16;
                        mem.WriteU16(c.A1, (ushort)c.V0);
                    }
                    c.V0 = c.S3 - 1;
                    c.S3 = c.V0;
                    c.V0 = c.V0 << 16;
                    if (((int)c.V0 < 0)) {
                        break;
                    }
                    c.A1 = c.A1 + 188;
                }
                c.A1 = c.A1 + 188;
                c.A1 = c.A1 - 188;
                // Word 136 grows by 18000 per call while it is at most 0x5FFFF. Once it is above
                // that, the last child's fields 66 and 64 are set to 1 instead. For example,
                // 0x5F000 + 18000 = 0x63650, and the next call takes the other branch.
                c.V0 = 0x50000;
                c.V1 = mem.ReadU32(c.S2 + 136);
                c.V0 = c.V0 | 65535;
                c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    c.V0 = c.V1 + 18000;
                    mem.WriteU32(c.S2 + 136, c.V0);
                    goto L18;
                }
                c.S1 = c.S2 + 4512;
                mem.WriteU16(c.S2 + 4578, (ushort)c.V0);
                mem.WriteU16(c.S2 + 4576, (ushort)c.V0);
                // L18 and L19 count halfword 150 down by one per call. At 0, control goes to L20
                // instead.
                L18:
                c.V0 = (uint)((int)((short)mem.ReadU16(c.S2 + 150)));
                if (c.V0 == 0) {
                    c.V1 = c.V0;
                    goto L20;
                }
                c.V1 = c.V0;
                L19:
                c.V0 = c.V1 - 1;
                mem.WriteU16(c.S2 + 150, (ushort)c.V0);
                goto L1;
                // L20: the step goes back by one with sub-step 0. The last child's byte 158 is set
                // to 64 when halfword 20 is nonzero, or 192 when it is zero; S1 points at the last
                // child on every path into here.
                L20:
                c.V0 = mem.ReadU16(c.S2 + 44);
                c.V1 = mem.ReadU16(c.S2 + 20);
                mem.WriteU16(c.S2 + 46, (ushort)0);
                c.V0 = c.V0 - 1;
                if (c.V1 == 0) {
                    mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                }
                else
                {
                    mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                    c.V0 = 64;
                    goto L21;
                }
                c.V0 = 192;
                L21:
                mem.WriteU8(c.S1 + 158, (byte)c.V0);
                goto L1;
                // L22: word 136 drops by 0x4000 per call while it is above 0x38000. Once it is no
                // longer above, it is pinned at 0x38000 and halfword 150 counts down. At 0 the
                // step becomes 1 and halfword 152 is cleared, while the sub-step is left as it is.
                L22:
                c.A0 = 196608;
                c.V1 = mem.ReadU32(c.S2 + 136);
                c.A0 = c.A0 | 32768;
                c.V0 = (uint)(((int)c.A0 < (int)c.V1) ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = c.V1 - 16384;
                }
                else
                {
                    c.V0 = c.V1 - 16384;
                    c.V0 = (uint)((int)((short)mem.ReadU16(c.S2 + 150)));
                    mem.WriteU32(c.S2 + 136, c.A0);
                    if (c.V0 == 0) {
                        c.V1 = c.V0;
                    }
                    else
                    {
                        c.V1 = c.V0;
                        c.V0 = c.V1 - 1;
                        mem.WriteU16(c.S2 + 150, (ushort)c.V0);
                        goto L1;
                    }
                    c.V0 = 1;
                    mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                    mem.WriteU16(c.S2 + 152, (ushort)0);
                    goto L1;
                }
                mem.WriteU32(c.S2 + 136, c.V0);
                goto L1;
                // L23: when byte 159 is set, the last child's byte 130 moves 2 per call toward its
                // byte 158, with the direction taken from the sign of their 8-bit difference. When
                // byte 159 is clear, func_us_801B5408 runs instead.
                L23:
                c.V0 = mem.ReadU8(c.S2 + 159);
                if (c.V0 != 0) {
                    c.V1 = mem.ReadU8(c.S2 + 4642);
                    c.V0 = mem.ReadU8(c.S2 + 4670);
                    if (c.V1 == c.V0) {
                        c.A0 = c.V1 - c.V0;
                    }
                    else
                    {
                        c.A0 = c.V1 - c.V0;
                        c.V0 = c.A0 & 128;
                        if (c.V0 == 0) {
                            c.V0 = c.V1 + 2;
                        }
                        else
                        {
                            c.V0 = c.V1 + 2;
                            mem.WriteU8(c.S2 + 4642, (byte)c.V0);
                            goto L24;
                        }
                        c.V0 = c.V1 + 254;
                        mem.WriteU8(c.S2 + 4642, (byte)c.V0);
                    }
                }
                else
                {
                    c.RA = 0x801B6018;
                    func_us_801B5408(c, m);
                }
                // L24: sub-step 0 goes to L25, sub-step 1 to the block after this dispatch, and
                // sub-step 2 to L28. Other values only reach L1.
                L24:
                c.V1 = mem.ReadU16(c.S2 + 46);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((c.V1 < 2) ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((c.V1 < 2) ? 1 : 0);
                    if (c.V0 != 0) {
                        if (c.V1 == 0) {
                            c.V1 = 65376;
                            goto L25;
                        }
                        c.V1 = 65376;
                        goto L1;
                    }
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L1;
                    }
                    goto L28;
                    // L25: halfword 152 drops by 160 per call, by adding 0xFF60 in 16 bits. For
                    // example, starting from 1024 it is 64 after six calls and 0xFFA0 on the
                    // seventh, and that set bit 15 moves on.
                    L25:
                    c.V0 = mem.ReadU16(c.S2 + 152);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S2 + 152, (ushort)c.V0);
                    c.V0 = c.V0 & 32768;
                    if (c.V0 == 0) {
                        c.S1 = c.S2 + 4512;
                    }
                    else
                    {
                        // On the wrap, 152 is cleared and the sub-step advances. The angle from
                        // the last child to 0x800733D8 goes to the last child's byte 158 when byte
                        // 159 is 0, and to the parent's byte 158 otherwise. The last child's
                        // fields 80 and 82 are zeroed.
                        c.S1 = c.S2 + 4512;
                        c.A0 = c.S1;
                        c.V0 = mem.ReadU16(c.S2 + 46);
                        c.A1 = 0x80070000;
                        c.A1 = c.A1 + 0x33D8;
                        mem.WriteU16(c.S2 + 152, (ushort)0);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                        c.RA = 0x801B6090;
                        GetAngleBetweenEntitiesShifted_rare(c, m);
                        c.V1 = mem.ReadU8(c.S2 + 159);
                        if (c.V1 != 0) {
                            c.A0 = c.V0;
                        }
                        else
                        {
                            c.A0 = c.V0;
                            mem.WriteU8(c.S2 + 4670, (byte)c.A0);
                            goto L26;
                        }
                        mem.WriteU8(c.S2 + 158, (byte)c.A0);
                        L26:
                        mem.WriteU16(c.S1 + 80, (ushort)0);
                        mem.WriteU16(c.S1 + 82, (ushort)0);
                        goto L1;
                    }
                    // Until the wrap, func_us_801B5250 runs on each call.
                    c.RA = 0x801B60C0;
                    func_us_801B5250(c, m);
                    goto L1;
                }
                // Sub-step 1 hands AnimateEntity_rare the stack copy of the 0x801A54A8 block and
                // the last child. AllocEntity_rare then gets 0x8007A958 in A0 and the address 6016
                // bytes past it in A1.
                c.A0 = c.SP + 16;
                c.S0 = c.S2 + 4512;
                c.A1 = c.S0;
                c.RA = 0x801B60D8;
                AnimateEntity_rare(c, m);
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 0x56A8;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801B60E8;
                AllocEntity_rare(c, m);
                c.S1 = c.V0;
                // When a record comes back and halfword 150 is nonzero, 150 drops by one and the
                // new record is set up. 0x801A9F58 runs on it, and 0x801A922C is called with 41,
                // the last child and the new record. Field 124 points to the last child, field 20
                // is copied from the parent, and field 36 becomes the parent's 36 + 9.
                if (c.S1 != 0) {
                    c.V0 = (uint)((int)((short)mem.ReadU16(c.S2 + 150)));
                    if (c.V0 == 0) {
                        c.V1 = c.V0;
                    }
                    else
                    {
                        c.V1 = c.V0;
                        c.V0 = c.V1 - 1;
                        c.A0 = c.S1;
                        mem.WriteU16(c.S2 + 150, (ushort)c.V0);
                        c.RA = 0x801B6114;
                        Dispatcher.Call(c, m, 0x801A9F58);
                        c.A0 = 41;
                        c.A1 = c.S0;
                        c.A2 = c.S1;
                        c.RA = 0x801B6124;
                        Dispatcher.Call(c, m, 0x801A922C);
                        mem.WriteU32(c.S1 + 124, c.S0);
                        c.V0 = mem.ReadU16(c.S2 + 20);
                        mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                        // Field 48 of the new record depends on byte 159. When it is set, field 48
                        // is 128 plus the counter in byte 164 (cleared when L8 sets step 4), so
                        // successive records get 128, 129, and so on. Otherwise field 48 is set to
                        // 1 only when the decremented 150 equals 15.
                        c.V0 = mem.ReadU8(c.S2 + 159);
                        if (c.V0 == 0) {
                            c.V0 = 15;
                        }
                        else
                        {
                            c.V0 = 15;
                            c.V0 = mem.ReadU8(c.S2 + 164);
                            c.V0 = c.V0 + 128;
                            mem.WriteU16(c.S1 + 48, (ushort)c.V0);
                            c.V0 = mem.ReadU8(c.S2 + 164);
                            c.V0 = c.V0 + 1;
                            mem.WriteU8(c.S2 + 164, (byte)c.V0);
                            goto L27;
                        }
                        c.V1 = (uint)((int)((short)mem.ReadU16(c.S2 + 150)));
                        if (c.V1 != c.V0) {
                            c.V0 = 1;
                        }
                        else
                        {
                            c.V0 = 1;
                            mem.WriteU16(c.S1 + 48, (ushort)c.V0);
                        }
                        L27:
                        c.V0 = mem.ReadU16(c.S2 + 36);
                        c.V0 = c.V0 + 9;
                        mem.WriteU16(c.S1 + 36, (ushort)c.V0);
                        goto L1;
                    }
                }
                // A zero from AllocEntity_rare or an expired halfword 150 ends this sub-step.
                // Halfword 150 becomes 48, the last child's fields 80 and 82 are zeroed, and the
                // sub-step advances.
                c.V1 = mem.ReadU16(c.S2 + 46);
                c.V0 = 48;
                mem.WriteU16(c.S2 + 150, (ushort)c.V0);
                mem.WriteU16(c.S2 + 4592, (ushort)0);
                mem.WriteU16(c.S2 + 4594, (ushort)0);
                c.V1 = c.V1 + 1;
                mem.WriteU16(c.S2 + 46, (ushort)c.V1);
                goto L1;
                // L28 (sub-step 2) counts halfword 150 down. At exactly 24, the routine stored at
                // 0x8003C7DC gets 1621. If byte 159 is also set, the last child's byte 158 moves
                // 32 toward the parent's byte 158: +32 when their 8-bit difference is negative,
                // -32 otherwise. Below 25, AnimateEntity_rare runs each call with the 0x801A54B0
                // copy and the last child.
                L28:
                c.V1 = (uint)((int)((short)mem.ReadU16(c.S2 + 150)));
                if (c.V1 == 0) {
                    c.V0 = 24;
                }
                else
                {
                    c.V0 = 24;
                    if (c.V1 == c.V0) {
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x3824);
                        c.A0 = 1621;
                        c.RA = 0x801B61DC;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU8(c.S2 + 159);
                        if (c.V0 != 0) {
                            c.V0 = mem.ReadU8(c.S2 + 4670);
                            c.V1 = mem.ReadU8(c.S2 + 158);
                            c.V0 = c.V0 - c.V1;
                            c.V0 = c.V0 & 128;
                            if (c.V0 != 0) {
                                c.V0 = mem.ReadU8(c.S2 + 4670);
                                c.V0 = c.V0 + 32;
                            }
                            else
                            {
                                c.V0 = mem.ReadU8(c.S2 + 4670);
                                c.V0 = c.V0 + 224;
                            }
                            mem.WriteU8(c.S2 + 4670, (byte)c.V0);
                        }
                    }
                    c.V0 = (uint)((int)((short)mem.ReadU16(c.S2 + 150)));
                    c.V0 = (uint)(((int)c.V0 < 25) ? 1 : 0);
                    if (c.V0 == 0) {
                        c.A0 = c.SP + 24;
                    }
                    else
                    {
                        c.A0 = c.SP + 24;
                        c.A1 = c.S2 + 4512;
                        c.RA = 0x801B6240;
                        AnimateEntity_rare(c, m);
                    }
                    c.V0 = mem.ReadU16(c.S2 + 150);
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.S2 + 150, (ushort)c.V0);
                    goto L1;
                }
                // When halfword 150 reaches 0, the step becomes 1 and the sub-step 0. The last
                // child's byte 158 becomes 64 when halfword 20 is nonzero, or 192 when it is zero.
                c.V1 = mem.ReadU16(c.S2 + 20);
                c.V0 = 1;
                mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                if (c.V1 == 0) {
                    mem.WriteU16(c.S2 + 46, (ushort)0);
                }
                else
                {
                    mem.WriteU16(c.S2 + 46, (ushort)0);
                    c.V0 = 64;
                    goto L29;
                }
                c.V0 = 192;
                L29:
                mem.WriteU8(c.S2 + 4670, (byte)c.V0);
                goto L1;
                // L30: word 160 is added to word 136 on every call. It is set to 0x4000 when 136
                // is at most 0x4FFFF, and to -0x4000 when 136 is above 0x60000. Between those
                // bounds it keeps its value, so 136 turns around at each bound. For example,
                // 0x48000 with 0x4000 becomes 0x4C000.
                L30:
                c.V0 = 262144;
                c.V1 = mem.ReadU32(c.S2 + 136);
                c.V0 = c.V0 | 65535;
                c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 393216;
                }
                else
                {
                    c.V0 = 393216;
                    c.V0 = 16384;
                    mem.WriteU32(c.S2 + 160, c.V0);
                    c.V1 = mem.ReadU32(c.S2 + 136);
                    c.V0 = 393216;
                }
                c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 4294950912;
                }
                else
                {
                    c.V0 = 4294950912;
                    mem.WriteU32(c.S2 + 160, c.V0);
                }
                c.V0 = mem.ReadU32(c.S2 + 136);
                c.A0 = mem.ReadU32(c.S2 + 160);
                // Halfword 152 climbs by 32 per call while it is below 4096, and byte 128 then
                // moves by byte 153 as in the other handlers.
                c.V1 = mem.ReadU16(c.S2 + 152);
                c.V0 = c.V0 + c.A0;
                c.V1 = (uint)((c.V1 < 4096) ? 1 : 0);
                if (c.V1 == 0) {
                    mem.WriteU32(c.S2 + 136, c.V0);
                }
                else
                {
                    mem.WriteU32(c.S2 + 136, c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 152);
                    c.V0 = c.V0 + 32;
                    mem.WriteU16(c.S2 + 152, (ushort)c.V0);
                }
                c.V0 = mem.ReadU16(c.S2 + 20);
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU8(c.S2 + 128);
                    c.V1 = mem.ReadU8(c.S2 + 153);
                    c.V0 = c.V0 - c.V1;
                }
                else
                {
                    c.V0 = mem.ReadU8(c.S2 + 128);
                    c.V1 = mem.ReadU8(c.S2 + 153);
                    c.V0 = c.V0 + c.V1;
                }
                mem.WriteU8(c.S2 + 128, (byte)c.V0);
                // Repeats the per-child pass from sub-step 0 of L10, with one difference. Field
                // 132 now rises by 2 per call while it is below field 134, which ring setup filled
                // with the same value as 132.
                c.S3 = 23;
                c.A1 = c.S2 + 131;
                c.A1 = c.A1 + 188;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)((short)mem.ReadU16(c.A1 + 1)));
                    c.V1 = (uint)((int)((short)mem.ReadU16(c.A1 + 3)));
                    c.A0 = c.V0;
                    c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = c.A0 + 2;
                    }
                    else
                    {
                        c.V0 = c.A0 + 2;
                        mem.WriteU16(c.A1 + 1, (ushort)c.V0);
                    }
                    c.V0 = mem.ReadU8(c.A1 - 191);
                    c.V1 = mem.ReadU8(c.S2 + 129);
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU8(c.A1 - 3, (byte)c.V0);
                    c.V0 = c.S3 << 16;
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU8(c.A1 + 188);
                        mem.WriteU8(c.A1, (byte)c.V0);
                    }
                    else
                    {
                        c.A0 = mem.ReadU8(c.A1);
                        if (c.A0 == 0) {
                            c.V0 = c.S3 - 1;
                            goto L31;
                        }
                        c.V0 = c.S3 - 1;
                        c.V0 = c.A0 & 128;
                        if (c.V0 == 0) {
                            c.V0 = mem.ReadU8(c.A1 - 3);
                            c.V0 = c.V0 - 64;
                            c.V0 = c.V0 & 128;
                            if (c.V0 == 0) {
                                c.V0 = c.S3 - 1;
                                goto L31;
                            }
                            c.V0 = c.S3 - 1;
                            c.V0 = c.A0 - 1;
                        }
                        else
                        {
                            c.V0 = mem.ReadU8(c.A1 - 3);
                            c.V0 = c.V0 + 64;
                            c.V0 = c.V0 & 128;
                            if (c.V0 == 0) {
                                c.V0 = c.S3 - 1;
                                goto L31;
                            }
                            c.V0 = c.S3 - 1;
                            c.V0 = c.A0 + 1;
                        }
                        mem.WriteU8(c.A1, (byte)c.V0);
                    }
                    c.V0 = c.S3 - 1;
                    L31:
                    c.S3 = c.V0;
                    c.V0 = c.V0 << 16;
                    if (((int)c.V0 < 0)) {
                        break;
                    }
                    c.A1 = c.A1 + 188;
                }
                c.A1 = c.A1 + 188;
                // After the pass, func_us_801B4F00 runs. Halfword 150 then decides between
                // creating new records and the final teardown.
                c.RA = 0x801B63E0;
                func_us_801B4F00(c, m);
                c.V0 = (uint)((int)((short)mem.ReadU16(c.S2 + 150)));
                if (c.V0 == 0) {
                    c.V1 = c.V0;
                }
                else
                {
                    // While halfword 150 is running it drops by one. When the new value is
                    // divisible by 8, the routine at 0x8003C7DC gets 1619. Only even values go on
                    // to allocate.
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1;
                    mem.WriteU16(c.S2 + 150, (ushort)c.V0);
                    c.V0 = c.V0 & 7;
                    if (c.V0 == 0) {
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x3824);
                        c.A0 = 1619;
                        c.RA = 0x801B6418;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    c.V0 = mem.ReadU16(c.S2 + 150);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0) {
                        goto L33;
                    }
                    // AllocEntity_rare gets 0x8007D858 in A0 and the address 6016 bytes past it in
                    // A1, and a zero result ends the call. The new record is passed with 2 and the
                    // last child to 0x801A922C and gets field 48 = 1. Its field 2 is shifted by
                    // (Random_rare & 31) - 16, which is -16..15, and field 36 becomes the parent's
                    // 36 + 9.
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 0x27A8;
                    c.A1 = c.A0 + 6016;
                    c.RA = 0x801B643C;
                    AllocEntity_rare(c, m);
                    c.S1 = c.V0;
                    if (c.S1 == 0) {
                        c.A0 = 2;
                        goto L33;
                    }
                    c.A0 = 2;
                    c.A1 = c.S2 + 4512;
                    c.A2 = c.S1;
                    c.RA = 0x801B6454;
                    Dispatcher.Call(c, m, 0x801A922C);
                    c.V0 = 1;
                    mem.WriteU16(c.S1 + 48, (ushort)c.V0);
                    c.RA = 0x801B6460;
                    Random_rare(c, m);
                    c.V1 = mem.ReadU16(c.S1 + 2);
                    c.V0 = c.V0 & 31;
                    c.V1 = c.V1 - 16;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S1 + 2, (ushort)c.V1);
                    c.V0 = mem.ReadU16(c.S2 + 36);
                    c.V0 = c.V0 + 9;
                    mem.WriteU16(c.S1 + 36, (ushort)c.V0);
                    goto L33;
                }
                // When halfword 150 reaches 0, the teardown pass runs over the 24 children with S0
                // = child + 86, and every child has byte 25 cleared. Children visited with an odd
                // count (S3 = 23, 21, …, that is the 1st, 3rd, …) get field 38 = 2, word 40 =
                // 0x801AC1EC and field 48 = 1.
                c.S1 = c.S2;
                c.S3 = 23;
                c.S0 = c.S2 + 86;
                c.S0 = c.S0 + 188;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.S1 = c.S1 + 188;
                    c.V0 = c.S3 & 1;
                    if (c.V0 == 0) {
                        mem.WriteU8(c.S0 - 61, (byte)0);
                    }
                    else
                    {
                        mem.WriteU8(c.S0 - 61, (byte)0);
                        c.V0 = 2;
                        mem.WriteU16(c.S0 - 48, (ushort)c.V0);
                        c.V0 = 0x801B0000;
                        c.V0 = c.V0 - 0x3E14;
                        mem.WriteU32(c.S0 - 46, c.V0);
                        c.V0 = 1;
                        mem.WriteU16(c.S0 - 38, (ushort)c.V0);
                        goto L32;
                    }
                    // Children with an even count depend on the parent's halfword 48 shifted right
                    // by 1. When that value is nonzero, they get field 38 = 3, word 40 =
                    // 0x801AB978, field 48 = the value, and fields 36 and 86 = 0. When it is 0,
                    // the routine at 0x801A9F58 is called on the child instead.
                    c.V0 = mem.ReadU16(c.S2 + 48);
                    c.V0 = c.V0 >> 1;
                    if (c.V0 == 0) {
                        c.A1 = c.V0;
                    }
                    else
                    {
                        c.A1 = c.V0;
                        c.V0 = 3;
                        mem.WriteU16(c.S0 - 48, (ushort)c.V0);
                        c.V0 = 0x801B0000;
                        c.V0 = c.V0 - 0x4688;
                        mem.WriteU32(c.S0 - 46, c.V0);
                        mem.WriteU16(c.S0 - 38, (ushort)c.A1);
                        mem.WriteU16(c.S0 - 50, (ushort)0);
                        mem.WriteU16(c.S0, (ushort)0);
                        goto L32;
                    }
                    c.A0 = c.S1;
                    c.RA = 0x801B6508;
                    Dispatcher.Call(c, m, 0x801A9F58);
                    L32:
                    c.V0 = c.S3 - 1;
                    c.S3 = c.V0;
                    c.V0 = c.V0 << 16;
                    if (((int)c.V0 < 0)) {
                        break;
                    }
                    c.S0 = c.S0 + 188;
                }
                c.S0 = c.S0 + 188;
                c.S0 = c.S0 - 188;
                // Finally, 0x801A9F58 runs on the parent, the routine at 0x8003C7DC gets 1632, and
                // the routine at 0x8003C7C0 gets 1.
                c.A0 = c.S2;
                c.RA = 0x801B6528;
                Dispatcher.Call(c, m, 0x801A9F58);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                c.A0 = 1632;
                c.RA = 0x801B653C;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3840);
                c.A0 = 1;
                c.RA = 0x801B6550;
                Dispatcher.Call(c, m, c.V0);
            }
            // L33 restores RA and S0–S5 from the frame and pops the 152 bytes, so the caller gets
            // back the register values it had at entry.
            L33:
            c.RA = mem.ReadU32(c.SP + 144);
            c.S5 = mem.ReadU32(c.SP + 140);
            c.S4 = mem.ReadU32(c.SP + 136);
            c.S3 = mem.ReadU32(c.SP + 132);
            c.S2 = mem.ReadU32(c.SP + 128);
            c.S1 = mem.ReadU32(c.SP + 124);
            c.S0 = mem.ReadU32(c.SP + 120);
            c.SP = c.SP + 152;
        }
    }
}
