using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_dra {
    /// <summary>
    /// Slot A0 reloads its weapon only when its entry in the word array at 0x80097C00 differs from
    /// the word at 0x8013905C + slot*4. After the handler call, the slot's effect entities are
    /// destroyed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitWeapon(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x28;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        c.A1 = c.S0 << 2;
        c.V1 = 0x8009_0000U;
        c.V1 = mem.ReadU32((uint)((ulong)c.V1) + 0x7C0C);
        c.V0 = 25;
        mem.WriteU32(c.SP + 0x24, c.RA);
        mem.WriteU32(c.SP + 0x20, c.S4);
        mem.WriteU32(c.SP + 0x1c, c.S3);
        mem.WriteU32(c.SP + 0x18, c.S2);
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.At = 0x8009_0000U;
        c.At += c.A1;
        c.A0 = mem.ReadU32((uint)((ulong)c.At) + 0x7C00);
        // When the word at 0x80097C0C equals 25, item 0xD8 stands in for the slot's own item, both
        // for the comparison and for the record lookup.
        if (c.V1 == c.V0) {
            c.A0 = 0xD8;
        }
        c.At = 0x8014_0000U;
        c.At += c.A1;
        c.V0 = mem.ReadU32((uint)((ulong)c.At) - 0x6FA4);
        if (c.A0 != c.V0) {
            // Slot 0 calls through the pointer at 0x8017A01C and every other slot through
            // 0x8017D01C. Either way A0 is the byte read from the item's record.
            if (c.S0 != 0) {
                c.V0 = c.A0 << 1;
                c.V1 = 0x8018_0000U;
                c.V1 = mem.ReadU32((uint)((ulong)c.V1) - 0x2FE4);
            } else {
                c.V0 = c.A0 << 1;
                c.V1 = 0x8018_0000U;
                c.V1 = mem.ReadU32((uint)((ulong)c.V1) - 0x5FE4);
            }
            // This multiplies by 52 in steps: x*2+x = 3x, shifted is 12x, plus x is 13x, shifted
            // is 52x. Item 3 reads the byte at 0x800A4B14 + 156.
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.At = 0x800A_0000U;
            c.At += c.V0;
            c.A0 = mem.ReadU8((uint)((ulong)c.At) + 0x4B14);
            c.S1 = 0x8007_0000U;
            c.S1 += 0x33D8;
            c.S2 = 0;
            // S3 is slot*16 and S4 is the inclusive upper bound. Slot 0 clears IDs 0xE0..0xEF and
            // slot 1 clears 0xF0..0xFF.
            c.S3 = c.S0 << 4;
            c.S4 = c.S3 + 0xEF;
            c.RA = 0x800F_AA90U;
            Dispatcher.Call(c, m, c.V1);
            // Walks 64 entities of 0xBC bytes starting at 0x800733D8 and tests the u16 at +0x26 of
            // each.
            while (true) {
                Interrupts.Poll(c, m);
                // S0 is reused for the ID, so from here the slot survives only in S3 and S4. The
                // caller's S0 comes back from the stack at exit.
                c.S0 = mem.ReadU16((uint)((ulong)c.S1) + 0x26);
                c.V0 = c.S3 + 0xE0;
                c.V1 = c.S0 & 0xFFFF;
                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                if (c.V0 != 0) {
                    // The subtraction wraps for IDs below 0xE8, so the unsigned "< 6" test matches
                    // only 0xE8..0xED. The 0xF8 test below matches only 0xF8..0xFD. Both ranges
                    // are cleared for every slot, whatever S3 holds.
                    c.V0 = c.S0 - 0xE8;
                } else {
                    c.V0 = c.S0 - 0xE8;
                    c.V0 = (uint)((int)c.S4 < (int)c.V1 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = c.S0 - 0xE8;
                    } else {
                        c.V0 = c.S0 - 0xE8;
                        c.A0 = c.S1;
                        c.RA = 0x800F_AABC;
                        DestroyEntity_dra(c, m);
                        c.V0 = c.S0 - 0xE8;
                    }
                }
                c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = c.S0 - 0xF8;
                } else {
                    c.V0 = c.S0 - 0xF8;
                    c.A0 = c.S1;
                    c.RA = 0x800F_AAD4;
                    DestroyEntity_dra(c, m);
                    c.V0 = c.S0 - 0xF8;
                }
                c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
                if (c.V0 == 0) {
                    c.S2 += 1;
                } else {
                    c.S2 += 1;
                    c.A0 = c.S1;
                    c.RA = 0x800F_AAEC;
                    DestroyEntity_dra(c, m);
                }
                c.V0 = (uint)((int)c.S2 < 0x40 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.S1 += 0xBC;
            }
            c.S1 += 0xBC;
        }
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.RA = mem.ReadU32(c.SP + 0x24);
        c.S4 = mem.ReadU32(c.SP + 0x20);
        c.S3 = mem.ReadU32(c.SP + 0x1c);
        c.S2 = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.SP += 0x28;
    }

    /// <summary>
    /// Starts at entity 4 (0x800736C8 = 0x800733D8 + 4*0xBC), so entities 0..3 are never touched.
    /// Destroys the ones whose ID at +0x26 is 0xD0..0xDF.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FAB1C(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = 0x8007_0000U;
        c.S0 += 0x36C8;
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = 4;
        mem.WriteU32(c.SP + 0x18, c.S2);
        c.S2 = 0xFF30;
        mem.WriteU32(c.SP + 0x1c, c.RA);
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16((uint)((ulong)c.S0) + 0x26);
            // Adding 0xFF30 and masking to 16 bits subtracts 0xD0 with wrap-around. So 0xD5 gives
            // 5 and matches, while 0xCF gives 0xFFFF and does not.
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 & 0xFFFF;
            c.V0 = (uint)(c.V0 < 0x10 ? 1 : 0);
            if (c.V0 == 0) {
                c.S1 += 1;
            } else {
                c.S1 += 1;
                c.A0 = c.S0;
                c.RA = 0x800F_AB64;
                DestroyEntity_dra(c, m);
            }
            c.V0 = (uint)((int)c.S1 < 0x40 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.S0 += 0xBC;
        }
        c.S0 += 0xBC;
        c.RA = mem.ReadU32(c.SP + 0x1c);
        c.S2 = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }

    /// <summary>
    /// Menu records are 30 bytes long at 0x80137638; A0*16 - A0 is 15*A0, then doubled, so menu 2
    /// is at 0x80137674. The state byte is set to 1 here, 3 in MenuShow, 0 in func_800FABEC and 2
    /// in func_800FAC0C. Only hide and show also clear the byte after it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MenuHide(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V0 = c.A0 << 4;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 1;
        c.V1 = 1;
        c.At = 0x8013_0000U;
        c.At += c.V0;
        mem.WriteU8((uint)((ulong)c.At) + 0x7638, (byte)c.V1);
        c.At = 0x8013_0000U;
        c.At += c.V0;
        mem.WriteU8((uint)((ulong)c.At) + 0x7639, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MenuShow(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V0 = c.A0 << 4;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 1;
        c.V1 = 3;
        c.At = 0x8013_0000U;
        c.At += c.V0;
        mem.WriteU8((uint)((ulong)c.At) + 0x7638, (byte)c.V1);
        c.At = 0x8013_0000U;
        c.At += c.V0;
        mem.WriteU8((uint)((ulong)c.At) + 0x7639, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FABEC(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V0 = c.A0 << 4;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 1;
        c.At = 0x8013_0000U;
        c.At += c.V0;
        mem.WriteU8((uint)((ulong)c.At) + 0x7638, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FAC0C(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V0 = c.A0 << 4;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 1;
        c.V1 = 2;
        c.At = 0x8013_0000U;
        c.At += c.V0;
        mem.WriteU8((uint)((ulong)c.At) + 0x7638, (byte)c.V1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FAC30(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.At = 0x8013_0000U;
        mem.WriteU32((uint)((ulong)c.At) + 0x7844, 0);
        c.At = 0x8013_0000U;
        mem.WriteU32((uint)((ulong)c.At) + 0x7848, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FAC48(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.S0);
        // ClearImage receives the rectangle at 0x800ACD90 and then the one 0x38 bytes later, both
        // with colour arguments 0, 0, 0.
        c.S0 = 0x800B_0000U;
        c.S0 = c.S0 - 0x3270;
        c.A0 = c.S0;
        c.A1 = 0;
        c.A2 = 0;
        mem.WriteU32(c.SP + 0x14, c.RA);
        c.A3 = 0;
        c.RA = 0x800F_AC70;
        SoTN_main.ClearImage(c, m);
        c.A0 = c.S0 + 0x38;
        c.A1 = 0;
        c.A2 = 0;
        c.A3 = 0;
        c.RA = 0x800F_AC84;
        SoTN_main.ClearImage(c, m);
        c.RA = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

#if false // Left out of the build (see README): needs func_800F9808, itself left out
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FAC98(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.RA);
        c.A0 = 2;
        c.RA = 0x800F_ACA8;
        func_800F9808(c, m);
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }
#endif

    /// <summary>
    /// Moves the cursor word at 0x8003C9B0 using the input bits at 0x80097494. Bit 2 adds one, with
    /// 6 wrapping to 0. Otherwise bit 1 subtracts one, with 0 wrapping to 6. Bit 2 wins when both
    /// are set. V0 is 1 after a move and 0 when neither bit is set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FACB8(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V1 = 0x8009_0000U;
        c.V1 = mem.ReadU16((uint)((ulong)c.V1) + 0x7494);
        c.V0 = c.V1 & 2;
        if (c.V0 != 0) {
            c.V0 = c.V1 & 1;
            c.A0 = 0x8004_0000U;
            c.A0 = c.A0 - 0x3650;
            c.V0 = mem.ReadU32(c.A0);
            c.V1 = 7;
            c.V0 = c.V0 + 1;
            if (c.V0 != c.V1) {
                mem.WriteU32(c.A0, c.V0);
            } else {
                mem.WriteU32(c.A0, c.V0);
                mem.WriteU32(c.A0, 0);
            }
            c.V0 = 1;
            return;
        }
        c.V0 = c.V1 & 1;
        c.V1 = 0xFFFF_FFFFU;
        if (c.V0 == 0) {
            c.V0 = 0;
            return;
        }
        c.A0 = 0x8004_0000U;
        c.A0 = c.A0 - 0x3650;
        c.V0 = mem.ReadU32(c.A0);
        c.V0 = c.V0 - 1;
        if (c.V0 != c.V1) {
            mem.WriteU32(c.A0, c.V0);
        } else {
            mem.WriteU32(c.A0, c.V0);
            c.V0 = 6;
            mem.WriteU32(c.A0, c.V0);
        }
        c.V0 = 1;
    }

#if false // Left out of the build (see README): needs func_800F9808, itself left out
    /// <summary>
    /// The flag at 0x80137608 is cleared first and set to 1 only when the low byte of A1 is
    /// nonzero. func_800F9808(2) runs in both cases. Only the flagged path calls func_800F99B8(A0,
    /// 2, 0) and then LoadEquipIcon(A2, A3, 0x1F), with A2 and A3 cut to 16 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FAD34(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x28;
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        c.A0 = 2;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A1;
        mem.WriteU32(c.SP + 0x18, c.S2);
        c.S2 = c.A2;
        mem.WriteU32(c.SP + 0x1c, c.S3);
        mem.WriteU32(c.SP + 0x20, c.RA);
        c.At = 0x8013_0000U;
        mem.WriteU32((uint)((ulong)c.At) + 0x7608, 0);
        c.S3 = c.A3;
        c.RA = 0x800F_AD6C;
        func_800F9808(c, m);
        c.S0 = c.S0 & 0xFF;
        c.V0 = 1;
        if (c.S0 != 0) {
            c.At = 0x8013_0000U;
            mem.WriteU32((uint)((ulong)c.At) + 0x7608, c.V0);
            c.A0 = c.S1;
            c.A1 = 2;
            c.A2 = 0;
            c.RA = 0x800F_AD90;
            func_800F99B8(c, m);
            c.A0 = c.S2 & 0xFFFF;
            c.A1 = c.S3 & 0xFFFF;
            c.A2 = 0x1F;
            c.RA = 0x800F_ADA0;
            LoadEquipIcon(c, m);
        }
        c.RA = mem.ReadU32(c.SP + 0x20);
        c.S3 = mem.ReadU32(c.SP + 0x1c);
        c.S2 = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x28;
    }
#endif

#if false // Left out of the build (see README): needs func_800FAD34, itself left out
    /// <summary>
    /// Cursor positions 0 and 1 read the item's 52-byte record at 0x800A4B08: the word at +0x00 and
    /// the halfwords at +0x28 and +0x2A. Other positions read the 32-byte record at 0x800A771C: the
    /// word at +0x00 and the halfwords at +0x14 and +0x16. The word goes to A0 and the halfwords to
    /// A2 and A3. A1 = 1, so func_800FAD34 always takes its icon path. For example, item 5 at
    /// position 3 reads from 0x800A771C + 0xA0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FADC0(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V0 = 0x8004_0000U;
        c.V0 = mem.ReadU32((uint)((ulong)c.V0) - 0x3650);
        c.SP -= 0x18;
        c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
        mem.WriteU32(c.SP + 0x10, c.RA);
        if (c.V0 != 0) {
            c.V0 = 0x8004_0000U;
            c.V0 = mem.ReadU32((uint)((ulong)c.V0) - 0x3650);
            c.V0 = c.V0 << 2;
            c.At = 0x8009_0000U;
            c.At += c.V0;
            c.V1 = mem.ReadU32((uint)((ulong)c.At) + 0x7C00);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x800A_0000U;
            c.At += c.V0;
            c.A0 = mem.ReadU32((uint)((ulong)c.At) + 0x4B08);
            c.At = 0x800A_0000U;
            c.At += c.V0;
            c.A2 = mem.ReadU16((uint)((ulong)c.At) + 0x4B30);
            c.At = 0x800A_0000U;
            c.At += c.V0;
            c.A3 = mem.ReadU16((uint)((ulong)c.At) + 0x4B32);
        } else {
            c.V0 = 0x8004_0000U;
            c.V0 = mem.ReadU32((uint)((ulong)c.V0) - 0x3650);
            c.V0 = c.V0 << 2;
            c.At = 0x8009_0000U;
            c.At += c.V0;
            c.V1 = mem.ReadU32((uint)((ulong)c.At) + 0x7C00);
            c.V0 = c.V1 << 5;
            c.At = 0x800A_0000U;
            c.At += c.V0;
            c.A0 = mem.ReadU32((uint)((ulong)c.At) + 0x771C);
            c.At = 0x800A_0000U;
            c.At += c.V0;
            c.A2 = mem.ReadU16((uint)((ulong)c.At) + 0x7730);
            c.At = 0x800A_0000U;
            c.At += c.V0;
            c.A3 = mem.ReadU16((uint)((ulong)c.At) + 0x7732);
        }
        c.A1 = 1;
        c.RA = 0x800F_AE88;
        func_800FAD34(c, m);
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }
#endif

#if false // Left out of the build (see README): needs func_800FADC0, itself left out
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FAE98(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.RA);
        c.RA = 0x800F_AEA8;
        func_800FADC0(c, m);
        // func_800FAEC4 increments this same word each time it draws.
        c.V0 = 0x40;
        c.At = 0x8009_0000U;
        mem.WriteU32((uint)((ulong)c.At) + 0x78F8, c.V0);
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }
#endif

#if false // Left out of the build (see README): needs func_800FAC98, itself left out
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FAEC4(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x28;
        mem.WriteU32(c.SP + 0x1c, c.S3);
        // The fifth argument sits at the caller's SP+0x10, which is 0x38 here after the 0x28
        // frame, and only its low 16 bits are read.
        c.S3 = mem.ReadU16(c.SP + 0x38);
        mem.WriteU32(c.SP + 0x18, c.S2);
        c.S2 = c.A2;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A1;
        mem.WriteU32(c.SP + 0x14, c.S1);
        mem.WriteU32(c.SP + 0x20, c.RA);
        c.At = 0x8013_0000U;
        mem.WriteU32((uint)((ulong)c.At) + 0x760C, 0);
        c.S1 = c.A3;
        c.RA = 0x800F_AEF8;
        func_800FAC98(c, m);
        // Arguments are rotated for func_800FAD34: A2 becomes its A0, A1 keeps its place, and A3
        // and the stack value become A2 and A3. func_800F9808(2) has already run once before this
        // call and runs again inside it.
        c.A0 = c.S2;
        c.A1 = c.S0 & 0xFF;
        c.A2 = c.S1 & 0xFFFF;
        c.A3 = c.S3;
        c.RA = 0x800F_AF0C;
        func_800FAD34(c, m);
        c.V0 = 0x8009_0000U;
        c.V0 = mem.ReadU32((uint)((ulong)c.V0) + 0x78F8);
        c.V0 = c.V0 + 1;
        c.At = 0x8009_0000U;
        mem.WriteU32((uint)((ulong)c.At) + 0x78F8, c.V0);
        c.RA = mem.ReadU32(c.SP + 0x20);
        c.S3 = mem.ReadU32(c.SP + 0x1c);
        c.S2 = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x28;
    }
#endif

    /// <summary>
    /// Points the list pointer at 0x801375D8 to the buffer at 0x80084FE4 and fills it. With A0 == 0
    /// the list holds indices 0..168 in order, and the halfword at 0x8003C9C8 seeds 0x80137688 and
    /// 0x8013768C. Otherwise the seed comes from 0x8003C9CC + category*4, and only indices 0..89
    /// whose record matches the category are appended.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FAF44(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V0 = 0x8008_0000U;
        c.V0 += 0x4FE4;
        c.At = 0x8013_0000U;
        mem.WriteU32((uint)((ulong)c.At) + 0x75D8, c.V0);
        c.A1 = c.V0;
        if (c.A0 == 0) {
            c.A0 = 0;
            while (true) {
                Interrupts.Poll(c, m);
                mem.WriteU32(c.A1, c.A0);
                c.A0 += 1;
                c.V0 = (uint)((int)c.A0 < 0xA9 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A1 += 4;
            }
            c.A1 += 4;
            c.V0 = 0x8004_0000U;
            c.V0 = mem.ReadU16((uint)((ulong)c.V0) - 0x3638);
            c.At = 0x8013_0000U;
            mem.WriteU16((uint)((ulong)c.At) + 0x768C, (ushort)c.V0);
            c.At = 0x8013_0000U;
            mem.WriteU16((uint)((ulong)c.At) + 0x7688, (ushort)c.V0);
            return;
        }
        c.V0 = 0x8013_0000U;
        c.V0 = mem.ReadU32((uint)((ulong)c.V0) + 0x75D4);
        c.A0 = 0;
        c.V0 = c.V0 << 2;
        c.At = 0x8004_0000U;
        c.At += c.V0;
        c.V0 = mem.ReadU16((uint)((ulong)c.At) - 0x3634);
        c.A2 = 0;
        c.At = 0x8013_0000U;
        mem.WriteU16((uint)((ulong)c.At) + 0x768C, (ushort)c.V0);
        c.At = 0x8013_0000U;
        mem.WriteU16((uint)((ulong)c.At) + 0x7688, (ushort)c.V0);
        do {
            Interrupts.Poll(c, m);
            c.At = 0x800A_0000U;
            c.At += c.A2;
            // 0x7734 is offset +0x18 within the 32-byte record at 0x800A771C. A2 steps by 32, so
            // index 5 tests 0x800A77D4 against the category word at 0x801375D4.
            c.V1 = mem.ReadU16((uint)((ulong)c.At) + 0x7734);
            c.V0 = 0x8013_0000U;
            c.V0 = mem.ReadU32((uint)((ulong)c.V0) + 0x75D4);
            c.A2 += 0x20;
            if (c.V1 == c.V0) {
                mem.WriteU32(c.A1, c.A0);
                c.A1 += 4;
            }
            c.A0 += 1;
            c.V0 = (uint)((int)c.A0 < 0x5A ? 1 : 0);
        } while (c.V0 != 0);
    }

    /// <summary>
    /// Maintains the two flags that func_800FAC30 clears. The first is nonzero when -(s16 at
    /// 0x80137688)/12 is nonzero, that is, when that value is 12 or more away from zero. The second
    /// is nonzero when (s16 at 0x8013767C minus s16 at 0x80137688)/12 is below half of what
    /// func_800FD6C4 returns for the word at 0x801375CC. For example, 100, -20 and a count of 25
    /// give 120/12 = 10, which is below 12, so the flag is set. Setting a flag leaves an existing
    /// nonzero value unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FB004(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.A0 = 0x8013_0000U;
        c.A0 = mem.ReadU32((uint)((ulong)c.A0) + 0x75CC);
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.RA);
        c.RA = 0x800F_B01C;
        func_800FD6C4(c, m);
        c.A0 = 0x2AAA_0000U;
        c.V1 = 0x8013_0000U;
        c.V1 = (uint)(short)mem.ReadU16((uint)((ulong)c.V1) + 0x7688);
        // Multiplying by 0x2AAAAAAB, keeping HI, shifting right by 1 and subtracting the sign bit
        // divides by 12, truncating toward zero. For example, 30 gives 2, -30 gives -2 and 11
        // gives 0.
        c.A0 = c.A0 | 0xAAAB;
        c.V1 = 0 - c.V1;
        ulong mult0 = (ulong)(int)c.V1 * (ulong)(int)c.A0;
        c.LO = (uint)mult0;
        c.HI = (uint)(mult0 >> 32);
        c.A1 = c.V0;
        c.V1 = (uint)((int)c.V1 >> 31);
        c.V0 = c.HI;
        c.V0 = (uint)((int)c.V0 >> 1);
        c.V0 = c.V0 - c.V1;
        if (c.V0 != 0) {
            c.V1 = 0x8013_0000U;
            c.V1 = c.V1 + 0x7844;
            c.V0 = mem.ReadU32((uint)((ulong)c.V1) + 0);
            if (c.V0 != 0) {
                c.A0 = 0x2AAA_0000U;
            } else {
                c.A0 = 0x2AAA_0000U;
                c.V0 = 1;
                mem.WriteU32((uint)((ulong)c.V1) + 0, c.V0);
            }
        } else {
            c.At = 0x8013_0000U;
            mem.WriteU32((uint)((ulong)c.At) + 0x7844, 0);
            c.A0 = 0x2AAA_0000U;
        }
        c.V1 = 0x8013_0000U;
        c.V1 = (uint)(short)mem.ReadU16((uint)((ulong)c.V1) + 0x7688);
        c.V0 = 0x8013_0000U;
        c.V0 = (uint)(short)mem.ReadU16((uint)((ulong)c.V0) + 0x767C);
        c.A0 = c.A0 | 0xAAAB;
        c.V0 = c.V0 - c.V1;
        ulong mult1 = (ulong)(int)c.V0 * (ulong)(int)c.A0;
        c.LO = (uint)mult1;
        c.HI = (uint)(mult1 >> 32);
        c.V0 = (uint)((int)c.V0 >> 31);
        c.V1 = c.HI;
        c.V1 = (uint)((int)c.V1 >> 1);
        c.V1 = c.V1 - c.V0;
        // The sign bit is added before the shift so odd negative counts halve toward zero: 25
        // gives 12 and -25 gives -12.
        c.V0 = c.A1 >> 31;
        c.V0 = c.A1 + c.V0;
        c.V0 = (uint)((int)c.V0 >> 1);
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V1 != 0) {
            c.V1 = 0x8013_0000U;
            c.V1 = c.V1 + 0x7848;
            c.V0 = mem.ReadU32((uint)((ulong)c.V1) + 0);
            if (c.V0 != 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                mem.WriteU32((uint)((ulong)c.V1) + 0, c.V0);
            }
        } else {
            c.At = 0x8013_0000U;
            mem.WriteU32((uint)((ulong)c.At) + 0x7848, 0);
        }
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    /// <summary>
    /// The cursor at 0x8003C9B0 selects a 12-byte record at 0x800A2D98; cursor 2 is at 0x800A2DB0.
    /// Word 0 goes to 0x801375CC, word 1 to the category at 0x801375D4, and word 2 becomes the
    /// func_800FAF44 mode. func_800FAF44 must run first because it writes the value at 0x80137688
    /// that func_800FB004 reads.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FB0FC(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V1 = 0x8004_0000U;
        c.V1 = mem.ReadU32((uint)((ulong)c.V1) - 0x3650);
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.RA);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x800A_0000U;
        c.V1 = c.V1 + 0x2D98;
        c.V0 = c.V0 + c.V1;
        c.V1 = mem.ReadU32(c.V0);
        c.A1 = mem.ReadU32((uint)((ulong)c.V0) + 4);
        c.A0 = mem.ReadU32((uint)((ulong)c.V0) + 8);
        c.At = 0x8013_0000U;
        mem.WriteU32((uint)((ulong)c.At) + 0x75CC, c.V1);
        c.At = 0x8013_0000U;
        mem.WriteU32((uint)((ulong)c.At) + 0x75D4, c.A1);
        c.RA = 0x800F_B148;
        func_800FAF44(c, m);
        c.RA = 0x800F_B150;
        func_800FB004(c, m);
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    /// <summary>
    /// Swaps the bytes at base + list[A0] and base + list[A1]. The base is what GetEquipOrder
    /// returns for A2, and the list is the word array at 0x801375D8. Equal indices leave the byte
    /// unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FB160(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 0x18, c.RA);
        c.A0 = c.A2;
        c.RA = 0x800F_B180;
        GetEquipOrder(c, m);
        c.S0 = c.S0 << 2;
        c.V1 = 0x8013_0000U;
        c.V1 = mem.ReadU32((uint)((ulong)c.V1) + 0x75D8);
        c.S1 = c.S1 << 2;
        c.S0 = c.S0 + c.V1;
        c.V1 = c.S1 + c.V1;
        c.A0 = mem.ReadU32(c.S0);
        c.V1 = mem.ReadU32(c.V1);
        c.A0 = c.V0 + c.A0;
        c.V1 = c.V0 + c.V1;
        c.V1 = mem.ReadU8(c.V1);
        c.A1 = mem.ReadU8(c.A0);
        mem.WriteU8(c.A0, (byte)c.V1);
        c.V1 = 0x8013_0000U;
        c.V1 = mem.ReadU32((uint)((ulong)c.V1) + 0x75D8);
        c.S1 = c.S1 + c.V1;
        c.V1 = mem.ReadU32(c.S1);
        c.V0 = c.V0 + c.V1;
        mem.WriteU8(c.V0, (byte)c.A1);
        c.RA = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }

    /// <summary>
    /// V0 is 1 when the word at 0x801375CC is zero and A0 is 0. It is also 1 when that word is
    /// nonzero and A0 is 0, 0x1A, 0x30 or 0x39. In every other case it is 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FB1EC(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V0 = 0x8013_0000U;
        c.V0 = mem.ReadU32((uint)((ulong)c.V0) + 0x75CC);
        if (c.V0 == 0) {
            c.V0 = 0;
            if (c.A0 != 0) {
                return;
            }
        } else {
            c.V0 = 0x1A;
            if (c.A0 != c.V0) {
                if (c.A0 == 0) {
                    c.V0 = 0x30;
                } else {
                    c.V0 = 0x30;
                    if (c.A0 == c.V0) {
                        c.V0 = 0x39;
                    } else {
                        c.V0 = 0x39;
                        if (c.A0 != c.V0) {
                            c.V0 = 0;
                            return;
                        }
                        c.V0 = 0;
                    }
                }
            }
        }
        Interrupts.Poll(c, m);
        c.V0 = 1;
    }
}
