using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_rwrp {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityStageNamePopup_rwrp(CpuContext c, IMemory m) {
            PSMemory ram = (PSMemory)m;
            // The six saved words sit at SP+144 to SP+164; the rest of the 168 bytes is not
            // touched in this method.
            c.SP -= 168;
            ram.WriteU32(c.SP + 152, c.S2);
            // S2 is the base for every entity field below; A0 is free for reuse after this copy.
            c.S2 = (uint)c.A0;
            ram.WriteU32(c.SP + 164, c.RA);
            ram.WriteU32(c.SP + 160, c.S4);
            ram.WriteU32(c.SP + 156, c.S3);
            ram.WriteU32(c.SP + 148, c.S1);
            ram.WriteU32(c.SP + 144, c.S0);
            // The step value picks the branch: 0 runs setup, 1 goes straight to the substep table,
            // 2 goes to L7, 3 goes to L8, and any other value only reaches the print at L15.
            c.A0 = ram.ReadU16(c.S2 + 44);
            c.A2 = 1;
            if (c.A0 == c.A2) {
                c.V0 = ((int)c.A0 < 2) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.A0 < 2) ? 1u : 0u;
                // A1 = 2 is set on both branches because L8 compares the substep against A2 = 1,
                // A1 = 2 and A0, which still holds the step value 3 on that path.
                if (c.V0 == 0) {
                    c.A1 = 2;
                } else {
                    c.A1 = 2;
                    if (c.A0 != 0) {
                        goto L15;
                    }
                    goto L0;
                }
                // Step 2 counts down the wait that L6 loads.
                if (c.A0 == c.A1) {
                    c.V0 = 3;
                    goto L7;
                }
                c.V0 = 3;
                if (c.A0 != c.V0) {
                    goto L15;
                }
                // Only step 3 gets here, so A0 equals 3 and L8 uses it as a comparison constant.
                goto L8;
            L0:
                c.V0 = 0x80090000;
                // Setup is abandoned, and the entity goes to DestroyEntity_rwrp, if this global
                // word is nonzero.
                c.V0 = ram.ReadU32(c.V0 + 30996);
                if (c.V0 != 0) {
                    goto L14;
                }
                c.V0 = 0x80040000;
                // This is the same global byte L6 sets to 1, so while it holds 1 a newly set-up
                // entity of this kind destroys itself here instead of claiming records.
                c.V0 = ram.ReadU8(c.V0 - 16914);
                if (c.V0 != 0) {
                    goto L14;
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 1136;
                c.RA = 0x801939A4;
                // InitializeEntity_rwrp receives the fixed address 0x80180470 in A0 and the entity
                // pointer still in S2.
                InitializeEntity_rwrp(c, m);
                c.A0 = 4;
                c.V0 = 0x80040000;
                c.V0 = ram.ReadU32(c.V0 - 14408);
                c.A1 = 87;
                c.RA = 0x801939BC;
                // Calls the routine whose address is stored at 0x80040000 - 14408, passing 4 in A0
                // and 87 in A1; its V0 result is used below as a signed 16-bit record index.
                Dispatcher.Call(c, m, c.V0);
                // Shift up then arithmetic shift down keeps only the low 16 bits, sign-extended,
                // so a result of 0x0000FFFF is also treated as -1 and sends the entity to
                // destruction.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    goto L14;
                }
                // Multiplies the index by 52 with shifts and adds: 2a, 3a, 12a, 13a, 52a. Index 2
                // gives 104, so S0 becomes 0x80086FEC + 104, the address of that record.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652;
                c.S0 = c.V0 + c.V1;
                c.V0 = ram.ReadU32(c.S2 + 52);
                c.V1 = 0x00800000;
                // The index is kept at entity+100 and the first record address at entity+124; bit
                // 0x00800000 is ORed into the word at entity+52, which is stored on both branches.
                ram.WriteU32(c.S2 + 100, (uint)c.A0);
                ram.WriteU32(c.S2 + 124, c.S0);
                c.V0 = c.V0 | c.V1;
                // The zero test only guards the chain walk; a record's first word is the next
                // record's address, and 0 ends the chain.
                if (c.S0 == 0) {
                    ram.WriteU32(c.S2 + 52, c.V0);
                } else {
                    ram.WriteU32(c.S2 + 52, c.V0);
                    c.V0 = 8;
                    // Writes 8 to the u16 at +50 of every record reachable from the first one, not
                    // just the records filled afterwards.
                    do {
                        Interrupts.Poll(c, m);
                        ram.WriteU16(c.S0 + 50, (ushort)c.V0);
                        c.S0 = ram.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
                // First fill: two passes, each writing a left record and a right record, give four
                // records starting at the one saved in entity+124.
                c.S0 = ram.ReadU32(c.S2 + 124);
                c.S1 = 0;
                c.S3 = 17;
                c.T7 = 415;
                c.T2 = 4;
                c.T1 = 120;
                c.T0 = 40;
                c.A3 = 12;
                c.A2 = 157;
                c.A1 = 128;
                c.A0 = 197;
                c.V1 = 8;
                c.V0 = 192;
                while (true) {
                    Interrupts.Poll(c, m);
                    // V0 is 192 minus the old S1: pass 0 writes 192 to +38 and pass 1 writes 191,
                    // because V0 is reset to 192 at the end of each pass.
                    c.V0 = c.V0 - c.S1;
                    c.S1 += 1;
                    c.T4 = 124;
                    c.T6 = 64;
                    c.T3 = 104;
                    // Left record of each pair: offsets 8/32 = 12, 20/44 = 128, 10/22 = 157, 34/46
                    // = 197, bytes 12/36 = 4, 24/48 = 120, 13/25 = 0, 37/49 = 40, with +26 = 17,
                    // +14 = 415 and +50 = 8.
                    ram.WriteU16(c.S0 + 26, (ushort)c.S3);
                    ram.WriteU16(c.S0 + 14, (ushort)c.T7);
                    ram.WriteU8(c.S0 + 36, (byte)c.T2);
                    ram.WriteU8(c.S0 + 12, (byte)c.T2);
                    ram.WriteU8(c.S0 + 48, (byte)c.T1);
                    ram.WriteU8(c.S0 + 24, (byte)c.T1);
                    ram.WriteU8(c.S0 + 25, (byte)0);
                    ram.WriteU8(c.S0 + 13, (byte)0);
                    ram.WriteU8(c.S0 + 49, (byte)c.T0);
                    ram.WriteU8(c.S0 + 37, (byte)c.T0);
                    ram.WriteU16(c.S0 + 8, (ushort)c.A3);
                    ram.WriteU16(c.S0 + 32, (ushort)c.A3);
                    ram.WriteU16(c.S0 + 10, (ushort)c.A2);
                    ram.WriteU16(c.S0 + 22, (ushort)c.A2);
                    ram.WriteU16(c.S0 + 20, (ushort)c.A1);
                    ram.WriteU16(c.S0 + 44, (ushort)c.A1);
                    ram.WriteU16(c.S0 + 34, (ushort)c.A0);
                    ram.WriteU16(c.S0 + 46, (ushort)c.A0);
                    ram.WriteU16(c.S0 + 38, (ushort)c.V0);
                    ram.WriteU16(c.S0 + 50, (ushort)c.V1);
                    c.S0 = ram.ReadU32(c.S0);
                    c.T5 = 244;
                    // Right record: offsets 8/32 = 128, 20/44 = 244, same 157/197, bytes 12/36 =
                    // 8, 24/48 = 124, 13/25 = 64, 37/49 = 104. T4, T6, T3 and T5 are set here and
                    // reused after the loop.
                    ram.WriteU16(c.S0 + 26, (ushort)c.S3);
                    ram.WriteU16(c.S0 + 14, (ushort)c.T7);
                    ram.WriteU8(c.S0 + 36, (byte)c.V1);
                    ram.WriteU8(c.S0 + 12, (byte)c.V1);
                    ram.WriteU8(c.S0 + 48, (byte)c.T4);
                    ram.WriteU8(c.S0 + 24, (byte)c.T4);
                    ram.WriteU8(c.S0 + 25, (byte)c.T6);
                    ram.WriteU8(c.S0 + 13, (byte)c.T6);
                    ram.WriteU8(c.S0 + 49, (byte)c.T3);
                    ram.WriteU8(c.S0 + 37, (byte)c.T3);
                    ram.WriteU16(c.S0 + 8, (ushort)c.A1);
                    ram.WriteU16(c.S0 + 32, (ushort)c.A1);
                    ram.WriteU16(c.S0 + 10, (ushort)c.A2);
                    ram.WriteU16(c.S0 + 38, (ushort)c.V0);
                    // The test reads S1 after its increment, so the loop stops after exactly two
                    // passes.
                    c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                    ram.WriteU16(c.S0 + 22, (ushort)c.A2);
                    ram.WriteU16(c.S0 + 20, (ushort)c.T5);
                    ram.WriteU16(c.S0 + 44, (ushort)c.T5);
                    ram.WriteU16(c.S0 + 34, (ushort)c.A0);
                    ram.WriteU16(c.S0 + 46, (ushort)c.A0);
                    ram.WriteU16(c.S0 + 50, (ushort)c.V1);
                    c.S0 = ram.ReadU32(c.S0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = 192;
                }
                // Records 5 and 6 follow the same left/right layout, with +14 = 413, +26 = 17, +38
                // = 191 and +50 = 8; their pointer is saved at entity+136 for the fades in L3, L4
                // and L6.
                c.V0 = 192;
                c.S1 = 0;
                c.T8 = 17;
                c.S4 = 415;
                c.T2 = 17;
                c.A2 = 413;
                c.V0 = 4;
                ram.WriteU32(c.S2 + 136, c.S0);
                ram.WriteU8(c.S0 + 36, (byte)c.V0);
                ram.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V0 = 120;
                c.T1 = 40;
                c.A1 = 12;
                c.A0 = 157;
                ram.WriteU8(c.S0 + 48, (byte)c.V0);
                ram.WriteU8(c.S0 + 24, (byte)c.V0);
                c.V0 = 128;
                c.V1 = 197;
                c.T0 = 191;
                c.A3 = 8;
                ram.WriteU16(c.S0 + 26, (ushort)c.T2);
                ram.WriteU16(c.S0 + 14, (ushort)c.A2);
                ram.WriteU8(c.S0 + 25, (byte)0);
                ram.WriteU8(c.S0 + 13, (byte)0);
                ram.WriteU8(c.S0 + 49, (byte)c.T1);
                ram.WriteU8(c.S0 + 37, (byte)c.T1);
                ram.WriteU16(c.S0 + 8, (ushort)c.A1);
                ram.WriteU16(c.S0 + 32, (ushort)c.A1);
                ram.WriteU16(c.S0 + 10, (ushort)c.A0);
                ram.WriteU16(c.S0 + 22, (ushort)c.A0);
                ram.WriteU16(c.S0 + 20, (ushort)c.V0);
                ram.WriteU16(c.S0 + 44, (ushort)c.V0);
                ram.WriteU16(c.S0 + 34, (ushort)c.V1);
                ram.WriteU16(c.S0 + 46, (ushort)c.V1);
                ram.WriteU16(c.S0 + 38, (ushort)c.T0);
                ram.WriteU16(c.S0 + 50, (ushort)c.A3);
                c.S0 = ram.ReadU32(c.S0);
                // T7 = 12 is not used by record 6; it is the +8/+32 value for the forty-pass band
                // loop further down.
                c.T7 = 12;
                ram.WriteU16(c.S0 + 14, (ushort)c.A2);
                // A2 changes from 413 to 8 only after record 6's +14 has been written; 8 is then
                // used for record 6's bytes 12/36 and record 7's byte 28.
                c.A2 = 8;
                ram.WriteU16(c.S0 + 26, (ushort)c.T2);
                ram.WriteU8(c.S0 + 36, (byte)c.A2);
                ram.WriteU8(c.S0 + 12, (byte)c.A2);
                ram.WriteU8(c.S0 + 48, (byte)c.T4);
                ram.WriteU8(c.S0 + 24, (byte)c.T4);
                ram.WriteU8(c.S0 + 25, (byte)c.T6);
                ram.WriteU8(c.S0 + 13, (byte)c.T6);
                ram.WriteU8(c.S0 + 49, (byte)c.T3);
                ram.WriteU8(c.S0 + 37, (byte)c.T3);
                ram.WriteU16(c.S0 + 8, (ushort)c.V0);
                ram.WriteU16(c.S0 + 32, (ushort)c.V0);
                ram.WriteU16(c.S0 + 10, (ushort)c.A0);
                ram.WriteU16(c.S0 + 22, (ushort)c.A0);
                ram.WriteU16(c.S0 + 20, (ushort)c.T5);
                ram.WriteU16(c.S0 + 44, (ushort)c.T5);
                ram.WriteU16(c.S0 + 34, (ushort)c.V1);
                ram.WriteU16(c.S0 + 46, (ushort)c.V1);
                ram.WriteU16(c.S0 + 38, (ushort)c.T0);
                ram.WriteU16(c.S0 + 50, (ushort)c.A3);
                c.S0 = ram.ReadU32(c.S0);
                // S3 = 128 is held for the band loop's +20/+44 values.
                c.S3 = 128;
                // Record 7 is saved at entity+132; L1 collapses it, L2 grows it and L13 moves its
                // edges until they cross.
                ram.WriteU32(c.S2 + 132, c.S0);
                // Bytes 12 and 24 are written and then read back so that 0 and 64 can be copied
                // into bytes 36 and 48 below.
                ram.WriteU8(c.S0 + 12, (byte)0);
                c.V1 = ram.ReadU8(c.S0 + 12);
                c.A3 = 4;
                ram.WriteU8(c.S0 + 24, (byte)c.T6);
                c.A0 = ram.ReadU8(c.S0 + 24);
                c.V0 = 3;
                // Record 7 gets +7 = 3, +26 = 26, +14 = 351, bytes 13/25 = 192, 37/49 = 255, y
                // pairs 10/22 = 155 and 34/46 = 199, and x pairs 8/32 = 12 and 20/44 = 244.
                ram.WriteU8(c.S0 + 7, (byte)c.V0);
                c.V0 = 26;
                ram.WriteU16(c.S0 + 26, (ushort)c.V0);
                c.V0 = 351;
                ram.WriteU16(c.S0 + 14, (ushort)c.V0);
                c.V0 = 192;
                ram.WriteU8(c.S0 + 13, (byte)c.V0);
                ram.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V0 = 255;
                ram.WriteU8(c.S0 + 37, (byte)c.V0);
                ram.WriteU8(c.S0 + 49, (byte)c.V0);
                c.V0 = 155;
                ram.WriteU16(c.S0 + 10, (ushort)c.V0);
                ram.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 199;
                ram.WriteU16(c.S0 + 34, (ushort)c.V0);
                ram.WriteU16(c.S0 + 46, (ushort)c.V0);
                c.V0 = 16;
                ram.WriteU16(c.S0 + 8, (ushort)c.A1);
                ram.WriteU16(c.S0 + 32, (ushort)c.A1);
                ram.WriteU16(c.S0 + 20, (ushort)c.T5);
                ram.WriteU16(c.S0 + 44, (ushort)c.T5);
                // Bytes 4–6 become 16, 40, 0, and the whole word at +4 (including byte 7, which
                // holds 3) is copied to +16. Bytes 28–30 become 8, 0, 56 and that word is copied
                // to +40. Then +38 = 176 and +50 = 29.
                ram.WriteU8(c.S0 + 4, (byte)c.V0);
                ram.WriteU8(c.S0 + 5, (byte)c.T1);
                ram.WriteU8(c.S0 + 36, (byte)c.V1);
                ram.WriteU8(c.S0 + 48, (byte)c.A0);
                ram.WriteU8(c.S0 + 6, (byte)0);
                c.V1 = ram.ReadU32(c.S0 + 4);
                c.V0 = 56;
                ram.WriteU8(c.S0 + 28, (byte)c.A2);
                ram.WriteU8(c.S0 + 29, (byte)0);
                ram.WriteU8(c.S0 + 30, (byte)c.V0);
                c.A0 = ram.ReadU32(c.S0 + 28);
                c.V0 = 176;
                ram.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 29;
                ram.WriteU16(c.S0 + 50, (ushort)c.V0);
                ram.WriteU32(c.S0 + 16, c.V1);
                ram.WriteU32(c.S0 + 40, c.A0);
                c.S0 = ram.ReadU32(c.S0);
                c.A2 = 120;
                // The chain from record 8 onward is saved at entity+140; the next two loops fill
                // eighty records from that point.
                ram.WriteU32(c.S2 + 140, c.S0);
                c.V1 = c.S1 + 157;
                // Band loop one runs for i = 0 to 39. Offsets 10/22 get 157+i, 34/46 get 158+i,
                // bytes 13/25 get i and 37/49 get i+1, with x pairs 12 and 128, bytes 12/36 = 4
                // and 24/48 = 120. For i = 5 the values are 162/163 and 5/6.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S1 + 158;
                    c.A1 = c.S1;
                    c.V0 = c.S1 + 1;
                    c.S1 = c.V0;
                    c.V0 = c.S1;
                    ram.WriteU8(c.S0 + 49, (byte)c.V0);
                    ram.WriteU8(c.S0 + 37, (byte)c.V0);
                    c.V0 = 168;
                    ram.WriteU16(c.S0 + 10, (ushort)c.V1);
                    ram.WriteU16(c.S0 + 22, (ushort)c.V1);
                    // Bytes 4–6 become 120, 120, 168, and the word at +4 is copied to +16, +28 and
                    // +40, so all three words match it.
                    ram.WriteU8(c.S0 + 4, (byte)c.A2);
                    ram.WriteU8(c.S0 + 5, (byte)c.A2);
                    ram.WriteU8(c.S0 + 6, (byte)c.V0);
                    c.V1 = ram.ReadU32(c.S0 + 4);
                    ram.WriteU16(c.S0 + 34, (ushort)c.A0);
                    ram.WriteU16(c.S0 + 46, (ushort)c.A0);
                    c.A0 = ram.ReadU32(c.S0 + 4);
                    ram.WriteU8(c.S0 + 25, (byte)c.A1);
                    ram.WriteU8(c.S0 + 13, (byte)c.A1);
                    c.A1 = ram.ReadU32(c.S0 + 4);
                    c.V0 = 192;
                    ram.WriteU16(c.S0 + 38, (ushort)c.V0);
                    // The test uses S1 after the increment, so the loop exits after the pass where
                    // S1 reaches 40.
                    c.V0 = ((int)c.S1 < 40) ? 1u : 0u;
                    ram.WriteU16(c.S0 + 26, (ushort)c.T8);
                    ram.WriteU16(c.S0 + 14, (ushort)c.S4);
                    ram.WriteU16(c.S0 + 8, (ushort)c.T7);
                    ram.WriteU16(c.S0 + 32, (ushort)c.T7);
                    ram.WriteU16(c.S0 + 20, (ushort)c.S3);
                    ram.WriteU16(c.S0 + 44, (ushort)c.S3);
                    ram.WriteU8(c.S0 + 12, (byte)c.A3);
                    ram.WriteU8(c.S0 + 36, (byte)c.A3);
                    ram.WriteU8(c.S0 + 48, (byte)c.A2);
                    ram.WriteU8(c.S0 + 24, (byte)c.A2);
                    ram.WriteU16(c.S0 + 50, (ushort)c.T7);
                    ram.WriteU32(c.S0 + 16, c.V1);
                    ram.WriteU32(c.S0 + 28, c.A0);
                    ram.WriteU32(c.S0 + 40, c.A1);
                    c.S0 = ram.ReadU32(c.S0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V1 = c.S1 + 157;
                }
                c.V1 = c.S1 + 157;
                // Band loop two repeats the forty bands for the right side: x pairs 128 and 244,
                // bytes 12/36 = 8, 24/48 = 124, 13/25 = i+64 and 37/49 = i+65, with +14 = 415 and
                // +50 = 12.
                c.S1 = 0;
                c.T4 = 17;
                c.T3 = 128;
                c.T2 = 244;
                c.T1 = 8;
                c.T0 = 124;
                c.A3 = 120;
                c.V1 = c.S1 + 157;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S1 + 158;
                    c.A1 = c.S1 + 64;
                    c.V0 = 415;
                    ram.WriteU16(c.S0 + 14, (ushort)c.V0);
                    c.V0 = 168;
                    ram.WriteU16(c.S0 + 10, (ushort)c.V1);
                    ram.WriteU16(c.S0 + 22, (ushort)c.V1);
                    ram.WriteU8(c.S0 + 4, (byte)c.A3);
                    ram.WriteU8(c.S0 + 5, (byte)c.A3);
                    ram.WriteU8(c.S0 + 6, (byte)c.V0);
                    c.V1 = ram.ReadU32(c.S0 + 4);
                    c.A2 = c.S1 + 65;
                    ram.WriteU16(c.S0 + 34, (ushort)c.A0);
                    ram.WriteU16(c.S0 + 46, (ushort)c.A0);
                    c.A0 = ram.ReadU32(c.S0 + 4);
                    c.S1 += 1;
                    ram.WriteU8(c.S0 + 25, (byte)c.A1);
                    ram.WriteU8(c.S0 + 13, (byte)c.A1);
                    c.A1 = ram.ReadU32(c.S0 + 4);
                    c.V0 = 192;
                    ram.WriteU16(c.S0 + 38, (ushort)c.V0);
                    c.V0 = 12;
                    ram.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.V0 = ((int)c.S1 < 40) ? 1u : 0u;
                    ram.WriteU16(c.S0 + 26, (ushort)c.T4);
                    ram.WriteU16(c.S0 + 8, (ushort)c.T3);
                    ram.WriteU16(c.S0 + 32, (ushort)c.T3);
                    ram.WriteU16(c.S0 + 20, (ushort)c.T2);
                    ram.WriteU16(c.S0 + 44, (ushort)c.T2);
                    ram.WriteU8(c.S0 + 12, (byte)c.T1);
                    ram.WriteU8(c.S0 + 36, (byte)c.T1);
                    ram.WriteU8(c.S0 + 48, (byte)c.T0);
                    ram.WriteU8(c.S0 + 24, (byte)c.T0);
                    ram.WriteU8(c.S0 + 49, (byte)c.A2);
                    ram.WriteU8(c.S0 + 37, (byte)c.A2);
                    ram.WriteU32(c.S0 + 16, c.V1);
                    ram.WriteU32(c.S0 + 28, c.A0);
                    ram.WriteU32(c.S0 + 40, c.A1);
                    c.S0 = ram.ReadU32(c.S0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V1 = c.S1 + 157;
                }
                c.V1 = c.S1 + 157;
                c.V0 = 32;
                // 32 goes into the counter at entity+128 that L1 checks before it decrements;
                // setup then falls straight through into the substep table in this same call.
                ram.WriteU32(c.S2 + 128, c.V0);
            }
            // Substeps of 5 or more skip to the print. Below 5, the word at 0x80190000 - 29228 + 4
            // × substep holds the handler address, so substep 2 reads the word at offset 8 of that
            // table.
            c.V1 = ram.ReadU16(c.S2 + 46);
            c.V0 = (c.V1 < 5) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L15;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x80190000;
            c.At = c.At + c.V0;
            c.V0 = ram.ReadU32(c.At - 29228);
            // Each known table value maps to one label below; any other value is called through
            // Dispatcher.Call and the method returns immediately afterwards.
            switch (c.V0) {
                case 0x80193E70: goto L1;
                case 0x80193EC0: goto L2;
                case 0x80193F58: goto L3;
                case 0x80193FE8: goto L4;
                case 0x80194160: goto L6;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        L1:
            c.V0 = ram.ReadU32(c.S2 + 128);
            if (c.V0 == 0) {
                c.V0 = c.V0 - 1;
            } else {
                c.V0 = c.V0 - 1;
                ram.WriteU32(c.S2 + 128, c.V0);
                goto L15;
            }
            // When the counter is zero, record 7 collapses: all four x offsets become 128, all
            // four y offsets become 177, and +50 = 21. The substep then advances through L11.
            c.S0 = ram.ReadU32(c.S2 + 132);
            c.V0 = 128;
            ram.WriteU16(c.S0 + 32, (ushort)c.V0);
            ram.WriteU16(c.S0 + 8, (ushort)c.V0);
            ram.WriteU16(c.S0 + 44, (ushort)c.V0);
            ram.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = 177;
            ram.WriteU16(c.S0 + 22, (ushort)c.V0);
            ram.WriteU16(c.S0 + 10, (ushort)c.V0);
            ram.WriteU16(c.S0 + 46, (ushort)c.V0);
            ram.WriteU16(c.S0 + 34, (ushort)c.V0);
            c.V0 = 21;
            ram.WriteU16(c.S0 + 50, (ushort)c.V0);
            goto L11;
        L2:
            c.S0 = ram.ReadU32(c.S2 + 132);
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 10);
            c.V1 = c.V0;
            c.V0 = ((int)c.V0 < 156) ? 1u : 0u;
            if (c.V0 != 0) {
                c.A0 = 0;
            } else {
                c.A0 = 0;
                c.A0 = 1;
                c.V0 = ram.ReadU16(c.S0 + 34);
                c.V1 = c.V1 - 4;
                ram.WriteU16(c.S0 + 10, (ushort)c.V1);
                ram.WriteU16(c.S0 + 22, (ushort)c.V1);
                c.V0 = c.V0 + 4;
                ram.WriteU16(c.S0 + 34, (ushort)c.V0);
                ram.WriteU16(c.S0 + 46, (ushort)c.V0);
            }
            // The left x (8/32) drops by 8 and the right x (20/44) rises by 8 while the left is at
            // least 13. From 128 this takes 15 calls and ends at 8/248.
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 8);
            c.V1 = c.V0;
            c.V0 = ((int)c.V0 < 13) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = c.A0 & 0xFF;
            } else {
                c.V0 = c.A0 & 0xFF;
                c.A0 = c.A0 | 1;
                c.V0 = ram.ReadU16(c.S0 + 20);
                c.V1 = c.V1 - 8;
                ram.WriteU16(c.S0 + 8, (ushort)c.V1);
                ram.WriteU16(c.S0 + 32, (ushort)c.V1);
                c.V0 = c.V0 + 8;
                ram.WriteU16(c.S0 + 20, (ushort)c.V0);
                ram.WriteU16(c.S0 + 44, (ushort)c.V0);
                c.V0 = c.A0 & 0xFF;
            }
            // A0 is 1 whenever either axis moved. Only a call where neither moved, the 16th from
            // the collapsed state, clears +128, +144 and +146 and advances the substep.
            if (c.V0 != 0) {
                goto L15;
            }
            c.V0 = ram.ReadU16(c.S2 + 46);
            ram.WriteU32(c.S2 + 128, 0);
            ram.WriteU16(c.S2 + 144, 0);
            ram.WriteU16(c.S2 + 146, 0);
            goto L12;
        L3:
            c.V0 = ram.ReadU16(c.S2 + 144);
            c.V0 = c.V0 + 3;
            ram.WriteU16(c.S2 + 144, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
            if (c.V0 != 0) {
                c.S1 = 0;
            } else {
                c.S1 = 0;
                c.V0 = ram.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                ram.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            // Puts the level's low byte into twelve bytes (4–6, 16–18, 28–30, 40–42) of records 5
            // and 6, and sets their +50 to 117. The second record's +50 is written inside the loop
            // before its bytes.
            c.S0 = ram.ReadU32(c.S2 + 136);
            c.V1 = 117;
            ram.WriteU16(c.S0 + 50, (ushort)c.V1);
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU8(c.S2 + 144);
                c.S1 += 1;
                ram.WriteU8(c.S0 + 42, (byte)c.V0);
                ram.WriteU8(c.S0 + 41, (byte)c.V0);
                ram.WriteU8(c.S0 + 40, (byte)c.V0);
                ram.WriteU8(c.S0 + 30, (byte)c.V0);
                ram.WriteU8(c.S0 + 29, (byte)c.V0);
                ram.WriteU8(c.S0 + 28, (byte)c.V0);
                ram.WriteU8(c.S0 + 18, (byte)c.V0);
                ram.WriteU8(c.S0 + 17, (byte)c.V0);
                ram.WriteU8(c.S0 + 16, (byte)c.V0);
                ram.WriteU8(c.S0 + 6, (byte)c.V0);
                ram.WriteU8(c.S0 + 5, (byte)c.V0);
                ram.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                c.S0 = ram.ReadU32(c.S0);
                if (c.V0 == 0) {
                    goto L15;
                }
                ram.WriteU16(c.S0 + 50, (ushort)c.V1);
            }
        L4:
            c.V0 = ram.ReadU16(c.S2 + 144);
            c.V0 = c.V0 - 2;
            ram.WriteU16(c.S2 + 144, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                c.S1 = 0;
            } else {
                c.S1 = 0;
                ram.WriteU16(c.S2 + 144, 0);
            }
            // Records 5 and 6 get +50 = 53 and the new low byte of entity+144 in their twelve
            // level bytes.
            c.S0 = ram.ReadU32(c.S2 + 136);
            c.V1 = 53;
            do {
                Interrupts.Poll(c, m);
                ram.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V0 = ram.ReadU8(c.S2 + 144);
                c.S1 += 1;
                ram.WriteU8(c.S0 + 42, (byte)c.V0);
                ram.WriteU8(c.S0 + 41, (byte)c.V0);
                ram.WriteU8(c.S0 + 40, (byte)c.V0);
                ram.WriteU8(c.S0 + 30, (byte)c.V0);
                ram.WriteU8(c.S0 + 29, (byte)c.V0);
                ram.WriteU8(c.S0 + 28, (byte)c.V0);
                ram.WriteU8(c.S0 + 18, (byte)c.V0);
                ram.WriteU8(c.S0 + 17, (byte)c.V0);
                ram.WriteU8(c.S0 + 16, (byte)c.V0);
                ram.WriteU8(c.S0 + 6, (byte)c.V0);
                ram.WriteU8(c.S0 + 5, (byte)c.V0);
                ram.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                c.S0 = ram.ReadU32(c.S0);
            } while (c.V0 != 0);
            // While entity+144 is nonzero, entity+146 mirrors it as 128 minus the level, so 127
            // gives 1. Once the level is 0, entity+146 grows by 4 instead.
            c.V0 = (uint)(short)ram.ReadU16(c.S2 + 144);
            if (c.V0 == 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = 128;
                c.V0 = c.V0 - c.V1;
                goto L5;
            }
            c.V0 = ram.ReadU16(c.S2 + 146);
            c.V0 = c.V0 + 4;
        L5:
            ram.WriteU16(c.S2 + 146, (ushort)c.V0);
            c.V0 = (uint)(short)ram.ReadU16(c.S2 + 146);
            // A value of 128 or more is clamped to 128 and advances the substep. With the level at
            // 1, +146 is 127; on the next call the level clamps to 0 and +146 becomes 131, which
            // ends this handler.
            c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
            if (c.V0 != 0) {
                c.S1 = 0;
            } else {
                c.S1 = 0;
                c.V0 = ram.ReadU16(c.S2 + 46);
                c.V1 = 128;
                ram.WriteU16(c.S2 + 146, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                ram.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            // Records 1 and 2 from entity+124 get +50 = 53 and the +146 byte. The walk continues
            // directly into records 3 and 4, which get +50 = 21 and the same byte.
            c.S0 = ram.ReadU32(c.S2 + 124);
            c.V1 = 53;
            do {
                Interrupts.Poll(c, m);
                ram.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V0 = ram.ReadU8(c.S2 + 146);
                c.S1 += 1;
                ram.WriteU8(c.S0 + 42, (byte)c.V0);
                ram.WriteU8(c.S0 + 41, (byte)c.V0);
                ram.WriteU8(c.S0 + 40, (byte)c.V0);
                ram.WriteU8(c.S0 + 30, (byte)c.V0);
                ram.WriteU8(c.S0 + 29, (byte)c.V0);
                ram.WriteU8(c.S0 + 28, (byte)c.V0);
                ram.WriteU8(c.S0 + 18, (byte)c.V0);
                ram.WriteU8(c.S0 + 17, (byte)c.V0);
                ram.WriteU8(c.S0 + 16, (byte)c.V0);
                ram.WriteU8(c.S0 + 6, (byte)c.V0);
                ram.WriteU8(c.S0 + 5, (byte)c.V0);
                ram.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                c.S0 = ram.ReadU32(c.S0);
            } while (c.V0 != 0);
            c.S1 = 0;
            c.V1 = 21;
            ram.WriteU16(c.S0 + 50, (ushort)c.V1);
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU8(c.S2 + 146);
                c.S1 += 1;
                ram.WriteU8(c.S0 + 42, (byte)c.V0);
                ram.WriteU8(c.S0 + 41, (byte)c.V0);
                ram.WriteU8(c.S0 + 40, (byte)c.V0);
                ram.WriteU8(c.S0 + 30, (byte)c.V0);
                ram.WriteU8(c.S0 + 29, (byte)c.V0);
                ram.WriteU8(c.S0 + 28, (byte)c.V0);
                ram.WriteU8(c.S0 + 18, (byte)c.V0);
                ram.WriteU8(c.S0 + 17, (byte)c.V0);
                ram.WriteU8(c.S0 + 16, (byte)c.V0);
                ram.WriteU8(c.S0 + 6, (byte)c.V0);
                ram.WriteU8(c.S0 + 5, (byte)c.V0);
                ram.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                c.S0 = ram.ReadU32(c.S0);
                if (c.V0 == 0) {
                    goto L15;
                }
                ram.WriteU16(c.S0 + 50, (ushort)c.V1);
            }
        L6:
            c.S0 = ram.ReadU32(c.S2 + 136);
            c.V0 = 8;
            ram.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = 64;
            ram.WriteU32(c.S2 + 128, c.V0);
            c.V0 = 2;
            ram.WriteU16(c.S2 + 44, (ushort)c.V0);
            c.V0 = 1;
            ram.WriteU16(c.S2 + 46, 0);
            c.At = 0x80040000;
            ram.WriteU8(c.At - 16914, (byte)c.V0);
            goto L15;
        L7:
            c.V0 = ram.ReadU32(c.S2 + 128);
            c.V0 = c.V0 - 1;
            if (c.V0 != 0) {
                ram.WriteU32(c.S2 + 128, c.V0);
                goto L15;
            }
            ram.WriteU32(c.S2 + 128, c.V0);
            c.V0 = 3;
            ram.WriteU16(c.S2 + 46, 0);
            ram.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L15;
        L8:
            c.V1 = ram.ReadU16(c.S2 + 46);
            if (c.V1 == c.A2) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.S1 = 0;
                        goto L9;
                    }
                    c.S1 = 0;
                    goto L15;
                }
                if (c.V1 == c.A1) {
                    goto L10;
                }
                if (c.V1 != c.A0) {
                    goto L15;
                }
                goto L13;
            L9:
                c.S0 = ram.ReadU32(c.S2 + 124);
                c.S0 = ram.ReadU32(c.S0);
                c.V1 = 21;
                c.S0 = ram.ReadU32(c.S0);
                do {
                    Interrupts.Poll(c, m);
                    ram.WriteU16(c.S0 + 50, (ushort)c.V1);
                    c.V0 = ram.ReadU8(c.S2 + 146);
                    c.S1 += 1;
                    ram.WriteU8(c.S0 + 42, (byte)c.V0);
                    ram.WriteU8(c.S0 + 41, (byte)c.V0);
                    ram.WriteU8(c.S0 + 40, (byte)c.V0);
                    ram.WriteU8(c.S0 + 30, (byte)c.V0);
                    ram.WriteU8(c.S0 + 29, (byte)c.V0);
                    ram.WriteU8(c.S0 + 28, (byte)c.V0);
                    ram.WriteU8(c.S0 + 18, (byte)c.V0);
                    ram.WriteU8(c.S0 + 17, (byte)c.V0);
                    ram.WriteU8(c.S0 + 16, (byte)c.V0);
                    ram.WriteU8(c.S0 + 6, (byte)c.V0);
                    ram.WriteU8(c.S0 + 5, (byte)c.V0);
                    ram.WriteU8(c.S0 + 4, (byte)c.V0);
                    c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                    c.S0 = ram.ReadU32(c.S0);
                } while (c.V0 != 0);
                // +146 drops by 4 after the bytes are written, so the records receive 128, 124, …
                // 4, 0. The 33rd call takes it to -4, which is clamped to 0 and advances the
                // substep.
                c.V0 = ram.ReadU16(c.S2 + 146);
                c.V0 = c.V0 - 4;
                ram.WriteU16(c.S2 + 146, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if ((int)c.V0 >= 0) {
                    goto L15;
                }
                c.V0 = ram.ReadU16(c.S2 + 46);
                ram.WriteU16(c.S2 + 146, 0);
                goto L12;
            }
            // Substep 1 sets +50 = 8 on the first four records from entity+124. S1 starts at 1, so
            // the loop stops after the write made when S1 reaches 4.
            c.S0 = ram.ReadU32(c.S2 + 124);
            c.S1 = 0;
            c.V1 = 8;
            c.S1 += 1;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ((int)c.S1 < 4) ? 1u : 0u;
                ram.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.S0 = ram.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.S1 += 1;
            }
            c.S1 += 1;
            // Reseeds the eighty band records from entity+140 in four runs of twenty. Each record
            // gets 128 in bytes 4–6, copied to +16, +28 and +40, a ramp byte at +19, the low two
            // bits of Random_rwrp's V0 at +31, 0 at +43, and +50 = 53.
            c.S0 = ram.ReadU32(c.S2 + 140);
            c.S1 = 0;
            c.S3 = 128;
            c.S4 = 53;
            // Runs one and three write 4i to +19 for i = 0 to 19, giving 0, 4, … 76.
            c.A1 = c.S1 << 2;
            while (true) {
                Interrupts.Poll(c, m);
                ram.WriteU8(c.S0 + 4, (byte)c.S3);
                ram.WriteU8(c.S0 + 5, (byte)c.S3);
                ram.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V0 = ram.ReadU32(c.S0 + 4);
                c.V1 = ram.ReadU32(c.S0 + 4);
                c.A0 = ram.ReadU32(c.S0 + 4);
                c.S1 += 1;
                ram.WriteU32(c.S0 + 16, c.V0);
                ram.WriteU32(c.S0 + 28, c.V1);
                ram.WriteU32(c.S0 + 40, c.A0);
                // +19, +31 and +43 are written after the word copies to +16, +28 and +40, so they
                // override the top byte of each copied word.
                ram.WriteU8(c.S0 + 19, (byte)c.A1);
                c.RA = 0x801942EC;
                Random_rwrp(c, m);
                c.V0 = c.V0 & 3;
                ram.WriteU8(c.S0 + 31, (byte)c.V0);
                c.V0 = ((int)c.S1 < 20) ? 1u : 0u;
                ram.WriteU8(c.S0 + 43, (byte)0);
                ram.WriteU16(c.S0 + 50, (ushort)c.S4);
                c.S0 = ram.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.A1 = c.S1 << 2;
            }
            c.A1 = c.S1 << 2;
            c.S1 = 0;
            c.S3 = 128;
            c.V0 = 20;
            // Runs two and four write -(20 - i) × 4 as a byte: i = 0 gives -80, stored as 176, and
            // i = 19 gives -4, stored as 252.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.V0 - c.S1;
                c.S1 += 1;
                c.V0 = c.V0 << 2;
                ram.WriteU8(c.S0 + 4, (byte)c.S3);
                ram.WriteU8(c.S0 + 5, (byte)c.S3);
                ram.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V1 = ram.ReadU32(c.S0 + 4);
                c.A0 = ram.ReadU32(c.S0 + 4);
                c.A1 = ram.ReadU32(c.S0 + 4);
                c.V0 = 0u - c.V0;
                ram.WriteU32(c.S0 + 16, c.V1);
                ram.WriteU32(c.S0 + 28, c.A0);
                ram.WriteU32(c.S0 + 40, c.A1);
                ram.WriteU8(c.S0 + 19, (byte)c.V0);
                c.RA = 0x80194354;
                Random_rwrp(c, m);
                c.V0 = c.V0 & 3;
                ram.WriteU8(c.S0 + 31, (byte)c.V0);
                c.V0 = 53;
                ram.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = ((int)c.S1 < 20) ? 1u : 0u;
                ram.WriteU8(c.S0 + 43, (byte)0);
                c.S0 = ram.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = 20;
            }
            c.V0 = 20;
            c.S1 = 0;
            c.S3 = 128;
            c.S4 = 53;
            c.A1 = c.S1 << 2;
            while (true) {
                Interrupts.Poll(c, m);
                ram.WriteU8(c.S0 + 4, (byte)c.S3);
                ram.WriteU8(c.S0 + 5, (byte)c.S3);
                ram.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V0 = ram.ReadU32(c.S0 + 4);
                c.V1 = ram.ReadU32(c.S0 + 4);
                c.A0 = ram.ReadU32(c.S0 + 4);
                c.S1 += 1;
                ram.WriteU32(c.S0 + 16, c.V0);
                ram.WriteU32(c.S0 + 28, c.V1);
                ram.WriteU32(c.S0 + 40, c.A0);
                ram.WriteU8(c.S0 + 19, (byte)c.A1);
                c.RA = 0x801943B8;
                Random_rwrp(c, m);
                c.V0 = c.V0 & 3;
                ram.WriteU8(c.S0 + 31, (byte)c.V0);
                c.V0 = ((int)c.S1 < 20) ? 1u : 0u;
                ram.WriteU8(c.S0 + 43, (byte)0);
                ram.WriteU16(c.S0 + 50, (ushort)c.S4);
                c.S0 = ram.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.A1 = c.S1 << 2;
            }
            c.A1 = c.S1 << 2;
            c.S1 = 0;
            c.S3 = 128;
            c.V0 = 20;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.V0 - c.S1;
                c.S1 += 1;
                c.V0 = c.V0 << 2;
                ram.WriteU8(c.S0 + 4, (byte)c.S3);
                ram.WriteU8(c.S0 + 5, (byte)c.S3);
                ram.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V1 = ram.ReadU32(c.S0 + 4);
                c.A0 = ram.ReadU32(c.S0 + 4);
                c.A1 = ram.ReadU32(c.S0 + 4);
                c.V0 = 0u - c.V0;
                ram.WriteU32(c.S0 + 16, c.V1);
                ram.WriteU32(c.S0 + 28, c.A0);
                ram.WriteU32(c.S0 + 40, c.A1);
                ram.WriteU8(c.S0 + 19, (byte)c.V0);
                c.RA = 0x80194420;
                Random_rwrp(c, m);
                c.V0 = c.V0 & 3;
                ram.WriteU8(c.S0 + 31, (byte)c.V0);
                c.V0 = 53;
                ram.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = ((int)c.S1 < 20) ? 1u : 0u;
                ram.WriteU8(c.S0 + 43, (byte)0);
                c.S0 = ram.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = 20;
            }
            c.V0 = 20;
            // Loads 112 into entity+128 for L10 and advances the substep through L12, with V0
            // holding the substep just read.
            c.V0 = ram.ReadU16(c.S2 + 46);
            c.V1 = 112;
            ram.WriteU32(c.S2 + 128, c.V1);
            goto L12;
        L10:
            c.S0 = ram.ReadU32(c.S2 + 140);
            if (c.S0 != 0) {
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x8019446C;
                    StageNamePopupDissolver_rwrp(c, m);
                    c.S0 = ram.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // Decrements before testing. From 112 the counter reaches 0 on the 112th call, which
            // stores 0 and advances the substep through L11.
            c.V0 = ram.ReadU32(c.S2 + 128);
            c.V0 = c.V0 - 1;
            if (c.V0 != 0) {
                ram.WriteU32(c.S2 + 128, c.V0);
                goto L15;
            }
            ram.WriteU32(c.S2 + 128, c.V0);
        L11:
            c.V0 = ram.ReadU16(c.S2 + 46);
        L12:
            c.V0 = c.V0 + 1;
            ram.WriteU16(c.S2 + 46, (ushort)c.V0);
            goto L15;
        L13:
            c.S0 = ram.ReadU32(c.S2 + 140);
            if (c.S0 != 0) {
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801944BC;
                    StageNamePopupDissolver_rwrp(c, m);
                    c.S0 = ram.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            c.S0 = ram.ReadU32(c.S2 + 132);
            c.V0 = ram.ReadU16(c.S0 + 10);
            c.V1 = ram.ReadU16(c.S0 + 8);
            c.V0 = c.V0 + 2;
            ram.WriteU16(c.S0 + 10, (ushort)c.V0);
            ram.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S0 + 34);
            c.V1 = c.V1 - 2;
            ram.WriteU16(c.S0 + 8, (ushort)c.V1);
            c.V1 = ram.ReadU16(c.S0 + 32);
            c.A0 = (uint)(short)ram.ReadU16(c.S0 + 10);
            c.V0 = c.V0 - 2;
            ram.WriteU16(c.S0 + 34, (ushort)c.V0);
            ram.WriteU16(c.S0 + 46, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S0 + 20);
            c.V1 = c.V1 - 2;
            ram.WriteU16(c.S0 + 32, (ushort)c.V1);
            c.V1 = (uint)(short)ram.ReadU16(c.S0 + 34);
            c.V0 = c.V0 + 2;
            ram.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S0 + 44);
            // The entity is destroyed once the value at 34 is below the value at 10, compared as
            // signed 16-bit numbers. From 153/201 the gap of 48 closes by 4 per call: the 12th
            // call gives 177/177, and the 13th gives 179/175, which destroys the entity.
            c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
            c.V0 = c.V0 + 2;
            if (c.V1 == 0) {
                ram.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto L15;
            }
            ram.WriteU16(c.S0 + 44, (ushort)c.V0);
        L14:
            c.A0 = c.S2;
            c.RA = 0x8019453C;
            DestroyEntity_rwrp(c, m);
            goto L16;
        L15:
            c.A1 = ram.ReadU16(c.S2 + 44);
            c.A0 = 0x80190000;
            c.A0 = c.A0 - 29260;
            c.RA = 0x80194558;
            SoTN_main.FntPrint(c, m);
            c.A1 = ram.ReadU16(c.S2 + 46);
            c.A0 = 0x80190000;
            c.A0 = c.A0 - 29244;
            c.RA = 0x8019456C;
            SoTN_main.FntPrint(c, m);
        L16:
            c.RA = ram.ReadU32(c.SP + 164);
            c.S4 = ram.ReadU32(c.SP + 160);
            c.S3 = ram.ReadU32(c.SP + 156);
            c.S2 = ram.ReadU32(c.SP + 152);
            c.S1 = ram.ReadU32(c.SP + 148);
            c.S0 = ram.ReadU32(c.SP + 144);
            c.SP += 168;
        }
    }
}
