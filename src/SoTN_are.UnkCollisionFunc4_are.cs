/*
 * Entity routines that work on a shared CPU register context and emulated memory: a two-probe
 * collision step, two entity updates, a spawner that copies fields from a template entity, and a
 * spawner that creates six child entities. Each public routine reserves a stack frame, saves the
 * callee-saved registers and RA it uses, and restores them before returning, so callers see only
 * V0 and memory changes. UnkCollisionFunc4_are moves an entity, then picks one of four probe
 * helpers from the low two bits of A0. Those helpers reach the entity through a pointer stored at
 * a fixed global address and call a collision function through a pointer read from memory. They
 * rotate the entity's velocity onto the other axis and leave their outcome in S0, S1, S2 and V0,
 * which the caller packs into one byte. Both update routines branch on the halfword at entity
 * offset 44: zero runs setup, and anything else runs the per-call update.
 */
using System.Runtime.CompilerServices;
using Recompiled;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_are
    {
        /// <summary>
        /// Returns in V0 a packed byte. Bits 0-1 hold the resulting direction in S0, 128 means the
        /// first probe found nothing, and 64 means the second probe hit. The probe flags 0x8000,
        /// 0x1000 and 0x2000 add 4, 8 or 12, and 0x0800 or 0x4000 add 32 or 16. Example: direction
        /// 0, first probe hit, second probe hit with positive x velocity, flags 0x8000 gives 2 + 64
        /// + 4 = 70.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc4_are(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            // The 88-byte frame holds the saved registers at 56..80. From SP+16 it holds the
            // buffer the collision function fills; the helpers read it at SP+16, 36, 40, 44 and
            // 48.
            c.SP -= 88;
            pm.WriteU32(c.SP + 56, c.S0);
            // The argument is kept in S0 so it survives the MoveEntity_are call; A0 itself is not
            // changed before that call.
            c.S0 = c.A0;
            pm.WriteU32(c.SP + 80, c.RA);
            pm.WriteU32(c.SP + 76, c.S5);
            pm.WriteU32(c.SP + 72, c.S4);
            pm.WriteU32(c.SP + 68, c.S3);
            pm.WriteU32(c.SP + 64, c.S2);
            pm.WriteU32(c.SP + 60, c.S1);
            c.RA = 2149319260u;
            MoveEntity_are(c, pm);
            // S1 (probe flags) and S2, S4, S5 (result parts) start at zero, so any part a path
            // does not set adds nothing to the packed byte.
            c.S2 = 0;
            c.S4 = 0;
            c.S5 = 0;
            // Only the low two bits are used, both for choosing the probe and in the returned
            // byte; higher argument bits are dropped.
            c.S0 = c.S0 & 3;
            c.V1 = c.S0 & 255;
            c.V0 = 1;
            c.S1 = 0;
            // Direction 1 probes 3 units toward smaller y, 0 toward larger y, 2 toward larger x,
            // and 3 toward smaller x.
            if (c.V1 == c.V0)
            {
                CheckCollisionAbove(c, pm);
            }
            else
            {
                // A value below 2 that is not 1 can only be direction 0 here, since V1 came from a
                // two-bit mask.
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    // CheckCollisionBelow does not set A2 before its first probe, so this
                    // assignment must stay ahead of the call; the Left branch below relies on the
                    // same thing.
                    c.A2 = c.SP + 16;
                    if (c.V1 == 0)
                        CheckCollisionBelow(c, pm);
                    else
                        c.V0 = c.S1 & 32768;
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3;
                        CheckCollisionRight(c, pm);
                    }
                    else
                    {
                        c.V0 = 3;
                        c.A2 = c.SP + 16;
                        if (c.V1 == c.V0)
                            CheckCollisionLeft(c, pm);
                        else
                            c.V0 = c.S1 & 32768;
                    }
                }
            }

            // collision flags → result bits
            if (c.V0 != 0) c.S4 = 4;
            // Each later test overwrites the earlier one, so S4 ends as 12 if 0x2000 is set, else
            // 8 for 0x1000, else 4 for 0x8000; S5 likewise prefers 16 (0x4000) over 32 (0x0800).
            // S1 is nonzero only after a first-probe hit.
            c.V0 = c.S1 & 4096;
            if (c.V0 != 0) c.S4 = 8;
            c.V0 = c.S1 & 8192;
            if (c.V0 != 0) c.S4 = 12;
            c.V0 = c.S1 & 2048;
            if (c.V0 != 0) c.S5 = 32;
            c.V0 = c.S1 & 16384;
            if (c.V0 != 0) c.S5 = 16;
            // S0 is still the input direction unless a probe branch replaced it with a new one.
            c.V0 = c.S0 + c.S2;
            c.V0 = c.S4 + c.V0;
            c.S0 = c.S5 + c.V0;
            // The sum stays below 256: at most 3 + 128 when the first probe misses, or 3 + 64 + 12
            // + 32 otherwise.
            c.V0 = c.S0 & 255;
            // Saved registers are restored from the same slots the prologue used; V0 alone carries
            // the result out.
            c.RA = pm.ReadU32(c.SP + 80);
            c.S5 = pm.ReadU32(c.SP + 76);
            c.S4 = pm.ReadU32(c.SP + 72);
            c.S3 = pm.ReadU32(c.SP + 68);
            c.S2 = pm.ReadU32(c.SP + 64);
            c.S1 = pm.ReadU32(c.SP + 60);
            c.S0 = pm.ReadU32(c.SP + 56);
            c.SP = c.SP + 88;
        }

        /// <summary>
        /// Probes 3 units toward larger y and writes the new y back first. On a miss it steps x
        /// back by the x velocity and turns that velocity into a y velocity of +|vx|, with S2 = 128
        /// and S0 = 3 (vx &gt; 0) or 2. On a hit it keeps the flags in S1, adds the buffer halfword
        /// at SP+40 to y and probes 4 below that. If bit 1 of the second result is set, y velocity
        /// becomes -|vx| with S2 = 64.
        /// </summary>
        private static void CheckCollisionBelow(CpuContext c, PSMemory pm)
        {
            c.A3 = 0;
            c.V0 = 2147942400u;
            // The halfword at +2 is the x coordinate and the one at +6 is y; each lies inside the
            // 32-bit word at +0 and +4 that the miss path adjusts.
            c.V0 = pm.ReadU32(c.V0 - 15432);
            // S3 holds the address of the collision function pointer and is reused for the second
            // probe, so it must stay intact between the two calls.
            c.S3 = 2147745792u;
            c.S3 = c.S3 - 14404;
            c.A1 = pm.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)pm.ReadU16(c.V0 + 2);
            c.A1 = c.A1 + 3;
            pm.WriteU16(c.V0 + 6, (ushort)c.A1);
            // Shifting left 16 and then arithmetic right 16 sign-extends the 16-bit sum: y =
            // 0xFFFE plus 3 gives 0x10001, which becomes 1; y = 0x7FFF plus 3 becomes -32766.
            c.A1 = c.A1 << 16;
            c.V0 = pm.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149319404u;
            // The collision function is called with A0 = x, A1 = probed y, A2 = result buffer and
            // A3 = 0; the word at SP+16 is read as its result.
            Dispatcher.Call(c, pm, c.V0);
            c.V0 = pm.ReadU32(c.SP + 16);
            c.A2 = c.SP + 16;
            // A zero result word is the miss case.
            if (c.V0 == 0)
            {
                c.A0 = 2147942400u;
                c.A0 = pm.ReadU32(c.A0 - 15432);
                c.S2 = 128;
                c.V0 = pm.ReadU32(c.A0);
                c.V1 = pm.ReadU32(c.A0 + 8);
                c.A1 = pm.ReadU32(c.A0 + 8);
                // The 32-bit x word at +0 loses one step of the x velocity stored at +8.
                c.V0 = c.V0 - c.V1;
                pm.WriteU32(c.A0, c.V0);
                // Negating a non-positive velocity before the shift makes y velocity end positive
                // either way: vx = -0x8000 is stored as 0x8000 and moved as is. Zero takes this
                // branch and gives S0 = 2.
                if ((int)c.A1 <= 0)
                {
                    c.S0 = 2;
                    c.V0 = 0u - c.A1;
                    pm.WriteU32(c.A0 + 8, c.V0);
                }
                else
                {
                    c.S0 = 3;
                }
                ShiftVelocityXToY(c, pm);
                return;
            }

            c.A3 = 0;
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU32(c.V0 - 15432);
            // Only the low halfword of the first result is kept, and its bits 0x0800-0x8000 become
            // the packed flags.
            c.S1 = pm.ReadU16(c.SP + 16);
            // The halfword at buffer offset 24 is added to y and written back, so the second probe
            // starts from the adjusted height.
            c.V1 = pm.ReadU16(c.SP + 40);
            c.A1 = pm.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)pm.ReadU16(c.V0 + 2);
            c.A1 = c.A1 + c.V1;
            pm.WriteU16(c.V0 + 6, (ushort)c.A1);
            c.A1 = c.A1 - 4;
            c.A1 = c.A1 << 16;
            c.V0 = pm.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149319480u;
            Dispatcher.Call(c, pm, c.V0);
            c.V0 = pm.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 2;
            // Only bit 1 of the second result triggers the turn; otherwise the y change stands and
            // S2 stays 0.
            if (c.V0 == 0)
            {
                c.V0 = c.S1 & 32768;
                return;
            }
            c.V0 = c.S1 & 32768;
            c.V1 = 2147942400u;
            c.V1 = pm.ReadU32(c.V1 - 15432);
            c.V0 = pm.ReadU32(c.V1 + 8);
            c.S2 = 64;
            // Both branches leave x velocity 0 and y velocity -|vx|. With vx = 5, S0 = 2 and y
            // velocity is -5. With vx = -5, the value is stored as 5, reloaded, and also gives -5.
            if ((int)c.V0 <= 0)
            {
                c.S0 = 3;
                c.V0 = 0u - c.V0;
                pm.WriteU32(c.V1 + 8, c.V0);
                ReloadFlipVelocityXToY(c, pm);
            }
            else
            {
                c.S0 = 2;
                FlipVelocityXToY(c, pm);
            }
        }

        /// <summary>
        /// Mirror of CheckCollisionBelow toward smaller y, with the same S0 values per velocity
        /// sign. It probes at y - 3. On a miss, x velocity becomes a y velocity of -|vx|. The
        /// second probe goes to y plus the buffer halfword at SP+48, plus 4; if it hits on bit 1, y
        /// velocity becomes +|vx|. This helper sets A2 itself.
        /// </summary>
        private static void CheckCollisionAbove(CpuContext c, PSMemory pm)
        {
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU32(c.V0 - 15432);
            c.S3 = 2147745792u;
            c.S3 = c.S3 - 14404;
            c.A1 = pm.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)pm.ReadU16(c.V0 + 2);
            c.A1 = c.A1 - 3;
            pm.WriteU16(c.V0 + 6, (ushort)c.A1);
            c.A1 = c.A1 << 16;
            c.V0 = pm.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149319672u;
            Dispatcher.Call(c, pm, c.V0);
            c.V0 = pm.ReadU32(c.SP + 16);
            c.A2 = c.SP + 16;
            if (c.V0 == 0)
            {
                c.A0 = 2147942400u;
                c.A0 = pm.ReadU32(c.A0 - 15432);
                c.S2 = 128;
                c.V0 = pm.ReadU32(c.A0);
                c.V1 = pm.ReadU32(c.A0 + 8);
                c.A1 = pm.ReadU32(c.A0 + 8);
                c.V0 = c.V0 - c.V1;
                pm.WriteU32(c.A0, c.V0);
                if ((int)c.A1 <= 0)
                {
                    c.S0 = 2;
                    c.V0 = 0u - c.A1;
                    pm.WriteU32(c.A0 + 8, c.V0);
                }
                else
                {
                    c.S0 = 3;
                }
                // The velocity is re-read so the negation just stored is what gets flipped: vx = 7
                // gives y velocity -7, and vx = -7 is stored as 7 and then also gives -7.
                ReloadFlipVelocityXToY(c, pm);
                return;
            }

            c.A3 = 0;
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU32(c.V0 - 15432);
            c.S1 = pm.ReadU16(c.SP + 16);
            c.V1 = pm.ReadU16(c.SP + 48);
            c.A1 = pm.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)pm.ReadU16(c.V0 + 2);
            c.A1 = c.A1 + c.V1;
            pm.WriteU16(c.V0 + 6, (ushort)c.A1);
            c.A1 = c.A1 + 4;
            c.A1 = c.A1 << 16;
            c.V0 = pm.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149319748u;
            Dispatcher.Call(c, pm, c.V0);
            c.V0 = pm.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0)
            {
                c.V0 = c.S1 & 32768;
                return;
            }
            c.V0 = c.S1 & 32768;
            c.V1 = 2147942400u;
            c.V1 = pm.ReadU32(c.V1 - 15432);
            c.V0 = pm.ReadU32(c.V1 + 8);
            c.S2 = 64;
            if ((int)c.V0 <= 0)
            {
                c.S0 = 3;
                c.V0 = 0u - c.V0;
                pm.WriteU32(c.V1 + 8, c.V0);
            }
            else
            {
                c.S0 = 2;
            }
            // The same shift serves both signs, because a non-positive velocity was negated just
            // above: the result is +|vx| either way.
            ShiftVelocityXToY(c, pm);
        }

        /// <summary>
        /// Same two-probe scheme on the other axis. It probes at x + 3 with y unchanged. A miss
        /// subtracts the y velocity at +12 from the y word at +4 and moves +|vy| into x velocity,
        /// with S0 = 1 (vy &gt; 0) or 0. The second probe goes to x plus the halfword at SP+36,
        /// minus 4; if it hits on bit 0, x velocity becomes -|vy| with S0 = 0 (vy &gt; 0) or 1.
        /// </summary>
        private static void CheckCollisionRight(CpuContext c, PSMemory pm)
        {
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU32(c.V0 - 15432);
            c.S3 = 2147745792u;
            c.S3 = c.S3 - 14404;
            c.A0 = pm.ReadU16(c.V0 + 2);
            // x is read unsigned and sign-extended only after adding 3, while y is sign-extended
            // at once because it is passed unchanged.
            c.A1 = (uint)(short)pm.ReadU16(c.V0 + 6);
            c.A0 = c.A0 + 3;
            pm.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 = c.A0 << 16;
            c.V0 = pm.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149319992u;
            Dispatcher.Call(c, pm, c.V0);
            c.V0 = pm.ReadU32(c.SP + 16);
            c.A2 = c.SP + 16;
            if (c.V0 == 0)
            {
                c.A0 = 2147942400u;
                c.A0 = pm.ReadU32(c.A0 - 15432);
                c.S2 = 128;
                c.V0 = pm.ReadU32(c.A0 + 4);
                c.V1 = pm.ReadU32(c.A0 + 12);
                c.A1 = pm.ReadU32(c.A0 + 12);
                c.V0 = c.V0 - c.V1;
                pm.WriteU32(c.A0 + 4, c.V0);
                if ((int)c.A1 <= 0)
                {
                    c.S0 = 0;
                    c.V0 = 0u - c.A1;
                    pm.WriteU32(c.A0 + 12, c.V0);
                }
                else
                {
                    c.S0 = 1;
                }
                ShiftVelocityYToX(c, pm);
                return;
            }

            c.A3 = 0;
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU32(c.V0 - 15432);
            c.S1 = pm.ReadU16(c.SP + 16);
            c.V1 = pm.ReadU16(c.SP + 36);
            c.A0 = pm.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)pm.ReadU16(c.V0 + 6);
            c.A0 = c.A0 + c.V1;
            pm.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 = c.A0 - 4;
            c.A0 = c.A0 << 16;
            c.V0 = pm.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149320068u;
            Dispatcher.Call(c, pm, c.V0);
            c.V0 = pm.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                c.V0 = c.S1 & 32768;
                return;
            }
            c.V0 = c.S1 & 32768;
            c.V1 = 2147942400u;
            c.V1 = pm.ReadU32(c.V1 - 15432);
            c.V0 = pm.ReadU32(c.V1 + 12);
            c.S2 = 64;
            // Both branches give x velocity -|vy| and zero y velocity; vy = -4 is first stored as
            // 4, then reloaded and negated.
            if ((int)c.V0 <= 0)
            {
                c.S0 = 1;
                c.V0 = 0u - c.V0;
                pm.WriteU32(c.V1 + 12, c.V0);
                ReloadFlipVelocityYToX(c, pm);
            }
            else
            {
                c.S0 = 0;
                FlipVelocityYToX(c, pm);
            }
        }

        /// <summary>
        /// Mirror of CheckCollisionRight toward smaller x. It probes at x - 3. A miss gives an x
        /// velocity of -|vy|. The second probe goes to x plus the halfword at SP+44, plus 4; if it
        /// hits on bit 0, x velocity becomes +|vy|. Like CheckCollisionBelow, its first probe uses
        /// the A2 the caller set.
        /// </summary>
        private static void CheckCollisionLeft(CpuContext c, PSMemory pm)
        {
            c.A3 = 0;
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU32(c.V0 - 15432);
            c.S3 = 2147745792u;
            c.S3 = c.S3 - 14404;
            c.A0 = pm.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)pm.ReadU16(c.V0 + 6);
            c.A0 = c.A0 - 3;
            pm.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 = c.A0 << 16;
            c.V0 = pm.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149320256u;
            Dispatcher.Call(c, pm, c.V0);
            c.V0 = pm.ReadU32(c.SP + 16);
            c.A2 = c.SP + 16;
            if (c.V0 == 0)
            {
                c.A0 = 2147942400u;
                c.A0 = pm.ReadU32(c.A0 - 15432);
                c.S2 = 128;
                c.V0 = pm.ReadU32(c.A0 + 4);
                c.V1 = pm.ReadU32(c.A0 + 12);
                c.A1 = pm.ReadU32(c.A0 + 12);
                c.V0 = c.V0 - c.V1;
                pm.WriteU32(c.A0 + 4, c.V0);
                if ((int)c.A1 <= 0)
                {
                    c.S0 = 0;
                    c.V0 = 0u - c.A1;
                    pm.WriteU32(c.A0 + 12, c.V0);
                }
                else
                {
                    c.S0 = 1;
                }
                ReloadFlipVelocityYToX(c, pm);
                return;
            }

            c.A3 = 0;
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU32(c.V0 - 15432);
            c.S1 = pm.ReadU16(c.SP + 16);
            c.V1 = pm.ReadU16(c.SP + 44);
            c.A0 = pm.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)pm.ReadU16(c.V0 + 6);
            c.A0 = c.A0 + c.V1;
            pm.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 = c.A0 + 4;
            c.A0 = c.A0 << 16;
            c.V0 = pm.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149320332u;
            Dispatcher.Call(c, pm, c.V0);
            c.V0 = pm.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                c.V0 = c.S1 & 32768;
                return;
            }
            c.V0 = c.S1 & 32768;
            c.V1 = 2147942400u;
            c.V1 = pm.ReadU32(c.V1 - 15432);
            c.V0 = pm.ReadU32(c.V1 + 12);
            c.S2 = 64;
            if ((int)c.V0 <= 0)
            {
                c.S0 = 1;
                c.V0 = 0u - c.V0;
                pm.WriteU32(c.V1 + 12, c.V0);
            }
            else
            {
                c.S0 = 0;
            }
            ShiftVelocityYToX(c, pm);
        }

        /// <summary>
        /// Moves the x velocity word unchanged into y velocity and clears x velocity. The final V0
        /// = S1 &amp; 0x8000 is what UnkCollisionFunc4_are tests after the helper returns.
        /// </summary>
        private static void ShiftVelocityXToY(CpuContext c, PSMemory pm)
        {
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU32(c.V0 - 15432);
            c.V1 = pm.ReadU32(c.V0 + 8);
            pm.WriteU32(c.V0 + 8, 0u);
            pm.WriteU32(c.V0 + 12, c.V1);
            c.V0 = c.S1 & 32768;
        }

        /// <summary>
        /// Reloads the entity pointer into V1 and x velocity into V0, the registers
        /// FlipVelocityXToY expects.
        /// </summary>
        private static void ReloadFlipVelocityXToY(CpuContext c, PSMemory pm)
        {
            c.V1 = 2147942400u;
            c.V1 = pm.ReadU32(c.V1 - 15432);
            c.V0 = pm.ReadU32(c.V1 + 8);
            FlipVelocityXToY(c, pm);
        }

        /// <summary>
        /// Expects V1 = entity base and V0 = x velocity. It clears x velocity and stores the
        /// negated value as y velocity, so V0 = 3 yields -3.
        /// </summary>
        private static void FlipVelocityXToY(CpuContext c, PSMemory pm)
        {
            pm.WriteU32(c.V1 + 8, 0u);
            c.V0 = 0u - c.V0;
            pm.WriteU32(c.V1 + 12, c.V0);
            c.V0 = c.S1 & 32768;
        }

        /// <summary>
        /// Moves the y velocity word unchanged into x velocity and clears y velocity, ending with
        /// the same V0 flag test as the other helpers.
        /// </summary>
        private static void ShiftVelocityYToX(CpuContext c, PSMemory pm)
        {
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU32(c.V0 - 15432);
            c.V1 = pm.ReadU32(c.V0 + 12);
            pm.WriteU32(c.V0 + 12, 0u);
            pm.WriteU32(c.V0 + 8, c.V1);
            c.V0 = c.S1 & 32768;
        }

        /// <summary>
        /// Reloads the entity pointer into V1 and y velocity into V0 for FlipVelocityYToX.
        /// </summary>
        private static void ReloadFlipVelocityYToX(CpuContext c, PSMemory pm)
        {
            c.V1 = 2147942400u;
            c.V1 = pm.ReadU32(c.V1 - 15432);
            c.V0 = pm.ReadU32(c.V1 + 12);
            FlipVelocityYToX(c, pm);
        }

        /// <summary>
        /// Expects V1 = entity base and V0 = y velocity. It clears y velocity and stores the
        /// negated value as x velocity.
        /// </summary>
        private static void FlipVelocityYToX(CpuContext c, PSMemory pm)
        {
            pm.WriteU32(c.V1 + 12, 0u);
            c.V0 = 0u - c.V0;
            pm.WriteU32(c.V1 + 8, c.V0);
            c.V0 = c.S1 & 32768;
        }

        /// <summary>
        /// Updates the entity at A0, running setup when the halfword at +44 is zero. Setup chooses
        /// +22 and +24 from bits 4-7 of the halfword at +48, uses its high byte as a new +36 when
        /// that byte is nonzero, and then adds 8 to +36. Later calls count +82 up, subtract 0x4000
        /// from the word at +4, bump +86 on even counts, and destroy the entity once the count
        /// reaches 37.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIntenseExplosion_are(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.SP -= 24;
            pm.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            pm.WriteU32(c.SP + 20, c.RA);
            c.V0 = pm.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2724;
                c.RA = 2149320676u;
                InitializeEntity_are(c, m);
                c.V0 = 33136;
                pm.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 5;
                pm.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 1;
                pm.WriteU16(c.S0 + 86, (ushort)c.V0);
                // With +48 = 0x0310, bits 4-7 give 0x10, so +22 becomes 33173 and +24 becomes 16.
                // The high byte 3 replaces +36, which then becomes 11.
                c.V0 = pm.ReadU16(c.S0 + 48);
                c.V1 = 48;
                c.V0 = c.V0 & 240;
                pm.WriteU8(c.S0 + 24, (byte)c.V1);
                if (c.V0 != 0)
                {
                    c.V0 = 33173;
                    pm.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.V0 = 16;
                    pm.WriteU8(c.S0 + 24, (byte)c.V0);
                }
                c.V0 = pm.ReadU16(c.S0 + 48);
                c.V0 = c.V0 & 65280;
                c.V0 = c.V0 >> 8;
                if (c.V0 != 0)
                {
                    pm.WriteU16(c.S0 + 36, (ushort)c.V0);
                }
                c.V0 = pm.ReadU16(c.S0 + 36);
                c.V0 = c.V0 + 8;
                pm.WriteU16(c.S0 + 36, (ushort)c.V0);
            }
            else
            {
                c.V0 = pm.ReadU16(c.S0 + 82);
                c.V0 = c.V0 + 1;
                pm.WriteU16(c.S0 + 82, (ushort)c.V0);
                c.V0 = pm.ReadU32(c.S0 + 4);
                c.V1 = pm.ReadU16(c.S0 + 82);
                c.V0 = c.V0 - 16384;
                // The parity test uses the count just written: counts 2, 4 and 6 bump +86, so it
                // rises at half the rate of +82.
                c.V1 = c.V1 & 1;
                pm.WriteU32(c.S0 + 4, c.V0);
                if (c.V1 == 0)
                {
                    c.V0 = pm.ReadU16(c.S0 + 86);
                    c.V0 = c.V0 + 1;
                    pm.WriteU16(c.S0 + 86, (ushort)c.V0);
                }
                // The count is compared as a signed 16-bit value, and 37 or more sends the entity
                // to DestroyEntity_are.
                c.V0 = (uint)(short)pm.ReadU16(c.S0 + 82);
                c.V0 = (int)c.V0 < 37 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 2149320864u;
                    DestroyEntity_are(c, m);
                }
            }
            c.RA = pm.ReadU32(c.SP + 20);
            c.S0 = pm.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Setup when +44 is zero: writes fixed values to +108, +26, +28, +84 and +86 and adds 16
        /// to +36. It sets +22 from +48, or to 33120 when +48 is zero. It then increments +44 so
        /// later calls take the other branch. Later calls run MoveEntity_are and then
        /// AnimateEntity_are with a fixed table address and the entity; a zero V0 from the
        /// animation destroys the entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeUnkEntity_are(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.SP -= 24;
            pm.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            pm.WriteU32(c.SP + 20, c.RA);
            c.V0 = pm.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2724;
                c.RA = 2149320932u;
                InitializeEntity_are(c, m);
                c.V0 = 240;
                pm.WriteU8(c.S0 + 108, (byte)c.V0);
                c.V0 = 416;
                pm.WriteU16(c.S0 + 26, (ushort)c.V0);
                pm.WriteU16(c.S0 + 28, (ushort)c.V0);
                c.V0 = 8;
                pm.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 1;
                pm.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V0 = pm.ReadU16(c.S0 + 36);
                c.V1 = pm.ReadU16(c.S0 + 48);
                c.V0 = c.V0 + 16;
                pm.WriteU16(c.S0 + 36, (ushort)c.V0);
                if (c.V1 == 0)
                {
                    c.V0 = 33120;
                    pm.WriteU16(c.S0 + 22, (ushort)c.V0);
                }
                else
                {
                    c.V0 = pm.ReadU16(c.S0 + 48);
                    pm.WriteU16(c.S0 + 22, (ushort)c.V0);
                }
                c.V0 = pm.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1;
                pm.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            else
            {
                // A0 still holds the entity from entry, since nothing on this path changes it
                // before the call.
                c.RA = 2149321036u;
                MoveEntity_are(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6612;
                c.A1 = c.S0;
                c.RA = 2149321052u;
                AnimateEntity_are(c, m);
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 2149321068u;
                    DestroyEntity_are(c, m);
                }
            }
            c.RA = pm.ReadU32(c.SP + 20);
            c.S0 = pm.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Takes A0 = 16-bit id, A1 = source entity and A2 = destination. The destination is passed
        /// to DestroyEntity_are before any field is written. It then gets the id at +38 and a word
        /// from a table indexed by the id: id 3 reads base + 2388 + 12. It also gets copies of the
        /// source halfwords at +2, +6, +90, +36 and +84, and a fixed flag word at +52.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MakeEntityFromId_are(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.SP -= 32;
            pm.WriteU32(c.SP + 24, c.S2);
            // The arguments move into callee-saved registers so they survive the DestroyEntity_are
            // call.
            c.S2 = c.A1;
            pm.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A2;
            pm.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            pm.WriteU32(c.SP + 28, c.RA);
            c.A0 = c.S1;
            c.RA = 2149321128u;
            DestroyEntity_are(c, m);
            pm.WriteU16(c.S1 + 38, (ushort)c.S0);
            // Masking to 16 bits before scaling by 4 limits the table offset to 0..262140 bytes.
            c.S0 = c.S0 & 65535;
            c.S0 = c.S0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.S0;
            c.V0 = pm.ReadU32(c.At + 2388);
            pm.WriteU32(c.S1 + 40, c.V0);
            c.V0 = pm.ReadU16(c.S2 + 2);
            pm.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S2 + 6);
            pm.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S2 + 90);
            pm.WriteU16(c.S1 + 90, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S2 + 36);
            c.V1 = 3439329280u;
            pm.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S2 + 84);
            c.V1 = c.V1 | 8192u;
            pm.WriteU32(c.S1 + 52, c.V1);
            pm.WriteU16(c.S1 + 84, (ushort)c.V0);
            c.V1 = pm.ReadU16(c.S2 + 22);
            // When bit 15 of the source's +22 is set, the destination takes the source's +106
            // instead of its +22.
            c.V0 = c.V1 & 32768u;
            if (c.V0 != 0)
            {
                c.V0 = pm.ReadU16(c.S2 + 106);
                pm.WriteU16(c.S1 + 22, (ushort)c.V0);
            }
            else
            {
                pm.WriteU16(c.S1 + 22, (ushort)c.V1);
            }
            c.RA = pm.ReadU32(c.SP + 28);
            c.S2 = pm.ReadU32(c.SP + 24);
            c.S1 = pm.ReadU32(c.SP + 20);
            c.S0 = pm.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Spawns up to six entities from the one at the global pointer. All of them share one
        /// random value in 0..3 at +132 and one in -2048..1792, in steps of 256, at +128. Each gets
        /// a byte at +133 counting 6, 5, ..., 1 by loop pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MakeExplosions_are(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.SP -= 48;
            pm.WriteU32(c.SP + 40, c.RA);
            pm.WriteU32(c.SP + 36, c.S5);
            pm.WriteU32(c.SP + 32, c.S4);
            pm.WriteU32(c.SP + 28, c.S3);
            pm.WriteU32(c.SP + 24, c.S2);
            pm.WriteU32(c.SP + 20, c.S1);
            pm.WriteU32(c.SP + 16, c.S0);
            c.RA = 2149321324u;
            Random_are(c, m);
            c.S4 = c.V0 & 3;
            c.RA = 2149321332u;
            Random_are(c, m);
            c.V0 = c.V0 & 15;
            c.V0 = c.V0 << 8;
            // (r & 15) << 8 spans 0..3840, and subtracting 2048 centres it: r = 0 gives -2048, r =
            // 8 gives 0, and r = 15 gives 1792.
            c.S3 = c.V0 - 2048;
            c.S1 = 0;
            c.S2 = 2148007936u;
            c.S2 = c.S2 - 10152;
            c.S5 = 6;
            do
            {
                // A0 is reloaded each pass because the calls in the loop body overwrite it.
                c.A0 = c.S2;
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = c.S2 + 6016;
                c.RA = 2149321372u;
                AllocEntity_are(c, m);
                c.S0 = c.V0;
                c.A0 = 2;
                // A zero return skips this pass, but the counter still advances, so fewer than six
                // entities appear when allocation fails. A0 = 2 is only used as the first argument
                // to CreateEntityFromEntity_are.
                if (c.S0 != 0)
                {
                    c.A1 = 2147942400u;
                    c.A1 = pm.ReadU32(c.A1 - 15432);
                    c.A2 = c.S0;
                    c.RA = 2149321400u;
                    CreateEntityFromEntity_are(c, m);
                    // The +133 value depends on the pass, not on how many entities were made: a
                    // skipped second pass means no entity gets 5.
                    c.V0 = c.S5 - c.S1;
                    pm.WriteU8(c.S0 + 133, (byte)c.V0);
                    pm.WriteU16(c.S0 + 128, (ushort)c.S3);
                    pm.WriteU8(c.S0 + 132, (byte)c.S4);
                }
                c.S1 = c.S1 + 1;
                c.V0 = (int)c.S1 < 6 ? 1u : 0u;
            } while (c.V0 != 0);
            c.A0 = c.S2;
            c.RA = pm.ReadU32(c.SP + 40);
            c.S5 = pm.ReadU32(c.SP + 36);
            c.S4 = pm.ReadU32(c.SP + 32);
            c.S3 = pm.ReadU32(c.SP + 28);
            c.S2 = pm.ReadU32(c.SP + 24);
            c.S1 = pm.ReadU32(c.SP + 20);
            c.S0 = pm.ReadU32(c.SP + 16);
            c.SP = c.SP + 48;
        }
    }
}
