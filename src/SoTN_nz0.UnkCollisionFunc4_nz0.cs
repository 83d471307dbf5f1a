/*
 * Runs per-update entity routines on a shared register context and PlayStation memory: a
 * four-direction collision step, a separate entry into that step's last direction case, and two
 * entity handlers. Each method takes arguments in A0–A3 and returns its result in V0. Before
 * returning, each method restores the caller's S registers and RA from a stack frame at SP. The
 * collision code works on the object whose address is stored in a fixed global pointer word. It
 * nudges one halfword of that object, calls a probe routine through a function pointer, turns
 * velocity-like words into the other axis, and returns a packed status byte. func_801C1408_nz0
 * does not open a frame of its own, so it depends on a caller having already built
 * UnkCollisionFunc4_nz0's 88-byte frame and registers.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_nz0
    {
        /// <summary>
        /// Calls MoveEntity_nz0 first, then uses the low two bits of the incoming A0 as a
        /// direction. Directions 0 and 1 nudge the halfword at +6, and 2 and 3 nudge the halfword
        /// at +2. On a miss it steps the +0/+4 word back by its +8/+12 partner; on a confirmed hit
        /// it does not. Either way it moves that value into the other word, clears the source and
        /// picks a new direction code. V0 returns direction + 0/64/128 + 0/4/8/12 + 0/16/32, masked
        /// to a byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc4_nz0(CpuContext c, IMemory m)
        {
            // The cast throws if m is not a PSMemory.
            var ps = (PSMemory)m;
            // Opens an 88-byte frame. S0–S5 and RA are saved at SP+56..SP+80, and SP+16 onward is
            // the buffer the probe routine fills (flags at +16, offsets at +36..+48).
            c.SP = c.SP - 88u;
            ps.WriteU32(c.SP + 56u, c.S0);
            // S0 keeps the incoming A0 across MoveEntity_nz0, which receives the same A0; only its
            // low two bits matter afterwards.
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 80u, c.RA);
            ps.WriteU32(c.SP + 76u, c.S5);
            ps.WriteU32(c.SP + 72u, c.S4);
            ps.WriteU32(c.SP + 68u, c.S3);
            ps.WriteU32(c.SP + 64u, c.S2);
            ps.WriteU32(c.SP + 60u, c.S1);
            // Every call in this file first loads RA with the return address the called code
            // expects.
            c.RA = 2149322844u;
            MoveEntity_nz0(c, m);
            // S2, S4 and S5 are addends of the returned byte and must start at zero. S1 holds the
            // probe flags and stays 0 on a miss.
            c.S2 = 0u;
            c.S4 = 0u;
            c.S5 = 0u;
            // Example: A0 = 6 gives direction 2, which jumps to L5 and probes with +2 raised by 3.
            c.S0 = c.S0 & 3u;
            c.V1 = c.S0 & 255u;
            c.V0 = 1u;
            // Direction 1 skips the whole else block and runs the code that follows it (probe with
            // +6 lowered by 3).
            if (c.V1 == c.V0)
            {
                c.S1 = 0u;
            }
            else
            {
                c.S1 = 0u;
                c.V0 = (c.V1 < 2u) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    // Direction 0 goes to L0; A2 is set on every path so the probe call always
                    // gets the buffer address.
                    if (c.V1 == 0u)
                    {
                        c.A2 = c.SP + 16u;
                        goto L0_nz0;
                    }
                    c.A2 = c.SP + 16u;
                    c.V0 = c.S1 & 32768u;
                    goto L12_nz0;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                    goto L5_nz0;
                }
                c.V0 = 3u;
                if (c.V1 == c.V0)
                {
                    c.A2 = c.SP + 16u;
                    goto L6_nz0;
                }
                c.A2 = c.SP + 16u;
                c.V0 = c.S1 & 32768u;
                goto L12_nz0;
              // Direction 0 adds 3 to the halfword at +6 of the global object and stores it back.
              // It then calls the probe routine stored at the fixed S3 address with A0 = signed
              // +2, A1 = the new +6, A2 = buffer and A3 = 0.
              L0_nz0:
                c.A3 = 0u;
                c.V0 = 2147942400u;
                c.V0 = ps.ReadU32(c.V0 - 15432u);
                c.S3 = 2147745792u;
                c.S3 = c.S3 - 14404u;
                c.A1 = ps.ReadU16(c.V0 + 6u);
                c.A0 = (uint)(short)ps.ReadU16(c.V0 + 2u);
                c.A1 = c.A1 + 3u;
                ps.WriteU16(c.V0 + 6u, (ushort)(c.A1));
                // Shifting left 16 and then arithmetic-right 16 sign-extends the halfword, so
                // 0xFFFE becomes -2.
                c.A1 = c.A1 << 16;
                c.V0 = ps.ReadU32(c.S3);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149322988u;
                Dispatcher.Call(c, m, c.V0);
                // A zero first buffer word means no collision; the miss handling is the code after
                // this if/else.
                c.V0 = ps.ReadU32(c.SP + 16u);
                if (c.V0 == 0u)
                {
                    c.A2 = c.SP + 16u;
                }
                else
                {
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.V0 = 2147942400u;
                    c.V0 = ps.ReadU32(c.V0 - 15432u);
                    // S1 keeps the first probe's flag halfword, which feeds the 4/8/12/16/32
                    // addends at L12.
                    c.S1 = ps.ReadU16(c.SP + 16u);
                    // The halfword at SP+40 from the probe buffer is added to +6 and stored. The
                    // second probe then runs at that value minus 4.
                    c.V1 = ps.ReadU16(c.SP + 40u);
                    c.A1 = ps.ReadU16(c.V0 + 6u);
                    c.A0 = (uint)(short)ps.ReadU16(c.V0 + 2u);
                    c.A1 = c.A1 + c.V1;
                    ps.WriteU16(c.V0 + 6u, (ushort)(c.A1));
                    c.A1 = c.A1 - 4u;
                    c.A1 = c.A1 << 16;
                    c.V0 = ps.ReadU32(c.S3);
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 2149323064u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = ps.ReadU32(c.SP + 16u);
                    // Only bit 1 of the second probe's result confirms the hit. Without it the
                    // code jumps to L12 with the direction unchanged and S2 = 0.
                    c.V0 = c.V0 & 2u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S1 & 32768u;
                        goto L12_nz0;
                    }
                    c.V0 = c.S1 & 32768u;
                    c.V1 = 2147942400u;
                    c.V1 = ps.ReadU32(c.V1 - 15432u);
                    c.V0 = ps.ReadU32(c.V1 + 8u);
                    // The sign of +8 picks the direction: positive gives 2 and enters L4 with that
                    // value; otherwise it gives 3 and negates +8 first. Either way +8 ends at 0
                    // and +12 at -|+8|, so 5 and -5 both yield -5.
                    if ((int)c.V0 <= 0)
                    {
                        c.S2 = 64u;
                    }
                    else
                    {
                        c.S2 = 64u;
                        c.S0 = 2u;
                        goto L4_nz0;
                    }
                    c.S0 = 3u;
                    c.V0 = 0u - c.V0;
                    ps.WriteU32(c.V1 + 8u, c.V0);
                    goto L3_nz0;
                }
                // On a direction-0 miss, S2 = 128 and the +0 word steps back by +8. L1 then leaves
                // |+8| in +12, with direction 3 for a positive +8 and 2 otherwise. Example: +0 =
                // 100 and +8 = -6 give +0 = 106, direction 2 and +12 = 6.
                c.A0 = 2147942400u;
                c.A0 = ps.ReadU32(c.A0 - 15432u);
                c.S2 = 128u;
                c.V0 = ps.ReadU32(c.A0 + 0u);
                c.V1 = ps.ReadU32(c.A0 + 8u);
                c.A1 = ps.ReadU32(c.A0 + 8u);
                c.V0 = c.V0 - c.V1;
                if ((int)c.A1 <= 0)
                {
                    ps.WriteU32(c.A0 + 0u, c.V0);
                }
                else
                {
                    ps.WriteU32(c.A0 + 0u, c.V0);
                    c.S0 = 3u;
                    goto L1_nz0;
                }
                c.S0 = 2u;
                c.V0 = 0u - c.A1;
                ps.WriteU32(c.A0 + 8u, c.V0);
                goto L1_nz0;
            }
            // Direction 1 mirrors direction 0. It subtracts 3 from +6, uses the SP+48 offset plus
            // 4 for the second probe, and also requires bit 1.
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 - 15432u);
            c.S3 = 2147745792u;
            c.S3 = c.S3 - 14404u;
            c.A1 = ps.ReadU16(c.V0 + 6u);
            c.A0 = (uint)(short)ps.ReadU16(c.V0 + 2u);
            c.A1 = c.A1 - 3u;
            ps.WriteU16(c.V0 + 6u, (ushort)(c.A1));
            c.A1 = c.A1 << 16;
            c.V0 = ps.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149323256u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16u);
            if (c.V0 == 0u)
            {
                c.A2 = c.SP + 16u;
                goto L2_nz0;
            }
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 - 15432u);
            c.S1 = ps.ReadU16(c.SP + 16u);
            c.V1 = ps.ReadU16(c.SP + 48u);
            c.A1 = ps.ReadU16(c.V0 + 6u);
            c.A0 = (uint)(short)ps.ReadU16(c.V0 + 2u);
            c.A1 = c.A1 + c.V1;
            ps.WriteU16(c.V0 + 6u, (ushort)(c.A1));
            c.A1 = c.A1 + 4u;
            c.A1 = c.A1 << 16;
            c.V0 = ps.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149323332u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 32768u;
                goto L12_nz0;
            }
            c.V0 = c.S1 & 32768u;
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32(c.V1 - 15432u);
            c.V0 = ps.ReadU32(c.V1 + 8u);
            // A confirmed direction-1 hit leaves +12 = |+8| through L1. The direction becomes 2
            // for a positive +8 and 3 otherwise.
            if ((int)c.V0 <= 0)
            {
                c.S2 = 64u;
            }
            else
            {
                c.S2 = 64u;
                c.S0 = 2u;
                goto L1_nz0;
            }
            c.S0 = 3u;
            c.V0 = 0u - c.V0;
            ps.WriteU32(c.V1 + 8u, c.V0);
          // L1 copies +8 into +12 and clears +8. The direction-0 miss and direction-1 hit paths
          // reach it after making +8 non-negative.
          L1_nz0:
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 - 15432u);
            c.V1 = ps.ReadU32(c.V0 + 8u);
            ps.WriteU32(c.V0 + 8u, 0u);
            ps.WriteU32(c.V0 + 12u, c.V1);
            goto L11_nz0;
          // On a direction-1 miss, S2 = 128 and +0 steps back by +8. L3 and L4 then leave +12 =
          // -|+8|, with direction 3 for a positive +8 and 2 otherwise.
          L2_nz0:
            c.A0 = 2147942400u;
            c.A0 = ps.ReadU32(c.A0 - 15432u);
            c.S2 = 128u;
            c.V0 = ps.ReadU32(c.A0 + 0u);
            c.V1 = ps.ReadU32(c.A0 + 8u);
            c.A1 = ps.ReadU32(c.A0 + 8u);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0)
            {
                ps.WriteU32(c.A0 + 0u, c.V0);
            }
            else
            {
                ps.WriteU32(c.A0 + 0u, c.V0);
                c.S0 = 3u;
                goto L3_nz0;
            }
            c.S0 = 2u;
            c.V0 = 0u - c.A1;
            ps.WriteU32(c.A0 + 8u, c.V0);
          // Reloads +8 for L4 after the paths above may have negated it.
          L3_nz0:
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32(c.V1 - 15432u);
            c.V0 = ps.ReadU32(c.V1 + 8u);
          // L4 clears +8 and stores its negation in +12. The direction-0 hit path jumps here with
          // V0 and V1 already loaded.
          L4_nz0:
            ps.WriteU32(c.V1 + 8u, 0u);
            c.V0 = 0u - c.V0;
            ps.WriteU32(c.V1 + 12u, c.V0);
            goto L11_nz0;
          // Direction 2 works on +2 instead of +6. It adds 3 to +2 and uses it as the first probe
          // argument, with A1 = signed +6. The second probe uses the SP+36 offset minus 4 and
          // requires bit 0.
          L5_nz0:
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 - 15432u);
            c.S3 = 2147745792u;
            c.S3 = c.S3 - 14404u;
            c.A0 = ps.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(short)ps.ReadU16(c.V0 + 6u);
            c.A0 = c.A0 + 3u;
            ps.WriteU16(c.V0 + 2u, (ushort)(c.A0));
            c.A0 = c.A0 << 16;
            c.V0 = ps.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149323576u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16u);
            if (c.V0 == 0u)
            {
                c.A2 = c.SP + 16u;
            }
            else
            {
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.V0 = 2147942400u;
                c.V0 = ps.ReadU32(c.V0 - 15432u);
                c.S1 = ps.ReadU16(c.SP + 16u);
                c.V1 = ps.ReadU16(c.SP + 36u);
                c.A0 = ps.ReadU16(c.V0 + 2u);
                c.A1 = (uint)(short)ps.ReadU16(c.V0 + 6u);
                c.A0 = c.A0 + c.V1;
                ps.WriteU16(c.V0 + 2u, (ushort)(c.A0));
                c.A0 = c.A0 - 4u;
                c.A0 = c.A0 << 16;
                c.V0 = ps.ReadU32(c.S3);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149323652u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.S1 & 32768u;
                    goto L12_nz0;
                }
                c.V0 = c.S1 & 32768u;
                c.V1 = 2147942400u;
                c.V1 = ps.ReadU32(c.V1 - 15432u);
                c.V0 = ps.ReadU32(c.V1 + 12u);
                // A confirmed direction-2 hit leaves +8 = -|+12| and +12 = 0 through L9/L10. The
                // direction becomes 0 for a positive +12 and 1 otherwise.
                if ((int)c.V0 <= 0)
                {
                    c.S2 = 64u;
                }
                else
                {
                    c.S2 = 64u;
                    c.S0 = 0u;
                    goto L10_nz0;
                }
                c.S0 = 1u;
                c.V0 = 0u - c.V0;
                ps.WriteU32(c.V1 + 12u, c.V0);
                goto L9_nz0;
            }
            // On a direction-2 miss, S2 = 128 and the +4 word steps back by +12. L7 then leaves +8
            // = |+12|, with direction 1 for a positive +12 and 0 otherwise.
            c.A0 = 2147942400u;
            c.A0 = ps.ReadU32(c.A0 - 15432u);
            c.S2 = 128u;
            c.V0 = ps.ReadU32(c.A0 + 4u);
            c.V1 = ps.ReadU32(c.A0 + 12u);
            c.A1 = ps.ReadU32(c.A0 + 12u);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0)
            {
                ps.WriteU32(c.A0 + 4u, c.V0);
            }
            else
            {
                ps.WriteU32(c.A0 + 4u, c.V0);
                c.S0 = 1u;
                goto L7_nz0;
            }
            c.S0 = 0u;
            c.V0 = 0u - c.A1;
            ps.WriteU32(c.A0 + 12u, c.V0);
            goto L7_nz0;
          // Direction 3 subtracts 3 from +2, uses the SP+44 offset plus 4 for the second probe,
          // and requires bit 0.
          L6_nz0:
            c.A3 = 0u;
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 - 15432u);
            c.S3 = 2147745792u;
            c.S3 = c.S3 - 14404u;
            c.A0 = ps.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(short)ps.ReadU16(c.V0 + 6u);
            c.A0 = c.A0 - 3u;
            ps.WriteU16(c.V0 + 2u, (ushort)(c.A0));
            c.A0 = c.A0 << 16;
            c.V0 = ps.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149323840u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16u);
            if (c.V0 == 0u)
            {
                c.A2 = c.SP + 16u;
                goto L8_nz0;
            }
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 - 15432u);
            c.S1 = ps.ReadU16(c.SP + 16u);
            c.V1 = ps.ReadU16(c.SP + 44u);
            c.A0 = ps.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(short)ps.ReadU16(c.V0 + 6u);
            c.A0 = c.A0 + c.V1;
            ps.WriteU16(c.V0 + 2u, (ushort)(c.A0));
            c.A0 = c.A0 + 4u;
            c.A0 = c.A0 << 16;
            c.V0 = ps.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149323916u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 32768u;
                goto L12_nz0;
            }
            c.V0 = c.S1 & 32768u;
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32(c.V1 - 15432u);
            c.V0 = ps.ReadU32(c.V1 + 12u);
            // A confirmed direction-3 hit leaves +8 = |+12| through L7, with direction 0 for a
            // positive +12 and 1 otherwise.
            if ((int)c.V0 <= 0)
            {
                c.S2 = 64u;
            }
            else
            {
                c.S2 = 64u;
                c.S0 = 0u;
                goto L7_nz0;
            }
            c.S0 = 1u;
            c.V0 = 0u - c.V0;
            ps.WriteU32(c.V1 + 12u, c.V0);
          // L7 copies +12 into +8 and clears +12. The direction-2 miss and direction-3 hit paths
          // reach it with +12 already non-negative.
          L7_nz0:
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 - 15432u);
            c.V1 = ps.ReadU32(c.V0 + 12u);
            ps.WriteU32(c.V0 + 12u, 0u);
            ps.WriteU32(c.V0 + 8u, c.V1);
            goto L11_nz0;
          // On a direction-3 miss, S2 = 128 and +4 steps back by +12. L9 and L10 then leave +8 =
          // -|+12|, with direction 1 for a positive +12 and 0 otherwise.
          L8_nz0:
            c.A0 = 2147942400u;
            c.A0 = ps.ReadU32(c.A0 - 15432u);
            c.S2 = 128u;
            c.V0 = ps.ReadU32(c.A0 + 4u);
            c.V1 = ps.ReadU32(c.A0 + 12u);
            c.A1 = ps.ReadU32(c.A0 + 12u);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0)
            {
                ps.WriteU32(c.A0 + 4u, c.V0);
            }
            else
            {
                ps.WriteU32(c.A0 + 4u, c.V0);
                c.S0 = 1u;
                goto L9_nz0;
            }
            c.S0 = 0u;
            c.V0 = 0u - c.A1;
            ps.WriteU32(c.A0 + 12u, c.V0);
          L9_nz0:
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32(c.V1 - 15432u);
            c.V0 = ps.ReadU32(c.V1 + 12u);
          // L10 clears +12 and stores its negation in +8.
          L10_nz0:
            ps.WriteU32(c.V1 + 12u, 0u);
            c.V0 = 0u - c.V0;
            ps.WriteU32(c.V1 + 8u, c.V0);
          L11_nz0:
            c.V0 = c.S1 & 32768u;
          // Maps the S1 flags to addends. 0x8000 sets S4 = 4, 0x1000 sets 8 and 0x2000 sets 12,
          // and a later match overrides an earlier one. 0x0800 sets S5 = 32, and 0x4000 overrides
          // it with 16. Each branch computes the mask for the next test, so tests read V0 from the
          // step before.
          L12_nz0:
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 4096u;
            }
            else
            {
                c.V0 = c.S1 & 4096u;
                c.S4 = 4u;
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 8192u;
            }
            else
            {
                c.V0 = c.S1 & 8192u;
                c.S4 = 8u;
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 2048u;
            }
            else
            {
                c.V0 = c.S1 & 2048u;
                c.S4 = 12u;
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 16384u;
            }
            else
            {
                c.V0 = c.S1 & 16384u;
                c.S5 = 32u;
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.S0 + c.S2;
            }
            else
            {
                c.V0 = c.S0 + c.S2;
                c.S5 = 16u;
            }
            // Example: direction 2 after a confirmed hit (64) with S1 = 0x8800 gives 2 + 64 + 4 +
            // 32 = 102. A miss has S1 = 0 and returns only direction + 128.
            c.V0 = c.S4 + c.V0;
            c.S0 = c.S5 + c.V0;
            c.V0 = c.S0 & 255u;
            // Restores the saved registers and pops the frame; only V0 carries the result out.
            c.RA = ps.ReadU32(c.SP + 80u);
            c.S5 = ps.ReadU32(c.SP + 76u);
            c.S4 = ps.ReadU32(c.SP + 72u);
            c.S3 = ps.ReadU32(c.SP + 68u);
            c.S2 = ps.ReadU32(c.SP + 64u);
            c.S1 = ps.ReadU32(c.SP + 60u);
            c.S0 = ps.ReadU32(c.SP + 56u);
            c.SP = c.SP + 88u;
        }

        /// <summary>
        /// Runs the direction-3 logic of UnkCollisionFunc4_nz0 as its own entry. It builds no
        /// frame, yet it restores S0–S5 and RA from SP+56..SP+80 and adds 88 to SP. The caller
        /// therefore needs that frame in place, with A2 pointing at the SP+16 buffer and S0, S2, S4
        /// and S5 already set. Paths that skip the bounce keep those registers as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C1408_nz0(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            c.A3 = 0u;
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 - 15432u);
            c.S3 = 2147745792u;
            c.S3 = c.S3 - 14404u;
            c.A0 = ps.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(short)ps.ReadU16(c.V0 + 6u);
            c.A0 = c.A0 - 3u;
            ps.WriteU16(c.V0 + 2u, (ushort)(c.A0));
            c.A0 = c.A0 << 16;
            c.V0 = ps.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            // These return addresses are the same as the matching calls in UnkCollisionFunc4_nz0.
            c.RA = 2149323840u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16u);
            if (c.V0 == 0u)
            {
                c.A2 = c.SP + 16u;
                goto L_0x02cc_nz0;
            }
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 - 15432u);
            c.S1 = ps.ReadU16(c.SP + 16u);
            c.V1 = ps.ReadU16(c.SP + 44u);
            c.A0 = ps.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(short)ps.ReadU16(c.V0 + 6u);
            c.A0 = c.A0 + c.V1;
            ps.WriteU16(c.V0 + 2u, (ushort)(c.A0));
            c.A0 = c.A0 + 4u;
            c.A0 = c.A0 << 16;
            c.V0 = ps.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149323916u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 32768u;
                goto L_0x0344_nz0;
            }
            c.V0 = c.S1 & 32768u;
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32(c.V1 - 15432u);
            c.V0 = ps.ReadU32(c.V1 + 12u);
            if ((int)c.V0 <= 0)
            {
                c.S2 = 64u;
            }
            else
            {
                c.S2 = 64u;
                c.S0 = 0u;
                goto L_0x0318_nz0;
            }
            c.S0 = 1u;
            c.V0 = 0u - c.V0;
            ps.WriteU32(c.V1 + 12u, c.V0);
          L_0x0318_nz0:
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 - 15432u);
            c.V1 = ps.ReadU32(c.V0 + 12u);
            ps.WriteU32(c.V0 + 12u, 0u);
            ps.WriteU32(c.V0 + 8u, c.V1);
            goto L_0x02b4_nz0;
          // On a miss, S1 is never written here, so the flag addends come from whatever S1 the
          // caller left.
          L_0x02cc_nz0:
            c.A0 = 2147942400u;
            c.A0 = ps.ReadU32(c.A0 - 15432u);
            c.S2 = 128u;
            c.V0 = ps.ReadU32(c.A0 + 4u);
            c.V1 = ps.ReadU32(c.A0 + 12u);
            c.A1 = ps.ReadU32(c.A0 + 12u);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0)
            {
                ps.WriteU32(c.A0 + 4u, c.V0);
            }
            else
            {
                ps.WriteU32(c.A0 + 4u, c.V0);
                c.S0 = 1u;
                goto L_0x0338_nz0;
            }
            c.S0 = 0u;
            c.V0 = 0u - c.A1;
            ps.WriteU32(c.A0 + 12u, c.V0);
          L_0x0338_nz0:
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32(c.V1 - 15432u);
            c.V0 = ps.ReadU32(c.V1 + 12u);
            ps.WriteU32(c.V1 + 12u, 0u);
            c.V0 = 0u - c.V0;
            ps.WriteU32(c.V1 + 8u, c.V0);
          // Both bounce paths reach this point, and the flag mapping below matches
          // UnkCollisionFunc4_nz0's.
          L_0x02b4_nz0:
            c.V0 = c.S1 & 32768u;
          L_0x0344_nz0:
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 4096u;
            }
            else
            {
                c.V0 = c.S1 & 4096u;
                c.S4 = 4u;
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 8192u;
            }
            else
            {
                c.V0 = c.S1 & 8192u;
                c.S4 = 8u;
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 2048u;
            }
            else
            {
                c.V0 = c.S1 & 2048u;
                c.S4 = 12u;
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 16384u;
            }
            else
            {
                c.V0 = c.S1 & 16384u;
                c.S5 = 32u;
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.S0 + c.S2;
            }
            else
            {
                c.V0 = c.S0 + c.S2;
                c.S5 = 16u;
            }
            c.V0 = c.S4 + c.V0;
            c.S0 = c.S5 + c.V0;
            c.V0 = c.S0 & 255u;
            c.RA = ps.ReadU32(c.SP + 80u);
            c.S5 = ps.ReadU32(c.SP + 76u);
            c.S4 = ps.ReadU32(c.SP + 72u);
            c.S3 = ps.ReadU32(c.SP + 68u);
            c.S2 = ps.ReadU32(c.SP + 64u);
            c.S1 = ps.ReadU32(c.SP + 60u);
            c.S0 = ps.ReadU32(c.SP + 56u);
            c.SP = c.SP + 88u;
        }

        /// <summary>
        /// While the halfword at +44 is zero, this handler initializes the entity. Otherwise it
        /// counts updates in +82, lowers the +4 word and raises +86 every second update. It
        /// destroys the entity once the count reaches 37.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIntenseExplosion_nz0(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            c.SP = c.SP - 24u;
            ps.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20u, c.RA);
            c.V0 = ps.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u)
            {
                // InitializeEntity_nz0 receives a fixed address in A0, while S0 keeps the entity
                // pointer across the call.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3040u;
                c.RA = 2149324260u;
                InitializeEntity_nz0(c, m);
                c.V0 = 33136u;
                ps.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                c.V0 = 5u;
                ps.WriteU16(c.S0 + 84u, (ushort)(c.V0));
                c.V0 = 1u;
                ps.WriteU16(c.S0 + 86u, (ushort)(c.V0));
                // If any of bits 4–7 of +48 are set, +22 and the byte at +24 change from 33136/48
                // to 33173/16.
                c.V0 = ps.ReadU16(c.S0 + 48u);
                c.V1 = 48u;
                c.V0 = c.V0 & 240u;
                if (c.V0 == 0u)
                {
                    ps.WriteU8(c.S0 + 24u, (byte)c.V1);
                }
                else
                {
                    ps.WriteU8(c.S0 + 24u, (byte)c.V1);
                    c.V0 = 33173u;
                    ps.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                    c.V0 = 16u;
                    ps.WriteU8(c.S0 + 24u, (byte)c.V0);
                }
                // A non-zero high byte of +48 replaces +36, and 8 is then added in both cases.
                // Example: +48 = 0x0310 gives +36 = 3 + 8 = 11, and its 0x10 bit also selects
                // 33173/16.
                c.V0 = ps.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 & 65280u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V0 >> 8;
                }
                else
                {
                    c.V0 = c.V0 >> 8;
                    ps.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                }
                c.V0 = ps.ReadU16(c.S0 + 36u);
                c.V0 = c.V0 + 8u;
                ps.WriteU16(c.S0 + 36u, (ushort)(c.V0));
            }
            else
            {
                // The counter is incremented before any test, so each test sees the count
                // including the current update.
                c.V0 = ps.ReadU16(c.S0 + 82u);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.S0 + 82u, (ushort)(c.V0));
                c.V0 = ps.ReadU32(c.S0 + 4u);
                c.V1 = ps.ReadU16(c.S0 + 82u);
                // 16384 is subtracted from the +4 word on every update, whatever the parity test
                // decides.
                c.V0 = c.V0 - 16384u;
                c.V1 = c.V1 & 1u;
                // +86 rises only when the new +82 is even, so it grows once per two updates.
                if (c.V1 != 0)
                {
                    ps.WriteU32(c.S0 + 4u, c.V0);
                }
                else
                {
                    ps.WriteU32(c.S0 + 4u, c.V0);
                    c.V0 = ps.ReadU16(c.S0 + 86u);
                    c.V0 = c.V0 + 1u;
                    ps.WriteU16(c.S0 + 86u, (ushort)(c.V0));
                }
                // This is a signed compare. A count of 36 keeps the entity and 37 or more destroys
                // it, while a count read as negative (0x8000 and up) keeps it.
                c.V0 = (uint)(short)ps.ReadU16(c.S0 + 82u);
                c.V0 = ((int)c.V0 < 37) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 2149324448u;
                    DestroyEntity_nz0(c, m);
                }
            }
            c.RA = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// The first call, with +44 at zero, runs InitializeEntity_nz0 and sets its fields, then
        /// adds 1 to +44 so later calls take the update branch. Later calls move the entity and
        /// animate it against a fixed address. They destroy it when AnimateEntity_nz0 returns 0 in
        /// V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeUnkEntity_nz0(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            c.SP = c.SP - 24u;
            ps.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20u, c.RA);
            c.V0 = ps.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3040u;
                c.RA = 2149324516u;
                InitializeEntity_nz0(c, m);
                // Sets the byte at +108, both halfwords +26 and +28 to 416, +84 to 8 and +86 to 1.
                c.V0 = 240u;
                ps.WriteU8(c.S0 + 108u, (byte)(c.V0));
                c.V0 = 416u;
                ps.WriteU16(c.S0 + 26u, (ushort)(c.V0));
                ps.WriteU16(c.S0 + 28u, (ushort)(c.V0));
                c.V0 = 8u;
                ps.WriteU16(c.S0 + 84u, (ushort)(c.V0));
                c.V0 = 1u;
                ps.WriteU16(c.S0 + 86u, (ushort)(c.V0));
                // +36 always gains 16. +48 then chooses +22: zero gives 33120, otherwise +48 is
                // copied into +22.
                c.V0 = ps.ReadU16(c.S0 + 36u);
                c.V1 = ps.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 + 16u;
                if (c.V1 == 0u)
                {
                    ps.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                    goto L_0x0160_nz0;
                }
                ps.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                c.V0 = ps.ReadU16(c.S0 + 48u);
                ps.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                goto L_0x017c_nz0;
            L_0x0160_nz0:
                c.V0 = 33120u;
                ps.WriteU16(c.S0 + 22u, (ushort)(c.V0));
            L_0x017c_nz0:
                c.V0 = ps.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.S0 + 44u, (ushort)(c.V0));
            }
            else
            {
                // MoveEntity_nz0 runs with A0 still holding the entity pointer passed in.
                c.RA = 2149324620u;
                MoveEntity_nz0(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7984u;
                // A1 passes the entity, and a zero in V0 from AnimateEntity_nz0 destroys it.
                c.A1 = c.S0;
                c.RA = 2149324636u;
                AnimateEntity_nz0(c, m);
                if (c.V0 == 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 2149324652u;
                    DestroyEntity_nz0(c, m);
                }
            }
            // Restores RA and S0 and pops the 24-byte frame.
            c.RA = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
