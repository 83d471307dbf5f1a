/*
 * Implements per-entity routines for one weapon overlay, working through a CPU register context c
 * and emulated memory. Arguments arrive in A0/A1, results leave in V0, and S0, S1 and RA are saved
 * in frames on the emulated stack at SP. EntityWeaponAttack is the largest routine: on an entity's
 * first pass it sets the entity up through SetSpriteBank1 and SetWeaponProperties. On every pass
 * it checks several global values and either refreshes the entity or hands it to the routine at
 * 2149046552. The global word at 2149056512 - 9964 (the selector word) picks the palette slot, the
 * sprite-bank offset and several set-up adjustments. The helpers DecelerateX, DecelerateY,
 * SetSpeedX and SetWeaponAnimation act on the entity whose pointer is stored at 2147942400 -
 * 15432.
 */
using ZalriVel.Runtime.Context;
using R = ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static class SoTN_w1_031 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w1_031(CpuContext c, R.IMemory m) {
        R.PSMemory mem = (R.PSMemory)m;
        // Reserves a 24-byte frame and saves S0 and RA at SP+16 and SP+20, then restores them at
        // the end, so the caller gets back its S0 and RA even though the dispatched call below
        // overwrites RA.
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        // Tests bit 23 (8388608) of the word at entity+52. Only when that bit is set is the
        // callback whose address is stored at 2147745792 - 14412 called, with A0 = the word at
        // entity+100. It must run before the clear below, because the clear wipes entity+100.
        c.V0 = mem.ReadU32(c.S0 + 52);
        c.V1 = 8388608;
        c.V0 = c.V0 & c.V1;
        if ((c.V0 != 0)) {
            c.V0 = unchecked((uint)(2147745792));
            c.V0 = mem.ReadU32((uint)(c.V0 + unchecked((uint)(-14412))));
            c.A0 = mem.ReadU32(c.S0 + 100);
            c.RA = unchecked((uint)(2149046608));
            Dispatcher.Call(c, m, c.V0);
        }
        // Zeroes 47 consecutive words (188 bytes) starting at the entity. V1 counts the stores and
        // the loop exits once the count reaches 47, so offsets 0 through 184 are cleared.
        c.A0 = c.S0;
        c.A1 = 47;
        c.V1 = 0;
        while (true) {
            // Polls interrupts on every pass so that pending interrupt work can run during the
            // loop.
            Interrupts.Poll(c, m);
            mem.WriteU32(c.A0, 0);
            c.V1 = c.V1 + 1;
            c.V0 = (uint)(((int)c.V1 < (int)c.A1) ? 1 : 0);
            if ((c.V0 == 0)) {
                break;
            }
            c.A0 = c.A0 + 4;
        }
        // Leaves A0 one word past the last cleared word, at entity+188.
        c.A0 = c.A0 + 4;
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w1_031(CpuContext c, R.IMemory m) {
        R.PSMemory mem = (R.PSMemory)m;
        c.SP = c.SP - 32;
        // A0 indexes a word table at 2149056512 - 9972, so index 2 reads the word at 2149056512 -
        // 9972 + 8. A zero entry means nothing is copied or loaded, and the routine only unwinds
        // its frame.
        c.V1 = unchecked((uint)(2149056512));
        c.V1 = mem.ReadU32((uint)(c.V1 + unchecked((uint)(-9964))));
        c.A0 = c.A0 << 2;
        mem.WriteU32(c.SP + 24, c.RA);
        c.At = unchecked((uint)(2149056512));
        c.At = c.At + c.A0;
        c.A1 = mem.ReadU32((uint)(c.At + unchecked((uint)(-9972))));
        // The destination offset is the selector word times 768 bytes: (V1 << 1) + V1 gives 3·V1,
        // then << 8. With selector 1 the copy starts 768 bytes into the buffer at 2147942400 -
        // 4660, which is exactly the 384 halfwords one copy fills, so slots do not overlap.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 8;
        c.V1 = unchecked((uint)(2147942400));
        c.V1 = c.V1 + unchecked((uint)(-4660));
        if ((c.A1 == 0)) {
            c.V1 = c.V0 + c.V1;
        } else {
            c.V1 = c.V0 + c.V1;
            c.A0 = 0;
            // Copies 384 halfwords from the table entry's source into the chosen slot, advancing
            // both pointers by 2 on each pass.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A1);
                c.A1 = c.A1 + 2;
                c.A0 = c.A0 + 1;
                mem.WriteU16(c.V1, (ushort)(c.V0));
                c.V0 = (uint)(((int)c.A0 < 384) ? 1 : 0);
                if ((c.V0 == 0)) {
                    break;
                }
                c.V1 = c.V1 + 2;
            }
            c.V1 = c.V1 + 2;
            // Builds four halfwords at SP+16..22 holding 0, 241, 256 and 3, and passes their
            // address in A0 to LoadImage. A1 points at the start of the buffer; 256 × 3 covers 768
            // halfwords, which is two slots' worth.
            c.V0 = 256;
            mem.WriteU16(c.SP + 20, (ushort)(c.V0));
            c.V0 = 3;
            mem.WriteU16(c.SP + 22, (ushort)(c.V0));
            c.V0 = 241;
            c.A0 = c.SP + 16;
            c.A1 = unchecked((uint)(2147942400));
            c.A1 = c.A1 + unchecked((uint)(-4660));
            mem.WriteU16(c.SP + 16, (ushort)(0));
            mem.WriteU16(c.SP + 18, (ushort)(c.V0));
            c.RA = unchecked((uint)(2149046796));
            SoTN_main.LoadImage(c, m);
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 32;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w1_031(CpuContext c, R.IMemory m) {
        R.PSMemory mem = (R.PSMemory)m;
        // Stores A0 into the table whose address is held at 2147745792 - 14456. The offset is 64
        // when the selector word is zero and 72 otherwise.
        c.V1 = unchecked((uint)(2147745792));
        c.V1 = mem.ReadU32((uint)(c.V1 + unchecked((uint)(-14456))));
        c.V0 = unchecked((uint)(2149056512));
        c.V0 = mem.ReadU32((uint)(c.V0 + unchecked((uint)(-9964))));
        if ((c.V0 == 0)) {
            c.V1 = c.V1 + 64;
        } else {
            c.V1 = c.V1 + 64;
            c.V1 = c.V1 + 8;
        }
        mem.WriteU32(c.V1, c.A0);
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w1_031(CpuContext c, R.IMemory m) {
        R.PSMemory mem = (R.PSMemory)m;
        // Same as SetSpriteBank1, but the offsets are 68 and 76, so each bank-2 word sits directly
        // after its bank-1 word.
        c.V1 = unchecked((uint)(2147745792));
        c.V1 = mem.ReadU32((uint)(c.V1 + unchecked((uint)(-14456))));
        c.V0 = unchecked((uint)(2149056512));
        c.V0 = mem.ReadU32((uint)(c.V0 + unchecked((uint)(-9964))));
        if ((c.V0 == 0)) {
            c.V1 = c.V1 + 68;
        } else {
            c.V1 = c.V1 + 68;
            c.V1 = c.V1 + 8;
        }
        mem.WriteU32(c.V1, c.A0);
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w1_031(CpuContext c, R.IMemory m) {
        R.PSMemory mem = (R.PSMemory)m;
        // Writes the low byte of A0 to entity+172 and clears the halfwords at +80 and +82. The
        // entity pointer is loaded from 2147942400 - 15432 again before the halfword writes.
        c.V0 = unchecked((uint)(2147942400));
        c.V0 = mem.ReadU32((uint)(c.V0 + unchecked((uint)(-15432))));
        mem.WriteU8(c.V0 + 172, (byte)(c.A0));
        c.V0 = unchecked((uint)(2147942400));
        c.V0 = mem.ReadU32((uint)(c.V0 + unchecked((uint)(-15432))));
        mem.WriteU16(c.V0 + 82, (ushort)(0));
        mem.WriteU16(c.V0 + 80, (ushort)(0));
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DecelerateX_w1_031(CpuContext c, R.IMemory m) {
        R.PSMemory mem = (R.PSMemory)m;
        // Moves the signed word at entity+8 toward zero by A0 without letting it change sign. For
        // example, -5 with A0 = 3 becomes -2, and -2 would give 1, so 0 is stored instead.
        // Likewise 5 becomes 2, and 2 becomes 0 rather than -1. A negative A0 moves the value away
        // from zero.
        c.V1 = unchecked((uint)(2147942400));
        c.V1 = mem.ReadU32((uint)(c.V1 + unchecked((uint)(-15432))));
        c.V0 = mem.ReadU32(c.V1 + 8);
        if (((int)c.V0 < 0)) {
            c.V0 = c.A0 + c.V0;
            if (((int)c.V0 <= 0)) {
                mem.WriteU32(c.V1 + 8, c.V0);
                return;
            } else {
                // The overshooting sum is written and then overwritten with 0, so only the zero
                // remains.
                mem.WriteU32(c.V1 + 8, c.V0);
                mem.WriteU32(c.V1 + 8, 0);
                return;
            }
        } else {
            c.V0 = c.V0 - c.A0;
            if (((int)c.V0 >= 0)) {
                mem.WriteU32(c.V1 + 8, c.V0);
                return;
            } else {
                mem.WriteU32(c.V1 + 8, c.V0);
                mem.WriteU32(c.V1 + 8, 0);
            }
        }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DecelerateY_w1_031(CpuContext c, R.IMemory m) {
        R.PSMemory mem = (R.PSMemory)m;
        // Applies the same rule as DecelerateX to the word at entity+12 of the same entity.
        c.V1 = unchecked((uint)(2147942400));
        c.V1 = mem.ReadU32((uint)(c.V1 + unchecked((uint)(-15432))));
        c.V0 = mem.ReadU32(c.V1 + 12);
        if (((int)c.V0 < 0)) {
            c.V0 = c.A0 + c.V0;
            if (((int)c.V0 <= 0)) {
                mem.WriteU32(c.V1 + 12, c.V0);
                return;
            } else {
                mem.WriteU32(c.V1 + 12, c.V0);
                mem.WriteU32(c.V1 + 12, 0);
                return;
            }
        } else {
            c.V0 = c.V0 - c.A0;
            if (((int)c.V0 >= 0)) {
                mem.WriteU32(c.V1 + 12, c.V0);
                return;
            } else {
                mem.WriteU32(c.V1 + 12, c.V0);
                mem.WriteU32(c.V1 + 12, 0);
            }
        }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w1_031(CpuContext c, R.IMemory m) {
        R.PSMemory mem = (R.PSMemory)m;
        // Stores A0 as the word at entity+8, negated only when the halfword at entity+20 equals 1.
        // Any other value, including 0, keeps A0's sign. With A0 = 0x18000 and +20 = 1, the stored
        // word is 0xFFFE8000.
        c.A1 = unchecked((uint)(2147942400));
        c.A1 = mem.ReadU32((uint)(c.A1 + unchecked((uint)(-15432))));
        c.V1 = mem.ReadU16(c.A1 + 20);
        c.V0 = 1;
        if ((c.V1 == c.V0)) {
            c.A0 = 0 - c.A0;
        }
        mem.WriteU32(c.A1 + 8, c.A0);
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w1_031(CpuContext c, R.IMemory m) {
        R.PSMemory mem = (R.PSMemory)m;
        // A0 selects the action. With 0, the routine at 2149046552 is always called with A0 =
        // 2147942400 + 0x3F98. With 1, it is called with the same argument only when the halfword
        // at 2147942400 + 0x2F68 is nonzero, and that halfword is then cleared, so a repeat call
        // with 1 does nothing until the halfword is set again. Any other value makes no call.
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        if ((c.S0 != 0)) {
            mem.WriteU32(c.SP + 20, c.RA);
        } else {
            mem.WriteU32(c.SP + 20, c.RA);
            c.A0 = unchecked((uint)(2147942400));
            c.A0 = c.A0 + unchecked((uint)(0x3F98));
            c.RA = unchecked((uint)(2149047152));
            Dispatcher.Call(c, m, unchecked((uint)(2149046552)));
        }
        c.V0 = 1;
        if ((c.S0 == c.V0)) {
            c.S0 = unchecked((uint)(2147942400));
            c.S0 = c.S0 + unchecked((uint)(0x2F68));
            c.V0 = mem.ReadU16(c.S0);
            if ((c.V0 != 0)) {
                c.A0 = unchecked((uint)(2147942400));
                c.A0 = c.A0 + unchecked((uint)(0x3F98));
                c.RA = unchecked((uint)(2149047204));
                Dispatcher.Call(c, m, unchecked((uint)(2149046552)));
                mem.WriteU16(c.S0, (ushort)(0));
            }
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w1_031(CpuContext c, R.IMemory m) {
        R.PSMemory mem = (R.PSMemory)m;
        // Uses an 88-byte frame with a scratch record at SP+16 and S0, S1 and RA saved at
        // SP+72..80. The callback at 2147745792 - 14384 fills the record; it is called with A0 =
        // selector word, A1 = record and A2 = the sign-extended halfword at entity+174.
        c.SP = c.SP - 88;
        mem.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0;
        c.A0 = unchecked((uint)(2149056512));
        c.A0 = mem.ReadU32((uint)(c.A0 + unchecked((uint)(-9964))));
        c.V0 = unchecked((uint)(2147745792));
        c.V0 = mem.ReadU32((uint)(c.V0 + unchecked((uint)(-14384))));
        mem.WriteU32(c.SP + 76, c.S1);
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 80, c.RA);
        c.A2 = (uint)((short)mem.ReadU16(c.S0 + 174));
        c.A1 = c.SP + 16;
        c.RA = unchecked((uint)(2149047280));
        Dispatcher.Call(c, m, c.V0);
        // S1 holds the mode from A1. Modes 0 and 1 copy seven record fields and then call a second
        // callback. Mode 2 copies only the field at SP+24. Negative values and values above 2 copy
        // nothing; -1 would pass the < 2 test, but the < 0 branch filters it out first.
        if (((int)c.S1 < 0)) {
            c.V0 = (uint)(((int)c.S1 < 2) ? 1 : 0);
        } else {
            c.V0 = (uint)(((int)c.S1 < 2) ? 1 : 0);
            if ((c.V0 != 0)) {
                c.V0 = 2;
                c.V0 = mem.ReadU16(c.SP + 24);
                // Copies record to entity: SP+24→+64, SP+28→+66, SP+56→+60, byte SP+42→+73,
                // SP+54→+88, SP+58→+106 and SP+64→+50. The entity is then passed in A0 to the
                // callback stored at 2147745792 - 14332.
                mem.WriteU16(c.S0 + 64, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.SP + 28);
                mem.WriteU16(c.S0 + 66, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.SP + 56);
                mem.WriteU16(c.S0 + 60, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.SP + 42);
                mem.WriteU8(c.S0 + 73, (byte)(c.V0));
                c.V0 = mem.ReadU16(c.SP + 54);
                mem.WriteU16(c.S0 + 88, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.SP + 58);
                mem.WriteU16(c.S0 + 106, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.SP + 64);
                mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                c.V0 = unchecked((uint)(2147745792));
                c.V0 = mem.ReadU32((uint)(c.V0 + unchecked((uint)(-14332))));
                c.A0 = c.S0;
                c.RA = unchecked((uint)(2149047416));
                Dispatcher.Call(c, m, c.V0);
            } else {
                c.V0 = 2;
                if ((c.S1 == c.V0)) {
                    c.V0 = mem.ReadU16(c.SP + 24);
                    mem.WriteU16(c.S0 + 64, (ushort)(c.V0));
                }
            }
        }
        // In every mode, a halfword of 4 at entity+60 forces +64 to 255, overriding any value just
        // copied. For example, mode 1 with the record's SP+56 field equal to 4 leaves +64 = 255.
        c.V1 = mem.ReadU16(c.S0 + 60);
        c.V0 = 4;
        if ((c.V1 != c.V0)) {
            c.V0 = 255;
        } else {
            c.V0 = 255;
            mem.WriteU16(c.S0 + 64, (ushort)(c.V0));
        }
        c.RA = mem.ReadU32(c.SP + 80);
        c.S1 = mem.ReadU32(c.SP + 76);
        c.S0 = mem.ReadU32(c.SP + 72);
        c.SP = c.SP + 88;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w1_031(CpuContext c, R.IMemory m) {
        R.PSMemory mem = (R.PSMemory)m;
        // alive stays false unless every gate below passes and the last callback returns a
        // non-negative V0. Otherwise the entity goes in A0 to the routine at 2149046552.
        bool alive = false;
        c.V0 = unchecked((uint)(2147942400));
        c.V0 = mem.ReadU32((uint)(c.V0 + unchecked((uint)(0x33D8))));
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 20, c.S1);
        // On every call, copies the words at 2147942400 + 0x33D8 and + 0x33DC into entity+0 and
        // +4, and the halfword at + 0x33EC into entity+20.
        mem.WriteU32(c.S0, c.V0);
        c.V0 = unchecked((uint)(2147942400));
        c.V0 = mem.ReadU32((uint)(c.V0 + unchecked((uint)(0x33DC))));
        mem.WriteU32(c.S0 + 4, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 48);
        c.V1 = unchecked((uint)(2147942400));
        c.V1 = mem.ReadU16((uint)(c.V1 + unchecked((uint)(0x33EC))));
        // Picks a 16-byte entry in the table at 2149056512 - 10004. (entity+48 >> 4) & 2032 always
        // yields a multiple of 16, so 0x0230 at +48 gives byte offset 0x20, which is entry 2.
        // Entries hold words at +0 and +4, halfwords at +8 and +10, and bytes at +12 and +13.
        c.V0 = c.V0 >>> 4;
        c.V0 = c.V0 & 2032;
        mem.WriteU16(c.S0 + 20, (ushort)(c.V1));
        c.V1 = unchecked((uint)(2149056512));
        c.V1 = c.V1 + unchecked((uint)(-10004));
        c.S1 = c.V0 + c.V1;
        c.A0 = unchecked((uint)(2147942400));
        c.A0 = mem.ReadU8((uint)(c.A0 + unchecked((uint)(0x3484))));
        c.V1 = mem.ReadU8(c.S1 + 12);
        // The byte at 2147942400 + 0x3484 must lie in the half-open range [entry+12, entry+12 +
        // 7), so with an entry byte of 10, values 10 through 16 pass. The halfword at 2147942400 +
        // 0x2F66 must also be nonzero.
        c.V0 = (uint)((c.A0 < c.V1) ? 1 : 0);
        if ((c.V0 != 0)) {
            c.V0 = c.V1 + 7;
        } else {
            c.V0 = c.V1 + 7;
            c.V0 = (uint)(((int)c.A0 < (int)c.V0) ? 1 : 0);
            if ((c.V0 != 0)) {
                c.V0 = unchecked((uint)(2147942400));
                c.V0 = mem.ReadU16((uint)(c.V0 + unchecked((uint)(0x2F66))));
                if ((c.V0 != 0)) {
                    // entity+44 is 0 only before set-up; it is incremented after set-up, so this
                    // block runs once per entity unless +44 is reset.
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    if ((c.V0 == 0)) {
                        c.A0 = unchecked((uint)(2149056512));
                        c.A0 = c.A0 + unchecked((uint)(-12224));
                        c.RA = unchecked((uint)(2149047656));
                        SetSpriteBank1_w1_031(c, m);
                        c.V1 = unchecked((uint)(2149056512));
                        c.V1 = mem.ReadU32((uint)(c.V1 + unchecked((uint)(-9964))));
                        // 4294934544 truncates to the halfword 0x8010. When the selector word is
                        // nonzero, +84 and +90 gain 2 and +22 gains 24 (272 becomes 296), before
                        // entry+8 is added to +22.
                        c.V0 = unchecked((uint)(4294934544));
                        mem.WriteU16(c.S0 + 84, (ushort)(c.V0));
                        c.V0 = 272;
                        mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                        c.V0 = 100;
                        if ((c.V1 == 0)) {
                            mem.WriteU16(c.S0 + 90, (ushort)(c.V0));
                        } else {
                            mem.WriteU16(c.S0 + 90, (ushort)(c.V0));
                            c.V0 = mem.ReadU16(c.S0 + 84);
                            c.V1 = mem.ReadU16(c.S0 + 90);
                            c.V0 = c.V0 + 2;
                            mem.WriteU16(c.S0 + 84, (ushort)(c.V0));
                            c.V0 = mem.ReadU16(c.S0 + 22);
                            c.V1 = c.V1 + 2;
                            mem.WriteU16(c.S0 + 90, (ushort)(c.V1));
                            c.V0 = c.V0 + 24;
                            mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                        }
                        c.A0 = mem.ReadU16(c.S1 + 8);
                        // Overwrites the word at +52 with 393216. Then +36 gets the halfword at
                        // 2147942400 + 0x33FC plus 2 when bits 8–14 of +48 (mask 32512) are all
                        // clear, or minus 2 otherwise.
                        c.V0 = 393216;
                        mem.WriteU32(c.S0 + 52, c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 22);
                        c.V1 = mem.ReadU16(c.S0 + 48);
                        c.V0 = c.V0 + c.A0;
                        c.V1 = c.V1 & 32512;
                        if ((c.V1 == 0)) {
                            mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                            c.V0 = unchecked((uint)(2147942400));
                            c.V0 = mem.ReadU16((uint)(c.V0 + unchecked((uint)(0x33FC))));
                            c.V0 = c.V0 + 2;
                        } else {
                            mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                            c.V0 = unchecked((uint)(2147942400));
                            c.V0 = mem.ReadU16((uint)(c.V0 + unchecked((uint)(0x33FC))));
                            c.V0 = c.V0 - 2;
                        }
                        mem.WriteU16(c.S0 + 36, (ushort)(c.V0));
                        c.A0 = c.S0;
                        c.A1 = 0;
                        c.RA = unchecked((uint)(2149047812));
                        // Calls SetWeaponProperties with mode 0, so the full record is copied into
                        // the entity and the follow-up callback runs.
                        SetWeaponProperties_w1_031(c, m);
                        c.V0 = mem.ReadU16(c.S0 + 44);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                    }
                    c.V0 = unchecked((uint)(2147942400));
                    c.V0 = mem.ReadU8((uint)(c.V0 + unchecked((uint)(0x3484))));
                    c.V1 = mem.ReadU8(c.S1 + 12);
                    c.V0 = c.V0 - c.V1;
                    // Sets entity+172 to the byte at 0x3484 minus entry+12, which is 0 through 6
                    // once the range check has passed.
                    mem.WriteU8(c.S0 + 172, (byte)(c.V0));
                    c.V1 = unchecked((uint)(2147942400));
                    c.V1 = (uint)((short)mem.ReadU16((uint)(c.V1 + unchecked((uint)(0x342A)))));
                    c.V0 = 1;
                    // The callback at 2147745792 - 14372 is called with entry+10 only when the
                    // signed halfword at 2147942400 + 0x342A is 1 and the halfword at + 0x3428
                    // equals entry+13.
                    if ((c.V1 == c.V0)) {
                        c.V1 = unchecked((uint)(2147942400));
                        c.V1 = mem.ReadU16((uint)(c.V1 + unchecked((uint)(0x3428))));
                        c.V0 = mem.ReadU8(c.S1 + 13);
                        if ((c.V1 == c.V0)) {
                            c.A0 = mem.ReadU16(c.S1 + 10);
                            c.V0 = unchecked((uint)(2147745792));
                            c.V0 = mem.ReadU32((uint)(c.V0 + unchecked((uint)(-14372))));
                            c.RA = unchecked((uint)(2149047920));
                            Dispatcher.Call(c, m, c.V0);
                        }
                    }
                    // The callback at 2147745792 - 14316 gets A0 = entry+4 and A1 = entry+0. The
                    // sign of its V0 decides whether the entity survives this call.
                    c.A0 = mem.ReadU32(c.S1 + 4);
                    c.A1 = mem.ReadU32(c.S1);
                    c.V0 = unchecked((uint)(2147745792));
                    c.V0 = mem.ReadU32((uint)(c.V0 + unchecked((uint)(-14316))));
                    c.RA = unchecked((uint)(2149047948));
                    Dispatcher.Call(c, m, c.V0);
                    if (((int)c.V0 >= 0)) {
                        alive = true;
                    }
                }
            }
        }
        if (!alive) {
            c.A0 = c.S0;
            c.RA = unchecked((uint)(2149047964));
            Dispatcher.Call(c, m, unchecked((uint)(2149046552)));
        } else {
            // For a surviving entity with +172 below 2, a halfword of 6 at 2147942400 + 0x3428
            // sets +60 to 4. When +172 is 2 or more, +60 is left as it is.
            c.V0 = mem.ReadU8(c.S0 + 172);
            c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
            if ((c.V0 == 0)) {
                c.V0 = 6;
            } else {
                c.V0 = 6;
                c.V1 = unchecked((uint)(2147942400));
                c.V1 = mem.ReadU16((uint)(c.V1 + unchecked((uint)(0x3428))));
                if ((c.V1 != c.V0)) {
                    c.V0 = 4;
                } else {
                    c.V0 = 4;
                    mem.WriteU16(c.S0 + 60, (ushort)(c.V0));
                }
            }
            // On every surviving call, copies the byte at 0x33F1 to +25 and the halfwords at
            // 0x33F4 and 0x33FA to +28 and +34.
            c.V0 = unchecked((uint)(2147942400));
            c.V0 = mem.ReadU8((uint)(c.V0 + unchecked((uint)(0x33F1))));
            mem.WriteU8(c.S0 + 25, (byte)(c.V0));
            c.V0 = unchecked((uint)(2147942400));
            c.V0 = mem.ReadU16((uint)(c.V0 + unchecked((uint)(0x33F4))));
            mem.WriteU16(c.S0 + 28, (ushort)(c.V0));
            c.V0 = unchecked((uint)(2147942400));
            c.V0 = mem.ReadU16((uint)(c.V0 + unchecked((uint)(0x33FA))));
            mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w1_031(CpuContext c, R.IMemory m) {
        return;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w1_031(CpuContext c, R.IMemory m) {
        return;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w1_031(CpuContext c, R.IMemory m) {
        return;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w1_031(CpuContext c, R.IMemory m) {
        return;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w1_031(CpuContext c, R.IMemory m) {
        return;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w1_031(CpuContext c, R.IMemory m) {
        // Always sets V0 to 31 and changes nothing else.
        c.V0 = 31;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w1_031(CpuContext c, R.IMemory m) {
        return;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w1_031(CpuContext c, R.IMemory m) {
        return;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w1_031(CpuContext c, R.IMemory m) {
        return;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w1_031(CpuContext c, R.IMemory m) {
        return;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w1_031(CpuContext c, R.IMemory m) {
        return;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w1_031(CpuContext c, R.IMemory m) {
        return;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w1_031(CpuContext c, R.IMemory m) {
        return;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w1_031(CpuContext c, R.IMemory m) {
        return;
    }
}
