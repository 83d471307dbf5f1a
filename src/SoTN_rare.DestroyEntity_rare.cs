/*
 * Clears, tags, animates, measures, moves and collision-tests entity records. Memory is
 * byte-addressed, arguments arrive in A0–A3 and results are left in V0. The methods that call
 * others save RA and the S registers they use on a frame below SP, and restore them before
 * leaving. Most methods work on a current entity whose address is reread each time from the word
 * at 2147942400 − 15432. Its position words sit at +0 and +4 and its velocity words at +8 and +12.
 * The halfwords at +2 and +6 overlap the position words and serve as the coordinates used for
 * distance checks and collision probes. The comparison target is the first slot of the 188-byte
 * record array at 2147942400 + 13272.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
namespace Recompiled {
    public static partial class SoTN_rare {
        /// <summary>
        /// Clears the record whose address is in A0. If bit 0x800000 of the flag word at +52 is
        /// set, it first calls the function pointer stored at 2147745792 − 14412, passing the word
        /// at +100 in A0. It then zeroes 47 words (188 bytes, offsets 0 to 184). S0 keeps the
        /// record address across that call, so S0 and RA are spilled to the 24-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_rare(CpuContext c, IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.SP = c.SP - 24;
            pm.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            pm.WriteU32(c.SP + 20, c.RA);
            // The hook has to run before the clear, because the clear wipes both the flag word and
            // the +100 argument.
            c.V0 = pm.ReadU32(c.S0 + 52);
            c.V1 = 8388608;
            c.V0 = c.V0 & c.V1;
            if(c.V0 != 0) {
                c.V0 = 2147745792;
                c.V0 = pm.ReadU32(c.V0 - 14412);
                c.A0 = pm.ReadU32(c.S0 + 100);
                c.RA = 2149228432;
                Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = c.S0;
            c.A1 = 47;
            c.V1 = 0;
            // V1 counts stores, and the loop exits after the 47th store, when V1 reaches A1.
            while(true) {
                Interrupts.Poll(c, m);
                pm.WriteU32(c.A0, 0);
                c.V1 = c.V1 + 1;
                c.V0 = (int)c.V1 < (int)c.A1 ? 1u : 0u;
                if(c.V0 == 0) break;
                c.A0 = c.A0 + 4;
            }
            c.A0 = c.A0 + 4;
            c.RA = pm.ReadU32(c.SP + 20);
            c.S0 = pm.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Walks the 188-byte records from index A0 up to a fixed end address, passing each record
        /// address in A0 to the routine at 2149228376. Nothing is called when the start address is
        /// not below the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntitiesFromIndex_rare(CpuContext c, IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.SP = c.SP - 32;
            // The shift pair sign-extends the low 16 bits of the index, so 0xFFFF becomes −1.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            // Multiplies by 188 using shifts: ((3·i)<<4 − i)<<2 = 47·i·4. For i = 2 this is (6<<4
            // − 2)<<2 = 94·4 = 376 bytes past the base at 2147942400 + 13272.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2147942400;
            c.V1 = c.V1 + 13272;
            pm.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.V0 + c.V1;
            c.V1 = 2148007936;
            c.V1 = c.V1 - 4324;
            // This is an unsigned compare against 2148007936 − 4324. The same test ends the loop,
            // so the last record passed is the last one starting below that address.
            c.V0 = c.S0 < c.V1 ? 1u : 0u;
            pm.WriteU32(c.SP + 24, c.RA);
            if(c.V0 == 0) {
                // S1 is saved on both branches because the epilogue always restores it.
                pm.WriteU32(c.SP + 20, c.S1);
            } else {
                pm.WriteU32(c.SP + 20, c.S1);
                // S1 carries the end address across each call, because its old value has been
                // saved to the frame.
                c.S1 = c.V1;
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149228568;
                    Dispatcher.Call(c, m, 2149228376);
                    // The stride of 188 matches the 47 words that DestroyEntity_rare zeroes.
                    c.S0 = c.S0 + 188;
                    c.V0 = c.S0 < c.S1 ? 1u : 0u;
                } while(c.V0 != 0);
            }
            c.RA = pm.ReadU32(c.SP + 24);
            c.S1 = pm.ReadU32(c.SP + 20);
            c.S0 = pm.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Sets one bit, in the bitfield at 2148073472 + 29736, for the one-based id held in the
        /// halfword at +50 of the record in A0. An id of 0 writes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PreventEntityFromRespawning_rare(CpuContext c, IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.A0 = pm.ReadU16(c.A0 + 50);
            if (c.A0 == 0) {
                c.A0 = c.A0 - 1;
            } else {
                // Id n maps to word (n−1)>>5 and bit (n−1)&31. For id 40 that is 39, giving word 1
                // (byte offset 4) and bit 7, so 0x80 is ORed into base + 4. Bits that are already
                // set stay set.
                c.A0 = c.A0 - 1;
                c.V1 = c.A0 >> 5;
                c.V1 = c.V1 & 0xFFFF;
                c.V0 = 2148073472;
                c.V0 = c.V0 + 29736;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.A0 = c.A0 & 31;
                c.V0 = 1;
                c.A1 = pm.ReadU32(c.V1);
                c.V0 = c.V0 << (int)(c.A0 & 31);
                c.V0 = c.V0 | c.A1;
                pm.WriteU32(c.V1, c.V0);
            }
        }
        /// <summary>
        /// Steps an animation table at A0 for the record in A1. The halfword at +80 is the pair
        /// index, +82 is the remaining frame count and +86 is the current frame byte. Each pair in
        /// the table is a duration byte followed by a frame byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AnimateEntity_rare(CpuContext c, IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.A3 = 0;
            c.V0 = pm.ReadU16(c.A1 + 80);
            c.V1 = (uint)(short)pm.ReadU16(c.A1 + 82);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 0xFFFF;
            // A nonzero count skips table parsing. A2 then points at the pair after the current
            // one, so the tail's A2 − 1 rereads the frame byte of the pair most recently taken.
            if(c.V1 != 0) {
                c.A2 = c.A0 + c.V0;
            } else {
                c.A2 = c.A0 + c.V0;
                c.V1 = pm.ReadU8(c.A2);
                // A duration of 0 ends the table. The index resets, pair 0 is loaded, the index
                // becomes 1 and V0 is left at 0, without decrementing the new count.
                if(c.V1 != 0) {
                    c.V0 = 255;
                    // A duration of 255 holds the sequence. Nothing is written and V0 is 0, so the
                    // count stays 0 and the same check repeats on the next call.
                    if(c.V1 != c.V0) {
                        c.A3 = 128; //0x80
                    } else {
                        c.A3 = 128; //0x80
                        c.V0 = 0;
                        return;
                    }
                    // A new pair is taken: the count gets its duration, the index advances and +86
                    // gets its frame byte. A3 = 0x80 then marks the change in the tail's V0.
                    c.V0 = pm.ReadU8(c.A2);
                    c.A2 = c.A2 + 1;
                    pm.WriteU16(c.A1 + 82, (ushort)c.V0);
                    c.V1 = pm.ReadU8(c.A2);
                    c.V0 = pm.ReadU16(c.A1 + 80);
                    c.A2 = c.A2 + 1;
                    c.V0 = c.V0 + 1;
                    pm.WriteU16(c.A1 + 80, (ushort)c.V0);
                    pm.WriteU16(c.A1 + 86, (ushort)c.V1);
                } else {
                    c.A2 = c.A0;
                    pm.WriteU16(c.A1 + 80, 0);
                    pm.WriteU16(c.A1 + 82, 0);
                    c.V1 = pm.ReadU8(c.A2);
                    c.V0 = 0;
                    pm.WriteU16(c.A1 + 82, (ushort)c.V1);
                    c.V1 = pm.ReadU16(c.A1 + 80);
                    c.A0 = pm.ReadU8(c.A2 + 1);
                    c.V1 = c.V1 + 1;
                    pm.WriteU16(c.A1 + 80, (ushort)c.V1);
                    pm.WriteU16(c.A1 + 86, (ushort)c.A0);
                    return;
                }
            }
            // In the common tail the count is decremented and V0 becomes A3 | 1. That gives 1
            // while a frame continues and 0x81 on the call that loaded a new pair. Example: pair
            // {5, 3} reached with count 0 sets the count to 5 then 4, sets +86 to 3 and leaves V0
            // at 0x81.
            c.V1 = pm.ReadU16(c.A1 + 82);
            c.V0 = c.A3 | 1;
            c.V1 = c.V1 - 1;
            c.V0 = c.V0 & 0xFF;
            pm.WriteU16(c.A1 + 82, (ushort)c.V1);
            c.V1 = pm.ReadU8(c.A2 - 1);
            pm.WriteU16(c.A1 + 86, (ushort)c.V1);
        }
        /// <summary>
        /// Steps the table the same way as AnimateEntity_rare (table in A0, record in A1), but
        /// lengthens each duration by the byte at +187. That byte is redrawn whenever the table
        /// restarts, scaled by the low byte of A2. S0–S2 and RA are saved because Random_rare is
        /// called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkAnimFunc_rare(CpuContext c, IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.SP = c.SP - 32;
            pm.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A1;
            pm.WriteU32(c.SP + 28, c.RA);
            pm.WriteU32(c.SP + 24, c.S2);
            pm.WriteU32(c.SP + 20, c.S1);
            c.V0 = pm.ReadU16(c.S0 + 80);
            c.A1 = 0;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 0xFFFF;
            c.S1 = c.A0 + c.V0;
            c.V0 = (uint)(short)pm.ReadU16(c.S0 + 82);
            if(c.V0 != 0) {
                // S2 keeps the scale across the Random_rare call.
                c.S2 = c.A2;
            } else {
                c.S2 = c.A2;
                c.V1 = pm.ReadU8(c.S1);
                if(c.V1 != 0) {
                    c.V0 = 255;
                    if(c.V1 != c.V0) {
                        c.A1 = 128;
                    } else {
                        c.A1 = 128;
                        c.V0 = 0;
                        goto L1;
                    }
                    c.V0 = pm.ReadU8(c.S1);
                    c.S1 = c.S1 + 1;
                    // The extra frames at +187 are added to the duration. The sum of two bytes can
                    // reach 510, which still fits in the 16-bit count.
                    c.V1 = pm.ReadU8(c.S0 + 187);
                    c.V0 = c.V0 + c.V1;
                    pm.WriteU16(c.S0 + 82, (ushort)c.V0);
                    c.V1 = pm.ReadU8(c.S1);
                    c.V0 = pm.ReadU16(c.S0 + 80);
                    c.S1 = c.S1 + 1;
                    c.V0 = c.V0 + 1;
                    pm.WriteU16(c.S0 + 80, (ushort)c.V0);
                    pm.WriteU16(c.S0 + 86, (ushort)c.V1);
                } else {
                    c.S1 = c.A0;
                    pm.WriteU16(c.S0 + 80, 0);
                    pm.WriteU16(c.S0 + 82, 0);
                    c.RA = 2149229024;
                    // The new extra is (A2 & 255) times the value Random_rare leaves in V0,
                    // shifted arithmetically right by 8 and stored as a byte. For example, scale
                    // 16 and value 128 give 16·128 = 2048, and 2048 >> 8 = 8.
                    Random_rare(c, m);
                    c.V1 = c.S2 & 255;
                    // The multiply is 64-bit signed into HI/LO, and only LO is used afterward.
                    long product = (long)(int)c.V1 * (int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = (uint)((int)c.LO >> 8);
                    pm.WriteU8(c.S0 + 187, (byte)c.V0);
                    c.V1 = pm.ReadU8(c.S1);
                    c.A0 = pm.ReadU8(c.S0 + 187);
                    // On a restart V0 is left at 0, as in AnimateEntity_rare.
                    c.V0 = 0;
                    c.V1 = c.V1 + c.A0;
                    pm.WriteU16(c.S0 + 82, (ushort)c.V1);
                    c.V1 = pm.ReadU16(c.S0 + 80);
                    c.A0 = pm.ReadU8(c.S1 + 1);
                    c.V1 = c.V1 + 1;
                    pm.WriteU16(c.S0 + 80, (ushort)c.V1);
                    pm.WriteU16(c.S0 + 86, (ushort)c.A0);
                    goto L1;
                }
            }
            // This is the same tail as in AnimateEntity_rare, giving V0 = 1 or 0x81. The restart
            // and hold paths jump past it to the register restore.
            c.V1 = pm.ReadU16(c.S0 + 82);
            c.V0 = c.A1 | 1;
            c.V1 = c.V1 - 1;
            c.V0 = c.V0 & 0xFF;
            pm.WriteU16(c.S0 + 82, (ushort)c.V1);
            c.V1 = pm.ReadU8(c.S1 - 1);
            pm.WriteU16(c.S0 + 86, (ushort)c.V1);
            L1:
            c.RA = pm.ReadU32(c.SP + 28);
            c.S2 = pm.ReadU32(c.SP + 24);
            c.S1 = pm.ReadU32(c.SP + 20);
            c.S0 = pm.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Returns in V0 the absolute 16-bit difference between the current entity's halfword at +2
        /// and the halfword at 2147942400 + 13274, which is +2 of the array's first slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerX_rare(CpuContext c, IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = pm.ReadU32(c.V0 - 15432);
            c.V1 = pm.ReadU16(c.V0 + 2);
            c.V0 = 2147942400;
            c.V0 = pm.ReadU16(c.V0 + 13274);
            c.V1 = c.V1 - c.V0;
            // The sign is tested on the low 16 bits only, so the difference wraps as a 16-bit
            // value. For example, 100 − 140 gives 0xFFD8, which is negated to 40.
            c.V0 = c.V1 << 16;
            if((int)c.V0 >= 0) {
                c.A0 = c.V1;
            } else {
                c.A0 = c.V1;
                c.A0 = 0u - c.V1;
            }
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
        }
        /// <summary>
        /// The vertical counterpart uses the halfwords at +6 of the current entity and of the first
        /// slot. Both are sign-extended, so the difference and its absolute value are taken in 32
        /// bits: −50 against 30 gives 80.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerY_rare(CpuContext c, IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = pm.ReadU32(c.V0 - 15432);
            c.V1 = (uint)(short)pm.ReadU16(c.V0 + 6);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)pm.ReadU16(c.V0 + 13278);
            c.V0 = c.V1 - c.V0;
            if((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
        }
        /// <summary>
        /// Returns a two-bit code. Bit 0 is set when the first slot's +2 halfword is less than the
        /// current entity's, and bit 1 when its +6 halfword is less. For example, current (200, 50)
        /// against slot (100, 80) gives 1. Equal values give 0 for that bit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSideToPlayer_rare(CpuContext c, IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.A0 = 2147942400;
            c.A0 = pm.ReadU32(c.A0 - 15432);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)pm.ReadU16(c.V0 + 13274);
            c.V1 = (uint)(short)pm.ReadU16(c.A0 + 2);
            c.A1 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            c.V1 = (uint)(short)pm.ReadU16(c.A0 + 6);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)pm.ReadU16(c.V0 + 13278);
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            if(c.V0 == 0) {
                c.A0 = c.A1;
            } else {
                c.A0 = c.A1;
                c.A0 = c.A1 | 2;
            }
            c.V0 = c.A0;
        }
        /// <summary>
        /// Adds the velocity words at +8 and +12 to the position words at +0 and +4, with 32-bit
        /// wraparound. The halfwords at +2 and +6 overlap those words, so they move too.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MoveEntity_rare(CpuContext c, IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = pm.ReadU32(c.V0 - 15432);
            c.V1 = pm.ReadU32(c.V0);
            c.A1 = pm.ReadU32(c.V0 + 8);
            c.A0 = pm.ReadU32(c.V0 + 4);
            c.A2 = pm.ReadU32(c.V0 + 12);
            c.V1 = c.V1 + c.A1;
            c.A0 = c.A0 + c.A2;
            pm.WriteU32(c.V0, c.V1);
            pm.WriteU32(c.V0 + 4, c.A0);
        }
        /// <summary>
        /// Adds 0x4000 to the word at +12 only while it is at most 0x5FFFF in a signed compare. For
        /// example, 0x5C000 becomes 0x60000 and later calls leave it unchanged. Negative values
        /// keep rising toward the limit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FallEntity_rare(CpuContext c, IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.A0 = 2147942400;
            c.A0 = pm.ReadU32(c.A0 - 15432);
            c.V0 = 327680; //0x50000
            c.V1 = pm.ReadU32(c.A0 + 12);
            c.V0 = c.V0 | 65535; //0xFFFF
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            if(c.V0 != 0) {
                c.V0 = c.V1 + 16384; //0x4000
            } else {
                c.V0 = c.V1 + 16384; //0x4000
                pm.WriteU32(c.A0 + 12, c.V0);
            }
        }
        /// <summary>
        /// Applies velocity with MoveEntity_rare and then calls the routine at 2149229372. If +12
        /// is not negative afterward, it probes up to four points through the function pointer at
        /// 2147745792 − 14404, each point offset from the previous one by a halfword pair read from
        /// A0. It returns 1 after a landing, 4 when flag 4 clears bit 0x10000000 of +52, and 0
        /// after setting that bit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc3_rare(CpuContext c, IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.SP = c.SP - 136;
            pm.WriteU32(c.SP + 104, c.S2);
            c.S2 = c.A0;
            pm.WriteU32(c.SP + 128, c.RA);
            pm.WriteU32(c.SP + 124, c.S7);
            pm.WriteU32(c.SP + 120, c.S6);
            pm.WriteU32(c.SP + 116, c.S5);
            pm.WriteU32(c.SP + 112, c.S4);
            pm.WriteU32(c.SP + 108, c.S3);
            pm.WriteU32(c.SP + 100, c.S1);
            pm.WriteU32(c.SP + 96, c.S0);
            c.RA = 2149229464;
            MoveEntity_rare(c, m);
            c.RA = 2149229472;
            Dispatcher.Call(c, m, 2149229372);
            c.A1 = 2147942400;
            c.A1 = pm.ReadU32(c.A1 - 15432);
            c.V0 = pm.ReadU32(c.A1 + 12);
            if((int)c.V0 >= 0) {
                c.S3 = 0;
                // S6 = 0xEFFF0000 | 0xFFFF = 0xEFFFFFFF, the mask that clears only the 0x10000000
                // bit set at the end.
                c.S7 = 2147745792;
                c.S7 = c.S7 - 14404;
                c.S6 = 4026466304;
                c.S6 = c.S6 | 65535; //0xFFFF
                c.S4 = pm.ReadU16(c.A1 + 2);
                c.S5 = pm.ReadU16(c.A1 + 6);
                do {
                    Interrupts.Poll(c, m);
                    // Offsets accumulate in S4 and S5, starting from +2 and +6. For example, pairs
                    // (0, 4) then (2, 0) from (10, 20) probe (10, 24) and then (12, 24).
                    c.V1 = pm.ReadU16(c.S2);
                    c.S2 = c.S2 + 2;
                    // Each probe gets x in A0, y in A1, a result buffer at SP+16 and 0 in A3. Word
                    // 0 of the buffer is read back as flags, and its halfword at +24 (SP+40) as a
                    // vertical correction.
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.V0 = pm.ReadU16(c.S2);
                    c.V1 = c.S4 + c.V1;
                    c.S4 = c.V1;
                    c.V0 = c.S5 + c.V0;
                    c.S5 = c.V0;
                    c.V1 = c.V1 << 16;
                    c.S1 = (uint)((int)c.V1 >> 16);
                    c.A0 = c.S1;
                    c.V0 = c.V0 << 16;
                    c.S0 = (uint)((int)c.V0 >> 16);
                    c.V0 = pm.ReadU32(c.S7);
                    c.A1 = c.S0;
                    c.RA = 2149229600;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = pm.ReadU32(c.SP + 16);
                    c.V0 = c.A0 & 0x8000;
                    if(c.V0 == 0) {
                        // S2 advances past the y offset here on both branches, so each pair takes
                        // four bytes.
                        c.S2 = c.S2 + 2;
                    } else {
                        c.S2 = c.S2 + 2;
                        // With flag 0x8000 set, the second point (counter 1) is handled here, and
                        // other counters go to the flag 5 test at L0.
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 1;
                        if(c.V0 != c.V1) {
                            c.V0 = c.A0 & 5;
                            goto L0;
                        }
                        c.V0 = c.A0 & 5;
                        // At counter 1 with flag 1 set, a probe 8 above the point decides the
                        // outcome. If that probe has flag 1 clear, velocities are zeroed, +6 moves
                        // by 4 plus the correction, and bit 0x10000000 is cleared. Otherwise the
                        // loop continues.
                        c.V0 = c.A0 & 1;
                        if(c.V0 == 0) {
                            c.V0 = c.S3 + 1;
                            goto L1;
                        }
                        c.V0 = c.S3 + 1;
                        c.A0 = c.S1;
                        c.A1 = c.S0 - 8;
                        c.A2 = c.SP + 56;
                        c.V0 = pm.ReadU32(c.S7);
                        c.A3 = 0;
                        c.RA = 2149229680;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = pm.ReadU32(c.SP + 56);
                        c.V0 = c.V0 & 1;
                        if(c.V0 != 0) {
                            c.V0 = c.S3 + 1;
                            goto L1;
                        }
                        c.V0 = c.S3 + 1;
                        c.A1 = 2147942400;
                        c.A1 = pm.ReadU32(c.A1 - 15432);
                        c.A2 = pm.ReadU16(c.SP + 40);
                        c.A0 = pm.ReadU16(c.A1 + 6);
                        c.V1 = pm.ReadU32(c.A1 + 52);
                        // V0 = 1 is the landing result; L2 skips the bit-setting code at the end.
                        c.V0 = 1;
                        pm.WriteU32(c.A1 + 8, 0);
                        pm.WriteU32(c.A1 + 12, 0);
                        c.A0 = c.A0 + 4;
                        c.A0 = c.A0 + c.A2;
                        c.V1 = c.V1 & c.S6;
                        pm.WriteU16(c.A1 + 6, (ushort)c.A0);
                        pm.WriteU32(c.A1 + 52, c.V1);
                        goto L2;
                    }
                    c.V0 = c.A0 & 5;
                    L0:
                    if(c.V0 == 0) {
                        c.V0 = c.S3 + 1;
                    } else {
                        c.V0 = c.S3 + 1;
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 1;
                        if(c.V0 == c.V1) {
                            c.V0 = c.S3 + 1;
                        } else {
                            c.V0 = c.S3 + 1;
                            // Flag 4 clears bit 0x10000000 and returns 4 without touching position
                            // or velocity.
                            c.V0 = c.A0 & 4;
                            if(c.V0 == 0) {
                                c.V0 = 4;
                            } else {
                                c.V0 = 4;
                                c.A0 = 2147942400;
                                c.A0 = pm.ReadU32(c.A0 - 15432);
                                c.V1 = pm.ReadU32(c.A0 + 52);
                                c.V1 = c.V1 & c.S6;
                                pm.WriteU32(c.A0 + 52, c.V1);
                                goto L2;
                            }
                            // Flag 1 alone triggers the same overhead probe as at counter 1, but a
                            // landing adds only the correction, without the extra 4.
                            c.A0 = c.S4 << 16;
                            c.A0 = (uint)((int)c.A0 >> 16);
                            c.A1 = c.S5 << 16;
                            c.A1 = (uint)((int)c.A1 >> 16);
                            c.A1 = c.A1 + 0xFFFFFFF8;
                            c.A2 = c.SP + 56;
                            c.V0 = 2147745792;
                            c.V0 = pm.ReadU32(c.V0 - 14404);
                            c.A3 = 0;
                            c.RA = 2149229876;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = pm.ReadU32(c.SP + 56);
                            c.V0 = c.V0 & 1;
                            if(c.V0 != 0) {
                                c.V0 = c.S3 + 1;
                            } else {
                                c.V0 = c.S3 + 1;
                                c.A1 = 2147942400;
                                c.A1 = pm.ReadU32(c.A1 - 15432);
                                c.A2 = pm.ReadU16(c.SP + 40);
                                c.V1 = pm.ReadU16(c.A1 + 6);
                                c.A0 = pm.ReadU32(c.A1 + 52);
                                c.V0 = 1;
                                pm.WriteU32(c.A1 + 8, 0);
                                pm.WriteU32(c.A1 + 12, 0);
                                c.V1 = c.V1 + c.A2;
                                c.A0 = c.A0 & c.S6;
                                pm.WriteU16(c.A1 + 6, (ushort)c.V1);
                                pm.WriteU32(c.A1 + 52, c.A0);
                                goto L2;
                            }
                        }
                    }
                    L1:
                    c.S3 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.V0 < 4 ? 1u : 0u;
                } while(c.V0 != 0);
            }
            // This point is reached when +12 was negative or no point landed. It sets bit
            // 0x10000000 of +52 and returns 0.
            c.V1 = 2147942400;
            c.V1 = pm.ReadU32(c.V1 - 15432);
            c.V0 = 0;
            c.A0 = pm.ReadU32(c.V1 + 52);
            c.A1 = 268435456;
            c.A0 = c.A0 | c.A1;
            pm.WriteU32(c.V1 + 52, c.A0);
            L2:
            c.RA = pm.ReadU32(c.SP + 128);
            c.S7 = pm.ReadU32(c.SP + 124);
            c.S6 = pm.ReadU32(c.SP + 120);
            c.S5 = pm.ReadU32(c.SP + 116);
            c.S4 = pm.ReadU32(c.SP + 112);
            c.S3 = pm.ReadU32(c.SP + 108);
            c.S2 = pm.ReadU32(c.SP + 104);
            c.S1 = pm.ReadU32(c.SP + 100);
            c.S0 = pm.ReadU32(c.SP + 96);
            c.SP = c.SP + 136;
        }
        /// <summary>
        /// Adds the +8 velocity to the +0 word and a fixed 3 to +6, then probes the first offset
        /// pair at A0 through the function pointer at 2147745792 − 14404. It returns 0 if that
        /// probe has flag 1 clear. Otherwise it returns 1, 97, or 128 or 255, the last two after
        /// undoing the horizontal move.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc2_rare(CpuContext c, IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.SP = c.SP - 72;
            pm.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;
            c.A2 = c.SP + 16;
            c.V1 = 2147942400;
            c.V1 = pm.ReadU32(c.V1 - 15432);
            c.A3 = 0;
            pm.WriteU32(c.SP + 68, c.RA);
            pm.WriteU32(c.SP + 64, c.S2);
            pm.WriteU32(c.SP + 60, c.S1);
            c.V0 = pm.ReadU32(c.V1);
            c.A0 = pm.ReadU32(c.V1 + 8);
            c.T0 = pm.ReadU16(c.V1 + 6);
            c.V0 = c.V0 + c.A0;
            c.T0 = c.T0 + 3;
            pm.WriteU32(c.V1, c.V0);
            pm.WriteU16(c.V1 + 6, (ushort)c.T0);
            c.V1 = pm.ReadU16(c.V1 + 2);
            c.V0 = pm.ReadU16(c.S0);
            c.S0 = c.S0 + 2;
            c.S1 = c.V1 + c.V0;
            c.A0 = c.S1 << 16;
            c.V0 = pm.ReadU16(c.S0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.T0 = c.T0 + c.V0;
            c.A1 = c.T0 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = 2147745792;
            c.V0 = pm.ReadU32(c.V0 - 14404);
            // S2 keeps the first probe's y as the base for the second pair's y offset. The
            // correction later applied to +6 does not change it.
            c.S2 = c.T0;
            c.RA = 2149230176;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = pm.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            if(c.V0 != 0) {
                c.S0 = c.S0 + 2;
            } else {
                c.S0 = c.S0 + 2;
                c.V0 = 0;
                goto L1;
            }
            c.V0 = 2147942400;
            c.V0 = pm.ReadU32(c.V0 - 15432);
            // When the first probe has flag 1 set, +6 moves by the correction at SP+40, and zero
            // horizontal velocity returns 1.
            c.A0 = pm.ReadU16(c.SP + 40);
            c.V1 = pm.ReadU16(c.V0 + 6);
            c.A1 = pm.ReadU32(c.V0 + 8);
            c.V1 = c.V1 + c.A0;
            if(c.A1 == 0) {
                pm.WriteU16(c.V0 + 6, (ushort)c.V1);
            } else {
                pm.WriteU16(c.V0 + 6, (ushort)c.V1);
                // The second x offset is subtracted from the first point's x when +8 is negative
                // and added otherwise. For example, x 50 with offset 6 gives 44 or 56.
                if((int)c.A1 < 0) {
                    c.V0 = pm.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.V0 = c.S1 - c.V0;
                } else {
                    c.V0 = pm.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.V0 = c.V0 + c.S1;
                }
                c.V0 = c.V0 << 16;
                c.S1 = (uint)((int)c.V0 >> 16);
                c.A0 = c.S1;
                c.A2 = c.SP + 16;
                c.V0 = pm.ReadU16(c.S0);
                c.A3 = 0;
                c.S0 = c.S2 + c.V0;
                // Probes 7 above the second point. Flag 1 there returns 97, unless the flags
                // masked with 0x8002 equal exactly 2, in which case the move is undone and 255 is
                // returned.
                c.A1 = c.S0 - 7;
                c.S2 = 2147745792;
                c.S2 = c.S2 - 14404;
                c.A1 = c.A1 << 16;
                c.V0 = pm.ReadU32(c.S2);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149230332;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = pm.ReadU32(c.SP + 16);
                c.V0 = c.V1 & 1;
                if(c.V0 == 0) {
                    c.V1 = c.V1 & 0x8002;
                } else {
                    c.V1 = c.V1 & 0x8002;
                    c.V0 = 0x2;
                    if(c.V1 != c.V0) {
                        c.V0 = 97;
                        goto L1;
                    }
                    c.V0 = 97;
                    c.V1 = 2147942400;
                    c.V1 = pm.ReadU32(c.V1 - 15432);
                    c.A0 = pm.ReadU32(c.V1);
                    c.A1 = pm.ReadU32(c.V1 + 8);
                    c.V0 = 255;
                    goto L0;
                }
                c.A0 = c.S1;
                // If the probe above had flag 1 clear, this probes 8 below the second point. Flag
                // 1 there returns 1, or 97 when 0x8000 is also set.
                c.A1 = c.S0 + 8;
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.A2 = c.SP + 16;
                c.V0 = pm.ReadU32(c.S2);
                c.A3 = 0;
                c.RA = 2149230428;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = pm.ReadU32(c.SP + 16);
                c.V0 = c.V1 & 1;
                if(c.V0 == 0) {
                    c.V1 = c.V1 & 0x8000;
                } else {
                    c.V1 = c.V1 & 0x8000;
                    if(c.V1 == 0) {
                        c.V0 = 1;
                        goto L1;
                    }
                    c.V0 = 1;
                    c.V0 = 97;
                    goto L1;
                }
                // If flag 1 is clear below as well, the horizontal move is undone and 128 is
                // returned.
                c.V1 = 2147942400;
                c.V1 = pm.ReadU32(c.V1 - 15432);
                c.A0 = pm.ReadU32(c.V1);
                c.A1 = pm.ReadU32(c.V1 + 8);
                c.V0 = 128;
                L0:
                pm.WriteU32(c.V1 + 8, 0);
                c.A0 = c.A0 - c.A1;
                pm.WriteU32(c.V1, c.A0);
                goto L1;
            }
            c.V0 = 1;
            L1:
            c.RA = pm.ReadU32(c.SP + 68);
            c.S2 = pm.ReadU32(c.SP + 64);
            c.S1 = pm.ReadU32(c.SP + 60);
            c.S0 = pm.ReadU32(c.SP + 56);
            c.SP = c.SP + 72;
        }
    }
}
