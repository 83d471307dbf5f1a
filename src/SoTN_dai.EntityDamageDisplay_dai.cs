/*
 * Runs three entity routines against an emulated CPU context and memory, where each field is a
 * byte offset from an entity base kept in S0 or from a layout record in A1.
 * EntityDamageDisplay_dai is a state machine keyed on the 16-bit value at entity+44. On its setup
 * pass it splits the low 14 bits of entity+48 into thousands, hundreds, tens and ones bytes, then
 * asks a routine reached through a function pointer for a linked list of 52-byte records and fills
 * one record per shown digit. On later calls it counts a timer down from 64 while resizing and
 * repositioning those records, and calls the routine at 0x801C7EA0 once the count runs out.
 * CreateEntityFromLayout_dai copies a layout record into an entity slot, and the vertical range
 * check decides from the layout's y and top flag bits whether to call it, after a widescreen
 * pre-hook that can skip it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dai
{
    /// <summary>
    /// Takes the entity address in A0 and keeps it in S0 for the whole call. S0, S1, S2 and RA are
    /// saved in a 32-byte stack frame and restored at L13, because S1 and S2 carry values across
    /// the calls below.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDamageDisplay_dai(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 32u;
        memory.WriteU32((uint)(c.SP + 16u), c.S0);
        c.S0 = c.A0;
        memory.WriteU32((uint)(c.SP + 28u), c.RA);
        memory.WriteU32((uint)(c.SP + 24u), c.S2);
        memory.WriteU32((uint)(c.SP + 20u), c.S1);
        // When entity+136 is nonzero, the words at +0 and +4 are reloaded on each call from two
        // globals, with 0x100000 taken off the second (adding 0xFFF00000 wraps to that); a zero
        // value leaves both words as they were.
        c.V0 = memory.ReadU16((uint)(c.S0 + 136u));
        if (c.V0 == 0u)
        {
            c.V1 = 4293918720u; // 0xfff00000
        }
        else
        {
            c.V1 = 4293918720u; // 0xfff00000
            c.V0 = 2147942400u; // 0x80070000
            c.V0 = memory.ReadU32((uint)(c.V0 + 13272u));
            memory.WriteU32((uint)(c.S0 + 0u), c.V0);
            c.V0 = 2147942400u; // 0x80070000
            c.V0 = memory.ReadU32((uint)(c.V0 + 13276u));
            c.V0 = (uint)(c.V0 + c.V1);
            memory.WriteU32((uint)(c.S0 + 4u), c.V0);
        }
        // entity+44 selects the state: 0 runs setup or waits, 1 runs the countdown at L7, and any
        // other value returns at once. V0 is preloaded with 0xFFFF for L7, where adding it to a
        // 16-bit counter subtracts one.
        c.V1 = memory.ReadU16((uint)(c.S0 + 44u));
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = 65535u; // 0xffff
                goto L7;
            }
            c.V0 = 65535u; // 0xffff
            goto L13;
        }
        // In state 0, entity+46 counts calls. When it reads 9, control jumps straight to L8. This
        // happens after setup ran but the record request returned 0, which leaves +44 at 0 while
        // +46 climbs 1, 2, up to 9.
        c.V1 = memory.ReadU16((uint)(c.S0 + 46u));
        c.V0 = 9u;
        if (c.V1 == c.V0)
        {
            goto L8;
        }
        // S1 holds the value at entity+48 for the rest of the call. Its low 14 bits are split into
        // digits, bit 14 (0x4000) and the pair 0xC000 choose record variants, and bits 14-15 later
        // index a table.
        c.S1 = memory.ReadU16((uint)(c.S0 + 48u));
        // Setup runs only while +46 is still 0; otherwise control drops to the +46 increment. S2
        // points at the 16-bit counter at entity+126 on both branches, because the digit code
        // reads and bumps that counter through S2.
        if (c.V1 != 0u)
        {
            c.S2 = (uint)(c.S0 + 126u);
        }
        else
        {
            c.S2 = (uint)(c.S0 + 126u);
            c.A0 = 2149056512u; // 0x80180000
            c.A0 += 2456u; // 0x998
            c.RA = 2149348716u; // 0x801c756c
            // InitializeEntity_dai is called with A0 set to the fixed address 0x80180998 before
            // any digit field is written. RA is given the address that follows the call.
            InitializeEntity_dai(c, m);
            c.V1 = (uint)(c.S1 & 65535u);
            c.V0 = 49152u; // 0xc000
            // A value of exactly 0xC000 has no digits to split, so only +44 is cleared, and +124
            // is bumped once by the increment after this block.
            if (c.V1 == c.V0)
            {
                memory.WriteU16((uint)(c.S0 + 44u), /* v0 */ 0);
            }
            else
            {
                memory.WriteU16((uint)(c.S0 + 44u), /* v0 */ 0);
                // Divides by 1000 through a reciprocal: the high word of 0x10624DD3 times the
                // 14-bit value, shifted right 6, gives value / 1000 for every input up to 16383.
                // For example, 1234 gives 1, and this thousands digit is stored as a byte at +128.
                c.V0 = 274857984u; // 0x10620000
                c.V0 = (uint)(c.V0 | 19923u); // 0x4dd3
                c.A2 = (uint)(c.S1 & 16383u);
                ulong multiRes = (ulong)c.A2 * (ulong)c.V0;
                c.LO = (uint)multiRes;
                c.HI = (uint)(multiRes >> 32);
                c.V0 = c.HI;
                c.A0 = c.V0 >> 6;
                c.A1 = (uint)(c.A0 & 65535u);
                // A nonzero thousands digit bumps both +124 and +126. +126 thereby counts digits
                // from the first nonzero one, and the later tests on +126 let a zero digit count
                // only once a nonzero digit has been seen.
                if (c.A1 == 0u)
                {
                    c.V0 = c.A1 << 5;
                }
                else
                {
                    c.V0 = c.A1 << 5;
                    c.V0 = memory.ReadU16((uint)(c.S0 + 124u));
                    c.V1 = memory.ReadU16((uint)(c.S0 + 126u));
                    c.V0 = (uint)(c.V0 + 1u);
                    c.V1 = (uint)(c.V1 + 1u);
                    memory.WriteU16((uint)(c.S0 + 124u), /* v0 */ (ushort)(c.V0 & 65535));
                    memory.WriteU16((uint)(c.S0 + 126u), /* v1 */ (ushort)(c.V1 & 65535));
                    c.V0 = c.A1 << 5;
                }
                // Builds 1000 * thousands with shifts: ((a<<5)-a)<<2 = 124a, +a = 125a, <<3 =
                // 1000a. T0 becomes the remainder below 1000, so 1234 leaves 234.
                c.V0 = (uint)(c.V0 - c.A1);
                c.V0 = c.V0 << 2;
                c.V0 = (uint)(c.V0 + c.A1);
                c.V0 = c.V0 << 3;
                c.T0 = (uint)(c.A2 - c.V0);
                // The high word of 0x51EB851F times the remainder, shifted right 5, divides it by
                // 100 (234 gives 2). This hundreds digit goes to +129.
                c.V1 = 1374355456u; // 0x51eb0000
                c.V1 = (uint)(c.V1 | 34079u); // 0x851f
                c.V0 = (uint)(c.T0 & 65535u);
                ulong multiRes2 = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)multiRes2;
                c.HI = (uint)(multiRes2 >> 32);
                memory.WriteU8((uint)(c.S0 + 128u), /* a0 */ (byte)(c.A0 & 255));
                c.V0 = c.HI;
                c.A0 = c.V0 >> 5;
                c.V0 = (uint)(c.A0 & 65535u);
                // A zero hundreds digit is counted only when +126 is already nonzero, so 1034
                // counts it but 34 does not.
                if (c.V0 == 0u)
                {
                    c.V0 = memory.ReadU16((uint)(c.S0 + 126u));
                    if (c.V0 == 0u)
                    {
                        c.V1 = (uint)(c.A0 & 65535u);
                        goto L0;
                    }
                    c.V1 = (uint)(c.A0 & 65535u);
                }
                c.V0 = memory.ReadU16((uint)(c.S0 + 124u));
                c.V1 = memory.ReadU16((uint)(c.S0 + 126u));
                c.V0 = (uint)(c.V0 + 1u);
                c.V1 = (uint)(c.V1 + 1u);
                memory.WriteU16((uint)(c.S0 + 124u), /* v0 */ (ushort)(c.V0 & 65535));
                memory.WriteU16((uint)(c.S0 + 126u), /* v1 */ (ushort)(c.V1 & 65535));
                c.V1 = (uint)(c.A0 & 65535u);
                L0:
                c.V0 = c.V1 << 1;
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = c.V0 << 3;
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = c.V0 << 2;
                c.T0 = (uint)(c.T0 - c.V0);
                // The high word of 0xCCCCCCCD times T0, shifted right 3, divides by 10 (34 gives
                // 3). This tens digit is stored at +130 after its count test.
                c.V1 = 3435921408u; // 0xcccc0000
                c.V1 = (uint)(c.V1 | 52429u); // 0xcccd
                c.V0 = (uint)(c.T0 & 65535u);
                ulong multiRes3 = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)multiRes3;
                c.HI = (uint)(multiRes3 >> 32);
                memory.WriteU8((uint)(c.S0 + 129u), /* a0 */ (byte)(c.A0 & 255));
                c.V0 = c.HI;
                c.A0 = c.V0 >> 3;
                c.V0 = (uint)(c.A0 & 65535u);
                // Applies the same zero-digit rule to tens, testing +126 through S2.
                if (c.V0 == 0u)
                {
                    c.V0 = memory.ReadU16((uint)(c.S2));
                    if (c.V0 == 0u)
                    {
                        goto L1;
                    }
                }
                c.V0 = memory.ReadU16((uint)(c.S0 + 124u));
                c.V0 = (uint)(c.V0 + 1u);
                memory.WriteU16((uint)(c.S0 + 124u), /* v0 */ (ushort)(c.V0 & 65535));
                c.V0 = memory.ReadU16((uint)(c.S2));
                c.V0 = (uint)(c.V0 + 1u);
                memory.WriteU16((uint)(c.S2), /* v0 */ (ushort)(c.V0 & 65535));
                L1:
                c.V0 = memory.ReadU16((uint)(c.S0 + 124u));
                c.V1 = (uint)(c.A0 & 65535u);
                memory.WriteU8((uint)(c.S0 + 130u), /* a0 */ (byte)(c.A0 & 255));
                c.V0 = (uint)(c.V0 + 1u);
                memory.WriteU16((uint)(c.S0 + 124u), /* v0 */ (ushort)(c.V0 & 65535));
                // Computes 10 * tens as ((t<<2)+t)<<1. What remains in T0 is the ones digit,
                // stored as a byte at +131.
                c.V0 = c.V1 << 2;
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = c.V0 << 1;
                c.T0 = (uint)(c.T0 - c.V0);
                c.V1 = memory.ReadU16((uint)(c.S2));
                // With bit 14 (0x4000) of the value clear, control goes straight to L2. With bit
                // 14 set, +124 gets one increment more than +126.
                c.V0 = (uint)(c.S1 & 16384u);
                c.V1 = (uint)(c.V1 + 1u);
                memory.WriteU16((uint)(c.S2), /* v1 */ (ushort)(c.V1 & 65535));
                if (c.V0 == 0u)
                {
                    memory.WriteU8((uint)(c.S0 + 131u), /* t0 */ (byte)(c.T0 & 255));
                    goto L2;
                }
                memory.WriteU8((uint)(c.S0 + 131u), /* t0 */ (byte)(c.T0 & 255));
            }
            // Reached for an exact 0xC000 value and for values with bit 14 set. In both cases +124
            // ends one above the digit count held in +126.
            c.V0 = memory.ReadU16((uint)(c.S0 + 124u));
            c.V0 = (uint)(c.V0 + 1u);
            memory.WriteU16((uint)(c.S0 + 124u), /* v0 */ (ushort)(c.V0 & 65535));
        }
        L2:
        c.V0 = 2147745792u; // 0x80040000
        c.V0 = memory.ReadU32((uint)(c.V0 - 14408u));
        c.A1 = memory.ReadU16((uint)(c.S0 + 124u));
        c.A0 = 4u;
        //  Call: jal v0
        c.RA = 2149349108u; // 0x801c76f4
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        // On a zero index nothing else happens in setup: +44 stays 0 and only +46 advances, which
        // starts the nine-call wait that ends at L8.
        if (c.A0 == 0u)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            // Multiplies the index by 52 with shifts (((3i<<2)+i)<<2 = 52i) and adds 0x80086FEC to
            // get the first record's address in A3. For example, index 2 gives 0x80087054.
            c.V0 = c.A0 << 1;
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u; // 0x80080000
            c.V1 = (uint)(c.V1 + 28652u); // 0x6fec
            c.A3 = (uint)(c.V0 + c.V1);
            c.T2 = 0u;
            c.V0 = memory.ReadU32((uint)(c.S0 + 52u));
            c.V1 = 8388608u; // 0x800000
            // The index is kept at +100 so state 1 can rebuild the same list address, and bit
            // 0x800000 is set in the word at +52.
            memory.WriteU32((uint)(c.S0 + 100u), /* a0 */ c.A0);
            c.A0 = 4u;
            c.V0 = (uint)(c.V0 | c.V1);
            memory.WriteU32((uint)(c.S0 + 52u), c.V0);
            // A0 = 4 - digit count is the offset of the first shown digit byte within +128..+131,
            // so a count of 3 starts at +129. T0 = -2 * count is the first x offset, and each
            // placed digit adds 1 to A0 and 4 to T0.
            c.V1 = memory.ReadU16((uint)(c.S2));
            c.V0 = memory.ReadU16((uint)(c.S2));
            c.A0 = (uint)(c.A0 - c.V1);
            c.V0 = c.V0 << 1;
            if (c.A3 == 0u)
            {
                c.T0 = (uint)(0u - c.V0);
            }
            else
            {
                c.T0 = (uint)(0u - c.V0);
                // Sets up the loop. T5 holds the value's top two bits, V1 holds bit 14, T1 and A2
                // are bytes for offsets 13/25 and 37/49, and T3 = 5 and T4 = -16 are 16-bit values
                // for +30 and +18. T2 counts passes, and V0 is T2 as it stood before the current
                // pass.
                c.T5 = (uint)(c.S1 & 49152u);
                c.T1 = 74u;
                c.A2 = 82u;
                c.T3 = 5u;
                c.T4 = 4294967280u; // 0xfffffff0
                c.V1 = (uint)(c.S1 & 16384u);
                c.V0 = (uint)(c.T2 & 65535u);
                // Walks the records as a linked list: the first word of each record is the next
                // record's address, and the loop stops at a zero link. Interrupts.Poll runs once
                // per pass.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // The first pass (T2 was 0) handles a prefix. When both top bits are set it
                    // fills the record with one fixed set, and with only bit 14 set it fills
                    // another. Otherwise it jumps to L6 without advancing A3, so the same record
                    // is reused for the first digit.
                    if (c.V0 != 0u)
                    {
                        c.V0 = 49152u; // 0xc000
                    }
                    else
                    {
                        c.V0 = 49152u; // 0xc000
                        if (c.T5 != c.V0)
                        {
                            c.T2 = (uint)(c.T2 + 1u);
                        }
                        else
                        {
                            c.T2 = (uint)(c.T2 + 1u);
                            c.V0 = 67u;
                            memory.WriteU8((uint)(c.A3 + 36u), /* v0 */ (byte)(c.V0 & 255));
                            memory.WriteU8((uint)(c.A3 + 12u), /* v0 */ (byte)(c.V0 & 255));
                            c.V0 = 89u;
                            memory.WriteU8((uint)(c.A3 + 48u), /* v0 */ (byte)(c.V0 & 255));
                            memory.WriteU8((uint)(c.A3 + 24u), /* v0 */ (byte)(c.V0 & 255));
                            c.V0 = 11u;
                            memory.WriteU8((uint)(c.A3 + 25u), /* t1 */ (byte)(c.T1 & 255));
                            memory.WriteU8((uint)(c.A3 + 13u), /* t1 */ (byte)(c.T1 & 255));
                            memory.WriteU8((uint)(c.A3 + 49u), /* a2 */ (byte)(c.A2 & 255));
                            memory.WriteU8((uint)(c.A3 + 37u), /* a2 */ (byte)(c.A2 & 255));
                            memory.WriteU16((uint)(c.A3 + 28u), /* v0 */ (ushort)(c.V0 & 65535));
                            memory.WriteU16((uint)(c.A3 + 30u), /* t3 */ (ushort)(c.T3 & 65535));
                            memory.WriteU16((uint)(c.A3 + 16u), /* zero */ 0);
                            memory.WriteU16((uint)(c.A3 + 18u), /* t4 */ (ushort)(c.T4 & 65535));
                            goto L5;
                        }
                        if (c.V1 == 0u)
                        {
                            c.V0 = 32u;
                            goto L6;
                        }
                        c.V0 = 32u;
                        memory.WriteU8((uint)(c.A3 + 36u), /* v0 */ (byte)(c.V0 & 255));
                        memory.WriteU8((uint)(c.A3 + 12u), /* v0 */ (byte)(c.V0 & 255));
                        c.V0 = 66u;
                        memory.WriteU8((uint)(c.A3 + 48u), /* v0 */ (byte)(c.V0 & 255));
                        memory.WriteU8((uint)(c.A3 + 24u), /* v0 */ (byte)(c.V0 & 255));
                        c.V0 = 17u;
                        memory.WriteU16((uint)(c.A3 + 28u), /* v0 */ (ushort)(c.V0 & 65535));
                        c.V0 = 4294967272u; // 0xffffffe8
                        memory.WriteU8((uint)(c.A3 + 25u), /* t1 */ (byte)(c.T1 & 255));
                        memory.WriteU8((uint)(c.A3 + 13u), /* t1 */ (byte)(c.T1 & 255));
                        memory.WriteU8((uint)(c.A3 + 49u), /* a2 */ (byte)(c.A2 & 255));
                        memory.WriteU8((uint)(c.A3 + 37u), /* a2 */ (byte)(c.A2 & 255));
                        memory.WriteU16((uint)(c.A3 + 30u), /* t3 */ (ushort)(c.T3 & 65535));
                        memory.WriteU16((uint)(c.A3 + 16u), /* zero */ 0);
                        memory.WriteU16((uint)(c.A3 + 18u), /* v0 */ (ushort)(c.V0 & 65535));
                        goto L5;
                    }
                    // On digit passes the x offset T0 goes to +16 and -16 goes to +18. With bit 14
                    // set the sizes at +28/+30 are 3 and 5, otherwise 23 and 0.
                    memory.WriteU16((uint)(c.A3 + 16u), /* t0 */ (ushort)(c.T0 & 65535));
                    if (c.V1 == 0u)
                    {
                        memory.WriteU16((uint)(c.A3 + 18u), /* t4 */ (ushort)(c.T4 & 65535));
                    }
                    else
                    {
                        memory.WriteU16((uint)(c.A3 + 18u), /* t4 */ (ushort)(c.T4 & 65535));
                        c.V0 = 3u;
                        memory.WriteU16((uint)(c.A3 + 28u), /* v0 */ (ushort)(c.V0 & 65535));
                        memory.WriteU16((uint)(c.A3 + 30u), /* t3 */ (ushort)(c.T3 & 65535));
                        goto L3;
                    }
                    c.V0 = 23u;
                    memory.WriteU16((uint)(c.A3 + 28u), /* v0 */ (ushort)(c.V0 & 65535));
                    memory.WriteU16((uint)(c.A3 + 30u), /* zero */ 0);
                    L3:
                    c.V0 = (uint)(c.A0 & 65535u);
                    c.V0 = (uint)(c.S0 + c.V0);
                    c.V0 = memory.ReadU8((uint)(c.V0 + 128u));
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.V0 << 3;
                    }
                    else
                    {
                        c.V0 = c.V0 << 3;
                        c.A1 = (uint)(c.V0 + 24u);
                        c.V0 = (uint)(c.V0 + 30u);
                        memory.WriteU8((uint)(c.A3 + 36u), /* a1 */ (byte)(c.A1 & 255));
                        memory.WriteU8((uint)(c.A3 + 12u), /* a1 */ (byte)(c.A1 & 255));
                        goto L4;
                    }
                    c.V0 = 104u;
                    memory.WriteU8((uint)(c.A3 + 36u), /* v0 */ (byte)(c.V0 & 255));
                    memory.WriteU8((uint)(c.A3 + 12u), /* v0 */ (byte)(c.V0 & 255));
                    c.V0 = 110u;
                    L4:
                    memory.WriteU8((uint)(c.A3 + 48u), /* v0 */ (byte)(c.V0 & 255));
                    memory.WriteU8((uint)(c.A3 + 24u), /* v0 */ (byte)(c.V0 & 255));
                    c.T0 = (uint)(c.T0 + 4u);
                    c.A0 = (uint)(c.A0 + 1u);
                    c.V0 = 64u;
                    memory.WriteU8((uint)(c.A3 + 25u), /* v0 */ (byte)(c.V0 & 255));
                    memory.WriteU8((uint)(c.A3 + 13u), /* v0 */ (byte)(c.V0 & 255));
                    c.V0 = 73u;
                    memory.WriteU8((uint)(c.A3 + 49u), /* v0 */ (byte)(c.V0 & 255));
                    memory.WriteU8((uint)(c.A3 + 37u), /* v0 */ (byte)(c.V0 & 255));
                    L5:
                    c.V0 = 26u;
                    memory.WriteU16((uint)(c.A3 + 26u), /* v0 */ (ushort)(c.V0 & 65535));
                    c.V0 = 504u;
                    memory.WriteU16((uint)(c.A3 + 38u), /* v0 */ (ushort)(c.V0 & 65535));
                    c.V0 = 8u;
                    memory.WriteU16((uint)(c.A3 + 50u), /* v0 */ (ushort)(c.V0 & 65535));
                    c.A3 = memory.ReadU32((uint)(c.A3));
                    L6:
                    if (c.A3 == 0u)
                    {
                        break;
                    }
                    c.V0 = (uint)(c.T2 & 65535u);
                }
                c.V0 = (uint)(c.T2 & 65535u);
            }
            // After setup that received records, +46 is reset, the countdown at +132 starts at 64,
            // and +44 goes from the 0 set above to 1, so the next call enters L7.
            c.V0 = memory.ReadU16((uint)(c.S0 + 44u));
            c.V1 = 64u;
            memory.WriteU16((uint)(c.S0 + 46u), /* zero */ 0);
            memory.WriteU16((uint)(c.S0 + 132u), /* v1 */ (ushort)(c.V1 & 65535));
            c.V0 = (uint)(c.V0 + 1u);
            memory.WriteU16((uint)(c.S0 + 44u), /* v0 */ (ushort)(c.V0 & 65535));
        }
        // Each state-0 call that does not jump to L8 ends by incrementing +46, so the setup call
        // leaves it at 1.
        c.V0 = memory.ReadU16((uint)(c.S0 + 46u));
        c.V0 = (uint)(c.V0 + 1u);
        memory.WriteU16((uint)(c.S0 + 46u), /* v0 */ (ushort)(c.V0 & 65535));
        goto L13;
        // In state 1 the countdown at +132 drops by one per call (add 0xFFFF, keep 16 bits). When
        // it reaches 0, which is the 64th call after setup, L8 runs instead of the record update.
        L7:
        c.V1 = memory.ReadU16((uint)(c.S0 + 132u));
        c.A0 = (uint)(c.V1 + c.V0);
        c.V0 = (uint)(c.A0 & 65535u);
        memory.WriteU16((uint)(c.S0 + 132u), /* v0 */ (ushort)(c.V0 & 65535));
        c.V0 = (uint)(c.V0 & 65535u);
        if (c.V0 != 0u)
        {
            goto L9;
        }
        // Calls the routine at 0x801C7EA0 with the entity base in A0, then returns.
        // CreateEntityFromLayout_dai calls the same address on a fresh slot.
        L8:
        c.A0 = c.S0;
        c.RA = 2149349648u; // 0x801c7910
        Dispatcher.Call(c, m, 2149356448u);
        goto L13;
        L9:
        c.V1 = memory.ReadU32((uint)(c.S0 + 100u));
        c.V0 = c.V1 << 1;
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = c.V0 << 2;
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u; // 0x80080000
        c.V1 = (uint)(c.V1 + 28652u); // 0x6fec
        c.A3 = (uint)(c.V0 + c.V1);
        // Builds a table index from bits 14-15 of +48, shifted to 0, 2, 4 or 6 and ORed with the
        // low bit of the new countdown, then doubled for 16-bit entries at 0x80180000 + 5196. The
        // result is written to +14 of each record and alternates between two entries as the
        // countdown changes parity. For example, +48 = 0x4005 with countdown 37 gives (2|1)*2 = 6.
        c.V1 = memory.ReadU16((uint)(c.S0 + 48u));
        c.V0 = (uint)(c.A0 & 1u);
        c.V1 = c.V1 >> 13;
        c.V1 = (uint)(c.V1 & 6u);
        c.V0 = (uint)(c.V1 | c.V0);
        c.V0 = c.V0 << 1;
        c.At = 2149056512u; // 0x80180000
        c.At = (uint)(c.At + c.V0);
        c.T0 = memory.ReadU16((uint)(c.At + 5196u));
        // When bits 14-15 are 0 or 0x8000 (V1 of 0 or 4), the list goes to the second loop. When
        // bit 14 is set (V1 of 2 or 6), it goes to the first loop.
        if (c.V1 == 0u)
        {
            c.V0 = 4u;
        }
        else
        {
            c.V0 = 4u;
            if (c.V1 != c.V0)
            {
                if (c.A3 != 0u)
                {
                    c.T1 = 65535u; // 0xffff
                    do
                    {
                        Interrupts.Poll(c, m);
                        // Sizes each record per call. At a countdown of 60 or more, +28 and +30
                        // grow by one; below 56 they shrink by one; from 56 to 59 they hold.
                        // Counting from 64, the sizes therefore grow on 4 calls (63 to 60), hold
                        // on 4, and then shrink.
                        c.V1 = memory.ReadU16((uint)(c.S0 + 132u));
                        c.V0 = (uint)((c.V1 < 60u) ? 1u : 0u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = (uint)((c.V1 < 56u) ? 1u : 0u);
                        }
                        else
                        {
                            c.V0 = (uint)((c.V1 < 56u) ? 1u : 0u);
                            c.V0 = memory.ReadU16((uint)(c.A3 + 28u));
                            c.V1 = memory.ReadU16((uint)(c.A3 + 30u));
                            c.V0 = (uint)(c.V0 + 1u);
                            c.V1 = (uint)(c.V1 + 1u);
                            goto L10;
                        }
                        if (c.V0 != 0u)
                        {
                            goto L11;
                        }
                        c.V0 = memory.ReadU16((uint)(c.A3 + 28u));
                        c.V1 = memory.ReadU16((uint)(c.A3 + 30u));
                        c.V0 = (uint)(c.V0 + c.T1);
                        c.V1 = (uint)(c.V1 + c.T1);
                        L10:
                        memory.WriteU16((uint)(c.A3 + 28u), /* v0 */ (ushort)(c.V0 & 65535));
                        memory.WriteU16((uint)(c.A3 + 30u), /* v1 */ (ushort)(c.V1 & 65535));
                        L11:
                        c.V1 = memory.ReadU16((uint)(c.S0 + 2u));
                        c.A2 = memory.ReadU16((uint)(c.S0 + 6u));
                        c.V0 = memory.ReadU16((uint)(c.A3 + 16u));
                        c.A1 = memory.ReadU16((uint)(c.A3 + 28u));
                        c.A0 = memory.ReadU16((uint)(c.A3 + 28u));
                        c.V1 = (uint)(c.V1 + c.V0);
                        c.A1 = (uint)(c.V1 - c.A1);
                        c.A0 = (uint)(c.A0 + c.V1);
                        c.V0 = memory.ReadU16((uint)(c.A3 + 18u));
                        c.V1 = memory.ReadU16((uint)(c.A3 + 30u));
                        memory.WriteU16((uint)(c.A3 + 14u), /* t0 */ (ushort)(c.T0 & 65535));
                        memory.WriteU16((uint)(c.A3 + 32u), /* a1 */ (ushort)(c.A1 & 65535));
                        memory.WriteU16((uint)(c.A3 + 8u), /* a1 */ (ushort)(c.A1 & 65535));
                        memory.WriteU16((uint)(c.A3 + 44u), /* a0 */ (ushort)(c.A0 & 65535));
                        memory.WriteU16((uint)(c.A3 + 20u), /* a0 */ (ushort)(c.A0 & 65535));
                        c.A2 = (uint)(c.A2 + c.V0);
                        c.V0 = memory.ReadU16((uint)(c.A3 + 30u));
                        c.V1 = (uint)(c.V1 + c.A2);
                        memory.WriteU16((uint)(c.A3 + 46u), /* v1 */ (ushort)(c.V1 & 65535));
                        memory.WriteU16((uint)(c.A3 + 34u), /* v1 */ (ushort)(c.V1 & 65535));
                        c.V0 = (uint)(c.A2 - c.V0);
                        memory.WriteU16((uint)(c.A3 + 22u), /* v0 */ (ushort)(c.V0 & 65535));
                        memory.WriteU16((uint)(c.A3 + 10u), /* v0 */ (ushort)(c.V0 & 65535));
                        // Sets +50 to 19 for the last 5 countdown values (below 6) and to 2 before
                        // that.
                        c.V0 = memory.ReadU16((uint)(c.S0 + 132u));
                        c.V0 = (uint)((c.V0 < 6u) ? 1u : 0u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 19u;
                        }
                        else
                        {
                            c.V0 = 19u;
                            c.V0 = 2u;
                        }
                        memory.WriteU16((uint)(c.A3 + 50u), /* v0 */ (ushort)(c.V0 & 65535));
                        c.A3 = memory.ReadU32((uint)(c.A3));
                    }
                    while (c.A3 != 0u);
                }
                // After the first loop, a nonzero +136 returns directly. Otherwise control falls
                // into L12, as it always does after the second loop.
                c.V0 = memory.ReadU16((uint)(c.S0 + 136u));
                if (c.V0 != 0u)
                {
                    goto L13;
                }
                goto L12;
            }
        }
        // In the second loop, +28 shrinks by one per call down to 3 and +30 grows by one up to 10.
        if (c.A3 != 0u)
        {
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = memory.ReadU16((uint)(c.A3 + 28u));
                c.V0 = (uint)((c.V0 < 4u) ? 1u : 0u);
                if (c.V0 == 0u)
                {
                    c.V0 = memory.ReadU16((uint)(c.A3 + 28u));
                    c.V0 = (uint)(c.V0 - 1u);
                    memory.WriteU16((uint)(c.A3 + 28u), /* v0 */ (ushort)(c.V0 & 65535));
                }
                c.V0 = memory.ReadU16((uint)(c.A3 + 30u));
                c.V0 = (uint)((c.V0 < 10u) ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    c.V0 = memory.ReadU16((uint)(c.A3 + 30u));
                    c.V0 = (uint)(c.V0 + 1u);
                    memory.WriteU16((uint)(c.A3 + 30u), /* v0 */ (ushort)(c.V0 & 65535));
                }
                // The top edge spans centre-x ± width (+8, +20) and the bottom edge spans centre-x
                // ± 3 (+32, +44). Top y is centre-y - (height - 5) and bottom y is top + height.
                // For example, y 100, dy -16 and height 7 give top 82 and bottom 89.
                c.A1 = memory.ReadU16((uint)(c.S0 + 2u));
                c.A0 = memory.ReadU16((uint)(c.S0 + 6u));
                c.V1 = memory.ReadU16((uint)(c.A3 + 18u));
                c.V0 = memory.ReadU16((uint)(c.A3 + 30u));
                c.A2 = memory.ReadU16((uint)(c.A3 + 30u));
                memory.WriteU16((uint)(c.A3 + 14u), /* t0 */ (ushort)(c.T0 & 65535));
                c.A0 = (uint)(c.A0 + c.V1);
                c.V0 = (uint)(c.V0 - 5u);
                c.A0 = (uint)(c.A0 - c.V0);
                c.A2 = (uint)(c.A2 + c.A0);
                c.V0 = memory.ReadU16((uint)(c.A3 + 16u));
                c.V1 = memory.ReadU16((uint)(c.A3 + 28u));
                memory.WriteU16((uint)(c.A3 + 22u), /* a0 */ (ushort)(c.A0 & 65535));
                memory.WriteU16((uint)(c.A3 + 10u), /* a0 */ (ushort)(c.A0 & 65535));
                memory.WriteU16((uint)(c.A3 + 46u), /* a2 */ (ushort)(c.A2 & 65535));
                memory.WriteU16((uint)(c.A3 + 34u), /* a2 */ (ushort)(c.A2 & 65535));
                c.A1 = (uint)(c.A1 + c.V0);
                c.V0 = memory.ReadU16((uint)(c.A3 + 28u));
                c.V1 = (uint)(c.A1 + c.V1);
                memory.WriteU16((uint)(c.A3 + 20u), /* v1 */ (ushort)(c.V1 & 65535));
                c.V0 = (uint)(c.A1 - c.V0);
                memory.WriteU16((uint)(c.A3 + 8u), /* v0 */ (ushort)(c.V0 & 65535));
                c.V0 = (uint)(c.A1 - 3u);
                c.A1 = (uint)(c.A1 + 3u);
                memory.WriteU16((uint)(c.A3 + 32u), /* v0 */ (ushort)(c.V0 & 65535));
                memory.WriteU16((uint)(c.A3 + 44u), /* a1 */ (ushort)(c.A1 & 65535));
                c.V0 = memory.ReadU16((uint)(c.S0 + 132u));
                c.V0 = (uint)((c.V0 < 6u) ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    c.V0 = 19u;
                }
                else
                {
                    c.V0 = 19u;
                    c.V0 = 2u;
                }
                memory.WriteU16((uint)(c.A3 + 50u), /* v0 */ (ushort)(c.V0 & 65535));
                c.A3 = memory.ReadU32((uint)(c.A3));
            }
            while (c.A3 != 0u);
        }
        // L12 takes 0x8000 off the 32-bit word at +4 by adding 0xFFFF8000. It runs after the
        // second loop, and after the first loop only when +136 is 0.
        L12:
        c.V0 = memory.ReadU32((uint)(c.S0 + 4u));
        c.V1 = 4294934528u; // 0xffff8000
        c.V0 = (uint)(c.V0 + c.V1);
        memory.WriteU32((uint)(c.S0 + 4u), c.V0);
        // This is the common exit: it restores RA and S0-S2 from the frame and releases the frame.
        L13:
        c.RA = memory.ReadU32((uint)(c.SP + 28u));
        c.S2 = memory.ReadU32((uint)(c.SP + 24u));
        c.S1 = memory.ReadU32((uint)(c.SP + 20u));
        c.S0 = memory.ReadU32((uint)(c.SP + 16u));
        c.SP += 32u;
    }

    /// <summary>
    /// Fills the entity slot in A0 from the layout record in A1, after passing the slot to the
    /// routine at 0x801C7EA0. S0 and S1 keep both pointers across that call and are restored from
    /// the 32-byte frame at the end.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromLayout_dai(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 32u;
        memory.WriteU32((uint)(c.SP + 16u), c.S0);
        c.S0 = c.A0;
        memory.WriteU32((uint)(c.SP + 20u), c.S1);
        memory.WriteU32((uint)(c.SP + 24u), c.RA);
        c.S1 = c.A1;
        c.RA = 2149350292u; // 0x801c7b94
        Dispatcher.Call(c, m, 2149356448u);
        // Bits 0-9 of layout word [4] go to +38 and select a 4-byte entry of the table at
        // 0x80180000 + 2068, which is copied to +40. For example, [4] = 0x1C05 gives 5 and table
        // offset 20.
        c.V0 = memory.ReadU16((uint)(c.S1 + 4u));
        c.V0 = (uint)(c.V0 & 1023u);
        memory.WriteU16((uint)(c.S0 + 38u), /* v0 */ (ushort)(c.V0 & 65535));
        c.V0 = memory.ReadU16((uint)(c.S0 + 38u));
        c.V0 = c.V0 << 2;
        c.At = 2149056512u; // 0x80180000
        c.At = (uint)(c.At + c.V0);
        c.V0 = memory.ReadU32((uint)(c.At + 2068u));
        memory.WriteU32((uint)(c.S0 + 40u), c.V0);
        // Layout words [0] and [2] have two global 16-bit values subtracted before landing at +2
        // and +6. The second global is the same one the vertical range check centres its window
        // on.
        c.V0 = memory.ReadU16((uint)(c.S1));
        c.V1 = 2147942400u; // 0x80070000
        c.V1 = memory.ReadU16((uint)(c.V1 + 12430u));
        c.V0 = (uint)(c.V0 - c.V1);
        memory.WriteU16((uint)(c.S0 + 2u), /* v0 */ (ushort)(c.V0 & 65535));
        c.V0 = memory.ReadU16((uint)(c.S1 + 2u));
        c.V1 = 2147942400u; // 0x80070000
        c.V1 = memory.ReadU16((uint)(c.V1 + 12434u));
        c.V0 = (uint)(c.V0 - c.V1);
        memory.WriteU16((uint)(c.S0 + 6u), /* v0 */ (ushort)(c.V0 & 65535));
        // Word [8] is copied whole to +48, the high byte of [6] goes to +50, and bits 10-12 of [4]
        // go to +104, so 0x1C05 gives 7.
        c.V0 = memory.ReadU16((uint)(c.S1 + 8u));
        memory.WriteU16((uint)(c.S0 + 48u), /* v0 */ (ushort)(c.V0 & 65535));
        c.V0 = memory.ReadU16((uint)(c.S1 + 6u));
        c.V0 = c.V0 >> 8;
        memory.WriteU16((uint)(c.S0 + 50u), /* v0 */ (ushort)(c.V0 & 65535));
        c.V0 = memory.ReadU16((uint)(c.S1 + 4u));
        c.V0 = c.V0 >> 10;
        c.V0 = (uint)(c.V0 & 7u);
        memory.WriteU16((uint)(c.S0 + 104u), /* v0 */ (ushort)(c.V0 & 65535));
        c.RA = memory.ReadU32((uint)(c.SP + 24u));
        c.S1 = memory.ReadU32((uint)(c.SP + 20u));
        c.S0 = memory.ReadU32((uint)(c.SP + 16u));
        c.SP += 32u;
    }

    /// <summary>
    /// Runs the widescreen pre-hook with the same context. When the hook returns false the original
    /// range check is skipped entirely; otherwise the original runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_dai(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m))
            return;

        CreateEntityWhenInVerticalRange_dai_Impl(c, m);
    }

    /// <summary>
    /// Takes a layout record in A0, moves it to A1, and creates an entity only when the record's
    /// signed 16-bit y at [2] lies inclusively between the global at 0x80070000 + 12434 minus 64
    /// (clamped at 0) and that global plus 288. For example, a global of 40 gives the window 0..328
    /// and a global of 100 gives 36..388.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_dai_Impl(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 24u;
        c.V1 = 2147942400u; // 0x80070000
        c.V1 = memory.ReadU16((uint)(c.V1 + 12434u));
        c.A1 = c.A0;
        memory.WriteU32((uint)(c.SP + 16u), c.RA);
        c.V0 = (uint)(c.V1 - 64u);
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        // Tests the lower bound as a signed 16-bit value, so a result below zero is replaced by 0.
        if ((int)c.V0 >= 0)
        {
            c.A2 = (uint)(c.V1 + 288u);
        }
        else
        {
            c.A2 = (uint)(c.V1 + 288u);
            c.A0 = 0u;
        }
        c.V1 = (uint)(short)memory.ReadU16((uint)(c.A1 + 2u));
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1u : 0u);
        if (c.V0 != 0u)
        {
            c.V0 = c.A2 << 16;
        }
        else
        {
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1u : 0u);
            if (c.V0 == 0u)
            {
                // The top three bits of layout word [4] choose the rule. A value of 0 creates only
                // if the slot's +38 word is 0, 0xA000 creates without that check, and every other
                // value, 0x8000 included, creates nothing.
                c.V0 = memory.ReadU16((uint)(c.A1 + 4u));
                c.V1 = (uint)(c.V0 & 57344u);
                c.V0 = 32768u; // 0x8000
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1u : 0u);
                }
                else
                {
                    c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1u : 0u);
                    if (c.V0 == 0u)
                    {
                        if (c.V1 != 0u)
                        {
                            goto L2;
                        }
                    }
                    else
                    {
                        c.V0 = 40960u; // 0xa000
                        if (c.V1 != c.V0)
                        {
                            goto L2;
                        }
                        goto L0;
                    }
                    // The slot address is 0x800762D8 plus 188 times layout byte [6], built as
                    // ((3n<<4) - n)<<2 = 188n. For example, byte 3 gives 0x8007650C.
                    c.V1 = memory.ReadU8((uint)(c.A1 + 6u));
                    c.V0 = c.V1 << 1;
                    c.V0 = (uint)(c.V0 + c.V1);
                    c.V0 = c.V0 << 4;
                    c.V0 = (uint)(c.V0 - c.V1);
                    c.V0 = c.V0 << 2;
                    c.V1 = 2147942400u; // 0x80070000
                    c.V1 = (uint)(c.V1 + 25304u); // 0x62d8
                    c.A0 = (uint)(c.V0 + c.V1);
                    // +38 is the offset CreateEntityFromLayout_dai fills from the layout, so under
                    // rule 0 a slot whose +38 is nonzero is left alone.
                    c.V0 = memory.ReadU16((uint)(c.A0 + 38u));
                    if (c.V0 != 0u)
                    {
                        goto L2;
                    }
                    goto L1;
                    L0:
                    c.V0 = memory.ReadU8((uint)(c.A1 + 6u));
                    c.A0 = c.V0 << 1;
                    c.A0 = (uint)(c.A0 + c.V0);
                    c.A0 = c.A0 << 4;
                    c.A0 = (uint)(c.A0 - c.V0);
                    c.A0 = c.A0 << 2;
                    c.V0 = 2147942400u; // 0x80070000
                    c.V0 = (uint)(c.V0 + 25304u); // 0x62d8
                    c.A0 = (uint)(c.A0 + c.V0);
                    L1:
                    c.RA = 2149350724u; // 0x801c7d44
                    CreateEntityFromLayout_dai(c, m);
                }
            }
        }
        L2:
        c.RA = memory.ReadU32((uint)(c.SP + 16u));
        c.SP += 24u;
    }

    /// <summary>
    /// Uses the same pre-hook pattern as the vertical check with its own widescreen hook. The
    /// original runs only when that hook returns true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_dai(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m))
            return;

        CreateEntityWhenInHorizontalRange_dai_Impl(c, m);
    }
}
