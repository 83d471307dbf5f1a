/*
 * Drives an entity that owns a block of 12 records, each 52 bytes long. The step halfword at +44
 * picks the phase. In setup (step 0) it gets a record index from a function loaded from a fixed
 * word, then initializes the entity. It seeds each record with jittered coordinates, two step
 * values derived from RBO8_UnkEntityFunc0 and a countdown. Last, it gives the entity a value at +8
 * and a per-frame step at +128, whose signs follow the halfword at +48. Each step-1 frame counts
 * the lifetime at +124 toward destruction, may run a one-time block gated by +60, and advances all
 * 12 records.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo8 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_EntityEnemyBlood(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Reserves a 40-byte frame. The saved S0–S4 and RA are reloaded only at the shared exit
        // label, so every path, early returns included, must leave through it.
        c.SP = unchecked(c.SP - 40u);
        mem.WriteU32(unchecked(c.SP + 20u), c.S1);
        // S1 holds the entity pointer for the whole method, and every +N offset below is relative
        // to it.
        c.S1 = c.A0;
        mem.WriteU32(unchecked(c.SP + 36u), c.RA);
        mem.WriteU32(unchecked(c.SP + 32u), c.S4);
        mem.WriteU32(unchecked(c.SP + 28u), c.S3);
        mem.WriteU32(unchecked(c.SP + 24u), c.S2);
        mem.WriteU32(unchecked(c.SP + 16u), c.S0);
        // Step 0 runs setup and step 1 runs the per-frame update. Any other step value jumps to
        // the exit with nothing changed.
        c.V1 = mem.ReadU16(unchecked(c.S1 + 44u));
        if (c.V1 == 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                goto L_80193C7C;
            }
            goto L_80193BB0;
        }
        // A0 = 17 and A1 = 12 go to a function whose address is read from a fixed memory word, so
        // the target is resolved at run time by the dispatcher.
        c.A0 = 17u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(unchecked(c.V0 - 14368u));
        c.A1 = 12u;
        c.RA = 0x801A45A0U;
        Dispatcher.Call(c, m, c.V0);
        // Shifting left and then arithmetically right by 16 sign-extends the result's low
        // halfword, so 0xFFFF becomes -1. That is the failure value tested next, and it sends the
        // entity straight to DestroyEntity_rbo8.
        c.V0 = unchecked(c.V0 << 16);
        c.S2 = unchecked((uint)((int)c.V0 >> 16));
        c.V0 = 4294967295u;
        if (c.S2 == c.V0) {
            goto L_80193C48;
        }
        // S3 starts at 768 and drops by 64 per record, which gives each record a different first
        // argument for RBO8_UnkEntityFunc0.
        c.A0 = 2149056512u;
        c.A0 = unchecked(c.A0 + 2568u);
        c.S3 = 768u;
        c.RA = 0x801A45C4U;
        RBO8_InitializeEntity(c, m);
        c.A0 = 2148007936u;
        c.A0 = unchecked(c.A0 + 28702u);
        // V0 becomes 13 * index here and 52 * index after the later shift. So S0 lands 28702 bytes
        // past the fixed base, inside this index's record; index 3 adds 156 bytes. The index is
        // kept at +100 so update frames can find the same block.
        c.V0 = unchecked(c.S2 << 1);
        c.V0 = unchecked(c.V0 + c.S2);
        c.V0 = unchecked(c.V0 << 2);
        c.V0 = unchecked(c.V0 + c.S2);
        mem.WriteU32(unchecked(c.S1 + 100u), c.S2);
        c.S2 = 12u;
        c.V0 = unchecked(c.V0 << 2);
        c.S0 = unchecked(c.V0 + c.A0);
        // S4 caches the halfword at +48. Zero versus nonzero chooses the angle formula in the loop
        // and the signs written after it.
        c.S4 = mem.ReadU16(unchecked(c.S1 + 48u));
        c.V0 = 1u;
        // +60 = 1 arms the one-time block in the update phase. +124 = 48 is the lifetime, so the
        // entity is destroyed on its 48th update frame.
        mem.WriteU16(unchecked(c.S1 + 60u), unchecked((ushort)c.V0));
        c.V0 = 48u;
        mem.WriteU16(unchecked(c.S1 + 124u), unchecked((ushort)c.V0));
        c.V0 = 8u;
        mem.WriteU8(unchecked(c.S1 + 71u), unchecked((byte)c.V0));
        c.V0 = 192u;
        mem.WriteU16(unchecked(c.S1 + 36u), unchecked((ushort)c.V0));
        c.V0 = mem.ReadU32(unchecked(c.S1 + 52u));
        c.V1 = 8388608u;
        mem.WriteU16(unchecked(c.S1 + 84u), unchecked((ushort)0u));
        mem.WriteU8(unchecked(c.S1 + 70u), unchecked((byte)0u));
        // Bit 0x800000 is ORed into the existing word at +52, so its other bits are kept.
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(unchecked(c.S1 + 52u), c.V0);
        // Seeds 12 records while S2 counts down from 12. S0 advances 52 bytes per pass, and each
        // record's fields sit at offsets -46 through 0 from it.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.RA = 0x801A4630U;
            Random_rbo8(c, m);
            // (rand & 7) - 5 gives an offset from -5 to +2, which is added to the entity's
            // halfword at +2. The same is done with +6 just below.
            c.V0 = c.V0 & 7u;
            c.V1 = mem.ReadU16(unchecked(c.S1 + 2u));
            c.V0 = unchecked(c.V0 - 5u);
            c.V1 = unchecked(c.V1 + c.V0);
            mem.WriteU16(unchecked(c.S0 - 42u), unchecked((ushort)c.V1));
            c.RA = 0x801A4648U;
            Random_rbo8(c, m);
            c.V1 = 4u;
            c.V0 = c.V0 & 7u;
            c.A0 = mem.ReadU16(unchecked(c.S1 + 6u));
            c.V0 = unchecked(c.V0 - 5u);
            // The words at -34 and -30 start at zero because the update phase accumulates into
            // them every frame.
            mem.WriteU32(unchecked(c.S0 - 34u), 0u);
            mem.WriteU32(unchecked(c.S0 - 30u), 0u);
            // Both bytes at -38 and -37 start at 4, and the update phase lowers them by one on
            // each countdown expiry.
            mem.WriteU8(unchecked(c.S0 - 38u), unchecked((byte)c.V1));
            mem.WriteU8(unchecked(c.S0 - 37u), unchecked((byte)c.V1));
            c.A0 = unchecked(c.A0 + c.V0);
            // With S4 zero the first argument is 2880 - S3, otherwise S3 + 3264. Because S3 runs
            // 768, 704, …, 64, the records get 2112 up to 2816, or 4032 down to 3328.
            if (c.S4 == 0u) {
                mem.WriteU16(unchecked(c.S0 - 40u), unchecked((ushort)c.A0));
            } else {
                mem.WriteU16(unchecked(c.S0 - 40u), unchecked((ushort)c.A0));
                c.RA = 0x801A467CU;
                Random_rbo8(c, m);
                c.A0 = unchecked(c.S3 + 3264u);
                goto L_80193C20;
            }
            c.RA = 0x801A468CU;
            Random_rbo8(c, m);
            c.A0 = 2880u;
            c.A0 = unchecked(c.A0 - c.S3);
            L_80193C20:
            c.V0 = c.V0 & 15u;
            c.V0 = unchecked(c.V0 << 4);
            c.A1 = unchecked(c.V0 + 384u);
            c.RA = 0x801A46A4U;
            RBO8_UnkEntityFunc0(c, m);
            // After RBO8_UnkEntityFunc0 returns, the entity's words at +8 and +12 are copied into
            // the record at -26 and -22.
            c.V0 = mem.ReadU32(unchecked(c.S1 + 8u));
            mem.WriteU32(unchecked(c.S0 - 26u), c.V0);
            c.V0 = mem.ReadU32(unchecked(c.S1 + 12u));
            c.A0 = mem.ReadU32(unchecked(c.S0 - 26u));
            // For a negative word, adding 63 before the arithmetic shift by 6 makes the division
            // by 64 round toward zero. For example, -130 becomes -67, which shifts to -2, and -10
            // receives its negation, 2.
            if ((int)c.A0 >= 0) {
                mem.WriteU32(unchecked(c.S0 - 22u), c.V0);
            } else {
                mem.WriteU32(unchecked(c.S0 - 22u), c.V0);
                c.A0 = unchecked(c.A0 + 63u);
            }
            // The constant built here is 0x2AAAAAAB. The high half of the signed product, shifted
            // right by 3 and minus the sign bit, divides the word at -22 by 48 toward zero. For 96
            // the high half is 16, the shift gives 2, and -6 receives 3072 - 2 = 3070.
            c.V0 = 715784192u;
            c.V1 = mem.ReadU32(unchecked(c.S0 - 22u));
            c.V0 = c.V0 | 43691u;
            long product = unchecked((long)(int)c.V1 * (long)(int)c.V0);
            c.LO = unchecked((uint)(product));
            c.HI = unchecked((uint)(product >> 32));
            c.S3 = unchecked(c.S3 - 64u);
            c.S2 = unchecked(c.S2 - 1u);
            c.V0 = unchecked((uint)((int)c.A0 >> 6));
            c.V0 = unchecked(0u - c.V0);
            c.V1 = unchecked((uint)((int)c.V1 >> 31));
            mem.WriteU32(unchecked(c.S0 - 10u), c.V0);
            c.V0 = c.HI;
            c.V0 = unchecked((uint)((int)c.V0 >> 3));
            c.V0 = unchecked(c.V0 - c.V1);
            c.V0 = unchecked(0u - c.V0);
            c.V0 = unchecked(c.V0 + 3072u);
            mem.WriteU32(unchecked(c.S0 - 6u), c.V0);
            c.RA = 0x801A470CU;
            // (rand & 7) + 7 gives a countdown from 7 to 14. It is written to -18, the live count,
            // and to -16, the reload value the update phase uses.
            Random_rbo8(c, m);
            c.V0 = c.V0 & 7u;
            c.V0 = unchecked(c.V0 + 7u);
            mem.WriteU16(unchecked(c.S0 - 16u), unchecked((ushort)c.V0));
            mem.WriteU16(unchecked(c.S0 - 18u), unchecked((ushort)c.V0));
            // -46, -44 and -45 receive 128, 16 and 0. The halfword at offset 0 gets 2, and -12
            // copies the entity's halfword at +36.
            c.V0 = 128u;
            mem.WriteU8(unchecked(c.S0 - 46u), unchecked((byte)c.V0));
            c.V0 = 16u;
            mem.WriteU8(unchecked(c.S0 - 44u), unchecked((byte)c.V0));
            mem.WriteU8(unchecked(c.S0 - 45u), unchecked((byte)0u));
            c.V1 = mem.ReadU16(unchecked(c.S1 + 36u));
            c.V0 = 2u;
            mem.WriteU16(unchecked(c.S0 + 0u), unchecked((ushort)c.V0));
            // The store to -12 appears on both sides of the test, so the last record gets it
            // before the loop breaks.
            if (c.S2 == 0u) {
                mem.WriteU16(unchecked(c.S0 - 12u), unchecked((ushort)c.V1));
                break;
            }
            mem.WriteU16(unchecked(c.S0 - 12u), unchecked((ushort)c.V1));
            c.S0 = unchecked(c.S0 + 52u);
        }
        // S4 zero gives +8 = -81920 with +128 = 512, and S4 nonzero gives +8 = 81920 with +128 =
        // -512. +12 is cleared on both paths.
        if (c.S4 == 0u) {
            c.V0 = 65536u;
        } else {
            c.V0 = 65536u;
            c.V0 = c.V0 | 16384u;
            mem.WriteU32(unchecked(c.S1 + 8u), c.V0);
            c.V0 = 4294966784u;
            goto L_80193D98;
        }
        c.V0 = 4294836224u;
        c.V0 = c.V0 | 49152u;
        mem.WriteU32(unchecked(c.S1 + 8u), c.V0);
        c.V0 = 512u;
        L_80193D98:
        mem.WriteU32(unchecked(c.S1 + 128u), c.V0);
        mem.WriteU32(unchecked(c.S1 + 12u), 0u);
        // Setup exits here, so the records are not advanced on the setup frame.
        goto L_80193C7C;
        L_80193BB0:
        c.V0 = mem.ReadU16(unchecked(c.S1 + 124u));
        // The lifetime is decremented and compared on its low 16 bits. Reaching zero falls through
        // to destruction; any other value continues with the frame's work.
        c.V0 = unchecked(c.V0 - 1u);
        mem.WriteU16(unchecked(c.S1 + 124u), unchecked((ushort)c.V0));
        c.V0 = unchecked(c.V0 & 65535u);
        if (c.V0 != 0u) {
            goto L_80193C90;
        }
        L_80193C48:
        c.A0 = c.S1;
        c.RA = 0x801A47A4U;
        DestroyEntity_rbo8(c, m);
        goto L_80193C7C;
        L_80193C90:
        c.V0 = mem.ReadU16(unchecked(c.S1 + 60u));
        if (c.V0 == 0u) {
            c.V1 = 33554432u;
        } else {
            c.V1 = 33554432u;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(unchecked(c.V0 + 12076u));
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0u) {
                c.A0 = c.S1;
            } else {
                c.A0 = c.S1;
                // +8 advances by +128, and the old halfword at +2 is saved in S0 before the
                // fixed-address routine runs on the entity. That lets the change it makes to +2 be
                // measured.
                c.V0 = mem.ReadU32(unchecked(c.S1 + 8u));
                c.V1 = mem.ReadU32(unchecked(c.S1 + 128u));
                c.S0 = mem.ReadU16(unchecked(c.S1 + 2u));
                c.V0 = unchecked(c.V0 + c.V1);
                mem.WriteU32(unchecked(c.S1 + 8u), c.V0);
                c.RA = 0x801A47ECU;
                Dispatcher.Call(c, m, 2149176676u);
                c.V0 = mem.ReadU16(unchecked(c.S1 + 2u));
                // old - new is tested as a signed 16-bit value and negated when negative, which
                // gives its magnitude. A change from 97 to 100 gives -3, which becomes 3.
                c.V1 = unchecked(c.S0 - c.V0);
                c.V0 = unchecked(c.V1 << 16);
                if ((int)c.V0 >= 0) {
                    c.S0 = c.V1;
                } else {
                    c.S0 = c.V1;
                    c.S0 = unchecked(0u - c.V1);
                }
                c.V0 = mem.ReadU16(unchecked(c.S1 + 124u));
                // While +124 is at least 17, that magnitude accumulates in +126 and the bytes +70
                // and +71 are rebuilt from it. With +126 = 40, +70 becomes 20 and +71 becomes 40/4
                // + 8 = 18; only low bytes are stored.
                c.V0 = (uint)((c.V0 < 17u) ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = mem.ReadU16(unchecked(c.S1 + 126u));
                    c.V0 = unchecked(c.S0 + c.V0);
                    mem.WriteU16(unchecked(c.S1 + 126u), unchecked((ushort)c.V0));
                    c.V0 = mem.ReadU16(unchecked(c.S1 + 126u));
                    c.V1 = mem.ReadU16(unchecked(c.S1 + 126u));
                    c.V0 = unchecked(c.V0 >> 1);
                    c.V1 = unchecked(c.V1 >> 2);
                    c.V1 = unchecked(c.V1 + 8u);
                    mem.WriteU8(unchecked(c.S1 + 70u), unchecked((byte)c.V0));
                    mem.WriteU8(unchecked(c.S1 + 71u), unchecked((byte)c.V1));
                } else {
                    mem.WriteU16(unchecked(c.S1 + 60u), unchecked((ushort)0u));
                }
                // A zero byte at +72 skips the global block and leaves +60 as it is.
                c.V0 = mem.ReadU8(unchecked(c.S1 + 72u));
                if (c.V0 == 0u) {
                    goto L_80193D74;
                }
                c.V1 = 2147942400u;
                c.V1 = unchecked(c.V1 + 12150u);
                c.V0 = mem.ReadU16(c.V1);
                // The fixed global halfword acts as a latch, and only a caller that reads it as
                // zero does the following. It sets it to 1 and writes 8 to the next halfword. It
                // then calls a function loaded from a fixed word with A0 = 60 and A1 = 4, and a
                // nonzero return doubles the 8 to 16.
                if (c.V0 != 0u) {
                    c.A0 = 60u;
                } else {
                    c.A0 = 60u;
                    c.V0 = 1u;
                    mem.WriteU16(c.V1, unchecked((ushort)c.V0));
                    c.V1 = 2147745792u;
                    c.V1 = mem.ReadU32(unchecked(c.V1 - 14236u));
                    c.V0 = 8u;
                    c.At = 2147942400u;
                    mem.WriteU16(unchecked(c.At + 12152u), unchecked((ushort)c.V0));
                    c.A1 = 4u;
                    c.RA = 0x801A489CU;
                    Dispatcher.Call(c, m, c.V1);
                    if (c.V0 != 0u) {
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU16(unchecked(c.V0 + 12152u));
                        c.V0 = unchecked(c.V0 << 1);
                        c.At = 2147942400u;
                        mem.WriteU16(unchecked(c.At + 12152u), unchecked((ushort)c.V0));
                    }
                }
                // This global word is incremented on every pass through the +72 branch, whether or
                // not the latch was already set.
                c.V1 = 2147942400u;
                c.V1 = unchecked(c.V1 + 12080u);
                c.V0 = mem.ReadU32(c.V1);
                c.V0 = unchecked(c.V0 + 1u);
                mem.WriteU32(c.V1, c.V0);
            }
            mem.WriteU16(unchecked(c.S1 + 60u), unchecked((ushort)0u));
        }
        L_80193D74:
        c.A0 = 2148007936u;
        c.A0 = unchecked(c.A0 + 28684u);
        c.V1 = mem.ReadU32(unchecked(c.S1 + 100u));
        c.S2 = 12u;
        c.V0 = unchecked(c.V1 << 1);
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = unchecked(c.V0 << 2);
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = unchecked(c.V0 << 2);
        c.A2 = unchecked(c.V0 + c.A0);
        // Advances all 12 records every update frame, whatever happened in the +60 block.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(unchecked(c.A2 - 24u));
            c.V1 = mem.ReadU16(unchecked(c.A2 - 22u));
            c.A0 = mem.ReadU32(unchecked(c.A2 + 8u));
            c.A1 = mem.ReadU32(unchecked(c.A2 + 12u));
            // The halfword at -14 lies inside the word at -16, and the one at -10 lies inside -12.
            // The current -24 and -22 values are written into them before those words are read and
            // added to. Reading -14 and -10 afterwards yields the moved values, which are stored
            // back to -24 and -22.
            mem.WriteU16(unchecked(c.A2 - 14u), unchecked((ushort)c.V0));
            c.V0 = mem.ReadU32(unchecked(c.A2 - 8u));
            mem.WriteU16(unchecked(c.A2 - 10u), unchecked((ushort)c.V1));
            c.V1 = mem.ReadU32(unchecked(c.A2 - 4u));
            // -8 first grows by +8 and -4 by +12. Then -16 grows by the new -8, and -12 by the new
            // -4.
            c.V0 = unchecked(c.V0 + c.A0);
            mem.WriteU32(unchecked(c.A2 - 8u), c.V0);
            c.V0 = mem.ReadU32(unchecked(c.A2 - 16u));
            c.A0 = mem.ReadU32(unchecked(c.A2 - 8u));
            c.V1 = unchecked(c.V1 + c.A1);
            mem.WriteU32(unchecked(c.A2 - 4u), c.V1);
            c.V1 = mem.ReadU32(unchecked(c.A2 - 12u));
            c.A1 = mem.ReadU32(unchecked(c.A2 - 4u));
            c.V0 = unchecked(c.V0 + c.A0);
            mem.WriteU32(unchecked(c.A2 - 16u), c.V0);
            c.A0 = mem.ReadU16(unchecked(c.A2 - 14u));
            c.V0 = mem.ReadU16(unchecked(c.A2 + 0u));
            c.V1 = unchecked(c.V1 + c.A1);
            mem.WriteU32(unchecked(c.A2 - 12u), c.V1);
            c.V1 = mem.ReadU16(unchecked(c.A2 - 10u));
            // The countdown at offset 0 is decremented and tested on its low 16 bits. On expiry
            // with byte -20 nonzero, -20 and -19 each drop by one. When -20 lands on an even
            // value, -24 and -22 each gain 1. The countdown then reloads from +2. Starting at 4,
            // -20 goes 3, 2, 1, 0, so the gain happens twice.
            c.V0 = unchecked(c.V0 - 1u);
            mem.WriteU16(unchecked(c.A2 + 0u), unchecked((ushort)c.V0));
            c.V0 = unchecked(c.V0 << 16);
            mem.WriteU16(unchecked(c.A2 - 24u), unchecked((ushort)c.A0));
            if (c.V0 != 0u) {
                mem.WriteU16(unchecked(c.A2 - 22u), unchecked((ushort)c.V1));
            } else {
                mem.WriteU16(unchecked(c.A2 - 22u), unchecked((ushort)c.V1));
                c.V0 = mem.ReadU8(unchecked(c.A2 - 20u));
                // When -20 is already zero, the countdown is not reloaded and keeps decrementing
                // past 0 to 65535.
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU8(unchecked(c.A2 - 19u));
                    c.V1 = mem.ReadU8(unchecked(c.A2 - 20u));
                    c.V0 = unchecked(c.V0 - 1u);
                    // Adding 255 and storing one byte subtracts 1 modulo 256.
                    c.V1 = unchecked(c.V1 + 255u);
                    mem.WriteU8(unchecked(c.A2 - 20u), unchecked((byte)c.V1));
                    c.V1 = c.V1 & 1u;
                    if (c.V1 != 0u) {
                        mem.WriteU8(unchecked(c.A2 - 19u), unchecked((byte)c.V0));
                    } else {
                        mem.WriteU8(unchecked(c.A2 - 19u), unchecked((byte)c.V0));
                        c.V0 = mem.ReadU16(unchecked(c.A2 - 24u));
                        c.V1 = mem.ReadU16(unchecked(c.A2 - 22u));
                        c.V0 = unchecked(c.V0 + 1u);
                        c.V1 = unchecked(c.V1 + 1u);
                        mem.WriteU16(unchecked(c.A2 - 24u), unchecked((ushort)c.V0));
                        mem.WriteU16(unchecked(c.A2 - 22u), unchecked((ushort)c.V1));
                    }
                    c.V0 = mem.ReadU16(unchecked(c.A2 + 2u));
                    mem.WriteU16(unchecked(c.A2 + 0u), unchecked((ushort)c.V0));
                }
            }
            c.S2 = unchecked(c.S2 - 1u);
            if (c.S2 == 0u) {
                break;
            }
            c.A2 = unchecked(c.A2 + 52u);
        }
        c.A2 = unchecked(c.A2 + 52u);
        L_80193C7C:
        c.RA = mem.ReadU32(unchecked(c.SP + 36u));
        c.S4 = mem.ReadU32(unchecked(c.SP + 32u));
        c.S3 = mem.ReadU32(unchecked(c.SP + 28u));
        c.S2 = mem.ReadU32(unchecked(c.SP + 24u));
        c.S1 = mem.ReadU32(unchecked(c.SP + 20u));
        c.S0 = mem.ReadU32(unchecked(c.SP + 16u));
        c.SP = unchecked(c.SP + 40u);
    }
}
