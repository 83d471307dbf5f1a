/*
 * Entity helpers written against a register-style CpuContext and a PSMemory view: arguments arrive
 * in A0–A3, results leave in V0, and any method that calls others saves RA and the S registers it
 * uses in a frame carved from SP. Entity records are 188 bytes (47 words) laid back to back from
 * 0x80070000+13272. Many methods work on the record reached through the pointer word at
 * 0x80070000-15432 and compare it with the first slot of that array. DestroyEntity_rno3 clears one
 * record and RNO3_DestroyEntitiesFromIndex repeats it over a range. The two animation methods step
 * a byte script through fields +80, +82 and +86, and the two collision methods move the pointed-to
 * record, then probe through a function pointer stored at 0x80040000-14404.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rno3
{
    /// <summary>
    /// Clears the 188-byte record whose address is in A0. When bit 0x800000 of the word at +52 is
    /// set, it first calls the routine whose address is stored at 0x80040000-14412, passing the
    /// word at +100 in A0, so that routine still sees the record's contents before they are zeroed.
    /// S0 carries the record address across that call, which is why S0 and RA are spilled to the
    /// six-word frame and restored at the end.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_rno3(CpuContext c, IMemory m)
    {
        PSMemory rdram = (PSMemory)m;
        c.SP -= 0x18;
        rdram.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        rdram.WriteU32(c.SP + 20, c.RA);
        c.V0 = rdram.ReadU32((c.S0 + 52));
        c.V1 = 0x800000U;
        c.V0 = (uint)(c.V0 & c.V1);
        if (c.V0 != 0x0U)
        {
            c.V0 = 0x80040000U; // 2147745792
            c.V0 = rdram.ReadU32((c.V0 - 14412));
            c.A0 = rdram.ReadU32((c.S0 + 100));
            c.RA = 0x801B7300U;
            Dispatcher.Call(c, m, c.V0);
        }
        c.A0 = c.S0;
        c.A1 = 47U;
        c.V1 = 0x0U;
        // Writes one zero word per pass and stops once V1 reaches 47, so words +0 through +184 are
        // cleared (47 × 4 = 188 bytes); the count test comes before the pointer step, so the last
        // pass does not advance A0.
        while (true)
        {
            // Interrupts are polled on every pass of this backward loop, as in the other loops of
            // this class.
            Interrupts.Poll(c, m);
            rdram.WriteU32(c.A0, (uint)0x0U);
            c.V1 += 0x1U;  // addiu
            c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0) break;
            c.A0 += 0x4U;  // addiu
        }
        // Leaves A0 at record+188 on return.
        c.A0 += 0x4;  // addiu
        c.RA = rdram.ReadU32((c.SP + 20));
        c.S0 = rdram.ReadU32((c.SP + 16));
        c.SP += 0x18;  // addiu
    }

    /// <summary>
    /// Calls DestroyEntity_rno3 (dispatched at 0x801B72C8) on each 188-byte slot from the slot at
    /// index A0 up to, but not including, the address 0x80080000-4324. If the start slot is already
    /// at or past that bound, nothing is cleared.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO3_DestroyEntitiesFromIndex(CpuContext c, IMemory m)
    {
        PSMemory rdram = (PSMemory)m;
        c.SP -= 0x20;
        // Sign-extends the low 16 bits of the index, then forms index × 188 with shifts: 2a + a =
        // 3a, ×16 = 48a, −a = 47a, ×4 = 188a. For index 2 the steps give 6, 96, 94, 376, so S0 =
        // 0x80070000+13272+376.
        c.A0 = (uint)(c.A0 << 16);  // sll
        c.A0 = (uint)((int)c.A0 >> 16);  // sra
        c.V0 = (uint)(c.A0 << 1);  // sll
        c.V0 = (uint)((int)c.V0 + (int)c.A0);  // addu
        c.V0 = (uint)(c.V0 << 4);  // sll
        c.V0 = (uint)((int)c.V0 - (int)c.A0);  // subu
        c.V0 = (uint)(c.V0 << 2);  // sll
        c.V1 = 0x8007U << 16;  // lui
        c.V1 = (uint)((int)c.V1 + 13272);  // addiu
        rdram.WriteU32(c.SP + 16, c.S0);
        c.S0 = (uint)((int)c.V0 + (int)c.V1);  // addu
        // Exclusive end address of the range; the comparison with it is unsigned.
        c.V1 = 0x8008U << 16;  // lui
        c.V1 = (uint)((int)c.V1 - 4324);  // addiu
        c.V0 = (uint)(c.S0 < c.V1 ? 1 : 0);  // sltu
        rdram.WriteU32(c.SP + 24, c.RA);
        rdram.WriteU32(c.SP + 20, c.S1);
        if (c.V0 != 0)
        {
            // S1 keeps the bound across the dispatched call; S0 and S1 are callee-saved, which is
            // why both were stored in the frame first.
            c.S1 = c.V1;
            do
            {
                Interrupts.Poll(c, m);  // Interrupt check (backward branch)
                c.A0 = c.S0;
                c.RA = 0x801B7388U;
                Dispatcher.Call(c, m, 0x801B72C8U);
                // Steps to the next slot; the loop stops once S0 reaches or passes the bound.
                c.S0 = (uint)((int)c.S0 + 188);  // addiu
                c.V0 = (uint)(c.S0 < c.S1 ? 1 : 0);  // sltu
            } while (c.V0 != 0);
        }
        c.RA = rdram.ReadU32((c.SP + 24));
        c.S1 = rdram.ReadU32((c.SP + 20));
        c.S0 = rdram.ReadU32((c.SP + 16));
        c.SP += 0x20;  // addiu
    }

    /// <summary>
    /// Sets one bit in a bit array at 0x80090000+29736, chosen by the 16-bit field at +50 of the
    /// record in A0. A field value n of zero sets nothing; otherwise bit n−1 of the array is set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO3_PreventEntityFromRespawning(CpuContext c, IMemory m)
    {
        PSMemory rdram = (PSMemory)m;
        c.A0 = rdram.ReadU16((c.A0 + 50));
        if (c.A0 == 0)
        {
            // A zero field still decrements A0 (to 0xFFFFFFFF) before returning, but nothing is
            // written.
            c.A0 = (uint)(c.A0 - 1);  // addiu
            return;
        }
        c.A0 = (uint)(c.A0 - 1);  // addiu
        // Word index is (n−1)>>5 and bit is (n−1)&31. Example: field 37 gives n−1 = 36, word 1
        // (byte offset 4 from the base) and bit 4, so mask 0x10 is ORed in.
        c.V1 = (uint)(c.A0 >> 5);  // srl
        c.V1 = (uint)(c.V1 & 0xFFFF);  // andi
        c.V0 = 0x8009U << 16;  // lui
        c.V0 = (uint)((int)c.V0 + 29736);  // addiu
        c.V1 = (uint)(c.V1 << 2);  // sll
        c.V1 = (uint)((int)c.V1 + (int)c.V0);  // addu
        c.A0 = (uint)(c.A0 & 31);  // andi
        c.V0 = 1;  // addiu
        // Read-modify-write: other bits in the word keep their values, and setting a bit that is
        // already set changes nothing.
        c.A1 = rdram.ReadU32((c.V1));
        c.V0 = (uint)(c.V0 << ((int)c.A0 & 31));  // sllv
        c.V0 = c.V0 | c.A1;  // or
        rdram.WriteU32((c.V1), c.V0);
    }

    /// <summary>
    /// Steps a byte script at A0 for the record at A1. Field +80 is the position counted in
    /// two-byte pairs, +82 a countdown, and +86 receives the second byte of the current pair. V0
    /// returns 0 when the script restarts or meets a 0xFF byte, 0x81 when a new pair was just
    /// loaded, and 1 when the countdown only ticks.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO3_AnimateEntity(CpuContext c, IMemory m)
    {
        PSMemory rdram = (PSMemory)m;
        c.A3 = 0x0U;
        c.V0 = rdram.ReadU16((c.A1 + 80));
        c.V1 = rdram.ReadU16((c.A1 + 82));
        // Position × 2 is masked to 16 bits (the unsigned shift pair clears the upper half),
        // giving the byte offset of the current pair; A2 points at it.
        c.V0 = (uint)(c.V0 << 1);
        c.V0 = (uint)(c.V0 << 16 >> 16);
        c.A2 = (uint)(c.A0 + c.V0);
        // A new pair is read only when the countdown has reached zero; otherwise control goes
        // straight to the tick below.
        if (c.V1 == 0)
        {
            c.V1 = rdram.ReadU8((c.A2));
            c.V0 = 0xFFU;
            // A zero first byte restarts the script: position and countdown reset, the countdown
            // reloads from byte 0 and +86 from byte 1, position becomes 1, and the method returns
            // 0 without ticking.
            if (c.V1 == 0)
            {
                c.A2 = c.A0;
                rdram.WriteU16((c.A1 + 80), (ushort)0x0U);
                rdram.WriteU16((c.A1 + 82), (ushort)0x0U);
                c.V1 = rdram.ReadU8((c.A2));
                c.V0 = 0x0U;
                rdram.WriteU16((c.A1 + 82), (ushort)c.V1);
                c.V1 = rdram.ReadU16((c.A1 + 80));
                c.A0 = rdram.ReadU8((c.A2 + 0x1));
                c.V1 += 0x1U;  // addiu
                rdram.WriteU16((c.A1 + 80), (ushort)c.V1);
                rdram.WriteU16((c.A1 + 86), (ushort)c.A0);
                return;
            }
            // A3 = 0x80 marks a load; it is set before the 0xFF test, but that path returns 0 and
            // changes no field, so later calls keep reading the same 0xFF and stay stopped.
            c.A3 = 0x80U;
            if (c.V1 == c.V0)
            {
                c.V0 = 0x0U;
                return;
            }
            // Loads the pair: countdown from its first byte, +86 from its second, position
            // incremented; A2 ends two bytes past the pair so A2−1 below addresses its second
            // byte.
            c.V0 = rdram.ReadU8((c.A2));
            c.A2 += 0x1U;  // addiu
            rdram.WriteU16((c.A1 + 82), (ushort)c.V0);
            c.V1 = rdram.ReadU8((c.A2));
            c.V0 = rdram.ReadU16((c.A1 + 80));
            c.A2 += 0x1U;  // addiu
            c.V0 += 0x1U;  // addiu
            rdram.WriteU16((c.A1 + 80), (ushort)c.V0);
            rdram.WriteU16((c.A1 + 86), (ushort)c.V1);
        }
        // Common tick: decrement the countdown and rewrite +86 from the byte before A2. With a
        // running countdown, A2 = script + position×2, and since position was advanced when its
        // pair loaded, A2−1 is that pair's second byte. Example: pairs (3,7),(2,9), position 1,
        // countdown 3 gives countdown 2, +86 = 7, V0 = 1.
        c.V1 = rdram.ReadU16((c.A1 + 82));
        c.V0 = c.A3 | 0x1U;
        c.V1 -= 0x1U;  // addiu
        rdram.WriteU16((c.A1 + 82), (ushort)c.V1);
        c.V1 = rdram.ReadU8((c.A2 - 0x1));
        // (A3 | 1) & 0xFF gives 0x81 after a load and 1 otherwise.
        c.V0 = (uint)(c.V0 & 0xFF);
        rdram.WriteU16((c.A1 + 86), (ushort)c.V1);
    }

    /// <summary>
    /// Same stepping as RNO3_AnimateEntity, but every countdown loaded from the script is increased
    /// by an extra held in byte +187. That extra is recomputed only on a restart, from the low byte
    /// of A2 scaled by the value Random_rno3 leaves in V0. A1 serves as the 0x80 load marker, and
    /// S0–S2 hold the record, script pointer and A2 across the Random_rno3 call, so they are saved
    /// in the frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO3_UnkAnimFunc(CpuContext c, IMemory m)
    {
        PSMemory rdram = (PSMemory)m;
        c.SP -= 0x20;
        rdram.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A1;
        rdram.WriteU32(c.SP + 28, c.RA);
        rdram.WriteU32(c.SP + 24, c.S2);
        rdram.WriteU32(c.SP + 20, c.S1);
        c.V0 = rdram.ReadU16((c.S0 + 80));
        c.A1 = 0x0U;
        c.V0 = (uint)(c.V0 << 1);
        c.V0 = (uint)(c.V0 << 16 >> 16);
        c.S1 = (uint)(c.A0 + c.V0);
        c.V0 = rdram.ReadU16((c.S0 + 82));
        c.S2 = c.A2;
        // stepFrame is true when the countdown is still running or after a pair loads; both cases
        // share the tick at the end.
        bool stepFrame = c.V0 != 0;
        if (!stepFrame)
        {
            c.V1 = rdram.ReadU8((c.S1));
            c.V0 = 0xFFU;
            if (c.V1 == 0)
            {
                c.S1 = c.A0;
                rdram.WriteU16((c.S0 + 80), (ushort)0x0U);
                rdram.WriteU16((c.S0 + 82), (ushort)0x0U);
                c.RA = 0x801B7550U;
                Random_rno3(c, m);
                c.V1 = (uint)(c.S2 & 255);  // andi
                // Signed multiply into HI:LO, then the low word is shifted right 8 and truncated
                // to a byte. Example: A2 low byte 16 and V0 = 128 give 2048 >> 8 = 8 extra ticks
                // on every countdown until the next restart.
                long product = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                // Stored before use, so the restart pair and every later load read the same extra
                // back from +187.
                rdram.WriteU8((c.S0 + 187), (byte)c.V0);
                c.V1 = rdram.ReadU8((c.S1));
                c.A0 = rdram.ReadU8((c.S0 + 187));
                c.V0 = 0x0U;
                c.V1 = (uint)(c.V1 + c.A0);
                // Countdown is truncated to 16 bits; like RNO3_AnimateEntity, a restart returns 0
                // without ticking.
                rdram.WriteU16((c.S0 + 82), (ushort)c.V1);
                c.V1 = rdram.ReadU16((c.S0 + 80));
                c.A0 = rdram.ReadU8((c.S1 + 0x1));
                c.V1 = (uint)(c.V1 + 1);  // addiu
                rdram.WriteU16((c.S0 + 80), (ushort)c.V1);
                rdram.WriteU16((c.S0 + 86), (ushort)c.A0);
            }
            else
            {
                c.A1 = 0x80U;
                // A 0xFF byte returns 0 with no field changed; stepFrame stays false, so nothing
                // ticks.
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x0U;
                }
                else
                {
                    c.V0 = rdram.ReadU8((c.S1));
                    c.S1 += 0x1U;  // addiu
                    c.V1 = rdram.ReadU8((c.S0 + 187));
                    // The +187 extra is added to the first byte of each pair, so every duration
                    // grows by the same amount for the whole pass through the script.
                    c.V0 = (uint)(c.V0 + c.V1);
                    rdram.WriteU16((c.S0 + 82), (ushort)c.V0);
                    c.V1 = rdram.ReadU8((c.S1));
                    c.V0 = rdram.ReadU16((c.S0 + 80));
                    c.S1 += 0x1U;  // addiu
                    c.V0 = (uint)(c.V0 + 1);  // addiu
                    rdram.WriteU16((c.S0 + 80), (ushort)c.V0);
                    rdram.WriteU16((c.S0 + 86), (ushort)c.V1);
                    stepFrame = true;
                }
            }
        }
        if (stepFrame)
        {
            c.V1 = rdram.ReadU16((c.S0 + 82));
            // Returns 0x81 after a load and 1 on a plain tick, since A1 was cleared at entry.
            c.V0 = c.A1 | 0x1U;
            c.V1 -= 0x1U;  // addiu
            rdram.WriteU16((c.S0 + 82), (ushort)c.V1);
            c.V1 = rdram.ReadU8((c.S1 - 0x1));
            c.V0 = (uint)(c.V0 & 0xFF);
            rdram.WriteU16((c.S0 + 86), (ushort)c.V1);
        }
        c.RA = rdram.ReadU32((c.SP + 28));
        c.S2 = rdram.ReadU32((c.SP + 24));
        c.S1 = rdram.ReadU32((c.SP + 20));
        c.S0 = rdram.ReadU32((c.SP + 16));
        c.SP += 0x20;  // addiu
    }

    /// <summary>
    /// Returns in V0 the absolute difference between the 16-bit field at +2 of the record reached
    /// through the pointer at 0x80070000-15432 and the same field of the first slot (13274 = array
    /// base 13272 + 2). The subtraction wraps at 16 bits: 100 − 130 leaves low half 0xFFE2, which
    /// tests negative and is negated to 30.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO3_GetDistanceToPlayerX(CpuContext c, IMemory m)
    {
        PSMemory rdram = (PSMemory)m;
        c.V0 = 0x80070000U; // 2147942400
        c.V0 = (uint)rdram.ReadU32((c.V0 - 15432));
        c.V1 = rdram.ReadU16((c.V0 + 2));
        c.V0 = 0x80070000U; // 2147942400
        c.V0 = rdram.ReadU16((c.V0 + 13274));
        c.V1 = (uint)(c.V1 - c.V0);
        // The sign comes from bit 15 of the difference, because the upper half of V1 holds borrow
        // bits from the unsigned subtraction.
        c.V0 = (uint)(c.V1 << 16);  // sll
        if ((int)c.V0 >= 0)
        {
            c.A0 = c.V1;
        }
        else
        {
            c.A0 = 0x0U - c.V1;
        }
        // The final shift pair sign-extends the low 16 bits into V0.
        c.V0 = (uint)(c.A0 << 16);  // sll
        c.V0 = (uint)((int)c.V0 >> 16);  // sra
    }

    /// <summary>
    /// Absolute difference of the +6 fields of the pointed-to record and the first slot (13272 + 6
    /// = 13278). Both values are sign-extended first and subtracted in 32 bits, so there is no
    /// 16-bit wrap: record 10 and slot −20 give 30.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B7604(CpuContext c, IMemory m)
    {
        PSMemory rdram = (PSMemory)m;
        c.V0 = 0x80070000U; // 2147942400
        c.V0 = (uint)rdram.ReadU32((c.V0 - 15432));
        c.V1 = (uint)(short)rdram.ReadU16((c.V0 + 6));
        c.V0 = 0x80070000U; // 2147942400
        c.V0 = (uint)(short)rdram.ReadU16((c.V0 + 13278));
        c.V0 = (uint)(c.V1 - c.V0);
        if ((int)c.V0 < 0)
        {
            c.V0 = 0x0U - c.V0;
        }
    }

    /// <summary>
    /// Returns a two-bit mask comparing signed 16-bit fields of the first slot with the pointed-to
    /// record: bit 0 is set when the slot's +2 field is less than the record's, bit 1 when its +6
    /// field is. Example: slot (50, 80) and record (40, 90) give bit 0 clear, bit 1 set, V0 = 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO3_GetSideToPlayer(CpuContext c, IMemory m)
    {
        PSMemory rdram = (PSMemory)m;
        c.A0 = 0x80070000U; // 2147942400
        c.A0 = (uint)rdram.ReadU32((c.A0 - 15432));
        c.V0 = 0x80070000U; // 2147942400
        c.V0 = (uint)((int)(short)rdram.ReadU16((c.V0 + 13274)));
        c.V1 = (uint)((int)(short)rdram.ReadU16((c.A0 + 2)));
        c.A1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);  // slt
        c.V1 = (uint)(short)rdram.ReadU16((c.A0 + 6));
        c.V0 = 0x80070000U; // 2147942400
        c.V0 = (uint)((int)(short)rdram.ReadU16((c.V0 + 13278)));
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);  // slt
        if (c.V0 == 0)
        {
            c.A0 = c.A1;
        }
        else
        {
            c.A0 = c.A1;
            c.A0 |= 0x2U;  // ori
        }
        c.V0 = c.A0;
    }

    /// <summary>
    /// Adds the word at +8 into the word at +0 and the word at +12 into the word at +4 of the
    /// record reached through the pointer at 0x80070000-15432; +8 and +12 are left unchanged and
    /// both sums wrap on 32-bit overflow.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B767C(CpuContext c, IMemory m)
    {
        PSMemory rdram = (PSMemory)m;
        c.V0 = 0x80070000U; // 2147942400
        c.V0 = (uint)rdram.ReadU32((c.V0 - 15432));
        c.V1 = rdram.ReadU32((c.V0));
        c.A1 = rdram.ReadU32((c.V0 + 8));
        c.A0 = rdram.ReadU32((c.V0 + 4));
        c.A2 = rdram.ReadU32((c.V0 + 12));
        c.V1 = (uint)(c.V1 + c.A1);
        c.A0 = (uint)(c.A0 + c.A2);
        rdram.WriteU32((c.V0), c.V1);
        rdram.WriteU32((c.V0 + 4), c.A0);
    }

    /// <summary>
    /// Adds 0x4000 to the signed word at +12 of the pointed-to record while it is at most 0x5FFFF,
    /// and leaves it once it exceeds that. Example: 0x5C000 becomes 0x60000, and the next call
    /// leaves 0x60000 as it is.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO3_FallEntity(CpuContext c, IMemory m)
    {
        PSMemory rdram = (PSMemory)m;
        c.A0 = 0x80070000U; // 2147942400
        c.A0 = (uint)rdram.ReadU32((c.A0 - 15432));
        c.V0 = 0x50000U;  // lui
        c.V1 = rdram.ReadU32((c.A0 + 12));
        c.V0 = (uint)(c.V0 | 0xFFFF);  // ori
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);  // slt
        if (c.V0 != 0)
        {
            // V0 holds the would-be sum in both paths, even when nothing is stored.
            c.V0 = (uint)(c.V1 + 0x4000);  // addiu
            return;
        }
        c.V0 = (uint)(c.V1 + 0x4000);  // addiu
        rdram.WriteU32((c.A0 + 12), c.V0);
    }

    /// <summary>
    /// Moves the pointed-to record with func_801B767C and RNO3_FallEntity, then, if its +12 word is
    /// not negative, probes up to four points through the function stored at 0x80040000-14404. A0
    /// points at four pairs of 16-bit offsets added cumulatively to a position that starts at the
    /// record's +2 and +6 fields. A hit clears bit 0x10000000 of the word at +52 and returns 1 or
    /// 4; with no hit that bit is set and V0 is 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO3_UnkCollisionFunc3(CpuContext c, IMemory m)
    {
        PSMemory rdram = (PSMemory)m;
        // S0–S7 and RA are spilled at 0x60–0x80, while SP+0x10 and SP+0x38 are buffers the probe
        // fills.
        c.SP -= 0x88;
        rdram.WriteU32(c.SP + 0x68, c.S2);
        c.S2 = c.A0;
        rdram.WriteU32(c.SP + 0x80, c.RA);
        rdram.WriteU32(c.SP + 0x7C, c.S7);
        rdram.WriteU32(c.SP + 0x78, c.S6);
        rdram.WriteU32(c.SP + 0x74, c.S5);
        rdram.WriteU32(c.SP + 0x70, c.S4);
        rdram.WriteU32(c.SP + 0x6C, c.S3);
        rdram.WriteU32(c.SP + 0x64, c.S1);
        rdram.WriteU32(c.SP + 0x60, c.S0);
        // Position and +12 are updated before any probe, so the probes test the moved position and
        // the updated +12 sign.
        c.RA = 0x801B7708U;
        func_801B767C(c, m);
        c.RA = 0x801B7710U;
        RNO3_FallEntity(c, m);
        c.A1 = 0x80070000U; // 2147942400
        c.A1 = (uint)rdram.ReadU32((c.A1 - 15432));
        c.V0 = rdram.ReadU32((c.A1 + 12));
        bool landed = false;
        // When +12 is negative no probe runs and control falls to the flag set at the end.
        if ((int)c.V0 >= 0)
        {
            c.S3 = 0x0U;
            // S7 holds the address of the probe pointer slot, which is reloaded before each call;
            // S6 = 0xEFFFFFFF is the mask that clears bit 0x10000000.
            c.S7 = 0x80040000U; // 2147745792
            c.S7 -= 14404;
            c.S6 = 0xEFFF0000U;
            c.S6 |= 0xFFFF;
            c.S4 = rdram.ReadU16((c.A1 + 2));
            c.S5 = rdram.ReadU16((c.A1 + 6));
            do
            {
                Interrupts.Poll(c, m);
                // Example: record at (100, 50) with pairs (0,16),(8,0) probes (100,66) on step 0
                // and (108,66) on step 1.
                c.V1 = rdram.ReadU16((c.S2));
                c.S2 += 0x2U;  // addiu
                c.A2 = (uint)(c.SP + 0x10);
                c.A3 = 0x0U;
                c.V0 = rdram.ReadU16((c.S2));
                c.V1 = (uint)(c.S4 + c.V1);
                c.S4 = c.V1;
                c.V0 = (uint)(c.S5 + c.V0);
                c.S5 = c.V0;
                c.V1 = (uint)(c.V1 << 16);  // sll
                c.S1 = (uint)((int)c.V1 >> 16);  // sra
                c.A0 = c.S1;
                c.V0 = (uint)(c.V0 << 16);  // sll
                c.S0 = (uint)((int)c.V0 >> 16);  // sra
                c.V0 = rdram.ReadU32((c.S7));
                c.A1 = c.S0;
                c.RA = 0x801B7790U;
                // The probe gets A0 = x, A1 = y, A2 = SP+0x10 and A3 = 0; its result word is read
                // back from SP+0x10.
                Dispatcher.Call(c, m, c.V0);
                c.A0 = rdram.ReadU32((c.SP + 0x10));
                // Bit 0x8000 on step 1 leads to a recheck at y−8 when bit 0 is also set; on any
                // other step, or with 0x8000 clear, the general test on bits 0 and 2 (mask 5)
                // follows.
                c.V0 = (uint)(c.A0 & 32768);  // andi
                c.S2 += 0x2U;  // addiu
                bool skipWallCheck = false;
                if (c.V0 != 0)
                {
                    c.V0 = (uint)(c.S3 << 16);  // sll
                    c.V0 = (uint)((int)c.V0 >> 16);  // sra
                    c.V1 = 1;  // addiu
                    bool firstStep = c.V0 == c.V1;
                    c.V0 = c.A0 & 0x5U;  // andi
                    if (firstStep)
                    {
                        skipWallCheck = true;
                        c.V0 = (uint)(c.A0 & 1);  // andi
                        if (c.V0 != 0)
                        {
                            c.A0 = c.S1;
                            c.A1 = (uint)(c.S0 - 8);  // addiu
                            c.A2 = (uint)(c.SP + 0x38);
                            c.V0 = rdram.ReadU32((c.S7));
                            c.A3 = 0x0U;  // move
                            c.RA = 0x801B77E0U;
                            Dispatcher.Call(c, m, c.V0);
                            // If the y−8 probe has bit 0 clear, +8 and +12 are zeroed, +6 becomes
                            // +6 + 4 + the halfword at SP+40 (24 bytes into the first probe's
                            // buffer), the flag bit is cleared and V0 = 1.
                            c.V0 = rdram.ReadU32((c.SP + 0x38));
                            c.V0 = (uint)(c.V0 & 1);  // andi
                            if (c.V0 == 0)
                            {
                                c.A1 = 0x80070000U; // 2147942400
                                c.A1 = (uint)rdram.ReadU32((c.A1 - 15432));
                                c.A2 = rdram.ReadU16((c.SP + 40));
                                c.A0 = rdram.ReadU16((c.A1 + 6));
                                c.V1 = rdram.ReadU32((c.A1 + 52));
                                c.V0 = 1;  // addiu
                                rdram.WriteU32((c.A1 + 8), (uint)0x0U);
                                rdram.WriteU32((c.A1 + 12), (uint)0x0U);
                                c.A0 = (uint)(c.A0 + 4);  // addiu
                                c.A0 = (uint)(c.A0 + c.A2);  // addu
                                c.V1 = (uint)(c.V1 & c.S6);  // and
                                rdram.WriteU16((c.A1 + 6), (ushort)c.A0);
                                rdram.WriteU32((c.A1 + 52), c.V1);
                                landed = true;
                                break;
                            }
                        }
                        // Otherwise step 1 ends here without the general test.
                        c.V0 = c.S3 + 1;
                    }
                }
                else
                {
                    c.V0 = c.A0 & 0x5U;  // andi
                }
                if (!skipWallCheck)
                {
                    // A zero mask-5 result, or step 1, just moves on to the next step.
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S3 + 1;
                    }
                    else
                    {
                        c.V0 = c.S3 << 16;  // sll
                        c.V0 = (uint)((int)c.V0 >> 16);  // sra
                        c.V1 = 1;  // addiu
                        if (c.V0 == c.V1)
                        {
                            c.V0 = c.S3 + 1;
                        }
                        else
                        {
                            // Bit 2 set: only the flag bit is cleared and V0 = 4; position and the
                            // +8 and +12 words stay as they are.
                            c.V0 = (uint)(c.A0 & 4);  // andi
                            if (c.V0 != 0)
                            {
                                c.V0 = 0x4U;
                                c.A0 = 0x80070000U; // 2147942400
                                c.A0 = (uint)rdram.ReadU32((c.A0 - 15432));
                                c.V1 = rdram.ReadU32((c.A0 + 52));
                                c.V1 = (uint)(c.V1 & c.S6);  // and
                                rdram.WriteU32((c.A0 + 52), c.V1);
                                landed = true;
                                break;
                            }
                            // Otherwise recheck at the current point's y−8; bit 0 clear there
                            // zeroes +8 and +12, adds the SP+40 halfword to +6 (without the +4
                            // used on step 1), clears the flag bit and returns 1.
                            c.A0 = c.S4 << 16;  // sll
                            c.A0 = (uint)((int)c.A0 >> 16);  // sra
                            c.A1 = c.S5 << 16;  // sll
                            c.A1 = (uint)((int)c.A1 >> 16);  // sra
                            c.A1 = (uint)(c.A1 - 8);  // addiu
                            c.A2 = (uint)(c.SP + 0x38);
                            c.V0 = 0x80040000U; // 2147745792
                            c.V0 = (uint)rdram.ReadU32((c.V0 - 14404));
                            c.A3 = 0x0U;  // move
                            c.RA = 0x801B78A4U;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = (uint)rdram.ReadU32((c.SP + 0x38));  // lw
                            c.V0 = (uint)(c.V0 & 1);  // andi
                            if (c.V0 == 0)
                            {
                                c.A1 = 0x80070000U; // 2147942400
                                c.A1 = (uint)rdram.ReadU32((c.A1 - 15432));
                                c.A2 = rdram.ReadU16((c.SP + 40));
                                c.V1 = rdram.ReadU16((c.A1 + 6));
                                c.A0 = rdram.ReadU32((c.A1 + 52));
                                c.V0 = 1;  // addiu
                                rdram.WriteU32((c.A1 + 8), (uint)0x0U);
                                rdram.WriteU32((c.A1 + 12), (uint)0x0U);
                                c.V1 = (uint)(c.V1 + c.A2);  // addu
                                c.A0 = (uint)(c.A0 & c.S6);  // and
                                rdram.WriteU16((c.A1 + 6), (ushort)c.V1);
                                rdram.WriteU32((c.A1 + 52), c.A0);
                                landed = true;
                                break;
                            }
                            c.V0 = c.S3 + 1;
                        }
                    }
                }
                // The step counter is compared as a signed 16-bit value; the loop ends after step
                // 3, so at most 16 bytes of offsets are read.
                c.S3 = c.V0;
                c.V0 = c.V0 << 16;  // sll
                c.V0 = (uint)((int)c.V0 >> 16);  // sra
                c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);  // slti
            } while (c.V0 != 0);
        }
        // Reached with no hit: V0 = 0 and bit 0x10000000 of +52 is set.
        if (!landed)
        {
            c.V1 = 0x80070000U; // 2147942400
            c.V1 = (uint)rdram.ReadU32((c.V1 - 15432));
            c.V0 = 0x0U;
            c.A0 = rdram.ReadU32((c.V1 + 52));
            c.A1 = 0x10000000U;
            c.A0 = c.A0 | c.A1;
            rdram.WriteU32((c.V1 + 52), c.A0);
        }
        // Restores every saved register, so callers see S0–S7 and RA unchanged.
        c.RA = rdram.ReadU32((c.SP + 0x80));
        c.S7 = rdram.ReadU32((c.SP + 0x7C));
        c.S6 = rdram.ReadU32((c.SP + 0x78));
        c.S5 = rdram.ReadU32((c.SP + 0x74));
        c.S4 = rdram.ReadU32((c.SP + 0x70));
        c.S3 = rdram.ReadU32((c.SP + 0x6C));
        c.S2 = rdram.ReadU32((c.SP + 0x68));
        c.S1 = rdram.ReadU32((c.SP + 0x64));
        c.S0 = rdram.ReadU32((c.SP + 0x60));
        c.SP += 0x88;  // addiu
    }

    /// <summary>
    /// Moves the pointed-to record by adding word +8 into word +0, adds 3 to its +6 halfword, then
    /// probes through the function at 0x80040000-14404 at points built from four 16-bit offsets at
    /// A0. V0 is 0 when the first probe has bit 0 clear; otherwise +6 is shifted by the halfword at
    /// SP+40 and V0 becomes 1, 97, 128 or 255 from two further probes, where 128 and 255 also undo
    /// the move and zero +8.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO3_UnkCollisionFunc2(CpuContext c, IMemory m)
    {
        PSMemory rdram = (PSMemory)m;
        c.SP -= 0x48;
        rdram.WriteU32(c.SP + 0x38, c.S0);
        c.S0 = c.A0;
        c.A2 = (uint)(c.SP + 0x10);
        c.V1 = 0x80070000U; // 2147942400
        c.V1 = (uint)rdram.ReadU32((c.V1 - 15432));
        c.A3 = 0x0U;
        rdram.WriteU32(c.SP + 0x44, c.RA);
        rdram.WriteU32(c.SP + 0x40, c.S2);
        rdram.WriteU32(c.SP + 0x3C, c.S1);
        c.V0 = rdram.ReadU32((c.V1));
        c.A0 = rdram.ReadU32((c.V1 + 8));
        // T0 keeps the raised +6 value; it is written back and also used as the probe's y origin,
        // so the +3 applies to both.
        c.T0 = rdram.ReadU16((c.V1 + 6));
        c.V0 = (uint)(c.V0 + c.A0);
        c.T0 = (uint)(c.T0 + 3);
        rdram.WriteU32((c.V1), c.V0);
        rdram.WriteU16((c.V1 + 6), (ushort)c.T0);
        c.V1 = rdram.ReadU16((c.V1 + 2));
        c.V0 = rdram.ReadU16((c.S0));
        c.S0 += 0x2U;
        // First point: x = +2 field + offset 0 and y = raised +6 + offset 1, both sign-extended
        // for the call; S1 and S2 keep the sums for the later points.
        c.S1 = (uint)(c.V1 + c.V0);
        c.A0 = c.S1 << 16;
        c.V0 = rdram.ReadU16((c.S0));
        c.A0 = (uint)((int)c.A0 >> 16);
        c.T0 = (uint)(c.T0 + c.V0);
        c.A1 = c.T0 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = 0x80040000U; // 2147745792
        c.V0 = (uint)rdram.ReadU32((c.V0 - 14404));
        c.S2 = c.T0;
        c.RA = 0x801B79D0U;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = rdram.ReadU32((c.SP + 0x10));
        c.V0 = (uint)(c.V0 & 1);
        c.S0 += 0x2U;
        // Bit 0 clear: return 0, leaving the +3 on +6 and the moved +0 word in place.
        if (c.V0 == 0)
        {
            c.V0 = 0x0U;
        }
        else
        {
            c.V0 = 0x80070000U; // 2147942400
            c.V0 = (uint)rdram.ReadU32((c.V0 - 15432));
            c.A0 = rdram.ReadU16((c.SP + 40));
            // Bit 0 set: +6 is adjusted by the halfword 24 bytes into the SP+0x10 result buffer.
            c.V1 = rdram.ReadU16((c.V0 + 6));
            c.A1 = rdram.ReadU32((c.V0 + 8));
            c.V1 = (uint)(c.V1 + c.A0);
            rdram.WriteU16((c.V0 + 6), (ushort)c.V1);
            // A zero +8 word skips the side probes and returns 1.
            if (c.A1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                // The third offset is subtracted from x when +8 is negative and added otherwise,
                // so the side point follows the sign of +8. Example: x 100 and offset 6 give 94
                // for negative +8 and 106 for positive.
                if ((int)c.A1 < 0)
                {
                    c.V0 = rdram.ReadU16((c.S0));
                    c.S0 += 0x2U;
                    c.V0 = (uint)(c.S1 - c.V0);
                }
                else
                {
                    c.V0 = rdram.ReadU16((c.S0));
                    c.S0 += 0x2U;
                    c.V0 = (uint)(c.V0 + c.S1);
                }
                c.V0 = c.V0 << 16;
                c.S1 = (uint)((int)c.V0 >> 16);
                c.A0 = c.S1;
                c.A2 = (uint)(c.SP + 0x10);
                c.V0 = rdram.ReadU16((c.S0));
                c.A3 = 0x0U;
                // Side y is S2 + offset 3; the first side probe uses y−7 and, if that has bit 0
                // clear, the second uses y+8.
                c.S0 = (uint)(c.S2 + c.V0);
                c.A1 = (uint)(c.S0 - 7);
                c.S2 = 0x80040000U; // 2147745792
                c.S2 -= 14404;
                c.A1 = c.A1 << 16;
                c.V0 = rdram.ReadU32((c.S2));
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801B7A6CU;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = rdram.ReadU32((c.SP + 0x10));
                c.V0 = (uint)(c.V1 & 1);
                bool pushBack = false;
                if (c.V0 != 0)
                {
                    // Hit at y−7: result & 0x8002 equal to 2 (bit 1 set, bit 15 clear) gives 255
                    // with pushback; any other combination returns 97.
                    c.V1 = (uint)(c.V1 & 32770);
                    c.V0 = 0x2U;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 97;
                    }
                    else
                    {
                        c.V1 = 0x80070000U; // 2147942400
                        c.V1 = (uint)rdram.ReadU32((c.V1 - 15432));
                        c.A0 = rdram.ReadU32((c.V1));
                        c.A1 = rdram.ReadU32((c.V1 + 8));
                        c.V0 = 255;
                        pushBack = true;
                    }
                }
                else
                {
                    c.A0 = c.S1;
                    c.A1 = c.S0 + 8;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.A2 = (uint)(c.SP + 0x10);
                    c.V0 = rdram.ReadU32((c.S2));
                    c.A3 = 0x0U;
                    c.RA = 0x801B7ACCU;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = rdram.ReadU32((c.SP + 0x10));
                    c.V0 = (uint)(c.V1 & 1);
                    // Hit at y+8 returns 1, or 97 when bit 0x8000 is set; bit 0 clear at both side
                    // points gives 128 with pushback.
                    if (c.V0 != 0)
                    {
                        c.V1 = (uint)(c.V1 & 32768);
                        c.V0 = 0x1U;
                        if (c.V1 != 0)
                        {
                            c.V0 = 97;
                        }
                    }
                    else
                    {
                        c.V1 = 0x80070000U; // 2147942400
                        c.V1 = (uint)rdram.ReadU32((c.V1 - 15432));
                        c.A0 = rdram.ReadU32((c.V1));
                        c.A1 = rdram.ReadU32((c.V1 + 8));
                        c.V0 = 128;
                        pushBack = true;
                    }
                }
                // Pushback zeroes +8 and subtracts its old value, read beforehand into A1, from
                // +0, undoing the move made at entry; V1 holds the record pointer, loaded in both
                // branches.
                if (pushBack)
                {
                    rdram.WriteU32((c.V1 + 8), (uint)0x0U);
                    c.A0 = (uint)(c.A0 - c.A1);  // subu
                    rdram.WriteU32((c.V1), c.A0);
                }
            }
        }
        // Restores S0–S2 and RA from the frame before returning.
        c.RA = rdram.ReadU32((c.SP + 0x44));
        c.S2 = rdram.ReadU32((c.SP + 0x40));
        c.S1 = rdram.ReadU32((c.SP + 0x3C));
        c.S0 = rdram.ReadU32((c.SP + 0x38));
        c.SP += 0x48;  // addiu
    }
}
