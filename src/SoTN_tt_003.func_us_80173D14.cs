/*
 * Updates one entity per call, with the entity pointer arriving in A0, and drives a small step
 * machine kept in the entity's halfword at offset 44. Step 0 gets a record index through a
 * function pointer and rotates twelve table points by the values returned from SoTN_main.rsin and
 * rcos into a scratch buffer. It also fills fixed fields in four 52-byte records joined by a link
 * word. Step 1 grows a scale at offset 126 by 8 per call until it reaches 256. Step 2 counts with
 * offset 124 up to 51, then spawns an event entity and destroys this one. On every call that does
 * not destroy, a final pass rewrites the records' coordinate and byte fields from the buffered
 * points, the scale and the entity's halfwords at offsets 2 and 6, so offsets 100, 124 and 126
 * carry the state between calls.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_tt_003
    {
        /// <summary>
        /// Uses the runtime's register convention: the entity pointer comes in A0, and S0–S7, FP
        /// and RA are spilled to a 64-byte frame and restored before return, so the caller sees
        /// them unchanged whichever path runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_80173D14(CpuContext c, IMemory m)
        {
            // Requires m to be a PSMemory; a C# cast to any other IMemory implementation throws
            // InvalidCastException before anything is written.
            var memory = (PSMemory)m;
            // These two flags are set by the step branches and acted on after them. advanceStep
            // adds one to the step at offset 44, and destroy skips the record update and hands the
            // entity to the removal routine. No path sets both.
            bool advanceStep = false;
            bool destroy = false;
            // Every slot written here (24 through 60) is read back at the same offset in the
            // epilogue, so any change to the frame size or the saved set must be made in both
            // places together.
            c.SP = c.SP - 64u;
            memory.WriteU32(c.SP + 36, c.S3);
            // S3 keeps the entity pointer for the whole method because A0 is overwritten by call
            // arguments and later serves as the loop counter of the update pass.
            c.S3 = c.A0;
            memory.WriteU32(c.SP + 60, c.RA);
            memory.WriteU32(c.SP + 56, c.FP);
            memory.WriteU32(c.SP + 52, c.S7);
            memory.WriteU32(c.SP + 48, c.S6);
            memory.WriteU32(c.SP + 44, c.S5);
            memory.WriteU32(c.SP + 40, c.S4);
            memory.WriteU32(c.SP + 32, c.S2);
            memory.WriteU32(c.SP + 28, c.S1);
            memory.WriteU32(c.SP + 24, c.S0);
            // Copies the first two words of the object pointed to by entity offset 140 into the
            // entity's first two words on every call. The signed halfwords read later at offsets 2
            // and 6 are the upper halves of these copies, so each call's coordinates come from
            // that object.
            c.V0 = memory.ReadU32(c.S3 + 140);
            c.V1 = memory.ReadU32(c.S3 + 140);
            c.V0 = memory.ReadU32(c.V0 + 0);
            memory.WriteU32(c.S3 + 0, c.V0);
            c.V0 = memory.ReadU32(c.V1 + 4);
            // The step at offset 44 picks one branch: 1 grows the scale, 0 sets up the records,
            // and 2 counts toward removal. Any value above 2 changes no state here but still
            // reaches the record update.
            c.V1 = memory.ReadU16(c.S3 + 44);
            memory.WriteU32(c.S3 + 4, c.V0);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = ((c.V1 < 2) ? 1u : 0);
                // In step 1 the counter at 124 rises by one and the scale at 126 by eight on every
                // call. The scale is stored before the test, and its sign-extended value is
                // compared with 256. Starting from 0, the scale reaches 256 on the 32nd call,
                // which moves the step to 2.
                c.V1 = memory.ReadU16(c.S3 + 124);
                c.V0 = memory.ReadU16(c.S3 + 126);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + 8;
                memory.WriteU16(c.S3 + 126, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
                if (c.V0 != 0) {
                    memory.WriteU16(c.S3 + 124, (ushort)c.V1);
                } else {
                    memory.WriteU16(c.S3 + 124, (ushort)c.V1);
                    advanceStep = true;
                }
            } else {
                c.V0 = ((c.V1 < 2) ? 1u : 0);
                if (c.V0 != 0) {
                    c.A0 = 4u;
                    if (c.V1 == 0) {
                        // Calls a function pointer loaded from a fixed address with A0 = 4 and A1
                        // = 4. Only the low 16 bits of its result are kept, sign-extended, and
                        // that value is used below as a record index.
                        c.V0 = 2147745792u;
                        c.V0 = memory.ReadU32(c.V0 - 14408);
                        c.A1 = 4u;
                        // RA is overwritten before each call, which is why the incoming RA was
                        // saved at frame offset 60 and is restored only at exit.
                        c.RA = 2149006768u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 4294967295u;
                        // A result of -1 is treated as failure. It is still stored at offset 100,
                        // but the entity is destroyed in this same call, so that index never
                        // reaches the record code.
                        if (c.V0 == c.V1) {
                            memory.WriteU32(c.S3 + 100, c.V0);
                            destroy = true;
                        } else {
                            memory.WriteU32(c.S3 + 100, c.V0);
                            // The halfword flag at offset 20 picks the argument: 3584 when nonzero
                            // and 2560 when zero. Both arms store the same constant at offset 52.
                            // A0 is reloaded after rsin because that call may overwrite it, and
                            // rcos must get the same argument.
                            c.V1 = memory.ReadU16(c.S3 + 20);
                            c.V0 = 75497472u;
                            if (c.V1 == 0) {
                                memory.WriteU32(c.S3 + 52, c.V0);
                                c.A0 = 2560u;
                                c.RA = 2149006832u;
                                SoTN_main.rsin(c, m);
                                c.S5 = c.V0;
                                c.A0 = 2560u;
                            } else {
                                memory.WriteU32(c.S3 + 52, c.V0);
                                c.A0 = 3584u;
                                c.RA = 2149006812u;
                                SoTN_main.rsin(c, m);
                                c.S5 = c.V0;
                                c.A0 = 3584u;
                            }
                            // These constants are held in registers so the loop can write them
                            // into each record: 53 as the halfword at 50 and the bytes at 48 and
                            // 24, 128 into twelve bytes, and 327 into the halfword at 14.
                            c.S7 = 53u;
                            c.RA = 2149006848u;
                            SoTN_main.rcos(c, m);
                            c.S4 = c.V0;
                            c.S6 = 128u;
                            c.V0 = memory.ReadU32(c.S3 + 100);
                            c.T9 = 0u;
                            // Multiplies the index by 52 through shifts and adds: 2x + x = 3x,
                            // times 4 = 12x, plus x = 13x, times 4 = 52x. For example, index 3
                            // gives a byte offset of 156 from the table base.
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V1 = c.V1 << 2;
                            c.V1 = c.V1 + c.V0;
                            c.V1 = c.V1 << 2;
                            c.V0 = 2148007936u;
                            c.V0 = c.V0 + 28652u;
                            c.T8 = c.V1 + c.V0;
                            // T4 starts at 26 but is reused for a product inside the loop. That is
                            // why 26 is reloaded before each further record and again after the
                            // loop.
                            c.T4 = 26u;
                            c.FP = 327u;
                            // Fills three records, following the link word at offset 0 of each. T9
                            // takes the values 0, 16 and 32 and selects both the 16-byte source
                            // row of four point pairs and the matching 16-byte destination row.
                            while (true) {
                                Interrupts.Poll(c, m);
                                memory.WriteU16(c.T8 + 26, (ushort)c.T4);
                                memory.WriteU16(c.T8 + 14, (ushort)c.FP);
                                c.V1 = memory.ReadU16(c.S3 + 36);
                                c.V0 = 11u;
                                memory.WriteU8(c.T8 + 36, (byte)c.V0);
                                memory.WriteU8(c.T8 + 12, (byte)c.V0);
                                c.V0 = 203u;
                                memory.WriteU8(c.T8 + 25, (byte)c.V0);
                                memory.WriteU8(c.T8 + 13, (byte)c.V0);
                                c.V0 = 245u;
                                memory.WriteU16(c.T8 + 50, (ushort)c.S7);
                                memory.WriteU8(c.T8 + 48, (byte)c.S7);
                                memory.WriteU8(c.T8 + 24, (byte)c.S7);
                                memory.WriteU8(c.T8 + 49, (byte)c.V0);
                                memory.WriteU8(c.T8 + 37, (byte)c.V0);
                                memory.WriteU8(c.T8 + 42, (byte)c.S6);
                                memory.WriteU8(c.T8 + 30, (byte)c.S6);
                                memory.WriteU8(c.T8 + 18, (byte)c.S6);
                                memory.WriteU8(c.T8 + 6, (byte)c.S6);
                                memory.WriteU8(c.T8 + 41, (byte)c.S6);
                                memory.WriteU8(c.T8 + 29, (byte)c.S6);
                                memory.WriteU8(c.T8 + 17, (byte)c.S6);
                                memory.WriteU8(c.T8 + 5, (byte)c.S6);
                                memory.WriteU8(c.T8 + 40, (byte)c.S6);
                                memory.WriteU8(c.T8 + 28, (byte)c.S6);
                                memory.WriteU8(c.T8 + 16, (byte)c.S6);
                                memory.WriteU8(c.T8 + 4, (byte)c.S6);
                                // Each record's halfword at 38 gets the entity's halfword 36 plus
                                // one. The remaining writes in this loop store only the fixed
                                // constants.
                                c.V1 = c.V1 + 1;
                                memory.WriteU16(c.T8 + 38, (ushort)c.V1);
                                c.At = 2148990976u;
                                c.At = c.At + c.T9;
                                // For each of the four source pairs (first value at the even
                                // offset, second two bytes later), computes a*S4 - b*S5 and a*S5 +
                                // b*S4, where S4 comes from rcos and S5 from rsin. Products are
                                // truncated to 32 bits, HI is not read in this method, and each
                                // sum is shifted right 12 to drop the fraction bits.
                                c.V1 = (uint)(short)memory.ReadU16(c.At + 6980);
                                long product = (long)(int)c.S4 * (long)(int)c.V1;
                                c.LO = (uint)product;
                                c.HI = (uint)(product >> 32);
                                c.T2 = c.LO;
                                c.At = 2148990976u;
                                c.At = c.At + c.T9;
                                c.V0 = (uint)(short)memory.ReadU16(c.At + 6982);
                                product = (long)(int)c.S5 * (long)(int)c.V0;
                                c.LO = (uint)product;
                                c.HI = (uint)(product >> 32);
                                c.S2 = c.LO;
                                product = (long)(int)c.S5 * (long)(int)c.V1;
                                c.LO = (uint)product;
                                c.HI = (uint)(product >> 32);
                                c.T1 = c.LO;
                                product = (long)(int)c.S4 * (long)(int)c.V0;
                                c.LO = (uint)product;
                                c.HI = (uint)(product >> 32);
                                c.S1 = c.LO;
                                c.At = 2148990976u;
                                c.At = c.At + c.T9;
                                c.V1 = (uint)(short)memory.ReadU16(c.At + 6984);
                                product = (long)(int)c.S4 * (long)(int)c.V1;
                                c.LO = (uint)product;
                                c.HI = (uint)(product >> 32);
                                c.T0 = c.LO;
                                c.At = 2148990976u;
                                c.At = c.At + c.T9;
                                c.V0 = (uint)(short)memory.ReadU16(c.At + 6986);
                                product = (long)(int)c.S5 * (long)(int)c.V0;
                                c.LO = (uint)product;
                                c.HI = (uint)(product >> 32);
                                c.T7 = c.LO;
                                product = (long)(int)c.S5 * (long)(int)c.V1;
                                c.LO = (uint)product;
                                c.HI = (uint)(product >> 32);
                                c.A3 = c.LO;
                                product = (long)(int)c.S4 * (long)(int)c.V0;
                                c.LO = (uint)product;
                                c.HI = (uint)(product >> 32);
                                c.S0 = c.LO;
                                c.At = 2148990976u;
                                c.At = c.At + c.T9;
                                c.V1 = (uint)(short)memory.ReadU16(c.At + 6988);
                                product = (long)(int)c.S4 * (long)(int)c.V1;
                                c.LO = (uint)product;
                                c.HI = (uint)(product >> 32);
                                c.A2 = c.LO;
                                c.At = 2148990976u;
                                c.At = c.At + c.T9;
                                c.V0 = (uint)(short)memory.ReadU16(c.At + 6990);
                                product = (long)(int)c.S5 * (long)(int)c.V0;
                                c.LO = (uint)product;
                                c.HI = (uint)(product >> 32);
                                c.T6 = c.LO;
                                product = (long)(int)c.S5 * (long)(int)c.V1;
                                c.LO = (uint)product;
                                c.HI = (uint)(product >> 32);
                                c.A1 = c.LO;
                                product = (long)(int)c.S4 * (long)(int)c.V0;
                                c.LO = (uint)product;
                                c.HI = (uint)(product >> 32);
                                c.T5 = c.LO;
                                c.At = 2148990976u;
                                c.At = c.At + c.T9;
                                c.V0 = (uint)(short)memory.ReadU16(c.At + 6992);
                                product = (long)(int)c.S4 * (long)(int)c.V0;
                                c.LO = (uint)product;
                                c.HI = (uint)(product >> 32);
                                c.A0 = c.LO;
                                c.At = 2148990976u;
                                c.At = c.At + c.T9;
                                c.T3 = (uint)(short)memory.ReadU16(c.At + 6994);
                                product = (long)(int)c.S5 * (long)(int)c.T3;
                                c.LO = (uint)product;
                                c.HI = (uint)(product >> 32);
                                c.T4 = c.LO;
                                product = (long)(int)c.S5 * (long)(int)c.V0;
                                c.LO = (uint)product;
                                c.HI = (uint)(product >> 32);
                                c.T2 = c.T2 - c.S2;
                                c.T2 = (uint)((int)c.T2 >> 12);
                                c.T1 = c.T1 + c.S1;
                                c.T1 = (uint)((int)c.T1 >> 12);
                                c.T0 = c.T0 - c.T7;
                                c.T0 = (uint)((int)c.T0 >> 12);
                                c.A3 = c.A3 + c.S0;
                                c.A3 = (uint)((int)c.A3 >> 12);
                                // V1 must take LO (S5 times the fourth first value) before the
                                // multiply at 231 overwrites LO. The final result at 260 adds the
                                // two, so this order has to stay as it is.
                                c.V1 = c.LO;
                                c.A2 = (c.A2 - c.T6);
                                c.A2 = (uint)((int)c.A2 >> 12);
                                product = (long)(int)c.S4 * (long)(int)c.T3;
                                c.LO = (uint)product;
                                c.HI = (uint)(product >> 32);
                                c.At = 2149056512u;
                                c.At = c.At + c.T9;
                                // Results go to a 48-byte buffer, eight halfwords per row in the
                                // same order as the source pairs. The update pass reads them back
                                // at the same offsets, relative to A0 instead of T9.
                                memory.WriteU16(c.At - 31072, (ushort)c.T2);
                                c.At = 2149056512u;
                                c.At = c.At + c.T9;
                                memory.WriteU16(c.At - 31070, (ushort)c.T1);
                                c.At = 2149056512u;
                                c.At = c.At + c.T9;
                                memory.WriteU16(c.At - 31068, (ushort)c.T0);
                                c.At = 2149056512u;
                                c.At = c.At + c.T9;
                                memory.WriteU16(c.At - 31066, (ushort)c.A3);
                                c.At = 2149056512u;
                                c.At = c.At + c.T9;
                                memory.WriteU16(c.At - 31064, (ushort)c.A2);
                                c.A1 = c.A1 + c.T5;
                                c.A1 = (uint)((int)c.A1 >> 12);
                                c.At = 2149056512u;
                                c.At = c.At + c.T9;
                                memory.WriteU16(c.At - 31062, (ushort)c.A1);
                                c.A0 = c.A0 - c.T4;
                                c.A0 = (uint)((int)c.A0 >> 12);
                                c.At = 2149056512u;
                                c.At = c.At + c.T9;
                                memory.WriteU16(c.At - 31060, (ushort)c.A0);
                                c.V0 = c.LO;
                                c.V1 = c.V1 + c.V0;
                                c.V1 = (uint)((int)c.V1 >> 12);
                                c.At = 2149056512u;
                                c.At = c.At + c.T9;
                                memory.WriteU16(c.At - 31058, (ushort)c.V1);
                                // The loop ends after the row at T9 = 32. T8 has already followed
                                // the link by then, so after the loop it points at a fourth
                                // record.
                                c.T9 = c.T9 + 16;
                                c.V0 = (uint)((int)c.T9 < 48 ? 1 : 0);
                                c.T8 = memory.ReadU32(c.T8 + 0);
                                if (c.V0 == 0) {
                                    break;
                                }
                                c.T4 = 26u;
                            }
                            // The fourth record gets different constants (1077 at 50; 63, 192, 0
                            // and 255 in the bytes) and no twelve-byte fill here, because the
                            // update pass sets those bytes. Reaching this point moves the step to
                            // 1.
                            c.T4 = 26u;
                            memory.WriteU16(c.T8 + 26, (ushort)c.T4);
                            memory.WriteU16(c.T8 + 14, (ushort)c.FP);
                            c.V1 = memory.ReadU16(c.S3 + 36);
                            c.V0 = 1077u;
                            memory.WriteU16(c.T8 + 50, (ushort)c.V0);
                            c.V0 = 63u;
                            memory.WriteU8(c.T8 + 48, (byte)c.V0);
                            memory.WriteU8(c.T8 + 24, (byte)c.V0);
                            c.V0 = 192u;
                            memory.WriteU8(c.T8 + 25, (byte)c.V0);
                            memory.WriteU8(c.T8 + 13, (byte)c.V0);
                            c.V0 = 255u;
                            memory.WriteU8(c.T8 + 36, (byte)0);
                            memory.WriteU8(c.T8 + 12, (byte)0);
                            memory.WriteU8(c.T8 + 49, (byte)c.V0);
                            memory.WriteU8(c.T8 + 37, (byte)c.V0);
                            c.V1 = c.V1 + 1;
                            memory.WriteU16(c.T8 + 38, (ushort)c.V1);
                            advanceStep = true;
                        }
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        // In step 2 the counter at 124 rises every call, and nothing else happens
                        // while its sign-extended value is below 51. At 51,
                        // CreateEventEntity_tt_003 is called with this entity, 222 and 0, and the
                        // entity is destroyed, so that call skips the record update.
                        c.V0 = memory.ReadU16(c.S3 + 124);
                        c.V0 = c.V0 + 1;
                        memory.WriteU16(c.S3 + 124, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 51 ? 1 : 0);
                        if (c.V0 != 0) {
                            c.A0 = c.S3;
                        } else {
                            c.A0 = c.S3;
                            c.A1 = 222u;
                            c.A2 = 0u;
                            c.RA = 2149007696u;
                            CreateEventEntity_tt_003(c, m);
                            destroy = true;
                        }
                    }
                }
            }
            // Applied once, after the step branches, so a call raises the step by at most one.
            if (advanceStep) {
                c.V0 = memory.ReadU16(c.S3 + 44);
                c.V0 = c.V0 + 1;
                memory.WriteU16(c.S3 + 44, (ushort)c.V0);
            }
            if (destroy) {
                // Passes the entity in A0 to a fixed-address routine through the dispatcher. The
                // record update below does not run for this entity on this call.
                c.A0 = c.S3;
                c.RA = 2149007704u;
                Dispatcher.Call(c, m, 2149021944u);
            } else {
                // Bases for the coordinates: A1 is the entity's halfword 2 moved by 2 (+2 when
                // flag 20 is nonzero, -2 when zero), and A2 is halfword 6 minus 12.
                c.V0 = memory.ReadU16(c.S3 + 20);
                c.V1 = (uint)(short)memory.ReadU16(c.S3 + 2);
                if (c.V0 != 0) {
                    c.A1 = c.V1 + 2;
                } else {
                    c.A1 = c.V1 - 2;
                }
                c.A0 = 0u;
                c.V0 = (uint)(short)memory.ReadU16(c.S3 + 6);
                c.V1 = memory.ReadU32(c.S3 + 100);
                c.A2 = c.V0 - 12;
                // Uses the same 52-byte stride and table base as step 0, with the index stored at
                // offset 100, so it reaches the same chain of records.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.T8 = c.V0 + c.V1;
                // Over three records, multiplies each buffered halfword by the signed scale at 126
                // and divides by 256. Adding 255 to a negative product before the shift makes the
                // result round toward zero: -300 becomes -45 and then -1, where a plain shift
                // gives -2. First values plus A1 go to offsets 8, 20, 32 and 44; second values
                // plus A2 go to 10, 22, 34 and 46.
                do {
                    Interrupts.Poll(c, m);
                    c.At = 2149056512u;
                    c.At = c.At + c.A0;
                    c.V1 = (uint)(short)memory.ReadU16(c.At - 31072);
                    c.V0 = (uint)(short)memory.ReadU16(c.S3 + 126);
                    long product = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V0 + 255;
                    }
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.A1 + c.V0;
                    memory.WriteU16(c.T8 + 8, (ushort)c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.A0;
                    c.V1 = (uint)(short)memory.ReadU16(c.At - 31070);
                    c.V0 = (uint)(short)memory.ReadU16(c.S3 + 126);
                    product = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V0 + 255;
                    }
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.A2 + c.V0;
                    memory.WriteU16(c.T8 + 10, (ushort)c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.A0;
                    c.V1 = (uint)(short)memory.ReadU16(c.At - 31068);
                    c.V0 = (uint)(short)memory.ReadU16(c.S3 + 126);
                    product = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V0 + 255;
                    }
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.A1 + c.V0;
                    memory.WriteU16(c.T8 + 20, (ushort)c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.A0;
                    c.V1 = (uint)(short)memory.ReadU16(c.At - 31066);
                    c.V0 = (uint)(short)memory.ReadU16(c.S3 + 126);
                    product = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V0 + 255;
                    }
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.A2 + c.V0;
                    memory.WriteU16(c.T8 + 22, (ushort)c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.A0;
                    c.V1 = (uint)(short)memory.ReadU16(c.At - 31064);
                    c.V0 = (uint)(short)memory.ReadU16(c.S3 + 126);
                    product = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V0 + 255;
                    }
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.A1 + c.V0;
                    memory.WriteU16(c.T8 + 32, (ushort)c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.A0;
                    c.V1 = (uint)(short)memory.ReadU16(c.At - 31062);
                    c.V0 = (uint)(short)memory.ReadU16(c.S3 + 126);
                    product = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V0 + 255;
                    }
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.A2 + c.V0;
                    memory.WriteU16(c.T8 + 34, (ushort)c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.A0;
                    c.V1 = (uint)(short)memory.ReadU16(c.At - 31060);
                    c.V0 = (uint)(short)memory.ReadU16(c.S3 + 126);
                    product = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V0 + 255;
                    }
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.A1 + c.V0;
                    memory.WriteU16(c.T8 + 44, (ushort)c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.A0;
                    c.V1 = (uint)(short)memory.ReadU16(c.At - 31058);
                    c.V0 = (uint)(short)memory.ReadU16(c.S3 + 126);
                    product = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = c.LO;
                    // A0 advances by 16 in both arms, once per record, and also indexes the buffer
                    // row.
                    if ((int)c.V0 >= 0) {
                        c.A0 = c.A0 + 16;
                    } else {
                        c.A0 = c.A0 + 16;
                        c.V0 = c.V0 + 255;
                    }
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.A2 + c.V0;
                    memory.WriteU16(c.T8 + 46, (ushort)c.V0);
                    // The twelve bytes get 64 when the counter at 124 is even and 128 when it is
                    // odd, so they alternate on calls that change the counter.
                    c.V0 = memory.ReadU16(c.S3 + 124);
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 << 6;
                    c.V0 = c.V0 + 64;
                    memory.WriteU8(c.T8 + 42, (byte)c.V0);
                    memory.WriteU8(c.T8 + 30, (byte)c.V0);
                    memory.WriteU8(c.T8 + 18, (byte)c.V0);
                    memory.WriteU8(c.T8 + 6, (byte)c.V0);
                    memory.WriteU8(c.T8 + 41, (byte)c.V0);
                    memory.WriteU8(c.T8 + 29, (byte)c.V0);
                    memory.WriteU8(c.T8 + 17, (byte)c.V0);
                    memory.WriteU8(c.T8 + 5, (byte)c.V0);
                    memory.WriteU8(c.T8 + 40, (byte)c.V0);
                    memory.WriteU8(c.T8 + 28, (byte)c.V0);
                    memory.WriteU8(c.T8 + 16, (byte)c.V0);
                    memory.WriteU8(c.T8 + 4, (byte)c.V0);
                    // Unsigned compare: three passes with A0 = 0, 16 and 32, leaving T8 on the
                    // fourth record.
                    c.V0 = ((c.A0 < 48) ? 1u : 0);
                    c.T8 = memory.ReadU32(c.T8 + 0);
                } while (c.V0 != 0);
                // The fourth record uses a wider side offset of 4 from halfword 2, with the same
                // direction rule as the first three.
                c.V0 = memory.ReadU16(c.S3 + 20);
                c.V1 = (uint)(short)memory.ReadU16(c.S3 + 2);
                if (c.V0 != 0) {
                    c.A1 = c.V1 + 4;
                } else {
                    c.A1 = c.V1 - 4;
                }
                // Halves the signed scale, rounding toward zero by adding the sign bit before the
                // shift. Only the low byte is stored, and it is the same for a logical or
                // arithmetic shift. For example, scale 200 writes 100 into all twelve bytes.
                c.V0 = memory.ReadU16(c.S3 + 126);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = c.V0 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 >> 1;
                memory.WriteU8(c.T8 + 42, (byte)c.V1);
                memory.WriteU8(c.T8 + 30, (byte)c.V1);
                memory.WriteU8(c.T8 + 18, (byte)c.V1);
                memory.WriteU8(c.T8 + 6, (byte)c.V1);
                memory.WriteU8(c.T8 + 41, (byte)c.V1);
                memory.WriteU8(c.T8 + 29, (byte)c.V1);
                memory.WriteU8(c.T8 + 17, (byte)c.V1);
                memory.WriteU8(c.T8 + 5, (byte)c.V1);
                memory.WriteU8(c.T8 + 40, (byte)c.V1);
                memory.WriteU8(c.T8 + 28, (byte)c.V1);
                memory.WriteU8(c.T8 + 16, (byte)c.V1);
                memory.WriteU8(c.T8 + 4, (byte)c.V1);
                // Computes h = (256 - scale) / 8, rounded toward zero by the +7 on negatives, and
                // V1 keeps 256 for all four uses. Offsets 8 and 32 get A1 - h, 20 and 44 get A1 +
                // h, 10 and 22 get A2 - h, and 34 and 46 get A2 + h, giving a square centred on
                // (A1, A2). Scale 192 gives h = 8, and 256 gives h = 0.
                c.V0 = (uint)(short)memory.ReadU16(c.S3 + 126);
                c.V1 = 256u;
                c.V0 = c.V1 - c.V0;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 7;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.A1 - c.V0;
                memory.WriteU16(c.T8 + 32, (ushort)c.V0);
                memory.WriteU16(c.T8 + 8, (ushort)c.V0);
                c.V0 = (uint)(short)memory.ReadU16(c.S3 + 126);
                c.V0 = c.V1 - c.V0;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 7;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.A1 + c.V0;
                memory.WriteU16(c.T8 + 44, (ushort)c.V0);
                memory.WriteU16(c.T8 + 20, (ushort)c.V0);
                c.V0 = (uint)(short)memory.ReadU16(c.S3 + 126);
                c.V0 = c.V1 - c.V0;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 7;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.A2 - c.V0;
                memory.WriteU16(c.T8 + 22, (ushort)c.V0);
                memory.WriteU16(c.T8 + 10, (ushort)c.V0);
                c.V0 = (uint)(short)memory.ReadU16(c.S3 + 126);
                c.V0 = c.V1 - c.V0;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 7;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.A2 + c.V0;
                memory.WriteU16(c.T8 + 46, (ushort)c.V0);
                memory.WriteU16(c.T8 + 34, (ushort)c.V0);
            }
            // Restores every saved register from the slots used in the prologue and releases the
            // frame. The destroy path and the update path both end here.
            c.RA = memory.ReadU32(c.SP + 60);
            c.FP = memory.ReadU32(c.SP + 56);
            c.S7 = memory.ReadU32(c.SP + 52);
            c.S6 = memory.ReadU32(c.SP + 48);
            c.S5 = memory.ReadU32(c.SP + 44);
            c.S4 = memory.ReadU32(c.SP + 40);
            c.S3 = memory.ReadU32(c.SP + 36);
            c.S2 = memory.ReadU32(c.SP + 32);
            c.S1 = memory.ReadU32(c.SP + 28);
            c.S0 = memory.ReadU32(c.SP + 24);
            c.SP = c.SP + 64;
            return;
        }
    }
}
