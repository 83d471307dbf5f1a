/*
 * Drives a damage-number entity through the step halfword at +0x2c, and spawns level-layout
 * entities whose y falls inside a window around a global reference. In step 0,
 * BO1_EntityDamageDisplay splits the low 14 bits of +0x30 into decimal digits at +0x80..+0x83. It
 * then gets a chain of 52-byte records from a function whose address is stored at 0x8003C7B8, and
 * writes one sprite setup per digit into those records. In step 1 it counts +0x84 down and, on
 * each call, moves every record's corners with the entity until it destroys the entity.
 * CreateEntityWhenInVerticalRange_bo1 tests a layout record's y against the window and passes it,
 * with a 188-byte slot chosen by its byte at +6, to BO1_CreateEntityFromLayout, which turns the
 * layout halfwords into entity fields. The range checks run a widescreen pre-hook first and return
 * at once when PreHook.Run returns false.
 */
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_bo1
{
    /// <summary>
    /// Works on the entity passed in A0, kept in S0 for the whole call. The step at +0x2c picks
    /// setup (0) or countdown (1); any other step does nothing but the register restore at
    /// block_14, which every path reaches.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void BO1_EntityDamageDisplay(CpuContext c, IMemory m)
    {
        PSMemory b = (PSMemory) m;

        // Reserves a 32-byte frame and saves S0, S1, S2 and RA, because the body overwrites them
        // and the callees it reaches expect RA to be set before each call.
        c.SP = c.SP - 32;
        b.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        b.WriteU32(c.SP + 28, c.RA);
        b.WriteU32(c.SP + 24, c.S2);
        b.WriteU32(c.SP + 20, c.S1);

        // Entity animation timer
        c.V0 = b.ReadU16(c.S0 + 0x88);

        // Branch if timer is 0
        if (c.V0 != 0)
        {
            c.V1 = 0xFFF00000;

            // While +0x88 is nonzero, the words at +0 and +4 are reloaded on every call from the
            // globals at 0x800733D8 and 0x800733DC. Adding 0xFFF00000 to the second wraps to
            // subtracting 0x100000.
            c.V0 = 2147942400;
            c.V0 = b.ReadU32(c.V0 + 0x33d8);
            b.WriteU32(c.S0, c.V0); //(Sw) [c.S0 + 0] = c.V0
            c.V0 = 2147942400;
            c.V0 = b.ReadU32(c.V0 + 0x33dc);
            c.V0 = c.V0 + c.V1;
            b.WriteU32(c.S0 + 4, c.V0);
        }
        else
        {
            c.V1 = 0xFFF00000;
        }

        // Entity ID
        c.V1 = b.ReadU16(c.S0 + 0x2c);

        // 0
        if (c.V1 == 0)
        {
            // Set 1 (progress to 1)
            c.V0 = 1;
            goto block_6;
        }

        c.V0 = 1;

        if (c.V1 == c.V0)
        {
            // Progress to 0xFFFF on next frame
            c.V0 = 0xFFFF;
            goto block_7;
        }

        // V0 is loaded with 0xFFFF before the branch because block_7 adds it to the countdown;
        // steps other than 0 and 1 skip straight to the exit.
        c.V0 = 0xFFFF;
        goto block_14;
        block_6:

        // Type of damage
        c.V1 = b.ReadU16(c.S0 + 0x2e);
        // 9 = healing
        c.V0 = 9;

        // Branch if healing
        if (c.V1 == c.V0) goto block_8;
        // S1 keeps this halfword for the rest of the call. Bits 14 and 15 pick display variants
        // and the low 14 bits hold the value that is shown.
        c.S1 = b.ReadU16(c.S0 + 0x30); //c.S1 = (Lhu) [c.S0 + 48]

        // A nonzero +0x2e means an earlier allocation failed. The digit setup is skipped and only
        // the allocation at block_111 is retried, and +0x2e rises again at the end. After nine
        // failed attempts, the next call finds 9 above and destroys the entity.
        if (c.V1 != 0) // Type of damage
        {
            // S2 addresses the digit count at +0x7e, which every shown digit raises by one.
            c.S2 = c.S0 + 0x7e;
        }
        else
        {
            // Default value?
            c.S2 = c.S0 + 0x7e;
            // Set entity type to damage related
            c.A0 = 0x80180000;
            // BO1_InitializeEntity gets 0x80180AEC in A0. S0, S1 and S2 are still used after it
            // returns, so they must come back unchanged.
            c.A0 = c.A0 + 0xAec;
            c.RA = 0x801A6B84;
            BO1_InitializeEntity(c, m);

            c.V1 = c.S1 & 0xFFFF;
            c.V0 = 49152;

            // A flags halfword of exactly 0xC000 (both high bits set, value 0) skips digit
            // extraction; the only count change is the single +0x7c increment after this block.
            if (c.V1 == c.V0)
            {
                b.WriteU16(c.S0 + 0x2c, (ushort)0);
            }
            else
            {
                b.WriteU16(c.S0 + 0x2c, (ushort)0);

                c.V0 = 274857984;
                // With 0x10624DD3, a multiply-high and a shift right by 6, A0 becomes the 14-bit
                // value divided by 1000. The lines below multiply that quotient back by 1000 to
                // form the remainder.
                c.V0 = c.V0 | 0x4dd3;

                c.A2 = c.S1 & 0x3FFF;

                ulong _tmp_82 = (ulong)c.A2 * (ulong)c.V0;
                c.LO = (uint)_tmp_82;
                c.HI = (uint)(_tmp_82 >> 32);

                c.V0 = c.HI;

                c.A0 = c.V0 >> 6;

                // Thousands digit. When it is nonzero it counts toward both +0x7c and +0x7e; when
                // it is zero it counts toward neither.
                c.A1 = c.A0 & 0xFFFF;

                if (c.A1 == 0)
                {
                    c.V0 = c.A1 << 5;
                }
                else
                {
                    c.V0 = c.A1 << 5;

                    c.V0 = b.ReadU16(c.S0 + 0x7c);
                    c.V1 = b.ReadU16(c.S0 + 0x7e);
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 + 1;

                    b.WriteU16(c.S0 + 0x7c, (ushort)c.V0);
                    b.WriteU16(c.S0 + 0x7e, (ushort)c.V1);
                    c.V0 = c.A1 << 5;
                }

                // (A1·32 − A1)·4 + A1 = A1·125, then ·8 gives A1·1000, so T0 becomes the remainder
                // below 1000.
                c.V0 = c.V0 - c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 3;

                c.T0 = c.A2 - c.V0;
                c.V1 = 1374355456;
                // 0x51EB851F with a multiply-high and a shift right by 5 divides the remainder by
                // 100, giving the hundreds digit.
                c.V1 = c.V1 | 0x851f;

                c.V0 = c.T0 & 0xFFFF;

                ulong _tmp_158 = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)_tmp_158;
                c.HI = (uint)(_tmp_158 >> 32);

                // The thousands digit is stored at +0x80 before A0 is reused for the hundreds.
                b.WriteU8(c.S0 + 0x80, (byte) c.A0);

                c.V0 = c.HI;
                c.A0 = c.V0 >> 5;

                c.V0 = c.A0 & 0xFFFF;

                // A zero hundreds digit is counted only when +0x7e is already nonzero, that is,
                // when a higher digit was counted, which drops leading zeros.
                if (c.V0 == 0)
                {
                    c.V0 = b.ReadU16(c.S0 + 0x7e);

                    if (c.V0 == 0)
                    {
                        c.V1 = c.A0 & 0xFFFF;
                        goto block_82;
                    }

                    c.V1 = c.A0 & 0xFFFF;
                }

                c.V0 = b.ReadU16(c.S0 + 0x7c);
                c.V1 = b.ReadU16(c.S0 + 0x7e);

                c.V0 = c.V0 + 1;
                c.V1 = c.V1 + 1;

                b.WriteU16(c.S0 + 0x7c, (ushort) c.V0);
                b.WriteU16(c.S0 + 0x7e, (ushort) c.V1);

                c.V1 = c.A0 & 0xFFFF;

                block_82:

                c.V0 = c.V1 << 1;
                // V1·3, ·8, + V1 gives V1·25, then ·4 gives V1·100, so T0 keeps the remainder
                // below 100.
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;

                c.T0 = c.T0 - c.V0;

                c.V1 = 3435921408;
                // 0xCCCCCCCD with a shift right by 3 divides the remaining value by 10, giving the
                // tens digit.
                c.V1 = c.V1 | 0xcccd;
                c.V0 = c.T0 & 0xFFFF;

                ulong _tmp_280 = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)_tmp_280;
                c.HI = (uint)(_tmp_280 >> 32);

                // The hundreds digit goes to +0x81 while A0 still holds it.
                b.WriteU8(c.S0 + 0x81, (byte) c.A0);

                c.V0 = c.HI;
                c.A0 = c.V0 >> 3;

                c.V0 = c.A0 & 0xFFFF;

                // The tens digit uses the same leading-zero rule: zero is counted only after an
                // earlier digit has been counted in +0x7e.
                if (c.V0 == 0)
                {
                    c.V0 = b.ReadU16(c.S2);

                    if (c.V0 == 0)
                    {
                        goto block_103;
                    }
                }

                c.V0 = b.ReadU16(c.S0 + 0x7c);
                c.V0 = c.V0 + 1;

                b.WriteU16(c.S0 + 0x7c, (ushort) c.V0);

                c.V0 = b.ReadU16(c.S2);
                c.V0 = c.V0 + 1;

                b.WriteU16(c.S2, (ushort) c.V0);

                // The ones digit is always counted, so even a value of 0 shows one digit.
                block_103:

                c.V0 = b.ReadU16(c.S0 + 0x7c);
                c.V1 = c.A0 & 0xFFFF;

                b.WriteU8(c.S0 + 0x82, (byte) c.A0);

                // Increment progress.
                c.V0 = c.V0 + 1;
                b.WriteU16(c.S0 + 0x7c, (ushort) c.V0);

                // V1·5·2 = V1·10, so T0 ends as the ones digit.
                c.V0 = c.V1 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 1;

                c.T0 = c.T0 - c.V0;

                c.V1 = b.ReadU16(c.S2);
                c.V0 = c.S1 & 0x4000;

                c.V1 = c.V1 + 1;

                b.WriteU16(c.S2, (ushort) c.V1);

                if (c.V0 == 0)
                {
                    // Example: 305 stores 0, 3, 0, 5 at +0x80..+0x83 and adds 3 to +0x7e
                    // (hundreds, tens, ones), while 7 adds only 1. With bit 14 set, +0x7c ends one
                    // above +0x7e, because the loop below fills one extra head record in that
                    // case.
                    b.WriteU8(c.S0 + 0x83, (byte) c.T0);
                    goto block_111;
                }

                b.WriteU8(c.S0 + 0x83, (byte) c.T0);
            }

            c.V0 = b.ReadU16(c.S0 + 0x7c);
            c.V0 = c.V0 + 1;

            b.WriteU16(c.S0 + 0x7c, (ushort) c.V0);

        }

        block_111:

        // Adds to totalEntityCount
        c.V0 = 0x80040000;
        // The function address is read from 0x8003C7B8 (0x80040000 − 0x3848). It is called with A0
        // = 4 and A1 = the record count from +0x7c.
        c.V0 = b.ReadU32(c.V0 - 0x3848);
        c.A1 = b.ReadU16(c.S0 + 0x7c);
        c.A0 = 4;
        c.RA = 0x801A6D0C;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (uint) (int) (int) c.V0);

        // The 16-bit result, sign-extended, is the index of the first record; zero is treated as
        // failure and leaves everything for a retry.
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);

        // Branch if entity slot is 0
        if (c.A0 == 0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            // ((i·3)·4 + i)·4 = i·52, added to 0x80086FEC. For example, index 2 addresses
            // 0x80087054.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000 + 0x6fec;

            // Dynamic Entity Pointers
            c.A3 = c.V0 + c.V1;

            c.T2 = 0;

            // c.V0 = Dynamic Entity Header
            c.V0 = b.ReadU32(c.S0 + 0x34);
            // DynamicEntityFlag_6 |= 1 << 23
            c.V1 = 1 << 23;
            // Store dynEnt (index?)
            b.WriteU32(c.S0 + 0x64, (uint) c.A0);

            // Entity slot offset
            c.A0 = 4;
            // DynamicEntityHeader |= 1 << 23
            c.V0 = c.V0 | c.V1;
            // Bit 23 is set in the word at +0x34, and the index is kept at +0x64 so that step 1
            // can find the same chain again.
            b.WriteU32(c.S0 + 0x34, c.V0);

            // entity->HP
            c.V1 = b.ReadU16(c.S0 + 0x7e);
            // entityX
            c.V0 = b.ReadU16(c.S0 + 0x7e);

            // A0 = 4 − digit count is the offset of the first shown digit from +0x80; for example,
            // 3 digits start at +0x81. T0 = −2·count is the first x offset and rises by 4 per
            // digit, so three digits sit at −6, −2 and 2.
            c.A0 = c.A0 - c.V1;
            // Frame X
            c.V0 = c.V0 << 1;

            if (c.A3 == 0)
            {
                // T0 = Frame X * -1
                c.T0 = 0 - c.V0;
            }
            else
            {
                c.T0 = 0 - c.V0;

                // entity->DamageType & 0b1100000000000000
                c.T5 = c.S1 & 0xC000;

                // macro offset 74
                c.T1 = 0x4a;
                // macro offset 82
                c.A2 = 0x52;
                // macro offset 5
                c.T3 = 0x5;

                // -0x10
                c.T4 = 0xFFFFFFF0;

                // T2 counts loop passes. On the first pass, when the low half of T2 is zero, the
                // head record gets special handling; after that, each record gets one digit.
                c.V1 = c.S1 & 0x4000;
                c.V0 = c.T2 & 0xFFFF;

                do
                {
                    // Each loop polls interrupts once per record, so a long chain does not hold
                    // them off.
                    Interrupts.Poll(c, m);

                    if (c.V0 != 0)
                    {
                        c.V0 = 0xc000;
                    }
                    else
                    {
                        c.V0 = 0xc000;

                        // When both high flag bits are set, the head record gets the fixed frame
                        // range 0x43..0x59, half-sizes 0xb by 5 and a y offset of −16, and the
                        // chain then advances.
                        if (c.T5 != c.V0)
                        {
                            c.T2 = c.T2 + 1;
                        }
                        else
                        {
                            c.T2 = c.T2 + 1;

                            // animation start frame
                            c.V0 = 0x43;
                            // Progress X offset
                            b.WriteU8(c.A3 + 0x24, (byte) c.V0);
                            b.WriteU8(c.A3 + 0xc, (byte) c.V0);

                            // animation end frame
                            c.V0 = 0x59;
                            b.WriteU8(c.A3 + 0x30, (byte) c.V0);
                            b.WriteU8(c.A3 + 0x18, (byte) c.V0);

                            // animation active layers
                            c.V0 = 0xb;
                            b.WriteU8(c.A3 + 0x19, (byte) c.T1);
                            b.WriteU8(c.A3 + 0xd, (byte) c.T1);
                            b.WriteU8(c.A3 + 0x31, (byte) c.A2);
                            b.WriteU8(c.A3 + 0x25, (byte) c.A2);

                            // timer
                            b.WriteU16(c.A3 + 0x1c, (ushort) c.V0);
                            b.WriteU16(c.A3 + 0x1e, (ushort) c.T3);

                            // Xvelocity
                            b.WriteU16(c.A3 + 0x10, (ushort) 0);

                            // Yvelocity
                            b.WriteU16(c.A3 + 0x12, (ushort) c.T4);
                            goto block_155;
                        }

                        // With bit 14 clear, nothing is written and block_156 loops again without
                        // advancing A3, so the head record is reused for the first digit.
                        if (c.V1 == 0)
                        {
                            c.V0 = 0x20;
                            goto block_156;
                        }

                        // With only bit 14 set, the head record gets the frame range 0x20..0x42,
                        // half-sizes 0x11 by 5 and a y offset of −24 (0xFFFFFFE8), and the chain
                        // then advances.
                        c.V0 = 0x20;

                        // Progress X offset
                        b.WriteU8(c.A3 + 0x24, (byte) c.V0);
                        b.WriteU8(c.A3 + 0xc, (byte) c.V0);

                        // animation end frame
                        c.V0 = 0x42;
                        b.WriteU8(c.A3 + 0x30, (byte) c.V0);
                        b.WriteU8(c.A3 + 0x18, (byte) c.V0);

                        // timer
                        c.V0 = 0x11;
                        b.WriteU16(c.A3 + 0x1c, (ushort) c.V0);

                        // Yvelocity
                        c.V0 = 4294967272;

                        // animation active layers
                        b.WriteU8(c.A3 + 0x19, (byte) c.T1);
                        b.WriteU8(c.A3 + 0xd, (byte) c.T1);
                        b.WriteU8(c.A3 + 0x31, (byte) c.A2);
                        b.WriteU8(c.A3 + 0x25, (byte) c.A2);

                        b.WriteU16(c.A3 + 0x1e, (ushort) c.T3);
                        b.WriteU16(c.A3 + 0x10, (ushort) 0);
                        b.WriteU16(c.A3 + 0x12, (ushort) c.V0);
                        goto block_155;
                    }

                    // Xvelocity
                    b.WriteU16(c.A3 + 0x10, (ushort) c.T0);

                    if (c.V1 == 0)
                    {
                        b.WriteU16(c.A3 + 0x12, (ushort) c.T4);
                    }
                    else
                    {
                        b.WriteU16(c.A3 + 0x12, (ushort) c.T4);

                        // timer
                        c.V0 = 3;
                        b.WriteU16(c.A3 + 0x1c, (ushort) c.V0);
                        b.WriteU16(c.A3 + 0x1e, (ushort) c.T3);
                        goto block_151;
                    }

                    // timer
                    c.V0 = 0x17;
                    b.WriteU16(c.A3 + 0x1c, (ushort) c.V0);
                    b.WriteU16(c.A3 + 0x1e, (ushort) 0);

                    block_151:

                    c.V0 = c.A0 & 0xFFFF;
                    c.V0 = c.S0 + c.V0;
                    // Reads the digit byte at +0x80 + A0. Digit d maps to the frame range
                    // 8d+0x18..8d+0x1e, so 3 gives 0x30..0x36, while 0 uses 0x68..0x6e instead.
                    c.V0 = b.ReadU8(c.V0 + 0x80);

                    // Branch if progress X never incremented
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V0 << 3;
                    }
                    else
                    {
                        c.V0 = c.V0 << 3;
                        c.A1 = c.V0 + 0x18;
                        c.V0 = c.V0 + 0x1e;

                        // animation start frame
                        b.WriteU8(c.A3 + 0x24, (byte) c.A1);
                        b.WriteU8(c.A3 + 0xc, (byte) c.A1);

                        goto block_153;
                    }

                    c.V0 = 0x68;
                    b.WriteU8(c.A3 + 0x24, (byte) c.V0);
                    b.WriteU8(c.A3 + 0xc, (byte) c.V0);

                    c.V0 = 0x6e;
                    block_153:

                    // animation end frame
                    b.WriteU8(c.A3 + 0x30, (byte) c.V0);
                    b.WriteU8(c.A3 + 0x18, (byte) c.V0);

                    // Moves the next digit 4 units right and one digit byte forward.
                    c.T0 = c.T0 + 4;
                    c.A0 = c.A0 + 1;

                    // animation active layers
                    c.V0 = 0x40;
                    b.WriteU8(c.A3 + 0x19, (byte) c.V0);
                    b.WriteU8(c.A3 + 0xd, (byte) c.V0);
                    c.V0 = 0x49;
                    b.WriteU8(c.A3 + 0x31, (byte) c.V0);
                    b.WriteU8(c.A3 + 0x25, (byte) c.V0);

                    block_155:

                    // animation animID 1 (damage counter)
                    c.V0 = 0x1a;
                    // Every record that advances gets these three halfwords; the next-record
                    // pointer lives at +0.
                    b.WriteU16(c.A3 + 0x1a, (ushort) c.V0);

                    // animation speed
                    c.V0 = 0x1f8;
                    b.WriteU16(c.A3 + 0x26, (ushort) c.V0);

                    // animation active time
                    c.V0 = 8;
                    b.WriteU16(c.A3 + 0x32, (ushort) c.V0);

                    // Pointer to next dynEnt
                    c.A3 = b.ReadU32(c.A3 + 0);

                    block_156:

                    if (c.A3 == 0)
                    {
                        break;
                    }

                    c.V0 = c.T2 & 0xFFFF;
                }
                while (true);

                c.V0 = c.T2 & 0xFFFF;
            }

            // Entity progress
            c.V0 = b.ReadU16(c.S0 + 0x2c);
            // After a successful setup, +0x2e is cleared here and then raised to 1 below. +0x84
            // starts at 64 for step 1's countdown, and the step moves from 0 to 1.
            c.V1 = 0x40;

            // Entity delay timer?
            b.WriteU16(c.S0 + 0x2e, (ushort)0);

            // Entity HP/Progress on next frame
            b.WriteU16(c.S0 + 0x84, (ushort)c.V1);

            c.V0 = c.V0 + 1;
            // Store progress
            b.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
        }

        // Entity delay timer
        c.V0 = b.ReadU16(c.S0 + 0x2e);
        // Both the success path and a failed allocation reach this increment; after a failure it
        // is what advances the retry count.
        c.V0 = c.V0 + 1;
        // Entity delay timer
        b.WriteU16(c.S0 + 0x2e, (ushort)c.V0);

        goto block_14;

        block_7:

        c.V1 = b.ReadU16(c.S0 + 0x84);
        // Adding 0xFFFF and keeping 16 bits subtracts one. The 64 set at setup reaches 0 on the
        // 64th step-1 call, which destroys the entity.
        c.A0 = c.V1 + c.V0;
        c.V0 = c.A0;

        // Store progress
        b.WriteU16(c.S0 + 0x84, (ushort)c.V0);
        c.V0 = c.V0 & 0xFFFF;

        if (c.V0 != 0)
        {
            goto block_9;
        }

        block_8:

        c.A0 = c.S0;

        c.RA = 0x801A6F28;
        // Also reached from step 0 when +0x2e equals 9.
        DestroyEntity_bo1(c, m);
        goto block_14;

        block_9:

        // Entity ID/5?
        c.V1 = b.ReadU32(c.S0 + 0x64);
        // The record is found again from the index saved at +0x64, with the same 52-byte stride
        // and base.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000 + 0x6fec;

        // Dynamic Entity Pointer
        c.A3 = c.V0 + c.V1;

        c.V1 = b.ReadU16(c.S0 + 0x30);
        c.V0 = c.A0 & 0x1;
        // (flags >> 13) & 6 moves bits 14 and 15 into bits 1 and 2. That is ORed with the
        // countdown's low bit and doubled into a byte offset, selecting one of eight halfwords at
        // 0x8018141C that alternate each call. For example, bit 14 only with countdown 63 gives
        // (2|1)·2 = 6.
        c.V1 = c.V1 >> 0xd;
        c.V1 = c.V1 & 0x6;
        c.V0 = c.V1 | c.V0;
        c.V0 = c.V0 << 1;

        c.At = 2149056512;

        c.At = c.At + c.V0;

        c.T0 = b.ReadU16(c.At + 0x141c); //c.T0 = (Lhu) [c.At + 5148]
        // V1 of 0 (neither bit set) or 4 (bit 15 only) leads to the loop at the end; 2 or 6 (bit
        // 14 set) leads to the loop below.
        if (c.V1 == 0)
        {
            c.V0 = 4;
        }
        else
        {
            c.V0 = 4;

            // Branch if non-zero
            if (c.V1 != c.V0)
            {
                if (c.A3 != 0)
                {
                    c.T1 = 65535;
                    do
                    {
                        Interrupts.Poll(c, m);

                        // At a countdown of 60 or above, both half-sizes grow by one; at 56..59
                        // they hold; below 56 they shrink by one (adding 0xFFFF). Starting from
                        // 63, the box therefore grows for four calls and holds for four.
                        c.V1 = b.ReadU16(c.S0 + 0x84);
                        c.V0 = (uint) (c.V1 < 60 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = (uint) (c.V1 < 56 ? 1 : 0);
                        }
                        else
                        {
                            c.V0 = (uint) (c.V1 < 56 ? 1 : 0);
                            c.V0 = b.ReadU16(c.A3 + 0x1c);
                            c.V1 = b.ReadU16(c.A3 + 0x1e);
                            c.V0 = c.V0 + 1;
                            c.V1 = c.V1 + 1;
                            goto block_52;
                        }

                        if (c.V0 != 0)
                        {
                            goto block_53;
                        }

                        c.V0 = b.ReadU16(c.A3 + 0x1c);
                        c.V1 = b.ReadU16(c.A3 + 0x1e);
                        c.V0 = c.V0 + c.T1;
                        c.V1 = c.V1 + c.T1;

                        block_52:

                        b.WriteU16(c.A3 + 0x1c, (ushort) c.V0);
                        b.WriteU16(c.A3 + 0x1e, (ushort) c.V1);

                        block_53:

                        c.V1 = b.ReadU16(c.S0 + 0x2);
                        c.A2 = b.ReadU16(c.S0 + 0x6);
                        c.V0 = b.ReadU16(c.A3 + 0x10);
                        c.A1 = b.ReadU16(c.A3 + 0x1c);
                        c.A0 = b.ReadU16(c.A3 + 0x1c);
                        c.V1 = c.V1 + c.V0;
                        c.A1 = c.V1 - c.A1;
                        c.A0 = c.A0 + c.V1;
                        c.V0 = b.ReadU16(c.A3 + 0x12);
                        c.V1 = b.ReadU16(c.A3 + 0x1e);

                        // DynamicEntity::Xvelocity
                        b.WriteU16(c.A3 + 0x0e, (ushort) c.T0);
                        // plat2x?
                        b.WriteU16(c.A3 + 0x20, (ushort) c.A1);
                        // plat1x?
                        b.WriteU16(c.A3 + 0x8, (ushort) c.A1);
                        // plat4x?
                        b.WriteU16(c.A3 + 0x2c, (ushort) c.A0);
                        // plat3x?
                        b.WriteU16(c.A3 + 0x14, (ushort) c.A0);
                        c.A2 = c.A2 + c.V0;
                        c.V0 = b.ReadU16(c.A3 + 0x1e);
                        c.V1 = c.V1 + c.A2;
                        // plat4y?
                        b.WriteU16(c.A3 + 0x2e, (ushort) c.V1);
                        // plat2y?
                        b.WriteU16(c.A3 + 0x22, (ushort) c.V1);
                        c.V0 = c.A2 - c.V0;
                        // plat3y?
                        b.WriteU16(c.A3 + 0x16, (ushort) c.V0);
                        // plat1y?
                        b.WriteU16(c.A3 + 0xa, (ushort) c.V0);

                        c.V0 = b.ReadU16(c.S0 + 0x84);

                        // Branch if progress is less than 6.
                        c.V0 = (uint) (c.V0 < 6 ? 1 : 0);
                        // +0x32 becomes 19 once the countdown drops below 6, and 2 before that.
                        if (c.V0 != 0)
                        {
                            // Duration getting slower
                            c.V0 = 19;
                        }
                        else
                        {
                            c.V0 = 19;

                            // Duration getting faster
                            c.V0 = 2;
                        }

                        b.WriteU16(c.A3 + 0x32, (ushort) c.V0);

                        c.A3 = b.ReadU32(c.A3 + 0);
                        // Next segment
                    }
                    while (c.A3 != 0);
                }

                // Entity animation timer
                c.V0 = b.ReadU16(c.S0 + 0x88);
                // Branch if not at beginning
                if (c.V0 != 0)
                {
                    // With +0x88 nonzero, the position words were already reloaded at the start,
                    // so the upward step at block_55 is skipped.
                    goto block_14;
                }
                else
                {
                    goto block_55;
                }
            }
        }

        if (c.A3 != 0)
        {
            do
            {
                Interrupts.Poll(c, m);

                // Each call shrinks the half-width toward a floor of 3 and grows the half-height
                // toward a cap of 10, by one at a time.
                c.V0 = b.ReadU16(c.A3 + 0x1c);
                // Branch if time left
                c.V0 = (uint) (c.V0 < 4 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = b.ReadU16(c.A3 + 0x1c);
                    c.V0 = c.V0 - 1;

                    // Decrement animation time
                    b.WriteU16(c.A3 + 0x1c, (ushort) c.V0);
                }

                c.V0 = b.ReadU16(c.A3 + 0x1e);

                c.V0 = (uint) (c.V0 < 10 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = b.ReadU16(c.A3 + 0x1e);
                    c.V0 = c.V0 + 1;

                    // Increment velocity
                    b.WriteU16(c.A3 + 0x1e, (ushort) c.V0);
                }

                c.A1 = b.ReadU16(c.S0 + 0x2);
                c.A0 = b.ReadU16(c.S0 + 0x6);
                c.V1 = b.ReadU16(c.A3 + 0x12);
                c.V0 = b.ReadU16(c.A3 + 0x1e);
                // VelY
                c.A2 = b.ReadU16(c.A3 + 0x1e);

                // Xvelocity
                b.WriteU16(c.A3 + 0xe, (ushort) c.T0);
                // Top y = entity y + y offset − (half-height − 5), and bottom = top + half-height.
                // For example, half-height 10 puts the top 5 above the offset point and the bottom
                // 5 below it.
                c.A0 = c.A0 + c.V1;
                // Yvelocity - 5
                c.V0 = c.V0 - 5;
                c.A0 = c.A0 - c.V0;

                // Store YVel
                c.A2 = c.A2 + c.A0;
                c.V0 = b.ReadU16(c.A3 + 0x10);
                c.V1 = b.ReadU16(c.A3 + 0x1c);
                // plat1y?
                b.WriteU16(c.A3 + 0x16, (ushort) c.A0);
                // plat3y?
                b.WriteU16(c.A3 + 0xa, (ushort) c.A0);
                // plat4y?
                b.WriteU16(c.A3 + 0x2e, (ushort) c.A2);
                // plat2y?
                b.WriteU16(c.A3 + 0x22, (ushort) c.A2);

                // The top edge spans x ± half-width, but the bottom corners at +0x20 and +0x2c use
                // a fixed ±3. The shape narrows toward the bottom while the half-width is above 3.
                c.A1 = c.A1 + c.V0;
                c.V0 = b.ReadU16(c.A3 + 0x1c);
                c.V1 = c.A1 + c.V1;

                // Entity::Xvelocity
                b.WriteU16(c.A3 + 0x14, (ushort) c.V1);

                c.V0 = c.A1 - c.V0;
                // plat2x?
                b.WriteU16(c.A3 + 0x8, (ushort) c.V0);
                c.V0 = c.A1 - 3;
                c.A1 = c.A1 + 3;

                // plat1x?
                b.WriteU16(c.A3 + 0x20, (ushort) c.V0);
                // plat4x?
                b.WriteU16(c.A3 + 0x2c, (ushort) c.A1);

                c.V0 = b.ReadU16(c.S0 + 0x84);

                // Branch if progress is less than 6.
                c.V0 = (uint) (c.V0 < 6 ? 1 : 0);
                if (c.V0 != 0)
                {
                    // Duration getting slower
                    c.V0 = 19;
                }
                else
                {
                    c.V0 = 19;

                    // Duration getting faster
                    c.V0 = 2;
                }

                b.WriteU16(c.A3 + 0x32, (ushort) c.V0);

                c.A3 = b.ReadU32(c.A3 + 0);

                // Next segment
            }
            while (c.A3 != 0);
        }

        block_55:

        c.V0 = b.ReadU32(c.S0 + 0x4);
        // Adding 0xFFFF8000 wraps to subtracting 0x8000 from the word at +4 on each call.
        c.V1 = 4294934528;

        c.V0 = c.V0 + c.V1;
        // Entity yPos
        b.WriteU32(c.S0 + 0x4, c.V0);

        block_14:

        c.RA = b.ReadU32(c.SP + 28);
        c.S2 = b.ReadU32(c.SP + 24);
        c.S1 = b.ReadU32(c.SP + 20);
        c.S0 = b.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Fills the entity in A0 from the layout record in A1. DestroyEntity_bo1 runs on the entity
    /// first, with A0 unchanged, so every field written here is set after whatever that call does
    /// to the slot.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void BO1_CreateEntityFromLayout(CpuContext c, IMemory m)
    {
        PSMemory b = (PSMemory) m;

        c.SP = c.SP - 32;
        b.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        b.WriteU32(c.SP + 20, c.S1);
        b.WriteU32(c.SP + 24, c.RA);
        c.S1 = c.A1;
        c.RA = 0x801A71AC;
        DestroyEntity_bo1(c, m);
        c.V0 = b.ReadU16(c.S1 + 0x4);
        // The low 10 bits of layout halfword +4 become the id at +0x26. The id also indexes a
        // table of 4-byte words at 0x801809F4, whose entry goes to +0x28; for example, id 5 reads
        // 0x80180A08.
        c.V0 = c.V0 & 1023;
        b.WriteU16(c.S0 + 0x26, (ushort) c.V0);
        c.V0 = b.ReadU16(c.S0 + 0x26);
        c.V0 = c.V0 << 2;
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.V0 = b.ReadU32(c.At + 0x9f4); //c.V0 = (Lw) [c.At + 2548]
        b.WriteU32(c.S0 + 0x28, c.V0);

        c.V0 = b.ReadU16(c.S1 + 0x0); //c.V0 = (Lhu) [c.S1 + 0]

        c.V1 = 0x80070000;
        c.V1 = b.ReadU16(c.V1 + 0x308e);

        // Layout x and y become positions relative to the halfwords at 0x8007308E and 0x80073092,
        // wrapping in 16 bits when the layout value is smaller.
        c.V0 = c.V0 - c.V1;
        b.WriteU16(c.S0 + 2, (ushort) c.V0);
        c.V0 = b.ReadU16(c.S1 + 2);
        c.V1 = 0x80070000;
        c.V1 = b.ReadU16(c.V1 + 0x3092);
        c.V0 = c.V0 - c.V1;
        b.WriteU16(c.S0 + 6, (ushort) c.V0);
        c.V0 = b.ReadU16(c.S1 + 8);
        b.WriteU16(c.S0 + 0x30, (ushort) c.V0);
        c.V0 = b.ReadU16(c.S1 + 6);

        // ObjectChange_h param_1[2]
        c.V0 = c.V0 >> 8;
        b.WriteU16(c.S0 + 0x32, (ushort) c.V0);

        c.V0 = b.ReadU16(c.S1 + 4);
        // +0x68 gets bits 10..12 of halfword +4, the three bits just above the id.
        c.V0 = c.V0 >> 10;
        c.V0 = c.V0 & 7;
        b.WriteU16(c.S0 + 0x68, (ushort) c.V0);
        c.RA = b.ReadU32(c.SP + 24);
        c.S1 = b.ReadU32(c.SP + 20);
        c.S0 = b.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Runs the widescreen pre-hook first and skips the original check when PreHook.Run returns
    /// false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void CreateEntityWhenInVerticalRange_bo1(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m))
            return;
        CreateEntityWhenInVerticalRange_bo1_Impl(c, m);
    }

    /// <summary>
    /// Spawns from the layout record in A0 only when its signed y lies within [ref − 64, ref +
    /// 288], inclusive. Here ref is the halfword at 0x80073092, and the lower bound is clamped to
    /// 0; for example, ref 30 gives 0..318 and ref 100 gives 36..388.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void CreateEntityWhenInVerticalRange_bo1_Impl(CpuContext c, IMemory m)
    {
        PSMemory b = (PSMemory) m;

        c.SP = c.SP - 24;

        c.V1 = 0x80070000;
        c.V1 = b.ReadU16(c.V1 + 0x3092);

        c.A1 = c.A0;

        b.WriteU32(c.SP + 16, c.RA);

        c.V0 = c.V1 - 64;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;

        // A negative 16-bit lower bound is replaced by 0.
        if ((int) c.V0 >= 0)
        {
            c.A2 = c.V1 + 288;
        }
        else
        {
            c.A2 = c.V1 + 288;
            c.A0 = 0x0;
        }

        // The layout y and both bounds are compared as sign-extended 16-bit values.
        c.V1 = (uint) (short) b.ReadU16(c.A1 + 2);

        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);

        c.V0 = (uint) ((int) c.V1 < (int) c.V0 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = c.A2 << 16;
        }
        else
        {
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);

            if (c.V0 == 0)
            {
                c.V0 = b.ReadU16(c.A1 + 4);
                // The top three bits of halfword +4 pick the handling. 0x8000 never spawns; 0
                // spawns only into a slot whose +0x26 is zero; 0xA000 always spawns; any other
                // value does nothing.
                c.V1 = c.V0 & 0xe000;
                c.V0 = 32768;

                if (c.V1 == c.V0)
                {
                    c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);

                    // mask and != 0
                    if (c.V0 == 0)
                    {
                        if (c.V1 != 0)
                        {
                            goto block_3;
                        }
                    }
                    else
                    {
                        c.V0 = 40960;

                        if (c.V1 != c.V0)
                        {
                            goto block_3;
                        }

                        goto block_1;
                    }

                    // The slot address is 0x800762D8 + n·188, with n the byte at +6, computed as
                    // (((n·3)·16) − n)·4. For example, n = 2 gives 0x80076450.
                    c.V1 = b.ReadU8(c.A1 + 6);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80070000;
                    c.V1 = c.V1 + 0x62d8;
                    c.A0 = c.V0 + c.V1;
                    // BO1_CreateEntityFromLayout stores the id at +0x26, so a nonzero value there
                    // leaves the slot untouched.
                    c.V0 = b.ReadU16(c.A0 + 0x26);

                    if (c.V0 != 0)
                    {
                        goto block_3;
                    }

                    goto block_2;

                    // Class 0xA000 computes the same slot and fills it without checking +0x26.
                    block_1:

                    c.V0 = b.ReadU8(c.A1 + 6);
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 << 2;
                    c.V0 = 0x80070000;
                    c.V0 = c.V0 + 0x62d8;
                    c.A0 = c.A0 + c.V0;

                    block_2:

                    c.RA = 0x801A735C;
                    // Called with A0 = slot and A1 = layout record.
                    BO1_CreateEntityFromLayout(c, m);
                }
            }
        }

        block_3:

        c.RA = b.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Same pre-hook pattern for the horizontal check: the widescreen hook runs first, and
    /// BO1_CreateEntityWhenInHorizontalRange_Impl runs only when it returns true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void BO1_CreateEntityWhenInHorizontalRange(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m))
            return;
        BO1_CreateEntityWhenInHorizontalRange_Impl(c, m);
    }
}
