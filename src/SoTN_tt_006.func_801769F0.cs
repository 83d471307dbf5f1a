/*
 * Runs one frame of a state machine for the entity whose address arrives in A0, driven by the
 * halfword step at +0x2c and the parameter halfword at +0x30. Step 0 gets a record index from a
 * routine reached through a function-pointer slot, shifts the entity by its facing flag, fills
 * eight linked 52-byte records as adjacent 8-unit columns, and passes the entity to a second
 * pointed-to routine. Steps 1 and 2 count frames in +0x7c before calling func_80177EA4 or
 * destroying the entity. On every frame that does not end in DestroyEntity_tt_006, one more record
 * is revealed through +0x7e and all eight records fade by 8 per frame.
 */
#nullable disable
#pragma warning disable CS0162, CS1591

using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_tt_006 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801769F0(CpuContext c, IMemory m) {
var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
// Set only when the index request fails or the step-2 counter runs out; it routes the shared tail
// to DestroyEntity_tt_006 instead of the fade pass.
bool destroy = false;
// Opens a 0x30-byte frame and spills S0–S4 and RA, because S0–S4 hold the record pointer and loop
// counters across the rand and dispatcher calls; the tail restores them in the same slots.
c.SP -= 0x30u;
mem.WriteU32(c.SP + 0x1cu, c.S1);
// S1 keeps the entity address for the whole function, since A0 is reused as an argument to every
// call.
c.S1 = c.A0;
mem.WriteU32(c.SP + 0x2cu, c.RA);
mem.WriteU32(c.SP + 0x28u, c.S4);
mem.WriteU32(c.SP + 0x24u, c.S3);
mem.WriteU32(c.SP + 0x20u, c.S2);
mem.WriteU32(c.SP + 0x18u, c.S0);
c.V1 = mem.ReadU16(c.S1 + 0x2cu);
c.V0 = 0x1u;
if (c.V1 == c.V0) {
    c.V0 = (c.V1 < 0x2u) ? 1u : 0u;
    // Step 1 bumps the frame counter at +0x7c and tests it as a signed 16-bit value, so counts 1
    // and 2 only wait.
    c.V0 = mem.ReadU16(c.S1 + 0x7cu);
    c.V0 = c.V0 + 0x1u;
    mem.WriteU16(c.S1 + 0x7cu, (ushort)c.V0);
    c.V0 <<= 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (int)c.V0 < 0x3 ? 1u : 0u;
    if (c.V0 != 0u) {
        c.A0 = c.S1;
    } else {
        // On the third step-1 frame, func_80177EA4 gets the entity, 0xdd and the parameter plus
        // one (parameter 1 gives 2), and then the step advances to 2.
        c.A0 = c.S1;
        c.A2 = mem.ReadU16(c.S1 + 0x30u);
        c.A1 = 0xddu;
        c.A2 = c.A2 + 0x1u;
        c.RA = 0x80176da4u;
        func_80177EA4(c, m);
        c.V0 = mem.ReadU16(c.S1 + 0x2cu);
        c.V0 = c.V0 + 0x1u;
        mem.WriteU16(c.S1 + 0x2cu, (ushort)c.V0);
    }
} else {
    c.V0 = (c.V1 < 0x2u) ? 1u : 0u;
    if (c.V0 != 0u) {
        if (c.V1 == 0u) {
            // Step 0 either loads the entity's first two words from the pair of globals below
            // 0x80180000 or, when the parameter is 0, stores them there, so a parameter-0 entity
            // supplies the values that later entities copy.
            c.V0 = mem.ReadU16(c.S1 + 0x30u);
            if (c.V0 != 0u) {
                c.A0 = 0x4u;
                c.V0 = 0x80180000u;
                c.V0 = mem.ReadU32(c.V0 - 0x7bacu);
                c.V1 = 0x80180000u;
                c.V1 = mem.ReadU32(c.V1 - 0x7ba8u);
                mem.WriteU32(c.S1 + 0x0u, c.V0);
                mem.WriteU32(c.S1 + 0x4u, c.V1);
            } else {
                c.A0 = 0x4u;
                c.V0 = mem.ReadU32(c.S1);
                c.V1 = mem.ReadU32(c.S1 + 0x4u);
                c.At = 0x80180000u;
                mem.WriteU32(c.At - 0x7bacu, c.V0);
                c.At = 0x80180000u;
                mem.WriteU32(c.At - 0x7ba8u, c.V1);
            }
            c.V0 = 0x80040000u;
            // Calls through the pointer stored at 0x80040000-0x3848 with A0=4 and A1=8; the low 16
            // bits of the result, sign-extended, are kept as the record index.
            c.V0 = mem.ReadU32(c.V0 - 0x3848u);
            c.A1 = 0x8u;
            c.RA = 0x80176aa8u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = unchecked(0xffffffffu);
            // A result of -1 is still written to +0x64 but marks the entity for destruction, and
            // none of the record setup runs.
            if (c.V0 == c.V1) {
                mem.WriteU32(c.S1 + 0x64u, c.V0);
                destroy = true;
            } else {
                mem.WriteU32(c.S1 + 0x64u, c.V0);
                c.V1 = mem.ReadU16(c.S1 + 0x30u);
                c.V0 = 0xc800000u;
                // Fixed word 0xc800000 goes into +0x34 on every successful step 0.
                mem.WriteU32(c.S1 + 0x34u, c.V0);
                c.V0 = 0x1u;
                // Offset from the entity's x at +0x2 depends on the parameter and on the facing
                // flag at +0x14 (nonzero moves left): parameter 1 shifts x by 0x18 and y at +0x6
                // down by 8, parameter 0 shifts x by 0x20, parameter 2 shifts both by 0x10, and
                // other values leave the position unchanged.
                if (c.V1 == c.V0) {
                    c.V0 = (c.V1 < 0x2u) ? 1u : 0u;
                    c.V0 = mem.ReadU16(c.S1 + 0x14u);
                    c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x2u);
                    if (c.V0 != 0u) {
                        c.V1 = c.V1 - 0x18u;
                    } else {
                        c.V1 = c.V1 + 0x18u;
                    }
                    c.V0 = mem.ReadU16(c.S1 + 0x6u);
                    mem.WriteU16(c.S1 + 0x2u, (ushort)c.V1);
                    c.V0 = c.V0 + 0x8u;
                    mem.WriteU16(c.S1 + 0x6u, (ushort)c.V0);
                    c.S2 = 0u;
                } else {
                    c.V0 = (c.V1 < 0x2u) ? 1u : 0u;
                    if (c.V0 != 0u) {
                        if (c.V1 == 0u) {
                            c.S2 = 0u;
                            c.V0 = mem.ReadU16(c.S1 + 0x14u);
                            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x2u);
                            if (c.V0 != 0u) {
                                c.V0 = c.V1 - 0x20u;
                            } else {
                                c.V0 = c.V1 - 0x20u;
                                c.V0 = c.V1 + 0x20u;
                            }
                            mem.WriteU16(c.S1 + 0x2u, (ushort)c.V0);
                            c.S2 = 0u;
                        } else {
                            c.S2 = 0u;
                        }
                    } else {
                        c.V0 = 0x2u;
                        if (c.V1 == c.V0) {
                            c.S2 = 0u;
                            c.V0 = mem.ReadU16(c.S1 + 0x14u);
                            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x2u);
                            if (c.V0 != 0u) {
                                c.V1 = c.V1 - 0x10u;
                            } else {
                                c.V1 = c.V1 + 0x10u;
                            }
                            c.V0 = mem.ReadU16(c.S1 + 0x6u);
                            mem.WriteU16(c.S1 + 0x2u, (ushort)c.V1);
                            c.V0 = c.V0 + 0x10u;
                            mem.WriteU16(c.S1 + 0x6u, (ushort)c.V0);
                            c.S2 = 0u;
                        } else {
                            c.S2 = 0u;
                        }
                    }
                }
                // S4 and S3 are the far and near column edges, starting at 8 and 0 and growing by
                // 8 per record, so record i spans x+8i to x+8i+8, mirrored when facing is set.
                c.S4 = 0x8u;
                c.V0 = mem.ReadU32(c.S1 + 0x64u);
                c.S3 = 0u;
                // Index times 52 (v*2+v = 3v, <<2 = 12v, +v = 13v, <<2 = 52v) plus 0x80086fec
                // gives the address of the first record; each record's first word links to the
                // next.
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 <<= 2;
                c.V1 = c.V1 + c.V0;
                c.V1 <<= 2;
                c.V0 = 0x80080000u;
                c.V0 = c.V0 + 0x6fecu;
                c.S0 = c.V1 + c.V0;
                // Visits exactly eight records, counted by S2 from 0 to 7, and follows the link
                // word after each one.
                while (true) {
                    Interrupts.Poll(c, m);
                    // The halfword at entity +0x24 plus one is stored in each record at +0x26,
                    // next to the fixed halfwords 0x3f, 0x1a and 0x194.
                    c.V1 = mem.ReadU16(c.S1 + 0x24u);
                    c.V0 = 0x3fu;
                    mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                    c.V0 = 0x1au;
                    mem.WriteU16(c.S0 + 0x1au, (ushort)c.V0);
                    c.V0 = 0x194u;
                    mem.WriteU16(c.S0 + 0xeu, (ushort)c.V0);
                    c.V1 = c.V1 + 0x1u;
                    mem.WriteU16(c.S0 + 0x26u, (ushort)c.V1);
                    c.RA = 0x80176bccu;
                    SoTN_main.rand(c, m);
                    c.V1 = 0x66660000u;
                    c.V1 = c.V1 | 0x6667u;
                    { long _prod = (long)(int)c.V0 * (int)c.V1; c.LO = (uint)_prod; c.HI = (uint)((ulong)_prod >> 32); }
                    c.V1 = 0xc0u;
                    mem.WriteU8(c.S0 + 0x19u, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0xdu, (byte)c.V1);
                    c.V1 = 0xd0u;
                    mem.WriteU8(c.S0 + 0x31u, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x25u, (byte)c.V1);
                    c.V1 = (uint)((int)c.V0 >> 31);
                    c.A0 = c.HI;
                    c.A0 = (uint)((int)c.A0 >> 0x1);
                    c.A0 = c.A0 - c.V1;
                    c.V1 = c.A0 << 2;
                    c.V1 = c.V1 + c.A0;
                    c.V0 = c.V0 - c.V1;
                    c.V0 <<= 4;
                    // Gives 0, 16, 32, 48 or 64; subtracting 0x70 and 0x60 stores bytes in pairs,
                    // for example rand 7 gives 32, then bytes 0xB0 and 0xC0.
                    c.V1 = c.V0 - 0x70u;
                    c.V0 = c.V0 - 0x60u;
                    mem.WriteU8(c.S0 + 0x24u, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0xcu, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x30u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x18u, (byte)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 0x14u);
                    if (c.V0 != 0u) {
                        c.V0 = mem.ReadU16(c.S1 + 0x2u);
                        c.V0 = c.V0 - c.S3;
                        mem.WriteU16(c.S0 + 0x20u, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 0x2u);
                        c.V0 = c.V0 - c.S4;
                    } else {
                        c.V0 = mem.ReadU16(c.S1 + 0x2u);
                        c.V0 = c.V0 + c.S3;
                        mem.WriteU16(c.S0 + 0x20u, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 0x2u);
                        c.V0 = c.V0 + c.S4;
                    }
                    mem.WriteU16(c.S0 + 0x2cu, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
                    // The first seven records span y-6 to y+6; the eighth (S2 = 7) spans only y-4
                    // to y+4.
                    c.V0 = (int)c.S2 < 0x7 ? 1u : 0u;
                    if (c.V0 != 0u) {
                        c.V0 = mem.ReadU16(c.S1 + 0x6u);
                        c.V0 = c.V0 - 0x6u;
                        mem.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 0xau, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 0x6u);
                        c.V0 = c.V0 + 0x6u;
                    } else {
                        c.V0 = mem.ReadU16(c.S1 + 0x6u);
                        c.V0 = c.V0 - 0x4u;
                        mem.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 0xau, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 0x6u);
                        c.V0 = c.V0 + 0x4u;
                    }
                    mem.WriteU16(c.S0 + 0x2eu, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 0x22u, (ushort)c.V0);
                    c.S4 = c.S4 + 0x8u;
                    c.S2 = c.S2 + 0x1u;
                    c.V0 = (int)c.S2 < 0x8 ? 1u : 0u;
                    // Clears the ten bytes that the fade pass later fills with the brightness,
                    // plus the brightness byte at +0x4, so a new record starts at 0.
                    mem.WriteU8(c.S0 + 0x2au, (byte)0);
                    mem.WriteU8(c.S0 + 0x1eu, (byte)0);
                    mem.WriteU8(c.S0 + 0x12u, (byte)0);
                    mem.WriteU8(c.S0 + 0x6u, (byte)0);
                    mem.WriteU8(c.S0 + 0x29u, (byte)0);
                    mem.WriteU8(c.S0 + 0x1du, (byte)0);
                    mem.WriteU8(c.S0 + 0x11u, (byte)0);
                    mem.WriteU8(c.S0 + 0x28u, (byte)0);
                    mem.WriteU8(c.S0 + 0x1cu, (byte)0);
                    mem.WriteU8(c.S0 + 0x10u, (byte)0);
                    mem.WriteU8(c.S0 + 0x4u, (byte)0);
                    // The next pointer is read before the count test, so S0 ends one link past the
                    // eighth record.
                    c.S0 = mem.ReadU32(c.S0 + 0x0u);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S3 = c.S3 + 0x8u;
                }
                c.S3 = c.S3 + 0x8u;
                // Calls through the pointer at 0x80040000-0x378c with the entity, 0x1a, 1 and the
                // address 0x80180000-0x7b98.
                c.A0 = c.S1;
                c.A1 = 0x1au;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x378cu);
                c.A3 = 0x80180000u;
                c.A3 = c.A3 - 0x7b98u;
                c.A2 = 0x1u;
                c.RA = 0x80176d38u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = mem.ReadU16(c.S1 + 0x2cu);
                c.V0 = 0x4u;
                // Sets +0x47 to 4, clears the halfwords +0x10 and +0x12 and the byte +0x46; the
                // fade pass later grows +0x10 and +0x46.
                mem.WriteU8(c.S1 + 0x47u, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x30u);
                mem.WriteU16(c.S1 + 0x10u, (ushort)0);
                mem.WriteU16(c.S1 + 0x12u, (ushort)0);
                mem.WriteU8(c.S1 + 0x46u, (byte)0);
                c.V1 = c.A0 + 0x1u;
                // Parameters 0 and 1 move on to step 1; any larger parameter skips straight to
                // step 2 and never calls func_80177EA4.
                c.V0 = (c.V0 < 0x2u) ? 1u : 0u;
                if (c.V0 != 0u) {
                    mem.WriteU16(c.S1 + 0x2cu, (ushort)c.V1);
                } else {
                    mem.WriteU16(c.S1 + 0x2cu, (ushort)c.V1);
                    c.V0 = c.A0 + 0x2u;
                    mem.WriteU16(c.S1 + 0x2cu, (ushort)c.V0);
                }
            }
        }
    } else {
        c.V0 = 0x2u;
        if (c.V1 == c.V0) {
            // Step 2 bumps the same +0x7c counter and destroys the entity once the signed count
            // reaches 17 (0x11).
            c.V0 = mem.ReadU16(c.S1 + 0x7cu);
            c.V0 = c.V0 + 0x1u;
            mem.WriteU16(c.S1 + 0x7cu, (ushort)c.V0);
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 0x11 ? 1u : 0u;
            if (c.V0 == 0u) {
                destroy = true;
            }
        }
    }
}
if (destroy) {
    c.A0 = c.S1;
    c.RA = 0x80176de4u;
    DestroyEntity_tt_006(c, m);
} else {
    // +0x7e is the number of records already revealed; while it is below 8, one more is revealed
    // each frame.
    c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x7eu);
    c.V0 = (int)c.A0 < 0x8 ? 1u : 0u;
    if (c.V0 == 0u) {
        c.S2 = 0u;
    } else {
        c.S2 = 0u;
        c.V0 = mem.ReadU32(c.S1 + 0x64u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 <<= 2;
        c.V1 = c.V1 + c.V0;
        c.V1 <<= 2;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 + 0x6fecu;
        // Walks +0x7e links from the first record to reach the next unrevealed one; a count of 0
        // uses the first record directly.
        if ((int)c.A0 <= 0) {
            c.S0 = c.V1 + c.V0;
        } else {
            c.S0 = c.V1 + c.V0;
            c.V1 = c.A0;
            do {
                Interrupts.Poll(c, m);
                c.S0 = mem.ReadU32(c.S0 + 0x0u);
                c.S2 = c.S2 + 0x1u;
                c.V0 = (int)c.S2 < (int)c.V1 ? 1u : 0u;
            } while (c.V0 != 0u);
        }
        c.V0 = mem.ReadU16(c.S0 + 0x32u);
        c.V1 = 0x80u;
        // Reveals the record by setting its brightness byte to 0x80 and clearing bit 3 of its
        // +0x32 halfword.
        mem.WriteU8(c.S0 + 0x4u, (byte)c.V1);
        c.V0 = c.V0 & 0xfff7u;
        mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
        c.A0 = mem.ReadU16(c.S1 + 0x7eu);
        c.V0 = mem.ReadU16(c.S1 + 0x10u);
        c.V1 = mem.ReadU8(c.S1 + 0x46u);
        // Each reveal also adds 4 to +0x10 and +0x46 and advances the reveal count.
        c.A0 = c.A0 + 0x1u;
        c.V0 = c.V0 + 0x4u;
        c.V1 = c.V1 + 0x4u;
        mem.WriteU16(c.S1 + 0x10u, (ushort)c.V0);
        mem.WriteU8(c.S1 + 0x46u, (byte)c.V1);
        mem.WriteU16(c.S1 + 0x7eu, (ushort)c.A0);
    }
    c.V0 = mem.ReadU32(c.S1 + 0x64u);
    c.S2 = 0u;
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V1 <<= 2;
    c.V1 = c.V1 + c.V0;
    c.V1 <<= 2;
    c.V0 = 0x80080000u;
    c.V0 = c.V0 + 0x6fecu;
    c.S0 = c.V1 + c.V0;
    // Fade pass over all eight records in link order, reached both after a reveal and when all are
    // already shown.
    do {
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU8(c.S0 + 0x4u);
        // Adding 0xf8 to a byte subtracts 8 modulo 256, so a record revealed this frame already
        // reads 0x78 here, and a byte at 0 wraps to 0xf8.
        c.V0 = c.V0 + 0xf8u;
        mem.WriteU8(c.S0 + 0x4u, (byte)c.V0);
        c.V1 = mem.ReadU8(c.S0 + 0x4u);
        // Values of 0x20 or more are copied into the record's ten colour-like bytes, and its four
        // random bytes are recomputed as in step 0; at 0x20 the record still shows, and the next
        // frame drops it to 0x18.
        c.V0 = (c.V1 < 0x20u) ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.V1;
            mem.WriteU8(c.S0 + 0x2au, (byte)c.V0);
            mem.WriteU8(c.S0 + 0x1eu, (byte)c.V0);
            mem.WriteU8(c.S0 + 0x12u, (byte)c.V0);
            mem.WriteU8(c.S0 + 0x6u, (byte)c.V0);
            mem.WriteU8(c.S0 + 0x29u, (byte)c.V0);
            mem.WriteU8(c.S0 + 0x1du, (byte)c.V0);
            mem.WriteU8(c.S0 + 0x11u, (byte)c.V0);
            mem.WriteU8(c.S0 + 0x28u, (byte)c.V0);
            mem.WriteU8(c.S0 + 0x1cu, (byte)c.V0);
            mem.WriteU8(c.S0 + 0x10u, (byte)c.V0);
            c.RA = 0x80176f08u;
            SoTN_main.rand(c, m);
            c.V1 = 0x66660000u;
            c.V1 = c.V1 | 0x6667u;
            { long _prod = (long)(int)c.V0 * (int)c.V1; c.LO = (uint)_prod; c.HI = (uint)((ulong)_prod >> 32); }
            c.V1 = (uint)((int)c.V0 >> 31);
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 0x1);
            c.A0 = c.A0 - c.V1;
            c.V1 = c.A0 << 2;
            c.V1 = c.V1 + c.A0;
            c.V0 = c.V0 - c.V1;
            c.V0 <<= 4;
            c.V1 = c.V0 - 0x70u;
            c.V0 = c.V0 - 0x60u;
            mem.WriteU8(c.S0 + 0x24u, (byte)c.V1);
            mem.WriteU8(c.S0 + 0xcu, (byte)c.V1);
            mem.WriteU8(c.S0 + 0x30u, (byte)c.V0);
            mem.WriteU8(c.S0 + 0x18u, (byte)c.V0);
        } else {
            c.V0 = c.V1;
            // Below 0x20 the record gets bit 3 of +0x32 set instead, the same bit that a reveal
            // clears.
            c.V0 = mem.ReadU16(c.S0 + 0x32u);
            c.V0 = c.V0 | 0x8u;
            mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
        }
        c.S0 = mem.ReadU32(c.S0 + 0x0u);
        c.S2 = c.S2 + 0x1u;
        c.V0 = (int)c.S2 < 0x8 ? 1u : 0u;
    } while (c.V0 != 0u);
}
// Restores RA and S0–S4 from the slots written on entry and drops the 0x30-byte frame, on both the
// destroy path and the fade path.
c.RA = mem.ReadU32(c.SP + 0x2cu);
c.S4 = mem.ReadU32(c.SP + 0x28u);
c.S3 = mem.ReadU32(c.SP + 0x24u);
c.S2 = mem.ReadU32(c.SP + 0x20u);
c.S1 = mem.ReadU32(c.SP + 0x1cu);
c.S0 = mem.ReadU32(c.SP + 0x18u);
c.SP += 0x30u;
        }
    }
}
