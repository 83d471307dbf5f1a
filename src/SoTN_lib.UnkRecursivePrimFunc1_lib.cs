/*
 * Builds a nine-slot vertex grid and a nine-slot UV grid from four corners, then fills records
 * from them, recursing to the depth given as the sixth argument. The four 8-byte vertices come in
 * A0 to A3, and the corner UV bytes come from a template record passed as the fifth argument. Both
 * grids sit in a scratch buffer given as the eighth argument. For each of four index quadruples
 * read from a fixed table, a working copy of the template gets RotTransPers4 outputs and the
 * matching grid UVs. At depth 1 the copy goes into the next record of the list given as the
 * seventh argument; at other depths the routine calls itself with depth minus one, and it returns
 * the list position it reached.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled;
public static partial class SoTN_lib {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void UnkRecursivePrimFunc1_lib(CpuContext c, IMemory m) {
    PSMemory B = (PSMemory)m;
    // After the 0x80-byte decrement, the caller's fifth to eighth stack arguments sit at SP+0x90,
    // +0x94, +0x98 and +0x9C, which is why those offsets are read here and below.
    c.SP -= 0x80;
    c.T0 = c.A0;
    c.T3 = B.ReadU32(c.SP + 0x98);
    c.T4 = B.ReadU32(c.SP + 0x9C);
    c.T5 = B.ReadU32(c.SP + 0x90);
    c.T1 = c.A1;
    B.WriteU32(c.SP + 0x7C, c.RA);
    B.WriteU32(c.SP + 0x78, c.FP);
    B.WriteU32(c.SP + 0x74, c.S7);
    B.WriteU32(c.SP + 0x70, c.S6);
    B.WriteU32(c.SP + 0x6C, c.S5);
    B.WriteU32(c.SP + 0x68, c.S4);
    B.WriteU32(c.SP + 0x64, c.S3);
    B.WriteU32(c.SP + 0x60, c.S2);
    B.WriteU32(c.SP + 0x5C, c.S1);
    // A zero seventh argument, the output list, returns 0 at once without touching the scratch
    // buffer.
    if (c.T3 == 0) {
        B.WriteU32(c.SP + 0x58, c.S0);
        goto L_802F9BBC;
    }
    B.WriteU32(c.SP + 0x58, c.S0);
    // Carves the scratch buffer into three parts. T2 keeps 0x34 bytes for the working record, S5
    // gets nine 8-byte vertex slots (0x48 bytes), and S6 gets nine 2-byte UV pairs (0x14 bytes).
    // T4 ends past all of them and becomes a deeper call's buffer, so the levels never overlap.
    c.T2 = c.T4;
    c.T4 += 0x34;
    c.S5 = c.T4;
    c.T4 += 0x48;
    // Each corner is copied as two words with left/right loads and stores, so the source vertices
    // need not be word aligned. The corners land in slots 0, 2, 6 and 8, at offsets 0x0, 0x10,
    // 0x30 and 0x40.
    c.V0 = B.ReadWordLeft(c.V0, (c.T0 + 0x3));
    c.V0 = B.ReadWordRight(c.V0, (c.T0 + 0x0));
    c.V1 = B.ReadWordLeft(c.V1, (c.T0 + 0x7));
    c.V1 = B.ReadWordRight(c.V1, (c.T0 + 0x4));
    B.WriteWordLeft((c.S5 + 0x3), c.V0);
    B.WriteWordRight((c.S5 + 0x0), c.V0);
    B.WriteWordLeft((c.S5 + 0x7), c.V1);
    B.WriteWordRight((c.S5 + 0x4), c.V1);
    c.V0 = B.ReadWordLeft(c.V0, (c.T1 + 0x3));
    c.V0 = B.ReadWordRight(c.V0, (c.T1 + 0x0));
    c.V1 = B.ReadWordLeft(c.V1, (c.T1 + 0x7));
    c.V1 = B.ReadWordRight(c.V1, (c.T1 + 0x4));
    B.WriteWordLeft((c.S5 + 0x13), c.V0);
    B.WriteWordRight((c.S5 + 0x10), c.V0);
    B.WriteWordLeft((c.S5 + 0x17), c.V1);
    B.WriteWordRight((c.S5 + 0x14), c.V1);
    c.V0 = B.ReadWordLeft(c.V0, (c.A2 + 0x3));
    c.V0 = B.ReadWordRight(c.V0, (c.A2 + 0x0));
    c.V1 = B.ReadWordLeft(c.V1, (c.A2 + 0x7));
    c.V1 = B.ReadWordRight(c.V1, (c.A2 + 0x4));
    B.WriteWordLeft((c.S5 + 0x33), c.V0);
    B.WriteWordRight((c.S5 + 0x30), c.V0);
    B.WriteWordLeft((c.S5 + 0x37), c.V1);
    B.WriteWordRight((c.S5 + 0x34), c.V1);
    c.V0 = B.ReadWordLeft(c.V0, (c.A3 + 0x3));
    c.V0 = B.ReadWordRight(c.V0, (c.A3 + 0x0));
    c.V1 = B.ReadWordLeft(c.V1, (c.A3 + 0x7));
    c.V1 = B.ReadWordRight(c.V1, (c.A3 + 0x4));
    B.WriteWordLeft((c.S5 + 0x43), c.V0);
    B.WriteWordRight((c.S5 + 0x40), c.V0);
    B.WriteWordLeft((c.S5 + 0x47), c.V1);
    B.WriteWordRight((c.S5 + 0x44), c.V1);
    c.S6 = c.T4;
    c.T4 += 0x14;
    c.A3 = c.T2;
    c.A2 = c.T5;
    c.T0 = c.A2 + 0x30;
    // Each midpoint component is (a + b + 1) >> 1 on sign-extended halfwords: 3 and 6 give 5, and
    // -3 and -6 give -4. Slot 1 comes from 0 and 2, slot 7 from 6 and 8, slot 3 from 0 and 6, slot
    // 5 from 2 and 8, and the centre slot 4 from slots 3 and 5, which must therefore be written
    // first. The halfword at +6 of the midpoint slots is not written.
    c.V0 = (uint)(short)B.ReadU16(c.S5 + 0x0);
    c.V1 = (uint)(short)B.ReadU16(c.S5 + 0x10);
    c.A0 = (uint)(short)B.ReadU16(c.S5 + 0x12);
    c.V0 += c.V1;
    c.V0 += 0x1;
    c.V1 = (uint)(short)B.ReadU16(c.S5 + 0x2);
    c.V0 = (uint)((int)c.V0 >> 1);
    B.WriteU16(c.S5 + 0x8, (ushort)(c.V0));
    c.V0 = (uint)(short)B.ReadU16(c.S5 + 0x4);
    c.V1 += c.A0;
    c.V1 += 0x1;
    c.A0 = (uint)(short)B.ReadU16(c.S5 + 0x14);
    c.V1 = (uint)((int)c.V1 >> 1);
    B.WriteU16(c.S5 + 0xA, (ushort)(c.V1));
    c.V1 = (uint)(short)B.ReadU16(c.S5 + 0x30);
    c.V0 += c.A0;
    c.V0 += 0x1;
    c.A0 = (uint)(short)B.ReadU16(c.S5 + 0x40);
    c.V0 = (uint)((int)c.V0 >> 1);
    B.WriteU16(c.S5 + 0xC, (ushort)(c.V0));
    c.V0 = (uint)(short)B.ReadU16(c.S5 + 0x32);
    c.V1 += c.A0;
    c.V1 += 0x1;
    c.A0 = (uint)(short)B.ReadU16(c.S5 + 0x42);
    c.V1 = (uint)((int)c.V1 >> 1);
    B.WriteU16(c.S5 + 0x38, (ushort)(c.V1));
    c.V1 = (uint)(short)B.ReadU16(c.S5 + 0x34);
    c.V0 += c.A0;
    c.V0 += 0x1;
    c.A0 = (uint)(short)B.ReadU16(c.S5 + 0x44);
    c.V0 = (uint)((int)c.V0 >> 1);
    B.WriteU16(c.S5 + 0x3A, (ushort)(c.V0));
    c.V0 = (uint)(short)B.ReadU16(c.S5 + 0x0);
    c.V1 += c.A0;
    c.V1 += 0x1;
    c.A0 = (uint)(short)B.ReadU16(c.S5 + 0x30);
    c.V1 = (uint)((int)c.V1 >> 1);
    B.WriteU16(c.S5 + 0x3C, (ushort)(c.V1));
    c.V1 = (uint)(short)B.ReadU16(c.S5 + 0x2);
    c.V0 += c.A0;
    c.V0 += 0x1;
    c.A0 = (uint)(short)B.ReadU16(c.S5 + 0x32);
    c.V0 = (uint)((int)c.V0 >> 1);
    B.WriteU16(c.S5 + 0x18, (ushort)(c.V0));
    c.V0 = (uint)(short)B.ReadU16(c.S5 + 0x4);
    c.V1 += c.A0;
    c.V1 += 0x1;
    c.A0 = (uint)(short)B.ReadU16(c.S5 + 0x34);
    c.V1 = (uint)((int)c.V1 >> 1);
    B.WriteU16(c.S5 + 0x1A, (ushort)(c.V1));
    c.V0 += c.A0;
    c.V0 += 0x1;
    c.V0 = (uint)((int)c.V0 >> 1);
    B.WriteU16(c.S5 + 0x1C, (ushort)(c.V0));
    c.V0 = (uint)(short)B.ReadU16(c.S5 + 0x10);
    c.V1 = (uint)(short)B.ReadU16(c.S5 + 0x40);
    c.A0 = (uint)(short)B.ReadU16(c.S5 + 0x42);
    c.V0 += c.V1;
    c.V0 += 0x1;
    c.V1 = (uint)(short)B.ReadU16(c.S5 + 0x12);
    c.V0 = (uint)((int)c.V0 >> 1);
    B.WriteU16(c.S5 + 0x28, (ushort)(c.V0));
    c.V0 = (uint)(short)B.ReadU16(c.S5 + 0x14);
    c.V1 += c.A0;
    c.V1 += 0x1;
    c.A0 = (uint)(short)B.ReadU16(c.S5 + 0x44);
    c.V1 = (uint)((int)c.V1 >> 1);
    B.WriteU16(c.S5 + 0x2A, (ushort)(c.V1));
    c.V1 = (uint)(short)B.ReadU16(c.S5 + 0x18);
    c.V0 += c.A0;
    c.V0 += 0x1;
    c.A0 = (uint)(short)B.ReadU16(c.S5 + 0x28);
    c.V0 = (uint)((int)c.V0 >> 1);
    B.WriteU16(c.S5 + 0x2C, (ushort)(c.V0));
    c.V0 = (uint)(short)B.ReadU16(c.S5 + 0x2A);
    c.V1 += c.A0;
    c.V1 += 0x1;
    c.A0 = (uint)(short)B.ReadU16(c.S5 + 0x1A);
    c.V1 = (uint)((int)c.V1 >> 1);
    B.WriteU16(c.S5 + 0x20, (ushort)(c.V1));
    c.V1 = (uint)(short)B.ReadU16(c.S5 + 0x2C);
    c.A0 += c.V0;
    c.A0 += 0x1;
    c.V0 = (uint)(short)B.ReadU16(c.S5 + 0x1C);
    c.A0 = (uint)((int)c.A0 >> 1);
    B.WriteU16(c.S5 + 0x22, (ushort)(c.A0));
    c.V0 += c.V1;
    c.V0 += 0x1;
    c.V0 = (uint)((int)c.V0 >> 1);
    B.WriteU16(c.S5 + 0x24, (ushort)(c.V0));
    // The corner UV pairs come from the template's bytes at +0xC, +0x18, +0x24 and +0x30, each
    // with the byte after it, and go into UV slots 0, 2, 6 and 8. The sign-extending read is cut
    // back to a byte by the store, so each value is unchanged.
    c.V0 = (uint)(sbyte)B.ReadU8(c.T5 + 0xC);
    c.V1 = (uint)(sbyte)B.ReadU8(c.T5 + 0xD);
    B.WriteU8(c.S6 + 0x0, (byte)(c.V0));
    B.WriteU8(c.S6 + 0x1, (byte)(c.V1));
    c.V0 = (uint)(sbyte)B.ReadU8(c.T5 + 0x18);
    c.V1 = (uint)(sbyte)B.ReadU8(c.T5 + 0x19);
    B.WriteU8(c.S6 + 0x4, (byte)(c.V0));
    B.WriteU8(c.S6 + 0x5, (byte)(c.V1));
    c.V0 = (uint)(sbyte)B.ReadU8(c.T5 + 0x24);
    c.V1 = (uint)(sbyte)B.ReadU8(c.T5 + 0x25);
    B.WriteU8(c.S6 + 0xC, (byte)(c.V0));
    B.WriteU8(c.S6 + 0xD, (byte)(c.V1));
    c.V0 = (uint)(sbyte)B.ReadU8(c.T5 + 0x30);
    c.V1 = (uint)(sbyte)B.ReadU8(c.T5 + 0x31);
    B.WriteU8(c.S6 + 0x10, (byte)(c.V0));
    B.WriteU8(c.S6 + 0x11, (byte)(c.V1));
    // The UV midpoints follow the same slot pattern and rounding but on unsigned bytes, so 10 and
    // 13 give 12; even 255 and 255 give 255, which still fits a byte.
    c.V0 = B.ReadU8(c.S6 + 0x0);
    c.V1 = B.ReadU8(c.S6 + 0x4);
    c.A0 = B.ReadU8(c.S6 + 0x5);
    c.V0 += c.V1;
    c.V0 += 0x1;
    c.V1 = B.ReadU8(c.S6 + 0x1);
    c.V0 = (uint)((int)c.V0 >> 1);
    B.WriteU8(c.S6 + 0x2, (byte)(c.V0));
    c.V0 = B.ReadU8(c.S6 + 0xC);
    c.V1 += c.A0;
    c.V1 += 0x1;
    c.A0 = B.ReadU8(c.S6 + 0x10);
    c.V1 = (uint)((int)c.V1 >> 1);
    B.WriteU8(c.S6 + 0x3, (byte)(c.V1));
    c.V0 += c.A0;
    c.V0 += 0x1;
    c.V0 = (uint)((int)c.V0 >> 1);
    B.WriteU8(c.S6 + 0xE, (byte)(c.V0));
    c.V0 = B.ReadU8(c.S6 + 0xD);
    c.V1 = B.ReadU8(c.S6 + 0x11);
    c.A0 = B.ReadU8(c.S6 + 0xC);
    c.V0 += c.V1;
    c.V0 += 0x1;
    c.V1 = B.ReadU8(c.S6 + 0x0);
    c.V0 = (uint)((int)c.V0 >> 1);
    B.WriteU8(c.S6 + 0xF, (byte)(c.V0));
    c.V0 = B.ReadU8(c.S6 + 0x1);
    c.V1 += c.A0;
    c.V1 += 0x1;
    c.A0 = B.ReadU8(c.S6 + 0xD);
    c.V1 = (uint)((int)c.V1 >> 1);
    B.WriteU8(c.S6 + 0x6, (byte)(c.V1));
    c.V1 = B.ReadU8(c.S6 + 0x4);
    c.V0 += c.A0;
    c.V0 += 0x1;
    c.A0 = B.ReadU8(c.S6 + 0x10);
    c.V0 = (uint)((int)c.V0 >> 1);
    B.WriteU8(c.S6 + 0x7, (byte)(c.V0));
    c.V0 = B.ReadU8(c.S6 + 0x5);
    c.V1 += c.A0;
    c.V1 += 0x1;
    c.A0 = B.ReadU8(c.S6 + 0x11);
    c.V1 = (uint)((int)c.V1 >> 1);
    B.WriteU8(c.S6 + 0xA, (byte)(c.V1));
    c.V1 = B.ReadU8(c.S6 + 0x6);
    c.V0 += c.A0;
    c.V0 += 0x1;
    c.A0 = B.ReadU8(c.S6 + 0xA);
    c.V0 = (uint)((int)c.V0 >> 1);
    B.WriteU8(c.S6 + 0xB, (byte)(c.V0));
    c.V0 = B.ReadU8(c.S6 + 0x7);
    c.V1 += c.A0;
    c.V1 += 0x1;
    c.A0 = B.ReadU8(c.S6 + 0xB);
    c.V1 = (uint)((int)c.V1 >> 1);
    B.WriteU8(c.S6 + 0x8, (byte)(c.V1));
    c.V0 += c.A0;
    c.V0 += 0x1;
    c.V0 = (uint)((int)c.V0 >> 1);
    B.WriteU8(c.S6 + 0x9, (byte)(c.V0));
    // Copies 0x34 bytes of the template into the working record at T2: three 16-byte blocks until
    // A2 reaches the template plus 0x30, then one trailing word.
    while(true) {
        Poll(c, m);
        c.V0 = B.ReadU32(c.A2 + 0x0);
        c.V1 = B.ReadU32(c.A2 + 0x4);
        c.A0 = B.ReadU32(c.A2 + 0x8);
        c.A1 = B.ReadU32(c.A2 + 0xC);
        B.WriteU32((c.A3 + 0x0), c.V0);
        B.WriteU32((c.A3 + 0x4), c.V1);
        B.WriteU32((c.A3 + 0x8), c.A0);
        B.WriteU32((c.A3 + 0xC), c.A1);
        c.A2 += 0x10;
        if (c.A2 == c.T0) break;
        c.A3 += 0x10;
    }
    c.A3 += 0x10;
    c.V0 = B.ReadU32(c.A2 + 0x0);
    B.WriteU32((c.A3 + 0x0), c.V0);
    // S4 walks a fixed table of signed halfword indices, four per pass, for the four passes
    // counted in the word at SP+0x30. SP+0x38 keeps the working record plus 0x30 as the end test
    // of the output copy loop.
    c.S4 = 0x80180000;
    c.S4 += 9088;
    B.WriteU32(c.SP + 0x30, 0x0);
    c.T6 = c.T2 + 0x30;
    B.WriteU32(c.SP + 0x38, c.T6);
    L_802F9938:
    Poll(c, m);
    c.S0 = (uint)(short)B.ReadU16(c.S4 + 0x0);
    c.S4 += 0x2;
    c.S1 = (uint)(short)B.ReadU16(c.S4 + 0x0);
    c.S4 += 0x2;
    c.S2 = (uint)(short)B.ReadU16(c.S4 + 0x0);
    c.S4 += 0x2;
    c.S3 = (uint)(short)B.ReadU16(c.S4 + 0x0);
    c.S4 += 0x2;
    // RotTransPers4's stack arguments are the working record's +0x8, +0x14, +0x20 and +0x2C, plus
    // SP+0x28 and SP+0x2C as output pointers. T2, T3 and T4 are parked at SP+0x48 to SP+0x50
    // because the call may overwrite them.
    c.V0 = c.T2 + 0x8;
    B.WriteU32(c.SP + 0x10, c.V0);
    c.V0 = c.T2 + 0x14;
    B.WriteU32(c.SP + 0x14, c.V0);
    c.V0 = c.T2 + 0x20;
    B.WriteU32(c.SP + 0x18, c.V0);
    c.V0 = c.T2 + 0x2C;
    B.WriteU32(c.SP + 0x1C, c.V0);
    c.V0 = c.SP + 0x28;
    B.WriteU32(c.SP + 0x20, c.V0);
    c.V0 = c.SP + 0x2C;
    B.WriteU32(c.SP + 0x24, c.V0);
    B.WriteU32(c.SP + 0x48, c.T2);
    B.WriteU32(c.SP + 0x4C, c.T3);
    B.WriteU32(c.SP + 0x50, c.T4);
    // Each index times 8 selects a vertex slot in S5. The four addresses are also kept in T1, T0,
    // FP and S7, with T0 and T1 at SP+0x40 and SP+0x44, for a possible recursive call.
    c.V0 = (uint)(c.S0 << 3);
    c.T1 = c.S5 + c.V0;
    c.A0 = c.T1;
    c.V0 = (uint)(c.S1 << 3);
    c.T0 = c.S5 + c.V0;
    c.A1 = c.T0;
    c.V0 = (uint)(c.S2 << 3);
    c.FP = c.S5 + c.V0;
    c.A2 = c.FP;
    c.V0 = (uint)(c.S3 << 3);
    c.S7 = c.S5 + c.V0;
    c.A3 = c.S7;
    B.WriteU32(c.SP + 0x40, c.T0);
    B.WriteU32(c.SP + 0x44, c.T1);
    c.RA = 0x801C5314;
    SoTN_main.RotTransPers4(c, m);
    // Each index times 2 selects its UV pair in S6. The pair is written to the working record's
    // +0xC, +0x18, +0x24 and +0x30, the same places the corner UVs were read from in the template.
    c.S0 = (uint)(c.S0 << 1);
    c.S0 = (uint)(c.S0 + c.S6);
    c.S1 = (uint)(c.S1 << 1);
    c.S1 = (uint)(c.S1 + c.S6);
    c.S2 = (uint)(c.S2 << 1);
    c.S2 = (uint)(c.S2 + c.S6);
    c.S3 = (uint)(c.S3 << 1);
    c.T2 = B.ReadU32(c.SP + 0x48);
    c.S3 = (uint)(c.S3 + c.S6);
    c.V1 = (uint)(sbyte)B.ReadU8(c.S0 + 0x0);
    c.A0 = (uint)(sbyte)B.ReadU8(c.S0 + 0x1);
    B.WriteU8((c.T2 + 0xC), (byte)(c.V1));
    B.WriteU8((c.T2 + 0xD), (byte)(c.A0));
    c.V1 = (uint)(sbyte)B.ReadU8(c.S1 + 0x0);
    c.A0 = (uint)(sbyte)B.ReadU8(c.S1 + 0x1);
    B.WriteU8((c.T2 + 0x18), (byte)(c.V1));
    B.WriteU8((c.T2 + 0x19), (byte)(c.A0));
    c.V1 = (uint)(sbyte)B.ReadU8(c.S2 + 0x0);
    c.A0 = (uint)(sbyte)B.ReadU8(c.S2 + 0x1);
    B.WriteU8((c.T2 + 0x24), (byte)(c.V1));
    B.WriteU8((c.T2 + 0x25), (byte)(c.A0));
    c.V1 = (uint)(sbyte)B.ReadU8(c.S3 + 0x0);
    c.A0 = (uint)(sbyte)B.ReadU8(c.S3 + 0x1);
    B.WriteU8((c.T2 + 0x30), (byte)(c.V1));
    B.WriteU8((c.T2 + 0x31), (byte)(c.A0));
    // RotTransPers4's return value is kept in V1 and is checked only at depth 1. There, a value of
    // 0 or less skips this pass without using a record.
    c.V1 = c.V0;
    c.V0 = 0x1;
    c.T0 = B.ReadU32(c.SP + 0x40);
    c.T1 = B.ReadU32(c.SP + 0x44);
    c.T3 = B.ReadU32(c.SP + 0x4C);
    c.T6 = B.ReadU32(c.SP + 0x94);
    c.T4 = B.ReadU32(c.SP + 0x50);
    // Any depth other than 1 takes the recursive path. With depth 2 and every result positive, the
    // four passes each recurse once, and each of those fills four records, so sixteen records are
    // used.
    if (c.T6 != c.V0) {
        c.A0 = c.T1;
        goto L_802F9BDC;
    }
    c.A0 = c.T1;
    if ((int)c.V1 <= 0) {
        c.A3 = c.T3;
        goto L_802F9C0C;
    }
    c.A3 = c.T3;
    // The output record's first word is saved before the 0x34-byte copy overwrites it, then
    // written back. It is also taken as the next record, so a zero link ends the call with a
    // return of 0.
    c.T0 = B.ReadU32(c.T3 + 0x0);
    c.A2 = c.T2;
    while(true) {
        Poll(c, m);
        c.V0 = B.ReadU32(c.A2 + 0x0);
        c.V1 = B.ReadU32(c.A2 + 0x4);
        c.A0 = B.ReadU32(c.A2 + 0x8);
        c.A1 = B.ReadU32(c.A2 + 0xC);
        B.WriteU32((c.A3 + 0x0), c.V0);
        B.WriteU32((c.A3 + 0x4), c.V1);
        B.WriteU32((c.A3 + 0x8), c.A0);
        B.WriteU32((c.A3 + 0xC), c.A1);
        c.A2 += 0x10;
        c.T6 = B.ReadU32(c.SP + 0x38);
        if (c.A2 == c.T6) break;
        c.A3 += 0x10;
    }
    c.A3 += 0x10;
    c.V0 = B.ReadU32(c.A2 + 0x0);
    B.WriteU32((c.A3 + 0x0), c.V0);
    B.WriteU32(c.T3 + 0x0, c.T0);
    c.T3 = c.T0;
    if (c.T3 != 0) goto L_802F9C0C;
    L_802F9BBC:
    c.V0 = 0x0;
    goto L_802F9C74;
    L_802F9BDC:
    c.A1 = c.T0;
    c.A2 = c.FP;
    c.T6 = B.ReadU32(c.SP + 0x94);
    c.A3 = c.S7;
    B.WriteU32(c.SP + 0x10, c.T2);
    B.WriteU32(c.SP + 0x18, c.T3);
    B.WriteU32(c.SP + 0x1C, c.T4);
    B.WriteU32(c.SP + 0x48, c.T2);
    B.WriteU32(c.SP + 0x50, c.T4);
    c.V0 = c.T6 - 1;
    B.WriteU32(c.SP + 0x14, c.V0);
    c.RA = 0x801C5434;
    UnkRecursivePrimFunc1_lib(c, m);
    c.T3 = c.V0;
    c.T4 = B.ReadU32(c.SP + 0x50);
    c.T2 = B.ReadU32(c.SP + 0x48);
    L_802F9C0C:
    c.T6 = B.ReadU32(c.SP + 0x30);
    c.T6 += 0x1;
    c.V0 = (int)c.T6 < 0x4 ? 1u : 0u;
    if (c.V0 != 0) {
        B.WriteU32(c.SP + 0x30, c.T6);
        goto L_802F9938;
    }
    B.WriteU32(c.SP + 0x30, c.T6);
    c.V0 = c.T3;
    L_802F9C74:
    c.RA = B.ReadU32(c.SP + 0x7C);
    c.FP = B.ReadU32(c.SP + 0x78);
    c.S7 = B.ReadU32(c.SP + 0x74);
    c.S6 = B.ReadU32(c.SP + 0x70);
    c.S5 = B.ReadU32(c.SP + 0x6C);
    c.S4 = B.ReadU32(c.SP + 0x68);
    c.S3 = B.ReadU32(c.SP + 0x64);
    c.S2 = B.ReadU32(c.SP + 0x60);
    c.S1 = B.ReadU32(c.SP + 0x5C);
    c.S0 = B.ReadU32(c.SP + 0x58);
    c.SP += 0x80;
    return;
}
}
