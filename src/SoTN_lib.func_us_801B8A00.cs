/*
 * Runs one call of an entity's step machine. The 16-bit step at entity offset 44 picks a handler
 * through a table of code addresses. The handlers cover several tasks: building a chain of linked
 * records, driving them with func_us_801B245C using a rising or falling progress pair, moving two
 * bounded counters from bits of global 16-bit words, switching step through SetStep_lib, and
 * finally releasing everything and destroying the entity. The entity address arrives in A0 and
 * stays in S1 throughout. The first record's index is stored at entity offset 100, and each
 * handler rebuilds that record's address as 52 times the index plus a fixed base, then follows the
 * link word at offset 0 of each record. Entity fields 124/126 hold the progress pair, 128/130 the
 * counters, 46/82 a sub-step and countdown, and bits 512 and 1024 of a shared global word gate
 * several handlers.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_lib {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801B8A00(CpuContext c, IMemory m) {
        // The memory passed in must be a PSMemory, otherwise this cast throws
        // InvalidCastException.
        var mem = (PSMemory)m;
        // The 184-byte frame holds the ten saved registers at 144..180, an 8-byte copy at
        // 128..135, the running coordinate word at 136, a 92-byte block at 32..123, and stack
        // arguments at 16..24.
        c.SP = c.SP - 184;
        mem.WriteU32(c.SP + 148, c.S1);
        // S1 keeps the entity address for the whole method; it is callee-saved, so calls below do
        // not disturb it.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 180, c.RA);
        mem.WriteU32(c.SP + 176, c.FP);
        mem.WriteU32(c.SP + 172, c.S7);
        mem.WriteU32(c.SP + 168, c.S6);
        mem.WriteU32(c.SP + 164, c.S5);
        mem.WriteU32(c.SP + 160, c.S4);
        mem.WriteU32(c.SP + 156, c.S3);
        mem.WriteU32(c.SP + 152, c.S2);
        mem.WriteU32(c.SP + 144, c.S0);
        // Copies 8 bytes from the fixed address 2149253120 - 12044 into SP+128 with left/right
        // word pairs, which read and write without needing 4-byte alignment; the copy later
        // becomes the first 8 bytes of the block handed to SetDrawEnv.
        c.A1 = 2149253120u;
        c.A1 = c.A1 - 12044u;
        c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3);
        c.V0 = mem.ReadWordRight(c.V0, c.A1);
        c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7);
        c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4);
        mem.WriteWordLeft(c.SP + 131, c.V0);
        mem.WriteWordRight(c.SP + 128, c.V0);
        mem.WriteWordLeft(c.SP + 135, c.V1);
        mem.WriteWordRight(c.SP + 132, c.V1);
        // Steps 10 and above skip the table entirely and fall through to the epilogue without
        // changing anything.
        c.V1 = mem.ReadU16(c.S1 + 44);
        c.V0 = (uint)((c.V1 < 10) ? 1 : 0u);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            // The step times 4 indexes a word table; each word is a code address that is matched
            // to a local label, and any other address is run through the dispatcher instead.
            c.V0 = mem.ReadU32(c.At - 10440);
            switch (c.V0) {
                case 2149288580: goto l3; // 801B8A84
                case 2149289620: goto l6; // 801B8E94
                case 2149289664: goto l7; // 801B8EC0
                case 2149289836: goto l8; // 801B8F6C
                case 2149290656: goto l17; // 801B92A0
                case 2149290944: goto l21; // 801B93C0
                case 2149291012: goto l22; // 801B9404
                case 2149291200: goto l23; // 801B94C0
                case 2149291416: goto l24; // 801B9598
                case 2149291448: goto l25; // 801B95B8
                default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); break;
            }
            return;
            l3:
            c.A0 = 6u; // 6
            c.S5 = 2147745792u;
            c.S5 = c.S5 - 14408;
            c.V0 = mem.ReadU32(c.S5 + 0);
            c.A1 = 320u; // 320
            // RA is loaded with the address just past the call, so a callee that saves or returns
            // through RA sees the value it would on the original call.
            c.RA = 2149288608u; // 801B8AA0
            Dispatcher.Call(c, m, c.V0);
            // Shifting left and then arithmetically right by 16 sign-extends the low halfword, so
            // a returned 0xFFFF compares equal to -1 and aborts before the entity is initialized.
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u; // -1
            if (c.S2 == c.V0) {
                goto l25;
            }
            c.A0 = 2149056512u; // 80180000
            c.A0 = c.A0 + 2132;
            c.S3 = 0u; // 0
            c.RA = 2149288644u; // 801B8AC4
            SoTN_lib.InitializeEntity_lib(c, m);
            // Builds S2 * 52 from shifts and adds: 2*S2 + S2 = 3*S2, times 4 is 12*S2, plus S2 is
            // 13*S2, times 4 is 52*S2. Index 3 therefore lands 156 bytes past the base; the same
            // sequence recurs in every handler that walks the chain.
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u; // 80080000
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.V1 = 8388608u; // 800000
            // The index is kept at offset 100 so later handlers can rebuild the record address and
            // the cleanup path can pass it back.
            mem.WriteU32(c.S1 + 100, c.S2);
            // Sets bit 23 (8388608) of the word at offset 52; the cleanup path at the failure
            // branch clears the same bit.
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0) {
                mem.WriteU32(c.S1 + 52, c.V0);
            } else {
                mem.WriteU32(c.S1 + 52, c.V0);
                // S4 = 8 and S2 = 128 are constants written into many records. S3 counts records
                // from 0, while FP, S5, S6, S7 and the word at SP+136 are running values that grow
                // by 96, 8, 108, 108 and 96 per record.
                c.S4 = 8u; // 8
                c.S2 = 128u; // 128
                c.T2 = 4294966268u; // -1028
                mem.WriteU32(c.SP + 136, c.T2);
                c.FP = 4294966260u; // -1036
                c.S5 = 4294967208u; // -88
                c.S7 = 4294966548u; // -748
                c.S6 = 4294966440u; // -856
                // Visits records in chain order through the link word at offset 0 until a zero
                // link, choosing the field values by the counter S3.
                while (true) {
                    // Interrupt handling is polled on every pass, as in every loop of this method.
                    Interrupts.Poll(c, m);
                    // Records 0-5: byte 7 = 2, bytes 4-6 and 16-18 = 128, then the shared tail at
                    // l69 writes field 38 = 506 and field 50 = 8.
                    c.V0 = ((int)c.S3 < 6) ? 1 : 0u;
                    if (c.V0 == 0) {
                        c.V0 = 2u; // 2
                    } else {
                        c.V0 = 2u; // 2
                        mem.WriteU8(c.S0 + 7, (byte)c.V0);
                        c.V0 = 506u; // 506
                        mem.WriteU8(c.S0 + 16, (byte)c.S2);
                        mem.WriteU8(c.S0 + 4, (byte)c.S2);
                        mem.WriteU8(c.S0 + 17, (byte)c.S2);
                        mem.WriteU8(c.S0 + 5, (byte)c.S2);
                        mem.WriteU8(c.S0 + 18, (byte)c.S2);
                        mem.WriteU8(c.S0 + 6, (byte)c.S2);
                        goto l69;
                    }
                    // Records 6-7: byte 7 = 3, halfwords 10/22 = 22, 34/46 = 122, 8/20/32/44 =
                    // 128, and field 38 = 506 through l69.
                    c.V0 = ((int)c.S3 < 8) ? 1 : 0u;
                    if (c.V0 == 0) {
                        c.V0 = 3u; // 3
                    } else {
                        c.V0 = 3u; // 3
                        mem.WriteU8(c.S0 + 7, (byte)c.V0);
                        c.V0 = 22u; // 22
                        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 10, (ushort)c.V0);
                        c.V0 = 122u; // 122
                        mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 34, (ushort)c.V0);
                        c.V0 = 506u; // 506
                        mem.WriteU16(c.S0 + 44, (ushort)c.S2);
                        mem.WriteU16(c.S0 + 32, (ushort)c.S2);
                        mem.WriteU16(c.S0 + 20, (ushort)c.S2);
                        mem.WriteU16(c.S0 + 8, (ushort)c.S2);
                        goto l69;
                    }
                    // Records 8-9 take bytes 12/36 from S6 and 24/48 from S7. S6 starts at -856
                    // and S7 at -748, and both grow by 108 per record, so record 8 gets 8 and 116
                    // and record 9 gets 116 and 224. Field 38 = 508.
                    c.V0 = ((int)c.S3 < 10) ? 1 : 0u;
                    if (c.V0 == 0) {
                        c.V0 = 4u; // 4
                    } else {
                        c.V0 = 4u; // 4
                        mem.WriteU8(c.S0 + 7, (byte)c.V0);
                        c.V0 = 276u; // 276
                        mem.WriteU16(c.S0 + 26, (ushort)c.V0);
                        c.V0 = c.S6;
                        mem.WriteU8(c.S0 + 36, (byte)c.V0);
                        mem.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = c.S7;
                        mem.WriteU8(c.S0 + 48, (byte)c.V0);
                        mem.WriteU8(c.S0 + 24, (byte)c.V0);
                        c.V0 = 14u; // 14
                        mem.WriteU8(c.S0 + 25, (byte)c.V0);
                        mem.WriteU8(c.S0 + 13, (byte)c.V0);
                        c.V0 = 98u; // 98
                        c.T2 = 30u; // 30
                        mem.WriteU16(c.S0 + 22, (ushort)c.T2);
                        mem.WriteU8(c.S0 + 49, (byte)c.V0);
                        mem.WriteU8(c.S0 + 37, (byte)c.V0);
                        c.V0 = 114u; // 114
                        mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 34, (ushort)c.V0);
                        c.V0 = 508u; // 508
                        mem.WriteU16(c.S0 + 44, (ushort)c.S2);
                        mem.WriteU16(c.S0 + 32, (ushort)c.S2);
                        mem.WriteU16(c.S0 + 20, (ushort)c.S2);
                        mem.WriteU16(c.S0 + 8, (ushort)c.S2);
                        mem.WriteU16(c.S0 + 10, (ushort)c.T2);
                        goto l69;
                    }
                    // Record 10 alone: byte 7 = 3, halfwords 10/22 = 75 and 34/46 = 87, bytes
                    // 4/16/28/40 = 0, 5/17/29/41 = 32, 6/18/30/42 = 64, and field 38 = 507.
                    c.V0 = 10u; // 10
                    if (c.S3 != c.V0) {
                        c.V0 = ((int)c.S3 < 13) ? 1 : 0u;
                    } else {
                        c.V0 = ((int)c.S3 < 13) ? 1 : 0u;
                        c.V0 = 3u; // 3
                        mem.WriteU8(c.S0 + 7, (byte)c.V0);
                        c.V0 = 75u; // 75
                        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 10, (ushort)c.V0);
                        c.V0 = 87u; // 87
                        mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 34, (ushort)c.V0);
                        c.V0 = 32u; // 32
                        mem.WriteU8(c.S0 + 41, (byte)c.V0);
                        mem.WriteU8(c.S0 + 29, (byte)c.V0);
                        mem.WriteU8(c.S0 + 17, (byte)c.V0);
                        mem.WriteU8(c.S0 + 5, (byte)c.V0);
                        c.V0 = 64u; // 64
                        mem.WriteU8(c.S0 + 42, (byte)c.V0);
                        mem.WriteU8(c.S0 + 30, (byte)c.V0);
                        mem.WriteU8(c.S0 + 18, (byte)c.V0);
                        mem.WriteU8(c.S0 + 6, (byte)c.V0);
                        c.V0 = 507u; // 507
                        mem.WriteU8(c.S0 + 40, (byte)0u);
                        mem.WriteU8(c.S0 + 28, (byte)0u);
                        mem.WriteU8(c.S0 + 16, (byte)0u);
                        mem.WriteU8(c.S0 + 4, (byte)0u);
                        goto l69;
                    }
                    // Records 11-12 use A0 = S5 + 112 and V1 = 120 - S5. S5 is 0 for record 11,
                    // giving 112 and 120, and 8 for record 12, giving 120 and 112, so the two
                    // records swap that byte pair.
                    if (c.V0 == 0) {
                        c.A0 = c.S5 + 112;
                    } else {
                        c.A0 = c.S5 + 112;
                        c.V1 = 120u; // 120
                        c.V1 = c.V1 - c.S5;
                        c.V0 = 4u; // 4
                        c.T2 = 30u; // 30
                        mem.WriteU8(c.S0 + 7, (byte)c.V0);
                        c.V0 = 383u; // 383
                        mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                        c.V0 = 88u; // 88
                        mem.WriteU8(c.S0 + 36, (byte)c.V0);
                        mem.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = 96u; // 96
                        mem.WriteU8(c.S0 + 48, (byte)c.V0);
                        mem.WriteU8(c.S0 + 24, (byte)c.V0);
                        c.V0 = 124u; // 124
                        mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                        c.V0 = 132u; // 132
                        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                        // FP feeds halves 10/22 (20 for record 11, 116 for record 12) and the
                        // SP+136 word feeds 34/46 (28, then 124). These records jump to l86,
                        // skipping l69, so they write field 38 = 508 and field 50 themselves.
                        c.V0 = c.FP;
                        mem.WriteU16(c.S0 + 26, (ushort)c.T2);
                        mem.WriteU8(c.S0 + 25, (byte)c.A0);
                        mem.WriteU8(c.S0 + 13, (byte)c.A0);
                        mem.WriteU8(c.S0 + 49, (byte)c.V1);
                        mem.WriteU8(c.S0 + 37, (byte)c.V1);
                        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 10, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.SP + 136);
                        mem.WriteU16(c.S0 + 50, (ushort)c.S4);
                        mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 34, (ushort)c.V0);
                        c.V0 = 508u; // 508
                        mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                        goto l86;
                    }
                    c.V0 = 13u; // 13
                    if (c.S3 != c.V0) {
                        c.V0 = 406u; // 406
                    } else {
                        // Record 13 is passed to the pointer at 2147745792 - 14340. A zero result
                        // abandons the whole setup through the cleanup below; otherwise the
                        // returned value (T1) becomes the SetDrawEnv target.
                        c.V0 = 406u; // 406
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14340);
                        c.A0 = c.S0;
                        c.RA = 2149289248u; // 801B8D20
                        Dispatcher.Call(c, m, c.V0);
                        c.T1 = c.V0;
                        if (c.T1 == 0) {
                            c.A3 = c.SP + 32u;
                        } else {
                            c.A3 = c.SP + 32u;
                            c.V0 = 7u; // 7
                            mem.WriteU8(c.S0 + 7, (byte)c.V0);
                            // Copies 92 bytes, starting 4 bytes past the address held in the
                            // global word at 2147942400 - 15492, into the block at SP+32: five
                            // 16-byte moves until the source reaches that address + 84, then 12
                            // bytes more.
                            c.V1 = 2147942400u;
                            c.V1 = mem.ReadU32(c.V1 - 15492);
                            c.V0 = 16u; // 16
                            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 50, (ushort)0u);
                            c.A2 = c.V1 + 4;
                            c.T0 = c.V1 + 84;
                            do {
                                Interrupts.Poll(c, m);
                                    c.V0 = mem.ReadU32(c.A2 + 0);
                                    c.V1 = mem.ReadU32(c.A2 + 4);
                                    c.A0 = mem.ReadU32(c.A2 + 8);
                                    c.A1 = mem.ReadU32(c.A2 + 12);
                                    mem.WriteU32(c.A3 + 0, c.V0);
                                    mem.WriteU32(c.A3 + 4, c.V1);
                                    mem.WriteU32(c.A3 + 8, c.A0);
                                    mem.WriteU32(c.A3 + 12, c.A1);
                                c.A2 = c.A2 + 16;
                                if (c.A2 == c.T0) break;
                                c.A3 = c.A3 + 16;
                            } while (true);
                            c.A3 = c.A3 + 16;
                            c.V0 = mem.ReadU32(c.A2 + 0);
                            c.V1 = mem.ReadU32(c.A2 + 4);
                            c.A0 = mem.ReadU32(c.A2 + 8);
                            mem.WriteU32(c.A3 + 0, c.V0);
                            mem.WriteU32(c.A3 + 4, c.V1);
                            mem.WriteU32(c.A3 + 8, c.A0);
                            // Then overrides parts of the copy: the byte at block offset 24 = 1,
                            // the first 8 bytes come from the SP+128 copy made at entry, and the
                            // halfwords at block offsets 8 and 10 = 256. SetDrawEnv encodes the
                            // block at the address in T1.
                            c.V0 = 1u; // 1
                            mem.WriteU8(c.SP + 56, (byte)c.V0);
                            c.V0 = mem.ReadWordLeft(c.V0, c.SP + 131);
                            c.V0 = mem.ReadWordRight(c.V0, c.SP + 128);
                            c.V1 = mem.ReadWordLeft(c.V1, c.SP + 135);
                            c.V1 = mem.ReadWordRight(c.V1, c.SP + 132);
                            mem.WriteWordLeft(c.SP + 35, c.V0);
                            mem.WriteWordRight(c.SP + 32, c.V0);
                            mem.WriteWordLeft(c.SP + 39, c.V1);
                            mem.WriteWordRight(c.SP + 36, c.V1);
                            c.A0 = c.T1;
                            c.A1 = c.SP + 32u;
                            c.V0 = 256u; // 256
                            mem.WriteU16(c.SP + 40, (ushort)c.V0);
                            mem.WriteU16(c.SP + 42, (ushort)c.V0);
                            c.RA = 2149289428u; // 801B8DD4
                            SoTN_main.SetDrawEnv(c, m);
                            // The next record (14) goes through the same pointer check. On success
                            // it gets byte 7 = 7, field 38 = 19 and field 50 = 2048, and the loop
                            // resumes at l86. S3 still rises by only one, so record 15 is visited
                            // with S3 = 14.
                            c.S0 = mem.ReadU32(c.S0 + 0);
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32(c.V0 - 14340);
                            c.A0 = c.S0;
                            c.RA = 2149289452u; // 801B8DEC
                            Dispatcher.Call(c, m, c.V0);
                            if (c.V0 == 0) {
                                c.V0 = 7u; // 7
                            } else {
                                c.V0 = 7u; // 7
                                mem.WriteU8(c.S0 + 7, (byte)c.V0);
                                c.V0 = 19u; // 19
                                mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                                c.V0 = 2048u; // 2048
                                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                                goto l86;
                            }
                        }
                        // Cleanup when either check returns 0: resets the step at offset 44 to 0,
                        // and passes the stored first index to the pointer at 2147745792 - 14412.
                        c.A0 = mem.ReadU32(c.S1 + 100);
                        mem.WriteU16(c.S1 + 44, (ushort)0u);
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14412);
                        c.RA = 2149289512u; // 801B8E28
                        Dispatcher.Call(c, m, c.V0);
                        // 4286513152 | 65535 is the mask 0xFF7FFFFF, which clears bit 23 of field
                        // 52 again before leaving.
                        c.V1 = 4286513152u;
                        c.V0 = mem.ReadU32(c.S1 + 52);
                        c.V1 = c.V1 | 65535u;
                        c.V0 = c.V0 & c.V1;
                        mem.WriteU32(c.S1 + 52, c.V0);
                        goto l25;
                    }
                    // Records from 15 on (S3 of 14 or more): field 14 = 406, field 26 = 30, bytes
                    // 24/25 = 8, then l69 writes field 38 = 17 and field 50 = 8.
                    c.T2 = 30u; // 30
                    mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                    c.V0 = 17u; // 17
                    mem.WriteU16(c.S0 + 26, (ushort)c.T2);
                    mem.WriteU8(c.S0 + 25, (byte)c.S4);
                    mem.WriteU8(c.S0 + 24, (byte)c.S4);
                    // Shared tail for records that did not set fields 38 and 50 themselves.
                    l69:
                    mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 50, (ushort)c.S4);
                    l86:
                    c.FP = c.FP + 96;
                    c.S5 = c.S5 + 8;
                    c.S7 = c.S7 + 108;
                    c.S6 = c.S6 + 108;
                    c.S3 = c.S3 + 1u;
                    c.T2 = mem.ReadU32(c.SP + 136);
                    c.S0 = mem.ReadU32(c.S0 + 0);
                    c.T2 = c.T2 + 96;
                    if (c.S0 == 0) break;
                    mem.WriteU32(c.SP + 136, c.T2);
                }
                mem.WriteU32(c.SP + 136, c.T2);
            }
            // The counters at 128 and 130 start at 0 once setup has run.
            mem.WriteU16(c.S1 + 128, (ushort)0u);
            mem.WriteU16(c.S1 + 130, (ushort)0u);
            goto l25;
            l6:
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 + 21124);
            c.V0 = c.V0 & 1024u;
            if (c.V0 == 0) {
                goto l25;
            }
            c.A0 = 2u; // 2
            c.RA = 2149289652u; // 801B8EB4
            SoTN_lib.SetStep_lib(c, m);
            mem.WriteU16(c.S1 + 124, (ushort)0u);
            mem.WriteU16(c.S1 + 126, (ushort)0u);
            goto l25;
            l7:
            c.A3 = 116u; // 116
            c.S3 = 14u; // 14
            c.A1 = mem.ReadU16(c.S1 + 124);
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.A1 = c.A1 + 1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u; // 80080000
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = mem.ReadU16(c.S1 + 126);
            c.A0 = c.S0;
            mem.WriteU16(c.S1 + 124, (ushort)c.A1);
            c.A2 = mem.ReadU16(c.S1 + 124);
            c.V0 = c.V0 + 64;
            mem.WriteU16(c.S1 + 126, (ushort)c.V0);
            c.A1 = mem.ReadU16(c.S1 + 126);
            c.V0 = 32u; // 32
            mem.WriteU32(c.SP + 16, c.V0);
            c.V0 = 7u; // 7
            mem.WriteU32(c.SP + 20, c.V0);
            c.V0 = 1u; // 1
            c.A2 = c.A2 << 1;
            c.A2 = c.A2 & 65534u;
            mem.WriteU32(c.SP + 24, c.V0);
            c.RA = 2149289780u; // 801B8F34
            SoTN_lib.func_us_801B245C(c, m);
            // Follows 15 links (S3 runs from 14 down to -1) to reach record 15, which is passed
            // with the entity to the routine at 2149288280.
            do {
                Interrupts.Poll(c, m);
                c.S0 = mem.ReadU32(c.S0 + 0);
                c.S3 = c.S3 - 1;
                if ((int)c.S3 < 0) break;
                c.A0 = c.S0;
            } while (true);
            c.A0 = c.S0;
            c.A1 = c.S1;
            c.RA = 2149289804u; // 801B8F4C
            Dispatcher.Call(c, m, 2149288280u);
            // Once field 124 reaches 16, calls the pointer at 2147745792 - 14372 with 7 and joins
            // l118 to set step 3.
            c.V1 = mem.ReadU16(c.S1 + 124);
            c.V0 = 16u; // 16
            if (c.V1 != c.V0) {
                c.A0 = 7u; // 7
                goto l25;
            }
            c.A0 = 7u; // 7
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            goto l118;
            l8:
            c.S0 = 2148073472u;
            c.S0 = mem.ReadU16(c.S0 + 29846);
            // When bit 16384 is set, bit 4096 is never examined in the same call.
            c.V0 = c.S0 & 16384u;
            if (c.V0 == 0) {
                c.V0 = c.S0 & 4096u;
            } else {
                c.V0 = c.S0 & 4096u;
                c.V0 = mem.ReadU16(c.S1 + 128);
                c.V0 = (uint)((c.V0 < 6) ? 1 : 0u);
                if (c.V0 != 0) {
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1659u; // 1659
                    c.RA = 2149289900u; // 801B8FAC
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 128);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                    goto l207;
                }
                c.V0 = mem.ReadU16(c.S1 + 130);
                c.V0 = (uint)((c.V0 < 26) ? 1 : 0u);
                if (c.V0 == 0) {
                    goto l207;
                }
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1659u; // 1659
                c.RA = 2149289960u; // 801B8FE8
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 130);
                c.V0 = c.V0 + 1;
                goto l204;
            }
            if (c.V0 == 0) {
                c.V0 = c.S0 & 10u;
                goto l231;
            }
            c.V0 = c.S0 & 10u;
            c.V0 = mem.ReadU16(c.S1 + 128);
            if (c.V0 != 0) {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1659u; // 1659
                c.RA = 2149290016u; // 801B9020
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 128);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                goto l207;
            }
            c.V0 = mem.ReadU16(c.S1 + 130);
            if (c.V0 == 0) {
                c.V0 = c.S0 & 10u;
                goto l231;
            }
            c.V0 = c.S0 & 10u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 1659u; // 1659
            c.RA = 2149290072u; // 801B9058
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 130);
            c.V0 = c.V0 - 1;
            l204:
            mem.WriteU16(c.S1 + 130, (ushort)c.V0);
            l207:
            c.V0 = c.S0 & 10u;
            l231:
            if (c.V0 == 0) {
                c.V0 = c.S0 & 5u;
            } else {
                c.V0 = c.S0 & 5u;
                c.V0 = mem.ReadU16(c.S1 + 128);
                c.V0 = (uint)((c.V0 < 6) ? 1 : 0u);
                if (c.V0 != 0) {
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1659u; // 1659
                    c.RA = 2149290140u; // 801B909C
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 6u; // 6
                    mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                    goto l265;
                }
                c.V0 = mem.ReadU16(c.S1 + 130);
                c.V0 = (uint)((c.V0 < 26) ? 1 : 0u);
                if (c.V0 == 0) {
                    goto l265;
                }
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1659u; // 1659
                c.RA = 2149290192u; // 801B90D0
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 130);
                c.V0 = c.V0 + 7;
                mem.WriteU16(c.S1 + 130, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 130);
                c.V0 = (uint)((c.V0 < 27) ? 1 : 0u);
                if (c.V0 != 0) {
                    c.V0 = 26u; // 26
                    goto l265;
                }
                c.V0 = 26u; // 26
                mem.WriteU16(c.S1 + 130, (ushort)c.V0);
                goto l265;
            }
            // Mask 5 (bits 1 and 4), checked only when mask 10 is clear, jumps back: a nonzero 128
            // goes to 0; otherwise 130 drops by 7, or to 0 when below 8 (12 becomes 5, 5 becomes
            // 0).
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S1 + 128);
                if (c.V0 != 0) {
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1659u; // 1659
                    c.RA = 2149290280u; // 801B9128
                    Dispatcher.Call(c, m, c.V0);
                    mem.WriteU16(c.S1 + 128, (ushort)0u);
                } else {
                    c.V0 = mem.ReadU16(c.S1 + 130);
                    if (c.V0 != 0) {
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14372);
                        c.A0 = 1659u; // 1659
                        c.RA = 2149290324u; // 801B9154
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 130);
                        c.V0 = (uint)((c.V0 < 8) ? 1 : 0u);
                        if (c.V0 == 0) {
                            c.V0 = mem.ReadU16(c.S1 + 130);
                            c.V0 = c.V0 - 7;
                            mem.WriteU16(c.S1 + 130, (ushort)c.V0);
                        } else {
                            mem.WriteU16(c.S1 + 130, (ushort)0u);
                        }
                    }
                }
            }
            l265:
            c.S0 = 2148073472u;
            c.S0 = mem.ReadU16(c.S0 + 29844);
            c.V0 = c.S0 & 64u;
            if (c.V0 == 0) {
                c.V0 = c.S0 & 16u;
            } else {
                c.V0 = c.S0 & 16u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1587u; // 1587
                c.RA = 2149290412u; // 801B91AC
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 4u; // 4
                goto l282;
            }
            if (c.V0 == 0) {
                c.A0 = 6u; // 6
                goto l283;
            }
            c.A0 = 6u; // 6
            l282:
            c.RA = 2149290436u; // 801B91C4
            SoTN_lib.SetStep_lib(c, m);
            l283:
            c.V0 = mem.ReadU32(c.S1 + 100);
            c.S3 = 9u; // 9
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u; // 80080000
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            do {
                Interrupts.Poll(c, m);
                c.S0 = mem.ReadU32(c.S0 + 0);
                c.S3 = c.S3 - 1;
                if ((int)c.S3 < 0) break;
                c.V0 = 17u; // 17
            } while (true);
            c.V0 = 17u; // 17
            mem.WriteU16(c.S0 + 32, (ushort)c.V0);
            mem.WriteU16(c.S0 + 8, (ushort)c.V0);
            c.V0 = 239u; // 239
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S1 + 128);
            c.V0 = 4u; // 4
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + 30;
            c.V0 = c.V0 + 42;
            mem.WriteU16(c.S0 + 22, (ushort)c.V1);
            mem.WriteU16(c.S0 + 10, (ushort)c.V1);
            mem.WriteU16(c.S0 + 46, (ushort)c.V0);
            mem.WriteU16(c.S0 + 34, (ushort)c.V0);
            // Record 11's field 50 is 0 while 130 is nonzero and 8 otherwise; record 12's is 0
            // while 130 is below 26 and 8 otherwise.
            c.V0 = mem.ReadU16(c.S1 + 130);
            c.S0 = mem.ReadU32(c.S0 + 0);
            if (c.V0 == 0) {
                c.V0 = 8u; // 8
            } else {
                c.V0 = 8u; // 8
                mem.WriteU16(c.S0 + 50, (ushort)0u);
                goto l327;
            }
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            l327:
            c.V0 = mem.ReadU16(c.S1 + 130);
            c.S0 = mem.ReadU32(c.S0 + 0);
            c.V0 = (uint)((c.V0 < 26) ? 1 : 0u);
            if (c.V0 == 0) {
                c.V0 = 8u; // 8
            } else {
                c.V0 = 8u; // 8
                mem.WriteU16(c.S0 + 50, (ushort)0u);
                goto l341;
            }
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            l341:
            c.S0 = mem.ReadU32(c.S0 + 0);
            c.S0 = mem.ReadU32(c.S0 + 0);
            c.A0 = mem.ReadU32(c.S0 + 0);
            c.A1 = c.S1;
            c.RA = 2149290648u; // 801B9298
            Dispatcher.Call(c, m, 2149288280u);
            goto l25;
            l17:
            c.A1 = mem.ReadU16(c.S1 + 46);
            c.A0 = 2149253120u; // 801B0000
            c.A0 = c.A0 - 10456;
            c.RA = 2149290676u; // 801B92B4
            SoTN_main.FntPrint(c, m);
            c.V1 = mem.ReadU16(c.S1 + 46);
            c.V0 = 1u; // 1
            if (c.V1 == c.V0) {
                c.V0 = (uint)((c.V1 < 2) ? 1 : 0u);
            } else {
                c.V0 = (uint)((c.V1 < 2) ? 1 : 0u);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto l25;
                    }
                } else {
                    c.V0 = 2u; // 2
                    if (c.V1 != c.V0) {
                        goto l25;
                    }
                    goto l403;
                }
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 10u; // 10
                c.RA = 2149290756u; // 801B9304
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 46);
                c.V1 = 48u; // 48
                mem.WriteU16(c.S1 + 82, (ushort)c.V1);
                goto l415;
            }
            c.V0 = mem.ReadU16(c.S1 + 82);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S1 + 82, (ushort)c.V0);
            // Only the low 16 bits are tested, matching the halfword store, so the countdown from
            // 48 reaches 0 on the 48th call.
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto l25;
            }
            c.V0 = mem.ReadU16(c.S1 + 46);
            l415:
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            goto l25;
            l403:
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14344);
            c.RA = 2149290840u; // 801B9358
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0) {
                goto l25;
            }
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 + 21124);
            c.V0 = c.V0 & 512u;
            if (c.V0 != 0) {
                goto l25;
            }
            // The position 128 + 130 (0..32) is sign-extended and doubled to index a halfword
            // table at 2149056512 + 6520; for example, 128 = 3 and 130 = 10 reads offset 26. That
            // halfword becomes A0 for the pointer call at l118.
            c.V0 = mem.ReadU16(c.S1 + 128);
            c.V1 = mem.ReadU16(c.S1 + 130);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 15);
            c.At = 2149056512u; // 80180000
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU16(c.At + 6520);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            l118:
            c.RA = 2149290928u; // 801B93B0
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 3u; // 3
            c.RA = 2149290936u; // 801B93B8
            SoTN_lib.SetStep_lib(c, m);
            goto l25;
            l21:
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14344);
            c.RA = 2149290964u; // 801B93D4
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0) {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 10u; // 10
                c.RA = 2149290992u; // 801B93F0
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto l25;
            l22:
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 + 21124);
            c.V0 = c.V0 & 512u;
            if (c.V0 != 0) {
                c.S3 = 9u; // 9
                goto l25;
            }
            c.S3 = 9u; // 9
            c.V0 = mem.ReadU32(c.S1 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u; // 80080000
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            // Ten links reach record 10; records 10, 11 and 12 then get field 50 = 8.
            do {
                Interrupts.Poll(c, m);
                c.S0 = mem.ReadU32(c.S0 + 0);
                c.S3 = c.S3 - 1;
                if ((int)c.S3 < 0) break;
                c.V0 = 8u; // 8
            } while (true);
            c.V0 = 8u; // 8
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.S0 = mem.ReadU32(c.S0 + 0);
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.S0 = mem.ReadU32(c.S0 + 0);
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = 1024u; // 1024
            // Presets the progress pair to 16 and 1024, the values the rising handler ends with,
            // so the falling handler can count them back down. It then advances the step, calls
            // the pointer with 514 and sets bit 512.
            mem.WriteU16(c.S1 + 126, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V1 = 16u; // 16
            mem.WriteU16(c.S1 + 124, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 514u; // 514
            c.RA = 2149291168u; // 801B94A0
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 + 21124);
            c.V0 = c.V0 | 512u;
            c.At = 2149384192u;
            mem.WriteU32(c.At + 21124, c.V0);
            goto l25;
            l23:
            c.A3 = 116u; // 116
            c.S0 = 2148007936u; // 80080000
            c.S0 = c.S0 + 28652;
            c.V1 = mem.ReadU16(c.S1 + 124);
            c.V0 = mem.ReadU32(c.S1 + 100);
            c.V1 = c.V1 - 1;
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = mem.ReadU16(c.S1 + 126);
            c.A0 = c.A0 + c.S0;
            mem.WriteU16(c.S1 + 124, (ushort)c.V1);
            c.A2 = mem.ReadU16(c.S1 + 124);
            c.V0 = c.V0 - 64;
            mem.WriteU16(c.S1 + 126, (ushort)c.V0);
            c.A1 = mem.ReadU16(c.S1 + 126);
            c.V0 = 32u; // 32
            mem.WriteU32(c.SP + 16, c.V0);
            c.V0 = 7u; // 7
            mem.WriteU32(c.SP + 20, c.V0);
            c.V0 = 1u; // 1
            c.A2 = c.A2 << 1;
            c.A2 = c.A2 & 65534u;
            mem.WriteU32(c.SP + 24, c.V0);
            c.RA = 2149291308u; // 801B952C
            SoTN_lib.func_us_801B245C(c, m);
            c.V0 = mem.ReadU16(c.S1 + 124);
            if (c.V0 != 0) {
                c.S3 = 14u; // 14
                goto l25;
            }
            c.S3 = 14u; // 14
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.S0;
            // Once 124 is 0, walks 15 links to record 15, then writes field 50 = 8 on it and on
            // every later record until a zero link, and sets step 9.
            do {
                Interrupts.Poll(c, m);
                c.S0 = mem.ReadU32(c.S0 + 0);
                c.S3 = c.S3 - 1;
            } while ((int)c.S3 >= 0);
            if (c.S0 == 0) {
                c.V0 = 8u; // 8
            } else {
                c.V0 = 8u; // 8
                do {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.S0 = mem.ReadU32(c.S0 + 0);
                } while (c.S0 != 0);
            }
            c.A0 = 9u; // 9
            c.RA = 2149291408u; // 801B9590
            SoTN_lib.SetStep_lib(c, m);
            goto l25;
            l24:
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 + 21124);
            c.V1 = 4294966271u;
            c.V0 = c.V0 & c.V1;
            c.At = 2149384192u;
            mem.WriteU32(c.At + 21124, c.V0);
            c.A0 = c.S1;
            c.RA = 2149291448u; // 801B95B8
            SoTN_lib.DestroyEntity_lib(c, m);
        }
        l25:
        c.RA = mem.ReadU32(c.SP + 180);
        c.FP = mem.ReadU32(c.SP + 176);
        c.S7 = mem.ReadU32(c.SP + 172);
        c.S6 = mem.ReadU32(c.SP + 168);
        c.S5 = mem.ReadU32(c.SP + 164);
        c.S4 = mem.ReadU32(c.SP + 160);
        c.S3 = mem.ReadU32(c.SP + 156);
        c.S2 = mem.ReadU32(c.SP + 152);
        c.S1 = mem.ReadU32(c.SP + 148);
        c.S0 = mem.ReadU32(c.SP + 144);
        c.SP = c.SP + 184;
        return;
    }
}
