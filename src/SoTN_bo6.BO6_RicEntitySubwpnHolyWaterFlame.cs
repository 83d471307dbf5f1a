/*
 * Advances one entity, whose base address arrives in A0, through a state machine keyed by the
 * halfword at +0x2C. Step 0 sets the entity up and claims a linked chain of 0x34-byte records
 * through an allocator reached by pointer. Step 1 waits on the countdown at +0x7C, then does
 * one-off setup and moves to step 2. Step 2 rebuilds five x and five y values on the stack each
 * frame and writes them as corner positions into the chain's records, shrinking, flickering and
 * fading as the shared countdown runs down, until the entity is destroyed. Surviving paths write 2
 * to the halfword at 0x801D15FE, and every exit restores the registers saved on entry.
 */
namespace Recompiled;

public static partial class SoTN_bo6 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static void BO6_RicEntitySubwpnHolyWaterFlame(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory pm = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Set on every path that calls DestroyEntity_bo6; it stops the final write at 0x801D15FE
        // for that call.
        bool destroyed = false;
        // Reserves 0x60 bytes and saves RA and S0-S7 at SP+0x38..0x58. The entity pointer goes to
        // S2 so it survives the calls below. S7 keeps the high byte of +0x30. The low three bits
        // of the word at 0x80040000-0x373C pick one of eight 8-byte entries at 0x801828C8, and S5
        // and S6 take bytes 0 and 4 of that entry; for example, bits 3 give offset 0x18, so the
        // reads are at 0x801828E0 and 0x801828E4.
        c.SP -= 0x60; pm.WriteU32(c.SP + 0x40, c.S2); c.S2 = c.A0; pm.WriteU32(c.SP + 0x58, c.RA); pm.WriteU32(c.SP + 0x54, c.S7); pm.WriteU32(c.SP + 0x50, c.S6); pm.WriteU32(c.SP + 0x4C, c.S5); pm.WriteU32(c.SP + 0x48, c.S4); pm.WriteU32(c.SP + 0x44, c.S3); pm.WriteU32(c.SP + 0x3C, c.S1); pm.WriteU32(c.SP + 0x38, c.S0); c.V0 = pm.ReadU16(c.S2 + 0x30); c.V1 = 0x80040000; c.V1 = pm.ReadU32(c.V1 - 0x373C); c.A0 = pm.ReadU16(c.S2 + 0x2C); c.S7 = c.V0 >> 8; c.V1 &= 0x7; c.V1 <<= 3; c.V0 = 1; c.At = 0x80180000; c.At += c.V1; c.S5 = pm.ReadU8(c.At + 0x28C8); c.At = 0x80180000; c.At += c.V1; c.S6 = pm.ReadU8(c.At + 0x28CC);
        if (c.A0 == c.V0) {
            c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
            c.V0 = pm.ReadU16(c.S2 + 0x7C);
            c.V0 -= 0x1;
            // The decremented countdown is stored before the test, and only its low 16 bits are
            // checked. A counter of 1 therefore runs the setup below in this same call.
            pm.WriteU16(c.S2 + 0x7C, (ushort)(c.V0));
            c.V0 <<= 16;
            if (c.V0 != 0) {
                c.V0 = 2;
            } else {
                c.V0 = 2;
                // Sets byte +0x46 to 4 and copies back into +0x3C the value that step 0 parked in
                // +0x84. It then lowers +0x6 by 0xA only for the call at 0x801BBDC0, which gets
                // A0=entity, A1=0x30004 and A2=0.
                c.A0 = c.S2;
                c.A1 = 0x30000 | 0x4;
                c.A2 = pm.ReadU16(c.S2 + 0x84);
                c.V1 = pm.ReadU16(c.S2 + 0x6);
                c.V0 = 4;
                pm.WriteU8(c.S2 + 0x46, (byte)(c.V0));
                c.V1 -= 0xA;
                pm.WriteU16(c.S2 + 0x3C, (ushort)(c.A2));
                c.A2 = 0;
                pm.WriteU16(c.S2 + 0x6, (ushort)(c.V1));
                c.RA = 0x801C39A4;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBDC0);
                // Reads +0x6 back after the call and adds the 0xA again.
                c.V0 = pm.ReadU16(c.S2 + 0x6);
                c.V1 = 0x50;
                // With 0x50 here, the following step-2 frames decrement to 0x4F..0 and keep
                // running. The frame that takes it from 0 to -1 destroys the entity, so at most 80
                // frames draw.
                pm.WriteU16(c.S2 + 0x7C, (ushort)(c.V1));
                c.V0 += 0xA;
                pm.WriteU16(c.S2 + 0x6, (ushort)(c.V0));
                c.RA = 0x801C39BC;
                SoTN_main.rand(c, m);
                c.V0 &= 0xF;
                c.V0 += 0x12;
                // Height base 0x12..0x21 (18 to 33), used by step 2's height formula.
                pm.WriteU16(c.S2 + 0x80, (ushort)(c.V0));
                c.RA = 0x801C39CC;
                SoTN_main.rand(c, m);
                c.V1 = pm.ReadU16(c.S2 + 0x2C);
                c.V0 &= 0xFFF;
                // Starting phase 0..0xFFF for the sideways wobble; step 2 advances it every frame.
                pm.WriteU16(c.S2 + 0x7E, (ushort)(c.V0));
                c.V1 += 0x1;
                pm.WriteU16(c.S2 + 0x2C, (ushort)(c.V1));
                c.V0 = 0x2;
            }
        } else {
            // A0 came from a 16-bit read and is not 1 here, so the only value that passes the A0<2
            // test is 0, meaning step 0.
            c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.A0 == 0) {
                    c.V0 = 0xB;
                    c.A0 = 0x80180000;
                    c.A0 += 0x46C;
                    pm.WriteU16(c.S2 + 0xB0, (ushort)(c.V0));
                    c.RA = 0x801C3834;
                    // InitializeEntity_bo6 receives the entity in S2 and A0 = 0x8018046C; +0xB0 is
                    // set to 0xB just before the call.
                    InitializeEntity_bo6(c, m);
                    // Moves +0x3C into +0x84 and clears +0x3C. Later steps restore +0x3C from
                    // +0x84, in step 2 only on some frames.
                    c.V0 = pm.ReadU16(c.S2 + 0x3C);
                    pm.WriteU16(c.S2 + 0x3C, (ushort)(0));
                    pm.WriteU16(c.S2 + 0x84, (ushort)(c.V0));
                    c.RA = 0x801C3844;
                    SoTN_main.rand(c, m);
                    c.V0 &= 0x3F;
                    // Ranges for the three random bytes: S4 is 47..110, S1 is 111..174 and S0 is
                    // 111..238.
                    c.S4 = c.V0 + 0x2F;
                    c.RA = 0x801C3850;
                    SoTN_main.rand(c, m);
                    c.V0 &= 0x3F;
                    c.S1 = c.V0 + 0x6F;
                    c.RA = 0x801C385C;
                    SoTN_main.rand(c, m);
                    c.V0 &= 0x7F;
                    c.S0 = c.V0 + 0x6F;
                    c.A0 = 0x4;
                    c.V0 = 0x80040000;
                    c.V0 = pm.ReadU32(c.V0 - 0x3848);
                    c.A1 = 0x4;
                    c.RA = 0x801C387C;
                    // Calls the function whose address is the word at 0x80040000-0x3848, with
                    // A0=A1=4. The low 16 bits of its V0 are then sign-extended.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 <<= 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFF;
                    // A result of -1 is still stored at +0x64, but the entity is destroyed and the
                    // step does not advance.
                    if (c.V1 == c.V0) {
                        pm.WriteU32(c.S2 + 0x64, c.V1);
                        c.A0 = c.S2;
                        c.RA = 0x801C3B58;
                        DestroyEntity_bo6(c, m);
                        destroyed = true;
                    } else {
                        pm.WriteU32(c.S2 + 0x64, c.V1);
                        // Multiplies the index by 0x34: (2i+i)<<2 gives 12i, +i gives 13i, and <<2
                        // gives 52i. The product is added to 0x80086FEC; for example, index 3
                        // gives 0x80087088. The same formula recurs in step 2.
                        c.V0 = c.V1 << 1;
                        c.V0 += c.V1;
                        c.V0 <<= 2;
                        c.V0 += c.V1;
                        c.V0 <<= 2;
                        c.V1 = 0x80080000;
                        c.V1 += 0x6FEC;
                        c.A3 = c.V0 + c.V1;
                        if (c.A3 == 0) {
                            c.S3 = 0;
                        } else {
                            c.S3 = 0;
                            c.A2 = 0x1B0;
                            c.A1 = 0x1A;
                            c.A0 = 0x80070000;
                            c.A0 += 0x62FC;
                            c.V1 = 0x7F;
                            // Walks the chain through the word at +0 of each record until it reads
                            // null; S3 counts the records visited.
                            while (true) {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                // Writes S4, S1 and S0 into four 3-byte groups at +0x4, +0x10,
                                // +0x1C and +0x28.
                                pm.WriteU8(c.A3 + 0x28, (byte)(c.S4));
                                pm.WriteU8(c.A3 + 0x1C, (byte)(c.S4));
                                pm.WriteU8(c.A3 + 0x10, (byte)(c.S4));
                                pm.WriteU8(c.A3 + 0x4, (byte)(c.S4));
                                pm.WriteU8(c.A3 + 0x29, (byte)(c.S1));
                                pm.WriteU8(c.A3 + 0x1D, (byte)(c.S1));
                                pm.WriteU8(c.A3 + 0x11, (byte)(c.S1));
                                pm.WriteU8(c.A3 + 0x5, (byte)(c.S1));
                                pm.WriteU8(c.A3 + 0x2A, (byte)(c.S0));
                                pm.WriteU8(c.A3 + 0x1E, (byte)(c.S0));
                                pm.WriteU8(c.A3 + 0x12, (byte)(c.S0));
                                // For the first record only, the groups at +0x4 and +0x10 are then
                                // zeroed, leaving the random bytes in +0x1C and +0x28. Later
                                // records keep all four groups.
                                if (c.S3 != 0) {
                                    pm.WriteU8(c.A3 + 0x6, (byte)(c.S0));
                                } else {
                                    pm.WriteU8(c.A3 + 0x6, (byte)(c.S0));
                                    pm.WriteU8(c.A3 + 0x10, (byte)(0));
                                    pm.WriteU8(c.A3 + 0x4, (byte)(0));
                                    pm.WriteU8(c.A3 + 0x11, (byte)(0));
                                    pm.WriteU8(c.A3 + 0x5, (byte)(0));
                                    pm.WriteU8(c.A3 + 0x12, (byte)(0));
                                    pm.WriteU8(c.A3 + 0x6, (byte)(0));
                                }
                                // Each record gets fixed halfwords at +0xE (0x1B0) and +0x1A
                                // (0x1A), the halfword at 0x800762FC plus 2 at +0x26, and 0x7F at
                                // +0x32. Step 2 clears or sets bit 0x8 of +0x32.
                                pm.WriteU16(c.A3 + 0xE, (ushort)(c.A2));
                                pm.WriteU16(c.A3 + 0x1A, (ushort)(c.A1));
                                c.V0 = pm.ReadU16(c.A0 + 0x0);
                                pm.WriteU16(c.A3 + 0x32, (ushort)(c.V1));
                                c.V0 += 2;
                                pm.WriteU16(c.A3 + 0x26, (ushort)(c.V0));
                                c.A3 = pm.ReadU32(c.A3 + 0x0);
                                if (c.A3 == 0) {
                                    break;
                                }
                                c.S3++;
                            }
                            c.S3++;
                        }
                        c.V0 = 0x08800000;
                        // This flag word lacks bit 0x100. Step 2 destroys the entity as soon as
                        // that bit is set.
                        pm.WriteU32(c.S2 + 0x34, c.V0);
                        c.V0 = 0x1;
                        // With the countdown at 1 and the step at 1, the next call's decrement
                        // reaches zero and runs the step-1 setup at once.
                        pm.WriteU16(c.S2 + 0x7C, (ushort)(c.V0));
                        pm.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
                        c.V0 = 0x2;
                    }
                } else {
                    c.V0 = 0xB;
                    c.V0 = 2;
                }
            } else {
                c.V0 = 2;
                // Any step above 2 does nothing except the write of 2 at the end.
                if (c.A0 == c.V0) {
                    c.V0 = 2;
                    // Becomes true only when bit 0x100 of +0x34 is clear and the countdown is
                    // still non-negative after its decrement.
                    bool burning = false;
                    c.V0 = pm.ReadU32(c.S2 + 0x34);
                    c.V0 &= 0x100;
                    if (c.V0 == 0) {
                        c.V0 = pm.ReadU16(c.S2 + 0x14);
                        // S4 is -1 when +0x14 is zero and +1 otherwise. It is added only to the
                        // first x value.
                        if (c.V0 == 0) {
                            c.S4 = 0xFFFFFFFF;
                        } else {
                            c.S4 = 0xFFFFFFFF;
                            c.S4 = 0x1;
                        }
                        c.S3 = 0;
                        // S0 takes the sign-extended phase, and +0x7E moves on by 0xC0 so the next
                        // frame's wobble differs.
                        c.V0 = pm.ReadU16(c.S2 + 0x7E);
                        c.S1 = c.SP + 0x10;
                        c.V1 = c.V0 << 16;
                        c.S0 = (uint)((int)c.V1 >> 16);
                        c.V0 += 0xC0;
                        pm.WriteU16(c.S2 + 0x7E, (ushort)(c.V0));
                        // Fills SP+0x10..0x16 with the halfword at +0x2 plus rsin(angle)>>10,
                        // stepping the angle by 0x400 per entry. S3 is incremented before the
                        // test, so exactly four entries are written.
                        while (true) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.A0 = c.S0;
                            c.RA = 0x801C3A30;
                            SoTN_main.rsin(c, m);
                            c.S0 += 0x400;
                            c.S3++;
                            c.V1 = pm.ReadU16(c.S2 + 0x2);
                            c.V0 = (uint)((int)c.V0 >> 10);
                            c.V1 += c.V0;
                            pm.WriteU16(c.S1 + 0x0, (ushort)(c.V1));
                            c.V0 = (uint)((int)c.S3 < 4 ? 1 : 0);
                            if (c.V0 == 0) {
                                break;
                            }
                            c.S1 += 0x2;
                        }
                        c.S1 += 0x2;
                        // SP+0x18 becomes the unshifted +0x2, and SP+0x10 is overwritten with +0x2
                        // plus S4. This gives five x values.
                        c.V0 = pm.ReadU16(c.S2 + 0x2);
                        pm.WriteU16(c.SP + 0x18, (ushort)(c.V0));
                        c.V0 = pm.ReadU16(c.S2 + 0x2);
                        c.V0 = c.S4 + c.V0;
                        pm.WriteU16(c.SP + 0x10, (ushort)(c.V0));
                        // The angle is the countdown times 64 plus 0x800, wrapped to signed 16
                        // bits; a countdown of 0x40 gives 0x1800.
                        c.A0 = (uint)(short)pm.ReadU16(c.S2 + 0x7C);
                        c.A0 <<= 6;
                        c.A0 += 0x800;
                        c.A0 <<= 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.RA = 0x801C3A8C;
                        SoTN_main.rsin(c, m);
                        // Height = (rsin>>8) + the base at +0x80, sign-extended to 16 bits, then
                        // times 3 with an arithmetic >>1 (1.5 times). For example, base 20 with a
                        // zero sine term gives 30.
                        c.V1 = pm.ReadU16(c.S2 + 0x80);
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 += c.V1;
                        c.V0 <<= 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.A2 = c.V0 << 1;
                        c.A2 += c.V0;
                        c.A2 = (uint)((int)c.A2 >> 1);
                        // SP+0x20 holds the top (+0x6 minus the height) and SP+0x28 the bottom
                        // (+0x6). T3 keeps the height for the end of this step.
                        c.V1 = pm.ReadU16(c.S2 + 0x6);
                        c.T3 = c.A2;
                        c.V1 -= c.A2;
                        pm.WriteU16(c.SP + 0x20, (ushort)(c.V1));
                        c.V1 <<= 16;
                        c.A1 = pm.ReadU16(c.S2 + 0x6);
                        c.V1 = (uint)((int)c.V1 >> 16);
                        pm.WriteU16(c.SP + 0x28, (ushort)(c.A1));
                        c.A1 <<= 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        // Each midpoint adds the sign bit before >>1, so halves round toward zero.
                        // SP+0x24 is the middle of top and bottom, and SP+0x22 and SP+0x26 are the
                        // quarter points. With bottom 200 and height 30, the five rows are 170,
                        // 177, 185, 192 and 200.
                        c.V0 = c.V1 + c.A1;
                        c.A0 = c.V0 >> 31;
                        c.V0 += c.A0;
                        c.V0 = (uint)((int)c.V0 >> 1);
                        pm.WriteU16(c.SP + 0x24, (ushort)(c.V0));
                        c.V0 <<= 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 += c.V0;
                        c.A0 = c.V1 >> 31;
                        c.V1 += c.A0;
                        c.V1 = (uint)((int)c.V1 >> 1);
                        c.V0 += c.A1;
                        pm.WriteU16(c.SP + 0x22, (ushort)(c.V1));
                        c.V1 = c.V0 >> 31;
                        c.V0 += c.V1;
                        c.V0 = (uint)((int)c.V0 >> 1);
                        pm.WriteU16(c.SP + 0x26, (ushort)(c.V0));
                        c.V1 = pm.ReadU32(c.S2 + 0x64);
                        c.A0 = pm.ReadU16(c.S2 + 0x7C);
                        c.V0 = c.V1 << 1;
                        c.V0 += c.V1;
                        c.V0 <<= 2;
                        c.V0 += c.V1;
                        c.V0 <<= 2;
                        c.V1 = 0x80080000;
                        c.V1 += 0x6FEC;
                        c.A3 = c.V0 + c.V1;
                        // The countdown is written back even on the frame it reaches -1; there it
                        // ends the effect.
                        c.A0--;
                        c.V0 = c.A0 << 16;
                        pm.WriteU16(c.S2 + 0x7C, (ushort)(c.A0));
                        burning = (int)c.V0 >= 0;
                    }
                    if (!burning) {
                        c.A0 = c.S2;
                        c.RA = 0x801C3B58;
                        DestroyEntity_bo6(c, m);
                        destroyed = true;
                    } else {
                        // A0 still holds the new countdown. +0x3C gets the saved value only when
                        // the countdown is a multiple of 4 and is 0 on other frames.
                        c.V0 = c.A0 & 3;
                        if (c.V0 == 0) {
                            c.V0 = pm.ReadU16(c.S2 + 0x84);
                            pm.WriteU16(c.S2 + 0x3C, (ushort)(c.V0));
                        } else {
                            pm.WriteU16(c.S2 + 0x3C, (ushort)(0));
                        }
                        c.V0 = (uint)(short)pm.ReadU16(c.S2 + 0x7C);
                        // Below 0x15 (21), +0x3C stays 0 whatever the countdown is.
                        c.V0 = (uint)((int)c.V0 < 0x15 ? 1 : 0);
                        if (c.V0 == 0) {
                            c.S3 = 0;
                        } else {
                            c.S3 = 0;
                            pm.WriteU16(c.S2 + 0x3C, (ushort)(0));
                        }
                        if (c.A3 == 0) {
                            c.V0 = c.S7 << 1;
                        } else {
                            c.V0 = c.S7 << 1;
                            // T2 = 2*S7 + 0x18 is the countdown at which fading starts. T1 and T0
                            // are S6 - 0x80 and S6 - 0x70, written into every record.
                            c.T2 = c.V0 + 0x18;
                            c.T1 = c.S6 - 0x80;
                            c.T0 = c.S6 - 0x70;
                            while (true) {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V0 = (uint)(short)pm.ReadU16(c.S2 + 0x7C);
                                // Fading runs only once the countdown is at or below T2 (signed);
                                // with S7 = 0, that means from 24 down.
                                c.V0 = (uint)((int)c.T2 < (int)c.V0 ? 1 : 0);
                                if (c.V0 != 0) {
                                    c.A2 = c.S3 << 1;
                                } else {
                                    c.A2 = c.S3 << 1;
                                    // A byte of 10 or more in +5 or +6 drops by 5, since adding
                                    // 0xFB wraps as a byte, so it settles between 5 and 9. Byte +4
                                    // drops by 8 while it is 16 or more.
                                    c.V0 = pm.ReadU8(c.A3 + 0x5);
                                    c.V0 = (uint)(c.V0 < 0xA ? 1 : 0);
                                    if (c.V0 == 0) {
                                        c.V0 = pm.ReadU8(c.A3 + 0x5);
                                        c.V0 += 0xFB;
                                        pm.WriteU8(c.A3 + 0x5, (byte)(c.V0));
                                    }
                                    c.V0 = pm.ReadU8(c.A3 + 0x6);
                                    c.V0 = (uint)(c.V0 < 0xA ? 1 : 0);
                                    if (c.V0 == 0) {
                                        c.V0 = pm.ReadU8(c.A3 + 0x6);
                                        c.V0 += 0xFB;
                                        pm.WriteU8(c.A3 + 0x6, (byte)(c.V0));
                                    }
                                    c.V0 = pm.ReadU8(c.A3 + 0x4);
                                    c.V0 = (uint)(c.V0 < 0x10 ? 1 : 0);
                                    if (c.V0 != 0) {
                                        c.A2 = c.S3 << 1;
                                    } else {
                                        c.A2 = c.S3 << 1;
                                        c.V0 = pm.ReadU8(c.A3 + 0x4);
                                        c.V0 += 0xF8;
                                        pm.WriteU8(c.A3 + 0x4, (byte)(c.V0));
                                    }
                                    // Copies the faded group at +0x4 into the other three groups
                                    // so all four match. For the first record these are the bytes
                                    // zeroed in step 0.
                                    c.V0 = pm.ReadU8(c.A3 + 0x5);
                                    c.V1 = pm.ReadU8(c.A3 + 0x4);
                                    c.A0 = pm.ReadU8(c.A3 + 0x6);
                                    pm.WriteU8(c.A3 + 0x29, (byte)(c.V0));
                                    pm.WriteU8(c.A3 + 0x1D, (byte)(c.V0));
                                    pm.WriteU8(c.A3 + 0x11, (byte)(c.V0));
                                    pm.WriteU8(c.A3 + 0x28, (byte)(c.V1));
                                    pm.WriteU8(c.A3 + 0x1C, (byte)(c.V1));
                                    pm.WriteU8(c.A3 + 0x10, (byte)(c.V1));
                                    pm.WriteU8(c.A3 + 0x2A, (byte)(c.A0));
                                    pm.WriteU8(c.A3 + 0x1E, (byte)(c.A0));
                                    pm.WriteU8(c.A3 + 0x12, (byte)(c.A0));
                                }
                                // Record i gets x[i]±8 at +0x8 and +0x14 with y[i] at +0xA and
                                // +0x16, then x[i+1]±8 at +0x20 and +0x2C with y[i+1] at +0x22 and
                                // +0x2E. Four records span the five rows.
                                c.V1 = c.SP + 0x10;
                                c.V1 = c.A2 + c.V1;
                                c.A0 = c.S3 << 3;
                                c.A0 -= c.S3;
                                c.V0 = pm.ReadU16(c.V1 + 0x0);
                                c.A0 += 0x80;
                                c.V0 -= 0x8;
                                pm.WriteU16(c.A3 + 0x8, (ushort)(c.V0));
                                c.V0 = pm.ReadU16(c.V1 + 0x0);
                                // Bytes +0xC and +0x18 get S5 - (7i + 0x80), and +0x24 and +0x30
                                // get S5 - (7(i+1) + 0x80); for i = 1 these are S5-0x87 and
                                // S5-0x8E.
                                c.A0 = c.S5 - c.A0;
                                c.V0 += 0x8;
                                pm.WriteU16(c.A3 + 0x14, (ushort)(c.V0));
                                c.V0 = pm.ReadU16(c.V1 + 0x10);
                                c.A1 = c.SP + 0x22;
                                pm.WriteU16(c.A3 + 0xA, (ushort)(c.V0));
                                c.V0 = pm.ReadU16(c.V1 + 0x10);
                                c.A1 += c.A2;
                                pm.WriteU16(c.A3 + 0x16, (ushort)(c.V0));
                                c.V0 = pm.ReadU16(c.V1 + 0x2);
                                c.A2 = c.S3 + 0x1;
                                c.V0 -= 0x8;
                                pm.WriteU16(c.A3 + 0x20, (ushort)(c.V0));
                                c.V0 = pm.ReadU16(c.V1 + 0x2);
                                c.V1 = c.A2 << 3;
                                c.V1 -= c.A2;
                                c.V0 += 0x8;
                                pm.WriteU16(c.A3 + 0x2C, (ushort)(c.V0));
                                c.V0 = pm.ReadU16(c.A1 + 0x0);
                                c.V1 += 0x80;
                                pm.WriteU16(c.A3 + 0x22, (ushort)(c.V0));
                                c.V0 = pm.ReadU16(c.A3 + 0x32);
                                c.A1 = pm.ReadU16(c.A1 + 0x0);
                                c.V1 = c.S5 - c.V1;
                                pm.WriteU8(c.A3 + 0x18, (byte)(c.A0));
                                pm.WriteU8(c.A3 + 0xC, (byte)(c.A0));
                                pm.WriteU8(c.A3 + 0x30, (byte)(c.V1));
                                pm.WriteU8(c.A3 + 0x24, (byte)(c.V1));
                                pm.WriteU8(c.A3 + 0x25, (byte)(c.T1));
                                pm.WriteU8(c.A3 + 0xD, (byte)(c.T1));
                                pm.WriteU8(c.A3 + 0x31, (byte)(c.T0));
                                pm.WriteU8(c.A3 + 0x19, (byte)(c.T0));
                                // Bit 0x8 of +0x32 is cleared on each drawn frame; the destroy
                                // path below sets it.
                                c.V0 &= 0xFFF7;
                                pm.WriteU16(c.A3 + 0x32, (ushort)(c.V0));
                                pm.WriteU16(c.A3 + 0x2E, (ushort)(c.A1));
                                // Ends the effect when bottom minus top is under 7. The test uses
                                // only stack values, so it fires on the first record or not at
                                // all.
                                c.V0 = (uint)(short)pm.ReadU16(c.SP + 0x28);
                                c.V1 = (uint)(short)pm.ReadU16(c.SP + 0x20);
                                c.V0 -= c.V1;
                                c.V0 = (uint)((int)c.V0 < 7 ? 1 : 0);
                                if (c.V0 != 0) {
                                    destroyed = true;
                                    break;
                                }
                                c.A3 = pm.ReadU32(c.A3 + 0x0);
                                if (c.A3 == 0) {
                                    break;
                                }
                                c.S3 = c.A2;
                            }
                            if (!destroyed) {
                                c.S3 = c.A2;
                            }
                        }
                        // Sets bit 0x8 of +0x32 on the record just written, then destroys the
                        // entity, skipping the write of 2.
                        if (destroyed) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = pm.ReadU16(c.A3 + 0x32);
                            c.A0 = c.S2;
                            c.V0 |= 0x8;
                            pm.WriteU16(c.A3 + 0x32, (ushort)(c.V0));
                            c.RA = 0x801C3B88;
                            DestroyEntity_bo6(c, m);
                        } else {
                            // Byte +0x47 gets the low 16 bits of the height shifted right by 1 as
                            // unsigned. +0x12 gets the negated height with an arithmetic shift;
                            // for a height of 31, these are 15 and -16.
                            c.V0 = c.T3 << 16;
                            c.V1 = c.V0 >> 17;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = 0 - c.V0;
                            c.V0 = (uint)((int)c.V0 >> 1);
                            pm.WriteU8(c.S2 + 0x47, (byte)(c.V1));
                            pm.WriteU16(c.S2 + 0x12, (ushort)(c.V0));
                            c.V0 = 0x2;
                        }
                    }
                } else {
                    c.V0 = 2;
                }
            }
        }
        // V0 is 2 on every path that reaches here.
        if (!destroyed) {
            c.At = 0x801D0000;
            pm.WriteU16(c.At + 0x15FE, (ushort)(c.V0));
        }
        // Restores RA, S0-S7 and SP from the slots saved on entry.
        c.RA = pm.ReadU32(c.SP + 0x58);
        c.S7 = pm.ReadU32(c.SP + 0x54);
        c.S6 = pm.ReadU32(c.SP + 0x50);
        c.S5 = pm.ReadU32(c.SP + 0x4C);
        c.S4 = pm.ReadU32(c.SP + 0x48);
        c.S3 = pm.ReadU32(c.SP + 0x44);
        c.S2 = pm.ReadU32(c.SP + 0x40);
        c.S1 = pm.ReadU32(c.SP + 0x3C);
        c.S0 = pm.ReadU32(c.SP + 0x38);
        c.SP += 0x60;
    }
}
