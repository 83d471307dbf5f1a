/*
 * Runs a set of routines over the CpuContext registers and the PSMemory view of memory, taking
 * arguments in A0–A3, returning results in V0 and keeping shared state at fixed addresses rather
 * than in C# fields. RBO5_CheckWallLeft adjusts the halfword at 0x800762DA and sets bit 0x8 of the
 * word at 0x801D4340 whenever it does. RBO5_InitPlayerAfterImage advances a stage byte at
 * 0x80076412 and periodically copies that halfword, the one at 0x800762DE and others into one
 * record of a linked list whose head comes from the word at 0x800763F8. RBO5_DrawPlayerAfterImage
 * walks the same list, fades each record using tables indexed by that stage, and copies records
 * into output slots. The remaining methods set or read the byte at +0xAC and the halfwords at
 * +0x50 and +0x52 of the object addressed by the word at 0x8006C3B8, and use them to locate
 * entries in pointer tables.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_rbo5 {

        /// <summary>
        /// Adjusts the signed halfword at 0x800762DA, first from a packed word at 0x801D4344 and
        /// otherwise through up to seven probes over table records. RA and S0–S7 are saved in a
        /// 0x60-byte frame and restored at L8 on every exit, because the S registers hold the
        /// pointers and counters that must survive the dispatched call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO5_CheckWallLeft(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.V0 = 0x801D0000; // lui v0, 0x801D
            c.V0 = p.ReadU32(c.V0 + 0x4344);
            c.SP = c.SP - 0x60;
            p.WriteU32(c.SP + 0x54, c.S7);
            // S7 ends as 0x800762DE and S6 as S7 - 4 = 0x800762DA; S5 ends as 0x801D4340, the
            // flags word every success path ORs with 0x8.
            c.S7 = 0x80070000; // lui s7, 0x8007
            c.S7 = (uint)((int)c.S7 + (short)0x62DE);
            p.WriteU32(c.SP + 0x50, c.S6);
            p.WriteU32(c.SP + 0x4C, c.S5);
            c.S5 = 0x801D0000; // lui s5, 0x801D
            c.S5 = (uint)((int)c.S5 + (short)0x4340);
            p.WriteU32(c.SP + 0x58, c.RA);
            p.WriteU32(c.SP + 0x48, c.S4);
            p.WriteU32(c.SP + 0x44, c.S3);
            p.WriteU32(c.SP + 0x40, c.S2);
            p.WriteU32(c.SP + 0x3C, c.S1);
            p.WriteU32(c.SP + 0x38, c.S0);
            // Masking with 0xCC03 keeps only the compared bits; a result of 0xC003, 0xC03 or
            // 0xCC03 sets the flag bit and returns without changing the halfword at S6, while any
            // other value starts the record loop at L1.
            c.S0 = c.V0 & 0xCC03;
            c.V0 = 0xC003;
            if (c.S0 == c.V0) {
                c.S6 = c.S7 - 0x4;
            } else {
            c.S6 = c.S7 - 0x4;
            c.V0 = 0xC03;
            if (c.S0 == c.V0) {
                c.V0 = 0xCC03;
            } else {
            c.V0 = 0xCC03;
            if (c.S0 != c.V0) { c.S1 = 0x7; goto L1; }
            c.S1 = 0x7;
            } }
            c.V0 = p.ReadU32(c.S5);
            c.V0 = c.V0 | 0x8;
            p.WriteU32(c.S5, c.V0);
            goto L8;
            // Reached when the probe leaves bit 0 of SP+0x10 clear: the halfword at S6 grows by
            // the halfword at 0x801D411C + S4, which is the same address S2 holds, and L6 stores
            // the 16-bit result.
            L0:
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU32(c.S5);
            c.V0 = c.V0 | 0x8;
            p.WriteU32(c.S5, c.V0);
            c.V0 = p.ReadU16(c.S6);
            c.At = 0x801D0000; // lui at, 0x801D
            c.At = c.At + c.S4;
            c.V1 = p.ReadU16(c.At + 0x411C);
            c.V0 = c.V0 + c.V1;
            goto L6;
            L1:
            c.S2 = c.S5 - 0x128;
            c.S4 = 0xFC;
            c.S3 = 0x1C;
            L2:
            Interrupts.Poll(c, m);
            c.At = 0x801D0000; // lui at, 0x801D
            c.At = c.At + c.S4;
            c.V0 = p.ReadU32(c.At + 0x4110);
            // Only the seven masked values tested below lead to a probe; any other value goes
            // straight to L3 with V1 = S0 & 0xC800.
            c.S0 = c.V0 & 0xC803;
            c.V0 = 0x8001;
            if (c.S0 == c.V0) {
                c.A2 = c.SP + 0x10;
            } else {
            c.A2 = c.SP + 0x10;
            c.V0 = 0x8003;
            if (c.S0 == c.V0) {
                c.V0 = 0x801;
            } else {
            c.V0 = 0x801;
            if (c.S0 == c.V0) {
                c.V0 = 0x803;
            } else {
            c.V0 = 0x803;
            if (c.S0 == c.V0) {
                c.V0 = 0xC003;
            } else {
            c.V0 = 0xC003;
            if (c.S0 == c.V0) {
                c.V0 = 0x4803;
            } else {
            c.V0 = 0x4803;
            if (c.S0 == c.V0) {
                c.V0 = 0x3;
            } else {
            c.V0 = 0x3;
            if (c.S0 != c.V0) {
                c.V1 = c.S0 & 0xC800;
                goto L3;
            }
            c.V1 = c.S0 & 0xC800;
            } } } } } }
            // Probe arguments: A0 is the halfwords at S6, 0x80181338 + S3 and S2 plus one, and A1
            // the halfwords at S7 and 0x8018133A + S3, each cut to 16 bits and sign-extended by
            // the shift pair. For example 0x0100 + 0xFFF8 + 0x0004 + 1 = 0x100FD, which becomes
            // 0x00FD = 253. A2 points at the frame slot read back afterwards, and A3 is zero.
            c.A3 = 0;
            c.A0 = p.ReadU16(c.S6);
            c.At = 0x80180000; // lui at, 0x8018
            c.At = c.At + c.S3;
            c.V0 = p.ReadU16(c.At + 0x1338);
            c.V1 = p.ReadU16(c.S2);
            c.A1 = p.ReadU16(c.S7);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + c.V1;
            c.A0 = c.A0 + 1;
            c.A0 = c.A0 << 16;
            c.At = 0x80180000; // lui at, 0x8018
            c.At = c.At + c.S3;
            c.V0 = p.ReadU16(c.At + 0x133A);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 16;
            // The target address is loaded from the word at 0x8003C7BC and invoked through the
            // dispatcher, with RA set beforehand as the return address.
            c.V0 = 0x80040000; // lui v0, 0x8004
            c.V0 = p.ReadU32(c.V0 - 0x3844);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801C3E68;
            Dispatcher.Call(c, m, c.V0);
            // Bit 0 of the word at SP+0x10 decides the path: clear jumps to L0 and applies the
            // record's offset, set falls into the 0xC800 checks.
            c.V0 = p.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.V1 = c.S0 & 0xC800;
                goto L0;
            }
            c.V1 = c.S0 & 0xC800;
            // When the masked bits equal 0xC000 and this is not record 7, record 7's word at
            // 0x801D420C is consulted: bit 0x800 set, or none of 0x8802 set, applies the offset at
            // L5; otherwise the 0x4800 test at L4 runs.
            L3:
            c.V0 = 0xC000;
            if (c.V1 != c.V0) {
                c.V0 = 0x7;
            } else {
            c.V0 = 0x7;
            if (c.S1 == c.V0) {
                c.V1 = c.S0 & 0xC800;
                goto L4;
            }
            c.V1 = c.S0 & 0xC800;
            c.V1 = 0x801D0000; // lui v1, 0x801D
            c.V1 = p.ReadU32(c.V1 + 0x420C);
            c.V0 = c.V1 & 0x800;
            if (c.V0 != 0) {
                c.V0 = c.V1 & 0x8802;
                goto L5;
            }
            c.V0 = c.V1 & 0x8802;
            if (c.V0 == 0) {
                goto L5;
            }
            }
            c.V1 = c.S0 & 0xC800;
            // Same pattern for 0x4800 against record 13's word at 0x801D42E4: bit 0x8000 set, or
            // none of 0x8802 set, applies the offset; record 13 itself and any other mask value
            // move on to L7.
            L4:
            c.V0 = 0x4800;
            if (c.V1 != c.V0) {
                c.V0 = 0xD;
                goto L7;
            }
            c.V0 = 0xD;
            if (c.S1 == c.V0) {
                goto L7;
            }
            c.V1 = 0x801D0000; // lui v1, 0x801D
            c.V1 = p.ReadU32(c.V1 + 0x42E4);
            c.V0 = c.V1 & 0x8000;
            if (c.V0 != 0) {
                c.V0 = c.V1 & 0x8802;
            } else {
            c.V0 = c.V1 & 0x8802;
            if (c.V0 != 0) {
                goto L7;
            }
            }
            // Same outcome as L0: flag bit 0x8 is set and the record's halfword at S2 is added to
            // the one at S6.
            L5:
            c.V0 = p.ReadU32(c.S5);
            c.V0 = c.V0 | 0x8;
            p.WriteU32(c.S5, c.V0);
            c.V0 = p.ReadU16(c.S6);
            c.V1 = p.ReadU16(c.S2);
            c.V0 = c.V0 + c.V1;
            L6:
            p.WriteU16(c.S6, (ushort)(c.V0 & 0xFFFF));
            goto L8;
            // Advances all four cursors together; once S1 reaches 14 the loop ends with neither
            // the halfword nor the flags changed.
            L7:
            c.S2 = c.S2 + 0x24;
            c.S4 = c.S4 + 0x24;
            c.S1 = c.S1 + 1;
            c.V0 = (uint)((int)c.S1 < 14 ? 1 : 0);
            if (c.V0 != 0) {
                c.S3 = c.S3 + 0x4;
                goto L2;
            }
            c.S3 = c.S3 + 0x4;
            // Restores RA and S0–S7 from the slots the prologue wrote and releases the frame.
            L8:
            c.RA = p.ReadU32(c.SP + 0x58);
            c.S7 = p.ReadU32(c.SP + 0x54);
            c.S6 = p.ReadU32(c.SP + 0x50);
            c.S5 = p.ReadU32(c.SP + 0x4C);
            c.S4 = p.ReadU32(c.SP + 0x48);
            c.S3 = p.ReadU32(c.SP + 0x44);
            c.S2 = p.ReadU32(c.SP + 0x40);
            c.S1 = p.ReadU32(c.SP + 0x3C);
            c.S0 = p.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x60;
        }

        /// <summary>
        /// Stores the low 16 bits of A0 at 0x80076304 and zeroes the halfword that follows it at
        /// 0x80076306.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetDopplegangerStep_rbo5(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.At = 0x80070000; // lui at, 0x8007
            p.WriteU16(c.At + 0x6304, (ushort)c.A0);
            c.At = 0x80070000; // lui at, 0x8007
            p.WriteU16(c.At + 0x6306, (ushort)0);
        }

        /// <summary>
        /// Maintains a stage byte at 0x80076412 with a countdown at 0x80076413, and on every third
        /// call copies position data into one record of a linked list, cycling through six list
        /// positions held at 0x800763BA. Returns at once when the byte at 0x80076410 is nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO5_InitPlayerAfterImage(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.V0 = 0x80070000; // lui v0, 0x8007
            c.V0 = p.ReadU8(c.V0 + 0x6410);
            if (c.V0 != 0) {
                c.SP = c.SP - 0x28;
            } else {
            c.SP = c.SP - 0x28;
            // With 0x80076410 zero, the byte at 0x80076384 picks the case: 93–94 and 96–98 set the
            // stage to 0xA and return, while values below 93, 95, and 99 or more continue at L0.
            c.V1 = 0x80070000; // lui v1, 0x8007
            c.V1 = p.ReadU8(c.V1 + 0x6384);
            c.V0 = (uint)((int)c.V1 < 93 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = (uint)((int)c.V1 < 95 ? 1 : 0);
            } else {
            c.V0 = (uint)((int)c.V1 < 95 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 0xA;
            } else {
            c.V0 = 0xA;
            c.V0 = (uint)((int)c.V1 < 99 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = (uint)((int)c.V1 < 96 ? 1 : 0);
                goto L0;
            }
            c.V0 = (uint)((int)c.V1 < 96 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 0xA;
                goto L0;
            }
            c.V0 = 0xA;
            }
            c.At = 0x80070000; // lui at, 0x8007
            p.WriteU8(c.At + 0x6412, (byte)c.V0);
            goto L3;
            }
            // The stage restarts (0x80076412 and 0x80076413 zeroed) if the word at 0x801D430C has
            // any bit outside 0x900, if a bit outside 0x900 is set in 0x801D4310 but not in
            // 0x801D4308, or if the signed word at 0x800762E4 exceeds 0x8000; otherwise L1
            // advances it.
            L0:
            c.V0 = 0x801D0000; // lui v0, 0x801D
            c.V0 = p.ReadU32(c.V0 + 0x430C);
            c.A0 = 0xFFFFF6FF;
            c.V0 = c.V0 & c.A0;
            if (c.V0 == 0) {
                c.V1 = 0x801D0000; // lui v1, 0x801D
                c.V1 = p.ReadU32(c.V1 + 0x4310);
                c.V0 = 0x801D0000; // lui v0, 0x801D
                c.V0 = p.ReadU32(c.V0 + 0x4308);
                c.V0 = c.V1 ^ c.V0;
                c.V0 = c.V0 & c.V1;
                c.V0 = c.V0 & c.A0;
                if (c.V0 != 0) {
                    c.V0 = 0x8000;
                } else {
                c.V0 = 0x8000;
                c.V1 = 0x80070000; // lui v1, 0x8007
                c.V1 = p.ReadU32(c.V1 + 0x62E4);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0) {
                    goto L1;
                }
                }
            }
            c.At = 0x80070000; // lui at, 0x8007
            p.WriteU8(c.At + 0x6412, (byte)0);
            c.At = 0x80070000; // lui at, 0x8007
            p.WriteU8(c.At + 0x6413, (byte)0);
            goto L2;
            // A stage of 10 or more is final and returns before any record is touched. A zero
            // countdown is reloaded from the byte table at 0x80181370 indexed by stage and then
            // decremented; reaching zero moves to the next stage and loads its count. An entry of
            // 3 lasts three calls (load and decrement to 2, then 1, then 0 with the advance); an
            // entry of 0 wraps the byte to 0xFF.
            L1:
            c.V1 = 0x80070000; // lui v1, 0x8007
            c.V1 = p.ReadU8(c.V1 + 0x6412);
            c.V0 = (uint)(c.V1 < 0xA ? 1 : 0);
            if (c.V0 == 0) {
                goto L3;
            }
            c.V0 = 0x80070000; // lui v0, 0x8007
            c.V0 = p.ReadU8(c.V0 + 0x6413);
            if (c.V0 == 0) {
                c.At = 0x80180000; // lui at, 0x8018
                c.At = c.At + c.V1;
                c.V0 = p.ReadU8(c.At + 0x1370);
                c.At = 0x80070000; // lui at, 0x8007
                p.WriteU8(c.At + 0x6413, (byte)c.V0);
            }
            c.V0 = 0x80070000; // lui v0, 0x8007
            c.V0 = p.ReadU8(c.V0 + 0x6413);
            c.V0 = c.V0 - 1;
            c.At = 0x80070000; // lui at, 0x8007
            p.WriteU8(c.At + 0x6413, (byte)c.V0);
            c.V0 &= 0xFF;
            if (c.V0 != 0) {
                c.V0 = c.V1 + 1;
            } else {
            c.V0 = c.V1 + 1;
            c.At = 0x80070000; // lui at, 0x8007
            p.WriteU8(c.At + 0x6412, (byte)c.V0);
            c.V0 = 0x80070000; // lui v0, 0x8007
            c.V0 = p.ReadU8(c.V0 + 0x6412);
            c.At = 0x80180000; // lui at, 0x8018
            c.At = c.At + c.V0;
            c.V0 = p.ReadU8(c.At + 0x1370);
            c.At = 0x80070000; // lui at, 0x8007
            p.WriteU8(c.At + 0x6413, (byte)c.V0);
            }
            // A nonzero halfword at 0x800763E4 is a delay: it is decremented and nothing else
            // happens this call.
            L2:
            c.A0 = 0x80070000; // lui a0, 0x8007
            c.A0 = (uint)((int)c.A0 + (short)0x63E4);
            c.V0 = p.ReadU16(c.A0);
            if (c.V0 != 0) {
                c.V0 = p.ReadU16(c.A0);
                c.V0 = c.V0 - 1;
                p.WriteU16(c.A0, (ushort)(c.V0 & 0xFFFF));
            } else {
            // The list head is 0x80086FEC + 52 × n, where n is the word at 0x800763F8; the shifts
            // and adds compute ((3n × 4) + n) × 4 = 52n.
            c.V0 = 0x80070000; // lui v0, 0x8007
            c.V0 = p.ReadU32(c.V0 + 0x63F8);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000; // lui v0, 0x8008
            c.V0 = (uint)((int)c.V0 + (short)0x6FEC);
            c.V1 = c.V1 + c.V0;
            if (c.V1 == 0) {
                c.A1 = 0;
            } else {
            c.A1 = 0;
            // A0 now points at 0x800763BA, the list position to refresh; A1 counts positions, and
            // each record's first word links to the next, with zero ending the walk.
            c.A0 = c.A0 - 0x2A;
            c.A2 = 0x80;
            while (true) {
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU16(c.A0);
            // The matching record gets 0x80 in bytes +4 to +6, zero at +0x16, and copies of the
            // halfwords at 0x800762DA, 0x800762DE, 0x8007632E, 0x800762EC and 0x800762EE; the
            // first two are the pair RBO5_CheckWallLeft reads and adjusts.
            if (c.A1 == c.V0) {
                p.WriteU8(c.V1 + 0x6, (byte)c.A2);
                p.WriteU8(c.V1 + 0x5, (byte)c.A2);
                p.WriteU8(c.V1 + 0x4, (byte)c.A2);
                c.V0 = p.ReadU16(c.A0 - 0xE0);
                p.WriteU16(c.V1 + 0x8, (ushort)(c.V0 & 0xFFFF));
                c.V0 = p.ReadU16(c.A0 - 0xDC);
                p.WriteU16(c.V1 + 0xA, (ushort)(c.V0 & 0xFFFF));
                c.V0 = p.ReadU16(c.A0 - 0x8C);
                p.WriteU16(c.V1 + 0x16, (ushort)0);
                p.WriteU16(c.V1 + 0x14, (ushort)(c.V0 & 0xFFFF));
                c.V0 = p.ReadU16(c.A0 - 0xCE);
                p.WriteU16(c.V1 + 0x20, (ushort)(c.V0 & 0xFFFF));
                c.V0 = p.ReadU16(c.A0 - 0xCC);
                p.WriteU16(c.V1 + 0x22, (ushort)(c.V0 & 0xFFFF));
            }
            c.V1 = p.ReadU32(c.V1);
            if (c.V1 == 0) { break; }
            c.A1 = c.A1 + 1;
            }
            c.A1 = c.A1 + 1;
            }
            // After the walk the position advances and the delay is set to 2, so the next two
            // calls only count down and the third snapshots again; positions run 0 to 5, so 5
            // becomes 6 and is reset to 0.
            c.V0 = 0x80070000; // lui v0, 0x8007
            c.V0 = p.ReadU16(c.V0 + 0x63BA);
            c.V0 = c.V0 + 1;
            c.At = 0x80070000; // lui at, 0x8007
            p.WriteU16(c.At + 0x63BA, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x80070000; // lui v0, 0x8007
            c.V0 = p.ReadU16(c.V0 + 0x63BA);
            c.V1 = 0x2;
            c.At = 0x80070000; // lui at, 0x8007
            p.WriteU16(c.At + 0x63E4, (ushort)(c.V1 & 0xFFFF));
            c.V0 = (uint)(c.V0 < 0x6 ? 1 : 0);
            if (c.V0 == 0) {
                c.At = 0x80070000; // lui at, 0x8007
                p.WriteU16(c.At + 0x63BA, (ushort)0);
            }
            }
            }
            // Every path, including both early returns, ends here to release the 0x28-byte frame.
            L3:
            c.SP = c.SP + 0x28;
        }

        /// <summary>
        /// Walks the list built by RBO5_InitPlayerAfterImage, fading every record by the current
        /// stage, then copying records into per-record slots and into a run of bytes starting at
        /// 0x80097E9C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO5_DrawPlayerAfterImage(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - 0x28;
            c.V1 = 0x80070000; // lui v1, 0x8007
            c.V1 = p.ReadU32(c.V1 + 0x63F8);
            c.T2 = 0x80070000; // lui t2, 0x8007
            c.T2 = p.ReadU8(c.T2 + 0x6411);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000; // lui v1, 0x8008
            c.V1 = (uint)((int)c.V1 + (short)0x6FEC);
            c.A1 = c.V0 + c.V1;
            // The stage byte at 0x80076412 indexes two byte tables: 0x80181384 gives the fade step
            // T1 and 0x80181394 the floor T0.
            c.V0 = 0x80070000; // lui v0, 0x8007
            c.V0 = p.ReadU8(c.V0 + 0x6412);
            c.V1 = 0x80090000; // lui v1, 0x8009
            c.V1 = (uint)((int)c.V1 + (short)0x7E84);
            c.At = 0x80180000; // lui at, 0x8018
            c.At = c.At + c.V0;
            c.T1 = p.ReadU8(c.At + 0x1384);
            c.At = 0x80180000; // lui at, 0x8018
            c.At = c.At + c.V0;
            c.V0 = p.ReadU8(c.At + 0x1394);
            if (c.A1 == 0) {
                c.A3 = 0;
            } else {
            c.A3 = 0;
            c.T0 = c.V0 & 0xFF;
            c.A2 = c.V1 + 0x1B;
            while (true) {
            Interrupts.Poll(c, m);
            // Byte +6 drops by T1 only while it is above T0; with 0x80, T1 = 0x10 and T0 = 0x40 it
            // goes 0x70, 0x60, 0x50, 0x40 and then stays.
            c.V0 = p.ReadU8(c.A1 + 0x6);
            c.V0 = (uint)(c.T0 < c.V0 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = p.ReadU8(c.A1 + 0x6);
                c.V0 = c.V0 - c.T1;
                p.WriteU8(c.A1 + 0x6, (byte)(c.V0 & 0xFF));
            }
            // Once +6 is below 0x70, byte +4 rises by 6 per call while below 0xF0, so it settles
            // between 0xF0 and 0xF5.
            c.V0 = p.ReadU8(c.A1 + 0x6);
            c.V0 = (uint)(c.V0 < 0x70 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = p.ReadU8(c.A1 + 0x4);
                c.V0 = (uint)(c.V0 < 0xF0 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = p.ReadU8(c.A1 + 0x4);
                    c.V0 = c.V0 + 6;
                    p.WriteU8(c.A1 + 0x4, (byte)(c.V0 & 0xFF));
                }
            }
            // Halfword +0x16 becomes 0x10 when +6 is below 0x58 and 0 otherwise; +0x14 is cleared
            // once +6 is no longer above T0.
            c.V0 = p.ReadU8(c.A1 + 0x6);
            c.V0 = (uint)(c.V0 < 0x58 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 0x10;
            } else {
            c.V0 = 0x10;
            p.WriteU16(c.A1 + 0x16, (ushort)(c.V0 & 0xFFFF));
            goto L0;
            }
            p.WriteU16(c.A1 + 0x16, (ushort)0);
            L0:
            c.V0 = p.ReadU8(c.A1 + 0x6);
            c.V0 = (uint)(c.T0 < c.V0 ? 1 : 0);
            if (c.V0 == 0) {
                p.WriteU16(c.A1 + 0x14, (ushort)0);
            }
            // Records are written out by parity: record A3 is copied only when its bit 0 differs
            // from bit 0 of the word at 0x8003C998, so records 2k and 2k+1, which share slot k,
            // never both write in the same call.
            c.V0 = 0x80040000; // lui v0, 0x8004
            c.V0 = p.ReadU32(c.V0 - 0x3668);
            c.V0 = c.A3 ^ c.V0;
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.V1 = c.A3 >> 31;
            } else {
            // Slot offset is 0xBC × (A3 / 2 + 0x41): the shifts and adds compute 47 × V1 and the
            // final shift multiplies by 4. For A3 = 3 this is 0xBC × 66 = 0x3078, so the first
            // field lands at 0x80070000 + 0x3078 + 0x33DA = 0x80076452.
            c.V1 = c.A3 >> 31;
            c.V1 = c.A3 + c.V1;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V1 = c.V1 + 0x41;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V1 = p.ReadU16(c.A1 + 0x8);
            c.A0 = c.V0 << 2;
            c.At = 0x80070000; // lui at, 0x8007
            c.At = c.At + c.A0;
            p.WriteU16(c.At + 0x33DA, (ushort)(c.V1 & 0xFFFF));
            c.V0 = p.ReadU16(c.A1 + 0xA);
            c.At = 0x80070000; // lui at, 0x8007
            c.At = c.At + c.A0;
            p.WriteU16(c.At + 0x33DE, (ushort)(c.V0 & 0xFFFF));
            c.V0 = p.ReadU16(c.A1 + 0x14);
            c.At = 0x80070000; // lui at, 0x8007
            c.At = c.At + c.A0;
            p.WriteU16(c.At + 0x342E, (ushort)(c.V0 & 0xFFFF));
            c.V0 = p.ReadU8(c.A1 + 0x16);
            c.At = 0x80070000; // lui at, 0x8007
            c.At = c.At + c.A0;
            p.WriteU8(c.At + 0x33F0, (byte)(c.V0 & 0xFF));
            c.V0 = p.ReadU16(c.A1 + 0x20);
            c.At = 0x80070000; // lui at, 0x8007
            c.At = c.At + c.A0;
            p.WriteU16(c.At + 0x33EC, (ushort)(c.V0 & 0xFFFF));
            c.V0 = p.ReadU16(c.A1 + 0x22);
            c.At = 0x80070000; // lui at, 0x8007
            c.At = c.At + c.A0;
            p.WriteU16(c.At + 0x33EE, (ushort)(c.V0 & 0xFFFF));
            // The slot's +0x33FC field takes the halfword at 0x800762FC minus 2.
            c.V0 = 0x80070000; // lui v0, 0x8007
            c.V0 = p.ReadU16(c.V0 + 0x62FC);
            c.V0 = c.V0 - 2;
            c.At = 0x80070000; // lui at, 0x8007
            c.At = c.At + c.A0;
            p.WriteU16(c.At + 0x33FC, (ushort)(c.V0 & 0xFFFF));
            // A nonzero byte at 0x80076411 zeroes the slot's +0x342E field and also the record's
            // +0x14, so the value stays zero on later calls.
            if (c.T2 != 0) {
                c.At = 0x80070000; // lui at, 0x8007
                c.At = c.At + c.A0;
                p.WriteU16(c.At + 0x342E, (ushort)0);
                p.WriteU16(c.A1 + 0x14, (ushort)0);
            }
            // Four 4-byte groups starting at A2 - 3 each receive byte +4 followed by byte +6
            // twice, and the byte at A2 is set to 1; A2 then moves 0x28 to the next written
            // record.
            c.V0 = p.ReadU8(c.A1 + 0x6);
            p.WriteU8(c.A2 + 0xB, (byte)(c.V0 & 0xFF));
            p.WriteU8(c.A2 + 0x7, (byte)(c.V0 & 0xFF));
            p.WriteU8(c.A2 + 0x3, (byte)(c.V0 & 0xFF));
            p.WriteU8(c.A2 - 0x1, (byte)(c.V0 & 0xFF));
            p.WriteU8(c.A2 + 0xA, (byte)(c.V0 & 0xFF));
            p.WriteU8(c.A2 + 0x6, (byte)(c.V0 & 0xFF));
            p.WriteU8(c.A2 + 0x2, (byte)(c.V0 & 0xFF));
            p.WriteU8(c.A2 - 0x2, (byte)(c.V0 & 0xFF));
            c.V1 = p.ReadU8(c.A1 + 0x4);
            c.V0 = 1;
            p.WriteU8(c.A2, (byte)(c.V0 & 0xFF));
            p.WriteU8(c.A2 + 0x9, (byte)(c.V1 & 0xFF));
            p.WriteU8(c.A2 + 0x5, (byte)(c.V1 & 0xFF));
            p.WriteU8(c.A2 + 0x1, (byte)(c.V1 & 0xFF));
            p.WriteU8(c.A2 - 0x3, (byte)(c.V1 & 0xFF));
            c.A2 = c.A2 + 0x28;
            }
            c.A1 = p.ReadU32(c.A1);
            if (c.A1 == 0) { break; }
            c.A3 = c.A3 + 1;
            }
            c.A3 = c.A3 + 1;
            }
            c.SP = c.SP + 0x28;
        }

        /// <summary>
        /// Through the object pointer stored in the word at 0x8006C3B8, writes A0 as the word at
        /// +0x4C and zeroes the halfwords at +0x50 and +0x52.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO5_func_8010DA2C(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.V0 = 0x80070000; // lui v0, 0x8007
            c.V0 = p.ReadU32(c.V0 - 0x3C48);
            p.WriteU32(c.V0 + 0x4C, c.A0);
            p.WriteU16(c.V0 + 0x52, (ushort)0);
            p.WriteU16(c.V0 + 0x50, (ushort)0);
        }

        /// <summary>
        /// Stores the low byte of A0 at +0xAC of the object addressed by the word at 0x8006C3B8 and
        /// zeroes +0x50 and +0x52, so RBO5_func_8010DA70 then resolves entry zero of the newly
        /// chosen list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetDopplegangerAnim_rbo5(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.V0 = 0x80070000; // lui v0, 0x8007
            c.V0 = p.ReadU32(c.V0 - 0x3C48);
            p.WriteU8(c.V0 + 0xAC, (byte)c.A0);
            c.V0 = 0x80070000; // lui v0, 0x8007
            c.V0 = p.ReadU32(c.V0 - 0x3C48);
            p.WriteU16(c.V0 + 0x52, (ushort)0);
            p.WriteU16(c.V0 + 0x50, (ushort)0);
        }

        /// <summary>
        /// Returns in V0 the address of the entry numbered by the object's halfword +0x50, in the
        /// list that the word at A0 + 4 × byte +0xAC points to. Entries are 4 bytes; one whose
        /// halfword is 0xFFFD is not counted but splices in the sub-list pointed to by the word at
        /// 0x801840B0 + 4 × its byte +2, which ends at a 0xFFFF halfword. With index 2, list [e0,
        /// 0xFFFD→s] and s = [s0, s1, 0xFFFF], the count runs e0 = 0, s0 = 1, s1 = 2 and s1's
        /// address is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO5_func_8010DA70(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.A1 = 0;
            c.T1 = 0xFFFD;
            c.V0 = 0x80070000; // lui v0, 0x8007
            c.V0 = p.ReadU32(c.V0 - 0x3C48);
            c.T0 = 0x80180000; // lui t0, 0x8018
            c.T0 = (uint)((int)c.T0 + (short)0x40B0);
            c.V0 = p.ReadU8(c.V0 + 0xAC);
            c.A3 = 0xFFFF;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.A2 = p.ReadU32(c.V0);
            while (true) {
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU16(c.A2);
            if (c.V0 == c.T1) {
                c.V0 = p.ReadU8(c.A2 + 0x2);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.T0;
                c.A0 = p.ReadU32(c.V0);
                while (true) {
                Interrupts.Poll(c, m);
                c.V1 = c.A0;
                c.V0 = p.ReadU16(c.V1);
                if (c.V0 == c.A3) { break; }
                c.V0 = 0x80070000; // lui v0, 0x8007
                c.V0 = p.ReadU32(c.V0 - 0x3C48);
                c.V0 = p.ReadU16(c.V0 + 0x50);
                if (c.A1 == c.V0) {
                    c.A1 = c.A1 + 1;
                    goto L1;
                }
                c.A1 = c.A1 + 1;
                c.A0 = c.V1 + 4;
                }
            } else {
            c.V0 = 0x80070000; // lui v0, 0x8007
            c.V0 = p.ReadU32(c.V0 - 0x3C48);
            c.V0 = p.ReadU16(c.V0 + 0x50);
            if (c.A1 == c.V0) {
                c.A1 = c.A1 + 1;
                goto L2;
            }
            c.A1 = c.A1 + 1;
            }
            c.A2 = c.A2 + 4;
            }
            L1:
            c.V0 = c.A0;
            return;
            L2:
            c.V0 = c.A2;
        }

        /// <summary>
        /// Reads the halfword at index (halfword at 0x80076328) in the table that the word at A1 +
        /// 4 × byte +0xAC points to; 0xFFFF returns -1 in V0 and changes nothing. Otherwise its low
        /// 9 bits go to +0x56, and when A0 is nonzero, bits 9 and up select a 4-byte record at A0.
        /// For example 0x0605 selects record 3 at A0 + 12 and stores 5 at +0x56.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO5_UpdateUnarmedAnim(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.A2 = 0x80070000; // lui a2, 0x8007
            c.A2 = p.ReadU32(c.A2 - 0x3C48);
            c.V0 = p.ReadU8(c.A2 + 0xAC);
            c.V1 = 0x80070000; // lui v1, 0x8007
            c.V1 = p.ReadU16(c.V1 + 0x6328);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = p.ReadU32(c.V0);
            c.V1 = c.V1 << 1;
            c.A1 = c.V1 + c.V0;
            c.V1 = p.ReadU16(c.A1);
            c.V0 = 0xFFFF;
            if (c.V1 == c.V0) {
                c.V0 = 0xFFFFFFFF;
                goto Done;
            }
            c.V0 = 0xFFFFFFFF;
            if (c.A0 == 0) {
                c.V0 = c.V1 >> 9;
            } else {
            c.V0 = c.V1 >> 9;
            c.V0 = c.V0 << 2;
            c.A0 = c.A0 + c.V0;
            c.V0 = p.ReadU8(c.A0);
            c.A0 = c.A0 + 1;
            // Shifting left 24 and arithmetically right 24 sign-extends the byte, so 0xFE is
            // stored at +0x10 as 0xFFFE (-2); the next byte goes to +0x12 the same way, and the
            // two after it go unchanged to +0x46 and +0x47.
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            p.WriteU16(c.A2 + 0x10, (ushort)(c.V0 & 0xFFFF));
            c.V0 = p.ReadU8(c.A0);
            c.A0 = c.A0 + 1;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            p.WriteU16(c.A2 + 0x12, (ushort)(c.V0 & 0xFFFF));
            c.V0 = p.ReadU8(c.A0);
            p.WriteU8(c.A2 + 0x46, (byte)(c.V0 & 0xFF));
            c.V1 = 0x80070000; // lui v1, 0x8007
            c.V1 = p.ReadU32(c.V1 - 0x3C48);
            c.V0 = p.ReadU8(c.A0 + 0x1);
            p.WriteU8(c.V1 + 0x47, (byte)(c.V0 & 0xFF));
            }
            c.V0 = p.ReadU16(c.A1);
            c.V1 = 0x80070000; // lui v1, 0x8007
            c.V1 = p.ReadU32(c.V1 - 0x3C48);
            c.V0 = c.V0 & 0x1FF;
            p.WriteU16(c.V1 + 0x56, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x80070000; // lui v0, 0x8007
            c.V0 = p.ReadU16(c.V0 + 0x632A);
            // Moving bit 15 of the halfword at 0x8007632A up to bit 31 and shifting arithmetically
            // by 31 returns 0xFFFFFFFF when that bit is set and 0 otherwise.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 31);
            Done: ;
        }
    }
}
