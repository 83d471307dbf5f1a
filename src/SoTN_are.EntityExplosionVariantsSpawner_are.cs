/*
 * These routines follow MIPS register conventions over a shared CpuContext and a PSMemory view.
 * Each one saves the registers it uses into a frame cut from SP, works through loads and stores at
 * fixed offsets from an entity address passed in A0, then restores the registers and SP. The two
 * spawners loop over a count taken from the low byte of A1. They ask AllocEntity_are for a slot
 * and fill in position, an id, a variant and a depth on each nonzero slot returned. The two
 * per-frame handlers branch on the state halfword at 0x2C: zero runs setup, and later calls
 * advance a counter at 0x52 until a limit destroys the entity. EntityOlroxDrool_are links a chain
 * of records through an indirect call and can call the explosion spawner once.
 * UnkCollisionFunc5_are returns a 0 or 1 flag in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_are
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionVariantsSpawner_are(CpuContext c, IMemory m)
        {
            // The cast assumes m is a PSMemory; any other IMemory throws InvalidCastException
            // here.
            var ps = (PSMemory)m;

            // After this 0x40-byte drop, the caller's stack words at its SP+0x10, 0x14 and 0x18
            // sit at SP+0x50, 0x54 and 0x58. These are the fifth, sixth and seventh arguments.
            c.SP -= 0x40;
            // Fifth argument: an offset added to the parent's halfword at 0x6.
            c.V1 = ps.ReadU32(c.SP + 0x50);
            ps.WriteU32(c.SP + 0x24, c.S3);
            c.S3 = c.A0;
            ps.WriteU32(c.SP + 0x18, c.S0);
            c.S0 = 0x0;
            ps.WriteU32(c.SP + 0x28, c.S4);
            c.S4 = c.A1;
            ps.WriteU32(c.SP + 0x34, c.S7);
            ps.WriteU32(c.SP + 0x3C, c.RA);
            ps.WriteU32(c.SP + 0x38, c.FP);
            ps.WriteU32(c.SP + 0x30, c.S6);
            ps.WriteU32(c.SP + 0x2C, c.S5);
            ps.WriteU32(c.SP + 0x20, c.S2);
            ps.WriteU32(c.SP + 0x1C, c.S1);
            c.V0 = ps.ReadU16(c.S3 + 0x6);
            // Only the low byte of the sixth argument is used, as the base of each child's index
            // at 0x94.
            c.S2 = ps.ReadU8(c.SP + 0x54);
            // FP holds one value for the whole loop, and every child gets it at 0x6.
            c.FP = (uint)(c.V0 + c.V1);
            c.V0 = ps.ReadU16(c.S3 + 0x2);
            c.V1 = ps.ReadU32(c.SP + 0x58);
            // Start value for the children's 0x2 field: the parent's 0x2 plus A3.
            c.A0 = (uint)(c.V0 + c.A3);
            // The count is the low byte of A1, so A1 = 0x103 gives 3 children and a zero byte
            // skips the loop entirely.
            c.V0 = (uint)(c.S4 & 0xFF);
            if ((int)c.V0 > 0x0)
            {
                c.S7 = c.A2;
                // S5 ends as 0x8006A958. The allocator is given that address and S5+0x1780 =
                // 0x8006C0D8 on every pass.
                c.S5 = 0x80070000;
                c.S5 -= 0x56A8;
                // The seventh argument is sign-extended from its low 16 bits into the step S6, so
                // 0xFFF8 becomes -8 per child.
                c.V0 = (uint)(c.V1 << 16);
                c.S6 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;
            Label_0x800FED3C:
                Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = (uint)(c.S5 + 0x1780);
                c.RA = 0x801BFB8C;
                AllocEntity_are(c, m);
                c.A0 = c.V0;
                // A zero return means no slot. The iteration still counts, so fewer children than
                // requested can be made.
                if (c.A0 == 0x0)
                {
                    c.V0 = 0x14;
                }
                else
                {
                    c.V0 = 0x14;
                    // Halfword 0x26 gets 0x14 and word 0x28 gets 0x801BFD24.
                    ps.WriteU16(c.A0 + 0x26, (ushort)c.V0);
                    c.V0 = 0x801C0000;
                    c.V0 -= 0x2DC;
                    ps.WriteU32(c.A0 + 0x28, c.V0);
                    // The low byte of A2 goes to 0x30, where EntityExplosionVariants_are reads it
                    // as a table index.
                    c.V0 = (uint)(c.S7 & 0xFF);
                    ps.WriteU16(c.A0 + 0x30, (ushort)c.V0);
                    // 0x94 gets base plus iteration, truncated to a byte. With base 3, the first
                    // child gets 3.
                    c.V0 = (uint)(c.S2 + c.S0);
                    ps.WriteU8(c.A0 + 0x94, (byte)c.V0);
                    // The same index is doubled to read a halfword from 0x80181970. Index 3 reads
                    // 0x80181976, and that value is copied into both 0x1A and 0x1C.
                    c.V0 = (uint)(c.S2 + c.S0);
                    c.V0 <<= 1;
                    ps.WriteU16(c.A0 + 0x2, (ushort)c.S1);
                    ps.WriteU16(c.A0 + 0x6, (ushort)c.FP);
                    c.At = 0x80180000;
                    c.At = (uint)(c.At + c.V0);
                    c.V1 = ps.ReadU16(c.At + 0x1970);
                    c.V0 = 0x3;
                    ps.WriteU8(c.A0 + 0x19, (byte)c.V0);
                    ps.WriteU16(c.A0 + 0x1A, (ushort)c.V1);
                    ps.WriteU16(c.A0 + 0x1C, (ushort)c.V1);
                    // Each child's 0x24 is one more than the parent's.
                    c.V0 = ps.ReadU16(c.S3 + 0x24);
                    c.V0 += 0x1;
                    ps.WriteU16(c.A0 + 0x24, (ushort)c.V0);
                }
                // Signed compare after the increment, so the loop ends once S0 equals the count.
                c.S0 += 0x1;
                c.V0 = (uint)(c.S4 & 0xFF);
                c.V0 = (int)c.S0 < (int)c.V0 ? 1u : 0u;
                if (c.V0 == 0x0) goto LoopEnd_0x800FEDE4;
                // The step is added before the jump back, so child n gets start + n × step. For
                // example, start 100 with step -8 gives 100, 92, 84.
                c.S1 = (uint)(c.S1 + c.S6);
                goto Label_0x800FED3C;
            LoopEnd_0x800FEDE4:
                c.S1 = (uint)(c.S1 + c.S6);
            }
            // Registers come back from the same slots they were saved to, and SP is released last.
            c.RA = ps.ReadU32(c.SP + 0x3C);
            c.FP = ps.ReadU32(c.SP + 0x38);
            c.S7 = ps.ReadU32(c.SP + 0x34);
            c.S6 = ps.ReadU32(c.SP + 0x30);
            c.S5 = ps.ReadU32(c.SP + 0x2C);
            c.S4 = ps.ReadU32(c.SP + 0x28);
            c.S3 = ps.ReadU32(c.SP + 0x24);
            c.S2 = ps.ReadU32(c.SP + 0x20);
            c.S1 = ps.ReadU32(c.SP + 0x1C);
            c.S0 = ps.ReadU32(c.SP + 0x18);
            c.SP += 0x40;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGreyPuffSpawner_are(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            // With a 0x38-byte frame, SP+0x48 and SP+0x50 are the caller's SP+0x10 and SP+0x18
            // words. The caller's SP+0x14 word is never read here.
            c.SP -= 0x38;
            c.V1 = ps.ReadU32(c.SP + 0x48);
            ps.WriteU32(c.SP + 0x20, c.S2);
            c.S2 = c.A0;
            ps.WriteU32(c.SP + 0x18, c.S0);
            ps.WriteU32(c.SP + 0x34, c.RA);
            ps.WriteU32(c.SP + 0x30, c.S6);
            ps.WriteU32(c.SP + 0x2C, c.S5);
            ps.WriteU32(c.SP + 0x28, c.S4);
            ps.WriteU32(c.SP + 0x24, c.S3);
            ps.WriteU32(c.SP + 0x1C, c.S1);
            c.V0 = ps.ReadU16(c.S2 + 0x6);
            c.S3 = c.A1;
            // S6 is the parent's 0x6 plus the fifth argument, written unchanged to every child.
            c.S6 = (uint)(c.V0 + c.V1);
            c.V0 = ps.ReadU16(c.S2 + 0x2);
            c.V1 = ps.ReadU32(c.SP + 0x50);
            c.A0 = (uint)(c.V0 + c.A3);
            c.V0 = (uint)(c.S3 & 0xFF);
            if ((int)c.V0 > 0x0)
            {
                // S0 is both the loop counter and each child's variant, stored at 0x30.
                c.S0 = 0x0;
                c.S4 = 0x80070000;
                c.S4 -= 0x56A8;
                // Step sign-extended from 16 bits, as in the explosion spawner.
                c.V0 = (uint)(c.V1 << 16);
                c.S5 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;
            Label_0x800FEFC4:
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = (uint)(c.S4 + 0x1780);
                c.RA = 0x801BFCAC;
                AllocEntity_are(c, m);
                c.V1 = c.V0;
                if (c.V1 == 0x0)
                {
                    c.V0 = 0x15;
                }
                else
                {
                    c.V0 = 0x15;
                    // Halfword 0x26 gets 0x15 and word 0x28 gets 0x801BFE14.
                    ps.WriteU16(c.V1 + 0x26, (ushort)c.V0);
                    c.V0 = 0x801C0000;
                    c.V0 -= 0x1EC;
                    ps.WriteU32(c.V1 + 0x28, c.V0);
                    ps.WriteU16(c.V1 + 0x2, (ushort)c.S1);
                    ps.WriteU16(c.V1 + 0x6, (ushort)c.S6);
                    // EntityGreyPuff_are uses this index to pick a halfword at 0x80181980 + 2×i
                    // and a word at 0x80181990 + 4×i.
                    ps.WriteU16(c.V1 + 0x30, (ushort)c.S0);
                    c.V0 = ps.ReadU16(c.S2 + 0x24);
                    c.V0 += 0x1;
                    ps.WriteU16(c.V1 + 0x24, (ushort)c.V0);
                }
                c.S0 += 0x1;
                c.V0 = (uint)(c.S3 & 0xFF);
                c.V0 = (int)c.S0 < (int)c.V0 ? 1u : 0u;
                if (c.V0 == 0x0) goto LoopEnd_0x800FEFDC;
                c.S1 = (uint)(c.S1 + c.S5);
                goto Label_0x800FEFC4;
            LoopEnd_0x800FEFDC:
                c.S1 = (uint)(c.S1 + c.S5);
            }
            c.RA = ps.ReadU32(c.SP + 0x34);
            c.S6 = ps.ReadU32(c.SP + 0x30);
            c.S5 = ps.ReadU32(c.SP + 0x2C);
            c.S4 = ps.ReadU32(c.SP + 0x28);
            c.S3 = ps.ReadU32(c.SP + 0x24);
            c.S2 = ps.ReadU32(c.SP + 0x20);
            c.S1 = ps.ReadU32(c.SP + 0x1C);
            c.S0 = ps.ReadU32(c.SP + 0x18);
            c.SP += 0x38;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionVariants_are(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            // Only RA is saved; no S registers are used.
            c.SP -= 0x18;
            c.A2 = c.A0;
            ps.WriteU32(c.SP + 0x10, c.RA);
            // State zero runs one-time setup, which ends by storing state 1.
            c.V0 = ps.ReadU16(c.A2 + 0x2C);
            if (c.V0 == 0x0)
            {
                // A0 is built as 0x0C002000 and stored at 0x34.
                c.A0 = 0xC000000;
                c.A0 |= 0x2000;
                // Word 0xC is taken from 0x801819A8 + 4 × byte 0x94. Byte 3 reads 0x801819B4.
                c.V0 = ps.ReadU8(c.A2 + 0x94);
                c.V1 = ps.ReadU16(c.A2 + 0x2C);
                c.V0 <<= 2;
                c.At = 0x80180000;
                c.At = (uint)(c.At + c.V0);
                c.A1 = ps.ReadU32(c.At + 0x19A8);
                c.V1 += 0x1;
                ps.WriteU32(c.A2 + 0x34, c.A0);
                c.A0 = ps.ReadU16(c.A2 + 0x30);
                c.V0 = 0x8195;
                ps.WriteU16(c.A2 + 0x16, (ushort)c.V0);
                c.V0 = 0x2;
                ps.WriteU16(c.A2 + 0x54, (ushort)c.V0);
                ps.WriteU32(c.A2 + 0xC, c.A1);
                c.At = 0x80180000;
                // The 0x30 variant indexes a byte table at 0x801819C0 without scaling, and that
                // byte seeds 0x56.
                c.At = (uint)(c.At + c.A0);
                c.A0 = ps.ReadU8(c.At + 0x19C0);
                c.V0 = 0x10;
                ps.WriteU8(c.A2 + 0x18, (byte)c.V0);
                ps.WriteU16(c.A2 + 0x2C, (ushort)c.V1);
                ps.WriteU16(c.A2 + 0x56, (ushort)c.A0);
            }
            else
            {
                // Every later call increments counter 0x52 and then rewrites 0x4 as 0x4 minus 0xC.
                c.V0 = ps.ReadU16(c.A2 + 0x52);
                c.A0 = ps.ReadU32(c.A2 + 0xC);
                c.V0 += 0x1;
                ps.WriteU16(c.A2 + 0x52, (ushort)c.V0);
                c.V0 = ps.ReadU32(c.A2 + 0x4);
                c.V1 = ps.ReadU16(c.A2 + 0x52);
                c.V0 = (uint)(c.V0 - c.A0);
                // On even counter values 0x56 is also incremented, so it rises once per two calls.
                c.V1 = (uint)(c.V1 & 0x1);
                if (c.V1 != 0x0)
                {
                    ps.WriteU32(c.A2 + 0x4, c.V0);
                }
                else
                {
                    ps.WriteU32(c.A2 + 0x4, c.V0);
                    c.V0 = ps.ReadU16(c.A2 + 0x56);
                    c.V0 += 0x1;
                    ps.WriteU16(c.A2 + 0x56, (ushort)c.V0);
                }
                c.V0 = ps.ReadU16(c.A2 + 0x30);
                c.V1 = (uint)(short)ps.ReadU16(c.A2 + 0x52);
                c.V0 <<= 1;
                c.At = 0x80180000;
                c.At = (uint)(c.At + c.V0);
                // The limit is a halfword at 0x801819C4 + 2 × variant. With limit 10, the entity
                // is destroyed on the call where the counter reaches 11.
                c.V0 = ps.ReadU16(c.At + 0x19C4);
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                if (c.V0 != 0x0)
                {
                    c.A0 = c.A2;
                    c.RA = 0x801BFE04;
                    DestroyEntity_are(c, m);
                }
            }
            c.RA = ps.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGreyPuff_are(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            c.SP -= 0x18;
            c.A1 = c.A0;
            ps.WriteU32(c.SP + 0x10, c.RA);
            // Same state split as EntityExplosionVariants_are, but with a fixed lifetime instead
            // of a table limit.
            c.V0 = ps.ReadU16(c.A1 + 0x2C);
            if (c.V0 == 0x0)
            {
                c.V0 = 0xC000000;
                c.V0 |= 0x2000;
                // Setup stores 0x54 = 5, 0x56 = 1 and 0x19 = 3.
                ps.WriteU32(c.A1 + 0x34, c.V0);
                c.V0 = 0x8195;
                ps.WriteU16(c.A1 + 0x16, (ushort)c.V0);
                c.V0 = 0x5;
                ps.WriteU16(c.A1 + 0x54, (ushort)c.V0);
                c.V0 = 0x1;
                ps.WriteU16(c.A1 + 0x56, (ushort)c.V0);
                c.V0 = 0x10;
                ps.WriteU8(c.A1 + 0x18, (byte)c.V0);
                c.V0 = ps.ReadU16(c.A1 + 0x30);
                c.V1 = 0x3;
                ps.WriteU8(c.A1 + 0x19, (byte)c.V1);
                c.V1 = ps.ReadU16(c.A1 + 0x30);
                c.V0 <<= 1;
                c.At = 0x80180000;
                c.At = (uint)(c.At + c.V0);
                // Variant i gives 0x1A/0x1C from 0x80181980 + 2×i and 0xC from 0x80181990 + 4×i.
                c.V0 = ps.ReadU16(c.At + 0x1980);
                c.V1 <<= 2;
                ps.WriteU16(c.A1 + 0x1A, (ushort)c.V0);
                ps.WriteU16(c.A1 + 0x1C, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.A1 + 0x2C);
                c.At = 0x80180000;
                c.At = (uint)(c.At + c.V1);
                c.V1 = ps.ReadU32(c.At + 0x1990);
                c.V0 += 0x1;
                ps.WriteU16(c.A1 + 0x2C, (ushort)c.V0);
                ps.WriteU32(c.A1 + 0xC, c.V1);
            }
            else
            {
                // Counter and movement steps match EntityExplosionVariants_are.
                c.V0 = ps.ReadU16(c.A1 + 0x52);
                c.A0 = ps.ReadU32(c.A1 + 0xC);
                c.V0 += 0x1;
                ps.WriteU16(c.A1 + 0x52, (ushort)c.V0);
                c.V0 = ps.ReadU32(c.A1 + 0x4);
                c.V1 = ps.ReadU16(c.A1 + 0x52);
                c.V0 = (uint)(c.V0 - c.A0);
                c.V1 = (uint)(c.V1 & 0x1);
                if (c.V1 != 0x0)
                {
                    ps.WriteU32(c.A1 + 0x4, c.V0);
                }
                else
                {
                    ps.WriteU32(c.A1 + 0x4, c.V0);
                    c.V0 = ps.ReadU16(c.A1 + 0x56);
                    c.V0 += 0x1;
                    ps.WriteU16(c.A1 + 0x56, (ushort)c.V0);
                }
                // Destroyed once the signed counter reaches 0x25, on the 37th call after setup.
                c.V0 = (uint)(short)ps.ReadU16(c.A1 + 0x52);
                c.V0 = (int)c.V0 < 0x25 ? 1u : 0u;
                if (c.V0 == 0x0)
                {
                    c.A0 = c.A1;
                    c.RA = 0x801BFEF8;
                    DestroyEntity_are(c, m);
                }
            }
            c.RA = ps.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityOlroxDrool_are(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            c.SP -= 0x38;
            ps.WriteU32(c.SP + 0x2C, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 0x30, c.RA);
            ps.WriteU32(c.SP + 0x28, c.S0);
            // State 0 falls through to setup at 352, state 1 jumps to the tracking code, and any
            // other state returns.
            c.V1 = ps.ReadU16(c.S1 + 0x2C);
            if (c.V1 == 0x0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                if (c.V1 != c.V0) goto Label_0x800FF3EC;
                goto Label_0x800FF358;
            }
            // InitializeEntity_are receives 0x80180AA4 in A0.
            c.A0 = 0x80180000;
            c.A0 += 0xAA4;
            c.RA = 0x801BFF4C;
            InitializeEntity_are(c, m);
            // Indirect call through the function pointer stored at 0x8003C7B8, with A0 = 2 and A1
            // = 1.
            c.A0 = 0x2;
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x1;
            c.RA = 0x801BFF64;
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits. -1 returns at once, before 0x64 and 0x7C
            // are written.
            c.V0 = (uint)(c.V0 << 16);
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 == c.V0)
            {
                c.V0 = (uint)(c.A0 << 1);
                goto Label_0x800FF3EC;
            }
            // Shift-and-add gives index × 0x34: ((2a + a) × 4 + a) × 4 = 52a. Index 2 gives 0x68,
            // so S0 = 0x80077054.
            c.V0 = (uint)(c.A0 << 1);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = 0x80070000;
            c.V1 += 0x6FEC;
            c.S0 = (uint)(c.V0 + c.V1);
            c.V0 = ps.ReadU32(c.S1 + 0x34);
            c.V1 = 0x800000;
            // The index is kept at 0x64 for the second indirect call, and the record address is
            // kept at 0x7C.
            ps.WriteU32(c.S1 + 0x64, c.A0);
            ps.WriteU16(c.S1 + 0x3C, (ushort)0x0);
            ps.WriteU32(c.S1 + 0x7C, c.S0);
            // Bit 0x800000 is set in 0x34 on both paths, even when the record address is zero.
            c.V0 = (uint)(c.V0 | c.V1);
            if (c.S0 == 0x0)
            {
                ps.WriteU32(c.S1 + 0x34, c.V0);
                goto Label_0x800FF3EC;
            }
            ps.WriteU32(c.S1 + 0x34, c.V0);
            c.A0 = 0x40;
            c.A2 = 0xFF;
            c.A1 = 0x10;
        // Walks a chain in which each record's first word is the next record's address, stopping
        // at zero. A0, A1 and A2 hold the constants 0x40, 0x10 and 0xFF written to each record.
        Label_0x800FF2B0:
            Interrupts.Poll(c, m);
            // Halfwords 0x8/0x14 take the entity's 0x2, and 0xA/0x16 take its 0x6.
            c.V0 = ps.ReadU16(c.S1 + 0x2);
            ps.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            ps.WriteU16(c.S0 + 0x8, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 0x6);
            ps.WriteU8(c.S0 + 0x4, (byte)c.A0);
            ps.WriteU8(c.S0 + 0x10, (byte)0x0);
            ps.WriteU8(c.S0 + 0x5, (byte)c.A0);
            ps.WriteU8(c.S0 + 0x11, (byte)0x0);
            ps.WriteU8(c.S0 + 0x6, (byte)c.A2);
            ps.WriteU8(c.S0 + 0x12, (byte)c.A1);
            ps.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            ps.WriteU16(c.S0 + 0xA, (ushort)c.V0);
            // 0x37 is ORed into 0x32, and 0x26 gets the entity's 0x24 plus one.
            c.V0 = ps.ReadU16(c.S0 + 0x32);
            c.V1 = ps.ReadU16(c.S1 + 0x24);
            c.V0 = (uint)(c.V0 | 0x37);
            c.V1 += 0x1;
            ps.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            ps.WriteU16(c.S0 + 0x26, (ushort)c.V1);
            c.S0 = ps.ReadU32(c.S0);
            if (c.S0 != 0x0) goto Label_0x800FF2B0;
            goto Label_0x800FF3EC;
        Label_0x800FF358:
            c.S0 = ps.ReadU32(c.S1 + 0x7C);
            // CheckColliderOffsets_are receives 0x801819CC and A1 = 0. A nonzero low byte of the
            // result selects the contact path.
            c.A0 = 0x80180000;
            c.A0 += 0x19CC;
            c.A1 = 0x0;
            c.RA = 0x801C0038;
            CheckColliderOffsets_are(c, m);
            c.V0 = (uint)(c.V0 & 0xFF);
            if (c.V0 != 0x0)
            {
                // On contact the record's 0x16 moves down by 2 per call.
                c.V0 = ps.ReadU16(c.S0 + 0x16);
                c.V0 += 0x2;
                ps.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S1 + 0x2E);
                // Flag 0x2E makes the spawner run only on the first contact.
                if (c.V0 != 0x0)
                {
                    c.A0 = c.S1;
                }
                else
                {
                    c.A0 = c.S1;
                    // One child (A1 = 1) with variant 2 (A2) and X offset 0 (A3). The stack words
                    // set Y offset 0, base index 3 and step 0, so the child's 0x94 is 3.
                    c.A1 = 0x1;
                    c.V0 = 0x3;
                    c.A2 = 0x2;
                    c.A3 = 0x0;
                    ps.WriteU32(c.SP + 0x10, 0x0);
                    ps.WriteU32(c.SP + 0x14, c.V0);
                    ps.WriteU32(c.SP + 0x18, 0x0);
                    c.RA = 0x801C0084;
                    EntityExplosionVariantsSpawner_are(c, m);
                    c.V0 = 0x1;
                    ps.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                }
            }
            else
            {
                // Without contact, 0xC grows by 0x400 each call before being added to 0x4, so the
                // per-call change in 0x4 keeps increasing.
                c.V0 = ps.ReadU32(c.S1 + 0xC);
                c.V1 = ps.ReadU32(c.S1 + 0x4);
                c.V0 += 0x400;
                c.V1 = (uint)(c.V1 + c.V0);
                ps.WriteU32(c.S1 + 0xC, c.V0);
                ps.WriteU32(c.S1 + 0x4, c.V1);
                // This limits 0x16 to at most 8 below 0xA. With 0xA = 100 and 0x16 = 90 the gap is
                // 10, so 0x16 becomes 92. A gap of 8 is left alone.
                c.V0 = (uint)(short)ps.ReadU16(c.S0 + 0xA);
                c.V1 = (uint)(short)ps.ReadU16(c.S0 + 0x16);
                c.A0 = c.V0;
                c.V0 = (uint)(c.V0 - c.V1);
                c.V0 = (int)c.V0 < 0x9 ? 1u : 0u;
                if (c.V0 != 0x0)
                {
                    c.V0 = (uint)(c.A0 - 0x8);
                }
                else
                {
                    c.V0 = (uint)(c.A0 - 0x8);
                    ps.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                }
            }
            // Both paths then copy the entity's current 0x2 and 0x6 into the first record.
            c.V0 = ps.ReadU16(c.S1 + 0x2);
            c.V1 = (uint)(short)ps.ReadU16(c.S0 + 0x16);
            ps.WriteU16(c.S0 + 0x8, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 0x2);
            ps.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 0x6);
            ps.WriteU16(c.S0 + 0xA, (ushort)c.V0);
            // The new signed 0x6 is compared with 0x16. When 0x6 is smaller, the record set is
            // released.
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            if (c.V0 != 0x0)
            {
                // Second indirect call, through the pointer at 0x8003C7B4, with the index saved at
                // 0x64, followed by DestroyEntity_are.
                c.A0 = ps.ReadU32(c.S1 + 0x64);
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x384C);
                c.RA = 0x801C0118;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S1;
                c.RA = 0x801C0120;
                DestroyEntity_are(c, m);
            }
        Label_0x800FF3EC:
            c.RA = ps.ReadU32(c.SP + 0x30);
            c.S1 = ps.ReadU32(c.SP + 0x2C);
            c.S0 = ps.ReadU32(c.SP + 0x28);
            c.SP += 0x38;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc5_are(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            // SP+0x10 is a result buffer filled by the indirect call. Its bit 0 and the halfword
            // at SP+0x28 are read afterwards.
            c.SP -= 0x40;
            ps.WriteU32(c.SP + 0x38, c.S0);
            ps.WriteU32(c.SP + 0x3C, c.RA);
            c.S0 = c.A0;
            c.RA = 0x801C014C;
            // S0 keeps the A0 table, which supplies the probe offsets at halfwords 0 and 2.
            FallEntity_are(c, m);
            c.A1 = 0x80070000;
            // A1 is the entity address stored at 0x8006C3B8. Word 0x0 gains 0x8 and word 0x4 gains
            // 0xC.
            c.A1 = ps.ReadU32(c.A1 - 0x3C48);
            c.V0 = ps.ReadU32(c.A1 + 0x0);
            c.V1 = ps.ReadU32(c.A1 + 0x8);
            c.V0 = (uint)(c.V0 + c.V1);
            ps.WriteU32(c.A1 + 0x0, c.V0);
            c.V0 = ps.ReadU32(c.A1 + 0x4);
            c.V1 = ps.ReadU32(c.A1 + 0xC);
            c.A0 = ps.ReadU32(c.A1 + 0xC);
            c.V0 = (uint)(c.V0 + c.V1);
            // A negative 0xC skips the probe and returns 0.
            if ((int)c.A0 < 0x0)
            {
                ps.WriteU32(c.A1 + 0x4, c.V0);
            }
            else
            {
                ps.WriteU32(c.A1 + 0x4, c.V0);
                c.A2 = (uint)(c.SP + 0x10);
                c.A3 = 0x0;
                // Probe point: the entity's halfwords 0x2 and 0x6 plus S0's halfwords 0 and 2,
                // each sign-extended from 16 bits. The function pointer is at 0x8003C7BC.
                c.A0 = ps.ReadU16(c.A1 + 0x2);
                c.A1 = ps.ReadU16(c.A1 + 0x6);
                c.V0 = ps.ReadU16(c.S0 + 0x0);
                c.V1 = ps.ReadU16(c.S0 + 0x2);
                c.A0 = (uint)(c.A0 + c.V0);
                c.A1 = (uint)(c.A1 + c.V1);
                c.A0 = (uint)(c.A0 << 16);
                c.A1 = (uint)(c.A1 << 16);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x3844);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801C01C4;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32(c.SP + 0x10);
                c.V0 = (uint)(c.V0 & 0x1);
                // Bit 0 of the first buffer word clear means no hit, so the result is 0.
                if (c.V0 == 0x0)
                {
                    c.V0 = 0x0;
                    goto Label_0x800FF7AC;
                }
                c.V0 = 0x0;
                c.A0 = 0x80070000;
                c.A0 = ps.ReadU32(c.A0 - 0x3C48);
                // The buffer halfword at offset 0x18 is added to the entity's 0x6.
                c.A1 = ps.ReadU16(c.SP + 0x28);
                c.V0 = ps.ReadU16(c.A0 + 0x6);
                c.V1 = ps.ReadU32(c.A0 + 0xC);
                c.V0 = (uint)(c.V0 + c.A1);
                // 0xC is negated and halved toward zero by adding the sign bit before the
                // arithmetic shift. 0x18000 becomes -0xC000.
                c.V1 = (uint)(0x0 - c.V1);
                ps.WriteU16(c.A0 + 0x6, (ushort)c.V0);
                c.V0 = c.V1 >> 31;
                c.V1 = (uint)(c.V1 + c.V0);
                c.V1 = (uint)((int)c.V1 >> 1);
                // Returns 1 only when the halved value is above -0x10000. 0x18000 gives -0xC000
                // and returns 1, while 0x20000 gives exactly -0x10000 and returns 0.
                c.V0 = 0xFFFF0000;
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                if (c.V0 == 0x0)
                {
                    ps.WriteU32(c.A0 + 0xC, c.V1);
                }
                else
                {
                    ps.WriteU32(c.A0 + 0xC, c.V1);
                    c.V0 = 0x1;
                    goto Label_0x800FF7AC;
                }
            }
            // Reached only when 0xC was negative, giving a result of 0.
            c.V0 = 0x0;
        Label_0x800FF7AC:
            c.RA = ps.ReadU32(c.SP + 0x3C);
            c.S0 = ps.ReadU32(c.SP + 0x38);
            c.SP += 0x40;
        }
    }
}
