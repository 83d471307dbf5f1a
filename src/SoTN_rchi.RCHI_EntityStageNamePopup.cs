/*
 * Runs a staged popup for one entity: the step at +0x2C and the sub-step at +0x2E choose one frame
 * of work per call, and calls that do not end in destruction print both values with FntPrint. Step
 * 0 calls a function pointer for a record index, fills 87 linked 0x34-byte records starting at the
 * one stored at +0x7C, and keeps pointers into that chain at +0x84, +0x88 and +0x8C. Steps 0 and 1
 * then go through a jump table of sub-steps that resize the +0x84 record and fade the others. Step
 * 2 counts down +0x80, and step 3 passes the +0x8C records to RCHI_StageNamePopupDissolver,
 * shrinks the +0x84 record and destroys the entity. The counters +0x80, +0x90 and +0x92 carry
 * state between calls, and a global byte set during step 1 makes any later step-0 call destroy its
 * entity at once while that byte is non-zero.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rchi
{
    /// <summary>
    /// Runs one frame of the popup for the entity whose address arrives in A0; all inputs and
    /// outputs pass through CpuContext registers and memory. Besides the entity it reads or writes
    /// the record table at 0x8008_6FEC, two globals below 0x8004_0000 and the word at 0x8009_7914.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RCHI_EntityStageNamePopup(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        // Reserves 0xA8 bytes of stack and saves RA and S0–S4 at +0x90..+0xA4 so L16 can restore
        // them; from here on S2 holds the entity pointer.
        c.SP -= 0xA8;
        memory.WriteU32(c.SP + 0x98, c.S2);
        c.S2 = c.A0;
        memory.WriteU32(c.SP + 0xA4, c.RA);
        memory.WriteU32(c.SP + 0xA0, c.S4);
        memory.WriteU32(c.SP + 0x9C, c.S3);
        memory.WriteU32(c.SP + 0x94, c.S1);
        memory.WriteU32(c.SP + 0x90, c.S0);
        // Entry dispatch on the step: 1 goes straight to the sub-step table, 0 to the setup at L0,
        // 2 to L7, 3 to L8, and any other value only prints. A2 = 1 and A0 = the step are still in
        // those registers when L8 compares the sub-step.
        c.A0 = memory.ReadU16(c.S2 + 0x2C);
        c.A2 = 1;
        if(c.A0 == c.A2)
        {
            c.V0 = c.A0 < 2? 1u : 0u;
        }
        else
        {
            c.V0 = c.A0 < 2? 1u : 0u;
            if(c.V0 == 0)
            {
                c.A1 = 2;
            }
            else
            {
                c.A1 = 2;
                // A step below 2 that is not 1 can only be 0, so this test never passes and step 0
                // always reaches L0.
                if(c.A0 != 0)
                {
                    goto L15;
                }
                goto L0;
            }
            if(c.A0 == c.A1)
            {
                c.V0 = 3;
                goto L7;
            }
            c.V0 = 3;
            if(c.A0 != c.V0)
            {
                goto L15;
            }
            goto L8;
            L0:
            c.V0 = 0x8009_0000;
            c.V0 = memory.ReadU32(c.V0 + 0x7914);
            if(c.V0 != 0)
            {
                goto L14;
            }
            c.V0 = 0x8004_0000;
            c.V0 = memory.ReadU8(c.V0 - 0x4212);
            if(c.V0 != 0)
            {
                goto L14;
            }
            c.A0 = 0x8018_0000;
            c.A0 = c.A0 + 0x5B8;
            c.RA = 0x801A_4430;
            RCHI_InitializeEntity(c, m);
            // After RCHI_InitializeEntity, the function pointer stored at 0x8004_0000 − 0x3848 is
            // called through Dispatcher.Call with A0 = 4 and A1 = 0x57. Its V0 is taken as a
            // signed 16-bit record index, and −1 sends the entity to DestroyEntity_rchi without
            // building anything.
            c.A0 = 4;
            c.V0 = 0x8004_0000;
            c.V0 = memory.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x57;
            c.RA = 0x801A_4448;
            Dispatcher.Call(c, m, c.V0);
            // Shifting left and then arithmetically right by 16 sign-extends the low half, so
            // 0xFFFF becomes uint.MaxValue and matches the −1 test.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if(c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L14;
            }
            // Computes index × 52 with shifts and adds: 2a, 3a, 12a, 13a, then 52a. For index 3
            // that is 156 = 0x9C, so S0 = 0x8008_6FEC + 0x9C = 0x8008_7088. Each record is 0x34
            // bytes, and its first word links to the next record.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x8008_0000;
            c.V1 = c.V1 + 0x6FEC;
            c.S0 = c.V0 + c.V1;
            // The index is stored at +0x64 and the first record at +0x7C, and bit 0x0080_0000 is
            // ORed into the word at +0x34 on both branches.
            c.V0 = memory.ReadU32(c.S2 + 0x34);
            c.V1 = 0x0080_0000;
            memory.WriteU32(c.S2 + 0x64, c.A0);
            memory.WriteU32(c.S2 + 0x7C, c.S0);
            c.V0 = c.V0 | c.V1;
            if(c.S0 == 0)
            {
                memory.WriteU32(c.S2 + 0x34, c.V0);
            }
            else
            {
                memory.WriteU32(c.S2 + 0x34, c.V0);
                c.V0 = 8;
                // Walks every record reachable from the first one through the link word, sets the
                // halfword at +0x32 to 8, and stops at a zero link.
                do
                {
                    Interrupts.Poll(c, m);
                    memory.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                    c.S0 = memory.ReadU32(c.S0);
                }while(c.S0 != 0);
            }
            // First build loop: each pass fills two consecutive records, so two passes write four
            // records from +0x7C. All four get +0xE = 0x19F, +0x1A = 0x11, +0x32 = 8, +0xA/+0x16 =
            // 0x9D and +0x22/+0x2E = 0xC5. The pairs +0x8/+0x20 and +0x14/+0x2C get 0xC and 0x80
            // in the first record of a pass and 0x80 and 0xF4 in the second.
            c.S0 = memory.ReadU32(c.S2 + 0x7C);
            c.S1 = 0;
            c.S3 = 0x11;
            c.T7 = 0x19F;
            c.T2 = 4;
            c.T1 = 0x78;
            c.T0 = 0x28;
            c.A3 = 0xC;
            c.A2 = 0x9D;
            c.A1 = 0x80;
            c.A0 = 0xC5;
            c.V1 = 8;
            c.V0 = 0xC0;
            while(true)
            {
                Interrupts.Poll(c, m);
                // +0x26 is 0xC0 minus the pass number, so it is 0xC0 on the first pass and 0xBF on
                // the second. V0 is reset to 0xC0 at the loop end because it also serves as the
                // exit flag.
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1;
                // T4 = 0x7C, T6 = 0x40 and T3 = 0x68 are the byte values for the second record of
                // each pass, and they stay live for the records built after the loop.
                c.T4 = 0x7C;
                c.T6 = 0x40;
                c.T3 = 0x68;
                memory.WriteU16(c.S0 + 0x1A, (ushort)(c.S3));
                memory.WriteU16(c.S0 + 0xE, (ushort)(c.T7));
                memory.WriteU8(c.S0 + 0x24, (byte)(c.T2));
                memory.WriteU8(c.S0 + 0xC, (byte)(c.T2));
                memory.WriteU8(c.S0 + 0x30, (byte)(c.T1));
                memory.WriteU8(c.S0 + 0x18, (byte)(c.T1));
                memory.WriteU8(c.S0 + 0x19, (byte)(0));
                memory.WriteU8(c.S0 + 0xD, (byte)(0));
                memory.WriteU8(c.S0 + 0x31, (byte)(c.T0));
                memory.WriteU8(c.S0 + 0x25, (byte)(c.T0));
                memory.WriteU16(c.S0 + 0x8, (ushort)(c.A3));
                memory.WriteU16(c.S0 + 0x20, (ushort)(c.A3));
                memory.WriteU16(c.S0 + 0xA, (ushort)(c.A2));
                memory.WriteU16(c.S0 + 0x16, (ushort)(c.A2));
                memory.WriteU16(c.S0 + 0x14, (ushort)(c.A1));
                memory.WriteU16(c.S0 + 0x2C, (ushort)(c.A1));
                memory.WriteU16(c.S0 + 0x22, (ushort)(c.A0));
                memory.WriteU16(c.S0 + 0x2E, (ushort)(c.A0));
                memory.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                memory.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
                c.S0 = memory.ReadU32(c.S0);
                c.T5 = 0xF4;
                memory.WriteU16(c.S0 + 0x1A, (ushort)(c.S3));
                memory.WriteU16(c.S0 + 0xE, (ushort)(c.T7));
                memory.WriteU8(c.S0 + 0x24, (byte)(c.V1));
                memory.WriteU8(c.S0 + 0xC, (byte)(c.V1));
                memory.WriteU8(c.S0 + 0x30, (byte)(c.T4));
                memory.WriteU8(c.S0 + 0x18, (byte)(c.T4));
                memory.WriteU8(c.S0 + 0x19, (byte)(c.T6));
                memory.WriteU8(c.S0 + 0xD, (byte)(c.T6));
                memory.WriteU8(c.S0 + 0x31, (byte)(c.T3));
                memory.WriteU8(c.S0 + 0x25, (byte)(c.T3));
                memory.WriteU16(c.S0 + 0x8, (ushort)(c.A1));
                memory.WriteU16(c.S0 + 0x20, (ushort)(c.A1));
                memory.WriteU16(c.S0 + 0xA, (ushort)(c.A2));
                memory.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                // S1 was already incremented, so the loop exits after the second pass with S0
                // pointing at the fifth record.
                c.V0 = c.S1 < 2? 1u : 0u;
                memory.WriteU16(c.S0 + 0x16, (ushort)(c.A2));
                memory.WriteU16(c.S0 + 0x14, (ushort)(c.T5));
                memory.WriteU16(c.S0 + 0x2C, (ushort)(c.T5));
                memory.WriteU16(c.S0 + 0x22, (ushort)(c.A0));
                memory.WriteU16(c.S0 + 0x2E, (ushort)(c.A0));
                memory.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
                c.S0 = memory.ReadU32(c.S0);
                if(c.V0 == 0)
                {
                    break;
                }
                c.V0 = 0xC0;
            }
            // The fifth and sixth records are built next, and the fifth is saved at +0x88. They
            // repeat the first pair's values except that +0xE = 0x19D and +0x26 = 0xBF in both,
            // and the sixth reuses T4, T6 and T3 from the loop.
            c.V0 = 0xC0;
            c.S1 = 0;
            c.T8 = 0x11;
            c.S4 = 0x19F;
            c.T2 = 0x11;
            c.A2 = 0x19D;
            c.V0 = 4;
            memory.WriteU32(c.S2 + 0x88, c.S0);
            memory.WriteU8(c.S0 + 0x24, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0xC, (byte)(c.V0));
            c.V0 = 0x78;
            c.T1 = 0x28;
            c.A1 = 0xC;
            c.A0 = 0x9D;
            memory.WriteU8(c.S0 + 0x30, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x18, (byte)(c.V0));
            c.V0 = 0x80;
            c.V1 = 0xC5;
            c.T0 = 0xBF;
            c.A3 = 8;
            memory.WriteU16(c.S0 + 0x1A, (ushort)(c.T2));
            memory.WriteU16(c.S0 + 0xE, (ushort)(c.A2));
            memory.WriteU8(c.S0 + 0x19, (byte)(0));
            memory.WriteU8(c.S0 + 0xD, (byte)(0));
            memory.WriteU8(c.S0 + 0x31, (byte)(c.T1));
            memory.WriteU8(c.S0 + 0x25, (byte)(c.T1));
            memory.WriteU16(c.S0 + 0x8, (ushort)(c.A1));
            memory.WriteU16(c.S0 + 0x20, (ushort)(c.A1));
            memory.WriteU16(c.S0 + 0xA, (ushort)(c.A0));
            memory.WriteU16(c.S0 + 0x16, (ushort)(c.A0));
            memory.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
            memory.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
            memory.WriteU16(c.S0 + 0x22, (ushort)(c.V1));
            memory.WriteU16(c.S0 + 0x2E, (ushort)(c.V1));
            memory.WriteU16(c.S0 + 0x26, (ushort)(c.T0));
            memory.WriteU16(c.S0 + 0x32, (ushort)(c.A3));
            c.S0 = memory.ReadU32(c.S0);
            c.T7 = 0xC;
            memory.WriteU16(c.S0 + 0xE, (ushort)(c.A2));
            c.A2 = 8;
            memory.WriteU16(c.S0 + 0x1A, (ushort)(c.T2));
            memory.WriteU8(c.S0 + 0x24, (byte)(c.A2));
            memory.WriteU8(c.S0 + 0xC, (byte)(c.A2));
            memory.WriteU8(c.S0 + 0x30, (byte)(c.T4));
            memory.WriteU8(c.S0 + 0x18, (byte)(c.T4));
            memory.WriteU8(c.S0 + 0x19, (byte)(c.T6));
            memory.WriteU8(c.S0 + 0xD, (byte)(c.T6));
            memory.WriteU8(c.S0 + 0x31, (byte)(c.T3));
            memory.WriteU8(c.S0 + 0x25, (byte)(c.T3));
            memory.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
            memory.WriteU16(c.S0 + 0x20, (ushort)(c.V0));
            memory.WriteU16(c.S0 + 0xA, (ushort)(c.A0));
            memory.WriteU16(c.S0 + 0x16, (ushort)(c.A0));
            memory.WriteU16(c.S0 + 0x14, (ushort)(c.T5));
            memory.WriteU16(c.S0 + 0x2C, (ushort)(c.T5));
            memory.WriteU16(c.S0 + 0x22, (ushort)(c.V1));
            memory.WriteU16(c.S0 + 0x2E, (ushort)(c.V1));
            memory.WriteU16(c.S0 + 0x26, (ushort)(c.T0));
            memory.WriteU16(c.S0 + 0x32, (ushort)(c.A3));
            c.S0 = memory.ReadU32(c.S0);
            // The seventh record, saved at +0x84, is set up on its own: +0x7 = 3, +0xE = 0x15F,
            // +0x1A = 0x1A, +0x26 = 0xB0, +0x32 = 0x1D, +0x8/+0x20 = 0xC, +0x14/+0x2C = 0xF4,
            // +0xA/+0x16 = 0x9B and +0x22/+0x2E = 0xC7. L1 later overwrites these coordinates.
            c.S3 = 0x80;
            memory.WriteU32(c.S2 + 0x84, c.S0);
            // Writing a byte and reading it straight back only loads the value into a register: V1
            // gets 0 for +0x24, and A0 gets 0x40 for +0x30.
            memory.WriteU8(c.S0 + 0xC, (byte)(0));
            c.V1 = memory.ReadU8(c.S0 + 0xC);
            c.A3 = 4;
            memory.WriteU8(c.S0 + 0x18, (byte)(c.T6));
            c.A0 = memory.ReadU8(c.S0 + 0x18);
            c.V0 = 3;
            memory.WriteU8(c.S0 + 0x7, (byte)(c.V0));
            c.V0 = 0x1A;
            memory.WriteU16(c.S0 + 0x1A, (ushort)(c.V0));
            c.V0 = 0x15F;
            memory.WriteU16(c.S0 + 0xE, (ushort)(c.V0));
            c.V0 = 0xC0;
            memory.WriteU8(c.S0 + 0xD, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x19, (byte)(c.V0));
            c.V0 = 0xFF;
            memory.WriteU8(c.S0 + 0x25, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x31, (byte)(c.V0));
            c.V0 = 0x9B;
            memory.WriteU16(c.S0 + 0xA, (ushort)(c.V0));
            memory.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
            c.V0 = 0xC7;
            memory.WriteU16(c.S0 + 0x22, (ushort)(c.V0));
            memory.WriteU16(c.S0 + 0x2E, (ushort)(c.V0));
            c.V0 = 0x10;
            memory.WriteU16(c.S0 + 0x8, (ushort)(c.A1));
            memory.WriteU16(c.S0 + 0x20, (ushort)(c.A1));
            memory.WriteU16(c.S0 + 0x14, (ushort)(c.T5));
            memory.WriteU16(c.S0 + 0x2C, (ushort)(c.T5));
            // The bytes +0x4..+0x6 are filled and then read back as one 32-bit word from +0x4,
            // which is copied whole to +0x10. +0x1C..+0x1E are filled and copied the same way to
            // +0x28. The fourth byte of each word (+0x7 = 3, or +0x1F) travels with it.
            memory.WriteU8(c.S0 + 0x4, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x5, (byte)(c.T1));
            memory.WriteU8(c.S0 + 0x24, (byte)(c.V1));
            memory.WriteU8(c.S0 + 0x30, (byte)(c.A0));
            memory.WriteU8(c.S0 + 0x6, (byte)(0));
            c.V1 = memory.ReadU32(c.S0 + 0x4);
            c.V0 = 0x38;
            memory.WriteU8(c.S0 + 0x1C, (byte)(c.A2));
            memory.WriteU8(c.S0 + 0x1D, (byte)(0));
            memory.WriteU8(c.S0 + 0x1E, (byte)(c.V0));
            c.A0 = memory.ReadU32(c.S0 + 0x1C);
            c.V0 = 0xB0;
            memory.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
            c.V0 = 0x1D;
            memory.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
            memory.WriteU32(c.S0 + 0x10, c.V1);
            memory.WriteU32(c.S0 + 0x28, c.A0);
            // The eighth record is saved at +0x8C as the head of the 80 records built by the next
            // two loops.
            c.S0 = memory.ReadU32(c.S0);
            c.A2 = 0x78;
            memory.WriteU32(c.S2 + 0x8C, c.S0);
            c.V1 = c.S1 + 0x9D;
            // Second build loop: 40 passes with one record each. Pass k sets +0xA/+0x16 = 0x9D +
            // k, +0x22/+0x2E = 0x9E + k, +0xD/+0x19 = k and +0x25/+0x31 = k + 1, with +0x8/+0x20 =
            // 0xC and +0x14/+0x2C = 0x80. The 40 records therefore step through 0x9D..0xC5 one
            // unit at a time; for k = 0 the span is 0x9D to 0x9E.
            while(true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 0x9E;
                c.A1 = c.S1;
                c.V0 = c.S1 + 1;
                c.S1 = c.V0;
                c.V0 = c.S1;
                memory.WriteU8(c.S0 + 0x31, (byte)(c.V0));
                memory.WriteU8(c.S0 + 0x25, (byte)(c.V0));
                c.V0 = 0xA8;
                memory.WriteU16(c.S0 + 0xA, (ushort)(c.V1));
                memory.WriteU16(c.S0 + 0x16, (ushort)(c.V1));
                // The bytes 0x78, 0x78 and 0xA8 go to +0x4..+0x6, and the word from +0x4 is then
                // copied to +0x10, +0x1C and +0x28, so all four triples match.
                memory.WriteU8(c.S0 + 0x4, (byte)(c.A2));
                memory.WriteU8(c.S0 + 0x5, (byte)(c.A2));
                memory.WriteU8(c.S0 + 0x6, (byte)(c.V0));
                c.V1 = memory.ReadU32(c.S0 + 0x4);
                memory.WriteU16(c.S0 + 0x22, (ushort)(c.A0));
                memory.WriteU16(c.S0 + 0x2E, (ushort)(c.A0));
                c.A0 = memory.ReadU32(c.S0 + 0x4);
                memory.WriteU8(c.S0 + 0x19, (byte)(c.A1));
                memory.WriteU8(c.S0 + 0xD, (byte)(c.A1));
                c.A1 = memory.ReadU32(c.S0 + 0x4);
                c.V0 = 0xC0;
                memory.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                // S1 already counts this pass, so the loop stops when it reaches 0x28 = 40.
                c.V0 = c.S1 < 0x28? 1u : 0u;
                memory.WriteU16(c.S0 + 0x1A, (ushort)(c.T8));
                memory.WriteU16(c.S0 + 0xE, (ushort)(c.S4));
                memory.WriteU16(c.S0 + 0x8, (ushort)(c.T7));
                memory.WriteU16(c.S0 + 0x20, (ushort)(c.T7));
                memory.WriteU16(c.S0 + 0x14, (ushort)(c.S3));
                memory.WriteU16(c.S0 + 0x2C, (ushort)(c.S3));
                memory.WriteU8(c.S0 + 0xC, (byte)(c.A3));
                memory.WriteU8(c.S0 + 0x24, (byte)(c.A3));
                memory.WriteU8(c.S0 + 0x30, (byte)(c.A2));
                memory.WriteU8(c.S0 + 0x18, (byte)(c.A2));
                memory.WriteU16(c.S0 + 0x32, (ushort)(c.T7));
                memory.WriteU32(c.S0 + 0x10, c.V1);
                memory.WriteU32(c.S0 + 0x1C, c.A0);
                memory.WriteU32(c.S0 + 0x28, c.A1);
                c.S0 = memory.ReadU32(c.S0);
                if(c.V0 == 0)
                {
                    break;
                }
                c.V1 = c.S1 + 0x9D;
            }
            c.V1 = c.S1 + 0x9D;
            c.S1 = 0;
            c.T4 = 0x11;
            c.T3 = 0x80;
            c.T2 = 0xF4;
            c.T1 = 8;
            c.T0 = 0x7C;
            c.A3 = 0x78;
            c.V1 = c.S1 + 0x9D;
            // Third build loop: 40 more records continuing the chain on the same 0x9D + k spans.
            // These use +0x8/+0x20 = 0x80, +0x14/+0x2C = 0xF4, +0xC/+0x24 = 8, +0x18/+0x30 = 0x7C,
            // +0xD/+0x19 = 0x40 + k and +0x25/+0x31 = 0x41 + k.
            while(true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 0x9E;
                c.A1 = c.S1 + 0x40;
                c.V0 = 0x19F;
                memory.WriteU16(c.S0 + 0xE, (ushort)(c.V0));
                c.V0 = 0xA8;
                memory.WriteU16(c.S0 + 0xA, (ushort)(c.V1));
                memory.WriteU16(c.S0 + 0x16, (ushort)(c.V1));
                memory.WriteU8(c.S0 + 0x4, (byte)(c.A3));
                memory.WriteU8(c.S0 + 0x5, (byte)(c.A3));
                memory.WriteU8(c.S0 + 0x6, (byte)(c.V0));
                c.V1 = memory.ReadU32(c.S0 + 0x4);
                c.A2 = c.S1 + 0x41;
                memory.WriteU16(c.S0 + 0x22, (ushort)(c.A0));
                memory.WriteU16(c.S0 + 0x2E, (ushort)(c.A0));
                c.A0 = memory.ReadU32(c.S0 + 0x4);
                c.S1 = c.S1 + 1;
                memory.WriteU8(c.S0 + 0x19, (byte)(c.A1));
                memory.WriteU8(c.S0 + 0xD, (byte)(c.A1));
                c.A1 = memory.ReadU32(c.S0 + 0x4);
                c.V0 = 0xC0;
                memory.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                c.V0 = 0xC;
                memory.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                c.V0 = c.S1 < 0x28? 1u : 0u;
                memory.WriteU16(c.S0 + 0x1A, (ushort)(c.T4));
                memory.WriteU16(c.S0 + 0x8, (ushort)(c.T3));
                memory.WriteU16(c.S0 + 0x20, (ushort)(c.T3));
                memory.WriteU16(c.S0 + 0x14, (ushort)(c.T2));
                memory.WriteU16(c.S0 + 0x2C, (ushort)(c.T2));
                memory.WriteU8(c.S0 + 0xC, (byte)(c.T1));
                memory.WriteU8(c.S0 + 0x24, (byte)(c.T1));
                memory.WriteU8(c.S0 + 0x30, (byte)(c.T0));
                memory.WriteU8(c.S0 + 0x18, (byte)(c.T0));
                memory.WriteU8(c.S0 + 0x31, (byte)(c.A2));
                memory.WriteU8(c.S0 + 0x25, (byte)(c.A2));
                memory.WriteU32(c.S0 + 0x10, c.V1);
                memory.WriteU32(c.S0 + 0x1C, c.A0);
                memory.WriteU32(c.S0 + 0x28, c.A1);
                c.S0 = memory.ReadU32(c.S0);
                if(c.V0 == 0)
                {
                    break;
                }
                c.V1 = c.S1 + 0x9D;
            }
            c.V1 = c.S1 + 0x9D;
            // +0x80 = 0x20 is the countdown that L1 reads. Setup then falls through to the
            // sub-step table in this same call.
            c.V0 = 0x20;
            memory.WriteU32(c.S2 + 0x80, c.V0);
        }
        // Sub-steps 0 to 4 read a 4-byte address from 0x801A_0000 − 0x6F68 + 4 × sub-step; for
        // example, sub-step 2 reads from 0x801A_0000 − 0x6F60. A sub-step of 5 or more only
        // prints. The five listed addresses jump to L1, L2, L3, L4 and L6.
        c.V1 = memory.ReadU16(c.S2 + 0x2E);
        c.V0 = c.V1 < 5? 1u : 0u;
        if(c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L15;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801A_0000;
        c.At = c.At + c.V0;
        c.V0 = memory.ReadU32(c.At - 0x6F68);
        switch(c.V0)
        {
            case 0x801A_48FC: goto L1;
            case 0x801A_494C: goto L2;
            case 0x801A_49E4: goto L3;
            case 0x801A_4A74: goto L4;
            case 0x801A_4BEC: goto L6;
            // Any other address read from the table is called through Dispatcher.Call.
            default:
            {
                Dispatcher.Call(c, m, c.V0);
                return;
            }
        }
 L1:
        c.V0 = memory.ReadU32(c.S2 + 0x80);
        if(c.V0 == 0)
        {
            c.V0 = c.V0 - 1;
        }
        else
        {
            c.V0 = c.V0 - 1;
            memory.WriteU32(c.S2 + 0x80, c.V0);
            goto L15;
        }
        c.S0 = memory.ReadU32(c.S2 + 0x84);
        c.V0 = 0x80;
        memory.WriteU16(c.S0 + 0x20, (ushort)(c.V0));
        memory.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
        memory.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
        memory.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
        c.V0 = 0xB1;
        memory.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
        memory.WriteU16(c.S0 + 0xA, (ushort)(c.V0));
        memory.WriteU16(c.S0 + 0x2E, (ushort)(c.V0));
        memory.WriteU16(c.S0 + 0x22, (ushort)(c.V0));
        c.V0 = 0x15;
        memory.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
        goto L11;
 L2:
        c.S0 = memory.ReadU32(c.S2 + 0x84);
        c.V0 = (uint)(short)memory.ReadU16(c.S0 + 0xA);
        c.V1 = c.V0;
        c.V0 = (int)(c.V0) < 0x9C? 1u : 0u;
        if(c.V0 != 0)
        {
            c.A0 = 0;
        }
        else
        {
            c.A0 = 0;
            c.A0 = 1;
            c.V0 = memory.ReadU16(c.S0 + 0x22);
            c.V1 = c.V1 - 4;
            memory.WriteU16(c.S0 + 0xA, (ushort)(c.V1));
            memory.WriteU16(c.S0 + 0x16, (ushort)(c.V1));
            c.V0 = c.V0 + 4;
            memory.WriteU16(c.S0 + 0x22, (ushort)(c.V0));
            memory.WriteU16(c.S0 + 0x2E, (ushort)(c.V0));
        }
        c.V0 = (uint)(short)memory.ReadU16(c.S0 + 0x8);
        c.V1 = c.V0;
        c.V0 = (int)(c.V0) < 0xD? 1u : 0u;
        if(c.V0 != 0)
        {
            // A0 is 0 or 1 here, and only its low byte is tested below.
            c.V0 = (uint)((byte)(c.A0));
        }
        else
        {
            c.V0 = (uint)((byte)(c.A0));
            c.A0 = (uint)(c.A0) | 1;
            c.V0 = memory.ReadU16(c.S0 + 0x14);
            c.V1 = c.V1 - 8;
            memory.WriteU16(c.S0 + 0x8, (ushort)(c.V1));
            memory.WriteU16(c.S0 + 0x20, (ushort)(c.V1));
            c.V0 = c.V0 + 8;
            memory.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
            memory.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
            c.V0 = (uint)((byte)(c.A0));
        }
        // When nothing moved, +0x80, +0x90 and +0x92 are zeroed for the fade stages, and the
        // sub-step advances through L12.
        if(c.V0 != 0)
        {
            goto L15;
        }
        c.V0 = memory.ReadU16(c.S2 + 0x2E);
        memory.WriteU32(c.S2 + 0x80, 0);
        memory.WriteU16(c.S2 + 0x90, (ushort)(0));
        memory.WriteU16(c.S2 + 0x92, (ushort)(0));
        goto L12;
 L3:
        c.V0 = memory.ReadU16(c.S2 + 0x90);
        c.V0 = c.V0 + 3;
        memory.WriteU16(c.S2 + 0x90, (ushort)(c.V0));
        c.V0 = (uint)((int)(c.V0) << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)(c.V0) < 0x80? 1u : 0u;
        if(c.V0 != 0)
        {
            c.S1 = 0;
        }
        else
        {
            c.S1 = 0;
            c.V0 = memory.ReadU16(c.S2 + 0x2E);
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S2 + 0x2E, (ushort)(c.V0));
        }
        // The low byte of +0x90 is written into all twelve bytes +0x4..+0x6, +0x10..+0x12,
        // +0x1C..+0x1E and +0x28..+0x2A of the two records from +0x88, and each record gets +0x32
        // = 0x75. The loop leaves through L15 after the second record.
        c.S0 = memory.ReadU32(c.S2 + 0x88);
        c.V1 = 0x75;
        memory.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = memory.ReadU8(c.S2 + 0x90);
            c.S1 = c.S1 + 1;
            memory.WriteU8(c.S0 + 0x2A, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x29, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x28, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x1E, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x1D, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x1C, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x12, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x11, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x10, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x6, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x5, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x4, (byte)(c.V0));
            c.V0 = c.S1 < 2? 1u : 0u;
            c.S0 = memory.ReadU32(c.S0);
            if(c.V0 == 0)
            {
                goto L15;
            }
            memory.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
        }
        while(true);
 L4:
        c.V0 = memory.ReadU16(c.S2 + 0x90);
        c.V0 = c.V0 - 2;
        memory.WriteU16(c.S2 + 0x90, (ushort)(c.V0));
        c.V0 = (uint)((int)c.V0 << 16);
        if((int)(c.V0) >= 0)
        {
            c.S1 = 0;
        }
        else
        {
            c.S1 = 0;
            memory.WriteU16(c.S2 + 0x90, (ushort)(0));
        }
        c.S0 = memory.ReadU32(c.S2 + 0x88);
        c.V1 = 0x35;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            memory.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
            c.V0 = memory.ReadU8(c.S2 + 0x90);
            c.S1 = c.S1 + 1;
            memory.WriteU8(c.S0 + 0x2A, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x29, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x28, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x1E, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x1D, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x1C, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x12, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x11, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x10, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x6, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x5, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x4, (byte)(c.V0));
            c.V0 = c.S1 < 2? 1u : 0u;
            c.S0 = memory.ReadU32(c.S0);
        }
        while(c.V0 != 0);
        // While +0x90 is non-zero, +0x92 is set to 0x80 − +0x90, so the two values sum to 0x80.
        // Once +0x90 is 0, +0x92 instead grows by 4 per call. For example, when +0x90 goes from 1
        // to −1 it is clamped to 0; +0x92 then becomes its old 0x7F plus 4 = 0x83, is clamped to
        // 0x80, and the sub-step advances.
        c.V0 = (uint)(short)memory.ReadU16(c.S2 + 0x90);
        if(c.V0 == 0)
        {
            c.V1 = c.V0;
        }
        else
        {
            c.V1 = c.V0;
            c.V0 = 0x80;
            c.V0 = c.V0 - c.V1;
            goto L5;
        }
        c.V0 = memory.ReadU16(c.S2 + 0x92);
        c.V0 = c.V0 + 4;
 L5:
        memory.WriteU16(c.S2 + 0x92, (ushort)(c.V0));
        c.V0 = (uint)(short)memory.ReadU16(c.S2 + 0x92);
        c.V0 = (int)(c.V0) < 0x80? 1u : 0u;
        if(c.V0 != 0)
        {
            c.S1 = 0;
        }
        else
        {
            c.S1 = 0;
            c.V0 = memory.ReadU16(c.S2 + 0x2E);
            c.V1 = 0x80;
            memory.WriteU16(c.S2 + 0x92, (ushort)(c.V1));
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S2 + 0x2E, (ushort)(c.V0));
        }
        // The low byte of +0x92 fills the first two records from +0x7C with +0x32 = 0x35. The next
        // loop carries on to the third and fourth records with +0x32 = 0x15 and leaves through
        // L15.
        c.S0 = memory.ReadU32(c.S2 + 0x7C);
        c.V1 = 0x35;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            memory.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
            c.V0 = memory.ReadU8(c.S2 + 0x92);
            c.S1 = c.S1 + 1;
            memory.WriteU8(c.S0 + 0x2A, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x29, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x28, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x1E, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x1D, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x1C, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x12, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x11, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x10, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x6, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x5, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x4, (byte)(c.V0));
            c.V0 = c.S1 < 2? 1u : 0u;
            c.S0 = memory.ReadU32(c.S0);
        }
        while(c.V0 != 0);
        c.S1 = 0;
        c.V1 = 0x15;
        memory.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = memory.ReadU8(c.S2 + 0x92);
            c.S1 = c.S1 + 1;
            memory.WriteU8(c.S0 + 0x2A, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x29, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x28, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x1E, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x1D, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x1C, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x12, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x11, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x10, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x6, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x5, (byte)(c.V0));
            memory.WriteU8(c.S0 + 0x4, (byte)(c.V0));
            c.V0 = c.S1 < 2? 1u : 0u;
            c.S0 = memory.ReadU32(c.S0);
            if(c.V0 == 0)
            {
                goto L15;
            }
            memory.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
        }
        while(true);
 L6:
        c.S0 = memory.ReadU32(c.S2 + 0x88);
        c.V0 = 8;
        memory.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
        c.V0 = 0x40;
        memory.WriteU32(c.S2 + 0x80, c.V0);
        c.V0 = 2;
        memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
        c.V0 = 1;
        memory.WriteU16(c.S2 + 0x2E, (ushort)(0));
        c.At = 0x8004_0000;
        memory.WriteU8(c.At - 0x4212, (byte)(c.V0));
        goto L15;
 L7:
        c.V0 = memory.ReadU32(c.S2 + 0x80);
        c.V0 = c.V0 - 1;
        if(c.V0 != 0)
        {
            memory.WriteU32(c.S2 + 0x80, c.V0);
            goto L15;
        }
        memory.WriteU32(c.S2 + 0x80, c.V0);
        c.V0 = 3;
        memory.WriteU16(c.S2 + 0x2E, (ushort)(0));
        memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
        goto L15;
 L8:
        c.V1 = memory.ReadU16(c.S2 + 0x2E);
        if(c.V1 == c.A2)
        {
            c.V0 = c.V1 < 2? 1u : 0u;
        }
        else
        {
            c.V0 = c.V1 < 2? 1u : 0u;
            if(c.V0 != 0)
            {
                if(c.V1 == 0)
                {
                    c.S1 = 0;
                    goto L9;
                }
                c.S1 = 0;
                goto L15;
            }
            if(c.V1 == c.A1)
            {
                goto L10;
            }
            if(c.V1 != c.A0)
            {
                goto L15;
            }
            goto L13;
 L9:
            c.S0 = memory.ReadU32(c.S2 + 0x7C);
            c.S0 = memory.ReadU32(c.S0);
            c.V1 = 0x15;
            c.S0 = memory.ReadU32(c.S0);
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                memory.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
                c.V0 = memory.ReadU8(c.S2 + 0x92);
                c.S1 = c.S1 + 1;
                memory.WriteU8(c.S0 + 0x2A, (byte)(c.V0));
                memory.WriteU8(c.S0 + 0x29, (byte)(c.V0));
                memory.WriteU8(c.S0 + 0x28, (byte)(c.V0));
                memory.WriteU8(c.S0 + 0x1E, (byte)(c.V0));
                memory.WriteU8(c.S0 + 0x1D, (byte)(c.V0));
                memory.WriteU8(c.S0 + 0x1C, (byte)(c.V0));
                memory.WriteU8(c.S0 + 0x12, (byte)(c.V0));
                memory.WriteU8(c.S0 + 0x11, (byte)(c.V0));
                memory.WriteU8(c.S0 + 0x10, (byte)(c.V0));
                memory.WriteU8(c.S0 + 0x6, (byte)(c.V0));
                memory.WriteU8(c.S0 + 0x5, (byte)(c.V0));
                memory.WriteU8(c.S0 + 0x4, (byte)(c.V0));
                c.V0 = c.S1 < 2? 1u : 0u;
                c.S0 = memory.ReadU32(c.S0);
            }
            while(c.V0 != 0);
            c.V0 = memory.ReadU16(c.S2 + 0x92);
            c.V0 = c.V0 - 4;
            memory.WriteU16(c.S2 + 0x92, (ushort)(c.V0));
            c.V0 = (uint)((int)c.V0 << 16);
            if((int)(c.V0) >= 0)
            {
                goto L15;
            }
            c.V0 = memory.ReadU16(c.S2 + 0x2E);
            memory.WriteU16(c.S2 + 0x92, (ushort)(0));
            goto L12;
        }
        // Sub-step 1 sets +0x32 = 8 on the first four records from +0x7C. S1 starts at 1, and the
        // loop exits after the pass in which it reads 4.
        c.S0 = memory.ReadU32(c.S2 + 0x7C);
        c.S1 = 0;
        c.V1 = 8;
        c.S1 = c.S1 + 1;
        while(true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.S1 < 4? 1u : 0u;
            memory.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
            c.S0 = memory.ReadU32(c.S0);
            if(c.V0 == 0)
            {
                break;
            }
            c.S1 = c.S1 + 1;
        }
        c.S1 = c.S1 + 1;
        // Four loops of 20 then walk 80 records from +0x8C, the same ones the second and third
        // build loops filled. Each record gets 0x80 in +0x4..+0x6, copied as a word to +0x10,
        // +0x1C and +0x28, then +0x1F = Random_rchi() & 3, +0x2B = 0 and +0x32 = 0x35. +0x13 is
        // written after the copy, so it keeps its own value.
        c.S0 = memory.ReadU32(c.S2 + 0x8C);
        c.S1 = 0;
        c.S3 = 0x80;
        c.S4 = 0x35;
        c.A1 = c.S1 << 2;
        while(true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // In this loop and the third, +0x13 is set to 4 × the pass index, giving 0, 4, …,
            // 0x4C.
            memory.WriteU8(c.S0 + 0x4, (byte)(c.S3));
            memory.WriteU8(c.S0 + 0x5, (byte)(c.S3));
            memory.WriteU8(c.S0 + 0x6, (byte)(c.S3));
            c.V0 = memory.ReadU32(c.S0 + 0x4);
            c.V1 = memory.ReadU32(c.S0 + 0x4);
            c.A0 = memory.ReadU32(c.S0 + 0x4);
            c.S1 = c.S1 + 1;
            memory.WriteU32(c.S0 + 0x10, c.V0);
            memory.WriteU32(c.S0 + 0x1C, c.V1);
            memory.WriteU32(c.S0 + 0x28, c.A0);
            memory.WriteU8(c.S0 + 0x13, (byte)(c.A1));
            c.RA = 0x801A_4D78;
            Random_rchi(c, m);
            c.V0 = c.V0 & 3;
            memory.WriteU8(c.S0 + 0x1F, (byte)(c.V0));
            c.V0 = c.S1 < 0x14? 1u : 0u;
            memory.WriteU8(c.S0 + 0x2B, (byte)(0));
            memory.WriteU16(c.S0 + 0x32, (ushort)(c.S4));
            c.S0 = memory.ReadU32(c.S0);
            if(c.V0 == 0)
            {
                break;
            }
            c.A1 = c.S1 << 2;
        }
        c.A1 = c.S1 << 2;
        c.S1 = 0;
        c.S3 = 0x80;
        c.V0 = 0x14;
        while(true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Here +0x13 is −4 × (20 − pass index) as a byte: the first pass gives −80 = 0xB0, and
            // the last gives −4 = 0xFC.
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1;
            c.V0 = c.V0 << 2;
            memory.WriteU8(c.S0 + 0x4, (byte)(c.S3));
            memory.WriteU8(c.S0 + 0x5, (byte)(c.S3));
            memory.WriteU8(c.S0 + 0x6, (byte)(c.S3));
            c.V1 = memory.ReadU32(c.S0 + 0x4);
            c.A0 = memory.ReadU32(c.S0 + 0x4);
            c.A1 = memory.ReadU32(c.S0 + 0x4);
            c.V0 = 0 - c.V0;
            memory.WriteU32(c.S0 + 0x10, c.V1);
            memory.WriteU32(c.S0 + 0x1C, c.A0);
            memory.WriteU32(c.S0 + 0x28, c.A1);
            memory.WriteU8(c.S0 + 0x13, (byte)(c.V0));
            c.RA = 0x801A_4DE0;
            Random_rchi(c, m);
            c.V0 = c.V0 & 3;
            memory.WriteU8(c.S0 + 0x1F, (byte)(c.V0));
            c.V0 = 0x35;
            memory.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
            c.V0 = c.S1 < 0x14? 1u : 0u;
            memory.WriteU8(c.S0 + 0x2B, (byte)(0));
            c.S0 = memory.ReadU32(c.S0);
            if(c.V0 == 0)
            {
                break;
            }
            c.V0 = 0x14;
        }
        c.V0 = 0x14;
        c.S1 = 0;
        c.S3 = 0x80;
        c.S4 = 0x35;
        c.A1 = c.S1 << 2;
        while(true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            memory.WriteU8(c.S0 + 0x4, (byte)(c.S3));
            memory.WriteU8(c.S0 + 0x5, (byte)(c.S3));
            memory.WriteU8(c.S0 + 0x6, (byte)(c.S3));
            c.V0 = memory.ReadU32(c.S0 + 0x4);
            c.V1 = memory.ReadU32(c.S0 + 0x4);
            c.A0 = memory.ReadU32(c.S0 + 0x4);
            c.S1 = c.S1 + 1;
            memory.WriteU32(c.S0 + 0x10, c.V0);
            memory.WriteU32(c.S0 + 0x1C, c.V1);
            memory.WriteU32(c.S0 + 0x28, c.A0);
            memory.WriteU8(c.S0 + 0x13, (byte)(c.A1));
            c.RA = 0x801A_4E44;
            Random_rchi(c, m);
            c.V0 = c.V0 & 3;
            memory.WriteU8(c.S0 + 0x1F, (byte)(c.V0));
            c.V0 = c.S1 < 0x14? 1u : 0u;
            memory.WriteU8(c.S0 + 0x2B, (byte)(0));
            memory.WriteU16(c.S0 + 0x32, (ushort)(c.S4));
            c.S0 = memory.ReadU32(c.S0);
            if(c.V0 == 0)
            {
                break;
            }
            c.A1 = c.S1 << 2;
        }
        c.A1 = c.S1 << 2;
        c.S1 = 0;
        c.S3 = 0x80;
        c.V0 = 0x14;
        while(true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1;
            c.V0 = c.V0 << 2;
            memory.WriteU8(c.S0 + 0x4, (byte)(c.S3));
            memory.WriteU8(c.S0 + 0x5, (byte)(c.S3));
            memory.WriteU8(c.S0 + 0x6, (byte)(c.S3));
            c.V1 = memory.ReadU32(c.S0 + 0x4);
            c.A0 = memory.ReadU32(c.S0 + 0x4);
            c.A1 = memory.ReadU32(c.S0 + 0x4);
            c.V0 = 0 - c.V0;
            memory.WriteU32(c.S0 + 0x10, c.V1);
            memory.WriteU32(c.S0 + 0x1C, c.A0);
            memory.WriteU32(c.S0 + 0x28, c.A1);
            memory.WriteU8(c.S0 + 0x13, (byte)(c.V0));
            c.RA = 0x801A_4EAC;
            Random_rchi(c, m);
            c.V0 = c.V0 & 3;
            memory.WriteU8(c.S0 + 0x1F, (byte)(c.V0));
            c.V0 = 0x35;
            memory.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
            c.V0 = c.S1 < 0x14? 1u : 0u;
            memory.WriteU8(c.S0 + 0x2B, (byte)(0));
            c.S0 = memory.ReadU32(c.S0);
            if(c.V0 == 0)
            {
                break;
            }
            c.V0 = 0x14;
        }
        c.V0 = 0x14;
        // Loads +0x80 = 0x70 as the countdown for L10 and advances the sub-step.
        c.V0 = memory.ReadU16(c.S2 + 0x2E);
        c.V1 = 0x70;
        memory.WriteU32(c.S2 + 0x80, c.V1);
        goto L12;
 L10:
        c.S0 = memory.ReadU32(c.S2 + 0x8C);
        if(c.S0 != 0)
        {
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801A_4EF8;
                RCHI_StageNamePopupDissolver(c, m);
                c.S0 = memory.ReadU32(c.S0);
            }
            while(c.S0 != 0);
        }
        c.V0 = memory.ReadU32(c.S2 + 0x80);
        c.V0 = c.V0 - 1;
        if(c.V0 != 0)
        {
            memory.WriteU32(c.S2 + 0x80, c.V0);
            goto L15;
        }
        memory.WriteU32(c.S2 + 0x80, c.V0);
 L11:
        c.V0 = memory.ReadU16(c.S2 + 0x2E);
 L12:
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S2 + 0x2E, (ushort)(c.V0));
        goto L15;
 L13:
        c.S0 = memory.ReadU32(c.S2 + 0x8C);
        if(c.S0 != 0)
        {
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801A_4F48;
                RCHI_StageNamePopupDissolver(c, m);
                c.S0 = memory.ReadU32(c.S0);
            }
            while(c.S0 != 0);
        }
        c.S0 = memory.ReadU32(c.S2 + 0x84);
        c.V0 = memory.ReadU16(c.S0 + 0xA);
        c.V1 = memory.ReadU16(c.S0 + 0x8);
        c.V0 = c.V0 + 2;
        memory.WriteU16(c.S0 + 0xA, (ushort)(c.V0));
        memory.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
        c.V0 = memory.ReadU16(c.S0 + 0x22);
        c.V1 = c.V1 - 2;
        memory.WriteU16(c.S0 + 0x8, (ushort)(c.V1));
        c.V1 = memory.ReadU16(c.S0 + 0x20);
        c.A0 = (uint)(short)memory.ReadU16(c.S0 + 0xA);
        c.V0 = c.V0 - 2;
        memory.WriteU16(c.S0 + 0x22, (ushort)(c.V0));
        memory.WriteU16(c.S0 + 0x2E, (ushort)(c.V0));
        c.V0 = memory.ReadU16(c.S0 + 0x14);
        c.V1 = c.V1 - 2;
        memory.WriteU16(c.S0 + 0x20, (ushort)(c.V1));
        c.V1 = (uint)(short)memory.ReadU16(c.S0 + 0x22);
        c.V0 = c.V0 + 2;
        memory.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
        c.V0 = memory.ReadU16(c.S0 + 0x2C);
        c.V1 = (int)(c.V1) < (int)(c.A0)? 1u : 0u;
        c.V0 = c.V0 + 2;
        if(c.V1 == 0)
        {
            memory.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
            goto L15;
        }
        memory.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
 L14:
        c.A0 = c.S2;
        c.RA = 0x801A_4FC8;
        DestroyEntity_rchi(c, m);
        goto L16;
 L15:
        c.A1 = memory.ReadU16(c.S2 + 0x2C);
        c.A0 = 0x801A_0000;
        c.A0 = c.A0 - 0x6F88;
        c.RA = 0x801A_4FE4;
        SoTN_main.FntPrint(c, m);
        c.A1 = memory.ReadU16(c.S2 + 0x2E);
        c.A0 = 0x801A_0000;
        c.A0 = c.A0 - 0x6F78;
        c.RA = 0x801A_4FF8;
        SoTN_main.FntPrint(c, m);
 L16:
        c.RA = memory.ReadU32(c.SP + 0xA4);
        c.S4 = memory.ReadU32(c.SP + 0xA0);
        c.S3 = memory.ReadU32(c.SP + 0x9C);
        c.S2 = memory.ReadU32(c.SP + 0x98);
        c.S1 = memory.ReadU32(c.SP + 0x94);
        c.S0 = memory.ReadU32(c.SP + 0x90);
        c.SP += 0xA8;
    }
};
