/*
 * Places the two nodes of a linked chain relative to an owner record reached through a global
 * pointer. It first copies two word pairs from the owner into the entities at owner +0x80 and
 * +0x84, at offsets 28 and 32. It then walks two nodes starting at the +0x80 entity. For each node
 * it turns two stored 16-bit angles into a first point 448 cos/sin units from the owner's position
 * and a second point 672 units further on. Both angles are mirrored when the owner's halfword at
 * +0x14 is nonzero.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo0
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801B24CC(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU32(c.V1 - 0x3c48u);
        // Opens a 48-byte frame and spills RA and S0–S6, which are reloaded from the same slots
        // before returning.
        c.SP = c.SP - 48u;
        mem.WriteU32(c.SP + 44u, c.RA);
        mem.WriteU32(c.SP + 40u, c.S6);
        mem.WriteU32(c.SP + 36u, c.S5);
        mem.WriteU32(c.SP + 32u, c.S4);
        mem.WriteU32(c.SP + 28u, c.S3);
        mem.WriteU32(c.SP + 24u, c.S2);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S1 = mem.ReadU32(c.V1 + 0x80u);
        c.V0 = mem.ReadU32(c.V1 + 0xbcu);
        mem.WriteU32(c.S1 + 28u, c.V0);
        c.V0 = mem.ReadU32(c.V1 + 0xc0u);
        mem.WriteU32(c.S1 + 32u, c.V0);
        c.S1 = mem.ReadU32(c.V1 + 0x84u);
        c.V0 = mem.ReadU32(c.V1 + 0x178u);
        // S5 counts loop passes and S6 holds the 3072 base used when angles are mirrored.
        c.S5 = 0u;
        mem.WriteU32(c.S1 + 28u, c.V0);
        c.V0 = mem.ReadU32(c.V1 + 0x17cu);
        c.S6 = 3072u;
        mem.WriteU32(c.S1 + 32u, c.V0);
        c.S1 = mem.ReadU32(c.V1 + 0x80u);
        do {
            // The owner pointer is reloaded each pass because the earlier V0/V1 values do not
            // survive the rcos/rsin calls.
            Interrupts.Poll(c, m);
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3c48u);
            c.S4 = mem.ReadU32(c.V0);
            c.V1 = mem.ReadU16(c.V0 + 0x14u);
            c.S3 = mem.ReadU32(c.V0 + 4u);
            // With the flag clear, a stored angle of 1024 becomes 4096; with it set, it becomes
            // 3072-1024 = 2048.
            if (c.V1 != 0u) {
                c.V0 = mem.ReadU16(c.S1 + 12u);
                c.V0 = c.S6 - c.V0;
            } else {
                c.V0 = mem.ReadU16(c.S1 + 12u);
                c.V0 = c.V0 + 3072u;
            }
            // Keeps only the low 16 bits, sign-extended, so a stored 0xF000 plus 3072 gives
            // 0x11C00 and wraps to 0x1C00.
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801B257Cu;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // (v<<3)-v is 7v, and shifting left by 6 makes 448v.
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 6;
            c.S2 = c.S4 + c.V1;
            c.RA = 0x801B2594u;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 6;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3c48u);
            // The y component subtracts the sine term, while x adds the cosine term.
            c.S3 = c.S3 - c.V1;
            mem.WriteU32(c.S1 + 40u, c.S2);
            mem.WriteU32(c.S1 + 44u, c.S3);
            c.V0 = mem.ReadU16(c.V0 + 0x14u);
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU16(c.S1 + 0x10u);
                c.V0 = c.S6 - c.V0;
            } else {
                c.V0 = mem.ReadU16(c.S1 + 0x10u);
                c.V0 = c.V0 + 3072u;
            }
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801B25ECu;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // ((v*4+v)*4+v)<<5 is 21v*32, which is 672v.
            c.S0 = c.V0 << 2;
            c.S0 = c.S0 + c.V0;
            c.S0 = c.S0 << 2;
            c.S0 = c.S0 + c.V0;
            c.S0 = c.S0 << 5;
            c.S0 = c.S2 + c.S0;
            c.RA = 0x801B260Cu;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 5;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3c48u);
            c.V1 = c.S3 - c.V1;
            mem.WriteU32(c.S1 + 0x1cu, c.S0);
            // The second point's x offset from the owner is stored, negated when the mirror flag
            // is set.
            c.S0 = c.S0 - c.S4;
            mem.WriteU32(c.S1 + 0x20u, c.V1);
            mem.WriteU32(c.S1 + 0x14u, c.S0);
            c.V0 = mem.ReadU16(c.V0 + 0x14u);
            if (c.V0 == 0u) {
                c.S5 = c.S5 + 1u;
            } else {
                c.S5 = c.S5 + 1u;
                c.V0 = 0u - c.S0;
                mem.WriteU32(c.S1 + 20u, c.V0);
            }
            c.S1 = mem.ReadU32(c.S1 + 0x18u);
            // Stops after exactly two nodes; the next node comes from the pointer at +0x18.
            c.V0 = (uint)((int)c.S5 < 2 ? 1 : 0);
        } while (c.V0 != 0u);
        c.RA = mem.ReadU32(c.SP + 44u);
        c.S6 = mem.ReadU32(c.SP + 40u);
        c.S5 = mem.ReadU32(c.SP + 36u);
        c.S4 = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 48u;
    }
}
