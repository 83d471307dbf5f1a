/*
 * Calls MoveEntity_no4 and then FallEntity_no4 on the current record. If its +12 is then not
 * negative, it probes up to four points through the routine whose address is kept at a fixed
 * location, with bit 0 of the result word meaning a hit. Some hits stop the loop: with no hit 8
 * units above, +8 and +12 are zeroed, +6 is moved by the result's halfword at offset 24, bit 28 of
 * +52 is cleared, and 1 is returned. A hit with bit 2 clears bit 28 and returns 4. If no point
 * stops the loop, bit 28 is set and 0 is returned.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no4
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc3_no4(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 136u;
        mem.WriteU32(c.SP + 104u, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 128u, c.RA);
        mem.WriteU32(c.SP + 124u, c.S7);
        mem.WriteU32(c.SP + 120u, c.S6);
        mem.WriteU32(c.SP + 116u, c.S5);
        mem.WriteU32(c.SP + 112u, c.S4);
        mem.WriteU32(c.SP + 108u, c.S3);
        mem.WriteU32(c.SP + 100u, c.S1);
        mem.WriteU32(c.SP + 96u, c.S0);
        c.RA = 2149375560u;
        MoveEntity_no4(c, mem);
        c.RA = 2149375568u;
        FallEntity_no4(c, mem);
        c.A1 = 2147942400u;
        c.A1 = mem.ReadU32(c.A1 - 15432u);
        c.V0 = mem.ReadU32(c.A1 + 12u);
        // A negative +12 skips every probe and goes straight to setting bit 28 and returning 0.
        if ((int)c.V0 >= 0)
        {
            c.S3 = 0u;
            c.S7 = 2147745792u;
            c.S7 = c.S7 - 14404u;
            // S6 becomes 0xEFFFFFFF, the mask that clears bit 28 of +52.
            c.S6 = 4026466304u;
            c.S6 = c.S6 | 0xffffu;
            c.S4 = mem.ReadU16(c.A1 + 2u);
            c.S5 = mem.ReadU16(c.A1 + 6u);
            do
            {
                Interrupts.Poll(c, mem);
                c.V1 = mem.ReadU16(c.S2);
                c.S2 = c.S2 + 2u;
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.V0 = mem.ReadU16(c.S2);
                // The pairs accumulate in S4 and S5, so each pair is relative to the previous
                // point. E.g. start (100,50) with pairs (0,4) and (2,4) probes (100,54) and then
                // (102,58); four passes read up to eight halfwords.
                c.V1 = c.S4 + c.V1;
                c.S4 = c.V1;
                c.V0 = c.S5 + c.V0;
                c.S5 = c.V0;
                c.V1 = c.V1 << 16;
                c.S1 = (uint)((int)c.V1 >> 16);
                c.A0 = c.S1;
                c.V0 = c.V0 << 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                c.V0 = mem.ReadU32(c.S7);
                c.A1 = c.S0;
                c.RA = 2149375696u;
                Dispatcher.Call(c, mem, c.V0);
                c.A0 = mem.ReadU32(c.SP + 16u);
                // When bit 15 is set, only the second point (S3 == 1) is handled here; other
                // points go on to the bits 0 and 2 test at L0.
                c.V0 = c.A0 & 0x8000u;
                if (c.V0 == 0)
                {
                    c.S2 = c.S2 + 2u;
                }
                else
                {
                    c.S2 = c.S2 + 2u;
                    c.V0 = c.S3 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 1u;
                    if (c.V0 != c.V1)
                    {
                        c.V0 = c.A0 & 5u;
                        goto L0;
                    }
                    c.V0 = c.A0 & 5u;
                    c.V0 = c.A0 & 1u;
                    // At the second point, a bit-15 result stops the loop only if bit 0 is set and
                    // the probe 8 above misses. That probe writes to SP+56, so SP+16 keeps the
                    // offset-24 halfword read from SP+40.
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S3 + 1u;
                        goto L1;
                    }
                    c.V0 = c.S3 + 1u;
                    c.A0 = c.S1;
                    c.A1 = c.S0 - 8u;
                    c.A2 = c.SP + 56u;
                    c.V0 = mem.ReadU32(c.S7);
                    c.A3 = 0u;
                    c.RA = 2149375776u;
                    Dispatcher.Call(c, mem, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 56u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.S3 + 1u;
                        goto L1;
                    }
                    c.V0 = c.S3 + 1u;
                    c.A1 = 2147942400u;
                    c.A1 = mem.ReadU32(c.A1 - 15432u);
                    c.A2 = mem.ReadU16(c.SP + 40u);
                    c.A0 = mem.ReadU16(c.A1 + 6u);
                    c.V1 = mem.ReadU32(c.A1 + 52u);
                    c.V0 = 1u;
                    mem.WriteU32(c.A1 + 8u, 0u);
                    mem.WriteU32(c.A1 + 12u, 0u);
                    // This path moves +6 by 4 plus the offset-24 halfword; the path below adds no
                    // 4.
                    c.A0 = c.A0 + 4u;
                    c.A0 = c.A0 + c.A2;
                    c.V1 = c.V1 & c.S6;
                    mem.WriteU16(c.A1 + 6u, (ushort)c.A0);
                    mem.WriteU32(c.A1 + 52u, c.V1);
                    goto L2;
                }
                c.V0 = c.A0 & 5u;
                L0:
                if (c.V0 == 0)
                {
                    c.V0 = c.S3 + 1u;
                }
                else
                {
                    c.V0 = c.S3 + 1u;
                    c.V0 = c.S3 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 1u;
                    // At the second point, bits 0 or 2 alone never stop the loop.
                    if (c.V0 == c.V1)
                    {
                        c.V0 = c.S3 + 1u;
                    }
                    else
                    {
                        c.V0 = c.S3 + 1u;
                        c.V0 = c.A0 & 4u;
                        // With bit 2 set, bit 28 of +52 is cleared and 4 is returned without
                        // touching +8, +12 or +6.
                        if (c.V0 == 0)
                        {
                            c.V0 = 4u;
                        }
                        else
                        {
                            c.V0 = 4u;
                            c.A0 = 2147942400u;
                            c.A0 = mem.ReadU32(c.A0 - 15432u);
                            c.V1 = mem.ReadU32(c.A0 + 52u);
                            c.V1 = c.V1 & c.S6;
                            mem.WriteU32(c.A0 + 52u, c.V1);
                            goto L2;
                        }
                        // S4 and S5 hold the current point, so this probes 8 above it.
                        c.A0 = c.S4 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A1 = c.S5 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.A1 = c.A1 - 8u;
                        c.A2 = c.SP + 56u;
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14404u);
                        c.A3 = 0u;
                        c.RA = 2149375972u;
                        Dispatcher.Call(c, mem, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 56u);
                        c.V0 = c.V0 & 1u;
                        if (c.V0 != 0)
                        {
                            c.V0 = c.S3 + 1u;
                        }
                        else
                        {
                            c.V0 = c.S3 + 1u;
                            c.A1 = 2147942400u;
                            c.A1 = mem.ReadU32(c.A1 - 15432u);
                            c.A2 = mem.ReadU16(c.SP + 40u);
                            c.V1 = mem.ReadU16(c.A1 + 6u);
                            c.A0 = mem.ReadU32(c.A1 + 52u);
                            c.V0 = 1u;
                            mem.WriteU32(c.A1 + 8u, 0u);
                            mem.WriteU32(c.A1 + 12u, 0u);
                            // Here +6 moves by the offset-24 halfword only.
                            c.V1 = c.V1 + c.A2;
                            c.A0 = c.A0 & c.S6;
                            mem.WriteU16(c.A1 + 6u, (ushort)c.V1);
                            mem.WriteU32(c.A1 + 52u, c.A0);
                            goto L2;
                        }
                    }
                }
                L1:
                c.S3 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // S3 counts points 0 to 3, and the loop stops after the fourth.
                c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
            } while (c.V0 != 0u);
        }
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        c.V0 = 0u;
        c.A0 = mem.ReadU32(c.V1 + 52u);
        c.A1 = 268435456u;
        // Sets bit 28 (0x10000000) of +52 when no probe stopped the loop; V0 stays 0.
        c.A0 = c.A0 | c.A1;
        mem.WriteU32(c.V1 + 52u, c.A0);
        L2:
        c.RA = mem.ReadU32(c.SP + 128u);
        c.S7 = mem.ReadU32(c.SP + 124u);
        c.S6 = mem.ReadU32(c.SP + 120u);
        c.S5 = mem.ReadU32(c.SP + 116u);
        c.S4 = mem.ReadU32(c.SP + 112u);
        c.S3 = mem.ReadU32(c.SP + 108u);
        c.S2 = mem.ReadU32(c.SP + 104u);
        c.S1 = mem.ReadU32(c.SP + 100u);
        c.S0 = mem.ReadU32(c.SP + 96u);
        c.SP = c.SP + 136u;
        return;
    }

}
