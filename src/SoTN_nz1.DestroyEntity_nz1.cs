/*
 * Entity helpers that act on fixed-layout records in emulated memory through CpuContext registers:
 * arguments arrive in A0–A2, results are left in V0, and any callee-saved registers or RA a method
 * changes are spilled to a frame carved from SP and restored before it returns.
 * DestroyEntitiesFromIndex walks 188-byte slots and clears each one with DestroyEntity. The
 * distance, side, move, fall and collision helpers work on the record whose address is stored at
 * one fixed word, often comparing it with the first slot of that slot array. The collision
 * routines advance the position, probe terrain through a function pointer read from a fixed slot,
 * then snap or stop the record.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_nz1 {
        // ================================================================
        // DestroyEntity - runs the release handler if flagged, zeroes entity
        // ================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_nz1(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            
            // A 24-byte frame keeps the caller's S0 and RA, since S0 is reused for the record
            // address and RA is reloaded for the handler call; both are restored at the end.
            c.SP -= 24;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20, c.RA);
            
            // Flag set: call release handler
            c.V0 = memory.ReadU32(c.S0 + 52);
            c.V1 = 8388608;  // 0x00800000
            c.V0 = c.V0 & c.V1;
            
            if (c.V0 != 0) {
                // When bit 0x00800000 of the word at +52 is set, the handler address is read from
                // a fixed word and called with the record's word at +100 as its argument. The call
                // must come before the clearing loop, because that loop wipes the word at +100.
                c.V0 = 2147745792;
                c.V0 = memory.ReadU32(c.V0 - 14412);
                c.A0 = memory.ReadU32(c.S0 + 100);
                // RA is loaded before Dispatcher.Call so the callee finds a return address in it.
                c.RA = 2149251924;
                Dispatcher.Call(c, m, c.V0);
            }
            
            // Zero out entity
            c.A0 = c.S0;
            // Clears 47 consecutive 32-bit words from the record start. V1 counts 0..46; after the
            // 47th write V1 is 47, the test 47 < 47 fails and the loop exits before A0 advances.
            // Exactly 188 bytes are zeroed, which matches the slot stride used by
            // DestroyEntitiesFromIndex.
            c.A1 = 47;
            c.V1 = 0;
            
            while (true) {
                Interrupts.Poll(c, m);
                memory.WriteU32(c.A0, 0);
                c.V1 = c.V1 + 1;
                c.V0 = (uint)(c.V1 < c.A1 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = c.A0 + 4;
            }
            
            c.A0 = c.A0 + 4;
            c.RA = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        
        // ================================================================
        // DestroyEntitiesFromIndex
        // ================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntitiesFromIndex_nz1(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            
            c.SP = c.SP - 32;
            // The index is sign-extended from its low 16 bits, so a halfword of 0xFFFF acts as -1.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            // Multiplies the index by 188 with shifts: ((i*3) << 4) - i = 47*i, then << 2 gives
            // 188*i. For index 2: 6 << 4 = 96, 96 - 2 = 94, and 94 << 2 = 376 = 2*188.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 2;
            // S0 becomes the address of slot i in an array whose first slot starts at the base
            // formed here. The distance and side helpers read that first slot's fields at this
            // same base plus 2 and plus 6.
            c.V1 = 2147942400;
            c.V1 = c.V1 + 13272;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.V0 + c.V1;
            // The end address is compared unsigned. If slot i already starts at or past it,
            // nothing is destroyed. Otherwise every slot whose start lies below the end is cleared
            // in order.
            c.V1 = 2148007936;
            c.V1 = c.V1 - 4324;
            c.V0 = (uint)(c.S0 < c.V1 ? 1 : 0);
            memory.WriteU32(c.SP + 24, c.RA);
            
            if (c.V0 != 0) {
                // S1 is saved on both paths so the shared epilogue can restore it without a
                // branch. Only the loop uses S1, to hold the end address across DestroyEntity
                // calls, which do not alter it.
                memory.WriteU32(c.SP + 20, c.S1);
                c.S1 = c.V1;
                
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149252060;
                    DestroyEntity_nz1(c, m);
                    // Steps by the 188-byte size that DestroyEntity clears, so each call lands on
                    // a slot start.
                    c.S0 = c.S0 + 188;
                    c.V0 = (uint)(c.S0 < c.S1 ? 1 : 0);
                } while (c.V0 != 0);
            } else {
                memory.WriteU32(c.SP + 20, c.S1);
            }
            
            c.RA = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        
        // ================================================================
        // PreventEntityFromRespawning
        // ================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PreventEntityFromRespawning_nz1(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            
            // The 16-bit value at +50 of the record in A0 is a 1-based bit number into a bitmap of
            // 32-bit words at a fixed address. A value of 0 means the record has no bit, and
            // nothing is written.
            c.A0 = memory.ReadU16(c.A0 + 50);
            
            if (c.A0 == 0) {
                c.A0 = c.A0 - 1;
                return;
            }
            
            // Worked case: a value of 40 gives n = 39. The word index is 39 >> 5 = 1, so the word
            // at base + 4 is read, bit 39 & 31 = 7 is OR-ed in, and the word is written back with
            // its other bits unchanged.
            c.A0 = c.A0 - 1;
            c.V1 = c.A0 >> 5;
            // Since n fits in 16 bits, the largest word index reachable is 65534 >> 5 = 2047.
            c.V1 = c.V1 & 65535;
            c.V0 = 2148073472;
            c.V0 = c.V0 + 29736;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.A0 = c.A0 & 31;
            c.V0 = 1;
            c.A1 = memory.ReadU32(c.V1);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 | c.A1;
            memory.WriteU32(c.V1, c.V0);
        }
        
        // ================================================================
        // AnimateEntity
        // ================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AnimateEntity_nz1(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            
            // A0 points at a table of byte pairs (duration, value), ended by 0 (restart at the
            // first pair) or 255 (stop). A1 is the record: +80 is the pair index, +82 the
            // remaining duration and +86 the current value. A3 becomes 128 when a pair is loaded
            // and is folded into the V0 result.
            c.A3 = 0;
            c.V0 = memory.ReadU16(c.A1 + 80);
            c.V1 = (uint)(short)memory.ReadU16(c.A1 + 82);
            // The index is doubled to a byte offset because each pair is two bytes; the result is
            // masked to 16 bits.
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 65535;
            
            // A non-zero remaining duration only counts down; a zero one reads the pair at the
            // current index.
            if (c.V1 != 0) {
                c.A2 = c.A0 + c.V0;
            } else {
                c.A2 = c.A0 + c.V0;
                c.V1 = memory.ReadU8(c.A2);
                // A 0 duration byte restarts the sequence. The index and timer are reset, the
                // first pair's duration goes to +82 and its value to +86, the index becomes 1, and
                // V0 = 0. This first duration is not decremented on the restarting call.
                if (c.V1 == 0) {
                    c.V0 = 255;
                    
                    c.A2 = c.A0;
                    memory.WriteU16(c.A1 + 80, 0);
                    memory.WriteU16(c.A1 + 82, 0);
                    
                    c.V1 = memory.ReadU8(c.A2);
                    c.V0 = 0;
                    memory.WriteU16(c.A1 + 82, (ushort)c.V1);
                    
                    c.V1 = memory.ReadU16(c.A1 + 80);
                    c.A0 = memory.ReadU8(c.A2 + 1);
                    c.V1 = c.V1 + 1;
                    memory.WriteU16(c.A1 + 80, (ushort)c.V1);
                    memory.WriteU16(c.A1 + 86, (ushort)c.A0);
                    return;
                }
                
                c.V0 = 255;
                // Byte 255 writes nothing and returns V0 = 0. The index does not advance, so every
                // later call hits the same 255.
                if (c.V1 == c.V0) {
                    c.V0 = 0;
                    c.A3 = 128;
                    return;
                }
                c.A3 = 128;
                
                // Loads the pair and advances the index. A2 ends two bytes past the pair, so the
                // shared tail's A2 - 1 re-reads this pair's value byte.
                c.V0 = memory.ReadU8(c.A2);
                c.A2 = c.A2 + 1;
                memory.WriteU16(c.A1 + 82, (ushort)c.V0);
                
                c.V1 = memory.ReadU8(c.A2);
                c.V0 = memory.ReadU16(c.A1 + 80);
                c.A2 = c.A2 + 1;
                c.V0 = c.V0 + 1;
                memory.WriteU16(c.A1 + 80, (ushort)c.V0);
                memory.WriteU16(c.A1 + 86, (ushort)c.V1);
            }
            
            // Shared tail: decrements the duration and rewrites +86 from the latest pair's value
            // byte. V0 is 1 on a plain tick and 129 after a load. For the table {3,5,0} starting
            // at index 0 with timer 0: the first call loads (3,5), leaves timer 2 and index 1, and
            // returns 129. The next two calls return 1 with timers 1 and 0. The fourth call reads
            // byte 0 and restarts.
            c.V1 = memory.ReadU16(c.A1 + 82);
            c.V0 = c.A3 | 1;
            c.V1 = c.V1 - 1;
            memory.WriteU16(c.A1 + 82, (ushort)c.V1);
            c.V1 = memory.ReadU8(c.A2 - 1);
            c.V0 = c.V0 & 255;
            memory.WriteU16(c.A1 + 86, (ushort)c.V1);
        }
        
        // ================================================================
        // UnkAnimFunc - animation with dispatcher calls
        // ================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkAnimFunc_nz1(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            
            // Steps the same pair table as AnimateEntity: A0 is the table, A1 the record (kept in
            // S0), and A2 a scale kept in S2. S0–S2 and RA are saved because a call is made on
            // restart and these values must survive it.
            c.SP = c.SP - 32;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A1;
            memory.WriteU32(c.SP + 28, c.RA);
            memory.WriteU32(c.SP + 24, c.S2);
            memory.WriteU32(c.SP + 20, c.S1);
            
            c.V0 = memory.ReadU16(c.S0 + 80);
            c.A1 = 0;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 65535;
            c.S1 = c.A0 + c.V0;
            c.V0 = (uint)(short)memory.ReadU16(c.S0 + 82);
            
            // countDown is cleared on the restart and stop paths, so they skip the shared
            // decrement tail, as the early returns do in AnimateEntity.
            bool countDown = true;
            
            if (c.V0 != 0) {
                c.S2 = c.A2;
            } else {
                c.S2 = c.A2;
                c.V1 = memory.ReadU8(c.S1);
                if (c.V1 == 0) {
                    c.V0 = 255;
                    countDown = false;
                    
                    c.S1 = c.A0;
                    memory.WriteU16(c.S0 + 80, 0);
                    memory.WriteU16(c.S0 + 82, 0);
                    // On restart, after index and timer are reset, a routine at a fixed address is
                    // called. Its V0 result is multiplied, as signed 32-bit values, by the low
                    // byte of A2. The product shifted right by 8 (arithmetic) is stored as the
                    // byte at +187. Example: low byte 64 and result 200 give 12800 >> 8 = 50.
                    c.RA = 2149252516;
                    Dispatcher.Call(c, m, 2149238496);
                    
                    c.V1 = c.S2 & 255;
                    long mul = (long)(int)c.V1 * (long)(int)c.V0;
                    // LO takes the low 32 bits of the product and HI the upper ones; only LO feeds
                    // the shift.
                    c.LO = (uint)mul;
                    c.HI = (uint)(mul >> 32);
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    memory.WriteU8(c.S0 + 187, (byte)c.V0);
                    
                    // The byte at +187 is added to every loaded duration, here and on later pair
                    // loads. Each frame of the cycle is therefore lengthened by the same amount
                    // until the next restart recomputes it.
                    c.V1 = memory.ReadU8(c.S1);
                    c.A0 = memory.ReadU8(c.S0 + 187);
                    c.V0 = 0;
                    c.V1 = c.V1 + c.A0;
                    memory.WriteU16(c.S0 + 82, (ushort)c.V1);
                    
                    c.V1 = memory.ReadU16(c.S0 + 80);
                    c.A0 = memory.ReadU8(c.S1 + 1);
                    c.V1 = c.V1 + 1;
                    memory.WriteU16(c.S0 + 80, (ushort)c.V1);
                    memory.WriteU16(c.S0 + 86, (ushort)c.A0);
                } else {
                    c.V0 = 255;
                    // Byte 255 leaves the record untouched and returns 0, with no count down.
                    if (c.V1 == c.V0) {
                        c.V0 = 0;
                        c.A1 = 128;
                        countDown = false;
                    } else {
                        c.A1 = 128;
                        
                        c.V0 = memory.ReadU8(c.S1);
                        c.S1 = c.S1 + 1;
                        c.V1 = memory.ReadU8(c.S0 + 187);
                        c.V0 = c.V0 + c.V1;
                        memory.WriteU16(c.S0 + 82, (ushort)c.V0);
                        
                        c.V1 = memory.ReadU8(c.S1);
                        c.V0 = memory.ReadU16(c.S0 + 80);
                        c.S1 = c.S1 + 1;
                        c.V0 = c.V0 + 1;
                        memory.WriteU16(c.S0 + 80, (ushort)c.V0);
                        memory.WriteU16(c.S0 + 86, (ushort)c.V1);
                    }
                }
            }
            
            if (countDown) {
                c.V1 = memory.ReadU16(c.S0 + 82);
                // V0 is A1 | 1: 129 after loading a pair and 1 on a plain tick. The restart and
                // stop paths return 0 instead.
                c.V0 = c.A1 | 1;
                c.V1 = c.V1 - 1;
                memory.WriteU16(c.S0 + 82, (ushort)c.V1);
                c.V1 = memory.ReadU8(c.S1 - 1);
                c.V0 = c.V0 & 255;
                memory.WriteU16(c.S0 + 86, (ushort)c.V1);
            }
            
            c.RA = memory.ReadU32(c.SP + 28);
            c.S2 = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        
        // ================================================================
        // GetDistanceToPlayerX
        // ================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerX_nz1(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            
            // Reads the record address from the fixed pointer word. The halfword at +2 of the
            // first slot is then subtracted from the record's halfword at +2.
            c.V0 = 2147942400;
            c.V0 = memory.ReadU32(c.V0 - 15432);
            c.V1 = memory.ReadU16(c.V0 + 2);
            c.V0 = 2147942400;
            c.V0 = memory.ReadU16(c.V0 + 13274);
            c.V1 = c.V1 - c.V0;
            // The sign is taken from bit 15, so this behaves as a 16-bit subtraction. Example: 100
            // - 130 leaves low half 0xFFE2, which tests negative, and the result becomes 30.
            c.V0 = c.V1 << 16;
            
            if ((int)c.V0 >= 0) {
                c.A0 = c.V1;
            } else {
                c.A0 = c.V1;
                c.A0 = 0 - c.V1;
            }
            
            // The absolute value is sign-extended from 16 bits into V0. A difference whose low
            // half is 0x8000 stays -32768.
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
        }
        
        // ================================================================
        // GetDistanceToPlayerY
        // ================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerY_nz1(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            
            c.V0 = 2147942400;
            c.V0 = memory.ReadU32(c.V0 - 15432);
            // Unlike the X version, both halfwords at +6 are sign-extended before a 32-bit
            // subtraction. The absolute difference is not wrapped to 16 bits and can reach 65535,
            // as with 32767 and -32768.
            c.V1 = (uint)(short)memory.ReadU16(c.V0 + 6);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)memory.ReadU16(c.V0 + 13278);
            c.V0 = c.V1 - c.V0;
            
            if ((int)c.V0 < 0) {
                c.V0 = 0 - c.V0;
            }
        }
        
        // ================================================================
        // GetSideToPlayer
        // ================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSideToPlayer_nz1(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            
            c.A0 = 2147942400;
            c.A0 = memory.ReadU32(c.A0 - 15432);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)memory.ReadU16(c.V0 + 13274);
            c.V1 = (uint)(short)memory.ReadU16(c.A0 + 2);
            // A1 is 1 when the first slot's signed +2 halfword is smaller than the record's; equal
            // values give 0.
            c.A1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            
            c.V1 = (uint)(short)memory.ReadU16(c.A0 + 6);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)memory.ReadU16(c.V0 + 13278);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            
            // Bit 1 is added when the first slot's signed +6 halfword is smaller than the
            // record's. The V0 result is 0..3; for example, it is 3 when the first slot is smaller
            // in both coordinates.
            if (c.V0 != 0) {
                c.A0 = c.A1;
                c.A0 = c.A1 | 2;
            } else {
                c.A0 = c.A1;
            }
            
            c.V0 = c.A0;
        }
        
        // ================================================================
        // MoveEntity - applies velocity
        // ================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MoveEntity_nz1(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            
            c.V0 = 2147942400;
            c.V0 = memory.ReadU32(c.V0 - 15432);
            // Adds the word at +8 to the word at +0, and the word at +12 to the word at +4, with
            // 32-bit wraparound. In the little-endian layout the helpers' halfwords at +2 and +6
            // are the upper halves of these words, so the deltas move them in steps of 1/65536.
            c.V1 = memory.ReadU32(c.V0);
            c.A1 = memory.ReadU32(c.V0 + 8);
            c.A0 = memory.ReadU32(c.V0 + 4);
            c.A2 = memory.ReadU32(c.V0 + 12);
            c.V1 = c.V1 + c.A1;
            c.A0 = c.A0 + c.A2;
            memory.WriteU32(c.V0, c.V1);
            memory.WriteU32(c.V0 + 4, c.A0);
        }
        
        // ================================================================
        // FallEntity - applies gravity
        // ================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FallEntity_nz1(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            
            c.A0 = 2147942400;
            c.A0 = memory.ReadU32(c.A0 - 15432);
            // The limit is 327680 | 65535 = 393215. While the signed word at +12 is at most that,
            // 16384 is added and written back. Above it nothing is written, although V0 still
            // holds the sum. The cap only blocks further increments: 380000 becomes 396384, and
            // the next call leaves it there.
            c.V0 = 327680;
            c.V1 = memory.ReadU32(c.A0 + 12);
            c.V0 = c.V0 | 65535;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            
            if (c.V0 != 0) {
                c.V0 = c.V1 + 16384;
                return;
            }
            
            c.V0 = c.V1 + 16384;
            memory.WriteU32(c.A0 + 12, c.V0);
        }
        
        // ================================================================
        // UnkCollisionFunc3 - collision handling
        // ================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc3_nz1(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            
            // A 136-byte frame saves S0–S7 and RA, which hold the probe state across terrain
            // calls. It also provides the result buffers at SP+16 and SP+56.
            c.SP = c.SP - 136;
            memory.WriteU32(c.SP + 104, c.S2);
            c.S2 = c.A0;
            memory.WriteU32(c.SP + 128, c.RA);
            memory.WriteU32(c.SP + 124, c.S7);
            memory.WriteU32(c.SP + 120, c.S6);
            memory.WriteU32(c.SP + 116, c.S5);
            memory.WriteU32(c.SP + 112, c.S4);
            memory.WriteU32(c.SP + 108, c.S3);
            memory.WriteU32(c.SP + 100, c.S1);
            memory.WriteU32(c.SP + 96, c.S0);
            
            // The position is advanced and the +12 delta increased before probing, so every probe
            // uses the moved position.
            c.RA = 2149252956;
            MoveEntity_nz1(c, m);
            c.RA = 2149252964;
            FallEntity_nz1(c, m);
            
            c.A1 = 2147942400;
            c.A1 = memory.ReadU32(c.A1 - 15432);
            c.V0 = memory.ReadU32(c.A1 + 12);
            
            // Any path that stops the record sets collided. If it is still false after the loop,
            // bit 268435456 is set in the word at +52. This also happens when the +12 delta is
            // negative and no probe runs.
            bool collided = false;
            
            if ((int)c.V0 >= 0) {
                c.S3 = 0;
                // S7 is the address of the word holding the probe routine and is re-read before
                // each call. S6 is 4026466304 | 65535, the mask that clears exactly bit 268435456.
                c.S7 = 2147745792;
                c.S7 = c.S7 - 14404;
                c.S6 = 4026466304;
                c.S6 = c.S6 | 65535;
                // S4 and S5 start at the record's +2 and +6 halfwords. Each probe adds the next
                // 16-bit offset pair from the table in A0 (kept in S2), so offsets accumulate. For
                // example, pairs (2,10) then (0,-5) probe (x+2, y+10) and then (x+2, y+5).
                c.S4 = memory.ReadU16(c.A1 + 2);
                c.S5 = memory.ReadU16(c.A1 + 6);
                
                do {
                    Interrupts.Poll(c, m);
                    c.V1 = memory.ReadU16(c.S2);
                    c.S2 = c.S2 + 2;
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.V0 = memory.ReadU16(c.S2);
                    c.V1 = c.S4 + c.V1;
                    c.S4 = c.V1;
                    c.V0 = c.S5 + c.V0;
                    c.S5 = c.V0;
                    c.V1 = c.V1 << 16;
                    c.S1 = (uint)((int)c.V1 >> 16);
                    c.A0 = c.S1;
                    c.V0 = c.V0 << 16;
                    c.S0 = (uint)((int)c.V0 >> 16);
                    c.V0 = memory.ReadU32(c.S7);
                    c.A1 = c.S0;
                    c.RA = 2149253092;
                    // Arguments are the sign-extended probe x and y, the buffer at SP+16, and 0.
                    // The buffer's first word holds the flags tested below.
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = memory.ReadU32(c.SP + 16);
                    c.V0 = c.A0 & 32768;
                    
                    bool checkSides = true;
                    
                    // The table pointer moves 4 bytes per probe on every path. If flag 32768 is
                    // clear, or it is set on a probe other than the second (S3 != 1), the flags
                    // masked with 5 go to the side checks below.
                    if (c.V0 == 0) {
                        c.S2 = c.S2 + 2;
                        c.V0 = c.A0 & 5;
                    } else {
                        c.S2 = c.S2 + 2;
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 1;
                        
                        if (c.V0 != c.V1) {
                            c.V0 = c.A0 & 5;
                        } else {
                            checkSides = false;
                            c.V0 = c.A0 & 5;
                            c.V0 = c.A0 & 1;
                            // On the second probe with flag 32768 set, a bit-0 hit is checked by
                            // probing at y - 8. If that spot is clear, the +8 and +12 deltas are
                            // zeroed, the +6 halfword moves by 4 plus the halfword at offset 24 of
                            // the first buffer (SP+40), the no-contact bit is cleared, and V0 = 1.
                            if (c.V0 == 0) {
                                c.V0 = c.S3 + 1;
                            } else {
                                c.V0 = c.S3 + 1;
                                c.A0 = c.S1;
                                c.A1 = c.S0 - 8;
                                c.A2 = c.SP + 56;
                                c.V0 = memory.ReadU32(c.S7);
                                c.A3 = 0;
                                c.RA = 2149253172;
                                Dispatcher.Call(c, m, c.V0);
                                c.V0 = memory.ReadU32(c.SP + 56);
                                c.V0 = c.V0 & 1;
                                if (c.V0 != 0) {
                                    c.V0 = c.S3 + 1;
                                } else {
                                    c.V0 = c.S3 + 1;
                                    c.A1 = 2147942400;
                                    c.A1 = memory.ReadU32(c.A1 - 15432);
                                    c.A2 = memory.ReadU16(c.SP + 40);
                                    c.A0 = memory.ReadU16(c.A1 + 6);
                                    c.V1 = memory.ReadU32(c.A1 + 52);
                                    c.V0 = 1;
                                    memory.WriteU32(c.A1 + 8, 0);
                                    memory.WriteU32(c.A1 + 12, 0);
                                    c.A0 = c.A0 + 4;
                                    c.A0 = c.A0 + c.A2;
                                    c.V1 = c.V1 & c.S6;
                                    memory.WriteU16(c.A1 + 6, (ushort)c.A0);
                                    memory.WriteU32(c.A1 + 52, c.V1);
                                    collided = true;
                                }
                            }
                        }
                    }
                    
                    if (checkSides) {
                        // Flags with neither value 1 nor 4 set, or any flags on the second probe,
                        // just move on to the next probe.
                        if (c.V0 == 0) {
                            c.V0 = c.S3 + 1;
                        } else {
                            c.V0 = c.S3 + 1;
                            c.V0 = c.S3 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V1 = 1;
                            if (c.V0 == c.V1) {
                                c.V0 = c.S3 + 1;
                            } else {
                                c.V0 = c.S3 + 1;
                                // With flag value 4 set, the search ends by clearing the
                                // no-contact bit without moving the record (V0 = 4). Otherwise the
                                // point at y - 8 is probed, and if its bit 0 is clear, the record
                                // snaps by the offset-24 halfword without the extra 4, both deltas
                                // are zeroed, and V0 = 1.
                                c.V0 = c.A0 & 4;
                                if (c.V0 == 0) {
                                    c.V0 = 4;
                                    c.A0 = c.S4 << 16;
                                    c.A0 = (uint)((int)c.A0 >> 16);
                                    c.A1 = c.S5 << 16;
                                    c.A1 = (uint)((int)c.A1 >> 16);
                                    c.A1 = c.A1 - 8;
                                    c.A2 = c.SP + 56;
                                    c.V0 = 2147745792;
                                    c.V0 = memory.ReadU32(c.V0 - 14404);
                                    c.A3 = 0;
                                    c.RA = 2149253368;
                                    Dispatcher.Call(c, m, c.V0);
                                    c.V0 = memory.ReadU32(c.SP + 56);
                                    c.V0 = c.V0 & 1;
                                    if (c.V0 != 0) {
                                        c.V0 = c.S3 + 1;
                                    } else {
                                        c.V0 = c.S3 + 1;
                                        c.A1 = 2147942400;
                                        c.A1 = memory.ReadU32(c.A1 - 15432);
                                        c.A2 = memory.ReadU16(c.SP + 40);
                                        c.V1 = memory.ReadU16(c.A1 + 6);
                                        c.A0 = memory.ReadU32(c.A1 + 52);
                                        c.V0 = 1;
                                        memory.WriteU32(c.A1 + 8, 0);
                                        memory.WriteU32(c.A1 + 12, 0);
                                        c.V1 = c.V1 + c.A2;
                                        c.A0 = c.A0 & c.S6;
                                        memory.WriteU16(c.A1 + 6, (ushort)c.V1);
                                        memory.WriteU32(c.A1 + 52, c.A0);
                                        collided = true;
                                    }
                                } else {
                                    c.V0 = 4;
                                    c.A0 = 2147942400;
                                    c.A0 = memory.ReadU32(c.A0 - 15432);
                                    c.V1 = memory.ReadU32(c.A0 + 52);
                                    c.V1 = c.V1 & c.S6;
                                    memory.WriteU32(c.A0 + 52, c.V1);
                                    collided = true;
                                }
                            }
                        }
                    }
                    
                    if (collided) {
                        break;
                    }
                    
                    // S3 counts probes. The loop stops after four probes (S3 = 0..3) or at the
                    // first collision, so up to four offset pairs are read from the table.
                    c.S3 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                } while (c.V0 != 0);
            }
            
            if (!collided) {
                c.V1 = 2147942400;
                c.V1 = memory.ReadU32(c.V1 - 15432);
                // V0 = 0 reports no contact. The collision paths instead leave 1 for a snap or 4
                // for a stop without a snap.
                c.V0 = 0;
                c.A0 = memory.ReadU32(c.V1 + 52);
                c.A1 = 268435456;
                c.A0 = c.A0 | c.A1;
                memory.WriteU32(c.V1 + 52, c.A0);
            }
            
            c.RA = memory.ReadU32(c.SP + 128);
            c.S7 = memory.ReadU32(c.SP + 124);
            c.S6 = memory.ReadU32(c.SP + 120);
            c.S5 = memory.ReadU32(c.SP + 116);
            c.S4 = memory.ReadU32(c.SP + 112);
            c.S3 = memory.ReadU32(c.SP + 108);
            c.S2 = memory.ReadU32(c.SP + 104);
            c.S1 = memory.ReadU32(c.SP + 100);
            c.S0 = memory.ReadU32(c.SP + 96);
            c.SP = c.SP + 136;
        }
        
        // ================================================================
        // UnkCollisionFunc2
        // ================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc2_nz1(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            
            // A0 is a table of 16-bit offset pairs kept in S0. S0–S2 and RA are saved because they
            // carry probe coordinates across up to three terrain calls, all of which share the
            // SP+16 buffer.
            c.SP = c.SP - 72;
            memory.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;
            c.A2 = c.SP + 16;
            
            c.V1 = 2147942400;
            c.V1 = memory.ReadU32(c.V1 - 15432);
            c.A3 = 0;
            memory.WriteU32(c.SP + 68, c.RA);
            memory.WriteU32(c.SP + 64, c.S2);
            memory.WriteU32(c.SP + 60, c.S1);
            
            // Moves the record horizontally by adding the +8 word to the +0 word, and adds 3 to
            // the +6 halfword before probing. Both changes stay even if nothing is hit.
            c.V0 = memory.ReadU32(c.V1);
            c.A0 = memory.ReadU32(c.V1 + 8);
            c.T0 = memory.ReadU16(c.V1 + 6);
            c.V0 = c.V0 + c.A0;
            c.T0 = c.T0 + 3;
            memory.WriteU32(c.V1, c.V0);
            memory.WriteU16(c.V1 + 6, (ushort)c.T0);
            
            // The first probe is at the +2 halfword plus the first x offset, and the adjusted +6
            // value plus the first y offset. S1 and S2 keep those coordinates for the follow-up
            // probes.
            c.V1 = memory.ReadU16(c.V1 + 2);
            c.V0 = memory.ReadU16(c.S0);
            c.S0 = c.S0 + 2;
            c.S1 = c.V1 + c.V0;
            c.A0 = c.S1 << 16;
            c.V0 = memory.ReadU16(c.S0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.T0 = c.T0 + c.V0;
            c.A1 = c.T0 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14404);
            c.S2 = c.T0;
            c.RA = 2149253668;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            
            // If flag bit 0 is clear on the first probe, V0 = 0 and nothing else changes.
            if (c.V0 == 0) {
                c.S0 = c.S0 + 2;
                c.V0 = 0;
            } else {
                // On a hit, the +6 halfword moves by the halfword at offset 24 of the buffer
                // (SP+40). If the +8 delta is zero, the result is V0 = 1 with no side probes.
                c.S0 = c.S0 + 2;
                
                c.V0 = 2147942400;
                c.V0 = memory.ReadU32(c.V0 - 15432);
                c.A0 = memory.ReadU16(c.SP + 40);
                c.V1 = memory.ReadU16(c.V0 + 6);
                c.A1 = memory.ReadU32(c.V0 + 8);
                c.V1 = c.V1 + c.A0;
                
                if (c.A1 == 0) {
                    memory.WriteU16(c.V0 + 6, (ushort)c.V1);
                    c.V0 = 1;
                } else {
                    memory.WriteU16(c.V0 + 6, (ushort)c.V1);
                    
                    // The second pair's x offset is applied on the side of the +8 delta's sign:
                    // subtracted from the first probe x when negative, added otherwise. Its y
                    // offset is added to the first probe y, and the probe runs at that y - 7.
                    if ((int)c.A1 < 0) {
                        c.V0 = memory.ReadU16(c.S0);
                        c.S0 = c.S0 + 2;
                        c.V0 = c.S1 - c.V0;
                    } else {
                        c.V0 = memory.ReadU16(c.S0);
                        c.S0 = c.S0 + 2;
                        c.V0 = c.V0 + c.S1;
                    }
                    
                    c.V0 = c.V0 << 16;
                    c.S1 = (uint)((int)c.V0 >> 16);
                    c.A0 = c.S1;
                    c.A2 = c.SP + 16;
                    c.V0 = memory.ReadU16(c.S0);
                    c.A3 = 0;
                    c.S0 = c.S2 + c.V0;
                    c.A1 = c.S0 - 7;
                    // S2 is reused from here on to hold the probe routine's slot address, since S0
                    // now carries the probe y.
                    c.S2 = 2147745792;
                    c.S2 = c.S2 - 14404;
                    c.A1 = c.A1 << 16;
                    c.V0 = memory.ReadU32(c.S2);
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 2149253824;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = memory.ReadU32(c.SP + 16);
                    c.V0 = c.V1 & 1;
                    
                    // A hit at y - 7 whose flags masked with 32770 equal exactly 2 (value 2 set,
                    // 32768 clear) undoes this call's horizontal move, zeroes the +8 delta, and
                    // returns 255. Any other hit there returns 97 and keeps the move.
                    if (c.V0 != 0) {
                        c.V1 = c.V1 & 32770;
                        c.V0 = 2;
                        if (c.V1 != c.V0) {
                            c.V0 = 97;
                        } else {
                            c.V0 = 97;
                            c.V1 = 2147942400;
                            c.V1 = memory.ReadU32(c.V1 - 15432);
                            c.A0 = memory.ReadU32(c.V1);
                            c.A1 = memory.ReadU32(c.V1 + 8);
                            c.V0 = 255;
                            memory.WriteU32(c.V1 + 8, 0);
                            c.A0 = c.A0 - c.A1;
                            memory.WriteU32(c.V1, c.A0);
                        }
                    } else {
                        c.V1 = c.V1 & 32770;
                        // With no hit at y - 7, the point at y + 8 is probed. A hit there returns
                        // 1, or 97 if flag 32768 is set. No hit at either point undoes the
                        // horizontal move, zeroes the +8 delta, and returns 128.
                        c.A0 = c.S1;
                        c.A1 = c.S0 + 8;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.A2 = c.SP + 16;
                        c.V0 = memory.ReadU32(c.S2);
                        c.A3 = 0;
                        c.RA = 2149253920;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = memory.ReadU32(c.SP + 16);
                        c.V0 = c.V1 & 1;
                        
                        if (c.V0 != 0) {
                            c.V1 = c.V1 & 32768;
                            if (c.V1 == 0) {
                                c.V0 = 1;
                            } else {
                                c.V0 = 1;
                                c.V0 = 97;
                            }
                        } else {
                            c.V1 = c.V1 & 32768;
                            
                            c.V1 = 2147942400;
                            c.V1 = memory.ReadU32(c.V1 - 15432);
                            c.A0 = memory.ReadU32(c.V1);
                            c.A1 = memory.ReadU32(c.V1 + 8);
                            c.V0 = 128;
                            memory.WriteU32(c.V1 + 8, 0);
                            c.A0 = c.A0 - c.A1;
                            memory.WriteU32(c.V1, c.A0);
                        }
                    }
                }
            }
            
            c.RA = memory.ReadU32(c.SP + 68);
            c.S2 = memory.ReadU32(c.SP + 64);
            c.S1 = memory.ReadU32(c.SP + 60);
            c.S0 = memory.ReadU32(c.SP + 56);
            c.SP = c.SP + 72;
        }
    }
}
