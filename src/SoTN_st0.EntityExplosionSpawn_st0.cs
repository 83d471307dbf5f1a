using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_st0 {
    /// <summary>
    /// All methods take arguments in A0–A3 and return in V0. They cast m to PSMemory, so any other
    /// IMemory throws InvalidCastException. The word at 0x8006C3B8 (0x80070000 - 0x3C48) is re-read
    /// as an entity pointer throughout.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionSpawn_st0(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // The 24-byte frame holds RA at SP+0x10. The DestroyEntity_st0 call overwrites RA, so it
        // is restored before returning.
        c.SP -= 24; // addiu      sp,sp,-24
        c.A1 = c.A0; // addu       a1,a0,$zero
        // Only the low 16 bits of A0 are compared. For example, 0x100FF matches 0xFF.
        c.V1 = c.A1 & 0xFFFF; // andi       v1,a1,0xffff
        c.V0 = 0xFF; // addiu      v0,$zero,0xff
        mem.WriteU32(c.SP + 0x10, c.RA); // sw         ra,0x10(sp)
        // The value 0xFF deletes the entity at 0x8006C3B8 instead of configuring it.
        if (c.V1 == c.V0) {
            c.A0 = 0x80070000; // lui        a0,0x8007
            c.A0 = mem.ReadU32(c.A0 - 0x3C48); // lw         a0,-0x3C48(a0)
            c.RA = 0x801B57F8; // jal        DestroyEntity_st0
            DestroyEntity_st0(c, m);
        } else {
            c.V1 = 0x80070000; // lui        v1,0x8007
            c.V1 = mem.ReadU32(c.V1 - 0x3C48); // lw         v1,-0x3C48(v1)
            mem.WriteU8(c.V1 + 0x19, (byte)0x0); // sb         $zero,0x19(v1)
            c.A0 = 0x80070000; // lui        a0,0x8007
            // A0 is loaded from the same pointer word as V1, so both sets of writes target one
            // entity.
            c.A0 = mem.ReadU32(c.A0 - 0x3C48); // lw         a0,-0x3C48(a0)
            c.V0 = 0x2; // addiu      v0,$zero,0x2
            mem.WriteU16(c.V1 + 0x26, (ushort)c.V0); // sh         v0,0x26(v1)
            c.V0 = 0x801B0000; // lui        v0,0x801b
            c.V0 += 0x6B60; // addiu      v0,v0,0x6b60
            mem.WriteU32(c.V1 + 0x28, c.V0); // sw         v0,0x28(v1)
            // The halfword store keeps only the low 16 bits of the argument, which is never 0xFF
            // on this path.
            mem.WriteU16(c.V1 + 0x30, (ushort)c.A1); // sh         a1,0x30(v1)
            mem.WriteU16(c.V1 + 0x56, (ushort)0); // sh         $zero,0x56(v1)
            mem.WriteU16(c.A0 + 0x2C, (ushort)0); // sh         $zero,0x2c(a0)
            mem.WriteU16(c.A0 + 0x2E, (ushort)0); // sh         $zero,0x2e(a0)
        }
        c.RA = mem.ReadU32(c.SP + 0x10); // lw         ra,0x10(sp)
        c.SP += 24; // addiu      sp,sp,0x18
    }

    /// <summary>
    /// A0 points to five halfwords. The first four go to +0x54, +0x56, +0x5A and +0x16. The fifth
    /// is stored at +0x3A and used as an index into a 40-byte-per-entry table.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitializeEntity_st0(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.A1 = 0x80070000; // lui        a1,0x8007
        c.A1 = mem.ReadU32(c.A1 - 0x3C48); // lw         a1,-0x3C48(a1)
        // A0 advances only after the first three reads, so the fourth is read at the pointer and
        // the fifth at pointer+2.
        c.V0 = mem.ReadU16(c.A0); // lhu        v0,0x0(a0)
        c.A0 += 2; // addiu      a0,a0,0x2
        mem.WriteU16(c.A1 + 0x54, (ushort)c.V0); // sh         v0,0x54(a1)
        c.V0 = mem.ReadU16(c.A0); // lhu        v0,0x0(a0)
        c.A0 += 2; // addiu      a0,a0,0x2
        mem.WriteU16(c.A1 + 0x56, (ushort)c.V0); // sh         v0,0x56(a1)
        c.V0 = mem.ReadU16(c.A0); // lhu        v0,0x0(a0)
        c.A0 += 2; // addiu      a0,a0,0x2
        mem.WriteU16(c.A1 + 0x5A, (ushort)c.V0); // sh         v0,0x5a(a1)
        c.V0 = mem.ReadU16(c.A0); // lhu        v0,0x0(a0)
        mem.WriteU16(c.A1 + 0x16, (ushort)c.V0); // sh         v0,0x16(a1)
        c.V1 = mem.ReadU16(c.A0 + 0x2); // lhu        v1,0x2(a0)
        // (v1 << 2) + v1, then << 3, gives index * 40. For example, index 3 becomes byte offset
        // 120.
        c.V0 = c.V1 << 2;
        c.V0 += c.V1;
        mem.WriteU16(c.A1 + 0x3A, (ushort)c.V1); // sh         v1,0x3a(a1)
        c.V1 = 0x80040000; // lui        v1,0x8004
        // The table base is the pointer stored at 0x8003C808. No bounds check is made on the
        // index.
        c.V1 = mem.ReadU32(c.V1 - 0x37F8); // lw         v1,-0x37F8(v1)
        c.V0 = c.V0 << 3;
        c.V0 += c.V1;
        c.V1 = mem.ReadU16(c.V0 + 0x4); // lhu        v1,0x4(v0)
        mem.WriteU16(c.A1 + 0x3E, (ushort)c.V1); // sh         v1,0x3e(a1)
        c.V1 = mem.ReadU16(c.V0 + 0x6); // lhu        v1,0x6(v0)
        mem.WriteU16(c.A1 + 0x40, (ushort)c.V1); // sh         v1,0x40(a1)
        c.V1 = mem.ReadU16(c.V0 + 0x8); // lhu        v1,0x8(v0)
        mem.WriteU16(c.A1 + 0x42, (ushort)c.V1); // sh         v1,0x42(a1)
        c.V1 = mem.ReadU16(c.V0 + 0xC); // lhu        v1,0xc(v0)
        mem.WriteU16(c.A1 + 0x3C, (ushort)c.V1); // sh         v1,0x3c(a1)
        c.V1 = mem.ReadU8(c.V0 + 0x22); // lbu        v1,0x22(v0)
        mem.WriteU8(c.A1 + 0x46, (byte)c.V1); // sb         v1,0x46(a1)
        c.A0 = 0x80070000; // lui        a0,0x8007
        c.A0 = mem.ReadU32(c.A0 - 0x3C48); // lw         a0,-0x3C48(a0)
        c.V1 = mem.ReadU8(c.V0 + 0x23); // lbu        v1,0x23(v0)
        mem.WriteU8(c.A0 + 0x47, (byte)c.V1); // sb         v1,0x47(a0)
        c.A0 = 0x80070000; // lui        a0,0x8007
        c.A0 = mem.ReadU32(c.A0 - 0x3C48); // lw         a0,-0x3C48(a0)
        c.V0 = mem.ReadU32(c.V0 + 0x24); // lw         v0,0x24(v0)
        mem.WriteU32(c.A0 + 0x34, c.V0); // sw         v0,0x34(a0)
        // +0x2C is read before +0x10, +0x12 and +0x2E are cleared. It is written back incremented
        // on both paths, and 0xFFFF wraps to 0.
        c.V0 = mem.ReadU16(c.A0 + 0x2C); // lhu        v0,0x2c(a0)
        c.V1 = mem.ReadU16(c.A0 + 0x24); // lhu        v1,0x24(a0)
        mem.WriteU16(c.A0 + 0x10, (ushort)0); // sh         $zero,0x10(a0)
        mem.WriteU16(c.A0 + 0x12, (ushort)0); // sh         $zero,0x12(a0)
        mem.WriteU16(c.A0 + 0x2E, (ushort)0); // sh         $zero,0x2e(a0)
        c.V0 = c.V0 + 1;
        // A nonzero +0x24 is kept. Only a zero value is replaced below.
        if (c.V1 != 0u) {
            mem.WriteU16(c.A0 + 0x2C, (ushort)c.V0); // sh         v0,0x2c(a0)
            return;
        }
        mem.WriteU16(c.A0 + 0x2C, (ushort)c.V0); // sh         v0,0x2c(a0)
        c.V0 = 0x80090000; // lui        v0,0x8009
        c.V0 = mem.ReadU16(c.V0 + 0x7408); // lhu        v0,0x7408(v0)
        // The halfword at 0x80097408 minus 12 wraps when below 12. For example, 5 is stored as
        // 0xFFF9.
        c.V0 = c.V0 - 12;
        mem.WriteU16(c.A0 + 0x24, (ushort)c.V0); // sh         v0,0x24(a0)
    }

    /// <summary>
    /// Only a zero counter at A0+0x2C is advanced, to 1. Any other value is left unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDummy_st0(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V0 = mem.ReadU16(c.A0 + 0x2C); // lhu        v0,0x2c(a0)
        if (c.V0 == 0u) {
            c.V0 = mem.ReadU16(c.A0 + 0x2C); // lhu        v0,0x2c(a0)
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.A0 + 0x2C, (ushort)c.V0); // sh         v0,0x2c(a0)
        }
    }

    /// <summary>
    /// A0 points to (dx, dy) halfword pairs and A1 is the pair count. The probe runs at a running
    /// position. It returns 2 on the first qualifying hit and 0 otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc_st0(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // If the word at entity +8 is zero, nothing is probed and V0 keeps the count passed in A1.
        c.V0 = c.A1;
        c.A1 = 0x80070000; // lui        a1,0x8007
        c.A1 = mem.ReadU32(c.A1 - 0x3C48); // lw         a1,-0x3C48(a1)
        // S0–S5 and RA are saved because the loop keeps state in them across the dispatched call.
        // Bytes SP+0x10..0x37 are the probe's result buffer.
        c.SP -= 88; // addiu      sp,sp,-88
        mem.WriteU32(c.SP + 0x50, c.RA); // sw         ra,0x50(sp)
        mem.WriteU32(c.SP + 0x4C, c.S5); // sw         s5,0x4c(sp)
        mem.WriteU32(c.SP + 0x48, c.S4); // sw         s4,0x48(sp)
        mem.WriteU32(c.SP + 0x44, c.S3); // sw         s3,0x44(sp)
        mem.WriteU32(c.SP + 0x40, c.S2); // sw         s2,0x40(sp)
        mem.WriteU32(c.SP + 0x3C, c.S1); // sw         s1,0x3c(sp)
        mem.WriteU32(c.SP + 0x38, c.S0); // sw         s0,0x38(sp)
        c.S4 = mem.ReadU32(c.A1 + 0x8); // lw         s4,0x8(a1)
        c.S0 = c.A0;
        // The sign of entity +8 picks whether dx is added to or subtracted from X.
        if (c.S4 != 0u) {
            // The count is sign-extended from 16 bits, so 0xFFFF becomes -1 and no probe is made.
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16); // sra        v0,v0,16
            c.S1 = mem.ReadU16(c.A1 + 0x2); // lhu        s1,0x2(a1)
            c.S3 = mem.ReadU16(c.A1 + 0x6); // lhu        s3,0x6(a1)
            c.S2 = 0;
            bool collided = false;
            if ((int)c.V0 > 0) {
                c.S5 = c.V0;
                do {
                    // Interrupts are polled on every iteration so a long pair list does not starve
                    // them.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if ((int)c.S4 < 0) {
                        c.V0 = mem.ReadU16(c.S0); // lhu        v0,0x0(s0)
                        c.S0 += 2; // addiu      s0,s0,0x2
                        c.V0 = c.S1 + c.V0;
                    } else {
                        c.V0 = mem.ReadU16(c.S0); // lhu        v0,0x0(s0)
                        c.S0 += 2; // addiu      s0,s0,0x2
                        c.V0 = c.S1 - c.V0;
                    }
                    // Offsets accumulate. With X=100, +8 positive and dx values 4, 4, the probes
                    // land at X=96 and then X=92.
                    c.S1 = c.V0;
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16); // sra        a0,a0,16
                    c.A2 = c.SP + 16; // addiu      a2,sp,0x10
                    c.A3 = 0; // addu       a3,$zero,$zero
                    c.A1 = mem.ReadU16(c.S0); // lhu        a1,0x0(s0)
                    c.V0 = 0x80040000; // lui        v0,0x8004
                    // The probe function is the pointer at 0x8003C7BC. It is called with A0=X,
                    // A1=Y sign-extended, A2=buffer and A3=0.
                    c.V0 = mem.ReadU32(c.V0 - 0x3844); // lw         v0,-0x3844(v0)
                    c.A1 = c.S3 + c.A1;
                    c.S3 = c.A1;
                    c.A1 <<= 16;
                    c.A1 = (uint)((int)c.A1 >> 16); // sra        a1,a1,16
                    c.RA = 0x801B5A20; // jalr       v0
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V1 = mem.ReadU32(c.SP + 0x10); // lw         v1,0x10(sp)
                    c.V0 = c.V1 & 2;
                    // S0 moves past dy here, so after each iteration it points at the next pair.
                    c.S0 += 2; // addiu      s0,s0,0x2
                    if (c.V0 != 0u) {
                        c.V0 = c.V1 & 32768;
                        // Bit 0x8000 is ignored only on the first probe. From the second probe on,
                        // bit 2 alone counts as a hit.
                        if (c.V0 == 0u || (c.S2 << 16) != 0u) {
                            c.V0 = 0x2; // addiu      v0,$zero,0x2
                            collided = true;
                            break;
                        }
                    }
                    c.V0 = c.S2 + 1;
                    c.S2 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16); // sra        v0,v0,16
                    // The loop counter is compared as a signed 16-bit value against the count.
                    c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0); // slt        v0,v0,s5
                } while (c.V0 != 0u);
            }
            if (!collided) {
                c.V0 = 0x0; // addu       v0,$zero,$zero
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x50); // lw         ra,0x50(sp)
        c.S5 = mem.ReadU32(c.SP + 0x4C); // lw         s5,0x4c(sp)
        c.S4 = mem.ReadU32(c.SP + 0x48); // lw         s4,0x48(sp)
        c.S3 = mem.ReadU32(c.SP + 0x44); // lw         s3,0x44(sp)
        c.S2 = mem.ReadU32(c.SP + 0x40); // lw         s2,0x40(sp)
        c.S1 = mem.ReadU32(c.SP + 0x3C); // lw         s1,0x3c(sp)
        c.S0 = mem.ReadU32(c.SP + 0x38); // lw         s0,0x38(sp)
        c.SP += 88; // addiu      sp,sp,0x58
    }

    /// <summary>
    /// This uses the same probe walk as UnkCollisionFunc_st0. On the first hit it adds a buffer
    /// halfword to entity +2 instead of returning a code. V0 is left unset.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckFieldCollision_st0(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V0 = c.A1;
        c.A1 = 0x80070000; // lui        a1,0x8007
        c.A1 = mem.ReadU32(c.A1 - 0x3C48); // lw         a1,-0x3C48(a1)
        c.SP -= 88; // addiu      sp,sp,-88
        mem.WriteU32(c.SP + 0x50, c.RA); // sw         ra,0x50(sp)
        mem.WriteU32(c.SP + 0x4C, c.S5); // sw         s5,0x4c(sp)
        mem.WriteU32(c.SP + 0x48, c.S4); // sw         s4,0x48(sp)
        mem.WriteU32(c.SP + 0x44, c.S3); // sw         s3,0x44(sp)
        mem.WriteU32(c.SP + 0x40, c.S2); // sw         s2,0x40(sp)
        mem.WriteU32(c.SP + 0x3C, c.S1); // sw         s1,0x3c(sp)
        mem.WriteU32(c.SP + 0x38, c.S0); // sw         s0,0x38(sp)
        // When entity +8 is zero, the entity is not touched.
        c.S3 = mem.ReadU32(c.A1 + 0x8); // lw         s3,0x8(a1)
        c.S0 = c.A0;
        if (c.S3 != 0u) {
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16); // sra        v0,v0,16
            c.S1 = mem.ReadU16(c.A1 + 0x2); // lhu        s1,0x2(a1)
            c.S4 = mem.ReadU16(c.A1 + 0x6); // lhu        s4,0x6(a1)
            c.S2 = 0;
            if ((int)c.V0 > 0) {
                c.S5 = c.V0;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if ((int)c.S3 < 0) {
                        c.V0 = mem.ReadU16(c.S0); // lhu        v0,0x0(s0)
                        c.S0 += 2; // addiu      s0,s0,0x2
                        c.V0 = c.S1 + c.V0;
                    } else {
                        c.V0 = mem.ReadU16(c.S0); // lhu        v0,0x0(s0)
                        c.S0 += 2; // addiu      s0,s0,0x2
                        c.V0 = c.S1 - c.V0;
                    }
                    c.S1 = c.V0;
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16); // sra        a0,a0,16
                    c.A2 = c.SP + 16; // addiu      a2,sp,0x10
                    c.A3 = 0; // addu       a3,$zero,$zero
                    c.A1 = mem.ReadU16(c.S0); // lhu        a1,0x0(s0)
                    c.V0 = 0x80040000; // lui        v0,0x8004
                    c.V0 = mem.ReadU32(c.V0 - 0x3844); // lw         v0,-0x3844(v0)
                    c.A1 = c.S4 + c.A1;
                    c.S4 = c.A1;
                    c.A1 <<= 16;
                    c.A1 = (uint)((int)c.A1 >> 16); // sra        a1,a1,16
                    c.RA = 0x801B5B48; // jalr       v0
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V1 = mem.ReadU32(c.SP + 0x10); // lw         v1,0x10(sp)
                    c.V0 = c.V1 & 2;
                    c.S0 += 2; // addiu      s0,s0,0x2
                    if (c.V0 != 0u) {
                        c.V0 = c.V1 & 32768;
                        if (c.V0 == 0u || (c.S2 << 16) != 0u) {
                            // With +8 negative, the correction comes from buffer+0x1C (SP+0x2C).
                            // Otherwise it comes from buffer+0x14 (SP+0x24).
                            if ((int)c.S3 < 0) {
                                c.V0 = 0x80070000; // lui        v0,0x8007
                                c.V0 = mem.ReadU32(c.V0 - 0x3C48); // lw         v0,-0x3C48(v0)
                                c.A0 = mem.ReadU16(c.SP + 0x2C); // lhu        a0,0x2c(sp)
                            } else {
                                c.V0 = 0x80070000; // lui        v0,0x8007
                                c.V0 = mem.ReadU32(c.V0 - 0x3C48); // lw         v0,-0x3C48(v0)
                                c.A0 = mem.ReadU16(c.SP + 0x24); // lhu        a0,0x24(sp)
                            }
                            // The add is done on a halfword, so the result wraps at 16 bits.
                            c.V1 = mem.ReadU16(c.V0 + 0x2); // lhu        v1,0x2(v0)
                            c.V1 = c.V1 + c.A0;
                            mem.WriteU16(c.V0 + 0x2, (ushort)c.V1); // sh         v1,0x2(v0)
                            // Only the first hit corrects the entity. The rest of the list is
                            // skipped.
                            break;
                        }
                    }
                    c.V0 = c.S2 + 1;
                    c.S2 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16); // sra        v0,v0,16
                    c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0); // slt        v0,v0,s5
                } while (c.V0 != 0u);
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x50); // lw         ra,0x50(sp)
        c.S5 = mem.ReadU32(c.SP + 0x4C); // lw         s5,0x4c(sp)
        c.S4 = mem.ReadU32(c.SP + 0x48); // lw         s4,0x48(sp)
        c.S3 = mem.ReadU32(c.SP + 0x44); // lw         s3,0x44(sp)
        c.S2 = mem.ReadU32(c.SP + 0x40); // lw         s2,0x40(sp)
        c.S1 = mem.ReadU32(c.SP + 0x3C); // lw         s1,0x3c(sp)
        c.S0 = mem.ReadU32(c.SP + 0x38); // lw         s0,0x38(sp)
        c.SP += 88; // addiu      sp,sp,0x58
    }

    /// <summary>
    /// A0 points to the object, A1 and A2 widen its box, and A3 holds flags selecting which sides
    /// push. The result is 4 or 2 for the two vertical pushes, 1 for a horizontal push, and 0
    /// otherwise. Pushes modify the halfwords at 0x800733DA and 0x800733DE.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetPlayerCollisionWith_st0(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.T0 = mem.ReadU16(c.A0 + 0x2); // lhu        t0,0x2(a0)
        c.T5 = 0x80070000; // lui        t5,0x8007
        c.T5 += 0x33D8;
        // When bit 0x100 is set in either the object's +2 or +6 halfword, the result is 0 with no
        // checks.
        c.V0 = c.T0 & 256;
        if (c.V0 != 0u) {
            c.V0 = 0x0; // addu       v0,$zero,$zero
            return;
        }
        c.V1 = mem.ReadU16(c.A0 + 0x6); // lhu        v1,0x6(a0)
        c.V0 = c.V1 & 256;
        if (c.V0 != 0u) {
            c.V0 = 0x0; // addu       v0,$zero,$zero
            return;
        }
        c.V0 = 0x80070000; // lui        v0,0x8007
        c.V0 = mem.ReadU16(c.V0 + 0x33DE); // lhu        v0,0x33de(v0)
        c.V0 = c.V0 - c.V1;
        c.T2 = c.V0;
        c.V0 = 0x80070000; // lui        v0,0x8007
        c.V0 = mem.ReadU16(c.V0 + 0x33DA); // lhu        v0,0x33da(v0)
        c.V1 = mem.ReadU16(c.A0 + 0x14); // lhu        v1,0x14(a0)
        // A nonzero +0x14 flips the sign of the +0x10 offset relative to the horizontal delta.
        if (c.V1 == 0u) {
            c.T0 = c.V0 - c.T0;
            c.V0 = mem.ReadU16(c.A0 + 0x10); // lhu        v0,0x10(a0)
            c.T1 = c.T0 - c.V0;
        } else {
            c.T0 = c.V0 - c.T0;
            c.V0 = mem.ReadU16(c.A0 + 0x10); // lhu        v0,0x10(a0)
            c.T1 = c.V0 + c.T0;
        }
        c.V0 = mem.ReadU16(c.A0 + 0x12); // lhu        v0,0x12(a0)
        c.V1 = c.T1 << 16;
        // Bit 0 of T4 means the horizontal delta is positive as a signed 16-bit value; zero does
        // not count. Bit 1 means the same for the vertical delta.
        c.V1 = (uint)(0 < (int)c.V1 ? 1 : 0); // slt        v1,$zero,v1
        c.A0 = c.T2 - c.V0;
        c.V0 = c.A0 << 16;
        c.T4 = c.V1;
        if ((int)c.V0 > 0) {
            c.T4 = c.V1 | 2;
        }
        c.V1 = c.A1 + 8;
        c.T3 = c.T1 + c.V1;
        c.T1 = c.T3;
        c.V0 = c.A2 + 24;
        c.T0 = c.A0 + c.V0;
        c.A1 = c.V1 << 1;
        c.A2 = c.V0 << 1;
        c.V0 = c.T1 & 65535;
        c.A0 = c.A1 & 65535;
        // A single unsigned compare checks both bounds. With A1=8 the limit is 32: a delta of 10
        // gives 26, which overlaps, while a delta of -20 gives -4 = 0xFFFC, which misses.
        c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0); // sltu       v0,a0,v0
        c.T2 = c.T0;
        if (c.V0 == 0u) {
            c.V1 = c.T2 & 65535;
            c.V0 = c.A2 & 65535;
            // The vertical range works the same way, with A2+24 as the half-extent.
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0); // sltu       v0,v0,v1
            if (c.V0 != 0u) {
                c.V0 = 0x0; // addu       v0,$zero,$zero
                return;
            }
            c.V0 = c.T3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16); // sra        v0,v0,16
            // A horizontal value of exactly 0 or exactly the limit counts as edge contact, and the
            // vertical pushes are skipped.
            if (c.V0 != 0u && c.V0 != c.A0) {
                c.V0 = c.A3 & 4;
                c.V1 = c.T4 & 65535;
                if (c.V0 != 0u) {
                    c.V0 = 0x2; // addiu      v0,$zero,0x2
                    // With A3 bit 4 set, T4 equal to 2 blocks this push.
                    if (c.V1 != c.V0) {
                        c.V0 = mem.ReadU32(c.T5 + 12); // lw         v0,0xc(t5)
                        if ((int)c.V0 >= 0) {
                            c.V0 = c.T0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16); // sra        v0,v0,16
                            // This push applies only when the word at 0x800733E4 is non-negative
                            // and the overlap is under 8.
                            c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0); // slti       v0,v0,0x8
                            if (c.V0 != 0u) {
                                c.V0 = 0x4; // addiu      v0,$zero,0x4
                                c.V1 = 0x80070000; // lui        v1,0x8007
                                // The flag bits 0x41 are ORed into the word at 0x80072F20
                                // alongside the push.
                                c.V1 += 0x2F20;
                                c.A0 = mem.ReadU16(c.T5 + 0x6); // lhu        a0,0x6(t5)
                                c.A1 = mem.ReadU32(c.V1); // lw         a1,0x0(v1)
                                c.A0 = c.A0 - c.T0;
                                c.A1 = c.A1 | 65;
                                mem.WriteU16(c.T5 + 0x6, (ushort)c.A0); // sh         a0,0x6(t5)
                                mem.WriteU32(c.V1, c.A1); // sw         a1,0x0(v1)
                                return;
                            }
                        }
                    }
                }
                c.V0 = c.A3 & 2;
                if (c.V0 != 0u) {
                    c.V0 = c.T4 & 2;
                    if (c.V0 != 0u) {
                        c.V0 = mem.ReadU32(c.T5 + 12); // lw         v0,0xc(t5)
                        c.T0 = c.A2 - c.T2;
                        // The other vertical push applies when the word at 0x800733E4 is not
                        // positive, or when A3 bit 0x10 is set.
                        if ((int)c.V0 <= 0 || (c.A3 & 16) != 0u) {
                            c.V0 = c.T0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16); // sra        v0,v0,16
                            c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0); // slti       v0,v0,0x10
                            // T2 is overwritten here. If this path falls through, the check below
                            // tests this distance instead of the vertical offset.
                            c.T2 = c.T0;
                            if (c.V0 != 0u) {
                                c.V0 = 0x2; // addiu      v0,$zero,0x2
                                c.V1 = 0x80070000; // lui        v1,0x8007
                                c.V1 += 0x2F20;
                                c.A0 = mem.ReadU16(c.T5 + 0x6); // lhu        a0,0x6(t5)
                                c.A1 = mem.ReadU32(c.V1); // lw         a1,0x0(v1)
                                c.A0 = c.T0 + c.A0;
                                c.A1 = c.A1 | 66;
                                mem.WriteU16(c.T5 + 0x6, (ushort)c.A0); // sh         a0,0x6(t5)
                                mem.WriteU32(c.V1, c.A1); // sw         a1,0x0(v1)
                                return;
                            }
                        }
                    }
                }
            }
            // As in the horizontal check, exactly 0 or the full vertical range means edge contact,
            // and no horizontal push follows.
            c.V0 = c.T2 << 16;
            c.V1 = (uint)((int)c.V0 >> 16); // sra        v1,v0,16
            c.V0 = c.A2 & 65535;
            if (c.V1 != 0u && c.V1 != c.V0) {
                c.V0 = c.A3 & 1;
                if (c.V0 != 0u) {
                    c.V0 = c.T4 & 1;
                    // This is the distance to the far edge. It is used when T4 bit 0 is set;
                    // otherwise T1 keeps the near-side offset.
                    c.V1 = c.A1 - c.T1;
                    if (c.V0 != 0u) {
                        c.V0 = c.A3 & 8;
                        c.T1 = c.V1;
                        // With A3 bit 8 set, a push of 3 or more is clamped to 2 per call.
                        if (c.V0 != 0u) {
                            c.V0 = c.V1 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16); // sra        v0,v0,16
                            c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0); // slti       v0,v0,0x3
                            if (c.V0 == 0u) {
                                c.T1 = 0x2; // addiu      t1,$zero,0x2
                            }
                        }
                        c.V1 = mem.ReadU16(c.T5 + 0x2); // lhu        v1,0x2(t5)
                        c.V0 = 0x1; // addiu      v0,$zero,0x1
                        c.V1 = c.T1 + c.V1;
                        mem.WriteU16(c.T5 + 0x2, (ushort)c.V1); // sh         v1,0x2(t5)
                        return;
                    }
                    c.V0 = c.A3 & 8;
                    if (c.V0 != 0u) {
                        c.V0 = c.T1 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16); // sra        v0,v0,16
                        c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0); // slti       v0,v0,0x3
                        if (c.V0 == 0u) {
                            c.T1 = 0x2; // addiu      t1,$zero,0x2
                        }
                    }
                    c.V1 = mem.ReadU16(c.T5 + 0x2); // lhu        v1,0x2(t5)
                    c.V0 = 0x1; // addiu      v0,$zero,0x1
                    c.V1 = c.V1 - c.T1;
                    mem.WriteU16(c.T5 + 0x2, (ushort)c.V1); // sh         v1,0x2(t5)
                    return;
                }
            }
        }
        // This is reached on a miss, on edge contact, or when no flag in A3 allows a push.
        c.V0 = 0x0; // addu       v0,$zero,$zero
    }

    /// <summary>
    /// The entity at A0 becomes a drop. +0x30 is masked to 12 bits; values below 128 take the 3 /
    /// 0x801B6358 setup, and the rest take 0xA / 0x801B6D34 with 128 subtracted.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReplaceBreakableWithItemDrop_st0(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 24; // addiu      sp,sp,-24
        mem.WriteU32(c.SP + 0x10, c.S0); // sw         s0,0x10(sp)
        mem.WriteU32(c.SP + 0x14, c.RA); // sw         ra,0x14(sp)
        c.S0 = c.A0;
        // S0 keeps the entity because the call may clobber A0. The call sees +0x30 before masking.
        c.RA = 0x801B5E4C; // jal        PreventEntityFromRespawning_st0
        PreventEntityFromRespawning_st0(c, m);
        c.V0 = mem.ReadU16(c.S0 + 0x30); // lhu        v0,0x30(s0)
        // For example, 0x1085 masks to 133 and is stored as 5, while 0x2050 masks to 80 and is
        // stored unchanged.
        c.A0 = c.V0 & 4095;
        c.V0 = c.A0;
        c.V1 = c.V0;
        c.V0 = (uint)(c.V1 < 128 ? 1 : 0); // sltiu      v0,v1,0x80
        mem.WriteU16(c.S0 + 0x30, (ushort)c.V1); // sh         v1,0x30(s0)
        if (c.V0 != 0u) {
            c.V0 = 0x3; // addiu      v0,$zero,0x3
            mem.WriteU16(c.S0 + 0x26, (ushort)c.V0); // sh         v0,0x26(s0)
            c.V0 = 0x801B0000; // lui        v0,0x801b
            c.V0 += 0x6358; // addiu      v0,v0,0x6358
            mem.WriteU32(c.S0 + 0x28, c.V0); // sw         v0,0x28(s0)
            mem.WriteU16(c.S0 + 0x52, (ushort)0); // sh         $zero,0x52(s0)
            mem.WriteU16(c.S0 + 0x50, (ushort)0); // sh         $zero,0x50(s0)
        } else {
            c.V1 = c.A0 - 128;
            c.V0 = 0xA; // addiu      v0,$zero,0xa
            mem.WriteU16(c.S0 + 0x26, (ushort)c.V0); // sh         v0,0x26(s0)
            c.V0 = 0x801B0000; // lui        v0,0x801b
            c.V0 += 0x6D34; // addiu      v0,v0,0x6d34
            mem.WriteU32(c.S0 + 0x28, c.V0); // sw         v0,0x28(s0)
        }
        c.V0 = 0x10; // addiu      v0,$zero,0x10
        // This overwrites the masked value written earlier with the per-branch result.
        mem.WriteU16(c.S0 + 0x30, (ushort)c.V1); // sh         v1,0x30(s0)
        mem.WriteU8(c.S0 + 0x6D, (byte)c.V0); // sb         v0,0x6d(s0)
        mem.WriteU16(c.S0 + 0x2C, (ushort)0); // sh         $zero,0x2c(s0)
        c.RA = mem.ReadU32(c.SP + 0x14); // lw         ra,0x14(sp)
        c.S0 = mem.ReadU32(c.SP + 0x10); // lw         s0,0x10(sp)
        c.SP += 24; // addiu      sp,sp,0x18
    }

    /// <summary>
    /// While +0xC is non-negative, +0x84 is stepped by the signed +0x88 and copied to +8. The step
    /// reverses exactly at +65536 or -65536.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrizeDropFall_st0(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.A0 = 0x80070000; // lui        a0,0x8007
        c.A0 = mem.ReadU32(c.A0 - 0x3C48); // lw         a0,-0x3C48(a0)
        c.V0 = mem.ReadU32(c.A0 + 0xC); // lw         v0,0xc(a0)
        if ((int)c.V0 >= 0) {
            c.V0 = (uint)(short)mem.ReadU16(c.A0 + 0x88); // lh         v0,0x88(a0)
            c.V1 = mem.ReadU32(c.A0 + 0x84); // lw         v1,0x84(a0)
            // For example, 57344 plus a step of 8192 hits 65536, and the step becomes -8192. A
            // value that jumps past ±65536 never flips.
            c.V1 = c.V0 + c.V1;
            c.V0 = 65536;
            mem.WriteU32(c.A0 + 0x84, c.V1); // sw         v1,0x84(a0)
            mem.WriteU32(c.A0 + 0x8, c.V1); // sw         v1,0x8(a0)
            if (c.V1 == c.V0 || c.V1 == 4294901760) {
                c.V0 = mem.ReadU16(c.A0 + 0x88); // lhu        v0,0x88(a0)
                c.V0 = 0x0 - c.V0;
                mem.WriteU16(c.A0 + 0x88, (ushort)c.V0); // sh         v0,0x88(a0)
            }
            c.A0 = 0x80070000; // lui        a0,0x8007
            c.A0 = mem.ReadU32(c.A0 - 0x3C48); // lw         a0,-0x3C48(a0)
        }
        c.V1 = mem.ReadU32(c.A0 + 0xC); // lw         v1,0xc(a0)
        // +0xC grows by 8192 per call until it reaches 16384. Starting from 0, it goes 8192, then
        // 16384, then stays.
        c.V0 = (uint)((int)c.V1 < 16384 ? 1 : 0); // slt        v0,v1,v0
        if (c.V0 == 0u) {
            // V0 holds +0xC + 8192 either way, but the word is written only when it was below
            // 16384.
            c.V0 = c.V1 + 8192;
            return;
        }
        c.V0 = c.V1 + 8192;
        mem.WriteU32(c.A0 + 0xC, c.V0); // sw         v0,0xc(a0)
    }

    /// <summary>
    /// A0's low 16 bits select the mode. Nonzero uses FallEntity_st0 and stops on contact; zero
    /// uses PrizeDropFall_st0 and stops nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrizeDropFall2_st0(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V1 = 0x80070000; // lui        v1,0x8007
        c.V1 = mem.ReadU32(c.V1 - 0x3C48); // lw         v1,-0x3C48(v1)
        c.SP -= 64; // addiu      sp,sp,-64
        mem.WriteU32(c.SP + 0x3C, c.RA); // sw         ra,0x3c(sp)
        mem.WriteU32(c.SP + 0x38, c.S0); // sw         s0,0x38(sp)
        c.V0 = mem.ReadU32(c.V1 + 0x8); // lw         v0,0x8(v1)
        c.S0 = c.A0;
        // The upper probe at Y-7 is made only while +8 is negative. A hit there clears +0xC.
        if ((int)c.V0 < 0) {
            c.A2 = c.SP + 16; // addiu      a2,sp,0x10
            c.A3 = 0; // addu       a3,$zero,$zero
            c.A0 = (uint)(short)mem.ReadU16(c.V1 + 0x2); // lh         a0,0x2(v1)
            c.A1 = (uint)(short)mem.ReadU16(c.V1 + 0x6); // lh         a1,0x6(v1)
            c.V0 = 0x80040000; // lui        v0,0x8004
            c.V0 = mem.ReadU32(c.V0 - 0x3844); // lw         v0,-0x3844(v0)
            c.A1 = c.A1 - 7;
            c.RA = 0x801B5F94; // jalr       v0
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10); // lw         v0,0x10(sp)
            c.V0 = c.V0 & 5;
            if (c.V0 != 0u) {
                c.A2 = c.SP + 16; // addiu      a2,sp,0x10
                c.V0 = 0x80070000; // lui        v0,0x8007
                c.V0 = mem.ReadU32(c.V0 - 0x3C48); // lw         v0,-0x3C48(v0)
                mem.WriteU32(c.V0 + 0xC, 0u); // sw         $zero,0xc(v0)
            }
        }
        c.A2 = c.SP + 16; // addiu      a2,sp,0x10
        c.V0 = 0x80070000; // lui        v0,0x8007
        c.V0 = mem.ReadU32(c.V0 - 0x3C48); // lw         v0,-0x3C48(v0)
        c.A3 = 0; // addu       a3,$zero,$zero
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x2); // lh         a0,0x2(v0)
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0x6); // lh         a1,0x6(v0)
        c.V0 = 0x80040000; // lui        v0,0x8004
        c.V0 = mem.ReadU32(c.V0 - 0x3844); // lw         v0,-0x3844(v0)
        // The lower probe at Y+7 overwrites the same buffer, so all checks below use its result.
        c.A1 = c.A1 + 7;
        c.RA = 0x801B5FE4; // jalr       v0
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S0 & 65535;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU32(c.SP + 0x10); // lw         v0,0x10(sp)
            c.V0 = c.V0 & 5;
            // Result bits 1 and 4 both count as contact. With no contact, the entity moves and
            // falls.
            if (c.V0 == 0u) {
                c.RA = 0x801B600C; // jal        MoveEntity_st0
                MoveEntity_st0(c, m);
                c.RA = 0x801B6014; // jal        FallEntity_st0
                FallEntity_st0(c, m);
            } else {
                // On contact both +8 and +0xC are cleared before any position correction.
                c.A0 = 0x80070000; // lui        a0,0x8007
                c.A0 = mem.ReadU32(c.A0 - 0x3C48); // lw         a0,-0x3C48(a0)
                mem.WriteU32(c.A0 + 0x8, 0u); // sw         $zero,0x8(a0)
                mem.WriteU32(c.A0 + 0xC, 0u); // sw         $zero,0xc(a0)
                c.V0 = mem.ReadU32(c.SP + 0x10); // lw         v0,0x10(sp)
                c.V0 = c.V0 & 4;
                // Bit 4 raises the word at +4 by 8192. Otherwise the halfword at +6 gets the
                // buffer's +0x18 halfword, wrapping at 16 bits.
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU32(c.A0 + 0x4); // lw         v0,0x4(a0)
                    c.V0 = c.V0 + 8192;
                    mem.WriteU32(c.A0 + 0x4, c.V0); // sw         v0,0x4(a0)
                } else {
                    c.V0 = mem.ReadU16(c.A0 + 0x6); // lhu        v0,0x6(a0)
                    c.V1 = mem.ReadU16(c.SP + 0x28); // lhu        v1,0x28(sp)
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.A0 + 0x6, (ushort)c.V0); // sh         v0,0x6(a0)
                }
            }
        } else {
            c.V0 = mem.ReadU32(c.SP + 0x10); // lw         v0,0x10(sp)
            c.V0 = c.V0 & 5;
            if (c.V0 == 0u) {
                c.RA = 0x801B6084; // jal        MoveEntity_st0
                MoveEntity_st0(c, m);
                c.RA = 0x801B608C; // jal        PrizeDropFall_st0
                PrizeDropFall_st0(c, m);
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x3C); // lw         ra,0x3c(sp)
        c.S0 = mem.ReadU32(c.SP + 0x38); // lw         s0,0x38(sp)
        c.SP += 64; // addiu      sp,sp,0x40
    }
}
