/*
 * Five routines each take a record address in A0 and run one call of a small step machine keyed by
 * the 16-bit value at offset 44 of that record. On step 0 they set the record up; on later steps
 * they add to its values, animate it, spawn records from it or destroy it. They share one layout:
 * the 32-bit values at 8 and 12 are set in pairs, and 8192 or 10240 is added to 12 on every call
 * of the repeating steps. The 16-bit values at 2 and 6 go, sign-extended, to a function pointer
 * read from a global word. func_801D9634 follows an address stored at offset 136, which is the
 * offset func_801D9228 fills on the record it spawns on step 0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno4
    {
        /// <summary>
        /// Runs one call of the step machine for the record passed in A0, which S1 holds for the
        /// whole call. Step 1 adds to the values at 12 and 30, calls the function pointer and may
        /// copy the record into a new one and destroy itself. Step 0 sets the record up and spawns
        /// a linked record. Step 2 spawns three records once, then animates until
        /// RNO4_AnimateEntity returns 0. Any other step value only restores the frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D9228(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            // Opens an 80-byte frame: slots 56 to 76 hold S0 to S4 and RA, and the word at SP+16
            // is the output the function-pointer call fills in.
            c.SP = c.SP - 80u;
            a.WriteU32(c.SP + 60u, c.S1);
            // S1 keeps the record address across every call below, because A0 is reused for
            // arguments.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 76u, c.RA);
            a.WriteU32(c.SP + 72u, c.S4);
            a.WriteU32(c.SP + 68u, c.S3);
            a.WriteU32(c.SP + 64u, c.S2);
            a.WriteU32(c.SP + 56u, c.S0);
            // The step is read as unsigned 16 bits, so the later signed test against 2 admits only
            // 0. A value of 1 is taken here, 2 in the last branch, and any other value falls
            // through to the epilogue.
            c.A0 = a.ReadU16(c.S1 + 44u);
            c.V1 = 1u;
            if (c.A0 == c.V1)
            {
                c.V0 = ((int)(c.A0) < (int)(2u)) ? 1u : 0u;
                c.RA = 2149421848u;
                Dispatcher.Call(c, m, 2149374384u);
                // After the fixed dispatched routine, 8192 is added to the 32-bit value at 12 on
                // every step-1 call.
                c.V0 = a.ReadU32(c.S1 + 12u);
                c.V1 = 2147745792u;
                c.V1 = a.ReadU32(c.V1 - 13928u);
                c.V0 = (uint)(c.V0 + 8192u);
                a.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = a.ReadU16(c.S1 + 30u);
                // Only bit 1 of the global word decides which of the two values is stored at 22
                // below.
                c.V1 = (uint)(c.V1 & 2u);
                // The 16-bit value at 30 grows by 128 per call and wraps at 16 bits when stored.
                c.V0 = (uint)(c.V0 + 128u);
                a.WriteU16(c.S1 + 30u, (ushort)(c.V0));
                if (c.V1 != 0u)
                    c.V0 = 552u;
                else
                    c.V0 = 33126u;
                a.WriteU16(c.S1 + 22u, (ushort)(c.V0));
                // Arguments for the function-pointer call: A0 and A1 are the sign-extended values
                // at 2 and 6, with 4 added to A1. A2 points at the output word at SP+16 and A3 is
                // 0. The pointer itself is reloaded from a global word on each call.
                c.A2 = (uint)(c.SP + 16u);
                c.A3 = 0u;
                c.A1 = (uint)(short)a.ReadU16(c.S1 + 6u);
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 2u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14404u);
                c.A1 = (uint)(c.A1 + 4u);
                c.RA = 2149421940u;
                Dispatcher.Call(c, m, c.V0);
                // Bit 0 of the word the call wrote at SP+16 decides whether func_801CE23C is
                // called with 2.
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = (uint)(c.V0 & 1u);
                if (c.V0 != 0u)
                {
                    c.A0 = 2u;
                    c.RA = 2149421968u;
                    func_801CE23C(c, m);
                }
                // Set as soon as the copy path starts, so the later byte-72 check is skipped even
                // when allocation fails on that path.
                bool bounced = false;
                c.V1 = a.ReadU16(c.S1 + 60u);
                c.V0 = 2u;
                // The copy path needs the value at 60 to differ from 2 and at least one of the low
                // two bits of byte 72 to be set.
                if (c.V1 != c.V0)
                {
                    c.V0 = a.ReadU8(c.S1 + 72u);
                    c.V0 = (uint)(c.V0 & 3u);
                    // 4294836224 is -131072 as a 32-bit two's-complement value; it is added to the
                    // value at 12 below.
                    c.V1 = 4294836224u;
                    if (c.V0 != 0u)
                    {
                        bounced = true;
                        c.A0 = 2147942400u;
                        c.A0 = (uint)(c.A0 + 19288u);
                        c.V0 = a.ReadU32(c.S1 + 8u);
                        c.A1 = (uint)(c.A0 + 2820u);
                        // The value at 8 is negated and byte 72 cleared before the copy, so the
                        // copy starts with both already changed.
                        c.V0 = (uint)(0u - c.V0);
                        a.WriteU32(c.S1 + 8u, c.V0);
                        c.V0 = a.ReadU32(c.S1 + 12u);
                        a.WriteU8(c.S1 + 72u, (byte)(0u));
                        c.V0 = (uint)(c.V0 + c.V1);
                        a.WriteU32(c.S1 + 12u, c.V0);
                        c.RA = 2149422048u;
                        // If allocation returns 0, the record stays in place with its changed
                        // values and nothing else happens this call.
                        RNO4_AllocEntity(c, m);
                        c.S0 = c.V0;
                        if (c.S0 != 0u)
                        {
                            c.A0 = c.S0;
                            c.RA = 2149422068u;
                            DestroyEntity_rno4(c, m);
                            c.A3 = c.S0;
                            c.A2 = c.S1;
                            // Copies 188 bytes from the record to the new one. The loop moves 16
                            // bytes per pass and stops after the pass that ends at offset 176,
                            // which makes 11 passes. The last 12 bytes are copied after the loop.
                            c.T0 = (uint)(c.S1 + 176u);
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = a.ReadU32(c.A2);
                                c.V1 = a.ReadU32(c.A2 + 4u);
                                c.A0 = a.ReadU32(c.A2 + 8u);
                                c.A1 = a.ReadU32(c.A2 + 12u);
                                a.WriteU32(c.A3, c.V0);
                                a.WriteU32(c.A3 + 4u, c.V1);
                                a.WriteU32(c.A3 + 8u, c.A0);
                                a.WriteU32(c.A3 + 12u, c.A1);
                                c.A2 = (uint)(c.A2 + 16u);
                                if (c.A2 == c.T0)
                                    break;
                                c.A3 = (uint)(c.A3 + 16u);
                            }
                            // Brings A3 level with A2, because the break skipped the increment on
                            // the last pass; the tail then writes offsets 176 to 187.
                            c.A3 = (uint)(c.A3 + 16u);
                            c.V0 = a.ReadU32(c.A2);
                            c.V1 = a.ReadU32(c.A2 + 4u);
                            c.A0 = a.ReadU32(c.A2 + 8u);
                            a.WriteU32(c.A3, c.V0);
                            a.WriteU32(c.A3 + 4u, c.V1);
                            a.WriteU32(c.A3 + 8u, c.A0);
                            // These writes come after the block copy, so they replace the values
                            // copied from the source record.
                            c.V0 = 67u;
                            a.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                            c.V0 = 2u;
                            a.WriteU16(c.S0 + 60u, (ushort)(c.V0));
                            c.V0 = 32768u;
                            a.WriteU16(c.S0 + 66u, (ushort)(c.V0));
                            c.V0 = 16u;
                            a.WriteU8(c.S0 + 73u, (byte)(c.V0));
                            c.V0 = 4u;
                            a.WriteU16(c.S0 + 88u, (ushort)(c.V0));
                            c.V0 = 1u;
                            a.WriteU16(c.S0 + 106u, (ushort)(c.V0));
                            c.V0 = a.ReadU8(c.S0 + 25u);
                            c.V1 = 201326592u;
                            a.WriteU16(c.S0 + 178u, (ushort)(0u));
                            a.WriteU32(c.S0 + 52u, c.V1);
                            // Sets bit 2 of the copy's byte 25 and keeps its other bits.
                            c.V0 = (uint)(c.V0 | 4u);
                            a.WriteU8(c.S0 + 25u, (byte)(c.V0));
                            c.V0 = 2147745792u;
                            // Calls through a second global function-pointer word, with the copy
                            // in A0.
                            c.V0 = a.ReadU32(c.V0 - 14332u);
                            c.A0 = c.S0;
                            c.RA = 2149422240u;
                            Dispatcher.Call(c, m, c.V0);
                            // The source record is destroyed last, after every read from it is
                            // done.
                            c.A0 = c.S1;
                            c.RA = 2149422608u;
                            DestroyEntity_rno4(c, m);
                        }
                    }
                }
                if (!bounced)
                {
                    // When the copy path did not run, any nonzero byte 72 calls func_801CE23C with
                    // 2.
                    c.V0 = a.ReadU8(c.S1 + 72u);
                    if (c.V0 != 0u)
                    {
                        c.A0 = 2u;
                        c.RA = 2149422272u;
                        func_801CE23C(c, m);
                    }
                }
            }
            else
            {
                c.V0 = ((int)(c.A0) < (int)(2u)) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.A0 == 0u)
                    {
                        c.A0 = 2149056512u;
                        c.A0 = (uint)(c.A0 + 3020u);
                        c.RA = 2149421716u;
                        RNO4_InitializeEntity(c, m);
                        c.V0 = 36u;
                        a.WriteU16(c.S1 + 86u, (ushort)(c.V0));
                        c.A0 = 2148007936u;
                        c.A0 = (uint)(c.A0 - 10152u);
                        // RNO4_AllocEntity gets A0 and A1 = A0 + 6016. The step-0 and step-2
                        // spawns here and the spawns in func_801D9774_rno4 all pass this same
                        // pair.
                        c.A1 = (uint)(c.A0 + 6016u);
                        c.RA = 2149421740u;
                        RNO4_AllocEntity(c, m);
                        c.S0 = c.V0;
                        // A0 is set to 75 before the null check, so it is ready as the first
                        // argument to RNO4_CreateEntityFromCurrentEntity, with the new record in
                        // A1.
                        c.A0 = 75u;
                        if (c.S0 != 0u)
                        {
                            c.A1 = c.S0;
                            c.RA = 2149421760u;
                            RNO4_CreateEntityFromCurrentEntity(c, m);
                            // The new record stores the spawner's address at offset 136 and gets
                            // the spawner's value at 36 plus one.
                            a.WriteU32(c.S0 + 136u, c.S1);
                            c.V0 = a.ReadU16(c.S1 + 36u);
                            c.V0 = (uint)(c.V0 + 1u);
                            a.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                        }
                        // The value at 8 is 131072 when the 16-bit value at 48 is nonzero and
                        // 65536 otherwise, and it is negated when the value at 20 is 0. The value
                        // at 12 starts at -131072. For example, 48 = 0 and 20 = 0 give 8 = -65536.
                        c.V0 = a.ReadU16(c.S1 + 48u);
                        if (c.V0 != 0u)
                            c.V0 = 131072u;
                        else
                            c.V0 = 65536u;
                        a.WriteU32(c.S1 + 8u, c.V0);
                        c.V1 = a.ReadU16(c.S1 + 20u);
                        c.V0 = 4294836224u;
                        a.WriteU32(c.S1 + 12u, c.V0);
                        if (c.V1 == 0u)
                        {
                            c.V0 = a.ReadU32(c.S1 + 8u);
                            c.V0 = (uint)(0u - c.V0);
                            a.WriteU32(c.S1 + 8u, c.V0);
                        }
                    }
                }
                else
                {
                    c.V0 = 2u;
                    // Step 2 acts only while the sub-step at 46 is 0 or 1; V1 still holds 1 from
                    // the step test above.
                    if (c.A0 == c.V0)
                    {
                        c.V0 = a.ReadU16(c.S1 + 46u);
                        if (c.V0 == 0u || c.V0 == c.V1)
                        {
                            // Sub-step 0 runs once: it sets fields, spawns three records and moves
                            // the sub-step to 1.
                            if (c.V0 == 0u)
                            {
                                c.V1 = a.ReadU16(c.S1 + 60u);
                                c.V0 = 4294934534u;
                                a.WriteU16(c.S1 + 84u, (ushort)(c.V0));
                                c.V0 = 556u;
                                a.WriteU16(c.S1 + 22u, (ushort)(c.V0));
                                // A0 is still 2 here, so a value of 2 at 60 changes 22 from 556 to
                                // 557. Otherwise 60 is set to 1 and 22 keeps 556.
                                if (c.V1 == c.A0)
                                {
                                    c.V0 = 557u;
                                    a.WriteU16(c.S1 + 22u, (ushort)(c.V0));
                                }
                                else
                                {
                                    c.V0 = 1u;
                                    a.WriteU16(c.S1 + 60u, (ushort)(c.V0));
                                }
                                // S3 counts spawn attempts. S2 is the byte offset of the current
                                // entry in a table of 16-bit pairs, 4 bytes per entry.
                                c.S3 = 0u;
                                c.S4 = 2148007936u;
                                c.S4 = (uint)(c.S4 - 10152u);
                                c.S2 = 0u;
                                c.V0 = 78u;
                                a.WriteU16(c.S1 + 90u, (ushort)(c.V0));
                                c.V0 = 1u;
                                a.WriteU16(c.S1 + 86u, (ushort)(c.V0));
                                c.V0 = 48u;
                                a.WriteU8(c.S1 + 24u, (byte)(c.V0));
                                c.V0 = 20u;
                                a.WriteU8(c.S0 + 25u, (byte)(0u));
                                a.WriteU8(c.S1 + 71u, (byte)(c.V0));
                                a.WriteU8(c.S1 + 70u, (byte)(c.V0));
                                // Three attempts are made whether or not allocation succeeds: S3
                                // is incremented before the null check, and the loop ends once it
                                // reaches 3. A failed attempt still uses up its table entry, so
                                // entry k always goes to attempt k.
                                while (true)
                                {
                                    Interrupts.Poll(c, m);
                                    c.A0 = c.S4;
                                    c.A1 = (uint)(c.S4 + 6016u);
                                    c.RA = 2149422424u;
                                    RNO4_AllocEntity(c, m);
                                    c.S0 = c.V0;
                                    c.S3 = (uint)(c.S3 + 1u);
                                    if (c.S0 != 0u)
                                    {
                                        c.A0 = 2u;
                                        c.A1 = c.S1;
                                        c.A2 = c.S0;
                                        c.RA = 2149422452u;
                                        // Each new record is made from the current one with
                                        // argument 2, gets 1 at 48 and has the table pair added to
                                        // its values at 2 and 6. For S2 = 4, that pair sits at
                                        // table offsets 10264 and 10266.
                                        RNO4_CreateEntityFromEntity(c, m);
                                        c.V0 = 1u;
                                        a.WriteU16(c.S0 + 48u, (ushort)(c.V0));
                                        c.V0 = a.ReadU16(c.S0 + 2u);
                                        c.At = 2149056512u;
                                        c.At = (uint)(c.At + c.S2);
                                        c.V1 = a.ReadU16(c.At + 10260u);
                                        c.V0 = (uint)(c.V0 + c.V1);
                                        a.WriteU16(c.S0 + 2u, (ushort)(c.V0));
                                        c.V0 = a.ReadU16(c.S0 + 6u);
                                        c.At = 2149056512u;
                                        c.At = (uint)(c.At + c.S2);
                                        c.V1 = a.ReadU16(c.At + 10262u);
                                        c.V0 = (uint)(c.V0 + c.V1);
                                        a.WriteU16(c.S0 + 6u, (ushort)(c.V0));
                                    }
                                    c.V0 = ((int)(c.S3) < (int)(3u)) ? 1u : 0u;
                                    if (c.V0 == 0u)
                                        break;
                                    c.S2 = (uint)(c.S2 + 4u);
                                }
                                c.S2 = (uint)(c.S2 + 4u);
                                c.A0 = 1627u;
                                c.RA = 2149422536u;
                                // Calls RNO4_PlaySfxPositional with 1627 once, then moves the
                                // sub-step to 1 so this block does not run again.
                                RNO4_PlaySfxPositional(c, m);
                                c.V0 = a.ReadU16(c.S1 + 46u);
                                c.V0 = (uint)(c.V0 + 1u);
                                a.WriteU16(c.S1 + 46u, (ushort)(c.V0));
                            }
                            // Runs on sub-steps 0 and 1 alike: an unsigned value of 6 or more at
                            // 80 clears the value at 60.
                            c.V0 = a.ReadU16(c.S1 + 80u);
                            c.V0 = (c.V0 < 6u) ? 1u : 0u;
                            if (c.V0 == 0u)
                                a.WriteU16(c.S1 + 60u, (ushort)(0u));
                            c.A0 = 2149056512u;
                            c.A0 = (uint)(c.A0 + 10208u);
                            c.A1 = c.S1;
                            c.RA = 2149422592u;
                            // RNO4_AnimateEntity gets a table address and the record; a return of
                            // 0 destroys the record.
                            RNO4_AnimateEntity(c, m);
                            if (c.V0 == 0u)
                            {
                                c.A0 = c.S1;
                                c.RA = 2149422608u;
                                DestroyEntity_rno4(c, m);
                            }
                        }
                    }
                }
            }
            // Restores the saved registers from the slots the prologue used and releases the
            // 80-byte frame.
            c.RA = a.ReadU32(c.SP + 76u);
            c.S4 = a.ReadU32(c.SP + 72u);
            c.S3 = a.ReadU32(c.SP + 68u);
            c.S2 = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = (uint)(c.SP + 80u);
        }
        /// <summary>
        /// Follows the record whose address is stored at offset 136. Each call copies that record's
        /// values at 20, 2 and 6, then adjusts 2 and 6 using a table of signed byte pairs. Steps 0
        /// and 1 both run this, and step 0 first calls RNO4_InitializeEntity. Other step values do
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D9634(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            if (c.V1 == 0u || c.V1 == c.V0)
            {
                if (c.V1 == 0u)
                {
                    c.A0 = 2149056512u;
                    c.A0 = (uint)(c.A0 + 2996u);
                    c.RA = 2149422708u;
                    RNO4_InitializeEntity(c, m);
                }
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 9744u);
                c.A1 = c.S0;
                c.RA = 2149422724u;
                RNO4_AnimateEntity(c, m);
                // A1 holds the linked record for every read below.
                c.A1 = a.ReadU32(c.S0 + 136u);
                c.V0 = a.ReadU16(c.A1 + 20u);
                a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
                c.V0 = a.ReadU16(c.A1 + 2u);
                a.WriteU16(c.S0 + 2u, (ushort)(c.V0));
                c.A0 = a.ReadU16(c.A1 + 6u);
                a.WriteU16(c.S0 + 6u, (ushort)(c.A0));
                // The linked record's value at 86 is read sign-extended. When it equals 36, only 8
                // is subtracted from the copied value at 6, and both the table path and the
                // destroy check are skipped.
                c.V1 = (uint)(short)a.ReadU16(c.A1 + 86u);
                c.V0 = 36u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)(c.A0 - 8u);
                    a.WriteU16(c.S0 + 6u, (ushort)(c.V0));
                }
                else
                {
                    c.V0 = (uint)(c.A0 - 8u);
                    c.At = 2149056512u;
                    c.At = (uint)(c.At + c.V1);
                    // A byte table indexed by the linked value at 86 gives an entry number, and 0
                    // also clears this record's value at 86. The entry number times 2 selects a
                    // byte pair in a second table, so entry 3 reads bytes 6 and 7.
                    c.V1 = a.ReadU8(c.At + 10472u);
                    c.A0 = 2149056512u;
                    c.A0 = (uint)(c.A0 + 10448u);
                    c.V0 = (uint)(c.V1 << 1);
                    if (c.V1 == 0u)
                        a.WriteU16(c.S0 + 86u, (ushort)(0u));
                    c.V1 = a.ReadU16(c.A1 + 20u);
                    c.A0 = (uint)(c.V0 + c.A0);
                    // Each byte is sign-extended by shifting left 24 and arithmetic-right 24, so
                    // 0xFE becomes -2. The first byte is subtracted from the value at 2 when the
                    // linked value at 20 is nonzero, and added when it is 0.
                    if (c.V1 != 0u)
                    {
                        c.V1 = a.ReadU8(c.A0);
                        c.A0 = (uint)(c.A0 + 1u);
                        c.V0 = a.ReadU16(c.S0 + 2u);
                        c.V1 = (uint)(c.V1 << 24);
                        c.V1 = (uint)((int)(c.V1) >> 24);
                        c.V0 = (uint)(c.V0 - c.V1);
                    }
                    else
                    {
                        c.V0 = a.ReadU8(c.A0);
                        c.A0 = (uint)(c.A0 + 1u);
                        c.V1 = a.ReadU16(c.S0 + 2u);
                        c.V0 = (uint)(c.V0 << 24);
                        c.V0 = (uint)((int)(c.V0) >> 24);
                        c.V0 = (uint)(c.V0 + c.V1);
                    }
                    a.WriteU16(c.S0 + 2u, (ushort)(c.V0));
                    // The second byte of the pair is always added to the value at 6.
                    c.V0 = a.ReadU8(c.A0);
                    c.V1 = a.ReadU16(c.S0 + 6u);
                    c.V0 = (uint)(c.V0 << 24);
                    c.V0 = (uint)((int)(c.V0) >> 24);
                    c.V0 = (uint)(c.V0 + c.V1);
                    a.WriteU16(c.S0 + 6u, (ushort)(c.V0));
                    // Destroys this record as soon as the linked record's value at 38 is anything
                    // but 72.
                    c.V1 = a.ReadU16(c.A1 + 38u);
                    c.V0 = 72u;
                    if (c.V1 != c.V0)
                    {
                        c.A0 = c.S0;
                        c.RA = 2149422944u;
                        DestroyEntity_rno4(c, m);
                    }
                }
            }
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// Each call first checks bit 8 of the 32-bit value at 52. When it is set on any step but
        /// 2, the routine clears 60, calls RNO4_PlaySfxPositional with 1603 and calls func_801CE23C
        /// with 2. Steps 0 and 1 then run the shared block that adds to 12 and calls the function
        /// pointer. Step 2 animates and, when RNO4_AnimateEntity returns 0, spawns seven records
        /// and resets fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D9774_rno4(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            c.SP = c.SP - 80u;
            a.WriteU32(c.SP + 60u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 72u, c.RA);
            a.WriteU32(c.SP + 68u, c.S3);
            a.WriteU32(c.SP + 64u, c.S2);
            a.WriteU32(c.SP + 56u, c.S0);
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V0 = (uint)(c.V0 & 256u);
            if (c.V0 != 0u)
            {
                c.V0 = 2u;
                c.V1 = a.ReadU16(c.S1 + 44u);
                if (c.V1 != c.V0)
                {
                    c.V0 = 1u;
                    a.WriteU16(c.S1 + 60u, (ushort)(0u));
                    c.A0 = 1603u;
                    c.RA = 2149423040u;
                    RNO4_PlaySfxPositional(c, m);
                    c.A0 = 2u;
                    c.RA = 2149423048u;
                    func_801CE23C(c, m);
                }
            }
            c.V1 = a.ReadU16(c.S1 + 44u);
            c.V0 = 1u;
            // Marks the steps that share the block at the end: step 1, and step 0 right after its
            // setup.
            bool falling = false;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)(c.V1) < (int)(2u)) ? 1u : 0u;
                falling = true;
            }
            else
            {
                c.V0 = ((int)(c.V1) < (int)(2u)) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.A0 = 2149056512u;
                        c.A0 = (uint)(c.A0 + 3044u);
                        c.RA = 2149423124u;
                        RNO4_InitializeEntity(c, m);
                        // Same setup as step 0 of func_801D9228: the value at 8 is 131072 or 65536
                        // depending on the value at 48, it is negated when the value at 20 is 0,
                        // and 12 starts at -131072.
                        c.V0 = a.ReadU16(c.S1 + 48u);
                        if (c.V0 != 0u)
                            c.V0 = 131072u;
                        else
                            c.V0 = 65536u;
                        a.WriteU32(c.S1 + 8u, c.V0);
                        c.V1 = a.ReadU16(c.S1 + 20u);
                        c.V0 = 4294836224u;
                        a.WriteU32(c.S1 + 12u, c.V0);
                        if (c.V1 == 0u)
                        {
                            c.V0 = a.ReadU32(c.S1 + 8u);
                            c.V0 = (uint)(0u - c.V0);
                            a.WriteU32(c.S1 + 8u, c.V0);
                        }
                        falling = true;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 2149056512u;
                        c.A0 = (uint)(c.A0 + 9880u);
                        c.A1 = c.S1;
                        c.RA = 2149423300u;
                        RNO4_AnimateEntity(c, m);
                        c.S2 = 0u;
                        // A nonzero return leaves the record on step 2 for the next call.
                        if (c.V0 == 0u)
                        {
                            c.S3 = 2148007936u;
                            c.S3 = (uint)(c.S3 - 10152u);
                            // A0 is reloaded with the same value before each allocation, because
                            // the calls inside the loop overwrite it.
                            c.A0 = c.S3;
                            // Seven attempts are made; S2 counts them before the null check, so
                            // failed allocations still count toward the seven.
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.A1 = (uint)(c.S3 + 6016u);
                                c.RA = 2149423328u;
                                RNO4_AllocEntity(c, m);
                                c.S0 = c.V0;
                                c.S2 = (uint)(c.S2 + 1u);
                                if (c.S0 != 0u)
                                {
                                    c.A0 = 77u;
                                    c.A1 = c.S1;
                                    c.A2 = c.S0;
                                    c.RA = 2149423356u;
                                    // Each new record is made with argument 77 and gets a value at
                                    // 48 from the low three bits of Random_rno4, 0 to 7.
                                    RNO4_CreateEntityFromEntity(c, m);
                                    c.RA = 2149423364u;
                                    Random_rno4(c, m);
                                    c.V0 = (uint)(c.V0 & 7u);
                                    a.WriteU16(c.S0 + 48u, (ushort)(c.V0));
                                }
                                c.V0 = ((int)(c.S2) < (int)(7u)) ? 1u : 0u;
                                if (c.V0 == 0u)
                                    break;
                                c.A0 = c.S3;
                            }
                            c.A0 = c.S3;
                            c.V0 = 2149384192u;
                            c.V0 = (uint)(c.V0 - 1904u);
                            // After the spawns, an address is written to 40, the step at 44
                            // returns to 0, 48 becomes 19, and the values at 80 and 82 are
                            // cleared.
                            a.WriteU32(c.S1 + 40u, c.V0);
                            c.V0 = 19u;
                            a.WriteU16(c.S1 + 44u, (ushort)(0u));
                            a.WriteU16(c.S1 + 48u, (ushort)(c.V0));
                            a.WriteU16(c.S1 + 80u, (ushort)(0u));
                            a.WriteU16(c.S1 + 82u, (ushort)(0u));
                        }
                    }
                }
            }
            if (falling)
            {
                // Shared block for steps 0 and 1. After the fixed dispatched routine, 8192 is
                // added to 12. The function pointer from the global word is then called with the
                // sign-extended values at 2 and 6, plus 8 added to the second, and SP+16 as the
                // output word. This routine adds 8 where func_801D9228 adds 4.
                c.RA = 2149423188u;
                Dispatcher.Call(c, m, 2149374384u);
                c.A2 = (uint)(c.SP + 16u);
                c.A3 = 0u;
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 2u);
                c.V0 = a.ReadU32(c.S1 + 12u);
                c.A1 = (uint)(short)a.ReadU16(c.S1 + 6u);
                c.V0 = (uint)(c.V0 + 8192u);
                a.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14404u);
                c.A1 = (uint)(c.A1 + 8u);
                c.RA = 2149423236u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = (uint)(c.V0 & 1u);
                // Bit 0 of the output word triggers the same effects as the bit-8 check at the
                // top: RNO4_PlaySfxPositional with 1603, clearing 60, and func_801CE23C with 2.
                if (c.V0 != 0u)
                {
                    c.A0 = 1603u;
                    c.RA = 2149423264u;
                    RNO4_PlaySfxPositional(c, m);
                    a.WriteU16(c.S1 + 60u, (ushort)(0u));
                    c.A0 = 2u;
                    c.RA = 2149423276u;
                    func_801CE23C(c, m);
                }
            }
            // Restores RA and S0 to S3 from their slots and releases the 80-byte frame.
            c.RA = a.ReadU32(c.SP + 72u);
            c.S3 = a.ReadU32(c.SP + 68u);
            c.S2 = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = (uint)(c.SP + 80u);
        }
        /// <summary>
        /// On step 0, picks a random magnitude and a random value passed to rcos and rsin, and
        /// stores the two products at 8 and 12. Every call, the first included, then runs the fixed
        /// dispatched routine and adds 8192 to the value at 12.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D9958(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 28u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V0 = a.ReadU16(c.S2 + 44u);
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 3032u);
                c.RA = 2149423504u;
                RNO4_InitializeEntity(c, m);
                c.V0 = a.ReadU16(c.S2 + 48u);
                c.V0 = (uint)(c.V0 + 72u);
                // The value at 86 becomes the value at 48 plus 72.
                a.WriteU16(c.S2 + 86u, (ushort)(c.V0));
                c.RA = 2149423524u;
                Random_rno4(c, m);
                // The magnitude is the low five bits of a random value plus 16, so 16 to 47; a
                // random value of 37 gives 5 + 16 = 21.
                c.S1 = (uint)(c.V0 & 31u);
                c.S1 = (uint)(c.S1 + 16u);
                c.RA = 2149423536u;
                Random_rno4(c, m);
                // Computes the random value times 6 by shift-and-add, ((r<<1)+r)<<1, adds 2304 and
                // keeps the result as a signed 16-bit value; r = 10 gives 60 + 2304 = 2364. S0
                // keeps it so the same value goes to both rcos and rsin.
                c.S0 = (uint)(c.V0 << 1);
                c.S0 = (uint)(c.S0 + c.V0);
                c.S0 = (uint)(c.S0 << 1);
                c.S0 = (uint)(c.S0 + 2304u);
                c.S0 = (uint)(c.S0 << 16);
                c.S0 = (uint)((int)(c.S0) >> 16);
                c.A0 = c.S0;
                c.RA = 2149423568u;
                SoTN_main.rcos(c, m);
                // The signed 64-bit product is split into LO and HI, but only the low 32 bits are
                // stored at 8. The rsin product is handled the same way for offset 12.
                long velocityX = (long)(int)(c.S1) * (long)(int)(c.V0);
                c.LO = (uint)(velocityX >> 0);
                c.HI = (uint)(velocityX >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                a.WriteU32(c.S2 + 8u, c.V0);
                c.RA = 2149423588u;
                SoTN_main.rsin(c, m);
                long velocityY = (long)(int)(c.S1) * (long)(int)(c.V0);
                c.LO = (uint)(velocityY >> 0);
                c.HI = (uint)(velocityY >> 32);
                c.V0 = c.LO;
                a.WriteU32(c.S2 + 12u, c.V0);
            }
            // Runs on every call after any step-0 setup, so the first call already sees the added
            // 8192.
            c.RA = 2149423608u;
            Dispatcher.Call(c, m, 2149374384u);
            c.V0 = a.ReadU32(c.S2 + 12u);
            c.V0 = (uint)(c.V0 + 8192u);
            a.WriteU32(c.S2 + 12u, c.V0);
            c.RA = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        /// <summary>
        /// Step 0 picks a 16-byte table row by the value at 48 and sets the values at 8, 12 and 128
        /// from it. Every call then adds 10240 to 12, adds the row's 16-bit field at +12 to the
        /// value at 30 and counts 128 down. When the count reaches zero, the routine calls
        /// RNO4_PlaySfxPositional with one of two values and resets 40, 44, 48 and byte 25.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D9A24(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 3032u);
                c.RA = 2149423700u;
                RNO4_InitializeEntity(c, m);
                c.V0 = a.ReadU16(c.S0 + 48u);
                // If bit 8 of the value at 48 is set, 22 gains 2 and the value at 48 is replaced
                // with the single byte read at offset 48.
                c.V0 = (uint)(c.V0 & 256u);
                if (c.V0 != 0u)
                {
                    c.V0 = a.ReadU16(c.S0 + 22u);
                    c.V1 = a.ReadU8(c.S0 + 48u);
                    c.V0 = (uint)(c.V0 + 2u);
                    a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                    a.WriteU16(c.S0 + 48u, (ushort)(c.V1));
                }
                // Byte 25 is set to 4, and 86 becomes the value at 48 plus 25.
                c.V0 = a.ReadU16(c.S0 + 48u);
                c.V1 = 4u;
                a.WriteU8(c.S0 + 25u, (byte)(c.V1));
                c.V0 = (uint)(c.V0 + 25u);
                a.WriteU16(c.S0 + 86u, (ushort)(c.V0));
                c.RA = 2149423764u;
                // Bit 0 of RNO4_GetSideToPlayer's result picks +65536 or -65536 (4294901760) for
                // the value at 8 before the row's offset is applied.
                RNO4_GetSideToPlayer(c, m);
                c.V0 = (uint)(c.V0 & 1u);
                if (c.V0 != 0u)
                    c.V0 = 65536u;
                else
                    c.V0 = 4294901760u;
                a.WriteU32(c.S0 + 8u, c.V0);
                // The row sits at table base + 10272 + (value at 48) * 16, so 48 = 2 selects the
                // row 32 bytes in. Its word at +4 is added to 8 when the value at 20 is 0 and
                // subtracted otherwise. Its word at +8 is added to 12, and its 16-bit value at +14
                // becomes the countdown at 128.
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 10272u);
                c.V0 = a.ReadU16(c.S0 + 48u);
                c.V1 = a.ReadU16(c.S0 + 20u);
                c.V0 = (uint)(c.V0 << 4);
                c.A0 = (uint)(c.V0 + c.A0);
                if (c.V1 != 0u)
                {
                    c.V0 = a.ReadU32(c.S0 + 8u);
                    c.V1 = a.ReadU32(c.A0 + 4u);
                    c.V0 = (uint)(c.V0 - c.V1);
                }
                else
                {
                    c.V0 = a.ReadU32(c.S0 + 8u);
                    c.V1 = a.ReadU32(c.A0 + 4u);
                    c.V0 = (uint)(c.V0 + c.V1);
                }
                a.WriteU32(c.S0 + 8u, c.V0);
                c.V0 = a.ReadU32(c.S0 + 12u);
                c.V1 = a.ReadU32(c.A0 + 8u);
                c.V0 = (uint)(c.V0 + c.V1);
                a.WriteU32(c.S0 + 12u, c.V0);
                c.V0 = a.ReadU16(c.A0 + 14u);
                a.WriteU16(c.S0 + 128u, (ushort)(c.V0));
            }
            // Runs on every call, the first one included, right after any step-0 setup.
            c.RA = 2149423888u;
            Dispatcher.Call(c, m, 2149374384u);
            c.V0 = a.ReadU32(c.S0 + 12u);
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.A0 = a.ReadU16(c.S0 + 30u);
            c.V0 = (uint)(c.V0 + 10240u);
            c.V1 = (uint)(c.V1 << 4);
            a.WriteU32(c.S0 + 12u, c.V0);
            c.V0 = a.ReadU16(c.S0 + 128u);
            // 10284 is 10272 + 12, so this reads the +12 field of the row indexed by the current
            // value at 48.
            c.At = 2149056512u;
            c.At = (uint)(c.At + c.V1);
            c.V1 = a.ReadU16(c.At + 10284u);
            c.V0 = (uint)(c.V0 - 1u);
            c.A0 = (uint)(c.A0 + c.V1);
            // Only the low 16 bits of the decremented count decide the outcome: a stored 1 reaches
            // zero on this call, while a stored 0 wraps to 65535 and the count keeps going.
            a.WriteU16(c.S0 + 128u, (ushort)(c.V0));
            c.V0 = (uint)(c.V0 << 16);
            a.WriteU16(c.S0 + 30u, (ushort)(c.A0));
            if (c.V0 == 0u)
            {
                c.RA = 2149423960u;
                // An even random value picks 1627 and an odd one picks 1623.
                Random_rno4(c, m);
                c.V0 = (uint)(c.V0 & 1u);
                if (c.V0 == 0u)
                    c.A0 = 1627u;
                else
                    c.A0 = 1623u;
                c.RA = 2149423984u;
                RNO4_PlaySfxPositional(c, m);
                // Writes an address to 40 and resets 44 to 0, 48 to 1 and byte 25 to 0, much like
                // the reset func_801D9774_rno4 does after its spawns.
                c.V0 = 2149384192u;
                c.V0 = (uint)(c.V0 - 1904u);
                a.WriteU32(c.S0 + 40u, c.V0);
                c.V0 = 1u;
                a.WriteU16(c.S0 + 44u, (ushort)(0u));
                a.WriteU16(c.S0 + 48u, (ushort)(c.V0));
                a.WriteU8(c.S0 + 25u, (byte)(0u));
            }
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
