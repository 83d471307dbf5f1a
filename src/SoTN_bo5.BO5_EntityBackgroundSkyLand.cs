/*
 * Works on entity records in emulated memory through a CPU register context, with arguments in A0
 * and A1 and results in V0. Each method that calls others keeps RA and any saved registers it uses
 * in a frame cut from SP and restores them before returning. BO5_EntityBackgroundSkyLand sets up
 * its entity once and fills a linked list of records with fixed values and 62-wide spans. The
 * other three act on the entity whose address is held in a global word: one rewrites its halfword
 * at offset 44, one spawns up to a given count of new entities with randomized fields, and one
 * clamps its offset 6 against a limit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_bo5 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_EntityBackgroundSkyLand(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Builds a 24-byte frame holding the caller's S0 and RA, which L0 restores on every
            // exit path; S0 then keeps the entity pointer across the calls below.
            c.SP -= 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.RA);
            // All setup runs only while the halfword at offset 44 is zero; otherwise the method
            // goes straight to the restore at L0.
            c.V0 = a.ReadU16(c.S0 + 44);
            if (c.V0 == 0) {
                c.A0 = 2149056512;
                c.A0 += 1156;
                c.RA = 2149193908;
                BO5_InitializeEntity(c, m);
                c.A0 = 4;
                c.V0 = 2147745792;
                // The routine called here is fetched from a word in memory and run through
                // Dispatcher with A0 = 4 and A1 = 5; its result is taken as a signed 16-bit index.
                c.V0 = a.ReadU32(c.V0 - 14408);
                c.A1 = 5;
                c.RA = 2149193932;
                Dispatcher.Call(c, m, c.V0);
                c.V0 <<= 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                // An index of -1 (0xFFFF after sign extension) destroys the entity and ends setup.
                if (c.A1 != c.V0) {
                    c.V0 = c.A1 << 1;
                }
                else {
                    c.V0 = c.A1 << 1;
                    c.A0 = c.S0;
                    c.RA = 2149193960;
                    DestroyEntity_bo5(c, m);
                    goto L0;
                }
                // The shifts and adds give index*52: for index 2, 2*2+2 = 6, <<2 = 24, +2 = 26,
                // <<2 = 104, so A0 points 104 bytes past the fixed base.
                c.V0 += c.A1;
                c.V0 <<= 2;
                c.V0 += c.A1;
                c.V0 <<= 2;
                c.V1 = 2148007936;
                c.V1 += 28652;
                c.A0 = c.V0 + c.V1;
                c.A2 = 0;
                c.V0 = a.ReadU32(c.S0 + 52);
                c.V1 = 8388608;
                // The index is kept at offset 100 and bit 0x800000 is set in the word at offset 52
                // before any record is walked.
                a.WriteU32(c.S0 + 100, c.A1);
                c.V0 |= c.V1;
                // A0 is zero only if base plus offset wraps to zero; the flags are still stored,
                // but no record is touched.
                if (c.A0 == 0) {
                    a.WriteU32(c.S0 + 52, c.V0);
                }
                else {
                    a.WriteU32(c.S0 + 52, c.V0);
                    c.T4 = 15;
                    c.T3 = 197;
                    c.T2 = 65;
                    c.T1 = 127;
                    c.T0 = 169;
                    c.A3 = 198;
                    c.A1 = 192;
                    c.V1 = 228;
                    c.V0 = c.A2;
                    // Walks a list whose first word is the next pointer, stopping when it reads
                    // zero; Interrupts.Poll runs once per node.
                    do {
                        Interrupts.Poll(c, m);
                        // A2 grows by 62 per node, so offsets 8 and 32 get the previous edge and
                        // offsets 20 and 44 the new one: the first node spans 0 to 62, the second
                        // 62 to 124.
                        c.A2 += 62;
                        a.WriteU16(c.A0 + 32, (ushort)c.V0);
                        a.WriteU16(c.A0 + 8, (ushort)c.V0);
                        c.V0 = c.A2;
                        a.WriteU16(c.A0 + 44, (ushort)c.V0);
                        a.WriteU16(c.A0 + 20, (ushort)c.V0);
                        c.V0 = 16;
                        // The remaining fields get the same constants on every node, with 16 at
                        // offset 38 and zero at offset 50.
                        a.WriteU16(c.A0 + 26, (ushort)c.T4);
                        a.WriteU16(c.A0 + 14, (ushort)c.T3);
                        a.WriteU8(c.A0 + 36, (byte)c.T2);
                        a.WriteU8(c.A0 + 12, (byte)c.T2);
                        a.WriteU8(c.A0 + 48, (byte)c.T1);
                        a.WriteU8(c.A0 + 24, (byte)c.T1);
                        a.WriteU8(c.A0 + 25, (byte)c.T0);
                        a.WriteU8(c.A0 + 13, (byte)c.T0);
                        a.WriteU8(c.A0 + 49, (byte)c.A3);
                        a.WriteU8(c.A0 + 37, (byte)c.A3);
                        a.WriteU16(c.A0 + 22, (ushort)c.A1);
                        a.WriteU16(c.A0 + 10, (ushort)c.A1);
                        a.WriteU16(c.A0 + 46, (ushort)c.V1);
                        a.WriteU16(c.A0 + 34, (ushort)c.V1);
                        a.WriteU16(c.A0 + 38, (ushort)c.V0);
                        a.WriteU16(c.A0 + 50, (ushort)0);
                        c.A0 = a.ReadU32(c.A0);
                        if (c.A0 == 0) {
                            break;
                        }
                        c.V0 = c.A2;
                    } while (true);
                    // V0 is left at 62 times the number of nodes visited.
                    c.V0 = c.A2;
                }
            }
            L0:
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 24;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A19CC(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 - 15432);
            a.WriteU16(c.V0 + 82, (ushort)0);
            a.WriteU16(c.V0 + 80, (ushort)0);
            a.WriteU8(c.V0 + 125, (byte)0);
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 - 15432);
            // Only the low byte counts: an A0 of 0x1A3 stores 0xA3 (163) at offset 44, while
            // offsets 46, 80, 82 and the byte at 125 are zeroed.
            c.A0 = c.A0 & 255;
            a.WriteU16(c.V0 + 44, (ushort)c.A0);
            a.WriteU16(c.V0 + 46, (ushort)0);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A19FC(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // S2 holds the requested count, S3 a base added into offset 6 of each new entity, and
            // S1 counts attempts.
            c.SP -= 48;
            a.WriteU32(c.SP + 32, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 36, c.S3);
            c.S3 = c.A1;
            a.WriteU32(c.SP + 28, c.S1);
            c.S1 = 0;
            c.V0 = c.S2 & 255;
            a.WriteU32(c.SP + 40, c.RA);
            // The count is A0's low byte, 0 to 255, so only zero skips the loop.
            if ((int)c.V0 <= 0) {
                a.WriteU32(c.SP + 24, c.S0);
            }
            else {
                a.WriteU32(c.SP + 24, c.S0);
                do {
                    Interrupts.Poll(c, m);
                    // Each attempt asks BO5_AllocEntity for a slot between a fixed start and 6016
                    // bytes past it; a zero result skips the attempt, but it still counts toward
                    // the total.
                    c.A0 = 2148007936;
                    c.A0 -= 10152;
                    c.A1 = c.A0 + 6016;
                    c.RA = 2149194296;
                    BO5_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 != 0) {
                        // The slot is cleared by DestroyEntity_bo5 before BO5_MakeEntityFromId
                        // fills it from the global entity with id 34; the word at offset 52 is
                        // then overwritten.
                        c.A0 = c.S0;
                        c.RA = 2149194316;
                        DestroyEntity_bo5(c, m);
                        c.A0 = 34;
                        c.A1 = 2147942400;
                        c.A1 = a.ReadU32(c.A1 - 15432);
                        c.A2 = c.S0;
                        c.RA = 2149194336;
                        BO5_MakeEntityFromId(c, m);
                        c.V0 = 3357540352;
                        c.V0 |= 8192;
                        a.WriteU32(c.S0 + 52, c.V0);
                        c.RA = 2149194352;
                        Random_bo5(c, m);
                        // Offset 2 moves by (rand & 63) - 32, a spread of -32 to 31; offset 6
                        // gains S3 - 32 + (rand & 63), so S3 = 100 with a random 70 (masked to 6)
                        // adds 74.
                        c.V1 = a.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 & 63;
                        c.V1 -= 32;
                        c.V1 += c.V0;
                        a.WriteU16(c.S0 + 2, (ushort)c.V1);
                        c.RA = 2149194376;
                        Random_bo5(c, m);
                        c.V1 = 4294950912;
                        c.V0 = c.V0 & 63;
                        c.A0 = c.S3 - 32;
                        // The word at offset 12 is 0xFFFFC000, which is -16384 when read as
                        // signed.
                        a.WriteU32(c.S0 + 12, c.V1);
                        c.V1 = a.ReadU16(c.S0 + 6);
                        c.V0 += c.A0;
                        c.V1 += c.V0;
                        a.WriteU16(c.S0 + 6, (ushort)c.V1);
                        c.RA = 2149194412;
                        Random_bo5(c, m);
                        // A set low bit adds one to the halfword at 36; either way offset 44
                        // becomes 48.
                        c.V0 = c.V0 & 1;
                        if (c.V0 == 0) {
                            c.V0 = 48;
                        }
                        else {
                            c.V0 = 48;
                            c.V0 = a.ReadU16(c.S0 + 36);
                            c.V0 += 1;
                            a.WriteU16(c.S0 + 36, (ushort)c.V0);
                            c.V0 = 48;
                        }
                        a.WriteU16(c.S0 + 44, (ushort)c.V0);
                        c.RA = 2149194452;
                        Random_bo5(c, m);
                        // The random bit is stored at offset 48 and read back; when it is 1,
                        // offset 44 becomes 50 and a third bit picks the signs of offsets 140 and
                        // 8.
                        c.V0 = c.V0 & 1;
                        a.WriteU16(c.S0 + 48, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S0 + 48);
                        if (c.V0 == 0) {
                            c.V0 = 50;
                        }
                        else {
                            c.V0 = 50;
                            a.WriteU16(c.S0 + 44, (ushort)c.V0);
                            c.RA = 2149194484;
                            Random_bo5(c, m);
                            c.V0 = c.V0 & 1;
                            // Bit 1 stores 3328 at 140 and 0xFFFF3000 (-53248) at 8; bit 0 stores
                            // -3328 and 53248, so the two words always get opposite signs.
                            if (c.V0 == 0) {
                                c.V1 = 4294901760;
                            }
                            else {
                                c.V1 = 4294901760;
                                c.V1 |= 12288;
                                c.V0 = 3328;
                                a.WriteU32(c.S0 + 140, c.V0);
                                a.WriteU32(c.S0 + 8, c.V1);
                                goto L0;
                            }
                            c.V0 = 4294963968;
                            a.WriteU32(c.S0 + 140, c.V0);
                            c.V0 = 53248;
                            a.WriteU32(c.S0 + 8, c.V0);
                        }
                        // Runs for each entity actually created: while the global entity's offset
                        // 44 is 22, its word at 8 moves by 16384, up when offset 20 is nonzero and
                        // down when zero, so three spawns shift it by 49152.
                        L0:
                        c.A0 = 2147942400;
                        c.A0 = a.ReadU32(c.A0 - 15432);
                        c.V1 = a.ReadU16(c.A0 + 44);
                        c.V0 = 22;
                        if (c.V1 == c.V0) {
                            c.V0 = a.ReadU16(c.A0 + 20);
                            if (c.V0 != 0) {
                                c.V0 = a.ReadU32(c.A0 + 8);
                                c.V0 += 16384;
                            }
                            else {
                                c.V0 = a.ReadU32(c.A0 + 8);
                                c.V0 -= 16384;
                            }
                            a.WriteU32(c.A0 + 8, c.V0);
                        }
                    }
                    c.S1 += 1;
                    // The count is re-masked each pass and compared signed, so the loop makes
                    // exactly that many attempts.
                    c.V0 = c.S2 & 255;
                    c.V0 = (uint)((int)c.S1 < (int)c.V0 ? 1 : 0);
                } while (c.V0 != 0);
            }
            c.RA = a.ReadU32(c.SP + 40);
            c.S3 = a.ReadU32(c.SP + 36);
            c.S2 = a.ReadU32(c.SP + 32);
            c.S1 = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP += 48;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A1BA0(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP -= 32;
            a.WriteU32(c.SP + 24, c.RA);
            c.RA = 2149194672;
            // If bit 0 of BO5_UnkCollisionFunc3's result is set, the method returns 1 and changes
            // nothing.
            BO5_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                c.A0 = 2147942400;
                c.A0 = a.ReadU32(c.A0 - 15432);
                c.V1 = 2147942400;
                // Otherwise the signed halfword at offset 6 of the global entity plus a signed
                // global halfword is tested against 184; a sum below 184 returns 0.
                c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434);
                c.V0 = (uint)(short)a.ReadU16(c.A0 + 6);
                c.V0 += c.V1;
                c.V0 = (uint)((int)c.V0 < 184 ? 1 : 0);
                if (c.V0 == 0) {
                    c.A1 = c.V1;
                }
                else {
                    c.A1 = c.V1;
                    c.V0 = 0;
                    goto L0;
                }
                // At or past the limit, offset 6 becomes 183 minus the global value so the sum is
                // exactly 183, and the words at 8 and 12 are zeroed before returning 1; a global
                // 10 with offset 6 at 180 (sum 190) gives 173.
                c.V0 = 1;
                c.V1 = 183;
                c.V1 -= c.A1;
                a.WriteU16(c.A0 + 6, (ushort)c.V1);
                a.WriteU32(c.A0 + 8, 0);
                a.WriteU32(c.A0 + 12, 0);
            }
            L0:
            c.RA = a.ReadU32(c.SP + 24);
            c.SP += 32;
        }
    }
}
