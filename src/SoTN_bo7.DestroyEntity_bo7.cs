/*
 * Clears 188-byte records, steps per-record tables of (duration, value) byte pairs, compares the
 * current record's halfwords at offsets 2 and 6 with those of record 0 of a fixed block, applies
 * velocity and gravity, and probes terrain through a routine reached by a stored address.
 * Arguments arrive in A0 to A3 of the CpuContext and results leave in V0. Routines that call
 * others carve a frame below SP, save RA and the S registers they use there, and restore them on
 * every exit. The movement routines reach the current record through a pointer kept in one fixed
 * memory word. BO7_UnkCollisionFunc3 runs func_80199E14 and BO7_FallEntity before probing, so
 * movement is applied first.
 */
namespace Recompiled
{
    public static partial class SoTN_bo7
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DestroyEntity_bo7(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The cast requires the memory passed in to be a PSMemory; any other IMemory throws
            // InvalidCastException here.
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // A 24-byte frame holds S0 and RA, so the dispatched call below cannot lose them; both
            // are restored before returning.
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            // Tests bit 23 (mask 8388608) of the word at offset 52 of the record in A0. Only when
            // it is set is the routine whose address sits in a fixed word called, with the
            // record's word at offset 100 as its argument.
            c.V0 = mem.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0u)
            {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14412u);
                c.A0 = mem.ReadU32(c.S0 + 100u);
                c.RA = 2149161624u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }

            // Zeroes the record as 47 consecutive 32-bit words, 188 bytes in all. V1 counts 1 to
            // 47 and the loop exits when it reaches A1, so exactly 47 stores happen, matching the
            // 188-byte stride BO7_DestroyEntitiesFromIndex uses.
            c.A0 = c.S0;
            c.A1 = 47u;
            c.V1 = 0u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU32(c.A0, 0u);
                c.V1 = c.V1 + 1u;
                c.V0 = (uint)(((int)c.V1 < (int)c.A1) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A0 = c.A0 + 4u;
            }
            c.A0 = c.A0 + 4u;
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO7_DestroyEntitiesFromIndex(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - 32u;
            // Only the low 16 bits of A0 are used, sign-extended, so the index is taken as -32768
            // to 32767.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            // Multiplies by 188 using shifts: ((3a << 4) - a) << 2 = 188a. For a = 2 the steps
            // give 6, 96, 94 and then 376, which is 2 * 188.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2147942400u;
            c.V1 = c.V1 + 13272u;
            mem.WriteU32(c.SP + 16u, c.S0);
            // S0 is the first record to clear, the fixed base plus 188 * index. The end address
            // built in V1 is exclusive.
            c.S0 = c.V0 + c.V1;
            c.V1 = 2148007936u;
            c.V1 = c.V1 - 4324u;
            // An unsigned compare decides the loop. If the start is at or past the end, no record
            // is touched; otherwise the do-while clears at least one record.
            c.V0 = (uint)((c.S0 < c.V1) ? 1 : 0);
            mem.WriteU32(c.SP + 24u, c.RA);
            if (c.V0 == 0u)
            {
                // S1 is saved on both paths because the epilogue restores it on both.
                mem.WriteU32(c.SP + 20u, c.S1);
            }
            else
            {
                mem.WriteU32(c.SP + 20u, c.S1);
                // The end bound lives in S1 because DestroyEntity_bo7 overwrites A0, A1, V0 and
                // V1.
                c.S1 = c.V1;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149161760u;
                    DestroyEntity_bo7(c, m);
                    // Advances one 188-byte record per pass. Only the record's start is compared
                    // with the end, so the last record is cleared whole.
                    c.S0 = c.S0 + 188u;
                    c.V0 = (uint)((c.S0 < c.S1) ? 1 : 0);
                } while (c.V0 != 0u);
            }
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO7_PreventEntityFromRespawning(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // A zero halfword at offset 50 returns at once and leaves the bit table untouched.
            c.A0 = mem.ReadU16(c.A0 + 50u);
            if (c.A0 == 0u)
            {
                c.A0 = c.A0 - 1u;
                return;
            }
            // A non-zero value n maps to bit n-1 of a table at a fixed address: word (n-1) >> 5,
            // bit (n-1) & 31. For n = 37: 36 >> 5 = 1 selects the word at base + 4, and 36 & 31 =
            // 4 ORs in mask 16.
            c.A0 = c.A0 - 1u;
            c.V1 = c.A0 >> 5;
            c.V1 = c.V1 & 65535u;
            c.V0 = 2148073472u;
            c.V0 = c.V0 + 29736u;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.A0 = c.A0 & 31u;
            c.V0 = 1u;
            c.A1 = mem.ReadU32(c.V1);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 | c.A1;
            // The read-OR-write keeps the word's other bits; this routine only ever sets bits.
            mem.WriteU32(c.V1, c.V0);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO7_AnimateEntity(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // A0 points to a byte table of (duration, value) pairs and A1 to the record, which
            // holds the pair index at +80, the countdown at +82 and the current value at +86. A3
            // gathers 128 when a pair starts on this call.
            c.A3 = 0u;
            // Doubling the pair index gives its byte offset, kept to 16 bits by the mask.
            c.V0 = mem.ReadU16(c.A1 + 80u);
            c.V1 = (uint)(short)mem.ReadU16(c.A1 + 82u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 65535u;
            // A non-zero countdown goes straight to the countdown step. The index already points
            // one pair past the value being shown, so A2 - 1 there is that value's byte.
            if (c.V1 != 0u)
            {
                c.A2 = c.A0 + c.V0;
            }
            else
            {
                c.A2 = c.A0 + c.V0;
                c.V1 = mem.ReadU8(c.A2);
                // With the countdown at zero, a duration byte of 0 rewinds to the first pair, 255
                // holds, and any other value starts the pair.
                if (c.V1 == 0u)
                {
                    c.V0 = 255u;
                }
                else
                {
                    c.V0 = 255u;
                    if (c.V1 != c.V0)
                    {
                        c.A3 = 128u;
                    }
                    else
                    {
                        // Hold returns V0 = 0 and changes no field, so later calls keep landing
                        // here while +80 and +82 stay as they are.
                        c.A3 = 128u;
                        c.V0 = 0u;
                        return;
                    }
                    // Starting a pair sets countdown = duration, index += 1 and value = second
                    // byte, then falls into the countdown step. Example: pair (3, 9) leaves +82 =
                    // 2 and +86 = 9, and V0 = 128 | 1 = 129.
                    c.V0 = mem.ReadU8(c.A2);
                    c.A2 = c.A2 + 1u;
                    mem.WriteU16(c.A1 + 82u, unchecked((ushort)c.V0));
                    c.V1 = mem.ReadU8(c.A2);
                    c.V0 = mem.ReadU16(c.A1 + 80u);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.A1 + 80u, unchecked((ushort)c.V0));
                    mem.WriteU16(c.A1 + 86u, unchecked((ushort)c.V1));
                    goto countdownFrame;
                }
                // Rewind clears the index and countdown, loads the first pair and sets the index
                // to 1. Unlike a normal start, no countdown step runs, and V0 is 0.
                c.A2 = c.A0;
                mem.WriteU16(c.A1 + 80u, 0);
                mem.WriteU16(c.A1 + 82u, 0);
                c.V1 = mem.ReadU8(c.A2);
                c.V0 = 0u;
                mem.WriteU16(c.A1 + 82u, unchecked((ushort)c.V1));
                c.V1 = mem.ReadU16(c.A1 + 80u);
                c.A0 = mem.ReadU8(c.A2 + 1u);
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.A1 + 80u, unchecked((ushort)c.V1));
                mem.WriteU16(c.A1 + 86u, unchecked((ushort)c.A0));
                return;
            }

        // The countdown step lowers +82 by one, re-reads +86 from the byte before A2, and returns
        // 1, or 129 when a pair was just started.
        countdownFrame:
            c.V1 = mem.ReadU16(c.A1 + 82u);
            c.V0 = c.A3 | 1u;
            c.V1 = c.V1 - 1u;
            mem.WriteU16(c.A1 + 82u, unchecked((ushort)c.V1));
            c.V1 = mem.ReadU8(c.A2 - 1u);
            c.V0 = c.V0 & 255u;
            mem.WriteU16(c.A1 + 86u, unchecked((ushort)c.V1));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO7_UnkAnimFunc(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Walks the same table as BO7_AnimateEntity, but adds a delay byte kept at +187 to
            // every duration. A2 scales a new random delay on each rewind.
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 16u, c.S0);
            // The record, the table position and the A2 scale go into S0, S1 and S2 so they
            // survive the Random_bo7 call.
            c.S0 = c.A1;
            mem.WriteU32(c.SP + 28u, c.RA);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 20u, c.S1);
            c.V0 = mem.ReadU16(c.S0 + 80u);
            c.A1 = 0u;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 65535u;
            c.S1 = c.A0 + c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82u);
            if (c.V0 != 0u)
            {
                c.S2 = c.A2;
            }
            else
            {
                c.S2 = c.A2;
                c.V1 = mem.ReadU8(c.S1);
                if (c.V1 == 0u)
                {
                    c.V0 = 255u;
                }
                else
                {
                    c.V0 = 255u;
                    if (c.V1 != c.V0)
                    {
                        c.A1 = 128u;
                    }
                    else
                    {
                        c.A1 = 128u;
                        c.V0 = 0u;
                        goto restoreRegisters;
                    }
                    // The countdown becomes duration plus the delay byte, truncated to 16 bits.
                    // Pair (3, 9) with +187 = 2 gives +82 = 5, then 4 after the countdown step,
                    // and V0 = 129.
                    c.V0 = mem.ReadU8(c.S1);
                    c.S1 = c.S1 + 1u;
                    c.V1 = mem.ReadU8(c.S0 + 187u);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S0 + 82u, unchecked((ushort)c.V0));
                    c.V1 = mem.ReadU8(c.S1);
                    c.V0 = mem.ReadU16(c.S0 + 80u);
                    c.S1 = c.S1 + 1u;
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S0 + 80u, unchecked((ushort)c.V0));
                    mem.WriteU16(c.S0 + 86u, unchecked((ushort)c.V1));
                    goto countdownFrame;
                }
                // Rewind draws a new delay: the Random_bo7 result in V0 times (A2 & 255) as a
                // signed product, shifted right by 8. A result of 128 with scale 64 gives 8192 >>
                // 8 = 32, stored as one byte at +187.
                c.S1 = c.A0;
                mem.WriteU16(c.S0 + 80u, 0);
                mem.WriteU16(c.S0 + 82u, 0);
                c.RA = 2149162216u;
                Random_bo7(c, m);
                c.V1 = c.S2 & 255u;
                {
                    long multiLong = unchecked((long)(int)c.V1 * (long)(int)c.V0);
                    c.LO = (uint)multiLong;
                    c.HI = (uint)(multiLong >> 32);
                }
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                mem.WriteU8(c.S0 + 187u, unchecked((byte)c.V0));
                // The first pair is loaded with the new delay added, and the index becomes 1. No
                // countdown step runs, and V0 is 0.
                c.V1 = mem.ReadU8(c.S1);
                c.A0 = mem.ReadU8(c.S0 + 187u);
                c.V0 = 0u;
                c.V1 = c.V1 + c.A0;
                mem.WriteU16(c.S0 + 82u, unchecked((ushort)c.V1));
                c.V1 = mem.ReadU16(c.S0 + 80u);
                c.A0 = mem.ReadU8(c.S1 + 1u);
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.S0 + 80u, unchecked((ushort)c.V1));
                mem.WriteU16(c.S0 + 86u, unchecked((ushort)c.A0));
                goto restoreRegisters;
            }

        // Return values match BO7_AnimateEntity: 1 while counting, 129 on a new pair, and 0 on
        // rewind or hold.
        countdownFrame:
            c.V1 = mem.ReadU16(c.S0 + 82u);
            c.V0 = c.A1 | 1u;
            c.V1 = c.V1 - 1u;
            mem.WriteU16(c.S0 + 82u, unchecked((ushort)c.V1));
            c.V1 = mem.ReadU8(c.S1 - 1u);
            c.V0 = c.V0 & 255u;
            mem.WriteU16(c.S0 + 86u, unchecked((ushort)c.V1));

        // Every exit path passes here, so the saved registers and SP are always restored.
        restoreRegisters:
            c.RA = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO7_GetDistanceToPlayerX(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Subtracts record 0's offset-2 halfword from the current record's offset-2 halfword.
            // Record 0 is the first 188-byte record of the block BO7_DestroyEntitiesFromIndex
            // clears.
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.V1 = mem.ReadU16(c.V0 + 2u);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 13274u);
            c.V1 = c.V1 - c.V0;
            // The sign comes from bit 15 of the 16-bit difference; a negative difference is
            // negated, and the result is sign-extended into V0. Example: 100 - 130 leaves 0xFFE2,
            // which is negative, so V0 = 30. A difference of -32768 still comes back as -32768.
            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.V1;
            }
            else
            {
                c.A0 = c.V1;
                c.A0 = 0u - c.V1;
            }
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_80199D9C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Works like BO7_GetDistanceToPlayerX on the offset-6 halfwords, but sign-extends both
            // first and makes the full 32-bit difference absolute, so results up to 65535 do not
            // wrap. Example: -200 and 100 give 300.
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278u);
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO7_GetSideToPlayer(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Builds a two-bit mask in V0. Bit 0 is set when record 0's offset-2 halfword is less
            // than the current record's, and bit 1 when its offset-6 halfword is less. Both
            // compares are signed, equal values leave the bit clear, and the result runs from 0 to
            // 3.
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274u);
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 2u);
            c.A1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 6u);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278u);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.A0 = c.A1;
            }
            else
            {
                c.A0 = c.A1;
                c.A0 = c.A1 | 2u;
            }
            c.V0 = c.A0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_80199E14(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Adds the word at +8 to the word at +0, and the word at +12 to the word at +4, of the
            // current record, with 32-bit wraparound.
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.V1 = mem.ReadU32(c.V0);
            c.A1 = mem.ReadU32(c.V0 + 8u);
            c.A0 = mem.ReadU32(c.V0 + 4u);
            c.A2 = mem.ReadU32(c.V0 + 12u);
            c.V1 = c.V1 + c.A1;
            c.A0 = c.A0 + c.A2;
            mem.WriteU32(c.V0, c.V1);
            mem.WriteU32(c.V0 + 4u, c.A0);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO7_FallEntity(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            // Builds the limit 393215 (327680 | 65535) for the current record's word at +12. A
            // signed compare skips the update once the word exceeds it.
            c.V0 = 327680u;
            c.V1 = mem.ReadU32(c.A0 + 12u);
            c.V0 = c.V0 | 65535u;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = c.V1 + 16384u;
                return;
            }
            // Otherwise adds 16384, so the word can end as high as 409599. From 376832 it goes to
            // 393216 and then stops growing.
            c.V0 = c.V1 + 16384u;
            mem.WriteU32(c.A0 + 12u, c.V0);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO7_UnkCollisionFunc3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // A 136-byte frame holds RA and all eight S registers. SP+16 and SP+56 are result
            // buffers for the probe routine, and SP+40 is offset 24 of the first buffer.
            c.SP = c.SP - 136u;
            mem.WriteU32(c.SP + 104u, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 128u, c.RA);
            mem.WriteU32(c.SP + 124u, c.S7);
            mem.WriteU32(c.SP + 120u, c.S6);
            mem.WriteU32(c.SP + 116u, c.S5);
            mem.WriteU32(c.SP + 112u, c.S4);
            mem.WriteU32(c.SP + 108u, c.S3);
            mem.WriteU32(c.SP + 100u, c.S1);
            mem.WriteU32(c.SP + 96u, c.S0);
            // Position and gravity are applied first, so the probes see this call's movement and
            // the updated word at +12.
            c.RA = 2149162656u;
            func_80199E14(c, m);
            c.RA = 2149162664u;
            BO7_FallEntity(c, m);
            c.A1 = 2147942400u;
            c.A1 = mem.ReadU32(c.A1 - 15432u);
            c.V0 = mem.ReadU32(c.A1 + 12u);
            // Probing runs only when the word at +12 is not negative; otherwise bit 28 of +52 is
            // set and 0 is returned.
            if ((int)c.V0 >= 0)
            {
                c.S3 = 0u;
                // S7 holds the address of the word storing the probe routine's address. S6 becomes
                // a mask with only bit 28 clear, used to clear that bit of +52.
                c.S7 = 2147745792u;
                c.S7 = c.S7 - 14404u;
                c.S6 = 4026466304u;
                c.S6 = c.S6 | 65535u;
                // S4 and S5 start at the offset-2 and offset-6 halfwords. Each of up to four steps
                // adds the next pair of halfword offsets from the list in S2, so the probe points
                // build up step by step.
                c.S4 = mem.ReadU16(c.A1 + 2u);
                c.S5 = mem.ReadU16(c.A1 + 6u);
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU16(c.S2);
                    c.S2 = c.S2 + 2u;
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.V0 = mem.ReadU16(c.S2);
                    c.V1 = c.S4 + c.V1;
                    c.S4 = c.V1;
                    c.V0 = c.S5 + c.V0;
                    c.S5 = c.V0;
                    c.V1 = c.V1 << 16;
                    c.S1 = (uint)((int)c.V1 >> 16);
                    c.A0 = c.S1;
                    c.V0 = c.V0 << 16;
                    c.S0 = (uint)((int)c.V0 >> 16);
                    c.V0 = mem.ReadU32(c.S7);
                    c.A1 = c.S0;
                    c.RA = 2149162792u;
                    // The probe routine gets the sign-extended point in A0 and A1, buffer SP+16 in
                    // A2 and 0 in A3. The buffer's first word is then tested with masks 32768, 5,
                    // 4 and 1.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.A0 = mem.ReadU32(c.SP + 16u);
                    c.V0 = c.A0 & 32768u;
                    if (c.V0 == 0u)
                    {
                        c.S2 = c.S2 + 2u;
                    }
                    else
                    {
                        // With bit 32768 set, only step 1 is handled here; other steps go to the
                        // shared check on masks 5.
                        c.S2 = c.S2 + 2u;
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 1u;
                        if (c.V0 != c.V1)
                        {
                            c.V0 = c.A0 & 5u;
                            goto checkCollision;
                        }
                        c.V0 = c.A0 & 5u;
                        // On step 1 with bits 32768 and 1 set, a second probe at y - 8 into SP+56
                        // decides the outcome. If it also has bit 1, the loop moves on; otherwise
                        // the record lands.
                        c.V0 = c.A0 & 1u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.S3 + 1u;
                            goto nextStep;
                        }
                        c.V0 = c.S3 + 1u;
                        c.A0 = c.S1;
                        c.A1 = c.S0 - 8u;
                        c.A2 = c.SP + 56u;
                        c.V0 = mem.ReadU32(c.S7);
                        c.A3 = 0u;
                        c.RA = 2149162872u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 56u);
                        c.V0 = c.V0 & 1u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = c.S3 + 1u;
                            goto nextStep;
                        }
                        c.V0 = c.S3 + 1u;
                        // This landing zeroes both velocity words and sets the offset-6 halfword
                        // to itself + 4 + the SP+40 halfword from the first probe. It then clears
                        // bit 28 of +52 and returns 1.
                        c.A1 = 2147942400u;
                        c.A1 = mem.ReadU32(c.A1 - 15432u);
                        c.A2 = mem.ReadU16(c.SP + 40u);
                        c.A0 = mem.ReadU16(c.A1 + 6u);
                        c.V1 = mem.ReadU32(c.A1 + 52u);
                        c.V0 = 1u;
                        mem.WriteU32(c.A1 + 8u, 0u);
                        mem.WriteU32(c.A1 + 12u, 0u);
                        c.A0 = c.A0 + 4u;
                        c.A0 = c.A0 + c.A2;
                        c.V1 = c.V1 & c.S6;
                        mem.WriteU16(c.A1 + 6u, unchecked((ushort)c.A0));
                        mem.WriteU32(c.A1 + 52u, c.V1);
                        goto restoreRegisters;
                    }
                    // Without bit 32768, bits 1 and 4 are checked on every step.
                    c.V0 = c.A0 & 5u;
                checkCollision:
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S3 + 1u;
                    }
                    else
                    {
                        // Step 1 skips this check, so on step 1 only the 32768 path above can end
                        // the loop.
                        c.V0 = c.S3 + 1u;
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 1u;
                        if (c.V0 == c.V1)
                        {
                            c.V0 = c.S3 + 1u;
                        }
                        else
                        {
                            c.V0 = c.S3 + 1u;
                            c.V0 = c.A0 & 4u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = 4u;
                            }
                            else
                            {
                                // Bit 4 stops probing at once: bit 28 of +52 is cleared and 4 is
                                // returned, leaving velocity and position unchanged.
                                c.V0 = 4u;
                                c.A0 = 2147942400u;
                                c.A0 = mem.ReadU32(c.A0 - 15432u);
                                c.V1 = mem.ReadU32(c.A0 + 52u);
                                c.V1 = c.V1 & c.S6;
                                mem.WriteU32(c.A0 + 52u, c.V1);
                                goto restoreRegisters;
                            }
                            // Bit 1 alone triggers the same y - 8 recheck from the built-up S4/S5
                            // point. A clear result lands with the SP+40 adjustment but without
                            // the extra 4.
                            c.A0 = c.S4 << 16;
                            c.A0 = (uint)((int)c.A0 >> 16);
                            c.A1 = c.S5 << 16;
                            c.A1 = (uint)((int)c.A1 >> 16);
                            c.A1 = c.A1 - 8u;
                            c.A2 = c.SP + 56u;
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32(c.V0 - 14404u);
                            c.A3 = 0u;
                            c.RA = 2149163068u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            c.V0 = mem.ReadU32(c.SP + 56u);
                            c.V0 = c.V0 & 1u;
                            if (c.V0 != 0u)
                            {
                                c.V0 = c.S3 + 1u;
                            }
                            else
                            {
                                c.V0 = c.S3 + 1u;
                                c.A1 = 2147942400u;
                                c.A1 = mem.ReadU32(c.A1 - 15432u);
                                c.A2 = mem.ReadU16(c.SP + 40u);
                                c.V1 = mem.ReadU16(c.A1 + 6u);
                                c.A0 = mem.ReadU32(c.A1 + 52u);
                                c.V0 = 1u;
                                mem.WriteU32(c.A1 + 8u, 0u);
                                mem.WriteU32(c.A1 + 12u, 0u);
                                c.V1 = c.V1 + c.A2;
                                c.A0 = c.A0 & c.S6;
                                mem.WriteU16(c.A1 + 6u, unchecked((ushort)c.V1));
                                mem.WriteU32(c.A1 + 52u, c.A0);
                                goto restoreRegisters;
                            }
                        }
                    }
                // S3 counts steps as a signed 16-bit value. After the fourth step with no landing
                // and no bit 4, the loop ends.
                nextStep:
                    c.S3 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                } while (c.V0 != 0u);
            }

            // With no landing, bit 28 (268435456) of +52 is set and V0 is 0.
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 - 15432u);
            c.V0 = 0u;
            c.A0 = mem.ReadU32(c.V1 + 52u);
            c.A1 = 268435456u;
            c.A0 = c.A0 | c.A1;
            mem.WriteU32(c.V1 + 52u, c.A0);

        restoreRegisters:
            c.RA = mem.ReadU32(c.SP + 128u);
            c.S7 = mem.ReadU32(c.SP + 124u);
            c.S6 = mem.ReadU32(c.SP + 120u);
            c.S5 = mem.ReadU32(c.SP + 116u);
            c.S4 = mem.ReadU32(c.SP + 112u);
            c.S3 = mem.ReadU32(c.SP + 108u);
            c.S2 = mem.ReadU32(c.SP + 104u);
            c.S1 = mem.ReadU32(c.SP + 100u);
            c.S0 = mem.ReadU32(c.SP + 96u);
            c.SP = c.SP + 136u;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO7_UnkCollisionFunc2(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // A 72-byte frame holds RA and S0 to S2. A0 points to four halfword offsets read in
            // order, and SP+16 is the probe buffer, whose offset-24 halfword sits at SP+40.
            c.SP = c.SP - 72u;
            mem.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            c.A2 = c.SP + 16u;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 - 15432u);
            c.A3 = 0u;
            mem.WriteU32(c.SP + 68u, c.RA);
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 60u, c.S1);
            // Before any probe, the word at +0 gains the velocity at +8, and the offset-6 halfword
            // is raised by 3 and written back.
            c.V0 = mem.ReadU32(c.V1);
            c.A0 = mem.ReadU32(c.V1 + 8u);
            c.T0 = mem.ReadU16(c.V1 + 6u);
            c.V0 = c.V0 + c.A0;
            c.T0 = c.T0 + 3u;
            mem.WriteU32(c.V1, c.V0);
            mem.WriteU16(c.V1 + 6u, unchecked((ushort)c.T0));
            c.V1 = mem.ReadU16(c.V1 + 2u);
            c.V0 = mem.ReadU16(c.S0);
            c.S0 = c.S0 + 2u;
            // The first probe is at (offset-2 halfword + first offset, offset-6 halfword + 3 +
            // second offset), both sign-extended from 16 bits. S1 and S2 keep these coordinates
            // for the later probes.
            c.S1 = c.V1 + c.V0;
            c.A0 = c.S1 << 16;
            c.V0 = mem.ReadU16(c.S0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.T0 = c.T0 + c.V0;
            c.A1 = c.T0 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            c.S2 = c.T0;
            c.RA = 2149163368u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            // Without bit 1 in the flags, 0 is returned and the moves made above stay.
            if (c.V0 != 0u)
            {
                c.S0 = c.S0 + 2u;
            }
            else
            {
                c.S0 = c.S0 + 2u;
                c.V0 = 0u;
                goto restoreRegisters;
            }
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            // With bit 1 set, the SP+40 halfword is added to the offset-6 halfword. When the
            // velocity at +8 is zero, 1 is returned and no side probes run.
            c.A0 = mem.ReadU16(c.SP + 40u);
            c.V1 = mem.ReadU16(c.V0 + 6u);
            c.A1 = mem.ReadU32(c.V0 + 8u);
            c.V1 = c.V1 + c.A0;
            if (c.A1 == 0u)
            {
                mem.WriteU16(c.V0 + 6u, unchecked((ushort)c.V1));
            }
            else
            {
                mem.WriteU16(c.V0 + 6u, unchecked((ushort)c.V1));
                // The third offset follows the sign of the velocity: it is subtracted when the
                // word at +8 is negative and added otherwise, giving the side probe's x in S1.
                if ((int)c.A1 < 0)
                {
                    c.V0 = mem.ReadU16(c.S0);
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.S1 - c.V0;
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0);
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.V0 + c.S1;
                }
                c.V0 = c.V0 << 16;
                c.S1 = (uint)((int)c.V0 >> 16);
                c.A0 = c.S1;
                c.A2 = c.SP + 16u;
                c.V0 = mem.ReadU16(c.S0);
                c.A3 = 0u;
                // The side probes use the first probe's y plus the fourth offset, probing first at
                // that y - 7 and then at y + 8.
                c.S0 = c.S2 + c.V0;
                c.A1 = c.S0 - 7u;
                c.S2 = 2147745792u;
                c.S2 = c.S2 - 14404u;
                c.A1 = c.A1 << 16;
                c.V0 = mem.ReadU32(c.S2);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149163524u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V1 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V1 & 1u;
                if (c.V0 == 0u)
                {
                    c.V1 = c.V1 & 32770u;
                }
                else
                {
                    // If the y - 7 probe has bit 1, mask 32770 decides. Exactly bit 2 undoes the
                    // horizontal move and returns 255; any other combination returns 97 and keeps
                    // the move.
                    c.V1 = c.V1 & 32770u;
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 97u;
                        goto restoreRegisters;
                    }
                    c.V0 = 97u;
                    c.V1 = 2147942400u;
                    c.V1 = mem.ReadU32(c.V1 - 15432u);
                    c.A0 = mem.ReadU32(c.V1);
                    c.A1 = mem.ReadU32(c.V1 + 8u);
                    c.V0 = 255u;
                    goto undoHorizontalMove;
                }
                c.A0 = c.S1;
                c.A1 = c.S0 + 8u;
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.A2 = c.SP + 16u;
                c.V0 = mem.ReadU32(c.S2);
                c.A3 = 0u;
                c.RA = 2149163620u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // If the y + 8 probe has bit 1, the result is 1, or 97 when bit 32768 is also set,
                // and the move is kept. Without bit 1, 128 is returned after the move is undone.
                c.V1 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V1 & 1u;
                if (c.V0 == 0u)
                {
                    c.V1 = c.V1 & 32768u;
                }
                else
                {
                    c.V1 = c.V1 & 32768u;
                    if (c.V1 == 0u)
                    {
                        c.V0 = 1u;
                        goto restoreRegisters;
                    }
                    c.V0 = 1u;
                    c.V0 = 97u;
                    goto restoreRegisters;
                }
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32(c.V1 - 15432u);
                c.A0 = mem.ReadU32(c.V1);
                c.A1 = mem.ReadU32(c.V1 + 8u);
                c.V0 = 128u;
            // Undo subtracts the just-read velocity from the word at +0 and sets +8 to 0,
            // reversing only this call's horizontal step. The +3 and SP+40 changes to the offset-6
            // halfword remain.
            undoHorizontalMove:
                mem.WriteU32(c.V1 + 8u, 0u);
                c.A0 = c.A0 - c.A1;
                mem.WriteU32(c.V1, c.A0);
                goto restoreRegisters;
            }
            c.V0 = 1u;

        // All exits meet here to restore RA, S0 to S2 and SP.
        restoreRegisters:
            c.RA = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;
        }
    }
}
