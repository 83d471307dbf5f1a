/*
 * Updates a chain of records linked through their first word, starting from the record at base +
 * 52 × the index at S2 + 100. The first two records get a byte from S2 + 144 and bit 0x8 at +50
 * set or cleared by S5. The next two get position halfwords and a call each to func_80124164. The
 * word at SP + 24 then picks a tail: either flag one record, or step 32 records through a
 * per-record state machine fed by a 32-entry table of halfword pairs. Finally it restores saved
 * registers and pops a 72-byte frame set up before it ran.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_dra {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80124864(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        PSMemory a = (PSMemory) m;
        c.A1 = 0x80070000u;
        c.A1 = c.A1 + 13274;
        c.S6 = a.ReadU32(c.S2 + 124);
        c.S7 = a.ReadU32(c.S2 + 128);
        c.V0 = a.ReadU16(c.A1 + 0);
        c.V1 = a.ReadU32(c.S2 + 100);
        c.A2 = 0;
        a.WriteU16(c.S2 + 2, (ushort) c.V0);
        // V0 = ((V1 × 3) × 4 + V1) × 4 = 52 × V1, so index 2 gives an offset of 104 into the table
        // at 0x80080000 + 28652, and S1 becomes that record.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652;
        c.A0 = 0x80070000u;
        c.A0 = a.ReadU16(c.A0 + 13278);
        c.S1 = c.V0 + c.V1;
        a.WriteU16(c.S2 + 6, (ushort) c.A0);
        // S4 and S3 are the same two halfwords just copied to S2 + 2 and S2 + 6, sign-extended so
        // that S4 − S6 and S4 + S6 below work for negative values.
        c.S4 = (uint) (short) a.ReadU16(c.A1 + 0);
        c.S3 = 0x80070000u;
        c.S3 = (uint) (short) a.ReadU16(c.S3 + 13278);
        // Runs exactly twice (A2 = 0, 1), following the link word each pass, so on exit S1 points
        // to the third record in the chain.
        do {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU8(c.S2 + 144);
            c.V1 = a.ReadU16(c.S1 + 50);
            a.WriteU8(c.S1 + 5, (byte) c.V0);
            a.WriteU8(c.S1 + 6, (byte) c.V0);
            a.WriteU8(c.S1 + 4, (byte) c.V0);
            c.V0 = c.V1 | 8;
            // Bit 0x8 of the halfword at +50 ends up set when S5 is zero and cleared otherwise;
            // the cleared case still writes the set value first.
            if (c.S5 == 0) {
                a.WriteU16(c.S1 + 50, (ushort) c.V0);
            } else {
                a.WriteU16(c.S1 + 50, (ushort) c.V0);
                c.V0 = c.V0 & 0xFFF7u;
                a.WriteU16(c.S1 + 50, (ushort) c.V0);
            }
            c.S1 = a.ReadU32(c.S1);
            c.A2 = c.A2 + 1;
            c.V0 = (uint) ((int) c.A2 < 2 ? 1 : 0);
        } while (c.V0 != 0);
        // The third and fourth records get S4 at +44 and +20 and S4 − S6 or S4 + S6 at +32 and +8;
        // for example S4 = 100 and S6 = 8 give 92, then 108.
        c.V0 = c.S4 - c.S6;
        c.A0 = c.S1;
        c.A2 = c.S3;
        c.S0 = c.S4;
        a.WriteU16(c.S1 + 44, (ushort) c.S0);
        a.WriteU16(c.S1 + 20, (ushort) c.S0);
        a.WriteU16(c.S1 + 32, (ushort) c.V0);
        a.WriteU16(c.S1 + 8, (ushort) c.V0);
        // FP goes to SP + 16, the MIPS stack slot for a fifth argument, alongside A0 = record, A1
        // = word at S2 + 136, A2 = S3 and A3 = S7.
        a.WriteU32(c.SP + 16, c.FP);
        c.A1 = a.ReadU32(c.S2 + 136);
        c.A3 = c.S7;
        c.RA = 0x80124924u;
        func_80124164(c, m);
        c.V0 = c.S4 + c.S6;
        c.A2 = c.S3;
        // S1, S0, S3, S4, S6 and S7 are used again after the call without being reloaded, so they
        // must come back from func_80124164 unchanged.
        c.S1 = a.ReadU32(c.S1);
        c.A3 = c.S7;
        a.WriteU16(c.S1 + 44, (ushort) c.S0);
        a.WriteU16(c.S1 + 20, (ushort) c.S0);
        a.WriteU16(c.S1 + 32, (ushort) c.V0);
        a.WriteU16(c.S1 + 8, (ushort) c.V0);
        a.WriteU32(c.SP + 16, c.FP);
        c.A1 = a.ReadU32(c.S2 + 136);
        c.A0 = c.S1;
        c.RA = 0x80124954u;
        func_80124164(c, m);
        c.T3 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.S1);
        if (c.T3 == 0) {
            c.S2 = 0;
            c.A2 = 0;
            // Sets bit 0x8 of the halfword at S1 + 50 on each of 32 passes, all on the record S1
            // points to.
            do {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.S1 + 50);
                c.A2 = c.A2 + 1;
                c.V0 = c.V0 | 8;
                a.WriteU16(c.S1 + 50, (ushort) c.V0);
                c.V0 = (uint) ((int) c.A2 < 32 ? 1 : 0);
            } while (c.V0 != 0);
        } else {
            c.S2 = 0;
            // S0 walks the second halfword of 32 four-byte table entries, from 0x80140000 − 31842
            // up to −31714 (128 bytes). S2 is the matching offset, so A1 below reads the halfword
            // two bytes before S0.
            c.S0 = 0x80140000u;
            c.S0 = c.S0 - 31842;
            while (true) {
                Interrupts.Poll(c, m);
                // Byte +5 is a per-record state. In state 0 the byte at +17 counts down and the
                // state moves to 1 when it reaches 0: a start of 3 switches on the third visit,
                // while 0 wraps to 255 first. State 1 calls func_80119E78_dra; other states leave
                // the record alone.
                c.V1 = a.ReadU8(c.S1 + 5);
                c.V0 = 1;
                if (c.V1 == 0) {
                    c.V0 = a.ReadU8(c.S1 + 17);
                    c.V0 = c.V0 - 1;
                    a.WriteU8(c.S1 + 17, (byte) c.V0);
                    c.V0 = c.V0 & 255;
                    if (c.V0 == 0) {
                        c.V0 = a.ReadU8(c.S1 + 5);
                        c.V0 = c.V0 + 1;
                        a.WriteU8(c.S1 + 5, (byte) c.V0);
                    }
                } else if (c.V1 == c.V0) {
                    c.At = 0x80140000u;
                    c.At = c.At + c.S2;
                    c.A1 = (uint) (short) a.ReadU16(c.At - 31844);
                    c.A2 = (uint) (short) a.ReadU16(c.S0);
                    c.A0 = c.S1;
                    c.RA = 0x801249D4u;
                    func_80119E78_dra(c, m);
                    // The table's second halfword drops by 16 whatever the result. A signed result
                    // of 0 or more clears bit 0x8 at +50; a negative one sets it and advances the
                    // state to 2.
                    c.V1 = a.ReadU16(c.S0);
                    c.V1 = c.V1 - 16;
                    if ((int) c.V0 >= 0) {
                        a.WriteU16(c.S0, (ushort) c.V1);
                        c.V0 = a.ReadU16(c.S1 + 50);
                        c.V0 = c.V0 & 0xFFF7u;
                        a.WriteU16(c.S1 + 50, (ushort) c.V0);
                    } else {
                        a.WriteU16(c.S0, (ushort) c.V1);
                        c.V1 = a.ReadU8(c.S1 + 5);
                        c.V0 = a.ReadU16(c.S1 + 50);
                        c.V1 = c.V1 + 1;
                        c.V0 = c.V0 | 8;
                        a.WriteU16(c.S1 + 50, (ushort) c.V0);
                        a.WriteU8(c.S1 + 5, (byte) c.V1);
                    }
                }
                c.S1 = a.ReadU32(c.S1);
                c.S0 = c.S0 + 4;
                c.V0 = 0x80140000u;
                c.V0 = c.V0 - 31714;
                // The comparison is signed, but both bounds lie in the same 0x8013xxxx range, so
                // their order matches the addresses and the loop ends after 32 records.
                c.V0 = (uint) ((int) c.S0 < (int) c.V0 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.S2 = c.S2 + 4;
            }
            c.S2 = c.S2 + 4;
        }
        // Reloads RA, FP and S7 down to S0 from SP + 68 down to SP + 32 and adds 72 to SP,
        // returning with the registers saved when that frame was built.
        c.RA = a.ReadU32(c.SP + 68);
        c.FP = a.ReadU32(c.SP + 64);
        c.S7 = a.ReadU32(c.SP + 60);
        c.S6 = a.ReadU32(c.SP + 56);
        c.S5 = a.ReadU32(c.SP + 52);
        c.S4 = a.ReadU32(c.SP + 48);
        c.S3 = a.ReadU32(c.SP + 44);
        c.S2 = a.ReadU32(c.SP + 40);
        c.S1 = a.ReadU32(c.SP + 36);
        c.S0 = a.ReadU32(c.SP + 32);
        c.SP = c.SP + 72;
        return;
    }
}
