/*
 * Updates one fireball entity whose pointer arrives in A0 and stays in S1 for the whole call. When
 * the halfword at offset 44 is zero, it calls RNO0_InitializeEntity, writes fixed field values and
 * adjusts the angle at offset 128 by the bytes at 132 and 133. It then sets the words at 8 and 12
 * from rsin and rcos of that angle, each scaled by a factor taken from byte 133. On every call it
 * scales both words by three quarters once the halfword at 80 is 13 or more, calls func_801BAAF0,
 * and destroys the entity when the routine reached through Dispatcher.Call returns zero.
 */
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;


namespace Recompiled;

public static partial class SoTN_rno0
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO0_EntityBigRedFireball(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // Opens a 32-byte frame for S0, S1 and RA; S1 survives the calls, so the entity pointer is
        // still there after each one, and all three are restored at the end.
        c.SP = c.SP - 32u;
        ps.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 24u, c.RA);
        ps.WriteU32(c.SP + 16u, c.S0);
        c.V0 = ps.ReadU16(c.S1 + 44u);
        if (c.V0 == 0)
        {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2640u;
            c.RA = 2149316484u;
            RNO0_InitializeEntity(c, m);
            c.V1 = ps.ReadU8(c.S1 + 24u);
            c.V0 = 2;
            ps.WriteU16(c.S1 + 84u, (ushort)c.V0);
            c.V0 = 33206;
            ps.WriteU16(c.S1 + 22u, (ushort)c.V0);
            c.V0 = 112;
            ps.WriteU8(c.S1 + 108u, (byte)c.V0);
            c.V0 = 192;
            ps.WriteU16(c.S1 + 36u, (ushort)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 25u);
            c.V1 = c.V1 | 48u;
            ps.WriteU8(c.S1 + 24u, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S1 + 132u);
            c.V0 = c.V0 | 12u;
            ps.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.V0 = 1;
            // Mode 1 in byte 132: once byte 133 is 4 or more it drops by 3 (adding 253 wraps
            // within the byte, so 5 becomes 2), and the angle at 128 moves back by 2048.
            if (c.V1 == c.V0)
            {
                c.V0 = ps.ReadU8(c.S1 + 133u);
                c.V0 = c.V0 < 4u ? 1u : 0u;
                c.A0 = 715784192u;
                if (c.V0 == 0)
                {
                    c.V0 = ps.ReadU8(c.S1 + 133u);
                    c.V1 = ps.ReadU16(c.S1 + 128u);
                    c.V0 = c.V0 + 253u;
                    c.V1 = c.V1 - 2048u;
                    ps.WriteU8(c.S1 + 133u, (byte)c.V0);
                    ps.WriteU16(c.S1 + 128u, (ushort)c.V1);
                }
            }
            else
            {
                c.V0 = 2;
                c.A0 = 715784192u;
                // Mode 2 adds byte 133 times 192 (times 3, then shifted left 6) to the angle, so
                // byte 133 = 2 adds 384; any other mode leaves the angle unchanged.
                if (c.V1 == c.V0)
                {
                    c.V0 = ps.ReadU8(c.S1 + 133u);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = ps.ReadU16(c.S1 + 128u);
                    c.V1 = c.V1 << 6;
                    c.V0 = c.V0 + c.V1;
                    ps.WriteU16(c.S1 + 128u, (ushort)c.V0);
                }
            }
            c.V0 = ps.ReadU8(c.S1 + 133u);
            c.A0 = c.A0 | 43691u;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 6;
            // V1 is byte 133 times 320; the high word of this product, shifted right 2 with V1's
            // sign bit subtracted, is V1 divided by 24 rounded toward zero, so byte 133 = 3 gives
            // V1 = 960 and factor S0 = 40.
            long result = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)result;
            c.HI = (uint)(result >> 32);
            c.V0 = ps.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 & 4095u;
            ps.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.A0 = ps.ReadU16(c.S1 + 128u);
            c.A0 = (uint)(int)(short)c.A0;
            c.V1 = (uint)((int)c.V1 >> 31);
            ps.WriteU16(c.S1 + 30u, (ushort)c.V0);
            c.S0 = c.HI;
            c.S0 = (uint)((int)c.S0 >> 2);
            c.S0 = c.S0 - c.V1;
            c.RA = 2149316720u;
            // A0 carries the angle, now in 0..4095; the factor times the value rsin leaves in V0
            // becomes the word at offset 8.
            SoTN_main.rsin(c, m);
            long result2 = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)result2;
            c.HI = (uint)(result2 >> 32);
            c.A0 = ps.ReadU16(c.S1 + 128u);
            c.A0 = (uint)(int)(short)c.A0;
            c.V0 = c.LO;
            ps.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149316740u;
            // The factor times the rcos result, negated, becomes the word at 12, so a positive
            // cosine stores a negative value.
            SoTN_main.rcos(c, m);
            long result3 = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)result3;
            c.HI = (uint)(result3 >> 32);
            c.V0 = c.LO;
            c.V0 = 0u - c.V0;
            ps.WriteU32(c.S1 + 12u, c.V0);
        }
        c.V0 = ps.ReadU16(c.S1 + 80u);
        c.V0 = c.V0 < 13u ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V1 = ps.ReadU32(c.S1 + 8u);
            // Adding 3 before the arithmetic shift makes the divide by 4 round toward zero: -10
            // gives -7, then -2, then -6, while 10 gives 2, then 6.
            if ((int)c.V1 < 0)
            {
                c.V1 = c.V1 + 3u;
            }
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V0 = c.V1 << 1;
            c.A0 = ps.ReadU32(c.S1 + 12u);
            c.V0 = c.V0 + c.V1;
            ps.WriteU32(c.S1 + 8u, c.V0);
            if ((int)c.A0 < 0)
            {
                c.A0 = c.A0 + 3u;
            }
            c.V1 = (uint)((int)c.A0 >> 2);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            ps.WriteU32(c.S1 + 12u, c.V0);
        }
        c.RA = 2149316848u;
        func_801BAAF0(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 6340u;
        c.A1 = c.S1;
        c.RA = 2149316864u;
        // A zero in V0 from this call, made with the entity in A1, removes the entity through
        // DestroyEntity_rno0.
        Dispatcher.Call(c, m, 2149296236u);
        if (c.V0 == 0)
        {
            c.A0 = c.S1;
            c.RA = 2149316880u;
            DestroyEntity_rno0(c, m);
        }
        c.RA = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

}
