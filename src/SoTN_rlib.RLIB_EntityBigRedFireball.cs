/*
 * Two routines work on an emulated register file (CpuContext) and PSMemory, passing arguments,
 * results and saved registers through A0–A3, V0 and a stack at SP. RLIB_EntityBigRedFireball
 * updates one entity. While the halfword at +44 is zero, it initialises the entity and derives two
 * 32-bit values from an angle at +128 and bytes at +132/+133. Once the field at +80 reaches 13, it
 * scales those values down. It always ends by animating the entity and destroying it when
 * animation returns zero. RLIB_UnkRecursivePrimFunc1 splits a quad of four 8-byte vertices into
 * four sub-quads by midpoint averaging and recurses a given number of levels. At the last level it
 * copies a 52-byte working record into successive nodes of a caller-supplied linked chain and
 * returns the next unused node, or 0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rlib {
    /// <summary>
    /// Entity fields used here: +44 gates setup, +128 holds the angle, +132/+133 are the mode and
    /// speed bytes, +8/+12 are the two 32-bit values derived from them, and +80 is the halfword
    /// that triggers scaling.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_EntityBigRedFireball(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // A 32-byte frame holds the caller's S0, S1 and RA. S1 then keeps the entity pointer from
        // A0 across every call below, because the callees are given other values in A0.
        c.SP -= 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        // Halfword +44 selects the path: zero runs the setup block below, and any other value goes
        // straight to the scaling and animation steps.
        c.V0 = mem.ReadU16(c.S1 + 44);
        if (c.V0 == 0)
        {
            // A0 becomes a constant base plus the sign-extended offset 0x05EC; it is the only
            // argument register set before RLIB_InitializeEntity.
            c.A0 = 2149056512;
            c.A0 += (uint)(unchecked((short)0x05EC));
            c.RA = 0x801AAFC0;
            RLIB_InitializeEntity(c, m);
            // The flag bytes at +24 and +25 are read, ORed with 48 and 12 and written back, so
            // their existing bits are kept. The stores at +84, +22, +108 and +36 are plain
            // overwrites with constants.
            c.V1 = mem.ReadU8(c.S1 + 24);
            c.V0 = 2;
            mem.WriteU16(c.S1 + 84, (ushort)c.V0);
            c.V0 = 33206;
            mem.WriteU16(c.S1 + 22, (ushort)c.V0);
            c.V0 = 112;
            mem.WriteU8(c.S1 + 108, (byte)c.V0);
            c.V0 = 192;
            mem.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 25);
            c.V1 |= 48;
            mem.WriteU8(c.S1 + 24, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S1 + 132);
            c.V0 |= 12;
            mem.WriteU8(c.S1 + 25, (byte)c.V0);
            c.V0 = 1;
            // Byte +132 selects how the angle at +128 is adjusted: the values 1 and 2 each have a
            // case, and any other value leaves it untouched. Both arms load the upper half of a
            // multiplier into A0, and the OR further down supplies the lower half.
            if (c.V1 == c.V0)
            {
                c.V0 = 2;
                c.V0 = mem.ReadU8(c.S1 + 133);
                // Case 1: when byte +133 is 4 or more, it drops by 3 and the halfword at +128
                // drops by 2048. Adding 253 wraps modulo 256, so 5 becomes 2. Below 4, nothing
                // changes.
                c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                c.A0 = 715784192;
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU8(c.S1 + 133);
                    c.V1 = mem.ReadU16(c.S1 + 128);
                    c.V0 += 253;
                    c.V1 -= 2048;
                    mem.WriteU8(c.S1 + 133, (byte)c.V0);
                    mem.WriteU16(c.S1 + 128, (ushort)c.V1);
                }
            }
            else
            {
                c.V0 = 2;
                c.A0 = 715784192;
                if (c.V1 == c.V0)
                {
                    // Case 2: the angle at +128 grows by byte +133 times 192, built as
                    // ((n<<1)+n)<<6; for n = 2 that adds 384.
                    c.V0 = mem.ReadU8(c.S1 + 133);
                    c.V1 = c.V0 << 1;
                    c.V1 += c.V0;
                    c.V0 = mem.ReadU16(c.S1 + 128);
                    c.V1 <<= 6;
                    c.V0 += c.V1;
                    mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                }
            }
            // The multiplier is byte +133 times 320, built as ((n<<2)+n)<<6, then divided by 24:
            // it is multiplied by 0x2AAAAAAB, the high word is shifted right arithmetically by 2,
            // and the sign bit is subtracted. For n = 3, 960 gives HI = 160 and S0 = 40. Byte +133
            // is read after the case-1 change, so lowering it also lowers this value.
            c.V0 = mem.ReadU8(c.S1 + 133);
            c.A0 |= 43691;
            c.V1 = c.V0 << 2;
            c.V1 += c.V0;
            c.V1 <<= 6;
            long _mult0 = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)_mult0;
            c.HI = (uint)(_mult0 >> 32);
            // The angle is masked to 12 bits (0..4095) and written back to +128 and also to +30.
            // Because the masked value is never negative, the sign extension that follows leaves
            // it unchanged.
            c.V0 = mem.ReadU16(c.S1 + 128);
            c.V0 &= (uint)4095;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.A0 = (uint)mem.ReadU16(c.S1 + 128);
            c.A0 = (uint)(short)c.A0;
            c.V1 = (uint)((int)c.V1 >> 31);
            mem.WriteU16(c.S1 + 30, (ushort)c.V0);
            c.S0 = c.HI;
            c.S0 = (uint)((int)c.S0 >> 2);
            c.S0 -= c.V1;
            c.RA = 0x801AB0AC;
            // rsin and rcos each take the angle in A0 and return in V0, and S0 survives both
            // calls. The low words of S0*rsin and -(S0*rcos) become the values at +8 and +12. RA
            // is loaded with the return point before each call throughout.
            SoTN_main.rsin(c, m);
            _mult0 = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)_mult0;
            c.HI = (uint)(_mult0 >> 32);
            c.A0 = (uint)mem.ReadU16(c.S1 + 128);
            c.A0 = (uint)(short)c.A0;
            c.V0 = c.LO;
            mem.WriteU32(c.S1 + 8, c.V0);
            c.RA = 0x801AB0C0;
            SoTN_main.rcos(c, m);
            _mult0 = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)_mult0;
            c.HI = (uint)(_mult0 >> 32);
            c.V0 = c.LO;
            c.V0 = 0 - c.V0;
            mem.WriteU32(c.S1 + 12, c.V0);
        }
        // Once the halfword at +80 is 13 or more, compared unsigned, both 32-bit values at +8 and
        // +12 are scaled to three quarters on every run. Each is divided by 4 with truncation
        // toward zero, with 3 added to negatives before the arithmetic shift, then tripled: 10
        // becomes 6 and -10 becomes -6.
        c.V0 = mem.ReadU16(c.S1 + 80);
        c.V0 = (uint)(c.V0 < (ushort)(sbyte)13 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V1 = mem.ReadU32(c.S1 + 8);
            if ((int)c.V1 < 0) {
                c.V1 += 3;
            }
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V0 = c.V1 << 1;
            c.A0 = mem.ReadU32(c.S1 + 12);
            c.V0 += c.V1;
            // The store to +8 appears in both arms so that only a negative +12 value receives the
            // +3 bias.
            if ((int)c.A0 >= 0) {
                mem.WriteU32(c.S1 + 8, c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 8, c.V0);
                c.A0 += 3;
            }
            c.V1 = (uint)((int)c.A0 >> 2);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            mem.WriteU32(c.S1 + 12, c.V0);
        }
        c.RA = 0x801AB12C;
        func_801A632C(c, m);
        // RLIB_AnimateEntity gets a constant in A0 and the entity in A1. A zero V0 result hands
        // the entity to DestroyEntity_rlib, and any other result leaves it in place.
        c.A0 = 2149056512;
        c.A0 += 5264;
        c.A1 = c.S1;
        c.RA = 0x801AB13C;
        RLIB_AnimateEntity(c, m);
        if (c.V0 == 0)
        {
            c.A0 = c.S1;
            c.RA = 0x801AB14C;
            DestroyEntity_rlib(c, m);
        }
        // Restores RA, S1 and S0 from the frame and releases it, so the caller's registers come
        // back unchanged.
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
        return;
    }

    /// <summary>
    /// A0–A3 point to four 8-byte vertices. After the 128-byte frame is reserved, SP+144, +148,
    /// +152 and +156 are the caller's fifth to eighth stack arguments: a 52-byte source record, a
    /// level count, the current chain node and a scratch area.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_UnkRecursivePrimFunc1(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 128;
        c.T0 = c.A0;
        c.T3 = mem.ReadU32(c.SP + 152);
        c.T4 = mem.ReadU32(c.SP + 156);
        c.T5 = mem.ReadU32(c.SP + 144);
        c.T1 = c.A1;
        mem.WriteU32(c.SP + 124, c.RA);
        mem.WriteU32(c.SP + 120, c.FP);
        mem.WriteU32(c.SP + 116, c.S7);
        mem.WriteU32(c.SP + 112, c.S6);
        mem.WriteU32(c.SP + 108, c.S5);
        mem.WriteU32(c.SP + 104, c.S4);
        mem.WriteU32(c.SP + 100, c.S3);
        mem.WriteU32(c.SP + 96, c.S2);
        mem.WriteU32(c.SP + 92, c.S1);
        // A zero chain node returns 0 at once without reading the vertices, so recursive calls
        // made after the chain runs out do nothing.
        if (c.T3 == 0)
        {
            mem.WriteU32(c.SP + 88, c.S0);
            c.V0 = 0;
        }
        else
        {
            mem.WriteU32(c.SP + 88, c.S0);
            // Per-level scratch layout: T2 holds a 52-byte working copy of the record, S5 = T2+52
            // is a 3x3 grid of 8-byte vertices (72 bytes), S6 = T2+124 is a 3x3 grid of byte
            // pairs, and T4 = T2+144 is passed to the next level. Each level of recursion
            // therefore needs 144 bytes.
            c.T2 = c.T4;
            c.T4 += 52;
            c.S5 = c.T4;
            c.T4 += 72;
            // Eight bytes from each of A0, A1, A2 and A3 go into grid slots 0, 2, 6 and 8 (offsets
            // 0, 16, 48, 64), the corners of the 3x3 grid.
            c.V0 = mem.ReadWordLeft(c.V0, (uint)(c.T0 + 3));
            c.V0 = mem.ReadWordRight(c.V0, c.T0 + 0);
            c.V1 = mem.ReadWordLeft(c.V1, (uint)(c.T0 + 7));
            c.V1 = mem.ReadWordRight(c.V1, c.T0 + 4);
            mem.WriteWordLeft(c.S5 + 3, c.V0);
            mem.WriteWordRight(c.S5 + 0, c.V0);
            mem.WriteWordLeft(c.S5 + 7, c.V1);
            mem.WriteWordRight(c.S5 + 4, c.V1);
            c.V0 = mem.ReadWordLeft(c.V0, (uint)(c.T1 + 3));
            c.V0 = mem.ReadWordRight(c.V0, c.T1 + 0);
            c.V1 = mem.ReadWordLeft(c.V1, (uint)(c.T1 + 7));
            c.V1 = mem.ReadWordRight(c.V1, c.T1 + 4);
            mem.WriteWordLeft(c.S5 + 19, c.V0);
            mem.WriteWordRight(c.S5 + 16, c.V0);
            mem.WriteWordLeft(c.S5 + 23, c.V1);
            mem.WriteWordRight(c.S5 + 20, c.V1);
            c.V0 = mem.ReadWordLeft(c.V0, (uint)(c.A2 + 3));
            c.V0 = mem.ReadWordRight(c.V0, c.A2 + 0);
            c.V1 = mem.ReadWordLeft(c.V1, (uint)(c.A2 + 7));
            c.V1 = mem.ReadWordRight(c.V1, c.A2 + 4);
            mem.WriteWordLeft(c.S5 + 51, c.V0);
            mem.WriteWordRight(c.S5 + 48, c.V0);
            mem.WriteWordLeft(c.S5 + 55, c.V1);
            mem.WriteWordRight(c.S5 + 52, c.V1);
            c.V0 = mem.ReadWordLeft(c.V0, (uint)(c.A3 + 3));
            c.V0 = mem.ReadWordRight(c.V0, c.A3 + 0);
            c.V1 = mem.ReadWordLeft(c.V1, (uint)(c.A3 + 7));
            c.V1 = mem.ReadWordRight(c.V1, c.A3 + 4);
            mem.WriteWordLeft(c.S5 + 67, c.V0);
            mem.WriteWordRight(c.S5 + 64, c.V0);
            mem.WriteWordLeft(c.S5 + 71, c.V1);
            mem.WriteWordRight(c.S5 + 68, c.V1);
            c.S6 = c.T4;
            c.T4 += 20;
            c.A3 = c.T2;
            c.A2 = c.T5;
            c.T0 = (uint)((int)c.A2 + 48);
            // Edge midpoints fill slot 1 from slots 0 and 2, slot 7 from 6 and 8, slot 3 from 0
            // and 6, and slot 5 from 2 and 8; the centre slot 4 then averages 3 and 5. Each signed
            // 16-bit component at offsets 0, 2 and 4 is (a + b + 1) >> 1 with an arithmetic shift,
            // so 3 and 6 give 5, and -3 and -6 give -4. Offset 6 of a midpoint slot is never
            // written.
            c.V0 = (uint)(short)mem.ReadU16(c.S5 + 0);
            c.V1 = (uint)(short)mem.ReadU16(c.S5 + 16);
            c.A0 = (uint)(short)mem.ReadU16(c.S5 + 18);
            c.V0 += c.V1;
            c.V0 += 1;
            c.V1 = (uint)(short)mem.ReadU16(c.S5 + 2);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S5 + 8, (ushort)c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S5 + 4);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = (uint)(short)mem.ReadU16(c.S5 + 20);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S5 + 10, (ushort)c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S5 + 48);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = (uint)(short)mem.ReadU16(c.S5 + 64);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S5 + 12, (ushort)c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S5 + 50);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = (uint)(short)mem.ReadU16(c.S5 + 66);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S5 + 56, (ushort)c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S5 + 52);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = (uint)(short)mem.ReadU16(c.S5 + 68);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S5 + 58, (ushort)c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S5 + 0);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = (uint)(short)mem.ReadU16(c.S5 + 48);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S5 + 60, (ushort)c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S5 + 2);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = (uint)(short)mem.ReadU16(c.S5 + 50);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S5 + 24, (ushort)c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S5 + 4);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = (uint)(short)mem.ReadU16(c.S5 + 52);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S5 + 26, (ushort)c.V1);
            c.V0 += c.A0;
            c.V0 += 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S5 + 28, (ushort)c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S5 + 16);
            c.V1 = (uint)(short)mem.ReadU16(c.S5 + 64);
            c.A0 = (uint)(short)mem.ReadU16(c.S5 + 66);
            c.V0 += c.V1;
            c.V0 += 1;
            c.V1 = (uint)(short)mem.ReadU16(c.S5 + 18);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S5 + 40, (ushort)c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S5 + 20);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = (uint)(short)mem.ReadU16(c.S5 + 68);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S5 + 42, (ushort)c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S5 + 24);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = (uint)(short)mem.ReadU16(c.S5 + 40);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S5 + 44, (ushort)c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S5 + 42);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = (uint)(short)mem.ReadU16(c.S5 + 26);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S5 + 32, (ushort)c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S5 + 44);
            c.A0 += c.V0;
            c.A0 += 1;
            c.V0 = (uint)(short)mem.ReadU16(c.S5 + 28);
            c.A0 = (uint)((int)c.A0 >> 1);
            mem.WriteU16(c.S5 + 34, (ushort)c.A0);
            c.V0 += c.V1;
            c.V0 += 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S5 + 36, (ushort)c.V0);
            // Byte pairs at +12, +24, +36 and +48 of the source record fill byte-pair slots 0, 2,
            // 6 and 8 of the S6 grid (offsets 0, 4, 12, 16). The sign extension on read has no
            // effect, because only the low byte is stored.
            c.V0 = (uint)(sbyte)mem.ReadU8(c.T5 + 12);
            c.V1 = (uint)(sbyte)mem.ReadU8(c.T5 + 13);
            mem.WriteU8(c.S6 + 0, (byte)c.V0);
            mem.WriteU8(c.S6 + 1, (byte)c.V1);
            c.V0 = (uint)(sbyte)mem.ReadU8(c.T5 + 24);
            c.V1 = (uint)(sbyte)mem.ReadU8(c.T5 + 25);
            mem.WriteU8(c.S6 + 4, (byte)c.V0);
            mem.WriteU8(c.S6 + 5, (byte)c.V1);
            c.V0 = (uint)(sbyte)mem.ReadU8(c.T5 + 36);
            c.V1 = (uint)(sbyte)mem.ReadU8(c.T5 + 37);
            mem.WriteU8(c.S6 + 12, (byte)c.V0);
            mem.WriteU8(c.S6 + 13, (byte)c.V1);
            c.V0 = (uint)(sbyte)mem.ReadU8(c.T5 + 48);
            c.V1 = (uint)(sbyte)mem.ReadU8(c.T5 + 49);
            mem.WriteU8(c.S6 + 16, (byte)c.V0);
            mem.WriteU8(c.S6 + 17, (byte)c.V1);
            // The byte-pair grid gets the same midpoint pattern as the vertices. The reads are
            // unsigned, so each byte is (a + b + 1) >> 1 and stays within 0..255; 10 and 13 give
            // 12.
            c.V0 = mem.ReadU8(c.S6 + 0);
            c.V1 = mem.ReadU8(c.S6 + 4);
            c.A0 = mem.ReadU8(c.S6 + 5);
            c.V0 += c.V1;
            c.V0 += 1;
            c.V1 = mem.ReadU8(c.S6 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S6 + 2, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S6 + 12);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = mem.ReadU8(c.S6 + 16);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S6 + 3, (byte)c.V1);
            c.V0 += c.A0;
            c.V0 += 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S6 + 14, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S6 + 13);
            c.V1 = mem.ReadU8(c.S6 + 17);
            c.A0 = mem.ReadU8(c.S6 + 12);
            c.V0 += c.V1;
            c.V0 += 1;
            c.V1 = mem.ReadU8(c.S6 + 0);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S6 + 15, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S6 + 1);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = mem.ReadU8(c.S6 + 13);
            c.V0 += c.A0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S6 + 6, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S6 + 4);
            c.V0 += 1;
            c.A0 = mem.ReadU8(c.S6 + 16);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S6 + 7, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S6 + 5);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = mem.ReadU8(c.S6 + 17);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S6 + 10, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S6 + 6);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = mem.ReadU8(c.S6 + 10);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S6 + 11, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S6 + 7);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = mem.ReadU8(c.S6 + 11);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S6 + 8, (byte)c.V1);
            c.V0 += c.A0;
            c.V0 += 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S6 + 9, (byte)c.V0);
            // Copies the 52-byte source record to T2 as three 16-byte blocks while A2 moves toward
            // T5+48, then one trailing word. Each loop pass calls Interrupts.Poll first.
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.A2);
                c.V1 = mem.ReadU32(c.A2 + 4);
                c.A0 = mem.ReadU32(c.A2 + 8);
                c.A1 = mem.ReadU32(c.A2 + 12);
                mem.WriteU32(c.A3, c.V0);
                mem.WriteU32(c.A3 + 4, c.V1);
                mem.WriteU32(c.A3 + 8, c.A0);
                mem.WriteU32(c.A3 + 12, c.A1);
                c.A2 += 16;
                if (c.A2 != c.T0)
                {
                    c.A3 += 16;
                    continue;
                }
                break;
            }
            while (true);
            c.A3 += 16;
            c.V0 = mem.ReadU32(c.A2);
            mem.WriteU32(c.A3, c.V0);
            // S4 walks a table of signed 16-bit grid indices, four per sub-quad. The counter at
            // SP+48 runs from 0 to 3, so 16 indices are used in total. SP+56 keeps T2+48 as the
            // end mark for the emission copy.
            c.S4 = 2149056512;
            c.S4 += (uint)(unchecked((short)0x1600));
            mem.WriteU32(c.SP + 48, 0);
            c.T6 = (uint)((int)c.T2 + 48);
            mem.WriteU32(c.SP + 56, c.T6);
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.S0 = (uint)(short)mem.ReadU16(c.S4);
                c.S4 += 2;
                c.S1 = (uint)(short)mem.ReadU16(c.S4);
                c.S4 += 2;
                c.S2 = (uint)(short)mem.ReadU16(c.S4);
                c.S4 += 2;
                c.S3 = (uint)(short)mem.ReadU16(c.S4);
                c.S4 += 2;
                // The stack arguments for RotTransPers4 are four output pointers inside the
                // working record (T2+8, +20, +32, +44) and the local slots SP+40 and SP+44. T2, T3
                // and T4 are parked at SP+72..80 because the call may change them.
                c.V0 = (uint)((int)c.T2 + 8);
                mem.WriteU32(c.SP + 16, c.V0);
                c.V0 = (uint)((int)c.T2 + 20);
                mem.WriteU32(c.SP + 20, c.V0);
                c.V0 = (uint)((int)c.T2 + 32);
                mem.WriteU32(c.SP + 24, c.V0);
                c.V0 = (uint)((int)c.T2 + 44);
                mem.WriteU32(c.SP + 28, c.V0);
                c.V0 = c.SP + 40;
                mem.WriteU32(c.SP + 32, c.V0);
                c.V0 = c.SP + 44;
                mem.WriteU32(c.SP + 36, c.V0);
                mem.WriteU32(c.SP + 72, c.T2);
                mem.WriteU32(c.SP + 76, c.T3);
                mem.WriteU32(c.SP + 80, c.T4);
                // Index i selects vertex S5 + i*8. The four addresses go to A0–A3 and also stay in
                // T1, T0, FP and S7, with T0 and T1 spilled to SP+68/64, for a possible recursive
                // call.
                c.V0 = c.S0 << 3;
                c.T1 = (uint)((int)c.S5 + (int)c.V0);
                c.A0 = c.T1;
                c.V0 = c.S1 << 3;
                c.T0 = (uint)((int)c.S5 + (int)c.V0);
                c.A1 = c.T0;
                c.V0 = c.S2 << 3;
                c.FP = (uint)((int)c.S5 + (int)c.V0);
                c.A2 = c.FP;
                c.V0 = c.S3 << 3;
                c.S7 = (uint)((int)c.S5 + (int)c.V0);
                c.A3 = c.S7;
                mem.WriteU32(c.SP + 64, c.T0);
                mem.WriteU32(c.SP + 68, c.T1);
                c.RA = 0x801AB5C8;
                SoTN_main.RotTransPers4(c, m);
                // The same indices times 2 select byte pairs in S6. These are written to +12/13,
                // +24/25, +36/37 and +48/49 of the working record, the same positions they were
                // read from in the source.
                c.S0 <<= 1;
                c.S0 += c.S6;
                c.S1 <<= 1;
                c.S1 += c.S6;
                c.S2 <<= 1;
                c.S2 += c.S6;
                c.S3 <<= 1;
                c.T2 = mem.ReadU32(c.SP + 72);
                c.S3 += c.S6;
                c.V1 = (uint)(sbyte)mem.ReadU8(c.S0);
                c.A0 = (uint)(sbyte)mem.ReadU8(c.S0 + 1);
                mem.WriteU8(c.T2 + 12, (byte)c.V1);
                mem.WriteU8(c.T2 + 13, (byte)c.A0);
                c.V1 = (uint)(sbyte)mem.ReadU8(c.S1);
                c.A0 = (uint)(sbyte)mem.ReadU8(c.S1 + 1);
                mem.WriteU8(c.T2 + 24, (byte)c.V1);
                mem.WriteU8(c.T2 + 25, (byte)c.A0);
                c.V1 = (uint)(sbyte)mem.ReadU8(c.S2);
                c.A0 = (uint)(sbyte)mem.ReadU8(c.S2 + 1);
                mem.WriteU8(c.T2 + 36, (byte)c.V1);
                mem.WriteU8(c.T2 + 37, (byte)c.A0);
                c.V1 = (uint)(sbyte)mem.ReadU8(c.S3);
                c.A0 = (uint)(sbyte)mem.ReadU8(c.S3 + 1);
                mem.WriteU8(c.T2 + 48, (byte)c.V1);
                mem.WriteU8(c.T2 + 49, (byte)c.A0);
                // The V0 result of RotTransPers4 is kept in V1, and at the last level it decides
                // whether this sub-quad is emitted.
                c.V1 = c.V0;
                c.V0 = 1;
                c.T0 = mem.ReadU32(c.SP + 64);
                c.T1 = mem.ReadU32(c.SP + 68);
                c.T3 = mem.ReadU32(c.SP + 76);
                c.T6 = mem.ReadU32(c.SP + 148);
                c.T4 = mem.ReadU32(c.SP + 80);
                // The level count at SP+148 is re-read on each pass. Any value other than 1
                // recurses on the sub-quad with the count minus one; exactly 1 emits it.
                if (c.T6 != c.V0)
                {
                    // The recursive call gets the sub-quad vertices in A0–A3. Its stack slots
                    // receive this level's working record as source, the reduced count, the
                    // current chain node and T4 as scratch. The node it returns replaces T3, so
                    // the chain advances across sibling sub-quads.
                    c.A0 = c.T1;
                    c.A1 = c.T0;
                    c.A2 = c.FP;
                    c.T6 = mem.ReadU32(c.SP + 148);
                    c.A3 = c.S7;
                    mem.WriteU32(c.SP + 16, c.T2);
                    mem.WriteU32(c.SP + 24, c.T3);
                    mem.WriteU32(c.SP + 28, c.T4);
                    mem.WriteU32(c.SP + 72, c.T2);
                    mem.WriteU32(c.SP + 80, c.T4);
                    c.V0 = c.T6 - 1;
                    mem.WriteU32(c.SP + 20, c.V0);
                    c.RA = 0x801AB6E8;
                    RLIB_UnkRecursivePrimFunc1(c, m);
                    c.T3 = c.V0;
                    c.T4 = mem.ReadU32(c.SP + 80);
                    c.T2 = mem.ReadU32(c.SP + 72);
                }
                else
                {
                    // A RotTransPers4 result of zero or less skips the copy and leaves T3 on the
                    // same node.
                    c.A0 = c.T1;
                    c.A3 = c.T3;
                    if ((int)c.V1 > 0)
                    {
                        // The node's first word is saved before the 52-byte copy overwrites it and
                        // written back afterwards, so the node still links to the next one; T3
                        // then follows that link.
                        c.T0 = mem.ReadU32(c.T3);
                        c.A2 = c.T2;
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU32(c.A2);
                            c.V1 = mem.ReadU32(c.A2 + 4);
                            c.A0 = mem.ReadU32(c.A2 + 8);
                            c.A1 = mem.ReadU32(c.A2 + 12);
                            mem.WriteU32(c.A3, c.V0);
                            mem.WriteU32(c.A3 + 4, c.V1);
                            mem.WriteU32(c.A3 + 8, c.A0);
                            mem.WriteU32(c.A3 + 12, c.A1);
                            c.A2 += 16;
                            c.T6 = mem.ReadU32(c.SP + 56);
                            if (c.A2 != c.T6)
                            {
                                c.A3 += 16;
                                continue;
                            }
                            break;
                        }
                        while (true);
                        c.A3 += 16;
                        c.V0 = mem.ReadU32(c.A2);
                        mem.WriteU32(c.A3, c.V0);
                        mem.WriteU32(c.T3, c.T0);
                        c.T3 = c.T0;
                        // A zero link ends the four-pass loop early, and the function returns 0.
                        if (c.T3 == 0)
                        {
                            break;
                        }
                    }
                }
                // The sub-quad counter lives on the stack because registers are fully used across
                // the calls.
                c.T6 = mem.ReadU32(c.SP + 48);
                c.T6 += 1;
                c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);
                mem.WriteU32(c.SP + 48, c.T6);
            }
            while (c.V0 != 0);
            // Returns the first unused node, or 0 when the chain was used up.
            c.V0 = c.T3;
        }
        // Restores RA, FP and S0–S7 from the frame in the reverse of the prologue and releases the
        // 128 bytes.
        c.RA = mem.ReadU32(c.SP + 124);
        c.FP = mem.ReadU32(c.SP + 120);
        c.S7 = mem.ReadU32(c.SP + 116);
        c.S6 = mem.ReadU32(c.SP + 112);
        c.S5 = mem.ReadU32(c.SP + 108);
        c.S4 = mem.ReadU32(c.SP + 104);
        c.S3 = mem.ReadU32(c.SP + 100);
        c.S2 = mem.ReadU32(c.SP + 96);
        c.S1 = mem.ReadU32(c.SP + 92);
        c.S0 = mem.ReadU32(c.SP + 88);
        c.SP += 128;
        return;
    }
}
