/*
 * Three per-frame entity update routines that work on a CpuContext register set and a PSMemory
 * image, each receiving the entity's address in A0 and keeping it in a saved register across
 * nested calls. EntityStairSwitch_top and EntitySecretStairs_top pick a step handler by reading an
 * address from a five-entry table indexed by the halfword at entity offset 44 and matching it
 * against their case labels; func_us_801A9CB8 tests that halfword with an if chain instead. All
 * three read one shared byte flag at 2147745792 - 16768, which the switch sets to 1 in its third
 * step, and their branches differ on it. They rewrite halfwords in a table reached through the
 * pointer at 2147942400 + 12420, and call routines through function pointers read from memory via
 * Dispatcher.Call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_top {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityStairSwitch_top(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // frame setup
        c.SP = c.SP - 32;
        // A 32-byte frame holds S0, S1 and RA so the entity pointer in S0 and a newly allocated
        // entity in S1 survive the calls below; the epilogue restores all three and releases the
        // frame.
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 20, c.S1);
        c.V1 = mem.ReadU16(c.S0 + 44);
        // Only steps 0 to 4 index the table; a larger step skips the switch and goes straight to
        // the epilogue.
        c.V0 = (c.V1 < 5) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149253120;
            c.At = c.At + c.V0;
            // The step is scaled by 4, so step 2 reads the word 8 bytes into the table; that word
            // is matched against the case addresses, and an unlisted value goes to the default
            // branch.
            c.V0 = mem.ReadU32(c.At - 30404);
            switch (c.V0) {
                case 0x801A9A2C:
                    // Step 0 initialises the entity from the data block at 2149056512 + 2560, then
                    // sets offset 86 to 5 and bytes 70 and 71 to 6.
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 2560;
                    c.RA = 0x801A9A3C;
                    InitializeEntity_top(c, m);
                    // The halfword at offset 48 is the spawn parameter; zero and nonzero values
                    // get different setups.
                    c.V1 = mem.ReadU16(c.S0 + 48);
                    c.V0 = 5;
                    mem.WriteU16(c.S0 + 86, (ushort)c.V0);
                    c.V0 = 6;
                    mem.WriteU8(c.S0 + 70, unchecked((byte)c.V0));
                    mem.WriteU8(c.S0 + 71, unchecked((byte)c.V0));
                    c.V0 = 2;
                    if (c.V1 == 0) {
                        mem.WriteU16(c.S0 + 60, (ushort)c.V0);
                        // With the parameter zero, the shared flag decides the start: clear writes
                        // 807 to the halfword 13768 bytes past the table pointer and leaves the
                        // step at 0, while set writes 808 there, sets offset 86 to 4, clears
                        // offset 60, bumps offset 22 and jumps to step 3.
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU8(c.V0 - 16768);
                        if (c.V0 == 0) {
                            c.V0 = 4;
                            c.V1 = 2147942400;
                            c.V1 = mem.ReadU32(c.V1 + 12420);
                            c.V0 = 807;
                            mem.WriteU16(c.V1 + 13768, (ushort)c.V0);
                        } else {
                            c.V0 = 4;
                            c.V1 = mem.ReadU16(c.S0 + 22);
                            mem.WriteU16(c.S0 + 86, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 60, (ushort)0);
                            c.V1 = c.V1 + 1;
                            mem.WriteU16(c.S0 + 22, (ushort)c.V1);
                            c.V1 = 2147942400;
                            c.V1 = mem.ReadU32(c.V1 + 12420);
                            c.V0 = 808;
                            mem.WriteU16(c.V1 + 13768, (ushort)c.V0);
                            c.V0 = 3;
                            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                        }
                    } else {
                        // A nonzero parameter sets offset 60 to 2, adds 2 to offset 36 and moves
                        // to step 4.
                        mem.WriteU16(c.S0 + 60, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 36);
                        c.V1 = 4;
                        mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                        c.V0 = c.V0 + 2;
                        mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                    }
                    break;
                case 0x801A9AD0:
                    // Step 1 does nothing until byte 72 becomes nonzero, then writes 808 into the
                    // same table halfword used by step 0.
                    c.V0 = mem.ReadU8(c.S0 + 72);
                    if (c.V0 == 0) {
                        c.V0 = 808;
                    } else {
                        c.V0 = 808;
                        c.V1 = 2147942400;
                        c.V1 = mem.ReadU32(c.V1 + 12420);
                        mem.WriteU16(c.V1 + 13768, (ushort)c.V0);
                        c.V0 = 4;
                        mem.WriteU16(c.S0 + 86, (ushort)c.V0);
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14372);
                        c.A0 = 1604;
                        c.RA = 0x801A9B0C;
                        // Calls the routine whose address is stored at 2147745792 - 14372, with
                        // 1604 in A0.
                        Dispatcher.Call(c, m, c.V0);
                        // AllocEntity_top gets a range with start A0 and end A0 + 6016 and returns
                        // an entity address in V0, or zero; keeping it in S1 preserves it across
                        // the next call.
                        c.A0 = 2148007936;
                        c.A0 = c.A0 - 10152;
                        c.A1 = c.A0 + 6016;
                        c.RA = 0x801A9B1C;
                        AllocEntity_top(c, m);
                        c.S1 = c.V0;
                        if (c.S1 == 0) {
                            // With no entity returned, the child is skipped but the step still
                            // advances below.
                            c.A0 = 23;
                        } else {
                            c.A0 = 23;
                            c.A1 = c.S0;
                            c.A2 = c.S1;
                            c.RA = 0x801A9B34;
                            // Builds the new entity from this one with 23 in A0, then sets the
                            // child's offset 48 parameter to 1.
                            CreateEntityFromEntity_top(c, m);
                            c.V0 = 1;
                            mem.WriteU16(c.S1 + 48, (ushort)c.V0);
                        }
                        c.V0 = mem.ReadU16(c.S0 + 44);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    }
                    break;
                case 0x801A9B40:
                    // Step 2 waits on byte 72 as well; once it is set it calls the same pointer
                    // with 1600, clears offset 60 and bumps offset 22.
                    c.V0 = mem.ReadU8(c.S0 + 72);
                    if (c.V0 != 0) {
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14372);
                        c.A0 = 1600;
                        c.RA = 0x801A9B64;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 22);
                        mem.WriteU16(c.S0 + 60, (ushort)0);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                        c.V1 = 2147745792;
                        // A second function pointer, stored at 2147745792 - 14228, is loaded here
                        // and called with 148 after the flag is set.
                        c.V1 = mem.ReadU32(c.V1 - 14228);
                        c.V0 = 1;
                        c.At = 2147745792;
                        // Setting the shared flag to 1 releases EntitySecretStairs_top from its
                        // step 1 wait and switches the flag-dependent branches in all three
                        // routines.
                        mem.WriteU8(c.At - 16768, unchecked((byte)c.V0));
                        c.A0 = 148;
                        c.RA = 0x801A9B90;
                        Dispatcher.Call(c, m, c.V1);
                        c.V0 = mem.ReadU16(c.S0 + 44);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    }
                    break;
                case 0x801A9BA4:
                    // Step 3 runs a sub-sequence kept in the halfword at offset 46; substep 1 goes
                    // straight to the movement code after this test.
                    c.V1 = mem.ReadU16(c.S0 + 46);
                    c.V0 = 1;
                    if (c.V1 == c.V0) {
                        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    } else {
                        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                        if (c.V0 != 0) {
                            if (c.V1 != 0) {
                                c.V0 = 12;
                                break;
                            }
                            // Substep 0 sets byte 25 to 12 and byte 108 to 96, zeroes the 32-bit
                            // values at offsets 8 and 12, moves to substep 1 and then also runs
                            // the movement code in this same call.
                            c.V0 = 12;
                            c.V1 = mem.ReadU16(c.S0 + 46);
                            mem.WriteU8(c.S0 + 25, unchecked((byte)c.V0));
                            c.V0 = 96;
                            mem.WriteU8(c.S0 + 108, unchecked((byte)c.V0));
                            mem.WriteU32(c.S0 + 8, (uint)0);
                            mem.WriteU32(c.S0 + 12, (uint)0);
                            c.V1 = c.V1 + 1;
                            mem.WriteU16(c.S0 + 46, (ushort)c.V1);
                        } else {
                            c.V0 = 2;
                            // Substep 2 calls the pointer with 1618, tries to spawn an entity
                            // built with 2 whose offset 48 becomes 17, and destroys this entity;
                            // substeps above 2 do nothing.
                            if (c.V1 == c.V0) {
                                c.V0 = 2147745792;
                                c.V0 = mem.ReadU32(c.V0 - 14372);
                                c.A0 = 1618;
                                c.RA = 0x801A9C68;
                                Dispatcher.Call(c, m, c.V0);
                                c.A0 = 2148007936;
                                c.A0 = c.A0 - 10152;
                                c.A1 = c.A0 + 6016;
                                c.RA = 0x801A9C78;
                                AllocEntity_top(c, m);
                                c.S1 = c.V0;
                                if (c.S1 == 0) {
                                    c.A0 = 2;
                                } else {
                                    c.A0 = 2;
                                    c.A1 = c.S0;
                                    c.A2 = c.S1;
                                    c.RA = 0x801A9C90;
                                    CreateEntityFromEntity_top(c, m);
                                    c.V0 = 17;
                                    mem.WriteU16(c.S1 + 48, (ushort)c.V0);
                                }
                                c.A0 = c.S0;
                                c.RA = 0x801A9CA0;
                                DestroyEntity_top(c, m);
                            }
                            break;
                        }
                    }
                    c.RA = 0x801A9C08;
                    // Substeps 0 and 1 move the entity and add 64 to the halfword at offset 30
                    // each call, wrapping at 16 bits.
                    MoveEntity_top(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 30);
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 3244;
                    c.V0 = c.V0 + 64;
                    mem.WriteU16(c.S0 + 30, (ushort)c.V0);
                    c.RA = 0x801A9C20;
                    // UnkCollisionFunc3_top receives the data at 2149056512 + 3244; bit 0 of its
                    // V0 result moves to substep 2.
                    UnkCollisionFunc3_top(c, m);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU16(c.S0 + 46);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                    } else {
                        // Without bit 0 the 32-bit value at offset 12 drops by 8192 per call; from
                        // the zero set in substep 0 it is -24576 (4294942720 unsigned) after three
                        // calls.
                        c.V0 = mem.ReadU32(c.S0 + 12);
                        c.V0 = c.V0 - 8192;
                        mem.WriteU32(c.S0 + 12, c.V0);
                    }
                    break;
                case 0x801A9CA0:
                    break;
                default:
                    // An address with no case here is invoked through Dispatcher.Call, and the
                    // method returns at once without running the epilogue below.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }
        // Epilogue: restores RA, S1 and S0 from the frame and pops its 32 bytes.
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801A9CB8(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // frame setup
        c.SP = c.SP - 24;
        // A 24-byte frame saves S0 and RA; S0 keeps the entity address through the FntPrint and
        // pointer calls.
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        // The first FntPrint gets the step word as its argument, the second the global word at
        // 2148073472 + 29684, which step 3 below lowers by 768.
        c.A1 = mem.ReadU16(c.S0 + 44);
        c.A0 = 2149253120;
        c.A0 = c.A0 - 30384;
        c.RA = 0x801A9CDC;
        SoTN_main.FntPrint(c, m);
        c.A1 = 2148073472;
        c.A1 = mem.ReadU32(c.A1 + 29684);
        c.A0 = 2149253120;
        c.A0 = c.A0 - 30372;
        c.RA = 0x801A9CF4;
        SoTN_main.FntPrint(c, m);
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = 1;
        // Step 1 waits for the shared flag, then calls the pointer at 2147745792 - 14372 with
        // 1604.
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU8(c.V0 - 16768);
            if (c.V0 != 0) {
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1604;
                c.RA = 0x801A9E00;
                Dispatcher.Call(c, m, c.V0);
                // Fills five consecutive halfword entries with 814: A0 counts from 4 down, and
                // each pass computes the next address before testing A0, so entries 6359 to 6362
                // are written in the loop and entry 6363 by the write after the break.
                c.A1 = 6359;
                c.A2 = 814;
                c.A0 = 4;
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = c.A0 - 1;
                    c.V0 = c.A1 << 1;
                    c.V1 = 2147942400;
                    c.V1 = mem.ReadU32(c.V1 + 12420);
                    c.A1 = c.A1 + 1;
                    c.V0 = c.V0 + c.V1;
                    if ((int)c.A0 < 0) {
                        break;
                    }
                    mem.WriteU16(c.V0, unchecked((ushort)c.A2));
                } while (true);
                mem.WriteU16(c.V0, unchecked((ushort)c.A2));
                // Advances to step 2 only after the flag was seen set.
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
        } else {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0) {
                // Step 0 initialises from the block at 2149056512 + 2560, sets offset 86 to 3 and
                // adds 2 to offset 36.
                if (c.V1 == 0) {
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 2560;
                    c.RA = 0x801A9D48;
                    InitializeEntity_top(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 36);
                    c.V1 = 3;
                    mem.WriteU16(c.S0 + 86, (ushort)c.V1);
                    c.V0 = c.V0 + 2;
                    mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU8(c.V0 - 16768);
                    // With the flag clear, entries 6359 to 6363 receive 29 and the step word is
                    // not written here.
                    if (c.V0 == 0) {
                        c.A1 = 6359;
                        c.A2 = 29;
                        c.A0 = 4;
                    } else {
                        c.A1 = 6359;
                        c.A2 = 814;
                        c.A0 = 4;
                        mem.WriteU16(c.S0 + 86, (ushort)0);
                        // With the flag set, offset 86 is cleared and the step becomes 3, the
                        // value held in V1, so steps 1 and 2 are skipped; the entries receive 814.
                        mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                    }
                    do {
                        Interrupts.Poll(c, m);
                        c.A0 = c.A0 - 1;
                        c.V0 = c.A1 << 1;
                        c.V1 = 2147942400;
                        c.V1 = mem.ReadU32(c.V1 + 12420);
                        c.A1 = c.A1 + 1;
                        c.V0 = c.V0 + c.V1;
                        if ((int)c.A0 < 0) {
                            break;
                        }
                        mem.WriteU16(c.V0, unchecked((ushort)c.A2));
                    } while (true);
                    mem.WriteU16(c.V0, unchecked((ushort)c.A2));
                }
            } else {
                c.V0 = 2;
                // Step 2 subtracts 16384 from the 32-bit value at offset 4 each call and advances
                // once the signed halfword at offset 6 is below -16.
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    c.V0 = mem.ReadU32(c.S0 + 4);
                    c.V0 = c.V0 - 16384;
                    mem.WriteU32(c.S0 + 4, c.V0);
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 6);
                    c.V0 = ((int)c.V0 < -16) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU16(c.S0 + 44);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    }
                } else {
                    c.V0 = 3;
                    if (c.V1 == c.V0) {
                        // Step 3 clears offset 86 and sums two pairs of signed global halfwords at
                        // 2147942400 + 13274 with + 12430, and + 13278 with + 12434.
                        mem.WriteU16(c.S0 + 86, (ushort)0);
                        c.V0 = 2147942400;
                        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274);
                        c.A0 = 2147942400;
                        c.A0 = (uint)(short)mem.ReadU16(c.A0 + 12430);
                        c.A1 = 2147942400;
                        c.A1 = (uint)(short)mem.ReadU16(c.A1 + 13278);
                        c.V1 = 2147942400;
                        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12434);
                        // Subtracting 1361 and comparing unsigned against 132 accepts first sums
                        // 1361 to 1492: a sum of 1400 gives 39 and passes, while 1300 wraps to a
                        // huge value and fails.
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 - 1361;
                        c.V0 = (c.V0 < 132) ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.A1 = c.A1 + c.V1;
                        } else {
                            c.A1 = c.A1 + c.V1;
                            // The second sum must be below 896 as a signed value.
                            c.V0 = ((int)c.A1 < 896) ? 1u : 0u;
                            if (c.V0 != 0) {
                                c.A0 = 2148073472;
                                c.A0 = mem.ReadU32(c.A0 + 29684);
                                // The remaining action needs the global word at 2148073472 + 29684
                                // to be below 772.
                                c.V0 = ((int)c.A0 < 772) ? 1u : 0u;
                                if (c.V0 == 0) {
                                    c.V1 = 772;
                                } else {
                                    c.V1 = 772;
                                    c.V0 = 2147942400;
                                    // Writes 772 to the word at 2147942400 + 12484, adds 3 to the
                                    // word at + 12468, lowers the global by 768 (770 becomes 2)
                                    // and moves to step 4, which no branch handles.
                                    c.V0 = mem.ReadU32(c.V0 + 12468);
                                    c.At = 2147942400;
                                    mem.WriteU32(c.At + 12484, c.V1);
                                    c.V0 = c.V0 + 3;
                                    c.At = 2147942400;
                                    mem.WriteU32(c.At + 12468, c.V0);
                                    c.V0 = mem.ReadU16(c.S0 + 44);
                                    c.V1 = c.A0 - 768;
                                    c.At = 2148073472;
                                    mem.WriteU32(c.At + 29684, c.V1);
                                    c.V0 = c.V0 + 1;
                                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                                }
                            }
                        }
                    }
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySecretStairs_top(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // frame setup
        c.SP = c.SP - 40;
        // A 40-byte frame saves S0 to S3 and RA; the entity sits in S2 because S0 and S1 serve as
        // the spawn cursor and target coordinates.
        mem.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 32, c.RA);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 20, c.S1);
        mem.WriteU32(c.SP + 16, c.S0);
        c.V1 = mem.ReadU16(c.S2 + 44);
        c.V0 = (c.V1 < 5) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149253120;
            c.At = c.At + c.V0;
            // The step table for this routine starts 20 bytes after the switch routine's table,
            // with the same five-entry limit.
            c.V0 = mem.ReadU32(c.At - 30364);
            switch (c.V0) {
                case 0x801A9F54:
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 2560;
                    c.RA = 0x801A9F64;
                    InitializeEntity_top(c, m);
                    // Parameter 0 marks the entity that spawns the others; parameters 1 to 3 are
                    // the spawned ones.
                    c.V1 = mem.ReadU16(c.S2 + 48);
                    c.V0 = 1;
                    if (c.V1 != 0) {
                        mem.WriteU16(c.S2 + 86, (ushort)c.V0);
                        c.V1 = mem.ReadU16(c.S2 + 48);
                        c.V0 = 3;
                        // Parameters 1 and 2 clear byte 132 and subtract the parameter from offset
                        // 36.
                        if (c.V1 != c.V0) {
                            mem.WriteU8(c.S2 + 132, unchecked((byte)0));
                            c.V0 = mem.ReadU16(c.S2 + 36);
                            c.V1 = mem.ReadU16(c.S2 + 48);
                            c.V0 = c.V0 - c.V1;
                            mem.WriteU16(c.S2 + 36, (ushort)c.V0);
                        } else {
                            // Parameter 3 sets offset 86 to 2, adds 1 to offset 36 and chooses a
                            // pair list at 2149056512 + 3100 when the flag is set or + 3172 when
                            // it is clear.
                            mem.WriteU8(c.S2 + 132, unchecked((byte)0));
                            c.V0 = mem.ReadU16(c.S2 + 36);
                            c.V1 = 2;
                            mem.WriteU16(c.S2 + 86, (ushort)c.V1);
                            c.V0 = c.V0 + 1;
                            mem.WriteU16(c.S2 + 36, (ushort)c.V0);
                            c.V0 = 2147745792;
                            c.V0 = mem.ReadU8(c.V0 - 16768);
                            c.A1 = 2149056512;
                            c.A1 = c.A1 + 3100;
                            if (c.V0 == 0) {
                                c.A1 = 2149056512;
                                c.A1 = c.A1 + 3172;
                            }
                            // The list holds halfword pairs of index and value ending with 65535;
                            // each pair writes the value to the table pointer plus index * 2, and
                            // a list whose first halfword is 65535 writes nothing.
                            c.V1 = mem.ReadU16(c.A1);
                            c.V0 = 65535;
                            if (c.V1 == c.V0) {
                                c.A2 = 65535;
                            } else {
                                c.A2 = 65535;
                                do {
                                    Interrupts.Poll(c, m);
                                    c.V0 = mem.ReadU16(c.A1);
                                    c.A0 = mem.ReadU16(c.A1 + 2);
                                    c.A1 = c.A1 + 4;
                                    c.V1 = 2147942400;
                                    c.V1 = mem.ReadU32(c.V1 + 12420);
                                    c.V0 = c.V0 << 1;
                                    c.V0 = c.V0 + c.V1;
                                    mem.WriteU16(c.V0, unchecked((ushort)c.A0));
                                    c.V0 = mem.ReadU16(c.A1);
                                } while (c.V0 != c.A2);
                            }
                        }
                    } else {
                        // Parameter 0 sets byte 132 to 1, which marks the lead entity for step 3.
                        mem.WriteU16(c.S2 + 86, (ushort)c.V0);
                        c.V0 = 1;
                        mem.WriteU8(c.S2 + 132, unchecked((byte)c.V0));
                        // Spawns three entities with 24 into the slots 188, 376 and 564 bytes
                        // after this one and sets their offset 48 to 1, 2 and 3, so the entity at
                        // S2 + 188 * k has parameter k; the loop stops when S1 reaches 3.
                        c.S0 = c.S2 + 188;
                        c.S1 = 0;
                        do {
                            Interrupts.Poll(c, m);
                            c.A0 = 24;
                            c.A1 = c.S0;
                            c.RA = 0x801A9F90;
                            CreateEntityFromCurrentEntity_top(c, m);
                            c.V0 = c.S1 + 1;
                            mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                            c.S1 = c.V0;
                            c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
                            if (c.V0 == 0) {
                                break;
                            }
                            c.S0 = c.S0 + 188;
                        } while (true);
                        c.S0 = c.S0 + 188;
                    }
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU8(c.V0 - 16768);
                    // With the flag clear, offset 30 becomes 65024, the low 16 bits of 4294966784,
                    // and byte 25 gains bit 4; step 2 later counts offset 30 up to zero.
                    if (c.V0 == 0) {
                        c.V1 = 4294966784;
                        c.V0 = mem.ReadU8(c.S2 + 25);
                        mem.WriteU16(c.S2 + 30, (ushort)c.V1);
                        c.V0 = c.V0 | 4;
                        mem.WriteU8(c.S2 + 25, unchecked((byte)c.V0));
                    } else {
                        c.V1 = 4294966784;
                        // With the flag set, the signed pair at 2149056512 + 3084 + parameter * 4
                        // is stored as offsets 2 and 6 relative to the globals at 2147942400 +
                        // 12430 and + 12434; parameter 2, for example, reads + 3092 and + 3094.
                        c.V1 = mem.ReadU16(c.S2 + 48);
                        c.V0 = 2147942400;
                        c.V0 = mem.ReadU16(c.V0 + 12430);
                        c.V1 = c.V1 << 2;
                        c.At = 2149056512;
                        c.At = c.At + c.V1;
                        c.S0 = (uint)(short)mem.ReadU16(c.At + 3084);
                        c.At = 2149056512;
                        c.At = c.At + c.V1;
                        c.S1 = (uint)(short)mem.ReadU16(c.At + 3086);
                        c.V0 = c.S0 - c.V0;
                        mem.WriteU16(c.S2 + 2, (ushort)c.V0);
                        c.V0 = 2147942400;
                        c.V0 = mem.ReadU16(c.V0 + 12434);
                        c.V1 = 15;
                        // Step 15 is beyond the five table entries, so later calls skip the switch
                        // entirely.
                        mem.WriteU16(c.S2 + 44, (ushort)c.V1);
                        c.V0 = c.S1 - c.V0;
                        mem.WriteU16(c.S2 + 6, (ushort)c.V0);
                    }
                    break;
                case 0x801AA0C4:
                    // Step 1 waits for the shared flag, calls the pointer at 2147745792 - 14372
                    // with 1602 and advances.
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU8(c.V0 - 16768);
                    if (c.V0 != 0) {
                        Interrupts.Poll(c, m);
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14372);
                        c.A0 = 1602;
                        c.RA = 0x801AA0EC;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 44);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                    }
                    break;
                case 0x801AA0F4:
                    // Step 2 adds 16 per call; starting from 65024 the low 16 bits reach zero
                    // after 32 calls, which clears byte 25 and moves to step 3.
                    c.V0 = mem.ReadU16(c.S2 + 30);
                    c.V0 = c.V0 + 16;
                    mem.WriteU16(c.S2 + 30, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if (c.V0 == 0) {
                        c.V0 = mem.ReadU16(c.S2 + 44);
                        mem.WriteU8(c.S2 + 25, unchecked((byte)0));
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                    }
                    break;
                case 0x801AA11C:
                    // In step 3 an entity whose byte 132 is set calls the pointer with 1602 and
                    // moves on.
                    c.V0 = mem.ReadU8(c.S2 + 132);
                    if (c.V0 != 0) {
                        Interrupts.Poll(c, m);
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14372);
                        c.A0 = 1602;
                        c.RA = 0x801AA0EC;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 44);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                    } else {
                        // The others copy offsets 6 and 2 from the entity 188 bytes before them,
                        // so each follows its predecessor; parameter 3 adds 16 to both.
                        c.V1 = mem.ReadU16(c.S2 - 182);
                        c.V0 = mem.ReadU16(c.S2 - 186);
                        mem.WriteU16(c.S2 + 6, (ushort)c.V1);
                        c.V1 = mem.ReadU16(c.S2 + 48);
                        mem.WriteU16(c.S2 + 2, (ushort)c.V0);
                        c.V0 = 3;
                        if (c.V1 == c.V0) {
                            c.V0 = mem.ReadU16(c.S2 + 2);
                            c.V1 = mem.ReadU16(c.S2 + 6);
                            c.V0 = c.V0 + 16;
                            c.V1 = c.V1 + 16;
                            mem.WriteU16(c.S2 + 2, (ushort)c.V0);
                            mem.WriteU16(c.S2 + 6, (ushort)c.V1);
                        }
                    }
                    break;
                case 0x801AA168:
                    // Step 4 loads the target pair for this entity's parameter into S0 and S1,
                    // sign-extended.
                    c.V0 = mem.ReadU16(c.S2 + 48);
                    c.V1 = mem.ReadU16(c.S2 + 46);
                    c.V0 = c.V0 << 2;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.S0 = (uint)(short)mem.ReadU16(c.At + 3084);
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.S1 = (uint)(short)mem.ReadU16(c.At + 3086);
                    // Substep 0 aims at the target: ratan2 gets the y and x distances from the
                    // position, global plus offset, and rcos and rsin of the result are each
                    // multiplied by 12, so a value of 4096 stores 49152 into offset 8 or 12.
                    if (c.V1 == 0) {
                        c.V0 = 1;
                        c.A1 = 2147942400;
                        c.A1 = (uint)(short)mem.ReadU16(c.A1 + 12430);
                        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 2);
                        c.A0 = 2147942400;
                        c.A0 = (uint)(short)mem.ReadU16(c.A0 + 12434);
                        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6);
                        c.V1 = c.A1 + c.V1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.S1 - c.A0;
                        c.A1 = c.S0 - c.V1;
                        c.RA = 0x801AA1D0;
                        SoTN_main.ratan2(c, m);
                        c.S0 = c.V0 << 16;
                        // The shift pair keeps only the low 16 bits of the ratan2 result,
                        // sign-extended, before it feeds rcos and rsin.
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = c.S0;
                        c.RA = 0x801AA1E0;
                        SoTN_main.rcos(c, m);
                        c.A0 = c.S0;
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        mem.WriteU32(c.S2 + 8, c.V1);
                        c.RA = 0x801AA1F8;
                        SoTN_main.rsin(c, m);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = mem.ReadU16(c.S2 + 46);
                        c.V1 = c.V1 << 2;
                        mem.WriteU32(c.S2 + 12, c.V1);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                        break;
                    }
                    // Substeps other than 0 and 1 do nothing.
                    c.V0 = 1;
                    if (c.V1 != c.V0) {
                        break;
                    }
                    c.RA = 0x801AA220;
                    // Substep 1 moves the entity, then stops only when global 12430 plus offset 2
                    // equals the target x exactly.
                    MoveEntity_top(c, m);
                    c.S3 = 2147942400;
                    c.S3 = c.S3 + 12430;
                    c.V1 = (uint)(short)mem.ReadU16(c.S3);
                    c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2);
                    c.V1 = c.V1 + c.V0;
                    if (c.S0 == c.V1) {
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14372);
                        c.A0 = 1615;
                        c.RA = 0x801AA254;
                        // On arrival it calls the pointer with 1615 and sets offsets 2 and 6 so
                        // the position matches the target.
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU16(c.S3);
                        c.V0 = c.S0 - c.V0;
                        mem.WriteU16(c.S2 + 2, (ushort)c.V0);
                        c.V0 = 2147942400;
                        c.V0 = mem.ReadU16(c.V0 + 12434);
                        c.V1 = mem.ReadU16(c.S2 + 48);
                        c.V0 = c.S1 - c.V0;
                        mem.WriteU16(c.S2 + 6, (ushort)c.V0);
                        c.V0 = 3;
                        // Parameter 3 applies the pair list at 2149056512 + 3100; the second loop
                        // walks the same list again from its start.
                        if (c.V1 == c.V0) {
                            c.V0 = 1;
                            c.A1 = 2149056512;
                            c.A1 = c.A1 + 3100;
                            c.V1 = mem.ReadU16(c.A1);
                            c.V0 = 65535;
                            if (c.V1 != c.V0) {
                                c.A2 = 65535;
                                do {
                                    Interrupts.Poll(c, m);
                                    c.V0 = mem.ReadU16(c.A1);
                                    c.A0 = mem.ReadU16(c.A1 + 2);
                                    c.A1 = c.A1 + 4;
                                    c.V1 = 2147942400;
                                    c.V1 = mem.ReadU32(c.V1 + 12420);
                                    c.V0 = c.V0 << 1;
                                    c.V0 = c.V0 + c.V1;
                                    mem.WriteU16(c.V0, unchecked((ushort)c.A0));
                                    c.V0 = mem.ReadU16(c.A1);
                                } while (c.V0 != c.A2);
                                c.V0 = 65535;
                                c.A1 = 2149056512;
                                c.A1 = c.A1 + 3100;
                                c.V1 = mem.ReadU16(c.A1);
                            }
                            if (c.V1 != c.V0) {
                                c.A2 = 65535;
                                do {
                                    Interrupts.Poll(c, m);
                                    c.V0 = mem.ReadU16(c.A1);
                                    c.A0 = mem.ReadU16(c.A1 + 2);
                                    c.A1 = c.A1 + 4;
                                    c.V1 = 2147942400;
                                    c.V1 = mem.ReadU32(c.V1 + 12420);
                                    c.V0 = c.V0 << 1;
                                    c.V0 = c.V0 + c.V1;
                                    mem.WriteU16(c.V0, unchecked((ushort)c.A0));
                                    c.V0 = mem.ReadU16(c.A1);
                                } while (c.V0 != c.A2);
                            }
                        } else {
                            c.V0 = 1;
                            // Sets byte 132 of the next slot (188 + 132 bytes on), so that
                            // entity's step 3 takes the lead branch and moves next, which chains
                            // the entities one after another.
                            mem.WriteU8(c.S2 + 320, unchecked((byte)c.V0));
                        }
                        // Advances to step 5, beyond the table, so the entity stays idle after
                        // this.
                        c.V0 = mem.ReadU16(c.S2 + 44);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                    }
                    break;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }
        // Epilogue: restores RA and S3 to S0 from the frame and pops its 40 bytes.
        c.RA = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }
}
