/*
 * Two routines work on an entity record and on drawing primitives through the CPU context
 * registers and a stack frame in memory at c.SP. func_8019D564_rbo1 sets up an entity when its
 * halfword at +44 is zero, then slows the entity while +80 is at least 13, runs func_80198910 and
 * RBO1_AnimateEntity, and destroys the entity when animation returns zero. Setup takes a heading
 * from +128 and a speed from byte +133 and turns them into X and Y velocities with rsin and rcos.
 * RBO1_UnkRecursivePrimFunc1 splits a quad and a template primitive into a 3x3 grid of vertices
 * and UVs, and projects each of the four sub-quads with RotTransPers4. It then either recurses on
 * each sub-quad or, at depth 1, copies it into the next primitive of a free chain. It returns that
 * chain's next unused entry, and each caller carries it forward.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo1
{
    /// <summary>
    /// Updates the entity whose address arrives in A0 and stays in S1 through every call below. S0,
    /// S1 and RA are saved in a 32-byte frame and restored at the end. The setup block runs
    /// whenever the halfword at +44 reads zero; otherwise only the slowdown, the animation and the
    /// destroy check run.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019D564_rbo1(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 32u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.V0 = mem.ReadU16(c.S1 + 44u);
        if (c.V0 == 0)
        {
            c.A0 = 0x80090000u;
            c.A0 += 0x440u;
            c.RA = 0x8019D598u;
            RBO1_InitializeEntity(c, m);
            // Byte +24 is read before the other stores so its existing bits survive the OR with
            // 0x30 below. Byte +25 is handled the same way and gets 0x0C ORed in.
            c.V1 = mem.ReadU8(c.S1 + 24u);
            c.V0 = 2u;
            mem.WriteU16(c.S1 + 84u, (ushort)c.V0);
            c.V0 = 0x81B6u;
            mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
            c.V0 = 0x70u;
            mem.WriteU8(c.S1 + 108u, (byte)c.V0);
            c.V0 = 0xC0u;
            mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 25u);
            c.V1 |= 0x30u;
            mem.WriteU8(c.S1 + 24u, (byte)c.V1);
            // Byte +132 selects how the angle at +128 is adjusted. With 1, byte +133 may be
            // trimmed and the angle turned back. With 2, the angle turns forward by 192 times
            // +133. Any other value leaves both alone. Every path loads A0 with the high half of
            // the divide constant used at L1.
            c.V1 = mem.ReadU8(c.S1 + 132u);
            c.V0 |= 0xCu;
            mem.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.V0 = 0x1u;
            if (c.V1 == c.V0)
            {
                c.V0 = 0x2u;
            }
            else
            {
                c.V0 = 0x2u;
                {
                    var boolL1 = c.V1 == c.V0;
                    c.A0 = 0x2AAA0000u;
                    if (boolL1)
                    {
                        goto L0_2AAAA800;
                    }
                }
                goto L1_2AAAA800;
            }
            // With mode 1, a +133 value below 4 is kept. At 4 or more it loses 3, since adding
            // 0xFD wraps within the byte (5 becomes 2), and the angle drops by 0x800.
            c.V0 = mem.ReadU8(c.S1 + 133u);
            c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
            c.A0 = 0x2AAA0000u;
            if (c.V0 != 0)
            {
                goto L1_2AAAA800;
            }
            c.V0 = mem.ReadU8(c.S1 + 133u);
            c.V1 = mem.ReadU16(c.S1 + 128u);
            c.V0 += 0xFDu;
            c.V1 -= 0x800u;
            mem.WriteU8(c.S1 + 133u, (byte)c.V0);
            mem.WriteU16(c.S1 + 128u, (ushort)c.V1);
            goto L1_2AAAA800;
        // Mode 2 adds 192*b to the angle, computed as ((b<<1)+b)<<6. With b = 4 the angle advances
        // by 768.
        L0_2AAAA800:
            c.V0 = mem.ReadU8(c.S1 + 133u);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V0 = mem.ReadU16(c.S1 + 128u);
            c.V1 <<= 6;
            c.V0 += c.V1;
            mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
        // Speed is 320*b divided by 24. HI of the product with 0x2AAAAAAB is about one sixth of
        // it, the arithmetic shift by 2 divides by four more, and subtracting the sign bit makes
        // negative values round toward zero. With b = 3, 960 gives HI 160 and S0 = 40; with b = 4,
        // 1280 gives 213 and S0 = 53.
        L1_2AAAA800:
            c.V0 = mem.ReadU8(c.S1 + 133u);
            c.A0 = (uint)(c.A0 | 0xAAABu);
            c.V1 = c.V0 << 2;
            c.V1 += c.V0;
            c.V1 <<= 6;
            c.LO = (uint)((int)c.V1 * (long)(int)c.A0);
            c.HI = (uint)(((int)c.V1 * (long)(int)c.A0) >> 32);
            c.V0 = mem.ReadU16(c.S1 + 128u);
            // The angle is wrapped to 0..0xFFF and written back before rsin and rcos read it
            // sign-extended, so they receive a value in 0..4095. The same wrapped value is also
            // stored at +30.
            c.V0 = (uint)((ushort)c.V0 & (ushort)0xFFFu);
            mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 128u);
            c.V1 = (uint)((int)c.V1 >> 31);
            mem.WriteU16(c.S1 + 30u, (ushort)c.V0);
            c.S0 = c.HI;
            c.S0 = (uint)((int)c.S0 >> 2);
            c.S0 -= c.V1;
            c.RA = 0x8019D684u;
            // This code relies on S0 still holding the speed after rsin and rcos return, because
            // both products below use it.
            SoTN_main.rsin(c, m);
            // Only the low 32 bits in LO are kept. X velocity at +8 is speed times the sine
            // result. Y velocity at +12 is the negated cosine product, so angle 0 with a positive
            // cosine yields a negative value at +12.
            c.LO = (uint)((int)c.S0 * (long)(int)c.V0);
            c.HI = (uint)(((int)c.S0 * (long)(int)c.V0) >> 32);
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 128u);
            c.V0 = c.LO;
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 0x8019D698u;
            SoTN_main.rcos(c, m);
            c.LO = (uint)((int)c.S0 * (long)(int)c.V0);
            c.HI = (uint)(((int)c.S0 * (long)(int)c.V0) >> 32);
            c.V0 = c.LO;
            c.V0 = 0 - c.V0;
            mem.WriteU32(c.S1 + 12u, c.V0);
        }
        // While the halfword at +80 is 13 or more, each call scales both 32-bit velocities at +8
        // and +12 to three quarters. Adding 3 to a negative value before the shift makes the
        // divide by 4 truncate toward zero, and the quotient is then tripled. So 100 becomes 75
        // and -10 becomes -6, and repeated calls shrink both values to zero.
        c.V0 = mem.ReadU16(c.S1 + 80u);
        c.V0 = (uint)(c.V0 < 13u ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V1 = mem.ReadU32(c.S1 + 8u);
            if ((int)c.V1 < 0)
            {
                c.V1 += 3u;
            }
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V0 = c.V1 << 1;
            c.A0 = mem.ReadU32(c.S1 + 12u);
            c.V0 += c.V1;
            // Both branches store +8; they differ only in the +3 bias applied to a negative +12
            // value.
            if ((int)c.A0 >= 0)
            {
                mem.WriteU32(c.S1 + 8u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 8u, c.V0);
                c.A0 += 3u;
            }
            c.V1 = (uint)((int)c.A0 >> 2);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            mem.WriteU32(c.S1 + 12u, c.V0);
        }
        c.RA = 0x8019D704u;
        func_80198910(c, m);
        c.A0 = 0x80090000u;
        c.A0 += 0x124Cu;
        c.A1 = c.S1;
        c.RA = 0x8019D714u;
        // RBO1_AnimateEntity gets a fixed table address in A0 and the entity in A1. A zero in V0
        // hands the entity to DestroyEntity_rbo1, and the saved registers are still restored
        // afterwards.
        RBO1_AnimateEntity(c, m);
        if (c.V0 == 0)
        {
            c.A0 = c.S1;
            c.RA = 0x8019D724u;
            DestroyEntity_rbo1(c, m);
        }
        // Restores RA, S1 and S0 from the frame and releases its 32 bytes.
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP += 32u;
    }

    /// <summary>
    /// Subdivides a quad whose four corners are 8-byte vertices pointed to by A0..A3, each holding
    /// three signed 16-bit coordinates read unaligned. The caller's stack slots give the template
    /// primitive (+16), the remaining depth (+20), a free-primitive cursor (+24) and a scratch
    /// buffer (+28). V0 returns the next unused cursor, or 0 when the cursor was 0 or the chain ran
    /// out.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO1_UnkRecursivePrimFunc1(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 128u;
        c.T0 = c.A0;
        // SP was already lowered by 128, so +144, +148, +152 and +156 here are the caller's +16,
        // +20, +24 and +28.
        c.T3 = mem.ReadU32(c.SP + 152u);
        c.T4 = mem.ReadU32(c.SP + 156u);
        c.T5 = mem.ReadU32(c.SP + 144u);
        c.T1 = c.A1;
        mem.WriteU32(c.SP + 124u, c.RA);
        mem.WriteU32(c.SP + 120u, c.FP);
        mem.WriteU32(c.SP + 116u, c.S7);
        mem.WriteU32(c.SP + 112u, c.S6);
        mem.WriteU32(c.SP + 108u, c.S5);
        mem.WriteU32(c.SP + 104u, c.S4);
        mem.WriteU32(c.SP + 100u, c.S3);
        mem.WriteU32(c.SP + 96u, c.S2);
        mem.WriteU32(c.SP + 92u, c.S1);
        // A zero cursor returns 0 at once without touching the scratch buffer.
        if (c.T3 == 0)
        {
            mem.WriteU32(c.SP + 88u, c.S0);
            goto L1_RBO1_UnkRecursivePrimFunc1;
        }
        mem.WriteU32(c.SP + 88u, c.S0);
        // Each level lays out its scratch space from T2. The first 0x34 bytes hold this level's
        // primitive copy, the next 0x48 bytes at S5 hold the 3x3 vertex grid, and 0x14 bytes at S6
        // hold the 3x3 grid of u,v byte pairs. T4 ends 0x90 bytes further on and is what a deeper
        // level receives, so each level of recursion uses another 0x90 bytes.
        c.T2 = c.T4;
        c.T4 += 0x34u;
        c.S5 = c.T4;
        c.T4 += 0x48u;
        // Left/right word pairs copy each corner even from an unaligned address. The corners land
        // in grid cells 0, 2, 6 and 8 at offsets 0, 16, 48 and 64.
        c.V0 = mem.ReadWordLeft(c.V0, c.T0 + 3u);
        c.V0 = mem.ReadWordRight(c.V0, c.T0 + 0u);
        c.V1 = mem.ReadWordLeft(c.V1, c.T0 + 7u);
        c.V1 = mem.ReadWordRight(c.V1, c.T0 + 4u);
        mem.WriteWordLeft(c.S5 + 3u, c.V0);
        mem.WriteWordRight(c.S5 + 0u, c.V0);
        mem.WriteWordLeft(c.S5 + 7u, c.V1);
        mem.WriteWordRight(c.S5 + 4u, c.V1);
        c.V0 = mem.ReadWordLeft(c.V0, c.T1 + 3u);
        c.V0 = mem.ReadWordRight(c.V0, c.T1 + 0u);
        c.V1 = mem.ReadWordLeft(c.V1, c.T1 + 7u);
        c.V1 = mem.ReadWordRight(c.V1, c.T1 + 4u);
        mem.WriteWordLeft(c.S5 + 19u, c.V0);
        mem.WriteWordRight(c.S5 + 16u, c.V0);
        mem.WriteWordLeft(c.S5 + 23u, c.V1);
        mem.WriteWordRight(c.S5 + 20u, c.V1);
        c.V0 = mem.ReadWordLeft(c.V0, c.A2 + 3u);
        c.V0 = mem.ReadWordRight(c.V0, c.A2 + 0u);
        c.V1 = mem.ReadWordLeft(c.V1, c.A2 + 7u);
        c.V1 = mem.ReadWordRight(c.V1, c.A2 + 4u);
        mem.WriteWordLeft(c.S5 + 51u, c.V0);
        mem.WriteWordRight(c.S5 + 48u, c.V0);
        mem.WriteWordLeft(c.S5 + 55u, c.V1);
        mem.WriteWordRight(c.S5 + 52u, c.V1);
        c.V0 = mem.ReadWordLeft(c.V0, c.A3 + 3u);
        c.V0 = mem.ReadWordRight(c.V0, c.A3 + 0u);
        c.V1 = mem.ReadWordLeft(c.V1, c.A3 + 7u);
        c.V1 = mem.ReadWordRight(c.V1, c.A3 + 4u);
        mem.WriteWordLeft(c.S5 + 67u, c.V0);
        mem.WriteWordRight(c.S5 + 64u, c.V0);
        mem.WriteWordLeft(c.S5 + 71u, c.V1);
        mem.WriteWordRight(c.S5 + 68u, c.V1);
        c.S6 = c.T4;
        c.T4 += 0x14u;
        c.A3 = c.T2;
        c.A2 = c.T5;
        // A2 and A3 become the template and this level's primitive copy. T0 is the template plus
        // 0x30, where the 16-byte copy loop stops.
        c.T0 = c.A2 + 0x30u;
        // Each edge midpoint is the rounded average (a+b+1)>>1 of signed coordinates: cell 1 from
        // 0 and 2, cell 7 from 6 and 8, cell 3 from 0 and 6, cell 5 from 2 and 8. For 3 and 4 this
        // gives 4; for -3 and -4 it gives -3.
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 0u);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 16u);
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 18u);
        c.V0 += c.V1;
        c.V0 += 1u;
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 2u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 8u, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 4u);
        c.V1 += c.A0;
        c.V1 += 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 20u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S5 + 10u, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 48u);
        c.V0 += c.A0;
        c.V0 += 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 64u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 12u, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 50u);
        c.V1 += c.A0;
        c.V1 += 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 66u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S5 + 56u, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 52u);
        c.V0 += c.A0;
        c.V0 += 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 68u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 58u, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 0u);
        c.V1 += c.A0;
        c.V1 += 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 48u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S5 + 60u, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 2u);
        c.V0 += c.A0;
        c.V0 += 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 50u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 24u, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 4u);
        c.V1 += c.A0;
        c.V1 += 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 52u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S5 + 26u, (ushort)c.V1);
        c.V0 += c.A0;
        c.V0 += 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 28u, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 16u);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 64u);
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 66u);
        c.V0 += c.V1;
        c.V0 += 1u;
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 18u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 40u, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 20u);
        c.V1 += c.A0;
        c.V1 += 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 68u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S5 + 42u, (ushort)c.V1);
        // The centre, cell 4, is averaged from cells 3 and 5, so those must already be written.
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 24u);
        c.V0 += c.A0;
        c.V0 += 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 40u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 44u, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 42u);
        c.V1 += c.A0;
        c.V1 += 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 26u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S5 + 32u, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 44u);
        c.A0 += c.V0;
        c.A0 += 1u;
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 28u);
        c.A0 = (uint)((int)c.A0 >> 1);
        mem.WriteU16(c.S5 + 34u, (ushort)c.A0);
        c.V0 += c.V1;
        c.V0 += 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 36u, (ushort)c.V0);
        // The template's u,v pairs at offsets 12, 24, 36 and 48 fill UV cells 0, 2, 6 and 8, two
        // bytes per cell from S6.
        c.V0 = (uint)(sbyte)mem.ReadU8(c.T5 + 12u);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.T5 + 13u);
        mem.WriteU8(c.S6 + 0u, (byte)c.V0);
        mem.WriteU8(c.S6 + 1u, (byte)c.V1);
        c.V0 = (uint)(sbyte)mem.ReadU8(c.T5 + 24u);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.T5 + 25u);
        mem.WriteU8(c.S6 + 4u, (byte)c.V0);
        mem.WriteU8(c.S6 + 5u, (byte)c.V1);
        c.V0 = (uint)(sbyte)mem.ReadU8(c.T5 + 36u);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.T5 + 37u);
        mem.WriteU8(c.S6 + 12u, (byte)c.V0);
        mem.WriteU8(c.S6 + 13u, (byte)c.V1);
        c.V0 = (uint)(sbyte)mem.ReadU8(c.T5 + 48u);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.T5 + 49u);
        mem.WriteU8(c.S6 + 16u, (byte)c.V0);
        mem.WriteU8(c.S6 + 17u, (byte)c.V1);
        // UV midpoints use the same rounded average on unsigned bytes, in the order cells 1, 7, 3,
        // 5, then centre 4 from 3 and 5. For example 200 and 255 give 228, and the largest result,
        // 255, still fits a byte.
        c.V0 = mem.ReadU8(c.S6 + 0u);
        c.V1 = mem.ReadU8(c.S6 + 4u);
        c.A0 = mem.ReadU8(c.S6 + 5u);
        c.V0 += c.V1;
        c.V0 += 1u;
        c.V1 = mem.ReadU8(c.S6 + 1u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S6 + 2u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S6 + 12u);
        c.V1 += c.A0;
        c.V1 += 1u;
        c.A0 = mem.ReadU8(c.S6 + 16u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S6 + 3u, (byte)c.V1);
        c.V0 += c.A0;
        c.V0 += 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S6 + 14u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S6 + 13u);
        c.V1 = mem.ReadU8(c.S6 + 17u);
        c.A0 = mem.ReadU8(c.S6 + 12u);
        c.V0 += c.V1;
        c.V0 += 1u;
        c.V1 = mem.ReadU8(c.S6 + 0u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S6 + 15u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S6 + 1u);
        c.V1 += c.A0;
        c.V1 += 1u;
        c.A0 = mem.ReadU8(c.S6 + 13u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S6 + 6u, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S6 + 4u);
        c.V0 += c.A0;
        c.V0 += 1u;
        c.A0 = mem.ReadU8(c.S6 + 16u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S6 + 7u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S6 + 5u);
        c.V1 += c.A0;
        c.V1 += 1u;
        c.A0 = mem.ReadU8(c.S6 + 17u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S6 + 10u, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S6 + 6u);
        c.V0 += c.A0;
        c.V0 += 1u;
        c.A0 = mem.ReadU8(c.S6 + 10u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S6 + 11u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S6 + 7u);
        c.V1 += c.A0;
        c.V1 += 1u;
        c.A0 = mem.ReadU8(c.S6 + 11u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S6 + 8u, (byte)c.V1);
        c.V0 += c.A0;
        c.V0 += 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S6 + 9u, (byte)c.V0);
    // Copies 52 bytes: three 16-byte passes up to template+0x30, then one trailing word.
    L5_RBO1_UnkRecursivePrimFunc1:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU32(c.A2 + 0u);
        c.V1 = mem.ReadU32(c.A2 + 4u);
        c.A0 = mem.ReadU32(c.A2 + 8u);
        c.A1 = mem.ReadU32(c.A2 + 12u);
        mem.WriteU32(c.A3 + 0u, c.V0);
        mem.WriteU32(c.A3 + 4u, c.V1);
        mem.WriteU32(c.A3 + 8u, c.A0);
        mem.WriteU32(c.A3 + 12u, c.A1);
        c.A2 += 0x10u;
        if (c.A2 != c.T0)
        {
            c.A3 += 0x10u;
            goto L5_RBO1_UnkRecursivePrimFunc1;
        }
        c.A3 += 0x10u;
        c.V0 = mem.ReadU32(c.A2 + 0u);
        mem.WriteU32(c.A3 + 0u, c.V0);
        // S4 walks a table of signed 16-bit grid indices, four per pass, and SP+48 counts the four
        // passes, one per sub-quad. S4 is restored by each callee's epilogue, so a recursive call
        // leaves this level's position intact. SP+56 keeps the stop address for the leaf copy.
        c.S4 = 0x80090000u;
        c.S4 += 0x13BCu;
        mem.WriteU32(c.SP + 48u, 0u);
        c.T6 = c.T2 + 0x30u;
        mem.WriteU32(c.SP + 56u, c.T6);
    L0_RBO1_UnkRecursivePrimFunc1:
        Interrupts.Poll(c, m);
        c.S0 = (uint)(short)mem.ReadU16(c.S4 + 0u);
        c.S4 += 2u;
        c.S1 = (uint)(short)mem.ReadU16(c.S4 + 0u);
        c.S4 += 2u;
        c.S2 = (uint)(short)mem.ReadU16(c.S4 + 0u);
        c.S4 += 2u;
        c.S3 = (uint)(short)mem.ReadU16(c.S4 + 0u);
        c.S4 += 2u;
        // Outgoing slots SP+16..+28 direct RotTransPers4's four screen positions into this level's
        // primitive at +8, +20, +32 and +44. SP+32 and SP+36 point at local words SP+40 and SP+44.
        // T0..T4 are parked in the frame because the call may change them.
        c.V0 = c.T2 + 8u;
        mem.WriteU32(c.SP + 16u, c.V0);
        c.V0 = c.T2 + 20u;
        mem.WriteU32(c.SP + 20u, c.V0);
        c.V0 = c.T2 + 32u;
        mem.WriteU32(c.SP + 24u, c.V0);
        c.V0 = c.T2 + 44u;
        mem.WriteU32(c.SP + 28u, c.V0);
        c.V0 = c.SP + 40u;
        mem.WriteU32(c.SP + 32u, c.V0);
        c.V0 = c.SP + 44u;
        mem.WriteU32(c.SP + 36u, c.V0);
        mem.WriteU32(c.SP + 72u, c.T2);
        mem.WriteU32(c.SP + 76u, c.T3);
        mem.WriteU32(c.SP + 80u, c.T4);
        // A grid index times 8 gives the vertex address; index 4, for example, selects the centre
        // at S5+32.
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
        mem.WriteU32(c.SP + 64u, c.T0);
        mem.WriteU32(c.SP + 68u, c.T1);
        c.RA = 0x8019DBA0u;
        SoTN_main.RotTransPers4(c, m);
        // An index times 2 selects each corner's u,v pair, which is copied to primitive offsets
        // 12, 24, 36 and 48 so the UVs follow the sub-quad.
        c.S0 = c.S0 << 1;
        c.S0 += c.S6;
        c.S1 = c.S1 << 1;
        c.S1 += c.S6;
        c.S2 = c.S2 << 1;
        c.S2 += c.S6;
        c.S3 = c.S3 << 1;
        c.T2 = mem.ReadU32(c.SP + 72u);
        c.S3 += c.S6;
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S0 + 0u);
        c.A0 = (uint)(sbyte)mem.ReadU8(c.S0 + 1u);
        mem.WriteU8(c.T2 + 12u, (byte)c.V1);
        mem.WriteU8(c.T2 + 13u, (byte)c.A0);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S1 + 0u);
        c.A0 = (uint)(sbyte)mem.ReadU8(c.S1 + 1u);
        mem.WriteU8(c.T2 + 24u, (byte)c.V1);
        mem.WriteU8(c.T2 + 25u, (byte)c.A0);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S2 + 0u);
        c.A0 = (uint)(sbyte)mem.ReadU8(c.S2 + 1u);
        mem.WriteU8(c.T2 + 36u, (byte)c.V1);
        mem.WriteU8(c.T2 + 37u, (byte)c.A0);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S3 + 0u);
        c.A0 = (uint)(sbyte)mem.ReadU8(c.S3 + 1u);
        mem.WriteU8(c.T2 + 48u, (byte)c.V1);
        mem.WriteU8(c.T2 + 49u, (byte)c.A0);
        // V1 keeps RotTransPers4's return value for the leaf test. The depth slot at SP+148
        // decides between recursing and emitting.
        c.V1 = c.V0;
        c.V0 = 0x1u;
        c.T0 = mem.ReadU32(c.SP + 64u);
        c.T1 = mem.ReadU32(c.SP + 68u);
        c.T3 = mem.ReadU32(c.SP + 76u);
        c.T6 = mem.ReadU32(c.SP + 148u);
        c.T4 = mem.ReadU32(c.SP + 80u);
        if (c.T6 != c.V0)
        {
            c.A0 = c.T1;
            goto L2_RBO1_UnkRecursivePrimFunc1;
        }
        // At depth 1 the sub-quad is emitted only when that return value is positive; otherwise
        // the pass ends with the cursor unchanged.
        c.A0 = c.T1;
        if ((int)c.V1 <= 0)
        {
            c.A3 = c.T3;
            goto L3_RBO1_UnkRecursivePrimFunc1;
        }
        c.A3 = c.T3;
        // The cursor's first word names the next free primitive. It is read before the 52-byte
        // copy overwrites it and written back after, so the chain survives. The cursor then moves
        // to that entry, and a zero entry ends this call with 0.
        c.T0 = mem.ReadU32(c.T3 + 0u);
        c.A2 = c.T2;
    L6_RBO1_UnkRecursivePrimFunc1:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU32(c.A2 + 0u);
        c.V1 = mem.ReadU32(c.A2 + 4u);
        c.A0 = mem.ReadU32(c.A2 + 8u);
        c.A1 = mem.ReadU32(c.A2 + 12u);
        mem.WriteU32(c.A3 + 0u, c.V0);
        mem.WriteU32(c.A3 + 4u, c.V1);
        mem.WriteU32(c.A3 + 8u, c.A0);
        mem.WriteU32(c.A3 + 12u, c.A1);
        c.A2 += 0x10u;
        c.T6 = mem.ReadU32(c.SP + 56u);
        if (c.A2 != c.T6)
        {
            c.A3 += 0x10u;
            goto L6_RBO1_UnkRecursivePrimFunc1;
        }
        c.A3 += 0x10u;
        c.V0 = mem.ReadU32(c.A2 + 0u);
        mem.WriteU32(c.A3 + 0u, c.V0);
        mem.WriteU32(c.T3 + 0u, c.T0);
        c.T3 = c.T0;
        if (c.T3 != 0)
        {
            goto L3_RBO1_UnkRecursivePrimFunc1;
        }
    L1_RBO1_UnkRecursivePrimFunc1:
        c.V0 = 0u;
        goto L4_RBO1_UnkRecursivePrimFunc1;
    // For a deeper level, the sub-quad's vertex pointers go in A0..A3. The outgoing slots pass
    // this primitive as template, depth minus one, the current cursor and the advanced scratch
    // pointer. The returned value replaces the cursor, so after a 0 every later call at that level
    // returns at once.
    L2_RBO1_UnkRecursivePrimFunc1:
        c.A1 = c.T0;
        c.A2 = c.FP;
        c.T6 = mem.ReadU32(c.SP + 148u);
        c.A3 = c.S7;
        mem.WriteU32(c.SP + 16u, c.T2);
        mem.WriteU32(c.SP + 24u, c.T3);
        mem.WriteU32(c.SP + 28u, c.T4);
        mem.WriteU32(c.SP + 72u, c.T2);
        mem.WriteU32(c.SP + 80u, c.T4);
        c.V0 = c.T6 - 1u;
        mem.WriteU32(c.SP + 20u, c.V0);
        c.RA = 0x8019DCC0u;
        RBO1_UnkRecursivePrimFunc1(c, m);
        c.T3 = c.V0;
        c.T4 = mem.ReadU32(c.SP + 80u);
        c.T2 = mem.ReadU32(c.SP + 72u);
    // Advances the pass counter; after the fourth sub-quad the current cursor becomes the return
    // value.
    L3_RBO1_UnkRecursivePrimFunc1:
        c.T6 = mem.ReadU32(c.SP + 48u);
        c.T6 += 1u;
        c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);
        if (c.V0 != 0)
        {
            mem.WriteU32(c.SP + 48u, c.T6);
            goto L0_RBO1_UnkRecursivePrimFunc1;
        }
        mem.WriteU32(c.SP + 48u, c.T6);
        c.V0 = c.T3;
    L4_RBO1_UnkRecursivePrimFunc1:
        c.RA = mem.ReadU32(c.SP + 124u);
        c.FP = mem.ReadU32(c.SP + 120u);
        c.S7 = mem.ReadU32(c.SP + 116u);
        c.S6 = mem.ReadU32(c.SP + 112u);
        c.S5 = mem.ReadU32(c.SP + 108u);
        c.S4 = mem.ReadU32(c.SP + 104u);
        c.S3 = mem.ReadU32(c.SP + 100u);
        c.S2 = mem.ReadU32(c.SP + 96u);
        c.S1 = mem.ReadU32(c.SP + 92u);
        c.S0 = mem.ReadU32(c.SP + 88u);
        c.SP += 128u;
    }
}
