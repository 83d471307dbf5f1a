/*
 * Three routines work on a shared CPU register context and memory. Each one saves the registers it
 * changes in its own stack frame and restores them before returning, and arguments and results
 * travel in the context registers. ClutLerp_st0 blends two 16-color palettes in fixed point over a
 * number of steps, uploads each step as a 16x1 image, and stores what GetClut returns for it in a
 * halfword table. PlaySfxPositional_st0 turns two coordinates of the entity reached through a
 * global pointer into a pan and a volume, and it calls a function pointer only when the volume is
 * above zero. EntitySoulStealOrb_st0 branches on the halfword at entity offset 0x2c: one state
 * sets up the entity and a 52-byte record, and the other steers the entity and fills that record
 * from its position.
 */
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;

namespace Recompiled;
public static partial class SoTN_st0 {

    /// <summary>
    /// A0 points at two halfwords, a target x and a base y. A1 and A2 are 16-bit indices of
    /// palettes kept in 32-byte entries at a fixed base, and A3 is the step count n. The halfword
    /// at the caller's SP+0x10 is the first slot of the result table. For step s, the second
    /// palette is weighted by (s&lt;&lt;12)/n in 1/4096 units, so step 0 copies the first palette
    /// and the last step never fully reaches the second.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ClutLerp_st0(CpuContext c, IMemory m) {
        PSMemory r = (PSMemory)m;

