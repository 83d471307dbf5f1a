/*
 * Runs a two-step routine for the object whose address arrives in A0, chosen by the halfword at
 * +44. At step 0 it sets up fields from the high byte and low bits of the halfword at +48. It then
 * scatters the positions at +2 and +6 around global halfwords using rand, and sets the step to 1.
 * At step 1 it moves the object on each call and may call BO4_CreateEntFactoryFromEntity or a
 * dispatched routine. Any other step value returns at once.
 */
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_bo4 {
        /// <summary>SoTN function: func_us_801CD89C</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801CD89C(CpuContext c, IMemory m) {
            // The cast assumes the IMemory passed in is a PSMemory; every read and write below
            // goes through it.
            PSMemory psMem = (PSMemory)m;
            // Opens a 32-byte frame. S0, S1 and RA are stored at SP+16, +20 and +24 and reloaded
            // from the same slots at after_4, so every exit must pass through there.
            c.SP -= 32;
            // SD
            psMem.WriteU32(c.SP + 16, c.S0);
            // S0 holds the object address for the whole routine, because A0 is overwritten and the
            // rand calls may change argument registers.
            c.S0 = c.A0;
            // SD
            psMem.WriteU32(c.SP + 24, c.RA);
            // SD
            psMem.WriteU32(c.SP + 20, c.S1);
            // LHU
            c.V0 = psMem.ReadU16(c.S0 + 48);
            /* nop */
            // LHU
            c.A2 = psMem.ReadU16(c.S0 + 44);
            /* nop */
            // LHU
            c.A3 = psMem.ReadU16(c.S0 + 48);
            // V0 and A3 both hold the halfword at +48. The shift and mask keep its high byte, so
            // 0x0203 gives 2, while A3 keeps the low bits tested later.
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 &= 0xFF;
            // BEQ
            if (c.A2 == 0) {
                // S1 keeps the high byte across the rand calls. It is set on both branches because
                // V0 is reused right after.
                c.S1 = c.V0;
            } else {
                c.S1 = c.V0;
                // ORI
                c.V0 = 1;
                // BNE
                if (c.A2 != c.V0) {
                    // A step value other than 0 or 1 skips all work and only restores registers.
                    goto after_4;
                }
                // Step 1 jumps to the per-call movement code at skip_0.
                goto skip_0;
            }
            // A high byte of 1 sets fields 26, 28, 25, 84 and 76 here, then skips to the store at
            // +52. Bytes 0 and 2 go on to the low-bit test on A3. Any other byte goes straight to
            // the store at +52.
            c.V1 = c.V0;
            // ORI
            c.V0 = 1;
            // BNE
            if (c.V1 != c.V0) {
                // ORI
                c.V0 = 192;
            } else {
                // ORI
                c.V0 = 192;
                // SH
                psMem.WriteU16(c.S0 + 26, (ushort)c.V0);
                /* nop */
                // SH
                psMem.WriteU16(c.S0 + 28, (ushort)c.V0);
                /* nop */
                // ORI
                c.V0 = 3;
                // SB
                psMem.WriteU8(c.S0 + 25, (byte)c.V0);
                /* nop */
                // ORI
                c.V0 = 2;
                // SH
                psMem.WriteU16(c.S0 + 84, (ushort)c.V0);
                /* nop */
                // LUI
                c.V0 = 2149056512;
                // ADDIU
                c.V0 += 7544;
                // SW
                psMem.WriteU32(c.S0 + 76, (uint)c.V0);
                /* nop */
            }
            // BEQ
            if (c.V1 == 0) {
                // ORI
                c.V0 = 2;
            } else {
                // ORI
                c.V0 = 2;
                // BNE
                if (c.V1 != c.V0) {
                    // LUI
                    c.V0 = 671088640;
                    // V0 already holds 0x28000000, the value after_3 stores, so this path skips
                    // the low-bit setup.
                    goto after_3;
                }
                // LUI
                c.V0 = 671088640;
            }
            // ANDI
            c.V0 = (uint)(c.A3 & 3);
            // BEQ
            if (c.V0 == 0) {
                // ORI
                c.V0 = 5;
            } else {
                // ORI
                c.V0 = 5;
                // LUI
                c.V0 = 2149056512;
                // ADDIU
                c.V0 += 7484;
                // SW
                psMem.WriteU32(c.S0 + 76, (uint)c.V0);
                /* nop */
                // ORI
                c.V0 = 288;
                // SH
                psMem.WriteU16(c.S0 + 26, (ushort)c.V0);
                /* nop */
                // SH
                psMem.WriteU16(c.S0 + 28, (ushort)c.V0);
                /* nop */
                // ORI
                c.V0 = 3;
                // SB
                psMem.WriteU8(c.S0 + 25, (byte)c.V0);
                /* nop */
                // ORI
                c.V0 = 2;
                // SH
                psMem.WriteU16(c.S0 + 84, (ushort)c.V0);
                /* nop */
                goto after_2;
            }
            // SH
            psMem.WriteU16(c.S0 + 84, (ushort)c.V0);
            /* nop */
            // LUI
            c.V0 = 2149056512;
            // ADDIU
            c.V0 += 6056;
            // SW
            psMem.WriteU32(c.S0 + 76, (uint)c.V0);
            /* nop */
            // ORI
            c.V0 = 33136;
            // SH
            psMem.WriteU16(c.S0 + 22, (ushort)c.V0);
            /* nop */
        after_2:
            // LUI
            c.V0 = 671088640;
        // Every step 0 path reaches this store with V0 = 0x28000000. Before it, nonzero low two
        // bits of +48 give fields 26 and 28 the value 288, while zero bits set +84 to 5 and +22 to
        // 33136. The two cases also store different addresses at +76.
        after_3:
            // SW
            psMem.WriteU32(c.S0 + 52, (uint)c.V0);
            // RA is loaded before each call so the callee sees the same return-address register.
            // With this draw, rand & 3 == 0 (one value in four) stores the global minus 2 at +36,
            // and any other result stores it plus 2.
            c.RA = 0x801CD97C;
            SoTN_main.rand(c, m);
            // ANDI
            c.V0 = (uint)(c.V0 & 3);
            // BEQ
            if (c.V0 != 0) {
                // LUI
                c.V0 = 2147942400;
                // LHU
                c.V0 = psMem.ReadU16(c.V0 + 25340);
                /* nop */
                // ADDIU
                c.V0 = (uint)((int)c.V0 + 2);
            } else {
                // LUI
                c.V0 = 2147942400;
                // LHU
                c.V0 = psMem.ReadU16(c.V0 + 25340);
                /* nop */
                // ADDIU
                c.V0 = (uint)((int)c.V0 - 2);
            }
            // SH
            psMem.WriteU16(c.S0 + 36, (ushort)c.V0);
            /* nop */
            c.V1 = c.S1;
            // ORI
            c.V0 = 2;
            // BNE
            if (c.V1 == c.V0) {
                // With a high byte of 2, the position halfword at +2 is spread over 44 values
                // around the global halfword at +25306.
                c.RA = 0x801CD9C4;
                SoTN_main.rand(c, m);
                // LUI
                c.V1 = 780861440;
                // ORI
                c.V1 |= 41705;
                // MULT
                long full_result = (long)(int)c.V0 * (long)(int)c.V1;
                // Only HI is used. Shifting it right by 3 and subtracting the sign bit gives the
                // quotient by 44, which the next steps multiply back (q*3, *4, -q, *4 = 44q). So
                // rand 100 gives quotient 2, remainder 12, and +2 gets base + 12 - 22 = base - 10,
                // within -22..21 of the base.
                c.LO = (uint)full_result;
                c.HI = (uint)(full_result >> 32);
                // SRA
                c.V1 = (uint)((int)c.V0 >> 31);
                // MFHI
                c.A0 = c.HI;
                // SRA
                c.A0 = (uint)((int)c.A0 >> 3);
                // SUBU
                c.A0 -= c.V1;
                // SLL
                c.V1 = (uint)((int)c.A0 << 1);
                // ADDU
                c.V1 += c.A0;
                // SLL
                c.V1 = (uint)((int)c.V1 << 2);
                // SUBU
                c.V1 -= c.A0;
                // SLL
                c.V1 = (uint)((int)c.V1 << 2);
                // LUI
                c.A0 = 2147942400;
                // LHU
                c.A0 = psMem.ReadU16(c.A0 + 25306);
                // SUBU
                c.V0 -= c.V1;
                // ADDU
                c.A0 += c.V0;
                // ADDIU
                c.A0 -= 22;
                // SH
                psMem.WriteU16(c.S0 + 2, (ushort)c.A0);
                /* nop */
            } else {
                // Other high bytes use rand & 15 minus 8, a narrower spread of -8..7 around the
                // same global.
                c.RA = 0x801CDA18;
                SoTN_main.rand(c, m);
                // LUI
                c.V1 = 2147942400;
                // LHU
                c.V1 = psMem.ReadU16(c.V1 + 25306);
                /* nop */
                // ANDI
                c.V0 = (uint)(c.V0 & 15);
                // ADDU
                c.V1 += c.V0;
                // ADDIU
                c.V1 -= 8;
                // SH
                psMem.WriteU16(c.S0 + 2, (ushort)c.V1);
                /* nop */
            }
            // A third draw sets +6 to the sum of the globals at +25310 and +25322 plus rand & 31
            // minus 16. It also stores 0xFFFF8000 at +12 and the word at global +25312 shifted
            // right by 2 at +8. Step +44 goes from 0 to 1, so the next call takes skip_0.
            c.RA = 0x801CDA38;
            SoTN_main.rand(c, m);
            // LUI
            c.A0 = 4294934528;
            // LUI
            c.V1 = 2147942400;
            // LHU
            c.V1 = psMem.ReadU16(c.V1 + 25310);
            /* nop */
            // LUI
            c.A1 = 2147942400;
            // LHU
            c.A1 = psMem.ReadU16(c.A1 + 25322);
            // ANDI
            c.V0 = (uint)(c.V0 & 31);
            // SW
            psMem.WriteU32(c.S0 + 12, (uint)c.A0);
            /* nop */
            // ADDU
            c.V1 += c.A1;
            // ADDU
            c.V1 += c.V0;
            // LHU
            c.V0 = psMem.ReadU16(c.S0 + 44);
            // ADDIU
            c.V1 = (uint)((int)c.V1 - 16);
            // SH
            psMem.WriteU16(c.S0 + 6, (ushort)c.V1);
            /* nop */
            // LUI
            c.V1 = 2147942400;
            // LW
            c.V1 = psMem.ReadU32(c.V1 + 25312);
            // ADDIU
            c.V0 = (uint)((int)c.V0 + 1);
            // SRA
            c.V1 = (uint)((int)c.V1 >> 2);
            // SH
            psMem.WriteU16(c.S0 + 44, (ushort)c.V0);
            /* nop */
            // SW
            psMem.WriteU32(c.S0 + 8, (uint)c.V1);
            /* nop */
            goto after_4;
        // On each step 1 call, fields 26 and 28 drop by 4 and the words at +0 and +4 grow by the
        // step-0 values at +8 and +12. The stores keep 16 bits, so 192 becomes 188, and values
        // below 4 wrap.
        skip_0:
            // LHU
            c.V0 = psMem.ReadU16(c.S0 + 26);
            /* nop */
            // LHU
            c.V1 = psMem.ReadU16(c.S0 + 28);
            /* nop */
            // LW
            c.A0 = psMem.ReadU32(c.S0 + 12);
            // LW
            c.A1 = psMem.ReadU32(c.S0 + 8);
            // ADDIU
            c.V1 -= 4;
            // SH
            psMem.WriteU16(c.S0 + 28, (ushort)c.V1);
            /* nop */
            // LW
            c.V1 = psMem.ReadU32(c.S0);
            /* nop */
            // ADDIU
            c.V0 -= 4;
            // SH
            psMem.WriteU16(c.S0 + 26, (ushort)c.V0);
            /* nop */
            // LW
            c.V0 = psMem.ReadU32(c.S0 + 4);
            /* nop */
            // ADDU
            c.V1 += c.A1;
            // SW
            psMem.WriteU32(c.S0, (uint)c.V1);
            /* nop */
            // LHU
            c.V1 = psMem.ReadU16(c.S0 + 80);
            /* nop */
            // ADDU
            c.V0 += c.A0;
            // SW
            psMem.WriteU32(c.S0 + 4, (uint)c.V0);
            /* nop */
            // ORI
            c.V0 = 8;
            // BNE
            if (c.V1 == c.V0) {
                // LW
                c.V1 = psMem.ReadU32(c.S0 + 76);
                /* nop */
                // LUI
                c.V0 = 2149056512;
                // ADDIU
                c.V0 += 6056;
                // BEQ
                if (c.V1 == c.V0) {
                    // ORI
                    c.V0 = 16;
                } else {
                    // ORI
                    c.V0 = 16;
                    // SB
                    psMem.WriteU8(c.S0 + 24, (byte)c.V0);
                    /* nop */
                    // ANDI
                    c.V0 = (uint)(c.A3 & 1);
                    // BNE
                    if (c.V0 == 0) {
                        // LH
                        c.V0 = (uint)(short)psMem.ReadU16(c.S0 + 82);
                        /* nop */
                        // BEQ
                        if ((int)c.V0 != (int)c.A2) {
                            // This is reached when +80 is 8 and +76 is not the +6056 address from
                            // setup, which also sets byte +24 to 16. Only for an even +48 does a
                            // signed +82 equal to A2, still 1 from the step test, lead to the
                            // call.
                            c.A0 = c.S0;
                        } else {
                            c.A0 = c.S0;
                            // LUI
                            c.A1 = 262144;
                            // ORI
                            c.A1 |= 4;
                            // A2 must be cleared here because it still held the step value. The
                            // call receives the object in A0, 0x40004 in A1 and 0 in A2.
                            c.A2 = 0;
                            c.RA = 0x801CDB10;
                            BO4_CreateEntFactoryFromEntity(c, m);
                        }
                    }
                }
            }
            // LHU
            c.V1 = psMem.ReadU16(c.S0 + 80);
            /* nop */
            // ORI
            c.V0 = 16;
            // BNE
            if (c.V1 == c.V0) {
                // LW
                c.V1 = psMem.ReadU32(c.S0 + 76);
                /* nop */
                // LUI
                c.V0 = 2149056512;
                // ADDIU
                c.V0 += 6056;
                // BNE
                if (c.V1 != c.V0) {
                    // ORI
                    c.V0 = 16;
                } else {
                    // ORI
                    c.V0 = 16;
                    // SB
                    psMem.WriteU8(c.S0 + 24, (byte)c.V0);
                    /* nop */
                }
            }
            // LH
            c.V0 = (uint)(short)psMem.ReadU16(c.S0 + 82);
            /* nop */
            // BGEZ
            if ((int)c.V0 < 0) {
                // The check before this sets +24 to 16 when +80 is 16 and +76 holds the +6056
                // address. A negative signed +82 then passes the object to the routine at
                // 0x801B9DD4 through the dispatcher.
                c.A0 = c.S0;
                c.RA = 0x801CDB50;
                Dispatcher.Call(c, m, 0x801B9DD4);
            }
        // Shared exit reached by every path: it reloads RA, S1 and S0 from the entry slots and
        // releases the frame.
        after_4:
            // LW
            c.RA = psMem.ReadU32(c.SP + 24);
            // LW
            c.S1 = psMem.ReadU32(c.SP + 20);
            // LW
            c.S0 = psMem.ReadU32(c.SP + 16);
            // JR
            c.SP += 32;
            return;
        }
    }
}
