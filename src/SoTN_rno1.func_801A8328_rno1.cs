/*
 * Runs one frame of a state machine keyed on the unsigned halfword at offset 44 of the entity
 * whose address arrives in A0. In step 0 the entity is set up from a fixed descriptor. In step 1 a
 * callback supplies an index, the entity is bound to a 52-byte record from a table, the record is
 * filled in, and start values are picked from parameter-indexed tables. In step 2 the record's
 * linked object is kept with the entity, the entity is animated and offset 12 grows each frame;
 * once a second callback reports a set bit, the entity rebounds or ends. Step 2 reads the record
 * address that step 1 stores at offset 124, so step 1 must run first.
 */
using System;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_rno1
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801A8328_rno1(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            // The frame is 72 bytes. S0, S1 and RA are saved at 56, 60 and 64, and the bytes from
            // SP+16 upward serve as the result buffer for the callback in step 2, whose words at
            // 16 and 40 are read back.
            c.SP -= 72;
            a.WriteU32((c.SP + 56), c.S0);
            // S0 holds the entity address for the whole call, and every entity offset below is
            // relative to it.
            c.S0 = c.A0;
            a.WriteU32((c.SP + 64), c.RA);
            a.WriteU32((c.SP + 60), c.S1);
            // The step is read unsigned, so the signed test for less than 2 below holds only for 0
            // and 1. Since 1 takes the else branch, that inner path serves only step 0, and steps
            // above 2 do nothing.
            c.V1 = a.ReadU16((c.S0 + 44));
            c.V0 = 1;
            if (c.V1 != c.V0)
            {
                c.V0 = (UInt32)(((Int32)(c.V1) < 2) ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        // Step 0 passes a fixed descriptor address to RNO1_InitializeEntity, then
                        // sets the halfwords at 84, 86 and 22. This branch does not itself advance
                        // the step at 44.
                        c.A0 = 2149056512;
                        c.A0 += 1660;
                        c.RA = 2149221256;
                        RNO1_InitializeEntity(c, m);
                        c.V0 = 8;
                        a.WriteU16((c.S0 + 84), (UInt16)(c.V0));
                        c.V0 = 1;
                        a.WriteU16((c.S0 + 86), (UInt16)(c.V0));
                        c.V0 = 32772;
                        a.WriteU16((c.S0 + 22), (UInt16)(c.V0));
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        // Step 2 doubles the parameter at 48 to index a table of 16-bit entries.
                        // That entry is added to halfword 26 of the object that the record saved
                        // at 124 points to.
                        c.V1 = a.ReadU16((c.S0 + 48));
                        c.S1 = a.ReadU32((c.S0 + 124));
                        c.V1 = c.V1 << 1;
                        c.A0 = a.ReadU32(c.S1);
                        c.At = 2149056512;
                        c.At += c.V1;
                        c.V1 = a.ReadU16((c.At + 3344));
                        c.V0 = a.ReadU16((c.A0 + 26));
                        c.V0 = c.V0 + c.V1;
                        a.WriteU16((c.A0 + 26), (UInt16)(c.V0));
                        // The object's halfwords at 20 and 10 are copied from the entity's
                        // halfwords at 2 and 6 every frame.
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16((c.S0 + 2));
                        a.WriteU16((c.V1 + 20), (UInt16)(c.V0));
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16((c.S0 + 6));
                        c.A0 = c.S1;
                        a.WriteU16((c.V1 + 10), (UInt16)(c.V0));
                        c.RA = 2149221728;
                        // RNO1_UnkPrimHelper receives the record address in A0, not the object it
                        // points to.
                        RNO1_UnkPrimHelper(c, m);
                        c.A0 = 2149056512;
                        c.A0 += 3356;
                        c.A1 = c.S0;
                        c.RA = 2149221744;
                        // A zero return from RNO1_AnimateEntity clears the halfword at 86, which
                        // step 0 set to 1.
                        RNO1_AnimateEntity(c, m);
                        if (c.V0 == 0)
                        {
                            a.WriteU16((c.S0 + 86), (UInt16)(0));
                        }
                        c.RA = 2149221764;
                        func_801AC7B8(c, m);
                        // Adds 8192 to the word at 12 each frame. While the sum is negative it is
                        // only stored, and the probe below is skipped.
                        c.V0 = a.ReadU32((c.S0 + 12));
                        c.V0 = c.V0 + 8192;
                        if (((Int32)c.V0) < 0)
                        {
                            a.WriteU32((c.S0 + 12), c.V0);
                        }
                        else
                        {
                            a.WriteU32((c.S0 + 12), c.V0);
                            // Arguments for the callback taken from a fixed slot are: A0, the
                            // sign-extended halfword at 2; A1, the halfword at 6 minus 2 plus half
                            // the object's halfword at 28; A2, the buffer at SP+16; and A3, zero.
                            c.A2 = c.SP + 16;
                            c.A3 = 0;
                            c.A0 = (UInt32)(Int16)(a.ReadU16((c.S0 + 2)));
                            c.V0 = a.ReadU32(c.S1);
                            c.A1 = a.ReadU16((c.S0 + 6));
                            c.V1 = a.ReadU16((c.V0 + 28));
                            c.A1 = c.A1 - 2;
                            // Halves the signed 16-bit value rounding toward zero, because the
                            // sign bit is added before the arithmetic shift. For example, -7
                            // becomes (-7+1)>>1 = -3, not -4.
                            c.V1 = (UInt32)(c.V1) << 16;
                            c.V0 = (UInt32)((Int32)(c.V1) >> 16);
                            c.V1 = (UInt32)(c.V1) >> 31;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = (UInt32)((Int32)(c.V0) >> 1);
                            c.A1 = c.A1 + c.V0;
                            // Truncates the sum to 16 bits and sign-extends it, so A1 stays within
                            // the signed halfword range.
                            c.A1 = (UInt32)(c.A1) << 16;
                            c.V0 = 2147745792;
                            c.V0 = a.ReadU32((c.V0 - 14404));
                            c.A1 = (UInt32)((Int32)(c.A1) >> 16);
                            c.RA = 2149221860;
                            Dispatcher.Call(c, m, c.V0);
                            // Only bit 0 of the first buffer word matters here. If it is clear,
                            // the entity simply stays in step 2.
                            c.V0 = a.ReadU32((c.SP + 16));
                            c.V0 = c.V0 & 1;
                            if (c.V0 != 0)
                            {
                                // When the bit is set, the buffer halfword at SP+40 is added to
                                // the halfword at 6 and the word at 8 gains 16384. The word at 12
                                // is negated and halved toward zero, so 24576 becomes -12288.
                                c.V0 = a.ReadU16((c.S0 + 6));
                                c.V1 = a.ReadU16((c.SP + 40));
                                c.V0 = c.V0 + c.V1;
                                c.V1 = a.ReadU32((c.S0 + 8));
                                a.WriteU16((c.S0 + 6), (UInt16)(c.V0));
                                c.V0 = a.ReadU32((c.S0 + 12));
                                c.V1 = c.V1 + 16384;
                                c.V0 = 0 - c.V0;
                                a.WriteU32((c.S0 + 8), c.V1);
                                c.V1 = (UInt32)(c.V0) >> 31;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = (UInt32)((Int32)(c.V0) >> 1);
                                a.WriteU32((c.S0 + 12), c.V0);
                                // A result of -16384 or lower keeps the entity in step 2 to repeat
                                // this. Anything higher leads to destruction; for example, 40000
                                // gives -20000 and continues, while 24576 gives -12288 and ends.
                                c.V0 = (UInt32)(((Int32)(c.V0) < -16383) ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.V0 = a.ReadU32(c.S1);
                                    // A spawn is attempted only when the object's signed halfword
                                    // at 28 is at least 7; smaller values go straight to
                                    // destruction.
                                    c.V0 = (UInt32)((Int16)(a.ReadU16((c.V0 + 28))));
                                    c.V0 = (UInt32)(((Int32)(c.V0) < 7) ? 1 : 0);
                                    if (c.V0 == 0)
                                    {
                                        // RNO1_AllocEntity gets a fixed address range in A0 and
                                        // A1. A zero result skips the spawn.
                                        c.A0 = 2148007936;
                                        c.A0 -= 10152;
                                        c.A1 = c.A0 + 6016;
                                        c.RA = 2149221992;
                                        RNO1_AllocEntity(c, m);
                                        c.S1 = c.V0;
                                        if (c.S1 == 0)
                                        {
                                            c.A0 = 6;
                                        }
                                        else
                                        {
                                            c.A0 = 6;
                                            c.A1 = c.S0;
                                            c.A2 = c.S1;
                                            c.RA = 2149222016;
                                            // The new entity is built from this one with A0 = 6,
                                            // and its halfword at 48 is then set to 16.
                                            RNO1_CreateEntityFromEntity(c, m);
                                            c.V0 = 16;
                                            a.WriteU16((c.S1 + 48), (UInt16)(c.V0));
                                        }
                                    }
                                    // Runs whether or not the allocation succeeded.
                                    c.A0 = c.S0;
                                    c.RA = 2149222032;
                                    DestroyEntity_rno1(c, m);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                c.V0 = (UInt32)(((Int32)(c.V1) < 2) ? 1 : 0);
                c.A0 = 4;
                c.V0 = 2147745792;
                // Step 1 calls the function at a fixed slot with A0 = 4 and A1 = 2, then
                // sign-extends the low 16 bits of its result. A result of -1 destroys the entity
                // instead of continuing.
                c.V0 = a.ReadU32((c.V0 - 14408));
                c.A1 = 2;
                c.RA = 2149221308;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = (UInt32)(c.V0) << 16;
                c.A1 = (UInt32)((Int32)(c.V0) >> 16);
                c.V0 = UInt32.MaxValue;
                if (c.A1 == c.V0)
                {
                    c.V0 = c.A1 << 1;
                    c.A0 = c.S0;
                    c.RA = 2149222032;
                    DestroyEntity_rno1(c, m);
                }
                else
                {
                    // Multiplies the index by 52 through shifts and adds (3i, 12i, 13i, 52i), so
                    // index 2 gives 104, then adds a table base to reach the record.
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936;
                    c.V1 += 28652;
                    c.S1 = c.V0 + c.V1;
                    c.A0 = c.S1;
                    c.V0 = a.ReadU32((c.S0 + 52));
                    c.V1 = 8388608;
                    // The index is kept at 100 and the record address at 124, where step 2 reads
                    // it back. Bit 23 (8388608) is also set in the word at 52.
                    a.WriteU32((c.S0 + 100), c.A1);
                    a.WriteU32((c.S0 + 124), c.S1);
                    c.V0 = c.V0 | c.V1;
                    a.WriteU32((c.S0 + 52), c.V0);
                    c.RA = 2149221388;
                    // RNO1_UnkPolyFunc2 runs on the record before the writes below, so those
                    // writes take precedence at any offsets they share with it.
                    RNO1_UnkPolyFunc2(c, m);
                    c.V0 = 14;
                    c.A1 = 2;
                    a.WriteU16((c.S1 + 26), (UInt16)(c.V0));
                    c.V0 = 112;
                    a.WriteU8((c.S1 + 12), (byte)(c.V0));
                    // Bytes 36 and 48 are read back from 12 and 24 after those are written, so
                    // they become 112 and 120. Bytes 13 and 25 get 246, bytes 37 and 49 get 253,
                    // and halfwords 14 and 50 get 2.
                    c.V1 = a.ReadU8((c.S1 + 12));
                    c.V0 = 120;
                    a.WriteU8((c.S1 + 24), (byte)(c.V0));
                    c.A0 = a.ReadU8((c.S1 + 24));
                    c.V0 = 246;
                    a.WriteU8((c.S1 + 13), (byte)(c.V0));
                    a.WriteU8((c.S1 + 25), (byte)(c.V0));
                    c.V0 = 253;
                    a.WriteU16((c.S1 + 14), (UInt16)(c.A1));
                    a.WriteU8((c.S1 + 37), (byte)(c.V0));
                    a.WriteU8((c.S1 + 49), (byte)(c.V0));
                    a.WriteU8((c.S1 + 36), (byte)(c.V1));
                    a.WriteU8((c.S1 + 48), (byte)(c.A0));
                    // The record's halfword at 38 copies the entity's halfword at 36.
                    c.V0 = a.ReadU16((c.S0 + 36));
                    c.V1 = a.ReadU32(c.S1);
                    a.WriteU16((c.S1 + 50), (UInt16)(c.A1));
                    a.WriteU16((c.S1 + 38), (UInt16)(c.V0));
                    c.V0 = a.ReadU16((c.S0 + 2));
                    a.WriteU16((c.V1 + 20), (UInt16)(c.V0));
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = a.ReadU16((c.S0 + 6));
                    a.WriteU16((c.V1 + 10), (UInt16)(c.V0));
                    // The object's halfword at 28 comes from a 16-bit table indexed by the
                    // parameter at 48 and is mirrored to 30. Step 2 halves this value for the
                    // probe and compares it with 7.
                    c.V0 = a.ReadU16((c.S0 + 48));
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512;
                    c.At += c.V0;
                    c.V0 = a.ReadU16((c.At + 3332));
                    a.WriteU16((c.V1 + 28), (UInt16)(c.V0));
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = a.ReadU16((c.V1 + 28));
                    a.WriteU16((c.V1 + 30), (UInt16)(c.V0));
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = 128;
                    a.WriteU8((c.V1 + 42), (byte)(c.V0));
                    // The words at 8 and 12 come from a table of 8-byte entries indexed by the
                    // same parameter, taking the first and second word. Parameter 3, for example,
                    // reads at 24 and 28 past the entry base.
                    c.V0 = a.ReadU16((c.S0 + 48));
                    c.V0 = c.V0 << 3;
                    c.At = 2149056512;
                    c.At += c.V0;
                    c.V1 = a.ReadU32((c.At + 3292));
                    c.V0 = a.ReadU16((c.S0 + 48));
                    c.V0 = c.V0 << 3;
                    a.WriteU32((c.S0 + 8), c.V1);
                    c.At = 2149056512;
                    c.At += c.V0;
                    c.V0 = a.ReadU32((c.At + 3296));
                    a.WriteU32((c.S0 + 12), c.V0);
                    // Advancing the step here makes the next call take the step-2 branch.
                    c.V0 = a.ReadU16((c.S0 + 44));
                    c.V0 += 1;
                    a.WriteU16((c.S0 + 44), (UInt16)(c.V0));
                }
            }
            // Restores the saved registers and releases the frame on every path.
            c.RA = a.ReadU32((c.SP + 64));
            c.S1 = a.ReadU32((c.SP + 60));
            c.S0 = a.ReadU32((c.SP + 56));
            c.SP += 72;
        }
    }
}
