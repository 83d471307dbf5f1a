/*
 * Runs one frame of a state machine for the record whose address arrives in A0 and is kept in S2.
 * The record's u16 step at +0x2C and substep at +0x2E pick the work, and a u32 countdown at +0x80
 * paces the timed phases. Step 0 reserves a linked chain of 0x34-byte records and fills in their
 * fields. Step 1 grows a box, fades two groups of records in and out, then sets a global byte
 * flag. Step 2 waits, and step 3 runs StageNamePopupDissolver_are over the chain and shrinks the
 * box until DestroyEntity_are removes the owner. Every frame that does not destroy the owner ends
 * by printing the step and substep with FntPrint.
 */
using ZalriVel.Runtime.Context;

namespace Recompiled;

public static partial class SoTN_are {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityStageNamePopup_are(CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        // Opens a 0xA8-byte frame and saves RA and S0 to S4 at +0x90 to +0xA4, so the epilogue can
        // restore them. S2 is saved before it is overwritten with the owner address.
        c.SP = c.SP - 0xA8;
        m.WriteU32(c.SP + 0x98, c.S2);
        c.S2 = c.A0;
        m.WriteU32(c.SP + 0xA4, c.RA);
        m.WriteU32(c.SP + 0xA0, c.S4);
        m.WriteU32(c.SP + 0x9C, c.S3);
        m.WriteU32(c.SP + 0x94, c.S1);
        m.WriteU32(c.SP + 0x90, c.S0);
        // Branches on the step. 1 goes to the substep switch, 0 to setup, 2 to the countdown and 3
        // to the dissolve phase; any other value only prints. A2=1, A1=2 and A0 (which holds 3 on
        // the step-3 path) are still read later by the step-3 substep compare, so these registers
        // must not be reassigned on the way there.
        c.A0 = m.ReadU16(c.S2 + 0x2C);
        c.A2 = 0x1;
        if (c.A0 == c.A2) {
            c.V0 = ((int)c.A0 < (int)0x2) ? 1u : 0;
            goto L_80139E14;
        }
        c.V0 = ((int)c.A0 < (int)0x2) ? 1u : 0;
        if (c.V0 == 0) {
            c.A1 = 0x2;
        }
        else {
            c.A1 = 0x2;
            if (c.A0 != 0) {
                goto L_80139E28;
            }
            goto L_80137390;
        }
        if (c.A0 == c.A1) {
            c.V0 = 0x3;
            goto L_8013A8B0;
        }
        c.V0 = 0x3;
        if (c.A0 != c.V0) {
            goto L_80139E28;
        }
        goto L_8013A92C;
        // Step 0 setup. The owner is destroyed at once if the word at 0x80097914 is nonzero, or if
        // the byte at 0x80040000-0x4164 is nonzero. That byte is set to 1 by the last step-1 case,
        // so this object cannot set itself up a second time.
        L_80137390:
        c.V0 = 0x80090000;
        c.V0 = m.ReadU32(c.V0 + 0x7914);
        if (c.V0 != 0) {
            goto L_8013B23C;
        }
        c.V0 = 0x80040000;
        c.V0 = m.ReadU8(c.V0 - 0x4164);
        if (c.V0 != 0) {
            goto L_8013B23C;
        }
        // Initialises the owner in S2 from the data at 0x80180ABC before any other field is
        // written.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xABC;
        c.RA = 0x801C1F10;
        InitializeEntity_are(c, m);
        // Calls the function whose address is stored at 0x80040000-0x3848, with A0=4 and A1=0x57.
        // The low 16 bits of its result are used as a signed index into an array of records.
        c.A0 = 0x4;
        c.V0 = 0x80040000;
        c.V0 = m.ReadU32(c.V0 - 0x3848);
        c.A1 = 0x57;
        c.RA = 0x801C1F28;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // Shifting left 16 and then arithmetic right 16 sign-extends the half-word. So 0xFFFF
        // becomes -1, which means no index, and the owner is destroyed.
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
            goto L_8013B23C;
        }
        // These shifts and adds compute index*0x34: 2a, 3a, 12a, 13a, 52a. For example, index 2
        // gives 104 = 0x68, so the chain head is 0x80086FEC+0x68 = 0x80087054.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.S0 = c.V0 + c.V1;
        // Stores the index at +0x64 and the chain head at +0x7C, and sets bit 0x800000 in the
        // flags word at +0x34. The flags store is made on both branches below.
        c.V0 = m.ReadU32(c.S2 + 0x34);
        c.V1 = 0x800000;
        m.WriteU32(c.S2 + 0x64, c.A0);
        m.WriteU32(c.S2 + 0x7C, c.S0);
        c.V0 = c.V0 | c.V1;
        // Each record's first word is the address of the next record, and 0 ends the chain. This
        // loop sets the u16 at +0x32 to 8 on every record in the chain.
        if (c.S0 == 0) {
            m.WriteU32(c.S2 + 0x34, c.V0);
        }
        else {
            m.WriteU32(c.S2 + 0x34, c.V0);
            c.V0 = 0x8;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                m.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                c.S0 = m.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        // Fills the chain from its head in order. Each later group begins where the previous group
        // stopped, so the order of these blocks fixes which records each owner field points to.
        c.S0 = m.ReadU32(c.S2 + 0x7C);
        c.S1 = 0;
        c.S3 = 0x11;
        c.T7 = 0x19F;
        c.T2 = 0x4;
        c.T1 = 0x78;
        c.T0 = 0x28;
        c.A3 = 0xC;
        c.A2 = 0x9D;
        c.A1 = 0x80;
        c.A0 = 0xC5;
        c.V1 = 0x8;
        c.V0 = 0xC0;
        // Runs twice and writes two records per pass, so four records in all. The u16 at +0x26
        // gets 0xC0-S1, which is 0xC0 on the first pass and 0xBF on the second. The other values
        // are the same on each pass.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 0x1;
            c.T4 = 0x7C;
            c.T6 = 0x40;
            c.T3 = 0x68;
            m.WriteU16(c.S0 + 0x1A, (ushort)c.S3);
            m.WriteU16(c.S0 + 0xE, (ushort)c.T7);
            m.WriteU8(c.S0 + 0x24, (byte)c.T2);
            m.WriteU8(c.S0 + 0xC, (byte)c.T2);
            m.WriteU8(c.S0 + 0x30, (byte)c.T1);
            m.WriteU8(c.S0 + 0x18, (byte)c.T1);
            m.WriteU8(c.S0 + 0x19, (byte)0);
            m.WriteU8(c.S0 + 0xD, (byte)0);
            m.WriteU8(c.S0 + 0x31, (byte)c.T0);
            m.WriteU8(c.S0 + 0x25, (byte)c.T0);
            m.WriteU16(c.S0 + 0x8, (ushort)c.A3);
            m.WriteU16(c.S0 + 0x20, (ushort)c.A3);
            m.WriteU16(c.S0 + 0xA, (ushort)c.A2);
            m.WriteU16(c.S0 + 0x16, (ushort)c.A2);
            m.WriteU16(c.S0 + 0x14, (ushort)c.A1);
            m.WriteU16(c.S0 + 0x2C, (ushort)c.A1);
            m.WriteU16(c.S0 + 0x22, (ushort)c.A0);
            m.WriteU16(c.S0 + 0x2E, (ushort)c.A0);
            m.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            m.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.S0 = m.ReadU32(c.S0);
            c.T5 = 0xF4;
            m.WriteU16(c.S0 + 0x1A, (ushort)c.S3);
            m.WriteU16(c.S0 + 0xE, (ushort)c.T7);
            m.WriteU8(c.S0 + 0x24, (byte)c.V1);
            m.WriteU8(c.S0 + 0xC, (byte)c.V1);
            m.WriteU8(c.S0 + 0x30, (byte)c.T4);
            m.WriteU8(c.S0 + 0x18, (byte)c.T4);
            m.WriteU8(c.S0 + 0x19, (byte)c.T6);
            m.WriteU8(c.S0 + 0xD, (byte)c.T6);
            m.WriteU8(c.S0 + 0x31, (byte)c.T3);
            m.WriteU8(c.S0 + 0x25, (byte)c.T3);
            m.WriteU16(c.S0 + 0x8, (ushort)c.A1);
            m.WriteU16(c.S0 + 0x20, (ushort)c.A1);
            m.WriteU16(c.S0 + 0xA, (ushort)c.A2);
            m.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            // S1 has already been incremented, so the loop ends after the pass that started with
            // S1=1.
            c.V0 = ((int)c.S1 < (int)0x2) ? 1u : 0;
            m.WriteU16(c.S0 + 0x16, (ushort)c.A2);
            m.WriteU16(c.S0 + 0x14, (ushort)c.T5);
            m.WriteU16(c.S0 + 0x2C, (ushort)c.T5);
            m.WriteU16(c.S0 + 0x22, (ushort)c.A0);
            m.WriteU16(c.S0 + 0x2E, (ushort)c.A0);
            m.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.S0 = m.ReadU32(c.S0);
            if (c.V0 == 0) {
                break;
            }
            c.V0 = 0xC0;
        }
        // The fifth record is remembered at +0x88. It and the sixth record are filled below; the
        // case that uses +0x88 later reaches these two.
        c.V0 = 0xC0;
        c.S1 = 0;
        c.T8 = 0x11;
        c.S4 = 0x19F;
        c.T2 = 0x11;
        c.A2 = 0x19D;
        c.V0 = 0x4;
        m.WriteU32(c.S2 + 0x88, c.S0);
        m.WriteU8(c.S0 + 0x24, (byte)c.V0);
        m.WriteU8(c.S0 + 0xC, (byte)c.V0);
        c.V0 = 0x78;
        c.T1 = 0x28;
        c.A1 = 0xC;
        c.A0 = 0x9D;
        m.WriteU8(c.S0 + 0x30, (byte)c.V0);
        m.WriteU8(c.S0 + 0x18, (byte)c.V0);
        c.V0 = 0x80;
        c.V1 = 0xC5;
        c.T0 = 0xBF;
        c.A3 = 0x8;
        m.WriteU16(c.S0 + 0x1A, (ushort)c.T2);
        m.WriteU16(c.S0 + 0xE, (ushort)c.A2);
        m.WriteU8(c.S0 + 0x19, (byte)0);
        m.WriteU8(c.S0 + 0xD, (byte)0);
        m.WriteU8(c.S0 + 0x31, (byte)c.T1);
        m.WriteU8(c.S0 + 0x25, (byte)c.T1);
        m.WriteU16(c.S0 + 0x8, (ushort)c.A1);
        m.WriteU16(c.S0 + 0x20, (ushort)c.A1);
        m.WriteU16(c.S0 + 0xA, (ushort)c.A0);
        m.WriteU16(c.S0 + 0x16, (ushort)c.A0);
        m.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        m.WriteU16(c.S0 + 0x22, (ushort)c.V1);
        m.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
        m.WriteU16(c.S0 + 0x26, (ushort)c.T0);
        m.WriteU16(c.S0 + 0x32, (ushort)c.A3);
        c.S0 = m.ReadU32(c.S0);
        c.T7 = 0xC;
        m.WriteU16(c.S0 + 0xE, (ushort)c.A2);
        c.A2 = 0x8;
        m.WriteU16(c.S0 + 0x1A, (ushort)c.T2);
        m.WriteU8(c.S0 + 0x24, (byte)c.A2);
        m.WriteU8(c.S0 + 0xC, (byte)c.A2);
        m.WriteU8(c.S0 + 0x30, (byte)c.T4);
        m.WriteU8(c.S0 + 0x18, (byte)c.T4);
        m.WriteU8(c.S0 + 0x19, (byte)c.T6);
        m.WriteU8(c.S0 + 0xD, (byte)c.T6);
        m.WriteU8(c.S0 + 0x31, (byte)c.T3);
        m.WriteU8(c.S0 + 0x25, (byte)c.T3);
        m.WriteU16(c.S0 + 0x8, (ushort)c.V0);
        m.WriteU16(c.S0 + 0x20, (ushort)c.V0);
        m.WriteU16(c.S0 + 0xA, (ushort)c.A0);
        m.WriteU16(c.S0 + 0x16, (ushort)c.A0);
        m.WriteU16(c.S0 + 0x14, (ushort)c.T5);
        m.WriteU16(c.S0 + 0x2C, (ushort)c.T5);
        m.WriteU16(c.S0 + 0x22, (ushort)c.V1);
        m.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
        m.WriteU16(c.S0 + 0x26, (ushort)c.T0);
        m.WriteU16(c.S0 + 0x32, (ushort)c.A3);
        c.S0 = m.ReadU32(c.S0);
        c.S3 = 0x80;
        // The seventh record is kept at +0x84 and later serves as the resizable box. The bytes at
        // +0xC and +0x18 are written and then read straight back, so V1 is 0 and A0 is 0x40 for
        // the later writes.
        m.WriteU32(c.S2 + 0x84, c.S0);
        m.WriteU8(c.S0 + 0xC, (byte)0);
        c.V1 = m.ReadU8(c.S0 + 0xC);
        c.A3 = 0x4;
        m.WriteU8(c.S0 + 0x18, (byte)c.T6);
        c.A0 = m.ReadU8(c.S0 + 0x18);
        c.V0 = 0x3;
        m.WriteU8(c.S0 + 0x7, (byte)c.V0);
        c.V0 = 0x1A;
        m.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
        c.V0 = 0x15F;
        m.WriteU16(c.S0 + 0xE, (ushort)c.V0);
        c.V0 = 0xC0;
        m.WriteU8(c.S0 + 0xD, (byte)c.V0);
        m.WriteU8(c.S0 + 0x19, (byte)c.V0);
        c.V0 = 0xFF;
        m.WriteU8(c.S0 + 0x25, (byte)c.V0);
        m.WriteU8(c.S0 + 0x31, (byte)c.V0);
        c.V0 = 0x9B;
        m.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        m.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        c.V0 = 0xC7;
        m.WriteU16(c.S0 + 0x22, (ushort)c.V0);
        m.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
        c.V0 = 0x10;
        m.WriteU16(c.S0 + 0x8, (ushort)c.A1);
        m.WriteU16(c.S0 + 0x20, (ushort)c.A1);
        m.WriteU16(c.S0 + 0x14, (ushort)c.T5);
        m.WriteU16(c.S0 + 0x2C, (ushort)c.T5);
        m.WriteU8(c.S0 + 0x4, (byte)c.V0);
        m.WriteU8(c.S0 + 0x5, (byte)c.T1);
        m.WriteU8(c.S0 + 0x24, (byte)c.V1);
        m.WriteU8(c.S0 + 0x30, (byte)c.A0);
        m.WriteU8(c.S0 + 0x6, (byte)0);
        // Copies the whole word at +4, including the byte 3 written at +7, into +0x10. The bytes
        // at +0x1C are then set and that word is copied into +0x28. Each word write must come
        // after its byte writes.
        c.V1 = m.ReadU32(c.S0 + 0x4);
        c.V0 = 0x38;
        m.WriteU8(c.S0 + 0x1C, (byte)c.A2);
        m.WriteU8(c.S0 + 0x1D, (byte)0);
        m.WriteU8(c.S0 + 0x1E, (byte)c.V0);
        c.A0 = m.ReadU32(c.S0 + 0x1C);
        c.V0 = 0xB0;
        m.WriteU16(c.S0 + 0x26, (ushort)c.V0);
        c.V0 = 0x1D;
        m.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        m.WriteU32(c.S0 + 0x10, c.V1);
        m.WriteU32(c.S0 + 0x28, c.A0);
        c.S0 = m.ReadU32(c.S0);
        c.A2 = 0x78;
        // The eighth record starts the band of 80 records kept at +0x8C. Step 3 walks from here to
        // the end of the chain.
        m.WriteU32(c.S2 + 0x8C, c.S0);
        c.V1 = c.S1 + 0x9D;
        // Writes 40 records (S1 from 0 to 39), one unit high each. The u16 pair at +0xA/+0x16 is
        // 0x9D+S1, the pair at +0x22/+0x2E is 0x9E+S1, the byte pair at +0xD/+0x19 is S1 and the
        // pair at +0x25/+0x31 is S1+1. For S1=39 these give 0xC4, 0xC5, 39 and 40.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S1 + 0x9E;
            c.A1 = c.S1;
            c.V0 = c.S1 + 0x1;
            c.S1 = c.V0;
            c.V0 = c.S1;
            m.WriteU8(c.S0 + 0x31, (byte)c.V0);
            m.WriteU8(c.S0 + 0x25, (byte)c.V0);
            c.V0 = 0xA8;
            // The bytes 0x78, 0x78, 0xA8 at +4 to +6 are read back as one word and copied to
            // +0x10, +0x1C and +0x28.
            m.WriteU16(c.S0 + 0xA, (ushort)c.V1);
            m.WriteU16(c.S0 + 0x16, (ushort)c.V1);
            m.WriteU8(c.S0 + 0x4, (byte)c.A2);
            m.WriteU8(c.S0 + 0x5, (byte)c.A2);
            m.WriteU8(c.S0 + 0x6, (byte)c.V0);
            c.V1 = m.ReadU32(c.S0 + 0x4);
            m.WriteU16(c.S0 + 0x22, (ushort)c.A0);
            m.WriteU16(c.S0 + 0x2E, (ushort)c.A0);
            c.A0 = m.ReadU32(c.S0 + 0x4);
            m.WriteU8(c.S0 + 0x19, (byte)c.A1);
            m.WriteU8(c.S0 + 0xD, (byte)c.A1);
            c.A1 = m.ReadU32(c.S0 + 0x4);
            c.V0 = 0xC0;
            m.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            c.V0 = ((int)c.S1 < (int)0x28) ? 1u : 0;
            m.WriteU16(c.S0 + 0x1A, (ushort)c.T8);
            m.WriteU16(c.S0 + 0xE, (ushort)c.S4);
            m.WriteU16(c.S0 + 0x8, (ushort)c.T7);
            m.WriteU16(c.S0 + 0x20, (ushort)c.T7);
            m.WriteU16(c.S0 + 0x14, (ushort)c.S3);
            m.WriteU16(c.S0 + 0x2C, (ushort)c.S3);
            m.WriteU8(c.S0 + 0xC, (byte)c.A3);
            m.WriteU8(c.S0 + 0x24, (byte)c.A3);
            m.WriteU8(c.S0 + 0x30, (byte)c.A2);
            m.WriteU8(c.S0 + 0x18, (byte)c.A2);
            m.WriteU16(c.S0 + 0x32, (ushort)c.T7);
            m.WriteU32(c.S0 + 0x10, c.V1);
            m.WriteU32(c.S0 + 0x1C, c.A0);
            m.WriteU32(c.S0 + 0x28, c.A1);
            c.S0 = m.ReadU32(c.S0);
            if (c.V0 == 0) {
                break;
            }
            c.V1 = c.S1 + 0x9D;
        }
        // The next 40 records repeat the row pattern above. Their byte pairs are offset by 0x40
        // (S1+0x40 and S1+0x41). Their +0x8/+0x20 pair is 0x80 and their +0x14/+0x2C pair is 0xF4,
        // where the first 40 used 0xC and 0x80.
        c.V1 = c.S1 + 0x9D;
        c.S1 = 0;
        c.T4 = 0x11;
        c.T3 = 0x80;
        c.T2 = 0xF4;
        c.T1 = 0x8;
        c.T0 = 0x7C;
        c.A3 = 0x78;
        c.V1 = c.S1 + 0x9D;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S1 + 0x9E;
            c.A1 = c.S1 + 0x40;
            c.V0 = 0x19F;
            m.WriteU16(c.S0 + 0xE, (ushort)c.V0);
            c.V0 = 0xA8;
            m.WriteU16(c.S0 + 0xA, (ushort)c.V1);
            m.WriteU16(c.S0 + 0x16, (ushort)c.V1);
            m.WriteU8(c.S0 + 0x4, (byte)c.A3);
            m.WriteU8(c.S0 + 0x5, (byte)c.A3);
            m.WriteU8(c.S0 + 0x6, (byte)c.V0);
            c.V1 = m.ReadU32(c.S0 + 0x4);
            c.A2 = c.S1 + 0x41;
            m.WriteU16(c.S0 + 0x22, (ushort)c.A0);
            m.WriteU16(c.S0 + 0x2E, (ushort)c.A0);
            c.A0 = m.ReadU32(c.S0 + 0x4);
            c.S1 = c.S1 + 0x1;
            m.WriteU8(c.S0 + 0x19, (byte)c.A1);
            m.WriteU8(c.S0 + 0xD, (byte)c.A1);
            c.A1 = m.ReadU32(c.S0 + 0x4);
            c.V0 = 0xC0;
            m.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            c.V0 = 0xC;
            m.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = ((int)c.S1 < (int)0x28) ? 1u : 0;
            m.WriteU16(c.S0 + 0x1A, (ushort)c.T4);
            m.WriteU16(c.S0 + 0x8, (ushort)c.T3);
            m.WriteU16(c.S0 + 0x20, (ushort)c.T3);
            m.WriteU16(c.S0 + 0x14, (ushort)c.T2);
            m.WriteU16(c.S0 + 0x2C, (ushort)c.T2);
            m.WriteU8(c.S0 + 0xC, (byte)c.T1);
            m.WriteU8(c.S0 + 0x24, (byte)c.T1);
            m.WriteU8(c.S0 + 0x30, (byte)c.T0);
            m.WriteU8(c.S0 + 0x18, (byte)c.T0);
            m.WriteU8(c.S0 + 0x31, (byte)c.A2);
            m.WriteU8(c.S0 + 0x25, (byte)c.A2);
            m.WriteU32(c.S0 + 0x10, c.V1);
            m.WriteU32(c.S0 + 0x1C, c.A0);
            m.WriteU32(c.S0 + 0x28, c.A1);
            c.S0 = m.ReadU32(c.S0);
            if (c.V0 == 0) {
                break;
            }
            c.V1 = c.S1 + 0x9D;
        }
        c.V1 = c.S1 + 0x9D;
        // Sets the first countdown to 0x20 frames. Setup then falls straight into the substep
        // switch, so substep 0 runs in this same frame.
        c.V0 = 0x20;
        m.WriteU32(c.S2 + 0x80, c.V0);
        // Substeps of 5 or more skip all work and only print. This compare is unsigned, so no
        // negative value can reach the table.
        L_80139E14:
        c.V1 = m.ReadU16(c.S2 + 0x2E);
        c.V0 = (c.V1 < 0x5) ? 1u : 0;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto L_80139E28;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801B0000;
        c.At = c.At + c.V0;
        // Loads the table entry at 0x801B5424+substep*4 and jumps to the case whose address
        // matches it.
        c.V0 = m.ReadU32(c.At + 0x5424);
        uint caseValue_80139ef0 = c.V0;
        if (caseValue_80139ef0 <= 0x801C242C) {
            if (caseValue_80139ef0 == 0x801C23DC) {
                goto L_801C23DC;
            }
            if (caseValue_80139ef0 == 0x801C242C) {
                goto L_801C242C;
            }
        }
        else {
            if (caseValue_80139ef0 == 0x801C24C4) {
                goto L_801C24C4;
            }
            if (caseValue_80139ef0 == 0x801C2554) {
                goto L_801C2554;
            }
            if (caseValue_80139ef0 == 0x801C26CC) {
                goto L_801C26CC;
            }
        }
        // An entry that matches none of the known cases is called through the dispatcher, and the
        // method returns straight after.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
        // Countdown case. While +0x80 is nonzero it is decremented and the frame ends. On a frame
        // that finds it already 0, the box record is collapsed and the substep advances.
        L_801C23DC:
        c.V0 = m.ReadU32(c.S2 + 0x80);
        if (c.V0 == 0) {
            c.V0 = c.V0 - 0x1;
        }
        else {
            c.V0 = c.V0 - 0x1;
            m.WriteU32(c.S2 + 0x80, c.V0);
            goto L_80139E28;
        }
        // Sets all four u16s of the +0x8/+0x14/+0x20/+0x2C group to 0x80 and all four of the
        // +0xA/+0x16/+0x22/+0x2E group to 0xB1. The box starts as a single point and +0x32 is set
        // to 0x15.
        c.S0 = m.ReadU32(c.S2 + 0x84);
        c.V0 = 0x80;
        m.WriteU16(c.S0 + 0x20, (ushort)c.V0);
        m.WriteU16(c.S0 + 0x8, (ushort)c.V0);
        m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        m.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        c.V0 = 0xB1;
        m.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        m.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        m.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
        m.WriteU16(c.S0 + 0x22, (ushort)c.V0);
        c.V0 = 0x15;
        m.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        goto L_8013A0CC;
        // Grows the box about its centre. While the signed top value is at least 0x9C, the top
        // moves up by 4 and the bottom down by 4. While the signed left value is at least 0xD, the
        // left moves by -8 and the right by +8. Both tests use the values from before this frame's
        // change. Starting from 0xB1 and 0x80, the vertical pair stops after 6 frames at 0x99/0xC9
        // and the horizontal pair after 15 frames at 8/0xF8.
        L_801C242C:
        c.S0 = m.ReadU32(c.S2 + 0x84);
        c.V0 = (uint)(short)m.ReadU16(c.S0 + 0xA);
        c.V1 = c.V0;
        c.V0 = ((int)c.V0 < (int)0x9C) ? 1u : 0;
        if (c.V0 != 0) {
            c.A0 = 0x0;
        }
        else {
            c.A0 = 0x0;
            c.A0 = 0x1;
            c.V0 = m.ReadU16(c.S0 + 0x22);
            c.V1 = c.V1 - 0x4;
            m.WriteU16(c.S0 + 0xA, (ushort)c.V1);
            m.WriteU16(c.S0 + 0x16, (ushort)c.V1);
            c.V0 = c.V0 + 0x4;
            m.WriteU16(c.S0 + 0x22, (ushort)c.V0);
            m.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
        }
        c.V0 = (uint)(short)m.ReadU16(c.S0 + 0x8);
        c.V1 = c.V0;
        c.V0 = ((int)c.V0 < (int)0xD) ? 1u : 0;
        if (c.V0 != 0) {
            c.V0 = c.A0 & 0xFF;
        }
        else {
            c.V0 = c.A0 & 0xFF;
            c.A0 = c.A0 | 0x1;
            c.V0 = m.ReadU16(c.S0 + 0x14);
            c.V1 = c.V1 - 0x8;
            m.WriteU16(c.S0 + 0x8, (ushort)c.V1);
            m.WriteU16(c.S0 + 0x20, (ushort)c.V1);
            c.V0 = c.V0 + 0x8;
            m.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            c.V0 = c.A0 & 0xFF;
        }
        // A0 is nonzero if either side moved this frame, which keeps this case running. The first
        // frame with no movement advances.
        if (c.V0 != 0) {
            goto L_80139E28;
        }
        // Clears the countdown and both fade levels at +0x90 and +0x92 before advancing, so the
        // fade cases below start from 0.
        c.V0 = m.ReadU16(c.S2 + 0x2E);
        m.WriteU32(c.S2 + 0x80, 0);
        m.WriteU16(c.S2 + 0x90, 0);
        m.WriteU16(c.S2 + 0x92, 0);
        goto L_8013A0D0;
        // Fade-in case. Adds 3 to the level at +0x90 and advances once the signed level reaches
        // 0x80. Starting from 0, this happens on frame 43, with the level at 0x81.
        L_801C24C4:
        c.V0 = m.ReadU16(c.S2 + 0x90);
        c.V0 = c.V0 + 0x3;
        m.WriteU16(c.S2 + 0x90, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < (int)0x80) ? 1u : 0;
        if (c.V0 != 0) {
            c.S1 = 0;
        }
        else {
            c.S1 = 0;
            c.V0 = m.ReadU16(c.S2 + 0x2E);
            c.V0 = c.V0 + 0x1;
            m.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
        }
        c.S0 = m.ReadU32(c.S2 + 0x88);
        c.V1 = 0x75;
        m.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        // Writes the level's low byte into all twelve bytes at +4..6, +0x10..0x12, +0x1C..0x1E and
        // +0x28..0x2A of exactly two records, starting from +0x88. Both records get 0x75 at +0x32,
        // the second one only after the first has been advanced past.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = m.ReadU8(c.S2 + 0x90);
            c.S1 = c.S1 + 0x1;
            m.WriteU8(c.S0 + 0x2A, (byte)c.V0);
            m.WriteU8(c.S0 + 0x29, (byte)c.V0);
            m.WriteU8(c.S0 + 0x28, (byte)c.V0);
            m.WriteU8(c.S0 + 0x1E, (byte)c.V0);
            m.WriteU8(c.S0 + 0x1D, (byte)c.V0);
            m.WriteU8(c.S0 + 0x1C, (byte)c.V0);
            m.WriteU8(c.S0 + 0x12, (byte)c.V0);
            m.WriteU8(c.S0 + 0x11, (byte)c.V0);
            m.WriteU8(c.S0 + 0x10, (byte)c.V0);
            m.WriteU8(c.S0 + 0x6, (byte)c.V0);
            m.WriteU8(c.S0 + 0x5, (byte)c.V0);
            m.WriteU8(c.S0 + 0x4, (byte)c.V0);
            c.V0 = ((int)c.S1 < (int)0x2) ? 1u : 0;
            c.S0 = m.ReadU32(c.S0);
            if (c.V0 == 0) {
                goto L_80139E28;
            }
            m.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        }
        // Cross-fade case. Lowers +0x90 by 2 and clamps it at 0 once bit 15 shows it went
        // negative. The result is then written into the two records at +0x88, with 0x35 at +0x32.
        L_801C2554:
        c.V0 = m.ReadU16(c.S2 + 0x90);
        c.V0 = c.V0 - 0x2;
        m.WriteU16(c.S2 + 0x90, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) {
            c.S1 = 0;
        }
        else {
            c.S1 = 0;
            m.WriteU16(c.S2 + 0x90, 0);
        }
        c.S0 = m.ReadU32(c.S2 + 0x88);
        c.V1 = 0x35;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            m.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.V0 = m.ReadU8(c.S2 + 0x90);
            c.S1 = c.S1 + 0x1;
            m.WriteU8(c.S0 + 0x2A, (byte)c.V0);
            m.WriteU8(c.S0 + 0x29, (byte)c.V0);
            m.WriteU8(c.S0 + 0x28, (byte)c.V0);
            m.WriteU8(c.S0 + 0x1E, (byte)c.V0);
            m.WriteU8(c.S0 + 0x1D, (byte)c.V0);
            m.WriteU8(c.S0 + 0x1C, (byte)c.V0);
            m.WriteU8(c.S0 + 0x12, (byte)c.V0);
            m.WriteU8(c.S0 + 0x11, (byte)c.V0);
            m.WriteU8(c.S0 + 0x10, (byte)c.V0);
            m.WriteU8(c.S0 + 0x6, (byte)c.V0);
            m.WriteU8(c.S0 + 0x5, (byte)c.V0);
            m.WriteU8(c.S0 + 0x4, (byte)c.V0);
            c.V0 = ((int)c.S1 < (int)0x2) ? 1u : 0;
            c.S0 = m.ReadU32(c.S0);
        } while (c.V0 != 0);
        // While +0x90 is nonzero, +0x92 is set to 0x80 minus +0x90, so the two levels always add
        // to 0x80. After that, +0x92 grows by 4 per frame. Starting from 0x81, +0x90 goes 0x7F,
        // 0x7D … 1, then clamps to 0. On that frame +0x92 goes from 0x7F to 0x83, is clamped to
        // 0x80, and the substep advances.
        c.V0 = (uint)(short)m.ReadU16(c.S2 + 0x90);
        if (c.V0 == 0) {
            c.V1 = c.V0;
        }
        else {
            c.V1 = c.V0;
            c.V0 = 0x80;
            c.V0 = c.V0 - c.V1;
            goto L_8013A1EC;
        }
        c.V0 = m.ReadU16(c.S2 + 0x92);
        c.V0 = c.V0 + 0x4;
        L_8013A1EC:
        m.WriteU16(c.S2 + 0x92, (ushort)c.V0);
        c.V0 = (uint)(short)m.ReadU16(c.S2 + 0x92);
        c.V0 = ((int)c.V0 < (int)0x80) ? 1u : 0;
        if (c.V0 != 0) {
            c.S1 = 0;
        }
        else {
            c.S1 = 0;
            c.V0 = m.ReadU16(c.S2 + 0x2E);
            c.V1 = 0x80;
            m.WriteU16(c.S2 + 0x92, (ushort)c.V1);
            c.V0 = c.V0 + 0x1;
            m.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
        }
        // Applies +0x92 to the first two chain records with +0x32=0x35. The next two records get
        // the same level with 0x15, and S0 is already pointing at them when the second loop
        // starts.
        c.S0 = m.ReadU32(c.S2 + 0x7C);
        c.V1 = 0x35;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            m.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.V0 = m.ReadU8(c.S2 + 0x92);
            c.S1 = c.S1 + 0x1;
            m.WriteU8(c.S0 + 0x2A, (byte)c.V0);
            m.WriteU8(c.S0 + 0x29, (byte)c.V0);
            m.WriteU8(c.S0 + 0x28, (byte)c.V0);
            m.WriteU8(c.S0 + 0x1E, (byte)c.V0);
            m.WriteU8(c.S0 + 0x1D, (byte)c.V0);
            m.WriteU8(c.S0 + 0x1C, (byte)c.V0);
            m.WriteU8(c.S0 + 0x12, (byte)c.V0);
            m.WriteU8(c.S0 + 0x11, (byte)c.V0);
            m.WriteU8(c.S0 + 0x10, (byte)c.V0);
            m.WriteU8(c.S0 + 0x6, (byte)c.V0);
            m.WriteU8(c.S0 + 0x5, (byte)c.V0);
            m.WriteU8(c.S0 + 0x4, (byte)c.V0);
            c.V0 = ((int)c.S1 < (int)0x2) ? 1u : 0;
            c.S0 = m.ReadU32(c.S0);
        } while (c.V0 != 0);
        c.S1 = 0;
        c.V1 = 0x15;
        m.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = m.ReadU8(c.S2 + 0x92);
            c.S1 = c.S1 + 0x1;
            m.WriteU8(c.S0 + 0x2A, (byte)c.V0);
            m.WriteU8(c.S0 + 0x29, (byte)c.V0);
            m.WriteU8(c.S0 + 0x28, (byte)c.V0);
            m.WriteU8(c.S0 + 0x1E, (byte)c.V0);
            m.WriteU8(c.S0 + 0x1D, (byte)c.V0);
            m.WriteU8(c.S0 + 0x1C, (byte)c.V0);
            m.WriteU8(c.S0 + 0x12, (byte)c.V0);
            m.WriteU8(c.S0 + 0x11, (byte)c.V0);
            m.WriteU8(c.S0 + 0x10, (byte)c.V0);
            m.WriteU8(c.S0 + 0x6, (byte)c.V0);
            m.WriteU8(c.S0 + 0x5, (byte)c.V0);
            m.WriteU8(c.S0 + 0x4, (byte)c.V0);
            c.V0 = ((int)c.S1 < (int)0x2) ? 1u : 0;
            c.S0 = m.ReadU32(c.S0);
            if (c.V0 == 0) {
                goto L_80139E28;
            }
            m.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        }
        // Final step-1 case. Sets the +0x88 record's +0x32 to 8, sets a 0x40-frame countdown,
        // moves to step 2 with substep 0, and sets to 1 the same global byte that step 0 checks.
        L_801C26CC:
        c.S0 = m.ReadU32(c.S2 + 0x88);
        c.V0 = 0x8;
        m.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        c.V0 = 0x40;
        m.WriteU32(c.S2 + 0x80, c.V0);
        c.V0 = 0x2;
        m.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
        c.V0 = 0x1;
        m.WriteU16(c.S2 + 0x2E, (ushort)0);
        c.At = 0x80040000;
        m.WriteU8(c.At - 0x4164, (byte)c.V0);
        goto L_80139E28;
        // Step 2. The countdown is decremented before the test, so a value of N ends after N
        // frames. At zero it moves to step 3 with substep 0.
        L_8013A8B0:
        c.V0 = m.ReadU32(c.S2 + 0x80);
        c.V0 = c.V0 - 0x1;
        if (c.V0 != 0) {
            m.WriteU32(c.S2 + 0x80, c.V0);
            goto L_80139E28;
        }
        m.WriteU32(c.S2 + 0x80, c.V0);
        c.V0 = 0x3;
        m.WriteU16(c.S2 + 0x2E, (ushort)0);
        m.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
        goto L_80139E28;
        // Substeps 1, 2 and 3 are matched against A2, A1 and A0, which still hold 1, 2 and 3 from
        // the step dispatch. Substep 0 is handled here, and any other value only prints.
        L_8013A92C:
        c.V1 = m.ReadU16(c.S2 + 0x2E);
        if (c.V1 == c.A2) {
            c.V0 = ((int)c.V1 < (int)0x2) ? 1u : 0;
            goto L_8013A940;
        }
        c.V0 = ((int)c.V1 < (int)0x2) ? 1u : 0;
        if (c.V0 != 0) {
            if (c.V1 == 0) {
                c.S1 = 0;
                goto L_8013A9E8;
            }
            c.S1 = 0;
            goto L_80139E28;
        }
        if (c.V1 == c.A1) {
            goto L_8013B09C;
        }
        if (c.V1 != c.A0) {
            goto L_80139E28;
        }
        goto L_8013B0E0;
        // Substep 0. Skips the first two chain records and writes the +0x92 level into the third
        // and fourth with +0x32=0x15. Lowering it by 4 from 0x80 gives 0 after 32 frames, and the
        // 33rd frame goes negative, clamps to 0 and advances.
        L_8013A9E8:
        c.S0 = m.ReadU32(c.S2 + 0x7C);
        c.S0 = m.ReadU32(c.S0);
        c.V1 = 0x15;
        c.S0 = m.ReadU32(c.S0);
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            m.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.V0 = m.ReadU8(c.S2 + 0x92);
            c.S1 = c.S1 + 0x1;
            m.WriteU8(c.S0 + 0x2A, (byte)c.V0);
            m.WriteU8(c.S0 + 0x29, (byte)c.V0);
            m.WriteU8(c.S0 + 0x28, (byte)c.V0);
            m.WriteU8(c.S0 + 0x1E, (byte)c.V0);
            m.WriteU8(c.S0 + 0x1D, (byte)c.V0);
            m.WriteU8(c.S0 + 0x1C, (byte)c.V0);
            m.WriteU8(c.S0 + 0x12, (byte)c.V0);
            m.WriteU8(c.S0 + 0x11, (byte)c.V0);
            m.WriteU8(c.S0 + 0x10, (byte)c.V0);
            m.WriteU8(c.S0 + 0x6, (byte)c.V0);
            m.WriteU8(c.S0 + 0x5, (byte)c.V0);
            m.WriteU8(c.S0 + 0x4, (byte)c.V0);
            c.V0 = ((int)c.S1 < (int)0x2) ? 1u : 0;
            c.S0 = m.ReadU32(c.S0);
        } while (c.V0 != 0);
        c.V0 = m.ReadU16(c.S2 + 0x92);
        c.V0 = c.V0 - 0x4;
        m.WriteU16(c.S2 + 0x92, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) {
            goto L_80139E28;
        }
        c.V0 = m.ReadU16(c.S2 + 0x2E);
        m.WriteU16(c.S2 + 0x92, (ushort)0);
        goto L_8013A0D0;
        // Substep 1. The counter starts at 1, the test is made before each advance, and the loop
        // breaks once the counter reaches 4. It therefore sets +0x32 to 8 on exactly the first
        // four chain records.
        L_8013A940:
        c.S0 = m.ReadU32(c.S2 + 0x7C);
        c.S1 = 0;
        c.V1 = 0x8;
        c.S1 = c.S1 + 0x1;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = ((int)c.S1 < (int)0x4) ? 1u : 0;
            m.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.S0 = m.ReadU32(c.S0);
            if (c.V0 == 0) {
                break;
            }
            c.S1 = c.S1 + 0x1;
        }
        c.S1 = c.S1 + 0x1;
        // Four loops of 20 reset the band of 80 records. Each loop sets the colour bytes at +4..6
        // to 0x80, copies that word to +0x10, +0x1C and +0x28, puts Random_are()&3 in +0x1F and 0
        // in +0x2B, and sets +0x32 to 0x35.
        c.S0 = m.ReadU32(c.S2 + 0x8C);
        c.S1 = 0;
        c.S3 = 0x80;
        c.S4 = 0x35;
        c.A1 = c.S1 << 2;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            m.WriteU8(c.S0 + 0x4, (byte)c.S3);
            m.WriteU8(c.S0 + 0x5, (byte)c.S3);
            m.WriteU8(c.S0 + 0x6, (byte)c.S3);
            c.V0 = m.ReadU32(c.S0 + 0x4);
            c.V1 = m.ReadU32(c.S0 + 0x4);
            c.A0 = m.ReadU32(c.S0 + 0x4);
            c.S1 = c.S1 + 0x1;
            m.WriteU32(c.S0 + 0x10, c.V0);
            m.WriteU32(c.S0 + 0x1C, c.V1);
            m.WriteU32(c.S0 + 0x28, c.A0);
            // The byte at +0x13 is the top byte of the word just stored at +0x10, so it has to be
            // written after that word. Here it takes S1*4, which runs 0, 4 … 76.
            m.WriteU8(c.S0 + 0x13, (byte)c.A1);
            c.RA = 0x801C2858;
            Random_are(c, m);
            c.V0 = c.V0 & 0x3;
            m.WriteU8(c.S0 + 0x1F, (byte)c.V0);
            c.V0 = ((int)c.S1 < (int)0x14) ? 1u : 0;
            m.WriteU8(c.S0 + 0x2B, (byte)0);
            m.WriteU16(c.S0 + 0x32, (ushort)c.S4);
            c.S0 = m.ReadU32(c.S0);
            if (c.V0 == 0) {
                break;
            }
            c.A1 = c.S1 << 2;
        }
        // This loop writes -(20-S1)*4 into +0x13, truncated to a byte. S1=0 gives -80, which is
        // 0xB0, and S1=19 gives 0xFC. Each pair of loops therefore covers 40 records with a ramp
        // that rises and then wraps.
        c.A1 = c.S1 << 2;
        c.S1 = 0;
        c.S3 = 0x80;
        c.V0 = 0x14;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 0x1;
            c.V0 = c.V0 << 2;
            m.WriteU8(c.S0 + 0x4, (byte)c.S3);
            m.WriteU8(c.S0 + 0x5, (byte)c.S3);
            m.WriteU8(c.S0 + 0x6, (byte)c.S3);
            c.V1 = m.ReadU32(c.S0 + 0x4);
            c.A0 = m.ReadU32(c.S0 + 0x4);
            c.A1 = m.ReadU32(c.S0 + 0x4);
            c.V0 = 0u - c.V0;
            m.WriteU32(c.S0 + 0x10, c.V1);
            m.WriteU32(c.S0 + 0x1C, c.A0);
            m.WriteU32(c.S0 + 0x28, c.A1);
            m.WriteU8(c.S0 + 0x13, (byte)c.V0);
            c.RA = 0x801C28C0;
            Random_are(c, m);
            c.V0 = c.V0 & 0x3;
            m.WriteU8(c.S0 + 0x1F, (byte)c.V0);
            c.V0 = 0x35;
            m.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = ((int)c.S1 < (int)0x14) ? 1u : 0;
            m.WriteU8(c.S0 + 0x2B, (byte)0);
            c.S0 = m.ReadU32(c.S0);
            if (c.V0 == 0) {
                break;
            }
            c.V0 = 0x14;
        }
        // The third and fourth loops repeat the same two patterns on the remaining 40 band
        // records.
        c.V0 = 0x14;
        c.S1 = 0;
        c.S3 = 0x80;
        c.S4 = 0x35;
        c.A1 = c.S1 << 2;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            m.WriteU8(c.S0 + 0x4, (byte)c.S3);
            m.WriteU8(c.S0 + 0x5, (byte)c.S3);
            m.WriteU8(c.S0 + 0x6, (byte)c.S3);
            c.V0 = m.ReadU32(c.S0 + 0x4);
            c.V1 = m.ReadU32(c.S0 + 0x4);
            c.A0 = m.ReadU32(c.S0 + 0x4);
            c.S1 = c.S1 + 0x1;
            m.WriteU32(c.S0 + 0x10, c.V0);
            m.WriteU32(c.S0 + 0x1C, c.V1);
            m.WriteU32(c.S0 + 0x28, c.A0);
            m.WriteU8(c.S0 + 0x13, (byte)c.A1);
            c.RA = 0x801C2924;
            Random_are(c, m);
            c.V0 = c.V0 & 0x3;
            m.WriteU8(c.S0 + 0x1F, (byte)c.V0);
            c.V0 = ((int)c.S1 < (int)0x14) ? 1u : 0;
            m.WriteU8(c.S0 + 0x2B, (byte)0);
            m.WriteU16(c.S0 + 0x32, (ushort)c.S4);
            c.S0 = m.ReadU32(c.S0);
            if (c.V0 == 0) {
                break;
            }
            c.A1 = c.S1 << 2;
        }
        c.A1 = c.S1 << 2;
        c.S1 = 0;
        c.S3 = 0x80;
        c.V0 = 0x14;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 0x1;
            c.V0 = c.V0 << 2;
            m.WriteU8(c.S0 + 0x4, (byte)c.S3);
            m.WriteU8(c.S0 + 0x5, (byte)c.S3);
            m.WriteU8(c.S0 + 0x6, (byte)c.S3);
            c.V1 = m.ReadU32(c.S0 + 0x4);
            c.A0 = m.ReadU32(c.S0 + 0x4);
            c.A1 = m.ReadU32(c.S0 + 0x4);
            c.V0 = 0u - c.V0;
            m.WriteU32(c.S0 + 0x10, c.V1);
            m.WriteU32(c.S0 + 0x1C, c.A0);
            m.WriteU32(c.S0 + 0x28, c.A1);
            m.WriteU8(c.S0 + 0x13, (byte)c.V0);
            c.RA = 0x801C298C;
            Random_are(c, m);
            c.V0 = c.V0 & 0x3;
            m.WriteU8(c.S0 + 0x1F, (byte)c.V0);
            c.V0 = 0x35;
            m.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = ((int)c.S1 < (int)0x14) ? 1u : 0;
            m.WriteU8(c.S0 + 0x2B, (byte)0);
            c.S0 = m.ReadU32(c.S0);
            if (c.V0 == 0) {
                break;
            }
            c.V0 = 0x14;
        }
        c.V0 = 0x14;
        // Sets a 0x70-frame countdown for substep 2 before advancing.
        c.V0 = m.ReadU16(c.S2 + 0x2E);
        c.V1 = 0x70;
        m.WriteU32(c.S2 + 0x80, c.V1);
        goto L_8013A0D0;
        // Substep 2. Passes each record from +0x8C to the end of the chain to
        // StageNamePopupDissolver_are, then counts down +0x80 and advances at zero.
        L_8013B09C:
        c.S0 = m.ReadU32(c.S2 + 0x8C);
        if (c.S0 != 0) {
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801C29D8;
                StageNamePopupDissolver_are(c, m);
                c.S0 = m.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        c.V0 = m.ReadU32(c.S2 + 0x80);
        c.V0 = c.V0 - 0x1;
        if (c.V0 != 0) {
            m.WriteU32(c.S2 + 0x80, c.V0);
            goto L_80139E28;
        }
        m.WriteU32(c.S2 + 0x80, c.V0);
        // Shared exit that adds 1 to the substep at +0x2E and goes on to the print. One entry
        // reads the substep first; the other expects it to be in V0 already.
        L_8013A0CC:
        c.V0 = m.ReadU16(c.S2 + 0x2E);
        L_8013A0D0:
        c.V0 = c.V0 + 0x1;
        m.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
        goto L_80139E28;
        // Substep 3. Runs the dissolver over the band again, then shrinks the box by 2 per frame
        // on each side. The top moves down, the bottom up, the left to the right and the right to
        // the left.
        L_8013B0E0:
        c.S0 = m.ReadU32(c.S2 + 0x8C);
        if (c.S0 != 0) {
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801C2A28;
                StageNamePopupDissolver_are(c, m);
                c.S0 = m.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        c.S0 = m.ReadU32(c.S2 + 0x84);
        c.V0 = m.ReadU16(c.S0 + 0xA);
        c.V1 = m.ReadU16(c.S0 + 0x8);
        c.V0 = c.V0 + 0x2;
        m.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        m.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S0 + 0x22);
        c.V1 = c.V1 - 0x2;
        m.WriteU16(c.S0 + 0x8, (ushort)c.V1);
        c.V1 = m.ReadU16(c.S0 + 0x20);
        c.A0 = (uint)(short)m.ReadU16(c.S0 + 0xA);
        c.V0 = c.V0 - 0x2;
        m.WriteU16(c.S0 + 0x22, (ushort)c.V0);
        m.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S0 + 0x14);
        c.V1 = c.V1 - 0x2;
        m.WriteU16(c.S0 + 0x20, (ushort)c.V1);
        c.V1 = (uint)(short)m.ReadU16(c.S0 + 0x22);
        c.V0 = c.V0 + 0x2;
        m.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S0 + 0x2C);
        // The compare uses the signed top and bottom read after this frame's writes. Starting from
        // top 0x99 and bottom 0xC9, the gap of 48 shrinks by 4 a frame, so the bottom passes the
        // top on frame 13 and the owner is destroyed.
        c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0;
        c.V0 = c.V0 + 0x2;
        if (c.V1 == 0) {
            m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            goto L_80139E28;
        }
        m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        // Destroys the owner and skips the print, because the owner's fields are no longer used
        // after this.
        L_8013B23C:
        c.A0 = c.S2;
        c.RA = 0x801C2AA8;
        DestroyEntity_are(c, m);
        goto L_8013B258;
        // Prints the step and then the substep, using the format strings at 0x801B5404 and
        // 0x801B5414.
        L_80139E28:
        c.A1 = m.ReadU16(c.S2 + 0x2C);
        c.A0 = 0x801B0000;
        c.A0 = c.A0 + 0x5404;
        c.RA = 0x801C2AC4;
        SoTN_main.FntPrint(c, m);
        c.A1 = m.ReadU16(c.S2 + 0x2E);
        c.A0 = 0x801B0000;
        c.A0 = c.A0 + 0x5414;
        c.RA = 0x801C2AD8;
        SoTN_main.FntPrint(c, m);
        // Restores the saved registers and releases the 0xA8-byte frame, undoing the prologue.
        L_8013B258:
        c.RA = m.ReadU32(c.SP + 0xA4);
        c.S4 = m.ReadU32(c.SP + 0xA0);
        c.S3 = m.ReadU32(c.SP + 0x9C);
        c.S2 = m.ReadU32(c.SP + 0x98);
        c.S1 = m.ReadU32(c.SP + 0x94);
        c.S0 = m.ReadU32(c.SP + 0x90);
        c.SP = c.SP + 0xA8;
    }
}
