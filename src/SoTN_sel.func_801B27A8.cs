/*
 * Builds one textured sprite packet and queues it together with a draw-mode packet. The 20-byte
 * slot is chosen by the counter at 0x80097948 and set up with SetSemiTrans and SetShadeTex. It is
 * then filled with position, size, colour, texture u and v, and a 16-bit value taken from a table,
 * and linked with AddPrim. Finally func_801B2700 adds the mode packet to the same list entry.
 * Register arguments are x, y, width and height; six more arrive on the stack.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_sel
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B27A8(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = 0x80090000;
        c.V0 = mem.ReadU32(c.V0 + 0x7948);
        c.SP = c.SP - 0x38;
        {
            mem.WriteU32(c.SP + 0x20, c.S4);
            c.S4 = 0x80070000;
            c.S4 = mem.ReadU32(c.S4 - 0x3C84);
            mem.WriteU32(c.SP + 0x30, c.FP);
            c.FP = c.A0;
            mem.WriteU32(c.SP + 0x2C, c.S7);
            c.S7 = c.A1;
            mem.WriteU32(c.SP + 0x28, c.S6);
            c.S6 = c.A2;
            mem.WriteU32(c.SP + 0x24, c.S5);
            c.S5 = c.A3;
            mem.WriteU32(c.SP + 0x1C, c.S3);
            // Stack arguments sit just above this frame, from SP+0x48 to SP+0x5C. In order they
            // are texture u, texture v, table index, draw-mode argument, SetShadeTex argument and
            // colour.
            c.S3 = mem.ReadU32(c.SP + 0x50);
            c.V1 = 0x10000;
            mem.WriteU32(c.SP + 0x18, c.S2);
            c.S2 = mem.ReadU32(c.SP + 0x58);
            c.V1 = c.V1 | 0x4FF4;
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = mem.ReadU32(c.SP + 0x5C);
            c.A1 = 0;
            mem.WriteU32(c.SP + 0x34, c.RA);
            mem.WriteU32(c.SP + 0x10, c.S0);
            // The slot address is base + 0x14FF4 + counter * 20, so counter 2 gives base +
            // 0x1501C.
            c.S0 = c.V0 << 2;
            c.S0 = c.S0 + c.V0;
            c.S0 = c.S0 << 2;
            c.S0 = c.S0 + c.V1;
            c.S0 = c.S0 + c.S4;
            c.A0 = c.S0;
            c.RA = 0x801B2828;
        }
        SoTN_main.SetSemiTrans(c, m); goto after_0;
        after_0:;
        {
            c.A0 = c.S0;
            c.A1 = c.S2;
            c.RA = 0x801B2834;
        }
        SoTN_main.SetShadeTex(c, m); goto after_1;
        after_1:;
        {
            c.A0 = c.S4 + 0x4F4;
            mem.WriteU16(c.S0 + 0x8, (ushort)c.FP);
            mem.WriteU16(c.S0 + 0xA, (ushort)c.S7);
            mem.WriteU16(c.S0 + 0x10, (ushort)c.S6);
            mem.WriteU16(c.S0 + 0x12, (ushort)c.S5);
            c.T0 = mem.ReadU8(c.SP + 0x48);
            c.S3 = c.S3 << 1;
            mem.WriteU8(c.S0 + 0xC, (byte)c.T0);
            c.T0 = mem.ReadU8(c.SP + 0x4C);
            // The single colour byte is written to offsets 4, 5 and 6, so those three bytes are
            // always equal.
            mem.WriteU8(c.S0 + 0x4, (byte)c.S1);
            mem.WriteU8(c.S0 + 0x5, (byte)c.S1);
            mem.WriteU8(c.S0 + 0x6, (byte)c.S1);
            mem.WriteU8(c.S0 + 0xD, (byte)c.T0);
            c.At = 0x80040000;
            c.At = c.At + c.S3;
            // The table index is doubled to address 16-bit entries from 0x8003C104; index 0x200
            // reads 0x8003C504.
            c.V0 = mem.ReadU16(c.At - 0x3EFC);
            c.A1 = c.S0;
            mem.WriteU16(c.A1 + 0xE, (ushort)c.V0);
            c.RA = 0x801B2880;
        }
        SoTN_main.AddPrim(c, m); goto after_2;
        after_2:;
        {
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU32(c.V0 + 0x7948);
            c.A0 = mem.ReadU32(c.SP + 0x54);
            // The counter is bumped after linking, so each call consumes exactly one slot and the
            // next call gets a fresh one.
            c.V0 = c.V0 + 1;
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x7948, c.V0);
            // Passing 0x20 makes func_801B2700 link into base + 0x4F4, the same list entry the
            // sprite was just added to.
            c.A1 = 0x20;
            c.RA = 0x801B28A0;
        }
        func_801B2700(c, m); goto after_3;
        after_3:;
        {
            c.RA = mem.ReadU32(c.SP + 0x34);
            c.FP = mem.ReadU32(c.SP + 0x30);
            c.S7 = mem.ReadU32(c.SP + 0x2C);
            c.S6 = mem.ReadU32(c.SP + 0x28);
            c.S5 = mem.ReadU32(c.SP + 0x24);
            c.S4 = mem.ReadU32(c.SP + 0x20);
            c.S3 = mem.ReadU32(c.SP + 0x1C);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x38;
        }
    }
}
