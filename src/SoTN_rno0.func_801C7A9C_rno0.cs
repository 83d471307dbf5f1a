using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rno0 {
    /// <summary>
    /// Per-frame update for the entity at A0, kept in S1. The step at +0x2C works like this: 0 sets
    /// up and claims a polygon record, 1 moves and falls, and 2 animates the polygon until the call
    /// to 0x801BA86C returns 0. Steps above 2 only run the frame lookup at the end. Flag 0x100 in
    /// the word at +0x34 overrides every step: it spawns a child and destroys this entity in the
    /// same call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C7A9C_rno0(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        bool destroy = false;
        // The frame is 0x48 bytes, with S0, S1, S2 and RA saved at 0x38..0x44. Step 1 hands
        // SP+0x10 to a callee and reads SP+0x10 and SP+0x28 back, so that area must end below
        // 0x38.
        c.SP -= 0x48;
        mem.WriteU32(c.SP + 0x3C, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x44, c.RA);
        mem.WriteU32(c.SP + 0x40, c.S2);
        mem.WriteU32(c.SP + 0x38, c.S0);
        c.V0 = mem.ReadU8(c.S1 + 0x48); // v0 = LBU(s1 + 0x48)
        // A nonzero byte at +0x48 without bit 0x80 sets flag 0x100, and the test just below sees
        // it in this same call.
        if (c.V0 != 0) { // if (v0 != 0x0)
            c.V0 = mem.ReadU8(c.S1 + 0x48); // v0 = LBU(s1 + 0x48)
            c.V0 &= 0x80; // v0 &= 128;
            if (c.V0 == 0) { // if (v0 == 0x0)
                c.V0 = mem.ReadU32(c.S1 + 0x34); // v0 = LW(s1 + 0x34)
                c.V0 |= 0x100; // v0 |= 256;
                mem.WriteU32(c.S1 + 0x34, c.V0); // SW(v0, s1 + 0x34)
            }
        }
        c.V0 = mem.ReadU32(c.S1 + 0x34); // v0 = LW(s1 + 0x34)
        c.V0 &= 0x100; // v0 &= 256
        if (c.V0 == 0) { // if (v0 == 0x0)
            c.S2 = 1; // s2 = 1
            c.S0 = mem.ReadU16(c.S1 + 0x2C); // s0 = LHU(s1 + 0x2C)
            if (c.S0 == c.S2) { // if (s0 == s2)
                c.V0 = ((int)c.S0 < 0x2) ? 1u : 0; // v0 = (s0 < 2)
                c.A0 = 0x80180000; // a0 = 0x80180000
                c.A0 += 0x1E1C; // a0 = 0x80181E1C
                c.A1 = c.S1; // a1 = s1
                c.RA = 0x801C7C98; // RA = 0x801C7C98
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BA86C); // jal 0x801BA86C
                c.RA = 0x801C7CA0; // RA = 0x801C7CA0
                func_801BAAF0(c, m); // jal 0x801BAAF0
                // The callee is reached through the pointer at 0x8003C7BC, with X from +0x2, Y+1
                // from +0x6, the stack area at SP+0x10 and 0. The +0xC increment is placed between
                // argument loads, which is fine because it touches no argument.
                c.A2 = c.SP + 0x10; // a2 = sp + 16(0x10)
                c.A3 = 0; // a3 = 0
                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x2); // a0 = LH(s1 + 0x2)
                c.V0 = mem.ReadU32(c.S1 + 0xC); // v0 = LW(s1 + 0xC)
                c.A1 = (uint)(short)mem.ReadU16(c.S1 + 0x6); // a1 = LH(s1 + 0x6)
                // 0x2000 is 0.125 in 16.16, so +0xC grows by that much on every frame spent in
                // step 1.
                c.V0 += 0x2000; // v0 = v0 + 8192
                mem.WriteU32(c.S1 + 0xC, c.V0); // SW(v0, s1 + 0xC)
                c.V0 = 0x80040000; // v0 = 0x80040000
                c.V0 = mem.ReadU32(c.V0 - 0x3844); // v0 = LW(v0 - 0x3844)
                c.A1 = c.A1 + 1; // a1 = a1 + 1
                c.RA = 0x801C7CD0; // RA = 0x801C7CD0
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); // jalr v0
                c.V0 = mem.ReadU32(c.SP + 0x10); // v0 = LW(sp + 0x10)
                c.V0 &= 0x1; // v0 = v0 & 0x1
                // If bit 0 is set at SP+0x10 after the call, the code calls through 0x8003C7DC
                // with 0x672. It then moves Y by the halfword at SP+0x28, wrapping at 16 bits, and
                // calls func_801BB37C with 2.
                if (c.V0 != 0) { // if (v0 != 0x0)
                    c.V0 = 0x80040000; // v0 = 0x80040000
                    c.V0 = mem.ReadU32(c.V0 - 0x3824); // v0 = LW(v0 - 0x3824)
                    c.A0 = 0x672; // a0 = 1650(0x672)
                    c.RA = 0x801C7CF8; // RA = 0x801C7CF8
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); // jalr v0
                    c.V0 = mem.ReadU16(c.S1 + 0x6); // v0 = LHU(s1 + 0x6)
                    c.V1 = mem.ReadU16(c.SP + 0x28); // v1 = LHU(sp + 0x28)
                    c.A0 = 0x2; // a0 = 2
                    c.V0 += c.V1; // v0 = v0 + v1
                    mem.WriteU16(c.S1 + 0x6, (ushort)c.V0); // SH(v0, s1 + 0x6)
                    c.RA = 0x801C7D10; // RA = 0x801C7D10
                    func_801BB37C(c, m); // jal 0x801BB37C
                }
            } else {
                c.V0 = ((int)c.S0 < 0x2) ? 1u : 0; // v0 = (s0 < 2)
                if (c.V0 != 0) { // if (v0 != 0)
                    if (c.S0 == 0) { // if (s0 == 0)
                        c.A0 = 0x80180000; // a0 = 0x80180000
                        c.A0 += 0xB1C; // a0 = 0x80180B1C
                        c.RA = 0x801C7B78;
                        RNO0_InitializeEntity(c, m); // jal 0x801C9EF0
                        c.RA = 0x801C7B80;
                        RNO0_GetDistanceToPlayerX(c, m); // jal 0x801CA048
                        c.V1 = c.V0; // v1 = v0
                        // Distances of 97 or more are clamped to 96, which caps the speed at 96 <<
                        // 11 = 0x30000 (3.0 in 16.16). A distance of 40 gives 40 << 11 = 0x14000
                        // (1.25).
                        c.V0 = ((int)c.V1 < 0x61) ? 1u : 0; // v0 = (v1 < 97)
                        if (c.V0 == 0) { // if (v0 == 0)
                            c.V1 = 0x60; // v1 = 96
                        }
                        c.V0 = mem.ReadU16(c.S1 + 0x14); // v0 = LHU(s1 + 0x14)
                        // When +0x14 is zero the positive speed is stored at +0x8; any other value
                        // stores the negated speed.
                        if (c.V0 == 0) { // if (v0 == 0)
                            c.V0 = 0u - c.V1; // v0 = 0 - v1
                            c.V0 = c.V1 << 0xB; // v0 = v1 << 11
                        } else {
                            c.V0 = 0u - c.V1; // v0 = 0 - v1
                            c.V0 = c.V0 << 0xB; // v0 = v0 << 11
                        }
                        mem.WriteU32(c.S1 + 0x8, c.V0); // SW(v0, s1 + 0x8)
                        c.A0 = 0x4; // a0 = 4
                        c.V0 = 0x80040000; // v0 = 0x80040000
                        c.V0 = mem.ReadU32(c.V0 - 0x3848); // v0 = LW(v0 - 0x3848)
                        c.A1 = 0x2; // a1 = 2
                        c.RA = 0x801C7BCC; // RA = 0x801C7BCC
                        // The call goes through 0x8003C7B8 with 4 and 2. Its low 16 bits,
                        // sign-extended, are a record index. A result of -1 destroys the entity
                        // before any record is claimed.
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); // jalr v0
                        c.V0 = c.V0 << 16; // v0 = v0 << 16
                        c.A0 = (uint)((int)c.V0 >> 16); // a0 = (s32)v0 >> 16
                        c.V0 = 0xFFFFFFFF; // v0 = -1
                        if (c.A0 == c.V0) { // if (a0 == v0)
                            c.V0 = c.A0 << 1; // v0 = a0 << 1
                            destroy = true;
                        } else {
                            // The index is multiplied by 52 through shifts and adds: ((a*3) << 2 +
                            // a) << 2 = 52a. Index 3 gives 0x80086FEC + 156 = 0x80087088.
                            c.V0 = c.A0 << 1; // v0 = a0 << 1
                            c.V0 += c.A0; // v0 = v0 + a0
                            c.V0 = c.V0 << 2; // v0 = v0 << 2
                            c.V0 += c.A0; // v0 = v0 + a0
                            c.V0 = c.V0 << 2; // v0 = v0 << 2
                            c.V1 = 0x80080000; // v1 = 0x80080000
                            c.V1 += 0x6FEC; // v1 = 0x80086FEC
                            c.A3 = c.V0 + c.V1; // a3 = v0 + v1
                            c.V0 = mem.ReadU32(c.S1 + 0x34); // v0 = LW(s1 + 0x34)
                            c.V1 = 0x800000; // v1 = 8388608(0x800000)
                            // The index is stored at +0x64 and the record address at +0x7C, and
                            // flag 0x800000 is set. Step 2 reaches the record only through +0x7C.
                            mem.WriteU32(c.S1 + 0x64, c.A0); // SW(a0, s1 + 0x64)
                            mem.WriteU32(c.S1 + 0x7C, c.A3); // SW(a3, s1 + 0x7C)
                            c.V0 |= c.V1; // v0 |= v1
                            mem.WriteU32(c.S1 + 0x34, c.V0); // SW(v0, s1 + 0x34)
                            c.V0 = 0x14; // v0 = 20(0x14)
                            mem.WriteU16(c.A3 + 0x1A, (ushort)c.V0); // SH(v0, a3 + 0x1A)
                            c.V0 = 0x21C; // v0 = 540(0x21C)
                            mem.WriteU16(c.A3 + 0xE, (ushort)c.V0); // SH(v0, a3 + 0xE)
                            c.V0 = 0x40; // v0 = 64(0x40)
                            mem.WriteU8(c.A3 + 0x6, (byte)c.V0); // SB(v0, a3 + 0x6)
                            mem.WriteU8(c.A3 + 0x5, (byte)c.V0); // SB(v0, a3 + 0x5)
                            mem.WriteU8(c.A3 + 0x4, (byte)c.V0); // SB(v0, a3 + 0x4)
                            // The word read at +0x4 contains the three bytes just written, so
                            // those writes must come first. Copying the word to +0x10, +0x1C and
                            // +0x28 gives those slots the same three bytes.
                            c.A0 = mem.ReadU32(c.A3 + 0x4); // a0 = LW(a3 + 0x4)
                            c.A1 = mem.ReadU32(c.A3 + 0x4); // a1 = LW(a3 + 0x4)
                            c.A2 = mem.ReadU32(c.A3 + 0x4); // a2 = LW(a3 + 0x4)
                            c.V1 = 0x80; // v1 = 128(0x80)
                            mem.WriteU8(c.A3 + 0x24, (byte)c.V0); // SB(v0, a3 + 0x24)
                            mem.WriteU8(c.A3 + 0xC, (byte)c.V0); // SB(v0, a3 + 0xC)
                            mem.WriteU8(c.A3 + 0x30, (byte)c.V1); // SB(v1, a3 + 0x30)
                            mem.WriteU8(c.A3 + 0x18, (byte)c.V1); // SB(v1, a3 + 0x18)
                            mem.WriteU8(c.A3 + 0x19, (byte)c.V0); // SB(v0, a3 + 0x19)
                            mem.WriteU8(c.A3 + 0xD, (byte)c.V0); // SB(v0, a3 + 0xD)
                            mem.WriteU8(c.A3 + 0x31, (byte)c.V1); // SB(v1, a3 + 0x31)
                            mem.WriteU8(c.A3 + 0x25, (byte)c.V1); // SB(v1, a3 + 0x25)
                            mem.WriteU32(c.A3 + 0x10, c.A0); // SW(a0, a3 + 0x10)
                            mem.WriteU32(c.A3 + 0x1C, c.A1); // SW(a1, a3 + 0x1C)
                            mem.WriteU32(c.A3 + 0x28, c.A2); // SW(a2, a3 + 0x28)
                            c.V0 = mem.ReadU16(c.S1 + 0x24); // v0 = LHU(s1 + 0x24)
                            c.V1 = 0xA; // v1 = 10(0xA)
                            mem.WriteU16(c.A3 + 0x32, (ushort)c.V1); // SH(v1, a3 + 0x32)
                            c.V0 -= 0x1; // v0 = v0 - 1
                            // +0x26 is set to one less than the entity's halfword at +0x24.
                            mem.WriteU16(c.A3 + 0x26, (ushort)c.V0); // SH(v0, a3 + 0x26)
                        }
                    }
                } else {
                    c.V0 = 0x2; // v0 = 2
                    if (c.S0 == c.V0) { // if (s0 == v0)
                        c.A0 = 0x80180000; // a0 = 0x80180000
                        c.A0 += 0x1E24; // a0 = 0x80181E24
                        c.A1 = c.S1; // a1 = s1
                        c.RA = 0x801C7D28; // RA = 0x801C7D28
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BA86C); // jal 0x801BA86C
                        // A zero result ends step 2 by destroying the entity. The record at +0x7C
                        // is not updated on that frame.
                        if (c.V0 != 0) { // if (v0 != 0)
                            bool move = false;
                            // The substate at +0x2E works like this: 0 places the polygon, 1 and 2
                            // shift it in opposite X directions each frame, and 3 or above leaves
                            // it unchanged.
                            c.V1 = mem.ReadU16(c.S1 + 0x2E); // v1 = LHU(s1 + 0x2E)
                            c.A3 = mem.ReadU32(c.S1 + 0x7C); // a3 = LW(s1 + 0x7C)
                            if (c.V1 == c.S2) { // if (v1 == s2)
                                c.V0 = ((int)c.V1 < 0x2) ? 1u : 0; // v0 = (v1 < 2)
                                c.A0 = c.A3; // a0 = a3
                                c.A1 = 0x7; // a1 = 7
                                // In substate 1, +0x8 grows by 1, +0x14 by 8 and +0x2C by 6, while
                                // +0x20 shrinks by 1. Substate 2 below applies the mirrored
                                // changes.
                                c.V0 = mem.ReadU16(c.A0 + 0x8); // v0 = LHU(a0 + 0x8)
                                c.V1 = mem.ReadU16(c.A0 + 0x14); // v1 = LHU(a0 + 0x14)
                                c.V0 += 0x1; // v0 = v0 + 1
                                mem.WriteU16(c.A0 + 0x8, (ushort)c.V0); // SH(v0, a0 + 0x8)
                                c.V0 = mem.ReadU16(c.A0 + 0x20); // v0 = LHU(a0 + 0x20)
                                c.V1 += 0x8; // v1 = v1 + 8
                                mem.WriteU16(c.A0 + 0x14, (ushort)c.V1); // SH(v1, a0 + 0x14)
                                c.V1 = mem.ReadU16(c.A0 + 0x2C); // v1 = LHU(a0 + 0x2C)
                                c.V0 -= 0x1; // v0 = v0 - 1
                                mem.WriteU16(c.A0 + 0x20, (ushort)c.V0); // SH(v0, a0 + 0x20)
                                c.V0 = mem.ReadU16(c.A0 + 0xA); // v0 = LHU(a0 + 0xA)
                                c.V1 += 0x6; // v1 = v1 + 6
                                move = true;
                            } else {
                                c.V0 = ((int)c.V1 < 0x2) ? 1u : 0; // v0 = (v1 < 2)
                                if (c.V0 != 0) { // if (v0 != 0)
                                    if (c.V1 == 0) { // if (v1 == 0)
                                        // The layout comes from the entity's X (+0x2) and Y
                                        // (+0x6). +0xA gets Y-4, +0x16 gets Y-32, +0x22 and +0x2E
                                        // get Y, +0x8 and +0x20 get X, and +0x14 and +0x2C get
                                        // X±32. With X = 100 and +0x14 zero, the right pair
                                        // becomes 132 and the substate becomes 1; otherwise it
                                        // becomes 68 and the substate 2.
                                        c.V0 = mem.ReadU16(c.S1 + 0x6); // v0 = LHU(s1 + 0x6)
                                        c.V0 -= 0x4; // v0 = v0 - 4
                                        mem.WriteU16(c.A3 + 0xA, (ushort)c.V0); // SH(v0, a3 + 0xA)
                                        c.V0 = mem.ReadU16(c.S1 + 0x6); // v0 = LHU(s1 + 0x6)
                                        c.V0 -= 0x20; // v0 = v0 - 32
                                        mem.WriteU16(c.A3 + 0x16, (ushort)c.V0); // SH(v0, a3 + 0x16)
                                        c.V1 = mem.ReadU16(c.S1 + 0x6); // v1 = LHU(s1 + 0x6)
                                        c.V0 = 0x37; // v0 = 55(0x37)
                                        // The 55 written to +0x32 replaces the 10 stored in step
                                        // 0.
                                        mem.WriteU16(c.A3 + 0x32, (ushort)c.V0); // SH(v0, a3 + 0x32)
                                        mem.WriteU16(c.A3 + 0x2E, (ushort)c.V1); // SH(v1, a3 + 0x2E)
                                        mem.WriteU16(c.A3 + 0x22, (ushort)c.V1); // SH(v1, a3 + 0x22)
                                        c.V0 = mem.ReadU16(c.S1 + 0x14); // v0 = LHU(s1 + 0x14)
                                        if (c.V0 == 0) { // if (v0 == 0)
                                            c.V0 = 0x2; // v0 = 2
                                            c.V1 = mem.ReadU16(c.S1 + 0x2); // v1 = LHU(s1 + 0x2)
                                            c.V0 = 0x1; // v0 = 1
                                            mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0); // SH(v0, s1 + 0x2E)
                                            mem.WriteU16(c.A3 + 0x20, (ushort)c.V1); // SH(v1, a3 + 0x20)
                                            mem.WriteU16(c.A3 + 0x8, (ushort)c.V1); // SH(v1, a3 + 0x8)
                                            c.V0 = mem.ReadU16(c.S1 + 0x2); // v0 = LHU(s1 + 0x2)
                                            c.V0 += 0x20; // v0 = v0 + 32
                                        } else {
                                            c.V0 = 0x2; // v0 = 2
                                            c.V1 = mem.ReadU16(c.S1 + 0x2); // v1 = LHU(s1 + 0x2)
                                            mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0); // SH(v0, s1 + 0x2E)
                                            mem.WriteU16(c.A3 + 0x20, (ushort)c.V1); // SH(v1, a3 + 0x20)
                                            mem.WriteU16(c.A3 + 0x8, (ushort)c.V1); // SH(v1, a3 + 0x8)
                                            c.V0 = mem.ReadU16(c.S1 + 0x2); // v0 = LHU(s1 + 0x2)
                                            c.V0 -= 0x20; // v0 = v0 - 32
                                        }
                                        mem.WriteU16(c.A3 + 0x2C, (ushort)c.V0); // SH(v0, a3 + 0x2C)
                                        mem.WriteU16(c.A3 + 0x14, (ushort)c.V0); // SH(v0, a3 + 0x14)
                                    }
                                } else {
                                    if (c.V1 == c.S0) { // if (v1 == s0)
                                        c.A0 = c.A3; // a0 = a3
                                        c.A1 = 0x7; // a1 = 7
                                        c.V0 = mem.ReadU16(c.A0 + 0x8); // v0 = LHU(a0 + 0x8)
                                        c.V1 = mem.ReadU16(c.A0 + 0x14); // v1 = LHU(a0 + 0x14)
                                        c.V0 -= 0x1; // v0 = v0 - 1
                                        mem.WriteU16(c.A0 + 0x8, (ushort)c.V0); // SH(v0, a0 + 0x8)
                                        c.V0 = mem.ReadU16(c.A0 + 0x20); // v0 = LHU(a0 + 0x20)
                                        c.V1 -= 0x8; // v1 = v1 - 8
                                        mem.WriteU16(c.A0 + 0x14, (ushort)c.V1); // SH(v1, a0 + 0x14)
                                        c.V1 = mem.ReadU16(c.A0 + 0x2C); // v1 = LHU(a0 + 0x2C)
                                        c.V0 += 0x1; // v0 = v0 + 1
                                        mem.WriteU16(c.A0 + 0x20, (ushort)c.V0); // SH(v0, a0 + 0x20)
                                        c.V0 = mem.ReadU16(c.A0 + 0xA); // v0 = LHU(a0 + 0xA)
                                        c.V1 -= 0x6; // v1 = v1 - 6
                                        move = true;
                                    } else {
                                        c.A0 = c.A3; // a0 = a3
                                    }
                                }
                            }
                            // This shared block expects V0 to hold the halfword at +0xA and V1 to
                            // hold the new +0x2C value, both set up by either branch above. It
                            // moves +0xA by -3, +0x16 by -10, +0x22 by +1 and +0x2E by -1. It then
                            // calls RNO0_PrimDecreaseBrightness with the record in A0 and 7 in A1.
                            // Substate 0 never reaches it.
                            if (move) {
                                mem.WriteU16(c.A0 + 0x2C, (ushort)c.V1); // SH(v1, a0 + 0x2C)
                                c.V1 = mem.ReadU16(c.A0 + 0x16); // v1 = LHU(a0 + 0x16)
                                c.V0 -= 0x3; // v0 = v0 - 3
                                mem.WriteU16(c.A0 + 0xA, (ushort)c.V0); // SH(v0, a0 + 0xA)
                                c.V0 = mem.ReadU16(c.A0 + 0x22); // v0 = LHU(a0 + 0x22)
                                c.V1 -= 0xA; // v1 = v1 - 10
                                mem.WriteU16(c.A0 + 0x16, (ushort)c.V1); // SH(v1, a0 + 0x16)
                                c.V1 = mem.ReadU16(c.A0 + 0x2E); // v1 = LHU(a0 + 0x2E)
                                c.V0 += 0x1; // v0 = v0 + 1
                                c.V1 -= 0x1; // v1 = v1 - 1
                                mem.WriteU16(c.A0 + 0x22, (ushort)c.V0); // SH(v0, a0 + 0x22)
                                mem.WriteU16(c.A0 + 0x2E, (ushort)c.V1); // SH(v1, a0 + 0x2E)
                                c.RA = 0x801C7EA8; // RA = 0x801C7EA8
                                RNO0_PrimDecreaseBrightness(c, m); // jal 0x801CA29C
                            }
                        } else {
                            destroy = true;
                        }
                    }
                }
            }
        } else {
            // Flag 0x100 path: the entity allocates from 0x8007D858 up to 0x8007EFD8, a span of
            // 0x1780 bytes. A zero result skips the child, but this entity is destroyed either
            // way.
            c.S2 = 1; // s2 = 1
            c.A0 = 0x80080000; // a0 = 0x80080000
            c.A0 -= 0x27A8; // a0 = 0x8007D858
            c.A1 = c.A0 + 0x1780; // a1 = 0x8007EFD8
            c.RA = 0x801C7B0C; // RA = 0x801C7B0C
            RNO0_AllocEntity(c, m); // jal 0x801CA1C4
            c.S0 = c.V0; // s0 = v0
            if (c.S0 != 0) { // if (s0 != 0x0)
                c.A0 = 0x2; // a0 = 2
                c.A1 = c.S1; // a1 = s1
                c.A2 = c.S0; // a2 = s0
                c.RA = 0x801C7B24; // RA = 0x801C7B24
                RNO0_CreateEntityFromEntity(c, m); // jal 0x801C9C24
                // The child's +0x30 is cleared after RNO0_CreateEntityFromEntity has filled it.
                mem.WriteU16(c.S0 + 0x30, 0x0); // SH(zero, s0 + 0x30)
            } else {
                c.A0 = 0x2; // a0 = 2
            }
            destroy = true;
        }
        // A destroyed entity skips the frame lookup below.
        if (destroy) {
            c.A0 = c.S1; // a0 = s1
            c.RA = 0x801C7D38; // RA = 0x801C7D38
            DestroyEntity_rno0(c, m); // jal 0x801C9FF8
        } else {
            // Frame lookup: the signed halfword at +0x56 indexes the byte table at 0x80181E6C.
            // That byte selects a 4-byte entry at 0x80181E40, so entry 3 is at 0x80181E4C. The
            // first two bytes are sign-extended into +0x10 and +0x12; the last two are copied
            // unsigned to +0x46 and +0x47.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x56); // v0 = LH(s1 + 0x56)
            c.At = 0x80180000; // at = 0x80180000
            c.At += c.V0; // at = at + v0
            c.V0 = mem.ReadU8(c.At + 0x1E6C); // v0 = LBU(at + 0x1E6C)
            c.V1 = 0x80180000; // v1 = 0x80180000
            c.V1 += 0x1E40; // v1 = 0x80181E40
            c.V0 = c.V0 << 2; // v0 = v0 << 2
            c.V1 = c.V0 + c.V1; // v1 = v0 + v1
            c.V0 = mem.ReadU8(c.V1); // v0 = LBU(v1)
            c.V1 = c.V1 + 0x1; // v1 = v1 + 1
            c.V0 = c.V0 << 24; // v0 = v0 << 24
            c.V0 = (uint)((int)c.V0 >> 24); // v0 = (s32)v0 >> 24
            mem.WriteU16(c.S1 + 0x10, (ushort)c.V0); // SH(v0, s1 + 0x10)
            c.V0 = mem.ReadU8(c.V1); // v0 = LBU(v1)
            c.V1 = c.V1 + 0x1; // v1 = v1 + 1
            c.V0 = c.V0 << 24; // v0 = v0 << 24
            c.V0 = (uint)((int)c.V0 >> 24); // v0 = (s32)v0 >> 24
            mem.WriteU16(c.S1 + 0x12, (ushort)c.V0); // SH(v0, s1 + 0x12)
            c.V0 = mem.ReadU8(c.V1); // v0 = LBU(v1)
            mem.WriteU8(c.S1 + 0x46, (byte)c.V0); // SB(v0, s1 + 0x46)
            c.V0 = mem.ReadU8(c.V1 + 0x1); // v0 = LBU(v1 + 0x1)
            mem.WriteU8(c.S1 + 0x47, (byte)c.V0); // SB(v0, s1 + 0x47)
        }
        c.RA = mem.ReadU32(c.SP + 0x44); // RA = LW(sp + 0x44)
        c.S2 = mem.ReadU32(c.SP + 0x40); // s2 = LW(sp + 0x40)
        c.S1 = mem.ReadU32(c.SP + 0x3C); // s1 = LW(sp + 0x3C)
        c.S0 = mem.ReadU32(c.SP + 0x38); // s0 = LW(sp + 0x38)
        c.SP += 0x48; // sp = sp + 72(0x48)
        return; // return
    }

    /// <summary>
    /// Update for a bobbing entity at A0, kept in S0. The step at +0x2C works like this: 0 sets up
    /// and runs the bob in the same call, and 1 runs the bob. 0xFF prints +0x56 and edits it from
    /// pad bits. Any other step does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C7F24(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        bool update = false;
        c.SP -= 0x18; // sp = sp - 24(0x18)
        mem.WriteU32(c.SP + 0x10, c.S0); // SW(s0, sp + 0x10)
        c.S0 = c.A0; // s0 = a0
        mem.WriteU32(c.SP + 0x14, c.RA); // SW(ra, sp + 0x14)
        c.V1 = mem.ReadU16(c.S0 + 0x2C); // v1 = LHU(s0 + 0x2C)
        c.V0 = 0x1; // v0 = 1
        if (c.V1 == c.V0) { // if (v1 == v0)
            c.V0 = ((int)c.V1 < 0x2) ? 1u : 0; // v0 = (v1 < 2)
            update = true;
        } else {
            c.V0 = ((int)c.V1 < 0x2) ? 1u : 0; // v0 = (v1 < 2)
            if (c.V0 != 0) { // if (v0 != 0)
                if (c.V1 == 0) { // if (v1 == 0)
                    c.A0 = 0x80180000; // a0 = 0x80180000
                    c.A0 += 0xB28; // a0 = 0x80180B28
                    c.RA = 0x801C7F80; // RA = 0x801C7F80
                    RNO0_InitializeEntity(c, m); // jal 0x801C9EF0
                    c.V0 = 0x8; // v0 = 8
                    mem.WriteU8(c.S0 + 0x19, (byte)c.V0); // SB(v0, s0 + 0x19)
                    c.V0 = 0xD0; // v0 = 208(0xD0)
                    mem.WriteU8(c.S0 + 0x6C, (byte)c.V0); // SB(v0, s0 + 0x6C)
                    // +0x84 holds the anchor, which is the entity's Y plus the signed halfword at
                    // 0x80073092. +0xC starts at 0x10000 (1.0 in 16.16).
                    c.V1 = 0x80070000; // v1 = 0x80070000
                    c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x3092); // v1 = LH(v1 + 0x3092)
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x6); // a0 = LH(s0 + 0x6)
                    c.V0 = 0x10000; // v0 = 65536(0x10000)
                    mem.WriteU32(c.S0 + 0xC, c.V0); // SW(v0, s0 + 0xC)
                    c.V1 += c.A0; // v1 = v1 + a0
                    mem.WriteU32(c.S0 + 0x84, c.V1); // SW(v1, s0 + 0x84)
                    update = true;
                }
            } else {
                c.V0 = 0xFF; // v0 = 255(0xFF)
                if (c.V1 == c.V0) { // if (v1 == v0)
                    bool skip = false;
                    // FntPrint receives the format at 0x801B5D64 with +0x56 as its argument.
                    c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x56); // a1 = LH(s0 + 0x56)
                    c.A0 = 0x801B0000; // a0 = 0x801B0000
                    c.A0 += 0x5D64; // a0 = 0x801B5D64
                    c.RA = 0x801C805C; // RA = 0x801C805C
                    SoTN_main.FntPrint(c, m); // jal 0x801BB22C
                    // +0x30 and +0x2E latch bits 0x80 and 0x20 of the halfword at 0x80097498, so
                    // +0x56 changes once per press rather than once per frame. While bit 0x80
                    // stays held, the 0x20 check is skipped entirely and +0x2E keeps its value.
                    c.V0 = 0x80090000; // v0 = 0x80090000
                    c.V0 = mem.ReadU16(c.V0 + 0x7498); // v0 = LHU(v0 + 0x7498)
                    c.V0 &= 0x80; // v0 = v0 & 128
                    if (c.V0 != 0) { // if (v0 != 0)
                        c.V0 = mem.ReadU16(c.S0 + 0x30); // v0 = LHU(s0 + 0x30)
                        if (c.V0 != 0) { // if (v0 != 0)
                            skip = true;
                        } else {
                            c.V0 = mem.ReadU16(c.S0 + 0x56); // v0 = LHU(s0 + 0x56)
                            c.V1 = mem.ReadU16(c.S0 + 0x30); // v1 = LHU(s0 + 0x30)
                            c.V0 += 0x1; // v0 = v0 + 1
                            c.V1 |= 0x1; // v1 = v1 | 1
                            mem.WriteU16(c.S0 + 0x56, (ushort)c.V0); // SH(v0, s0 + 0x56)
                            mem.WriteU16(c.S0 + 0x30, (ushort)c.V1); // SH(v1, s0 + 0x30)
                        }
                    } else {
                        mem.WriteU16(c.S0 + 0x30, (ushort)0); // SH(zero, s0 + 0x30)
                    }
                    if (!skip) {
                        c.V0 = 0x80090000; // v0 = 0x80090000
                        c.V0 = mem.ReadU16(c.V0 + 0x7498); // v0 = LHU(v0 + 0x7498)
                        c.V0 &= 0x20; // v0 = v0 & 32
                        if (c.V0 != 0) { // if (v0 != 0)
                            c.V0 = mem.ReadU16(c.S0 + 0x2E); // v0 = LHU(s0 + 0x2E)
                            if (c.V0 == 0) { // if (0 == v0)
                                c.V0 = mem.ReadU16(c.S0 + 0x56); // v0 = LHU(s0 + 0x56)
                                c.V1 = mem.ReadU16(c.S0 + 0x2E); // v1 = LHU(s0 + 0x2E)
                                c.V0 -= 0x1; // v0 = v0 - 1
                                c.V1 |= 0x1; // v1 = v1 | 1
                                mem.WriteU16(c.S0 + 0x56, (ushort)c.V0); // SH(v0, s0 + 0x56)
                                mem.WriteU16(c.S0 + 0x2E, (ushort)c.V1); // SH(v1, s0 + 0x2E)
                            }
                        } else {
                            mem.WriteU16(c.S0 + 0x2E, (ushort)0); // SH(zero, s0 + 0x2E)
                        }
                    }
                }
            }
        }
        if (update) {
            c.A0 = 0x80180000; // a0 = 0x80180000
            c.A0 += 0x1E8C; // a0 = 0x80181E8C
            c.A1 = c.S0; // a1 = s0
            c.RA = 0x801C7FBC; // RA = 0x801C7FBC
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BA86C); // jal 0x801BA86C
            c.RA = 0x801C7FC4; // RA = 0x801C7FC4
            func_801BAAF0(c, m); // jal 0x801BAAF0
            // The anchor is compared against Y plus the same halfword used when it was set. +0x30
            // is subtracted while +0xC is zero or negative and added while it is positive, so the
            // switch point differs by direction. The sign test uses +0xC from before this frame's
            // change.
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x6); // v1 = LH(s0 + 0x6)
            c.V0 = 0x80070000; // v0 = 0x80070000
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x3092); // v0 = LH(v0 + 0x3092)
            c.A0 = c.V1 + c.V0; // a0 = v1 + v0
            c.V0 = mem.ReadU32(c.S0 + 0x84); // v0 = LW(s0 + 0x84)
            c.V1 = mem.ReadU32(c.S0 + 0xC); // v1 = LW(s0 + 0xC)
            if ((int)c.V1 <= 0) { // if (v1 <= 0)
                c.A0 = c.V0 - c.A0; // a0 = v0 - a0
                c.V0 = mem.ReadU16(c.S0 + 0x30); // v0 = LHU(s0 + 0x30)
                c.A0 = c.A0 - c.V0; // a0 = a0 - v0
            } else {
                c.A0 = c.V0 - c.A0; // a0 = v0 - a0
                c.V0 = mem.ReadU16(c.S0 + 0x30); // v0 = LHU(s0 + 0x30)
                c.A0 = c.A0 + c.V0; // a0 = a0 + v0
            }
            // A nonnegative result raises +0xC by 0x2000; a negative one lowers it by 0x2000. The
            // result is clamped to ±0x10000, for example 0xF000 + 0x2000 = 0x11000 becomes
            // 0x10000. The comparisons are signed because +0xC goes negative.
            if ((int)c.A0 >= 0) { // if (a0 >= 0)
                c.V1 = 0x10000; // v1 = 65536(0x10000)
                c.V0 = mem.ReadU32(c.S0 + 0xC); // v0 = LW(s0 + 0xC)
                c.V0 += 0x2000; // v0 = v0 + 8192
                mem.WriteU32(c.S0 + 0xC, c.V0); // SW(v0, s0 + 0xC)
                c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0; // v0 = (v1 < v0)
            } else {
                c.V1 = 0x10000; // v1 = 65536(0x10000)
                c.V0 = mem.ReadU32(c.S0 + 0xC); // v0 = LW(s0 + 0xC)
                c.V1 = 0xFFFF0000; // v1 = -65536(0xFFFF0000)
                c.V0 -= 0x2000; // v0 = v0 - 8192
                mem.WriteU32(c.S0 + 0xC, c.V0); // SW(v0, s0 + 0xC)
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0; // v0 = (v0 < v1)
            }
            if (c.V0 != 0) { // if (v0 != 0)
                mem.WriteU32(c.S0 + 0xC, c.V1); // SW(v1, s0 + 0xC)
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x14); // RA = LW(sp + 0x14)
        c.S0 = mem.ReadU32(c.SP + 0x10); // s0 = LW(sp + 0x10)
        c.SP += 0x18; // sp = sp + 24(0x18)
        return; // return
    }

    /// <summary>
    /// Collision reaction. RNO0_UnkCollisionFunc2 (0x80181F88) and RNO0_UnkCollisionFunc
    /// (0x80181F90, 3) both run on every call. A first result of 0x80, or bit 1 set in the second
    /// result, calls func_801BB37C with 5; otherwise a countdown decides whether to call it with 4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C8100(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        bool hit;
        c.SP -= 0x18; // sp = sp - 24(0x18)
        c.A0 = 0x80180000; // a0 = 0x80180000
        c.A0 += 0x1F88; // a0 = 0x80181F88
        mem.WriteU32(c.SP + 0x14, c.RA); // SW(ra, sp + 0x14)
        mem.WriteU32(c.SP + 0x10, c.S0); // SW(s0, sp + 0x10)
        c.RA = 0x801C8118; // RA = 0x801C8118
        RNO0_UnkCollisionFunc2(c, m); // jal 0x801C8588
        c.A0 = 0x80180000; // a0 = 0x80180000
        c.A0 += 0x1F90; // a0 = 0x80181F90
        // The first result is kept in S0, which is saved on entry, because the second call
        // overwrites V0.
        c.S0 = c.V0; // s0 = v0
        c.A1 = 0x3; // a1 = 3
        c.RA = 0x801C812C; // RA = 0x801C812C
        RNO0_UnkCollisionFunc(c, m); // jal 0x801C87C4
        c.V1 = c.V0; // v1 = v0
        c.V0 = 0x80; // v0 = 128(0x80)
        if (c.S0 == c.V0) { // if (s0 == v0)
            c.V0 = c.V1 & 0x2; // v0 = v1 & 2
            hit = true;
        } else {
            c.V0 = c.V1 & 0x2; // v0 = v1 & 2
            hit = c.V0 != 0; // if (v0 != 0)
        }
        if (hit) {
            c.A0 = 0x5; // a0 = 5(0x5)
            c.RA = 0x801C814C; // RA = 0x801C814C
            func_801BB37C(c, m); // jal 0x801BB37C
        } else {
            // The byte at +0x7C of the object whose pointer sits at 0x8006C3B8 counts down once
            // per call without a hit. At 0 it calls func_801BB37C with 4 and leaves the byte at 0.
            // Starting from 3, the fourth call without a hit reaches 4.
            c.V1 = 0x80070000; // v1 = 0x80070000
            c.V1 = mem.ReadU32(c.V1 - 0x3C48); // v1 = LW(v1 - 0x3C48)
            c.V0 = mem.ReadU8(c.V1 + 0x7C); // v0 = LBU(v1 + 0x7C)
            if (c.V0 == 0) { // if (v0 == 0x0)
                c.A0 = 0x4; // a0 = 4(0x4)
                c.RA = 0x801C8178; // RA = 0x801C8178
                func_801BB37C(c, m); // jal 0x801BB37C
            } else {
                c.V0 = mem.ReadU8(c.V1 + 0x7C); // v0 = LBU(v1 + 0x7C)
                c.V0 -= 0x1; // v0 = v0 - 1
                mem.WriteU8(c.V1 + 0x7C, (byte)c.V0); // SB(v0, v1 + 0x7C)
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x14); // RA = LW(sp + 0x14)
        c.S0 = mem.ReadU32(c.SP + 0x10); // s0 = LW(sp + 0x10)
        c.SP += 0x18; // sp = sp + 24(0x18)
        return; // return
    }
}
