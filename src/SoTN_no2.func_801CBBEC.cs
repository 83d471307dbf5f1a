/*
 * Entity update routines that work on an emulated CPU register context and memory. They reach
 * entity slots as a base plus a signed 16-bit index times 188, which the code builds as index*3,
 * then *16, minus the index, then *4. EntityGurkhaWeapon_no2 takes the entity pointer in A0, picks
 * its behaviour from a jump table indexed by the step halfword at offset 44, and advances that
 * step as each phase ends. Several phases walk zero-terminated halfword index lists to spawn, link
 * and place child slots, and one phase calls func_801D0A00_no2 and func_801D0B40_no2 on every
 * tick. func_801CBBEC and func_801CBCC4 push no stack frame: they need S1 to hold a base entity
 * and a 136-byte frame with RA and S0–S4 saved at SP+112..132, which they restore and release.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled
{
    public static partial class SoTN_no2
    {
        /// <summary>
        /// Walks the zero-terminated list of signed halfword slot indices at 0x801827C0. Each
        /// listed slot at S1 + index*188 gets step 24, with its halfwords 46 and 60 cleared. The
        /// base entity in S1 is then updated itself: word 12 becomes 0xFFFE0000, bit 31 of word 52
        /// is set, halfword 60 is cleared and halfword 46 is incremented. After that it moves and
        /// may play a sound.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CBBEC(CpuContext c, IMemory m)
        {
            PSMemory psmem = (PSMemory)m;
    // 0x80180000 + 10176 = 0x801827C0. S2 steps through the list two bytes at a time.
    c.S2 = 0x80180000;
    c.S2 += 10176;
    // V0 is the sign-extended entry and serves only for the zero test. V1 keeps it zero-extended
    // so the loop can sign-extend it with a shift pair.
    c.V0 = (uint)(short)psmem.ReadU16((uint)(c.S2));
    c.V1 = psmem.ReadU16((uint)(c.S2));
    // If the first entry is zero, the list is empty and the code goes straight to the base-entity
    // update.
    if (c.V0 == 0) {
        c.A0 = 24;
    }
    else {
        c.A0 = 24;
        c.V0 = c.V1 << 16;
        do {
            Interrupts.Poll(c, m);
            // Shifting up 16 and then arithmetically down 16 sign-extends the entry. The adds and
            // shifts that follow give index*188: for 3, 6+3=9, then 144, then 141, then 564.
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 <<= 4;
            c.V1 -= c.V0;
            c.V1 <<= 2;
            c.S0 = (uint)(c.S1 + c.V1);
            // The pointer advances before the next read, so the loop stops on the entry after the
            // last processed one, which is the zero terminator.
            c.S2 += 2;
            psmem.WriteU16((uint)(c.S0 + 44), (ushort)(c.A0));
            psmem.WriteU16((uint)(c.S0 + 46), 0);
            psmem.WriteU16((uint)(c.S0 + 60), 0);
            c.V0 = (uint)(short)psmem.ReadU16((uint)(c.S2));
            c.V1 = psmem.ReadU16((uint)(c.S2));
            if (c.V0 == 0) {
                break;
            }
            c.V0 = c.V1 << 16;
        } while (true);
        c.V0 = c.V1 << 16;
    }
    // Halfword 46 is read before the other stores and written back plus one at the end. Bit 31 of
    // word 52 is OR-ed in, and the rest of that word is kept.
    c.A0 = psmem.ReadU16((uint)(c.S1 + 46));
    c.V0 = 0xFFFE0000;
    psmem.WriteU32((uint)(c.S1 + 12), c.V0);
    c.V0 = psmem.ReadU32((uint)(c.S1 + 52));
    c.V1 = 0x80000000;
    psmem.WriteU16((uint)(c.S1 + 60), 0);
    c.A0 += 1;
    c.V0 |= c.V1;
    psmem.WriteU32((uint)(c.S1 + 52), c.V0);
    psmem.WriteU16((uint)(c.S1 + 46), (ushort)(c.A0));
    // MoveEntity_no2 runs after word 12 is set. Word 12 is then read again and raised by 12288, so
    // if it still holds 0xFFFE0000 the result is 0xFFFE3000.
    c.RA = 0x801CBC74;
    MoveEntity_no2(c, m);
    c.V0 = psmem.ReadU32((uint)(c.S1 + 12));
    c.V1 = 0x80040000;
    c.V1 = psmem.ReadU32((uint)(c.V1 - 13928));
    c.V0 = c.V0 + 12288;
    // The word at 0x8003C998 (0x80040000 - 13928) gates the sound. Only when its low three bits
    // are zero, as for 0, 8 or 16, is 0x801B8714 called.
    c.V1 &= 7;
    if (c.V1 != 0) {
        psmem.WriteU32((uint)(c.S1 + 12), c.V0);
    }
    else {
        psmem.WriteU32((uint)(c.S1 + 12), c.V0);
        c.RA = 0x801CBC98;
        Dispatcher.Call(c, m, 0x801B8714);
        // Bit 0 of the value returned in V0 picks the sound for PlaySfxPositional_no2: 0x65B when
        // set, 0x657 when clear.
        c.V0 &= 1;
        if (c.V0 != 0) {
            c.A0 = 0x65B;
            c.RA = 0x801CBCAC;
            PlaySfxPositional_no2(c, m);
        }
        else {
            c.A0 = 0x657;
            c.RA = 0x801CBCBC;
            PlaySfxPositional_no2(c, m);
        }
    }
    // Reloads the registers the enclosing frame saved and pops its 136 bytes, so the caller's
    // frame layout must match exactly.
    c.RA = psmem.ReadU32((uint)(c.SP + 132));
    c.S4 = psmem.ReadU32((uint)(c.SP + 128));
    c.S3 = psmem.ReadU32((uint)(c.SP + 124));
    c.S2 = psmem.ReadU32((uint)(c.SP + 120));
    c.S1 = psmem.ReadU32((uint)(c.SP + 116));
    c.S0 = psmem.ReadU32((uint)(c.SP + 112));
    c.SP += 136;
    return;
        }


        /// <summary>
        /// Copies the base entity's halfword at offset 20 into every slot named by the index list
        /// at 0x801827C0, and clears byte 168 of each. It then stores the base entity's halfwords
        /// 176 and 180, zero-extended to words, at 0x8006C388 and 0x8006C390.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CBCC4(CpuContext c, IMemory m)
        {
            PSMemory psmem = (PSMemory)m;
    c.S2 = 0x80180000;
    c.S2 += 10176;
    c.V0 = (uint)(short)psmem.ReadU16((uint)(c.S2));
    c.V1 = psmem.ReadU16((uint)(c.S2));
    // The test uses the sign-extended copy, so a zero entry ends the walk and an empty list
    // touches no slots.
    while (c.V0 != 0) {
        Interrupts.Poll(c, m);
        // V1 holds the entry zero-extended. The shift pair sign-extends it before it is multiplied
        // by 188, as in func_801CBBEC.
        c.V1 <<= 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 4;
        c.V0 -= c.V1;
        c.V0 <<= 2;
        c.S0 = (uint)(c.S1 + c.V0);
        c.V0 = psmem.ReadU16((uint)(c.S1 + 20));
        c.S2 += 2;
        psmem.WriteU8((uint)(c.S0 + 168), 0);
        psmem.WriteU16((uint)(c.S0 + 20), (ushort)(c.V0));
        c.V0 = (uint)(short)psmem.ReadU16((uint)(c.S2));
        c.V1 = psmem.ReadU16((uint)(c.S2));
    }
    c.V0 = psmem.ReadU16((uint)(c.S1 + 176));
    c.At = 0x80070000;
    psmem.WriteU32((uint)(c.At - 15480), c.V0);
    c.V0 = psmem.ReadU16((uint)(c.S1 + 180));
    c.At = 0x80070000;
    psmem.WriteU32((uint)(c.At - 15472), c.V0);
    // Restores RA and S0–S4 from the caller's 136-byte frame and releases it. There is no explicit
    // return, so control simply leaves the method.
    c.RA = psmem.ReadU32((uint)(c.SP + 132));
    c.S4 = psmem.ReadU32((uint)(c.SP + 128));
    c.S3 = psmem.ReadU32((uint)(c.SP + 124));
    c.S2 = psmem.ReadU32((uint)(c.SP + 120));
    c.S1 = psmem.ReadU32((uint)(c.SP + 116));
    c.S0 = psmem.ReadU32((uint)(c.SP + 112));
    c.SP += 136;
        }
        

        /// <summary>
        /// Per-tick handler for the entity whose pointer arrives in A0 and stays in S2 for the
        /// whole method. It saves S0–S2 and RA in a 32-byte frame, then dispatches on the step
        /// halfword at offset 44. Steps 0–24 load a code address from the word table at 0x801B3378
        /// + step*4 and switch on it. Steps 25 and above only restore the frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGurkhaWeapon_no2(CpuContext c, IMemory m)
        {
            PSMemory psmem = (PSMemory)m;
    c.SP -= 32;
    psmem.WriteU32((uint)(c.SP + 24), c.S2);
    c.S2 = c.A0;
    psmem.WriteU32((uint)(c.SP + 28), c.RA);
    psmem.WriteU32((uint)(c.SP + 20), c.S1);
    psmem.WriteU32((uint)(c.SP + 16), c.S0);
    c.V1 = psmem.ReadU16((uint)(c.S2 + 44));
    // The compare is unsigned, so a step of 25 or more skips the table and goes straight to the
    // epilogue.
    c.V0 = (uint)(c.V1 < 25 ? 1 : 0);
    if (c.V0 == 0) {
        c.V0 = c.V1 << 2;
    }
    else {
        c.V0 = c.V1 << 2;
        c.At = 0x801B0000;
        c.At += c.V0;
        c.V0 = psmem.ReadU32((uint)(c.At + 13176));
        uint target = c.V0;
        switch (target) {
            // Setup phase: calls InitializeEntity_no2 with the descriptor at 0x8018094C, then sets
            // bytes 70 and 71 to 8 and bit 2 of byte 25. Byte 25 is read after the initializer, so
            // its changes are kept.
            case 0x801CBD94:
                c.A0 = 0x80180000;
                c.A0 += 2380;
                c.RA = 0x801CBDA4;
                InitializeEntity_no2(c, m);
                c.V0 = psmem.ReadU8((uint)(c.S2 + 25));
                c.V1 = 8;
                psmem.WriteU8((uint)(c.S2 + 70), (byte)(c.V1));
                psmem.WriteU8((uint)(c.S2 + 71), (byte)(c.V1));
                c.V0 |= 4;
                psmem.WriteU8((uint)(c.S2 + 25), (byte)(c.V0));
                break;
            case 0x801CBDC0:
                // Aiming phase: the halfword at 156 is copied into 30 and, sign-extended, serves
                // as the angle for rsin and rcos.
                c.V0 = psmem.ReadU16((uint)(c.S2 + 156));
                c.S0 = c.V0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                psmem.WriteU16((uint)(c.S2 + 30), (ushort)(c.V0));
                c.RA = 0x801CBDDC;
                SoTN_main.rsin(c, m);
                c.A0 = c.S0;
                // The shift by 8 is logical, but a negative sine still yields the correct low 16
                // bits, since only a halfword is stored.
                c.V0 >>= 8;
                psmem.WriteU16((uint)(c.S2 + 16), (ushort)(c.V0));
                c.RA = 0x801CBDEC;
                SoTN_main.rcos(c, m);
                // Halfword 18 gets -(cos*16) >> 12, which is -cos/256 rounded down. For a cosine
                // of 4096 that is -65536 >> 12 = -16.
                c.V0 <<= 4;
                c.V0 = (uint)(0 - c.V0);
                c.V1 = psmem.ReadU8((uint)(c.S2 + 140));
                c.V0 = (uint)((int)c.V0 >> 12);
                // This phase advances the step only when byte 140 is nonzero. Otherwise it repeats
                // next tick with a fresh angle from offset 156.
                if (c.V1 == 0) {
                    psmem.WriteU16((uint)(c.S2 + 18), (ushort)(c.V0));
                    break;
                }
                psmem.WriteU16((uint)(c.S2 + 18), (ushort)(c.V0));
                c.V0 = psmem.ReadU16((uint)(c.S2 + 44));
                c.V0 += 1;
                psmem.WriteU16((uint)(c.S2 + 44), (ushort)(c.V0));
                break;
            case 0x801CBE18:
            case 0x801CBE40:
                // Entering at the first label happens once. Word 8 becomes +0x80000 when halfword
                // 20 is nonzero and -0x80000 (0xFFF80000) when it is zero, and the step advances
                // so later ticks enter at the second label.
                if (target == 0x801CBE18) {
                    c.V0 = psmem.ReadU16((uint)(c.S2 + 20));
                    if (c.V0 != 0) {
                        c.V0 = 0x80000;
                    }
                    else {
                        c.V0 = 0x80000;
                        c.V0 = 0xFFF80000;
                    }
                    psmem.WriteU32((uint)(c.S2 + 8), c.V0);
                    c.V0 = psmem.ReadU16((uint)(c.S2 + 44));
                    c.V0 += 1;
                    psmem.WriteU16((uint)(c.S2 + 44), (ushort)(c.V0));
                }
                c.RA = 0x801CBE48;
                MoveEntity_no2(c, m);
                // Each tick turns the angle at 30 down by 256 and mirrors it into 156. It writes
                // -192 (0xFFFFFF40 truncated to 0xFF40) to 166, then recomputes 16 and 18 from the
                // new angle as in the aiming phase.
                c.V1 = psmem.ReadU16((uint)(c.S2 + 30));
                c.V1 -= 256;
                psmem.WriteU16((uint)(c.S2 + 30), (ushort)(c.V1));
                c.S0 = (uint)(short)psmem.ReadU16((uint)(c.S2 + 30));
                c.V0 = 0xFFFFFF40;
                psmem.WriteU16((uint)(c.S2 + 166), (ushort)(c.V0));
                psmem.WriteU16((uint)(c.S2 + 156), (ushort)(c.V1));
                c.A0 = c.S0;
                c.RA = 0x801CBE70;
                SoTN_main.rsin(c, m);
                c.A0 = c.S0;
                c.V0 >>= 8;
                psmem.WriteU16((uint)(c.S2 + 16), (ushort)(c.V0));
                c.RA = 0x801CBE80;
                SoTN_main.rcos(c, m);
                c.V0 <<= 4;
                c.V0 = (uint)(0 - c.V0);
                c.V1 = psmem.ReadU16((uint)(c.S2 + 20));
                c.V0 = (uint)((int)c.V0 >> 12);
                // Word 8 is pushed by 16384 toward the opposite sign of where it started: from
                // +0x80000 (halfword 20 nonzero) it falls, and from -0x80000 it rises.
                if (c.V1 == 0) {
                    psmem.WriteU16((uint)(c.S2 + 18), (ushort)(c.V0));
                    c.V0 = psmem.ReadU32((uint)(c.S2 + 8));
                    c.V0 += 16384;
                }
                else {
                    psmem.WriteU16((uint)(c.S2 + 18), (ushort)(c.V0));
                    c.V0 = psmem.ReadU32((uint)(c.S2 + 8));
                    c.V0 -= 16384;
                }
                psmem.WriteU32((uint)(c.S2 + 8), c.V0);
                // Sound 0x625 plays only when the low four bits of the word at 0x8003C998 are
                // zero.
                c.V0 = 0x80040000;
                c.V0 = psmem.ReadU32((uint)(c.V0 - 13928));
                c.V0 &= 15;
                if (c.V0 == 0) {
                    c.A0 = 0x625;
                    c.RA = 0x801CBED4;
                    PlaySfxPositional_no2(c, m);
                }
                // The swing ends when |word 8| equals 0x80000 again. The first tick already moved
                // it by 16384, so if nothing else changes word 8 this happens after 0x100000 /
                // 0x4000 = 64 ticks, at the opposite extreme. Byte 140 is then cleared and the
                // step is reset to 1.
                c.V0 = psmem.ReadU32((uint)(c.S2 + 8));
                c.V1 = 0x80000;
                if ((int)c.V0 < 0) {
                    c.V0 = (uint)(0 - c.V0);
                }
                if (c.V0 != c.V1) {
                    c.V0 = 1;
                }
                else {
                    c.V0 = 1;
                    psmem.WriteU8((uint)(c.S2 + 140), (byte)(0));
                    psmem.WriteU16((uint)(c.S2 + 44), (ushort)(c.V0));
                }
                break;
            case 0x801CBEFC:
                // Halfword 46 is a sub-state: 0 launches, 1 flies, and any other value does
                // nothing.
                c.V1 = psmem.ReadU16((uint)(c.S2 + 46));
                if (c.V1 == 0) {
                    c.V0 = 1;
                    c.RA = 0x801CBF24;
                    Dispatcher.Call(c, m, 0x801B8714);
                    // The first value from 0x801B8714 gives a speed S1 of 16..47 from its low five
                    // bits. The second, times 6 plus 2304 and sign-extended from 16 bits, gives
                    // the launch angle: 100 gives 2904.
                    c.S1 = c.V0 & 31;
                    c.S1 += 16;
                    c.RA = 0x801CBF30;
                    Dispatcher.Call(c, m, 0x801B8714);
                    c.S0 = c.V0 << 1;
                    c.S0 += c.V0;
                    c.S0 <<= 1;
                    c.S0 += 2304;
                    c.S0 <<= 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.RA = 0x801CBF50;
                    SoTN_main.rcos(c, m);
                    long mult;
                    // Word 8 is speed*cos halved, rounding toward zero. Adding the sign bit before
                    // the arithmetic shift turns -7 into -3 rather than -4. Word 12 gets speed*sin
                    // without halving.
                    mult = (long)(int)c.S1 * (int)c.V0;
                    c.LO = (uint)mult;
                    c.HI = (uint)(mult >> 32);
                    c.A0 = c.S0;
                    c.V0 = c.LO;
                    c.V1 = c.V0 >> 31;
                    c.V0 += c.V1;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    psmem.WriteU32((uint)(c.S2 + 8), c.V0);
                    c.RA = 0x801CBF70;
                    SoTN_main.rsin(c, m);
                    mult = (long)(int)c.S1 * (int)c.V0;
                    c.LO = (uint)mult;
                    c.HI = (uint)(mult >> 32);
                    c.V0 = c.LO;
                    psmem.WriteU32((uint)(c.S2 + 12), c.V0);
                    c.RA = 0x801CBF80;
                    Dispatcher.Call(c, m, 0x801B8714);
                    // A third value sets a countdown of 32..63 ticks in halfword 128. Then
                    // halfword 60 is cleared, bit 31 of word 52 is set and the sub-state moves to
                    // 1.
                    c.V0 &= 31;
                    c.A0 = psmem.ReadU16((uint)(c.S2 + 46));
                    c.V0 += 32;
                    psmem.WriteU16((uint)(c.S2 + 128), (ushort)(c.V0));
                    c.V0 = psmem.ReadU32((uint)(c.S2 + 52));
                    c.V1 = 0x80000000;
                    psmem.WriteU16((uint)(c.S2 + 60), (ushort)(0));
                    c.A0 += 1;
                    c.V0 |= c.V1;
                    psmem.WriteU32((uint)(c.S2 + 52), c.V0);
                    psmem.WriteU16((uint)(c.S2 + 46), (ushort)(c.A0));
                }
                else {
                    c.V0 = 1;
                    // Flight: after MoveEntity_no2, word 12 gains 8192 each tick and the angle at
                    // 30 turns by the amount stored at 166.
                    if (c.V1 == c.V0) {
                        c.RA = 0x801CBFB8;
                        MoveEntity_no2(c, m);
                        c.V0 = psmem.ReadU32((uint)(c.S2 + 12));
                        c.V1 = psmem.ReadU16((uint)(c.S2 + 30));
                        c.A0 = psmem.ReadU16((uint)(c.S2 + 166));
                        c.V0 += 8192;
                        psmem.WriteU32((uint)(c.S2 + 12), c.V0);
                        c.V0 = psmem.ReadU16((uint)(c.S2 + 128));
                        c.V1 += c.A0;
                        psmem.WriteU16((uint)(c.S2 + 30), (ushort)(c.V1));
                        c.V0 -= 1;
                        psmem.WriteU16((uint)(c.S2 + 128), (ushort)(c.V0));
                        // Only the low 16 bits of the counter are tested. When they reach zero the
                        // slot is reset: step 0, word 40 set to 0x801BDDC0, and halfword 48 and
                        // byte 25 cleared.
                        c.V0 = c.V0 << 16;
                        if (c.V0 == 0) {
                            c.V0 = 0x801C0000;
                            c.V0 -= 8768;
                            psmem.WriteU16((uint)(c.S2 + 44), (ushort)(0));
                            psmem.WriteU32((uint)(c.S2 + 40), c.V0);
                            psmem.WriteU16((uint)(c.S2 + 48), (ushort)(0));
                            psmem.WriteU8((uint)(c.S2 + 25), (byte)(0));
                        }
                    }
                }
                break;
            // This table target does nothing to the entity except restore the frame.
            case 0x801CC004:
                break;
            case 0x801CC434:
            case 0x801CC45C:
                // The first label initialises from the descriptor at 0x80180958, clears halfword
                // 86, sets bytes 70 and 71 to 6 and copies halfword 48 into 20. Both labels then
                // run the collision test.
                if (target == 0x801CC434) {
                    c.A0 = 0x80180000;
                    c.A0 += 2392;
                    c.RA = 0x801CC444;
                    InitializeEntity_no2(c, m);
                    c.V1 = psmem.ReadU16((uint)(c.S2 + 48));
                    c.V0 = 6;
                    psmem.WriteU16((uint)(c.S2 + 86), (ushort)(0));
                    psmem.WriteU8((uint)(c.S2 + 70), (byte)(c.V0));
                    psmem.WriteU8((uint)(c.S2 + 71), (byte)(c.V0));
                    psmem.WriteU16((uint)(c.S2 + 20), (ushort)(c.V1));
                }
                // UnkCollisionFunc3_no2 is given 0x80182C08. If bit 0 of its result is clear, the
                // step is left as it is.
                c.A0 = 0x80180000;
                c.A0 += 11272;
                c.RA = 0x801CC46C;
                UnkCollisionFunc3_no2(c, m);
                c.V0 &= 1;
                if (c.V0 == 0) {
                    // func_801CD14C is entered without a new return address and this method's
                    // epilogue is skipped, so it runs with the 32-byte frame still in place.
                    func_801CD14C(c, m);
                    return;
                }
                c.RA = 0x801CC480;
                // Otherwise halfword 20 is set to the inverse of bit 0 from GetSideToPlayer_no2,
                // and the step advances.
                GetSideToPlayer_no2(c, m);
                c.V0 &= 1;
                c.V1 = psmem.ReadU16((uint)(c.S2 + 44));
                c.V0 ^= 1;
                psmem.WriteU16((uint)(c.S2 + 20), (ushort)(c.V0));
                c.V1 += 1;
                psmem.WriteU16((uint)(c.S2 + 44), (ushort)(c.V1));
                func_801CD14C(c, m);
                return;
            case 0x801CC49C:
            case 0x801CC5C0:
                // Spawn pass, run once. The records at 0x80182C18 are 10 bytes each, and the list
                // ends at a record whose first halfword is zero. S1 starts 8 bytes in, so S1-6,
                // S1-4, S1-2 and S1 read the record's halfwords 1 to 4.
                if (target == 0x801CC49C) {
                    c.S4 = 0x80180000;
                    c.S4 += 11288;
                    c.V0 = (uint)(short)psmem.ReadU16((uint)(c.S4));
                    c.V1 = psmem.ReadU16((uint)(c.S4));
                    if (c.V0 == 0) {
                        c.S3 = c.S2;
                    }
                    else {
                        c.S3 = c.S2;
                        c.S1 = c.S4 + 8;
                        do {
                            Interrupts.Poll(c, m);
                            c.V1 <<= 16;
                            c.V1 = (uint)((int)c.V1 >> 16);
                            c.V0 = c.V1 << 1;
                            c.V0 += c.V1;
                            c.V0 <<= 4;
                            c.V0 -= c.V1;
                            c.V0 <<= 2;
                            c.S0 = (uint)(c.S2 + c.V0);
                            c.A0 = 0x38;
                            c.A1 = c.S0;
                            c.RA = 0x801CC4E4;
                            // Each record creates a type 0x38 entity in slot S2 + index*188. Its
                            // halfword 158 gets halfword 2, its word 160 gets the address of slot
                            // S2 + halfword1*188, its halfword 48 gets halfword 3 + 0x200, and its
                            // halfword 36 gets the parent's 36 plus halfword 4.
                            CreateEntityFromCurrentEntity_no2(c, m);
                            c.V0 = psmem.ReadU16((uint)(c.S1 - 4));
                            psmem.WriteU16((uint)(c.S0 + 158), (ushort)(c.V0));
                            c.V1 = (uint)(short)psmem.ReadU16((uint)(c.S1 - 6));
                            c.V0 = c.V1 << 1;
                            c.V0 += c.V1;
                            c.V0 <<= 4;
                            c.V0 -= c.V1;
                            c.V0 <<= 2;
                            c.V0 = (uint)(c.S2 + c.V0);
                            psmem.WriteU32((uint)(c.S0 + 160), c.V0);
                            c.V0 = psmem.ReadU16((uint)(c.S1 - 2));
                            c.V0 += 0x200;
                            psmem.WriteU16((uint)(c.S0 + 48), (ushort)(c.V0));
                            c.V0 = psmem.ReadU16((uint)(c.S2 + 36));
                            c.V1 = psmem.ReadU16((uint)(c.S1));
                            c.S4 += 10;
                            // S3 carries the previously made slot, starting with the parent. Each
                            // child's word 96 therefore links back to its predecessor and its word
                            // 92 to the parent. Afterwards the parent's word 96 points to the last
                            // child and its word 92 is zeroed.
                            psmem.WriteU32((uint)(c.S0 + 96), c.S3);
                            c.S3 = c.S0;
                            psmem.WriteU32((uint)(c.S3 + 92), c.S2);
                            c.V0 += c.V1;
                            psmem.WriteU16((uint)(c.S3 + 36), (ushort)(c.V0));
                            c.V0 = (uint)(short)psmem.ReadU16((uint)(c.S4));
                            c.V1 = psmem.ReadU16((uint)(c.S4));
                            if (c.V0 == 0) {
                                break;
                            }
                            c.S1 += 0xA;
                        } while (true);
                        c.S1 += 0xA;
                    }
                    // Two type 0x3D entities fill slots 15 and 16 (2820 = 15*188, 3008 = 16*188),
                    // each with 12 in halfword 158 and 19 in 48. Slot 15's word 160 points at slot
                    // 5 (940) and its halfword 36 is the parent's plus 3. Slot 16's points at slot
                    // 8 (1504) and its halfword 36 is the parent's minus 4.
                    c.A0 = 0x3D;
                    c.A1 = c.S2 + 2820;
                    psmem.WriteU32((uint)(c.S2 + 96), c.S3);
                    psmem.WriteU32((uint)(c.S2 + 92), 0);
                    c.RA = 0x801CC568;
                    CreateEntityFromCurrentEntity_no2(c, m);
                    c.A0 = 0x3D;
                    c.A1 = c.S2 + 3008;
                    c.S1 = 12;
                    c.V0 = c.S2 + 940;
                    psmem.WriteU32((uint)(c.S2 + 2980), c.V0);
                    c.V0 = psmem.ReadU16((uint)(c.S2 + 36));
                    c.S0 = 19;
                    psmem.WriteU16((uint)(c.S2 + 2978), (ushort)(c.S1));
                    psmem.WriteU16((uint)(c.S2 + 2868), (ushort)(c.S0));
                    c.V0 += 3;
                    psmem.WriteU16((uint)(c.S2 + 2856), (ushort)(c.V0));
                    c.RA = 0x801CC598;
                    CreateEntityFromCurrentEntity_no2(c, m);
                    c.V1 = psmem.ReadU16((uint)(c.S2 + 44));
                    c.V0 = c.S2 + 1504;
                    psmem.WriteU32((uint)(c.S2 + 3168), c.V0);
                    c.V0 = psmem.ReadU16((uint)(c.S2 + 36));
                    psmem.WriteU16((uint)(c.S2 + 3166), (ushort)(c.S1));
                    psmem.WriteU16((uint)(c.S2 + 3056), (ushort)(c.S0));
                    c.V1 += 1;
                    c.V0 -= 4;
                    psmem.WriteU16((uint)(c.S2 + 3044), (ushort)(c.V0));
                    psmem.WriteU16((uint)(c.S2 + 44), (ushort)(c.V1));
                }
                // Every tick of this phase runs func_801CE228_no2, then func_801CE1E8_no2 with 5.
                c.RA = 0x801CC5C8;
                func_801CE228_no2(c, m);
                c.A0 = 5;
                c.RA = 0x801CC5D0;
                func_801CE1E8_no2(c, m);
                // Byte 132 selects the table: 0x80182D54 when it equals 1, otherwise 0x80182D6C.
                // The same table goes to 0x801C953C (with 0x80182E24 and 0), to func_801CDE10_no2
                // and to func_801D0A00_no2.
                c.S1 = 0x80180000;
                c.S1 += 11628;
                c.V1 = psmem.ReadU8((uint)(c.S2 + 132));
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.S1 = 0x80180000;
                    c.S1 += 11604;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 += 11812;
                c.A2 = 0;
                c.RA = 0x801CC604;
                Dispatcher.Call(c, m, 0x801C953C);
                c.A0 = c.S1;
                c.RA = 0x801CC60C;
                func_801CDE10_no2(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CC614;
                func_801D0A00_no2(c, m);
                c.RA = 0x801CC61C;
                func_801D0B40_no2(c, m);
                c.A0 = 0x80180000;
                c.A0 += 11448;
                c.RA = 0x801CC62C;
                // polarPlacePartsList_no2 is given the list at 0x80182CB8.
                polarPlacePartsList_no2(c, m);
                // If halfword 176 is below 2 the tick stops here. On the other path the 9 in V0 is
                // also stored at SP+40.
                c.V0 = psmem.ReadU16((uint)(c.S2 + 176));
                c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 9;
                    func_801CD14C(c, m);
                    return;
                }
                c.V0 = 9;
                psmem.WriteU32((uint)(c.SP + 40), c.V0);
                // The table's halfword at offset 6 picks slot S0 = S2 + index*188, which
                // func_801CE04C_no2 processes with the stack buffer at SP+16.
                c.V1 = (uint)(short)psmem.ReadU16((uint)(c.S1 + 6));
                c.A1 = c.SP + 16;
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 4;
                c.V0 -= c.V1;
                c.V0 <<= 2;
                c.S0 = (uint)(c.S2 + c.V0);
                c.A0 = c.S0;
                c.RA = 0x801CC66C;
                func_801CE04C_no2(c, m);
                // A zero halfword at offset 136 of that slot ends the tick. Otherwise the slot's
                // halfword 6 grows by the 9 saved at SP+40 and byte 132 flips, so the next tick
                // uses the other table.
                c.V0 = psmem.ReadU16((uint)(c.S0 + 136));
                if (c.V0 == 0) {
                    func_801CD14C(c, m);
                    return;
                }
                c.V0 = psmem.ReadU16((uint)(c.S0 + 6));
                c.V1 = psmem.ReadU16((uint)(c.SP + 40));
                c.V0 += c.V1;
                psmem.WriteU16((uint)(c.S0 + 6), (ushort)(c.V0));
                c.V0 = psmem.ReadU8((uint)(c.S2 + 132));
                c.V0 ^= 1;
                psmem.WriteU8((uint)(c.S2 + 132), (byte)(c.V0));
                c.RA = 0x801CC6A4;
                func_801CE228_no2(c, m);
                // func_801CE120_no2 gets the slot and this entity's halfword 20, and its result is
                // stored in this entity's halfword 136.
                c.A1 = psmem.ReadU16((uint)(c.S2 + 20));
                c.A0 = c.S0;
                c.RA = 0x801CC6B0;
                func_801CE120_no2(c, m);
                c.A0 = c.S0;
                psmem.WriteU16((uint)(c.S2 + 136), (ushort)(c.V0));
                c.RA = 0x801CC6BC;
                // A nonzero result from func_801D0B78_no2 is passed to func_801CE1E8_no2 before
                // func_801CD14C runs. A zero result skips that call.
                func_801D0B78_no2(c, m);
                if (c.V0 == 0) {
                    func_801CD14C(c, m);
                    return;
                }
                c.A0 = c.V0;
                c.RA = 0x801CCEA0;
                func_801CE1E8_no2(c, m);
                func_801CD14C(c, m);
                return;
            // Targets not listed are run through Dispatcher.Call with the loaded address, and this
            // method returns straight after.
            default: Dispatcher.Call(c, m, c.V0); return;
        }
    }
    // Shared exit for the cases that break: restores S0–S2 and RA and pops the 32-byte frame.
    c.RA = psmem.ReadU32((uint)(c.SP + 28));
    c.S2 = psmem.ReadU32((uint)(c.SP + 24));
    c.S1 = psmem.ReadU32((uint)(c.SP + 20));
    c.S0 = psmem.ReadU32((uint)(c.SP + 16));
    c.SP += 32;
    return;
        }


        /// <summary>
        /// Takes in A0 a list of signed halfword slot indices, resolved against the base pointer
        /// stored at 0x8006C3B8. It saves S0, S1 and RA in a 48-byte frame. It calls 0x801C8F3C on
        /// the slots for entries 1 and 0 and on slot 18 (3384 = 18*188). It then calls
        /// polarPlacePart_no2 on entries 2 and 3 and on each later entry up to a zero terminator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D0A00_no2(CpuContext c, IMemory m)
        {
            PSMemory psmem = (PSMemory)m;
    c.SP -= 48;
    psmem.WriteU32((uint)(c.SP + 32), c.S0);
    c.S0 = c.A0;
    psmem.WriteU32((uint)(c.SP + 40), c.RA);
    psmem.WriteU32((uint)(c.SP + 36), c.S1);
    c.V0 = (uint)(short)psmem.ReadU16((uint)(c.S0 + 2));
    c.A0 = c.V0 << 1;
    c.A0 += c.V0;
    c.A0 <<= 4;
    c.A0 -= c.V0;
    c.V0 = 0x80070000;
    // The base pointer is reloaded from memory for every slot rather than kept in a register.
    c.V0 = psmem.ReadU32((uint)(c.V0 - 15432));
    c.A0 <<= 2;
    c.A0 += c.V0;
    c.RA = 0x801CC060;
    Dispatcher.Call(c, m, 0x801C8F3C);
    c.V0 = (uint)(short)psmem.ReadU16((uint)(c.S0));
    c.A0 = c.V0 << 1;
    c.A0 += c.V0;
    c.A0 <<= 4;
    c.A0 -= c.V0;
    c.V0 = 0x80070000;
    c.V0 = psmem.ReadU32((uint)(c.V0 - 15432));
    c.A0 <<= 2;
    c.A0 += c.V0;
    c.RA = 0x801CC08C;
    Dispatcher.Call(c, m, 0x801C8F3C);
    c.A0 = 0x80070000;
    c.A0 = psmem.ReadU32((uint)(c.A0 - 15432));
    c.A0 += 3384;
    c.RA = 0x801CC09C;
    Dispatcher.Call(c, m, 0x801C8F3C);
    c.V0 = (uint)(short)psmem.ReadU16((uint)(c.S0 + 4));
    c.A0 = c.V0 << 1;
    c.A0 += c.V0;
    c.A0 <<= 4;
    c.A0 -= c.V0;
    c.V0 = 0x80070000;
    c.V0 = psmem.ReadU32((uint)(c.V0 - 15432));
    c.A0 <<= 2;
    c.A0 += c.V0;
    c.RA = 0x801CC0C8;
    polarPlacePart_no2(c, m);
    // Entry 3 is read before S0 moves past the four fixed entries, and those four are used without
    // any check for zero or 255.
    c.V0 = (uint)(short)psmem.ReadU16((uint)(c.S0 + 6));
    c.S0 += 8;
    c.A0 = c.V0 << 1;
    c.A0 += c.V0;
    c.A0 <<= 4;
    c.A0 -= c.V0;
    c.V0 = 0x80070000;
    c.V0 = psmem.ReadU32((uint)(c.V0 - 15432));
    c.A0 <<= 2;
    c.A0 += c.V0;
    c.RA = 0x801CC0F4;
    polarPlacePart_no2(c, m);
    // From entry 4 on, a zero entry ends the list and an entry of 255 is stepped over without
    // placing a part. An empty tail places nothing.
    c.V0 = (uint)(short)psmem.ReadU16((uint)(c.S0));
    c.V1 = psmem.ReadU16((uint)(c.S0));
    if (c.V0 == 0) {
        c.S1 = 255;
    }
    else {
        c.S1 = 255;
        c.V0 = c.V1 << 16;
        do {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != c.S1) {
                c.S0 += 2;
                c.A0 = c.V0 << 1;
                c.A0 += c.V0;
                c.A0 <<= 4;
                c.A0 -= c.V0;
                c.V0 = 0x80070000;
                c.V0 = psmem.ReadU32((uint)(c.V0 - 15432));
                c.A0 <<= 2;
                c.A0 += c.V0;
                c.RA = 0x801CC138;
                polarPlacePart_no2(c, m);
            }
            else {
                c.S0 += 2;
            }
            c.V0 = (uint)(short)psmem.ReadU16((uint)(c.S0));
            c.V1 = psmem.ReadU16((uint)(c.S0));
            if (c.V0 == 0) {
                break;
            }
            c.V0 = c.V1 << 16;
        } while (true);
        c.V0 = c.V1 << 16;
    }
    // Restores S0, S1 and RA and pops the 48-byte frame.
    c.RA = psmem.ReadU32((uint)(c.SP + 40));
    c.S1 = psmem.ReadU32((uint)(c.SP + 36));
    c.S0 = psmem.ReadU32((uint)(c.SP + 32));
    c.SP += 48;
        }
        
        /// <summary>
        /// Using the base pointer from 0x8006C3B8, sets halfword 156 of slot 15 (offset 2976) and
        /// of slot 16 (offset 3164). Each gets the halfword 156 of the entity its word 160 points
        /// to, minus 1536. It calls nothing, so it needs no frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D0B40_no2(CpuContext c, IMemory m)
        {
            PSMemory psmem = (PSMemory)m;
    c.V1 = 0x80070000;
    c.V1 = psmem.ReadU32((uint)(c.V1 - 15432));
    c.A0 = psmem.ReadU32((uint)(c.V1 + 2980));
    c.V0 = psmem.ReadU16((uint)(c.A0 + 156));
    c.A0 = psmem.ReadU32((uint)(c.V1 + 3168));
    // A target value of 1000 stores 1000 - 1536 = -536, written as 0xFDE8.
    c.V0 = c.V0 - 1536;
    psmem.WriteU16((uint)(c.V1 + 2976), (ushort)(c.V0));
    c.V0 = psmem.ReadU16((uint)(c.A0 + 156));
    c.V0 = c.V0 - 1536;
    psmem.WriteU16((uint)(c.V1 + 3164), (ushort)(c.V0));
        }
    }
}
