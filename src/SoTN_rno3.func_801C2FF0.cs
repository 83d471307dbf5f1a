/*
 * Runs two per-call state machines on an entity record whose address arrives in A0 and is held in
 * S0, with the step kept in the halfword at +44. The first method sets up a three-record linked
 * chain and grows a length at +144 toward 128. It spawns and sounds on a countdown at +134, then
 * positions the chain around the entity on every call that reaches L8. The second method grows a
 * size at +28/+26 and adds the magnitude of the word at +8 into +148. Both end through the routine
 * at 2149282504 with the entity in A0: the first when its index call fails or its +146 timer runs
 * out, the second when the +148 total passes a limit built from +144.
 */
namespace Recompiled;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

public static partial class SoTN_rno3
{
    /// <summary>
    /// Builds a 48-byte frame holding S0, S1 and RA, and restores them at L11. The one path that
    /// skips L11 is the dispatcher fallback.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C2FF0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 48u;
        a.WriteU32(c.SP + 32u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 40u, c.RA);
        a.WriteU32(c.SP + 36u, c.S1);
        // Steps 0 to 4 pick a handler from a word table. Step 5 and above skip straight to the
        // chain positioning at L8.
        c.V1 = a.ReadU16(c.S0 + 44u);
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // The table entry lives at the fixed base plus 364 plus step times four, so step 2
            // reads base + 372. Each known entry maps to a label here.
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 364u);
            uint dispatchValue = c.V0;
            if (dispatchValue <= 2149331308u)
            {
                if (dispatchValue == 2149330992u)
                {
                    goto L0;
                }
                if (dispatchValue == 2149331308u)
                {
                    goto L1;
                }
            }
            else
            {
                if (dispatchValue == 2149331372u)
                {
                    goto L2;
                }
                if (dispatchValue == 2149331544u)
                {
                    goto L3;
                }
                if (dispatchValue == 2149331744u)
                {
                    goto L6;
                }
            }
            // An entry matching none of the known labels is handed to the dispatcher, and the
            // method returns without running the L11 epilogue.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            L0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2468u;
            c.RA = 2149331008u;
            RNO3_InitializeEntity(c, m);
            // Calls the function pointer stored at a fixed address with A0 = 4 and A1 = 3, then
            // sign-extends the low halfword of the result. A value of -1 means no index was
            // obtained, so L7 ends the entity.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 2149331032u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A2 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A2 == c.V0)
            {
                c.V0 = c.A2 << 1;
                goto L7;
            }
            // Multiplies the index by 52 with shifts and adds: 2a + a = 3a, shifted left by 2
            // gives 12a, plus a gives 13a, shifted left by 2 gives 52a. For example, index 2 lands
            // 104 bytes past the base.
            c.V0 = c.A2 << 1;
            c.V0 = c.V0 + c.A2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A2;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A0 = c.V0 + c.V1;
            c.A1 = 2149056512u;
            c.A1 = c.A1 + 10160u;
            c.A3 = 0u;
            c.T3 = 18u;
            c.T2 = 534u;
            c.T1 = 64u;
            c.T0 = 95u;
            // Stores the index at +100 and the first record's address at +124. Every later pass
            // through L8 follows the chain from +124. Also sets bit 8388608 in the flags word at
            // +52.
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            a.WriteU32(c.S0 + 100u, c.A2);
            a.WriteU32(c.S0 + 124u, c.A0);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S0 + 52u, c.V0);
            // Fills three records, each found through the link word at offset 0 of the previous
            // one. A1 advances four bytes per record: two offset bytes and two bytes that are each
            // copied into three slots.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                a.WriteU16(c.A0 + 26u, (ushort)c.T3);
                a.WriteU16(c.A0 + 14u, (ushort)c.T2);
                c.V0 = a.ReadU8(c.A1);
                c.A1 = c.A1 + 1u;
                // Subtracting 128 before the byte store recentres the table byte. For example, 200
                // gives 72, and 100 wraps to 228, which is -28 as a signed byte.
                c.V0 = c.V0 - 128u;
                a.WriteU8(c.A0 + 36u, (byte)c.V0);
                a.WriteU8(c.A0 + 12u, (byte)c.V0);
                c.V0 = a.ReadU8(c.A1);
                c.A1 = c.A1 + 1u;
                a.WriteU8(c.A0 + 25u, (byte)c.T1);
                a.WriteU8(c.A0 + 13u, (byte)c.T1);
                a.WriteU8(c.A0 + 49u, (byte)c.T0);
                a.WriteU8(c.A0 + 37u, (byte)c.T0);
                c.V0 = c.V0 - 128u;
                a.WriteU8(c.A0 + 48u, (byte)c.V0);
                a.WriteU8(c.A0 + 24u, (byte)c.V0);
                // The third byte is written to +4, +5 and +6, and the whole word at +4 is then
                // copied to +28. The fourth byte does the same through +16 into +40.
                c.V0 = a.ReadU8(c.A1);
                a.WriteU8(c.A0 + 6u, (byte)c.V0);
                a.WriteU8(c.A0 + 5u, (byte)c.V0);
                a.WriteU8(c.A0 + 4u, (byte)c.V0);
                c.V0 = a.ReadU32(c.A0 + 4u);
                c.A1 = c.A1 + 1u;
                a.WriteU32(c.A0 + 28u, c.V0);
                c.V0 = a.ReadU8(c.A1);
                c.A3 = c.A3 + 1u;
                a.WriteU8(c.A0 + 18u, (byte)c.V0);
                a.WriteU8(c.A0 + 17u, (byte)c.V0);
                a.WriteU8(c.A0 + 16u, (byte)c.V0);
                c.V0 = a.ReadU32(c.A0 + 16u);
                a.WriteU32(c.A0 + 40u, c.V0);
                c.V1 = a.ReadU16(c.S0 + 36u);
                c.V0 = 55u;
                a.WriteU16(c.A0 + 50u, (ushort)c.V0);
                c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
                c.V1 = c.V1 + 2u;
                // Each record's +38 takes the entity's +36 plus 2.
                a.WriteU16(c.A0 + 38u, (ushort)c.V1);
                c.A0 = a.ReadU32(c.A0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A1 = c.A1 + 1u;
            }
            c.A1 = c.A1 + 1u;
            // Starts the countdown at +134 at 96 and the length at +144 at zero.
            c.V0 = 96u;
            a.WriteU16(c.S0 + 134u, (ushort)c.V0);
            a.WriteU16(c.S0 + 144u, (ushort)0);
            L1:
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 144u);
            c.V0 = 16u;
            a.WriteU16(c.S0 + 146u, (ushort)c.V0);
            c.V0 = c.V1;
            c.V1 = (uint)((int)c.V1 < 128 ? 1 : 0);
            if (c.V1 == 0u)
            {
                c.V0 = c.V0 + 16u;
            }
            else
            {
                c.V0 = c.V0 + 16u;
                a.WriteU16(c.S0 + 144u, (ushort)c.V0);
                goto L2;
            }
            c.V0 = 128u;
            a.WriteU16(c.S0 + 144u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V1 = 1u;
            a.WriteU16(c.S0 + 60u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            L2:
            c.V0 = a.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 & 3u;
            if (c.V0 == 0u)
            {
                // Allocates from the range starting at the computed base and ending 6016 bytes
                // further. A zero result means nothing was allocated, and the spawn is skipped.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149331408u;
                RNO3_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0u)
                {
                    c.A0 = 41u;
                }
                else
                {
                    c.A0 = 41u;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 2149331432u;
                    // Passes 41, this entity and the child to the routine. The child then gets
                    // this entity's +36 minus one, and copies of +144 and +20.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149279132u);
                    c.V0 = a.ReadU16(c.S0 + 36u);
                    c.V0 = c.V0 - 1u;
                    a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 144u);
                    a.WriteU16(c.S1 + 144u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 20u);
                    a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                }
            }
            // Plays sound 1566 when the low four bits of the count are clear. While the signed
            // count is below 16, it plays 1569 and advances the step on each such call.
            c.V0 = a.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 & 15u;
            if (c.V0 == 0u)
            {
                c.A0 = 1566u;
                c.RA = 2149331500u;
                RNO3_PlaySfxPositional(c, m);
            }
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 134u);
            c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = 1569u;
                c.RA = 2149331528u;
                RNO3_PlaySfxPositional(c, m);
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
            L3:
            c.RA = 2149331552u;
            // On an odd random value, nudges +144 toward 136: below 136 it rises by one, otherwise
            // it falls by one. For example, 128 becomes 129.
            Random_rno3(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                c.A0 = (uint)(short)a.ReadU16(c.S0 + 144u);
                c.V0 = (uint)((int)c.A0 < 136 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V1 = c.A0;
                }
                else
                {
                    c.V1 = c.A0;
                    c.V0 = c.V1 + 1u;
                    goto L4;
                }
                c.V0 = (uint)((int)c.A0 < 121 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = c.V1 - 1u;
                    goto L5;
                }
                c.V0 = c.V1 - 1u;
                L4:
                a.WriteU16(c.S0 + 144u, (ushort)c.V0);
            }
            L5:
            c.V0 = a.ReadU16(c.S0 + 144u);
            // Sets +71 to 8 and +70 to 16 plus half of +144. The halfword at +16 gets minus half
            // of +144, minus 16. With +144 = 128, +70 holds 80 and +16 holds -80, stored as 65456.
            c.V1 = 8u;
            a.WriteU8(c.S0 + 71u, (byte)c.V1);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            // Adding the sign bit before the arithmetic shift rounds the halving toward zero. For
            // example, -3 gives -1 rather than -2.
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 144u);
            c.V1 = c.V1 + 16u;
            a.WriteU8(c.S0 + 70u, (byte)c.V1);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            // Reads a halfword 150 bytes before this record. If it is not 39, the countdown is
            // forced to 1, so the decrement below reaches zero at once.
            c.V1 = a.ReadU16(c.S0 - 150u);
            c.V0 = c.V0 - 16u;
            a.WriteU16(c.S0 + 16u, (ushort)c.V0);
            c.V0 = 39u;
            if (c.V1 == c.V0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                a.WriteU16(c.S0 + 134u, (ushort)c.V0);
            }
            // Decrements the countdown and tests only its low 16 bits. At zero, +60 is cleared and
            // the step advances.
            c.V0 = a.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                c.A3 = 0u;
                goto L8;
            }
            c.A3 = 0u;
            c.V0 = a.ReadU16(c.S0 + 44u);
            a.WriteU16(c.S0 + 60u, (ushort)0);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L8;
            L6:
            c.V0 = a.ReadU16(c.S0 + 146u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S0 + 146u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                c.A3 = 0u;
                goto L8;
            }
            c.A3 = 0u;
            L7:
            c.A0 = c.S0;
            c.RA = 2149331780u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149282504u);
            goto L11;
        }
        c.A3 = 0u;
        L8:
        c.T1 = 534u;
        c.T0 = 535u;
        c.A2 = (uint)(short)a.ReadU16(c.S0 + 2u);
        c.V1 = (uint)(short)a.ReadU16(c.S0 + 6u);
        c.V0 = 2147745792u;
        // The low bit of a global word selects 534 when set and 535 when clear for each record's
        // +14.
        c.V0 = a.ReadU32(c.V0 - 13928u);
        c.A0 = a.ReadU32(c.S0 + 124u);
        c.A1 = c.V0 & 1u;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Each record gets +22/+10 set to the halfword at +6 minus +146, and +46/+34 set to +6
            // plus +146. The records therefore span twice +146 centred on +6.
            c.V0 = a.ReadU16(c.S0 + 146u);
            c.V0 = c.V1 - c.V0;
            a.WriteU16(c.A0 + 22u, (ushort)c.V0);
            a.WriteU16(c.A0 + 10u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 146u);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.A0 + 46u, (ushort)c.V0);
            if (c.A1 == 0u)
            {
                a.WriteU16(c.A0 + 34u, (ushort)c.V0);
            }
            else
            {
                a.WriteU16(c.A0 + 34u, (ushort)c.V0);
                a.WriteU16(c.A0 + 14u, (ushort)c.T1);
                goto L9;
            }
            a.WriteU16(c.A0 + 14u, (ushort)c.T0);
            L9:
            c.A0 = a.ReadU32(c.A0);
            c.A3 = c.A3 + 1u;
            c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
        } while (c.V0 != 0u);
        // Lays the three records end to end. Each record's +44/+20 equals the previous record's
        // +32/+8, and the direction is chosen by +20. The lengths run 32, then +144, then 32,
        // starting 16 from +2. For example, with +2 = 100, +20 = 0 and +144 = 128, the edges are
        // 116, 84, -44 and -76.
        c.V0 = a.ReadU16(c.S0 + 20u);
        c.A0 = a.ReadU32(c.S0 + 124u);
        if (c.V0 == 0u)
        {
            c.V1 = c.A2;
        }
        else
        {
            c.V1 = c.A2;
            c.V1 = c.V1 - 16u;
            goto L10;
        }
        c.V1 = c.V1 + 16u;
        L10:
        c.V0 = c.V1;
        a.WriteU16(c.A0 + 44u, (ushort)c.V0);
        a.WriteU16(c.A0 + 20u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 20u);
        if (c.V0 != 0u)
        {
            c.V1 = c.V1 + 32u;
        }
        else
        {
            c.V1 = c.V1 - 32u;
        }
        c.V0 = c.V1;
        a.WriteU16(c.A0 + 32u, (ushort)c.V0);
        a.WriteU16(c.A0 + 8u, (ushort)c.V0);
        c.A0 = a.ReadU32(c.A0);
        a.WriteU16(c.A0 + 44u, (ushort)c.V0);
        a.WriteU16(c.A0 + 20u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 20u);
        if (c.V0 != 0u)
        {
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 144u);
            c.V1 = c.V1 + c.V0;
        }
        else
        {
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 144u);
            c.V1 = c.V1 - c.V0;
        }
        c.V0 = c.V1;
        a.WriteU16(c.A0 + 32u, (ushort)c.V0);
        a.WriteU16(c.A0 + 8u, (ushort)c.V0);
        c.A0 = a.ReadU32(c.A0);
        a.WriteU16(c.A0 + 44u, (ushort)c.V0);
        a.WriteU16(c.A0 + 20u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 20u);
        if (c.V0 != 0u)
        {
            c.V1 = c.V1 + 32u;
        }
        else
        {
            c.V1 = c.V1 - 32u;
        }
        c.V0 = c.V1;
        a.WriteU16(c.A0 + 32u, (ushort)c.V0);
        a.WriteU16(c.A0 + 8u, (ushort)c.V0);
        L11:
        c.RA = a.ReadU32(c.SP + 40u);
        c.S1 = a.ReadU32(c.SP + 36u);
        c.S0 = a.ReadU32(c.SP + 32u);
        c.SP = c.SP + 48u;
    }
    
    /// <summary>
    /// Step 0 initializes the entity and falls straight into step 1 in the same call. Step 1 grows
    /// the halfwords +28/+26 by 64 per call and advances once they reach 256. Step 2 keeps adding
    /// the magnitude of the word at +8 into +148 and ends the entity through the routine at
    /// 2149282504 once the total passes (+144 + 32) &lt;&lt; 16. Any other step returns at once.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C34A0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Builds a 24-byte frame holding S0 and RA.
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20u, c.RA);
        c.V1 = a.ReadU16(c.S0 + 44u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto L2;
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    goto L2;
                }
                goto L1;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2468u;
            c.RA = 2149332220u;
            RNO3_InitializeEntity(c, m);
            c.V0 = 36u;
            a.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = 16u;
            a.WriteU16(c.S0 + 28u, (ushort)c.V0);
            a.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = a.ReadU8(c.S0 + 25u);
            c.V1 = a.ReadU16(c.S0 + 20u);
            a.WriteU16(c.S0 + 60u, (ushort)0);
            // Sets the low two bits of byte +25. The word at +8 becomes 524288 when +20 is
            // nonzero, otherwise 4294443008, which is the same magnitude negated as a signed word.
            c.V0 = c.V0 | 3u;
            if (c.V1 == 0u)
            {
                a.WriteU8(c.S0 + 25u, (byte)c.V0);
            }
            else
            {
                a.WriteU8(c.S0 + 25u, (byte)c.V0);
                c.V0 = 524288u;
                goto L0;
            }
            c.V0 = 4294443008u;
            L0:
                a.WriteU32(c.S0 + 8u, c.V0);
        }
        c.RA = 2149332288u;
        func_801B767C(c, m);
        // Takes the absolute value of the signed word at +8 and adds it to +148, so +148 grows
        // whichever sign +8 has.
        c.V1 = a.ReadU32(c.S0 + 8u);
        c.A0 = a.ReadU32(c.S0 + 148u);
        c.V0 = a.ReadU16(c.S0 + 28u);
        if ((int)c.V1 < 0)
        {
            c.V1 = 0u - c.V1;
        }
        c.V1 = c.V1 + c.A0;
        // Grows +28 by 64 and copies it to +26, testing the signed value against 256. Starting
        // from the 16 set at init, the values run 80, 144, 208, 272, so the step advances on the
        // fourth addition.
        c.V0 = c.V0 + 64u;
        a.WriteU32(c.S0 + 148u, c.V1);
        c.V1 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
        a.WriteU16(c.S0 + 28u, (ushort)c.V1);
        if (c.V0 != 0u)
        {
            a.WriteU16(c.S0 + 26u, (ushort)c.V1);
            goto L2;
        }
        else
        {
            a.WriteU16(c.S0 + 26u, (ushort)c.V1);
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L2;
        }
        L1:
            c.RA = 2149332380u;
            func_801B767C(c, m);
            // The limit is +144 plus 32, shifted into the upper halfword; with +144 = 128 it is
            // 10485760. The running total is stored either way. Only a total above the limit makes
            // the subtraction negative and ends the entity.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 144u);
            c.V0 = c.V0 + 32u;
            c.A0 = c.V0 << 16;
            c.V0 = a.ReadU32(c.S0 + 8u);
            c.V1 = a.ReadU32(c.S0 + 148u);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 + c.V1;
            c.A0 = c.A0 - c.V0;
            if ((int)c.A0 >= 0)
            {
                a.WriteU32(c.S0 + 148u, c.V0);
            }
            else
            {
                a.WriteU32(c.S0 + 148u, c.V0);
                c.A0 = c.S0;
                c.RA = 2149332440u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149282504u);
                goto L2;
            }
            c.A0 = (uint)((int)c.A0 >> 16);
        L2:
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
    }
}
