/*
 * Maps graphics-library entry points onto the emulated geometry coprocessor exposed by Gte. Each
 * method takes its arguments from the CPU context's A0–A3, and from the stack at SP+16 and above
 * for a fifth argument onward. It copies words from PSMemory, or raw register values, into
 * numbered Gte data or control registers, may run one Gte operation, and copies result registers
 * back to guest memory or into V0. The setters only load state, and operations such as NormalColor
 * or RotTrans compute from whatever the setters left in the shared Gte registers, so callers must
 * load matrices, vectors and colors first. Several methods also overwrite T0–T4 or the argument
 * registers, and callers can see those changes.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Sdk;

namespace Recompiled {
    public static partial class SoTN_main {
        /// <summary>
        /// Copies the 20-byte block at A0 as five words into control registers 0–4. T0–T4 keep
        /// those words afterwards. The extra constant passed to each WriteControl call is forwarded
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetRotMatrix(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            c.T0 = mem.ReadU32(c.A0);
            c.T1 = mem.ReadU32(c.A0 + 4);
            c.T2 = mem.ReadU32(c.A0 + 8);
            c.T3 = mem.ReadU32(c.A0 + 12);
            c.T4 = mem.ReadU32(c.A0 + 16);

            Gte.WriteControl(0, c.T0, 0x80017e50);

            Gte.WriteControl(1, c.T1, 0x80017e54);

            Gte.WriteControl(2, c.T2, 0x80017e58);

            Gte.WriteControl(3, c.T3, 0x80017e5c);

            Gte.WriteControl(4, c.T4, 0x80017e60);
        }

        /// <summary>
        /// Same five-word load as SetRotMatrix, but into control registers 8–12, with no extra
        /// constant on the writes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetLightMatrix(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            c.T0 = mem.ReadU32(c.A0);
            c.T1 = mem.ReadU32(c.A0 + 4);
            c.T2 = mem.ReadU32(c.A0 + 8);
            c.T3 = mem.ReadU32(c.A0 + 12);
            c.T4 = mem.ReadU32(c.A0 + 16);

            Gte.WriteControl(8, c.T0);

            Gte.WriteControl(9, c.T1);

            Gte.WriteControl(10, c.T2);

            Gte.WriteControl(11, c.T3);

            Gte.WriteControl(12, c.T4);
        }

        /// <summary>
        /// Same five-word load again, this time into control registers 16–20, again leaving T0–T4
        /// holding the copied words.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetColorMatrix(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            c.T0 = mem.ReadU32(c.A0);
            c.T1 = mem.ReadU32(c.A0 + 4);
            c.T2 = mem.ReadU32(c.A0 + 8);
            c.T3 = mem.ReadU32(c.A0 + 12);
            c.T4 = mem.ReadU32(c.A0 + 16);

            Gte.WriteControl(16, c.T0);

            Gte.WriteControl(17, c.T1);

            Gte.WriteControl(18, c.T2);

            Gte.WriteControl(19, c.T3);

            Gte.WriteControl(20, c.T4);
        }

        /// <summary>
        /// Reads the three words at offsets 20, 24 and 28, which come right after the 20-byte block
        /// SetRotMatrix reads, so one structure pointer can serve both calls. They go into control
        /// registers 5–7, and T0–T2 keep them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetTransMatrix(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            c.T0 = mem.ReadU32(c.A0 + 20);
            c.T1 = mem.ReadU32(c.A0 + 24);
            c.T2 = mem.ReadU32(c.A0 + 28);

            Gte.WriteControl(5, c.T0, 0x80017ed8);

            Gte.WriteControl(6, c.T1, 0x80017edc);

            Gte.WriteControl(7, c.T2, 0x80017ee0);
        }

        /// <summary>
        /// Loads one vertex as two words: the word at A0 goes to data register 0 and the word at
        /// A0+4 to register 1. The second word is written whole, so its upper half reaches the
        /// register as stored in memory.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetVertex0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            var tr0 = mem.ReadU32(c.A0);
            Gte.Write(0, tr0);
            var tr11 = mem.ReadU32(c.A0 + 4);
            Gte.Write(1, tr11);
        }

        /// <summary>
        /// Same two-word vertex load as SetVertex0, but into data registers 2 and 3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetVertex1(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            var tr2 = mem.ReadU32(c.A0);
            Gte.Write(2, tr2);
            var tr12 = mem.ReadU32(c.A0 + 4);
            Gte.Write(3, tr12);
        }

        /// <summary>
        /// Same two-word vertex load, into data registers 4 and 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetVertex2(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            var tr4 = mem.ReadU32(c.A0);
            Gte.Write(4, tr4);
            var tr13 = mem.ReadU32(c.A0 + 4);
            Gte.Write(5, tr13);
        }

        /// <summary>
        /// Combines SetVertex0, SetVertex1 and SetVertex2 in one call. A0, A1 and A2 are three
        /// separate vertex pointers, and each fills its own register pair (0/1, 2/3, 4/5).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetVertexTri(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            var tr0 = mem.ReadU32(c.A0);
            Gte.Write(0, tr0);
            var tr11 = mem.ReadU32(c.A0 + 4);
            Gte.Write(1, tr11);
            var tr2 = mem.ReadU32(c.A1);
            Gte.Write(2, tr2);
            var tr12 = mem.ReadU32(c.A1 + 4);
            Gte.Write(3, tr12);
            var tr4 = mem.ReadU32(c.A2);
            Gte.Write(4, tr4);
            var tr13 = mem.ReadU32(c.A2 + 4);
            Gte.Write(5, tr13);
        }

        /// <summary>
        /// Each argument is a pointer. One word is read from each address and written to data
        /// registers 20, 21 and 22 in argument order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetRGBfifo(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            var tr20 = mem.ReadU32(c.A0);
            Gte.Write(20, tr20);
            var tr21 = mem.ReadU32(c.A1);
            Gte.Write(21, tr21);
            var tr22 = mem.ReadU32(c.A2);
            Gte.Write(22, tr22);
        }

        /// <summary>
        /// Unlike the memory-based setters, this writes the argument values themselves into data
        /// registers 9–11; nothing is read from memory.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetIR123(CpuContext c, IMemory m) {
            Gte.Write(9, c.A0);
            Gte.Write(10, c.A1);
            Gte.Write(11, c.A2);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetIR0(CpuContext c, IMemory m) {
            Gte.Write(8, c.A0);
        }

        /// <summary>
        /// Writes registers 17–19 only and leaves register 16 as it was. SetSZfifo4 also writes
        /// register 16, from A0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetSZfifo3(CpuContext c, IMemory m) {
            Gte.Write(17, c.A0);
            Gte.Write(18, c.A1);
            Gte.Write(19, c.A2);
        }

        /// <summary>
        /// Four values, A0–A3 in order, land in registers 16–19, so every argument shifts one
        /// register lower than in SetSZfifo3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetSZfifo4(CpuContext c, IMemory m) {
            Gte.Write(16, c.A0);
            Gte.Write(17, c.A1);
            Gte.Write(18, c.A2);
            Gte.Write(19, c.A3);
        }

        /// <summary>
        /// Register 15 is not written; the three values go to registers 12–14.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetSXSYfifo(CpuContext c, IMemory m) {
            Gte.Write(12, c.A0);
            Gte.Write(13, c.A1);
            Gte.Write(14, c.A2);
        }

        /// <summary>
        /// Writes only control registers 0, 2 and 4, from A0–A2. Registers 1 and 3, loaded in full
        /// by SetRotMatrix, keep their current contents.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetRii(CpuContext c, IMemory m) {
            Gte.WriteControl(0, c.A0, 0x80017fb0);

            Gte.WriteControl(2, c.A1, 0x80017fb4);

            Gte.WriteControl(4, c.A2, 0x80017fb8);
        }

        /// <summary>
        /// Argument values go directly into data registers 25–27, the same registers RotTrans later
        /// reads its results from.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetMAC123(CpuContext c, IMemory m) {
            Gte.Write(25, c.A0);
            Gte.Write(26, c.A1);
            Gte.Write(27, c.A2);
        }

        /// <summary>
        /// Writes A0 to data register 30; no other register changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetData32(CpuContext c, IMemory m) {
            Gte.Write(30, c.A0);
        }

        /// <summary>
        /// Stores A0 unchanged in control register 27.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetDQA(CpuContext c, IMemory m) {
            Gte.WriteControl(27, c.A0);
        }

        /// <summary>
        /// Stores A0 unchanged in control register 28.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetDQB(CpuContext c, IMemory m) {
            Gte.WriteControl(28, c.A0);
        }

        /// <summary>
        /// Scales each component by 16 before storing it; for example 0x80 becomes 0x800. The
        /// shifted values replace A0–A2 in the context, so the caller's argument registers are
        /// changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetBackColor(CpuContext c, IMemory m) {
            c.A0 = (c.A0 << 4);
            c.A1 = (c.A1 << 4);
            c.A2 = (c.A2 << 4);

            Gte.WriteControl(13, c.A0);

            Gte.WriteControl(14, c.A1);

            Gte.WriteControl(15, c.A2);
        }

        /// <summary>
        /// Same ×16 scaling and overwriting of A0–A2 as SetBackColor, written to control registers
        /// 21–23 instead of 13–15.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetFarColor(CpuContext c, IMemory m) {
            c.A0 = (c.A0 << 4);
            c.A1 = (c.A1 << 4);
            c.A2 = (c.A2 << 4);

            Gte.WriteControl(21, c.A0);

            Gte.WriteControl(22, c.A1);

            Gte.WriteControl(23, c.A2);
        }

        /// <summary>
        /// Moves each offset into the upper 16 bits, so 160 becomes 160 &lt;&lt; 16 = 0x00A00000
        /// and the low half is zero. A0 and A1 keep the shifted values afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetGeomOffset(CpuContext c, IMemory m) {
            c.A0 = (c.A0 << 16);
            c.A1 = (c.A1 << 16);

            Gte.WriteControl(24, c.A0);

            Gte.WriteControl(25, c.A1);
        }

        /// <summary>
        /// Stores A0 unchanged in control register 26, with no scaling, unlike the offsets above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetGeomScreen(CpuContext c, IMemory m) {
            Gte.WriteControl(26, c.A0);
        }

        /// <summary>
        /// Loads the vertex at A0 into registers 0/1, then runs one MvmvaOp with the selector
        /// arguments shown. That operation reads whichever matrix and vector state earlier setters
        /// loaded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LocalLight(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            var tr0 = mem.ReadU32(c.A0);
            Gte.Write(0, tr0);
            var tr11 = mem.ReadU32(c.A0 + 4);
            Gte.Write(1, tr11);

            Gte.MvmvaOp(12, true, 1, 0, 3);

            // The results are taken from data registers 9–11 and stored as three consecutive words
            // at A1, A1+4 and A1+8, so the destination needs 12 bytes.
            var tr91 = Gte.Read(9);
                mem.WriteU32(c.A1, tr91);
            var tr101 = Gte.Read(10);
                mem.WriteU32(c.A1 + 4, tr101);
            var tr111 = Gte.Read(11);
                mem.WriteU32(c.A1 + 8, tr111);
        }

        /// <summary>
        /// The color word read from A0 goes into register 6, while A1 is used as a value, not a
        /// pointer, and goes into register 8 before Dpcs runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DpqColor(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            var tr6 = mem.ReadU32(c.A0);
            Gte.Write(6, tr6);

            Gte.Write(8, c.A1);

            Gte.Dpcs(12, false);

            // Only register 22 is copied out, one word to the address in A2.
            var tr221 = Gte.Read(22);
                mem.WriteU32(c.A2, tr221);
        }

        /// <summary>
        /// Lighting for one vertex: the vertex at A0 fills registers 0/1, NcsOp runs, and its
        /// single result word in register 22 is stored at A1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void NormalColor(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            var tr0 = mem.ReadU32(c.A0);
            Gte.Write(0, tr0);
            var tr11 = mem.ReadU32(c.A0 + 4);
            Gte.Write(1, tr11);

            Gte.NcsOp(12, true);

            var tr221 = Gte.Read(22);
                mem.WriteU32(c.A1, tr221);
        }

        /// <summary>
        /// Three-vertex lighting. A0–A2 are vertex pointers, A3 is the first output pointer, and
        /// the second and third output pointers are the fifth and sixth arguments, read from the
        /// stack at SP+16 and SP+20.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void NormalColor3(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            var tr0 = mem.ReadU32(c.A0);
            Gte.Write(0, tr0);
            var tr11 = mem.ReadU32(c.A0 + 4);
            Gte.Write(1, tr11);
            var tr2 = mem.ReadU32(c.A1);
            Gte.Write(2, tr2);
            var tr12 = mem.ReadU32(c.A1 + 4);
            Gte.Write(3, tr12);
            var tr4 = mem.ReadU32(c.A2);
            Gte.Write(4, tr4);
            var tr13 = mem.ReadU32(c.A2 + 4);
            Gte.Write(5, tr13);

            Gte.NctOp(12, true);

            // The stack words are read into T0/T1 after NctOp has run and are used as destination
            // addresses for the three result registers 20–22.
            c.T0 = mem.ReadU32(c.SP + 16);
            c.T1 = mem.ReadU32(c.SP + 20);

            var tr201 = Gte.Read(20);
                mem.WriteU32(c.A3, tr201);
            var tr211 = Gte.Read(21);
                mem.WriteU32(c.T0, tr211);
            var tr221 = Gte.Read(22);
                mem.WriteU32(c.T1, tr221);
        }

        /// <summary>
        /// Runs only the tail of NormalColor3: it fetches the two stack output pointers and stores
        /// registers 20–22. It computes nothing, so it copies whatever the last Gte operation left
        /// there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_800180E8(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            c.T0 = mem.ReadU32(c.SP + 16);
            c.T1 = mem.ReadU32(c.SP + 20);

            var tr201 = Gte.Read(20);
                mem.WriteU32(c.A3, tr201);
            var tr211 = Gte.Read(21);
                mem.WriteU32(c.T0, tr211);
            var tr221 = Gte.Read(22);
                mem.WriteU32(c.T1, tr221);
        }

        /// <summary>
        /// Shorter still than func_800180E8. Besides A3, it expects T0 and T1 to already hold the
        /// second and third destination addresses, because it stores registers 20–22 without
        /// loading any pointers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_800180F0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            var tr201 = Gte.Read(20);
                mem.WriteU32(c.A3, tr201);
            var tr211 = Gte.Read(21);
                mem.WriteU32(c.T0, tr211);
            var tr221 = Gte.Read(22);
                mem.WriteU32(c.T1, tr221);
        }

        /// <summary>
        /// The vertex at A0 fills registers 0/1 and the color word at A1 fills register 6. A2 is
        /// written as a value into register 8. NcdsOp then runs, and register 22 is stored at the
        /// address in A3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void NormalColorDpq(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            var tr0 = mem.ReadU32(c.A0);
            Gte.Write(0, tr0);
            var tr11 = mem.ReadU32(c.A0 + 4);
            Gte.Write(1, tr11);

            var tr6 = mem.ReadU32(c.A1);
            Gte.Write(6, tr6);

            Gte.Write(8, c.A2);

            Gte.NcdsOp(12, true);

            var tr221 = Gte.Read(22);
                mem.WriteU32(c.A3, tr221);
        }

        /// <summary>
        /// The three vertex pointers arrive in A0–A2 and the color pointer in A3. The fifth
        /// argument, at SP+16, is the value for register 8 itself; it is written without being
        /// dereferenced.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void NormalColorDpq3(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            var tr0 = mem.ReadU32(c.A0);
            Gte.Write(0, tr0);
            var tr11 = mem.ReadU32(c.A0 + 4);
            Gte.Write(1, tr11);
            var tr2 = mem.ReadU32(c.A1);
            Gte.Write(2, tr2);
            var tr12 = mem.ReadU32(c.A1 + 4);
            Gte.Write(3, tr12);
            var tr4 = mem.ReadU32(c.A2);
            Gte.Write(4, tr4);
            var tr13 = mem.ReadU32(c.A2 + 4);
            Gte.Write(5, tr13);

            var tr6 = mem.ReadU32(c.A3);
            Gte.Write(6, tr6);
            var tr8 = mem.ReadU32(c.SP + 16);
            Gte.Write(8, tr8);

            Gte.NcdtOp(12, true);

            // The three output pointers are the sixth to eighth arguments, at SP+20, SP+24 and
            // SP+28, one slot later than in NormalColor3 because SP+16 carries the register-8
            // value.
            c.T0 = mem.ReadU32(c.SP + 20);
            c.T1 = mem.ReadU32(c.SP + 24);
            c.T2 = mem.ReadU32(c.SP + 28);

            var tr201 = Gte.Read(20);
                mem.WriteU32(c.T0, tr201);
            var tr211 = Gte.Read(21);
                mem.WriteU32(c.T1, tr211);
            var tr221 = Gte.Read(22);
                mem.WriteU32(c.T2, tr221);
        }

        /// <summary>
        /// Matches NormalColorDpq3 except that register 0 is never written. Only the word at A0+4
        /// is loaded for the first vertex, so register 0 keeps whatever an earlier call stored
        /// there when NcdtOp runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_8001812C(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            var tr11 = mem.ReadU32(c.A0 + 4);
            Gte.Write(1, tr11);
            var tr2 = mem.ReadU32(c.A1);
            Gte.Write(2, tr2);
            var tr12 = mem.ReadU32(c.A1 + 4);
            Gte.Write(3, tr12);
            var tr4 = mem.ReadU32(c.A2);
            Gte.Write(4, tr4);
            var tr13 = mem.ReadU32(c.A2 + 4);
            Gte.Write(5, tr13);

            var tr6 = mem.ReadU32(c.A3);
            Gte.Write(6, tr6);
            var tr8 = mem.ReadU32(c.SP + 16);
            Gte.Write(8, tr8);

            Gte.NcdtOp(12, true);

            c.T0 = mem.ReadU32(c.SP + 20);
            c.T1 = mem.ReadU32(c.SP + 24);
            c.T2 = mem.ReadU32(c.SP + 28);

            var tr201 = Gte.Read(20);
                mem.WriteU32(c.T0, tr201);
            var tr211 = Gte.Read(21);
                mem.WriteU32(c.T1, tr211);
            var tr221 = Gte.Read(22);
                mem.WriteU32(c.T2, tr221);
        }

        /// <summary>
        /// Like NormalColorDpq without the register-8 value: the vertex at A0 and the color word at
        /// A1 are loaded, NccsOp runs, and register 22 goes to A2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void NormalColorCol(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            var tr0 = mem.ReadU32(c.A0);
            Gte.Write(0, tr0);
            var tr11 = mem.ReadU32(c.A0 + 4);
            Gte.Write(1, tr11);

            var tr6 = mem.ReadU32(c.A1);
            Gte.Write(6, tr6);

            Gte.NccsOp(12, true);

            var tr221 = Gte.Read(22);
                mem.WriteU32(c.A2, tr221);
        }

        /// <summary>
        /// Three vertices from A0–A2 and a color word from A3 feed NcctOp. With no register-8
        /// argument, the output pointers start at SP+16 and run through SP+24.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void NormalColorCol3(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            var tr0 = mem.ReadU32(c.A0);
            Gte.Write(0, tr0);
            var tr11 = mem.ReadU32(c.A0 + 4);
            Gte.Write(1, tr11);
            var tr2 = mem.ReadU32(c.A1);
            Gte.Write(2, tr2);
            var tr12 = mem.ReadU32(c.A1 + 4);
            Gte.Write(3, tr12);
            var tr4 = mem.ReadU32(c.A2);
            Gte.Write(4, tr4);
            var tr13 = mem.ReadU32(c.A2 + 4);
            Gte.Write(5, tr13);

            var tr6 = mem.ReadU32(c.A3);
            Gte.Write(6, tr6);

            Gte.NcctOp(12, true);

            c.T0 = mem.ReadU32(c.SP + 16);
            c.T1 = mem.ReadU32(c.SP + 20);
            c.T2 = mem.ReadU32(c.SP + 24);

            var tr201 = Gte.Read(20);
                mem.WriteU32(c.T0, tr201);
            var tr211 = Gte.Read(21);
                mem.WriteU32(c.T1, tr211);
            var tr221 = Gte.Read(22);
                mem.WriteU32(c.T2, tr221);
        }

        /// <summary>
        /// Takes its input vector from memory instead of from a vertex: three words at A0, A0+4 and
        /// A0+8 fill registers 9–11. The color word at A1 goes to register 6, and A2 is written as
        /// a value into register 8.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ColorDpq(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            var tr9 = mem.ReadU32(c.A0);
            Gte.Write(9, tr9);
            var tr101 = mem.ReadU32(c.A0 + 4);
            Gte.Write(10, tr101);
            var tr111 = mem.ReadU32(c.A0 + 8);
            Gte.Write(11, tr111);

            var tr6 = mem.ReadU32(c.A1);
            Gte.Write(6, tr6);

            Gte.Write(8, c.A2);

            // Cdp combines the values loaded above with the control-register colors set earlier;
            // the result in register 22 is stored at A3.
            Gte.Cdp(12, true);

            var tr221 = Gte.Read(22);
                mem.WriteU32(c.A3, tr221);
        }

        /// <summary>
        /// Same input layout as ColorDpq minus the register-8 value. Cc runs and its result word
        /// goes to A2, not A3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ColorCol(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            var tr9 = mem.ReadU32(c.A0);
            Gte.Write(9, tr9);
            var tr101 = mem.ReadU32(c.A0 + 4);
            Gte.Write(10, tr101);
            var tr111 = mem.ReadU32(c.A0 + 8);
            Gte.Write(11, tr111);

            var tr6 = mem.ReadU32(c.A1);
            Gte.Write(6, tr6);

            Gte.Cc(12, true);

            var tr221 = Gte.Read(22);
                mem.WriteU32(c.A2, tr221);
        }

        /// <summary>
        /// Avsz3 averages the depth registers filled earlier, for example by SetSZfifo3. The result
        /// is read from data register 7 and returned in V0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AverageSZ3(CpuContext c, IMemory m) {
            Gte.Avsz3();

            c.V0 = Gte.Read(7);
        }

        /// <summary>
        /// Same pattern as AverageSZ3 using Avsz4, which also takes register 16 into account; the
        /// result comes back in V0 from register 7.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AverageSZ4(CpuContext c, IMemory m) {
            Gte.Avsz4();

            c.V0 = Gte.Read(7);
        }

        /// <summary>
        /// Passes the CPU context and memory straight to LibGte.RotTransPers; arguments and results
        /// follow that method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RotTransPers(CpuContext c, IMemory m) {
            LibGte.RotTransPers(c, m);
        }

        /// <summary>
        /// Passes the CPU context and memory straight to LibGte.RotTransPers3, adding no handling
        /// of its own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RotTransPers3(CpuContext c, IMemory m) {
            LibGte.RotTransPers3(c, m);
        }

        /// <summary>
        /// Transforms the vertex at A0 with the MvmvaOp selector arguments shown and writes three
        /// result words from registers 25–27 to A1, A1+4 and A1+8.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RotTrans(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            var tr0 = mem.ReadU32(c.A0);
            Gte.Write(0, tr0);
            var tr11 = mem.ReadU32(c.A0 + 4);
            Gte.Write(1, tr11);

            Gte.MvmvaOp(12, false, 0, 0, 0);

            var tr251 = Gte.Read(25);
                mem.WriteU32(c.A1, tr251);
            var tr261 = Gte.Read(26);
                mem.WriteU32(c.A1 + 4, tr261);
            var tr271 = Gte.Read(27);
                mem.WriteU32(c.A1 + 8, tr271);

            // Control register 31 is both returned in V0 and stored at A2, so the caller gets it
            // in both places. A2 must point to writable memory even if the return value is
            // ignored.
            c.V0 = Gte.ReadControl(31);
                mem.WriteU32(c.A2, c.V0);
        }

    }
}
