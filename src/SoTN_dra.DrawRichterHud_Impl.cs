/*
 * Sets up a HUD by seeding fixed RAM words and filling two chains of textured primitives, using
 * the emulated CPU registers and memory it is given. DrawRichterHud_Impl stores constants and a
 * quotient into globals. It then asks AllocPrimitivesReverse for a chain and fills each link with
 * SetTexturedPrimRect_dra plus fixed halfword fields, moving to the next link through the pointer
 * at offset 0. A second chain is allocated and walked in a loop that randomises one byte per link.
 * DrawRichterHudSubweapon runs its implementation and then a widescreen post-hook, in that order.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra {
    /// <summary>
    /// Uses the emulated calling convention: arguments go in A0–A3 and in words at SP+0x10..0x18. A
    /// 0x48-byte frame saves RA, FP and S0–S7, and all of them are reloaded before returning, so
    /// the caller sees those registers unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DrawRichterHud_Impl(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // The divisor is the constant 400, so the Break branch below is not taken; LO gets 40000 /
        // 400 = 100 and HI gets 0.
        c.V0 = 400;
        c.V1 = 40000;
        if (c.V0 != 0) {
            c.LO = c.V1 / c.V0;
            c.HI = c.V1 % c.V0;
        }
        if (c.V0 == 0) {
            Bios.Break(c, m);
        }
        // V1 keeps the quotient 100 for the two stores further down.
        c.V1 = c.LO;
        // The frame must be reserved before the saved registers are written at SP+0x20..0x44.
        c.SP = c.SP - 0x48;
        c.A0 = 0x0004;
        // V0 still holds 400, so the words at 0x80137978 and 0x8013797C both receive 400.
        c.At = 0x80130000;
        mem.WriteU32(c.At + 0x7978, c.V0);
        c.At = 0x80130000;
        mem.WriteU32(c.At + 0x797C, c.V0);
        c.V0 = 0x0030;
        mem.WriteU32(c.SP + 0x44, c.RA);
        mem.WriteU32(c.SP + 0x40, c.FP);
        mem.WriteU32(c.SP + 0x3C, c.S7);
        mem.WriteU32(c.SP + 0x38, c.S6);
        mem.WriteU32(c.SP + 0x34, c.S5);
        mem.WriteU32(c.SP + 0x30, c.S4);
        mem.WriteU32(c.SP + 0x2C, c.S3);
        mem.WriteU32(c.SP + 0x28, c.S2);
        mem.WriteU32(c.SP + 0x24, c.S1);
        mem.WriteU32(c.SP + 0x20, c.S0);
        // Clears the words at 0x801397FC, 0x80139008, 0x80137994 and 0x8003C744.
        c.At = 0x80140000;
        mem.WriteU32(c.At - 0x6804, 0);
        c.At = 0x80140000;
        mem.WriteU32(c.At - 0x6FF8, 0);
        c.At = 0x80130000;
        mem.WriteU32(c.At + 0x7994, 0);
        c.At = 0x80040000;
        mem.WriteU32(c.At - 0x38BC, 0);
        c.At = 0x80130000;
        // 0x80137980 gets 0x30, and later calls read this word back as the base for their A1
        // value.
        mem.WriteU32(c.At + 0x7980, c.V0);
        c.At = 0x80130000;
        mem.WriteU32(c.At + 0x7984, 0);
        c.At = 0x80130000;
        mem.WriteU32(c.At + 0x7990, 0);
        c.At = 0x80130000;
        mem.WriteU32(c.At + 0x798C, c.V1);
        c.At = 0x80130000;
        mem.WriteU32(c.At + 0x7988, c.V1);
        // Requests the first chain with A0 = 4 and A1 = 9, and V0 comes back as an index.
        c.A1 = 0x0009;
        c.RA = 0x80100800;
        AllocPrimitivesReverse(c, m);
        // The shift-adds compute V1 = V0 * 52 (2v, 3v, 12v, 13v, 52v), so FP = 0x80086FEC + 52 *
        // index; for example, index 2 lands 104 bytes past the base.
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.T0 = 0x80080000;
        c.T0 = c.T0 + 0x6FEC;
        c.FP = c.V1 + c.T0;
        c.A0 = c.FP;
        c.A1 = 0x0002;
        c.A2 = 0x0016;
        c.A3 = 0x0020;
        c.S7 = 0x0060;
        c.At = 0x80130000;
        // The index is kept at 0x80137970.
        mem.WriteU32(c.At + 0x7970, c.V0);
        // These stack words are the fifth to seventh arguments of SetTexturedPrimRect_dra, and
        // they are rewritten before every call.
        mem.WriteU32(c.SP + 0x10, c.S7);
        mem.WriteU32(c.SP + 0x14, 0);
        mem.WriteU32(c.SP + 0x18, 0);
        c.RA = 0x8010084C;
        SetTexturedPrimRect_dra(c, m);
        c.A2 = 0x0016;
        c.S2 = 0x001B;
        c.V0 = 0x0101;
        c.T0 = 0x01EF;
        c.S1 = 0x2000;
        c.A3 = 0x0020;
        // After each setup call, halfwords at offsets 0x1A, 0xE, 0x26 and 0x32 of the same
        // primitive are overwritten with per-link values, here 0x1B, 0x101, 0x1EF and 0x2000.
        mem.WriteU16(c.FP + 0x1A, (ushort)c.S2);
        mem.WriteU16(c.FP + 0xE, (ushort)c.V0);
        mem.WriteU16(c.FP + 0x26, (ushort)c.T0);
        mem.WriteU16(c.FP + 0x32, (ushort)c.S1);
        // The word at offset 0 links to the next primitive, so each following call fills the next
        // entry of the chain.
        c.FP = mem.ReadU32(c.FP);
        c.A1 = 0x80130000;
        // A1 is reloaded from 0x80137980 rather than reused; with the stored 0x30 it becomes 0x30
        // + 0xD8 = 0x108.
        c.A1 = mem.ReadU32(c.A1 + 0x7980);
        c.V0 = 0x0020;
        mem.WriteU32(c.SP + 0x10, c.S7);
        mem.WriteU32(c.SP + 0x14, c.V0);
        mem.WriteU32(c.SP + 0x18, 0);
        c.A0 = c.FP;
        c.A1 = c.A1 + 0x00D8;
        c.RA = 0x8010089C;
        SetTexturedPrimRect_dra(c, m);
        c.A1 = 0x0004;
        c.A2 = 0x0070;
        c.A3 = 0x0009;
        c.V0 = 0x0100;
        c.T0 = 0x01EF;
        c.S3 = 0x0003;
        c.S6 = 0x0040;
        mem.WriteU16(c.FP + 0x1A, (ushort)c.S2);
        mem.WriteU16(c.FP + 0xE, (ushort)c.V0);
        mem.WriteU16(c.FP + 0x26, (ushort)c.T0);
        mem.WriteU16(c.FP + 0x32, (ushort)c.S1);
        c.FP = mem.ReadU32(c.FP);
        c.S0 = 0x0059;
        mem.WriteU32(c.SP + 0x10, c.S3);
        mem.WriteU32(c.SP + 0x14, c.S6);
        mem.WriteU32(c.SP + 0x18, c.S0);
        c.A0 = c.FP;
        c.RA = 0x801008E4;
        SetTexturedPrimRect_dra(c, m);
        c.A2 = 0x0070;
        c.V0 = 0x0105;
        c.S4 = 0x01F0;
        mem.WriteU16(c.FP + 0x1A, (ushort)c.S2);
        mem.WriteU16(c.FP + 0xE, (ushort)c.V0);
        mem.WriteU16(c.FP + 0x26, (ushort)c.S4);
        mem.WriteU16(c.FP + 0x32, (ushort)c.S1);
        c.FP = mem.ReadU32(c.FP);
        c.A1 = 0x80130000;
        c.A1 = mem.ReadU32(c.A1 + 0x7980);
        c.A3 = 0x0009;
        mem.WriteU32(c.SP + 0x10, c.S3);
        mem.WriteU32(c.SP + 0x14, c.S6);
        mem.WriteU32(c.SP + 0x18, c.S0);
        c.A0 = c.FP;
        c.A1 = c.A1 + 0x00E4;
        c.RA = 0x80100928;
        SetTexturedPrimRect_dra(c, m);
        c.A2 = 0x0070;
        c.S5 = 0x0103;
        c.V0 = 0x0006;
        mem.WriteU16(c.FP + 0x1A, (ushort)c.S2);
        mem.WriteU16(c.FP + 0xE, (ushort)c.S5);
        mem.WriteU16(c.FP + 0x26, (ushort)c.S4);
        mem.WriteU16(c.FP + 0x32, (ushort)c.S1);
        // This link additionally gets byte 0x13 cleared and byte 0x1F set to 6.
        mem.WriteU8(c.FP + 0x13, 0);
        mem.WriteU8(c.FP + 0x1F, (byte)c.V0);
        c.FP = mem.ReadU32(c.FP);
        c.A1 = 0x80130000;
        c.A1 = mem.ReadU32(c.A1 + 0x7980);
        c.A3 = 0x0009;
        mem.WriteU32(c.SP + 0x10, c.S3);
        mem.WriteU32(c.SP + 0x14, c.S6);
        mem.WriteU32(c.SP + 0x18, c.S0);
        c.A0 = c.FP;
        c.A1 = c.A1 + 0x00EC;
        c.RA = 0x80100974;
        SetTexturedPrimRect_dra(c, m);
        c.A1 = 0x000E;
        c.A2 = 0x001B;
        c.A3 = 0x0008;
        mem.WriteU16(c.FP + 0x1A, (ushort)c.S2);
        mem.WriteU16(c.FP + 0xE, (ushort)c.S5);
        mem.WriteU16(c.FP + 0x26, (ushort)c.S4);
        mem.WriteU16(c.FP + 0x32, (ushort)c.S1);
        c.FP = mem.ReadU32(c.FP);
        c.S0 = 0x0008;
        mem.WriteU32(c.SP + 0x10, c.S0);
        mem.WriteU32(c.SP + 0x14, 0);
        mem.WriteU32(c.SP + 0x18, c.S7);
        c.A0 = c.FP;
        c.RA = 0x801009AC;
        SetTexturedPrimRect_dra(c, m);
        c.A1 = 0x0016;
        c.A2 = 0x001B;
        mem.WriteU16(c.FP + 0x1A, (ushort)c.S2);
        mem.WriteU16(c.FP + 0xE, (ushort)c.S5);
        mem.WriteU16(c.FP + 0x26, (ushort)c.S4);
        mem.WriteU16(c.FP + 0x32, (ushort)c.S1);
        c.FP = mem.ReadU32(c.FP);
        c.A3 = 0x0008;
        mem.WriteU32(c.SP + 0x10, c.S0);
        mem.WriteU32(c.SP + 0x14, 0);
        mem.WriteU32(c.SP + 0x18, c.S7);
        c.A0 = c.FP;
        c.RA = 0x801009E0;
        SetTexturedPrimRect_dra(c, m);
        c.A1 = 0x0012;
        c.A2 = 0x0026;
        mem.WriteU16(c.FP + 0x1A, (ushort)c.S2);
        mem.WriteU16(c.FP + 0xE, (ushort)c.S5);
        mem.WriteU16(c.FP + 0x26, (ushort)c.S4);
        mem.WriteU16(c.FP + 0x32, (ushort)c.S1);
        c.FP = mem.ReadU32(c.FP);
        c.A3 = 0x0008;
        mem.WriteU32(c.SP + 0x10, c.S0);
        mem.WriteU32(c.SP + 0x14, 0);
        mem.WriteU32(c.SP + 0x18, 0);
        c.A0 = c.FP;
        c.RA = 0x80100A14;
        SetTexturedPrimRect_dra(c, m);
        c.A1 = 0x0021;
        c.A2 = 0x0014;
        c.A3 = 0x0040;
        c.V0 = 0x0102;
        mem.WriteU16(c.FP + 0x1A, (ushort)c.S2);
        mem.WriteU16(c.FP + 0xE, (ushort)c.V0);
        mem.WriteU16(c.FP + 0x26, (ushort)c.S4);
        mem.WriteU16(c.FP + 0x32, (ushort)c.S1);
        c.FP = mem.ReadU32(c.FP);
        c.V0 = 0x0018;
        mem.WriteU32(c.SP + 0x10, c.V0);
        c.V0 = 0x0028;
        mem.WriteU32(c.SP + 0x14, c.S6);
        mem.WriteU32(c.SP + 0x18, c.V0);
        c.A0 = c.FP;
        c.RA = 0x80100A54;
        SetTexturedPrimRect_dra(c, m);
        // Requests the second chain with A0 = 4 and A1 = 0x10; its index, turned into a pointer
        // the same way, is kept at 0x80137974.
        c.A0 = 0x0004;
        c.A1 = 0x0010;
        c.T0 = 0x01EF;
        mem.WriteU16(c.FP + 0x1A, (ushort)c.S2);
        mem.WriteU16(c.FP + 0xE, (ushort)c.S5);
        mem.WriteU16(c.FP + 0x26, (ushort)c.T0);
        mem.WriteU16(c.FP + 0x32, (ushort)c.S1);
        c.RA = 0x80100A74;
        AllocPrimitivesReverse(c, m);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.T0 = 0x80080000;
        c.T0 = c.T0 + 0x6FEC;
        c.FP = c.V1 + c.T0;
        c.At = 0x80130000;
        mem.WriteU32(c.At + 0x7974, c.V0);
        // When the computed pointer is zero, the loop is skipped.
        if (c.FP == 0) {
            c.S1 = 0x0020;
        } else {
            c.S1 = 0x0020;
            c.S0 = 0x00D8;
            // Walks the chain until a zero next pointer. S0 (the A1 value) starts at 0xD8 and S1
            // (the second stack argument) starts at 0x20, and both step by 2, so link n gets 0xD8
            // + 2n and 0x20 + 2n.
            while (true) {
                // Gives pending interrupts a chance to run on each pass of this unbounded loop.
                Interrupts.Poll(c, m);
                c.A0 = c.FP;
                c.A1 = c.S0;
                c.A2 = 0x0016;
                c.A3 = 0x0002;
                c.V0 = 0x0060;
                mem.WriteU32(c.SP + 0x10, c.V0);
                mem.WriteU32(c.SP + 0x14, c.S1);
                mem.WriteU32(c.SP + 0x18, 0);
                c.RA = 0x80100ACC;
                SetTexturedPrimRect_dra(c, m);
                c.A0 = c.FP;
                c.RA = 0x80100AD4;
                // func_801072DC receives the same primitive after setup but before its fixed
                // halfwords are written.
                func_801072DC(c, m);
                c.V0 = 0x001B;
                mem.WriteU16(c.FP + 0x1A, (ushort)c.V0);
                c.V0 = 0x0100;
                mem.WriteU16(c.FP + 0xE, (ushort)c.V0);
                c.V0 = 0x01EE;
                mem.WriteU16(c.FP + 0x26, (ushort)c.V0);
                c.V0 = 0x0008;
                mem.WriteU16(c.FP + 0x32, (ushort)c.V0);
                c.RA = 0x80100AF8;
                // rand's result is masked to 0..63 and incremented, so byte 0x13 of each link ends
                // up between 1 and 64.
                SoTN_main.rand(c, m);
                c.S1 = c.S1 + 0x0002;
                c.V0 &= 0x003F;
                c.V0++;
                mem.WriteU8(c.FP + 0x13, (byte)c.V0);
                mem.WriteU8(c.FP + 0x1F, 0);
                c.FP = mem.ReadU32(c.FP);
                if (c.FP == 0) {
                    break;
                }
                c.S0 = c.S0 + 0x0002;
            }
            c.S0 = c.S0 + 0x0002;
        }
        // Restores every saved register and pops the 0x48-byte frame in the reverse of the
        // prologue.
        c.RA = mem.ReadU32(c.SP + 0x44);
        c.FP = mem.ReadU32(c.SP + 0x40);
        c.S7 = mem.ReadU32(c.SP + 0x3C);
        c.S6 = mem.ReadU32(c.SP + 0x38);
        c.S5 = mem.ReadU32(c.SP + 0x34);
        c.S4 = mem.ReadU32(c.SP + 0x30);
        c.S3 = mem.ReadU32(c.SP + 0x2C);
        c.S2 = mem.ReadU32(c.SP + 0x28);
        c.S1 = mem.ReadU32(c.SP + 0x24);
        c.S0 = mem.ReadU32(c.SP + 0x20);
        c.SP = c.SP + 0x48;
    }

    /// <summary>
    /// Runs the implementation first and then the widescreen post-draw hook on the same context and
    /// memory, so the hook sees the state the implementation left.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DrawRichterHudSubweapon(CpuContext c, IMemory m) {
        DrawRichterHudSubweapon_Impl(c, m);
        WidescreenPatch.PostDrawRichterHudSubweapon(c, m);
    }

}
