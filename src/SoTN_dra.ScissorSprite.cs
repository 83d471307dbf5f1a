using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra
{
    /// <summary>
    /// Clips the sprite at A0 against the rectangle at A1 (x at +8, y at +10, width at +12, height
    /// at +14). If IsOutsideDrawArea reports the sprite fully outside, V0 is 1 and the sprite is
    /// left untouched; otherwise it is trimmed in place and V0 is 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ScissorSprite(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 72u;
        mem.WriteU32(c.SP + 56u, c.S0); /*SW S0, 56(SP)*/
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 60u, c.S1); /*SW S1, 60(SP)*/
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 64u, c.RA); /*SW RA, 64(SP)*/
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 8u); /*LH A0, 8(S0)*/
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 16u); /*LH A1, 16(S0)*/
        c.A2 = (uint)(short)mem.ReadU16(c.S0 + 10u); /*LH A2, 10(S0)*/
        c.A3 = (uint)(short)mem.ReadU16(c.S0 + 18u); /*LH A3, 18(S0)*/
        // The fifth argument to IsOutsideDrawArea goes in the outgoing stack slot; A0 to A3 carry
        // left, right, top and bottom.
        mem.WriteU32(c.SP + 16, c.S1); /*SW S1, 16(SP)*/
        c.A1 = c.A0 + c.A1;
        c.A3 = c.A2 + c.A3;
        c.RA = 2148489216u;
        IsOutsideDrawArea(c, m);
        if (c.V0 != 0)
        {
            c.V0 = 1u; /*ADDIU V0, R0, 1*/
        }
        else
        {
            c.V0 = 1u; /*ADDIU V0, R0, 1*/
            // Left edge: when x is below the area's x, the difference d moves x up to the area's
            // x, is added to the byte at +12 and is subtracted from the width. For example, x 10
            // against area x 20 gives x 20, the +12 byte up by 10 and the width down by 10. The
            // +12 byte wraps past 255.
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 8u); /*LH A0, 8(S0)*/
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 8u); /*LH V1, 8(S1)*/
            c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            c.A1 = c.A0;
            if (c.V0 != 0)
            {
                c.A0 = c.V1 - c.A0;
                c.V0 = c.A1 + c.A0;
                mem.WriteU16(c.S0 + 8, (ushort)c.V0); /*SH V0, 8(S0)*/
                c.V0 = mem.ReadU8(c.S0 + 12); /*LBU V0, 12(S0)*/
                c.V1 = mem.ReadU16(c.S0 + 16); /*LHU V1, 16(S0)*/
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 - c.A0;
                mem.WriteU8(c.S0 + 12, (byte)c.V0); /*SB V0, 12(S0)*/
                mem.WriteU16(c.S0 + 16, (ushort)c.V1); /*SH V1, 16(S0)*/
            }
            // The top edge follows the same rule, using y, the byte at +13 and the height at +18.
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 10u); /*LH A0, 10(S0)*/
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 10u); /*LH V1, 10(S1)*/
            c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            c.A1 = c.A0;
            if (c.V0 != 0)
            {
                c.A0 = c.V1 - c.A0;
                c.V0 = c.A1 + c.A0;
                mem.WriteU16(c.S0 + 10, (ushort)c.V0); /*SH V0, 10(S0)*/
                c.V0 = mem.ReadU8(c.S0 + 13); /*LBU V0, 13(S0)*/
                c.V1 = mem.ReadU16(c.S0 + 18); /*LHU V1, 18(S0)*/
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 - c.A0;
                mem.WriteU8(c.S0 + 13, (byte)c.V0); /*SB V0, 13(S0)*/
                mem.WriteU16(c.S0 + 18, (ushort)c.V1); /*SH V1, 18(S0)*/
            }
            // The right and bottom checks use x, y, width and height as already trimmed above, so
            // this order must hold. The width is cut by the amount x + width passes area x + area
            // width. For example, x 20, width 30 and an area spanning 20 to 40 leave a width of
            // 20.
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 8u); /*LH V1, 8(S1)*/
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 12u); /*LH V0, 12(S1)*/
            c.A0 = c.V1 + c.V0;
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 16u); /*LH V1, 16(S0)*/
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 8u); /*LH V0, 8(S0)*/
            c.A1 = c.V1;
            c.V1 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            c.A0 = c.V1 - c.A0;
            if (c.V0 != 0)
            {
                c.V0 = c.A1 - c.A0;
                mem.WriteU16(c.S0 + 16, (ushort)c.V0); /*SH V0, 16(S0)*/
            }
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 10u); /*LH V1, 10(S1)*/
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 14u); /*LH V0, 14(S1)*/
            c.A0 = c.V1 + c.V0;
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 18u); /*LH V1, 18(S0)*/
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 10u); /*LH V0, 10(S0)*/
            c.A1 = c.V1;
            c.V1 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            c.A0 = c.V1 - c.A0;
            if (c.V0 != 0)
            {
                c.V0 = c.A1 - c.A0;
                mem.WriteU16(c.S0 + 18, (ushort)c.V0); /*SH V0, 18(S0)*/
            }
            c.V0 = 0u; /*ADD V0, R0, R0*/
        }
        c.RA = mem.ReadU32(c.SP + 64u); /*LW RA, 64(SP)*/
        c.S1 = mem.ReadU32(c.SP + 60u); /*LW S1, 60(SP)*/
        c.S0 = mem.ReadU32(c.SP + 56u); /*LW S0, 56(SP)*/
        c.SP += 72u;
    }
