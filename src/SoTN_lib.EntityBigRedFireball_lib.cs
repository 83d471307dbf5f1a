/*
 * Sets up a fireball entity on its first call, then moves and animates it on every call and frees
 * it when its animation ends, working on one entity record whose address arrives in A0 and is kept
 * in S1 throughout. The first pass, while the halfword at +0x2C is still zero, calls
 * InitializeEntity_lib and sets several fields. It then adjusts the 12-bit value at +0x80
 * according to the byte at +0x84, and derives a speed from the byte at +0x85. It stores speed
 * times rsin and minus speed times rcos of that value at +0x8 and +0xC. Later passes may shrink
 * those two values before MoveEntity_lib and AnimateEntity_lib run.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_lib {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBigRedFireball_lib(CpuContext c, IMemory m) {
        PSMemory B = (PSMemory)m;
        // The 0x20-byte frame saves the caller's S1, RA and S0 and restores them from the same
        // slots at the end, so S1 can hold the entity across all the calls below.
        c.SP -= 0x20;
        B.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        B.WriteU32(c.SP + 0x18, c.RA);
        B.WriteU32(c.SP + 0x10, c.S0);
        c.V0 = B.ReadU16(c.S1 + 0x2C);
        if (c.V0 == 0x0) {
            c.A0 = 0x80180000;
            c.A0 += 2072;
            c.RA = 0x801C4D0C;
            InitializeEntity_lib(c, m);
            // The byte at +0x18 is read only after InitializeEntity_lib returns, so the OR with
            // 0x30 below keeps whatever bits that call set.
            c.V1 = B.ReadU8(c.S1 + 0x18);
            c.V0 = 0x2;
            B.WriteU16(c.S1 + 0x54, (ushort)(c.V0));
            c.V0 = 0x81D6;
            B.WriteU16(c.S1 + 0x16, (ushort)(c.V0));
            c.V0 = 0x70;
            B.WriteU8(c.S1 + 0x6C, (byte)(c.V0));
            c.V0 = 0xC0;
            B.WriteU16(c.S1 + 0x24, (ushort)(c.V0));
            c.V0 = B.ReadU8(c.S1 + 0x19);
            c.V1 |= 0x30;
            B.WriteU8(c.S1 + 0x18, (byte)(c.V1));
            c.V1 = B.ReadU8(c.S1 + 0x84);
            c.V0 |= 0xC;
            B.WriteU8(c.S1 + 0x19, (byte)(c.V0));
            c.V0 = 0x1;
            // Byte +0x84 picks how +0x80 changes: 1 goes on to the test of +0x85, 2 jumps to
            // L_8024CF58, and any other value leaves +0x80 as it is.
            if (c.V1 == c.V0) {
                c.V0 = 0x2;
            } else {
                c.V0 = 0x2;
                if (c.V1 == c.V0) {
                    c.A0 = 0x2AAA0000;
                    goto L_8024CF58;
                }
                c.A0 = 0x2AAA0000;
                goto L_8024CF88;
            }
            c.V0 = B.ReadU8(c.S1 + 0x85);
            // For +0x84 equal to 1, a +0x85 below 4 changes nothing. Otherwise +0x85 drops by 3,
            // since adding 0xFD wraps as a byte (5 becomes 2), and 0x800 is subtracted from +0x80.
            c.V0 = c.V0 < 4 ? 1u : 0u;
            if (c.V0 != 0) {
                c.A0 = 0x2AAA0000;
                goto L_8024CF88;
            }
            c.A0 = 0x2AAA0000;
            c.V0 = B.ReadU8(c.S1 + 0x85);
            c.V1 = B.ReadU16(c.S1 + 0x80);
            c.V0 += 0xFD;
            c.V1 -= 0x800;
            B.WriteU8(c.S1 + 0x85, (byte)(c.V0));
            B.WriteU16(c.S1 + 0x80, (ushort)(c.V1));
            goto L_8024CF88;
            L_8024CF58:
            c.V0 = B.ReadU8(c.S1 + 0x85);
            // (x << 1) + x, then << 6, is x * 192, so a +0x85 of 2 adds 384 to +0x80.
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V0 = B.ReadU16(c.S1 + 0x80);
            c.V1 <<= 6;
            c.V0 += c.V1;
            B.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
            L_8024CF88:
            c.V0 = B.ReadU8(c.S1 + 0x85);
            c.A0 |= 0xAAAB;
            // V1 is +0x85 * 320. The signed multiply by 0x2AAAAAAB, with HI >> 2 minus V1's sign
            // bit, divides V1 by 24, truncating toward zero. For example, 3 gives 960 and then a
            // speed of 40 in S0.
            c.V1 = c.V0 << 2;
            c.V1 += c.V0;
            c.V1 <<= 6;
            long product = (long)(int)c.V1 * (int)c.A0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = B.ReadU16(c.S1 + 0x80);
            // +0x80 is masked to 0..0xFFF and copied to +0x1E; the masked value is what rsin and
            // rcos receive in A0.
            c.V0 &= 0xFFF;
            B.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
            c.A0 = (uint)(short)B.ReadU16(c.S1 + 0x80);
            c.V1 = (uint)((int)c.V1 >> 31);
            B.WriteU16(c.S1 + 0x1E, (ushort)(c.V0));
            c.S0 = c.HI;
            c.S0 = (uint)((int)c.S0 >> 2);
            c.S0 -= c.V1;
            c.RA = 0x801C4DF8;
            SoTN_main.rsin(c, m);
            // Only the low 32 bits of speed times the sine are kept at +0x8.
            product = (long)(int)c.S0 * (int)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A0 = (uint)(short)B.ReadU16(c.S1 + 0x80);
            c.V0 = c.LO;
            B.WriteU32(c.S1 + 0x8, c.V0);
            c.RA = 0x801C4E0C;
            SoTN_main.rcos(c, m);
            product = (long)(int)c.S0 * (int)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = c.LO;
            // The cosine product is negated before it is stored at +0xC, so a positive cosine
            // leaves a negative value there.
            c.V0 = 0 - c.V0;
            B.WriteU32(c.S1 + 0xC, c.V0);
        }
        // Once the halfword at +0x50 is 13 or more, both +0x8 and +0xC are cut to three quarters
        // on every pass.
        c.V0 = B.ReadU16(c.S1 + 0x50);
        c.V0 = c.V0 < 13 ? 1u : 0u;
        if (c.V0 == 0) {
            c.V1 = B.ReadU32(c.S1 + 0x8);
            // Adding 3 to a negative value before >> 2 makes the shift truncate toward zero. So
            // -10 becomes -2 and then -6, mirroring 10 becoming 6.
            if ((int)c.V1 < 0) {
                c.V1 += 3;
            }
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V0 = c.V1 << 1;
            c.A0 = B.ReadU32(c.S1 + 0xC);
            c.V0 += c.V1;
            if ((int)c.A0 >= 0) {
                B.WriteU32(c.S1 + 0x8, c.V0);
            } else {
                B.WriteU32(c.S1 + 0x8, c.V0);
                c.A0 += 3;
            }
            c.V1 = (uint)((int)c.A0 >> 2);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            B.WriteU32(c.S1 + 0xC, c.V0);
        }
        c.RA = 0x801C4E78;
        MoveEntity_lib(c, m);
        c.A0 = 0x80180000;
        c.A0 += 9752;
        c.A1 = c.S1;
        c.RA = 0x801C4E88;
        AnimateEntity_lib(c, m);
        // AnimateEntity_lib gets a fixed table address in A0 and the entity in A1. A zero result
        // in V0 makes this pass destroy the entity.
        if (c.V0 == 0) {
            c.A0 = c.S1;
            c.RA = 0x801C4E98;
            DestroyEntity_lib(c, m);
        }
        c.RA = B.ReadU32(c.SP + 0x18);
        c.S1 = B.ReadU32(c.SP + 0x14);
        c.S0 = B.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
        return;
    }
}
