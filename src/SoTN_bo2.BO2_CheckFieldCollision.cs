/*
 * Routines that run on an emulated CPU state. They take their arguments in A0–A3 and work on
 * memory only through PSMemory reads and writes at fixed addresses. Most of them carve a stack
 * frame below SP, save RA and the S registers they use, and restore them before returning. Several
 * share the record whose address is stored in the word at 0x80070000 - 0x3C48, reading or updating
 * its halfwords at +2 and +6 and its words at +8 and +0xC. Calls go through Dispatcher.Call, with
 * RA set to the return address, to fixed addresses or to pointers loaded from slots near
 * 0x80040000. The collision probes leave flag bits in a buffer at SP+16.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_bo2
    {
        /// <summary>
        /// Walks a list of 16-bit (dx, dy) pairs at A0, with A1 holding the pair count. It probes a
        /// collision routine one point at a time, starting from the shared record's position. The
        /// offsets accumulate, so each probe starts from the previous one rather than from the
        /// record. If the record's word at +8 is zero, nothing is probed. On the first accepted hit
        /// it shifts the record's x at +2 by a halfword from the probe buffer and stops.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_CheckFieldCollision(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            unchecked
            {
                // The count is copied to V0 before A1 is reused for the record pointer.
                c.V0 = c.A1;
                c.A1 = 0x80070000u;
                c.A1 = ps.ReadU32(c.A1 - 0x3C48);
                // The frame is 0x58 bytes. RA and S0–S5 are saved at SP+56..80 and reloaded from
                // the same slots at the end, where the 0x58 is added back.
                c.SP = c.SP - 0x58;
                ps.WriteU32(c.SP + 80, c.RA);
                ps.WriteU32(c.SP + 76, c.S5);
                ps.WriteU32(c.SP + 72, c.S4);
                ps.WriteU32(c.SP + 68, c.S3);
                ps.WriteU32(c.SP + 64, c.S2);
                ps.WriteU32(c.SP + 60, c.S1);
                ps.WriteU32(c.SP + 56, c.S0);
                // The sign of the +8 word decides the x direction: negative makes the x offsets
                // add, non-negative makes them subtract. The same sign later picks which buffer
                // halfword is applied.
                c.S3 = ps.ReadU32(c.A1 + 8);
                c.S0 = c.A0;
                if (c.S3 != 0u)
                {
                    // Sign-extends the low 16 bits of the count, so 0xFFFF reads as -1 and any
                    // count of zero or less skips the loop.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.S1 = ps.ReadU16(c.A1 + 2);
                    c.S4 = ps.ReadU16(c.A1 + 6);
                    // S2 counts the probes done, which also tells whether the current probe is the
                    // first.
                    c.S2 = 0;
                    if ((int)c.V0 > 0)
                    {
                        c.S5 = c.V0;
                        do
                        {
                            // Polls pending interrupts on each pass of the loop.
                            Interrupts.Poll(c, m);
                            c.V0 = ps.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            // Example: x at +2 is 100, the +8 word is non-negative and the pairs
                            // are (4,0),(2,3). The probes land at x 96 then 94, with y at the +6
                            // value and then that value plus 3.
                            if ((int)c.S3 < 0)
                                c.V0 = c.S1 + c.V0;
                            else
                                c.V0 = c.S1 - c.V0;
                            c.S1 = c.V0;
                            // Probe arguments are x in A0 and y in A1, both sign-extended, plus A2
                            // pointing at the buffer at SP+16 and A3 set to zero.
                            c.A0 = c.S1 << 16;
                            c.A0 = (uint)((int)c.A0 >> 16);
                            c.A2 = c.SP + 16;
                            c.A3 = 0;
                            c.A1 = ps.ReadU16(c.S0);
                            c.V0 = 0x80040000u;
                            // The probe routine's address is fetched from its pointer slot on
                            // every pass, then called through Dispatcher.Call.
                            c.V0 = ps.ReadU32(c.V0 - 0x3844);
                            c.A1 = c.S4 + c.A1;
                            c.S4 = c.A1;
                            c.A1 = c.A1 << 16;
                            c.A1 = (uint)((int)c.A1 >> 16);
                            c.RA = 0x801ABA94u;
                            Dispatcher.Call(c, m, c.V0);
                            // The first buffer word holds flag bits, and bit value 2 marks a hit.
                            c.V1 = ps.ReadU32(c.SP + 16);
                            c.V0 = c.V1 & 2;
                            // Steps past the dy halfword so S0 points at the next pair.
                            c.S0 = c.S0 + 2;
                            // A hit that also has bit 0x8000 set is ignored on the first probe
                            // only, while the low half of S2 is zero. From the second probe on,
                            // bit value 2 alone is enough.
                            if (c.V0 != 0u && ((c.V1 & 0x8000) == 0u || (c.S2 << 16) != 0u))
                            {
                                c.V0 = 0x80070000u;
                                c.V0 = ps.ReadU32(c.V0 - 0x3C48);
                                // A negative +8 word takes the halfword at SP+44, otherwise the
                                // one at SP+36. It is added to x at +2 and written back as 16
                                // bits.
                                if ((int)c.S3 < 0)
                                    c.A0 = ps.ReadU16(c.SP + 44);
                                else
                                    c.A0 = ps.ReadU16(c.SP + 36);
                                c.V1 = ps.ReadU16(c.V0 + 2);
                                c.V1 = c.V1 + c.A0;
                                ps.WriteU16(c.V0 + 2, (ushort)c.V1);
                                break;
                            }
                            // The loop continues while the sign-extended probe count stays below
                            // the count kept in S5.
                            c.V0 = c.S2 + 1;
                            c.S2 = c.V0;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1u : 0u);
                        }
                        while (c.V0 != 0u);
                    }
                }
                c.RA = ps.ReadU32(c.SP + 80);
                c.S5 = ps.ReadU32(c.SP + 76);
                c.S4 = ps.ReadU32(c.SP + 72);
                c.S3 = ps.ReadU32(c.SP + 68);
                c.S2 = ps.ReadU32(c.SP + 64);
                c.S1 = ps.ReadU32(c.SP + 60);
                c.S0 = ps.ReadU32(c.SP + 56);
                c.SP = c.SP + 88;
            }
        }

        /// <summary>
        /// Tests the entity at A0 against the record at 0x800733D8. A1 and A2 are extra horizontal
        /// and vertical extents, and A3 is a mask of allowed push directions. On overlap it applies
        /// at most one push to that record's x or y. It mirrors the same change into a halfword at
        /// 0x8009748A or 0x8009748E and ORs a bit into the word at 0x80072F20. V0 is left at 1 for
        /// a side push. A vertical push leaves 4 or 2 when the low two bits of the word at
        /// 0x80072F2C are zero, and 0 otherwise. With no push, V0 is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_GetPlayerCollisionWith(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            unchecked
            {
                c.SP = c.SP - 0x58;
                ps.WriteU32(c.SP + 76, c.S5);
                c.S5 = c.A1;
                ps.WriteU32(c.SP + 68, c.S3);
                c.S3 = c.A2;
                ps.WriteU32(c.SP + 64, c.S2);
                ps.WriteU32(c.SP + 72, c.S4);
                // S4 is the base of the pushed record: x at +2, y at +6, and a signed word at +12
                // that gates the vertical pushes.
                c.S4 = 0x80070000u;
                c.S4 = c.S4 + 0x33D8;
                ps.WriteU32(c.SP + 84, c.RA);
                ps.WriteU32(c.SP + 80, c.S6);
                ps.WriteU32(c.SP + 60, c.S1);
                ps.WriteU32(c.SP + 56, c.S0);
                c.S0 = ps.ReadU16(c.A0 + 2);
                c.T0 = ps.ReadU16(c.A0 + 6);
                c.S6 = 0x80070000u;
                c.S6 = ps.ReadU32(c.S6 + 0x2F2C);
                c.S2 = c.A3;
                bool pushed = false;
                // Range gate by unsigned wrap. (x + 0x20) & 0xFFFF < 0x141 keeps x from -32 to
                // 288, and (y + 0x180) & 0xFFFF < 0x301 keeps y from -384 to 384. Outside either
                // range the method ends with V0 = 0.
                c.V0 = c.S0 + 0x20;
                c.V0 = c.V0 & 0xFFFF;
                c.V0 = (uint)(c.V0 < 0x141 ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    c.V0 = c.T0 + 0x180;
                    c.V0 = c.V0 & 0xFFFF;
                    c.V0 = (uint)(c.V0 < 0x301 ? 1u : 0u);
                }
                if (c.V0 != 0u)
                {
                    c.V0 = 0x80070000u;
                    // T0 becomes the record's y minus the entity's y, and A1 the record's x minus
                    // the entity's x.
                    c.V0 = ps.ReadU16(c.V0 + 0x33DE);
                    c.V0 = c.V0 - c.T0;
                    c.T0 = c.V0;
                    c.V0 = 0x80070000u;
                    c.V0 = ps.ReadU16(c.V0 + 0x33DA);
                    c.V1 = ps.ReadU16(c.A0 + 20);
                    c.A1 = c.V0 - c.S0;
                    c.V0 = ps.ReadU16(c.A0 + 16);
                    // The entity's halfword at +16 is added to the x difference when the halfword
                    // at +20 is nonzero, and subtracted when it is zero. The halfword at +18 is
                    // always taken off the y difference.
                    if (c.V1 == 0u)
                        c.S0 = c.A1 - c.V0;
                    else
                        c.S0 = c.V0 + c.A1;
                    c.V0 = ps.ReadU16(c.A0 + 18);
                    c.S1 = c.T0 - c.V0;
                    c.V0 = 0x80040000u;
                    // This call fills the buffer at SP+16. Its halfwords at SP+36 and SP+40 are
                    // added to A1 and A2 to give the combined horizontal and vertical extents.
                    c.V0 = ps.ReadU32(c.V0 - 0x3798);
                    c.A0 = c.SP + 16;
                    c.RA = 0x801ABC0Cu;
                    Dispatcher.Call(c, m, c.V0);
                    // T2 gets bit 0 when dx is positive and bit 1 when dy is positive, both read
                    // as signed 16-bit values.
                    c.V0 = c.S0 << 16;
                    c.A0 = (uint)((int)c.V0 > 0 ? 1u : 0u);
                    c.T2 = c.A0;
                    c.V0 = ps.ReadU16(c.SP + 36);
                    c.V1 = ps.ReadU16(c.SP + 40);
                    c.A1 = c.S5 + c.V0;
                    c.V0 = c.S1 << 16;
                    c.A2 = c.S3 + c.V1;
                    if ((int)c.V0 > 0)
                        c.T2 = c.A0 | 2;
                    // Each axis is tested by comparing dx + w, as unsigned, against 2w. Example: w
                    // = 10 and dx = -4 give 6, which is not above 20, so the axes overlap. dx =
                    // -12 gives 0xFFFE, which is above 20, so they do not. Either axis failing
                    // skips all pushes.
                    c.T1 = c.S0 + c.A1;
                    c.S0 = c.T1;
                    c.A3 = c.S1 + c.A2;
                    c.T0 = c.A3;
                    c.S5 = c.A1 << 1;
                    c.V0 = c.S0 & 0xFFFF;
                    c.A0 = c.S5 & 0xFFFF;
                    c.V0 = (uint)(c.A0 < c.V0 ? 1u : 0u);
                    c.S3 = c.A2 << 1;
                    if (c.V0 == 0u)
                    {
                        c.V1 = c.T0 & 0xFFFF;
                        c.V0 = c.S3 & 0xFFFF;
                        c.V0 = (uint)(c.V0 < c.V1 ? 1u : 0u);
                    }
                    if (c.V0 == 0u)
                    {
                        // T1 holds dx + w. Zero means the entity sits on one edge, which skips
                        // both vertical checks but not the side push.
                        c.V0 = c.T1 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        if (c.V0 != 0u)
                        {
                            c.V1 = c.T2 & 0xFFFF;
                            // The y-decreasing push needs three things. The sign-extended dx + w
                            // must differ from the zero-extended 2w, A3 must have bit 4, and T2
                            // must not be exactly 2.
                            if (c.V0 != c.A0 && (c.S2 & 4) != 0u && c.V1 != 2u)
                            {
                                c.V0 = ps.ReadU32(c.S4 + 12);
                                // This push applies only while the +12 word is non-negative and
                                // only when the vertical sum dy + h is under 8.
                                if ((int)c.V0 >= 0)
                                {
                                    c.V0 = c.A3 << 16;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V0 = (uint)((int)c.V0 < 8 ? 1u : 0u);
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = c.S6 & 3;
                                        c.V0 = (uint)(c.V0 < 1u ? 1u : 0u);
                                        c.V0 = c.V0 << 2;
                                        c.A1 = 0x80090000u;
                                        c.A1 = c.A1 + 0x748E;
                                        c.V1 = ps.ReadU16(c.S4 + 6);
                                        c.A2 = 0x80070000u;
                                        c.A2 = c.A2 + 0x2F20;
                                        // The record's y and the halfword at 0x8009748E both lose
                                        // A3, and 0x41 is ORed into the word. The actual stores
                                        // wait until after the branches.
                                        c.V1 = c.V1 - c.A3;
                                        ps.WriteU16(c.S4 + 6, (ushort)c.V1);
                                        c.V1 = ps.ReadU16(c.A1);
                                        c.A0 = ps.ReadU32(c.A2);
                                        c.V1 = c.V1 - c.A3;
                                        c.A0 = c.A0 | 0x41;
                                        pushed = true;
                                    }
                                }
                            }
                            // The y-increasing push needs bit 2 in A3 and a positive dy. A3
                            // becomes 2h - (dy + h), the overlap measured from the other edge. The
                            // push applies when the +12 word is not positive or A3 has bit 0x10,
                            // and only when that overlap is under 16.
                            if (!pushed && (c.S2 & 2) != 0u && (c.T2 & 2) != 0u)
                            {
                                c.V0 = ps.ReadU32(c.S4 + 12);
                                c.A3 = c.S3 - c.T0;
                                if ((int)c.V0 <= 0 || (c.S2 & 0x10) != 0u)
                                {
                                    c.V0 = c.A3 << 16;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V0 = (uint)((int)c.V0 < 16 ? 1u : 0u);
                                    // T0 takes this distance even if the push is refused, so the
                                    // side test below then sees the distance from the other edge.
                                    c.T0 = c.A3;
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = c.S6 & 3;
                                        c.V0 = (uint)(c.V0 < 1u ? 1u : 0u);
                                        c.V0 = c.V0 << 1;
                                        c.A1 = 0x80090000u;
                                        c.A1 = c.A1 + 0x748E;
                                        c.V1 = ps.ReadU16(c.S4 + 6);
                                        c.A2 = 0x80070000u;
                                        c.A2 = c.A2 + 0x2F20;
                                        // Both y values grow by A3, and 0x42 is ORed in.
                                        c.V1 = c.A3 + c.V1;
                                        ps.WriteU16(c.S4 + 6, (ushort)c.V1);
                                        c.V1 = ps.ReadU16(c.A1);
                                        c.A0 = ps.ReadU32(c.A2);
                                        c.V1 = c.A3 + c.V1;
                                        c.A0 = c.A0 | 0x42;
                                        pushed = true;
                                    }
                                }
                            }
                        }
                        if (!pushed)
                        {
                            // The side push needs bit 1 in A3 and a vertical sum that is neither
                            // zero nor equal to 2h. It is skipped once a vertical push has been
                            // made.
                            c.V0 = c.T0 << 16;
                            c.V1 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.S3 & 0xFFFF;
                            if (c.V1 != 0u && c.V1 != c.V0 && (c.S2 & 1) != 0u)
                            {
                                // A1 is 2w - (dx + w). With dx positive the record's x grows by
                                // that amount; otherwise x shrinks by dx + w. With bit 8 in A3,
                                // any step of 3 or more becomes 2. Example: w = 10 and dx = 6 give
                                // 4, which is clamped to 2.
                                c.A1 = c.S5 - c.S0;
                                if ((c.T2 & 1) != 0u)
                                {
                                    c.S0 = c.A1;
                                    if ((c.S2 & 8) != 0u)
                                    {
                                        c.V0 = c.A1 << 16;
                                        c.V0 = (uint)((int)c.V0 >> 16);
                                        c.V0 = (uint)((int)c.V0 < 3 ? 1u : 0u);
                                        if (c.V0 == 0u)
                                            c.S0 = 2;
                                    }
                                    c.V0 = 1;
                                    c.A1 = 0x80090000u;
                                    c.A1 = c.A1 + 0x748A;
                                    c.V1 = ps.ReadU16(c.S4 + 2);
                                    c.A2 = 0x80070000u;
                                    c.A2 = c.A2 + 0x2F20;
                                    c.V1 = c.S0 + c.V1;
                                    ps.WriteU16(c.S4 + 2, (ushort)c.V1);
                                    c.V1 = ps.ReadU16(c.A1);
                                    c.A0 = ps.ReadU32(c.A2);
                                    c.V1 = c.S0 + c.V1;
                                    // The OR value is 0x48 when x grows and 0x44 when x shrinks,
                                    // and V0 is 1 either way.
                                    c.A0 = c.A0 | 0x48;
                                }
                                else
                                {
                                    if ((c.S2 & 8) != 0u)
                                    {
                                        c.V0 = c.S0 << 16;
                                        c.V0 = (uint)((int)c.V0 >> 16);
                                        c.V0 = (uint)((int)c.V0 < 3 ? 1u : 0u);
                                        if (c.V0 == 0u)
                                            c.S0 = 2;
                                    }
                                    c.V0 = 1;
                                    c.A1 = 0x80090000u;
                                    c.A1 = c.A1 + 0x748A;
                                    c.V1 = ps.ReadU16(c.S4 + 2);
                                    c.A2 = 0x80070000u;
                                    c.A2 = c.A2 + 0x2F20;
                                    c.V1 = c.V1 - c.S0;
                                    ps.WriteU16(c.S4 + 2, (ushort)c.V1);
                                    c.V1 = ps.ReadU16(c.A1);
                                    c.A0 = ps.ReadU32(c.A2);
                                    c.V1 = c.V1 - c.S0;
                                    c.A0 = c.A0 | 0x44;
                                }
                                pushed = true;
                            }
                        }
                    }
                }
                // These are the deferred stores. A1 is the halfword address chosen by the branch
                // and A2 is 0x80072F20.
                if (pushed)
                {
                    ps.WriteU16(c.A1, (ushort)c.V1);
                    ps.WriteU32(c.A2, c.A0);
                }
                else
                {
                    c.V0 = 0u;
                }
                c.RA = ps.ReadU32(c.SP + 84);
                c.S6 = ps.ReadU32(c.SP + 80);
                c.S5 = ps.ReadU32(c.SP + 76);
                c.S4 = ps.ReadU32(c.SP + 72);
                c.S3 = ps.ReadU32(c.SP + 68);
                c.S2 = ps.ReadU32(c.SP + 64);
                c.S1 = ps.ReadU32(c.SP + 60);
                c.S0 = ps.ReadU32(c.SP + 56);
                c.SP = c.SP + 88;
            }
        }

        /// <summary>
        /// Calls BO2_PreventEntityFromRespawning on the entity at A0. If bit value 2 of the byte at
        /// 0x8009796E is clear, it then passes the entity to the routine at 0x801AAA88; otherwise
        /// it rewrites several of the entity's fields in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801ABE80(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            unchecked
            {
                c.SP = c.SP - 0x18;
                ps.WriteU32(c.SP + 16, c.S0);
                ps.WriteU32(c.SP + 20, c.RA);
                c.S0 = c.A0;
                c.RA = 0x801ABE94u;
                BO2_PreventEntityFromRespawning(c, m);
                c.V0 = 0x80090000u;
                c.V0 = ps.ReadU8(c.V0 + 0x796E);
                c.V0 = c.V0 & 2;
                if (c.V0 == 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801ABEB4u;
                    Dispatcher.Call(c, m, 0x801AAA88u);
                }
                else
                {
                    c.V0 = ps.ReadU16(c.S0 + 0x30);
                    // Only the low 12 bits of +0x30 are kept. Below 0x80, the entity gets 3 at
                    // +0x26, 0x801AC4A8 at +0x28, and zero at +0x50 and +0x52. Otherwise it gets
                    // 0xA at +0x26, 0x801ACEBC at +0x28, and 0x80 taken off the stored value.
                    // Example: 0x8085 masks to 0x85 and is stored as 0x05.
                    c.A0 = c.V0 & 0xFFF;
                    c.V0 = c.A0;
                    c.V1 = c.V0;
                    c.V0 = (uint)(c.V1 < 0x80 ? 1u : 0u);
                    // This store is overwritten below by V1, which still equals the masked value
                    // on the low path.
                    ps.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0x3;
                        ps.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                        c.V0 = 0x801B0000u;
                        c.V0 = c.V0 - 0x3B58;
                        ps.WriteU32(c.S0 + 0x28, c.V0);
                        ps.WriteU16(c.S0 + 0x52, (ushort)0);
                        ps.WriteU16(c.S0 + 0x50, (ushort)0);
                    }
                    else
                    {
                        c.V1 = c.A0 - 0x80;
                        c.V0 = 0xA;
                        ps.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                        c.V0 = 0x801B0000u;
                        c.V0 = c.V0 - 0x3144;
                        ps.WriteU32(c.S0 + 0x28, c.V0);
                    }
                    // Both paths end with 0x10 in the byte at +0x6D and zero in the halfword at
                    // +0x2C.
                    c.V0 = 0x10;
                    ps.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                    ps.WriteU8(c.S0 + 0x6D, (byte)c.V0);
                    ps.WriteU16(c.S0 + 0x2C, (ushort)0);
                }
                c.RA = ps.ReadU32(c.SP + 20);
                c.S0 = ps.ReadU32(c.SP + 16);
                c.SP = c.SP + 24;
            }
        }

        /// <summary>
        /// A leaf routine on the shared record, with no stack frame and no calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_PrizeDropFall(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            unchecked
            {
                c.A0 = 0x80070000u;
                c.A0 = ps.ReadU32(c.A0 - 0x3C48);
                c.V0 = ps.ReadU32(c.A0 + 0xC);
                // While the +0xC word is non-negative, the halfword step at +0x88 is sign-extended
                // and added to the word at +0x84. The sum is stored in both +0x84 and +8.
                if ((int)c.V0 >= 0)
                {
                    c.V0 = (uint)(short)ps.ReadU16(c.A0 + 0x88);
                    c.V1 = ps.ReadU32(c.A0 + 0x84);
                    c.V1 = c.V0 + c.V1;
                    c.V0 = 0x10000u;
                    ps.WriteU32(c.A0 + 0x84, c.V1);
                    ps.WriteU32(c.A0 + 0x8, c.V1);
                    // The step is negated only when the sum is exactly 0x10000 or 0xFFFF0000
                    // (-0x10000). Example: a step of 0x800 from 0 reaches 0x10000 after 32 calls,
                    // then runs back down.
                    if (c.V1 != c.V0)
                        c.V0 = 0xFFFF0000u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = ps.ReadU16(c.A0 + 0x88);
                        c.V0 = 0 - c.V0;
                        ps.WriteU16(c.A0 + 0x88, (ushort)c.V0);
                    }
                    // Reloads the pointer, which A0 already holds on the other path.
                    c.A0 = 0x80070000u;
                    c.A0 = ps.ReadU32(c.A0 - 0x3C48);
                }
                // The +0xC word grows by 0x2000 per call while it is below 0x4000 as a signed
                // value. Example: 0 goes to 0x2000, then 0x4000, and stays there; 0x3000 goes to
                // 0x5000.
                c.V1 = ps.ReadU32(c.A0 + 0xC);
                c.V0 = (uint)((int)c.V1 < 0x4000 ? 1u : 0u);
                bool accelerate = c.V0 != 0u;
                c.V0 = c.V1 + 0x2000;
                if (accelerate)
                    ps.WriteU32(c.A0 + 0xC, c.V0);
            }
        }

        /// <summary>
        /// Probes at the shared record's x and at y - 7 and y + 7, using the same pointer slot as
        /// BO2_CheckFieldCollision, and reads bits 1 and 4 (mask 5) of the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_PrizeDropFall2(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            unchecked
            {
                c.V1 = 0x80070000u;
                c.V1 = ps.ReadU32(c.V1 - 0x3C48);
                c.SP = c.SP - 0x40;
                ps.WriteU32(c.SP + 60, c.RA);
                ps.WriteU32(c.SP + 56, c.S0);
                c.V0 = ps.ReadU32(c.V1 + 0x8);
                c.S0 = c.A0;
                // The y - 7 probe runs only while the +8 word is negative, and a hit there zeroes
                // the +0xC word.
                if ((int)c.V0 < 0)
                {
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.A0 = (uint)(short)ps.ReadU16(c.V1 + 2);
                    c.A1 = (uint)(short)ps.ReadU16(c.V1 + 6);
                    c.V0 = 0x80040000u;
                    c.V0 = ps.ReadU32(c.V0 - 0x3844);
                    c.A1 = c.A1 - 7;
                    c.RA = 0x801AC004u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = ps.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 5;
                    c.A2 = c.SP + 16;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0x80070000u;
                        c.V0 = ps.ReadU32(c.V0 - 0x3C48);
                        ps.WriteU32(c.V0 + 0xC, 0u);
                    }
                }
                c.A2 = c.SP + 16;
                c.V0 = 0x80070000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3C48);
                c.A3 = 0;
                c.A0 = (uint)(short)ps.ReadU16(c.V0 + 2);
                c.A1 = (uint)(short)ps.ReadU16(c.V0 + 6);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3844);
                // The y + 7 probe always runs, and its flags in SP+16 drive the rest of the
                // routine.
                c.A1 = c.A1 + 7;
                c.RA = 0x801AC054u;
                Dispatcher.Call(c, m, c.V0);
                // A nonzero low half of A0 selects BO2_FallEntity, and zero selects
                // BO2_PrizeDropFall. Either way, func_801AAE3C runs first, and only when the y + 7
                // probe found neither bit.
                c.V0 = c.S0 & 0xFFFF;
                if (c.V0 != 0u)
                {
                    c.V0 = ps.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 5;
                    if (c.V0 == 0u)
                    {
                        c.RA = 0x801AC07Cu;
                        func_801AAE3C(c, m);
                        c.RA = 0x801AC084u;
                        BO2_FallEntity(c, m);
                    }
                    else
                    {
                        // On a hit, both +8 and +0xC are cleared. With bit 4 set, 0x2000 is added
                        // to the word at +4; otherwise the buffer halfword at SP+40 is added to y
                        // at +6.
                        c.A0 = 0x80070000u;
                        c.A0 = ps.ReadU32(c.A0 - 0x3C48);
                        ps.WriteU32(c.A0 + 0x8, 0u);
                        ps.WriteU32(c.A0 + 0xC, 0u);
                        c.V0 = ps.ReadU32(c.SP + 16);
                        c.V0 = c.V0 & 4;
                        if (c.V0 != 0u)
                        {
                            c.V0 = ps.ReadU32(c.A0 + 0x4);
                            c.V0 = c.V0 + 0x2000;
                            ps.WriteU32(c.A0 + 0x4, c.V0);
                        }
                        else
                        {
                            c.V0 = ps.ReadU16(c.A0 + 0x6);
                            c.V1 = ps.ReadU16(c.SP + 40);
                            c.V0 = c.V0 + c.V1;
                            ps.WriteU16(c.A0 + 0x6, (ushort)c.V0);
                        }
                    }
                }
                else
                {
                    // With the low half of A0 zero, a hit leaves the record unchanged.
                    c.V0 = ps.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 5;
                    if (c.V0 == 0u)
                    {
                        c.RA = 0x801AC0FCu;
                        func_801AAE3C(c, m);
                        c.RA = 0x801AC104u;
                        BO2_PrizeDropFall(c, m);
                    }
                }
                c.RA = ps.ReadU32(c.SP + 60);
                c.S0 = ps.ReadU32(c.SP + 56);
                c.SP = c.SP + 64;
            }
        }

        /// <summary>
        /// Calls the routine in the slot at 0x80040000 - 0x3824 with A0 = 0x67A. It then adds a
        /// signed byte from the table at 0x801814F4, indexed by the low half of A0, to the word at
        /// 0x80097BA8 and caps the result at the word at 0x80097BAC. Finally it passes the shared
        /// record pointer to the routine at 0x801AAA88.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_CollectHeart(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            unchecked
            {
                c.SP = c.SP - 0x18;
                ps.WriteU32(c.SP + 16, c.S0);
                c.S0 = c.A0;
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3824);
                ps.WriteU32(c.SP + 20, c.RA);
                c.A0 = 0x67A;
                c.RA = 0x801AC138u;
                Dispatcher.Call(c, m, c.V0);
                c.A1 = 0x80090000u;
                c.A1 = c.A1 + 0x7BA8;
                c.S0 = c.S0 & 0xFFFF;
                c.At = 0x80180000u;
                c.At = c.At + c.S0;
                c.V0 = (uint)(sbyte)ps.ReadU8(c.At + 0x14F4);
                c.V1 = ps.ReadU32(c.A1);
                c.A0 = 0x80090000u;
                c.A0 = ps.ReadU32(c.A0 + 0x7BAC);
                c.V0 = c.V0 + c.V1;
                ps.WriteU32(c.A1, c.V0);
                // The cap compares as signed. Example: 50 plus an entry of 5 gives 55, and with a
                // cap of 52 the word is rewritten as 52.
                c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1u : 0u);
                if (c.V0 != 0u)
                    ps.WriteU32(c.A1, c.A0);
                c.A0 = 0x80070000u;
                c.A0 = ps.ReadU32(c.A0 - 0x3C48);
                c.RA = 0x801AC184u;
                Dispatcher.Call(c, m, 0x801AAA88u);
                c.RA = ps.ReadU32(c.SP + 20);
                c.S0 = ps.ReadU32(c.SP + 16);
                c.SP = c.SP + 24;
            }
        }

        /// <summary>
        /// Calls the same slot as BO2_CollectHeart with A0 = 0x6A9, then uses A0 - 2 to index two
        /// word tables, at 0x80181464 and 0x8018143C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_CollectGold(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            unchecked
            {
                c.SP = c.SP - 0x20;
                ps.WriteU32(c.SP + 16, c.S0);
                c.S0 = c.A0;
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x6A9;
                ps.WriteU32(c.SP + 24, c.RA);
                ps.WriteU32(c.SP + 20, c.S1);
                c.RA = 0x801AC1BCu;
                Dispatcher.Call(c, m, c.V0);
                // The byte offset is ((A0 - 2) & 0xFFFF) * 4. So A0 = 2 reads entry 0 and A0 = 3
                // reads 0x80181468, while A0 below 2 wraps to a large offset.
                c.S0 = c.S0 - 2;
                c.A1 = 0xF0000;
                c.A0 = 0x80090000u;
                c.A0 = c.A0 + 0x7BF0;
                c.S0 = c.S0 & 0xFFFF;
                c.S1 = c.S0 << 2;
                c.V0 = ps.ReadU32(c.A0);
                c.At = 0x80180000u;
                c.At = c.At + c.S1;
                c.V1 = ps.ReadU32(c.At + 0x1464);
                // A1 becomes 0xF423F (999999), the signed cap for the word at 0x80097BF0 after the
                // table amount is added.
                c.A1 = c.A1 | 0x423F;
                c.V0 = c.V0 + c.V1;
                ps.WriteU32(c.A0, c.V0);
                c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1u : 0u);
                if (c.V0 != 0u)
                    ps.WriteU32(c.A0, c.A1);
                c.S0 = 0x80090000u;
                c.S0 = c.S0 + 0x7410;
                c.V0 = ps.ReadU32(c.S0);
                // When the word at 0x80097410 is nonzero, the routine in the slot at 0x80040000 -
                // 0x384C is called with the word at 0x80097414. The word at 0x80097410 is then
                // cleared.
                if (c.V0 != 0u)
                {
                    c.A0 = 0x80090000u;
                    c.A0 = ps.ReadU32(c.A0 + 0x7414);
                    c.V0 = 0x80040000u;
                    c.V0 = ps.ReadU32(c.V0 - 0x384C);
                    c.RA = 0x801AC234u;
                    Dispatcher.Call(c, m, c.V0);
                    ps.WriteU32(c.S0, 0u);
                }
                c.At = 0x80180000u;
                c.At = c.At + c.S1;
                // The second table supplies A0 for BO2_BottomCornerText, with A1 = 1. The offset
                // was kept in S1, a saved register, across the earlier calls.
                c.A0 = ps.ReadU32(c.At + 0x143C);
                c.A1 = 1;
                c.RA = 0x801AC24Cu;
                BO2_BottomCornerText(c, m);
                c.A0 = 0x80070000u;
                // Ends like BO2_CollectHeart, passing the shared record pointer to 0x801AAA88.
                c.A0 = ps.ReadU32(c.A0 - 0x3C48);
                c.RA = 0x801AC25Cu;
                Dispatcher.Call(c, m, 0x801AAA88u);
                c.RA = ps.ReadU32(c.SP + 24);
                c.S1 = ps.ReadU32(c.SP + 20);
                c.S0 = ps.ReadU32(c.SP + 16);
                c.SP = c.SP + 32;
            }
        }
    }
}