#if false // Left out of the build (see README): needs func_800F53D4, which nothing defines
    /// <summary>
    /// Draws one sprite from the pool of 20-byte slots. A0 is the clip context (0 means no
    /// clipping), A1 is x, A2 is y and A3 is the width. The caller's stack words, starting at +16,
    /// are: the height, the +12 byte, the +13 byte, the table index, the first argument to
    /// func_800F53D4, the SetShadeTex argument, and the grey level for the three colour bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MenuDrawImg(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 56u;
        mem.WriteU32(c.SP + 24u, c.S2); /*SW S2, 24(SP)*/
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 36u, c.S5); /*SW S5, 36(SP)*/
        c.S5 = c.A1;
        mem.WriteU32(c.SP + 40u, c.S6); /*SW S6, 40(SP)*/
        c.S6 = c.A2;
        mem.WriteU32(c.SP + 44u, c.S7); /*SW S7, 44(SP)*/
        c.S7 = c.A3;
        mem.WriteU32(c.SP + 28u, c.S3); /*SW S3, 28(SP)*/
        c.S3 = mem.ReadU32(c.SP + 84u); /*LW S3, 84(SP)*/
        c.A0 = 2147942400u; /*LUI A0, 32768*/
        c.A0 = mem.ReadU32(c.A0 - 15492u); /*LW A0, -15492(A0)*/
        c.V1 = 2148073472u; /*LUI V1, 32776*/
        c.V1 = mem.ReadU32(c.V1 + 31048u); /*LW V1, 31048(V1)*/
        c.A1 = 65536u; /*LUI A1, 1*/
        mem.WriteU32(c.SP + 32u, c.S4); /*SW S4, 32(SP)*/
        c.S4 = mem.ReadU32(c.SP + 96u); /*LW S4, 96(SP)*/
        c.A1 = c.A1 | (uint)(ushort)20468/*0x4ff4*/; /*ORI A1, A1, 20468*/
        mem.WriteU32(c.SP + 52u, c.RA); /*SW RA, 52(SP)*/
        mem.WriteU32(c.SP + 48u, c.FP); /*SW FP, 48(SP)*/
        mem.WriteU32(c.SP + 20u, c.S1); /*SW S1, 20(SP)*/
        mem.WriteU32(c.SP + 16u, c.S0); /*SW S0, 16(SP)*/
        // The slot address is base + 0x14FF4 + counter * 20, built as (counter * 4 + counter) * 4.
        // For example, counter 3 gives base + 0x15030.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.S0 = c.V0 + c.A0;
        c.V1 = 2148728832u; /*LUI V1, 32790*/
        c.V1 = mem.ReadU32(c.V1 + 30796u); /*LW V1, 30796(V1)*/
        c.V0 = 1u; /*ADDIU V0, R0, 1*/
        // FP points at a table of 4-byte entries at base + 1140, and AddPrim receives the entry at
        // index S1.
        c.FP = c.A0 + 1140u;
        // Two values of a global word replace the caller's table index with 350 or 349, so in
        // those states the caller's stack value has no effect.
        if (c.V1 == c.V0)
        {
            c.S3 = 350u; /*ADDIU S3, R0, 350*/
        }
        c.V0 = 2u; /*ADDIU V0, R0, 2*/
        if (c.V1 == c.V0)
        {
            c.S3 = 349u; /*ADDIU S3, R0, 349*/
        }
        // With no clip context the table entry is 511; otherwise it is the context's halfword at
        // +24 plus 2.
        c.S1 = 511u; /*ADDIU S1, R0, 511*/
        if (c.S2 != 0)
        {
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 24u); /*LH V0, 24(S2)*/
            c.S1 = c.V0 + 2u;
        }
        c.A0 = c.S0; /*ADD A0, S0, R0*/
        c.A1 = 0u; /*ADD A1, R0, R0*/
        c.RA = 2148489660u;
        SoTN_main.SetSemiTrans(c, m);
        c.A1 = mem.ReadU32(c.SP + 92u); /*LW A1, 92(SP)*/
        c.A0 = c.S0; /*ADD A0, S0, R0*/
        c.RA = 2148489672u;
        SoTN_main.SetShadeTex(c, m);
        // These fields must be filled before ScissorSprite, which reads the position, the size and
        // the +12 and +13 bytes and shifts them in place.
        mem.WriteU16(c.S0 + 8, (ushort)c.S5); /*SH S5, 8(S0)*/
        mem.WriteU16(c.S0 + 10, (ushort)c.S6); /*SH S6, 10(S0)*/
        mem.WriteU16(c.S0 + 16, (ushort)c.S7); /*SH S7, 16(S0)*/
        c.T0 = mem.ReadU16(c.SP + 72u); /*LHU T0, 72(SP)*/
        mem.WriteU16(c.S0 + 18, (ushort)c.T0); /*SH T0, 18(S0)*/
        c.T0 = mem.ReadU8(c.SP + 76u); /*LBU T0, 76(SP)*/
        mem.WriteU8(c.S0 + 12, (byte)c.T0); /*SB T0, 12(S0)*/
        c.T0 = mem.ReadU8(c.SP + 80u); /*LBU T0, 80(SP)*/
        mem.WriteU8(c.S0 + 13, (byte)c.T0); /*SB T0, 13(S0)*/
        // A return of 1 means the sprite lies wholly outside. Nothing is added and the counter
        // does not move, so the next call overwrites the same slot.
        bool clipped = false;
        if (c.S2 != 0)
        {
            c.A0 = c.S0; /*ADD A0, S0, R0*/
            c.A1 = c.S2; /*ADD A1, S2, R0*/
            c.RA = 2148489732u;
            ScissorSprite(c, m);
            clipped = c.V0 != 0;
        }
        if (!clipped)
        {
            // S3 selects a 16-bit entry (index * 2) from a fixed halfword table, and that entry is
            // stored at +14.
            c.A0 = c.S1 << 2;
            c.A0 = c.FP + c.A0;
            c.V0 = c.S3 << 1;
            mem.WriteU8(c.S0 + 4, (byte)c.S4); /*SB S4, 4(S0)*/
            mem.WriteU8(c.S0 + 5, (byte)c.S4); /*SB S4, 5(S0)*/
            mem.WriteU8(c.S0 + 6, (byte)c.S4); /*SB S4, 6(S0)*/
            c.At = 2147745792u; /*LUI AT, 32800*/
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At - 16124u); /*LHU V0, -16124(AT)*/
            c.A1 = c.S0; /*ADD A1, S0, R0*/
            mem.WriteU16(c.A1 + 14, (ushort)c.V0); /*SH V0, 14(A1)*/
            c.RA = 2148489788u;
            SoTN_main.AddPrim(c, m);
            c.V1 = 2148073472u; /*LUI V1, 32776*/
            c.V1 = c.V1 + 31048u;
            c.A1 = c.S1; /*ADD A1, S1, R0*/
            c.V0 = mem.ReadU32(c.V1); /*LW V0, 0(V1)*/
            c.A0 = mem.ReadU32(c.SP + 88u); /*LW A0, 88(SP)*/
            c.V0 = c.V0 + 1u;
            mem.WriteU32(c.V1, c.V0); /*SW V0, 0(V1)*/
            c.RA = 2148489820u;
            func_800F53D4(c, m);
        }
        c.RA = mem.ReadU32(c.SP + 52u); /*LW RA, 52(SP)*/
        c.FP = mem.ReadU32(c.SP + 48u); /*LW FP, 48(SP)*/
        c.S7 = mem.ReadU32(c.SP + 44u); /*LW S7, 44(SP)*/
        c.S6 = mem.ReadU32(c.SP + 40u); /*LW S6, 40(SP)*/
        c.S5 = mem.ReadU32(c.SP + 36u); /*LW S5, 36(SP)*/
        c.S4 = mem.ReadU32(c.SP + 32u); /*LW S4, 32(SP)*/
        c.S3 = mem.ReadU32(c.SP + 28u); /*LW S3, 28(SP)*/
        c.S2 = mem.ReadU32(c.SP + 24u); /*LW S2, 24(SP)*/
        c.S1 = mem.ReadU32(c.SP + 20u); /*LW S1, 20(SP)*/
        c.S0 = mem.ReadU32(c.SP + 16u); /*LW S0, 16(SP)*/
        c.SP += 56u;
    }
