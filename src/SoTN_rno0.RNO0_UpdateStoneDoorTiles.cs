/*
 * Three routines drive a stone door and a fading square, all through a shared CPU register context
 * and emulated memory. RNO0_UpdateStoneDoorTiles writes a 2×8 block of 16-bit tiles into a tile
 * buffer whose address is read from a global, using either one constant tile or a row from a
 * table. RNO0_EntityStoneDoor is a per-frame step machine kept in an entity record. It sets the
 * door up, waits for a global byte flag to rise, then slides the door while a sound repeats, and
 * finally returns to waiting. func_801C2340 builds a four-corner square around a point, then
 * drifts it down and darkens it until a callback ends it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_UpdateStoneDoorTiles(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        // T0 keeps the caller's A0 for the whole loop: nonzero selects the constant tile 0x597,
        // zero selects the table copy.
        c.T0 = c.A0;
        c.A1 = 0x24u;
        c.A3 = 0x0u;
        c.T2 = 0x597u;
        // T1 is the base of an 8-entry halfword table at 0x80181AF0.
        c.T1 = 0x80180000u;
        c.T1 += 0x1AF0u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A2 = 0x0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.T0 != 0x0u)
                {
                    // The tile buffer base is re-read from 0x80073084 on every write. Each tile is
                    // 2 bytes, so tile A1 sits at base + A1*2.
                    c.V0 = c.A1 << 1;
                    c.V1 = 0x80070000u;
                    c.V1 = psm.ReadU32(c.V1 + 0x3084u);
                    c.A1 = c.A1 + 0x1u;
                    c.V0 = c.V0 + c.V1;
                    psm.WriteU16(c.V0, (ushort)(c.T2));
                }
                else
                {
                    c.V0 = c.A1 << 1;
                    c.A0 = c.A1 << 1;
                    c.A1 = c.A1 + 0x1u;
                    // Shifting A2 left 16 and arithmetic-right 15 sign-extends the counter and
                    // doubles it. Both rows read the same eight table entries, because the row
                    // counter A3 is not used in the index.
                    c.V0 = c.A2 << 16;
                    c.V0 = (uint)(((int)c.V0) >> 15);
                    c.V0 = c.V0 + c.T1;
                    c.V1 = 0x80070000u;
                    c.V1 = psm.ReadU32(c.V1 + 0x3084u);
                    c.V0 = psm.ReadU16(c.V0);
                    c.A0 = c.A0 + c.V1;
                    psm.WriteU16(c.A0, (ushort)(c.V0));
                }
                c.V0 = c.A2 + 0x1u;
                c.A2 = c.V0;
                // Counters are kept as 16-bit signed values, so the limit checks below compare the
                // sign-extended low half.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)(((int)c.V0) >> 16);
                c.V0 = ((int)c.V0 < 0x8) ? 1u : 0u;
                if (c.V0 == 0x0u)
                {
                    break;
                }
                c.V0 = c.A3 + 0x1u;
            }
            c.V0 = c.A3 + 0x1u;
            c.A3 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            c.V0 = ((int)c.V0 < 0x2) ? 1u : 0u;
            if (c.V0 == 0x0u)
            {
                break;
            }
            // After a row, A1 skips 8 more tiles, giving a row stride of 16. Rows cover tiles
            // 0x24–0x2B and then 0x34–0x3B.
            c.A1 = c.A1 + 0x8u;
        }
        c.A1 = c.A1 + 0x8u;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_EntityStoneDoor(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.SP = c.SP - 0x20u;
        psm.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x1u;
        psm.WriteU32(c.SP + 0x18u, c.RA);
        psm.WriteU32(c.SP + 0x14u, c.S1);
        c.V1 = psm.ReadU16(c.S0 + 0x2Cu);
        c.S1 = psm.ReadU16(c.S0 + 0x30u);
        // Step 1 waits for a rising edge. +0x7C holds last frame's copy of the global byte at
        // 0x80040000-0x4130. The step advances only when that copy was zero and the global is now
        // nonzero.
        if (c.V1 == c.V0)
        {
            c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u;
            c.V0 = psm.ReadU32(c.S0 + 0x7Cu);
            if (c.V0 == 0x0u)
            {
                c.V0 = 0x80040000u;
                c.V0 = psm.ReadU8(c.V0 - 0x4130u);
                if (c.V0 != 0x0u)
                {
                    c.V0 = psm.ReadU16(c.S0 + 0x2Cu);
                    // Clearing the timer at +0x80 gives step 2 a fresh count.
                    psm.WriteU16(c.S0 + 0x80u, (ushort)0x0u);
                    c.V0 = c.V0 + 0x1u;
                    psm.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0));
                    c.V0 = 0x80040000u;
                    c.V0 = psm.ReadU8(c.V0 - 0x4130u);
                }
            }
            else
            {
                c.V0 = 0x80040000u;
                c.V0 = psm.ReadU8(c.V0 - 0x4130u);
            }
            // The current flag is saved on every step-1 frame, so the edge has to appear again
            // before step 1 can fire a second time.
            psm.WriteU32(c.S0 + 0x7Cu, c.V0);
        }
        else
        {
            c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u;
            if (c.V0 != 0x0u)
            {
                // Step 0 runs setup. Steps above 2 fall through and do nothing.
                if (c.V1 == 0x0u)
                {
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 0xAB0u;
                    c.RA = 0x801C21BCu;
                    RNO0_InitializeEntity(c, m);
                    // 0xFFFF8002 is truncated to the 16-bit value 0x8002 by the halfword write.
                    c.V0 = 0xFFFF8002u;
                    psm.WriteU16(c.S0 + 0x54u, (ushort)(c.V0));
                    c.V0 = c.S1 + 0x1Bu;
                    psm.WriteU16(c.S0 + 0x56u, (ushort)(c.V0));
                    c.V0 = 0x40u;
                    psm.WriteU16(c.S0 + 0x24u, (ushort)(c.V0));
                    c.V0 = 0x80040000u;
                    c.V0 = psm.ReadU8(c.V0 - 0x4130u);
                    // The +0x2 coordinate is offset by a per-S1 entry from one of two tables, 4
                    // bytes apart, chosen by the global flag. The same flag decides the argument
                    // for the dispatched call: 0 when the flag is set, 1 when it is clear.
                    if (c.V0 != 0x0u)
                    {
                        c.V0 = c.S1 << 1;
                        c.V1 = psm.ReadU16(c.S0 + 0x2u);
                        c.At = 0x80180000u;
                        c.At = c.At + c.V0;
                        c.V0 = psm.ReadU16(c.At + 0x1AACu);
                        c.A0 = 0x0u;
                    }
                    else
                    {
                        c.V0 = c.S1 << 1;
                        c.V1 = psm.ReadU16(c.S0 + 0x2u);
                        c.At = 0x80180000u;
                        c.At = c.At + c.V0;
                        c.V0 = psm.ReadU16(c.At + 0x1AA8u);
                        c.A0 = 0x1u;
                    }
                    c.V1 = c.V1 + c.V0;
                    psm.WriteU16(c.S0 + 0x2u, (ushort)(c.V1));
                    c.RA = 0x801C2220u;
                    Dispatcher.Call(c, m, 0x801C20B8u);
                    // The halfword at +0x6 is lowered by 0x58 after the dispatched call.
                    c.V0 = psm.ReadU16(c.S0 + 0x6u);
                    c.V0 = c.V0 - 0x58u;
                    psm.WriteU16(c.S0 + 0x6u, (ushort)(c.V0));
                    c.V0 = 0x80040000u;
                    c.V0 = psm.ReadU8(c.V0 - 0x4130u);
                    // Seeding +0x7C with the current flag stops step 1 from treating a flag that
                    // is already set as a new edge.
                    psm.WriteU32(c.S0 + 0x7Cu, c.V0);
                }
            }
            else
            {
                c.V0 = 0x2u;
                if (c.V1 == c.V0)
                {
                    // The sound 0x607 plays whenever the low 5 bits of the timer are zero, which
                    // is every 32 frames starting with the first.
                    c.V0 = psm.ReadU16(c.S0 + 0x80u);
                    c.V0 = c.V0 & 0x1Fu;
                    if (c.V0 == 0x0u)
                    {
                        c.A0 = 0x607u;
                        c.RA = 0x801C2294u;
                        RNO0_PlaySfxPositional(c, m);
                    }
                    c.V0 = psm.ReadU16(c.S0 + 0x80u);
                    c.V0 = c.V0 + 0x1u;
                    psm.WriteU16(c.S0 + 0x80u, (ushort)(c.V0));
                    // The door moves one unit on odd timer values only, down when S1 is nonzero
                    // and up when it is zero. The global word at 0x80070000-0x3C60 is set to 1 on
                    // moving frames and 0 otherwise.
                    c.V0 = c.V0 & 0x1u;
                    if (c.V0 != 0x0u)
                    {
                        if (c.S1 != 0x0u)
                        {
                            c.V0 = psm.ReadU16(c.S0 + 0x2u);
                            c.V0 = c.V0 - 0x1u;
                        }
                        else
                        {
                            c.V0 = psm.ReadU16(c.S0 + 0x2u);
                            c.V0 = c.V0 + 0x1u;
                        }
                        psm.WriteU16(c.S0 + 0x2u, (ushort)(c.V0));
                        c.V0 = 0x1u;
                        c.At = 0x80070000u;
                        psm.WriteU32(c.At - 0x3C60u, c.V0);
                    }
                    else
                    {
                        c.At = 0x80070000u;
                        psm.WriteU32(c.At - 0x3C60u, 0x0u);
                    }
                    c.V0 = psm.ReadU16(c.S0 + 0x80u);
                    // Once the timer reaches 0x61 (97), the door has moved 49 times (the odd
                    // values 1 to 97). The dispatched call then runs with A0 = 0, the global word
                    // is cleared, and the step drops back to 1.
                    c.V0 = ((int)c.V0 < 0x61) ? 1u : 0u;
                    if (c.V0 == 0x0u)
                    {
                        c.A0 = 0x0u;
                        c.RA = 0x801C230Cu;
                        Dispatcher.Call(c, m, 0x801C20B8u);
                        c.V0 = psm.ReadU16(c.S0 + 0x2Cu);
                        c.At = 0x80070000u;
                        psm.WriteU32(c.At - 0x3C60u, 0x0u);
                        c.V0 = c.V0 - 0x1u;
                        psm.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0));
                    }
                }
            }
        }
        c.RA = psm.ReadU32(c.SP + 0x18u);
        c.S1 = psm.ReadU32(c.SP + 0x14u);
        c.S0 = psm.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x20u;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C2338(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C2340(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.SP = c.SP - 0x18u;
        psm.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        psm.WriteU32(c.SP + 0x14u, c.RA);
        c.V0 = psm.ReadU32(c.S0 + 0x0u);
        c.V1 = psm.ReadU8(c.V0 + 0x24u);
        if (c.V1 == 0x0u)
        {
            c.V0 = 0x1u;
            c.V0 = 0x1Au;
            // The value read back from +0xC (0xF0) is what later lands in +0x24, so that write
            // must stay before the read.
            psm.WriteU16(c.S0 + 0x1Au, (ushort)(c.V0));
            c.V0 = 0xF0u;
            psm.WriteU8(c.S0 + 0xCu, (byte)(c.V0));
            c.V1 = psm.ReadU8(c.S0 + 0xCu);
            c.V0 = 0xFFu;
            psm.WriteU8(c.S0 + 0x18u, (byte)(c.V0));
            c.A0 = psm.ReadU8(c.S0 + 0x18u);
            c.A1 = psm.ReadU32(c.S0 + 0x0u);
            c.V0 = 0x160u;
            psm.WriteU16(c.S0 + 0xEu, (ushort)(c.V0));
            psm.WriteU8(c.S0 + 0x24u, (byte)(c.V1));
            psm.WriteU8(c.S0 + 0x30u, (byte)(c.A0));
            c.V0 = psm.ReadU8(c.A1 + 0x28u);
            // A zero byte at owner+0x28 selects second bytes of 0x28 and 0x37. Otherwise they are
            // 0 and 0x0F.
            if (c.V0 == 0x0u)
            {
                c.V0 = 0xFu;
                c.V0 = 0x28u;
                psm.WriteU8(c.S0 + 0xDu, (byte)(c.V0));
                psm.WriteU8(c.S0 + 0x19u, (byte)(c.V0));
                c.V0 = 0x37u;
            }
            else
            {
                c.V0 = 0xFu;
                psm.WriteU8(c.S0 + 0xDu, (byte)(0x0u));
                psm.WriteU8(c.S0 + 0x19u, (byte)(0x0u));
            }
            psm.WriteU8(c.S0 + 0x25u, (byte)(c.V0));
            psm.WriteU8(c.S0 + 0x31u, (byte)(c.V0));
            c.V0 = 0x80070000u;
            c.V0 = psm.ReadU32(c.V0 - 0x3C48u);
            // The original X and Y at +0x8/+0xA are the centre. For a centre of (100,50), the
            // corners become (92,42), (108,42), (92,58) and (108,58).
            c.V1 = psm.ReadU16(c.S0 + 0x8u);
            // A0 takes the halfword at +0x24 of the record pointed to by the global at
            // 0x80070000-0x3C48, and +0x26 gets that value plus 2.
            c.A0 = psm.ReadU16(c.V0 + 0x24u);
            c.V0 = 0x37u;
            psm.WriteU16(c.S0 + 0x32u, (ushort)(c.V0));
            c.V0 = c.V1 - 0x8u;
            psm.WriteU16(c.S0 + 0x8u, (ushort)(c.V0));
            c.V0 = psm.ReadU16(c.S0 + 0xAu);
            c.V1 = c.V1 + 0x8u;
            psm.WriteU16(c.S0 + 0x14u, (ushort)(c.V1));
            c.V1 = psm.ReadU16(c.S0 + 0x14u);
            c.V0 = c.V0 - 0x8u;
            psm.WriteU16(c.S0 + 0xAu, (ushort)(c.V0));
            psm.WriteU16(c.S0 + 0x16u, (ushort)(c.V0));
            // All twelve color bytes start at 0xA0.
            c.V0 = 0xA0u;
            psm.WriteU8(c.S0 + 0x6u, (byte)(c.V0));
            psm.WriteU8(c.S0 + 0x5u, (byte)(c.V0));
            psm.WriteU8(c.S0 + 0x4u, (byte)(c.V0));
            psm.WriteU8(c.S0 + 0x12u, (byte)(c.V0));
            psm.WriteU8(c.S0 + 0x11u, (byte)(c.V0));
            psm.WriteU8(c.S0 + 0x10u, (byte)(c.V0));
            psm.WriteU8(c.S0 + 0x1Eu, (byte)(c.V0));
            psm.WriteU8(c.S0 + 0x1Du, (byte)(c.V0));
            psm.WriteU8(c.S0 + 0x1Cu, (byte)(c.V0));
            psm.WriteU8(c.S0 + 0x2Au, (byte)(c.V0));
            psm.WriteU8(c.S0 + 0x29u, (byte)(c.V0));
            psm.WriteU8(c.S0 + 0x28u, (byte)(c.V0));
            c.V0 = psm.ReadU16(c.S0 + 0x8u);
            psm.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V1));
            c.V1 = psm.ReadU32(c.S0 + 0x0u);
            psm.WriteU16(c.S0 + 0x20u, (ushort)(c.V0));
            c.V0 = psm.ReadU16(c.S0 + 0xAu);
            c.A0 = c.A0 + 0x2u;
            psm.WriteU16(c.S0 + 0x26u, (ushort)(c.A0));
            c.V0 = c.V0 + 0x10u;
            psm.WriteU16(c.S0 + 0x22u, (ushort)(c.V0));
            psm.WriteU16(c.S0 + 0x2Eu, (ushort)(c.V0));
            // Bumping owner+0x24 moves the state to 1, so the setup runs only once per cycle.
            c.V0 = psm.ReadU8(c.V1 + 0x24u);
            c.V0 = c.V0 + 0x1u;
            psm.WriteU8(c.V1 + 0x24u, (byte)(c.V0));
        }
        else
        {
            c.V0 = 0x1u;
            if (c.V1 == c.V0)
            {
                c.V0 = 0x80040000u;
                c.V0 = psm.ReadU32(c.V0 - 0x3668u);
                // The square moves down one unit only when the low two bits of the global word at
                // 0x80040000-0x3668 are zero. The lower corners are kept 16 below the upper ones.
                c.V0 = c.V0 & 0x3u;
                if (c.V0 == 0x0u)
                {
                    c.V0 = psm.ReadU16(c.S0 + 0xAu);
                    c.V0 = c.V0 + 0x1u;
                    psm.WriteU16(c.S0 + 0xAu, (ushort)(c.V0));
                    c.V1 = psm.ReadU16(c.S0 + 0xAu);
                    psm.WriteU16(c.S0 + 0x16u, (ushort)(c.V0));
                    c.V1 = c.V1 + 0x10u;
                    psm.WriteU16(c.S0 + 0x22u, (ushort)(c.V1));
                    psm.WriteU16(c.S0 + 0x2Eu, (ushort)(c.V1));
                }
                c.V0 = psm.ReadU8(c.S0 + 0x4u);
                // Adding 0xFE to the byte lowers it by 2 with wrap-around. The value is then
                // copied to all twelve color bytes.
                c.V0 = c.V0 + 0xFEu;
                psm.WriteU8(c.S0 + 0x4u, (byte)(c.V0));
                c.V1 = psm.ReadU8(c.S0 + 0x4u);
                c.A0 = psm.ReadU8(c.S0 + 0x4u);
                c.A1 = psm.ReadU8(c.S0 + 0x4u);
                c.A2 = psm.ReadU8(c.S0 + 0x4u);
                psm.WriteU8(c.S0 + 0x6u, (byte)(c.V0));
                psm.WriteU8(c.S0 + 0x5u, (byte)(c.V0));
                // Starting from 0xA0 and dropping by 2, the byte reaches 0x0E on the 73rd state-1
                // call, and that is when the end branch runs.
                c.A2 = (c.A2 < 0x10u) ? 1u : 0u;
                psm.WriteU8(c.S0 + 0x12u, (byte)(c.V1));
                psm.WriteU8(c.S0 + 0x11u, (byte)(c.V1));
                psm.WriteU8(c.S0 + 0x10u, (byte)(c.V1));
                psm.WriteU8(c.S0 + 0x1Eu, (byte)(c.A0));
                psm.WriteU8(c.S0 + 0x1Du, (byte)(c.A0));
                psm.WriteU8(c.S0 + 0x1Cu, (byte)(c.A0));
                psm.WriteU8(c.S0 + 0x2Au, (byte)(c.A1));
                psm.WriteU8(c.S0 + 0x29u, (byte)(c.A1));
                if (c.A2 == 0x0u)
                {
                    psm.WriteU8(c.S0 + 0x28u, (byte)(c.A1));
                }
                else
                {
                    psm.WriteU8(c.S0 + 0x28u, (byte)(c.A1));
                    c.A0 = c.S0;
                    c.RA = 0x801C2524u;
                    // func_801D3E28 receives the square record. Resetting owner+0x24 to 0 makes
                    // the next call set the square up again.
                    func_801D3E28(c, m);
                    c.V0 = psm.ReadU32(c.S0 + 0x0u);
                    psm.WriteU8(c.V0 + 0x24u, (byte)(0x0u));
                }
            }
        }
        c.RA = psm.ReadU32(c.SP + 0x14u);
        c.S0 = psm.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
        return;
    }
}
