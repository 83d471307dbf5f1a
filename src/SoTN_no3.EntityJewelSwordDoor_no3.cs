/*
 * Runs the per-frame state machines of a door entity and two falling-rock entities. Each routine
 * takes the entity's base address in A0 and keeps it in a saved register. It reads its state
 * halfword at offset 44, and uses the low four bits of the halfword at offset 48 as a variant
 * index. The routines work on emulated registers in CpuContext and on PSMemory, and they save and
 * restore their callee-saved registers on an emulated stack frame. Calls go either to sibling
 * methods or through Dispatcher.Call, using addresses read from fixed memory locations.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Numerics;
using System.Runtime.CompilerServices;
namespace Recompiled
{
    public static partial class SoTN_no3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityJewelSwordDoor_no3(CpuContext c, IMemory m)
        {
            // The cast assumes every IMemory handed to these routines is a PSMemory; any other
            // implementation throws InvalidCastException here.
            var bm = (PSMemory)m;
            // Reserves a 24-byte frame and saves S0 and RA in it, because S0 is replaced by the
            // entity pointer and RA is overwritten before each call below.
            c.SP = c.SP - 24u;
            bm.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            bm.WriteU32(c.SP + 20u, c.RA);
            c.V1 = bm.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            bool advance = false;
            // State 1 waits until both bits selected by mask 12 are set in the byte at the fixed
            // address. Then it plays sound 1604 and advances to state 2. With only one of the two
            // bits set, the state stays at 1.
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                c.V0 = 2147745792u;
                c.V0 = bm.ReadU8(c.V0 - 16865u);
                c.V1 = 12u;
                c.V0 = c.V0 & 12u;
                if (c.V0 == c.V1)
                {
                    c.A0 = 1604u;
                    c.RA = 2149297280u;
                    PlaySfxPositional_no3(c, m);
                    advance = true;
                }
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    // State 0 initializes the entity from the table at the given address. It
                    // writes state 2 directly only when the byte at the fixed address is nonzero.
                    // When that byte is zero, offset 44 is not written in this call and advance
                    // stays false.
                    if (c.V1 == 0u)
                    {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 2780u;
                        c.RA = 2149297220u;
                        InitializeEntity_no3(c, m);
                        c.V0 = 2147745792u;
                        c.V0 = bm.ReadU8(c.V0 - 16858u);
                        if (c.V0 == 0u)
                        {
                            c.V0 = 2u;
                        }
                        else
                        {
                            c.V0 = 2u;
                            bm.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        }
                    }
                }
                else
                {
                    // State 2 copies two tables of 15 halfwords each into two buffers. Each
                    // buffer's base is a pointer read from a fixed address, and it is re-read on
                    // every element. After the copy the state advances to 3. States 3 and above
                    // match no branch and leave the entity unchanged.
                    c.V0 = 2u;
                    c.T0 = 0u;
                    if (c.V1 == c.V0)
                    {
                        // The source pointer A3 walks the 15 halfwords contiguously: it steps 2
                        // bytes inside the inner loop and 2 more after each row's fifth element.
                        c.A3 = 2149056512u;
                        c.A3 = c.A3 + 4834u;
                        c.A2 = c.T0 + 1056u;
                        while (true)
                        {
                            // Each loop iteration polls interrupts so that pending interrupts can
                            // be serviced during the copy.
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.A1 = 0u;
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                // The destination halfword index is 1056 plus the row, plus 48 per
                                // column, and it is doubled to get a byte offset. For example, row
                                // 0 column 0 gives 2112, column 1 gives 2208, and row 1 column 0
                                // gives 2114.
                                c.V0 = c.A2 << 1;
                                c.A2 = c.A2 + 48u;
                                c.A1 = c.A1 + 1u;
                                c.V1 = 2147942400u;
                                c.V1 = bm.ReadU32(c.V1 + 12420u);
                                c.A0 = bm.ReadU16(c.A3);
                                c.V0 = c.V0 + c.V1;
                                bm.WriteU16(c.V0, (ushort)c.A0);
                                c.V0 = ((int)c.A1 < 5) ? 1u : 0u;
                                if (c.V0 == 0u) break;
                                c.A3 = c.A3 + 2u;
                            }
                            c.A3 = c.A3 + 2u;
                            c.T0 = c.T0 + 1u;
                            c.V0 = ((int)c.T0 < 3) ? 1u : 0u;
                            if (c.V0 == 0u) break;
                            c.A2 = c.T0 + 1056u;
                        }
                        // The second pass repeats the same 3-by-5 layout. It uses a source table
                        // 60 bytes further on, past the 15 halfwords of the first table, and a
                        // different destination pointer.
                        c.A2 = c.T0 + 1056u;
                        c.A3 = 2149056512u;
                        c.A3 = c.A3 + 4894u;
                        c.T0 = 0u;
                        c.A2 = c.T0 + 1056u;
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.A1 = 0u;
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V0 = c.A2 << 1;
                                c.A2 = c.A2 + 48u;
                                c.A1 = c.A1 + 1u;
                                c.V1 = 2147942400u;
                                c.V1 = bm.ReadU32(c.V1 + 12504u);
                                c.A0 = bm.ReadU16(c.A3);
                                c.V0 = c.V0 + c.V1;
                                bm.WriteU16(c.V0, (ushort)c.A0);
                                c.V0 = ((int)c.A1 < 5) ? 1u : 0u;
                                if (c.V0 == 0u) break;
                                c.A3 = c.A3 + 2u;
                            }
                            c.A3 = c.A3 + 2u;
                            c.T0 = c.T0 + 1u;
                            c.V0 = ((int)c.T0 < 3) ? 1u : 0u;
                            if (c.V0 == 0u) break;
                            c.A2 = c.T0 + 1056u;
                        }
                        c.A2 = c.T0 + 1056u;
                        c.A0 = 58u;
                        c.V1 = 2147745792u;
                        c.V1 = c.V1 - 16858u;
                        c.V0 = bm.ReadU8(c.V1);
                        c.A1 = 2147745792u;
                        c.A1 = bm.ReadU32(c.A1 - 14228u);
                        // Bit 0 is set in the same flag byte whose nonzero value makes state 0
                        // jump straight to state 2. The routine at the loaded address is then
                        // called with A0 set to 58.
                        c.V0 = c.V0 | 1u;
                        bm.WriteU8(c.V1, (byte)c.V0);
                        c.RA = 2149297480u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.A1);
                        advance = true;
                    }
                }
            }
            // Both state 1 and state 2 end by incrementing the halfword state at offset 44 here,
            // rather than writing a fixed value.
            if (advance)
            {
                c.V0 = bm.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                bm.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
            // Restores the caller's RA and S0 and frees the frame; this must mirror the prologue
            // offsets exactly.
            c.RA = bm.ReadU32(c.SP + 20u);
            c.S0 = bm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityFallingRock2_no3(CpuContext c, IMemory m)
        {
            var bm = (PSMemory)m;
            // Uses a 72-byte frame: S0 to S2 and RA at offsets 56 to 68, and the bytes at SP+16
            // onward as an output buffer for the collision call.
            c.SP = c.SP - 72u;
            bm.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            bm.WriteU32(c.SP + 68u, c.RA);
            bm.WriteU32(c.SP + 64u, c.S2);
            bm.WriteU32(c.SP + 60u, c.S1);
            c.V0 = bm.ReadU16(c.S0 + 48u);
            c.V1 = bm.ReadU16(c.S0 + 44u);
            // State 0 initializes from a table and sets offset 86 to the variant plus 31, so
            // variant 3 gives 34. It also stores 159 at offset 36 and sets bit 2 of the flag byte
            // at offset 25. State 0 does not advance the state itself.
            if (c.V1 == 0u)
            {
                c.S2 = c.V0 & 15u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2840u;
                c.RA = 2149297596u;
                InitializeEntity_no3(c, m);
                c.V0 = c.S2 + 31u;
                bm.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = bm.ReadU8(c.S0 + 25u);
                c.V1 = 159u;
                bm.WriteU16(c.S0 + 36u, (ushort)c.V1);
                c.V0 = c.V0 | 4u;
                bm.WriteU8(c.S0 + 25u, (byte)c.V0);
            }
            else
            {
                c.S2 = c.V0 & 15u;
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.RA = 2149297636u;
                    // State 1 moves the entity, then adds 16384 to the 32-bit value at offset 12
                    // and subtracts 32 from the halfword at offset 30 on each frame.
                    MoveEntity_no3(c, m);
                    c.A2 = c.SP + 16u;
                    c.A3 = (uint)(short)bm.ReadU16(c.S0 + 6u);
                    c.V0 = bm.ReadU32(c.S0 + 12u);
                    c.V1 = bm.ReadU16(c.S0 + 30u);
                    c.A0 = (uint)(short)bm.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 + 16384u;
                    c.V1 = c.V1 - 32u;
                    bm.WriteU32(c.S0 + 12u, c.V0);
                    // The variant indexes a halfword table, scaled by 2. The entry is added to the
                    // sign-extended halfword at offset 6 to form A1 for the probe routine.
                    c.V0 = c.S2 << 1;
                    bm.WriteU16(c.S0 + 30u, (ushort)c.V1);
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.A1 = bm.ReadU16(c.At + 4924u);
                    c.V0 = 2147745792u;
                    c.V0 = bm.ReadU32(c.V0 - 14404u);
                    c.A1 = c.A3 + c.A1;
                    c.A3 = 0u;
                    c.RA = 2149297708u;
                    // The routine at the loaded address receives A0 and A1 from offsets 2 and 6, a
                    // buffer at SP+16, and A3 set to 0. Bit 0 of the word it leaves in that buffer
                    // decides whether anything below happens.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = bm.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 1u;
                    c.V0 = 262144u;
                    if ((bm.ReadU32(c.SP + 16u) & 1u) != 0u)
                    {
                        c.V1 = bm.ReadU32(c.S0 + 12u);
                        // Signed compare: only when offset 12 exceeds 262144 does the rock break.
                        // Smaller values take the rebound branch instead.
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            c.A0 = 2148007936u;
                            c.A0 = c.A0 - 10152u;
                            c.A1 = c.A0 + 6016u;
                            c.RA = 2149297764u;
                            // A nonzero return is used as the address of a new entity. When the
                            // return is zero, the spawn is skipped but the rock is still
                            // destroyed.
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149340372u);
                            c.S1 = c.V0;
                            c.A0 = 2u;
                            if (c.S1 != 0u)
                            {
                                c.A1 = c.S0;
                                c.A2 = c.S1;
                                c.RA = 2149297788u;
                                // The new entity is created from this one with A0 set to 2. Its
                                // offset 48 is set to 17, or to 19 for variant 0.
                                CreateEntityFromEntity_no3(c, m);
                                c.V0 = 17u;
                                bm.WriteU16(c.S1 + 48u, (ushort)c.V0);
                                if (c.S2 == 0u)
                                {
                                    c.V0 = 19u;
                                    bm.WriteU16(c.S1 + 48u, (ushort)c.V0);
                                }
                            }
                            c.A0 = c.S0;
                            c.RA = 2149297816u;
                            DestroyEntity_no3(c, m);
                        }
                        else
                        {
                            c.V0 = bm.ReadU32(c.S0 + 12u);
                            c.V1 = bm.ReadU16(c.SP + 40u);
                            // The value at offset 12 is negated, and the halfword read from SP+40
                            // in the buffer is added to offset 6.
                            c.A0 = 0u - c.V0;
                            c.V0 = bm.ReadU16(c.S0 + 6u);
                            c.A1 = c.A0;
                            bm.WriteU32(c.S0 + 12u, c.A0);
                            c.V0 = c.V0 + c.V1;
                            bm.WriteU16(c.S0 + 6u, (ushort)c.V0);
                            // This is signed division by 8 rounding toward zero: 7 is added to
                            // negative values before the arithmetic shift. For example, -100
                            // becomes -93, which gives -12, and -100 minus -12 stores -88. So each
                            // rebound keeps seven eighths of the value, rounded so its magnitude
                            // is not reduced too far.
                            if ((int)c.A0 < 0)
                            {
                                c.A1 = c.A0 + 7u;
                            }
                            c.V0 = (uint)((int)c.A1 >> 3);
                            c.V0 = c.A0 - c.V0;
                            bm.WriteU32(c.S0 + 12u, c.V0);
                        }
                    }
                }
            }
            // Restores RA and S2 to S0 and releases the 72-byte frame.
            c.RA = bm.ReadU32(c.SP + 68u);
            c.S2 = bm.ReadU32(c.SP + 64u);
            c.S1 = bm.ReadU32(c.SP + 60u);
            c.S0 = bm.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityStairwayPiece_no3(CpuContext c, IMemory m)
        {
            // Forwards the same context and memory to RandoPatch's version of this routine and
            // does nothing else.
            RandoPatch.EntityStairwayPiece_no3(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityFallingRock_no3(CpuContext c, IMemory m)
        {
            var bm = (PSMemory)m;
            c.SP = c.SP - 72u;
            bm.WriteU32(c.SP + 64u, c.S2);
            c.S2 = c.A0;
            bm.WriteU32(c.SP + 68u, c.RA);
            bm.WriteU32(c.SP + 60u, c.S1);
            bm.WriteU32(c.SP + 56u, c.S0);
            // Here S2 holds the entity pointer and S1 the variant, the reverse of
            // EntityFallingRock2, so the saved-register order differs.
            c.V0 = bm.ReadU16(c.S2 + 48u);
            c.V1 = bm.ReadU16(c.S2 + 44u);
            if (c.V1 == 0u)
            {
                c.S1 = c.V0 & 15u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2840u;
                c.RA = 2149299212u;
                InitializeEntity_no3(c, m);
                c.V0 = c.S1 + 31u;
                // Initialization sets offset 86 to the variant plus 31, and both halfwords at 26
                // and 28 to 96. It sets the low three bits of the flag byte at offset 25.
                bm.WriteU16(c.S2 + 86u, (ushort)c.V0);
                c.V0 = bm.ReadU8(c.S2 + 25u);
                c.V1 = 96u;
                bm.WriteU16(c.S2 + 28u, (ushort)c.V1);
                bm.WriteU16(c.S2 + 26u, (ushort)c.V1);
                c.V0 = c.V0 | 7u;
                bm.WriteU8(c.S2 + 25u, (byte)c.V0);
                c.RA = 2149299248u;
                Random_no3(c, m);
                // The first random value gives a magnitude from 16 to 47 using its low five bits.
                // For example, a value of 37 gives 5 plus 16, which is 21.
                c.S1 = c.V0 & 31u;
                c.S1 = c.S1 + 16u;
                c.RA = 2149299260u;
                Random_no3(c, m);
                // The second random value r becomes 6r plus 2304, computed as ((r*2+r)*2). It is
                // truncated to 16 bits and sign-extended before being passed to rcos and rsin. For
                // example, r equal to 10 gives 2364.
                c.S0 = c.V0 << 1;
                c.S0 = c.S0 + c.V0;
                c.S0 = c.S0 << 1;
                c.S0 = c.S0 + 2304u;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149299292u;
                SoTN_main.rcos(c, m);
                // Only the low 32 bits of the signed 64-bit product are stored. The cosine product
                // goes to offset 8, and the sine product to offset 12.
                long b = (long)(int)c.S1 * (long)(int)c.V0;
                c.LO = (uint)b;
                c.HI = (uint)(b >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                bm.WriteU32(c.S2 + 8u, c.V0);
                c.RA = 2149299312u;
                SoTN_main.rsin(c, m);
                long e = (long)(int)c.S1 * (long)(int)c.V0;
                c.LO = (uint)e;
                c.HI = (uint)(e >> 32);
                c.V1 = bm.ReadU32(c.S2 + 8u);
                c.V0 = c.LO;
                bm.WriteU32(c.S2 + 12u, c.V0);
                // Writes 1 at offset 20 only when the stored offset-8 product is positive; zero or
                // negative leaves offset 20 as it was.
                if ((int)c.V1 > 0)
                {
                    c.V0 = 1u;
                    bm.WriteU16(c.S2 + 20u, (ushort)c.V0);
                }
            }
            else
            {
                c.S1 = c.V0 & 15u;
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    // State 1 moves the entity, adds 8192 to offset 12 and subtracts 32 from
                    // offset 30. It then probes with A1 set to offset 6 plus 8, without the
                    // variant table used by EntityFallingRock2.
                    c.RA = 2149299352u;
                    MoveEntity_no3(c, m);
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.A1 = (uint)(short)bm.ReadU16(c.S2 + 6u);
                    c.A0 = (uint)(short)bm.ReadU16(c.S2 + 2u);
                    c.V0 = bm.ReadU32(c.S2 + 12u);
                    c.V1 = bm.ReadU16(c.S2 + 30u);
                    c.V0 = c.V0 + 8192u;
                    c.V1 = c.V1 - 32u;
                    bm.WriteU32(c.S2 + 12u, c.V0);
                    bm.WriteU16(c.S2 + 30u, (ushort)c.V1);
                    c.V0 = 2147745792u;
                    c.V0 = bm.ReadU32(c.V0 - 14404u);
                    c.A1 = c.A1 + 8u;
                    c.RA = 2149299412u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = bm.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 1u;
                    // On a hit this rock always breaks, with no rebound branch. It spawns with A0
                    // set to 6 and sets the new entity's offset 48 to 16, or to 19 for variant 0.
                    // The rock destroys itself whether or not the spawn succeeded.
                    if (c.V0 != 0u)
                    {
                        c.A0 = 2148007936u;
                        c.A0 = c.A0 - 10152u;
                        c.A1 = c.A0 + 6016u;
                        c.RA = 2149299448u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149340372u);
                        c.S0 = c.V0;
                        c.A0 = 6u;
                        if (c.S0 != 0u)
                        {
                            c.A1 = c.S2;
                            c.A2 = c.S0;
                            c.RA = 2149299472u;
                            CreateEntityFromEntity_no3(c, m);
                            c.V0 = 16u;
                            bm.WriteU16(c.S0 + 48u, (ushort)c.V0);
                            if (c.S1 == 0u)
                            {
                                c.V0 = 19u;
                                bm.WriteU16(c.S0 + 48u, (ushort)c.V0);
                            }
                        }
                        c.A0 = c.S2;
                        c.RA = 2149299500u;
                        DestroyEntity_no3(c, m);
                    }
                }
            }
            // Restores the caller's registers in the reverse of the prologue and releases the
            // frame.
            c.RA = bm.ReadU32(c.SP + 68u);
            c.S2 = bm.ReadU32(c.SP + 64u);
            c.S1 = bm.ReadU32(c.SP + 60u);
            c.S0 = bm.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;
        }
    }
}
