/*
 * Per-call update routines that work on entity and drawing-object records in emulated memory
 * through a MIPS-style register context. The record address arrives in A0 and results come back in
 * V0. Each routine saves S0 (and S1 where used) and RA in a stack frame and restores them at a
 * single exit label. func_801C6864_rno2 and RNO2_EntityBloodSplatter switch on the 16-bit step at
 * entity offset 44, advance it themselves and can end with DestroyEntity_rno2.
 * RNO2_EntityBloodSplatter gets two objects from the routine at 0x801CBA58 and keeps their
 * addresses at offsets 140 and 144 for its step 3, while func_801C6F1C keeps its state byte in the
 * record reached through its argument's first word.
 */
using System;
using System.Runtime.CompilerServices;
using double_t = global::System.Double;
using float_t = global::System.Single;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno2 {
    /// <summary>
    /// Runs one call of a multi-step entity: step 0 initialises it and launches it along a
    /// randomised angle, step 1 runs a helper and the animation, and step 4 blinks it for 96 calls
    /// before destroying it; other steps only return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C6864_rno2(CpuContext c, IMemory m) {
        var ram = (PSMemory)m;
        // A 0x20-byte frame saves S1, RA and S0 at 20, 24 and 16, so the entity pointer can stay
        // in S1 across the calls below and everything is restored at l_3.
        c.SP -= 0x20;
        ram.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        ram.WriteU32(c.SP + 24, c.RA);
        ram.WriteU32(c.SP + 16, c.S0);
        // Step number; a value of 1 skips the whole block and goes straight to the helper and
        // animation calls after it.
        c.V1 = ram.ReadU16(c.S1 + 44);
        c.A0 = 1;
        if (c.V1 != c.A0) {
            // Steps of 2 or more continue only when equal to 4 (jump to l_0). Because the step is
            // read as an unsigned halfword, a result below 2 here leaves step 0 as the only value
            // that reaches the initialisation below.
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 4;
                if (c.V1 == c.V0) {
                    goto l_0;
                }
                goto l_3;
            } else if (c.V1 != 0) {
                goto l_3;
            }
            // Step 0: initialise from the table at 0x80180940, set the bytes at 24 and 25, clear
            // the halfword at 60 and OR 0x80002000 into the flag word at 52.
            c.A0 = 0x80180000;
            c.A0 += 0x940;
            c.RA = 0x801C68C4;
            RNO2_InitializeEntity(c, m);
            c.A0 = 2147483648u;
            c.V0 = 16;
            ram.WriteU8(c.S1 + 24, (byte)(c.V0 & 0xFF));
            c.V0 = 4;
            ram.WriteU8(c.S1 + 25, (byte)(c.V0 & 0xFF));
            c.V0 = ram.ReadU32(c.S1 + 52);
            c.V1 = ram.ReadU16(c.S1 + 48);
            c.A0 |= 0x2000;
            ram.WriteU16(c.S1 + 60, 0);
            c.V0 |= c.A0;
            ram.WriteU32(c.S1 + 52, c.V0);
            // A nonzero halfword at 48 skips the launch: offset 86 is cleared and the step jumps
            // straight to 4, so the next call starts the blinking countdown.
            if (c.V1 != 0) {
                c.V0 = 4;
                ram.WriteU16(c.S1 + 86, 0);
                ram.WriteU16(c.S1 + 44, (ushort)(c.V0 & 0xFFFF));
                goto l_3;
            }
            c.RA = 0x801C690C;
            // The random value is masked to 6 bits and scaled by 16, giving r in 0..1008 in steps
            // of 16. A0 becomes -256 - r, and offset 30 receives 256 + r.
            Random_rno2(c, m);
            c.V0 &= 0x3F;
            c.V0 <<= 4;
            c.V1 = 4294967040u;
            c.A0 = c.V1 - c.V0;
            c.S0 = c.A0;
            c.V1 = ram.ReadU16(c.S1 + 20);
            c.V0 = 0 - c.A0;
            // When the halfword at 20 is zero, the angle becomes 0x800 + 256 + r instead of -(256
            // + r). Adding 0x800 is half a turn on the 4096-unit circle rcos and rsin take, so
            // both angles give the same sine and opposite cosines. Example: r = 48 gives 2352 here
            // versus -304 otherwise.
            if (c.V1 == 0) {
                ram.WriteU16(c.S1 + 30, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x800;
                c.S0 = c.V0 - c.A0;
            } else {
                ram.WriteU16(c.S1 + 30, (ushort)(c.V0 & 0xFFFF));
            }
            // The angle is sign-extended from 16 bits, and S0 keeps it across the rcos call for
            // the rsin call.
            c.S0 <<= 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801C6948;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // (v << 3) - v followed by << 3 is v * 56. The scaled cosine goes to offset 8 and the
            // scaled sine to offset 12; a result of 4096 stores 229376.
            c.V1 = c.V0 << 3;
            c.V1 -= c.V0;
            c.V1 <<= 3;
            ram.WriteU32(c.S1 + 8, c.V1);
            c.RA = 0x801C6960;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 3;
            c.V1 -= c.V0;
            c.V1 <<= 3;
            ram.WriteU32(c.S1 + 12, c.V1);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        // Reached by step 1 and by step 0 after the launch, so the launch call also runs
        // func_801BA4BC and the animation table at 0x80181D8C with the entity in A1.
        c.RA = 0x801C6978;
        func_801BA4BC(c, m);
        c.A0 = 0x80180000;
        c.A0 += 0x1D8C;
        c.A1 = c.S1;
        c.RA = 0x801C6988;
        RNO2_AnimateEntity(c, m);
        goto l_3;
        // Step 4: the halfword at 46 is a sub-step. Sub-step 0 loads 96 into offset 128 and moves
        // on to sub-step 1 in the same call, sub-step 1 runs the countdown, and any other value
        // returns. The comparison uses A0, which still holds 1 from the start of the method.
        l_0:
        c.V0 = ram.ReadU16(c.S1 + 46);
        if (c.V0 == 0) {
            c.V1 = 96;
        } else {
            c.V1 = 96;
            if (c.V0 != c.A0) {
                goto l_3;
            }
            goto l_1;
        }
        c.V0 = ram.ReadU16(c.S1 + 46);
        ram.WriteU16(c.S1 + 128, (ushort)(c.V1 & 0xFFFF));
        c.V0++;
        ram.WriteU16(c.S1 + 46, (ushort)(c.V0 & 0xFFFF));
        // Timer parity sets the halfword at 86 to 61 when odd and 0 when even, toggling every
        // call; the first pass, with 96, writes 0.
        l_1:
        c.V0 = ram.ReadU16(c.S1 + 128);
        c.V0 &= 1;
        if (c.V0 == 0) {
            c.V0 = 61;
        } else {
            c.V0 = 61;
            ram.WriteU16(c.S1 + 86, (ushort)(c.V0 & 0xFFFF));
            goto l_2;
        }
        ram.WriteU16(c.S1 + 86, 0);
        l_2:
        c.V0 = ram.ReadU16(c.S1 + 128);
        // The timer is decremented, and only its low 16 bits are tested. Starting from 96, the
        // entity is destroyed on the 96th countdown call.
        c.V0--;
        ram.WriteU16(c.S1 + 128, (ushort)(c.V0 & 0xFFFF));
        c.V0 <<= 16;
        if (c.V0 == 0) {
            c.A0 = c.S1;
            c.RA = 0x801C6A04;
            DestroyEntity_rno2(c, m);
        }
        l_3:
        c.RA = ram.ReadU32(c.SP + 24);
        c.S1 = ram.ReadU32(c.SP + 20);
        c.S0 = ram.ReadU32(c.SP + 16);
        c.SP += 32;
    }
    /// <summary>
    /// Runs one call of a splatter entity. Step 0 initialises it from the table at 0x80180868, and
    /// step 1 picks a record index from a dispatched call. Step 2 sets up two objects, and step 3
    /// animates them until a counter passes 128 and the entity is destroyed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_EntityBloodSplatter(CpuContext c, IMemory m) {
        var ram = (PSMemory)m;
        c.SP -= 0x20;
        ram.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        ram.WriteU32(c.SP + 24, c.RA);
        ram.WriteU32(c.SP + 16, c.S0);
        c.V1 = ram.ReadU16(c.S1 + 44);
        c.V0 = 1;
        if (c.V1 != c.V0) {
            // As above, only step 0 reaches the initialisation; 2 and 3 jump to l_0 and l_3, and
            // anything else returns.
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    goto l_0;
                }
                c.V0 = 3;
                if (c.V1 == c.V0) {
                    goto l_3;
                }
                goto l_5;
            } else if (c.V1 != 0) {
                goto l_5;
            }
            c.A0 = 0x80180000;
            c.A0 += 0x868;
            c.RA = 0x801C6A84;
            RNO2_InitializeEntity(c, m);
            goto l_5;
        }
        // Step 1: the function pointer stored at 0x8003C7B8 is called with A0 = 4 and A1 = 8. Its
        // result, sign-extended from 16 bits, is an index, and -1 destroys the entity at once.
        c.A0 = 4;
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 14408);
        c.A1 = 8;
        c.RA = 0x801C6AA4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 <<= 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A1 == c.V0) {
            c.V0 = c.A1 << 1;
            goto l_4;
        }
        // Shift-and-add computes index * 52 (2a, 3a, 12a, 13a, 52a), so the record is at
        // 0x80086FEC + 52 * index; index 2 gives 0x80087054.
        c.V0 = c.A1 << 1;
        c.V0 += c.A1;
        c.V0 <<= 2;
        c.V0 += c.A1;
        c.V0 <<= 2;
        c.V1 = 0x80080000;
        c.V1 += 0x6FEC;
        c.S0 = c.V0 + c.V1;
        c.A0 = ram.ReadU16(c.S1 + 44);
        c.V0 = ram.ReadU32(c.S1 + 52);
        c.V1 = 8388608u;
        // The index goes to offset 100 and the record address to 124, where step 2 reads it back.
        // Bit 0x800000 is set in the flags at 52, and the step advances to 2.
        ram.WriteU32(c.S1 + 100, c.A1);
        ram.WriteU32(c.S1 + 124, c.S0);
        c.A0++;
        c.V0 |= c.V1;
        ram.WriteU32(c.S1 + 52, c.V0);
        ram.WriteU16(c.S1 + 44, (ushort)(c.A0 & 0xFFFF));
        goto l_5;
        // Step 2: the routine at 0x801CBA58 is called with the record from offset 124 and A1 = 2,
        // and a zero result skips this object's setup. The returned object's first word points to
        // a second record, whose fields are written through repeated loads of that word.
        l_0:
        c.A0 = ram.ReadU32(c.S1 + 124);
        c.A1 = 2;
        c.RA = 0x801C6B08;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CBA58u);
        c.S0 = c.V0;
        if (c.S0 != 0) {
            c.A0 = c.S0;
            ram.WriteU32(c.S1 + 140, c.S0);
            c.RA = 0x801C6B1C;
            RNO2_UnkPolyFunc2(c, m);
            c.V1 = 48;
            ram.WriteU8(c.S0 + 13, (byte)(c.V1 & 0xFF));
            ram.WriteU8(c.S0 + 37, (byte)(c.V1 & 0xFF));
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = 26;
            ram.WriteU16(c.S0 + 26, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 439;
            ram.WriteU16(c.S0 + 14, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 80;
            ram.WriteU8(c.S0 + 12, (byte)(c.V0 & 0xFF));
            ram.WriteU8(c.S0 + 24, (byte)(c.V0 & 0xFF));
            c.V0 = 64;
            ram.WriteU8(c.S0 + 36, (byte)(c.V0 & 0xFF));
            ram.WriteU8(c.S0 + 48, (byte)(c.V0 & 0xFF));
            ram.WriteU8(c.S0 + 25, (byte)(c.V0 & 0xFF));
            ram.WriteU8(c.S0 + 49, (byte)(c.V0 & 0xFF));
            c.V0 = 96;
            ram.WriteU8(c.V1 + 42, (byte)(c.V0 & 0xFF));
            c.V1 = ram.ReadU32(c.S0);
            // Entity halfwords at 2 and 6 are copied to the pointed record's offsets 20 and 10.
            c.V0 = ram.ReadU16(c.S1 + 2);
            ram.WriteU16(c.V1 + 20, (ushort)(c.V0 & 0xFFFF));
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = ram.ReadU16(c.S1 + 6);
            ram.WriteU16(c.V1 + 10, (ushort)(c.V0 & 0xFFFF));
            c.V0 = ram.ReadU32(c.S0);
            c.V1 = 16;
            ram.WriteU16(c.V0 + 28, (ushort)(c.V1 & 0xFFFF));
            c.V0 = ram.ReadU32(c.S0);
            ram.WriteU16(c.V0 + 30, (ushort)(c.V1 & 0xFFFF));
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = 4294942720u;
            ram.WriteU32(c.V1 + 16, c.V0);
            // The entity's halfword at 20 picks the sign. Nonzero writes +40960 to offset 12 and
            // +512 to 26 and adds 4 to 20; zero writes -40960 (0xFFFF6000) and -512 and subtracts
            // 4.
            c.V0 = ram.ReadU16(c.S1 + 20);
            if (c.V0 == 0) {
                c.V0 = 40960;
            } else {
                c.V0 = 40960;
                c.V1 = ram.ReadU32(c.S0);
                ram.WriteU32(c.V1 + 12, c.V0);
                c.V1 = ram.ReadU32(c.S0);
                c.V0 = 512;
                ram.WriteU16(c.V1 + 26, (ushort)(c.V0 & 0xFFFF));
                c.V1 = ram.ReadU32(c.S0);
                c.V0 = ram.ReadU16(c.V1 + 20);
                c.V0 += 4;
                goto l_1;
            }
            c.V1 = 4294901760u;
            c.V0 = ram.ReadU32(c.S0);
            c.V1 |= 24576;
            ram.WriteU32(c.V0 + 12, c.V1);
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = 4294966784u;
            ram.WriteU16(c.V1 + 26, (ushort)(c.V0 & 0xFFFF));
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = ram.ReadU16(c.V1 + 20);
            c.V0 -= 4;
            l_1:
            ram.WriteU16(c.V1 + 20, (ushort)(c.V0 & 0xFFFF));
            // Each object gets 6 at offset 50 and the entity's halfword at 36 plus 2 at offset 38.
            c.V0 = ram.ReadU16(c.S1 + 36);
            c.V1 = 6;
            ram.WriteU16(c.S0 + 50, (ushort)(c.V1 & 0xFFFF));
            c.V0 += 2;
            ram.WriteU16(c.S0 + 38, (ushort)(c.V0 & 0xFFFF));
        }
        // The second object comes from the same record and call. It gets 8 and 16 at offsets 28
        // and 30, 128 at 42 and -32768 at 16. Offsets 12 and 26 follow the same sign rule with
        // ±49152 and ±512, but offset 20 is not shifted.
        c.A0 = ram.ReadU32(c.S1 + 124);
        c.A1 = 2;
        c.RA = 0x801C6C38;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CBA58u);
        c.S0 = c.V0;
        if (c.S0 != 0) {
            c.A0 = c.S0;
            ram.WriteU32(c.S1 + 144, c.S0);
            c.RA = 0x801C6C4C;
            RNO2_UnkPolyFunc2(c, m);
            c.V1 = 64;
            ram.WriteU8(c.S0 + 25, (byte)(c.V1 & 0xFF));
            ram.WriteU8(c.S0 + 49, (byte)(c.V1 & 0xFF));
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = 26;
            ram.WriteU16(c.S0 + 26, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 439;
            ram.WriteU16(c.S0 + 14, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 32;
            ram.WriteU8(c.S0 + 12, (byte)(c.V0 & 0xFF));
            ram.WriteU8(c.S0 + 24, (byte)(c.V0 & 0xFF));
            ram.WriteU8(c.S0 + 36, 0);
            ram.WriteU8(c.S0 + 48, 0);
            ram.WriteU8(c.S0 + 13, (byte)(c.V0 & 0xFF));
            ram.WriteU8(c.S0 + 37, (byte)(c.V0 & 0xFF));
            c.V0 = ram.ReadU16(c.S1 + 2);
            ram.WriteU16(c.V1 + 20, (ushort)(c.V0 & 0xFFFF));
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = ram.ReadU16(c.S1 + 6);
            ram.WriteU16(c.V1 + 10, (ushort)(c.V0 & 0xFFFF));
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = 8;
            ram.WriteU16(c.V1 + 28, (ushort)(c.V0 & 0xFFFF));
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = 16;
            ram.WriteU16(c.V1 + 30, (ushort)(c.V0 & 0xFFFF));
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = 128;
            ram.WriteU8(c.V1 + 42, (byte)(c.V0 & 0xFF));
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = 4294934528u;
            ram.WriteU32(c.V1 + 16, c.V0);
            c.V0 = ram.ReadU16(c.S1 + 20);
            if (c.V0 == 0) {
                c.V0 = 0xC000;
            } else {
                c.V0 = 49152;
                c.V1 = ram.ReadU32(c.S0);
                ram.WriteU32(c.V1 + 12, c.V0);
                c.V1 = ram.ReadU32(c.S0);
                c.V0 = 512;
                goto l_2;
            }
            c.V1 = 4294901760u;
            c.V0 = ram.ReadU32(c.S0);
            c.V1 |= 16384;
            ram.WriteU32(c.V0 + 12, c.V1);
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = 4294966784u;
            l_2:
            ram.WriteU16(c.V1 + 26, (ushort)(c.V0 & 0xFFFF));
            c.V0 = ram.ReadU16(c.S1 + 36);
            c.V1 = 6;
            ram.WriteU16(c.S0 + 50, (ushort)(c.V1 & 0xFFFF));
            c.V0 += 2;
            ram.WriteU16(c.S0 + 38, (ushort)(c.V0 & 0xFFFF));
        }
        // The step advances to 3 whether or not either object was obtained.
        c.V0 = ram.ReadU16(c.S1 + 44);
        c.V0++;
        ram.WriteU16(c.S1 + 44, (ushort)(c.V0 & 0xFFFF));
        goto l_5;
        // Step 3 updates the object saved at 140. An odd low bit of the word at 0x8003C998 writes
        // 439 to offset 14 and grows offsets 28 and 30 by one; an even bit writes 365 with no
        // growth.
        l_3:
        c.S0 = ram.ReadU32(c.S1 + 140);
        c.A0 = c.S0;
        c.RA = 0x801C6D4C;
        RNO2_UnkPrimHelper(c, m);
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 13928);
        c.V0 &= 1;
        if (c.V0 == 0) {
            c.V0 = 365;
        } else {
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = ram.ReadU16(c.V1 + 28);
            c.V0++;
            ram.WriteU16(c.V1 + 28, (ushort)(c.V0 & 0xFFFF));
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = ram.ReadU16(c.V1 + 30);
            c.V0++;
            ram.WriteU16(c.V1 + 30, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 439;
        }
        ram.WriteU16(c.S0 + 14, (ushort)(c.V0 & 0xFFFF));
        // Offset 16 rises by 3072 per call, so it goes from -24576 to 0 after 8 calls. Offset 26
        // moves 24 further from zero in the direction its sign was set in step 2.
        c.V0 = ram.ReadU32(c.S0);
        c.V1 = ram.ReadU32(c.V0 + 16);
        c.V1 += 3072;
        ram.WriteU32(c.V0 + 16, c.V1);
        c.V0 = ram.ReadU16(c.S1 + 20);
        if (c.V0 == 0) {
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = ram.ReadU16(c.V1 + 26);
            c.V0 -= 24;
        } else {
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = ram.ReadU16(c.V1 + 26);
            c.V0 += 24;
        }
        ram.WriteU16(c.V1 + 26, (ushort)(c.V0 & 0xFFFF));
        // The byte at 42 drops by 2, since adding 254 wraps in 8 bits; from 96 it reaches 0 after
        // 48 calls. When RNO2_UpdateAnimation with the table at 0x80181EE8 returns 0, the object
        // is passed to func_801CBC90.
        c.V1 = ram.ReadU32(c.S0);
        c.A0 = 0x80180000;
        c.A0 += 0x1EE8;
        c.V0 = ram.ReadU8(c.V1 + 42);
        c.A1 = c.S0;
        c.V0 += 254;
        ram.WriteU8(c.V1 + 42, (byte)(c.V0 & 0xFF));
        c.RA = 0x801C6E18;
        RNO2_UpdateAnimation(c, m);
        if (c.V0 == 0) {
            c.A0 = c.S0;
            c.RA = 0x801C6E28;
            func_801CBC90(c, m);
        }
        // For the object saved at 144, offsets 28 and 30 grow by 2, but once its byte at 19 is 4
        // or more, the halfword at 30 is held at 16.
        c.S0 = ram.ReadU32(c.S1 + 144);
        c.A0 = c.S0;
        c.RA = 0x801C6E34;
        RNO2_UnkPrimHelper(c, m);
        c.V1 = ram.ReadU32(c.S0);
        c.V0 = ram.ReadU16(c.V1 + 28);
        c.V0 += 2;
        ram.WriteU16(c.V1 + 28, (ushort)(c.V0 & 0xFFFF));
        c.V1 = ram.ReadU32(c.S0);
        c.V0 = ram.ReadU16(c.V1 + 30);
        c.V0 += 2;
        ram.WriteU16(c.V1 + 30, (ushort)(c.V0 & 0xFFFF));
        c.V0 = ram.ReadU8(c.S0 + 19);
        c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = 16;
        } else {
            c.V0 = 16;
            c.V1 = ram.ReadU32(c.S0);
            ram.WriteU16(c.V1 + 30, (ushort)(c.V0 & 0xFFFF));
        }
        // Its byte at 42 drops by 3, and any result of 241 or more is set to 0. Starting from 128,
        // only a wrap below zero produces such a value: 128 reaches 2 after 42 calls, then 255 is
        // caught and the byte stays 0.
        c.V0 = ram.ReadU32(c.S0);
        c.V1 = ram.ReadU8(c.V0 + 42);
        c.V1 += 253;
        ram.WriteU8(c.V0 + 42, (byte)(c.V1 & 0xFF));
        c.V1 = ram.ReadU32(c.S0);
        c.V0 = ram.ReadU8(c.V1 + 42);
        c.V0 = (uint)(c.V0 < 241 ? 1 : 0);
        if (c.V0 == 0) {
            ram.WriteU8(c.V1 + 42, 0);
        }
        c.A0 = 0x80180000;
        c.A0 += 0x1F00;
        c.A1 = c.S0;
        c.RA = 0x801C6ECC;
        RNO2_UpdateAnimation(c, m);
        if (c.V0 == 0) {
            c.A0 = c.S0;
            c.RA = 0x801C6EDC;
            func_801CBC90(c, m);
        }
        // The halfword at 128 counts step-3 calls. Its old value, sign-extended, is compared with
        // 129, and the incremented value is stored either way. If it starts at 0, the 130th call
        // sees 129 and falls through to the destroy.
        c.V0 = ram.ReadU16(c.S1 + 128);
        c.V1 = c.V0 + 1;
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 129 ? 1 : 0);
        if (c.V0 != 0) {
            ram.WriteU16(c.S1 + 128, (ushort)(c.V1 & 0xFFFF));
            goto l_5;
        }
        ram.WriteU16(c.S1 + 128, (ushort)(c.V1 & 0xFFFF));
        // Also reached from step 1 when the index call returns -1.
        l_4:
        c.A0 = c.S1;
        c.RA = 0x801C6F04;
        DestroyEntity_rno2(c, m);
        l_5:
        c.RA = ram.ReadU32(c.SP + 24);
        c.S1 = ram.ReadU32(c.SP + 20);
        c.S0 = ram.ReadU32(c.SP + 16);
        c.SP += 32;
    }
    /// <summary>
    /// Updates one drawing object passed in A0, whose first word points to a record with a state
    /// byte at 36. State 0 sets up colours, size and position from the entity whose address is
    /// stored at 0x8006C3B8, then moves to state 1. State 1 advances the object on each call, and
    /// other states return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C6F1C(CpuContext c, IMemory m) {
        var ram = (PSMemory)m;
        c.SP -= 0x18;
        ram.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 20, c.RA);
        // The state byte lives in the pointed record; the object's own byte at 36 is a separate
        // field written below.
        c.V0 = ram.ReadU32(c.S0);
        c.V1 = ram.ReadU8(c.V0 + 36);
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 != c.V0) {
                goto l_1;
            }
            goto l_0;
        }
        c.V0 = 18;
        ram.WriteU16(c.S0 + 26, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 365;
        ram.WriteU16(c.S0 + 14, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 80;
        ram.WriteU8(c.S0 + 12, (byte)(c.V0 & 0xFF));
        // The bytes just written at 12 and 24 (80 and 96) are read back and copied to 36 and 48.
        c.V1 = ram.ReadU8(c.S0 + 12);
        c.V0 = 96;
        ram.WriteU8(c.S0 + 24, (byte)(c.V0 & 0xFF));
        c.A0 = ram.ReadU8(c.S0 + 24);
        c.V0 = 239;
        ram.WriteU8(c.S0 + 25, (byte)(c.V0 & 0xFF));
        ram.WriteU8(c.S0 + 13, (byte)(c.V0 & 0xFF));
        c.V0 = 255;
        ram.WriteU8(c.S0 + 49, (byte)(c.V0 & 0xFF));
        ram.WriteU8(c.S0 + 37, (byte)(c.V0 & 0xFF));
        c.V0 = ram.ReadU32(c.S0);
        ram.WriteU8(c.S0 + 36, (byte)(c.V1 & 0xFF));
        c.V1 = 16;
        ram.WriteU8(c.S0 + 48, (byte)(c.A0 & 0xFF));
        ram.WriteU16(c.V0 + 28, (ushort)(c.V1 & 0xFFFF));
        c.V0 = ram.ReadU32(c.S0);
        ram.WriteU16(c.V0 + 30, (ushort)(c.V1 & 0xFFFF));
        // The entity's halfwords at 2 and 6 give the record's offsets 20 and 10. That entity's
        // halfword at 20 then shifts offset 20 by +8 when zero, or by -8 otherwise.
        c.V1 = 0x80070000;
        c.V1 = ram.ReadU32(c.V1 - 15432);
        c.A0 = ram.ReadU32(c.S0);
        c.V0 = ram.ReadU16(c.V1 + 2);
        ram.WriteU16(c.A0 + 20, (ushort)(c.V0 & 0xFFFF));
        c.A0 = ram.ReadU32(c.S0);
        c.V0 = ram.ReadU16(c.V1 + 6);
        ram.WriteU16(c.A0 + 10, (ushort)(c.V0 & 0xFFFF));
        c.V0 = ram.ReadU16(c.V1 + 20);
        if (c.V0 == 0) {
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = ram.ReadU16(c.V1 + 20);
            c.V0 += 8;
        } else {
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = ram.ReadU16(c.V1 + 20);
            c.V0 -= 8;
        }
        ram.WriteU16(c.V1 + 20, (ushort)(c.V0 & 0xFFFF));
        // The record's own byte at 40 chooses +16384 (nonzero) or -16384 for offset 12; offset 16
        // starts at -131072.
        c.V1 = ram.ReadU32(c.S0);
        c.V0 = ram.ReadU8(c.V1 + 40);
        if (c.V0 == 0) {
            c.V0 = 4294950912u;
        } else {
            c.V0 = 16384;
        }
        ram.WriteU32(c.V1 + 12, c.V0);
        c.V1 = ram.ReadU32(c.S0);
        c.V0 = 4294836224u;
        ram.WriteU32(c.V1 + 16, c.V0);
        c.V1 = ram.ReadU32(c.S0);
        c.V0 = 128;
        ram.WriteU8(c.V1 + 42, (byte)(c.V0 & 0xFF));
        // Offset 38 is set one above that entity's halfword at 36. Setting the state byte to 1
        // ends setup without an update in this call.
        c.V0 = 0x80070000;
        c.V0 = ram.ReadU32(c.V0 - 15432);
        c.V0 = ram.ReadU16(c.V0 + 36);
        c.V1 = 2;
        ram.WriteU16(c.S0 + 50, (ushort)(c.V1 & 0xFFFF));
        c.V1 = ram.ReadU32(c.S0);
        c.V0++;
        ram.WriteU16(c.S0 + 38, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 1;
        ram.WriteU8(c.V1 + 36, (byte)(c.V0 & 0xFF));
        goto l_1;
        // State 1: offset 16 rises by 8192 per call, and once the signed value exceeds 131072 the
        // object is passed to func_801CBC90. Starting from -131072, that first happens on the 33rd
        // call.
        l_0:
        c.A0 = c.S0;
        c.RA = 0x801C7088;
        RNO2_UnkPrimHelper(c, m);
        c.V1 = ram.ReadU32(c.S0);
        c.V0 = ram.ReadU32(c.V1 + 16);
        c.V0 += 8192;
        ram.WriteU32(c.V1 + 16, c.V0);
        c.V0 = ram.ReadU32(c.S0);
        c.V1 = ram.ReadU32(c.V0 + 16);
        c.V0 = 131072u;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0) {
            c.A0 = c.S0;
            c.RA = 0x801C70C4;
            func_801CBC90(c, m);
        }
        l_1:
        c.RA = ram.ReadU32(c.SP + 20);
        c.S0 = ram.ReadU32(c.SP + 16);
        c.SP += 24;
    }
}
