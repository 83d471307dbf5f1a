/*
 * Three per-frame update routines, each for an entity whose pointer arrives in A0, and each
 * driving a chain of 52-byte records linked through their first word. When the halfword at
 * entity+44 is zero, a routine first does one-time setup. It runs BO3_InitializeEntity with a
 * descriptor address and calls a function pointer read from a fixed word to get an index. On -1 it
 * destroys the entity and returns; otherwise it stores the index at +100 and the chain head at
 * +124, sets bit 23 of the word at +52 and fills every record with defaults. Every call then
 * places records using frame counters kept in the entity and halfwords read from fixed addresses,
 * and marks records as inactive by writing 8 to their +50 halfword. Each routine saves its
 * callee-saved registers and RA on the emulated stack and restores them at its final label.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo3
    {
        /// <summary>
        /// Spawns at most one new record per call, into the first record whose +50 halfword is 8,
        /// then ages every active record. Each aging step lowers the +10/+22 halfword by 1 or 2,
        /// counts up byte +19 and fades two groups of bytes, by 16 and by 8. Once the first byte
        /// drops below 17 the record returns to state 8. S0 walks the chain, S1 holds the entity
        /// and S2 a signed halfword from entity+2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_8019FAD8(CpuContext c, IMemory m)
        {
            // The cast gives typed reads and writes; an IMemory that is not a PSMemory throws
            // InvalidCastException here.
            PSMemory ps = (PSMemory)m;
            
            // Reserves 32 bytes of emulated stack for S0, S1, S2 and RA; every exit path,
            // including the destroy path, ends at L4, where they are restored.
            c.SP = c.SP - 32;
            ps.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 28, c.RA);
            ps.WriteU32(c.SP + 24, c.S2);
            ps.WriteU32(c.SP + 16, c.S0);
            c.V0 = ps.ReadU16(c.S1 + 44);
            if (c.V0 != 0)
            {
                goto L2;
            }
            // The descriptor address is built as a base plus 1356; the other two routines pass the
            // same base plus 1380.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1356;
            // RA is loaded with the guest return address before each call, as the guest call
            // sequence would leave it.
            c.RA = 2149186320;
            BO3_InitializeEntity(c, m);
            c.A0 = 4;
            // Clears the halfword at +84 before the dispatched call, which receives A0 = 4 and A1
            // = 32.
            ps.WriteU16(c.S1 + 84, (ushort)(0x0000));
            c.V0 = 2147745792;
            c.V0 = ps.ReadU32(c.V0 - 14408);
            c.A1 = 32;
            c.RA = 2149186348;
            // Dispatcher.Call jumps to the guest address just read into V0, and the result comes
            // back in V0.
            Dispatcher.Call(c, m, c.V0);
            // Only the low 16 bits of the result count: shifting left 16 and then arithmetically
            // right 16 sign-extends them, so 0xFFFF compares equal to uint.MaxValue, that is -1.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L1;
            }
            // On -1 the entity is destroyed and all frame work is skipped.
            c.V0 = c.A0 << 1;
            c.A0 = c.S1;
            c.RA = 2149186376;
            DestroyEntity_bo3(c, m);
            goto L4;
        // Spawns into the record in S0, first writing V1 (288 minus the fixed halfword) to all
        // four halfwords +10, +22, +34 and +46.
        L0:
            Interrupts.Poll(c, m);
            c.V0 = c.V1;
            ps.WriteU16(c.S0 + 46, (ushort)c.V0);
            ps.WriteU16(c.S0 + 34, (ushort)c.V0);
            ps.WriteU16(c.S0 + 22, (ushort)c.V0);
            ps.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.RA = 2149186408;
            // rand returns in V0; only its low two bits, 0 to 3, are used as jitter.
            SoTN_main.rand(c, m);
            // The wrapped counter at +128, doubled, indexes the halfword table at base + 3120.
            c.V1 = (uint)(short)ps.ReadU16(c.S1 + 128);
            c.V0 = c.V0 & 3;
            c.V1 = c.V1 << 1;
            c.At = 2149056512;
            c.At = c.At + c.V1;
            c.A0 = ps.ReadU16(c.At + 3120);
            // The bytes at +4..+6 and +16..+18 start at 255, and those at +28..+30 and +40..+42
            // start at 128; L3 fades them from these values.
            c.V1 = 255;
            ps.WriteU8(c.S0 + 18, (byte)c.V1);
            ps.WriteU8(c.S0 + 17, (byte)c.V1);
            ps.WriteU8(c.S0 + 16, (byte)c.V1);
            ps.WriteU8(c.S0 + 6, (byte)c.V1);
            ps.WriteU8(c.S0 + 5, (byte)c.V1);
            ps.WriteU8(c.S0 + 4, (byte)c.V1);
            c.V1 = 128;
            ps.WriteU8(c.S0 + 42, (byte)c.V1);
            ps.WriteU8(c.S0 + 41, (byte)c.V1);
            ps.WriteU8(c.S0 + 40, (byte)c.V1);
            ps.WriteU8(c.S0 + 30, (byte)c.V1);
            ps.WriteU8(c.S0 + 29, (byte)c.V1);
            ps.WriteU8(c.S0 + 28, (byte)c.V1);
            // Byte +19 starts at 0, and L3 adds 1 to it on each aging step.
            ps.WriteU8(c.S0 + 19, (byte)(0x00));
            // Spawn position = table value * 4 + (rand & 3) + S2 - 25. For example, a table value
            // of 10, rand bits of 2 and S2 = 100 give 40 + 2 + 75 = 117, which is stored at +8 and
            // +32.
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.V0 = c.S2 - 25;
            c.A0 = c.A0 + c.V0;
            ps.WriteU16(c.S0 + 8, (ushort)c.A0);
            // Reading +8 back zero-extends the stored halfword, and adding 18 gives the value for
            // +20 and +44 (135 in the example).
            c.V1 = ps.ReadU16(c.S0 + 8);
            c.V0 = 119;
            // Setting +50 to 119 takes the record out of state 8, so later searches pass over it.
            ps.WriteU16(c.S0 + 50, (ushort)c.V0);
            ps.WriteU16(c.S0 + 32, (ushort)c.A0);
            c.V1 = c.V1 + 18;
            ps.WriteU16(c.S0 + 20, (ushort)c.V1);
            ps.WriteU16(c.S0 + 44, (ushort)c.V1);
            // Jumps to L3 without finishing the search, which is why a call spawns at most one
            // record.
            goto L3;
        L1:
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = ps.ReadU32(c.S1 + 52);
            c.V1 = 8388608;
            // The chain head stored at +124 is reread at L2 and L3 on every call.
            ps.WriteU32(c.S1 + 100, c.A0);
            ps.WriteU32(c.S1 + 124, c.S0);
            // 8388608 is 1 << 23; the OR leaves every other bit of the word at +52 as it was.
            c.V0 = c.V0 | c.V1;
            // The zero test guards only the default fill; the flag word is written on both
            // branches.
            if (c.S0 == 0)
            {
                ps.WriteU32(c.S1 + 52, c.V0);
            }
            else
            {
                ps.WriteU32(c.S1 + 52, c.V0);
                c.T0 = 353;
                c.A3 = 26;
                c.A0 = 30;
                c.V1 = 96;
                c.V0 = 124;
                c.A2 = 157;
                c.A1 = 8;
                // Gives each record the same defaults and sets +50 to 8, the inactive value that
                // the search at L2 looks for; a zero next pointer in the record's first word ends
                // the walk.
                do
                {
                    Interrupts.Poll(c, m);
                    ps.WriteU16(c.S0 + 14, (ushort)c.T0);
                    ps.WriteU16(c.S0 + 26, (ushort)c.A3);
                    ps.WriteU8(c.S0 + 36, (byte)(0x00));
                    ps.WriteU8(c.S0 + 12, (byte)(0x00));
                    ps.WriteU8(c.S0 + 48, (byte)c.A0);
                    ps.WriteU8(c.S0 + 24, (byte)c.A0);
                    ps.WriteU8(c.S0 + 25, (byte)c.V1);
                    ps.WriteU8(c.S0 + 13, (byte)c.V1);
                    ps.WriteU8(c.S0 + 49, (byte)c.V0);
                    ps.WriteU8(c.S0 + 37, (byte)c.V0);
                    ps.WriteU16(c.S0 + 38, (ushort)c.A2);
                    ps.WriteU16(c.S0 + 50, (ushort)c.A1);
                    c.S0 = ps.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
        // Reached on every call, including the setup call. The counter at +128 is bumped and reset
        // to 0 once it reaches 9, so from an in-range start it cycles 0 through 8 and indexes a
        // 9-entry halfword table at L0.
        L2:
            c.S0 = ps.ReadU32(c.S1 + 124);
            c.V0 = ps.ReadU16(c.S1 + 128);
            c.A0 = 2147942400;
            // V1 becomes 288 minus this signed halfword; a spawned record stores that value at
            // +10, +22, +34 and +46.
            c.A0 = (uint)(short)ps.ReadU16(c.A0 + 12434);
            // S2 is loaded here but read only at L0, where S2 - 25 offsets the spawn position.
            c.S2 = (uint)(short)ps.ReadU16(c.S1 + 2);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V1 = 288;
            }
            else
            {
                c.V1 = 288;
                ps.WriteU16(c.S1 + 128, (ushort)(0));
            }
            // Looks for the first record whose +50 is 8 and jumps to L0 to spawn into it. If no
            // record has that value, only the aging at L3 runs.
            if (c.S0 == 0)
            {
                c.V1 = c.V1 - c.A0;
            }
            else
            {
                c.V1 = c.V1 - c.A0;
                c.A0 = 8;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU16(c.S0 + 50);
                    if (c.V0 == c.A0)
                    {
                        goto L0;
                    }
                    c.S0 = ps.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
        // Ages each record whose +50 is not 8. S1 is reused as the constant 8 because the entity
        // pointer is no longer needed and is restored at L4.
        L3:
            c.S0 = ps.ReadU32(c.S1 + 124);
            if (c.S0 == 0)
            {
                c.S1 = 8;
            }
            else
            {
                c.S1 = 8;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU16(c.S0 + 50);
                    if (c.V0 != c.S1)
                    {
                        // The halfword at +10 drops by 1, and by 1 more when rand & 3 is nonzero
                        // (three of the four outcomes), so it falls by 1 or 2 per call; +22 is
                        // then set to the result.
                        c.V0 = ps.ReadU16(c.S0 + 10);
                        c.V0 = c.V0 - 1;
                        ps.WriteU16(c.S0 + 10, (ushort)c.V0);
                        c.RA = 2149186840;
                        SoTN_main.rand(c, m);
                        c.V0 = c.V0 & 3;
                        if (c.V0 != 0)
                        {
                            c.V0 = ps.ReadU16(c.S0 + 10);
                            c.V0 = c.V0 - 1;
                            ps.WriteU16(c.S0 + 10, (ushort)c.V0);
                        }
                        c.A0 = ps.ReadU16(c.S0 + 10);
                        c.V1 = ps.ReadU8(c.S0 + 19);
                        c.V0 = ps.ReadU8(c.S0 + 18);
                        // Byte +19 counts the aging steps.
                        c.V1 = c.V1 + 1;
                        ps.WriteU8(c.S0 + 19, (byte)c.V1);
                        c.V1 = ps.ReadU8(c.S0 + 42);
                        // Adding 240 to a byte subtracts 16 mod 256, and the result goes to all
                        // six bytes at +4..+6 and +16..+18.
                        c.V0 = c.V0 + 240;
                        ps.WriteU8(c.S0 + 18, (byte)c.V0);
                        ps.WriteU8(c.S0 + 17, (byte)c.V0);
                        ps.WriteU8(c.S0 + 16, (byte)c.V0);
                        ps.WriteU8(c.S0 + 6, (byte)c.V0);
                        ps.WriteU8(c.S0 + 5, (byte)c.V0);
                        ps.WriteU8(c.S0 + 4, (byte)c.V0);
                        c.V0 = ps.ReadU8(c.S0 + 4);
                        ps.WriteU16(c.S0 + 22, (ushort)c.A0);
                        // Adding 248 subtracts 8 from the +42 byte, and that value goes to
                        // +28..+30 and +40..+42.
                        c.V1 = c.V1 + 248;
                        ps.WriteU8(c.S0 + 42, (byte)c.V1);
                        // Retires the record by setting +50 to 8 once the freshly faded byte is
                        // below 17. From 255 it reads 239, 223 and so on, reaching 15 after 15
                        // steps; by then the bytes that started at 128 have reached 8 without
                        // wrapping.
                        c.V0 = (uint)(c.V0 < 17 ? 1 : 0);
                        ps.WriteU8(c.S0 + 41, (byte)c.V1);
                        ps.WriteU8(c.S0 + 40, (byte)c.V1);
                        ps.WriteU8(c.S0 + 30, (byte)c.V1);
                        ps.WriteU8(c.S0 + 29, (byte)c.V1);
                        if (c.V0 == 0)
                        {
                            ps.WriteU8(c.S0 + 28, (byte)c.V1);
                        }
                        else
                        {
                            ps.WriteU8(c.S0 + 28, (byte)c.V1);
                            ps.WriteU16(c.S0 + 50, (ushort)(c.S1));
                        }
                    }
                    // Follows the next pointer; a zero word ends the walk.
                    c.S0 = ps.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
        // Restores RA, S2, S1 and S0 and releases the 32-byte frame.
        L4:
            c.RA = ps.ReadU32(c.SP + 28);
            c.S2 = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Lays out the record chain as runs driven by a table of signed halfwords at base + 3140.
        /// Each accepted entry, offset by a scaled fixed value, gives a 27-wide span at +8/+32 to
        /// +20/+44. The records of one run tile the +10/+22 to +34/+46 range from 0 to 232, in
        /// pieces of at most 96. The counter at +132 cycles 0 through 13 and sets +14 to 144 plus
        /// the counter; records left over get 8 at +50.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_8019FDC4_bo3(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            
            // The 24-byte frame saves S0 and RA. S0 holds the entity until the layout loop reuses
            // it as the constant 96.
            c.SP = c.SP - 24;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20, c.RA);
            c.V0 = ps.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 1380;
                c.RA = 2149187060;
                BO3_InitializeEntity(c, m);
                // The dispatched call receives A0 = 4 and A1 = 16, and A0 is then replaced by the
                // sign-extended result.
                c.A0 = 4;
                ps.WriteU16(c.S0 + 84, (ushort)(0x0000));
                c.V0 = 2147745792;
                c.V0 = ps.ReadU32(c.V0 - 14408);
                c.A1 = 16;
                c.RA = 2149187088;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S0;
                    c.RA = 2149187116;
                    DestroyEntity_bo3(c, m);
                    goto L1;
                }
                // The same index * 52 arithmetic as in the other routines; A1 becomes the first
                // record's address.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.A1 = c.V0 + c.V1;
                c.V0 = ps.ReadU32(c.S0 + 52);
                c.V1 = 8388608;
                // Zeroes the counter at +132 that the frame code steps through 0 to 13.
                ps.WriteU32(c.S0 + 132, (0));
                ps.WriteU32(c.S0 + 100, c.A0);
                ps.WriteU32(c.S0 + 124, c.A1);
                c.V0 = c.V0 | c.V1;
                if (c.A1 == 0)
                {
                    ps.WriteU32(c.S0 + 52, c.V0);
                }
                else
                {
                    ps.WriteU32(c.S0 + 52, c.V0);
                    c.A3 = 15;
                    c.V1 = 130;
                    c.V0 = 157;
                    c.A2 = 192;
                    c.A0 = 8;
                    // Defaults for each record, ending with +50 = 8.
                    do
                    {
                        Interrupts.Poll(c, m);
                        ps.WriteU16(c.A1 + 26, (ushort)c.A3);
                        ps.WriteU8(c.A1 + 36, (byte)c.V1);
                        ps.WriteU8(c.A1 + 12, (byte)c.V1);
                        ps.WriteU8(c.A1 + 48, (byte)c.V0);
                        ps.WriteU8(c.A1 + 24, (byte)c.V0);
                        ps.WriteU16(c.A1 + 38, (ushort)c.A2);
                        ps.WriteU16(c.A1 + 50, (ushort)c.A0);
                        c.A1 = ps.ReadU32(c.A1);
                    } while (c.A1 != 0);
                }
            }
            // T4 walks the halfword table two bytes per entry, restarting at its first entry on
            // every call.
            c.T4 = 2149056512;
            c.T4 = c.T4 + 3140;
            c.V0 = ps.ReadU32(c.S0 + 132);
            c.A1 = ps.ReadU32(c.S0 + 124);
            // The counter at +132 is incremented and reset to 0 when it reaches 14.
            c.V0 = c.V0 + 1;
            ps.WriteU32(c.S0 + 132, (c.V0));
            c.V0 = (uint)((int)c.V0 < 14 ? 1 : 0);
            if (c.V0 == 0)
            {
                ps.WriteU32(c.S0 + 132, (0));
            }
            c.T3 = 2147942400;
            // T3 = value * 5 / 4, with the division truncating toward zero. The shift and add give
            // x + 4x, and adding 3 to a negative value before the arithmetic shift by 2 rounds
            // toward zero. For x = -2, -10 + 3 = -7 shifts to -2, matching -10 / 4 in C#.
            c.T3 = (uint)(short)ps.ReadU16(c.T3 + 12430);
            c.V0 = c.T3 << 2;
            c.T3 = c.T3 + c.V0;
            if ((int)c.T3 >= 0)
            {
                c.V0 = c.T3;
            }
            else
            {
                c.V0 = c.T3;
                c.V0 = c.T3 + 3;
            }
            c.T2 = 2147942400;
            // The halfword at +12434 gets the same times-5-over-4 scaling into T2.
            c.T2 = (uint)(short)ps.ReadU16(c.T2 + 12434);
            c.T3 = (uint)((int)c.V0 >> 2);
            c.V0 = c.T2 << 2;
            c.T2 = c.T2 + c.V0;
            if ((int)c.T2 >= 0)
            {
                c.V0 = c.T2;
            }
            else
            {
                c.V0 = c.T2;
                c.V0 = c.T2 + 3;
            }
            c.T2 = (uint)((int)c.V0 >> 2);
            // Reduces T2 to T2 % 32 with truncating semantics (31 is added before the shift for
            // negative values), so T2 ranges from -31 to 31. For T2 = 125, 125 - 96 = 29.
            if ((int)c.T2 >= 0)
            {
                c.V0 = c.T2;
            }
            else
            {
                c.V0 = c.T2;
                c.V0 = c.T2 + 31;
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V0 = c.V0 << 5;
            // T5 = counter + 144 is written to +14 of every placed record.
            c.V1 = ps.ReadU32(c.S0 + 132);
            c.T2 = c.T2 - c.V0;
            if (c.A1 == 0)
            {
                c.T5 = c.V1 + 144;
            }
            else
            {
                c.T5 = c.V1 + 144;
                // S0 is overwritten here; the entity pointer is not needed again and S0 is
                // restored at L1.
                c.S0 = 96;
                c.T7 = 113;
                c.T6 = 232;
                do
                {
                    Interrupts.Poll(c, m);
                    // V1 = table entry - T3. Entries giving less than -27 are skipped, and the
                    // first giving 256 or more stops the table walk; otherwise the walk ends only
                    // when the chain runs out.
                    c.V1 = (uint)(short)ps.ReadU16(c.T4);
                    c.V1 = c.V1 - c.T3;
                    c.V0 = (uint)((int)c.V1 < -27 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.T4 = c.T4 + 2;
                    }
                    else
                    {
                        c.T4 = c.T4 + 2;
                        c.V0 = (uint)((int)c.V1 < 256 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        // The first piece of a run starts its +25/+13 bytes at T2 + 4 and is 96 -
                        // T2 wide. Later pieces start at 4 and are 96 wide, trimmed so the run
                        // ends exactly at 232.
                        c.A0 = c.T2;
                        c.A2 = c.S0 - c.T2;
                        if (c.A1 == 0)
                        {
                            c.A3 = 0;
                            goto L1;
                        }
                        c.A3 = 0;
                        c.T1 = c.V1;
                        c.T0 = c.V1 + 27;
                        c.V0 = c.A0 + 4;
                        // Each pass fills one record with A0..A3 at +10/+22 and +34/+46, T1..T0
                        // (the entry offset and 27 more) at +8/+32 and +20/+44, and +50 = 113.
                        // Tracing T2 = 29 gives pieces 0..67 (bytes 33..100), 67..163 (4..100) and
                        // 163..232 (4..73).
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V1 = c.V0 + c.A2;
                            c.A0 = c.A3;
                            c.A3 = c.A3 + c.A2;
                            ps.WriteU8(c.A1 + 25, (byte)c.V0);
                            ps.WriteU8(c.A1 + 13, (byte)c.V0);
                            c.V0 = c.A3;
                            ps.WriteU16(c.A1 + 46, (ushort)c.V0);
                            ps.WriteU16(c.A1 + 34, (ushort)c.V0);
                            c.V0 = (uint)((int)c.A3 < 232 ? 1 : 0);
                            ps.WriteU16(c.A1 + 14, (ushort)(c.T5));
                            ps.WriteU8(c.A1 + 49, (byte)c.V1);
                            ps.WriteU8(c.A1 + 37, (byte)c.V1);
                            ps.WriteU16(c.A1 + 32, (ushort)c.T1);
                            ps.WriteU16(c.A1 + 8, (ushort)c.T1);
                            ps.WriteU16(c.A1 + 44, (ushort)c.T0);
                            ps.WriteU16(c.A1 + 20, (ushort)c.T0);
                            ps.WriteU16(c.A1 + 22, (ushort)c.A0);
                            ps.WriteU16(c.A1 + 10, (ushort)c.A0);
                            ps.WriteU16(c.A1 + 50, (ushort)c.T7);
                            c.A1 = ps.ReadU32(c.A1);
                            // Once A3 reaches 232 the run is complete, and control goes to L0 to
                            // take the next table entry while records remain.
                            if (c.V0 == 0)
                            {
                                c.V0 = (uint)((int)c.A3 < 137 ? 1 : 0);
                                goto L0;
                            }
                            c.V0 = (uint)((int)c.A3 < 137 ? 1 : 0);
                            c.A0 = 0;
                            if (c.V0 != 0)
                            {
                                c.A2 = 96;
                            }
                            else
                            {
                                c.A2 = 96;
                                c.A2 = c.T6 - c.A3;
                            }
                            // Running out of records in the middle of a run ends both loops.
                            if (c.A1 == 0)
                            {
                                break;
                            }
                            c.V0 = c.A0 + 4;
                        }
                        c.V0 = c.A0 + 4;
                    }
                L0:;
                } while (c.A1 != 0);
                // Every record from A1 on, meaning those not placed on this call, gets +50 = 8.
                if (c.A1 == 0)
                {
                    c.V0 = 8;
                }
                else
                {
                    c.V0 = 8;
                    do
                    {
                        Interrupts.Poll(c, m);
                        ps.WriteU16(c.A1 + 50, (ushort)c.V0);
                        c.A1 = ps.ReadU32(c.A1);
                    } while (c.A1 != 0);
                }
            }
        // The destroy path and the normal path both restore S0 and RA here and release the 24-byte
        // frame.
        L1:
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Places a fixed group of three or four records each call. Their start s is 288 minus one
        /// fixed halfword, or another fixed halfword plus 16 once the first reaches 145. Their span
        /// A1..T0 runs from 1360 minus a second fixed halfword to 128 above that. When T0 &lt;= 0
        /// or s &gt;= 272, every record gets +50 = 8; otherwise the group is filled and the rest
        /// are set to 8.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801A0034(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            
            c.SP = c.SP - 24;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20, c.RA);
            c.V0 = ps.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 1380;
                c.RA = 2149187684;
                BO3_InitializeEntity(c, m);
                c.A0 = 3;
                ps.WriteU16(c.S0 + 84, (ushort)(0x0000));
                c.V0 = 2147745792;
                c.V0 = ps.ReadU32(c.V0 - 14408);
                // The dispatched call here receives A0 = 3 and A1 = 4.
                c.A1 = 4;
                c.RA = 2149187712;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S0;
                    c.RA = 2149187740;
                    DestroyEntity_bo3(c, m);
                    goto L1;
                }
                // index * 52 as in the other routines, giving the first record's address in A2.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.A2 = c.V0 + c.V1;
                c.V0 = ps.ReadU32(c.S0 + 52);
                c.V1 = 8388608;
                ps.WriteU32(c.S0 + 100, c.A0);
                ps.WriteU32(c.S0 + 124, c.A2);
                c.V0 = c.V0 | c.V1;
                if (c.A2 == 0)
                {
                    ps.WriteU32(c.S0 + 52, c.V0);
                }
                else
                {
                    ps.WriteU32(c.S0 + 52, c.V0);
                    c.V1 = 192;
                    c.V0 = 16;
                    // Defaults for each record: +38 = 192; the bytes at +4, +5, +16, +17, +28,
                    // +29, +40 and +41 = 16; and the bytes at +6, +18, +30 and +42 = 0.
                    do
                    {
                        Interrupts.Poll(c, m);
                        ps.WriteU16(c.A2 + 38, (ushort)c.V1);
                        ps.WriteU8(c.A2 + 41, (byte)c.V0);
                        ps.WriteU8(c.A2 + 17, (byte)c.V0);
                        ps.WriteU8(c.A2 + 40, (byte)c.V0);
                        ps.WriteU8(c.A2 + 16, (byte)c.V0);
                        ps.WriteU8(c.A2 + 29, (byte)c.V0);
                        ps.WriteU8(c.A2 + 5, (byte)c.V0);
                        ps.WriteU8(c.A2 + 28, (byte)c.V0);
                        ps.WriteU8(c.A2 + 4, (byte)c.V0);
                        ps.WriteU8(c.A2 + 42, (byte)(0x00));
                        ps.WriteU8(c.A2 + 18, (byte)(0x00));
                        ps.WriteU8(c.A2 + 30, (byte)(0x00));
                        ps.WriteU8(c.A2 + 6, (byte)(0x00));
                        c.A2 = ps.ReadU32(c.A2);
                    } while (c.A2 != 0);
                }
            }
            c.V1 = 2147942400;
            c.V1 = (uint)(short)ps.ReadU16(c.V1 + 12430);
            c.A2 = ps.ReadU32(c.S0 + 124);
            c.A0 = 2147942400;
            c.A0 = (uint)(short)ps.ReadU16(c.A0 + 12434);
            // Below 145 the start is 288 minus the value, so 100 gives 188. From 145 on, the start
            // is the halfword at +13274 plus 16.
            c.V0 = (uint)((int)c.V1 < 145 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 288;
            }
            else
            {
                c.V0 = 288;
                c.V0 = 2147942400;
                c.V0 = (uint)(short)ps.ReadU16(c.V0 + 13274);
                c.A3 = c.V0 + 16;
                goto L0;
            }
            c.A3 = c.V0 - c.V1;
        L0:
            c.V0 = 1360;
            // A1 = 1360 - value and T0 = A1 + 128, so a value of 1000 gives 360 and 488. A T0 of 0
            // or less hides every record.
            c.A1 = c.V0 - c.A0;
            c.T0 = c.A1 + 128;
            if ((int)c.T0 <= 0)
            {
                c.V0 = (uint)((int)c.A3 < 272 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.A3 < 272 ? 1 : 0);
                // A start of 272 or more also hides every record.
                if (c.V0 == 0)
                {
                    c.V1 = c.A3 + 48;
                }
                else
                {
                    // With start s, the first record spans s..s+48 with +50 = 87, 255 in the bytes
                    // at +16..+18 and +40..+42, and 0 in the others. The second spans s+1..s+3 and
                    // the third s+3..s+48, both with +50 = 55 and +38 = 193. All three take A1 at
                    // +10/+22 and T0 at +34/+46; for s = 188 that is 188..236, 189..191 and
                    // 191..236.
                    c.V1 = c.A3 + 48;
                    c.A0 = c.A3 + 1;
                    c.V0 = c.A3;
                    c.T1 = c.A1;
                    ps.WriteU16(c.A2 + 32, (ushort)c.V0);
                    ps.WriteU16(c.A2 + 8, (ushort)c.V0);
                    c.V0 = 255;
                    ps.WriteU8(c.A2 + 42, (byte)c.V0);
                    ps.WriteU8(c.A2 + 18, (byte)c.V0);
                    ps.WriteU8(c.A2 + 41, (byte)c.V0);
                    ps.WriteU8(c.A2 + 17, (byte)c.V0);
                    ps.WriteU8(c.A2 + 40, (byte)c.V0);
                    ps.WriteU8(c.A2 + 16, (byte)c.V0);
                    c.V0 = 87;
                    c.A3 = c.A3 + 3;
                    ps.WriteU16(c.A2 + 44, (ushort)c.V1);
                    ps.WriteU16(c.A2 + 20, (ushort)c.V1);
                    c.V1 = c.A3;
                    ps.WriteU16(c.A2 + 50, (ushort)c.V0);
                    c.V0 = 7;
                    c.A1 = 55;
                    ps.WriteU16(c.A2 + 22, (ushort)c.T1);
                    ps.WriteU16(c.A2 + 10, (ushort)c.T1);
                    ps.WriteU16(c.A2 + 46, (ushort)c.T0);
                    ps.WriteU16(c.A2 + 34, (ushort)c.T0);
                    ps.WriteU8(c.A2 + 30, (byte)(0x00));
                    ps.WriteU8(c.A2 + 6, (byte)(0x00));
                    ps.WriteU8(c.A2 + 29, (byte)(0x00));
                    ps.WriteU8(c.A2 + 5, (byte)(0x00));
                    ps.WriteU8(c.A2 + 28, (byte)(0x00));
                    ps.WriteU8(c.A2 + 4, (byte)(0x00));
                    // Next pointers are followed here without a zero test, so this path reads
                    // three records in a row from the chain, and four when the fourth is filled.
                    c.A2 = ps.ReadU32(c.A2);
                    c.A3 = c.A3 + 45;
                    ps.WriteU16(c.A2 + 32, (ushort)c.A0);
                    ps.WriteU16(c.A2 + 8, (ushort)c.A0);
                    ps.WriteU16(c.A2 + 44, (ushort)c.V1);
                    ps.WriteU16(c.A2 + 20, (ushort)c.V1);
                    ps.WriteU16(c.A2 + 22, (ushort)c.T1);
                    ps.WriteU16(c.A2 + 10, (ushort)c.T1);
                    ps.WriteU16(c.A2 + 46, (ushort)c.T0);
                    ps.WriteU16(c.A2 + 34, (ushort)c.T0);
                    ps.WriteU8(c.A2 + 29, (byte)c.V0);
                    ps.WriteU8(c.A2 + 5, (byte)c.V0);
                    ps.WriteU8(c.A2 + 28, (byte)c.V0);
                    ps.WriteU8(c.A2 + 4, (byte)c.V0);
                    c.V0 = 8;
                    c.A0 = 193;
                    ps.WriteU8(c.A2 + 42, (byte)(0x00));
                    ps.WriteU8(c.A2 + 18, (byte)(0x00));
                    ps.WriteU8(c.A2 + 30, (byte)(0x00));
                    ps.WriteU8(c.A2 + 6, (byte)(0x00));
                    ps.WriteU8(c.A2 + 41, (byte)c.V0);
                    ps.WriteU8(c.A2 + 17, (byte)c.V0);
                    ps.WriteU8(c.A2 + 40, (byte)c.V0);
                    ps.WriteU8(c.A2 + 16, (byte)c.V0);
                    ps.WriteU16(c.A2 + 50, (ushort)c.A1);
                    ps.WriteU16(c.A2 + 38, (ushort)c.A0);
                    c.A2 = ps.ReadU32(c.A2);
                    c.V0 = 16;
                    ps.WriteU16(c.A2 + 32, (ushort)c.V1);
                    ps.WriteU16(c.A2 + 8, (ushort)c.V1);
                    c.V1 = c.A3;
                    ps.WriteU8(c.A2 + 41, (byte)c.V0);
                    ps.WriteU8(c.A2 + 17, (byte)c.V0);
                    ps.WriteU8(c.A2 + 40, (byte)c.V0);
                    ps.WriteU8(c.A2 + 16, (byte)c.V0);
                    ps.WriteU8(c.A2 + 29, (byte)c.V0);
                    ps.WriteU8(c.A2 + 5, (byte)c.V0);
                    ps.WriteU8(c.A2 + 28, (byte)c.V0);
                    ps.WriteU8(c.A2 + 4, (byte)c.V0);
                    c.V0 = (uint)((int)c.A3 < 272 ? 1 : 0);
                    ps.WriteU16(c.A2 + 44, (ushort)c.V1);
                    ps.WriteU16(c.A2 + 20, (ushort)c.V1);
                    ps.WriteU16(c.A2 + 22, (ushort)c.T1);
                    ps.WriteU16(c.A2 + 10, (ushort)c.T1);
                    ps.WriteU16(c.A2 + 46, (ushort)c.T0);
                    ps.WriteU16(c.A2 + 34, (ushort)c.T0);
                    ps.WriteU8(c.A2 + 42, (byte)(0x00));
                    ps.WriteU8(c.A2 + 18, (byte)(0x00));
                    ps.WriteU8(c.A2 + 30, (byte)(0x00));
                    ps.WriteU8(c.A2 + 6, (byte)(0x00));
                    ps.WriteU16(c.A2 + 50, (ushort)c.A1);
                    ps.WriteU16(c.A2 + 38, (ushort)c.A0);
                    c.A2 = ps.ReadU32(c.A2);
                    // A fourth record spanning s+48..272 with +50 = 2 is filled only while s + 48
                    // < 272; for s = 188 it covers 236..272.
                    if (c.V0 == 0)
                    {
                        c.V0 = 272;
                    }
                    else
                    {
                        c.V0 = 272;
                        ps.WriteU16(c.A2 + 44, (ushort)c.V0);
                        ps.WriteU16(c.A2 + 20, (ushort)c.V0);
                        c.V0 = 2;
                        ps.WriteU16(c.A2 + 32, (ushort)c.V1);
                        ps.WriteU16(c.A2 + 8, (ushort)c.V1);
                        ps.WriteU16(c.A2 + 22, (ushort)c.T1);
                        ps.WriteU16(c.A2 + 10, (ushort)c.T1);
                        ps.WriteU16(c.A2 + 46, (ushort)c.T0);
                        ps.WriteU16(c.A2 + 34, (ushort)c.T0);
                        ps.WriteU16(c.A2 + 50, (ushort)c.V0);
                        c.A2 = ps.ReadU32(c.A2);
                    }
                }
            }
            // Every record after the ones placed gets +50 = 8, or the whole chain when placement
            // was skipped.
            if (c.A2 == 0)
            {
                c.V0 = 8;
            }
            else
            {
                c.V0 = 8;
                do
                {
                    Interrupts.Poll(c, m);
                    ps.WriteU16(c.A2 + 50, (ushort)c.V0);
                    c.A2 = ps.ReadU32(c.A2);
                } while (c.A2 != 0);
            }
        // Restores S0 and RA and releases the 24-byte frame, for both the destroy path and the
        // normal path.
        L1:
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