#endif
#if false // Left out of the build (see README): needs MenuDrawImg, itself left out
    /// <summary>
    /// Draws an unclipped picture (context 0, so table entry 511) at 96, 96 with width 64, height
    /// 64, both bytes 0 and table index 0 unless the global override applies. It also passes 276 to
    /// func_800F53D4, shade argument 1 and grey 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800F5A90(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 56u;
        c.V0 = 64u; /*ADDIU V0, R0, 64*/
        mem.WriteU32(c.SP + 16u, c.V0); /*SW V0, 16(SP)*/
        c.V0 = 276u; /*ADDIU V0, R0, 276*/
        mem.WriteU32(c.SP + 32u, c.V0); /*SW V0, 32(SP)*/
        c.V0 = 1u; /*ADDIU V0, R0, 1*/
        c.A0 = 0u; /*ADD A0, R0, R0*/
        c.A1 = 96u; /*ADDIU A1, R0, 96*/
        c.A2 = 96u; /*ADDIU A2, R0, 96*/
        c.A3 = 64u; /*ADDIU A3, R0, 64*/
        mem.WriteU32(c.SP + 48u, c.RA); /*SW RA, 48(SP)*/
        mem.WriteU32(c.SP + 20u, 0u); /*SW R0, 20(SP)*/
        mem.WriteU32(c.SP + 24u, 0u); /*SW R0, 24(SP)*/
        mem.WriteU32(c.SP + 28u, 0u); /*SW R0, 28(SP)*/
        mem.WriteU32(c.SP + 36u, c.V0); /*SW V0, 36(SP)*/
        mem.WriteU32(c.SP + 40u, 0u); /*SW R0, 40(SP)*/
        c.RA = 2148489940u;
        MenuDrawImg(c, m);
        c.RA = mem.ReadU32(c.SP + 48u); /*LW RA, 48(SP)*/
        c.SP += 56u;
    }
