/*
 * Clears, animates, measures and collides 0xBC-byte records in memory. Every method takes its
 * arguments in the A registers of CpuContext and returns its result in V0. Each one reads and
 * writes memory through PSMemory. A method that calls another saves its S registers and RA in a
 * stack frame carved from SP, and restores them before it returns. Indirect calls go through
 * Dispatcher.Call, using a function address loaded from a fixed memory word, after RA is set to a
 * fixed return address. The coordinate and collision methods share state only through memory: they
 * use the record whose pointer is stored at 0x8006C3B8, and compare it with the first record slot
 * at 0x800733D8.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_cat {
        /// <summary>
        /// Takes a record pointer in A0 and clears 47 words (0xBC bytes) starting there. If bit
        /// 0x800000 of the word at +0x34 is set, it first calls the function whose address is
        /// stored at 0x8003C7B4, passing the word at +0x64 in A0. That call has to come first,
        /// because the clearing zeroes both +0x34 and +0x64. S0 holds the pointer across the call,
        /// so S0 and RA are saved in a 0x18-byte frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DestroyEntity_cat(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.SP -= 0x18;
            ps.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 0x14, c.RA);
            c.V0 = ps.ReadU32(c.S0 + 0x34);
            c.V1 = 0x800000;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0) {
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x384c);
                c.A0 = ps.ReadU32(c.S0 + 0x64);
                c.RA = 0x801beaf4;
                Dispatcher.Call(c, (IMemory)ps, c.V0);
            }
            // V1 counts the stores, and the loop exits once V1 reaches 0x2F. That is exactly 47
            // stores, so the last word written is at pointer+0xB8.
            c.A0 = c.S0;
            c.A1 = 0x2f;
            c.V1 = 0;
            while (true) {
                Interrupts.Poll(c, (IMemory)ps);
                ps.WriteU32(c.A0, 0);
                c.V1 = c.V1 + 0x1;
                c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = c.A0 + 0x4;
            }
            // Leaves A0 at pointer+0xBC, the first byte past the cleared block.
            c.A0 = c.A0 + 0x4;
            c.RA = ps.ReadU32(c.SP + 0x14);
            c.S0 = ps.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
            return;
        }
        
        /// <summary>
        /// Clears every 0xBC-byte record from slot index A0 up to the end address 0x8007EF1C,
        /// calling DestroyEntity_cat on each one. Slots start at 0x800733D8, and the range holds
        /// 0xBB44 / 0xBC = 255 slots. Index 0 clears all 255. An index of 255 or more fails the
        /// unsigned check against the end address and clears nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DestroyEntitiesFromIndex_cat(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.SP -= 0x20;
            // Only the low 16 bits of the index count, and they are sign-extended.
            c.A0 = c.A0 << 0x10;
            c.A0 = (uint)((int)c.A0 >> 0x10);
            // Computes index*0xBC with shifts and adds: ((3i << 4) - i) << 2 = 188i. For index 2
            // this gives 0x178 and the slot address 0x80073550.
            c.V0 = c.A0 << 0x1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 0x4;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 0x2;
            c.V1 = 0x80070000;
            c.V1 = c.V1 + 0x33d8;
            ps.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.V0 + c.V1;
            c.V1 = 0x80080000;
            c.V1 = c.V1 - 0x10e4;
            c.V0 = (uint)(c.S0 < c.V1 ? 1 : 0);
            ps.WriteU32(c.SP + 0x18, c.RA);
            // S1 is spilled on both paths because the epilogue always reloads it.
            if (c.V0 == 0) {
                ps.WriteU32(c.SP + 0x14, c.S1);
            } else {
                ps.WriteU32(c.SP + 0x14, c.S1);
                // S1 holds the end address for the loop test, since DestroyEntity_cat changes the
                // A and V registers.
                c.S1 = c.V1;
                do {
                    Interrupts.Poll(c, (IMemory)ps);
                    c.A0 = c.S0;
                    // DestroyEntity_cat overwrites RA, so this method's own return address stays
                    // at SP+0x18 until the epilogue.
                    c.RA = 0x801beb7c;
                    DestroyEntity_cat(c, (IMemory)ps);
                    c.S0 = c.S0 + 0xbc;
                    c.V0 = (uint)(c.S0 < c.S1 ? 1 : 0);
                } while (c.V0 != 0);
            }
            c.RA = ps.ReadU32(c.SP + 0x18);
            c.S1 = ps.ReadU32(c.SP + 0x14);
            c.S0 = ps.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
            return;
        }
        
        /// <summary>
        /// Sets one bit in a bitmap of 32-bit words at 0x80097428, chosen by the halfword at +0x32
        /// of the record in A0. A value of 0 writes nothing. Otherwise n = value - 1 picks word n
        /// &gt;&gt; 5 and bit n &amp; 31, and the bit is ORed in so the other bits stay. For value
        /// 37, n = 36 picks word 1 (0x8009742C) and ORs in 0x10. The largest value, 0xFFFF, reaches
        /// word 2047, so the bitmap stays within 8 KB.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void PreventEntityFromRespawning_cat(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.A0 = ps.ReadU16(c.A0 + 0x32);
            if (c.A0 == 0) {
                c.A0 = c.A0 - 0x1;
                return;
            }
            c.A0 = c.A0 - 0x1;
            c.V1 = c.A0 >> 0x5;
            c.V1 = c.V1 & 0xffff;
            c.V0 = 0x80090000;
            c.V0 = c.V0 + 0x7428;
            c.V1 = c.V1 << 0x2;
            c.V1 = c.V1 + c.V0;
            c.A0 = c.A0 & 0x1f;
            c.V0 = 0x1;
            c.A1 = ps.ReadU32(c.V1);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 | c.A1;
            ps.WriteU32(c.V1, c.V0);
            return;
        }
        
        /// <summary>
        /// Steps a table of two-byte entries at A0 for the record in A1. The halfword at +0x50 is
        /// the current entry index, +0x52 is the frames left, and +0x56 receives the entry's second
        /// byte. An entry's first byte is its frame count, where 0 means restart at entry 0 and
        /// 0xFF means stop. V0 is 1 while counting down, 0x81 on the call that starts a new entry,
        /// and 0 on a restart or at 0xFF.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AnimateEntity_cat(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.A3 = 0;
            c.V0 = ps.ReadU16(c.A1 + 0x50);
            c.V1 = (uint)(short)ps.ReadU16(c.A1 + 0x52);
            // The index is doubled and masked to 16 bits, so entries sit two bytes apart.
            c.V0 = c.V0 << 0x1;
            c.V0 = c.V0 & 0xffff;
            if (c.V1 != 0) {
                c.A2 = c.A0 + c.V0;
            } else {
                c.A2 = c.A0 + c.V0;
                c.V1 = ps.ReadU8(c.A2);
                // A zero count restarts at entry 0: it loads entry 0's count and value and sets
                // the index to 1. Unlike a normal entry start, this call is not counted as one of
                // entry 0's frames.
                if (c.V1 == 0) {
                    c.V0 = 0xff;
                    c.A2 = c.A0;
                    ps.WriteU16(c.A1 + 0x50, (ushort)0);
                    ps.WriteU16(c.A1 + 0x52, (ushort)0);
                    c.V1 = ps.ReadU8(c.A2);
                    c.V0 = 0;
                    ps.WriteU16(c.A1 + 0x52, (ushort)c.V1);
                    c.V1 = ps.ReadU16(c.A1 + 0x50);
                    c.A0 = ps.ReadU8(c.A2 + 0x1);
                    c.V1 = c.V1 + 0x1;
                    ps.WriteU16(c.A1 + 0x50, (ushort)c.V1);
                    ps.WriteU16(c.A1 + 0x56, (ushort)c.A0);
                    return;
                }
                c.V0 = 0xff;
                // 0xFF ends the table: V0 is 0 and nothing is written, so each later call lands
                // here again while the index and count stay unchanged.
                if (c.V1 != c.V0) {
                    c.A3 = 0x80;
                } else {
                    c.A3 = 0x80;
                    c.V0 = 0;
                    return;
                }
                // Starts a new entry: loads its count, advances the index, and leaves A2 just past
                // the entry, then falls into the shared tail, which counts this call as the first
                // frame. For example, entries {3,7},{2,9} with index 0 and count 0 give count 2,
                // index 1, +0x56 = 7 and V0 = 0x81. The next two calls return 1, and the fourth
                // call starts entry 1.
                c.V0 = ps.ReadU8(c.A2);
                c.A2 = c.A2 + 0x1;
                ps.WriteU16(c.A1 + 0x52, (ushort)c.V0);
                c.V1 = ps.ReadU8(c.A2);
                c.V0 = ps.ReadU16(c.A1 + 0x50);
                c.A2 = c.A2 + 0x1;
                c.V0 = c.V0 + 0x1;
                ps.WriteU16(c.A1 + 0x50, (ushort)c.V0);
                ps.WriteU16(c.A1 + 0x56, (ushort)c.V1);
            }
            // Shared tail: A2 points one entry past the current one, so A2 - 1 is the current
            // entry's second byte, which is rewritten to +0x56 on every counted frame.
            c.V1 = ps.ReadU16(c.A1 + 0x52);
            c.V0 = c.A3 | 0x1;
            c.V1 = c.V1 - 0x1;
            ps.WriteU16(c.A1 + 0x52, (ushort)c.V1);
            c.V1 = ps.ReadU8(c.A2 - 0x1);
            c.V0 = c.V0 & 0xff;
            ps.WriteU16(c.A1 + 0x56, (ushort)c.V1);
            return;
        }
        
        /// <summary>
        /// Uses the same table stepping and return values as AnimateEntity_cat, except that every
        /// entry's frame count is increased by the byte stored at +0xBB. That byte is recomputed
        /// only on the restart path, from A2 and Random_cat, so one extension applies to each entry
        /// until the table loops again. S0-S2 and RA are saved because the record, the entry
        /// pointer and A2 must survive the Random_cat call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkAnimFunc_cat(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.SP -= 0x20;
            ps.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A1;
            ps.WriteU32(c.SP + 0x1c, c.RA);
            ps.WriteU32(c.SP + 0x18, c.S2);
            ps.WriteU32(c.SP + 0x14, c.S1);
            c.V0 = ps.ReadU16(c.S0 + 0x50);
            c.A1 = 0;
            c.V0 = c.V0 << 0x1;
            c.V0 = c.V0 & 0xffff;
            c.S1 = c.A0 + c.V0;
            c.V0 = (uint)(short)ps.ReadU16(c.S0 + 0x52);
            bool stepFrame = true;
            if (c.V0 != 0) {
                c.S2 = c.A2;
            } else {
                c.S2 = c.A2;
                c.V1 = ps.ReadU8(c.S1);
                if (c.V1 == 0) {
                    c.V0 = 0xff;
                    c.S1 = c.A0;
                    ps.WriteU16(c.S0 + 0x50, (ushort)0);
                    ps.WriteU16(c.S0 + 0x52, (ushort)0);
                    c.RA = 0x801bed44;
                    Random_cat(c, (IMemory)ps);
                    // Computes +0xBB = ((A2 & 0xFF) * V0) >> 8 from Random_cat's V0 result. Only
                    // the low word of the signed 64-bit product is used, and the store keeps only
                    // its low byte. For A2 = 0x40 and V0 = 0x80 this is 0x2000 >> 8 = 0x20, so
                    // each entry lasts 32 frames longer.
                    c.V1 = c.S2 & 0xff;
                    {
                        long tmp = (long)(int)c.V1 * (long)(int)c.V0;
                        c.LO = (uint)tmp;
                        c.HI = (uint)(tmp >> 32);
                    }
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 0x8);
                    ps.WriteU8(c.S0 + 0xbb, (byte)c.V0);
                    // Entry 0's count plus the new extra is stored without a decrement on this
                    // call, as in the restart case of AnimateEntity_cat.
                    c.V1 = ps.ReadU8(c.S1);
                    c.A0 = ps.ReadU8(c.S0 + 0xbb);
                    c.V0 = 0;
                    c.V1 = c.V1 + c.A0;
                    ps.WriteU16(c.S0 + 0x52, (ushort)c.V1);
                    c.V1 = ps.ReadU16(c.S0 + 0x50);
                    c.A0 = ps.ReadU8(c.S1 + 0x1);
                    c.V1 = c.V1 + 0x1;
                    ps.WriteU16(c.S0 + 0x50, (ushort)c.V1);
                    ps.WriteU16(c.S0 + 0x56, (ushort)c.A0);
                    stepFrame = false;
                } else {
                    c.V0 = 0xff;
                    if (c.V1 != c.V0) {
                        c.A1 = 0x80;
                        c.V0 = ps.ReadU8(c.S1);
                        c.S1 = c.S1 + 0x1;
                        c.V1 = ps.ReadU8(c.S0 + 0xbb);
                        c.V0 = c.V0 + c.V1;
                        ps.WriteU16(c.S0 + 0x52, (ushort)c.V0);
                        c.V1 = ps.ReadU8(c.S1);
                        c.V0 = ps.ReadU16(c.S0 + 0x50);
                        c.S1 = c.S1 + 0x1;
                        c.V0 = c.V0 + 0x1;
                        ps.WriteU16(c.S0 + 0x50, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 0x56, (ushort)c.V1);
                    } else {
                        c.A1 = 0x80;
                        c.V0 = 0;
                        stepFrame = false;
                    }
                }
            }
            // stepFrame is false on the restart and 0xFF paths, which return 0 without counting
            // down.
            if (stepFrame) {
                c.V1 = ps.ReadU16(c.S0 + 0x52);
                c.V0 = c.A1 | 0x1;
                c.V1 = c.V1 - 0x1;
                ps.WriteU16(c.S0 + 0x52, (ushort)c.V1);
                c.V1 = ps.ReadU8(c.S1 - 0x1);
                c.V0 = c.V0 & 0xff;
                ps.WriteU16(c.S0 + 0x56, (ushort)c.V1);
            }
            c.RA = ps.ReadU32(c.SP + 0x1c);
            c.S2 = ps.ReadU32(c.SP + 0x18);
            c.S1 = ps.ReadU32(c.SP + 0x14);
            c.S0 = ps.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
            return;
        }
        
        /// <summary>
        /// Returns in V0 the horizontal gap between two halfwords: +2 of the record whose pointer
        /// is stored at 0x8006C3B8, and 0x800733DA, which is +2 of the first slot. The subtraction
        /// and the sign test use only the low 16 bits, so the difference wraps modulo 65536 before
        /// the absolute value is taken. For example, 0x10 and 0x30 give 0xFFE0, which tests
        /// negative and is negated to 32.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerX_cat(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU32(c.V0 - 0x3c48);
            c.V1 = ps.ReadU16(c.V0 + 0x2);
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU16(c.V0 + 0x33da);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 0x10;
            if ((int)c.V0 >= 0) {
                c.A0 = c.V1;
            } else {
                c.A0 = c.V1;
                c.A0 = 0 - c.V1;
            }
            // Sign-extends the low 16 bits of the result into V0.
            c.V0 = c.A0 << 0x10;
            c.V0 = (uint)((int)c.V0 >> 0x10);
            return;
        }
        
        /// <summary>
        /// Returns the same kind of gap for the halfwords at +6 of the pointed-to record and
        /// 0x800733DE. Here both are sign-extended first, and the difference and absolute value are
        /// taken in 32 bits. There is no 16-bit wrap, so -30000 and 30000 give 60000.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerY_cat(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU32(c.V0 - 0x3c48);
            c.V1 = (uint)(short)ps.ReadU16(c.V0 + 0x6);
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x33de);
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < 0) {
                c.V0 = 0 - c.V0;
            }
            return;
        }
        
        /// <summary>
        /// Returns a two-bit code in V0, comparing signed halfwords. Bit 0 is set when 0x800733DA
        /// is less than +2 of the record pointed to by the word at 0x8006C3B8, and bit 1 when
        /// 0x800733DE is less than its +6. Equal values leave a bit clear. For example, 100 against
        /// 50 clears bit 0 and 20 against 40 sets bit 1, giving 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetSideToPlayer_cat(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.A0 = 0x80070000;
            c.A0 = ps.ReadU32(c.A0 - 0x3c48);
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x33da);
            c.V1 = (uint)(short)ps.ReadU16(c.A0 + 0x2);
            c.A1 = (uint)((int)(c.V0) < (int)c.V1 ? 1 : 0);
            c.V1 = (uint)(short)ps.ReadU16(c.A0 + 0x6);
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x33de);
            c.V0 = (uint)((int)(c.V0) < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) {
                c.A0 = c.A1;
            } else {
                c.A0 = c.A1;
                c.A0 = c.A1 | 0x2;
            }
            c.V0 = c.A0;
            return;
        }
        
        /// <summary>
        /// Adds the word at +8 of the pointed-to record into the word at +0, and the word at +0xC
        /// into the word at +4, with 32-bit wraparound. The halfwords at +2 and +6 that the other
        /// methods read overlap these two words, so a call changes what those methods see.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void MoveEntity_cat(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU32(c.V0 - 0x3c48);
            c.V1 = ps.ReadU32(c.V0 + 0x0);
            c.A1 = ps.ReadU32(c.V0 + 0x8);
            c.A0 = ps.ReadU32(c.V0 + 0x4);
            c.A2 = ps.ReadU32(c.V0 + 0xc);
            c.V1 = c.V1 + c.A1;
            c.A0 = c.A0 + c.A2;
            ps.WriteU32(c.V0 + 0x0, c.V1);
            ps.WriteU32(c.V0 + 0x4, c.A0);
            return;
        }
        
        /// <summary>
        /// Adds 0x4000 to the signed word at +0xC of the pointed-to record while it is at most
        /// 0x5FFFF; a larger value is left unchanged, though V0 still gets the sum. For example,
        /// 0x5C000 becomes 0x60000 and then stays there, so the largest value this can produce is
        /// 0x63FFF. Negative values are always increased.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FallEntity_cat(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.A0 = 0x80070000;
            c.A0 = ps.ReadU32(c.A0 - 0x3c48);
            c.V0 = 0x50000;
            c.V1 = ps.ReadU32(c.A0 + 0xc);
            c.V0 = c.V0 | 0xffff;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = c.V1 + 0x4000;
                return;
            }
            c.V0 = c.V1 + 0x4000;
            ps.WriteU32(c.A0 + 0xc, c.V0);
            return;
        }
        
        /// <summary>
        /// Runs MoveEntity_cat and FallEntity_cat on the pointed-to record. If its word at +0xC is
        /// then not negative, it probes up to four points to settle it onto whatever the probe
        /// reports. A0 points to four pairs of halfword offsets that are accumulated from the
        /// halfwords at +2 and +6, so each point is relative to the previous one. Each probe calls
        /// the function stored at 0x8003C7BC with x, y, a stack buffer and 0, then reads the flag
        /// word from that buffer. The first landing ends the loop, and if there is none, bit 28 of
        /// +0x34 is set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc3_cat(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.SP -= 0x88;
            ps.WriteU32(c.SP + 0x68, c.S2);
            c.S2 = c.A0;
            ps.WriteU32(c.SP + 0x80, c.RA);
            ps.WriteU32(c.SP + 0x7c, c.S7);
            ps.WriteU32(c.SP + 0x78, c.S6);
            ps.WriteU32(c.SP + 0x74, c.S5);
            ps.WriteU32(c.SP + 0x70, c.S4);
            ps.WriteU32(c.SP + 0x6c, c.S3);
            ps.WriteU32(c.SP + 0x64, c.S1);
            ps.WriteU32(c.SP + 0x60, c.S0);
            c.RA = 0x801beefc;
            MoveEntity_cat(c, (IMemory)ps);
            c.RA = 0x801bef04;
            FallEntity_cat(c, (IMemory)ps);
            c.A1 = 0x80070000;
            c.A1 = ps.ReadU32(c.A1 - 0x3c48);
            c.V0 = ps.ReadU32(c.A1 + 0xc);
            bool landed = false;
            if ((int)c.V0 >= 0) {
                // S6 = 0xEFFFFFFF is the mask that clears bit 28 of +0x34 on landing. S7 keeps the
                // address of the probe pointer so it is reloaded before every call.
                c.S3 = 0;
                c.S7 = 0x80040000;
                c.S7 = c.S7 - 0x3844;
                c.S6 = 0xefff0000;
                c.S6 = c.S6 | 0xffff;
                c.S4 = ps.ReadU16(c.A1 + 0x2);
                c.S5 = ps.ReadU16(c.A1 + 0x6);
                do {
                    Interrupts.Poll(c, (IMemory)ps);
                    // Reads dx and dy as unsigned halfwords and adds them into S4 and S5; the sign
                    // extension that follows makes negative offsets and positions come out right.
                    c.V1 = ps.ReadU16(c.S2);
                    c.S2 = c.S2 + 0x2;
                    c.A2 = c.SP + 0x10;
                    c.A3 = 0;
                    c.V0 = ps.ReadU16(c.S2);
                    c.V1 = c.S4 + c.V1;
                    c.S4 = c.V1;
                    c.V0 = c.S5 + c.V0;
                    c.S5 = c.V0;
                    c.V1 = c.V1 << 0x10;
                    c.S1 = (uint)((int)c.V1 >> 0x10);
                    c.A0 = c.S1;
                    c.V0 = c.V0 << 0x10;
                    c.S0 = (uint)((int)c.V0 >> 0x10);
                    c.V0 = ps.ReadU32(c.S7);
                    c.A1 = c.S0;
                    c.RA = 0x801bef84;
                    Dispatcher.Call(c, (IMemory)ps, c.V0);
                    c.A0 = ps.ReadU32(c.SP + 0x10);
                    c.V0 = c.A0 & 0x8000;
                    // Point 1 (S3 == 1) can land only through the 0x8000 rule below. For every
                    // other point, 0x8000 is ignored and the flags 0x1 and 0x4 (mask 5) decide.
                    bool checkWall = true;
                    if (c.V0 == 0) {
                        c.S2 = c.S2 + 0x2;
                        c.V0 = c.A0 & 0x5;
                    } else {
                        c.S2 = c.S2 + 0x2;
                        c.V0 = c.S3 << 0x10;
                        c.V0 = (uint)((int)c.V0 >> 0x10);
                        c.V1 = 0x1;
                        if (c.V0 != c.V1) {
                            c.V0 = c.A0 & 0x5;
                        } else {
                            checkWall = false;
                            c.V0 = c.A0 & 0x5;
                            c.V0 = c.A0 & 0x1;
                            if (c.V0 == 0) {
                                c.V0 = c.S3 + 0x1;
                            } else {
                                // Point 1 with flags 0x8000 and 0x1 triggers a second probe at y -
                                // 8 into SP+0x38. If that probe reports 0x1 clear, both velocity
                                // words are zeroed, +6 gets 4 plus the halfword at SP+0x28 from
                                // the first probe's buffer, and bit 28 is cleared.
                                c.V0 = c.S3 + 0x1;
                                c.A0 = c.S1;
                                c.A1 = c.S0 - 0x8;
                                c.A2 = c.SP + 0x38;
                                c.V0 = ps.ReadU32(c.S7);
                                c.A3 = 0;
                                c.RA = 0x801befd4;
                                Dispatcher.Call(c, (IMemory)ps, c.V0);
                                c.V0 = ps.ReadU32(c.SP + 0x38);
                                c.V0 = c.V0 & 0x1;
                                if (c.V0 != 0) {
                                    c.V0 = c.S3 + 0x1;
                                } else {
                                    c.V0 = c.S3 + 0x1;
                                    // The record pointer is reloaded because the probe call can
                                    // change any argument register.
                                    c.A1 = 0x80070000;
                                    c.A1 = ps.ReadU32(c.A1 - 0x3c48);
                                    c.A2 = ps.ReadU16(c.SP + 0x28);
                                    c.A0 = ps.ReadU16(c.A1 + 0x6);
                                    c.V1 = ps.ReadU32(c.A1 + 0x34);
                                    c.V0 = 0x1;
                                    ps.WriteU32(c.A1 + 0x8, 0);
                                    ps.WriteU32(c.A1 + 0xc, 0);
                                    c.A0 = c.A0 + 0x4;
                                    c.A0 = c.A0 + c.A2;
                                    c.V1 = c.V1 & c.S6;
                                    ps.WriteU16(c.A1 + 0x6, (ushort)c.A0);
                                    ps.WriteU32(c.A1 + 0x34, c.V1);
                                    landed = true;
                                }
                            }
                        }
                    }
                    if (checkWall) {
                        if (c.V0 == 0) {
                            c.V0 = c.S3 + 0x1;
                        } else {
                            // For the other points with flag 0x1 or 0x4, flag 0x4 lands at once.
                            // Otherwise a second probe at y - 8 must report 0x1 clear before the
                            // position is adjusted.
                            c.V0 = c.S3 + 0x1;
                            c.V0 = c.S3 << 0x10;
                            c.V0 = (uint)((int)c.V0 >> 0x10);
                            c.V1 = 0x1;
                            if (c.V0 == c.V1) {
                                c.V0 = c.S3 + 0x1;
                            } else {
                                c.V0 = c.S3 + 0x1;
                                c.V0 = c.A0 & 0x4;
                                if (c.V0 == 0) {
                                    c.V0 = 0x4;
                                    c.A0 = c.S4 << 0x10;
                                    c.A0 = (uint)((int)c.A0 >> 0x10);
                                    c.A1 = c.S5 << 0x10;
                                    c.A1 = (uint)((int)c.A1 >> 0x10);
                                    c.A1 = c.A1 - 0x8;
                                    c.A2 = c.SP + 0x38;
                                    c.V0 = 0x80040000;
                                    c.V0 = ps.ReadU32(c.V0 - 0x3844);
                                    c.A3 = 0;
                                    c.RA = 0x801bf098;
                                    Dispatcher.Call(c, (IMemory)ps, c.V0);
                                    c.V0 = ps.ReadU32(c.SP + 0x38);
                                    c.V0 = c.V0 & 0x1;
                                    if (c.V0 != 0) {
                                        c.V0 = c.S3 + 0x1;
                                    } else {
                                        c.V0 = c.S3 + 0x1;
                                        c.A1 = 0x80070000;
                                        c.A1 = ps.ReadU32(c.A1 - 0x3c48);
                                        // Same snap as for point 1 but without the extra 4: +6
                                        // gets only the halfword at SP+0x28, and V0 is 1.
                                        c.A2 = ps.ReadU16(c.SP + 0x28);
                                        c.V1 = ps.ReadU16(c.A1 + 0x6);
                                        c.A0 = ps.ReadU32(c.A1 + 0x34);
                                        c.V0 = 0x1;
                                        ps.WriteU32(c.A1 + 0x8, 0);
                                        ps.WriteU32(c.A1 + 0xc, 0);
                                        c.V1 = c.V1 + c.A2;
                                        c.A0 = c.A0 & c.S6;
                                        ps.WriteU16(c.A1 + 0x6, (ushort)c.V1);
                                        ps.WriteU32(c.A1 + 0x34, c.A0);
                                        landed = true;
                                    }
                                } else {
                                    // Flag 0x4 lands with only bit 28 cleared; position and
                                    // velocity are kept, and V0 is 4.
                                    c.V0 = 0x4;
                                    c.A0 = 0x80070000;
                                    c.A0 = ps.ReadU32(c.A0 - 0x3c48);
                                    c.V1 = ps.ReadU32(c.A0 + 0x34);
                                    c.V1 = c.V1 & c.S6;
                                    ps.WriteU32(c.A0 + 0x34, c.V1);
                                    landed = true;
                                }
                            }
                        }
                    }
                    if (landed) {
                        break;
                    }
                    // S3 advances only when no point landed; the loop runs at most four times and
                    // consumes 16 bytes of offsets.
                    c.S3 = c.V0;
                    c.V0 = c.V0 << 0x10;
                    c.V0 = (uint)((int)c.V0 >> 0x10);
                    c.V0 = (uint)((int)c.V0 < 0x4 ? 1 : 0);
                } while (c.V0 != 0);
            }
            // V0 ends 0 here; after a landing it is 1, or 4 on the 0x4 path.
            if (!landed) {
                c.V1 = 0x80070000;
                c.V1 = ps.ReadU32(c.V1 - 0x3c48);
                c.V0 = 0x0;
                c.A0 = ps.ReadU32(c.V1 + 0x34);
                c.A1 = 0x10000000;
                c.A0 = c.A0 | c.A1;
                ps.WriteU32(c.V1 + 0x34, c.A0);
            }
            c.RA = ps.ReadU32(c.SP + 0x80);
            c.S7 = ps.ReadU32(c.SP + 0x7c);
            c.S6 = ps.ReadU32(c.SP + 0x78);
            c.S5 = ps.ReadU32(c.SP + 0x74);
            c.S4 = ps.ReadU32(c.SP + 0x70);
            c.S3 = ps.ReadU32(c.SP + 0x6c);
            c.S2 = ps.ReadU32(c.SP + 0x68);
            c.S1 = ps.ReadU32(c.SP + 0x64);
            c.S0 = ps.ReadU32(c.SP + 0x60);
            c.SP = c.SP + 0x88;
            return;
        }
        
        /// <summary>
        /// Moves the pointed-to record horizontally by its word at +8 and adds 3 to its halfword at
        /// +6. It then probes the point given by the first offset pair in A0, using the function
        /// stored at 0x8003C7BC. Without flag 0x1 it returns 0, and the +3 stays. Otherwise +6 also
        /// gets the halfword at SP+0x28, and a nonzero +8 leads to sideways probes with the second
        /// pair that may undo the horizontal move. V0 ends 0, 1, 0x61, 0x80 or 0xFF.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc2_cat(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.SP -= 0x48;
            ps.WriteU32(c.SP + 0x38, c.S0);
            c.S0 = c.A0;
            c.A2 = c.SP + 0x10;
            c.V1 = 0x80070000;
            c.V1 = ps.ReadU32(c.V1 - 0x3c48);
            c.A3 = 0;
            ps.WriteU32(c.SP + 0x44, c.RA);
            ps.WriteU32(c.SP + 0x40, c.S2);
            ps.WriteU32(c.SP + 0x3c, c.S1);
            c.V0 = ps.ReadU32(c.V1 + 0x0);
            c.A0 = ps.ReadU32(c.V1 + 0x8);
            c.T0 = ps.ReadU16(c.V1 + 0x6);
            c.V0 = c.V0 + c.A0;
            // T0 is the new +6 halfword and also the base for the first probe's y, so the probe
            // sees the +3.
            c.T0 = c.T0 + 0x3;
            ps.WriteU32(c.V1 + 0x0, c.V0);
            ps.WriteU16(c.V1 + 0x6, (ushort)c.T0);
            c.V1 = ps.ReadU16(c.V1 + 0x2);
            c.V0 = ps.ReadU16(c.S0);
            c.S0 = c.S0 + 0x2;
            c.S1 = c.V1 + c.V0;
            c.A0 = c.S1 << 0x10;
            c.V0 = ps.ReadU16(c.S0);
            c.A0 = (uint)((int)c.A0 >> 0x10);
            c.T0 = c.T0 + c.V0;
            c.A1 = c.T0 << 0x10;
            c.A1 = (uint)((int)c.A1 >> 0x10);
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x3844);
            c.S2 = c.T0;
            c.RA = 0x801bf1c4;
            Dispatcher.Call(c, (IMemory)ps, c.V0);
            c.V0 = ps.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0) {
                c.S0 = c.S0 + 0x2;
                c.V0 = 0x0;
            } else {
                c.S0 = c.S0 + 0x2;
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU32(c.V0 - 0x3c48);
                c.A0 = ps.ReadU16(c.SP + 0x28);
                c.V1 = ps.ReadU16(c.V0 + 0x6);
                c.A1 = ps.ReadU32(c.V0 + 0x8);
                c.V1 = c.V1 + c.A0;
                if (c.A1 == 0) {
                    ps.WriteU16(c.V0 + 0x6, (ushort)c.V1);
                    c.V0 = 0x1;
                } else {
                    ps.WriteU16(c.V0 + 0x6, (ushort)c.V1);
                    // The second pair's x offset follows the sign of +8: it is subtracted when +8
                    // is negative and added otherwise. Its y offset is added to the first probe's
                    // y, which is kept in S2 before S2 is reused.
                    if ((int)c.A1 < 0) {
                        c.V0 = ps.ReadU16(c.S0);
                        c.S0 = c.S0 + 0x2;
                        c.V0 = c.S1 - c.V0;
                    } else {
                        c.V0 = ps.ReadU16(c.S0);
                        c.S0 = c.S0 + 0x2;
                        c.V0 = c.V0 + c.S1;
                    }
                    c.V0 = c.V0 << 0x10;
                    c.S1 = (uint)((int)c.V0 >> 0x10);
                    c.A0 = c.S1;
                    c.A2 = c.SP + 0x10;
                    c.V0 = ps.ReadU16(c.S0);
                    c.A3 = 0;
                    c.S0 = c.S2 + c.V0;
                    // This probe is at y - 7. A second one at y + 8 runs only if this one reports
                    // no 0x1.
                    c.A1 = c.S0 - 0x7;
                    c.S2 = 0x80040000;
                    c.S2 = c.S2 - 0x3844;
                    c.A1 = c.A1 << 0x10;
                    c.V0 = ps.ReadU32(c.S2);
                    c.A1 = (uint)((int)c.A1 >> 0x10);
                    c.RA = 0x801bf260;
                    Dispatcher.Call(c, (IMemory)ps, c.V0);
                    c.V1 = ps.ReadU32(c.SP + 0x10);
                    c.V0 = c.V1 & 0x1;
                    bool pushBack = false;
                    if (c.V0 == 0) {
                        c.V1 = c.V1 & 0x8002;
                        c.A0 = c.S1;
                        c.A1 = c.S0 + 0x8;
                        c.A1 = c.A1 << 0x10;
                        c.A1 = (uint)((int)c.A1 >> 0x10);
                        c.A2 = c.SP + 0x10;
                        c.V0 = ps.ReadU32(c.S2);
                        c.A3 = 0;
                        c.RA = 0x801bf2c0;
                        Dispatcher.Call(c, (IMemory)ps, c.V0);
                        c.V1 = ps.ReadU32(c.SP + 0x10);
                        c.V0 = c.V1 & 0x1;
                        // If neither side probe reports 0x1, V0 = 0x80 and the horizontal move is
                        // undone.
                        if (c.V0 == 0) {
                            c.V1 = c.V1 & 0x8000;
                            c.V1 = 0x80070000;
                            c.V1 = ps.ReadU32(c.V1 - 0x3c48);
                            c.A0 = ps.ReadU32(c.V1 + 0x0);
                            c.A1 = ps.ReadU32(c.V1 + 0x8);
                            c.V0 = 0x80;
                            pushBack = true;
                        } else {
                            c.V1 = c.V1 & 0x8000;
                            // If only the lower probe reports 0x1, V0 is 0x61 when its flag word
                            // also has 0x8000, and 1 otherwise.
                            if (c.V1 == 0) {
                                c.V0 = 0x1;
                            } else {
                                c.V0 = 0x1;
                                c.V0 = 0x61;
                            }
                        }
                    } else {
                        // If the upper probe reports 0x1 and its flag word has 0x2 but not 0x8000,
                        // the move is undone with V0 = 0xFF. Any other combination returns 0x61.
                        c.V1 = c.V1 & 0x8002;
                        c.V0 = 0x2;
                        if (c.V1 != c.V0) {
                            c.V0 = 0x61;
                        } else {
                            c.V0 = 0x61;
                            c.V1 = 0x80070000;
                            c.V1 = ps.ReadU32(c.V1 - 0x3c48);
                            c.A0 = ps.ReadU32(c.V1 + 0x0);
                            c.A1 = ps.ReadU32(c.V1 + 0x8);
                            c.V0 = 0xff;
                            pushBack = true;
                        }
                    }
                    // +0 and +8 were read before +8 is zeroed, so +0 loses exactly the step added
                    // at the start. For example, 0x118000 with velocity 0x18000 returns to
                    // 0x100000.
                    if (pushBack) {
                        ps.WriteU32(c.V1 + 0x8, 0);
                        c.A0 = c.A0 - c.A1;
                        ps.WriteU32(c.V1 + 0x0, c.A0);
                    }
                }
            }
            c.RA = ps.ReadU32(c.SP + 0x44);
            c.S2 = ps.ReadU32(c.SP + 0x40);
            c.S1 = ps.ReadU32(c.SP + 0x3c);
            c.S0 = ps.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x48;
            return;
        }
    }
}
