/*
 * Runs one frame of a step-driven object whose pointer arrives in A0 and is kept in S3. The
 * halfword at +0x2C picks a stage through a ten-entry jump table, and the stages move the object
 * on by calling SetStep_lib. The first stage gets a slot number through a function pointer and
 * stores it at +0x64. It turns that slot into the head of a linked list at 0x80086FEC plus 52
 * times the slot, then walks the list and fills each node according to its position. Later stages
 * call helpers on that same list head, drive a counter at +0x7C and a value at +0x7E up or down,
 * and clear or set the halfword at +0x32 of the nodes from the eleventh on. Each known stage
 * leaves through a shared epilogue that restores the spilled registers and the 0x60-byte frame.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_lib
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801B4830(CpuContext c, IMemory m)
        {
            PSMemory rdram = (PSMemory)m;
            // Callee-saved registers S0 to S7, FP and RA are spilled into the top of the new frame
            // so the shared epilogue can restore them. S3 is saved before it is overwritten with
            // the object pointer.
            c.SP = c.SP - 0x60;
            rdram.WriteU32(c.SP + 0x44, c.S3);
            c.S3 = c.A0;
            rdram.WriteU32(c.SP + 0x5C, c.RA);
            rdram.WriteU32(c.SP + 0x58, c.FP);
            rdram.WriteU32(c.SP + 0x54, c.S7);
            rdram.WriteU32(c.SP + 0x50, c.S6);
            rdram.WriteU32(c.SP + 0x4C, c.S5);
            rdram.WriteU32(c.SP + 0x48, c.S4);
            rdram.WriteU32(c.SP + 0x40, c.S2);
            rdram.WriteU32(c.SP + 0x3C, c.S1);
            rdram.WriteU32(c.SP + 0x38, c.S0);
            // Steps of 10 and above have no table entry and go straight to the epilogue, so
            // nothing happens that frame. For step 3, the table word read is at 0x801B0000 -
            // 0x30A0 + 12.
            c.V1 = rdram.ReadU16(c.S3 + 0x2C);
            c.V0 = (c.V1 < 10) ? 1u : 0u;
            if (c.V0 != 0) goto code_2;
            c.A1 = c.S3 - 0xBC;
            goto lbl_4FC;
        code_2:
            c.A1 = c.S3 - 0xBC;
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At = unchecked(c.At + c.V0);
            c.V0 = rdram.ReadU32(c.At - 0x30A0);
            // Each known table target is mapped to its block here. Any other address is handed to
            // Dispatcher.Call, and the method returns from there.
            switch (c.V0)
            {
                case 0x801B4890:
                    goto lbl_8;
                case 0x801B4BE0:
                    goto lbl_35;
                case 0x801B4C64:
                    goto lbl_2BB;
                case 0x801B4EA0:
                    goto lbl_4FC;
                case 0x801B4CF0:
                    goto lbl_2F4;
                case 0x801B4D7C:
                    goto lbl_36C;
                case 0x801B4E98:
                    goto lbl_3A3;
                case 0x801B4DDC:
                    goto lbl_3AC;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        lbl_8:
            c.A0 = 0x6;
            c.V0 = 0x80040000;
            c.V0 = rdram.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x53;
            c.RA = 0x801B48A8;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S1 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = 0xFFFFFFFF;
            if (c.S1 == c.V0) goto lbl_4FC;
            // InitializeEntity_lib is called with A0 = 0x80180854 while S3 still holds the object.
            c.A0 = 0x80180000;
            c.A0 = unchecked(c.A0 + 0x854);
            c.S2 = 0;
            c.RA = 0x801B48CC;
            InitializeEntity_lib(c, m);
            // S0 = S1 * 52 + 0x80086FEC, built as ((S1*3)*4 + S1)*4. For slot 2 this is 104,
            // giving 0x80087054. Later stages redo the same sum from the slot saved at +0x64, so
            // that field has to stay unchanged while the list is in use.
            c.V0 = c.S1 << 1;
            c.V0 = c.V0 + c.S1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = unchecked(c.V1 + 0x6FEC);
            c.S0 = c.V0 + c.V1;
            // Bit 0x00800000 is OR-ed into the word at +0x34 without touching its other bits.
            c.V0 = rdram.ReadU32(c.S3 + 0x34);
            c.V1 = 0x00800000;
            rdram.WriteU32(c.S3 + 0x64, c.S1);
            c.V0 = c.V0 | c.V1;
            rdram.WriteU32(c.S3 + 0x34, c.V0);
            if (c.S0 == 0) goto lbl_4FC;
            // From here S3 no longer holds the object; it becomes the constant 0xBA used for node
            // coordinates, alongside S1 = 8, S7 = 0x7E and S5 = 0x80. The loop writes only through
            // S0, and the epilogue reloads the caller's S3 from the stack.
            c.S1 = 0x8;
            c.S3 = 0xBA;
            c.S7 = 0x7E;
            c.S5 = 0x80;
            c.S6 = 0x80180000;
            c.S6 = unchecked(c.S6 + 0x1660);
            // Two running values start at -534 (kept at SP+0x30) and -592 (in FP), and both grow
            // by 0x3A per node. At node 8, FP is -128, and its low byte 0x80 is what gets stored;
            // at node 9 it stores 0xBA.
            c.T0 = 0xFFFFFDEA;
            rdram.WriteU32(c.SP + 0x30, c.T0);
            c.FP = 0xFFFFFDB0;
            goto lbl_11C;
        lbl_35:
            c.V0 = rdram.ReadU16(c.S3 + 0x2E);
            c.S2 = 0;
            if (c.V0 != 0) goto lbl_288;
            c.S1 = 0x104;
            c.S0 = 0x80180000;
            c.S0 = unchecked(c.S0 + 0x1528);
            // Two iterations: the first passes the word at 0x80181528 with A2 = 0x104, and the
            // second passes the word at 0x8018152C with A2 = 0x114. A1 is 0x1A both times.
            do
            {
                Interrupts.Poll(c, m);
                c.A0 = rdram.ReadU32(c.S0);
                c.A1 = 0x1A;
                c.A2 = c.S1 & 0xFFFF;
                c.S1 = unchecked(c.S1 + 0x10);
                c.S0 = unchecked(c.S0 + 0x4);
                c.S2 = unchecked(c.S2 + 1);
                c.RA = 0x801B4C18;
                func_us_801B0FBC(c, m);
                c.V0 = ((int)c.S2 < 2) ? 1u : 0u;
            } while (c.V0 != 0);
            c.V0 = rdram.ReadU16(c.S3 + 0x2E);
            c.V0 = unchecked(c.V0 + 1);
            rdram.WriteU16(c.S3 + 0x2E, unchecked((ushort)c.V0));
            goto lbl_4FC;
        lbl_288:
            c.V0 = 0x801D0000;
            c.V0 = rdram.ReadU32(c.V0 + 0x5284);
            c.V0 = c.V0 & 0x400;
            if (c.V0 == 0) goto lbl_4FC;
            c.A0 = 0x2;
            c.RA = 0x801B4C58;
            SetStep_lib(c, m);
            c.V0 = 0x10;
            rdram.WriteU16(c.S3 + 0x7C, unchecked((ushort)c.V0));
            goto lbl_4FC;
        lbl_2BB:
            c.V0 = rdram.ReadU16(c.S3 + 0x7C);
            c.V0 = unchecked(c.V0 - 1);
            rdram.WriteU16(c.S3 + 0x7C, unchecked((ushort)c.V0));
            c.V0 = c.V0 & 0xFFFF;
            c.S2 = 0x9;
            if (c.V0 != 0) goto lbl_4FC;
            c.V0 = rdram.ReadU32(c.S3 + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = unchecked(c.V0 + 0x6FEC);
            c.S0 = unchecked(c.V1 + c.V0);
            c.A0 = c.S0;
            c.RA = 0x801B4CB0;
            func_us_801B420C(c, m);
            // With S2 starting at 9, this follows the next pointer ten times and leaves S0 on node
            // 10 of the list.
            do
            {
                Interrupts.Poll(c, m);
                c.S0 = rdram.ReadU32(c.S0);
                c.S2 = unchecked(c.S2 - 1);
            } while (unchecked((int)c.S2) >= 0);
            c.S2 = 0;
            c.S2 = unchecked(c.S2 + 1);
            // Clears +0x32 on seven consecutive nodes, 10 through 16. S2 runs from 1 to 7 and the
            // write happens before the exit test, so the pass with S2 = 7 still writes.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ((int)c.S2 < 7) ? 1u : 0u;
                rdram.WriteU16(c.S0 + 0x32, unchecked((ushort)0));
                c.S0 = rdram.ReadU32(c.S0);
                if (c.V0 == 0) break;
                c.S2 = unchecked(c.S2 + 1);
            }
            // Moves to step 3 with +0x7C and +0x7E zeroed as the start values for the counting
            // stage.
            c.S2 = unchecked(c.S2 + 1);
            c.A0 = 0x3;
            c.RA = 0x801B4CE4;
            SetStep_lib(c, m);
            rdram.WriteU16(c.S3 + 0x7C, unchecked((ushort)0));
            rdram.WriteU16(c.S3 + 0x7E, unchecked((ushort)0));
            goto lbl_4FC;
        lbl_2F4:
            c.A3 = 0x42;
            c.V1 = 0x80080000;
            c.V1 = unchecked(c.V1 + 0x6FEC);
            c.A1 = rdram.ReadU16(c.S3 + 0x7C);
            c.V0 = rdram.ReadU32(c.S3 + 0x64);
            c.A1 = unchecked(c.A1 + 0x1);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = rdram.ReadU16(c.S3 + 0x7E);
            c.A0 = c.A0 + c.V1;
            rdram.WriteU16(c.S3 + 0x7C, unchecked((ushort)c.A1));
            c.A2 = rdram.ReadU16(c.S3 + 0x7C);
            c.V0 = c.V0 + 0x40;
            rdram.WriteU16(c.S3 + 0x7E, unchecked((ushort)c.V0));
            c.A1 = rdram.ReadU16(c.S3 + 0x7E);
            c.V0 = 0x18;
            rdram.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = 0x32;
            rdram.WriteU32(c.SP + 0x14, c.V0);
            c.V0 = 0x1;
            c.A2 = c.A2 << 1;
            c.A2 = c.A2 & 0xFFFE;
            rdram.WriteU32(c.SP + 0x18, c.V0);
            c.RA = 0x801B4D5C;
            func_us_801B245C(c, m);
            // After 16 frames, +0x7C is 16 and +0x7E is 0x400 (A2 was 32 on that call), and the
            // stage switches to step 4.
            c.V1 = rdram.ReadU16(c.S3 + 0x7C);
            c.V0 = 0x10;
            if (c.V1 != c.V0) goto lbl_4FC;
            c.A0 = 0x4;
            c.RA = 0x801B4D74;
            SetStep_lib(c, m);
            goto lbl_4FC;
        lbl_36C:
            c.V0 = rdram.ReadU32(c.S3 + 0x64);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = 0x80080000;
            c.V0 = unchecked(c.V0 + 0x6FEC);
            c.A0 = unchecked(c.A0 + c.V0);
            c.RA = 0x801B4DA8;
            func_us_801B420C(c, m);
            c.V0 = 0x801D0000;
            c.V0 = rdram.ReadU32(c.V0 + 0x5284);
            c.V0 = c.V0 & 0x400;
            if (c.V0 != 0) goto lbl_46C;
            c.A0 = 0x8;
            c.V0 = 0x400;
            rdram.WriteU16(c.S3 + 0x7E, unchecked((ushort)c.V0));
            c.V0 = 0x10;
            rdram.WriteU16(c.S3 + 0x7C, unchecked((ushort)c.V0));
            c.RA = 0x801B4DD4;
            SetStep_lib(c, m);
            goto lbl_4FC;
        lbl_46C:
            c.A0 = 0x8;
            goto lbl_4FC;
        lbl_3A3:
            c.A0 = c.S3;
            c.RA = 0x801B4EA0;
            DestroyEntity_lib(c, m);
            goto lbl_4FC;
        lbl_3AC:
            c.A3 = 0x42;
            c.A1 = rdram.ReadU16(c.S3 + 0x7C);
            c.V1 = rdram.ReadU32(c.S3 + 0x64);
            c.A1 = unchecked(c.A1 - 0x1);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = unchecked(c.V1 + 0x6FEC);
            c.S0 = unchecked(c.V0 + c.V1);
            c.V0 = rdram.ReadU16(c.S3 + 0x7E);
            c.A0 = c.S0;
            rdram.WriteU16(c.S3 + 0x7C, unchecked((ushort)c.A1));
            c.A2 = rdram.ReadU16(c.S3 + 0x7C);
            c.V0 = unchecked(c.V0 - 0x40);
            rdram.WriteU16(c.S3 + 0x7E, unchecked((ushort)c.V0));
            c.A1 = rdram.ReadU16(c.S3 + 0x7E);
            c.V0 = 0x18;
            rdram.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = 0x32;
            rdram.WriteU32(c.SP + 0x14, c.V0);
            c.V0 = 0x1;
            c.A2 = c.A2 << 1;
            c.A2 = c.A2 & 0xFFFE;
            rdram.WriteU32(c.SP + 0x18, c.V0);
            c.RA = 0x801B4E4C;
            func_us_801B245C(c, m);
            // Only once +0x7C has reached zero does it go on: it skips ten nodes as before, writes
            // 8 into +0x32 of node 10 and every node after it until a zero next pointer, then
            // moves to step 9.
            c.V0 = rdram.ReadU16(c.S3 + 0x7C);
            c.S2 = 0x9;
            if (c.V0 != 0) goto lbl_4FC;
            do
            {
                Interrupts.Poll(c, m);
                c.S0 = rdram.ReadU32(c.S0);
                c.S2 = unchecked(c.S2 - 1);
            } while (unchecked((int)c.S2) >= 0);
            c.V0 = 0x8;
            if (c.S0 == 0) goto lbl_4F0;
            do
            {
                Interrupts.Poll(c, m);
                rdram.WriteU16(c.S0 + 0x32, unchecked((ushort)c.V0));
                c.S0 = rdram.ReadU32(c.S0);
            } while (c.S0 != 0);
        lbl_4F0:
            c.A0 = 0x9;
            c.RA = 0x801B4E90;
            SetStep_lib(c, m);
        lbl_4FC:
            c.RA = rdram.ReadU32(c.SP + 0x5C);
            c.FP = rdram.ReadU32(c.SP + 0x58);
            c.S7 = rdram.ReadU32(c.SP + 0x54);
            c.S6 = rdram.ReadU32(c.SP + 0x50);
            c.S5 = rdram.ReadU32(c.SP + 0x4C);
            c.S4 = rdram.ReadU32(c.SP + 0x48);
            c.S3 = rdram.ReadU32(c.SP + 0x44);
            c.S2 = rdram.ReadU32(c.SP + 0x40);
            c.S1 = rdram.ReadU32(c.SP + 0x3C);
            c.S0 = rdram.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x60;
            return;
        lbl_11C:
            Interrupts.Poll(c, m);
            c.V0 = ((int)c.S2 < 6) ? 1u : 0u;
            if (c.V0 == 0) goto lbl_17C;
            // Nodes 0 to 5: byte +7 = 2, the six bytes at +4 to +6 and +0x10 to +0x12 = 0x80, then
            // +0x26 = 0xC0.
            c.V0 = 0x2;
            rdram.WriteU8(c.S0 + 0x7, unchecked((byte)c.V0));
            c.V0 = 0xC0;
            rdram.WriteU8(c.S0 + 0x10, unchecked((byte)c.S5));
            rdram.WriteU8(c.S0 + 0x4, unchecked((byte)c.S5));
            rdram.WriteU8(c.S0 + 0x11, unchecked((byte)c.S5));
            rdram.WriteU8(c.S0 + 0x5, unchecked((byte)c.S5));
            rdram.WriteU8(c.S0 + 0x12, unchecked((byte)c.S5));
            rdram.WriteU8(c.S0 + 0x6, unchecked((byte)c.S5));
            goto lbl_258;
        lbl_17C:
            c.V0 = ((int)c.S2 < 8) ? 1u : 0u;
            if (c.V0 == 0) goto lbl_23C;
            // Nodes 6 and 7: byte +7 = 3, and the halfwords at +0x8, +0x14, +0x20 and +0x2C =
            // 0xBA. Also +0xA and +0x16 = 0x76, +0x22 and +0x2E = 0xCA, then +0x26 = 0xBF.
            c.V0 = 0x3;
            rdram.WriteU8(c.S0 + 0x7, unchecked((byte)c.V0));
            c.V0 = 0x76;
            rdram.WriteU16(c.S0 + 0x16, unchecked((ushort)c.V0));
            rdram.WriteU16(c.S0 + 0xA, unchecked((ushort)c.V0));
            c.V0 = 0xCA;
            rdram.WriteU16(c.S0 + 0x2E, unchecked((ushort)c.V0));
            rdram.WriteU16(c.S0 + 0x22, unchecked((ushort)c.V0));
            c.V0 = 0xBF;
            rdram.WriteU16(c.S0 + 0x2C, unchecked((ushort)c.S3));
            rdram.WriteU16(c.S0 + 0x20, unchecked((ushort)c.S3));
            rdram.WriteU16(c.S0 + 0x14, unchecked((ushort)c.S3));
            rdram.WriteU16(c.S0 + 0x8, unchecked((ushort)c.S3));
            goto lbl_258;
        lbl_23C:
            c.V0 = ((int)c.S2 < 10) ? 1u : 0u;
            if (c.V0 == 0) goto lbl_270;
            // Nodes 8 and 9: byte +7 = 4, with bytes +0xC and +0x24 taken from FP and bytes +0x18
            // and +0x30 from the byte at SP+0x30, so these two nodes differ by the 0x3A step of
            // those counters. This band writes +0x26 and +0x32 itself and skips the shared tail.
            c.V0 = 0x4;
            rdram.WriteU8(c.S0 + 0x7, unchecked((byte)c.V0));
            c.V0 = 0x114;
            rdram.WriteU16(c.S0 + 0x1A, unchecked((ushort)c.V0));
            c.V0 = c.FP;
            rdram.WriteU8(c.S0 + 0x24, unchecked((byte)c.V0));
            rdram.WriteU8(c.S0 + 0xC, unchecked((byte)c.V0));
            c.V0 = rdram.ReadU8(c.SP + 0x30);
            rdram.WriteU8(c.S0 + 0x19, unchecked((byte)c.S7));
            rdram.WriteU8(c.S0 + 0xD, unchecked((byte)c.S7));
            rdram.WriteU16(c.S0 + 0x2C, unchecked((ushort)c.S3));
            rdram.WriteU16(c.S0 + 0x20, unchecked((ushort)c.S3));
            rdram.WriteU16(c.S0 + 0x14, unchecked((ushort)c.S3));
            rdram.WriteU16(c.S0 + 0x8, unchecked((ushort)c.S3));
            rdram.WriteU16(c.S0 + 0x16, unchecked((ushort)c.S7));
            rdram.WriteU16(c.S0 + 0xA, unchecked((ushort)c.S7));
            rdram.WriteU16(c.S0 + 0x32, unchecked((ushort)c.S1));
            rdram.WriteU8(c.S0 + 0x30, unchecked((byte)c.V0));
            rdram.WriteU8(c.S0 + 0x18, unchecked((byte)c.V0));
            c.V0 = 0xC2;
            rdram.WriteU8(c.S0 + 0x31, unchecked((byte)c.V0));
            rdram.WriteU8(c.S0 + 0x25, unchecked((byte)c.V0));
            c.V0 = 0xC2;
            rdram.WriteU16(c.S0 + 0x2E, unchecked((ushort)c.V0));
            rdram.WriteU16(c.S0 + 0x22, unchecked((ushort)c.V0));
            c.V0 = 0xC0;
            rdram.WriteU16(c.S0 + 0x26, unchecked((ushort)c.V0));
            goto lbl_334;
        lbl_270:
            c.V0 = 0xA;
            if (c.S2 != c.V0) goto lbl_2CC;
            // Node 10 only: calls func_us_801B11A0 with 0x60, 0x100, 0x24 and 0x20, and points S4
            // at the halfword table at 0x80181530 that nodes 11 onward read. Positions rise one at
            // a time, so S4 is set before any later node uses it.
            c.A0 = 0x60;
            c.A1 = 0x100;
            c.A2 = 0x24;
            c.A3 = 0x20;
            c.RA = 0x801B4A30;
            func_us_801B11A0(c, m);
            c.S4 = 0x80180000;
            c.S4 = unchecked(c.S4 + 0x1530);
            c.V0 = 0x1A1;
            rdram.WriteU16(c.S0 + 0xE, unchecked((ushort)c.V0));
            c.V0 = 0x10;
            rdram.WriteU16(c.S0 + 0x1A, unchecked((ushort)c.V0));
            c.V0 = 0x60;
            rdram.WriteU8(c.S0 + 0xC, unchecked((byte)c.V0));
            c.V0 = 0x24;
            rdram.WriteU8(c.S0 + 0x18, unchecked((byte)c.V0));
            c.V0 = 0x20;
            rdram.WriteU8(c.S0 + 0x19, unchecked((byte)c.V0));
            c.V0 = 0x11;
            rdram.WriteU8(c.S0 + 0xD, unchecked((byte)0));
            rdram.WriteU16(c.S0 + 0x8, unchecked((ushort)c.S5));
            rdram.WriteU16(c.S0 + 0xA, unchecked((ushort)c.S7));
            goto lbl_258;
        lbl_2CC:
            c.V0 = ((int)c.S2 < 15) ? 1u : 0u;
            if (c.V0 == 0) goto lbl_3B4;
            // Nodes 11 to 14. Node 11 alone first builds four bytes at 0x80181660, then calls
            // func_us_801B3FB4 with the node in A0, that buffer in A1, A2 = 8 and A3 = 0.
            c.V0 = 0xB;
            c.A0 = c.S0;
            if (c.S2 != c.V0) goto lbl_2FC;
            // The four bytes are two pairs from the byte tables at 0x80181650 and 0x80181658. The
            // first pair is indexed by the word at 0x80040000 - 0x3608, and the second by the word
            // after it.
            c.V1 = 0x80040000;
            c.V1 = rdram.ReadU32(c.V1 - 0x3608);
            c.At = 0x80180000;
            c.At = unchecked(c.At + c.V1);
            c.V0 = rdram.ReadU8(c.At + 0x1650);
            rdram.WriteU8(c.S6, unchecked((byte)c.V0));
            c.At = 0x80180000;
            c.At = unchecked(c.At + c.V1);
            c.V0 = rdram.ReadU8(c.At + 0x1658);
            c.V1 = 0x80040000;
            c.V1 = rdram.ReadU32(c.V1 - 0x3604);
            c.A1 = c.S6;
            rdram.WriteU8(c.S6 + 0x1, unchecked((byte)c.V0));
            c.At = 0x80180000;
            c.At = unchecked(c.At + c.V1);
            c.V0 = rdram.ReadU8(c.At + 0x1650);
            c.A2 = 0x8;
            rdram.WriteU8(c.S6 + 0x2, unchecked((byte)c.V0));
            c.At = 0x80180000;
            c.At = unchecked(c.At + c.V1);
            c.V0 = rdram.ReadU8(c.At + 0x1658);
            c.A3 = 0;
            rdram.WriteU8(c.S6 + 0x3, unchecked((byte)c.V0));
            c.RA = 0x801B4AE8;
            func_us_801B3FB4(c, m);
        lbl_2FC:
            c.V0 = rdram.ReadU16(c.S4);
            c.S4 = unchecked(c.S4 + 0x2);
            c.V0 = c.V0 + 0xBA;
            rdram.WriteU16(c.S0 + 0x8, unchecked((ushort)c.V0));
            c.V0 = rdram.ReadU16(c.S4);
            // V1 = position - 11, and (V1 + sign bit) >> 1 halves it, rounding toward zero, to
            // choose a word from the table at 0x80040000 - 0x3608. For node 12 (V1 = 1, word 0)
            // and node 14 (V1 = 3, word 1), V1 is odd, so +0x8 is reduced by 4 when the chosen
            // word is below 4. Nodes 11 and 13 are never shifted.
            c.V1 = c.S2 - 0xB;
            c.V0 = c.V0 + 0xA0;
            rdram.WriteU16(c.S0 + 0xA, unchecked((ushort)c.V0));
            c.V0 = c.V1 >> 31;
            c.V0 = c.V1 + c.V0;
            c.V0 = unchecked((uint)((int)c.V0 >> 1));
            c.V0 = c.V0 << 2;
            c.At = 0x80040000;
            c.At = unchecked(c.At + c.V0);
            c.V0 = rdram.ReadU32(c.At - 0x3608);
            c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
            c.S4 = unchecked(c.S4 + 0x2);
            if (c.V0 == 0) goto lbl_374;
            c.V0 = c.V1 & 0x1;
            if (c.V0 == 0) goto lbl_374;
            c.V0 = rdram.ReadU16(c.S0 + 0x8);
            c.V0 = unchecked(c.V0 - 0x4);
            rdram.WriteU16(c.S0 + 0x8, unchecked((ushort)c.V0));
        lbl_374:
            c.V0 = 0x196;
            rdram.WriteU16(c.S0 + 0xE, unchecked((ushort)c.V0));
            c.V0 = 0x1E;
            rdram.WriteU16(c.S0 + 0x1A, unchecked((ushort)c.V0));
            c.V0 = 0x11;
            rdram.WriteU8(c.S0 + 0x18, unchecked((byte)c.S1));
            rdram.WriteU8(c.S0 + 0x19, unchecked((byte)c.S1));
        lbl_258:
            rdram.WriteU16(c.S0 + 0x26, unchecked((ushort)c.V0));
            rdram.WriteU16(c.S0 + 0x32, unchecked((ushort)c.S1));
            goto lbl_334;
        lbl_3B4:
            c.V0 = rdram.ReadU16(c.S4);
            c.S4 = unchecked(c.S4 + 0x2);
            c.V0 = c.V0 + 0xBA;
            rdram.WriteU16(c.S0 + 0x8, unchecked((ushort)c.V0));
            c.V1 = rdram.ReadU16(c.S4);
            c.S4 = unchecked(c.S4 + 0x2);
            c.V0 = 0x196;
            rdram.WriteU16(c.S0 + 0xE, unchecked((ushort)c.V0));
            c.V0 = 0x1E;
            rdram.WriteU16(c.S0 + 0x1A, unchecked((ushort)c.V0));
            c.V0 = 0x11;
            rdram.WriteU8(c.S0 + 0x18, unchecked((byte)c.S1));
            rdram.WriteU8(c.S0 + 0x19, unchecked((byte)c.S1));
            rdram.WriteU16(c.S0 + 0x26, unchecked((ushort)c.V0));
            rdram.WriteU16(c.S0 + 0x32, unchecked((ushort)c.S1));
            c.V1 = c.V1 + 0xA0;
            rdram.WriteU16(c.S0 + 0xA, unchecked((ushort)c.V1));
        lbl_334:
            c.FP = c.FP + 0x3A;
            c.S2 = c.S2 + 1;
            c.T0 = rdram.ReadU32(c.SP + 0x30);
            c.S0 = rdram.ReadU32(c.S0);
            c.T0 = c.T0 + 0x3A;
            rdram.WriteU32(c.SP + 0x30, c.T0);
            if (c.S0 == 0) goto lbl_4FC;
            goto lbl_11C;
        }
    }
}
