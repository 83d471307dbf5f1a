/*
 * Every function reads its arguments from emulated CPU registers and memory, returns in V0, and
 * saves and restores the S registers and RA it uses on the emulated stack. The entity update
 * either runs setup or, once started, counts down a byte timer while moving the entity and
 * applying a table value to its +30 field. func_us_801D27C4_are computes two angles that aim a
 * pair of lengths from a global object toward a target point and places the point between them
 * through func_801CD78C_are. func_us_801D26CC_are and func_us_801D274C_are chain the same
 * placement from either end, func_us_801D2424_are spreads four x/y pairs around two points, and
 * StepTowards_are walks a halfword toward a target. Several of these change the sign of an angle
 * or x offset when the halfword at offset 20 of the object, whose pointer sits at the fixed
 * address 0x80070000 - 15432, is nonzero.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_are {
    /// <summary>
    /// Takes the entity address in A0 and keeps it in S0 throughout. A zero halfword at +44 selects
    /// setup. A nonzero one keeps moving the entity until the byte timer at +136 runs out, and then
    /// writes 2 to +38 and a fixed address to +40 and clears +48 and +44.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBoneScimitarParts_are(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // Reserves a 24-byte frame holding S0 and RA, which are restored at L1, so every path must
        // end through L1 to leave them unchanged for the caller.
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 44);
        if (c.V0 != 0) {
            // The timer is decremented with 8-bit wrap: 1 becomes 0 and fires the branch below,
            // while 0 becomes 255 and fires only on the 255th call after that.
            c.V0 = mem.ReadU8(c.S0 + 136);
            c.V0 = c.V0 - 1;
            mem.WriteU8(c.S0 + 136, (byte)c.V0);
            c.V0 = c.V0 & 255;
            if (c.V0 == 0) {
                c.V0 = 2;
                mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 0x801C0000;
                c.V0 = c.V0 - 8832;
                mem.WriteU32(c.S0 + 40, c.V0);
                // Clearing +44 sends the next call back to the setup path.
                mem.WriteU16(c.S0 + 48, (ushort)0);
                mem.WriteU16(c.S0 + 44, (ushort)0);
            }
            else {
                c.V0 = 2;
                // The halfword at +48 indexes a halfword table at 0x80180000 + 11396; the shift by
                // 1 turns index 3 into byte offset 6. The entry is added to the halfword at +30
                // with 16-bit wrap.
                c.V0 = mem.ReadU16(c.S0 + 48);
                c.V1 = mem.ReadU16(c.S0 + 30);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 11396);
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.S0 + 30, (ushort)c.V1);
                // RA is loaded with a resume address before each call so the callee sees the usual
                // return-address register; FallEntity_are runs before MoveEntity_are.
                c.RA = 0x801D01E4;
                FallEntity_are(c, m);
                c.RA = 0x801D01EC;
                MoveEntity_are(c, m);
                goto L1;
            }
        }
        else {
            // Setup passes a fixed data address in A0 to InitializeEntity_are, while the entity
            // address stays in S0 for the steps after the call.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 3144;
            c.RA = 0x801D0220;
            InitializeEntity_are(c, m);
            c.V0 = 4;
            mem.WriteU8(c.S0 + 25, (byte)c.V0);
            // The byte at +48 plus 16 goes to +86 on both branches, so a byte of 5 gives 21; when
            // the halfword at +20 is nonzero the signed word at +8 is also negated.
            c.V0 = mem.ReadU8(c.S0 + 48);
            c.V1 = mem.ReadU16(c.S0 + 20);
            c.V0 = c.V0 + 16;
            if (c.V1 == 0) {
                mem.WriteU16(c.S0 + 86, (ushort)c.V0);
            }
            else {
                mem.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S0 + 8);
                c.V0 = 0 - c.V0;
                mem.WriteU32(c.S0 + 8, c.V0);
            }
            // Only bits 8 to 11 (mask 0xF00) decide whether anything is added, but the amount is
            // the whole upper byte of +48: 0x0305 adds 3 to the halfword at +22, while 0x1000 adds
            // nothing.
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 3840;
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S0 + 48);
                c.V1 = mem.ReadU16(c.S0 + 22);
                c.V0 = c.V0 >> 8;
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.S0 + 22, (ushort)c.V1);
            }
        }
        L1:
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Writes to the two-word point at A3 the point at A0 moved by length A1 along angle A2: x =
    /// src.x - (A1 * rsin(angle)) &lt;&lt; 4 and y = src.y + (A1 * rcos(angle)) &lt;&lt; 4, keeping
    /// only the low 32 bits of each product. The source is copied before either adjustment, so A0
    /// and A3 may name the same point. When the global object's offset-20 halfword is nonzero, the
    /// angle is negated first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CD78C_are(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        c.T0 = c.A0;
        mem.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A1;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A3;
        mem.WriteU32(c.SP + 28, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        c.V0 = mem.ReadU16(c.V0 + 20);
        if (c.V0 == 0) {
            c.S0 = c.A2;
        }
        else {
            c.S0 = c.A2;
            c.S0 = 0 - c.A2;
        }
        c.V0 = mem.ReadU32(c.T0);
        c.V1 = mem.ReadU32(c.T0 + 4);
        mem.WriteU32(c.S1, c.V0);
        mem.WriteU32(c.S1 + 4, c.V1);
        // The angle is cut to its low 16 bits and sign-extended after any negation, so 0x10000
        // acts as 0 and 0xFFFF as -1.
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 0x801D02E4;
        SoTN_main.rsin(c, m);
        // A1 is used as a full signed 32-bit value: with A1 = 3 and a sine result of 2, x drops by
        // (3 * 2) << 4 = 96.
        var tmp_1 = (long)(int)c.S2 * (long)(int)c.V0;
        c.LO = (uint)tmp_1;
        c.HI = (uint)(tmp_1 >> 32);
        c.A0 = c.S0;
        c.V1 = mem.ReadU32(c.S1);
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V1 = c.V1 - c.V0;
        mem.WriteU32(c.S1, c.V1);
        c.RA = 0x801D0304;
        SoTN_main.rcos(c, m);
        var tmp_2 = (long)(int)c.S2 * (long)(int)c.V0;
        c.LO = (uint)tmp_2;
        c.HI = (uint)(tmp_2 >> 32);
        c.V1 = mem.ReadU32(c.S1 + 4);
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S1 + 4, c.V0);
        c.RA = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Fills four x/y halfword pairs in the block named by the seventh argument. Pairs +8 and +20
    /// start at the point given by halfwords A0+2 and A0+6 and are pushed apart by length A2 along
    /// angle A1. Pairs +32 and +44 start at A3+2 and A3+6 and are pushed apart by the sixth
    /// argument along the fifth. Each offset is (length * rcos or rsin) &gt;&gt; 12.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D2424_are(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 56;
        mem.WriteU32(c.SP + 24, c.S2);
        // After the 56-byte frame, SP+72, SP+76 and SP+80 are the caller's argument slots 16, 20
        // and 24 bytes above its stack pointer, holding the fifth to seventh arguments.
        c.S2 = mem.ReadU32(c.SP + 80);
        mem.WriteU32(c.SP + 52, c.RA);
        mem.WriteU32(c.SP + 48, c.FP);
        mem.WriteU32(c.SP + 44, c.S7);
        mem.WriteU32(c.SP + 40, c.S6);
        mem.WriteU32(c.SP + 36, c.S5);
        mem.WriteU32(c.SP + 32, c.S4);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 20, c.S1);
        mem.WriteU32(c.SP + 16, c.S0);
        // Both pairs of each end start from the same point, so the later equal adds and subtracts
        // leave them symmetric around it.
        c.V0 = mem.ReadU16(c.A0 + 2);
        mem.WriteU16(c.S2 + 20, (ushort)c.V0);
        mem.WriteU16(c.S2 + 8, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A0 + 6);
        c.S1 = c.A2;
        mem.WriteU16(c.S2 + 22, (ushort)c.V0);
        mem.WriteU16(c.S2 + 10, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A3 + 2);
        c.S5 = c.A1;
        mem.WriteU16(c.S2 + 44, (ushort)c.V0);
        mem.WriteU16(c.S2 + 32, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A3 + 6);
        c.S6 = c.S1;
        mem.WriteU16(c.S2 + 46, (ushort)c.V0);
        mem.WriteU16(c.S2 + 34, (ushort)c.V0);
        c.S3 = mem.ReadU32(c.SP + 72);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        c.S4 = mem.ReadU32(c.SP + 76);
        c.S7 = c.S3;
        c.V0 = mem.ReadU16(c.V0 + 20);
        long tmp_1 = 0;
        long tmp_2 = 0;
        // A nonzero offset-20 halfword runs the block below, which applies the x offsets with the
        // opposite signs of the code after it and then joins at L4. Only the x values (+8, +20,
        // +32, +44) differ between paths; the y part after L4 is shared.
        if (c.V0 == 0) {
            c.FP = c.S4;
        }
        else {
            c.FP = c.S4;
            c.S0 = c.A1 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801D03DC;
            SoTN_main.rcos(c, m);
            // Lengths and angles are sign-extended from 16 bits, so 0xFFF0 counts as -16.
            c.S1 = c.S1 << 16;
            c.S1 = (uint)((int)c.S1 >> 16);
            tmp_1 = (long)(int)c.S1 * (long)(int)c.V0;
            c.LO = (uint)tmp_1;
            c.HI = (uint)(tmp_1 >> 32);
            c.A0 = c.S0;
            c.V1 = mem.ReadU16(c.S2 + 8);
            c.V0 = c.LO;
            // The arithmetic shift by 12 rounds toward negative infinity: a product of 32768 gives
            // 8, and a product of -1 gives -1 rather than 0.
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.S2 + 8, (ushort)c.V1);
            c.RA = 0x801D0404;
            SoTN_main.rcos(c, m);
            tmp_1 = (long)(int)c.S1 * (long)(int)c.V0;
            c.LO = (uint)tmp_1;
            c.HI = (uint)(tmp_1 >> 32);
            c.S1 = c.S3 << 16;
            c.S1 = (uint)((int)c.S1 >> 16);
            c.A0 = c.S1;
            c.V1 = mem.ReadU16(c.S2 + 20);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 - c.V0;
            mem.WriteU16(c.S2 + 20, (ushort)c.V1);
            c.RA = 0x801D042C;
            SoTN_main.rcos(c, m);
            c.S0 = c.S4 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            tmp_2 = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)tmp_2;
            c.HI = (uint)(tmp_2 >> 32);
            c.A0 = c.S1;
            c.V1 = mem.ReadU16(c.S2 + 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.S2 + 32, (ushort)c.V1);
            c.RA = 0x801D0454;
            SoTN_main.rcos(c, m);
            tmp_2 = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)tmp_2;
            c.HI = (uint)(tmp_2 >> 32);
            c.V1 = mem.ReadU16(c.S2 + 44);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 - c.V0;
            // Carries the new +44 value in V1 so the shared store at L4 writes it.
            goto L4;
        }
        // On this path the cosine offsets are subtracted from +8 and +32 and added to +20 and +44.
        c.S0 = c.A1 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 0x801D047C;
        SoTN_main.rcos(c, m);
        c.S1 = c.S1 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        tmp_1 = (long)(int)c.S1 * (long)(int)c.V0;
        c.LO = (uint)tmp_1;
        c.HI = (uint)(tmp_1 >> 32);
        c.A0 = c.S0;
        c.V1 = mem.ReadU16(c.S2 + 8);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 - c.V0;
        mem.WriteU16(c.S2 + 8, (ushort)c.V1);
        c.RA = 0x801D04A4;
        SoTN_main.rcos(c, m);
        tmp_1 = (long)(int)c.S1 * (long)(int)c.V0;
        c.LO = (uint)tmp_1;
        c.HI = (uint)(tmp_1 >> 32);
        c.S1 = c.S3 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        c.A0 = c.S1;
        c.V1 = mem.ReadU16(c.S2 + 20);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 + c.V0;
        mem.WriteU16(c.S2 + 20, (ushort)c.V1);
        c.RA = 0x801D04CC;
        SoTN_main.rcos(c, m);
        c.S0 = c.S4 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        tmp_2 = (long)(int)c.S0 * (long)(int)c.V0;
        c.LO = (uint)tmp_2;
        c.HI = (uint)(tmp_2 >> 32);
        c.A0 = c.S1;
        c.V1 = mem.ReadU16(c.S2 + 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 - c.V0;
        mem.WriteU16(c.S2 + 32, (ushort)c.V1);
        c.RA = 0x801D04F4;
        SoTN_main.rcos(c, m);
        tmp_2 = (long)(int)c.S0 * (long)(int)c.V0;
        c.LO = (uint)tmp_2;
        c.HI = (uint)(tmp_2 >> 32);
        c.V1 = mem.ReadU16(c.S2 + 44);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 + c.V0;
        L4:
        mem.WriteU16(c.S2 + 44, (ushort)c.V1);
        // The sine offset of each length is subtracted from y at +10 and +34 and added to y at +22
        // and +46.
        c.S0 = c.S5 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 0x801D051C;
        SoTN_main.rsin(c, m);
        c.S1 = c.S6 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        tmp_1 = (long)(int)c.S1 * (long)(int)c.V0;
        c.LO = (uint)tmp_1;
        c.HI = (uint)(tmp_1 >> 32);
        c.A0 = c.S0;
        c.V1 = mem.ReadU16(c.S2 + 10);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 - c.V0;
        mem.WriteU16(c.S2 + 10, (ushort)c.V1);
        c.RA = 0x801D0544;
        SoTN_main.rsin(c, m);
        tmp_1 = (long)(int)c.S1 * (long)(int)c.V0;
        c.LO = (uint)tmp_1;
        c.HI = (uint)(tmp_1 >> 32);
        c.S1 = c.S7 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        c.A0 = c.S1;
        c.V1 = mem.ReadU16(c.S2 + 22);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 + c.V0;
        mem.WriteU16(c.S2 + 22, (ushort)c.V1);
        c.RA = 0x801D056C;
        SoTN_main.rsin(c, m);
        c.S0 = c.FP << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        tmp_2 = (long)(int)c.S0 * (long)(int)c.V0;
        c.LO = (uint)tmp_2;
        c.HI = (uint)(tmp_2 >> 32);
        c.A0 = c.S1;
        c.V1 = mem.ReadU16(c.S2 + 34);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 - c.V0;
        mem.WriteU16(c.S2 + 34, (ushort)c.V1);
        c.RA = 0x801D0594;
        SoTN_main.rsin(c, m);
        tmp_2 = (long)(int)c.S0 * (long)(int)c.V0;
        c.LO = (uint)tmp_2;
        c.HI = (uint)(tmp_2 >> 32);
        c.V1 = mem.ReadU16(c.S2 + 46);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 + c.V0;
        mem.WriteU16(c.S2 + 46, (ushort)c.V1);
        // Restores all ten saved registers from the prologue layout before popping the frame.
        c.RA = mem.ReadU32(c.SP + 52);
        c.FP = mem.ReadU32(c.SP + 48);
        c.S7 = mem.ReadU32(c.SP + 44);
        c.S6 = mem.ReadU32(c.SP + 40);
        c.S5 = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 56;
    }

    /// <summary>
    /// The record at A0 has a point pointer at +0, angles as halfwords at +4 and +6, a point at +8,
    /// and at +16 a pointer to two lengths (halfwords +0 and +4). The point at +8 is placed from
    /// the +0 point with length -len2 + 4 and angle +6. Then the global object's point is placed
    /// from +8 with length -len1 and angle +4. The order matters because the second call reads the
    /// point the first one wrote.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D26CC_are(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 40;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.S0 + 8;
        c.A3 = c.S2;
        mem.WriteU32(c.SP + 32, c.RA);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 20, c.S1);
        c.S3 = mem.ReadU32(c.S0 + 16);
        c.A0 = mem.ReadU32(c.S0);
        c.A2 = (uint)(short)mem.ReadU16(c.S0 + 6);
        c.A1 = (uint)(short)mem.ReadU16(c.S3 + 4);
        c.S1 = 0x80070000;
        c.S1 = mem.ReadU32(c.S1 - 15432);
        // A stored length of 20 becomes -20 + 4 = -16.
        c.A1 = 0 - c.A1;
        c.A1 = c.A1 + 4;
        c.RA = 0x801D0628;
        func_801CD78C_are(c, m);
        c.A0 = c.S2;
        c.A3 = c.S1;
        c.A1 = (uint)(short)mem.ReadU16(c.S3);
        c.A2 = (uint)(short)mem.ReadU16(c.S0 + 4);
        c.A1 = 0 - c.A1;
        c.RA = 0x801D0640;
        func_801CD78C_are(c, m);
        c.RA = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }

    /// <summary>
    /// Runs the two placements of func_us_801D26CC_are in reverse order with lengths not negated.
    /// The point at +8 is placed from the global object with length len1 and angle +4. Then the
    /// point named by the word at +0 is placed from +8 with length len2 - 4 and angle +6.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D274C_are(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 40;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 28, c.S3);
        c.S3 = c.S0 + 8;
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32(c.A0 - 15432);
        mem.WriteU32(c.SP + 32, c.RA);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 20, c.S1);
        c.S2 = mem.ReadU32(c.S0 + 16);
        c.A2 = (uint)(short)mem.ReadU16(c.S0 + 4);
        c.A1 = (uint)(short)mem.ReadU16(c.S2);
        c.S1 = mem.ReadU32(c.S0);
        c.A3 = c.S3;
        c.RA = 0x801D06A0;
        func_801CD78C_are(c, m);
        c.A0 = c.S3;
        c.A3 = c.S1;
        c.A1 = (uint)(short)mem.ReadU16(c.S2 + 4);
        c.A2 = (uint)(short)mem.ReadU16(c.S0 + 6);
        c.A1 = c.A1 - 4;
        c.RA = 0x801D06B8;
        func_801CD78C_are(c, m);
        c.RA = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }

    /// <summary>
    /// Uses the record layout of func_us_801D26CC_are plus a flag in A1 and sets the angle at +4 so
    /// that len1 runs from the global object toward the target named by the word at +0. It writes
    /// the point at +8 and sets the angle at +6 from that point to the target. V0 is 1 when the
    /// target is beyond the combined reach, where the distance is clamped, and 0 otherwise. A
    /// nonzero A1 subtracts the joint angle; zero adds it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D27C4_are(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 72;
        mem.WriteU32(c.SP + 44, c.S3);
        c.S3 = c.A0;
        mem.WriteU32(c.SP + 68, c.RA);
        mem.WriteU32(c.SP + 64, c.FP);
        mem.WriteU32(c.SP + 60, c.S7);
        mem.WriteU32(c.SP + 56, c.S6);
        mem.WriteU32(c.SP + 52, c.S5);
        mem.WriteU32(c.SP + 48, c.S4);
        mem.WriteU32(c.SP + 40, c.S2);
        mem.WriteU32(c.SP + 36, c.S1);
        mem.WriteU32(c.SP + 32, c.S0);
        // A1 and, later, the reach flag at SP+24 are kept in the frame because both must survive
        // the calls below.
        mem.WriteU32(c.SP + 16, c.A1);
        c.S7 = mem.ReadU32(c.S3);
        c.S6 = 0x80070000;
        c.S6 = mem.ReadU32(c.S6 - 15432);
        c.V0 = mem.ReadU32(c.S7);
        c.V1 = mem.ReadU32(c.S6);
        // dx is target.x minus object.x, negated when the offset-20 halfword is nonzero; ratan2
        // receives -dx and dy, and its result becomes the base angle at +4.
        c.S1 = c.V0 - c.V1;
        c.V0 = mem.ReadU16(c.S6 + 20);
        c.S5 = mem.ReadU32(c.S3 + 16);
        if (c.V0 == 0) {
            c.FP = c.S3 + 8;
        }
        else {
            c.FP = c.S3 + 8;
            c.S1 = 0 - c.S1;
        }
        c.V1 = mem.ReadU32(c.S7 + 4);
        c.V0 = mem.ReadU32(c.S6 + 4);
        c.A0 = 0 - c.S1;
        c.S0 = c.V1 - c.V0;
        c.A1 = c.S0;
        c.RA = 0x801D0754;
        SoTN_main.ratan2(c, m);
        c.A0 = c.S1;
        mem.WriteU16(c.S3 + 4, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 4);
        c.V1 = (uint)(short)mem.ReadU16(c.S5);
        c.V0 = c.V0 - 4;
        // S4 is len1 << 8 and S2 is (len2 - 4) << 8; lengths 16 and 20 both give 4096.
        c.S2 = c.V0 << 8;
        // Adding 255 before the arithmetic shift makes the division by 256 round toward zero for
        // negatives: -300 gives -1 instead of -2.
        if ((int)c.S1 >= 0) {
            c.S4 = c.V1 << 8;
        }
        else {
            c.S4 = c.V1 << 8;
            c.A0 = c.S1 + 255;
        }
        c.S1 = (uint)((int)c.A0 >> 8);
        if ((int)c.S0 >= 0) {
            c.V1 = c.S0;
        }
        else {
            c.V1 = c.S0;
            c.V1 = c.S0 + 255;
        }
        // The squared distance keeps only the low 32 bits of each product and of their sum before
        // SquareRoot0.
        var tmp_1 = (long)(int)c.S1 * (long)(int)c.S1;
        c.LO = (uint)tmp_1;
        c.HI = (uint)(tmp_1 >> 32);
        c.V0 = c.LO;
        c.S0 = (uint)((int)c.V1 >> 8);
        var tmp_2 = (long)(int)c.S0 * (long)(int)c.S0;
        c.LO = (uint)tmp_2;
        c.HI = (uint)(tmp_2 >> 32);
        c.A0 = c.LO;
        c.A0 = c.V0 + c.A0;
        c.RA = 0x801D07A8;
        SoTN_main.SquareRoot0(c, m);
        c.V1 = (uint)(short)mem.ReadU16(c.S5);
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 4);
        c.S0 = c.V0;
        // V1 is the combined reach (len1 + len2 - 4) << 8. A larger distance is clamped to it with
        // the flag at SP+24 set to 1; otherwise the flag is 0.
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 - 4;
        c.V1 = c.V1 << 8;
        c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
        if (c.V0 == 0) {
            c.T0 = 1;
        }
        else {
            c.T0 = 1;
            mem.WriteU32(c.SP + 24, c.T0);
            c.S0 = c.V1;
            goto L7;
        }
        mem.WriteU32(c.SP + 24, 0);
        L7: ;
        // Splits the distance in the ratio of the lengths: d * S4 / (S4 + S2), so S4 = S2 = 4096
        // and d = 4096 give 2048. A zero divisor leaves LO unchanged and calls Bios.Break;
        // 0x80000000 / -1 sets LO to 0x80000000 and also calls Bios.Break.
        var tmp_3 = (long)(int)c.S0 * (long)(int)c.S4;
        c.LO = (uint)tmp_3;
        c.HI = (uint)(tmp_3 >> 32);
        c.V1 = c.LO;
        c.V0 = c.S4 + c.S2;
        if (c.V0 != 0) {
            if (c.V1 == 0x80000000 && c.V0 == 0xffffffff) {
                c.LO = 0x80000000;
                c.HI = 0;
            } else {
                c.LO = (uint)((int)c.V1 / (int)c.V0);
                c.HI = (uint)((int)c.V1 % (int)c.V0);
            }
        }
        if (c.V0 == 0) {
            Bios.Break(c, m);
        }
        c.At = 0xffffffff;
        if (c.V0 != c.At) {
            c.At = 0x80000000;
        }
        else {
            c.At = 0x80000000;
            if (c.V1 == c.At) {
                Bios.Break(c, m);
            }
        }
        c.S0 = c.LO;
        // The other leg is sqrt(S4 * S4 - part * part) with 32-bit wrapping products; ratan2 of
        // that leg and the part gives the joint angle.
        var tmp_4 = (long)(int)c.S4 * (long)(int)c.S4;
        c.LO = (uint)tmp_4;
        c.HI = (uint)(tmp_4 >> 32);
        c.V0 = c.LO;
        var tmp_5 = (long)(int)c.S0 * (long)(int)c.S0;
        c.LO = (uint)tmp_5;
        c.HI = (uint)(tmp_5 >> 32);
        c.A0 = c.LO;
        c.A0 = c.V0 - c.A0;
        c.RA = 0x801D0840;
        SoTN_main.SquareRoot0(c, m);
        // The saved A1 flag picks subtracting or adding the joint angle to the base angle at +4,
        // stored with 16-bit wrap at L12.
        c.T0 = mem.ReadU32(c.SP + 16);
        if (c.T0 == 0) {
            c.S2 = c.V0;
        }
        else {
            c.S2 = c.V0;
            c.A0 = c.S2;
            c.A1 = c.S0;
            c.RA = 0x801D085C;
            SoTN_main.ratan2(c, m);
            c.V1 = mem.ReadU16(c.S3 + 4);
            c.V1 = c.V1 - c.V0;
            goto L12;
        }
        c.A0 = c.S2;
        c.A1 = c.S0;
        c.RA = 0x801D0874;
        SoTN_main.ratan2(c, m);
        c.V1 = mem.ReadU16(c.S3 + 4);
        c.V1 = c.V1 + c.V0;
        L12:
        mem.WriteU16(c.S3 + 4, (ushort)c.V1);
        // The point at +8 is placed from the global object with len1 and the updated +4 angle; it
        // must exist before the angle at +6, which is measured from it.
        c.A0 = c.S6;
        c.A1 = (uint)(short)mem.ReadU16(c.S5);
        c.A2 = (uint)(short)mem.ReadU16(c.S3 + 4);
        c.A3 = c.FP;
        c.RA = 0x801D0898;
        func_801CD78C_are(c, m);
        // The angle at +6 is found like the base angle: dx from the point at +8 to the target,
        // negated when flagged, then ratan2 of -dx and dy.
        c.A0 = mem.ReadU32(c.S7);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        c.V1 = mem.ReadU32(c.FP);
        c.V0 = mem.ReadU16(c.V0 + 20);
        if (c.V0 == 0) {
            c.S1 = c.A0 - c.V1;
        }
        else {
            c.S1 = c.A0 - c.V1;
            c.S1 = 0 - c.S1;
        }
        c.V0 = mem.ReadU32(c.S7 + 4);
        c.A1 = mem.ReadU32(c.FP + 4);
        c.A0 = 0 - c.S1;
        c.A1 = c.V0 - c.A1;
        c.RA = 0x801D08D0;
        SoTN_main.ratan2(c, m);
        mem.WriteU16(c.S3 + 6, (ushort)c.V0);
        // Returns the reach flag in V0.
        c.V0 = mem.ReadU32(c.SP + 24);
        c.RA = mem.ReadU32(c.SP + 68);
        c.FP = mem.ReadU32(c.SP + 64);
        c.S7 = mem.ReadU32(c.SP + 60);
        c.S6 = mem.ReadU32(c.SP + 56);
        c.S5 = mem.ReadU32(c.SP + 52);
        c.S4 = mem.ReadU32(c.SP + 48);
        c.S3 = mem.ReadU32(c.SP + 44);
        c.S2 = mem.ReadU32(c.SP + 40);
        c.S1 = mem.ReadU32(c.SP + 36);
        c.S0 = mem.ReadU32(c.SP + 32);
        c.SP = c.SP + 72;
    }

    /// <summary>
    /// Moves the signed halfword at A0 toward A1 by A2. If the gap |value - A1| is below A2, it
    /// stores A1 and returns 1; otherwise it steps by A2 and returns 0. For 5, 3, 4 it stores 3 and
    /// returns 1. For 10, 3, 4 it stores 6 and returns 0. For 7, 3, 4 it stores 3 but still returns
    /// 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StepTowards_are(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V1 = (uint)(short)mem.ReadU16(c.A0);
        c.SP = c.SP - 16;
        c.V0 = c.V1 - c.A1;
        if ((int)c.V0 < 0) {
            c.V0 = 0 - c.V0;
        }
        c.V0 = (uint)((int)c.V0 < (int)c.A2 ? 1 : 0);
        if (c.V0 == 0) {
            c.A3 = c.V1;
        }
        else {
            c.A3 = c.V1;
            mem.WriteU16(c.A0, (ushort)c.A1);
            c.V0 = 1;
            goto L17;
        }
        // The gap here is at least A2, so stepping down cannot pass A1, and the upward check below
        // only fires when the value started below A1. With A2 = 0 and value equal to A1, nothing
        // is written and 0 is returned.
        c.V0 = (uint)((int)c.A1 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.A3 - c.A2;
        }
        else {
            c.V0 = c.A3 - c.A2;
            mem.WriteU16(c.A0, (ushort)c.V0);
        }
        // Re-reads the halfword as signed so the upward check sees any value just stored.
        c.V0 = (uint)(short)mem.ReadU16(c.A0);
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 + c.A2;
        }
        else {
            c.V0 = c.V1 + c.A2;
            mem.WriteU16(c.A0, (ushort)c.V0);
        }
        c.V0 = 0;
        L17:
        c.SP = c.SP + 16;
    }
} // class SoTN_are
