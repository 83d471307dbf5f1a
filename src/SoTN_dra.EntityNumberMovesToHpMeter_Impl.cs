/*
 * Runs one frame of a floating-number entity whose pointer stays in S2, with a step value at +44
 * that picks a state through a jump table. The first state reserves 20 primitives: 4 digit quads
 * and 16 trail quads. It splits the 16-bit number at +128 into up to four decimal digits and sets
 * up their texture coordinates and the trail's byte triples. Later states grow and shrink the
 * half-sizes at +140 and +142 against a countdown at +144. One state measures the angle and
 * distance from the entity to the point (13, 70), and another slides the entity toward that point
 * while dropping trail quads behind it. Every state that keeps the entity alive ends at L15/L16,
 * which lays out the digit quads and steps the trail quads.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_dra
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityNumberMovesToHpMeter_Impl(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // Reserves a 64-byte frame and saves RA and S0–S4 in it; L17 restores them. S2 holds
            // the entity pointer from here to the end.
            c.SP = c.SP - 64u;
            mem.WriteU32(c.SP + 48u, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 60u, c.RA);
            mem.WriteU32(c.SP + 56u, c.S4);
            mem.WriteU32(c.SP + 52u, c.S3);
            mem.WriteU32(c.SP + 44u, c.S1);
            mem.WriteU32(c.SP + 40u, c.S0);
            // Only steps 0–11 go through the 12-entry table; any larger step skips to drawing.
            c.V1 = mem.ReadU16(c.S2 + 44u);
            c.V0 = (uint)(c.V1 < 12u ? 1 : 0);
            uint target;
            ulong uproduct;
            long sproduct;
            if (c.V0 == 0u)
            {
                // S4 stays at uint.MaxValue on every path except L7. The trail loop's S4 == T2
                // test therefore can't match any index 0..15 unless L7 has run this frame.
                c.S4 = uint.MaxValue;
                goto L15;
            }
            c.S4 = uint.MaxValue;
            // The entry is the u32 at base + 6724 + step*4. For example, step 3 reads base + 6736.
            c.V0 = c.V1 << 2;
            c.At = 2148401152u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 6724u);
            target = c.V0;
            // Each known entry address leads to its own label; which step maps to which label
            // depends on the table's contents.
            if (target == 2148633948u) goto L0;
            if (target == 2148634640u) goto L2;
            if (target == 2148634740u) goto L3;
            if (target == 2148634796u) goto L4;
            if (target == 2148634896u) goto L5;
            if (target == 2148634952u) goto L6;
            if (target == 2148635096u) goto L7;
            if (target == 2148635364u) goto L8;
            if (target == 2148635420u) goto L9;
            if (target == 2148635460u) goto L10;
            if (target == 2148635544u) goto L13;
            // An entry outside the known set is passed to the dispatcher, and this routine returns
            // straight after.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            L0:
            c.A0 = 4u;
            c.S0 = mem.ReadU16(c.S2 + 128u);
            c.A1 = 20u;
            c.RA = 2148633964u;
            AllocPrimitives(c, m);
            c.V1 = uint.MaxValue;
            // The index is stored at +100 even when it is the -1 failure value; on failure the
            // entity is destroyed without any other setup.
            if (c.V0 == c.V1)
            {
                mem.WriteU32(c.S2 + 100u, c.V0);
                goto L14;
            }
            mem.WriteU32(c.S2 + 100u, c.V0);
            // For any 16-bit n, the high word of n times this constant, shifted right by 3, equals
            // n / 10; the digit steps below use that.
            c.A1 = 3435921408u;
            c.A1 = c.A1 | 52429u;
            c.A0 = c.S0 & 65535u;
            uproduct = (ulong)c.A0 * (ulong)c.A1;
            c.LO = (uint)uproduct;
            c.HI = (uint)(uproduct >> 32);
            // Sets +52 and the starting values: +142 = 2, +140 = 0 and the countdown +144 = 8.
            c.V0 = 75563008u;
            mem.WriteU32(c.S2 + 52u, c.V0);
            c.V0 = 2u;
            mem.WriteU16(c.S2 + 142u, (ushort)c.V0);
            c.V0 = 8u;
            mem.WriteU16(c.S2 + 140u, (ushort)0u);
            mem.WriteU16(c.S2 + 144u, (ushort)c.V0);
            // Works out q = n / 10, then q*10 as ((q<<2)+q)<<1, and stores the ones digit n - q*10
            // at +124. For example, n = 305 gives q = 30 and digit 5.
            c.V1 = c.HI;
            c.V1 = c.V1 >> 3;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.A0 = c.A0 - c.V0;
            mem.WriteU8(c.S2 + 124u, (byte)c.A0);
            c.A0 = c.V1 & 65535u;
            c.T2 = 0u;
            // Stops as soon as the quotient is 0, so a one-digit number leaves +132 untouched. At
            // most four digits (+124..+127) are stored.
            if (c.A0 == 0u)
            {
                goto L18;
            }
            uproduct = (ulong)c.A0 * (ulong)c.A1;
            c.LO = (uint)uproduct;
            c.HI = (uint)(uproduct >> 32);
            // Each further digit adds 1 to +132. For 305, the digits 5, 0, 3 go to +124, +125,
            // +126, and +132 rises by 2.
            c.V0 = mem.ReadU16(c.S2 + 132u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 132u, (ushort)c.V0);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 3;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.V0 = c.A0 - c.V0;
            c.A0 = c.V1 & 65535u;
            mem.WriteU8(c.S2 + 125u, (byte)c.V0);
            if (c.A0 == 0u)
            {
                goto L18;
            }
            uproduct = (ulong)c.A0 * (ulong)c.A1;
            c.LO = (uint)uproduct;
            c.HI = (uint)(uproduct >> 32);
            c.V0 = mem.ReadU16(c.S2 + 132u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 132u, (ushort)c.V0);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 3;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.V0 = c.A0 - c.V0;
            c.A0 = c.V1 & 65535u;
            mem.WriteU8(c.S2 + 126u, (byte)c.V0);
            if (c.A0 == 0u)
            {
                goto L18;
            }
            uproduct = (ulong)c.A0 * (ulong)c.A1;
            c.LO = (uint)uproduct;
            c.HI = (uint)(uproduct >> 32);
            c.V0 = mem.ReadU16(c.S2 + 132u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 132u, (ushort)c.V0);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 3;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.V0 = c.A0 - c.V0;
            mem.WriteU8(c.S2 + 127u, (byte)c.V0);
            L18:
            c.A2 = 440u;
            c.A1 = 64u;
            c.V0 = mem.ReadU32(c.S2 + 100u);
            c.A0 = 73u;
            // Computes index*52 as ((3*index)<<2 + index)<<2.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.A3 = c.V1 + c.V0;
            c.V0 = 434u;
            L19:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // +14 is 434 by default and 436 when the number is zero. A +130 of 1 makes it 440 and
            // a +130 of 2 makes it 438; the later checks override the earlier ones.
            mem.WriteU16(c.A3 + 14u, (ushort)c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 128u);
            if (c.V0 == 0u)
            {
                c.V0 = 436u;
                mem.WriteU16(c.A3 + 14u, (ushort)c.V0);
            }
            else
            {
                c.V0 = 436u;
            }
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 130u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = 2u;
                mem.WriteU16(c.A3 + 14u, (ushort)c.A2);
                // Re-reads +130 so the next test compares the field's value and not the constant 1
                // held in V1.
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 130u);
            }
            else
            {
                c.V0 = 2u;
            }
            if (c.V1 == c.V0)
            {
                c.V0 = 438u;
                mem.WriteU16(c.A3 + 14u, (ushort)c.V0);
            }
            // Fixed fields for every digit quad: +26 = 26, +38 = 440, and +50 cleared.
            c.V0 = 26u;
            mem.WriteU16(c.A3 + 26u, (ushort)c.V0);
            c.V0 = c.S2 + c.T2;
            mem.WriteU16(c.A3 + 38u, (ushort)c.A2);
            mem.WriteU16(c.A3 + 50u, (ushort)0u);
            // Reads digit T2. Digit d maps to a glyph left edge of (d-1)*8 + 32, and 0 maps to 72
            // + 32. For example, 7 gives 80..88 and 0 gives 104..112, with rows 64 to 73.
            c.V0 = mem.ReadU8(c.V0 + 124u);
            c.V1 = c.V0 << 3;
            if (c.V0 != 0u)
            {
                c.V0 = c.V1 - 8u;
            }
            else
            {
                c.V0 = c.V1 + 72u;
            }
            c.V1 = c.V0 + 32u;
            c.V0 = c.V0 + 40u;
            mem.WriteU8(c.A3 + 12u, (byte)c.V1);
            mem.WriteU8(c.A3 + 13u, (byte)c.A1);
            mem.WriteU8(c.A3 + 24u, (byte)c.V0);
            mem.WriteU8(c.A3 + 25u, (byte)c.A1);
            mem.WriteU8(c.A3 + 36u, (byte)c.V1);
            mem.WriteU8(c.A3 + 37u, (byte)c.A0);
            mem.WriteU8(c.A3 + 48u, (byte)c.V0);
            mem.WriteU8(c.A3 + 49u, (byte)c.A0);
            // Slots above the digit count get +50 = 8. For 305 (+132 = 2), only slot 3 gets it,
            // because T2 is compared before it is incremented.
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132u);
            c.V0 = (uint)((int)c.V0 < (int)c.T2 ? 1 : 0);
            c.T2 = c.T2 + 1u;
            if (c.V0 != 0u)
            {
                c.V0 = 8u;
                mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
            }
            // The next primitive is found through the u32 link at the start of the current one.
            c.A3 = mem.ReadU32(c.A3);
            c.V0 = (uint)((int)c.T2 < 4 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 434u;
                goto L19;
            }
            // Prepares the 16 trail quads. +7 = 1 is written on each one before it is filled.
            c.V0 = 434u;
            c.T2 = 0u;
            c.A0 = 255u;
            c.V1 = 64u;
            c.A1 = 1u;
            c.T0 = 2u;
            c.A2 = 440u;
            mem.WriteU8(c.A3 + 7u, (byte)c.A1);
            L20:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // The byte triple at +4..+6 defaults to 255,64,64. It becomes 64,64,255 for a zero
            // number, 64,255,64 for +130 == 1, and 255,64,255 for +130 == 2.
            mem.WriteU8(c.A3 + 4u, (byte)c.A0);
            mem.WriteU8(c.A3 + 5u, (byte)c.V1);
            mem.WriteU8(c.A3 + 6u, (byte)c.V1);
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 128u);
            if (c.V0 == 0u)
            {
                mem.WriteU8(c.A3 + 4u, (byte)c.V1);
                mem.WriteU8(c.A3 + 5u, (byte)c.V1);
                mem.WriteU8(c.A3 + 6u, (byte)c.A0);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 130u);
            if (c.V0 == c.A1)
            {
                mem.WriteU8(c.A3 + 4u, (byte)c.V1);
                mem.WriteU8(c.A3 + 5u, (byte)c.A0);
                mem.WriteU8(c.A3 + 6u, (byte)c.V1);
                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 130u);
            }
            // Incrementing T2 here leaves V0 alone, so the next test still compares the +130 value
            // (or 0) with 2.
            c.T2 = c.T2 + 1u;
            if (c.V0 == c.T0)
            {
                mem.WriteU8(c.A3 + 4u, (byte)c.A0);
                mem.WriteU8(c.A3 + 5u, (byte)c.V1);
                mem.WriteU8(c.A3 + 6u, (byte)c.A0);
            }
            c.V0 = 10u;
            mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
            // After the 16th trail quad, the step advances through L11. The last link is followed,
            // but +7 is not written there.
            c.V0 = (uint)((int)c.T2 < 16 ? 1 : 0);
            mem.WriteU16(c.A3 + 38u, (ushort)c.A2);
            mem.WriteU8(c.A3 + 13u, (byte)c.A1);
            mem.WriteU8(c.A3 + 12u, (byte)c.A1);
            c.A3 = mem.ReadU32(c.A3);
            if (c.V0 == 0u)
            {
                goto L11;
            }
            mem.WriteU8(c.A3 + 7u, (byte)c.A1);
            goto L20;
            L2:
            c.V1 = mem.ReadU16(c.S2 + 142u);
            c.V0 = mem.ReadU16(c.S2 + 140u);
            c.V1 = c.V1 + 1u;
            mem.WriteU16(c.S2 + 142u, (ushort)c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 130u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 140u, (ushort)c.V0);
            c.V0 = 2u;
            if (c.V1 != c.V0)
            {
                c.V0 = mem.ReadU16(c.S2 + 6u);
                c.V0 = c.V0 - 1u;
                mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S2 + 144u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S2 + 144u, (ushort)c.V0);
            // Only the low 16 bits are tested. A countdown that enters at 0 wraps to 65535 and
            // keeps running.
            c.V0 = c.V0 << 16;
            // L16 expects V1 = 11, so every path into it sets that first.
            c.V1 = 11u;
            if (c.V0 != 0u)
            {
                goto L16;
            }
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V1 = 8u;
            mem.WriteU16(c.S2 + 144u, (ushort)c.V1);
            goto L12;
            L3:
            c.V0 = mem.ReadU16(c.S2 + 140u);
            c.V1 = mem.ReadU16(c.S2 + 142u);
            c.V0 = c.V0 - 1u;
            c.V1 = c.V1 - 1u;
            mem.WriteU16(c.S2 + 140u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 142u, (ushort)c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 140u);
            c.V0 = 4u;
            if (c.V1 != c.V0)
            {
                c.V1 = 11u;
                goto L16;
            }
            c.V1 = 11u;
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V1 = 4u;
            mem.WriteU16(c.S2 + 144u, (ushort)c.V1);
            goto L12;
            L4:
            c.V1 = mem.ReadU16(c.S2 + 142u);
            c.V0 = mem.ReadU16(c.S2 + 140u);
            c.V1 = c.V1 + 1u;
            mem.WriteU16(c.S2 + 142u, (ushort)c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 130u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 140u, (ushort)c.V0);
            c.V0 = 2u;
            if (c.V1 != c.V0)
            {
                c.V0 = mem.ReadU16(c.S2 + 6u);
                c.V0 = c.V0 - 1u;
                mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S2 + 144u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S2 + 144u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = 11u;
            if (c.V0 != 0u)
            {
                goto L16;
            }
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V1 = 3u;
            mem.WriteU16(c.S2 + 144u, (ushort)c.V1);
            goto L12;
            L5:
            c.V0 = mem.ReadU16(c.S2 + 140u);
            c.V1 = mem.ReadU16(c.S2 + 142u);
            c.V0 = c.V0 - 1u;
            c.V1 = c.V1 - 1u;
            mem.WriteU16(c.S2 + 140u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 142u, (ushort)c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 140u);
            c.V0 = 4u;
            if (c.V1 != c.V0)
            {
                c.V1 = 11u;
                goto L16;
            }
            c.V1 = 11u;
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V1 = 24u;
            mem.WriteU16(c.S2 + 144u, (ushort)c.V1);
            goto L12;
            L6:
            c.V0 = mem.ReadU16(c.S2 + 144u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S2 + 144u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = 11u;
            if (c.V0 != 0u)
            {
                goto L16;
            }
            c.S1 = mem.ReadU16(c.S2 + 6u);
            c.S0 = mem.ReadU16(c.S2 + 2u);
            // Truncates y-70 and x-13 to signed 16 bits. ratan2 gets (70-y, x-13), so upward on
            // screen counts as positive.
            c.S1 = c.S1 - 70u;
            c.S1 = c.S1 << 16;
            c.S1 = (uint)((int)c.S1 >> 16);
            c.A0 = 0u - c.S1;
            c.S0 = c.S0 - 13u;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A1 = c.S0;
            c.RA = 2148635024u;
            SoTN_main.ratan2(c, m);
            // The sum of the squared offsets goes to SquareRoot0. V0 still holds ratan2's angle,
            // masked to 12 bits into +148, and the root goes to +150.
            sproduct = (long)(int)c.S0 * (long)(int)c.S0;
            c.LO = (uint)sproduct;
            c.HI = (uint)(sproduct >> 32);
            c.V1 = c.LO;
            sproduct = (long)(int)c.S1 * (long)(int)c.S1;
            c.LO = (uint)sproduct;
            c.HI = (uint)(sproduct >> 32);
            c.V0 = c.V0 & 4095u;
            mem.WriteU16(c.S2 + 148u, (ushort)c.V0);
            c.A0 = c.LO;
            c.A0 = c.V1 + c.A0;
            c.RA = 2148635064u;
            SoTN_main.SquareRoot0(c, m);
            c.V1 = mem.ReadU16(c.S2 + 44u);
            mem.WriteU16(c.S2 + 150u, (ushort)c.V0);
            // Starts the approach: countdown 16, a phase of 0 at +152, and the next step.
            c.V0 = 16u;
            mem.WriteU16(c.S2 + 144u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 152u, (ushort)0u);
            c.V1 = c.V1 + 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V1);
            goto L15;
            L7:
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 140u);
            c.S3 = 2u;
            c.V1 = c.V0;
            if (c.V0 != c.S3)
            {
                c.V0 = mem.ReadU16(c.S2 + 142u);
                c.V1 = c.V1 - 1u;
                mem.WriteU16(c.S2 + 140u, (ushort)c.V1);
                c.V0 = c.V0 - 1u;
                mem.WriteU16(c.S2 + 142u, (ushort)c.V0);
            }
            // S4 takes the decremented countdown, and the radius is distance*S4/16. Adding 15
            // first rounds a negative product toward zero, so -17 gives -1 instead of -2.
            c.V0 = mem.ReadU16(c.S2 + 144u);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 150u);
            c.V0 = c.V0 - 1u;
            c.V1 = c.V0 << 16;
            c.S4 = (uint)((int)c.V1 >> 16);
            sproduct = (long)(int)c.A0 * (long)(int)c.S4;
            c.LO = (uint)sproduct;
            c.HI = (uint)(sproduct >> 32);
            c.S0 = mem.ReadU16(c.S2 + 148u);
            c.S1 = c.LO;
            mem.WriteU16(c.S2 + 144u, (ushort)c.V0);
            if ((int)c.S1 < 0)
            {
                c.S1 = c.S1 + 15u;
            }
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.S1 = (uint)((int)c.S1 >> 4);
            c.RA = 2148635196u;
            // x = 13 + ((cos>>4)*radius >> 8). For example, a cosine of 4096 with radius 80 gives
            // 256*80>>8 = 80, so x = 93. y is the same with sine, subtracted from 70.
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.S1 = c.S1 << 16;
            c.S1 = (uint)((int)c.S1 >> 16);
            sproduct = (long)(int)c.V0 * (long)(int)c.S1;
            c.LO = (uint)sproduct;
            c.HI = (uint)(sproduct >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.V0 + 13u;
            mem.WriteU16(c.S2 + 2u, (ushort)c.V0);
            c.RA = 2148635236u;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            sproduct = (long)(int)c.V0 * (long)(int)c.S1;
            c.LO = (uint)sproduct;
            c.HI = (uint)(sproduct >> 32);
            // The phase at +152 advances by 256 each frame. Its cosine>>9 is added to x and its
            // sine>>9 subtracted from y, which adds a small circular drift to the straight
            // approach.
            c.V0 = mem.ReadU16(c.S2 + 152u);
            c.V0 = c.V0 + 256u;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16(c.S2 + 152u, (ushort)c.V0);
            c.V0 = 70u;
            c.V1 = c.LO;
            c.V1 = (uint)((int)c.V1 >> 8);
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
            c.RA = 2148635292u;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 9);
            c.V1 = mem.ReadU16(c.S2 + 2u);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 152u);
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.S2 + 2u, (ushort)c.V1);
            c.RA = 2148635316u;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 9);
            c.V1 = mem.ReadU16(c.S2 + 6u);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 144u);
            c.V1 = c.V1 - c.V0;
            mem.WriteU16(c.S2 + 6u, (ushort)c.V1);
            // While the countdown runs, the entity is drawn. At zero, a +130 of 2 destroys it; any
            // other value advances the step.
            if (c.A0 != 0u)
            {
                goto L15;
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 130u);
            if (c.V0 != c.S3)
            {
                goto L11;
            }
            goto L14;
            L8:
            c.V0 = mem.ReadU16(c.S2 + 140u);
            c.V1 = mem.ReadU16(c.S2 + 142u);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 + 1u;
            mem.WriteU16(c.S2 + 140u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 142u, (ushort)c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 140u);
            c.V0 = 7u;
            if (c.V1 != c.V0)
            {
                c.V1 = 11u;
                goto L16;
            }
            c.V1 = 11u;
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V1 = 24u;
            mem.WriteU16(c.S2 + 144u, (ushort)c.V1);
            goto L12;
            L9:
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 140u);
            c.V0 = 4u;
            c.A0 = c.V1;
            if (c.V1 == c.V0)
            {
                goto L11;
            }
            c.V0 = mem.ReadU16(c.S2 + 142u);
            c.V1 = c.A0 - 1u;
            mem.WriteU16(c.S2 + 140u, (ushort)c.V1);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S2 + 142u, (ushort)c.V0);
            goto L15;
            L10:
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 140u);
            c.V0 = 4u;
            c.A0 = c.V1;
            if (c.V1 != c.V0)
            {
                c.V0 = mem.ReadU16(c.S2 + 142u);
                c.V1 = c.A0 - 1u;
                mem.WriteU16(c.S2 + 140u, (ushort)c.V1);
                c.V0 = c.V0 - 1u;
                mem.WriteU16(c.S2 + 142u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S2 + 144u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S2 + 144u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = 11u;
            if (c.V0 != 0u)
            {
                goto L16;
            }
            L11:
            c.V0 = mem.ReadU16(c.S2 + 44u);
            L12:
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L15;
            L13:
            c.V0 = mem.ReadU16(c.S2 + 146u);
            c.V1 = mem.ReadU16(c.S2 + 144u);
            c.V0 = c.V0 + 2u;
            mem.WriteU16(c.S2 + 146u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 2u);
            c.V1 = c.V1 - 1u;
            mem.WriteU16(c.S2 + 144u, (ushort)c.V1);
            // +142 drops when bit 1 of the new countdown is clear. Countdowns 7,6,5,4 shrink it on
            // 5 and 4, which is two frames in every four.
            c.V1 = c.V1 & 2u;
            c.V0 = c.V0 - 2u;
            mem.WriteU16(c.S2 + 2u, (ushort)c.V0);
            if (c.V1 == 0u)
            {
                c.V0 = mem.ReadU16(c.S2 + 142u);
                c.V0 = c.V0 - 1u;
                mem.WriteU16(c.S2 + 142u, (ushort)c.V0);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 142u);
            c.V1 = 11u;
            if (c.V0 != 0u)
            {
                goto L16;
            }
            L14:
            c.A0 = c.S2;
            c.RA = 2148635628u;
            DestroyEntity_dra(c, m);
            goto L17;
            L15:
            c.V1 = 11u;
            L16:
            c.T3 = mem.ReadU16(c.S2 + 140u);
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.A1 = mem.ReadU16(c.S2 + 142u);
            c.T2 = 0u;
            // For any step but 11, +146 is copied from x so that the top and bottom edges line up.
            // In step 11, +146 keeps its own value and the quads lean.
            if (c.V0 != c.V1)
            {
                c.V0 = mem.ReadU16(c.S2 + 2u);
                mem.WriteU16(c.S2 + 146u, (ushort)c.V0);
            }
            // T6 = 2*half-width, sign-extended, and LO = half-width * +132 sets how far right the
            // ones digit sits.
            c.V0 = c.T3 << 16;
            c.T6 = (uint)((int)c.V0 >> 15);
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28652u;
            c.V0 = mem.ReadU16(c.S2 + 132u);
            c.V1 = mem.ReadU32(c.S2 + 100u);
            sproduct = (long)(int)c.T3 * (long)(int)c.V0;
            c.LO = (uint)sproduct;
            c.HI = (uint)(sproduct >> 32);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A3 = c.V0 + c.A0;
            c.V1 = mem.ReadU16(c.S2 + 6u);
            c.V0 = mem.ReadU16(c.S2 + 2u);
            // The quads are centred 16 above y. T5 is the top edge and T4 the bottom edge,
            // half-height away on each side.
            c.V1 = c.V1 - 16u;
            c.T5 = c.V1 - c.A1;
            c.T4 = c.V1 + c.A1;
            c.V1 = mem.ReadU16(c.S2 + 146u);
            c.A0 = c.LO;
            // T1 is the ones digit's centre on the top edge, taken from x; T0 is its centre on the
            // bottom edge, taken from +146.
            c.T1 = c.V0 + c.A0;
            c.T0 = c.V1 + c.A0;
            c.V1 = c.T1 - c.T3;
            L21:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Each digit quad is half-width wide on each side of its centres, and the next digit
            // sits 2w-3 further left. With w = 4 and 2 extra digits, the ones digit spans
            // x+4..x+12 and the next one x-1..x+7.
            c.A1 = c.T1 + c.T3;
            c.V0 = c.T1 + 3u;
            c.T1 = c.V0 - c.T6;
            c.A0 = c.T0 - c.T3;
            c.A2 = c.T0 + c.T3;
            c.V0 = c.T0 + 3u;
            c.T0 = c.V0 - c.T6;
            c.T2 = c.T2 + 1u;
            c.V0 = (uint)((int)c.T2 < 4 ? 1 : 0);
            mem.WriteU16(c.A3 + 8u, (ushort)c.V1);
            mem.WriteU16(c.A3 + 10u, (ushort)c.T5);
            mem.WriteU16(c.A3 + 20u, (ushort)c.A1);
            mem.WriteU16(c.A3 + 22u, (ushort)c.T5);
            mem.WriteU16(c.A3 + 32u, (ushort)c.A0);
            mem.WriteU16(c.A3 + 34u, (ushort)c.T4);
            mem.WriteU16(c.A3 + 44u, (ushort)c.A2);
            mem.WriteU16(c.A3 + 46u, (ushort)c.T4);
            c.A3 = mem.ReadU32(c.A3);
            if (c.V0 != 0u)
            {
                c.V1 = c.T1 - c.T3;
                goto L21;
            }
            c.V1 = c.T1 - c.T3;
            // A3 now points at the first trail quad, and the do-loop visits all 16 trail quads.
            c.T2 = 0u;
            c.A1 = 8u;
            c.A0 = 12u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // An active trail quad counts +17 down from 12 and gets +50 = 8 when the count
                // hits 0. It moves down 1 (+10) every frame.
                c.V0 = mem.ReadU8(c.A3 + 16u);
                if (c.V0 != 0u)
                {
                    c.V0 = mem.ReadU8(c.A3 + 17u);
                    c.V0 = c.V0 - 1u;
                    mem.WriteU8(c.A3 + 17u, (byte)c.V0);
                    c.V0 = c.V0 & 255u;
                    if (c.V0 == 0u)
                    {
                        mem.WriteU16(c.A3 + 50u, (ushort)c.A1);
                    }
                    c.V0 = mem.ReadU16(c.A3 + 10u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.A3 + 10u, (ushort)c.V0);
                }
                else if (c.S4 == c.T2)
                {
                    // An inactive quad whose index equals this frame's L7 countdown is activated.
                    // Bit 8 of +50 is cleared, it is placed at the entity's x and y with a count
                    // of 12, and +16 is raised so it is never activated again.
                    c.V0 = mem.ReadU16(c.A3 + 50u);
                    c.V0 = c.V0 & 65527u;
                    mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 2u);
                    mem.WriteU16(c.A3 + 8u, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.A3 + 16u);
                    c.V1 = mem.ReadU16(c.S2 + 6u);
                    mem.WriteU8(c.A3 + 17u, (byte)c.A0);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU8(c.A3 + 16u, (byte)c.V0);
                    mem.WriteU16(c.A3 + 10u, (ushort)c.V1);
                }
                c.A3 = mem.ReadU32(c.A3);
                c.T2 = c.T2 + 1u;
                c.V0 = (uint)((int)c.T2 < 16 ? 1 : 0);
            }
            while (c.V0 != 0u);
            L17:
            c.RA = mem.ReadU32(c.SP + 60u);
            c.S4 = mem.ReadU32(c.SP + 56u);
            c.S3 = mem.ReadU32(c.SP + 52u);
            c.S2 = mem.ReadU32(c.SP + 48u);
            c.S1 = mem.ReadU32(c.SP + 44u);
            c.S0 = mem.ReadU32(c.SP + 40u);
            c.SP = c.SP + 64u;
        }
    }
}