#endif
#if false // Left out of the build (see README): needs func_800F548C, which nothing defines
    /// <summary>
    /// Draws three strips, each 128 wide and 16 high, at A2 201 and x 72, 200 and 328, using table
    /// index 417. The +13 byte of each strip is the low byte of func_800F548C(2), which is called
    /// again on every pass.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800F5AE4(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 64u;
        mem.WriteU32(c.SP + 56u, c.S2); /*SW S2, 56(SP)*/
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 48u, c.S0); /*SW S0, 48(SP)*/
        c.S0 = 0u; /*ADD S0, R0, R0*/
        mem.WriteU32(c.SP + 52u, c.S1); /*SW S1, 52(SP)*/
        c.S1 = 72u; /*ADDIU S1, R0, 72*/
        mem.WriteU32(c.SP + 60u, c.RA); /*SW RA, 60(SP)*/
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = 2u; /*ADDIU A0, R0, 2*/
            c.RA = 2148489996u;
            func_800F548C(c, m);
            c.A0 = c.S2; /*ADD A0, S2, R0*/
            c.V1 = 16u; /*ADDIU V1, R0, 16*/
            mem.WriteU32(c.SP + 16u, c.V1); /*SW V1, 16(SP)*/
            // The +12 byte alternates 0, 128, 0. The func_800F53D4 argument is i / 2 + 6, giving
            // 6, 6, 7. The shift-add rounds toward zero, which equals a plain shift for i >= 0.
            c.V1 = c.S0 & 1u;
            c.V1 = c.V1 << 7;
            c.V0 = c.V0 & (uint)(ushort)255/*0xff*/;
            mem.WriteU32(c.SP + 24u, c.V0); /*SW V0, 24(SP)*/
            c.V0 = 417u; /*ADDIU V0, R0, 417*/
            mem.WriteU32(c.SP + 28u, c.V0); /*SW V0, 28(SP)*/
            c.V0 = c.S0 >> 31;
            c.V0 = c.S0 + c.V0;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.V0 = c.V0 + 6u;
            mem.WriteU32(c.SP + 32u, c.V0); /*SW V0, 32(SP)*/
            c.V0 = 1u; /*ADDIU V0, R0, 1*/
            c.A1 = c.S1; /*ADD A1, S1, R0*/
            c.A2 = 201u; /*ADDIU A2, R0, 201*/
            c.A3 = 128u; /*ADDIU A3, R0, 128*/
            mem.WriteU32(c.SP + 20u, c.V1); /*SW V1, 20(SP)*/
            mem.WriteU32(c.SP + 36u, c.V0); /*SW V0, 36(SP)*/
            mem.WriteU32(c.SP + 40u, 0u); /*SW R0, 40(SP)*/
            c.RA = 2148490084u;
            MenuDrawImg(c, m);
            c.S0 = c.S0 + 1u;
            c.V0 = (uint)((int)c.S0 < 3 ? 1 : 0);
            if (c.V0 == 0) break;
            c.S1 = c.S1 + 128u;
        }
        c.S1 = c.S1 + 128u;
        c.RA = mem.ReadU32(c.SP + 60u); /*LW RA, 60(SP)*/
        c.S2 = mem.ReadU32(c.SP + 56u); /*LW S2, 56(SP)*/
        c.S1 = mem.ReadU32(c.SP + 52u); /*LW S1, 52(SP)*/
        c.S0 = mem.ReadU32(c.SP + 48u); /*LW S0, 48(SP)*/
        c.SP += 64u;
    }
