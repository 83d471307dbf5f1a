/*
 * Two routines that run on the emulated CPU state held in CpuContext and PSMemory, taking
 * arguments in A0–A2. func_801C8B8C moves a step machine forward for the record whose address
 * arrives in A0. It keeps its progress inside that record: halfword +44 is the step, +46 a
 * sub-step and +128 a countdown. Each call does one step's worth of work and returns.
 * RNO3_UnkPrimHelper reads a second record through the first word of its argument, builds GTE
 * matrices from it and writes four projected corner positions back into the argument. Each routine
 * saves RA and the S registers it uses on its own stack frame, and the two do not call each other.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rno3
    {
        /// <summary>
        /// Runs one update for the record at A0, which S1 holds throughout. The halfword at +44
        /// selects a handler address from the word table at 0x801B02D0. The handlers below do their
        /// work and may bump +44 or the sub-step at +46, so the next call continues from there. A
        /// step value of 6 or more does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C8B8C(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Reserves 40 bytes: S0–S3 go at +16..+28 and RA at +32; the matching restore sits at
            // the end of the method.
            c.SP = c.SP - 40;
            mem.WriteU32(c.SP + 20, c.S1);
            // S1 keeps the record pointer across every call below, because A0 is reused for
            // arguments.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 32, c.RA);
            mem.WriteU32(c.SP + 28, c.S3);
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 16, c.S0);
            // When bit 0x100 of word +52 is set and the step at +44 is below 5, 0x801B7F08 is
            // called with A0 = 5 before the step is used. +44 is read again afterwards, so
            // whatever that call leaves there decides the handler chosen below.
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU16(c.S1 + 44);
                c.V0 = c.V0 < 5u ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.A0 = 5;
                    c.RA = 0x801C8BD8;
                    Dispatcher.Call(c, m, 0x801B7F08);
                }
            }
            // The test is unsigned, so any step of 6 or more, including wrapped values such as
            // 0xFFFF, goes straight to the restore without running a handler.
            c.V1 = mem.ReadU16(c.S1 + 44);
            c.V0 = c.V1 < 6u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // The entry address is 0x801B0000 + 720 + step * 4; for example, step 3 reads the
                // word at 0x801B02DC.
                c.At = 0x801B0000 /*0xFFFFFFFF801B0000*/;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 720);
                // The word read is a code address, and each case below matches one handler
                // address.
                switch (c.V0)
                {
                    // Calls RNO3_InitializeEntity with A0 = 0x80180A4C, then stores bit 0 of
                    // RNO3_GetSideToPlayer's result in halfword +20, which later handlers compare
                    // against and flip.
                    case 0x801C8C04:
                        c.A0 = 0x80180000 /*0xFFFFFFFF80180000*/;
                        c.A0 = c.A0 + 2636;
                        c.RA = 0x801C8C14;
                        RNO3_InitializeEntity(c, m);
                        c.RA = 0x801C8C1C;
                        RNO3_GetSideToPlayer(c, m);
                        c.V1 = mem.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 1;
                        c.V1 = c.V1 & 256;
                        // If bit 0x100 of halfword +48 is set, the record also gets +86 = 9, bit 2
                        // set in byte +25 and its step forced to 4, so the next call runs the
                        // handler for step 4. This handler changes +44 only in that branch.
                        if (c.V1 == 0u)
                        {
                            mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                        }
                        else
                        {
                            mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                            c.V0 = 9;
                            mem.WriteU16(c.S1 + 86, (ushort)c.V0);
                            c.V0 = mem.ReadU8(c.S1 + 25);
                            c.V1 = 4;
                            mem.WriteU16(c.S1 + 44, (ushort)c.V1);
                            c.V0 = c.V0 | 4;
                            mem.WriteU8(c.S1 + 25, (byte)c.V0);
                        }
                        break;
                    // Calls 0x801B76D8 with A0 = 0x80182AF8 and advances +44 by one only when bit
                    // 0 of the returned V0 is set; otherwise the same handler runs again on the
                    // next call.
                    case 0x801C8C50:
                        c.A0 = 0x80180000 /*0xFFFFFFFF80180000*/;
                        c.A0 = c.A0 + 11000;
                        c.RA = 0x801C8C60;
                        Dispatcher.Call(c, m, 0x801B76D8);
                        c.V0 = c.V0 & 1;
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.V0 = mem.ReadU16(c.S1 + 44);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                        break;
                    // Animates with the table at 0x80182B08. When the low three bits of the word
                    // at 0x8003C998 are zero (one value in eight, e.g. 0, 8 or 16), it passes
                    // 0x6BD to RNO3_PlaySfxPositional.
                    case 0x801C8C80:
                        c.A0 = 0x80180000 /*0xFFFFFFFF80180000*/;
                        c.A0 = c.A0 + 11016;
                        c.A1 = c.S1;
                        c.RA = 0x801C8C90;
                        RNO3_AnimateEntity(c, m);
                        c.V0 = 0x80040000 /*0xFFFFFFFF80040000*/;
                        c.V0 = mem.ReadU32(c.V0 - 13928);
                        c.V0 = c.V0 & 7;
                        if (c.V0 == 0u)
                        {
                            c.A0 = 0x6BD;
                            c.RA = 0x801C8CB0;
                            RNO3_PlaySfxPositional(c, m);
                        }
                        // RNO3_UnkCollisionFunc2 (A0 = 0x80182AF0) returns a value that V1 keeps
                        // for the rest of this handler. Zero adds 0x4000 to word +12 on every
                        // call, any nonzero value clears +12, and exactly 128 is tested again
                        // below.
                        c.A0 = 0x80180000 /*0xFFFFFFFF80180000*/;
                        c.A0 = c.A0 + 10992;
                        c.RA = 0x801C8CC0;
                        RNO3_UnkCollisionFunc2(c, m);
                        c.V1 = c.V0;
                        if (c.V1 == 0u)
                        {
                            c.V0 = mem.ReadU32(c.S1 + 12);
                            c.V0 = c.V0 + 16384;
                            mem.WriteU32(c.S1 + 12, c.V0);
                        }
                        else
                        {
                            mem.WriteU32(c.S1 + 12, 0u);
                        }
                        c.V0 = mem.ReadU16(c.S1 + 20);
                        // Word +8 becomes 0xC000 when +20 is zero and 0xFFFF4000 (-0xC000)
                        // otherwise.
                        if (c.V0 == 0u)
                        {
                            c.V0 = 0xFFFF0000 /*0xFFFFFFFFFFFF0000*/;
                            c.V0 = 49152;
                        }
                        else
                        {
                            c.V0 = 0xFFFF0000 /*0xFFFFFFFFFFFF0000*/;
                            c.V0 = c.V0 | 16384;
                        }
                        mem.WriteU32(c.S1 + 8, c.V0);
                        // A nonzero signed halfword at +132 doubles the value just stored, giving
                        // ±0x18000. Bit 0 of +132 is set further down when this handler hands
                        // over.
                        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 132);
                        if (c.V0 == 0u)
                        {
                            c.V0 = 128;
                        }
                        else
                        {
                            c.V0 = 128;
                            c.V0 = mem.ReadU32(c.S1 + 8);
                            c.V0 = c.V0 << 1;
                            mem.WriteU32(c.S1 + 8, c.V0);
                            c.V0 = 128;
                        }
                        // Only a collision result of exactly 128 writes 0xFFFC0000 (-0x40000) into
                        // +12 and calls 0x801B7F08 with A0 = 1.
                        if (c.V1 != c.V0)
                        {
                            c.V0 = 4294705152;
                        }
                        else
                        {
                            c.V0 = 4294705152;
                            mem.WriteU32(c.S1 + 12, c.V0);
                            c.A0 = 1;
                            c.RA = 0x801C8D3C;
                            Dispatcher.Call(c, m, 0x801B7F08);
                        }
                        // If the signed X distance from RNO3_GetDistanceToPlayerX is under 64 and
                        // bit 0 of RNO3_GetSideToPlayer equals +20, three things happen. Bit 0 of
                        // +132 is set, 0x801B7F08 is called with A0 = 3, and the countdown at +128
                        // starts at 32. A distance of 64 or more, or an unequal side, leaves the
                        // record as it is.
                        c.RA = 0x801C8D44;
                        RNO3_GetDistanceToPlayerX(c, m);
                        c.V0 = (int)c.V0 < 64 ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.RA = 0x801C8D58;
                        RNO3_GetSideToPlayer(c, m);
                        c.V1 = mem.ReadU16(c.S1 + 20);
                        c.V0 = c.V0 & 1;
                        if (c.V0 != c.V1)
                        {
                            c.A0 = 3;
                            break;
                        }
                        c.A0 = 3;
                        c.V0 = mem.ReadU16(c.S1 + 132);
                        c.V0 = c.V0 | 1;
                        mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                        c.RA = 0x801C8D7C;
                        Dispatcher.Call(c, m, 0x801B7F08);
                        c.V0 = 32;
                        mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                        break;
                    // Animates with the table at 0x80182B18 and counts +128 down once per call.
                    // Only its low 16 bits are tested, so starting from 32 it ends on the 32nd
                    // call, while starting from 0 it would wrap to 0xFFFF first.
                    case 0x801C8D88:
                        c.A0 = 0x80180000 /*0xFFFFFFFF80180000*/;
                        c.A0 = c.A0 + 11032;
                        c.A1 = c.S1;
                        c.RA = 0x801C8D98;
                        RNO3_AnimateEntity(c, m);
                        c.V0 = mem.ReadU16(c.S1 + 128);
                        c.V0 = c.V0 - 1;
                        mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if (c.V0 != 0u)
                        {
                            break;
                        }
                        // When the countdown ends, +20 gets the opposite of bit 0 of
                        // RNO3_GetSideToPlayer's result (1 becomes 0 and 0 becomes 1), and
                        // 0x801B7F08 is called with A0 = 2.
                        c.RA = 0x801C8DBC;
                        RNO3_GetSideToPlayer(c, m);
                        c.V0 = c.V0 & 1;
                        c.V0 = c.V0 ^ 1;
                        mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                        c.A0 = 2;
                        c.RA = 0x801C8DD0;
                        Dispatcher.Call(c, m, 0x801B7F08);
                        break;
                    // Calls func_801B767C every time, then branches on the sub-step at +46: 0 and
                    // 1 are handled, and any other value does nothing here.
                    case 0x801C8DD8:
                        c.RA = 0x801C8DE0;
                        func_801B767C(c, m);
                        c.V1 = mem.ReadU16(c.S1 + 46);
                        // Sub-step 0 raises word +12 by 0x2000 per call while the sum stays at or
                        // below zero. The first sum above zero instead clears +12, sets the top
                        // two bits of word +52 and moves to sub-step 1. From -0x40000 that takes
                        // 32 calls to reach zero and a 33rd to switch.
                        if (c.V1 == 0u)
                        {
                            c.V0 = 1;
                            c.V0 = mem.ReadU32(c.S1 + 12);
                            c.V0 = c.V0 + 8192;
                            if ((int)c.V0 <= 0)
                            {
                                mem.WriteU32(c.S1 + 12, c.V0);
                                break;
                            }
                            mem.WriteU32(c.S1 + 12, c.V0);
                            c.V0 = mem.ReadU16(c.S1 + 46);
                            c.V1 = mem.ReadU32(c.S1 + 52);
                            c.A0 = 3221225472 /*0xC0000000*/;
                            mem.WriteU32(c.S1 + 12, 0u);
                            c.V0 = c.V0 + 1;
                            c.V1 = c.V1 | c.A0;
                            mem.WriteU32(c.S1 + 52, c.V1);
                            mem.WriteU16(c.S1 + 46, (ushort)c.V0);
                            break;
                        }
                        c.V0 = 1;
                        if (c.V1 != c.V0)
                        {
                            break;
                        }
                        // Sub-step 1 adds 0x400 to +12 and sets +8 to rsin of the signed angle in
                        // +128, shifted left by 4. It then advances that angle by 32 and moves
                        // halfword +30 by 64: it subtracts 64 when +8 is positive and adds 64
                        // otherwise.
                        c.V0 = mem.ReadU32(c.S1 + 12);
                        c.A0 = (uint)(short)mem.ReadU16(c.S1 + 128);
                        c.V0 = c.V0 + 1024;
                        mem.WriteU32(c.S1 + 12, c.V0);
                        c.RA = 0x801C8E4C;
                        SoTN_main.rsin(c, m);
                        c.V0 = c.V0 << 4;
                        mem.WriteU32(c.S1 + 8, c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 128);
                        c.V1 = mem.ReadU32(c.S1 + 8);
                        c.V0 = c.V0 + 32;
                        if ((int)c.V1 <= 0)
                        {
                            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                        }
                        else
                        {
                            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S1 + 30);
                            c.V0 = c.V0 - 64;
                            mem.WriteU16(c.S1 + 30, (ushort)c.V0);
                            break;
                        }
                        c.V0 = mem.ReadU16(c.S1 + 30);
                        c.V0 = c.V0 + 64;
                        mem.WriteU16(c.S1 + 30, (ushort)c.V0);
                        break;
                    // Branches on the sub-step at +46. Sub-step 0 runs one-time setup and then
                    // falls into the sub-step 1 work in the same call, and sub-step 1 does that
                    // work alone. Sub-step 2 makes one last allocation and ends, and values of 3
                    // and above do nothing.
                    case 0x801C8E90:
                        c.V1 = mem.ReadU16(c.S1 + 46);
                        c.V0 = 1;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                        }
                        else
                        {
                            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = 2;
                                if (c.V1 != c.V0)
                                {
                                    break;
                                }
                                // Sub-step 2 calls RNO3_AllocEntity with A0 = 0x8007D858 and A1 =
                                // 0x8007EFD8. A nonzero result is passed with A0 = 2 and the
                                // current record to 0x801B659C and gets +48 = 1. Either way,
                                // 0x801B72C8 is then called on the current record.
                                c.A0 = 0x80080000 /*0xFFFFFFFF80080000*/;
                                c.A0 = c.A0 - 10152;
                                c.A1 = c.A0 + 6016;
                                c.RA = 0x801C8FFC;
                                RNO3_AllocEntity(c, m);
                                c.S0 = c.V0;
                                if (c.S0 == 0u)
                                {
                                    c.A0 = 2;
                                }
                                else
                                {
                                    c.A0 = 2;
                                    c.A1 = c.S1;
                                    c.A2 = c.S0;
                                    c.RA = 0x801C9014;
                                    Dispatcher.Call(c, m, 0x801B659C);
                                    c.V0 = 1;
                                    mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                                }
                                c.A0 = c.S1;
                                c.RA = 0x801C9024;
                                Dispatcher.Call(c, m, 0x801B72C8);
                                break;
                            }
                            // Only values below 2 other than 1 reach this test. Because +46 is
                            // read as an unsigned halfword, only 0 gets past it.
                            if (c.V1 != 0u)
                            {
                                c.A0 = 0x6D0;
                                break;
                            }
                            // Sub-step 0 starts the countdown at 16, moves to sub-step 1, passes
                            // 0x6D0 to RNO3_PlaySfxPositional and sets bit 2 of byte +25. It then
                            // continues into the shared work below in the same call.
                            c.A0 = 0x6D0;
                            c.V0 = mem.ReadU16(c.S1 + 46);
                            c.V1 = 16;
                            mem.WriteU16(c.S1 + 128, (ushort)c.V1);
                            c.V0 = c.V0 + 1;
                            mem.WriteU16(c.S1 + 46, (ushort)c.V0);
                            c.RA = 0x801C8EE4;
                            RNO3_PlaySfxPositional(c, m);
                            c.V0 = mem.ReadU8(c.S1 + 25);
                            c.V0 = c.V0 | 4;
                            mem.WriteU8(c.S1 + 25, (byte)c.V0);
                        }
                        // Shared work for sub-steps 0 and 1: animate with 0x80182B18 and lower
                        // halfword +30 by 128 per call.
                        c.A0 = 0x80180000 /*0xFFFFFFFF80180000*/;
                        c.A0 = c.A0 + 11032;
                        c.A1 = c.S1;
                        c.RA = 0x801C8F04;
                        RNO3_AnimateEntity(c, m);
                        c.V0 = mem.ReadU16(c.S1 + 30);
                        c.V1 = mem.ReadU16(c.S1 + 128);
                        c.V0 = c.V0 - 128;
                        // The countdown is tested before it is decremented, so a burst of
                        // allocations happens whenever it is a multiple of 4. Starting from 16,
                        // the values 16, 12, 8 and 4 each trigger one burst, four in all.
                        c.V1 = c.V1 & 3;
                        if (c.V1 != 0u)
                        {
                            mem.WriteU16(c.S1 + 30, (ushort)c.V0);
                        }
                        else
                        {
                            mem.WriteU16(c.S1 + 30, (ushort)c.V0);
                            // S2 counts five passes (0–4) and S3 holds the allocator's first
                            // argument, 0x8007D858. A0 is reloaded from S3 after each pass because
                            // the body reuses A0, and A1 is recomputed as S3 + 6016.
                            c.S2 = 0u;
                            c.S3 = 0x80080000 /*0xFFFFFFFF80080000*/;
                            c.S3 = c.S3 - 10152;
                            c.A0 = c.S3;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.A1 = c.S3 + 6016;
                                c.RA = 0x801C8F34;
                                RNO3_AllocEntity(c, m);
                                c.S0 = c.V0;
                                // A pass whose allocation returns zero skips the setup but still
                                // counts, so one burst creates at most five records.
                                if (c.S0 == 0u)
                                {
                                    c.A0 = 78;
                                }
                                else
                                {
                                    // Each new record is passed to 0x801B659C with A0 = 78 and the
                                    // current record, then gets +48 = 0x100 and the values below
                                    // drawn from Random_rno3.
                                    c.A0 = 78;
                                    c.A1 = c.S1;
                                    c.A2 = c.S0;
                                    c.RA = 0x801C8F4C;
                                    Dispatcher.Call(c, m, 0x801B659C);
                                    c.V0 = 256;
                                    mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                                    c.RA = 0x801C8F58;
                                    Random_rno3(c, m);
                                    // Word +8 becomes (rand & 7) << 13, from 0 to 0xE000 in steps
                                    // of 0x2000. Only the pass with S2 = 0 keeps it positive; the
                                    // other four passes store its negation.
                                    c.V0 = c.V0 & 7;
                                    c.V0 = c.V0 << 13;
                                    if (c.S2 == 0u)
                                    {
                                        mem.WriteU32(c.S0 + 8, c.V0);
                                    }
                                    else
                                    {
                                        mem.WriteU32(c.S0 + 8, c.V0);
                                        c.V0 = 0u - c.V0;
                                        mem.WriteU32(c.S0 + 8, c.V0);
                                    }
                                    c.RA = 0x801C8F78;
                                    Random_rno3(c, m);
                                    // Word +12 becomes -(rand & 63) << 12, ranging from 0 down to
                                    // -0x3F000; for example, rand & 63 = 5 gives -0x5000.
                                    c.V0 = c.V0 & 63;
                                    c.V0 = 0u - c.V0;
                                    c.V0 = c.V0 << 12;
                                    mem.WriteU32(c.S0 + 12, c.V0);
                                    c.RA = 0x801C8F8C;
                                    Random_rno3(c, m);
                                    // Halfword +2 moves by (rand & 31) - 16, that is, anywhere
                                    // from -16 to +15 from its current value.
                                    c.V1 = mem.ReadU16(c.S0 + 2);
                                    c.V0 = c.V0 & 31;
                                    c.V1 = c.V1 - 16;
                                    c.V1 = c.V1 + c.V0;
                                    mem.WriteU16(c.S0 + 2, (ushort)c.V1);
                                    c.RA = 0x801C8FA4;
                                    Random_rno3(c, m);
                                    // Halfword +128 of the new record takes the low 16 bits of
                                    // rand << 4, so it is always a multiple of 16.
                                    c.V0 = c.V0 << 4;
                                    mem.WriteU16(c.S0 + 128, (ushort)c.V0);
                                }
                                c.S2 = c.S2 + 1;
                                c.V0 = (int)c.S2 < 5 ? 1u : 0u;
                                if (c.V0 == 0u)
                                {
                                    break;
                                }
                                c.A0 = c.S3;
                            }
                            c.A0 = c.S3;
                        }
                        // This is the same countdown the burst test reads. When its low 16 bits
                        // reach zero the sub-step becomes 2, so counting the setup call, sub-step
                        // 2 runs on the 17th call.
                        c.V0 = mem.ReadU16(c.S1 + 128);
                        c.V0 = c.V0 - 1;
                        mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if (c.V0 != 0u)
                        {
                            break;
                        }
                        c.V0 = mem.ReadU16(c.S1 + 46);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S1 + 46, (ushort)c.V0);
                        break;
                    // Any other table address is handed to Dispatcher.Call, and control leaves
                    // this method directly from there.
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // Restores RA and S0–S3 from the frame and releases its 40 bytes.
            c.RA = mem.ReadU32(c.SP + 32);
            c.S3 = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }

        /// <summary>
        /// Builds GTE matrices from the second record that the first word of the A0 record points
        /// to, then projects four rectangle corners. It writes their screen positions into the A0
        /// record at +8, +20, +32 and +44. Byte +43 of the A0 record switches the optional parts:
        /// value 8 moves the second record first, 32 adds X and Y rotation, and 16 adds scaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_UnkPrimHelper(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The 144-byte frame holds an angle copy at +120, a matrix at +88, four corner vectors
            // at +56..+87, a translation/scale vector at +40..+51, scratch halfwords at +16..+36,
            // and saved S0–S2 and RA at +128..+140.
            c.SP = c.SP - 144;
            mem.WriteU32(c.SP + 128, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 140, c.RA);
            mem.WriteU32(c.SP + 136, c.S2);
            mem.WriteU32(c.SP + 132, c.S1);
            // Copies the 8 bytes at 0x801B02E8 into the frame at +120 with paired left/right word
            // loads and stores, which work for any alignment. This copy is the angle vector given
            // to RotMatrix.
            c.A1 = 0x801B0000 /*0xFFFFFFFF801B0000*/;
            c.A1 = c.A1 + 744;
            c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3u);
            c.V0 = mem.ReadWordRight(c.V0, c.A1);
            c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7u);
            c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4u);
            mem.WriteWordLeft(c.SP + 123u, c.V0);
            mem.WriteWordRight(c.SP + 120u, c.V0);
            mem.WriteWordLeft(c.SP + 127u, c.V1);
            mem.WriteWordRight(c.SP + 124u, c.V1);
            // With bit 8 set, halfwords +20 (upper) and +22 (lower) of the second record form one
            // 32-bit value that gets word +12 added, and word +16 is added to word +8. For
            // example, +20 = 5, +22 = 0x8000 and +12 = 0x8000 give +20 = 6 and +22 = 0.
            c.V0 = mem.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 8;
            if (c.V0 == 0u)
            {
                c.A1 = c.SP + 120;
            }
            else
            {
                c.A1 = c.SP + 120;
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.V0 + 20);
                mem.WriteU16(c.SP + 18, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.V0 + 22);
                mem.WriteU16(c.SP + 16, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V1 = mem.ReadU32(c.V1 + 12);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.SP + 16, c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.SP + 18);
                mem.WriteU16(c.V1 + 20, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.SP + 16);
                mem.WriteU16(c.V1 + 22, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU32(c.V1 + 8);
                c.A0 = mem.ReadU32(c.V1 + 16);
                c.V0 = c.V0 + c.A0;
                mem.WriteU32(c.V1 + 8, c.V0);
            }
            // Byte +42 of the second record is copied to bytes 0–2 of each 12-byte group starting
            // at +4, +16, +28 and +40, with one halfword store and one byte store per group.
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = c.A1;
            c.V1 = mem.ReadU8(c.V0 + 42);
            c.S1 = c.SP + 88;
            c.V0 = c.V1 << 8;
            c.V0 = c.V1 | c.V0;
            mem.WriteU16(c.S0 + 40, (ushort)c.V0);
            mem.WriteU16(c.S0 + 28, (ushort)c.V0);
            mem.WriteU16(c.S0 + 16, (ushort)c.V0);
            mem.WriteU16(c.S0 + 4, (ushort)c.V0);
            mem.WriteU8(c.S0 + 42, (byte)c.V1);
            mem.WriteU8(c.S0 + 30, (byte)c.V1);
            mem.WriteU8(c.S0 + 18, (byte)c.V1);
            mem.WriteU8(c.S0 + 6, (byte)c.V1);
            // The translation vector is (0, 0, 1024 - signed +24). With the screen distance also
            // set to 1024, a value of 0 at +24 places the shape exactly at that distance, and
            // larger values bring it nearer, so it appears larger.
            mem.WriteU32(c.SP + 40, 0u);
            mem.WriteU32(c.SP + 44, 0u);
            c.V0 = mem.ReadU32(c.S0);
            c.A1 = c.S1;
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 24);
            c.V0 = 1024;
            c.V0 = c.V0 - c.V1;
            mem.WriteU32(c.SP + 48, c.V0);
            c.RA = 0x801C9170;
            SoTN_main.RotMatrix(c, m);
            // Bit 32 applies X and then Y rotation by the signed halfwords +44 and +46 of the
            // second record. The Z rotation by +26 follows in every case.
            c.V0 = mem.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 32;
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU32(c.S0);
                c.A0 = mem.ReadU16(c.V0 + 44);
                c.A1 = c.S1;
                mem.WriteU16(c.SP + 32, (ushort)c.A0);
                c.V0 = mem.ReadU32(c.S0);
                c.A0 = c.A0 << 16;
                c.V0 = mem.ReadU16(c.V0 + 46);
                c.A0 = (uint)((int)c.A0 >> 16);
                mem.WriteU16(c.SP + 34, (ushort)c.V0);
                c.RA = 0x801C91B0;
                SoTN_main.RotMatrixX(c, m);
                c.A0 = (uint)(short)mem.ReadU16(c.SP + 34);
                c.A1 = c.S1;
                c.RA = 0x801C91BC;
                SoTN_main.RotMatrixY(c, m);
            }
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 26);
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16(c.SP + 36, (ushort)c.V0);
            c.RA = 0x801C91DC;
            SoTN_main.RotMatrixZ(c, m);
            // TransMatrix reads the vector at +40 here, before the optional scale below overwrites
            // that buffer with its factors.
            c.A0 = c.S1;
            c.S2 = c.SP + 40;
            c.A1 = c.S2;
            c.RA = 0x801C91EC;
            SoTN_main.TransMatrix(c, m);
            // Bit 16 scales the matrix by signed +32 on X, signed +34 on Y and 4096 on Z.
            c.V0 = mem.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 16;
            if (c.V0 == 0u)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32);
                mem.WriteU32(c.SP + 40, c.V0);
                c.V0 = mem.ReadU32(c.S0);
                c.A1 = c.S2;
                c.V1 = (uint)(short)mem.ReadU16(c.V0 + 34);
                c.V0 = 4096;
                mem.WriteU32(c.SP + 48, c.V0);
                mem.WriteU32(c.SP + 44, c.V1);
                c.RA = 0x801C9230;
                SoTN_main.ScaleMatrix(c, m);
            }
            // Loads the finished matrix as the GTE rotation and translation, sets the screen
            // distance to 1024 and centres the projection on signed +20 (X) and +10 (Y) of the
            // second record, as left by any move above.
            c.A0 = c.S1;
            c.RA = 0x801C9238;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S1;
            c.RA = 0x801C9240;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 1024;
            c.RA = 0x801C9248;
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 20);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 10);
            c.RA = 0x801C9260;
            SoTN_main.SetGeomOffset(c, m);
            // Corner offsets are half the signed width at +28 and height at +30. The division adds
            // the sign bit before the arithmetic shift, so it rounds toward zero: a width of 5
            // gives -2 and +2, and a width of -5 gives +2 and -2. Each corner is an 8-byte vector
            // with z = 0.
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 28);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 56, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 30);
            mem.WriteU16(c.SP + 60, (ushort)0);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 58, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 28);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.SP + 64, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 30);
            mem.WriteU16(c.SP + 68, (ushort)0);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 66, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 28);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 72, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = mem.ReadU16(c.V0 + 30);
            mem.WriteU16(c.SP + 76, (ushort)0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 74, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 28);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.SP + 80, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = mem.ReadU16(c.V0 + 30);
            mem.WriteU16(c.SP + 84, (ushort)0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 82, (ushort)c.V0);
            // Each corner goes through one RTPS: its XY and Z words go to GTE data registers 0 and
            // 1, and register 14 is stored into the A0 record. The results are (-w/2,-h/2) at +8,
            // (+w/2,-h/2) at +20, (-w/2,+h/2) at +32 and (+w/2,+h/2) at +44.
            c.V0 = c.SP + 56;
            Gte.Write(0, mem.ReadU32(c.V0));
            Gte.Write(1, mem.ReadU32(c.V0 + 4));
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 8;
            mem.WriteU32(c.V0, Gte.Read(14));
            c.V0 = c.SP + 64;
            Gte.Write(0, mem.ReadU32(c.V0));
            Gte.Write(1, mem.ReadU32(c.V0 + 4));
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 20;
            mem.WriteU32(c.V0, Gte.Read(14));
            c.V0 = c.SP + 72;
            Gte.Write(0, mem.ReadU32(c.V0));
            Gte.Write(1, mem.ReadU32(c.V0 + 4));
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 32;
            mem.WriteU32(c.V0, Gte.Read(14));
            c.V0 = c.SP + 80;
            Gte.Write(0, mem.ReadU32(c.V0));
            Gte.Write(1, mem.ReadU32(c.V0 + 4));
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 44;
            mem.WriteU32(c.V0, Gte.Read(14));
            // Restores RA and S0–S2 and frees the 144-byte frame.
            c.RA = mem.ReadU32(c.SP + 140);
            c.S2 = mem.ReadU32(c.SP + 136);
            c.S1 = mem.ReadU32(c.SP + 132);
            c.S0 = mem.ReadU32(c.SP + 128);
            c.SP = c.SP + 144;
        }
    }
}
