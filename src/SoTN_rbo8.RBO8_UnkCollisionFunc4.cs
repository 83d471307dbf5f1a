/*
 * Several routines that work on emulated CPU registers and memory. Each one takes a frame from SP,
 * saves RA and the callee-saved registers it uses, works through PSMemory reads and writes, and
 * restores them before returning. One routine moves the object whose pointer sits in a global word
 * a few units in one of four directions, probes for collision through a function pointer,
 * reshuffles the words at +8 and +12, and returns a packed byte in V0. Two per-frame routines set
 * up an entity record while its halfword +44 is zero, and afterwards update it or destroy it. The
 * last two build entities: one overwrites a slot from a source entity and an id-indexed table, the
 * other allocates up to six entities and stamps them with shared random values.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled
{
    public static partial class SoTN_rbo8
    {
        /// <summary>
        /// Moves the object whose pointer is read from the word at 2147942400 - 15432 by 3 units in
        /// a direction chosen by the low two bits of A0. It then probes for collision by calling
        /// the function pointer stored at 2147745792 - 14404, with the result buffer at SP+16. V0
        /// returns a byte that packs a new direction (0–3), a step of 0, 64 or 128, and values
        /// taken from the probe's flag halfword. S0–S5 and RA are saved in an 88-byte frame and
        /// restored at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_UnkCollisionFunc4(CpuContext c, IMemory m)
        {
            PSMemory p_s_mem = (PSMemory)m;
            c.SP = c.SP - 88;
            // S0 keeps the caller's A0 so that the masking after the call below still sees the
            // original argument.
            p_s_mem.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;
            p_s_mem.WriteU32(c.SP + 80, c.RA);
            p_s_mem.WriteU32(c.SP + 76, (uint)(int)c.S5);
            p_s_mem.WriteU32(c.SP + 72, (uint)(int)c.S4);
            p_s_mem.WriteU32(c.SP + 68, (uint)(int)c.S3);
            p_s_mem.WriteU32(c.SP + 64, (uint)(int)c.S2);
            p_s_mem.WriteU32(c.SP + 60, (uint)(int)c.S1);
            c.RA = 0x801A1914;
            // The call gets A0 unchanged, so it receives the same argument as this routine.
            Dispatcher.Call(c, m, 0x8019D564);
            // S2 (the step), S4 and S5 (flag terms) and S1 (probe flags) start at zero, so any
            // path that never sets them adds nothing to the result.
            c.S2 = 0 & 0xFFFFFFFF;
            c.S4 = 0 & 0xFFFFFFFF;
            c.S5 = 0 & 0xFFFFFFFF;
            // Only bits 0–1 are used. 1 selects the upward probe, 0 downward, 2 rightward and 3
            // leftward; for example, A0 = 6 gives 2 and the rightward probe.
            c.S0 = c.S0 & 0x3;
            c.V1 = c.S0 & 0xFF;
            c.V0 = 1 & 0xFFFFFFFF;
            if(c.V1 == c.V0) {
                c.S1 = 0 & 0xFFFFFFFF;
                goto l_probe_up;
            }
            c.S1 = 0 & 0xFFFFFFFF;
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if(c.V0 != 0) {
                // The downward and leftward probe paths use A2 as set here, because they do not
                // set the result-buffer pointer themselves.
                c.A2 = c.SP + 16;
                if(c.V1 == 0) {
                    goto l_probe_down;
                }
                c.V0 = c.S1 & 0x8000;
                goto l_flags;
            }
            c.V0 = 2 & 0xFFFFFFFF;
            if(c.V1 == c.V0) {
                c.V0 = 3 & 0xFFFFFFFF;
                goto l_probe_right;
            }
            c.V0 = 3 & 0xFFFFFFFF;
            c.A2 = c.SP + 16;
            if(c.V1 == c.V0) {
                goto l_probe_left;
            }
            c.V0 = c.S1 & 0x8000;
            goto l_flags;
// Downward probe. The halfword at +6 goes up by 3 and is stored back, then passed sign-extended in
// A1, with the sign-extended halfword at +2 in A0 and A3 = 0. S3 keeps the probe pointer's address
// for the second probe.
l_probe_down:
            c.A3 = 0 & 0xFFFFFFFF;
            c.V0 = 2147942400;
            c.V0 = p_s_mem.ReadU32(c.V0 - 15432);
            c.S3 = 2147745792 & 0xFFFFFFFF;
            c.S3 = c.S3 - 14404;
            c.A1 = p_s_mem.ReadU16(c.V0 + 6);
            c.A0 = (uint)(int)(short)(ushort)p_s_mem.ReadU16(c.V0 + 2);
            c.A1 = c.A1 + 3;
            p_s_mem.WriteU16(c.V0 + 6, (ushort)c.A1);
            // Shifting left 16 and then arithmetic right 16 sign-extends the 16-bit sum; for
            // example, 0x7FFE + 3 = 0x8001 becomes -32767.
            c.A1 = c.A1 << 16;
            c.V0 = p_s_mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801A19A4;
            Dispatcher.Call(c, m, c.V0);
            // A zero first word in the result buffer means nothing was hit, and control goes to
            // the no-hit branch.
            c.V0 = p_s_mem.ReadU32(c.SP + 16);
            c.A2 = c.SP + 16;
            if(c.V0 == 0) {
                goto l_down_no_hit;
            }
            c.A3 = 0 & 0xFFFFFFFF;
            c.V0 = 2147942400;
            c.V0 = p_s_mem.ReadU32(c.V0 - 15432);
            // On a hit, S1 keeps the result's low halfword for the flag stage. The halfword at
            // SP+40 is added to +6 and stored back, and the second probe looks 4 units back from
            // there without storing that position.
            c.S1 = p_s_mem.ReadU16(c.SP + 16);
            c.V1 = p_s_mem.ReadU16(c.SP + 40);
            c.A1 = p_s_mem.ReadU16(c.V0 + 6);
            c.A0 = (uint)(int)(short)(ushort)p_s_mem.ReadU16(c.V0 + 2);
            c.A1 = c.A1 + c.V1;
            p_s_mem.WriteU16(c.V0 + 6, (ushort)c.A1);
            c.A1 = c.A1 - 4;
            c.A1 = c.A1 << 16;
            c.V0 = p_s_mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801A19F0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p_s_mem.ReadU32(c.SP + 16);
            // If bit 1 of the second result is clear, the direction stays as the input and the
            // step stays 0, so only the flag terms are added.
            c.V0 = c.V0 & 0x2;
            if(c.V0 == 0) {
                c.V0 = c.S1 & 0x8000;
                goto l_flags;
            }
            c.V0 = c.S1 & 0x8000;
            c.V1 = 2147942400;
            c.V1 = p_s_mem.ReadU32(c.V1 - 15432);
            c.V0 = p_s_mem.ReadU32(c.V1 + 8);
            // Bounce: +12 gets minus the absolute value of +8, and +8 is cleared. If +8 = 5, the
            // direction is 2 and +12 = -5. If +8 = -5, it is first stored as 5 and the shared tail
            // then writes -5 with direction 3.
            c.S2 = 64;
            if((int)c.V0 > 0) {
                c.S0 = 2 & 0xFFFFFFFF;
                goto l_negate_x_to_y;
            }
            c.S0 = 3 & 0xFFFFFFFF;
            c.V0 = (0 - c.V0) & 0xFFFFFFFF;
            p_s_mem.WriteU32(c.V1 + 8, (uint)(c.V0));
            goto l_reload_x;
// No hit below: the word at +8 is subtracted from the word at +0 and the step becomes 128. +12
// then gets the absolute value of +8; for example, +8 = -7 gives direction 2 and +12 = 7, while a
// positive +8 gives direction 3.
l_down_no_hit:
            c.A0 = 2147942400;
            c.A0 = p_s_mem.ReadU32(c.A0 - 15432);
            c.S2 = 128;
            c.V0 = p_s_mem.ReadU32(c.A0);
            c.V1 = p_s_mem.ReadU32(c.A0 + 8);
            c.A1 = p_s_mem.ReadU32(c.A0 + 8);
            c.V0 = (c.V0 - c.V1) & 0xFFFFFFFF;
            p_s_mem.WriteU32((uint)(c.A0), (uint)(c.V0));
            if((int)c.A1 > 0) {
                c.S0 = 3 & 0xFFFFFFFF;
                goto l_swap_x_to_y;
            }
            c.S0 = 2 & 0xFFFFFFFF;
            c.V0 = (0 - c.A1) & 0xFFFFFFFF;
            p_s_mem.WriteU32(c.A0 + 8, (uint)(c.V0));
            goto l_swap_x_to_y;
// Upward probe, mirroring the downward one: +6 drops by 3, and the second probe adds the halfword
// at SP+48 and looks 4 units further on.
l_probe_up:
            c.A2 = c.SP + 16;
            c.A3 = 0 & 0xFFFFFFFF;
            c.V0 = 2147942400;
            c.V0 = p_s_mem.ReadU32(c.V0 - 15432);
            c.S3 = 2147745792 & 0xFFFFFFFF;
            c.S3 = c.S3 - 14404;
            c.A1 = p_s_mem.ReadU16(c.V0 + 6);
            c.A0 = (uint)(int)(short)(ushort)p_s_mem.ReadU16(c.V0 + 2);
            c.A1 = c.A1 - 3;
            p_s_mem.WriteU16(c.V0 + 6, (ushort)c.A1);
            c.A1 = c.A1 << 16;
            c.V0 = p_s_mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801A1AB0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p_s_mem.ReadU32(c.SP + 16);
            c.A2 = c.SP + 16;
            if(c.V0 == 0) {
                goto l_up_no_hit;
            }
            c.A3 = 0 & 0xFFFFFFFF;
            c.V0 = 2147942400;
            c.V0 = p_s_mem.ReadU32(c.V0 - 15432);
            c.S1 = p_s_mem.ReadU16(c.SP + 16);
            c.V1 = p_s_mem.ReadU16(c.SP + 48);
            c.A1 = p_s_mem.ReadU16(c.V0 + 6);
            c.A0 = (uint)(int)(short)(ushort)p_s_mem.ReadU16(c.V0 + 2);
            c.A1 = c.A1 + c.V1;
            p_s_mem.WriteU16(c.V0 + 6, (ushort)c.A1);
            c.A1 = c.A1 + 4;
            c.A1 = c.A1 << 16;
            c.V0 = p_s_mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801A1AFC;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p_s_mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 0x2;
            if(c.V0 == 0) {
                c.V0 = c.S1 & 0x8000;
                goto l_flags;
            }
            c.V0 = c.S1 & 0x8000;
            c.V1 = 2147942400;
            c.V1 = p_s_mem.ReadU32(c.V1 - 15432);
            c.V0 = p_s_mem.ReadU32(c.V1 + 8);
            // Hit with bit 1 set: +12 gets the absolute value of +8, the opposite sign from the
            // downward case. The direction is 2 if +8 was positive, otherwise 3.
            c.S2 = 64;
            if((int)c.V0 > 0) {
                c.S0 = 2 & 0xFFFFFFFF;
                goto l_swap_x_to_y;
            }
            c.S0 = 3 & 0xFFFFFFFF;
            c.V0 = (0 - c.V0) & 0xFFFFFFFF;
            p_s_mem.WriteU32(c.V1 + 8, (uint)(c.V0));
// Moves +8 into +12 unchanged and clears +8. The paths that lead here have already made the sign
// they need.
l_swap_x_to_y:
            c.V0 = 2147942400;
            c.V0 = p_s_mem.ReadU32(c.V0 - 15432);
            c.V1 = p_s_mem.ReadU32(c.V0 + 8);
            p_s_mem.WriteU32(c.V0 + 8, 0);
            p_s_mem.WriteU32(c.V0 + 12, (uint)(c.V1));
            goto l_moved;
// No hit above: +0 is reduced by +8, the step is 128, and +12 gets minus the absolute value of +8.
// For example, +8 = 4 gives direction 3 and +12 = -4.
l_up_no_hit:
            c.A0 = 2147942400;
            c.A0 = p_s_mem.ReadU32(c.A0 - 15432);
            c.S2 = 128;
            c.V0 = p_s_mem.ReadU32(c.A0);
            c.V1 = p_s_mem.ReadU32(c.A0 + 8);
            c.A1 = p_s_mem.ReadU32(c.A0 + 8);
            c.V0 = (c.V0 - c.V1) & 0xFFFFFFFF;
            p_s_mem.WriteU32((uint)(c.A0), (uint)(c.V0));
            if((int)c.A1 > 0) {
                c.S0 = 3 & 0xFFFFFFFF;
                goto l_reload_x;
            }
            c.S0 = 2 & 0xFFFFFFFF;
            c.V0 = (0 - c.A1) & 0xFFFFFFFF;
            p_s_mem.WriteU32(c.A0 + 8, (uint)(c.V0));
// The negate tail expects the object pointer in V1 and the word at +8 in V0, so this reloads them
// for the paths that held them in other registers.
l_reload_x:
            c.V1 = 2147942400;
            c.V1 = p_s_mem.ReadU32(c.V1 - 15432);
            c.V0 = p_s_mem.ReadU32(c.V1 + 8);
l_negate_x_to_y:
            p_s_mem.WriteU32(c.V1 + 8, 0);
            c.V0 = (0 - c.V0) & 0xFFFFFFFF;
            p_s_mem.WriteU32(c.V1 + 12, (uint)(c.V0));
            goto l_moved;
// The rightward probe works the other axis: +2 rises by 3 and goes in A0, and the sign-extended +6
// goes in A1. The second probe adds the halfword at SP+36 and steps back 4, and bit 0 of its
// result decides the bounce.
l_probe_right:
            c.A2 = c.SP + 16;
            c.A3 = 0 & 0xFFFFFFFF;
            c.V0 = 2147942400;
            c.V0 = p_s_mem.ReadU32(c.V0 - 15432);
            c.S3 = 2147745792 & 0xFFFFFFFF;
            c.S3 = c.S3 - 14404;
            c.A0 = p_s_mem.ReadU16(c.V0 + 2);
            c.A1 = (uint)(int)(short)(ushort)p_s_mem.ReadU16(c.V0 + 6);
            c.A0 = c.A0 + 3;
            p_s_mem.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 = c.A0 << 16;
            c.V0 = p_s_mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A1BF0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p_s_mem.ReadU32(c.SP + 16);
            c.A2 = c.SP + 16;
            if(c.V0 == 0) {
                goto l_right_no_hit;
            }
            c.A3 = 0 & 0xFFFFFFFF;
            c.V0 = 2147942400;
            c.V0 = p_s_mem.ReadU32(c.V0 - 15432);
            c.S1 = p_s_mem.ReadU16(c.SP + 16);
            c.V1 = p_s_mem.ReadU16(c.SP + 36);
            c.A0 = p_s_mem.ReadU16(c.V0 + 2);
            c.A1 = (uint)(int)(short)(ushort)p_s_mem.ReadU16(c.V0 + 6);
            c.A0 = c.A0 + c.V1;
            p_s_mem.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 = c.A0 - 4;
            c.A0 = c.A0 << 16;
            c.V0 = p_s_mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A1C3C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p_s_mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 0x1;
            if(c.V0 == 0) {
                c.V0 = c.S1 & 0x8000;
                goto l_flags;
            }
            c.V0 = c.S1 & 0x8000;
            c.V1 = 2147942400;
            c.V1 = p_s_mem.ReadU32(c.V1 - 15432);
            c.V0 = p_s_mem.ReadU32(c.V1 + 12);
            // Hit with bit 0 set: +8 gets minus the absolute value of +12, and +12 is cleared. +12
            // = 6 gives direction 0 and +8 = -6; a non-positive +12 gives direction 1.
            c.S2 = 64;
            if((int)c.V0 > 0) {
                c.S0 = 0 & 0xFFFFFFFF;
                goto l_negate_y_to_x;
            }
            c.S0 = 1 & 0xFFFFFFFF;
            c.V0 = (0 - c.V0) & 0xFFFFFFFF;
            p_s_mem.WriteU32(c.V1 + 12, (uint)(c.V0));
            goto l_reload_y;
// No hit to the right: +4 is reduced by +12, the step is 128, and +8 gets the absolute value of
// +12. The direction is 1 if +12 was positive, otherwise 0.
l_right_no_hit:
            c.A0 = 2147942400;
            c.A0 = p_s_mem.ReadU32(c.A0 - 15432);
            c.S2 = 128;
            c.V0 = p_s_mem.ReadU32(c.A0 + 4);
            c.V1 = p_s_mem.ReadU32(c.A0 + 12);
            c.A1 = p_s_mem.ReadU32(c.A0 + 12);
            c.V0 = (c.V0 - c.V1) & 0xFFFFFFFF;
            p_s_mem.WriteU32(c.A0 + 4, (uint)(c.V0));
            if((int)c.A1 > 0) {
                c.S0 = 1 & 0xFFFFFFFF;
                goto l_swap_y_to_x;
            }
            c.S0 = 0 & 0xFFFFFFFF;
            c.V0 = (0 - c.A1) & 0xFFFFFFFF;
            p_s_mem.WriteU32(c.A0 + 12, (uint)(c.V0));
            goto l_swap_y_to_x;
// Leftward probe: +2 drops by 3, and the second probe adds the halfword at SP+44 and looks 4 units
// further on. A2 was set before the branch that leads here.
l_probe_left:
            c.A3 = 0 & 0xFFFFFFFF;
            c.V0 = 2147942400;
            c.V0 = p_s_mem.ReadU32(c.V0 - 15432);
            c.S3 = 2147745792 & 0xFFFFFFFF;
            c.S3 = c.S3 - 14404;
            c.A0 = p_s_mem.ReadU16(c.V0 + 2);
            c.A1 = (uint)(int)(short)(ushort)p_s_mem.ReadU16(c.V0 + 6);
            c.A0 = c.A0 - 3;
            p_s_mem.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 = c.A0 << 16;
            c.V0 = p_s_mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A1CF8;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p_s_mem.ReadU32(c.SP + 16);
            c.A2 = c.SP + 16;
            if(c.V0 == 0) {
                goto l_left_no_hit;
            }
            c.A3 = 0 & 0xFFFFFFFF;
            c.V0 = 2147942400;
            c.V0 = p_s_mem.ReadU32(c.V0 - 15432);
            c.S1 = p_s_mem.ReadU16(c.SP + 16);
            c.V1 = p_s_mem.ReadU16(c.SP + 44);
            c.A0 = p_s_mem.ReadU16(c.V0 + 2);
            c.A1 = (uint)(int)(short)(ushort)p_s_mem.ReadU16(c.V0 + 6);
            c.A0 = c.A0 + c.V1;
            p_s_mem.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 = c.A0 + 4;
            c.A0 = c.A0 << 16;
            c.V0 = p_s_mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A1D44;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p_s_mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 0x1;
            if(c.V0 == 0) {
                c.V0 = c.S1 & 0x8000;
                goto l_flags;
            }
            c.V0 = c.S1 & 0x8000;
            c.V1 = 2147942400;
            c.V1 = p_s_mem.ReadU32(c.V1 - 15432);
            c.V0 = p_s_mem.ReadU32(c.V1 + 12);
            // Hit with bit 0 set: +8 gets the absolute value of +12. The direction is 0 if +12 was
            // positive, otherwise 1.
            c.S2 = 64;
            if((int)c.V0 > 0) {
                c.S0 = 0 & 0xFFFFFFFF;
                goto l_swap_y_to_x;
            }
            c.S0 = 1 & 0xFFFFFFFF;
            c.V0 = (0 - c.V0) & 0xFFFFFFFF;
            p_s_mem.WriteU32(c.V1 + 12, (uint)(c.V0));
// Moves +12 into +8 unchanged and clears +12.
l_swap_y_to_x:
            c.V0 = 2147942400;
            c.V0 = p_s_mem.ReadU32(c.V0 - 15432);
            c.V1 = p_s_mem.ReadU32(c.V0 + 12);
            p_s_mem.WriteU32(c.V0 + 12, 0);
            p_s_mem.WriteU32(c.V0 + 8, (uint)(c.V1));
            goto l_moved;
// No hit to the left: +4 is reduced by +12, the step is 128, and +8 gets minus the absolute value
// of +12. The direction is 1 if +12 was positive, otherwise 0.
l_left_no_hit:
            c.A0 = 2147942400;
            c.A0 = p_s_mem.ReadU32(c.A0 - 15432);
            c.S2 = 128;
            c.V0 = p_s_mem.ReadU32(c.A0 + 4);
            c.V1 = p_s_mem.ReadU32(c.A0 + 12);
            c.A1 = p_s_mem.ReadU32(c.A0 + 12);
            c.V0 = (c.V0 - c.V1) & 0xFFFFFFFF;
            p_s_mem.WriteU32(c.A0 + 4, (uint)(c.V0));
            if((int)c.A1 > 0) {
                c.S0 = 1 & 0xFFFFFFFF;
                goto l_reload_y;
            }
            c.S0 = 0 & 0xFFFFFFFF;
            c.V0 = (0 - c.A1) & 0xFFFFFFFF;
            p_s_mem.WriteU32(c.A0 + 12, (uint)(c.V0));
// The negate tail expects the object pointer in V1 and the word at +12 in V0, so this reloads
// them.
l_reload_y:
            c.V1 = 2147942400;
            c.V1 = p_s_mem.ReadU32(c.V1 - 15432);
            c.V0 = p_s_mem.ReadU32(c.V1 + 12);
l_negate_y_to_x:
            p_s_mem.WriteU32(c.V1 + 12, 0);
            c.V0 = (0 - c.V0) & 0xFFFFFFFF;
            p_s_mem.WriteU32(c.V1 + 8, (uint)(c.V0));
// Every bounce path arrives here. S1 is nonzero only when the first probe hit, so the no-hit paths
// get no flag terms.
l_moved:
            c.V0 = c.S1 & 0x8000;
// Later tests override earlier ones: 0x8000 gives S4 = 4, 0x1000 gives 8 and 0x2000 gives 12,
// while 0x800 gives S5 = 32 and 0x4000 gives 16. For example, a downward hit that bounces with +8
// = 5 and flags 0x9000 yields 2 + 64 + 8 + 0 = 74.
l_flags:
            if(c.V0 != 0) {
                c.S4 = 4 & 0xFFFFFFFF;
            }
            c.V0 = c.S1 & 0x1000;
            if(c.V0 != 0) {
                c.S4 = 8 & 0xFFFFFFFF;
            }
            c.V0 = c.S1 & 0x2000;
            if(c.V0 != 0) {
                c.S4 = 12 & 0xFFFFFFFF;
            }
            c.V0 = c.S1 & 0x800;
            if(c.V0 != 0) {
                c.S5 = 32 & 0xFFFFFFFF;
            }
            c.V0 = c.S1 & 0x4000;
            if(c.V0 != 0) {
                c.S5 = 16 & 0xFFFFFFFF;
            }
            c.V0 = (c.S0 + c.S2) & 0xFFFFFFFF;
            c.V0 = (c.S4 + c.V0) & 0xFFFFFFFF;
            c.S0 = (c.S5 + c.V0) & 0xFFFFFFFF;
            c.V0 = c.S0 & 0xFF;
            // V0 is set before the saved registers are restored, so restoring S0 does not change
            // the result.
            c.RA = p_s_mem.ReadU32(c.SP + 80);
            c.S5 = p_s_mem.ReadU32(c.SP + 76);
            c.S4 = p_s_mem.ReadU32(c.SP + 72);
            c.S3 = p_s_mem.ReadU32(c.SP + 68);
            c.S2 = p_s_mem.ReadU32(c.SP + 64);
            c.S1 = p_s_mem.ReadU32(c.SP + 60);
            c.S0 = p_s_mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 88;
            return;
        }

        /// <summary>
        /// Per-frame routine for the entity in A0. While halfword +44 is zero it sets fields after
        /// calling RBO8_InitializeEntity with the table at 2149056512 + 2580. Otherwise it advances
        /// a counter, lowers the word at +4, and destroys the entity once the counter is large
        /// enough.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_EntityIntenseExplosion(CpuContext c, IMemory m)
        {
            PSMemory p_s_mem = (PSMemory)m;
            c.SP = c.SP - 24;
            p_s_mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p_s_mem.WriteU32(c.SP + 20, c.RA);
            c.V0 = p_s_mem.ReadU16(c.S0 + 44);
            if(c.V0 != 0) {
                goto l_update;
            }
            // S0 keeps the entity while A0 carries the table address into the initialiser.
            c.A0 = 2149056512 + 2580;
            c.RA = 0x801A1E9C;
            RBO8_InitializeEntity(c, m);
            // Defaults are +22 = 33136, +84 = 5, +86 = 1 and byte +24 = 48. If any of bits 4–7 of
            // +48 are set, +22 becomes 33173 and byte +24 becomes 16 instead.
            c.V0 = 0 + 33136;
            p_s_mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 0 + 5;
            p_s_mem.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 0 + 1;
            p_s_mem.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = p_s_mem.ReadU16(c.S0 + 48);
            c.V1 = 0 + 48;
            c.V0 = c.V0 & 0xF0;
            p_s_mem.WriteU8(c.S0 + 24, (byte)c.V1);
            if(c.V0 != 0) {
                c.V0 = 0 + 33173;
                p_s_mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 0 + 16;
                p_s_mem.WriteU8(c.S0 + 24, (byte)c.V0);
            }
            // A nonzero high byte of +48 replaces +36, and 8 is added either way. For example, +48
            // = 0x0310 gives +36 = 3 + 8 = 11, along with the alternate values above.
            c.V0 = p_s_mem.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 0xFF00;
            if(c.V0 == 0) {
                c.V0 = c.V0 >> 8;
            } else {
                c.V0 = c.V0 >> 8;
                p_s_mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            }
            c.V0 = p_s_mem.ReadU16(c.S0 + 36);
            c.V0 = (c.V0 + 8) & 0xFFFFFFFF;
            p_s_mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            goto l_end;
// Each call adds 1 to +82 and subtracts 16384 from the word at +4. +86 advances only when the new
// +82 is even, that is, on every other call.
l_update:
            c.V0 = p_s_mem.ReadU16(c.S0 + 82);
            c.V0 = (c.V0 + 1) & 0xFFFFFFFF;
            p_s_mem.WriteU16(c.S0 + 82, (ushort)c.V0);
            c.V0 = p_s_mem.ReadU32(c.S0 + 4);
            c.V1 = p_s_mem.ReadU16(c.S0 + 82);
            c.V0 = (c.V0 - 16384) & 0xFFFFFFFF;
            c.V1 = c.V1 & 0x1;
            p_s_mem.WriteU32(c.S0 + 4, (uint)(c.V0));
            if(c.V1 == 0) {
                c.V0 = p_s_mem.ReadU16(c.S0 + 86);
                c.V0 = (c.V0 + 1) & 0xFFFFFFFF;
                p_s_mem.WriteU16(c.S0 + 86, (ushort)c.V0);
            }
            // +82 is compared as a signed 16-bit value; at 37 or more the entity is destroyed
            // after this frame's changes are already written.
            c.V0 = (uint)(int)(short)(ushort)p_s_mem.ReadU16(c.S0 + 82);
            c.V0 = ((int)c.V0 < 0x25) ? 1u : 0u;
            if(c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801A1F58;
                DestroyEntity_rbo8(c, m);
            }
l_end:
            c.RA = p_s_mem.ReadU32(c.SP + 20);
            c.S0 = p_s_mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        /// <summary>
        /// Per-frame routine for the entity in A0. The first call sets fields after the same table
        /// initialisation and bumps +44. Later calls run two routines and destroy the entity when
        /// the second one returns zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_InitializeUnkEntity(CpuContext c, IMemory m)
        {
            PSMemory p_s_mem = (PSMemory)m;
            c.SP = c.SP - 24;
            p_s_mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p_s_mem.WriteU32(c.SP + 20, c.RA);
            c.V0 = p_s_mem.ReadU16(c.S0 + 44);
            if(c.V0 != 0) {
                goto l_update;
            }
            c.A0 = 2149056512 + 2580;
            c.RA = 0x801A1F9C;
            RBO8_InitializeEntity(c, m);
            // Fixed setup: byte +108 = 240, +26 = +28 = 416, +84 = 8 and +86 = 1. +36 grows by 16
            // from whatever it held.
            c.V0 = 0 + 240;
            p_s_mem.WriteU8(c.S0 + 108, (byte)c.V0);
            c.V0 = 0 + 416;
            p_s_mem.WriteU16(c.S0 + 26, (ushort)c.V0);
            p_s_mem.WriteU16(c.S0 + 28, (ushort)c.V0);
            c.V0 = 0 + 8;
            p_s_mem.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 0 + 1;
            p_s_mem.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = p_s_mem.ReadU16(c.S0 + 36);
            c.V1 = p_s_mem.ReadU16(c.S0 + 48);
            c.V0 = (c.V0 + 16) & 0xFFFFFFFF;
            p_s_mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            // +22 takes the value of +48 when that is nonzero, otherwise 33120.
            if(c.V1 != 0) {
                c.V0 = p_s_mem.ReadU16(c.S0 + 48);
                p_s_mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            } else {
                c.V0 = 0 + 33120;
                p_s_mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            }
            // Incrementing +44 sends the next call to the update branch instead of repeating this
            // setup.
            c.V0 = p_s_mem.ReadU16(c.S0 + 44);
            c.V0 = (c.V0 + 1) & 0xFFFFFFFF;
            p_s_mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto l_end;
l_update:
            c.RA = 0x801A2004;
            Dispatcher.Call(c, m, 0x8019D564);
            // The second routine gets 2149056512 + 8600 in A0 and the entity in A1. A zero V0 from
            // it destroys the entity.
            c.A0 = 2149056512 + 8600;
            c.A1 = c.S0;
            c.RA = 0x801A2014;
            Dispatcher.Call(c, m, 0x8019D2E0);
            if(c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801A2024;
                DestroyEntity_rbo8(c, m);
            }
l_end:
            c.RA = p_s_mem.ReadU32(c.SP + 20);
            c.S0 = p_s_mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        /// <summary>
        /// Rebuilds the slot in A2 from the source entity in A1 and the id in A0, taking position,
        /// several fields and a table word.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_MakeEntityFromId(CpuContext c, IMemory m)
        {
            PSMemory p_s_mem = (PSMemory)m;
            c.SP = c.SP - 32;
            p_s_mem.WriteU32(c.SP + 24, (uint)(int)c.S2);
            c.S2 = c.A1;
            p_s_mem.WriteU32(c.SP + 20, (uint)(int)c.S1);
            c.S1 = c.A2;
            p_s_mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p_s_mem.WriteU32(c.SP + 28, c.RA);
            // The destination is destroyed before any field is written, so nothing that call
            // stores can overwrite the values set below.
            c.A0 = c.S1;
            c.RA = 0x801A2060;
            DestroyEntity_rbo8(c, m);
            // The id is stored at +38. Its low 16 bits times 4 index the word table at 2149056512
            // + 2412, and the word found goes to +40; for example, id 5 reads offset 2412 + 20.
            p_s_mem.WriteU16(c.S1 + 38, (ushort)c.S0);
            c.S0 = c.S0 & 0xFFFF;
            c.S0 = c.S0 << 2;
            c.At = 2149056512;
            c.At = (c.At + c.S0) & 0xFFFFFFFF;
            c.V0 = p_s_mem.ReadU32(c.At + 2412);
            p_s_mem.WriteU32(c.S1 + 40, (uint)(c.V0));
            // Halfwords +2, +6, +90, +36 and +84 are copied from the source to the same offsets.
            c.V0 = p_s_mem.ReadU16(c.S2 + 2);
            p_s_mem.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = p_s_mem.ReadU16(c.S2 + 6);
            p_s_mem.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.V0 = p_s_mem.ReadU16(c.S2 + 90);
            p_s_mem.WriteU16(c.S1 + 90, (ushort)c.V0);
            c.V0 = p_s_mem.ReadU16(c.S2 + 36);
            // +52 always gets 3439329280 | 0x2000, whatever the source holds.
            c.V1 = 3439329280;
            p_s_mem.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.V0 = p_s_mem.ReadU16(c.S2 + 84);
            c.V1 = c.V1 | 0x2000;
            p_s_mem.WriteU32(c.S1 + 52, (uint)(c.V1));
            p_s_mem.WriteU16(c.S1 + 84, (ushort)c.V0);
            // If bit 0x8000 of the source's +22 is set, the destination's +22 takes the source's
            // +106; otherwise it takes the source's +22.
            c.V1 = p_s_mem.ReadU16(c.S2 + 22);
            c.V0 = c.V1 & 0x8000;
            if(c.V0 != 0) {
                c.V0 = p_s_mem.ReadU16(c.S2 + 106);
                p_s_mem.WriteU16(c.S1 + 22, (ushort)c.V0);
            } else {
                p_s_mem.WriteU16(c.S1 + 22, (ushort)c.V1);
            }
            c.RA = p_s_mem.ReadU32(c.SP + 28);
            c.S2 = p_s_mem.ReadU32(c.SP + 24);
            c.S1 = p_s_mem.ReadU32(c.SP + 20);
            c.S0 = p_s_mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        /// <summary>
        /// Creates up to six entities, allocating each from the range that starts at 2148007936 -
        /// 10152. Each is built with A0 = 2 from the object at the global pointer, and each gets
        /// the same two random values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_MakeExplosions(CpuContext c, IMemory m)
        {
            PSMemory p_s_mem = (PSMemory)m;
            c.SP = c.SP - 48;
            p_s_mem.WriteU32(c.SP + 40, c.RA);
            p_s_mem.WriteU32(c.SP + 36, (uint)(int)c.S5);
            p_s_mem.WriteU32(c.SP + 32, (uint)(int)c.S4);
            p_s_mem.WriteU32(c.SP + 28, (uint)(int)c.S3);
            p_s_mem.WriteU32(c.SP + 24, (uint)(int)c.S2);
            p_s_mem.WriteU32(c.SP + 20, (uint)(int)c.S1);
            p_s_mem.WriteU32(c.SP + 16, c.S0);
            c.RA = 0x801A2124;
            // S4 is a random 0–3. S3 = (random & 0xF) * 256 - 2048, which ranges from -2048 to
            // 1792; for example, 10 gives 512. Both are drawn once and shared by all six entities.
            Random_rbo8(c, m);
            c.S4 = c.V0 & 0x3;
            c.RA = 0x801A212C;
            Random_rbo8(c, m);
            c.V0 = c.V0 & 0xF;
            c.V0 = c.V0 << 8;
            c.S3 = (c.V0 - 2048) & 0xFFFFFFFF;
            c.S1 = 0 & 0xFFFFFFFF;
            c.S2 = 2148007936 & 0xFFFFFFFF;
            c.S2 = c.S2 - 10152;
            c.S5 = 0 + 6;
            c.A0 = c.S2;
// Interrupts are polled on each pass. AllocEntity gets S2 in A0 and S2 + 6016 in A1.
l_spawn:
            Interrupts.Poll(c, m);
            c.A1 = c.S2 + 6016;
            c.RA = 0x801A2154;
            RBO8_AllocEntity(c, m);
            c.S0 = c.V0;
            // A0 = 2 is set before the null check. A zero from AllocEntity skips to the next pass,
            // so fewer than six entities may be made.
            c.A0 = 0 + 2;
            if(c.S0 == 0) {
                goto l_next;
            }
            c.A1 = 2147942400;
            c.A1 = p_s_mem.ReadU32(c.A1 - 15432);
            c.A2 = c.S0;
            c.RA = 0x801A2170;
            RBO8_CreateEntityFromEntity(c, m);
            // Byte +133 gets 6 - i, which counts 6 down to 1 over the passes. +128 gets S3 and
            // byte +132 gets S4.
            c.V0 = c.S5 - c.S1;
            p_s_mem.WriteU8(c.S0 + 133, (byte)c.V0);
            p_s_mem.WriteU16(c.S0 + 128, (ushort)c.S3);
            p_s_mem.WriteU8(c.S0 + 132, (byte)c.S4);
l_next:
            c.S1 = (c.S1 + 1) & 0xFFFFFFFF;
            c.V0 = ((int)c.S1 < 6) ? 1u : 0u;
            if(c.V0 != 0) {
                c.A0 = c.S2;
                goto l_spawn;
            }
            c.A0 = c.S2;
            c.RA = p_s_mem.ReadU32(c.SP + 40);
            c.S5 = p_s_mem.ReadU32(c.SP + 36);
            c.S4 = p_s_mem.ReadU32(c.SP + 32);
            c.S3 = p_s_mem.ReadU32(c.SP + 28);
            c.S2 = p_s_mem.ReadU32(c.SP + 24);
            c.S1 = p_s_mem.ReadU32(c.SP + 20);
            c.S0 = p_s_mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 48;
            return;
        }
    }
}
