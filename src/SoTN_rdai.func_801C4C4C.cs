using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rdai {
#if false // Left out of the build (see README): needs RDAI_UnkPrimHelper, which nothing defines
    /// <summary>
    /// Runs one frame of the effect for the entity whose pointer is stored at 0x8006C3B8
    /// (0x80070000 + 0xFFFFC3B8, wrapping in 32 bits); that pointer is re-read throughout. The
    /// halfword at entity +0x2E is the step: 0 builds the primitives, 1 waits, 2 and 3 animate, and
    /// values of 5 or more do nothing. A finished step increments +0x2E, so the next call runs the
    /// next step.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C4C4C(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException for any IMemory that is not a PSMemory.
        PSMemory a = (PSMemory)(object)m;
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 + 0xFFFFC3B8);
        // RA and S0 are saved at SP+0x34 and SP+0x30. Paths that leave through L801C5A8C restore
        // both and release the 0x38 bytes.
        c.SP -= 0x38;
        a.WriteU32(c.SP + 0x34, c.RA);
        a.WriteU32(c.SP + 0x30, c.S0);
        c.V1 = a.ReadU16(c.V0 + 0x2E);
        // The range check keeps the index inside the five table words.
        c.V0 = (c.V1 < 5) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto L801C5A8C;
        } else {
            c.V0 = c.V1 << 2;
            // The handler for step n is the word at 0x801B12AC + 4n; for example, step 3 reads
            // 0x801B12B8. An address that matches none of the labels is passed to the dispatcher
            // instead.
            c.At = 0x801B0000;
            c.At += c.V0;
            c.V0 = a.ReadU32(c.At + 0x12AC);
            switch (c.V0) {
                case 0x801C4C8C: goto L801C4C8C;
                case 0x801C52D8: goto L801C52D8;
                case 0x801C5394: goto L801C5394;
                case 0x801C597C: goto L801C597C;
                case 0x801C5A8C: goto L801C5A8C;
                default: 
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }
    L801C4C8C:
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 + 0xFFFFC3B8);
        c.A0 = 4;
        a.WriteU16(c.V0 + 0x3C, 0);
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 + 0xFFFFC7B8);
        c.A1 = 0x14;
        c.RA = 0x801C4CB0;
        Dispatcher.Call(c, m, c.V0);
        // Only the low 16 bits of the result count, sign-extended. Any result whose low half is
        // 0xFFFF is treated as -1, the failure value that destroys this entity and ends the frame.
        c.V0 = c.V0 << 16; c.A1 = (uint)((short)(c.V0 >> 16));
        c.V0 = 0xFFFFFFFF;
        if (c.A1 != c.V0) {
            c.V0 = c.A1 << 1;
        } else {
            c.V0 = c.A1 << 1;
            c.A0 = 0x80070000;
            c.A0 = a.ReadU32(c.A0 + 0xFFFFC3B8);
            c.RA = 0x801C4CD4;
            DestroyEntity_rdai(c, m);
            goto L801C5A8C;
        }
        // Multiplies the index by 0x34 using shifts and adds: ((i*2+i)*4+i)*4 = 52i. Index 3 gives
        // 0x80086FEC + 0x9C = 0x80087088, the first primitive. Word 0 of each primitive links to
        // the next one in the chain.
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.S0 = c.V0 + c.V1;
        c.T2 = 0x40;
        c.A2 = 0x80;
        // T1 starts at -7, steps by 2 and stops on reaching 9, so eight strips are built with Y
        // offsets T1 - 3 = -10, -8, … 4. Bytes +0xD/+0x19 get 0xB5, 0xB7, … and +0x25/+0x31 get
        // 0xB8, 0xBA, …
        c.T1 = 0xFFFFFFF9;
        c.T0 = 0xFFFFFFB8;
        c.A0 = 0x80070000;
        c.A0 = a.ReadU32(c.A0 + 0xFFFFC3B8);
        c.A3 = 0xFFFFFFB5;
        c.V0 = a.ReadU32(c.A0 + 0x34);
        // Sets bit 0x800000 in the entity word at +0x34, stores the returned index at +0x64 and
        // the first strip at +0x7C.
        c.V1 = 0x800000;
        a.WriteU32(c.A0 + 0x64, c.A1);
        a.WriteU32(c.A0 + 0x7C, c.S0);
        c.V0 = c.V0 | c.V1;
        a.WriteU32(c.A0 + 0x34, c.V0);
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
            c.V0 = 0x12;
            a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
            c.V0 = 0x164;
            a.WriteU16(c.S0 + 0xE, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1 + 0x14);
            // A non-zero halfword at entity +0x14 moves the 0x40 byte from +0x18/+0x30 to
            // +0xC/+0x24 and puts the left edge at X - 0x30 instead of X - 0x10. For X = 0x80 this
            // gives 0x50..0x90 instead of 0x70..0xB0, mirrored about X.
            if (c.V0 != 0) {
                a.WriteU8(c.S0 + 0xC, (byte)c.T2);
                a.WriteU8(c.S0 + 0x18, 0);
                a.WriteU8(c.S0 + 0x24, (byte)c.T2);
                a.WriteU8(c.S0 + 0x30, 0);
            } else {
                a.WriteU8(c.S0 + 0xC, 0);
                a.WriteU8(c.S0 + 0x18, (byte)c.T2);
                a.WriteU8(c.S0 + 0x24, 0);
                a.WriteU8(c.S0 + 0x30, (byte)c.T2);
            }
            a.WriteU8(c.S0 + 0xD, (byte)c.A3);
            a.WriteU8(c.S0 + 0x19, (byte)c.A3);
            a.WriteU8(c.S0 + 0x25, (byte)c.T0);
            a.WriteU8(c.S0 + 0x31, (byte)c.T0);
            a.WriteU8(c.S0 + 0x6, (byte)c.A2);
            a.WriteU8(c.S0 + 0x5, (byte)c.A2);
            a.WriteU8(c.S0 + 0x4, (byte)c.A2);
            a.WriteU8(c.S0 + 0x12, (byte)c.A2);
            a.WriteU8(c.S0 + 0x11, (byte)c.A2);
            a.WriteU8(c.S0 + 0x10, (byte)c.A2);
            a.WriteU8(c.S0 + 0x1E, (byte)c.A2);
            a.WriteU8(c.S0 + 0x1D, (byte)c.A2);
            a.WriteU8(c.S0 + 0x1C, (byte)c.A2);
            a.WriteU8(c.S0 + 0x2A, (byte)c.A2);
            a.WriteU8(c.S0 + 0x29, (byte)c.A2);
            a.WriteU8(c.S0 + 0x28, (byte)c.A2);
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
            c.V0 = a.ReadU16(c.V1 + 0x14);
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.V1 + 2);
                c.V0 = c.V0 - 0x30;
            } else {
                c.V0 = a.ReadU16(c.V1 + 2);
                c.V0 = c.V0 - 0x10;
            }
            // +0x8 and +0x20 take the left edge, and +0x14 and +0x2C take that value plus 0x40.
            // +0xA and +0x16 take the top, and +0x22 and +0x2E take the top plus 4. Reading a
            // halfword back truncates it to 16 bits before the add.
            a.WriteU16(c.S0 + 0x8, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x8);
            c.A0 = 0x80070000;
            c.A0 = a.ReadU32(c.A0 + 0xFFFFC3B8);
            c.V0 = c.V0 + 0x40;
            a.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x8);
            c.V1 = a.ReadU16(c.S0 + 0x14);
            c.T0 = c.T0 + 0x2;
            a.WriteU16(c.S0 + 0x20, (ushort)c.V0);
            a.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
            c.V0 = a.ReadU16(c.A0 + 0x6);
            c.V0 = c.V0 + c.T1;
            c.V0 = c.V0 - 0x3;
            a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S0 + 0xA);
            c.T1 = c.T1 + 0x2;
            a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.V1 = c.V1 + 0x4;
            a.WriteU16(c.S0 + 0x22, (ushort)c.V1);
            a.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
            c.V1 = a.ReadU16(c.A0 + 0x24);
            c.V0 = 0x2;
            // The strips get 2 here. The later primitives get 0xA, which is 2 with bit 0x8 also
            // set; the later steps clear and set bit 0x8 to show and hide each primitive.
            a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = (((int)c.T1 < 0x9)) ? 1u : 0u;
            c.V1 = c.V1 + 0x2;
            a.WriteU16(c.S0 + 0x26, (ushort)c.V1);
            // V1 keeps the primitive just filled, so after the loop it holds the eighth strip,
            // stored at +0x80, while S0 has already moved on to the ninth.
            c.V1 = c.S0;
            c.S0 = a.ReadU32(c.S0);
            if (c.V0 == 0) {
                break;
            }
            c.A3 = c.A3 + 0x2;
        }
        c.A3 = c.A3 + 0x2;
        c.V0 = 0x12;
        // A0 holds the entity pointer that was reloaded inside the loop.
        a.WriteU32(c.A0 + 0x80, c.V1);
        a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
        c.V0 = 0x40;
        a.WriteU8(c.S0 + 0x18, (byte)c.V0);
        a.WriteU8(c.S0 + 0x30, (byte)c.V0);
        c.V0 = 0xEE;
        a.WriteU8(c.S0 + 0xD, (byte)c.V0);
        a.WriteU8(c.S0 + 0x19, (byte)c.V0);
        c.V0 = 0xEF;
        a.WriteU8(c.S0 + 0x25, (byte)c.V0);
        a.WriteU8(c.S0 + 0x31, (byte)c.V0);
        c.V0 = 0x80;
        a.WriteU8(c.S0 + 0xC, 0);
        a.WriteU8(c.S0 + 0x24, 0);
        a.WriteU8(c.S0 + 0x6, (byte)c.V0);
        a.WriteU8(c.S0 + 0x5, (byte)c.V0);
        a.WriteU8(c.S0 + 0x4, (byte)c.V0);
        a.WriteU8(c.S0 + 0x12, (byte)c.V0);
        a.WriteU8(c.S0 + 0x11, (byte)c.V0);
        a.WriteU8(c.S0 + 0x10, (byte)c.V0);
        a.WriteU8(c.S0 + 0x1E, (byte)c.V0);
        a.WriteU8(c.S0 + 0x1D, (byte)c.V0);
        a.WriteU8(c.S0 + 0x1C, (byte)c.V0);
        a.WriteU8(c.S0 + 0x2A, (byte)c.V0);
        a.WriteU8(c.S0 + 0x29, (byte)c.V0);
        a.WriteU8(c.S0 + 0x28, (byte)c.V0);
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
        c.V0 = 0x164;
        a.WriteU16(c.S0 + 0xE, (ushort)c.V0);
        c.V0 = a.ReadU16(c.V1 + 0x14);
        if (c.V0 != 0) {
            c.V0 = a.ReadU16(c.V1 + 2);
            c.V0 = c.V0 - 0x30;
        } else {
            c.V0 = a.ReadU16(c.V1 + 2);
            c.V0 = c.V0 - 0x10;
        }
        a.WriteU16(c.S0 + 0x8, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 0x8);
        c.A0 = 0x80070000;
        c.A0 = a.ReadU32(c.A0 + 0xFFFFC3B8);
        c.V0 = c.V0 + 0x40;
        a.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 0x8);
        c.V1 = a.ReadU16(c.S0 + 0x14);
        a.WriteU16(c.S0 + 0x20, (ushort)c.V0);
        a.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
        c.V0 = a.ReadU16(c.A0 + 0x6);
        c.V0 = c.V0 + 0x8;
        a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        c.V1 = a.ReadU16(c.S0 + 0xA);
        a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        a.WriteU16(c.S0 + 0x22, (ushort)c.V1);
        a.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
        c.V0 = a.ReadU16(c.A0 + 0x24);
        c.V1 = 0xA;
        a.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        c.V1 = 0x40;
        c.V0 = c.V0 + 0x3;
        a.WriteU16(c.S0 + 0x26, (ushort)c.V0);
        // The ninth, tenth, eleventh and thirteenth primitives are kept at +0x88, +0x8C, +0x90 and
        // +0x9C. Later steps reach them only through these slots.
        a.WriteU32(c.A0 + 0x88, c.S0);
        c.S0 = a.ReadU32(c.S0);
        c.V0 = 0x12;
        a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
        c.V0 = 0x164;
        a.WriteU16(c.S0 + 0xE, (ushort)c.V0);
        c.V0 = 0x7F;
        a.WriteU8(c.S0 + 0x18, (byte)c.V0);
        a.WriteU8(c.S0 + 0x30, (byte)c.V0);
        c.V0 = 0xC8;
        a.WriteU8(c.S0 + 0xD, (byte)c.V0);
        a.WriteU8(c.S0 + 0x19, (byte)c.V0);
        c.V0 = 0xC9;
        a.WriteU8(c.S0 + 0x25, (byte)c.V0);
        a.WriteU8(c.S0 + 0x31, (byte)c.V0);
        c.V0 = 0x80;
        a.WriteU8(c.S0 + 0xC, (byte)c.V1);
        a.WriteU8(c.S0 + 0x24, (byte)c.V1);
        a.WriteU8(c.S0 + 0x6, (byte)c.V0);
        a.WriteU8(c.S0 + 0x5, (byte)c.V0);
        a.WriteU8(c.S0 + 0x4, (byte)c.V0);
        a.WriteU8(c.S0 + 0x12, (byte)c.V0);
        a.WriteU8(c.S0 + 0x11, (byte)c.V0);
        a.WriteU8(c.S0 + 0x10, (byte)c.V0);
        a.WriteU8(c.S0 + 0x1E, (byte)c.V0);
        a.WriteU8(c.S0 + 0x1D, (byte)c.V0);
        a.WriteU8(c.S0 + 0x1C, (byte)c.V0);
        a.WriteU8(c.S0 + 0x2A, (byte)c.V0);
        a.WriteU8(c.S0 + 0x29, (byte)c.V0);
        a.WriteU8(c.S0 + 0x28, (byte)c.V0);
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
        c.V0 = a.ReadU16(c.V1 + 0x14);
        if (c.V0 != 0) {
            c.V0 = a.ReadU16(c.V1 + 2);
            c.V0 = c.V0 - 0x30;
        } else {
            c.V0 = a.ReadU16(c.V1 + 2);
            c.V0 = c.V0 - 0x10;
        }
        a.WriteU16(c.S0 + 0x8, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 0x8);
        c.A0 = 0x80070000;
        c.A0 = a.ReadU32(c.A0 + 0xFFFFC3B8);
        c.V0 = c.V0 + 0x40;
        a.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 0x8);
        c.V1 = a.ReadU16(c.S0 + 0x14);
        a.WriteU16(c.S0 + 0x20, (ushort)c.V0);
        a.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
        c.V0 = a.ReadU16(c.A0 + 0x6);
        c.V0 = c.V0 + 0x8;
        a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        c.V1 = a.ReadU16(c.S0 + 0xA);
        a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        a.WriteU16(c.S0 + 0x22, (ushort)c.V1);
        a.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
        c.V0 = a.ReadU16(c.A0 + 0x24);
        c.V1 = 0xA;
        a.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        c.V0 = c.V0 + 0x2;
        a.WriteU16(c.S0 + 0x26, (ushort)c.V0);
        a.WriteU32(c.A0 + 0x8C, c.S0);
        c.S0 = a.ReadU32(c.S0);
        c.A0 = c.S0;
        c.RA = 0x801C5088;
        RDAI_UnkPolyFunc2(c, m);
        c.V0 = 0x12;
        c.V1 = 0x5C;
        a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
        c.V0 = 0x64;
        a.WriteU8(c.S0 + 0x18, (byte)c.V0);
        a.WriteU8(c.S0 + 0x30, (byte)c.V0);
        c.V0 = 0xC0;
        a.WriteU8(c.S0 + 0xD, (byte)c.V0);
        a.WriteU8(c.S0 + 0x19, (byte)c.V0);
        c.V0 = 0xC8;
        a.WriteU8(c.S0 + 0xC, (byte)c.V1);
        a.WriteU8(c.S0 + 0x24, (byte)c.V1);
        a.WriteU8(c.S0 + 0x25, (byte)c.V0);
        a.WriteU8(c.S0 + 0x31, (byte)c.V0);
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
        c.V0 = 0x164;
        a.WriteU16(c.S0 + 0xE, (ushort)c.V0);
        c.V0 = a.ReadU16(c.V1 + 0x14);
        if (c.V0 != 0) {
            c.V0 = a.ReadU16(c.V1 + 0x2);
            // After RDAI_UnkPolyFunc2, word 0 of this primitive points to a block. Its fields
            // +0xA, +0xC, +0x10, +0x14, +0x1C, +0x1E and +0x2A are set here and read again in
            // steps 2 and 3.
            c.V1 = a.ReadU32(c.S0);
            c.V0 = c.V0 - 0x12;
        } else {
            c.V0 = a.ReadU16(c.V1 + 0x2);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = c.V0 + 0x12;
        }
        a.WriteU16(c.V1 + 0x14, (ushort)c.V0);
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 + 0xFFFFC3B8);
        c.V0 = a.ReadU16(c.V0 + 0x6);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = c.V0 - 0x28;
        a.WriteU16(c.V1 + 0xA, (ushort)c.V0);
        c.V0 = a.ReadU32(c.S0);
        a.WriteU32(c.V0 + 0xC, 0);
        c.V0 = a.ReadU32(c.S0);
        a.WriteU32(c.V0 + 0x10, 0);
        c.V0 = a.ReadU32(c.S0);
        c.V1 = 0x8;
        a.WriteU16(c.V0 + 0x1C, (ushort)c.V1);
        c.V0 = a.ReadU32(c.S0);
        a.WriteU16(c.V0 + 0x1E, (ushort)c.V1);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = 0x80;
        a.WriteU8(c.V1 + 0x2A, (byte)c.V0);
        c.A0 = 0x80070000;
        c.A0 = a.ReadU32(c.A0 + 0xFFFFC3B8);
        c.V0 = a.ReadU16(c.A0 + 0x24);
        c.V1 = 0xA;
        a.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        c.V0 = c.V0 + 0x2;
        a.WriteU16(c.S0 + 0x26, (ushort)c.V0);
        a.WriteU32(c.A0 + 0x90, c.S0);
        // Two links are followed here. The first reaches the block filled above, so the twelfth
        // primitive is skipped and the thirteenth gets the same treatment.
        c.S0 = a.ReadU32(c.S0);
        c.S0 = a.ReadU32(c.S0);
        c.A0 = c.S0;
        c.RA = 0x801C5190;
        RDAI_UnkPolyFunc2(c, m);
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
        c.V0 = 0x12;
        a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
        c.V0 = 0x164;
        a.WriteU16(c.S0 + 0xE, (ushort)c.V0);
        c.V0 = a.ReadU16(c.V1 + 0x14);
        if (c.V0 == 0) {
            c.V0 = 0x3C;
        } else {
            c.V0 = 0x3C;
            a.WriteU8(c.S0 + 0xC, (byte)c.V0);
            a.WriteU8(c.S0 + 0x18, 0);
            a.WriteU8(c.S0 + 0x24, (byte)c.V0);
            a.WriteU8(c.S0 + 0x30, 0);
            goto L801C545C;
        }
        a.WriteU8(c.S0 + 0xC, 0);
        a.WriteU8(c.S0 + 0x18, (byte)c.V0);
        a.WriteU8(c.S0 + 0x24, 0);
        a.WriteU8(c.S0 + 0x30, (byte)c.V0);
    L801C545C:
        c.V0 = 0xD0;
        a.WriteU8(c.S0 + 0xD, (byte)c.V0);
        a.WriteU8(c.S0 + 0x19, (byte)c.V0);
        c.V0 = 0xDD;
        a.WriteU8(c.S0 + 0x25, (byte)c.V0);
        a.WriteU8(c.S0 + 0x31, (byte)c.V0);
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
        c.V0 = a.ReadU16(c.V1 + 0x14);
        if (c.V0 != 0) {
            c.V0 = a.ReadU16(c.V1 + 0x2);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = c.V0 - 0x12;
        } else {
            c.V0 = a.ReadU16(c.V1 + 0x2);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = c.V0 + 0x12;
        }
        a.WriteU16(c.V1 + 0x14, (ushort)c.V0);
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 + 0xFFFFC3B8);
        c.V0 = a.ReadU16(c.V0 + 0x6);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = c.V0 + 0x2;
        a.WriteU16(c.V1 + 0xA, (ushort)c.V0);
        c.V0 = a.ReadU32(c.S0);
        a.WriteU32(c.V0 + 0xC, 0);
        c.V0 = a.ReadU32(c.S0);
        a.WriteU32(c.V0 + 0x10, 0);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = 2;
        a.WriteU16(c.V1 + 0x1C, (ushort)c.V0);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = 0x1;
        a.WriteU16(c.V1 + 0x1E, (ushort)c.V0);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = 0x80;
        a.WriteU8(c.V1 + 0x2A, (byte)c.V0);
        c.A1 = 0x80070000;
        c.A1 = a.ReadU32(c.A1 + 0xFFFFC3B8);
        c.A0 = 0x672;
        c.V0 = a.ReadU16(c.A1 + 0x24);
        c.V1 = 0xA;
        a.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        c.V0 = c.V0 + 0x2;
        a.WriteU16(c.S0 + 0x26, (ushort)c.V0);
        a.WriteU32(c.A1 + 0x9C, c.S0);
        c.RA = 0x801C52B0;
        // Sound 0x672 is started only after every primitive has been placed.
        RDAI_PlaySfxPositional(c, m);
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
        c.A0 = a.ReadU16(c.V1 + 0x2E);
        c.V0 = 0x10;
        // Step 1 counts +0x84 down from 0x10, so it waits 16 frames.
        a.WriteU16(c.V1 + 0x84, (ushort)c.V0);
        a.WriteU16(c.V1 + 0x56, 0);
        c.A0 = c.A0 + 0x1;
        a.WriteU16(c.V1 + 0x2E, (ushort)c.A0);
        goto L801C5A8C;
    L801C5A8C:
        c.RA = a.ReadU32(c.SP + 0x34);
        c.S0 = a.ReadU32(c.SP + 0x30);
        c.SP += 0x38;
        return;
    L801C52D8:
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
        c.V0 = a.ReadU16(c.V1 + 0x84);
        c.V0 = c.V0 - 0x1;
        a.WriteU16(c.V1 + 0x84, (ushort)c.V0);
        // Only the low 16 bits of the counter are tested.
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            goto L801C5A8C;
        }
        // The sub-states +0x94, +0x95 and +0x96 start at 0. The delays at +0x99 and +0x9A start at
        // 0x24 and 0x30 frames and are counted down in step 2.
        a.WriteU8(c.V1 + 0x94, 0);
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 + 0xFFFFC3B8);
        a.WriteU8(c.V0 + 0x95, 0);
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 + 0xFFFFC3B8);
        a.WriteU8(c.V0 + 0x96, 0);
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 + 0xFFFFC3B8);
        a.WriteU8(c.V0 + 0x97, 0);
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 + 0xFFFFC3B8);
        a.WriteU8(c.V0 + 0x98, 0);
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
        c.V0 = 0x24;
        a.WriteU8(c.V1 + 0x99, (byte)c.V0);
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
        c.V0 = 0x30;
        a.WriteU8(c.V1 + 0x9A, (byte)c.V0);
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 + 0xFFFFC3B8);
        a.WriteU8(c.V0 + 0x9B, 0);
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
        c.V0 = a.ReadU16(c.V1 + 0x2E);
        c.V0 = c.V0 + 0x1;
        a.WriteU16(c.V1 + 0x2E, (ushort)c.V0);
        goto L801C5A8C;
    L801C5394:
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
        c.V0 = a.ReadU16(c.V1 + 0x84);
        // +0x94 selects the strip phase: 0 shrinks the strips, 1 drops them, and any other value
        // goes straight to the +0x95 phase. +0x84 is incremented in every case.
        c.A0 = a.ReadU8(c.V1 + 0x94);
        c.V0 = c.V0 + 0x1;
        if (c.A0 == 0) {
            a.WriteU16(c.V1 + 0x84, (ushort)c.V0);
        } else {
            a.WriteU16(c.V1 + 0x84, (ushort)c.V0);
            c.V0 = 0x1;
            if (c.A0 != c.V0) {
                goto L801C5CD4;
            }
            goto L801C5550;
        }
        c.RA = 0x801C53D0;
        func_801C4B2C(c, m);
        c.A0 = 0x80070000;
        c.A0 = a.ReadU32(c.A0 + 0xFFFFC3B8);
        c.S0 = a.ReadU32(c.A0 + 0x7C);
        // The first strip moves up 3 each frame and narrows by 1 per side on odd counts. Starting
        // 0x40 wide, it falls under 0x20 after 17 narrowings (0x40 - 34 = 0x1E); +0x84 is then
        // reset to 0xC and +0x94 advances.
        c.V0 = a.ReadU16(c.S0 + 0xA);
        c.V1 = a.ReadU16(c.S0 + 0x16);
        c.V0 = c.V0 - 0x3;
        c.V1 = c.V1 - 0x3;
        a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        a.WriteU16(c.S0 + 0x16, (ushort)c.V1);
        c.V0 = a.ReadU16(c.A0 + 0x84);
        c.V0 = c.V0 & 0x1;
        if (c.V0 != 0) {
            c.V0 = a.ReadU16(c.S0 + 0x8);
            c.V1 = a.ReadU16(c.S0 + 0x14);
            c.V0 = c.V0 + 0x1;
            c.V1 = c.V1 - 0x1;
            a.WriteU16(c.S0 + 0x8, (ushort)c.V0);
            a.WriteU16(c.S0 + 0x14, (ushort)c.V1);
        }
        // Both edges are read as signed 16-bit values, so the width stays right for negative
        // coordinates.
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x14);
        c.V1 = (uint)(short)a.ReadU16(c.S0 + 0x8);
        c.V0 = c.V0 - c.V1;
        c.V0 = (((int)c.V0 < 0x20)) ? 1u : 0u;
        if (c.V0 == 0) {
            c.A0 = 0xC;
        } else {
            c.A0 = 0xC;
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 + 0xFFFFC3B8);
            c.V1 = a.ReadU8(c.V0 + 0x94);
            a.WriteU16(c.V0 + 0x84, (ushort)c.A0);
            c.V1 = c.V1 + 0x1;
            a.WriteU8(c.V0 + 0x94, (byte)c.V1);
        }
        c.S0 = a.ReadU32(c.S0);
        // A0 runs from 1 to 6, covering the six strips after the first. Their +0x20/+0x2C edges
        // close in by 2 per side.
        c.A0 = 0x0;
        c.A0 = c.A0 + 0x1;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.S0 + 0x20);
            c.V1 = a.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V0 + 0x2;
            c.V1 = c.V1 - 0x2;
            a.WriteU16(c.S0 + 0x20, (ushort)c.V0);
            c.V0 = (((int)c.A0 < 0x6)) ? 1u : 0u;
            a.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
            c.S0 = a.ReadU32(c.S0);
            if (c.V0 == 0) {
                break;
            }
            c.A0 = c.A0 + 0x1;
        }
        c.A0 = c.A0 + 0x1;
        c.A0 = c.A0 - 0x1;
        // The +0x95 and +0x96 phases still run in this same frame.
        goto L801C5CD4;
    L801C5550:
        c.RA = 0x801C54A4;
        func_801C4B2C(c, m);
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 + 0xFFFFC3B8);
        c.S0 = a.ReadU32(c.V0 + 0x7C);
        c.A0 = 0x0;
        c.V0 = a.ReadU16(c.S0 + 0xA);
        c.V1 = a.ReadU16(c.S0 + 0x16);
        // In the drop phase the first strip moves down 6 per frame and the next six narrow by 1
        // per side. The eighth strip narrows further on odd counts.
        c.V0 = c.V0 + 0x6;
        c.V1 = c.V1 + 0x6;
        a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        a.WriteU16(c.S0 + 0x16, (ushort)c.V1);
        c.S0 = a.ReadU32(c.S0);
        c.A0 = c.A0 + 0x1;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.S0 + 0x20);
            c.V1 = a.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V0 + 0x1;
            c.V1 = c.V1 - 0x1;
            a.WriteU16(c.S0 + 0x20, (ushort)c.V0);
            c.V0 = (((int)c.A0 < 0x6)) ? 1u : 0u;
            a.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
            c.S0 = a.ReadU32(c.S0);
            if (c.V0 == 0) {
                break;
            }
            c.A0 = c.A0 + 0x1;
        }
        c.A0 = c.A0 + 0x1;
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
        c.V0 = a.ReadU16(c.V1 + 0x84);
        c.V0 = c.V0 & 0x1;
        if (c.V0 == 0) {
            c.A0 = c.A0 - 0x1;
        } else {
            c.A0 = c.A0 - 0x1;
            c.S0 = a.ReadU32(c.V1 + 0x80);
            c.V0 = a.ReadU16(c.S0 + 0x20);
            c.V1 = a.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V0 + 0x1;
            c.V1 = c.V1 - 0x2;
            a.WriteU16(c.S0 + 0x20, (ushort)c.V0);
            a.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
        }
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 + 0xFFFFC3B8);
        c.S0 = a.ReadU32(c.V0 + 0x7C);
        // Once the first strip's top is more than 8 past the entity Y at +0x6, bit 0x8 is set on
        // all eight strips; for Y = 0x70 that happens once the top exceeds 0x78. +0x94 stays 1, so
        // this repeats on every later frame of step 2.
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x6);
        c.V1 = (uint)(short)a.ReadU16(c.S0 + 0xA);
        c.V0 = c.V0 + 0x8;
        c.V0 = (((int)c.V0 < (int)c.V1)) ? 1u : 0u;
        if (c.V0 != 0) {
            c.A0 = 0x0;
            do {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.S0 + 0x32);
                c.A0 = c.A0 + 0x1;
                c.V0 = c.V0 | 0x8;
                a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                c.V0 = (((int)c.A0 < 0x8)) ? 1u : 0u;
                c.S0 = a.ReadU32(c.S0);
            } while (c.V0 != 0);
        }
    L801C5CD4:
        c.A1 = 0x80070000;
        c.A1 = a.ReadU32(c.A1 + 0xFFFFC3B8);
        c.V1 = a.ReadU8(c.A1 + 0x95);
        c.V0 = 0x1;
        if (c.V1 == c.V0) {
            c.V0 = (((int)c.V1 < 0x2)) ? 1u : 0u;
        } else {
            c.V0 = (((int)c.V1 < 0x2)) ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto L801C613C;
                }
            } else {
                c.V0 = 0x2;
                if (c.V1 == c.V0) {
                    c.V1 = 0x55550000;
                    goto L801C5D54;
                }
                c.V1 = 0x55550000;
                goto L801C613C;
            }
            c.V0 = a.ReadU8(c.A1 + 0x99);
            c.V0 = c.V0 - 0x1;
            a.WriteU8(c.A1 + 0x99, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 != 0) {
                goto L801C613C;
            }
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
            c.S0 = a.ReadU32(c.V1 + 0x88);
            c.V0 = a.ReadU16(c.S0 + 0x32);
            c.V0 = c.V0 & 0xFFF7;
            a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = 0xF;
            a.WriteU8(c.V1 + 0x99, (byte)c.V0);
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
            c.V0 = a.ReadU8(c.V1 + 0x95);
            c.V0 = c.V0 + 0x1;
            goto L801C5D2C;
        }
        // The top moves up 2 and +0x25/+0x31 grow by 1 each frame, and the edges widen by 1 every
        // fourth count. Over 15 frames the top rises 30 and +0x25 goes from 0xEF to 0xFE.
        c.S0 = a.ReadU32(c.A1 + 0x88);
        c.V0 = a.ReadU8(c.S0 + 0x25);
        c.V0 = c.V0 + 0x1;
        a.WriteU8(c.S0 + 0x25, (byte)c.V0);
        a.WriteU8(c.S0 + 0x31, (byte)c.V0);
        c.V0 = a.ReadU16(c.S0 + 0xA);
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
        c.V0 = c.V0 - 0x2;
        a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        c.V0 = a.ReadU16(c.V1 + 0x84);
        c.V0 = c.V0 & 0x3;
        if (c.V0 == 0) {
            c.V0 = a.ReadU16(c.S0 + 0x8);
            c.V1 = a.ReadU16(c.S0 + 0x14);
            c.V0 = c.V0 - 0x1;
            c.V1 = c.V1 + 0x1;
            a.WriteU16(c.S0 + 0x8, (ushort)c.V0);
            a.WriteU16(c.S0 + 0x14, (ushort)c.V1);
        }
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
        c.V0 = a.ReadU8(c.V1 + 0x99);
        c.V0 = c.V0 - 0x1;
        a.WriteU8(c.V1 + 0x99, (byte)c.V0);
        c.V0 = c.V0 & 0xFF;
        if (c.V0 != 0) {
            goto L801C613C;
        }
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
        c.V0 = a.ReadU8(c.V1 + 0x95);
        c.V0 = c.V0 + 0x1;
        goto L801C5D2C;
    L801C5D54:
        c.V0 = a.ReadU16(c.A1 + 0x84);
        // Divides the sign-extended counter at +0x84 by 3 without a divide instruction. The
        // quotient is the high word of the product with 0x55555556, minus the sign bit, and A0
        // minus three times that quotient is the remainder. For 42 (0x2A) the high word is 14 and
        // the remainder is 0, so +0x25 drops once every third frame.
        c.V1 = c.V1 | 0x5556;
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        long product = (long)(int)c.A0 * (int)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.S0 = a.ReadU32(c.A1 + 0x88);
        c.V0 = (uint)((int)c.V0 >> 31);
        c.V1 = c.HI;
        c.V1 = c.V1 - c.V0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.A0 = c.A0 - c.V0;
        c.A0 = c.A0 << 16;
        if (c.A0 == 0) {
            c.V0 = a.ReadU8(c.S0 + 0x25);
            c.V0 = c.V0 - 0x1;
            a.WriteU8(c.S0 + 0x25, (byte)c.V0);
            a.WriteU8(c.S0 + 0x31, (byte)c.V0);
        }
        c.V0 = a.ReadU16(c.S0 + 0xA);
        c.V1 = (uint)(short)a.ReadU16(c.S0 + 0x22);
        c.V0 = c.V0 + 0x1;
        a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        c.A0 = (uint)(short)a.ReadU16(c.S0 + 0xA);
        // The signed compare ends this phase once the top passes +0x22. After a 30-pixel rise that
        // takes 31 frames; bit 0x8 is then set and +0x95 becomes 8.
        c.V1 = (((int)c.V1 < (int)c.A0)) ? 1u : 0u;
        if (c.V1 == 0) {
            a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            goto L801C613C;
        }
        a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 0x32);
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
        c.V0 = c.V0 | 0x8;
        a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        c.V0 = 0x8;
    // Every jump here arrives with V1 holding the entity pointer and V0 holding the new +0x95
    // value.
    L801C5D2C:
        a.WriteU8(c.V1 + 0x95, (byte)c.V0);
    L801C613C:
        c.A1 = 0x80070000;
        c.A1 = a.ReadU32(c.A1 + 0xFFFFC3B8);
        c.V1 = a.ReadU8(c.A1 + 0x96);
        c.V0 = 0x1;
        if (c.V1 == c.V0) {
            c.V0 = (((int)c.V1 < 0x2)) ? 1u : 0u;
        } else {
            c.V0 = (((int)c.V1 < 0x2)) ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto L801C5A8C;
                }
            } else {
                c.V0 = 0x2;
                if (c.V1 != c.V0) {
                    goto L801C5A8C;
                }
                goto L801C6188;
            }
            c.V0 = a.ReadU8(c.A1 + 0x9A);
            c.V0 = c.V0 - 0x1;
            a.WriteU8(c.A1 + 0x9A, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 != 0) {
                goto L801C5A8C;
            }
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 + 0xFFFFC3B8);
            c.S0 = a.ReadU32(c.V0 + 0x8C);
            c.V1 = a.ReadU16(c.S0 + 0x32);
            c.V1 = c.V1 & 0xFFF7;
            a.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.V1 = a.ReadU8(c.V0 + 0x96);
            c.V1 = c.V1 + 0x1;
            a.WriteU8(c.V0 + 0x96, (byte)c.V1);
            goto L801C5A8C;
        }
        c.S0 = a.ReadU32(c.A1 + 0x8C);
        c.V0 = a.ReadU8(c.S0 + 0x25);
        c.V0 = c.V0 + 0x4;
        a.WriteU8(c.S0 + 0x25, (byte)c.V0);
        a.WriteU8(c.S0 + 0x31, (byte)c.V0);
        c.V0 = a.ReadU16(c.S0 + 0xA);
        // The byte is read back after the add, so the test sees the wrapped 8-bit value. Starting
        // at 0xC9 and adding 4 per frame, it reaches 0xF9 after 12 frames, by which time the top
        // has risen 48.
        c.V1 = a.ReadU8(c.S0 + 0x25);
        c.V0 = c.V0 - 0x4;
        c.V1 = (((int)c.V1 < 0xF9)) ? 1u : 0u;
        a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        if (c.V1 != 0) {
            a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            goto L801C5A8C;
        }
        a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        c.A0 = 0x80070000;
        c.A0 = a.ReadU32(c.A0 + 0xFFFFC3B8);
        // The eleventh and thirteenth primitives are shown only once the raise ends.
        c.S0 = a.ReadU32(c.A0 + 0x90);
        c.V0 = a.ReadU16(c.S0 + 0x32);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = c.V0 & 0xFFF7;
        a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        // The block's 32-bit +0x10 starts at 0xFFFF0000 and gains 0x1000 per frame, wrapping to 0
        // after 16 frames.
        c.V0 = 0xFFFF0000;
        a.WriteU32(c.V1 + 0x10, c.V0);
        c.S0 = a.ReadU32(c.A0 + 0x9C);
        c.V0 = a.ReadU16(c.S0 + 0x32);
        c.V0 = c.V0 & 0xFFF7;
        a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        c.V0 = a.ReadU8(c.A0 + 0x96);
        c.V0 = c.V0 + 0x1;
        a.WriteU8(c.A0 + 0x96, (byte)c.V0);
        goto L801C5A8C;
    L801C6188:
        c.S0 = a.ReadU32(c.A1 + 0x8C);
        c.V0 = a.ReadU16(c.S0 + 0xA);
        c.V1 = (uint)(short)a.ReadU16(c.S0 + 0x2E);
        c.V0 = c.V0 + 0x1;
        a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        c.A0 = (uint)(short)a.ReadU16(c.S0 + 0xA);
        // The top moves down exactly 1 per frame from 48 above +0x2E, so an equality test is
        // enough to stop. On the matching frame +0x84 restarts at 1, +0x9B is cleared, the
        // primitive is hidden and the step advances.
        if (c.A0 != c.V1) {
            a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        } else {
            a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.V0 = 0x1;
            a.WriteU16(c.A1 + 0x84, (ushort)c.V0);
            a.WriteU8(c.A1 + 0x9B, 0);
            c.V0 = a.ReadU16(c.S0 + 0x32);
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
            c.V0 = c.V0 | 0x8;
            a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1 + 0x2E);
            c.V0 = c.V0 + 0x1;
            a.WriteU16(c.V1 + 0x2E, (ushort)c.V0);
        }
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 + 0xFFFFC3B8);
        c.S0 = a.ReadU32(c.V0 + 0x90);
        c.A0 = c.S0;
        c.RA = 0x801C5900;
        RDAI_UnkPrimHelper(c, m);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = a.ReadU32(c.V1 + 0x10);
        c.V0 = c.V0 + 0x1000;
        a.WriteU32(c.V1 + 0x10, c.V0);
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 + 0xFFFFC3B8);
        c.S0 = a.ReadU32(c.V0 + 0x9C);
        c.A0 = c.S0;
        c.RA = 0x801C5930;
        RDAI_UnkPrimHelper(c, m);
        c.A0 = a.ReadU32(c.S0);
        c.V0 = (uint)(short)a.ReadU16(c.A0 + 0x1E);
        c.V1 = c.V0;
        // The block's +0x1E climbs by 1 up to 13 and +0x1C by 2 up to 0x3C. Starting from the 1
        // and 2 set in step 0, both land exactly on their limits.
        c.V0 = (((int)c.V0 < 0xD)) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 + 0x1;
        } else {
            c.V0 = c.V1 + 0x1;
            a.WriteU16(c.A0 + 0x1E, (ushort)c.V0);
        }
        c.V1 = a.ReadU32(c.S0);
        c.V0 = (uint)(short)a.ReadU16(c.V1 + 0x1C);
        c.A1 = c.V0;
        c.V0 = (((int)c.V0 < 0x3C)) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.A1 + 0x2;
            goto L801C5A8C;
        }
        c.V0 = c.A1 + 0x2;
        a.WriteU16(c.V1 + 0x1C, (ushort)c.V0);
        goto L801C5A8C;
    L801C597C:
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
        c.V0 = a.ReadU16(c.V1 + 0x84);
        c.S0 = a.ReadU32(c.V1 + 0x9C);
        c.V0 = c.V0 + 0x1;
        c.A0 = c.S0;
        a.WriteU16(c.V1 + 0x84, (ushort)c.V0);
        c.RA = 0x801C59A0;
        RDAI_UnkPrimHelper(c, m);
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
        c.V0 = a.ReadU16(c.V1 + 0x84);
        c.V0 = c.V0 & 0x3;
        // +0x9B flips between 0 and 1 on every fourth count of +0x84.
        if (c.V0 == 0) {
            c.V0 = a.ReadU8(c.V1 + 0x9B);
            c.V0 = c.V0 ^ 0x1;
            a.WriteU8(c.V1 + 0x9B, (byte)c.V0);
        }
        c.A0 = a.ReadU32(c.S0);
        c.V0 = (uint)(short)a.ReadU16(c.A0 + 0x1E);
        c.V1 = c.V0;
        c.V0 = (((int)c.V0 < 0xD)) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 + 0x1;
        } else {
            c.V0 = c.V1 + 0x1;
            a.WriteU16(c.A0 + 0x1E, (ushort)c.V0);
        }
        c.V1 = a.ReadU32(c.S0);
        c.V0 = (uint)(short)a.ReadU16(c.V1 + 0x1C);
        c.A1 = c.V0;
        // In step 3, +0x1C grows by 1 instead of 2 and still stops at 0x3C.
        c.V0 = (((int)c.V0 < 0x3C)) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.A1 + 0x1;
        } else {
            c.V0 = c.A1 + 0x1;
            a.WriteU16(c.V1 + 0x1C, (ushort)c.V0);
        }
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 + 0xFFFFC3B8);
        c.S0 = a.ReadU32(c.V0 + 0x90);
        c.A0 = c.S0;
        c.RA = 0x801C5A30;
        RDAI_UnkPrimHelper(c, m);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = a.ReadU32(c.V1 + 0x10);
        c.V0 = c.V0 + 0x1000;
        a.WriteU32(c.V1 + 0x10, c.V0);
        c.A0 = 0x80070000;
        c.A0 = a.ReadU32(c.A0 + 0xFFFFC3B8);
        c.V1 = a.ReadU32(c.S0);
        // Step 3 ends when the block's +0xA exceeds the entity Y plus 6, compared signed. The
        // eleventh primitive is then hidden and the step moves to 4.
        c.V0 = (uint)(short)a.ReadU16(c.A0 + 0x6);
        c.V1 = (uint)(short)a.ReadU16(c.V1 + 0xA);
        c.V0 = c.V0 + 0x6;
        c.V0 = (((int)c.V0 < (int)c.V1)) ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = a.ReadU16(c.S0 + 0x32);
            c.V0 = c.V0 | 0x8;
            a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A0 + 0x2E);
            c.V0 = c.V0 + 0x1;
            a.WriteU16(c.A0 + 0x2E, (ushort)c.V0);
        }
        goto L801C5A8C;
    }
#endif
}
