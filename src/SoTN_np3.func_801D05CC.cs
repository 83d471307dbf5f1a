/*
 * Updates a group of linked entity records held in emulated memory, with registers kept in the
 * shared CpuContext and every access going through PSMemory. EntityGurkhaWeapon_np3 picks a
 * behaviour from the step halfword at +0x2C through a 25-entry address table. One of its steps
 * creates child records in 0xBC-byte slots, links them, and on each call runs the placement
 * helpers func_801D0A00_np3 and polarPlacePartsList_np3 over a parts table. func_801D05CC and
 * func_801D06A4 walk the zero-terminated index list at 0x80182F9C to reset or sync those slots.
 * Several paths hand control to another routine and return without running their own register
 * restore.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using Recompiled;
namespace Recompiled
{
    public static partial class SoTN_np3
    {
        /// <summary>
        /// Resets every slot named by the zero-terminated list of signed halfword indices at
        /// 0x80182F9C, then launches the record at S1. This method never sets S1 or the 0x88-byte
        /// frame restored at its end; it uses them as they stand on entry. Each index i selects S1
        /// + 188*i, because the shifts build i*3, then *16, then minus i, then *4, giving i*188
        /// (0xBC). For i = 2 that is S1 + 0x178.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D05CC(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory mem = (PSMemory)(object) m;
    
            c.S2 = 0x80180000u;
            c.S2 = c.S2 + 0x2F9Cu;
            // V0 holds the sign-extended halfword for the zero test and V1 the raw one used to
            // build the index. The list ends at the first 0, and an empty list skips the loop.
            c.V0 = unchecked((uint)(short)mem.ReadU16(c.S2));
            c.V1 = mem.ReadU16(c.S2);
            if (c.V0 == 0u) {
                c.A0 = 0x18u;
            } else {
                c.A0 = 0x18u;
                c.V0 = c.V1 << 16;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Shifting left by 16 and then arithmetically right by 16 sign-extends the
                    // halfword, so 0xFFFF gives index -1 and a slot 188 bytes below S1.
                    c.V0 = (uint)((int)(c.V0) >> 16);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 4;
                    c.V1 = c.V1 - c.V0;
                    c.V1 = c.V1 << 2;
                    c.S0 = c.S1 + c.V1;
                    // S2 steps to the next entry before the writes, so the read below fetches it.
                    c.S2 = c.S2 + 2u;
                    // Each listed slot gets step 0x18 at +0x2C, with +0x2E and +0x3C cleared.
                    mem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.A0));
                    mem.WriteU16(c.S0 + 0x2Eu, (ushort)(0u));
                    mem.WriteU16(c.S0 + 0x3Cu, (ushort)(0u));
                    c.V0 = unchecked((uint)(short)mem.ReadU16(c.S2));
                    c.V1 = mem.ReadU16(c.S2);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.V0 = c.V1 << 16;
                }
                c.V0 = c.V1 << 16;
            }
            // The substep halfword is read before the stores below and written back incremented,
            // so 0xFFFF wraps to 0.
            c.A0 = mem.ReadU16(c.S1 + 0x2Eu);
            // 0xFFFE0000 is -0x20000 as a signed word. It is stored in +0xC before MoveEntity_np3
            // runs.
            c.V0 = 0xFFFE0000u;
            mem.WriteU32(c.S1 + 0xCu, c.V0);
            c.V0 = mem.ReadU32(c.S1 + 0x34u);
            c.V1 = 0x80000000u;
            mem.WriteU16(c.S1 + 0x3Cu, (ushort)(0u));
            c.A0 = c.A0 + 1u;
            // Sets bit 31 of the word at +0x34 and keeps its other bits.
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 0x34u, c.V0);
            mem.WriteU16(c.S1 + 0x2Eu, (ushort)(c.A0));
            c.RA = 0x801D0654u;
            MoveEntity_np3(c, m);
            // +0xC is read again after MoveEntity_np3 and raised by 0x3000, so -0x20000 becomes
            // -0x1D000 if the call left it unchanged. Both branches store that sum.
            c.V0 = mem.ReadU32(c.S1 + 0xCu);
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3668u);
            c.V0 = c.V0 + 0x3000u;
            c.V1 = c.V1 & 7u;
            // Only when the low three bits of the word at 0x8003C998 are all zero does the code
            // call 0x801B90BC and choose a sound from bit 0 of its result: 1 plays 0x65B and 0
            // plays 0x657.
            if (c.V1 != 0u) {
                mem.WriteU32(c.S1 + 0xCu, c.V0);
            } else {
                mem.WriteU32(c.S1 + 0xCu, c.V0);
                c.RA = 0x801D0678u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B90BCu);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u) {
                    c.A0 = 0x65Bu;
                    c.RA = 0x801D068Cu;
                    PlaySfxPositional_np3(c, m);
                } else {
                    c.A0 = 0x657u;
                    c.RA = 0x801D069Cu;
                    PlaySfxPositional_np3(c, m);
                }
            }
            // Reads the saved registers back from the 0x88-byte frame and releases it. The offsets
            // must match how that frame was laid out before entry.
            c.RA = mem.ReadU32(c.SP + 0x84u);
            c.S4 = mem.ReadU32(c.SP + 0x80u);
            c.S3 = mem.ReadU32(c.SP + 0x7Cu);
            c.S2 = mem.ReadU32(c.SP + 0x78u);
            c.S1 = mem.ReadU32(c.SP + 0x74u);
            c.S0 = mem.ReadU32(c.SP + 0x70u);
            c.SP = c.SP + 0x88u;
        }

        /// <summary>
        /// Walks the same index list at 0x80182F9C as func_801D05CC. For each slot S1 + 188*i it
        /// clears the byte at +0xA8 and copies S1's halfword at +0x14 into the slot's +0x14. It
        /// then stores the halfwords at S1+0xB0 and S1+0xB4, zero-extended, as words at 0x8006C388
        /// and 0x8006C390. Like func_801D05CC, it relies on S1 and a 0x88-byte frame that it does
        /// not set up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D06A4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory mem = (PSMemory)(object) m;
    
            c.S2 = 0x80180000u;
            c.S2 = c.S2 + 0x2F9Cu;
            c.V0 = unchecked((uint)(short)mem.ReadU16(c.S2));
            c.V1 = mem.ReadU16(c.S2);
            // If the first halfword is 0, the loop is skipped and the code goes straight to the
            // stores below.
            while (c.V0 != 0u) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)(c.V1) >> 16);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S1 + c.V0;
                // S1's +0x14 is read on every pass, so every listed slot receives the same value.
                c.V0 = mem.ReadU16(c.S1 + 0x14u);
                c.S2 = c.S2 + 2u;
                mem.WriteU8(c.S0 + 0xA8u, (byte)(0u));
                mem.WriteU16(c.S0 + 0x14u, (ushort)(c.V0));
                c.V0 = unchecked((uint)(short)mem.ReadU16(c.S2));
                c.V1 = mem.ReadU16(c.S2);
            }
            c.V0 = mem.ReadU16(c.S1 + 0xB0u);
            // 0x80070000 - 0x3C78 is 0x8006C388. The store is a full word, so its upper halfword
            // is always zero.
            c.At = 0x80070000u;
            mem.WriteU32(c.At - 0x3C78u, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0xB4u);
            c.At = 0x80070000u;
            mem.WriteU32(c.At - 0x3C70u, c.V0);
            c.RA = mem.ReadU32(c.SP + 0x84u);
            c.S4 = mem.ReadU32(c.SP + 0x80u);
            c.S3 = mem.ReadU32(c.SP + 0x7Cu);
            c.S2 = mem.ReadU32(c.SP + 0x78u);
            c.S1 = mem.ReadU32(c.SP + 0x74u);
            c.S0 = mem.ReadU32(c.SP + 0x70u);
            c.SP = c.SP + 0x88u;
        }

        /// <summary>
        /// Runs one update of the record whose address arrives in A0; S2 keeps that address for the
        /// whole call. When the step halfword at +0x2C is below 25, it selects an address from the
        /// table at 0x801B2380. Known addresses are handled inline, and any other entry is run by
        /// address through the dispatcher. A step of 25 or more only restores registers. Cases that
        /// end through func_801D1B2C or the dispatcher return immediately and skip this method's
        /// restore code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGurkhaWeapon_np3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory mem = (PSMemory)(object) m;
    
            // Saves S2, RA, S1 and S0 in a 0x20-byte frame. The code at the end reads them back
            // from the same offsets.
            c.SP = c.SP - 0x20u;
            mem.WriteU32(c.SP + 0x18u, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 0x1Cu, c.RA);
            mem.WriteU32(c.SP + 0x14u, c.S1);
            mem.WriteU32(c.SP + 0x10u, c.S0);
            c.V1 = mem.ReadU16(c.S2 + 0x2Cu);
            // The compare is unsigned, so any step of 25 or more, including values that would be
            // negative as signed, bypasses the table.
            c.V0 = (uint)(c.V1 < 0x19u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // Each table entry is 4 bytes, so step 3 reads the word at 0x801B238C.
                c.At = 0x801B0000u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 0x2380u);

                uint comp = (uint)(c.V0);
                if (comp == 0x801D0774u) {
                    // In this step, InitializeEntity_np3 gets the block at 0x80180BB0. Then both
                    // bytes at +0x46 and +0x47 are set to 8, and bit 2 is set in the byte at
                    // +0x19. This code does not change the step.
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 0xBB0u;
                    c.RA = 0x801D0784u;
                    InitializeEntity_np3(c, m);
                    c.V0 = mem.ReadU8(c.S2 + 0x19u);
                    c.V1 = 8u;
                    mem.WriteU8(c.S2 + 0x46u, (byte)(c.V1));
                    mem.WriteU8(c.S2 + 0x47u, (byte)(c.V1));
                    c.V0 = c.V0 | 4u;
                    mem.WriteU8(c.S2 + 0x19u, (byte)(c.V0));
                } else if (comp == 0x801D07A0u) {
                    // Copies the angle at +0x9C into +0x1E and derives +0x10 and +0x12 from its
                    // sine and cosine. The step advances only when the byte at +0x8C is nonzero.
                    c.V0 = mem.ReadU16(c.S2 + 0x9Cu);
                    c.S0 = c.V0 << 16;
                    c.S0 = (uint)((int)(c.S0) >> 16);
                    c.A0 = c.S0;
                    mem.WriteU16(c.S2 + 0x1Eu, (ushort)(c.V0));
                    c.RA = 0x801D07BCu;
                    SoTN_main.rsin(c, m);
                    c.A0 = c.S0;
                    // rsin and rcos return values where 0x1000 stands for 1.0. +0x10 gets sin>>8,
                    // and +0x12 gets -(cos*16)>>12, which is -cos/256. For angle 0, rcos gives
                    // 0x1000, so +0x12 = -16 and +0x10 = 0. The logical >>8 gives the same result
                    // as an arithmetic shift because only 16 bits are stored: -0x1000 becomes
                    // 0xFFF0, which is -16.
                    c.V0 = c.V0 >> 8;
                    mem.WriteU16(c.S2 + 0x10u, (ushort)(c.V0));
                    c.RA = 0x801D07CCu;
                    SoTN_main.rcos(c, m);
                    c.V0 = c.V0 << 4;
                    c.V0 = 0u - c.V0;
                    c.V1 = mem.ReadU8(c.S2 + 0x8Cu);
                    c.V0 = (uint)((int)(c.V0) >> 12);
                    if (c.V1 == 0u) {
                        mem.WriteU16(c.S2 + 0x12u, (ushort)(c.V0));
                    } else {
                        mem.WriteU16(c.S2 + 0x12u, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.S2 + 0x2Cu);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S2 + 0x2Cu, (ushort)(c.V0));
                    }
                } else if (comp == 0x801D07F8u || comp == 0x801D0820u) {
                    // Only in the entry step: the word at +0x8 starts at 0x80000 if the halfword
                    // at +0x14 is nonzero, otherwise at -0x80000. The step then advances, so later
                    // calls go straight to the shared code below.
                    if (comp == 0x801D07F8u) {
                        c.V0 = mem.ReadU16(c.S2 + 0x14u);
                        if (c.V0 != 0u) {
                            c.V0 = 0x80000u;
                        } else {
                            c.V0 = 0x80000u;
                            c.V0 = 0xFFF80000u;
                        }
                        mem.WriteU32(c.S2 + 0x8u, c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 0x2Cu);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S2 + 0x2Cu, (ushort)(c.V0));
                    }
                    c.RA = 0x801D0828u;
                    MoveEntity_np3(c, m);
                    // Each call lowers the angle at +0x1E by 0x100, copies it into +0x9C and
                    // writes 0xFF40 (-192) to +0xA6. It then rebuilds +0x10 and +0x12 from the new
                    // angle in the same way as the previous case.
                    c.V1 = mem.ReadU16(c.S2 + 0x1Eu);
                    c.V1 = c.V1 - 0x100u;
                    mem.WriteU16(c.S2 + 0x1Eu, (ushort)(c.V1));
                    c.S0 = unchecked((uint)(short)mem.ReadU16(c.S2 + 0x1Eu));
                    c.V0 = 0xFFFFFF40u;
                    mem.WriteU16(c.S2 + 0xA6u, (ushort)(c.V0));
                    mem.WriteU16(c.S2 + 0x9Cu, (ushort)(c.V1));
                    c.A0 = c.S0;
                    c.RA = 0x801D0850u;
                    SoTN_main.rsin(c, m);
                    c.A0 = c.S0;
                    c.V0 = c.V0 >> 8;
                    mem.WriteU16(c.S2 + 0x10u, (ushort)(c.V0));
                    c.RA = 0x801D0860u;
                    SoTN_main.rcos(c, m);
                    c.V0 = c.V0 << 4;
                    c.V0 = 0u - c.V0;
                    c.V1 = mem.ReadU16(c.S2 + 0x14u);
                    c.V0 = (uint)((int)(c.V0) >> 12);
                    // +0x8 moves by 0x4000 per call toward the sign opposite to where it started.
                    // From -0x80000 it reaches 0x80000 after 64 calls, by which time +0x1E has
                    // dropped by 64*0x100 = 0x4000.
                    if (c.V1 == 0u) {
                        mem.WriteU16(c.S2 + 0x12u, (ushort)(c.V0));
                        c.V0 = mem.ReadU32(c.S2 + 0x8u);
                        c.V0 = c.V0 + 0x4000u;
                    } else {
                        mem.WriteU16(c.S2 + 0x12u, (ushort)(c.V0));
                        c.V0 = mem.ReadU32(c.S2 + 0x8u);
                        c.V0 = c.V0 - 0x4000u;
                    }
                    mem.WriteU32(c.S2 + 0x8u, c.V0);
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3668u);
                    c.V0 = c.V0 & 0xFu;
                    // Sound 0x625 plays only when the low four bits of the word at 0x8003C998 are
                    // zero.
                    if (c.V0 == 0u) {
                        c.A0 = 0x625u;
                        c.RA = 0x801D08B4u;
                        PlaySfxPositional_np3(c, m);
                    }
                    c.V0 = mem.ReadU32(c.S2 + 0x8u);
                    c.V1 = 0x80000u;
                    // The swing ends when |+0x8| equals exactly 0x80000: the byte at +0x8C is
                    // cleared and the step is set to 1. The first call lands at ±0x7C000, so it
                    // does not end at once. The exact compare works only because steps of 0x4000
                    // land on 0x80000.
                    if ((int)(c.V0) < 0) {
                        c.V0 = 0u - c.V0;
                    }
                    if (c.V0 != c.V1) {
                        c.V0 = 1u;
                    } else {
                        c.V0 = 1u;
                        mem.WriteU8(c.S2 + 0x8Cu, (byte)(0u));
                        mem.WriteU16(c.S2 + 0x2Cu, (ushort)(c.V0));
                    }
                } else if (comp == 0x801D08DCu) {
                    // Substep 0 calls 0x801B90BC three times and takes from its results: a speed
                    // of 16..47 (low 5 bits plus 0x10), an angle of 0x900 + 6*value kept to 16
                    // bits, and a countdown of 32..63 stored at +0x80.
                    c.V1 = mem.ReadU16(c.S2 + 0x2Eu);
                    if (c.V1 == 0u) {
                        c.V0 = 1u;
                        c.RA = 0x801D092Cu;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B90BCu);
                        c.S1 = c.V0 & 0x1Fu;
                        c.S1 = c.S1 + 0x10u;
                        c.RA = 0x801D0938u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B90BCu);
                        c.S0 = c.V0 << 1;
                        c.S0 = c.S0 + c.V0;
                        c.S0 = c.S0 << 1;
                        c.S0 = c.S0 + 0x900u;
                        c.S0 = c.S0 << 16;
                        c.S0 = (uint)((int)(c.S0) >> 16);
                        c.A0 = c.S0;
                        c.RA = 0x801D0958u;
                        SoTN_main.rcos(c, m);
                        // +0x8 is speed*cos halved with rounding toward zero, because adding the
                        // sign bit before the arithmetic shift turns -7 into -3 rather than -4.
                        // +0xC below is speed*sin without halving. Only LO, the low 32 bits of
                        // each product, is used.
                        long phitemp8 = (long)(int)c.S1 * (long)(int)c.V0;
                        c.LO = (uint)phitemp8;
                        c.HI = (uint)(phitemp8 >> 32);
                        c.A0 = c.S0;
                        c.V0 = c.LO;
                        c.V1 = c.V0 >> 31;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = (uint)((int)(c.V0) >> 1);
                        mem.WriteU32(c.S2 + 0x8u, c.V0);
                        c.RA = 0x801D0978u;
                        SoTN_main.rsin(c, m);
                        long phitemp = (long)(int)c.S1 * (long)(int)c.V0;
                        c.LO = (uint)phitemp;
                        c.HI = (uint)(phitemp >> 32);
                        c.V0 = c.LO;
                        mem.WriteU32(c.S2 + 0xCu, c.V0);
                        c.RA = 0x801D0988u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B90BCu);
                        c.V0 = c.V0 & 0x1Fu;
                        c.A0 = mem.ReadU16(c.S2 + 0x2Eu);
                        c.V0 = c.V0 + 0x20u;
                        mem.WriteU16(c.S2 + 0x80u, (ushort)(c.V0));
                        c.V0 = mem.ReadU32(c.S2 + 0x34u);
                        c.V1 = 0x80000000u;
                        // Clears +0x3C, sets bit 31 of +0x34 and advances the substep, the same
                        // sequence func_801D05CC uses.
                        mem.WriteU16(c.S2 + 0x3Cu, (ushort)(0u));
                        c.A0 = c.A0 + 1u;
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU32(c.S2 + 0x34u, c.V0);
                        mem.WriteU16(c.S2 + 0x2Eu, (ushort)(c.A0));
                    } else {
                        c.V0 = 1u;
                        // In substep 1, after MoveEntity_np3, +0xC rises by 0x2000 per call and
                        // +0x1E turns by the value at +0xA6. The countdown at +0x80 is tested on
                        // its low 16 bits, so a countdown of 40 ends on its 40th call. At that
                        // point the step and +0x30 are zeroed, +0x28 is set to 0x801BE768 and the
                        // byte at +0x19 is cleared. Any other substep does nothing.
                        if (c.V1 == c.V0) {
                            c.RA = 0x801D09C0u;
                            MoveEntity_np3(c, m);
                            c.V0 = mem.ReadU32(c.S2 + 0xCu);
                            c.V1 = mem.ReadU16(c.S2 + 0x1Eu);
                            c.A0 = mem.ReadU16(c.S2 + 0xA6u);
                            c.V0 = c.V0 + 0x2000u;
                            mem.WriteU32(c.S2 + 0xCu, c.V0);
                            c.V0 = mem.ReadU16(c.S2 + 0x80u);
                            c.V1 = c.V1 + c.A0;
                            mem.WriteU16(c.S2 + 0x1Eu, (ushort)(c.V1));
                            c.V0 = c.V0 - 1u;
                            mem.WriteU16(c.S2 + 0x80u, (ushort)(c.V0));
                            c.V0 = c.V0 << 16;
                            if (c.V0 == 0u) {
                                c.V0 = 0x801C0000u;
                                c.V0 = c.V0 - 0x1898u;
                                mem.WriteU16(c.S2 + 0x2Cu, (ushort)(0u));
                                mem.WriteU32(c.S2 + 0x28u, c.V0);
                                mem.WriteU16(c.S2 + 0x30u, (ushort)(0u));
                                mem.WriteU8(c.S2 + 0x19u, (byte)(0u));
                            }
                        }
                    }
                } else if (comp == 0x801D09E4u) {
                } else if (comp == 0x801D0E14u || comp == 0x801D0E3Cu) {
                    // In the entry step, after InitializeEntity_np3 with 0x80180BBC, +0x56 is
                    // cleared, +0x46 and +0x47 are set to 6, and +0x14 takes the halfword at
                    // +0x30.
                    if (comp == 0x801D0E14u) {
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 0xBBCu;
                        c.RA = 0x801D0E24u;
                        InitializeEntity_np3(c, m);
                        c.V1 = mem.ReadU16(c.S2 + 0x30u);
                        c.V0 = 6u;
                        mem.WriteU16(c.S2 + 0x56u, (ushort)(0u));
                        mem.WriteU8(c.S2 + 0x46u, (byte)(c.V0));
                        mem.WriteU8(c.S2 + 0x47u, (byte)(c.V0));
                        mem.WriteU16(c.S2 + 0x14u, (ushort)(c.V1));
                    }
                    // Each call tests UnkCollisionFunc3_np3 with the data at 0x801833E4. If bit 0
                    // of its result is set, +0x14 becomes the inverted bit 0 of
                    // GetSideToPlayer_np3 and the step advances. Either way the method ends
                    // through func_801D1B2C.
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 0x33E4u;
                    c.RA = 0x801D0E4Cu;
                    UnkCollisionFunc3_np3(c, m);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 != 0u) {
                        c.RA = 0x801D0E60u;
                        GetSideToPlayer_np3(c, m);
                        c.V0 = c.V0 & 1u;
                        c.V1 = mem.ReadU16(c.S2 + 0x2Cu);
                        c.V0 = c.V0 ^ 1u;
                        mem.WriteU16(c.S2 + 0x14u, (ushort)(c.V0));
                        c.V1 = c.V1 + 1u;
                        mem.WriteU16(c.S2 + 0x2Cu, (ushort)(c.V1));
                    }
                    func_801D1B2C(c, m);
                    return;
                } else if (comp == 0x801D0E7Cu || comp == 0x801D0FA0u) {
                    if (comp == 0x801D0E7Cu) {
                        // The entry step walks 10-byte records at 0x801833F4 until it finds one
                        // whose first halfword is 0. The record halfwords are: 0, the slot to
                        // create; 2, a linked slot index; 4, the value for +0x9E; 6, a value that
                        // gets 0x200 added for +0x30; 8, an offset added to the owner's +0x24.
                        // They are read through S4 and through S1, which is S4 + 8.
                        c.S4 = 0x80180000u;
                        c.S4 = c.S4 + 0x33F4u;
                        c.V0 = unchecked((uint)(short)mem.ReadU16(c.S4));
                        c.V1 = mem.ReadU16(c.S4);
                        if (c.V0 == 0u) {
                            c.S3 = c.S2;
                        } else {
                            c.S3 = c.S2;
                            c.S1 = c.S4 + 8u;
                            while (true) {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V1 = c.V1 << 16;
                                c.V1 = (uint)((int)(c.V1) >> 16);
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 4;
                                c.V0 = c.V0 - c.V1;
                                c.V0 = c.V0 << 2;
                                c.S0 = c.S2 + c.V0;
                                c.A0 = 0x56u;
                                c.A1 = c.S0;
                                c.RA = 0x801D0EC4u;
                                CreateEntityFromCurrentEntity_np3(c, m);
                                c.V0 = mem.ReadU16(c.S1 - 4u);
                                mem.WriteU16(c.S0 + 0x9Eu, (ushort)(c.V0));
                                c.V1 = unchecked((uint)(short)mem.ReadU16(c.S1 - 6u));
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 4;
                                c.V0 = c.V0 - c.V1;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.S2 + c.V0;
                                // +0xA0 holds the address of another slot, S2 + 188 times the
                                // record's second halfword, not the index itself.
                                mem.WriteU32(c.S0 + 0xA0u, c.V0);
                                c.V0 = mem.ReadU16(c.S1 - 2u);
                                c.V0 = c.V0 + 0x200u;
                                mem.WriteU16(c.S0 + 0x30u, (ushort)(c.V0));
                                c.V0 = mem.ReadU16(c.S2 + 0x24u);
                                c.V1 = mem.ReadU16(c.S1);
                                c.S4 = c.S4 + 0xAu;
                                // Links the new slot to the previous one through +0x60 and to the
                                // owner S2 through +0x5C; the first child links back to the owner.
                                // The store to +0x60 must come before S3 is replaced, or each slot
                                // would point at itself.
                                mem.WriteU32(c.S0 + 0x60u, c.S3);
                                c.S3 = c.S0;
                                mem.WriteU32(c.S3 + 0x5Cu, c.S2);
                                c.V0 = c.V0 + c.V1;
                                mem.WriteU16(c.S3 + 0x24u, (ushort)(c.V0));
                                c.V0 = unchecked((uint)(short)mem.ReadU16(c.S4));
                                c.V1 = mem.ReadU16(c.S4);
                                if (c.V0 == 0u) {
                                    break;
                                }
                                c.S1 = c.S1 + 0xAu;
                            }
                            c.S1 = c.S1 + 0xAu;
                        }
                        // After the loop, the owner's +0x60 points at the last child, or at the
                        // owner itself if the list was empty, so the +0x60 links form a ring. Two
                        // more children are then created with 0x5B in slots 15 (0xB04) and 16
                        // (0xBC0). Their +0xA0 fields point at slots 5 (0x3AC) and 8 (0x5E0),
                        // +0x9E gets 12, +0x30 gets 0x13, and +0x24 gets the owner's +0x24 plus 3
                        // or minus 4.
                        c.A0 = 0x5Bu;
                        c.A1 = c.S2 + 0xB04u;
                        mem.WriteU32(c.S2 + 0x60u, c.S3);
                        mem.WriteU32(c.S2 + 0x5Cu, 0u);
                        c.RA = 0x801D0F48u;
                        CreateEntityFromCurrentEntity_np3(c, m);
                        c.A0 = 0x5Bu;
                        c.A1 = c.S2 + 0xBC0u;
                        c.S1 = 0xCu;
                        c.V0 = c.S2 + 0x3ACu;
                        mem.WriteU32(c.S2 + 0xBA4u, c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 0x24u);
                        c.S0 = 0x13u;
                        mem.WriteU16(c.S2 + 0xBA2u, (ushort)(c.S1));
                        mem.WriteU16(c.S2 + 0xB34u, (ushort)(c.S0));
                        c.V0 = c.V0 + 3u;
                        mem.WriteU16(c.S2 + 0xB28u, (ushort)(c.V0));
                        c.RA = 0x801D0F78u;
                        CreateEntityFromCurrentEntity_np3(c, m);
                        c.V1 = mem.ReadU16(c.S2 + 0x2Cu);
                        c.V0 = c.S2 + 0x5E0u;
                        mem.WriteU32(c.S2 + 0xC60u, c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 0x24u);
                        mem.WriteU16(c.S2 + 0xC5Eu, (ushort)(c.S1));
                        mem.WriteU16(c.S2 + 0xBF0u, (ushort)(c.S0));
                        c.V1 = c.V1 + 1u;
                        c.V0 = c.V0 - 4u;
                        mem.WriteU16(c.S2 + 0xBE4u, (ushort)(c.V0));
                        // The step advances once all children exist, so this setup runs only once.
                        mem.WriteU16(c.S2 + 0x2Cu, (ushort)(c.V1));
                    }
                    c.RA = 0x801D0FA8u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CE228u);
                    c.A0 = 5u;
                    c.RA = 0x801D0FB0u;
                    func_801CE1E8_np3(c, m);
                    // The rest runs on every call. S1 selects the parts table: 0x80183530 when the
                    // byte at +0x84 is 1, otherwise 0x80183548. The same table goes to
                    // func_801CDF1C_np3, func_801CDE10_np3 and func_801D0A00_np3, in that order.
                    c.S1 = 0x80180000u;
                    c.S1 = c.S1 + 0x3548u;
                    c.V1 = mem.ReadU8(c.S2 + 0x84u);
                    c.V0 = 1u;
                    if (c.V1 == c.V0) {
                        c.S1 = 0x80180000u;
                        c.S1 = c.S1 + 0x3530u;
                    }
                    c.A0 = c.S1;
                    c.A1 = 0x80180000u;
                    c.A1 = c.A1 + 0x3600u;
                    c.A2 = 0u;
                    c.RA = 0x801D0FE4u;
                    func_801CDF1C_np3(c, m);
                    c.A0 = c.S1;
                    c.RA = 0x801D0FECu;
                    func_801CDE10_np3(c, m);
                    c.A0 = c.S1;
                    c.RA = 0x801D0FF4u;
                    func_801D0A00_np3(c, m);
                    c.RA = 0x801D0FFCu;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D0B40u);
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 0x3494u;
                    c.RA = 0x801D100Cu;
                    polarPlacePartsList_np3(c, m);
                    // If +0xB0 is below 2, the call ends here. Otherwise the halfword at table+6
                    // names a slot whose address is passed, together with a stack buffer at
                    // SP+0x10, to func_801CE04C_np3. The 9 stored at SP+0x28 lies 0x18 bytes into
                    // that buffer and is read back as a halfword later.
                    c.V0 = mem.ReadU16(c.S2 + 0xB0u);
                    c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = 9u;
                        func_801D1B2C(c, m);
                        return;
                    }
                    c.V0 = 9u;
                    mem.WriteU32(c.SP + 0x28u, c.V0);
                    c.V1 = unchecked((uint)(short)mem.ReadU16(c.S1 + 0x6u));
                    c.A1 = c.SP + 0x10u;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.S0 = c.S2 + c.V0;
                    c.A0 = c.S0;
                    c.RA = 0x801D104Cu;
                    func_801CE04C_np3(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 0x88u);
                    // If that slot's +0x88 is zero, the call ends. Otherwise the slot's +0x6 grows
                    // by the halfword at SP+0x28, and bit 0 of the byte at +0x84 is flipped, so
                    // the next call picks the other parts table.
                    if (c.V0 == 0u) {
                        func_801D1B2C(c, m);
                        return;
                    }
                    c.V0 = mem.ReadU16(c.S0 + 0x6u);
                    c.V1 = mem.ReadU16(c.SP + 0x28u);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S0 + 0x6u, (ushort)(c.V0));
                    c.V0 = mem.ReadU8(c.S2 + 0x84u);
                    c.V0 = c.V0 ^ 1u;
                    mem.WriteU8(c.S2 + 0x84u, (byte)(c.V0));
                    c.RA = 0x801D1084u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CE228u);
                    // func_801CE120_np3 gets the slot and the owner's +0x14, and its result is
                    // kept in the owner's +0x88. A nonzero result from func_801D0B78_np3 is passed
                    // to func_801CE1E8_np3 before the shared exit through func_801D1B2C.
                    c.A1 = mem.ReadU16(c.S2 + 0x14u);
                    c.A0 = c.S0;
                    c.RA = 0x801D1090u;
                    func_801CE120_np3(c, m);
                    c.A0 = c.S0;
                    mem.WriteU16(c.S2 + 0x88u, (ushort)(c.V0));
                    c.RA = 0x801D109Cu;
                    func_801D0B78_np3(c, m);
                    if (c.V0 == 0u) {
                        func_801D1B2C(c, m);
                        return;
                    }
                    c.A0 = c.V0;
                    c.RA = 0x801D1880u;
                    func_801CE1E8_np3(c, m);
                    func_801D1B2C(c, m);
                    return;
                } else {
                    // Table addresses not handled above are run through the dispatcher, and the
                    // method returns without its own restore code.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    return;
                }
            }
            // Reached for steps of 25 and up, the empty 0x801D09E4 case, and inline cases that do
            // not end through another routine. It restores the four saved registers and frees the
            // 0x20-byte frame.
            c.RA = mem.ReadU32(c.SP + 0x1Cu);
            c.S2 = mem.ReadU32(c.SP + 0x18u);
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x20u;
        }

        /// <summary>
        /// Places the parts named by a table of signed halfword slot indices. Each index becomes
        /// base + 188*index, with the base read from the word at 0x8006C3B8. Entries 1 and 0, then
        /// the fixed slot 18 at base+0xD38, go to func_801CD91C_np3 in that order. Entries 2 and 3,
        /// and then the list from entry 4 on, go to polarPlacePart_np3. That list ends at the first
        /// 0 and skips entries equal to 0xFF.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D0A00_np3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory mem = (PSMemory)(object) m;
    
            // Saves S0, S1 and RA in a 0x30-byte frame. S0 walks the table and S1 holds the 0xFF
            // skip value across the calls.
            c.SP = c.SP - 0x30u;
            mem.WriteU32(c.SP + 0x20u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x28u, c.RA);
            mem.WriteU32(c.SP + 0x24u, c.S1);
            c.V0 = unchecked((uint)(short)mem.ReadU16(c.S0 + 2u));
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.V0 = 0x80070000u;
            // The base is read from 0x8006C3B8 before each call rather than kept in a register, so
            // each call uses that word's value at that moment.
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.RA = 0x801D0A40u;
            func_801CD91C_np3(c, m);
            c.V0 = unchecked((uint)(short)mem.ReadU16(c.S0));
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.RA = 0x801D0A6Cu;
            func_801CD91C_np3(c, m);
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
            c.A0 = c.A0 + 0xD38u;
            c.RA = 0x801D0A7Cu;
            func_801CD91C_np3(c, m);
            c.V0 = unchecked((uint)(short)mem.ReadU16(c.S0 + 4u));
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.RA = 0x801D0AA8u;
            polarPlacePart_np3(c, m);
            c.V0 = unchecked((uint)(short)mem.ReadU16(c.S0 + 6u));
            // S0 moves past the four fixed entries here, so the loop starts at entry 4.
            c.S0 = c.S0 + 8u;
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.RA = 0x801D0AD4u;
            polarPlacePart_np3(c, m);
            c.V0 = unchecked((uint)(short)mem.ReadU16(c.S0));
            c.V1 = mem.ReadU16(c.S0);
            if (c.V0 == 0u) {
                c.S1 = 0xFFu;
            } else {
                c.S1 = 0xFFu;
                c.V0 = c.V1 << 16;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)(c.V0) >> 16);
                    // Only 0x00FF is skipped, because the compare happens after sign extension:
                    // 0xFFFF means -1 and is placed as the slot 188 bytes below the base. Either
                    // way S0 steps 2 bytes to the next entry.
                    if (c.V0 == c.S1) {
                        c.S0 = c.S0 + 0x2u;
                    } else {
                        c.S0 = c.S0 + 0x2u;
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                        c.A0 = c.A0 << 2;
                        c.A0 = c.A0 + c.V0;
                        c.RA = 0x801D0B18u;
                        polarPlacePart_np3(c, m);
                    }
                    c.V0 = unchecked((uint)(short)mem.ReadU16(c.S0));
                    c.V1 = mem.ReadU16(c.S0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.V0 = c.V1 << 16;
                }
                c.V0 = c.V1 << 16;
            }
            c.RA = mem.ReadU32(c.SP + 0x28u);
            c.S1 = mem.ReadU32(c.SP + 0x24u);
            c.S0 = mem.ReadU32(c.SP + 0x20u);
            c.SP = c.SP + 0x30u;
        }

        /// <summary>
        /// Sets the +0x9C halfword of slots 15 and 16 (offsets 0xBA0 and 0xC5C from the base word
        /// at 0x8006C3B8). Each gets 0x600 less than the +0x9C of the slot its +0xA0 points at,
        /// read from 0xBA4 and 0xC60. These are the offsets EntityGurkhaWeapon_np3 fills with slots
        /// 5 and 8 during setup. The subtraction is kept to 16 bits, so 0x200 becomes 0xFC00.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D0B40_np3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            PSMemory mem = (PSMemory)(object) m;

            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
            c.A0 = mem.ReadU32(c.V1 + 0xBA4u);
            c.V0 = mem.ReadU16(c.A0 + 0x9Cu);
            c.A0 = mem.ReadU32(c.V1 + 0xC60u);
            c.V0 = c.V0 - 0x600u;
            mem.WriteU16(c.V1 + 0xBA0u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.A0 + 0x9Cu);
            c.V0 = c.V0 - 0x600u;
            mem.WriteU16(c.V1 + 0xC5Cu, (ushort)(c.V0));
        }
    }
}
