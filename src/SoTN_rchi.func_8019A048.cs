/*
 * Advances one entity per call through a small state machine keyed on the halfword at entity
 * offset 0x2C, with the entity pointer arriving in A0 and held in S1 throughout. Step 0 runs
 * RCHI_InitializeEntity and seeds three randomized values. Step 1 waits for bit 0x100 at offset
 * 0x30 and then moves to step 2. Step 2 adds to two fields, runs a probe call into a stack buffer,
 * and on a hit either rebounds the word at 0x0C or spawns child entities and destroys itself. Any
 * other step value falls straight through to the epilogue, which restores RA and S0–S3 from the
 * 0x50-byte frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rchi
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019A048(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        // Frame layout: saved registers sit at 0x38–0x48, and from 0x10 up is the scratch buffer
        // handed to the step-2 probe, whose word at 0x10 and halfword at 0x28 are read back.
        c.SP -= 0x50;
        p.WriteU32(c.SP + 0x3C, c.S1);
        // S1 keeps the entity pointer across calls, since A0 is reused as an argument register.
        c.S1 = c.A0;
        p.WriteU32(c.SP + 0x48, c.RA);
        p.WriteU32(c.SP + 0x44, c.S3);
        p.WriteU32(c.SP + 0x40, c.S2);
        p.WriteU32(c.SP + 0x38, c.S0);
        c.V1 = p.ReadU16(c.S1 + 0x2C);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            c.V1 = p.ReadU16(c.S1 + 0x30);
            // Bit 0x100 at 0x30 is the flag; when it is set only the low byte is written back,
            // which clears the flag, and the step goes from 1 to 2. When it is clear nothing
            // changes and the check repeats next call.
            c.V0 = c.V1 & 0x100;
            c.V1 = c.V1 & 0xFF;
            if (c.V0 != 0)
            {
                c.V0 = p.ReadU16(c.S1 + 0x2C);
                p.WriteU16(c.S1 + 0x30, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                p.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            }
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    // A0 = 0x80180648, the address passed to RCHI_InitializeEntity.
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 0x648;
                    c.RA = 0x8019A0B0u;
                    RCHI_InitializeEntity(c, m);
                    // The byte at 0x30 is read after initialization and copied to halfword 0x56.
                    // Later comparisons against 0xD, 11 and 12 choose behaviour from that copy.
                    c.A0 = p.ReadU8(c.S1 + 0x30);
                    c.V1 = p.ReadU16(c.S1 + 0x1E);
                    c.V0 = 4;
                    p.WriteU8(c.S1 + 0x19, (byte)c.V0);
                    c.V0 = 0x69;
                    p.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                    c.V1 = c.V1 & 1;
                    // When bit 0 of 0x1E is set, halfword 0x14 becomes 1 and the low four bits of
                    // 0x1E are cleared, e.g. 0x1235 becomes 0x1230.
                    if (c.V1 == 0)
                    {
                        p.WriteU16(c.S1 + 0x56, (ushort)c.A0);
                    }
                    else
                    {
                        p.WriteU16(c.S1 + 0x56, (ushort)c.A0);
                        c.V0 = p.ReadU16(c.S1 + 0x1E);
                        c.V1 = 1;
                        p.WriteU16(c.S1 + 0x14, (ushort)c.V1);
                        c.V0 = c.V0 & 0xFFF0;
                        p.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
                    }
                    c.RA = 0x8019A0F0u;
                    Random_rchi(c, m);
                    // (rand & 0xF) negated and shifted by 12 gives 0 down to -0xF000. For rand &
                    // 0xF = 3 the word at 0x08 is -0x3000, and a value of 0xD at 0x56 subtracts
                    // another 0x4000, giving -0x7000.
                    c.V0 = c.V0 & 0xF;
                    c.V0 = 0 - c.V0;
                    c.A0 = (c.V0 << 12);
                    c.V1 = (uint)(short)p.ReadU16(c.S1 + 0x56);
                    c.V0 = 0xD;
                    if (c.V1 != c.V0)
                    {
                        p.WriteU32(c.S1 + 0x08, c.A0);
                    }
                    else
                    {
                        p.WriteU32(c.S1 + 0x08, c.A0);
                        c.V0 = c.A0 - 0x4000;
                        p.WriteU32(c.S1 + 0x08, c.V0);
                    }
                    c.RA = 0x8019A11Cu;
                    Random_rchi(c, m);
                    // (rand & 7) << 11 minus 0x4000 ranges from -0x4000 to -0x800. When halfword
                    // 0x56 is below 11 (signed), a further 0x10000 is subtracted, so rand & 7 = 2
                    // gives -0x3000 and then -0x13000.
                    c.V0 = c.V0 & 7;
                    c.V0 = c.V0 << 11;
                    c.V1 = (uint)(short)p.ReadU16(c.S1 + 0x56);
                    c.A0 = c.V0 - 0x4000;
                    c.V1 = (uint)((int)c.V1 < 11 ? 1 : 0);
                    if (c.V1 == 0)
                    {
                        p.WriteU32(c.S1 + 0x0C, c.A0);
                    }
                    else
                    {
                        p.WriteU32(c.S1 + 0x0C, c.A0);
                        c.V0 = 0xFFFF0000u;
                        c.V0 = c.A0 + c.V0;
                        p.WriteU32(c.S1 + 0x0C, c.V0);
                    }
                    c.RA = 0x8019A14Cu;
                    Random_rchi(c, m);
                    // Halfword 0x9C becomes 32, 64, 96 or 128. Step 2 adds this amount to 0x1E on
                    // each call.
                    c.V0 = c.V0 & 3;
                    c.V0 = c.V0 + 1;
                    c.V0 = c.V0 << 5;
                    p.WriteU16(c.S1 + 0x9C, (ushort)c.V0);
                }
            }
            else
            {
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = p.ReadU16(c.S1 + 0x1E);
                    c.V1 = p.ReadU16(c.S1 + 0x9C);
                    c.V0 = c.V0 + c.V1;
                    // The 16-bit store wraps, so 0x1E keeps cycling.
                    p.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
                    c.RA = 0x8019A1A0u;
                    func_8019E3C0(c, m);
                    // Probe arguments are set up here. A0 is halfword 0x02 sign-extended, and A1
                    // is halfword 0x06 plus 6, narrowed to a signed 16-bit value by the shift
                    // pair. A2 points at the frame buffer and A3 is 0. The target is the word
                    // stored at 0x8003C7BC, called through the dispatcher.
                    c.A2 = c.SP + 0x10;
                    c.A3 = 0;
                    c.A1 = p.ReadU16(c.S1 + 0x06);
                    c.A0 = (uint)(short)p.ReadU16(c.S1 + 0x02);
                    c.V0 = p.ReadU32(c.S1 + 0x0C);
                    c.A1 = c.A1 + 6;
                    c.A1 = c.A1 << 16;
                    // 0x2000 is added to the word at 0x0C on every step-2 call before the probe
                    // runs, whether or not the probe reports a hit.
                    c.V0 = c.V0 + 0x2000;
                    p.WriteU32(c.S1 + 0x0C, c.V0);
                    c.V0 = 0x80040000u;
                    c.V0 = p.ReadU32(c.V0 - 0x3844);
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 0x8019A1D8u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = p.ReadU32(c.SP + 0x10);
                    // Bit 0 of the buffer's first word selects the hit path; without it this call
                    // ends here.
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0)
                    {
                        c.V0 = p.ReadU16(c.S1 + 0x06);
                        c.A0 = p.ReadU16(c.SP + 0x28);
                        c.V1 = (uint)(short)p.ReadU16(c.S1 + 0x56);
                        // Halfword 0x06 is moved by the buffer halfword at SP+0x28 in both
                        // branches below.
                        c.V0 = c.V0 + c.A0;
                        c.V1 = (uint)((int)c.V1 < 12 ? 1 : 0);
                        if (c.V1 == 0)
                        {
                            p.WriteU16(c.S1 + 0x06, (ushort)c.V0);
                            c.S2 = 0;
                            c.S3 = 0x80080000u;
                            c.S3 = c.S3 - 0x27A8;
                            c.A0 = c.S3;
                            // The loop runs exactly two times and counts attempts, not successful
                            // allocations, so a failed RCHI_AllocEntity leaves fewer children. The
                            // range passed is 0x8007D858 to 0x8007EFD8.
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.A1 = c.S3 + 0x1780;
                                c.RA = 0x8019A220u;
                                RCHI_AllocEntity(c, m);
                                c.S0 = c.V0;
                                c.S2 = c.S2 + 1;
                                if (c.S0 != 0)
                                {
                                    // Each child is set up by the routine at 0x8019D2E0 with
                                    // selector 0x21, the parent and the child. Its halfword 0x30
                                    // then gets 0x109 to 0x10C, depending on rand & 3.
                                    c.A0 = 0x21;
                                    c.A1 = c.S1;
                                    c.A2 = c.S0;
                                    c.RA = 0x8019A23Cu;
                                    Dispatcher.Call(c, m, 0x8019D2E0u);
                                    c.RA = 0x8019A244u;
                                    Random_rchi(c, m);
                                    c.V0 = c.V0 & 3;
                                    c.V0 = c.V0 + 9;
                                    c.V0 = c.V0 | 0x100;
                                    p.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                                }
                                c.V0 = (uint)((int)c.S2 < 2 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    break;
                                }
                                c.A0 = c.S3;
                            }
                            c.A0 = c.S3;
                            c.A0 = c.S1;
                            c.RA = 0x8019A2B4u;
                            // The parent is destroyed after the loop, however many children were
                            // created.
                            DestroyEntity_rchi(c, m);
                        }
                        else
                        {
                            p.WriteU16(c.S1 + 0x06, (ushort)c.V0);
                            c.V1 = p.ReadU32(c.S1 + 0x0C);
                            c.V0 = 0x7FFFu;
                            // This is a signed compare, so only values of 0x8000 and up rebound.
                            // Smaller or negative values take the spawn-and-destroy path.
                            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V0 = 0x55550000u;
                                c.V0 = c.V0 | 0x5556;
                                // Multiplying by 0x55555556 and keeping HI divides by 3, and
                                // subtracting the sign bit rounds toward zero. The stored result
                                // is -2v/3, e.g. v = 0x9000 gives -0x12000 / 3 = -0x6000.
                                c.V1 = 0 - c.V1;
                                c.V1 = c.V1 << 1;
                                long p2 = (long)unchecked((int)c.V1) * (long)unchecked((int)c.V0);
                                c.LO = (uint)p2;
                                c.HI = (uint)((ulong)p2 >> 32);
                                c.V1 = (uint)((int)c.V1 >> 31);
                                c.V0 = c.HI;
                                c.V0 = c.V0 - c.V1;
                                p.WriteU32(c.S1 + 0x0C, c.V0);
                            }
                            else
                            {
                                c.V0 = 0x55550000u;
                                c.A0 = 0x80080000u;
                                c.A0 = c.A0 - 0x27A8;
                                c.A1 = c.A0 + 0x1780;
                                c.RA = 0x8019A28Cu;
                                RCHI_AllocEntity(c, m);
                                c.S0 = c.V0;
                                // Selector 6 is passed for a single child, whose halfword 0x30 is
                                // set to 0xC010. The entity is destroyed even when the allocation
                                // fails.
                                c.A0 = 6;
                                if (c.S0 != 0)
                                {
                                    c.A1 = c.S1;
                                    c.A2 = c.S0;
                                    c.RA = 0x8019A2A4u;
                                    Dispatcher.Call(c, m, 0x8019D2E0u);
                                    c.V0 = 0xC010;
                                    p.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                                }
                                c.A0 = c.S1;
                                c.RA = 0x8019A2B4u;
                                DestroyEntity_rchi(c, m);
                            }
                        }
                    }
                }
            }
        }
        // Restore order mirrors the prologue and leaves SP as it was on entry.
        c.RA = p.ReadU32(c.SP + 0x48);
        c.S3 = p.ReadU32(c.SP + 0x44);
        c.S2 = p.ReadU32(c.SP + 0x40);
        c.S1 = p.ReadU32(c.SP + 0x3C);
        c.S0 = p.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x50;
    }
}
