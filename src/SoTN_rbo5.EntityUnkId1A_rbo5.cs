/*
 * Runs a per-call state machine on the record whose address arrives in A0, and copies a row of
 * halfwords into a strided buffer, both working on the emulated CPU registers in CpuContext and
 * the PSMemory image. EntityUnkId1A_rbo5 switches on a step halfword at +44 of the record. Step 0
 * initializes the record, step 1 waits for a flag byte, and step 2 obtains a chain of 52-byte
 * linked records and fills them. Step 3 projects eight rings of four-point shapes into that chain
 * with the geometry helpers in SoTN_main, shades them and destroys the record once a counter
 * passes 512. func_us_801B5004 reads a start index and four source halfwords from tables and
 * writes them into a buffer found through a global pointer.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_rbo5 {
        /// <summary>
        /// Keeps the record pointer in S4 for the whole routine, so every field access below is an
        /// offset from S4. Offsets +2, +6, +44, +52, +100, +124, +128, +132, +136..+150 and +160
        /// are the record fields it uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void EntityUnkId1A_rbo5(CpuContext c, IMemory m) {
            PSMemory memRef = (PSMemory) m;

            // Opens a 192-byte frame. The callee-saved registers S0–S7, FP and RA go into
            // SP+152..188 and are restored at L5 before SP is popped.
            c.SP = (uint)(int)(c.SP - (int)(192));
            memRef.WriteU32(c.SP + 168, c.S4);
            c.S4 = c.A0;
            memRef.WriteU32(c.SP + 188, c.RA);
            memRef.WriteU32(c.SP + 184, c.FP);
            memRef.WriteU32(c.SP + 180, c.S7);
            memRef.WriteU32(c.SP + 176, c.S6);
            memRef.WriteU32(c.SP + 172, c.S5);
            memRef.WriteU32(c.SP + 164, c.S3);
            memRef.WriteU32(c.SP + 160, c.S2);
            memRef.WriteU32(c.SP + 156, c.S1);
            memRef.WriteU32(c.SP + 152, c.S0);
            // Copies 8 bytes from a fixed global address to SP+128 with unaligned left/right word
            // loads and stores. SP+128 is then the input vector handed to RotMatrix on every ring
            // pass in step 3.
            c.A1 = (2149253120);
            c.A1 = (uint)(int)((long)(int)c.A1 + 11276);
            c.V0 = memRef.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = memRef.ReadWordRight(c.V0, c.A1);
            c.V1 = memRef.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = memRef.ReadWordRight(c.V1, c.A1 + 4);
            memRef.WriteWordLeft(c.SP + 131, c.V0);
            memRef.WriteWordRight(c.SP + 128, c.V0);
            memRef.WriteWordLeft(c.SP + 135, c.V1);
            memRef.WriteWordRight(c.SP + 132, c.V1);
            // Step halfword at +44. Step 1 reaches the flag test after this if; the other values
            // go through the else branch.
            c.V1 = memRef.ReadU16(c.S4 + 44);
            c.V0 = (uint)(1);
            if (c.V1 == c.V0) {
                c.V0 = (uint)(((int)c.V1 < (int)(2)) ? 1 : 0);
            }
            else {
                // Here the step is not 1, so a value below 2 can only be 0. That falls through to
                // the InitializeEntity call.
                c.V0 = (uint)(((int)c.V1 < (int)(2)) ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L5;
                    }
                }
                else {
                    // Step 2 enters L0 and step 3 enters L2. In both paths S7 is zeroed first, so
                    // the step-3 record count restarts each call. Any step above 3 returns without
                    // work.
                    c.V0 = (uint)(2);
                    if (c.V1 == c.V0) {
                        c.V0 = (uint)(3);
                        goto L0;
                    }
                    c.V0 = (uint)(3);
                    if (c.V1 == c.V0) {
                        c.S7 = (uint)(0);
                        goto L2;
                    }
                    c.S7 = (uint)(0);
                    goto L5;
                }
                // Step 0 calls InitializeEntity with A0 set to a fixed address and then returns;
                // this routine does not change the step here.
                c.A0 = (2149056512);
                c.A0 = (uint)(int)((long)(int)c.A0 + 1000);
                c.RA = 2149272284;
                //jal 0x800E88D0
                InitializeEntity_rbo5(c, m);
                goto L5;
            }
            // Step 1 advances to step 2 through L1 only once byte +132 is nonzero; otherwise it
            // returns and tests again on the next call.
            c.V0 = memRef.ReadU8(c.S4 + 132);
            if (c.V0 != 0) {
                goto L1;
            }
            goto L5;
        L0:
            //nop

            c.A0 = (uint)(4);
            //nop

            memRef.WriteU8(c.S4 + 132, (byte)0);
            // Step 2 clears flag +132, then calls through a function pointer read from a global
            // word with A0=4 and A1=384. The result comes back in V0.
            c.V0 = (2147745792);
            c.V0 = memRef.ReadU32(c.V0 - 14368);
            c.A1 = (uint)(384);
            c.RA = 2149272344;
            //jal 0x800F5080
            Dispatcher.Call(c, m, c.V0);
            // Sign-extends the low 16 bits of the result. A value of -1 jumps to L4, which
            // destroys the record.
            c.V0 = (uint)(c.V0 << 16);
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = unchecked((uint)(-1));
            if (c.A0 == c.V0) {
                c.V0 = (uint)(c.A0 << 1);
                goto L4;
            }
            // Multiplies the index by 52 with shifts and adds: 2a, 3a, 12a, 13a, 52a. Index 2
            // gives offset 104 into the table of 52-byte records.
            c.V0 = (uint)(c.A0 << 1);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = (2148007936);
            c.V1 = (uint)(int)((long)(int)c.V1 + 28652);
            c.S1 = (uint)(c.V0 + c.V1);
            // Stores the index at +100 and the first record at +124, and ORs bit 23 (8388608) into
            // the word at +52.
            c.V0 = memRef.ReadU32(c.S4 + 52);
            c.V1 = (uint)(8388608);
            //nop

            memRef.WriteU32(c.S4 + 100, (uint)c.A0);
            memRef.WriteU32(c.S4 + 124, (uint)c.S1);
            c.V0 = (uint)(c.V0 | c.V1);
            if (c.S1 == 0) {
                memRef.WriteU32(c.S4 + 52, (uint)c.V0);
            }
            else {
                memRef.WriteU32(c.S4 + 52, (uint)c.V0);
                c.T4 = (uint)(26);
                c.T3 = (uint)(351);
                c.T2 = (uint)(32);
                c.T1 = (uint)(40);
                c.T0 = (uint)(160);
                c.A3 = (uint)(168);
                c.A2 = (uint)(16);
                c.V0 = (uint)(208);
                // Walks the chain through each record's first word and fills the fixed fields. S0
                // trails S1, so when the walk ends S0 is the last record in the chain.
                while (true) {
                    Interrupts.Poll(c, m);
                    memRef.WriteU16(c.S1 + 38, (ushort)c.V0);
                    c.V0 = (uint)(55);
                    //nop

                    //nop

                    //nop

                    memRef.WriteU8(c.S1 + 6, (byte)c.A2);
                    // Sets bytes +4..+6 to 16, then reads the whole word at +4, including byte +7
                    // unchanged. That word is copied to +16, +28 and +40 so all four slots match.
                    memRef.WriteU8(c.S1 + 5, (byte)c.A2);
                    memRef.WriteU8(c.S1 + 4, (byte)c.A2);
                    c.V1 = memRef.ReadU32(c.S1 + 4);
                    c.A0 = memRef.ReadU32(c.S1 + 4);
                    c.A1 = memRef.ReadU32(c.S1 + 4);
                    //nop

                    c.S0 = (uint)c.S1;
                    memRef.WriteU16(c.S1 + 26, (ushort)c.T4);
                    memRef.WriteU16(c.S1 + 14, (ushort)c.T3);
                    memRef.WriteU8(c.S1 + 36, (byte)c.T2);
                    memRef.WriteU8(c.S1 + 12, (byte)c.T2);
                    memRef.WriteU8(c.S1 + 48, (byte)c.T1);
                    memRef.WriteU8(c.S1 + 24, (byte)c.T1);
                    memRef.WriteU8(c.S1 + 25, (byte)c.T0);
                    memRef.WriteU8(c.S1 + 13, (byte)c.T0);
                    memRef.WriteU8(c.S1 + 49, (byte)c.A3);
                    memRef.WriteU8(c.S1 + 37, (byte)c.A3);
                    memRef.WriteU16(c.S1 + 50, (ushort)c.V0);
                    memRef.WriteU32(c.S1 + 16, (uint)c.V1);
                    memRef.WriteU32(c.S1 + 28, (uint)c.A0);
                    memRef.WriteU32(c.S1 + 40, (uint)c.A1);
                    // Follows the link word at offset 0. A zero link ends the walk.
                    c.S1 = memRef.ReadU32(c.S1);
                    if (c.S1 == 0) {
                        break;
                    }
                    c.V0 = (uint)(208);
                }
                c.V0 = (uint)(208);
            }
            c.V0 = (uint)(255);
            // Saves the last record at +128. Its bytes are set to 255, eight halfword fields are
            // zeroed, and its +50 is set to 55, the same value as the others get.
            memRef.WriteU32(c.S4 + 128, (uint)c.S0);
            memRef.WriteU8(c.S0 + 6, (byte)c.V0);
            memRef.WriteU8(c.S0 + 5, (byte)c.V0);
            memRef.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V1 = memRef.ReadU32(c.S0 + 4);
            c.A0 = memRef.ReadU32(c.S0 + 4);
            c.A1 = memRef.ReadU32(c.S0 + 4);
            c.V0 = (uint)(55);
            //nop

            memRef.WriteU16(c.S0 + 32, (ushort)0);
            //nop

            memRef.WriteU16(c.S0 + 8, (ushort)0);
            memRef.WriteU16(c.S0 + 44, (ushort)0);
            memRef.WriteU16(c.S0 + 20, (ushort)0);
            memRef.WriteU16(c.S0 + 22, (ushort)0);
            memRef.WriteU16(c.S0 + 10, (ushort)0);
            memRef.WriteU16(c.S0 + 46, (ushort)0);
            memRef.WriteU16(c.S0 + 34, (ushort)0);
            memRef.WriteU16(c.S0 + 50, (ushort)c.V0);
            memRef.WriteU32(c.S0 + 16, (uint)c.V1);
            memRef.WriteU32(c.S0 + 28, (uint)c.A0);
            memRef.WriteU32(c.S0 + 40, (uint)c.A1);
            // Copies eight halfwords from a global table into +136..+150. These are the per-ring
            // angles that step 3 reads and advances at L3.
            c.S3 = (uint)(int)((long)(int)c.S4 + 136);
            c.S2 = (uint)(0);
            c.V1 = (2149056512);
            c.V1 = (uint)(int)((long)(int)c.V1 + 1604);
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = memRef.ReadU16(c.V1);
                c.V1 = (uint)(int)((long)(int)c.V1 + 2);
                c.S2 = (uint)(int)((long)(int)c.S2 + 1);
                memRef.WriteU16(c.S3, (ushort)c.V0);
                c.V0 = (uint)(((int)c.S2 < (int)(8)) ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                //nop

                //nop

                //nop

                c.S3 = (uint)(int)((long)(int)c.S3 + 2);
            }
            c.S3 = (uint)(int)((long)(int)c.S3 + 2);
            // Resets the counter at +160 that step 3 uses to shrink the rings and to decide when
            // to destroy the record.
            memRef.WriteU16(c.S4 + 160, (ushort)0);
            // Makes a second indirect call through another global word with A0=1966 and ignores
            // its result. Control then falls into L1, which moves step 2 to step 3.
            c.V0 = (2147745792);
            c.V0 = memRef.ReadU32(c.V0 - 14372);
            c.A0 = (uint)(1966);
            c.RA = 2149272712;
            //jal 0x800F5080
            Dispatcher.Call(c, m, c.V0);
        // Shared by steps 1 and 2. It increments the step halfword and returns.
        L1:
            c.V0 = memRef.ReadU16(c.S4 + 44);
            //nop

            c.V0 = (uint)(int)((long)(int)c.V0 + 1);
            memRef.WriteU16(c.S4 + 44, (ushort)c.V0);
            goto L5;
        // Step 3 starts here. S3 walks the eight ring angles, and S1 starts at the first chained
        // record.
        L2:
            c.S3 = (uint)(int)((long)(int)c.S4 + 136);
            c.S1 = memRef.ReadU32(c.S4 + 124);
            c.A0 = (uint)(256);
            c.RA = 2149272748;
            //jal 0x800EDB08
            SoTN_main.SetGeomScreen(c, m);
            //nop

            c.S2 = (uint)(0);
            //nop

            c.T5 = (1431633920);
            // T5 = 0x55555556. Taking the high word of i*T5 and subtracting i's sign divides by 3,
            // for example 7 gives HI 2. It is parked at SP+144 because T5 is reused as scratch
            // below.
            c.T5 = (uint)(c.T5 | 21846);
            memRef.WriteU32(c.SP + 144, (uint)c.T5);
            c.A0 = (uint)(short)memRef.ReadU16(c.S4 + 2);
            c.A1 = (uint)(short)memRef.ReadU16(c.S4 + 6);
            // SP+96 is the matrix buffer that the rotation and translation helpers fill and load
            // for every ring.
            c.S6 = (uint)(c.SP + 96);
            c.RA = 2149272780;
            //jal 0x800EDB48
            SoTN_main.SetGeomOffset(c, m);
            // Runs once per ring, with S2 = i from 0 to 7. It builds a matrix: rotate from the
            // SP+128 vector, then Y by 640, then Z by the ring angle, then translate by (0,0,320).
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = (uint)(int)((long)(int)c.SP + 128);
                c.S0 = memRef.ReadU16(c.S3);
                c.A1 = (uint)c.S6;
                c.RA = 2149272796;
                //jal 0x800EDC20
                SoTN_main.RotMatrix(c, m);
                c.A0 = (uint)(640);
                c.A1 = (uint)c.S6;
                c.RA = 2149272808;
                //jal 0x800EDA4C
                SoTN_main.RotMatrixY(c, m);
                c.A1 = (uint)c.S6;
                c.S0 = (uint)(c.S0 << 16);
                c.A0 = (uint)((int)c.S0 >> 16);
                c.RA = 2149272824;
                //jal 0x800EDBC0
                SoTN_main.RotMatrixZ(c, m);
                c.A0 = (uint)c.S6;
                c.A1 = (uint)(int)((long)(int)c.SP + 80);
                //nop

                c.V0 = (uint)(320);
                memRef.WriteU32(c.SP + 80, (uint)(0));
                memRef.WriteU32(c.SP + 84, (uint)(0));
                memRef.WriteU32(c.SP + 88, (uint)c.V0);
                c.RA = 2149272852;
                //jal 0x800EDB68
                SoTN_main.TransMatrix(c, m);
                c.A0 = (uint)c.S6;
                c.RA = 2149272860;
                //jal 0x800EDC4C
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = (uint)c.S6;
                c.RA = 2149272868;
                //jal 0x800EDBF0
                SoTN_main.SetTransMatrix(c, m);
                // Computes radius r = table[i] - counter/16. Adding 15 first makes the shift round
                // toward zero for a negative counter.
                c.V1 = (2149056512);
                c.V1 = (uint)(int)((long)(int)c.V1 + 1644);
                c.V0 = (uint)(c.S2 << 1);
                c.A0 = (uint)((int)(short)memRef.ReadU16(c.S4 + 160));
                if ((int)c.A0 >= 0) {
                    c.V0 = (uint)(int)((long)(int)c.V0 + (int)c.V1);
                }
                else {
                    c.V0 = (uint)(int)((long)(int)c.V0 + (int)c.V1);
                    c.A0 = (uint)(int)((long)(int)c.A0 + 15);
                }
                c.V0 = memRef.ReadU16(c.V0);
                c.V1 = (uint)((int)c.A0 >> 4);
                c.V0 = (uint)(c.V0 - c.V1);
                c.A0 = (uint)c.V0;
                c.V0 = (uint)(c.V0 << 16);
                // Clamps r to 0 when bit 15 of the 16-bit difference is set. With a table entry of
                // 20 and a counter of 400, 20-25 = -5, so r becomes 0.
                if ((int)c.V0 >= 0) {
                    c.S0 = (uint)(0);
                }
                else {
                    c.S0 = (uint)(0);
                    c.A0 = (uint)(0);
                }
                // FP = 32 - 8*(i mod 2). That is 32 for even rings and 24 for odd rings; it feeds
                // byte +5 below.
                c.V1 = (uint)((int)c.S2 >> 31);
                c.V0 = (uint)(c.S2 - c.V1);
                c.V0 = (uint)((int)c.V0 >> 1);
                c.V0 = (uint)(c.V0 << 1);
                c.V0 = (uint)(c.S2 - c.V0);
                c.V0 = (uint)(c.V0 << 3);
                c.T5 = (uint)(32);
                c.FP = (uint)(c.T5 - c.V0);
                c.T5 = memRef.ReadU32((uint)(c.SP + 144));
                //nop

                c.V0 = (uint)(0u - c.A0);
                // Builds four 8-byte vectors at SP+40, 48, 56 and 64: (0,-r,0), (r,0,0), (-r,0,0)
                // and (0,r,0). Their padding halfwords are left untouched.
                memRef.WriteU16(c.SP + 40, (ushort)0);
                long multlo = (long) ((int)c.S2) * (long) ((int)c.T5);
                c.LO = (uint)multlo;
                c.HI = (uint)(multlo >> 32);
                memRef.WriteU16(c.SP + 42, (ushort)c.V0);
                memRef.WriteU16(c.SP + 44, (ushort)0);
                memRef.WriteU16(c.SP + 48, (ushort)c.A0);
                memRef.WriteU16(c.SP + 50, (ushort)0);
                memRef.WriteU16(c.SP + 52, (ushort)0);
                memRef.WriteU16(c.SP + 56, (ushort)c.V0);
                memRef.WriteU16(c.SP + 58, (ushort)0);
                memRef.WriteU16(c.SP + 60, (ushort)0);
                memRef.WriteU16(c.SP + 64, (ushort)0);
                memRef.WriteU16(c.SP + 66, (ushort)c.A0);
                memRef.WriteU16(c.SP + 68, (ushort)0);
                c.V0 = (uint)(c.HI);
                // S5 = i/3, from the multiply above. It is used to get i mod 3 for byte +4.
                c.S5 = (uint)(c.V0 - c.V1);
                while (true) {
                    Interrupts.Poll(c, m);
                    // S7 counts records filled during this call across all rings and caps them at
                    // 369. Each ring fills 64, so rings 0–4 use 320, ring 5 stops after 49, and
                    // later rings only get their angle advanced.
                    c.V0 = (uint)(c.S7 << 16);
                    //nop

                    //nop

                    //nop

                    c.V0 = (uint)((int)c.V0 >> 16);
                    //nop

                    c.V0 = (uint)(((int)c.V0 < (int)(369)) ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.A0 = (uint)(int)((long)(int)c.SP + 40);
                        goto L3;
                    }
                    // Calls RotAverage4 with the four vectors in A0–A3. Six more addresses go on
                    // the stack: record offsets +8, +20, +32 and +44, then SP+136 and SP+140.
                    c.A0 = (uint)(int)((long)(int)c.SP + 40);
                    c.A1 = (uint)(int)((long)(int)c.SP + 48);
                    c.V0 = (uint)(int)((long)(int)c.S1 + 8);
                    memRef.WriteU32(c.SP + 16, (uint)c.V0);
                    c.V0 = (uint)(int)((long)(int)c.S1 + 20);
                    memRef.WriteU32(c.SP + 20, (uint)c.V0);
                    c.V0 = (uint)(int)((long)(int)c.S1 + 32);
                    memRef.WriteU32(c.SP + 24, (uint)c.V0);
                    c.V0 = (uint)(int)((long)(int)c.S1 + 44);
                    memRef.WriteU32(c.SP + 28, (uint)c.V0);
                    //nop

                    c.V0 = (uint)(int)((long)(int)c.SP + 136);
                    memRef.WriteU32(c.SP + 32, (uint)c.V0);
                    c.V0 = (uint)(int)((long)(int)c.SP + 140);
                    c.A2 = (uint)(int)((long)(int)c.SP + 56);
                    //nop

                    c.A3 = (uint)(int)((long)(int)c.SP + 64);
                    memRef.WriteU32(c.SP + 36, (uint)c.V0);
                    c.RA = 2149273116;
                    //jal 0x800EDEAC
                    SoTN_main.RotAverage4(c, m);
                    c.V1 = (uint)c.S0;
                    //nop

                    c.V0 = (uint)(c.S5 << 1);
                    c.V0 = (uint)(c.V0 + c.S5);
                    c.V0 = (uint)(c.S2 - c.V0);
                    c.V0 = (uint)(c.V0 << 3);
                    c.T5 = (uint)(32);
                    if ((int)c.S0 >= 0) {
                        c.V0 = (uint)(c.T5 - c.V0);
                    }
                    else {
                        c.V0 = (uint)(c.T5 - c.V0);
                        c.V1 = (uint)(int)((long)(int)c.S0 + 3);
                    }
                    c.V1 = (uint)((int)c.V1 >> 2);
                    c.V0 = (uint)(c.V0 - c.V1);
                    //nop

                    //nop

                    //nop

                    memRef.WriteU8(c.S1 + 4, (byte)c.V0);
                    // Reads the stored byte back. A value of 129 or more is taken as a wrapped
                    // negative and forced to 0.
                    c.V0 = memRef.ReadU8(c.S1 + 4);
                    c.V0 = (uint)(((byte)c.V0 < (byte)(129)) ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = (uint)(c.FP - c.V1);
                    }
                    else {
                        c.V0 = (uint)(c.FP - c.V1);
                        //nop

                        memRef.WriteU8(c.S1 + 4, (byte)0);
                    }
                    // Byte +5 = FP - s/4, with the same clamp. For i=5 and s=10 that is 24-2 = 22.
                    memRef.WriteU8(c.S1 + 5, (byte)c.V0);
                    c.V0 = memRef.ReadU8(c.S1 + 5);
                    c.V0 = (uint)(((byte)c.V0 < (byte)(129)) ? 1 : 0);
                    if (c.V0 == 0u) {
                        //nop

                        //nop

                        //nop

                        memRef.WriteU8(c.S1 + 5, (byte)0);
                    }
                    // Byte +6 = 32 - 8*(i mod 4) - s/4, with the same clamp. For i=5 and s=10 that
                    // is 24-2 = 22.
                    if ((int)c.S2 >= 0) {
                        c.V0 = (uint)(c.S2);
                    }
                    else {
                        c.V0 = (uint)(c.S2);
                        c.V0 = (uint)(int)((long)(int)c.S2 + 3);
                    }
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.V0 = (uint)(c.V0 << 2);
                    c.V0 = (uint)(c.S2 - c.V0);
                    c.V0 = (uint)(c.V0 << 3);
                    c.T5 = (uint)(32);
                    c.V0 = (uint)(c.T5 - c.V0);
                    c.V0 = (uint)(c.V0 - c.V1);
                    memRef.WriteU8(c.S1 + 6, (byte)c.V0);
                    c.V0 = memRef.ReadU8(c.S1 + 6);
                    c.V0 = (uint)(((byte)c.V0 < (byte)(129)) ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.S7 = (uint)(int)((long)(int)c.S7 + 1);
                    }
                    else {
                        c.S7 = (uint)(int)((long)(int)c.S7 + 1);
                        //nop

                        memRef.WriteU8(c.S1 + 6, (byte)0);
                    }
                    // Copies the finished word at +4 into +16, +28 and +40.
                    c.V0 = memRef.ReadU32(c.S1 + 4);
                    c.V1 = memRef.ReadU32(c.S1 + 4);
                    c.A0 = memRef.ReadU32(c.S1 + 4);
                    //nop

                    //nop

                    //nop

                    memRef.WriteU32(c.S1 + 16, (uint)c.V0);
                    memRef.WriteU32(c.S1 + 28, (uint)c.V1);
                    memRef.WriteU32(c.S1 + 40, (uint)c.A0);
                    // Adds 3 to the x of all four vectors for the next record. The ring ends when
                    // v0.x reaches 192, which takes 64 records.
                    c.V1 = memRef.ReadU16(c.SP + 40);
                    c.V0 = memRef.ReadU16(c.SP + 48);
                    c.A0 = memRef.ReadU16(c.SP + 64);
                    //nop

                    c.V1 = (uint)(int)((long)(int)c.V1 + 3);
                    c.V0 = (uint)(int)((long)(int)c.V0 + 3);
                    c.A0 = (uint)(int)((long)(int)c.A0 + 3);
                    memRef.WriteU16(c.SP + 40, (ushort)c.V1);
                    c.V1 = (uint)(c.V1 << 16);
                    c.V1 = (uint)((int)c.V1 >> 16);
                    memRef.WriteU16(c.SP + 48, (ushort)c.V0);
                    c.V0 = memRef.ReadU16(c.SP + 56);
                    c.V1 = (uint)(((int)c.V1 < (int)(192)) ? 1 : 0);
                    memRef.WriteU16(c.SP + 64, (ushort)c.A0);
                    c.V0 = (uint)(int)((long)(int)c.V0 + 3);
                    memRef.WriteU16(c.SP + 56, (ushort)c.V0);
                    // S1 moves to the next record before the exit test. After the last ring it
                    // points at the first record left unused.
                    c.S1 = memRef.ReadU32(c.S1);
                    if (c.V1 == 0u) {
                        break;
                    }
                    c.S0 = (uint)(int)((long)(int)c.S0 + 1);
                }
                c.S0 = (uint)(int)((long)(int)c.S0 + 1);
            // Advances angle[i] by a per-ring step from another global table. Cap exits also land
            // here, so every ring's angle still moves.
            L3:
                c.V1 = (uint)(c.S2 << 1);
                c.V0 = memRef.ReadU16(c.S3);
                c.At = 2149056512;
                c.At = (uint)c.At + c.V1;
                c.V1 = memRef.ReadU16(c.At + 1624);
                c.S2 = (uint)(int)((long)(int)c.S2 + 1);
                c.V0 = (uint)(c.V0 + c.V1);
                memRef.WriteU16(c.S3, (ushort)c.V0);
                c.V0 = (uint)(((int)c.S2 < (int)(8)) ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S3 = (uint)(int)((long)(int)c.S3 + 2);
            }
            c.S3 = (uint)(int)((long)(int)c.S3 + 2);
            // Sets +50 to 8 on every remaining record up to a zero link.
            if (c.S1 == 0) {
                c.V0 = (uint)(8);
            }
            else {
                c.V0 = (uint)(8);
                do {
                    Interrupts.Poll(c, m);
                    memRef.WriteU16(c.S1 + 50, (ushort)c.V0);
                    c.S1 = memRef.ReadU32(c.S1);
                } while (c.S1 != 0u);

            }
            // The record saved at +128 gets +50 = 51 on every step-3 call.
            c.S1 = memRef.ReadU32(c.S4 + 128);
            c.V0 = (uint)(51);
            //nop

            memRef.WriteU16(c.S1 + 50, (ushort)c.V0);
            // The counter grows by 4 only while flag +132 is set. Starting from 0 it passes 512
            // after 129 such calls and the record is destroyed.
            c.V0 = memRef.ReadU8(c.S4 + 132);
            //nop

            if (c.V0 != 0) {
                c.V0 = memRef.ReadU16(c.S4 + 160);
                //nop

                c.V0 = (uint)(int)((long)(int)c.V0 + 4);
                memRef.WriteU16(c.S4 + 160, (ushort)c.V0);
            }
            c.V0 = memRef.ReadU16(c.S4 + 160);
            //nop

            //nop

            c.V0 = (uint)((int)(short)c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < (int)(513)) ? 1 : 0);
            if (c.V0 == 0u) {
                c.A0 = (uint)c.S4;
                c.RA = 2149273524;
                //jal 0x800E8A40
                DestroyEntity_rbo5(c, m);
            }
            // When this global word is zero, control falls to L4 and DestroyEntity is called
            // again.
            c.V0 = (2147942400);
            c.V0 = memRef.ReadU32(c.V0 + 12028);
            if (c.V0 != 0) {
                goto L5;
            }
        // Also reached from step 2 when the indirect call returns -1.
        L4:
            c.A0 = (uint)c.S4;
            c.RA = 2149273552;
            //jal 0x800E8A40
            DestroyEntity_rbo5(c, m);
        // Restores the saved registers and releases the 192-byte frame.
        L5:
            c.RA = memRef.ReadU32(c.SP + 188);
            c.FP = memRef.ReadU32(c.SP + 184);
            c.S7 = memRef.ReadU32(c.SP + 180);
            c.S6 = memRef.ReadU32(c.SP + 176);
            c.S5 = memRef.ReadU32(c.SP + 172);
            c.S4 = memRef.ReadU32(c.SP + 168);
            c.S3 = memRef.ReadU32(c.SP + 164);
            c.S2 = memRef.ReadU32(c.SP + 160);
            c.S1 = memRef.ReadU32(c.SP + 156);
            c.S0 = memRef.ReadU32(c.SP + 152);
            c.SP = (uint)(int)((long)(int)c.SP + 192);
            return;
        }

        /// <summary>
        /// Writes four halfwords from row A1 of a table into a buffer whose base address is the
        /// word at a global T0. The start index comes from another table, and the buffer is stepped
        /// by (halfword at T0+32)*16 per write.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void func_us_801B5004(CpuContext c, IMemory m) {
            PSMemory memRef = (PSMemory) m;

            c.T0 = (2147942400);
            c.T0 = (uint)(int)((long)(int)c.T0 + 12420);
            // (A1>>1)<<1 clears bit 0, so A1=5 reads the third start-index halfword at table
            // offset 4.
            c.V0 = (uint)((int)c.A1 >> 1);
            c.V0 = (uint)(c.V0 << 1);
            c.At = 2149056512;
            c.At = (uint)c.At + c.V0;
            c.A3 = memRef.ReadU16(c.At + 1664);
            // Each source row is 8 bytes, so A1*8 selects four consecutive halfwords.
            c.A1 = (uint)(c.A1 << 3);
            c.V0 = (2149056512);
            c.V0 = (uint)(int)((long)(int)c.V0 + 1684);
            c.A1 = (uint)(c.A1 + c.V0);
            c.A2 = (uint)(0);
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = memRef.ReadU16(c.A1);
                // Sign-extends the low 16 bits of the index and doubles it into a byte offset. The
                // base word at T0 is re-read on every pass.
                c.V0 = (uint)(c.A3 << 16);
                c.V1 = memRef.ReadU32(c.T0);
                //nop

                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = (uint)(c.V0 + c.V1);
                memRef.WriteU16(c.V0, (ushort)c.A0);
                // Advances the index by the halfword at T0+32 times 16. A start of 100 with a
                // value of 4 writes indexes 100, 164, 228 and 292.
                c.V0 = memRef.ReadU16(c.T0 + 32);
                c.A2 = (uint)(int)((long)(int)c.A2 + 1);
                c.V0 = (uint)(c.V0 << 4);
                c.A3 = (uint)(int)((long)(int)c.A3 + (int)c.V0);
                c.V0 = (uint)(((int)c.A2 < (int)(4)) ? 1 : 0);
                if (c.V0 == 0u) {
                    //nop

                    break;
                }
                //nop

                //nop

                //nop

                c.A1 = (uint)(int)((long)(int)c.A1 + 2);
            }
            c.A1 = (uint)(int)((long)(int)c.A1 + 2);
            return;
        }
    }
}
