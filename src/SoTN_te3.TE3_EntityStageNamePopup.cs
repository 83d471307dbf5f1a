using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_te3
    {
        /// <summary>
        /// Per-frame update for the banner entity passed in A0 and kept in S1. The state word at
        /// 0x2C selects the step: 0 builds, 1 runs the sub-steps at 0x2E, 0x20 holds, and 0x12
        /// closes. S0, S1 and RA are saved in a 0x110-byte frame and restored before returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_EntityStageNamePopup(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // Every path that removes the banner sets this flag, so TE3_DestroyEntity is called in
            // one place at the end.
            bool destroy = false;
            // Lets state 1, and a state 0 that has just built the banner, reach the sub-step
            // dispatch in the same call.
            bool runSubStep = false;
            // SP decrement 0x110
            c.SP -= 0x110;
            // [$sp + 0x104] = $s1
            m.WriteU32(c.SP + 0x104, c.S1);
            // $s1 = $a0
            c.S1 = c.A0;
            // [$sp + 0x108] = $ra
            m.WriteU32(c.SP + 0x108, c.RA);
            // [$sp + 0x100] = $s0
            m.WriteU32(c.SP + 0x100, c.S0);
            // $v1 = [$s1 + 0x2c]
            c.V1 = m.ReadU16(c.S1 + 0x2c);
            // $v0 = 1
            c.V0 = 0x1;

            // State 1 goes straight to the sub-step dispatch.
            if (c.V1 == c.V0) {
                // $v0 = $v1 < 2
                c.V0 = ((int)c.V1 < (int)0x2) ? 1u : 0;
                runSubStep = true;
            }
            else {
                // $v0 = $v1 < 2
                c.V0 = ((int)c.V1 < (int)0x2) ? 1u : 0;
                // The state is read as 16 bits unsigned, so below 2 here means 0.
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        // $v0 = 0x80040000
                        c.V0 = 0x80040000;
                        // $v0 = [$v0 + -0x4216]
                        c.V0 = m.ReadU8(c.V0 - 0x4216);
                        // The byte at 0x80040000 − 0x4216 is set to 1 when the hold ends. When it
                        // is already nonzero, the banner is destroyed before anything is built.
                        if (c.V0 != 0) {
                            destroy = true;
                        }
                        else {
                            // $a0 = 0x80180000
                            c.A0 = 0x80180000;
                            // $a0 = $a0 + 0x854
                            c.A0 = c.A0 + 0x854;
                            // $ra = 0x801c3b78
                            c.RA = 0x801C3B78;
                            // jal TE3_InitializeEntity
                            TE3_InitializeEntity(c, m);
                            // $a0 = 4
                            c.A0 = 0x4;
                            // [$s1 + 0x8c] = 0
                            m.WriteU8(c.S1 + 0x8C, (byte)0);
                            // $v0 = 0x80040000
                            c.V0 = 0x80040000;
                            // $v0 = [$v0 + -0x394c]
                            c.V0 = m.ReadU32(c.V0 - 0x394C);
                            // $a1 = 0xb5
                            c.A1 = 0xB5;
                            // $ra = 0x801c3b94
                            c.RA = 0x801C3B94;
                            // jalr $v0
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            // $v0 = $v0 << 0x10
                            c.V0 = c.V0 << 16;
                            // $a0 = $v0 >> 0x10
                            c.A0 = (uint)((int)c.V0 >> 16);
                            // $v0 = -1
                            c.V0 = 0xFFFFFFFF;

                            // A call result whose low 16 bits are 0xFFFF sign-extends to
                            // 0xFFFFFFFF and counts as failure, so the entity is destroyed with
                            // nothing else written. Otherwise the index is scaled by 52 using
                            // shifts and adds ((2a+a)·4+a)·4. For example, index 3 gives
                            // 0x80086A9C + 156 = 0x80086B38 as the first element.
                            if (c.A0 == c.V0) {
                                // $v0 = $a0 << 1
                                c.V0 = c.A0 << 1;
                                destroy = true;
                            }
                            else {
                                // $v0 = $a0 << 1
                                c.V0 = c.A0 << 1;
                                // $v0 = $v0 + $a0
                                c.V0 = c.V0 + c.A0;
                                // $v0 = $v0 << 2
                                c.V0 = c.V0 << 2;
                                // $v0 = $v0 + $a0
                                c.V0 = c.V0 + c.A0;
                                // $v0 = $v0 << 2
                                c.V0 = c.V0 << 2;
                                // $v1 = 0x80080000
                                c.V1 = 0x80080000;
                                // $v1 = $v1 + 0x6a9c
                                c.V1 = c.V1 + 0x6A9C;
                                // $s0 = $v0 + $v1
                                c.S0 = c.V0 + c.V1;
                                // $a2 = 0
                                c.A2 = 0x0;
                                // $t5 = 0x40
                                c.T5 = 0x40;
                                // $t4 = 0x9d
                                c.T4 = 0x9D;
                                // $t3 = 0xc4
                                c.T3 = 0xC4;
                                // $t2 = 0x80
                                c.T2 = 0x80;
                                // $t1 = 0x27
                                c.T1 = 0x27;
                                // $t0 = 0x78
                                c.T0 = 0x78;
                                // $a3 = 0xc0
                                c.A3 = 0xC0;
                                // $v0 = [$s1 + 0x34]
                                c.V0 = m.ReadU32(c.S1 + 0x34);
                                // $v1 = 0x800000
                                c.V1 = 0x800000;
                                // [$s1 + 0x64] = $a0
                                m.WriteU32(c.S1 + 0x64, c.A0);
                                // [$s1 + 0x7c] = $s0
                                m.WriteU32(c.S1 + 0x7C, c.S0);
                                // $v0 = $v0 | $v1
                                c.V0 = c.V0 | c.V1;
                                // [$s1 + 0x34] = $v0
                                m.WriteU32(c.S1 + 0x34, c.V0);
                                // $v0 = 0x11
                                c.V0 = 0x11;
                                // Fills exactly two linked elements, for A2 = 0 and 1, following
                                // the link word at offset 0 of each. The chain from the element
                                // stored at 0x7C must hold at least five elements. The first two
                                // are filled here. The third is stored at 0x88. The fourth only
                                // gets 0x1C, 0x1E and 0x2A written through the third's link. The
                                // fifth is stored at 0x84.
                                while (true) {
                                    // Poll for interrupts (backwards branch)
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    // [$s0 + 0x1a] = $v0
                                    m.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
                                    // $v0 = 0x19f
                                    c.V0 = 0x19F;

                                    // Both passes write 0x19F to 0xE. On the second pass it is
                                    // overwritten with 0x19D, so only the first element keeps
                                    // 0x19F.
                                    if (c.A2 == 0) {
                                        // [$s0 + 0xe] = $v0
                                        m.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                                    }
                                    else {
                                        // [$s0 + 0xe] = $v0
                                        m.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                                        // $v0 = 0x19d
                                        c.V0 = 0x19D;
                                        // [$s0 + 0xe] = $v0
                                        m.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                                    }
                                    // $v0 = 0xa8
                                    c.V0 = 0xA8;
                                    // [$s0 + 0x8] = $t5
                                    m.WriteU16(c.S0 + 0x8, (ushort)c.T5);
                                    // [$s0 + 0x20] = $t5
                                    m.WriteU16(c.S0 + 0x20, (ushort)c.T5);
                                    // [$s0 + 0xa] = $t4
                                    m.WriteU16(c.S0 + 0xA, (ushort)c.T4);
                                    // [$s0 + 0x16] = $t4
                                    m.WriteU16(c.S0 + 0x16, (ushort)c.T4);
                                    // [$s0 + 0x14] = $a3
                                    m.WriteU16(c.S0 + 0x14, (ushort)c.A3);
                                    // [$s0 + 0x2c] = $a3
                                    m.WriteU16(c.S0 + 0x2C, (ushort)c.A3);
                                    // [$s0 + 0x22] = $t3
                                    m.WriteU16(c.S0 + 0x22, (ushort)c.T3);
                                    // [$s0 + 0x2e] = $t3
                                    m.WriteU16(c.S0 + 0x2E, (ushort)c.T3);
                                    // [$s0 + 0xc] = 0
                                    m.WriteU8(c.S0 + 0xC, (byte)0);
                                    // [$s0 + 0x24] = 0
                                    m.WriteU8(c.S0 + 0x24, (byte)0);
                                    // [$s0 + 0x19] = 0
                                    m.WriteU8(c.S0 + 0x19, (byte)0);
                                    // [$s0 + 0xd] = 0
                                    m.WriteU8(c.S0 + 0xD, (byte)0);
                                    // [$s0 + 0x30] = $t2
                                    m.WriteU8(c.S0 + 0x30, (byte)c.T2);
                                    // [$s0 + 0x18] = $t2
                                    m.WriteU8(c.S0 + 0x18, (byte)c.T2);
                                    // [$s0 + 0x31] = $t1
                                    m.WriteU8(c.S0 + 0x31, (byte)c.T1);
                                    // [$s0 + 0x25] = $t1
                                    m.WriteU8(c.S0 + 0x25, (byte)c.T1);
                                    // [$s0 + 0x4] = $t0
                                    m.WriteU8(c.S0 + 0x4, (byte)c.T0);
                                    // [$s0 + 0x5] = $t0
                                    m.WriteU8(c.S0 + 0x5, (byte)c.T0);

                                    // Both passes store 0xA8 in byte 6 first. On the second pass
                                    // bytes 4, 5 and 6 are then cleared. The 32-bit read of +4
                                    // below must come after these byte writes, because it copies
                                    // bytes 4 to 7 as one word into 0x10, 0x1C and 0x28. So the
                                    // first element spreads 0x78, 0x78, 0xA8 and the second
                                    // spreads zeros.
                                    if (c.A2 == 0) {
                                        // [$s0 + 0x6] = $v0
                                        m.WriteU8(c.S0 + 0x6, (byte)c.V0);
                                    }
                                    else {
                                        // [$s0 + 0x6] = $v0
                                        m.WriteU8(c.S0 + 0x6, (byte)c.V0);
                                        // [$s0 + 0x5] = 0
                                        m.WriteU8(c.S0 + 0x5, (byte)0);
                                        // [$s0 + 0x6] = 0
                                        m.WriteU8(c.S0 + 0x6, (byte)0);
                                        // [$s0 + 0x4] = 0
                                        m.WriteU8(c.S0 + 0x4, (byte)0);
                                    }
                                    // $v1 = [$s0 + 0x4]
                                    c.V1 = m.ReadU32(c.S0 + 0x4);
                                    // $a0 = [$s0 + 0x4]
                                    c.A0 = m.ReadU32(c.S0 + 0x4);
                                    // $a1 = [$s0 + 0x4]
                                    c.A1 = m.ReadU32(c.S0 + 0x4);
                                    // $v0 = $a3 - $a2
                                    c.V0 = c.A3 - c.A2;
                                    // [$s0 + 0x26] = $v0
                                    m.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                                    // $v0 = 4
                                    c.V0 = 0x4;
                                    // [$s0 + 0x32] = $v0
                                    m.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                                    // [$s0 + 0x10] = $v1
                                    m.WriteU32(c.S0 + 0x10, c.V1);
                                    // [$s0 + 0x1c] = $a0
                                    m.WriteU32(c.S0 + 0x1C, c.A0);

                                    // The second element's 0x32 ends as 0x1D and the first keeps
                                    // 4. Offset 0x26 above got 0xC0 − A2, which is 0xC0 and then
                                    // 0xBF.
                                    if (c.A2 == 0) {
                                        // [$s0 + 0x28] = $a1
                                        m.WriteU32(c.S0 + 0x28, c.A1);
                                    }
                                    else {
                                        // [$s0 + 0x28] = $a1
                                        m.WriteU32(c.S0 + 0x28, c.A1);
                                        // $v0 = 0x1d
                                        c.V0 = 0x1D;
                                        // [$s0 + 0x32] = $v0
                                        m.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                                    }
                                    // $s0 = [$s0]
                                    c.S0 = m.ReadU32(c.S0);
                                    // $a2 = $a2 + 1
                                    c.A2 = c.A2 + 0x1;
                                    // $v0 = $a2 < 2
                                    c.V0 = ((int)c.A2 < (int)0x2) ? 1u : 0;
                                    if (c.V0 == 0) {
                                        break;
                                    }
                                    // $v0 = 0x11
                                    c.V0 = 0x11;
                                }
                                // $v0 = 0x11
                                c.V0 = 0x11;
                                // $a0 = $s0
                                c.A0 = c.S0;
                                // [$s1 + 0x88] = $s0
                                m.WriteU32(c.S1 + 0x88, c.S0);
                                // $ra = 0x801c3ccc
                                c.RA = 0x801C3CCC;
                                // jal TE3_UnkPolyFunc2
                                TE3_UnkPolyFunc2(c, m);
                                // $a3 = 0x1a
                                c.A3 = 0x1A;
                                // [$s0 + 0xc] = 0
                                m.WriteU8(c.S0 + 0xC, (byte)0);
                                // $v1 = [$s0 + 0xc]
                                c.V1 = m.ReadU8(c.S0 + 0xC);
                                // $t0 = 0x10
                                c.T0 = 0x10;
                                // [$s0 + 0x18] = $t0
                                m.WriteU8(c.S0 + 0x18, (byte)c.T0);
                                // $a0 = [$s0 + 0x18]
                                c.A0 = m.ReadU8(c.S0 + 0x18);
                                // $v0 = 0x19e
                                c.V0 = 0x19E;
                                // [$s0 + 0xe] = $v0
                                m.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                                // $v0 = 0x50
                                c.V0 = 0x50;
                                // [$s0 + 0x25] = $v0
                                m.WriteU8(c.S0 + 0x25, (byte)c.V0);
                                // [$s0 + 0x31] = $v0
                                m.WriteU8(c.S0 + 0x31, (byte)c.V0);
                                // $v0 = [$s0]
                                c.V0 = m.ReadU32(c.S0);
                                // $a2 = 0x40
                                c.A2 = 0x40;
                                // [$s0 + 0x1a] = $a3
                                m.WriteU16(c.S0 + 0x1A, (ushort)c.A3);
                                // [$s0 + 0xd] = $a2
                                m.WriteU8(c.S0 + 0xD, (byte)c.A2);
                                // [$s0 + 0x19] = $a2
                                m.WriteU8(c.S0 + 0x19, (byte)c.A2);
                                // [$s0 + 0x24] = $v1
                                m.WriteU8(c.S0 + 0x24, (byte)c.V1);
                                // $v1 = 0xe
                                c.V1 = 0xE;
                                // [$s0 + 0x30] = $a0
                                m.WriteU8(c.S0 + 0x30, (byte)c.A0);
                                // [$v0 + 0x1c] = $v1
                                m.WriteU16(c.V0 + 0x1C, (ushort)c.V1);
                                // $v0 = [$s0]
                                c.V0 = m.ReadU32(c.S0);
                                // $a1 = 8
                                c.A1 = 0x8;
                                // [$v0 + 0x1e] = $v1
                                m.WriteU16(c.V0 + 0x1E, (ushort)c.V1);
                                // $v1 = [$s0]
                                c.V1 = m.ReadU32(c.S0);
                                // $v0 = 0x80
                                c.V0 = 0x80;
                                // [$v1 + 0x2a] = $v0
                                m.WriteU8(c.V1 + 0x2A, (byte)c.V0);
                                // $v0 = 0xc0
                                c.V0 = 0xC0;
                                // [$s0 + 0x26] = $v0
                                m.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                                // [$s0 + 0x32] = $a1
                                m.WriteU16(c.S0 + 0x32, (ushort)c.A1);
                                // $s0 = [$s0]
                                c.S0 = m.ReadU32(c.S0);
                                // $s0 = [$s0]
                                c.S0 = m.ReadU32(c.S0);
                                // [$s1 + 0x84] = $s0
                                m.WriteU32(c.S1 + 0x84, c.S0);
                                // [$s0 + 0xc] = 0
                                m.WriteU8(c.S0 + 0xC, (byte)0);
                                // $v1 = [$s0 + 0xc]
                                c.V1 = m.ReadU8(c.S0 + 0xC);
                                // [$s0 + 0x18] = $a2
                                m.WriteU8(c.S0 + 0x18, (byte)c.A2);
                                // $a0 = [$s0 + 0x18]
                                c.A0 = m.ReadU8(c.S0 + 0x18);
                                // $v0 = 3
                                c.V0 = 0x3;
                                // [$s0 + 0x7] = $v0
                                m.WriteU8(c.S0 + 0x7, (byte)c.V0);
                                // $v0 = 0x15f
                                c.V0 = 0x15F;
                                // [$s0 + 0xe] = $v0
                                m.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                                // $v0 = 0xc0
                                c.V0 = 0xC0;
                                // [$s0 + 0x1a] = $a3
                                m.WriteU16(c.S0 + 0x1A, (ushort)c.A3);
                                // [$s0 + 0xd] = $v0
                                m.WriteU8(c.S0 + 0xD, (byte)c.V0);
                                // [$s0 + 0x24] = $v1
                                m.WriteU8(c.S0 + 0x24, (byte)c.V1);
                                // [$s0 + 0x30] = $a0
                                m.WriteU8(c.S0 + 0x30, (byte)c.A0);
                                // [$s0 + 0x19] = $v0
                                m.WriteU8(c.S0 + 0x19, (byte)c.V0);
                                // $v0 = 0xff
                                c.V0 = 0xFF;
                                // [$s0 + 0x25] = $v0
                                m.WriteU8(c.S0 + 0x25, (byte)c.V0);
                                // [$s0 + 0x31] = $v0
                                m.WriteU8(c.S0 + 0x31, (byte)c.V0);
                                // $v0 = 0x9b
                                c.V0 = 0x9B;
                                // [$s0 + 0xa] = $v0
                                m.WriteU16(c.S0 + 0xA, (ushort)c.V0);
                                // [$s0 + 0x16] = $v0
                                m.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                                // $v0 = 0xf8
                                c.V0 = 0xF8;
                                // [$s0 + 0x14] = $v0
                                m.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                                // [$s0 + 0x2c] = $v0
                                m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                                // $v0 = 0xc6
                                c.V0 = 0xC6;
                                // [$s0 + 0x22] = $v0
                                m.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                                // [$s0 + 0x2e] = $v0
                                m.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
                                // $v0 = 0x28
                                c.V0 = 0x28;
                                // [$s0 + 0x4] = $t0
                                m.WriteU8(c.S0 + 0x4, (byte)c.T0);
                                // [$s0 + 0x5] = $v0
                                m.WriteU8(c.S0 + 0x5, (byte)c.V0);
                                // [$s0 + 0x6] = 0
                                m.WriteU8(c.S0 + 0x6, (byte)0);
                                // $v1 = [$s0 + 0x4]
                                c.V1 = m.ReadU32(c.S0 + 0x4);
                                // $v0 = 8
                                c.V0 = 0x8;
                                // [$s0 + 0x1c] = $v0
                                m.WriteU8(c.S0 + 0x1C, (byte)c.V0);
                                // $v0 = 0x38
                                c.V0 = 0x38;
                                // [$s0 + 0x1d] = 0
                                m.WriteU8(c.S0 + 0x1D, (byte)0);
                                // [$s0 + 0x1e] = $v0
                                m.WriteU8(c.S0 + 0x1E, (byte)c.V0);
                                // $a0 = [$s0 + 0x1c]
                                c.A0 = m.ReadU32(c.S0 + 0x1C);
                                // $v0 = 0xb0
                                c.V0 = 0xB0;
                                // [$s0 + 0x26] = $v0
                                m.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                                // $v0 = 0x15
                                c.V0 = 0x15;
                                // [$s0 + 0x32] = $v0
                                m.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                                // $v0 = 1
                                c.V0 = 0x1;
                                // [$s0 + 0x8] = $a1
                                m.WriteU16(c.S0 + 0x8, (ushort)c.A1);
                                // [$s0 + 0x20] = $a1
                                m.WriteU16(c.S0 + 0x20, (ushort)c.A1);
                                // [$s0 + 0x10] = $v1
                                m.WriteU32(c.S0 + 0x10, c.V1);
                                // [$s0 + 0x28] = $a0
                                m.WriteU32(c.S0 + 0x28, c.A0);
                                // [$s1 + 0x2c] = $v0
                                m.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                                // The state was just set to 1, so the sub-step dispatch runs in
                                // this same call with whatever value 0x2E holds.
                                runSubStep = true;
                            }
                        }
                    }
                }
                else {
                    // $v0 = 0x12
                    c.V0 = 0x12;

                    // State 0x12 closes the banner and ends with its removal.
                    if (c.V1 == c.V0) {
                        // $v0 = 0x20
                        c.V0 = 0x20;
                        // $v0 = [$s1 + 0x2e]
                        c.V0 = m.ReadU16(c.S1 + 0x2e);

                        // This state acts only while the sub-step at 0x2E is 0. The hold state
                        // clears it before switching here.
                        if (c.V0 != 0) {
                            // $a2 = 0
                            c.A2 = 0x0;
                        }
                        else {
                            // $a2 = 0
                            c.A2 = 0x0;
                            // $s0 = [$s1 + 0x84]
                            c.S0 = m.ReadU32(c.S1 + 0x84);
                            // $v0 = [$s0 + 0x14]
                            c.V0 = m.ReadU16(c.S0 + 0x14);
                            // $a3 = 8
                            c.A3 = 0x8;
                            // $v0 = $v0 - 4
                            c.V0 = c.V0 - 0x4;
                            // $v1 = $v0 << 0x10
                            c.V1 = c.V0 << 16;
                            // $a1 = $v1 >> 0x10
                            c.A1 = (uint)((int)c.V1 >> 16);
                            // [$s0 + 0x14] = $v0
                            m.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                            // [$s0 + 0x2c] = $v0
                            m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                            // $s0 = [$s1 + 0x7c]
                            c.S0 = m.ReadU32(c.S1 + 0x7C);
                            do {
                                // Poll for interrupts (backwards branch)
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                // $v0 = [$s0 + 0x14]
                                c.V0 = (uint)(short)m.ReadU16(c.S0 + 0x14);
                                // $v1 = $v0
                                c.V1 = c.V0;
                                // $v0 = $a1 < $v0
                                c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0;
                                // An element's 0x14 shrinks by 4, together with byte 0x18, only
                                // while it is above the 0x84 element's new 0x14 in A1. Once at or
                                // below it, the element is left as is.
                                if (c.V0 == 0) {
                                    // $v0 = $v1 - 4
                                    c.V0 = c.V1 - 0x4;
                                }
                                else {
                                    // $v0 = $v1 - 4
                                    c.V0 = c.V1 - 0x4;
                                    // [$s0 + 0x14] = $v0
                                    m.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                                    // $v1 = [$s0 + 0x14]
                                    c.V1 = (uint)(short)m.ReadU16(c.S0 + 0x14);
                                    // $a0 = [$s0 + 0x8]
                                    c.A0 = (uint)(short)m.ReadU16(c.S0 + 0x8);
                                    // $v1 = $v1 < $a0
                                    c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0;

                                    // When 0x14 falls below 0x8, offset 0x32 is also set to 8.
                                    if (c.V1 == 0) {
                                        // [$s0 + 0x2c] = $v0
                                        m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                                    }
                                    else {
                                        // [$s0 + 0x2c] = $v0
                                        m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                                        // [$s0 + 0x32] = $a3
                                        m.WriteU16(c.S0 + 0x32, (ushort)c.A3);
                                    }
                                    // $v0 = [$s0 + 0x18]
                                    c.V0 = m.ReadU8(c.S0 + 0x18);
                                    // $v0 = $v0 + 0xfc
                                    c.V0 = c.V0 + 0xFC;
                                    // [$s0 + 0x18] = $v0
                                    m.WriteU8(c.S0 + 0x18, (byte)c.V0);
                                    // [$s0 + 0x30] = $v0
                                    m.WriteU8(c.S0 + 0x30, (byte)c.V0);
                                }
                                // $s0 = [$s0]
                                c.S0 = m.ReadU32(c.S0);
                                // $a2 = $a2 + 1
                                c.A2 = c.A2 + 0x1;
                                // $v0 = $a2 < 2
                                c.V0 = ((int)c.A2 < (int)0x2) ? 1u : 0;
                            } while (c.V0 != 0);
                            // $s0 = [$s1 + 0x84]
                            c.S0 = m.ReadU32(c.S1 + 0x84);
                            // $v1 = [$s0 + 0x8]
                            c.V1 = (uint)(short)m.ReadU16(c.S0 + 0x8);
                            // $v0 = [$s0 + 0x14]
                            c.V0 = (uint)(short)m.ReadU16(c.S0 + 0x14);
                            // $v0 = $v0 < $v1
                            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
                            // The banner is destroyed once the 0x84 element's 0x14 is below its
                            // 0x8. With 0x8 at 16 and 0x14 at 240 this takes 57 calls, since 240 −
                            // 4·57 = 12.
                            if (c.V0 != 0) {
                                destroy = true;
                            }
                        }
                    }
                    else {
                        // $v0 = 0x20
                        c.V0 = 0x20;

                        // State 0x20 counts the hold time down in 0x80.
                        if (c.V1 == c.V0) {
                            // $v0 = [$s1 + 0x80]
                            c.V0 = m.ReadU16(c.S1 + 0x80);
                            // $v0 = $v0 - 1
                            c.V0 = c.V0 - 0x1;
                            // [$s1 + 0x80] = $v0
                            m.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                            // $v0 = $v0 << 0x10
                            c.V0 = c.V0 << 16;

                            // The counter is 16 bits and decremented before the test. The 0x20
                            // written by 0x801C4100 gives 32 calls, with the 32nd performing the
                            // switch.
                            if (c.V0 != 0) {
                                // $v0 = 1
                                c.V0 = 0x1;
                            }
                            else {
                                // $v0 = 1
                                c.V0 = 0x1;
                                // $at = 0x80040000
                                c.At = 0x80040000;
                                // [$at + -0x4216] = $v0
                                m.WriteU8(c.At - 0x4216, (byte)c.V0);
                                // $v0 = 0x12
                                c.V0 = 0x12;
                                // [$s1 + 0x2e] = 0
                                m.WriteU16(c.S1 + 0x2e, (ushort)0);
                                // [$s1 + 0x2c] = $v0
                                m.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
                            }
                        }
                    }
                }
            }

            // Dispatches on the sub-step at 0x2E through a five-word table.
            if (runSubStep) {
                // $v1 = [$s1 + 0x2e]
                c.V1 = m.ReadU16(c.S1 + 0x2e);
                // $v0 = $v1 < 5
                c.V0 = (c.V1 < 0x5) ? 1u : 0;

                // Sub-steps 5 and above do nothing. The value is read unsigned, so it is never
                // negative.
                if (c.V0 == 0) {
                    // $v0 = $v1 << 2
                    c.V0 = c.V1 << 2;
                }
                else {
                    // $v0 = $v1 << 2
                    c.V0 = c.V1 << 2;
                    // $at = 0x801c0000
                    c.At = 0x801C0000;
                    // $at = $at + $v0
                    c.At = c.At + c.V0;
                    // $v0 = [$at + -0x6ee4]
                    c.V0 = m.ReadU32(c.At - 0x6EE4);
                    // Only the four values tested below are handled here.
                    uint target = c.V0;

                    if (target == 0x801C3E3C || target == 0x801C3EF4) {
                        // 0x801C3E3C first resets the elements and advances the sub-step, then
                        // falls into the shared 0x801C3EF4 part below in the same call.
                        if (target == 0x801C3E3C) {
                            // $s0 = [$s1 + 0x7c]
                            c.S0 = m.ReadU32(c.S1 + 0x7C);
                            // $a2 = 0
                            c.A2 = 0x0;
                            // $t2 = 0x80
                            c.T2 = 0x80;
                            // $t1 = 0x14
                            c.T1 = 0x14;
                            // $t0 = 0x16
                            c.T0 = 0x16;
                            // $a3 = 0xb1
                            c.A3 = 0xB1;
                            // $a1 = 0xc0
                            c.A1 = 0xC0;
                            // Two passes over the elements from 0x7C. All four of 0x8, 0x14, 0x20
                            // and 0x2C get one value, 0xC0 and then 0xC3. 0xA/0x16 and 0x22/0x2E
                            // get 0xB1/0xB3 and then 0xB3/0xB5. Bytes 0xC and 0x24 are set to
                            // 0x80, the count the 0x801C3FA4 step uses.
                            while (true) {
                                // Poll for interrupts (backwards branch)
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                // $a0 = $a3
                                c.A0 = c.A3;
                                // $a3 = $a3 + 2
                                c.A3 = c.A3 + 0x2;
                                // $v0 = $a1
                                c.V0 = c.A1;
                                // [$s0 + 0xa] = $a0
                                m.WriteU16(c.S0 + 0xA, (ushort)c.A0);
                                // $v1 = [$s0 + 0xa]
                                c.V1 = m.ReadU16(c.S0 + 0xA);
                                // $a2 = $a2 + 1
                                c.A2 = c.A2 + 0x1;
                                // [$s0 + 0x14] = $v0
                                m.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                                // [$s0 + 0x2c] = $v0
                                m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                                // [$s0 + 0x20] = $v0
                                m.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                                // [$s0 + 0x8] = $v0
                                m.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                                // $v0 = $a2 < 2
                                c.V0 = ((int)c.A2 < (int)0x2) ? 1u : 0;
                                // [$s0 + 0x24] = $t2
                                m.WriteU8(c.S0 + 0x24, (byte)c.T2);
                                // [$s0 + 0xc] = $t2
                                m.WriteU8(c.S0 + 0xC, (byte)c.T2);
                                // [$s0 + 0x19] = $t1
                                m.WriteU8(c.S0 + 0x19, (byte)c.T1);
                                // [$s0 + 0xd] = $t1
                                m.WriteU8(c.S0 + 0xD, (byte)c.T1);
                                // [$s0 + 0x31] = $t0
                                m.WriteU8(c.S0 + 0x31, (byte)c.T0);
                                // [$s0 + 0x25] = $t0
                                m.WriteU8(c.S0 + 0x25, (byte)c.T0);
                                // [$s0 + 0x16] = $a0
                                m.WriteU16(c.S0 + 0x16, (ushort)c.A0);
                                // $v1 = $v1 + 2
                                c.V1 = c.V1 + 0x2;
                                // [$s0 + 0x22] = $v1
                                m.WriteU16(c.S0 + 0x22, (ushort)c.V1);
                                // [$s0 + 0x2e] = $v1
                                m.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
                                // $s0 = [$s0]
                                c.S0 = m.ReadU32(c.S0);
                                if (c.V0 == 0) {
                                    break;
                                }
                                // $a1 = $a1 + 3
                                c.A1 = c.A1 + 0x3;
                            }
                            // $a1 = $a1 + 3
                            c.A1 = c.A1 + 0x3;
                            // $s0 = [$s1 + 0x84]
                            c.S0 = m.ReadU32(c.S1 + 0x84);
                            // $v0 = 0x80
                            c.V0 = 0x80;
                            // [$s0 + 0x20] = $v0
                            m.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                            // [$s0 + 0x8] = $v0
                            m.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                            // [$s0 + 0x2c] = $v0
                            m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                            // [$s0 + 0x14] = $v0
                            m.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                            // $v0 = 0xb0
                            c.V0 = 0xB0;
                            // [$s0 + 0x16] = $v0
                            m.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                            // [$s0 + 0xa] = $v0
                            m.WriteU16(c.S0 + 0xA, (ushort)c.V0);
                            // [$s0 + 0x2e] = $v0
                            m.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
                            // [$s0 + 0x22] = $v0
                            m.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                            // $v0 = [$s1 + 0x2e]
                            c.V0 = m.ReadU16(c.S1 + 0x2e);
                            // $v0 = $v0 + 1
                            c.V0 = c.V0 + 0x1;
                            // [$s1 + 0x2e] = $v0
                            m.WriteU16(c.S1 + 0x2e, (ushort)c.V0);
                        }
                        // $s0 = [$s1 + 0x84]
                        c.S0 = m.ReadU32(c.S1 + 0x84);
                        // $v0 = [$s0 + 0xa]
                        c.V0 = (uint)(short)m.ReadU16(c.S0 + 0xA);
                        // $v1 = $v0
                        c.V1 = c.V0;
                        // $v0 = $v0 < 0x9c
                        c.V0 = ((int)c.V0 < (int)0x9C) ? 1u : 0;

                        // The 0x84 element grows 4 per call in each direction, 0xA down and 0x22
                        // up, until 0xA drops below 0x9C. Starting from 0xB0, 0xA goes 176 → 152
                        // over six calls while 0x22 reaches 200. A0 = 1 records that something
                        // moved.
                        if (c.V0 != 0) {
                            // $a0 = 0
                            c.A0 = 0x0;
                        }
                        else {
                            // $a0 = 0
                            c.A0 = 0x0;
                            // $a0 = 1
                            c.A0 = 0x1;
                            // $v0 = [$s0 + 0x22]
                            c.V0 = m.ReadU16(c.S0 + 0x22);
                            // $v1 = $v1 - 4
                            c.V1 = c.V1 - 0x4;
                            // [$s0 + 0xa] = $v1
                            m.WriteU16(c.S0 + 0xA, (ushort)c.V1);
                            // [$s0 + 0x16] = $v1
                            m.WriteU16(c.S0 + 0x16, (ushort)c.V1);
                            // $v0 = $v0 + 4
                            c.V0 = c.V0 + 0x4;
                            // [$s0 + 0x22] = $v0
                            m.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                            // [$s0 + 0x2e] = $v0
                            m.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
                        }
                        // $v0 = [$s0 + 0x8]
                        c.V0 = (uint)(short)m.ReadU16(c.S0 + 0x8);
                        // $v1 = $v0
                        c.V1 = c.V0;
                        // $v0 = $v0 < 0x11
                        c.V0 = ((int)c.V0 < (int)0x11) ? 1u : 0;

                        // 0x8 drops 8 and 0x14 rises 8 per call until 0x8 is below 0x11. From 0x80
                        // this takes 14 calls, ending at 0x8 = 16 and 0x14 = 240, and OR-ing 1
                        // keeps any earlier move flag.
                        if (c.V0 != 0) {
                            // $v0 = $a0 & 0xff
                            c.V0 = c.A0 & 0xFF;
                        }
                        else {
                            // $v0 = $a0 & 0xff
                            c.V0 = c.A0 & 0xFF;
                            // $a0 = $a0 | 1
                            c.A0 = c.A0 | 0x1;
                            // $v0 = [$s0 + 0x14]
                            c.V0 = m.ReadU16(c.S0 + 0x14);
                            // $v1 = $v1 - 8
                            c.V1 = c.V1 - 0x8;
                            // [$s0 + 0x8] = $v1
                            m.WriteU16(c.S0 + 0x8, (ushort)c.V1);
                            // [$s0 + 0x20] = $v1
                            m.WriteU16(c.S0 + 0x20, (ushort)c.V1);
                            // $v0 = $v0 + 8
                            c.V0 = c.V0 + 0x8;
                            // [$s0 + 0x14] = $v0
                            m.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                            // [$s0 + 0x2c] = $v0
                            m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                            // $v0 = $a0 & 0xff
                            c.V0 = c.A0 & 0xFF;
                        }

                        // A0 stays 0 only when neither bound moved this call. Then the sub-step
                        // advances, and 0x32 is set to 0x15 on the second 0x7C element and to 0x35
                        // on the element at 0x88.
                        if (c.V0 == 0) {
                            // $v0 = [$s1 + 0x2e]
                            c.V0 = m.ReadU16(c.S1 + 0x2e);
                            // $s0 = [$s1 + 0x7c]
                            c.S0 = m.ReadU32(c.S1 + 0x7C);
                            // $v0 = $v0 + 1
                            c.V0 = c.V0 + 0x1;
                            // [$s1 + 0x2e] = $v0
                            m.WriteU16(c.S1 + 0x2e, (ushort)c.V0);
                            // $s0 = [$s0]
                            c.S0 = m.ReadU32(c.S0);
                            // $v0 = 0x15
                            c.V0 = 0x15;
                            // [$s0 + 0x32] = $v0
                            m.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            // $s0 = [$s1 + 0x88]
                            c.S0 = m.ReadU32(c.S1 + 0x88);
                            // $v0 = 0x35
                            c.V0 = 0x35;
                            // [$s0 + 0x32] = $v0
                            m.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        }
                    }
                    else if (target == 0x801C3FA4) {
                        // $s0 = [$s1 + 0x7c]
                        c.S0 = m.ReadU32(c.S1 + 0x7C);
                        // $a2 = 0
                        c.A2 = 0x0;
                        // $a2 = $a2 + 1
                        c.A2 = c.A2 + 0x1;
                        // A2 starts at 1, so the check after the first pass lets exactly one more
                        // pass run. Both elements from 0x7C are moved.
                        while (true) {
                            // Poll for interrupts (backwards branch)
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            // $v0 = [$s0 + 0xc]
                            c.V0 = m.ReadU8(c.S0 + 0xC);
                            // $v1 = [$s0 + 0x8]
                            c.V1 = m.ReadU16(c.S0 + 0x8);
                            // $a0 = [$s0 + 0xa]
                            c.A0 = m.ReadU16(c.S0 + 0xA);
                            // $v0 = $v0 + 0xf8
                            c.V0 = c.V0 + 0xF8;
                            // $v1 = $v1 - 8
                            c.V1 = c.V1 - 0x8;
                            // [$s0 + 0xc] = $v0
                            m.WriteU8(c.S0 + 0xC, (byte)c.V0);
                            // [$s0 + 0x24] = $v0
                            m.WriteU8(c.S0 + 0x24, (byte)c.V0);
                            // $v0 = $a2 < 2
                            c.V0 = ((int)c.A2 < (int)0x2) ? 1u : 0;
                            // [$s0 + 0x8] = $v1
                            m.WriteU16(c.S0 + 0x8, (ushort)c.V1);
                            // [$s0 + 0x20] = $v1
                            m.WriteU16(c.S0 + 0x20, (ushort)c.V1);
                            // $v1 = [$s0 + 0x8]
                            c.V1 = m.ReadU16(c.S0 + 0x8);
                            // $s0 = [$s0]
                            c.S0 = m.ReadU32(c.S0);
                            // V1 and A0 hold the second element's 0x8 (after its move) and 0xA.
                            // They are copied into the element linked after the one at 0x88 before
                            // 0x801D289C is called.
                            if (c.V0 == 0) {
                                break;
                            }
                            // $a2 = $a2 + 1
                            c.A2 = c.A2 + 0x1;
                        }
                        // $a2 = $a2 + 1
                        c.A2 = c.A2 + 0x1;
                        // $s0 = [$s1 + 0x88]
                        c.S0 = m.ReadU32(c.S1 + 0x88);
                        // $v0 = [$s0]
                        c.V0 = m.ReadU32(c.S0);
                        // [$v0 + 0x14] = $v1
                        m.WriteU16(c.V0 + 0x14, (ushort)c.V1);
                        // $v0 = [$s0]
                        c.V0 = m.ReadU32(c.S0);
                        // [$v0 + 0xa] = $a0
                        m.WriteU16(c.V0 + 0xA, (ushort)c.A0);
                        // $v1 = [$s0]
                        c.V1 = m.ReadU32(c.S0);
                        // $v0 = [$v1 + 0x1a]
                        c.V0 = m.ReadU16(c.V1 + 0x1A);
                        // $a0 = $s0
                        c.A0 = c.S0;
                        // $v0 = $v0 - 0x80
                        c.V0 = c.V0 - 0x80;
                        // [$v1 + 0x1a] = $v0
                        m.WriteU16(c.V1 + 0x1A, (ushort)c.V0);
                        // $ra = 0x801c4024
                        c.RA = 0x801C4024;
                        // jal 0x801d289c
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D289C);
                        // $s0 = [$s1 + 0x7c]
                        c.S0 = m.ReadU32(c.S1 + 0x7C);
                        // $v0 = [$s0 + 0xc]
                        c.V0 = m.ReadU8(c.S0 + 0xC);

                        // Advances to sub-step 3 only when the first element's byte 0xC is exactly
                        // 0. It falls by 8 per call and wraps as a byte, so it hits 0 only from a
                        // multiple of 8. From the 0x80 written by 0x801C3E3C, that takes 16 calls.
                        if (c.V0 != 0) {
                            // $v0 = 3
                            c.V0 = 0x3;
                        }
                        else {
                            // $v0 = 3
                            c.V0 = 0x3;
                            // [$s1 + 0x2e] = $v0
                            m.WriteU16(c.S1 + 0x2e, (ushort)c.V0);
                        }
                    }
                    else if (target == 0x801C4044) {
                        // $a0 = [$s1 + 0x88]
                        c.A0 = m.ReadU32(c.S1 + 0x88);
                        // $a1 = 4
                        c.A1 = 0x4;
                        // $ra = 0x801c4050
                        c.RA = 0x801C4050;
                        // jal TE3_PrimDecreaseBrightness
                        TE3_PrimDecreaseBrightness(c, m);
                        // $v0 = 0x80040000
                        c.V0 = 0x80040000;
                        // $v0 = [$v0 + -0x37ac]
                        c.V0 = m.ReadU32(c.V0 - 0x37AC);
                        // $v0 = $v0 & 1
                        c.V0 = c.V0 & 0x1;
                        // The rows only change on calls where bit 0 of the word at 0x80040000 −
                        // 0x37AC is clear. The brightness call above runs on every call.
                        if (c.V0 != 0) {
                            // $a2 = 4
                            c.A2 = 0x4;
                        }
                        else {
                            // $a2 = 4
                            c.A2 = 0x4;
                            // $s0 = [$s1 + 0x7c]
                            c.S0 = m.ReadU32(c.S1 + 0x7C);
                            // $a1 = 0xc4
                            c.A1 = 0xC4;
                            // $a0 = 0x9d
                            c.A0 = 0x9D;
                            // Two passes: A0 takes 0x9D then 0x9F, and A1 takes 0xC4 then 0xC6, so
                            // each element has its own bounds. These are the 0xA and 0x22 values
                            // the build step first gave both elements.
                            do {
                                // Poll for interrupts (backwards branch)
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                // $v0 = [$s0 + 0xa]
                                c.V0 = (uint)(short)m.ReadU16(c.S0 + 0xA);
                                // $v0 = $a0 < $v0
                                c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0;
                                // Once an element's 0xA is no longer above its bound, the sub-step
                                // is set to 4, but the loop still finishes both elements. From the
                                // rows 0x801C3E3C writes, both elements reach their bound after 20
                                // steps. Byte 0xD then falls from 0x14 to exactly 0.
                                if (c.V0 != 0) {
                                    // $v0 = [$s0 + 0xd]
                                    c.V0 = m.ReadU8(c.S0 + 0xD);
                                    // $v1 = [$s0 + 0xa]
                                    c.V1 = m.ReadU16(c.S0 + 0xA);
                                    // $v0 = $v0 - 1
                                    c.V0 = c.V0 - 0x1;
                                    // $v1 = $v1 - 1
                                    c.V1 = c.V1 - 0x1;
                                    // [$s0 + 0xd] = $v0
                                    m.WriteU8(c.S0 + 0xD, (byte)c.V0);
                                    // [$s0 + 0x19] = $v0
                                    m.WriteU8(c.S0 + 0x19, (byte)c.V0);
                                    // [$s0 + 0xa] = $v1
                                    m.WriteU16(c.S0 + 0xA, (ushort)c.V1);
                                    // [$s0 + 0x16] = $v1
                                    m.WriteU16(c.S0 + 0x16, (ushort)c.V1);
                                }
                                else {
                                    // [$s1 + 0x2e] = $a2
                                    m.WriteU16(c.S1 + 0x2e, (ushort)c.A2);
                                }
                                // $v0 = [$s0 + 0x22]
                                c.V0 = (uint)(short)m.ReadU16(c.S0 + 0x22);
                                // $v0 = $v0 < $a1
                                c.V0 = ((int)c.V0 < (int)c.A1) ? 1u : 0;

                                // 0x22 and byte 0x25 each step up by one while 0x22 is below A1.
                                // From 0xB3 to 0xC4 is 17 steps, which brings byte 0x25 from 0x16
                                // to 0x27, the value the build step wrote.
                                if (c.V0 == 0) {
                                    // $a1 = $a1 + 2
                                    c.A1 = c.A1 + 0x2;
                                }
                                else {
                                    // $a1 = $a1 + 2
                                    c.A1 = c.A1 + 0x2;
                                    // $v0 = [$s0 + 0x25]
                                    c.V0 = m.ReadU8(c.S0 + 0x25);
                                    // $v1 = [$s0 + 0x22]
                                    c.V1 = m.ReadU16(c.S0 + 0x22);
                                    // $v0 = $v0 + 1
                                    c.V0 = c.V0 + 0x1;
                                    // $v1 = $v1 + 1
                                    c.V1 = c.V1 + 0x1;
                                    // [$s0 + 0x25] = $v0
                                    m.WriteU8(c.S0 + 0x25, (byte)c.V0);
                                    // [$s0 + 0x31] = $v0
                                    m.WriteU8(c.S0 + 0x31, (byte)c.V0);
                                    // [$s0 + 0x22] = $v1
                                    m.WriteU16(c.S0 + 0x22, (ushort)c.V1);
                                    // [$s0 + 0x2e] = $v1
                                    m.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
                                }
                                // $s0 = [$s0]
                                c.S0 = m.ReadU32(c.S0);
                                // $a0 = $a0 + 2
                                c.A0 = c.A0 + 0x2;
                                // $v0 = $a0 < 0xa1
                                c.V0 = ((int)c.A0 < (int)0xA1) ? 1u : 0;
                            } while (c.V0 != 0);
                        }
                    }
                    else if (target == 0x801C4100) {
                        // $v0 = 0x20
                        c.V0 = 0x20;
                        // [$s1 + 0x2c] = $v0
                        m.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                        // [$s1 + 0x80] = $v0
                        m.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                    }
                    else {
                        // jr $v0
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        // Any table value other than the four handled above is handed to the
                        // dispatcher, and this method returns at once. The destroy check and
                        // everything after it do not run for this call.
                        return;
                    }
                }
            }

            // The entity is destroyed only after all other writes for this call are done.
            if (destroy) {
                // $a0 = $s1
                c.A0 = c.S1;
                // $ra = 0x801c41d4
                c.RA = 0x801C41D4;
                // jal TE3_DestroyEntity
                TE3_DestroyEntity(c, m);
            }

            // $ra = [$sp + 0x108]
            c.RA = m.ReadU32(c.SP + 0x108);
            // $s1 = [$sp + 0x104]
            c.S1 = m.ReadU32(c.SP + 0x104);
            // $s0 = [$sp + 0x100]
            c.S0 = m.ReadU32(c.SP + 0x100);
            // SP increment 0x110
            c.SP += 0x110;
        }
    }
}
