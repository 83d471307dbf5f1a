/*
 * Runs guest routines against the register file in c and the address space in m. Each routine
 * opens a frame below c.SP, saves the saved registers it will overwrite, works on records in
 * memory through fixed offsets, and restores those registers before returning. Results go back
 * only through registers and memory. Three routines load a base record pointer from the word at
 * 2147942400 − 15432. Two of them walk 24 records spaced 188 bytes apart after that base.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using PS = ZalriVel.Runtime.Memory.PSMemory;

namespace Recompiled
{
    public static partial class SoTN_rare
    {
        /// <summary>
        /// Sets up the entity whose pointer arrives in A0 when the halfword at +44 is zero, and
        /// otherwise passes it to the routine reached through the dispatcher. S0 and RA are kept in
        /// a 24-byte frame at SP+16 and SP+20 across the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityAzaghalSwordHitbox(CpuContext c, IMemory m)
        {
            var ps = (PS)m;
            c.SP = (uint)(c.SP - 24u);
            ps.WriteU32((uint)(c.SP + 16u), (uint)c.S0);
            c.S0 = (uint)c.A0;
            ps.WriteU32((uint)(c.SP + 20u), (uint)c.RA);
            // A zero halfword at +44 selects the setup path, so setup runs only while that field
            // is still zero.
            c.V0 = (uint)ps.ReadU16((uint)(c.S0 + 44u));
            if ((uint)c.V0 == 0u)
            {
                // The argument address is built as a base plus 2020 and passed to
                // InitializeEntity_rare in A0.
                c.A0 = (uint)2149056512u;
                c.A0 = (uint)((uint)c.A0 + 2020u);
                // RA is loaded with the guest return address before each call so the callee sees
                // the value that guest code expects.
                c.RA = (uint)((uint)2149273292u);
                InitializeEntity_rare(c, m);
                // Relies on S0 still holding the entity pointer after InitializeEntity_rare
                // returns. The post-setup fields are halfword +60 set to 1 and bytes +70 and +71
                // both set to 4.
                c.V0 = (uint)1u;
                ps.WriteU16((uint)(c.S0 + 60u), unchecked((ushort)(c.V0)));
                c.V0 = (uint)4u;
                ps.WriteU8((uint)(c.S0 + 71u), unchecked((byte)(c.V0)));
                ps.WriteU8((uint)(c.S0 + 70u), unchecked((byte)(c.V0)));
            }
            else
            {
                c.A0 = (uint)c.S0;
                c.RA = (uint)((uint)2149273324u);
                Dispatcher.Call(c, m, 2149228376u);
            }
            c.RA = (uint)ps.ReadU32((uint)(c.SP + 20u));
            c.S0 = (uint)ps.ReadU32((uint)(c.SP + 16u));
            c.SP = (uint)(c.SP + 24u);
            return;
        }

        /// <summary>
        /// Updates a chain of 24 records spaced 188 bytes apart after the base record. It also
        /// fills vertex, colour and word fields in a linked list of primitives that starts at the
        /// pointer in base+168. The 56-byte frame holds S0 to S7, FP and RA.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801B4F00(CpuContext c, IMemory m)
        {
            var ps = (PS)m;
            c.SP = (uint)(c.SP - 56u);
            ps.WriteU32((uint)(c.SP + 32u), (uint)c.S4);
            c.S4 = (uint)2147942400u;
            c.S4 = (uint)ps.ReadU32((uint)(c.S4 - 15432u));
            ps.WriteU32((uint)(c.SP + 40u), (uint)c.S6);
            // S6 counts down from 23. The loop exits once the decremented value is negative as a
            // signed 16-bit number, so the body runs 24 times.
            c.S6 = (uint)0x17u;
            ps.WriteU32((uint)(c.SP + 44u), (uint)c.S7);
            c.S7 = (uint)((uint)(2149056512u + 7012u));
            ps.WriteU32((uint)(c.SP + 52u), (uint)c.RA);
            ps.WriteU32((uint)(c.SP + 48u), (uint)c.FP);
            ps.WriteU32((uint)(c.SP + 36u), (uint)c.S5);
            ps.WriteU32((uint)(c.SP + 28u), (uint)c.S3);
            ps.WriteU32((uint)(c.SP + 24u), (uint)c.S2);
            ps.WriteU32((uint)(c.SP + 20u), (uint)c.S1);
            ps.WriteU32((uint)(c.SP + 16u), (uint)c.S0);
            // S5 and S1 are per-record cursors that are both advanced by 188 each pass. S2 follows
            // the primitive list through the link word at +0. FP is the halfword at base+4534 with
            // its top bit cleared, for example 0x8123 becomes 0x0123.
            c.S5 = (uint)c.S4;
            c.S1 = (uint)((uint)c.S4 + 72u);
            c.V0 = (uint)ps.ReadU16((uint)(c.S4 + 4534u));
            c.S2 = (uint)ps.ReadU32((uint)(c.S4 + 168u));
            c.FP = (uint)((uint)c.V0 & 0x7fffu);

            while (true)
            {
                Interrupts.Poll(c, m);
                // S3 receives the scaled sine of the byte at S1+56, with the signed halfword at
                // S1+248 as the second argument.
                c.S0 = (uint)(short)ps.ReadU16((uint)(c.S1 + 248u));
                c.A0 = (uint)ps.ReadU8((uint)(c.S1 + 56u));
                c.A1 = (uint)c.S0;
                c.RA = (uint)((uint)2149273444u);
                GetSineScaled_rare(c, m);
                // Computes (256 − h) × word(base+136), where h is the halfword just read. The
                // multiply by 0x66666667 followed by HI >> 18, minus the product's sign, is a
                // signed division by 655360 that truncates toward zero. For example, a product of
                // 1966080 gives 3, and −1966080 gives −3.
                c.V1 = (uint)0x100u;
                c.A0 = (uint)ps.ReadU32((uint)(c.S4 + 136u));
                c.V1 = (uint)((uint)c.V1 - (uint)c.S0);
                var lomul0_0 = unchecked((long)((int)c.V1) * (long)((int)c.A0));
                c.LO = unchecked((uint)lomul0_0);
                c.HI = unchecked((uint)(lomul0_0 >> 32));
                c.A0 = (uint)c.LO;
                c.V1 = (uint)((uint)((uint)26214u << 16));
                c.V1 = (uint)((uint)c.V1 | 26215u);
                var div0_0 = unchecked((long)((int)c.A0) * (long)((int)c.V1));
                c.LO = unchecked((uint)div0_0);
                c.HI = unchecked((uint)(div0_0 >> 32));
                c.S3 = (uint)c.V0;
                c.A0 = (uint)((uint)((int)c.A0 >> 31));
                c.V1 = (uint)c.HI;
                c.V1 = (uint)((uint)((int)c.V1 >> 18));
                c.A0 = (uint)((uint)c.V1 - (uint)c.A0);
                c.V1 = (uint)ps.ReadU16((uint)(c.S4 + 20u));
                // When the halfword at base+20 is zero the quotient is negated. The result is then
                // sign-extended from 16 bits before it is used as the scale.
                if ((uint)c.V1 != 0u)
                {
                    c.S0 = (uint)c.A0;
                }
                else
                {
                    c.S0 = (uint)c.A0;
                    c.S0 = (uint)((uint)0u - (uint)c.A0);
                }
                c.S0 = (uint)((uint)((uint)c.S0 << 16));
                c.S0 = (uint)((uint)((int)c.S0 >> 16));
                c.A1 = (uint)c.S0;
                // The same angle byte at S1+59 is used twice, once offset by 64 and once plain.
                // The two results are kept in S0 and V0 as the horizontal and vertical offsets.
                c.A0 = (uint)ps.ReadU8((uint)(c.S1 + 59u));
                c.S5 = (uint)((uint)c.S5 + 188u);
                c.A0 = (uint)((uint)c.A0 + 64u);
                c.RA = (uint)((uint)2149273544u);
                GetSineScaled_rare(c, m);
                c.A1 = (uint)c.S0;
                c.A0 = (uint)ps.ReadU8((uint)(c.S1 + 59u));
                c.S0 = (uint)c.V0;
                c.RA = (uint)((uint)2149273560u);
                GetSineScaled_rare(c, m);
                c.V1 = (uint)ps.ReadU32((uint)(c.S1 + 72u));
                c.A0 = (uint)ps.ReadU32((uint)(c.S1 + 68u));
                c.V1 = (uint)((uint)c.S3 + (uint)c.V1);
                c.V1 = (uint)((uint)c.V1 + (uint)c.V0);
                c.A0 = (uint)((uint)c.S0 + (uint)c.A0);
                ps.WriteU32((uint)(c.S1 + 260u), unchecked((uint)(c.V1)));
                ps.WriteU32((uint)(c.S1 + 256u), unchecked((uint)(c.A0)));
                c.S1 = (uint)((uint)c.S1 + 188u);
                c.V0 = (uint)((uint)c.S3 + (uint)c.V0);
                // Adding the sign bit before the arithmetic shift halves toward zero, so −3
                // becomes −1. The halved offsets are subtracted from the new position, and the
                // resulting midpoints go to words +0 and +4 of the record at S5.
                c.V1 = (uint)((uint)c.V0 >> 31);
                c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
                c.V1 = (uint)ps.ReadU32((uint)(c.S1 + 72u));
                c.V0 = (uint)((uint)((int)c.V0 >> 1));
                c.V1 = (uint)((uint)c.V1 - (uint)c.V0);
                c.V0 = (uint)((uint)c.S0 >> 31);
                c.S0 = (uint)((uint)c.S0 + (uint)c.V0);
                c.V0 = (uint)ps.ReadU32((uint)(c.S1 + 68u));
                c.S0 = (uint)((uint)((int)c.S0 >> 1));
                ps.WriteU32((uint)(c.S1 - 68u), unchecked((uint)(c.V1)));
                c.V0 = (uint)((uint)c.V0 - (uint)c.S0);
                ps.WriteU32((uint)(c.S5 + 0u), unchecked((uint)(c.V0)));
                c.V0 = (uint)((uint)((uint)c.S6 << 16));
                c.V1 = (uint)((uint)((int)c.V0 >> 16));
                // Every pass except the last, where the counter is 0, builds a primitive. The last
                // pass only adjusts the record's own fields.
                if ((uint)c.V1 != 0u)
                {
                    c.V0 = (uint)2147745792u;
                    c.V0 = (uint)ps.ReadU32((uint)(c.V0 - 14140u));
                    // Bit 0 of the counter XOR the word at 2147745792 − 14140 selects alternate
                    // records. Those records copy the halfword at +1732 of the pointed-to block;
                    // the others clear S1−12.
                    c.V0 = (uint)((uint)c.V1 ^ (uint)c.V0);
                    c.V0 = (uint)((uint)c.V0 & 1u);
                    if ((uint)c.V0 != 0u)
                    {
                        c.V0 = (uint)2147745792u;
                        c.V0 = (uint)ps.ReadU32((uint)(c.V0 - 14328u));
                        c.V0 = (uint)ps.ReadU16((uint)(c.V0 + 1732u));
                        ps.WriteU16((uint)(c.S1 - 12u), unchecked((ushort)(c.V0)));
                    }
                    else
                    {
                        ps.WriteU16((uint)(c.S1 - 12u), unchecked((ushort)(0u)));
                    }
                    // The two halfword differences are truncated to signed 16 bits before the
                    // dispatched call. Only the low byte of its result is used as an angle.
                    c.A0 = (uint)ps.ReadU16((uint)(c.S1 + 70u));
                    c.V0 = (uint)ps.ReadU16((uint)(c.S1 - 118u));
                    c.A1 = (uint)ps.ReadU16((uint)(c.S1 + 74u));
                    c.A0 = (uint)((uint)c.A0 - (uint)c.V0);
                    c.A0 = (uint)((uint)((uint)c.A0 << 16));
                    c.V0 = (uint)ps.ReadU16((uint)(c.S1 - 114u));
                    c.A0 = (uint)((uint)((int)c.A0 >> 16));
                    c.A1 = (uint)((uint)c.A1 - (uint)c.V0);
                    c.A1 = (uint)((uint)((uint)c.A1 << 16));
                    c.A1 = (uint)((uint)((int)c.A1 >> 16));
                    c.RA = (uint)((uint)2149273760u);
                    Dispatcher.Call(c, m, 2149230812u);
                    c.S0 = (uint)((uint)c.V0 & 0xffu);
                    // The angle ±32 with scale 181 gives two perpendicular-ish offsets. The four
                    // corners are X±S0 or X±V0 and Y±V0 or Y±S0, each taking the high 16 bits of a
                    // 16.16 value.
                    c.A0 = (uint)((uint)c.S0 + 32u);
                    c.A1 = (uint)((uint)181u);
                    c.RA = (uint)((uint)2149273776u);
                    GetSineScaled_rare(c, m);
                    c.A0 = (uint)((uint)c.S0 - 32u);
                    c.A1 = (uint)((uint)181u);
                    c.S0 = (uint)c.V0;
                    c.RA = (uint)((uint)2149273792u);
                    GetSineScaled_rare(c, m);
                    c.A0 = (uint)ps.ReadU32((uint)(c.S5 + 0u));
                    c.V1 = (uint)((uint)c.A0 + (uint)c.S0);
                    c.V1 = (uint)((uint)((int)c.V1 >> 16));
                    ps.WriteU16((uint)(c.S2 + 8u), unchecked((ushort)(c.V1)));
                    c.V1 = (uint)((uint)c.A0 - (uint)c.V0);
                    c.V1 = (uint)((uint)((int)c.V1 >> 16));
                    ps.WriteU16((uint)(c.S2 + 20u), unchecked((ushort)(c.V1)));
                    c.V1 = (uint)((uint)c.A0 + (uint)c.V0);
                    c.V1 = (uint)((uint)((int)c.V1 >> 16));
                    ps.WriteU16((uint)(c.S2 + 32u), unchecked((ushort)(c.V1)));
                    c.V1 = (uint)((uint)c.A0 - (uint)c.S0);
                    c.V1 = (uint)((uint)((int)c.V1 >> 16));
                    ps.WriteU16((uint)(c.S2 + 44u), unchecked((ushort)(c.V1)));
                    c.A0 = (uint)ps.ReadU32((uint)(c.S1 - 68u));
                    c.V1 = (uint)6u;
                    ps.WriteU16((uint)(c.S2 + 14u), unchecked((ushort)(c.FP)));
                    ps.WriteU16((uint)(c.S2 + 50u), unchecked((ushort)(c.V1)));
                    c.V1 = (uint)((uint)c.A0 + (uint)c.V0);
                    c.V1 = (uint)((uint)((int)c.V1 >> 16));
                    ps.WriteU16((uint)(c.S2 + 10u), unchecked((ushort)(c.V1)));
                    c.V1 = (uint)((uint)c.A0 + (uint)c.S0);
                    c.V1 = (uint)((uint)((int)c.V1 >> 16));
                    c.S0 = (uint)((uint)c.A0 - (uint)c.S0);
                    c.S0 = (uint)((uint)((int)c.S0 >> 16));
                    c.V0 = (uint)((uint)c.A0 - (uint)c.V0);
                    c.V0 = (uint)((uint)((int)c.V0 >> 16));
                    ps.WriteU16((uint)(c.S2 + 22u), unchecked((ushort)(c.V1)));
                    ps.WriteU16((uint)(c.S2 + 34u), unchecked((ushort)(c.S0)));
                    ps.WriteU16((uint)(c.S2 + 46u), unchecked((ushort)(c.V0)));
                    // The byte is 0..255, so (b + 8) >> 3 & 0x1e is an even byte offset from 0 to
                    // 30 into the halfword table. For example, 100 gives 108 >> 3 = 13, and 13 &
                    // 0x1e = 12, which is the seventh entry. That entry is added to the halfword
                    // at base+36.
                    c.V1 = (uint)ps.ReadU8((uint)(c.S1 + 56u));
                    c.V0 = (uint)((uint)c.V1 + 8u);
                    if ((int)c.V0 >= 0)
                    {
                        c.V0 = (uint)((uint)((int)c.V0 >> 3));
                    }
                    else
                    {
                        c.V0 = (uint)((uint)((int)c.V0 >> 3));
                        c.V0 = (uint)((uint)c.V1 + 23u);
                        c.V0 = (uint)((uint)((int)c.V0 >> 3));
                    }
                    c.V0 = (uint)((uint)c.V0 & 0x1eu);
                    c.V0 = (uint)((uint)c.V0 + (uint)c.S7);
                    c.V1 = (uint)ps.ReadU16((uint)(c.S4 + 36u));
                    c.V0 = (uint)ps.ReadU16((uint)(c.V0 + 0u));
                    c.V1 = (uint)((uint)c.V1 + (uint)c.V0);
                    ps.WriteU16((uint)(c.S2 + 38u), unchecked((ushort)(c.V1)));
                    // S2 moves to the next primitive only when one was filled, so each of the 23
                    // non-final passes consumes one list node.
                    c.S2 = (uint)ps.ReadU32((uint)(c.S2 + 0u));
                    c.V0 = (uint)((uint)c.S6 - 1u);
                }
                else
                {
                    // On the last pass the halfword at S1−70 moves by 8. It increases when the
                    // halfword at base+20 is nonzero and decreases otherwise.
                    c.V0 = (uint)ps.ReadU16((uint)(c.S4 + 20u));
                    if ((uint)c.V0 != 0u)
                    {
                        c.V0 = (uint)ps.ReadU16((uint)(c.S1 - 70u));
                        c.V0 = (uint)((uint)c.V0 + 8u);
                    }
                    else
                    {
                        c.V0 = (uint)ps.ReadU16((uint)(c.S1 - 70u));
                        c.V0 = (uint)((uint)c.V0 - 8u);
                    }
                    ps.WriteU16((uint)(c.S1 - 70u), unchecked((ushort)(c.V0)));
                    c.V0 = (uint)ps.ReadU16((uint)(c.S1 - 52u));
                    c.V1 = (uint)ps.ReadU8((uint)(c.S1 + 58u));
                    // The byte b at S1+58 gives b + 64 when the halfword at S1−52 is zero, and
                    // otherwise ~b + 65, which equals 64 − b. Either value is masked to 8 bits and
                    // multiplied by 16. For example, b = 10 gives 1184 in the first case and 864
                    // in the second.
                    if ((uint)c.V0 == 0u)
                    {
                        c.V0 = (uint)(((uint)0u) | c.V1);
                        c.V0 = (uint)((uint)~(uint)c.V0);
                        c.V1 = (uint)((uint)c.V1 + 64u);
                    }
                    else
                    {
                        c.V0 = (uint)(((uint)0u) | c.V1);
                        c.V0 = (uint)((uint)~(uint)c.V0);
                        c.V1 = (uint)((uint)c.V0 + 65u);
                    }
                    c.V0 = (uint)((uint)c.V1 & 0xffu);
                    c.V1 = (uint)ps.ReadU8((uint)(c.S1 + 56u));
                    c.V0 = (uint)((uint)((uint)c.V0 << 4));
                    ps.WriteU16((uint)(c.S1 - 42u), unchecked((ushort)(c.V0)));
                    c.V0 = (uint)((uint)c.V1 + 8u);
                    if ((int)c.V0 >= 0)
                    {
                        c.V0 = (uint)((uint)((int)c.V0 >> 3));
                    }
                    else
                    {
                        c.V0 = (uint)((uint)((int)c.V0 >> 3));
                        c.V0 = (uint)((uint)c.V1 + 23u);
                        c.V0 = (uint)((uint)((int)c.V0 >> 3));
                    }
                    c.V0 = (uint)((uint)c.V0 & 0x1eu);
                    c.V0 = (uint)((uint)c.V0 + (uint)c.S7);
                    c.V1 = (uint)ps.ReadU16((uint)(c.S4 + 36u));
                    c.V0 = (uint)ps.ReadU16((uint)(c.V0 + 0u));
                    c.V1 = (uint)((uint)c.V1 + (uint)c.V0);
                    ps.WriteU16((uint)(c.S1 - 36u), unchecked((ushort)(c.V1)));
                    c.V0 = (uint)((uint)c.S6 - 1u);
                }

                c.S6 = c.V0;
                c.V0 = (uint)((uint)((uint)c.V0 << 16));
                // The halfword at S1−4 is cleared on every pass. The byte at S1+0 is cleared both
                // when the loop continues and after it breaks, so it is cleared on all 24 passes.
                ps.WriteU16((uint)(c.S1 - 4u), unchecked((ushort)(0u)));
                if ((int)c.V0 < 0)
                {
                    break;
                }
                ps.WriteU8((uint)(c.S1 + 0u), unchecked((byte)(0u)));
            }
            ps.WriteU8((uint)(c.S1 + 0u), unchecked((byte)(0u)));

            c.RA = (uint)ps.ReadU32((uint)(c.SP + 52u));
            c.FP = (uint)ps.ReadU32((uint)(c.SP + 48u));
            c.S7 = (uint)ps.ReadU32((uint)(c.SP + 44u));
            c.S6 = (uint)ps.ReadU32((uint)(c.SP + 40u));
            c.S5 = (uint)ps.ReadU32((uint)(c.SP + 36u));
            c.S4 = (uint)ps.ReadU32((uint)(c.SP + 32u));
            c.S3 = (uint)ps.ReadU32((uint)(c.SP + 28u));
            c.S2 = (uint)ps.ReadU32((uint)(c.SP + 24u));
            c.S1 = (uint)ps.ReadU32((uint)(c.SP + 20u));
            c.S0 = (uint)ps.ReadU32((uint)(c.SP + 16u));
            c.SP = (uint)(c.SP + 56u);
        }

        /// <summary>
        /// Eases three fields of the base record and propagates an angle byte down the 24-record
        /// chain. The last record's byte is steered toward a target that cycles through an 8-byte
        /// table. No saved registers are touched, so the 24-byte frame serves only as that table's
        /// storage.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801B5250(CpuContext c, IMemory m)
        {
            var ps = (PS)m;
            c.SP = (uint)(c.SP - 24u);
            c.A2 = (uint)2147942400u;
            c.A2 = (uint)ps.ReadU32((uint)(c.A2 - 15432u));
            c.A1 = (uint)2149187584u;
            c.A1 = (uint)((uint)c.A1 + 21664u);
            c.V0 = (uint)ps.ReadWordLeft((uint)c.V0, (uint)(c.A1 + 0x3u));
            c.V0 = (uint)ps.ReadWordRight((uint)c.V0, (uint)(c.A1 + 0x0u));
            c.V1 = (uint)ps.ReadWordLeft((uint)c.V1, (uint)(c.A1 + 0x7u));
            c.V1 = (uint)ps.ReadWordRight((uint)c.V1, (uint)(c.A1 + 0x4u));
            ps.WriteWordLeft(unchecked((uint)(c.SP + 0x3u)), (uint)(c.V0));
            ps.WriteWordRight(unchecked((uint)(c.SP + 0x0u)), (uint)(c.V0));
            ps.WriteWordLeft(unchecked((uint)(c.SP + 0x7u)), (uint)(c.V1));
            ps.WriteWordRight(unchecked((uint)(c.SP + 0x4u)), (uint)(c.V1));
            // The halfword at base+152 moves 24 toward 768 per call and stays put only when it is
            // exactly 768. For example, 700 becomes 724, and 790 becomes 766.
            c.V1 = (uint)ps.ReadU16((uint)(c.A2 + 152u));
            c.V0 = (uint)((uint)((uint)3u << 8));
            if ((uint)c.V1 == (uint)c.V0)
            {
                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1u : 0u);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1u : 0u);
                if ((uint)c.V0 != 0u)
                {
                    c.V0 = (uint)ps.ReadU16((uint)(c.A2 + 152u));
                    c.V0 = (uint)((uint)c.V0 + 24u);
                }
                else
                {
                    c.V0 = (uint)ps.ReadU16((uint)(c.A2 + 152u));
                    c.V0 = (uint)((uint)c.V0 - 24u);
                }
                ps.WriteU16((uint)(c.A2 + 152u), unchecked((ushort)(c.V0)));
            }
            // The byte at base+128 changes by the byte at base+153, subtracted when the halfword
            // at base+20 is nonzero and added otherwise, wrapping modulo 256.
            c.V0 = (uint)ps.ReadU16((uint)(c.A2 + 20u));
            if ((uint)c.V0 != 0u)
            {
                c.V0 = (uint)ps.ReadU8((uint)(c.A2 + 128u));
                c.V1 = (uint)ps.ReadU8((uint)(c.A2 + 153u));
                c.V0 = (uint)((uint)c.V0 - (uint)c.V1);
            }
            else
            {
                c.V0 = (uint)ps.ReadU8((uint)(c.A2 + 128u));
                c.V1 = (uint)ps.ReadU8((uint)(c.A2 + 153u));
                c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
            }
            ps.WriteU8((uint)(c.A2 + 128u), unchecked((byte)(c.V0)));
            // The word at base+136 grows by 1024 only while it is at most 0x5FFFF in a signed
            // compare. For example, 393000 becomes 394024 and then stops.
            c.V0 = (uint)((uint)((uint)5u << 16));
            c.V1 = (uint)ps.ReadU32((uint)(c.A2 + 136u));
            c.V0 = (uint)((uint)c.V0 | 0xffffu);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1u : 0u);
            if ((uint)c.V0 != 0u)
            {
                c.A3 = (uint)0x17u;
            }
            else
            {
                c.A3 = (uint)0x17u;
                c.V0 = (uint)((uint)c.V1 + 1024u);
                ps.WriteU32((uint)(c.A2 + 136u), unchecked((uint)(c.V0)));
            }
            // A1 starts at base+319, so A1−191 on the first pass is base+128, the byte just
            // updated above.
            c.A1 = (uint)((uint)c.A2 + 131u);
            c.A1 = (uint)((uint)c.A1 + 188u);
            while (true)
            {
                Interrupts.Poll(c, m);
                // The signed halfword at A1+1 grows by 2 only while it is below the one at A1+3,
                // so it can end 1 past that limit.
                c.V0 = (uint)(short)ps.ReadU16((uint)(c.A1 + 1u));
                c.V1 = (uint)(short)ps.ReadU16((uint)(c.A1 + 3u));
                c.A0 = (uint)c.V0;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1u : 0u);
                if ((uint)c.V0 == 0u)
                {
                    c.V0 = (uint)((uint)c.A0 + 2u);
                }
                else
                {
                    c.V0 = (uint)((uint)c.A0 + 2u);
                    ps.WriteU16((uint)(c.A1 + 1u), unchecked((ushort)(c.V0)));
                }
                // Each record's byte at A1−3 is the previous record's byte minus the byte at
                // base+129, because A1−191 is the previous record's A1−3.
                c.V0 = (uint)ps.ReadU8((uint)(c.A1 - 191u));
                c.V1 = (uint)ps.ReadU8((uint)(c.A2 + 129u));
                c.V0 = (uint)((uint)c.V0 - (uint)c.V1);
                ps.WriteU8((uint)(c.A1 - 3u), unchecked((byte)(c.V0)));
                // Every record except the last copies its byte at A1+0 from the next record.
                c.V0 = (uint)((uint)((uint)c.A3 << 16));
                if ((uint)c.V0 != 0u)
                {
                    c.V0 = (uint)ps.ReadU8((uint)(c.A1 + 188u));
                    ps.WriteU8((uint)(c.A1 + 0u), unchecked((byte)(c.V0)));
                }
                else
                {
                    c.A0 = (uint)ps.ReadU8((uint)(c.A1 + 0u));
                    c.V0 = (uint)ps.ReadU8((uint)(c.A2 + 156u));
                    // When the last record reaches the target at base+156, the counter at base+157
                    // is incremented. Its low 3 bits then pick the next target from the local
                    // table.
                    if (c.A0 == c.V0)
                    {
                        c.V1 = (uint)((uint)c.A0 - (uint)c.V0);
                        c.V0 = (uint)ps.ReadU8((uint)(c.A2 + 157u));
                        c.V0 = (uint)((uint)c.V0 + 1u);
                        ps.WriteU8((uint)(c.A2 + 157u), unchecked((byte)(c.V0)));
                        c.V0 = (uint)((uint)c.V0 & 0x7u);
                        c.V0 = (uint)((uint)c.SP + (uint)c.V0);
                        c.V0 = (uint)ps.ReadU8((uint)(c.V0 + 0u));
                        ps.WriteU8((uint)(c.A2 + 156u), unchecked((byte)(c.V0)));
                    }
                    else
                    {
                        // Otherwise the byte moves by one toward the target, with direction taken
                        // from bit 7 of the difference. It steps down only while the A1−3 angle
                        // lies outside 64..191. It steps up only while that angle lies inside
                        // 64..191.
                        c.V1 = (uint)((uint)c.A0 - (uint)c.V0);
                        c.V0 = (uint)((uint)c.V1 & 0x80u);
                        if ((uint)c.V0 == 0u)
                        {
                            c.V0 = (uint)ps.ReadU8((uint)(c.A1 - 3u));
                            c.V0 = (uint)((uint)c.V0 - 64u);
                            c.V0 = (uint)((uint)c.V0 & 0x80u);
                            if ((uint)c.V0 != 0u)
                            {
                                c.V0 = (uint)((uint)c.A0 - 1u);
                                ps.WriteU8((uint)(c.A1 + 0u), unchecked((byte)(c.V0)));
                            }
                        }
                        else
                        {
                            c.V0 = (uint)ps.ReadU8((uint)(c.A1 - 3u));
                            c.V0 = (uint)((uint)c.V0 + 64u);
                            c.V0 = (uint)((uint)c.V0 & 0x80u);
                            if ((uint)c.V0 != 0u)
                            {
                                c.V0 = (uint)((uint)c.A0 + 1u);
                                ps.WriteU8((uint)(c.A1 + 0u), unchecked((byte)(c.V0)));
                            }
                        }
                    }
                }
                c.V0 = (uint)((uint)c.A3 - 1u);
                c.A3 = c.V0;
                c.V0 = (uint)((uint)((uint)c.V0 << 16));
                if ((int)c.V0 < 0)
                {
                    break;
                }
                c.A1 = (uint)((uint)c.A1 + 188u);
            }
            // A1 is advanced once more after the loop. The frame is then released without
            // restoring any registers.
            c.A1 = (uint)((uint)c.A1 + 188u);
            c.SP = (uint)(c.SP + 24u);
            return;
        }

        /// <summary>
        /// Moves the byte at base+4642 one step toward the byte at base+4670 each call and leaves
        /// it unchanged when they are equal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801B5408(CpuContext c, IMemory m)
        {
            var ps = (PS)m;
            c.A1 = (uint)2147942400u;
            c.A1 = (uint)ps.ReadU32((uint)(c.A1 - 15432u));
            c.V1 = (uint)ps.ReadU8((uint)(c.A1 + 4642u));
            c.V0 = (uint)ps.ReadU8((uint)(c.A1 + 4670u));
            c.SP = (uint)(c.SP - 8u);
            if ((uint)c.V1 == (uint)c.V0)
            {
                c.A0 = (uint)((uint)c.V1 - (uint)c.V0);
            }
            else
            {
                c.A0 = (uint)((uint)c.V1 - (uint)c.V0);
                // Bit 7 of the 32-bit difference selects the direction, so the move follows the
                // shorter way around modulo 256. For example, 10 toward 20 becomes 11, 20 toward
                // 10 becomes 19, and 250 toward 5 becomes 251, reaching 5 after wrapping past 255.
                c.V0 = (uint)((uint)c.A0 & 0x80u);
                if ((uint)c.V0 != 0u)
                {
                    c.V0 = (uint)((uint)c.V1 + 1u);
                }
                else
                {
                    c.V0 = (uint)((uint)c.V1 + 1u);
                    c.V0 = (uint)((uint)c.V1 - 1u);
                }
                ps.WriteU8((uint)(c.A1 + 4642u), unchecked((byte)(c.V0)));
            }
            c.SP = (uint)(c.SP + 8u);
            return;
        }
    }
}