#endif
#if false // Left out of the build (see README): needs ScissorPolyGT4, which nothing defines
    /// <summary>
    /// Draws one quad from the pool of 52-byte slots, clipped by ScissorPolyGT4 against the context
    /// in A0. A1 to A3 and the caller's first three stack words pass unchanged to
    /// SetTexturedPrimRect_dra. The later stack words are: +28 the table index, +32 the halfword
    /// for +26 and func_800F53D4, +36 the byte 7 flag, +40 the DRA_SetPrimGrey argument, and +44
    /// the mode.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MenuDrawSprite(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 64u;
        mem.WriteU32(c.SP + 32u, c.S0); /*SW S0, 32(SP)*/
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 60u, c.RA); /*SW RA, 60(SP)*/
        mem.WriteU32(c.SP + 56u, c.S6); /*SW S6, 56(SP)*/
        mem.WriteU32(c.SP + 52u, c.S5); /*SW S5, 52(SP)*/
        mem.WriteU32(c.SP + 48u, c.S4); /*SW S4, 48(SP)*/
        mem.WriteU32(c.SP + 44u, c.S3); /*SW S3, 44(SP)*/
        mem.WriteU32(c.SP + 40u, c.S2); /*SW S2, 40(SP)*/
        mem.WriteU32(c.SP + 36u, c.S1); /*SW S1, 36(SP)*/
        c.T0 = (uint)(short)mem.ReadU16(c.S0 + 24u); /*LH T0, 24(S0)*/
        c.A0 = 2147942400u; /*LUI A0, 32768*/
        c.A0 = mem.ReadU32(c.A0 - 15492u); /*LW A0, -15492(A0)*/
        c.V1 = 2148073472u; /*LUI V1, 32776*/
        c.V1 = mem.ReadU32(c.V1 + 31024u); /*LW V1, 31024(V1)*/
        c.T1 = mem.ReadU32(c.SP + 80u); /*LW T1, 80(SP)*/
        c.T2 = mem.ReadU32(c.SP + 84u); /*LW T2, 84(SP)*/
        c.T3 = mem.ReadU32(c.SP + 88u); /*LW T3, 88(SP)*/
        c.S3 = mem.ReadU32(c.SP + 92u); /*LW S3, 92(SP)*/
        c.S6 = mem.ReadU32(c.SP + 96u); /*LW S6, 96(SP)*/
        c.S4 = mem.ReadU32(c.SP + 108u); /*LW S4, 108(SP)*/
        c.S5 = c.A0 + 1140u;
        // The slot address is base + 15476 + counter * 52, built as ((counter * 3) * 4 + counter)
        // * 4. For example, counter 2 gives base + 15580.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + 15476u;
        c.S1 = c.V0 + c.A0;
        c.V0 = 2148728832u; /*LUI V0, 32790*/
        c.V0 = c.V0 + 30266u;
        c.A0 = mem.ReadU32(c.SP + 100u); /*LW A0, 100(SP)*/
        c.S2 = c.T0 + 2u;
        // One fixed context address uses its +24 entry plus 1 instead of plus 2.
        if (c.S0 == c.V0)
        {
            c.S2 = c.T0 + 1u;
        }
        // Byte 7 ends up with bit 1 cleared and bit 0 equal to (flag != 0). For example, 0x07
        // becomes 0x05 with the flag set and 0x04 without it. The first store is overwritten
        // below.
        c.V1 = mem.ReadU8(c.S1 + 7); /*LBU V1, 7(S1)*/
        c.V0 = c.V1 & (uint)(ushort)253/*0xfd*/;
        mem.WriteU8(c.S1 + 7, (byte)c.V0); /*SB V0, 7(S1)*/
        if (c.A0 != 0)
        {
            c.V0 = c.V0 | 1u;
        }
        else
        {
            c.V0 = c.V1 & (uint)(ushort)252/*0xfc*/;
        }
        mem.WriteU8(c.S1 + 7, (byte)c.V0); /*SB V0, 7(S1)*/
        c.A0 = c.S1; /*ADD A0, S1, R0*/
        mem.WriteU32(c.SP + 16u, c.T1); /*SW T1, 16(SP)*/
        mem.WriteU32(c.SP + 20u, c.T2); /*SW T2, 20(SP)*/
        mem.WriteU32(c.SP + 24u, c.T3); /*SW T3, 24(SP)*/
        c.RA = 2148490324u;
        SetTexturedPrimRect_dra(c, m);
        c.A0 = c.S1; /*ADD A0, S1, R0*/
        c.A1 = c.S0; /*ADD A1, S0, R0*/
        c.RA = 2148490336u;
        ScissorPolyGT4(c, m);
        // A nonzero result means the quad was dropped; nothing further is written and the counter
        // does not move.
        if (c.V0 != 0)
        {
            c.V0 = c.S3 << 1;
        }
        else
        {
            c.V0 = c.S3 << 1;
            mem.WriteU16(c.S1 + 26, (ushort)c.S6); /*SH S6, 26(S1)*/
            c.At = 2147745792u; /*LUI AT, 32800*/
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At - 16124u); /*LHU V0, -16124(AT)*/
            c.A1 = mem.ReadU32(c.SP + 104u); /*LW A1, 104(SP)*/
            c.A0 = c.S1; /*ADD A0, S1, R0*/
            mem.WriteU16(c.S1 + 14, (ushort)c.V0); /*SH V0, 14(S1)*/
            c.RA = 2148490376u;
            DRA_SetPrimGrey(c, m);
            c.V0 = 1u; /*ADDIU V0, R0, 1*/
            // Mode 1 passes four times the quad's height (the halfword at +34 minus the one at
            // +10) to DRA_SetPrimVertexGrey for vertices 0 and 1. A height of 16 gives 64.
            if (c.S4 == c.V0)
            {
                c.A0 = c.S1; /*ADD A0, S1, R0*/
                c.S0 = (uint)(short)mem.ReadU16(c.S1 + 34u); /*LH S0, 34(S1)*/
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 10u); /*LH V0, 10(S1)*/
                c.A2 = 0u; /*ADD A2, R0, R0*/
                c.S0 = c.S0 - c.V0;
                c.S0 = c.S0 << 2;
                c.A1 = c.S0; /*ADD A1, S0, R0*/
                c.RA = 2148490420u;
                DRA_SetPrimVertexGrey(c, m);
                c.A0 = c.S1; /*ADD A0, S1, R0*/
                c.A1 = c.S0; /*ADD A1, S0, R0*/
                c.A2 = 1u; /*ADDIU A2, R0, 1*/
                c.RA = 2148490436u;
                DRA_SetPrimVertexGrey(c, m);
            }
            c.V0 = 2u; /*ADDIU V0, R0, 2*/
            c.A0 = c.S2 << 2;
            // Mode 2 swaps the x values at +8 and +20 and copies them to +32 and +44. Only +8 and
            // +20 are read, so the quad is mirrored correctly only while +32 equals +8 and +44
            // equals +20.
            if (c.S4 == c.V0)
            {
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 8u); /*LH V0, 8(S1)*/
                c.V1 = mem.ReadU16(c.S1 + 20); /*LHU V1, 20(S1)*/
                mem.WriteU16(c.S1 + 32, (ushort)c.V1); /*SH V1, 32(S1)*/
                mem.WriteU16(c.S1 + 8, (ushort)c.V1); /*SH V1, 8(S1)*/
                mem.WriteU16(c.S1 + 44, (ushort)c.V0); /*SH V0, 44(S1)*/
                mem.WriteU16(c.S1 + 20, (ushort)c.V0); /*SH V0, 20(S1)*/
            }
            c.A0 = c.S5 + c.A0;
            c.A1 = c.S1; /*ADD A1, S1, R0*/
            c.RA = 2148490488u;
            SoTN_main.AddPrim(c, m);
            c.A0 = c.S6; /*ADD A0, S6, R0*/
            c.V1 = 2148073472u; /*LUI V1, 32776*/
            c.V1 = c.V1 + 31024u;
            c.V0 = mem.ReadU32(c.V1); /*LW V0, 0(V1)*/
            c.A1 = c.S2; /*ADD A1, S2, R0*/
            c.V0 = c.V0 + 1u;
            mem.WriteU32(c.V1, c.V0); /*SW V0, 0(V1)*/
            c.RA = 2148490520u;
            func_800F53D4(c, m);
        }
        c.RA = mem.ReadU32(c.SP + 60u); /*LW RA, 60(SP)*/
        c.S6 = mem.ReadU32(c.SP + 56u); /*LW S6, 56(SP)*/
        c.S5 = mem.ReadU32(c.SP + 52u); /*LW S5, 52(SP)*/
        c.S4 = mem.ReadU32(c.SP + 48u); /*LW S4, 48(SP)*/
        c.S3 = mem.ReadU32(c.SP + 44u); /*LW S3, 44(SP)*/
        c.S2 = mem.ReadU32(c.SP + 40u); /*LW S2, 40(SP)*/
        c.S1 = mem.ReadU32(c.SP + 36u); /*LW S1, 36(SP)*/
        c.S0 = mem.ReadU32(c.SP + 32u); /*LW S0, 32(SP)*/
        c.SP += 64u;
    }
