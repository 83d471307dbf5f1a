/*
 * Two routines work on emulated memory through the registers in CpuContext.
 * EntityBigRedFireball_dai takes one object's address in A0 and runs a one-time setup when the
 * halfword at +44 is zero. It then derives a pair of words at +8 and +12 from the halfword at +128
 * and the byte at +133, scales them by 3/4 once the halfword at +80 reaches 13, and calls
 * MoveEntity_dai and AnimateEntity_dai. UnkRecursivePrimFunc1_dai builds a 3x3 grid of midpoints
 * from four 8-byte corners and four byte pairs. For each of four index quads it then either
 * recurses with one less depth or, at depth 1, copies a 52-byte block into a chain of output
 * blocks. Both routines save the S registers and RA they use on their own stack frame and restore
 * them before returning.
 */
using System.Runtime.CompilerServices;
using Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    public static partial class SoTN_dai {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBigRedFireball_dai(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // A 32-byte frame holds the caller's S0, S1 and RA, because S1 holds the object and S0
            // a computed scale across the calls below; all three are reloaded at the end.
            c.SP -= 32;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 16, c.S0);
            // A zero halfword at +44 selects the one-time setup branch; every other call skips
            // straight to the +80 check.
            c.V0 = a.ReadU16(c.S1 + 44);
            if (c.V0 == 0) {
                // A0 is built from a base plus an offset as the argument to InitializeEntity_dai;
                // RA is loaded before each call with the return address the callee sees.
                c.A0 = 2149056512;
                c.A0 += 2384;
                c.RA = 2149377000;
                InitializeEntity_dai(c, m);
                // The byte at +24 is read after InitializeEntity_dai returns and then ORed with
                // 48, and +25 ORed with 12, so any bits already set in them are kept.
                c.V1 = a.ReadU8(c.S1 + 24);
                c.V0 = 2;
                a.WriteU16(c.S1 + 84, (ushort)c.V0);
                c.V0 = 33206;
                a.WriteU16(c.S1 + 22, (ushort)c.V0);
                c.V0 = 112;
                a.WriteU8(c.S1 + 108, (byte)c.V0);
                c.V0 = 192;
                a.WriteU16(c.S1 + 36, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S1 + 25);
                c.V1 |= 48;
                a.WriteU8(c.S1 + 24, (byte)c.V1);
                // The byte at +132 picks how +128 is adjusted: 1 goes to the +133 check below, 2
                // jumps to L0, and any other value goes straight to L1 with +128 unchanged.
                c.V1 = a.ReadU8(c.S1 + 132);
                c.V0 |= 12;
                a.WriteU8(c.S1 + 25, (byte)c.V0);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = 2;
                } else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.A0 = 715784192;
                        goto L0;
                    }
                    c.A0 = 715784192;
                    goto L1;
                }
                // In case 1, a +133 value under 4 leaves everything as is. Otherwise +133 drops by
                // 3, because adding 253 and storing a byte wraps (5 becomes 2), and +128 drops by
                // 2048.
                c.V0 = a.ReadU8(c.S1 + 133);
                c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
                if (c.V0 != 0) {
                    c.A0 = 715784192;
                    goto L1;
                }
                c.A0 = 715784192;
                c.V0 = a.ReadU8(c.S1 + 133);
                c.V1 = a.ReadU16(c.S1 + 128);
                c.V0 += 253;
                c.V1 -= 2048;
                a.WriteU8(c.S1 + 133, (byte)c.V0);
                a.WriteU16(c.S1 + 128, (ushort)c.V1);
                goto L1;
            L0:
                c.V0 = a.ReadU8(c.S1 + 133);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V0 = a.ReadU16(c.S1 + 128);
                c.V1 = c.V1 << 6;
                c.V0 += c.V1;
                a.WriteU16(c.S1 + 128, (ushort)c.V0);
            L1:
                c.V0 = a.ReadU8(c.S1 + 133);
                // A0 already holds the upper half on every path into L1; ORing in 43691 completes
                // the multiplier for the signed multiply-high below.
                c.A0 |= 43691;
                // V1 is the +133 byte times 320, computed as (b*4+b) << 6. The high word of V1
                // times A0, shifted right by 2 and corrected by V1's sign bit, is V1 / 24
                // truncated toward zero. So b = 3 gives 960 / 24 = 40 in S0.
                c.V1 = c.V0 << 2;
                c.V1 += c.V0;
                c.V1 = c.V1 << 6;
                {
                    long t = (long)(int)c.V1 * (int)c.A0;
                    c.LO = (uint)t;
                    c.HI = (uint)(t >> 32);
                }
                c.V0 = a.ReadU16(c.S1 + 128);
                // Masks +128 into 0..4095 and writes it back, with a copy at +30; the
                // sign-extended value then goes to rsin in A0.
                c.V0 &= 4095;
                a.WriteU16(c.S1 + 128, (ushort)c.V0);
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 128);
                c.V1 = (uint)((int)c.V1 >> 31);
                a.WriteU16(c.S1 + 30, (ushort)c.V0);
                c.S0 = c.HI;
                c.S0 = (uint)((int)c.S0 >> 2);
                c.S0 -= c.V1;
                c.RA = 2149377236;
                SoTN_main.rsin(c, m);
                {
                    // S0 times the rsin result in V0 is stored to +8, keeping only the low 32 bits
                    // of the product.
                    long t = (long)(int)c.S0 * (int)c.V0;
                    c.LO = (uint)t;
                    c.HI = (uint)(t >> 32);
                }
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 128);
                c.V0 = c.LO;
                a.WriteU32(c.S1 + 8, c.V0);
                c.RA = 2149377256;
                SoTN_main.rcos(c, m);
                {
                    // +12 gets the negated product of S0 and the rcos result, again using only the
                    // low word.
                    long t = (long)(int)c.S0 * (int)c.V0;
                    c.LO = (uint)t;
                    c.HI = (uint)(t >> 32);
                }
                c.V0 = c.LO;
                c.V0 = 0 - c.V0;
                a.WriteU32(c.S1 + 12, c.V0);
            }
            // Once the halfword at +80 is 13 or more, both words at +8 and +12 are scaled by 3/4
            // on every call, not only once.
            c.V0 = a.ReadU16(c.S1 + 80);
            c.V0 = (uint)(c.V0 < 13 ? 1 : 0);
            if (c.V0 == 0) {
                // Each value is divided by 4 with truncation toward zero and then tripled. When
                // the value is negative, 3 is added first, so -10 gives -2 and not -3. As a result
                // 10 becomes 6 and -10 becomes -6.
                c.V1 = a.ReadU32(c.S1 + 8);
                if ((int)c.V1 < 0) {
                    c.V1 += 3;
                }
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V0 = c.V1 << 1;
                c.A0 = a.ReadU32(c.S1 + 12);
                c.V0 += c.V1;
                if ((int)c.A0 >= 0) {
                    a.WriteU32(c.S1 + 8, c.V0);
                } else {
                    a.WriteU32(c.S1 + 8, c.V0);
                    c.A0 += 3;
                }
                c.V1 = (uint)((int)c.A0 >> 2);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                a.WriteU32(c.S1 + 12, c.V0);
            }
            c.RA = 2149377364;
            // MoveEntity_dai and AnimateEntity_dai receive the object through S1 and A1;
            // AnimateEntity_dai also gets a base-plus-offset address in A0.
            MoveEntity_dai(c, m);
            c.A0 = 2149056512;
            c.A0 += 6348;
            c.A1 = c.S1;
            c.RA = 2149377380;
            AnimateEntity_dai(c, m);
            // A zero V0 from AnimateEntity_dai makes the object the A0 argument of a
            // Dispatcher.Call to a fixed address.
            if (c.V0 == 0) {
                c.A0 = c.S1;
                c.RA = 2149377396;
                Dispatcher.Call(c, m, 2149356448);
            }
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 32;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkRecursivePrimFunc1_dai(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP -= 128;
            c.T0 = c.A0;
            // Stack arguments are read after the frame is made, so +144 to +156 are the caller's
            // +16 to +28 slots: T5 is the source block, T3 the output block and T4 the work area.
            c.T3 = a.ReadU32(c.SP + 152);
            c.T4 = a.ReadU32(c.SP + 156);
            c.T5 = a.ReadU32(c.SP + 144);
            c.T1 = c.A1;
            a.WriteU32(c.SP + 124, c.RA);
            a.WriteU32(c.SP + 120, c.FP);
            a.WriteU32(c.SP + 116, c.S7);
            a.WriteU32(c.SP + 112, c.S6);
            a.WriteU32(c.SP + 108, c.S5);
            a.WriteU32(c.SP + 104, c.S4);
            a.WriteU32(c.SP + 100, c.S3);
            a.WriteU32(c.SP + 96, c.S2);
            a.WriteU32(c.SP + 92, c.S1);
            // A zero output block address returns 0 without building anything.
            if (c.T3 == 0) {
                a.WriteU32(c.SP + 88, c.S0);
                goto L_01D2;
            }
            a.WriteU32(c.SP + 88, c.S0);
            // The work area is laid out from its start T2. It holds a 52-byte copy, then at S5
            // (start+52) a 3x3 grid of 8-byte points, then at S6 (start+124) a 3x3 grid of byte
            // pairs. T4 moves to start+144 for the next depth level.
            c.T2 = c.T4;
            c.T4 += 52;
            c.S5 = c.T4;
            c.T4 += 72;
            // Each corner's 8 bytes are moved with left/right word pairs, so the sources and the
            // grid need no 4-byte alignment. The corners land in grid slots 0, 2, 6 and 8, at
            // offsets 0, 16, 48 and 64.
            c.V0 = a.ReadWordLeft(c.V0, c.T0 + 3);
            c.V0 = a.ReadWordRight(c.V0, c.T0);
            c.V1 = a.ReadWordLeft(c.V1, c.T0 + 7);
            c.V1 = a.ReadWordRight(c.V1, c.T0 + 4);
            a.WriteWordLeft(c.S5 + 3, c.V0);
            a.WriteWordRight(c.S5, c.V0);
            a.WriteWordLeft(c.S5 + 7, c.V1);
            a.WriteWordRight(c.S5 + 4, c.V1);
            c.V0 = a.ReadWordLeft(c.V0, c.T1 + 3);
            c.V0 = a.ReadWordRight(c.V0, c.T1);
            c.V1 = a.ReadWordLeft(c.V1, c.T1 + 7);
            c.V1 = a.ReadWordRight(c.V1, c.T1 + 4);
            a.WriteWordLeft(c.S5 + 19, c.V0);
            a.WriteWordRight(c.S5 + 16, c.V0);
            a.WriteWordLeft(c.S5 + 23, c.V1);
            a.WriteWordRight(c.S5 + 20, c.V1);
            c.V0 = a.ReadWordLeft(c.V0, c.A2 + 3);
            c.V0 = a.ReadWordRight(c.V0, c.A2);
            c.V1 = a.ReadWordLeft(c.V1, c.A2 + 7);
            c.V1 = a.ReadWordRight(c.V1, c.A2 + 4);
            a.WriteWordLeft(c.S5 + 51, c.V0);
            a.WriteWordRight(c.S5 + 48, c.V0);
            a.WriteWordLeft(c.S5 + 55, c.V1);
            a.WriteWordRight(c.S5 + 52, c.V1);
            c.V0 = a.ReadWordLeft(c.V0, c.A3 + 3);
            c.V0 = a.ReadWordRight(c.V0, c.A3);
            c.V1 = a.ReadWordLeft(c.V1, c.A3 + 7);
            c.V1 = a.ReadWordRight(c.V1, c.A3 + 4);
            a.WriteWordLeft(c.S5 + 67, c.V0);
            a.WriteWordRight(c.S5 + 64, c.V0);
            a.WriteWordLeft(c.S5 + 71, c.V1);
            a.WriteWordRight(c.S5 + 68, c.V1);
            c.S6 = c.T4;
            c.T4 += 20;
            c.A3 = c.T2;
            c.A2 = c.T5;
            c.T0 = c.A2 + 48;
            // The remaining slots get rounded averages (a+b+1)>>1 of three signed halfwords each,
            // so for 3 and 6 the value is 5. Slot 1 comes from 0 and 2, slot 7 from 6 and 8, slot
            // 3 from 0 and 6, and slot 5 from 2 and 8. The centre slot 4 comes from 3 and 5, so
            // those must be written first.
            c.V0 = (uint)(short)a.ReadU16(c.S5);
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 16);
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 18);
            c.V0 += c.V1;
            c.V0 += 1;
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 2);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 8, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 4);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 20);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S5 + 10, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 48);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 64);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 12, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 50);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 66);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S5 + 56, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 52);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 68);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 58, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S5);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 48);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S5 + 60, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 2);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 50);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 24, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 4);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 52);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S5 + 26, (ushort)c.V1);
            c.V0 += c.A0;
            c.V0 += 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 28, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 16);
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 64);
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 66);
            c.V0 += c.V1;
            c.V0 += 1;
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 18);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 40, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 20);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 68);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S5 + 42, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 24);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 40);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 44, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 42);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 26);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S5 + 32, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 44);
            c.A0 += c.V0;
            c.A0 += 1;
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 28);
            c.A0 = (uint)((int)c.A0 >> 1);
            a.WriteU16(c.S5 + 34, (ushort)c.A0);
            c.V0 += c.V1;
            c.V0 += 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 36, (ushort)c.V0);
            // The byte pairs at +12, +24, +36 and +48 of the source block become corners 0, 2, 6
            // and 8 of the pair grid at S6, which has a stride of 2.
            c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 12);
            c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 13);
            a.WriteU8(c.S6, (byte)c.V0);
            a.WriteU8(c.S6 + 1, (byte)c.V1);
            c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 24);
            c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 25);
            a.WriteU8(c.S6 + 4, (byte)c.V0);
            a.WriteU8(c.S6 + 5, (byte)c.V1);
            c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 36);
            c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 37);
            a.WriteU8(c.S6 + 12, (byte)c.V0);
            a.WriteU8(c.S6 + 13, (byte)c.V1);
            c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 48);
            c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 49);
            a.WriteU8(c.S6 + 16, (byte)c.V0);
            a.WriteU8(c.S6 + 17, (byte)c.V1);
            // The same midpoint pattern runs per byte, read unsigned here: slots 1, 7, 3 and 5
            // first, then slot 4 at +8/+9 from slots 3 and 5.
            c.V0 = a.ReadU8(c.S6);
            c.V1 = a.ReadU8(c.S6 + 4);
            c.A0 = a.ReadU8(c.S6 + 5);
            c.V0 += c.V1;
            c.V0 += 1;
            c.V1 = a.ReadU8(c.S6 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S6 + 2, (byte)c.V0);
            c.V0 = a.ReadU8(c.S6 + 12);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = a.ReadU8(c.S6 + 16);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU8(c.S6 + 3, (byte)c.V1);
            c.V0 += c.A0;
            c.V0 += 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S6 + 14, (byte)c.V0);
            c.V0 = a.ReadU8(c.S6 + 13);
            c.V1 = a.ReadU8(c.S6 + 17);
            c.A0 = a.ReadU8(c.S6 + 12);
            c.V0 += c.V1;
            c.V0 += 1;
            c.V1 = a.ReadU8(c.S6);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S6 + 15, (byte)c.V0);
            c.V0 = a.ReadU8(c.S6 + 1);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = a.ReadU8(c.S6 + 13);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU8(c.S6 + 6, (byte)c.V1);
            c.V1 = a.ReadU8(c.S6 + 4);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = a.ReadU8(c.S6 + 16);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S6 + 7, (byte)c.V0);
            c.V0 = a.ReadU8(c.S6 + 5);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = a.ReadU8(c.S6 + 17);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU8(c.S6 + 10, (byte)c.V1);
            c.V1 = a.ReadU8(c.S6 + 6);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = a.ReadU8(c.S6 + 10);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S6 + 11, (byte)c.V0);
            c.V0 = a.ReadU8(c.S6 + 7);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = a.ReadU8(c.S6 + 11);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU8(c.S6 + 8, (byte)c.V1);
            c.V0 += c.A0;
            c.V0 += 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S6 + 9, (byte)c.V0);
        // Copies the 52-byte source block to the work area start in three 16-byte rounds until A2
        // reaches T5+48, then copies the last word at L_0115.
        L_0048:
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.A2);
            c.V1 = a.ReadU32(c.A2 + 4);
            c.A0 = a.ReadU32(c.A2 + 8);
            c.A1 = a.ReadU32(c.A2 + 12);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.A3 + 4, c.V1);
            a.WriteU32(c.A3 + 8, c.A0);
            a.WriteU32(c.A3 + 12, c.A1);
            c.A2 += 16;
            if (c.A2 == c.T0) {
                goto L_0115;
            }
            c.A3 += 16;
            goto L_0048;
        L_0115:
            c.A3 += 16;
            c.V0 = a.ReadU32(c.A2);
            a.WriteU32(c.A3, c.V0);
            // S4 walks a table of four signed halfword indices per quad. SP+48 counts quads from
            // 0, and SP+56 holds the stop address for the later 48-byte copy.
            c.S4 = 2149056512;
            c.S4 += 6716;
            a.WriteU32(c.SP + 48, 0);
            c.T6 = c.T2 + 48;
            a.WriteU32(c.SP + 56, c.T6);
        L_0170:
            Interrupts.Poll(c, m);
            c.S0 = (uint)(short)a.ReadU16(c.S4);
            c.S4 += 2;
            c.S1 = (uint)(short)a.ReadU16(c.S4);
            c.S4 += 2;
            c.S2 = (uint)(short)a.ReadU16(c.S4);
            c.S4 += 2;
            c.S3 = (uint)(short)a.ReadU16(c.S4);
            c.S4 += 2;
            // Builds the outgoing stack arguments for RotTransPers4: addresses +8, +20, +32 and
            // +44 in the work copy, plus local words SP+40 and SP+44. T0 to T4 are spilled to
            // SP+64 through SP+80 and reloaded after the call.
            c.V0 = c.T2 + 8;
            a.WriteU32(c.SP + 16, c.V0);
            c.V0 = c.T2 + 20;
            a.WriteU32(c.SP + 20, c.V0);
            c.V0 = c.T2 + 32;
            a.WriteU32(c.SP + 24, c.V0);
            c.V0 = c.T2 + 44;
            a.WriteU32(c.SP + 28, c.V0);
            c.V0 = c.SP + 40;
            a.WriteU32(c.SP + 32, c.V0);
            c.V0 = c.SP + 44;
            a.WriteU32(c.SP + 36, c.V0);
            a.WriteU32(c.SP + 72, c.T2);
            a.WriteU32(c.SP + 76, c.T3);
            a.WriteU32(c.SP + 80, c.T4);
            // Each index times 8 selects a point in the S5 grid. The four addresses go in A0 to A3
            // and are also kept in T1, T0, FP and S7 for a recursive call.
            c.V0 = c.S0 << 3;
            c.T1 = c.S5 + c.V0;
            c.A0 = c.T1;
            c.V0 = c.S1 << 3;
            c.T0 = c.S5 + c.V0;
            c.A1 = c.T0;
            c.V0 = c.S2 << 3;
            c.FP = c.S5 + c.V0;
            c.A2 = c.FP;
            c.V0 = c.S3 << 3;
            c.S7 = c.S5 + c.V0;
            c.A3 = c.S7;
            a.WriteU32(c.SP + 64, c.T0);
            a.WriteU32(c.SP + 68, c.T1);
            c.RA = 2149378544;
            SoTN_main.RotTransPers4(c, m);
            // The same indices times 2 select matching byte pairs in S6, which overwrite the pairs
            // at +12, +24, +36 and +48 of the work copy.
            c.S0 <<= 1;
            c.S0 += c.S6;
            c.S1 <<= 1;
            c.S1 += c.S6;
            c.S2 <<= 1;
            c.S2 += c.S6;
            c.S3 <<= 1;
            c.T2 = a.ReadU32(c.SP + 72);
            c.S3 += c.S6;
            c.V1 = (uint)(sbyte)a.ReadU8(c.S0);
            c.A0 = (uint)(sbyte)a.ReadU8(c.S0 + 1);
            a.WriteU8(c.T2 + 12, (byte)c.V1);
            a.WriteU8(c.T2 + 13, (byte)c.A0);
            c.V1 = (uint)(sbyte)a.ReadU8(c.S1);
            c.A0 = (uint)(sbyte)a.ReadU8(c.S1 + 1);
            a.WriteU8(c.T2 + 24, (byte)c.V1);
            a.WriteU8(c.T2 + 25, (byte)c.A0);
            c.V1 = (uint)(sbyte)a.ReadU8(c.S2);
            c.A0 = (uint)(sbyte)a.ReadU8(c.S2 + 1);
            a.WriteU8(c.T2 + 36, (byte)c.V1);
            a.WriteU8(c.T2 + 37, (byte)c.A0);
            c.V1 = (uint)(sbyte)a.ReadU8(c.S3);
            c.A0 = (uint)(sbyte)a.ReadU8(c.S3 + 1);
            a.WriteU8(c.T2 + 48, (byte)c.V1);
            a.WriteU8(c.T2 + 49, (byte)c.A0);
            // RotTransPers4's V0 is kept in V1. A depth (SP+148) other than 1 recurses, and depth
            // 1 emits a block.
            c.V1 = c.V0;
            c.V0 = 1;
            c.T0 = a.ReadU32(c.SP + 64);
            c.T1 = a.ReadU32(c.SP + 68);
            c.T3 = a.ReadU32(c.SP + 76);
            c.T6 = a.ReadU32(c.SP + 148);
            c.T4 = a.ReadU32(c.SP + 80);
            if (c.T6 != c.V0) {
                c.A0 = c.T1;
                goto L_03EB;
            }
            c.A0 = c.T1;
            // At depth 1, a result of 0 or less skips this quad without using an output block.
            if ((int)c.V1 <= 0) {
                c.A3 = c.T3;
                goto L_03A5;
            }
            c.A3 = c.T3;
            // The output block's first word is saved, the 52-byte work copy is written over the
            // block, and the saved word is put back. That word is then followed as the next output
            // block, and a zero there ends the routine returning 0.
            c.T0 = a.ReadU32(c.T3);
            c.A2 = c.T2;
        L_0370:
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.A2);
            c.V1 = a.ReadU32(c.A2 + 4);
            c.A0 = a.ReadU32(c.A2 + 8);
            c.A1 = a.ReadU32(c.A2 + 12);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.A3 + 4, c.V1);
            a.WriteU32(c.A3 + 8, c.A0);
            a.WriteU32(c.A3 + 12, c.A1);
            c.A2 += 16;
            c.T6 = a.ReadU32(c.SP + 56);
            if (c.A2 == c.T6) {
                goto L_03A4;
            }
            c.A3 += 16;
            goto L_0370;
        L_03A4:
            c.A3 += 16;
            c.V0 = a.ReadU32(c.A2);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.T3, c.T0);
            c.T3 = c.T0;
            if (c.T3 != 0) {
                goto L_03A5;
            }
        L_01D2:
            c.V0 = 0;
            goto L_0408;
        L_03EB:
            c.A1 = c.T0;
            c.A2 = c.FP;
            c.T6 = a.ReadU32(c.SP + 148);
            c.A3 = c.S7;
            a.WriteU32(c.SP + 16, c.T2);
            a.WriteU32(c.SP + 24, c.T3);
            a.WriteU32(c.SP + 28, c.T4);
            a.WriteU32(c.SP + 72, c.T2);
            a.WriteU32(c.SP + 80, c.T4);
            c.V0 = c.T6 - 1;
            a.WriteU32(c.SP + 20, c.V0);
            c.RA = 2149378832;
            Dispatcher.Call(c, m, 2149377420);
            c.T3 = c.V0;
            c.T4 = a.ReadU32(c.SP + 80);
            c.T2 = a.ReadU32(c.SP + 72);
        L_03A5:
            c.T6 = a.ReadU32(c.SP + 48);
            c.T6 += 1;
            c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);
            if (c.V0 != 0) {
                a.WriteU32(c.SP + 48, c.T6);
                goto L_0170;
            }
            a.WriteU32(c.SP + 48, c.T6);
            c.V0 = c.T3;
        L_0408:
            c.RA = a.ReadU32(c.SP + 124);
            c.FP = a.ReadU32(c.SP + 120);
            c.S7 = a.ReadU32(c.SP + 116);
            c.S6 = a.ReadU32(c.SP + 112);
            c.S5 = a.ReadU32(c.SP + 108);
            c.S4 = a.ReadU32(c.SP + 104);
            c.S3 = a.ReadU32(c.SP + 100);
            c.S2 = a.ReadU32(c.SP + 96);
            c.S1 = a.ReadU32(c.SP + 92);
            c.S0 = a.ReadU32(c.SP + 88);
            c.SP += 128;
        }
    }
}
