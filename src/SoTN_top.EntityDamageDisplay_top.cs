/*
 * Runs a per-frame state machine for an entity that shows a number as a row of glyphs, and creates
 * entities from layout records. All methods work on a CPU register context and a flat memory:
 * arguments go in A0/A1, values that must outlive a call stay in S0–S2 (saved on a stack frame),
 * and RA is set before each call. The number entity reads its value and style bits from the
 * halfword at entity offset 0x30. It splits that value into decimal digits once, asks an indirect
 * allocator for a chain of draw records, animates them over a timer and then destroys itself.
 * CreateEntityFromLayout_top fills that same 0x30 field, the position fields and the id field from
 * a layout record. The vertical-range gate decides whether a record is near enough to the
 * reference halfword at 0x80073092 to be created, and a PreHook runs before both range gates and
 * can stop them.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

public static partial class SoTN_top {
    /// <summary>
    /// Per-frame update for the entity in S0. Field 0x2C is the step (0 = build, 1 = fade, any
    /// other value does nothing), 0x2E is a sub-step counter used inside step 0, and 0x84 is the
    /// fade timer. Step 0 splits the number into digits on sub-step 0, retries the allocation each
    /// frame, and destroys the entity when the sub-step reaches 9.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDamageDisplay_top(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Uses a 0x20-byte stack frame: S0–S2 and RA are saved here and restored at block_exit,
        // and every path in the method leaves through that label.
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 28, c.RA);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 20, c.S1);
        // When the halfword at 0x88 is nonzero, the words at +0 and +4 are overwritten every frame
        // from the globals at 0x800733D8 and 0x800733DC. Adding 0xFFF00000 subtracts 0x100000 from
        // the second word, which is 16 from its upper halfword.
        c.V0 = mem.ReadU16(c.S0 + 0x88);
        if (c.V0 == 0) {
            c.V1 = 0xFFF00000;
        } else {
            c.V1 = 0xFFF00000;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 0x33D8);
            mem.WriteU32(c.S0, c.V0);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 0x33DC);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S0 + 0x4, c.V0);
        }
        // Step dispatch: step 0 continues below, step 1 jumps to the fade with V0 = 0xFFFF as the
        // timer step, and any other step exits untouched.
        c.V1 = mem.ReadU16(c.S0 + 0x2C);
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = 0xFFFF;
                goto block_fade;
            }
            c.V0 = 0xFFFF;
            goto block_exit;
        }
        // Sub-step 9 means the allocator below returned 0 on every frame from sub-step 0 through
        // 8, so the entity destroys itself.
        c.V1 = mem.ReadU16(c.S0 + 0x2E);
        c.V0 = 0x9;
        if (c.V1 == c.V0) goto block_destroy;
        // S1 keeps the 0x30 parameter, whose bits 0x4000 and 0x8000 select the style and whose low
        // 14 bits are the number. S2 points at 0x7E, the count of digits that will be shown.
        c.S1 = mem.ReadU16(c.S0 + 0x30);
        if (c.V1 != 0) {
            c.S2 = c.S0 + 0x7E;
        } else {
            c.S2 = c.S0 + 0x7E;
            // Only sub-step 0 runs this block: InitializeEntity_top gets the address 0x801809F4 in
            // A0, and the digit split happens once, on this frame.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x9F4;
            c.RA = 0x801AEC14;
            InitializeEntity_top(c, m);
            c.V1 = c.S1 & 0xFFFF;
            c.V0 = 0xC000;
            // A parameter of exactly 0xC000 (number 0 with both style bits set) shows no digits;
            // only the single glyph counted in 0x7C below is drawn.
            if (c.V1 == c.V0) {
                // Resets the step to 0. Field 0x7C counts all glyphs to allocate and 0x7E counts
                // digits, and both are raised as each digit is accepted.
                mem.WriteU16(c.S0 + 0x2C, (ushort)0);
            } else {
                mem.WriteU16(c.S0 + 0x2C, (ushort)0);
                // 0x10624DD3 is a reciprocal: taking the high 32 bits of the product and shifting
                // right by 6 divides by 1000. For 1234 the thousands digit is 1.
                c.V0 = 0x10620000;
                c.V0 = c.V0 | 0x4DD3;
                c.A2 = c.S1 & 0x3FFF;
                ulong thousands = (ulong)c.A2 * (ulong)c.V0;
                c.LO = (uint)thousands;
                c.HI = (uint)(thousands >> 32);
                c.V0 = c.HI;
                c.A0 = c.V0 >> 6;
                c.A1 = c.A0 & 0xFFFF;
                // A thousands digit of zero is not counted, so it is not drawn.
                if (c.A1 == 0) {
                    c.V0 = c.A1 << 5;
                } else {
                    c.V0 = c.A1 << 5;
                    c.V0 = mem.ReadU16(c.S0 + 0x7C);
                    c.V1 = mem.ReadU16(c.S0 + 0x7E);
                    c.V0 = c.V0 + 0x1;
                    c.V1 = c.V1 + 0x1;
                    mem.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 0x7E, (ushort)c.V1);
                    c.V0 = c.A1 << 5;
                }
                // ((A1·32 − A1)·4 + A1)·8 equals A1·1000, so T0 becomes the remainder below 1000.
                // For 1234: 31·4 + 1 = 125, ·8 = 1000, leaving 234.
                c.V0 = c.V0 - c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 3;
                c.T0 = c.A2 - c.V0;
                // 0x51EB851F with a shift of 5 divides by 100, so 234 gives 2. The thousands digit
                // is stored to byte 0x80 before A0 is reused.
                c.V1 = 0x51EB0000;
                c.V1 = c.V1 | 0x851F;
                c.V0 = c.T0 & 0xFFFF;
                ulong hundreds = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)hundreds;
                c.HI = (uint)(hundreds >> 32);
                mem.WriteU8(c.S0 + 0x80, (byte)c.A0);
                c.V0 = c.HI;
                c.A0 = c.V0 >> 5;
                c.V0 = c.A0 & 0xFFFF;
                // The hundreds digit is counted when it is nonzero or when a higher digit was
                // already counted (0x7E nonzero); only a zero with nothing before it is skipped.
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU16(c.S0 + 0x7E);
                    if (c.V0 == 0) {
                        c.V1 = c.A0 & 0xFFFF;
                        goto block_tens;
                    }
                    c.V1 = c.A0 & 0xFFFF;
                }
                c.V0 = mem.ReadU16(c.S0 + 0x7C);
                c.V1 = mem.ReadU16(c.S0 + 0x7E);
                c.V0 = c.V0 + 0x1;
                c.V1 = c.V1 + 0x1;
                mem.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
                mem.WriteU16(c.S0 + 0x7E, (ushort)c.V1);
                c.V1 = c.A0 & 0xFFFF;
            block_tens:
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.T0 = c.T0 - c.V0;
                // 0xCCCCCCCD with a shift of 3 divides by 10, so 34 gives 3. Byte 0x81 receives
                // the hundreds digit.
                c.V1 = 0xCCCC0000;
                c.V1 = c.V1 | 0xCCCD;
                c.V0 = c.T0 & 0xFFFF;
                ulong tens = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)tens;
                c.HI = (uint)(tens >> 32);
                mem.WriteU8(c.S0 + 0x81, (byte)c.A0);
                c.V0 = c.HI;
                c.A0 = c.V0 >> 3;
                c.V0 = c.A0 & 0xFFFF;
                // Applies the same leading-zero rule to the tens digit, tested against the digit
                // count through S2.
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU16(c.S2);
                    if (c.V0 == 0) goto block_ones;
                }
                c.V0 = mem.ReadU16(c.S0 + 0x7C);
                c.V0 = c.V0 + 0x1;
                mem.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2);
                c.V0 = c.V0 + 0x1;
                mem.WriteU16(c.S2, (ushort)c.V0);
            block_ones:
                c.V0 = mem.ReadU16(c.S0 + 0x7C);
                c.V1 = c.A0 & 0xFFFF;
                mem.WriteU8(c.S0 + 0x82, (byte)c.A0);
                c.V0 = c.V0 + 0x1;
                mem.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
                c.V0 = c.V1 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 1;
                c.T0 = c.T0 - c.V0;
                c.V1 = mem.ReadU16(c.S2);
                // Without bit 0x4000 the glyph total equals the digit count. With that bit set,
                // one more glyph is counted below without raising 0x7E; it matches the extra first
                // record the draw loop fills.
                c.V0 = c.S1 & 0x4000;
                c.V1 = c.V1 + 0x1;
                mem.WriteU16(c.S2, (ushort)c.V1);
                if (c.V0 == 0) {
                    mem.WriteU8(c.S0 + 0x83, (byte)c.T0);
                    goto block_draw;
                }
                mem.WriteU8(c.S0 + 0x83, (byte)c.T0);
            }
            c.V0 = mem.ReadU16(c.S0 + 0x7C);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
        }
    block_draw:
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3848);
        c.A1 = mem.ReadU16(c.S0 + 0x7C);
        c.A0 = 0x4;
        c.RA = 0x801AED9C;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        if (c.A0 == 0) {
            c.V0 = c.A0 << 1;
        } else {
            // ((A0·2 + A0)·4 + A0)·4 = A0·52, the record stride. The index is kept at 0x64 so the
            // fade step can find the same chain.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A3 = c.V0 + c.V1;
            c.T2 = 0;
            // Sets bit 0x800000 in the flags word at 0x34.
            c.V0 = mem.ReadU32(c.S0 + 0x34);
            c.V1 = 0x800000;
            mem.WriteU32(c.S0 + 0x64, c.A0);
            c.A0 = 0x4;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S0 + 0x34, c.V0);
            // A0 = 4 − digit count is the first digit byte to draw (0x80 + A0), which skips the
            // uncounted leading zeros. T0 = −2·count is the first X offset and each digit adds 4,
            // so three digits sit at −6, −2 and 2.
            c.V1 = mem.ReadU16(c.S2);
            c.V0 = mem.ReadU16(c.S2);
            c.A0 = c.A0 - c.V1;
            c.V0 = c.V0 << 1;
            if (c.A3 == 0) {
                c.T0 = 0 - c.V0;
            } else {
                c.T0 = 0 - c.V0;
                // Loop constants: T5 holds both style bits; T1/A2 are the shared V range, T3 the
                // height and T4 the Y offset (−16); V1 holds the 0x4000 bit. T2 starts at 0 and
                // marks whether the first record has been handled.
                c.T5 = c.S1 & 0xC000;
                c.T1 = 0x4A;
                c.A2 = 0x52;
                c.T3 = 0x5;
                c.T4 = 0xFFFFFFF0;
                c.V1 = c.S1 & 0x4000;
                c.V0 = c.T2 & 0xFFFF;
                // Walks the chain through the link word at offset 0 of each record until it reads
                // 0. The first pass (T2 = 0) handles the extra glyph and later passes write
                // digits.
                while (true) {
                    Interrupts.Poll(c, m);
                    if (c.V0 != 0) {
                        c.V0 = 0xC000;
                    } else {
                        c.V0 = 0xC000;
                        // With both style bits set, the first record gets U 0x43–0x59, V
                        // 0x4A–0x52, size 0xB by 5 and offset (0, −16).
                        if (c.T5 != c.V0) {
                            c.T2 = c.T2 + 0x1;
                        } else {
                            c.T2 = c.T2 + 0x1;
                            c.V0 = 0x43;
                            mem.WriteU8(c.A3 + 0x24, (byte)c.V0);
                            mem.WriteU8(c.A3 + 0xC, (byte)c.V0);
                            c.V0 = 0x59;
                            mem.WriteU8(c.A3 + 0x30, (byte)c.V0);
                            mem.WriteU8(c.A3 + 0x18, (byte)c.V0);
                            c.V0 = 0xB;
                            mem.WriteU8(c.A3 + 0x19, (byte)c.T1);
                            mem.WriteU8(c.A3 + 0xD, (byte)c.T1);
                            mem.WriteU8(c.A3 + 0x31, (byte)c.A2);
                            mem.WriteU8(c.A3 + 0x25, (byte)c.A2);
                            mem.WriteU16(c.A3 + 0x1C, (ushort)c.V0);
                            mem.WriteU16(c.A3 + 0x1E, (ushort)c.T3);
                            mem.WriteU16(c.A3 + 0x10, (ushort)0);
                            mem.WriteU16(c.A3 + 0x12, (ushort)c.T4);
                            goto block_glyph;
                        }
                        // Without bit 0x4000 there is no extra glyph. Jumping to block_next
                        // without following the link reuses this same record for the first digit.
                        if (c.V1 == 0) {
                            c.V0 = 0x20;
                            goto block_next;
                        }
                        // With bit 0x4000 alone, the first record gets U 0x20–0x42, V 0x4A–0x52,
                        // width 0x11, height 5 and offset (0, −24).
                        c.V0 = 0x20;
                        mem.WriteU8(c.A3 + 0x24, (byte)c.V0);
                        mem.WriteU8(c.A3 + 0xC, (byte)c.V0);
                        c.V0 = 0x42;
                        mem.WriteU8(c.A3 + 0x30, (byte)c.V0);
                        mem.WriteU8(c.A3 + 0x18, (byte)c.V0);
                        c.V0 = 0x11;
                        mem.WriteU16(c.A3 + 0x1C, (ushort)c.V0);
                        c.V0 = 0xFFFFFFE8;
                        mem.WriteU8(c.A3 + 0x19, (byte)c.T1);
                        mem.WriteU8(c.A3 + 0xD, (byte)c.T1);
                        mem.WriteU8(c.A3 + 0x31, (byte)c.A2);
                        mem.WriteU8(c.A3 + 0x25, (byte)c.A2);
                        mem.WriteU16(c.A3 + 0x1E, (ushort)c.T3);
                        mem.WriteU16(c.A3 + 0x10, (ushort)0);
                        mem.WriteU16(c.A3 + 0x12, (ushort)c.V0);
                        goto block_glyph;
                    }
                    // Digit record: the X offset comes from T0 and the Y offset is −16. With bit
                    // 0x4000 the size starts at 3 by 5, otherwise at 0x17 by 0.
                    mem.WriteU16(c.A3 + 0x10, (ushort)c.T0);
                    if (c.V1 == 0) {
                        mem.WriteU16(c.A3 + 0x12, (ushort)c.T4);
                    } else {
                        mem.WriteU16(c.A3 + 0x12, (ushort)c.T4);
                        c.V0 = 0x3;
                        mem.WriteU16(c.A3 + 0x1C, (ushort)c.V0);
                        mem.WriteU16(c.A3 + 0x1E, (ushort)c.T3);
                        goto block_digit;
                    }
                    c.V0 = 0x17;
                    mem.WriteU16(c.A3 + 0x1C, (ushort)c.V0);
                    mem.WriteU16(c.A3 + 0x1E, (ushort)0);
                block_digit:
                    c.V0 = c.A0 & 0xFFFF;
                    c.V0 = c.S0 + c.V0;
                    c.V0 = mem.ReadU8(c.V0 + 0x80);
                    if (c.V0 == 0) {
                        c.V0 = c.V0 << 3;
                    } else {
                        c.V0 = c.V0 << 3;
                        c.A1 = c.V0 + 0x18;
                        c.V0 = c.V0 + 0x1E;
                        mem.WriteU8(c.A3 + 0x24, (byte)c.A1);
                        mem.WriteU8(c.A3 + 0xC, (byte)c.A1);
                        goto block_digitRight;
                    }
                    c.V0 = 0x68;
                    mem.WriteU8(c.A3 + 0x24, (byte)c.V0);
                    mem.WriteU8(c.A3 + 0xC, (byte)c.V0);
                    c.V0 = 0x6E;
                block_digitRight:
                    mem.WriteU8(c.A3 + 0x30, (byte)c.V0);
                    mem.WriteU8(c.A3 + 0x18, (byte)c.V0);
                    // Advances to the next X slot and digit byte. The V range 0x40–0x49 is shared
                    // by all digits.
                    c.T0 = c.T0 + 0x4;
                    c.A0 = c.A0 + 0x1;
                    c.V0 = 0x40;
                    mem.WriteU8(c.A3 + 0x19, (byte)c.V0);
                    mem.WriteU8(c.A3 + 0xD, (byte)c.V0);
                    c.V0 = 0x49;
                    mem.WriteU8(c.A3 + 0x31, (byte)c.V0);
                    mem.WriteU8(c.A3 + 0x25, (byte)c.V0);
                block_glyph:
                    c.V0 = 0x1A;
                    mem.WriteU16(c.A3 + 0x1A, (ushort)c.V0);
                    c.V0 = 0x1F8;
                    mem.WriteU16(c.A3 + 0x26, (ushort)c.V0);
                    c.V0 = 0x8;
                    mem.WriteU16(c.A3 + 0x32, (ushort)c.V0);
                    c.A3 = mem.ReadU32(c.A3);
                block_next:
                    if (c.A3 == 0) break;
                    c.V0 = c.T2 & 0xFFFF;
                }
                c.V0 = c.T2 & 0xFFFF;
            }
            // Records were obtained, so the step moves to 1 and the fade timer at 0x84 starts at
            // 0x40. The sub-step is cleared here and then raised to 1 by the shared increment
            // below.
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            c.V1 = 0x40;
            mem.WriteU16(c.S0 + 0x2E, (ushort)0);
            mem.WriteU16(c.S0 + 0x84, (ushort)c.V1);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        }
        // Reached both after a successful build and after a failed allocation; in the failed case
        // it moves the retry counter toward 9.
        c.V0 = mem.ReadU16(c.S0 + 0x2E);
        c.V0 = c.V0 + 0x1;
        mem.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
        goto block_exit;
    // Fade step: adding 0xFFFF and keeping 16 bits lowers the timer by one. It animates while the
    // timer runs from 0x3F down to 1 and destroys the entity on the frame it reaches 0.
    block_fade:
        c.V1 = mem.ReadU16(c.S0 + 0x84);
        c.A0 = c.V1 + c.V0;
        c.V0 = c.A0;
        mem.WriteU16(c.S0 + 0x84, (ushort)c.V0);
        c.V0 = c.V0 & 0xFFFF;
        if (c.V0 != 0) goto block_animate;
    block_destroy:
        c.A0 = c.S0;
        c.RA = 0x801AEFB8;
        DestroyEntity_top(c, m);
        goto block_exit;
    block_animate:
        c.V1 = mem.ReadU32(c.S0 + 0x64);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A3 = c.V0 + c.V1;
        // (0x30 >> 13) & 6 turns the style bits into 0, 2, 4 or 6 (for 0, 0x4000, 0x8000, 0xC000).
        // OR-ing the timer's low bit and doubling picks one of eight halfwords at 0x80181224, so
        // T0 alternates between two values frame by frame. For example, 0xC000 with an odd timer
        // reads entry 7 at offset 14.
        c.V1 = mem.ReadU16(c.S0 + 0x30);
        c.V0 = c.A0 & 0x1;
        c.V1 = c.V1 >> 13;
        c.V1 = c.V1 & 0x6;
        c.V0 = c.V1 | c.V0;
        c.V0 = c.V0 << 1;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.T0 = mem.ReadU16(c.At + 0x1224);
        // Styles 0 and 0x8000 use the shrinking loop further down; styles with bit 0x4000 use the
        // pulse loop here.
        if (c.V1 == 0) {
            c.V0 = 4;
        } else {
            c.V0 = 4;
            if (c.V1 != c.V0) {
                if (c.A3 != 0) {
                    c.T1 = 0xFFFF;
                    // Pulse: while the timer is 0x3F–0x3C each record grows by one in both
                    // half-sizes, at 0x3B–0x38 it shrinks by one (0xFFFF added in 16 bits), and
                    // after that it holds. It therefore ends at its starting size after eight
                    // frames.
                    do {
                        Interrupts.Poll(c, m);
                        c.V1 = mem.ReadU16(c.S0 + 0x84);
                        c.V0 = (uint)(c.V1 < 0x3C ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = (uint)(c.V1 < 0x38 ? 1 : 0);
                        } else {
                            c.V0 = (uint)(c.V1 < 0x38 ? 1 : 0);
                            c.V0 = mem.ReadU16(c.A3 + 0x1C);
                            c.V1 = mem.ReadU16(c.A3 + 0x1E);
                            c.V0 = c.V0 + 0x1;
                            c.V1 = c.V1 + 0x1;
                            goto block_storeSize;
                        }
                        if (c.V0 != 0) goto block_position;
                        c.V0 = mem.ReadU16(c.A3 + 0x1C);
                        c.V1 = mem.ReadU16(c.A3 + 0x1E);
                        c.V0 = c.V0 + c.T1;
                        c.V1 = c.V1 + c.T1;
                    block_storeSize:
                        mem.WriteU16(c.A3 + 0x1C, (ushort)c.V0);
                        mem.WriteU16(c.A3 + 0x1E, (ushort)c.V1);
                    block_position:
                        c.V1 = mem.ReadU16(c.S0 + 0x2);
                        c.A2 = mem.ReadU16(c.S0 + 0x6);
                        c.V0 = mem.ReadU16(c.A3 + 0x10);
                        c.A1 = mem.ReadU16(c.A3 + 0x1C);
                        c.A0 = mem.ReadU16(c.A3 + 0x1C);
                        c.V1 = c.V1 + c.V0;
                        c.A1 = c.V1 - c.A1;
                        c.A0 = c.A0 + c.V1;
                        c.V0 = mem.ReadU16(c.A3 + 0x12);
                        c.V1 = mem.ReadU16(c.A3 + 0x1E);
                        mem.WriteU16(c.A3 + 0xE, (ushort)c.T0);
                        mem.WriteU16(c.A3 + 0x20, (ushort)c.A1);
                        mem.WriteU16(c.A3 + 0x8, (ushort)c.A1);
                        mem.WriteU16(c.A3 + 0x2C, (ushort)c.A0);
                        mem.WriteU16(c.A3 + 0x14, (ushort)c.A0);
                        c.A2 = c.A2 + c.V0;
                        c.V0 = mem.ReadU16(c.A3 + 0x1E);
                        c.V1 = c.V1 + c.A2;
                        mem.WriteU16(c.A3 + 0x2E, (ushort)c.V1);
                        mem.WriteU16(c.A3 + 0x22, (ushort)c.V1);
                        c.V0 = c.A2 - c.V0;
                        mem.WriteU16(c.A3 + 0x16, (ushort)c.V0);
                        mem.WriteU16(c.A3 + 0xA, (ushort)c.V0);
                        // 0x32 is 0x13 during the last five frames (timer below 6) and 2 before
                        // that.
                        c.V0 = mem.ReadU16(c.S0 + 0x84);
                        c.V0 = (uint)(c.V0 < 0x6 ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = 0x13;
                        } else {
                            c.V0 = 0x13;
                            c.V0 = 0x2;
                        }
                        mem.WriteU16(c.A3 + 0x32, (ushort)c.V0);
                        c.A3 = mem.ReadU32(c.A3);
                    } while (c.A3 != 0);
                }
                // With 0x88 nonzero this path exits without the rise below; otherwise it goes on
                // to block_rise.
                c.V0 = mem.ReadU16(c.S0 + 0x88);
                if (c.V0 != 0) goto block_exit;
                goto block_rise;
            }
        }
        // Styles 0 and 0x8000: each frame the width at 0x1C drops by one until it is 3, and the
        // height at 0x1E grows by one until it is 10.
        if (c.A3 != 0) {
            do {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A3 + 0x1C);
                c.V0 = (uint)(c.V0 < 0x4 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU16(c.A3 + 0x1C);
                    c.V0 = c.V0 - 0x1;
                    mem.WriteU16(c.A3 + 0x1C, (ushort)c.V0);
                }
                c.V0 = mem.ReadU16(c.A3 + 0x1E);
                c.V0 = (uint)(c.V0 < 0xA ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU16(c.A3 + 0x1E);
                    c.V0 = c.V0 + 0x1;
                    mem.WriteU16(c.A3 + 0x1E, (ushort)c.V0);
                }
                // The bottom edge sits at Y + 5 and the top at Y + 5 − height, so growth extends
                // upward. The top corners are at X ∓ width and the bottom ones at X ∓ 3, which
                // gives a taper as the width shrinks to 3.
                c.A1 = mem.ReadU16(c.S0 + 0x2);
                c.A0 = mem.ReadU16(c.S0 + 0x6);
                c.V1 = mem.ReadU16(c.A3 + 0x12);
                c.V0 = mem.ReadU16(c.A3 + 0x1E);
                c.A2 = mem.ReadU16(c.A3 + 0x1E);
                mem.WriteU16(c.A3 + 0xE, (ushort)c.T0);
                c.A0 = c.A0 + c.V1;
                c.V0 = c.V0 - 0x5;
                c.A0 = c.A0 - c.V0;
                c.A2 = c.A2 + c.A0;
                c.V0 = mem.ReadU16(c.A3 + 0x10);
                c.V1 = mem.ReadU16(c.A3 + 0x1C);
                mem.WriteU16(c.A3 + 0x16, (ushort)c.A0);
                mem.WriteU16(c.A3 + 0xA, (ushort)c.A0);
                mem.WriteU16(c.A3 + 0x2E, (ushort)c.A2);
                mem.WriteU16(c.A3 + 0x22, (ushort)c.A2);
                c.A1 = c.A1 + c.V0;
                c.V0 = mem.ReadU16(c.A3 + 0x1C);
                c.V1 = c.A1 + c.V1;
                mem.WriteU16(c.A3 + 0x14, (ushort)c.V1);
                c.V0 = c.A1 - c.V0;
                mem.WriteU16(c.A3 + 0x8, (ushort)c.V0);
                c.V0 = c.A1 - 0x3;
                c.A1 = c.A1 + 0x3;
                mem.WriteU16(c.A3 + 0x20, (ushort)c.V0);
                mem.WriteU16(c.A3 + 0x2C, (ushort)c.A1);
                c.V0 = mem.ReadU16(c.S0 + 0x84);
                c.V0 = (uint)(c.V0 < 0x6 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 0x13;
                } else {
                    c.V0 = 0x13;
                    c.V0 = 0x2;
                }
                mem.WriteU16(c.A3 + 0x32, (ushort)c.V0);
                c.A3 = mem.ReadU32(c.A3);
            } while (c.A3 != 0);
        }
    block_rise:
        c.V0 = mem.ReadU32(c.S0 + 0x4);
        c.V1 = 0xFFFF8000;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S0 + 0x4, c.V0);
    block_exit:
        c.RA = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
        return;
    }

    /// <summary>
    /// Fills the entity at A0 from the layout record at A1, after DestroyEntity_top has run on the
    /// entity. The record's +4 halfword packs an id in bits 0–9 and a value in bits 10–12, so
    /// 0x1C05 gives id 5 and value 7.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromLayout_top(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.S1);
        mem.WriteU32(c.SP + 24, c.RA);
        // The layout pointer moves to S1, a saved register, so it still holds after the call; S0
        // keeps the entity.
        c.S1 = c.A1;
        c.RA = 0x801AF23C;
        DestroyEntity_top(c, m);
        c.V0 = mem.ReadU16(c.S1 + 0x4);
        c.V0 = c.V0 & 0x3FF;
        mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
        // Reads the stored id back and scales it by 4 to pick a word from the table at 0x801808E4
        // for field 0x28.
        c.V0 = mem.ReadU16(c.S0 + 0x26);
        c.V0 = c.V0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 0x8E4);
        mem.WriteU32(c.S0 + 0x28, c.V0);
        // Record +0 and +2, minus the halfwords at 0x8007308E and 0x80073092, become the positions
        // at +2 and +6.
        c.V0 = mem.ReadU16(c.S1 + 0x0);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 0x308E);
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.S0 + 0x2, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 0x2);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 0x3092);
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
        // Copies record +8 into 0x30, the parameter the number entity reads, and the high byte of
        // +6 into 0x32.
        c.V0 = mem.ReadU16(c.S1 + 0x8);
        mem.WriteU16(c.S0 + 0x30, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 0x6);
        c.V0 = c.V0 >> 8;
        mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 0x4);
        c.V0 = c.V0 >> 10;
        c.V0 = c.V0 & 0x7;
        mem.WriteU16(c.S0 + 0x68, (ushort)c.V0);
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
        return;
    }

    /// <summary>
    /// Runs the PreHook with WidescreenPatch.CreateEntityWhenInVerticalRangeWide first; when it
    /// returns false, the default check is not run.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_top(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) return;
        CreateEntityWhenInVerticalRange_top_Impl(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_top_Impl(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x18;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 0x3092);
        c.A1 = c.A0;
        mem.WriteU32(c.SP + 16, c.RA);
        c.V0 = c.V1 - 0x40;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) {
            c.A2 = c.V1 + 0x120;
        } else {
            c.A2 = c.V1 + 0x120;
            c.A0 = 0;
        }
        c.V1 = (uint)((int)(short)mem.ReadU16(c.A1 + 0x2));
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = c.A2 << 16;
        } else {
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) {
                // Bits 13–15 of +4 choose the rule: 0 creates only into a free slot, 0xA000
                // creates regardless, and 0x8000 or any other value creates nothing.
                c.V0 = mem.ReadU16(c.A1 + 0x4);
                c.V1 = c.V0 & 0xE000;
                c.V0 = 0x8000;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0) {
                        if (c.V1 != 0) goto block_return;
                    } else {
                        c.V0 = 0xA000;
                        if (c.V1 != c.V0) goto block_return;
                        goto block_always;
                    }
                    // The byte at +6 selects a slot 188 bytes wide from 0x800762D8, since ((b·2 +
                    // b)·16 − b)·4 = 188·b; slot 2 is at offset 376. A nonzero halfword at slot +
                    // 0x26, where CreateEntityFromLayout_top writes the id, counts as occupied,
                    // and nothing is created.
                    c.V1 = mem.ReadU8(c.A1 + 0x6);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80070000;
                    c.V1 = c.V1 + 0x62D8;
                    c.A0 = c.V0 + c.V1;
                    c.V0 = mem.ReadU16(c.A0 + 0x26);
                    if (c.V0 != 0) goto block_return;
                    goto block_create;
                block_always:
                    c.V0 = mem.ReadU8(c.A1 + 0x6);
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 << 2;
                    c.V0 = 0x80070000;
                    c.V0 = c.V0 + 0x62D8;
                    c.A0 = c.A0 + c.V0;
                block_create:
                    c.RA = 0x801AF3EC;
                    CreateEntityFromLayout_top(c, m);
                }
            }
        }
    block_return:
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP += 0x18;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_top(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) return;
        CreateEntityWhenInHorizontalRange_top_Impl(c, m);
    }
}
