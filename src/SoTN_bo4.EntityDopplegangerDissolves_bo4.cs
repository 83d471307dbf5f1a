using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;


namespace Recompiled {
    public static partial class SoTN_bo4 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDopplegangerDissolves_bo4(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            long product;
            ulong uproduct;
            // This is an 88-byte frame holding S0..S7, FP and RA. S2 keeps the entity pointer from
            // A0 across every call below.
            c.SP = c.SP - 88u;
            mem.WriteU32(c.SP + 56u, c.S2); //sw s2, 56(sp)
            c.S2 = c.A0;
            c.V1 = 2147942400u; //lui v1, 32775
            c.V1 = mem.ReadU8(c.V1 + 25476u); //lbu v1, 25476(v1)
            c.V0 = 56u; //addiu v0, zero, 56
            mem.WriteU32(c.SP + 84u, c.RA); //sw ra, 84(sp)
            mem.WriteU32(c.SP + 80u, c.FP); //sw s8, 80(sp)
            mem.WriteU32(c.SP + 76u, c.S7); //sw s7, 76(sp)
            mem.WriteU32(c.SP + 72u, c.S6); //sw s6, 72(sp)
            mem.WriteU32(c.SP + 68u, c.S5); //sw s5, 68(sp)
            mem.WriteU32(c.SP + 64u, c.S4); //sw s4, 64(sp)
            mem.WriteU32(c.SP + 60u, c.S3); //sw s3, 60(sp)
            mem.WriteU32(c.SP + 52u, c.S1); //sw s1, 52(sp)
            // Steps 2 and 3 are forced to step 4 only when the byte at 25476 past the base differs
            // from 56. The saved S0 store is done on both paths.
            if (c.V1 == c.V0) {
                mem.WriteU32(c.SP + 48u, c.S0); //sw s0, 48(sp)
            } else {
                mem.WriteU32(c.SP + 48u, c.S0); //sw s0, 48(sp)
                c.V0 = mem.ReadU16(c.S2 + 44u); //lhu v0, 44(s2)
                c.V0 = c.V0 - 2u; //addiu v0, v0, -2
                // Subtracting 2 and comparing unsigned against 2 selects only steps 2 and 3,
                // because steps 0 and 1 wrap to values near 2^32.
                c.V0 = (uint)(c.V0 < 2u ? 1 : 0); //sltiu v0, v0, 2
                if (c.V0 == 0u) {
                    c.V0 = 4u; //addiu v0, zero, 4
                } else {
                    c.V0 = 4u; //addiu v0, zero, 4
                    c.A0 = 2149056512u; //lui a0, 32792
                    c.A0 = c.A0 + 8160u; //addiu a0, a0, 8160
                    c.A1 = 2149384192u; //lui a1, 32797
                    c.A1 = c.A1 + 16924u; //addiu a1, a1, 0x421c
                    // Step 4 is stored before LoadImage runs. Halfword 126 gets a random fade
                    // cursor 0..255, and halfword 124 gets 48 as the fade countdown.
                    mem.WriteU16(c.S2 + 44u, (ushort)c.V0); //sh v0, 44(s2)
                    c.RA = 0x801D0388; //jal LoadImage
                    SoTN_main.LoadImage(c, m);
                    c.S3 = 0u; //addu s3, zero, zero
                    c.RA = 0x801D0390; //jal rand
                    SoTN_main.rand(c, m);
                    c.V1 = mem.ReadU32(c.S2 + 100u); //lw v1, 100(s2)
                    c.V0 = c.V0 & 255u; //andi v0, v0, 255
                    mem.WriteU16(c.S2 + 126u, (ushort)c.V0); //sh v0, 126(s2)
                    c.V0 = 48u; //addiu v0, zero, 48
                    mem.WriteU16(c.S2 + 124u, (ushort)c.V0); //sh v0, 124(s2)
                    c.V0 = c.V1 << 1; //sll v0, v1, 1
                    c.V0 = c.V0 + c.V1; //addu v0, v0, v1
                    c.V0 = c.V0 << 2; //sll v0, v0, 2
                    c.V0 = c.V0 + c.V1; //addu v0, v0, v1
                    c.V0 = c.V0 << 2; //sll v0, v0, 2
                    c.V1 = 2148007936u; //lui v1, 32776
                    c.V1 = c.V1 + 28652u; //addiu v1, v1, 0x6fec
                    c.S1 = c.V0 + c.V1; //addu s1, v0, v1
                    // The loop walks exactly 36 records through the link in word 0. It does not
                    // stop early on any value.
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16(c.S1 + 50u); //lhu v0, 50(s1)
                        c.S3 = c.S3 + 1u; //addiu s3, s3, 1
                        c.V0 = c.V0 & 65527u; //andi v0, v0, 65527
                        mem.WriteU16(c.S1 + 50u, (ushort)c.V0); //sh v0, 50(s1)
                        c.V0 = (uint)((int)c.S3 < 36 ? 1 : 0); //slti v0, s3, 36
                        c.S1 = mem.ReadU32(c.S1); //lw s1, 0(s1)
                    }
                    while (c.V0 != 0u);
                }
            }
            c.V1 = mem.ReadU16(c.S2 + 44u); //lhu v1, 44(s2)
            // Steps 5 and above skip the jump table and go straight to the finishing routine.
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0); //sltiu v0, v1, 5
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2; //sll v0, v1, 2
            } else {
                c.V0 = c.V1 << 2; //sll v0, v1, 2
                c.At = 2149253120u; //lui at, 32795
                c.At = c.At + c.V0; //addu at, at, v0
                c.V0 = mem.ReadU32(c.At + 18432u); //lw v0, 18432(at)
                // The table holds five code addresses indexed by step * 4. Steps 0 through 4 map
                // to the labels in order.
                switch (c.V0) { //jr v0
                    case 0x801D0410: goto L_801D0410;
                    case 0x801D0730: goto L_801D0730;
                    case 0x801D0758: goto L_801D0758;
                    case 0x801D0790: goto L_801D0790;
                    case 0x801D08E0: goto L_801D08E0;
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                L_801D0410:
                c.A0 = 4u; //addiu a0, zero, 4
                c.V0 = 2147745792u; //lui v0, 32772
                c.V0 = mem.ReadU32(c.V0 - 14408u); //lw v0, -14408(v0)
                c.A1 = 36u; //addiu a1, zero, 36
                c.RA = 0x801D0428; //jalr v0
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // Only the low 16 bits of the result are kept, sign-extended.
                c.V0 = c.V0 << 16; //sll v0, v0, 16
                c.V0 = (uint)((int)c.V0 >> 16); //sra v0, v0, 16
                c.V1 = uint.MaxValue; //addiu v1, zero, -1
                // A result of -1 ends the call without reaching the finishing routine. The step
                // stays 0, so the next call tries again, though the word at 100 is still
                // overwritten with -1.
                if (c.V0 == c.V1) {
                    mem.WriteU32(c.S2 + 100u, c.V0); //sw v0, 100(s2)
                    goto L_Restore;
                }
                mem.WriteU32(c.S2 + 100u, c.V0); //sw v0, 100(s2)
                c.V0 = 142606336u; //lui v0, 2176
                mem.WriteU32(c.S2 + 52u, c.V0); //sw v0, 52(s2)
                mem.WriteU16(c.S2 + 124u, (ushort)0); //sh zero, 124(s2)
                c.RA = 0x801D044C; //jal rand
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 7u; //andi v0, v0, 7
                c.A0 = 2149056512u; //lui a0, 32792
                c.A0 = c.A0 + 8168u; //addiu a0, a0, 8168
                // Halfword 128 picks one of 8 rows in an 8-byte table, and halfword 124 is the
                // column. Example: row 5 with column 0 reads 40 bytes past the table start.
                mem.WriteU16(c.S2 + 128u, (ushort)c.V0); //sh v0, 128(s2)
                c.V0 = c.V0 << 3; //sll v0, v0, 3
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 124u); //lh v1, 124(s2)
                c.V0 = c.V0 + c.A0; //addu v0, v0, a0
                c.V0 = c.V0 + c.V1; //addu v0, v0, v1
                c.V0 = mem.ReadU8(c.V0); //lbu v0, 0(v0)
                mem.WriteU16(c.S2 + 126u, (ushort)c.V0); //sh v0, 126(s2)
                c.A1 = 2147942400u; //lui a1, 32775
                c.A1 = mem.ReadU16(c.A1 + 25306u); //lhu a1, 25306(a1)
                mem.WriteU16(c.S2 + 2u, (ushort)c.A1); //sh a1, 2(s2)
                c.T1 = 2147942400u; //lui t1, 32775
                c.T1 = mem.ReadU16(c.T1 + 25310u); //lhu t1, 25310(t1)
                mem.WriteU16(c.S2 + 6u, (ushort)c.T1); //sh t1, 6(s2)
                c.V0 = 2147942400u; //lui v0, 32775
                c.V0 = mem.ReadU16(c.V0 + 25324u); //lhu v0, 25324(v0)
                mem.WriteU16(c.S2 + 20u, (ushort)c.V0); //sh v0, 20(s2)
                c.V0 = 2147942400u; //lui v0, 32775
                c.V0 = mem.ReadU16(c.V0 + 25390u); //lhu v0, 25390(v0)
                c.V0 = c.V0 & 32767u; //andi v0, v0, 32767
                c.V0 = c.V0 << 2; //sll v0, v0, 2
                c.At = 2149253120u; //lui at, 32795
                c.At = c.At + c.V0; //addu at, at, v0
                // Masking with 32767 drops bit 15. Steps 2 and 3 set that bit on the same global
                // halfword.
                c.A2 = mem.ReadU32(c.At + 2680u); //lw a2, 2680(at)
                c.V0 = mem.ReadU16(c.A2 + 0u); //lhu v0, 0(a2)
                c.V0 = c.V0 & 32767u; //andi v0, v0, 32767
                c.V0 = c.V0 << 2; //sll v0, v0, 2
                c.At = 2149056512u; //lui at, 32792
                c.At = c.At + c.V0; //addu at, at, v0
                c.A3 = mem.ReadU32(c.At + 17244u); //lw a3, 17244(at)
                // 0x2AAAAAAB is about 2^32/6, so the high word of the signed product is the value
                // divided by 6. Subtracting the sign bit afterwards makes the result round toward
                // zero. Example: a byte of 48 gives (48 * 0x2AAAAAAB) >> 32 = 8, which becomes the
                // width of one column in a grid of six columns.
                c.A0 = 715784192u; //lui a0, 10922
                c.V1 = mem.ReadU8(c.A3 + 0u); //lbu v1, 0(a3)
                c.A0 = c.A0 | 43691u; //ori a0, a0, 43691
                // Adding 4, masking to a byte and subtracting 4 keeps 0..251 unchanged but maps
                // 252..255 to -4..-1 before the divide by 6. The same trick with 1 on the next
                // byte maps only 255 to -1.
                c.V1 = c.V1 + 4u; //addiu v1, v1, 4
                c.V1 = c.V1 & 255u; //andi v1, v1, 255
                c.V1 = c.V1 - 4u; //addiu v1, v1, -4
                product = (long)(int)c.V1 * (int)c.A0; //mult v1, a0
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V0 = mem.ReadU8(c.A3 + 1u); //lbu v0, 1(a3)
                c.V0 = c.V0 + 1u; //addiu v0, v0, 1
                c.T0 = c.HI; //mfhi t0
                c.V0 = c.V0 & 255u; //andi v0, v0, 255
                c.V0 = c.V0 - 1u; //addiu v0, v0, -1
                product = (long)(int)c.V0 * (int)c.A0; //mult v0, a0
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.S4 = c.A1; //addu s4, a1, zero
                c.A2 = c.A2 + 2u; //addiu a2, a2, 2
                c.A1 = mem.ReadU16(c.A2 + 2u); //lhu a1, 2(a2)
                c.V1 = (uint)((int)c.V1 >> 31); //sra v1, v1, 31
                c.S5 = c.T0 - c.V1; //subu s5, t0, v1
                c.A0 = mem.ReadU8(c.A3 + 3u); //lbu a0, 3(a3)
                c.V0 = (uint)((int)c.V0 >> 31); //sra v0, v0, 31
                // The halfword 4 bytes into the frame data plus byte 3 of the record becomes the y
                // offset added to T1. The halfword at 2 plus byte 2 becomes the x offset applied
                // to S4.
                c.A1 = c.A1 + c.A0; //addu a1, a1, a0
                c.A0 = mem.ReadU8(c.A3 + 2u); //lbu a0, 2(a3)
                c.V1 = c.HI; //mfhi v1
                c.FP = c.V1 - c.V0; //subu s8, v1, v0
                c.V0 = mem.ReadU16(c.A2 + 0u); //lhu v0, 0(a2)
                c.V1 = mem.ReadU16(c.S2 + 20u); //lhu v1, 20(s2)
                // A nonzero halfword at 20 subtracts the x offset, and zero adds it. The same flag
                // mirrors the grid below.
                if (c.V1 == 0u) {
                    c.A0 = c.A0 + c.V0; //addu a0, a0, v0
                } else {
                    c.A0 = c.A0 + c.V0; //addu a0, a0, v0
                    c.S4 = c.S4 - c.A0; //subu s4, s4, a0
                    goto L_OffsetApplied;
                }
                c.S4 = c.S4 + c.A0; //addu s4, s4, a0
                L_OffsetApplied:
                c.V0 = c.T1 + c.A1; //addu v0, t1, a1
                c.T1 = c.V0; //addu t1, v0, zero
                c.S3 = 0u; //addu s3, zero, zero
                c.V0 = c.S5 << 16; //sll v0, s5, 16
                c.S7 = (uint)((int)c.V0 >> 16); //sra s7, v0, 16
                // S6 holds the same divide-by-6 constant, so each pass gets row = index / 6 and
                // column = index - 6 * row. Example: index 14 gives row 2 and column 2, and the 36
                // records fill a 6 by 6 grid.
                c.S6 = 715784192u; //lui s6, 10922
                c.S6 = c.S6 | 43691u; //ori s6, s6, 43691
                c.V0 = c.FP << 16; //sll v0, s8, 16
                c.V1 = mem.ReadU32(c.S2 + 100u); //lw v1, 100(s2)
                c.V0 = (uint)((int)c.V0 >> 16); //sra v0, v0, 16
                mem.WriteU32(c.SP + 32u, c.V0); //sw v0, 32(sp)
                // ((i * 3) * 4 + i) * 4 = 52 * i, so the index stored at 100 selects a 52-byte
                // record. Example: index 3 is 156 bytes past the table base. Word 0 of each record
                // links to the next one.
                c.V0 = c.V1 << 1; //sll v0, v1, 1
                c.V0 = c.V0 + c.V1; //addu v0, v0, v1
                c.V0 = c.V0 << 2; //sll v0, v0, 2
                c.V0 = c.V0 + c.V1; //addu v0, v0, v1
                c.V0 = c.V0 << 2; //sll v0, v0, 2
                c.V1 = 2148007936u; //lui v1, 32776
                c.V1 = c.V1 + 28652u; //addiu v1, v1, 0x6fec
                c.S1 = c.V0 + c.V1; //addu s1, v0, v1
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // A nonzero halfword at 20 mirrors the layout: left x = S4 - column * width +
                    // 1 and right x = left - width. Otherwise left x = S4 + column * width and
                    // right x = left + width. Example: S4 = 100, width 8, column 2, unmirrored
                    // gives 116 and 124.
                    c.V0 = mem.ReadU16(c.S2 + 20u); //lhu v0, 20(s2)
                    if (c.V0 == 0u) {
                        product = (long)(int)c.S3 * (int)c.S6; //mult s3, s6
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                    } else {
                        product = (long)(int)c.S3 * (int)c.S6; //mult s3, s6
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.V0 = (uint)((int)c.S3 >> 31); //sra v0, s3, 31
                        c.V1 = c.HI; //mfhi v1
                        c.V1 = c.V1 - c.V0; //subu v1, v1, v0
                        c.V0 = c.V1 << 1; //sll v0, v1, 1
                        c.V0 = c.V0 + c.V1; //addu v0, v0, v1
                        c.V0 = c.V0 << 1; //sll v0, v0, 1
                        c.V0 = c.S3 - c.V0; //subu v0, s3, v0
                        product = (long)(int)c.S7 * (int)c.V0; //mult s7, v0
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.V0 = c.LO; //mflo v0
                        c.V0 = c.S4 - c.V0; //subu v0, s4, v0
                        c.V0 = c.V0 + 1u; //addiu v0, v0, 1
                        c.V1 = c.V0 - c.S5; //subu v1, v0, s5
                        goto L_CornerSet;
                    }
                    c.V0 = (uint)((int)c.S3 >> 31); //sra v0, s3, 31
                    c.V1 = c.HI; //mfhi v1
                    c.V1 = c.V1 - c.V0; //subu v1, v1, v0
                    c.V0 = c.V1 << 1; //sll v0, v1, 1
                    c.V0 = c.V0 + c.V1; //addu v0, v0, v1
                    c.V0 = c.V0 << 1; //sll v0, v0, 1
                    c.V0 = c.S3 - c.V0; //subu v0, s3, v0
                    product = (long)(int)c.S7 * (int)c.V0; //mult s7, v0
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = c.LO; //mflo v0
                    c.V0 = c.S4 + c.V0; //addu v0, s4, v0
                    c.V1 = c.S5 + c.V0; //addu v1, s5, v0
                    L_CornerSet:
                    mem.WriteU16(c.S1 + 32u, (ushort)c.V0); //sh v0, 32(s1)
                    mem.WriteU16(c.S1 + 8u, (ushort)c.V0); //sh v0, 8(s1)
                    mem.WriteU16(c.S1 + 44u, (ushort)c.V1); //sh v1, 44(s1)
                    mem.WriteU16(c.S1 + 20u, (ushort)c.V1); //sh v1, 20(s1)
                    product = (long)(int)c.S3 * (int)c.S6; //mult s3, s6
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V1 = (uint)((int)c.S3 >> 31); //sra v1, s3, 31
                    c.V0 = c.HI; //mfhi v0
                    // The row height is kept in the stack slot at 32 because every saved register
                    // already holds a loop value.
                    c.T2 = mem.ReadU32(c.SP + 32u); //lw t2, 32(sp)
                    c.V0 = c.V0 - c.V1; //subu v0, v0, v1
                    product = (long)(int)c.T2 * (int)c.V0; //mult t2, v0
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    // S0 starts as row * 2, and adding rand & 3 gives byte 5 a start delay of 0..3
                    // extra. Example: row 3 waits 6..9 countdown steps, so lower rows start later.
                    c.S0 = c.V0 << 1; //sll s0, v0, 1
                    c.V0 = c.S0 + c.V0; //addu v0, s0, v0
                    c.V0 = c.V0 << 1; //sll v0, v0, 1
                    c.V0 = c.S3 - c.V0; //subu v0, s3, v0
                    c.T2 = 1u; //addiu t2, zero, 1
                    c.V1 = c.LO; //mflo v1
                    c.A0 = c.T1 + c.V1; //addu a0, t1, v1
                    c.A1 = c.FP + c.A0; //addu a1, s8, a0
                    // The bytes at 13 and 25 get row * height + 1, and those at 37 and 49 get that
                    // value plus the height.
                    c.V1 = c.T2 + c.V1; //addu v1, t2, v1
                    product = (long)(int)c.S7 * (int)c.V0; //mult s7, v0
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = c.FP + c.V1; //addu v0, s8, v1
                    c.T2 = 4u; //addiu t2, zero, 4
                    mem.WriteU16(c.S1 + 22u, (ushort)c.A0); //sh a0, 22(s1)
                    mem.WriteU16(c.S1 + 10u, (ushort)c.A0); //sh a0, 10(s1)
                    mem.WriteU16(c.S1 + 46u, (ushort)c.A1); //sh a1, 46(s1)
                    mem.WriteU16(c.S1 + 34u, (ushort)c.A1); //sh a1, 34(s1)
                    mem.WriteU8(c.S1 + 25u, (byte)c.V1); //sb v1, 25(s1)
                    mem.WriteU8(c.S1 + 13u, (byte)c.V1); //sb v1, 13(s1)
                    mem.WriteU8(c.S1 + 49u, (byte)c.V0); //sb v0, 49(s1)
                    mem.WriteU8(c.S1 + 37u, (byte)c.V0); //sb v0, 37(s1)
                    c.V0 = c.LO; //mflo v0
                    // The bytes at 12 and 36 get column * width + 4 - 128, truncated to a byte.
                    // The bytes at 24 and 48 add the width. Example: column 0 gives -124, which is
                    // 132 as a byte.
                    c.V0 = c.T2 + c.V0; //addu v0, t2, v0
                    c.V0 = c.V0 - 128u; //addiu v0, v0, -128
                    c.V1 = c.S5 + c.V0; //addu v1, s5, v0
                    mem.WriteU8(c.S1 + 36u, (byte)c.V0); //sb v0, 36(s1)
                    mem.WriteU8(c.S1 + 12u, (byte)c.V0); //sb v0, 12(s1)
                    mem.WriteU8(c.S1 + 48u, (byte)c.V1); //sb v1, 48(s1)
                    mem.WriteU8(c.S1 + 24u, (byte)c.V1); //sb v1, 24(s1)
                    // T1 is spilled around rand because a callee may change temporaries. It is
                    // reloaded at the end of each pass.
                    mem.WriteU32(c.SP + 40u, c.T1); //sw t1, 40(sp)
                    c.RA = 0x801D06C8; //jal rand
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 3u; //andi v0, v0, 3
                    c.S0 = c.S0 + c.V0; //addu s0, s0, v0
                    c.V0 = 16u; //addiu v0, zero, 16
                    // A0 = index * 7, taken before the increment and truncated to a byte. Byte 40
                    // is later shifted left by 4 into a 4096-unit heading. Example: index 35 gives
                    // 245, which becomes 3920.
                    c.A0 = c.S3 << 3; //sll a0, s3, 3
                    c.A0 = c.A0 - c.S3; //subu a0, a0, s3
                    mem.WriteU8(c.S1 + 5u, (byte)c.S0); //sb s0, 5(s1)
                    mem.WriteU16(c.S1 + 26u, (ushort)c.V0); //sh v0, 26(s1)
                    c.V0 = 2147942400u; //lui v0, 32775
                    c.V0 = mem.ReadU16(c.V0 + 25326u); //lhu v0, 25326(v0)
                    c.S3 = c.S3 + 1u; //addiu s3, s3, 1
                    c.V0 = c.V0 & 32767u; //andi v0, v0, 32767
                    mem.WriteU16(c.S1 + 14u, (ushort)c.V0); //sh v0, 14(s1)
                    c.V1 = 2147942400u; //lui v1, 32775
                    c.V1 = mem.ReadU16(c.V1 + 25340u); //lhu v1, 25340(v1)
                    c.V0 = 10u; //addiu v0, zero, 10
                    // 10 has bit 3 set. Entering step 4 clears that bit with the 65527 mask on all
                    // 36 records, leaving 2.
                    mem.WriteU16(c.S1 + 50u, (ushort)c.V0); //sh v0, 50(s1)
                    c.V0 = (uint)((int)c.S3 < 36 ? 1 : 0); //slti v0, s3, 36
                    mem.WriteU8(c.S1 + 40u, (byte)c.A0); //sb a0, 40(s1)
                    c.V1 = c.V1 + 2u; //addiu v1, v1, 2
                    mem.WriteU16(c.S1 + 38u, (ushort)c.V1); //sh v1, 38(s1)
                    c.S1 = mem.ReadU32(c.S1); //lw s1, 0(s1)
                    c.T1 = mem.ReadU32(c.SP + 40u); //lw t1, 40(sp)
                }
                while (c.V0 != 0u);
                goto L_Advance;
                L_801D0730:
                c.A0 = 2149056512u; //lui a0, 32792
                c.A0 = c.A0 + 8152u; //addiu a0, a0, 8152
                c.A1 = 2149384192u; //lui a1, 32797
                c.A1 = c.A1 + 16924u; //addiu a1, a1, 0x421c
                c.RA = 0x801D0748; //jal StoreImage
                SoTN_main.StoreImage(c, m);
                c.V0 = mem.ReadU16(c.S2 + 44u); //lhu v0, 44(s2)
                // Step 1 advances and falls straight into the step 2 code, so one call can move
                // the step from 1 to 3.
                c.V0 = c.V0 + 1u; //addiu v0, v0, 1
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0); //sh v0, 44(s2)
                L_801D0758:
                c.V0 = 2147942400u; //lui v0, 32775
                c.V0 = c.V0 + 25390u; //addiu v0, v0, 25390
                c.V1 = mem.ReadU16(c.V0 + 0u); //lhu v1, 0(v0)
                c.A0 = 2149384192u; //lui a0, 32797
                c.A0 = mem.ReadU32(c.A0 + 19772u); //lw a0, 19772(a0)
                c.V1 = c.V1 | 32768u; //ori v1, v1, 32768
                // Step 2 advances only when one of bits 12..15 of the word at 19772 is set.
                // Otherwise the step is unchanged and bit 15 is set again on the next call.
                c.A0 = c.A0 & 61440u; //andi a0, a0, 61440
                if (c.A0 == 0u) {
                    mem.WriteU16(c.V0 + 0u, (ushort)c.V1); //sh v1, 0(v0)
                    goto L_Finish;
                }
                mem.WriteU16(c.V0 + 0u, (ushort)c.V1); //sh v1, 0(v0)
                L_Advance:
                c.V0 = mem.ReadU16(c.S2 + 44u); //lhu v0, 44(s2)
                c.V0 = c.V0 + 1u; //addiu v0, v0, 1
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0); //sh v0, 44(s2)
                goto L_Finish;
                L_801D0790:
                c.V1 = 2147942400u; //lui v1, 32775
                c.V1 = c.V1 + 25390u; //addiu v1, v1, 25390
                c.S1 = 2149384192u; //lui s1, 32797
                c.S1 = c.S1 + 16924u; //addiu s1, s1, 0x421c
                c.V0 = mem.ReadU16(c.V1 + 0u); //lhu v0, 0(v1)
                c.A0 = 2149056512u; //lui a0, 32792
                c.A0 = c.A0 + 8168u; //addiu a0, a0, 8168
                c.V0 = c.V0 | 32768u; //ori v0, v0, 32768
                mem.WriteU16(c.V1 + 0u, (ushort)c.V0); //sh v0, 0(v1)
                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 128u); //lh v0, 128(s2)
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 124u); //lh v1, 124(s2)
                c.V0 = c.V0 << 3; //sll v0, v0, 3
                c.V0 = c.V0 + c.A0; //addu v0, v0, a0
                c.V0 = c.V0 + c.V1; //addu v0, v0, v1
                c.V1 = mem.ReadU8(c.V0); //lbu v1, 0(v0)
                c.S3 = 0u; //addu s3, zero, zero
                // Cursor byte v gives the offset (v >> 1) & 7 plus 32 * (v >> 4). Example: v = 83
                // gives 1 + 160 = 161.
                c.V0 = c.V1 >> 1; //srl v0, v1, 1
                c.V0 = c.V0 & 7u; //andi v0, v0, 7
                c.S0 = c.V0 + c.S1; //addu s0, v0, s1
                c.V0 = c.V1 >> 4; //srl v0, v1, 4
                c.V0 = c.V0 << 5; //sll v0, v0, 5
                c.S0 = c.S0 + c.V0; //addu s0, s0, v0
                mem.WriteU16(c.S2 + 126u, (ushort)c.V1); //sh v1, 126(s2)
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.RA = 0x801D07F4; //jal rand
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 3u; //andi v0, v0, 3
                    if (c.V0 != 0u) {
                        c.V0 = mem.ReadU16(c.S2 + 126u); //lhu v0, 126(s2)
                        c.V0 = c.V0 & 1u; //andi v0, v0, 1
                        if (c.V0 == 0u) {
                            c.V0 = c.S3 & 3u; //andi v0, s3, 3
                        } else {
                            // Sixteen bytes are visited at (i & 3) * 8 + (i >> 2) * 512, each with
                            // a 3 in 4 chance (rand & 3 nonzero). An odd cursor sets the low
                            // nibble to 1 and an even one sets the high nibble to 1. Zero bytes
                            // are skipped.
                            c.V0 = c.S3 & 3u; //andi v0, s3, 3
                            c.V1 = (uint)((int)c.S3 >> 2); //sra v1, s3, 2
                            c.V1 = c.V1 << 9; //sll v1, v1, 9
                            c.V0 = c.V0 << 3; //sll v0, v0, 3
                            c.V0 = c.V0 + c.S0; //addu v0, v0, s0
                            c.V1 = c.V1 + c.V0; //addu v1, v1, v0
                            c.V0 = mem.ReadU8(c.V1); //lbu v0, 0(v1)
                            if (c.V0 == 0u) {
                                goto L_NextByte;
                            }
                            c.V0 = mem.ReadU8(c.V1); //lbu v0, 0(v1)
                            c.V0 = c.V0 & 240u; //andi v0, v0, 240
                            c.V0 = c.V0 | 1u; //ori v0, v0, 1
                            goto L_WriteByte;
                        }
                        c.V1 = (uint)((int)c.S3 >> 2); //sra v1, s3, 2
                        c.V1 = c.V1 << 9; //sll v1, v1, 9
                        c.V0 = c.V0 << 3; //sll v0, v0, 3
                        c.V0 = c.V0 + c.S0; //addu v0, v0, s0
                        c.V1 = c.V1 + c.V0; //addu v1, v1, v0
                        c.V0 = mem.ReadU8(c.V1); //lbu v0, 0(v1)
                        if (c.V0 == 0u) {
                            goto L_NextByte;
                        }
                        c.V0 = mem.ReadU8(c.V1); //lbu v0, 0(v1)
                        c.V0 = c.V0 & 15u; //andi v0, v0, 15
                        c.V0 = c.V0 | 16u; //ori v0, v0, 16
                        L_WriteByte:
                        mem.WriteU8(c.V1, (byte)c.V0); //sb v0, 0(v1)
                    }
                    L_NextByte:
                    c.S3 = c.S3 + 1u; //addiu s3, s3, 1
                    c.V0 = (uint)((int)c.S3 < 16 ? 1 : 0); //slti v0, s3, 16
                }
                while (c.V0 != 0u);
                c.A0 = 2149056512u; //lui a0, 32792
                c.A0 = c.A0 + 8152u; //addiu a0, a0, 8152
                c.A1 = c.S1; //addu a1, s1, zero
                c.RA = 0x801D08A4; //jal LoadImage
                SoTN_main.LoadImage(c, m);
                // Halfword 124 counts passes. At 8 it resets to 0, the step returns to 2, and row
                // 128 moves on modulo 8, so 7 wraps to 0.
                c.V0 = mem.ReadU16(c.S2 + 124u); //lhu v0, 124(s2)
                c.V1 = 8u; //addiu v1, zero, 8
                c.V0 = c.V0 + 1u; //addiu v0, v0, 1
                mem.WriteU16(c.S2 + 124u, (ushort)c.V0); //sh v0, 124(s2)
                c.V0 = c.V0 << 16; //sll v0, v0, 16
                c.V0 = (uint)((int)c.V0 >> 16); //sra v0, v0, 16
                if (c.V0 != c.V1) {
                    c.V1 = 2u; //addiu v1, zero, 2
                    goto L_Finish;
                }
                c.V1 = 2u; //addiu v1, zero, 2
                c.V0 = mem.ReadU16(c.S2 + 128u); //lhu v0, 128(s2)
                mem.WriteU16(c.S2 + 124u, (ushort)0); //sh zero, 124(s2)
                mem.WriteU16(c.S2 + 44u, (ushort)c.V1); //sh v1, 44(s2)
                c.V0 = c.V0 + 1u; //addiu v0, v0, 1
                c.V0 = c.V0 & 7u; //andi v0, v0, 7
                mem.WriteU16(c.S2 + 128u, (ushort)c.V0); //sh v0, 128(s2)
                goto L_Finish;
                L_801D08E0:
                c.V1 = 2147942400u; //lui v1, 32775
                c.V1 = mem.ReadU16(c.V1 + 25348u); //lhu v1, 25348(v1)
                c.V0 = 17u; //addiu v0, zero, 17
                // Step 4 has two modes. When the halfword at 25348 is 17 or the halfword at 19930
                // is zero, the word at 1444 gets 1 and fragments home toward a point. Otherwise
                // fragments drift.
                if (c.V1 != c.V0) {
                    c.V0 = 2149384192u; //lui v0, 32797
                    c.V0 = mem.ReadU16(c.V0 + 19930u); //lhu v0, 19930(v0)
                    if (c.V0 != 0u) {
                        c.V0 = 2863267840u; //lui v0, 43690
                        goto L_CheckFrame;
                    }
                    c.V0 = 2863267840u; //lui v0, 43690
                }
                c.V0 = 2147745792u; //lui v0, 32772
                c.V0 = mem.ReadU32(c.V0 - 13928u); //lw v0, -13928(v0)
                c.V1 = 1u; //addiu v1, zero, 1
                c.At = 2149056512u; //lui at, 32792
                mem.WriteU32(c.At + 1444u, c.V1); //sw v1, 1444(at)
                // In the homing mode, an odd counter fades and then moves, while an even counter
                // only moves.
                c.V0 = c.V0 & 1u; //andi v0, v0, 1
                if (c.V0 == 0u) {
                    c.A0 = 0u; //addu a0, zero, zero
                    goto L_MoveFragments;
                }
                c.A0 = 0u; //addu a0, zero, zero
                goto L_FadeFrames;
                L_CheckFrame:
                c.A0 = 2147745792u; //lui a0, 32772
                c.A0 = mem.ReadU32(c.A0 - 13928u); //lw a0, -13928(a0)
                // 0xAAAAAAAB is about 2^33/3, so the unsigned high word shifted right by 1 is
                // floor(x / 3). Multiplying back by 3 and comparing tests divisibility. Example: x
                // = 10 gives 9, which is not equal, so the fade runs. x = 9 matches, and this call
                // does nothing more than the finishing routine.
                c.V0 = c.V0 | 43691u; //ori v0, v0, 43691
                uproduct = (ulong)c.A0 * c.V0; //multu a0, v0
                c.LO = (uint)uproduct;
                c.HI = (uint)(uproduct >> 32);
                c.V1 = c.HI; //mfhi v1
                c.V1 = c.V1 >> 1; //srl v1, v1, 1
                c.V0 = c.V1 << 1; //sll v0, v1, 1
                c.V0 = c.V0 + c.V1; //addu v0, v0, v1
                if (c.A0 == c.V0) {
                    c.A0 = 0u; //addu a0, zero, zero
                    goto L_Finish;
                }
                c.A0 = 0u; //addu a0, zero, zero
                L_FadeFrames:
                c.S1 = 2149384192u; //lui s1, 32797
                c.S1 = c.S1 + 16924u; //addiu s1, s1, 0x421c
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU16(c.S2 + 126u); //lhu v1, 126(s2)
                    c.S3 = 0u; //addu s3, zero, zero
                    c.V0 = c.V1 >> 1; //srl v0, v1, 1
                    c.V0 = c.V0 & 7u; //andi v0, v0, 7
                    c.S0 = c.V0 + c.S1; //addu s0, v0, s1
                    // (v << 1) & 480 equals 32 * (v >> 4) for byte values. Example: 83 gives 160.
                    c.V1 = c.V1 << 1; //sll v1, v1, 1
                    c.V1 = c.V1 & 480u; //andi v1, v1, 480
                    c.S0 = c.S0 + c.V1; //addu s0, s0, v1
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16(c.S2 + 126u); //lhu v0, 126(s2)
                        c.V0 = c.V0 & 1u; //andi v0, v0, 1
                        if (c.V0 == 0u) {
                            c.V0 = c.S3 & 3u; //andi v0, s3, 3
                        } else {
                            c.V0 = c.S3 & 3u; //andi v0, s3, 3
                            // Fading unconditionally clears one nibble in each of the 16 bytes:
                            // the low nibble for an odd cursor and the high nibble for an even
                            // one.
                            c.V1 = (uint)((int)c.S3 >> 2); //sra v1, s3, 2
                            c.V1 = c.V1 << 9; //sll v1, v1, 9
                            c.V0 = c.V0 << 3; //sll v0, v0, 3
                            c.V0 = c.V0 + c.S0; //addu v0, v0, s0
                            c.V1 = c.V1 + c.V0; //addu v1, v1, v0
                            c.V0 = mem.ReadU8(c.V1); //lbu v0, 0(v1)
                            c.V0 = c.V0 & 240u; //andi v0, v0, 240
                            goto L_WriteFaded;
                        }
                        c.V1 = (uint)((int)c.S3 >> 2); //sra v1, s3, 2
                        c.V1 = c.V1 << 9; //sll v1, v1, 9
                        c.V0 = c.V0 << 3; //sll v0, v0, 3
                        c.V0 = c.V0 + c.S0; //addu v0, v0, s0
                        c.V1 = c.V1 + c.V0; //addu v1, v1, v0
                        c.V0 = mem.ReadU8(c.V1); //lbu v0, 0(v1)
                        c.V0 = c.V0 & 15u; //andi v0, v0, 15
                        L_WriteFaded:
                        mem.WriteU8(c.V1, (byte)c.V0); //sb v0, 0(v1)
                        c.S3 = c.S3 + 1u; //addiu s3, s3, 1
                        c.V0 = (uint)((int)c.S3 < 16 ? 1 : 0); //slti v0, s3, 16
                    }
                    while (c.V0 != 0u);
                    c.V0 = mem.ReadU16(c.S2 + 126u); //lhu v0, 126(s2)
                    c.A0 = c.A0 + 1u; //addiu a0, a0, 1
                    // The cursor advances by 35 modulo 256 on each of six passes. Example: 200
                    // becomes 235, then 14.
                    c.V0 = c.V0 + 35u; //addiu v0, v0, 35
                    c.V0 = c.V0 & 255u; //andi v0, v0, 255
                    mem.WriteU16(c.S2 + 126u, (ushort)c.V0); //sh v0, 126(s2)
                    c.V0 = (uint)((int)c.A0 < 6 ? 1 : 0); //slti v0, a0, 6
                }
                while (c.V0 != 0u);
                c.A0 = 2149056512u; //lui a0, 32792
                c.A0 = c.A0 + 8160u; //addiu a0, a0, 8160
                c.A1 = c.S1; //addu a1, s1, zero
                c.RA = 0x801D0A18; //jal LoadImage
                SoTN_main.LoadImage(c, m);
                c.V0 = mem.ReadU16(c.S2 + 124u); //lhu v0, 124(s2)
                // Halfword 124 starts at 48 and drops once per fading call, so it reaches 0 on the
                // 48th. In the drifting mode that call finalizes. In the homing mode finalizing
                // waits until it falls below -31, on the 80th call, and writes 2 to the word at
                // 1444 first.
                c.V0 = c.V0 - 1u; //addiu v0, v0, -1
                mem.WriteU16(c.S2 + 124u, (ushort)c.V0); //sh v0, 124(s2)
                c.V0 = c.V0 << 16; //sll v0, v0, 16
                c.A0 = (uint)((int)c.V0 >> 16); //sra a0, v0, 16
                if ((int)c.A0 > 0) {
                    c.V0 = 17u; //addiu v0, zero, 17
                } else {
                    c.V0 = 17u; //addiu v0, zero, 17
                    c.V1 = 2147942400u; //lui v1, 32775
                    c.V1 = mem.ReadU16(c.V1 + 25348u); //lhu v1, 25348(v1)
                    if (c.V1 == c.V0) {
                        c.V0 = (uint)((int)c.A0 < -31 ? 1 : 0); //slti v0, a0, -31
                    } else {
                        c.V0 = (uint)((int)c.A0 < -31 ? 1 : 0); //slti v0, a0, -31
                        c.V0 = 2149384192u; //lui v0, 32797
                        c.V0 = mem.ReadU16(c.V0 + 19930u); //lhu v0, 19930(v0)
                        if (c.V0 != 0u) {
                            c.V0 = (uint)((int)c.A0 < -31 ? 1 : 0); //slti v0, a0, -31
                            goto L_Finalize;
                        }
                        c.V0 = (uint)((int)c.A0 < -31 ? 1 : 0); //slti v0, a0, -31
                    }
                    if (c.V0 == 0u) {
                        c.V0 = 2u; //addiu v0, zero, 2
                        goto L_MoveFragments;
                    }
                    c.V0 = 2u; //addiu v0, zero, 2
                    c.At = 2149056512u; //lui at, 32792
                    mem.WriteU32(c.At + 1444u, c.V0); //sw v0, 1444(at)
                    L_Finalize:
                    c.A0 = c.S2; //addu a0, s2, zero
                    c.RA = 0x801D0A78; //jal 0x801B9DD4
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B9DD4);
                    goto L_Restore;
                }
                L_MoveFragments:
                c.V0 = mem.ReadU32(c.S2 + 100u); //lw v0, 100(s2)
                c.S3 = 0u; //addu s3, zero, zero
                c.V1 = c.V0 << 1; //sll v1, v0, 1
                c.V1 = c.V1 + c.V0; //addu v1, v1, v0
                c.V1 = c.V1 << 2; //sll v1, v1, 2
                c.V1 = c.V1 + c.V0; //addu v1, v1, v0
                c.V1 = c.V1 << 2; //sll v1, v1, 2
                c.V0 = 2148007936u; //lui v0, 32776
                c.V0 = c.V0 + 28652u; //addiu v0, v0, 0x6fec
                c.S1 = c.V1 + c.V0; //addu s1, v1, v0
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Byte 4 of zero means the fragment is still waiting and byte 5 counts down.
                    // When byte 5 hits zero, byte 4 becomes 1, byte 6 gets (rand & 3) - 8, which
                    // is 248..251 as a byte, and byte 16 gets 32 - 2 * row. Example: index 20 is
                    // row 3, giving 26.
                    c.V0 = mem.ReadU8(c.S1 + 4u); //lbu v0, 4(s1)
                    if (c.V0 != 0u) {
                        c.V0 = 17u; //addiu v0, zero, 17
                    } else {
                        c.V0 = 17u; //addiu v0, zero, 17
                        c.V0 = mem.ReadU8(c.S1 + 5u); //lbu v0, 5(s1)
                        c.V0 = c.V0 - 1u; //addiu v0, v0, -1
                        mem.WriteU8(c.S1 + 5u, (byte)c.V0); //sb v0, 5(s1)
                        c.V0 = c.V0 & 255u; //andi v0, v0, 255
                        if (c.V0 != 0u) {
                            goto L_NextFragment;
                        }
                        c.V0 = mem.ReadU8(c.S1 + 4u); //lbu v0, 4(s1)
                        c.V0 = c.V0 + 1u; //addiu v0, v0, 1
                        mem.WriteU8(c.S1 + 4u, (byte)c.V0); //sb v0, 4(s1)
                        c.RA = 0x801D0AE8; //jal rand
                        SoTN_main.rand(c, m);
                        c.V1 = 715784192u; //lui v1, 10922
                        c.V1 = c.V1 | 43691u; //ori v1, v1, 43691
                        product = (long)(int)c.S3 * (int)c.V1; //mult s3, v1
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.V0 = c.V0 & 3u; //andi v0, v0, 3
                        c.V0 = c.V0 - 8u; //addiu v0, v0, -8
                        mem.WriteU8(c.S1 + 6u, (byte)c.V0); //sb v0, 6(s1)
                        c.V0 = (uint)((int)c.S3 >> 31); //sra v0, s3, 31
                        c.V1 = c.HI; //mfhi v1
                        c.V1 = c.V1 - c.V0; //subu v1, v1, v0
                        c.V1 = c.V1 << 1; //sll v1, v1, 1
                        c.V0 = 32u; //addiu v0, zero, 32
                        c.V0 = c.V0 - c.V1; //subu v0, v0, v1
                        mem.WriteU8(c.S1 + 16u, (byte)c.V0); //sb v0, 16(s1)
                        goto L_NextFragment;
                    }
                    c.V1 = 2147942400u; //lui v1, 32775
                    c.V1 = mem.ReadU16(c.V1 + 25348u); //lhu v1, 25348(v1)
                    // Active fragments home only in the homing mode. Otherwise they drift.
                    if (c.V1 != c.V0) {
                        c.V0 = 2149384192u; //lui v0, 32797
                        c.V0 = mem.ReadU16(c.V0 + 19930u); //lhu v0, 19930(v0)
                        if (c.V0 != 0u) {
                            goto L_Drift;
                        }
                    }
                    // Adding the sign bit before the arithmetic shift makes each midpoint round
                    // toward zero. Example: (-3 + 0) / 2 gives -1, not -2. The y midpoint comes
                    // from corners 10 and 34, and the x midpoint from corners 8 and 20.
                    c.A0 = (uint)(short)mem.ReadU16(c.S1 + 10u); //lh a0, 10(s1)
                    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 34u); //lh v0, 34(s1)
                    c.A1 = (uint)(short)mem.ReadU16(c.S1 + 8u); //lh a1, 8(s1)
                    c.V1 = (uint)(short)mem.ReadU16(c.S1 + 20u); //lh v1, 20(s1)
                    c.A0 = c.A0 + c.V0; //addu a0, a0, v0
                    c.V0 = c.A0 >> 31; //srl v0, a0, 31
                    c.A0 = c.A0 + c.V0; //addu a0, a0, v0
                    c.A0 = (uint)((int)c.A0 >> 1); //sra a0, a0, 1
                    c.V0 = 2149384192u; //lui v0, 32797
                    c.V0 = mem.ReadU32(c.V0 + 19956u); //lw v0, 19956(v0)
                    c.A1 = c.A1 + c.V1; //addu a1, a1, v1
                    // The arguments are y = midpoint y minus the word at 19956 and x = the word at
                    // 19952 minus midpoint x.
                    c.A0 = c.A0 - c.V0; //subu a0, a0, v0
                    c.V0 = c.A1 >> 31; //srl v0, a1, 31
                    c.A1 = c.A1 + c.V0; //addu a1, a1, v0
                    c.V0 = 2149384192u; //lui v0, 32797
                    c.V0 = mem.ReadU32(c.V0 + 19952u); //lw v0, 19952(v0)
                    c.A1 = (uint)((int)c.A1 >> 1); //sra a1, a1, 1
                    c.A1 = c.V0 - c.A1; //subu a1, v0, a1
                    c.RA = 0x801D0B94; //jal ratan2
                    SoTN_main.ratan2(c, m);
                    c.S0 = mem.ReadU8(c.S1 + 40u); //lbu s0, 40(s1)
                    c.V1 = c.V0; //addu v1, v0, zero
                    c.S0 = c.S0 << 4; //sll s0, s0, 4
                    c.V0 = c.S0 - c.V1; //subu v0, s0, v1
                    // The heading rises by 128 (of 4096) only when it is at least 128 below the
                    // ratan2 result. It drops by 128 when it is above the result by any amount.
                    // Otherwise it is left as it is.
                    if ((int)c.V0 < 0) {
                        c.S0 = c.S0 + 128u; //addiu s0, s0, 128
                        c.V0 = c.S0 - c.V1; //subu v0, s0, v1
                    }
                    if ((int)c.V0 > 0) {
                        c.S0 = c.S0 - 128u; //addiu s0, s0, -128
                    }
                    c.S0 = c.S0 & 4095u; //andi s0, s0, 4095
                    c.A0 = c.S0; //addu a0, s0, zero
                    c.RA = 0x801D0BCC; //jal rcos
                    SoTN_main.rcos(c, m);
                    c.A0 = c.S0; //addu a0, s0, zero
                    // S2 no longer holds the entity pointer from here on. Nothing later in this
                    // path reads through it, and it is restored from the stack on exit.
                    c.S2 = (uint)((int)c.V0 >> 11); //sra s2, v0, 11
                    c.RA = 0x801D0BD8; //jal rsin
                    SoTN_main.rsin(c, m);
                    c.V1 = mem.ReadU16(c.S1 + 8u); //lhu v1, 8(s1)
                    c.A0 = mem.ReadU16(c.S1 + 20u); //lhu a0, 20(s1)
                    c.S0 = (uint)((int)c.S0 >> 4); //sra s0, s0, 4
                    mem.WriteU8(c.S1 + 40u, (byte)c.S0); //sb s0, 40(s1)
                    c.A0 = c.A0 + c.S2; //addu a0, a0, s2
                    mem.WriteU16(c.S1 + 20u, (ushort)c.A0); //sh a0, 20(s1)
                    c.A0 = mem.ReadU16(c.S1 + 44u); //lhu a0, 44(s1)
                    c.V1 = c.V1 + c.S2; //addu v1, v1, s2
                    mem.WriteU16(c.S1 + 8u, (ushort)c.V1); //sh v1, 8(s1)
                    c.V1 = mem.ReadU16(c.S1 + 32u); //lhu v1, 32(s1)
                    c.A0 = c.A0 + c.S2; //addu a0, a0, s2
                    mem.WriteU16(c.S1 + 44u, (ushort)c.A0); //sh a0, 44(s1)
                    // The 4096-unit angle gives rcos and rsin results in 4096 = 1.0 scale, so the
                    // shift by 11 leaves a step of -2..2. X corners gain the cosine step and y
                    // corners lose the sine step.
                    c.A0 = (uint)((int)c.V0 >> 11); //sra a0, v0, 11
                    c.V0 = mem.ReadU16(c.S1 + 10u); //lhu v0, 10(s1)
                    c.V1 = c.V1 + c.S2; //addu v1, v1, s2
                    mem.WriteU16(c.S1 + 32u, (ushort)c.V1); //sh v1, 32(s1)
                    c.V1 = mem.ReadU16(c.S1 + 22u); //lhu v1, 22(s1)
                    c.V0 = c.V0 - c.A0; //subu v0, v0, a0
                    mem.WriteU16(c.S1 + 10u, (ushort)c.V0); //sh v0, 10(s1)
                    c.V0 = mem.ReadU16(c.S1 + 34u); //lhu v0, 34(s1)
                    c.V1 = c.V1 - c.A0; //subu v1, v1, a0
                    mem.WriteU16(c.S1 + 22u, (ushort)c.V1); //sh v1, 22(s1)
                    c.V1 = mem.ReadU16(c.S1 + 46u); //lhu v1, 46(s1)
                    c.V0 = c.V0 - c.A0; //subu v0, v0, a0
                    c.V1 = c.V1 - c.A0; //subu v1, v1, a0
                    goto L_StoreBottom;
                    L_Drift:
                    c.V0 = mem.ReadU8(c.S1 + 16u); //lbu v0, 16(s1)
                    // Byte 16 counts down while it is nonzero. Once it reaches zero, halfword 50
                    // is set to 8 on every call.
                    if (c.V0 == 0u) {
                        c.V0 = 8u; //addiu v0, zero, 8
                    } else {
                        c.V0 = 8u; //addiu v0, zero, 8
                        c.V0 = mem.ReadU8(c.S1 + 16u); //lbu v0, 16(s1)
                        c.V0 = c.V0 - 1u; //addiu v0, v0, -1
                        mem.WriteU8(c.S1 + 16u, (byte)c.V0); //sb v0, 16(s1)
                        goto L_Rise;
                    }
                    mem.WriteU16(c.S1 + 50u, (ushort)c.V0); //sh v0, 50(s1)
                    L_Rise:
                    c.V1 = mem.ReadU8(c.S1 + 6u); //lbu v1, 6(s1)
                    // Only values outside 48..208 change, by 2 with byte wraparound. A start of
                    // 248..251 therefore climbs through 0 and stops once it lands in 48..208.
                    c.V0 = c.V1 - 48u; //addiu v0, v1, -48
                    c.V0 = c.V0 & 255u; //andi v0, v0, 255
                    c.V0 = (uint)(c.V0 < 161u ? 1 : 0); //sltiu v0, v0, 161
                    if (c.V0 != 0u) {
                        c.V0 = c.V1 + 2u; //addiu v0, v1, 2
                    } else {
                        c.V0 = c.V1 + 2u; //addiu v0, v1, 2
                        mem.WriteU8(c.S1 + 6u, (byte)c.V0); //sb v0, 6(s1)
                        c.V1 = mem.ReadU8(c.S1 + 6u); //lbu v1, 6(s1)
                    }
                    c.V0 = mem.ReadU16(c.S1 + 10u); //lhu v0, 10(s1)
                    c.A0 = mem.ReadU16(c.S1 + 22u); //lhu a0, 22(s1)
                    // The signed high nibble of byte 6 becomes the per-call y step. Example: 248
                    // gives -1, 0..15 gives 0, and 48 gives 3.
                    c.V1 = c.V1 << 24; //sll v1, v1, 24
                    c.V1 = (uint)((int)c.V1 >> 28); //sra v1, v1, 28
                    c.V0 = c.V1 + c.V0; //addu v0, v1, v0
                    mem.WriteU16(c.S1 + 10u, (ushort)c.V0); //sh v0, 10(s1)
                    c.V0 = mem.ReadU16(c.S1 + 34u); //lhu v0, 34(s1)
                    c.A0 = c.V1 + c.A0; //addu a0, v1, a0
                    mem.WriteU16(c.S1 + 22u, (ushort)c.A0); //sh a0, 22(s1)
                    c.A0 = mem.ReadU16(c.S1 + 46u); //lhu a0, 46(s1)
                    c.V0 = c.V1 + c.V0; //addu v0, v1, v0
                    c.V1 = c.V1 + c.A0; //addu v1, v1, a0
                    L_StoreBottom:
                    mem.WriteU16(c.S1 + 34u, (ushort)c.V0); //sh v0, 34(s1)
                    mem.WriteU16(c.S1 + 46u, (ushort)c.V1); //sh v1, 46(s1)
                    L_NextFragment:
                    c.S1 = mem.ReadU32(c.S1); //lw s1, 0(s1)
                    c.S3 = c.S3 + 1u; //addiu s3, s3, 1
                    c.V0 = (uint)((int)c.S3 < 36 ? 1 : 0); //slti v0, s3, 36
                }
                while (c.V0 != 0u);
            }
            L_Finish:
            c.V1 = 2147942400u; //lui v1, 32775
            c.V1 = mem.ReadU16(c.V1 + 25348u); //lhu v1, 25348(v1)
            c.V0 = 17u; //addiu v0, zero, 17
            if (c.V1 == c.V0) {
                c.V0 = 1u; //addiu v0, zero, 1
            } else {
                c.V0 = 1u; //addiu v0, zero, 1
                c.V0 = 2149384192u; //lui v0, 32797
                c.V0 = mem.ReadU16(c.V0 + 19930u); //lhu v0, 19930(v0)
                if (c.V0 != 0u) {
                    c.A0 = 1u; //addiu a0, zero, 1
                    goto L_Release;
                }
                c.A0 = 1u; //addiu a0, zero, 1
                c.V0 = 1u; //addiu v0, zero, 1
            }
            c.At = 2149056512u; //lui at, 32792
            mem.WriteU32(c.At + 1444u, c.V0); //sw v0, 1444(at)
            c.A0 = 1u; //addiu a0, zero, 1
            L_Release:
            c.A1 = 1u; //addiu a1, zero, 1
            c.RA = 0x801D0D18; //jal func_us_801C5354
            func_us_801C5354(c, m);
            L_Restore:
            c.RA = mem.ReadU32(c.SP + 84u); //lw ra, 84(sp)
            c.FP = mem.ReadU32(c.SP + 80u); //lw s8, 80(sp)
            c.S7 = mem.ReadU32(c.SP + 76u); //lw s7, 76(sp)
            c.S6 = mem.ReadU32(c.SP + 72u); //lw s6, 72(sp)
            c.S5 = mem.ReadU32(c.SP + 68u); //lw s5, 68(sp)
            c.S4 = mem.ReadU32(c.SP + 64u); //lw s4, 64(sp)
            c.S3 = mem.ReadU32(c.SP + 60u); //lw s3, 60(sp)
            c.S2 = mem.ReadU32(c.SP + 56u); //lw s2, 56(sp)
            c.S1 = mem.ReadU32(c.SP + 52u); //lw s1, 52(sp)
            c.S0 = mem.ReadU32(c.SP + 48u); //lw s0, 48(sp)
            c.SP = c.SP + 88u;
        }
    }
}
