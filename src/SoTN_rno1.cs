/*
 * Routines that work on a shared CpuContext of registers and on byte-addressed memory. Each one
 * reserves a stack frame by moving SP, takes its entity pointer from A0, and calls other routines
 * either by name or through Dispatcher.Call with an address. The ten short routines do a signed
 * 32×32 multiply into HI/LO and then jump to the address in V0 or At. The three entity routines
 * follow one pattern: a zero halfword at entity offset 44 selects a setup branch that fills the
 * entity from tables indexed by its parameter at offset 48. Later work depends on that parameter
 * and on other entity fields.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rno1
{
    /// <summary>
    /// Signed multiply of V0 by S0, then an indirect call to the address still in V0. The product
    /// is left in LO/HI and is not read here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A168C(CpuContext c, IMemory m)
    {
        // Both operands are cast to int before widening, so the product is signed. For example, V0
        // = 0xFFFFFFFF (-1) times S0 = 2 gives -2, which splits into LO = 0xFFFFFFFE and HI =
        // 0xFFFFFFFF.
        long a = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)a;
        // The shift is done on ulong, so HI receives the raw upper 32 bits of the two's-complement
        // product.
        c.HI = (uint)((ulong)a >> 32);
        Dispatcher.Call(c, m, c.V0);
    }

    /// <summary>
    /// Same body as func_801A168C: V0×S0 into LO/HI, then dispatch to V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A1784(CpuContext c, IMemory m)
    {
        long a = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)a;
        c.HI = (uint)((ulong)a >> 32);
        Dispatcher.Call(c, m, c.V0);
    }

    /// <summary>
    /// Same body as func_801A168C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A1A7C(CpuContext c, IMemory m)
    {
        long a = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)a;
        c.HI = (uint)((ulong)a >> 32);
        Dispatcher.Call(c, m, c.V0);
    }

    /// <summary>
    /// Same body as func_801A168C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A1B74(CpuContext c, IMemory m)
    {
        long a = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)a;
        c.HI = (uint)((ulong)a >> 32);
        Dispatcher.Call(c, m, c.V0);
    }

    /// <summary>
    /// Variant that uses At instead of V0, both as the multiplicand and as the dispatch target.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A1C28(CpuContext c, IMemory m)
    {
        long a = (long)(int)c.At * (long)(int)c.S0;
        c.LO = (uint)a;
        c.HI = (uint)((ulong)a >> 32);
        Dispatcher.Call(c, m, c.At);
    }

    /// <summary>
    /// Same body as func_801A168C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A2110(CpuContext c, IMemory m)
    {
        long a = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)a;
        c.HI = (uint)((ulong)a >> 32);
        Dispatcher.Call(c, m, c.V0);
    }

    /// <summary>
    /// Same body as func_801A168C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A2208(CpuContext c, IMemory m)
    {
        long a = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)a;
        c.HI = (uint)((ulong)a >> 32);
        Dispatcher.Call(c, m, c.V0);
    }

    /// <summary>
    /// Same body as func_801A168C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A23F8(CpuContext c, IMemory m)
    {
        long a = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)a;
        c.HI = (uint)((ulong)a >> 32);
        Dispatcher.Call(c, m, c.V0);
    }

    /// <summary>
    /// Same body as func_801A168C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A24F0(CpuContext c, IMemory m)
    {
        long a = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)a;
        c.HI = (uint)((ulong)a >> 32);
        Dispatcher.Call(c, m, c.V0);
    }

    /// <summary>
    /// Same body as func_801A1C28, with At as both operand and target.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A25A4_rno1(CpuContext c, IMemory m)
    {
        long a = (long)(int)c.At * (long)(int)c.S0;
        c.LO = (uint)a;
        c.HI = (uint)((ulong)a >> 32);
        Dispatcher.Call(c, m, c.At);
    }

    /// <summary>
    /// Fills an entity from a 20-byte record chosen by its parameter, optionally registers it in a
    /// 52-byte slot table, and animates it on every path except the one that destroys it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A5E28(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // 32-byte frame holding S0 at +16, S1 at +20 and RA at +24, restored from that layout at
        // L0.
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 20, c.S1);
        c.V1 = mem.ReadU16(c.S0 + 48);
        c.A0 = mem.ReadU16(c.S0 + 44);
        // V0 = parameter × 20 via shifts: (p<<2)+p = 5p, then <<2 gives 20p. With parameter 3 the
        // record starts 60 bytes past the table base. S1 keeps this record pointer on both
        // branches because the animation step reads the record's word at +16.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 2012;
        // A nonzero halfword at offset 44 skips setup and goes straight to animation.
        if (c.A0 != 0)
        {
            c.S1 = c.V0 + c.V1;
        }
        else
        {
            c.S1 = c.V0 + c.V1;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 1720;
            c.RA = 0x801A5E70;
            // In the setup branch, the record fields are copied into the entity only after
            // InitializeEntity returns.
            RNO1_InitializeEntity(c, m);
            c.V0 = mem.ReadU16(c.S1);
            mem.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 2);
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 4);
            mem.WriteU16(c.S0 + 90, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 6);
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 8);
            mem.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 10);
            mem.WriteU8(c.S0 + 24, (byte)c.V0);
            // The word at record +12 is copied to entity +52 only when it is nonzero, so a zero
            // entry leaves +52 as it was.
            c.V0 = mem.ReadU32(c.S1 + 12);
            if (c.V0 != 0)
            {
                mem.WriteU32(c.S0 + 52, c.V0);
            }
            // Only parameter 6 gets the extra registration below; every other parameter goes
            // straight to animation.
            c.V1 = mem.ReadU16(c.S0 + 48);
            c.V0 = 6;
            if (c.V1 != c.V0)
            {
                c.A0 = 1;
            }
            else
            {
                c.A0 = 1;
                c.V0 = 0x80040000;
                // Indirect call through a function pointer held in memory, with A0 = 1 and A1 = 1.
                // The next two lines sign-extend its 16-bit result.
                c.V0 = mem.ReadU32(c.V0 - 14408);
                c.A1 = 1;
                c.RA = 0x801A5EF0;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                // A result of -1 (0xFFFF in the low half) destroys the entity and jumps to L0,
                // skipping the animation call.
                if (c.A0 != c.V0)
                {
                    c.V1 = 8388608;
                }
                else
                {
                    c.V1 = 8388608;
                    c.A0 = c.S0;
                    c.RA = 0x801A5F0C;
                    DestroyEntity_rno1(c, m);
                    goto L0;
                }
                c.V0 = mem.ReadU32(c.S0 + 52);
                // The returned index is kept at entity +100, and bit 0x800000 is ORed into the
                // word at +52.
                mem.WriteU32(c.S0 + 100, c.A0);
                c.V0 = c.V0 | c.V1;
                // V1 = index × 52: (i<<1)+i = 3i, <<2 gives 12i, +i gives 13i, <<2 gives 52i.
                // Index 2 gives 104, so the slot written below sits 104 bytes past the table base.
                c.V1 = c.A0 << 1;
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 << 2;
                mem.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 28652;
                c.V1 = c.V1 + c.V0;
                c.V0 = 48;
                mem.WriteU8(c.V1 + 12, (byte)c.V0);
                c.V0 = 80;
                mem.WriteU8(c.V1 + 13, (byte)c.V0);
                c.V0 = 16;
                mem.WriteU8(c.V1 + 6, (byte)c.V0);
                mem.WriteU8(c.V1 + 5, (byte)c.V0);
                mem.WriteU8(c.V1 + 4, (byte)c.V0);
                // The slot's halfwords at +8 and +10 get the entity's offsets 2 and 6 reduced by
                // 48 and 40. The slot's +38 gets entity +36 minus 1, where +36 was just copied
                // from the record.
                c.V0 = mem.ReadU16(c.S0 + 2);
                c.V0 = c.V0 - 48;
                mem.WriteU16(c.V1 + 8, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.V0 = c.V0 - 40;
                mem.WriteU16(c.V1 + 10, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 36);
                c.A0 = 2;
                mem.WriteU16(c.V1 + 50, (ushort)c.A0);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.V1 + 38, (ushort)c.V0);
            }
        }
        // Every path except the destroy path reaches this point, and the animation data pointer
        // comes from the record word at +16.
        c.A0 = mem.ReadU32(c.S1 + 16);
        c.A1 = c.S0;
        c.RA = 0x801A5FA4;
        RNO1_AnimateEntity(c, m);
    // Epilogue that restores RA, S1 and S0 and releases the frame.
    L0:
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// Setup sets two bytes from tables keyed by the parameter. Afterwards, depending on the
    /// parameter and several flags, it writes four words at 0x80070000 + 12480..12492 taken from a
    /// halfword table.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO1_EntityLockCamera(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = mem.ReadU16(c.S0 + 48);
        c.V0 = mem.ReadU16(c.S0 + 44);
        if (c.V0 == 0)
        {
            // Byte +109 is cleared on both branches.
            mem.WriteU8(c.S0 + 109, (byte)0);
        }
        else
        {
            mem.WriteU8(c.S0 + 109, (byte)0);
            c.V1 = c.S1 & 0xFFFF;
            // The parameter is masked to 16 bits, so these signed comparisons behave as unsigned
            // ones. Parameters 0–5 test the word at 0x80070000 + 12480: nonzero ends the call and
            // zero goes to L1. Parameter 6 goes to L0, and 7 or more go to L1.
            c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 6;
                }
                else
                {
                    c.V0 = 6;
                    if (c.V1 != c.V0)
                    {
                        goto L1;
                    }
                    goto L0;
                }
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 12480);
                if (c.V0 != 0)
                {
                    goto L2;
                }
                goto L1;
            L0:
                c.V0 = 0x80090000;
                // For parameter 6, bit 16 of this halfword decides. If it is clear, control falls
                // into L1. If it is set, the word at +12480 is zeroed, 1280 is stored at +12488,
                // entity +44 is incremented and the call ends.
                c.V0 = mem.ReadU16(c.V0 + 29840);
                c.V0 = c.V0 & 16;
                if (c.V0 == 0)
                {
                    c.V0 = 1280;
                }
                else
                {
                    c.V0 = 1280;
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 12480, 0);
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 12488, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    goto L2;
                }
            }
        L1:
            c.V0 = mem.ReadU16(c.S0 + 68);
            // L1 does nothing when the halfword at +68 is zero.
            if (c.V0 == 0)
            {
                goto L2;
            }
            c.RA = 0x801A607C;
            // Only one bit of the called routine's result is used: bit 1 when +124 is set, bit 0
            // otherwise. Either way V1 ends up as 0 or 4.
            Dispatcher.Call(c, m, 0x801AC774);
            c.V1 = mem.ReadU16(c.S0 + 124);
            if (c.V1 != 0)
            {
                c.V0 = c.V0 & 2;
                c.V1 = c.V0 << 1;
            }
            else
            {
                c.V0 = c.V0 & 1;
                c.V1 = c.V0 << 2;
            }
            // Index = parameter × 8 + (0 or 4) into a table of halfwords, so each parameter owns
            // two groups of four entries. For example, parameter 2 with the bit set gives 20, a
            // byte offset of 40, and reads entries 20–23.
            c.V0 = c.S1 << 3;
            c.S1 = c.V1 + c.V0;
            c.V0 = c.S1 & 0xFFFF;
            c.V0 = c.V0 << 1;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 2404;
            c.V0 = c.V0 + c.V1;
            c.V1 = mem.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.At = 0x80070000;
            // The four halfwords are zero-extended and written as consecutive words at +12480,
            // +12484, +12488 and +12492.
            mem.WriteU32(c.At + 12480, c.V1);
            c.V1 = mem.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 12484, c.V1);
            c.V1 = mem.ReadU16(c.V0);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 12488, c.V1);
            c.V0 = mem.ReadU16(c.V0 + 2);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 12492, c.V0);
            goto L2;
        }
        // Setup branch, reached only when +44 was zero.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 1708;
        c.RA = 0x801A610C;
        RNO1_InitializeEntity(c, m);
        c.V1 = c.S1 & 0xFFFF;
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        // The byte table at +2396 gives a flag that is stored at +124 and later read by L1. The
        // byte table at +2388 gives a value that goes to +70 when the flag is set and to +71 when
        // it is clear, and 16 is written to the other byte.
        c.V0 = mem.ReadU8(c.At + 2396);
        if (c.V0 == 0)
        {
            mem.WriteU16(c.S0 + 124, (ushort)c.V0);
        }
        else
        {
            mem.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU8(c.At + 2388);
            c.V0 = 16;
            mem.WriteU8(c.S0 + 71, (byte)c.V0);
            mem.WriteU8(c.S0 + 70, (byte)c.V1);
            goto L2;
        }
        c.V0 = 16;
        mem.WriteU8(c.S0 + 70, (byte)c.V0);
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V0 = mem.ReadU8(c.At + 2388);
        mem.WriteU8(c.S0 + 71, (byte)c.V0);
    L2:
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// Sets up from tables keyed by the top four bits of the parameter and animates on every call.
    /// When +68 is nonzero it runs a break sequence that spawns child entities and calls a stored
    /// routine pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO1_EntityBreakable(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // 64-byte frame saving S0–S7 and RA; S1 holds the entity for the whole call.
        c.SP = c.SP - 64;
        mem.WriteU32(c.SP + 28, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 56, c.RA);
        mem.WriteU32(c.SP + 52, c.S7);
        mem.WriteU32(c.SP + 48, c.S6);
        mem.WriteU32(c.SP + 44, c.S5);
        mem.WriteU32(c.SP + 40, c.S4);
        mem.WriteU32(c.SP + 36, c.S3);
        mem.WriteU32(c.SP + 32, c.S2);
        mem.WriteU32(c.SP + 24, c.S0);
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V1 = mem.ReadU16(c.S1 + 44);
        if (c.V1 != 0)
        {
            // S4 = the top four bits of the parameter at +48, so it ranges 0–15. Byte tables use
            // it directly, halfword tables use it doubled, and the animation table at +2608 uses
            // it times four.
            c.S4 = c.V0 >> 12;
        }
        else
        {
            c.S4 = c.V0 >> 12;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 1636;
            c.RA = 0x801A61C8;
            RNO1_InitializeEntity(c, m);
            c.V0 = 0x80090000;
            // +36 is set from the halfword at 0x80090000 + 29704 minus 20.
            c.V0 = mem.ReadU16(c.V0 + 29704);
            c.V0 = c.V0 - 20;
            mem.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.V0 = c.S4 & 0xFFFF;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU8(c.At + 2732);
            mem.WriteU8(c.S1 + 24, (byte)c.V1);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU8(c.At + 2648);
            c.V0 = c.V0 << 1;
            mem.WriteU8(c.S1 + 71, (byte)c.V1);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU16(c.At + 2692);
            mem.WriteU16(c.S1 + 84, (ushort)c.V1);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU16(c.At + 2712);
            mem.WriteU16(c.S1 + 90, (ushort)c.V1);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU16(c.At + 2672);
            mem.WriteU16(c.S1 + 22, (ushort)c.V1);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 2744);
            mem.WriteU16(c.S1 + 18, (ushort)c.V0);
        }
        c.S2 = c.S4 & 0xFFFF;
        c.V0 = c.S2 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.A0 = mem.ReadU32(c.At + 2608);
        c.A1 = c.S1;
        c.RA = 0x801A6274;
        RNO1_AnimateEntity(c, m);
        c.V0 = mem.ReadU16(c.S1 + 68);
        // The rest runs only when the halfword at +68 is nonzero; otherwise the call ends after
        // animating.
        if (c.V0 != 0)
        {
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801A6294;
            // Allocations search between two addresses 6016 bytes apart. A zero result means no
            // slot was found, and that spawn is skipped.
            RNO1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 2;
            }
            else
            {
                c.A0 = 2;
                c.A1 = c.S0;
                c.RA = 0x801A62A8;
                // The first child is created with A0 = 2 and takes its parameter from the byte
                // table at +2660.
                RNO1_CreateEntityFromCurrentEntity(c, m);
                c.At = 0x80180000;
                c.At = c.At + c.S2;
                c.V0 = mem.ReadU8(c.At + 2660);
                mem.WriteU16(c.S0 + 48, (ushort)c.V0);
            }
            c.V1 = c.S2 - 2;
            // The unsigned compare on index − 2 accepts only indices 2–9. Indices 0 and 1 wrap to
            // large values and, like 10–15, go to L3.
            c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801A0000;
                c.At = c.At + c.V0;
                // Jump table of eight words at 0x801A0000 + 23464. The four known targets map to
                // labels; any other value is passed to Dispatcher.Call and the method returns at
                // once.
                c.V0 = mem.ReadU32(c.At + 23464);
                switch (c.V0)
                {
                    case 0x801A62E4:
                        goto L0;
                    case 0x801A63C0:
                        goto L1;
                    case 0x801A6400:
                        goto L2;
                    case 0x801A6464:
                        goto L3;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            L0:
                c.S5 = 3;
                c.RA = 0x801A62EC;
                Dispatcher.Call(c, m, 0x801AC774);
                // Bit 0 of the routine's result is stored at entity +20 and copied into each A0 =
                // 43 child.
                c.V0 = c.V0 & 1;
                c.V1 = mem.ReadU16(c.S1 + 6);
                c.A0 = c.S4 & 0xFFFF;
                mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V0 = 2;
                if (c.A0 != c.V0)
                {
                    c.S3 = c.V1 - 40;
                }
                else
                {
                    c.S3 = c.V1 - 40;
                    c.S5 = 4;
                }
                c.V1 = 0x80180000;
                c.V1 = c.V1 + 2768;
                c.V0 = 3;
                if (c.A0 != c.V0)
                {
                    c.S2 = 0;
                }
                else
                {
                    c.S2 = 0;
                    // Index 3 starts 10 bytes (five halfwords) into the table at +2768, so it
                    // reads a different run of child parameters.
                    c.V1 = c.V1 + 10;
                }
                if (c.S5 == 0)
                {
                    c.S4 = c.V1;
                    goto L3;
                }
                c.S4 = c.V1;
                c.S6 = 0x80080000;
                c.S6 = c.S6 - 10152;
                c.S7 = c.S6 + 6016;
            // For index 2 (S5 = 4), offset 6 takes the values start−40, −24, −8 and +8, and table
            // entries 0–3 are used. S4 advances even when an allocation fails, so each table entry
            // stays tied to its iteration.
            L4:
                Interrupts.Poll(c, m);
                c.A0 = c.S6;
                c.A1 = c.S7;
                c.RA = 0x801A6344;
                RNO1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 43;
                }
                else
                {
                    c.A0 = 43;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801A635C;
                    RNO1_CreateEntityFromEntity(c, m);
                    mem.WriteU16(c.S0 + 6, (ushort)c.S3);
                    c.V0 = mem.ReadU16(c.S4);
                    mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 20);
                    mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                }
                c.A0 = c.S6;
                c.A1 = c.S7;
                c.RA = 0x801A6384;
                RNO1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.S4 = c.S4 + 2;
                }
                else
                {
                    c.S4 = c.S4 + 2;
                    c.A0 = 2;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801A63A0;
                    RNO1_CreateEntityFromEntity(c, m);
                    mem.WriteU16(c.S0 + 6, (ushort)c.S3);
                    mem.WriteU16(c.S0 + 48, (ushort)0);
                }
                c.S2 = c.S2 + 1;
                c.V0 = (uint)((int)c.S2 < (int)c.S5 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.S3 = c.S3 + 16;
                    goto L3;
                }
                c.S3 = c.S3 + 16;
                goto L4;
            L1:
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 22184;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801A63D0;
                RNO1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 != 0)
                {
                    c.A0 = 43;
                    c.A1 = c.S0;
                    c.RA = 0x801A63E8;
                    RNO1_CreateEntityFromCurrentEntity(c, m);
                    c.V0 = 256;
                    mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                }
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1565;
                goto L6;
            L2:
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1565;
                c.RA = 0x801A6414;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 22184;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801A6424;
                RNO1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 12;
                }
                else
                {
                    c.A0 = 12;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801A643C;
                    RNO1_CreateEntityFromEntity(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 511;
                    mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                }
                c.A0 = c.S1;
                c.RA = 0x801A6454;
                RNO1_PreventEntityFromRespawning(c, m);
                c.A0 = c.S1;
                c.RA = 0x801A645C;
                DestroyEntity_rno1(c, m);
                goto L5;
            }
        L3:
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 1588;
        L6:
            c.RA = 0x801A6478;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;
            c.RA = 0x801A6480;
            RNO1_ReplaceBreakableWithItemDrop(c, m);
        }
    L5:
        c.RA = mem.ReadU32(c.SP + 56);
        c.S7 = mem.ReadU32(c.SP + 52);
        c.S6 = mem.ReadU32(c.SP + 48);
        c.S5 = mem.ReadU32(c.SP + 44);
        c.S4 = mem.ReadU32(c.SP + 40);
        c.S3 = mem.ReadU32(c.SP + 36);
        c.S2 = mem.ReadU32(c.SP + 32);
        c.S1 = mem.ReadU32(c.SP + 28);
        c.S0 = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
        return;
    }

}
