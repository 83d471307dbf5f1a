using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;
namespace Recompiled;
public static partial class SoTN_cat {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBoneArkLowerNeck(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        // The saved slots must match the restores at the end.
        c.SP -= 0x28;
        p.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        p.WriteU32(c.SP + 0x24, c.RA);
        p.WriteU32(c.SP + 0x20, c.S4);
        p.WriteU32(c.SP + 0x1C, c.S3);
        p.WriteU32(c.SP + 0x18, c.S2);
        p.WriteU32(c.SP + 0x10, c.S0);
        c.V1 = p.ReadU16(c.S1 + 0x2C);
        c.V0 = 0x1;
        if (c.V1 == 0 || c.V1 == c.V0) {
            // Step 0 falls through into the follow code in the same call. Steps above 1 do
            // nothing.
            if (c.V1 == 0) {
                c.A0 = 0x80180000;
                c.A0 += 0x11A0;
                c.RA = 0x801C7FD4;
                InitializeEntity_cat(c, m);
                // Adds +0x30 minus one to +0x56 in 16 bits. A +0x30 of 3 adds 2, and 0 subtracts
                // 1.
                c.V0 = 0xFFFF;
                c.V1 = p.ReadU16(c.S1 + 0x30);
                c.A0 = p.ReadU16(c.S1 + 0x56);
                c.V1 += c.V0;
                c.A0 += c.V1;
                p.WriteU16(c.S1 + 0x56, (ushort)c.A0);
            }
            c.V1 = p.ReadU32(c.S1 + 0x0);
            // The segment ahead sits 0xBC bytes below this one. S1-0x34 and S1-0x30 are its +0x88
            // and +0x8C words, sign-extended from 24 bits, so 0x00FF8000 becomes 0xFFFF8000.
            c.V0 = p.ReadU32(c.S1 - 0xBC);
            c.S2 = c.V1 - c.V0;
            c.V0 = p.ReadU32(c.S1 - 0x34);
            c.S4 = c.S2;
            c.V0 <<= 8;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.S2 += c.V0;
            c.V0 = (uint)((int)c.S2 >> 16);
            // Only LO is kept, so a combined squared gap of 32768 or more (about 181 units) wraps.
            long xProduct = (long)(int)c.V0 * (int)c.S2;
            c.LO = (uint)xProduct;
            c.HI = (uint)(xProduct >> 32);
            c.A0 = 0xFFFE0000;
            c.V1 = p.ReadU32(c.S1 - 0xB8);
            c.V0 = p.ReadU32(c.S1 + 0x4);
            // A0 becomes 0xFFFE8000, minus 1.5 in 16.16, which biases the Y gap.
            c.A0 |= 0x8000;
            c.A1 = c.V1 - c.V0;
            c.S3 = c.A1;
            c.V1 = p.ReadU32(c.S1 - 0x30);
            c.A1 += c.A0;
            c.V1 <<= 8;
            c.V1 = (uint)((int)c.V1 >> 8);
            c.V0 = c.LO;
            c.A1 -= c.V1;
            c.V1 = (uint)((int)c.A1 >> 16);
            long yProduct = (long)(int)c.V1 * (int)c.A1;
            c.LO = (uint)yProduct;
            c.HI = (uint)(yProduct >> 32);
            c.V1 = c.LO;
            c.V0 += c.V1;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The squared gap in whole units must be under 37 (about 6 units) for this segment to
            // keep its drift. Otherwise it is snapped to exactly 4 units from the segment ahead,
            // along the ratan2 angle.
            c.V0 = (uint)((int)c.V0 < 0x25 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = c.S4 - c.S2;
            } else {
                c.V0 = c.S4 - c.S2;
                c.A0 = c.A1;
                c.A1 = c.S2;
                c.RA = 0x801C8074;
                SoTN_main.ratan2(c, m);
                c.S0 = c.V0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x801C8084;
                SoTN_main.rcos(c, m);
                // rcos and rsin give 0x1000 for 1.0, so shifting by 6 yields 0x40000, four units
                // in 16.16.
                c.S2 = c.V0 << 6;
                c.A0 = c.S0;
                c.RA = 0x801C8090;
                SoTN_main.rsin(c, m);
                c.A1 = c.V0 << 6;
                c.V0 = c.S4 - c.S2;
            }
            // Both +0x88 and +0x8C hold old position minus new position, the negated step. A
            // segment behind running this routine reads them back as its drift.
            p.WriteU32(c.S1 + 0x88, c.V0);
            c.V0 = c.A1 - c.S3;
            p.WriteU32(c.S1 + 0x8C, c.V0);
            c.V0 = p.ReadU32(c.S1 - 0xBC);
            c.V1 = p.ReadU32(c.S1 - 0xB8);
            c.V0 = c.S2 + c.V0;
            c.V1 = c.V1 - c.A1;
            p.WriteU32(c.S1 + 0x0, c.V0);
            p.WriteU32(c.S1 + 0x4, c.V1);
        }
        c.RA = p.ReadU32(c.SP + 0x24);
        c.S4 = p.ReadU32(c.SP + 0x20);
        c.S3 = p.ReadU32(c.SP + 0x1C);
        c.S2 = p.ReadU32(c.SP + 0x18);
        c.S1 = p.ReadU32(c.SP + 0x14);
        c.S0 = p.ReadU32(c.SP + 0x10);
        c.SP += 0x28;
    }
#if false // Left out of the build (see README): needs UnkPrimHelper_cat, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RenderDeathParts(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        c.SP -= 0x20;
        p.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        p.WriteU32(c.SP + 0x18, c.RA);
        p.WriteU32(c.SP + 0x10, c.S0);
        // S1's first word points to the part. It is reloaded after every call because A registers
        // do not survive calls.
        c.A1 = p.ReadU32(c.S1 + 0x0);
        c.V1 = p.ReadU8(c.A1 + 0x24);
        c.V0 = 0x1;
        if (c.V1 == 0) {
            c.A0 = 0xFFFF0000;
            c.V1 = p.ReadU8(c.A1 + 0x28);
            c.A0 |= 0x4000;
            c.V1 &= 0x1;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 15;
            c.V0 += c.A0;
            // X speed is +0.75 for odd +0x28 and -0.75 for even. The random term then adds -0.25
            // to +0.5, so odd parts get 0.5 to 0.875.
            p.WriteU32(c.A1 + 0xC, c.V0);
            c.RA = 0x801C8144;
            Random_cat(c, m);
            c.A0 = p.ReadU32(c.S1 + 0x0);
            c.V0 &= 0x3;
            c.V1 = p.ReadU32(c.A0 + 0xC);
            c.V0 <<= 13;
            c.V1 -= 0x4000;
            c.V1 += c.V0;
            p.WriteU32(c.A0 + 0xC, c.V1);
            c.V1 = p.ReadU32(c.S1 + 0x0);
            c.V0 = 0xFFFC0000;
            p.WriteU32(c.V1 + 0x10, c.V0);
            c.A0 = p.ReadU32(c.S1 + 0x0);
            c.V0 = p.ReadU8(c.A0 + 0x28);
            c.V1 = p.ReadU32(c.A0 + 0x10);
            c.V0 = c.V0 >> 1;
            c.V0 <<= 13;
            c.V1 -= c.V0;
            // Y speed starts at -4.0 and loses 0x2000 per k, where k is +0x28 shifted right once.
            // The random term then adds -0.5 to +0.25.
            p.WriteU32(c.A0 + 0x10, c.V1);
            c.RA = 0x801C8190;
            Random_cat(c, m);
            c.A0 = 0xFFFF8000;
            c.A1 = p.ReadU32(c.S1 + 0x0);
            c.V0 &= 0x3;
            c.V1 = p.ReadU32(c.A1 + 0x10);
            c.V0 <<= 14;
            c.V1 += c.A0;
            c.V1 += c.V0;
            p.WriteU32(c.A1 + 0x10, c.V1);
            c.V1 = p.ReadU32(c.S1 + 0x0);
            c.V0 = 0x1;
            p.WriteU8(c.V1 + 0x24, (byte)c.V0);
        } else if (c.V1 == c.V0) {
            c.A0 = c.S1;
            c.RA = 0x801C81C8;
            UnkPrimHelper_cat(c, m);
            c.A1 = p.ReadU32(c.S1 + 0x0);
            c.A0 = p.ReadU8(c.A1 + 0x28);
            c.V0 = c.A0 & 0x1;
            if (c.V0 != 0) {
                c.A0 = c.A0 >> 1;
                c.V0 = c.A0 << 1;
                c.V0 += c.A0;
                c.V1 = p.ReadU16(c.A1 + 0x1A);
                c.V0 <<= 5;
                c.V1 += 0xD0;
                c.V1 -= c.V0;
                // +0x1A moves by 0xD0 minus 0x60 per k, up for odd parts and down for even. A k of
                // 1 gives 0x70.
                p.WriteU16(c.A1 + 0x1A, (ushort)c.V1);
                c.RA = 0x801C8208;
                Random_cat(c, m);
                c.A0 = p.ReadU32(c.S1 + 0x0);
                c.V0 &= 0x3;
                c.V1 = p.ReadU16(c.A0 + 0x2C);
                c.V0 <<= 4;
                c.V1 += 0x100;
                c.V1 += c.V0;
                p.WriteU16(c.A0 + 0x2C, (ushort)c.V1);
                c.RA = 0x801C8228;
                Random_cat(c, m);
                c.A0 = p.ReadU32(c.S1 + 0x0);
                c.V0 &= 0x3;
                c.V1 = p.ReadU16(c.A0 + 0x2E);
                c.V0 <<= 4;
                c.V1 += 0x20;
                c.V1 += c.V0;
            } else {
                c.A0 = c.A0 >> 1;
                c.V0 = c.A0 << 1;
                c.V0 += c.A0;
                c.V1 = p.ReadU16(c.A1 + 0x1A);
                c.V0 <<= 5;
                c.V1 -= 0xD0;
                c.V1 += c.V0;
                p.WriteU16(c.A1 + 0x1A, (ushort)c.V1);
                c.RA = 0x801C8268;
                Random_cat(c, m);
                c.A0 = p.ReadU32(c.S1 + 0x0);
                c.V0 &= 0x3;
                c.V1 = p.ReadU16(c.A0 + 0x2C);
                c.V0 <<= 4;
                c.V1 -= 0x100;
                c.V1 -= c.V0;
                p.WriteU16(c.A0 + 0x2C, (ushort)c.V1);
                c.RA = 0x801C8288;
                Random_cat(c, m);
                c.A0 = p.ReadU32(c.S1 + 0x0);
                c.V0 &= 0x3;
                c.V1 = p.ReadU16(c.A0 + 0x2E);
                c.V0 <<= 4;
                c.V1 -= 0x20;
                c.V1 -= c.V0;
            }
            // This is the shared store for both branches, which leave the value in V1 and the part
            // in A0.
            p.WriteU16(c.A0 + 0x2E, (ushort)c.V1);
            c.A0 = p.ReadU32(c.S1 + 0x0);
            c.V1 = p.ReadU32(c.A0 + 0x10);
            c.V0 = p.ReadU8(c.A0 + 0x28);
            c.V1 += 0x3000;
            c.V0 = c.V0 >> 1;
            c.V0 <<= 12;
            c.V1 -= c.V0;
            // Gravity is 0x3000 less 0x1000 per k. At k of 3 it is zero, and above that it is
            // negative.
            p.WriteU32(c.A0 + 0x10, c.V1);
            c.A0 = 0x30000;
            c.V1 = p.ReadU32(c.S1 + 0x0);
            c.A0 |= 0x4000;
            c.V0 = p.ReadU8(c.V1 + 0x28);
            c.V1 = p.ReadU32(c.V1 + 0x10);
            c.V0 = c.V0 >> 1;
            c.V0 <<= 15;
            c.V0 += c.A0;
            // Spawning happens once Y speed exceeds 0x34000 plus 0x8000 per k. That is 3.25 units
            // at k of 0.
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) {
                c.A0 = 0x80080000;
                c.A0 -= 0x27A8;
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x801C8304;
                AllocEntity_cat(c, m);
                c.S0 = c.V0;
                // A zero from AllocEntity_cat skips the setup, but UnkPolyFunc0_cat still runs.
                c.A0 = 0x2;
                if (c.S0 != 0) {
                    c.A1 = c.S0;
                    c.RA = 0x801C8318;
                    CreateEntityFromCurrentEntity_cat(c, m);
                    c.V0 = p.ReadU32(c.S1 + 0x0);
                    c.V0 = p.ReadU8(c.V0 + 0x28);
                    c.V0 = c.V0 >> 1;
                    // The spawned entity gets 3 in +0x30 when k is 0, and 2 otherwise.
                    if (c.V0 != 0) {
                        c.V0 = 0x2;
                    } else {
                        c.V0 = 0x2;
                        c.V0 = 0x3;
                    }
                    p.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                    c.V0 = p.ReadU32(c.S1 + 0x0);
                    c.V0 = p.ReadU8(c.V0 + 0x28);
                    c.V0 &= 0x1;
                    p.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                    c.V0 = p.ReadU32(c.S1 + 0x0);
                    c.V0 = p.ReadU16(c.V0 + 0x14);
                    p.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                    c.V0 = p.ReadU32(c.S1 + 0x0);
                    c.V0 = p.ReadU16(c.V0 + 0xA);
                    p.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                }
                c.A0 = c.S1;
                c.RA = 0x801C8384;
                UnkPolyFunc0_cat(c, m);
            }
        }
        c.RA = p.ReadU32(c.SP + 0x18);
        c.S1 = p.ReadU32(c.SP + 0x14);
        c.S0 = p.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }
#endif
}
