using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rbo5 {
#if false // Left out of the build (see README): needs func_us_801C5650, which nothing defines
    /// <summary>
    /// Steps through the halfword at 0x80076306. Step 0 runs once and moves to 1. Step 1 moves to 2
    /// once func_us_801C5650 returns nonzero. Step 2 counts down or reacts to input bits. Step 3
    /// reads the signed halfword at 0x8007632A. Any other step value returns without writing
    /// anything.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DopplegangerStepStone_rbo5(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // S0, S1 and RA are saved at SP+16/20/24 and restored only at the final exit, which every
        // path reaches.
        c.SP -= 32;
        a.WriteU32(c.SP + 20, c.S1);
        // S1 holds 0x80076306 for the whole method, and every step change is a halfword store
        // through it.
        c.S1 = 0x8007u << 16;
        c.S1 += 0x6306;
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU32(c.SP + 16, c.S0);
        c.V1 = a.ReadU16(c.S1);
        c.V0 = 0x1;
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        } else {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto L3;
                }
            } else {
                c.V0 = 0x2;
                if (c.V1 == c.V0) {
                    c.V0 = 0x3;
                    goto L0;
                }
                c.V0 = 0x3;
                if (c.V1 != c.V0) {
                    goto L3;
                }
                goto L1;
            }
            // Step 0 is a one-time setup. The 8 stored at 0x801D439E below is decremented once per
            // pass through step 2's input branch.
            c.RA = 0x801C8D08;
            func_us_801C68CC(c, m);
            c.RA = 0x801C8D10;
            func_us_801C6950(c, m);
            c.A0 = 0xFFFF0000;
            c.V0 = 0xFFFC0000;
            c.At = 0x8007u << 16;
            a.WriteU32(c.At + 25316, c.V0);
            c.A0 |= 0x6000;
            c.RA = 0x801C8D28;
            Dispatcher.Call(c, m, 0x801C4C20);
            c.RA = 0x801C8D30;
            func_80113E68_rbo5(c, m);
            c.V1 = 0x8004u << 16;
            // Function pointer read from 0x8003C7DC, with its argument in A0. The same slot is
            // called later with 0x644, 0x7E6, 0x608 and 0x7DD.
            c.V1 = a.ReadU32(c.V1 - 14372);
            c.V0 = 0x8161;
            c.At = 0x8007u << 16;
            a.WriteU16(c.At + 25326, (ushort)c.V0);
            c.A0 = 0x7DC;
            c.RA = 0x801C8D4C;
            Dispatcher.Call(c, m, c.V1);
            c.V0 = 0x8;
            c.At = 0x801Du << 16;
            a.WriteU16(c.At + 17310, (ushort)c.V0);
            c.V0 = 0x1;
            c.At = 0x801Du << 16;
            a.WriteU16(c.At + 17188, (ushort)0);
            a.WriteU16(c.S1, (ushort)c.V0);
            goto L3;
        }
        c.A0 = 0x1;
        c.A1 = 0x4;
        c.RA = 0x801C8D78;
        func_us_801C4A30(c, m);
        c.V0 = 0x8161;
        c.At = 0x8007u << 16;
        a.WriteU16(c.At + 25326, (ushort)c.V0);
        c.A0 = 0x20000;
        c.A0 |= 0x280;
        c.RA = 0x801C8D90;
        func_us_801C5650(c, m);
        // On a zero result the step stays at 1 and nothing after this runs, so the call repeats on
        // each later pass.
        if (c.V0 == 0) {
            c.V0 = 0xC;
            goto L3;
        }
        c.V0 = 0xC;
        c.V1 = 0x8004u << 16;
        c.V1 = a.ReadU32(c.V1 - 14400);
        c.At = 0x8007u << 16;
        a.WriteU16(c.At + 25348, (ushort)c.V0);
        c.At = 0x8007u << 16;
        a.WriteU32(c.At + 25316, 0);
        c.At = 0x8007u << 16;
        a.WriteU32(c.At + 25312, 0);
        c.A0 = 0x1;
        c.RA = 0x801C8DC0;
        Dispatcher.Call(c, m, c.V1);
        c.V0 = 0x8004u << 16;
        c.V0 = a.ReadU32(c.V0 - 14372);
        c.A0 = 0x644;
        c.RA = 0x801C8DD4;
        Dispatcher.Call(c, m, c.V0);
        c.A1 = 0x27;
        c.A0 = 0x8007u << 16;
        c.A0 = a.ReadU32(c.A0 - 15432);
        c.A2 = 0x0;
        c.RA = 0x801C8DE8;
        CreateEntFactoryFromEntity_rbo5(c, m);
        c.V0 = 0x801Du << 16;
        c.V0 = a.ReadU16(c.V0 + 17322);
        // The 0x20 countdown at 0x801D3320 is armed only when the halfword at 0x801D43AA is zero,
        // which is the same condition under which step 2 counts it down.
        if (c.V0 != 0) {
            c.V0 = 0x819E;
        } else {
            c.V0 = 0x819E;
            c.V0 = 0x20;
            c.At = 0x801Du << 16;
            a.WriteU32(c.At + 13088, c.V0);
            c.V0 = 0x819E;
        }
        c.At = 0x8007u << 16;
        a.WriteU16(c.At + 25326, (ushort)c.V0);
        c.A0 = 0x38;
        c.RA = 0x801C8E1C;
        SetDopplegangerAnim_rbo5(c, m);
        // A1 = 0x30010, built as 0x30000 | 0x10. The same id is passed at each later step change.
        c.A1 = 0x30000;
        c.A1 |= 0x10;
        c.A0 = 0x8007u << 16;
        c.A0 = a.ReadU32(c.A0 - 15432);
        c.A2 = 0x0;
        c.RA = 0x801C8E34;
        CreateEntFactoryFromEntity_rbo5(c, m);
        c.V0 = 0x2;
        a.WriteU16(c.S1, (ushort)c.V0);
        goto L3;
        // Step 2. When the halfword at 0x801D43AA is zero, it only counts down 0x801D3320.
        // Otherwise it tests bits 12-15 of the word at 0x801D430C.
        L0:
        c.V0 = 0x801Du << 16;
        c.V0 = a.ReadU16(c.V0 + 17322);
        if (c.V0 == 0) {
            c.V0 = 0x801Du << 16;
            c.V0 = a.ReadU32(c.V0 + 13088);
            c.V0 -= 0x1;
            c.At = 0x801Du << 16;
            a.WriteU32(c.At + 13088, c.V0);
            // When the countdown reaches zero, the step becomes 0x10. This method has no case for
            // 0x10, so later calls return at once.
            if (c.V0 != 0) {
                c.A0 = 0x1;
            } else {
                c.A0 = 0x1;
                c.V0 = 0x8004u << 16;
                c.V0 = a.ReadU32(c.V0 - 14372);
                c.V1 = 0x11;
                c.At = 0x8007u << 16;
                a.WriteU16(c.At + 25348, (ushort)c.V1);
                c.A0 = 0x7E6;
                c.RA = 0x801C8E90;
                Dispatcher.Call(c, m, c.V0);
                c.A1 = 0x30000;
                c.A1 |= 0x10;
                c.A0 = 0x8007u << 16;
                c.A0 = a.ReadU32(c.A0 - 15432);
                c.A2 = 0x0;
                c.RA = 0x801C8EA8;
                CreateEntFactoryFromEntity_rbo5(c, m);
                c.V0 = 0x10;
                a.WriteU16(c.S1, (ushort)c.V0);
                c.A0 = 0x1;
            }
            c.A1 = 0x4;
            c.RA = 0x801C8EBC;
            func_us_801C4A30(c, m);
            goto L3;
        }
        c.V1 = 0x801Du << 16;
        c.V1 = a.ReadU32(c.V1 + 17164);
        // 61440 is 0xF000, bits 12-15. With none of them set and A0 zero on entry, only the
        // halfword at 0x800762EE is stored.
        c.V0 = c.V1 & 61440;
        if (c.V0 == 0) {
            if (c.A0 == 0) {
                c.V0 = 0x819E;
                goto L2;
            }
            c.V0 = 0x819E;
        }
        // All four bits are set in the stored word before the rest of this branch runs.
        c.V0 = c.V1 | 0xf000;
        c.At = 0x801Du << 16;
        a.WriteU32(c.At + 17164, c.V0);
        c.V0 = 0x10;
        c.S0 = 0x8004u << 16;
        c.S0 -= 14372;
        c.At = 0x8007u << 16;
        a.WriteU16(c.At + 25386, (ushort)c.V0);
        c.V0 = 0x801Du << 16;
        c.V0 = a.ReadU16(c.V0 + 17310);
        c.V1 = a.ReadU32(c.S0);
        // Decrements the counter that step 0 set to 8, so the eighth pass through here brings it
        // to 0.
        c.V0 -= 0x1;
        c.At = 0x801Du << 16;
        a.WriteU16(c.At + 17310, (ushort)c.V0);
        c.A0 = 0x608;
        c.RA = 0x801C8F24;
        Dispatcher.Call(c, m, c.V1);
        c.V0 = 0x801Du << 16;
        c.V0 = a.ReadU16(c.V0 + 17310);
        // While the counter is nonzero, the step goes to 3 after two factory calls. At zero,
        // animation 0x3B plays, the step becomes 8 (also unhandled here), and 0x8200 is stored
        // instead of 0x819E.
        if (c.V0 != 0) {
            c.A0 = 0x1;
        } else {
            c.A0 = 0x1;
            c.A0 = 0x3B;
            c.RA = 0x801C8F40;
            SetDopplegangerAnim_rbo5(c, m);
            c.A1 = 0x30000;
            c.A1 |= 0x10;
            c.A0 = 0x8007u << 16;
            c.A0 = a.ReadU32(c.A0 - 15432);
            c.A2 = 0x0;
            c.RA = 0x801C8F58;
            CreateEntFactoryFromEntity_rbo5(c, m);
            c.V0 = a.ReadU32(c.S0);
            c.A0 = 0x7DD;
            c.RA = 0x801C8F68;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0xB;
            c.At = 0x8007u << 16;
            a.WriteU16(c.At + 25348, (ushort)c.V0);
            c.V0 = 0x8;
            a.WriteU16(c.S1, (ushort)c.V0);
            c.V0 = 0x8200;
            goto L2;
        }
        c.A1 = 0x4;
        c.RA = 0x801C8F8C;
        func_us_801C4A30(c, m);
        c.A1 = 0x30000;
        c.A1 |= 0xD;
        c.A2 = 0x0;
        c.A0 = 0x8007u << 16;
        c.A0 = a.ReadU32(c.A0 - 15432);
        c.V0 = 0x3;
        a.WriteU16(c.S1, (ushort)c.V0);
        c.RA = 0x801C8FAC;
        CreateEntFactoryFromEntity_rbo5(c, m);
        c.A1 = 0x30000;
        c.A1 |= 0x1F;
        c.A0 = 0x8007u << 16;
        c.A0 = a.ReadU32(c.A0 - 15432);
        c.A2 = 0x0;
        c.RA = 0x801C8FC4;
        CreateEntFactoryFromEntity_rbo5(c, m);
        c.V0 = 0x819E;
        goto L2;
        // Step 3. Step 2 set 0x8007632A to 0x10. A negative value returns to step 2 and clears bit
        // 2 of the byte at 0x800762F1; otherwise that bit is set.
        L1:
        c.V1 = 0x8007u << 16;
        c.V1 = (uint)(short)a.ReadU16(c.V1 + 25386);
        if ((int)c.V1 < 0) {
            c.V0 = 0x8007u << 16;
            c.V0 = a.ReadU8(c.V0 + 25329);
            c.V1 = 0x2;
            a.WriteU16(c.S1, (ushort)c.V1);
            c.V0 &= 0xFB;
            c.At = 0x8007u << 16;
            a.WriteU8(c.At + 25329, (byte)c.V0);
            c.V0 = 0x819E;
        } else {
            c.V0 = 0x8007u << 16;
            c.V0 = a.ReadU8(c.V0 + 25329);
            c.At = 0x8007u << 16;
            a.WriteU16(c.At + 25336, (ushort)0);
            c.V0 |= 0x4;
            c.At = 0x8007u << 16;
            a.WriteU8(c.At + 25329, (byte)c.V0);
            // The value indexes a halfword table at 0x801813D8. Shifting left 16 then arithmetic
            // right 20 gives floor(entry/16) with sign: 0x0035 gives 3, and 0xFFF0 gives -1.
            c.V0 = c.V1 << 1;
            c.At = 0x8018u << 16;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16(c.At + 5080);
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 20);
            c.At = 0x8007u << 16;
            a.WriteU16(c.At + 25334, (ushort)c.V0);
            // 0x800762FA gets 0x14 when that result is nonzero and 0x18 when it is zero.
            if (c.V0 != 0) {
                c.V0 = 0x14;
            } else {
                c.V0 = 0x14;
                c.V0 = 0x18;
            }
            c.At = 0x8007u << 16;
            a.WriteU16(c.At + 25338, (ushort)c.V0);
            c.V0 = 0x819E;
        }
        // Shared exit for steps 2 and 3, storing 0x819E or 0x8200 to 0x800762EE.
        L2:
        c.At = 0x8007u << 16;
        a.WriteU16(c.At + 25326, (ushort)c.V0);
        L3:
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 32;
    }
