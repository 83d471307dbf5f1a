/*
 * Repeat RicEntityCrashHydroStorm's record-setup loop and its finishing steps as two entry points
 * that read state from registers. S0 is the record, S1 the entity and V0 the byte for +4/+5. The
 * 0x20-byte frame with S0, S1 and RA at SP+0x10, +0x14 and +0x18 must already exist. func_80167FC0
 * fills the first fields and hands over to func_80168004. That method re-enters func_80167FC0 for
 * each further record, so call depth grows with chain length. After the last record it finishes
 * the step and pops the frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_ric
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80167FC0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        mem.WriteU8(c.S0 + 0x4, (byte)(c.V0));
        mem.WriteU8(c.S0 + 0x5, (byte)(c.V0));
        c.V0 = 0x30;
        mem.WriteU8(c.S0 + 0x6, (byte)(c.V0));
        c.V0 = 0x3F;
        mem.WriteU8(c.S0 + 0x10, (byte)(c.V0));
        c.V0 = 0x50;
        mem.WriteU8(c.S0 + 0x11, (byte)(c.V0));
        c.V0 = 0x7F;
        mem.WriteU8(c.S0 + 0x12, (byte)(c.V0));
        c.RA = 0x80167FEC;
        SoTN_main.rand(c, m);

        c.V0 = c.V0 & 0x1FF;
        mem.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
        mem.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
        c.RA = 0x80167FFC;
        SoTN_main.rand(c, m);

        // Leaves V0 = rand & 0xF and V1 = the +0x14 value live for func_80168004, which negates V0
        // and copies V1 into +0x2A.
        c.V0 = c.V0 & 0xF;
        c.V1 = mem.ReadU16(c.S0 + 0x14);

        func_80168004(c, m);
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80168004(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // Negating rand & 0xF gives 0 down to -15; for example, 7 is stored as the halfword
        // 0xFFF9.
        c.V0 = 0u - c.V0;
        mem.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
        c.A1 = mem.ReadU16(c.S0 + 0x16);
        c.A0 = 0xB80;
        mem.WriteU16(c.S0 + 0xA, (ushort)(c.V0));
        mem.WriteU16(c.S0 + 0x2A, (ushort)(c.V1));
        mem.WriteU16(c.S0 + 0x2E, (ushort)(c.A1));
        c.RA = 0x80168024;
        SoTN_main.rcos(c, m);

        c.A0 = 0xB80;
        c.V1 = c.V0 << 4;
        c.V0 = c.V0 << 5;
        c.V0 = c.V0 + c.V1;
        // r*16 + r*32 = 48r, and times 4 gives the 192r stored at +0x18.
        c.V0 = c.V0 << 2;
        mem.WriteU32(c.S0 + 0x18, c.V0);
        c.RA = 0x80168040;
        SoTN_main.rsin(c, m);

        c.V0 = c.V0 << 4;
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        // -16r times 3 times 4 stores -192r at +0x1C.
        c.V1 = c.V1 << 2;
        mem.WriteU32(c.S0 + 0x1C, c.V1);
        mem.WriteU16(c.S0 + 0x30, (ushort)(0));
        c.RA = 0x80168060;
        SoTN_main.rand(c, m);

        c.V0 = c.V0 & 0xF;
        c.V0 = c.V0 + 12;
        mem.WriteU16(c.S0 + 0x24, (ushort)(c.V0));
        c.RA = 0x80168070;
        SoTN_main.rand(c, m);

        c.V0 = c.V0 & 1;
        if (c.V0 != 0)
        {
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x33FC);
            c.V0 = c.V0 + 2;
        }
        else
        {
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x33FC);
            c.V0 = c.V0 - 2;
        }
        mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
        c.V0 = 0x31;
        mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
        c.S0 = mem.ReadU32(c.S0);
        // A nonzero next pointer re-enters func_80167FC0 with V0 = 0x1F, so the code below runs
        // only once, after the chain ends.
        if (c.S0 != 0)
        {
            c.V0 = 0x1F;
            func_80167FC0(c, m);
            return;
        }

        c.V0 = 0x1F;
        c.V1 = mem.ReadU16(c.S1 + 0x30);
        c.V0 = 0x1;
        if (c.V1 == c.V0)
        {
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3814);
            c.A0 = 0x3;
            c.RA = 0x801680DC;
            Dispatcher.Call(c, m, c.V0);
        }
        c.V0 = mem.ReadU16(c.S1 + 0x30);
        c.V1 = 0x160;
        c.V0 = c.V0 < 0x20 ? 1u : 0;
        if (c.V0 == 0)
        {
            mem.WriteU16(c.S1 + 0x7C, (ushort)(c.V1));
        }
        else
        {
            mem.WriteU16(c.S1 + 0x7C, (ushort)(c.V1));
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 3;
            if (c.V0 == 0)
            {
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x708;
                c.RA = 0x80168118;
                Dispatcher.Call(c, m, c.V0);
            }
        }

        // Advancing the entity's +0x2C step to 1 means its next call takes the update path.
        c.V0 = mem.ReadU16(c.S1 + 0x2C);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));

        c.V0 = 16;
        c.At = 0x80070000;
        // 12038 is 0x2F06, the same halfword at 0x80072F06 that receives 0x10. The restores undo
        // the caller's frame described above.
        mem.WriteU16(c.At + 12038, (ushort)(c.V0));
        c.RA = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
        return;
    }
}
