/*
 * Two entity update routines run on an emulated CPU context and memory. Each one saves S0 and RA,
 * keeps the entity address from A0 in S0, and branches on fields of that entity.
 * EntitySpearGuardBlock_no1 copies values from fixed negative offsets and from a table row.
 * EntityThrownSpear_no1 steps through numbered states using the record whose address is stored at
 * +0x7C.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no1 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySpearGuardBlock_no1(CpuContext c, IMemory m) {
        // S0 and RA are saved at +0x10 and +0x14 of a 0x18-byte frame and restored from the same
        // slots. RA is set before each call to the return address the emulated code expects.
        c.SP = (uint)(c.SP - 0x18);
        m.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        m.WriteU32(c.SP + 0x14, c.RA);
        // A zero at +0x2C marks an entity that has not been initialised. It is initialised once
        // with the descriptor at 0x80180968, and +0x3C is set to 1.
        c.V0 = m.ReadU16(c.S0 + 0x2C);
        if (c.V0 == 0) {
            c.A0 = 0x80180000 + 0x968;
            c.RA = 0x801D431C;
            InitializeEntity_no1(c, m);
            c.V0 = 1;
            m.WriteU16(c.S0 + 0x3C, (ushort)c.V0);
        }
        // Sound 0x611 plays only when the byte at +0x48 is nonzero and bit 0x80 is clear. For
        // example, 0x01 plays, but 0x81 and 0x00 do not.
        c.V0 = m.ReadU8(c.S0 + 0x48);
        c.V0 = (uint)(c.V0 & 0x80);
        if (c.V0 == 0) {
            c.V0 = m.ReadU8(c.S0 + 0x48);
            if (c.V0 != 0) {
                c.A0 = 0x611;
                c.RA = 0x801D4350;
                Dispatcher.Call(c, m, 0x801CA21C); // SetSFX
            }
        }
        // The halfword 0x66 bytes before the entity, minus 3, picks a 4-byte table row. Values 3
        // to 0x2D give rows 0 to 0x2A. A value of 5 gives row 2, at byte offset 8. A value of 2
        // wraps to 0xFFFF and falls back to row 0.
        c.V0 = m.ReadU16(c.S0 - 0x66);
        c.V1 = c.V0 - 3;
        c.V0 = c.V1 & 0xFFFF;
        c.V0 = (uint)(c.V0 < 0x2B ? 1 : 0);
        if (c.V0 != 0) {
            c.V1 = c.V1 & 0xFFFF;
        } else {
            c.V1 = 0;
        }
        c.V1 = c.V1 << 2;
        c.At = 0x80180000 + c.V1;
        c.V0 = m.ReadU16(c.At + 0x307C);
        c.A0 = m.ReadU16(c.S0 - 0xA8);
        m.WriteU16(c.S0 + 0x10, (ushort)c.V0);
        c.V0 = m.ReadU16(c.At + 0x307E);
        m.WriteU16(c.S0 + 0x12, (ushort)c.V0);
        c.V0 = m.ReadU8(c.At + 0x3128);
        m.WriteU8(c.S0 + 0x46, (byte)c.V0);
        c.A1 = m.ReadU8(c.At + 0x312A);
        c.V1 = m.ReadU16(c.S0 - 0xB6);
        c.V0 = m.ReadU16(c.S0 - 0xBA);
        m.WriteU16(c.S0 + 0x6, (ushort)c.V1);
        c.V1 = m.ReadU16(c.S0 - 0x96);
        m.WriteU16(c.S0 + 0x14, (ushort)c.A0);
        m.WriteU16(c.S0 + 0x2, (ushort)c.V0);
        // +0x47 is written on both paths. The entity is then destroyed unless the halfword 0x96
        // bytes back equals 0x4F.
        c.V0 = 0x4F;
        if (c.V1 == c.V0) {
            m.WriteU8(c.S0 + 0x47, (byte)c.A1);
        } else {
            m.WriteU8(c.S0 + 0x47, (byte)c.A1);
            c.A0 = c.S0;
            c.RA = 0x801D43EC;
            DestroyEntity_no1(c, m);
        }
        c.RA = m.ReadU32(c.SP + 0x14);
        c.S0 = m.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityThrownSpear_no1(CpuContext c, IMemory m) {
        c.SP = (uint)(c.SP - 0x18);
        m.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        c.V0 = 1;
        m.WriteU32(c.SP + 0x14, c.RA);
        // The step at +0x2C selects the work, and steps above 3 do nothing. A0 holds the record
        // address read from +0x7C.
        c.V1 = m.ReadU16(c.S0 + 0x2C);
        c.A0 = m.ReadU32(c.S0 + 0x7C);
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        // In step 1, the entity is destroyed if bit 0x100 of the record's word at +0x34 is set.
        // The step still advances to 2.
        if (c.V1 == 1) {
            c.V0 = m.ReadU32(c.A0 + 0x34);
            c.V0 = (uint)(c.V0 & 0x100);
            if (c.V0 != 0) {
                c.A0 = c.S0;
                c.RA = 0x801D4494;
                DestroyEntity_no1(c, m);
            }
            c.V0 = m.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V0 + 1;
            m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        } else if (c.V0 != 0) {
            // Step 0 initialises with descriptor 0x80180B0C, sets byte +0x19 to 4 and clears
            // +0x1E.
            if (c.V1 == 0) {
                c.A0 = 0x80180000 + 0xB0C;
                c.RA = 0x801D4468;
                InitializeEntity_no1(c, m);
                c.V0 = 4;
                m.WriteU8(c.S0 + 0x19, (byte)0x04);
                m.WriteU16(c.S0 + 0x1E, (ushort)0);
            }
        } else {
            c.V0 = 3;
            if (c.V1 == 2) {
                // Step 2 sets +0x6 to the record's value minus 16. It offsets +0x2 by 40 and
                // stores 0x60000 or its negation in +0x8, with both signs following +0x14.
                c.V0 = m.ReadU16(c.A0 + 0x2);
                m.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                c.V0 = m.ReadU16(c.A0 + 0x6);
                c.V1 = m.ReadU16(c.S0 + 0x14);
                c.V0 = c.V0 - 16;
                if (c.V1 != 0) {
                    m.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                    c.V0 = m.ReadU16(c.S0 + 0x2);
                    c.V1 = 0x60000;
                    m.WriteU32(c.S0 + 0x8, c.V1);
                    c.V0 = c.V0 + 40;
                } else {
                    m.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                    c.V0 = m.ReadU16(c.S0 + 0x2);
                    c.V1 = 0xFFFA0000;
                    m.WriteU32(c.S0 + 0x8, c.V1);
                    c.V0 = c.V0 - 40;
                }
                m.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                c.V0 = 0x36;
                m.WriteU16(c.S0 + 0x56, (ushort)c.V0);
                c.V0 = m.ReadU16(c.S0 + 0x2C);
                c.V1 = 1;
                m.WriteU16(c.S0 + 0x3C, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            } else if (c.V1 == 3) {
                // Step 3 adds 0x400 to +0xC, then passes the negated +0xC and +0x8 to ratan2. For
                // example, a +0xC of 0 becomes 0x400, so A0 is -0x400.
                c.V0 = m.ReadU32(c.S0 + 0xC);
                c.A1 = m.ReadU32(c.S0 + 0x8);
                c.V0 = c.V0 + 0x400;
                c.A0 = 0 - c.V0;
                m.WriteU32(c.S0 + 0xC, c.V0);
                c.RA = 0x801D4520;
                SoTN_main.ratan2(c, m);
                c.V1 = m.ReadU16(c.S0 + 0x14);
                c.A0 = c.V0;
                // When +0x14 is zero, the angle at +0x1E is mirrored to 0x800 minus the result.
                if (c.V1 != 0) {
                    m.WriteU16(c.S0 + 0x1E, (ushort)c.A0);
                } else {
                    m.WriteU16(c.S0 + 0x1E, (ushort)c.A0);
                    c.V0 = 0x800;
                    c.V0 = c.V0 - c.A0;
                    m.WriteU16(c.S0 + 0x1E, (ushort)c.V0);
                }
                c.RA = 0x801D4544;
                MoveEntity_no1(c, m);
            }
        }
        c.RA = m.ReadU32(c.SP + 0x14);
        c.S0 = m.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 24;
    }
}
