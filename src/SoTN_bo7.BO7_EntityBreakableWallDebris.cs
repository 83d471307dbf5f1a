/*
 * Runs one step of an entity whose pointer arrives in A0 and is kept in S1, and branches on the
 * state halfword at +0x2C. State 0 calls BO7_InitializeEntity, copies the low byte of +0x30 to
 * +0x56, and seeds +0x08, +0x0C and +0x9C from three Random_bo7 draws shaped by that value. State
 * 1 waits for bit 0x100 of +0x30 before moving to state 2. State 2 adds +0x9C to +0x1E, calls
 * func_80199E14, adds 0x2000 to +0x0C and makes an indirect call that fills a stack buffer. When
 * that buffer reports a hit, the entity either negates and scales +0x0C, or spawns children
 * through BO7_AllocEntity and BO7_CreateEntityFromEntity and destroys itself.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_bo7
{
    // BO7 EntityBreakableWallDebris
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_EntityBreakableWallDebris(CpuContext c, IMemory m)
    {
        // Reserves a 0x50-byte frame. S0–S3 and RA are saved at 0x38–0x48 and restored from the
        // same slots at exit, and the area from SP+0x10 holds the result buffer for the indirect
        // call in state 2.
        c.SP -= 0x50;
        m.WriteU32(c.SP + 0x3C, c.S1);
        // S1 keeps the entity pointer across every call below.
        c.S1 = c.A0;
        m.WriteU32(c.SP + 0x48, c.RA);
        m.WriteU32(c.SP + 0x44, c.S3);
        m.WriteU32(c.SP + 0x40, c.S2);
        m.WriteU32(c.SP + 0x38, c.S0);

        // +0x2C selects the state. 0 sets up, 1 waits, and 2 runs on every later call; any other
        // value falls straight through to the epilogue.
        c.V1 = m.ReadU16(c.S1 + 0x2C);
        c.V0 = 1;

        if (c.V1 == c.V0)
        {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;

            c.V1 = m.ReadU16(c.S1 + 0x30);
            // State 1 does nothing until bit 0x100 of +0x30 is set. It then writes back only the
            // low byte, which clears that bit, and raises +0x2C from 1 to 2. The split path below
            // sets this same bit on each child's +0x30.
            c.V0 = c.V1 & 0x100;
            if (c.V0 == 0)
            {
                c.V1 &= 0xFF;
            }
            else
            {
                c.V1 &= 0xFF;
                c.V0 = m.ReadU16(c.S1 + 0x2C);
                m.WriteU16(c.S1 + 0x30, (ushort)c.V1);
                c.V0 += 1;
                m.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            }
        }
        else
        {
            // The halfword is zero-extended and 1 was handled above, so this branch is reached
            // only for state 0.
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    // Passes 0x80180454 to BO7_InitializeEntity. +0x30 and +0x1E are read after
                    // the call, so they reflect anything it changes.
                    c.A0 = 0x80180000u;
                    c.A0 += 0x454;
                    c.RA = 0x80193F58u;
                    BO7_InitializeEntity(c, m);
                    c.A0 = m.ReadU8(c.S1 + 0x30);
                    c.V1 = m.ReadU16(c.S1 + 0x1E);
                    c.V0 = 4;
                    m.WriteU8(c.S1 + 0x19, (byte)c.V0);
                    c.V0 = 0x69;
                    m.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                    c.V1 &= 1;
                    // The low byte of +0x30 goes to +0x56, which later selects the random ranges
                    // and what happens on a hit. If bit 0 of +0x1E is set, +0x14 becomes 1 and the
                    // low four bits of +0x1E are cleared.
                    if (c.V1 == 0)
                    {
                        m.WriteU16(c.S1 + 0x56, (ushort)c.A0);
                    }
                    else
                    {
                        m.WriteU16(c.S1 + 0x56, (ushort)c.A0);
                        c.V0 = m.ReadU16(c.S1 + 0x1E);
                        c.V1 = 1;
                        m.WriteU16(c.S1 + 0x14, (ushort)c.V1);
                        c.V0 &= 0xFFF0;
                        m.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
                    }
                    c.RA = 0x80193F98u;
                    Random_bo7(c, m);
                    // +0x08 gets (rand & 0xF) << 12, from 0 to 0xF000. A value of 0xD at +0x56
                    // adds 0x4000, so a draw of 3 gives 0x3000 + 0x4000 = 0x7000.
                    c.V0 &= 0xF;
                    c.A0 = c.V0 << 12;
                    c.V1 = (uint)(short)m.ReadU16(c.S1 + 0x56);
                    c.V0 = 0xD;
                    if (c.V1 != c.V0)
                    {
                        m.WriteU32(c.S1 + 0x8, c.A0);
                    }
                    else
                    {
                        m.WriteU32(c.S1 + 0x8, c.A0);
                        c.V0 = c.A0 + 0x4000;
                        m.WriteU32(c.S1 + 0x8, c.V0);
                    }
                    c.RA = 0x80193FC0u;
                    Random_bo7(c, m);
                    // +0x0C gets ((rand & 7) << 11) - 0x4000, from -0x4000 to -0x800. Values below
                    // 0xB at +0x56 subtract another 0x10000, so a draw of 0 gives -0x14000.
                    c.V0 &= 7;
                    c.V0 <<= 11;
                    c.V1 = (uint)(short)m.ReadU16(c.S1 + 0x56);
                    c.A0 = c.V0 - 0x4000;
                    c.V1 = (int)c.V1 < 0xB ? 1u : 0u;
                    if (c.V1 == 0)
                    {
                        m.WriteU32(c.S1 + 0xC, c.A0);
                    }
                    else
                    {
                        m.WriteU32(c.S1 + 0xC, c.A0);
                        c.V0 = 0xFFFF0000;
                        c.V0 = c.A0 + c.V0;
                        m.WriteU32(c.S1 + 0xC, c.V0);
                    }
                    c.RA = 0x80193FF0u;
                    Random_bo7(c, m);
                    // +0x9C gets ((rand & 3) + 1) << 5, which is 32, 64, 96 or 128. It is added to
                    // +0x1E on every state-2 call.
                    c.V0 &= 3;
                    c.V0 += 1;
                    c.V0 = c.V0 << 5;
                    m.WriteU16(c.S1 + 0x9C, (ushort)c.V0);
                }
            }
            else
            {
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = m.ReadU16(c.S1 + 0x1E);
                    c.V1 = m.ReadU16(c.S1 + 0x9C);
                    c.V0 += c.V1;
                    // The store is 16-bit, so +0x1E wraps around.
                    m.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
                    c.RA = 0x80194044u;
                    func_80199E14(c, m);

                    // The indirect call gets A0 = signed +0x02, A1 = (+0x06 + 6) sign-extended
                    // from 16 bits, A2 = the buffer at SP+0x10 and A3 = 0. Its target is read from
                    // the word at 0x80040000 - 0x3844 on every call.
                    c.A2 = c.SP + 0x10;
                    c.A3 = 0;
                    c.A1 = m.ReadU16(c.S1 + 0x06);
                    c.A0 = (uint)(short)m.ReadU16(c.S1 + 0x02);
                    c.V0 = m.ReadU32(c.S1 + 0x0C);
                    c.A1 += 0x6;
                    c.A1 <<= 0x10;
                    // +0x0C grows by 0x2000 before the check below, so a start of -0x4000 reaches
                    // 0x8000 after six calls.
                    c.V0 += 0x2000;
                    m.WriteU32(c.S1 + 0x0C, c.V0);
                    c.V0 = 0x80040000u;
                    c.V0 = m.ReadU32(c.V0 - 0x3844);
                    c.A1 = (uint)((int)c.A1 >> 0x10);
                    c.RA = 0x8019407Cu;

                    Dispatcher.Call(c, m, c.V0);

                    // Only bit 0 of the buffer's first word is tested, and if it is clear nothing
                    // else happens this call. On a hit, +0x06 is moved by the halfword at SP+0x28,
                    // offset 0x18 into the buffer.
                    c.V0 = m.ReadU32(c.SP + 0x10);
                    c.V0 &= 1;
                    if (c.V0 != 0)
                    {
                        c.V0 = m.ReadU16(c.S1 + 0x06);
                        c.A0 = m.ReadU16(c.SP + 0x28);
                        c.V1 = (uint)(short)m.ReadU16(c.S1 + 0x56);
                        c.V0 += c.A0;
                        c.V1 = (int)c.V1 < 0xC ? 1u : 0u;
                        // Values below 0xC at +0x56 either bounce or are replaced by one child.
                        // Values of 0xC and up split into two children.
                        if (c.V1 != 0)
                        {
                            m.WriteU16(c.S1 + 0x06, (ushort)c.V0);
                            c.V1 = m.ReadU32(c.S1 + 0x0C);
                            c.V0 = 0x7FFF;
                            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                            // Above 0x7FFF, +0x0C becomes -2/3 of itself. Multiplying -2v by
                            // 0x55555556, keeping the high word and subtracting the sign divides
                            // by 3 toward zero, so v = 0x9000 gives -0x12000 / 3 = -0x6000.
                            if (c.V0 != 0)
                            {
                                c.V0 = 0x5555u << 16;
                                c.V0 |= 0x5556;
                                c.V1 = 0 - c.V1;
                                c.V1 <<= 1;
                                long b = (long)(int)c.V1 * (long)(int)c.V0;
                                c.LO = (uint)b;
                                c.HI = (uint)(b >> 32);
                                c.V1 = (uint)((int)c.V1 >> 0x1F);
                                c.V0 = c.HI;
                                c.V0 -= c.V1;
                                m.WriteU32(c.S1 + 0x0C, c.V0);
                            }
                            else
                            {
                                // At 0x7FFF or less, BO7_AllocEntity searches 0x8007D858 up to
                                // 0x8007EFD8. A returned slot is passed with 6 to
                                // BO7_CreateEntityFromEntity and gets +0x30 = 0xC010, and this
                                // entity is destroyed either way.
                                c.V0 = 0x5555u << 16;
                                c.A0 = 0x80080000u;
                                c.A0 -= 0x27A8;
                                c.A1 = c.A0 + 0x1780;
                                c.RA = 0x80194130u;
                                BO7_AllocEntity(c, m);
                                c.S0 = c.V0;
                                if (c.S0 == 0)
                                {
                                    c.A0 = 6;
                                }
                                else
                                {
                                    c.A0 = 6;
                                    c.A1 = c.S1;
                                    c.A2 = c.S0;
                                    c.RA = 0x80194148u;
                                    BO7_CreateEntityFromEntity(c, m);
                                    c.V0 = 0xC010;
                                    m.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                                }
                                c.A0 = c.S1;
                                c.RA = 0x80194158u;
                                DestroyEntity_bo7(c, m);
                            }
                        }
                        else
                        {
                            m.WriteU16(c.S1 + 0x06, (ushort)c.V0);
                            // S2 counts attempts, not successes, so exactly two allocations are
                            // tried and a full range yields fewer children.
                            c.S2 = 0;
                            c.S3 = 0x80080000u;
                            c.S3 -= 0x27A8;
                            c.A0 = c.S3;
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.A1 = c.S3 + 0x1780;
                                c.RA = 0x801940C4u;
                                BO7_AllocEntity(c, m);
                                c.S0 = c.V0;
                                if (c.S0 == 0)
                                {
                                    c.S2 += 1;
                                }
                                else
                                {
                                    c.S2 += 1;
                                    c.A0 = 0x19;
                                    c.A1 = c.S1;
                                    c.A2 = c.S0;
                                    c.RA = 0x801940E0u;
                                    BO7_CreateEntityFromEntity(c, m);
                                    c.RA = 0x801940E8u;
                                    Random_bo7(c, m);
                                    c.V0 &= 3;
                                    c.V0 += 9;
                                    // Each child gets +0x30 = 0x100 | (9 + (rand & 3)), which
                                    // ranges from 0x109 to 0x10C.
                                    c.V0 |= 0x100;
                                    m.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                                }
                                c.V0 = (int)c.S2 < 2 ? 1u : 0u;
                                if (c.V0 == 0) break;
                                c.A0 = c.S3;
                            }
                            c.A0 = c.S3;
                            // This entity is destroyed after both attempts, whether or not any
                            // child was made.
                            c.A0 = c.S1;
                            c.RA = 0x80194158u;
                            DestroyEntity_bo7(c, m);
                        }
                    }
                }
            }
        }

        // Restores the callee-saved registers and RA from the slots written at entry, then
        // releases the frame.
        c.RA = m.ReadU32(c.SP + 0x48);
        c.S3 = m.ReadU32(c.SP + 0x44);
        c.S2 = m.ReadU32(c.SP + 0x40);
        c.S1 = m.ReadU32(c.SP + 0x3C);
        c.S0 = m.ReadU32(c.SP + 0x38);
        c.SP += 0x50;
    }
}
