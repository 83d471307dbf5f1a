/*
 * Runs one frame of a spawned entity's state machine on an emulated CPU context, with the entity's
 * address arriving in A0 and the current state read from the halfword at entity+0x2C. States are
 * chosen through an address table in emulated memory; each case updates the entity's fields and
 * may bump, reset or jump the state so that the next call runs a different branch. One branch
 * allocates a drawing record and fills a long chain of linked records. Later branches animate that
 * chain through geometry transforms and resize a square drawn around the entity's position. A
 * final branch releases the record and reloads the entity's animation fields from a halfword
 * table. All paths except an unmatched table address leave through one shared epilogue that
 * restores the saved registers and stack.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo3 {
    /// <summary>
    /// Follows the calling convention of the emulated code: arguments in A0–A3, results in V0, and
    /// RA set to the call site's return address before every call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityLifeUpSpawn_rbo3(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Reserves a 0xE8-byte frame and saves RA, FP and S0–S7 at its top, so the nested loops
        // below can use those registers freely; the epilogue reloads them in the reverse layout.
        c.SP -= 0xE8;
        mem.WriteU32(c.SP + 0xC8, c.S2);
        // S2 holds the entity pointer for most of the method, but the spawn loops reuse it as a
        // counter; the epilogue reloads the caller's S2.
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 0xE4, c.RA);
        mem.WriteU32(c.SP + 0xE0, c.FP);
        mem.WriteU32(c.SP + 0xDC, c.S7);
        mem.WriteU32(c.SP + 0xD8, c.S6);
        mem.WriteU32(c.SP + 0xD4, c.S5);
        mem.WriteU32(c.SP + 0xD0, c.S4);
        mem.WriteU32(c.SP + 0xCC, c.S3);
        mem.WriteU32(c.SP + 0xC4, c.S1);
        mem.WriteU32(c.SP + 0xC0, c.S0);
        // States 7 and above skip every case and go straight to the epilogue.
        c.V1 = mem.ReadU16(c.S2 + 0x2C);
        c.V0 = (uint)(c.V1 < 7U ? 1 : 0);
        if ((int)c.V0 != 0) goto L_rbo3_03;
        c.V0 = c.V1 << 2;
        goto L_rbo3_12;
        L_rbo3_03:
        c.V0 = c.V1 << 2;
        // Each state selects a 4-byte entry at 0x80191064 + state*4, and the entry is matched
        // against the known case addresses below.
        c.At = 0x80190000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 0x1064);
        uint __switch_0 = c.V0;
        if (__switch_0 <= 0x8019ED54U) {
            if (__switch_0 == 0x8019EAA0U) goto L_rbo3_04;
            if (__switch_0 == 0x8019ED08U) goto L_rbo3_05;
            if (__switch_0 == 0x8019ED54U) goto L_rbo3_71;
        } else if (__switch_0 <= 0x8019F0F4U) {
            if (__switch_0 == 0x8019F06CU) goto L_rbo3_06;
            if (__switch_0 == 0x8019F0F4U) goto L_rbo3_07;
        } else {
            if (__switch_0 == 0x8019F184U) goto L_rbo3_08;
            if (__switch_0 == 0x8019F1B4U) goto L_rbo3_09;
        }
        // An entry that matches no case is handed to the dispatcher as an indirect call, and the
        // method returns at once.
        Dispatcher.Call(c, m, c.V0);
        return;
        L_rbo3_04:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x444;
        c.RA = 0x8019EAB0;
        InitializeEntity_rbo3(c, m);
        // Calls the function pointer stored at 0x8003C7E0 with A0=4 and A1=0x181, then keeps only
        // the low 16 bits of the result, sign-extended.
        c.A0 = 4U;
        c.V0 = 2U;
        mem.WriteU16(c.S2 + 0x54, (ushort)c.V0);
        mem.WriteU16(c.S2 + 0x56, 0);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3820);
        c.A1 = 0x181;
        c.RA = 0x8019EAD4;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A0 == c.V0) goto L_rbo3_14;
        c.V0 = c.A0 << 1;
        goto L_rbo3_15;
        L_rbo3_14:
        c.V0 = c.A0 << 1;
        // A result of -1 sets the state to 6 and ends the frame without allocating.
        c.V0 = 6U;
        mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
        goto L_rbo3_12;
        L_rbo3_15:
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.S1 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S2 + 0x34);
        // The index goes to +0x64 for the later release call, the record address to +0x80, and bit
        // 0x800000 is set in the flags word at +0x34.
        c.V1 = 0x800000;
        mem.WriteU32(c.S2 + 0x64, c.A0);
        mem.WriteU32(c.S2 + 0x80, c.S1);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S2 + 0x34, c.V0);
        c.V0 = 0x1A;
        mem.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
        c.V0 = 0x19F;
        mem.WriteU16(c.S1 + 0x0E, (ushort)c.V0);
        c.V0 = 0x3F;
        mem.WriteU8(c.S1 + 0x30, (byte)c.V0);
        mem.WriteU8(c.S1 + 0x18, (byte)c.V0);
        c.V0 = 0xC0;
        mem.WriteU8(c.S1 + 0x19, (byte)c.V0);
        mem.WriteU8(c.S1 + 0x0D, (byte)c.V0);
        c.V0 = 0xFF;
        mem.WriteU8(c.S1 + 0x24, 0);
        mem.WriteU8(c.S1 + 0x0C, 0);
        mem.WriteU8(c.S1 + 0x31, (byte)c.V0);
        mem.WriteU8(c.S1 + 0x25, (byte)c.V0);
        // The entity's halfword at +0x02 is copied into all eight corner coordinates, so the
        // record starts as a point at that spot.
        c.V0 = mem.ReadU16(c.S2 + 0x02);
        c.S0 = 0U;
        mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
        mem.WriteU16(c.S1 + 0x20, (ushort)c.V0);
        mem.WriteU16(c.S1 + 0x14, (ushort)c.V0);
        mem.WriteU16(c.S1 + 0x08, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S2 + 0x02);
        c.V0 = 0xC0;
        mem.WriteU16(c.S1 + 0x26, (ushort)c.V0);
        c.V0 = 0x33;
        mem.WriteU16(c.S1 + 0x32, (ushort)c.V0);
        mem.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
        mem.WriteU16(c.S1 + 0x22, (ushort)c.V1);
        mem.WriteU16(c.S1 + 0x16, (ushort)c.V1);
        mem.WriteU16(c.S1 + 0x0A, (ushort)c.V1);
        // The record's first word links to the next record, and that link is what the entity keeps
        // at +0x7C as the head of the chain animated later.
        c.S1 = mem.ReadU32(c.S1);
        c.S3 = 32U;
        mem.WriteU32(c.S2 + 0x7C, c.S1);
        // Three nested loops, S0 of 8, S6 of 3 and S5 of 8, initialise 8*3*8 = 192 record pairs in
        // chain order.
        c.S6 = 0U;
        L_rbo3_21:
        Interrupts.Poll(c, m);
        // S2 restarts at 0 on each outer pass and grows by 0x540 per middle pass, so S4 takes the
        // values 0, 0x540 and 0xA80.
        c.S2 = 0U;
        L_rbo3_28:
        Interrupts.Poll(c, m);
        c.S5 = 0U;
        c.S4 = c.S2;
        L_rbo3_30:
        Interrupts.Poll(c, m);
        // Each inner pass first calls the polygon helper on the current record, then fills the
        // record and the data block its first word points to.
        c.A0 = c.S1;
        c.RA = 0x8019EBC4;
        UnkPolyFunc2_rbo3(c, m);
        c.V1 = mem.ReadU32(c.S1);
        c.V0 = 0x1A;
        mem.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
        c.V0 = 0x194;
        mem.WriteU16(c.S1 + 0x0E, (ushort)c.V0);
        c.V0 = 0x10;
        mem.WriteU8(c.S1 + 0x30, (byte)c.V0);
        mem.WriteU8(c.S1 + 0x18, (byte)c.V0);
        c.V0 = 0x50;
        mem.WriteU8(c.S1 + 0x19, (byte)c.V0);
        mem.WriteU8(c.S1 + 0x0D, (byte)c.V0);
        c.V0 = 0x60;
        mem.WriteU8(c.S1 + 0x31, (byte)c.V0);
        mem.WriteU8(c.S1 + 0x25, (byte)c.V0);
        c.V0 = 0x00001000;
        mem.WriteU8(c.S1 + 0x24, 0);
        mem.WriteU8(c.S1 + 0x0C, 0);
        mem.WriteU8(c.S1 + 0x28, (byte)c.S3);
        mem.WriteU8(c.S1 + 0x1C, (byte)c.S3);
        mem.WriteU8(c.S1 + 0x10, (byte)c.S3);
        mem.WriteU8(c.S1 + 0x04, (byte)c.S3);
        mem.WriteU8(c.S1 + 0x29, 0);
        mem.WriteU8(c.S1 + 0x1D, 0);
        mem.WriteU8(c.S1 + 0x11, 0);
        mem.WriteU8(c.S1 + 0x05, 0);
        mem.WriteU8(c.S1 + 0x2A, 0);
        mem.WriteU8(c.S1 + 0x1E, 0);
        mem.WriteU8(c.S1 + 0x12, 0);
        mem.WriteU8(c.S1 + 0x06, 0);
        mem.WriteU16(c.V1 + 0x22, (ushort)c.V0);
        mem.WriteU16(c.V1 + 0x20, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S1);
        // S5<<9 spreads the eight pieces of a ring evenly: 0, 0x200, … 0xE00.
        c.V0 = c.S5 << 9;
        mem.WriteU16(c.V1 + 0x1A, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S1);
        mem.WriteU16(c.V0 + 0x2C, 0);
        c.V0 = mem.ReadU32(c.S1);
        mem.WriteU16(c.V0 + 0x2E, (ushort)c.S4);
        c.V1 = mem.ReadU32(c.S1);
        c.V0 = 0xFFFB0000;
        // Gives every piece a 32-bit velocity of 0xFFFB0000 in 16.16 form, with its integer
        // position at +0x14 set to 0x80.
        mem.WriteU32(c.V1 + 0x0C, c.V0);
        c.V0 = mem.ReadU32(c.S1);
        mem.WriteU32(c.V0 + 0x10, 0);
        c.V1 = mem.ReadU32(c.S1);
        c.V0 = 0x80;
        mem.WriteU16(c.V1 + 0x14, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S1);
        mem.WriteU16(c.V0 + 0x0A, 0);
        c.V0 = 0xC0;
        mem.WriteU16(c.S1 + 0x26, (ushort)c.V0);
        c.V0 = 0x73;
        mem.WriteU16(c.S1 + 0x32, (ushort)c.V0);
        // S1 is dereferenced twice per pass, so each pass consumes a record and its linked data
        // block before moving on.
        c.S1 = mem.ReadU32(c.S1);
        c.V0 = mem.ReadU16(c.S1 + 0x32);
        c.S5 = c.S5 + 1;
        c.V0 = c.V0 & 0xFFFD;
        mem.WriteU16(c.S1 + 0x32, (ushort)c.V0);
        c.V0 = c.S5 < 8 ? 1U : 0U;
        c.S1 = mem.ReadU32(c.S1);
        if ((int)c.V0 != 0) goto L_rbo3_30;
        c.S6 = c.S6 + 1;
        c.V0 = c.S6 < 3 ? 1U : 0U;
        if ((int)c.V0 == 0) goto L_rbo3_46;
        c.S2 = c.S2 + 0x540;
        goto L_rbo3_28;
        L_rbo3_46:
        c.S2 = c.S2 + 0x540;
        c.S0 = c.S0 + 1;
        c.V0 = c.S0 < 8 ? 1U : 0U;
        if ((int)c.V0 == 0) goto L_rbo3_50;
        c.S6 = 0U;
        goto L_rbo3_21;
        L_rbo3_50:
        c.S6 = 0U;
        // After all 192 passes, calls the function pointer at 0x8003C7DC with A0=0x7D2 and ends
        // the frame.
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x7D2;
        c.RA = 0x8019ED00;
        Dispatcher.Call(c, m, c.V0);
        goto L_rbo3_12;
        L_rbo3_05:
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x86);
        if (c.V0 != 0U) goto L_rbo3_65;
        c.V1 = 2U;
        c.V0 = mem.ReadU16(c.S2 + 0x88);
        mem.WriteU16(c.S2 + 0x86, (ushort)c.V1);
        c.V0 = c.V0 + 1U;
        mem.WriteU16(c.S2 + 0x88, (ushort)c.V0);
        goto L_rbo3_66;
        L_rbo3_65:
        c.V1 = 2U;
        L_rbo3_66:
        c.V0 = mem.ReadU16(c.S2 + 0x86);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 0x88);
        c.V0 = c.V0 - 1U;
        c.V1 = (int)c.V1 < 8 ? 1U : 0U;
        if ((int)c.V1 != 0) goto L_rbo3_70;
        // Once +0x88 reaches 8 it is clamped to 7 and the state advances, so at most eight ring
        // groups are animated below.
        mem.WriteU16(c.S2 + 0x86, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 0x2C);
        c.V1 = 7U;
        mem.WriteU16(c.S2 + 0x88, (ushort)c.V1);
        c.V0 = c.V0 + 1U;
        mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
        goto L_rbo3_71;
        L_rbo3_70:
        mem.WriteU16(c.S2 + 0x86, (ushort)c.V0);
        L_rbo3_71:
        c.A0 = 0x200;
        c.RA = 0x8019ED5C;
        SoTN_main.SetGeomScreen(c, m);
        c.A0 = (uint)(short)mem.ReadU16(c.S2 + 0x02);
        c.A1 = (uint)(short)mem.ReadU16(c.S2 + 0x06);
        c.S6 = 0U;
        // The stack word at SP+0xA0 counts ring groups that finished falling this frame.
        mem.WriteU32(c.SP + 0xA0, 0U);
        c.RA = 0x8019ED70;
        SoTN_main.SetGeomOffset(c, m);
        // Runs +0x88 + 1 groups; a count of zero or less skips straight to the finished-group
        // check.
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x88);
        c.S1 = mem.ReadU32(c.S2 + 0x7C);
        c.V0 = c.V0 + 1U;
        if ((int)c.V0 > 0) goto L_rbo3_73;
        c.T0 = c.SP + 0x60;
        goto L_rbo3_72;
        L_rbo3_73:
        c.T0 = c.SP + 0x60;
        c.S3 = c.SP + 0x70;
        mem.WriteU32(c.SP + 0xA8, c.T0);
        L_rbo3_79:
        Interrupts.Poll(c, m);
        // Adds the 32-bit velocity at +0x0C to the 16.16 position built from +0x14 (high) and
        // +0x16 (low), then splits the sum back into both halves.
        c.V1 = mem.ReadU32(c.S1);
        c.V0 = (uint)(short)mem.ReadU16(c.V1 + 0x14);
        c.A0 = (uint)(short)mem.ReadU16(c.V1 + 0x16);
        c.A1 = mem.ReadU32(c.V1 + 0x0C);
        c.V0 = c.V0 << 16;
        c.S4 = c.A0 + c.V0;
        c.S4 = c.S4 + c.A1;
        mem.WriteU16(c.V1 + 0x16, (ushort)c.S4);
        c.V0 = mem.ReadU32(c.S1);
        c.V1 = (uint)((int)c.S4 >> 16);
        mem.WriteU16(c.V0 + 0x14, (ushort)c.V1);
        c.A1 = mem.ReadU32(c.S1);
        c.A0 = mem.ReadU32(c.A1 + 0x0C);
        // While the velocity is below -0x4000 it gains 0x3800 per frame, so -0x50000 becomes
        // -0x4C800; it stops changing between -0x4000 and -0x800.
        c.V0 = (uint)((int)c.A0 < -0x4000 ? 1 : 0);
        if ((int)c.V0 != 0) goto L_rbo3_81;
        c.S4 = c.V1;
        goto L_rbo3_83;
        L_rbo3_81:
        c.S4 = c.V1;
        c.V0 = c.A0 + 0x3800;
        mem.WriteU32(c.A1 + 0x0C, c.V0);
        L_rbo3_83:
        c.V0 = mem.ReadU32(c.S1);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x14);
        // A group whose integer position is below 8 counts as finished, adds 4 to the size at
        // +0x84 and is not drawn.
        c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
        if ((int)c.V0 != 0) goto L_rbo3_93;
        c.V1 = 8U;
        goto L_rbo3_95;
        L_rbo3_93:
        c.V1 = 8U;
        c.T0 = mem.ReadU32(c.SP + 0xA0);
        c.T0 = c.T0 + 1U;
        mem.WriteU32(c.SP + 0xA0, c.T0);
        c.V0 = mem.ReadU16(c.S2 + 0x84);
        c.S0 = 47U;
        c.V0 = c.V0 + 4U;
        mem.WriteU16(c.S2 + 0x84, (ushort)c.V0);
        // Writes 8 into +0x32 of 48 consecutive 0x34-byte records, the 24 pairs that make up one
        // group, stepping by address rather than by link.
        L_rbo3_97:
        Interrupts.Poll(c, m);
        mem.WriteU16(c.S1 + 0x32, (ushort)c.V1);
        c.S0 = c.S0 - 1U;
        if ((int)c.S0 < 0) goto L_rbo3_100;
        c.S1 = c.S1 + 0x34;
        goto L_rbo3_97;
        L_rbo3_100:
        c.S1 = c.S1 + 0x34;
        goto L_rbo3_84;
        L_rbo3_95:
        c.S5 = 0U;
        c.FP = c.SP + 0x98;
        c.S7 = c.SP + 0x9C;
        // Otherwise the 24 pieces of the group are each transformed and projected; FP and S7 point
        // at stack slots the projection calls write extra results into.
        L_rbo3_103:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU32(c.S1);
        c.V0 = mem.ReadU16(c.V0 + 0x2C);
        mem.WriteU16(c.SP + 0x58, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S1);
        c.V0 = mem.ReadU16(c.V0 + 0x2E);
        mem.WriteU16(c.SP + 0x5A, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S1);
        c.A0 = c.SP + 0x58;
        c.V0 = mem.ReadU16(c.V0 + 0x1A);
        c.A1 = c.S3;
        mem.WriteU16(c.SP + 0x5C, (ushort)c.V0);
        c.RA = 0x8019EE80;
        // Builds a rotation from the piece's angles at +0x2C, +0x2E and +0x1A and moves it 0x200
        // along Z to project the piece's centre.
        SoTN_main.RotMatrix(c, m);
        c.A0 = c.S3;
        c.A1 = mem.ReadU32(c.SP + 0xA8);
        c.V0 = 0x200;
        mem.WriteU32(c.SP + 0x60, 0U);
        mem.WriteU32(c.SP + 0x64, 0U);
        mem.WriteU32(c.SP + 0x68, c.V0);
        c.RA = 0x8019EE9C;
        SoTN_main.TransMatrix(c, m);
        c.A0 = c.S3;
        c.RA = 0x8019EEA4;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S3;
        c.RA = 0x8019EEAC;
        SoTN_main.SetTransMatrix(c, m);
        c.A0 = c.SP + 0x90;
        c.A1 = c.SP + 0x50;
        c.A2 = c.FP;
        c.A3 = c.S7;
        mem.WriteU16(c.SP + 0x90, (ushort)c.S4);
        mem.WriteU16(c.SP + 0x92, 0);
        mem.WriteU16(c.SP + 0x94, 0);
        c.RA = 0x8019EECC;
        // Projects the point (S4, 0, 0); the screen result lands at SP+0x50 and the returned depth
        // in V0 is kept in S0.
        SoTN_main.RotTransPers(c, m);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x12D4;
        c.A1 = c.S3;
        c.S0 = c.V0;
        c.RA = 0x8019EEE0;
        SoTN_main.RotMatrix(c, m);
        c.A0 = c.S3;
        // Shifting left 16 then arithmetic right 14 yields the low halfword of S0 sign-extended
        // and multiplied by 4, used as the Z translation.
        c.S0 = c.S0 << 16;
        c.V0 = (uint)(short)mem.ReadU16(c.SP + 0x50);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 0x02);
        c.A1 = mem.ReadU32(c.SP + 0xA8);
        // The X and Y translations are the projected position relative to the entity, so the piece
        // is drawn in the offset space set up above.
        c.V0 = c.V0 - c.V1;
        mem.WriteU32(c.SP + 0x60, c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.SP + 0x52);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 0x06);
        c.S0 = (uint)((int)c.S0 >> 14);
        mem.WriteU32(c.SP + 0x68, c.S0);
        c.V0 = c.V0 - c.V1;
        mem.WriteU32(c.SP + 0x64, c.V0);
        c.RA = 0x8019EF18;
        SoTN_main.TransMatrix(c, m);
        c.V0 = mem.ReadU32(c.S1);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x20);
        c.A0 = c.S3;
        mem.WriteU32(c.SP + 0x60, c.V0);
        c.V0 = mem.ReadU32(c.S1);
        c.A1 = mem.ReadU32(c.SP + 0xA8);
        c.V1 = (uint)(short)mem.ReadU16(c.V0 + 0x22);
        c.V0 = 0x1000;
        mem.WriteU32(c.SP + 0x68, c.V0);
        mem.WriteU32(c.SP + 0x64, c.V1);
        c.RA = 0x8019EF48;
        // Scales by +0x20 and +0x22 in 4.12 form, where 0x1000 is one, with Z unscaled.
        SoTN_main.ScaleMatrix(c, m);
        c.A0 = c.S3;
        c.RA = 0x8019EF50;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S3;
        c.RA = 0x8019EF58;
        SoTN_main.SetTransMatrix(c, m);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1288;
        c.A1 = 0x80180000;
        c.A1 = c.A1 + 0x1290;
        c.A2 = 0x80180000;
        c.A2 = c.A2 + 0x1298;
        c.A3 = 0x80180000;
        c.A3 = c.A3 + 0x12A0;
        c.V0 = c.S1 + 8;
        mem.WriteU32(c.SP + 0x10, c.V0);
        c.V0 = c.S1 + 0x14;
        mem.WriteU32(c.SP + 0x14, c.V0);
        c.V0 = c.S1 + 0x20;
        mem.WriteU32(c.SP + 0x18, c.V0);
        c.V0 = c.S1 + 0x2C;
        mem.WriteU32(c.SP + 0x1C, c.V0);
        mem.WriteU32(c.SP + 0x20, c.FP);
        mem.WriteU32(c.SP + 0x24, c.S7);
        c.RA = 0x8019EFA4;
        // Projects four fixed vertices into the record's corner slots at +0x08, +0x14, +0x20 and
        // +0x2C.
        SoTN_main.RotTransPers4(c, m);
        // Per frame each piece shrinks by 16 on both scales and turns by 8, 16 and 32 on its three
        // angles.
        c.V1 = mem.ReadU32(c.S1);
        c.V0 = mem.ReadU16(c.V1 + 0x22);
        c.V0 = c.V0 - 16U;
        mem.WriteU16(c.V1 + 0x22, (ushort)c.V0);
        mem.WriteU16(c.V1 + 0x20, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S1);
        c.V0 = mem.ReadU16(c.V1 + 0x1A);
        c.V0 = c.V0 + 8U;
        mem.WriteU16(c.V1 + 0x1A, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S1);
        c.V0 = mem.ReadU16(c.V1 + 0x2C);
        c.V0 = c.V0 + 16U;
        mem.WriteU16(c.V1 + 0x2C, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S1);
        c.V0 = mem.ReadU16(c.V1 + 0x2E);
        c.S5 = c.S5 + 1;
        c.V0 = c.V0 + 32U;
        mem.WriteU16(c.V1 + 0x2E, (ushort)c.V0);
        c.S1 = mem.ReadU32(c.S1);
        c.V0 = c.S5 < 24 ? 1U : 0U;
        c.S1 = mem.ReadU32(c.S1);
        if ((int)c.V0 != 0) goto L_rbo3_103;
        L_rbo3_84:
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x88);
        c.S6 = c.S6 + 1;
        c.V0 = c.V0 + 1U;
        c.V0 = (int)c.S6 < (int)c.V0 ? 1U : 0U;
        if ((int)c.V0 != 0) goto L_rbo3_79;
        L_rbo3_72:
        c.T0 = mem.ReadU32(c.SP + 0xA0);
        c.V0 = 8U;
        if (c.T0 != c.V0) goto L_rbo3_113;
        c.V0 = mem.ReadU16(c.S2 + 0x2C);
        c.V0 = c.V0 + 1U;
        mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
        L_rbo3_113:
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x84);
        c.S1 = mem.ReadU32(c.S2 + 0x80);
        c.S4 = (uint)(short)mem.ReadU16(c.S2 + 0x02);
        mem.WriteU32(c.SP + 0x98, c.V0);
        c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
        goto L_rbo3_116;
        L_rbo3_06:
        c.RA = 0x8019F074;
        // Moves the entity, adds 0x2000 to its velocity at +0x0C, then calls the function pointer
        // at 0x8003C7BC with the entity's X, its Y+4 and a result buffer at SP+0x28.
        MoveEntity_rbo3(c, m);
        c.A2 = c.SP + 0x28;
        c.A3 = 0U;
        c.A0 = (uint)(short)mem.ReadU16(c.S2 + 0x02);
        c.V0 = mem.ReadU32(c.S2 + 0x0C);
        c.A1 = mem.ReadU16(c.S2 + 0x06);
        c.V0 = c.V0 + 0x2000;
        c.A1 = c.A1 + 4U;
        c.A1 = c.A1 << 16;
        mem.WriteU32(c.S2 + 0x0C, c.V0);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3844);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x8019F0AC;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 0x28);
        c.V0 = c.V0 & 1U;
        // When bit 0 of the result is set, the velocity is cleared, Y is shifted by the halfword
        // at SP+0x40 and +0x84 drops by one.
        if ((int)c.V0 == 0) goto L_rbo3_125;
        c.V0 = mem.ReadU16(c.S2 + 0x06);
        mem.WriteU32(c.S2 + 0x0C, 0);
        c.A0 = mem.ReadU16(c.SP + 0x40);
        c.V1 = mem.ReadU16(c.S2 + 0x84);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 - 1U;
        mem.WriteU16(c.S2 + 0x84, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        // If that drops +0x84 to zero the state becomes 5 and the frame ends; otherwise execution
        // runs on into the next case's body.
        if ((int)c.V1 == 0) goto L_rbo3_123;
        mem.WriteU16(c.S2 + 0x06, (ushort)c.V0);
        goto L_rbo3_125;
        L_rbo3_123:
        mem.WriteU16(c.S2 + 0x06, (ushort)c.V0);
        c.V0 = 5U;
        mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
        goto L_rbo3_12;
        L_rbo3_125:
        L_rbo3_07:
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x84);
        c.V1 = (int)c.V0 < 1 ? 1U : 0U;
        if ((int)c.V1 == 0) goto L_rbo3_130;
        c.V1 = c.V0;
        goto L_rbo3_131;
        L_rbo3_130:
        c.V1 = c.V0;
        c.V0 = c.V1 - 0x20U;
        mem.WriteU16(c.S2 + 0x84, (ushort)c.V0);
        goto L_rbo3_133;
        L_rbo3_131:
        c.V0 = 0x10U;
        mem.WriteU16(c.S2 + 0x84, (ushort)c.V0);
        c.V0 = 5U;
        mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
        L_rbo3_133:
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x84);
        c.S1 = mem.ReadU32(c.S2 + 0x80);
        c.S4 = (uint)(short)mem.ReadU16(c.S2 + 0x02);
        mem.WriteU32(c.SP + 0x98, c.V0);
        c.V0 = (uint)((int)c.V0 < 225 ? 1 : 0);
        // Here the clamp test is below 225, so sizes from 225 up become 0xE0.
        L_rbo3_116:
        if ((int)c.V0 != 0) goto L_rbo3_135;
        c.V0 = 0xE0U;
        mem.WriteU32(c.SP + 0x98, c.V0);
        L_rbo3_135:
        c.V0 = mem.ReadU16(c.SP + 0x98);
        c.V1 = c.S4 - c.V0;
        c.A0 = c.V0 + c.S4;
        mem.WriteU16(c.S1 + 0x20, (ushort)c.V1);
        mem.WriteU16(c.S1 + 0x08, (ushort)c.V1);
        mem.WriteU16(c.S1 + 0x2C, (ushort)c.A0);
        mem.WriteU16(c.S1 + 0x14, (ushort)c.A0);
        c.S4 = (uint)(short)mem.ReadU16(c.S2 + 0x06);
        c.V1 = c.S4 - c.V0;
        c.V0 = c.V0 + c.S4;
        mem.WriteU16(c.S1 + 0x16, (ushort)c.V1);
        mem.WriteU16(c.S1 + 0x0A, (ushort)c.V1);
        mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        mem.WriteU16(c.S1 + 0x22, (ushort)c.V0);
        goto L_rbo3_12;
        L_rbo3_08:
        c.A0 = mem.ReadU32(c.S2 + 0x64);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x384C);
        c.RA = 0x8019F19C;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = mem.ReadU16(c.S2 + 0x2C);
        c.V0 = mem.ReadU16(c.S2 + 0x06);
        c.V1 = c.V1 + 1U;
        c.V0 = c.V0 - 4U;
        mem.WriteU16(c.S2 + 0x06, (ushort)c.V0);
        mem.WriteU16(c.S2 + 0x2C, (ushort)c.V1);
        L_rbo3_09:
        c.V1 = mem.ReadU16(c.S2 + 0x30);
        c.V0 = (uint)(c.V1 < 17U ? 1 : 0);
        if ((int)c.V0 == 0) goto L_rbo3_156;
        c.V0 = c.V1 << 1;
        goto L_rbo3_161;
        L_rbo3_156:
        c.V0 = c.V1 << 1;
        // Values of 17 or more depend on the word at 0x8003C9A0: when it is zero, +0x30 is
        // reloaded straight from the table without masking or the 0x8000 bit.
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3660);
        if (c.V0 != 0U) goto L_rbo3_159;
        c.V1 = 0x17U;
        c.V0 = 0xBU;
        mem.WriteU16(c.S2 + 0x26, (ushort)c.V0);
        c.V0 = 0x801A0000;
        c.V0 = c.V0 - 0x6D84;
        mem.WriteU32(c.S2 + 0x28, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 0x30);
        c.V1 = 0x10U;
        mem.WriteU16(c.S2 + 0x52, (ushort)0);
        mem.WriteU16(c.S2 + 0x50, (ushort)0);
        mem.WriteU8(c.S2 + 0x6D, (byte)c.V1);
        c.V0 = c.V0 << 1;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU16(c.At + 0x12A8);
        mem.WriteU16(c.S2 + 0x2C, (ushort)0);
        mem.WriteU16(c.S2 + 0x30, (ushort)c.V0);
        goto L_rbo3_12;
        L_rbo3_159:
        c.V1 = 0x17U;
        mem.WriteU16(c.S2 + 0x30, (ushort)c.V1);
        mem.WriteU16(c.S2 + 0x30, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S2 + 0x30);
        c.V0 = 3U;
        mem.WriteU16(c.S2 + 0x26, (ushort)c.V0);
        c.V0 = 0x80190000;
        c.V0 = c.V0 + 0x7FD0;
        mem.WriteU32(c.S2 + 0x28, c.V0);
        c.V0 = 0x10U;
        mem.WriteU16(c.S2 + 0x52, (ushort)0);
        mem.WriteU16(c.S2 + 0x50, (ushort)0);
        mem.WriteU8(c.S2 + 0x6D, (byte)c.V0);
        mem.WriteU16(c.S2 + 0x2C, (ushort)0);
        c.V1 = c.V1 | 0x8000;
        mem.WriteU16(c.S2 + 0x30, (ushort)c.V1);
        goto L_rbo3_12;
        L_rbo3_161:
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU16(c.At + 0x12A8);
        c.V1 = c.V0 & 0xFFF;
        mem.WriteU16(c.S2 + 0x30, (ushort)c.V0);
        // The low 12 bits of the table entry pick a source: below 128 it uses the 3 / 0x80197FD0
        // pair, otherwise 128 is subtracted and the 10 / 0x801989E4 pair is used; 0x0085 gives 5.
        c.V0 = c.V1 < 128 ? 1U : 0U;
        if ((int)c.V0 != 0) goto L_rbo3_162;
        c.V0 = 3U;
        goto L_rbo3_180;
        L_rbo3_162:
        c.V0 = 3U;
        mem.WriteU16(c.S2 + 0x26, (ushort)c.V0);
        c.V0 = 0x80190000;
        c.V0 = c.V0 + 0x7FD0;
        mem.WriteU32(c.S2 + 0x28, c.V0);
        mem.WriteU16(c.S2 + 0x52, (ushort)0);
        mem.WriteU16(c.S2 + 0x50, (ushort)0);
        goto L_rbo3_178;
        L_rbo3_180:
        c.V1 = c.V1 - 128U;
        c.V0 = 10U;
        mem.WriteU16(c.S2 + 0x26, (ushort)c.V0);
        c.V0 = 0x801A0000;
        c.V0 = c.V0 - 0x761C;
        mem.WriteU32(c.S2 + 0x28, c.V0);
        L_rbo3_178:
        mem.WriteU16(c.S2 + 0x30, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S2 + 0x30);
        c.V0 = 0x10U;
        mem.WriteU8(c.S2 + 0x6D, (byte)c.V0);
        // Every path here resets the state to 0 and sets +0x6D to 0x10, and the stored value gets
        // bit 0x8000.
        mem.WriteU16(c.S2 + 0x2C, (ushort)0);
        c.V1 = c.V1 | 0x8000;
        mem.WriteU16(c.S2 + 0x30, (ushort)c.V1);
        L_rbo3_12:
        c.RA = mem.ReadU32(c.SP + 0xE4);
        c.FP = mem.ReadU32(c.SP + 0xE0);
        c.S7 = mem.ReadU32(c.SP + 0xDC);
        c.S6 = mem.ReadU32(c.SP + 0xD8);
        c.S5 = mem.ReadU32(c.SP + 0xD4);
        c.S4 = mem.ReadU32(c.SP + 0xD0);
        c.S3 = mem.ReadU32(c.SP + 0xCC);
        c.S2 = mem.ReadU32(c.SP + 0xC8);
        c.S1 = mem.ReadU32(c.SP + 0xC4);
        c.S0 = mem.ReadU32(c.SP + 0xC0);
        c.SP = c.SP + 0xE8;
    }
}
