/*
 * Four routines that work only through the register context c and memory m: arguments arrive in
 * registers, calls to other routines leave through direct calls or Dispatcher.Call, and results go
 * to fixed addresses or to record fields. func_801C1408_bo4 updates a record after MoveEntity_bo4
 * and then steps twelve 52-byte records of the table based at 0x80086FEC. EntityRoomForeground_bo4
 * fills a record from a 20-byte table entry and animates it. BottomCornerText_bo4 and
 * func_us_801C1A38 both get a linked chain of records in that same 52-byte table from the function
 * at 0x8003C7B8 and fill it.
 */
namespace Recompiled
{
    public static partial class SoTN_bo4
    {
        /// <summary>
        /// Takes a record pointer in S1, a value in V0 and a reference value in S0. It stores V0 at
        /// S1+8 and runs MoveEntity_bo4 on the same c and m. Then it updates the fields at +0x3C,
        /// +0x46, +0x47 and +0x7E from the distance between S0 and the halfword at S1+2, and
        /// advances twelve table records. It ends by reloading RA and S0–S4 from a 0x28-byte frame
        /// that must already be at SP on entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C1408_bo4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The cast requires m to be a PSMemory at run time; any other IMemory makes it throw
            // InvalidCastException.
            ZalriVel.Runtime.Memory.PSMemory memory = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            // V0 must hold the caller's value here; it is stored before MoveEntity_bo4 runs, so
            // the word at S1+8 is already in place during the call.
            memory.WriteU32(((uint)(int)c.S1 + (uint)(int)0x8), c.V0);
            // Each RA assignment before a call stores the address of the step after that call,
            // mirroring the link register; the caller's RA is reloaded from the frame at the end.
            c.RA = 0x801C1410;
            MoveEntity_bo4(c, m);
            // S0 is an input carried across the call; the halfword at S1+2 is subtracted from it.
            c.V0 = memory.ReadU16(((uint)(int)c.S1 + (uint)(int)2));
            c.V1 = (uint)((int)c.S0 - (int)c.V0);
            // The sign test looks at bit 15 of the difference, shifted into bit 31, so the
            // difference is judged as a 16-bit signed value. A negative one is negated, giving S0
            // = |S0 - h[2]|. Example: S0 = 0x10 and h[2] = 0x30 give V1 = -0x20, whose shifted
            // form is negative, so S0 becomes 0x20.
            c.V0 = (uint)((int)c.V1 << 16);
            if ((int)c.V0 >= (int)0) {
                c.S0 = c.V1;
            } else {
                c.S0 = c.V1;
                c.S0 = (uint)((int)0x0 - (int)c.V1);
            }
            c.V0 = memory.ReadU16(((uint)(int)c.S1 + (uint)(int)124));
            // The halfword at +0x7C is zero-extended, so values 0 through 0x10 take the else
            // branch, which only clears the halfword at +0x3C. Values of 0x11 and above take the
            // accumulating path.
            c.V0 = (uint)(((int)c.V0 < (int)0x11) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = memory.ReadU16(((uint)(int)c.S1 + (uint)(int)126));
                // The distance is added to the halfword at +0x7E and stored back truncated to 16
                // bits, so the sum wraps past 0xFFFF.
                c.V0 = (uint)((int)c.S0 + (int)c.V0);
                memory.WriteU16(((uint)(int)c.S1 + (uint)(int)126), (ushort)c.V0);
                c.V0 = memory.ReadU16(((uint)(int)c.S1 + (uint)(int)126));
                c.V1 = memory.ReadU16(((uint)(int)c.S1 + (uint)(int)126));
                // Both bytes come from the re-read sum: +0x46 gets sum/2 and +0x47 gets sum/4 + 8,
                // each cut to its low byte. Example: a sum of 0x40 gives 0x20 and 0x18; a sum of
                // 0x300 gives 0x80 (from 0x180) and 0xC8.
                c.V0 = (uint)((int)c.V0 >> 1);
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V1 = (uint)((int)c.V1 + (int)8);
                memory.WriteU8(((uint)(int)c.S1 + (uint)(int)70), (byte)c.V0);
                memory.WriteU8(((uint)(int)c.S1 + (uint)(int)71), (byte)c.V1);

            } else {
                memory.WriteU16(((uint)(int)c.S1 + (uint)(int)60), 0);
            }
            // A nonzero byte at +0x48 selects the branch that bumps the counter at 0x80072F30 and
            // clears +0x3C.
            c.V0 = memory.ReadU8(((uint)(int)c.S1 + (uint)(int)72));
            if (c.V0 != 0) {
                // The halfword at 0x80072F76 acts as a once-only latch. Only when it reads zero is
                // it set to 1 and the function pointer at 0x8003C864 called; while it stays
                // nonzero, every later pass skips that call.
                c.V1 = 0x80070000;
                c.V1 = (uint)((int)c.V1 + (int)0x2F76);
                c.V0 = memory.ReadU16(((uint)(int)c.V1 + (uint)(int)0));
                if (c.V0 != 0) {
                    c.A0 = 0x3C;
                } else {
                    c.A0 = 0x3C;
                    c.V0 = 1;
                    memory.WriteU16(((uint)(int)c.V1 + (uint)(int)0), (ushort)c.V0);
                    c.V1 = 0x80040000;
                    c.V1 = memory.ReadU32(((uint)(int)c.V1 - (uint)(int)0x379C));
                    // The halfword at 0x80072F78 is set to 8 before the call. A nonzero V0 from
                    // the call doubles it to 16, and a zero result leaves it at 8.
                    c.V0 = 8;
                    c.At = 0x80070000;
                    memory.WriteU16(((uint)(int)c.At + (uint)(int)0x2F78), (ushort)c.V0);
                    c.A1 = 4;
                    c.RA = 0x801C14C0;
                    // Dispatcher.Call runs the code at the address loaded into V1, with A0 = 0x3C
                    // and A1 = 4; its result comes back in V0.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                    if (c.V0 != 0) {
                        c.V0 = 0x80070000;
                        c.V0 = memory.ReadU16(((uint)(int)c.V0 + (uint)(int)0x2F78));
                        c.V0 = (uint)((int)c.V0 << 1);
                        c.At = 0x80070000;
                        memory.WriteU16(((uint)(int)c.At + (uint)(int)0x2F78), (ushort)c.V0);
                    }
                }
                // Whether or not the latch was already set, this branch increments the 32-bit
                // counter at 0x80072F30 once and clears the halfword at +0x3C.
                c.V1 = 0x80070000;
                c.V1 = (uint)((int)c.V1 + (int)0x2F30);
                c.V0 = memory.ReadU32(((uint)(int)c.V1 + (uint)(int)0));
                c.V0 = (uint)((int)c.V0 + (int)1);
                memory.WriteU32(((uint)(int)c.V1 + (uint)(int)0), c.V0);
                memory.WriteU16(((uint)(int)c.S1 + (uint)(int)60), (ushort)0);
            }
            // The walk starts at the record index in the word at S1+0x64. ((i*3)*4 + i)*4 = 52*i,
            // so A2 = 0x8008700C + 52*i, which is 0x20 bytes into record i of the 52-byte table
            // based at 0x80086FEC. That offset is why the fields below use negative offsets.
            // Example: i = 2 gives A2 = 0x80087074.
            c.A0 = (uint)(0x80080000 + 0x700C);
            c.V1 = memory.ReadU32(((uint)(int)c.S1 + (uint)(int)100));
            // S2 counts twelve consecutive records; the walk follows the table order, not any link
            // field.
            c.S2 = 0xC;
            c.V0 = (uint)((int)c.V1 << 1);
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = (uint)((int)c.V0 << 2);
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = (uint)((int)c.V0 << 2);
            c.A2 = (uint)((int)c.V0 + (int)c.A0);
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // The halfwords at -0x18 and -0x16 are copied to -0xE and -0xA. The same values
                // are written back to -0x18 and -0x16 further down, so those two change only in
                // the countdown step.
                c.V0 = memory.ReadU16(((uint)(int)c.A2 - (uint)(int)0x18));
                c.V1 = memory.ReadU16(((uint)(int)c.A2 - (uint)(int)0x16));
                c.A0 = memory.ReadU32(((uint)(int)c.A2 + (uint)(int)8));
                c.A1 = memory.ReadU32(((uint)(int)c.A2 + (uint)(int)12));
                memory.WriteU16(((uint)(int)c.A2 - (uint)(int)0xE), (ushort)c.V0);
                c.V0 = memory.ReadU32(((uint)(int)c.A2 - (uint)(int)0x8));
                memory.WriteU16(((uint)(int)c.A2 - (uint)(int)0xA), (ushort)c.V1);
                c.V1 = memory.ReadU32(((uint)(int)c.A2 - (uint)(int)0x4));
                // Two-stage accumulation: the word at +8 is added into -8 and the word at +0xC
                // into -4, then the updated -8 is added into -0x10 and the updated -4 into -0xC,
                // all with 32-bit wraparound. Example: -0x10 = 100, -8 = 2 and +8 = 1 leave -8 = 3
                // and -0x10 = 103.
                c.V0 = (uint)((int)c.V0 + (int)c.A0);
                memory.WriteU32(((uint)(int)c.A2 - (uint)(int)0x8), c.V0);
                c.V0 = memory.ReadU32(((uint)(int)c.A2 - (uint)(int)0x10));
                c.A0 = memory.ReadU32(((uint)(int)c.A2 - (uint)(int)0x8));
                c.V1 = (uint)((int)c.V1 + (int)c.A1);
                memory.WriteU32(((uint)(int)c.A2 - (uint)(int)0x4), c.V1);
                c.V1 = memory.ReadU32(((uint)(int)c.A2 - (uint)(int)0xC));
                c.A1 = memory.ReadU32(((uint)(int)c.A2 - (uint)(int)0x4));
                c.V0 = (uint)((int)c.V0 + (int)c.A0);
                memory.WriteU32(((uint)(int)c.A2 - (uint)(int)0x10), c.V0);
                c.A0 = memory.ReadU16(((uint)(int)c.A2 - (uint)(int)0xE));
                c.V0 = memory.ReadU16(((uint)(int)c.A2 + (uint)(int)0));
                c.V1 = (uint)((int)c.V1 + (int)c.A1);
                memory.WriteU32(((uint)(int)c.A2 - (uint)(int)0xC), c.V1);
                c.V1 = memory.ReadU16(((uint)(int)c.A2 - (uint)(int)0xA));
                // The halfword at +0 is a countdown, and the step branch runs only when its
                // decremented 16-bit value reaches zero. The shift tests just the low 16 bits, so
                // a counter that was 0 wraps to 0xFFFF and does not trigger the step.
                c.V0 = (uint)((int)c.V0 - (int)0x1);
                memory.WriteU16(((uint)(int)c.A2 + (uint)(int)0), (ushort)c.V0);
                c.V0 = (uint)((int)c.V0 << 16);
                memory.WriteU16(((uint)(int)c.A2 - (uint)(int)0x18), (ushort)c.A0);
                if (c.V0 != 0) {
                    memory.WriteU16(((uint)(int)c.A2 - (uint)(int)0x16), (ushort)c.V1);
                } else {
                    memory.WriteU16(((uint)(int)c.A2 - (uint)(int)0x16), (ushort)c.V1);
                    // With the byte at -0x14 already zero, nothing more happens and the countdown
                    // stays at zero until the next pass wraps it.
                    c.V0 = memory.ReadU8(((uint)(int)c.A2 - (uint)(int)0x14));
                    if (c.V0 != 0) {
                        // The bytes at -0x13 and -0x14 both drop by one. Adding 0xFF and storing a
                        // byte equals subtracting 1, and bit 0 of the sum matches bit 0 of the
                        // stored byte. Example: -0x14 = 3 gives 0x102, stored as 2, with bit 0
                        // clear.
                        c.V0 = memory.ReadU8(((uint)(int)c.A2 - (uint)(int)0x13));
                        c.V1 = memory.ReadU8(((uint)(int)c.A2 - (uint)(int)0x14));
                        c.V0 = (uint)((int)c.V0 - (int)0x1);
                        c.V1 = (uint)((int)c.V1 + (int)0xFF);
                        memory.WriteU8(((uint)(int)c.A2 - (uint)(int)0x14), (byte)c.V1);
                        c.V1 = (uint)((int)c.V1 & (int)0x1);
                        if (c.V1 != 0) {
                            memory.WriteU8(((uint)(int)c.A2 - (uint)(int)0x13), (byte)c.V0);
                        } else {
                            // On even new values of -0x14, both halfwords at -0x18 and -0x16 grow
                            // by 1. Over a run starting at 4, the byte at -0x13 drops by 4 while
                            // the halfwords rise by 2.
                            memory.WriteU8(((uint)(int)c.A2 - (uint)(int)0x13), (byte)c.V0);
                            c.V0 = memory.ReadU16(((uint)(int)c.A2 - (uint)(int)0x18));
                            c.V1 = memory.ReadU16(((uint)(int)c.A2 - (uint)(int)0x16));
                            c.V0 = (uint)((int)c.V0 + (int)0x1);
                            c.V1 = (uint)((int)c.V1 + (int)0x1);
                            memory.WriteU16(((uint)(int)c.A2 - (uint)(int)0x18), (ushort)c.V0);
                            memory.WriteU16(((uint)(int)c.A2 - (uint)(int)0x16), (ushort)c.V1);
                        }
                        // After a step, the countdown reloads from the halfword at +2, so steps
                        // repeat every h[+2] passes while -0x14 stays nonzero.
                        c.V0 = memory.ReadU16(((uint)(int)c.A2 + (uint)(int)2));
                        memory.WriteU16(((uint)(int)c.A2 + (uint)(int)0), (ushort)c.V0);
                    }
                }
                // The counter is checked before A2 advances, so exactly twelve records are
                // touched, the last at the starting A2 + 11*0x34.
                c.S2 = (uint)((int)c.S2 - (int)0x1);
                if (c.S2 == 0) break;
                c.A2 = (uint)((int)c.A2 + (int)0x34);
            } while (true);
            c.A2 = (uint)((int)c.A2 + (int)0x34);
            // Reloads RA and S0–S4 from the frame at SP and pops 0x28 bytes. S3 and S4 are
            // reloaded although this method never writes them, so the frame must hold the caller's
            // values on entry.
            c.RA = memory.ReadU32(((uint)(int)c.SP + (uint)(int)0x24));
            c.S4 = memory.ReadU32(((uint)(int)c.SP + (uint)(int)0x20));
            c.S3 = memory.ReadU32(((uint)(int)c.SP + (uint)(int)0x1C));
            c.S2 = memory.ReadU32(((uint)(int)c.SP + (uint)(int)0x18));
            c.S1 = memory.ReadU32(((uint)(int)c.SP + (uint)(int)0x14));
            c.S0 = memory.ReadU32(((uint)(int)c.SP + (uint)(int)0x10));
            c.SP = (uint)((int)c.SP + (int)0x28);
        }
        /// <summary>
        /// Works on the record whose address arrives in A0, kept in S0. The halfword at +0x30
        /// selects a 20-byte entry of the table at 0x80181154. When the halfword at +0x2C is zero,
        /// the record is set up from that entry, and on every call AnimateEntity_bo4 runs. S0, S1
        /// and RA are saved in a 0x20-byte frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityRoomForeground_bo4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory memory = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
	        c.SP = (uint)((int)c.SP - (int)0x20);
            memory.WriteU32(((uint)(int)c.SP + (uint)(int)0x10), c.S0);
            c.S0 = c.A0;
            memory.WriteU32(((uint)(int)c.SP + (uint)(int)0x18), c.RA);
            memory.WriteU32(((uint)(int)c.SP + (uint)(int)0x14), c.S1);
            c.V1 = memory.ReadU16(((uint)(int)c.S0 + (uint)(int)0x30));
            c.A0 = memory.ReadU16(((uint)(int)c.S0 + (uint)(int)0x2C));
            // (i*4 + i)*4 = 20*i, so the entry for index 3 is at 0x80181154 + 60 = 0x80181190.
            c.V0 = (uint)((int)c.V1 << 2);
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = (uint)((int)c.V0 << 2);
            c.V1 = 0x80180000;
            c.V1 = (uint)((int)c.V1 + (int)0x1154);
            // S1 is set on both paths because the entry pointer is still needed after the setup
            // block; setup itself runs only on passes where +0x2C reads zero.
            if (c.A0 != 0) {
                c.S1 = (uint)((int)c.V0 + (int)c.V1);
            } else {
                c.S1 = (uint)((int)c.V0 + (int)c.V1);
                c.A0 = 0x80180000;
                c.A0 = (uint)((int)c.A0 + (int)0x3F8);
                // InitializeEntity_bo4 gets 0x801803F8 in A0. The copies below come after it, so
                // for those fields the table entry's values win over any written by the call.
                c.RA = 0x801C1664;
                InitializeEntity_bo4(c, m);
                // The entry is copied as follows: halfwords 0, 2, 4 and 6 go to +0x54, +0x24,
                // +0x5A and +0x16; byte 8 goes to +0x19 and byte 0xA to +0x18, while bytes 9 and
                // 0xB are not read.
                c.V0 = memory.ReadU16(((uint)(int)c.S1 + (uint)(int)0x0));
                memory.WriteU16(((uint)(int)c.S0 + (uint)(int)0x54), (ushort)c.V0);
                c.V0 = memory.ReadU16(((uint)(int)c.S1 + (uint)(int)0x2));
                memory.WriteU16(((uint)(int)c.S0 + (uint)(int)0x24), (ushort)c.V0);
                c.V0 = memory.ReadU16(((uint)(int)c.S1 + (uint)(int)0x4));
                memory.WriteU16(((uint)(int)c.S0 + (uint)(int)0x5A), (ushort)c.V0);
                c.V0 = memory.ReadU16(((uint)(int)c.S1 + (uint)(int)0x6));
                memory.WriteU16(((uint)(int)c.S0 + (uint)(int)0x16), (ushort)c.V0);
                c.V0 = memory.ReadU8(((uint)(int)c.S1 + (uint)(int)0x8));
                memory.WriteU8(((uint)(int)c.S0 + (uint)(int)0x19), (byte)c.V0);
                c.V0 = memory.ReadU8(((uint)(int)c.S1 + (uint)(int)0xA));
                memory.WriteU8(((uint)(int)c.S0 + (uint)(int)0x18), (byte)c.V0);
                // A zero word at entry+0xC leaves the record's word at +0x34 as it was; only a
                // nonzero value replaces it.
                c.V0 = memory.ReadU32(((uint)(int)c.S1 + (uint)(int)0xC));
                if (c.V0 != 0) {
                    memory.WriteU32(((uint)(int)c.S0 + (uint)(int)0x34), c.V0);
                }
                // Indices 5 and up also get 0x800 in the halfword at +0x1E and bit 2 set in the
                // byte at +0x19, on top of the table byte just copied there; indices 0 to 4 skip
                // both. Example: index 5 with table byte 0x01 ends with 0x05.
                c.V0 = memory.ReadU16(((uint)(int)c.S0 + (uint)(int)0x30));
                c.V0 = (uint)(((int)c.V0 < (int)0x5) ? 1 : 0);
                if (c.V0 != 0) {
                    c.V1 = 0x800;
                } else {
                    c.V1 = 0x800;
                    c.V0 = memory.ReadU8(((uint)(int)c.S0 + (uint)(int)0x19));
                    memory.WriteU16(((uint)(int)c.S0 + (uint)(int)0x1E), (ushort)c.V1);
                    c.V0 = (uint)((int)c.V0 | (int)0x4);
                    memory.WriteU8(((uint)(int)c.S0 + (uint)(int)0x19), (byte)c.V0);
                }
            }
            // Runs on every call, whether or not setup ran, with A0 = the word at entry+0x10 and
            // A1 = the record.
            c.A0 = memory.ReadU32(((uint)(int)c.S1 + (uint)(int)0x10));
            c.A1 = c.S0;
            c.RA = 0x801C16F0;
            AnimateEntity_bo4(c, m);
            // Restores RA, S1 and S0 saved at entry and pops the 0x20-byte frame.
            c.RA = memory.ReadU32(((uint)(int)c.SP + (uint)(int)0x18));
            c.S1 = memory.ReadU32(((uint)(int)c.SP + (uint)(int)0x14));
            c.S0 = memory.ReadU32(((uint)(int)c.SP + (uint)(int)0x10));
            c.SP = (uint)((int)c.SP + (int)0x20);
        }
        /// <summary>
        /// Takes a byte string in A0 and a flag in the low byte of A1. It decodes the string into a
        /// 64-byte buffer in its stack frame while summing a width, then requests count+4 linked
        /// records from the function at 0x8003C7B8. It fills four records with fixed and
        /// width-derived values and one more per nonzero character. With a zero flag the run ends
        /// at 0xD4; otherwise it starts at 7.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BottomCornerText_bo4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory memory = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
	        // The 0x60-byte frame holds the saved S0, S1 and RA at +0x50 to +0x58 and the buffer
	        // at +0x10. S0 (the width) and T5 (the character count) start at zero.
	        c.SP = (uint)((int)c.SP - (int)0x60);
            memory.WriteU32(((uint)(int)c.SP + (uint)(int)0x54), c.S1);
            c.S1 = c.A1;
            c.A1 = (uint)((int)c.SP + (int)0x10);
            memory.WriteU32(((uint)(int)c.SP + (uint)(int)0x50), c.S0);
            c.S0 = 0;
            c.T5 = 0;
            c.V0 = 0x3F;
            memory.WriteU32(((uint)(int)c.SP + (uint)(int)0x58), c.RA);
            // Clears 64 buffer bytes: V0 counts down from 0x3F and the loop exits once it goes
            // negative, after writing SP+0x10 through SP+0x4F.
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                memory.WriteU8(((uint)(int)c.A1 + (uint)(int)0), (byte)0);
                c.V0 = (uint)((int)c.V0 - (int)0x1);
                if ((int)c.V0 < (int)0) break;
                c.A1 = (uint)((int)c.A1 + (int)0x1);
            } while (true);
            c.A1 = (uint)((int)c.A1 + (int)0x1);
            c.A1 = (uint)((int)c.SP + (int)0x10);
            c.V0 = 0xFF;
            // A byte other than 0xFF is taken as is, while 0xFF escapes the next byte. 0xFF 0x00
            // ends the string, and 0xFF followed by anything else yields that byte, so a plain
            // 0x00 does not end the string.
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = memory.ReadU8(((uint)(int)c.A0 + (uint)(int)0));
                if (c.V1 != c.V0) {
                    c.A0 = (uint)((int)c.A0 + (int)0x1);
                } else {
                    c.A0 = (uint)((int)c.A0 + (int)0x1);
                    c.V1 = memory.ReadU8(((uint)(int)c.A0 + (uint)(int)0));
                    if (c.V1 == 0) {
                        c.A0 = (uint)((int)c.A0 + (int)0x1);
                        break;
                    }
                    c.A0 = (uint)((int)c.A0 + (int)0x1);
                }
                // Every decoded byte, zero included, is stored. Nonzero bytes add 1 to the count
                // and 8 to the width; zeros add 4 to the width only. Example: 41 00 42 FF 00 gives
                // the buffer 41 00 42, count 2 and width 20.
                memory.WriteU8(((uint)(int)c.A1 + (uint)(int)0), (byte)c.V1);
                if (c.V1 == 0) {
                    c.A1 = (uint)((int)c.A1 + (int)0x1);
                } else {
                    c.A1 = (uint)((int)c.A1 + (int)0x1);
                    c.T5 = (uint)((int)c.T5 + (int)0x1);
                    c.S0 = (uint)((int)c.S0 + (int)0x8);
                    continue;
                }
                c.S0 = (uint)((int)c.S0 + (int)0x4);
            } while (true);
            // The call gets A0 = 6 and A1 = count + 4, one record per character plus four fixed
            // ones.
            c.A1 = (uint)((int)c.T5 & (int)0xFFFF);
            c.A0 = 6;
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32(((uint)(int)c.V0 - (uint)(int)0x3848));
            c.A1 = (uint)((int)c.A1 + (int)4);
            c.RA = 0x801C17A0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // The low 16 bits of the result are sign-extended, so 0xFFFF becomes -1. The index is
            // stored at 0x80097414 before the test, and -1 skips all record setup.
            c.V0 = (uint)((int)c.V0 << 16);
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)0xFFFFFFFF;
            c.At = 0x80090000;
            memory.WriteU32(((uint)(int)c.At + (uint)(int)0x7414), c.V1);
            
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 << 1);
            } else {
                // 52*index + 0x80086FEC gives the first record. Each record's word at +0 links to
                // the next, and the steps below follow those links.
                c.V0 = (uint)((int)c.V1 << 1);
                c.V0 = (uint)((int)c.V0 + (int)c.V1);
                c.V0 = (uint)((int)c.V0 << 2);
                c.V0 = (uint)((int)c.V0 + (int)c.V1);
                c.V0 = (uint)((int)c.V0 << 2);
                c.V1 = 0x80080000;
                c.V1 = (uint)((int)c.V1 + (int)0x6FEC);
                c.T4 = (uint)((int)c.V0 + (int)c.V1);
                // The first record gets 3 in its byte at +7, and most bytes of the three-byte
                // groups at +4, +0x10, +0x1C and +0x28 are cleared.
                c.V0 = 3;
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x7), (byte)c.V0);
                c.V0 = (uint)((int)c.S1 & (int)0xFF);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x28), (byte)0);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x1C), (byte)0);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x10), (byte)0);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x4), (byte)0);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x29), (byte)0);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x1D), (byte)0);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x11), (byte)0);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x5), (byte)0);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x2A), (byte)0);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x1E), (byte)0);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x12), (byte)0);
                // The flag picks which bytes get a value: zero puts 0x5F in +0x5 and +0x11, and
                // nonzero puts 0xAF in +0x6 and +0x12.
                if (c.V0 == 0) {
                    memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x6), (byte)0);
                    c.V0 = 0x5F;
                    memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x11), (byte)c.V0);
                    memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x5), (byte)c.V0);
                } else {
                    memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x6), (byte)0);
                    c.V0 = 0xAF;
                    memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x12), (byte)c.V0);
                    memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x6), (byte)c.V0);
                }
                // With a zero flag the start T5 is 0xD4 minus the width, so start + width = 0xD4;
                // otherwise the start is 7 and the width grows by 4. Example: width 20 and flag
                // zero give start s = 192 and end e = 212.
                c.V0 = (uint)((int)c.S1 & (int)0xFF);
                if (c.V0 == 0) {
                    c.T5 = 0x7;
                    c.V0 = 0xD4;
                    c.T5 = (uint)((int)c.V0 - (int)c.S0);
                } else {
                    c.T5 = 0x7;
                    c.S0 = (uint)((int)c.S0 + (int)0x4);
                }
                // From s and e: e + 0x20 is the first record's far value, s + 0xA and e + 0x18 go
                // to the fourth record, and e + 0x16 later goes to the third.
                c.V1 = (uint)((int)c.T5 + (int)c.S0);
                c.V0 = (uint)((int)c.V1 + (int)0x20);
                c.T2 = (uint)((int)c.T5 + (int)0xA);
                c.T3 = (uint)((int)c.V1 + (int)0x18);
                // The first record's four halfword pairs at +8, +0x14, +0x20 and +0x2C combine s
                // or e + 0x20 with 0xD0 or 0xDF; +0x26 gets 0x1EE and +0x32 gets 0x11. In the
                // example the span runs from 192 to 244.
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x2C), (ushort)c.V0);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x14), (ushort)c.V0);
                c.V0 = 0xD0;
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x16), (ushort)c.V0);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0xA), (ushort)c.V0);
                c.V0 = 0xDF;
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x2E), (ushort)c.V0);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x22), (ushort)c.V0);
                c.V0 = 0x1EE;
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x26), (ushort)c.V0);
                c.V0 = 0x11;
                c.A1 = 0x1F;
                c.A0 = 0x197;
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x32), (ushort)c.V0);
                c.V0 = (uint)((int)c.T5 - (int)0x6);
                c.T1 = 0xCB;
                c.T0 = 0x10;
                c.A2 = 0x18;
                c.A3 = 0x1EF;
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x20), (ushort)c.T5);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x8), (ushort)c.T5);
                // T5 moves 0x10 past the start, and the first character record is placed there
                // (208 in the example).
                c.T5 = (uint)((int)c.T5 + (int)0x10);
                // Second record: +8 is s - 6 (186 in the example). Its halfwords are fixed at
                // 0xCB, 0x197, 0x1F and 0x1EF, its bytes at 0x80, 0, 0x10 and 0x18, and +0x32 is
                // zero.
                c.T4 = memory.ReadU32(((uint)(int)c.T4 + (uint)(int)0x0));
                c.V1 = (uint)((int)c.V1 + (int)0x16);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x8), (ushort)c.V0);
                c.V0 = 0x80;
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x1A), (ushort)c.A1);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0xE), (ushort)c.A0);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0xA), (ushort)c.T1);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0xC), (byte)c.V0);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0xD), (byte)0);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x18), (byte)c.T0);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x19), (byte)c.A2);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x26), (ushort)c.A3);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x32), (ushort)0);
                // Third record: the same values as the second, except +8 = e + 0x16 (234 in the
                // example) and byte +0xC = 0xA8.
                c.T4 = memory.ReadU32(((uint)(int)c.T4 + (uint)(int)0x0));
                c.V0 = 0xA8;
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x1A), (ushort)c.A1);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0xE), (ushort)c.A0);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x8), (ushort)c.V1);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0xA), (ushort)c.T1);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0xC), (byte)c.V0);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0xD), (byte)0);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x18), (byte)c.T0);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x19), (byte)c.A2);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x26), (ushort)c.A3);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x32), (ushort)0);
                // Fourth record: byte +7 = 4, and the pairs at +8/+0x20 = s + 0xA and +0x14/+0x2C
                // = e + 0x18 (202 and 236 in the example), with 0xCD and 0xE1 as the other halves.
                // Fixed bytes go into the groups at +0xC, +0x18, +0x24 and +0x30.
                c.T4 = memory.ReadU32(((uint)(int)c.T4 + (uint)(int)0x0));
                c.V0 = 0x4;
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x7), (byte)c.V0);
                c.V0 = 0xCD;
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x16), (ushort)c.V0);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0xA), (ushort)c.V0);
                c.V0 = 0xE1;
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x2E), (ushort)c.V0);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x22), (ushort)c.V0);
                c.V0 = 0x98;
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x24), (byte)c.V0);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0xC), (byte)c.V0);
                c.V0 = 0x9C;
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x30), (byte)c.V0);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x18), (byte)c.V0);
                c.V0 = 0x2;
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x19), (byte)c.V0);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0xD), (byte)c.V0);
                c.V0 = 0x16;
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x1A), (ushort)c.A1);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0xE), (ushort)c.A0);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x20), (ushort)c.T2);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x8), (ushort)c.T2);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x2C), (ushort)c.T3);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x14), (ushort)c.T3);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x31), (byte)c.V0);
                memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x25), (byte)c.V0);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x26), (ushort)c.A3);
                memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x32), (ushort)0);
                c.T4 = memory.ReadU32(((uint)(int)c.T4 + (uint)(int)0x0));
                // If the chain ends after four records, no character records are written, but
                // 0x130 is still stored at 0x80097410.
                if (c.T4 == 0) {
                    c.A1 = (uint)((int)c.SP + (int)0x10);
                } else {
                    c.A1 = (uint)((int)c.SP + (int)0x10);
                    c.T1 = 0x1E;
                    c.T0 = 0x196;
                    c.A0 = 0x8;
                    c.A3 = 0x1F0;
                    c.A2 = 0xD4;
                    // Walks the buffer and the chain together: a zero byte only advances T5 by 4
                    // and uses no record, while a nonzero byte fills the current record, moves to
                    // the next link and advances T5 by 8. The loop stops only when a link reads
                    // zero.
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V1 = memory.ReadU8(((uint)(int)c.A1 + (uint)(int)0x0));
                        if (c.V1 == 0) {
                            c.A1 = (uint)((int)c.A1 + (int)0x1);
                        } else {
                            c.A1 = (uint)((int)c.A1 + (int)0x1);
                            memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x8), (ushort)c.T5);
                            // The character byte is split into nibbles: low nibble * 8 goes to
                            // byte +0xC and high nibble * 8 to byte +0xD. Example: 0x41 gives 8
                            // and 0x20.
                            c.V0 = (uint)((int)c.V1 & (int)0xF);
                            c.V0 = (uint)((int)c.V0 << 3);
                            memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0xC), (byte)c.V0);
                            c.V0 = (uint)((int)c.V1 & (int)0xF0);
                            c.V0 = (uint)((int)c.V0 >> 1);
                            memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x1A), (ushort)c.T1);
                            memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0xE), (ushort)c.T0);
                            memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0xD), (byte)c.V0);
                            memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x19), (byte)c.A0);
                            memory.WriteU8(((uint)(int)c.T4 + (uint)(int)0x18), (byte)c.A0);
                            memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x26), (ushort)c.A3);
                            memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0x32), (ushort)0);
                            memory.WriteU16(((uint)(int)c.T4 + (uint)(int)0xA), (ushort)c.A2);
                            c.T4 = memory.ReadU32(((uint)(int)c.T4 + (uint)(int)0x0));
                            c.T5 = (uint)((int)c.T5 + (int)0x8);
                            continue;
                        }
                        c.T5 = (uint)((int)c.T5 + (int)0x4);
                    } while (c.T4 != 0);
                }
                // This store happens only when the index was not -1.
                c.V0 = 0x130;
                c.At = 0x80090000;
                memory.WriteU32(((uint)(int)c.At + (uint)(int)0x7410), c.V0);
            }
            // Restores RA, S1 and S0 and pops the 0x60-byte frame.
            c.RA = memory.ReadU32(((uint)(int)c.SP + (uint)(int)0x58));
            c.S1 = memory.ReadU32(((uint)(int)c.SP + (uint)(int)0x54));
            c.S0 = memory.ReadU32(((uint)(int)c.SP + (uint)(int)0x50));
            c.SP = (uint)((int)c.SP + (int)0x60);
        }
        /// <summary>
        /// Takes no register arguments. It fills fields of the 0xBC-byte record at 0x800762D8,
        /// clears 244 words at 0x801D4A20 and calls func_us_801C59DC. It then prepares the next
        /// three 0xBC-byte records, requests a six-record chain from 0x8003C7B8, and fills two
        /// 32-word tables at 0x801D4118 and 0x801D4198 from rand, rcos and rsin. RA and S0–S5 are
        /// saved in a 0x30-byte frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801C1A38(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory memory = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
	        // The word at 0x8006C3B8 receives the record address 0x800762D8. The fixed addresses
	        // written below are offsets into that record, for example 0x8007632C is +0x54 and
	        // 0x80076332 is +0x5A.
	        c.V0 = 0x80070000;
	        c.V0 = (uint)((int)c.V0 + (int)0x62D8);
	        c.At = 0x80070000;
	        memory.WriteU32(((uint)(int)c.At - (uint)(int)0x3C48), c.V0);
	        // Only the low halfword, 0x8001, of the sign-extended constant is stored.
	        c.V0 = 0xFFFF8001;
	        c.At = 0x80070000;
	        memory.WriteU16(((uint)(int)c.At + (uint)(int)0x632C), (ushort)c.V0);
	        c.V0 = 0x8;
	        c.At = 0x80070000;
	        memory.WriteU16(((uint)(int)c.At + (uint)(int)0x6332), (ushort)c.V0);
	        // These reads happen before the frame is pushed. The halfwords at 0x800762DA (record
	        // +2) and 0x800733DA are sign-extended so the comparison is signed.
	        c.V0 = 0x80090000;
	        c.V0 = memory.ReadU16(((uint)(int)c.V0 + (uint)(int)0x7408));
	        c.V1 = 0x80070000;
	        c.V1 = (uint)(short)memory.ReadU16(((uint)(int)c.V1 + (uint)(int)0x62DA));
	        c.A0 = 0x80070000;
	        c.A0 = (uint)(short)memory.ReadU16(((uint)(int)c.A0 + (uint)(int)0x33DA));
            // Pushes a 0x30-byte frame holding RA and S0–S5, which are reloaded at the end.
            c.SP = (uint)((int)c.SP - (int)0x30);
            memory.WriteU32(((uint)(int)c.SP + (uint)(int)0x28), c.RA);
            memory.WriteU32(((uint)(int)c.SP + (uint)(int)0x24), c.S5);
            memory.WriteU32(((uint)(int)c.SP + (uint)(int)0x20), c.S4);
            memory.WriteU32(((uint)(int)c.SP + (uint)(int)0x1C), c.S3);
            memory.WriteU32(((uint)(int)c.SP + (uint)(int)0x18), c.S2);
            memory.WriteU32(((uint)(int)c.SP + (uint)(int)0x14), c.S1);
            memory.WriteU32(((uint)(int)c.SP + (uint)(int)0x10), c.S0);
            c.At = 0x80090000;
            memory.WriteU8(((uint)(int)c.At + (uint)(int)0x7E77), (byte)0);
            // Record +0x24 (0x800762FC) gets the halfword at 0x80097408 plus 8, truncated to 16
            // bits.
            c.V0 = (uint)((int)c.V0 + (int)0x8);
            c.V1 = (uint)(((int)c.V1 < (int)c.A0) ? 1 : 0);
            c.At = 0x80070000;
            memory.WriteU16(((uint)(int)c.At + (uint)(int)0x62FC), (ushort)c.V0);
            // Record +0x14 becomes 1 when record +2 is not less than the halfword at 0x800733DA,
            // and 0 otherwise. Example: 100 against 50 gives 1, and -5 against 0 gives 0. A0 =
            // 0xF4 on both paths is the bound of the clear loop.
            if (c.V1 == 0) {
                c.V0 = 1;
                c.At = 0x80070000;
                memory.WriteU16(((uint)(int)c.At + (uint)(int)0x62EC), (ushort)c.V0);
                c.A0 = 0xF4;
            } else {
                c.V0 = 1;
                c.At = 0x80070000;
                memory.WriteU16(((uint)(int)c.At + (uint)(int)0x62EC), (ushort)0);
                c.A0 = 0xF4;
            }
            // More fixed fields of the first record: +0x16 = 0x8200, +0x1A and +0x1C = 0x100, byte
            // +0x18 = 0 and word +0x34 = 0x18400000.
            c.V1 = 0x801D0000;
            c.V1 = (uint)((int)c.V1 + (int)0x4A20);
            c.S2 = 0;
            c.V0 = 0x8200;
            c.At = 0x80070000;
            memory.WriteU16(((uint)(int)c.At + (uint)(int)0x62EE), (ushort)c.V0);
            c.V0 = 0x100;
            c.At = 0x80070000;
            memory.WriteU16(((uint)(int)c.At + (uint)(int)0x62F2), (ushort)c.V0);
            c.At = 0x80070000;
            memory.WriteU16(((uint)(int)c.At + (uint)(int)0x62F4), (ushort)c.V0);
            c.V0 = 0x18400000;
            c.At = 0x80070000;
            memory.WriteU8(((uint)(int)c.At + (uint)(int)0x62F0), (byte)0);
            c.At = 0x80070000;
            memory.WriteU32(((uint)(int)c.At + (uint)(int)0x630C), c.V0);
            // Zeroes 0xF4 = 244 consecutive words from 0x801D4A20 through 0x801D4DEF.
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                memory.WriteU32(((uint)(int)c.V1 + (uint)(int)0x0), 0);
                c.S2 = (uint)((int)c.S2 + (int)0x1);
                c.V0 = (uint)(((int)c.S2 < (int)c.A0) ? 1 : 0);
                if (c.V0 == 0) break;
                c.V1 = (uint)((int)c.V1 + (int)0x4);
            } while (true);
            c.V1 = (uint)((int)c.V1 + (int)0x4);
            c.At = 0x801D0000;
            memory.WriteU32(((uint)(int)c.At + (uint)(int)0x4D74), 0);
            c.At = 0x801D0000;
            memory.WriteU32(((uint)(int)c.At + (uint)(int)0x4D70), 0);
            c.A0 = 0;
            c.RA = 0x801C1B40;
            func_us_801C59DC(c, m);
            // Records 1 to 3 follow the first one 0xBC bytes apart, since 0x80076394 = 0x800762D8
            // + 0xBC. S0 tracks record + 0x34, so the writes below land at +0x54, +0x5A, +0x16 and
            // +0x34.
            c.S1 = 0x80070000;
            c.S1 = (uint)((int)c.S1 + (int)0x6394);
            c.S2 = 0;
            c.S5 = 0xFFFF8001;
            c.S4 = 0x8200;
            c.S3 = 0x8000000;
            c.S0 = (uint)((int)c.S1 + (int)0x34);
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // The routine at 0x801B9DD4 runs on each record first, so the four fields written
                // after it take the values set here.
                c.A0 = c.S1;
                c.RA = 0x801C1B64;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B9DD4);
                // Each record gets +0x54 = 0x8001, +0x16 = 0x8200, +0x34 = 0x08000000, and +0x5A =
                // 9, 10 and 11 across the three passes, continuing from the 8 given to the first
                // record.
                c.V0 = (uint)((int)c.S2 + (int)0x9);
                c.S2 = (uint)((int)c.S2 + (int)0x1);
                memory.WriteU16(((uint)(int)c.S0 + (uint)(int)0x20), (ushort)c.S5);
                memory.WriteU16(((uint)(int)c.S0 + (uint)(int)0x26), (ushort)c.V0);
                memory.WriteU16(((uint)(int)c.S0 - (uint)(int)0x1E), (ushort)c.S4);
                memory.WriteU32(((uint)(int)c.S0 + (uint)(int)0x0), c.S3);
                c.S0 = (uint)((int)c.S0 + (int)0xBC);
                // S2 counts three passes, and S0 and S1 both step 0xBC per record.
                c.V0 = (uint)(((int)c.S2 < (int)0x3) ? 1 : 0);
                if (c.V0 == 0) break;
                c.S1 = (uint)((int)c.S1 + (int)0xBC);
            } while (true);
            c.S1 = (uint)((int)c.S1 + (int)0xBC);
            // The same request call as in BottomCornerText_bo4, here with A0 = 1 and A1 = 6.
            c.A0 = 1;
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32(((uint)(int)c.V0 - (uint)(int)0x3848));
            c.A1 = 6;
            c.RA = 0x801C1BA4;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // The sign-extended index is stored at 0x800763F8, which is +0x64 of the record at
            // 0x80076394, the same offset func_801C1408_bo4 reads its table index from. A0 becomes
            // 0x80086FEC + 52*index.
            c.V0 = (uint)((int)c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = (uint)((int)c.V0 << 1);
            c.V1 = (uint)((int)c.V1 + (int)c.V0);
            c.V1 = (uint)((int)c.V1 << 2);
            c.V1 = (uint)((int)c.V1 + (int)c.V0);
            c.V1 = (uint)((int)c.V1 << 2);
            c.A0 = 0x80080000;
            c.A0 = (uint)((int)c.A0 + (int)0x6FEC);
            c.A0 = (uint)((int)c.V1 + (int)c.A0);
            c.At = 0x80070000;
            memory.WriteU32(((uint)(int)c.At + (uint)(int)0x63F8), c.V0);
            // Sets bit 23 in the word at 0x800763C8 (record 1 +0x34), which turns the 0x08000000
            // written in the loop into 0x08800000.
            c.V0 = 0x80070000;
            c.V0 = memory.ReadU32(((uint)(int)c.V0 + (uint)(int)0x63C8));
            c.V1 = 0x800000;
            c.V0 = (uint)((int)c.V0 | (int)c.V1);
            c.At = 0x80070000;
            memory.WriteU32(((uint)(int)c.At + (uint)(int)0x63C8), c.V0);
            // Follows the chain from the returned record through each +0 link, writing 0xA to
            // every record's halfword at +0x32 until a link reads zero.
            if (c.A0 == 0) {
                c.V0 = 0xA;
            } else {
                c.V0 = 0xA;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    memory.WriteU16(((uint)(int)c.A0 + (uint)(int)0x32), (ushort)c.V0);
                    c.A0 = memory.ReadU32(((uint)(int)c.A0 + (uint)(int)0x0));
                } while (c.A0 != 0);
            }
            c.S2 = 0;
            c.S3 = 0x801D0000;
            c.S3 = (uint)((int)c.S3 + (int)0x4118);
            // Each of the 32 passes draws S0 in 0x100..0x4FF, which is passed to rcos and rsin,
            // and S1 in 0x100..0x1FF as a multiplier.
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.RA = 0x801C1C1C;
                SoTN_main.rand(c, m);
                c.S0 = (uint)((int)c.V0 & (int)0x3FF);
                c.S0 = (uint)((int)c.S0 + (int)0x100);
                c.RA = 0x801C1C28;
                SoTN_main.rand(c, m);
                c.A0 = c.S0;
                c.S1 = (uint)((int)c.V0 & (int)0xFF);
                c.S1 = (uint)((int)c.S1 + (int)0x100);
                c.RA = 0x801C1C38;
                SoTN_main.rcos(c, m);
                // The cosine is scaled by 16, multiplied by S1 and shifted right by 8, and stored
                // at 0x801D4118 + 4*i. Only the low 32 bits (LO) of the 64-bit product are kept.
                c.V0 = (uint)((int)c.V0 << 4);
                long cosProduct = (long)(int)c.V0 * (long)(int)c.S1;
                c.LO = (uint)cosProduct;
                c.HI = (uint)(cosProduct >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                memory.WriteU32(((uint)(int)c.S3 + (uint)(int)0x0), c.V0);
                c.RA = 0x801C1C54;
                SoTN_main.rsin(c, m);
                // The sine uses a shift of 7 instead of 8 and is negated, then stored at
                // 0x801D4198 + 4*i, the table right after the cosine one. Example: with both
                // functions returning 0x800 and S1 = 0x100, the cosine entry is 0x8000 and the
                // sine entry is -0x10000.
                c.V0 = (uint)((int)c.V0 << 4);
                long sinProduct = (long)(int)c.V0 * (long)(int)c.S1;
                c.LO = (uint)sinProduct;
                c.HI = (uint)(sinProduct >> 32);
                // The table offset uses S2 before it is incremented, so pass i writes entry i.
                c.V1 = (uint)((int)c.S2 << 2);                
                c.S2 = (uint)((int)c.S2 + (int)0x1);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 7);
                c.V0 = (uint)((int)0x0 - (int)c.V0);
                c.At = 0x801D0000;
                c.At = (uint)((int)c.At + (int)c.V1);
                memory.WriteU32(((uint)(int)c.At + (uint)(int)0x4198), c.V0);
                // Exits after 32 entries; S3 walks the cosine table 4 bytes per pass.
                c.V0 = (uint)(((int)c.S2 < (int)0x20) ? 1 : 0);
                if (c.V0 == 0) break;
                c.S3 = (uint)((int)c.S3 + (int)0x4);
            } while (true);
            c.S3 = (uint)((int)c.S3 + (int)0x4);
            // Restores RA and S0–S5 and pops the 0x30-byte frame.
            c.RA = memory.ReadU32(((uint)(int)c.SP + (uint)(int)0x28));
            c.S5 = memory.ReadU32(((uint)(int)c.SP + (uint)(int)0x24));
            c.S4 = memory.ReadU32(((uint)(int)c.SP + (uint)(int)0x20));
            c.S3 = memory.ReadU32(((uint)(int)c.SP + (uint)(int)0x1C));
            c.S2 = memory.ReadU32(((uint)(int)c.SP + (uint)(int)0x18));
            c.S1 = memory.ReadU32(((uint)(int)c.SP + (uint)(int)0x14));
            c.S0 = memory.ReadU32(((uint)(int)c.SP + (uint)(int)0x10));
            c.SP = (uint)((int)c.SP + (int)0x30);
        }
    }
}