        // The 0x60-byte frame holds the saved registers at 0x40–0x5C, the 16-color output buffer
        // at 0x10 and the rectangle at 0x30 (x, y, width 16, height 1).
        c.SP -= 0x60u;
        r.WriteU32(c.SP + 0x54u, c.S5);
        c.S5 = r.ReadU16(c.SP + 0x70);
        r.WriteU32(c.SP + 0x48, c.S2);
        c.S2 = c.A0;
        r.WriteU32(c.SP + 0x40, c.S0);
        c.S0 = 0u;
        r.WriteU32(c.SP + 0x5C, c.RA);
        r.WriteU32(c.SP + 0x58, c.S6);
        r.WriteU32(c.SP + 0x50, c.S4);
        r.WriteU32(c.SP + 0x4C, c.S3);
        r.WriteU32(c.SP + 0x44, c.S1);
        c.V1 = r.ReadU16(c.S2 + 0x0);
        c.V0 = 0x10u;
        r.WriteU16(c.SP + 0x34, (ushort)(c.V0));
        c.V0 = 0x1u;
        c.S1 = c.A3;
        // Each palette is 16 colors of 2 bytes, hence the shift by 5; index 3, for example, starts
        // 96 bytes past the base.
        c.A1 &= 0xffffu;
        c.A1 <<= 5;
        r.WriteU16(c.SP + 0x36, (ushort)(c.V0));
        c.V0 = 0x80070000u;
        c.V0 -= 0x3434u; // addiu $v0, $v0, -13364
        c.S4 = c.A1 + c.V0;
        c.A2 &= 0xffffu;
        c.A2 <<= 5;
        c.S3 = c.A2 + c.V0;
        // With a step count of zero or less, only the rectangle's x is stored and nothing is
        // uploaded or recorded.
        if ((int)(c.S1) <= 0) {
            r.WriteU16(c.SP + 0x30, (ushort)(c.V1));
        } else {
            r.WriteU16(c.SP + 0x30, (ushort)(c.V1));
            // 0x1000 is 1.0 in the 12-bit fixed point used by the blend.
            c.S6 = 0x1000u;
            c.V0 = c.S0 << 12;
            while (true) {
                Interrupts.Poll(c, m);
                if (c.S1 != 0) { if (c.V0 == 0x80000000u && c.S1 == 0xffffffffu) { c.LO = 0x80000000u; c.HI = 0; } else { c.LO = (uint)((int)c.V0 / (int)c.S1); c.HI = (uint)((int)c.V0 % (int)c.S1); } };
                // A zero divisor goes to Bios.Break, and so does the 0x80000000 / -1 case checked
                // just below.
                if (c.S1 == 0) { Bios.Break(c, m); };
                c.At = 0xffffffffu;
                if (c.S1 != c.At) {
                    c.At = 0x80000000u;
                } else {
                    c.At = 0x80000000u;
                    if (c.V0 == c.At) { Bios.Break(c, m); }
                }
                c.T5 = c.LO;
                c.T4 = 0u;
                c.T3 = c.S3;
                c.T2 = c.S4;
                // T5 weights the second palette and T6 = 4096 - T5 weights the first, so the two
                // always add up to 1.0; n=4 and s=1 give T5=1024 and T6=3072.
                c.T6 = c.S6 - c.T5;
                // Each 5-bit channel (bits 0–4, 5–9 and 10–14) becomes (a*T6 + b*T5) >> 12, and
                // bit 15 is set when either source color has it; a=31, b=0 with T6=3072 gives
                // 95232>>12 = 23.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A1 = r.ReadU16(c.T2 + 0x0);
                    c.V0 = c.A1 & 0x1f;
                    long la11 = (long)(int)c.V0 * (long)(int)c.T6;
                    { var _lm = (la11); c.LO = (uint)(_lm); c.HI = (uint)(_lm >> 32); };
                    c.T0 = r.ReadU16(c.T3 + 0x0);
                    c.A3 = c.LO;
                    c.V0 = c.T0 & 0x1f;
                    long la12 = (long)(int)c.V0 * (long)(int)c.T5;
                    { var _lm = (la12); c.LO = (uint)(_lm); c.HI = (uint)(_lm >> 32); };
                    c.A0 = r.ReadU16(c.T2 + 0x0);
                    c.T1 = c.LO;
                    c.V0 = c.A0 >> 5;
                    c.V0 &= 0x1f;
                    long la13 = (long)(int)c.V0 * (long)(int)c.T6;
                    { var _lm = (la13); c.LO = (uint)(_lm); c.HI = (uint)(_lm >> 32); };
                    c.V1 = r.ReadU16(c.T3 + 0x0);
                    c.A2 = c.LO;
                    c.V0 = c.V1 >> 5;
                    c.V0 &= 0x1f;
                    long la14 = (long)(int)c.V0 * (long)(int)c.T5;
                    { var _lm = (la14); c.LO = (uint)(_lm); c.HI = (uint)(_lm >> 32); };
                    c.V0 = c.LO;
                    c.A0 >>= 10;
                    c.A0 &= 0x1f;
                    long la15 = (long)(int)c.A0 * (long)(int)c.T6;
                    { var _lm = (la15); c.LO = (uint)(_lm); c.HI = (uint)(_lm >> 32); };
                    c.T3 += 0x2;
                    c.T2 += 0x2;
                    c.A1 &= 0x8000;
                    c.T0 &= 0x8000;
                    c.A1 |= c.T0;
                    c.A0 = c.LO;
                    c.V1 >>= 10;
                    c.V1 &= 0x1f;
                    long la16 = (long)(int)c.V1 * (long)(int)c.T5;
                    { var _lm = (la16); c.LO = (uint)(_lm); c.HI = (uint)(_lm >> 32); };
                    c.T0 = c.SP + 0x10u;
                    c.A3 += c.T1;
                    c.A3 >>= 12;
                    c.A1 |= c.A3;
                    c.A2 += c.V0;
                    c.A2 >>= 12;
                    c.A2 <<= 5;
                    c.A1 |= c.A2;
                    // V1 is the buffer slot of the current color, taken before T4 advances. The
                    // store comes after the count check, so colors 0–14 are written inside the
                    // loop and color 15 after it.
                    c.V1 = c.T4 << 1;
                    c.T4 += 0x1u;
                    c.V1 += c.T0;
                    c.V0 = c.LO;
                    c.A0 += c.V0;
                    c.A0 >>= 12;
                    c.A0 <<= 10;
                    c.A1 |= c.A0;
                    c.V0 = ((int)c.T4 < 16) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    r.WriteU16(c.V1 + 0x0, (ushort)(c.A1));
                }
                // Writes color 15, which the break left unstored.
                r.WriteU16(c.V1 + 0x0, (ushort)(c.A1));
                c.A0 = c.SP + 0x30u;
                // The row is the base y plus the step number, so each step goes to its own row.
                c.V0 = r.ReadU16(c.S2 + 0x2);
                c.A1 = c.T0;
                c.V0 += c.S0;
                r.WriteU16(c.SP + 0x32, (ushort)(c.V0));
                c.RA = 0x801b9d50u;
                // LoadImage gets the rectangle in A0 and the blended buffer in A1.
                SoTN_main.LoadImage(c, m);
                c.A0 = (uint)(short)r.ReadU16(c.SP + 0x30);
                c.A1 = (uint)(short)r.ReadU16(c.SP + 0x32);
                c.RA = 0x801b9d60u;
                SoTN_main.GetClut(c, m);
                // GetClut's result goes to halfword slot S5+s of a table at a fixed address, so
                // consecutive steps fill consecutive slots starting at the stack-passed index.
                c.V1 = c.S5 + c.S0;
                c.S0 += 0x1u;
                c.V1 <<= 1;
                c.At = 0x80040000u;
                c.At += c.V1;
                r.WriteU16(c.At - 0x3efcu, (ushort)(c.V0));
                c.V0 = ((int)c.S0 < (int)c.S1) ? 1u : 0u;
                if (c.V0 == 0) break;
                c.V0 = c.S0 << 12;
            }
            c.V0 = c.S0 << 12;
        }
        c.RA = r.ReadU32(c.SP + 0x5C);
        c.S6 = r.ReadU32(c.SP + 0x58);
        c.S5 = r.ReadU32(c.SP + 0x54);
        c.S4 = r.ReadU32(c.SP + 0x50);
        c.S3 = r.ReadU32(c.SP + 0x4C);
        c.S2 = r.ReadU32(c.SP + 0x48);
        c.S1 = r.ReadU32(c.SP + 0x44);
        c.S0 = r.ReadU32(c.SP + 0x40);
        c.SP += 0x60;

    }

    /// <summary>
    /// Takes the signed halfwords at offsets 2 and 6 of the entity pointed to by a global word and
    /// treats 128 as the centre of each. It passes A0 (sign-extended), a volume in A1 and a pan in
    /// A2 to a function pointer read from a fixed address.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PlaySfxPositional_st0(CpuContext c, IMemory m) {
        PSMemory r = (PSMemory)m;

        c.V0 = 0x80070000u;
        c.V0 = r.ReadU32(c.V0 - 0x3c48u);
        c.SP -= 0x18u;
        r.WriteU32(c.SP + 0x10u, c.RA);
        c.V0 = (uint)(short)r.ReadU16(c.V0 + 0x2);
        c.A1 = c.V0 - 128u;
        if ((int)(c.A1) >= 0) {
            c.V0 = c.A1;
        } else {
            c.V0 = c.A1;
            c.V0 = 0u - c.V0;
        }
        // The pan magnitude is (|d| - 32) >> 5 using an arithmetic shift, and it then takes the
        // sign of d. An offset-2 value of 250 gives d=122 and (122-32)>>5 = 2, while 0 gives
        // d=-128 and a pan of -3.
        c.V0 -= 32u;
        c.V0 = (uint)((int)c.V0 >> 5);
        c.A2 = c.V0;
        c.V0 <<= 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        // Values of 9 or more become 8, and negative ones (|d| below 32) become 0, so the pan
        // stays within -8..8.
        c.V0 = ((int)c.V1 < 9) ? 1u : 0u;
        if (c.V0 == 0) {
            c.A2 = 0x8u;
        } else if ((int)(c.V1) < 0) {
            c.A2 = 0u;
        }
        if ((int)(c.A1) < 0) {
            c.A2 = 0u - c.A2;
        }
        if ((int)(c.A1) >= 0) {
            c.V0 = c.A1;
        } else {
            c.V0 = c.A1;
            c.V0 = 0u - c.V0;
        }
        c.V1 = 0x80070000u;
        c.V1 = r.ReadU32(c.V1 - 0x3c48u);
        // Attenuation starts at |d| - 96, and whatever the offset-6 distance from 128 exceeds 112
        // by is added to it.
        c.A1 = c.V0 - 96u;
        c.V0 = (uint)(short)r.ReadU16(c.V1 + 0x6);
        c.V0 -= 128u;
        if ((int)(c.V0) < 0) {
            c.V0 = 0u - c.V0;
        }
        c.V0 -= 112u;
        if ((int)(c.V0) <= 0) {
            c.V1 = c.A1;
        } else {
            c.V1 = c.A1;
            c.V1 = c.A1 + c.V0;
        }
        // Only the low 16 bits count here: a negative sum becomes zero, and any other sum is
        // halved by the arithmetic shift by 17.
        c.V0 = c.V1 << 16;
        if ((int)(c.V0) >= 0) {
            c.V0 = (uint)((int)c.V0 >> 17);
        } else {
            c.V0 = (uint)((int)c.V0 >> 17);
            c.V1 = 0u;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 17);
        }
        c.V1 = 127u;
        // Volume is 127 minus the halved attenuation; d=122 with offset 6 at 128 gives 26, halved
        // to 13, for a volume of 114. A volume of zero or less skips the call.
        c.A1 = c.V1 - c.V0;
        if ((int)(c.A1) <= 0) {
            c.A0 <<= 16;
        } else {
            c.A0 <<= 16;
            c.A2 <<= 16;
            c.V0 = 0x80040000u;
            // The callee address is read from memory on every call, so whatever is stored there at
            // that moment gets invoked through Dispatcher.Call.
            c.V0 = r.ReadU32(c.V0 - 0x37a8u);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 0x801b9e98u;
            Dispatcher.Call(c, m, c.V0);
        }
        c.RA = r.ReadU32(c.SP + 0x10);
        c.SP += 0x18;

    }

    /// <summary>
    /// State 0 (offset 0x2c) runs setup. State 1 advances a counter and runs the update block while
    /// the byte at offset 0x48 is zero. Any other state does nothing. The destroy and update flags
    /// let several paths share one DestroyEntity_st0 call and one update block.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySoulStealOrb_st0(CpuContext c, IMemory m) {
        PSMemory r = (PSMemory)m;
        bool destroy = false;
        bool update = false;

        c.SP -= 0x20u;
        r.WriteU32(c.SP + 0x14u, c.S1);
        c.S1 = c.A0;
        r.WriteU32(c.SP + 0x18, c.RA);
        r.WriteU32(c.SP + 0x10, c.S0);
        c.V1 = r.ReadU16(c.S1 + 0x2c);
        if (c.V1 == 0) {
            c.V0 = 0x1u;
            c.A0 = 0x4u;
            c.V0 = 0x80040000u;
            c.V0 = r.ReadU32(c.V0 - 0x3848u);
            c.A1 = 0x1u;
            c.RA = 0x801b9ef4u;
            // The pointer is called with A0=4 and A1=1. Its result, sign-extended from 16 bits, is
            // used as an index, and -1 destroys the entity instead of setting it up.
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xffffffffu;
            if (c.S0 == c.V0) {
                destroy = true;
            } else {
                c.A0 = 0x80180000u;
                c.A0 += 0x580u;
                c.RA = 0x801b9f18u;
                Recompiled.SoTN_st0.InitializeEntity_st0(c, m);
                c.A0 = c.S1;
                c.A1 = 0x80070000u;
                c.A1 += 0x33d8u;
                // Index times 52 (3, 12, 13, then 52 times S0) selects a record in an array at
                // 0x80086FEC. Offset 0x701E is field 0x32 of that record: setup sets it to 8 and
                // every update clears it.
                c.V0 = c.S0 << 1;
                c.V0 += c.S0;
                c.V0 <<= 2;
                c.V0 += c.S0;
                c.V0 <<= 2;
                c.V1 = 0x8u;
                c.At = 0x80080000u;
                c.At += c.V0;
                r.WriteU16(c.At + 0x701e, (ushort)(c.V1));
                c.V0 = r.ReadU32(c.S1 + 0x34);
                c.V1 = 0x800000u;
                // Offset 0x64 keeps the record index so the update block can find the record
                // again.
                r.WriteU32(c.S1 + 0x64, c.S0);
                r.WriteU16(c.S1 + 0x54, (ushort)(0u));
                c.V0 |= c.V1;
                r.WriteU32(c.S1 + 0x34, c.V0);
                c.RA = 0x801b9f64u;
                Recompiled.SoTN_st0.GetAngleBetweenEntities_st0(c, m);
                c.S0 = c.V0;
                c.V1 = (uint)(short)r.ReadU16(c.S1 + 0x6);
                c.A0 = 0x80070000u;
                c.A0 = (uint)(short)r.ReadU16(c.A0 + 0x33da);
                // A1 ends up as (offset 6 < 113) when this entity's offset-2 value is below the
                // other entity's, and as its inverse otherwise. When A1 is set, a random entry of
                // an 8-halfword table is subtracted from the angle; otherwise it is added.
                c.A2 = ((int)c.V1 < 113) ? 1u : 0u;
                c.V1 = (uint)(short)r.ReadU16(c.S1 + 0x2);
                c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
                if (c.V1 == 0) {
                    c.A1 = c.A2 ^ 1u;
                } else {
                    c.A1 = c.A2 ^ 1u;
                    c.A1 = c.A2;
                }
                c.V0 = c.A1 & 0xffffu;
                if (c.V0 != 0) {
                    c.RA = 0x801b9fa4u;
                    Recompiled.SoTN_st0.Random_st0(c, m);
                    c.V0 &= 0x7u;
                    c.V0 <<= 1;
                    c.At = 0x80180000u;
                    c.At += c.V0;
                    c.V0 = r.ReadU16(c.At + 0x1f54);
                    c.V0 = c.S0 - c.V0;
                } else {
                    c.RA = 0x801b9fc8u;
                    Recompiled.SoTN_st0.Random_st0(c, m);
                    c.V0 &= 0x7u;
                    c.V0 <<= 1;
                    c.At = 0x80180000u;
                    c.At += c.V0;
                    c.V0 = r.ReadU16(c.At + 0x1f54);
                    c.V0 += c.S0;
                }
                // The heading goes to offset 0x7c, 0x400 to 0x80 and 0 to 0x7e, and the update
                // block later raises both 0x7e and 0x80.
                r.WriteU16(c.S1 + 0x7c, (ushort)(c.V0));
                c.V0 = 0x400u;
                r.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
                r.WriteU16(c.S1 + 0x7e, (ushort)(0u));
                r.WriteU16(c.S1 + 0x3c, (ushort)(0u));
            }
        } else {
            c.V0 = 0x1u;
            if (c.V1 == c.V0) {
                c.V1 = 0x10u;
                // Offset 0x82 counts calls in this state, and offset 0x3c is set to 1 when the
                // count reaches 16.
                c.V0 = r.ReadU16(c.S1 + 0x82);
                c.V0 += 0x1u;
                r.WriteU16(c.S1 + 0x82, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != c.V1) {
                    c.V0 = 0x1u;
                } else {
                    c.V0 = 0x1u;
                    r.WriteU16(c.S1 + 0x3c, (ushort)(c.V0));
                }
                // A nonzero byte at 0x48 ends the entity. If the halfword at 0x80072F76 is still
                // zero, it becomes 1 and the halfword after it becomes 8, and then the entity is
                // destroyed without an update.
                c.V0 = r.ReadU8(c.S1 + 0x48);
                if (c.V0 == 0) {
                    update = true;
                } else {
                    c.V1 = 0x80070000u;
                    c.V1 += 0x2f76u; // addiu $v1, $v1, 12150
                    c.V0 = r.ReadU16(c.V1 + 0x0);
                    if (c.V0 != 0) {
                        c.V0 = 0x1u;
                    } else {
                        c.V0 = 0x1u;
                        r.WriteU16(c.V1 + 0x0, (ushort)(c.V0));
                        c.V0 = 0x8u;
                        c.At = 0x80070000u;
                        r.WriteU16(c.At + 0x2f78, (ushort)(c.V0));
                    }
                    destroy = true;
                }
            } else {
                c.V1 = 0x10u;
            }
        }
        if (destroy) {
            c.A0 = c.S1;
            c.RA = 0x801ba060u;
            Recompiled.SoTN_st0.DestroyEntity_st0(c, m);
        }
        if (update) {
            // While offset 0x1a is below 256, offset 0x1c grows by 16 and both fields take the new
            // value.
            c.V0 = (uint)(short)r.ReadU16(c.S1 + 0x1a);
            c.V0 = ((int)c.V0 < 256) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = r.ReadU16(c.S1 + 0x1c);
                c.V0 += 0x10u;
                r.WriteU16(c.S1 + 0x1c, (ushort)(c.V0));
                r.WriteU16(c.S1 + 0x1a, (ushort)(c.V0));
            }
            // Offsets 0x7e and 0x80 rise by 2 and 4 until they reach 512 and 2048 (compared
            // unsigned); from the setup values 0 and 0x400, each gets there after 256 updates.
            c.V0 = r.ReadU16(c.S1 + 0x7e);
            c.V0 = (c.V0 < 512) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = r.ReadU16(c.S1 + 0x7e);
                c.V0 += 0x2u;
                r.WriteU16(c.S1 + 0x7e, (ushort)(c.V0));
            }
            c.V0 = r.ReadU16(c.S1 + 0x80);
            c.V0 = (c.V0 < 2048) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = r.ReadU16(c.S1 + 0x80);
                c.V0 += 0x4u;
                r.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
            }
            c.A1 = 0x80070000u;
            c.A1 += 0x33d8u;
            c.A0 = c.S1;
            c.RA = 0x801ba0e8u;
            Recompiled.SoTN_st0.GetAngleBetweenEntities_st0(c, m);
            // GetNormalizedAngle_st0 gets offset 0x7e, the heading at 0x7c and the new angle, and
            // its result replaces the heading. UnkEntityFunc0_st0 then receives that heading with
            // the value at 0x80, before MoveEntity_st0 is called with the entity.
            c.A0 = r.ReadU16(c.S1 + 0x7e);
            c.A1 = r.ReadU16(c.S1 + 0x7c);
            c.A2 = c.V0 & 0xffffu;
            c.RA = 0x801ba0f8u;
            Recompiled.SoTN_st0.GetNormalizedAngle_st0(c, m);
            c.A1 = r.ReadU16(c.S1 + 0x80);
            c.A0 = c.V0 & 0xffffu;
            r.WriteU16(c.S1 + 0x7c, (ushort)(c.V0));
            c.RA = 0x801ba108u;
            Recompiled.SoTN_st0.UnkEntityFunc0_st0(c, m);
            c.A0 = c.S1;
            c.RA = 0x801ba110u;
            Recompiled.SoTN_st0.MoveEntity_st0(c, m);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1fc4u;
            // The record address is rebuilt from the index at 0x64 and kept in S0 across the
            // AnimateEntity_st0 call.
            c.V1 = r.ReadU32(c.S1 + 0x64);
            c.A1 = c.S1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6fec;
            c.S0 = c.V0 + c.V1;
            c.RA = 0x801ba144u;
            Recompiled.SoTN_st0.AnimateEntity_st0(c, m);
            c.V0 = 0x18u;
            r.WriteU16(c.S0 + 0x1a, (ushort)(c.V0));
            c.V0 = 0x194u;
            r.WriteU16(c.S0 + 0xe, (ushort)(c.V0));
            // Offset 0x56 selects a group of 8 halfwords in the table at 0x80181F64, namely group
            // value-1; a value of 2 gives byte offset 16.
            c.V0 = r.ReadU16(c.S1 + 0x56);
            c.V1 = 0x80180000u;
            c.V1 += 0x1f64u;
            c.V0 <<= 3;
            c.V0 -= 8;
            c.V0 &= 0xffffu;
            c.V0 <<= 1;
            c.V0 += c.V1;
            // The four coordinate pairs (0x8/0xa, 0x14/0x16, 0x20/0x22, 0x2c/0x2e) form a
            // rectangle, with each edge written twice. Left and top are the entity's offsets 2 and
            // 6 plus the first two table values, and right and bottom add the next two values to
            // left and top.
            c.V1 = r.ReadU16(c.S1 + 0x2u);
            c.A0 = r.ReadU16(c.V0 + 0x0);
            c.V0 += 0x2;
            c.V1 += c.A0;
            r.WriteU16(c.S0 + 0x20, (ushort)(c.V1));
            r.WriteU16(c.S0 + 0x8, (ushort)(c.V1));
            c.V1 = r.ReadU16(c.S1 + 0x6u);
            c.A0 = r.ReadU16(c.V0 + 0x0);
            c.V0 += 0x2;
            c.V1 += c.A0;
            r.WriteU16(c.S0 + 0x16, (ushort)(c.V1));
            r.WriteU16(c.S0 + 0xa, (ushort)(c.V1));
            c.V1 = r.ReadU16(c.S0 + 0x8);
            c.A0 = r.ReadU16(c.V0 + 0x0);
            c.V0 += 0x2;
            c.V1 += c.A0;
            r.WriteU16(c.S0 + 0x2c, (ushort)(c.V1));
            r.WriteU16(c.S0 + 0x14, (ushort)(c.V1));
            c.V1 = r.ReadU16(c.S0 + 0xa);
            c.A0 = r.ReadU16(c.V0 + 0x0);
            c.V0 += 0x2;
            c.V1 += c.A0;
            r.WriteU16(c.S0 + 0x2e, (ushort)(c.V1));
            r.WriteU16(c.S0 + 0x22, (ushort)(c.V1));
            // The last four table slots each give one byte to the byte pair after each corner, so
            // the two corners on a side share the same byte.
            c.V1 = r.ReadU8(c.V0 + 0x0);
            c.V0 += 0x2;
            r.WriteU8(c.S0 + 0x24, (byte)(c.V1));
            r.WriteU8(c.S0 + 0xc, (byte)(c.V1));
            c.V1 = r.ReadU8(c.V0 + 0x0);
            c.V0 += 0x2;
            r.WriteU8(c.S0 + 0x19, (byte)(c.V1));
            r.WriteU8(c.S0 + 0xd, (byte)(c.V1));
            c.V1 = r.ReadU8(c.V0 + 0x0);
            r.WriteU8(c.S0 + 0x30, (byte)(c.V1));
            r.WriteU8(c.S0 + 0x18, (byte)(c.V1));
            c.V0 = r.ReadU8(c.V0 + 0x2);
            r.WriteU8(c.S0 + 0x31, (byte)(c.V0));
            r.WriteU8(c.S0 + 0x25, (byte)(c.V0));
            // Entity offset 0x24 is copied to record offset 0x26, and record field 0x32 goes back
            // to 0.
            c.V0 = r.ReadU16(c.S1 + 0x24);
            r.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
            r.WriteU16(c.S0 + 0x32, (ushort)(0u));
        }
        c.RA = r.ReadU32(c.SP + 0x18);
        c.S1 = r.ReadU32(c.SP + 0x14);
        c.S0 = r.ReadU32(c.SP + 0x10);
        c.SP += 0x20;

    }

}
