using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_tt_006 {
        /// <summary>
        /// Function start: 0x80172CCC
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80172CCC(CpuContext c, IMemory m) {
            // Per-frame handler for the object in A0. The step at +44 selects setup, growth or
            // wait. Unless the object is removed, it then redraws its two linked primitives from
            // +124 (colour row) and +126 (size).
            PSMemory ps = (PSMemory)m;
            bool destroy = false;

            // Saves S0 and RA in a 24-byte frame on the emulated stack, because the calls below
            // can overwrite both. They are restored just before returning.
            c.SP = c.SP - 24;
            ps.WriteU32((uint)(c.SP + 16), c.S0); // sw $s0, 16($sp)
            c.S0 = c.A0;
            ps.WriteU32((uint)(c.SP + 20), c.RA); // sw $ra, 20($sp)
            // Before any step runs, the two words pointed to by +140 are copied into +0 and +4, so
            // the position is updated even on the frame the object is removed.
            c.V0 = ps.ReadU32((uint)(c.S0 + 140)); // lw $v0, 140($s0)
            c.V1 = ps.ReadU32((uint)(c.S0 + 140)); // lw $v1, 140($s0)
            c.V0 = ps.ReadU32((uint)c.V0); // lw $v0, ($v0)
            ps.WriteU32((uint)c.S0, c.V0); // sw $v0, ($s0)
            c.V0 = ps.ReadU32((uint)(c.V1 + 4)); // lw $v0, 4($v1)
            // +44 is the step: 0 allocates and sets up, 1 grows, 2 waits, then the object is
            // removed. Step 1 is tested first, and the else branch acts only on 0 and 2.
            c.V1 = ps.ReadU16((uint)(c.S0 + 44));
            ps.WriteU32((uint)(c.S0 + 4), c.V0); // sw $v0, 4($s0)
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                c.V1 = ps.ReadU16((uint)(c.S0 + 124)); // lhu $v1, 124($s0)
                c.V0 = ps.ReadU16((uint)(c.S0 + 126)); // lhu $v0, 126($s0)
                // The colour row cycles 0..7, wrapping from 7 back to 0.
                c.V1 = c.V1 + 1;
                c.V1 = c.V1 & 7;
                // +126 grows by 8 per frame. Read back as a signed halfword, it ends step 1 once
                // it reaches 256, on the 32nd frame when starting from 0.
                c.V0 = c.V0 + 8;
                ps.WriteU16((uint)(c.S0 + 126), (ushort)c.V0); // sh $v0, 126($s0)
                c.V0 = c.V0 << 16;
                c.V0 = (uint)(((int)c.V0) >> 16);
                c.V0 = ((int)c.V0 < 0x100) ? 1u : 0u;
                ps.WriteU16((uint)(c.S0 + 124), (ushort)c.V1); // sh $v1, 124($s0)
                if (c.V0 == 0) {
                    c.V0 = ps.ReadU16((uint)(c.S0 + 44)); // lhu $v0, 44($s0)
                    c.V0 = c.V0 + 1;
                    ps.WriteU16((uint)(c.S0 + 44), (ushort)c.V0); // sh $v0, 44($s0)
                }
                // +128 is not reset during setup, so it counts frames across steps 1 and 2.
                // Starting from 0, step 1 ends at 32 and step 2 ends when it reaches 51, 19 frames
                // later.
                c.V0 = ps.ReadU16((uint)(c.S0 + 128)); // lhu $v0, 128($s0)
                c.V0 = c.V0 + 1;
                ps.WriteU16((uint)(c.S0 + 128), (ushort)c.V0); // sh $v0, 128($s0)
            } else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.A0 = 4;
                    if (c.V1 == 0) {
                        c.V0 = 0x80040000;
                        c.V0 = ps.ReadU32((uint)(c.V0 - 14408)); // lw $v0, -14408($v0)
                        c.A1 = 2;
                        // Calls through the function pointer stored at 0x80040000 - 14408 =
                        // 0x8003C7B8, with A0 = 4 and A1 = 2. RA holds the address following the
                        // call site.
                        c.RA = 0x80172D48;
                        { uint target = c.V0; Dispatcher.Call(c, m, target); } // jalr $v0
                        // The returned index is sign-extended from 16 bits so that a returned
                        // 0xFFFF compares equal to -1 below. Without this, a failed call would go
                        // unnoticed and the pool would be indexed with 65535.
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)(((int)c.V0) >> 16);
                        c.V1 = 0xFFFFFFFF;
                        ps.WriteU32((uint)(c.S0 + 100), c.V0); // sw $v0, 100($s0)
                        if (c.V0 == c.V1) {
                            destroy = true;
                        } else {
                            c.V0 = 0x04800000;
                            c.A2 = 26;
                            c.V1 = ps.ReadU32((uint)(c.S0 + 100)); // lw $v1, 100($s0)
                            c.A1 = 323;
                            ps.WriteU32((uint)(c.S0 + 52), c.V0); // sw $v0, 52($s0)
                            // Index times 52: ((i * 3) * 4 + i) * 4 = 52i, added to the pool base
                            // 0x80086FEC. For index 3 the first primitive is at 0x80086FEC + 156 =
                            // 0x80087088.
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V1 = 0x80080000;
                            c.V1 = c.V1 + 0x6FEC;
                            c.A3 = c.V0 + c.V1;
                            c.V0 = 53;
                            ps.WriteU16((uint)(c.A3 + 26), (ushort)c.A2); // sh $a2, 26($a3)
                            ps.WriteU16((uint)(c.A3 + 14), (ushort)c.A1); // sh $a1, 14($a3)
                            c.A0 = ps.ReadU16((uint)(c.S0 + 36)); // lhu $a0, 36($s0)
                            c.V1 = 0xC0;
                            ps.WriteU16((uint)(c.A3 + 50), (ushort)c.V0); // sh $v0, 50($a3)
                            ps.WriteU8((uint)(c.A3 + 42), (byte)c.V1); // sb $v1, 42($a3)
                            ps.WriteU8((uint)(c.A3 + 30), (byte)c.V1); // sb $v1, 30($a3)
                            ps.WriteU8((uint)(c.A3 + 18), (byte)c.V1); // sb $v1, 18($a3)
                            ps.WriteU8((uint)(c.A3 + 6), (byte)c.V1); // sb $v1, 6($a3)
                            ps.WriteU8((uint)(c.A3 + 41), (byte)c.V1); // sb $v1, 41($a3)
                            ps.WriteU8((uint)(c.A3 + 29), (byte)c.V1); // sb $v1, 29($a3)
                            ps.WriteU8((uint)(c.A3 + 17), (byte)c.V1); // sb $v1, 17($a3)
                            ps.WriteU8((uint)(c.A3 + 5), (byte)c.V1); // sb $v1, 5($a3)
                            ps.WriteU8((uint)(c.A3 + 40), (byte)c.V1); // sb $v1, 40($a3)
                            ps.WriteU8((uint)(c.A3 + 28), (byte)c.V1); // sb $v1, 28($a3)
                            ps.WriteU8((uint)(c.A3 + 16), (byte)c.V1); // sb $v1, 16($a3)
                            ps.WriteU8((uint)(c.A3 + 4), (byte)c.V1); // sb $v1, 4($a3)
                            // Halfword 38 of each primitive is set one above the object's +36
                            // value.
                            c.A0 = c.A0 + 1;
                            ps.WriteU16((uint)(c.A3 + 38), (ushort)c.A0); // sh $a0, 38($a3)
                            // The second primitive is reached through the word at offset 0 of the
                            // first. This relies on that word pointing at the other allocated
                            // primitive.
                            c.A3 = ps.ReadU32((uint)c.A3); // lw $a3, ($a3)
                            ps.WriteU16((uint)(c.A3 + 26), (ushort)c.A2); // sh $a2, 26($a3)
                            ps.WriteU16((uint)(c.A3 + 14), (ushort)c.A1); // sh $a1, 14($a3)
                            c.A0 = ps.ReadU16((uint)(c.S0 + 36)); // lhu $a0, 36($s0)
                            c.V0 = 1077;
                            ps.WriteU16((uint)(c.A3 + 50), (ushort)c.V0); // sh $v0, 50($a3)
                            c.V0 = 0x3F;
                            ps.WriteU8((uint)(c.A3 + 48), (byte)c.V0); // sb $v0, 48($a3)
                            ps.WriteU8((uint)(c.A3 + 24), (byte)c.V0); // sb $v0, 24($a3)
                            c.V0 = 255;
                            ps.WriteU8((uint)(c.A3 + 36), (byte)0); // sb $zero, 36($a3)
                            ps.WriteU8((uint)(c.A3 + 12), (byte)0); // sb $zero, 12($a3)
                            ps.WriteU8((uint)(c.A3 + 25), (byte)c.V1); // sb $v1, 25($a3)
                            ps.WriteU8((uint)(c.A3 + 13), (byte)c.V1); // sb $v1, 13($a3)
                            ps.WriteU8((uint)(c.A3 + 49), (byte)c.V0); // sb $v0, 49($a3)
                            ps.WriteU8((uint)(c.A3 + 37), (byte)c.V0); // sb $v0, 37($a3)
                            c.A0 = c.A0 + 1;
                            ps.WriteU16((uint)(c.A3 + 38), (ushort)c.A0); // sh $a0, 38($a3)
                            // Clearing +124 and +126 here makes the first drawn frame use table
                            // row 0 and zero size.
                            ps.WriteU16((uint)(c.S0 + 124), (ushort)0); // sh $zero, 124($s0)
                            c.V0 = ps.ReadU16((uint)(c.S0 + 44)); // lhu $v0, 44($s0)
                            ps.WriteU16((uint)(c.S0 + 126), (ushort)0); // sh $zero, 126($s0)
                            c.V0 = c.V0 + 1;
                            ps.WriteU16((uint)(c.S0 + 44), (ushort)c.V0); // sh $v0, 44($s0)
                        }
                    }
                } else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V1 = ps.ReadU16((uint)(c.S0 + 124)); // lhu $v1, 124($s0)
                        c.V0 = ps.ReadU16((uint)(c.S0 + 128)); // lhu $v0, 128($s0)
                        c.V1 = c.V1 + 1;
                        c.V1 = c.V1 & 7;
                        c.V0 = c.V0 + 1;
                        ps.WriteU16((uint)(c.S0 + 128), (ushort)c.V0); // sh $v0, 128($s0)
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)(((int)c.V0) >> 16);
                        c.V0 = ((int)c.V0 < 51) ? 1u : 0u;
                        ps.WriteU16((uint)(c.S0 + 124), (ushort)c.V1); // sh $v1, 124($s0)
                        if (c.V0 == 0) {
                            c.A0 = c.S0;
                            c.A1 = 219;
                            c.A2 = 0;
                            c.RA = 0x80172ED0;
                            // Called with the object, 219 and 0 while the object still exists,
                            // before it is removed below.
                            func_80177EA4(c, m);
                            destroy = true;
                        }
                    }
                }
            }
            // The destroy path skips all drawing. After a failed allocation +100 holds -1, which
            // would place the primitive 52 bytes before the pool base.
            if (destroy) {
                c.A0 = c.S0;
                c.RA = 0x80172ED8;
                DestroyEntity_tt_006(c, m);
            } else {
                // Reached on every surviving frame, including the step-0 frame that just
                // allocated, which draws with +124 and +126 both zero. Steps above 2 do nothing
                // above but still draw here.
                c.V0 = ps.ReadU16((uint)(c.S0 + 20)); // lhu $v0, 20($s0)
                // +2 and +6 are the upper halfwords of the words copied to +0 and +4 this frame. A
                // nonzero +20 puts the centre at +2 plus 6, otherwise at +2 minus 6.
                c.V1 = (uint)(short)ps.ReadU16((uint)(c.S0 + 2)); // lh $v1, 2($s0)
                if (c.V0 != 0) {
                    c.A2 = c.V1 + 6;
                } else {
                    c.A2 = c.V1 - 6;
                }
                c.A0 = 0x80080000;
                c.A0 = c.A0 + 0x6FEC;
                c.V1 = ps.ReadU32((uint)(c.S0 + 100)); // lw $v1, 100($s0)
                c.A1 = (uint)(short)ps.ReadU16((uint)(c.S0 + 6)); // lh $a1, 6($s0)
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = (uint)(short)ps.ReadU16((uint)(c.S0 + 124)); // lh $v1, 124($s0)
                c.V0 = c.V0 << 2;
                c.V1 = c.V1 << 4;
                // Each table row is 16 bytes, chosen by +124. The bytes at row offsets 0, 4, 8 and
                // 12 (6428 to 6440 from 0x80170000) each go to two bytes of the first primitive.
                // Since +124 stays in 0..7, only the 128 bytes from 0x8017191C are read.
                c.At = 0x80170000;
                c.At = c.At + c.V1;
                c.V1 = ps.ReadU8((uint)(c.At + 6428)); // lbu $v1, 6428($at)
                c.A3 = c.V0 + c.A0;
                ps.WriteU8((uint)(c.A3 + 24), (byte)c.V1); // sb $v1, 24($a3)
                ps.WriteU8((uint)(c.A3 + 12), (byte)c.V1); // sb $v1, 12($a3)
                c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 124)); // lh $v0, 124($s0)
                c.V0 = c.V0 << 4;
                c.At = 0x80170000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU8((uint)(c.At + 6432)); // lbu $v0, 6432($at)
                ps.WriteU8((uint)(c.A3 + 48), (byte)c.V0); // sb $v0, 48($a3)
                ps.WriteU8((uint)(c.A3 + 36), (byte)c.V0); // sb $v0, 36($a3)
                c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 124)); // lh $v0, 124($s0)
                c.V0 = c.V0 << 4;
                c.At = 0x80170000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU8((uint)(c.At + 6436)); // lbu $v0, 6436($at)
                ps.WriteU8((uint)(c.A3 + 37), (byte)c.V0); // sb $v0, 37($a3)
                ps.WriteU8((uint)(c.A3 + 13), (byte)c.V0); // sb $v0, 13($a3)
                c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 124)); // lh $v0, 124($s0)
                c.V0 = c.V0 << 4;
                c.At = 0x80170000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU8((uint)(c.At + 6440)); // lbu $v0, 6440($at)
                ps.WriteU8((uint)(c.A3 + 49), (byte)c.V0); // sb $v0, 49($a3)
                ps.WriteU8((uint)(c.A3 + 25), (byte)c.V0); // sb $v0, 25($a3)
                c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 126)); // lh $v0, 126($s0)
                c.A1 = c.A1 - 12;
                // Adding 31 before the arithmetic shift makes negatives round toward zero like a
                // signed division by 32; -40 gives -1, not -2. Half-width is +126 / 32, so 128
                // gives 4 and 256 gives 8, on each side of the centre.
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 31;
                }
                c.V0 = (uint)((int)c.V0 >> 5);
                c.V0 = c.A2 - c.V0;
                ps.WriteU16((uint)(c.A3 + 32), (ushort)c.V0); // sh $v0, 32($a3)
                ps.WriteU16((uint)(c.A3 + 8), (ushort)c.V0); // sh $v0, 8($a3)
                c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 126)); // lh $v0, 126($s0)
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 31;
                }
                c.V0 = (uint)((int)c.V0 >> 5);
                c.V0 = c.A2 + c.V0;
                ps.WriteU16((uint)(c.A3 + 44), (ushort)c.V0); // sh $v0, 44($a3)
                ps.WriteU16((uint)(c.A3 + 20), (ushort)c.V0); // sh $v0, 20($a3)
                c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 126)); // lh $v0, 126($s0)
                // Height above the +6 value minus 12 is +126 / 8, rounded toward zero the same
                // way: 128 gives 16, 256 gives 32. Offsets 34 and 46 stay on that base line.
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 7;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.A1 - c.V0;
                ps.WriteU16((uint)(c.A3 + 22), (ushort)c.V0); // sh $v0, 22($a3)
                ps.WriteU16((uint)(c.A3 + 10), (ushort)c.V0); // sh $v0, 10($a3)
                c.V0 = c.A1;
                ps.WriteU16((uint)(c.A3 + 46), (ushort)c.V0); // sh $v0, 46($a3)
                ps.WriteU16((uint)(c.A3 + 34), (ushort)c.V0); // sh $v0, 34($a3)
                c.V1 = ps.ReadU16((uint)(c.S0 + 126)); // lhu $v1, 126($s0)
                c.A3 = ps.ReadU32((uint)c.A3); // lw $a3, ($a3)
                c.V1 = c.V1 << 16;
                c.V0 = (uint)((int)c.V1 >> 16);
                // Adding the sign bit before the shift halves +126 toward zero for all twelve
                // colour bytes of the second primitive: 128 gives 64, 256 gives 128. Only the low
                // byte is stored.
                c.V1 = c.V1 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 >> 1;
                ps.WriteU8((uint)(c.A3 + 42), (byte)c.V0); // sb $v0, 42($a3)
                ps.WriteU8((uint)(c.A3 + 30), (byte)c.V0); // sb $v0, 30($a3)
                ps.WriteU8((uint)(c.A3 + 18), (byte)c.V0); // sb $v0, 18($a3)
                ps.WriteU8((uint)(c.A3 + 6), (byte)c.V0); // sb $v0, 6($a3)
                ps.WriteU8((uint)(c.A3 + 41), (byte)c.V0); // sb $v0, 41($a3)
                ps.WriteU8((uint)(c.A3 + 29), (byte)c.V0); // sb $v0, 29($a3)
                ps.WriteU8((uint)(c.A3 + 17), (byte)c.V0); // sb $v0, 17($a3)
                ps.WriteU8((uint)(c.A3 + 5), (byte)c.V0); // sb $v0, 5($a3)
                ps.WriteU8((uint)(c.A3 + 40), (byte)c.V0); // sb $v0, 40($a3)
                ps.WriteU8((uint)(c.A3 + 28), (byte)c.V0); // sb $v0, 28($a3)
                ps.WriteU8((uint)(c.A3 + 16), (byte)c.V0); // sb $v0, 16($a3)
                ps.WriteU8((uint)(c.A3 + 4), (byte)c.V0); // sb $v0, 4($a3)
                c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 126)); // lh $v0, 126($s0)
                // V1 = 256 is reused by the three later subtractions, so it must stay unchanged to
                // the end. The second primitive's half-extent is (256 - +126) / 8: 0 gives 32, 128
                // gives 16, 256 gives 0, so it shrinks as the first one grows.
                c.V1 = 256;
                c.V0 = c.V1 - c.V0;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 7;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.A2 - c.V0;
                ps.WriteU16((uint)(c.A3 + 32), (ushort)c.V0); // sh $v0, 32($a3)
                ps.WriteU16((uint)(c.A3 + 8), (ushort)c.V0); // sh $v0, 8($a3)
                c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 126)); // lh $v0, 126($s0)
                c.V0 = c.V1 - c.V0;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 7;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.A2 + c.V0;
                ps.WriteU16((uint)(c.A3 + 44), (ushort)c.V0); // sh $v0, 44($a3)
                ps.WriteU16((uint)(c.A3 + 20), (ushort)c.V0); // sh $v0, 20($a3)
                c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 126)); // lh $v0, 126($s0)
                c.V0 = c.V1 - c.V0;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 7;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.A1 - c.V0;
                ps.WriteU16((uint)(c.A3 + 22), (ushort)c.V0); // sh $v0, 22($a3)
                ps.WriteU16((uint)(c.A3 + 10), (ushort)c.V0); // sh $v0, 10($a3)
                c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 126)); // lh $v0, 126($s0)
                c.V0 = c.V1 - c.V0;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 7;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.A1 + c.V0;
                ps.WriteU16((uint)(c.A3 + 46), (ushort)c.V0); // sh $v0, 46($a3)
                ps.WriteU16((uint)(c.A3 + 34), (ushort)c.V0); // sh $v0, 34($a3)
            }
            // Restores the S0 and RA saved at entry. Every path, including removal, ends here.
            c.RA = ps.ReadU32((uint)(c.SP + 20)); // lw $ra, 20($sp)
            c.S0 = ps.ReadU32((uint)(c.SP + 16)); // lw $s0, 16($sp)
            c.SP = c.SP + 24;
            return;
        }

        /// <summary>
        /// Function start: 0x8017311C
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8017311C(CpuContext c, IMemory m) {
            // Same step structure as func_80172CCC, with these differences. +124 rises 0, 1, 2,
            // once per ten frames of step 1, instead of cycling. The table is at 0x8017199C. The
            // first primitive grows by +126 / 16 on all four sides. The ending call passes 220.
            PSMemory ps = (PSMemory)m;
            bool destroy = false;

            // Saves S0 and RA in a 32-byte frame, because the calls below can overwrite both.
            c.SP = c.SP - 32;
            ps.WriteU32((uint)(c.SP + 24), c.S0); // sw $s0, 24($sp)
            c.S0 = c.A0;
            ps.WriteU32((uint)(c.SP + 28), c.RA); // sw $ra, 28($sp)
            c.V0 = ps.ReadU32((uint)(c.S0 + 140)); // lw $v0, 140($s0)
            c.V1 = ps.ReadU32((uint)(c.S0 + 140)); // lw $v1, 140($s0)
            c.V0 = ps.ReadU32((uint)c.V0); // lw $v0, ($v0)
            ps.WriteU32((uint)c.S0, c.V0); // sw $v0, ($s0)
            c.V0 = ps.ReadU32((uint)(c.V1 + 4)); // lw $v0, 4($v1)
            c.V1 = ps.ReadU16((uint)(c.S0 + 44));
            ps.WriteU32((uint)(c.S0 + 4), c.V0); // sw $v0, 4($s0)
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                c.V1 = 0x66660000;
                c.V0 = ps.ReadU16((uint)(c.S0 + 128)); // lhu $v0, 128($s0)
                c.V1 = c.V1 | 0x6667;
                c.V0 = c.V0 + 1;
                c.A0 = c.V0 << 16;
                c.A1 = (uint)(((int)c.A0) >> 16);
                // Multiplying by 0x66666667, taking the high word shifted right by 2 and
                // subtracting the sign gives the count divided by 10, truncated toward zero. The
                // next lines subtract ten times that quotient to get the remainder. For 23 the
                // quotient is 2 and the remainder 3; 30 leaves remainder 0.
                long v = (long)(int)c.A1 * (long)(int)c.V1;
                c.LO = (uint)(v);
                c.HI = (uint)(v >> 32);
                c.A0 = (uint)(((int)c.A0) >> 31);
                ps.WriteU16((uint)(c.S0 + 128), (ushort)c.V0); // sh $v0, 128($s0)
                c.V1 = c.HI;
                c.V1 = (uint)(((int)c.V1) >> 2);
                c.V1 = c.V1 - c.A0;
                c.V0 = c.V1 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 1;
                c.A1 = c.A1 - c.V0;
                c.A1 = c.A1 << 16;
                // Only the low 16 bits of the remainder are tested. The row advances on each
                // multiple of ten and stops at 2, which keeps table reads within rows 0 to 2.
                if (c.A1 == 0) {
                    c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 124)); // lh $v0, 124($s0)
                    c.V1 = c.V0;
                    c.V0 = ((int)c.V0 < 2) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = c.V1 + 1;
                        ps.WriteU16((uint)(c.S0 + 124), (ushort)c.V0); // sh $v0, 124($s0)
                    } else {
                        c.V0 = c.V1 + 1;
                    }
                }
                // As in func_80172CCC, +126 grows by 8 per frame and step 1 ends once it reaches
                // 256 as a signed halfword.
                c.V0 = ps.ReadU16((uint)(c.S0 + 126)); // lhu $v0, 126($s0)
                c.V0 = c.V0 + 8;
                ps.WriteU16((uint)(c.S0 + 126), (ushort)c.V0); // sh $v0, 126($s0)
                c.V0 = c.V0 << 16;
                c.V0 = (uint)(((int)c.V0) >> 16);
                c.V0 = ((int)c.V0 < 0x100) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = ps.ReadU16((uint)(c.S0 + 44)); // lhu $v0, 44($s0)
                    c.V0 = c.V0 + 1;
                    ps.WriteU16((uint)(c.S0 + 44), (ushort)c.V0); // sh $v0, 44($s0)
                }
            } else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.A0 = 4;
                    if (c.V1 == 0) {
                        c.V0 = 0x80040000;
                        c.V0 = ps.ReadU32((uint)(c.V0 - 14408)); // lw $v0, -14408($v0)
                        c.A1 = 2;
                        // Calls through the pointer at 0x8003C7B8 with A0 = 4 and A1 = 2. The
                        // 16-bit sign extension below lets 0xFFFF match the -1 failure test.
                        c.RA = 0x80173198;
                        { uint target = c.V0; Dispatcher.Call(c, m, target); } // jalr $v0
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)(((int)c.V0) >> 16);
                        c.V1 = 0xFFFFFFFF;
                        ps.WriteU32((uint)(c.S0 + 100), c.V0); // sw $v0, 100($s0)
                        if (c.V0 == c.V1) {
                            destroy = true;
                        } else {
                            c.V0 = 0x04800000;
                            c.V1 = ps.ReadU32((uint)(c.S0 + 100)); // lw $v1, 100($s0)
                            c.A0 = 26;
                            ps.WriteU32((uint)(c.S0 + 52), c.V0); // sw $v0, 52($s0)
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V1 = 0x80080000;
                            c.V1 = c.V1 + 0x6FEC;
                            // The pool base 0x80086FEC plus 52 times the index, as in the other
                            // handler.
                            c.A2 = c.V0 + c.V1;
                            c.V0 = 326;
                            ps.WriteU16((uint)(c.A2 + 26), (ushort)c.A0); // sh $a0, 26($a2)
                            ps.WriteU16((uint)(c.A2 + 14), (ushort)c.V0); // sh $v0, 14($a2)
                            c.V1 = ps.ReadU16((uint)(c.S0 + 36)); // lhu $v1, 36($s0)
                            c.V0 = 53;
                            ps.WriteU16((uint)(c.A2 + 50), (ushort)c.V0); // sh $v0, 50($a2)
                            c.V0 = 128;
                            ps.WriteU8((uint)(c.A2 + 42), (byte)c.V0); // sb $v0, 42($a2)
                            ps.WriteU8((uint)(c.A2 + 30), (byte)c.V0); // sb $v0, 30($a2)
                            ps.WriteU8((uint)(c.A2 + 18), (byte)c.V0); // sb $v0, 18($a2)
                            ps.WriteU8((uint)(c.A2 + 6), (byte)c.V0); // sb $v0, 6($a2)
                            ps.WriteU8((uint)(c.A2 + 41), (byte)c.V0); // sb $v0, 41($a2)
                            ps.WriteU8((uint)(c.A2 + 29), (byte)c.V0); // sb $v0, 29($a2)
                            ps.WriteU8((uint)(c.A2 + 17), (byte)c.V0); // sb $v0, 17($a2)
                            ps.WriteU8((uint)(c.A2 + 5), (byte)c.V0); // sb $v0, 5($a2)
                            ps.WriteU8((uint)(c.A2 + 40), (byte)c.V0); // sb $v0, 40($a2)
                            ps.WriteU8((uint)(c.A2 + 28), (byte)c.V0); // sb $v0, 28($a2)
                            ps.WriteU8((uint)(c.A2 + 16), (byte)c.V0); // sb $v0, 16($a2)
                            ps.WriteU8((uint)(c.A2 + 4), (byte)c.V0); // sb $v0, 4($a2)
                            c.V1++;
                            ps.WriteU16((uint)(c.A2 + 38), (ushort)c.V1); // sh $v1, 38($a2)
                            // The second primitive is taken from the link word at offset 0 of the
                            // first.
                            c.A2 = ps.ReadU32((uint)c.A2); // lw $a2, ($a2)
                            c.V0 = 325;
                            ps.WriteU16((uint)(c.A2 + 26), (ushort)c.A0); // sh $a0, 26($a2)
                            ps.WriteU16((uint)(c.A2 + 14), (ushort)c.V0); // sh $v0, 14($a2)
                            c.V1 = ps.ReadU16((uint)(c.S0 + 36)); // lhu $v1, 36($s0)
                            c.V0 = 1077;
                            ps.WriteU16((uint)(c.A2 + 50), (ushort)c.V0); // sh $v0, 50($a2)
                            c.V0 = 63;
                            ps.WriteU8((uint)(c.A2 + 48), (byte)c.V0); // sb $v0, 48($a2)
                            ps.WriteU8((uint)(c.A2 + 24), (byte)c.V0); // sb $v0, 24($a2)
                            c.V0 = 192;
                            ps.WriteU8((uint)(c.A2 + 25), (byte)c.V0); // sb $v0, 25($a2)
                            ps.WriteU8((uint)(c.A2 + 13), (byte)c.V0); // sb $v0, 13($a2)
                            c.V0 = 255;
                            ps.WriteU8((uint)(c.A2 + 36), (byte)0); // sb $zero, 36($a2)
                            ps.WriteU8((uint)(c.A2 + 12), (byte)0); // sb $zero, 12($a2)
                            ps.WriteU8((uint)(c.A2 + 49), (byte)c.V0); // sb $v0, 49($a2)
                            ps.WriteU8((uint)(c.A2 + 37), (byte)c.V0); // sb $v0, 37($a2)
                            c.V1 = c.V1 + 1;
                            ps.WriteU16((uint)(c.A2 + 38), (ushort)c.V1); // sh $v1, 38($a2)
                            // Starts drawing from row 0 and zero size.
                            ps.WriteU16((uint)(c.S0 + 124), (ushort)0); // sh $zero, 124($s0)
                            c.V0 = ps.ReadU16((uint)(c.S0 + 44)); // lhu $v0, 44($s0)
                            ps.WriteU16((uint)(c.S0 + 126), (ushort)0); // sh $zero, 126($s0)
                            c.V0 = c.V0 + 1;
                            ps.WriteU16((uint)(c.S0 + 44), (ushort)c.V0); // sh $v0, 44($s0)
                        }
                    }
                } else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        // In step 2 only +128 advances; the colour row stays where step 1 left it.
                        // Since +128 is not reset at setup, removal comes when it reaches 51.
                        c.V0 = ps.ReadU16((uint)(c.S0 + 128)); // lhu $v0, 128($s0)
                        c.V0 = c.V0 + 1;
                        ps.WriteU16((uint)(c.S0 + 128), (ushort)c.V0); // sh $v0, 128($s0)
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)(((int)c.V0) >> 16);
                        c.V0 = ((int)c.V0 < 51) ? 1u : 0u;
                        c.A0 = c.S0;
                        if (c.V0 == 0) {
                            c.A1 = 220;
                            c.A2 = 0;
                            c.RA = 0x80173360;
                            // Called with the object, 220 and 0 before the object is removed.
                            func_80177EA4(c, m);
                            destroy = true;
                        }
                    }
                }
            }
            // Removal skips drawing, so a -1 in +100 is never used as a pool index.
            if (destroy) {
                c.A0 = c.S0;
                c.RA = 0x80173368;
                DestroyEntity_tt_006(c, m);
            } else {
                c.V0 = ps.ReadU16((uint)(c.S0 + 20)); // lhu $v0, 20($s0)
                c.V1 = (uint)(short)ps.ReadU16((uint)(c.S0 + 2)); // lh $v1, 2($s0)
                if (c.V0 != 0) {
                    c.A3 = c.V1 + 6;
                } else {
                    c.A3 = c.V1 - 6;
                }
                c.A0 = 0x80080000;
                c.A0 = c.A0 + 0x6FEC;
                c.V1 = ps.ReadU32((uint)(c.S0 + 100)); // lw $v1, 100($s0)
                c.A1 = (uint)(short)ps.ReadU16((uint)(c.S0 + 6)); // lh $a1, 6($s0)
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = (uint)(short)ps.ReadU16((uint)(c.S0 + 124)); // lh $v1, 124($s0)
                c.V0 = c.V0 << 2;
                c.V1 = c.V1 << 4;
                c.At = 0x80170000;
                c.At = c.At + c.V1;
                // Row offsets 0, 4, 8 and 12 (6556 to 6568 from 0x80170000), with the row chosen
                // by +124 times 16. Each byte is written to two bytes of the first primitive.
                c.V1 = ps.ReadU8((uint)(c.At + 6556)); // lbu $v1, 6556($at)
                c.A2 = c.V0 + c.A0;
                ps.WriteU8((uint)(c.A2 + 36), (byte)c.V1); // sb $v1, 36($a2)
                ps.WriteU8((uint)(c.A2 + 12), (byte)c.V1); // sb $v1, 12($a2)
                c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 124)); // lh $v0, 124($s0)
                c.V0 = c.V0 << 4;
                c.At = 0x80170000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU8((uint)(c.At + 6560)); // lbu $v0, 6560($at)
                ps.WriteU8((uint)(c.A2 + 48), (byte)c.V0); // sb $v0, 48($a2)
                ps.WriteU8((uint)(c.A2 + 24), (byte)c.V0); // sb $v0, 24($a2)
                c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 124)); // lh $v0, 124($s0)
                c.V0 = c.V0 << 4;
                c.At = 0x80170000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU8((uint)(c.At + 6564)); // lbu $v0, 6564($at)
                ps.WriteU8((uint)(c.A2 + 25), (byte)c.V0); // sb $v0, 25($a2)
                ps.WriteU8((uint)(c.A2 + 13), (byte)c.V0); // sb $v0, 13($a2)
                c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 124)); // lh $v0, 124($s0)
                c.V0 = c.V0 << 4;
                c.At = 0x80170000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU8((uint)(c.At + 6568)); // lbu $v0, 6568($at)
                ps.WriteU8((uint)(c.A2 + 49), (byte)c.V0); // sb $v0, 49($a2)
                ps.WriteU8((uint)(c.A2 + 37), (byte)c.V0); // sb $v0, 37($a2)
                c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 126)); // lh $v0, 126($s0)
                c.A1 = c.A1 - 12;
                // The first primitive's half-size is +126 / 16, with 15 added so negatives round
                // toward zero: 128 gives 8, 256 gives 16. It is applied on both sides of the
                // centre and above and below the +6 value minus 12.
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 15;
                }
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.A3 - c.V0;
                ps.WriteU16((uint)(c.A2 + 32), (ushort)c.V0); // sh $v0, 32($a2)
                ps.WriteU16((uint)(c.A2 + 8), (ushort)c.V0); // sh $v0, 8($a2)
                c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 126)); // lh $v0, 126($s0)
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 15;
                }
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.A3 + c.V0;
                ps.WriteU16((uint)(c.A2 + 44), (ushort)c.V0); // sh $v0, 44($a2)
                ps.WriteU16((uint)(c.A2 + 20), (ushort)c.V0); // sh $v0, 20($a2)
                c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 126)); // lh $v0, 126($s0)
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 15;
                }
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.A1 - c.V0;
                ps.WriteU16((uint)(c.A2 + 22), (ushort)c.V0); // sh $v0, 22($a2)
                ps.WriteU16((uint)(c.A2 + 10), (ushort)c.V0); // sh $v0, 10($a2)
                c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 126)); // lh $v0, 126($s0)
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 15;
                }
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.A1 + c.V0;
                ps.WriteU16((uint)(c.A2 + 46), (ushort)c.V0); // sh $v0, 46($a2)
                ps.WriteU16((uint)(c.A2 + 34), (ushort)c.V0); // sh $v0, 34($a2)
                // Brightness is +126 halved toward zero, stored as a byte into all twelve colour
                // bytes of the second primitive; 256 gives 128.
                c.V1 = ps.ReadU16((uint)(c.S0 + 126)); // lhu $v1, 126($s0)
                c.A2 = ps.ReadU32((uint)c.A2); // lw $a2, ($a2)
                c.V1 = c.V1 << 16;
                c.V0 = (uint)((int)c.V1 >> 16);
                c.V1 = c.V1 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 >> 1;
                ps.WriteU8((uint)(c.A2 + 42), (byte)c.V0); // sb $v0, 42($a2)
                ps.WriteU8((uint)(c.A2 + 30), (byte)c.V0); // sb $v0, 30($a2)
                ps.WriteU8((uint)(c.A2 + 18), (byte)c.V0); // sb $v0, 18($a2)
                ps.WriteU8((uint)(c.A2 + 6), (byte)c.V0); // sb $v0, 6($a2)
                ps.WriteU8((uint)(c.A2 + 41), (byte)c.V0); // sb $v0, 41($a2)
                ps.WriteU8((uint)(c.A2 + 29), (byte)c.V0); // sb $v0, 29($a2)
                ps.WriteU8((uint)(c.A2 + 17), (byte)c.V0); // sb $v0, 17($a2)
                ps.WriteU8((uint)(c.A2 + 5), (byte)c.V0); // sb $v0, 5($a2)
                ps.WriteU8((uint)(c.A2 + 40), (byte)c.V0); // sb $v0, 40($a2)
                ps.WriteU8((uint)(c.A2 + 28), (byte)c.V0); // sb $v0, 28($a2)
                ps.WriteU8((uint)(c.A2 + 16), (byte)c.V0); // sb $v0, 16($a2)
                ps.WriteU8((uint)(c.A2 + 4), (byte)c.V0); // sb $v0, 4($a2)
                c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 126)); // lh $v0, 126($s0)
                // V1 = 256 is reused by the next three subtractions. Half-extent (256 - +126) / 8
                // shrinks from 32 to 0 as +126 goes from 0 to 256.
                c.V1 = 256;
                c.V0 = c.V1 - c.V0;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 7;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.A3 - c.V0;
                ps.WriteU16((uint)(c.A2 + 32), (ushort)c.V0); // sh $v0, 32($a2)
                ps.WriteU16((uint)(c.A2 + 8), (ushort)c.V0); // sh $v0, 8($a2)
                c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 126)); // lh $v0, 126($s0)
                c.V0 = c.V1 - c.V0;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 7;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.A3 + c.V0;
                ps.WriteU16((uint)(c.A2 + 44), (ushort)c.V0); // sh $v0, 44($a2)
                ps.WriteU16((uint)(c.A2 + 20), (ushort)c.V0); // sh $v0, 20($a2)
                c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 126)); // lh $v0, 126($s0)
                c.V0 = c.V1 - c.V0;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 7;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.A1 - c.V0;
                ps.WriteU16((uint)(c.A2 + 22), (ushort)c.V0); // sh $v0, 22($a2)
                ps.WriteU16((uint)(c.A2 + 10), (ushort)c.V0); // sh $v0, 10($a2)
                c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 126)); // lh $v0, 126($s0)
                c.V0 = c.V1 - c.V0;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 7;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.A1 + c.V0;
                ps.WriteU16((uint)(c.A2 + 46), (ushort)c.V0); // sh $v0, 46($a2)
                ps.WriteU16((uint)(c.A2 + 34), (ushort)c.V0); // sh $v0, 34($a2)
            }
            // Restores the saved S0 and RA on every path.
            c.RA = ps.ReadU32((uint)(c.SP + 28)); // lw $ra, 28($sp)
            c.S0 = ps.ReadU32((uint)(c.SP + 24)); // lw $s0, 24($sp)
            c.SP = c.SP + 32;
            return;
        }
    }
}
