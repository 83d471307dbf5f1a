/*
 * Runs one tick of a four-step sequence for the object whose pointer is stored in the global word
 * at 0x80070000 - 0x3c48. The u16 at object+46 is the step number, and the result is left in V0.
 * Step 0 obtains a chain of 52-byte records through a function pointer, records the chain's index
 * and address at object+100 and +124, and fills the first two records from object fields. Step 1
 * sets byte groups on the first record. Step 2 nudges the records on frame-counter intervals until
 * a counter reaches 39, and step 3 passes the first record to BO0_PrimDecreaseBrightness. V0 is 1
 * when step 0 gets -1 or step 3's call returns zero, and 0 otherwise.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo0
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO0_OwlKnightDeathAnim(CpuContext c, IMemory m)
        {
            // The reads and writes below go through the concrete memory type, so callers must pass
            // one.
            var mem = (PSMemory)m;
            // A1 holds the object pointer until step 0 reuses A1 for the record index.
            c.A1 = 0x80070000u;
            c.A1 = mem.ReadU32(c.A1 - 0x3c48u);
            // The 24-byte frame saves RA at SP+16; every path ends at L_800858D0, which restores
            // both.
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.V1 = mem.ReadU16(c.A1 + 46u);
            c.V0 = 1u;
            // Step 1 only sets V0 here and then falls past the else block to the code after it.
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                // V1 came from a u16, so "less than 2" means 0 or 1, and 1 was handled above.
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.A0 = 4u;
                        goto L_80085850;
                    }
                    c.A0 = 4u;
                    c.V0 = 0u;
                    goto L_800858D0;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = 3u;
                    goto L_80085720;
                }
                c.V0 = 3u;
                if (c.V1 == c.V0) {
                    c.V0 = 0u;
                    goto L_80085790;
                }
                // Steps above 3 return 0 and leave the object unchanged.
                c.V0 = 0u;
                goto L_800858D0;
    L_80085850:
                mem.WriteU16(c.A1 + 86u, 0);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3848u);
                c.A1 = 2u;
                c.RA = 0x801ca2ccu;
                Dispatcher.Call(c, mem, c.V0);
                // The result is sign-extended from 16 bits, so a return of 0x0000FFFF becomes -1
                // and makes this tick return 1 without advancing the step.
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.A1 == c.V0) {
                    c.V0 = c.A1 << 1;
                    goto L_800859E0;
                }
                // The index is multiplied by 52 through 2a, 3a, 12a, 13a and 52a. For example,
                // index 3 gives 156 and a record at 0x80086fec + 156.
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6fecu;
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU32(c.A0 - 0x3c48u);
                c.A2 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.A0 + 52u);
                c.V1 = 0x800000u;
                mem.WriteU32(c.A0 + 100u, c.A1);
                mem.WriteU32(c.A0 + 124u, c.A2);
                // Bit 0x800000 is set in the flags word at object+52 on both branches.
                c.V0 = c.V0 | c.V1;
                if (c.A2 == 0u) {
                    mem.WriteU32(c.A0 + 52u, c.V0);
                } else {
                    mem.WriteU32(c.A0 + 52u, c.V0);
                    c.A3 = 72u;
                    c.A1 = 112u;
                    c.A0 = 128u;
                    c.V0 = 18u;
                    // The loop walks the chain through the next pointer at record offset 0 until
                    // it reads zero, calling Interrupts.Poll on each pass.
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, mem);
                        mem.WriteU16(c.A2 + 26u, (ushort)c.V0);
                        c.V0 = 0x80180000u;
                        // Every record gets the u16 at 0x80180000+1698 plus one at +14.
                        c.V0 = mem.ReadU16(c.V0 + 1698u);
                        mem.WriteU8(c.A2 + 12u, (byte)c.A3);
                        mem.WriteU8(c.A2 + 24u, (byte)c.A1);
                        mem.WriteU8(c.A2 + 36u, (byte)c.A3);
                        mem.WriteU8(c.A2 + 48u, (byte)c.A1);
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3c48u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.A2 + 14u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.V1 + 20u);
                        // A nonzero object+20 puts +8 at object+2 plus 13 and +20 at object+2
                        // minus 27, and zero mirrors this. For example, 100 gives 113 and 73 when
                        // nonzero, or 87 and 127 when zero. Both values are read back after their
                        // 16-bit stores, so +32 and +44 copy the truncated values.
                        if (c.V0 != 0u) {
                            c.V1 = mem.ReadU16(c.V1 + 2u);
                            c.V0 = c.V1 + 13u;
                            mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.A2 + 8u);
                            c.V1 = c.V1 - 27u;
                        } else {
                            c.V1 = mem.ReadU16(c.V1 + 2u);
                            c.V0 = c.V1 - 13u;
                            mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.A2 + 8u);
                            c.V1 = c.V1 + 27u;
                        }
                        mem.WriteU16(c.A2 + 20u, (ushort)c.V1);
                        c.V1 = mem.ReadU16(c.A2 + 20u);
                        mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
                        mem.WriteU16(c.A2 + 44u, (ushort)c.V1);
                        // Twelve bytes in four three-byte groups are set to 128.
                        mem.WriteU8(c.A2 + 40u, (byte)c.A0);
                        mem.WriteU8(c.A2 + 28u, (byte)c.A0);
                        mem.WriteU8(c.A2 + 16u, (byte)c.A0);
                        mem.WriteU8(c.A2 + 4u, (byte)c.A0);
                        mem.WriteU8(c.A2 + 41u, (byte)c.A0);
                        mem.WriteU8(c.A2 + 29u, (byte)c.A0);
                        mem.WriteU8(c.A2 + 17u, (byte)c.A0);
                        mem.WriteU8(c.A2 + 5u, (byte)c.A0);
                        mem.WriteU8(c.A2 + 42u, (byte)c.A0);
                        mem.WriteU8(c.A2 + 30u, (byte)c.A0);
                        mem.WriteU8(c.A2 + 18u, (byte)c.A0);
                        mem.WriteU8(c.A2 + 6u, (byte)c.A0);
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3c48u);
                        c.V1 = mem.ReadU16(c.V0 + 36u);
                        c.V0 = 1030u;
                        // Clearing +31 resets the counter that step 2 compares with 39.
                        mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
                        mem.WriteU8(c.A2 + 31u, 0);
                        mem.WriteU16(c.A2 + 38u, (ushort)c.V1);
                        c.A2 = mem.ReadU32(c.A2);
                        if (c.A2 == 0u) {
                            break;
                        }
                        c.V0 = 18u;
                    }
                    c.V0 = 18u;
                }
                // The first record gets 128 at +13 and +25 and 138 at +37 and +49.
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3c48u);
                c.A2 = mem.ReadU32(c.V0 + 124u);
                c.V1 = 128u;
                mem.WriteU8(c.A2 + 13u, (byte)c.V1);
                c.V0 = mem.ReadU8(c.A2 + 13u);
                mem.WriteU8(c.A2 + 25u, (byte)c.V1);
                c.V0 = c.V0 + 10u;
                mem.WriteU8(c.A2 + 37u, (byte)c.V0);
                mem.WriteU8(c.A2 + 49u, (byte)c.V0);
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3c48u);
                // +10 and +22 become object+6 minus 16, and +34 and +46 become that value plus 10.
                // For example, 200 gives 184 and 194. +50 also gets 49 ORed in.
                c.A0 = mem.ReadU16(c.V0 + 6u);
                c.V0 = mem.ReadU16(c.A2 + 50u);
                mem.WriteU8(c.A2 + 31u, 0);
                c.A0 = c.A0 - 16u;
                mem.WriteU16(c.A2 + 10u, (ushort)c.A0);
                c.V1 = mem.ReadU16(c.A2 + 10u);
                c.V0 = c.V0 | 49u;
                mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
                mem.WriteU16(c.A2 + 22u, (ushort)c.A0);
                c.V1 = c.V1 + 10u;
                mem.WriteU16(c.A2 + 34u, (ushort)c.V1);
                mem.WriteU16(c.A2 + 46u, (ushort)c.V1);
                // The second record in the chain gets 138 at +13 and +25, 176 at +37 and +49,
                // object+6 minus 6 at +10 and +22, and that value plus 38 at +34 and +46.
                c.A2 = mem.ReadU32(c.A2);
                c.V0 = 138u;
                mem.WriteU8(c.A2 + 13u, (byte)c.V0);
                mem.WriteU8(c.A2 + 25u, (byte)c.V0);
                c.V0 = 176u;
                mem.WriteU8(c.A2 + 37u, (byte)c.V0);
                mem.WriteU8(c.A2 + 49u, (byte)c.V0);
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3c48u);
                c.V0 = mem.ReadU16(c.V0 + 6u);
                c.V0 = c.V0 - 6u;
                mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
                c.V1 = mem.ReadU16(c.A2 + 10u);
                mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
                c.V1 = c.V1 + 38u;
                mem.WriteU16(c.A2 + 34u, (ushort)c.V1);
                mem.WriteU16(c.A2 + 46u, (ushort)c.V1);
                goto L_80085908;
            }
            // Step 1 sets bytes +4 to +6 of the first record to 32 and +28 to +30 to 160. The word
            // copies then duplicate them into +16 to +19 and +40 to +43, which also carries the
            // bytes at +7 and +31.
            c.A2 = mem.ReadU32(c.A1 + 124u);
            c.V0 = 32u;
            mem.WriteU8(c.A2 + 6u, (byte)c.V0);
            mem.WriteU8(c.A2 + 5u, (byte)c.V0);
            mem.WriteU8(c.A2 + 4u, (byte)c.V0);
            c.V0 = 160u;
            mem.WriteU8(c.A2 + 30u, (byte)c.V0);
            mem.WriteU8(c.A2 + 29u, (byte)c.V0);
            mem.WriteU8(c.A2 + 28u, (byte)c.V0);
            c.V0 = mem.ReadU32(c.A2 + 4u);
            c.V1 = mem.ReadU32(c.A2 + 28u);
            mem.WriteU32(c.A2 + 16u, c.V0);
            mem.WriteU32(c.A2 + 40u, c.V1);
            goto L_80085908;
    L_80085720:
            c.V0 = 0xaaaa0000u;
            c.A0 = 0x80040000u;
            c.A0 = mem.ReadU32(c.A0 - 0x3668u);
            c.V0 = c.V0 | 0xaaabu;
            ulong b = (ulong)c.A0 * (ulong)c.V0;
            c.LO = (uint)b;
            c.HI = (uint)(b >> 32);
            c.A2 = mem.ReadU32(c.A1 + 124u);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 2;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            if (c.A0 == c.V0) {
                c.V0 = mem.ReadU16(c.A2 + 10u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
                mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
            }
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3668u);
            // When the counter's low two bits are zero, fields of the first record are incremented
            // with their partner offsets mirrored. A2 then moves to the second record and its +13
            // and +10 are incremented.
            c.V0 = c.V0 & 3u;
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU8(c.A2 + 13u);
                c.A0 = mem.ReadU8(c.A2 + 37u);
                c.V1 = mem.ReadU16(c.A2 + 46u);
                c.A1 = mem.ReadU8(c.A2 + 31u);
                c.V0 = c.V0 + 1u;
                c.A0 = c.A0 + 1u;
                c.V1 = c.V1 + 1u;
                c.A1 = c.A1 + 1u;
                mem.WriteU8(c.A2 + 13u, (byte)c.V0);
                mem.WriteU8(c.A2 + 25u, (byte)c.V0);
                mem.WriteU8(c.A2 + 37u, (byte)c.A0);
                mem.WriteU8(c.A2 + 49u, (byte)c.A0);
                mem.WriteU16(c.A2 + 46u, (ushort)c.V1);
                mem.WriteU16(c.A2 + 34u, (ushort)c.V1);
                mem.WriteU8(c.A2 + 31u, (byte)c.A1);
                c.A2 = mem.ReadU32(c.A2);
                c.V0 = mem.ReadU8(c.A2 + 13u);
                c.V1 = mem.ReadU16(c.A2 + 10u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 + 1u;
                mem.WriteU8(c.A2 + 13u, (byte)c.V0);
                mem.WriteU8(c.A2 + 25u, (byte)c.V0);
                mem.WriteU16(c.A2 + 10u, (ushort)c.V1);
                mem.WriteU16(c.A2 + 22u, (ushort)c.V1);
            }
            // +31 is read from whichever record A2 now holds: the second if the block above ran,
            // otherwise the first. Below 39, the tick returns 0 and stays in step 2.
            c.V0 = mem.ReadU8(c.A2 + 31u);
            c.V0 = (uint)(c.V0 < 39u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 0u;
                goto L_800858D0;
            }
            c.V0 = 0u;
    // Shared tail for steps 0, 1 and 2: the step number is incremented and the tick returns 0.
    L_80085908:
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3c48u);
            c.V0 = mem.ReadU16(c.V1 + 46u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.V1 + 46u, (ushort)c.V0);
            goto L_800858F0;
    L_80085790:
            c.A0 = mem.ReadU32(c.A1 + 124u);
            c.A1 = 6u;
            c.RA = 0x801ca604u;
            BO0_PrimDecreaseBrightness(c, mem);
            if (c.V0 != 0u) {
                c.V0 = 0u;
                goto L_800858D0;
            }
            c.V0 = 0u;
    L_800859E0:
            c.V0 = 1u;
            goto L_800858D0;
    L_800858F0:
            c.V0 = 0u;
    L_800858D0:
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
