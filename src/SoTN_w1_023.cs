/*
 * Runs entity and weapon update routines on an emulated register file and memory. Arguments arrive
 * in A0 and A1, and results leave in V0. Routines that call others spill RA and the S registers
 * they use to a frame taken from c.SP, and restore them before returning. The larger handlers read
 * a state halfword at entity +0x2C, run one step per call and add 1 when a step ends, so reaching
 * the last step takes many calls. They share globals: the selector word at 0x8017DCF0, the entity
 * pointer at 0x8006C3B8, and linked 52-byte nodes at 0x80086FEC indexed by entity +0x64. Every
 * loop calls Interrupts.Poll on each pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;
/// <summary>
/// All members are static and take the same register context and memory. None keeps C# state, so
/// everything a routine leaves behind is in c's registers or in emulated RAM.
/// </summary>
public static class SoTN_w1_023 {
    /// <summary>
    /// Clears the entity whose address is in A0. If bit 0x800000 of its word at +0x34 is set, the
    /// callback whose address is stored at 0x8003C7B4 runs first, with A0 set to the entity's word
    /// at +0x64. The clearing loop later erases that word, so the callback must come first. The
    /// loop then zeroes 47 words (0x2F), 188 bytes from +0x0 to +0xBB. S0 carries the entity across
    /// the callback and is restored with RA from the 0x18-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w1_023(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        // The frame holds S0 at SP+0x10 and RA at SP+0x14. Both come back before SP is raised
        // again, so the caller's S0 survives.
        c.SP -= 0x18;
        ram.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 0x14, c.RA);
        c.V0 = ram.ReadU32(c.S0 + 0x34);
        c.V1 = 0x800000;
        c.V0 &= c.V1;
        // Only bit 0x800000 matters here; other bits of +0x34 do not trigger the callback.
        if (c.V0 != 0) {
            c.V0 = 0x80040000;
            // 0x80040000 - 0x384C is 0x8003C7B4. The value read there is an address, handed to
            // Dispatcher.Call.
            c.V0 = ram.ReadU32(c.V0 - 0x384C);
            c.A0 = ram.ReadU32(c.S0 + 0x64);
            // RA is overwritten with the return point before the call. The copy saved at SP+0x14
            // is what the epilogue reloads, so the caller's return address is not lost.
            c.RA = 0x8017DDB8;
            Dispatcher.Call(c, m, c.V0);
        }
        c.A0 = c.S0;
        c.A1 = 0x2F;
        // V1 counts words written. With A1 = 0x2F the body runs for V1 = 0..46, so the last word
        // cleared sits at +0xB8.
        c.V1 = 0;
        while (true) {
            Interrupts.Poll(c, m);
            ram.WriteU32(c.A0, 0);
            c.V1 = c.V1 + 1;
            // Signed compare after the increment: when V1 reaches 47 the loop exits without
            // advancing A0 inside the loop.
            c.V0 = (uint)(((int)c.V1 < (int)c.A1) ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.A0 = c.A0 + 4;
        }
        // This step leaves A0 at entity + 0xBC, one past the cleared range; nothing in this method
        // reads it afterwards.
        c.A0 = c.A0 + 4;
        c.RA = ram.ReadU32(c.SP + 0x14);
        c.S0 = ram.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
        return;
    }

    /// <summary>
    /// Copies one 0x300-byte block into a buffer and then hands the buffer to LoadImage. A0 selects
    /// a source pointer from the word table at 0x8017DCE8; a null entry means no copy and no
    /// LoadImage call. The destination is 0x8006EDCC plus selector*0x300, where the selector is the
    /// word at 0x8017DCF0, so selectors 0 and 1 fill adjacent blocks. RA is spilled to SP+0x18
    /// because LoadImage is called directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w1_023(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.SP -= 0x20;
        c.V1 = 0x80180000;
        c.V1 = ram.ReadU32(c.V1 - 0x2310);
        // Word index into the table: A0 = 3 reads the entry at 0x8017DCE8 + 12.
        c.A0 = c.A0 << 2;
        ram.WriteU32(c.SP + 0x18, c.RA);
        c.At = 0x80180000;
        c.At += c.A0;
        c.A1 = ram.ReadU32(c.At - 0x2318);
        // V0 = (selector*2 + selector) << 8 = selector*0x300. For selector 1 the destination
        // becomes 0x8006EDCC + 0x300 = 0x8006F0CC.
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 8;
        c.V1 = 0x80070000;
        c.V1 -= 0x1234;
        // A null source leaves V1 computed but unused and falls straight to the epilogue.
        if (c.A1 == 0) {
            do {
                c.V1 = c.V0 + c.V1;
                break;
            } while (false);
        }
        else {
            c.V1 = c.V0 + c.V1;
            c.A0 = 0;
            // Copies 0x180 halfwords (0x300 bytes) one at a time, the same stride as the selector
            // offset, so blocks for different selectors do not overlap. A0 counts halfwords.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU16(c.A1 + 0x0);
                c.A1 = c.A1 + 0x2;
                c.A0 = c.A0 + 0x1;
                ram.WriteU16(c.V1 + 0x0, (ushort)c.V0);
                // Signed compare after the write: the loop exits once A0 reaches 0x180, so exactly
                // 0x180 halfwords are copied.
                c.V0 = (uint)(((int)c.A0 < 0x180) ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.V1 = c.V1 + 0x2;
            }
            c.V1 = c.V1 + 0x2;
            // Builds four halfwords at SP+0x10..SP+0x16 in the order 0, 0xF1, 0x100, 3, passed to
            // LoadImage as A0. 0x100 times 3 is 0x300 halfwords, twice the 0x180 just copied, so
            // the region from the base covers the blocks for selectors 0 and 1.
            c.V0 = 0x100;
            ram.WriteU16(c.SP + 0x14, (ushort)c.V0);
            c.V0 = 0x3;
            ram.WriteU16(c.SP + 0x16, (ushort)c.V0);
            c.V0 = 0xF1;
            c.A0 = c.SP + 0x10;
            // A1 is the buffer base 0x8006EDCC, not the selector-adjusted destination used for the
            // copy.
            c.A1 = 0x80070000;
            c.A1 -= 0x1234;
            ram.WriteU16(c.SP + 0x10, (ushort)0);
            ram.WriteU16(c.SP + 0x12, (ushort)c.V0);
            c.RA = 0x8017DE74;
            SoTN_main.LoadImage(c, m);
        }
        c.RA = ram.ReadU32(c.SP + 0x18);
        c.SP += 0x20;
        return;
    }

    /// <summary>
    /// Stores A0 into a word of the structure whose address is kept at 0x8003C788. The slot is
    /// +0x40 when the selector word at 0x8017DCF0 is zero and +0x48 otherwise. It makes no calls
    /// and uses no frame. Example: with the structure at 0x80100000 and selector 1, the store lands
    /// at 0x80100048.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w1_023(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.V1 = 0x80040000;
        c.V1 = ram.ReadU32(c.V1 - 0x3878);
        c.V0 = 0x80180000;
        c.V0 = ram.ReadU32(c.V0 - 0x2310);
        // Any nonzero selector, not just 1, picks the +0x48 slot.
        if (c.V0 == 0) {
            do {
                c.V1 = c.V1 + 0x40;
                break;
            } while (false);
        }
        else {
            c.V1 = c.V1 + 0x40;
            c.V1 = c.V1 + 0x8;
        }
        ram.WriteU32(c.V1 + 0x0, c.A0);
        return;
    }

    /// <summary>
    /// Same as SetSpriteBank1, but for the neighbouring word: +0x44 with selector zero, +0x4C
    /// otherwise. The two methods therefore never write the same slot.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w1_023(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.V1 = 0x80040000;
        c.V1 = ram.ReadU32(c.V1 - 0x3878);
        c.V0 = 0x80180000;
        c.V0 = ram.ReadU32(c.V0 - 0x2310);
        if (c.V0 == 0) {
            do {
                c.V1 = c.V1 + 0x44;
                break;
            } while (false);
        }
        else {
            c.V1 = c.V1 + 0x44;
            c.V1 = c.V1 + 0x8;
        }
        ram.WriteU32(c.V1 + 0x0, c.A0);
        return;
    }

    /// <summary>
    /// Writes the low byte of A0 to +0xAC of the entity whose address is held at 0x8006C3B8
    /// (0x80070000 - 0x3C48), and zeroes its halfwords at +0x52 and +0x50. Only the low 8 bits of
    /// A0 survive, so 0x10A stores 0x0A.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w1_023(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = ram.ReadU32(c.V0 - 0x3C48);
        ram.WriteU8(c.V0 + 0xAC, (byte)c.A0);
        // The pointer is read again from the global. With no call in between, it yields the same
        // entity.
        c.V0 = 0x80070000;
        c.V0 = ram.ReadU32(c.V0 - 0x3C48);
        ram.WriteU16(c.V0 + 0x52, (ushort)0);
        ram.WriteU16(c.V0 + 0x50, (ushort)0);
        return;
    }

    /// <summary>
    /// Moves the signed word at +0x8 of the entity pointed to by 0x8006C3B8 toward zero by A0,
    /// without crossing zero. A positive value drops by A0 and is clamped to 0 if it goes negative.
    /// A negative value rises by A0 and is clamped to 0 if it goes positive. With A0 = 0x1000,
    /// 0x3000 becomes 0x2000, 0x800 becomes 0, and -0x2800 becomes -0x1800.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateX_w1_023(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = ram.ReadU32(c.V1 - 0x3C48);
        c.V0 = ram.ReadU32(c.V1 + 0x8);
        // Signed test: zero takes the positive branch and, for a nonnegative A0, ends as 0.
        if ((int)c.V0 >= 0) {
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0) {
                do {
                    ram.WriteU32(c.V1 + 0x8, c.V0);
                    break;
                } while (false);
            }
            else {
                // The intermediate negative value is stored and then replaced by 0, so the clamped
                // value is what remains.
                ram.WriteU32(c.V1 + 0x8, c.V0);
                ram.WriteU32(c.V1 + 0x8, 0);
            }
        }
        else {
            c.V0 = c.A0 + c.V0;
            // A sum of exactly zero is kept as is; only a positive overshoot is clamped.
            if ((int)c.V0 <= 0) {
                ram.WriteU32(c.V1 + 0x8, c.V0);
            }
            else {
                ram.WriteU32(c.V1 + 0x8, c.V0);
                ram.WriteU32(c.V1 + 0x8, 0);
            }
        }
    }

    /// <summary>
    /// Same clamped approach to zero as DecelerateX, applied to the word at +0xC of the same
    /// entity. With A0 = 0x800, 0x1800 becomes 0x1000 and -0x400 becomes 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateY_w1_023(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = ram.ReadU32(c.V1 - 0x3C48);
        c.V0 = ram.ReadU32(c.V1 + 0xC);
        if ((int)c.V0 >= 0) {
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0) {
                do {
                    ram.WriteU32(c.V1 + 0xC, c.V0);
                    break;
                } while (false);
            }
            else {
                ram.WriteU32(c.V1 + 0xC, c.V0);
                ram.WriteU32(c.V1 + 0xC, 0);
            }
        }
        else {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0) {
                ram.WriteU32(c.V1 + 0xC, c.V0);
            }
            else {
                ram.WriteU32(c.V1 + 0xC, c.V0);
                ram.WriteU32(c.V1 + 0xC, 0);
            }
        }
    }

    /// <summary>
    /// Stores A0 into the word at +0x8 of the entity pointed to by 0x8006C3B8, negated when that
    /// entity's halfword at +0x14 equals exactly 1. With A0 = 0x20000 and +0x14 = 1, the stored
    /// word is 0xFFFE0000. Any other +0x14 value, including 2 or 0xFFFF, leaves A0 unchanged. A1 is
    /// overwritten with the entity address.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w1_023(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.A1 = 0x80070000;
        c.A1 = ram.ReadU32(c.A1 - 0x3C48);
        c.V1 = ram.ReadU16(c.A1 + 0x14);
        c.V0 = 0x1;
        if (c.V1 == c.V0) {
            // Two's-complement negation done in unsigned arithmetic, which wraps instead of
            // overflowing.
            c.A0 = 0u - c.A0;
        }
        ram.WriteU32(c.A1 + 0x8, c.A0);
    }

    /// <summary>
    /// Takes a mode in A0. Mode 0 always calls the routine at 0x8017DD80 on the entity at
    /// 0x80073F98. Mode 1 does the same only if the halfword at 0x80072F68 is nonzero, then clears
    /// that halfword, so a second mode-1 call does nothing. Any other mode returns without effect.
    /// The mode stays in S0 across the first call, so mode 0 cannot also fall into the mode-1
    /// branch.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w1_023(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.SP -= 0x18;
        ram.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        // RA is spilled in both branches because the epilogue reloads it either way, and only the
        // mode-0 branch calls out before the mode-1 test.
        if (c.S0 == 0) {
            ram.WriteU32(c.SP + 0x14, c.RA);
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 0x3F98;
            c.RA = 0x8017DFD8;
            Dispatcher.Call(c, m, 0x8017DD80);
        }
        else {
            ram.WriteU32(c.SP + 0x14, c.RA);
        }
        c.V0 = 0x1;
        if (c.S0 == c.V0) {
            // S0 is reused for the flag address 0x80072F68. The mode is no longer needed once this
            // branch is taken, and the saved S0 is restored at the end.
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 0x2F68;
            c.V0 = ram.ReadU16(c.S0 + 0x0);
            if (c.V0 != 0) {
                c.A0 = 0x80070000;
                c.A0 = c.A0 + 0x3F98;
                c.RA = 0x8017E00C;
                Dispatcher.Call(c, m, 0x8017DD80);
                // The flag is cleared after the call, so the callee still sees it set.
                // EntityWeaponAttack sets this flag to 1 and clears it, and
                // EntityWeaponShieldSpell calls this method with mode 1.
                ram.WriteU16(c.S0 + 0x0, (ushort)0);
            }
        }
        c.RA = ram.ReadU32(c.SP + 0x14);
        c.S0 = ram.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
        return;
    }

    /// <summary>
    /// Fills fields of the entity in A0 from a record built on the stack. The callback stored at
    /// 0x8003C7D0 is called with A0 = the selector word at 0x8017DCF0, A1 = a buffer at SP+0x10,
    /// and A2 = the sign-extended halfword at entity +0xAE. The incoming A1 is a mode kept in S1. A
    /// negative mode or one above 2 copies nothing; mode 2 copies one halfword; modes 0 and 1 copy
    /// seven fields and then call the callback stored at 0x8003C804. In every mode, +0x3C equal to
    /// 4 forces +0x40 to 0xFF.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w1_023(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        // The 0x58-byte frame holds the callee's buffer from SP+0x10 up to at least SP+0x41, S0 at
        // +0x48, S1 at +0x4C and RA at +0x50. S0 and S1 are restored on return, which
        // EntityWeaponAttack relies on.
        c.SP -= 0x58;
        ram.WriteU32(c.SP + 0x48, c.S0);
        c.S0 = c.A0;
        c.A0 = 0x80180000;
        c.A0 = ram.ReadU32(c.A0 - 0x2310);
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 0x3830);
        ram.WriteU32(c.SP + 0x4C, c.S1);
        c.S1 = c.A1;
        ram.WriteU32(c.SP + 0x50, c.RA);
        // Sign-extends the halfword, so 0xFFFF is passed as 0xFFFFFFFF.
        c.A2 = (uint)(short)ram.ReadU16(c.S0 + 0xAE);
        c.A1 = c.SP + 0x10;
        c.RA = 0x8017E058;
        Dispatcher.Call(c, m, c.V0);
        // Signed test on the mode: a negative A1 goes straight to the final +0x3C check.
        if ((int)c.S1 < 0) {
            c.V0 = (uint)(((int)c.S1 < 0x2) ? 1 : 0);
        }
        else {
            c.V0 = (uint)(((int)c.S1 < 0x2) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 0x2;
            }
            else {
                // Mode 2 goes to L0 and copies only +0x40; modes 3 and above go to L1 and copy
                // nothing.
                c.V0 = 0x2;
                if (c.S1 != c.V0) {
                    goto L1;
                }
                goto L0;
            }
            // Modes 0 and 1 copy stack offsets SP+0x18, +0x1C, +0x38, +0x2A (a byte), +0x36, +0x3A
            // and +0x40 into entity +0x40, +0x42, +0x3C, +0x49, +0x58, +0x6A and +0x32. These are
            // buffer offsets 8, 0xC, 0x28, 0x1A, 0x26, 0x2A and 0x30.
            c.V0 = ram.ReadU16(c.SP + 0x18);
            ram.WriteU16(c.S0 + 0x40, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.SP + 0x1C);
            ram.WriteU16(c.S0 + 0x42, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.SP + 0x38);
            ram.WriteU16(c.S0 + 0x3C, (ushort)c.V0);
            c.V0 = ram.ReadU8(c.SP + 0x2A);
            ram.WriteU8(c.S0 + 0x49, (byte)c.V0);
            c.V0 = ram.ReadU16(c.SP + 0x36);
            ram.WriteU16(c.S0 + 0x58, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.SP + 0x3A);
            ram.WriteU16(c.S0 + 0x6A, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.SP + 0x40);
            ram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            // 0x80040000 - 0x37FC is 0x8003C804. This callback runs after the copy, so it sees the
            // new fields.
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x37FC);
            c.A0 = c.S0;
            c.RA = 0x8017E0E0;
            Dispatcher.Call(c, m, c.V0);
            goto L1;
            L0:
            c.V0 = ram.ReadU16(c.SP + 0x18);
            ram.WriteU16(c.S0 + 0x40, (ushort)c.V0);
        }
        L1:
        c.V1 = ram.ReadU16(c.S0 + 0x3C);
        c.V0 = 0x4;
        if (c.V1 != c.V0) {
            c.V0 = 0xFF;
        }
        else {
            c.V0 = 0xFF;
            ram.WriteU16(c.S0 + 0x40, (ushort)c.V0);
        }
        c.RA = ram.ReadU32(c.SP + 0x50);
        c.S1 = ram.ReadU32(c.SP + 0x4C);
        c.S0 = ram.ReadU32(c.SP + 0x48);
        c.SP += 0x58;
        return;
    }

    /// <summary>
    /// Runs one update step for the entity in A0, kept in S0. Before dispatching on +0x2C it may
    /// force the state to 3 or 4 from bit tests on globals. Unless the state is 4, it copies three
    /// fields from globals. It computes S2 (0 or 1) from two halfword globals and counts the timer
    /// at +0x84 down. States 0 to 4 then go through the address table at 0x8017DCF4, and higher
    /// states skip it. Unless it destroys the entity, it ends by calling the callback stored at
    /// 0x8003C818 (not in state 4) and copying three fields from globals.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w1_023(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        // The 0x20-byte frame holds S0, S1 and S2 at SP+0x10..0x18 and RA at SP+0x1C, reloaded at
        // L20.
        c.SP -= 0x20;
        ram.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 0x14, c.S1);
        // S1 and S2 start at 0. S2 can become 1 from the halfword globals, and S1 grows only
        // inside the L6..L14 chain.
        c.S1 = 0;
        ram.WriteU32(c.SP + 0x18, c.S2);
        c.S2 = 0;
        c.V0 = 0x80180000;
        c.V0 = ram.ReadU32(c.V0 - 0x2310);
        // Bit mask for the test on the word at 0x80072EE8: 0x80 when the selector word at
        // 0x8017DCF0 is zero, 0x20 otherwise.
        c.V1 = 0x80;
        if (c.V0 == 0) {
            ram.WriteU32(c.SP + 0x1C, c.RA);
        }
        else {
            ram.WriteU32(c.SP + 0x1C, c.RA);
            c.V1 = 0x20;
        }
        c.V0 = 0x80070000;
        c.V0 = ram.ReadU32(c.V0 + 0x2EE8);
        c.V0 = c.V1 & c.V0;
        // A0 = 4 is set on both paths because later steps compare the state against it.
        if (c.V0 != 0) {
            c.A0 = 0x4;
        }
        else {
            c.A0 = 0x4;
            c.V0 = ram.ReadU16(c.S0 + 0x2C);
            // Unsigned compare on the state. When the masked bit is clear, states 0, 1 and 2 are
            // reset to 3 and +0x52 and +0x50 are zeroed; states 3 and above are left alone.
            c.V0 = (uint)((c.V0 < 0x3) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 0x3;
            }
            else {
                c.V0 = 0x3;
                ram.WriteU16(c.S0 + 0x52, (ushort)0);
                ram.WriteU16(c.S0 + 0x50, (ushort)0);
                ram.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            }
        }
        c.V0 = ram.ReadU16(c.S0 + 0x2C);
        // Outside state 4, the words at 0x800733D8 and 0x800733DC go to +0x0 and +0x4 and the
        // halfword at 0x800733EC goes to +0x14, on every call. In state 4 the entity keeps its own
        // values.
        if (c.V0 == c.A0) {
            c.V1 = 0x10000;
        }
        else {
            c.V1 = 0x10000;
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU32(c.V0 + 0x33D8);
            ram.WriteU32(c.S0 + 0x0, c.V0);
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU32(c.V0 + 0x33DC);
            ram.WriteU32(c.S0 + 0x4, c.V0);
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU16(c.V0 + 0x33EC);
            ram.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        }
        c.V0 = 0x80070000;
        c.V0 = ram.ReadU32(c.V0 + 0x2F2C);
        c.V0 = c.V0 & c.V1;
        // When bit 0x10000 of the word at 0x80072F2C is set and the entity is not already in state
        // 4, it enters state 4 with a fresh setup. Once in state 4, the bit has no further effect.
        if (c.V0 != 0) {
            c.V0 = ram.ReadU16(c.S0 + 0x2C);
            if (c.V0 == c.A0) {
                c.V1 = 0x4;
            }
            else {
                c.V1 = 0x4;
                c.V0 = 0x80070000;
                c.V0 = ram.ReadU16(c.V0 + 0x33FC);
                ram.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
                // +0x24 becomes the halfword at 0x800733FC plus 2.
                c.V0 = c.V0 + 0x2;
                ram.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                c.V0 = 0x80070000;
                c.V0 = ram.ReadU32(c.V0 + 0x2F20);
                c.V0 = c.V0 & 0x1;
                // When bit 0 of the word at 0x80072F20 is set, +0x8 takes the word at 0x800733E0
                // unchanged; otherwise it takes twice that value. Example: 0x18000 stays 0x18000
                // or becomes 0x30000.
                if (c.V0 != 0) {
                    c.V0 = 0x80070000;
                    c.V0 = ram.ReadU32(c.V0 + 0x33E0);
                    ram.WriteU32(c.S0 + 0x8, c.V0);
                }
                else {
                    c.V0 = 0x80070000;
                    c.V0 = ram.ReadU32(c.V0 + 0x33E0);
                    c.V0 = c.V0 << 1;
                    ram.WriteU32(c.S0 + 0x8, c.V0);
                }
                // 0xFFFC0000 | 0x8000 = 0xFFFC8000, stored in +0xC as the signed value -0x38000.
                // +0x7C = 0x80 starts the countdown used by L17.
                c.V0 = 0xFFFC0000;
                c.V0 = c.V0 | 0x8000;
                ram.WriteU32(c.S0 + 0xC, c.V0);
                c.V0 = 0x80;
                ram.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
                c.V0 = 0x8000000;
                ram.WriteU32(c.S0 + 0x34, c.V0);
                c.V0 = 0x3E;
                ram.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            }
        }
        // S2 becomes 1 only when the halfword at 0x80073404 is 2 and the one at 0x80073406 is not
        // 2. It later shifts the byte stored to +0xAC by one.
        c.V1 = 0x80070000;
        c.V1 = ram.ReadU16(c.V1 + 0x3404);
        c.V0 = 0x2;
        if (c.V1 == c.V0) {
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU16(c.V0 + 0x3406);
            if (c.V0 != c.V1) {
                c.S2 = c.S2 + 0x1;
            }
        }
        c.V0 = ram.ReadU16(c.S0 + 0x2C);
        // state - 1 < 2, compared unsigned, picks states 1 and 2 only; state 0 wraps to 0xFFFFFFFF
        // and fails.
        c.V0 = c.V0 - 0x1;
        c.V0 = (uint)((c.V0 < 0x2) ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 0x84);
            // A running timer at +0x84 skips the +0x48 check and goes straight to the decrement at
            // L0.
            if (c.V0 != 0) {
                c.V0 = 0x3;
                goto L0;
            }
            c.V0 = 0x3;
            c.V1 = ram.ReadU8(c.S0 + 0x48);
            // When byte +0x48 equals 3, the callback stored at 0x8003C838 is called with A0 = 1,
            // +0x48 is cleared and +0x84 is set to 0x20. The check below then decrements it to
            // 0x1F in the same call.
            if (c.V1 == c.V0) {
                c.V0 = 0x80040000;
                c.V0 = ram.ReadU32(c.V0 - 0x37C8);
                c.A0 = 0x1;
                c.RA = 0x8017E2E0;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 0x20;
                ram.WriteU8(c.S0 + 0x48, (byte)0);
                ram.WriteU16(c.S0 + 0x84, (ushort)c.V0);
            }
        }
        // In any state, a nonzero timer at +0x84 drops by 1 per call, so 0x20 reaches 0 after 32
        // calls. Zero is left as is.
        c.V0 = (uint)(short)ram.ReadU16(c.S0 + 0x84);
        if (c.V0 == 0) {
            goto L1;
        }
        L0:
        c.V0 = ram.ReadU16(c.S0 + 0x84);
        c.V0 = c.V0 - 0x1;
        ram.WriteU16(c.S0 + 0x84, (ushort)c.V0);
        L1:
        c.V1 = ram.ReadU16(c.S0 + 0x2C);
        // States 5 and above skip the table. V1 still holds the state for the test after L19.
        c.V0 = (uint)((c.V1 < 0x5) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        }
        else {
            c.V0 = c.V1 << 2;
            c.At = 0x80180000;
            c.At += c.V0;
            c.V0 = ram.ReadU32(c.At - 0x230C);
            // Each table word is an address matched against the five handler labels. An entry
            // matching none is passed to Dispatcher.Call, and the method returns at once.
            switch (c.V0) {
                case 0x8017E338: goto L2;
                case 0x8017E3CC: goto L4;
                case 0x8017E3F0: goto L5;
                case 0x8017E46C: goto L16;
                case 0x8017E48C: goto L17;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // Handler L2 calls the routine at 0x8017DE84 with A0 = 0x8017D040. It then sets +0x54,
            // +0x16 and +0x5A from the selector: 0x8012, 0x128 and 0x66 when nonzero, or 0x8010,
            // 0x110 and 0x64 when zero.
            L2:
            c.A0 = 0x80180000;
            c.A0 = c.A0 - 0x2FC0;
            c.RA = 0x8017E348;
            Dispatcher.Call(c, m, 0x8017DE84);
            c.V0 = 0x80180000;
            c.V0 = ram.ReadU32(c.V0 - 0x2310);
            if (c.V0 == 0) {
                c.V0 = 0xFFFF8012;
            }
            else {
                c.V0 = 0xFFFF8012;
                ram.WriteU16(c.S0 + 0x54, (ushort)c.V0);
                c.V0 = 0x128;
                ram.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                c.V0 = 0x66;
                goto L3;
            }
            c.V0 = 0xFFFF8010;
            ram.WriteU16(c.S0 + 0x54, (ushort)c.V0);
            c.V0 = 0x110;
            ram.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.V0 = 0x64;
            L3:
            ram.WriteU16(c.S0 + 0x5A, (ushort)c.V0);
            c.A0 = c.S0;
            c.V0 = 0x60000;
            // +0x34 = 0x60000, +0x24 = the halfword at 0x800733FC minus 2, and the shared flag
            // halfword at 0x80072F68 is set to 1. DestroyEntityWeapon in mode 1 and the L16 and
            // L17 handlers clear that flag.
            ram.WriteU32(c.S0 + 0x34, c.V0);
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU16(c.V0 + 0x33FC);
            c.V0 = c.V0 - 0x2;
            ram.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            c.V0 = 0x1;
            c.At = 0x80070000;
            ram.WriteU16(c.At + 0x2F68, (ushort)c.V0);
            c.A1 = 0;
            c.RA = 0x8017E3BC;
            // SetWeaponProperties with mode 0 copies the seven fields. S0 is still the entity
            // afterwards because that method restores it.
            SetWeaponProperties_w1_023(c, m);
            c.V0 = ram.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V0 + 0x1;
            // After the state is bumped, control falls into L4, so the next state's work starts in
            // this same call.
            ram.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            // Handler L4 stores 10 + S2 (10 or 11) as byte +0xAC. A negative signed +0x52 advances
            // the state.
            L4:
            c.V1 = (uint)(short)ram.ReadU16(c.S0 + 0x52);
            c.V0 = c.S2 + 0xA;
            if ((int)c.V1 >= 0) {
                ram.WriteU8(c.S0 + 0xAC, (byte)c.V0);
                goto L19;
            }
            ram.WriteU8(c.S0 + 0xAC, (byte)c.V0);
            c.V0 = ram.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V0 + 0x1;
            ram.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            goto L19;
            // Handler L5 subtracts 7 from the byte at 0x80073484 and uses it as an index into the
            // table at 0x8017DD0C when it is below 20 (unsigned). Bytes 7 to 26 use the table. Any
            // other byte, such as 6, which wraps to 0xFFFFFFFF, falls to L14.
            L5:
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU8(c.V0 + 0x3484);
            c.V1 = c.V0 - 0x7;
            c.V0 = (uint)((c.V1 < 0x14) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            }
            else {
                c.V0 = c.V1 << 2;
                c.At = 0x80180000;
                c.At += c.V0;
                c.V0 = ram.ReadU32(c.At - 0x22F4);
                switch (c.V0) {
                    case 0x8017E424: goto L6;
                    case 0x8017E428: goto L7;
                    case 0x8017E42C: goto L8;
                    case 0x8017E430: goto L9;
                    case 0x8017E434: goto L10;
                    case 0x8017E438: goto L11;
                    case 0x8017E43C: goto L12;
                    case 0x8017E440: goto L13;
                    case 0x8017E454: goto L14;
                    case 0x8017E63C: goto L21;
                    case 0x8017E960: goto L23;
                    case 0x8017E9F4: goto L24;
                    case 0x8017EA1C: goto L25;
                    case 0x8017EB08: goto L27;
                    case 0x8017EC94: goto L28;
                    case 0x8017ECC0: goto L29;
                    case 0x8017ED58: goto L30;
                    case 0x8017EDCC: goto L33;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
                // Entry points L6..L12 fall through one another, each adding 1 to S1, and L13 adds
                // 2. Entering at L6 gives 9, at L12 gives 3, and at L13 gives 2. L13 also copies
                // the halfword at 0x80073428 into +0x50.
                L6:
                c.S1 = c.S1 + 0x1;
                L7:
                c.S1 = c.S1 + 0x1;
                L8:
                c.S1 = c.S1 + 0x1;
                L9:
                c.S1 = c.S1 + 0x1;
                L10:
                c.S1 = c.S1 + 0x1;
                L11:
                c.S1 = c.S1 + 0x1;
                L12:
                c.S1 = c.S1 + 0x1;
                L13:
                c.V0 = 0x80070000;
                c.V0 = ram.ReadU16(c.V0 + 0x3428);
                c.S1 = c.S1 + 0x2;
                ram.WriteU16(c.S0 + 0x50, (ushort)c.V0);
                goto L15;
            }
            // L14 zeroes +0x50 and adds S2 to S1, which is still 0 here, so S1 becomes 0 or 1.
            L14:
            ram.WriteU16(c.S0 + 0x50, (ushort)0);
            c.S1 = c.S1 + c.S2;
            L15:
            c.V0 = 0x2;
            ram.WriteU8(c.S0 + 0xAC, (byte)c.S1);
            ram.WriteU16(c.S0 + 0x52, (ushort)c.V0);
            goto L19;
            // Handler L16 clears the shared flag at 0x80072F68 and stores 12 + S2 in +0xAC. A
            // negative +0x52 sends the entity to L18, where it is destroyed and the final copy-out
            // is skipped.
            L16:
            c.At = 0x80070000;
            ram.WriteU16(c.At + 0x2F68, (ushort)0);
            c.V1 = (uint)(short)ram.ReadU16(c.S0 + 0x52);
            c.V0 = c.S2 + 0xC;
            if ((int)c.V1 >= 0) {
                ram.WriteU8(c.S0 + 0xAC, (byte)c.V0);
                goto L19;
            }
            ram.WriteU8(c.S0 + 0xAC, (byte)c.V0);
            goto L18;
            // Handler L17 zeroes +0x3C, clears the shared flag and sets bit 0x4 of byte +0x19. It
            // adds +0xC to +0x4 and +0x8 to +0x0, and raises +0xC by 0x2800 and +0x1E by 0x80.
            // Starting from the -0x38000 set above, +0xC turns positive on the 23rd call
            // (0x2800*23 = 0x39800).
            L17:
            ram.WriteU16(c.S0 + 0x3C, (ushort)0);
            c.At = 0x80070000;
            ram.WriteU16(c.At + 0x2F68, (ushort)0);
            c.V0 = ram.ReadU8(c.S0 + 0x19);
            c.V1 = ram.ReadU32(c.S0 + 0x4);
            c.A0 = ram.ReadU32(c.S0 + 0xC);
            c.V0 = c.V0 | 0x4;
            ram.WriteU8(c.S0 + 0x19, (byte)c.V0);
            c.V0 = ram.ReadU32(c.S0 + 0x0);
            c.V1 = c.V1 + c.A0;
            ram.WriteU32(c.S0 + 0x4, c.V1);
            c.V1 = ram.ReadU32(c.S0 + 0xC);
            c.A0 = ram.ReadU32(c.S0 + 0x8);
            c.V1 = c.V1 + 0x2800;
            ram.WriteU32(c.S0 + 0xC, c.V1);
            c.V1 = ram.ReadU16(c.S0 + 0x1E);
            c.V0 = c.V0 + c.A0;
            ram.WriteU32(c.S0 + 0x0, c.V0);
            // +0x7C is decremented twice per call. After the first decrement, a sign-extended
            // value below 0x10 sets bit 0x80 of +0x19. A zero after the second decrement ends the
            // entity. From the 0x80 set above, the bit first appears on call 57, and the count
            // reaches 0 on call 64.
            c.V0 = ram.ReadU16(c.S0 + 0x7C);
            c.V1 = c.V1 + 0x80;
            c.V0 = c.V0 - 0x1;
            ram.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < 0x10) ? 1 : 0);
            if (c.V0 == 0) {
                ram.WriteU16(c.S0 + 0x1E, (ushort)c.V1);
            }
            else {
                ram.WriteU16(c.S0 + 0x1E, (ushort)c.V1);
                c.V0 = ram.ReadU8(c.S0 + 0x19);
                c.V0 = c.V0 | 0x80;
                ram.WriteU8(c.S0 + 0x19, (byte)c.V0);
            }
            c.V0 = ram.ReadU16(c.S0 + 0x7C);
            c.V0 = c.V0 - 0x1;
            ram.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto L19;
            }
            // L18 calls the routine at 0x8017DD80 with the entity and jumps to the epilogue,
            // skipping the callback and the field copies.
            L18:
            c.A0 = c.S0;
            c.RA = 0x8017E52C;
            Dispatcher.Call(c, m, 0x8017DD80);
            goto L20;
            L19:
            c.V1 = ram.ReadU16(c.S0 + 0x2C);
        }
        // V1 holds the state on every path here. Outside state 4, the callback stored at
        // 0x8003C818 runs with A0 = 0x8017DAD8 and A1 = 0x8017DB20.
        c.V0 = 0x4;
        if (c.V1 != c.V0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 - 0x2528;
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x37E8);
            c.A1 = 0x80180000;
            c.A1 = c.A1 - 0x24E0;
            c.RA = 0x8017E564;
            Dispatcher.Call(c, m, c.V0);
        }
        // Every path that reaches here overwrites +0x19, +0x1C and +0x22 from the globals at
        // 0x800733F1 (a byte), 0x800733F4 and 0x800733FA.
        c.V0 = 0x80070000;
        c.V0 = ram.ReadU8(c.V0 + 0x33F1);
        ram.WriteU8(c.S0 + 0x19, (byte)c.V0);
        c.V0 = 0x80070000;
        c.V0 = ram.ReadU16(c.V0 + 0x33F4);
        ram.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
        c.V0 = 0x80070000;
        c.V0 = ram.ReadU16(c.V0 + 0x33FA);
        ram.WriteU16(c.S0 + 0x22, (ushort)c.V0);
        // L20 restores S0, S1, S2 and RA from the 0x20-byte frame.
        L20:
        c.RA = ram.ReadU32(c.SP + 0x1C);
        c.S2 = ram.ReadU32(c.SP + 0x18);
        c.S1 = ram.ReadU32(c.SP + 0x14);
        c.S0 = ram.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
        return;
        // From L21 to L37 the statements match L0 to L16 of EntityWeaponShieldSpell one for one,
        // with S1 as the entity base. The comments there describe each step.
        L21:
        c.A0 = 0x4;
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 0x3848);
        c.A1 = 0x12;
        c.RA = 0x8017E654;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0xFFFFFFFF;
        if (c.V0 == c.V1) {
            ram.WriteU32(c.S1 + 0x64, c.V0);
            goto L34;
        }
        ram.WriteU32(c.S1 + 0x64, c.V0);
        c.A0 = 0x80180000;
        c.A0 = c.A0 - 0x2FC0;
        c.RA = 0x8017E678;
        Dispatcher.Call(c, m, 0x8017DE84);
        c.V0 = 0x80180000;
        c.V0 = ram.ReadU32(c.V0 - 0x2310);
        if (c.V0 == 0) {
            c.V0 = 0xFFFF8012;
        }
        else {
            c.V0 = 0xFFFF8012;
            ram.WriteU16(c.S1 + 0x54, (ushort)c.V0);
            c.V0 = 0x128;
            ram.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            c.V0 = 0x129;
            ram.WriteU16(c.S1 + 0x88, (ushort)c.V0);
            c.V0 = 0x66;
            ram.WriteU16(c.S1 + 0x5A, (ushort)c.V0);
            c.V0 = 0x80;
            ram.WriteU8(c.S1 + 0x7C, (byte)0);
            ram.WriteU8(c.S1 + 0x7D, (byte)c.V0);
            goto L22;
        }
        c.V0 = 0xFFFF8010;
        ram.WriteU16(c.S1 + 0x54, (ushort)c.V0);
        c.V0 = 0x110;
        ram.WriteU16(c.S1 + 0x16, (ushort)c.V0);
        c.V0 = 0x111;
        ram.WriteU16(c.S1 + 0x88, (ushort)c.V0);
        c.V0 = 0x64;
        ram.WriteU16(c.S1 + 0x5A, (ushort)c.V0);
        c.V0 = 0x80;
        ram.WriteU8(c.S1 + 0x7C, (byte)c.V0);
        ram.WriteU8(c.S1 + 0x7D, (byte)0);
        L22:
        c.V0 = 0x4810000;
        c.A0 = 0x80080000;
        c.A0 = c.A0 + 0x6FEC;
        c.A1 = 0x19;
        ram.WriteU32(c.S1 + 0x34, c.V0);
        c.V0 = ram.ReadU16(c.S1 + 0x6);
        c.V1 = ram.ReadU32(c.S1 + 0x64);
        c.V0 = c.V0 - 0x8;
        ram.WriteU16(c.S1 + 0x6, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.S0 = c.V0 + c.A0;
        c.V1 = 0x80070000;
        c.V1 = ram.ReadU16(c.V1 + 0x33FC);
        c.V0 = 0x3E;
        c.V1 = c.V1 - 0x2;
        ram.WriteU16(c.S1 + 0x24, (ushort)c.V1);
        c.V1 = 0x80070000;
        c.V1 = ram.ReadU16(c.V1 + 0x33EC);
        c.A0 = 0x80;
        ram.WriteU16(c.S1 + 0x56, (ushort)c.V0);
        c.V0 = 0x3;
        ram.WriteU8(c.S1 + 0x19, (byte)c.V0);
        c.V0 = 0x19F;
        ram.WriteU16(c.S1 + 0x1C, (ushort)0);
        ram.WriteU16(c.S1 + 0x1A, (ushort)0);
        ram.WriteU16(c.S1 + 0x14, (ushort)c.V1);
        ram.WriteU16(c.S0 + 0xE, (ushort)c.V0);
        c.V0 = 0xCF;
        ram.WriteU16(c.S0 + 0x1A, (ushort)c.A1);
        ram.WriteU8(c.S0 + 0x24, (byte)c.A0);
        ram.WriteU8(c.S0 + 0xC, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x30, (byte)c.V0);
        ram.WriteU8(c.S0 + 0x18, (byte)c.V0);
        c.V0 = ram.ReadU8(c.S1 + 0x7C);
        ram.WriteU8(c.S0 + 0x19, (byte)c.V0);
        ram.WriteU8(c.S0 + 0xD, (byte)c.V0);
        c.V0 = ram.ReadU8(c.S1 + 0x7C);
        c.S4 = 0;
        c.V0 = c.V0 + 0x4F;
        ram.WriteU8(c.S0 + 0x31, (byte)c.V0);
        ram.WriteU8(c.S0 + 0x25, (byte)c.V0);
        ram.WriteU16(c.S1 + 0x82, (ushort)0);
        ram.WriteU8(c.S0 + 0x2A, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x29, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x28, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x1E, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x1D, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x1C, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x12, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x11, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x10, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x6, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x5, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x4, (byte)c.A0);
        c.V0 = ram.ReadU16(c.S1 + 0x24);
        c.V1 = 0x75;
        ram.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        c.V0 = c.V0 - 0xA;
        ram.WriteU16(c.S0 + 0x26, (ushort)c.V0);
        c.S0 = ram.ReadU32(c.S0 + 0x0);
        c.V0 = ram.ReadU16(c.S1 + 0x88);
        c.T3 = 0x15F;
        ram.WriteU16(c.S0 + 0xE, (ushort)c.V0);
        c.V0 = 0x7F;
        ram.WriteU16(c.S0 + 0x1A, (ushort)c.A1);
        ram.WriteU8(c.S0 + 0x18, (byte)0);
        ram.WriteU8(c.S0 + 0xC, (byte)0);
        ram.WriteU8(c.S0 + 0x30, (byte)c.V0);
        ram.WriteU8(c.S0 + 0x24, (byte)c.V0);
        c.V0 = ram.ReadU8(c.S1 + 0x7D);
        c.T2 = 0x1BA;
        c.V0 = c.V0 + 0x38;
        ram.WriteU8(c.S0 + 0x19, (byte)c.V0);
        ram.WriteU8(c.S0 + 0x31, (byte)c.V0);
        c.V1 = ram.ReadU8(c.S1 + 0x7D);
        c.V0 = 0x1B8;
        ram.WriteU16(c.S0 + 0x26, (ushort)c.V0);
        c.V0 = 0x8;
        ram.WriteU8(c.S0 + 0x2A, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x29, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x28, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x1E, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x1D, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x1C, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x12, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x11, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x10, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x6, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x5, (byte)c.A0);
        ram.WriteU8(c.S0 + 0x4, (byte)c.A0);
        c.V1 = c.V1 + 0x7F;
        ram.WriteU8(c.S0 + 0xD, (byte)c.V1);
        ram.WriteU8(c.S0 + 0x25, (byte)c.V1);
        ram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = c.S0;
            c.A3 = c.V0;
            c.S0 = ram.ReadU32(c.S0 + 0x0);
            c.T0 = c.A3 + 0x30;
            c.A2 = c.S0;
            c.T1 = ram.ReadU32(c.S0 + 0x0);
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU32(c.A3 + 0x0);
                c.V1 = ram.ReadU32(c.A3 + 0x4);
                c.A0 = ram.ReadU32(c.A3 + 0x8);
                c.A1 = ram.ReadU32(c.A3 + 0xC);
                ram.WriteU32(c.A2 + 0x0, c.V0);
                ram.WriteU32(c.A2 + 0x4, c.V1);
                ram.WriteU32(c.A2 + 0x8, c.A0);
                ram.WriteU32(c.A2 + 0xC, c.A1);
                c.A3 = c.A3 + 0x10;
                if (c.A3 == c.T0) {
                    break;
                }
                c.A2 = c.A2 + 0x10;
            }
            c.A2 = c.A2 + 0x10;
            c.V0 = ram.ReadU32(c.A3 + 0x0);
            ram.WriteU32(c.A2 + 0x0, c.V0);
            c.A1 = c.S4 << 3;
            c.V1 = c.S4 + 0x1;
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 - 0x1;
            c.A0 = ram.ReadU16(c.S0 + 0x32);
            c.S4 = c.V1;
            ram.WriteU8(c.S0 + 0x30, (byte)c.V0);
            ram.WriteU8(c.S0 + 0x24, (byte)c.V0);
            c.V0 = (uint)(((int)c.S4 < 0x10) ? 1 : 0);
            ram.WriteU32(c.S0 + 0x0, c.T1);
            ram.WriteU8(c.S0 + 0xC, (byte)c.A1);
            ram.WriteU8(c.S0 + 0x18, (byte)c.A1);
            ram.WriteU16(c.S0 + 0xE, (ushort)c.T3);
            ram.WriteU16(c.S0 + 0x26, (ushort)c.T2);
            c.A0 = c.A0 | 0x35;
            if (c.V0 == 0) {
                break;
            }
            ram.WriteU16(c.S0 + 0x32, (ushort)c.A0);
        }
        ram.WriteU16(c.S0 + 0x32, (ushort)c.A0);
        c.A0 = 0xFFFE0000;
        c.V0 = 0x80;
        ram.WriteU16(c.S1 + 0x8A, (ushort)c.V0);
        c.V0 = 0x100;
        ram.WriteU16(c.S1 + 0x90, (ushort)c.V0);
        ram.WriteU16(c.S1 + 0x94, (ushort)0);
        ram.WriteU16(c.S1 + 0x92, (ushort)0);
        ram.WriteU16(c.S1 + 0x86, (ushort)0);
        ram.WriteU16(c.S1 + 0x84, (ushort)0);
        c.RA = 0x8017E92C;
        SetSpeedX_w1_023(c, m);
        c.A0 = 0x1;
        ram.WriteU32(c.S1 + 0xC, 0);
        c.RA = 0x8017E938;
        DestroyEntityWeapon_w1_023(c, m);
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x641;
        c.RA = 0x8017E94C;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x1;
        c.At = 0x80090000;
        ram.WriteU32(c.At + 0x7420, c.V0);
        goto L31;
        // The same step as L2 in EntityWeaponShieldSpell: +0x1A grows by 0xC per call up to 0x100.
        L23:
        c.A0 = 0x1000;
        c.RA = 0x8017E968;
        Dispatcher.Call(c, m, 0x8017DEFC);
        c.V0 = ram.ReadU32(c.S1 + 0xC);
        c.V1 = ram.ReadU16(c.S1 + 0x1A);
        c.A0 = ram.ReadU32(c.S1 + 0x8);
        c.V0 = c.V0 - 0x2800;
        ram.WriteU32(c.S1 + 0xC, c.V0);
        c.V0 = ram.ReadU32(c.S1 + 0x0);
        c.V1 = c.V1 + 0xC;
        ram.WriteU16(c.S1 + 0x1A, (ushort)c.V1);
        c.A1 = (uint)(short)ram.ReadU16(c.S1 + 0x1A);
        ram.WriteU16(c.S1 + 0x1C, (ushort)c.V1);
        c.V1 = ram.ReadU32(c.S1 + 0x4);
        c.V0 = c.V0 + c.A0;
        ram.WriteU32(c.S1 + 0x0, c.V0);
        c.V0 = c.A1 << 2;
        c.V0 = c.V0 + c.A1;
        c.A0 = ram.ReadU32(c.S1 + 0xC);
        c.A1 = c.V0 << 3;
        c.V1 = c.V1 + c.A0;
        if ((int)c.A1 >= 0) {
            ram.WriteU32(c.S1 + 0x4, c.V1);
        }
        else {
            ram.WriteU32(c.S1 + 0x4, c.V1);
            c.A1 = c.A1 + 0xFF;
        }
        c.V0 = (uint)(short)ram.ReadU16(c.S1 + 0x1A);
        c.V1 = (uint)((int)c.A1 >> 8);
        c.V0 = (uint)(((int)c.V0 < 0x100) ? 1 : 0);
        if (c.V0 != 0) {
            ram.WriteU16(c.S1 + 0x82, (ushort)c.V1);
            goto L35;
        }
        ram.WriteU16(c.S1 + 0x82, (ushort)c.V1);
        c.V0 = 0x28;
        ram.WriteU16(c.S1 + 0x82, (ushort)c.V0);
        c.V0 = 0x100;
        ram.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
        ram.WriteU16(c.S1 + 0x1C, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S1 + 0x2C);
        c.V1 = 0x8;
        ram.WriteU16(c.S1 + 0x80, (ushort)c.V1);
        goto L32;
        L24:
        c.V0 = ram.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 - 0x1;
        ram.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            c.V1 = 0x10;
            goto L35;
        }
        c.V1 = 0x10;
        c.V0 = ram.ReadU16(c.S1 + 0x2C);
        ram.WriteU16(c.S1 + 0x80, (ushort)c.V1);
        goto L32;
        L25:
        c.V1 = ram.ReadU32(c.S1 + 0x64);
        c.A0 = 0x80080000;
        c.A0 = c.A0 + 0x6FEC;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = ram.ReadU16(c.S1 + 0x80);
        c.V1 = c.V1 & 0x1;
        if (c.V1 != 0) {
            c.S0 = c.V0 + c.A0;
        }
        else {
            c.S0 = c.V0 + c.A0;
            c.V0 = 0x1B8;
            goto L26;
        }
        c.V0 = ram.ReadU16(c.S1 + 0x24);
        c.V0 = c.V0 - 0x2;
        L26:
        ram.WriteU16(c.S0 + 0x26, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S1 + 0x1A);
        c.V0 = c.V0 - 0x10;
        ram.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 <= 0) {
            ram.WriteU16(c.S1 + 0x1A, (ushort)0);
        }
        c.V0 = ram.ReadU16(c.S1 + 0x80);
        c.V1 = ram.ReadU16(c.S1 + 0x1A);
        c.V0 = c.V0 - 0x1;
        ram.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            ram.WriteU16(c.S1 + 0x1C, (ushort)c.V1);
            goto L35;
        }
        ram.WriteU16(c.S1 + 0x1C, (ushort)c.V1);
        ram.WriteU16(c.S1 + 0x56, (ushort)0);
        c.S0 = ram.ReadU32(c.S0 + 0x0);
        c.V0 = ram.ReadU16(c.S0 + 0x32);
        c.S4 = 0;
        c.V0 = c.V0 & 0xFFF7;
        ram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        c.S0 = ram.ReadU32(c.S0 + 0x0);
        do {
            Interrupts.Poll(c, m);
            c.V0 = ram.ReadU16(c.S0 + 0x32);
            c.S4 = c.S4 + 0x1;
            c.V0 = c.V0 & 0xFFF7;
            ram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = (uint)(((int)c.S4 < 0x10) ? 1 : 0);
            c.S0 = ram.ReadU32(c.S0 + 0x0);
        } while (c.V0 != 0);
        ram.WriteU16(c.S1 + 0x80, (ushort)0);
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x6B1;
        c.RA = 0x8017EB00;
        Dispatcher.Call(c, m, c.V0);
        goto L31;
        L27:
        c.V1 = ram.ReadU16(c.S1 + 0x82);
        c.V0 = ram.ReadU16(c.S1 + 0x1A);
        c.V1 = c.V1 + 0x8;
        c.V0 = c.V0 + 0xC;
        ram.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(((int)c.V0 < 0x100) ? 1 : 0);
        if (c.V0 != 0) {
            ram.WriteU16(c.S1 + 0x82, (ushort)c.V1);
        }
        else {
            ram.WriteU16(c.S1 + 0x82, (ushort)c.V1);
            c.V0 = 0x100;
            ram.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
        }
        c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x1A);
        c.V0 = c.V1 << 3;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        if ((int)c.V0 < 0) {
            c.V0 = c.V0 + 0xFF;
        }
        c.A0 = (uint)(short)ram.ReadU16(c.S1 + 0x1A);
        c.V0 = (uint)((int)c.V0 >> 8);
        if ((int)c.A0 >= 0) {
            ram.WriteU16(c.S1 + 0x84, (ushort)c.V0);
        }
        else {
            ram.WriteU16(c.S1 + 0x84, (ushort)c.V0);
            c.A0 = c.A0 + 0x3;
        }
        c.V0 = (uint)((int)c.A0 >> 2);
        c.V1 = ram.ReadU32(c.S1 + 0x64);
        c.A1 = 0x80080000;
        c.A1 = c.A1 + 0x6FEC;
        ram.WriteU16(c.S1 + 0x86, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.S0 = c.V0 + c.A1;
        c.V0 = ram.ReadU8(c.S0 + 0x2A);
        c.V0 = (uint)((c.V0 < 0x9) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = ram.ReadU8(c.S0 + 0x2A);
            c.V0 = c.V0 + 0xFC;
            ram.WriteU8(c.S0 + 0x2A, (byte)c.V0);
        }
        c.V0 = ram.ReadU8(c.S0 + 0x2A);
        ram.WriteU8(c.S0 + 0x29, (byte)c.V0);
        ram.WriteU8(c.S0 + 0x28, (byte)c.V0);
        ram.WriteU8(c.S0 + 0x1E, (byte)c.V0);
        ram.WriteU8(c.S0 + 0x1D, (byte)c.V0);
        ram.WriteU8(c.S0 + 0x1C, (byte)c.V0);
        ram.WriteU8(c.S0 + 0x12, (byte)c.V0);
        ram.WriteU8(c.S0 + 0x11, (byte)c.V0);
        ram.WriteU8(c.S0 + 0x10, (byte)c.V0);
        ram.WriteU8(c.S0 + 0x6, (byte)c.V0);
        ram.WriteU8(c.S0 + 0x5, (byte)c.V0);
        ram.WriteU8(c.S0 + 0x4, (byte)c.V0);
        c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x1A);
        c.V0 = 0x100;
        if (c.V1 != c.V0) {
            c.V0 = 0x6;
        }
        else {
            c.V0 = 0x6;
            c.A0 = c.S1;
            ram.WriteU8(c.S0 + 0x2A, (byte)c.V0);
            c.V1 = ram.ReadU32(c.S1 + 0x64);
            c.A2 = 0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.A1;
            c.V0 = ram.ReadU16(c.S0 + 0x32);
            c.V1 = 0x4;
            ram.WriteU8(c.S0 + 0x2A, (byte)c.V1);
            c.A1 = 0x80180000;
            c.A1 = ram.ReadU32(c.A1 - 0x2310);
            c.V0 = c.V0 | 0x8;
            ram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.S0 = ram.ReadU32(c.S0 + 0x0);
            c.A1 = c.A1 + 0x1;
            c.V0 = ram.ReadU16(c.S0 + 0x32);
            c.A1 = c.A1 << 14;
            c.V0 = c.V0 & 0xFFF7;
            ram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x380C);
            c.A1 = c.A1 | 0x5E;
            c.RA = 0x8017EC70;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ram.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 + 0x1;
            ram.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
        }
        c.V0 = ram.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 + 0x1;
        ram.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        goto L35;
        L28:
        c.V0 = ram.ReadU16(c.S1 + 0x90);
        c.V0 = c.V0 - 0xA;
        ram.WriteU16(c.S1 + 0x90, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) {
            goto L35;
        }
        c.V0 = ram.ReadU16(c.S1 + 0x2C);
        ram.WriteU16(c.S1 + 0x90, (ushort)0);
        ram.WriteU16(c.S1 + 0x80, (ushort)0);
        goto L32;
        L29:
        c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x80);
        c.V0 = 0x30;
        if (c.V1 != c.V0) {
            c.A0 = c.S1;
        }
        else {
            c.A0 = c.S1;
            c.A2 = 0;
            c.S0 = 0x80040000;
            c.S0 = c.S0 - 0x380C;
            c.A1 = 0x80180000;
            c.A1 = ram.ReadU32(c.A1 - 0x2310);
            c.V0 = ram.ReadU32(c.S0 + 0x0);
            c.A1 = c.A1 + 0x1;
            c.A1 = c.A1 << 14;
            c.A1 = c.A1 | 0x5A;
            c.RA = 0x8017ECF8;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;
            c.A1 = 0x90000;
            c.A1 = c.A1 | 0x37;
            c.V0 = ram.ReadU32(c.S0 + 0x0);
            c.A2 = 0;
            c.RA = 0x8017ED14;
            Dispatcher.Call(c, m, c.V0);
        }
        c.V0 = ram.ReadU16(c.S1 + 0x80);
        c.V1 = 0x70;
        c.V0 = c.V0 + 0x1;
        ram.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 != c.V1) {
            c.A0 = c.S1;
            goto L35;
        }
        c.A0 = c.S1;
        c.A1 = 0xA0000;
        c.A1 = c.A1 | 0x37;
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 0x380C);
        c.A2 = 0;
        c.RA = 0x8017ED50;
        Dispatcher.Call(c, m, c.V0);
        goto L31;
        L30:
        c.V0 = ram.ReadU16(c.S1 + 0x90);
        c.V0 = c.V0 + 0x6;
        ram.WriteU16(c.S1 + 0x90, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(((int)c.V0 < 0x131) ? 1 : 0);
        if (c.V0 != 0) {
            goto L35;
        }
        c.V1 = ram.ReadU32(c.S1 + 0x64);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        c.S0 = ram.ReadU32(c.At + 0x6FEC);
        c.V0 = ram.ReadU16(c.S0 + 0x32);
        c.V0 = c.V0 | 0x8;
        ram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        L31:
        c.V0 = ram.ReadU16(c.S1 + 0x2C);
        L32:
        c.V0 = c.V0 + 0x1;
        ram.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
        goto L35;
        L33:
        c.V0 = ram.ReadU16(c.S1 + 0x90);
        c.V1 = ram.ReadU16(c.S1 + 0x92);
        c.V0 = c.V0 - 0xA;
        ram.WriteU16(c.S1 + 0x90, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S1 + 0x94);
        c.V1 = c.V1 + 0x3;
        ram.WriteU16(c.S1 + 0x92, (ushort)c.V1);
        c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x90);
        c.V0 = c.V0 + 0x3;
        if ((int)c.V1 >= 0) {
            ram.WriteU16(c.S1 + 0x94, (ushort)c.V0);
            goto L35;
        }
        ram.WriteU16(c.S1 + 0x94, (ushort)c.V0);
        c.At = 0x80090000;
        ram.WriteU32(c.At + 0x7420, 0);
        L34:
        c.A0 = c.S1;
        c.RA = 0x8017EE08;
        Dispatcher.Call(c, m, 0x8017DD80);
        goto L37;
        // The same drawing pass as L14 in EntityWeaponShieldSpell, followed by the sixteen-node
        // pass of its L15.
        L35:
        c.V1 = ram.ReadU32(c.S1 + 0x64);
        c.A1 = ram.ReadU16(c.S1 + 0x2);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.S0 = c.V0 + c.V1;
        c.V0 = ram.ReadU8(c.S0 + 0x2A);
        c.A0 = ram.ReadU16(c.S1 + 0x6);
        c.V0 = (uint)((c.V0 < 0x9) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x3668);
            c.V0 = c.V0 & 0x1;
            if (c.V0 != 0) {
                c.V0 = ram.ReadU16(c.S0 + 0x32);
                c.V0 = c.V0 | 0x8;
            }
            else {
                c.V0 = ram.ReadU16(c.S0 + 0x32);
                c.V0 = c.V0 & 0xFFF7;
            }
            ram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        }
        c.V0 = ram.ReadU16(c.S1 + 0x82);
        c.V0 = c.A1 - c.V0;
        ram.WriteU16(c.S0 + 0x20, (ushort)c.V0);
        ram.WriteU16(c.S0 + 0x8, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S1 + 0x82);
        c.V0 = c.A1 + c.V0;
        c.V0 = c.V0 - 0x1;
        ram.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        ram.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S1 + 0x82);
        c.V0 = c.A0 - c.V0;
        ram.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        ram.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S1 + 0x82);
        c.V0 = c.A0 + c.V0;
        c.V0 = c.V0 - 0x1;
        ram.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
        ram.WriteU16(c.S0 + 0x22, (ushort)c.V0);
        c.V1 = ram.ReadU16(c.S1 + 0x86);
        c.S0 = ram.ReadU32(c.S0 + 0x0);
        c.V1 = c.A0 - c.V1;
        ram.WriteU16(c.S0 + 0x16, (ushort)c.V1);
        ram.WriteU16(c.S0 + 0xA, (ushort)c.V1);
        c.V0 = ram.ReadU16(c.S1 + 0x86);
        c.V0 = c.A0 + c.V0;
        c.V0 = c.V0 - 0x1;
        ram.WriteU16(c.SP + 0x20, (ushort)c.V0);
        ram.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
        ram.WriteU16(c.S0 + 0x22, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S1 + 0x14);
        if (c.V0 != 0) {
            ram.WriteU16(c.SP + 0x18, (ushort)c.V1);
        }
        else {
            ram.WriteU16(c.SP + 0x18, (ushort)c.V1);
            c.V0 = ram.ReadU16(c.S1 + 0x84);
            c.V0 = c.A1 - c.V0;
            ram.WriteU16(c.S0 + 0x20, (ushort)c.V0);
            ram.WriteU16(c.S0 + 0x8, (ushort)c.V0);
            c.V1 = ram.ReadU16(c.S1 + 0x84);
            ram.WriteU16(c.SP + 0x10, (ushort)c.V0);
            c.V1 = c.A1 + c.V1;
            c.V1 = c.V1 - 0x1;
            c.FP = c.V1;
            ram.WriteU16(c.S0 + 0x2C, (ushort)c.FP);
            ram.WriteU16(c.S0 + 0x14, (ushort)c.FP);
            goto L36;
        }
        c.V0 = ram.ReadU16(c.S1 + 0x84);
        c.V0 = c.A1 - c.V0;
        ram.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        ram.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        c.V1 = ram.ReadU16(c.S1 + 0x84);
        c.FP = c.V0;
        c.V1 = c.A1 + c.V1;
        c.V1 = c.V1 - 0x1;
        ram.WriteU16(c.SP + 0x10, (ushort)c.V1);
        ram.WriteU16(c.S0 + 0x20, (ushort)c.V1);
        ram.WriteU16(c.S0 + 0x8, (ushort)c.V1);
        L36:
        c.FP = c.FP + 0x1;
        c.T4 = ram.ReadU16(c.SP + 0x20);
        c.S4 = 0;
        c.T4 = c.T4 + 0x1;
        ram.WriteU16(c.SP + 0x20, (ushort)c.T4);
        c.S0 = ram.ReadU32(c.S0 + 0x0);
        c.V0 = c.S4 << 2;
        while (true) {
            Interrupts.Poll(c, m);
            c.T4 = 0x80180000;
            c.T4 = c.T4 - 0x2490;
            c.V0 = c.V0 + c.T4;
            c.A0 = (uint)(short)ram.ReadU16(c.V0 + 0x0);
            c.RA = 0x8017EFB0;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x92);
            c.V0 = (uint)((int)c.V0 >> 5);
            long rs1 = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)(rs1);
            c.HI = (uint)(rs1 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) {
                c.S2 = c.S4 + 0x1;
            }
            else {
                c.S2 = c.S4 + 0x1;
                c.V0 = c.V0 + 0xFF;
            }
            c.A0 = c.S2;
            c.T4 = ram.ReadU16(c.SP + 0x10);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V1 = c.T4 + c.V0;
            c.V0 = c.FP + c.V0;
            c.V0 = c.V0 - 0x1;
            ram.WriteU16(c.S0 + 0x8, (ushort)c.V1);
            if ((int)c.S2 >= 0) {
                ram.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            }
            else {
                ram.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                c.A0 = c.S4 + 0x10;
            }
            c.V0 = (uint)((int)c.A0 >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.S2 - c.V0;
            c.V0 = c.V0 << 2;
            c.T4 = 0x80180000;
            c.T4 = c.T4 - 0x2490;
            c.S7 = c.V0 + c.T4;
            c.A0 = (uint)(short)ram.ReadU16(c.S7 + 0x0);
            c.RA = 0x8017F01C;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x92);
            c.V0 = (uint)((int)c.V0 >> 5);
            long rs2 = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)(rs2);
            c.HI = (uint)(rs2 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) {
                c.A0 = c.S4 + 0x6;
            }
            else {
                c.A0 = c.S4 + 0x6;
                c.V0 = c.V0 + 0xFF;
            }
            c.A1 = c.A0;
            c.T4 = ram.ReadU16(c.SP + 0x10);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V1 = c.T4 + c.V0;
            c.V0 = c.FP + c.V0;
            c.V0 = c.V0 - 0x1;
            ram.WriteU16(c.S0 + 0x20, (ushort)c.V1);
            if ((int)c.A0 >= 0) {
                ram.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            }
            else {
                ram.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                c.A1 = c.S4 + 0x15;
            }
            c.V0 = (uint)((int)c.A1 >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.A0 - c.V0;
            c.V0 = c.V0 << 2;
            c.T4 = 0x80180000;
            c.T4 = c.T4 - 0x2490;
            c.V0 = c.V0 + c.T4;
            c.A0 = (uint)(short)ram.ReadU16(c.V0 + 0x0);
            c.RA = 0x8017F088;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x94);
            c.V0 = (uint)((int)c.V0 >> 5);
            long rs3 = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)(rs3);
            c.HI = (uint)(rs3 >> 32);
            c.A0 = c.LO;
            if ((int)c.A0 < 0) {
                c.A0 = c.A0 + 0xFF;
            }
            c.T4 = ram.ReadU16(c.SP + 0x20);
            c.V1 = c.T4 << 16;
            c.T4 = ram.ReadU16(c.SP + 0x18);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.T4 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = c.V1 - c.V0;
            long rs4 = (long)(int)c.V1 * (int)c.S4;
            c.LO = (uint)(rs4);
            c.HI = (uint)(rs4 >> 32);
            c.A0 = (uint)((int)c.A0 >> 8);
            c.S3 = c.LO;
            if ((int)c.S3 >= 0) {
                c.V0 = c.S3;
            }
            else {
                c.V0 = c.S3;
                c.V0 = c.S3 + 0xF;
            }
            long rs5 = (long)(int)c.V1 * (int)c.S2;
            c.LO = (uint)(rs5);
            c.HI = (uint)(rs5 >> 32);
            c.T4 = ram.ReadU16(c.SP + 0x18);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.S6 = c.T4 + c.V0;
            c.V0 = c.S6 - c.A0;
            ram.WriteU16(c.S0 + 0xA, (ushort)c.V0);
            c.S2 = c.LO;
            if ((int)c.S2 >= 0) {
                c.V0 = c.S2;
            }
            else {
                c.V0 = c.S2;
                c.V0 = c.S2 + 0xF;
            }
            c.T4 = ram.ReadU16(c.SP + 0x18);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.S5 = c.T4 + c.V0;
            c.V0 = c.S5 - c.A0;
            ram.WriteU16(c.S0 + 0x22, (ushort)c.V0);
            c.A0 = (uint)(short)ram.ReadU16(c.S7 + 0x0);
            c.RA = 0x8017F124;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x94);
            c.V0 = (uint)((int)c.V0 >> 5);
            long rs6 = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)(rs6);
            c.HI = (uint)(rs6 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) {
                c.V1 = (uint)((int)c.V0 >> 8);
            }
            else {
                c.V1 = (uint)((int)c.V0 >> 8);
                c.V0 = c.V0 + 0xFF;
                c.V1 = (uint)((int)c.V0 >> 8);
            }
            c.V0 = c.S6 - c.V1;
            ram.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.V0 = c.S5 - c.V1;
            ram.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
            c.V0 = c.S4 << 2;
            c.T4 = 0x80180000;
            c.T4 = c.T4 - 0x2490;
            c.S3 = c.V0 + c.T4;
            c.A0 = (uint)(short)ram.ReadU16(c.S3 + 0x0);
            c.RA = 0x8017F170;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 0x1000;
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x90);
            c.V0 = (uint)((int)c.V0 >> 6);
            long rs7 = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)(rs7);
            c.HI = (uint)(rs7 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) {
                c.S2 = c.S4 + 0x1;
            }
            else {
                c.S2 = c.S4 + 0x1;
                c.V0 = c.V0 + 0xFF;
            }
            c.V0 = c.V0 >> 8;
            c.V1 = c.S2;
            ram.WriteU8(c.S0 + 0x12, (byte)c.V0);
            if ((int)c.S2 >= 0) {
                ram.WriteU8(c.S0 + 0x6, (byte)c.V0);
            }
            else {
                ram.WriteU8(c.S0 + 0x6, (byte)c.V0);
                c.V1 = c.S4 + 0x10;
            }
            c.V0 = (uint)((int)c.V1 >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.S2 - c.V0;
            c.V0 = c.V0 << 2;
            c.T4 = 0x80180000;
            c.T4 = c.T4 - 0x2490;
            c.V0 = c.V0 + c.T4;
            c.A0 = (uint)(short)ram.ReadU16(c.V0 + 0x0);
            c.RA = 0x8017F1D0;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 0x1000;
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x90);
            c.V0 = (uint)((int)c.V0 >> 6);
            long rs8 = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)(rs8);
            c.HI = (uint)(rs8 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) {
                c.S4 = c.S2;
            }
            else {
                c.S4 = c.S2;
                c.V0 = c.V0 + 0xFF;
            }
            c.V0 = c.V0 >> 8;
            ram.WriteU8(c.S0 + 0x2A, (byte)c.V0);
            ram.WriteU8(c.S0 + 0x1E, (byte)c.V0);
            ram.WriteU8(c.S0 + 0x29, (byte)0);
            ram.WriteU8(c.S0 + 0x28, (byte)0);
            ram.WriteU8(c.S0 + 0x1D, (byte)0);
            ram.WriteU8(c.S0 + 0x1C, (byte)0);
            ram.WriteU8(c.S0 + 0x11, (byte)0);
            ram.WriteU8(c.S0 + 0x10, (byte)0);
            ram.WriteU8(c.S0 + 0x5, (byte)0);
            ram.WriteU8(c.S0 + 0x4, (byte)0);
            c.V0 = (uint)(short)ram.ReadU16(c.S1 + 0x8A);
            c.V1 = ram.ReadU32(c.S3 + 0x0);
            c.V0 = c.V0 + c.V1;
            ram.WriteU32(c.S3 + 0x0, c.V0);
            c.V0 = (uint)(((int)c.S4 < 0x10) ? 1 : 0);
            c.S0 = ram.ReadU32(c.S0 + 0x0);
            if (c.V0 == 0) {
                break;
            }
            c.V0 = c.S4 << 2;
        }
        c.V0 = c.S4 << 2;
        L37:
        c.RA = ram.ReadU32(c.SP + 0x4C);
        c.FP = ram.ReadU32(c.SP + 0x48);
        c.S7 = ram.ReadU32(c.SP + 0x44);
        c.S6 = ram.ReadU32(c.SP + 0x40);
        c.S5 = ram.ReadU32(c.SP + 0x3C);
        c.S4 = ram.ReadU32(c.SP + 0x38);
        c.S3 = ram.ReadU32(c.SP + 0x34);
        c.S2 = ram.ReadU32(c.SP + 0x30);
        c.S1 = ram.ReadU32(c.SP + 0x2C);
        c.S0 = ram.ReadU32(c.SP + 0x28);
        c.SP += 0x50;
        return;
    }

    /// <summary>
    /// Runs one update step for the entity in A0, kept in S1, through states 0 to 3 in +0x2C. State
    /// 0 gets a node index from the callback stored at 0x8003C7B8, fills each linked node from the
    /// byte rows at 0x8017DBB0, and writes 16 transformed points into the slots listed at
    /// 0x8017DC90. States 1 to 3 move +0x4 by +0xC each call. Meanwhile byte +0x9C rises by 10,
    /// holds for 0x20 calls, then falls by 10 until the entity is destroyed. Every call that does
    /// not destroy the entity ends by running RotTransPers4 for four nodes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w1_023(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.V0 = 0x80180000;
        c.V0 = ram.ReadU32(c.V0 - 0x2310);
        c.SP -= 0xB0;
        ram.WriteU32(c.SP + 0x9C, c.S1);
        c.S1 = c.A0;
        ram.WriteU32(c.SP + 0xAC, c.RA);
        ram.WriteU32(c.SP + 0xA8, c.S4);
        ram.WriteU32(c.SP + 0xA4, c.S3);
        ram.WriteU32(c.SP + 0xA0, c.S2);
        // With a nonzero selector, S3 = 0x12B and S4 = 0x80; with zero, S3 = 0x113 and S4 = 0. S3
        // goes to each node's +0xE, and S4 is added to four bytes per node.
        if (c.V0 == 0) {
            ram.WriteU32(c.SP + 0x98, c.S0);
        }
        else {
            ram.WriteU32(c.SP + 0x98, c.S0);
            c.S3 = 0x12B;
            c.S4 = 0x80;
            goto L0;
        }
        c.S3 = 0x113;
        c.S4 = 0;
        L0:
        c.V1 = ram.ReadU16(c.S1 + 0x2C);
        c.V0 = 0x1;
        // Routing on the state: 1 falls to the code after this block, 0 runs the setup below, 2
        // goes to L1, 3 goes to L4, and anything above 3 only draws (L6).
        if (c.V1 == c.V0) {
            c.V0 = (uint)(((int)c.V1 < 0x2) ? 1 : 0);
        }
        else {
            c.V0 = (uint)(((int)c.V1 < 0x2) ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto L6;
                }
            }
            else {
                c.V0 = 0x2;
                if (c.V1 == c.V0) {
                    c.V0 = 0x3;
                    goto L1;
                }
                c.V0 = 0x3;
                if (c.V1 != c.V0) {
                    goto L6;
                }
                goto L4;
            }
            c.A0 = 0x4;
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x4;
            c.RA = 0x8017F310;
            // The callback gets A0 = 4 and A1 = 4. Its result, sign-extended from 16 bits, is
            // stored at +0x64; -1 means no index, and the entity is destroyed at L5.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFF;
            if (c.V0 == c.V1) {
                ram.WriteU32(c.S1 + 0x64, c.V0);
                goto L5;
            }
            ram.WriteU32(c.S1 + 0x64, c.V0);
            c.A0 = 0xFFFF0000;
            c.A0 = c.A0 | 0x2000;
            c.S2 = 0;
            c.V1 = ram.ReadU32(c.S1 + 0x64);
            c.V0 = 0x140;
            // +0xC = 0xFFFF2000 (-0xE000), added to +0x4 on later calls. +0x9A = 0x140 becomes the
            // third word of the translation vector at L6.
            ram.WriteU32(c.S1 + 0xC, c.A0);
            c.A0 = 0x4800000;
            ram.WriteU16(c.S1 + 0x82, (ushort)0);
            ram.WriteU16(c.S1 + 0x7C, (ushort)0);
            ram.WriteU16(c.S1 + 0x7E, (ushort)0);
            ram.WriteU16(c.S1 + 0x9A, (ushort)c.V0);
            // Node address = 0x80086FEC + index*52, computed as ((index*3)*4 + index)*4. Index 2
            // gives 0x80086FEC + 104 = 0x80087054.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.S0 = c.V0 + c.V1;
            c.V0 = ram.ReadU32(c.S1 + 0x34);
            c.V1 = ram.ReadU16(c.S1 + 0x6);
            c.V0 = c.V0 | c.A0;
            c.V1 = c.V1 + 0x48;
            // Bits 0x4800000 are ORed into +0x34, and +0x6 is raised by 0x48.
            ram.WriteU32(c.S1 + 0x34, c.V0);
            if (c.S0 == 0) {
                ram.WriteU16(c.S1 + 0x6, (ushort)c.V1);
            }
            else {
                ram.WriteU16(c.S1 + 0x6, (ushort)c.V1);
                c.T0 = 0x19;
                c.A0 = c.S4;
                c.A1 = 0x80180000;
                c.A1 = c.A1 - 0x2450;
                c.A3 = c.A1 + 0x7;
                c.A2 = c.A1;
                // Node k takes row k of the 8-byte rows at 0x8017DBB0. Row bytes 0, 2, 4 and 6 go
                // to +0xC, +0x18, +0x24 and +0x30. Bytes 1, 3, 5 and 7, plus S4, go to +0xD,
                // +0x19, +0x25 and +0x31. Each node also gets +0x1A = 0x19, +0xE = S3, +0x26 = 0
                // and +0x32 = 0x35. The loop ends at the first node whose link word at +0x0 is
                // zero.
                while (true) {
                    Interrupts.Poll(c, m);
                    ram.WriteU16(c.S0 + 0x1A, (ushort)c.T0);
                    ram.WriteU16(c.S0 + 0xE, (ushort)c.S3);
                    // A2 and A3 point at bytes 0 and 7 of the same row that A1 + S2*8 addresses.
                    // All three advance by 8 per node.
                    c.V0 = ram.ReadU8(c.A2 + 0x0);
                    c.V1 = c.S2 << 3;
                    ram.WriteU8(c.S0 + 0xC, (byte)c.V0);
                    c.V0 = c.A1 + c.V1;
                    c.V0 = ram.ReadU8(c.V0 + 0x1);
                    c.V0 = c.V0 + c.A0;
                    ram.WriteU8(c.S0 + 0xD, (byte)c.V0);
                    c.V0 = c.A1 + c.V1;
                    c.V0 = ram.ReadU8(c.V0 + 0x2);
                    ram.WriteU8(c.S0 + 0x18, (byte)c.V0);
                    c.V0 = c.A1 + c.V1;
                    c.V0 = ram.ReadU8(c.V0 + 0x3);
                    c.V0 = c.V0 + c.A0;
                    ram.WriteU8(c.S0 + 0x19, (byte)c.V0);
                    c.V0 = c.A1 + c.V1;
                    c.V0 = ram.ReadU8(c.V0 + 0x4);
                    c.A2 = c.A2 + 0x8;
                    ram.WriteU8(c.S0 + 0x24, (byte)c.V0);
                    c.V0 = c.A1 + c.V1;
                    c.V0 = ram.ReadU8(c.V0 + 0x5);
                    c.V1 = c.A1 + c.V1;
                    c.V0 = c.V0 + c.A0;
                    ram.WriteU8(c.S0 + 0x25, (byte)c.V0);
                    c.V0 = ram.ReadU8(c.V1 + 0x6);
                    c.S2 = c.S2 + 0x1;
                    ram.WriteU8(c.S0 + 0x30, (byte)c.V0);
                    c.V1 = ram.ReadU8(c.A3 + 0x0);
                    c.V0 = 0x35;
                    ram.WriteU16(c.S0 + 0x26, (ushort)0);
                    ram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    c.V1 = c.V1 + c.A0;
                    ram.WriteU8(c.S0 + 0x31, (byte)c.V1);
                    c.S0 = ram.ReadU32(c.S0 + 0x0);
                    if (c.S0 == 0) {
                        break;
                    }
                    c.A3 = c.A3 + 0x8;
                }
                c.A3 = c.A3 + 0x8;
            }
            c.A0 = c.SP + 0x28;
            c.S0 = c.SP + 0x60;
            c.A1 = c.S0;
            c.V0 = 0x80;
            // The halfwords 0x80, 0, 0xC0 at SP+0x28 feed RotMatrix, whose result at SP+0x60 then
            // goes through TransMatrix with the vector at 0x8017DCD8, SetRotMatrix and
            // SetTransMatrix. All four calls run before the RotTrans loop.
            ram.WriteU16(c.SP + 0x28, (ushort)c.V0);
            c.V0 = 0xC0;
            ram.WriteU16(c.SP + 0x2A, (ushort)0);
            ram.WriteU16(c.SP + 0x2C, (ushort)c.V0);
            // +0x9C restarts at 0 here; state 1 raises it.
            ram.WriteU8(c.S1 + 0x9C, (byte)0);
            c.RA = 0x8017F470;
            SoTN_main.RotMatrix(c, m);
            c.A1 = 0x80180000;
            c.A1 = c.A1 - 0x2328;
            c.A0 = c.S0;
            c.RA = 0x8017F480;
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 0x8017F488;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 0x8017F490;
            SoTN_main.SetTransMatrix(c, m);
            c.S2 = 0;
            c.S0 = 0x80180000;
            c.S0 = c.S0 - 0x23B0;
            // For i = 0..15, RotTrans takes the pointer at 0x8017DC50 + 4i, with outputs at
            // SP+0x80 and SP+0x90. The low halves of the words at SP+0x80, +0x84 and +0x88 go to
            // the slot whose address is at 0x8017DC90 + 4i. They are stored as halfwords +0, +2
            // minus 0x18, and +4 minus the halfword at 0x8017DCE0.
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = c.SP + 0x80;
                c.A0 = ram.ReadU32(c.S0 + 0x0);
                c.A2 = c.SP + 0x90;
                c.RA = 0x8017F4AC;
                SoTN_main.RotTrans(c, m);
                c.V0 = c.S2 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.A0 = ram.ReadU32(c.At - 0x2370);
                c.V0 = ram.ReadU16(c.SP + 0x80);
                ram.WriteU16(c.A0 + 0x0, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.SP + 0x84);
                c.V0 = c.V0 - 0x18;
                ram.WriteU16(c.A0 + 0x2, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.SP + 0x88);
                c.V1 = 0x80180000;
                c.V1 = ram.ReadU16(c.V1 - 0x2320);
                c.S2 = c.S2 + 0x1;
                c.V0 = c.V0 - c.V1;
                ram.WriteU16(c.A0 + 0x4, (ushort)c.V0);
                c.V0 = (uint)(((int)c.S2 < 0x10) ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.S0 = c.S0 + 0x4;
            }
            c.S0 = c.S0 + 0x4;
            // After setup the state becomes 1, and the same call goes on to draw.
            goto L2;
        }
        // In state 1, a signed +0x6 below 0x10 destroys the entity. Otherwise +0x9C rises by 10
        // and +0x4 by +0xC. Once +0x9C reaches 0xF8 or more, +0x80 is set to 0x20 and the state
        // becomes 2. From 0 this takes 25 calls: 240 is still below 248, and 250 is not.
        c.V0 = (uint)(short)ram.ReadU16(c.S1 + 0x6);
        c.V0 = (uint)(((int)c.V0 < 0x10) ? 1 : 0);
        if (c.V0 != 0) {
            goto L5;
        }
        c.V0 = ram.ReadU8(c.S1 + 0x9C);
        c.A0 = ram.ReadU32(c.S1 + 0xC);
        c.V0 = c.V0 + 0xA;
        ram.WriteU8(c.S1 + 0x9C, (byte)c.V0);
        c.V0 = ram.ReadU32(c.S1 + 0x4);
        c.V1 = ram.ReadU8(c.S1 + 0x9C);
        c.V0 = c.V0 + c.A0;
        c.V1 = (uint)((c.V1 < 0xF8) ? 1 : 0);
        if (c.V1 != 0) {
            ram.WriteU32(c.S1 + 0x4, c.V0);
            goto L6;
        }
        ram.WriteU32(c.S1 + 0x4, c.V0);
        c.V0 = ram.ReadU16(c.S1 + 0x2C);
        c.V1 = 0x20;
        ram.WriteU16(c.S1 + 0x80, (ushort)c.V1);
        goto L3;
        // In state 2, +0x4 still moves by +0xC. +0x80 counts down from 0x20, so the state becomes
        // 3 on the 32nd call.
        L1:
        c.V0 = ram.ReadU32(c.S1 + 0x4);
        c.A0 = ram.ReadU32(c.S1 + 0xC);
        c.V1 = ram.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 - 0x1;
        ram.WriteU16(c.S1 + 0x80, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        if (c.V1 != 0) {
            ram.WriteU32(c.S1 + 0x4, c.V0);
            goto L6;
        }
        ram.WriteU32(c.S1 + 0x4, c.V0);
        L2:
        c.V0 = ram.ReadU16(c.S1 + 0x2C);
        L3:
        c.V0 = c.V0 + 0x1;
        ram.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
        goto L6;
        // In state 3, adding 0xF6 to the byte subtracts 10 mod 256. +0x9C falls from 250, and the
        // entity is destroyed when it drops below 9, which happens at 0 after 25 calls.
        L4:
        c.V0 = ram.ReadU8(c.S1 + 0x9C);
        c.A0 = ram.ReadU32(c.S1 + 0xC);
        c.V0 = c.V0 + 0xF6;
        ram.WriteU8(c.S1 + 0x9C, (byte)c.V0);
        c.V0 = ram.ReadU32(c.S1 + 0x4);
        c.V1 = ram.ReadU8(c.S1 + 0x9C);
        c.V0 = c.V0 + c.A0;
        c.V1 = (uint)((c.V1 < 0x9) ? 1 : 0);
        if (c.V1 == 0) {
            ram.WriteU32(c.S1 + 0x4, c.V0);
            goto L6;
        }
        ram.WriteU32(c.S1 + 0x4, c.V0);
        // Destruction goes through the routine at 0x8017DD80 and skips drawing.
        L5:
        c.A0 = c.S1;
        c.RA = 0x8017F5B8;
        Dispatcher.Call(c, m, 0x8017DD80);
        goto L7;
        // Drawing runs on every call that does not destroy the entity. +0x7E grows by 0x40 per
        // call and becomes the middle of the three halfwords at SP+0x28 (0, +0x7E, 0). The vector
        // at SP+0x30 is (0, 0, sign-extended +0x9A).
        L6:
        c.V0 = ram.ReadU16(c.S1 + 0x7E);
        c.V0 = c.V0 + 0x40;
        ram.WriteU16(c.S1 + 0x7E, (ushort)c.V0);
        ram.WriteU16(c.SP + 0x28, (ushort)0);
        c.V0 = ram.ReadU16(c.S1 + 0x7E);
        c.A0 = 0x200;
        ram.WriteU16(c.SP + 0x2C, (ushort)0);
        ram.WriteU16(c.SP + 0x2A, (ushort)c.V0);
        c.V0 = (uint)(short)ram.ReadU16(c.S1 + 0x9A);
        c.S4 = 0x80180000;
        c.S4 = c.S4 - 0x2370;
        ram.WriteU32(c.SP + 0x30, 0);
        ram.WriteU32(c.SP + 0x34, 0);
        ram.WriteU32(c.SP + 0x38, c.V0);
        c.RA = 0x8017F600;
        // SetGeomScreen gets 0x200 and SetGeomOffset gets the sign-extended halfwords +0x2 and
        // +0x6. Then the matrices are rebuilt at SP+0x40 in the same order as in state 0.
        SoTN_main.SetGeomScreen(c, m);
        c.A0 = (uint)(short)ram.ReadU16(c.S1 + 0x2);
        c.A1 = (uint)(short)ram.ReadU16(c.S1 + 0x6);
        c.S2 = 0;
        c.RA = 0x8017F610;
        SoTN_main.SetGeomOffset(c, m);
        c.A0 = c.SP + 0x28;
        c.S0 = c.SP + 0x40;
        c.A1 = c.S0;
        c.RA = 0x8017F620;
        SoTN_main.RotMatrix(c, m);
        c.A0 = c.S0;
        c.A1 = c.SP + 0x30;
        c.RA = 0x8017F62C;
        SoTN_main.TransMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 0x8017F634;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 0x8017F63C;
        SoTN_main.SetTransMatrix(c, m);
        c.V1 = ram.ReadU32(c.S1 + 0x64);
        c.S3 = c.S4 + 0xC;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        // S0 walks the node list from the entity's first node. S4 walks rows of four slot
        // addresses at 0x8017DC90, the same 16 slots state 0 filled, so node i uses slots
        // 4i..4i+3. S3 is S4 + 0xC, so S3 - 8, S3 - 4 and S3 read the second to fourth slots of
        // the row.
        c.S0 = c.V0 + c.V1;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = c.S0 + 0x8;
            // The six words at SP+0x10..SP+0x24 carry the further arguments: node +0x8, +0x14,
            // +0x2C and +0x20, then SP+0x94 and SP+0x90.
            ram.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = c.S0 + 0x14;
            ram.WriteU32(c.SP + 0x14, c.V0);
            c.V0 = c.S0 + 0x2C;
            ram.WriteU32(c.SP + 0x18, c.V0);
            c.V0 = c.S0 + 0x20;
            ram.WriteU32(c.SP + 0x1C, c.V0);
            c.V0 = c.SP + 0x94;
            ram.WriteU32(c.SP + 0x20, c.V0);
            c.V0 = c.SP + 0x90;
            ram.WriteU32(c.SP + 0x24, c.V0);
            c.A0 = ram.ReadU32(c.S4 + 0x0);
            c.A1 = ram.ReadU32(c.S3 - 0x8);
            c.A2 = ram.ReadU32(c.S3 - 0x4);
            c.A3 = ram.ReadU32(c.S3 + 0x0);
            c.RA = 0x8017F6AC;
            SoTN_main.RotTransPers4(c, m);
            // V0 - 1 < 0x1BE, compared unsigned, accepts results 1 to 0x1BE; a result of 0 wraps
            // to 0xFFFFFFFF and counts as outside. Outside the range, bit 0x8 of node +0x32 is
            // set. Inside it, the bit is cleared, +0x26 = 0x1BC, byte +0x7 = 4, and the twelve
            // bytes +0x4..+0x6, +0x10..+0x12, +0x1C..+0x1E and +0x28..+0x2A take +0x9C.
            c.V0 = c.V0 - 0x1;
            c.V1 = ram.ReadU16(c.S0 + 0x32);
            c.V0 = (uint)((c.V0 < 0x1BE) ? 1 : 0);
            c.V1 = c.V1 | 0x8;
            if (c.V0 == 0) {
                ram.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            }
            else {
                // The bit is written set first and then cleared through A0, so only the cleared
                // value remains on this path.
                ram.WriteU16(c.S0 + 0x32, (ushort)c.V1);
                c.V1 = ram.ReadU8(c.S1 + 0x9C);
                c.A0 = ram.ReadU16(c.S0 + 0x32);
                c.V0 = 0x1BC;
                ram.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.V0 = 0x4;
                ram.WriteU8(c.S0 + 0x7, (byte)c.V0);
                c.A0 = c.A0 & 0xFFF7;
                ram.WriteU8(c.S0 + 0x2A, (byte)c.V1);
                ram.WriteU8(c.S0 + 0x29, (byte)c.V1);
                ram.WriteU8(c.S0 + 0x28, (byte)c.V1);
                ram.WriteU8(c.S0 + 0x1E, (byte)c.V1);
                ram.WriteU8(c.S0 + 0x1D, (byte)c.V1);
                ram.WriteU8(c.S0 + 0x1C, (byte)c.V1);
                ram.WriteU8(c.S0 + 0x12, (byte)c.V1);
                ram.WriteU8(c.S0 + 0x11, (byte)c.V1);
                ram.WriteU8(c.S0 + 0x10, (byte)c.V1);
                ram.WriteU8(c.S0 + 0x6, (byte)c.V1);
                ram.WriteU8(c.S0 + 0x5, (byte)c.V1);
                ram.WriteU8(c.S0 + 0x4, (byte)c.V1);
                ram.WriteU16(c.S0 + 0x32, (ushort)c.A0);
            }
            c.S2 = c.S2 + 0x1;
            c.S0 = ram.ReadU32(c.S0 + 0x0);
            c.S3 = c.S3 + 0x10;
            // Exactly four nodes are processed per call, counted by S2.
            c.V0 = (uint)(((int)c.S2 < 0x4) ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.S4 = c.S4 + 0x10;
        }
        c.S4 = c.S4 + 0x10;
        L7:
        c.RA = ram.ReadU32(c.SP + 0xAC);
        c.S4 = ram.ReadU32(c.SP + 0xA8);
        c.S3 = ram.ReadU32(c.SP + 0xA4);
        c.S2 = ram.ReadU32(c.SP + 0xA0);
        c.S1 = ram.ReadU32(c.SP + 0x9C);
        c.S0 = ram.ReadU32(c.SP + 0x98);
        c.SP += 0xB0;
        return;
    }

    /// <summary>
    /// Runs one update step for the entity in A0, kept in S0, which copies fields from the entity
    /// whose address is at +0x8C. State 0 sets it up and seeds a countdown from byte +0x30. State 1
    /// waits for that countdown, then reloads it with 0x40 and copies +0x54 from the other entity.
    /// State 2 swings +0x2, +0x1A and +0x1C through rcos and rsin of the value at +0x7E while +0x4
    /// moves by +0xC, and destroys the entity when the countdown ends. Higher states do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w1_023(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.SP -= 0x18;
        ram.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 0x14, c.RA);
        c.V1 = ram.ReadU16(c.S0 + 0x2C);
        c.V0 = 0x1;
        // State 0 goes to L0, state 1 falls to the countdown after the else, and state 2 goes to
        // L1. Other values reach L3 and return.
        if (c.V1 == c.V0) {
            c.V0 = (uint)(((int)c.V1 < 0x2) ? 1 : 0);
        }
        else {
            c.V0 = (uint)(((int)c.V1 < 0x2) ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.A1 = 0xFFFE0000;
                    goto L0;
                }
                c.A1 = 0xFFFE0000;
                goto L3;
            }
            c.V0 = 0x2;
            if (c.V1 != c.V0) {
                goto L3;
            }
            goto L1;
            L0:
            c.V0 = ram.ReadU32(c.S0 + 0x8C);
            c.V1 = ram.ReadU32(c.S0 + 0x8C);
            c.V0 = ram.ReadU16(c.V0 + 0x16);
            ram.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.A0 = ram.ReadU16(c.V1 + 0x5A);
            c.V0 = 0x80180000;
            c.V0 = c.V0 - 0x24A8;
            ram.WriteU32(c.S0 + 0x4C, c.V0);
            c.V0 = ram.ReadU32(c.S0 + 0x34);
            c.V1 = 0x4100000;
            c.V0 = c.V0 | c.V1;
            ram.WriteU32(c.S0 + 0x34, c.V0);
            c.V0 = 0x3;
            ram.WriteU8(c.S0 + 0x19, (byte)c.V0);
            c.V0 = ram.ReadU16(c.S0 + 0x6);
            c.V1 = ram.ReadU16(c.S0 + 0x2);
            // A1 = 0xFFFE8000, stored at +0xC as -0x18000. +0x6 rises by 0x28, and +0x7C keeps the
            // current +0x2 as the base that state 2 adds the rcos term to.
            c.A1 = c.A1 | 0x8000;
            ram.WriteU16(c.S0 + 0x1C, (ushort)0);
            ram.WriteU16(c.S0 + 0x1A, (ushort)0);
            ram.WriteU32(c.S0 + 0xC, c.A1);
            ram.WriteU16(c.S0 + 0x7E, (ushort)0);
            ram.WriteU16(c.S0 + 0x5A, (ushort)c.A0);
            c.V0 = c.V0 + 0x28;
            ram.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            ram.WriteU16(c.S0 + 0x7C, (ushort)c.V1);
            c.RA = 0x8017F808;
            SoTN_main.rand(c, m);
            c.V1 = 0x66660000;
            c.V1 = c.V1 | 0x6667;
            // Computes V0 mod 5 without a divide. HI of V0*0x66666667, shifted right once and
            // corrected by the sign bit in V1, is V0/5 truncated, and V0 - 5*(V0/5) goes to +0x50.
            // For rand = 17: HI = 6, 6 >> 1 = 3, and 17 - 15 = 2.
            long rs1 = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)(rs1);
            c.HI = (uint)(rs1 >> 32);
            c.A0 = ram.ReadU16(c.S0 + 0x2C);
            c.V1 = 0x2;
            ram.WriteU16(c.S0 + 0x52, (ushort)c.V1);
            c.V1 = 0x400;
            ram.WriteU16(c.S0 + 0x7E, (ushort)c.V1);
            c.V1 = ram.ReadU8(c.S0 + 0x30);
            c.A0 = c.A0 + 0x1;
            // +0x80 = byte +0x30 * 4, the state 1 wait; a byte of 0x10 gives 0x40 calls. +0x7E =
            // 0x400 replaces the 0 written above.
            c.V1 = c.V1 << 2;
            ram.WriteU16(c.S0 + 0x80, (ushort)c.V1);
            c.V1 = (uint)((int)c.V0 >> 31);
            ram.WriteU16(c.S0 + 0x2C, (ushort)c.A0);
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 1);
            c.A0 = c.A0 - c.V1;
            c.V1 = c.A0 << 2;
            c.V1 = c.V1 + c.A0;
            c.V0 = c.V0 - c.V1;
            ram.WriteU16(c.S0 + 0x50, (ushort)c.V0);
            goto L3;
        }
        // State 1 decrements +0x80. When it hits 0, the state becomes 2, +0x80 becomes 0x40, and
        // +0x54 is copied from the entity at +0x8C. A +0x80 of 0 on entry wraps to 0xFFFF and
        // keeps waiting.
        c.V0 = ram.ReadU16(c.S0 + 0x80);
        c.V0 = c.V0 - 0x1;
        ram.WriteU16(c.S0 + 0x80, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            goto L3;
        }
        c.V1 = ram.ReadU16(c.S0 + 0x2C);
        c.V0 = ram.ReadU32(c.S0 + 0x8C);
        c.V1 = c.V1 + 0x1;
        c.A0 = ram.ReadU16(c.V0 + 0x54);
        c.V0 = 0x40;
        ram.WriteU16(c.S0 + 0x80, (ushort)c.V0);
        ram.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
        ram.WriteU16(c.S0 + 0x54, (ushort)c.A0);
        goto L3;
        // In state 2, +0x80 counts down from 0x40. The entity is destroyed through 0x8017DD80 on
        // the 64th call, and each of the 63 calls before it runs the swing.
        L1:
        c.V0 = ram.ReadU16(c.S0 + 0x80);
        c.V0 = c.V0 - 0x1;
        ram.WriteU16(c.S0 + 0x80, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 == 0) {
            c.A0 = c.S0;
            c.RA = 0x8017F8C4;
            Dispatcher.Call(c, m, 0x8017DD80);
        }
        else {
            c.A0 = ram.ReadU16(c.S0 + 0x7E);
            c.V0 = ram.ReadU32(c.S0 + 0x4);
            c.V1 = ram.ReadU32(c.S0 + 0xC);
            // The value +0x7E advances by 0x80 and wraps with & 0xFFF. From 0x400, 63 steps add
            // 0x1F80.
            c.A0 = c.A0 + 0x80;
            c.A0 = c.A0 & 0xFFF;
            c.V0 = c.V0 + c.V1;
            ram.WriteU32(c.S0 + 0x4, c.V0);
            ram.WriteU16(c.S0 + 0x7E, (ushort)c.A0);
            c.RA = 0x8017F8F0;
            SoTN_main.rcos(c, m);
            // +0x2 = +0x7C + ((rcos << 1) >> 8), using an arithmetic shift. An rcos result of
            // 0x1000 adds 0x20, and -0x1000 subtracts 0x20.
            c.V0 = c.V0 << 1;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V1 = ram.ReadU16(c.S0 + 0x7C);
            c.A0 = (uint)(short)ram.ReadU16(c.S0 + 0x7E);
            c.V1 = c.V1 + c.V0;
            // A value below 0x800 gives +0x24 = 0x1B4; otherwise +0x24 = 0x1BC.
            c.A0 = (uint)(((int)c.A0 < 0x800) ? 1 : 0);
            if (c.A0 == 0) {
                ram.WriteU16(c.S0 + 0x2, (ushort)c.V1);
            }
            else {
                ram.WriteU16(c.S0 + 0x2, (ushort)c.V1);
                c.V0 = 0x1B4;
                goto L2;
            }
            c.V0 = 0x1BC;
            L2:
            ram.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            c.A0 = (uint)(short)ram.ReadU16(c.S0 + 0x7E);
            c.RA = 0x8017F92C;
            SoTN_main.rsin(c, m);
            // +0x1A and +0x1C = 0xC0 - (rsin >> 5). An rsin result of 0x1000 gives 0x40, and 0
            // gives 0xC0.
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 + 0xC0;
            ram.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
            ram.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
        }
        L3:
        c.RA = ram.ReadU32(c.SP + 0x14);
        c.S0 = ram.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
        return;
    }

    /// <summary>
    /// This method and the four Unused methods after it have empty bodies; calling them changes
    /// neither registers nor memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w1_023(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w1_023(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w1_023(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w1_023(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w1_023(CpuContext c, IMemory m) {
    }

    /// <summary>
    /// Returns 0x17 (23) in V0 and changes nothing else.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w1_023(CpuContext c, IMemory m) {
        c.V0 = 0x17;
    }

    /// <summary>
    /// Runs one update step for the entity in A0, kept in S1, through nine handlers chosen by the
    /// table at 0x8017DD5C from the halfword +0x2C; states 9 and above only draw. Setup obtains a
    /// node index and lays out eighteen nodes. Later handlers drive +0x1A, +0x82, +0x84, +0x86,
    /// +0x90, +0x92 and +0x94, and the last clears the word at 0x80097420 set by the first and
    /// destroys the entity. Every other path ends at L14, which positions the first two nodes from
    /// the entity's +0x2 and +0x6, and sixteen more from rsin of a table.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w1_023(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        // The 0x50-byte frame holds S0 at +0x28, S1 to S7 and FP at +0x2C..+0x48, and RA at +0x4C.
        // SP+0x10, +0x18 and +0x20 hold halfword scratch values for the drawing pass.
        c.SP -= 0x50;
        ram.WriteU32(c.SP + 0x2C, c.S1);
        c.S1 = c.A0;
        ram.WriteU32(c.SP + 0x4C, c.RA);
        ram.WriteU32(c.SP + 0x48, c.FP);
        ram.WriteU32(c.SP + 0x44, c.S7);
        ram.WriteU32(c.SP + 0x40, c.S6);
        ram.WriteU32(c.SP + 0x3C, c.S5);
        ram.WriteU32(c.SP + 0x38, c.S4);
        ram.WriteU32(c.SP + 0x34, c.S3);
        ram.WriteU32(c.SP + 0x30, c.S2);
        ram.WriteU32(c.SP + 0x28, c.S0);
        c.V1 = ram.ReadU16(c.S1 + 0x2C);
        // Unsigned compare: states 0 to 8 use the table, and larger states fall through to L14.
        c.V0 = (uint)((c.V1 < 0x9) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        }
        else {
            c.V0 = c.V1 << 2;
            c.At = 0x80180000;
            c.At += c.V0;
            c.V0 = ram.ReadU32(c.At - 0x22A4);
            // Each table word is matched against the handler labels. An entry matching none is
            // passed to Dispatcher.Call, and the method returns immediately.
            switch (c.V0) {
                case 0x8017E63C: goto L0;
                case 0x8017E960: goto L2;
                case 0x8017E9F4: goto L3;
                case 0x8017EA1C: goto L4;
                case 0x8017EB08: goto L6;
                case 0x8017EC94: goto L7;
                case 0x8017ECC0: goto L8;
                case 0x8017ED58: goto L9;
                case 0x8017EDCC: goto L12;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // L0 asks the callback stored at 0x8003C7B8 for a node index, with A0 = 4 and A1 =
            // 0x12. A result of -1 after sign extension is stored at +0x64, and the entity is
            // destroyed at L13.
            L0:
            c.A0 = 0x4;
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x12;
            c.RA = 0x8017E654;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFF;
            if (c.V0 == c.V1) {
                ram.WriteU32(c.S1 + 0x64, c.V0);
                goto L13;
            }
            ram.WriteU32(c.S1 + 0x64, c.V0);
            c.A0 = 0x80180000;
            c.A0 = c.A0 - 0x2FC0;
            c.RA = 0x8017E678;
            // Next, the routine at 0x8017DE84 runs with A0 = 0x8017D040. The selector then picks
            // +0x54, +0x16, +0x88, +0x5A and bytes +0x7C/+0x7D: 0x8012, 0x128, 0x129, 0x66, 0 and
            // 0x80 when nonzero, or 0x8010, 0x110, 0x111, 0x64, 0x80 and 0 when zero.
            Dispatcher.Call(c, m, 0x8017DE84);
            c.V0 = 0x80180000;
            c.V0 = ram.ReadU32(c.V0 - 0x2310);
            if (c.V0 == 0) {
                c.V0 = 0xFFFF8012;
            }
            else {
                c.V0 = 0xFFFF8012;
                ram.WriteU16(c.S1 + 0x54, (ushort)c.V0);
                c.V0 = 0x128;
                ram.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                c.V0 = 0x129;
                ram.WriteU16(c.S1 + 0x88, (ushort)c.V0);
                c.V0 = 0x66;
                ram.WriteU16(c.S1 + 0x5A, (ushort)c.V0);
                c.V0 = 0x80;
                ram.WriteU8(c.S1 + 0x7C, (byte)0);
                ram.WriteU8(c.S1 + 0x7D, (byte)c.V0);
                goto L1;
            }
            c.V0 = 0xFFFF8010;
            ram.WriteU16(c.S1 + 0x54, (ushort)c.V0);
            c.V0 = 0x110;
            ram.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            c.V0 = 0x111;
            ram.WriteU16(c.S1 + 0x88, (ushort)c.V0);
            c.V0 = 0x64;
            ram.WriteU16(c.S1 + 0x5A, (ushort)c.V0);
            c.V0 = 0x80;
            ram.WriteU8(c.S1 + 0x7C, (byte)c.V0);
            ram.WriteU8(c.S1 + 0x7D, (byte)0);
            // +0x34 = 0x4810000 and +0x6 drops by 8. S0 becomes the first node (0x80086FEC +
            // index*52). The entity takes +0x24 = the halfword at 0x800733FC minus 2, +0x56 =
            // 0x3E, byte +0x19 = 3, +0x1A = +0x1C = 0, and +0x14 = the halfword at 0x800733EC.
            L1:
            c.V0 = 0x4810000;
            c.A0 = 0x80080000;
            c.A0 = c.A0 + 0x6FEC;
            c.A1 = 0x19;
            ram.WriteU32(c.S1 + 0x34, c.V0);
            c.V0 = ram.ReadU16(c.S1 + 0x6);
            c.V1 = ram.ReadU32(c.S1 + 0x64);
            c.V0 = c.V0 - 0x8;
            ram.WriteU16(c.S1 + 0x6, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.A0;
            c.V1 = 0x80070000;
            c.V1 = ram.ReadU16(c.V1 + 0x33FC);
            c.V0 = 0x3E;
            c.V1 = c.V1 - 0x2;
            ram.WriteU16(c.S1 + 0x24, (ushort)c.V1);
            c.V1 = 0x80070000;
            c.V1 = ram.ReadU16(c.V1 + 0x33EC);
            c.A0 = 0x80;
            ram.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            c.V0 = 0x3;
            ram.WriteU8(c.S1 + 0x19, (byte)c.V0);
            c.V0 = 0x19F;
            ram.WriteU16(c.S1 + 0x1C, (ushort)0);
            ram.WriteU16(c.S1 + 0x1A, (ushort)0);
            ram.WriteU16(c.S1 + 0x14, (ushort)c.V1);
            // The first node gets +0xE = 0x19F and +0x1A = 0x19. Bytes +0xC/+0x24 = 0x80,
            // +0x18/+0x30 = 0xCF, +0xD/+0x19 = entity +0x7C, and +0x25/+0x31 = entity +0x7C +
            // 0x4F. The twelve bytes +0x4..+0x6, +0x10..+0x12, +0x1C..+0x1E and +0x28..+0x2A are
            // set to 0x80. Finally +0x32 = 0x75 and +0x26 = entity +0x24 minus 0xA.
            ram.WriteU16(c.S0 + 0xE, (ushort)c.V0);
            c.V0 = 0xCF;
            ram.WriteU16(c.S0 + 0x1A, (ushort)c.A1);
            ram.WriteU8(c.S0 + 0x24, (byte)c.A0);
            ram.WriteU8(c.S0 + 0xC, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x30, (byte)c.V0);
            ram.WriteU8(c.S0 + 0x18, (byte)c.V0);
            c.V0 = ram.ReadU8(c.S1 + 0x7C);
            ram.WriteU8(c.S0 + 0x19, (byte)c.V0);
            ram.WriteU8(c.S0 + 0xD, (byte)c.V0);
            c.V0 = ram.ReadU8(c.S1 + 0x7C);
            c.S4 = 0;
            c.V0 = c.V0 + 0x4F;
            ram.WriteU8(c.S0 + 0x31, (byte)c.V0);
            ram.WriteU8(c.S0 + 0x25, (byte)c.V0);
            // +0x82 starts at 0. The drawing pass uses it as the offset on each side of the
            // entity's +0x2 and +0x6 for the first node.
            ram.WriteU16(c.S1 + 0x82, (ushort)0);
            ram.WriteU8(c.S0 + 0x2A, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x29, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x28, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x1E, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x1D, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x1C, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x12, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x11, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x10, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x6, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x5, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x4, (byte)c.A0);
            c.V0 = ram.ReadU16(c.S1 + 0x24);
            c.V1 = 0x75;
            ram.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.V0 = c.V0 - 0xA;
            ram.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            // The second node, reached through the first node's link word, gets +0xE = entity
            // +0x88 and +0x1A = 0x19. Bytes +0xC/+0x18 = 0, +0x24/+0x30 = 0x7F, +0x19/+0x31 =
            // entity +0x7D + 0x38, and +0xD/+0x25 = entity +0x7D + 0x7F. It also gets +0x26 =
            // 0x1B8, the twelve-byte group set to 0x80, and +0x32 = 8.
            c.S0 = ram.ReadU32(c.S0 + 0x0);
            c.V0 = ram.ReadU16(c.S1 + 0x88);
            c.T3 = 0x15F;
            ram.WriteU16(c.S0 + 0xE, (ushort)c.V0);
            c.V0 = 0x7F;
            ram.WriteU16(c.S0 + 0x1A, (ushort)c.A1);
            ram.WriteU8(c.S0 + 0x18, (byte)0);
            ram.WriteU8(c.S0 + 0xC, (byte)0);
            ram.WriteU8(c.S0 + 0x30, (byte)c.V0);
            ram.WriteU8(c.S0 + 0x24, (byte)c.V0);
            c.V0 = ram.ReadU8(c.S1 + 0x7D);
            c.T2 = 0x1BA;
            c.V0 = c.V0 + 0x38;
            ram.WriteU8(c.S0 + 0x19, (byte)c.V0);
            ram.WriteU8(c.S0 + 0x31, (byte)c.V0);
            c.V1 = ram.ReadU8(c.S1 + 0x7D);
            c.V0 = 0x1B8;
            ram.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            c.V0 = 0x8;
            ram.WriteU8(c.S0 + 0x2A, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x29, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x28, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x1E, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x1D, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x1C, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x12, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x11, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x10, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x6, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x5, (byte)c.A0);
            ram.WriteU8(c.S0 + 0x4, (byte)c.A0);
            c.V1 = c.V1 + 0x7F;
            ram.WriteU8(c.S0 + 0xD, (byte)c.V1);
            ram.WriteU8(c.S0 + 0x25, (byte)c.V1);
            ram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            // Sixteen passes, S4 = 0..15. Each copies node A3 into its successor as three 16-byte
            // blocks plus the word at +0x30, 52 bytes in all. The successor then gets bytes
            // +0xC/+0x18 = 8*S4 and +0x24/+0x30 = 8*S4 + 7 (0/7 on the first pass, 0x78/0x7F on
            // the last), +0xE = 0x15F, +0x26 = 0x1BA, and +0x32 ORed with 0x35. The passes reach
            // nodes three to eighteen, eighteen nodes in all, the same count as the 0x12 passed
            // above.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.S0;
                c.A3 = c.V0;
                c.S0 = ram.ReadU32(c.S0 + 0x0);
                c.T0 = c.A3 + 0x30;
                c.A2 = c.S0;
                // T1 takes the successor's link word before the copy overwrites it. Writing it
                // back afterwards keeps the chain intact.
                c.T1 = ram.ReadU32(c.S0 + 0x0);
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = ram.ReadU32(c.A3 + 0x0);
                    c.V1 = ram.ReadU32(c.A3 + 0x4);
                    c.A0 = ram.ReadU32(c.A3 + 0x8);
                    c.A1 = ram.ReadU32(c.A3 + 0xC);
                    ram.WriteU32(c.A2 + 0x0, c.V0);
                    ram.WriteU32(c.A2 + 0x4, c.V1);
                    ram.WriteU32(c.A2 + 0x8, c.A0);
                    ram.WriteU32(c.A2 + 0xC, c.A1);
                    c.A3 = c.A3 + 0x10;
                    if (c.A3 == c.T0) {
                        break;
                    }
                    c.A2 = c.A2 + 0x10;
                }
                c.A2 = c.A2 + 0x10;
                c.V0 = ram.ReadU32(c.A3 + 0x0);
                ram.WriteU32(c.A2 + 0x0, c.V0);
                c.A1 = c.S4 << 3;
                c.V1 = c.S4 + 0x1;
                c.V0 = c.V1 << 3;
                c.V0 = c.V0 - 0x1;
                // A0 reads +0x32 after the copy, so the 0x35 bits are ORed into the value
                // inherited from the predecessor. The write after the loop covers the final pass.
                c.A0 = ram.ReadU16(c.S0 + 0x32);
                c.S4 = c.V1;
                ram.WriteU8(c.S0 + 0x30, (byte)c.V0);
                ram.WriteU8(c.S0 + 0x24, (byte)c.V0);
                c.V0 = (uint)(((int)c.S4 < 0x10) ? 1 : 0);
                ram.WriteU32(c.S0 + 0x0, c.T1);
                ram.WriteU8(c.S0 + 0xC, (byte)c.A1);
                ram.WriteU8(c.S0 + 0x18, (byte)c.A1);
                ram.WriteU16(c.S0 + 0xE, (ushort)c.T3);
                ram.WriteU16(c.S0 + 0x26, (ushort)c.T2);
                c.A0 = c.A0 | 0x35;
                if (c.V0 == 0) {
                    break;
                }
                ram.WriteU16(c.S0 + 0x32, (ushort)c.A0);
            }
            ram.WriteU16(c.S0 + 0x32, (ushort)c.A0);
            // +0x8A = 0x80, which is added to the table entries on each draw, and +0x90 = 0x100;
            // +0x84, +0x86, +0x92 and +0x94 are zeroed.
            c.A0 = 0xFFFE0000;
            c.V0 = 0x80;
            ram.WriteU16(c.S1 + 0x8A, (ushort)c.V0);
            c.V0 = 0x100;
            ram.WriteU16(c.S1 + 0x90, (ushort)c.V0);
            ram.WriteU16(c.S1 + 0x94, (ushort)0);
            ram.WriteU16(c.S1 + 0x92, (ushort)0);
            ram.WriteU16(c.S1 + 0x86, (ushort)0);
            ram.WriteU16(c.S1 + 0x84, (ushort)0);
            c.RA = 0x8017E92C;
            // SetSpeedX gets -0x20000 and writes it, negated when +0x14 equals 1, into +0x8 of the
            // entity whose address is at 0x8006C3B8, not into S1. This entity's +0xC is then
            // zeroed.
            SetSpeedX_w1_023(c, m);
            c.A0 = 0x1;
            ram.WriteU32(c.S1 + 0xC, 0);
            c.RA = 0x8017E938;
            // DestroyEntityWeapon in mode 1 acts only if the flag at 0x80072F68 is set. The
            // callback stored at 0x8003C7DC then gets 0x641, the word at 0x80097420 is set to 1,
            // and L10 advances the state.
            DestroyEntityWeapon_w1_023(c, m);
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x641;
            c.RA = 0x8017E94C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x1;
            c.At = 0x80090000;
            ram.WriteU32(c.At + 0x7420, c.V0);
            goto L10;
            // L2 calls 0x8017DEFC with A0 = 0x1000. Then +0xC falls by 0x2800 and the new +0xC is
            // added to +0x4, +0x8 is added to +0x0, and +0x1A and +0x1C rise by 0xC. +0x82 =
            // +0x1A*40/256; adding 0xFF to a negative product makes the shift round toward zero.
            // For example, 0x60 gives 15.
            L2:
            c.A0 = 0x1000;
            c.RA = 0x8017E968;
            Dispatcher.Call(c, m, 0x8017DEFC);
            c.V0 = ram.ReadU32(c.S1 + 0xC);
            c.V1 = ram.ReadU16(c.S1 + 0x1A);
            c.A0 = ram.ReadU32(c.S1 + 0x8);
            c.V0 = c.V0 - 0x2800;
            ram.WriteU32(c.S1 + 0xC, c.V0);
            c.V0 = ram.ReadU32(c.S1 + 0x0);
            c.V1 = c.V1 + 0xC;
            ram.WriteU16(c.S1 + 0x1A, (ushort)c.V1);
            c.A1 = (uint)(short)ram.ReadU16(c.S1 + 0x1A);
            ram.WriteU16(c.S1 + 0x1C, (ushort)c.V1);
            c.V1 = ram.ReadU32(c.S1 + 0x4);
            c.V0 = c.V0 + c.A0;
            ram.WriteU32(c.S1 + 0x0, c.V0);
            c.V0 = c.A1 << 2;
            c.V0 = c.V0 + c.A1;
            c.A0 = ram.ReadU32(c.S1 + 0xC);
            c.A1 = c.V0 << 3;
            c.V1 = c.V1 + c.A0;
            if ((int)c.A1 >= 0) {
                ram.WriteU32(c.S1 + 0x4, c.V1);
            }
            else {
                ram.WriteU32(c.S1 + 0x4, c.V1);
                c.A1 = c.A1 + 0xFF;
            }
            c.V0 = (uint)(short)ram.ReadU16(c.S1 + 0x1A);
            c.V1 = (uint)((int)c.A1 >> 8);
            c.V0 = (uint)(((int)c.V0 < 0x100) ? 1 : 0);
            // Below 0x100 the step repeats on the next call. From 0, the 22nd call reaches 0x108.
            // It is then pinned to 0x100 with +0x82 = 0x28 (0x100*40/256 = 40) and +0x80 = 8, and
            // the state advances.
            if (c.V0 != 0) {
                ram.WriteU16(c.S1 + 0x82, (ushort)c.V1);
                goto L14;
            }
            ram.WriteU16(c.S1 + 0x82, (ushort)c.V1);
            c.V0 = 0x28;
            ram.WriteU16(c.S1 + 0x82, (ushort)c.V0);
            c.V0 = 0x100;
            ram.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
            ram.WriteU16(c.S1 + 0x1C, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S1 + 0x2C);
            c.V1 = 0x8;
            ram.WriteU16(c.S1 + 0x80, (ushort)c.V1);
            goto L11;
            // L3 waits while +0x80 counts down from 8, then reloads it with 0x10 and advances.
            L3:
            c.V0 = ram.ReadU16(c.S1 + 0x80);
            c.V0 = c.V0 - 0x1;
            ram.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                c.V1 = 0x10;
                goto L14;
            }
            c.V1 = 0x10;
            c.V0 = ram.ReadU16(c.S1 + 0x2C);
            ram.WriteU16(c.S1 + 0x80, (ushort)c.V1);
            goto L11;
            // In L4, the first node's +0x26 is entity +0x24 minus 2 when +0x80 is odd and 0x1B8
            // when it is even, so it alternates each call. +0x1A drops by 0x10, clamped at 0, and
            // is mirrored into +0x1C. From 0x100 it reaches 0 on the 16th call, the same call in
            // which +0x80 hits 0.
            L4:
            c.V1 = ram.ReadU32(c.S1 + 0x64);
            c.A0 = 0x80080000;
            c.A0 = c.A0 + 0x6FEC;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = ram.ReadU16(c.S1 + 0x80);
            c.V1 = c.V1 & 0x1;
            if (c.V1 != 0) {
                c.S0 = c.V0 + c.A0;
            }
            else {
                c.S0 = c.V0 + c.A0;
                c.V0 = 0x1B8;
                goto L5;
            }
            c.V0 = ram.ReadU16(c.S1 + 0x24);
            c.V0 = c.V0 - 0x2;
            L5:
            ram.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S1 + 0x1A);
            c.V0 = c.V0 - 0x10;
            ram.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            // The test is on the sign of the 16-bit value shifted up, so 0 and anything that
            // wrapped below 0 are both written as 0.
            if ((int)c.V0 <= 0) {
                ram.WriteU16(c.S1 + 0x1A, (ushort)0);
            }
            c.V0 = ram.ReadU16(c.S1 + 0x80);
            c.V1 = ram.ReadU16(c.S1 + 0x1A);
            c.V0 = c.V0 - 0x1;
            ram.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                ram.WriteU16(c.S1 + 0x1C, (ushort)c.V1);
                goto L14;
            }
            ram.WriteU16(c.S1 + 0x1C, (ushort)c.V1);
            // When +0x80 reaches 0, +0x56 = 0 and bit 0x8 of +0x32 is cleared on the second node
            // and on the sixteen nodes after it. Then +0x80 = 0, and the callback stored at
            // 0x8003C7DC gets 0x6B1.
            ram.WriteU16(c.S1 + 0x56, (ushort)0);
            c.S0 = ram.ReadU32(c.S0 + 0x0);
            c.V0 = ram.ReadU16(c.S0 + 0x32);
            c.S4 = 0;
            c.V0 = c.V0 & 0xFFF7;
            ram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.S0 = ram.ReadU32(c.S0 + 0x0);
            do {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU16(c.S0 + 0x32);
                c.S4 = c.S4 + 0x1;
                c.V0 = c.V0 & 0xFFF7;
                ram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                c.V0 = (uint)(((int)c.S4 < 0x10) ? 1 : 0);
                c.S0 = ram.ReadU32(c.S0 + 0x0);
            } while (c.V0 != 0);
            ram.WriteU16(c.S1 + 0x80, (ushort)0);
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x6B1;
            c.RA = 0x8017EB00;
            Dispatcher.Call(c, m, c.V0);
            goto L10;
            // In L6, +0x82 grows by 8 per call while +0x1A grows by 0xC up to 0x100. +0x84 =
            // +0x1A*36/256 and +0x86 = +0x1A/4, both truncated toward zero. At 0x100 they are 0x24
            // and 0x40.
            L6:
            c.V1 = ram.ReadU16(c.S1 + 0x82);
            c.V0 = ram.ReadU16(c.S1 + 0x1A);
            c.V1 = c.V1 + 0x8;
            c.V0 = c.V0 + 0xC;
            ram.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < 0x100) ? 1 : 0);
            if (c.V0 != 0) {
                ram.WriteU16(c.S1 + 0x82, (ushort)c.V1);
            }
            else {
                ram.WriteU16(c.S1 + 0x82, (ushort)c.V1);
                c.V0 = 0x100;
                ram.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
            }
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x1A);
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 0xFF;
            }
            c.A0 = (uint)(short)ram.ReadU16(c.S1 + 0x1A);
            c.V0 = (uint)((int)c.V0 >> 8);
            if ((int)c.A0 >= 0) {
                ram.WriteU16(c.S1 + 0x84, (ushort)c.V0);
            }
            else {
                ram.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                c.A0 = c.A0 + 0x3;
            }
            c.V0 = (uint)((int)c.A0 >> 2);
            c.V1 = ram.ReadU32(c.S1 + 0x64);
            c.A1 = 0x80080000;
            c.A1 = c.A1 + 0x6FEC;
            ram.WriteU16(c.S1 + 0x86, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.A1;
            // The first node's byte +0x2A drops by 4 per call (adding 0xFC mod 256) while it is 9
            // or more. Its value is then copied to the other eleven bytes of the group, so 0x80
            // becomes 0x7C, then 0x78, and so on.
            c.V0 = ram.ReadU8(c.S0 + 0x2A);
            c.V0 = (uint)((c.V0 < 0x9) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = ram.ReadU8(c.S0 + 0x2A);
                c.V0 = c.V0 + 0xFC;
                ram.WriteU8(c.S0 + 0x2A, (byte)c.V0);
            }
            c.V0 = ram.ReadU8(c.S0 + 0x2A);
            ram.WriteU8(c.S0 + 0x29, (byte)c.V0);
            ram.WriteU8(c.S0 + 0x28, (byte)c.V0);
            ram.WriteU8(c.S0 + 0x1E, (byte)c.V0);
            ram.WriteU8(c.S0 + 0x1D, (byte)c.V0);
            ram.WriteU8(c.S0 + 0x1C, (byte)c.V0);
            ram.WriteU8(c.S0 + 0x12, (byte)c.V0);
            ram.WriteU8(c.S0 + 0x11, (byte)c.V0);
            ram.WriteU8(c.S0 + 0x10, (byte)c.V0);
            ram.WriteU8(c.S0 + 0x6, (byte)c.V0);
            ram.WriteU8(c.S0 + 0x5, (byte)c.V0);
            ram.WriteU8(c.S0 + 0x4, (byte)c.V0);
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x1A);
            c.V0 = 0x100;
            // On the call where +0x1A is exactly 0x100, the first node's +0x2A is written 6 and
            // then 4. Bit 0x8 of its +0x32 is set and the second node's is cleared. The callback
            // stored at 0x8003C7F4 gets the entity, ((selector + 1) << 14) | 0x5E and 0, which is
            // 0x405E for selector 0 and 0x805E for selector 1, and the state advances. +0x80 rises
            // by 1 on every L6 call.
            if (c.V1 != c.V0) {
                c.V0 = 0x6;
            }
            else {
                c.V0 = 0x6;
                c.A0 = c.S1;
                ram.WriteU8(c.S0 + 0x2A, (byte)c.V0);
                c.V1 = ram.ReadU32(c.S1 + 0x64);
                c.A2 = 0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.V0 + c.A1;
                c.V0 = ram.ReadU16(c.S0 + 0x32);
                c.V1 = 0x4;
                ram.WriteU8(c.S0 + 0x2A, (byte)c.V1);
                c.A1 = 0x80180000;
                c.A1 = ram.ReadU32(c.A1 - 0x2310);
                c.V0 = c.V0 | 0x8;
                ram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                c.S0 = ram.ReadU32(c.S0 + 0x0);
                c.A1 = c.A1 + 0x1;
                c.V0 = ram.ReadU16(c.S0 + 0x32);
                c.A1 = c.A1 << 14;
                c.V0 = c.V0 & 0xFFF7;
                ram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                c.V0 = 0x80040000;
                c.V0 = ram.ReadU32(c.V0 - 0x380C);
                c.A1 = c.A1 | 0x5E;
                c.RA = 0x8017EC70;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ram.ReadU16(c.S1 + 0x2C);
                c.V0 = c.V0 + 0x1;
                ram.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            }
            c.V0 = ram.ReadU16(c.S1 + 0x80);
            c.V0 = c.V0 + 0x1;
            ram.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            goto L14;
            // In L7, +0x90 falls by 10 per call. From 0x100 it goes negative on the 26th call (256
            // - 260); then +0x90 and +0x80 are zeroed and the state advances.
            L7:
            c.V0 = ram.ReadU16(c.S1 + 0x90);
            c.V0 = c.V0 - 0xA;
            ram.WriteU16(c.S1 + 0x90, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                goto L14;
            }
            c.V0 = ram.ReadU16(c.S1 + 0x2C);
            ram.WriteU16(c.S1 + 0x90, (ushort)0);
            ram.WriteU16(c.S1 + 0x80, (ushort)0);
            goto L11;
            // In L8, +0x80 counts up each call. On the 49th call, which finds it at 0x30, the
            // callback stored at 0x8003C7F4 runs twice: once with ((selector + 1) << 14) | 0x5A
            // and once with 0x90037. On the 112th call the count reaches 0x70; the callback then
            // runs once more with 0xA0037, and the state advances.
            L8:
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x80);
            c.V0 = 0x30;
            if (c.V1 != c.V0) {
                c.A0 = c.S1;
            }
            else {
                c.A0 = c.S1;
                c.A2 = 0;
                // S0 holds the slot address 0x8003C7F4, not its contents, so the pointer is read
                // from the slot again for the second call.
                c.S0 = 0x80040000;
                c.S0 = c.S0 - 0x380C;
                c.A1 = 0x80180000;
                c.A1 = ram.ReadU32(c.A1 - 0x2310);
                c.V0 = ram.ReadU32(c.S0 + 0x0);
                c.A1 = c.A1 + 0x1;
                c.A1 = c.A1 << 14;
                c.A1 = c.A1 | 0x5A;
                c.RA = 0x8017ECF8;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S1;
                c.A1 = 0x90000;
                c.A1 = c.A1 | 0x37;
                c.V0 = ram.ReadU32(c.S0 + 0x0);
                c.A2 = 0;
                c.RA = 0x8017ED14;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = ram.ReadU16(c.S1 + 0x80);
            c.V1 = 0x70;
            c.V0 = c.V0 + 0x1;
            ram.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != c.V1) {
                c.A0 = c.S1;
                goto L14;
            }
            c.A0 = c.S1;
            c.A1 = 0xA0000;
            c.A1 = c.A1 | 0x37;
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x380C);
            c.A2 = 0;
            c.RA = 0x8017ED50;
            Dispatcher.Call(c, m, c.V0);
            goto L10;
            // In L9, +0x90 rises by 6 until its signed value is 0x131 or more, which takes 51
            // calls from 0 (306). Then bit 0x8 of +0x32 is set on the node linked from the first
            // node, that is the second node, and the state advances.
            L9:
            c.V0 = ram.ReadU16(c.S1 + 0x90);
            c.V0 = c.V0 + 0x6;
            ram.WriteU16(c.S1 + 0x90, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < 0x131) ? 1 : 0);
            if (c.V0 != 0) {
                goto L14;
            }
            c.V1 = ram.ReadU32(c.S1 + 0x64);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At = c.At + c.V0;
            c.S0 = ram.ReadU32(c.At + 0x6FEC);
            c.V0 = ram.ReadU16(c.S0 + 0x32);
            c.V0 = c.V0 | 0x8;
            ram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            // L10 reloads the state and L11 adds 1 to it. Handlers that already hold the state in
            // V0 jump straight to L11.
            L10:
            c.V0 = ram.ReadU16(c.S1 + 0x2C);
            L11:
            c.V0 = c.V0 + 0x1;
            ram.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            goto L14;
            // In L12, +0x90 falls by 10 while +0x92 and +0x94 rise by 3 per call. When +0x90 goes
            // negative (from 306, on the 31st call), the word at 0x80097420 is cleared and the
            // entity is destroyed.
            L12:
            c.V0 = ram.ReadU16(c.S1 + 0x90);
            c.V1 = ram.ReadU16(c.S1 + 0x92);
            c.V0 = c.V0 - 0xA;
            ram.WriteU16(c.S1 + 0x90, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S1 + 0x94);
            c.V1 = c.V1 + 0x3;
            ram.WriteU16(c.S1 + 0x92, (ushort)c.V1);
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x90);
            c.V0 = c.V0 + 0x3;
            if ((int)c.V1 >= 0) {
                ram.WriteU16(c.S1 + 0x94, (ushort)c.V0);
                goto L14;
            }
            ram.WriteU16(c.S1 + 0x94, (ushort)c.V0);
            c.At = 0x80090000;
            ram.WriteU32(c.At + 0x7420, 0);
            // L13 destroys the entity through 0x8017DD80 and goes straight to the epilogue,
            // skipping the drawing pass.
            L13:
            c.A0 = c.S1;
            c.RA = 0x8017EE08;
            Dispatcher.Call(c, m, 0x8017DD80);
            goto L16;
        }
        // Drawing pass: A1 and A0 are the entity's halfwords +0x2 and +0x6, and S0 is the first
        // node.
        L14:
        c.V1 = ram.ReadU32(c.S1 + 0x64);
        c.A1 = ram.ReadU16(c.S1 + 0x2);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.S0 = c.V0 + c.V1;
        c.V0 = ram.ReadU8(c.S0 + 0x2A);
        c.A0 = ram.ReadU16(c.S1 + 0x6);
        c.V0 = (uint)((c.V0 < 0x9) ? 1 : 0);
        // While the first node's byte +0x2A is 9 or more, bit 0x8 of its +0x32 follows bit 0 of
        // the word at 0x8003C998: set when that bit is 1, cleared when it is 0. Below 9, the bit
        // is left as it is.
        if (c.V0 == 0) {
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x3668);
            c.V0 = c.V0 & 0x1;
            if (c.V0 != 0) {
                c.V0 = ram.ReadU16(c.S0 + 0x32);
                c.V0 = c.V0 | 0x8;
            }
            else {
                c.V0 = ram.ReadU16(c.S0 + 0x32);
                c.V0 = c.V0 & 0xFFF7;
            }
            ram.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        }
        // First node, with r = +0x82: +0x8/+0x20 = A1 - r, +0x14/+0x2C = A1 + r - 1, +0xA/+0x16 =
        // A0 - r, and +0x22/+0x2E = A0 + r - 1. A1 = 100 and r = 40 give 60 and 139.
        c.V0 = ram.ReadU16(c.S1 + 0x82);
        c.V0 = c.A1 - c.V0;
        ram.WriteU16(c.S0 + 0x20, (ushort)c.V0);
        ram.WriteU16(c.S0 + 0x8, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S1 + 0x82);
        c.V0 = c.A1 + c.V0;
        c.V0 = c.V0 - 0x1;
        ram.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        ram.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S1 + 0x82);
        c.V0 = c.A0 - c.V0;
        ram.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        ram.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S1 + 0x82);
        c.V0 = c.A0 + c.V0;
        c.V0 = c.V0 - 0x1;
        ram.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
        ram.WriteU16(c.S0 + 0x22, (ushort)c.V0);
        // Second node: +0xA/+0x16 = A0 - +0x86, also kept at SP+0x18, and +0x22/+0x2E = A0 + +0x86
        // - 1, kept at SP+0x20.
        c.V1 = ram.ReadU16(c.S1 + 0x86);
        c.S0 = ram.ReadU32(c.S0 + 0x0);
        c.V1 = c.A0 - c.V1;
        ram.WriteU16(c.S0 + 0x16, (ushort)c.V1);
        ram.WriteU16(c.S0 + 0xA, (ushort)c.V1);
        c.V0 = ram.ReadU16(c.S1 + 0x86);
        c.V0 = c.A0 + c.V0;
        c.V0 = c.V0 - 0x1;
        ram.WriteU16(c.SP + 0x20, (ushort)c.V0);
        ram.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
        ram.WriteU16(c.S0 + 0x22, (ushort)c.V0);
        // When entity +0x14 is zero, +0x8/+0x20 = A1 - +0x84 (kept at SP+0x10) and +0x14/+0x2C =
        // A1 + +0x84 - 1 (kept in FP). A nonzero +0x14 swaps the two, so FP holds the low value
        // and SP+0x10 the high one.
        c.V0 = ram.ReadU16(c.S1 + 0x14);
        if (c.V0 != 0) {
            ram.WriteU16(c.SP + 0x18, (ushort)c.V1);
        }
        else {
            ram.WriteU16(c.SP + 0x18, (ushort)c.V1);
            c.V0 = ram.ReadU16(c.S1 + 0x84);
            c.V0 = c.A1 - c.V0;
            ram.WriteU16(c.S0 + 0x20, (ushort)c.V0);
            ram.WriteU16(c.S0 + 0x8, (ushort)c.V0);
            c.V1 = ram.ReadU16(c.S1 + 0x84);
            ram.WriteU16(c.SP + 0x10, (ushort)c.V0);
            c.V1 = c.A1 + c.V1;
            c.V1 = c.V1 - 0x1;
            c.FP = c.V1;
            ram.WriteU16(c.S0 + 0x2C, (ushort)c.FP);
            ram.WriteU16(c.S0 + 0x14, (ushort)c.FP);
            goto L15;
        }
        c.V0 = ram.ReadU16(c.S1 + 0x84);
        c.V0 = c.A1 - c.V0;
        ram.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        ram.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        c.V1 = ram.ReadU16(c.S1 + 0x84);
        c.FP = c.V0;
        c.V1 = c.A1 + c.V1;
        c.V1 = c.V1 - 0x1;
        ram.WriteU16(c.SP + 0x10, (ushort)c.V1);
        ram.WriteU16(c.S0 + 0x20, (ushort)c.V1);
        ram.WriteU16(c.S0 + 0x8, (ushort)c.V1);
        // FP and SP+0x20 are moved one past their inclusive values, and the writes below subtract
        // 1 again where needed. S0 moves on to the third node.
        L15:
        c.FP = c.FP + 0x1;
        c.T4 = ram.ReadU16(c.SP + 0x20);
        c.S4 = 0;
        c.T4 = c.T4 + 0x1;
        ram.WriteU16(c.SP + 0x20, (ushort)c.T4);
        c.S0 = ram.ReadU32(c.S0 + 0x0);
        c.V0 = c.S4 << 2;
        // Sixteen nodes per call, i = S4 from 0 to 15, each reading the halfword table at
        // 0x8017DB70, whose entries are 4 bytes apart. Each rsin result is shifted right by 5 (by
        // 6 for the byte values), multiplied by an entity halfword, and divided by 256 rounding
        // toward zero.
        while (true) {
            Interrupts.Poll(c, m);
            c.T4 = 0x80180000;
            c.T4 = c.T4 - 0x2490;
            c.V0 = c.V0 + c.T4;
            c.A0 = (uint)(short)ram.ReadU16(c.V0 + 0x0);
            c.RA = 0x8017EFB0;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x92);
            c.V0 = (uint)((int)c.V0 >> 5);
            long rs1 = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)(rs1);
            c.HI = (uint)(rs1 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) {
                c.S2 = c.S4 + 0x1;
            }
            else {
                c.S2 = c.S4 + 0x1;
                c.V0 = c.V0 + 0xFF;
            }
            c.A0 = c.S2;
            c.T4 = ram.ReadU16(c.SP + 0x10);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V1 = c.T4 + c.V0;
            c.V0 = c.FP + c.V0;
            c.V0 = c.V0 - 0x1;
            // Left pair: with d from entry i scaled by +0x92, +0x8 = SP+0x10 + d and +0x14 = FP +
            // d - 1.
            ram.WriteU16(c.S0 + 0x8, (ushort)c.V1);
            if ((int)c.S2 >= 0) {
                ram.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            }
            else {
                ram.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                c.A0 = c.S4 + 0x10;
            }
            // (i+1) mod 16 is computed as S2 - ((S2 >> 4) << 4). The +0x10 adjustment applies only
            // to negative S2, and S2 = S4 + 1 is never negative here. i = 15 wraps to entry 0.
            c.V0 = (uint)((int)c.A0 >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.S2 - c.V0;
            c.V0 = c.V0 << 2;
            c.T4 = 0x80180000;
            c.T4 = c.T4 - 0x2490;
            c.S7 = c.V0 + c.T4;
            c.A0 = (uint)(short)ram.ReadU16(c.S7 + 0x0);
            c.RA = 0x8017F01C;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x92);
            c.V0 = (uint)((int)c.V0 >> 5);
            long rs2 = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)(rs2);
            c.HI = (uint)(rs2 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) {
                c.A0 = c.S4 + 0x6;
            }
            else {
                c.A0 = c.S4 + 0x6;
                c.V0 = c.V0 + 0xFF;
            }
            c.A1 = c.A0;
            c.T4 = ram.ReadU16(c.SP + 0x10);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V1 = c.T4 + c.V0;
            c.V0 = c.FP + c.V0;
            c.V0 = c.V0 - 0x1;
            // Right pair: the same, using entry (i+1) mod 16, into +0x20 and +0x2C. The index
            // (i+6) mod 16 is built the same way; 15 + 6 gives 5.
            ram.WriteU16(c.S0 + 0x20, (ushort)c.V1);
            if ((int)c.A0 >= 0) {
                ram.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            }
            else {
                ram.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                c.A1 = c.S4 + 0x15;
            }
            c.V0 = (uint)((int)c.A1 >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.A0 - c.V0;
            c.V0 = c.V0 << 2;
            c.T4 = 0x80180000;
            c.T4 = c.T4 - 0x2490;
            c.V0 = c.V0 + c.T4;
            c.A0 = (uint)(short)ram.ReadU16(c.V0 + 0x0);
            c.RA = 0x8017F088;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x94);
            c.V0 = (uint)((int)c.V0 >> 5);
            long rs3 = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)(rs3);
            c.HI = (uint)(rs3 >> 32);
            c.A0 = c.LO;
            if ((int)c.A0 < 0) {
                c.A0 = c.A0 + 0xFF;
            }
            c.T4 = ram.ReadU16(c.SP + 0x20);
            c.V1 = c.T4 << 16;
            c.T4 = ram.ReadU16(c.SP + 0x18);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.T4 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // Height h = SP+0x20 - SP+0x18, both sign-extended. S6 = top + h*i/16 and S5 = top +
            // h*(i+1)/16; top 100, h 32 and i 3 give 106 and 108.
            c.V1 = c.V1 - c.V0;
            long rs4 = (long)(int)c.V1 * (int)c.S4;
            c.LO = (uint)(rs4);
            c.HI = (uint)(rs4 >> 32);
            c.A0 = (uint)((int)c.A0 >> 8);
            c.S3 = c.LO;
            if ((int)c.S3 >= 0) {
                c.V0 = c.S3;
            }
            else {
                c.V0 = c.S3;
                c.V0 = c.S3 + 0xF;
            }
            long rs5 = (long)(int)c.V1 * (int)c.S2;
            c.LO = (uint)(rs5);
            c.HI = (uint)(rs5 >> 32);
            c.T4 = ram.ReadU16(c.SP + 0x18);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.S6 = c.T4 + c.V0;
            // +0xA and +0x22 are S6 and S5 minus the offset from entry (i+6) mod 16 scaled by
            // +0x94. +0x16 and +0x2E below subtract the offset from entry (i+1) mod 16 instead.
            c.V0 = c.S6 - c.A0;
            ram.WriteU16(c.S0 + 0xA, (ushort)c.V0);
            c.S2 = c.LO;
            if ((int)c.S2 >= 0) {
                c.V0 = c.S2;
            }
            else {
                c.V0 = c.S2;
                c.V0 = c.S2 + 0xF;
            }
            c.T4 = ram.ReadU16(c.SP + 0x18);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.S5 = c.T4 + c.V0;
            c.V0 = c.S5 - c.A0;
            ram.WriteU16(c.S0 + 0x22, (ushort)c.V0);
            c.A0 = (uint)(short)ram.ReadU16(c.S7 + 0x0);
            c.RA = 0x8017F124;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x94);
            c.V0 = (uint)((int)c.V0 >> 5);
            long rs6 = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)(rs6);
            c.HI = (uint)(rs6 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) {
                c.V1 = (uint)((int)c.V0 >> 8);
            }
            else {
                c.V1 = (uint)((int)c.V0 >> 8);
                c.V0 = c.V0 + 0xFF;
                c.V1 = (uint)((int)c.V0 >> 8);
            }
            c.V0 = c.S6 - c.V1;
            ram.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.V0 = c.S5 - c.V1;
            ram.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
            c.V0 = c.S4 << 2;
            c.T4 = 0x80180000;
            c.T4 = c.T4 - 0x2490;
            c.S3 = c.V0 + c.T4;
            c.A0 = (uint)(short)ram.ReadU16(c.S3 + 0x0);
            c.RA = 0x8017F170;
            SoTN_main.rsin(c, m);
            // Byte values: (rsin + 0x1000) >> 6, times +0x90, divided by 256. Entry i feeds +0x12
            // and +0x6, and entry (i+1) mod 16 feeds +0x2A and +0x1E. An rsin of 0 with +0x90 =
            // 0x100 gives 0x40. The other eight bytes of the group are zeroed.
            c.V0 = c.V0 + 0x1000;
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x90);
            c.V0 = (uint)((int)c.V0 >> 6);
            long rs7 = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)(rs7);
            c.HI = (uint)(rs7 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) {
                c.S2 = c.S4 + 0x1;
            }
            else {
                c.S2 = c.S4 + 0x1;
                c.V0 = c.V0 + 0xFF;
            }
            // This is a logical shift, unlike the arithmetic shifts used for the coordinates, and
            // only the low byte is stored.
            c.V0 = c.V0 >> 8;
            c.V1 = c.S2;
            ram.WriteU8(c.S0 + 0x12, (byte)c.V0);
            if ((int)c.S2 >= 0) {
                ram.WriteU8(c.S0 + 0x6, (byte)c.V0);
            }
            else {
                ram.WriteU8(c.S0 + 0x6, (byte)c.V0);
                c.V1 = c.S4 + 0x10;
            }
            c.V0 = (uint)((int)c.V1 >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.S2 - c.V0;
            c.V0 = c.V0 << 2;
            c.T4 = 0x80180000;
            c.T4 = c.T4 - 0x2490;
            c.V0 = c.V0 + c.T4;
            c.A0 = (uint)(short)ram.ReadU16(c.V0 + 0x0);
            c.RA = 0x8017F1D0;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 0x1000;
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x90);
            c.V0 = (uint)((int)c.V0 >> 6);
            long rs8 = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)(rs8);
            c.HI = (uint)(rs8 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) {
                c.S4 = c.S2;
            }
            else {
                c.S4 = c.S2;
                c.V0 = c.V0 + 0xFF;
            }
            c.V0 = c.V0 >> 8;
            ram.WriteU8(c.S0 + 0x2A, (byte)c.V0);
            ram.WriteU8(c.S0 + 0x1E, (byte)c.V0);
            ram.WriteU8(c.S0 + 0x29, (byte)0);
            ram.WriteU8(c.S0 + 0x28, (byte)0);
            ram.WriteU8(c.S0 + 0x1D, (byte)0);
            ram.WriteU8(c.S0 + 0x1C, (byte)0);
            ram.WriteU8(c.S0 + 0x11, (byte)0);
            ram.WriteU8(c.S0 + 0x10, (byte)0);
            ram.WriteU8(c.S0 + 0x5, (byte)0);
            ram.WriteU8(c.S0 + 0x4, (byte)0);
            // The word at table entry i gains sign-extended +0x8A (0x80 from setup) on each call,
            // so the values read on the next call have moved on.
            c.V0 = (uint)(short)ram.ReadU16(c.S1 + 0x8A);
            c.V1 = ram.ReadU32(c.S3 + 0x0);
            c.V0 = c.V0 + c.V1;
            ram.WriteU32(c.S3 + 0x0, c.V0);
            // S4 was set to i + 1 above, so the loop ends after the node for i = 15. S0 steps
            // along the link words.
            c.V0 = (uint)(((int)c.S4 < 0x10) ? 1 : 0);
            c.S0 = ram.ReadU32(c.S0 + 0x0);
            if (c.V0 == 0) {
                break;
            }
            c.V0 = c.S4 << 2;
        }
        c.V0 = c.S4 << 2;
        // Restores the ten saved registers and releases the 0x50-byte frame. L13 jumps here
        // directly.
        L16:
        c.RA = ram.ReadU32(c.SP + 0x4C);
        c.FP = ram.ReadU32(c.SP + 0x48);
        c.S7 = ram.ReadU32(c.SP + 0x44);
        c.S6 = ram.ReadU32(c.SP + 0x40);
        c.S5 = ram.ReadU32(c.SP + 0x3C);
        c.S4 = ram.ReadU32(c.SP + 0x38);
        c.S3 = ram.ReadU32(c.SP + 0x34);
        c.S2 = ram.ReadU32(c.SP + 0x30);
        c.S1 = ram.ReadU32(c.SP + 0x2C);
        c.S0 = ram.ReadU32(c.SP + 0x28);
        c.SP += 0x50;
        return;
    }

    /// <summary>
    /// This method and the four func_ptr methods after it have empty bodies and return without
    /// touching registers or memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w1_023(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w1_023(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w1_023(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w1_023(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w1_023(CpuContext c, IMemory m) {
    }
}
