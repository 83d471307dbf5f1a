// PSX (MIPS) -> C# recompilation output.

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rbo5
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc4_rbo5(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            // Reserves an 88-byte frame. SP+16 onward is the buffer passed in A2 to the probe
            // routine, and reads reach as far as SP+48. S0–S5 and RA are saved at SP+56..80 and
            // restored before returning.
            c.SP -= 88;
            mem.WriteU32(c.SP + 56, c.S0);
            // A0 is kept in S0, which is callee-saved under the MIPS convention and so survives
            // the dispatched call; only its low two bits are used afterwards.
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 80, c.RA);
            mem.WriteU32(c.SP + 76, c.S5);
            mem.WriteU32(c.SP + 72, c.S4);
            mem.WriteU32(c.SP + 68, c.S3);
            mem.WriteU32(c.SP + 64, c.S2);
            mem.WriteU32(c.SP + 60, c.S1);
            c.RA = 2149307500;
            Dispatcher.Call(c, m, 2149290172);

            // S2, S4 and S5 are the parts summed into the returned byte; any path that never sets
            // one leaves it at 0.
            c.S2 = 0;

            c.S4 = 0;

            c.S5 = 0;

            // The low two bits pick a direction: 0 and 1 move the halfword at obj+6, 2 and 3 the
            // halfword at obj+2. Example: A0 = 6 gives 6 & 3 = 2, which takes the L5 path.
            c.S0 &= 3;
            c.V1 = c.S0 & 255;
            c.V0 = 1;
            // Direction 1 skips the else block and continues at the code after it, which mirrors
            // L0 with a step of -3.
            if (c.V1 == c.V0)
            {
                // S1 later holds the first halfword of the second probe's buffer; it stays 0 when
                // the first probe reports nothing, so no flag bits are added at L12.
                c.S1 = 0;
            }
            else
            {
                c.S1 = 0;
                // After the &3, a value below 2 that is not 1 can only be 0, which goes to L0.
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.A2 = c.SP + 16;
                        goto L0;
                    }

                    c.A2 = c.SP + 16;
                    c.V0 = c.S1 & 32768;
                    goto L12;
                }

                // Value 2 goes to L5 (obj+2 raised by 3) and value 3 goes to L6 (obj+2 lowered by
                // 3).
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3;
                    goto L5;
                }

                c.V0 = 3;
                if (c.V1 == c.V0)
                {
                    c.A2 = c.SP + 16;
                    goto L6;
                }

                c.A2 = c.SP + 16;
                c.V0 = c.S1 & 32768;
                goto L12;
            // Direction 0 adds 3 to the halfword at obj+6 and writes it back before probing. Probe
            // arguments are A0 = sign-extended obj+2, A1 = the new obj+6 sign-extended, A2 = the
            // SP+16 buffer and A3 = 0.
            L0:
                c.A3 = 0;
                // The object pointer is read from a fixed global word and reloaded after every
                // call instead of being kept in a register.
                c.V0 = 2147942400;
                c.V0 = mem.ReadU32(c.V0 - 15432);
                // S3 holds the address of the word that stores the probe routine's address; being
                // callee-saved, it is still valid for the second probe.
                c.S3 = 2147745792;
                c.S3 -= 14404;
                c.A1 = mem.ReadU16(c.V0 + 6);
                c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2);
                c.A1 += 3;
                mem.WriteU16(c.V0 + 6, (ushort)c.A1);
                // The shift pair sign-extends the low 16 bits, so a stored 0xFFFE becomes -2 as a
                // 32-bit argument.
                c.A1 <<= 16;
                c.V0 = mem.ReadU32(c.S3);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149307644;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                if (c.V0 == 0)
                {
                    c.A2 = c.SP + 16;
                }
                else
                {
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.V0 = 2147942400;
                    c.V0 = mem.ReadU32(c.V0 - 15432);
                    // On a hit, the buffer halfword at SP+40 is added to obj+6, and the probe runs
                    // again 4 below that. Example: obj+6 = 100 and buffer value 0xFFFB give a
                    // stored 95, and A1 becomes 91 after the sign extension.
                    c.S1 = mem.ReadU16(c.SP + 16);
                    c.V1 = mem.ReadU16(c.SP + 40);
                    c.A1 = mem.ReadU16(c.V0 + 6);
                    c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2);
                    c.A1 += c.V1;
                    mem.WriteU16(c.V0 + 6, (ushort)c.A1);
                    c.A1 -= 4;
                    c.A1 <<= 16;
                    c.V0 = mem.ReadU32(c.S3);
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 2149307720;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 16);
                    // Only bit value 2 of the second result matters here. If it is clear, the
                    // result keeps S0 as the direction and S2 = 0, plus any flag bits from S1.
                    c.V0 &= 2u;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S1 & 32768;
                        goto L12;
                    }

                    c.V0 = c.S1 & 32768;
                    c.V1 = 2147942400;
                    c.V1 = mem.ReadU32(c.V1 - 15432);
                    c.V0 = mem.ReadU32(c.V1 + 8);
                    // On contact S2 = 64 and obj+8 is cleared. If obj+8 was positive, S0 = 2 and
                    // obj+12 gets its negation. Otherwise S0 = 3, obj+8 is negated and L3/L4
                    // negate it again, so obj+12 gets the old value. Either way obj+12 = -|old
                    // obj+8|.
                    if ((int)c.V0 <= 0)
                    {
                        c.S2 = 64;
                    }
                    else
                    {
                        c.S2 = 64;
                        c.S0 = 2;
                        goto L4;
                    }

                    c.S0 = 3;
                    c.V0 = 0 - c.V0;
                    mem.WriteU32(c.V1 + 8, c.V0);
                    goto L3;
                }

                // With no hit, S2 = 128 and the word at obj+0 is reduced by obj+8. Then L1 moves
                // |obj+8| into obj+12, with S0 = 2 for a value ≤ 0 and 3 otherwise. Example: obj+8
                // = -4 raises obj+0 by 4 and leaves obj+12 = 4, S0 = 2.
                c.A0 = 2147942400;
                c.A0 = mem.ReadU32(c.A0 - 15432);
                c.S2 = 128;
                c.V0 = mem.ReadU32(c.A0);
                c.V1 = mem.ReadU32(c.A0 + 8);
                c.A1 = mem.ReadU32(c.A0 + 8);
                c.V0 -= c.V1;
                if ((int)c.A1 <= 0)
                {
                    mem.WriteU32(c.A0, c.V0);
                }
                else
                {
                    mem.WriteU32(c.A0, c.V0);
                    c.S0 = 3;
                    goto L1;
                }

                c.S0 = 2;
                c.V0 = 0 - c.A1;
                mem.WriteU32(c.A0 + 8, c.V0);
                goto L1;
            }

            // Direction 1 mirrors L0: obj+6 is lowered by 3, the second probe adds the buffer
            // halfword at SP+48 and probes 4 above.
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.S3 = 2147745792;
            c.S3 -= 14404;
            c.A1 = mem.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2);
            c.A1 -= 3;
            mem.WriteU16(c.V0 + 6, (ushort)c.A1);
            c.A1 <<= 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149307912;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            // A zero first result sends direction 1 to its no-hit handling at L2.
            if (c.V0 == 0)
            {
                c.A2 = c.SP + 16;
                goto L2;
            }

            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.S1 = mem.ReadU16(c.SP + 16);
            c.V1 = mem.ReadU16(c.SP + 48);
            c.A1 = mem.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2);
            c.A1 += c.V1;
            mem.WriteU16(c.V0 + 6, (ushort)c.A1);
            c.A1 += 4;
            c.A1 <<= 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149307988;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            // Same bit-2 contact test as direction 0, but here the contact result is obj+12 = |old
            // obj+8|: S0 = 3 with negation for values ≤ 0, S0 = 2 as is for positive values.
            c.V0 &= 2u;
            if (c.V0 == 0)
            {
                c.V0 = c.S1 & 32768;
                goto L12;
            }

            c.V0 = c.S1 & 32768;
            c.V1 = 2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = mem.ReadU32(c.V1 + 8);
            if ((int)c.V0 <= 0)
            {
                c.S2 = 64;
            }
            else
            {
                c.S2 = 64;
                c.S0 = 2;
                goto L1;
            }

            c.S0 = 3;
            c.V0 = 0 - c.V0;
            mem.WriteU32(c.V1 + 8, c.V0);
        // L1 moves the word at obj+8 into obj+12 and zeroes obj+8.
        L1:
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V1 = mem.ReadU32(c.V0 + 8);
            mem.WriteU32(c.V0 + 8, 0);
            mem.WriteU32(c.V0 + 12, c.V1);
            goto L11;
        // No hit in direction 1: S2 = 128 and obj+0 -= obj+8. Through L3/L4 obj+12 ends as -|old
        // obj+8|. Example: obj+8 = 5 gives S0 = 3, obj+12 = -5 and a result of 131 when S1 is 0.
        L2:
            c.A0 = 2147942400;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.S2 = 128;
            c.V0 = mem.ReadU32(c.A0);
            c.V1 = mem.ReadU32(c.A0 + 8);
            c.A1 = mem.ReadU32(c.A0 + 8);
            c.V0 -= c.V1;
            if ((int)c.A1 <= 0)
            {
                mem.WriteU32(c.A0, c.V0);
            }
            else
            {
                mem.WriteU32(c.A0, c.V0);
                c.S0 = 3;
                goto L3;
            }

            c.S0 = 2;
            c.V0 = 0 - c.A1;
            mem.WriteU32(c.A0 + 8, c.V0);
        L3:
            c.V1 = 2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = mem.ReadU32(c.V1 + 8);
        L4:
            mem.WriteU32(c.V1 + 8, 0);
            c.V0 = 0 - c.V0;
            mem.WriteU32(c.V1 + 12, c.V0);
            goto L11;
        // Direction 2 is L0 on the other halfword. obj+2 is raised by 3 and passed in A0, while A1
        // is obj+6. The second probe uses SP+36 and 4 below. The roles of the words move: position
        // obj+4, velocity obj+12 copied to obj+8, S0 values 0/1.
        L5:
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.S3 = 2147745792;
            c.S3 -= 14404;
            c.A0 = mem.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6);
            c.A0 += 3;
            mem.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 <<= 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149308232;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            if (c.V0 == 0)
            {
                c.A2 = c.SP + 16;
            }
            else
            {
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.V0 = 2147942400;
                c.V0 = mem.ReadU32(c.V0 - 15432);
                c.S1 = mem.ReadU16(c.SP + 16);
                c.V1 = mem.ReadU16(c.SP + 36);
                c.A0 = mem.ReadU16(c.V0 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6);
                c.A0 += c.V1;
                mem.WriteU16(c.V0 + 2, (ushort)c.A0);
                c.A0 -= 4;
                c.A0 <<= 16;
                c.V0 = mem.ReadU32(c.S3);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149308308;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                // This axis tests bit value 1 of the second result instead of 2.
                c.V0 &= 1u;
                if (c.V0 == 0)
                {
                    c.V0 = c.S1 & 32768;
                    goto L12;
                }

                c.V0 = c.S1 & 32768;
                c.V1 = 2147942400;
                c.V1 = mem.ReadU32(c.V1 - 15432);
                c.V0 = mem.ReadU32(c.V1 + 12);
                if ((int)c.V0 <= 0)
                {
                    c.S2 = 64;
                }
                else
                {
                    c.S2 = 64;
                    c.S0 = 0;
                    goto L10;
                }

                c.S0 = 1;
                c.V0 = 0 - c.V0;
                mem.WriteU32(c.V1 + 12, c.V0);
                goto L9;
            }

            // No hit in direction 2: S2 = 128 and obj+4 is reduced by obj+12. L7 then moves
            // |obj+12| into obj+8, with S0 = 0 for a value ≤ 0 and 1 otherwise.
            c.A0 = 2147942400;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.S2 = 128;
            c.V0 = mem.ReadU32(c.A0 + 4);
            c.V1 = mem.ReadU32(c.A0 + 12);
            c.A1 = mem.ReadU32(c.A0 + 12);
            c.V0 -= c.V1;
            if ((int)c.A1 <= 0)
            {
                mem.WriteU32(c.A0 + 4, c.V0);
            }
            else
            {
                mem.WriteU32(c.A0 + 4, c.V0);
                c.S0 = 1;
                goto L7;
            }

            c.S0 = 0;
            c.V0 = 0 - c.A1;
            mem.WriteU32(c.A0 + 12, c.V0);
            goto L7;
        // Direction 3: obj+2 is lowered by 3, and the second probe adds the halfword at SP+44 and
        // probes 4 above it.
        L6:
            c.A3 = 0;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.S3 = 2147745792;
            c.S3 -= 14404;
            c.A0 = mem.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6);
            c.A0 -= 3;
            mem.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 <<= 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149308496;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            if (c.V0 == 0)
            {
                c.A2 = c.SP + 16;
                goto L8;
            }

            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.S1 = mem.ReadU16(c.SP + 16);
            c.V1 = mem.ReadU16(c.SP + 44);
            c.A0 = mem.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6);
            c.A0 += c.V1;
            mem.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 += 4;
            c.A0 <<= 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149308572;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 &= 1u;
            if (c.V0 == 0)
            {
                c.V0 = c.S1 & 32768;
                goto L12;
            }

            c.V0 = c.S1 & 32768;
            c.V1 = 2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = mem.ReadU32(c.V1 + 12);
            if ((int)c.V0 <= 0)
            {
                c.S2 = 64;
            }
            else
            {
                c.S2 = 64;
                c.S0 = 0;
                goto L7;
            }

            c.S0 = 1;
            c.V0 = 0 - c.V0;
            mem.WriteU32(c.V1 + 12, c.V0);
        // L7 moves the word at obj+12 into obj+8 and zeroes obj+12, the mirror of L1.
        L7:
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V1 = mem.ReadU32(c.V0 + 12);
            mem.WriteU32(c.V0 + 12, 0);
            mem.WriteU32(c.V0 + 8, c.V1);
            goto L11;
        // No hit in direction 3: obj+4 -= obj+12, and through L9/L10 obj+8 ends as -|old obj+12|.
        L8:
            c.A0 = 2147942400;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.S2 = 128;
            c.V0 = mem.ReadU32(c.A0 + 4);
            c.V1 = mem.ReadU32(c.A0 + 12);
            c.A1 = mem.ReadU32(c.A0 + 12);
            c.V0 -= c.V1;
            if ((int)c.A1 <= 0)
            {
                mem.WriteU32(c.A0 + 4, c.V0);
            }
            else
            {
                mem.WriteU32(c.A0 + 4, c.V0);
                c.S0 = 1;
                goto L9;
            }

            c.S0 = 0;
            c.V0 = 0 - c.A1;
            mem.WriteU32(c.A0 + 12, c.V0);
        L9:
            c.V1 = 2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = mem.ReadU32(c.V1 + 12);
        L10:
            mem.WriteU32(c.V1 + 12, 0);
            c.V0 = 0 - c.V0;
            mem.WriteU32(c.V1 + 8, c.V0);
        L11:
            c.V0 = c.S1 & 32768;
        // Flag bits from S1 set S4: 0x8000 → 4, 0x1000 → 8, 0x2000 → 12, with later tests
        // overwriting earlier ones. They also set S5: 0x800 → 32, 0x4000 → 16. Example: S1 =
        // 0x9000 ends with S4 = 8.
        L12:

            if (c.V0 == 0)
            {
                c.V0 = c.S1 & 4096;
            }
            else
            {
                c.V0 = c.S1 & 4096;
                c.S4 = 4;
            }

            if (c.V0 == 0)
            {
                c.V0 = c.S1 & 8192;
            }
            else
            {
                c.V0 = c.S1 & 8192;
                c.S4 = 8;
            }

            if (c.V0 == 0)
            {
                c.V0 = c.S1 & 2048;
            }
            else
            {
                c.V0 = c.S1 & 2048;
                c.S4 = 12;
            }

            if (c.V0 == 0)
            {
                c.V0 = c.S1 & 16384;
            }
            else
            {
                c.V0 = c.S1 & 16384;
                c.S5 = 32;
            }

            if (c.V0 == 0)
            {
                c.V0 = c.S0 + c.S2;
            }
            else
            {
                c.V0 = c.S0 + c.S2;
                c.S5 = 16;
            }

            // The result is S0 + S2 + S4 + S5, truncated to a byte in V0. Example: contact with S0
            // = 2, S2 = 64, S4 = 8 gives 74. S0 is restored just after, so the value survives only
            // in V0.
            c.V0 = c.S4 + c.V0;
            c.S0 = c.S5 + c.V0;
            c.V0 = c.S0 & 255;
            c.RA = mem.ReadU32(c.SP + 80);
            c.S5 = mem.ReadU32(c.SP + 76);
            c.S4 = mem.ReadU32(c.SP + 72);
            c.S3 = mem.ReadU32(c.SP + 68);
            c.S2 = mem.ReadU32(c.SP + 64);
            c.S1 = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP += 88;
        }

        /// <summary>
        /// Per-call handler for the entity in A0. While the halfword at +44 is zero it sets up
        /// fields; otherwise it advances the counter at +82, lowers the word at +4, and destroys
        /// the entity once the counter reaches 37.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIntenseExplosion_rbo5(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                // InitializeEntity_rbo5 receives a fixed address in A0, and S0 keeps the entity
                // across the call.
                c.A0 = 2149056512;
                c.A0 += 976;
                c.RA = 2149308916;
                InitializeEntity_rbo5(c, m);
                c.V0 = 33136;
                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 5;
                mem.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 1;
                mem.WriteU16(c.S0 + 86, (ushort)c.V0);
                // Bits 4–7 of +48 choose the setup: zero keeps +22 = 33136 and byte +24 = 48,
                // while non-zero switches to 33173 and 16.
                c.V0 = mem.ReadU16(c.S0 + 48);
                c.V1 = 48;
                c.V0 &= 240u;
                if (c.V0 == 0)
                {
                    mem.WriteU8(c.S0 + 24, (byte)c.V1);
                }
                else
                {
                    mem.WriteU8(c.S0 + 24, (byte)c.V1);
                    c.V0 = 33173;
                    mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.V0 = 16;
                    mem.WriteU8(c.S0 + 24, (byte)c.V0);
                }

                // A non-zero high byte of +48 replaces +36, then +36 gains 8 in both cases.
                // Example: +48 = 0x0310 sets +22 = 33173, +24 = 16 and +36 = 3 + 8 = 11.
                c.V0 = mem.ReadU16(c.S0 + 48);
                c.V0 &= 65280u;
                if (c.V0 == 0)
                {
                    c.V0 = c.V0 >> 8;
                }
                else
                {
                    c.V0 = c.V0 >> 8;
                    mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                }

                c.V0 = mem.ReadU16(c.S0 + 36);
                c.V0 += 8;
                mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            }
            else
            {
                // Each update subtracts 16384 from the word at +4 and bumps +82. When the new
                // count is even, +86 also grows, so +86 rises every second update.
                c.V0 = mem.ReadU16(c.S0 + 82);
                c.V0 += 1;
                mem.WriteU16(c.S0 + 82, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S0 + 4);
                c.V1 = mem.ReadU16(c.S0 + 82);
                c.V0 -= 16384;
                c.V1 &= 1u;
                if (c.V1 != 0)
                {
                    mem.WriteU32(c.S0 + 4, c.V0);
                }
                else
                {
                    mem.WriteU32(c.S0 + 4, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 86);
                    c.V0 += 1;
                    mem.WriteU16(c.S0 + 86, (ushort)c.V0);
                }

                // The count is read sign-extended; once it reaches 37 or more the entity is
                // destroyed. If +82 starts at 0, the 37th update destroys it.
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82);
                c.V0 = ((int)c.V0 < 37) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 2149309104;
                    DestroyEntity_rbo5(c, m);
                }
            }

            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Two-phase handler for the entity in A0. The first call initialises fields and increments
        /// +44, so later calls animate it and destroy it when AnimateEntity_rbo5 returns 0 in V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeUnkEntity_rbo5(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512;
                c.A0 += 976;
                c.RA = 2149309172;
                InitializeEntity_rbo5(c, m);
                c.V0 = 240;
                mem.WriteU8(c.S0 + 108, (byte)c.V0);
                c.V0 = 416;
                mem.WriteU16(c.S0 + 26, (ushort)c.V0);
                mem.WriteU16(c.S0 + 28, (ushort)c.V0);
                c.V0 = 8;
                mem.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 1;
                mem.WriteU16(c.S0 + 86, (ushort)c.V0);
                // +36 is raised by 16. +22 takes the value of +48 when that is non-zero, and 33120
                // otherwise.
                c.V0 = mem.ReadU16(c.S0 + 36);
                c.V1 = mem.ReadU16(c.S0 + 48);
                c.V0 += 16;
                if (c.V1 == 0)
                {
                    mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                }
                else
                {
                    mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 48);
                    mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                    goto L0;
                }

                c.V0 = 33120;
                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            L0:
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V0 += 1;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            else
            {
                // Update phase: a call through the dispatcher to a fixed address, then
                // AnimateEntity_rbo5 with a fixed address in A0 and the entity in A1.
                c.RA = 2149309276;
                Dispatcher.Call(c, m, 2149290172);
                c.A0 = 2149056512;
                c.A0 += 4344;
                c.A1 = c.S0;
                c.RA = 2149309292;
                AnimateEntity_rbo5(c, m);
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 2149309308;
                    DestroyEntity_rbo5(c, m);
                }
            }

            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Sets up the destination entity in A2 from the id in A0 and the source entity in A1,
        /// after first passing the destination to DestroyEntity_rbo5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MakeEntityFromId_rbo5(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            c.SP -= 32;
            mem.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A2;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 28, c.RA);
            c.A0 = c.S1;
            c.RA = 2149309368;
            // The destination goes to DestroyEntity_rbo5 before any field is written, so every
            // write below happens after that call.
            DestroyEntity_rbo5(c, m);
            mem.WriteU16(c.S1 + 38, (ushort)c.S0);
            // The id is masked to 16 bits and scaled by 4 to index a word table at a fixed address
            // plus 828. Example: id 5 reads offset 20, and the word goes to +40.
            c.S0 &= 65535;
            c.S0 <<= 2;
            c.At = 2149056512;
            c.At += c.S0;
            c.V0 = mem.ReadU32(c.At + 828);
            mem.WriteU32(c.S1 + 40, c.V0);
            // Copies the halfwords at +2, +6, +90, +36 and +84 from source to destination.
            c.V0 = mem.ReadU16(c.S2 + 2);
            mem.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 6);
            mem.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 90);
            mem.WriteU16(c.S1 + 90, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 36);
            // The constant is ORed with 0x2000 and stored as the word at +52.
            c.V1 = 3439329280u;
            mem.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 84);
            c.V1 |= 8192u;
            mem.WriteU32(c.S1 + 52, c.V1);
            mem.WriteU16(c.S1 + 84, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S2 + 22);
            // If bit 15 of the source's +22 is set, the destination's +22 comes from the source's
            // +106; otherwise it is copied directly.
            c.V0 = c.V1 & 32768u;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 106);
                mem.WriteU16(c.S1 + 22, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S1 + 22, (ushort)c.V1);
            }

            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// Spawns up to six entities from the object pointer in the shared global word, giving each
        /// one a countdown byte, a shared halfword offset and a shared two-bit value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MakeExplosions_rbo5(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            c.SP -= 48;
            mem.WriteU32(c.SP + 40, c.RA);
            mem.WriteU32(c.SP + 36, c.S5);
            mem.WriteU32(c.SP + 32, c.S4);
            mem.WriteU32(c.SP + 28, c.S3);
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 20, c.S1);
            mem.WriteU32(c.SP + 16, c.S0);
            c.RA = 2149309564;
            // S4 = random & 3 (0..3). S3 = ((random & 15) << 8) - 2048, a value from -2048 to 1792
            // in steps of 256; for example, 3 gives -1280. Both are drawn once and reused for all
            // six.
            Random_rbo5(c, m);
            c.S4 = c.V0 & 3u;
            c.RA = 2149309572;
            Random_rbo5(c, m);
            c.V0 &= 15u;
            c.V0 <<= 8;
            c.S3 = c.V0 - 2048;
            c.S1 = 0;
            c.S2 = 2148007936;
            c.S2 -= 10152;
            c.S5 = 6;
            c.A0 = c.S2;
            // S1 counts 0..5 and interrupts are polled on each pass.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = c.S2 + 6016;
                c.RA = 2149309612;
                // AllocEntity_rbo5 gets A0 = S2 and A1 = S2 + 6016.
                AllocEntity_rbo5(c, m);
                c.S0 = c.V0;
                // A zero result means no entity, so that pass writes nothing but still counts;
                // fewer than six entities may be made.
                if (c.S0 == 0)
                {
                    c.A0 = 2u;
                }
                else
                {
                    c.A0 = 2u;
                    c.A1 = 2147942400;
                    c.A1 = mem.ReadU32(c.A1 - 15432);
                    c.A2 = c.S0;
                    c.RA = 2149309640;
                    // CreateEntityFromEntity_rbo5 gets A0 = 2, A1 = the object pointer from the
                    // global word, and A2 = the new entity.
                    CreateEntityFromEntity_rbo5(c, m);
                    // Byte +133 gets 6 - S1, giving 6, 5, 4, 3, 2, 1 across the passes; +128 and
                    // +132 get the shared S3 and S4.
                    c.V0 = c.S5 - c.S1;
                    mem.WriteU8(c.S0 + 133, (byte)c.V0);
                    mem.WriteU16(c.S0 + 128, (ushort)c.S3);
                    mem.WriteU8(c.S0 + 132, (byte)c.S4);
                }

                c.S1 += 1;
                c.V0 = ((int)c.S1 < 6) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }

                // A0 is reloaded each pass because argument registers are not preserved across
                // calls under the MIPS convention.
                c.A0 = c.S2;
            }

            c.A0 = c.S2;
            c.RA = mem.ReadU32(c.SP + 40);
            c.S5 = mem.ReadU32(c.SP + 36);
            c.S4 = mem.ReadU32(c.SP + 32);
            c.S3 = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 48;
        }
    }
}
