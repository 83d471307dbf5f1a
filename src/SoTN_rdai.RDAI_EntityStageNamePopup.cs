/*
 * Runs one pass of a popup object whose pointer arrives in A0, driven by a step at +0x2C and a
 * sub-step at +0x2E. Setup gets a record index from a function pointer, finds a chain of 52-byte
 * records from it, and fills four records, a fifth and sixth, a seventh and 80 one-unit strips
 * with paired 16-bit and byte fields. It saves positions in that chain at +0x7C, +0x88, +0x84 and
 * +0x8C. Later calls count down the timer at +0x80, move the levels at +0x90 and +0x92 into those
 * records, resize the seventh record, hand the strips to RDAI_StageNamePopupDissolver and finally
 * destroy the object. A global byte set at L12 makes any later object destroy itself during setup,
 * and paths ending at L2 print the step and sub-step with FntPrint.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;

namespace Recompiled {

    public static partial class SoTN_rdai
    {
        /// <summary>
        /// The method is kept out of line. It works only through the context registers and emulated
        /// memory, and the object pointer in A0 is the same one later passed to DestroyEntity_rdai.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_EntityStageNamePopup(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
            // The cast throws InvalidCastException if the runtime passes an IMemory that is not a
            // PSMemory; every access below goes through p.
            PSMemory p = (PSMemory)m;
            // Reserves a 168-byte frame. S0–S4 and RA are saved at 0x90–0xA4 and read back from
            // the same slots at L4, so every exit through L4 restores them.
            c.SP -= 168;
            p.WriteU32(c.SP + 0x98, c.S2);
            // S2 holds the object pointer for the whole call. All persistent state lives at
            // offsets of S2, while S0 walks the linked records.
            c.S2 = c.A0;
            p.WriteU32(c.SP + 0xA4, c.RA);
            p.WriteU32(c.SP + 0xA0, c.S4);
            p.WriteU32(c.SP + 0x9C, c.S3);
            p.WriteU32(c.SP + 0x94, c.S1);
            p.WriteU32(c.SP + 0x90, c.S0);

            // The 16-bit step selects the branch: 0 runs setup at L_Step0, 1 goes to the sub-step
            // table at L5, 2 to the countdown at L3 and 3 to the switch at L6. Any larger value
            // only reaches the print at L2.
            c.A0 = p.ReadU16(c.S2 + 0x2C);
            // A2 = 1 here, A1 = 2 below and A0 = the step are left untouched on the way to L6,
            // which compares the sub-step against these three registers. Reassigning them first
            // would change which sub-step runs.
            c.A2 = 1;
            if (c.A0 == c.A2) {
                c.V0 = (c.A0 < 2) ? 1u : 0u;
                goto L5;
            }
            c.V0 = (c.A0 < 2) ? 1u : 0u;
            if (c.V0 == 0) {
                c.A1 = 2;
            } else {
                c.A1 = 2u;
                // A step below 2 that is not 1 can only be 0 here, so this test never jumps and
                // control reaches L_Step0.
                if (c.A0 != 0u) {
                    goto L2;
                }
                goto L_Step0;
            }
            if (c.A0 == c.A1) {
                c.V0 = 3u;
                goto L3;
            }
            c.V0 = 3u;
            if (c.A0 != c.V0) {
                goto L2;
            }
            goto L6;

        L_Step0:
            c.V0 = 0x80090000;
            // A non-zero word at this global, or the non-zero byte tested next, sends the object
            // straight to L29 to be destroyed. The byte is the one L12 sets to 1, so once any
            // object has passed L12, later ones are removed during setup.
            c.V0 = p.ReadU32(c.V0 + 0x7914);
            if (c.V0 != 0) {
                goto L29;
            }
            c.V0 = 0x80040000u;
            c.V0 = p.ReadU8(c.V0 - 0x4212);
            if (c.V0 != 0) {
                goto L29;
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x0818;
            // Each call site loads RA with a fixed value before calling. The value saved in the
            // prologue is what restores the caller's RA at L4.
            c.RA = 2149310056;
            // The argument in A0 is a fixed address, not the object in S2.
            RDAI_InitializeEntity(c, m);
            c.A0 = 4;
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x57u;
            c.RA = 2149310080u;
            // Calls through a function pointer read from a global word, with 4 and 0x57 in A0 and
            // A1. The low 16 bits of the result, sign-extended, become the record index, and a
            // result of -1 (0xFFFF in the low half) sends the object to L29.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L29;
            }

            // Multiplies the index by 52 with shifts and adds: ((a*2 + a)*4 + a)*4. For index 3
            // that is ((6+3)*4+3)*4 = 156, so S0 = base + 156 and records sit 52 bytes apart.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FEC;
            c.S0 = c.V0 + c.V1;
            // The index is stored at +0x64 and the first record's address at +0x7C, the head later
            // used by L10, L15 and L16. Bit 0x800000 is ORed into the word at +0x34.
            c.V0 = p.ReadU32(c.S2 + 0x34);
            c.V1 = 0x800000;
            p.WriteU32(c.S2 + 0x64, c.A0);
            p.WriteU32(c.S2 + 0x7C, c.S0);
            c.V0 = c.V0 | c.V1;

            // Records are linked through their first word. The walk sets +0x32 to 8 on each record
            // until it reads a zero link, and both branches store +0x34 the same way; only the
            // walk is skipped when the head address is zero.
            if (c.S0 == 0) {
                p.WriteU32(c.S2 + 0x34, c.V0);
            } else {
                p.WriteU32(c.S2 + 0x34, c.V0);
                c.V0 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    p.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    c.S0 = p.ReadU32(c.S0);

                } while (c.S0 != 0);
            }
            // Restarts from the head and fills four records in two passes of the loop, two records
            // per pass. T4, T6, T3 and T5 are set inside the loop and stay live afterwards; the
            // sixth and seventh records reuse them, so changing them here changes those records
            // too.
            c.S0 = p.ReadU32(c.S2 + 0x7C);
            c.S1 = 0u;
            c.S3 = 0x11u;
            c.T7 = 0x19F;
            c.T2 = 4u;
            c.T1 = 0x78u;
            c.T0 = 0x28u;
            c.A3 = 0x0C;
            c.A2 = 0x9D;
            c.A1 = 0x80;
            c.A0 = 0xC5;
            c.V1 = 8;
            c.V0 = 192;

            while (true) {
                Interrupts.Poll(c, m);
                // V0 enters at 192 and S1 counts passes, so +0x26 gets 192 on the first pass and
                // 191 on the second. Both records of a pass share that value.
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1;
                c.T4 = 0x7C;
                c.T6 = 0x40;
                c.T3 = 0x68;

                // In each pair, the first record spans 0x0C to 0x80 in its +0x08/+0x20 and
                // +0x14/+0x2C fields and the second spans 0x80 to 0xF4. Both share 0x9D and 0xC5
                // in +0x0A/+0x16 and +0x22/+0x2E, and every field is written twice at paired
                // offsets.
                p.WriteU16(c.S0 + 0x1A, (ushort)c.S3);
                p.WriteU16(c.S0 + 0x0E, (ushort)c.T7);
                p.WriteU8(c.S0 + 0x24, (byte)c.T2);
                p.WriteU8(c.S0 + 0x0C, (byte)c.T2);

                p.WriteU8(c.S0 + 0x30, (byte)c.T1);
                p.WriteU8(c.S0 + 0x18, (byte)c.T1);
                
                p.WriteU8(c.S0 + 0x19, (byte)0x00);
                p.WriteU8(c.S0 + 0x0D, (byte)0x00);

                p.WriteU8(c.S0 + 0x31, (byte)c.T0);
                p.WriteU8(c.S0 + 0x25, (byte)c.T0);


                p.WriteU16(c.S0 + 0x08, (ushort)c.A3);
                p.WriteU16(c.S0 + 0x20, (ushort)c.A3);
                p.WriteU16(c.S0 + 0x0A, (ushort)c.A2);
                p.WriteU16(c.S0 + 0x16, (ushort)c.A2);
                p.WriteU16(c.S0 + 0x14, (ushort)c.A1);
                p.WriteU16(c.S0 + 0x2C, (ushort)c.A1);
                p.WriteU16(c.S0 + 0x22, (ushort)c.A0);
                p.WriteU16(c.S0 + 0x2E, (ushort)c.A0);
                p.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                p.WriteU16(c.S0 + 0x32, (ushort)c.V1);




                // Follows the link word to the second record of the pair.
                c.S0 = p.ReadU32(c.S0);
                c.T5 = 0xF4;

                p.WriteU16(c.S0 + 0x1A, (ushort)c.S3);
                p.WriteU16(c.S0 + 0x0E, (ushort)c.T7);
                p.WriteU8(c.S0 + 0x24, (byte)c.V1);
                p.WriteU8(c.S0 + 0x0C, (byte)c.V1);
                p.WriteU8(c.S0 + 0x30, (byte)c.T4);
                p.WriteU8(c.S0 + 0x18, (byte)c.T4);

                p.WriteU8(c.S0 + 0x19, (byte)c.T6);
                p.WriteU8(c.S0 + 0x0D, (byte)c.T6);

                p.WriteU8(c.S0 + 0x31, (byte)c.T3);
                p.WriteU8(c.S0 + 0x25, (byte)c.T3);

                p.WriteU16(c.S0 + 0x08, (ushort)c.A1);
                p.WriteU16(c.S0 + 0x20, (ushort)c.A1);
                p.WriteU16(c.S0 + 0x0A, (ushort)c.A2);
                p.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                // The loop test is computed between the stores. S1 reaches 2 after the second
                // pass, so exactly four records are filled and S0 is left on the fifth.
                c.V0 = (c.S1 < 2) ? 1u : 0u;
                p.WriteU16(c.S0 + 0x16, (ushort)c.A2);
                p.WriteU16(c.S0 + 0x14, (ushort)c.T5);
                p.WriteU16(c.S0 + 0x2C, (ushort)c.T5);
                p.WriteU16(c.S0 + 0x22, (ushort)c.A0);
                p.WriteU16(c.S0 + 0x2E, (ushort)c.A0);
                p.WriteU16(c.S0 + 0x32, (ushort)c.V1);

                c.S0 = p.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = 192;
            }

            // The fifth and sixth records repeat the layout of the first pair, except that +0x0E
            // becomes 0x19D and +0x26 is 0xBF (191). S1, T8, S4, T7 and S3 set in this stretch are
            // read later by the first strip loop without being set again.
            c.V0 = 192u;
            c.S1 = 0u;
            c.T8 = 0x11u;
            c.S4 = 0x19F;
            c.T2 = 0x11u;
            c.A2 = 0x19Du;
            c.V0 = 0x4u;
            // The fifth record's address is kept at +0x88. L9, L10 and L12 start from it, and L9
            // and L10 update it together with the record after it.
            p.WriteU32(c.S2 + 0x88, c.S0);
            p.WriteU8(c.S0 + 0x24, (byte)c.V0);
            p.WriteU8(c.S0 + 0x0C, (byte)c.V0);
            c.V0 = 0x78u;
            c.T1 = 0x28u;
            c.A1 = 0x0Cu;
            c.A0 = 0x9Du;
            p.WriteU8(c.S0 + 0x30, (byte)c.V0);
            p.WriteU8(c.S0 + 0x18, (byte)c.V0);
            c.V0 = 0x80;
            c.V1 = 0xC5;
            c.T0 = 0xBF;
            c.A3 = 8;
            p.WriteU16(c.S0 + 0x1A, (ushort)c.T2);
            p.WriteU16(c.S0 + 0x0E, (ushort)c.A2);
            p.WriteU8(c.S0 + 0x19, (byte)0x00);
            p.WriteU8(c.S0 + 0x0D, (byte)0x00);
            p.WriteU8(c.S0 + 0x31, (byte)c.T1);
            p.WriteU8(c.S0 + 0x25, (byte)c.T1);
            p.WriteU16(c.S0 + 0x08, (ushort)c.A1);
            p.WriteU16(c.S0 + 0x20, (ushort)c.A1);
            p.WriteU16(c.S0 + 0x0A, (ushort)c.A0);
            p.WriteU16(c.S0 + 0x16, (ushort)c.A0);
            p.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            p.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            p.WriteU16(c.S0 + 0x22, (ushort)c.V1);
            p.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
            p.WriteU16(c.S0 + 0x26, (ushort)c.T0);
            p.WriteU16(c.S0 + 0x32, (ushort)c.A3);

            c.S0 = p.ReadU32(c.S0);
            c.T7 = 0xCu;
            // The sixth record's +0x0E store still uses A2 = 0x19D. A2 is switched to 8 only
            // afterwards, for the +0x24/+0x0C bytes and later for the seventh record's +0x1C byte.
            p.WriteU16(c.S0 + 0x0E, (ushort)c.A2); 
            c.A2 = 8;
            p.WriteU16(c.S0 + 0x1A, (ushort)c.T2);
            p.WriteU8(c.S0 + 0x24, (byte)c.A2);
            p.WriteU8(c.S0 + 0x0C, (byte)c.A2);
            p.WriteU8(c.S0 + 0x30, (byte)c.T4);
            p.WriteU8(c.S0 + 0x18, (byte)c.T4);
            p.WriteU8(c.S0 + 0x19, (byte)c.T6);
            p.WriteU8(c.S0 + 0x0D, (byte)c.T6);
            p.WriteU8(c.S0 + 0x31, (byte)c.T3);
            p.WriteU8(c.S0 + 0x25, (byte)c.T3);
            p.WriteU16(c.S0 + 0x08, (ushort)c.V0); 
            p.WriteU16(c.S0 + 0x20, (ushort)c.V0);
            p.WriteU16(c.S0 + 0x0A, (ushort)c.A0); 
            p.WriteU16(c.S0 + 0x16, (ushort)c.A0);
            p.WriteU16(c.S0 + 0x14, (ushort)c.T5); 
            p.WriteU16(c.S0 + 0x2C, (ushort)c.T5);
            p.WriteU16(c.S0 + 0x22, (ushort)c.V1);
            p.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
            p.WriteU16(c.S0 + 0x26, (ushort)c.T0);
            p.WriteU16(c.S0 + 0x32, (ushort)c.A3);

            // The seventh record is kept at +0x84; L7, L8 and L28 reshape it.
            c.S0 = p.ReadU32(c.S0);
            c.S3 = 0x80;
            p.WriteU32(c.S2 + 0x84, c.S0);
            // The bytes written at +0x0C and +0x18 are read straight back so the same values can
            // be copied into +0x24 and +0x30 further down. This gives +0x24 = 0 and +0x30 = 0x40
            // (T6).
            p.WriteU8(c.S0 + 0x0C, (byte)0x00);
            c.V1 = p.ReadU8(c.S0 + 0x0C);
            c.A3 = 4;
            p.WriteU8(c.S0 + 0x18, (byte)c.T6);
            c.A0 = p.ReadU8(c.S0 + 0x18);
            c.V0 = 0x3u;
            p.WriteU8(c.S0 + 7, (byte)c.V0);
            c.V0 = 0x1Au;
            p.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
            c.V0 = 0x15F;
            p.WriteU16(c.S0 + 0x0E, (ushort)c.V0);
            c.V0 = 0xC0u;
            p.WriteU8(c.S0 + 0x0D, (byte)c.V0);
            p.WriteU8(c.S0 + 0x19, (byte)c.V0);
            c.V0 = 0xFFu;
            p.WriteU8(c.S0 + 0x25, (byte)c.V0);
            p.WriteU8(c.S0 + 0x31, (byte)c.V0);
            c.V0 = 0x9B;
            p.WriteU16(c.S0 + 0x0A, (ushort)c.V0);
            p.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.V0 = 0xC7;
            p.WriteU16(c.S0 + 0x22, (ushort)c.V0);
            p.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
            c.V0 = 0x10;
            p.WriteU16(c.S0 + 0x08, (ushort)c.A1);
            p.WriteU16(c.S0 + 0x20, (ushort)c.A1);
            p.WriteU16(c.S0 + 0x14, (ushort)c.T5);
            p.WriteU16(c.S0 + 0x2C, (ushort)c.T5);
            // Bytes +4..+6 (0x10, 0x28, 0) and +7 (3) are read back as one word and stored whole
            // at +0x10. Bytes +0x1C..+0x1E (8, 0, 0x38) are read, with whatever +0x1F holds, as
            // the word at +0x1C and stored at +0x28. Each byte store must come before its ReadU32
            // for the copy to carry the new values.
            p.WriteU8(c.S0 + 4, (byte)c.V0);
            p.WriteU8(c.S0 + 5, (byte)c.T1);
            p.WriteU8(c.S0 + 0x24, (byte)c.V1);
            p.WriteU8(c.S0 + 0x30, (byte)c.A0);
            p.WriteU8(c.S0 + 6, (byte)0x00);
            c.V1 = p.ReadU32(c.S0 + 4);
            c.V0 = 0x38;
            p.WriteU8(c.S0 + 0x1C, (byte)c.A2);
            p.WriteU8(c.S0 + 0x1D, (byte)0x00);
            p.WriteU8(c.S0 + 0x1E, (byte)c.V0);
            c.A0 = p.ReadU32(c.S0 + 0x1C);
            c.V0 = 0xB0;
            p.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            c.V0 = 0x1D;
            p.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            p.WriteU32(c.S0 + 0x10, c.V1);
            p.WriteU32(c.S0 + 0x28, c.A0);
            // From the eighth record on, the chain holds the strips. The first one is saved at
            // +0x8C, where L24, L21 and L28 start their walks.
            c.S0 = p.ReadU32(c.S0);
            c.A2 = 0x78;
            p.WriteU32(c.S2 + 0x8C, c.S0);
            // First strip loop: strip i (i = 0..39) spans 0x9D+i to 0x9E+i in +0x0A/+0x16 and
            // +0x22/+0x2E, and i to i+1 in the byte pairs +0x0D/+0x19 and +0x25/+0x31, across
            // 0x0C..0x80. For example, i = 39 gives 0xC4..0xC5 and bytes 39..40, so the 40 strips
            // cover 0x9D..0xC5, the span of the first record pair.
            c.V1 = c.S1 + 0x9Du;
            while (true) {
                Interrupts.Poll(c, m);
                // A1 keeps the pre-increment S1 for the +0x0D/+0x19 bytes, while V0 and S1 take
                // i+1 for +0x25/+0x31.
                c.A0 = c.S1 + 0x9Eu;
                c.A1 = c.S1;
                c.V0 = c.S1 + 1;
                c.S1 = c.V0;
                c.V0 = c.S1;
                p.WriteU8(c.S0 + 0x31, (byte)c.V0);
                p.WriteU8(c.S0 + 0x25, (byte)c.V0);
                c.V0 = 0xA8;
                p.WriteU16(c.S0 + 0x0A, (ushort)c.V1);
                p.WriteU16(c.S0 + 0x16, (ushort)c.V1);
                // Bytes +4..+6 become 0x78, 0x78 and 0xA8, and the word at +4 is read back three
                // times. The copies go to +0x10, +0x1C and +0x28, so all three slots get the same
                // word.
                p.WriteU8(c.S0 + 4, (byte)c.A2);
                p.WriteU8(c.S0 + 5, (byte)c.A2);
                p.WriteU8(c.S0 + 6, (byte)c.V0);
                c.V1 = p.ReadU32(c.S0 + 4);
                p.WriteU16(c.S0 + 0x22, (ushort)c.A0);
                p.WriteU16(c.S0 + 0x2E, (ushort)c.A0);
                c.A0 = p.ReadU32(c.S0 + 4);
                p.WriteU8(c.S0 + 0x19, (byte)c.A1);
                p.WriteU8(c.S0 + 0x0D, (byte)c.A1);
                c.A1 = p.ReadU32(c.S0 + 4);
                c.V0 = 0xC0;
                p.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                // The test uses the incremented S1, so exactly 40 strips are written and S0 ends
                // on the first record for the second loop.
                c.V0 = (c.S1 < 40) ? 1u : 0u;
                p.WriteU16(c.S0 + 0x1A, (ushort)c.T8);
                p.WriteU16(c.S0 + 0x0E, (ushort)c.S4);
                p.WriteU16(c.S0 + 0x08, (ushort)c.T7);
                p.WriteU16(c.S0 + 0x20, (ushort)c.T7);
                p.WriteU16(c.S0 + 0x14, (ushort)c.S3);
                p.WriteU16(c.S0 + 0x2C, (ushort)c.S3);
                p.WriteU8(c.S0 + 0x0C, (byte)c.A3);
                p.WriteU8(c.S0 + 0x24, (byte)c.A3);
                p.WriteU8(c.S0 + 0x30, (byte)c.A2);
                p.WriteU8(c.S0 + 0x18, (byte)c.A2);
                p.WriteU16(c.S0 + 0x32, (ushort)c.T7);
                p.WriteU32(c.S0 + 0x10, c.V1);
                p.WriteU32(c.S0 + 0x1C, c.A0);
                p.WriteU32(c.S0 + 0x28, c.A1);
                c.S0 = p.ReadU32(c.S0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V1 = c.S1 + 0x9Du;
            }
            // Second strip loop: same rows 0x9D+i..0x9E+i but across 0x80..0xF4, with +0x0C/+0x24
            // = 8, +0x18/+0x30 = 0x7C, and the +0x0D/+0x19 and +0x25/+0x31 bytes running
            // 0x40+i..0x41+i. Its 40 records bring the strips to 80 in all.
            c.V1 = c.S1 + 0x9Du;
            c.S1 = 0x0u;
            c.T4 = 0x11u;
            c.T3 = 0x80u;
            c.T2 = 0xF4u;
            c.T1 = 8u;
            c.T0 = 0x7Cu;
            c.A3 = 0x78u;
            c.V1 = c.S1 + 0x9D;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 0x9Eu;
                c.A1 = c.S1 + 0x40u;
                c.V0 = 0x19F;
                p.WriteU16(c.S0 + 0x0E, (ushort)c.V0);
                c.V0 = 0xA8;
                p.WriteU16(c.S0 + 0x0A, (ushort)c.V1);
                p.WriteU16(c.S0 + 0x16, (ushort)c.V1);
                p.WriteU8(c.S0 + 4, (byte)c.A3);
                p.WriteU8(c.S0 + 5, (byte)c.A3);
                p.WriteU8(c.S0 + 6, (byte)c.V0);
                c.V1 = p.ReadU32(c.S0 + 4);
                c.A2 = c.S1 + 0x41u;
                p.WriteU16(c.S0 + 0x22, (ushort)c.A0);
                p.WriteU16(c.S0 + 0x2E, (ushort)c.A0);
                c.A0 = p.ReadU32(c.S0 + 4);
                c.S1 = c.S1 + 1;
                p.WriteU8(c.S0 + 0x19, (byte)c.A1);
                p.WriteU8(c.S0 + 0x0D, (byte)c.A1);
                c.A1 = p.ReadU32(c.S0 + 4);
                c.V0 = 0xC0;
                p.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.V0 = 0xCu;
                p.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                c.V0 = (c.S1 < 40) ? 1u : 0u;
                p.WriteU16(c.S0 + 0x1A, (ushort)c.T4);
                p.WriteU16(c.S0 + 0x08, (ushort)c.T3);
                p.WriteU16(c.S0 + 0x20, (ushort)c.T3);
                p.WriteU16(c.S0 + 0x14, (ushort)c.T2);
                p.WriteU16(c.S0 + 0x2C, (ushort)c.T2);
                p.WriteU8(c.S0 + 0x0C, (byte)c.T1);
                p.WriteU8(c.S0 + 0x24, (byte)c.T1);
                p.WriteU8(c.S0 + 0x30, (byte)c.T0);
                p.WriteU8(c.S0 + 0x18, (byte)c.T0);
                p.WriteU8(c.S0 + 0x31, (byte)c.A2);
                p.WriteU8(c.S0 + 0x25, (byte)c.A2);
                p.WriteU32(c.S0 + 0x10, c.V1);
                p.WriteU32(c.S0 + 0x1C, c.A0);
                p.WriteU32(c.S0 + 0x28, c.A1);
                c.S0 = p.ReadU32(c.S0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V1 = c.S1 + 0x9Du;
            }

            c.V1 = c.S1 + 0x9Du;
            // Loads 0x20 into the timer at +0x80 and falls straight into the sub-step dispatch at
            // L5 in the same call.
            c.V0 = 0x20u;
            p.WriteU32(c.S2 + 0x80, c.V0);
        L5:
            c.V1 = p.ReadU16(c.S2 + 0x2E);
            c.V0 = (c.V1 < 5) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L2;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At + 0x11C4);
            uint jumpTarget = c.V0;
            if (jumpTarget <= 2149311364u) {
                if (jumpTarget == 2149311284u) {
                    goto L7;
                }
                if (jumpTarget == 2149311364u) {
                    goto L8;
                }
            }
            else {
                if (jumpTarget == 2149311516u) {
                    goto L9;
                }
                if (jumpTarget == 2149311660u) {
                    goto L10;
                }
                if (jumpTarget == 2149312036u) {
                    goto L12;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        L7:
            c.V0 = p.ReadU32(c.S2 + 0x80);
            if (c.V0 == 0u) {
                c.V0 = c.V0 - 1u;
            }
            else{
                c.V0 = c.V0 - 1u;
                p.WriteU32(c.S2 + 0x80, c.V0);
                goto L2;
            }
            c.S0 = p.ReadU32(c.S2 + 0x84);
            c.V0 = 0x80u;
            p.WriteU16(c.S0 + 0x20, (ushort)c.V0);
            p.WriteU16(c.S0 + 8, (ushort)c.V0);
            p.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            p.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            c.V0 = 0xB1;
            p.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            p.WriteU16(c.S0 + 0x0A, (ushort)c.V0);
            p.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
            p.WriteU16(c.S0 + 0x22, (ushort)c.V0);
            c.V0 = 0x15;
            p.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            goto L11;
        L8:
            c.S0 = p.ReadU32(c.S2 + 0x84);
            c.V0 = (uint)(short)p.ReadU16(c.S0 + 0x0A);
            c.V1 = c.V0;
            c.V0 = ((int)c.V0 < 0x9C) ? 1u : 0u;
            if (c.V0 != 0u) {
                c.A0 = 0;
            }
            else {
                c.A0 = 0u;
                c.A0 = 1;
                c.V0 = p.ReadU16(c.S0 + 0x22);
                c.V1 = c.V1 - 4;
                p.WriteU16(c.S0 + 0x0A, (ushort)c.V1);
                p.WriteU16(c.S0 + 0x16, (ushort)c.V1);
                c.V0 = c.V0 + 4;
                p.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                p.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
            }
            // From the 0x80/0xB1 values L7 writes, +0x0A goes 177, 173, ..., 153 over 6 calls and
            // +0x08 goes 128, 120, ..., 8 over 15 calls. The 16th call therefore finds nothing to
            // move and advances.
            c.V0 = (uint)(short)p.ReadU16(c.S0 + 8);
            c.V1 = c.V0;
            c.V0 = ((int)c.V0 < 13) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = c.A0 & 0xFF;
            } else {
                c.V0 = c.A0 & 0xFF;
                c.A0 = c.A0 | 1u;
                c.V0 = p.ReadU16(c.S0 + 0x14);
                c.V1 = c.V1 - 8;
                p.WriteU16(c.S0 + 8, (ushort)c.V1);
                p.WriteU16(c.S0 + 0x20, (ushort)c.V1);
                c.V0 = c.V0 + 8;
                p.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                p.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                c.V0 = c.A0 & 0xFF;
            }
            if (c.V0 != 0) {
                goto L2;
            }
            // On completion the timer and both levels at +0x90 and +0x92 are cleared before L13
            // increments the sub-step. L13 expects V0 to hold the current sub-step.
            c.V0 = p.ReadU16(c.S2 + 0x2E);
            p.WriteU32(c.S2 + 0x80, 0);
            p.WriteU16(c.S2 + 0x90, 0);
            p.WriteU16(c.S2 + 0x92, 0);
            goto L13;
        L9:
            c.V0 = p.ReadU16(c.S2 + 0x90);
            c.V0 = c.V0 + 3;
            p.WriteU16(c.S2 + 0x90, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 0x80) ? 1u : 0u;
            if (c.V0 != 0) {
                c.S1 = 0u;
            }
            else {
                c.S1 = 0u;
                c.V0 = p.ReadU16(c.S2 + 0x2E);
                c.V0 = c.V0 + 1;
                p.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
            }
            // The fifth and sixth records get +0x32 = 0x75 and the low byte of +0x90 in twelve
            // bytes: +4..+6, +0x10..+0x12, +0x1C..+0x1E and +0x28..+0x2A. The second record's
            // +0x32 is written just before its pass, at the bottom of the loop.
            c.S0 = p.ReadU32(c.S2 + 0x88);
            c.V1 = 0x75;
            p.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        L17:
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU8(c.S2 + 0x90);
            c.S1 = c.S1 + 1;
            p.WriteU8(c.S0 + 0x2A, (byte)c.V0);
            p.WriteU8(c.S0 + 0x29, (byte)c.V0);
            p.WriteU8(c.S0 + 0x28, (byte)c.V0);
            p.WriteU8(c.S0 + 0x1E, (byte)c.V0);
            p.WriteU8(c.S0 + 0x1D, (byte)c.V0);
            p.WriteU8(c.S0 + 0x1C, (byte)c.V0);
            p.WriteU8(c.S0 + 0x12, (byte)c.V0);
            p.WriteU8(c.S0 + 0x11, (byte)c.V0);
            p.WriteU8(c.S0 + 0x10, (byte)c.V0);
            p.WriteU8(c.S0 + 0x06, (byte)c.V0);
            p.WriteU8(c.S0 + 0x05, (byte)c.V0);
            p.WriteU8(c.S0 + 0x04, (byte)c.V0);
            // After exactly two passes control goes to L2.
            c.V0 = (c.S1 < 0x2) ? 1u : 0u;
            c.S0 = p.ReadU32(c.S0);
            if (c.V0 == 0) {
                goto L2;
            }
            p.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            goto L17;
        L10:
            c.V0 = p.ReadU16(c.S2 + 0x90);
            c.V0 = c.V0 - 0x2;
            p.WriteU16(c.S2 + 0x90, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                c.S1 = 0u;
            }
            else {
                c.S1 = 0u;
                p.WriteU16(c.S2 + 0x90, 0);
            }
            c.S0 = p.ReadU32(c.S2 + 0x88);
            c.V1 = 0x35;


        L18:
            Interrupts.Poll(c, m);
            p.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.V0 = p.ReadU8(c.S2 + 0x90);
            c.S1 = c.S1 + 1;

            p.WriteU8(c.S0 +  0x2A, (byte)c.V0);
            p.WriteU8(c.S0 +  0x29, (byte)c.V0);
            p.WriteU8(c.S0 +  0x28, (byte)c.V0);
            p.WriteU8(c.S0 +  0x1E, (byte)c.V0);
            p.WriteU8(c.S0 +  0x1D, (byte)c.V0);
            p.WriteU8(c.S0 +  0x1C, (byte)c.V0);
            p.WriteU8(c.S0 +  0x12, (byte)c.V0);
            p.WriteU8(c.S0 +  0x11, (byte)c.V0);
            p.WriteU8(c.S0 +  0x10, (byte)c.V0);
            p.WriteU8(c.S0 + 0x06, (byte)c.V0);
            p.WriteU8(c.S0 + 0x05, (byte)c.V0);
            p.WriteU8(c.S0 + 0x04, (byte)c.V0);

            c.V0 = (c.S1 < 0x2) ? 1u : 0u;
            c.S0 = p.ReadU32(c.S0);
            if (c.V0 != 0u) {
                goto L18;
            }
            // +0x92 moves the other way: while +0x90 is non-zero it becomes 0x80 minus +0x90, and
            // once +0x90 is zero it climbs by 4. At 0x80 or more it is pinned at 0x80 and the
            // sub-step advances. From 129, +0x90 = 127 gives +0x92 = 1, and so on down to 1 giving
            // 127; then +0x90 pins at 0, giving 131, pinned to 128, on the 65th call.
            c.V0 = (uint)(short)p.ReadU16(c.S2 + 0x90);
            if (c.V0 == 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = 0x80u;
                c.V0 = c.V0 - c.V1;
                goto L14;
            }    
            c.V0 = p.ReadU16(c.S2 + 0x92);
            c.V0 = c.V0 + 4;
        L14:
            p.WriteU16(c.S2 + 0x92, (ushort)c.V0);
            c.V0 = (uint)(short)p.ReadU16(c.S2 + 0x92);
            c.V0 = ((int)c.V0 < 0x80) ? 1u : 0u;
            if (c.V0 != 0) {
                c.S1 = 0u;
            }
            else {
                c.S1 = 0u;
                c.V0 = p.ReadU16(c.S2 + 0x2E);
                c.V1 = 0x80u;
                p.WriteU16(c.S2 + 0x92, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                p.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
            }
            // The first four records from +0x7C receive the low byte of +0x92 in the same twelve
            // bytes. The first two get +0x32 = 0x35 and the next two 0x15.
            c.S0 = p.ReadU32(c.S2 + 0x7C);
            c.V1 = 0x35;
        L19:
            Interrupts.Poll(c, m);
            p.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.V0 = p.ReadU8(c.S2 + 0x92);
            c.S1 = c.S1 + 1;

            p.WriteU8(c.S0 + 0x2A, (byte)c.V0);
            p.WriteU8(c.S0 + 0x29, (byte)c.V0);
            p.WriteU8(c.S0 + 0x28, (byte)c.V0);
            p.WriteU8(c.S0 + 0x1E, (byte)c.V0);
            p.WriteU8(c.S0 + 0x1D, (byte)c.V0);
            p.WriteU8(c.S0 + 0x1C, (byte)c.V0);
            p.WriteU8(c.S0 + 0x12, (byte)c.V0);
            p.WriteU8(c.S0 + 0x11, (byte)c.V0);
            p.WriteU8(c.S0 + 0x10, (byte)c.V0);
            p.WriteU8(c.S0 + 0x06, (byte)c.V0);
            p.WriteU8(c.S0 + 0x05, (byte)c.V0);
            p.WriteU8(c.S0 + 0x04, (byte)c.V0);

            c.V0 = (c.S1 < 0x2) ? 1u : 0u;
            c.S0 = p.ReadU32(c.S0);
            if (c.V0 != 0) {
                goto L19;
            }
            c.S1 = 0u;
            c.V1 = 0x15;
            p.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        L20:
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU8(c.S2 + 0x92);
            c.S1 = c.S1 + 1;

            p.WriteU8(c.S0 + 0x2A, (byte)c.V0);
            p.WriteU8(c.S0 + 0x29, (byte)c.V0);
            p.WriteU8(c.S0 + 0x28, (byte)c.V0);
            p.WriteU8(c.S0 + 0x1E, (byte)c.V0);
            p.WriteU8(c.S0 + 0x1D, (byte)c.V0);
            p.WriteU8(c.S0 + 0x1C, (byte)c.V0);
            p.WriteU8(c.S0 + 0x12, (byte)c.V0);
            p.WriteU8(c.S0 + 0x11, (byte)c.V0);
            p.WriteU8(c.S0 + 0x10, (byte)c.V0);
            p.WriteU8(c.S0 + 0x06, (byte)c.V0);
            p.WriteU8(c.S0 + 0x05, (byte)c.V0);
            p.WriteU8(c.S0 + 0x04, (byte)c.V0);

            c.V0 = (c.S1 < 0x2) ? 1u : 0u;
            c.S0 = p.ReadU32(c.S0);
            if (c.V0 == 0u) {
                goto L2;
            }
            p.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            goto L20;
        L12:
            c.S0 = p.ReadU32(c.S2 + 0x88);
            c.V0 = 8u;
            p.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = 0x40u;
            p.WriteU32(c.S2 + 0x80, c.V0);
            c.V0 = 0x2;
            p.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
            c.V0 = 0x1u;
            p.WriteU16(c.S2 + 0x2E, 0);
            c.At = 2147745792;
            p.WriteU8(c.At - 0x4212, (byte)c.V0);
            goto L2;
        L3:
            c.V0 = p.ReadU32(c.S2 + 0x80);
            c.V0 = c.V0 - 1u;
            if (c.V0 != 0) {
                p.WriteU32(c.S2 + 0x80, c.V0);
                goto L2;
            }
            p.WriteU32(c.S2 + 0x80, c.V0);
            c.V0 = 0x3u;
            p.WriteU16(c.S2 + 0x2E, 0);
            p.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
            goto L2;
        L6:
            c.V1 = p.ReadU16(c.S2 + 0x2E);
            if (c.V1 == c.A2) {
                c.V0 = (c.V1 < 2) ? 1u : 0u;
                goto L15;
            }
            c.V0 = (c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 == 0u) {
                    c.S1 = 0u;
                    goto L16;
                }
                c.S1 = 0u;
                goto L2;
            }
            if (c.V1 == c.A1) {
                goto L21;
            }
            if (c.V1 != c.A0) {
                goto L2;
            }
            goto L28;
        L16:
            c.S0 = p.ReadU32(c.S2 + 0x7C);
            c.S0 = p.ReadU32(c.S0);
            c.V1 = 0x15;
            c.S0 = p.ReadU32(c.S0);

        L22:
            Interrupts.Poll(c, m);
            p.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.V0 = p.ReadU8(c.S2 + 0x92);
            c.S1 = c.S1 + 1;
            p.WriteU8(c.S0 + 0x2A, (byte)c.V0);
            p.WriteU8(c.S0 + 0x29, (byte)c.V0);
            p.WriteU8(c.S0 + 0x28, (byte)c.V0);
            p.WriteU8(c.S0 + 0x1E, (byte)c.V0);
            p.WriteU8(c.S0 + 0x1D, (byte)c.V0);
            p.WriteU8(c.S0 + 0x1C, (byte)c.V0);
            p.WriteU8(c.S0 + 0x12, (byte)c.V0);
            p.WriteU8(c.S0 + 0x11, (byte)c.V0);
            p.WriteU8(c.S0 + 0x10, (byte)c.V0);
            p.WriteU8(c.S0 + 0x06, (byte)c.V0);
            p.WriteU8(c.S0 + 0x05, (byte)c.V0);
            p.WriteU8(c.S0 + 0x04, (byte)c.V0);
            c.V0 = (c.S1 < 0x2) ? 1u : 0u;
            c.S0 = p.ReadU32(c.S0);
            if (c.V0 != 0u) {
                goto L22;
            }

            // The decrement follows the write, so the written value lags by one call. From 0x80,
            // the 32nd call leaves 0 and the 33rd writes 0, goes to -4, pins at 0 and advances the
            // sub-step.
            c.V0 = p.ReadU16(c.S2 + 0x92);
            c.V0 = c.V0 - 0x4;
            p.WriteU16(c.S2 + 0x92, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                goto L2;
            }

            c.V0 = p.ReadU16(c.S2 + 0x2E);
            p.WriteU16(c.S2 + 0x92, 0);
            goto L13;
        L15:
            c.S0 = p.ReadU32(c.S2 + 0x7C);
            c.S1 = 0u;
            c.V1 = 0x8u;
            c.S1 = c.S1 + 1;
        L23:
            Interrupts.Poll(c, m);

            c.V0 = (c.S1 < 0x4) ? 1u : 0u;
            p.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.S0 = p.ReadU32(c.S0);
            if (c.V0 == 0) {
                goto L24;
            }
            c.S1 = c.S1 + 1;
            goto L23;

        L24:
            c.S1 = c.S1 + 1;
            // L24 resets the 80 strips from +0x8C in four loops of 20. Each strip gets 0x80 in
            // bytes +4..+6, that word copied to +0x10, +0x1C and +0x28, +0x2B = 0, +0x32 = 0x35,
            // and a Random_rdai value masked to 0..3 in +0x1F.
            c.S0 = p.ReadU32(c.S2 + 0x8C);
            c.S1 = 0u;
            c.S3 = 0x80u;
            c.S4 = 0x35u;
            c.A1 = c.S1 << 2;
            while (true) {
                Interrupts.Poll(c, m);
                p.WriteU8(c.S0 + 4, (byte)c.S3);
                p.WriteU8(c.S0 + 5, (byte)c.S3);
                p.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V0 = p.ReadU32(c.S0 + 4);
                c.V1 = p.ReadU32(c.S0 + 4);
                c.A0 = p.ReadU32(c.S0 + 4);
                c.S1 = c.S1 + 1;
                p.WriteU32(c.S0 + 0x10, c.V0);
                p.WriteU32(c.S0 + 0x1C, c.V1);
                p.WriteU32(c.S0 + 0x28, c.A0);
                // The +0x13 byte is four times the loop index: 0, 4, ..., 76 over this loop's 20
                // strips.
                p.WriteU8(c.S0 + 0x13, (byte)c.A1);
                c.RA = 2149312432u;
                // Random_rdai overwrites V0, so the loop test is computed only after its result
                // has been masked and stored.
                Random_rdai(c, m);
                c.V0 = c.V0 & 3;
                p.WriteU8(c.S0 + 0x1F, (byte)c.V0);
                c.V0 = (c.S1 < 0x14) ? 1u : 0u;
                p.WriteU8(c.S0 + 0x2B, (byte)0);
                p.WriteU16(c.S0 + 0x32, (ushort)c.S4);
                c.S0 = p.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.A1 = c.S1 << 2;
            }
            c.A1 = c.S1 << 2;
            c.S1 = 0u;
            c.S3 = 0x80u;
            c.V0 = 0x14u;
            while (true) {
                Interrupts.Poll(c, m);
                // Here +0x13 gets the negation of (20 - i) * 4 as a byte: i = 0 gives -80 (0xB0)
                // and i = 19 gives -4 (0xFC). Across each 40-strip half the byte therefore runs
                // 0..76, then -80..-4.
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1;
                c.V0 = c.V0 << 2;
                p.WriteU8(c.S0 + 0x4, (byte)c.S3);
                p.WriteU8(c.S0 + 5, (byte)c.S3);
                p.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V1 = p.ReadU32(c.S0 + 4);
                c.A0 = p.ReadU32(c.S0 + 4);
                c.A1 = p.ReadU32(c.S0 + 4);
                c.V0 = 0u - c.V0;
                p.WriteU32(c.S0 + 0x10, c.V1);
                p.WriteU32(c.S0 + 0x1C, c.A0);
                p.WriteU32(c.S0 + 0x28, c.A1);
                p.WriteU8(c.S0 + 0x13, (byte)c.V0);
                c.RA = 2149312536u;
                Random_rdai(c, m);
                c.V0 = c.V0 & 3;
                p.WriteU8(c.S0 + 0x1F, (byte)c.V0);
                c.V0 = 0x35;
                p.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                c.V0 = (c.S1 < 0x14) ? 1u : 0u;
                p.WriteU8(c.S0 + 0x2B, (byte)0);
                c.S0 = p.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = 0x14;
            }
            // The third and fourth loops repeat the first two for strips 40..79.
            c.V0 = 0x14;
            c.S1 = 0u;
            c.S3 = 0x80u;
            c.S4 = 0x35u;
            c.A1 = c.S1 << 2;
            while (true) {
                Interrupts.Poll(c, m);
                p.WriteU8(c.S0 + 0x4, (byte)c.S3);

                p.WriteU8(c.S0 + 5, (byte)c.S3);
                p.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V0 = p.ReadU32(c.S0 + 4);
                c.V1 = p.ReadU32(c.S0 + 4);
                c.A0 = p.ReadU32(c.S0 + 4);
                c.S1 = c.S1 + 1;
                p.WriteU32(c.S0 + 0x10, c.V0);
                p.WriteU32(c.S0 + 0x1C, c.V1);
                p.WriteU32(c.S0 + 0x28, c.A0);
                p.WriteU8(c.S0 + 0x13, (byte)c.A1);
                c.RA = 2149312636u;
                Random_rdai(c, m);
                c.V0 = c.V0 & 3;
                p.WriteU8(c.S0 + 0x1F, (byte)c.V0);
                c.V0 = (c.S1 < 0x14) ? 1u : 0u;
                p.WriteU8(c.S0 + 0x2B, (byte)0);
                p.WriteU16(c.S0 + 0x32, (ushort)c.S4);
                c.S0 = p.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.A1 = c.S1 << 2;
            }
            c.A1 = c.S1 << 2;
            c.S1 = 0u;
            c.S3 = 0x80u;
            c.V0 = 0x14u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1;
                c.V0 = c.V0 << 2;
                p.WriteU8(c.S0 + 0x4, (byte)c.S3);
                p.WriteU8(c.S0 + 5, (byte)c.S3);
                p.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V1 = p.ReadU32(c.S0 + 4);
                c.A0 = p.ReadU32(c.S0 + 4);
                c.A1 = p.ReadU32(c.S0 + 4);
                c.V0 = 0u - c.V0;
                p.WriteU32(c.S0 + 0x10, c.V1);
                p.WriteU32(c.S0 + 0x1C, c.A0);
                p.WriteU32(c.S0 + 0x28, c.A1);
                p.WriteU8(c.S0 + 0x13, (byte)c.V0);
                c.RA = 2149312740u;
                Random_rdai(c, m);
                c.V0 = c.V0 & 3;
                p.WriteU8(c.S0 + 0x1F, (byte)c.V0);
                c.V0 = 0x35;
                p.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                c.V0 = (c.S1 < 0x14) ? 1u : 0u;
                p.WriteU8(c.S0 + 0x2B, (byte)0);
                c.S0 = p.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = 0x14;
            }
            c.V0 = 0x14;
            // Loads the 0x70 countdown used by L21 and advances the sub-step through L13, with V0
            // holding the current one.
            c.V0 = p.ReadU16(c.S2 + 0x2E);
            c.V1 = 0x70;
            p.WriteU32(c.S2 + 0x80, c.V1);
            goto L13;
        L21:
            c.S0 = p.ReadU32(c.S2 + 0x8C);
            if (c.S0 != 0) {
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149312816;
                    RDAI_StageNamePopupDissolver(c, m);
                    c.S0 = p.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            c.V0 = p.ReadU32(c.S2 + 0x80);
            c.V0 = c.V0 - 1u;
            if (c.V0 != 0) {
                p.WriteU32(c.S2 + 0x80, c.V0);
                goto L2;
            }
            p.WriteU32(c.S2 + 0x80, c.V0);
        L11:
            c.V0 = p.ReadU16(c.S2 + 0x2E);
        L13:
            c.V0 = c.V0 + 1;
            p.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
            goto L2;
        L28:
            c.S0 = p.ReadU32(c.S2 + 0x8C);
            if (c.S0 != 0) {
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149312896u;
                    RDAI_StageNamePopupDissolver(c, m);
                    c.S0 = p.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            c.S0 = p.ReadU32(c.S2 + 0x84);
            c.V0 = p.ReadU16(c.S0 + 0x0A);
            c.V1 = p.ReadU16(c.S0 + 0x8);
            c.V0 = c.V0 + 0x2u;
            p.WriteU16(c.S0 + 0x0A, (ushort)c.V0);
            p.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 0x22);
            c.V1 = c.V1 - 0x2u;
            p.WriteU16(c.S0 + 0x08, (ushort)c.V1);
            c.V1 = p.ReadU16(c.S0 + 0x20);
            c.A0 = (uint)(short)p.ReadU16(c.S0 + 0x0A);
            c.V0 = c.V0 - 0x2u;
            p.WriteU16(c.S0 + 0x22, (ushort)c.V0);
            p.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 0x14);
            c.V1 = c.V1 - 2;
            p.WriteU16(c.S0 + 0x20, (ushort)c.V1);
            c.V1 = (uint)(short)p.ReadU16(c.S0 + 0x22);
            c.V0 = c.V0 + 2;
            p.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 0x2C);
            // Once signed +0x22 drops below signed +0x0A the object is destroyed; +0x2C is stored
            // on both paths. With +0x0A = 153 and +0x22 = 201, the gap closes by 4 per call: after
            // 12 calls both are 177, and the 13th gives 179 and 175 and destroys it.
            c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
            c.V0 = c.V0 + 2;
            if (c.V1 == 0) {
                p.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                goto L2;
            }
            p.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        L29:
            c.A0 = c.S2;
            c.RA = 2149313024u;
            DestroyEntity_rdai(c, m);
            goto L4;
        L2:
            c.A1 = p.ReadU16(c.S2 + 0x2C);
            c.A0 = 0x801B0000;
            c.A0 = c.A0 + 0x11A4;
            c.RA = 2149313052u;
            SoTN_main.FntPrint(c, m);
            c.A1 = p.ReadU16(c.S2 + 0x2E);
            c.A0 = 0x801B0000;
            c.A0 = c.A0 + 0x11B4;
            c.RA = 2149313072u;
            SoTN_main.FntPrint(c, m);
        L4:
            c.RA = p.ReadU32(c.SP + 0xA4);
            c.S4 = p.ReadU32(c.SP + 0xA0);

            c.S3 = p.ReadU32(c.SP + 0x9C);
            c.S2 = p.ReadU32(c.SP + 0x98);
            c.S1 = p.ReadU32(c.SP + 0x94);
            c.S0 = p.ReadU32(c.SP + 0x90);
            c.SP = c.SP + 0xA8;
        }
    }
}