#endif
#if false // Left out of the build (see README): needs ScissorPolyG4, which nothing defines
    /// <summary>
    /// Adds a flat-coloured quad from the pool of 36-byte slots. A0 is the clip context, A1 is x,
    /// A2 is y and A3 is the width. On the stack, +16 is the height and +20, +24 and +28 are the
    /// three colour bytes, which are copied to all four vertices. The corners are (x,y), (x+w,y),
    /// (x,y+h) and (x+w,y+h); for example, 10, 20, 30, 5 give a right edge of 40 and a bottom of
    /// 25.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MenuDrawRect(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 40u;
        c.T0 = c.A1;
        mem.WriteU32(c.SP + 28u, c.S3); /*SW S3, 28(SP)*/
        c.S3 = 2148073472u; /*LUI S3, 32776*/
        c.S3 = c.S3 + 31028u;
        c.A1 = c.A0;
        c.A3 = c.T0 + c.A3;
        mem.WriteU32(c.SP + 32u, c.RA); /*SW RA, 32(SP)*/
        mem.WriteU32(c.SP + 24u, c.S2); /*SW S2, 24(SP)*/
        mem.WriteU32(c.SP + 20u, c.S1); /*SW S1, 20(SP)*/
        mem.WriteU32(c.SP + 16u, c.S0); /*SW S0, 16(SP)*/
        c.V1 = mem.ReadU32(c.S3); /*LW V1, 0(S3)*/
        c.T1 = 2147942400u; /*LUI T1, 32768*/
        c.T1 = mem.ReadU32(c.T1 - 15492u); /*LW T1, -15492(T1)*/
        // The slot address is base + 55412 + counter * 36, built as (counter * 9) * 4. For
        // example, counter 1 gives base + 55448.
        c.V0 = c.V1 << 3;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 55412u;
        c.V0 = c.V0 + c.V1; /*ADDU V0, V0, V1*/
        c.S0 = c.V0 + c.T1;
        c.V1 = (uint)(short)mem.ReadU16(c.A1 + 24u); /*LH V1, 24(A1)*/
        c.A0 = c.S0; /*ADD A0, S0, R0*/
        mem.WriteU16(c.S0 + 8, (ushort)c.T0); /*SH T0, 8(S0)*/
        mem.WriteU16(c.S0 + 10, (ushort)c.A2); /*SH A2, 10(S0)*/
        c.V0 = mem.ReadU32(c.SP + 56u); /*LW V0, 56(SP)*/
        c.S1 = c.T1 + 1140u;
        mem.WriteU16(c.S0 + 16, (ushort)c.A3); /*SH A3, 16(S0)*/
        mem.WriteU16(c.S0 + 18, (ushort)c.A2); /*SH A2, 18(S0)*/
        mem.WriteU16(c.S0 + 24, (ushort)c.T0); /*SH T0, 24(S0)*/
        mem.WriteU16(c.S0 + 32, (ushort)c.A3); /*SH A3, 32(S0)*/
        c.A2 = c.A2 + c.V0;
        c.V0 = mem.ReadU8(c.S0 + 7); /*LBU V0, 7(S0)*/
        // Rectangles use the context's +24 entry plus 1.
        c.S2 = c.V1 + 1u;
        mem.WriteU16(c.S0 + 26, (ushort)c.A2); /*SH A2, 26(S0)*/
        mem.WriteU16(c.S0 + 34, (ushort)c.A2); /*SH A2, 34(S0)*/
        c.V0 = c.V0 & (uint)(ushort)252/*0xfc*/;
        mem.WriteU8(c.S0 + 7, (byte)c.V0); /*SB V0, 7(S0)*/
        c.RA = 2148490716u;
        ScissorPolyG4(c, m);
        c.A1 = c.S0; /*ADD A1, S0, R0*/
        // Colours are written only when ScissorPolyG4 keeps the quad; the positions were written
        // regardless.
        if (c.V0 == 0)
        {
            c.V0 = mem.ReadU8(c.SP + 60u); /*LBU V0, 60(SP)*/
            mem.WriteU8(c.A1 + 28, (byte)c.V0); /*SB V0, 28(A1)*/
            mem.WriteU8(c.A1 + 20, (byte)c.V0); /*SB V0, 20(A1)*/
            mem.WriteU8(c.A1 + 12, (byte)c.V0); /*SB V0, 12(A1)*/
            mem.WriteU8(c.A1 + 4, (byte)c.V0); /*SB V0, 4(A1)*/
            c.V0 = mem.ReadU8(c.SP + 64u); /*LBU V0, 64(SP)*/
            c.A0 = c.S2 << 2;
            mem.WriteU8(c.A1 + 29, (byte)c.V0); /*SB V0, 29(A1)*/
            mem.WriteU8(c.A1 + 21, (byte)c.V0); /*SB V0, 21(A1)*/
            mem.WriteU8(c.A1 + 13, (byte)c.V0); /*SB V0, 13(A1)*/
            mem.WriteU8(c.A1 + 5, (byte)c.V0); /*SB V0, 5(A1)*/
            c.V0 = mem.ReadU8(c.SP + 68u); /*LBU V0, 68(SP)*/
            c.A0 = c.S1 + c.A0;
            mem.WriteU8(c.A1 + 30, (byte)c.V0); /*SB V0, 30(A1)*/
            mem.WriteU8(c.A1 + 22, (byte)c.V0); /*SB V0, 22(A1)*/
            mem.WriteU8(c.A1 + 14, (byte)c.V0); /*SB V0, 14(A1)*/
            mem.WriteU8(c.A1 + 6, (byte)c.V0); /*SB V0, 6(A1)*/
            c.RA = 2148490800u;
            SoTN_main.AddPrim(c, m);
            c.A0 = 0u; /*ADD A0, R0, R0*/
            c.V0 = mem.ReadU32(c.S3); /*LW V0, 0(S3)*/
            c.A1 = c.S2; /*ADD A1, S2, R0*/
            c.V0 = c.V0 + 1u;
            mem.WriteU32(c.S3, c.V0); /*SW V0, 0(S3)*/
            c.RA = 2148490824u;
            func_800F53D4(c, m);
        }
        c.RA = mem.ReadU32(c.SP + 32u); /*LW RA, 32(SP)*/
        c.S3 = mem.ReadU32(c.SP + 28u); /*LW S3, 28(SP)*/
        c.S2 = mem.ReadU32(c.SP + 24u); /*LW S2, 24(SP)*/
        c.S1 = mem.ReadU32(c.SP + 20u); /*LW S1, 20(SP)*/
        c.S0 = mem.ReadU32(c.SP + 16u); /*LW S0, 16(SP)*/
        c.SP += 40u;
    }
