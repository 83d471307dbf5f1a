/*
 * Runs one update of an entity whose record address arrives in A0, working on emulated CPU
 * registers and memory. The halfword at record offset 0x2C selects a step. Steps 0 and 1 share a
 * path: step 0 first initializes the record, then both call func_801C610C and test byte 0x48 to
 * advance or jump to step 3. Step 2 moves the entity to stored offsets from the halfwords at
 * 0x80072E8A and 0x80072E8E and counts down to TE2_DestroyEntity. Step 3 negates and halves the
 * words at 0x8 and 0xC once, then adds 0x2000 to 0xC on each call.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_te2 {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801DB984(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException if m is any other IMemory implementation.
        PSMemory mem  = (PSMemory)m;

        // 801DB984
        c.V0 = 0x80040000;
        // Bit 0 of the word at 0x8003C854 (0x80040000 - 0x37AC) decides whether 3 is added to the
        // halfword copied into offset 0x16; step 3 reads the same bit again.
        c.V0 = mem.ReadU32(c.V0 - 0x37AC);
        // The 0x20-byte frame keeps S0 at +0x10, S1 at +0x14 and RA at +0x18; S0 is stored in both
        // branches below, before the rsin setup overwrites it.
        c.SP = c.SP - 0x20;
        mem.WriteU32(c.SP + 0x14, c.S1);
        // S1 holds the record pointer for the whole routine, because A0 is reused as a call
        // argument.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x18, c.RA);
        c.V0 = c.V0 & 0x1;

        // Example: a halfword of 10 at 0x80180ADE stores 13 when bit 0 is clear and 10 when it is
        // set; 0xFFFF plus 3 wraps to 0x0002 in the 16-bit store.
        if (c.V0 == 0x0) {
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.V0 = 0x80180000;
            c.V0 = mem.ReadU16(c.V0 + 0xADE);
            c.V0 = c.V0 + 0x3;
            mem.WriteU16(c.S1 + 0x16, (ushort)(c.V0));
        } else {
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.V0 = 0x80180000;
            c.V0 = mem.ReadU16(c.V0 + 0xADE);
            mem.WriteU16(c.S1 + 0x16, (ushort)(c.V0));
        }

        // The step is read unsigned, so the signed less-than-2 test is true only for 0 and 1;
        // steps 2 and 3 reach the else-if chain with V0 at 0, and any larger step only gets the
        // 0x16 write.
        c.V1 = mem.ReadU16(c.S1 + 0x2C);
        c.V0 = 0x1;
        bool stepOne = c.V1 == c.V0;
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);

        if (stepOne || (c.V0 != 0x0 && c.V1 == 0x0)) {
            // Initialization runs only for step 0, and halfword 0x30 chooses between two setups;
            // step 1 goes straight to func_801C610C.
            if (!stepOne) {
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                if (c.V0 == 0x0) {
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0xAE4;
                    c.RA = 0x801DBA30;
                    TE2_InitializeEntity(c, m);
                    c.V0 = 0x80000000;
                    c.V1 = mem.ReadU32(c.S1 + 0x34);
                    c.A0 = mem.ReadU16(c.S1 + 0x14);
                    // Both setups set bit 31 of the word at 0x34 after TE2_InitializeEntity
                    // returns.
                    c.V1 = c.V1 | c.V0;
                    mem.WriteU32(c.S1 + 0x34, c.V1);
                    // Halfword 0x14 picks the sign of the word at 0x8: 0 gives -0x40000 and
                    // nonzero gives 0x40000; 0xC gets 0x40000, 0x10 gets 0xFFFC (-4) and 0x12 gets
                    // 5.
                    if (c.A0 == 0x0) {
                        c.V0 = 0xFFFC0000;
                    } else {
                        c.V0 = 0x40000;
                    }
                    mem.WriteU32(c.S1 + 0x8, c.V0);
                    c.V0 = 0x40000;
                    mem.WriteU32(c.S1 + 0xC, c.V0);
                    c.V0 = 0xFFFFFFFC;
                    mem.WriteU16(c.S1 + 0x10, (ushort)(c.V0));
                    c.V0 = 5;
                    mem.WriteU16(c.S1 + 0x12, (ushort)(c.V0));
                } else {
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0xAF0;
                    c.RA = 0x801DBA84;
                    TE2_InitializeEntity(c, m);
                    c.V1 = 0x80000000;
                    c.V0 = mem.ReadU16(c.S1 + 0x30);
                    c.A0 = mem.ReadU16(c.S1 + 0x14);
                    // The angle is halfword 0x30 times 128, so 3 gives 384; when 0x14 is nonzero
                    // it is cleared and the angle becomes -384.
                    c.A2 = c.V0 << 7;
                    c.V0 = mem.ReadU32(c.S1 + 0x34);
                    c.A1 = c.A2;
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S1 + 0x34, c.V0);
                    if (c.A0 != 0x0) {
                        mem.WriteU16(c.S1 + 0x14, (ushort)(0));
                        c.A1 = 0u - c.A2;
                    }

                    // S0 keeps the angle sign-extended from its low 16 bits, so it survives each
                    // rsin/rcos call and is reloaded into A0 before the next; 0x1E gets the raw
                    // angle and byte 0x19 gets 4.
                    c.S0 = c.A1 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.V0 = 0x4;
                    mem.WriteU16(c.S1 + 0x1E, (ushort)(c.A1));
                    mem.WriteU8(c.S1 + 0x19, (byte)(c.V0));
                    c.RA = 0x801DBACC;
                    SoTN_main.rsin(c, m);

                    c.A0 = c.S0;
                    // (r << 4) >> 12 drops the top four bits, then divides by 256 keeping the
                    // sign; a result of 4096 gives 16, which is added to halfword 0x2 here and
                    // subtracted from 0x6 after rcos.
                    c.V0 = c.V0 << 0x4;
                    c.V1 = mem.ReadU16(c.S1 + 0x2);
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S1 + 0x2, (ushort)(c.V1));
                    c.RA = 0x801DBAE8;
                    SoTN_main.rcos(c, m);

                    c.A0 = c.S0;
                    c.V0 = c.V0 << 0x4;
                    c.V1 = mem.ReadU16(c.S1 + 0x6);
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V1 = c.V1 - c.V0;
                    mem.WriteU16(c.S1 + 0x6, (ushort)(c.V1));
                    c.RA = 0x801DBB04;
                    SoTN_main.rsin(c, m);

                    c.A0 = c.S0;
                    // (r << 3) - r is 7r, and << 4 makes 112r, so 4096 stores 0x70000 at 0x8; 0xC
                    // gets the negated product of the rcos result.
                    c.V1 = c.V0 << 3;
                    c.V1 = c.V1 - c.V0;
                    c.V1 = c.V1 << 4;
                    mem.WriteU32(c.S1 + 0x8, c.V1);
                    c.RA = 0x801DBB1C;
                    SoTN_main.rcos(c, m);

                    c.A0 = c.S0;
                    c.V1 = c.V0 << 0x3;
                    c.V1 = c.V1 - c.V0;
                    c.V1 = c.V1 << 0x4;
                    c.V1 = 0u - c.V1;
                    mem.WriteU32(c.S1 + 0xC, c.V1);
                    c.RA = 0x801DBB38;
                    SoTN_main.rsin(c, m);

                    c.A0 = c.S0;
                    // 0x10 gets (5 * sin) >> 11 and 0x12 gets -(10 * cos) >> 12; with 4096 these
                    // come to 10 and -10.
                    c.V1 = c.V0 << 0x2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 >> 11;
                    mem.WriteU16(c.S1 + 0x10, (ushort)(c.V1));
                    c.RA = 0x801DBB50;
                    SoTN_main.rcos(c, m);

                    c.V1 = c.V0 << 0x2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 0x1;
                    c.V1 = 0u - c.V1;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    mem.WriteU16(c.S1 + 0x12, (ushort)(c.V1));
                }
            }

            c.RA = 0x801DBB70;
            func_801C610C(c, m);
            c.V1 = mem.ReadU8(c.S1 + 0x48);
            c.V0 = c.V1 & 0x80;

            // Bit 7 set: the offsets of halfwords 0x2 and 0x6 from the globals go to 0x94 and 0x96
            // (150 - 100 = 50), 0x80 becomes 0x20 and the step rises by one, from 0 to 1 or from 1
            // to 2.
            if (c.V0 != 0x0) {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 0x2E8A);
                c.A0 = mem.ReadU16(c.S1 + 0x2C);
                c.V1 = mem.ReadU16(c.S1 + 0x2);
                c.A1 = mem.ReadU16(c.S1 + 0x6);
                c.A0 = c.A0 + 0x1;
                c.V0 = c.V0 - c.V1;
                mem.WriteU16(c.S1 + 0x94, (ushort)(c.V0));
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU16(c.V1 + 0x2E8E);
                c.V0 = 0x20;
                mem.WriteU32(c.S1 + 0x80, c.V0);
                mem.WriteU16(c.S1 + 0x3C, (ushort)(0));
                mem.WriteU16(c.S1 + 0x2C, (ushort)(c.A0));
                c.V1 = c.V1 - c.A1;
                mem.WriteU16(c.S1 + 0x96, (ushort)(c.V1));
            } else {
                // Otherwise the step jumps to 3, with 0x3C and 0x2E cleared, if byte 0x48 is
                // nonzero or bit 8 of 0x34 is set; if not, nothing changes and the same step runs
                // on the next call.
                bool reset = true;
                if (c.V1 != 0x0) {
                    c.V0 = 0x3;
                } else {
                    c.V0 = 0x3;
                    c.V0 = mem.ReadU32(c.S1 + 0x34);
                    c.V0 = c.V0 & 0x100;
                    reset = c.V0 != 0x0;
                    c.V0 = 0x3;
                }

                if (reset) {
                    mem.WriteU16(c.S1 + 0x3C, (ushort)(0));
                    mem.WriteU16(c.S1 + 0x2E, (ushort)(0));
                    mem.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
                }
            }
        } else if (c.V0 == 0x0) {
            c.V0 = 0x2;
            if (c.V1 == c.V0) {
                c.V0 = 0x3;

                // Step 2 rebuilds 0x2 and 0x6 as globals minus the saved offsets (150 - 50 = 100);
                // 0x80 drops by one per call, so TE2_DestroyEntity runs on the 32nd call after it
                // was set to 0x20.
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 0x2E8A);
                c.V1 = mem.ReadU16(c.S1 + 0x94);
                c.A0 = mem.ReadU16(c.S1 + 0x96);
                c.V0 = c.V0 - c.V1;
                mem.WriteU16(c.S1 + 0x2, (ushort)(c.V0));
                c.V0 = mem.ReadU32(c.S1 + 0x80);
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU16(c.V1 + 0x2E8E);
                c.V0 = c.V0 - 0x1;
                c.V1 = c.V1 - c.A0;
                mem.WriteU32(c.S1 + 0x80, c.V0);
                mem.WriteU16(c.S1 + 0x6, (ushort)(c.V1));
                if (c.V0 == 0x0) {
                    c.A0 = c.S1;
                    c.RA = 0x801DBC34;
                    TE2_DestroyEntity(c, m);
                }
            } else {
                c.V0 = 0x3;
                if (c.V1 == c.V0) {
                    // The first step 3 pass, with 0x2E still 0, sets bit 2 of byte 0x19 and 0x2E
                    // to 1, then negates and halves 0x8 and 0xC toward zero by adding the sign bit
                    // before the shift: 3 becomes (-3 + 1) >> 1 = -1.
                    c.V0 = mem.ReadU16(c.S1 + 0x2E);
                    if (c.V0 == 0x0) {
                        c.A0 = mem.ReadU16(c.S1 + 0x2E);
                        c.V0 = mem.ReadU8(c.S1 + 0x19);
                        c.V1 = mem.ReadU32(c.S1 + 0x8);
                        c.A0 = c.A0 + 0x1;
                        c.V0 = c.V0 | 0x4;
                        c.V1 = 0u - c.V1;
                        mem.WriteU8(c.S1 + 0x19, (byte)(c.V0));
                        c.V0 = c.V1 >> 31;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = mem.ReadU32(c.S1 + 0xC);
                        c.V1 = (uint)((int)c.V1 >> 1);
                        mem.WriteU32(c.S1 + 0x8, c.V1);
                        mem.WriteU16(c.S1 + 0x2E, (ushort)(c.A0));
                        c.V0 = 0u - c.V0;
                        c.V1 = c.V0 >> 31;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = (uint)((int)c.V0 >> 1);
                        mem.WriteU32(c.S1 + 0xC, c.V0);
                    }

                    // Every step 3 call runs func_801C610C, then adds 0x2000 to the word at 0xC
                    // and 0x40 to halfword 0x1E.
                    c.RA = 0x801DBC9C;
                    func_801C610C(c, m);
                    c.V0 = mem.ReadU32(c.S1 + 0xC);
                    c.V1 = 0x80040000;
                    c.V1 = mem.ReadU32(c.V1 - 0x37AC);
                    c.V0 = c.V0 + 0x2000;
                    mem.WriteU32(c.S1 + 0xC, c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 0x1E);
                    c.V1 = c.V1 & 0x1;
                    c.V0 = c.V0 + 0x40;
                    mem.WriteU16(c.S1 + 0x1E, (ushort)(c.V0));

                    // Flag bit 0, read again: if set, 0x56 is cleared; if clear, 0x56 gets 0x3A
                    // when halfword 0x30 is nonzero and 0x11 when it is zero.
                    if (c.V1 != 0x0) {
                        mem.WriteU16(c.S1 + 0x56, (ushort)(0));
                    } else {
                        c.V0 = mem.ReadU16(c.S1 + 0x30);
                        if (c.V0 != 0x0) {
                            c.V0 = 0x3A;
                        } else {
                            c.V0 = 0x3A;
                            c.V0 = 0x11;
                        }
                        mem.WriteU16(c.S1 + 0x56, (ushort)(c.V0));
                    }
                }
            }
        }

        // Every path, including steps above 3, ends by restoring RA, S1 and S0 and releasing the
        // frame.
        c.RA = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
    }
}
