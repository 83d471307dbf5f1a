/*
 * Register-level routines that work on a CpuContext and PSMemory, where S0 or A0 holds the address
 * of an entity record and its fields are reached at fixed byte offsets. func_801B76E4 moves an
 * entity through a state field at +44 and a sub-state at +46, copies fields from a reference
 * entity 1504 or 1692 bytes before it, can store a pointer into a table with 52-byte spacing at
 * +124, and then derives +16 and +18 from the angle at +30. func_801B757C, func_801B75EC and
 * func_801B75F0 share one tail: it passes packed X/Y coordinates to func_801B65C0 twice and then
 * walks the node chain at +124. All three release a 664-byte frame that they never allocate.
 * func_801B7BAC initialises an entity while its +44 is 0 and copies its position from the entity
 * pointed to by +140, and func_801B7C44 searches a linked node list for a run of flagged nodes.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_bo0
    {
        /// <summary>
        /// Sets three bytes of the entity at S0 and eight stack halfwords, calls func_801B6520,
        /// stores 3 into +46 when a byte outside the entity equals 3, then runs the shared tail. It
        /// saves nothing and allocates no frame. Instead it expects SP to point at a 664-byte frame
        /// whose saved RA is at +660 and saved S0 at +656, and it pops that frame on exit. A caller
        /// must set up that frame exactly, or RA, S0 and SP come back wrong.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B757C(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // A0 and A1 are both derived from the incoming A1. A3 is built from the A2 set on the
            // next line, not from the caller's A2, so it is always 393216 | 65280 = 458496.
            c.A0 = (uint)(c.A1 | 256UL);
            c.A1 = (uint)(c.A1 | 65024UL);
            c.A2 = 393216U;
            c.A3 = (uint)(c.A2 | 65280UL);
            c.V0 = 1U;
            // Entity bytes +148, +145 and +144 receive 1, 29 and 33. V1 is set to 6 here for the
            // stack stores that follow.
            mem.WriteU8(c.S0 + 148, (byte)c.V0);
            c.V0 = 29U;
            mem.WriteU8(c.S0 + 145, (byte)c.V0);
            c.V0 = 33U;
            c.V1 = 6U;
            mem.WriteU8(c.S0 + 144, (byte)c.V0);
            c.V0 = 4294967040U;
            mem.WriteU16(c.SP + 24, (ushort)c.V0);
            c.V0 = 256U;
            // Taken together, the stores leave these halfword pairs: SP+16/18 = (0, 6), SP+24/26 =
            // (65280, 6), SP+32/34 = (256, 10), SP+40/42 = (65024, 10).
            mem.WriteU16(c.SP + 18, (ushort)c.V1);
            mem.WriteU16(c.SP + 26, (ushort)c.V1);
            c.V1 = 10U;
            mem.WriteU16(c.SP + 32, (ushort)c.V0);
            c.V0 = 4294966784U;
            mem.WriteU16(c.SP + 16, (ushort)0);
            mem.WriteU16(c.SP + 34, (ushort)c.V1);
            mem.WriteU16(c.SP + 40, (ushort)c.V0);
            mem.WriteU16(c.SP + 42, (ushort)c.V1);
            // RA is loaded with a fixed return value immediately before each call, and every call
            // in these methods keeps this pairing.
            c.RA = 2149283292U;
            func_801B6520(c, m);
            // The byte at S0-1161 lies before the entity record, not inside it. The two branches
            // differ only in the store of 3 into +46, which happens when that byte equals 3.
            c.V1 = (uint)mem.ReadU8(c.S0 - 1161);
            c.V0 = 3U;
            if (c.V1 != c.V0)
            {
                c.V0 = 3U;
            }
            else
            {
                c.V0 = 3U;
                mem.WriteU16(c.S0 + 46, (ushort)c.V0);
            }
            // Start of the shared tail, which also appears in the two entry points below. X at +2
            // and Y at +6 are staged through stack slots SP+48 and SP+50 and packed into A0 as (Y
            // << 16) | X. For example, X = 0x0040 and Y = 0x0080 give A0 = 0x00800040. A1 is the
            // address of +136, A2 is the chain head word at +124, and A3 is 1.
            c.A2 = (uint)mem.ReadU32(c.S0 + 124);
            c.V0 = (uint)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(c.S0 + 136);
            mem.WriteU16(c.SP + 48, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU16(c.S0 + 6);
            c.A3 = 1U;
            mem.WriteU16(c.SP + 50, (ushort)c.V0);
            c.A0 = (uint)mem.ReadU16(c.SP + 50);
            c.V0 = (uint)mem.ReadU16(c.SP + 48);
            c.A0 = (uint)((ulong)c.A0 << 16);
            c.A0 = (uint)(c.V0 | c.A0);
            c.RA = 2149283360U;
            func_801B65C0(c, m);
            // The second call is chained on the first: the first call's return value in V0 becomes
            // A2. A1 is now the address of +128, A3 is 0, and the same packed coordinates go in
            // A0.
            c.A1 = (uint)(c.S0 + 128);
            c.V1 = (uint)mem.ReadU16(c.S0 + 2);
            c.A2 = c.V0;
            mem.WriteU16(c.SP + 48, (ushort)c.V1);
            c.V0 = (uint)mem.ReadU16(c.S0 + 6);
            c.A3 = 0U;
            mem.WriteU16(c.SP + 50, (ushort)c.V0);
            c.A0 = (uint)mem.ReadU16(c.SP + 50);
            c.V1 = (uint)mem.ReadU16(c.SP + 48);
            c.A0 = (uint)((ulong)c.A0 << 16);
            c.A0 = (uint)(c.V1 | c.A0);
            c.RA = 2149283408U;
            func_801B65C0(c, m);
            // When bit 15 of +22 is set, the low 12 bits of +22 are written into +14 of every node
            // in the chain that starts at word +124. Each node's first word links to the next
            // node, and a zero link ends the walk. For example, +22 = 33305 writes 537.
            c.V0 = (uint)mem.ReadU16(c.S0 + 22);
            c.V0 = (uint)(c.V0 & 32768UL);
            if (c.V0 != 0)
            {
                c.A2 = (uint)mem.ReadU32(c.S0 + 124);
                if (c.A2 != 0)
                {
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)mem.ReadU16(c.S0 + 22);
                        c.V0 = (uint)(c.V0 & 4095U);
                        mem.WriteU16(c.A2 + 14, (ushort)c.V0);
                        c.A2 = (uint)mem.ReadU32(c.A2);
                    } while (c.A2 != 0);
                }
            }
            // A nonzero byte at S0-1161 rewrites the same nodes, setting +26 to 21 and +14 to 537.
            // Because this runs after the bit-15 copy, its +14 value wins. With an empty chain,
            // only V1 changes.
            c.V0 = (uint)mem.ReadU8(c.S0 - 1161);
            if (c.V0 != 0)
            {
                c.A2 = (uint)mem.ReadU32(c.S0 + 124);
                if (c.A2 == 0)
                {
                    c.V1 = 21U;
                }
                else
                {
                    c.V1 = 21U;
                    c.V0 = 537U;
                    do
                    {
                        Interrupts.Poll(c, m);
                        mem.WriteU16(c.A2 + 26, (ushort)c.V1);
                        mem.WriteU16(c.A2 + 14, (ushort)c.V0);
                        c.A2 = (uint)mem.ReadU32(c.A2);
                    } while (c.A2 != 0);
                }
            }
            // Pops the 664-byte frame described above and restores RA and S0 from it.
            c.RA = (uint)mem.ReadU32(c.SP + 660);
            c.S0 = (uint)mem.ReadU32(c.SP + 656);
            c.SP = (uint)(c.SP + 664);
        }
        /// <summary>
        /// Second entry point into the same sequence: it first stores the incoming V0 into +46,
        /// then runs the tail of func_801B757C unchanged. It has the same requirement for a
        /// 664-byte caller frame and restores RA and S0 from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B75EC(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            mem.WriteU16(c.S0 + 46, (ushort)c.V0);
            c.A2 = (uint)mem.ReadU32(c.S0 + 124);
            c.V0 = (uint)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(c.S0 + 136);
            mem.WriteU16(c.SP + 48, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU16(c.S0 + 6);
            c.A3 = 1U;
            mem.WriteU16(c.SP + 50, (ushort)c.V0);
            c.A0 = (uint)mem.ReadU16(c.SP + 50);
            c.V0 = (uint)mem.ReadU16(c.SP + 48);
            c.A0 = (uint)((ulong)c.A0 << 16);
            c.A0 = (uint)(c.V0 | c.A0);
            c.RA = 2149283360U;
            func_801B65C0(c, m);
            c.A1 = (uint)(c.S0 + 128);
            c.V1 = (uint)mem.ReadU16(c.S0 + 2);
            c.A2 = c.V0;
            mem.WriteU16(c.SP + 48, (ushort)c.V1);
            c.V0 = (uint)mem.ReadU16(c.S0 + 6);
            c.A3 = 0U;
            mem.WriteU16(c.SP + 50, (ushort)c.V0);
            c.A0 = (uint)mem.ReadU16(c.SP + 50);
            c.V1 = (uint)mem.ReadU16(c.SP + 48);
            c.A0 = (uint)((ulong)c.A0 << 16);
            c.A0 = (uint)(c.V1 | c.A0);
            c.RA = 2149283408U;
            func_801B65C0(c, m);
            c.V0 = (uint)mem.ReadU16(c.S0 + 22);
            c.V0 = (uint)(c.V0 & 32768UL);
            if (c.V0 != 0)
            {
                c.A2 = (uint)mem.ReadU32(c.S0 + 124);
                if (c.A2 != 0)
                {
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)mem.ReadU16(c.S0 + 22);
                        c.V0 = (uint)(c.V0 & 4095U);
                        mem.WriteU16(c.A2 + 14, (ushort)c.V0);
                        c.A2 = (uint)mem.ReadU32(c.A2);
                    } while (c.A2 != 0);
                }
            }
            c.V0 = (uint)mem.ReadU8(c.S0 - 1161);
            if (c.V0 != 0)
            {
                c.A2 = (uint)mem.ReadU32(c.S0 + 124);
                if (c.A2 == 0)
                {
                    c.V1 = 21U;
                }
                else
                {
                    c.V1 = 21U;
                    c.V0 = 537U;
                    do
                    {
                        Interrupts.Poll(c, m);
                        mem.WriteU16(c.A2 + 26, (ushort)c.V1);
                        mem.WriteU16(c.A2 + 14, (ushort)c.V0);
                        c.A2 = (uint)mem.ReadU32(c.A2);
                    } while (c.A2 != 0);
                }
            }
            c.RA = (uint)mem.ReadU32(c.SP + 660);
            c.S0 = (uint)mem.ReadU32(c.SP + 656);
            c.SP = (uint)(c.SP + 664);
        }
        /// <summary>
        /// Third entry point: the tail alone, with no store to +46. The incoming V0 is overwritten
        /// before it is used. It has the same requirement for a 664-byte caller frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B75F0(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A2 = (uint)mem.ReadU32(c.S0 + 124);
            c.V0 = (uint)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(c.S0 + 136);
            mem.WriteU16(c.SP + 48, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU16(c.S0 + 6);
            c.A3 = 1U;
            mem.WriteU16(c.SP + 50, (ushort)c.V0);
            c.A0 = (uint)mem.ReadU16(c.SP + 50);
            c.V0 = (uint)mem.ReadU16(c.SP + 48);
            c.A0 = (uint)((ulong)c.A0 << 16);
            c.A0 = (uint)(c.V0 | c.A0);
            c.RA = 2149283360U;
            func_801B65C0(c, m);
            c.A1 = (uint)(c.S0 + 128);
            c.V1 = (uint)mem.ReadU16(c.S0 + 2);
            c.A2 = c.V0;
            mem.WriteU16(c.SP + 48, (ushort)c.V1);
            c.V0 = (uint)mem.ReadU16(c.S0 + 6);
            c.A3 = 0U;
            mem.WriteU16(c.SP + 50, (ushort)c.V0);
            c.A0 = (uint)mem.ReadU16(c.SP + 50);
            c.V1 = (uint)mem.ReadU16(c.SP + 48);
            c.A0 = (uint)((ulong)c.A0 << 16);
            c.A0 = (uint)(c.V1 | c.A0);
            c.RA = 2149283408U;
            func_801B65C0(c, m);
            c.V0 = (uint)mem.ReadU16(c.S0 + 22);
            c.V0 = (uint)(c.V0 & 32768UL);
            if (c.V0 != 0)
            {
                c.A2 = (uint)mem.ReadU32(c.S0 + 124);
                if (c.A2 != 0)
                {
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)mem.ReadU16(c.S0 + 22);
                        c.V0 = (uint)(c.V0 & 4095U);
                        mem.WriteU16(c.A2 + 14, (ushort)c.V0);
                        c.A2 = (uint)mem.ReadU32(c.A2);
                    } while (c.A2 != 0);
                }
            }
            c.V0 = (uint)mem.ReadU8(c.S0 - 1161);
            if (c.V0 != 0)
            {
                c.A2 = (uint)mem.ReadU32(c.S0 + 124);
                if (c.A2 == 0)
                {
                    c.V1 = 21U;
                }
                else
                {
                    c.V1 = 21U;
                    c.V0 = 537U;
                    do
                    {
                        Interrupts.Poll(c, m);
                        mem.WriteU16(c.A2 + 26, (ushort)c.V1);
                        mem.WriteU16(c.A2 + 14, (ushort)c.V0);
                        c.A2 = (uint)mem.ReadU32(c.A2);
                    } while (c.A2 != 0);
                }
            }
            c.RA = (uint)mem.ReadU32(c.SP + 660);
            c.S0 = (uint)mem.ReadU32(c.SP + 656);
            c.SP = (uint)(c.SP + 664);
        }
        /// <summary>
        /// Per-call update for the entity passed in A0. It picks a reference entity at a fixed
        /// negative offset, chosen by +48. It syncs +20 and +22 from that reference, runs one step
        /// of the +44/+46 state machine, then always recomputes +36 and the pair +16/+18 from the
        /// angle at +30. It keeps its own 40-byte frame and restores S0, S1 and RA before
        /// returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B76E4(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The frame holds S0 at +24, S1 at +28 and RA at +32. From here on, S0 holds the
            // entity pointer taken from A0.
            c.SP = (uint)(c.SP - 40);
            mem.WriteU32(c.SP + 24, c.S0);
            c.S0 = (uint)c.A0;
            mem.WriteU32(c.SP + 32, (uint)c.RA);
            mem.WriteU32(c.SP + 28, (uint)c.S1);
            c.V0 = (uint)mem.ReadU16(c.S0 + 48);
            if (c.V0 != 0)
            {
                c.V1 = (uint)(c.S0 - 1504);
            }
            else
            {
                c.V1 = (uint)(c.S0 - 1504);
                c.V1 = (uint)(c.S0 - 1692);
            }
            // +20 is copied from the reference on every call. +22 is copied only when the
            // reference's +22 has bit 15 set. Otherwise 523 is written when the low four bits of
            // +52 are all clear, and +22 is left unchanged when any of them is set.
            c.V0 = (uint)mem.ReadU16(c.V1 + 20);
            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V1 = (uint)mem.ReadU16(c.V1 + 22);
            c.V0 = (uint)(c.V1 & 32768UL);
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S0 + 22, (ushort)c.V1);
            }
            else
            {
                c.V0 = (uint)mem.ReadU32(c.S0 + 52);
                c.V0 = (uint)(c.V0 & 15UL);
                if (c.V0 != 0)
                {
                    c.V0 = 523U;
                }
                else
                {
                    c.V0 = 523U;
                    mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                }
            }
            // Bit 8 (256) of the entity's own +52 clears +60 before the state dispatch. The same
            // test appears again inside state 1 and in method func_801B7BAC.
            c.V0 = (uint)mem.ReadU32(c.S0 + 52);
            c.V0 = (uint)(c.V0 & 256UL);
            c.A0 = 1U;
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S0 + 60, (ushort)0);
            }
            c.V1 = (uint)mem.ReadU16(c.S0 + 44);
            if (c.V1 == c.A0)
            {
                // State 1 waits for bit 8 of +52. Once that bit is set, it clears +60, moves to
                // state 2 and resets +46 to 0. The comparison result assigned to V0 first is
                // overwritten at once.
                c.V0 = (uint)((c.V1 < 2U) ? 1 : 0);
                c.V0 = (uint)mem.ReadU32(c.S0 + 52);
                c.V0 = (uint)(c.V0 & 256UL);
                if (c.V0 == 0)
                {
                    c.V0 = 2U;
                }
                else
                {
                    c.V0 = 2U;
                    mem.WriteU16(c.S0 + 60, (ushort)0);
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 46, (ushort)0);
                }
            }
            else
            {
                c.V0 = (uint)((c.V1 < 2U) ? 1 : 0);
                c.A1 = 2U;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        // State 0 calls BO0_InitializeEntity with a fixed address in A0. It then
                        // sets +62 = 128, +70 = 12 and +71 = 6, clears word +92 and sets bit 2 of
                        // byte +25. No code in this method writes +44 in this branch.
                        c.A0 = (uint)(2149056512 + 1800);
                        c.RA = 2149283764U;
                        BO0_InitializeEntity(c, m);
                        c.V0 = 128U;
                        mem.WriteU16(c.S0 + 62, (ushort)c.V0);
                        c.V0 = 12U;
                        mem.WriteU8(c.S0 + 70, (byte)c.V0);
                        c.V0 = 6U;
                        mem.WriteU8(c.S0 + 71, (byte)c.V0);
                        c.V0 = (uint)mem.ReadU8(c.S0 + 25);
                        c.V1 = (uint)mem.ReadU16(c.S0 + 48);
                        mem.WriteU32(c.S0 + 92, 0U);
                        c.V0 = (uint)(c.V0 | 4UL);
                        mem.WriteU8(c.S0 + 25, (byte)c.V0);
                        if (c.V1 == 0)
                        {
                            c.V0 = 2149384192U;
                            c.V0 = (uint)mem.ReadU16(c.V0 - 6804);
                            c.V1 = 31U;
                            mem.WriteU16(c.S0 + 86, (ushort)c.V1);
                            c.V0 = (uint)(c.V0 + 2UL);
                            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                        }
                        else
                        {
                            c.V0 = 2149384192U;
                            c.V0 = (uint)mem.ReadU16(c.V0 - 6804);
                            c.V1 = 32U;
                            mem.WriteU16(c.S0 + 86, (ushort)c.V1);
                            c.V0 = (uint)(c.V0 - 4UL);
                            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                        }
                    }
                }
                else if (c.V1 == c.A1)
                {
                    // Sub-state 1 of state 2 counts down +148 and advances +46 when the low 16
                    // bits reach zero. From the 256 set in sub-state 0, that takes 256 calls. A
                    // +148 of 0 on entry would wrap to 65535 first. The comparison result assigned
                    // to V0 first is overwritten at once.
                    c.V0 = 3U;
                    c.V1 = (uint)mem.ReadU16(c.S0 + 46);
                    if (c.V1 == c.A0)
                    {
                        c.V0 = (uint)((c.V1 < 2U) ? 1 : 0);
                        c.V0 = (uint)mem.ReadU16(c.S0 + 148);
                        c.V0 = (uint)(c.V0 - 1UL);
                        mem.WriteU16(c.S0 + 148, (ushort)c.V0);
                        c.V0 = (uint)((ulong)c.V0 << 16);
                        if (c.V0 == 0)
                        {
                            c.V0 = (uint)mem.ReadU16(c.S0 + 46);
                            c.V0 = (uint)(c.V0 + 1UL);
                            mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                        }
                    }
                    else
                    {
                        c.V0 = (uint)((c.V1 < 2U) ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            if (c.V1 == 0)
                            {
                                // Sub-state 0 calls a fixed target through Dispatcher. It then
                                // arms the counter +148 at 256 and zeroes +86, +28 and +26. It
                                // sets the low two bits of +25 and clears the low 8 bits of +52
                                // with mask 0xFFFFFF00, leaving bit 8 as it was. Finally it
                                // advances +46 using the value re-read after the call.
                                c.RA = 2149283968U;
                                Dispatcher.Call(c, m, 2149336132U);
                                c.A0 = (uint)mem.ReadU16(c.S0 + 46);
                                c.V0 = 256U;
                                mem.WriteU16(c.S0 + 148, (ushort)c.V0);
                                c.V0 = (uint)mem.ReadU8(c.S0 + 25);
                                c.V1 = 4294967040U;
                                mem.WriteU16(c.S0 + 86, (ushort)0);
                                mem.WriteU16(c.S0 + 28, (ushort)0);
                                mem.WriteU16(c.S0 + 26, (ushort)0);
                                c.V0 = (uint)(c.V0 | 3UL);
                                mem.WriteU8(c.S0 + 25, (byte)c.V0);
                                c.V0 = (uint)mem.ReadU32(c.S0 + 52);
                                c.A0 = (uint)(c.A0 + 1U);
                                mem.WriteU16(c.S0 + 46, (ushort)c.A0);
                                c.V0 = (uint)(c.V0 & c.V1);
                                mem.WriteU32(c.S0 + 52, c.V0);
                            }
                        }
                        else if (c.V1 == c.A1)
                        {
                            // Sub-state 2 adds 2 to +26 and mirrors the result into +28, comparing
                            // the sign-extended value against 257. Starting from 0, the values 2
                            // through 256 pass. The 129th call produces 258 and takes the else
                            // branch.
                            c.V1 = (uint)mem.ReadU16(c.S0 + 26);
                            c.V1 = (uint)(c.V1 + 2UL);
                            mem.WriteU16(c.S0 + 26, (ushort)c.V1);
                            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 26);
                            c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                mem.WriteU16(c.S0 + 28, (ushort)c.V1);
                            }
                            else
                            {
                                // At the limit the entity returns to state 1 with +46 = 0. It sets
                                // +22 = 523, +60 = 3, byte +25 = 4 and +62 = 128, and clears +106.
                                // It also clears bit 8 of +52 with mask 0xFFFFFEFF, so state 1
                                // waits again until that bit is set.
                                mem.WriteU16(c.S0 + 28, (ushort)c.V1);
                                c.V0 = 128U;
                                mem.WriteU16(c.S0 + 62, (ushort)c.V0);
                                c.V0 = 4U;
                                mem.WriteU8(c.S0 + 25, (byte)c.V0);
                                c.V0 = 3U;
                                mem.WriteU16(c.S0 + 60, (ushort)c.V0);
                                c.V0 = 523U;
                                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                                c.V0 = 1U;
                                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                                c.V0 = (uint)mem.ReadU32(c.S0 + 52);
                                c.V1 = 4294967039U;
                                mem.WriteU16(c.S0 + 106, (ushort)0);
                                mem.WriteU16(c.S0 + 46, (ushort)0);
                                c.V0 = (uint)(c.V0 & c.V1);
                                mem.WriteU32(c.S0 + 52, c.V0);
                            }
                        }
                    }
                }
                else
                {
                    c.V0 = 3U;
                    if (c.V1 == c.V0)
                    {
                        // State 3 writes 4 into byte +25 on both branches, so that store happens
                        // for every sub-state value, including ones with no further action.
                        c.V0 = 4U;
                        c.V1 = (uint)mem.ReadU16(c.S0 + 46);
                        // Sub-state 1 sets +22 = 537 and +90 = 84. Once the reference's byte +155
                        // is nonzero, it writes 8 into +50 of the node held at +124 and advances
                        // +46. Until then it repeats on each call.
                        if (c.V1 == c.A0)
                        {
                            mem.WriteU8(c.S0 + 25, (byte)c.V0);
                            c.V1 = (uint)mem.ReadU16(c.S0 + 48);
                            c.V0 = 537U;
                            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                            c.V0 = 84U;
                            if (c.V1 == 0)
                            {
                                mem.WriteU16(c.S0 + 90, (ushort)c.V0);
                                c.V1 = (uint)(c.S0 - 1692);
                            }
                            else
                            {
                                mem.WriteU16(c.S0 + 90, (ushort)c.V0);
                                c.V1 = (uint)(c.S0 - 1504);
                            }
                            c.V0 = (uint)mem.ReadU8(c.V1 + 155);
                            if (c.V0 == 0)
                            {
                                c.V0 = 8U;
                            }
                            else
                            {
                                c.V0 = 8U;
                                c.S1 = (uint)mem.ReadU32(c.S0 + 124);
                                mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                                c.V0 = (uint)mem.ReadU16(c.S0 + 46);
                                c.V0 = (uint)(c.V0 + 1UL);
                                mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                            }
                        }
                        else
                        {
                            mem.WriteU8(c.S0 + 25, (byte)c.V0);
                            c.V0 = (uint)((c.V1 < 2U) ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.A0 = 4U;
                                if (c.V1 == 0)
                                {
                                    // Sub-state 0 clears +60 and calls a function pointer read
                                    // from a global word, with A0 = 4 and A1 = 1. The low 16 bits
                                    // of the result are sign-extended into A1. A result of -1
                                    // jumps +46 straight to 2 and skips the node setup.
                                    mem.WriteU16(c.S0 + 60, (ushort)0);
                                    c.V0 = 2147745792U;
                                    c.V0 = (uint)mem.ReadU32(c.V0 - 14408);
                                    c.A1 = 1U;
                                    c.RA = 2149284248U;
                                    Dispatcher.Call(c, m, c.V0);
                                    c.V0 = (uint)((ulong)c.V0 << 16);
                                    c.A1 = (uint)((int)c.V0 >> 16);
                                    c.V0 = 4294967295U;
                                    if (c.A1 != c.V0)
                                    {
                                        // The shifts and adds compute A1 × 52: A1 × 2 + A1 = 3 ×
                                        // A1, × 4 = 12 × A1, + A1 = 13 × A1, × 4 = 52 × A1. Index
                                        // 3 therefore yields the base address plus 156.
                                        c.V0 = (uint)((ulong)c.A1 << 1);
                                        c.V0 = (uint)(c.V0 + c.A1);
                                        c.V0 = (uint)((ulong)c.V0 << 2);
                                        c.V0 = (uint)(c.V0 + c.A1);
                                        c.V0 = (uint)((ulong)c.V0 << 2);
                                        c.V1 = (uint)(2148007936 + 28652);
                                        c.S1 = (uint)(c.V0 + c.V1);
                                        c.A0 = c.S1;
                                        // Stores the index at +100 and the node address at +124,
                                        // which is the chain head the shared tail walks. It sets
                                        // bit 23 (8388608) of +52 and passes the node to
                                        // func_801B13A8 in A0.
                                        c.V0 = (uint)mem.ReadU32(c.S0 + 52);
                                        c.V1 = 8388608U;
                                        mem.WriteU32(c.S0 + 100, c.A1);
                                        mem.WriteU32(c.S0 + 124, c.S1);
                                        c.V0 = (uint)(c.V0 | c.V1);
                                        mem.WriteU32(c.S0 + 52, c.V0);
                                        c.RA = 2149284336U;
                                        func_801B13A8(c, m);
                                        // A second function pointer from a global word is called
                                        // with the sign-extended X and Y in A0 and A1, the entity
                                        // in A2 and byte +25 in A3. Stack slots SP+16 and SP+20
                                        // carry the node address and the entity's +20.
                                        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                                        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                                        c.A3 = (uint)mem.ReadU8(c.S0 + 25);
                                        mem.WriteU32(c.SP + 16, c.S1);
                                        c.V0 = (uint)mem.ReadU16(c.S0 + 20);
                                        c.V1 = 2147745792U;
                                        c.V1 = (uint)mem.ReadU32(c.V1 - 14352);
                                        c.A2 = c.S0;
                                        mem.WriteU32(c.SP + 20, c.V0);
                                        c.RA = 2149284376U;
                                        Dispatcher.Call(c, m, c.V1);
                                        // After the call, the node gets +26 = 20, +14 raised by
                                        // 523 from whatever value it holds now, +50 = 2, and +38
                                        // copied from the entity's +36. Then +46 advances.
                                        c.V0 = (uint)mem.ReadU16(c.S1 + 14);
                                        c.V1 = 20U;
                                        mem.WriteU16(c.S1 + 26, (ushort)c.V1);
                                        c.V0 = (uint)(c.V0 + 523UL);
                                        mem.WriteU16(c.S1 + 14, (ushort)c.V0);
                                        c.V1 = (uint)mem.ReadU16(c.S0 + 36);
                                        c.V0 = 2U;
                                        mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                                        mem.WriteU16(c.S1 + 38, (ushort)c.V1);
                                        c.V0 = (uint)mem.ReadU16(c.S0 + 46);
                                        c.V0 = (uint)(c.V0 + 1UL);
                                        mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                                    }
                                    else
                                    {
                                        // The shifted value is overwritten immediately; the only
                                        // effect of this branch is setting +46 to 2.
                                        c.V0 = (uint)((ulong)c.A1 << 1);
                                        c.V0 = 2U;
                                        mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                                    }
                                }
                            }
                            else if (c.V1 == c.A1)
                            {
                                // Sub-state 2 writes 33305 into +22, which has bit 15 set and 537
                                // in its low 12 bits. It sets +90 = 84 and then waits until the
                                // reference's byte +155 equals exactly 3.
                                c.V0 = 33305U;
                                c.V1 = (uint)mem.ReadU16(c.S0 + 48);
                                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                                c.V0 = 84U;
                                if (c.V1 == 0)
                                {
                                    mem.WriteU16(c.S0 + 90, (ushort)c.V0);
                                    c.V1 = (uint)(c.S0 - 1692);
                                }
                                else
                                {
                                    mem.WriteU16(c.S0 + 90, (ushort)c.V0);
                                    c.V1 = (uint)(c.S0 - 1504);
                                }
                                c.V1 = (uint)mem.ReadU8(c.V1 + 155);
                                c.V0 = 3U;
                                if (c.V1 == c.V0)
                                {
                                    // Repeats the node setup from sub-state 0 on the existing node
                                    // at +124, except that +26 and +14 are set to the fixed values
                                    // 21 and 537 rather than 20 and a relative increase.
                                    c.S1 = (uint)mem.ReadU32(c.S0 + 124);
                                    c.A0 = c.S1;
                                    c.RA = 2149284520U;
                                    func_801B13A8(c, m);
                                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                                    c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                                    c.A3 = (uint)mem.ReadU8(c.S0 + 25);
                                    mem.WriteU32(c.SP + 16, c.S1);
                                    c.V0 = (uint)mem.ReadU16(c.S0 + 20);
                                    c.V1 = 2147745792U;
                                    c.V1 = (uint)mem.ReadU32(c.V1 - 14352);
                                    c.A2 = c.S0;
                                    mem.WriteU32(c.SP + 20, c.V0);
                                    c.RA = 2149284560U;
                                    Dispatcher.Call(c, m, c.V1);
                                    c.V0 = 21U;
                                    mem.WriteU16(c.S1 + 26, (ushort)c.V0);
                                    c.V0 = 537U;
                                    mem.WriteU16(c.S1 + 14, (ushort)c.V0);
                                    c.V1 = (uint)mem.ReadU16(c.S0 + 36);
                                    c.V0 = 2U;
                                    mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                                    mem.WriteU16(c.S1 + 38, (ushort)c.V1);
                                    c.V0 = (uint)mem.ReadU16(c.S0 + 46);
                                    c.V0 = (uint)(c.V0 + 1UL);
                                    mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                                }
                            }
                            else
                            {
                                // Any +46 other than 0, 1 or 2 in state 3 changes nothing beyond
                                // byte +25.
                                c.V0 = 33305U;
                            }
                        }
                    }
                    else
                    {
                        c.V0 = 4U;
                    }
                }
            }
            // Runs on every call, whatever the state. +36 becomes the global halfword minus 4 when
            // +48 is nonzero, and plus 2 when it is zero, and the reference is chosen again. This
            // test reads bit 8 of the reference's +52, not the entity's own, to decide whether to
            // clear +60.
            c.V0 = (uint)mem.ReadU16(c.S0 + 48);
            if (c.V0 != 0)
            {
                c.V1 = (uint)(c.S0 - 1504);
                c.V0 = 2149384192U;
                c.V0 = (uint)mem.ReadU16(c.V0 - 6804);
                c.V0 = (uint)(c.V0 - 4UL);
            }
            else
            {
                c.V1 = (uint)(c.S0 - 1504);
                c.V0 = 2149384192U;
                c.V0 = (uint)mem.ReadU16(c.V0 - 6804);
                c.V1 = (uint)(c.S0 - 1692);
                c.V0 = (uint)(c.V0 + 2UL);
            }
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU32(c.V1 + 52);
            c.V0 = (uint)(c.V0 & 256UL);
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S0 + 60, (ushort)0);
            }
            // The angle is +30 minus 256. The rcos and rsin results are multiplied by 10 through 5
            // × 2 and shifted right by 12 with sign kept, then negated into +16 and +18. For
            // example, a result of 4096 gives 10 and stores -10, and 2048 stores -5.
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 30);
            c.A0 = (uint)(c.A0 - 256UL);
            c.RA = 2149284696U;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)((ulong)c.V0 << 2);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)((ulong)c.V1 << 1);
            c.V1 = (uint)(((int)c.V1) >> 12);
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 30);
            c.V1 = (uint)(0U - c.V1);
            mem.WriteU16(c.S0 + 16, (ushort)c.V1);
            c.A0 = (uint)(c.A0 - 256UL);
            c.RA = 2149284732U;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)((ulong)c.V0 << 2);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)((ulong)c.V1 << 1);
            c.V1 = (uint)(((int)c.V1) >> 12);
            c.V1 = (uint)(0U - c.V1);
            mem.WriteU16(c.S0 + 18, (ushort)c.V1);
            // Restores RA, S1 and S0 from the 40-byte frame and releases it.
            c.RA = (uint)mem.ReadU32(c.SP + 32);
            c.S1 = (uint)mem.ReadU32(c.SP + 28);
            c.S0 = (uint)mem.ReadU32(c.SP + 24);
            c.SP = (uint)(c.SP + 40);
        }
        /// <summary>
        /// Keeps an entity at the position of the entity whose address is stored in its +140. While
        /// +44 is 0 it initialises the entity through BO0_InitializeEntity, using the same fixed
        /// address as func_801B76E4, and sets +18 = 4, +70 = 4, +71 = 16 and +86 = 0. Nothing in
        /// this method changes +44. It uses a 24-byte frame for S0 and RA.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B7BAC(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = (uint)(c.SP - 24);
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = (uint)c.A0;
            mem.WriteU32(c.SP + 20, (uint)c.RA);
            c.V0 = (uint)mem.ReadU32(c.S0 + 52);
            c.V0 = (uint)(c.V0 & 256UL);
            // Bit 8 of +52 clears +60 before anything else.
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S0 + 60, (ushort)0);
            }
            c.V0 = (uint)mem.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = (uint)(2149056512 + 1800);
                c.RA = 2149284852U;
                BO0_InitializeEntity(c, m);
                c.V0 = 4U;
                mem.WriteU16(c.S0 + 18, (ushort)c.V0);
                c.V0 = 4U;
                mem.WriteU8(c.S0 + 70, (byte)c.V0);
                c.V0 = 16U;
                mem.WriteU16(c.S0 + 86, (ushort)0);
                mem.WriteU8(c.S0 + 71, (byte)c.V0);
            }
            // On every call, halfwords +42 and +46 of the entity at +140 are copied into this
            // entity's +2 and +6, so it follows that entity frame by frame.
            c.V0 = (uint)mem.ReadU32(c.S0 + 140);
            c.V1 = (uint)mem.ReadU16(c.V0 + 42);
            mem.WriteU16(c.S0 + 2, (ushort)c.V1);
            c.V0 = (uint)mem.ReadU16(c.V0 + 46);
            mem.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.RA = (uint)mem.ReadU32(c.SP + 20);
            c.S0 = (uint)mem.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 24);
        }
        /// <summary>
        /// Searches the list starting at A0 for the first run of consecutive nodes that have bit 3
        /// (8) set in halfword +50. The run length comes from the low byte of A1. It returns the
        /// first node of the first run that is long enough, or 0. Nodes are linked through their
        /// first word. With count 3 and flags set, set, clear, set, set, set, the first run breaks
        /// at the third node, and the fourth node is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B7C44(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // An empty list returns 0 at once.
            if (c.A0 == 0)
            {
                c.V0 = 0U;
                return;
            }
            c.V0 = 0U;
            // Only the low 8 bits of A1 are used as the count. A count of 1 returns the first
            // flagged node. A count of 0 can never equal the run length, which starts at 1, so the
            // search runs to the end of the list and returns 0.
            c.T0 = (uint)(c.A1 & 255);
            while (true)
            {
                Interrupts.Poll(c, m);
                // A node whose +50 lacks bit 3 cannot start a run and is skipped.
                c.V0 = (uint)mem.ReadU16(c.A0 + 50);
                c.V0 = (uint)(c.V0 & 8UL);
                if (c.V0 == 0)
                {
                    c.V1 = 1U;
                }
                else
                {
                    c.V1 = 1U;
                    c.V0 = (uint)((c.V1 < c.T0) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.A3 = c.A0;
                    }
                    else
                    {
                        // A3 remembers the first flagged node of the current run. V1 counts nodes
                        // in the run as links are followed, stopping at the first node without bit
                        // 3 or when V1 reaches the count. Reaching the end of the list in the
                        // middle of a run returns 0.
                        c.A3 = c.A0;
                        c.A2 = (uint)(c.A1 & 255);
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = (uint)mem.ReadU32(c.A0);
                            if (c.A0 == 0)
                            {
                                c.V0 = 0U;
                                return;
                            }
                            c.V0 = 0U;
                            c.V0 = (uint)mem.ReadU16(c.A0 + 50);
                            c.V0 = (uint)(c.V0 & 8UL);
                            if (c.V0 == 0)
                            {
                                break;
                            }
                            c.V1 = (uint)(c.V1 + 1UL);
                            c.V0 = (uint)((c.V1 < c.A2) ? 1 : 0);
                        } while (c.V0 != 0);
                    }
                    // A run that reached the full count returns its first node. A shorter run
                    // resumes the search after the node that broke it, because A0 now points to
                    // that node.
                    if (c.V1 == c.T0)
                    {
                        c.V0 = c.A3;
                        return;
                    }
                    c.V0 = c.A3;
                }
                c.A0 = (uint)mem.ReadU32(c.A0);
                if (c.A0 == 0)
                {
                    break;
                }
                c.V0 = 0U;
            }
            c.V0 = 0U;
        }
    }
}
