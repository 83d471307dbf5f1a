/*
 * Provides movement and ground-contact helpers that work on emulated CPU registers in CpuContext
 * and on memory through PSMemory, taking arguments in A0-A3 and returning results in V0. Most
 * routines reach one shared record through a pointer stored at the fixed address 2147942400 -
 * 15764, using its word at +0, halfwords at +2 and +6, words at +8 and +12, and the flag word at
 * +52. func_801C61AC_te2, func_801C6424 and TE2_UnkCollisionFunc2 walk tables of halfword offsets
 * and call a probe whose address is read from 2147745792 - 14664. Each probe gets a position, a
 * result buffer and zero, and the routines decide from bits of the first result word and the
 * halfword 24 bytes into it whether to snap +6 and clear +8/+12. The rest scan 188-byte records,
 * look up and scale signed halfwords from a 256-entry table, or turn position differences into a
 * byte angle through SoTN_main.ratan2.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_te2
    {
        /// <summary>
        /// Adds 16384 to the signed word at +12 of the shared record, but only while it is at most
        /// 393215 (327680 | 65535), so this routine never raises it past 409599. For example 393215
        /// becomes 409599, while 400000 is left as it is. Negative values are always incremented.
        /// V0 ends as the old value plus 16384 on both paths, but only the lower path stores it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void TE2_FallEntity(CpuContext c, IMemory m) { var mem = (PSMemory)m; c.A0 = 2147942400u; c.A0 = mem.ReadU32((uint)(c.A0 - 15764)); c.V0 = 327680u; c.V1 = mem.ReadU32((uint)(c.A0 + 12)); c.V0 = c.V0 | 65535; c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0); if (c.V0 != 0u) { c.V0 = c.V1 + 16384; return; } c.V0 = c.V1 + 16384; mem.WriteU32((uint)(c.A0 + 12), c.V0); }
        /// <summary>
        /// Runs func_801C610C and TE2_FallEntity, then zeroes +12 of the shared record when bit 0
        /// of S0 is set after those calls, overriding the increment TE2_FallEntity may have made.
        /// Returns S0 &amp; 255 in V0 either way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C6168(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // The 24-byte frame keeps RA at +20 and S0 at +16, because each call site below
            // overwrites RA and S0 must go back to the caller unchanged.
            c.SP -= 24;
            mem.WriteU32((uint)(c.SP + 20), c.RA);
            mem.WriteU32((uint)(c.SP + 16), c.S0);
            c.RA = 2149343608u;
            func_801C610C(c, m);
            c.RA = 2149343616u;
            TE2_FallEntity(c, m);
            c.V0 = c.S0 & 1;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32((uint)(c.V1 - 15764));
            // V0 = S0 & 255 is computed on both branches; only the bit-0 branch writes zero to
            // +12.
            if (c.V0 == 0u) { c.V0 = c.S0 & 255; } else { c.V0 = c.S0 & 255; mem.WriteU32((uint)(c.V1 + 12), 0u); }
            c.RA = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP += 24;
        }
        /// <summary>
        /// Probes up to four points, each found by adding the next pair of halfword offsets from
        /// the table at A0 to running sums that start at the record's +2 and +6, and snaps the
        /// record onto a contact. Returns 1 after a snap, 4 when a result with bit 2 is met at any
        /// index but 1, and 0 otherwise. Both 1 and 4 clear bit 0x10000000 of +52, while 0 sets it.
        /// A negative +12 after TE2_FallEntity skips probing and gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C61AC_te2(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // The 136-byte frame holds the main probe result at SP+16, the follow-up result at
            // SP+56 and the saved registers from SP+96 to SP+128.
            c.SP -= 136;
            mem.WriteU32((uint)(c.SP + 104), c.S2);
            c.S2 = c.A0;
            mem.WriteU32((uint)(c.SP + 128), c.RA);
            mem.WriteU32((uint)(c.SP + 124), c.S7);
            mem.WriteU32((uint)(c.SP + 120), c.S6);
            mem.WriteU32((uint)(c.SP + 116), c.S5);
            mem.WriteU32((uint)(c.SP + 112), c.S4);
            mem.WriteU32((uint)(c.SP + 108), c.S3);
            mem.WriteU32((uint)(c.SP + 100), c.S1);
            mem.WriteU32((uint)(c.SP + 96), c.S0);
            c.RA = 2149343708u;
            func_801C610C(c, m);
            c.RA = 2149343716u;
            TE2_FallEntity(c, m);
            c.A1 = 2147942400u;
            c.A1 = mem.ReadU32((uint)(c.A1 - 15764));
            c.V0 = mem.ReadU32((uint)(c.A1 + 12));
            // A negative +12 skips the loop and falls to the code that sets bit 0x10000000 of +52
            // and returns 0.
            if ((int)c.V0 >= 0)
            {
                c.S3 = 0u;
                // S7 holds the address of the word containing the probe pointer; the pointer
                // itself is re-read from it before every call.
                c.S7 = 2147745792u;
                c.S7 -= 14664;
                // S6 = 0xEFFFFFFF, the mask that clears bit 0x10000000 of +52 when a snap or the
                // bit-2 exit is taken.
                c.S6 = 4026466304u;
                c.S6 = c.S6 | 65535;
                // S4 and S5 accumulate the offsets, so each point is relative to the previous one,
                // not to the record: offsets (0,8) then (4,0) from (100,50) give (100,58) then
                // (104,58). Offsets like 0xFFFC act as -4 because only the low 16 bits are kept.
                c.S4 = mem.ReadU16((uint)(c.A1 + 2));
                c.S5 = mem.ReadU16((uint)(c.A1 + 6));
                do
                {
                    Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU16((uint)c.S2);
                    c.S2 += 2;
                    c.A2 = c.SP + 16;
                    c.A3 = 0u;
                    c.V0 = mem.ReadU16((uint)c.S2);
                    c.V1 = c.S4 + c.V1;
                    c.S4 = c.V1;
                    c.V0 = c.S5 + c.V0;
                    c.S5 = c.V0;
                    // Shifting left then arithmetic right by 16 keeps the low 16 bits as a signed
                    // value; S1 and S0 keep these for the follow-up probe at index 1.
                    c.V1 = c.V1 << 16;
                    c.S1 = (uint)((int)c.V1 >> 16);
                    c.A0 = c.S1;
                    c.V0 = c.V0 << 16;
                    c.S0 = (uint)((int)c.V0 >> 16);
                    c.V0 = mem.ReadU32((uint)c.S7);
                    c.A1 = c.S0;
                    c.RA = 2149343844u;
                    // The probe receives A0 = first coordinate, A1 = second coordinate, A2 = the
                    // SP+16 result buffer and A3 = 0.
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = mem.ReadU32((uint)(c.SP + 16));
                    // With bit 0x8000 set, index 1 gets its own handling; every other case goes to
                    // the bit 0 / bit 2 test at L0.
                    c.V0 = c.A0 & 0x8000;
                    if (c.V0 == 0u) { c.S2 += 2; }
                    else
                    {
                        c.S2 += 2;
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 1u;
                        if (c.V0 != c.V1) { c.V0 = c.A0 & 5; goto L0; }
                        c.V0 = c.A0 & 5;
                        c.V0 = c.A0 & 1;
                        // At index 1 with bit 0x8000 set, a result without bit 0 simply moves on
                        // to the next point.
                        if (c.V0 == 0u) { c.V0 = c.S3 + 1; goto L1; }
                        c.V0 = c.S3 + 1;
                        c.A0 = c.S1;
                        // Follow-up probe at the same point with 8 subtracted from the second
                        // coordinate; if it also reports bit 0, no snap happens and the loop
                        // continues.
                        c.A1 = c.S0 - 8;
                        c.A2 = c.SP + 56;
                        c.V0 = mem.ReadU32((uint)c.S7);
                        c.A3 = 0u;
                        c.RA = 2149343924u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32((uint)(c.SP + 56));
                        c.V0 = c.V0 & 1;
                        if (c.V0 != 0u) { c.V0 = c.S3 + 1; goto L1; }
                        c.V0 = c.S3 + 1;
                        c.A1 = 2147942400u;
                        c.A1 = mem.ReadU32((uint)(c.A1 - 15764));
                        // Snap: +6 becomes +6 + 4 + the halfword 24 bytes into the main result, +8
                        // and +12 are zeroed, bit 0x10000000 of +52 is cleared and V0 = 1. For
                        // example, +6 = 200 and a stored 3 give 207.
                        c.A2 = mem.ReadU16((uint)(c.SP + 40));
                        c.A0 = mem.ReadU16((uint)(c.A1 + 6));
                        c.V1 = mem.ReadU32((uint)(c.A1 + 52));
                        c.V0 = 1u;
                        mem.WriteU32((uint)(c.A1 + 8), 0u);
                        mem.WriteU32((uint)(c.A1 + 12), 0u);
                        c.A0 = c.A0 + 4;
                        c.A0 = c.A0 + c.A2;
                        c.V1 = c.V1 & c.S6;
                        mem.WriteU16((uint)(c.A1 + 6), (ushort)c.A0);
                        mem.WriteU32((uint)(c.A1 + 52), c.V1);
                        goto L2;
                    }
                    c.V0 = c.A0 & 5;
// A result with neither bit 0 nor bit 2 set advances to the next point, and so does index 1 in
// every case.
L0:
                    if (c.V0 == 0u) { c.V0 = c.S3 + 1; }
                    else
                    {
                        c.V0 = c.S3 + 1;
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 1u;
                        if (c.V0 == c.V1) { c.V0 = c.S3 + 1; }
                        else
                        {
                            c.V0 = c.S3 + 1;
                            // Bit 2 is checked before bit 0: when set, it clears bit 0x10000000 of
                            // +52 and returns 4 without moving the record.
                            c.V0 = c.A0 & 4;
                            if (c.V0 == 0u) { c.V0 = 4u; }
                            else
                            {
                                c.V0 = 4u;
                                c.A0 = 2147942400u;
                                c.A0 = mem.ReadU32((uint)(c.A0 - 15764));
                                c.V1 = mem.ReadU32((uint)(c.A0 + 52));
                                c.V1 = c.V1 & c.S6;
                                mem.WriteU32((uint)(c.A0 + 52), c.V1);
                                goto L2;
                            }
                            // Here bit 0 is set, and the follow-up probe uses the current point
                            // minus 8 on the second coordinate, rebuilt from S4 and S5.
                            c.A0 = c.S4 << 16;
                            c.A0 = (uint)((int)c.A0 >> 16);
                            c.A1 = c.S5 << 16;
                            c.A1 = (uint)((int)c.A1 >> 16);
                            c.A1 = c.A1 - 8;
                            c.A2 = c.SP + 56;
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32((uint)(c.V0 - 14664));
                            c.A3 = 0u;
                            c.RA = 2149344120u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = mem.ReadU32((uint)(c.SP + 56));
                            c.V0 = c.V0 & 1;
                            if (c.V0 != 0u) { c.V0 = c.S3 + 1; }
                            else
                            {
                                c.V0 = c.S3 + 1;
                                // Same snap as at index 1 but without the extra 4: +6 grows only
                                // by the halfword 24 bytes into the main result.
                                c.A1 = 2147942400u;
                                c.A1 = mem.ReadU32((uint)(c.A1 - 15764));
                                c.A2 = mem.ReadU16((uint)(c.SP + 40));
                                c.V1 = mem.ReadU16((uint)(c.A1 + 6));
                                c.A0 = mem.ReadU32((uint)(c.A1 + 52));
                                c.V0 = 1u;
                                mem.WriteU32((uint)(c.A1 + 8), 0u);
                                mem.WriteU32((uint)(c.A1 + 12), 0u);
                                c.V1 = c.V1 + c.A2;
                                c.A0 = c.A0 & c.S6;
                                mem.WriteU16((uint)(c.A1 + 6), (ushort)c.V1);
                                mem.WriteU32((uint)(c.A1 + 52), c.A0);
                                goto L2;
                            }
                        }
                    }
L1:
                    c.S3 = c.V0;
                    // The counter is compared as a signed 16-bit value, so indices 0 to 3 are
                    // probed, four points at most.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                } while (c.V0 != 0u);
            }
            // Reached after four points without a snap or with a negative +12: sets bit 0x10000000
            // (268435456) of +52 and returns 0.
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32((uint)(c.V1 - 15764));
            c.V0 = 0u;
            c.A0 = mem.ReadU32((uint)(c.V1 + 52));
            c.A1 = 268435456u;
            c.A0 = c.A0 | c.A1;
            mem.WriteU32((uint)(c.V1 + 52), c.A0);
            // The snap and bit-2 exits land here with V0 already 1 or 4.
            L2: ;
            c.RA = mem.ReadU32((uint)(c.SP + 128));
            c.S7 = mem.ReadU32((uint)(c.SP + 124));
            c.S6 = mem.ReadU32((uint)(c.SP + 120));
            c.S5 = mem.ReadU32((uint)(c.SP + 116));
            c.S4 = mem.ReadU32((uint)(c.SP + 112));
            c.S3 = mem.ReadU32((uint)(c.SP + 108));
            c.S2 = mem.ReadU32((uint)(c.SP + 104));
            c.S1 = mem.ReadU32((uint)(c.SP + 100));
            c.S0 = mem.ReadU32((uint)(c.SP + 96));
            c.SP += 136;
        }
        /// <summary>
        /// Probes four points from the halfword offset table at A0, storing each result in its own
        /// 36-byte slot, then snaps the record to the first slot whose result has bit 0 set. The
        /// low 16 bits of A1 decide whether +8 is also zeroed on a snap. Returns 1 after a snap and
        /// 0 when no slot has bit 0 set. A negative +12 after TE2_FallEntity means nothing is
        /// probed and 0 is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C6424(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // The 232-byte frame holds four 36-byte result slots from SP+16 to SP+159 and the
            // saved registers from SP+200.
            c.SP -= 232;
            mem.WriteU32((uint)(c.SP + 208), c.S2);
            c.S2 = c.A0;
            mem.WriteU32((uint)(c.SP + 220), c.S5);
            // S5 keeps the caller's A1 for the final snap.
            c.S5 = c.A1;
            mem.WriteU32((uint)(c.SP + 224), c.RA);
            mem.WriteU32((uint)(c.SP + 216), c.S4);
            mem.WriteU32((uint)(c.SP + 212), c.S3);
            mem.WriteU32((uint)(c.SP + 204), c.S1);
            mem.WriteU32((uint)(c.SP + 200), c.S0);
            c.RA = 2149344336u;
            func_801C610C(c, m);
            c.RA = 2149344344u;
            TE2_FallEntity(c, m);
            c.A1 = 2147942400u;
            c.A1 = mem.ReadU32((uint)(c.A1 - 15764));
            c.V0 = mem.ReadU32((uint)(c.A1 + 12));
            if ((int)c.V0 < 0) { c.S1 = c.SP + 16; }
            else
            {
                c.S1 = c.SP + 16;
                c.S0 = 0u;
                // Running sums as in func_801C61AC_te2: each offset pair is added to the previous
                // point, starting from +2 and +6.
                c.S4 = mem.ReadU16((uint)(c.A1 + 2));
                c.S3 = mem.ReadU16((uint)(c.A1 + 6));
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = mem.ReadU16((uint)c.S2);
                    c.S2 += 2;
                    c.A1 = mem.ReadU16((uint)c.S2);
                    c.S2 += 2;
                    // Each probe writes into the slot S1 points at, and S1 advances 36 bytes per
                    // point.
                    c.A2 = c.S1;
                    c.A3 = 0u;
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32((uint)(c.V0 - 14664));
                    c.A0 = c.S4 + c.A0;
                    c.S4 = c.A0;
                    c.A1 = c.S3 + c.A1;
                    c.S3 = c.A1;
                    c.A0 = c.A0 << 16;
                    c.A1 = c.A1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 2149344452u;
                    Dispatcher.Call(c, m, c.V0);
                    // S0 counts probes, and the loop stops once it reaches 4.
                    c.V0 = c.S0 + 1;
                    c.S0 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                    if (c.V0 == 0u) break;
                    c.S1 += 36;
                }
                c.S1 += 36;
                c.A0 = 1u;
                c.S0 = 0u;
                c.S1 = c.SP + 16;
                c.A1 = 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU32((uint)c.S1);
                    c.V0 = c.V1 & 0x8000;
                    if (c.V0 == 0u) { c.V0 = c.S0 << 16; }
                    else
                    {
                        c.V0 = c.S0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 17);
                        if (c.V0 == 0u) { c.V0 = c.S0 + 1; goto L1; }
                        c.V0 = c.S0 + 1;
                        goto L0;
                    }
                    c.V0 = c.V1 & 1;
                    if (c.V0 == 0u) { c.V0 = c.S0 << 16; }
                    else
                    {
                        c.V0 = c.S0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        if (c.V0 != c.A1) { c.V0 = c.S0 + 1; goto L0; }
                        c.V0 = c.S0 + 1;
                        c.V0 = c.A0 & 65535;
                        if (c.V0 != 0u) { c.V0 = c.S0 + 1; goto L0; }
                        c.V0 = c.S0 + 1;
                        c.S0 = 0u;
                        goto L2;
                    }
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 == c.A1) { c.V0 = c.S0 + 1; }
                    else
                    {
                        c.V0 = c.S0 + 1;
                        c.A0 = 0u;
                    }
L0:
                    c.S0 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                    if (c.V0 == 0u) break;
                    c.S1 += 36;
                }
                c.S1 += 36;
L1:
                c.S0 = 0u;
L2:
                c.A2 = c.SP + 16;
                c.A3 = 1u;
                c.A0 = 2147942400u;
                c.A0 = mem.ReadU32((uint)(c.A0 - 15764));
                c.A1 = c.S5 & 65535;
                c.V0 = c.S0 << 16;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V1 = (uint)((int)c.V0 >> 16);
                    // The slot address is SP+16 + index*36, built as ((i<<3)+i)<<2, so index 2
                    // gives SP+88.
                    c.V0 = c.V1 << 3;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.S1 = c.A2 + c.V0;
                    c.V0 = mem.ReadU32((uint)c.S1);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0u)
                    {
                        // A hit on slot 1 first adds 4 to +6, so +6 ends as old +6 + 4 + the
                        // slot's halfword at +24; other slots add only that halfword.
                        if (c.V1 == c.A3)
                        {
                            c.V0 = mem.ReadU16((uint)(c.A0 + 6));
                            c.V0 = c.V0 + 4;
                            mem.WriteU16((uint)(c.A0 + 6), (ushort)c.V0);
                        }
                        c.V0 = mem.ReadU16((uint)(c.A0 + 6));
                        c.V1 = mem.ReadU16((uint)(c.S1 + 24));
                        // +12 is always zeroed on a snap, and +8 only when the low 16 bits of the
                        // caller's A1 are non-zero.
                        mem.WriteU32((uint)(c.A0 + 12), 0u);
                        c.V0 = c.V0 + c.V1;
                        if (c.A1 == 0u) { mem.WriteU16((uint)(c.A0 + 6), (ushort)c.V0); }
                        else
                        {
                            mem.WriteU16((uint)(c.A0 + 6), (ushort)c.V0);
                            mem.WriteU32((uint)(c.A0 + 8), 0u);
                        }
                        c.V0 = 1u;
                        goto L3;
                    }
                    c.V0 = c.S0 + 1;
                    c.S0 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                    if (c.V0 == 0u) break;
                    c.V0 = c.S0 << 16;
                }
                c.V0 = c.S0 << 16;
            }
            // No slot had bit 0 set, or +12 was negative: return 0 without a snap.
            c.V0 = 0u;
L3:
            c.RA = mem.ReadU32((uint)(c.SP + 224));
            c.S5 = mem.ReadU32((uint)(c.SP + 220));
            c.S4 = mem.ReadU32((uint)(c.SP + 216));
            c.S3 = mem.ReadU32((uint)(c.SP + 212));
            c.S2 = mem.ReadU32((uint)(c.SP + 208));
            c.S1 = mem.ReadU32((uint)(c.SP + 204));
            c.S0 = mem.ReadU32((uint)(c.SP + 200));
            c.SP += 232;
        }
        /// <summary>
        /// Steps the record and checks ground using four halfwords at A0: offsets to the probe
        /// point, then a look-ahead pair. Adds the word at +8 to the word at +0 and 3 to +6,
        /// probes, and returns 0 if there is no contact. On contact it snaps +6. With +8 zero it
        /// returns 1. Otherwise it probes ahead in the direction of +8's sign and returns 1, 97,
        /// 128 or 255; 128 and 255 first undo the +0 step and zero +8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_UnkCollisionFunc2(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 72;
            mem.WriteU32((uint)(c.SP + 56), c.S0);
            c.S0 = c.A0;
            c.A2 = c.SP + 16;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32((uint)(c.V1 - 15764));
            c.A3 = 0u;
            mem.WriteU32((uint)(c.SP + 68), c.RA);
            mem.WriteU32((uint)(c.SP + 64), c.S2);
            mem.WriteU32((uint)(c.SP + 60), c.S1);
            // Word +0 += word +8 and halfword +6 += 3 are stored before probing. The halfword at
            // +2 overlaps the word at +0 and is read after that write, so the probe uses the moved
            // position.
            c.V0 = mem.ReadU32((uint)c.V1);
            c.A0 = mem.ReadU32((uint)(c.V1 + 8));
            c.T0 = mem.ReadU16((uint)(c.V1 + 6));
            c.V0 = c.V0 + c.A0;
            c.T0 = c.T0 + 3;
            mem.WriteU32((uint)c.V1, c.V0);
            mem.WriteU16((uint)(c.V1 + 6), (ushort)c.T0);
            c.V1 = mem.ReadU16((uint)(c.V1 + 2));
            c.V0 = mem.ReadU16((uint)c.S0);
            c.S0 += 2;
            // S1 and S2 keep the probe point for the look-ahead: with +2 = 100, +6 = 50 before the
            // step and offsets 6 and 10, the point is (106, 63).
            c.S1 = c.V1 + c.V0;
            c.A0 = c.S1 << 16;
            c.V0 = mem.ReadU16((uint)c.S0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.T0 = c.T0 + c.V0;
            c.A1 = c.T0 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((uint)(c.V0 - 14664));
            c.S2 = c.T0;
            c.RA = 2149344948u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32((uint)(c.SP + 16));
            c.V0 = c.V0 & 1;
            // No contact (bit 0 clear) returns 0 and keeps the step.
            if (c.V0 != 0u) { c.S0 += 2; }
            else { c.S0 += 2; c.V0 = 0u; goto L1; }
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32((uint)(c.V0 - 15764));
            // On contact +6 is raised by the halfword 24 bytes into the result, the same
            // adjustment the other contact routines use.
            c.A0 = mem.ReadU16((uint)(c.SP + 40));
            c.V1 = mem.ReadU16((uint)(c.V0 + 6));
            c.A1 = mem.ReadU32((uint)(c.V0 + 8));
            c.V1 = c.V1 + c.A0;
            // With +8 zero there is no look-ahead, and the path ends at V0 = 1.
            if (c.A1 == 0u) { mem.WriteU16((uint)(c.V0 + 6), (ushort)c.V1); }
            else
            {
                mem.WriteU16((uint)(c.V0 + 6), (ushort)c.V1);
                // The sign of +8 chooses the direction: negative subtracts the third table
                // halfword from the first coordinate, and positive adds it.
                if ((int)c.A1 < 0)
                {
                    c.V0 = mem.ReadU16((uint)c.S0);
                    c.S0 += 2;
                    c.V0 = c.S1 - c.V0;
                }
                else
                {
                    c.V0 = mem.ReadU16((uint)c.S0);
                    c.S0 += 2;
                    c.V0 = c.V0 + c.S1;
                }
                c.V0 = c.V0 << 16;
                c.S1 = (uint)((int)c.V0 >> 16);
                c.A0 = c.S1;
                c.A2 = c.SP + 16;
                c.V0 = mem.ReadU16((uint)c.S0);
                c.A3 = 0u;
                // The look-ahead's second coordinate is the stepped point plus the fourth
                // halfword, probed first at that value minus 7.
                c.S0 = c.S2 + c.V0;
                c.A1 = c.S0 - 7;
                c.S2 = 2147745792u;
                c.S2 -= 14664;
                c.A1 = c.A1 << 16;
                c.V0 = mem.ReadU32((uint)c.S2);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149345104u;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = mem.ReadU32((uint)(c.SP + 16));
                c.V0 = c.V1 & 1;
                // A hit there whose bits under mask 0x8002 equal exactly 2 returns 255 after
                // undoing the step; any other hit returns 97.
                if (c.V0 == 0u) { c.V1 = c.V1 & 32770; }
                else
                {
                    c.V1 = c.V1 & 32770;
                    c.V0 = 2u;
                    if (c.V1 != c.V0) { c.V0 = 97u; goto L1; }
                    c.V0 = 97u;
                    c.V1 = 2147942400u;
                    c.V1 = mem.ReadU32((uint)(c.V1 - 15764));
                    c.A0 = mem.ReadU32((uint)c.V1);
                    c.A1 = mem.ReadU32((uint)(c.V1 + 8));
                    c.V0 = 255u;
                    goto L0;
                }
                // No hit at S0 - 7, so probe again at S0 + 8.
                c.A0 = c.S1;
                c.A1 = c.S0 + 8;
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.A2 = c.SP + 16;
                c.V0 = mem.ReadU32((uint)c.S2);
                c.A3 = 0u;
                c.RA = 2149345200u;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = mem.ReadU32((uint)(c.SP + 16));
                c.V0 = c.V1 & 1;
                // A hit at S0 + 8 returns 1, or 97 when bit 0x8000 is set; no hit falls to L0 with
                // V0 = 128.
                if (c.V0 == 0u) { c.V1 = c.V1 & 32768; }
                else
                {
                    c.V1 = c.V1 & 32768;
                    if (c.V1 == 0u) { c.V0 = 1u; goto L1; }
                    c.V0 = 1u;
                    c.V0 = 97u;
                    goto L1;
                }
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32((uint)(c.V1 - 15764));
                c.A0 = mem.ReadU32((uint)c.V1);
                c.A1 = mem.ReadU32((uint)(c.V1 + 8));
                c.V0 = 128u;
// Subtracts the +8 value read just before it is cleared, which reverses the entry step when +8 has
// not changed: 0x18000 after adding 0x8000 returns to 0x10000.
L0:
                mem.WriteU32((uint)(c.V1 + 8), 0u);
                c.A0 = c.A0 - c.A1;
                mem.WriteU32((uint)c.V1, c.A0);
                goto L1;
            }
            c.V0 = 1u;
L1:
            c.RA = mem.ReadU32((uint)(c.SP + 68));
            c.S2 = mem.ReadU32((uint)(c.SP + 64));
            c.S1 = mem.ReadU32((uint)(c.SP + 60));
            c.S0 = mem.ReadU32((uint)(c.SP + 56));
            c.SP += 72;
        }
        /// <summary>
        /// Scans 188-byte records from A0 while the address is below A1 (unsigned) and returns in
        /// V0 the first whose halfword at +38 is zero, after passing it to TE2_DestroyEntity.
        /// Returns 0 when none qualifies or when A0 is not below A1. With records at A0, A0+188 and
        /// A0+376 and only the third zero at +38, it returns A0+376.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_AllocEntity(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32((uint)(c.SP + 16), c.S0);
            c.S0 = c.A0;
            c.V0 = (uint)(c.S0 < c.A1 ? 1 : 0);
            if (c.V0 == 0u) { mem.WriteU32((uint)(c.SP + 20), c.RA); }
            else
            {
                mem.WriteU32((uint)(c.SP + 20), c.RA);
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16((uint)(c.S0 + 38));
                    // The matching record is passed in A0 to TE2_DestroyEntity and then returned
                    // from S0.
                    if (c.V0 == 0u) { c.A0 = c.S0; c.RA = 2149345356u; TE2_DestroyEntity(c, m); c.V0 = c.S0; goto L0; }
                    c.S0 += 188;
                    // Only the start address is compared with A1, so a record starting just below
                    // A1 is examined in full.
                    c.V0 = (uint)(c.S0 < c.A1 ? 1 : 0);
                } while (c.V0 != 0u);
            }
            c.V0 = 0u;
L0:
            c.RA = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP += 24;
        }
        /// <summary>
        /// Reads the signed halfword at index (A0 &amp; 255) of a 256-entry table at 2149056512 +
        /// 4464 and multiplies it by A1 taken as signed 16-bit. V0 gets the low 32 bits, and LO/HI
        /// hold the full product. For example, A0 = 259 uses index 3, the halfword at offset 4470.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C687C(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = c.A0 & 255;
            c.A0 = c.A0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.V0 = (uint)(short)mem.ReadU16((uint)(c.At + 4464));
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            long mult = (long)(int)c.V0 * (long)(int)c.A1; c.LO = (uint)mult; c.HI = (uint)(mult >> 32); c.V0 = c.LO;
        }
        /// <summary>
        /// Same table lookup as func_801C687C without the multiply; V0 is the sign-extended entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C68A8(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = c.A0 & 255;
            c.A0 = c.A0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.V0 = (uint)(short)mem.ReadU16((uint)(c.At + 4464));
        }
        /// <summary>
        /// Sets +8 = entry[A0 &amp; 255] × A1 and +12 = entry[(A0 - 64) &amp; 255] × A1 through
        /// func_801C687C, with A1 taken as signed 16-bit. For example, A0 = 32 uses indices 32 and
        /// 224.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_SetEntityVelocityFromAngle(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 32;
            mem.WriteU32((uint)(c.SP + 16), c.S0);
            c.S0 = c.A0;
            c.A0 = c.S0 & 255;
            mem.WriteU32((uint)(c.SP + 20), c.S1);
            // S1 keeps the sign-extended A1 and S0 the original A0, because func_801C687C
            // overwrites A0 and A1.
            c.S1 = c.A1 << 16;
            c.S1 = (uint)((int)c.S1 >> 16);
            mem.WriteU32((uint)(c.SP + 24), c.RA);
            c.A1 = c.S1;
            c.RA = 2149345516u;
            func_801C687C(c, m);
            // Subtracting 64 before masking wraps around the 256 entries, so A0 = 10 gives index
            // 202.
            c.S0 = c.S0 - 64;
            c.A0 = c.S0 & 255;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32((uint)(c.V1 - 15764));
            c.A1 = c.S1;
            mem.WriteU32((uint)(c.V1 + 8), c.V0);
            c.RA = 2149345544u;
            func_801C687C(c, m);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32((uint)(c.V1 - 15764));
            mem.WriteU32((uint)(c.V1 + 12), c.V0);
            c.RA = mem.ReadU32((uint)(c.SP + 24));
            c.S1 = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP += 32;
        }
        /// <summary>
        /// Calls SoTN_main.ratan2 with the caller's second argument in A0 and the first in A1, both
        /// as signed 16-bit values. The result is then made a byte: arithmetic shift right by 4,
        /// add 64, keep the low 8 bits. A ratan2 result of 1024 gives 128, and -1024 gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_Ratan2Shifted(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32((uint)(c.SP + 16), c.RA);
            c.A1 = c.A1 << 16;
            c.V0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 2149345612u;
            SoTN_main.ratan2(c, m);
            // The arithmetic shift keeps negative results negative before the offset and the wrap
            // to 0-255.
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V0 + 64;
            c.V0 = c.V0 & 255;
            c.RA = mem.ReadU32((uint)(c.SP + 16));
            c.SP += 24;
        }
        /// <summary>
        /// Takes the +2 and +6 halfwords of the record at A1 minus those of the record at A0,
        /// truncated to signed 16 bits, and converts them with TE2_Ratan2Shifted into a 0-255 value
        /// in V0. With A0's record at (100, 50) and A1's at (110, 40), it passes 10 and -10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32((uint)(c.SP + 16), c.RA);
            c.V0 = mem.ReadU16((uint)(c.A1 + 2));
            c.A2 = mem.ReadU16((uint)(c.A0 + 2));
            c.A1 = mem.ReadU16((uint)(c.A1 + 6));
            c.V1 = mem.ReadU16((uint)(c.A0 + 6));
            c.V0 = c.V0 - c.A2;
            c.A1 = c.A1 - c.V1;
            c.V0 = c.V0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149345692u;
            TE2_Ratan2Shifted(c, m);
            c.V0 = c.V0 & 255;
            c.RA = mem.ReadU32((uint)(c.SP + 16));
            c.SP += 24;
        }
    }
}
