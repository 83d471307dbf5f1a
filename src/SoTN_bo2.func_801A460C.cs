/*
 * Runs per-frame update routines for three kinds of entity. Each gets the entity's address in A0
 * and branches on the halfword step at +44 of that entity. The first routine builds two chained
 * primitives and a horizontal clip window around the entity's x position, grows that window,
 * spawns child entities beside it and is later destroyed. The second adjusts two words at +8 and
 * +12 from an angle, using a multiplier fixed at setup. The third sets fixed sprite-like fields,
 * and in step 255 lets two bits of a global halfword step a value printed with FntPrint. All three
 * save S0, S1 and RA on the emulated stack and restore them before returning, and the nested local
 * functions share that frame through CpuContext.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_bo2 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801A460C(CpuContext c, IMemory m) {
        var ram = (PSMemory)(object)m;
        // The 144-byte frame holds saved S0, S1 and RA at 128..136, a 92-byte block at SP+16 built
        // by Initialize and Draw, and four staging halfwords at SP+112..119.
        c.SP = c.SP - 144;
        ram.WriteU32(c.SP + 132, c.S1);
        // S1 keeps the entity address for the local functions, since A0 is overwritten by every
        // call.
        c.S1 = c.A0;
        ram.WriteU32(c.SP + 136, c.RA);
        ram.WriteU32(c.SP + 128, c.S0);
        c.V1 = ram.ReadU16(c.S1 + 44);
        c.V0 = 1;
        if (c.V1 == 0) {
            if (Initialize() && UpdateStep()) {
                Draw();
            } else {
                Destroy();
            }
        } else if (c.V1 == c.V0) {
            if (UpdateStep()) {
                Draw();
            } else {
                Destroy();
            }
        }
        c.RA = ram.ReadU32(c.SP + 136);
        c.S1 = ram.ReadU32(c.SP + 132);
        c.S0 = ram.ReadU32(c.SP + 128);
        c.SP = c.SP + 144;

        // Prepares the entity and its two chained primitives, returning false when any of three
        // checks fails; fields written before the failing check stay written.
        bool Initialize() {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1256;
            c.RA = 0x801A4650;
            BO2_InitializeEntity(c, m);
            // The function pointer read from the global table is called with A0=4 and A1=2; its
            // result is taken as a signed 16-bit index, and -1 means failure.
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = ram.ReadU32(c.V0 - 14408);
            c.A1 = 2;
            c.RA = 0x801A4668;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                return false;
            }
            // Shifts and adds give index*52 through 2a, 3a, 12a, 13a and 52a; index 3 selects the
            // record 156 bytes past the base address.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = ram.ReadU32(c.S1 + 52);
            c.V1 = 8388608;
            // The index goes to +100 and the record address to +124, where Draw reads it back; bit
            // 0x800000 is then set in the flags word at +52.
            ram.WriteU32(c.S1 + 100, c.A0);
            ram.WriteU32(c.S1 + 124, c.S0);
            c.V0 = c.V0 | c.V1;
            ram.WriteU32(c.S1 + 52, c.V0);
            // A second function pointer is called with the record address; a zero result aborts,
            // otherwise the result is kept in T3 as the first argument for SetDrawEnv.
            c.V0 = 2147745792;
            c.V0 = ram.ReadU32(c.V0 - 14340);
            c.A0 = c.S0;
            c.RA = 0x801A46C4;
            Dispatcher.Call(c, m, c.V0);
            c.T3 = c.V0;
            if (c.T3 == 0) {
                c.V0 = 7;
                return false;
            }
            c.V0 = 7;
            ram.WriteU8(c.S0 + 7, (byte)c.V0);
            // The loop copies 80 bytes in 16-byte chunks, starting four bytes into a structure
            // reached through a global pointer, and the tail adds 12 more, filling SP+16..SP+107
            // with 92 bytes.
            c.V0 = 2147942400;
            c.V0 = ram.ReadU32(c.V0 - 15492);
            c.A3 = c.SP + 16;
            c.A2 = c.V0 + 4;
            c.T0 = c.V0 + 84;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = ram.ReadU32(c.A2);
                c.V1 = ram.ReadU32(c.A2 + 4);
                c.A0 = ram.ReadU32(c.A2 + 8);
                c.A1 = ram.ReadU32(c.A2 + 12);
                ram.WriteU32(c.A3, c.V0);
                ram.WriteU32(c.A3 + 4, c.V1);
                ram.WriteU32(c.A3 + 8, c.A0);
                ram.WriteU32(c.A3 + 12, c.A1);
                c.A2 = c.A2 + 16;
                if (c.A2 == c.T0) break;
                c.A3 = c.A3 + 16;
            }
            c.A3 = c.A3 + 16;
            c.V0 = ram.ReadU32(c.A2);
            c.V1 = ram.ReadU32(c.A2 + 4);
            c.A0 = ram.ReadU32(c.A2 + 8);
            ram.WriteU32(c.A3, c.V0);
            ram.WriteU32(c.A3 + 4, c.V1);
            ram.WriteU32(c.A3 + 8, c.A0);
            // The clip rectangle is staged as four halfwords at SP+112..119: x 0, y 20, width 256,
            // height 207.
            c.V0 = 256;
            ram.WriteU16(c.SP + 116, (ushort)c.V0);
            c.V0 = 20;
            ram.WriteU16(c.SP + 114, (ushort)c.V0);
            c.V0 = 207;
            // The bytes at offsets 22 and 24..27 of the copied block and the halfword at offset 8
            // are cleared before the block goes to SetDrawEnv.
            ram.WriteU8(c.SP + 40, (byte)0);
            ram.WriteU8(c.SP + 41, (byte)0);
            ram.WriteU8(c.SP + 42, (byte)0);
            ram.WriteU8(c.SP + 43, (byte)0);
            ram.WriteU8(c.SP + 38, (byte)0);
            ram.WriteU16(c.SP + 24, (ushort)0);
            ram.WriteU16(c.SP + 112, (ushort)0);
            ram.WriteU16(c.SP + 118, (ushort)c.V0);
            // The unaligned left/right word pairs move the staged halfwords into offsets 0..7 of
            // the block, replacing the copied rectangle there.
            c.V0 = ram.ReadWordLeft(c.V0, c.SP + 115);
            c.V0 = ram.ReadWordRight(c.V0, c.SP + 112);
            c.V1 = ram.ReadWordLeft(c.V1, c.SP + 119);
            c.V1 = ram.ReadWordRight(c.V1, c.SP + 116);
            ram.WriteWordLeft(c.SP + 19, c.V0);
            ram.WriteWordRight(c.SP + 16, c.V0);
            ram.WriteWordLeft(c.SP + 23, c.V1);
            ram.WriteWordRight(c.SP + 20, c.V1);
            c.A0 = c.T3;
            c.A1 = c.SP + 16;
            c.RA = 0x801A478C;
            SoTN_main.SetDrawEnv(c, m);
            // The first primitive gets 8 at +50 and params*4+159 at +38, with params taken from
            // the entity's halfword at +48; params 2 gives 167.
            c.V0 = ram.ReadU16(c.S1 + 48);
            c.V1 = 8;
            ram.WriteU16(c.S0 + 50, (ushort)c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 159;
            ram.WriteU16(c.S0 + 38, (ushort)c.V0);
            // The word at offset 0 of the first primitive is followed to reach the second one,
            // which must pass the same nonzero check.
            c.S0 = ram.ReadU32(c.S0);
            c.V0 = 2147745792;
            c.V0 = ram.ReadU32(c.V0 - 14340);
            c.A0 = c.S0;
            c.RA = 0x801A47BC;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0) {
                c.V0 = 7;
                return false;
            }
            c.V0 = 7;
            ram.WriteU8(c.S0 + 7, (byte)c.V0);
            // The second primitive gets 2056 at +50 and params*4+161 at +38, two above the first;
            // the width at +136 starts at zero.
            c.V0 = 2056;
            ram.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S1 + 48);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 161;
            ram.WriteU16(c.S0 + 38, (ushort)c.V0);
            ram.WriteU16(c.S1 + 136, (ushort)0);
            return true;
        }

        // Advances the substep at +46 and reports whether the entity should stay; only substep 2
        // can return false, and any substep above 2 returns true without change.
        bool UpdateStep() {
            c.V1 = ram.ReadU16(c.S1 + 46);
            c.V0 = 1;
            // Substep 1 waits for the global word at the fixed address plus 2736 to become
            // nonzero; it then loads 128 into the countdown at +128 and moves to substep 2.
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                c.V0 = 2149056512;
                c.V0 = ram.ReadU32(c.V0 + 2736);
                if (c.V0 == 0) {
                    c.V1 = 128;
                } else {
                    c.V1 = 128;
                    c.V0 = ram.ReadU16(c.S1 + 46);
                    ram.WriteU16(c.S1 + 128, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    ram.WriteU16(c.S1 + 46, (ushort)c.V0);
                }
                // In substeps 0 and 1 the function pointer from the global table is called with
                // 1633 whenever the low four bits of the global word are zero.
                c.V0 = 2147745792;
                c.V0 = ram.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 15;
                if (c.V0 == 0) {
                    c.V0 = 2147745792;
                    c.V0 = ram.ReadU32(c.V0 - 14372);
                    c.A0 = 1633;
                    c.RA = 0x801A48F4;
                    Dispatcher.Call(c, m, c.V0);
                }
                return true;
            }
            // Substep 0 increments +128 and grows the width at +136 on each odd result; starting
            // from 0, the 30th odd count is 59.
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 != 0) return true;
                c.V0 = ram.ReadU16(c.S1 + 128);
                c.V0 = c.V0 + 1;
                ram.WriteU16(c.S1 + 128, (ushort)c.V0);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    c.V0 = ram.ReadU16(c.S1 + 136);
                    c.V0 = c.V0 + 1;
                    ram.WriteU16(c.S1 + 136, (ushort)c.V0);
                }
                c.V0 = 2147745792;
                c.V0 = ram.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 15;
                if (c.V0 == 0) {
                    c.V0 = 2147745792;
                    c.V0 = ram.ReadU32(c.V0 - 14372);
                    c.A0 = 1633;
                    c.RA = 0x801A487C;
                    Dispatcher.Call(c, m, c.V0);
                }
                // The width is compared as a signed halfword, so substep 0 moves to substep 1 in
                // the same call in which the width reaches 30.
                c.V0 = (uint)(short)ram.ReadU16(c.S1 + 136);
                c.V0 = (uint)((int)c.V0 < 30 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = ram.ReadU16(c.S1 + 46);
                    c.V0 = c.V0 + 1;
                    ram.WriteU16(c.S1 + 46, (ushort)c.V0);
                }
                return true;
            }
            // Substep 2 decrements +128 and returns false when its low 16 bits reach zero; from
            // 128 that takes 128 calls.
            c.V0 = 2;
            if (c.V1 != c.V0) return true;
            c.V0 = ram.ReadU16(c.S1 + 128);
            c.V0 = c.V0 - 1;
            ram.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            return c.V0 != 0;
        }

        // Calls the routine at the fixed address with the entity in A0; func_801A4BA4 calls the
        // same target when its dispatched call returns zero.
        void Destroy() {
            c.A0 = c.S1;
            c.RA = 0x801A4920;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149231240);
        }

        // Builds a clip window centred on the entity's x at +2 with half-width +136, applies it
        // through the first primitive's environment, and may spawn a child entity.
        void Draw() {
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 2);
            c.V0 = (uint)(short)ram.ReadU16(c.S1 + 136);
            c.S0 = ram.ReadU32(c.S1 + 124);
            // T0 and T1 are x-w and x+w, each clamped into 0..256; x 100 with width 30 gives 70
            // and 130, while x 240 gives 210 and 256.
            c.T0 = c.V1 - c.V0;
            c.T1 = c.V0 + c.V1;
            // T4 is 208 minus a signed global halfword and later yields the window height T4-21.
            c.V1 = 2147942400;
            c.V1 = (uint)(short)ram.ReadU16(c.V1 + 12434);
            c.V0 = 208;
            if ((int)c.T0 >= 0) {
                c.T4 = c.V0 - c.V1;
            } else {
                c.T4 = c.V0 - c.V1;
                c.T0 = 0;
            }
            c.V0 = (uint)((int)c.T0 < 257 ? 1 : 0);
            if (c.V0 == 0) {
                c.T0 = 256;
            }
            if ((int)c.T1 >= 0) {
                c.V0 = (uint)((int)c.T1 < 257 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.T1 < 257 ? 1 : 0);
                c.T1 = 0;
                c.V0 = (uint)((int)c.T1 < 257 ? 1 : 0);
            }
            if (c.V0 != 0) {
                c.A3 = c.SP + 16;
            } else {
                c.A3 = c.SP + 16;
                c.T1 = 256;
            }
            // The 92-byte block is copied again as in Initialize, so the fields Initialize cleared
            // are overwritten; only offset 24 is cleared again here.
            c.V0 = 2147942400;
            c.V0 = ram.ReadU32(c.V0 - 15492);
            c.T3 = ram.ReadU32(c.S0 + 16);
            c.A2 = c.V0 + 4;
            c.T2 = c.V0 + 84;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = ram.ReadU32(c.A2);
                c.V1 = ram.ReadU32(c.A2 + 4);
                c.A0 = ram.ReadU32(c.A2 + 8);
                c.A1 = ram.ReadU32(c.A2 + 12);
                ram.WriteU32(c.A3, c.V0);
                ram.WriteU32(c.A3 + 4, c.V1);
                ram.WriteU32(c.A3 + 8, c.A0);
                ram.WriteU32(c.A3 + 12, c.A1);
                c.A2 = c.A2 + 16;
                if (c.A2 == c.T2) break;
                c.A3 = c.A3 + 16;
            }
            c.A3 = c.A3 + 16;
            c.V0 = ram.ReadU32(c.A2);
            c.V1 = ram.ReadU32(c.A2 + 4);
            c.A0 = ram.ReadU32(c.A2 + 8);
            ram.WriteU32(c.A3, c.V0);
            ram.WriteU32(c.A3 + 4, c.V1);
            ram.WriteU32(c.A3 + 8, c.A0);
            c.A0 = c.T3;
            // The window is x = halfword at offset 8 of the copied block plus T0, y 20, width
            // T1-T0 and height T4-21; the example above gives width 60 and, with the global
            // halfword at 0, height 187.
            c.V0 = c.T1 - c.T0;
            ram.WriteU16(c.SP + 116, (ushort)c.V0);
            c.V0 = 20;
            ram.WriteU16(c.SP + 114, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.SP + 24);
            c.V1 = c.T4 - 21;
            ram.WriteU8(c.SP + 40, (byte)0);
            ram.WriteU16(c.SP + 118, (ushort)c.V1);
            c.V0 = c.V0 + c.T0;
            ram.WriteU16(c.SP + 112, (ushort)c.V0);
            c.V0 = ram.ReadWordLeft(c.V0, c.SP + 115);
            c.V0 = ram.ReadWordRight(c.V0, c.SP + 112);
            c.V1 = ram.ReadWordLeft(c.V1, c.SP + 119);
            c.V1 = ram.ReadWordRight(c.V1, c.SP + 116);
            ram.WriteWordLeft(c.SP + 19, c.V0);
            ram.WriteWordRight(c.SP + 16, c.V0);
            ram.WriteWordLeft(c.SP + 23, c.V1);
            ram.WriteWordRight(c.SP + 20, c.V1);
            c.A1 = c.SP + 16;
            c.RA = 0x801A4A2C;
            SoTN_main.SetDrawEnv(c, m);
            // +50 is cleared on the first primitive and set to 2048 on the second; spawning
            // follows only when the word at plus 2736 is zero and bit 0 of the other global word
            // is clear.
            ram.WriteU16(c.S0 + 50, (ushort)0);
            c.S0 = ram.ReadU32(c.S0);
            c.V1 = 2149056512;
            c.V1 = ram.ReadU32(c.V1 + 2736);
            c.V0 = 2048;
            if (c.V1 != 0) {
                ram.WriteU16(c.S0 + 50, (ushort)c.V0);
            } else {
                ram.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = 2147745792;
                c.V0 = ram.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.RA = 0x801A4A68;
                    // A random bit picks the side: a set bit places the child at lower x, a clear
                    // bit at higher x.
                    Random_bo2(c, m);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0) {
                        c.A0 = 2148007936;
                        c.A0 = c.A0 - 25192;
                        // BO2_AllocEntity gets a start address and an end 21056 bytes later; a
                        // zero result skips the spawn.
                        c.A1 = c.A0 + 21056;
                        c.RA = 0x801A4A84;
                        BO2_AllocEntity(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0) {
                            c.A0 = 41;
                        } else {
                            c.A0 = 41;
                            c.A1 = c.S0;
                            c.RA = 0x801A4A98;
                            BO2_CreateEntityFromCurrentEntity(c, m);
                            c.V0 = ram.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + 160;
                            ram.WriteU16(c.S0 + 36, (ushort)c.V0);
                            // Adding the sign bit before the arithmetic shift halves the width,
                            // rounding toward zero, so width 31 offsets the child by 15 and then
                            // by a random 0..15 more in the same direction.
                            c.V0 = ram.ReadU16(c.S1 + 136);
                            c.V0 = c.V0 << 16;
                            c.V1 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.V0 >> 31;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = ram.ReadU16(c.S1 + 2);
                            c.V1 = (uint)((int)c.V1 >> 1);
                            c.V0 = c.V0 - c.V1;
                            ram.WriteU16(c.S0 + 2, (ushort)c.V0);
                            c.RA = 0x801A4AD8;
                            Random_bo2(c, m);
                            c.V1 = 208;
                            // +6 is set to 208 and +30 to a random value plus 64; the other side
                            // stores -64 minus the random value instead.
                            ram.WriteU16(c.S0 + 6, (ushort)c.V1);
                            c.V1 = ram.ReadU16(c.S0 + 2);
                            c.V0 = c.V0 & 15;
                            c.V1 = c.V1 - c.V0;
                            ram.WriteU16(c.S0 + 2, (ushort)c.V1);
                            c.RA = 0x801A4AF4;
                            Random_bo2(c, m);
                            c.V0 = c.V0 + 64;
                            ram.WriteU16(c.S0 + 30, (ushort)c.V0);
                        }
                    } else {
                        c.A0 = 2148007936;
                        c.A0 = c.A0 - 25192;
                        c.A1 = c.A0 + 21056;
                        c.RA = 0x801A4B10;
                        BO2_AllocEntity(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0) {
                            c.A0 = 41;
                        } else {
                            c.A0 = 41;
                            c.A1 = c.S0;
                            c.RA = 0x801A4B24;
                            BO2_CreateEntityFromCurrentEntity(c, m);
                            c.V0 = ram.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + 160;
                            ram.WriteU16(c.S0 + 36, (ushort)c.V0);
                            c.V0 = ram.ReadU16(c.S1 + 136);
                            c.V0 = c.V0 << 16;
                            c.V1 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.V0 >> 31;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = ram.ReadU16(c.S1 + 2);
                            c.V1 = (uint)((int)c.V1 >> 1);
                            c.V0 = c.V0 + c.V1;
                            ram.WriteU16(c.S0 + 2, (ushort)c.V0);
                            c.RA = 0x801A4B64;
                            Random_bo2(c, m);
                            c.V1 = 208;
                            ram.WriteU16(c.S0 + 6, (ushort)c.V1);
                            c.V1 = ram.ReadU16(c.S0 + 2);
                            c.V0 = c.V0 & 15;
                            c.V1 = c.V1 + c.V0;
                            ram.WriteU16(c.S0 + 2, (ushort)c.V1);
                            c.RA = 0x801A4B80;
                            Random_bo2(c, m);
                            c.V1 = 4294967232;
                            c.V1 = c.V1 - c.V0;
                            ram.WriteU16(c.S0 + 30, (ushort)c.V1);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Handles steps 0 and 1 only; step 0 first initializes the entity and sets its starting words,
    /// and both steps then run the shared update code.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801A4BA4(CpuContext c, IMemory m) {
        var ram = (PSMemory)(object)m;
        c.SP = c.SP - 32;
        ram.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        ram.WriteU32(c.SP + 24, c.RA);
        ram.WriteU32(c.SP + 16, c.S0);
        c.V1 = ram.ReadU16(c.S1 + 44);
        c.V0 = 1;
        if (c.V1 == 0 || c.V1 == c.V0) {
            if (c.V1 == 0) {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 1232;
                c.RA = 0x801A4BE8;
                BO2_InitializeEntity(c, m);
                // Fixed values go to +84, +90, +22, +24, +25 and +108; the byte at +108 starts at
                // 128, and each update subtracts 2.
                c.V0 = 14;
                ram.WriteU16(c.S1 + 84, (ushort)c.V0);
                c.V0 = 121;
                ram.WriteU16(c.S1 + 90, (ushort)c.V0);
                c.V0 = 551;
                ram.WriteU16(c.S1 + 22, (ushort)c.V0);
                c.V0 = 48;
                ram.WriteU8(c.S1 + 24, (byte)c.V0);
                c.V0 = 12;
                ram.WriteU8(c.S1 + 25, (byte)c.V0);
                c.V0 = 128;
                ram.WriteU8(c.S1 + 108, (byte)c.V0);
                c.RA = 0x801A4C1C;
                // Bit 0 of a random value is stored at +20; a nonzero value negates the angle from
                // +30 before every rsin and rcos call.
                Random_bo2(c, m);
                c.S0 = ram.ReadU16(c.S1 + 30);
                c.V0 = c.V0 & 1;
                ram.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V0 = 384;
                ram.WriteU16(c.S1 + 28, (ushort)c.V0);
                c.V0 = ram.ReadU8(c.S1 + 25);
                c.V1 = ram.ReadU16(c.S1 + 20);
                // Bit 1 is set in the byte at +25 on both branches; only the angle negation
                // differs.
                c.V0 = c.V0 | 2;
                if (c.V1 == 0) {
                    ram.WriteU8(c.S1 + 25, (byte)c.V0);
                } else {
                    ram.WriteU8(c.S1 + 25, (byte)c.V0);
                    c.S0 = 0 - c.S0;
                }
                // The angle is sign-extended from 16 bits before rsin and rcos, whose results are
                // scaled so that 4096 stands for 1.0.
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x801A4C58;
                SoTN_main.rsin(c, m);
                c.A0 = c.S0;
                // Shifts and adds multiply by 40 (4v, 5v, 40v), so a sine of 4096 stores 163840 at
                // +8; the cosine result is negated before it goes to +12.
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 3;
                ram.WriteU32(c.S1 + 8, c.V1);
                c.RA = 0x801A4C70;
                SoTN_main.rcos(c, m);
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 3;
                c.V1 = 0 - c.V1;
                ram.WriteU32(c.S1 + 12, c.V1);
                c.RA = 0x801A4C88;
                // +140 becomes random*16+4096 and is the multiplier applied on every update below.
                Random_bo2(c, m);
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 + 4096;
                ram.WriteU32(c.S1 + 140, c.V0);
            }
            c.RA = 0x801A4C9C;
            func_801AAE3C(c, m);
            c.S0 = ram.ReadU16(c.S1 + 30);
            c.V0 = ram.ReadU8(c.S1 + 108);
            c.V1 = ram.ReadU16(c.S1 + 20);
            // Adding 254 to the byte wraps like subtracting 2, so 128 becomes 126.
            c.V0 = c.V0 + 254;
            if (c.V1 == 0) {
                ram.WriteU8(c.S1 + 108, (byte)c.V0);
            } else {
                ram.WriteU8(c.S1 + 108, (byte)c.V0);
                c.S0 = 0 - c.S0;
            }
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801A4CC8;
            SoTN_main.rsin(c, m);
            c.V1 = ram.ReadU32(c.S1 + 140);
            // The product of rsin and +140 is taken from LO and shifted right by 12; rsin 2048
            // with +140 at 4096 adds 2048 to +8.
            c.HI = (uint)((long)(int)c.V0 * (long)(int)c.V1 >> 32);
            c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
            c.A0 = c.S0;
            c.V1 = ram.ReadU32(c.S1 + 8);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.V0 + c.V1;
            ram.WriteU32(c.S1 + 8, c.V0);
            c.RA = 0x801A4CF0;
            SoTN_main.rcos(c, m);
            // +12 gets -(+140)*rcos >> 12 added, the same sign as its starting value.
            c.V1 = ram.ReadU32(c.S1 + 140);
            c.V1 = 0 - c.V1;
            c.HI = (uint)((long)(int)c.V1 * (long)(int)c.V0 >> 32);
            c.LO = (uint)((long)(int)c.V1 * (long)(int)c.V0);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2884;
            c.A1 = c.S1;
            c.V1 = ram.ReadU32(c.S1 + 12);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.V0 + c.V1;
            ram.WriteU32(c.S1 + 12, c.V0);
            c.RA = 0x801A4D24;
            // The routine at the fixed address receives a table in A0 and the entity in A1; a zero
            // result sends the entity to the same routine that Destroy calls.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149231544);
            if (c.V0 == 0) {
                c.A0 = c.S1;
                c.RA = 0x801A4D34;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149231240);
            }
        }
        c.RA = ram.ReadU32(c.SP + 24);
        c.S1 = ram.ReadU32(c.SP + 20);
        c.S0 = ram.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
    /// <summary>
    /// Handles steps 0, 1 and 255; any other step returns with no change.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO2_EntityBossTorch(CpuContext c, IMemory m) {
        var ram = (PSMemory)(object)m;
        c.SP = c.SP - 24;
        ram.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 20, c.RA);
        c.V1 = ram.ReadU16(c.S0 + 44);
        c.V0 = 1;
        if (c.V1 == c.V0 || c.V1 == 0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V1 == 0) {
                // Step 0 sets +25 to 3 and copies one halfword from a 2-byte-per-entry table,
                // indexed by params at +48, into both +26 and +28.
                c.A0 = 2149056512;
                c.A0 = c.A0 + 1316;
                c.RA = 0x801A4DA8;
                BO2_InitializeEntity(c, m);
                c.V0 = ram.ReadU16(c.S0 + 48);
                c.V1 = 3;
                ram.WriteU8(c.S0 + 25, (byte)c.V1);
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = ram.ReadU16(c.At + 2924);
                ram.WriteU16(c.S0 + 28, (ushort)c.V0);
                ram.WriteU16(c.S0 + 26, (ushort)c.V0);
            }
            // Steps 0 and 1 call the routine at the fixed address with the table at plus 2912 and
            // the entity, and ignore its result.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2912;
            c.A1 = c.S0;
            c.RA = 0x801A4DE0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149231544);
            // Bit 2 of the global word selects between two +22 values one apart, each offset by
            // params*2.
            c.V0 = 2147745792;
            c.V0 = ram.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 4;
            if (c.V0 != 0) {
                c.V0 = ram.ReadU16(c.S0 + 48);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 - 32678;
                ram.WriteU16(c.S0 + 22, (ushort)c.V0);
            } else {
                c.V0 = ram.ReadU16(c.S0 + 48);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 - 32677;
                ram.WriteU16(c.S0 + 22, (ushort)c.V0);
            }
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 255;
                if (c.V1 == c.V0) {
                    SelectFrame();
                }
            }
        }
        c.RA = ram.ReadU32(c.SP + 20);
        c.S0 = ram.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;

        // Prints +86 with FntPrint, then treats bits 128 and 32 of a global halfword as edge
        // triggers, with +48 and +46 as latches so each bit changes +86 once until it clears.
        void SelectFrame() {
            c.A1 = (uint)(short)ram.ReadU16(c.S0 + 86);
            c.A0 = 2149187584;
            c.A0 = c.A0 + 8020;
            c.RA = 0x801A4E3C;
            SoTN_main.FntPrint(c, m);
            c.V0 = 2148073472;
            c.V0 = ram.ReadU16(c.V0 + 29848);
            c.V0 = c.V0 & 128;
            // While bit 128 is set and its latch is already set, the method returns early, so bit
            // 32 is not examined in that case.
            if (c.V0 != 0) {
                c.V0 = ram.ReadU16(c.S0 + 48);
                if (c.V0 != 0) return;
                c.V0 = ram.ReadU16(c.S0 + 86);
                c.V1 = ram.ReadU16(c.S0 + 48);
                // Bit 128 raises +86 by one and sets its latch in +48, the same field that holds
                // params in steps 0 and 1.
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 | 1;
                ram.WriteU16(c.S0 + 86, (ushort)c.V0);
                ram.WriteU16(c.S0 + 48, (ushort)c.V1);
            } else {
                ram.WriteU16(c.S0 + 48, (ushort)0);
            }
            c.V0 = 2148073472;
            c.V0 = ram.ReadU16(c.V0 + 29848);
            c.V0 = c.V0 & 32;
            // Bit 32 lowers +86 by one with its latch in +46; when the bit is clear the latch is
            // reset.
            if (c.V0 != 0) {
                c.V0 = ram.ReadU16(c.S0 + 46);
                if (c.V0 == 0) {
                    c.V0 = ram.ReadU16(c.S0 + 86);
                    c.V1 = ram.ReadU16(c.S0 + 46);
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 | 1;
                    ram.WriteU16(c.S0 + 86, (ushort)c.V0);
                    ram.WriteU16(c.S0 + 46, (ushort)c.V1);
                }
            } else {
                ram.WriteU16(c.S0 + 46, (ushort)0);
            }
        }
    }
}
