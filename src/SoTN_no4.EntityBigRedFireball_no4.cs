/*
 * Updates one entity each call and subdivides quads for drawing, both through the runtime's
 * register and memory model. EntityBigRedFireball_no4 sets up an entity record when it is first
 * seen. It sets the 32-bit words at 0x8 and 0xC from an angle and a speed byte, and on later calls
 * may scale them down. It then calls MoveEntity_no4 and AnimateEntity_no4, and destroys the entity
 * when the animation call returns zero. UnkRecursivePrimFunc1_no4 splits a quad into a 3x3 grid,
 * projects each of its four sub-quads with RotTransPers4, and either recurses with a smaller depth
 * or copies the sub-quad into a linked chain of blocks. Both methods take arguments in A0-A3 and
 * the caller's stack slots, return in V0, and restore the registers they save.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_no4
    {
        /// <summary>
        /// Per-call update for the entity whose record address arrives in A0 and stays in S1 for
        /// the whole call; every offset below is into that record. S0, S1 and RA are saved in a
        /// 0x20-byte frame, so the caller's values survive the helper calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBigRedFireball_no4(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException for any other IMemory, so this method only runs
            // against PSMemory.
            PSMemory psMem = (PSMemory)m;
            c.SP = c.SP - 0x20;
            psMem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            psMem.WriteU32(c.SP + 0x18, c.RA);
            psMem.WriteU32(c.SP + 0x10, c.S0);
            // The setup block runs only when the halfword at 0x2C is zero. InitializeEntity_no4
            // receives the address 0x80180BA4 in A0.
            c.V0 = psMem.ReadU16(c.S1 + 0x2C);
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xBA4;
                c.RA = 0x801D2A50;
                InitializeEntity_no4(c, m);
                // The byte at 0x18 is read before the fixed fields are written and is stored back
                // with bits 0x30 set. The byte at 0x19 gains bits 0xC the same way, so the other
                // bits of both bytes are kept.
                c.V1 = psMem.ReadU8(c.S1 + 0x18);
                c.V0 = 2;
                psMem.WriteU16(c.S1 + 0x54, (ushort)c.V0);
                c.V0 = 0x81B6;
                psMem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                c.V0 = 0x70;
                psMem.WriteU8(c.S1 + 0x6C, (byte)c.V0);
                c.V0 = 0xC0;
                psMem.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                c.V0 = psMem.ReadU8(c.S1 + 0x19);
                c.V1 = c.V1 | 0x30;
                psMem.WriteU8(c.S1 + 0x18, (byte)c.V1);
                c.V1 = psMem.ReadU8(c.S1 + 0x84);
                c.V0 = c.V0 | 0xC;
                psMem.WriteU8(c.S1 + 0x19, (byte)c.V0);
                c.V0 = 1;
                // The byte at 0x84 picks how the angle at 0x80 is adjusted: 1 may turn it by half
                // a circle, 2 turns it by an amount tied to the speed byte at 0x85, and any other
                // value leaves it alone. Every path loads 0x2AAA into A0's upper half for the
                // constant finished below.
                if (c.V1 == c.V0)
                {
                    c.V0 = 2;
                    c.V0 = psMem.ReadU8(c.S1 + 0x85);
                    // With 0x84 equal to 1, a speed of 4 or more loses 3 (adding 0xFD wraps in the
                    // byte store) and the angle loses 0x800, half of the 0x1000-step circle that
                    // rsin and rcos use. For example, speed 5 and angle 0x400 become speed 2 and
                    // angle 0xC00 after the mask below.
                    c.V0 = (c.V0 < 0x4) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.A0 = 0x2AAA0000;
                    }
                    else
                    {
                        c.A0 = 0x2AAA0000;
                        c.V0 = psMem.ReadU8(c.S1 + 0x85);
                        c.V1 = psMem.ReadU16(c.S1 + 0x80);
                        c.V0 = c.V0 + 0xFD;
                        c.V1 = c.V1 - 0x800;
                        psMem.WriteU8(c.S1 + 0x85, (byte)c.V0);
                        psMem.WriteU16(c.S1 + 0x80, (ushort)c.V1);
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 0x2AAA0000;
                        c.V0 = psMem.ReadU8(c.S1 + 0x85);
                        // V1 = (speed * 3) << 6, that is speed * 192, which is added to the angle;
                        // speed 2 turns it by 0x180.
                        c.V1 = c.V0 << 0x1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = psMem.ReadU16(c.S1 + 0x80);
                        c.V1 = c.V1 << 0x6;
                        c.V0 = c.V0 + c.V1;
                        psMem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                    }
                    else
                    {
                        c.A0 = 0x2AAA0000;
                    }
                }

                c.V0 = psMem.ReadU8(c.S1 + 0x85);
                // S0 = speed * 320 / 24. The code multiplies by 0x2AAAAAAB and keeps HI (about
                // x/6), shifts right by 2, and subtracts the sign bit so the result truncates
                // toward zero; speed 3 gives 960 / 24 = 40.
                c.A0 = c.A0 | 0xAAAB;
                c.V1 = c.V0 << 0x2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 0x6;
                long product = (long)(int)c.V1 * (long)(int)c.A0;
                c.LO = (uint)(product);
                c.HI = (uint)(product >> 32);
                c.V0 = psMem.ReadU16(c.S1 + 0x80);
                // The mask keeps the angle in 0..0xFFF even after the change above wraps the
                // halfword. The masked angle is stored back at 0x80 and copied to 0x1E.
                c.V0 = c.V0 & 0xFFF;
                psMem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                // rsin takes its angle in A0. Because it is read sign-extended from a masked
                // value, it is never negative.
                c.A0 = (uint)(short)psMem.ReadU16(c.S1 + 0x80);
                c.V1 = (uint)((int)c.V1 >> 31);
                psMem.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
                c.S0 = c.HI;
                c.S0 = (uint)((int)c.S0 >> 0x2);
                c.S0 = c.S0 - c.V1;
                c.RA = 0x801D2B3C;
                SoTN_main.rsin(c, m);
                // The word at 0x8 becomes speed * rsin(angle), keeping only the low 32 bits (LO).
                // With speed 40 and angle 0x400, where rsin gives 4096, that is 163840.
                product = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)(product);
                c.HI = (uint)(product >> 32);
                // A0 is reloaded from 0x80 rather than reused, so rcos gets the masked angle
                // whatever rsin left in A0.
                c.A0 = (uint)(short)psMem.ReadU16(c.S1 + 0x80);
                c.V0 = c.LO;
                psMem.WriteU32(c.S1 + 0x8, c.V0);
                c.RA = 0x801D2B50;
                SoTN_main.rcos(c, m);
                product = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)(product);
                c.HI = (uint)(product >> 32);
                // The word at 0xC is the negated speed * rcos(angle). Angle 0 (rcos 4096) with
                // speed 40 stores -163840, and angle 0x400 stores 0.
                c.V0 = c.LO;
                c.V0 = 0 - c.V0;
                psMem.WriteU32(c.S1 + 0xc, c.V0);
            }
            // Once the halfword at 0x50 is 13 or more, the words at 0x8 and 0xC drop to three
            // quarters on every call. Adding 3 to a negative value before the arithmetic shift
            // makes the divide by 4 truncate toward zero, so 10 becomes 6 and -10 becomes -6
            // rather than -9.
            c.V0 = psMem.ReadU16(c.S1 + 0x50);
            c.V0 = (c.V0 < 0xD) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V1 = psMem.ReadU32(c.S1 + 0x8);
                if ((int)(c.V1) < 0)
                {
                    c.V1 = c.V1 + 3;
                }
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V0 = c.V1 << 0x1;
                c.A0 = psMem.ReadU32(c.S1 + 0xC);
                c.V0 = c.V0 + c.V1;
                // Both branches store the scaled word at 0x8; the branch only decides whether the
                // word at 0xC needs the same +3 rounding fix.
                if ((int)(c.A0) >= 0)
                {
                    psMem.WriteU32(c.S1 + 0x8, c.V0);
                }
                else
                {
                    psMem.WriteU32(c.S1 + 0x8, c.V0);
                    c.A0 = c.A0 + 3;
                }
                c.V1 = (uint)((int)c.A0 >> 2);
                c.V0 = c.V1 << 0x1;
                c.V0 = c.V0 + c.V1;
                psMem.WriteU32(c.S1 + 0xC, c.V0);
            }
            c.RA = 0x801D2BBC;
            // MoveEntity_no4 and AnimateEntity_no4 run on every call, after the setup and scaling
            // above. The animation call gets the table at 0x80182250 in A0 and the entity in A1.
            MoveEntity_no4(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2250;
            c.A1 = c.S1;
            c.RA = 0x801D2BCC;
            AnimateEntity_no4(c, m);
            // A zero in V0 from AnimateEntity_no4 sends this entity to DestroyEntity_no4; any
            // other value keeps it.
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
                c.RA = 0x801D2BDC;
                DestroyEntity_no4(c, m);
            }
            // Restores the saved registers from the slots used at entry and releases the frame.
            c.RA = psMem.ReadU32(c.SP + 0x18);
            c.S1 = psMem.ReadU32(c.SP + 0x14);
            c.S0 = psMem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }

        /// <summary>
        /// Subdivides a quad given as four 8-byte vectors (addresses in A0-A3), with four more
        /// arguments in the caller's stack slots: a 0x34-byte template block, a depth count, the
        /// head of an output chain and a scratch buffer. It returns in V0 the chain block after the
        /// last one filled, or 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkRecursivePrimFunc1_no4(CpuContext c, IMemory m)
        {
            PSMemory psMem = (PSMemory)m;

            c.SP = c.SP - 0x80;
            c.T0 = c.A0;
            // After the 0x80-byte frame is opened, the caller's fifth to eighth argument slots sit
            // at SP+0x90, 0x94, 0x98 and 0x9C. The depth at 0x94 is read later, inside the loop.
            c.T3 = psMem.ReadU32(c.SP + 0x98);
            c.T4 = psMem.ReadU32(c.SP + 0x9C);
            c.T5 = psMem.ReadU32(c.SP + 0x90);
            c.T1 = c.A1;
            psMem.WriteU32(c.SP + 0x7C, c.RA);
            psMem.WriteU32(c.SP + 0x78, c.FP);
            psMem.WriteU32(c.SP + 0x74, c.S7);
            psMem.WriteU32(c.SP + 0x70, c.S6);
            psMem.WriteU32(c.SP + 0x6C, c.S5);
            psMem.WriteU32(c.SP + 0x68, c.S4);
            psMem.WriteU32(c.SP + 0x64, c.S3);
            psMem.WriteU32(c.SP + 0x60, c.S2);
            psMem.WriteU32(c.SP + 0x5C, c.S1);
            // A zero chain head returns 0 at once, without touching the scratch buffer.
            if (c.T3 == 0)
            {
                psMem.WriteU32(c.SP + 0x58, c.S0);
                c.V0 = 0;
            }
            else
            {
                psMem.WriteU32(c.SP + 0x58, c.S0);
                // Scratch layout: T2 at base holds a 0x34-byte template copy, S5 at base+0x34
                // holds nine 8-byte grid vectors, and S6 at base+0x7C holds nine 2-byte pairs. T4
                // at base+0x90 is handed to the next level, so each recursion level works in its
                // own area.
                c.T2 = c.T4;
                c.T4 = c.T4 + 0x34;
                c.S5 = c.T4;
                c.T4 = c.T4 + 0x48;
                // Paired left/right word loads and stores copy the four corner vectors even from
                // addresses that are not 4-byte aligned. The corners land in grid slots 0, 2, 6
                // and 8 (offsets 0, 0x10, 0x30, 0x40).
                c.V0 = psMem.ReadWordLeft(c.V0, c.T0 + 0x3);
                c.V0 = psMem.ReadWordRight(c.V0, c.T0);
                c.V1 = psMem.ReadWordLeft(c.V1, c.T0 + 0x7);
                c.V1 = psMem.ReadWordRight(c.V1, c.T0 + 0x4);
                psMem.WriteWordLeft(c.S5 + 0x3, c.V0);
                psMem.WriteWordRight(c.S5, c.V0);
                psMem.WriteWordLeft(c.S5 + 0x7, c.V1);
                psMem.WriteWordRight(c.S5 + 0x4, c.V1);
                c.V0 = psMem.ReadWordLeft(c.V0, c.T1 + 0x3);
                c.V0 = psMem.ReadWordRight(c.V0, c.T1);
                c.V1 = psMem.ReadWordLeft(c.V1, c.T1 + 0x7);
                c.V1 = psMem.ReadWordRight(c.V1, c.T1 + 0x4);
                psMem.WriteWordLeft(c.S5 + 0x13, c.V0);
                psMem.WriteWordRight(c.S5 + 0x10, c.V0);
                psMem.WriteWordLeft(c.S5 + 0x17, c.V1);
                psMem.WriteWordRight(c.S5 + 0x14, c.V1);
                c.V0 = psMem.ReadWordLeft(c.V0, c.A2 + 0x3);
                c.V0 = psMem.ReadWordRight(c.V0, c.A2);
                c.V1 = psMem.ReadWordLeft(c.V1, c.A2 + 0x7);
                c.V1 = psMem.ReadWordRight(c.V1, c.A2 + 0x4);
                psMem.WriteWordLeft(c.S5 + 0x33, c.V0);
                psMem.WriteWordRight(c.S5 + 0x30, c.V0);
                psMem.WriteWordLeft(c.S5 + 0x37, c.V1);
                psMem.WriteWordRight(c.S5 + 0x34, c.V1);
                c.V0 = psMem.ReadWordLeft(c.V0, c.A3 + 0x3);
                c.V0 = psMem.ReadWordRight(c.V0, c.A3);
                c.V1 = psMem.ReadWordLeft(c.V1, c.A3 + 0x7);
                c.V1 = psMem.ReadWordRight(c.V1, c.A3 + 0x4);
                psMem.WriteWordLeft(c.S5 + 0x43, c.V0);
                psMem.WriteWordRight(c.S5 + 0x40, c.V0);
                psMem.WriteWordLeft(c.S5 + 0x47, c.V1);
                psMem.WriteWordRight(c.S5 + 0x44, c.V1);
                c.S6 = c.T4;
                c.T4 = c.T4 + 0x14;
                c.A3 = c.T2;
                c.A2 = c.T5;
                c.T0 = c.A2 + 0x30;
                // Each missing slot averages the x, y and z halfwords of two neighbours as (a + b
                // + 1) >> 1: 10 and 15 give 13, and -3 and 0 give -1. Slots 1, 7, 3 and 5 are
                // filled first, from corners 0-2, 6-8, 0-6 and 2-8, because the centre slot 4
                // averages slots 3 and 5.
                c.V0 = (uint)((short)psMem.ReadU16(c.S5 + 0x00));
                c.V1 = (uint)((short)psMem.ReadU16(c.S5 + 0x10));
                c.A0 = (uint)((short)psMem.ReadU16(c.S5 + 0x12));
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 0x1;
                c.V1 = (uint)((short)psMem.ReadU16(c.S5 + 0x02));
                c.V0 = (uint)((int)c.V0 >> 0x1);
                psMem.WriteU16(c.S5 + 0x8, (ushort)c.V0);
                c.V0 = (uint)((short)psMem.ReadU16(c.S5 + 0x04));
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 0x1;
                c.A0 = (uint)((short)psMem.ReadU16(c.S5 + 0x14));
                c.V1 = (uint)((int)c.V1 >> 0x1);
                psMem.WriteU16(c.S5 + 0xA, (ushort)c.V1);
                c.V1 = (uint)((short)psMem.ReadU16(c.S5 + 0x30));
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 0x1;
                c.A0 = (uint)((short)psMem.ReadU16(c.S5 + 0x40));
                c.V0 = (uint)((int)c.V0 >> 0x1);
                psMem.WriteU16(c.S5 + 0xC, (ushort)c.V0);
                c.V0 = (uint)((short)psMem.ReadU16(c.S5 + 0x32));
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 0x1;
                c.A0 = (uint)((short)psMem.ReadU16(c.S5 + 0x42));
                c.V1 = (uint)((int)c.V1 >> 0x1);
                psMem.WriteU16(c.S5 + 0x38, (ushort)c.V1);
                c.V1 = (uint)((short)psMem.ReadU16(c.S5 + 0x34));
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 0x1;
                c.A0 = (uint)((short)psMem.ReadU16(c.S5 + 0x44));
                c.V0 = (uint)((int)c.V0 >> 0x1);
                psMem.WriteU16(c.S5 + 0x3A, (ushort)c.V0);
                c.V0 = (uint)((short)psMem.ReadU16(c.S5 + 0x00));
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 0x1;
                c.A0 = (uint)((short)psMem.ReadU16(c.S5 + 0x30));
                c.V1 = (uint)((int)c.V1 >> 0x1);
                psMem.WriteU16(c.S5 + 0x3C, (ushort)c.V1);
                c.V1 = (uint)((short)psMem.ReadU16(c.S5 + 0x02));
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 0x1;
                c.A0 = (uint)((short)psMem.ReadU16(c.S5 + 0x32));
                c.V0 = (uint)((int)c.V0 >> 0x1); 
                psMem.WriteU16(c.S5 + 0x18, (ushort)c.V0);
                c.V0 = (uint)((short)psMem.ReadU16(c.S5 + 0x04));
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 0x1;
                c.A0 = (uint)((short)psMem.ReadU16(c.S5 + 0x34));
                c.V1 = (uint)((int)c.V1 >> 0x1);
                psMem.WriteU16(c.S5 + 0x1A, (ushort)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 0x1;
                c.V0 = (uint)((int)c.V0 >> 0x1);
                psMem.WriteU16(c.S5 + 0x1C, (ushort)c.V0);
                c.V0 = (uint)((short)psMem.ReadU16(c.S5 + 0x10));
                c.V1 = (uint)((short)psMem.ReadU16(c.S5 + 0x40));
                c.A0 = (uint)((short)psMem.ReadU16(c.S5 + 0x42));
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 0x1;
                c.V1 = (uint)((short)psMem.ReadU16(c.S5 + 0x12));
                c.V0 = (uint)((int)c.V0 >> 0x1);
                psMem.WriteU16(c.S5 + 0x28, (ushort)c.V0);
                c.V0 = (uint)((short)psMem.ReadU16(c.S5 + 0x14));
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 0x1;
                c.A0 = (uint)((short)psMem.ReadU16(c.S5 + 0x44));
                c.V1 = (uint)((int)c.V1 >> 0x1);
                psMem.WriteU16(c.S5 + 0x2A, (ushort)c.V1);
                c.V1 = (uint)((short)psMem.ReadU16(c.S5 + 0x18));
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 0x1;
                c.A0 = (uint)((short)psMem.ReadU16(c.S5 + 0x28));
                c.V0 = (uint)((int)c.V0 >> 0x1);
                psMem.WriteU16(c.S5 + 0x2C, (ushort)c.V0);
                c.V0 = (uint)((short)psMem.ReadU16(c.S5 + 0x2A));
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 0x1;
                c.A0 = (uint)((short)psMem.ReadU16(c.S5 + 0x1A));
                c.V1 = (uint)((int)c.V1 >> 0x1);
                psMem.WriteU16(c.S5 + 0x20, (ushort)c.V1);
                c.V1 = (uint)((short)psMem.ReadU16(c.S5 + 0x2C));
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 + 0x1;
                c.V0 = (uint)((short)psMem.ReadU16(c.S5 + 0x1C));
                c.A0 = (uint)((int)c.A0 >> 0x1);
                psMem.WriteU16(c.S5 + 0x22, (ushort)c.A0);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 0x1;
                c.V0 = (uint)((int)c.V0 >> 0x1);
                psMem.WriteU16(c.S5 + 0x24, (ushort)c.V0);
                // The template's byte pairs at 0xC, 0x18, 0x24 and 0x30 go to pair slots 0, 2, 6
                // and 8. The same midpoint rule then fills slots 1, 7, 3 and 5, and last slot 4
                // from 3 and 5, reading the bytes unsigned.
                c.V0 = (uint)((sbyte)psMem.ReadU8(c.T5 + 0xC));
                c.V1 = (uint)((sbyte)psMem.ReadU8(c.T5 + 0xD));
                psMem.WriteU8(c.S6 + 0, (byte)c.V0);
                psMem.WriteU8(c.S6 + 1, (byte)c.V1);
                c.V0 = (uint)((sbyte)psMem.ReadU8(c.T5 + 0x18));
                c.V1 = (uint)((sbyte)psMem.ReadU8(c.T5 + 0x19));
                psMem.WriteU8(c.S6 + 4, (byte)c.V0);
                psMem.WriteU8(c.S6 + 5, (byte)c.V1);
                c.V0 = (uint)((sbyte)psMem.ReadU8(c.T5 + 0x24));
                c.V1 = (uint)((sbyte)psMem.ReadU8(c.T5 + 0x25));
                psMem.WriteU8(c.S6 + 0xC, (byte)c.V0);
                psMem.WriteU8(c.S6 + 0xD, (byte)c.V1);
                c.V0 = (uint)((sbyte)psMem.ReadU8(c.T5 + 0x30));
                c.V1 = (uint)((sbyte)psMem.ReadU8(c.T5 + 0x31));
                psMem.WriteU8(c.S6 + 0x10, (byte)c.V0);
                psMem.WriteU8(c.S6 + 0x11, (byte)c.V1);
                c.V0 = psMem.ReadU8(c.S6 + 0x00);
                c.V1 = psMem.ReadU8(c.S6 + 0x04);
                c.A0 = psMem.ReadU8(c.S6 + 0x05);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 0x1;
                c.V1 = psMem.ReadU8(c.S6 + 0x01);
                c.V0 = (uint)((int)c.V0 >> 0x1);
                psMem.WriteU8(c.S6 + 0x2, (byte)c.V0);
                c.V0 = psMem.ReadU8(c.S6 + 0x0C);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 0x1;
                c.A0 = psMem.ReadU8(c.S6 + 0x10);
                c.V1 = (uint)((int)c.V1 >> 0x1);
                psMem.WriteU8(c.S6 + 0x3, (byte)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 0x1;
                c.V0 = (uint)((int)c.V0 >> 0x1);
                psMem.WriteU8(c.S6 + 0xE, (byte)c.V0);
                c.V0 = psMem.ReadU8(c.S6 + 0x0D);
                c.V1 = psMem.ReadU8(c.S6 + 0x11);
                c.A0 = psMem.ReadU8(c.S6 + 0x0C);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 0x1;
                c.V1 = psMem.ReadU8(c.S6 + 0x00);
                c.V0 = (uint)((int)c.V0 >> 0x1);
                psMem.WriteU8(c.S6 + 0xF, (byte)c.V0);
                c.V0 = psMem.ReadU8(c.S6 + 0x01);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 0x1;
                c.A0 = psMem.ReadU8(c.S6 + 0x0D);
                c.V1 = (uint)((int)c.V1 >> 0x1);
                psMem.WriteU8(c.S6 + 0x6, (byte)c.V1);
                c.V1 = psMem.ReadU8(c.S6 + 0x04);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 0x1;
                c.A0 = psMem.ReadU8(c.S6 + 0x10);
                c.V0 = (uint)((int)c.V0 >> 0x1);
                psMem.WriteU8(c.S6 + 0x7, (byte)c.V0);
                c.V0 = psMem.ReadU8(c.S6 + 0x05);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 0x1;
                c.A0 = psMem.ReadU8(c.S6 + 0x11);
                c.V1 = (uint)((int)c.V1 >> 0x1);
                psMem.WriteU8(c.S6 + 0xA, (byte)c.V1);
                c.V1 = psMem.ReadU8(c.S6 + 0x06);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 0x1;
                c.A0 = psMem.ReadU8(c.S6 + 0x0A);
                c.V0 = (uint)((int)c.V0 >> 0x1);
                psMem.WriteU8(c.S6 + 0xB, (byte)c.V0);
                c.V0 = psMem.ReadU8(c.S6 + 0x07);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 0x1;
                c.A0 = psMem.ReadU8(c.S6 + 0x0B);
                c.V1 = (uint)((int)c.V1 >> 0x1);
                psMem.WriteU8(c.S6 + 0x8, (byte)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 0x1;
                c.V0 = (uint)((int)c.V0 >> 0x1);
                psMem.WriteU8(c.S6 + 0x9, (byte)c.V0);
                // Copies the template into T2 16 bytes at a time until A2 reaches template+0x30
                // (three passes). The last word at 0x30 is copied after the loop, 0x34 bytes in
                // all.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = psMem.ReadU32(c.A2);
                    c.V1 = psMem.ReadU32(c.A2 + 0x4);
                    c.A0 = psMem.ReadU32(c.A2 + 0x8);
                    c.A1 = psMem.ReadU32(c.A2 + 0xC);
                    psMem.WriteU32(c.A3, c.V0);
                    psMem.WriteU32(c.A3 + 0x4, c.V1);
                    psMem.WriteU32(c.A3 + 0x8, c.A0);
                    psMem.WriteU32(c.A3 + 0xC, c.A1);
                    c.A2 = c.A2 + 0x10;
                    if (c.A2 == c.T0 )
                    {
                        break;
                    }
                    c.A3 = c.A3 + 0x10;
                }
                c.A3 = c.A3 + 0x10;
                c.V0 = psMem.ReadU32(c.A2);
                psMem.WriteU32(c.A3, c.V0);
                // S4 walks the table at 0x801823C0, which holds four signed halfword grid indices
                // per sub-quad (8 bytes per entry). SP+0x30 counts sub-quads from 0, and SP+0x38
                // holds the end address for the block copy further down.
                c.S4 = 0x80180000;
                c.S4 = c.S4 + 0x23C0;
                psMem.WriteU32(c.SP + 0x30, 0);
                c.T6 = c.T2 + 0x30;
                psMem.WriteU32(c.SP + 0x38, c.T6);

                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.S0 = (uint)((short)psMem.ReadU16(c.S4));
                    c.S4 = c.S4 + 0x2;
                    c.S1 = (uint)((short)psMem.ReadU16(c.S4));
                    c.S4 = c.S4 + 0x2;
                    c.S2 = (uint)((short)psMem.ReadU16(c.S4));
                    c.S4 = c.S4 + 0x2;
                    c.S3 = (uint)((short)psMem.ReadU16(c.S4));
                    c.S4 = c.S4 + 0x2;
                    // RotTransPers4 gets the four vector addresses in A0-A3 and six pointers in
                    // the stack slots. Its four projected results land at 0x8, 0x14, 0x20 and 0x2C
                    // of the template copy, and the other two go to SP+0x28 and SP+0x2C. Its V0 is
                    // kept in V1 for the depth-1 test.
                    c.V0 = c.T2 + 0x8;
                    psMem.WriteU32(c.SP + 0x10, c.V0);
                    c.V0 = c.T2 + 0x14;
                    psMem.WriteU32(c.SP + 0x14, c.V0);
                    c.V0 = c.T2 + 0x20;
                    psMem.WriteU32(c.SP + 0x18, c.V0);
                    c.V0 = c.T2 + 0x2C;
                    psMem.WriteU32(c.SP + 0x1C, c.V0);
                    c.V0 = c.SP + 0x28;
                    psMem.WriteU32(c.SP + 0x20, c.V0);
                    c.V0 = c.SP + 0x2C;
                    psMem.WriteU32(c.SP + 0x24, c.V0);
                    // T0-T4 are spilled to the frame around the call and reloaded after it. FP and
                    // S7 carry the third and fourth vector addresses across it.
                    psMem.WriteU32(c.SP + 0x48, c.T2);
                    psMem.WriteU32(c.SP + 0x4C, c.T3);
                    psMem.WriteU32(c.SP + 0x50, c.T4);
                    // An index times 8 gives a vector address in S5; below, an index times 2 gives
                    // a pair address in S6.
                    c.V0 = c.S0 << 0x3;
                    c.T1 = c.S5 + c.V0;
                    c.A0 = c.T1;
                    c.V0 = c.S1 << 0x3;
                    c.T0 = c.S5 + c.V0;
                    c.A1 = c.T0;
                    c.V0 = c.S2 << 0x3;
                    c.FP = c.S5 + c.V0;
                    c.A2 = c.FP;
                    c.V0 = c.S3 << 0x3;
                    c.S7 = c.S5 + c.V0;
                    c.A3 = c.S7;
                    psMem.WriteU32(c.SP + 0x40, c.T0);
                    psMem.WriteU32(c.SP + 0x44, c.T1);
                    c.RA = 0x801D3058;
                    SoTN_main.RotTransPers4(c, m);
                    c.S0 = c.S0 << 0x1;
                    c.S0 = c.S0 + c.S6;
                    c.S1 = c.S1 << 0x1;
                    c.S1 = c.S1 + c.S6;
                    c.S2 = c.S2 << 0x1;
                    c.S2 = c.S2 + c.S6;
                    c.S3 = c.S3 << 0x1;
                    c.T2 = psMem.ReadU32(c.SP + 0x48);
                    c.S3 = c.S3 + c.S6;
                    // The sub-quad's four byte pairs are written into the template copy at the
                    // offsets they were read from, so T2 now describes this sub-quad.
                    c.V1 = (uint)((sbyte)psMem.ReadU8(c.S0 + 0));
                    c.A0 = (uint)((sbyte)psMem.ReadU8(c.S0 + 1));
                    psMem.WriteU8(c.T2 + 0xC, (byte)c.V1);
                    psMem.WriteU8(c.T2 + 0xD, (byte)c.A0);
                    c.V1 = (uint)((sbyte)psMem.ReadU8(c.S1 + 0));
                    c.A0 = (uint)((sbyte)psMem.ReadU8(c.S1 + 1));
                    psMem.WriteU8(c.T2 + 0x18, (byte)c.V1);
                    psMem.WriteU8(c.T2 + 0x19, (byte)c.A0);
                    c.V1 = (uint)((sbyte)psMem.ReadU8(c.S2 + 0));
                    c.A0 = (uint)((sbyte)psMem.ReadU8(c.S2 + 1));
                    psMem.WriteU8(c.T2 + 0x24, (byte)c.V1);
                    psMem.WriteU8(c.T2 + 0x25, (byte)c.A0);
                    c.V1 = (uint)((sbyte)psMem.ReadU8(c.S3 + 0));
                    c.A0 = (uint)((sbyte)psMem.ReadU8(c.S3 + 1));
                    psMem.WriteU8(c.T2 + 0x30, (byte)c.V1);
                    psMem.WriteU8(c.T2 + 0x31, (byte)c.A0);
                    c.V1 = c.V0;
                    c.V0 = 1;
                    c.T0 = psMem.ReadU32(c.SP + 0x40);
                    c.T1 = psMem.ReadU32(c.SP + 0x44);
                    c.T3 = psMem.ReadU32(c.SP + 0x4C);
                    c.T6 = psMem.ReadU32(c.SP + 0x94);
                    c.T4 = psMem.ReadU32(c.SP + 0x50);

                    // At any depth other than 1, the sub-quad is split again with the same four
                    // vector addresses, the current template copy, depth minus one, the chain
                    // pointer and T4 as the next scratch area. The returned pointer replaces T3,
                    // so later sub-quads continue where the recursion stopped.
                    if (c.T6 != c.V0)
                    {
                        c.A0 = c.T1;
                        c.A1 = c.T0;
                        c.A2 = c.FP;
                        c.T6 = psMem.ReadU32(c.SP + 0x94);
                        c.A3 = c.S7;
                        psMem.WriteU32(c.SP + 0x10, c.T2);
                        psMem.WriteU32(c.SP + 0x18, c.T3);
                        psMem.WriteU32(c.SP + 0x1C, c.T4);
                        psMem.WriteU32(c.SP + 0x48, c.T2);
                        psMem.WriteU32(c.SP + 0x50, c.T4);
                        c.V0 = c.T6 - 0x1;
                        psMem.WriteU32(c.SP + 0x14, c.V0);
                        c.RA = 0x801D3178;
                        UnkRecursivePrimFunc1_no4(c, m);
                        c.T3 = c.V0;
                        c.T4 = psMem.ReadU32(c.SP + 0x50);
                        c.T2 = psMem.ReadU32(c.SP + 0x48);
                    }
                    else
                    {
                        c.A0 = c.T1;
                        // At depth 1, a sub-quad whose RotTransPers4 result is zero or negative is
                        // skipped and the chain pointer stays where it is.
                        if ((int)(c.V1) <= 0)
                        {
                            c.A3 = c.T3;
                        }
                        else
                        {
                            c.A3 = c.T3;
                            // The block's first word is saved before the copy and written back
                            // after it, so the block is filled without losing its link. T3 then
                            // moves to the block that word pointed to.
                            c.T0 = psMem.ReadU32(c.T3);
                            c.A2 = c.T2;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = psMem.ReadU32(c.A2);
                                c.V1 = psMem.ReadU32(c.A2 + 0x4);
                                c.A0 = psMem.ReadU32(c.A2 + 0x8);
                                c.A1 = psMem.ReadU32(c.A2 + 0xC);
                                psMem.WriteU32(c.A3, c.V0);
                                psMem.WriteU32(c.A3 + 0x4, c.V1);
                                psMem.WriteU32(c.A3 + 0x8, c.A0);
                                psMem.WriteU32(c.A3 + 0xC, c.A1);
                                c.A2 = c.A2 + 0x10;
                                c.T6 = psMem.ReadU32(c.SP + 0x38);
                                if (c.A2 == c.T6)
                                {
                                    break;
                                }
                                c.A3 = c.A3 + 0x10;
                            }
                            c.A3 = c.A3 + 0x10;
                            c.V0 = psMem.ReadU32(c.A2);
                            psMem.WriteU32(c.A3, c.V0);
                            psMem.WriteU32(c.T3, c.T0);
                            c.T3 = c.T0;
                            // A zero link ends the whole subdivision at once with V0 = 0, leaving
                            // the remaining sub-quads at this level unprocessed.
                            if (c.T3 == 0)
                            {
                                c.V0 = 0;
                                break;
                            }
                        }
                    }

                    // After the fourth sub-quad the current chain pointer is returned. For a depth
                    // d of 1 or more, up to 4^d blocks are filled, for example 16 at depth 2.
                    c.T6 = psMem.ReadU32(c.SP + 0x30);
                    c.T6 = c.T6 + 0x1;
                    c.V0 = ((int)(c.T6) < 0x4) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        psMem.WriteU32(c.SP + 0x30, c.T6);
                        continue;
                    }

                    psMem.WriteU32(c.SP + 0x30, c.T6);
                    c.V0 = c.T3;
                    break;
                }
            }
            // Restores every saved register, including the S0 stored in whichever branch ran at
            // entry.
            c.RA = psMem.ReadU32(c.SP + 0x7C);
            c.FP = psMem.ReadU32(c.SP + 0x78);
            c.S7 = psMem.ReadU32(c.SP + 0x74);
            c.S6 = psMem.ReadU32(c.SP + 0x70);
            c.S5 = psMem.ReadU32(c.SP + 0x6C);
            c.S4 = psMem.ReadU32(c.SP + 0x68);
            c.S3 = psMem.ReadU32(c.SP + 0x64);
            c.S2 = psMem.ReadU32(c.SP + 0x60);
            c.S1 = psMem.ReadU32(c.SP + 0x5C);
            c.S0 = psMem.ReadU32(c.SP + 0x58);
            c.SP = c.SP + 0x80;
        }
    }
}
