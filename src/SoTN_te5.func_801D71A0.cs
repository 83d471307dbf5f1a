/*
 * Four routines that act on objects through the register context and memory. func_801D71A0 runs a
 * two-state update: setup claims a chain of 52-byte records, and later calls activate one idle
 * record whenever a countdown runs out, animate every active record until it is idle again, and
 * finish once the chain is all idle. func_801D760C moves a signed word at +12 by 512 per call and
 * flips a direction flag by comparing two halfwords. func_801D76C0 rebuilds four halfword pairs of
 * a record from its position, two global halfwords and a size byte. func_801D774C periodically
 * re-aims an angle with ratan2 on a globally referenced object, then adds doubled rcos and rsin of
 * the steered angle to two 32-bit words.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te5
    {
        /// <summary>
        /// Dispatches on the halfword state at +44 of the object in A0, which stays in S1 for the
        /// whole call. State 0 runs setup, state 1 runs the spawn-and-animate pass, and any other
        /// value returns at once. S0–S3 and RA are saved in a 40-byte frame and restored at l4 on
        /// every exit path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D71A0(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 40u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 32u, c.RA);
            a.WriteU32(c.SP + 28u, c.S3);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V1 = a.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto l4;
                }
                goto l0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2024u;
            c.V0 = a.ReadU16(c.S1 + 90u);
            c.V1 = a.ReadU16(c.S1 + 22u);
            // S3 is halfword +90 divided by four and S2 is halfword +22 plus 4. Both must survive
            // the next two calls, because every record in the chain receives them at +26 and +14.
            // Example: +90 = 400 and +22 = 96 give 100 and 100.
            c.S3 = c.V0 >> 2;
            c.S2 = c.V1 + 4u;
            c.RA = 2149413368u;
            TE5_InitializeEntity(c, m);
            c.A0 = 4u;
            c.V0 = 2147745792u;
            // Calls a routine whose address is loaded from a global word, with 4 in both A0 and
            // A1. Its V0 result becomes the chain index.
            c.V0 = a.ReadU32(c.V0 - 14668u);
            c.A1 = 4u;
            c.RA = 2149413392u;
            Dispatcher.Call(c, m, c.V0);
            // The low 16 bits of the result are sign-extended. 0xFFFF therefore becomes
            // uint.MaxValue (-1) and goes straight to the l3 call, while any other value is used
            // as an index.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto l3;
            }
            // Computes the index times 52 with shifts and adds: 2A + A = 3A, times 4 = 12A, plus A
            // = 13A, times 4 = 52A. Index 3 gives 156 bytes past the base, so consecutive records
            // are 52 bytes apart.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 27292u;
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            // The index is stored at +100 so later state-1 calls can rebuild the same chain head.
            // Bit 0x800000 is set in the word at +52 even when the head address is zero.
            a.WriteU32(c.S1 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0u)
            {
                a.WriteU32(c.S1 + 52u, c.V0);
                goto l4;
            }
            a.WriteU32(c.S1 + 52u, c.V0);
            // Every record gets the same constants: bytes 161/255 at +12/+13, 161/217 at +24/+25,
            // 206/255 at +36/+37 and 206/217 at +48/+49, plus halfword 8 at +50, which the state-1
            // pass treats as idle.
            c.A1 = 161u;
            c.A0 = 206u;
            c.V1 = 217u;
            c.V0 = 255u;
            c.A2 = 8u;
            a.WriteU16(c.S0 + 26u, (ushort)c.S3);
            // Walks the chain through the first word of each record until it reads zero. The +26
            // store happens for the head before the loop and for each successor right after it is
            // fetched, so every record gets both S3 and S2.
            while (true)
            {
                Interrupts.Poll(c, m);
                a.WriteU16(c.S0 + 14u, (ushort)c.S2);
                a.WriteU8(c.S0 + 12u, (byte)c.A1);
                a.WriteU8(c.S0 + 24u, (byte)c.A1);
                a.WriteU8(c.S0 + 36u, (byte)c.A0);
                a.WriteU8(c.S0 + 48u, (byte)c.A0);
                a.WriteU8(c.S0 + 49u, (byte)c.V1);
                a.WriteU8(c.S0 + 25u, (byte)c.V1);
                a.WriteU8(c.S0 + 37u, (byte)c.V0);
                a.WriteU8(c.S0 + 13u, (byte)c.V0);
                a.WriteU16(c.S0 + 50u, (ushort)c.A2);
                c.S0 = a.ReadU32(c.S0);
                if (c.S0 == 0u)
                {
                    goto l4;
                }
                a.WriteU16(c.S0 + 26u, (ushort)c.S3);
            }
        // State 1. Spawning happens only when the signed countdown at +124 is zero and the spawn
        // count at +126 is below 20. The countdown then resets to 4 and the count rises, so
        // activations come every fifth call. The count rises even when no idle record is found.
        l0:
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 124u);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 126u);
                c.V0 = (uint)((int)c.V0 < 20 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = a.ReadU32(c.S1 + 100u);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 + 27292u;
                    c.S0 = c.V1 + c.V0;
                    if (c.S0 == 0u)
                    {
                        c.A0 = 64u;
                    }
                    else
                    {
                        // A1 points at a 16-entry halfword table indexed by the low four bits of
                        // the spawn count. A0 = 64 is the starting value for all twelve bytes at
                        // +4..+6, +16..+18, +28..+30 and +40..+42.
                        c.A0 = 64u;
                        c.A1 = 2149056512u;
                        c.A1 = c.A1 + 9660u;
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V1 = a.ReadU16(c.S0 + 50u);
                            c.V0 = 8u;
                            // Only the first record still marked 8 is activated; the break leaves
                            // the rest of the chain untouched.
                            if (c.V1 == c.V0)
                            {
                                c.V0 = a.ReadU16(c.S1 + 20u);
                                // The halfword at +20 picks the side. Nonzero: center = +2 minus
                                // the table entry, with +32/+8 at center+16 and +44/+20 at
                                // center-16. Zero: center = +2 plus the entry, with those two
                                // pairs swapped. Example: +2 = 100, entry 10, zero flag gives
                                // center 110, +32 = 94, +44 = 126.
                                if (c.V0 != 0u)
                                {
                                    c.V0 = a.ReadU16(c.S1 + 126u);
                                    c.V1 = a.ReadU16(c.S1 + 2u);
                                    c.V0 = c.V0 & 15u;
                                    c.V0 = c.V0 << 1;
                                    c.V0 = c.V0 + c.A1;
                                    c.V0 = a.ReadU16(c.V0);
                                    c.V1 = c.V1 - c.V0;
                                    c.V0 = c.V1 + 16u;
                                    c.V1 = c.V1 - 16u;
                                }
                                else
                                {
                                    c.V0 = a.ReadU16(c.S1 + 126u);
                                    c.V1 = a.ReadU16(c.S1 + 2u);
                                    c.V0 = c.V0 & 15u;
                                    c.V0 = c.V0 << 1;
                                    c.V0 = c.V0 + c.A1;
                                    c.V0 = a.ReadU16(c.V0);
                                    c.V1 = c.V1 + c.V0;
                                    c.V0 = c.V1 - 16u;
                                    c.V1 = c.V1 + 16u;
                                }
                                a.WriteU16(c.S0 + 32u, (ushort)c.V0);
                                a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                                a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                                a.WriteU16(c.S0 + 20u, (ushort)c.V1);
                                c.V0 = a.ReadU16(c.S1 + 6u);
                                a.WriteU8(c.S0 + 28u, (byte)c.A0);
                                a.WriteU8(c.S0 + 4u, (byte)c.A0);
                                a.WriteU8(c.S0 + 29u, (byte)c.A0);
                                a.WriteU8(c.S0 + 5u, (byte)c.A0);
                                a.WriteU8(c.S0 + 30u, (byte)c.A0);
                                a.WriteU8(c.S0 + 6u, (byte)c.A0);
                                a.WriteU8(c.S0 + 40u, (byte)c.A0);
                                a.WriteU8(c.S0 + 16u, (byte)c.A0);
                                a.WriteU8(c.S0 + 41u, (byte)c.A0);
                                a.WriteU8(c.S0 + 17u, (byte)c.A0);
                                a.WriteU8(c.S0 + 42u, (byte)c.A0);
                                a.WriteU8(c.S0 + 18u, (byte)c.A0);
                                // Halfword +6 plus 40 goes to all four halfwords +10, +22, +34 and
                                // +46.
                                c.V0 = c.V0 + 40u;
                                a.WriteU16(c.S0 + 46u, (ushort)c.V0);
                                a.WriteU16(c.S0 + 34u, (ushort)c.V0);
                                a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                                a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S1 + 126u);
                                c.V1 = a.ReadU16(c.S1 + 36u);
                                c.V0 = c.V0 & 15u;
                                c.V0 = c.V0 << 1;
                                c.At = 2149056512u;
                                c.At = c.At + c.V0;
                                // +38 gets halfword +36 plus an entry from a second 16-entry
                                // table, indexed by the same low four bits of the spawn count.
                                c.A0 = a.ReadU16(c.At + 9692u);
                                // Marker 55 removes the record from the idle set. The animate pass
                                // only tests for 8, so any other marker counts as active.
                                c.V0 = 55u;
                                a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                c.V1 = c.V1 + c.A0;
                                a.WriteU16(c.S0 + 38u, (ushort)c.V1);
                                c.RA = 2149413896u;
                                Random_te5(c, m);
                                // The rise speed at +19 becomes 16–19 from the low two bits of
                                // Random_te5's V0, and the age byte at +31 restarts at 0.
                                c.V0 = c.V0 & 3u;
                                c.V0 = c.V0 + 16u;
                                a.WriteU8(c.S0 + 19u, (byte)c.V0);
                                a.WriteU8(c.S0 + 31u, (byte)0);
                                break;
                            }
                            c.S0 = a.ReadU32(c.S0);
                        }
                        while (c.S0 != 0u);
                    }
                    // Runs even when no idle record was found or the chain head is zero.
                    c.V0 = a.ReadU16(c.S1 + 126u);
                    c.V1 = 4u;
                    a.WriteU16(c.S1 + 124u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S1 + 126u, (ushort)c.V0);
                    goto l1;
                }
            }
            // Reached when the countdown is nonzero or the count has reached 20. In the second
            // case a zero countdown is still decremented and stored as 0xFFFF, then keeps falling
            // on later calls.
            c.V0 = a.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 124u, (ushort)c.V0);
        // Animate pass over the same chain. A2 counts records marked 8, and every other record is
        // aged, moved and faded.
        l1:
            c.V0 = a.ReadU32(c.S1 + 100u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 27292u;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                c.A3 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S0 + 50u);
                    if (c.V0 != c.A3)
                    {
                        // The age byte is incremented first, so a record activated in this same
                        // call is handled at age 1. +32/+8 rise by one and +44/+20 fall by one on
                        // every call.
                        c.V0 = a.ReadU8(c.S0 + 31u);
                        c.V1 = a.ReadU16(c.S0 + 32u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU8(c.S0 + 31u, (byte)c.V0);
                        c.V0 = a.ReadU16(c.S0 + 44u);
                        c.A0 = a.ReadU8(c.S0 + 31u);
                        c.V1 = c.V1 + 1u;
                        a.WriteU16(c.S0 + 32u, (ushort)c.V1);
                        a.WriteU16(c.S0 + 8u, (ushort)c.V1);
                        c.V0 = c.V0 - 1u;
                        // Ages 1–8 skip the dimming block and reach the block at the end that adds
                        // 16 to bytes +40..+42 and copies them into all four byte groups. Starting
                        // from 64, eight steps reach 192.
                        c.A0 = (uint)(c.A0 < 9u ? 1 : 0);
                        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        if (c.A0 != 0u)
                        {
                            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                        }
                        else
                        {
                            // From age 9, bytes +16..+18 (copied to +4..+6) drop by 16 per call.
                            // Bytes +40..+42 (copied to +28..+30) drop by 20 only while byte +28,
                            // read before this update, is nonzero. From 192, nine steps give 48
                            // and 12 by age 17; the 8-bit stores wrap.
                            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                            c.V0 = a.ReadU8(c.S0 + 16u);
                            c.A0 = a.ReadU8(c.S0 + 17u);
                            c.V1 = a.ReadU8(c.S0 + 18u);
                            c.A1 = a.ReadU8(c.S0 + 28u);
                            c.V0 = c.V0 - 16u;
                            c.A0 = c.A0 - 16u;
                            c.V1 = c.V1 - 16u;
                            a.WriteU8(c.S0 + 16u, (byte)c.V0);
                            a.WriteU8(c.S0 + 4u, (byte)c.V0);
                            a.WriteU8(c.S0 + 17u, (byte)c.A0);
                            a.WriteU8(c.S0 + 5u, (byte)c.A0);
                            a.WriteU8(c.S0 + 18u, (byte)c.V1);
                            if (c.A1 == 0u)
                            {
                                a.WriteU8(c.S0 + 6u, (byte)c.V1);
                                goto l2;
                            }
                            a.WriteU8(c.S0 + 6u, (byte)c.V1);
                            c.V0 = a.ReadU8(c.S0 + 40u);
                            c.V1 = a.ReadU8(c.S0 + 41u);
                            c.A0 = a.ReadU8(c.S0 + 42u);
                            c.V0 = c.V0 - 20u;
                            c.V1 = c.V1 - 20u;
                            c.A0 = c.A0 - 20u;
                            a.WriteU8(c.S0 + 40u, (byte)c.V0);
                            a.WriteU8(c.S0 + 28u, (byte)c.V0);
                            a.WriteU8(c.S0 + 41u, (byte)c.V1);
                            a.WriteU8(c.S0 + 29u, (byte)c.V1);
                            a.WriteU8(c.S0 + 42u, (byte)c.A0);
                            a.WriteU8(c.S0 + 30u, (byte)c.A0);
                            goto l2;
                        }
                        c.V0 = a.ReadU8(c.S0 + 40u);
                        c.V1 = a.ReadU8(c.S0 + 41u);
                        c.A0 = a.ReadU8(c.S0 + 42u);
                        c.V0 = c.V0 + 16u;
                        c.V1 = c.V1 + 16u;
                        c.A0 = c.A0 + 16u;
                        a.WriteU8(c.S0 + 40u, (byte)c.V0);
                        a.WriteU8(c.S0 + 16u, (byte)c.V0);
                        a.WriteU8(c.S0 + 28u, (byte)c.V0);
                        a.WriteU8(c.S0 + 4u, (byte)c.V0);
                        a.WriteU8(c.S0 + 41u, (byte)c.V1);
                        a.WriteU8(c.S0 + 17u, (byte)c.V1);
                        a.WriteU8(c.S0 + 29u, (byte)c.V1);
                        a.WriteU8(c.S0 + 5u, (byte)c.V1);
                        a.WriteU8(c.S0 + 42u, (byte)c.A0);
                        a.WriteU8(c.S0 + 18u, (byte)c.A0);
                        a.WriteU8(c.S0 + 30u, (byte)c.A0);
                        a.WriteU8(c.S0 + 6u, (byte)c.A0);
                    l2:
                        c.V0 = a.ReadU16(c.S0 + 22u);
                        c.A0 = a.ReadU8(c.S0 + 19u);
                        c.V1 = a.ReadU8(c.S0 + 31u);
                        c.V0 = c.V0 - c.A0;
                        c.V1 = (uint)(c.V1 < 17u ? 1 : 0);
                        a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                        if (c.V1 != 0u)
                        {
                            a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                        }
                        else
                        {
                            a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                            a.WriteU16(c.S0 + 50u, (ushort)c.A3);
                        }
                    }
                    else
                    {
                        c.A2 = c.A2 + 1u;
                    }
                    c.S0 = a.ReadU32(c.S0);
                }
                while (c.S0 != 0u);
            }
            // Only the low 16 bits of the idle count are compared. The object finishes through l3
            // only when exactly four records are idle and the spawn count is at least 20.
            c.V1 = c.A2 & 65535u;
            c.V0 = 4u;
            if (c.V1 != c.V0)
            {
                goto l4;
            }
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 126u);
            c.V0 = (uint)((int)c.V0 < 20 ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto l4;
            }
        l3:
            c.A0 = c.S1;
            c.RA = 2149414380u;
            Dispatcher.Call(c, m, 2149324528u);
        l4:
            c.RA = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
            return;
        }
        
        /// <summary>
        /// Moves the signed word at +12 by 512 per call in the direction set by byte flag +128. It
        /// turns using the signed 16-bit difference D = halfword +142 minus halfword +6. With flag
        /// 0 the word rises while below 16384, and the flag becomes 1 once D &lt; -8 and the word
        /// has reached 16384. With flag 1 it falls while at or above -16383, and the flag becomes 0
        /// once D &gt;= 9 and the word is below -16383.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D760C(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.A1 = c.A0;
            c.V0 = a.ReadU16(c.A1 + 142u);
            c.V1 = a.ReadU16(c.A1 + 6u);
            c.A0 = a.ReadU8(c.A1 + 128u);
            if (c.A0 == 0u)
            {
                c.A2 = c.V0 - c.V1;
            }
            else
            {
                c.A2 = c.V0 - c.V1;
                c.V1 = a.ReadU32(c.A1 + 12u);
                // Example: -16000 is not below -16383, so it is stored as -16512; the next call
                // finds it below and leaves it unchanged.
                c.V0 = (uint)((int)c.V1 < -16383 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = c.A2 << 16;
                }
                else
                {
                    c.V0 = c.A2 << 16;
                    c.V0 = c.V1 - 512u;
                    a.WriteU32(c.A1 + 12u, c.V0);
                    c.V0 = c.A2 << 16;
                }
                // D is taken from the low 16 bits only, so a raw difference of 0xFFF0 counts as
                // -16.
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    goto l0;
                }
                c.V0 = a.ReadU32(c.A1 + 12u);
                c.V0 = (uint)((int)c.V0 < -16383 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    goto l0;
                }
                a.WriteU8(c.A1 + 128u, (byte)0);
                return;
            }
            c.V1 = a.ReadU32(c.A1 + 12u);
            // The cap test uses the value before the add: 16000 becomes 16512 and is then left
            // alone, so the word can pass 16384 by up to 511.
            c.V0 = (uint)((int)c.V1 < 16384 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 + 512u;
            }
            else
            {
                c.V0 = c.V1 + 512u;
                a.WriteU32(c.A1 + 12u, c.V0);
            }
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < -8 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU32(c.A1 + 12u);
                c.V0 = (uint)((int)c.V0 < 16384 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                    return;
                }
                c.V0 = 1u;
                a.WriteU8(c.A1 + 128u, (byte)c.V0);
            }
        l0:
            return;
        }
        
        /// <summary>
        /// Rebuilds four halfword pairs of the record at A0. x = halfword +14 minus a global
        /// halfword, y = halfword +26 minus another, b = byte +48, w = (b &gt;&gt; 4) + 2 and h =
        /// (b &gt;&gt; 2) + 2. +8/+44 get x, +20 gets x + w, +32 gets x - w; +22/+34 get y, +10
        /// gets y - h, +46 gets y + h. With +48 = 206, as the setup loop above writes, w = 14 and h
        /// = 53.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D76C0(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = a.ReadU8(c.A0 + 48u);
            c.A3 = a.ReadU8(c.A0 + 48u);
            c.A1 = a.ReadU8(c.A0 + 48u);
            c.V1 = a.ReadU16(c.A0 + 14u);
            c.T0 = a.ReadU8(c.A0 + 48u);
            c.A2 = 2147942400u;
            c.A2 = a.ReadU16(c.A2 + 11070u);
            c.T1 = 2147942400u;
            c.T1 = a.ReadU16(c.T1 + 11074u);
            c.V0 = c.V0 >> 4;
            c.A3 = c.A3 >> 4;
            c.A1 = c.A1 >> 2;
            c.T0 = c.T0 >> 2;
            // Only 16 bits are stored, so a position below the global offset wraps: 10 minus 20 is
            // stored as 0xFFF6.
            c.V1 = c.V1 - c.A2;
            c.A2 = c.V1;
            c.V0 = c.V0 + 2u;
            c.V0 = c.V1 + c.V0;
            c.A3 = c.A3 + 2u;
            c.V1 = c.V1 - c.A3;
            c.A1 = c.A1 + 2u;
            a.WriteU16(c.A0 + 20u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A0 + 26u);
            c.T0 = c.T0 + 2u;
            a.WriteU16(c.A0 + 8u, (ushort)c.A2);
            a.WriteU16(c.A0 + 44u, (ushort)c.A2);
            a.WriteU16(c.A0 + 32u, (ushort)c.V1);
            c.V0 = c.V0 - c.T1;
            c.A1 = c.V0 - c.A1;
            c.V1 = c.V0;
            c.V0 = c.V0 + c.T0;
            a.WriteU16(c.A0 + 10u, (ushort)c.A1);
            a.WriteU16(c.A0 + 22u, (ushort)c.V1);
            a.WriteU16(c.A0 + 46u, (ushort)c.V0);
            a.WriteU16(c.A0 + 34u, (ushort)c.V1);
            return;
        }
        
        /// <summary>
        /// Works on the object whose address is read from a global word, and reads that word again
        /// after each call. A0 is a signed halfword argument, kept in S0 until the angle is
        /// computed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D774C(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15764u);
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 20u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V0 = a.ReadU16(c.V0 + 134u);
            // The aiming block runs when the low six bits of the counter at +134 are zero, which
            // happens on counts 0, 64, 128 and so on. The counter is incremented afterwards on
            // every call.
            c.V0 = c.V0 & 63u;
            if (c.V0 != 0u)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                c.RA = 2149414780u;
                Random_te5(c, m);
                // The low three bits of Random_te5's V0 select entry i from two 8-entry halfword
                // tables, both read at offset i*2.
                c.V0 = c.V0 & 7u;
                c.A1 = c.V0 << 1;
                c.V1 = 2147942400u;
                c.V1 = a.ReadU32(c.V1 - 15764u);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU16(c.V0 + 11918u);
                c.V1 = a.ReadU16(c.V1 + 142u);
                c.At = 2149056512u;
                c.At = c.At + c.A1;
                c.A0 = a.ReadU16(c.At + 9880u);
                // A0 becomes a global halfword minus the object's halfword +142 minus the first
                // table's entry.
                c.V0 = c.V0 - c.V1;
                c.A0 = c.V0 - c.A0;
                // The sign of the argument's low 16 bits decides whether the second table's entry
                // is added (negative) or subtracted. With entry 12, argument -50 gives -38 and
                // argument 50 gives 38.
                c.V0 = c.S0 << 16;
                if ((int)c.V0 < 0)
                {
                    c.At = 2149056512u;
                    c.At = c.At + c.A1;
                    c.V0 = a.ReadU16(c.At + 9896u);
                    c.V0 = c.V0 + c.S0;
                }
                else
                {
                    c.At = 2149056512u;
                    c.At = c.At + c.A1;
                    c.V0 = a.ReadU16(c.At + 9896u);
                    c.V0 = c.S0 - c.V0;
                }
                // Both operands are sign-extended from 16 bits before ratan2, and its V0 result is
                // stored at +136 as the target.
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = c.V0 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149414900u;
                SoTN_main.ratan2(c, m);
                c.V1 = 2147942400u;
                c.V1 = a.ReadU32(c.V1 - 15764u);
                a.WriteU16(c.V1 + 136u, (ushort)c.V0);
            }
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15764u);
            // TE5_GetNormalizedAngle receives 32 in A0, the current angle +126 in A1 and the
            // target +136 in A2. Its result replaces +126 and is kept sign-extended in S0 for both
            // trig calls.
            c.A0 = 32u;
            c.A1 = a.ReadU16(c.V1 + 126u);
            c.V0 = a.ReadU16(c.V1 + 134u);
            c.A2 = a.ReadU16(c.V1 + 136u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.V1 + 134u, (ushort)c.V0);
            c.RA = 2149414952u;
            TE5_GetNormalizedAngle(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15764u);
            c.A0 = c.S0;
            a.WriteU16(c.V1 + 126u, (ushort)c.V0);
            c.RA = 2149414980u;
            // The rcos result is doubled and added to the word at +0, then the rsin result is
            // doubled and added to the word at +140; both are full 32-bit adds.
            SoTN_main.rcos(c, m);
            c.A1 = 2147942400u;
            c.A1 = a.ReadU32(c.A1 - 15764u);
            c.A0 = c.S0;
            c.V1 = a.ReadU32(c.A1);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.A1, c.V0);
            c.RA = 2149415012u;
            SoTN_main.rsin(c, m);
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15764u);
            c.V1 = a.ReadU32(c.A0 + 140u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.A0 + 140u, c.V0);
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }
        
    }
}
