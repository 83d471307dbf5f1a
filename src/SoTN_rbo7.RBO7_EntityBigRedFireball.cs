/*
 * Two routines that work on emulated CPU registers in CpuContext and on memory through PSMemory.
 * RBO7_EntityBigRedFireball updates the entity record whose address arrives in A0. On its first
 * run it sets up fields and turns an angle and a magnitude into a signed pair at +0x8/+0xC using
 * rsin and rcos. On every run it may shrink that pair, then calls func_801996A0 and
 * RBO7_AnimateEntity. RBO7_UnkRecursivePrimFunc1 splits a quad into a 3x3 grid of vertices and
 * byte pairs, projects the four sub-quads with RotTransPers4, and either writes 0x34-byte records
 * into a linked chain of slots or recurses one level deeper.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_rbo7
    {
        /// <summary>
        /// Runs one update of the entity at A0. It uses a 0x20-byte stack frame to keep S0, S1 and
        /// RA across the calls it makes, and restores them before returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_EntityBigRedFireball(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            c.SP -= 0x20; /* delay slot */
            ps.WriteU32(c.SP + 0x14, c.S1); /* nofixup=0 */
            // S1 holds the entity pointer for the rest of the method, and every later field access
            // goes through it, including the ones after the calls.
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 0x18, c.RA); /* nofixup=0 */
            var ctx1 = ps.ReadU16(c.S1 + 0x2C); /* nofixup=0 */
            ps.WriteU32(c.SP + 0x10, c.S0); /* nofixup=0 */
            c.V0 = (uint)ctx1;
            // A zero halfword at +0x2C selects the one-time setup, which ends by computing the
            // +0x8/+0xC pair. Later runs skip straight to the shrink check.
            if (c.V0 == 0)
            {
                // RBO7_InitializeEntity gets 0x802803CC in A0. The entity pointer itself stays in
                // S1.
                c.A0 = 0x80280000 + 0x3CC;
                c.RA = 0x8029E328; /* unresolved $ra */
                RBO7_InitializeEntity(c, m);
                // The flag bytes at +0x18 and +0x19 are read after the init call, so the ORs with
                // 0x30 and 0x0C keep any bits the init call set.
                c.V1 = ps.ReadU8(c.S1 + 0x18); /* nofixup=0 */
                c.V0 = 2; /* delay slot */
                ps.WriteU16(c.S1 + 0x54, (ushort)c.V0); /* nofixup=0 */
                c.V0 = 0x81B6;
                ps.WriteU16(c.S1 + 0x16, (ushort)c.V0); /* nofixup=0 */
                c.V0 = 0x70;
                ps.WriteU8(c.S1 + 0x6C, (byte)c.V0); /* nofixup=0 */
                c.V0 = 0xC0;
                ps.WriteU16(c.S1 + 0x24, (ushort)c.V0); /* nofixup=0 */
                c.V0 = ps.ReadU8(c.S1 + 0x19); /* nofixup=0 */
                c.V1 = c.V1 | 0x30;
                ps.WriteU8(c.S1 + 0x18, (byte)c.V1); /* nofixup=0 */
                c.V1 = ps.ReadU8(c.S1 + 0x84); /* nofixup=0 */
                c.V0 = c.V0 | 0xC;
                ps.WriteU8(c.S1 + 0x19, (byte)c.V0); /* nofixup=0 */
                c.V0 = 1;
                // Byte +0x84 picks the angle adjustment: 1 goes to the subtract path, 2 to the add
                // path, and any other value leaves +0x80 unchanged. A0's upper half is loaded on
                // each path so the constant built below is always complete.
                if (c.V1 == c.V0) goto L_801960FC;
                c.V0 = 2; /* delay slot */
                c.A0 = 0x2AAA0000;
                if (c.V1 == c.V0) goto L_8019611C;
                goto L_801961CC;
            L_801960FC:
                c.V0 = ps.ReadU8(c.S1 + 0x85); /* nofixup=0 */
                // When byte +0x85 is below 4, the subtract path changes nothing.
                c.V0 = (uint)((c.V0 < 4) ? 1 : 0);
                c.A0 = 0x2AAA0000; /* delay slot */
                if (c.V0 != 0) goto L_801961CC;
                c.V0 = ps.ReadU8(c.S1 + 0x85); /* nofixup=0 */
                c.V1 = ps.ReadU16(c.S1 + 0x80); /* nofixup=0 */
                // Adding 0xFD and storing one byte is the same as subtracting 3, so 7 becomes 4.
                // The halfword +0x80 loses 0x800: for example 0x300 becomes 0xFB00, which the
                // 12-bit mask below turns into 0xB00.
                c.V0 = c.V0 + 0xFD;
                c.V1 = c.V1 - 0x800;
                ps.WriteU8(c.S1 + 0x85, (byte)c.V0); /* nofixup=0 */
                ps.WriteU16(c.S1 + 0x80, (ushort)c.V1); /* nofixup=0 */
                goto L_801961CC;
            L_8019611C:
                c.V0 = ps.ReadU8(c.S1 + 0x85); /* nofixup=0 */
                // Adds byte +0x85 times 192 to +0x80 (times 3, then shifted left by 6). For
                // example, a byte of 4 adds 0x300.
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = ps.ReadU16(c.S1 + 0x80); /* nofixup=0 */
                c.V1 = (uint)((int)c.V1 << 6);
                c.V0 = c.V0 + c.V1;
                ps.WriteU16(c.S1 + 0x80, (ushort)c.V0); /* nofixup=0 */
            L_801961CC:
                c.V0 = ps.ReadU8(c.S1 + 0x85); /* nofixup=0 */
                // A0 becomes 0x2AAAAAAB here. Multiplying by it and keeping HI, then shifting HI
                // right by 2 and subtracting the sign bit, gives V1/24 rounded toward zero without
                // a divide.
                c.A0 = c.A0 | 0xAAAB;
                // V1 is byte +0x85 times 320. For a byte of 3, V1 is 960, HI is 160, and S0
                // becomes 160>>2 = 40 minus a sign bit of 0, so 40.
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = (uint)((int)c.V1 << 6);
                var prod1 = (long)(int)c.V1 * (long)(int)c.A0;
                c.LO = (uint)prod1;
                c.HI = (uint)(prod1 >> 32);
                c.V0 = ps.ReadU16(c.S1 + 0x80); /* nofixup=0 */
                // The angle is wrapped into 0..0xFFF. It is stored back at +0x80 and copied to
                // +0x1E before the sine and cosine calls.
                c.V0 = c.V0 & 0xFFF;
                ps.WriteU16(c.S1 + 0x80, (ushort)c.V0); /* nofixup=0 */
                // rsin and then rcos receive the wrapped angle in A0, sign-extended, and return
                // their result in V0. S0 must survive both calls because it scales both results.
                c.A0 = (uint)(short)ps.ReadU16(c.S1 + 0x80); /* nofixup=0 */
                c.V1 = (uint)((int)c.V1 >> 31);
                ps.WriteU16(c.S1 + 0x1E, (ushort)c.V0); /* nofixup=0 */
                c.S0 = c.HI;
                c.S0 = (uint)((int)c.S0 >> 2);
                c.S0 = c.S0 - c.V1;
                c.RA = 0x8029E414; /* unresolved $ra */
                SoTN_main.rsin(c, m);
                // Only the low 32 bits of S0 times sine are kept. They become the signed word at
                // +0x8.
                var prod2 = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)prod2;
                c.HI = (uint)(prod2 >> 32);
                c.A0 = (uint)(short)ps.ReadU16(c.S1 + 0x80); /* nofixup=0 */
                c.V0 = c.LO;
                ps.WriteU32(c.S1 + 0x8, c.V0); /* nofixup=0 */
                c.RA = 0x8029E428; /* unresolved $ra */
                SoTN_main.rcos(c, m);
                var prod3 = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)prod3;
                c.HI = (uint)(prod3 >> 32);
                c.V0 = c.LO;
                // The cosine product is negated before it is stored at +0xC, so the two words get
                // opposite sign conventions.
                c.V0 = (uint)(0 - c.V0);
                ps.WriteU32(c.S1 + 0xC, c.V0); /* nofixup=0 */
            }
            // Whenever the halfword at +0x50 is 13 or more, both words are scaled by 3/4 on this
            // run. Repeated runs keep shrinking them.
            c.V0 = ps.ReadU16(c.S1 + 0x50); /* nofixup=0 */
            c.V0 = (uint)((c.V0 < 0xD) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V1 = ps.ReadU32(c.S1 + 0x8); /* nofixup=0 */
                // Adding 3 to a negative value before the arithmetic shift makes the divide by 4
                // round toward zero. For example, -10 becomes -2 and then -6, and 10 becomes 2 and
                // then 6.
                if ((int)c.V1 < 0)
                    c.V1 = c.V1 + 3;
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V0 = c.V1 << 1;
                c.A0 = ps.ReadU32(c.S1 + 0xC); /* nofixup=0 */
                c.V0 = c.V0 + c.V1;
                ps.WriteU32(c.S1 + 8, c.V0); /* delay slot */
                if ((int)c.A0 < 0)
                    c.A0 = c.A0 + 3;
                c.V1 = (uint)((int)c.A0 >> 2);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                ps.WriteU32(c.S1 + 0xC, c.V0); /* nofixup=0 */
            }
            c.RA = 0x8029E494; /* unresolved $ra */
            // func_801996A0 is called on every run, after the optional setup and shrink, with the
            // entity still in S1.
            func_801996A0(c, m);
            // RBO7_AnimateEntity takes 0x80281004 in A0 and the entity in A1. Its V0 result
            // decides whether the dispatcher call below runs.
            c.A0 = 0x80280000 + 0x1004;
            c.A1 = c.S1; /* delay slot */
            c.RA = 0x8029E4A4; /* unresolved $ra */
            RBO7_AnimateEntity(c, m);
            // Only a zero result from the animation call leads to the dispatcher call, which gets
            // the entity in A0.
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
                c.RA = 0x8029E4B4; /* unresolved $ra */
                Dispatcher.Call(c, m, /* %lo */ 0x802992EC);
            }
            // Restores the saved registers in the reverse order of the prologue and releases the
            // frame.
            c.RA = ps.ReadU32(c.SP + 0x18); /* nofixup=0 */
            c.S1 = ps.ReadU32(c.SP + 0x14); /* nofixup=0 */
            c.S0 = ps.ReadU32(c.SP + 0x10); /* nofixup=0 */
            c.SP += 0x20; /* delay slot */
        }


        /// <summary>
        /// Subdivides the quad whose four 8-byte vertices are at A0..A3. The fifth argument is a
        /// source record, the sixth a depth, the seventh a cursor into a slot chain and the eighth
        /// a scratch area. It returns the next free slot, or 0 once the chain runs out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_UnkRecursivePrimFunc1(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            // After the 0x80-byte frame is reserved, the caller's stacked arguments sit at SP+0x90
            // through SP+0x9C. The depth at SP+0x94 is read when it is needed.
            c.SP -= 0x80;
            c.T0 = c.A0;
            // T3 is the output cursor, T4 the scratch base and T5 the source record whose first
            // 0x34 bytes get copied.
            c.T3 = ps.ReadU32(c.SP + 0x98); /* nofixup=0 */
            c.T4 = ps.ReadU32(c.SP + 0x9C); /* nofixup=0 */
            c.T5 = ps.ReadU32(c.SP + 0x90); /* nofixup=0 */
            c.T1 = c.A1; /* delay slot */
            ps.WriteU32(c.SP + 0x7C, c.RA); /* nofixup=0 */
            ps.WriteU32(c.SP + 0x78, c.FP); /* nofixup=0 */
            ps.WriteU32(c.SP + 0x74, c.S7); /* nofixup=0 */
            ps.WriteU32(c.SP + 0x70, c.S6); /* nofixup=0 */
            ps.WriteU32(c.SP + 0x6C, c.S5); /* nofixup=0 */
            ps.WriteU32(c.SP + 0x68, c.S4); /* nofixup=0 */
            ps.WriteU32(c.SP + 0x64, c.S3); /* nofixup=0 */
            ps.WriteU32(c.SP + 0x60, c.S2); /* nofixup=0 */
            ps.WriteU32(c.SP + 0x5C, c.S1); /* nofixup=0 */
            ps.WriteU32(c.SP + 0x58, c.S0); /* delay slot */ /* nofixup=0 */
            // A null cursor returns 0 at once and does no work.
            if (c.T3 == 0) goto L_801968AC; // unresolved branch
            // Each level takes 0x90 bytes of scratch: a 0x34-byte record copy at T2, nine 8-byte
            // grid vertices at S5, and nine byte pairs at S6 starting at S5+0x48. T4 is then
            // advanced past this area for the next level, so depth 2 needs 0x120 bytes.
            c.T2 = c.T4;
            c.T4 = c.T4 + 0x34;
            c.S5 = c.T4;
            c.T4 = c.T4 + 0x48;
            // Copies the four corner vertices, 8 bytes each, using unaligned left/right accesses.
            // A0, A1, A2 and A3 fill grid slots 0, 2, 6 and 8, at offsets 0x0, 0x10, 0x30 and
            // 0x40.
            c.V0 = ps.ReadWordLeft(c.V0, c.T0 + 0x3); /* nofixup=0 */
            c.V0 = ps.ReadWordRight(c.V0, c.T0); /* nofixup=0 */
            c.V1 = ps.ReadWordLeft(c.V1, c.T0 + 0x7); /* nofixup=0 */
            c.V1 = ps.ReadWordRight(c.V1, c.T0 + 0x4); /* nofixup=0 */
            ps.WriteWordLeft(c.S5 + 0x3, c.V0); /* nofixup=0 */
            ps.WriteWordRight(c.S5, c.V0); /* nofixup=0 */
            ps.WriteWordLeft(c.S5 + 0x7, c.V1); /* nofixup=0 */
            ps.WriteWordRight(c.S5 + 0x4, c.V1); /* nofixup=0 */
            c.V0 = ps.ReadWordLeft(c.V0, c.T1 + 0x3); /* nofixup=0 */
            c.V0 = ps.ReadWordRight(c.V0, c.T1); /* nofixup=0 */
            c.V1 = ps.ReadWordLeft(c.V1, c.T1 + 0x7); /* nofixup=0 */
            c.V1 = ps.ReadWordRight(c.V1, c.T1 + 0x4); /* nofixup=0 */
            ps.WriteWordLeft(c.S5 + 0x13, c.V0); /* nofixup=0 */
            ps.WriteWordRight(c.S5 + 0x10, c.V0); /* nofixup=0 */
            ps.WriteWordLeft(c.S5 + 0x17, c.V1); /* nofixup=0 */
            ps.WriteWordRight(c.S5 + 0x14, c.V1); /* nofixup=0 */
            c.V0 = ps.ReadWordLeft(c.V0, c.A2 + 0x3); /* nofixup=0 */
            c.V0 = ps.ReadWordRight(c.V0, c.A2); /* nofixup=0 */
            c.V1 = ps.ReadWordLeft(c.V1, c.A2 + 0x7); /* nofixup=0 */
            c.V1 = ps.ReadWordRight(c.V1, c.A2 + 0x4); /* nofixup=0 */
            ps.WriteWordLeft(c.S5 + 0x33, c.V0); /* nofixup=0 */
            ps.WriteWordRight(c.S5 + 0x30, c.V0); /* nofixup=0 */
            ps.WriteWordLeft(c.S5 + 0x37, c.V1); /* nofixup=0 */
            ps.WriteWordRight(c.S5 + 0x34, c.V1); /* nofixup=0 */
            c.V0 = ps.ReadWordLeft(c.V0, c.A3 + 0x3); /* nofixup=0 */
            c.V0 = ps.ReadWordRight(c.V0, c.A3); /* nofixup=0 */
            c.V1 = ps.ReadWordLeft(c.V1, c.A3 + 0x7); /* nofixup=0 */
            c.V1 = ps.ReadWordRight(c.V1, c.A3 + 0x4); /* nofixup=0 */
            ps.WriteWordLeft(c.S5 + 0x43, c.V0); /* nofixup=0 */
            ps.WriteWordRight(c.S5 + 0x40, c.V0); /* nofixup=0 */
            ps.WriteWordLeft(c.S5 + 0x47, c.V1); /* nofixup=0 */
            ps.WriteWordRight(c.S5 + 0x44, c.V1); /* nofixup=0 */
            c.S6 = c.T4;
            c.T4 = c.T4 + 0x14;
            // A3 and A2 become the copy destination and source for the record loop below. T0 marks
            // where that loop stops, 0x30 bytes into the source.
            c.A3 = c.T2;
            c.A2 = c.T5; /* delay slot */
            c.T0 = c.A2 + 0x30;
            // Edge midpoints are built from the first three signed halfwords of each vertex as
            // (a+b+1)>>1: slot 1 from 0 and 2, slot 7 from 6 and 8, slot 3 from 0 and 6, and slot
            // 5 from 2 and 8. For example, 3 and 6 give 5, and -3 and -6 give -4.
            c.V0 = (uint)(short)ps.ReadU16(c.S5); /* nofixup=0 */
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0x10); /* nofixup=0 */
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x12); /* nofixup=0 */
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0x2); /* nofixup=0 */
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 0x8, (ushort)c.V0); /* nofixup=0 */
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0x4); /* nofixup=0 */
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x14); /* nofixup=0 */
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S5 + 0xA, (ushort)c.V1); /* nofixup=0 */
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0x30); /* nofixup=0 */
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x40); /* nofixup=0 */
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 0xC, (ushort)c.V0); /* nofixup=0 */
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0x32); /* nofixup=0 */
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x42); /* nofixup=0 */
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S5 + 0x38, (ushort)c.V1); /* nofixup=0 */
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0x34); /* nofixup=0 */
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x44); /* nofixup=0 */
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 0x3A, (ushort)c.V0); /* nofixup=0 */
            c.V0 = (uint)(short)ps.ReadU16(c.S5); /* nofixup=0 */
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x30); /* nofixup=0 */
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S5 + 0x3C, (ushort)c.V1); /* nofixup=0 */
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0x2); /* nofixup=0 */
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x32); /* nofixup=0 */
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 0x18, (ushort)c.V0); /* nofixup=0 */
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0x4); /* nofixup=0 */
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x34); /* nofixup=0 */
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S5 + 0x1A, (ushort)c.V1); /* nofixup=0 */
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 0x1C, (ushort)c.V0); /* nofixup=0 */
            // The centre slot 4 is averaged from slots 3 and 5. Those slots must already be
            // written, so this step has to come after the edge midpoints.
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0x10); /* nofixup=0 */
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0x40); /* nofixup=0 */
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x42); /* nofixup=0 */
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0x12); /* nofixup=0 */
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 0x28, (ushort)c.V0); /* nofixup=0 */
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0x14); /* nofixup=0 */
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x44); /* nofixup=0 */
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S5 + 0x2A, (ushort)c.V1); /* nofixup=0 */
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0x18); /* nofixup=0 */
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x28); /* nofixup=0 */
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 0x2C, (ushort)c.V0); /* nofixup=0 */
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0x2A); /* nofixup=0 */
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x1A); /* nofixup=0 */
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S5 + 0x20, (ushort)c.V1); /* nofixup=0 */
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0x2C); /* nofixup=0 */
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0x1C); /* nofixup=0 */
            c.A0 = (uint)((int)c.A0 >> 1);
            ps.WriteU16(c.S5 + 0x22, (ushort)c.A0); /* nofixup=0 */
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 0x24, (ushort)c.V0); /* nofixup=0 */
            // Byte pairs at +0xC, +0x18, +0x24 and +0x30 of the source record become byte-grid
            // entries 0, 2, 6 and 8. Each entry takes two bytes at an offset of twice its slot
            // number.
            c.V0 = (uint)(sbyte)ps.ReadU8(c.T5 + 0xC); /* nofixup=0 */
            c.V1 = (uint)(sbyte)ps.ReadU8(c.T5 + 0xD); /* nofixup=0 */
            ps.WriteU8(c.S6, (byte)c.V0); /* nofixup=0 */
            ps.WriteU8(c.S6 + 0x1, (byte)c.V1); /* nofixup=0 */
            c.V0 = (uint)(sbyte)ps.ReadU8(c.T5 + 0x18); /* nofixup=0 */
            c.V1 = (uint)(sbyte)ps.ReadU8(c.T5 + 0x19); /* nofixup=0 */
            ps.WriteU8(c.S6 + 0x4, (byte)c.V0); /* nofixup=0 */
            ps.WriteU8(c.S6 + 0x5, (byte)c.V1); /* nofixup=0 */
            c.V0 = (uint)(sbyte)ps.ReadU8(c.T5 + 0x24); /* nofixup=0 */
            c.V1 = (uint)(sbyte)ps.ReadU8(c.T5 + 0x25); /* nofixup=0 */
            ps.WriteU8(c.S6 + 0xC, (byte)c.V0); /* nofixup=0 */
            ps.WriteU8(c.S6 + 0xD, (byte)c.V1); /* nofixup=0 */
            c.V0 = (uint)(sbyte)ps.ReadU8(c.T5 + 0x30); /* nofixup=0 */
            c.V1 = (uint)(sbyte)ps.ReadU8(c.T5 + 0x31); /* nofixup=0 */
            ps.WriteU8(c.S6 + 0x10, (byte)c.V0); /* nofixup=0 */
            ps.WriteU8(c.S6 + 0x11, (byte)c.V1); /* nofixup=0 */
            // The byte pairs are split the same way, but read unsigned. For example, 10 and 13
            // give 12, and the largest sum, 511, still halves to 255.
            c.V0 = ps.ReadU8(c.S6); /* nofixup=0 */
            c.V1 = ps.ReadU8(c.S6 + 0x4); /* nofixup=0 */
            c.A0 = ps.ReadU8(c.S6 + 0x5); /* nofixup=0 */
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = ps.ReadU8(c.S6 + 0x1); /* nofixup=0 */
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S6 + 0x2, (byte)c.V0); /* nofixup=0 */
            c.V0 = ps.ReadU8(c.S6 + 0xC); /* nofixup=0 */
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S6 + 0x10); /* nofixup=0 */
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S6 + 0x3, (byte)c.V1); /* nofixup=0 */
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S6 + 0xE, (byte)c.V0); /* nofixup=0 */
            c.V0 = ps.ReadU8(c.S6 + 0xD); /* nofixup=0 */
            c.V1 = ps.ReadU8(c.S6 + 0x11); /* nofixup=0 */
            c.A0 = ps.ReadU8(c.S6 + 0xC); /* nofixup=0 */
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = ps.ReadU8(c.S6); /* nofixup=0 */
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S6 + 0xF, (byte)c.V0); /* nofixup=0 */
            c.V0 = ps.ReadU8(c.S6 + 0x1); /* nofixup=0 */
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S6 + 0xD); /* nofixup=0 */
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S6 + 0x6, (byte)c.V1); /* nofixup=0 */
            c.V1 = ps.ReadU8(c.S6 + 0x4); /* nofixup=0 */
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = ps.ReadU8(c.S6 + 0x10); /* nofixup=0 */
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S6 + 0x7, (byte)c.V0); /* nofixup=0 */
            c.V0 = ps.ReadU8(c.S6 + 0x5); /* nofixup=0 */
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S6 + 0x11); /* nofixup=0 */
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S6 + 0xA, (byte)c.V1); /* nofixup=0 */
            // The centre byte pair comes from entries 3 and 5, which were written above, so it
            // must follow them.
            c.V1 = ps.ReadU8(c.S6 + 0x6); /* nofixup=0 */
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = ps.ReadU8(c.S6 + 0xA); /* nofixup=0 */
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S6 + 0xB, (byte)c.V0); /* nofixup=0 */
            c.V0 = ps.ReadU8(c.S6 + 0x7); /* nofixup=0 */
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S6 + 0xB); /* nofixup=0 */
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S6 + 0x8, (byte)c.V1); /* nofixup=0 */
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S6 + 0x9, (byte)c.V0); /* nofixup=0 */
        L_801966AC:
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU32(c.A2); /* nofixup=0 */
            c.V1 = ps.ReadU32(c.A2 + 0x4); /* nofixup=0 */
            c.A0 = ps.ReadU32(c.A2 + 0x8); /* nofixup=0 */
            c.A1 = ps.ReadU32(c.A2 + 0xC); /* nofixup=0 */
            ps.WriteU32(c.A3, c.V0); /* nofixup=0 */
            ps.WriteU32(c.A3 + 0x4, c.V1); /* nofixup=0 */
            c.A3 = c.A3 + 0x10; /* delay slot */ /* nofixup=0 */
            ps.WriteU32(c.A3 - 0x8, c.A0); /* nofixup=1 */
            ps.WriteU32(c.A3 - 0x4, c.A1); /* nofixup=1 */
            ps.WriteU32(c.SP + 0x30, 0); /* nofixup=0 */
            c.T6 = c.T2 + 0x30;
            c.A2 = c.A2 + 0x10; /* nofixup=1 */
            if (c.A2 != c.T0) goto L_801966AC; // unresolved branch
            ps.WriteU32(c.SP + 0x38, c.T6); /* delay slot */ /* nofixup=0 */
            c.V0 = ps.ReadU32(c.A2); /* nofixup=0 */
            // S4 walks a table of halfword grid indices, four per sub-quad. The outer loop runs
            // four times, so it uses sixteen entries.
            c.S4 = 0x80280000 + 0x1174;
            ps.WriteU32(c.A3, c.V0); /* nofixup=0 */
        L_801967AC:
            Interrupts.Poll(c, m);
            c.S0 = (uint)(short)ps.ReadU16(c.S4); /* nofixup=0 */
            c.S4 = c.S4 + 0x2; /* delay slot */ /* nofixup=0 */
            c.S1 = (uint)(short)ps.ReadU16(c.S4); /* nofixup=0 */
            c.S4 = c.S4 + 0x2; /* delay slot */ /* nofixup=0 */
            c.S2 = (uint)(short)ps.ReadU16(c.S4); /* nofixup=0 */
            c.S4 = c.S4 + 0x2; /* delay slot */ /* nofixup=0 */
            c.S3 = (uint)(short)ps.ReadU16(c.S4); /* nofixup=0 */
            c.S4 = c.S4 + 0x2; /* delay slot */ /* nofixup=0 */
            // RotTransPers4 gets its six stacked pointers here: four words inside the record copy,
            // at +0x8, +0x14, +0x20 and +0x2C, and two stack words at SP+0x28 and SP+0x2C.
            c.V0 = c.T2 + 0x8;
            ps.WriteU32(c.SP + 0x10, c.V0); /* nofixup=0 */
            c.V0 = c.T2 + 0x14;
            ps.WriteU32(c.SP + 0x14, c.V0); /* nofixup=0 */
            c.V0 = c.T2 + 0x20;
            ps.WriteU32(c.SP + 0x18, c.V0); /* nofixup=0 */
            c.V0 = c.T2 + 0x2C;
            ps.WriteU32(c.SP + 0x1C, c.V0); /* nofixup=0 */
            c.V0 = c.SP + 0x28;
            ps.WriteU32(c.SP + 0x20, c.V0); /* nofixup=0 */
            c.V0 = c.SP + 0x2C;
            ps.WriteU32(c.SP + 0x24, c.V0); /* nofixup=0 */
            // T0 through T4 are spilled to the frame because they have to be reloaded after the
            // call.
            ps.WriteU32(c.SP + 0x48, c.T2); /* nofixup=0 */
            ps.WriteU32(c.SP + 0x4C, c.T3); /* nofixup=0 */
            ps.WriteU32(c.SP + 0x50, c.T4); /* nofixup=0 */
            // Each grid index is multiplied by 8 to address its vertex. The four vertex pointers
            // go in A0..A3 and are also kept in T1, T0, FP and S7 for a possible recursive call.
            c.V0 = c.S0 << 3;
            c.T1 = c.S5 + c.V0;
            c.A0 = c.T1;
            c.V0 = c.S1 << 3;
            c.T0 = c.S5 + c.V0;
            c.A1 = c.T0;
            c.V0 = c.S2 << 3;
            c.FP = c.S5 + c.V0;
            c.A2 = c.FP;
            c.V0 = c.S3 << 3;
            c.S7 = c.S5 + c.V0;
            c.A3 = c.S7;
            ps.WriteU32(c.SP + 0x40, c.T0); /* nofixup=0 */
            ps.WriteU32(c.SP + 0x44, c.T1); /* nofixup=0 */
            c.RA = 0x8029E930; /* unresolved $ra */
            SoTN_main.RotTransPers4(c, m);
            // Each index is doubled to address its byte pair. The four pairs are written into the
            // record copy at the same offsets they were read from in the source, so a recursive
            // call can read them back from T2.
            c.S0 = c.S0 << 1;
            c.S0 = c.S0 + c.S6;
            c.S1 = c.S1 << 1;
            c.S1 = c.S1 + c.S6;
            c.S2 = c.S2 << 1;
            c.S2 = c.S2 + c.S6;
            c.S3 = c.S3 << 1;
            c.T2 = ps.ReadU32(c.SP + 0x48); /* nofixup=0 */
            c.S3 = c.S3 + c.S6;
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S0); /* nofixup=0 */
            c.A0 = (uint)(sbyte)ps.ReadU8(c.S0 + 0x1); /* nofixup=0 */
            ps.WriteU8(c.T2 + 0xC, (byte)c.V1); /* nofixup=0 */
            ps.WriteU8(c.T2 + 0xD, (byte)c.A0); /* nofixup=0 */
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S1); /* nofixup=0 */
            c.A0 = (uint)(sbyte)ps.ReadU8(c.S1 + 0x1); /* nofixup=0 */
            ps.WriteU8(c.T2 + 0x18, (byte)c.V1); /* nofixup=0 */
            ps.WriteU8(c.T2 + 0x19, (byte)c.A0); /* nofixup=0 */
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S2); /* nofixup=0 */
            c.A0 = (uint)(sbyte)ps.ReadU8(c.S2 + 0x1); /* nofixup=0 */
            ps.WriteU8(c.T2 + 0x24, (byte)c.V1); /* nofixup=0 */
            ps.WriteU8(c.T2 + 0x25, (byte)c.A0); /* nofixup=0 */
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S3); /* nofixup=0 */
            c.A0 = (uint)(sbyte)ps.ReadU8(c.S3 + 0x1); /* nofixup=0 */
            ps.WriteU8(c.T2 + 0x30, (byte)c.V1); /* nofixup=0 */
            ps.WriteU8(c.T2 + 0x31, (byte)c.A0); /* nofixup=0 */
            // RotTransPers4's V0 result is kept in V1 and tested only when the depth is 1.
            c.V1 = c.V0;
            c.V0 = 1;
            c.T0 = ps.ReadU32(c.SP + 0x40); /* nofixup=0 */
            c.T1 = ps.ReadU32(c.SP + 0x44); /* nofixup=0 */
            c.T3 = ps.ReadU32(c.SP + 0x4C); /* nofixup=0 */
            c.T6 = ps.ReadU32(c.SP + 0x94); /* nofixup=0 */
            c.T4 = ps.ReadU32(c.SP + 0x50); /* nofixup=0 */
            c.A0 = c.T1; /* delay slot */
            // A depth other than 1 recurses on this sub-quad. A depth of 1 emits it directly.
            if (c.T6 != c.V0) goto L_80196A58; /* unresolved branch */
            c.A3 = c.T3; /* delay slot */
            // A result of zero or less emits nothing, and the slot at the cursor is left for the
            // next sub-quad.
            if ((int)c.V1 <= 0) goto L_80196950; /* unresolved branch */
            // The slot's first word links to the next slot. It is saved first because the record
            // copy overwrites it.
            c.T0 = ps.ReadU32(c.T3); /* nofixup=0 */
            c.A2 = c.T2; /* nofixup=0 */
        L_80196894:
            Interrupts.Poll(c, m);
            // Copies 0x34 bytes of the record copy into the slot: three 16-byte passes plus one
            // word.
            c.V0 = ps.ReadU32(c.A2); /* nofixup=0 */
            c.V1 = ps.ReadU32(c.A2 + 0x4); /* nofixup=0 */
            c.A0 = ps.ReadU32(c.A2 + 0x8); /* nofixup=0 */
            c.A1 = ps.ReadU32(c.A2 + 0xC); /* nofixup=0 */
            ps.WriteU32(c.A3, c.V0); /* nofixup=0 */
            ps.WriteU32(c.A3 + 0x4, c.V1); /* nofixup=0 */
            c.A3 = c.A3 + 0x10; /* delay slot */ /* nofixup=0 */
            ps.WriteU32(c.A3 - 0x8, c.A0); /* nofixup=1 */
            ps.WriteU32(c.A3 - 0x4, c.A1); /* nofixup=1 */
            c.T6 = ps.ReadU32(c.SP + 0x38); /* nofixup=0 */
            c.A2 = c.A2 + 0x10; /* nofixup=1 */
            if (c.A2 != c.T6) goto L_80196894; /* unresolved branch */
            c.V0 = ps.ReadU32(c.A2); /* nofixup=0 */
            ps.WriteU32(c.A3, c.V0); /* nofixup=0 */
            // Puts the link word back in the slot and moves the cursor to it. A zero link means
            // the chain is exhausted, and the method returns 0.
            ps.WriteU32(c.T3, c.T0); /* nofixup=0 */
            c.T3 = c.T0;
            if (c.T3 != 0) goto L_80196950; /* unresolved branch */
        L_801968AC:
            c.V0 = 0; /* delay slot */
            goto L_80196AD0; // unresolved branch
        L_80196A58:
            c.A1 = c.T0;
            c.A2 = c.FP;
            c.T6 = ps.ReadU32(c.SP + 0x94); /* nofixup=0 */
            c.A3 = c.S7; /* nofixup=0 */
            ps.WriteU32(c.SP + 0x10, c.T2); /* nofixup=0 */
            ps.WriteU32(c.SP + 0x18, c.T3); /* nofixup=0 */
            ps.WriteU32(c.SP + 0x1C, c.T4); /* nofixup=0 */
            ps.WriteU32(c.SP + 0x48, c.T2); /* nofixup=0 */
            ps.WriteU32(c.SP + 0x50, c.T4); /* nofixup=0 */
            c.V0 = c.T6 - 1;
            ps.WriteU32(c.SP + 0x14, c.V0); /* nofixup=0 */
            c.RA = 0x8029EA50; /* unresolved $ra */
            RBO7_UnkRecursivePrimFunc1(c, m);
            // The returned cursor replaces T3. A zero return makes the next recursive call return
            // 0 at once, so the zero reaches the caller.
            c.T3 = c.V0;
            c.T4 = ps.ReadU32(c.SP + 0x50); /* nofixup=0 */
            c.T2 = ps.ReadU32(c.SP + 0x48); /* nofixup=0 */
        L_80196950:
            c.T6 = ps.ReadU32(c.SP + 0x30); /* nofixup=0 */
            c.T6 = c.T6 + 1;
            c.V0 = (uint)(((int)c.T6 < 4) ? 1 : 0);
            ps.WriteU32(c.SP + 0x30, c.T6); /* delay slot */ /* nofixup=0 */
            if (c.V0 != 0) goto L_801967AC; /* unresolved branch */
            // The normal exit returns the cursor, which is the next unused slot.
            c.V0 = c.T3;
        L_80196AD0:
            c.RA = ps.ReadU32(c.SP + 0x7C); /* nofixup=0 */
            c.FP = ps.ReadU32(c.SP + 0x78); /* nofixup=0 */
            c.S7 = ps.ReadU32(c.SP + 0x74); /* nofixup=0 */
            c.S6 = ps.ReadU32(c.SP + 0x70); /* nofixup=0 */
            c.S5 = ps.ReadU32(c.SP + 0x6C); /* nofixup=0 */
            c.S4 = ps.ReadU32(c.SP + 0x68); /* nofixup=0 */
            c.S3 = ps.ReadU32(c.SP + 0x64); /* nofixup=0 */
            c.S2 = ps.ReadU32(c.SP + 0x60); /* nofixup=0 */
            c.S1 = ps.ReadU32(c.SP + 0x5C); /* nofixup=0 */
            c.S0 = ps.ReadU32(c.SP + 0x58); /* nofixup=0 */
            c.SP += 0x80; /* delay slot */
        }
    }
}
