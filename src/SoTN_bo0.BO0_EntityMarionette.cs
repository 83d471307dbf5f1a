/*
 * Runs one per-frame update of an entity whose record pointer arrives in A0, working only through
 * emulated registers and a PSMemory view of memory. The halfword step at +44 selects one labelled
 * block of a state machine through a table of code addresses. Most blocks read and advance a
 * substep at +46, drive BO0_AnimateEntity with a frame-table address, rewrite the words at +8 and
 * +12, and end by calling func_801C0134 with a small constant. Blocks L0 to L36 use the 104-byte
 * frame and the record in S2; they meet at L37, which sets +16, +18, +70 and +71 from the byte at
 * +86 before L39 restores registers. Blocks from L40 on work on the record in S1, finish at L49
 * with a similar update keyed on +86, and release a 32-byte frame at L51.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo0
    {
        /// <summary>
        /// The entity record pointer is passed in A0 and copied to S2, which every block up to L39
        /// indexes. Before each call RA is loaded with a fixed constant, and results of called
        /// routines come back in V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_EntityMarionette(CpuContext c, IMemory i)
        {
            // Every memory access below goes through m, so the IMemory passed in must be a
            // PSMemory; any other implementation makes this cast throw InvalidCastException.
            PSMemory m = (PSMemory)i;
            // Reserves 104 bytes of emulated stack. The callee-saved registers go to SP+72 through
            // SP+100, and SP+16 later serves as the result buffer for the probe calls in the L7
            // block.
            c.SP = c.SP - 104u;
            // S2 must be stored before the next line overwrites it with the entity pointer; with
            // the two lines swapped, the frame would hold the pointer instead of the caller's S2,
            // and L39 would hand back the wrong value.
            m.WriteU32(c.SP + 80u, c.S2);
            c.S2 = c.A0;
            m.WriteU32(c.SP + 100u, c.RA);
            m.WriteU32(c.SP + 96u, c.S6);
            m.WriteU32(c.SP + 92u, c.S5);
            m.WriteU32(c.SP + 88u, c.S4);
            m.WriteU32(c.SP + 84u, c.S3);
            m.WriteU32(c.SP + 76u, c.S1);
            m.WriteU32(c.SP + 72u, c.S0);
            // Bit 0x100 of the flag word at +52 gates a redirect: when it is set and the step at
            // +44 is below 10, +60 is cleared and func_801C0134 is called with A0 = 10 before the
            // step is dispatched.
            c.V0 = m.ReadU32(c.S2 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u)
            {
                c.V0 = m.ReadU16(c.S2 + 44u);
                c.V0 = (uint)((int)c.V0 < 10 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    m.WriteU16(c.S2 + 60u, (ushort)0);
                    // 2149056512 is the base address from which most tables and data pointers in
                    // this method are built by adding an offset; the comments below write it as
                    // base.
                    c.V0 = 2149056512u;
                    // One more than the halfword at base+1702 goes into both +106 and +22, so a
                    // stored 7 writes 8 to both fields.
                    c.V0 = m.ReadU16(c.V0 + 1702u);
                    c.A0 = 10u;
                    c.V0 = c.V0 + 1u;
                    m.WriteU16(c.S2 + 106u, (ushort)c.V0);
                    m.WriteU16(c.S2 + 22u, (ushort)c.V0);
                    c.RA = 2149348452u;
                    // func_801C0134 receives 10 and then func_801C55AC receives 1830; neither
                    // return value is used.
                    func_801C0134(c, i);
                    c.A0 = 1830u;
                    c.RA = 2149348460u;
                    func_801C55AC(c, i);
                }
            }
            // The step is read again instead of reusing the earlier load, so it reflects anything
            // the calls above wrote to +44. Steps 0 to 10 go through the jump table; a step of 11
            // or more skips all step logic and reaches only the common tail at L37.
            c.V1 = m.ReadU16(c.S2 + 44u);
            c.V0 = (uint)((int)c.V1 < 11 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // The table holds one 4-byte code address per step, starting 26508 bytes below
                // 2149253120; step 3, for instance, reads the word 12 bytes past the table start.
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = m.ReadU32(c.At - 26508u);
                // The fetched address is matched against 20 known targets by a binary search of
                // nested range checks, and a table entry equal to any of them ends in a goto to
                // its labelled block.
                uint sw1 = (uint)(c.V0);
                if (sw1 <= 2149351124u)
                {
                    if (sw1 <= 2149349112u)
                    {
                        if (sw1 <= 2149348544u)
                        {
                            if (sw1 == 2149348504u) goto L0;
                            if (sw1 == 2149348544u) goto L1;
                        }
                        else
                        {
                            if (sw1 == 2149348580u) goto L2;
                            if (sw1 == 2149348836u) goto L6;
                            if (sw1 == 2149349112u) goto L7;
                        }
                    }
                    else if (sw1 <= 2149350260u)
                    {
                        if (sw1 == 2149349732u) goto L13;
                        if (sw1 == 2149350260u) goto L16;
                    }
                    else
                    {
                        if (sw1 == 2149350704u) goto L23;
                        if (sw1 == 2149350988u) goto L27;
                        if (sw1 == 2149351124u) goto L30;
                    }
                }
                else if (sw1 <= 2149354492u)
                {
                    if (sw1 <= 2149354088u)
                    {
                        if (sw1 == 2149351972u) goto L37;
                        if (sw1 == 2149354088u) goto L40;
                    }
                    else
                    {
                        if (sw1 == 2149354136u) goto L41;
                        if (sw1 == 2149354172u) goto L42;
                        if (sw1 == 2149354492u) goto L43;
                    }
                }
                else if (sw1 <= 2149354812u)
                {
                    if (sw1 == 2149354732u) goto L44;
                    if (sw1 == 2149354812u) goto L46;
                }
                else
                {
                    if (sw1 == 2149354952u) goto L47;
                    if (sw1 == 2149355640u) goto L48;
                    if (sw1 == 2149355756u) goto L49;
                }
                // Any other fetched address is run through Dispatcher.Call, and the method returns
                // as soon as that call is done.
                Dispatcher.Call(c, i, c.V0);
                return;
                // Step block L0 runs BO0_InitializeEntity with the descriptor at base+1680, sets
                // +86 to 34, and copies bit 0 of +48 into +20. Later blocks test +20 to choose the
                // sign of the value written to +8.
                L0:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1680u;
                c.RA = 2149348520u;
                BO0_InitializeEntity(c, i);
                c.V0 = m.ReadU16(c.S2 + 48u);
                c.V1 = 34u;
                m.WriteU16(c.S2 + 86u, (ushort)c.V1);
                c.V0 = c.V0 & 1u;
                m.WriteU16(c.S2 + 20u, (ushort)c.V0);
                goto L37;
                // Step block L1 sets +86 to 34, calls the routine at 2149316868 with A0 =
                // base+8060, and then calls the routine at 2149316596. A result below 128 carries
                // a true flag to L12, which calls func_801C0134 with 3; a result of 128 or more
                // makes no further call.
                L1:
                c.V0 = 34u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8060u;
                m.WriteU16(c.S2 + 86u, (ushort)c.V0);
                c.RA = 2149348564u;
                Dispatcher.Call(c, i, 2149316868u);
                c.RA = 2149348572u;
                Dispatcher.Call(c, i, 2149316596u);
                c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                goto L12;
                // Step block L2 sets up only on its first frame, while +46 is 0. It calls
                // func_801C55AC with 1706, clears +8 and +12, and picks the frame table at +128
                // from the signed value at +86: 25 selects base+8152, 8 selects base+8112, 34
                // selects base+8192, and any other value keeps the table already in +128.
                L2:
                c.V0 = m.ReadU16(c.S2 + 46u);
                if (c.V0 == 0u)
                {
                    c.A0 = 1706u;
                    c.RA = 2149348604u;
                    func_801C55AC(c, i);
                    // This read is signed, so a value above 32767 at +86 compares as negative,
                    // takes the below-26 path, and can only miss the match with 8.
                    c.V1 = (uint)(short)m.ReadU16(c.S2 + 86u);
                    c.V0 = 25u;
                    m.WriteU32(c.S2 + 8u, 0u);
                    if (c.V1 == c.V0)
                    {
                        m.WriteU32(c.S2 + 12u, 0u);
                    }
                    else
                    {
                        m.WriteU32(c.S2 + 12u, 0u);
                        // Values of 26 or more can only match 34 (L4), and values below 26 can
                        // only match 8 (L3); 25 itself was caught by the test above.
                        c.V0 = (uint)((int)c.V1 < 26 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            c.V0 = 8u;
                        }
                        else
                        {
                            c.V0 = 8u;
                            if (c.V1 != c.V0) goto L5;
                            goto L3;
                        }
                        c.V0 = 34u;
                        if (c.V1 != c.V0) goto L5;
                        goto L4;
                        L3:
                        c.V0 = 2149056512u;
                        c.V0 = c.V0 + 8112u;
                        m.WriteU32(c.S2 + 128u, c.V0);
                        goto L5;
                    }
                    c.V0 = 2149056512u;
                    c.V0 = c.V0 + 8152u;
                    m.WriteU32(c.S2 + 128u, c.V0);
                    goto L5;
                    L4:
                    c.V0 = 2149056512u;
                    c.V0 = c.V0 + 8192u;
                    m.WriteU32(c.S2 + 128u, c.V0);
                    L5:
                    c.V0 = m.ReadU16(c.S2 + 46u);
                    c.V0 = c.V0 + 1u;
                    m.WriteU16(c.S2 + 46u, (ushort)c.V0);
                }
                // BO0_AnimateEntity receives the frame table in A0 and the record in A1. When it
                // returns zero, the low bit of Random_bo0 picks the argument for func_801C0134: an
                // even value gives 8 and an odd value gives 4.
                c.A0 = m.ReadU32(c.S2 + 128u);
                c.A1 = c.S2;
                c.RA = 2149348744u;
                BO0_AnimateEntity(c, i);
                if (c.V0 == 0u)
                {
                    c.RA = 2149348760u;
                    Random_bo0(c, i);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u)
                    {
                        c.A0 = 8u;
                    }
                    else
                    {
                        c.A0 = 8u;
                        c.A0 = 4u;
                    }
                    c.RA = 2149348784u;
                    func_801C0134(c, i);
                }
                // func_801C6F50 receives base+8052, and its result is ignored here. Then 2048 is
                // added to the word at +12, unless the word read from +80 equals 10, in which case
                // +12 is replaced with 0xFFFF0000, or -65536 as a signed word.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8052u;
                c.RA = 2149348800u;
                func_801C6F50(c, i);
                c.V0 = m.ReadU32(c.S2 + 12u);
                c.V1 = m.ReadU32(c.S2 + 80u);
                c.V0 = c.V0 + 2048u;
                m.WriteU32(c.S2 + 12u, c.V0);
                c.V0 = 10u;
                if (c.V1 != c.V0)
                {
                    c.V0 = 4294901760u;
                    goto L37;
                }
                c.V0 = 4294901760u;
                m.WriteU32(c.S2 + 12u, c.V0);
                goto L37;
                // Step block L6, first frame: Random_bo0 masked to 0..3 and doubled indexes four
                // halfwords at base+8076, and the chosen one becomes the countdown at +132. For
                // example, a random value of 2 reads the halfword at base+8080.
                L6:
                c.V0 = m.ReadU16(c.S2 + 46u);
                if (c.V0 == 0u)
                {
                    c.RA = 2149348860u;
                    Random_bo0(c, i);
                    c.V0 = c.V0 & 3u;
                    c.V0 = c.V0 << 1;
                    c.V1 = m.ReadU16(c.S2 + 46u);
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = m.ReadU16(c.At + 8076u);
                    c.V1 = c.V1 + 1u;
                    m.WriteU16(c.S2 + 132u, (ushort)c.V0);
                    m.WriteU16(c.S2 + 46u, (ushort)c.V1);
                }
                // The block animates with the table at base+8084. When the low byte of the result
                // is zero, +20 is set to the inverse of bit 0 returned by the routine at
                // 2149316708.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8084u;
                c.A1 = c.S2;
                c.RA = 2149348912u;
                BO0_AnimateEntity(c, i);
                c.V0 = c.V0 & 255u;
                if (c.V0 == 0u)
                {
                    c.RA = 2149348932u;
                    Dispatcher.Call(c, i, 2149316708u);
                    c.V0 = c.V0 & 1u;
                    c.V0 = c.V0 ^ 1u;
                    m.WriteU16(c.S2 + 20u, (ushort)c.V0);
                }
                // Bit 2 (value 4) of the func_801C6F50 result flips +20. On a frame where both
                // this bit and the zero animation result occur, this flip inverts the value just
                // chosen.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8052u;
                c.RA = 2149348960u;
                func_801C6F50(c, i);
                c.V0 = c.V0 & 4u;
                if (c.V0 != 0u)
                {
                    c.V0 = m.ReadU16(c.S2 + 20u);
                    c.V0 = c.V0 ^ 1u;
                    m.WriteU16(c.S2 + 20u, (ushort)c.V0);
                }
                // +20 picks the value of +8: nonzero gives 32768, and zero gives 0xFFFF8000, which
                // is -32768 as a signed word.
                c.V0 = m.ReadU16(c.S2 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = 32768u;
                }
                else
                {
                    c.V0 = 32768u;
                    c.V0 = 4294934528u;
                }
                m.WriteU32(c.S2 + 8u, c.V0);
                // +12 gains 1024 each frame while +132 counts down; the sum is stored on both
                // paths, but only the frame on which +132 reaches zero goes on to choose the next
                // action. Only the low 16 bits take part in the zero test, so a countdown already
                // at 0 wraps to 65535 rather than stopping.
                c.V0 = m.ReadU32(c.S2 + 12u);
                c.V1 = m.ReadU16(c.S2 + 132u);
                c.V0 = c.V0 + 1024u;
                c.V1 = c.V1 - 1u;
                m.WriteU16(c.S2 + 132u, (ushort)c.V1);
                c.V1 = c.V1 << 16;
                if (c.V1 != 0u)
                {
                    m.WriteU32(c.S2 + 12u, c.V0);
                    goto L37;
                }
                // When the countdown runs out, Random_bo0 picks 5 (even) or 6 (odd) for
                // func_801C0134. If the routine at 2149316596 then returns 97 or more,
                // func_801C0134 is called a second time with 5.
                m.WriteU32(c.S2 + 12u, c.V0);
                c.RA = 2149349052u;
                Random_bo0(c, i);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.A0 = 5u;
                }
                else
                {
                    c.A0 = 5u;
                    c.A0 = 6u;
                }
                c.RA = 2149349076u;
                func_801C0134(c, i);
                c.RA = 2149349084u;
                Dispatcher.Call(c, i, 2149316596u);
                c.V0 = (uint)((int)c.V0 < 97 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    goto L37;
                }
                c.A0 = 5u;
                c.RA = 2149349104u;
                func_801C0134(c, i);
                goto L37;
                // Step block L7 keeps the func_801C6F50 result in S1 and adds 4096 to +12 each
                // frame. Substep 0 advances to 1 only on a frame where bit 0 of that result is
                // set; substep 1 runs the probes below; substep 2 continues at L11; any other
                // value goes to L37.
                L7:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8052u;
                c.RA = 2149349128u;
                func_801C6F50(c, i);
                c.V1 = m.ReadU32(c.S2 + 12u);
                c.S1 = c.V0;
                c.V1 = c.V1 + 4096u;
                m.WriteU32(c.S2 + 12u, c.V1);
                c.V1 = m.ReadU16(c.S2 + 46u);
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
                        if (c.V1 == 0u)
                        {
                            c.V0 = c.S1 & 1u;
                            goto L8;
                        }
                        c.V0 = c.S1 & 1u;
                        goto L37;
                    }
                    c.V0 = 2u;
                    if (c.V1 != c.V0) goto L37;
                    goto L11;
                    L8:
                    if (c.V0 == 0u) goto L37;
                    c.V0 = m.ReadU16(c.S2 + 46u);
                    c.V0 = c.V0 + 1u;
                    goto L34;
                }
                // Substep 1 makes up to three calls through the function pointer stored at
                // 2147745792-14404, kept in S5. Each call gets a signed 16-bit first coordinate in
                // A0, a signed 16-bit second coordinate in A1, the 4-byte buffer at SP+16 in A2,
                // and A3 = 0. With P the signed halfword at +2 and Q the halfword at +6, the first
                // probe is at (P, Q+28).
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.S5 = 2147745792u;
                c.S5 = c.S5 - 14404u;
                c.A0 = (uint)(short)m.ReadU16(c.S2 + 2u);
                c.S0 = m.ReadU16(c.S2 + 6u);
                c.V0 = m.ReadU32(c.S5);
                c.S3 = c.A0;
                c.A1 = c.S0 + 28u;
                // Shifting left and then arithmetic-shifting right by 16 sign-extends the low
                // half, so a sum such as 65530+28 = 65558 wraps to 22 before the call.
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149349272u;
                Dispatcher.Call(c, i, c.V0);
                c.V0 = m.ReadU32(c.SP + 16u);
                // If bit 0x8000 of the first result is set, S1 is cleared and control drops to the
                // call of func_801C0134 with 8; otherwise two more probes follow.
                c.V0 = c.V0 & 32768u;
                if (c.V0 != 0u)
                {
                    c.S1 = 0u;
                }
                else
                {
                    c.S1 = 0u;
                    // The second probe is at (P+24, Q+24). S3 keeps P+24 and S4 keeps Q+24 so that
                    // the third probe can reuse them.
                    c.A1 = c.S0 + 24u;
                    c.S4 = c.A1;
                    c.A0 = c.S3 + 24u;
                    c.S3 = c.A0;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.A2 = c.SP + 16u;
                    c.V0 = m.ReadU32(c.S5);
                    c.A3 = 0u;
                    c.RA = 2149349344u;
                    Dispatcher.Call(c, i, c.V0);
                    c.V0 = m.ReadU32(c.SP + 16u);
                    // A set bit 0 in the second result makes S1 1 and, when +20 is nonzero, XORs
                    // +20 with 1. The third probe goes to P+24-48, that is P-24, at the same Q+24.
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u)
                    {
                        c.A0 = c.S3 - 48u;
                    }
                    else
                    {
                        c.A0 = c.S3 - 48u;
                        c.V0 = m.ReadU16(c.S2 + 20u);
                        if (c.V0 == 0u)
                        {
                            c.S1 = 1u;
                        }
                        else
                        {
                            c.S1 = 1u;
                            c.V0 = m.ReadU16(c.S2 + 20u);
                            c.V0 = c.V0 ^ 1u;
                            m.WriteU16(c.S2 + 20u, (ushort)c.V0);
                            c.A0 = c.S3 - 48u;
                        }
                    }
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A1 = c.S4 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.A2 = c.SP + 16u;
                    c.V0 = 2147745792u;
                    c.V0 = m.ReadU32(c.V0 - 14404u);
                    c.A3 = 0u;
                    c.RA = 2149349440u;
                    Dispatcher.Call(c, i, c.V0);
                    // The two side probes combine as follows. With bit 0 set by neither, L10 runs
                    // with S1 = 0. With only the P+24 probe set, L10 runs with S1 = 1. With only
                    // the P-24 probe set, control goes to L9. With both set, control falls to the
                    // call of func_801C0134 with 8.
                    c.V0 = m.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S1 & 255u;
                        goto L10;
                    }
                    c.V0 = c.S1 & 255u;
                    if (c.V0 == 0u) goto L9;
                }
                c.A0 = 8u;
                c.RA = 2149349476u;
                func_801C0134(c, i);
                goto L37;
                // L9 handles the case where only the P-24 probe set bit 0: S1 becomes 1, and +20
                // is XORed with 1 only when it was 0, mirroring the adjustment made for the other
                // side.
                L9:
                c.V0 = m.ReadU16(c.S2 + 20u);
                if (c.V0 != 0u)
                {
                    c.S1 = 1u;
                }
                else
                {
                    c.S1 = 1u;
                    c.V0 = m.ReadU16(c.S2 + 20u);
                    c.V0 = c.V0 ^ 1u;
                    m.WriteU16(c.S2 + 20u, (ushort)c.V0);
                }
                // L10 picks the next frame table from the words at base+8452 at byte offset (S1 &
                // 255)*4 + (random bit)*4. With S1 = 1 and an odd random value the offset is 8,
                // the third entry; with both 0 it is the first entry.
                L10:
                c.RA = 2149349524u;
                Random_bo0(c, i);
                c.V1 = c.S1 & 255u;
                c.V0 = c.V0 & 1u;
                c.V1 = c.V1 << 2;
                c.V0 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.A0 = m.ReadU32(c.At + 8452u);
                // +8 is cleared and +12 is set to 0xFFFF0000, but a nonzero halfword at +80
                // overrides +12 to 0; the chosen table goes to +128 in either case.
                c.V1 = m.ReadU16(c.S2 + 80u);
                c.V0 = 4294901760u;
                m.WriteU32(c.S2 + 8u, 0u);
                m.WriteU32(c.S2 + 12u, c.V0);
                if (c.V1 == 0u)
                {
                    m.WriteU32(c.S2 + 128u, c.A0);
                }
                else
                {
                    m.WriteU32(c.S2 + 128u, c.A0);
                    m.WriteU32(c.S2 + 12u, 0u);
                }
                // Advances to substep 2, calls func_801C55AC with 1706, and loads 48 into the +132
                // countdown that L11 uses.
                c.V0 = m.ReadU16(c.S2 + 46u);
                c.A0 = 1706u;
                c.V0 = c.V0 + 1u;
                m.WriteU16(c.S2 + 46u, (ushort)c.V0);
                c.RA = 2149349604u;
                func_801C55AC(c, i);
                c.V0 = 48u;
                m.WriteU16(c.S2 + 132u, (ushort)c.V0);
                goto L37;
                // L11, substep 2 of L7, runs only on frames when the table at +128 animates to a
                // zero result. A result below 256 from the routine at 2149316596 decrements +132,
                // and func_801C0134 gets 3 when +132 is then zero. A second call to that routine
                // returning below 96 also calls func_801C0134 with 3, through L12.
                L11:
                c.A0 = m.ReadU32(c.S2 + 128u);
                c.A1 = c.S2;
                c.RA = 2149349628u;
                BO0_AnimateEntity(c, i);
                if (c.V0 != 0u) goto L37;
                c.RA = 2149349644u;
                Dispatcher.Call(c, i, 2149316596u);
                c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = m.ReadU16(c.S2 + 132u);
                    c.V0 = c.V0 - 1u;
                    m.WriteU16(c.S2 + 132u, (ushort)c.V0);
                }
                // Because this read is signed, a countdown that has wrapped to 65535 reads as -1
                // and does not trigger.
                c.V0 = (uint)(short)m.ReadU16(c.S2 + 132u);
                if (c.V0 == 0u)
                {
                    c.A0 = 3u;
                    c.RA = 2149349696u;
                    func_801C0134(c, i);
                }
                c.RA = 2149349704u;
                Dispatcher.Call(c, i, 2149316596u);
                c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
                // L12 is shared with L1: V0 holds a comparison flag, and a nonzero flag calls
                // func_801C0134 with 3.
                L12:
                if (c.V0 == 0u) goto L37;
                c.A0 = 3u;
                c.RA = 2149349724u;
                func_801C0134(c, i);
                goto L37;
                // Step block L13 branches by substep: 0 sets up +8 and +12 and advances, 1
                // animates with base+8272, 2 continues at L14, and 3 reaches L22 through the check
                // at L17; any other value goes to L37.
                L13:
                c.V1 = m.ReadU16(c.S2 + 46u);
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
                        if (c.V1 != 0u) goto L37;
                    }
                    else
                    {
                        c.V0 = 2u;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 3u;
                            goto L14;
                        }
                        c.V0 = 3u;
                        goto L17;
                    }
                    // Substep 0 sets +20 to the inverse of bit 0 from the routine at 2149316708,
                    // then takes a magnitude S3 from the routine at 2149316596 and clamps it to
                    // the signed range 32..160.
                    c.RA = 2149349800u;
                    Dispatcher.Call(c, i, 2149316708u);
                    c.V0 = c.V0 & 1u;
                    c.V0 = c.V0 ^ 1u;
                    m.WriteU16(c.S2 + 20u, (ushort)c.V0);
                    c.RA = 2149349816u;
                    Dispatcher.Call(c, i, 2149316596u);
                    c.S3 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S3 << 16;
                    }
                    else
                    {
                        c.V0 = c.S3 << 16;
                        c.S3 = 32u;
                        c.V0 = c.S3 << 16;
                    }
                    // Shifting the clamped 16-bit value left by 16 and arithmetically right by 7
                    // multiplies it by 512. A result of 100 gives 51200; a result of 10 is first
                    // raised to 32 and gives 16384.
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 161 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = c.S3 << 16;
                    }
                    else
                    {
                        c.V0 = c.S3 << 16;
                        c.S3 = 160u;
                        c.V0 = c.S3 << 16;
                    }
                    c.V0 = (uint)((int)c.V0 >> 7);
                    c.V1 = m.ReadU16(c.S2 + 20u);
                    // The product is negated, and negated back when +20 is nonzero, so for 100 the
                    // value is -51200 with +20 = 0 and 51200 with +20 = 1. +12 is set to
                    // 0xFFFE0000, or -131072, and the substep advances through L33.
                    c.V0 = 0u - c.V0;
                    if (c.V1 == 0u)
                    {
                        m.WriteU32(c.S2 + 8u, c.V0);
                    }
                    else
                    {
                        m.WriteU32(c.S2 + 8u, c.V0);
                        c.V0 = 0u - c.V0;
                        m.WriteU32(c.S2 + 8u, c.V0);
                    }
                    c.V0 = m.ReadU16(c.S2 + 46u);
                    c.V1 = 4294836224u;
                    m.WriteU32(c.S2 + 12u, c.V1);
                    goto L33;
                }
                // In substep 1, a zero result from the base+8272 animation calls the routine at
                // 2149318996 with A0 = 2. Bit 4 from func_801C6F50 zeroes +8, +132 is reloaded
                // with 16 on every frame, and +12 grows by 2048. The substep is not advanced here.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8272u;
                c.A1 = c.S2;
                c.RA = 2149349932u;
                BO0_AnimateEntity(c, i);
                if (c.V0 == 0u)
                {
                    c.A0 = 2u;
                    c.RA = 2149349948u;
                    Dispatcher.Call(c, i, 2149318996u);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8052u;
                c.RA = 2149349964u;
                func_801C6F50(c, i);
                c.V0 = c.V0 & 4u;
                if (c.V0 == 0u)
                {
                    c.V1 = 16u;
                }
                else
                {
                    c.V1 = 16u;
                    m.WriteU32(c.S2 + 8u, 0u);
                }
                c.V0 = m.ReadU32(c.S2 + 12u);
                m.WriteU16(c.S2 + 132u, (ushort)c.V1);
                c.V0 = c.V0 + 2048u;
                m.WriteU32(c.S2 + 12u, c.V0);
                goto L37;
                // L14, substep 2 of L13, animates with base+8292, keeps the func_801C6F50 result
                // in S1, adds 4096 to +12, and rewrites +8 from a new clamped magnitude. The
                // magnitude is multiplied by 5 (shift by 2 plus itself), then by 128, then
                // negated. For example, 100 gives -64000, which is stored as is when +20 is 0 and
                // as 64000 otherwise.
                L14:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8292u;
                c.A1 = c.S2;
                c.RA = 2149350016u;
                BO0_AnimateEntity(c, i);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8052u;
                c.RA = 2149350032u;
                func_801C6F50(c, i);
                c.S1 = c.V0;
                c.V0 = c.S1 & 4u;
                if (c.V0 != 0u)
                {
                    m.WriteU32(c.S2 + 8u, 0u);
                }
                c.V0 = m.ReadU32(c.S2 + 12u);
                c.V0 = c.V0 + 4096u;
                m.WriteU32(c.S2 + 12u, c.V0);
                c.RA = 2149350072u;
                Dispatcher.Call(c, i, 2149316596u);
                c.S3 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = c.S3 << 16;
                }
                else
                {
                    c.V0 = c.S3 << 16;
                    c.S3 = 32u;
                    c.V0 = c.S3 << 16;
                }
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 161 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = c.S3 << 16;
                }
                else
                {
                    c.V0 = c.S3 << 16;
                    c.S3 = 160u;
                    c.V0 = c.S3 << 16;
                }
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0u - c.V0;
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V0 = m.ReadU16(c.S2 + 20u);
                c.V1 = c.V1 << 7;
                if (c.V0 == 0u)
                {
                    m.WriteU32(c.S2 + 8u, c.V1);
                }
                else
                {
                    m.WriteU32(c.S2 + 8u, c.V1);
                    c.V0 = 0u - c.V1;
                    m.WriteU32(c.S2 + 8u, c.V0);
                }
                // The countdown at +132 decides what follows. A zero value stays 0 and goes to
                // L15. Otherwise it is decremented; if it reaches zero and Random_bo0 is even,
                // func_801C0134 is called with 9 and the frame ends. An odd random value, or a
                // count still above zero, goes to L15.
                c.V0 = (uint)(short)m.ReadU16(c.S2 + 132u);
                if (c.V0 == 0u)
                {
                    c.V1 = c.V0;
                }
                else
                {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1u;
                    m.WriteU16(c.S2 + 132u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0u)
                    {
                        c.V0 = c.S1 & 1u;
                        goto L15;
                    }
                    c.V0 = c.S1 & 1u;
                    c.RA = 2149350212u;
                    Random_bo0(c, i);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = c.S1 & 1u;
                        goto L15;
                    }
                    c.V0 = c.S1 & 1u;
                    c.A0 = 9u;
                    c.RA = 2149350232u;
                    func_801C0134(c, i);
                    goto L37;
                }
                c.V0 = c.S1 & 1u;
                // L15 tests bit 0 of the func_801C6F50 result: clear ends the frame, and set jumps
                // to L21 with A0 = 3.
                L15:
                if (c.V0 == 0u)
                {
                    c.A0 = 3u;
                    goto L37;
                }
                c.A0 = 3u;
                goto L21;
                // Step block L16 branches by substep: 0 runs L18, 1 runs L19, 2 runs L20, 3 runs
                // L22 by way of L17, and any other value goes to L37.
                L16:
                c.V1 = m.ReadU16(c.S2 + 46u);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    goto L19;
                }
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u) goto L37;
                    goto L18;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                    goto L20;
                }
                c.V0 = 3u;
                // L17 is a shared check: V1 holds the substep and V0 holds 3, so only substep 3
                // goes on to L22.
                L17:
                if (c.V1 != c.V0) goto L37;
                goto L22;
                // L18, substep 0, sets +20 from the inverted random bit and clears +12. It sets +8
                // to 0xFFFF4000 (-49152) when +20 is 0, or to 49152 otherwise. After advancing the
                // substep, an even Random_bo0 value also calls func_801C0134 with 7.
                L18:
                c.RA = 2149350336u;
                Dispatcher.Call(c, i, 2149316708u);
                c.V1 = 4294901760u;
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                m.WriteU16(c.S2 + 20u, (ushort)c.V0);
                c.V0 = m.ReadU16(c.S2 + 20u);
                c.V1 = c.V1 | 16384u;
                m.WriteU32(c.S2 + 12u, 0u);
                if (c.V0 == 0u)
                {
                    m.WriteU32(c.S2 + 8u, c.V1);
                }
                else
                {
                    m.WriteU32(c.S2 + 8u, c.V1);
                    c.V0 = 49152u;
                    m.WriteU32(c.S2 + 8u, c.V0);
                }
                c.V0 = m.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 + 1u;
                m.WriteU16(c.S2 + 46u, (ushort)c.V0);
                c.RA = 2149350400u;
                Random_bo0(c, i);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u) goto L37;
                c.A0 = 7u;
                c.RA = 2149350420u;
                func_801C0134(c, i);
                goto L37;
                // L19, substep 1, clears +8 when bit 4 of func_801C6F50 is set. When the base+8272
                // animation returns zero, it calls the routine at 2149318996 with A0 = 2, sets +8
                // to -73728 (0xFFFEE000) for +20 = 0 or 73728 (0x12000) otherwise, and loads 128
                // into +132.
                L19:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8052u;
                c.RA = 2149350444u;
                func_801C6F50(c, i);
                c.V0 = c.V0 & 4u;
                if (c.V0 != 0u)
                {
                    m.WriteU32(c.S2 + 8u, 0u);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8272u;
                c.A1 = c.S2;
                c.RA = 2149350476u;
                BO0_AnimateEntity(c, i);
                if (c.V0 != 0u) goto L37;
                c.A0 = 2u;
                c.RA = 2149350492u;
                Dispatcher.Call(c, i, 2149318996u);
                c.V0 = 4294836224u;
                c.V1 = m.ReadU16(c.S2 + 20u);
                c.V0 = c.V0 | 57344u;
                if (c.V1 == 0u)
                {
                    m.WriteU32(c.S2 + 8u, c.V0);
                }
                else
                {
                    m.WriteU32(c.S2 + 8u, c.V0);
                    c.V0 = 65536u;
                    c.V0 = c.V0 | 8192u;
                    m.WriteU32(c.S2 + 8u, c.V0);
                }
                c.V0 = 128u;
                m.WriteU16(c.S2 + 132u, (ushort)c.V0);
                goto L37;
                // L20, substep 2, animates with base+8292 and clears +8 when bit 4 of
                // func_801C6F50 is set. The same bit, or the +132 countdown reaching zero, leads
                // to L21; after the 128 loaded by L19, that is at the latest the 128th frame here.
                // Otherwise the frame ends.
                L20:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8292u;
                c.A1 = c.S2;
                c.RA = 2149350552u;
                BO0_AnimateEntity(c, i);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8052u;
                c.RA = 2149350568u;
                func_801C6F50(c, i);
                c.V1 = c.V0 & 4u;
                if (c.V1 != 0u)
                {
                    m.WriteU32(c.S2 + 8u, 0u);
                }
                c.V0 = m.ReadU16(c.S2 + 132u);
                c.V0 = c.V0 - 1u;
                m.WriteU16(c.S2 + 132u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0u)
                {
                    c.A0 = 3u;
                }
                else
                {
                    c.A0 = 3u;
                    if (c.V1 == 0u) goto L37;
                }
                // L21 zeroes +8 and +12, then calls the routine at 2149318996 with the A0 value
                // set on the way in, which is 3 on both paths that reach it.
                L21:
                m.WriteU32(c.S2 + 8u, 0u);
                m.WriteU32(c.S2 + 12u, 0u);
                c.RA = 2149350632u;
                Dispatcher.Call(c, i, 2149318996u);
                goto L37;
                // L22 is substep 3 of L13 and L16. When the base+8304 animation returns zero, an
                // odd Random_bo0 value calls func_801C0134 with 4 via L29. An even value calls it
                // with 5 and also writes 10 to the halfword at +80.
                L22:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8304u;
                c.A1 = c.S2;
                c.RA = 2149350656u;
                BO0_AnimateEntity(c, i);
                if (c.V0 != 0u) goto L37;
                c.RA = 2149350672u;
                Random_bo0(c, i);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u) goto L29;
                c.A0 = 5u;
                c.RA = 2149350692u;
                func_801C0134(c, i);
                c.V0 = 10u;
                m.WriteU16(c.S2 + 80u, (ushort)c.V0);
                goto L37;
                // Step block L23 adds 2048 to +12 every frame. Substep 0 loads 128 into +132,
                // calls func_801C55AC with 1829 and advances. Substep 1 animates with base+8256
                // under the countdown below. Substep 2 animates the same table through L25 and
                // L28, and substep 3 animates it in L26. Any other value ends the frame.
                L23:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8052u;
                c.RA = 2149350720u;
                func_801C6F50(c, i);
                c.V0 = m.ReadU32(c.S2 + 12u);
                c.V1 = m.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 + 2048u;
                m.WriteU32(c.S2 + 12u, c.V0);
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
                        if (c.V1 == 0u)
                        {
                            c.A0 = 1829u;
                            goto L24;
                        }
                        c.A0 = 1829u;
                        goto L37;
                    }
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        goto L25;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) goto L37;
                    goto L26;
                    L24:
                    c.V0 = 128u;
                    m.WriteU16(c.S2 + 132u, (ushort)c.V0);
                    c.RA = 2149350812u;
                    func_801C55AC(c, i);
                    c.V0 = m.ReadU16(c.S2 + 46u);
                    c.V0 = c.V0 + 1u;
                    goto L34;
                }
                // In substep 1, when the +132 countdown reaches zero, the routine at 2149318996
                // receives A0 = 2 and +80 and +82 are set to 5 and 0. Separately, a result below
                // 64 from the routine at 2149316596 makes the same call with A0 = 3 and writes the
                // same two fields, so both calls can happen on one frame.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8256u;
                c.A1 = c.S2;
                c.RA = 2149350840u;
                BO0_AnimateEntity(c, i);
                c.V0 = m.ReadU16(c.S2 + 132u);
                c.V0 = c.V0 - 1u;
                m.WriteU16(c.S2 + 132u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0u)
                {
                    c.A0 = 2u;
                    c.RA = 2149350876u;
                    Dispatcher.Call(c, i, 2149318996u);
                    c.V0 = 5u;
                    m.WriteU16(c.S2 + 80u, (ushort)c.V0);
                    m.WriteU16(c.S2 + 82u, (ushort)0);
                }
                c.RA = 2149350896u;
                Dispatcher.Call(c, i, 2149316596u);
                c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                if (c.V0 == 0u) goto L37;
                c.A0 = 3u;
                c.RA = 2149350916u;
                Dispatcher.Call(c, i, 2149318996u);
                c.V0 = 5u;
                m.WriteU16(c.S2 + 80u, (ushort)c.V0);
                m.WriteU16(c.S2 + 82u, (ushort)0);
                goto L37;
                // Substep 2 sets up the base+8256 animation and joins L28, where a zero result
                // calls func_801C0134 with 4.
                L25:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8256u;
                c.A1 = c.S2;
                goto L28;
                // Substep 3 runs the same animation, but a zero result calls func_801C0134 with 6
                // instead.
                L26:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8256u;
                c.A1 = c.S2;
                c.RA = 2149350964u;
                BO0_AnimateEntity(c, i);
                if (c.V0 != 0u) goto L37;
                c.A0 = 6u;
                c.RA = 2149350980u;
                func_801C0134(c, i);
                goto L37;
                // Step block L27 removes a 24th of both +8 and +12 each frame, truncated toward
                // zero. Multiplying by 0x2AAAAAAB and keeping the high word divides by 6, the
                // shift by 2 divides by 4 more, and subtracting the sign bit rounds negative
                // values toward zero. For +8 = 48000 the quotient is 2000 and +8 becomes 46000;
                // for -48000 the high word is -8001, the shift gives -2001, the correction gives
                // -2000, and +8 becomes -46000.
                L27:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8052u;
                c.RA = 2149351004u;
                func_801C6F50(c, i);
                c.V0 = 715784192u;
                c.A2 = m.ReadU32(c.S2 + 8u);
                c.V0 = c.V0 | 43691u;
                long dv1 = (long)((int)c.A2) * (long)((int)c.V0);
                c.LO = (uint)dv1; c.HI = (uint)(dv1 >> 32);
                c.V1 = c.HI;
                c.A3 = m.ReadU32(c.S2 + 12u);
                // The second product is formed before V0 is reused for the sign of +8, so +12 is
                // multiplied by the same constant.
                long dv2 = (long)((int)c.A3) * (long)((int)c.V0);
                c.LO = (uint)dv2; c.HI = (uint)(dv2 >> 32);
                // A0 and A1 are loaded for the base+8236 animation at L28; a zero result there
                // calls func_801C0134 with 4 through L29.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8236u;
                c.A1 = c.S2;
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V0 = (uint)((int)c.A2 >> 31);
                c.V1 = c.V1 - c.V0;
                c.A2 = c.A2 - c.V1;
                c.V1 = (uint)((int)c.A3 >> 31);
                m.WriteU32(c.S2 + 8u, c.A2);
                c.V0 = c.HI;
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.V0 - c.V1;
                c.A3 = c.A3 - c.V0;
                m.WriteU32(c.S2 + 12u, c.A3);
                L28:
                c.RA = 2149351100u;
                BO0_AnimateEntity(c, i);
                if (c.V0 != 0u) goto L37;
                L29:
                c.A0 = 4u;
                c.RA = 2149351116u;
                func_801C0134(c, i);
                goto L37;
                // Step block L30: substep 0 builds a chain of linked nodes and advances, substep 1
                // runs L35, and any other value ends the frame.
                L30:
                c.V1 = m.ReadU16(c.S2 + 46u);
                if (c.V1 == 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    if (c.V1 != c.V0) goto L37;
                    goto L35;
                }
                // The signed +86 value indexes 4-byte pointers at 2149187584+7540. The chosen
                // pointer S1 walks a data block whose first halfword, doubled, goes in A1 with A0
                // = 4 to the function pointer stored at 2147745792-14408. S6 keeps the halfword at
                // base+1702, which is later stored in each node at +14.
                c.V0 = (uint)(short)m.ReadU16(c.S2 + 86u);
                c.A0 = 4u;
                c.V0 = c.V0 << 2;
                c.At = 2149187584u;
                c.At = c.At + c.V0;
                c.S1 = m.ReadU32(c.At + 7540u);
                c.S6 = 2149056512u;
                c.S6 = m.ReadU16(c.S6 + 1702u);
                c.A1 = (uint)(short)m.ReadU16(c.S1);
                c.V0 = 2147745792u;
                c.V0 = m.ReadU32(c.V0 - 14408u);
                c.A1 = c.A1 << 1;
                c.RA = 2149351212u;
                Dispatcher.Call(c, i, c.V0);
                // The returned value is sign-extended from 16 bits. A result of -1 goes to L36,
                // which passes the record to DestroyEntity_bo0 and ends the frame at L39 without
                // running L37.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                    goto L36;
                }
                // Any other index i becomes an address in a run of 52-byte records starting at
                // 2148007936+28652. The shifts and adds build 2i, 3i, 12i, 13i and then 52i, so i
                // = 3 gives an offset of 156. The index goes to +100 and the address to +124,
                // which L35 reads back.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                // Bits 0 and 1 of +90 each become an offset of 127 or 0 (bit*128 - bit), held in
                // S3 and S4. These offsets are added to bytes read from the data block.
                c.V0 = m.ReadU16(c.S2 + 90u);
                c.S1 = c.S1 + 4u;
                m.WriteU32(c.S2 + 100u, c.A0);
                m.WriteU32(c.S2 + 124u, c.S0);
                c.A0 = c.V0 & 1u;
                c.V1 = c.A0 << 7;
                c.S3 = c.V1 - c.A0;
                c.V0 = c.V0 & 2u;
                c.V0 = c.V0 >> 1;
                c.V1 = c.V0 << 7;
                c.S4 = c.V1 - c.V0;
                // Bit 0x800000 is set in +52 before the node loop, and it is set even when the
                // computed address is 0 and the loop is skipped.
                c.V0 = m.ReadU32(c.S2 + 52u);
                c.V1 = 8388608u;
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0u)
                {
                    m.WriteU32(c.S2 + 52u, c.V0);
                }
                else
                {
                    m.WriteU32(c.S2 + 52u, c.V0);
                    c.S5 = c.S3;
                    c.S3 = c.S4;
                    // S5 and S3 now hold the offsets from bits 0 and 1 of +90. Each pass consumes
                    // one 22-byte record from S1, fills both the current node S0 and the structure
                    // its first word points to, and then reaches the next node, stopping at 0.
                    while (true)
                    {
                        Interrupts.Poll(c, i);
                        c.A0 = c.S0;
                        c.RA = 2149351340u;
                        BO0_UnkPolyFunc2(c, i);
                        // The structure behind the node's first word gets +20 from the record's
                        // +2. The first halfword of the data record is then subtracted from it
                        // when the entity's +20 is nonzero and added when it is zero, so a nonzero
                        // +20 mirrors that offset.
                        c.V0 = m.ReadU32(c.S0);
                        c.V1 = m.ReadU16(c.S2 + 2u);
                        m.WriteU16(c.V0 + 20u, (ushort)c.V1);
                        c.V0 = m.ReadU16(c.S2 + 20u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = m.ReadU32(c.S0);
                            c.A0 = m.ReadU16(c.S1);
                            c.V1 = m.ReadU16(c.V0 + 20u);
                            c.S1 = c.S1 + 2u;
                            c.V1 = c.V1 - c.A0;
                        }
                        else
                        {
                            c.V0 = m.ReadU32(c.S0);
                            c.A0 = m.ReadU16(c.S1);
                            c.V1 = m.ReadU16(c.V0 + 20u);
                            c.S1 = c.S1 + 2u;
                            c.V1 = c.V1 + c.A0;
                        }
                        m.WriteU16(c.V0 + 20u, (ushort)c.V1);
                        // +10 receives the entity's +6 plus the second halfword, and +28 receives
                        // the third halfword.
                        c.A0 = m.ReadU16(c.S1);
                        c.S1 = c.S1 + 2u;
                        c.V0 = m.ReadU16(c.S2 + 6u);
                        c.V1 = m.ReadU32(c.S0);
                        c.V0 = c.V0 + c.A0;
                        m.WriteU16(c.V1 + 10u, (ushort)c.V0);
                        c.V1 = m.ReadU32(c.S0);
                        c.V0 = m.ReadU16(c.S1);
                        m.WriteU16(c.V1 + 28u, (ushort)c.V0);
                        // Half of the signed +28 is subtracted from +20 when the entity's +20 is
                        // nonzero, or added when it is zero. Adding the sign bit before the
                        // arithmetic shift rounds toward zero, so -5 gives -2 rather than -3.
                        c.V0 = m.ReadU16(c.S2 + 20u);
                        if (c.V0 == 0u)
                        {
                            c.S1 = c.S1 + 2u;
                        }
                        else
                        {
                            c.S1 = c.S1 + 2u;
                            c.A0 = m.ReadU32(c.S0);
                            c.V0 = m.ReadU16(c.A0 + 28u);
                            c.V0 = c.V0 << 16;
                            c.V1 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.V0 >> 31;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = m.ReadU16(c.A0 + 20u);
                            c.V1 = (uint)((int)c.V1 >> 1);
                            c.V0 = c.V0 - c.V1;
                            goto L31;
                        }
                        c.A0 = m.ReadU32(c.S0);
                        c.V0 = m.ReadU16(c.A0 + 28u);
                        c.V0 = c.V0 << 16;
                        c.V1 = (uint)((int)c.V0 >> 16);
                        c.V0 = c.V0 >> 31;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = m.ReadU16(c.A0 + 20u);
                        c.V1 = (uint)((int)c.V1 >> 1);
                        c.V0 = c.V0 + c.V1;
                        L31:
                        m.WriteU16(c.A0 + 20u, (ushort)c.V0);
                        // +30 takes the fourth halfword, and half of it, rounded the same way, is
                        // added to +10 whatever the value of +20.
                        c.V1 = m.ReadU32(c.S0);
                        c.V0 = m.ReadU16(c.S1);
                        m.WriteU16(c.V1 + 30u, (ushort)c.V0);
                        c.A0 = m.ReadU32(c.S0);
                        c.V0 = m.ReadU16(c.A0 + 30u);
                        c.V0 = c.V0 << 16;
                        c.V1 = (uint)((int)c.V0 >> 16);
                        c.V0 = c.V0 >> 31;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = m.ReadU16(c.A0 + 10u);
                        c.V1 = (uint)((int)c.V1 >> 1);
                        c.V0 = c.V0 + c.V1;
                        m.WriteU16(c.A0 + 10u, (ushort)c.V0);
                        // Six bytes are skipped, then four bytes at 2-byte spacing are read. Each
                        // is raised by an offset from +90 (S5 for the first and third, S3 for the
                        // second and fourth) and stored twice into the node. With +20 nonzero, the
                        // first byte goes to +48 and +24 and the third to +36 and +12; with +20
                        // zero those two destinations swap. The stores keep only the low byte, so
                        // 200+127 = 327 is written as 71.
                        c.V0 = m.ReadU16(c.S2 + 20u);
                        if (c.V0 == 0u)
                        {
                            c.S1 = c.S1 + 6u;
                        }
                        else
                        {
                            c.S1 = c.S1 + 6u;
                            c.V0 = m.ReadU8(c.S1);
                            c.S1 = c.S1 + 2u;
                            c.V0 = c.S5 + c.V0;
                            m.WriteU8(c.S0 + 48u, (byte)c.V0);
                            m.WriteU8(c.S0 + 24u, (byte)c.V0);
                            c.V0 = m.ReadU8(c.S1);
                            c.S1 = c.S1 + 2u;
                            c.V0 = c.S3 + c.V0;
                            m.WriteU8(c.S0 + 25u, (byte)c.V0);
                            m.WriteU8(c.S0 + 13u, (byte)c.V0);
                            c.V0 = m.ReadU8(c.S1);
                            c.S1 = c.S1 + 2u;
                            c.V0 = c.S5 + c.V0;
                            m.WriteU8(c.S0 + 36u, (byte)c.V0);
                            m.WriteU8(c.S0 + 12u, (byte)c.V0);
                            goto L32;
                        }
                        c.V0 = m.ReadU8(c.S1);
                        c.S1 = c.S1 + 2u;
                        c.V0 = c.S5 + c.V0;
                        m.WriteU8(c.S0 + 36u, (byte)c.V0);
                        m.WriteU8(c.S0 + 12u, (byte)c.V0);
                        c.V0 = m.ReadU8(c.S1);
                        c.S1 = c.S1 + 2u;
                        c.V0 = c.S3 + c.V0;
                        m.WriteU8(c.S0 + 25u, (byte)c.V0);
                        m.WriteU8(c.S0 + 13u, (byte)c.V0);
                        c.V0 = m.ReadU8(c.S1);
                        c.S1 = c.S1 + 2u;
                        c.V0 = c.S5 + c.V0;
                        m.WriteU8(c.S0 + 48u, (byte)c.V0);
                        m.WriteU8(c.S0 + 24u, (byte)c.V0);
                        L32:
                        c.V0 = m.ReadU8(c.S1);
                        c.S1 = c.S1 + 2u;
                        c.V0 = c.S3 + c.V0;
                        m.WriteU8(c.S0 + 49u, (byte)c.V0);
                        m.WriteU8(c.S0 + 37u, (byte)c.V0);
                        c.V0 = 18u;
                        m.WriteU16(c.S0 + 26u, (ushort)c.V0);
                        m.WriteU16(c.S0 + 14u, (ushort)c.S6);
                        c.V1 = m.ReadU16(c.S2 + 36u);
                        c.V0 = 2u;
                        m.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        c.V1 = c.V1 + 2u;
                        m.WriteU16(c.S0 + 38u, (ushort)c.V1);
                        // The next node is found by reading the first word of S0 and then the
                        // first word of that. The extra 2-byte step on S1 makes the next data
                        // record start 22 bytes after the previous one.
                        c.S0 = m.ReadU32(c.S0);
                        c.S0 = m.ReadU32(c.S0);
                        if (c.S0 == 0u) break;
                        c.S1 = c.S1 + 2u;
                    }
                    c.S1 = c.S1 + 2u;
                }
                // After the loop, +86 is cleared and the substep advances through L33 and L34. L33
                // and L34 also finish the L13 setup, and L34 alone finishes the advances in L7 and
                // L23.
                c.V0 = m.ReadU16(c.S2 + 46u);
                m.WriteU16(c.S2 + 86u, (ushort)0);
                L33:
                c.V0 = c.V0 + 1u;
                L34:
                m.WriteU16(c.S2 + 46u, (ushort)c.V0);
                goto L37;
                // L35, substep 1, walks the nodes from +124 the same way as the build loop. It
                // calls func_801C7170 on each node whose byte at +43 has bit 8 set and records in
                // S1 that at least one did. If any such node was found, the frame ends normally at
                // L37; if none was, or +124 is 0, the record is destroyed at L36.
                L35:
                c.S0 = m.ReadU32(c.S2 + 124u);
                if (c.S0 == 0u)
                {
                    c.S1 = 0u;
                }
                else
                {
                    c.S1 = 0u;
                    do
                    {
                        Interrupts.Poll(c, i);
                        c.V0 = m.ReadU8(c.S0 + 43u);
                        c.V0 = c.V0 & 8u;
                        if (c.V0 != 0u)
                        {
                            c.A0 = c.S0;
                            c.RA = 2149351916u;
                            func_801C7170(c, i);
                            c.S1 = 1u;
                        }
                        c.S0 = m.ReadU32(c.S0);
                        c.S0 = m.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
                c.V0 = c.S1 & 255u;
                if (c.V0 != 0u) goto L37;
                L36:
                c.A0 = c.S2;
                c.RA = 2149351964u;
                DestroyEntity_bo0(c, i);
                goto L39;
            }
            // Common tail for the S2 blocks: the byte at +86 counts as zero when it lies in 8..13,
            // 25..31 or 34..37. Each unsigned subtract-and-compare tests one range in a single
            // comparison: for 30, 30-25 = 5 is below 7, so it counts as zero, while a value below
            // 25 wraps to a large number and fails. A value already zeroed by an earlier range
            // never matches a later one.
            L37:
            c.S1 = m.ReadU8(c.S2 + 86u);
            c.V0 = c.S1 - 8u;
            c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 - 25u;
            }
            else
            {
                c.V0 = c.S1 - 25u;
                c.S1 = 0u;
                c.V0 = c.S1 - 25u;
            }
            c.V0 = c.V0 & 255u;
            c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 - 34u;
            }
            else
            {
                c.V0 = c.S1 - 34u;
                c.S1 = 0u;
                c.V0 = c.S1 - 34u;
            }
            c.V0 = c.V0 & 255u;
            c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 255u;
            }
            else
            {
                c.V0 = c.S1 & 255u;
                c.S1 = 0u;
                c.V0 = c.S1 & 255u;
            }
            // A nonzero result sets +16 = 1, +18 = 5, +70 = 3, +71 = 18. Zero, including the
            // ranges above, sets +16 = 1, +18 = 16, +70 = 3, +71 = 11.
            if (c.V0 != 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                m.WriteU16(c.S2 + 16u, (ushort)c.V0);
                c.V0 = 16u;
                m.WriteU16(c.S2 + 18u, (ushort)c.V0);
                c.V0 = 3u;
                m.WriteU8(c.S2 + 70u, (byte)c.V0);
                c.V0 = 11u;
                goto L38;
            }
            m.WriteU16(c.S2 + 16u, (ushort)c.V0);
            c.V0 = 5u;
            m.WriteU16(c.S2 + 18u, (ushort)c.V0);
            c.V0 = 3u;
            m.WriteU8(c.S2 + 70u, (byte)c.V0);
            c.V0 = 18u;
            L38:
            m.WriteU8(c.S2 + 71u, (byte)c.V0);
            // Restores the registers saved by the prologue and releases the 104-byte frame; S2
            // gets the caller's value back here, so the entity pointer is no longer available
            // after this point.
            L39:
            c.RA = m.ReadU32(c.SP + 100u);
            c.S6 = m.ReadU32(c.SP + 96u);
            c.S5 = m.ReadU32(c.SP + 92u);
            c.S4 = m.ReadU32(c.SP + 88u);
            c.S3 = m.ReadU32(c.SP + 84u);
            c.S2 = m.ReadU32(c.SP + 80u);
            c.S1 = m.ReadU32(c.SP + 76u);
            c.S0 = m.ReadU32(c.SP + 72u);
            c.SP = c.SP + 104u;
            return;
            // Step block L40 and the blocks after it work on the record in S1, and all except the
            // destroy path in L47 end at L49. L40 initializes from the descriptor at base+1728,
            // sets +16 = 1 and +18 = 4, and calls func_801C0134 with 2.
            L40:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1728u;
            c.RA = 2149354104u;
            BO0_InitializeEntity(c, i);
            c.A0 = 2u;
            c.V0 = 1u;
            m.WriteU16(c.S1 + 16u, (ushort)c.V0);
            c.V0 = 4u;
            m.WriteU16(c.S1 + 18u, (ushort)c.V0);
            c.RA = 2149354128u;
            func_801C0134(c, i);
            goto L49;
            // L41 calls the routine at 2149316868 with A0 = base+8464; when bit 0 of the result is
            // set, L45 calls func_801C0134 with 1.
            L41:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8464u;
            c.RA = 2149354152u;
            Dispatcher.Call(c, i, 2149316868u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) goto L45;
            goto L49;
            // L42 loads 128 into the countdown at +128 on substep 0 and advances. Every frame it
            // animates with base+8488, calls BO0_UnkCollisionFunc2 with base+8480, and sets +8 to
            // 24576 when +20 is nonzero or to 0xFFFFA000 (-24576) when it is zero.
            L42:
            c.V0 = m.ReadU16(c.S1 + 46u);
            if (c.V0 != 0u)
            {
                c.V1 = 128u;
            }
            else
            {
                c.V1 = 128u;
                c.V0 = m.ReadU16(c.S1 + 46u);
                m.WriteU16(c.S1 + 128u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                m.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8488u;
            c.A1 = c.S1;
            c.RA = 2149354220u;
            BO0_AnimateEntity(c, i);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8480u;
            c.RA = 2149354236u;
            BO0_UnkCollisionFunc2(c, i);
            c.V0 = m.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = 24576u;
            }
            else
            {
                c.V0 = 24576u;
                c.V0 = 4294942720u;
            }
            m.WriteU32(c.S1 + 8u, c.V0);
            // Every 128 frames the countdown is reloaded with 128 and +20 is XORed with 1, which
            // reverses the sign written to +8 from the next frame on.
            c.V0 = m.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            m.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                c.V1 = 128u;
            }
            else
            {
                c.V1 = 128u;
                c.V0 = m.ReadU16(c.S1 + 20u);
                m.WriteU16(c.S1 + 128u, (ushort)c.V1);
                c.V0 = c.V0 ^ 1u;
                m.WriteU16(c.S1 + 20u, (ushort)c.V0);
            }
            // When the low six bits of Random_bo0 are all zero, an object is requested from the
            // routine at 2149317988 with A0 = 2148007936-10152 and A1 = A0+6016. A nonzero result
            // goes in A2 to the routine at 2149312456 with A0 = 69 and A1 = the record. It is then
            // moved 16 along +2 (added when +20 is nonzero, subtracted when zero) and 12 along +6.
            c.RA = 2149354312u;
            Random_bo0(c, i);
            c.V0 = c.V0 & 63u;
            if (c.V0 == 0u)
            {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149354340u;
                Dispatcher.Call(c, i, 2149317988u);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 69u;
                }
                else
                {
                    c.A0 = 69u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149354364u;
                    Dispatcher.Call(c, i, 2149312456u);
                    c.V0 = m.ReadU16(c.S1 + 20u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = m.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 + 16u;
                    }
                    else
                    {
                        c.V0 = m.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 - 16u;
                    }
                    m.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.V0 = m.ReadU16(c.S0 + 6u);
                    c.V0 = c.V0 + 12u;
                    m.WriteU16(c.S0 + 6u, (ushort)c.V0);
                }
            }
            // S0 is reused for bit 0 from the routine at 2149316708. Only when that bit equals the
            // halfword at 2147942400+13292, and the routine at 2149316596 then returns below 128,
            // does +20 become S0 XOR 1 and func_801C0134 get 3.
            c.RA = 2149354432u;
            Dispatcher.Call(c, i, 2149316708u);
            c.V1 = 2147942400u;
            c.V1 = m.ReadU16(c.V1 + 13292u);
            c.S0 = c.V0 & 1u;
            if (c.V1 != c.S0) goto L49;
            c.RA = 2149354460u;
            Dispatcher.Call(c, i, 2149316596u);
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.S0 ^ 1u;
                goto L49;
            }
            c.V0 = c.S0 ^ 1u;
            m.WriteU16(c.S1 + 20u, (ushort)c.V0);
            c.A0 = 3u;
            c.RA = 2149354484u;
            func_801C0134(c, i);
            goto L49;
            // L43 sets +20 from the inverted random bit when the base+8632 animation returns zero.
            // Collision runs as in L42, and +8 is 49152 for nonzero +20 or 0xFFFF4000 (-49152) for
            // zero. The spawn gated on the low six random bits repeats with 18 along +2 instead of
            // 16. A result below 40 from the routine at 2149316596 calls func_801C0134 with 4.
            L43:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8632u;
            c.A1 = c.S1;
            c.RA = 2149354508u;
            BO0_AnimateEntity(c, i);
            if (c.V0 == 0u)
            {
                c.RA = 2149354524u;
                Dispatcher.Call(c, i, 2149316708u);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                m.WriteU16(c.S1 + 20u, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8480u;
            c.RA = 2149354552u;
            BO0_UnkCollisionFunc2(c, i);
            c.V0 = m.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = 49152u;
            }
            else
            {
                c.V0 = 49152u;
                c.V0 = 4294901760u;
                c.V0 = c.V0 | 16384u;
            }
            m.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149354584u;
            Random_bo0(c, i);
            c.V0 = c.V0 & 63u;
            if (c.V0 == 0u)
            {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149354612u;
                Dispatcher.Call(c, i, 2149317988u);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 69u;
                }
                else
                {
                    c.A0 = 69u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149354636u;
                    Dispatcher.Call(c, i, 2149312456u);
                    c.V0 = m.ReadU16(c.S1 + 20u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = m.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 + 18u;
                    }
                    else
                    {
                        c.V0 = m.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 - 18u;
                    }
                    m.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.V0 = m.ReadU16(c.S0 + 6u);
                    c.V0 = c.V0 + 12u;
                    m.WriteU16(c.S0 + 6u, (ushort)c.V0);
                }
            }
            c.RA = 2149354704u;
            Dispatcher.Call(c, i, 2149316596u);
            c.V0 = (uint)((int)c.V0 < 40 ? 1 : 0);
            if (c.V0 == 0u) goto L49;
            c.A0 = 4u;
            c.RA = 2149354724u;
            func_801C0134(c, i);
            goto L49;
            // L44 keeps the base+8504 animation result in S0. When its bit 0x80 is set and the
            // halfword at +80 is 10, func_801C55AC is called with 1547. A zero result goes on to
            // L45.
            L44:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8504u;
            c.A1 = c.S1;
            c.RA = 2149354748u;
            BO0_AnimateEntity(c, i);
            c.S0 = c.V0;
            c.V0 = c.S0 & 128u;
            if (c.V0 == 0u)
            {
                c.V0 = 10u;
            }
            else
            {
                c.V0 = 10u;
                c.V1 = m.ReadU16(c.S1 + 80u);
                if (c.V1 == c.V0)
                {
                    c.A0 = 1547u;
                    c.RA = 2149354788u;
                    func_801C55AC(c, i);
                }
            }
            if (c.S0 != 0u) goto L49;
            // L45 is shared with L41 and calls func_801C0134 with 1.
            L45:
            c.A0 = 1u;
            c.RA = 2149354804u;
            func_801C0134(c, i);
            goto L49;
            // L46, substep 0, requests one object (A0 = 70 for the routine at 2149312456) and
            // gives it +20 from bit 0 of the routine at 2149316708. It advances the substep even
            // when the request returned 0. When the base+8540 animation returns zero,
            // func_801C0134 is called with 1 and the substep advances again.
            L46:
            c.V0 = m.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u)
            {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149354844u;
                Dispatcher.Call(c, i, 2149317988u);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 70u;
                }
                else
                {
                    c.A0 = 70u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149354868u;
                    Dispatcher.Call(c, i, 2149312456u);
                    c.RA = 2149354876u;
                    Dispatcher.Call(c, i, 2149316708u);
                    c.V0 = c.V0 & 1u;
                    m.WriteU16(c.S0 + 20u, (ushort)c.V0);
                }
                c.V0 = m.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                m.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8540u;
            c.A1 = c.S1;
            c.RA = 2149354916u;
            BO0_AnimateEntity(c, i);
            if (c.V0 != 0u) goto L49;
            c.A0 = 1u;
            c.RA = 2149354932u;
            func_801C0134(c, i);
            c.V0 = m.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 + 1u;
            m.WriteU16(c.S1 + 46u, (ushort)c.V0);
            goto L49;
            // L47, substep 0, calls the function pointer at 2147745792-14408 with A0 = 4 and A1 =
            // 20; a result of -1 destroys the record and jumps straight to L51, skipping L49.
            // Otherwise the node address is computed as in L30 (index times 52 plus
            // 2148007936+28652) and stored at +124 with the index at +100; bit 0x800000 is set in
            // +52 and the substep advances.
            L47:
            c.V0 = m.ReadU16(c.S1 + 46u);
            if (c.V0 != 0u)
            {
                c.A0 = 4u;
            }
            else
            {
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = m.ReadU32(c.V0 - 14408u);
                c.A1 = 20u;
                c.RA = 2149354988u;
                Dispatcher.Call(c, i, c.V0);
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A1 != c.V0)
                {
                    c.V0 = c.A1 << 1;
                }
                else
                {
                    c.V0 = c.A1 << 1;
                    c.A0 = c.S1;
                    c.RA = 2149355016u;
                    DestroyEntity_bo0(c, i);
                    goto L51;
                }
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                c.A0 = m.ReadU16(c.S1 + 46u);
                c.V0 = m.ReadU32(c.S1 + 52u);
                c.V1 = 8388608u;
                m.WriteU32(c.S1 + 100u, c.A1);
                m.WriteU32(c.S1 + 124u, c.S0);
                c.A0 = c.A0 + 1u;
                c.V0 = c.V0 | c.V1;
                m.WriteU32(c.S1 + 52u, c.V0);
                m.WriteU16(c.S1 + 46u, (ushort)c.A0);
            }
            // When the halfword at +80 is below 13, the block first checks the word at
            // 2147745792-13928. On a frame where its low three bits are zero, func_801C55AC gets
            // 1865 and one object is requested with A0 = 70. That object is given +20 from the
            // byte at +132, moved 4 along +2 (subtracted for nonzero +20, added for zero) and 4
            // along +6, and +132 is XORed with 1. In this case +128 is then set to 0.
            c.V0 = m.ReadU16(c.S1 + 80u);
            c.V0 = (uint)((int)c.V0 < 13 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 2147745792u;
                c.V0 = m.ReadU32(c.V0 - 13928u);
                c.V0 = c.V0 & 7u;
                if (c.V0 == 0u)
                {
                    c.A0 = 1865u;
                    c.RA = 2149355140u;
                    func_801C55AC(c, i);
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149355156u;
                    Dispatcher.Call(c, i, 2149317988u);
                    c.S0 = c.V0;
                    if (c.S0 == 0u)
                    {
                        c.A0 = 70u;
                    }
                    else
                    {
                        c.A0 = 70u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149355180u;
                        Dispatcher.Call(c, i, 2149312456u);
                        c.V0 = m.ReadU8(c.S1 + 132u);
                        m.WriteU16(c.S0 + 20u, (ushort)c.V0);
                        c.V0 = m.ReadU16(c.S1 + 20u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = m.ReadU16(c.S0 + 2u);
                            c.V0 = c.V0 - 4u;
                        }
                        else
                        {
                            c.V0 = m.ReadU16(c.S0 + 2u);
                            c.V0 = c.V0 + 4u;
                        }
                        m.WriteU16(c.S0 + 2u, (ushort)c.V0);
                        c.V0 = m.ReadU16(c.S0 + 6u);
                        c.V0 = c.V0 + 4u;
                        m.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    }
                    c.V0 = m.ReadU8(c.S1 + 132u);
                    c.V0 = c.V0 ^ 1u;
                    m.WriteU8(c.S1 + 132u, (byte)c.V0);
                }
                m.WriteU16(c.S1 + 128u, (ushort)0);
            }
            else
            {
                // From 13 up, func_801C55AC gets 1865 only on a frame when the signed +128 is 0,
                // and +128 is then incremented. On frames where the low two bits of the same word
                // are zero, BO0_FindFirstUnkPrim2 is asked for a node from +124 with A1 = 2. A
                // found node is passed to BO0_UnkPolyFunc2, and the byte at +132 is written to +40
                // of its linked structure. +132 is XORed with 1 on each such frame, whether or not
                // a node was found.
                c.V0 = (uint)(short)m.ReadU16(c.S1 + 128u);
                if (c.V0 == 0u)
                {
                    c.A0 = 1865u;
                    c.RA = 2149355300u;
                    func_801C55AC(c, i);
                }
                c.V0 = m.ReadU16(c.S1 + 128u);
                c.V1 = 2147745792u;
                c.V1 = m.ReadU32(c.V1 - 13928u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 & 3u;
                if (c.V1 != 0u)
                {
                    m.WriteU16(c.S1 + 128u, (ushort)c.V0);
                }
                else
                {
                    m.WriteU16(c.S1 + 128u, (ushort)c.V0);
                    c.A0 = m.ReadU32(c.S1 + 124u);
                    c.A1 = 2u;
                    c.RA = 2149355340u;
                    BO0_FindFirstUnkPrim2(c, i);
                    c.S0 = c.V0;
                    if (c.S0 != 0u)
                    {
                        c.A0 = c.S0;
                        c.RA = 2149355360u;
                        BO0_UnkPolyFunc2(c, i);
                        c.V1 = m.ReadU32(c.S0);
                        c.V0 = m.ReadU8(c.S1 + 132u);
                        m.WriteU8(c.V1 + 40u, (byte)c.V0);
                    }
                    c.V0 = m.ReadU8(c.S1 + 132u);
                    c.V0 = c.V0 ^ 1u;
                    m.WriteU8(c.S1 + 132u, (byte)c.V0);
                }
            }
            // While bit 0x800000 of +52 is set, each node reached from +124 whose byte at +43 has
            // bit 8 set is passed to func_801C87E0. This walk follows the first-word link once per
            // step, where L35 follows it twice.
            c.V0 = m.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0u)
            {
                c.S0 = m.ReadU32(c.S1 + 124u);
                if (c.S0 != 0u)
                {
                    do
                    {
                        Interrupts.Poll(c, i);
                        c.V0 = m.ReadU8(c.S0 + 43u);
                        c.V0 = c.V0 & 8u;
                        if (c.V0 != 0u)
                        {
                            c.A0 = c.S0;
                            c.RA = 2149355456u;
                            func_801C87E0(c, i);
                        }
                        c.S0 = m.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
            }
            // When the base+8560 animation returns zero, one object is requested with A0 = 2,
            // given +48 = 2, and moved 16 along +6 and 8 along +2 (subtracted for nonzero +20).
            // Then +128 is set to 64, +86 is cleared, func_801C55AC gets 1683, and the step at +44
            // is incremented.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8560u;
            c.A1 = c.S1;
            c.RA = 2149355488u;
            BO0_AnimateEntity(c, i);
            if (c.V0 != 0u) goto L49;
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149355512u;
            Dispatcher.Call(c, i, 2149317988u);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149355536u;
                Dispatcher.Call(c, i, 2149312456u);
                c.V0 = m.ReadU16(c.S0 + 6u);
                c.V1 = 2u;
                m.WriteU16(c.S0 + 48u, (ushort)c.V1);
                c.V0 = c.V0 + 16u;
                m.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V0 = m.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = m.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 - 8u;
                }
                else
                {
                    c.V0 = m.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 + 8u;
                }
                m.WriteU16(c.S0 + 2u, (ushort)c.V0);
            }
            c.A0 = 1683u;
            c.V0 = 64u;
            m.WriteU16(c.S1 + 128u, (ushort)c.V0);
            m.WriteU16(c.S1 + 86u, (ushort)0);
            c.RA = 2149355620u;
            func_801C55AC(c, i);
            c.V0 = m.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            m.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto L49;
            // L48 runs the same pass over flagged nodes as L47 and counts +128 down; at zero the
            // record is destroyed. After L47 sets +128 to 64, that happens on the 64th frame spent
            // here.
            L48:
            c.V0 = m.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0u)
            {
                c.S0 = m.ReadU32(c.S1 + 124u);
                if (c.S0 != 0u)
                {
                    do
                    {
                        Interrupts.Poll(c, i);
                        c.V0 = m.ReadU8(c.S0 + 43u);
                        c.V0 = c.V0 & 8u;
                        if (c.V0 != 0u)
                        {
                            c.A0 = c.S0;
                            c.RA = 2149355704u;
                            func_801C87E0(c, i);
                        }
                        c.S0 = m.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
            }
            c.V0 = m.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            m.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0u)
            {
                c.A0 = c.S1;
                c.RA = 2149355756u;
                DestroyEntity_bo0(c, i);
            }
            // Common tail for the S1 blocks: a +86 halfword of 11 or 12 passes the unsigned test
            // (11-11 = 0 and 12-11 = 1 are below 2). That case sets +70 = 18 and +71 = 12, and
            // writes 0xFFF4, which is -12 as a signed halfword, to both +16 and +18, because V0
            // still holds it at L50. Any other value sets +70 = 4, +71 = 22, +16 = 1 and +18 = 4.
            L49:
            c.V0 = m.ReadU16(c.S1 + 86u);
            c.V0 = c.V0 - 11u;
            c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 18u;
            }
            else
            {
                c.V0 = 18u;
                m.WriteU8(c.S1 + 70u, (byte)c.V0);
                c.V0 = 12u;
                m.WriteU8(c.S1 + 71u, (byte)c.V0);
                c.V0 = 4294967284u;
                m.WriteU16(c.S1 + 16u, (ushort)c.V0);
                goto L50;
            }
            c.V0 = 4u;
            m.WriteU8(c.S1 + 70u, (byte)c.V0);
            c.V0 = 22u;
            m.WriteU8(c.S1 + 71u, (byte)c.V0);
            c.V0 = 1u;
            m.WriteU16(c.S1 + 16u, (ushort)c.V0);
            c.V0 = 4u;
            L50:
            m.WriteU16(c.S1 + 18u, (ushort)c.V0);
            // Restores RA, S1 and S0 from SP+24, SP+20 and SP+16 and releases 32 bytes of stack.
            L51:
            c.RA = m.ReadU32(c.SP + 24u);
            c.S1 = m.ReadU32(c.SP + 20u);
            c.S0 = m.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
} // namespace Recompiled
