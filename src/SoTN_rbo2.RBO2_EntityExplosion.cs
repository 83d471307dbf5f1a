/*
 * Three routines that act on an object whose fields sit at fixed offsets from the pointer passed
 * in A0, working through a CpuContext register set and a PSMemory image. RBO2_EntityExplosion sets
 * such an object up while the halfword at offset 44 is zero; on later calls it adds the word at
 * offset 12 into offset 4 and animates the object. RBO2_EntityEquipItemDrop runs a state machine
 * keyed on offset 44. In it, one state claims a slot in a 32-entry halfword table and a record
 * index, storing the index at offset 100 and a blink counter at offset 124. RBO2_BlinkItem reads
 * that index and receives the counter in A1 to rewrite a 52-byte record around the object.
 * Arguments and results pass in the A and V registers, and the two larger routines save their S
 * registers and RA on the stack at SP and restore them before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo2
    {
        /// <summary>
        /// Called once per update for the object in A0. A zero halfword at offset 44 selects setup;
        /// any other value selects the per-call branch, which accumulates offset 12 into offset 4
        /// and animates the object with a table entry chosen by offset 48.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_EntityExplosion(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // Reserves 24 bytes at SP and saves S0 and RA there. S0 must survive the calls below
            // because it holds the object pointer for the whole routine, and the epilogue restores
            // both.
            c.SP = (uint)(c.SP - 24);
            mem.WriteU32((uint)(c.SP + 16), c.S0);
            c.S0 = c.A0;
            mem.WriteU32((uint)(c.SP + 20), c.RA);
            c.V0 = mem.ReadU16((uint)(c.S0 + 44));
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000 + 1088;
                // RA is loaded with the resume address before the call so the callee sees the
                // expected return address in the register set; control still comes back through
                // the C# call.
                c.RA = 0x801A715C;
                SoTN_rbo2.RBO2_InitializeEntity(c, m);
                // These stores come after RBO2_InitializeEntity returns, so 2 at offset 84 and
                // zeros at 80 and 82 take effect over anything it wrote there.
                c.V0 = 0x2;
                mem.WriteU16((uint)(c.S0 + 84), (ushort)c.V0);
                c.V0 = mem.ReadU16((uint)(c.S0 + 48));
                // Offset 48 is unpacked in three parts. Example with 0x0213: bits 4-7 give 0x10,
                // nonzero, so byte 24 ends as 0x10 and halfword 22 as 0x8195; bits 8-15 give 2,
                // stored at 36; bits 0-3 give 3, which replaces offset 48 and selects the fourth
                // word of the table at 0x80181464.
                c.V1 = 0x30;
                mem.WriteU16((uint)(c.S0 + 80), 0x0);
                mem.WriteU16((uint)(c.S0 + 82), 0x0);
                c.V0 = c.V0 & 0xF0;
                if (c.V0 == 0)
                {
                    // With bits 4-7 clear, byte 24 keeps 0x30 and halfword 22 is not touched.
                    mem.WriteU8((uint)(c.S0 + 24), (byte)c.V1);
                }
                else
                {
                    // On this path the 0x30 store is overwritten by 0x10 two lines later.
                    mem.WriteU8((uint)(c.S0 + 24), (byte)c.V1);
                    c.V0 = 0x8195;
                    mem.WriteU16((uint)(c.S0 + 22), (ushort)c.V0);
                    c.V0 = 0x10;
                    mem.WriteU8((uint)(c.S0 + 24), (byte)c.V0);
                }

                c.V0 = mem.ReadU16((uint)(c.S0 + 48));
                c.V0 = c.V0 & 0xFF00;
                if (c.V0 == 0)
                {
                    // With bits 8-15 clear, offset 36 is not written and the shifted value is
                    // unused.
                    c.V0 = c.V0 >> 8;
                }
                else
                {
                    c.V0 = c.V0 >> 8;
                    mem.WriteU16((uint)(c.S0 + 36), (ushort)c.V0);
                }

                c.V0 = mem.ReadU16((uint)(c.S0 + 48));
                c.V0 = c.V0 & 0xF;
                // Offset 48 is cut to its low nibble and written back, so the lookup here uses an
                // index of 0-15, and this reduced value is what the per-call branch reads as its
                // table index unless something else rewrites offset 48.
                mem.WriteU16((uint)(c.S0 + 48), (ushort)c.V0);
                c.V0 = mem.ReadU16((uint)(c.S0 + 48));
                // Index times 4 selects a 32-bit entry; 0x80180000 plus 5220 is 0x80181464, so
                // index 3 reads 0x80181470 into offset 12.
                c.V0 = c.V0 << 2;
                c.At = 0x80180000;
                c.At = (uint)(c.At + c.V0);
                c.V0 = mem.ReadU32((uint)(c.At + 5220));
                mem.WriteU32((uint)(c.S0 + 12), c.V0);
            }
            else
            {
                // Per-call branch: the sum of offsets 4 and 12 goes back into offset 4 and wraps
                // on overflow like the uint arithmetic. Offset 48 times 4 indexes the table at
                // 0x80181510 to give A0, with A1 as the object.
                c.V0 = mem.ReadU32((uint)(c.S0 + 4));
                c.A0 = mem.ReadU32((uint)(c.S0 + 12));
                c.V1 = mem.ReadU16((uint)(c.S0 + 48));
                c.V0 = (uint)(c.V0 + c.A0);
                c.V1 = (uint)(c.V1 << 2);
                mem.WriteU32((uint)(c.S0 + 4), c.V0);
                c.At = 0x80180000;
                c.At = (uint)(c.At + c.V1);
                c.A0 = mem.ReadU32((uint)(c.At + 5392));
                c.A1 = c.S0;
                c.RA = 0x801A7204;
                SoTN_rbo2.RBO2_AnimateEntity(c, m);
                // A zero V0 from RBO2_AnimateEntity hands the object to the routine at 0x801A4E98
                // with the object in A0; a nonzero result leaves it alone.
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801A7214;
                    Dispatcher.Call(c, m, 0x801A4E98);
                }
            }

            // Both branches reach this epilogue, which restores RA and S0 from the slots written
            // in the prologue and releases the 24 bytes.
            c.RA = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP = (uint)(c.SP + 24);
            return;
        }

        /// <summary>
        /// Needs no stack frame and touches only argument and temporary registers. It reads the
        /// coordinates at offsets 2 and 6 and the record index at offset 100 of the object in A0,
        /// and rewrites the 52-byte record at 0x80086FEC plus index times 52.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_BlinkItem(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // A2-7 is computed before A2 is overwritten with A2+7, so the order of these two lines
            // matters.
            c.A2 = mem.ReadU16((uint)(c.A0 + 2));
            c.V1 = mem.ReadU32((uint)(c.A0 + 100));
            c.A3 = (uint)(c.A2 - 7);
            c.A2 = (uint)(c.A2 + 7);
            // Shifts and adds build index times 52 without a multiply: 2x, 3x, 12x, 13x, 52x.
            // Index 2 gives 104, so T0 is 0x80087054.
            c.V0 = (uint)(c.V1 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = 0x80080000;
            c.V1 = (uint)(c.V1 + 28652);
            c.T0 = (uint)(c.V0 + c.V1);
            // The record gets four halfword (x, y) pairs at 8/10, 20/22, 32/34 and 44/46: (x-7,
            // y-7), (x+7, y-7), (x-7, y+7), (x+7, y+7), a 14-by-14 square centred on the object's
            // coordinates, truncated to 16 bits.
            mem.WriteU16((uint)(c.T0 + 32), (ushort)c.A3);
            mem.WriteU16((uint)(c.T0 + 8), (ushort)c.A3);
            mem.WriteU16((uint)(c.T0 + 44), (ushort)c.A2);
            mem.WriteU16((uint)(c.T0 + 20), (ushort)c.A2);
            c.V0 = mem.ReadU16((uint)(c.A0 + 6));
            // Only bit 1 of A1 matters: A1 = 6 gives 0xFF, and 4 or 0 give 0x80. A countdown
            // passed in A1 therefore switches the value every two steps and ends on 0x80 at zero.
            c.A1 = c.A1 & 0x2;
            c.V1 = (uint)(c.V0 - 7);
            c.V0 = (uint)(c.V0 + 7);
            mem.WriteU16((uint)(c.T0 + 22), (ushort)c.V1);
            mem.WriteU16((uint)(c.T0 + 10), (ushort)c.V1);
            mem.WriteU16((uint)(c.T0 + 46), (ushort)c.V0);
            if (c.A1 == 0)
            {
                mem.WriteU16((uint)(c.T0 + 34), (ushort)c.V0);
            }
            else
            {
                // The goto skips the 0x80 default so that 0xFF reaches the stores below.
                mem.WriteU16((uint)(c.T0 + 34), (ushort)c.V0);
                c.V0 = 0xFF;
                goto L_80100C44;
            }

            c.V0 = 0x80;

            L_80100C44:
            mem.WriteU8((uint)(c.T0 + 42), (byte)c.V0);
            mem.WriteU8((uint)(c.T0 + 30), (byte)c.V0);
            mem.WriteU8((uint)(c.T0 + 18), (byte)c.V0);
            mem.WriteU8((uint)(c.T0 + 6), (byte)c.V0);
            mem.WriteU8((uint)(c.T0 + 41), (byte)c.V0);
            mem.WriteU8((uint)(c.T0 + 29), (byte)c.V0);
            mem.WriteU8((uint)(c.T0 + 17), (byte)c.V0);
            mem.WriteU8((uint)(c.T0 + 5), (byte)c.V0);
            mem.WriteU8((uint)(c.T0 + 40), (byte)c.V0);
            mem.WriteU8((uint)(c.T0 + 28), (byte)c.V0);
            mem.WriteU8((uint)(c.T0 + 16), (byte)c.V0);
            mem.WriteU8((uint)(c.T0 + 4), (byte)c.V0);
            return;
        }

        /// <summary>
        /// Per-call handler for the object in A0. It keeps offset 48 as a 15-bit number in S2, may
        /// force the state at offset 44 to 5, and then jumps through a six-word table of handler
        /// addresses at 0x8019AF44 indexed by the state. A shared tail then runs RBO2_BlinkItem for
        /// states 2 and up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_EntityEquipItemDrop(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // 96-byte frame with S0-S5 and RA saved from SP+64 to SP+88. The space from SP+16 is a
            // result buffer passed to the routine stored at 0x8003C7BC.
            c.SP = (uint)(c.SP - 96);
            mem.WriteU32((uint)(c.SP + 64), c.S0);
            c.S0 = c.A0;
            mem.WriteU32((uint)(c.SP + 88), c.RA);
            mem.WriteU32((uint)(c.SP + 84), c.S5);
            mem.WriteU32((uint)(c.SP + 80), c.S4);
            mem.WriteU32((uint)(c.SP + 76), c.S3);
            mem.WriteU32((uint)(c.SP + 72), c.S2);
            mem.WriteU32((uint)(c.SP + 68), c.S1);
            // (State - 2) < 3 is an unsigned test, true only for states 2, 3 and 4, because 0 and
            // 1 wrap to large values. In those states a nonzero byte at offset 72 sets the state
            // to 5.
            c.V1 = mem.ReadU16((uint)(c.S0 + 48));
            c.V0 = mem.ReadU16((uint)(c.S0 + 44));
            c.V0 = (uint)(c.V0 - 2);
            c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.S2 = c.V1 & 0x7FFF;
            }
            else
            {
                c.S2 = c.V1 & 0x7FFF;
                c.V0 = mem.ReadU8((uint)(c.S0 + 72));
                if (c.V0 == 0)
                {
                    c.V0 = 0x5;
                }
                else
                {
                    c.V0 = 0x5;
                    mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
                }
            }

            c.V1 = mem.ReadU16((uint)(c.S0 + 44));
            // States 0-5 each select one 4-byte word of the table. State 6 or above skips every
            // handler and runs only the shared tail.
            c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = (uint)(c.V1 << 2);
            }
            else
            {
                c.V0 = (uint)(c.V1 << 2);
                c.At = 0x801A0000;
                c.At = (uint)(c.At + c.V0);
                c.V0 = mem.ReadU32((uint)(c.At - 20668));
                uint __target = c.V0;
                // The loaded word is compared with the six handler addresses, and control jumps to
                // the matching label. A word matching none of them is called through Dispatcher
                // instead.
                if (__target <= 0x801A75CC)
                {
                    if (__target == 0x801A734C)
                    {
                        goto L_801A734C;
                    }

                    if (__target == 0x801A73A4)
                    {
                        goto L_801A73A4;
                    }

                    if (__target == 0x801A75CC)
                    {
                        goto L_801A75CC;
                    }
                }
                else
                {
                    if (__target == 0x801A76B0)
                    {
                        goto L_801A76B0;
                    }

                    if (__target == 0x801A771C)
                    {
                        goto L_801A771C;
                    }

                    if (__target == 0x801A778C)
                    {
                        goto L_801A778C;
                    }
                }

                Dispatcher.Call(c, m, c.V0);
                return;

                // Handler at 0x801A734C: the word at 0x8003C9A0 picks the path. If it is nonzero,
                // the code stores 0x801A68B8 at offset 40, clears 48, and sets 38 to 3. It then
                // calls func_801A5AD8 with A0 = 0 and RBO2_EntityPrizeDrop on the object, and
                // leaves without the blink tail. If it is zero, it initialises from 0x80180434,
                // clears the counter at 124, and goes to the tail.
                L_801A734C:
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((uint)(c.V0 - 13920));
                if (c.V0 == 0)
                {
                    c.A0 = 0x0;
                }
                else
                {
                    c.A0 = 0x0;
                    c.V0 = 0x801A0000;
                    c.V0 = (uint)(c.V0 + 26808);
                    mem.WriteU32((uint)(c.S0 + 40), c.V0);
                    c.V0 = 0x3;
                    mem.WriteU16((uint)(c.S0 + 48), 0x0);
                    mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
                    c.RA = 0x801A737C;
                    func_801A5AD8(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801A7384;
                    SoTN_rbo2.RBO2_EntityPrizeDrop(c, m);
                    goto L_80171F88;
                }

                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 1076);
                c.RA = 0x801A739C;
                SoTN_rbo2.RBO2_InitializeEntity(c, m);
                mem.WriteU16((uint)(c.S0 + 124), 0x0);
                goto L_80171E40;

                // Handler at 0x801A73A4: calls the routine stored at 0x8003C7BC with the
                // sign-extended halfwords at offsets 2 and 6, the buffer at SP+16 and A3 = 0. If
                // any of the low three bits of the first buffer word is set, the object goes to
                // 0x801A4E98 and no slot is claimed.
                L_801A73A4:
                c.A2 = (uint)(c.SP + 16);
                c.A0 = (uint)(short)mem.ReadU16((uint)(c.S0 + 2));
                c.A1 = (uint)(short)mem.ReadU16((uint)(c.S0 + 6));
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((uint)(c.V0 - 14404));
                c.A3 = 0x0;
                c.RA = 0x801A73C4;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32((uint)(c.SP + 16));
                c.V0 = c.V0 & 0x7;
                if (c.V0 != 0)
                {
                    c.S1 = 0x0;
                    goto L_80171E0C;
                }

                // Scans the 32 halfwords at 0x801AE908 (S5) for the first zero. (S1 << 16) >> 15
                // turns the 16-bit index into a byte offset of index times 2, so index 5 reads
                // 0x801AE912. If none of the 32 is zero, S1 ends at 32.
                c.S1 = 0x0;
                c.S5 = 0x801B0000;
                c.S5 = (uint)(c.S5 - 5880);
                c.V0 = (uint)(c.S1 << 16);

                L_80171C08:
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = (uint)(c.V0 + c.S5);
                c.V0 = mem.ReadU16((uint)c.V0);
                if (c.V0 == 0)
                {
                    c.V0 = (uint)(c.S1 + 1);
                    goto L_80171C34;
                }

                c.V0 = (uint)(c.S1 + 1);
                c.S1 = c.V0;
                c.V0 = (uint)(c.V0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L_80171C44;
                }

                c.V0 = (uint)(c.S1 << 16);
                goto L_80171C08;

                L_80171C34:
                c.V0 = (uint)(c.S1 << 16);

                L_80171C44:
                c.V0 = (uint)(c.S1 << 16);
                // S4 is the slot found. A value of 32 means no zero entry was found; then, as with
                // a -1 result below, the object is handed to 0x801A4E98 and the handler leaves
                // through the epilogue.
                c.S4 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
                if (c.V0 != 0)
                {
                    // A nonzero signed halfword n at offset 148 sets one bit in the byte array at
                    // 0x8003BF9C: byte (n-1) >> 3, bit (n-1) & 7. For n = 10 that is byte 1 with
                    // mask 0x02. Zero sets no bit.
                    c.V0 = (uint)(short)mem.ReadU16((uint)(c.S0 + 148));
                    if (c.V0 == 0)
                    {
                        c.A0 = c.V0;
                    }
                    else
                    {
                        c.A0 = c.V0;
                        c.A0 = (uint)(c.A0 - 1);
                        c.A1 = (uint)(c.A0 << 16);
                        c.A1 = (uint)((int)c.A1 >> 19);
                        c.A0 = c.A0 & 0x7;
                        c.V0 = 0x1;
                        c.At = 0x80040000;
                        c.At = (uint)(c.At + c.A1);
                        c.V1 = mem.ReadU8((uint)(c.At - 16484));
                        c.V0 = (uint)(c.V0 << (int)(c.A0 & 31));
                        c.V1 = c.V1 | c.V0;
                        c.At = 0x80040000;
                        c.At = (uint)(c.At + c.A1);
                        mem.WriteU8((uint)(c.At - 16484), (byte)c.V1);
                    }

                    // The routine stored at 0x8003C7B8 is called with A0 = 4 and A1 = 1. Its
                    // 16-bit result, sign-extended into S3, becomes the index of a 52-byte record
                    // at 0x80086FEC, and -1 abandons the claim.
                    c.A0 = 0x4;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32((uint)(c.V0 - 14408));
                    c.A1 = 0x1;
                    c.RA = 0x801A7484;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = (uint)(c.V0 << 16);
                    c.S3 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFF;
                    if (c.S3 != c.V0)
                    {
                        c.V1 = 0x800000;
                        goto L_80171CC8;
                    }

                    c.V1 = 0x800000;
                }

                c.A0 = c.S0;
                c.RA = 0x801A74A0;
                Dispatcher.Call(c, m, 0x801A4E98);
                goto L_80171F88;

                L_80171CC8:
                c.V0 = mem.ReadU32((uint)(c.S0 + 52));
                mem.WriteU32((uint)(c.S0 + 100), c.S3);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32((uint)(c.S0 + 52), c.V0);
                c.V0 = (uint)(c.S4 << 1);
                c.V0 = (uint)(c.V0 + c.S5);
                c.V1 = 0x1E0;
                mem.WriteU16((uint)c.V0, (ushort)c.V1);
                // S2 picks one of two tables whose base pointers sit at 0x8003C830 and 0x8003C834.
                // Below 169 it indexes 52-byte entries of the first and reads halfwords 44 and 46.
                // From 169 up it subtracts 169 and indexes 32-byte entries of the second, reading
                // halfwords 24 and 26, so 170 gives entry 1, byte 32.
                c.V1 = c.S2 & 0xFFFF;
                c.V0 = (uint)(c.V1 < 169 ? 1 : 0);
                if (c.V0 == 0)
                {
                    mem.WriteU16((uint)(c.S0 + 140), (ushort)c.S1);
                }
                else
                {
                    mem.WriteU16((uint)(c.S0 + 140), (ushort)c.S1);
                    c.V0 = (uint)(c.V1 << 1);
                    c.V0 = (uint)(c.V0 + c.V1);
                    c.V0 = (uint)(c.V0 << 2);
                    c.V0 = (uint)(c.V0 + c.V1);
                    c.V1 = 0x80040000;
                    c.V1 = mem.ReadU32((uint)(c.V1 - 14288));
                    c.V0 = (uint)(c.V0 << 2);
                    c.V0 = (uint)(c.V0 + c.V1);
                    c.A0 = mem.ReadU16((uint)(c.V0 + 44));
                    c.A1 = mem.ReadU16((uint)(c.V0 + 46));
                    goto L_80171E04;
                }

                c.S2 = (uint)(c.S2 - 169);
                c.V0 = c.S2 & 0xFFFF;
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32((uint)(c.V1 - 14284));
                c.V0 = (uint)(c.V0 << 5);
                c.V0 = (uint)(c.V0 + c.V1);
                c.A0 = mem.ReadU16((uint)(c.V0 + 24));
                c.A1 = mem.ReadU16((uint)(c.V0 + 26));

                L_80171E04:
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((uint)(c.V0 - 14292));
                c.A2 = c.S4;
                c.RA = 0x801A753C;
                Dispatcher.Call(c, m, c.V0);
                // A3 is the record RBO2_BlinkItem later rewrites. Slot bits 0-2 times 16 set the
                // low byte values, and bits 3-4 times 16 plus 0x80 set the high ones. Slot 10
                // writes 0x21, 0x2F, 0x21, 0x2F to bytes 12, 24, 36, 48, and 0x91, 0x91, 0x9F,
                // 0x9F to 13, 25, 37, 49; halfword 14 gets 474.
                c.V0 = (uint)(c.S3 << 1);
                c.V0 = (uint)(c.V0 + c.S3);
                c.V0 = (uint)(c.V0 << 2);
                c.V0 = (uint)(c.V0 + c.S3);
                c.V0 = (uint)(c.V0 << 2);
                c.V1 = 0x80080000;
                c.V1 = (uint)(c.V1 + 28652);
                c.A3 = (uint)(c.V0 + c.V1);
                c.V1 = c.S1;
                c.A0 = c.V1 & 7;
                c.A0 = (uint)(c.A0 << 4);
                c.A1 = c.A0 | 0x1;
                c.A0 = c.A0 | 0xF;
                c.V1 = c.V1 & 0x18;
                c.V1 = (uint)(c.V1 << 1);
                c.A2 = c.V1 | 0x81;
                c.V1 = c.V1 | 0x8F;
                c.V0 = 0x1A;
                mem.WriteU16((uint)(c.A3 + 26), (ushort)c.V0);
                c.V0 = (uint)(c.S1 + 464);
                mem.WriteU8((uint)(c.A3 + 49), (byte)c.V1);
                mem.WriteU8((uint)(c.A3 + 37), (byte)c.V1);
                c.V1 = 0x80;
                mem.WriteU16((uint)(c.A3 + 14), (ushort)c.V0);
                c.V0 = 0x6;
                mem.WriteU8((uint)(c.A3 + 36), (byte)c.A1);
                mem.WriteU8((uint)(c.A3 + 12), (byte)c.A1);
                mem.WriteU8((uint)(c.A3 + 48), (byte)c.A0);
                mem.WriteU8((uint)(c.A3 + 24), (byte)c.A0);
                mem.WriteU8((uint)(c.A3 + 25), (byte)c.A2);
                mem.WriteU8((uint)(c.A3 + 13), (byte)c.A2);
                mem.WriteU16((uint)(c.A3 + 38), (ushort)c.V1);
                mem.WriteU16((uint)(c.A3 + 50), (ushort)c.V0);
                // The blink counter at 124 starts at 0x80, and the state advances by one at
                // L_80171DDC.
                c.V0 = mem.ReadU16((uint)(c.S0 + 44));
                mem.WriteU16((uint)(c.S0 + 124), (ushort)c.V1);
                goto L_80171DDC;

                // Handler at 0x801A75CC: a negative word at offset 12 triggers a probe at offset 6
                // minus 7, and a result with bit 0 or 2 set zeroes offset 12. The routine at
                // 0x801A524C then runs, and a probe at offset 6 plus 7 follows.
                L_801A75CC:
                c.V0 = mem.ReadU32((uint)(c.S0 + 12));
                if ((int)c.V0 >= 0)
                {
                    c.A2 = (uint)(c.SP + 16);
                }
                else
                {
                    c.A2 = (uint)(c.SP + 16);
                    c.A3 = 0x0;
                    c.A0 = (uint)(short)mem.ReadU16((uint)(c.S0 + 2));
                    c.A1 = (uint)(short)mem.ReadU16((uint)(c.S0 + 6));
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32((uint)(c.V0 - 14404));
                    c.A1 = (uint)(c.A1 - 7);
                    c.RA = 0x801A75FC;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32((uint)(c.SP + 16));
                    c.V0 = c.V0 & 0x5;
                    if (c.V0 != 0)
                    {
                        mem.WriteU32((uint)(c.S0 + 12), 0x0);
                    }
                }

                c.RA = 0x801A761C;
                Dispatcher.Call(c, m, 0x801A524C);
                c.A2 = (uint)(c.SP + 16);
                c.A3 = 0x0;
                c.A0 = (uint)(short)mem.ReadU16((uint)(c.S0 + 2));
                c.A1 = (uint)(short)mem.ReadU16((uint)(c.S0 + 6));
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((uint)(c.V0 - 14404));
                c.A1 = (uint)(c.A1 + 7);
                c.RA = 0x801A7640;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32((uint)(c.SP + 16));
                c.V0 = c.V0 & 0x5;
                // A hit on the second probe with a positive word at offset 12 clears offsets 8 and
                // 12 and sets byte 128 to 0xF0. It also adds the halfword at SP+40, 24 bytes into
                // the buffer, to offset 6, advances the state, and skips 0x801A527C. Every other
                // case runs 0x801A527C.
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU32((uint)(c.S0 + 12));
                    if ((int)c.V0 <= 0)
                    {
                        c.V0 = 0xF0;
                    }
                    else
                    {
                        c.V0 = 0xF0;
                        mem.WriteU32((uint)(c.S0 + 8), 0x0);
                        mem.WriteU32((uint)(c.S0 + 12), 0x0);
                        c.A0 = mem.ReadU16((uint)(c.SP + 40));
                        c.V1 = mem.ReadU16((uint)(c.S0 + 44));
                        mem.WriteU8((uint)(c.S0 + 128), (byte)c.V0);
                        c.V0 = mem.ReadU16((uint)(c.S0 + 6));
                        c.V1 = (uint)(c.V1 + 1);
                        c.V0 = (uint)(c.V0 + c.A0);
                        mem.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
                        mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V1);
                        goto L_80171E18;
                    }
                }

                c.RA = 0x801A7698;
                Dispatcher.Call(c, m, 0x801A527C);

                // Both paths of this handler end with RBO2_CheckFieldCollision on 0x80181458 with
                // A1 = 2, then go to the tail.
                L_80171E18:
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 5208);
                c.A1 = 0x2;
                c.RA = 0x801A76A8;
                SoTN_rbo2.RBO2_CheckFieldCollision(c, m);
                goto L_80171E40;

                // Handler at 0x801A76B0: after RBO2_PrizeDropFall2 with A0 = 1, a set bit 15 in
                // offset 48 writes 0x10 into this object's scan slot and keeps the state.
                // Otherwise byte 128 counts down; at zero it is reset to 0x50 and the state
                // advances, so a count of 0xF0 advances after 240 calls.
                L_801A76B0:
                c.A0 = 0x1;
                c.RA = 0x801A76B8;
                SoTN_rbo2.RBO2_PrizeDropFall2(c, m);
                c.V0 = mem.ReadU16((uint)(c.S0 + 48));
                c.V0 = c.V0 & 0x8000;
                if (c.V0 != 0)
                {
                    c.V1 = 0x10;
                    goto L_80171E24;
                }

                c.V1 = 0x10;
                c.V0 = mem.ReadU8((uint)(c.S0 + 128));
                c.V0 = (uint)(c.V0 - 1);
                mem.WriteU8((uint)(c.S0 + 128), (byte)c.V0);
                c.V0 = c.V0 & 0xFF;
                if (c.V0 != 0)
                {
                    c.V1 = 0x50;
                    goto L_80171E40;
                }

                c.V1 = 0x50;
                c.V0 = mem.ReadU16((uint)(c.S0 + 44));
                mem.WriteU8((uint)(c.S0 + 128), (byte)c.V1);

                // Shared state advance: V0 holds the state read just before the jump, and offset
                // 44 becomes V0 + 1.
                L_80171DDC:
                c.V0 = (uint)(c.V0 + 1);
                mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
                goto L_80171E40;

                // The slot number at offset 140 indexes the scan table at 0x801AE908, and V1 is
                // stored there, so slot 10 writes 0x801AE91C.
                L_80171E24:
                c.V0 = (uint)(short)mem.ReadU16((uint)(c.S0 + 140));
                c.V0 = (uint)(c.V0 << 1);
                c.At = 0x801B0000;
                c.At = (uint)(c.At + c.V0);
                mem.WriteU16((uint)(c.At - 5880), (ushort)c.V1);
                goto L_80171E40;

                // Handler at 0x801A771C: byte 128 is decremented by adding 255 and keeping the low
                // byte. At zero the object goes to 0x801A4E98. Otherwise halfword 50 of the record
                // gets 8 when bit 1 of the new count is set, else 2; counts 79 and 78 give 8,
                // while 77 and 76 give 2.
                L_801A771C:
                c.A0 = 0x1;
                c.RA = 0x801A7724;
                SoTN_rbo2.RBO2_PrizeDropFall2(c, m);
                c.V0 = mem.ReadU8((uint)(c.S0 + 128));
                c.A0 = (uint)(c.V0 + 255);
                c.V0 = c.A0;
                mem.WriteU8((uint)(c.S0 + 128), (byte)c.V0);
                c.V0 = c.V0 & 0xFF;
                if (c.V0 == 0)
                {
                    goto L_80171E0C;
                }

                c.V1 = mem.ReadU32((uint)(c.S0 + 100));
                c.V0 = (uint)(c.V1 << 1);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(c.V0 << 2);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(c.V0 << 2);
                c.V1 = 0x80080000;
                c.V1 = (uint)(c.V1 + 28652);
                c.A3 = (uint)(c.V0 + c.V1);
                c.V0 = c.A0 & 0x2;
                if (c.V0 == 0)
                {
                    c.V0 = 0x8;
                }
                else
                {
                    c.V0 = 0x8;
                    mem.WriteU16((uint)(c.A3 + 50), (ushort)c.V0);
                    goto L_80171E40;
                }

                c.V0 = 0x2;
                mem.WriteU16((uint)(c.A3 + 50), (ushort)c.V0);
                goto L_80171E40;

                // Handler at 0x801A778C: if the word at 0x80097410 is nonzero, the routine stored
                // at 0x8003C7B4 is called with the word at 0x80097414, and the first word is then
                // cleared.
                L_801A778C:
                c.S1 = 0x80090000;
                c.S1 = (uint)(c.S1 + 29712);
                c.V0 = mem.ReadU32((uint)c.S1);
                if (c.V0 != 0)
                {
                    c.A0 = 0x80090000;
                    c.A0 = mem.ReadU32((uint)(c.A0 + 29716));
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32((uint)(c.V0 - 14412));
                    c.RA = 0x801A77C0;
                    Dispatcher.Call(c, m, c.V0);
                    mem.WriteU32((uint)c.S1, 0x0);
                }

                // The routine stored at 0x8003C7DC is called with A0 = 0x67C.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((uint)(c.V0 - 14372));
                c.A0 = 0x67C;
                c.RA = 0x801A77D8;
                Dispatcher.Call(c, m, c.V0);
                // The two-table choice from the claim path repeats here, with A1 = 0 for the first
                // table and 2 for the second, and A0 as the entry number within its table. The
                // first word of the chosen entry is kept in S1 across the next call.
                c.A0 = c.S2 & 0xFFFF;
                c.V0 = (uint)(c.A0 < 169 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = (uint)(c.A0 << 1);
                }
                else
                {
                    c.V0 = (uint)(c.A0 << 1);
                    c.A1 = 0x0;
                    c.V0 = (uint)(c.V0 + c.A0);
                    c.V0 = (uint)(c.V0 << 2);
                    c.V0 = (uint)(c.V0 + c.A0);
                    c.V1 = 0x80040000;
                    c.V1 = mem.ReadU32((uint)(c.V1 - 14288));
                    c.V0 = (uint)(c.V0 << 2);
                    goto L_80171F08;
                }

                c.S2 = (uint)(c.S2 - 169);
                c.A0 = c.S2 & 0xFFFF;
                c.A1 = 0x2;
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32((uint)(c.V1 - 14284));
                c.V0 = (uint)(c.A0 << 5);

                // After the routine stored at 0x8003C84C runs with A0 and A1, 0x801AC7CC gets the
                // saved entry word with A1 = 1, and the object is then handed to 0x801A4E98.
                L_80171F08:
                c.V0 = (uint)(c.V0 + c.V1);
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32((uint)(c.V1 - 14260));
                c.S1 = mem.ReadU32((uint)c.V0);
                c.RA = 0x801A7838;
                Dispatcher.Call(c, m, c.V1);
                c.A0 = c.S1;
                c.A1 = 0x1;
                c.RA = 0x801A7844;
                Dispatcher.Call(c, m, 0x801AC7CC);

                // Shared exit for handlers that pass the object to 0x801A4E98; it still falls into
                // the blink tail below.
                L_80171E0C:
                c.A0 = c.S0;
                c.RA = 0x801A784C;
                Dispatcher.Call(c, m, 0x801A4E98);
            }

            // Blink tail: from state 2 up, a nonzero counter at 124 drops by one per call and is
            // passed in A1 to RBO2_BlinkItem. A count of 0x80 therefore reaches zero after 128
            // calls and stays there.
            L_80171E40:
            c.V0 = mem.ReadU16((uint)(c.S0 + 44));
            c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16((uint)(c.S0 + 124));
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU16((uint)(c.S0 + 124));
                    c.V0 = (uint)(c.V0 - 1);
                    mem.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                }

                c.A1 = mem.ReadU16((uint)(c.S0 + 124));
                c.A0 = c.S0;
                c.RA = 0x801A788C;
                SoTN_rbo2.RBO2_BlinkItem(c, m);
            }

            // Restores RA and S5-S0 from the frame and releases the 96 bytes for every path that
            // reaches this point.
            L_80171F88:
            c.RA = mem.ReadU32((uint)(c.SP + 88));
            c.S5 = mem.ReadU32((uint)(c.SP + 84));
            c.S4 = mem.ReadU32((uint)(c.SP + 80));
            c.S3 = mem.ReadU32((uint)(c.SP + 76));
            c.S2 = mem.ReadU32((uint)(c.SP + 72));
            c.S1 = mem.ReadU32((uint)(c.SP + 68));
            c.S0 = mem.ReadU32((uint)(c.SP + 64));
            c.SP = (uint)(c.SP + 96);
            return;
        }
    }
}
