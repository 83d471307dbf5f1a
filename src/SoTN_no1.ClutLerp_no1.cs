/*
 * Builds and uploads faded palettes and computes a volume and pan before calling a sound routine,
 * all on the emulated CPU state `c` and memory `m`. It also steps a two-state object update that
 * can spawn an entity and fire two follow-up calls. Each method keeps MIPS calling rules: it
 * reserves a stack frame, saves the callee-saved registers it uses, and restores them and `SP`
 * before returning. Calls to other routines set `RA` first. Some calls go indirectly through
 * `Dispatcher.Call` on a code address read from memory.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static SoTN_main;

public static partial class SoTN_no1
{
    /// <summary>
    /// Blends two 16-colour palettes, chosen by the indices in `A1` and `A2`, in `A3` steps. Each
    /// step is uploaded to its own row of the rectangle described by the halfwords at `A0`. The id
    /// that `GetClut` returns is stored into a halfword table starting at the stack-passed index in
    /// `S5`.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ClutLerp_no1(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP -= 0x60;
        ps.WriteU32((c.SP + 0x54), c.S5);
        // The fifth argument is read from the caller's frame, 0x70 above the lowered `SP`, which
        // is the caller's `SP+0x10`.
        c.S5 = ps.ReadU16((c.SP + 0x70));
        ps.WriteU32((c.SP + 0x48), c.S2);
        c.S2 = c.A0;
        ps.WriteU32((c.SP + 0x40), c.S0);
        c.S0 = 0;
        ps.WriteU32((c.SP + 0x5c), c.RA);
        ps.WriteU32((c.SP + 0x58), c.S6);
        ps.WriteU32((c.SP + 0x50), c.S4);
        ps.WriteU32((c.SP + 0x4c), c.S3);
        ps.WriteU32((c.SP + 0x44), c.S1);
        // Builds a local rectangle at `SP+0x30`: x from `A0`, width 16, height 1; y is filled in
        // per step.
        c.V1 = ps.ReadU16(c.S2);
        c.V0 = 0x10;
        ps.WriteU16((c.SP + 0x34), (ushort)c.V0);
        c.V0 = 0x1;
        c.S1 = c.A3;
        c.A1 = c.A1 & 0xffff;
        c.A1 = c.A1 << 0x5;
        ps.WriteU16((c.SP + 0x36), (ushort)c.V0);
        c.V0 = 0x80070000;
        c.V0 = c.V0 - 0x3434;
        // Each palette is 16 colours of 2 bytes, so an index times 32 gives its byte offset in the
        // table.
        c.S4 = c.A1 + c.V0;
        c.A2 = c.A2 & 0xffff;
        c.A2 = c.A2 << 0x5;
        c.S3 = c.A2 + c.V0;
        // The x store happens on both paths. A step count of zero or less skips straight to the
        // epilogue.
        if ((int)c.S1 <= 0) { ps.WriteU16((c.SP + 0x30), (ushort)c.V1); goto l1; }
        ps.WriteU16((c.SP + 0x30), (ushort)c.V1);
        // Blend weights are 4.12 fixed point, so 0x1000 is 1.0.
        c.S6 = 0x1000;
        c.V0 = c.S0 << 0xc;
        l0:
        Interrupts.Poll(c, m);
        // The weight of the second palette is `(S0<<12)/S1`. With `S1`=4, steps 0..3 give 0,
        // 0x400, 0x800 and 0xC00, so the second palette is never reached in full.
        if (c.S1 != 0) { if(c.V0 == 0x80000000 && c.S1 == 0xFFFFFFFF) {  c.LO = (0x80000000); c.HI = (0x0); } else { c.LO = (uint)(((int)(c.V0)) / ((int)(c.S1))); c.HI = (uint)(((int)(c.V0)) % ((int)(c.S1))); }  };
        { if (c.S1 == 0) Bios.Break(c, m); };
        c.At = 0xFFFFFFFF;
        if (c.S1 != c.At) { c.At = 0x80000000; goto l4; }
        c.At = 0x80000000;
        if (c.V0 != c.At) goto l4;
        { Bios.Break(c, m); };
        l4:
        c.T5 = c.LO;
        c.T4 = 0;
        c.T3 = c.S3;
        c.T2 = c.S4;
        // `T6` is the first palette's weight and `T5` the second's; they always sum to 0x1000.
        c.T6 = c.S6 - c.T5;
        l2:
        Interrupts.Poll(c, m);
        // Each colour is split into 5-bit fields at bits 0, 5 and 10, and each field is mixed as
        // `(a*T6 + b*T5) >> 12`. For example, a=31, b=0 and `T5`=0x400 give 95232>>12 = 23.
        c.A1 = ps.ReadU16(c.T2);
        c.V0 = c.A1 & 0x1f;
        long tmp0 = (long)((int)c.V0) * (long)((int)c.T6);
        c.LO = (uint)tmp0;
        c.HI = (uint)(tmp0 >> 32);;
        c.T0 = ps.ReadU16(c.T3);
        c.A3 = c.LO;
        c.V0 = c.T0 & 0x1f;
        long tmp1 = (long)((int)c.V0) * (long)((int)c.T5);
        c.LO = (uint)tmp1;
        c.HI = (uint)(tmp1 >> 32);;
        c.A0 = ps.ReadU16(c.T2);
        c.T1 = c.LO;
        c.V0 = c.A0 >> 0x5;
        c.V0 = c.V0 & 0x1f;
        long tmp2 = (long)((int)c.V0) * (long)((int)c.T6);
        c.LO = (uint)tmp2;
        c.HI = (uint)(tmp2 >> 32);;
        c.V1 = ps.ReadU16(c.T3);
        c.A2 = c.LO;
        c.V0 = c.V1 >> 0x5;
        c.V0 = c.V0 & 0x1f;
        long tmp3 = (long)((int)c.V0) * (long)((int)c.T5);
        c.LO = (uint)tmp3;
        c.HI = (uint)(tmp3 >> 32);;
        c.V0 = c.LO;
        c.A0 = c.A0 >> 0xa;
        c.A0 = c.A0 & 0x1f;
        long tmp4 = (long)((int)c.A0) * (long)((int)c.T6);
        c.LO = (uint)tmp4;
        c.HI = (uint)(tmp4 >> 32);;
        c.T3 = c.T3 + 0x2;
        c.T2 = c.T2 + 0x2;
        // Bit 15 of the result is set if either source colour has it set.
        c.A1 = c.A1 & 0x8000;
        c.T0 = c.T0 & 0x8000;
        c.A1 = c.A1 | c.T0;
        c.A0 = c.LO;
        c.V1 = c.V1 >> 0xa;
        c.V1 = c.V1 & 0x1f;
        long tmp5 = (long)((int)c.V1) * (long)((int)c.T5);
        c.LO = (uint)tmp5;
        c.HI = (uint)(tmp5 >> 32);;
        // Blended colours go to a 32-byte buffer at `SP+0x10`, indexed by `T4`.
        c.T0 = c.SP + 0x10;
        c.A3 = c.A3 + c.T1;
        c.A3 = c.A3 >> 0xc;
        c.A1 = c.A1 | c.A3;
        c.A2 = c.A2 + c.V0;
        c.A2 = c.A2 >> 0xc;
        c.A2 = c.A2 << 0x5;
        c.A1 = c.A1 | c.A2;
        c.V1 = c.T4 << 0x1;
        c.T4 = c.T4 + 0x1;
        c.V1 = c.V1 + c.T0;
        c.V0 = c.LO;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 >> 0xc;
        c.A0 = c.A0 << 0xa;
        c.A1 = c.A1 | c.A0;
        // The store of the last colour happens before the loop exits, so all 16 entries are
        // written.
        c.V0 = (uint)(((int)c.T4 < (int)0x10) ? 1 : 0);
        if(c.V0 == 0) goto l3;
        ps.WriteU16(c.V1, (ushort)(c.A1));
        goto l2;
        l3:
        ps.WriteU16(c.V1, (ushort)(c.A1));
        // Row y is the base y plus the step number, so step n uploads to row y+n.
        c.A0 = c.SP + 0x30;
        c.V0 = ps.ReadU16(c.S2 + 0x2);
        c.A1 = c.T0;
        c.V0 = c.V0 + c.S0;
        ps.WriteU16((c.SP + 0x32), (ushort)(c.V0));
        c.RA = 0x801ca1bc;
        LoadImage(c, m);
        // `GetClut` takes the rectangle's x and y as sign-extended halfwords.
        c.A0 = (uint)(((short)(ps.ReadU16((c.SP + 0x30)))));
        c.A1 = (uint)(((short)(ps.ReadU16((c.SP + 0x32)))));
        c.RA = 0x801ca1cc;
        GetClut(c, m);
        // The palette id from `GetClut` goes into the halfword table at index `S5`+step.
        c.V1 = c.S5 + c.S0;
        c.S0 = c.S0 + 0x1;
        c.V1 = c.V1 << 0x1;
        c.At = 0x80040000;
        c.At = c.At + c.V1;
        ps.WriteU16((c.At - 0x3efc), (ushort)(c.V0));
        c.V0 = (uint)(((int)c.S0 < (int)c.S1) ? 1 : 0);
        if(c.V0 == 0) goto l5;
        c.V0 = c.S0 << 0xc;
        goto l0;
        l5:
        c.V0 = c.S0 << 0xc;
        l1:
        c.RA = ps.ReadU32((c.SP + 0x5c));
        c.S6 = ps.ReadU32((c.SP + 0x58));
        c.S5 = ps.ReadU32((c.SP + 0x54));
        c.S4 = ps.ReadU32((c.SP + 0x50));
        c.S3 = ps.ReadU32((c.SP + 0x4c));
        c.S2 = ps.ReadU32((c.SP + 0x48));
        c.S1 = ps.ReadU32((c.SP + 0x44));
        c.S0 = ps.ReadU32((c.SP + 0x40));
        c.SP = c.SP + 0x60;
    }

    /// <summary>
    /// Turns the two halfwords at offsets 2 and 6 of the object whose pointer is stored at
    /// 0x80070000-0x3c48 into a pan and a volume. It then calls the routine whose address is stored
    /// at 0x80040000-0x37a8, passing `A0` (sign-extended), the volume in `A1` and the pan in `A2`.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PlaySfxPositional_no1(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = ps.ReadU32(c.V0 - 0x3c48);
        c.SP = c.SP - 0x18;
        ps.WriteU32((c.SP + 0x10), c.RA);
        c.V0 = (uint)(((short)(ps.ReadU16(c.V0 + 0x2))));
        // Horizontal offset from 0x80; its sign decides the pan direction later.
        c.A1 = c.V0 - 0x80;
        if ((int)c.A1 >= 0) { c.V0 = c.A1; goto l0; }
        c.V0 = c.A1;
        c.V0 = 0 - c.V0;
        l0:
        c.V0 = c.V0 - 0x20;
        // Pan magnitude is `(|dx|-0x20)>>5`, clamped to 0..8 and then given `dx`'s sign. For
        // example, x=0x100 gives dx=128, (128-32)>>5 = 3, so pan +3.
        c.V0 = (uint)(((int)c.V0) >> ((int)0x5));
        c.A2 = c.V0;
        c.V0 = c.V0 << 0x10;
        c.V1 = (uint)(((int)c.V0) >> ((int)0x10));
        c.V0 = (uint)(((int)c.V1 < (int)0x9) ? 1 : 0);
        if(c.V0 != 0) goto l1;
        c.A2 = 0x8;
        goto l2;
        l1:
        if ((int)c.V1 >= 0) goto l2;
        c.A2 = 0x0;
        l2:
        if ((int)c.A1 >= 0) goto l3;
        c.A2 = 0 - c.A2;
        l3:
        if ((int)c.A1 >= 0) goto l4;
        c.V0 = c.A1;
        c.V0 = 0 - c.V0;
        goto l5;
        l4:
        c.V0 = c.A1;
        l5:
        c.V1 = 0x80070000;
        c.V1 = ps.ReadU32(c.V1 - 0x3c48);
        // Distance starts as `|dx|-0x60`. The vertical offset `|y-0x80|` counts only by the amount
        // it exceeds 0x70.
        c.A1 = c.V0 - 0x60;
        c.V0 = (uint)(((short)(ps.ReadU16(c.V1 + 0x6))));
        c.V0 = c.V0 - 0x80;
        if ((int)c.V0 >= 0) goto l6;
        c.V0 = 0 - c.V0;
        l6:
        c.V0 = c.V0 - 0x70;
        if ((int)c.V0 <= 0) goto l7;
        c.V1 = c.A1;
        c.V1 = c.A1 + c.V0;
        goto l8;
        l7:
        c.V1 = c.A1;
        l8:
        c.V0 = c.V1 << 0x10;
        // A negative 16-bit distance is treated as zero; otherwise it is halved. With dx=128 and
        // y=0x80 the distance is 32, giving 16.
        if ((int)c.V0 < 0) goto l9;
        c.V0 = (uint)(((int)c.V0) >> ((int)0x11));
        goto l10;
        l9:
        c.V0 = (uint)(((int)c.V0) >> ((int)0x11));
        c.V1 = 0x0;
        c.V0 = c.V1 << 0x10;
        c.V0 = (uint)(((int)c.V0) >> ((int)0x11));
        l10:
        c.V1 = 0x7f;
        // Volume is 0x7f minus half the distance, 111 in that example. At zero or below, no sound
        // routine is called.
        c.A1 = c.V1 - c.V0;
        if ((int)c.A1 <= 0) { c.A0 = c.A0 << 0x10; goto l11; }
        c.A0 = c.A0 << 0x10;
        c.A2 = c.A2 << 0x10;
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 0x37a8);
        c.A0 = (uint)(((int)c.A0) >> ((int)0x10));
        c.A2 = (uint)(((int)c.A2) >> ((int)0x10));
        c.RA = 0x801ca304;
        Dispatcher.Call(c, m, c.V0);
        l11:
        c.RA = ps.ReadU32((c.SP + 0x10));
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// Updates the object whose pointer is stored at `A0`, switching on its state byte at +0x24.
    /// State 0 initialises it; state 1 moves it and reverses its +0x10 field. A state above 1 only
    /// runs the shared tail. The shared tail adds 0x1800 to +0x10 and counts down +0x2c; when the
    /// count reaches zero it spawns an entity and makes two further calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AxeKnightUnkFunc1_no1(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP = c.SP - 0x48;
        ps.WriteU32((c.SP + 0x3c), c.S1);
        c.S1 = c.A0;
        ps.WriteU32((c.SP + 0x40), c.RA);
        ps.WriteU32((c.SP + 0x38), c.S0);
        c.RA = 0x801ca32c;
        UnkPrimHelper_no1(c, m);
        c.A1 = ps.ReadU32(c.S1);
        c.V1 = ps.ReadU8(c.A1 + 0x24);
        if(c.V1 == 0) { c.V0 = 0x1; goto l0; }
        c.V0 = 0x1;
        if(c.V1 == c.V0) { c.A0 = 0x55550000; goto l1; }
        c.A0 = 0x55550000;
        goto l2;
        l0:
        ps.WriteU32((c.A1 + 0xc), 0x0);
        c.V1 = ps.ReadU32(c.S1);
        c.V0 = 0xffff0000;
        ps.WriteU32((c.V1 + 0x10), c.V0);
        c.V1 = ps.ReadU32(c.S1);
        c.V0 = 0x1;
        ps.WriteU8((c.V1 + 0x24), (byte)(c.V0));
        c.V1 = ps.ReadU32(c.S1);
        c.V0 = 0x100;
        ps.WriteU16((c.V1 + 0x2c), (ushort)(c.V0));
        goto l2;
        l1:
        c.V1 = ps.ReadU16(c.A1 + 0x1e);
        c.A0 = c.A0 | 0x5556;
        c.V1 = c.V1 << 0x10;
        c.V0 = (uint)(((int)c.V1) >> ((int)0x10));
        // Multiplying by 0x55555556 and taking `HI` minus the sign bit gives a signed division by
        // 3, for example -9 becomes -3.
        long tmp0 = (long)((int)c.V0) * (long)((int)c.A0);
        c.LO = (uint)tmp0;
        c.HI = (uint)(tmp0 >> 32);;
        c.A2 = c.SP + 0x10;
        c.A3 = 0x0;
        c.V1 = (uint)(((int)c.V1) >> ((int)0x1f));
        c.A0 = (uint)(((short)(ps.ReadU16(c.A1 + 0x14))));
        c.A1 = ps.ReadU16(c.A1 + 0xa);
        c.V0 = c.HI;
        c.V0 = c.V0 - c.V1;
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 << 0x10;
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 0x3844);
        c.A1 = (uint)(((int)c.A1) >> ((int)0x10));
        c.RA = 0x801ca3cc;
        // The called routine fills a buffer at `SP+0x10`. Its first word's bit 0 decides whether
        // the hit handling below runs, and the halfword at buffer offset 0x18 is added to +0xa.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ps.ReadU32((c.SP + 0x10));
        c.V0 = c.V0 & 0x1;
        if(c.V0 == 0) goto l2;
        c.A0 = ps.ReadU32(c.S1);
        c.V1 = ps.ReadU16((c.SP + 0x28));
        c.V0 = ps.ReadU16(c.A0 + 0xa);
        c.V0 = c.V0 + c.V1;
        ps.WriteU16((c.A0 + 0xa), (ushort)(c.V0));
        c.V1 = ps.ReadU32(c.S1);
        c.V0 = ps.ReadU32(c.V1 + 0x10);
        // The check uses +0x10 before it is negated. Below 0x4000 the counter is set to 1, so the
        // tail's decrement reaches zero on this call.
        c.V0 = (uint)(((int)c.V0 < (int)0x4000) ? 1 : 0);
        if(c.V0 == 0) { c.V0 = 0x1; goto l3; }
        c.V0 = 0x1;
        ps.WriteU16((c.V1 + 0x2c), (ushort)(c.V0));
        c.V1 = ps.ReadU32(c.S1);
        l3:
        c.V0 = ps.ReadU32(c.V1 + 0x10);
        c.V0 = 0 - c.V0;
        ps.WriteU32((c.V1 + 0x10), c.V0);
        c.A0 = ps.ReadU32(c.S1);
        c.V1 = ps.ReadU32(c.A0 + 0x10);
        // Adding the sign bit before the shift makes the halving round toward zero. Field +0x10
        // ends as the negated value minus half of it; for example 0x3000 becomes -0x1800.
        c.V0 = c.V1 >> 0x1f;
        c.V0 = c.V1 + c.V0;
        c.V0 = (uint)(((int)c.V0) >> ((int)0x1));
        c.V1 = c.V1 - c.V0;
        ps.WriteU32((c.A0 + 0x10), c.V1);
        l2:
        c.V1 = ps.ReadU32(c.S1);
        c.V0 = ps.ReadU32(c.V1 + 0x10);
        c.V0 = c.V0 + 0x1800;
        ps.WriteU32((c.V1 + 0x10), c.V0);
        c.V1 = ps.ReadU32(c.S1);
        c.V0 = ps.ReadU16(c.V1 + 0x2c);
        c.V0 = c.V0 - 0x1;
        ps.WriteU16((c.V1 + 0x2c), (ushort)(c.V0));
        c.V0 = ps.ReadU32(c.S1);
        c.V0 = (uint)(((short)(ps.ReadU16(c.V0 + 0x2c))));
        // Only a counter of exactly zero, read as signed 16 bits, reaches the spawn path; any
        // other value returns at once.
        if(c.V0 == 0) goto l4;
        l5:
        c.RA = ps.ReadU32((c.SP + 0x40));
        c.S1 = ps.ReadU32((c.SP + 0x3c));
        c.S0 = ps.ReadU32((c.SP + 0x38));
        c.SP = c.SP + 0x48;
        return;
        l4:
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x27a8;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801ca4ac;
        AllocEntity_no1(c, m);
        c.S0 = c.V0;
        if(c.S0 == 0) { c.A0 = 0x2; goto l7; }
        c.A0 = 0x2;
        c.A1 = c.S0;
        c.RA = 0x801ca4c0;
        // A new entity is only set up when allocation returned non-zero. It takes +0x14 and +0xa
        // into its +0x2 and +0x6, and its +0x30 is cleared.
        CreateEntityFromCurrentEntity_no1(c, m);
        c.V0 = ps.ReadU32(c.S1);
        c.V0 = ps.ReadU16(c.V0 + 0x14);
        ps.WriteU16((c.S0 + 0x2), (ushort)(c.V0));
        c.V0 = ps.ReadU32(c.S1);
        c.V0 = ps.ReadU16(c.V0 + 0xa);
        ps.WriteU16((c.S0 + 0x30), (ushort)0);
        ps.WriteU16((c.S0 + 0x6), (ushort)(c.V0));
        l7:
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x655;
        c.RA = 0x801ca4fc;
        // Runs whether or not the allocation succeeded, with argument 0x655, followed by
        // `UnkPolyFunc0_no1` on the original `A0`.
        Dispatcher.Call(c, m, c.V0);
        c.A0 = c.S1;
        c.RA = 0x801ca504;
        UnkPolyFunc0_no1(c, m);
        goto l5;
    }

}
