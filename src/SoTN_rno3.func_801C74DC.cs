/*
 * Runs one frame of an entity that owns a chain of linked 52-byte records, and picks its phase
 * from the step halfword at entity +44. Step 0 initialises the entity and requests 2 or 4 records
 * through a function pointer. It then lays out each record's bytes and halfwords from bit fields
 * of the parameter halfword at +48, makes a dispatched call with a value derived from the halfword
 * at +2, seeds the words at +12 and +124 from a table, and creates an entity with id 77. Step 1
 * calls func_801B767C and subtracts +124 from +12 until a threshold moves it to step 2. Step 2
 * calls func_801B767C and destroys the entity once the first record's byte at +4 drops below 9.
 * Every path except destruction ends at L_Update, which shifts the records' halfwords and fades
 * their bytes, with the record index kept at +100 linking step 0 to later frames.
 */
using System;
using System.Buffers.Binary;

namespace Recompiled
{
public static partial class SoTN_rno3
{
    /// <summary>
    /// Takes the entity pointer in A0. RA, SP and S0-S6 come back unchanged, while A0-A3, V0, V1,
    /// the T registers, At, LO and HI are left clobbered.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C74DC(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // The interface is cast to the concrete memory type, so passing any other IMemory
        // implementation throws InvalidCastException.
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Reserves a 56-byte frame: RA goes at +52 and S0-S6 at +24..+48. Every exit, the destroy
        // path included, reaches L_Return, which restores them in reverse.
        c.SP = (uint)(c.SP - 56u);
        mem.WriteU32(c.SP + 28u, c.S1);
        // S1 holds the entity pointer for the whole call; its own old value was stored just before
        // this move, so nothing of the caller's is lost.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 52u, c.RA);
        mem.WriteU32(c.SP + 48u, c.S6);
        mem.WriteU32(c.SP + 44u, c.S5);
        mem.WriteU32(c.SP + 40u, c.S4);
        mem.WriteU32(c.SP + 36u, c.S3);
        mem.WriteU32(c.SP + 32u, c.S2);
        mem.WriteU32(c.SP + 24u, c.S0);
        // S3 starts as the whole parameter halfword, and the fields below are cut from it. For
        // example, 0x1A65 gives S2 = 3 (bits 11-15), S5 = 2 (bits 8-10), S4 = 3 (bits 5-7), and
        // later S3 = 5 (bits 0-3).
        c.S3 = mem.ReadU16(c.S1 + 48u);
        // S6 is a fixed address whose halfword at +14 is read once here at init and again in every
        // L_Update. The difference between those reads feeds the shift T3.
        c.S6 = 2147942400u;
        c.S6 = c.S6 + 12420u;
        c.V0 = c.S3 & 65535u;
        // S2 (0..31) is added to the halfword at +8 or +20 of the first record. When it is nonzero
        // it can select 4 records, and its size against 15 decides which side later records attach
        // to.
        c.S2 = (uint)((int)c.V0 >> 11);
        c.V1 = (uint)((int)c.V0 >> 8);
        c.S5 = c.V1 & 7u;
        c.V0 = (uint)((int)c.V0 >> 5);
        c.S4 = c.V0 & 7u;
        // Step counter: 0 initialises, 1 and 2 are the later phases, and any other value only runs
        // L_Update.
        c.V1 = mem.ReadU16(c.S1 + 44u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.S3 = c.S3 & 15u;
        }
        else
        {
            c.S3 = c.S3 & 15u;
            // The step was zero-extended from a halfword and 1 has already been handled, so the
            // signed test below 2 leaves only 0 for the init block.
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u) goto L_Update;
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 != c.V0) goto L_Update;
                // Step 2 goes to L_StateFall; steps 3 and above go straight to L_Update.
                goto L_StateFall;
            }
            // Step 0 begins by initialising the entity from the data block at this fixed address,
            // before any of its fields are written below.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2336u;
            // RA is loaded before each call with the address that call returns to; it is never
            // read back here until L_Return restores the saved one.
            c.RA = 0x801C7578u;
            RNO3_InitializeEntity(c, m);
            // Record count in A1: 2 when S2 is 0 or S4 is 7, otherwise 4. A0 is 4 in both cases,
            // and the callee address is read from the same fixed pointer slot.
            if (c.S2 == 0u)
            {
                c.V1 = c.S4 & 65535u;
            }
            else
            {
                c.V1 = c.S4 & 65535u;
                c.V0 = 7u;
                if (c.V1 == c.V0)
                {
                    c.A0 = 4u;
                }
                else
                {
                    c.A0 = 4u;
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14408u);
                    c.A1 = 4u;
                    goto L_AllocPrims;
                }
            }
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 2u;
        L_AllocPrims:
            c.RA = 0x801C75B4u;
            // The callee returns a record index in V0, which is sign-extended from 16 bits. A
            // result of -1 means no records, and the entity is destroyed without the spawn or the
            // dispatched call below.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)((int)c.V0 << 16);
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L_Destroy;
            }
            // Index times 52 by shifts and adds: 2i+i = 3i, <<2 = 12i, +i = 13i, <<2 = 52i. For
            // example, index 5 lands 260 bytes past the table base. A3 is the first record, and
            // records link through the word at their offset 0.
            c.V0 = (uint)((int)c.A0 << 1);
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 << 2);
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 << 2);
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V1 = 8388608u;
            c.T3 = mem.ReadU16(c.S1 + 6u);
            c.V0 = mem.ReadU32(c.S1 + 52u);
            c.T0 = 0u;
            // The index is saved at +100 so that L_Update and L_StateFall can reach the same chain
            // in later frames.
            mem.WriteU32(c.S1 + 100u, c.A0);
            // Sets bit 23 (0x800000) in the flag word at +52 and leaves its other bits as they
            // were.
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = mem.ReadU16(c.S6 + 14u);
            c.T8 = mem.ReadU16(c.S1 + 2u);
            // +130 stores the halfword at +6 plus the S6 halfword as they are now. L_Update
            // subtracts their current values from it to get T3.
            c.V0 = c.T3 + c.V0;
            if (c.A3 == 0u)
            {
                mem.WriteU16(c.S1 + 130u, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S1 + 130u, (ushort)c.V0);
                // T4 becomes (T7*32)/28 through a multiply-high and shift. For T7 = 7: V1 = 224,
                // HI = -96, -96 + 224 = 128, >>4 = 8, and subtracting the sign bit (0) leaves T4 =
                // 8.
                c.V0 = 2454257664u;
                c.V0 = c.V0 | 9363u;
                c.T7 = c.S2 & 65535u;
                c.V1 = (uint)((int)c.T7 << 5);
                long product = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                // Loop constants: T2 = 96 is a fill byte; T6 = (+2 minus 14) and T8 + 14 are the
                // two default edge halfwords; T9 is the base of a halfword table indexed by S4 or
                // S5; T5 = 1 when T7 < 15; T1 is +2 sign-extended.
                c.T2 = 96u;
                c.T6 = (uint)((int)c.T8 - 14);
                c.T9 = 2149056512u;
                c.T9 = c.T9 + 10804u;
                c.T5 = ((int)c.T7 < 15) ? 1u : 0u;
                c.V0 = (uint)((int)c.T8 << 16);
                c.T1 = (uint)((int)c.V0 >> 16);
                c.V0 = c.HI;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = (uint)((int)c.V1 >> 31);
                c.T4 = c.V0 - c.V1;
                // Walks every record in the chain, with T0 as its 0-based position and S0 as the
                // record before it. Odd positions copy the previous record's layout, and even
                // positions are laid out anew.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // S0 is only read at odd T0, and by then the loop bottom has set it to the
                    // previous record, so the caller's S0 is never used as a record here.
                    c.V0 = c.T0 & 1u;
                    if (c.V0 == 0u)
                    {
                        c.V1 = c.T8 + 14u;
                    }
                    else
                    {
                        // Odd record: the previous record's bytes at +12, +13, +24 and +37 and its
                        // halfwords at +8, +20, +34 and +46 are each written into both of their
                        // paired slots in this record.
                        c.V1 = c.T8 + 14u;
                        c.V0 = mem.ReadU8(c.S0 + 12u);
                        mem.WriteU8(c.A3 + 36u, (byte)c.V0);
                        mem.WriteU8(c.A3 + 12u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S0 + 24u);
                        mem.WriteU8(c.A3 + 48u, (byte)c.V0);
                        mem.WriteU8(c.A3 + 24u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S0 + 13u);
                        mem.WriteU8(c.A3 + 25u, (byte)c.V0);
                        mem.WriteU8(c.A3 + 13u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S0 + 37u);
                        mem.WriteU8(c.A3 + 49u, (byte)c.V0);
                        mem.WriteU8(c.A3 + 37u, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 34u);
                        mem.WriteU16(c.A3 + 34u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 46u);
                        mem.WriteU16(c.A3 + 46u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 8u);
                        mem.WriteU16(c.A3 + 8u, (ushort)c.V0);
                        mem.WriteU16(c.A3 + 32u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 20u);
                        mem.WriteU16(c.A3 + 20u, (ushort)c.V0);
                        mem.WriteU16(c.A3 + 44u, (ushort)c.V0);
                        goto L_PrimColors;
                    }
                    // Even record defaults: bytes +24/+48 = 32, +37/+49 = 124, +12/+36 = 0,
                    // +13/+25 = 96; halfwords +34/+46 = T3, +8/+32 = T6, +20/+44 = T8 + 14.
                    c.V0 = 32u;
                    mem.WriteU8(c.A3 + 48u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 24u, (byte)c.V0);
                    c.V0 = 124u;
                    mem.WriteU8(c.A3 + 49u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 37u, (byte)c.V0);
                    // T0 < 2 means the first record (T0 = 0); even records after it attach to S0
                    // instead of using the first-record adjustments.
                    c.V0 = ((int)c.T0 < 2) ? 1u : 0u;
                    mem.WriteU8(c.A3 + 36u, (byte)0);
                    mem.WriteU8(c.A3 + 12u, (byte)0);
                    mem.WriteU8(c.A3 + 25u, (byte)c.T2);
                    mem.WriteU8(c.A3 + 13u, (byte)c.T2);
                    mem.WriteU16(c.A3 + 46u, (ushort)c.T3);
                    mem.WriteU16(c.A3 + 34u, (ushort)c.T3);
                    mem.WriteU16(c.A3 + 8u, (ushort)c.T6);
                    mem.WriteU16(c.A3 + 32u, (ushort)c.T6);
                    mem.WriteU16(c.A3 + 20u, (ushort)c.V1);
                    if (c.V0 != 0u)
                    {
                        mem.WriteU16(c.A3 + 44u, (ushort)c.V1);
                    }
                    else
                    {
                        mem.WriteU16(c.A3 + 44u, (ushort)c.V1);
                        // A2 = table[S4], with halfwords 2 bytes apart from T9. Its signed value
                        // divides this record's width (+20 minus +8), and a value of 0 skips the
                        // division.
                        c.V0 = c.S4 << 1;
                        c.V0 = c.V0 + c.T9;
                        c.A2 = mem.ReadU16(c.V0);
                        if (c.T5 == 0u)
                        {
                            c.V0 = mem.ReadU8(c.S0 + 24u);
                            mem.WriteU8(c.A3 + 36u, (byte)c.V0);
                            mem.WriteU8(c.A3 + 12u, (byte)c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 20u);
                            mem.WriteU16(c.A3 + 32u, (ushort)c.V0);
                            mem.WriteU16(c.A3 + 8u, (ushort)c.V0);
                            c.V0 = c.A2 << 16;
                            c.A1 = mem.ReadU16(c.S0 + 46u);
                            c.A0 = (uint)((int)c.V0 >> 16);
                            if (c.A0 == 0u)
                            {
                                mem.WriteU16(c.A3 + 34u, (ushort)c.A1);
                            }
                            else
                            {
                                mem.WriteU16(c.A3 + 34u, (ushort)c.A1);
                                c.V0 = (uint)(short)mem.ReadU16(c.A3 + 20u);
                                c.V1 = (uint)(short)mem.ReadU16(c.A3 + 8u);
                                c.V0 = c.V0 - c.V1;
                                if (c.A0 != 0u)
                                {
                                    // Each division block follows the MIPS div rules. LO and HI
                                    // are set only for a nonzero divisor, a zero divisor calls
                                    // Bios.Break, and int.MinValue / -1 leaves LO = int.MinValue
                                    // and also calls Bios.Break. C# truncates toward zero, so -7 /
                                    // 2 gives -3.
                                    if (c.V0 == 2147483648u && c.A0 == uint.MaxValue)
                                    {
                                        c.LO = 2147483648u;
                                        c.HI = 0u;
                                    }
                                    else
                                    {
                                        c.LO = (uint)((int)c.V0 / (int)c.A0);
                                        c.HI = (uint)((int)c.V0 % (int)c.A0);
                                    }
                                }
                                if (c.A0 == 0u) Bios.Break(c, m);
                                c.At = uint.MaxValue;
                                if (c.A0 != c.At)
                                {
                                    c.At = 2147483648u;
                                }
                                else
                                {
                                    c.At = 2147483648u;
                                    if (c.V0 == c.At) Bios.Break(c, m);
                                }
                                c.V0 = c.LO;
                                c.V0 = c.A1 - c.V0;
                                mem.WriteU16(c.A3 + 46u, (ushort)c.V0);
                                goto L_PrimColors;
                            }
                            mem.WriteU16(c.A3 + 46u, (ushort)c.A1);
                            goto L_PrimColors;
                        }
                        c.V0 = mem.ReadU8(c.S0 + 12u);
                        mem.WriteU8(c.A3 + 48u, (byte)c.V0);
                        mem.WriteU8(c.A3 + 24u, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 8u);
                        mem.WriteU16(c.A3 + 44u, (ushort)c.V0);
                        mem.WriteU16(c.A3 + 20u, (ushort)c.V0);
                        c.V0 = c.A2 << 16;
                        c.A1 = mem.ReadU16(c.S0 + 34u);
                        c.A0 = (uint)((int)c.V0 >> 16);
                        if (c.A0 == 0u)
                        {
                            mem.WriteU16(c.A3 + 46u, (ushort)c.A1);
                        }
                        else
                        {
                            mem.WriteU16(c.A3 + 46u, (ushort)c.A1);
                            c.V0 = (uint)(short)mem.ReadU16(c.A3 + 20u);
                            c.V1 = (uint)(short)mem.ReadU16(c.A3 + 8u);
                            c.V0 = c.V0 - c.V1;
                            if (c.A0 != 0u)
                            {
                                if (c.V0 == 2147483648u && c.A0 == uint.MaxValue)
                                {
                                    c.LO = 2147483648u;
                                    c.HI = 0u;
                                }
                                else
                                {
                                    c.LO = (uint)((int)c.V0 / (int)c.A0);
                                    c.HI = (uint)((int)c.V0 % (int)c.A0);
                                }
                            }
                            if (c.A0 == 0u) Bios.Break(c, m);
                            c.At = uint.MaxValue;
                            if (c.A0 != c.At)
                            {
                                c.At = 2147483648u;
                            }
                            else
                            {
                                c.At = 2147483648u;
                                if (c.V0 == c.At) Bios.Break(c, m);
                            }
                            c.V0 = c.LO;
                            c.V0 = c.A1 + c.V0;
                            mem.WriteU16(c.A3 + 34u, (ushort)c.V0);
                            goto L_PrimColors;
                        }
                        mem.WriteU16(c.A3 + 34u, (ushort)c.A1);
                        goto L_PrimColors;
                    }
                    // First record: when T7 is nonzero, S2 and T4 shift it. With T7 >= 15, +20/+44
                    // become +8 + S2 and bytes +24/+48 become +12 + T4. Otherwise +8/+32 gain S2
                    // and +12/+36 gain T4; for example, +2 = 100 and S2 = 3 move +8 from 86 to 89.
                    if (c.T7 == 0u)
                    {
                        c.V0 = c.S5 & 65535u;
                    }
                    else
                    {
                        c.V0 = c.S5 & 65535u;
                        if (c.T5 == 0u)
                        {
                            c.V0 = mem.ReadU8(c.A3 + 12u);
                            c.V1 = mem.ReadU16(c.A3 + 8u);
                            c.V0 = c.V0 + c.T4;
                            c.V1 = c.S2 + c.V1;
                            mem.WriteU8(c.A3 + 48u, (byte)c.V0);
                            mem.WriteU8(c.A3 + 24u, (byte)c.V0);
                            mem.WriteU16(c.A3 + 44u, (ushort)c.V1);
                            mem.WriteU16(c.A3 + 20u, (ushort)c.V1);
                        }
                        else
                        {
                            c.V0 = mem.ReadU8(c.A3 + 36u);
                            c.V1 = mem.ReadU16(c.A3 + 32u);
                            c.V0 = c.V0 + c.T4;
                            c.V1 = c.S2 + c.V1;
                            mem.WriteU8(c.A3 + 36u, (byte)c.V0);
                            mem.WriteU8(c.A3 + 12u, (byte)c.V0);
                            mem.WriteU16(c.A3 + 32u, (ushort)c.V1);
                            mem.WriteU16(c.A3 + 8u, (ushort)c.V1);
                        }
                        c.V0 = c.S5 & 65535u;
                    }
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.V0 << 1;
                    }
                    else
                    {
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.T9;
                        c.A0 = (uint)(short)mem.ReadU16(c.V0);
                        // S5 selects another table entry, and 0 leaves +34/+46 at T3. For a
                        // negative entry, +20 <= T1 moves only +34, by width / entry.
                        if ((int)c.A0 < 0)
                        {
                            c.V1 = (uint)(short)mem.ReadU16(c.A3 + 20u);
                            c.V0 = ((int)c.T1 < (int)c.V1) ? 1u : 0u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = (uint)(short)mem.ReadU16(c.A3 + 8u);
                                c.V0 = c.V1 - c.V0;
                                if (c.A0 != 0u)
                                {
                                    if (c.V0 == 2147483648u && c.A0 == uint.MaxValue)
                                    {
                                        c.LO = 2147483648u;
                                        c.HI = 0u;
                                    }
                                    else
                                    {
                                        c.LO = (uint)((int)c.V0 / (int)c.A0);
                                        c.HI = (uint)((int)c.V0 % (int)c.A0);
                                    }
                                }
                                if (c.A0 == 0u) Bios.Break(c, m);
                                c.At = uint.MaxValue;
                                if (c.A0 != c.At)
                                {
                                    c.At = 2147483648u;
                                }
                                else
                                {
                                    c.At = 2147483648u;
                                    if (c.V0 == c.At) Bios.Break(c, m);
                                }
                                c.V0 = c.LO;
                                c.V1 = mem.ReadU16(c.A3 + 34u);
                                c.V1 = c.V1 + c.V0;
                                mem.WriteU16(c.A3 + 34u, (ushort)c.V1);
                                goto L_PrimColors;
                            }
                            // T1 < +20 here, so both ends move: +34 by (T1 - +8) / entry and +46
                            // by minus (+20 - T1) / entry. For example, T1 = 100, +8 = 86, +20 =
                            // 114, entry -2 and T3 = 50 give +34 = 43 and +46 = 57.
                            c.A1 = (uint)(short)mem.ReadU16(c.A3 + 8u);
                            c.A1 = c.T1 - c.A1;
                            if (c.A0 != 0u)
                            {
                                if (c.A1 == 2147483648u && c.A0 == uint.MaxValue)
                                {
                                    c.LO = 2147483648u;
                                    c.HI = 0u;
                                }
                                else
                                {
                                    c.LO = (uint)((int)c.A1 / (int)c.A0);
                                    c.HI = (uint)((int)c.A1 % (int)c.A0);
                                }
                            }
                            if (c.A0 == 0u) Bios.Break(c, m);
                            c.At = uint.MaxValue;
                            if (c.A0 != c.At)
                            {
                                c.At = 2147483648u;
                            }
                            else
                            {
                                c.At = 2147483648u;
                                if (c.A1 == c.At) Bios.Break(c, m);
                            }
                            c.A1 = c.LO;
                            c.V1 = c.V1 - c.T1;
                            if (c.A0 != 0u)
                            {
                                if (c.V1 == 2147483648u && c.A0 == uint.MaxValue)
                                {
                                    c.LO = 2147483648u;
                                    c.HI = 0u;
                                }
                                else
                                {
                                    c.LO = (uint)((int)c.V1 / (int)c.A0);
                                    c.HI = (uint)((int)c.V1 % (int)c.A0);
                                }
                            }
                            if (c.A0 == 0u) Bios.Break(c, m);
                            c.At = uint.MaxValue;
                            if (c.A0 != c.At)
                            {
                                c.At = 2147483648u;
                            }
                            else
                            {
                                c.At = 2147483648u;
                                if (c.V1 == c.At) Bios.Break(c, m);
                            }
                            c.V1 = c.LO;
                            c.V0 = mem.ReadU16(c.A3 + 34u);
                            c.A0 = mem.ReadU16(c.A3 + 46u);
                            c.V0 = c.V0 + c.A1;
                            c.A0 = c.A0 - c.V1;
                            mem.WriteU16(c.A3 + 34u, (ushort)c.V0);
                        }
                        else
                        {
                            // Positive entry: +8 >= T1 moves only +46, by minus width / entry.
                            // Otherwise both ends move by the same split at T1 as in the negative
                            // case.
                            c.V1 = (uint)(short)mem.ReadU16(c.A3 + 8u);
                            c.V0 = ((int)c.V1 < (int)c.T1) ? 1u : 0u;
                            if (c.V0 != 0u)
                            {
                                c.A1 = c.T1 - c.V1;
                            }
                            else
                            {
                                c.A1 = c.T1 - c.V1;
                                c.V0 = (uint)(short)mem.ReadU16(c.A3 + 20u);
                                c.V0 = c.V0 - c.V1;
                                if (c.A0 != 0u)
                                {
                                    if (c.V0 == 2147483648u && c.A0 == uint.MaxValue)
                                    {
                                        c.LO = 2147483648u;
                                        c.HI = 0u;
                                    }
                                    else
                                    {
                                        c.LO = (uint)((int)c.V0 / (int)c.A0);
                                        c.HI = (uint)((int)c.V0 % (int)c.A0);
                                    }
                                }
                                if (c.A0 == 0u) Bios.Break(c, m);
                                c.At = uint.MaxValue;
                                if (c.A0 != c.At)
                                {
                                    c.At = 2147483648u;
                                }
                                else
                                {
                                    c.At = 2147483648u;
                                    if (c.V0 == c.At) Bios.Break(c, m);
                                }
                                c.V0 = c.LO;
                                c.V1 = mem.ReadU16(c.A3 + 46u);
                                c.V1 = c.V1 - c.V0;
                                mem.WriteU16(c.A3 + 46u, (ushort)c.V1);
                                goto L_PrimColors;
                            }
                            if (c.A0 != 0u)
                            {
                                if (c.A1 == 2147483648u && c.A0 == uint.MaxValue)
                                {
                                    c.LO = 2147483648u;
                                    c.HI = 0u;
                                }
                                else
                                {
                                    c.LO = (uint)((int)c.A1 / (int)c.A0);
                                    c.HI = (uint)((int)c.A1 % (int)c.A0);
                                }
                            }
                            if (c.A0 == 0u) Bios.Break(c, m);
                            c.At = uint.MaxValue;
                            if (c.A0 != c.At)
                            {
                                c.At = 2147483648u;
                            }
                            else
                            {
                                c.At = 2147483648u;
                                if (c.A1 == c.At) Bios.Break(c, m);
                            }
                            c.A1 = c.LO;
                            c.V1 = (uint)(short)mem.ReadU16(c.A3 + 20u);
                            c.V1 = c.V1 - c.T1;
                            if (c.A0 != 0u)
                            {
                                if (c.V1 == 2147483648u && c.A0 == uint.MaxValue)
                                {
                                    c.LO = 2147483648u;
                                    c.HI = 0u;
                                }
                                else
                                {
                                    c.LO = (uint)((int)c.V1 / (int)c.A0);
                                    c.HI = (uint)((int)c.V1 % (int)c.A0);
                                }
                            }
                            if (c.A0 == 0u) Bios.Break(c, m);
                            c.At = uint.MaxValue;
                            if (c.A0 != c.At)
                            {
                                c.At = 2147483648u;
                            }
                            else
                            {
                                c.At = 2147483648u;
                                if (c.V1 == c.At) Bios.Break(c, m);
                            }
                            c.V1 = c.LO;
                            c.V0 = mem.ReadU16(c.A3 + 34u);
                            c.A0 = mem.ReadU16(c.A3 + 46u);
                            c.V0 = c.V0 + c.A1;
                            mem.WriteU16(c.A3 + 34u, (ushort)c.V0);
                            c.A0 = c.A0 - c.V1;
                        }
                        mem.WriteU16(c.A3 + 46u, (ushort)c.A0);
                    }
                // Every record gets bytes +4..+6 and +16..+18 = 255, bytes +28..+30 and +40..+42 =
                // 128, and halfwords +14 = 354, +26 = 26 and +50 = 119. Halfword +38 is the
                // entity's +36 plus 2.
                L_PrimColors:
                    c.V0 = 255u;
                    mem.WriteU8(c.A3 + 18u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 17u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 16u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 6u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 5u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 4u, (byte)c.V0);
                    c.V0 = 128u;
                    mem.WriteU8(c.A3 + 42u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 41u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 40u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 30u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 29u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 28u, (byte)c.V0);
                    c.V0 = 354u;
                    mem.WriteU16(c.A3 + 14u, (ushort)c.V0);
                    c.V0 = 26u;
                    mem.WriteU16(c.A3 + 26u, (ushort)c.V0);
                    c.V1 = mem.ReadU16(c.S1 + 36u);
                    c.V0 = 119u;
                    mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
                    c.V0 = c.T0 & 1u;
                    c.V1 = c.V1 + 2u;
                    if (c.V0 == 0u)
                    {
                        mem.WriteU16(c.A3 + 38u, (ushort)c.V1);
                    }
                    else
                    {
                        // Odd records then override those values: +14 = 351, bytes +4..+6 and
                        // +16..+18 = 0, bytes +28..+30 and +40..+42 = 96, +50 = 55, and +38 =
                        // entity +36 plus 4.
                        mem.WriteU16(c.A3 + 38u, (ushort)c.V1);
                        c.V1 = mem.ReadU16(c.A3 + 38u);
                        c.V0 = 351u;
                        mem.WriteU16(c.A3 + 14u, (ushort)c.V0);
                        c.V0 = 55u;
                        mem.WriteU8(c.A3 + 18u, (byte)0);
                        mem.WriteU8(c.A3 + 17u, (byte)0);
                        mem.WriteU8(c.A3 + 16u, (byte)0);
                        mem.WriteU8(c.A3 + 6u, (byte)0);
                        mem.WriteU8(c.A3 + 5u, (byte)0);
                        mem.WriteU8(c.A3 + 4u, (byte)0);
                        mem.WriteU8(c.A3 + 42u, (byte)c.T2);
                        mem.WriteU8(c.A3 + 41u, (byte)c.T2);
                        mem.WriteU8(c.A3 + 40u, (byte)c.T2);
                        mem.WriteU8(c.A3 + 30u, (byte)c.T2);
                        mem.WriteU8(c.A3 + 29u, (byte)c.T2);
                        mem.WriteU8(c.A3 + 28u, (byte)c.T2);
                        mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
                        c.V1 = c.V1 + 2u;
                        mem.WriteU16(c.A3 + 38u, (ushort)c.V1);
                    }
                    // S0 keeps this record for the next pass. The walk ends only at a zero link
                    // word; the requested count is not checked.
                    c.S0 = c.A3;
                    c.A3 = mem.ReadU32(c.A3);
                    if (c.A3 == 0u) break;
                    c.T0 = c.T0 + 1u;
                }
                c.T0 = c.T0 + 1u;
            }
            // A2 = (signed +2 minus 120) >> 4, clamped to -8..8. For example, +2 = 200 gives 5; +2
            // = 0 gives -120 >> 4 = -8 with an arithmetic shift; +2 = 300 gives 11, which clamps
            // to 8.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 - 120u;
            c.V0 = (uint)((int)c.V0 >> 4);
            c.A2 = c.V0;
            c.V0 = ((int)c.V0 < -8) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = (uint)((int)c.A2 << 16);
            }
            else
            {
                c.V0 = (uint)((int)c.A2 << 16);
                c.A2 = 4294967288u;
                c.V0 = (uint)((int)c.A2 << 16);
            }
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.A1 = 127u;
            }
            else
            {
                c.A1 = 127u;
                c.A2 = 8u;
            }
            // The <<16 / >>16 pair re-sign-extends A2 and keeps -8..8 unchanged. A0 is a halfword
            // read from a fixed address, A1 is 127, and the callee comes from a fixed pointer
            // slot.
            c.A2 = c.A2 << 16;
            c.A0 = 2149056512u;
            c.A0 = mem.ReadU16(c.A0 + 4344u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14248u);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 0x801C7BA0u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // S3 (bits 0-3 of +48) picks an 8-byte table entry: the first word is negated into
            // +12, and the second is stored at +124, which step 1 subtracts each frame. For
            // example, S3 = 5 reads at offset 40.
            c.V1 = c.S3 << 3;
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU32(c.At + 10836u);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.S1 + 12u, c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU32(c.At + 10840u);
            // RNO3_AllocEntity receives the address in A0 and that address plus 6016 in A1. A zero
            // result skips the spawn and goes on to L_Update.
            c.A1 = c.A0 + 6016u;
            mem.WriteU32(c.S1 + 124u, c.V0);
            c.RA = 0x801C7BD8u;
            RNO3_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 77u;
                goto L_Update;
            }
            c.A0 = 77u;
            c.A1 = c.S0;
            c.RA = 0x801C7BECu;
            // The new entity is created with id 77 from the current entity and then gets the same
            // +12 word.
            RNO3_CreateEntityFromCurrentEntity(c, m);
            c.V0 = mem.ReadU32(c.S1 + 12u);
            mem.WriteU32(c.S0 + 12u, c.V0);
            goto L_Update;
        }
        // Step 1: after func_801B767C runs on the entity, +12 is reduced by +124. Once it is below
        // 0xFFFD8000, which is -163840 signed, the step advances to 2. For example, +12 = -160000
        // with +124 = 5000 gives -165000, which advances.
        c.A0 = c.S1;
        c.RA = 0x801C7C00u;
        func_801B767C(c, m);
        c.V0 = 4294770688u;
        c.V1 = mem.ReadU32(c.S1 + 12u);
        c.A0 = mem.ReadU32(c.S1 + 124u);
        c.V0 = c.V0 | 32768u;
        c.V1 = c.V1 - c.A0;
        mem.WriteU32(c.S1 + 12u, c.V1);
        c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
        if (c.V1 == 0u) goto L_Update;
        c.V0 = mem.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L_Update;
    // Step 2: reads byte +4 of the first record, which lies 52*index + 4 past the table base;
    // hence base + 28656 here versus base + 28652 in L_Update. A value below 9 destroys the
    // entity, and L_Update's fading is what lowers it.
    L_StateFall:
        c.A0 = c.S1;
        c.RA = 0x801C7C40u;
        func_801B767C(c, m);
        c.V0 = mem.ReadU32(c.S1 + 100u);
        c.V1 = (uint)((int)c.V0 << 1);
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 << 2);
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 << 2);
        c.At = 2148007936u;
        c.At = c.At + c.V1;
        c.V0 = mem.ReadU8(c.At + 28656u);
        c.V0 = (c.V0 < 9u) ? 1u : 0u;
        if (c.V0 == 0u) goto L_Update;
    // The entity pointer goes to a fixed dispatched target, and the frame ends without L_Update.
    // This path is also taken when step 0 gets no records.
    L_Destroy:
        c.A0 = c.S1;
        c.RA = 0x801C7C80u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149282504u);
        goto L_Return;
    // T3 = +130 minus the current +6 minus the current S6 halfword, which is the change in their
    // sum since init. Each record's +10 and +22 become +34 and +46 minus T3, truncated to 16 bits.
    // For example, 300 - 180 - 100 = 20, so +34 = 50 writes 30.
    L_Update:
        c.V0 = mem.ReadU16(c.S1 + 130u);
        c.V1 = mem.ReadU16(c.S1 + 6u);
        c.A0 = mem.ReadU16(c.S6 + 14u);
        c.V0 = c.V0 - c.V1;
        c.V1 = mem.ReadU32(c.S1 + 100u);
        c.T3 = c.V0 - c.A0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        // The walk starts at the record whose index step 0 saved at +100 and follows link words
        // until it reaches a zero one.
        c.A3 = c.V0 + c.V1;
        if (c.A3 == 0u)
        {
            c.T0 = 0u;
        }
        else
        {
            c.T0 = 0u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A3 + 34u);
                c.V1 = mem.ReadU16(c.A3 + 46u);
                c.V0 = c.V0 - c.T3;
                c.V1 = c.V1 - c.T3;
                mem.WriteU16(c.A3 + 10u, (ushort)c.V0);
                // Odd records: byte +42 drops by 4 per frame while it is 4 or more, and is copied
                // to +40, +41 and +28..+30. Starting from 96 it reaches 0 after 24 frames.
                c.V0 = c.T0 & 1u;
                if (c.V0 == 0u)
                {
                    mem.WriteU16(c.A3 + 22u, (ushort)c.V1);
                }
                else
                {
                    mem.WriteU16(c.A3 + 22u, (ushort)c.V1);
                    c.V0 = mem.ReadU8(c.A3 + 42u);
                    c.V0 = (c.V0 < 4u) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = mem.ReadU8(c.A3 + 42u);
                        c.V0 = c.V0 + 252u;
                        mem.WriteU8(c.A3 + 42u, (byte)c.V0);
                    }
                    c.V0 = mem.ReadU8(c.A3 + 42u);
                    mem.WriteU8(c.A3 + 41u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 40u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 30u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 29u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 28u, (byte)c.V0);
                    goto L_NextPrim;
                }
                // Even records: +42 drops by 4 while it is 8 or more, so 128 stops at 4. Once +42
                // is below 9 (8, on the 30th frame), byte +18 drops by 8 per frame while it is 8
                // or more and is copied to +16, +17 and +4..+6. From 255 it goes below 9 after 31
                // drops.
                c.V0 = mem.ReadU8(c.A3 + 42u);
                c.V0 = (c.V0 < 8u) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = mem.ReadU8(c.A3 + 42u);
                    // Adding 252 and storing a single byte subtracts 4 modulo 256, and the test
                    // above keeps the value from wrapping.
                    c.V0 = c.V0 + 252u;
                    mem.WriteU8(c.A3 + 42u, (byte)c.V0);
                }
                c.V1 = mem.ReadU8(c.A3 + 42u);
                c.V0 = mem.ReadU8(c.A3 + 42u);
                c.V1 = (c.V1 < 9u) ? 1u : 0u;
                mem.WriteU8(c.A3 + 41u, (byte)c.V0);
                mem.WriteU8(c.A3 + 40u, (byte)c.V0);
                mem.WriteU8(c.A3 + 30u, (byte)c.V0);
                mem.WriteU8(c.A3 + 29u, (byte)c.V0);
                if (c.V1 == 0u)
                {
                    mem.WriteU8(c.A3 + 28u, (byte)c.V0);
                }
                else
                {
                    mem.WriteU8(c.A3 + 28u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A3 + 18u);
                    c.V0 = (c.V0 < 8u) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = mem.ReadU8(c.A3 + 18u);
                        c.V0 = c.V0 + 248u;
                        mem.WriteU8(c.A3 + 18u, (byte)c.V0);
                    }
                    c.V0 = mem.ReadU8(c.A3 + 18u);
                    mem.WriteU8(c.A3 + 17u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 16u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 6u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 5u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 4u, (byte)c.V0);
                }
            L_NextPrim:
                c.A3 = mem.ReadU32(c.A3);
                if (c.A3 == 0u) break;
                c.T0 = c.T0 + 1u;
            }
            c.T0 = c.T0 + 1u;
        }
    // Restores RA and S0-S6 from the frame and releases its 56 bytes, so the caller's saved
    // registers come back on every path.
    L_Return:
        c.RA = mem.ReadU32(c.SP + 52u);
        c.S6 = mem.ReadU32(c.SP + 48u);
        c.S5 = mem.ReadU32(c.SP + 44u);
        c.S4 = mem.ReadU32(c.SP + 40u);
        c.S3 = mem.ReadU32(c.SP + 36u);
        c.S2 = mem.ReadU32(c.SP + 32u);
        c.S1 = mem.ReadU32(c.SP + 28u);
        c.S0 = mem.ReadU32(c.SP + 24u);
        c.SP = (uint)(c.SP + 56u);
    }
}
}
