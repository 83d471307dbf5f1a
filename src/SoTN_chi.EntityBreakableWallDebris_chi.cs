/*
 * Runs one update of a small state machine for the entity whose address arrives in A0, using the
 * 16-bit step value at offset 44. Step 0 initialises the entity and stores Random_chi-derived
 * values at offsets 8, 12 and 156. Step 1 waits for bit 256 of the halfword at offset 48 and then
 * advances. Step 2 moves the entity, adds 8192 to offset 12 and calls a routine through a pointer
 * loaded from a fixed address, which fills a stack buffer at SP+16; when that buffer reports bit
 * 0, the entity either spawns children and is destroyed, or has its offset-12 value reflected and
 * scaled. Steps above 2 do nothing.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_chi {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBreakableWallDebris_chi(CpuContext c, IMemory m) {
            // The 80-byte frame holds the saved registers at SP+56..SP+72 and the buffer at SP+16
            // for the dispatched call. Every path ends at L_chihag_2, where the same 80 is added
            // back to SP.
            PSMemory mem = (PSMemory)m;
            c.SP = unchecked(c.SP - 80u);
            mem.WriteU32(c.SP + 60u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 72u, c.RA);
            mem.WriteU32(c.SP + 68u, c.S3);
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 56u, c.S0);
            c.V1 = mem.ReadU16(c.S1 + 44);
            c.V0 = 1;
            // Step 1 falls through to the code after this if/else. Inside the else, 0 goes to
            // initialisation, 2 jumps to L_chihag_0, and any other value goes straight to the
            // exit.
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L_chihag_2;
                    }
                } else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L_chihag_2;
                    }
                    goto L_chihag_0;
                }
                // S1 is callee-saved, so it still holds the entity after InitializeEntity_chi
                // returns. Step 0 does not change offset 44 itself.
                c.A0 = 2149056512u;
                c.A0 = unchecked(c.A0 + 1660u);
                c.RA = 2149172100u;
                InitializeEntity_chi(c, m);
                // The low byte of offset 48 is copied to offset 86 on both branches. Later code
                // compares that copy as a signed halfword against 11, 12 and 13.
                c.A0 = mem.ReadU8(c.S1 + 48);
                c.V1 = mem.ReadU16(c.S1 + 30);
                c.V0 = 4;
                mem.WriteU8(c.S1 + 25, (byte)c.V0);
                c.V0 = 105;
                mem.WriteU16(c.S1 + 36, (ushort)c.V0);
                // When bit 0 of offset 30 is set, offset 20 becomes 1 and the low four bits of
                // offset 30 are cleared, so 0x0023 becomes 0x0020.
                c.V1 = c.V1 & 1u;
                if (c.V1 == 0u) {
                    mem.WriteU16(c.S1 + 86, (ushort)c.A0);
                } else {
                    mem.WriteU16(c.S1 + 86, (ushort)c.A0);
                    c.V0 = mem.ReadU16(c.S1 + 30);
                    c.V1 = 1;
                    mem.WriteU16(c.S1 + 20, (ushort)c.V1);
                    c.V0 = c.V0 & 65520u;
                    mem.WriteU16(c.S1 + 30, (ushort)c.V0);
                }
                c.RA = 2149172164u;
                Random_chi(c, m);
                // Offset 8 gets (Random_chi & 15) << 12, a value from 0 to 61440 in steps of 4096.
                // When offset 86 is 13, 16384 is added.
                c.V0 = c.V0 & 15u;
                c.A0 = c.V0 << 12;
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 86);
                c.V0 = 13;
                if (c.V1 != c.V0) {
                    mem.WriteU32(c.S1 + 8, c.A0);
                } else {
                    mem.WriteU32(c.S1 + 8, c.A0);
                    c.V0 = c.A0 + 16384u;
                    mem.WriteU32(c.S1 + 8, c.V0);
                }
                c.RA = 2149172204u;
                Random_chi(c, m);
                // Offset 12 gets ((Random_chi & 7) << 11) − 16384, a value from −16384 to −2048.
                // Below 11, a further 65536 is subtracted, e.g. 2048 − 16384 − 65536 = −79872.
                c.V0 = c.V0 & 7u;
                c.V0 = c.V0 << 11;
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 86);
                c.A0 = unchecked(c.V0 - 16384u);
                c.V1 = (uint)((int)c.V1 < 11 ? 1 : 0);
                if (c.V1 == 0u) {
                    mem.WriteU32(c.S1 + 12, c.A0);
                } else {
                    mem.WriteU32(c.S1 + 12, c.A0);
                    c.V0 = 4294901760u;
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU32(c.S1 + 12, c.V0);
                }
                c.RA = 2149172252u;
                Random_chi(c, m);
                // Offset 156 gets one of 32, 64, 96 or 128, which step 2 adds to offset 30 on
                // every update.
                c.V0 = c.V0 & 3u;
                c.V0 = unchecked(c.V0 + 1u);
                c.V0 = c.V0 << 5;
                mem.WriteU16(c.S1 + 156, (ushort)c.V0);
                goto L_chihag_2;
            }
            // Keeping only the low byte clears bit 256 before the step advances, so the flag is
            // used up.
            c.V1 = mem.ReadU16(c.S1 + 48);
            c.V0 = c.V1 & 256u;
            if (c.V0 == 0u) {
                c.V1 = c.V1 & 255u;
                goto L_chihag_2;
            }
            c.V1 = c.V1 & 255u;
            c.V0 = mem.ReadU16(c.S1 + 44);
            mem.WriteU16(c.S1 + 48, (ushort)c.V1);
            c.V0 = unchecked(c.V0 + 1u);
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_chihag_2;
            L_chihag_0:
            c.V0 = mem.ReadU16(c.S1 + 30);
            c.V1 = mem.ReadU16(c.S1 + 156);
            c.V0 = unchecked(c.V0 + c.V1);
            mem.WriteU16(c.S1 + 30, (ushort)c.V0);
            c.RA = 2149172336u;
            MoveEntity_chi(c, m);
            // The arguments are the signed halfword at offset 2, offset 6 plus 6 narrowed to a
            // signed 16-bit value by the shift pair, the SP+16 buffer, and 0. Offset 12 grows by
            // 8192 before the call.
            c.A2 = unchecked(c.SP + 16u);
            c.A3 = 0;
            c.A1 = mem.ReadU16(c.S1 + 6);
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2);
            c.V0 = mem.ReadU32(c.S1 + 12);
            c.A1 = unchecked(c.A1 + 6u);
            c.A1 = c.A1 << 16;
            c.V0 = unchecked(c.V0 + 8192u);
            mem.WriteU32(c.S1 + 12, c.V0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(unchecked(c.V0 - 14404u));
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149172392u;
            Dispatcher.Call(c, m, c.V0);
            // Bit 0 of the buffer's first word gates the rest of the update. The halfword at SP+40
            // (buffer offset 24) is added to offset 6 on both branches.
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU16(c.S1 + 6);
                c.A0 = mem.ReadU16(c.SP + 40);
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 86);
                c.V0 = unchecked(c.V0 + c.A0);
                c.V1 = (uint)((int)c.V1 < 12 ? 1 : 0);
                if (c.V1 != 0u) {
                    mem.WriteU16(c.S1 + 6, (ushort)c.V0);
                } else {
                    mem.WriteU16(c.S1 + 6, (ushort)c.V0);
                    // For offset 86 of 12 or more, S2 counts attempts whether or not
                    // AllocEntity_chi returns an entity, so exactly two attempts are made and
                    // failures are not retried. Each child gets offset 48 = (Random_chi & 3) + 9
                    // with bit 256 set, i.e. 265–268; that bit is what step 1 waits for.
                    c.S2 = 0;
                    c.S3 = 2148007936u;
                    c.S3 = unchecked(c.S3 - 10152u);
                    c.A0 = c.S3;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.A1 = unchecked(c.S3 + 6016u);
                        c.RA = 2149172464u;
                        AllocEntity_chi(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0u) {
                            c.S2 = unchecked(c.S2 + 1u);
                        } else {
                            c.S2 = unchecked(c.S2 + 1u);
                            c.A0 = 25;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 2149172492u;
                            CreateEntityFromEntity_chi(c, m);
                            c.RA = 2149172500u;
                            Random_chi(c, m);
                            c.V0 = c.V0 & 3u;
                            c.V0 = unchecked(c.V0 + 9u);
                            c.V0 = c.V0 | 256u;
                            mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                        }
                        c.V0 = (uint)((int)c.S2 < 2 ? 1 : 0);
                        if (c.V0 == 0u) {
                            break;
                        }
                        c.A0 = c.S3;
                    }
                    c.A0 = c.S3;
                    goto L_chihag_1;
                }
                // For offset 86 below 12, a signed offset-12 value above 32767 is reflected.
                // Otherwise one child is created with argument 6 and offset 48 = 49168, and the
                // entity is destroyed even if allocation failed.
                c.V1 = mem.ReadU32(c.S1 + 12);
                c.V0 = 32767u;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 1431633920u;
                    goto L_chihag_4;
                }
                c.V0 = 1431633920u;
                c.A0 = 2148007936u;
                c.A0 = unchecked(c.A0 - 10152u);
                c.A1 = unchecked(c.A0 + 6016u);
                c.RA = 2149172572u;
                AllocEntity_chi(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 6;
                } else {
                    c.A0 = 6;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149172596u;
                    CreateEntityFromEntity_chi(c, m);
                    c.V0 = 49168u;
                    mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                }
                L_chihag_1:
                c.A0 = c.S1;
                c.RA = 2149172612u;
                DestroyEntity_chi(c, m);
                goto L_chihag_2;
                L_chihag_4:
                c.V0 = c.V0 | 21846u;
                c.V1 = unchecked(0u - c.V1);
                c.V1 = c.V1 << 1;
                {
                    long p = unchecked((long)(int)c.V1 * (int)c.V0);
                    c.LO = unchecked((uint)p);
                    c.HI = unchecked((uint)(p >> 32));
                }
                c.V1 = (uint)((int)c.V1 >> 31);
                c.V0 = c.HI;
                c.V0 = unchecked(c.V0 - c.V1);
                mem.WriteU32(c.S1 + 12, c.V0);
            }
            L_chihag_2:
            c.RA = mem.ReadU32(c.SP + 72);
            c.S3 = mem.ReadU32(c.SP + 68);
            c.S2 = mem.ReadU32(c.SP + 64);
            c.S1 = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP = unchecked(c.SP + 80u);
        }
    }
}