#endif

    /// <summary>
    /// Scans slots from index A0 up to, but not including, A1, with both sign-extended from 16
    /// bits. Returns in V0 the address of the first slot whose halfword at +38 is zero, or 0 if
    /// none is free or A0 &gt;= A1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetFreeEntity_rbo5(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // Slot address = 0x800733D8 + index * 188, computed as ((i*3)<<4 - i)<<2. For example,
        // index 2 gives 0x800733D8 + 376.
        c.V1 = c.A0 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        c.A2 = 0x8007u << 16;
        c.A2 = c.A2 + 13272;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V1 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
        if (c.V1 == 0) {
            c.A2 = c.V0 + c.A2;
        } else {
            c.A2 = c.V0 + c.A2;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.A2 + 38);
                if (c.V0 != 0) {
                    c.V0 = c.A0 + 1;
                } else {
                    c.V0 = c.A0 + 1;
                    c.V0 = c.A2;
                    return;
                }
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < (int)c.A1) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.A2 = c.A2 + 188;
            }
            c.A2 = c.A2 + 188;
        }
        c.V0 = 0;
    }

    /// <summary>
    /// Tests slots from A1 - 1 down to A0 inclusive, using the same layout and free test. Returns
    /// the first free address, or 0 when A1 - 1 &lt; A0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetFreeEntityReverse_rbo5(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.V1 = c.A1 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        // 0x8007331C is 0x800733D8 minus one 188-byte slot, so adding A1*188 lands on slot A1 - 1.
        // For example, A1 = 4 gives 0x800733D8 + 564, which is slot 3.
        c.V1 = 0x8007u << 16;
        c.V1 = c.V1 + 13084;
        c.A1 -= 0x1;
        c.A2 = c.A1;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = ((int)c.A1 < (int)c.A0) ? 1u : 0u;
        if (c.A1 != 0) {
            c.V1 = c.V0 + c.V1;
        } else {
            c.V1 = c.V0 + c.V1;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.V1 + 38);
                if (c.V0 != 0) {
                    c.V0 = c.A2 - 1;
                } else {
                    c.V0 = c.A2 - 1;
                    c.V0 = c.V1;
                    return;
                }
                c.A2 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
                if (c.V0 != 0) {
                    break;
                }
                c.V1 = c.V1 - 188;
            }
            c.V1 = c.V1 - 188;
        }
        c.V0 = 0;
    }

    /// <summary>
    /// Copies row A0 (4 bytes) of the table at 0x801813F8 into the first byte of each word at
    /// 0x801D3324, 0x801D3328, 0x801D332C and 0x801D3330. The other bytes of those words are
    /// untouched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80118C28_rbo5(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.A0 = c.A0 << 2;
        c.At = 0x8018u << 16;
        c.At = c.At + c.A0;
        c.V0 = a.ReadU8(c.At + 5112);
        c.At = 0x801Du << 16;
        a.WriteU8(c.At + 13092, (byte)c.V0);
        c.At = 0x8018u << 16;
        c.At = c.At + c.A0;
        c.V0 = a.ReadU8(c.At + 5113);
        c.At = 0x801Du << 16;
        a.WriteU8(c.At + 13096, (byte)c.V0);
        c.At = 0x8018u << 16;
        c.At = c.At + c.A0;
        c.V0 = a.ReadU8(c.At + 5114);
        c.At = 0x801Du << 16;
        a.WriteU8(c.At + 13100, (byte)c.V0);
        c.At = 0x8018u << 16;
        c.At = c.At + c.A0;
        c.V0 = a.ReadU8(c.At + 5115);
        c.At = 0x801Du << 16;
        a.WriteU8(c.At + 13104, (byte)c.V0);
    }

    /// <summary>
    /// Positions the primitive at A0 around (A1, A2). Its frame byte at +6 selects an 8-byte row of
    /// the table at 0x8018142C. Frame 6 returns -1 and writes nothing; otherwise the method returns
    /// 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80119E78_rbo5(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.T0 = c.A0;
        c.A3 = 0x8018u << 16;
        c.A3 = c.A3 + 5164;
        c.A0 = a.ReadU8(c.T0 + 6);
        c.V0 = c.A0 << 3;
        c.A3 = c.V0 + c.A3;
        c.V0 = (c.A0 < 3) ? 1u : 0u;
        if (c.V0 != 0) {
            // The half-size is 6 for frames 0-2 and 4 for later frames. Frame 0 at (100, 50) spans
            // x 94..106 and y 44..56.
            c.T1 = 0x6;
        } else {
            c.T1 = 0x6;
            c.T1 = 0x4;
        }
        c.V0 = 0x6;
        if (c.A0 != c.V0) {
            c.A0 = c.A1 - c.T1;
        } else {
            c.A0 = c.A1 - c.T1;
            c.V0 = 0xFFFFFFFF;
            return;
        }
        c.V0 = c.A2 - c.T1;
        c.V1 = c.A1 + c.T1;
        a.WriteU16(c.T0 + 10, (ushort)c.V0);
        a.WriteU16(c.T0 + 22, (ushort)c.V0);
        c.V0 = c.A2 + c.T1;
        a.WriteU16(c.T0 + 8, (ushort)c.A0);
        a.WriteU16(c.T0 + 20, (ushort)c.V1);
        a.WriteU16(c.T0 + 32, (ushort)c.A0);
        a.WriteU16(c.T0 + 34, (ushort)c.V0);
        a.WriteU16(c.T0 + 44, (ushort)c.V1);
        a.WriteU16(c.T0 + 46, (ushort)c.V0);
        c.V0 = a.ReadU8(c.A3);
        c.A3 = c.A3 + 1;
        a.WriteU8(c.T0 + 12, (byte)c.V0);
        c.V0 = a.ReadU8(c.A3);
        c.A3 = c.A3 + 1;
        a.WriteU8(c.T0 + 13, (byte)c.V0);
        c.V0 = a.ReadU8(c.A3);
        c.A3 = c.A3 + 1;
        a.WriteU8(c.T0 + 24, (byte)c.V0);
        c.V0 = a.ReadU8(c.A3);
        c.A3 = c.A3 + 1;
        a.WriteU8(c.T0 + 25, (byte)c.V0);
        c.V0 = a.ReadU8(c.A3);
        c.A3 = c.A3 + 1;
        a.WriteU8(c.T0 + 36, (byte)c.V0);
        c.V0 = a.ReadU8(c.A3);
        c.A3 = c.A3 + 1;
        a.WriteU8(c.T0 + 37, (byte)c.V0);
        c.V0 = a.ReadU8(c.A3);
        a.WriteU8(c.T0 + 48, (byte)c.V0);
        c.V0 = a.ReadU8(c.T0 + 18);
        c.V1 = a.ReadU8(c.A3 + 1);
        c.V0 = c.V0 + 1;
        a.WriteU8(c.T0 + 18, (byte)c.V0);
        // The counter at +18 rises on every call, and the frame advances only when the counter
        // becomes even. Starting from 0 and 0, frame 6 is reached after 12 calls, so the 13th call
        // returns -1.
        c.V0 = c.V0 & 1;
        if (c.V0 != 0) {
            a.WriteU8(c.T0 + 49, (byte)c.V1);
        } else {
            a.WriteU8(c.T0 + 49, (byte)c.V1);
            c.V0 = a.ReadU8(c.T0 + 6);
            c.V0 = c.V0 + 1;
            a.WriteU8(c.T0 + 6, (byte)c.V0);
        }
        c.V0 = 0;
    }

    /// <summary>
    /// Effect entity at A0, with its step halfword at +44. Step 0 allocates and seeds 16
    /// primitives. Step 1 keeps updating while bit 16 of the word at 0x801D434C is set and destroys
    /// the entity once that bit is clear. Later steps only update.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DopEntityHitByHoly_rbo5(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 48;
        a.WriteU32(c.SP + 28, c.S3);
        c.S3 = c.A0;
        a.WriteU32(c.SP + 44, c.RA);
        a.WriteU32(c.SP + 40, c.S6);
        a.WriteU32(c.SP + 36, c.S5);
        a.WriteU32(c.SP + 32, c.S4);
        a.WriteU32(c.SP + 24, c.S2);
        a.WriteU32(c.SP + 20, c.S1);
        a.WriteU32(c.SP + 16, c.S0);
        c.V1 = a.ReadU16(c.S3 + 44);
        if (c.V1 == 0) {
            c.V0 = 0x1;
        } else {
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.V1 = 0x10000;
                goto L0;
            }
            c.V1 = 0x10000;
            goto L2;
        }
        c.A0 = 0x4;
        c.V0 = 0x8004u << 16;
        // Calls the pointer at 0x8003C7B8 with (4, 0x10). The sign-extended result is stored at
        // +100. A result of -1 destroys the entity without ever advancing the step.
        c.V0 = a.ReadU32(c.V0 - 14408);
        c.A1 = 0x10;
        c.RA = 0x801C9328;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0xFFFFFFFF;
        if (c.V0 == c.V1) {
            a.WriteU32(c.S3 + 100, c.V0);
            goto L1;
        }
        a.WriteU32(c.S3 + 100, c.V0);
        // 0x2AAAAAAB is the multiply-high constant for dividing by 6. The extra shifts turn this
        // into r/24 and r/48, giving r % 24 and r % 48 without a divide.
        c.S6 = 0x2AAAu << 16;
        c.S6 |= 0xAAAB;
        c.V0 = 0x0880u << 16;
        c.S2 = 0;
        a.WriteU32(c.S3 + 52, c.V0);
        c.V1 = 0x8007u << 16;
        c.V1 = a.ReadU16(c.V1 + 25306);
        c.V0 = 0x8007u << 16;
        c.V0 = a.ReadU16(c.V0 + 25320);
        c.A0 = 0x8007u << 16;
        c.A0 = a.ReadU16(c.A0 + 25322);
        c.V1 = c.V1 + c.V0;
        c.S5 = c.V1;
        c.V0 = 0x8007u << 16;
        c.V0 = a.ReadU16(c.V0 + 25310);
        c.V1 = a.ReadU32(c.S3 + 100);
        c.V0 = c.V0 + c.A0;
        c.S4 = c.V0;
        // Primitive address = 0x80086FEC + index * 52, computed as ((i*3)<<2 + i)<<2.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x8008u << 16;
        c.V1 = c.V1 + 28652;
        c.S1 = c.V0 + c.V1;
        do {
            Interrupts.Poll(c, m);
            c.RA = 0x801C93AC;
            SoTN_main.rand(c, m);
            c.S0 = c.V0;
            long mult_a = unchecked((int)c.S0);
            long mult_b = unchecked((int)c.S6);
            long result = unchecked(mult_a * mult_b);
            c.LO = unchecked((uint)result);
            c.HI = unchecked((uint)(result >> 32));
            c.V0 = unchecked((uint)((int)c.S0 >> 31));
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 3;
            c.S0 = c.S0 - c.V0;
            // x = cx + r % 24 - 12, with cx taken from 0x800762DA + 0x800762E8. For example, r =
            // 100 gives cx - 8.
            c.S0 = c.S5 + c.S0;
            c.S0 = c.S0 - 12;
            c.RA = 0x801C93E0;
            SoTN_main.rand(c, m);
            long mult_a_2 = unchecked((int)c.V0);
            long mult_b_2 = unchecked((int)c.S6);
            long result_2 = unchecked(mult_a_2 * mult_b_2);
            c.LO = unchecked((uint)result_2);
            c.HI = unchecked((uint)(result_2 >> 32));
            c.V1 = unchecked((uint)((int)c.V0 >> 31));
            c.At = 0x801Du << 16;
            c.At = c.At + c.S2;
            a.WriteU16(c.At + 13108, (ushort)c.S0);
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 3);
            c.A0 = c.A0 - c.V1;
            c.V1 = c.A0 << 1;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 4;
            c.V0 = c.V0 - c.V1;
            // y = cy + r % 48 - 24, with cy taken from 0x800762DE + 0x800762EA. Each x/y pair is
            // stored at 0x801D3334 + S2.
            c.V0 = c.S4 + c.V0;
            c.V0 = c.V0 - 24;
            c.At = 0x801Du << 16;
            c.At = c.At + c.S2;
            a.WriteU16(c.At + 13110, (ushort)c.V0);
            c.V0 = 0x1B2;
            a.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.V0 = 0x1A;
            a.WriteU16(c.S1 + 26, (ushort)c.V0);
            a.WriteU8(c.S1 + 6, (byte)0);
            a.WriteU8(c.S1 + 18, (byte)0);
            a.WriteU8(c.S1 + 5, (byte)0);
            c.RA = 0x801C9444;
            SoTN_main.rand(c, m);
            // Sets a start delay of 1..8 at +17. The state byte at +5 is 0, so the update waits
            // that many passes before drawing.
            c.V0 = c.V0 & 7;
            c.V0 = c.V0 + 1;
            a.WriteU8(c.S1 + 17, (byte)c.V0);
            a.WriteU8(c.S1 + 29, (byte)0);
            c.V1 = 0x8007u << 16;
            c.V1 = a.ReadU16(c.V1 + 25340);
            c.V0 = 0x11B;
            a.WriteU16(c.S1 + 50, (ushort)c.V0);
            c.V1 = c.V1 + 4;
            a.WriteU16(c.S1 + 38, (ushort)c.V1);
            c.RA = 0x801C9470;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 1;
            // Half the primitives, chosen at random, get 0x17B at +50 instead of 0x11B.
            if (c.V0 == 0) {
                c.S2 = c.S2 + 4;
            } else {
                c.S2 = c.S2 + 4;
                c.V0 = 0x17B;
                a.WriteU16(c.S1 + 50, (ushort)c.V0);
            }
            // The next primitive comes from the word at +0. S2 runs 0..60 in steps of 4, so
            // exactly 16 list entries are walked, and the list must hold at least that many.
            c.S1 = a.ReadU32(c.S1);
            c.V0 = ((int)c.S2 < 64) ? 1u : 0u;
        } while (c.V0 != 0);
        c.V0 = a.ReadU16(c.S3 + 44);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S3 + 44, (ushort)c.V0);
        goto L2;
        L0:
        c.V0 = 0x801Du << 16;
        c.V0 = a.ReadU32(c.V0 + 17228);
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0) {
            goto L2;
        }
        L1:
        c.A0 = c.S3;
        c.RA = 0x801C94C8;
        DestroyEntity_rbo5(c, m);
        goto L5;
        L2:
        c.S0 = 0x801Du << 16;
        c.S0 += 13110;
        c.V0 = a.ReadU32(c.S3 + 100);
        c.S2 = 0;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x8008u << 16;
        c.V0 = c.V0 + 28652;
        c.S1 = c.V1 + c.V0;
        // S0 walks the y halfwords from 0x801D3336 to 0x801D3372, one per primitive. State 0
        // counts the delay down, then becomes 1. State 1 draws. State 2 and above is skipped.
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = a.ReadU8(c.S1 + 5);
            if (c.V1 == 0) {
                c.V0 = 0x1;
            } else {
                c.V0 = 0x1;
                if (c.V1 != c.V0) {
                    goto L4;
                }
                goto L3;
            }
            c.V0 = a.ReadU8(c.S1 + 17);
            c.V0 = c.V0 - 1;
            a.WriteU8(c.S1 + 17, (byte)c.V0);
            c.V0 = c.V0 & 255;
            if (c.V0 != 0) {
                goto L4;
            }
            c.V0 = a.ReadU8(c.S1 + 5);
            c.V0 = c.V0 + 1;
            a.WriteU8(c.S1 + 5, (byte)c.V0);
            goto L4;
            L3:
            c.At = 0x801Du << 16;
            c.At = c.At + c.S2;
            c.A1 = (uint)(short)a.ReadU16(c.At + 13108);
            c.A2 = (uint)(short)a.ReadU16(c.S0);
            c.A0 = c.S1;
            c.RA = 0x801C9568;
            func_80119E78_rbo5(c, m);
            // y drops by 1 after each draw, so each pass draws at the position from before the
            // decrement.
            c.V1 = a.ReadU16(c.S0);
            c.V1 = c.V1 - 1;
            c.At = 0x801Du << 16;
            c.At = c.At + c.S2;
            a.WriteU16(c.At + 13110, (ushort)c.V1);
            // A result of -1 means the frames are used up: bit 3 of +50 is set and the state moves
            // to 2. While frames remain, bit 3 is kept clear.
            if ((int)c.V0 < 0) {
                c.V1 = a.ReadU8(c.S1 + 5);
                c.V0 = a.ReadU16(c.S1 + 50);
                c.V1 = c.V1 + 1;
                c.V0 |= 0x8;
                a.WriteU16(c.S1 + 50, (ushort)c.V0);
                a.WriteU8(c.S1 + 5, (byte)c.V1);
            } else {
                c.V0 = a.ReadU16(c.S1 + 50);
                c.V0 = c.V0 & 0xFFF7;
                a.WriteU16(c.S1 + 50, (ushort)c.V0);
            }
            L4:
            c.S1 = a.ReadU32(c.S1);
            c.S0 = c.S0 + 4;
            c.V0 = 0x801Du << 16;
            c.V0 = c.V0 + 13174;
            c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.S2 = c.S2 + 4;
        }
        c.S2 = c.S2 + 4;
        L5:
        c.RA = a.ReadU32(c.SP + 44);
        c.S6 = a.ReadU32(c.SP + 40);
        c.S5 = a.ReadU32(c.SP + 36);
        c.S4 = a.ReadU32(c.SP + 32);
        c.S3 = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 48;
    }

    /// <summary>
    /// Prints the string at 0x801B2FE8 through FntPrint, passing only A0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrintDummySet_rbo5(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 24;
        a.WriteU32(c.SP + 16, c.RA);
        c.A0 = 0x801Bu << 16;
        c.A0 = c.A0 + 12264;
        c.RA = 0x801C9614;
        SoTN_main.FntPrint(c, m);
        c.RA = a.ReadU32(c.SP + 16);
        c.SP += 24;
    }
}
