/*
 * Updates one entity each call through a step counter in its halfword at +44. Step 0 decodes the
 * parameter halfword at +48 and gets a chain of 52-byte records through an indirect call. It fills
 * each record from the entity position, makes a second indirect call and may spawn a companion
 * entity. Step 1 moves the word at +12 by +124 until it passes a limit, and step 2 destroys the
 * entity once the first record's byte at +4 has faded below 9. Every path that keeps the entity
 * ends at L4, which re-offsets and fades all records. Steps 1 and 2 and L4 find the records only
 * through the index step 0 saved at +100.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rnz1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B8794_rnz1(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        // Entry sets up a 56-byte frame holding S0-S6 and RA at SP+24..+52. S1 takes the entity
        // address from A0 and keeps it for the whole call.
        c.SP -= 56U;
        ram.WriteU32((uint)(c.SP + 28U), c.S1);
        c.S1 = c.A0;
        ram.WriteU32((uint)(c.SP + 52U), c.RA);
        ram.WriteU32((uint)(c.SP + 48U), c.S6);
        ram.WriteU32((uint)(c.SP + 44U), c.S5);
        ram.WriteU32((uint)(c.SP + 40U), c.S4);
        ram.WriteU32((uint)(c.SP + 36U), c.S3);
        ram.WriteU32((uint)(c.SP + 32U), c.S2);
        ram.WriteU32((uint)(c.SP + 24U), c.S0);
        // The parameter halfword at +48 splits into S2 = bits 11-15, S5 = bits 8-10, S4 = bits 5-7
        // and S3 = bits 0-3 (masked just below). For 0x3A65 that gives S2 = 7, S5 = 2, S4 = 3 and
        // S3 = 5.
        c.S3 = ram.ReadU16(c.S1 + 48U);
        // S6 = 0x80073084. Its halfword at +14 (0x80073092) is read when the records are set up
        // and again at L4.
        c.S6 = 0x80070000U;
        c.S6 += 0x3084U;
        c.V0 = c.S3 & 0xFFFFU;
        c.S2 = c.V0 >> 11;
        c.V1 = c.V0 >> 8;
        c.S5 = c.V1 & 0x7U;
        c.V0 >>= 5;
        c.S4 = c.V0 & 0x7U;
        // The step halfword at +44 picks the path. A value of 1 falls past this if/else to the
        // step-1 code, 0 runs the setup inside it, 2 jumps to L2, and any other value goes
        // straight to L4.
        c.V1 = ram.ReadU16(c.S1 + 44U);
        c.V0 = 0x1U;
        if (c.V1 == c.V0)
        {
            c.S3 &= 0xFU;
        }
        else
        {
            c.S3 &= 0xFU;
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0U)
            {
                if (c.V1 != 0U)
                {
                    goto L4;
                }
            }
            else
            {
                c.V0 = 0x2U;
                if (c.V1 != c.V0)
                {
                    goto L4;
                }
                goto L2;
            }
            // Step 0 passes the fixed address 0x80180B64 to RNZ1_InitializeEntity in A0.
            c.A0 = 0x80180000U;
            c.A0 += 0xB64U;
            c.RA = 0x801B8830U;
            RNZ1_InitializeEntity(c, m);
            // A0 is 4 for the record request. A1 is 4 only when S2 is nonzero and S4 is not 7;
            // otherwise A1 is 2.
            if (c.S2 == 0U)
            {
                c.V1 = c.S4 & 0xFFFFU;
            }
            else
            {
                c.V1 = c.S4 & 0xFFFFU;
                c.V0 = 0x7U;
                if (c.V1 == c.V0)
                {
                    c.A0 = 0x4U;
                }
                else
                {
                    c.A0 = 0x4U;
                    c.V0 = 0x80040000U;
                    // The function pointer stored at 0x8003C7B8 is called through the dispatcher.
                    c.V0 = ram.ReadU32(c.V0 - 0x3848U);
                    c.A1 = 0x4U;
                    goto L0;
                }
            }
            c.A0 = 0x4U;
            c.V0 = 0x80040000U;
            c.V0 = ram.ReadU32(c.V0 - 0x3848U);
            c.A1 = 0x2U;
        L0: ;
            c.RA = 0x801B886CU;
            Dispatcher.Call(c, m, c.V0);
            // The low 16 bits of the result are sign-extended into a record index. A value of -1
            // (0xFFFF) sends the entity to L3 to be destroyed, before any record is touched.
            c.V0 <<= 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L3;
            }
            // The index is multiplied by 52 using shifts and adds: ((3n)*4 + n)*4 = 52n. Index 3
            // gives 156, so A3 = 0x80086FEC + 156 = 0x80087088.
            c.V0 = c.A0 << 1;
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.V1 = 0x80080000U;
            c.V1 += 0x6FECU;
            c.A3 = c.V0 + c.V1;
            c.V1 = 0x800000U;
            // The entity halfwords +6 (T3) and +2 (T8) seed the record coordinates. The index is
            // saved at +100 for L2 and L4, and bit 23 (0x800000) is set in the word at +52.
            c.T3 = ram.ReadU16(c.S1 + 6U);
            c.V0 = ram.ReadU32(c.S1 + 52U);
            c.T0 = 0U;
            ram.WriteU32(c.S1 + 100U, c.A0);
            c.V0 |= c.V1;
            ram.WriteU32(c.S1 + 52U, c.V0);
            // +130 stores +6 plus the global halfword as they stand now. L4 subtracts their
            // current sum from it, so the records follow later changes of either value.
            c.V0 = ram.ReadU16(c.S6 + 14U);
            c.T8 = ram.ReadU16(c.S1 + 2U);
            c.V0 = c.T3 + c.V0;
            if (c.A3 == 0U)
            {
                ram.WriteU16(c.S1 + 130U, (ushort)c.V0);
            }
            else
            {
                ram.WriteU16(c.S1 + 130U, (ushort)c.V0);
                // Multiplying by 0x92492493, adding the operand, shifting right 4 and subtracting
                // the sign bit is signed division by 28. So T4 = (S2 * 32) / 28, truncated: S2 = 7
                // gives 8, and S2 = 31 gives 992 / 28 = 35.
                c.V0 = 0x92490000U;
                c.V0 |= 0x2493U;
                c.T7 = c.S2 & 0xFFFFU;
                c.V1 = c.T7 << 5;
                long product = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                // Loop constants: T2 = 0x60. T6 = T8 - 14 and T8 + 14 bound a span 28 wide around
                // +2. T9 = 0x80181E68 is a halfword table indexed by S4 and S5. T5 is set when S2
                // is below 15, and T1 is +2 sign-extended.
                c.T2 = 0x60U;
                c.T6 = c.T8 - 14U;
                c.T9 = 0x80180000U;
                c.T9 += 0x1E68U;
                c.T5 = (uint)(c.T7 < 15U ? 1 : 0);
                c.V0 = c.T8 << 16;
                c.T1 = (uint)((int)c.V0 >> 16);
                c.V0 = c.HI;
                c.V0 += c.V1;
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = (uint)((int)c.V1 >> 31);
                c.T4 = c.V0 - c.V1;
                // Walks the linked records: the first word of each is the next address, and 0 ends
                // the walk. T0 counts records from 0, and S0 holds the previous record, which odd
                // records copy from.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Odd records (T0 = 1, 3, ...) copy the previous record's fields with pairs
                    // mirrored. For example, the byte at +12 goes to +12 and +36, +24 to +24 and
                    // +48, +8 to +8 and +32, and +20 to +20 and +44. They then skip to L1.
                    c.V0 = c.T0 & 1U;
                    if (c.V0 == 0U)
                    {
                        c.V1 = c.T8 + 14U;
                    }
                    else
                    {
                        c.V1 = c.T8 + 14U;
                        c.V0 = ram.ReadU8(c.S0 + 12U);
                        ram.WriteU8(c.A3 + 36U, (byte)c.V0);
                        ram.WriteU8(c.A3 + 12U, (byte)c.V0);
                        c.V0 = ram.ReadU8(c.S0 + 24U);
                        ram.WriteU8(c.A3 + 48U, (byte)c.V0);
                        ram.WriteU8(c.A3 + 24U, (byte)c.V0);
                        c.V0 = ram.ReadU8(c.S0 + 13U);
                        ram.WriteU8(c.A3 + 25U, (byte)c.V0);
                        ram.WriteU8(c.A3 + 13U, (byte)c.V0);
                        c.V0 = ram.ReadU8(c.S0 + 37U);
                        ram.WriteU8(c.A3 + 49U, (byte)c.V0);
                        ram.WriteU8(c.A3 + 37U, (byte)c.V0);
                        c.V0 = ram.ReadU16(c.S0 + 34U);
                        ram.WriteU16(c.A3 + 34U, (ushort)c.V0);
                        c.V0 = ram.ReadU16(c.S0 + 46U);
                        ram.WriteU16(c.A3 + 46U, (ushort)c.V0);
                        c.V0 = ram.ReadU16(c.S0 + 8U);
                        ram.WriteU16(c.A3 + 8U, (ushort)c.V0);
                        ram.WriteU16(c.A3 + 32U, (ushort)c.V0);
                        c.V0 = ram.ReadU16(c.S0 + 20U);
                        ram.WriteU16(c.A3 + 20U, (ushort)c.V0);
                        ram.WriteU16(c.A3 + 44U, (ushort)c.V0);
                        goto L1;
                    }
                    // Even records start from defaults: bytes 0x20 and 0x7C, zero at +12/+36, T2
                    // at +13/+25, the +6 value at +34/+46, and the span ends T8-14 at +8/+32 and
                    // T8+14 at +20/+44.
                    c.V0 = 0x20U;
                    ram.WriteU8(c.A3 + 48U, (byte)c.V0);
                    ram.WriteU8(c.A3 + 24U, (byte)c.V0);
                    c.V0 = 0x7CU;
                    ram.WriteU8(c.A3 + 49U, (byte)c.V0);
                    ram.WriteU8(c.A3 + 37U, (byte)c.V0);
                    c.V0 = (uint)((int)c.T0 < 2 ? 1 : 0);
                    ram.WriteU8(c.A3 + 36U, (byte)0);
                    ram.WriteU8(c.A3 + 12U, (byte)0);
                    ram.WriteU8(c.A3 + 25U, (byte)c.T2);
                    ram.WriteU8(c.A3 + 13U, (byte)c.T2);
                    ram.WriteU16(c.A3 + 46U, (ushort)c.T3);
                    ram.WriteU16(c.A3 + 34U, (ushort)c.T3);
                    ram.WriteU16(c.A3 + 8U, (ushort)c.T6);
                    ram.WriteU16(c.A3 + 32U, (ushort)c.T6);
                    ram.WriteU16(c.A3 + 20U, (ushort)c.V1);
                    // Record 0 (T0 below 2) goes on to the S2 and S5 adjustments. Later even
                    // records instead join onto the previous record using the table entry for S4.
                    if (c.V0 != 0U)
                    {
                        ram.WriteU16(c.A3 + 44U, (ushort)c.V1);
                    }
                    else
                    {
                        ram.WriteU16(c.A3 + 44U, (ushort)c.V1);
                        // A2 = T9[S4]. When S2 is 15 or more, the new record's left side (+12, +8,
                        // +34) takes the previous record's right side (+24, +20, +46). Otherwise
                        // its right side takes the previous record's left side.
                        c.V0 = c.S4 << 1;
                        c.V0 += c.T9;
                        c.A2 = ram.ReadU16(c.V0);
                        if (c.T5 == 0U)
                        {
                            c.V0 = ram.ReadU8(c.S0 + 24U);
                            ram.WriteU8(c.A3 + 36U, (byte)c.V0);
                            ram.WriteU8(c.A3 + 12U, (byte)c.V0);
                            c.V0 = ram.ReadU16(c.S0 + 20U);
                            ram.WriteU16(c.A3 + 32U, (ushort)c.V0);
                            ram.WriteU16(c.A3 + 8U, (ushort)c.V0);
                            // A zero table entry keeps +34 and +46 equal. Otherwise +46 becomes A1
                            // minus (x at +20 - x at +8) / A2; a width of 28 with entry 7
                            // subtracts 4.
                            c.V0 = c.A2 << 16;
                            c.A1 = ram.ReadU16(c.S0 + 46U);
                            c.A0 = (uint)((int)c.V0 >> 16);
                            if (c.A0 == 0U)
                            {
                                ram.WriteU16(c.A3 + 34U, (ushort)c.A1);
                            }
                            else
                            {
                                ram.WriteU16(c.A3 + 34U, (ushort)c.A1);
                                c.V0 = (uint)(short)ram.ReadU16(c.A3 + 20U);
                                c.V1 = (uint)(short)ram.ReadU16(c.A3 + 8U);
                                c.V0 -= c.V1;
                                DivideSigned(c, m, c.V0, c.A0);
                                c.V0 = c.LO;
                                c.V0 = c.A1 - c.V0;
                                ram.WriteU16(c.A3 + 46U, (ushort)c.V0);
                                goto L1;
                            }
                            ram.WriteU16(c.A3 + 46U, (ushort)c.A1);
                            goto L1;
                        }
                        c.V0 = ram.ReadU8(c.S0 + 12U);
                        ram.WriteU8(c.A3 + 48U, (byte)c.V0);
                        ram.WriteU8(c.A3 + 24U, (byte)c.V0);
                        c.V0 = ram.ReadU16(c.S0 + 8U);
                        ram.WriteU16(c.A3 + 44U, (ushort)c.V0);
                        ram.WriteU16(c.A3 + 20U, (ushort)c.V0);
                        // This mirrors the branch above: +34 becomes A1 plus the width divided by
                        // A2. A width of 28 with entry -4 gives A1 - 7.
                        c.V0 = c.A2 << 16;
                        c.A1 = ram.ReadU16(c.S0 + 34U);
                        c.A0 = (uint)((int)c.V0 >> 16);
                        if (c.A0 == 0U)
                        {
                            ram.WriteU16(c.A3 + 46U, (ushort)c.A1);
                        }
                        else
                        {
                            ram.WriteU16(c.A3 + 46U, (ushort)c.A1);
                            c.V0 = (uint)(short)ram.ReadU16(c.A3 + 20U);
                            c.V1 = (uint)(short)ram.ReadU16(c.A3 + 8U);
                            c.V0 -= c.V1;
                            DivideSigned(c, m, c.V0, c.A0);
                            c.V0 = c.LO;
                            c.V0 = c.A1 + c.V0;
                            ram.WriteU16(c.A3 + 34U, (ushort)c.V0);
                            goto L1;
                        }
                        ram.WriteU16(c.A3 + 34U, (ushort)c.A1);
                        goto L1;
                    }
                    // For record 0 only, a nonzero S2 narrows the span. At 15 or more, the right x
                    // becomes left x + S2 and the bytes at +24/+48 become T4. Below 15, the left x
                    // moves right by S2 and the bytes at +12/+36 become T4. Example: T8 = 100 and
                    // S2 = 7 give left x 93, right x 114 and byte 8.
                    if (c.T7 == 0U)
                    {
                        c.V0 = c.S5 & 0xFFFFU;
                    }
                    else
                    {
                        c.V0 = c.S5 & 0xFFFFU;
                        if (c.T5 == 0U)
                        {
                            c.V0 = ram.ReadU8(c.A3 + 12U);
                            c.V1 = ram.ReadU16(c.A3 + 8U);
                            c.V0 += c.T4;
                            c.V1 = c.S2 + c.V1;
                            ram.WriteU8(c.A3 + 48U, (byte)c.V0);
                            ram.WriteU8(c.A3 + 24U, (byte)c.V0);
                            ram.WriteU16(c.A3 + 44U, (ushort)c.V1);
                            ram.WriteU16(c.A3 + 20U, (ushort)c.V1);
                        }
                        else
                        {
                            c.V0 = ram.ReadU8(c.A3 + 36U);
                            c.V1 = ram.ReadU16(c.A3 + 32U);
                            c.V0 += c.T4;
                            c.V1 = c.S2 + c.V1;
                            ram.WriteU8(c.A3 + 36U, (byte)c.V0);
                            ram.WriteU8(c.A3 + 12U, (byte)c.V0);
                            ram.WriteU16(c.A3 + 32U, (ushort)c.V1);
                            ram.WriteU16(c.A3 + 8U, (ushort)c.V1);
                        }
                        c.V0 = c.S5 & 0xFFFFU;
                    }
                    // A nonzero S5 tilts record 0. A0 = T9[S5] sign-extended, and +34 and +46
                    // shift by horizontal distances divided by A0.
                    if (c.V0 == 0U)
                    {
                        c.V0 <<= 1;
                    }
                    else
                    {
                        c.V0 <<= 1;
                        c.V0 += c.T9;
                        c.A0 = (uint)(short)ram.ReadU16(c.V0);
                        // With A0 negative, if the right x at +20 is at or left of T1, the whole
                        // width divided by A0 is added to +34. Otherwise the part left of T1 is
                        // added to +34 and the part right of T1 is subtracted from +46. Example: x
                        // from 86 to 114, T1 = 100 and A0 = -7 make +34 drop by 2 and +46 rise by
                        // 2.
                        if ((int)c.A0 < 0)
                        {
                            c.V1 = (uint)(short)ram.ReadU16(c.A3 + 20U);
                            c.V0 = (uint)((int)c.T1 < (int)c.V1 ? 1 : 0);
                            if (c.V0 == 0U)
                            {
                                c.V0 = (uint)(short)ram.ReadU16(c.A3 + 8U);
                                c.V0 = c.V1 - c.V0;
                                DivideSigned(c, m, c.V0, c.A0);
                                c.V0 = c.LO;
                                c.V1 = ram.ReadU16(c.A3 + 34U);
                                c.V1 += c.V0;
                                ram.WriteU16(c.A3 + 34U, (ushort)c.V1);
                                goto L1;
                            }
                            c.A1 = (uint)(short)ram.ReadU16(c.A3 + 8U);
                            c.A1 = c.T1 - c.A1;
                            DivideSigned(c, m, c.A1, c.A0);
                            c.A1 = c.LO;
                            c.V1 -= c.T1;
                            DivideSigned(c, m, c.V1, c.A0);
                            c.V1 = c.LO;
                            c.V0 = ram.ReadU16(c.A3 + 34U);
                            c.A0 = ram.ReadU16(c.A3 + 46U);
                            c.V0 += c.A1;
                            c.A0 -= c.V1;
                            ram.WriteU16(c.A3 + 34U, (ushort)c.V0);
                        }
                        else
                        {
                            // With A0 zero or positive, if the left x at +8 is at or right of T1,
                            // the whole width divided by A0 is subtracted from +46. Otherwise both
                            // parts are applied as in the negative case. The same x values with A0
                            // = 7 add 2 to +34 and take 2 from +46.
                            c.V1 = (uint)(short)ram.ReadU16(c.A3 + 8U);
                            c.V0 = (uint)((int)c.V1 < (int)c.T1 ? 1 : 0);
                            if (c.V0 != 0U)
                            {
                                c.A1 = c.T1 - c.V1;
                            }
                            else
                            {
                                c.A1 = c.T1 - c.V1;
                                c.V0 = (uint)(short)ram.ReadU16(c.A3 + 20U);
                                c.V0 -= c.V1;
                                DivideSigned(c, m, c.V0, c.A0);
                                c.V0 = c.LO;
                                c.V1 = ram.ReadU16(c.A3 + 46U);
                                c.V1 -= c.V0;
                                ram.WriteU16(c.A3 + 46U, (ushort)c.V1);
                                goto L1;
                            }
                            DivideSigned(c, m, c.A1, c.A0);
                            c.A1 = c.LO;
                            c.V1 = (uint)(short)ram.ReadU16(c.A3 + 20U);
                            c.V1 -= c.T1;
                            DivideSigned(c, m, c.V1, c.A0);
                            c.V1 = c.LO;
                            c.V0 = ram.ReadU16(c.A3 + 34U);
                            c.A0 = ram.ReadU16(c.A3 + 46U);
                            c.V0 += c.A1;
                            ram.WriteU16(c.A3 + 34U, (ushort)c.V0);
                            c.A0 -= c.V1;
                        }
                        ram.WriteU16(c.A3 + 46U, (ushort)c.A0);
                    }
                // Every record sets the six bytes +4..+6 and +16..+18 to 0xFF and the six bytes
                // +28..+30 and +40..+42 to 0x80. It also sets +14 = 0x162, +26 = 0x1A, +50 = 0x77
                // and +38 = entity +36 plus 2.
                L1: ;
                    c.V0 = 0xFFU;
                    ram.WriteU8(c.A3 + 18U, (byte)c.V0);
                    ram.WriteU8(c.A3 + 17U, (byte)c.V0);
                    ram.WriteU8(c.A3 + 16U, (byte)c.V0);
                    ram.WriteU8(c.A3 + 6U, (byte)c.V0);
                    ram.WriteU8(c.A3 + 5U, (byte)c.V0);
                    ram.WriteU8(c.A3 + 4U, (byte)c.V0);
                    c.V0 = 0x80U;
                    ram.WriteU8(c.A3 + 42U, (byte)c.V0);
                    ram.WriteU8(c.A3 + 41U, (byte)c.V0);
                    ram.WriteU8(c.A3 + 40U, (byte)c.V0);
                    ram.WriteU8(c.A3 + 30U, (byte)c.V0);
                    ram.WriteU8(c.A3 + 29U, (byte)c.V0);
                    ram.WriteU8(c.A3 + 28U, (byte)c.V0);
                    c.V0 = 0x162U;
                    ram.WriteU16(c.A3 + 14U, (ushort)c.V0);
                    c.V0 = 0x1AU;
                    ram.WriteU16(c.A3 + 26U, (ushort)c.V0);
                    c.V1 = ram.ReadU16(c.S1 + 36U);
                    c.V0 = 0x77U;
                    ram.WriteU16(c.A3 + 50U, (ushort)c.V0);
                    c.V0 = c.T0 & 1U;
                    c.V1 += 2U;
                    // Odd records override these: the twelve bytes become 0 and T2, +14 = 0x15F
                    // and +50 = 0x37. +38 gets another 2, ending at entity +36 plus 4.
                    if (c.V0 == 0U)
                    {
                        ram.WriteU16(c.A3 + 38U, (ushort)c.V1);
                    }
                    else
                    {
                        ram.WriteU16(c.A3 + 38U, (ushort)c.V1);
                        c.V1 = ram.ReadU16(c.A3 + 38U);
                        c.V0 = 0x15FU;
                        ram.WriteU16(c.A3 + 14U, (ushort)c.V0);
                        c.V0 = 0x37U;
                        ram.WriteU8(c.A3 + 18U, (byte)0);
                        ram.WriteU8(c.A3 + 17U, (byte)0);
                        ram.WriteU8(c.A3 + 16U, (byte)0);
                        ram.WriteU8(c.A3 + 6U, (byte)0);
                        ram.WriteU8(c.A3 + 5U, (byte)0);
                        ram.WriteU8(c.A3 + 4U, (byte)0);
                        ram.WriteU8(c.A3 + 42U, (byte)c.T2);
                        ram.WriteU8(c.A3 + 41U, (byte)c.T2);
                        ram.WriteU8(c.A3 + 40U, (byte)c.T2);
                        ram.WriteU8(c.A3 + 30U, (byte)c.T2);
                        ram.WriteU8(c.A3 + 29U, (byte)c.T2);
                        ram.WriteU8(c.A3 + 28U, (byte)c.T2);
                        ram.WriteU16(c.A3 + 50U, (ushort)c.V0);
                        c.V1 += 2U;
                        ram.WriteU16(c.A3 + 38U, (ushort)c.V1);
                    }
                    // The current record is kept in S0 before its link is followed, so the next
                    // record can copy from it.
                    c.S0 = c.A3;
                    c.A3 = ram.ReadU32(c.A3);
                    if (c.A3 == 0U)
                    {
                        break;
                    }
                    c.T0 += 1U;
                }
                c.T0 += 1U;
            }
            // After the chain, (signed +2 - 120) >> 4, clamped to -8..8, becomes A2 for the second
            // indirect call. A +2 of 200 gives 5, 0 gives -8, and 300 gives 11, which is clamped
            // to 8.
            c.V0 = (uint)(short)ram.ReadU16(c.S1 + 2U);
            c.V0 -= 120U;
            c.V0 = (uint)((int)c.V0 >> 4);
            c.A2 = c.V0;
            c.V0 = (uint)((int)c.V0 < -8 ? 1 : 0);
            if (c.V0 == 0U)
            {
                c.V0 = c.A2 << 16;
            }
            else
            {
                c.V0 = c.A2 << 16;
                c.A2 = 0xFFFFFFF8U;
                c.V0 = c.A2 << 16;
            }
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
            if (c.V0 != 0U)
            {
                c.A1 = 0x7FU;
            }
            else
            {
                c.A1 = 0x7FU;
                c.A2 = 0x8U;
            }
            c.A2 <<= 16;
            // A0 is the halfword at 0x8018105C and A1 = 0x7F. The called pointer is loaded from
            // 0x8003C858.
            c.A0 = 0x80180000U;
            c.A0 = ram.ReadU16(c.A0 + 0x105CU);
            c.V0 = 0x80040000U;
            c.V0 = ram.ReadU32(c.V0 - 0x37A8U);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 0x801B8E58U;
            Dispatcher.Call(c, m, c.V0);
            // S3 indexes 8-byte pairs at 0x80181E88. The negated first word goes to +12 and the
            // second word to +124; step 1 later subtracts +124 from +12.
            c.V1 = c.S3 << 3;
            c.At = 0x80180000U;
            c.At += c.V1;
            c.V0 = ram.ReadU32(c.At + 0x1E88U);
            // RNZ1_AllocEntity gets 0x8007D858 in A0 and 0x8007EFD8 in A1. A zero result skips the
            // spawn but still goes to L4.
            c.A0 = 0x80080000U;
            c.A0 -= 0x27A8U;
            c.V0 = 0U - c.V0;
            ram.WriteU32(c.S1 + 12U, c.V0);
            c.At = 0x80180000U;
            c.At += c.V1;
            c.V0 = ram.ReadU32(c.At + 0x1E8CU);
            c.A1 = c.A0 + 0x1780U;
            ram.WriteU32(c.S1 + 124U, c.V0);
            c.RA = 0x801B8E90U;
            RNZ1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0U)
            {
                c.A0 = 0x29U;
                goto L4;
            }
            // The new entity is built from this one with A0 = 0x29 and is given the same +12
            // value.
            c.A0 = 0x29U;
            c.A1 = c.S0;
            c.RA = 0x801B8EA4U;
            RNZ1_CreateEntityFromCurrentEntity(c, m);
            c.V0 = ram.ReadU32(c.S1 + 12U);
            ram.WriteU32(c.S0 + 12U, c.V0);
            goto L4;
        }
        // In step 1, after func_801B066C runs on the entity, +12 drops by +124 each call. Once it
        // is below -0x28000 (0xFFFD8000, signed), the step becomes 2. Starting at -0x10000 with
        // +124 = 0x4000, that takes 7 calls.
        c.A0 = c.S1;
        c.RA = 0x801B8EB8U;
        func_801B066C(c, m);
        c.V0 = 0xFFFD0000U;
        c.V1 = ram.ReadU32(c.S1 + 12U);
        c.A0 = ram.ReadU32(c.S1 + 124U);
        c.V0 |= 0x8000U;
        c.V1 -= c.A0;
        ram.WriteU32(c.S1 + 12U, c.V1);
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V1 == 0U)
        {
            goto L4;
        }
        c.V0 = ram.ReadU16(c.S1 + 44U);
        c.V0 += 1U;
        ram.WriteU16(c.S1 + 44U, (ushort)c.V0);
        goto L4;
    // Step 2 reads the first record's byte at +4 (0x80086FF0 + 52 × index). Once L4 has faded it
    // below 9, the entity is destroyed and L4 is skipped for this call.
    L2: ;
        c.A0 = c.S1;
        c.RA = 0x801B8EF8U;
        func_801B066C(c, m);
        c.V0 = ram.ReadU32(c.S1 + 100U);
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.At = 0x80080000U;
        c.At += c.V1;
        c.V0 = ram.ReadU8(c.At + 0x6FF0U);
        c.V0 = (uint)(c.V0 < 9U ? 1 : 0);
        if (c.V0 == 0U)
        {
            goto L4;
        }
    // The destroy path is also taken when the record request returned -1. It jumps straight to the
    // epilogue.
    L3: ;
        c.A0 = c.S1;
        c.RA = 0x801B8F38U;
        DestroyEntity_rnz1(c, m);
        goto L6;
    // At L4, T3 = +130 - +6 - the global halfword, which is 0 while both still hold their step-0
    // values. Each record's +10 and +22 become +34 and +46 minus T3, so if +6 has grown by 3, T3 =
    // -3 and both rise by 3.
    L4: ;
        c.V0 = ram.ReadU16(c.S1 + 130U);
        c.V1 = ram.ReadU16(c.S1 + 6U);
        c.A0 = ram.ReadU16(c.S6 + 14U);
        c.V0 -= c.V1;
        c.V1 = ram.ReadU32(c.S1 + 100U);
        c.T3 = c.V0 - c.A0;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 0x80080000U;
        c.V1 += 0x6FECU;
        c.A3 = c.V0 + c.V1;
        if (c.A3 == 0U)
        {
            c.T0 = 0U;
        }
        else
        {
            c.T0 = 0U;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = ram.ReadU16(c.A3 + 34U);
                c.V1 = ram.ReadU16(c.A3 + 46U);
                c.V0 -= c.T3;
                c.V1 -= c.T3;
                ram.WriteU16(c.A3 + 10U, (ushort)c.V0);
                // Odd records reduce the byte at +42 by 4 per call while it is at least 4, then
                // copy it to +28..+30, +40 and +41. Adding 0xFC to a byte subtracts 4.
                c.V0 = c.T0 & 1U;
                if (c.V0 == 0U)
                {
                    ram.WriteU16(c.A3 + 22U, (ushort)c.V1);
                }
                else
                {
                    ram.WriteU16(c.A3 + 22U, (ushort)c.V1);
                    c.V0 = ram.ReadU8(c.A3 + 42U);
                    c.V0 = (uint)(c.V0 < 4U ? 1 : 0);
                    if (c.V0 == 0U)
                    {
                        c.V0 = ram.ReadU8(c.A3 + 42U);
                        c.V0 += 0xFCU;
                        ram.WriteU8(c.A3 + 42U, (byte)c.V0);
                    }
                    c.V0 = ram.ReadU8(c.A3 + 42U);
                    ram.WriteU8(c.A3 + 41U, (byte)c.V0);
                    ram.WriteU8(c.A3 + 40U, (byte)c.V0);
                    ram.WriteU8(c.A3 + 30U, (byte)c.V0);
                    ram.WriteU8(c.A3 + 29U, (byte)c.V0);
                    ram.WriteU8(c.A3 + 28U, (byte)c.V0);
                    goto L5;
                }
                // Even records reduce +42 by 4 only while it is at least 8. Once it is below 9,
                // they also reduce +18 by 8 while it is at least 8 and copy it to +4..+6, +16 and
                // +17. From 0x80, +42 reaches 8 on call 30, and +4 falls from 0xFF to 7 on call
                // 60.
                c.V0 = ram.ReadU8(c.A3 + 42U);
                c.V0 = (uint)(c.V0 < 8U ? 1 : 0);
                if (c.V0 == 0U)
                {
                    c.V0 = ram.ReadU8(c.A3 + 42U);
                    c.V0 += 0xFCU;
                    ram.WriteU8(c.A3 + 42U, (byte)c.V0);
                }
                c.V1 = ram.ReadU8(c.A3 + 42U);
                c.V0 = ram.ReadU8(c.A3 + 42U);
                c.V1 = (uint)(c.V1 < 9U ? 1 : 0);
                ram.WriteU8(c.A3 + 41U, (byte)c.V0);
                ram.WriteU8(c.A3 + 40U, (byte)c.V0);
                ram.WriteU8(c.A3 + 30U, (byte)c.V0);
                ram.WriteU8(c.A3 + 29U, (byte)c.V0);
                if (c.V1 == 0U)
                {
                    ram.WriteU8(c.A3 + 28U, (byte)c.V0);
                }
                else
                {
                    ram.WriteU8(c.A3 + 28U, (byte)c.V0);
                    c.V0 = ram.ReadU8(c.A3 + 18U);
                    c.V0 = (uint)(c.V0 < 8U ? 1 : 0);
                    if (c.V0 == 0U)
                    {
                        c.V0 = ram.ReadU8(c.A3 + 18U);
                        c.V0 += 0xF8U;
                        ram.WriteU8(c.A3 + 18U, (byte)c.V0);
                    }
                    c.V0 = ram.ReadU8(c.A3 + 18U);
                    ram.WriteU8(c.A3 + 17U, (byte)c.V0);
                    ram.WriteU8(c.A3 + 16U, (byte)c.V0);
                    ram.WriteU8(c.A3 + 6U, (byte)c.V0);
                    ram.WriteU8(c.A3 + 5U, (byte)c.V0);
                    ram.WriteU8(c.A3 + 4U, (byte)c.V0);
                }
            // The link at +0 leads to the next record. T0 parity keeps odd and even records on
            // their own fade rules.
            L5: ;
                c.A3 = ram.ReadU32(c.A3);
                if (c.A3 == 0U)
                {
                    break;
                }
                c.T0 += 1U;
            }
            c.T0 += 1U;
        }
    // Reloads RA and S0-S6 from the frame and releases its 56 bytes. Every path ends here.
    L6: ;
        c.RA = ram.ReadU32(c.SP + 52U);
        c.S6 = ram.ReadU32(c.SP + 48U);
        c.S5 = ram.ReadU32(c.SP + 44U);
        c.S4 = ram.ReadU32(c.SP + 40U);
        c.S3 = ram.ReadU32(c.SP + 36U);
        c.S2 = ram.ReadU32(c.SP + 32U);
        c.S1 = ram.ReadU32(c.SP + 28U);
        c.S0 = ram.ReadU32(c.SP + 24U);
        c.SP += 56U;

        // Signed division giving MIPS DIV results: quotient in LO and remainder in HI. A zero
        // divisor leaves LO and HI unchanged, and 0x80000000 / -1 gives LO = 0x80000000, HI = 0
        // instead of relying on C# int division. Both cases call Bios.Break. Example: -30 / 7
        // gives LO = -4, HI = -2.
        static void DivideSigned(CpuContext c, IMemory m, uint dividend, uint divisor)
        {
            if (divisor != 0U)
            {
                if (dividend == 0x80000000U && divisor == uint.MaxValue)
                {
                    c.LO = 0x80000000U;
                    c.HI = 0U;
                }
                else
                {
                    c.LO = (uint)((int)dividend / (int)divisor);
                    c.HI = (uint)((int)dividend % (int)divisor);
                }
            }
            if (divisor == 0U)
            {
                Bios.Break(c, m);
            }
            // At is set to 0x80000000 on every call, whichever branch ran above.
            c.At = 0x80000000U;
            if (divisor == uint.MaxValue && dividend == 0x80000000U)
            {
                Bios.Break(c, m);
            }
        }
    }
}