#endif
#if false // Left out of the build (see README): needs MenuDrawRect, itself left out
    /// <summary>
    /// Draws bar number A1 of a list through MenuDrawRect at x A2. The caller's stack words are:
    /// +16 the width, +20 the height, +24 the gap and +28 the pulse flag.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800F5E68(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 40u;
        c.T0 = mem.ReadU32(c.SP + 60u); /*LW T0, 60(SP)*/
        c.V0 = mem.ReadU32(c.SP + 68u); /*LW V0, 68(SP)*/
        c.T1 = mem.ReadU32(c.SP + 64u); /*LW T1, 64(SP)*/
        mem.WriteU32(c.SP + 32u, c.RA); /*SW RA, 32(SP)*/
        // A zero flag gives a fixed level of 128.
        if (c.V0 == 0)
        {
            c.V1 = 128u; /*ADDIU V1, R0, 128*/
        }
        else
        {
            // With the flag set, the level follows a global word v. If bit 5 is set the level is
            // 96 + (v & 31), rising from 96 to 127; if it is clear the level is 127 - (v & 31),
            // falling from 127 to 96. For example, v = 0x25 gives 101 and v = 0x05 gives 122.
            c.V1 = 2147745792u; /*LUI V1, 32800*/
            c.V1 = mem.ReadU32(c.V1 - 13928u); /*LW V1, -13928(V1)*/
            c.V0 = c.V1 & (uint)(ushort)32/*0x20*/;
            if (c.V0 != 0)
            {
                c.V0 = c.V1 & (uint)(ushort)31/*0x1f*/;
                c.V1 = c.V0 + 96u;
            }
            else
            {
                c.V1 = c.V1 & (uint)(ushort)31/*0x1f*/;
                c.V0 = 127u; /*ADDIU V0, R0, 127*/
                c.V1 = c.V0 - c.V1;
            }
        }
        c.V0 = c.T0 + c.T1;
        // The top edge is A3 + A1 * (height + gap), with height and gap taken from the caller's
        // stack words at +20 and +24. For example, A1 = 2, height 12 and gap 4 give A3 + 32. Only
        // the low word of the signed product is kept.
        long product = (long)(int)c.A1 * (long)(int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A1 = c.A2;
        c.A2 = c.LO; /*MFLO A2*/
        c.A2 = c.A3 + c.A2;
        c.A3 = mem.ReadU32(c.SP + 56u); /*LW A3, 56(SP)*/
        mem.WriteU32(c.SP + 16u, c.T0); /*SW T0, 16(SP)*/
        // The level goes to the first colour channel only; the other two channels are passed as 0.
        mem.WriteU32(c.SP + 20u, c.V1); /*SW V1, 20(SP)*/
        mem.WriteU32(c.SP + 24u, 0u); /*SW R0, 24(SP)*/
        mem.WriteU32(c.SP + 28u, 0u); /*SW R0, 28(SP)*/
        c.RA = 2148490976u;
        MenuDrawRect(c, m);
        c.RA = mem.ReadU32(c.SP + 32u); /*LW RA, 32(SP)*/
        c.SP += 40u;
    }
