/*
 * Runs one call's work for an entity, using the halfword step at entity+0x2C to pick a stage. A
 * setup stage reserves a chain of 0x34-byte records and fills it. A counting stage feeds a drawing
 * stage that runs GTE transforms over that chain. Later stages move the entity and size a square
 * record around it, and a final stage loads the next +0x30 value from a halfword table and resets
 * the step. Several stages have no jump at their end and run into the next label, so one call can
 * do more than one stage; apart from the unmatched-table path, every exit goes through the
 * epilogue.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rbo7 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_EntityLifeUpSpawn(CpuContext c, IMemory m) {
            // The cast gives the typed 8-, 16- and 32-bit reads and writes used below, and assumes
            // m is a PSMemory.
            PSMemory am = (PSMemory)m;

            // Reserve a 232-byte frame. The top 0x28 bytes hold the saved registers; the lower
            // part holds GTE vectors, matrices, outputs and outgoing stack arguments.
            c.SP -= 232;
            am.WriteU32(c.SP + 0xC8, c.S2);
            // From here S2 is the entity base for the field offsets below, except inside setup's
            // fill loops.
            c.S2 = c.A0;
            am.WriteU32(c.SP + 0xE4, c.RA);
            am.WriteU32(c.SP + 0xE0, c.FP);
            am.WriteU32(c.SP + 0xDC, c.S7);
            am.WriteU32(c.SP + 0xD8, c.S6);
            am.WriteU32(c.SP + 0xD4, c.S5);
            am.WriteU32(c.SP + 0xD0, c.S4);
            am.WriteU32(c.SP + 0xCC, c.S3);
            am.WriteU32(c.SP + 0xC4, c.S1);
            am.WriteU32(c.SP + 0xC0, c.S0);
            // The step is read unsigned, so 7 and above fail the test and reach the epilogue with
            // no work done.
            c.V1 = am.ReadU16(c.S2 + 0x2C);
            c.V0 = (c.V1 < 0x7) ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // Index a table of code addresses at 0x80193600, four bytes per step; step 2 reads
                // the word at 0x80193608.
                c.At = 0x80190000;
                c.At = c.At + c.V0;
                c.V0 = am.ReadU32(c.At + 0x3600);
                // Known addresses jump to local labels, so the stages share this frame and can
                // fall from one into the next.
                switch (c.V0) {
                    case 0x801A17DC: goto setupStep;
                    case 0x801A1A44: goto countStep;
                    case 0x801A1A90: goto drawStep;
                    case 0x801A1DA8: goto fallStep;
                    case 0x801A1E30: goto shrinkStep;
                    case 0x801A1EC0: goto riseStep;
                    case 0x801A1EF0: goto finishStep;
                }
                // Any other table value is run through the dispatcher instead.
                Dispatcher.Call(c, m, c.V0);
                return;
    // Setup initializes the entity from the data at 0x801803E4, then sets +0x54 to 2 and clears
    // +0x56.
    setupStep:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x3E4;
                c.RA = 0x801A17EC;
                RBO7_InitializeEntity(c, m);
                c.A0 = 0x4;
                c.V0 = 0x2;
                am.WriteU16(c.S2 + 0x54, (ushort)c.V0);
                am.WriteU16(c.S2 + 0x56, (ushort)0U);
                // Call the pointer stored at 0x8003C7E0 with A0=4 and A1=0x181. The return,
                // sign-extended from 16 bits, is used as a record index, and -1 means none was
                // given.
                c.V0 = 0x80040000;
                c.V0 = am.ReadU32(c.V0 - 0x3820);
                c.A1 = 0x181;
                c.RA = 0x801A1810;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                // On -1 the step becomes 6 and the call ends, so the next call runs whatever the
                // table holds for step 6.
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    c.V0 = 0x6;
                    am.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                    goto epilogue;
                }
                // Multiply the index by 0x34: 2i, plus i is 3i, times 4 is 12i, plus i is 13i,
                // times 4 is 52i. Index 3 gives 0x9C, placing the record at 0x80086FEC + 0x9C =
                // 0x80087088.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S1 = c.V0 + c.V1;
                // Keep the index at +0x64 for the rise stage and the record at +0x80 for the
                // square code, and set bit 0x800000 in the word at +0x34.
                c.V0 = am.ReadU32(c.S2 + 0x34);
                c.V1 = 0x800000;
                am.WriteU32(c.S2 + 0x64, c.A0);
                am.WriteU32(c.S2 + 0x80, c.S1);
                c.V0 = c.V0 | c.V1;
                am.WriteU32(c.S2 + 0x34, c.V0);
                // Fill the first record with fixed bytes and halfwords. All eight coordinate
                // halfwords (+0x8 to +0x2E) get the halfword at entity+0x2, so the square has no
                // size until the square code widens it.
                c.V0 = 0x1A;
                am.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
                c.V0 = 0x19F;
                am.WriteU16(c.S1 + 0xE, (ushort)c.V0);
                c.V0 = 0x3F;
                am.WriteU8(c.S1 + 0x30, (byte)c.V0);
                am.WriteU8(c.S1 + 0x18, (byte)c.V0);
                c.V0 = 0xC0;
                am.WriteU8(c.S1 + 0x19, (byte)c.V0);
                am.WriteU8(c.S1 + 0xD, (byte)c.V0);
                c.V0 = 0xFF;
                am.WriteU8(c.S1 + 0x24, (byte)0U);
                am.WriteU8(c.S1 + 0xC, (byte)0U);
                am.WriteU8(c.S1 + 0x31, (byte)c.V0);
                am.WriteU8(c.S1 + 0x25, (byte)c.V0);
                c.V0 = am.ReadU16(c.S2 + 0x2);
                c.S0 = 0;
                am.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                am.WriteU16(c.S1 + 0x20, (ushort)c.V0);
                am.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                am.WriteU16(c.S1 + 0x8, (ushort)c.V0);
                c.V1 = am.ReadU16(c.S2 + 0x2);
                c.V0 = 0xC0;
                am.WriteU16(c.S1 + 0x26, (ushort)c.V0);
                c.V0 = 0x33;
                am.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                am.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
                am.WriteU16(c.S1 + 0x22, (ushort)c.V1);
                am.WriteU16(c.S1 + 0x16, (ushort)c.V1);
                am.WriteU16(c.S1 + 0xA, (ushort)c.V1);
                // The first word of a record links to the next record. The one after the first
                // becomes the chain head at +0x7C, which the drawing stage walks.
                c.S1 = am.ReadU32(c.S1);
                // S3 holds 0x20, which is written to four bytes of every record the loops fill.
                c.S3 = 0x20;
                am.WriteU32(c.S2 + 0x7C, c.S1);
                c.S6 = 0;
                // Three nested loops (8 outer, 3 middle, 8 inner) fill 192 record pairs. Each
                // inner step prepares a drawn record, then the record its link points to.
                while (true)
                {
                    // Interrupts are polled at the top of every loop iteration here and in the
                    // loops below.
                    Interrupts.Poll(c, m);
                    // S2 is reused as a counter: it is reset to 0 per outer pass and raised by
                    // 0x540 per middle pass, giving each group 0, 0x540 or 0xA80 at +0x2E. The
                    // epilogue reloads the entity base.
                    c.S2 = 0;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.S5 = 0;
                        c.S4 = c.S2;
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = c.S1;
                            c.RA = 0x801A1900;
                            // The routine at 0x801A169C gets the current record in A0 before its
                            // fields are written.
                            Dispatcher.Call(c, m, 0x801A169C);
                            // V1 is the linked state record. Its pair +0x20/+0x22 starts at
                            // 0x1000, +0x1A at S5<<9 (0 to 0xE00 over the eight inner steps), +0xC
                            // at 0xFFFB0000, +0x14 at 0x80, and +0x2C, +0x10 and +0xA at 0.
                            c.V1 = am.ReadU32(c.S1);
                            c.V0 = 0x1A;
                            am.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
                            c.V0 = 0x194;
                            am.WriteU16(c.S1 + 0xE, (ushort)c.V0);
                            c.V0 = 0x10;
                            am.WriteU8(c.S1 + 0x30, (byte)c.V0);
                            am.WriteU8(c.S1 + 0x18, (byte)c.V0);
                            c.V0 = 0x50;
                            am.WriteU8(c.S1 + 0x19, (byte)c.V0);
                            am.WriteU8(c.S1 + 0xD, (byte)c.V0);
                            c.V0 = 0x60;
                            am.WriteU8(c.S1 + 0x31, (byte)c.V0);
                            am.WriteU8(c.S1 + 0x25, (byte)c.V0);
                            c.V0 = 0x1000;
                            am.WriteU8(c.S1 + 0x24, (byte)0U);
                            am.WriteU8(c.S1 + 0xC, (byte)0U);
                            am.WriteU8(c.S1 + 0x28, (byte)c.S3);
                            am.WriteU8(c.S1 + 0x1C, (byte)c.S3);
                            am.WriteU8(c.S1 + 0x10, (byte)c.S3);
                            am.WriteU8(c.S1 + 0x4, (byte)c.S3);
                            am.WriteU8(c.S1 + 0x29, (byte)0U);
                            am.WriteU8(c.S1 + 0x1D, (byte)0U);
                            am.WriteU8(c.S1 + 0x11, (byte)0U);
                            am.WriteU8(c.S1 + 0x5, (byte)0U);
                            am.WriteU8(c.S1 + 0x2A, (byte)0U);
                            am.WriteU8(c.S1 + 0x1E, (byte)0U);
                            am.WriteU8(c.S1 + 0x12, (byte)0U);
                            am.WriteU8(c.S1 + 0x6, (byte)0U);
                            am.WriteU16(c.V1 + 0x22, (ushort)c.V0);
                            am.WriteU16(c.V1 + 0x20, (ushort)c.V0);
                            c.V1 = am.ReadU32(c.S1);
                            c.V0 = c.S5 << 9;
                            am.WriteU16(c.V1 + 0x1A, (ushort)c.V0);
                            c.V0 = am.ReadU32(c.S1);
                            am.WriteU16(c.V0 + 0x2C, (ushort)0U);
                            c.V0 = am.ReadU32(c.S1);
                            am.WriteU16(c.V0 + 0x2E, (ushort)c.S4);
                            c.V1 = am.ReadU32(c.S1);
                            c.V0 = 0xFFFB0000;
                            am.WriteU32(c.V1 + 0xC, c.V0);
                            c.V0 = am.ReadU32(c.S1);
                            am.WriteU32(c.V0 + 0x10, 0U);
                            c.V1 = am.ReadU32(c.S1);
                            c.V0 = 0x80;
                            am.WriteU16(c.V1 + 0x14, (ushort)c.V0);
                            c.V0 = am.ReadU32(c.S1);
                            am.WriteU16(c.V0 + 0xA, (ushort)0U);
                            c.V0 = 0xC0;
                            am.WriteU16(c.S1 + 0x26, (ushort)c.V0);
                            c.V0 = 0x73;
                            am.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                            // Step onto the state record, clear bit 1 of its +0x32, then follow
                            // its link to the next record to fill.
                            c.S1 = am.ReadU32(c.S1);
                            c.V0 = am.ReadU16(c.S1 + 0x32);
                            c.S5 = c.S5 + 1;
                            c.V0 = c.V0 & 0xFFFD;
                            am.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                            c.V0 = ((int)c.S5 < 0x8) ? 1U : 0U;
                            c.S1 = am.ReadU32(c.S1);
                        } while (c.V0 != 0);
                        // Middle counter S6 runs 0 to 2 and is reset before each outer pass; S0
                        // counts the eight outer passes.
                        c.S6 = c.S6 + 1;
                        c.V0 = ((int)c.S6 < 0x3) ? 1U : 0U;
                        if (c.V0 == 0) break;
                        c.S2 = c.S2 + 0x540;
                    }
                    c.S2 = c.S2 + 0x540;
                    c.S0 = c.S0 + 1;
                    c.V0 = ((int)c.S0 < 0x8) ? 1U : 0U;
                    if (c.V0 == 0) break;
                    c.S6 = 0;
                }
                // After filling, call the pointer stored at 0x8003C7DC with A0=0x7D2, then leave.
                c.S6 = 0;
                c.V0 = 0x80040000;
                c.V0 = am.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x7D2;
                c.RA = 0x801A19FC;
                Dispatcher.Call(c, m, c.V0);
                goto epilogue;
    // The counting stage treats +0x86 as a countdown and +0x88 as a pass count. A countdown of 0
    // reloads to 2 and raises the count, so the count grows by one every two calls.
    countStep:
                c.V0 = (uint)(short)am.ReadU16(c.S2 + 0x86);
                if (c.V0 != 0)
                {
                    c.V1 = 0x2;
                }
                else
                {
                    c.V1 = 0x2;
                    c.V0 = am.ReadU16(c.S2 + 0x88);
                    am.WriteU16(c.S2 + 0x86, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    am.WriteU16(c.S2 + 0x88, (ushort)c.V0);
                }
                // Once the count reaches 8 it is held at 7 and the step advances. Either way
                // control falls into the drawing stage.
                c.V0 = am.ReadU16(c.S2 + 0x86);
                c.V1 = (uint)(short)am.ReadU16(c.S2 + 0x88);
                c.V0 = c.V0 - 1;
                c.V1 = ((int)c.V1 < 0x8) ? 1U : 0U;
                if (c.V1 != 0)
                {
                    am.WriteU16(c.S2 + 0x86, (ushort)c.V0);
                }
                else
                {
                    am.WriteU16(c.S2 + 0x86, (ushort)c.V0);
                    c.V0 = am.ReadU16(c.S2 + 0x2C);
                    c.V1 = 0x7;
                    am.WriteU16(c.S2 + 0x88, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    am.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                }
    // The drawing stage sets projection distance 0x200 and a screen offset at the entity position
    // (+0x2, +0x6). S6 counts passes, and the word at SP+0xA0 counts passes whose record has
    // finished.
    drawStep:
                c.A0 = 0x200;
                c.RA = 0x801A1A98;
                SoTN_main.SetGeomScreen(c, m);
                c.A0 = (uint)(short)am.ReadU16(c.S2 + 0x2);
                c.A1 = (uint)(short)am.ReadU16(c.S2 + 0x6);
                c.S6 = 0;
                am.WriteU32(c.SP + 0xA0, 0U);
                c.RA = 0x801A1AAC;
                SoTN_main.SetGeomOffset(c, m);
                // It runs (+0x88)+1 passes over the chain from +0x7C, which is 1 to 8 passes for
                // counts 0 to 7; a negative count skips them.
                c.V0 = (uint)(short)am.ReadU16(c.S2 + 0x88);
                c.S1 = am.ReadU32(c.S2 + 0x7C);
                c.V0 = c.V0 + 1;
                if ((int)c.V0 <= 0)
                {
                    c.T0 = c.SP + 0x60;
                }
                else
                {
                    // S3 points at the matrix at SP+0x70, and SP+0xA8 keeps the address of the
                    // vector at SP+0x60; every GTE call below reuses both.
                    c.T0 = c.SP + 0x60;
                    c.S3 = c.SP + 0x70;
                    am.WriteU32(c.SP + 0xA8, c.T0);
                    do
                    {
                        Interrupts.Poll(c, m);
                        // Add the velocity at +0xC to the state record's 16.16 value, whose whole
                        // part is at +0x14 and fraction at +0x16 (read sign-extended). With
                        // 0x80.0000 and the initial 0xFFFB0000 the sum is 0x7B0000, so +0x14
                        // becomes 0x7B.
                        c.V1 = am.ReadU32(c.S1);
                        c.V0 = (uint)(short)am.ReadU16(c.V1 + 0x14);
                        c.A0 = (uint)(short)am.ReadU16(c.V1 + 0x16);
                        c.A1 = am.ReadU32(c.V1 + 0xC);
                        c.V0 = c.V0 << 16;
                        c.S4 = c.A0 + c.V0;
                        c.S4 = c.S4 + c.A1;
                        am.WriteU16(c.V1 + 0x16, (ushort)c.S4);
                        c.V0 = am.ReadU32(c.S1);
                        c.V1 = (uint)((int)c.S4 >> 16);
                        am.WriteU16(c.V0 + 0x14, (ushort)c.V1);
                        // While the velocity is below -0x4000 it gains 0x3800 each pass, so
                        // -0x50000 becomes -0x4C800 and the whole part falls more slowly.
                        c.A1 = am.ReadU32(c.S1);
                        c.A0 = am.ReadU32(c.A1 + 0xC);
                        c.V0 = ((int)c.A0 < -0x4000) ? 1U : 0U;
                        if (c.V0 == 0)
                        {
                            c.S4 = c.V1;
                        }
                        else
                        {
                            c.S4 = c.V1;
                            c.V0 = c.A0 + 0x3800;
                            am.WriteU32(c.A1 + 0xC, c.V0);
                        }
                        // A whole part under 8 marks the pass finished. Then +0x84 grows by 4, and
                        // 48 consecutive 0x34-byte records from S1 get +0x32 = 8, stepping by
                        // address, not by link.
                        c.V0 = am.ReadU32(c.S1);
                        c.V0 = (uint)(short)am.ReadU16(c.V0 + 0x14);
                        c.V0 = ((int)c.V0 < 0x8) ? 1U : 0U;
                        if (c.V0 == 0)
                        {
                            c.V1 = 0x8;
                        }
                        else
                        {
                            c.V1 = 0x8;
                            c.T0 = am.ReadU32(c.SP + 0xA0);
                            c.T0 = c.T0 + 1;
                            am.WriteU32(c.SP + 0xA0, c.T0);
                            c.V0 = am.ReadU16(c.S2 + 0x84);
                            c.S0 = 0x2F;
                            c.V0 = c.V0 + 0x4;
                            am.WriteU16(c.S2 + 0x84, (ushort)c.V0);
                            // S0 runs 0x2F down to 0, giving 48 writes, and S1 ends 48 × 0x34 =
                            // 0x9C0 bytes further on.
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                am.WriteU16(c.S1 + 0x32, (ushort)c.V1);
                                c.S0 = c.S0 - 1;
                                if ((int)c.S0 < 0) break;
                                c.S1 = c.S1 + 0x34;
                            }
                            c.S1 = c.S1 + 0x34;
                            goto nextPass;
                        }
                        // Otherwise 24 steps each draw one record. FP and S7 point at SP+0x98 and
                        // SP+0x9C, the two extra output words that RotTransPers and RotTransPers4
                        // take.
                        c.S5 = 0;
                        c.FP = c.SP + 0x98;
                        c.S7 = c.SP + 0x9C;
                        do
                        {
                            Interrupts.Poll(c, m);
                            // The state record's +0x2C, +0x2E and +0x1A form the rotation vector
                            // at SP+0x58, which RotMatrix turns into the matrix at S3.
                            c.V0 = am.ReadU32(c.S1);
                            c.V0 = am.ReadU16(c.V0 + 0x2C);
                            am.WriteU16(c.SP + 0x58, (ushort)c.V0);
                            c.V0 = am.ReadU32(c.S1);
                            c.V0 = am.ReadU16(c.V0 + 0x2E);
                            am.WriteU16(c.SP + 0x5A, (ushort)c.V0);
                            c.V0 = am.ReadU32(c.S1);
                            c.A0 = c.SP + 0x58;
                            c.V0 = am.ReadU16(c.V0 + 0x1A);
                            c.A1 = c.S3;
                            am.WriteU16(c.SP + 0x5C, (ushort)c.V0);
                            c.RA = 0x801A1BBC;
                            SoTN_main.RotMatrix(c, m);
                            // Translate by (0, 0, 0x200) and load this matrix into the GTE.
                            c.A0 = c.S3;
                            c.A1 = am.ReadU32(c.SP + 0xA8);
                            c.V0 = 0x200;
                            am.WriteU32(c.SP + 0x60, 0U);
                            am.WriteU32(c.SP + 0x64, 0U);
                            am.WriteU32(c.SP + 0x68, c.V0);
                            c.RA = 0x801A1BD8;
                            SoTN_main.TransMatrix(c, m);
                            c.A0 = c.S3;
                            c.RA = 0x801A1BE0;
                            SoTN_main.SetRotMatrix(c, m);
                            c.A0 = c.S3;
                            c.RA = 0x801A1BE8;
                            SoTN_main.SetTransMatrix(c, m);
                            // Project the point (whole part, 0, 0) from SP+0x90. The screen xy
                            // lands at SP+0x50 and the returned depth is kept in S0.
                            c.A0 = c.SP + 0x90;
                            c.A1 = c.SP + 0x50;
                            c.A2 = c.FP;
                            c.A3 = c.S7;
                            am.WriteU16(c.SP + 0x90, (ushort)c.S4);
                            am.WriteU16(c.SP + 0x92, (ushort)0U);
                            am.WriteU16(c.SP + 0x94, (ushort)0U);
                            c.RA = 0x801A1C08;
                            SoTN_main.RotTransPers(c, m);
                            // Build a second matrix from the fixed vector at 0x8018132C. Its
                            // translation is the projected point minus the entity position, with z
                            // from the depth's low 16 bits sign-extended and times 4 (<<16, then
                            // >>14), so depth 0x40 gives 0x100.
                            c.A0 = 0x80180000;
                            c.A0 = c.A0 + 0x132C;
                            c.A1 = c.S3;
                            c.S0 = c.V0;
                            c.RA = 0x801A1C1C;
                            SoTN_main.RotMatrix(c, m);
                            c.A0 = c.S3;
                            c.S0 = c.S0 << 16;
                            c.V0 = (uint)(short)am.ReadU16(c.SP + 0x50);
                            c.V1 = (uint)(short)am.ReadU16(c.S2 + 0x2);
                            c.A1 = am.ReadU32(c.SP + 0xA8);
                            c.V0 = c.V0 - c.V1;
                            am.WriteU32(c.SP + 0x60, c.V0);
                            c.V0 = (uint)(short)am.ReadU16(c.SP + 0x52);
                            c.V1 = (uint)(short)am.ReadU16(c.S2 + 0x6);
                            c.S0 = (uint)((int)c.S0 >> 14);
                            am.WriteU32(c.SP + 0x68, c.S0);
                            c.V0 = c.V0 - c.V1;
                            am.WriteU32(c.SP + 0x64, c.V0);
                            c.RA = 0x801A1C54;
                            SoTN_main.TransMatrix(c, m);
                            // Scale by (+0x20, +0x22, 0x1000) from the state record, then load the
                            // rotation and translation into the GTE.
                            c.V0 = am.ReadU32(c.S1);
                            c.V0 = (uint)(short)am.ReadU16(c.V0 + 0x20);
                            c.A0 = c.S3;
                            am.WriteU32(c.SP + 0x60, c.V0);
                            c.V0 = am.ReadU32(c.S1);
                            c.A1 = am.ReadU32(c.SP + 0xA8);
                            c.V1 = (uint)(short)am.ReadU16(c.V0 + 0x22);
                            c.V0 = 0x1000;
                            am.WriteU32(c.SP + 0x68, c.V0);
                            am.WriteU32(c.SP + 0x64, c.V1);
                            c.RA = 0x801A1C84;
                            SoTN_main.ScaleMatrix(c, m);
                            c.A0 = c.S3;
                            c.RA = 0x801A1C8C;
                            SoTN_main.SetRotMatrix(c, m);
                            c.A0 = c.S3;
                            c.RA = 0x801A1C94;
                            SoTN_main.SetTransMatrix(c, m);
                            // Project the four fixed vertices at 0x801812E0, 0x801812E8,
                            // 0x801812F0 and 0x801812F8. The stack slots SP+0x10 to SP+0x1C point
                            // the four screen outputs at the record's +0x8, +0x14, +0x20 and
                            // +0x2C, and SP+0x20 and SP+0x24 carry the extra outputs.
                            c.A0 = 0x80180000;
                            c.A0 = c.A0 + 0x12E0;
                            c.A1 = 0x80180000;
                            c.A1 = c.A1 + 0x12E8;
                            c.A2 = 0x80180000;
                            c.A2 = c.A2 + 0x12F0;
                            c.A3 = 0x80180000;
                            c.A3 = c.A3 + 0x12F8;
                            c.V0 = c.S1 + 0x8;
                            am.WriteU32(c.SP + 0x10, c.V0);
                            c.V0 = c.S1 + 0x14;
                            am.WriteU32(c.SP + 0x14, c.V0);
                            c.V0 = c.S1 + 0x20;
                            am.WriteU32(c.SP + 0x18, c.V0);
                            c.V0 = c.S1 + 0x2C;
                            am.WriteU32(c.SP + 0x1C, c.V0);
                            am.WriteU32(c.SP + 0x20, c.FP);
                            am.WriteU32(c.SP + 0x24, c.S7);
                            c.RA = 0x801A1CE0;
                            SoTN_main.RotTransPers4(c, m);
                            // Each drawn step lowers the state record's scale by 0x10 on both axes
                            // and turns +0x1A, +0x2C and +0x2E by 8, 0x10 and 0x20.
                            c.V1 = am.ReadU32(c.S1);
                            c.V0 = am.ReadU16(c.V1 + 0x22);
                            c.V0 = c.V0 - 0x10;
                            am.WriteU16(c.V1 + 0x22, (ushort)c.V0);
                            am.WriteU16(c.V1 + 0x20, (ushort)c.V0);
                            c.V1 = am.ReadU32(c.S1);
                            c.V0 = am.ReadU16(c.V1 + 0x1A);
                            c.V0 = c.V0 + 0x8;
                            am.WriteU16(c.V1 + 0x1A, (ushort)c.V0);
                            c.V1 = am.ReadU32(c.S1);
                            c.V0 = am.ReadU16(c.V1 + 0x2C);
                            c.V0 = c.V0 + 0x10;
                            am.WriteU16(c.V1 + 0x2C, (ushort)c.V0);
                            c.V1 = am.ReadU32(c.S1);
                            c.V0 = am.ReadU16(c.V1 + 0x2E);
                            c.S5 = c.S5 + 1;
                            c.V0 = c.V0 + 0x20;
                            am.WriteU16(c.V1 + 0x2E, (ushort)c.V0);
                            // Follow two links, past the state record to the next drawn record.
                            c.S1 = am.ReadU32(c.S1);
                            c.V0 = ((int)c.S5 < 0x18) ? 1U : 0U;
                            c.S1 = am.ReadU32(c.S1);
                        } while (c.V0 != 0);
    // The loop test re-reads +0x88 on each pass.
    nextPass:
                        c.V0 = (uint)(short)am.ReadU16(c.S2 + 0x88);
                        c.S6 = c.S6 + 1;
                        c.V0 = c.V0 + 1;
                        c.V0 = ((int)c.S6 < (int)c.V0) ? 1U : 0U;
                    } while (c.V0 != 0);
                }
                // The step advances only if exactly 8 passes finished in this call.
                c.T0 = am.ReadU32(c.SP + 0xA0);
                c.V0 = 0x8;
                if (c.T0 == c.V0)
                {
                    c.V0 = am.ReadU16(c.S2 + 0x2C);
                    c.V0 = c.V0 + 1;
                    am.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                }
                // The square's half-size comes from +0x84. On this path, 0x101 and above are
                // clamped to 0xE0, while 0xE1 to 0x100 are left as they are.
                c.V0 = (uint)(short)am.ReadU16(c.S2 + 0x84);
                c.S1 = am.ReadU32(c.S2 + 0x80);
                c.S4 = (uint)(short)am.ReadU16(c.S2 + 0x2);
                am.WriteU32(c.SP + 0x98, c.V0);
                c.V0 = ((int)c.V0 < 0x101) ? 1U : 0U;
                goto clampRect;
    // The falling stage runs func_801996A0 and adds 0x2000 to the 32-bit +0xC. It then calls the
    // pointer at 0x8003C7BC with the entity x, y+4 sign-extended from 16 bits, the output area at
    // SP+0x28, and A3=0.
    fallStep:
                c.RA = 0x801A1DB0;
                func_801996A0(c, m);
                c.A2 = c.SP + 0x28;
                c.A3 = 0;
                c.A0 = (uint)(short)am.ReadU16(c.S2 + 0x2);
                c.V0 = am.ReadU32(c.S2 + 0xC);
                c.A1 = am.ReadU16(c.S2 + 0x6);
                c.V0 = c.V0 + 0x2000;
                c.A1 = c.A1 + 0x4;
                c.A1 = c.A1 << 16;
                am.WriteU32(c.S2 + 0xC, c.V0);
                c.V0 = 0x80040000;
                c.V0 = am.ReadU32(c.V0 - 0x3844);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801A1DE8;
                Dispatcher.Call(c, m, c.V0);
                // If bit 0 of the first output word is set, +0xC is cleared, the halfword at
                // SP+0x40 is added to y, and +0x84 drops by 1. If +0x84's low 16 bits reach 0, the
                // step becomes 5 and the call ends; otherwise control falls into the shrinking
                // stage.
                c.V0 = am.ReadU32(c.SP + 0x28);
                c.V0 = c.V0 & 0x1;
                if (c.V0 != 0)
                {
                    c.V0 = am.ReadU16(c.S2 + 0x6);
                    am.WriteU32(c.S2 + 0xC, 0U);
                    c.A0 = am.ReadU16(c.SP + 0x40);
                    c.V1 = am.ReadU16(c.S2 + 0x84);
                    c.V0 = c.V0 + c.A0;
                    c.V1 = c.V1 - 0x1;
                    am.WriteU16(c.S2 + 0x84, (ushort)c.V1);
                    c.V1 = c.V1 << 16;
                    if (c.V1 != 0)
                    {
                        am.WriteU16(c.S2 + 0x6, (ushort)c.V0);
                    }
                    else
                    {
                        am.WriteU16(c.S2 + 0x6, (ushort)c.V0);
                        c.V0 = 0x5;
                        am.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                        goto epilogue;
                    }
                }
    // The shrinking stage takes 0x20 from +0x84 while it is positive; at 0 or below, +0x84 is set
    // to 0x10 and the step becomes 5. Starting from 0x50 it goes to 0x30, 0x10 and then -0x10,
    // which the next call catches.
    shrinkStep:
                c.V0 = (uint)(short)am.ReadU16(c.S2 + 0x84);
                if ((int)c.V0 <= 0)
                {
                    c.V1 = c.V0;
                }
                else
                {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 0x20;
                    am.WriteU16(c.S2 + 0x84, (ushort)c.V0);
                    goto updateRect;
                }
                c.V0 = 0x10;
                am.WriteU16(c.S2 + 0x84, (ushort)c.V0);
                c.V0 = 0x5;
                am.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
    // Take the half-size r from +0x84 and clamp it to 0xE0 when it is 0xE1 or more.
    updateRect:
                c.V0 = (uint)(short)am.ReadU16(c.S2 + 0x84);
                c.S1 = am.ReadU32(c.S2 + 0x80);
                c.S4 = (uint)(short)am.ReadU16(c.S2 + 0x2);
                am.WriteU32(c.SP + 0x98, c.V0);
                c.V0 = ((int)c.V0 < 0xE1) ? 1U : 0U;
    // Write the square corners of the record at +0x80 around the entity. (x-r, y-r) goes to
    // +0x8/+0xA, (x+r, y-r) to +0x14/+0x16, (x-r, y+r) to +0x20/+0x22 and (x+r, y+r) to
    // +0x2C/+0x2E; x=0x80, y=0x60, r=0x40 spans 0x40 to 0xC0 by 0x20 to 0xA0.
    clampRect:
                if (c.V0 != 0)
                {
                    c.V0 = 0xE0;
                }
                else
                {
                    c.V0 = 0xE0;
                    am.WriteU32(c.SP + 0x98, c.V0);
                }
                c.V0 = am.ReadU16(c.SP + 0x98);
                c.V1 = c.S4 - c.V0;
                c.A0 = c.V0 + c.S4;
                am.WriteU16(c.S1 + 0x20, (ushort)c.V1);
                am.WriteU16(c.S1 + 0x8, (ushort)c.V1);
                am.WriteU16(c.S1 + 0x2C, (ushort)c.A0);
                am.WriteU16(c.S1 + 0x14, (ushort)c.A0);
                c.S4 = (uint)(short)am.ReadU16(c.S2 + 0x6);
                c.V1 = c.S4 - c.V0;
                c.V0 = c.V0 + c.S4;
                am.WriteU16(c.S1 + 0x16, (ushort)c.V1);
                am.WriteU16(c.S1 + 0xA, (ushort)c.V1);
                am.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                am.WriteU16(c.S1 + 0x22, (ushort)c.V0);
                goto epilogue;
    // The rising stage calls the pointer at 0x8003C7B4 with the index saved at +0x64. It then
    // advances the step, lowers y by 4 and falls into the finishing stage.
    riseStep:
                c.A0 = am.ReadU32(c.S2 + 0x64);
                c.V0 = 0x80040000;
                c.V0 = am.ReadU32(c.V0 - 0x384C);
                c.RA = 0x801A1E98;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = am.ReadU16(c.S2 + 0x2C);
                c.V0 = am.ReadU16(c.S2 + 0x6);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 - 0x4;
                am.WriteU16(c.S2 + 0x6, (ushort)c.V0);
                am.WriteU16(c.S2 + 0x2C, (ushort)c.V1);
    // The finishing stage uses +0x30 to choose the next entry; values up to 0x10 index the
    // halfword table at 0x80181300, two bytes each.
    finishStep:
                c.V1 = am.ReadU16(c.S2 + 0x30);
                c.V0 = (c.V1 < 0x11) ? 1U : 0U;
                if (c.V0 != 0)
                {
                    c.V0 = c.V1 << 1;
                }
                else
                {
                    // For 0x11 and above, the word at 0x8003C9A0 decides. Nonzero sets +0x30 to
                    // 0x17, +0x26 to 3 and +0x28 to 0x8019AD0C; zero sets +0x26 to 0xB and +0x28
                    // to 0x8019BFB8, and loads +0x30 from the table at its current value with bit
                    // 15 left clear.
                    c.V0 = c.V1 << 1;
                    c.V0 = 0x80040000;
                    c.V0 = am.ReadU32(c.V0 - 0x3660);
                    if (c.V0 == 0)
                    {
                        c.V1 = 0x17;
                    }
                    else
                    {
                        c.V1 = 0x17;
                        am.WriteU16(c.S2 + 0x30, (ushort)c.V1);
                        am.WriteU16(c.S2 + 0x30, (ushort)c.V1);
                        c.V1 = am.ReadU16(c.S2 + 0x30);
                        c.V0 = 0x3;
                        am.WriteU16(c.S2 + 0x26, (ushort)c.V0);
                        c.V0 = 0x801A0000;
                        c.V0 = c.V0 - 0x52F4;
                        am.WriteU32(c.S2 + 0x28, c.V0);
                        c.V0 = 0x10;
                        am.WriteU16(c.S2 + 0x52, (ushort)0U);
                        am.WriteU16(c.S2 + 0x50, (ushort)0U);
                        goto resetStep;
                    }
                    c.V0 = 0xB;
                    am.WriteU16(c.S2 + 0x26, (ushort)c.V0);
                    c.V0 = 0x801A0000;
                    c.V0 = c.V0 - 0x4048;
                    am.WriteU32(c.S2 + 0x28, c.V0);
                    c.V0 = am.ReadU16(c.S2 + 0x30);
                    c.V1 = 0x10;
                    am.WriteU16(c.S2 + 0x52, (ushort)0U);
                    am.WriteU16(c.S2 + 0x50, (ushort)0U);
                    am.WriteU8(c.S2 + 0x6D, (byte)c.V1);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = am.ReadU16(c.At + 0x1300);
                    am.WriteU16(c.S2 + 0x2C, (ushort)0U);
                    am.WriteU16(c.S2 + 0x30, (ushort)c.V0);
                    goto epilogue;
                }
                // The low 12 bits of the table entry decide. Under 0x80 they are kept with +0x26=3
                // and +0x28=0x8019AD0C; otherwise 0x80 is removed, with +0x26=0xA and
                // +0x28=0x8019B720, so 0x0085 leaves 5.
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = am.ReadU16(c.At + 0x1300);
                c.V1 = c.V0 & 0xFFF;
                am.WriteU16(c.S2 + 0x30, (ushort)c.V0);
                c.V0 = ((int)c.V1 < 0x80) ? 1U : 0U;
                if (c.V0 == 0)
                {
                    c.V0 = 0x3;
                }
                else
                {
                    c.V0 = 0x3;
                    am.WriteU16(c.S2 + 0x26, (ushort)c.V0);
                    c.V0 = 0x801A0000;
                    c.V0 = c.V0 - 0x52F4;
                    am.WriteU32(c.S2 + 0x28, c.V0);
                    am.WriteU16(c.S2 + 0x52, (ushort)0U);
                    am.WriteU16(c.S2 + 0x50, (ushort)0U);
                    goto storeNext;
                }
                c.V1 = c.V1 - 0x80;
                c.V0 = 0xA;
                am.WriteU16(c.S2 + 0x26, (ushort)c.V0);
                c.V0 = 0x801A0000;
                c.V0 = c.V0 - 0x48E0;
                am.WriteU32(c.S2 + 0x28, c.V0);
    storeNext:
                am.WriteU16(c.S2 + 0x30, (ushort)c.V1);
                c.V1 = am.ReadU16(c.S2 + 0x30);
                c.V0 = 0x10;
    // Each path here sets byte +0x6D to 0x10, resets the step to 0 and sets bit 15 of +0x30, so 5
    // becomes 0x8005.
    resetStep:
                am.WriteU8(c.S2 + 0x6D, (byte)c.V0);
                am.WriteU16(c.S2 + 0x2C, (ushort)0U);
                c.V1 = c.V1 | 0x8000;
                am.WriteU16(c.S2 + 0x30, (ushort)c.V1);
            }
    // Reload the saved registers, including the entity base in S2, and release the 232-byte frame.
    epilogue:
            c.RA = am.ReadU32(c.SP + 0xE4);
            c.FP = am.ReadU32(c.SP + 0xE0);
            c.S7 = am.ReadU32(c.SP + 0xDC);
            c.S6 = am.ReadU32(c.SP + 0xD8);
            c.S5 = am.ReadU32(c.SP + 0xD4);
            c.S4 = am.ReadU32(c.SP + 0xD0);
            c.S3 = am.ReadU32(c.SP + 0xCC);
            c.S2 = am.ReadU32(c.SP + 0xC8);
            c.S1 = am.ReadU32(c.SP + 0xC4);
            c.S0 = am.ReadU32(c.SP + 0xC0);
            c.SP += 232;
        }
    }
}
