/*
 * Three entity update routines, each taking an entity pointer in A0 and branching on the step
 * halfword at +44. The first two coordinate through flag bits in the bytes at 0x8003BE27 and
 * 0x8003BE29: func_801B2FA0 sets bits that its own later instances and func_801B331C test. Both of
 * those copy halfword tables into the buffers whose base pointers are stored at 0x80073084 and
 * 0x800730D8. func_801B2FA0 and RNO3_EntityFallingRock2 spawn children through RNO3_AllocEntity
 * and then pass them to the routine at 0x801B659C. All register state lives in CpuContext, and
 * each routine saves the callee-saved registers it uses in its own stack frame and restores them
 * before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno3
    {
        /// <summary>
        /// Runs one update of an entity with step 0, 1 or 2 at +44; any other step value falls
        /// through to the register restore with nothing done.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B2FA0(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // Reserves a 40-byte frame and saves S0–S4 and RA into it, because S1–S4 are reused
            // across the calls below.
            c.SP = c.SP - 40u;
            mem.WriteU32(c.SP + 24u, c.S2);
            // S2 keeps the entity pointer for the whole routine, since A0 is overwritten before
            // every call.
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 36u, c.RA);
            mem.WriteU32(c.SP + 32u, c.S4);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 20u, c.S1);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.V1 = mem.ReadU16(c.S2 + 44u);
            c.V0 = 0x1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
                // In step 1 the table copy, sound call and child spawns run only while the byte at
                // +72 is nonzero; the counter check at the end runs either way.
                c.V0 = mem.ReadU8(c.S2 + 72u);
                if (c.V0 == 0u)
                {
                    c.A2 = 0x402u;
                }
                else
                {
                    c.A2 = 0x402u;
                    // The signed halfword at +132 is a counter that selects a table row and
                    // offsets the spawned children.
                    c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132u);
                    c.S1 = 0u;
                    // Row address = 0x80181008 + counter * 12, computed as ((n << 1) + n) << 2;
                    // for counter 1 this gives 0x80181014.
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 0x80180000u;
                    c.V0 = c.V0 + 0x1008u;
                    c.A1 = c.V1 + c.V0;
                    // Three passes, with A2 at 0x402, 0x3D2 and 0x3A2. Each pass writes the row
                    // halfword at index i to buffer offset A2*2 and the halfword three entries
                    // later (A1 + 6) to offset A2*2 - 2. The base pointer is read again on every
                    // pass.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = c.A2 << 1;
                        c.A2 = c.A2 - 0x30u;
                        c.S1 = c.S1 + 0x1u;
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 + 0x3084u);
                        c.V1 = mem.ReadU16(c.A1);
                        c.V0 = c.A0 + c.V0;
                        mem.WriteU16(c.V0, (ushort)c.V1);
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 + 0x3084u);
                        c.V1 = mem.ReadU16(c.A1 + 0x6u);
                        c.A1 = c.A1 + 0x2u;
                        c.A0 = c.A0 + c.V0;
                        c.V0 = (int)c.S1 < 0x3 ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        mem.WriteU16(c.A0 - 0x2u, (ushort)c.V1);
                    }
                    // The third pass breaks before its second write, so that write is made here;
                    // without it only five of the six halfwords would be copied.
                    mem.WriteU16(c.A0 - 0x2u, (ushort)c.V1);
                    c.V0 = 0x80040000u;
                    // Calls through the function pointer stored at 0x8003C7DC with A0 = 0x644.
                    c.V0 = mem.ReadU32(c.V0 - 0x3824u);
                    c.A0 = 0x644u;
                    c.RA = 0x801B316Cu;
                    Dispatcher.Call(c, m, c.V0);
                    // S3 holds the start of the slot range given to RNO3_AllocEntity (A1 = start +
                    // 0x1780); it is kept in S4 for the three later allocations.
                    c.S3 = 0x80080000u;
                    c.S3 = c.S3 - 0x27A8u;
                    c.A0 = c.S3;
                    c.A1 = c.S3 + 0x1780u;
                    c.RA = 0x801B3180u;
                    RNO3_AllocEntity(c, m);
                    c.S0 = c.V0;
                    // When allocation returns 0, the setup of the first child is skipped and the
                    // three extra spawns still go ahead.
                    if (c.S0 == 0u)
                    {
                        c.S1 = 0u;
                    }
                    else
                    {
                        c.S1 = 0u;
                        c.A0 = 0x2u;
                        c.A1 = c.S2;
                        c.A2 = c.S0;
                        c.RA = 0x801B319Cu;
                        // Mode 2 with parent S2 and child S0; the child's +48 and +36 fields are
                        // then overwritten with 0x13 and 0xA9.
                        Dispatcher.Call(c, m, 0x801B659Cu);
                        c.V0 = 0x13u;
                        mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
                        c.V0 = 0xA9u;
                        mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                        // Moves the child by counter * 16 at +2 and by 16 at +6; for counter 1, +2
                        // grows by 16.
                        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 132u);
                        c.V0 = mem.ReadU16(c.S0 + 2u);
                        c.A0 = mem.ReadU16(c.S0 + 6u);
                        c.V1 = c.V1 << 4;
                        c.V0 = c.V0 + c.V1;
                        c.A0 = c.A0 + 0x10u;
                        mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 6u, (ushort)c.A0);
                    }
                    // S3 points into a byte table with three bytes per row at 0x801810B8 + counter
                    // * 3; for counter 2 that is 0x801810BE.
                    c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132u);
                    c.S4 = c.S3;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = 0x80180000u;
                    c.V0 = c.V0 + 0x10B8u;
                    c.S3 = c.V1 + c.V0;
                    c.A0 = c.S4;
                    // Three spawn attempts, with S1 counting 0, 1, 2.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A1 = c.S4 + 0x1780u;
                        c.RA = 0x801B31F4u;
                        RNO3_AllocEntity(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0u)
                        {
                            c.A0 = 0x44u;
                        }
                        else
                        {
                            c.A0 = 0x44u;
                            c.A1 = c.S2;
                            c.A2 = c.S0;
                            c.RA = 0x801B320Cu;
                            Dispatcher.Call(c, m, 0x801B659Cu);
                            // The table pointer moves on only when a child was allocated, so a
                            // failed allocation does not use up a table byte.
                            c.V0 = mem.ReadU8(c.S3);
                            c.S3 = c.S3 + 0x1u;
                            mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
                            c.RA = 0x801B321Cu;
                            // Two random draws, each shifted left by 8. A draw of 5 gives +8 =
                            // 0xFFFF0000 - 0x500 = 0xFFFEFB00; a second draw of 5 gives +12 =
                            // -0x500 = 0xFFFFFB00.
                            Random_rno3(c, m);
                            c.V0 = c.V0 << 8;
                            c.V1 = 0xFFFF0000u;
                            c.V1 = c.V1 - c.V0;
                            mem.WriteU32(c.S0 + 8u, c.V1);
                            c.RA = 0x801B3230u;
                            Random_rno3(c, m);
                            c.V0 = 0u - c.V0;
                            c.V1 = mem.ReadU16(c.S0 + 6u);
                            c.V0 = c.V0 << 8;
                            mem.WriteU32(c.S0 + 12u, c.V0);
                            // Adjusts the child's +6 by 16 - i * 16, so the three children get
                            // +16, 0 and -16.
                            c.V0 = c.S1 << 4;
                            mem.WriteU16(c.S0 + 20u, 0);
                            c.V1 = c.V1 + 0x10u;
                            c.V1 = c.V1 - c.V0;
                            mem.WriteU16(c.S0 + 6u, (ushort)c.V1);
                        }
                        c.S1 = c.S1 + 0x1u;
                        c.V0 = (int)c.S1 < 0x3 ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.A0 = c.S4;
                    }
                    c.A0 = c.S4;
                    // The counter goes up once per step-1 call that passes the +72 check, which
                    // also moves the next call to the next 12-byte row.
                    c.V0 = mem.ReadU16(c.S2 + 132u);
                    c.V0 = c.V0 + 0x1u;
                    mem.WriteU16(c.S2 + 132u, (ushort)c.V0);
                }
                // Once the counter is 2 or more (signed), this sets bit 0x2 of the flag byte, sets
                // +60 to 1 and advances the step to 2.
                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132u);
                c.V0 = (int)c.V0 < 0x2 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V1 = 0x80040000u;
                    c.V1 = c.V1 - 0x41D9u;
                    c.V0 = mem.ReadU8(c.V1);
                    c.V0 = c.V0 | 0x2u;
                    mem.WriteU8(c.V1, (byte)c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 44u);
                    c.V1 = 0x1u;
                    mem.WriteU16(c.S2 + 60u, (ushort)c.V1);
                    c.V0 = c.V0 + 0x1u;
                    mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                }
            }
            else
            {
                // For a step below 2 that is not 1, only step 0 is handled; other values do
                // nothing.
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 0x8FCu;
                        c.S1 = 0u;
                        c.RA = 0x801B300Cu;
                        // Uses the descriptor at 0x801808FC, which func_801B331C also uses in its
                        // step 0.
                        RNO3_InitializeEntity(c, m);
                        c.A1 = 0x80180000u;
                        c.A1 = c.A1 + 0x102Cu;
                        c.A2 = 0x402u;
                        c.V0 = 0x2u;
                        // Sets +60 to 2 and the bytes at +70 and +71 to 0x10 and 0x18.
                        mem.WriteU16(c.S2 + 60u, (ushort)c.V0);
                        c.V0 = 0x10u;
                        mem.WriteU8(c.S2 + 70u, (byte)c.V0);
                        c.V0 = 0x18u;
                        mem.WriteU8(c.S2 + 71u, (byte)c.V0);
                        // Same six-halfword copy as in step 1, from the row at 0x8018102C (row 3
                        // of the 12-byte table) into the buffer stored at 0x800730D8.
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = c.A2 << 1;
                            c.A2 = c.A2 - 0x30u;
                            c.S1 = c.S1 + 0x1u;
                            c.V0 = 0x80070000u;
                            c.V0 = mem.ReadU32(c.V0 + 0x30D8u);
                            c.V1 = mem.ReadU16(c.A1);
                            c.V0 = c.A0 + c.V0;
                            mem.WriteU16(c.V0, (ushort)c.V1);
                            c.V0 = 0x80070000u;
                            c.V0 = mem.ReadU32(c.V0 + 0x30D8u);
                            c.V1 = mem.ReadU16(c.A1 + 0x6u);
                            c.A1 = c.A1 + 0x2u;
                            c.A0 = c.A0 + c.V0;
                            c.V0 = (int)c.S1 < 0x3 ? 1u : 0u;
                            if (c.V0 == 0u)
                            {
                                break;
                            }
                            mem.WriteU16(c.A0 - 0x2u, (ushort)c.V1);
                        }
                        mem.WriteU16(c.A0 - 0x2u, (ushort)c.V1);
                        c.V0 = 0x80040000u;
                        // Bit 0x2 is the bit step 1 sets when its counter reaches 2. While it is
                        // clear the step stays 0, so this initialization and copy run again on the
                        // next call.
                        c.V0 = mem.ReadU8(c.V0 - 0x41D9u);
                        c.V0 = c.V0 & 0x2u;
                        if (c.V0 == 0u)
                        {
                            c.A2 = 0x402u;
                        }
                        else
                        {
                            // With the bit already set, writes row 1 (0x80181014) into the
                            // 0x80073084 buffer and jumps straight to step 2, skipping step 1.
                            c.A2 = 0x402u;
                            c.A1 = 0x80180000u;
                            c.A1 = c.A1 + 0x1014u;
                            c.S1 = 0u;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.A0 = c.A2 << 1;
                                c.A2 = c.A2 - 0x30u;
                                c.S1 = c.S1 + 0x1u;
                                c.V0 = 0x80070000u;
                                c.V0 = mem.ReadU32(c.V0 + 0x3084u);
                                c.V1 = mem.ReadU16(c.A1);
                                c.V0 = c.A0 + c.V0;
                                mem.WriteU16(c.V0, (ushort)c.V1);
                                c.V0 = 0x80070000u;
                                c.V0 = mem.ReadU32(c.V0 + 0x3084u);
                                c.V1 = mem.ReadU16(c.A1 + 0x6u);
                                c.A1 = c.A1 + 0x2u;
                                c.A0 = c.A0 + c.V0;
                                c.V0 = (int)c.S1 < 0x3 ? 1u : 0u;
                                if (c.V0 == 0u)
                                {
                                    break;
                                }
                                mem.WriteU16(c.A0 - 0x2u, (ushort)c.V1);
                            }
                            mem.WriteU16(c.A0 - 0x2u, (ushort)c.V1);
                            c.V0 = 0x1u;
                            mem.WriteU16(c.S2 + 60u, (ushort)c.V0);
                            c.V0 = 0x2u;
                            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                        }
                    }
                }
                else
                {
                    c.V0 = 0x2u;
                    if (c.V1 == c.V0)
                    {
                        // In step 2, bit 0x8 of the flag byte is set only while +72 is nonzero and
                        // bit 0 of the word at 0x80072F2C is set; the step never advances here.
                        c.V0 = mem.ReadU8(c.S2 + 72u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 0x80070000u;
                            c.V0 = mem.ReadU32(c.V0 + 0x2F2Cu);
                            c.V0 = c.V0 & 0x1u;
                            if (c.V0 != 0u)
                            {
                                c.V1 = 0x80040000u;
                                c.V1 = c.V1 - 0x41D9u;
                                c.V0 = mem.ReadU8(c.V1);
                                c.V0 = c.V0 | 0x8u;
                                mem.WriteU8(c.V1, (byte)c.V0);
                            }
                        }
                    }
                }
            }
            // Restores the saved registers and releases the 40-byte frame.
            c.RA = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }

        /// <summary>
        /// Runs one update of an entity; steps 0, 1 and 2 are handled and any other step changes no
        /// memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B331C(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // A 24-byte frame holds S0 and RA; S0 keeps the entity pointer across calls.
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V1 = mem.ReadU16(c.S0 + 44u);
            c.V0 = 0x1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
                // Step 1 waits until both bits 0x4 and 0x8 of the byte at 0x8003BE27 are set.
                // func_801B2FA0 sets 0x8 in its step 2.
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU8(c.V0 - 0x41D9u);
                c.V1 = 0xCu;
                c.V0 = c.V0 & 0xCu;
                if (c.V0 == c.V1)
                {
                    c.A0 = 0x644u;
                    c.RA = 0x801B33B4u;
                    // Plays sound 0x644 and then advances to step 2; while either bit is clear,
                    // nothing happens.
                    RNO3_PlaySfxPositional(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 44u);
                    c.V0 = c.V0 + 0x1u;
                    mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                }
            }
            else
            {
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 0x8FCu;
                        c.RA = 0x801B3378u;
                        RNO3_InitializeEntity(c, m);
                        c.V0 = 0x80040000u;
                        // If the byte at 0x8003BE29 is nonzero, the step jumps straight to 2.
                        // Otherwise it stays at 0 and the initialization repeats. Step 2 below
                        // sets bit 0x1 of this byte.
                        c.V0 = mem.ReadU8(c.V0 - 0x41D7u);
                        if (c.V0 == 0u)
                        {
                            c.V0 = 0x2u;
                        }
                        else
                        {
                            c.V0 = 0x2u;
                            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        }
                    }
                }
                else
                {
                    c.V0 = 0x2u;
                    if (c.V1 == c.V0)
                    {
                        // Copies 15 halfwords from 0x80181056 into the buffer stored at 0x80073084
                        // as three columns of five. Column T0 starts at index 0x1DF - T0, and each
                        // entry sits 0x30 halfwords below the one before it.
                        c.T0 = 0u;
                        c.A3 = 0x80180000u;
                        c.A3 = c.A3 + 0x1056u;
                        c.T1 = 0x1DFu;
                        c.A2 = c.T1 - c.T0;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.A1 = 0u;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                // For T0 = 1 the five buffer offsets are 0x3BC, 0x35C, 0x2FC,
                                // 0x29C and 0x23C.
                                c.V0 = c.A2 << 1;
                                c.A2 = c.A2 - 0x30u;
                                c.A1 = c.A1 + 0x1u;
                                c.V1 = 0x80070000u;
                                c.V1 = mem.ReadU32(c.V1 + 0x3084u);
                                c.A0 = mem.ReadU16(c.A3);
                                c.V0 = c.V0 + c.V1;
                                mem.WriteU16(c.V0, (ushort)c.A0);
                                c.V0 = (int)c.A1 < 0x5 ? 1u : 0u;
                                if (c.V0 == 0u)
                                {
                                    break;
                                }
                                c.A3 = c.A3 + 0x2u;
                            }
                            // The inner loop skips its last increment when it breaks, so this one
                            // moves A3 on. The source is therefore read as one contiguous run of
                            // 15 halfwords.
                            c.A3 = c.A3 + 0x2u;
                            c.T0 = c.T0 + 0x1u;
                            c.V0 = (int)c.T0 < 0x3 ? 1u : 0u;
                            if (c.V0 == 0u)
                            {
                                break;
                            }
                            c.A2 = c.T1 - c.T0;
                        }
                        c.A2 = c.T1 - c.T0;
                        // Same 3-by-5 copy from 0x80181092 into the buffer stored at 0x800730D8.
                        c.A3 = 0x80180000u;
                        c.A3 = c.A3 + 0x1092u;
                        c.T0 = 0u;
                        c.T1 = 0x1DFu;
                        c.A2 = c.T1 - c.T0;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.A1 = 0u;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = c.A2 << 1;
                                c.A2 = c.A2 - 0x30u;
                                c.A1 = c.A1 + 0x1u;
                                c.V1 = 0x80070000u;
                                c.V1 = mem.ReadU32(c.V1 + 0x30D8u);
                                c.A0 = mem.ReadU16(c.A3);
                                c.V0 = c.V0 + c.V1;
                                mem.WriteU16(c.V0, (ushort)c.A0);
                                c.V0 = (int)c.A1 < 0x5 ? 1u : 0u;
                                if (c.V0 == 0u)
                                {
                                    break;
                                }
                                c.A3 = c.A3 + 0x2u;
                            }
                            c.A3 = c.A3 + 0x2u;
                            c.T0 = c.T0 + 0x1u;
                            c.V0 = (int)c.T0 < 0x3 ? 1u : 0u;
                            if (c.V0 == 0u)
                            {
                                break;
                            }
                            c.A2 = c.T1 - c.T0;
                        }
                        c.A2 = c.T1 - c.T0;
                        // Sets bit 0x1 of the byte at 0x8003BE29, so later instances skip from
                        // step 0 to step 2. It then calls through the pointer at 0x8003C86C with
                        // A0 = 0x3D and advances to step 3, where nothing more is done.
                        c.A0 = 0x3Du;
                        c.V1 = 0x80040000u;
                        c.V1 = c.V1 - 0x41D7u;
                        c.V0 = mem.ReadU8(c.V1);
                        c.A1 = 0x80040000u;
                        c.A1 = mem.ReadU32(c.A1 - 0x3794u);
                        c.V0 = c.V0 | 0x1u;
                        mem.WriteU8(c.V1, (byte)c.V0);
                        c.RA = 0x801B3484u;
                        Dispatcher.Call(c, m, c.A1);
                        c.V0 = mem.ReadU16(c.S0 + 44u);
                        c.V0 = c.V0 + 0x1u;
                        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    }
                    else
                    {
                        c.T0 = 0u;
                    }
                }
            }
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Runs one update of an entity whose low four bits at +48 select a table entry and a child
        /// type. Step 0 sets the entity up, step 1 moves it and tests the result, and other steps
        /// do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityFallingRock2(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // Uses a 72-byte frame: S0–S2 and RA are saved at +56..+68, and +16 onward is a result
            // block filled by the call below.
            c.SP = c.SP - 72u;
            mem.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 68u, c.RA);
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 60u, c.S1);
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V1 = mem.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u)
            {
                // S2 = (+48) & 0xF; a value of 0x23 gives 3.
                c.S2 = c.V0 & 0xFu;
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0xA34u;
                c.RA = 0x801B34F8u;
                RNO3_InitializeEntity(c, m);
                // Step 0 initializes from 0x80180A34, stores S2 + 0x1F at +86, sets +36 to 0x9F
                // and sets bit 0x4 of the byte at +25. The step is not advanced here.
                c.V0 = c.S2 + 0x1Fu;
                mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S0 + 25u);
                c.V1 = 0x9Fu;
                mem.WriteU16(c.S0 + 36u, (ushort)c.V1);
                c.V0 = c.V0 | 0x4u;
                mem.WriteU8(c.S0 + 25u, (byte)c.V0);
            }
            else
            {
                c.S2 = c.V0 & 0xFu;
                c.V0 = 0x1u;
                if (c.V1 == c.V0)
                {
                    c.RA = 0x801B3520u;
                    func_801B767C(c, m);
                    c.A2 = c.SP + 16u;
                    c.A3 = (uint)(short)mem.ReadU16(c.S0 + 6u);
                    c.V0 = mem.ReadU32(c.S0 + 12u);
                    c.V1 = mem.ReadU16(c.S0 + 30u);
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
                    // Adds 0x4000 to the signed word at +12 and subtracts 0x20 from the halfword
                    // at +30 on every step-1 call.
                    c.V0 = c.V0 + 0x4000u;
                    c.V1 = c.V1 - 0x20u;
                    mem.WriteU32(c.S0 + 12u, c.V0);
                    // Picks the halfword at 0x801810B0 + S2*2 and adds it to the signed +6 value,
                    // giving A1; A0 is the signed +2 value.
                    c.V0 = c.S2 << 1;
                    mem.WriteU16(c.S0 + 30u, (ushort)c.V1);
                    c.At = 0x80180000u;
                    c.At = c.At + c.V0;
                    c.A1 = mem.ReadU16(c.At + 0x10B0u);
                    c.V0 = 0x80040000u;
                    // Calls through the pointer at 0x8003C7BC with A2 pointing at the stack block
                    // at SP+16 and A3 = 0; the block is read back afterwards.
                    c.V0 = mem.ReadU32(c.V0 - 0x3844u);
                    c.A1 = c.A3 + c.A1;
                    c.A3 = 0u;
                    c.RA = 0x801B3568u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 16u);
                    // Nothing further happens unless bit 0 of the first result word is set.
                    c.V0 = c.V0 & 0x1u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 0x40000u;
                    }
                    else
                    {
                        c.V0 = 0x40000u;
                        c.V1 = mem.ReadU32(c.S0 + 12u);
                        // Signed test: the branch below is taken only when +12 exceeds 0x40000.
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            c.A0 = 0x80080000u;
                            c.A0 = c.A0 - 0x27A8u;
                            c.A1 = c.A0 + 0x1780u;
                            c.RA = 0x801B35A0u;
                            // Spawns one child from the same slot range as func_801B2FA0. The
                            // child's +48 is 0x13 when S2 is 0 and 0x11 otherwise.
                            RNO3_AllocEntity(c, m);
                            c.S1 = c.V0;
                            if (c.S1 == 0u)
                            {
                                c.A0 = 0x2u;
                            }
                            else
                            {
                                c.A0 = 0x2u;
                                c.A1 = c.S0;
                                c.A2 = c.S1;
                                c.RA = 0x801B35B8u;
                                Dispatcher.Call(c, m, 0x801B659Cu);
                                c.V0 = 0x11u;
                                if (c.S2 != 0u)
                                {
                                    mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
                                }
                                else
                                {
                                    mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
                                    c.V0 = 0x13u;
                                    mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
                                }
                            }
                            c.A0 = c.S0;
                            c.RA = 0x801B35D4u;
                            // Calls 0x801B72C8 with this entity, whether or not a child was
                            // allocated.
                            Dispatcher.Call(c, m, 0x801B72C8u);
                        }
                        else
                        {
                            // Otherwise +12 is negated, +6 gets the halfword 24 bytes into the
                            // result block added to it, and +12 is reduced by a quarter.
                            c.V0 = mem.ReadU32(c.S0 + 12u);
                            c.V1 = mem.ReadU16(c.SP + 40u);
                            c.A0 = 0u - c.V0;
                            c.V0 = mem.ReadU16(c.S0 + 6u);
                            c.A1 = c.A0;
                            mem.WriteU32(c.S0 + 12u, c.A0);
                            c.V0 = c.V0 + c.V1;
                            if ((int)c.A0 >= 0)
                            {
                                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                            }
                            else
                            {
                                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                                // Adds 3 before the arithmetic shift when negative, so the
                                // division by 4 rounds toward zero. For +12 = 0x30000: -0x30000 -
                                // (-0xC000) = -0x24000, which keeps three quarters of the reversed
                                // value.
                                c.A1 = c.A0 + 0x3u;
                            }
                            c.V0 = (uint)((int)c.A1 >> 2);
                            c.V0 = c.A0 - c.V0;
                            mem.WriteU32(c.S0 + 12u, c.V0);
                        }
                    }
                }
            }
            // Restores S0–S2 and RA and releases the 72-byte frame.
            c.RA = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;
        }
    }
}