#endif
#if false // Left out of the build (see README): needs DrawRelicsMenu, itself left out
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DrawRelicsMenu(CpuContext c, IMemory m)
    {
        // The whole body is handled by RandoPatch.DrawRelicsMenu; no stack frame is set up here.
        RandoPatch.DrawRelicsMenu(c, m);
    }
#endif
#if false // Left out of the build (see README): needs MenuDrawSprite, itself left out
    /// <summary>
    /// Draws two MenuDrawSprite pieces that share table index 336 and +26 value 156. The first (A2
    /// 36) sets bit 0 of byte 7 and uses no mode; the second (A2 100) clears that bit and uses mode
    /// 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MenuDrawAlucardPortrait(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 72u;
        mem.WriteU32(c.SP + 60u, c.S3); /*SW S3, 60(SP)*/
        c.S3 = c.A0;
        c.A1 = 16u; /*ADDIU A1, R0, 16*/
        c.A2 = 36u; /*ADDIU A2, R0, 36*/
        c.A3 = 64u; /*ADDIU A3, R0, 64*/
        c.V0 = 64u; /*ADDIU V0, R0, 64*/
        mem.WriteU32(c.SP + 16u, c.V0); /*SW V0, 16(SP)*/
        c.V0 = 128u; /*ADDIU V0, R0, 128*/
        mem.WriteU32(c.SP + 52u, c.S1); /*SW S1, 52(SP)*/
        // The values 336, 156 and 1 are held in S1, S0 and S2 so they survive the first call,
        // because MenuDrawSprite restores its saved registers before returning.
        c.S1 = 336u; /*ADDIU S1, R0, 336*/
        mem.WriteU32(c.SP + 48u, c.S0); /*SW S0, 48(SP)*/
        c.S0 = 156u; /*ADDIU S0, R0, 156*/
        mem.WriteU32(c.SP + 56u, c.S2); /*SW S2, 56(SP)*/
        c.S2 = 1u; /*ADDIU S2, R0, 1*/
        mem.WriteU32(c.SP + 64u, c.RA); /*SW RA, 64(SP)*/
        mem.WriteU32(c.SP + 20u, 0u); /*SW R0, 20(SP)*/
        mem.WriteU32(c.SP + 24u, c.V0); /*SW V0, 24(SP)*/
        mem.WriteU32(c.SP + 28u, c.S1); /*SW S1, 28(SP)*/
        mem.WriteU32(c.SP + 32u, c.S0); /*SW S0, 32(SP)*/
        mem.WriteU32(c.SP + 36u, c.S2); /*SW S2, 36(SP)*/
        mem.WriteU32(c.SP + 40u, 0u); /*SW R0, 40(SP)*/
        mem.WriteU32(c.SP + 44u, 0u); /*SW R0, 44(SP)*/
        c.RA = 2148491916u;
        MenuDrawSprite(c, m);
        c.A0 = c.S3; /*ADD A0, S3, R0*/
        c.A1 = 16u; /*ADDIU A1, R0, 16*/
        c.A2 = 100u; /*ADDIU A2, R0, 100*/
        c.A3 = 64u; /*ADDIU A3, R0, 64*/
        c.V0 = 32u; /*ADDIU V0, R0, 32*/
        mem.WriteU32(c.SP + 16u, c.V0); /*SW V0, 16(SP)*/
        c.V0 = 192u; /*ADDIU V0, R0, 192*/
        mem.WriteU32(c.SP + 20u, 0u); /*SW R0, 20(SP)*/
        mem.WriteU32(c.SP + 24u, c.V0); /*SW V0, 24(SP)*/
        mem.WriteU32(c.SP + 28u, c.S1); /*SW S1, 28(SP)*/
        mem.WriteU32(c.SP + 32u, c.S0); /*SW S0, 32(SP)*/
        mem.WriteU32(c.SP + 36u, 0u); /*SW R0, 36(SP)*/
        mem.WriteU32(c.SP + 40u, 0u); /*SW R0, 40(SP)*/
        mem.WriteU32(c.SP + 44u, c.S2); /*SW S2, 44(SP)*/
        c.RA = 2148491976u;
        MenuDrawSprite(c, m);
        c.RA = mem.ReadU32(c.SP + 64u); /*LW RA, 64(SP)*/
        c.S3 = mem.ReadU32(c.SP + 60u); /*LW S3, 60(SP)*/
        c.S2 = mem.ReadU32(c.SP + 56u); /*LW S2, 56(SP)*/
        c.S1 = mem.ReadU32(c.SP + 52u); /*LW S1, 52(SP)*/
        c.S0 = mem.ReadU32(c.SP + 48u); /*LW S0, 48(SP)*/
        c.SP += 72u;
    }
#endif
    /// <summary>
    /// Returns A0 * 3 / 4 in V0 as a signed value, rounding toward zero: adding 3 before the
    /// arithmetic shift corrects negative values. For example, 200 gives 150 and -5 gives -3 rather
    /// than -4. A0 * 3 wraps when the magnitude is above about 715 million.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DarkenCloakColor(CpuContext c, IMemory m)
    {
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        if ((int)c.V0 < 0) c.V0 = c.V0 + 3u;
        c.V0 = (uint)((int)c.V0 >> 2);
    }
}
