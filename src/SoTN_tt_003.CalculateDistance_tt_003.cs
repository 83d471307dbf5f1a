/*
 * Computes small game-logic results on an emulated CPU. Each method takes its arguments from the
 * argument registers of a shared CpuContext, reads and writes memory through the PSMemory view of
 * IMemory, and leaves any result in c.V0. Methods that call others lower c.SP to make a frame,
 * save c.RA and the S registers they reuse, and set c.RA before each call. ProcessEvent walks a
 * table of 48-byte event records, keeps the matching ones on a linked list, and calls
 * CreateEventEntity to fill a free 188-byte slot from a record. ProcessSfxState is a state machine
 * whose steps call function pointers read from memory; like CreateEventEntity it hands a record to
 * the routine at 2149021944, and it uses the +48 and +52 offsets that CreateEventEntity fills. The
 * remaining methods are checks on global words that return 0, 1 or 2.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_tt_003
{
    /// <summary>
    /// Squares the differences between (A1, A2) and a point stored as signed halfwords at A0+2 and
    /// A0+6, sums them, scales the sum by 4096, and passes it to SoTN_main.SquareRoot12. The value
    /// that call leaves in V0 is then divided by 4096 with its sign kept. Example: a stored point
    /// (10, 20) with A1=13 and A2=24 gives dx=3 and dy=4, a sum of 25, and A0 = 25 &lt;&lt; 12 =
    /// 102400. The shifted sum wraps in 32 bits once dx² + dy² reaches 1 &lt;&lt; 20.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CalculateDistance_tt_003(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException unless m is a PSMemory. Memory access below goes
        // through ps, while calls still receive m.
        PSMemory ps = (PSMemory)m;

        // The 24-byte frame holds c.RA, because c.RA is overwritten before the square-root call
        // and must be reloaded from this slot on the way out.
        c.SP -= 24u;

        // Store return address
        ps.WriteU32(c.SP + 16u, c.RA);

        // The short cast sign-extends the halfword, so negative coordinates subtract correctly as
        // 32-bit values.
        c.V0 = unchecked((uint)(short)ps.ReadU16(c.A0 + 2u));
        c.A1 -= c.V0;

        // The square is formed in 64 bits and split into LO and HI. Only LO is used later, so a
        // square above 32 bits loses its high part.
        long prod = (long)(int)c.A1 * (long)(int)c.A1;
        c.LO = (uint)prod;
        c.HI = (uint)(prod >> 32);

        // This read must happen while A0 still holds the record pointer, because the next line
        // replaces A0 with the first square.
        c.V0 = unchecked((uint)(short)ps.ReadU16(c.A0 + 6u));
        c.A0 = c.LO;
        c.A2 -= c.V0;

        long prod2 = (long)(int)c.A2 * (long)(int)c.A2;
        c.LO = (uint)prod2;
        c.HI = (uint)(prod2 >> 32);

        c.V0 = c.LO;
        // Adds dx² + dy² and shifts the sum left by 12 to form the argument SquareRoot12 receives
        // in A0.
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 12;
        // SquareRoot12 is called as a plain C# method, so control comes back here regardless of
        // c.RA. The saved RA is reloaded afterwards.
        c.RA = 2149022480u;
        SoTN_main.SquareRoot12(c, m);

        // The arithmetic shift right by 12 removes the scaling and keeps the sign. For example, a
        // V0 of 20480 becomes 5.
        c.V0 = unchecked((uint)(((int)c.V0) >> 12));
        c.RA = ps.ReadU32(c.SP + 16u);
        c.SP += 24u;
        return;
    }

    /// <summary>
    /// Advances a per-record state kept as a halfword at A0+44, with the record pointer held in S0.
    /// States 0 to 8 select a code address from a table, and each known address jumps to a local
    /// step. A step either keeps the state, adds one, sets it to 4, or ends by storing 99 and
    /// handing the record to the routine at 2149021944. On the usual exit, the current state is
    /// copied to the global word at 2148990976+10688. Each function pointer is read from memory
    /// just before its Dispatcher.Call, so whatever is stored there at that moment is what runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ProcessSfxState_tt_003(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;

        // S0 keeps the record pointer across the Dispatcher calls. Both S0 and RA are restored at
        // the common exit.
        c.SP -= 24u;
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 20u, c.RA);

        c.V1 = ps.ReadU16(c.S0 + 44u);
        // The compare is unsigned, so any state of 9 or more skips the table and goes straight to
        // the exit, which republishes the state unchanged.
        c.V0 = unchecked((uint)(c.V1 < 9u ? 1u : 0u));

        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;

            // jump table
            c.At = 2148990976u;
            // The table entry address is 2148990976 + 10820 + state*4. For state 3 that is
            // 2148990976 + 10832.
            c.At = c.At + unchecked(c.V0);
            c.V0 = unchecked(ps.ReadU32(c.At + 10820u));
            uint jt = c.V0;
            // A tree of comparisons matches the loaded address against the nine known step
            // addresses. Each hit jumps to the label with the same number.
            if (jt <= 2149022680u)
            {
                if (jt <= 2149022624u)
                {
                    if (jt == 2149022560u)
                        goto L_2149022560;
                    if (jt == 2149022624u)
                        goto L_2149022624;
                }
                else
                {
                    if (jt == 2149022660u)
                        goto L_2149022660;
                    if (jt == 2149022680u)
                        goto L_2149022680;
                }
            }
            else
            {
                if (jt <= 2149022752u)
                {
                    if (jt == 2149022716u)
                        goto L_2149022716;
                    if (jt == 2149022752u)
                        goto L_2149022752;
                }
                else
                {
                    if (jt == 2149022844u)
                        goto L_2149022844;
                    if (jt == 2149022880u)
                        goto L_2149022880;
                    if (jt == 2149022912u)
                        goto L_2149022912;
                }
            }
            // An address outside that set is run through Dispatcher.Call, and the method returns
            // as soon as that call finishes.
            Dispatcher.Call(c, m, c.V0);
            return;

        // Stores 67239936 into record+52 on both paths. If the global word at 2147745792-14588 is
        // nonzero, the step ends with 99. Otherwise it calls the pointer at -14208; a nonzero
        // result calls the pointer at -14372 with A0=16 and advances the state, and a zero result
        // keeps the state.
        L_2149022560:
            c.V1 = 2147745792u;
            c.V1 = unchecked(ps.ReadU32(c.V1 - 14588u));
            c.V0 = 67239936u;

            if (c.V1 != 0u)
            {
                ps.WriteU32(c.S0 + 52u, c.V0);
                goto L_2149022912;
            }

            ps.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 2147745792u;
            c.V0 = unchecked(ps.ReadU32(c.V0 - 14208u));
            c.RA = 2149022600u;
            Dispatcher.Call(c, m, c.V0);

            if (c.V0 == 0u)
            {
                c.A0 = 16u;
                goto L_2149022952;
            }

            c.A0 = 16u;
            c.V0 = 2147745792u;
            c.V0 = unchecked(ps.ReadU32(c.V0 - 14372u));
            goto L_2149022824;

        // Calls the pointer at 2147745792-14204. A nonzero result advances the state by one; zero
        // leaves it for the next call.
        L_2149022624:
            c.V0 = 2147745792u;
            c.V0 = unchecked(ps.ReadU32(c.V0 - 14204u));
            c.RA = 2149022644u;
            Dispatcher.Call(c, m, c.V0);

            if (c.V0 != 0u)
            {
                goto L_2149022832;
            }

            goto L_2149022952;

        // Passes the halfword at record+48 in A0 to the pointer at -14372, then always advances
        // the state.
        L_2149022660:
            c.A0 = ps.ReadU16(c.S0 + 48u);
            c.V0 = 2147745792u;
            c.V0 = unchecked(ps.ReadU32(c.V0 - 14372u));
            goto L_2149022824;

        // A nonzero result from the pointer at -14344 advances the state, and zero holds it.
        L_2149022680:
            c.V0 = 2147745792u;
            c.V0 = unchecked(ps.ReadU32(c.V0 - 14344u));
            c.RA = 2149022700u;
            Dispatcher.Call(c, m, c.V0);

            if (c.V0 != 0u)
            {
                goto L_2149022832;
            }

            goto L_2149022952;

        // Calls the same pointer as the step above, with the outcome reversed: zero advances the
        // state and nonzero holds it.
        L_2149022716:
            c.V0 = 2147745792u;
            c.V0 = unchecked(ps.ReadU32(c.V0 - 14344u));
            c.RA = 2149022736u;
            Dispatcher.Call(c, m, c.V0);

            if (c.V0 != 0u)
            {
                goto L_2149022952;
            }

            goto L_2149022832;

        // If the global word at -14584 has bit 32 or bit 64 set, the step ends with 99 and makes
        // no calls. Otherwise it works like the first step with A0=17: it calls the pointer at
        // -14208, and on a nonzero result it calls -14372 and advances the state.
        L_2149022752:
            c.V0 = 2147745792u;
            c.V0 = unchecked(ps.ReadU32(c.V0 - 14584u));
            c.V0 = c.V0 & 96u;

            if (c.V0 != 0u)
            {
                c.V0 = 99u;
                goto L_2149022900;
            }

            c.V0 = 99u;
            c.V0 = 2147745792u;
            c.V0 = unchecked(ps.ReadU32(c.V0 - 14208u));
            c.RA = 2149022796u;
            Dispatcher.Call(c, m, c.V0);

            if (c.V0 == 0u)
            {
                c.A0 = 17u;
                goto L_2149022952;
            }

            c.A0 = 17u;
            c.V0 = 2147745792u;
            c.V0 = unchecked(ps.ReadU32(c.V0 - 14372u));

        // Shared tail for steps that have already loaded the -14372 pointer into V0 and set A0.
        // After the call it falls into the state increment.
        L_2149022824:
            c.RA = 2149022824u;
            Dispatcher.Call(c, m, c.V0);

        // Adds one to the halfword state and keeps only 16 bits, so 65535 wraps to 0. The common
        // exit then publishes the new value.
        L_2149022832:
            c.V0 = ps.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S0 + 44u, (ushort)(uint)(c.V0 & 0xFFFF));
            goto L_2149022952;

        // Calls the pointer at -14204. A nonzero result ends with 99 instead of advancing. On
        // zero, the 99 loaded here is replaced at the exit by the unchanged state.
        L_2149022844:
            c.V0 = 2147745792u;
            c.V0 = unchecked(ps.ReadU32(c.V0 - 14204u));
            c.RA = 2149022864u;
            Dispatcher.Call(c, m, c.V0);

            if (c.V0 == 0u)
            {
                c.V0 = 99u;
                goto L_2149022952;
            }

            c.V0 = 99u;
            goto L_2149022900;

        // Calls the pointer at -14372 with A0=10, then sets the state straight to 4 instead of
        // incrementing it.
        L_2149022880:
            c.V0 = 2147745792u;
            c.V0 = unchecked(ps.ReadU32(c.V0 - 14372u));
            c.A0 = 10u;
            c.RA = 2149022900u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 4u;
            ps.WriteU16(c.S0 + 44u, (ushort)(uint)(c.V0 & 0xFFFF));
            goto L_2149022952;

        L_2149022912:
            c.V0 = 99u;

        // Publishes V0 (99 on every path that reaches here) to 2148990976+10688. It then passes
        // the record in S0 as A0 to the routine at 2149021944 and skips the state republish.
        L_2149022900:
            c.At = 2148990976u;
            ps.WriteU32(c.At + 10688u, c.V0);
            c.A0 = c.S0;
            c.RA = 2149022932u;
            Dispatcher.Call(c, m, 2149021944u);
            goto L_2149022960;
        }

    // Common exit for steps that continue. It republishes the current halfword state, including
    // any increment just made, to the same global word.
    L_2149022952:
        c.V0 = ps.ReadU16(c.S0 + 44u);
        c.At = 2148990976u;
        ps.WriteU32(c.At + 10688u, c.V0);

    // Restores RA and S0 and releases the 24-byte frame.
    L_2149022960:
        c.RA = unchecked(ps.ReadU32(c.SP + 20u));
        c.S0 = unchecked(ps.ReadU32(c.SP + 16u));
        c.SP += 24u;
        return;
    }

    /// <summary>
    /// With A1 nonzero, it only clears a three-word cache at 2148990976+10704, +10708 and +10712,
    /// which forces a rebuild on a later call. With A1 zero, it compares that cache with three
    /// global words. If any differ, it caches the new key and rebuilds a linked list of matching
    /// records from a static table, spawning entities for records due now. If all match, it walks
    /// the existing list and counts down each node's timer. Every spawn passes the caller's A0 and
    /// two record words to CreateEventEntity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ProcessEvent_tt_003(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;

        // The 48-byte frame holds RA and S0 to S6, all restored at the single exit. S6 keeps the
        // caller's A0 for every CreateEventEntity call.
        c.SP -= 48u;
        ps.WriteU32(c.SP + 40u, c.S6);
        c.S6 = c.A0;
        ps.WriteU32(c.SP + 44u, c.RA);
        ps.WriteU32(c.SP + 36u, c.S5);
        ps.WriteU32(c.SP + 32u, c.S4);
        ps.WriteU32(c.SP + 28u, c.S3);
        ps.WriteU32(c.SP + 24u, c.S2);
        ps.WriteU32(c.SP + 20u, c.S1);

        // S0 is saved on both branches because the shared exit restores it, including on the reset
        // path.
        if (c.A1 == 0u)
        {
            ps.WriteU32(c.SP + 16u, c.S0);
        }
        else
        {
            ps.WriteU32(c.SP + 16u, c.S0);
            c.At = 2148990976u;
            ps.WriteU32(c.At + 10712u, 0u);
            c.At = 2148990976u;
            ps.WriteU32(c.At + 10708u, 0u);
            c.At = 2148990976u;
            ps.WriteU32(c.At + 10704u, 0u);
            goto L_2149023864;
        }

        // S5 and S4 are sign-extended halfwords. A record's +20 and +24 words must equal them
        // before it can spawn.
        c.S5 = 2147942400u;
        c.S5 = unchecked((uint)(short)ps.ReadU16(c.S5 + 12430u));

        c.V1 = 2148990976u;
        c.V1 = unchecked(ps.ReadU32(c.V1 + 10704u));

        c.V0 = 2147942400u;
        c.V0 = unchecked(ps.ReadU32(c.V0 - 13372u));

        c.S4 = 2147942400u;
        c.S4 = unchecked((uint)(short)ps.ReadU16(c.S4 + 12434u));

        // The cache counts as current only when all three saved words equal their globals. Any
        // single difference falls through to the rebuild.
        if (c.V1 == c.V0)
        {
            c.V1 = 2148990976u;
            c.V1 = unchecked(ps.ReadU32(c.V1 + 10708u));

            c.V0 = 2147942400u;
            c.V0 = unchecked(ps.ReadU32(c.V0 + 12464u));

            if (c.V1 == c.V0)
            {
                c.V1 = 2148990976u;
                c.V1 = unchecked(ps.ReadU32(c.V1 + 10712u));

                c.V0 = 2147942400u;
                c.V0 = unchecked(ps.ReadU32(c.V0 + 12468u));

                if (c.V1 == c.V0)
                {
                    goto L_2149023756;
                }
            }
        }

        // For the rebuild, S1 starts as the head-link address read from +10700 and the new key is
        // cached. V1 takes the +12 word of the first record (at 2148990976+8384), so a table
        // starting with -1 there skips the loop.
        c.V1 = 2147942400u;
        c.V1 = unchecked(ps.ReadU32(c.V1 + 12464u));

        c.S1 = 2148990976u;
        c.S1 = unchecked(ps.ReadU32(c.S1 + 10700u));

        c.V0 = 2147942400u;
        c.V0 = unchecked(ps.ReadU32(c.V0 - 13372u));

        c.A0 = 2147942400u;
        c.A0 = unchecked(ps.ReadU32(c.A0 + 12468u));

        c.At = 2148990976u;
        ps.WriteU32(c.At + 10708u, c.V1);

        c.V1 = 2148990976u;
        c.V1 = unchecked(ps.ReadU32(c.V1 + 8396u));

        c.At = 2148990976u;
        ps.WriteU32(c.At + 10704u, c.V0);

        c.V0 = uint.MaxValue;
        c.At = 2148990976u;
        ps.WriteU32(c.At + 10712u, c.A0);

        if (c.V1 == c.V0)
        {
            c.S3 = uint.MaxValue;
        }
        else
        {
            c.S3 = uint.MaxValue;
            c.S2 = 48u;

            // Each pass handles one 48-byte record at 2148990976+8336+S2, with S2 starting at 48.
            // S3 holds -1, which serves as both wildcard and end marker.
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = 2148990976u;
                c.V0 = c.V0 + 8336u;
                c.S0 = c.S2 + c.V0;
                // A +8 word of -1 matches anything. Any other value must equal the cached +10704
                // word, or the record is skipped.
                c.V1 = unchecked(ps.ReadU32(c.S0 + 8u));

                if (c.V1 != c.S3)
                {
                    c.V0 = 2148990976u;
                    c.V0 = unchecked(ps.ReadU32(c.V0 + 10704u));

                    if (c.V1 != c.V0)
                    {
                        goto L_2149023828;
                    }
                }

                // The sign of the +12 word selects a global condition. A negative value needs bit
                // 32 of the word at 2148073472+29856 set; zero or positive needs it clear.
                c.V0 = unchecked(ps.ReadU32(c.S0 + 12u));

                if (unchecked((int)c.V0) < 0)
                {
                    c.V0 = 2148073472u;
                    c.V0 = unchecked(ps.ReadU32(c.V0 + 29856u));
                    c.V0 = c.V0 & 32u;

                    if (c.V0 != 0u)
                    {
                        goto L_2149023376;
                    }

                    goto L_2149023828;
                }

                c.V0 = 2148073472u;
                c.V0 = unchecked(ps.ReadU32(c.V0 + 29856u));
                c.V0 = c.V0 & 32u;

                if (c.V0 != 0u)
                {
                    goto L_2149023828;
                }

            L_2149023376:
                c.V0 = unchecked(ps.ReadU32(c.S0 + 12u));

                c.V1 = 2148990976u;
                c.V1 = unchecked(ps.ReadU32(c.V1 + 10708u));

                if (unchecked((int)c.V0) < 0)
                {
                    c.V0 = unchecked(0u - c.V0);
                }

                // The +12 word is compared by absolute value with the cached +10708, so both -7
                // and 7 match a cached 7. Then +16 must equal the cached +10712. Failing either
                // test skips the record unlinked.
                if (c.V0 == c.V1)
                {
                    c.V1 = unchecked(ps.ReadU32(c.S0 + 16u));

                    c.V0 = 2148990976u;
                    c.V0 = unchecked(ps.ReadU32(c.V0 + 10712u));

                    if (c.V1 == c.V0)
                    {
                        c.V0 = unchecked(ps.ReadU32(c.S0 + 20u));

                        // A key-matching record whose +20 or +24 differs from S5 or S4 skips the
                        // spawn test but is still linked below.
                        if (c.V0 == c.S5)
                        {
                            c.V0 = unchecked(ps.ReadU32(c.S0 + 24u));

                            if (c.V0 == c.S4)
                            {
                                // The +28 word is an optional condition, and -1 means none. A
                                // negative value checks the byte at 2147745792-16916 plus its low
                                // 16 bits. When bit 30 (mask 1073741824) is set, the code also
                                // checks bit 0 of the byte at 2148073472+31076 plus the low 16
                                // bits. A nonzero result blocks the spawn, but the record is still
                                // linked.
                                c.V1 = unchecked(ps.ReadU32(c.S0 + 28u));

                                if (c.V1 != c.S3)
                                {
                                    if (unchecked((int)c.V1) >= 0)
                                    {
                                        c.V0 = 1073741824u;
                                    }
                                    else
                                    {
                                        c.V0 = 1073741824u;
                                        c.V0 = unchecked(c.V1 & 65535u);
                                        c.At = 2147745792u;
                                        c.At = c.At + c.V0;
                                        c.V0 = ps.ReadU8(c.At - 16916u);

                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = 1073741824u;
                                            goto L_2149023528;
                                        }

                                        c.V0 = 1073741824u;
                                    }

                                    c.V0 = c.V1 & c.V0;
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = unchecked(c.V1 & 65535u);
                                    }
                                    else
                                    {
                                        c.V0 = unchecked(c.V1 & 65535u);
                                        c.At = 2148073472u;
                                        c.At = c.At + c.V0;
                                        c.V0 = ps.ReadU8(c.At + 31076u);
                                        c.V0 = c.V0 & 1u;

                                        if (c.V0 != 0u)
                                        {
                                            goto L_2149023528;
                                        }
                                    }
                                }

                                // A nonzero +32 is a delay: +4 becomes +32 - 1 (5 gives 4) and
                                // nothing spawns now. A zero +32 spawns at once.
                                c.V0 = unchecked(ps.ReadU32(c.S0 + 32u));

                                if (c.V0 != 0u)
                                {
                                    ps.WriteU32(c.S0 + 4u, 0u);
                                    goto L_2149023532;
                                }

                                ps.WriteU32(c.S0 + 4u, 0u);

                                c.A1 = unchecked(ps.ReadU32(c.S0 + 36u));
                                c.A2 = unchecked(ps.ReadU32(c.S0 + 40u));
                                c.A0 = c.S6;
                                c.RA = 2149023556u;
                                // Spawns with A1 = +36 and A2 = +40. If CreateEventEntity finds no
                                // free slot, it still returns normally.
                                CreateEventEntity_tt_003(c, m);

                                // A nonzero +44 makes the record one-shot: after spawning, it is
                                // left off the list.
                                c.V0 = unchecked(ps.ReadU32(c.S0 + 44u));

                                if (c.V0 != 0u)
                                {
                                    goto L_2149023828;
                                }
                            }
                        }

                    // If +32 is zero, the record is linked with +4 unchanged here. If +32 is
                    // nonzero, +4 is first set to +32 - 1.
                    L_2149023528:
                        c.V0 = unchecked(ps.ReadU32(c.S0 + 32u));

                        if (c.V0 == 0u)
                        {
                            goto L_2149023536;
                        }

                    L_2149023532:
                        c.V0 = unchecked(ps.ReadU32(c.S0 + 32u));
                        c.V0 = c.V0 - 1u;
                        ps.WriteU32(c.S0 + 4u, c.V0);

                    // Appends the record by writing its address into the word at S1. That word is
                    // first the head slot, then the previous record's +0, so +0 of each record is
                    // its next pointer.
                    L_2149023536:
                        ps.WriteU32(c.S1, c.S0);
                        c.S1 = c.S0;
                    }
                }

            // Moves to the next record. The loop stops once that record's +12 word is -1, so the
            // marker record itself is never processed.
            L_2149023828:
                c.S2 = c.S2 + 48u;

                c.At = 2148990976u;
                c.At = c.At + c.S2;
                c.V0 = unchecked(ps.ReadU32(c.At + 8348u));
            }
            while (c.V0 != c.S3);
        }

        // Ends the list with a zero next pointer. If nothing was linked, this clears the head.
        ps.WriteU32(c.S1, 0u);
        goto L_2149023864;

    // In the walk path, S1 is the address of the link pointing at the current node, so a node can
    // be unlinked by overwriting that word.
    L_2149023756:
        c.S1 = 2148990976u;
        c.S1 = unchecked(ps.ReadU32(c.S1 + 10700u));

        while (true)
        {
            Interrupts.Poll(c, m);

            // A zero link ends the walk.
            c.V0 = unchecked(ps.ReadU32(c.S1));

            if (c.V0 == 0u)
            {
                break;
            }

            c.V1 = unchecked(ps.ReadU32(c.S1));
            c.V0 = unchecked(ps.ReadU32(c.V1 + 20u));

            // Only nodes whose +20 and +24 still equal S5 and S4, and whose +28 condition passes
            // the same tests as in the rebuild, are timed. Others are passed over.
            if (c.V0 == c.S5)
            {
                c.V0 = unchecked(ps.ReadU32(c.V1 + 24u));

                if (c.V0 != c.S4)
                {
                    c.V0 = uint.MaxValue;
                }
                else
                {
                    c.V0 = uint.MaxValue;
                    c.V1 = unchecked(ps.ReadU32(c.V1 + 28u));

                    if (c.V1 != c.V0)
                    {
                        if (unchecked((int)c.V1) >= 0)
                        {
                            c.V0 = 1073741824u;
                        }
                        else
                        {
                            c.V0 = 1073741824u;
                            c.V0 = unchecked(c.V1 & 65535u);
                            c.At = 2147745792u;
                            c.At = c.At + c.V0;
                            c.V0 = ps.ReadU8(c.At - 16916u);

                            if (c.V0 != 0u)
                            {
                                c.V0 = 1073741824u;
                                goto L_2149023852;
                            }

                            c.V0 = 1073741824u;
                        }

                        c.V0 = c.V1 & c.V0;

                        if (c.V0 == 0u)
                        {
                            c.V0 = unchecked(c.V1 & 65535u);
                        }
                        else
                        {
                            c.V0 = unchecked(c.V1 & 65535u);
                            c.At = 2148073472u;
                            c.At = c.At + c.V0;
                            c.V0 = ps.ReadU8(c.At + 31076u);
                            c.V0 = c.V0 & 1u;

                            if (c.V0 != 0u)
                            {
                                goto L_2149023852;
                            }
                        }
                    }

                    // A nonzero counter at +4 is decremented and stored; a counter at zero spawns.
                    // A counter of 2 spawns on the third visit.
                    c.V1 = unchecked(ps.ReadU32(c.S1));
                    c.V0 = unchecked(ps.ReadU32(c.V1 + 4u));

                    if (c.V0 != 0u)
                    {
                        c.V0 = c.V0 - 1u;
                    }
                    else
                    {
                        c.V0 = c.V0 - 1u;
                        c.A1 = unchecked(ps.ReadU32(c.V1 + 36u));
                        c.A2 = unchecked(ps.ReadU32(c.V1 + 40u));
                        c.A0 = c.S6;
                        c.RA = 2149023848u;

                        // Spawns with the node's +36 and +40 as A1 and A2, while S6 still holds
                        // the caller's A0.
                        CreateEventEntity_tt_003(c, m);

                        c.V1 = unchecked(ps.ReadU32(c.S1));
                        c.V0 = unchecked(ps.ReadU32(c.V1 + 44u));

                        // For a one-shot node, its next pointer replaces the link at S1. The loop
                        // continues without advancing S1, so the following node is examined next.
                        if (c.V0 != 0u)
                        {
                            c.V0 = unchecked(ps.ReadU32(c.V1));
                            ps.WriteU32(c.S1, c.V0);
                            continue;
                        }

                        // A repeating node reloads its counter from +32 itself, whereas the
                        // rebuild stores +32 - 1.
                        c.V0 = unchecked(ps.ReadU32(c.V1 + 32u));
                    }

                    ps.WriteU32(c.V1 + 4u, c.V0);
                }
            }

        // Moves S1 to the current node, so the next read fetches that node's next pointer.
        L_2149023852:
            c.S1 = unchecked(ps.ReadU32(c.S1));
        }

    // Single exit for every path: reloads RA and S0 to S6 and releases the 48-byte frame.
    L_2149023864:
        c.RA = unchecked(ps.ReadU32(c.SP + 44u));
        c.S6 = unchecked(ps.ReadU32(c.SP + 40u));
        c.S5 = unchecked(ps.ReadU32(c.SP + 36u));
        c.S4 = unchecked(ps.ReadU32(c.SP + 32u));
        c.S3 = unchecked(ps.ReadU32(c.SP + 28u));
        c.S2 = unchecked(ps.ReadU32(c.SP + 24u));
        c.S1 = unchecked(ps.ReadU32(c.SP + 20u));
        c.S0 = unchecked(ps.ReadU32(c.SP + 16u));
        c.SP += 48u;
        return;
    }

    /// <summary>
    /// Searches three 188-byte slots starting at 2147942400+14212 for one whose halfword at +38 is
    /// zero. If all three are in use, it returns without writing anything. A free slot is first
    /// passed to the routine at 2149021944, then filled from the source object in A0 and from A1
    /// and A2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEventEntity_tt_003(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;

        c.SP -= 40u;
        ps.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;

        ps.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A1;

        ps.WriteU32(c.SP + 28u, c.S3);
        c.S3 = c.A2;

        c.A0 = 0u;
        ps.WriteU32(c.SP + 16u, c.S0);
        // S0 walks the slot addresses, while A0 counts the slots checked.
        c.S0 = 2147942400u;
        c.S0 = c.S0 + 14212u;

        ps.WriteU32(c.SP + 32u, c.RA);

        while (true)
        {
            Interrupts.Poll(c, m);

            c.V1 = c.S0;
            c.V0 = ps.ReadU16(c.V1 + 38u);
            if (c.V0 == 0u)
            {
                c.A0 = c.A0 + 1u;
                goto L_2149023992;
            }

            c.A0 = c.A0 + 1u;
            // The signed compare stops after the third slot: with all three busy, the count
            // reaches 3 and the loop breaks.
            c.V0 = ((int)c.A0 < 3) ? 1u : 0u;
            if (c.V0 == 0u)
                break;

            c.S0 = c.V1 + 188u;
        }

        // On the no-free-slot path this advance has no lasting effect, because S0 is restored at
        // the exit.
        c.S0 = c.V1 + 188u;
        goto L_2149024020;

    // The slot is handed to the routine at 2149021944 before any field below is written, so the
    // stores that follow decide the final values at those offsets.
    L_2149023992:
        c.A0 = c.S0;
        c.RA = 2149024048u;
        Dispatcher.Call(c, m, 2149021944u);

        // +38 gets the low 16 bits of A1 and also marks the slot busy. An A1 whose low 16 bits are
        // zero leaves the slot looking free to the next search.
        ps.WriteU16(c.S0 + 38u, (ushort)(c.S2 & 0xFFFF));

        c.V0 = ps.ReadU16(c.S1 + 36u);
        ps.WriteU16(c.S0 + 36u, (ushort)(c.V0 & 0xFFFF));

        c.V1 = ps.ReadU16(c.S1 + 20u);
        c.V0 = 67108864u;
        ps.WriteU32(c.S0 + 52u, c.V0);
        ps.WriteU16(c.S0 + 20u, (ushort)(c.V1 & 0xFFFF));

        // Copies the source's +0 and +4 words, and +140 keeps a pointer back to the source. +48
        // takes the low 16 bits of A2, and +52 is set to 67108864.
        c.V0 = unchecked(ps.ReadU32(c.S1));
        ps.WriteU32(c.S0 + 0u, c.V0);
        c.V0 = unchecked(ps.ReadU32(c.S1 + 4u));
        ps.WriteU32(c.S0 + 140u, c.S1);
        ps.WriteU16(c.S0 + 48u, (ushort)(c.S3 & 0xFFFF));
        ps.WriteU32(c.S0 + 4u, c.V0);

    // Restores S0 to S3 and RA. Both the filled-slot and no-slot paths end here.
    L_2149024020:
        // epilogue
        c.RA = unchecked(ps.ReadU32(c.SP + 32u));
        c.S3 = unchecked(ps.ReadU32(c.SP + 28u));
        c.S2 = unchecked(ps.ReadU32(c.SP + 24u));
        c.S1 = unchecked(ps.ReadU32(c.SP + 20u));
        c.S0 = unchecked(ps.ReadU32(c.SP + 16u));
        c.SP += 40u;
        return;
    }

    // Recompiled function
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void IsMovementAllowed_tt_003(CpuContext c, IMemory m)
    {
        // Returns 1 or 0 in c.V0. The signed words at 2147942400+13284 and +13280 are each tested
        // by sign against the flag word at +12064. A negative or positive value whose matching bit
        // is clear returns 1 at once: bits 1 and 2 for the first word, 8 and 4 for the second.
        // Otherwise, A0 = 0 returns 0, and a nonzero A0 compares two pairs of halfwords.
        PSMemory ps = (PSMemory)m;

        c.V0 = 2147942400u;
        c.V0 = unchecked(ps.ReadU32(c.V0 + 13284u));
        if (unchecked((int)c.V0) < 0)
        {
            c.V0 = 2147942400u;
            c.V0 = unchecked(ps.ReadU32(c.V0 + 12064u));
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
                return;
            }

            c.V0 = 1u;
            c.V0 = 2147942400u;
            c.V0 = unchecked(ps.ReadU32(c.V0 + 13284u));
        }

        // If the word was negative, the reload above restored its value after V0 held the flag
        // word, so this test fails. A zero value skips both of its bit tests.
        if (unchecked((int)c.V0) > 0)
        {
            c.V0 = 2147942400u;
            c.V0 = unchecked(ps.ReadU32(c.V0 + 12064u));
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
                return;
            }

            c.V0 = 1u;
        }

        c.V0 = 2147942400u;
        c.V0 = unchecked(ps.ReadU32(c.V0 + 13280u));
        if (unchecked((int)c.V0) < 0)
        {
            c.V0 = 2147942400u;
            c.V0 = unchecked(ps.ReadU32(c.V0 + 12064u));
            c.V0 = c.V0 & 8u;
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
                return;
            }

            c.V0 = 1u;
            c.V0 = 2147942400u;
            c.V0 = unchecked(ps.ReadU32(c.V0 + 13280u));
        }

        if (unchecked((int)c.V0) > 0)
        {
            c.V0 = 2147942400u;
            c.V0 = unchecked(ps.ReadU32(c.V0 + 12064u));
            c.V0 = c.V0 & 4u;
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
                return;
            }

            c.V0 = 1u;
        }

        if (c.A0 == 0u)
        {
            c.V0 = 0u;
            return;
        }

        c.V0 = 0u;

        // If the halfwords at +12144 and +13316 differ, the result is 1; if they are equal and
        // nonzero, the result is also 1. When both are zero, the pair at +12146 and +13318
        // decides.
        c.V1 = 2147942400u;
        c.V1 = ps.ReadU16(c.V1 + 12144u);

        c.V0 = 2147942400u;
        c.V0 = ps.ReadU16(c.V0 + 13316u);

        if (c.V1 == c.V0)
        {
            if (c.V1 != 0u)
            {
                c.V0 = 1u;
                return;
            }

            c.V0 = 1u;

            c.V1 = 2147942400u;
            c.V1 = ps.ReadU16(c.V1 + 12146u);

            c.V0 = 2147942400u;
            c.V0 = ps.ReadU16(c.V0 + 13318u);

            // If the second pair is equal, the result is 0 when the value is 0 or 4 and 1
            // otherwise; for example, 3 gives 3 ^ 4 = 7, so 1. An unequal second pair returns 1.
            if (c.V1 == c.V0)
            {
                if (c.V1 == 0u)
                {
                    c.V0 = 0u;
                    return;
                }

                c.V0 = 0u;
                c.V0 = c.V1 ^ 4u;

                c.V0 = (0u < c.V0) ? 1u : 0u;
                return;
            }
        }

        c.V0 = 1u;
        return;
    }

    // Recompiled function
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckAllEntitiesValid_tt_003(CpuContext c, IMemory m)
    {
        // Scans 128 records of 188 bytes, with A0 starting at 2147942400+25366. It returns 1 in
        // c.V0 at the first record that passes every test, and 0 if none does. Relative to A0, the
        // tests are: halfwords at -24 and -2 nonzero, bit 2097152 of the word at -10 clear, signed
        // halfword at -60 from -16 to 272, at -56 from 0 to 240, and at +0 below 28672.
        PSMemory ps = (PSMemory)m;

        c.A1 = 0u;
        // A2 holds the mask applied to each record's -10 word, and A1 counts records.
        c.A2 = 2097152u;
        c.A0 = 2147942400u;
        c.A0 = c.A0 + 25366u;

        while (true)
        {
            Interrupts.Poll(c, m);

            c.V0 = ps.ReadU16(c.A0 - 24u);
            if (c.V0 != 0u)
            {
                c.V0 = ps.ReadU16(c.A0 - 2u);
                if (c.V0 != 0u)
                {
                    c.V0 = unchecked(ps.ReadU32(c.A0 - 10u));
                    c.V0 = c.V0 & c.A2;
                    if (c.V0 == 0u)
                    {
                        // A value below -16 skips the record. The value -16 itself goes on to the
                        // upper bound, where 272 passes and 273 fails.
                        c.V1 = unchecked((uint)(short)ps.ReadU16(c.A0 - 60u));

                        c.V0 = unchecked((uint)(((int)c.V1 < -16) ? 1 : 0));

                        if (c.V0 != 0u)
                        {
                            c.V0 = unchecked((uint)(((int)c.V1 < 273) ? 1 : 0));
                        }
                        else
                        {
                            c.V0 = unchecked((uint)(((int)c.V1 < 273) ? 1 : 0));
                            if (c.V0 != 0u)
                            {
                                c.V1 = unchecked((uint)(short)ps.ReadU16(c.A0 - 56u));

                                c.V0 = unchecked((uint)(((int)c.V1 < 241) ? 1 : 0));

                                // The halfword at -56 must be non-negative and under 241: 240
                                // passes, while 241 and -1 fail.
                                if (c.V0 != 0u && unchecked((int)c.V1) >= 0)
                                {
                                    c.V0 = unchecked((uint)(short)ps.ReadU16(c.A0));

                                    c.V0 = unchecked((uint)(((int)c.V0 < 28672) ? 1 : 0));

                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = 1u;
                                        return;
                                    }

                                    c.V0 = 1u;
                                }
                            }
                        }
                    }
                }
            }

            // Once the 128th record has been checked, the loop exits and 0 is returned.
            c.A1 = c.A1 + 1u;

            c.V0 = unchecked((uint)(((int)c.A1 < 128) ? 1 : 0));

            if (c.V0 == 0u)
                break;

            c.A0 = c.A0 + 188u;
        }

        c.A0 = c.A0 + 188u;

        c.V0 = 0u;

        return;
    }

    /// <summary>
    /// Returns 0, 1 or 2 from two globals. The first is whether the word at 2148073472+29856 lies
    /// in 32..52. The second is whether the halfword at 2147745792-14584 is 34, 32 or anything
    /// else. In range, 34 gives 1, 32 gives 0 and any other value gives 2. Out of range, 34 gives
    /// 0, 32 gives 1 and any other value gives 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ServantUnk0_tt_003(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;

        // ProcessEvent tests bit 32 of this same word.
        c.V0 = 2148073472u;
        c.V0 = unchecked(ps.ReadU32(c.V0 + 29856u));

        // Subtracting 32 and comparing unsigned below 21 tests 32..52 in one step. For example, 40
        // becomes 8 and is in range, while 31 wraps to 4294967295 and is out of range.
        c.V0 = c.V0 - 32u;

        c.V0 = unchecked((uint)((c.V0 < 21u) ? 1 : 0));

        if (c.V0 == 0u)
        {
            c.V0 = 34u;
        }
        else
        {
            c.V0 = 34u;
            c.V1 = 2147745792u;
            c.V1 = ps.ReadU16(c.V1 - 14584u);

            if (c.V1 != c.V0)
            {
                c.V0 = c.V1 ^ 32u;
            }
            else
            {
                c.V0 = c.V1 ^ 32u;
                c.V0 = 1u;
                return;
            }

            // V1 ^ 32 is nonzero exactly when V1 is not 32, and the shift turns that 1 into 2.
            c.V0 = (uint)(0u < c.V0 ? 1u : 0u);
            c.V0 = c.V0 << 1;
            return;
        }

        // The same halfword is reloaded for the out-of-range case. ProcessSfxState masks the word
        // at this address with 96.
        c.A0 = 2147745792u;
        c.A0 = ps.ReadU16(c.A0 - 14584u);

        if (c.A0 != c.V0)
        {
            c.V1 = 32u;
        }
        else
        {
            c.V1 = 32u;
            c.V0 = 0u;
            return;
        }

        if (c.A0 == c.V1)
        {
            c.V0 = 1u;
            return;
        }

        c.V0 = 1u;
        c.V0 = 2u;
        return;
    }
}
