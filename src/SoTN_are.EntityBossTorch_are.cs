/*
 * Three per-call entity update routines, each taking an entity record address in A0, keeping it in
 * S0 while it works, and saving and restoring S0 and RA in a 0x18-byte stack frame. Each one
 * branches on a step counter stored in the record. It then changes fields of the record, and in
 * some steps fields of the records that follow it. The torch and door routines share an init
 * descriptor and a debug step 0xFF, which prints the halfword at +0x56 with FntPrint and adjusts
 * it from bits of the halfword at 0x80097498. The door routine spawns two child entities and also
 * watches flag words that the torch and step 0x10 read. The cascade routine moves a record along a
 * random arc using 16.16 fixed-point position and velocity with constant downward acceleration.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_are {
/// <summary>
/// Runs one update of a torch entity: initialise, then animate every call, or in step 0xFF run the
/// debug counter instead of animating.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityBossTorch_are(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;
    // Opens a 0x18-byte frame holding S0 at +0x10 and RA at +0x14; S0 keeps the entity address
    // across the calls below, and L1 undoes all three changes.
    c.SP -= 0x18;
    mem.WriteU32(c.SP + 0x10, c.S0);
    c.S0 = c.A0;
    mem.WriteU32(c.SP + 0x14, c.RA);
    // Step halfword at +0x2C: 0 initialises and then animates, 1 only animates, 0xFF runs the
    // debug counter, and any other value returns at once.
    c.V1 = mem.ReadU16(c.S0 + 0x2C);
    c.V0 = 0x1;
    if (c.V1 == c.V0) {
        c.V0 = (uint)(c.V1 < 0x2 ? 1 : 0);
    } else {
        c.V0 = (uint)(c.V1 < 0x2 ? 1 : 0);
        if (c.V0 != 0ul) {
            if (c.V1 != 0ul) {
                goto L1;
            }
        } else {
            c.V0 = 0xFF;
            if (c.V1 != c.V0) {
                goto L1;
            }
            goto L0;
        }
        // Step 0 only: initialise from the descriptor at 0x80180AF8, then fall through to the
        // animation block so the first call already animates.
        c.A0 = 0x80180000;
        c.A0 += 0xAF8;
        c.RA = 0x801B62E8;
        InitializeEntity_are(c, mem);
        // Uses the parameter halfword at +0x30 as an index into a halfword table at 0x80180EC4;
        // index 2 reads 0x80180EC8. The value goes into both +0x1A and +0x1C.
        c.V0 = mem.ReadU16(c.S0 + 0x30);
        c.V1 = 0x3;
        mem.WriteU8(c.S0 + 0x19, (byte)c.V1);
        c.V0 = c.V0 << 1;
        c.At = 0x80180000;
        c.At += c.V0;
        c.V0 = mem.ReadU16(c.At + 0xEC4);
        mem.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
    }
    // Step 1, and step 0 once init is done, arrive here: animate with the script at 0x80180EB8,
    // then pick the value for +0x16.
    c.A0 = 0x80180000;
    c.A0 += 0xEB8;
    c.A1 = c.S0;
    c.RA = 0x801B6320;
    AnimateEntity_are(c, mem);
    // Bit 4 of the word at 0x8003C998 selects between two adjacent values. With a parameter of 1,
    // the set bit gives 2-0x7FA6, stored as 0x805C, and the clear bit gives 0x805D.
    c.V0 = 0x80040000;
    c.V0 = mem.ReadU32(c.V0 - 0x3668);
    c.V0 = c.V0 & 0x4;
    if (c.V0 != 0ul) {
        c.V0 = mem.ReadU16(c.S0 + 0x30);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 - 0x7FA6;
        mem.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        goto L1;
    }
    c.V0 = mem.ReadU16(c.S0 + 0x30);
    c.V0 = c.V0 << 1;
    c.V0 = c.V0 - 0x7FA5;
    mem.WriteU16(c.S0 + 0x16, (ushort)c.V0);
    goto L1;
    L0: ;
    // Step 0xFF: prints the signed halfword at +0x56 using the format at 0x801B52D4. In this step
    // +0x30 and +0x2E serve as one-shot latches.
    c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x56);
    c.A0 = 0x801B0000;
    c.A0 += 0x52D4;
    c.RA = 0x801B637C;
    SoTN_main.FntPrint(c, mem);
    // While bit 0x80 stays set, +0x56 goes up by one only on the first call, when latch +0x30 is
    // still zero. On later calls the method returns here and skips the 0x20 check. Clearing the
    // bit resets the latch.
    c.V0 = 0x80090000;
    c.V0 = mem.ReadU16(c.V0 + 0x7498);
    c.V0 = c.V0 & 0x80;
    if (c.V0 != 0ul) {
        c.V0 = mem.ReadU16(c.S0 + 0x30);
        if (c.V0 != 0ul) {
            goto L1;
        }
        c.V0 = mem.ReadU16(c.S0 + 0x56);
        c.V1 = mem.ReadU16(c.S0 + 0x30);
        c.V0 = c.V0 + 0x1;
        c.V1 = c.V1 | 0x1;
        mem.WriteU16(c.S0 + 0x56, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x30, (ushort)c.V1);
    } else {
        mem.WriteU16(c.S0 + 0x30, 0);
    }
    // Same one-shot pattern for bit 0x20, but it decrements +0x56 and uses +0x2E as the latch.
    c.V0 = 0x80090000;
    c.V0 = mem.ReadU16(c.V0 + 0x7498);
    c.V0 = c.V0 & 0x20;
    if (c.V0 != 0ul) {
        c.V0 = mem.ReadU16(c.S0 + 0x2E);
        if (c.V0 == 0ul) {
            c.V0 = mem.ReadU16(c.S0 + 0x56);
            c.V1 = mem.ReadU16(c.S0 + 0x2E);
            c.V0 = c.V0 - 0x1;
            c.V1 = c.V1 | 0x1;
            mem.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
        }
    } else {
        mem.WriteU16(c.S0 + 0x2E, 0);
    }
    L1: ;
    // Common exit: restores RA and S0 from the frame and pops 0x18 bytes.
    c.RA = mem.ReadU32(c.SP + 0x14);
    c.S0 = mem.ReadU32(c.SP + 0x10);
    c.SP += 0x18;
}

/// <summary>
/// Runs one update of a door entity through a step machine kept in the halfword at +0x2C.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityBossDoors_are(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;
    c.SP -= 0x18;
    mem.WriteU32(c.SP + 0x10, c.S0);
    c.S0 = c.A0;
    mem.WriteU32(c.SP + 0x14, c.RA);
    // Dispatch: 0 init, 2 rise, 3 wait and then write tiles, 4 descend, 0x10 copy a flag into
    // +0x16, 0xFF debug counter. Steps 1, 5, 0x20 and every other value return without doing
    // anything.
    c.V1 = mem.ReadU16(c.S0 + 0x2C);
    c.V0 = 0x3;
    if (c.V1 == c.V0) {
        c.V0 = (uint)(c.V1 < 0x4 ? 1 : 0);
    } else {
        c.V0 = (uint)(c.V1 < 0x4 ? 1 : 0);
        if (c.V0 == 0ul) {
            c.V0 = 0x1;
        } else {
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)(c.V1 < 0x2 ? 1 : 0);
                goto L7;
            }
            c.V0 = (uint)(c.V1 < 0x2 ? 1 : 0);
            if (c.V0 == 0ul) {
                goto L1;
            }
            if (c.V1 != 0ul) {
                goto L7;
            }
            goto L0;
        }
        c.V0 = 0x10;
        if (c.V1 == c.V0) {
            c.V0 = (uint)(c.V1 < 0x11 ? 1 : 0);
            goto L5;
        }
        c.V0 = (uint)(c.V1 < 0x11 ? 1 : 0);
        if (c.V0 == 0ul) {
            c.V0 = 0x4;
        } else {
            c.V0 = 0x4;
            if (c.V1 != c.V0) {
                goto L7;
            }
            goto L2;
        }
        c.V0 = 0x20;
        if (c.V1 == c.V0) {
            c.V0 = 0xFF;
            goto L7;
        }
        c.V0 = 0xFF;
        if (c.V1 != c.V0) {
            goto L7;
        }
        goto L6;
        L0: ;
        c.A0 = 0x80180000;
        c.A0 += 0xAF8;
        c.RA = 0x801B64B8;
        InitializeEntity_are(c, mem);
        // Parameter bit 0x100 is tested first, so a value with both bits goes to step 0x10. These
        // two values are the ones this code hands to its own spawned children at +0xEC and +0x1A8.
        c.V1 = mem.ReadU16(c.S0 + 0x30);
        c.V0 = c.V1 & 0x100;
        if (c.V0 == 0ul) {
            c.V0 = 0x2;
        } else {
            c.V0 = 0x2;
            mem.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            c.V0 = 0x6A;
            mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            c.V0 = 0x10;
            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            goto L7;
        }
        c.V0 = c.V1 & 0x200;
        if (c.V0 == 0ul) {
            c.V0 = 0x3;
        } else {
            c.V0 = 0x3;
            mem.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            c.V0 = 0x6B;
            mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            c.V0 = 0x20;
            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            goto L7;
        }
        // With neither bit set, +0x56 becomes 1 and +0x24 becomes 0x6A. The +0x30 parameter then
        // chooses between two layouts; a zero parameter takes the first branch.
        c.A3 = 0x1;
        c.V1 = mem.ReadU16(c.S0 + 0x30);
        c.V0 = 0x6A;
        mem.WriteU16(c.S0 + 0x56, (ushort)c.A3);
        if (c.V1 != 0ul) {
            mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
        } else {
            // Zero parameter: sets position +0x2/+0x6 to 0x4F and 0xA6 minus the halfwords at
            // 0x8007308E and 0x80073092. It then spawns type 0x17 into the records at +0xBC and
            // +0x178, one entity stride apart.
            mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            c.A0 = 0x17;
            c.A1 = c.S0;
            c.A2 = c.S0 + 0xBC;
            mem.WriteU16(c.S0 + 0x14, (ushort)c.A3);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 0x308E);
            c.V0 = 0x4F;
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.S0 + 0x2, (ushort)c.V0);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 0x3092);
            c.V0 = 0xA6;
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            c.RA = 0x801B655C;
            CreateEntityFromEntity_are(c, mem);
            c.A0 = 0x17;
            c.A1 = c.S0;
            c.V0 = mem.ReadU16(c.S0 + 0xBE);
            c.V1 = 0x100;
            // Child fields sit at the child's base plus the usual offset, so +0xEC is that child's
            // parameter (0x100) and +0xBE/+0xC2 are its +0x2/+0x6. They are nudged by -7 and +0xD
            // from whatever the spawn call left there.
            mem.WriteU16(c.S0 + 0xEC, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S0 + 0x14);
            c.V0 = c.V0 - 0x7;
            mem.WriteU16(c.S0 + 0xBE, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0xC2);
            c.A2 = c.S0 + 0x178;
            mem.WriteU16(c.S0 + 0xD0, (ushort)c.V1);
            c.V0 = c.V0 + 0xD;
            mem.WriteU16(c.S0 + 0xC2, (ushort)c.V0);
            c.RA = 0x801B6594;
            CreateEntityFromEntity_are(c, mem);
            c.V0 = 0x200;
            mem.WriteU16(c.S0 + 0x1A8, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x17A);
            c.V1 = mem.ReadU16(c.S0 + 0x14);
            c.V0 = c.V0 - 0x8;
            mem.WriteU16(c.S0 + 0x17A, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x17E);
            mem.WriteU16(c.S0 + 0x18C, (ushort)c.V1);
            // The own +0x6 moves down by 0x40 only after both spawns, so the spawn calls run with
            // the earlier value.
            c.V1 = mem.ReadU16(c.S0 + 0x6);
            c.V0 = c.V0 + 0x31;
            c.V1 = c.V1 + 0x40;
            mem.WriteU16(c.S0 + 0x17E, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x6, (ushort)c.V1);
            goto L7;
        }
        // Nonzero parameter: the same spawn sequence from 0x1B1/0x96 with +0x14 cleared. The
        // children get offsets +7/+0x14 and +6/+0x41, and the own +0x6 moves by 0x50.
        c.A0 = 0x17;
        c.A1 = c.S0;
        c.A2 = c.S0 + 0xBC;
        mem.WriteU16(c.S0 + 0x14, 0);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 0x308E);
        c.V0 = 0x1B1;
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.S0 + 0x2, (ushort)c.V0);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 0x3092);
        c.V0 = 0x96;
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
        c.RA = 0x801B6608;
        CreateEntityFromEntity_are(c, mem);
        c.A0 = 0x17;
        c.A1 = c.S0;
        c.A2 = c.S0 + 0x178;
        c.V0 = 0x100;
        mem.WriteU16(c.S0 + 0xEC, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 0xBE);
        c.A3 = mem.ReadU16(c.S0 + 0x14);
        c.V1 = mem.ReadU16(c.S0 + 0xC2);
        c.V0 = c.V0 + 0x7;
        c.V1 = c.V1 + 0x14;
        mem.WriteU16(c.S0 + 0xBE, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0xD0, (ushort)c.A3);
        mem.WriteU16(c.S0 + 0xC2, (ushort)c.V1);
        c.RA = 0x801B6640;
        CreateEntityFromEntity_are(c, mem);
        c.V0 = mem.ReadU16(c.S0 + 0x17A);
        c.A0 = mem.ReadU16(c.S0 + 0x14);
        c.V1 = 0x200;
        mem.WriteU16(c.S0 + 0x1A8, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S0 + 0x6);
        c.V0 = c.V0 + 0x6;
        mem.WriteU16(c.S0 + 0x17A, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 0x17E);
        c.V1 = c.V1 + 0x50;
        mem.WriteU16(c.S0 + 0x18C, (ushort)c.A0);
        mem.WriteU16(c.S0 + 0x6, (ushort)c.V1);
        c.V0 = c.V0 + 0x41;
        mem.WriteU16(c.S0 + 0x17E, (ushort)c.V0);
        goto L7;
        L1: ;
        // Step 2: X at +0x2 steps +1 when counter +0x80 is odd and -1 when it is even, Y at +0x6
        // drops by one, and L3 counts down.
        c.V0 = mem.ReadU16(c.S0 + 0x80);
        c.V0 = c.V0 & 0x1;
        if (c.V0 != 0ul) {
            c.V0 = mem.ReadU16(c.S0 + 0x2);
            c.V0 = c.V0 + 0x1;
        } else {
            c.V0 = mem.ReadU16(c.S0 + 0x2);
            c.V0 = c.V0 - 0x1;
        }
        mem.WriteU16(c.S0 + 0x2, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 0x6);
        c.V1 = mem.ReadU16(c.S0 + 0x80);
        c.V0 = c.V0 - 0x1;
        goto L3;
    }
    // Step 3 stays put while the word at 0x80180ECC is nonzero. Once it is zero, the step loads
    // counter 0x60 for step 4, writes the tile values below and advances.
    c.V0 = 0x80180000;
    c.V0 = mem.ReadU32(c.V0 + 0xECC);
    if (c.V0 != 0ul) {
        c.V0 = 0x60;
        goto L7;
    }
    c.V0 = 0x60;
    mem.WriteU16(c.S0 + 0x80, (ushort)c.V0);
    // Re-reads the buffer pointer at 0x80073084 before every store. The two columns of halfwords
    // are 0x40 bytes apart.
    c.V1 = 0x80070000;
    c.V1 = mem.ReadU32(c.V1 + 0x3084);
    c.V0 = 0x1A5;
    mem.WriteU16(c.V1 + 0x208, (ushort)c.V0);
    c.V0 = 0x80070000;
    c.V0 = mem.ReadU32(c.V0 + 0x3084);
    c.A0 = 0x1A6;
    mem.WriteU16(c.V0 + 0x248, (ushort)c.A0);
    c.V1 = 0x80070000;
    c.V1 = mem.ReadU32(c.V1 + 0x3084);
    c.V0 = 0x1A7;
    mem.WriteU16(c.V1 + 0x288, (ushort)c.V0);
    c.V0 = 0x80070000;
    c.V0 = mem.ReadU32(c.V0 + 0x3084);
    mem.WriteU16(c.V0 + 0x2C8, (ushort)c.A0);
    c.V1 = 0x80070000;
    c.V1 = mem.ReadU32(c.V1 + 0x3084);
    c.V0 = 0x1A4;
    mem.WriteU16(c.V1 + 0x1F6, (ushort)c.V0);
    c.V0 = 0x80070000;
    c.V0 = mem.ReadU32(c.V0 + 0x3084);
    c.A0 = 0x1A8;
    mem.WriteU16(c.V0 + 0x236, (ushort)c.A0);
    c.V0 = 0x80070000;
    c.V0 = mem.ReadU32(c.V0 + 0x3084);
    c.V1 = 0x1A9;
    mem.WriteU16(c.V0 + 0x276, (ushort)c.V1);
    c.V0 = 0x80070000;
    c.V0 = mem.ReadU32(c.V0 + 0x3084);
    mem.WriteU16(c.V0 + 0x2B6, (ushort)c.A0);
    c.V0 = 0x80070000;
    c.V0 = mem.ReadU32(c.V0 + 0x3084);
    mem.WriteU16(c.V0 + 0x2F6, (ushort)c.V1);
    goto L4;
    L2: ;
    // Step 4 has the same X jitter as step 2, but Y rises by one. Starting from 0x60, the counter
    // gives 48 moves of each sign, so X ends where it began after 96 calls.
    c.V0 = mem.ReadU16(c.S0 + 0x80);
    c.V0 = c.V0 & 0x1;
    if (c.V0 != 0ul) {
        c.V0 = mem.ReadU16(c.S0 + 0x2);
        c.V0 = c.V0 + 0x1;
    } else {
        c.V0 = mem.ReadU16(c.S0 + 0x2);
        c.V0 = c.V0 - 0x1;
    }
    mem.WriteU16(c.S0 + 0x2, (ushort)c.V0);
    c.V0 = mem.ReadU16(c.S0 + 0x6);
    c.V1 = mem.ReadU16(c.S0 + 0x80);
    c.V0 = c.V0 + 0x1;
    // Decrements the counter and tests only its low 16 bits. At 1 it becomes 0, the Y value is
    // still stored, and the step advances through L4.
    L3: ;
    c.V1 = c.V1 - 0x1;
    mem.WriteU16(c.S0 + 0x80, (ushort)c.V1);
    c.V1 = c.V1 << 16;
    if (c.V1 != 0ul) {
        mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
        goto L7;
    }
    mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
    L4: ;
    c.V0 = mem.ReadU16(c.S0 + 0x2C);
    c.V0 = c.V0 + 0x1;
    mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
    goto L7;
    L5: ;
    // Step 0x10: +0x16 becomes 1 or 2 from bit 0 of the halfword at 0x8003C998 while the word at
    // 0x80180ECC is nonzero, and 0 otherwise.
    c.V0 = 0x80180000;
    c.V0 = mem.ReadU32(c.V0 + 0xECC);
    if (c.V0 != 0ul) {
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU16(c.V0 - 0x3668);
        c.V0 = c.V0 & 0x1;
        c.V0 = c.V0 + 0x1;
        mem.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        goto L7;
    }
    mem.WriteU16(c.S0 + 0x16, 0);
    goto L7;
    L6: ;
    // Step 0xFF: the same debug counter as the torch, printed with the format at 0x801B52E0.
    c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x56);
    c.A0 = 0x801B0000;
    c.A0 += 0x52E0;
    c.RA = 0x801B6810;
    SoTN_main.FntPrint(c, mem);
    c.V0 = 0x80090000;
    c.V0 = mem.ReadU16(c.V0 + 0x7498);
    c.V0 = c.V0 & 0x80;
    if (c.V0 != 0ul) {
        c.V0 = mem.ReadU16(c.S0 + 0x30);
        if (c.V0 != 0ul) {
            goto L7;
        }
        c.V0 = mem.ReadU16(c.S0 + 0x56);
        c.V1 = mem.ReadU16(c.S0 + 0x30);
        c.V0 = c.V0 + 0x1;
        c.V1 = c.V1 | 0x1;
        mem.WriteU16(c.S0 + 0x56, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x30, (ushort)c.V1);
    } else {
        mem.WriteU16(c.S0 + 0x30, 0);
    }
    c.V0 = 0x80090000;
    c.V0 = mem.ReadU16(c.V0 + 0x7498);
    c.V0 = c.V0 & 0x20;
    if (c.V0 != 0ul) {
        c.V0 = mem.ReadU16(c.S0 + 0x2E);
        if (c.V0 == 0ul) {
            c.V0 = mem.ReadU16(c.S0 + 0x56);
            c.V1 = mem.ReadU16(c.S0 + 0x2E);
            c.V0 = c.V0 - 0x1;
            c.V1 = c.V1 | 0x1;
            mem.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
        }
    } else {
        mem.WriteU16(c.S0 + 0x2E, 0);
    }
    L7: ;
    c.RA = mem.ReadU32(c.SP + 0x14);
    c.S0 = mem.ReadU32(c.SP + 0x10);
    c.SP += 0x18;
}

/// <summary>
/// Runs one call of an arc motion driven by the sub-step byte at +0x2B: 1 sets up, 2 moves, 3
/// finishes and resets to 0, and 0 or any other value does nothing.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void DoorCascadePhysics_are(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;
    c.SP -= 0x18;
    mem.WriteU32(c.SP + 0x10, c.S0);
    c.S0 = c.A0;
    mem.WriteU32(c.SP + 0x14, c.RA);
    c.V1 = mem.ReadU8(c.S0 + 0x2B);
    c.V0 = 0x2;
    if (c.V1 == c.V0) {
        c.V0 = (uint)(c.V1 < 0x3 ? 1 : 0);
    } else {
        c.V0 = (uint)(c.V1 < 0x3 ? 1 : 0);
        if (c.V0 == 0ul) {
            c.V0 = 0x1;
        } else {
            c.V0 = 0x1;
            if (c.V1 != c.V0) {
                goto L3;
            }
            goto L0;
        }
        c.V0 = 0x3;
        if (c.V1 == c.V0) {
            c.V0 = 0x8;
            goto L2;
        }
        c.V0 = 0x8;
        goto L3;
        L0: ;
        c.RA = 0x801B6908;
        // Random & 0xF minus 8 gives an X offset of -8..7. It is added to the halfword at offset 2
        // of the record pointed to by the word at 0x8006C3B8, and Y is fixed at 0x9C with both
        // fractions cleared.
        Random_are(c, mem);
        c.V0 = c.V0 & 0xF;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48);
        c.A1 = c.V0 - 0x8;
        c.V1 = mem.ReadU16(c.V1 + 0x2);
        c.V0 = 0x9C;
        mem.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x14, 0);
        mem.WriteU16(c.S0 + 0x16, 0);
        c.V1 = c.V1 + c.A1;
        // The sign of that offset sets the X velocity at +0x2C. Offsets of 1..7 give +Random<<6,
        // and 0 or below gives -(Random<<6).
        if ((int)c.A1 <= 0) {
            mem.WriteU16(c.S0 + 0x8, (ushort)c.V1);
        } else {
            mem.WriteU16(c.S0 + 0x8, (ushort)c.V1);
            c.RA = 0x801B6940;
            Random_are(c, mem);
            c.V0 = c.V0 << 6;
            goto L1;
        }
        c.RA = 0x801B6950;
        Random_are(c, mem);
        c.V0 = 0u - c.V0;
        c.V0 = c.V0 << 6;
        L1: ;
        mem.WriteU32(c.S0 + 0x2C, c.V0);
        c.RA = 0x801B6960;
        Random_are(c, mem);
        // Starting Y velocity is Random*256 - 0x40000; a Random of 0 gives -4.0 in 16.16.
        c.V0 = c.V0 << 8;
        c.V1 = 0xFFFC0000;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S0 + 0x20, c.V0);
        // Moves to sub-step 2 and falls through, so setup and the first move happen in the same
        // call.
        c.V0 = mem.ReadU8(c.S0 + 0x2B);
        c.V1 = 0x2;
        mem.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        c.V0 = c.V0 + 0x1;
        mem.WriteU8(c.S0 + 0x2B, (byte)c.V0);
    }
    // Builds 16.16 positions from the integer halfwords +0x8/+0xA and the fractions +0x14/+0x16.
    // It adds the velocities and splits the results back into those four fields.
    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x8);
    c.V1 = mem.ReadU16(c.S0 + 0x14);
    c.A0 = mem.ReadU32(c.S0 + 0x20);
    c.V0 = c.V0 << 16;
    c.A1 = c.V0 + c.V1;
    c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0xA);
    c.V0 = mem.ReadU16(c.S0 + 0x16);
    c.V1 = c.V1 << 16;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 + c.A0;
    c.V0 = mem.ReadU32(c.S0 + 0x2C);
    c.A0 = mem.ReadU32(c.S0 + 0x20);
    mem.WriteU16(c.S0 + 0x16, (ushort)c.V1);
    c.A1 = c.A1 + c.V0;
    c.V0 = (uint)((int)c.A1 >> 16);
    mem.WriteU16(c.S0 + 0x8, (ushort)c.V0);
    c.V0 = (uint)((int)c.V1 >> 16);
    // Adds 0x4000 (0.25) to Y velocity each call. From -4.0 it passes 0x60000 on the 41st move,
    // and the byte at +0x2B then moves to sub-step 3.
    c.A0 = c.A0 + 0x4000;
    mem.WriteU16(c.S0 + 0xA, (ushort)c.V0);
    c.V0 = 0x60000;
    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
    mem.WriteU16(c.S0 + 0x14, (ushort)c.A1);
    if (c.V0 == 0ul) {
        mem.WriteU32(c.S0 + 0x20, c.A0);
        goto L3;
    }
    mem.WriteU32(c.S0 + 0x20, c.A0);
    c.V0 = mem.ReadU8(c.S0 + 0x2B);
    c.V0 = c.V0 + 0x1;
    mem.WriteU8(c.S0 + 0x2B, (byte)c.V0);
    goto L3;
    L2: ;
    // Sub-step 3 sets +0x32 to 8 and returns +0x2B to 0, which is idle.
    mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
    mem.WriteU8(c.S0 + 0x2B, 0);
    L3: ;
    c.RA = mem.ReadU32(c.SP + 0x14);
    c.S0 = mem.ReadU32(c.SP + 0x10);
    c.SP += 0x18;
}
}
}
