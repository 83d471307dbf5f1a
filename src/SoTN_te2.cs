using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te2
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80181C54(CpuContext c, IMemory m)
    {
        c.S0 = 0u;
        Dispatcher.Call(c, m, 0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80182544(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.T8 = unchecked((uint)(sbyte)ps.ReadU8(9288));
        c.T8 = unchecked((uint)(sbyte)ps.ReadU8(9308));
        c.T8 = unchecked((uint)(sbyte)ps.ReadU8(9328));
        c.T8 = unchecked((uint)(sbyte)ps.ReadU8(9348));
        Dispatcher.Call(c, m, 0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80182F44(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.T8 = unchecked((uint)(sbyte)ps.ReadU8(11848));
        {
            long _mulRes9 = 0L;
            c.LO = unchecked((uint)_mulRes9);
            c.HI = unchecked((uint)(_mulRes9 >> 32));
        }
        c.T8 = unchecked((uint)(sbyte)ps.ReadU8(11876));
        c.T8 = unchecked((uint)(sbyte)ps.ReadU8(11904));
        c.T8 = unchecked((uint)(sbyte)ps.ReadU8(11932));
        Dispatcher.Call(c, m, 0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80183118(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.T8 = unchecked((uint)(sbyte)ps.ReadU8(12472));
        c.T8 = unchecked((uint)(sbyte)ps.ReadU8(12500));
        c.T8 = unchecked((uint)(sbyte)ps.ReadU8(12508));
        Dispatcher.Call(c, m, 0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80183134(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.T8 = unchecked((uint)(sbyte)ps.ReadU8(12516));
        c.T8 = unchecked((uint)(sbyte)ps.ReadU8(12524));
        c.T8 = unchecked((uint)(sbyte)ps.ReadU8(12532));
        Dispatcher.Call(c, m, 0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B6118(CpuContext c, IMemory m)
    {
        {
            // LO and HI receive the low and high words of the signed 64-bit product, as a MIPS
            // mult leaves them, before control passes to the address in V0. For example, 0x10000 *
            // 0x10000 gives LO 0 and HI 1, and -1 * 2 gives LO 0xFFFFFFFE and HI 0xFFFFFFFF.
            long _mulRes0 = (long)(int)c.V0 * (int)c.S0;
            c.LO = unchecked((uint)_mulRes0);
            c.HI = unchecked((uint)(_mulRes0 >> 32));
        }
        Dispatcher.Call(c, m, c.V0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B6210(CpuContext c, IMemory m)
    {
        {
            long _mulRes0 = (long)(int)c.V0 * (int)c.S0;
            c.LO = unchecked((uint)_mulRes0);
            c.HI = unchecked((uint)(_mulRes0 >> 32));
        }
        Dispatcher.Call(c, m, c.V0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B6508(CpuContext c, IMemory m)
    {
        {
            long _mulRes0 = (long)(int)c.V0 * (int)c.S0;
            c.LO = unchecked((uint)_mulRes0);
            c.HI = unchecked((uint)(_mulRes0 >> 32));
        }
        Dispatcher.Call(c, m, c.V0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B6600(CpuContext c, IMemory m)
    {
        {
            long _mulRes0 = (long)(int)c.V0 * (int)c.S0;
            c.LO = unchecked((uint)_mulRes0);
            c.HI = unchecked((uint)(_mulRes0 >> 32));
        }
        Dispatcher.Call(c, m, c.V0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B66B4(CpuContext c, IMemory m)
    {
        {
            // This works the same way, but At is both the multiplicand and the jump target.
            long _mulRes0 = (long)(int)c.At * (int)c.S0;
            c.LO = unchecked((uint)_mulRes0);
            c.HI = unchecked((uint)(_mulRes0 >> 32));
        }
        Dispatcher.Call(c, m, c.At);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B6B9C(CpuContext c, IMemory m)
    {
        {
            long _mulRes0 = (long)(int)c.V0 * (int)c.S0;
            c.LO = unchecked((uint)_mulRes0);
            c.HI = unchecked((uint)(_mulRes0 >> 32));
        }
        Dispatcher.Call(c, m, c.V0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B6C94(CpuContext c, IMemory m)
    {
        {
            long _mulRes0 = (long)(int)c.V0 * (int)c.S0;
            c.LO = unchecked((uint)_mulRes0);
            c.HI = unchecked((uint)(_mulRes0 >> 32));
        }
        Dispatcher.Call(c, m, c.V0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B6E84(CpuContext c, IMemory m)
    {
        {
            long _mulRes0 = (long)(int)c.V0 * (int)c.S0;
            c.LO = unchecked((uint)_mulRes0);
            c.HI = unchecked((uint)(_mulRes0 >> 32));
        }
        Dispatcher.Call(c, m, c.V0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B6F7C(CpuContext c, IMemory m)
    {
        {
            long _mulRes0 = (long)(int)c.V0 * (int)c.S0;
            c.LO = unchecked((uint)_mulRes0);
            c.HI = unchecked((uint)(_mulRes0 >> 32));
        }
        Dispatcher.Call(c, m, c.V0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B7030(CpuContext c, IMemory m)
    {
        {
            long _mulRes0 = (long)(int)c.At * (int)c.S0;
            c.LO = unchecked((uint)_mulRes0);
            c.HI = unchecked((uint)(_mulRes0 >> 32));
        }
        Dispatcher.Call(c, m, c.At);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B9724(CpuContext c, IMemory m)
    {
        _ = c.At;
        {
            long _mulRes9 = 0L;
            c.LO = unchecked((uint)_mulRes9);
            c.HI = unchecked((uint)(_mulRes9 >> 32));
        }
        Dispatcher.Call(c, m, 0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BB9AC(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, c.V0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_EntityBackgroundBlock(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // S0, S1 and RA are saved in a 32-byte frame and restored at exit because the calls below
        // overwrite them.
        c.SP -= 32u;
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 24u, c.RA);
        ps.WriteU32(c.SP + 20u, c.S1);
        c.V0 = ps.ReadU16(c.S0 + 44u);
        c.S1 = ps.ReadU16(c.S0 + 48u);
        // Setup runs once, when the step at +44 is 0. The animation call below runs on every
        // frame, including the first.
        if (c.V0 != 0u) 
        {
            c.V0 = c.S1 << 2;
        }
        else
        {
            c.V0 = c.S1 << 2;
            // Params at +48 indexes every table with no bound check, so it must stay within each
            // table's length. The u16 and byte tables are stepped by params*2, and the u32 tables
            // by params*4.
            c.A0 = (uint)2149056512u;
            c.A0 = c.A0 + 2392u;
            c.RA = (uint)2149324172u;
            TE2_InitializeEntity(c, m);
            c.A0 = c.S1 & 65535u;
            c.V1 = c.A0 << 1;
            c.At = (uint)2149056512u;
            c.At = c.At + unchecked(c.V1);
            c.V0 = ps.ReadU16(c.At + 2944u);
            ps.WriteU16(c.S0 + 84u, unchecked((ushort)(c.V0)));
            c.At = (uint)2149056512u;
            c.At = c.At + unchecked(c.V1);
            c.V0 = ps.ReadU16(c.At + 2952u);
            ps.WriteU16(c.S0 + 36u, unchecked((ushort)(c.V0)));
            c.At = (uint)2149056512u;
            c.At = c.At + unchecked(c.V1);
            c.V0 = ps.ReadU16(c.At + 2964u);
            ps.WriteU16(c.S0 + 90u, unchecked((ushort)(c.V0)));
            c.At = (uint)2149056512u;
            c.At = c.At + unchecked(c.V1);
            c.V0 = ps.ReadU16(c.At + 2988u);
            ps.WriteU16(c.S0 + 22u, unchecked((ushort)(c.V0)));
            c.At = (uint)2149056512u;
            c.At = c.At + unchecked(c.V1);
            c.V0 = ps.ReadU8(c.At + 3012u);
            ps.WriteU8(c.S0 + 25u, unchecked((byte)(c.V0)));
            c.At = (uint)2149056512u;
            c.At = c.At + unchecked(c.V1);
            c.V0 = ps.ReadU8(c.At + 3036u);
            c.A0 = c.A0 << 2;
            ps.WriteU8(c.S0 + 24u, unchecked((byte)(c.V0)));
            c.At = (uint)2149056512u;
            c.At = c.At + c.A0;
            c.V0 = ps.ReadU32(c.At + 3052u);
            // A zero entry leaves +52 as it was.
            if (c.V0 != 0u) 
            {
                ps.WriteU32(c.S0 + 52u, c.V0);
            }
            c.At = (uint)2149056512u;
            c.At = c.At + c.A0;
            c.V0 = ps.ReadU16(c.At + 3096u);
            ps.WriteU16(c.S0 + 20u, unchecked((ushort)(c.V0)));
            c.V0 = c.S1 << 2;
        }
        c.At = (uint)2149056512u;
        c.At = c.At + c.V0;
        // The animation pointer is read from 3140 + params*4 on every frame, so a change to params
        // switches the animation.
        c.A0 = ps.ReadU32(c.At + 3140u);
        c.A1 = c.S0;
        c.RA = (uint)2149324372u;
        TE2_AnimateEntity(c, m);
        c.RA = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP += 32u;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_PlayerIsWithinHitbox(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.V0 = (uint)2147942400u;
        c.V0 = ps.ReadU16(c.V0 + 11914u);
        // V0 is 1 only if the distance on X (+2) and on Y (+6) from the fixed player position is
        // within the bytes at +70 and +71. A distance equal to the byte counts as inside. For
        // example, with x 100 and width 10, a player x of 110 is inside and 111 is outside.
        // Differences are taken as signed 16-bit values.
        c.V1 = ps.ReadU16(c.A0 + 2u);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0)
        {
            c.V0 = (uint)(0u - c.V0);
        }
        c.V0 = c.V0 << 16;
        c.V1 = ps.ReadU8(c.A0 + 70u);
        c.V0 = (uint)((int)c.V0 >> 16);
        // If X is outside, the method returns 0 without checking Y.
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V1 != 0u) 
        {
            c.V0 = 0u;
            return;
        }
        c.V0 = 0u;
        c.V1 = (uint)2147942400u;
        c.V1 = ps.ReadU16(c.V1 + 11918u);
        c.V0 = ps.ReadU16(c.A0 + 6u);
        c.V1 = c.V1 - c.V0;
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        if ((int)c.V1 < 0)
        {
            c.V1 = (uint)(0u - c.V1);
        }
        c.V1 = c.V1 << 16;
        c.V0 = ps.ReadU8(c.A0 + 71u);
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        c.V0 = c.V0 ^ 1u;
        return;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C16F0(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // This is a trigger area. While the player overlaps it, four limits are written into the
        // words at +60 to +72 of the fixed block held in S2. The values depend on the side the
        // player entered from. S0, S1, S2 and RA are saved here and restored at exit because the
        // calls below overwrite them.
        c.SP -= 32u;
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 24u, c.S2);
        c.S2 = (uint)2147942400u;
        c.S2 = c.S2 + 11060u;
        ps.WriteU32(c.SP + 28u, c.RA);
        ps.WriteU32(c.SP + 20u, c.S1);
        c.V0 = ps.ReadU16(c.S0 + 44u);
        c.S1 = ps.ReadU16(c.S0 + 48u);
        // Setup runs only while the step at +44 is 0.
        if (c.V0 == 0u) 
        {
            c.A0 = (uint)2149056512u;
            c.A0 = c.A0 + 2380u;
            c.RA = (uint)2149324592u;
            TE2_InitializeEntity(c, m);
            c.V0 = 1u;
            c.V1 = c.S1 & 65535u;
            ps.WriteU16(c.S0 + 60u, unchecked((ushort)(c.V0)));
            c.At = (uint)2149056512u;
            c.At = c.At + unchecked(c.V1);
            c.V0 = ps.ReadU8(c.At + 3152u);
            // +124 picks the axis. When it is set, the area width comes from the byte at 3144
            // indexed by params and the height is 20. When it is clear, the width is 20 and the
            // height comes from that byte.
            if (c.V0 == 0u) 
            {
                ps.WriteU16(c.S0 + 124u, unchecked((ushort)(c.V0)));
            }
            else
            {
                ps.WriteU16(c.S0 + 124u, unchecked((ushort)(c.V0)));
                c.At = (uint)2149056512u;
                c.At = c.At + unchecked(c.V1);
                c.V1 = ps.ReadU8(c.At + 3144u);
                c.V0 = 20u;
                ps.WriteU8(c.S0 + 71u, unchecked((byte)(c.V0)));
                ps.WriteU8(c.S0 + 70u, unchecked((byte)(c.V1)));
                goto L0;
            }
            c.V0 = 20u;
            ps.WriteU8(c.S0 + 70u, unchecked((byte)(c.V0)));
            c.At = (uint)2149056512u;
            c.At = c.At + unchecked(c.V1);
            c.V0 = ps.ReadU8(c.At + 3144u);
            ps.WriteU8(c.S0 + 71u, unchecked((byte)(c.V0)));
            L0:
            ;
            c.V0 = 2u;
            // 2 matches neither side code, so the first overlap always loads limits.
            ps.WriteU16(c.S0 + 136u, unchecked((ushort)(c.V0)));
        }
        c.A0 = c.S0;
        c.RA = (uint)2149324700u;
        TE2_PlayerIsWithinHitbox(c, m);
        if (c.V0 == 0u) 
        {
            c.V0 = 2u;
        }
        else
        {
            c.V0 = 2u;
            c.RA = (uint)2149324716u;
            TE2_GetSideToPlayer(c, m);
            c.V1 = ps.ReadU16(c.S0 + 124u);
            if (c.V1 != 0u) 
            {
                c.V0 = c.V0 & 2u;
                c.A0 = c.V0 << 1;
            }
            else
            {
                c.V0 = c.V0 & 1u;
                c.A0 = c.V0 << 2;
            }
            c.V1 = ps.ReadU16(c.S0 + 136u);
            c.V0 = c.A0 & 65535u;
            // The side code in A0 is always 0 or 4. It is bit 1 of the side shifted once when +124
            // is set, or bit 0 shifted twice otherwise. Limits load only when this code differs
            // from the one stored at +136, so staying inside the area does not reload them every
            // frame.
            if (c.V0 == c.V1) 
            {
                c.V0 = c.S1 << 3;
            }
            else
            {
                c.V0 = c.S1 << 3;
                // The table index is params*8 + side code, read as u16 at 3160 + index*2. That
                // gives four limits per side and two sides per params. For example, params 1
                // entering with side code 4 reads entries 12 to 15, at offsets 3184, 3186, 3188
                // and 3190.
                c.S1 = c.A0 + c.V0;
                c.V0 = c.S1 & 65535u;
                c.V0 = c.V0 << 1;
                c.V1 = (uint)2149056512u;
                c.V1 = c.V1 + 3160u;
                c.V1 = c.V0 + c.V1;
                c.V0 = 16u;
                // The new side code is stored, the pending mask is cleared and a 16-frame timer is
                // started, all before any limit is written.
                ps.WriteU16(c.S0 + 136u, unchecked((ushort)(c.A0)));
                ps.WriteU16(c.S0 + 126u, unchecked((ushort)(0)));
                ps.WriteU16(c.S0 + 138u, unchecked((ushort)(c.V0)));
                // The targets are checked against reference values: the u16 at S2+10, the u16 at
                // S2+14 minus 4, and each of those plus 256.
                c.S1 = ps.ReadU16(c.S2 + 10u);
                c.V0 = ps.ReadU16(c.V1);
                c.A0 = c.S1 & 65535u;
                // A target that differs from its reference value eases only if it lies on the axis
                // chosen by +124. That means the first and third limits when +124 is set, and the
                // second and fourth when it is clear. An easing limit starts from the reference
                // value and gets its pending bit set. Any other limit takes the target at once.
                if (c.A0 != c.V0) 
                {
                    c.V0 = ps.ReadU16(c.S0 + 124u);
                    if (c.V0 == 0u) 
                    {
                        c.V0 = 1u;
                    }
                    else
                    {
                        c.V0 = 1u;
                        ps.WriteU16(c.S0 + 126u, unchecked((ushort)(c.V0)));
                        ps.WriteU32(c.S2 + 60u, c.A0);
                        goto L1;
                    }
                    c.V0 = ps.ReadU16(c.V1);
                }
                ps.WriteU32(c.S2 + 60u, c.V0);
                L1:
                ;
                c.V0 = ps.ReadU16(c.V1);
                ps.WriteU16(c.S0 + 128u, unchecked((ushort)(c.V0)));
                c.V0 = ps.ReadU16(c.S2 + 14u);
                c.V1 = c.V1 + 2u;
                c.A0 = c.V0 - 4u;
                c.V0 = ps.ReadU16(c.V1);
                c.A1 = c.A0 & 65535u;
                if (c.A1 != c.V0) 
                {
                    c.V0 = ps.ReadU16(c.S0 + 124u);
                    if (c.V0 == 0u) 
                    {
                        c.V0 = ps.ReadU16(c.S0 + 126u);
                        c.V0 = c.V0 | 2u;
                        ps.WriteU16(c.S0 + 126u, unchecked((ushort)(c.V0)));
                        ps.WriteU32(c.S2 + 64u, c.A1);
                        goto L2;
                    }
                    c.V0 = ps.ReadU16(c.V1);
                }
                ps.WriteU32(c.S2 + 64u, c.V0);
                L2:
                ;
                c.V0 = ps.ReadU16(c.V1);
                c.V1 = c.V1 + 2u;
                c.S1 = c.S1 + 256u;
                ps.WriteU16(c.S0 + 130u, unchecked((ushort)(c.V0)));
                c.V0 = ps.ReadU16(c.V1);
                c.A1 = c.S1 & 65535u;
                if (c.A1 != c.V0) 
                {
                    c.V0 = ps.ReadU16(c.S0 + 124u);
                    if (c.V0 != 0u) 
                    {
                        c.V0 = ps.ReadU16(c.S0 + 126u);
                        c.V0 = c.V0 | 4u;
                        ps.WriteU16(c.S0 + 126u, unchecked((ushort)(c.V0)));
                        ps.WriteU32(c.S2 + 68u, c.A1);
                        goto L3;
                    }
                    c.V0 = ps.ReadU16(c.V1);
                }
                ps.WriteU32(c.S2 + 68u, c.V0);
                L3:
                ;
                c.V0 = ps.ReadU16(c.V1);
                c.V1 = c.V1 + 2u;
                c.A0 = c.A0 + 256u;
                ps.WriteU16(c.S0 + 132u, unchecked((ushort)(c.V0)));
                c.V0 = ps.ReadU16(c.V1);
                c.A0 = c.A0 & 65535u;
                if (c.A0 != c.V0) 
                {
                    c.V0 = ps.ReadU16(c.S0 + 124u);
                    if (c.V0 == 0u) 
                    {
                        c.V0 = ps.ReadU16(c.S0 + 126u);
                        c.V0 = c.V0 | 8u;
                        ps.WriteU16(c.S0 + 126u, unchecked((ushort)(c.V0)));
                        ps.WriteU32(c.S2 + 72u, c.A0);
                        goto L4;
                    }
                    c.V0 = ps.ReadU16(c.V1);
                }
                ps.WriteU32(c.S2 + 72u, c.V0);
                L4:
                ;
                c.V0 = ps.ReadU16(c.V1);
                ps.WriteU16(c.S0 + 134u, unchecked((ushort)(c.V0)));
            }
            goto L5;
        }
        // Leaving the area stores 2, a value no side code can take. The next entry therefore
        // always reloads the limits, whichever side it comes from.
        ps.WriteU16(c.S0 + 136u, unchecked((ushort)(c.V0)));
        L5:
        ;
        c.V1 = ps.ReadU16(c.S0 + 48u);
        c.V0 = 4u;
        // Params 4 forces the timer to 1. If any bit is pending, the decrement below reaches 0
        // this same frame, so the limits snap instead of easing.
        if (c.V1 != c.V0) 
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            ps.WriteU16(c.S0 + 138u, unchecked((ushort)(c.V0)));
        }
        c.V0 = ps.ReadU16(c.S0 + 126u);
        if (c.V0 != 0u) 
        {
            c.V0 = ps.ReadU16(c.S0 + 138u);
            c.V0 = c.V0 - 1u;
            ps.WriteU16(c.S0 + 138u, unchecked((ushort)(c.V0)));
            c.V0 = c.V0 & 65535u;
            // When the 16-frame timer at +138 runs out, every limit jumps to its stored target,
            // including limits still easing. The pending mask is then cleared, so easing stops.
            if (c.V0 == 0u) 
            {
                c.V0 = unchecked((uint)(short)ps.ReadU16(c.S0 + 128u));
                ps.WriteU32(c.S2 + 60u, c.V0);
                c.V0 = unchecked((uint)(short)ps.ReadU16(c.S0 + 130u));
                ps.WriteU32(c.S2 + 64u, c.V0);
                c.V0 = unchecked((uint)(short)ps.ReadU16(c.S0 + 132u));
                ps.WriteU32(c.S2 + 68u, c.V0);
                c.V0 = unchecked((uint)(short)ps.ReadU16(c.S0 + 134u));
                ps.WriteU32(c.S2 + 72u, c.V0);
                ps.WriteU16(c.S0 + 126u, unchecked((ushort)(0)));
            }
            else
            {
                // Each limit moves toward its target by 2 per frame. The gap is halved toward zero
                // as a 16-bit value, and that is used only to pick the direction. A gap of -1, 0
                // or 1 halves to 0, so the limit snaps to the target and its pending bit is
                // cleared. For example, a target of 100 reached from 95 goes 97, 99, and then the
                // gap of 1 snaps it to 100.
                c.A1 = unchecked((uint)(short)ps.ReadU16(c.S0 + 128u));
                c.A0 = ps.ReadU32(c.S2 + 60u);
                c.V0 = c.A1 - c.A0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 15;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != 0u) 
                {
                    if ((int)c.V0 <= 0)
                    {
                        c.V0 = c.A0 + 2u;
                    }
                    else
                    {
                        c.V0 = c.A0 + 2u;
                        ps.WriteU32(c.S2 + 60u, c.V0);
                        goto L6;
                    }
                    c.V0 = c.A0 - 2u;
                    ps.WriteU32(c.S2 + 60u, c.V0);
                }
                else
                {
                    ps.WriteU32(c.S2 + 60u, c.A1);
                    c.V0 = ps.ReadU16(c.S0 + 126u);
                    // The masks 65534, 65533, 65531 and 65527 clear bits 1, 2, 4 and 8 of the
                    // pending mask at +126. There is one bit each for the limits at +60, +64, +68
                    // and +72.
                    c.V0 = c.V0 & 65534u;
                    ps.WriteU16(c.S0 + 126u, unchecked((ushort)(c.V0)));
                }
                L6:
                ;
                c.A1 = unchecked((uint)(short)ps.ReadU16(c.S0 + 130u));
                c.A0 = ps.ReadU32(c.S2 + 64u);
                c.V0 = c.A1 - c.A0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 15;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != 0u) 
                {
                    if ((int)c.V0 <= 0)
                    {
                        c.V0 = c.A0 + 2u;
                    }
                    else
                    {
                        c.V0 = c.A0 + 2u;
                        ps.WriteU32(c.S2 + 64u, c.V0);
                        goto L7;
                    }
                    c.V0 = c.A0 - 2u;
                    ps.WriteU32(c.S2 + 64u, c.V0);
                }
                else
                {
                    ps.WriteU32(c.S2 + 64u, c.A1);
                    c.V0 = ps.ReadU16(c.S0 + 126u);
                    c.V0 = c.V0 & 65533u;
                    ps.WriteU16(c.S0 + 126u, unchecked((ushort)(c.V0)));
                }
                L7:
                ;
                c.A1 = unchecked((uint)(short)ps.ReadU16(c.S0 + 132u));
                c.A0 = ps.ReadU32(c.S2 + 68u);
                c.V0 = c.A1 - c.A0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 15;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != 0u) 
                {
                    if ((int)c.V0 <= 0)
                    {
                        c.V0 = c.A0 + 2u;
                    }
                    else
                    {
                        c.V0 = c.A0 + 2u;
                        ps.WriteU32(c.S2 + 68u, c.V0);
                        goto L8;
                    }
                    c.V0 = c.A0 - 2u;
                    ps.WriteU32(c.S2 + 68u, c.V0);
                }
                else
                {
                    ps.WriteU32(c.S2 + 68u, c.A1);
                    c.V0 = ps.ReadU16(c.S0 + 126u);
                    c.V0 = c.V0 & 65531u;
                    ps.WriteU16(c.S0 + 126u, unchecked((ushort)(c.V0)));
                }
                L8:
                ;
                c.A1 = unchecked((uint)(short)ps.ReadU16(c.S0 + 134u));
                c.A0 = ps.ReadU32(c.S2 + 72u);
                c.V0 = c.A1 - c.A0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 15;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != 0u) 
                {
                    if ((int)c.V0 <= 0)
                    {
                        c.V0 = c.A0 + 2u;
                    }
                    else
                    {
                        c.V0 = c.A0 + 2u;
                        ps.WriteU32(c.S2 + 72u, c.V0);
                        goto L9;
                    }
                    c.V0 = c.A0 - 2u;
                    ps.WriteU32(c.S2 + 72u, c.V0);
                }
                else
                {
                    ps.WriteU32(c.S2 + 72u, c.A1);
                    c.V0 = ps.ReadU16(c.S0 + 126u);
                    c.V0 = c.V0 & 65527u;
                    ps.WriteU16(c.S0 + 126u, unchecked((ushort)(c.V0)));
                }
            }
        }
        L9:
        ;
        c.RA = ps.ReadU32(c.SP + 28u);
        c.S2 = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP += 32u;
    }
#if false // Left out of the build (see README): needs TE2_CreateEntityFromCurrentEntity, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_EntityBreakable(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // S0, S1, S2 and RA are saved in a 32-byte frame and restored at exit because the calls
        // below overwrite them.
        c.SP -= 32u;
        ps.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 28u, c.RA);
        ps.WriteU32(c.SP + 24u, c.S2);
        ps.WriteU32(c.SP + 16u, c.S0);
        c.V0 = ps.ReadU16(c.S1 + 48u);
        c.V1 = ps.ReadU16(c.S1 + 44u);
        if (c.V1 == 0u) 
        {
            // The top 4 bits of params select the type (0 to 15), which indexes every per-type
            // table below. For example, params 0x3005 gives type 3.
            c.S2 = c.V0 >> 12;
        }
        else
        {
            c.S2 = c.V0 >> 12;
            c.S0 = c.S2 & 65535u;
            c.V0 = c.S0 << 2;
            c.At = (uint)2149056512u;
            c.At = c.At + c.V0;
            c.A0 = ps.ReadU32(c.At + 3328u);
            c.A1 = c.S1;
            c.RA = (uint)2149325716u;
            TE2_AnimateEntity(c, m);
            c.V0 = ps.ReadU16(c.S1 + 68u);
            // When +68 is zero, the prop only animates this frame.
            if (c.V0 == 0u) 
            {
                c.V0 = 1u;
                goto L1;
            }
            c.V0 = 1u;
            // Type 1 passes 1565 to the routine whose address is read from the fixed slot, and
            // every other type passes 1652.
            if (c.S0 != c.V0) 
            {
                c.A0 = 1652u;
            }
            else
            {
                c.A0 = 1652u;
                c.V0 = (uint)2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14632u);
                c.A0 = 1565u;
                goto L0;
            }
            c.V0 = (uint)2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14632u);
            L0:
            ;
            c.RA = (uint)2149325776u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = (uint)2148007936u;
            c.A0 = c.A0 - 11512u;
            c.A1 = c.A0 + 6016u;
            c.RA = (uint)2149325792u;
            // A free slot is searched for in the range from A0 to A0+6016. A result of 0 means
            // none was found: no debris spawns, but the prop is still replaced by its item drop.
            TE2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) 
            {
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                c.A1 = c.S0;
                c.RA = (uint)2149325812u;
                // The debris is object 2, placed from this entity. Its params come from the
                // per-type byte at 3368.
                TE2_CreateEntityFromCurrentEntity(c, m);
                c.V0 = c.S2 & 65535u;
                c.At = (uint)2149056512u;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU8(c.At + 3368u);
                ps.WriteU16(c.S0 + 48u, unchecked((ushort)(c.V0)));
            }
            c.A0 = c.S1;
            c.RA = (uint)2149325844u;
            TE2_ReplaceBreakableWithItemDrop(c, m);
            goto L1;
        }
        c.A0 = (uint)2149056512u;
        c.A0 = c.A0 + 2260u;
        c.RA = (uint)2149325868u;
        // The first frame only initialises, and animation starts on the next frame. +36 is set 20
        // below the u16 read from the fixed address.
        TE2_InitializeEntity(c, m);
        c.V0 = (uint)2148073472u;
        c.V0 = ps.ReadU16(c.V0 + 28344u);
        c.V0 = c.V0 - 20u;
        ps.WriteU16(c.S1 + 36u, unchecked((ushort)(c.V0)));
        c.V0 = c.S2 & 65535u;
        c.At = (uint)2149056512u;
        c.At = c.At + c.V0;
        c.V1 = ps.ReadU8(c.At + 3392u);
        ps.WriteU8(c.S1 + 24u, unchecked((byte)(c.V1)));
        c.At = (uint)2149056512u;
        c.At = c.At + c.V0;
        c.V1 = ps.ReadU8(c.At + 3360u);
        c.V0 = c.V0 << 1;
        ps.WriteU8(c.S1 + 71u, unchecked((byte)(c.V1)));
        c.At = (uint)2149056512u;
        c.At = c.At + c.V0;
        c.V0 = ps.ReadU16(c.At + 3376u);
        ps.WriteU16(c.S1 + 84u, unchecked((ushort)(c.V0)));
        L1:
        ;
        c.RA = ps.ReadU32(c.SP + 28u);
        c.S2 = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP += 32u;
    }
#endif
}
