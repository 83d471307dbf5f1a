/*
 * Three per-frame update routines, each for an entity whose address arrives in A0. Each one keeps
 * a chain of 52-byte records obtained by calling the function pointer stored at 0x8003C7B8, with
 * the chain head kept at entity+0x7C and the returned index at +0x64. When the entity's u16 at
 * +0x2C is zero, a routine initialises the entity from a descriptor at 0x80180564 or 0x80180588
 * and requests its records; if the call returns -1 it destroys the entity and skips all further
 * work. func_8019F30C and func_8019F818 treat a record whose u16 at +0x32 is 8 as idle, activate
 * idle records from rand() and the signed halfwords at 0x8007308E/0x80073092, and then advance
 * every active record with 16.16 fixed-point accumulators until it returns to 8. func_8019F5DC
 * instead positions a single record's four corners and writes randomised halfwords into globals
 * near 0x80180858.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo3
    {
        /// <summary>
        /// Updates the entity in A0. Once its chain exists, each call activates at most one idle
        /// record and then moves and fades every active record. S0–S7 and RA are saved in a
        /// 0x38-byte frame and restored before return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019F30C(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if an IMemory other than PSMemory is passed.
            PSMemory mem = (PSMemory)m;
            // Saved registers sit from +0x10 to +0x30 of this frame; the epilogue reads the same
            // offsets, so the two lists must stay in step.
            c.SP -= 0x38u;
            mem.WriteU32(c.SP + 0x18, c.S2);
            // The entity pointer is kept in S2 because A0 is overwritten as an argument for each
            // call below.
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 0x30, c.RA);
            mem.WriteU32(c.SP + 0x2C, c.S7);
            mem.WriteU32(c.SP + 0x28, c.S6);
            mem.WriteU32(c.SP + 0x24, c.S5);
            mem.WriteU32(c.SP + 0x20, c.S4);
            mem.WriteU32(c.SP + 0x1C, c.S3);
            mem.WriteU32(c.SP + 0x14, c.S1);
            mem.WriteU32(c.SP + 0x10, c.S0);

            bool destroyed = false;
            // Zero at +0x2C selects the setup branch; any other value goes straight to the
            // per-frame block.
            c.V0 = mem.ReadU16(c.S2 + 0x2C);
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 += 0x564;

                c.RA = 0x8019F358;
                SoTN_bo3.BO3_InitializeEntity(c, m);

                c.A0 = 1;
                mem.WriteU16(c.S2 + 0x54, 0);
                c.V0 = 0x80040000;
                // 0x80040000 - 0x3848 = 0x8003C7B8; the word there is called through the
                // dispatcher with A0 = 1 and A1 = 0x40.
                c.V0 = mem.ReadU32(c.V0 - 0x3848);
                c.A1 = 0x40;

                c.RA = 0x8019F374;
                Dispatcher.Call(c, m, c.V0);
                // The result is used as a signed 16-bit index, and -1 means no records were
                // obtained.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A0 != c.V0)
                {
                    // The shift-and-add builds index * 52 (3a, 12a, 13a, 52a), so index 3 gives
                    // 0x80086FEC + 0x9C = 0x80087088.
                    c.V0 = c.A0 << 1;
                    c.V0 += c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 += c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 += 0x6FEC;
                    c.S0 = c.V0 + c.V1;
                    c.V0 = mem.ReadU32(c.S2 + 0x34);
                    c.V1 = 0x00800000;
                    // The per-frame code reads the chain head back from +0x7C on every call
                    // instead of keeping it in a register.
                    mem.WriteU32(c.S2 + 0x64, c.A0);
                    mem.WriteU32(c.S2 + 0x7C, c.S0);
                    c.V0 = c.V0 | c.V1;
                    if (c.S0 == 0)
                    {
                        mem.WriteU32(c.S2 + 0x34, c.V0);
                    }
                    else
                    {
                        mem.WriteU32(c.S2 + 0x34, c.V0);
                        c.V1 = 0x9B;
                        c.V0 = 8;
                        // Follows the link word at offset 0 of each record until it reads zero,
                        // marking every record idle (+0x32 = 8) and writing 0x9B to +0x26.
                        do
                        {
                            Interrupts.Poll(c, m);
                            mem.WriteU16(c.S0 + 0x26, (ushort)c.V1);
                            mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            c.S0 = mem.ReadU32(c.S0);
                        } while (c.S0 != 0);
                    }
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S2;

                    c.RA = 0x8019F390;
                    // With no records the entity is destroyed, and only the register restore runs
                    // after this.
                    SoTN_bo3.DestroyEntity_bo3(c, m);
                    destroyed = true;
                }
            }

            if (!destroyed)
            {
                // Each table entry at 0x80180C28 is four halfwords, selected by u16 entity+0x30
                // times 8: S7 (base for +8), S4 (modulus for the +8 offset), S3 (modulus for the
                // +0xA offset) and S5 (step written to +0x1A).
                c.V1 = 0x80180000;
                c.V1 += 0xC28;
                c.V0 = mem.ReadU16(c.S2 + 0x30);
                c.S0 = mem.ReadU32(c.S2 + 0x7C);
                c.S6 = 0x80070000;
                c.S6 = (uint)(short)mem.ReadU16(c.S6 + 0x308E);
                c.V0 = c.V0 << 3;
                c.V0 += c.V1;
                c.S7 = mem.ReadU16(c.V0);
                c.V0 += 2;
                c.S4 = mem.ReadU16(c.V0);
                c.V0 += 2;
                c.S3 = mem.ReadU16(c.V0);
                c.S5 = mem.ReadU16(c.V0 + 2);
                c.V0 = mem.ReadU16(c.S2 + 0x80);
                c.V1 = 0x80070000;
                c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x3092);
                c.V0 = c.V0 + 1;
                // The u16 at +0x80 counts calls; nothing else in this method reads it.
                mem.WriteU16(c.S2 + 0x80, (ushort)c.V0);
                // New records are activated only while the signed halfword at 0x80073092 is below
                // 240; existing records are still updated further down.
                c.V0 = ((int)c.V1 < 240 ? 1u : 0u);
                if (c.V0 != 0)
                {
                    // S1 = 176 minus that halfword; for example, 100 gives 76 as the base for
                    // +0xA.
                    c.S1 = 176;
                    if (c.S0 == 0)
                    {
                        c.S1 = c.S1 - c.V1;
                    }
                    else
                    {
                        c.S1 = c.S1 - c.V1;
                        c.V1 = 8;
                        // Looks for the first idle record (+0x32 == 8); the break after setting it
                        // up limits activation to one record per call.
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU16(c.S0 + 0x32);
                            if (c.V0 == c.V1)
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = 0x80;
                                // Bytes +4..+6 start at 0x80, and the update loop lowers them by 8
                                // on each call.
                                mem.WriteU8(c.S0 + 0x5, (byte)c.V0);
                                mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
                                mem.WriteU8(c.S0 + 0x4, (byte)c.V0);

                                c.RA = 0x8019F3AC;
                                SoTN_main.rand(c, m);
                                // Divides rand() by S3 sign-extended from 16 bits; only the
                                // remainder in HI is used.
                                c.V1 = c.S3 << 16;
                                c.V1 = (uint)((int)c.V1 >> 16);
                                if (c.V1 != 0)
                                {
                                    // Int32.MinValue / -1 would throw in C#, so that pair is given
                                    // a fixed LO/HI result instead of being divided.
                                    if (c.V0 == 0x80000000 && c.V1 == 0xFFFFFFFF)
                                    {
                                        c.LO = 0x80000000;
                                        c.HI = 0;
                                    }
                                    else
                                    {
                                        c.LO = (uint)((int)c.V0 / (int)c.V1);
                                        c.HI = (uint)((int)c.V0 % (int)c.V1);
                                    }
                                }
                                // A zero divisor skips the division and leaves HI unchanged.
                                // Bios.Break is raised for it, and again below for the MinValue /
                                // -1 pair.
                                if (c.V1 == 0)
                                {
                                    Bios.Break(c, m);
                                }
                                c.At = 0xFFFFFFFF;
                                if (c.V1 != c.At)
                                {
                                    c.At = 0x80000000;
                                }
                                else
                                {
                                    c.At = 0x80000000;
                                    if (c.V0 == c.At)
                                    {
                                        Bios.Break(c, m);
                                    }
                                }
                                c.V1 = c.HI;
                                // +0xA = S1 + rand() % S3. With S1 = 76, S3 = 32 and rand() =
                                // 1000, the remainder is 8, so +0xA is 84.
                                c.V1 = c.S1 + c.V1;
                                mem.WriteU16(c.S0 + 0xA, (ushort)c.V1);

                                c.RA = 0x8019F3F0;
                                SoTN_main.rand(c, m);
                                c.V1 = c.S4 << 16;
                                c.V1 = (uint)((int)c.V1 >> 16);
                                if (c.V1 != 0)
                                {
                                    if (c.V0 == 0x80000000 && c.V1 == 0xFFFFFFFF)
                                    {
                                        c.LO = 0x80000000;
                                        c.HI = 0;
                                    }
                                    else
                                    {
                                        c.LO = (uint)((int)c.V0 / (int)c.V1);
                                        c.HI = (uint)((int)c.V0 % (int)c.V1);
                                    }
                                }
                                if (c.V1 == 0)
                                {
                                    Bios.Break(c, m);
                                }
                                c.At = 0xFFFFFFFF;
                                if (c.V1 != c.At)
                                {
                                    c.At = 0x80000000;
                                }
                                else
                                {
                                    c.At = 0x80000000;
                                    if (c.V0 == c.At)
                                    {
                                        Bios.Break(c, m);
                                    }
                                }
                                // The remainder of this second rand() by S4 feeds the +8 value
                                // written below.
                                c.V1 = c.HI;
                                c.V0 = 2;
                                mem.WriteU8(c.S0 + 0xD, (byte)c.V0);
                                mem.WriteU8(c.S0 + 0xC, (byte)c.V0);
                                c.V0 = 2;
                                // State 2 marks the record active, so the update loop below moves
                                // it during this same call.
                                mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                                c.V0 = c.S7 - c.S6;
                                mem.WriteU16(c.S0 + 0x14, 0);
                                mem.WriteU16(c.S0 + 0x10, 0);
                                // Clearing the word at +0x18 and then writing S5 to its upper half
                                // at +0x1A gives a 16.16 step of exactly S5 whole units.
                                mem.WriteU32(c.S0 + 0x18, 0);
                                mem.WriteU16(c.S0 + 0x1A, (ushort)c.S5);
                                c.V0 = c.V0 + c.V1;
                                // +8 = S7 minus the signed halfword at 0x8007308E plus rand() %
                                // S4.
                                mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                                break;
                            }
                            c.S0 = mem.ReadU32(c.S0);
                        } while (c.S0 != 0);
                    }
                }

                // Re-reads the chain head so that every record is visited, including the one
                // activated above.
                c.S0 = mem.ReadU32(c.S2 + 0x7C);
                if (c.S0 == 0)
                {
                    c.A1 = 8;
                }
                else
                {
                    c.A1 = 8;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16(c.S0 + 0x32);
                        if (c.V0 != c.A1)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 8);
                            c.A0 = mem.ReadU32(c.S0 + 0x18);
                            // On this little-endian memory, +0x12 is the upper halfword of the
                            // 16.16 accumulator at +0x10. Seeding it from +8 makes the integer
                            // part follow any outside change to +8 before the step at +0x18 is
                            // added. The new integer part is then written back to +8.
                            mem.WriteU16(c.S0 + 0x12, (ushort)c.V0);
                            c.V1 = mem.ReadU32(c.S0 + 0x10);
                            c.V0 = mem.ReadU8(c.S0 + 0x4);
                            c.V1 = c.V1 + c.A0;
                            mem.WriteU32(c.S0 + 0x10, c.V1);
                            c.A0 = mem.ReadU16(c.S0 + 0x12);
                            // Adding 0xF8 to a byte subtracts 8 modulo 256; the same result goes
                            // to +4, +5 and +6.
                            c.V0 += 0xF8;
                            mem.WriteU8(c.S0 + 0x4, (byte)c.V0);
                            c.V1 = mem.ReadU8(c.S0 + 4);
                            mem.WriteU8(c.S0 + 0x5, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
                            // Once +4 falls below 8 the record returns to idle. Starting from
                            // 0x80, that takes 16 updates (128 - 16*8 = 0).
                            c.V1 = (c.V1 < 8 ? 1u : 0u);
                            if (c.V1 == 0)
                            {
                                mem.WriteU16(c.S0 + 8, (ushort)c.A0);
                            }
                            else
                            {
                                mem.WriteU16(c.S0 + 8, (ushort)c.A0);
                                mem.WriteU16(c.S0 + 0x32, (ushort)c.A1);
                            }
                        }
                        c.S0 = mem.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
            }

            // Restores the registers saved in the prologue and releases the 0x38-byte frame.
            c.RA = mem.ReadU32(c.SP + 0x30);
            c.S7 = mem.ReadU32(c.SP + 0x2C);
            c.S6 = mem.ReadU32(c.SP + 0x28);
            c.S5 = mem.ReadU32(c.SP + 0x24);
            c.S4 = mem.ReadU32(c.SP + 0x20);
            c.S3 = mem.ReadU32(c.SP + 0x1C);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x38;
        }

        /// <summary>
        /// Maintains one record of the entity's chain as a four-corner shape. Setup fills its fixed
        /// bytes. Each later call randomises six global halfwords, steps a 14-value counter into
        /// +0xE, and either positions the record from the signed halfwords at 0x8007308E and
        /// 0x80073092 (state 0x13) or leaves it idle (state 8).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019F5DC(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // A 0x18-byte frame holding S0 at +0x10 and RA at +0x14.
            c.SP -= 0x18u;
            mem.WriteU32(c.SP + 0x10, c.S0);
            // The entity pointer is kept in S0 across the calls below.
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x14, c.RA);
            bool destroyed = false;
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 += 0x564;

                c.RA = 0x8019F60C;
                SoTN_bo3.BO3_InitializeEntity(c, m);

                // Same allocator pointer as the other routines, called here with A0 = 4 and A1 =
                // 1.
                c.A0 = 4;
                mem.WriteU16(c.S0 + 0x54, 0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3848);
                c.A1 = 1;

                c.RA = 0x8019F628;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A0 != c.V0)
                {
                    // Record address = 0x80086FEC + index * 52, built with the same shift-and-add
                    // sequence.
                    c.V0 = c.A0 << 1;
                    c.V0 += c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 += c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 += 0x6FEC;
                    c.A2 = c.V0 + c.V1;
                    c.V0 = mem.ReadU32(c.S0 + 0x34);
                    c.V1 = 0x00800000;
                    // +0x84 is the counter the per-frame block cycles; it starts at zero here.
                    mem.WriteU32(c.S0 + 0x84, 0);
                    mem.WriteU32(c.S0 + 0x64, c.A0);
                    mem.WriteU32(c.S0 + 0x7C, c.A2);
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S0 + 0x34, c.V0);
                    // Only the first record (A2) is configured; its link word is not followed. The
                    // second byte after each corner's coordinates is set here: +0xD and +0x19 get
                    // 1, and +0x25 and +0x31 get 0x7F. The per-frame code never rewrites them.
                    c.V0 = 0xF;
                    mem.WriteU16(c.A2 + 0x1A, (ushort)c.V0);
                    c.V0 = 1;
                    mem.WriteU8(c.A2 + 0x19, (byte)c.V0);
                    mem.WriteU8(c.A2 + 0xD, (byte)c.V0);
                    c.V0 = 0x7F;
                    mem.WriteU8(c.A2 + 0x31, (byte)c.V0);
                    mem.WriteU8(c.A2 + 0x25, (byte)c.V0);
                    c.V0 = 0x9C;
                    mem.WriteU16(c.A2 + 0x26, (ushort)c.V0);
                    c.V0 = 8;
                    // The record starts idle with state 8, the same value the per-frame block
                    // writes when nothing is shown.
                    mem.WriteU16(c.A2 + 0x32, (ushort)c.V0);
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S0;

                    c.RA = 0x8019F644;
                    SoTN_bo3.DestroyEntity_bo3(c, m);
                    destroyed = true;
                }
            }

            if (!destroyed)
            {
                c.RA = 0x8019F6BC;
                SoTN_main.rand(c, m);
                // V0 = rand() & 0x1F is 0..31 and A0 = V0 - 16 is -16..15; for example, rand() =
                // 0x25 gives V0 = 5 and A0 = -11.
                c.V0 = c.V0 & 0x1F;
                c.A0 = c.V0 - 0x10;
                c.V1 = c.V0 + 0x1C0;
                c.At = 0x80180000;
                // Of the six global halfwords, four are offsets added to V0 and two subtract A0.
                // With V0 = 5 they become 0x1C5, 0x57, 0x175, 0x535, 0x2BB and 0x65, in write
                // order.
                mem.WriteU16(c.At + 0x876, (ushort)c.V1);
                c.V1 = 0x4C;
                c.V1 = c.V1 - c.A0;
                c.At = 0x80180000;
                mem.WriteU16(c.At + 0x878, (ushort)c.V1);
                c.V1 = c.V0 + 0x170;
                c.At = 0x80180000;
                mem.WriteU16(c.At + 0x882, (ushort)c.V1);
                c.V1 = c.V0 + 0x530;
                c.At = 0x80180000;
                mem.WriteU16(c.At + 0x858, (ushort)c.V1);
                c.V1 = 0x2B0;
                c.V1 = c.V1 - c.A0;
                c.V0 = c.V0 + 0x60;
                c.At = 0x80180000;
                mem.WriteU16(c.At + 0x85A, (ushort)c.V1);
                c.At = 0x80180000;
                mem.WriteU16(c.At + 0x864, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S0 + 0x84);
                c.V0 = c.V0 + 1;
                mem.WriteU32(c.S0 + 0x84, c.V0);
                // The counter at +0x84 wraps from 14 to 0, so it cycles 0..13 and A3 = counter +
                // 0xA0 runs 0xA0..0xAD.
                c.V0 = ((int)c.V0 < 0xE ? 1u : 0u);
                if (c.V0 == 0)
                {
                    mem.WriteU32(c.S0 + 0x84, 0);
                }
                c.A2 = mem.ReadU32(c.S0 + 0x7C);
                c.V0 = mem.ReadU32(c.S0 + 0x84);
                c.A0 = 0x80070000;
                c.A0 = (uint)(short)mem.ReadU16(c.A0 + 0x308E);
                c.A1 = 0x80070000;
                c.A1 = (uint)(short)mem.ReadU16(c.A1 + 0x3092);
                c.A3 = c.V0 + 0xA0;
                bool visible = false;
                // Branches on the signed halfword at 0x8007308E (A0). Below 0x288 the reference is
                // 0x218, from 0x288 to 0x4D7 it is 0x468, and at 0x4D8 or more nothing is shown.
                // V1 = reference - A0 must be below 0x100 as a signed value, so the record is
                // shown for A0 from 0x119 to 0x287 and from 0x369 to 0x4D7.
                c.V0 = ((int)c.A0 < 0x288 ? 1u : 0u);
                if (c.V0 == 0)
                {
                    c.V0 = 0x218;
                    c.V0 = ((int)c.A0 < 0x4D8 ? 1u : 0u);
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x468;
                    }
                    else
                    {
                        c.V0 = 0x468;
                        c.V1 = c.V0 - c.A0;
                        c.V0 = ((int)c.V1 < 0x100 ? 1u : 0u);
                        if (c.V0 == 0)
                        {
                            c.V0 = 0x80;
                        }
                        else
                        {
                            c.V0 = 0x80;
                            // In this window the bytes after the two corners placed at V1 (+0xC,
                            // +0x24) get 0x80 and the other two get 0x11, the reverse of the first
                            // window.
                            mem.WriteU8(c.A2 + 0x24, (byte)c.V0);
                            mem.WriteU8(c.A2 + 0xC, (byte)c.V0);
                            c.V0 = 0x11;
                            visible = true;
                        }
                    }
                }
                else
                {
                    c.V0 = 0x218;
                    // For example, A0 = 0x200 gives V1 = 0x18. A0 = 0x250 gives V1 = -0x38, which
                    // is still below 0x100, so the record is shown at a negative coordinate.
                    c.V1 = c.V0 - c.A0;
                    c.V0 = ((int)c.V1 < 0x100 ? 1u : 0u);
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x11;
                    }
                    else
                    {
                        c.V0 = 0x11;
                        mem.WriteU8(c.A2 + 0x24, (byte)c.V0);
                        mem.WriteU8(c.A2 + 0xC, (byte)c.V0);
                        c.V0 = 0x80;
                        visible = true;
                    }
                }

                if (visible)
                {
                    // Corners: (+8,+0xA) = (V1, 0xB0 - Y), (+0x14,+0x16) = (V1 + 0x6F, 0xB0 - Y),
                    // (+0x20,+0x22) = (V1, 0xB0 - Y + 0x7F), and (+0x2C,+0x2E) = (V1 + 0x6F, 0xB0
                    // - Y + 0x7F). Y is the signed halfword at 0x80073092, and V0 fills the bytes
                    // after the two V1 + 0x6F corners.
                    mem.WriteU8(c.A2 + 0x30, (byte)c.V0);
                    mem.WriteU8(c.A2 + 0x18, (byte)c.V0);
                    c.A0 = c.V1 + 0x6F;
                    c.V0 = 0xB0;
                    c.V0 = c.V0 - c.A1;
                    c.A1 = c.V0 + 0x7F;
                    mem.WriteU16(c.A2 + 0x16, (ushort)c.V0);
                    mem.WriteU16(c.A2 + 0xA, (ushort)c.V0);
                    c.V0 = 0x13;
                    mem.WriteU16(c.A2 + 0xE, (ushort)c.A3);
                    mem.WriteU16(c.A2 + 0x20, (ushort)c.V1);
                    mem.WriteU16(c.A2 + 8, (ushort)c.V1);
                    mem.WriteU16(c.A2 + 0x2C, (ushort)c.A0);
                    mem.WriteU16(c.A2 + 0x14, (ushort)c.A0);
                    mem.WriteU16(c.A2 + 0x2E, (ushort)c.A1);
                    mem.WriteU16(c.A2 + 0x22, (ushort)c.A1);
                }
                else
                {
                    c.V0 = 8;
                }
                // State 0x13 when the record was positioned on this call, 8 otherwise; an idle
                // record keeps its last corner values.
                mem.WriteU16(c.A2 + 0x32, (ushort)c.V0);
            }

            c.RA = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }

        /// <summary>
        /// Activates up to two idle records per call near the entity's halfword at +2. It then
        /// steps every active record with 16.16 steps that shrink on each update, and returns each
        /// record to idle after 32 updates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019F818(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 0x30u;
            mem.WriteU32(c.SP + 0x18, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 0x2C, c.RA);
            mem.WriteU32(c.SP + 0x28, c.S6);
            mem.WriteU32(c.SP + 0x24, c.S5);
            mem.WriteU32(c.SP + 0x20, c.S4);
            mem.WriteU32(c.SP + 0x1C, c.S3);
            mem.WriteU32(c.SP + 0x14, c.S1);
            mem.WriteU32(c.SP + 0x10, c.S0);
            bool destroyed = false;
            c.V0 = mem.ReadU16(c.S2 + 0x2C);

            // S5 = 0x120 on every path into the per-frame block, where it becomes 0x120 minus the
            // signed halfword at 0x80073092.
            if (c.V0 != 0) { c.S5 = 0x120; }
            else
            {
                c.S5 = 0x120;
                c.A0 = 0x80180000;
                c.A0 += 0x588;

                c.RA = 0x8019F860;
                // Setup mirrors func_8019F30C but uses descriptor 0x80180588 and writes 0x6C to
                // each idle record's +0x26.
                SoTN_bo3.BO3_InitializeEntity(c, m);

                c.A0 = 1;
                mem.WriteU16(c.S2 + 0x54, 0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3848);
                c.A1 = 0x40;

                c.RA = 0x8019F87C;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 1;
                    c.V0 += c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 += c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 += 0x6FEC;
                    c.S0 = c.V0 + c.V1;
                    c.V0 = mem.ReadU32(c.S2 + 0x34);
                    c.V1 = 0x00800000;
                    mem.WriteU32(c.S2 + 0x64, c.A0);
                    mem.WriteU32(c.S2 + 0x7C, c.S0);
                    c.V0 = c.V0 | c.V1;
                    if (c.S0 == 0)
                    {
                        mem.WriteU32(c.S2 + 0x34, c.V0);
                    }
                    else
                    {
                        mem.WriteU32(c.S2 + 0x34, c.V0);
                        c.V1 = 0x6C;
                        c.V0 = 8;
                        do
                        {
                            Interrupts.Poll(c, m);
                            mem.WriteU16(c.S0 + 0x26, (ushort)c.V1);
                            mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            c.S0 = mem.ReadU32(c.S0);
                        } while (c.S0 != 0);
                    }
                    c.S5 = 0x120;
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S2;

                    c.RA = 0x8019F898;
                    SoTN_bo3.DestroyEntity_bo3(c, m);
                    destroyed = true;
                }
            }

            if (!destroyed)
            {
                // S1 counts the two activation passes (0 and 1). S4 = 0x80 is the start value for
                // bytes +4..+6. S3 = 2 is both the byte written to +0xC/+0xD and the active state.
                c.S1 = 0;
                c.S4 = 0x80;
                c.S3 = 2;
                c.S0 = mem.ReadU32(c.S2 + 0x7C);
                // S6, the entity's signed halfword at +2, is the base for each new record's +8.
                c.S6 = (uint)(short)mem.ReadU16(c.S2 + 2);
                c.V0 = mem.ReadU16(c.S2 + 0x80);
                c.V1 = 0x80070000;
                c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x3092);
                c.V0 = c.V0 + 1;
                c.S5 = c.S5 - c.V1;
                mem.WriteU16(c.S2 + 0x80, (ushort)c.V0);
                // S0 is not reset between passes. The second pass resumes at the record the first
                // one just activated, which is now state 2 and skipped. If the first pass ran off
                // the chain (S0 = 0), the second pass activates nothing.
                do
                {
                    Interrupts.Poll(c, m);
                    if (c.S0 != 0)
                    {
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V1 = mem.ReadU16(c.S0 + 0x32);
                            c.V0 = 8;
                            if (c.V1 == c.V0)
                            {
                                mem.WriteU8(c.S0 + 0x5, (byte)c.S4);
                                mem.WriteU8(c.S0 + 0x6, (byte)c.S4);
                                mem.WriteU8(c.S0 + 0x4, (byte)c.S4);
                                c.RA = 0x8019F950;
                                SoTN_main.rand(c, m);

                                // Computes the signed remainder of rand() by 16 with truncation
                                // toward zero: for negative values, 15 is added before the shift
                                // so the quotient rounds the way C division does. For example, 37
                                // gives 37 - 32 = 5.
                                c.V1 = c.V0;
                                if ((int)c.V1 >= 0)
                                {
                                    c.V0 = (uint)((int)c.V0 >> 4);
                                }
                                else
                                {
                                    c.V0 = (uint)((int)c.V0 >> 4);
                                    c.V0 = c.V1 + 0xF;
                                    c.V0 = (uint)((int)c.V0 >> 4);
                                }
                                c.V0 = c.V0 << 4;
                                c.V0 = c.V1 - c.V0;
                                // +8 = 2 * (rand() % 16) + pass + S6; a remainder of 5 in pass 1
                                // gives S6 + 11.
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 + c.S1;
                                c.V0 = c.V0 + c.S6;
                                mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                                c.RA = 0x8019F980;
                                SoTN_main.rand(c, m);

                                // +0xA = S5 + (rand() & 7) - 4, which ranges from S5 - 4 to S5 +
                                // 3.
                                c.V0 = c.V0 & 7;
                                c.V0 = c.V0 - 4;
                                c.V0 = c.S5 + c.V0;
                                mem.WriteU16(c.S0 + 0xA, (ushort)c.V0);
                                // The step for +0xA at +0x1C starts at 0x40000 (4.0 in 16.16) and
                                // the step for +8 at +0x18 starts at zero; the fractions at +0x10
                                // and +0x14 are cleared.
                                c.V0 = 0x40000;
                                mem.WriteU16(c.S0 + 0x14, 0);
                                mem.WriteU16(c.S0 + 0x10, 0);
                                mem.WriteU8(c.S0 + 0xD, (byte)c.S3);
                                mem.WriteU8(c.S0 + 0xC, (byte)c.S3);
                                mem.WriteU32(c.S0 + 0x1C, c.V0);
                                mem.WriteU32(c.S0 + 0x18, 0);
                                c.RA = 0x8019F9B0;
                                SoTN_main.rand(c, m);

                                // +0x2C = 0x4000 - (rand() & 0xFF0) ranges from 0x3010 to 0x4000
                                // and is subtracted from +0x1C on each update. At 0x4000, the 4.0
                                // step reaches zero after 16 updates.
                                c.V0 = c.V0 & 0xFF0;
                                c.V1 = 0x4000;
                                c.V1 = c.V1 - c.V0;
                                mem.WriteU32(c.S0 + 0x2C, c.V1);
                                c.RA = 0x8019F9C4;
                                SoTN_main.rand(c, m);

                                // +0x28 = (rand() & 0x1F00) - 0xF80 ranges from -0xF80 to 0xF80 in
                                // steps of 0x100 and is subtracted from +0x18 on each update, so
                                // +8 can drift either way.
                                c.V0 = c.V0 & 0x1F00;
                                c.V0 = c.V0 - 0xF80;
                                mem.WriteU32(c.S0 + 0x28, c.V0);
                                c.V0 = 0x20;
                                // +0xE = 0x20 is the lifetime that the update loop counts down.
                                mem.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 0x32, (ushort)c.S3);
                                break;
                            }
                            c.S0 = mem.ReadU32(c.S0);
                        } while (c.S0 != 0);
                    }

                    c.S1 = c.S1 + 0x1;
                    c.V0 = ((int)c.S1 < 0x2 ? 1u : 0u);
                } while (c.V0 != 0);

                // Visits every record, so records activated above are moved during this same call.
                c.S0 = mem.ReadU32(c.S2 + 0x7C);
                if (c.S0 == 0)
                {
                    c.A3 = 8;
                }
                else
                {
                    c.A3 = 8;
                    c.T0 = 0xFFFF;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16(c.S0 + 0x32);
                        if (c.V0 != c.A3)
                        {
                            // Each update seeds the accumulators' upper halves (+0x12, +0x16) from
                            // +8 and +0xA and adds the steps read before they change (+0x18,
                            // +0x1C). It then lowers those steps by +0x28 and +0x2C and writes the
                            // new integer parts back to +8 and +0xA.
                            c.V0 = mem.ReadU16(c.S0 + 0xA);
                            c.V1 = mem.ReadU16(c.S0 + 8);
                            c.A1 = mem.ReadU16(c.S0 + 0xE);
                            c.A2 = mem.ReadU32(c.S0 + 0x1C);
                            c.A0 = mem.ReadU32(c.S0 + 0x18);
                            mem.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                            c.V0 = mem.ReadU32(c.S0 + 0x1C);
                            mem.WriteU16(c.S0 + 0x12, (ushort)c.V1);
                            c.V1 = mem.ReadU32(c.S0 + 0x2C);
                            // Adding 0xFFFF and masking to 16 bits decrements the lifetime. When
                            // it reaches zero the record goes idle, so a record started at 0x20
                            // moves on 32 calls, counting its activation call.
                            c.A1 = c.A1 + c.T0;
                            mem.WriteU16(c.S0 + 0xE, (ushort)c.A1);
                            c.V0 = c.V0 - c.V1;
                            mem.WriteU32(c.S0 + 0x1C, c.V0);
                            c.V0 = mem.ReadU32(c.S0 + 0x14);
                            c.V1 = mem.ReadU32(c.S0 + 0x10);
                            c.V0 = c.V0 + c.A2;
                            c.V1 = c.V1 + c.A0;
                            mem.WriteU32(c.S0 + 0x10, c.V1);
                            c.A2 = mem.ReadU16(c.S0 + 0x12);
                            c.A1 = c.A1 & 0xFFFF;
                            mem.WriteU32(c.S0 + 0x14, c.V0);
                            c.V0 = mem.ReadU32(c.S0 + 0x18);
                            c.V1 = mem.ReadU32(c.S0 + 0x28);
                            c.A0 = mem.ReadU16(c.S0 + 0x16);
                            c.V0 = c.V0 - c.V1;
                            mem.WriteU32(c.S0 + 0x18, c.V0);
                            mem.WriteU16(c.S0 + 8, (ushort)c.A2);
                            if (c.A1 != 0)
                            {
                                mem.WriteU16(c.S0 + 0xA, (ushort)c.A0);
                            }
                            else
                            {
                                mem.WriteU16(c.S0 + 0xA, (ushort)c.A0);
                                mem.WriteU16(c.S0 + 0x32, (ushort)c.A3);
                            }
                        }
                        c.S0 = mem.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
            }

            // Restores the registers saved in the prologue and releases the 0x30-byte frame.
            c.RA = mem.ReadU32(c.SP + 0x2C);
            c.S6 = mem.ReadU32(c.SP + 0x28);
            c.S5 = mem.ReadU32(c.SP + 0x24);
            c.S4 = mem.ReadU32(c.SP + 0x20);
            c.S3 = mem.ReadU32(c.SP + 0x1C);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x30;
        }
    }
}
