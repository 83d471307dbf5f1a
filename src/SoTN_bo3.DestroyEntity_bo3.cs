/*
 * Clears, animates, moves and probes 188-byte records in a fixed table, with all values passed
 * through the shared CpuContext registers: arguments in A0–A2 and results in V0. Routines that
 * call others build a stack frame from SP, save RA and the S registers they use, and restore them
 * before leaving. Several routines take no record argument and instead read the record pointer
 * stored in the word at 2147942400 − 15432, so that word must be set before they run. These
 * routines compare that record's halfwords at offsets 2 and 6 with slot 0 of the table, or move it
 * and probe points around it through a function pointer. BO3_UnkCollisionFunc3 runs func_801A9ED0
 * and BO3_FallEntity before probing, and BO3_DestroyEntitiesFromIndex calls DestroyEntity_bo3 once
 * per slot.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo3
    {
        /// <summary>
        /// Clears the 188-byte record whose address is in A0. If bit 23 (8388608) of the word at
        /// offset 52 is set, it first calls the function whose address is stored at 2147745792 −
        /// 14412, passing the word at offset 100. That call must come before the wipe, because the
        /// wipe zeroes both of those fields. It then writes zero to 47 consecutive words, offsets 0
        /// through 184, which covers exactly the 188-byte stride used by
        /// BO3_DestroyEntitiesFromIndex.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_bo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // A 24-byte frame saves S0 at +16 and RA at +20, because S0 is reused for the record
            // address and RA is overwritten before the dispatched call.
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            // A0 is reloaded with the word at offset 100 for the call, so the record address is
            // kept in S0 and copied back to A0 for the wipe.
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            c.V0 = mem.ReadU32(c.S0 + 52);
            c.V1 = 8388608;
            c.V0 = (uint)(c.V0 & c.V1);
            if (c.V0 != 0)
            {
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14412);
                c.A0 = mem.ReadU32(c.S0 + 100);
                // RA is loaded with a fixed return address before the call, as it is before every
                // call in this class.
                c.RA = 0x801A9B54;
                Dispatcher.Call(c, m, c.V0);
            }
            // In the wipe loop, A0 walks the record and V1 counts stores; the loop breaks once V1
            // reaches A1 = 47, after the 47th store. Interrupts.Poll runs once per pass.
            c.A0 = c.S0;
            c.A1 = 47;
            c.V1 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU32(c.A0, 0);
                c.V1 = (uint)(c.V1 + 1);
                c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = (uint)(c.A0 + 4);
            }
            // A0 ends at record + 188, one word past the last store.
            c.A0 = (uint)(c.A0 + 4);
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 24);
        }

        /// <summary>
        /// Clears every slot from a given index to the end of the table by calling
        /// DestroyEntity_bo3 on each. The start address is the base 2147942400 + 13272 plus 188
        /// times the index, and the loop runs while that address is below 2148007936 − 4324. The
        /// gap between base and end is 47940 bytes, or 255 slots. If the start is already at or
        /// past the end, nothing is cleared. Example: index 253 starts 47564 bytes in and clears
        /// slots 253 and 254.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_DestroyEntitiesFromIndex(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32;
            // Shifting left and then arithmetically right by 16 keeps only the low 16 bits of the
            // index, sign-extended, so 0xFFFF becomes −1.
            c.A0 = (uint)(c.A0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            // Computes 188 × index without a multiply: ((2i + i) << 4) − i gives 47i, and << 2
            // gives 188i. For index 3 the steps are 9, 144, 141, 564.
            c.V0 = (uint)(c.A0 << 1);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)(c.V0 << 4);
            c.V0 = (uint)(c.V0 - c.A0);
            c.V0 = (uint)(c.V0 << 2);
            // This is the base of the 188-byte slot table; the distance and side routines below
            // read slot 0's halfwords at base + 2 and base + 6.
            c.V1 = 2147942400;
            c.V1 = (uint)(c.V1 + 13272);
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = (uint)(c.V0 + c.V1);
            c.V1 = 2148007936;
            c.V1 = (uint)(c.V1 - 4324);
            // An unsigned compare against the end address decides whether any slot is cleared at
            // all.
            c.V0 = (uint)(c.S0 < c.V1 ? 1 : 0);
            mem.WriteU32(c.SP + 24, c.RA);
            if (c.V0 == 0)
            {
                mem.WriteU32(c.SP + 20, c.S1);
            }
            else
            {
                mem.WriteU32(c.SP + 20, c.S1);
                // S0 is the current slot and S1 the end bound; both live in S registers so they
                // persist across each call.
                c.S1 = c.V1;
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801A9BDC;
                    DestroyEntity_bo3(c, m);
                    // Advance by one record; the last call is made for the final slot that starts
                    // below the end.
                    c.S0 = (uint)(c.S0 + 188);
                    c.V0 = (uint)(c.S0 < c.S1 ? 1 : 0);
                } while (c.V0 != 0);
            }
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 32);
        }

        /// <summary>
        /// Marks a record's one-based id, the halfword at offset 50, in a bitmap of 32-bit words at
        /// 2148073472 + 29736. Id n sets bit (n − 1) &amp; 31 of word (n − 1) &gt;&gt; 5, so id 1
        /// sets bit 0 of the first word and id 40 sets bit 7 of the second. Id 0 returns without
        /// touching memory. On the set path V0 holds the updated word.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_PreventEntityFromRespawning(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = mem.ReadU16(c.A0 + 50);
            if (c.A0 == 0)
            {
                c.A0 = (uint)(c.A0 - 1);
                return;
            }
            c.A0 = (uint)(c.A0 - 1);
            // Id 65535 gives word 2047, the largest word index reachable here.
            c.V1 = (uint)(c.A0 >> 5);
            c.V1 = (uint)(c.V1 & 0xFFFF);
            c.V0 = 2148073472;
            c.V0 = (uint)(c.V0 + 29736);
            c.V1 = (uint)(c.V1 << 2);
            c.V1 = (uint)(c.V1 + c.V0);
            c.A0 = (uint)(c.A0 & 31);
            c.V0 = 1;
            c.A1 = mem.ReadU32(c.V1);
            // Only the low five bits of A0 reach the shift, matching the & 31 applied just above.
            c.V0 = (uint)(c.V0 << ((int)c.A0 & 31));
            c.V0 = (uint)(c.V0 | c.A1);
            mem.WriteU32(c.V1, c.V0);
        }

        /// <summary>
        /// Steps a byte-pair animation script (address in A0) for the record in A1. Offset 80 holds
        /// the next pair index and offset 82 a signed countdown. Each pair is a duration byte
        /// followed by a value byte, and the value is copied to offset 86. A duration of 0 restarts
        /// at pair 0 and 255 halts. V0 returns 0 on restart or halt, 129 when a new pair begins,
        /// and 1 while a countdown runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_AnimateEntity(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A3 = 0;
            // The pair address is script + 2 × index, with the doubled index masked to 16 bits, so
            // indices above 32767 wrap.
            c.V0 = mem.ReadU16(c.A1 + 80);
            c.V1 = (uint)(short)mem.ReadU16(c.A1 + 82);
            c.V0 = (uint)(c.V0 << 1);
            c.V0 = (uint)(c.V0 & 65535);
            // A nonzero timer goes straight to the countdown with A3 = 0, which makes V0 = 1.
            if (c.V1 != 0)
            {
                c.A2 = (uint)(c.A0 + c.V0);
            }
            else
            {
                c.A2 = (uint)(c.A0 + c.V0);
                c.V1 = mem.ReadU8(c.A2);
                // A duration byte of 0 ends the script: both fields are reset, pair 0 is loaded
                // and the index set to 1, and the function returns 0 without counting down, so the
                // timer equals the first duration. Trace with script {4, 7, 0, …}: call 1 sets the
                // timer to 4, counts it to 3 and returns 129. Calls 2–4 return 1 as the timer
                // falls to 0. Call 5 reads 0, reloads pair 0 with timer 4 and returns 0.
                if (c.V1 == 0)
                {
                    c.V0 = 255;
                    c.A2 = c.A0;
                    mem.WriteU16(c.A1 + 80, (ushort)0);
                    mem.WriteU16(c.A1 + 82, (ushort)0);
                    c.V1 = mem.ReadU8(c.A2);
                    c.V0 = 0;
                    mem.WriteU16(c.A1 + 82, (ushort)c.V1);
                    c.V1 = mem.ReadU16(c.A1 + 80);
                    c.A0 = mem.ReadU8(c.A2 + 1);
                    c.V1 = (uint)(c.V1 + 1);
                    mem.WriteU16(c.A1 + 80, (ushort)c.V1);
                    mem.WriteU16(c.A1 + 86, (ushort)c.A0);
                    return;
                }
                c.V0 = 255;
                c.A3 = 128;
                // Duration 255 halts: nothing is written and V0 is 0. Because the index and timer
                // stay put, every later call repeats this.
                if (c.V1 == c.V0)
                {
                    c.V0 = 0;
                    return;
                }
                // A new pair begins: its duration goes to the timer, the index advances, its value
                // goes to offset 86, and A2 ends just past the pair. A3 = 128 makes the result
                // 129.
                c.V0 = mem.ReadU8(c.A2);
                c.A2 = (uint)(c.A2 + 1);
                mem.WriteU16(c.A1 + 82, (ushort)c.V0);
                c.V1 = mem.ReadU8(c.A2);
                c.V0 = mem.ReadU16(c.A1 + 80);
                c.A2 = (uint)(c.A2 + 1);
                c.V0 = (uint)(c.V0 + 1);
                mem.WriteU16(c.A1 + 80, (ushort)c.V0);
                mem.WriteU16(c.A1 + 86, (ushort)c.V1);
            }
            // The countdown decrements the timer and copies the byte at A2 − 1. That byte is the
            // value of the pair just consumed, because the index already points past it.
            c.V1 = mem.ReadU16(c.A1 + 82);
            c.V0 = (uint)(c.A3 | 1);
            c.V1 = (uint)(c.V1 - 1);
            mem.WriteU16(c.A1 + 82, (ushort)c.V1);
            c.V1 = mem.ReadU8(c.A2 - 1);
            c.V0 = (uint)(c.V0 & 255);
            mem.WriteU16(c.A1 + 86, (ushort)c.V1);
        }

        /// <summary>
        /// Uses the same script stepping as BO3_AnimateEntity, but each duration is lengthened by a
        /// per-record byte at offset 187. That byte is rerolled only when the script restarts: the
        /// V0 result of Random_bo3 is multiplied by the low byte of A2, shifted right by 8, and
        /// stored as one byte. The return codes are the same: 0, 1 or 129. S0, S1 and S2 hold the
        /// record, the pair pointer and the A2 argument across the Random_bo3 call, and are saved
        /// in the 32-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_UnkAnimFunc(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A1;
            mem.WriteU32(c.SP + 28, c.RA);
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 20, c.S1);
            c.V0 = mem.ReadU16(c.S0 + 80);
            c.A1 = 0;
            c.V0 = (uint)(c.V0 << 1);
            c.V0 = (uint)(c.V0 & 65535);
            c.S1 = (uint)(c.A0 + c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82);
            // countDown selects the shared countdown tail. It is cleared on the restart and halt
            // paths, which return 0 without decrementing.
            bool countDown = true;
            if (c.V0 != 0)
            {
                c.S2 = c.A2;
            }
            else
            {
                c.S2 = c.A2;
                c.V1 = mem.ReadU8(c.S1);
                if (c.V1 == 0)
                {
                    c.V0 = 255;
                    c.S1 = c.A0;
                    mem.WriteU16(c.S0 + 80, (ushort)0);
                    mem.WriteU16(c.S0 + 82, (ushort)0);
                    c.RA = 0x801A9DA4;
                    Random_bo3(c, m);
                    // Example: A2 = 64 and a random result of 200 give 12800 >> 8 = 50, so offset
                    // 187 becomes 50 and a first duration of 4 yields a timer of 54. The product
                    // is signed and stored as a byte, so only its low 8 bits survive.
                    c.V1 = (uint)(c.S2 & 255);
                    {
                        long _r = (long)(int)c.V1 * (long)(int)c.V0;
                        c.LO = (uint)_r;
                        c.HI = (uint)(_r >> 32);
                    }
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    mem.WriteU8(c.S0 + 187, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.S1);
                    c.A0 = mem.ReadU8(c.S0 + 187);
                    c.V0 = 0;
                    c.V1 = (uint)(c.V1 + c.A0);
                    mem.WriteU16(c.S0 + 82, (ushort)c.V1);
                    c.V1 = mem.ReadU16(c.S0 + 80);
                    c.A0 = mem.ReadU8(c.S1 + 1);
                    c.V1 = (uint)(c.V1 + 1);
                    mem.WriteU16(c.S0 + 80, (ushort)c.V1);
                    mem.WriteU16(c.S0 + 86, (ushort)c.A0);
                    countDown = false;
                }
                else
                {
                    c.V0 = 255;
                    // A1 was zeroed earlier and becomes 128 here, so a new pair returns 129; the
                    // timer-running path leaves it at 0 and returns 1.
                    c.A1 = 128;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0;
                        countDown = false;
                    }
                    else
                    {
                        // A new pair reuses the stored offset-187 byte without rerolling, so the
                        // added time stays fixed until the next restart.
                        c.V0 = mem.ReadU8(c.S1);
                        c.S1 = (uint)(c.S1 + 1);
                        c.V1 = mem.ReadU8(c.S0 + 187);
                        c.V0 = (uint)(c.V0 + c.V1);
                        mem.WriteU16(c.S0 + 82, (ushort)c.V0);
                        c.V1 = mem.ReadU8(c.S1);
                        c.V0 = mem.ReadU16(c.S0 + 80);
                        c.S1 = (uint)(c.S1 + 1);
                        c.V0 = (uint)(c.V0 + 1);
                        mem.WriteU16(c.S0 + 80, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 86, (ushort)c.V1);
                    }
                }
            }
            if (countDown)
            {
                // This matches the countdown in BO3_AnimateEntity, with S1 as the pair pointer.
                c.V1 = mem.ReadU16(c.S0 + 82);
                c.V0 = (uint)(c.A1 | 1);
                c.V1 = (uint)(c.V1 - 1);
                mem.WriteU16(c.S0 + 82, (ushort)c.V1);
                c.V1 = mem.ReadU8(c.S1 - 1);
                c.V0 = (uint)(c.V0 & 255);
                mem.WriteU16(c.S0 + 86, (ushort)c.V1);
            }
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 32);
        }

        /// <summary>
        /// Returns in V0 the absolute difference between two halfwords. One is at offset 2 of the
        /// record addressed by the word at 2147942400 − 15432. The other is at 2147942400 + 13274,
        /// which is offset 2 of slot 0. The result is taken as a signed 16-bit number: 100 − 130
        /// gives 30, and 0xFFF0 against 10 gives 26. A difference of exactly −32768 has no positive
        /// 16-bit form and stays −32768.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_GetDistanceToPlayerX(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V1 = mem.ReadU16(c.V0 + 2);
            c.V0 = 2147942400;
            c.V0 = mem.ReadU16(c.V0 + 13274);
            c.V1 = (uint)(c.V1 - c.V0);
            // Moving the low halfword into the top bits lets the signed test see the 16-bit sign
            // and ignore any borrow in the upper bits.
            c.V0 = (uint)(c.V1 << 16);
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.V1;
            }
            else
            {
                c.A0 = c.V1;
                c.A0 = (uint)(0u - c.V1);
            }
            // Sign-extends the 16-bit magnitude into the 32-bit result.
            c.V0 = (uint)(c.A0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
        }

        /// <summary>
        /// Works like BO3_GetDistanceToPlayerX, but compares offset 6 of the pointed record with
        /// slot 0's offset 6 (2147942400 + 13278). Both halfwords are sign-extended first and the
        /// difference is taken in 32 bits, so the result is not folded back to 16 bits. For
        /// example, −100 against 200 gives 300, and the largest possible result is 65535.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A9E58(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 6);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278);
            c.V0 = (uint)(c.V1 - c.V0);
            if ((int)c.V0 < 0)
            {
                c.V0 = (uint)(0u - c.V0);
            }
        }

        /// <summary>
        /// Returns a two-bit code in V0 comparing the pointed record with slot 0, using signed
        /// halfwords. Bit 0 is set when slot 0's offset 2 is below the record's; bit 1 is set when
        /// slot 0's offset 6 is below the record's. Equal values leave the bit clear. Example: a
        /// record with offset 2 = 50 and offset 6 = 10, against slot 0 values 20 and 40, gives 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_GetSideToPlayer(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = 2147942400;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274);
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 2);
            c.A1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 6);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.A1;
            }
            else
            {
                c.A0 = c.A1;
                c.A0 = (uint)(c.A1 | 2);
            }
            c.V0 = c.A0;
        }

        /// <summary>
        /// Adds the word at offset 8 of the pointed record to the word at offset 0, and the word at
        /// offset 12 to the word at offset 4, with 32-bit wrapping. BO3_UnkCollisionFunc3 calls
        /// this before BO3_FallEntity, so this step uses the offset-12 value from before that call
        /// raises it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A9ED0(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V1 = mem.ReadU32(c.V0);
            c.A1 = mem.ReadU32(c.V0 + 8);
            c.A0 = mem.ReadU32(c.V0 + 4);
            c.A2 = mem.ReadU32(c.V0 + 12);
            c.V1 = (uint)(c.V1 + c.A1);
            c.A0 = (uint)(c.A0 + c.A2);
            mem.WriteU32(c.V0, c.V1);
            mem.WriteU32(c.V0 + 4, c.A0);
        }

        /// <summary>
        /// Raises the signed word at offset 12 of the pointed record by 16384 while it is at most
        /// 393215 (327680 | 65535); above that it is left alone. Starting from 0, it stops at
        /// 393216 after 24 calls. V0 holds the value plus 16384 on both paths, even when nothing is
        /// written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_FallEntity(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = 2147942400;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.V0 = 327680;
            c.V1 = mem.ReadU32(c.A0 + 12);
            c.V0 = (uint)(c.V0 | 65535);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = (uint)(c.V1 + 16384);
                return;
            }
            c.V0 = (uint)(c.V1 + 16384);
            mem.WriteU32(c.A0 + 12, c.V0);
        }

        /// <summary>
        /// Moves the pointed record with func_801A9ED0 and BO3_FallEntity. If its offset-12 word is
        /// not negative, it then probes up to four points whose offsets are read as halfword pairs
        /// from the list at A0. Offsets accumulate: each pair is added to running sums S4 and S5,
        /// which start at the record's halfwords at offsets 2 and 6. Each probe calls the function
        /// whose address is stored at 2147745792 − 14404, with the point in A0/A1 and a result
        /// buffer in A2. V0 returns 1 or 4 when a probe settles the record; otherwise bit 28 of the
        /// offset-52 word is set and V0 returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_UnkCollisionFunc3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // The 136-byte frame holds two probe result buffers at SP+16 and SP+56, and saves RA
            // plus S0–S7 from SP+96 upward.
            c.SP = c.SP - 136;
            mem.WriteU32(c.SP + 104, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 128, c.RA);
            mem.WriteU32(c.SP + 124, c.S7);
            mem.WriteU32(c.SP + 120, c.S6);
            mem.WriteU32(c.SP + 116, c.S5);
            mem.WriteU32(c.SP + 112, c.S4);
            mem.WriteU32(c.SP + 108, c.S3);
            mem.WriteU32(c.SP + 100, c.S1);
            mem.WriteU32(c.SP + 96, c.S0);
            c.RA = 0x801A9F5C;
            func_801A9ED0(c, m);
            c.RA = 0x801A9F64;
            BO3_FallEntity(c, m);
            c.A1 = 2147942400;
            c.A1 = mem.ReadU32(c.A1 - 15432);
            c.V0 = mem.ReadU32(c.A1 + 12);
            bool resolved = false;
            // A negative offset-12 word skips all probing and falls through to setting bit 28.
            if ((int)c.V0 >= 0)
            {
                c.S3 = 0;
                c.S7 = 2147745792;
                c.S7 = (uint)(c.S7 - 14404);
                // S6 is 0xEFFFFFFF, so ANDing it into the offset-52 word clears only bit 28
                // (268435456); every settling path uses it.
                c.S6 = 4026466304;
                c.S6 = (uint)(c.S6 | 65535);
                c.S4 = mem.ReadU16(c.A1 + 2);
                c.S5 = mem.ReadU16(c.A1 + 6);
                do
                {
                    Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU16(c.S2);
                    // The list pointer advances 2 bytes here and 2 more in each branch below, so
                    // each pass consumes one 4-byte pair and four passes read at most 16 bytes.
                    c.S2 = (uint)(c.S2 + 2);
                    c.A2 = (uint)(c.SP + 16);
                    c.A3 = 0;
                    c.V0 = mem.ReadU16(c.S2);
                    c.V1 = (uint)(c.S4 + c.V1);
                    c.S4 = c.V1;
                    c.V0 = (uint)(c.S5 + c.V0);
                    c.S5 = c.V0;
                    // Probe coordinates are the running sums sign-extended from 16 bits. The first
                    // word of the SP+16 buffer returns the flag bits tested below.
                    c.V1 = (uint)(c.V1 << 16);
                    c.S1 = (uint)((int)c.V1 >> 16);
                    c.A0 = c.S1;
                    c.V0 = (uint)(c.V0 << 16);
                    c.S0 = (uint)((int)c.V0 >> 16);
                    c.V0 = mem.ReadU32(c.S7);
                    c.A1 = c.S0;
                    c.RA = 0x801A9FE4;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = mem.ReadU32(c.SP + 16);
                    c.V0 = (uint)(c.A0 & 32768);
                    bool checkSides = true;
                    // If bit 15 (32768) of the result is clear, or this is not the second pass,
                    // the side check below tests bits 0 and 2 (mask 5).
                    if (c.V0 == 0)
                    {
                        c.S2 = (uint)(c.S2 + 2);
                        c.V0 = (uint)(c.A0 & 5);
                    }
                    else
                    {
                        c.S2 = (uint)(c.S2 + 2);
                        c.V0 = (uint)(c.S3 << 16);
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 1;
                        if (c.V0 != c.V1)
                        {
                            c.V0 = (uint)(c.A0 & 5);
                        }
                        else
                        {
                            // On the second pass with bit 15 set, a set bit 0 triggers another
                            // probe with A1 reduced by 8; a clear bit 0 there settles the record.
                            // Settling zeroes the words at offsets 8 and 12 and clears bit 28. It
                            // also sets the offset-6 halfword to its value plus 4 plus the
                            // halfword at SP+40 (offset 24 of the first buffer), and returns 1.
                            // Example: offset 6 = 100 and SP+40 = 5 give 109.
                            c.V0 = (uint)(c.A0 & 5);
                            c.V0 = (uint)(c.A0 & 1);
                            checkSides = false;
                            if (c.V0 == 0)
                            {
                                c.V0 = (uint)(c.S3 + 1);
                            }
                            else
                            {
                                c.V0 = (uint)(c.S3 + 1);
                                c.A0 = c.S1;
                                c.A1 = (uint)(c.S0 - 8);
                                c.A2 = (uint)(c.SP + 56);
                                c.V0 = mem.ReadU32(c.S7);
                                c.A3 = 0;
                                c.RA = 0x801AA034;
                                Dispatcher.Call(c, m, c.V0);
                                c.V0 = mem.ReadU32(c.SP + 56);
                                c.V0 = (uint)(c.V0 & 1);
                                if (c.V0 != 0)
                                {
                                    c.V0 = (uint)(c.S3 + 1);
                                }
                                else
                                {
                                    c.V0 = (uint)(c.S3 + 1);
                                    c.A1 = 2147942400;
                                    c.A1 = mem.ReadU32(c.A1 - 15432);
                                    c.A2 = mem.ReadU16(c.SP + 40);
                                    c.A0 = mem.ReadU16(c.A1 + 6);
                                    c.V1 = mem.ReadU32(c.A1 + 52);
                                    c.V0 = 1;
                                    mem.WriteU32(c.A1 + 8, 0);
                                    mem.WriteU32(c.A1 + 12, 0);
                                    c.A0 = (uint)(c.A0 + 4);
                                    c.A0 = (uint)(c.A0 + c.A2);
                                    c.V1 = (uint)(c.V1 & c.S6);
                                    mem.WriteU16(c.A1 + 6, (ushort)c.A0);
                                    mem.WriteU32(c.A1 + 52, c.V1);
                                    resolved = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (checkSides)
                    {
                        // In the side check, the loop moves on if neither bit 0 nor bit 2 is set,
                        // or if this is the second pass.
                        if (c.V0 == 0)
                        {
                            c.V0 = (uint)(c.S3 + 1);
                        }
                        else
                        {
                            c.V0 = (uint)(c.S3 + 1);
                            c.V0 = (uint)(c.S3 << 16);
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V1 = 1;
                            if (c.V0 == c.V1)
                            {
                                c.V0 = (uint)(c.S3 + 1);
                            }
                            else
                            {
                                c.V0 = (uint)(c.S3 + 1);
                                // A set bit 2 settles the record by clearing bit 28 and returning
                                // 4, with no further probe and no change to offsets 6, 8 or 12.
                                c.V0 = (uint)(c.A0 & 4);
                                if (c.V0 != 0)
                                {
                                    c.V0 = 4;
                                    c.A0 = 2147942400;
                                    c.A0 = mem.ReadU32(c.A0 - 15432);
                                    c.V1 = mem.ReadU32(c.A0 + 52);
                                    c.V1 = (uint)(c.V1 & c.S6);
                                    mem.WriteU32(c.A0 + 52, c.V1);
                                    resolved = true;
                                    break;
                                }
                                // Otherwise bit 0 was set, so the same point is probed again with
                                // A1 reduced by 8. A clear bit 0 there settles the record like the
                                // second-pass case, minus the extra 4 on offset 6, and returns 1.
                                c.V0 = 4;
                                c.A0 = (uint)(c.S4 << 16);
                                c.A0 = (uint)((int)c.A0 >> 16);
                                c.A1 = (uint)(c.S5 << 16);
                                c.A1 = (uint)((int)c.A1 >> 16);
                                c.A1 = (uint)(c.A1 - 8);
                                c.A2 = (uint)(c.SP + 56);
                                c.V0 = 2147745792;
                                c.V0 = mem.ReadU32(c.V0 - 14404);
                                c.A3 = 0;
                                c.RA = 0x801AA0F8;
                                Dispatcher.Call(c, m, c.V0);
                                c.V0 = mem.ReadU32(c.SP + 56);
                                c.V0 = (uint)(c.V0 & 1);
                                if (c.V0 != 0)
                                {
                                    c.V0 = (uint)(c.S3 + 1);
                                }
                                else
                                {
                                    c.V0 = (uint)(c.S3 + 1);
                                    c.A1 = 2147942400;
                                    c.A1 = mem.ReadU32(c.A1 - 15432);
                                    c.A2 = mem.ReadU16(c.SP + 40);
                                    c.V1 = mem.ReadU16(c.A1 + 6);
                                    c.A0 = mem.ReadU32(c.A1 + 52);
                                    c.V0 = 1;
                                    mem.WriteU32(c.A1 + 8, 0);
                                    mem.WriteU32(c.A1 + 12, 0);
                                    c.V1 = (uint)(c.V1 + c.A2);
                                    c.A0 = (uint)(c.A0 & c.S6);
                                    mem.WriteU16(c.A1 + 6, (ushort)c.V1);
                                    mem.WriteU32(c.A1 + 52, c.A0);
                                    resolved = true;
                                    break;
                                }
                            }
                        }
                    }
                    // S3 counts passes; four passes without settling end the loop.
                    c.S3 = c.V0;
                    c.V0 = (uint)(c.V0 << 16);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                } while (c.V0 != 0);
            }
            // Reached when no probe settled the record or when offset 12 was negative: sets bit 28
            // (268435456) of the offset-52 word and returns 0.
            if (!resolved)
            {
                c.V1 = 2147942400;
                c.V1 = mem.ReadU32(c.V1 - 15432);
                c.V0 = 0;
                c.A0 = mem.ReadU32(c.V1 + 52);
                c.A1 = 268435456;
                c.A0 = (uint)(c.A0 | c.A1);
                mem.WriteU32(c.V1 + 52, c.A0);
            }
            c.RA = mem.ReadU32(c.SP + 128);
            c.S7 = mem.ReadU32(c.SP + 124);
            c.S6 = mem.ReadU32(c.SP + 120);
            c.S5 = mem.ReadU32(c.SP + 116);
            c.S4 = mem.ReadU32(c.SP + 112);
            c.S3 = mem.ReadU32(c.SP + 108);
            c.S2 = mem.ReadU32(c.SP + 104);
            c.S1 = mem.ReadU32(c.SP + 100);
            c.S0 = mem.ReadU32(c.SP + 96);
            c.SP = (uint)(c.SP + 136);
        }

        /// <summary>
        /// Moves the pointed record by adding its offset-8 word to its offset-0 word and adding 3
        /// to its offset-6 halfword. It then probes through the function stored at 2147745792 −
        /// 14404, using four halfword offsets from the list at A0. A first probe at (offset 2 +
        /// list[0], offset 6 + list[1]) with bit 0 clear returns 0. Otherwise offset 6 gains the
        /// halfword at SP+40, and the function returns 1 if the offset-8 word is 0. If not, side
        /// probes decide the result: 1, 97, 128 or 255.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_UnkCollisionFunc2(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 72;
            mem.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;
            c.A2 = (uint)(c.SP + 16);
            c.V1 = 2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.A3 = 0;
            mem.WriteU32(c.SP + 68, c.RA);
            mem.WriteU32(c.SP + 64, c.S2);
            mem.WriteU32(c.SP + 60, c.S1);
            c.V0 = mem.ReadU32(c.V1);
            c.A0 = mem.ReadU32(c.V1 + 8);
            c.T0 = mem.ReadU16(c.V1 + 6);
            c.V0 = (uint)(c.V0 + c.A0);
            // Offset 6 is raised by 3 before probing and stays raised even when the first probe
            // finds nothing.
            c.T0 = (uint)(c.T0 + 3);
            mem.WriteU32(c.V1, c.V0);
            mem.WriteU16(c.V1 + 6, (ushort)c.T0);
            c.V1 = mem.ReadU16(c.V1 + 2);
            c.V0 = mem.ReadU16(c.S0);
            c.S0 = (uint)(c.S0 + 2);
            c.S1 = (uint)(c.V1 + c.V0);
            c.A0 = (uint)(c.S1 << 16);
            c.V0 = mem.ReadU16(c.S0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.T0 = (uint)(c.T0 + c.V0);
            c.A1 = (uint)(c.T0 << 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            // S2 keeps the first probe's second coordinate, taken before offset 6 is adjusted, as
            // the base for the side probes.
            c.S2 = c.T0;
            c.RA = 0x801AA224;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 != 0)
            {
                c.S0 = (uint)(c.S0 + 2);
                c.V0 = 2147942400;
                c.V0 = mem.ReadU32(c.V0 - 15432);
                c.A0 = mem.ReadU16(c.SP + 40);
                c.V1 = mem.ReadU16(c.V0 + 6);
                c.A1 = mem.ReadU32(c.V0 + 8);
                c.V1 = (uint)(c.V1 + c.A0);
                if (c.A1 == 0)
                {
                    mem.WriteU16(c.V0 + 6, (ushort)c.V1);
                    c.V0 = 1;
                }
                else
                {
                    mem.WriteU16(c.V0 + 6, (ushort)c.V1);
                    // The sign of the offset-8 word picks the side: if it is negative, list[2] is
                    // subtracted from the first coordinate; otherwise it is added. Example: a
                    // first coordinate of 200 with list[2] = 12 and a negative offset 8 gives 188.
                    if ((int)c.A1 < 0)
                    {
                        c.V0 = mem.ReadU16(c.S0);
                        c.S0 = (uint)(c.S0 + 2);
                        c.V0 = (uint)(c.S1 - c.V0);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.S0);
                        c.S0 = (uint)(c.S0 + 2);
                        c.V0 = (uint)(c.V0 + c.S1);
                    }
                    c.V0 = (uint)(c.V0 << 16);
                    c.S1 = (uint)((int)c.V0 >> 16);
                    c.A0 = c.S1;
                    c.A2 = (uint)(c.SP + 16);
                    c.V0 = mem.ReadU16(c.S0);
                    c.A3 = 0;
                    // The side probe's second coordinate is S2 + list[3] − 7. S2 is then reused to
                    // hold the address of the function pointer, so the fallback probe can reload
                    // it. Example: S2 = 150 and list[3] = 0 give 143, and the fallback probe uses
                    // 158.
                    c.S0 = (uint)(c.S2 + c.V0);
                    c.A1 = (uint)(c.S0 - 7);
                    c.S2 = 2147745792;
                    c.S2 = (uint)(c.S2 - 14404);
                    c.A1 = (uint)(c.A1 << 16);
                    c.V0 = mem.ReadU32(c.S2);
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 0x801AA2C0;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = mem.ReadU32(c.SP + 16);
                    c.V0 = (uint)(c.V1 & 1);
                    if (c.V0 != 0)
                    {
                        // Bit 0 is set at the first side point. If, of bits 1 and 15 (mask 32770),
                        // only bit 1 is set, the horizontal step is undone, offset 8 is zeroed and
                        // V0 is 255. Any other combination returns 97 with no change.
                        c.V1 = (uint)(c.V1 & 32770);
                        c.V0 = 2;
                        if (c.V1 != c.V0)
                        {
                            c.V0 = 97;
                        }
                        else
                        {
                            c.V0 = 97;
                            c.V1 = 2147942400;
                            c.V1 = mem.ReadU32(c.V1 - 15432);
                            c.A0 = mem.ReadU32(c.V1);
                            c.A1 = mem.ReadU32(c.V1 + 8);
                            c.V0 = 255;
                            mem.WriteU32(c.V1 + 8, 0);
                            c.A0 = (uint)(c.A0 - c.A1);
                            mem.WriteU32(c.V1, c.A0);
                        }
                    }
                    else
                    {
                        // Bit 0 is clear, so the function probes again 15 units further along A1,
                        // at S0 + 8 instead of S0 − 7.
                        c.V1 = (uint)(c.V1 & 32770);
                        c.A0 = c.S1;
                        c.A1 = (uint)(c.S0 + 8);
                        c.A1 = (uint)(c.A1 << 16);
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.A2 = (uint)(c.SP + 16);
                        c.V0 = mem.ReadU32(c.S2);
                        c.A3 = 0;
                        c.RA = 0x801AA320;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = mem.ReadU32(c.SP + 16);
                        c.V0 = (uint)(c.V1 & 1);
                        if (c.V0 != 0)
                        {
                            // Bit 0 set at the second side point returns 1, or 97 when bit 15 is
                            // also set; neither case makes further changes.
                            c.V1 = (uint)(c.V1 & 32768);
                            if (c.V1 == 0)
                            {
                                c.V0 = 1;
                            }
                            else
                            {
                                c.V0 = 1;
                                c.V0 = 97;
                            }
                        }
                        else
                        {
                            // Neither side point reports bit 0: the horizontal step is undone,
                            // offset 8 is zeroed and V0 is 128.
                            c.V1 = (uint)(c.V1 & 32768);
                            c.V1 = 2147942400;
                            c.V1 = mem.ReadU32(c.V1 - 15432);
                            c.A0 = mem.ReadU32(c.V1);
                            c.A1 = mem.ReadU32(c.V1 + 8);
                            c.V0 = 128;
                            mem.WriteU32(c.V1 + 8, 0);
                            c.A0 = (uint)(c.A0 - c.A1);
                            mem.WriteU32(c.V1, c.A0);
                        }
                    }
                }
            }
            else
            {
                // The first probe reported nothing: V0 is 0, and the earlier changes to offsets 0
                // and 6 remain.
                c.S0 = (uint)(c.S0 + 2);
                c.V0 = 0;
            }
            // Restores RA and S0–S2 from the 72-byte frame before returning.
            c.RA = mem.ReadU32(c.SP + 68);
            c.S2 = mem.ReadU32(c.SP + 64);
            c.S1 = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP = (uint)(c.SP + 72);
        }
    }
}
